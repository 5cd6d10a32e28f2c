using System;
using System.Security.Principal;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;


namespace ElleLix.Database.Grid
{
    /// <summary>
    /// Win32 helper methods for logon and token handle management.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    internal class ConnectionHelper
    {
        /// <summary>
        /// Uses the default logon provider for the system.
        /// </summary>
        private const int LOGON32_PROVIDER_DEFAULT = 0;

        //This logon type is intended for users who will be interactively using the computer, such as a user being logged on  
        //by a terminal server, remote shell, or similar process.
        //This logon type has the additional expense of caching logon information for disconnected operations;
        //therefore, it is inappropriate for some client/server applications,
        //such as a mail server.
        private const int LOGON32_LOGON_INTERACTIVE = 2;

        //This logon type is intended for high performance servers to authenticate plaintext passwords.
        /// <summary>
        /// The LogonUser function is being called by an application that does its own authentication
        /// and wants to conserve system resources. The LOGON32_LOGON_BATCH logon type is good for this scenario.
        /// Microsoft Internet Information Server (IIS) would be an example of an application that provides its own authentication mechanism.
        /// The LOGON32_LOGON_BATCH logon type is fast, because it does not load the user profile.
        /// </summary>
        private const int LOGON32_LOGON_BATCH = 4;

        /// <summary>
        /// Win32 API to log on a user and obtain a token handle.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern Boolean LogonUser(String lpszUsername, String lpszDomain, String lpszPassword,
            int dwLogonType, int dwLogonProvider, ref IntPtr phToken);

        /// <summary>
        /// Windows API to GetAdminAccountInfoEx.
        /// </summary>
        [DllImport("AdminAccountInfo.dll", SetLastError = true)]
        private static extern int GetAdminAccountInfoEx([MarshalAs(UnmanagedType.BStr)] out String lpszDomain,
                [MarshalAs(UnmanagedType.BStr)] out String lpszUsername, [MarshalAs(UnmanagedType.BStr)] out String lpszPassword);

        /// <summary>
        /// Win32 CloseHandle used to clean up the token handles.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public extern static bool CloseHandle(IntPtr handle);

        /// <summary>
        /// Win32 API to Duplicate the windows token.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool DuplicateToken(IntPtr ExistingTokenHandle,
            int SECURITY_IMPERSONATION_LEVEL,
            ref IntPtr DuplicateTokenHandle);

        /// <summary>
        /// Logs on the admin account and returns its token handle.
        /// </summary>
        /// <param name="userName">The admin user name, empty on failure.</param>
        /// <param name="domain">The admin domain, empty on failure.</param>
        /// <returns>The token handle, or IntPtr.Zero on failure.</returns>
        public static IntPtr ElleLixUserLogin(out String userName, out String domain)
        {
            IntPtr tokenHandle = new IntPtr(0);
            const int LOGON32_PROVIDER_DEFAULT = 0;
            bool returnValue;

            String lpszDomain;
            String lpszUsername;
            String lpszPassword;
            int dwLogonType;

            //check for the version of the operation system.
            OperatingSystem osInfo = Environment.OSVersion;
            // Major version 6 or higher uses batch logon, which skips loading the user profile;
            // older systems fall back to interactive logon.
            if (osInfo.Version.Major >= 6)
            {
                dwLogonType = LOGON32_LOGON_BATCH;
            }
            else
            {
                dwLogonType = LOGON32_LOGON_INTERACTIVE;
            }


            // GetAdminAccountInfoEx signals failure with a negative result, so zero and positive
            // values count as success.
            if (ConnectionHelper.GetElleLixAdmin(out lpszDomain,
                out lpszUsername, out lpszPassword) >= 0)
            {
                userName = lpszUsername;
                domain = lpszDomain;
                tokenHandle = System.IntPtr.Zero;

                returnValue = ConnectionHelper.LogonUser(lpszUsername, lpszDomain, lpszPassword,
                    dwLogonType, LOGON32_PROVIDER_DEFAULT, ref tokenHandle);

                if (returnValue == true)
                    return tokenHandle;
            }

            //On Failure
            userName = String.Empty;
            domain = String.Empty;
            // Both failure paths return empty strings and IntPtr.Zero, so callers can test the
            // handle alone.
            return System.IntPtr.Zero;
        }

        /// <summary>
        /// Gives a duplicate token from an existing token handle for logging on the admin account.
        /// </summary>
        /// <param name="tokenHandle">The existing token; closed and zeroed on failure.</param>
        /// <returns>The duplicated token, or IntPtr.Zero on failure.</returns>
        public static IntPtr GetDuplicateToken (ref IntPtr tokenHandle)
        {
            IntPtr dupeTokenHandle = System.IntPtr.Zero;
            bool returnValue;

            //check for the version of the operation system.
            OperatingSystem osInfo = Environment.OSVersion;
            int securityImpersonation;
            // The impersonation level argument of DuplicateToken is 2 (SecurityImpersonation)
            // on every OS version.
            if (osInfo.Version.Major >= 6)
            {
                securityImpersonation = 2;
            }
            else
            {
                securityImpersonation = LOGON32_LOGON_INTERACTIVE;
            }

            returnValue = DuplicateToken(tokenHandle, securityImpersonation, ref dupeTokenHandle);
            if (returnValue == false)
            {
                // On failure the source token is closed and zeroed through the ref parameter, so
                // the caller must not close it again.
                CloseHandle(tokenHandle);
                tokenHandle = System.IntPtr.Zero;
                return System.IntPtr.Zero;
            }
            else
            {
                return dupeTokenHandle;
            }
        }


        /// <summary>
        /// Uses the WIN32 functions to retrieve the local ElleLix admin account.
        /// </summary>
        /// <returns>The result of GetAdminAccountInfoEx; negative on failure.</returns>
        public static int GetElleLixAdmin(out String Domain, out String UserName, out String Password)
        {
            return ConnectionHelper.GetAdminAccountInfoEx(out Domain, out UserName, out Password);
        }

        /// <summary>
        /// Cleans up the Windows token handle..
        /// </summary>
        public static bool CloseTokenHandle(IntPtr tokenHandle)
        {
            return CloseHandle(tokenHandle);
        }
    }
}
