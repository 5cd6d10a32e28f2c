// Stand-in for ArchestrA.Security: the user authenticator that checks a signed acknowledgement.
// The users come from a plain settings file (one "domain\user:password" or "user:password" a line)
// named by UserAuthenticatorClass.UsersFile (default: the environment variable ARCHESTRA_USERS_FILE).
// Smart-card log-ins are refused: no smart card is present here.
using System;
using System.IO;

namespace ArchestrA.Security
{
    /// <summary>How the galaxy authenticates users.</summary>
    public enum EAUTHMODE
    {
        AUTH_NONE = 0,
        AUTH_GALAXY = 1,
        AUTH_WINDOWS_USER = 2,
        AUTH_WINDOWS_GROUP = 3,
        AUTH_WINDOWS_MIXED = 4,
    }

    /// <summary>How a log-in was made.</summary>
    public enum ELOGIN
    {
        LOGIN_NONE = 0,
        LOGIN_PASSWORD = 1,
        LOGIN_SMARTCARD = 2,
    }

    /// <summary>The user a successful log-in stands for.</summary>
    public interface ISecurityToken
    {
        string UserName { get; }
        string Domain { get; }
    }

    public class UserAuthenticatorClass
    {
        private sealed class Token : ISecurityToken
        {
            public string UserName { get; set; }
            public string Domain { get; set; }
        }

        /// <summary>The users file in use, or null.</summary>
        public static string UsersFile { get; set; } = Environment.GetEnvironmentVariable("ARCHESTRA_USERS_FILE");

        /// <summary>Logs a user in by name ("domain\user" or "user") and password; null when the
        /// users file does not list that user with that password.</summary>
        public ISecurityToken ChangeLogin(string node, string application, string user, string password,
            object parentWindow, object reserved, out ELOGIN loginMethod, out string message)
        {
            loginMethod = ELOGIN.LOGIN_NONE;
            string path = UsersFile;
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                message = "no users file";
                return null;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                int colon = line.IndexOf(':');
                if (colon <= 0)
                {
                    continue;
                }
                string listed = line.Substring(0, colon).Trim();
                if (Matches(listed, user ?? string.Empty) && line.Substring(colon + 1) == (password ?? string.Empty))
                {
                    loginMethod = ELOGIN.LOGIN_PASSWORD;
                    message = string.Empty;
                    int slash = listed.IndexOf('\\');
                    return new Token
                    {
                        Domain = slash < 0 ? string.Empty : listed.Substring(0, slash),
                        UserName = slash < 0 ? listed : listed.Substring(slash + 1),
                    };
                }
            }
            message = "invalid user name or password";
            return null;
        }

        /// <summary>Smart-card log-in: always refused here.</summary>
        public ISecurityToken SmartCardLogIn(string node, string application, string user, string certificateChain, string pin,
            out ELOGIN loginMethod, out string message, out string authenticatedDomainUserName)
        {
            loginMethod = ELOGIN.LOGIN_NONE;
            message = "no smart card";
            authenticatedDomainUserName = string.Empty;
            return null;
        }

        private static bool Matches(string listed, string user)
        {
            if (string.Equals(listed, user, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            int slash = listed.IndexOf('\\');
            return slash >= 0 && user.IndexOf('\\') < 0
                && string.Equals(listed.Substring(slash + 1), user, StringComparison.OrdinalIgnoreCase);
        }
    }
}
