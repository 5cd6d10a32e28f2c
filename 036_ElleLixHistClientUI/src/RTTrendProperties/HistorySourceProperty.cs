/*
 * Wraps one RTTServer from the TrendClient's server list as a set of editable history-source
 * properties. The constructor calls InitializeData straight away, which caches the server's name,
 * type, credentials and UNC path; credentials are blanked for InTouch servers. With no server,
 * NullifyData blanks the type and credentials instead. Getters reread the server on each call and
 * fall back to the cached fields when it is null, while setters write to the server and are
 * ignored without one. Assigning ServerName looks the server up by name and reruns InitializeData.
 */
using System;
using System.Windows.Forms.Design;
using ElleLix.HistClient.Database;

namespace ElleLix.HistClient.UI.RTTrendProperties
{
    public class HistorySourceProperty : BaseProperty, IBaseProperty, IDisposable, ICloneable
    {
        /// <summary>
        /// Null when the wrapper was built without a server or when a ServerName lookup returned
        /// null. Every getter and setter checks it first.
        /// </summary>
        private RTTServer m_server;
        /// <summary>
        /// Server collection taken from the TrendClient in InitializeData. The ServerName setter
        /// uses it to look servers up by name.
        /// </summary>
        private RTTServers m_servers;
        /// <summary>
        /// InitializeData fills this only when a server is present, and NullifyData never clears
        /// it. After a lookup that returns null, ServerName still returns the name that was
        /// assigned.
        /// </summary>
        private string m_servername;
        private string m_type;
        private string m_domain;
        private string m_userid;
        private string m_password;
        private bool m_retainpassword;
        private string m_authentication;
        private string m_uncpath;

        public HistorySourceProperty(TrendClient control, RTTServer server)
        {
            m_rttcontrol = control;
            m_chartControl = control.ChartControl;
            m_server = server;

            (this as IBaseProperty).InitializeData();
        }

        /// <summary>
        /// Fallback state used when there is no server. Unlike the InTouch branch of
        /// InitializeData, it sets m_retainpassword to true.
        /// </summary>
        private void NullifyData()
        {
            m_type = "";
            m_domain = String.Empty;
            m_userid = String.Empty;
            m_password = String.Empty;
            m_retainpassword = true;
            m_authentication = String.Empty;
            m_uncpath = String.Empty;
        }

        void IBaseProperty.InitializeData()
        {
            m_servers = m_rttcontrol.Servers;
            if (m_server != null)
            {
                m_servername = m_server.Name;
                // Any server type other than InTouch is shown as the InSQL resource string.
                if (m_server.ServerType == aaServerType.InTouch)
                {
                    m_type = Resources.InTouch;
                }
                else
                {
                    m_type = Resources.InSQL;
                }
                // For InTouch sources the domain, user and password are cached as empty and
                // RetainPassword as false. The UNC path is read for both types.
                if (m_type == Resources.InTouch)
                {
                    m_domain = String.Empty;
                    m_userid = String.Empty;
                    m_password = String.Empty;
                    m_retainpassword = false;
                }
                else
                {
                    m_domain = m_server.Domain;
                    m_userid = m_server.LoginID;
                    m_password = m_server.Password;
                    m_retainpassword = m_server.RetainPassword;
                }
                m_uncpath = m_server.UNCPath;
            }
            else
            {
                NullifyData();
            }
        }

        public string ServerName
        {
            get
            {
                return m_servername;
            }
            set
            {
                m_servername = value;
                // The server found replaces the current one, and InitializeData recaches
                // everything from it. If the lookup returns null, NullifyData blanks the cached
                // fields.
                m_server = m_servers.GetServer(m_servername);
                (this as IBaseProperty).InitializeData();
            }
        }

        public string Type
        {
            get
            {
                // The getters below return the blanked fields when no server is set, while
                // the setters ignore a null server.
                if (m_server == null) return m_type;
                // The type is recomputed from the server, so the getter returns the resource
                // spelling even if the setter was given different casing.
                if (m_server.ServerType == aaServerType.InTouch)
                {
                    m_type = Resources.InTouch;
                }
                else
                {
                    m_type = Resources.InSQL;
                }

                return m_type;
            }
            set
            {
                // The comparison with the InTouch and InSQL resource strings ignores case. Any
                // other value is reported with both allowed names and ignored.
                if (value.ToUpper() != Resources.InTouch.ToUpper() && value.ToUpper() != Resources.InSQL.ToUpper())
                {
                    string message;
                    message = "'" + Resources.InTouch + "', '" + Resources.InSQL + "'";

                    TrendClient.LogAndShowInfoMessage(String.Format(Resources.InvalidValueForProperty_Msg, value, "HistorySource.Type", message));
                    return;
                }
                if (m_server != null)
                {
                    m_type = value;
                    if (m_type.ToUpper().Equals(Resources.InTouch.ToUpper()))
                    {
                        m_server.ServerType = aaServerType.InTouch;
                    }
                    else
                    { // SQL server type
                        m_server.ServerType = aaServerType.File;
                    }
                }
            }
        }
        public string Domain
        {
            get
            {
                if (m_server == null) return m_domain;
                // An InTouch server always reads as an empty domain, whatever the server object
                // holds, although the setter still writes the domain to it.
                if (m_server.ServerType == aaServerType.InTouch)
                {
                    m_domain = String.Empty;
                }
                else
                {
                    m_domain = m_server.Domain;
                }
                return m_domain;
            }
            set
            {
                if (m_server != null)
                {
                    m_domain = value;
                    m_server.Domain = m_domain;
                }
            }
        }
        public string UserID
        {
            get
            {
                if (m_server == null) return m_userid;
                // Same rule as Domain: empty for InTouch, otherwise the server's LoginID.
                if (m_server.ServerType == aaServerType.InTouch)
                {
                    m_userid = String.Empty;
                }
                else
                {
                    m_userid = m_server.LoginID;
                }
                return m_userid;
            }
            set
            {
                if (m_server != null)
                {
                    m_userid = value;
                    m_server.LoginID = m_userid;
                }
            }
        }
        public string Password
        {
            get
            {
                if (m_server == null) return m_password;
                // Empty for InTouch, otherwise the password stored on the server.
                if (m_server.ServerType == aaServerType.InTouch)
                {
                    m_password = String.Empty;
                }
                else
                {
                    m_password = m_server.Password;
                }
                return m_password;
            }
            set
            {
                if (m_server != null)
                {
                    m_password = value;
                    m_server.Password = m_password;
                }
            }
        }
        public bool RetainPassword
        {
            get
            {
                // Unlike the credential getters, this reads the server's flag for every server
                // type.
                if (m_server == null) return m_retainpassword;
                m_retainpassword = m_server.RetainPassword;
                return m_retainpassword;
            }
            set
            {
                if (m_server != null)
                {
                    m_retainpassword = value;
                    m_server.RetainPassword = m_retainpassword;
                }
            }
        }

        public string Authentication
        {
            get
            {
                if (m_server == null) return m_authentication;
                if (m_server.ServerType == aaServerType.InTouch)
                {
                    m_authentication = String.Empty;
                }
                else
                {
                    // The value is derived from two fields. TrustedConnection with an empty domain
                    // reads "Windows Integrated", TrustedConnection with a domain reads "Windows
                    // Account", and no TrustedConnection reads "SQL Server".
                    if (m_server.TrustedConnection)
                    {
                        if (String.IsNullOrEmpty(m_server.Domain))
                        {
                            m_authentication = "Windows Integrated";
                        }
                        else
                        {
                            m_authentication = "Windows Account";
                        }
                    }
                    else
                    {
                        m_authentication = "SQL Server";
                    }
                }

                return m_authentication;
            }
            set
            {
                // The value is checked, ignoring case, against the three names the getter
                // produces. Any other value is reported and ignored, even when there is no server.
                if (value.ToUpper() != "SQL Server".ToUpper() && value.ToUpper() != "Windows Account".ToUpper() && value.ToUpper() != "Windows Integrated".ToUpper())
                {
                    string message;
                    message = "'SQL Server', 'Windows Account', 'Windows Integrated'";

                    TrendClient.LogAndShowInfoMessage(String.Format(Resources.InvalidValueForProperty_Msg, value, "HistorySource.Authentication", message));
                    return;
                }
                else
                {
                    if (m_server != null)
                    {
                        m_authentication = value;
                        // Both Windows choices only set TrustedConnection and leave Domain
                        // untouched, so the getter then picks between them by Domain. For example,
                        // setting "Windows Account" on a server with no domain reads back as
                        // "Windows Integrated".
                        if (m_authentication.ToUpper().Equals("Windows Integrated".ToUpper()) || m_authentication.ToUpper().Equals("Windows Account".ToUpper()))
                        {
                            m_server.TrustedConnection = true;
                        }
                        else
                        {
                            m_server.TrustedConnection = false;
                        }
                    }
                }
            }
        }

        public string UNCPath
        {
            get
            {
                if (m_server == null) return m_uncpath;
                // The UNC path is reread from the server for both server types.
                m_uncpath = m_server.UNCPath;
                return m_uncpath;
            }
            set
            {
                if (m_server != null)
                {
                    m_uncpath = value;
                    m_server.UNCPath = m_uncpath;
                }
            }
        }

        /// <summary>
        /// Logs on through the server, which fills StatusMessage. Any non-empty message is also
        /// logged and shown to the user, and the LogOn result is returned.
        /// </summary>
        public bool Connect(out string StatusMessage)
        {
            bool retVal = true;
            if (m_server != null)
            {
                // With no server, retVal is false and the message reports an invalid
                // server.
                retVal = m_server.LogOn(out StatusMessage);
            }
            else
            {                
                retVal = false;
                StatusMessage = Resources.InvalidServer_Msg;                
            }

            // This check runs for both branches, so a message from LogOn and the invalid-server
            // message both reach the user.
            if (StatusMessage.Length > 0)
            {
                TrendClient.LogAndShowInfoMessage(StatusMessage);
            }

            return retVal;
        }

        /// <summary>
        /// Logs off the wrapped server. Without a server, only the invalid-server message is shown.
        /// </summary>
        public void Disconnect()
        {
            if (m_server != null)
            {
                m_server.LogOff();
            }
            else
            {
                TrendClient.LogAndShowInfoMessage(Resources.InvalidServer_Msg);
            }
        }

        #region "Dispose"

        /// <summary>
        /// Holds nothing to release. HistorySourcesProperty still calls it when it rebuilds its
        /// array.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion "Dispose"

        /// <summary>
        /// Returns a new HistorySourcesProperty for the same TrendClient, not a copy of this
        /// source, and InitializeData has not run on it.
        /// </summary>
        public object Clone()
        {
            return new HistorySourcesProperty(m_rttcontrol);
        }
    }
}
