using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ElleLix.HistClient.Util
{
    /// <summary>
    /// The client's global functions (IHistClientGlobalFunctions): versions, install and
    /// dictionary folders, and the workstation name.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class zalleDorGlobalFunctions : IHistClientGlobalFunctions
    {
        /// <summary>The application framework version, major.minor of this assembly.</summary>
        public string GetAFVersion()
        {
            Version version = typeof(zalleDorGlobalFunctions).Assembly.GetName().Version;
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", version.Major, version.Minor);
        }

        public string GetDictionaryPath()
        {
            return Path.Combine(GetInstallPath(), "Dictionary");
        }

        public string GetInstallPath()
        {
            return aaUtilities.GetInstallFolder();
        }

        /// <summary>Data access components are part of the framework.</summary>
        public bool MDACOk()
        {
            return true;
        }

        public string GetWorkstationName()
        {
            return Environment.MachineName;
        }
    }
}
