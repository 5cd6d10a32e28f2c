using System;

using ElleLix.HistClient.Database;
using ElleLix.Visualization.GraphicLibraryPublic;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// This class is representation of the RTTrend specific Archestora server.
    /// </summary>
    public class RTTServer : aaServer
    {
        /// <summary>
        /// Remembers a successful logon so repeated calls return early without testing the database
        /// again.
        /// </summary>
        private bool m_bLoggedOn;  // flag to indicate whether logged on or not.
        /// <summary>
        /// Serialises LogOn so two threads cannot run the connection check and set the flag at the
        /// same time.
        /// </summary>
        private object m_logonLock;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Name of the server.</param>
        public RTTServer(string name)
            : base(name)
        {
            m_bLoggedOn = false;
            m_logonLock = new object();
        }

        /// <summary>
        /// Logon to the node
        /// </summary>
        /// <param name="msg">If any message is returned, it will be in this param.
        /// </param>
        /// <returns>true for success; false for failure</returns>
        /// 
        internal bool LogOn(out string msg)
        {
            msg = string.Empty;         
            lock (m_logonLock)
            {
                // If the base class already reports a logon, the local flag is brought into line
                // so later calls take the shortcut.
                if (LoggedOn)
                {
                    m_bLoggedOn = true;
                    return(m_bLoggedOn);
                }
                else if (m_bLoggedOn) // do not log logged on again
                {
                    return (m_bLoggedOn);
                }

                // If the WWRuntime database has been loaded or is available through
                // the impersonated domain, we will try to do SQLConnection check. Otherwise,
                // skip the connection check because 1.) the connection issue may exist
                // and/or 2.) error is still not clear for impersonated network account. 
                if (String.IsNullOrEmpty(Domain))
                {
                    // With no domain there is no impersonated account to test, so logon goes ahead
                    // without the SQL check.
                    m_bLoggedOn = LogOnNoDBCheck(out msg);                     
                }
                else
                {
                    if (CheckSQLConnection())
                    {
                        m_bLoggedOn = LogOnNoDBCheck(out msg);
                    }
                    else
                    {
                        // A failed check sets a fixed message and returns false; the flag stays
                        // false, so the next call repeats the check.
                        msg = "log on failed";
                        m_bLoggedOn = false;                //don't log again
                    }
                }

               
            }//lock
            return m_bLoggedOn;
        }


   
        /// <summary>
        /// Returns true if successfully connects to the SQL database
        /// </summary>
        public bool CheckSQLConnection()
        {
            try
            {
                ISQLDataProvider dataProvider = new aaSQLDataProvider();
                dataProvider.LoginTimeout = LoginTimeout;
                dataProvider.QueryTimeout = QueryTimeout;
                dataProvider.ServerName = ServerName;
                // The check always targets the Runtime database with integrated security under the
                // impersonated account.
                dataProvider.DBName = "Runtime";
                dataProvider.IntegratedSecurity = true;
                dataProvider.ImpersonateDomainName = this.Domain;
                dataProvider.ImpersonateUserName = this.LoginID;
                dataProvider.ImpersonatePassword = this.Password;
                // Any empty domain, login or password makes the check fail before a connection is
                // tried, since impersonation needs all three.
                if (string.IsNullOrEmpty(this.Domain) ||
                    string.IsNullOrEmpty(this.LoginID) ||
                    string.IsNullOrEmpty(this.Password))
                    return false;
                return dataProvider.TestConnection();
            }
            catch
            {
                return false;
            }
        }

        public void Load(IBinaryReader reader)
        {
            // Name is not read here although Save writes it first, so the caller must read the
            // name before calling Load.
            ServerType = (aaServerType)reader.ReadInt32();
            // History and Replay Historian
            if (ServerType == aaServerType.HSTCS)
            {
                UNCPath = reader.ReadString();
                // History and Replay servers store only a UNC path and are never set to connect
                // automatically on load.
                AutoConnect = false;
            }
            else
            {
                TrustedConnection = reader.ReadBoolean();
                LoginID = reader.ReadString();
                RetainPassword = reader.ReadBoolean();
                // Comes back empty when the password was saved without RetainPassword.
                Password = reader.ReadString();
                LoginTimeout = reader.ReadInt32();
                QueryTimeout = reader.ReadInt32();
                // Read Extra items
                Domain = reader.ReadString();
                UseHttp = reader.ReadBoolean();
                VirtualDirectoryName = reader.ReadString();
                BaseURLAddress = reader.ReadString(); 
            }
        }

        public void Save(IBinaryWriter writer)
        {
            writer.Write(Name);
            writer.Write(Convert.ToInt32(ServerType));
            // History and Replay Historian
            if (ServerType == aaServerType.HSTCS)
            {
                writer.Write(UNCPath);
            }
            else
            {
                writer.Write(TrustedConnection);
                writer.Write(LoginID);
                writer.Write(RetainPassword);
                // The password is written only when RetainPassword is set; otherwise an empty
                // string keeps the field layout the same.
                writer.Write(RetainPassword ? Password : string.Empty);
                writer.Write(LoginTimeout);
                writer.Write(QueryTimeout);
                // Write extra items
                writer.Write(Domain);
                writer.Write(UseHttp);
                writer.Write(VirtualDirectoryName);
                writer.Write(BaseURLAddress);
            }
        }

    }

    /// <summary>
    /// This class is the collection of servers specific to RTTrend.
    /// </summary>
    public class RTTServers : aaServers
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="persist">Flag to indicate whether this object of servers
        /// is persisted or not.</param>
        /// <param name="enableHist">Flag to indicate whether history is enabled or not.</param>
        public RTTServers(bool persist, bool enableHist)
            : base(persist,enableHist)
        {

        }
        /// <summary>
        /// Add server.
        /// </summary>
        /// <param name="rtServer">Server to add (update as well).</param>
        /// <returns>True for success.</returns>
        public bool AddServer(RTTServer rtServer)
        {
            // Both the add and update paths go through the base class; the cast only picks the
            // interface overload.
            return base.AddServer(rtServer as IServerInterface);
        }
        /// <summary>
        /// Retrieve server object.
        /// </summary>
        /// <param name="name">Name of server.</param>
        /// <returns>Server object of name if it was found (otherwise null).</returns>
        public new RTTServer GetServer(string name)
        {
            // Returns null when the name is not found or the stored server is not an RTTServer.
            return base.GetServer(name) as RTTServer;
        }

        /// <summary>
        /// Update.
        /// </summary>
        /// <param name="rtServer">Server to update</param>
        /// <returns>True for success.</returns>
        public bool Update(RTTServer rtServer)
        {
            return base.Update(rtServer as IServerInterface);
        }

        /// <summary>
        /// Get server object by index.
        /// </summary>
        /// <param name="index">Index of server.</param>
        /// <returns>Server object at index.</returns>
        public new RTTServer ItemByIndex(int index)
        {
            return base.ItemByIndex(index) as RTTServer;
        }
        public aaTag CreateTag(string serverName, string tagName, bool bObeyAutoConnect)
        {
            return base.CreateTag(serverName, tagName, bObeyAutoConnect);
        }
        /// <summary>
        /// Returns null if the base class creates something other than an RTTServer.
        /// </summary>
        public new RTTServer Add(string name)
        {
            return base.Add(name) as RTTServer;
        }
    }


}
