using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Microsoft.Win32;

namespace ElleLix.HistClient.Database
{
    /// <summary>
    /// This class contains a superset of the constants used
    /// by the aaServer implementations.
    /// </summary>
    [ComVisible(true)]
    [Guid("2C30F4D7-231A-4a96-AF03-6E93D435DB86")]
    public sealed class aaServerConstants
    {
        /// <summary>
        /// Managed code version of aaServer.Runtime identifier
        /// Used to identify the application that corresponds to the InTouchAccess.exe.
        /// </summary>
        static public readonly string Runtime = "Runtime";

        /// <summary>
        /// Default user name to be used for SQL connections
        /// </summary>
        static public readonly string DEFAULTUSERNAME = "wwUser";

        /// <summary>
        /// Default password to be used for SQL connections.
        /// </summary>
        static public readonly string DEFAULTPASSWORD = "<default-password>";

        /// <summary>
        /// Default virtual directory name.
        /// </summary>
        static public readonly string DEFAULTVIRTUALDIRECTORYNAME = "ActiveFactory";

        /// <summary>
        /// Default base URL address.
        /// </summary>
        static public readonly string DEFAULTBASEURLADDRESS = @"http://localhost/";

        /// <summary>
        /// Default setting for the usage of trusted connection to the server.
        /// </summary>
        static public readonly bool DEFAULTUSETRUSTEDCONNECTION;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public aaServerConstants()
        {
        }
    }
}
