using System.Text;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Diagnostics;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ElleLix.HistClient.Util
{
	/// <summary>
	/// Finds the folder of an installed component through Windows Installer, so that no install
	/// path is hardcoded.
	/// </summary>
	public class MsiMethods
	{
        /// <summary>
        /// Mimics the Windows Installer return values
        /// </summary>
        enum INSTALLSTATE
        {
            INSTALLSTATE_NOTUSED    = -7,  // component disabled
            INSTALLSTATE_BADCONFIG  = -6,  // configuration data corrupt
            INSTALLSTATE_INCOMPLETE = -5,  // installation suspended or in progress
            INSTALLSTATE_SOURCEABSENT = -4,// run from source, source is unavailable
            INSTALLSTATE_MOREDATA   = -3,  // return buffer overflow
            INSTALLSTATE_INVALIDARG = -2,  // invalid function argument
            INSTALLSTATE_UNKNOWN    = -1,  // unrecognized product or feature
            INSTALLSTATE_BROKEN     = 0,   // broken
            INSTALLSTATE_ADVERTISED = 1,   // advertised feature
            /// <summary>
            /// This shares the value 1 with INSTALLSTATE_ADVERTISED, so a returned 1 cannot tell
            /// the two apart.
            /// </summary>
            INSTALLSTATE_REMOVED    = 1,   // component being removed (action state, not settable)
            INSTALLSTATE_ABSENT     = 2,   // uninstalled (or action state absent but clients remain)
            INSTALLSTATE_LOCAL      = 3,   // installed on local drive
            INSTALLSTATE_SOURCE     = 4,   // run from source, CD or net
            INSTALLSTATE_DEFAULT    = 5,   // use default, local or source
        }

        /// <summary>
        /// This method wraps a call to MsiLocateComponent which locates the full 
        /// path to an installed component
        /// </summary>
        /// <param name="ComponentID"></param>
        /// <param name="PathBuffer"></param>
        /// <param name="BytesReturned"></param>
        /// <returns></returns>
        [DllImport("msi.dll", SetLastError = false, CharSet = CharSet.Unicode)]
        private static extern INSTALLSTATE MsiLocateComponent(string ComponentID, StringBuilder PathBuffer, ref int BytesReturned);

        /// <summary>
        /// This method returns the install path for an installed component. The 
        /// active Windows Installer is checked so that no install path on the system
        /// is ever hardcoded. For this to work, all components must follow the correct
        /// structure/hierarchy.
        /// </summary>
        /// <param name="ComponentID">GUID of the component to return path for</param>
        /// <returns>Path to host folder</returns>
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        public string GetComponentPath(string ComponentID)
        {
            // Initialize the return value
            string ComponentPath = string.Empty;

            // Any failure, including a missing or empty path, is written to debug output only. In
            // that case an empty string is returned, so callers must test for empty.
            try
            {
                // First call to this method via a null pointer we expect returs a
                // BytesReturned value which includes space for the trailing 0x00 and
                // the return value MOREDATA
                int BytesReturned = 0;
                // With a null buffer, this call only reports the needed length in BytesReturned.
                INSTALLSTATE WindowsInstallerReturn = MsiLocateComponent(ComponentID, null, ref BytesReturned);

                // Check for MOREDATA as we expect OR the full path already returned	
                if (INSTALLSTATE.INSTALLSTATE_MOREDATA == WindowsInstallerReturn || INSTALLSTATE.INSTALLSTATE_LOCAL == WindowsInstallerReturn)
                {
                    // If we find what we were told to look for
                    // Make the string building object size of the return byte count + 1 byte
                    // for the trailing 0x00
                    int stringBuilderSize = BytesReturned + 1;
                    StringBuilder WindowsInstallerPathBuffer = new StringBuilder(stringBuilderSize);
                    WindowsInstallerReturn = MsiLocateComponent(ComponentID, WindowsInstallerPathBuffer, ref stringBuilderSize);

                    // Convert the StringBuilder to a string for return
                    string ActualPath = WindowsInstallerPathBuffer.ToString();

                    // The MsiLocateComponent will return the path of the file its looking for and not just the 
                    // folder location. Using the DirecytoryInfo.Parent property, we can get that relative path
                    // Do not copy the file and instead just return the parent folder path
                    FileIOPermission Perm = new FileIOPermission(FileIOPermissionAccess.Read, ActualPath);
                    // Assert lets the path read pass a demand even when callers lack
                    // FileIOPermission. It must stay paired with RevertAssert in the finally
                    // block.
                    Perm.Assert();

                    try
                    {
                        System.IO.DirectoryInfo directoryInfo = new DirectoryInfo(ActualPath);
                        // Parent is the folder holding the returned file, e.g. "C:\A\B\x.dll"
                        // gives "C:\A\B". A root path has no parent, and the resulting exception
                        // is caught below.
                        ComponentPath = directoryInfo.Parent.FullName;
                    }
                    finally
                    {
                        CodeAccessPermission.RevertAssert();
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("Exception in GetComponentPath(): " + ex.Message);
            }

            return ComponentPath;
        } 
	}
}
