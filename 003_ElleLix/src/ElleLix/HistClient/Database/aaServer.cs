using System;
using System.Collections;
using System.Data;
using Data = System.Data.SqlClient;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using System.Security.Permissions;
using ElleLix.Diagnostics;
using ElleLix.HistClient.Util;


namespace ElleLix.HistClient.Database
{
    /// <summary>
    /// Summary description for aaServer.
    /// </summary>
    [GuidAttribute("F4EB7FA6-003E-4405-858B-42E20BC09B83")]
    [ProgId("ElleLix.HistClient.Database.aaServer")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComVisible(true)]
    public class aaServer: IServerInterface, IServerBase, IComparable, IGroup, IDisposable
    {
        private bool m_dbCheck;
        private aaServers m_serverList;
        private Data.SqlConnection m_connection;
        private Data.SqlConnection m_workerConnection;
        private string m_name;
        private string m_databaseName;
        private bool m_trustedConnection;
        private string m_username;
        private string m_StartPathWhenRestricted;
        private aaGroup m_RestGroupNode;
        private bool m_bRestrictedMode;
        private bool m_bGroupFound;
        private string m_password;
        private string m_domain;
        private bool m_useHttp;
        private aaSqlHttpConnection m_sqlHttpConnection;
        private string m_virtualDirectoryName;
        private string m_baseAddress;
        private bool m_retainPassword;
        private int m_connectionTimeout;
        private int m_queryTimeout;
        private aaServerState m_state;
        private bool m_bAutoConnect;
        private int m_cursorSerialNumber;
        private object m_connectionLock;
        private object m_LogOnLogOffLock;
        private int m_userKey;
        private aaTimeZone m_timeZone;
        private bool m_timeZoneObtained;
        private int m_utcOffset;
        private bool m_utcOffsetObtained;
        private string m_systemVersion;
        private string m_schemaVersion;
        private bool m_updateSchemaVersion;
        private bool m_bQuotedIdentifier;
        private int m_tickCountOfLastServerTime;
        private DateTime m_latestServerTime;
        private DataView m_publicNameSpace;
        private DataView m_privateNameSpace;
        private System.Threading.Timer m_reconnectTimer;
        private int m_reconnectInterval;
        private aaServerType m_ServerType;
        private int m_iMajorVersion;
        private int m_iMinorVersion;
        private int m_iServerIsCaseSensitive;
        private bool m_bCredentialsSet;
        private string m_UNCPath;
        private bool m_bIsDualEnabled;
        private string m_PartnerForConnectedServer;
        private string m_PartnerForPrimayServer;
        private int m_iHistorianServerVersion;
        private string m_primaryServerMachineName;
        private int m_iNumberOfRetries;
        private string m_connectedServer;
        private bool m_bIsSwitched;
        private bool m_bIsPrimaryPersist;
        private bool serverVersionRetrieved;
        private bool isVersion10Pt2OrHigher;
        private object m_reconnectLock = new object();

        /// <summary>
        /// Initialize a new instance of the aaServer class.
        /// </summary>
        /// <param name="name">Server name.</param>
        public aaServer(string name)
        {
            // A null or empty name leaves m_name null, and CompareTo on such an instance throws
            // NullReferenceException.
            if (!string.IsNullOrEmpty(name))
            {
                m_name = name.Trim();
            }
            m_connectionLock = new object();
            m_LogOnLogOffLock = new object();
            m_state = aaServerState.LoggedOff;
            m_bAutoConnect = true;
            m_databaseName = aaServerConstants.Runtime;
            m_bQuotedIdentifier = true;
            m_tickCountOfLastServerTime = Environment.TickCount;
            m_latestServerTime = DateTime.Now;
            m_connectionTimeout = 5;
            m_queryTimeout = 120;
            m_trustedConnection = aaServerConstants.DEFAULTUSETRUSTEDCONNECTION; // true; // Integrated Connection
            m_retainPassword = true;
            m_username = aaServerConstants.DEFAULTUSERNAME;
            m_password = aaServerConstants.DEFAULTPASSWORD;
            m_StartPathWhenRestricted = "";
            m_bRestrictedMode = false;
            m_reconnectInterval = 120;  // set default 120 seconds for reconnect interval
            m_useHttp = false;
            m_baseAddress = aaServerConstants.DEFAULTBASEURLADDRESS;
            m_virtualDirectoryName = aaServerConstants.DEFAULTVIRTUALDIRECTORYNAME;
            m_domain = "";
            m_sqlHttpConnection = null;
            m_iMajorVersion = 0;
            m_iMinorVersion = 0;
            m_iServerIsCaseSensitive = -1;
            m_bCredentialsSet = false;
            m_UNCPath = string.Empty;
            m_systemVersion = string.Empty;
            m_schemaVersion = string.Empty;
            m_updateSchemaVersion = false;
            m_ServerType = aaServerType.LocalWinPlatObj;
            m_PartnerForConnectedServer = string.Empty;
            m_bIsDualEnabled = false;
            m_iHistorianServerVersion = 0;
            m_primaryServerMachineName = string.Empty;
            m_PartnerForPrimayServer = string.Empty;
            m_iNumberOfRetries = 0;
            m_bIsPrimaryPersist = true;
            m_bIsSwitched = false;
            m_serverList = null;
        }

        /// <summary>
        /// Dispose method of the aaServer class.
        /// </summary>

        void IDisposable.Dispose()
        {
            //log off if still connected
            m_serverList = null;
            // LogOff is called after the server list is cleared, so disposal sends no state
            // reports. Errors are only logged.
            try
            {
                LogOff();
            }
            catch (Exception ex)
            {
                Logger.LogWarning("Dispose: " + ex.Message);
            }
        }

        #region IComparable Members

        /// <summary>
        ///  compare an object with the current instance.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is aaServer)
            {
                // compare server names
                return m_name.CompareTo(((aaServer)obj).m_name);
            }
            // Only aaServer instances compare, by ordinal-culture string order of their names. Any
            // other type, including null, throws.
            throw new ArgumentException(s_localizer.GetString("aaServer_CompareTo"));
        }

        #endregion

        #region Public methods

        /// <summary>
        ///  Name of the current server
        /// </summary>
        public string Name
        {
            get
            {
                return m_name;
            }
        }

        /// <summary>
        ///  Start recursive retrieval of all groups for this server.
        /// </summary>
        public IGroup[] GetGroups()
        {
            ArrayList groups = new ArrayList();
            ResetNameSpace(aaGroupNameSpace.PublicNameSpace);
            AppendGroups(groups, aaGroupNameSpace.PublicNameSpace, 0);
            ResetNameSpace(aaGroupNameSpace.PrivateNameSpace);
            AppendGroups(groups, aaGroupNameSpace.PrivateNameSpace, 0);
            return aaGroup.ToArray(groups);
        }


        /// <summary>
        ///  Method to retrieve the server.
        /// </summary>
        public IServerInterface GetServer()
        {
            return this;
        }

        /// <summary>
        /// 	Method to get the group which is allowed under the group hierarchy.
        /// </summary>
        public IGroup GetRestrictedGrpNode()
        {
            return m_RestGroupNode;
        }

        /// <summary>
        ///  Method to set the aaGroup which can be shown in the group hierarchy.
        /// </summary>
        public void SetRestrictedGrpNode(IGroup group)
        {
            if ((group != null))
            {
                m_RestGroupNode = group as aaGroup;
            }
        }

        /// <summary>
        /// Indicating whether this group node can be pasted or not.
        /// </summary>
        public bool PasteAllowed
        {
            get { return false; }
        }

        /// <summary>
        /// Indicating whether this group node can be renamed or not.
        /// </summary>
        public bool RenamingAllowed
        {
            get { return false; }
        }

        /// <summary>
        /// Indicating whether this group node can be deleted or not.
        /// </summary>
        public bool DeletionAllowed
        {
            get { return false; }
        }

        /// <summary>
        /// Indicating whether adding a tag under this group is allowed.
        /// </summary>
        public bool TagAdditionAllowed
        {
            get { return false; }
        }

        /// <summary>
        /// Indicating whether adding a subgroup under this group is allowed.
        /// </summary>
        public bool GroupAdditionAllowed
        {
            get { return false; }
        }

        /// <summary>
        /// Get the SQL string for the current group node.
        /// </summary>
        public string SQLString
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        ///  get the current aaGroup node name for display purpose.
        /// </summary>
        public override string ToString()
        {
            return m_name;
        }


        /// <summary>
        /// Constant naming the expected versuion for afRWS site.
        /// </summary>
        public string EXPECTEDAFRWSSITEVERSION
        {
            get
            {
                return "1";
            }
        }

        /// <summary>
        /// Get or set the database of the server this object represents.
        /// </summary>
        public string Database
        {
            get
            {
                return m_databaseName;
            }
            set
            {
                if ((!string.IsNullOrEmpty(value)) && (!value.Equals(m_databaseName)))
                {
                    m_databaseName = value;
                    // Change the database on the server, if we're connected
                    if (LoggedOn)
                    {
                        // Changing the database on a live session switches it at once. A new logon
                        // uses it through Initial Catalog.
                        ExecuteNonQuery("USE " + m_databaseName);
                    }
                }
            }
        }

        /// <summary>
        /// Specifies whether windows authentication should be used.
        /// </summary>
        public bool TrustedConnection
        {
            get
            {
                return m_trustedConnection;
            }
            set
            {
                // m_bCredentialsSet only ever goes from false to true. Until it is true,
                // LogonObeyingAutoConnect never attempts a logon.
                if (!m_bCredentialsSet)
                {
                    if (value == true)
                    {
                        m_bCredentialsSet = true;
                    }
                }
                m_trustedConnection = value;
            }
        }

        /// <summary>
        /// SQL Server login id used to connect to the server.
        /// </summary>
        /// <remarks>
        /// Used only when <code>TrustedConnection</code> is false.
        /// </remarks>
        public string LoginID
        {
            get
            {
                return m_username;
            }
            set
            {
                if (value != null)
                {
                    m_username = value;
                    if (!m_bCredentialsSet && m_username.Length > 0)
                    {
                        m_bCredentialsSet = true;
                    }
                }
            }
        }

        /// <summary>
        /// SQL Server login password used to connect to the server.
        /// </summary>
        /// <remarks>
        /// Used only when <code>TrustedConnection</code> is false.
        /// </remarks>
        public string Password
        {
            get
            {
                return m_password;
            }
            set
            {
                if (value != null)
                {
                    m_password = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Windows domain name.
        /// </summary>
        /// <remarks>
        /// Used only when <code>TrustedConnection</code> is true.
        /// </remarks>
        public string Domain
        {
            get
            {
                // When SQL authentication is used, the domain reads as empty even if one is
                // stored, so the HTTP tunnel receives no domain.
                if (TrustedConnection == false)
                {
                    return "";
                }
                return m_domain;
            }
            set
            {
                if (value != null)
                {
                    m_domain = value;
                }
            }
        }

        /// <summary>
        /// Switch between direct connection and HTTP tunneling.
        /// </summary>
        public bool UseHttp
        {
            get
            {
                return m_useHttp;
            }
            set
            {
                // The logon state is taken before the switch so that a live session reconnects
                // through the new transport. A logged-off server only records the setting.
                bool loggedOn = LoggedOn;
                m_useHttp = value;
                if (loggedOn)
                {
                    // need to close and re-open the connection.
                    LogOff();
                    string errMsg;
                    LogOn(out errMsg);
                }
            }

        }

        /// <summary>
        /// Gets or sets the BaseURLAddress used for the url for tunneling.
        /// </summary>
        public string BaseURLAddress
        {
            get
            {
                return m_baseAddress;
            }
            set
            {
                if (value != null)
                {
                    m_baseAddress = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the virtual directory name used for the url for tunneling.
        /// </summary>
        public string VirtualDirectoryName
        {
            get
            {
                return m_virtualDirectoryName;
            }
            set
            {
                if (value != null)
                {
                    m_virtualDirectoryName = value;
                }
            }
        }

        /// <summary>
        /// Specifies whether the aaServer object should retain the login ID and password.
        /// </summary>
        /// <remarks>
        /// This method is useful when the client application prompts the user for a login ID 
        /// and password and uses them to connect to SQL Server. In this case, for security 
        /// reasons, the client application may not want to write the login ID and password to disk.
        /// When server connection for an aaServer object is successful, 
        /// if RetainPassword is false, the aaServer object does not retain the login ID and 
        /// password. If RetainPassword is true (default), the aaServer object retains the 
        /// login ID and password.
        /// </remarks>
        public bool RetainPassword
        {
            get
            {
                return m_retainPassword;
            }
            set
            {
                m_retainPassword = value;
            }
        }

        /// <summary>
        /// Get or set the number of seconds allowed for the current process to connect to a VIP node.
        /// </summary>
        public int LoginTimeout
        {
            get
            {
                return m_connectionTimeout;
            }
            set
            {
                m_connectionTimeout = value;
            }
        }

        /// <summary>
        /// Get or set the timeout for a command.
        /// </summary>
        public int QueryTimeout
        {
            get
            {
                return m_queryTimeout;
            }
            set
            {
                m_queryTimeout = value;
            }
        }

        /// <summary>
        /// Get the state of the server.
        /// </summary>

        public aaServerState State
        {
            get
            {
                return m_state;
            }

        }

        /// <summary>
        /// Indicates if we are logged on to SQL Server.
        /// </summary>
        public bool LoggedOn
        {
            get
            {
                return (aaServerState.LoggedOn == m_state);
            }
        }

        /// <summary>
        /// Specifies whether the data connection enforces quotation marks around 
        /// identifiers and object names. 
        /// </summary>
        /// <remarks>
        /// Typically the value of this property is <c>true</c>. To insert, update
        /// and delete from queries containing string literals which may include 
        /// apostrophes and/or whitespace, set this property to <c>false</c>.
        /// </remarks>
        public bool QuotedIdentifier
        {
            get
            {
                return m_bQuotedIdentifier;
            }
            set
            {
                if (value != m_bQuotedIdentifier)
                {
                    m_bQuotedIdentifier = value;
                    if (LoggedOn)
                    {
                        ExecuteNonQuery("SET QUOTED_IDENTIFIER " + (m_bQuotedIdentifier ? "ON" : "OFF"));
                    }
                }
            }
        }

        /// <summary>
        /// Returns a list of databases for the current data source.
        /// </summary>
        public ArrayList Databases
        {
            get
            {
                ArrayList list = new ArrayList();
                lock (m_connectionLock)
                {
                    DataView data = CreateDataViewNoLock("SELECT name FROM master..sysdatabases");
                    foreach (DataRowView vrow in data)
                    {
                        list.Add(vrow[0]);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Gets the schema version used in this server.
        /// </summary>
        public string SchemaVersion
        {
            get
            {
                if (string.IsNullOrEmpty(m_schemaVersion) || m_updateSchemaVersion)
                {
                    try
                    {
                        m_schemaVersion = GetSystemParameter(SCHEMAVERSIONVARIABLENAME);
                        //UPdate the Schema version in the private field.
                        m_updateSchemaVersion = false;
                    }
                    catch (Exception ex)
                    {
                        m_schemaVersion = string.Empty;
                        Logger.LogWarning("SchemaVersion: " + ex.ToString());
                    }
                }
                return m_schemaVersion;
            }
        }

        /// <summary>
        /// Gets the machine name for current server connection. If there is a failover, the machine name will
        /// reflect the machine name for the current connection
        /// </summary>
        public string MachineName
        {
            get
            {
                // If dual mode is enabled then use the primary server machine name which is the one the user entered
                // to configure a pair, to handle the scenario where one of the server is down.
                if (m_bIsDualEnabled)
                {
                    return m_primaryServerMachineName;
                }
                // @@SERVERNAME may be empty or NULL if the server name was not set.
                // SERVERPROPERTY('MachineName') is then used as the fallback.
                string machine = ExecuteSingleStringValueCommand("SELECT machineName = @@SERVERNAME");
                if ((machine == null) || (machine.Length == 0))
                {
                    machine = ExecuteSingleStringValueCommand("SELECT SERVERPROPERTY('MachineName')");
                }
                return machine;
            }
        }

        /// <summary>
        /// name of the server.
        /// </summary>
        public string ServerName
        {
            get { return m_name; }
        }

        /// <summary>
        /// Gets a value indicating if the server is case sensitive. This requires that the server
        /// be logged on to evaluate the condition.
        /// If the server is not logged in then we return true ( literal sensitive )
        /// </summary>
        public bool IsCaseSensitive
        {
            get
            {
                if (m_iServerIsCaseSensitive == -1)
                {
                    //Check if the server is logged in
                    if (!LoggedOn)
                    {
                        //we are not logged in, return true
                        return true;
                    }
                    try
                    {
                        // The value is cached once determined: -1 means unknown, 0 insensitive, 1
                        // sensitive. An exception resets it to -1 so the next call queries again.
                        m_iServerIsCaseSensitive = 1; //assume it is a case sensitive server and update
                        bool lockTaken = false;
                        try
                        {
                            Monitor.Enter(m_connectionLock, ref lockTaken);
                            // The query returns a row only when the collation compares 'a' and 'A'
                            // as equal, that is, when the server is case-insensitive. An empty
                            // result leaves the assumed value of 1 (case-sensitive).
                            DataView dt = CreateDataViewNoLock("SELECT 80 WHERE N'a' = N'A'");
                            if (dt.Count > 0)
                            {
                                m_iServerIsCaseSensitive = 0;
                            }
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(m_connectionLock);
                            }
                        }
                    }
                    catch
                    {
                        m_iServerIsCaseSensitive = -1; // reset value on exception
                    }
                }
                switch (m_iServerIsCaseSensitive)
                {
                    case 0: return false;
                    //not determined yet
                    case -1: return true;
                    //is now determined to be case sensitive.
                    case 1: return true;
                }
                //report default of true.
                return true;
            }
        }

        /// <summary>
        /// SystemVersion including build number.
        /// </summary>
        public string SystemVersion
        {
            get
            {
                if (string.IsNullOrEmpty(m_systemVersion))
                {
                    // When both parameters exist, ORDER BY Name puts HistorianVersion first and
                    // only the first row is used. The result is cached until this object is
                    // discarded, because LogOffCommon does not clear it.
                    m_systemVersion = ExecuteSingleStringValueCommand("SELECT v=CAST(Value AS nvarchar) " +
                        "FROM " + m_databaseName + "..SystemParameter " +
                        "WHERE Name IN ('HistorianVersion','SystemVersion') " +
                        "ORDER BY Name");
                }
                return m_systemVersion;
            }
        }

        /// <summary>
        /// Major and minor version numbers separated by a dot. e.g "5.1"
        /// </summary>
        public string RevisionNumber
        {
            get
            {
                try
                {
                    string[] versionParts = GetSystemVersionParts();
                    return (versionParts[0] + "." + versionParts[1]);
                }
                catch (Exception ex)
                {
                    Logger.LogWarning("RevisionNumber: " + ex.Message);
                }
                return s_localizer.GetString("aaServer_Unknown");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this aaServer is running version 9 or higher.
        /// True if the server version is 9.0, 10.0 or greater
        /// </summary>
        public bool IsVersion9OrHigher
        {
            get
            {
                if (m_iMajorVersion == 0)
                {
                    //if we are not logged on, we can return true because 90 is current version.
                    if (!LoggedOn)
                    {
                        return true;
                    }
                    //If the server major/minor version have not been obtained yet.
                    string version = SystemVersion; //  "10,0,0,0"
                    // SystemVersion has the form "10,0,0,0". The major number is the text before
                    // the first comma. A missing or leading comma returns false and nothing is
                    // cached.
                    int commaIndex = version.IndexOf(",", StringComparison.OrdinalIgnoreCase);
                    if (commaIndex <= 0)
                    {
                        return false;
                    }
                    version = version.Substring(0, commaIndex); // "10"
                    // m_iMajorVersion stays 0 until parsed, so a non-numeric major part throws
                    // here on every call.
                    m_iMajorVersion = int.Parse(version,
                                                  CultureInfo.InvariantCulture);

                }
                return (m_iMajorVersion >= 9);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this aaServer is running a version which is
        /// => 10 patch 2
        /// </summary>
        public bool IsVersion10Pt2OrHigher
        {
            get
            {
                // The answer is cached after the first logged-on attempt, including after errors,
                // because the finally block runs for both outcomes. It is not reset at logoff.
                if (serverVersionRetrieved)
                {
                    return isVersion10Pt2OrHigher;
                }

                if (!LoggedOn)
                {
                    isVersion10Pt2OrHigher = false;
                    return isVersion10Pt2OrHigher;
                }
                try
                {
                    string version = SystemVersion; //  "10,0,0,0"
                    int commaIndex = version.IndexOf(",");
                    if (commaIndex <= 0)
                    {
                        isVersion10Pt2OrHigher = false;
                        return isVersion10Pt2OrHigher;
                    }
                    version = version.Substring(0, commaIndex); // "10"
                    m_iMajorVersion = int.Parse(version, CultureInfo.InvariantCulture);
                }
                catch (Exception ex)
                {
                    Logger.LogError("IsVersion10Pt2OrHigher: " + ex.Message);
                    isVersion10Pt2OrHigher = false;
                    return isVersion10Pt2OrHigher;
                }
                finally
                {
                    serverVersionRetrieved = true;
                }
                return (isVersion10Pt2OrHigher = (m_iMajorVersion >= 10));

            }
        }

        /// <summary>
        ///   Get the interpolation type for INTEGER tags form the system.
        /// </summary>
        public aaInterpolationType InterpolationTypeInteger
        {
            get
            {
                if (LoggedOn)
                {
                    string intVal = GetSystemParameter("InterpolationTypeInteger");
                    if ((intVal != null) && (intVal.Length > 0))
                    {
                        int val = 0;
                        try
                        {
                            val = Convert.ToInt32(intVal, CultureInfo.InvariantCulture);
                        }
                        catch (Exception ex)
                        {
                            Logger.LogError("Error interpolating type integer: " + ex.ToString());
                            val = 0;
                        }
                        return (aaInterpolationType)val;
                    }
                }
                return aaInterpolationType.Stepped;
            }
        }

        /// <summary>
        /// Get the interpolation type for REAL tags from the system.
        /// </summary>
        public aaInterpolationType InterpolationTypeReal
        {
            get
            {
                if (LoggedOn)
                {
                    string realVal = GetSystemParameter("InterpolationTypeReal");
                    if ((realVal != null) && (realVal.Length > 0))
                    {
                        int val = 1;
                        try
                        {
                            val = Convert.ToInt32(realVal, CultureInfo.InvariantCulture);
                        }
                        catch (Exception ex)
                        {
                            Logger.LogError("Error interpolating real type: " + ex.ToString());
                            val = 1;
                        }
                        return (aaInterpolationType)val;
                    }
                }
                return aaInterpolationType.Interpolated;
            }
        }

        /// <summary>
        /// (-1) if logged off,
        /// 0 - Alpha,
        /// 1 - Beta,
        /// 2 - Service pack 1,
        /// 3 - Service pack 2, etc.
        /// </summary>
        public string PatchLevel
        {
            get { return (GetSystemVersionParts()[2]); }
        }
        /// <summary>
        /// Get the string that indicates the build number for the current server.
        /// </summary>
        public string Build
        {
            get { return (GetSystemVersionParts()[3]); }
        }
        /// <summary>
        /// Obtains/sets the server type 
        /// </summary>
        public aaServerType ServerType
        {
            get
            {
                return m_ServerType;
            }
            set
            {
                m_ServerType = value;
            }
        }
        /// <summary>
        ///  Full key for the time zone as maintained in the registry. This is not the time zone name as
        ///  displayed in the Windows Control Panel, however it is unique where the Windows name is not.
        /// </summary>
        public string TimeZoneRegistryName
        {
            get
            {
                try
                {
                    if (LoggedOn)
                    {
                        bool lockTaken = false;
                        try
                        {
                            Monitor.Enter(m_connectionLock, ref lockTaken);
                            return (TimeZoneRegistryNameNoLock);
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(m_connectionLock);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {

                    Logger.LogWarning("TimeZoneRegistryName: " + ex.ToString());

                }
                return string.Empty;
            }
        }

        /// <summary>
        /// The number of minutes the servers local time is ahead of UTC (which is -ve
        /// if behind UTC);
        /// </summary>
        public int UTCOffset
        {
            get
            {
                bool lockTaken = false;
                int retvalue;
                try
                {
                    Monitor.Enter(m_connectionLock, ref lockTaken);
                    if (!m_utcOffsetObtained)
                    {
                        // The offset is in minutes, local minus UTC, for example UTC+1 gives 60.
                        // It is cached until LogOffCommon clears it.
                        DataView data = CreateDataViewNoLock("SELECT Offset=Datediff(mi, Getutcdate(), Getdate())");
                        m_utcOffset = (int)data[0][0];
                        m_utcOffsetObtained = true;
                    }
                    retvalue = m_utcOffset;
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(m_connectionLock);
                    }
                }
                return (retvalue);
            }
        }

        /// <summary>
        /// The aaTimezone object representing the server time zone, or <code>null</code> 
        /// if the time zone cannot be determined.
        /// </summary>
        public aaTimeZone TimeZone
        {
            get
            {
                bool lockTaken = false;
                aaTimeZone value;
                try
                {
                    Monitor.Enter(m_connectionLock, ref lockTaken);
                    if (!m_timeZoneObtained)
                    {
                        try
                        {
                            string tzName = TimeZoneRegistryNameNoLock;
                            aaTimeZoneList tmpTimeZoneList;
                            if (m_serverList != null)
                            {
                                tmpTimeZoneList = m_serverList.TimeZones;
                            }
                            else
                            {
                                tmpTimeZoneList = new aaTimeZoneList();
                            }
                            // A failed lookup is logged and m_timeZone stays null.
                            // m_timeZoneObtained is still set, so the lookup is not repeated until
                            // logoff, and callers fall back to UTCOffset.
                            m_timeZone = tmpTimeZoneList.GetTimeZoneByRegistryName(tzName);
                        }
                        catch (Exception ex)
                        {
                            Logger.LogWarning("TimeZone: " + ex.Message);
                        }
                        m_timeZoneObtained = true;
                    }
                    value = m_timeZone;
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(m_connectionLock);
                    }
                }
                return value;
            }
        }

        /// <summary>
        /// The server time. This value will not change between accesses
        /// so however long you spend between reading it, it's still up to date.
        /// </summary>
        public DateTime ServerTime
        {
            get
            {
                bool lockTaken = false;
                DateTime retvalue;
                try
                {
                    Monitor.Enter(m_connectionLock, ref lockTaken);
                    int now = Environment.TickCount;
                    // Environment.TickCount is a signed int that wraps from int.MaxValue to
                    // int.MinValue after about 24.9 days. A negative difference is corrected by
                    // adding 2^31 in two steps so the sum cannot overflow. Example: last =
                    // 2147483000, now = -2147483000 (wrapped) gives difference = 1296 - 2^32.
                    // Adding int.MaxValue + 1 yields a positive value.
                    int elapseds = now - m_tickCountOfLastServerTime;
                    if (elapseds < 0)
                    {
                        elapseds += int.MaxValue;
                        elapseds++;
                    }
                    // The cached time moves forward by the elapsed local ticks, so reading
                    // ServerTime costs no round trip. It is re-based from the server only by logon
                    // or RefreshServerTime.
                    m_latestServerTime = m_latestServerTime.AddMilliseconds(elapseds);
                    m_tickCountOfLastServerTime = now;
                    retvalue = m_latestServerTime;
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(m_connectionLock);
                    }
                }
                return retvalue;
            }
        }


        /// <summary>
        ///  Obtains/sets the authentication method 
        /// </summary>
        public string AuthenticationMethod
        {
            get
            {
                if (TrustedConnection)
                {
                    return s_localizer.GetString("aaServer_IntegratedSecurity");
                }
                else
                {
                    return s_localizer.GetString("aaServer_SQLServerSecurity");
                }
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                if (s_localizer.GetString("aaServer_IntegratedSecurity").ToUpper(CultureInfo.InvariantCulture)
                    == value.ToUpper(CultureInfo.InvariantCulture))
                {
                    TrustedConnection = true;
                }
                else
                {
                    TrustedConnection = false;
                }
            }
        }

        /// <summary>
        ///  Obtains/sets the access method  
        /// </summary>
        public string AccessMethod
        {
            get
            {
                if (UseHttp)
                {
                    return s_localizer.GetString("aaServer_UsingHTTP");
                }
                else
                {
                    return s_localizer.GetString("aaServer_Using.NETSQLClient");
                }
            }
        }

        /// <summary>
        /// Indicates whether the server is logged on automatically. Can be reset by application.
        /// </summary>
        public bool AutoConnect
        {
            get
            {
                return m_bAutoConnect;
            }
            set
            {
                m_bAutoConnect = value;
            }
        }

        /// <summary>
        /// Get or set UNC path for the local/preview platform.
        /// </summary>
        public string UNCPath
        {
            get
            {
                return m_UNCPath;
            }
            set
            {
                if (value != null)
                {
                    m_UNCPath = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the IsDual type for server.
        /// </summary>
        public bool IsDualModeEnabled
        {
            get { return m_bIsDualEnabled; }
            set { m_bIsDualEnabled = value; }
        }

        /// <summary>
        /// Gets the name of the server the connection was made to.
        /// </summary>
        public string ConnectedServer
        {
            get { return m_connectedServer; }
        }

        /// <summary>
        /// now supports partner name for dual server checkin
        /// </summary>
        /// <param name="statusMessage"></param>
        /// <returns></returns>
        public bool Test(out string statusMessage)
        {
            if (LogOn(out statusMessage))
            {
                LogOff();
                return true;
            }
            return false;
        }

        /// <summary>
        /// If the server is already logged on then return true to indicate that we are connected.
        /// If the server is not logged on and the server needed to set via autoconnect then
        /// try and logon to the server and return true if connection is successfull.
        /// </summary>
        /// <returns></returns>
        public bool LogonObeyingAutoConnect()
        {
            if (LoggedOn)
            {
                return true;
            }
            string strErrorMessage;
            // No logon is attempted unless auto-connect is on and credentials were set.
            // Short-circuiting keeps LogOn from running otherwise.
            return ((m_bAutoConnect) && (m_bCredentialsSet)
                && LogOn(out strErrorMessage, m_connectionTimeout, true));
        }
        /// <summary>
        /// Log on to SQLServer (while checking for presence of objects in runtime database).
        /// </summary>
        public bool LogOn(out string statusMessage)
        {
            bool IsLogon = false;
            // A user-started logon clears all failover state so that it starts again from the
            // configured server. QuickLogon and reconnect keep this state.
            m_bIsDualEnabled = false;
            m_PartnerForConnectedServer = string.Empty;
            m_iHistorianServerVersion = 0;
            m_primaryServerMachineName = string.Empty;
            m_iNumberOfRetries = 0;
            m_connectedServer = string.Empty;

            IsLogon = LogOn(out statusMessage, m_connectionTimeout, true);

            return IsLogon;

        }
        /// <summary>
        ///  QuickLogon attempts to figure out if we are connected and if so it will stay connected
        /// </summary>
        /// <returns>true if connection established</returns>
        public bool QuickLogon()
        {
            //If we are already logged on, let's just leave if we can.
            if (LoggedOn)
            {
                return true;
            }

            string str_unused;
            return (LogOn(out str_unused, 1, m_dbCheck));
        }

        private void UpdatePartnerFromPrimaryServer(bool isPartnerConfigured)
        {
            // Get historian server version.
            m_iHistorianServerVersion = GetHistorianServerVersion();

            // Check for server greater than or equal to 11.0.0.0
            if (m_iHistorianServerVersion >= HISTORIAN_SERVER_11_0_0_0_VERSION)
            {
                m_PartnerForConnectedServer = GetHistServerPartner();

                if (!string.IsNullOrEmpty(m_PartnerForConnectedServer))
                {
                    Logger.LogInfo(string.Format("Retrieved partner name for current server(Primary or Partner):{0}.", m_PartnerForConnectedServer));
                }

                //Dual pair server.
                if (!string.IsNullOrEmpty(m_PartnerForConnectedServer))
                {
                    m_PartnerForConnectedServer = m_PartnerForConnectedServer.ToUpper();
                    // If dual mode is not enabled we will accept primary server as the server we were connected
                    // Once it has been configured for a dual pair server
                    if (string.IsNullOrEmpty(m_primaryServerMachineName))
                    {
                        m_primaryServerMachineName = MachineName;
                    }
                    // While switched to the partner, the partner name and saved list entries are
                    // left unchanged, so the primary/partner pairing is not reversed.
                    if (!m_bIsSwitched)
                    {
                        if (!string.Equals(m_PartnerForPrimayServer, m_PartnerForConnectedServer))
                            m_PartnerForPrimayServer = m_PartnerForConnectedServer;

                    }

                    if (!m_bIsSwitched)
                    {
                        // An already configured pair is updated only when the primary and partner
                        // names differ. Otherwise a new partner entry is added to the server list.
                        // m_serverList is non-null here because GetPartnerServerName creates it if
                        // needed.
                        if (isPartnerConfigured)
                        {
                            if (!string.Equals(m_primaryServerMachineName, m_PartnerForPrimayServer))
                            {
                                m_serverList.UpdatePartner(m_primaryServerMachineName, m_PartnerForPrimayServer, this.m_bIsPrimaryPersist);
                            }

                        }
                        else
                        {
                            m_serverList.AddPartner();
                        }
                    }

                    // Now that we know we are connected to server with a partner, enable reconnect timer with 10 seconds
                    // interval
                    m_reconnectInterval = 10;
                    // Since we can connect to this server, consider it as a dual enabled mode
                    m_bIsDualEnabled = true;

                }
            }

        }
        /// <summary>
        /// Get partner server name.
        /// </summary>
        /// <returns></returns>
        private bool GetPartnerServerName()
        {
            bool isSuccessful = false;
            // A server created outside a server list gets a private list here. After the first
            // logon, the partner lookup and saves therefore always have a list to use.
            if (this.m_serverList == null)
            {
                Logger.LogTrace("Server list is not yet created. So create it now.");
                this.m_serverList = new aaServers(true);
            }

            if ((this.m_serverList != null) && (!m_bIsSwitched))
            {
                // The result is null when the list has no entry for this name. Only a non-null
                // result counts as configured, and an empty string still counts as success.
                m_PartnerForPrimayServer = null;
                this.m_PartnerForPrimayServer = this.m_serverList.GetPartnerServerName(this.Name);

                if (!string.IsNullOrEmpty(this.m_PartnerForPrimayServer))
                {
                    Logger.LogTrace("Partner for primary server retrieved from XML as : " + this.m_PartnerForPrimayServer);
                }

                if (this.m_PartnerForPrimayServer != null)
                {
                    isSuccessful = true;
                }
            }
            return isSuccessful;
        }
        /// <summary>
        /// Logs on to the database this aaServer object is connected to.
        /// </summary>
        /// <param name="statusMessage">Returns a status string indicating the status of the operation.</param>
        /// <param name="connectionTimeout">Number of seconds allowed for a connection to succeed.</param>
        /// <returns>True if we are logged on to SQL Server, false if the connection failed.</returns>
        ///n.b. This function calls FAF functions when it calls SetState - therefore it must not be called
        ///n.b.in a lightneing of faf events or a com deadlock can soon arise.
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "Execution")]
        private bool LogOn(out string statusMessage, int connectionTimeout, bool doDBCheck)
        {
            bool isPartnerConfigured = false;

            // The partner is looked up before anything else, so both the failover path in the
            // catch block and UpdatePartnerFromPrimaryServer see the saved partner name.
            isPartnerConfigured = GetPartnerServerName();

            // The wait cursor is a window's: it is set on a thread running a message loop only, since
            // the reconnect timer and worker threads log on too and Mono's WinForms is not thread-safe.
            bool showWaitCursor = Application.MessageLoop;
            Cursor prevCursor = showWaitCursor ? Cursor.Current : null;
            if (showWaitCursor)
            {
                Cursor.Current = Cursors.WaitCursor;
            }
            m_dbCheck = doDBCheck;

            // If server type is LGH, check for path and log in as true, else false
            if (m_ServerType == aaServerType.LocalGalaxyHost)
            {
                // If we are able to path for UNC just return true, else false
                bool bPingSuccess = System.IO.Directory.Exists(m_UNCPath);
                statusMessage = string.Empty;
                if (bPingSuccess)
                {
                    statusMessage = s_localizer.Format("aaServer_LGHLoggedOnMessage", m_UNCPath
                        , m_name);

                    m_state = aaServerState.LoggedOn;
                }
                else
                {
                    statusMessage = s_localizer.Format("aaServer_LGHLoggedOnError", m_UNCPath
                        , m_name);
                    m_state = aaServerState.LoggedOnWithError;
                }

                Logger.LogTrace("IServerInterface.LogOn status: " + bPingSuccess);
                Logger.LogTrace("IServerInterface.LogOn status message: " + statusMessage);
                return (bPingSuccess);
            }

            // Force LogOff
            LogOffCommon();
            // Add a small wait so that SQL clean up happens
            Thread.Sleep(100);

            bool bIsLogOnSuccess = false;

            try
            {
                SetState(aaServerState.LoggingOn, s_localizer.Format("aaServer_LoggingOnMessage"
                    , connectionTimeout));

                bool lockTaken = false;
                try
                {
                    // m_LogOnLogOffLock keeps LogOffCommon and worker queries from running while
                    // the connections are being replaced. m_connectionLock is taken inside it for
                    // each step, so the lock order is always LogOnLogOff then connection.
                    Monitor.Enter(m_LogOnLogOffLock, ref lockTaken);

                    if (UseHttp)
                    {
                        bool lockTaken2 = false;
                        try
                        {
                            Monitor.Enter(m_connectionLock, ref lockTaken2);
                            m_sqlHttpConnection = new aaSqlHttpConnection();
                            m_sqlHttpConnection.BaseAddress = BaseURLAddress;
                            m_sqlHttpConnection.SQLServer = VirtualDirectoryName;
                            m_sqlHttpConnection.LoginID = LoginID;
                            m_sqlHttpConnection.Password = Password;
                            m_sqlHttpConnection.Domain = Domain;
                            m_sqlHttpConnection.Open();
                        }
                        finally
                        {
                            if (lockTaken2)
                            {
                                Monitor.Exit(m_connectionLock);
                            }
                        }

                    }
                    else
                    {
                        bool connectionLockTaken = false;
                        try
                        {
                            Monitor.Enter(m_connectionLock, ref connectionLockTaken);
                            // Connection creation needs SqlClientPermission. The assert is
                            // reverted in the finally block, so the elevation covers only this
                            // block.
                            new Data.SqlClientPermission(PermissionState.Unrestricted).Assert();
                            try
                            {
                                m_connection = new Data.SqlConnection(CreateConnectionString(
                                    connectionTimeout));
                                m_workerConnection = new Data.SqlConnection(CreateConnectionString(connectionTimeout));
                                /* Timeout will not work when the server is not avaliable
                                 * Need to start a new thread to Open () and connection and wait for that
                                 * thread to finish and if currrent time is greater than the connection time out, 
                                 * then return an error that server not available.
                                */

                                Stopwatch sw = new Stopwatch();

                                bool connectSuccess = false;
                                string openError = null;

                                sw.Reset();

                                // Opening runs on a separate background thread because the
                                // Connection Timeout in the connection string does not bound the
                                // wait when the server host cannot be reached. The caller polls
                                // the thread and gives up on its own deadline.
                                Thread t = new Thread(() =>
                                {
                                    try
                                    {
                                        // The stopwatch starts inside the thread, so the deadline
                                        // counts from when the open actually begins. Thread
                                        // start-up delay is not counted.
                                        sw.Start();

                                        m_connection.Open();
                                        connectSuccess = true;
                                    }
                                    catch (Exception e)
                                    {
                                        Logger.LogTrace("Connection Open: " + e.Message);
                                        openError = e.Message;
                                    }

                                });

                                t.IsBackground = true;
                                t.Start();
                                // A zero or negative timeout would end the wait loop at once. Such
                                // values are therefore raised to 5 seconds before polling.
                                if (connectionTimeout < 1)
                                {
                                    connectionTimeout = 5;
                                }
                                // The loop polls with a 1 ms Join until the thread finishes or the
                                // stopwatch passes the timeout. For example, connectionTimeout = 5
                                // waits at most about 5000 ms. If the thread is still blocked
                                // after that, connectSuccess stays false and the logon fails,
                                // while the background thread is left running.
                                while (connectionTimeout * 1000 > sw.ElapsedMilliseconds) // loop until connection opening thread is done or timeout
                                {
                                    if (t.Join(1))      // Polls the new thread
                                    {
                                        break;          // if thread is done, exits the loop
                                    }// else thread is still running
                                }

                                // connectSuccess is set only after Open returns. If the deadline
                                // passes or Open throws, the logon goes to the catch block below.
                                if (!connectSuccess)
                                {
                                    // The reason Open gave (a refused login, a failed integrated logon) goes with it.
                                    throw new Exception("Unable to reach INSQL/Historian server, make sure that INSQL/Historian server is Running."
                                        + (openError != null ? " " + openError : ""));
                                }

                                // The worker connection is opened only after the main connection
                                // has proved the server reachable. A failure here is caught by the
                                // outer catch like any other logon error.
                                m_workerConnection.Open();
                                Thread.Sleep(100);
                            }
                            finally
                            {
                                Data.SqlClientPermission.RevertAssert();
                            }
                        }
                        finally
                        {
                            if (connectionLockTaken)
                            {
                                Monitor.Exit(m_connectionLock);
                            }

                        }
                    }

                    //  check if the version is Ok
                    if (!IsCompatibleVersion())
                    {
                        // When the user is notified, a result of 0 means a handler in the server
                        // list accepted the notification, and this method throws. A result of 1
                        // (handler declined) or -1 (no server list) logs off quietly and returns
                        // false.
                        object data = null;
                        string message = s_localizer.Format("aaServer_IncompatibleInSQLVersion"
                                , Name, RevisionNumber);
                        int notifyResult = NotifyUser(aaUserNotification.Failure,
                            message,
                            ref data);

                        if (notifyResult != 0)
                        {
                            LogOffCommon();
                            statusMessage = message;
                            Logger.LogTrace("IServerInterface.LogOn status: false");
                            Logger.LogTrace("IServerInterface.LogOn status message: " + statusMessage);
                            return false;
                        }
                        else
                        {
                            // Someone else handled the event.
                            throw new ApplicationException(message);
                        }
                    }


                    //  check if the system parameter exists
                    if (doDBCheck)
                    {
                        // With doDBCheck, missing client objects or an old schema may prompt the
                        // user to run a script. A refusal aborts the logon with the
                        // missing-objects message.
                        if (!CheckForMissingObjects())
                        {
                            statusMessage =
                                s_localizer.GetString("aaServer_MissingDatabaseObjects");
                            throw new ApplicationException(statusMessage);
                        }
                    }//Check for missing objects


                    //Create the temporary table for attribute name to hierarchical name 
                    //this only needs to be done for the historian version >=10.0.0.0 and <10.5.0.0.
                    CreateTemporaryHierarchicalTable();

                    bool retrieveTimeLockIsTaken = false;
                    try
                    {
                        Monitor.Enter(m_connectionLock, ref retrieveTimeLockIsTaken);

                        // The server time is read under the connection lock so that ServerTime
                        // extrapolates from a fresh base. QUOTED_IDENTIFIER is re-applied because
                        // a new connection starts with the server default.
                        GetServerTimeFromServer();
                        ExecuteNonQueryNoLock("SET QUOTED_IDENTIFIER " + (m_bQuotedIdentifier ? "ON" : "OFF"));
                    }
                    finally
                    {
                        if (retrieveTimeLockIsTaken)
                        {
                            Monitor.Exit(m_connectionLock);
                        }
                    }

                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(m_LogOnLogOffLock);
                    }
                }

                // MachineName and SystemVersion each run a query. This happens after the logon
                // lock is released but before the state becomes LoggedOn.
                statusMessage = s_localizer.Format("aaServer_LoggedOnMessage", MachineName, SystemVersion);
                SetState(aaServerState.LoggedOn, statusMessage);
                m_bAutoConnect = true;

                //connection established - cancel any reconnections
                DisableReconnection();
                //Logged on now reset the dual mode ( to false ) indicating that server is not dualserver enabled.
                //m_bIsDualEnabled will get set to true if service is providing a reply indicating we are a dual server
                m_bIsDualEnabled = false;
                // The configured interval (win.ini [HistClient] RECONNECTION_INTERVAL_SECS, else 120 seconds).
                m_reconnectInterval = ReadReconnectIntervalFromWinIni();

                //Update the partner from primary server .              
                UpdatePartnerFromPrimaryServer(isPartnerConfigured);
                m_iNumberOfRetries = 0;
                this.UpdateTagList();

                bIsLogOnSuccess = true;
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogTrace("LogOn: " + ex.Message);

                // Failover path. A partner name is known from the saved server list or an earlier
                // logon, so the next attempt targets the partner. CreateConnectionString uses
                // m_PartnerForConnectedServer as the data source while m_bIsDualEnabled is true.
                if (!string.IsNullOrEmpty(m_PartnerForPrimayServer))
                {
                    m_PartnerForConnectedServer = m_PartnerForPrimayServer;
                    m_reconnectInterval = 10;
                    m_bIsDualEnabled = true;
                    // m_bIsSwitched stops GetPartnerServerName and UpdatePartnerFromPrimaryServer
                    // from overwriting the saved partner while connected to the partner.
                    m_bIsSwitched = true;
                    statusMessage = string.Empty;
                    // QuickLogon re-enters this method with a 1 second timeout, so each failure
                    // recurses once more. The counter limits this to 3 nested retries. It is reset
                    // to 0 only after a successful logon or by the public LogOn.
                    if (m_iNumberOfRetries < 3)
                    {
                        m_iNumberOfRetries++;
                        Logger.LogTrace("Attempting reconnection for " + m_iNumberOfRetries);
                        // QuickLogon returns true at once if logged on. Otherwise it calls LogOn
                        // with m_dbCheck, the database-check flag saved by this call.
                        if (QuickLogon())
                        {
                            bIsLogOnSuccess = true;
                            return bIsLogOnSuccess;
                        }
                    }
                    else
                    {
                        Logger.LogInfo(s_localizer.Format("aaBothConnectionsLost"));
                    }
                }

                // This point is reached when no partner exists, the retry limit is exhausted, or
                // the retry itself failed. The original exception message is reported.
                statusMessage = ex.Message;
                SetState(aaServerState.LoggedOnWithError, statusMessage);

                return bIsLogOnSuccess; // false at this point
            }
            finally
            {
                if (showWaitCursor)
                {
                    Cursor.Current = prevCursor;
                }
            }

        }//LogOn

        /// <summary>
        /// Create a table called aaAttributeData and store all the tags and its corresponding hierarchical names
        /// This table will be queryed back to get the hierichal names.
        /// </summary>
        private void CreateTemporaryHierarchicalTable()
        {
            try
            {
                if (IsServerGreaterOrEqual10AndLowerThan10Pt5)
                {
                    // The temporary table is created only once per session, and only for versions
                    // 10.0 to below 10.5. Underscores are escaped so the LIKE-style lookup matches
                    // them literally. Failure only disables hierarchical names.
                    string str = "IF OBJECT_ID('tempdb..#aaAttributeData') IS NULL " +
                        "SELECT TagName as AttributeName, (Select HierarchicalName from dbo.faaGetHierarchicalAttributeNames(REPLACE(Tag.TagName,'_','[_]'))) as HierarchicalAttributeName " +
                        " INTO #aaAttributeData " +
                        " FROM Tag "
                        ;
                    ExecuteNonQuery(str);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("Failed to create temporary table for Hierarchical name query, Hiearchical name feature will not work for this Historian Server " + ex.ToString());

            }
        }

        private bool IsServerGreaterOrEqual10AndLowerThan10Pt5
        {
            get
            {
                bool serverVersionRange = false;
                try
                {
                    string serverVersion = SystemVersion;
                    if (!string.IsNullOrWhiteSpace(serverVersion))
                    {
                        // Commas are replaced because the version text uses them, for example
                        // "10,2,0,0" becomes 10.2.0.0.
                        Version version = new Version(serverVersion.Replace(",", "."));
                        if (version >= new Version("10.0.0.0") && version < new Version("10.5.0.0"))
                        {
                            serverVersionRange = true;
                        }
                        else
                        {
                            serverVersionRange = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogWarning("Failed to get the verion of the Historian. Error = " + ex.ToString());
                }

                return serverVersionRange;
            }
        }
        private void UpdateTagList()
        {
            if (this.m_serverList != null)
            {
                m_serverList.UpdateTagList(this, m_connectedServer);
            }
        }
        /// <summary>
        /// Log off from the database the aaServer object is connected to (including disabling reconnection).
        /// </summary>
        public void LogOff()
        {
            LogOffandDisableReconnection();
        }//LogOff

        private void LogOffandDisableReconnection()
        {
            LogOffCommon();
            DisableReconnection();
        }

        /// <summary>
        /// Common log off steps that must be done whether we are permanently logging off,
        /// or just going to periodically re-try to connect
        /// </summary>
        private void LogOffCommon()
        {
            // if local galaxy host, check access, else log off
            if (m_ServerType == aaServerType.LocalGalaxyHost)
            {
                // For a LocalGalaxyHost server, logoff only re-checks the UNC path. A missing path
                // leaves the state LoggedOnWithError.
                bool bPingSuccess = System.IO.Directory.Exists(m_UNCPath);
                if (bPingSuccess)
                {
                    m_state = aaServerState.LoggedOff;
                }
                else
                {
                    m_state = aaServerState.LoggedOnWithError;
                }
                return;
            }
            bool lockTaken = false;

            try
            {
                Monitor.Enter(m_LogOnLogOffLock, ref lockTaken);

                //General reset for log off
                m_userKey = 0;
                m_timeZoneObtained = false;
                m_timeZone = null;
                m_utcOffsetObtained = false;
                ResetNameSpace(aaGroupNameSpace.PublicNameSpace);
                ResetNameSpace(aaGroupNameSpace.PrivateNameSpace);

                //if we are physically logging off, stop auto-connecting to the server
                m_bAutoConnect = false;

                // Both connections are closed under the connection lock. They are nulled even if
                // closing threw, so the next logon always creates new ones.
                if ((m_connection != null) && (m_workerConnection != null))
                {
                    try
                    {
                        bool lockTaken2 = false;
                        try
                        {
                            Monitor.Enter(m_connectionLock, ref lockTaken2);

                            if (m_connection.State != ConnectionState.Closed)
                            {
                                //Close connection if it is not already closed
                                m_connection.Close();
                            }
                            if (m_workerConnection.State != ConnectionState.Closed)
                            {
                                m_workerConnection.Close();
                            }

                        }
                        finally
                        {
                            if (lockTaken2)
                            {
                                Monitor.Exit(m_connectionLock);
                            }
                        }//if lock taken.
                    }
                    catch (Exception ex)
                    {
                        Logger.LogWarning("Error in logging off: " + ex.ToString());
                    }
                    m_connection = null;
                    m_workerConnection = null;
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(m_LogOnLogOffLock);
                }
            }



            SetState(aaServerState.LoggedOff, s_localizer.GetString("aaServer_LoggedOffMessage"));

            // release the HTTP connection if it was used.
            if (m_sqlHttpConnection != null)
            {
                m_sqlHttpConnection = null;
                SetState(aaServerState.LoggedOff, s_localizer.GetString("aaServer_LoggedOffMessage"));
            }
        }

        private void DisableReconnection()
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(m_reconnectLock, ref lockTaken);

                if (m_reconnectTimer != null)
                {
                    m_reconnectTimer.Dispose();
                    m_reconnectTimer = null;
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(m_reconnectLock);
                }
            }
        }

        /// <summary>
        /// Updates information about this aaServer object from the server. 
        /// </summary>
        /// <remarks>
        /// Updates only local information like its collection of files and services.
        /// </remarks>
        public void Update()
        {
            if (m_serverList != null)
            {
                m_serverList.Update(this);
            }
        }
        /// <summary>
        /// Creates a text table from the SQL statement, locking the access to the server ( Thread-safe ) 
        /// </summary>
        /// <param name="commandText"></param>
        /// <returns></returns>
        public DataView CreateDataView(string commandText)
        {
            bool lockTaken = false;
            DataView retvalue;
            try
            {
                Monitor.Enter(m_connectionLock, ref lockTaken);
                retvalue = CreateDataViewNoLock(commandText);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(m_connectionLock);
                }
            }
            return (retvalue);
        }
        /// <summary>
        /// Creates a DATAVIEW from the Query string.Used only for worker thread.
        /// </summary>
        /// <param name="commandText"></param>
        /// <returns></returns>
        public DataView CreateDataViewForWorker(string commandText)
        {
            return CreateDataViewForWorkerOnConnection2(commandText);
        }


        /// <summary>
        /// Gets process data for the specified tags using the specified retrieval options.
        /// </summary>
        /// <param name="tags"></param>
        /// <param name="options"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Assert, ControlThread = true)]
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "Execution")]
        public DataView GetProcessData(ArrayList tags, aaRetrievalOptions options, DateTime startTime,
            DateTime endTime)
        {
            Thread currentThread = Thread.CurrentThread;
            CultureInfo previousCulture = currentThread.CurrentCulture;

            // if localized culture info TimeSeparator != US TimeSeparator, then set local currentCulture to US for the duration of this function
            CultureInfo usCulture = new CultureInfo("en-US");
            // A colon separator makes times formatted into query text parse on the server
            // regardless of the user's regional settings.
            usCulture.DateTimeFormat.TimeSeparator = ":";

            if (previousCulture.DateTimeFormat.TimeSeparator != usCulture.DateTimeFormat.TimeSeparator)
            {
                currentThread.CurrentCulture = usCulture;
            }
            // The culture is restored only on this path, and an exception thrown by GetProcessData
            // leaves the US culture on the thread. A null options value returns null with the
            // culture possibly still switched.
            if (!Object.Equals(options, null))
            {
                DataView retvalue = options.GetProcessData(this as IServerInterface, tags, startTime, endTime);
                // for the case when we act as a GUI client, our current thread belongs to main application thread
                // and our atcions will affect the current culture settings used by main application,
                // therefore we need to restore previous settings.
                currentThread.CurrentCulture = previousCulture;
                return retvalue;
            }
            return null;
        }

        /// <summary>
        /// A further method that should only be called by those methods which already have the 
        /// m_connectionLock.
        /// </summary>
        /// <param name="tags"></param>
        /// <param name="ignoredTags"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="publicUser"></param>
        /// <param name="allUsers"></param>
        /// <returns></returns>
        public DataView GetAnnotations(IEnumerable tags, IEnumerable ignoredTags,
            DateTime startTime, DateTime endTime, bool publicUser, bool allUsers)
        {
            // No lock is taken here, so callers must already hold m_connectionLock.
            int userKeyVar = GetUserKeyNoLock();
            string query = aaSqlTools.GetAnnotationsQueryString(this as IServerBase
                , tags, ignoredTags, startTime, endTime, publicUser, allUsers, userKeyVar);
            return (CreateDataViewNoLock(query));
        }

        /// <summary>
        /// Add a new annotation. 
        /// </summary>
        public int AddAnnotation(aaTag tag, DateTime startTime, bool publicUser, string content)
        {
            if (Object.Equals(tag, null))
            {
                return (-1);
            }

            // The procedure return value is selected as the new key. Passing @UserKey=0 stores the
            // annotation as public, and omitting it lets the procedure use the caller's user.
            // Times are converted from UTC to server-local before sending.
            return (ExecuteSingleIntValueCommand("DECLARE @res int EXEC @res="
                + s_annotationInsertSP
                + (publicUser ? " @UserKey=0, " : " ")
                + "@TagName=" + aaSqlTools.SingleQuote(tag.Name)
                + ", @Content=N" + aaSqlTools.SingleQuote(content)
                + ", @DateTime=" + aaSqlTools.SingleQuote(aaSqlTools.DateTimeToString(FromUTC(startTime)))
                + ", @Value=-10000 "
                + "SELECT idReturned=@res"));
        }

        /// <summary>
        /// Updates an existing annotation with a content string.
        /// </summary>
        public void UpdateAnnotation(int key, aaTag tag, DateTime when, bool bPublic, string content)
        {
            if (Object.Equals(tag, null))
            {
                return;
            }

            int nUpdated = 0;
            nUpdated = ExecuteNonQuery("EXEC " + s_annotationUpdateSP
                + " @AnnotationKey= " + key
                + (bPublic ? ", @UserKey=0, " : ", ")
                + "@TagName=" + aaSqlTools.SingleQuote(tag.Name)
                + ", @Content=N" + aaSqlTools.SingleQuote(content)
                + ", @DateTime=" + aaSqlTools.SingleQuote(aaSqlTools.DateTimeToString(FromUTC(when)))
                + ", @Value=-10000");


            // Exactly one row must change. Zero or several rows throw, after the update has
            // already run.
            if (1 != nUpdated)
            {
                throw new ApplicationException(s_localizer.Format("aaServer_UnexpectedNumberOfRowsUpdated", nUpdated));
            }
        }

        /// <summary>
        /// Removes and existing annotation.
        /// </summary>
        public void RemoveAnnotation(int key)
        {
            int nUpdated = 0;
            nUpdated = ExecuteNonQuery("EXEC " + s_annotationDeleteSP
                + " @AnnotationKey= " + key);

            if (nUpdated == 0)
            {
                throw new ApplicationException(s_localizer.Format("aaServer_UnexpectedNumberOfRowsDeleted", nUpdated));
            }
        }

        /// <summary>
        /// Get Alarm limit contexts
        /// </summary>
        public DataView GetAlarmLimitContexts()
        {
            return (CreateDataView("SELECT ContextKey, Description FROM Context"));
        }

        /// <summary>
        /// Returns limits that are indicated as checked for the specified tags using the specified context, 
        /// sorted by tag, name, and descending value.
        /// </summary>
        public DataView GetAlarmLimits(ICollection tags, int contextKey)
        {
            return (CreateDataView("SELECT "
                + "l.TagName, ln.Name, l.Value, Unit, l.LimitType "
                + "FROM Limit l "
                + "JOIN LimitName ln ON l.LimitNameKey=ln.LimitNameKey "
                + "JOIN AnalogTag at ON at.TagName = l.TagName "
                + "JOIN EngineeringUnit eu ON at.EUKey = eu.EUKey "
                + "WHERE  "
                + "l.TagName IN (" + aaSqlTools.ListTagNames(tags) + ") "
                + "AND Checked = 1 "
                + "AND ContextKey = " + contextKey));

        }


        /// <summary>
        /// Get snapshot tags.
        /// </summary>
        public DataView GetSnapshotTags(aaTag eventTag, int tagType)
        {
            string query = string.Empty;
            if (Object.Equals(eventTag, null))
            {
                return (null);
            }
            if (IsVersion10Pt2OrHigher)
            {
                query = "SELECT Tag.TagName, " + HierachicalNameQuery + ", Tag.Description FROM "
                + "Tag, SnapshotTag WHERE EventTagName in ("
                + aaSqlTools.SingleQuote(eventTag.Name) +
                ") "
                + "AND Tag.TagName = SnapshotTag.TagName "
                + "AND Tag.TagType = " + tagType;
            }
            else
            {
                query = "SELECT Tag.TagName, Tag.Description FROM "
               + "Tag, SnapshotTag WHERE EventTagName in ("
               + aaSqlTools.SingleQuote(eventTag.Name) +
               ") "
               + "AND Tag.TagName = SnapshotTag.TagName "
               + "AND Tag.TagType = " + tagType;
            }

            return CreateDataView(query);

        }


        /// <summary> 
        /// Gets the list of IO Server computers
        /// </summary>
        public DataView GetIOServerComputers()
        {
            return (CreateDataView("SELECT DISTINCT ComputerName FROM " + m_databaseName + "..IOServer"));
        }

        /// <summary> 
        /// Gets the list of Storage Nodes
        /// </summary>
        public DataView GetStorageNodeComputers()
        {
            return (CreateDataView("SELECT DISTINCT ComputerName FROM " + m_databaseName + "..StorageNode"));
        }

        /// <summary>
        /// Synchronizes the store time of this aaServer object's time zone information with the server, 
        /// if needed and possible. 
        /// </summary>
        public void RefreshServerTime()
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(m_connectionLock, ref lockTaken);
                if (LoggedOn)
                {
                    try
                    {
                        GetServerTimeFromServer();
                    }
                    catch (Exception)
                    {
                        // No action
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(m_connectionLock);
                }
            }
        }

        /// <summary>
        /// Count various types of Tag objects.  
        /// </summary>
        /// <param name="tags">A collection of tags.</param>
        /// <returns>An array of 8 elements.</returns>
        /// <remarks>
        /// Elements 0-5 represent the count of various tag types, as follows:
        /// </br>
        /// 0 - Total
        /// 1 - Analogs
        /// 2 - Discretes
        /// 3 - Strings
        /// 4 - Reserved for historic Enums
        /// 5 - Events
		/// Element 6 represent Analog Summary Tags.
        /// Element 7 represent Event Summary Tags.
		/// If a null reference (<code>Nothing</code> in Visual Basic) is passed, counts all tags on the server.
        /// </remarks>
        public int[] CountTags(ICollection tags)
        {
            int[] counts = new int[8];
            StringBuilder sb = new StringBuilder();

            if (tags != null)
            {
                // An empty collection returns all zeros without a query. A null collection counts
                // every tag on the server.
                if (tags.Count == 0)
                {
                    Array.Clear(counts, 0, 6);
                    return counts;
                }

                foreach (string tagName in tags)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(',');
                    }
                    sb.Append(aaSqlTools.SingleQuote(tagName));
                }

            }

            DataView dataView = CreateDataView("SELECT "
                + "Total=COUNT(*), "
                + "Analogs=COUNT(CASE TagType WHEN 1 THEN 1 ELSE NULL END), "
                + "Discretes=COUNT(CASE TagType WHEN 2 THEN 1 ELSE NULL END), "
                + "Strings=COUNT(CASE TagType WHEN 3 THEN 1 ELSE NULL END), "
                + "Events=COUNT(CASE TagType WHEN 5 THEN 1 ELSE NULL END), "
                + "AnalogSummary=COUNT(CASE TagType WHEN 7 THEN 1 ELSE NULL END) "
                + "FROM Tag"
                + (sb.Length > 0 ? " WHERE TagName IN (" + sb + ")" : ""));

            DataRowView o = dataView[0];
            counts[0] = (int)o["Total"];
            counts[1] = (int)o["Analogs"];
            counts[2] = (int)o["Discretes"];
            counts[3] = (int)o["Strings"];
            // element 4 (historic enums) is obsolete
            counts[4] = 0;
            counts[5] = (int)o["Events"];

            // TagType 7 is counted as analog summary and stored in element 7. Element 6 stays 0.
            counts[7] = (int)o["AnalogSummary"];

            return counts;
        }

        /// <summary>
        /// Checks whether summary data is available within the spcified time range 
        /// for the specified tag.
        /// </summary>
        /// <param name="startTime">The start of the time range.</param>
        /// <param name="endTime">The end of the time range.</param>
        /// <param name="tagName">Valid name of a tag.</param>
        /// <param name="summaryFrequency">The requested frequency in milliseconds.</param>
        /// <returns><code>true</code> if summary data is available.</returns>
        /// <remarks>
        /// If the interval between <paramref name="startTime"/> and 
        /// <paramref name="endTime"/> is large, the answer returned by the method 
        /// may not be correct in case that "holes" (time ranges without data)
        /// exists within the specified period of time.
        /// </remarks>
        public bool SummaryDataAvailable(DateTime startTime, DateTime endTime, string tagName,
            int summaryFrequency)
        {
            if (string.IsNullOrEmpty(tagName))
            {
                return false;
            }

            StringBuilder sb = new StringBuilder();

            ArrayList timeRanges = null;

            StringBuilder sbTags = new StringBuilder();
            sbTags.Append(aaSqlTools.SingleQuote(tagName));

            BuildTimeRanges(ref timeRanges, startTime, endTime);

            // Each time zone range becomes one SELECT TOP 1 in a UNION, and any returned row
            // counts as available. Ranges are half-open: start is included, end is excluded.
            foreach (aaTimeZoneRange range in timeRanges)
            {

                if (sb.Length > 0)
                {
                    sb.Append(" UNION ");
                }

                sb.Append("SELECT TOP ").Append(1).Append(" ");
                sb.Append(aaSqlTools.UtcDateTimeColumn(range.Offset,
                    "DateTime", "SummaryDate")).Append(", ");
                sb.Append("stl.TagName, ");
                sb.Append("Value").Append(" ");
                sb.Append(
                    "FROM SummaryData sd " +
                    "JOIN SummaryHistory sh ON sd.LogKey=sh.LogKey " +
                    "JOIN SummaryOperation so " +
                    "ON sh.OperationKey=so.OperationKey " +
                    "JOIN SummaryTagList stl " +
                    "ON sd.SumVarKey=stl.SumVarKey " +
                    "WHERE " +
                    "SumDateCalcType='AVG' " +
                    "AND Frequency='Periodic' " +
                    "AND SourceType='DYN' " +
                    "AND SumDateDuration=").Append(summaryFrequency);
                sb.Append(" AND stl.TagName IN (");
                sb.Append(sbTags).Append(")");
                sb.Append(" AND SummaryDate>=");
                sb.Append("'").Append(
                    aaSqlTools.DateTimeToString(range.Start)).Append("'");
                sb.Append(" AND SummaryDate<");
                sb.Append('\'').Append(
                    aaSqlTools.DateTimeToString(range.End)).Append('\'');

            }
            // An empty range list produces no query, so no data is reported.
            if (sb.Length == 0)
            {
                return false;
            }
            DataView dataView = CreateDataView(sb.ToString());
            if (dataView != null && dataView.Count > 0)
            {
                return true; //if any summary data available
            }
            return false;
        }

        /// <summary>
        /// Runs the database test to see if any tag has become marooned.
        /// </summary>
        public String TestDatabase()
        {
            return ("Public marooned tags: "
                + aaGroup.CountMaroonedTags(this, aaGroupNameSpace.PublicNameSpace)
                + " Private marooned tags: "
                + aaGroup.CountMaroonedTags(this, aaGroupNameSpace.PrivateNameSpace));
        }
        #endregion

        #region Internal methods

        // Visible methods
        internal Data.SqlConnection Connection { get { return m_connection; } }
        /// <summary >
        ///  lock to guard the data connection against multi-entry from more than 1 thread( true )
        /// </ summary>
        public object ConnectionLock { get { return m_connectionLock; } }



        /// <summary>
        /// Create a database cursor for a specific SQL query.
        /// </summary>
        /// <param name="sqlQuery">A valid SQL query.</param>
        /// <returns>Cursor name that can be passed to a MoveCursor method.</returns>
        /// <remarks>
        /// The cursor that is created contains all rows that are generated by 
        /// the query. When the cursor is opened, if the query generates 
        /// zero rows, the cursor will be empty until the next attempt to open.
        /// If the cursor is opened, and then closed, a second call to 
        /// OpenCursor will just re-evaluate the query as if it was fresh.
        /// </remarks>
        public string CreateCursorNoLock(string sqlQuery)
        {
            // Cursor names are CRSR1, CRSR2, and so on, per object. The counter is not reset, and
            // GLOBAL cursors live for the connection session.
            string name = "CRSR" + ++m_cursorSerialNumber;
            ExecuteNonQueryNoLock("DECLARE " + name + " CURSOR GLOBAL SCROLL READ_ONLY FOR " + sqlQuery);
            return (name);
        }

        /// <summary>
        /// Open a cursor that has been created with CreateCursor.
        /// </summary>
        /// <param name="cursorName">Name of the cursor.</param>
        public void OpenCursorNoLock(string cursorName)
        {
            if (null != cursorName)
            {
                ExecuteNonQueryNoLock("OPEN " + cursorName);
            }
        }

        /// <summary>
        /// Close the cursor with a given name.
        /// </summary>
        public void CloseCursor(string cursorName)
        {
            if (null != cursorName)
            {
                ExecuteNonQuery("CLOSE " + cursorName);
            }
        }

        /// <summary>
        /// Deallocates the cursor.
        /// </summary>
        /// <param name="cursorName">Name of the cursor.</param>
        public void DeallocateCursor(string cursorName)
        {
            if (null != cursorName)
            {
                ExecuteNonQuery("DEALLOCATE " + cursorName);
            }
        }

        /// <summary>
        /// Executes a command that returns a single row containing a single column,
        /// and reads the query value as a string.
        /// </summary>
        /// <param name="commandText">Text of the command to execute.</param>
        /// <returns>Value returned from the command.</returns>
        /// <remarks>Will lock to multiple threads.</remarks>
        internal string ExecuteSingleStringValueCommand(string commandText)
        {
            bool lockTaken = false;
            string retvalue;
            try
            {
                Monitor.Enter(m_connectionLock, ref lockTaken);
                DataView dataView = CreateDataViewNoLock(commandText);
                if (dataView.Count > 0)
                {
                    // A non-string value in the first column throws an InvalidCastException.
                    // A NULL value, like no rows, gives an empty string.
                    retvalue = (dataView[0][0] == DBNull.Value) ? "" : (string)dataView[0][0];
                }
                else
                {
                    retvalue = "";
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(m_connectionLock);
                }
            }
            return (retvalue);
        }


        /// <summary>
        /// Executes a command that returns a single row containing a single column,
        /// and reads the query value as a string.
        /// </summary>
        /// <param name="commandText">Text of the command to execute.</param>
        /// <returns>Value returned from the command.</returns>
        /// <remarks>Will lock to multiple threads.</remarks>
        internal string ExecuteSingleStringValueCommand(string commandText, bool ignoreZeroRowCountException)
        {
            bool lockTaken = false;
            string retvalue;
            try
            {
                Monitor.Enter(m_connectionLock, ref lockTaken);
                DataView dataView = CreateDataViewNoLock(commandText, ignoreZeroRowCountException);
                if (dataView != null && dataView.Count > 0)
                {
                    retvalue = (string)dataView[0][0];
                }
                else
                {
                    retvalue = string.Empty;
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(m_connectionLock);
                }
            }
            return (retvalue);
        }

        /// <summary>
        /// Executes a command that returns a single row containing a single column,
        /// and reads the query value as a <code>int</code>
        /// </summary>
        /// <param name="commandText">Text of the command to execute.</param>
        /// <returns>Value returned from the command in an <code>int</code>.</returns>
        /// <remarks>Will lock to multiple threads.</remarks>
        internal int ExecuteSingleIntValueCommand(string commandText)
        {
            bool lockTaken = false;
            int retvalue;
            try
            {
                Monitor.Enter(m_connectionLock, ref lockTaken);
                retvalue = ExecuteSingleIntValueCommandNoLock(commandText);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(m_connectionLock);
                }
            }
            return (retvalue);
        }

        /// <summary>
        /// Executes a command that returns a single integer value, without locking.
        /// </summary>
        /// <param name="commandText"></param>
        /// <returns></returns>
        public int ExecuteSingleIntValueCommandNoLock(string commandText)
        {
            DataView data = CreateDataViewNoLock(commandText);
            // An empty result throws here, and a non-int column throws InvalidCastException.
            return ((int)data[0][0]);
        }
        ///<summary>
        /// append to groups list
        /// </summary>
        /// <param name="groups"></param>
        /// <param name="nameSpace"></param>
        /// <param name="parentNameKey"></param>
        internal void AppendGroups(ArrayList groups, aaGroupNameSpace nameSpace, int parentNameKey)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(m_connectionLock, ref lockTaken);
                int userid = 0;
                if (aaGroupNameSpace.PrivateNameSpace == nameSpace)
                {
                    userid = GetUserKeyNoLock();
                }
                DataView nameSpaceData = GetNameSpaceNoLock(nameSpace);
                // The cached namespace view is shared, and its RowFilter is overwritten on each
                // call. Callers must hold m_connectionLock while enumerating.
                nameSpaceData.RowFilter = "ParentKey = '" + parentNameKey + "'";
                foreach (DataRowView row in nameSpaceData)
                {
                    groups.Add(new aaGroup(this, (string)row["Name"],
                        (int)row["PKey"], nameSpace, parentNameKey, userid, (int)row["Type"]));
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(m_connectionLock);
                }
            }
        }

        /// <summary>
        /// GetNameSpaceNoLock(aaGroupNameSpace groupNameSpace)
        /// </summary>
        /// <param name="groupNameSpace"></param>
        /// <returns></returns>
        internal DataView GetNameSpaceNoLock(aaGroupNameSpace groupNameSpace)
        {
            string query;
            // Querying Public/Private group name space (based on user)
            if (UseHttp)
            {
                //to support http streaming
               query = "CREATE TABLE #temporary(Type int, Name NVARCHAR(255), PKey int, ParentKey int) INSERT INTO #temporary "
                + "EXECUTE {0}"
                + "  SELECT * FROM #temporary";
               
            }
            else
            {
                query = "EXECUTE {0}";

            }
            // Each namespace is cached after the first query and cleared only by ResetNameSpace.
            // GetGroups and logoff force a new query.
            if (aaGroupNameSpace.PublicNameSpace == groupNameSpace)
            {
                //Since public group tree will never change, it's a waste of bandwidth to 
               // re-query the public group all the time. Save it in a variable and re-use if it's already obtained
                if (m_publicNameSpace == null)
                {
                    m_publicNameSpace =
                        CreateDataViewNoLock(String.Format(CultureInfo.InvariantCulture, query, "ww_PublicNSSelect"));
                }
                return (m_publicNameSpace);
            }
            else
                if (aaGroupNameSpace.PrivateNameSpace == groupNameSpace)
                {
                    if (m_privateNameSpace == null)
                    {
                        m_privateNameSpace =
                            CreateDataViewNoLock(String.Format(CultureInfo.InvariantCulture, query, "ww_PrivateNSSelect"));
                    }
                    return (m_privateNameSpace);
                }
                else
                {
                    System.Diagnostics.Trace.Fail("This cannot happen, either a public or a private namespace must be chosen");
                }

            return (null);

        }

        void ResetNameSpace(aaGroupNameSpace groupNameSpace)
        {
            if (aaGroupNameSpace.PublicNameSpace == groupNameSpace)
            {
                if (m_publicNameSpace != null)
                {
                    m_publicNameSpace.Dispose();
                    m_publicNameSpace = null;
                }
            }
            else
                if (aaGroupNameSpace.PrivateNameSpace == groupNameSpace)
                {

                    if (m_privateNameSpace != null)
                    {
                        m_privateNameSpace.Dispose();
                        m_privateNameSpace = null;
                    }
                }
        }


        /// <summary>
        ///  setup XML.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="element"></param>
        internal void CreateXml(XmlDocument doc, XmlElement element)
        {
            aaXmlTools xmlTools = new aaXmlTools(doc, element);

            xmlTools.AddNewAttribute("NAME", m_name);
            if (!string.IsNullOrEmpty(m_PartnerForPrimayServer))
            {
                Logger.LogTrace("Saving Partner :" + m_PartnerForPrimayServer + " to Primary : " + m_name);
                var partner = xmlTools.AddChild("partner");
                partner.SetAttribute("NAME", m_PartnerForPrimayServer);
                // PERSIST_PRIMARY is written only together with a partner. CreateServerFromXml
                // treats it as false when absent.
                xmlTools.AddNewAttribute("PERSIST_PRIMARY", (this.m_bIsPrimaryPersist ? "TRUE" : "FALSE"));
            }
            int serverType = 1; //Local win plat
            switch (m_ServerType)
            {
                case aaServerType.Remote:
                    serverType = 0;
                    break;
                case aaServerType.LocalWinPlatObj:
                    serverType = 1;
                    break;
                case aaServerType.PreviewWinPlatObject:
                    serverType = 2;
                    break;
                case aaServerType.LocalGalaxyHost:
                    serverType = 3;
                    break;
            }
            xmlTools.AddNewAttribute("SERVER_TYPE", serverType);
            if (m_ServerType == aaServerType.LocalGalaxyHost)
            {
                xmlTools.AddNewAttribute("UNC_PATH", m_UNCPath);
                return;
            }
            xmlTools.AddNewAttribute("TRUSTED_CONNECTION", m_trustedConnection);
            xmlTools.AddNewAttribute("LOGIN_ID", m_username);
            xmlTools.AddNewAttribute("RETAIN_PASSWORD", m_retainPassword);
            // The password is written only when retention is on. On reload, RETAIN_PASSWORD
            // defaults to false and PASSWORD to empty.
            if (m_retainPassword)
            {
                xmlTools.AddNewPasswordAttribute("PASSWORD", m_password);
            }
            xmlTools.AddNewAttribute("CONNECTION_TIMEOUT", m_connectionTimeout);
            xmlTools.AddNewAttribute("QUERY_TIMEOUT", m_queryTimeout);
            xmlTools.AddNewAttribute("DOMAIN", m_domain);

            xmlTools.AddNewAttribute("USE_HTTP", m_useHttp);
            xmlTools.AddNewAttribute("VIRTUAL_DIRECTORY_NAME", m_virtualDirectoryName);
            xmlTools.AddNewAttribute("BASEURLADDRESS", m_baseAddress);
        }

        /// <summary>
        ///  create a new server and setup the XML.Called from Xml.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        internal static aaServer CreateServerFromXml(XmlElement element)
        {
            aaXmlTools xmlTools = new aaXmlTools(element);

            string strName = xmlTools.StringAttribute("NAME");
            if (strName == null)
            {
                throw new ApplicationException(s_localizer.GetString("aaServer_MissingNameAtribute"));
            }

            aaServer retValue = new aaServer(strName);

            // A missing SERVER_TYPE means type 1. An unknown number keeps the default
            // LocalWinPlatObj set by the constructor.
            int iServerType = xmlTools.IntAttribute("SERVER_TYPE", 1);
            {
                switch (iServerType)
                {
                    case 0:
                        retValue.ServerType = aaServerType.Remote;
                        break;
                    case 1:
                        retValue.ServerType = aaServerType.LocalWinPlatObj;
                        break;
                    case 2:
                        retValue.ServerType = aaServerType.PreviewWinPlatObject;
                        break;
                    case 3:
                        retValue.ServerType = aaServerType.LocalGalaxyHost;
                        break;
                }
            }
            if (retValue.ServerType == aaServerType.LocalGalaxyHost)
            {
                retValue.m_UNCPath = xmlTools.StringAttribute("UNC_PATH");
                retValue.m_bAutoConnect = false;
                retValue.m_bCredentialsSet = false;
            }
            else
            {
                retValue.m_trustedConnection = xmlTools.BoolAttribute("TRUSTED_CONNECTION", true);
                retValue.m_username = xmlTools.StringAttribute("LOGIN_ID", "sa");
                // Loaded servers count as having credentials, so auto-connect may log on with the
                // stored login. Defaults differ from the constructor, for example timeouts of 15
                // s.
                retValue.m_bCredentialsSet = true;
                retValue.m_retainPassword = xmlTools.BoolAttribute("RETAIN_PASSWORD", false);
                retValue.m_password = xmlTools.PasswordAttribute("PASSWORD", "");
                retValue.m_connectionTimeout = xmlTools.IntAttribute("CONNECTION_TIMEOUT", 15);
                retValue.m_queryTimeout = xmlTools.IntAttribute("QUERY_TIMEOUT", 15);
                retValue.m_domain = xmlTools.StringAttribute("DOMAIN", "");
                retValue.m_useHttp = xmlTools.BoolAttribute("USE_HTTP", false);
                retValue.m_virtualDirectoryName = xmlTools.StringAttribute("VIRTUAL_DIRECTORY_NAME", aaServerConstants.DEFAULTVIRTUALDIRECTORYNAME);
                retValue.m_baseAddress = xmlTools.StringAttribute("BASEURLADDRESS", aaServerConstants.DEFAULTBASEURLADDRESS);
                retValue.m_reconnectInterval = ReadReconnectIntervalFromWinIni();
                retValue.m_primaryServerMachineName = strName;
                aaXmlTools partner = xmlTools.SelectChildTool("partner");
                if (partner != null)
                {
                    retValue.m_PartnerForPrimayServer = partner.StringAttribute("NAME");
                }
                else
                {
                    retValue.m_PartnerForPrimayServer = string.Empty;
                }
                Logger.LogTrace("Partner name retrieved from XML file is : " + retValue.m_PartnerForPrimayServer);

                string isPrimaryPersist = xmlTools.StringAttribute("PERSIST_PRIMARY", "");

                Logger.LogTrace("isPersistPrimary retrieved from XML file is : " + isPrimaryPersist);
                // Only the exact uppercase text "TRUE" enables primary persistence. A missing
                // attribute disables it.
                if (string.Equals("TRUE", isPrimaryPersist))
                {
                    retValue.m_bIsPrimaryPersist = true;
                }
                else
                {
                    retValue.m_bIsPrimaryPersist = false;
                }
            }
            return (retValue);
        }

        /// <summary>
        /// Reads the RECONNECTION_INTERVAL_SECS item of the HistClient section of the profile.
        /// valid value: integer value from 1 to 9999 in second.
        /// If the value is out of the range, then default value is setting is used
        /// </summary>
        /// <returns></returns>
        private static int ReadReconnectIntervalFromWinIni()
        {
            // string that store path name to the node.
            var sbItem = new StringBuilder(6);
            //ini value
            uint ret = NativeMethods.GetProfileString("HistClient", "RECONNECTION_INTERVAL_SECS",
                "120", sbItem,
                (uint)sbItem.Capacity);
            // The profile value is read into a 6-character buffer, enough for "9999". Out-of-range
            // values such as 0 or 10000 fall back to 120 without a warning.
            int retconninterval = 120;
            if (ret >= 1)
            {
                int tryvalue;
                string strDummy = sbItem.ToString();
                if (int.TryParse(strDummy, out tryvalue))
                {
                    // check if the interval value is reasonable
                    if (tryvalue >= 1 && tryvalue <= 9999) // range from 1 to 9999 seconds
                    {
                        Logger.LogTrace(
                            string.Format(CultureInfo.CurrentCulture,
                                "RECONNECTION_INTERVAL_SECS value is set to {0} seconds", tryvalue));
                        return tryvalue;
                    }
                }
                else
                {
                    Logger.LogWarning(string.Format(CultureInfo.CurrentCulture,
                        "RECONNECTION_INTERVAL_SECS value specified is {0}. It could not be read due to format error",
                        strDummy));
                }
            }

            Logger.LogTrace(string.Format(CultureInfo.CurrentCulture,
                "RECONNECTION_INTERVAL_SECS value is defaulting to {0} seconds",
                120));
            return retconninterval;
        }
        /// <summary>
        /// Check if the service xml node defines a LGH type server.
        /// </summary>
        /// <param name="element">A xml node for the current service</param>
        /// <returns></returns>
        internal static bool IsLGHTypeServer(XmlElement element)
        {
            aaXmlTools xmlTools = new aaXmlTools(element);

            int iServerType = xmlTools.IntAttribute("SERVER_TYPE", 1);

            aaServerType varType = aaServerType.LocalWinPlatObj;

            switch (iServerType)
            {
                case 0:
                    varType = aaServerType.Remote;
                    break;
                case 1:
                    varType = aaServerType.LocalWinPlatObj;
                    break;
                case 2:
                    varType = aaServerType.PreviewWinPlatObject;
                    break;
                case 3:
                    varType = aaServerType.LocalGalaxyHost;
                    break;
                default:
                    varType = aaServerType.LocalWinPlatObj;

                    break;
            }

            if (varType == aaServerType.LocalGalaxyHost)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Set the server list for the server.
        /// </summary>
        ///<param name="serverList">The server list</param>
        internal void SetServerList(aaServers serverList)
        {
            m_serverList = serverList;
        }

        /// <summary>
        /// Builds ranges of time with the appropriate time zone offset for each range
        /// </summary>
        /// <param name="timeRanges">ranges generated if nothing present</param>
        /// <param name="startTime">start of overall range required</param>
        /// <param name="endTime">end of overall range required</param>
        public void BuildTimeRanges(ref ArrayList timeRanges, DateTime startTime, DateTime endTime)
        {
            if (timeRanges == null)
            {
                // Without a time zone, the whole period is treated as one range with the current
                // UTC offset. With a time zone, the period is split where the offset changes.
                aaTimeZone zone = TimeZone;
                if (zone != null)
                {
                    timeRanges = zone.ConvertToRanges(startTime, endTime);
                }
                else
                {
                    timeRanges = new ArrayList();
                    timeRanges.Add(new aaTimeZoneRange(UTCOffset, startTime, endTime));
                }
            }
        }

        /// <summary>
        /// Convert a UTC date to a local date utilising the time zone information if available, or
        /// just the utc offset if not.
        /// </summary>
        /// <param name="utc"></param>
        /// <returns></returns>
        private DateTime FromUTC(DateTime utc)
        {
            // For example, utc 12:00 with UTCOffset 60 and no time zone gives 13:00 server-local
            // time. With a time zone, daylight rules apply instead.
            aaTimeZone zone = TimeZone;
            if (zone != null)
                return (zone.FromUtc(utc));
            else
                return (utc.AddMinutes(UTCOffset));
        }
        /// <summary>
        ///  set states and notify user.
        /// </summary>
        /// <param name="state"></param>
        /// <param name="message"></param>
        void SetState(aaServerState state, string message)
        {
            m_state = state;
            if (m_serverList != null)
            {
                m_serverList.ReportServerStateChange(this, state, DateTime.Now, message);
            }
        }

        /// <summary>
        ///  Gets the user key of the current user without locking.
        /// </summary>
        /// <returns></returns>
        int GetUserKeyNoLock()
        {
            // 0 means not yet read. LogOffCommon resets it so that a new logon with different
            // credentials reads the key again. A failed read leaves it 0 and is retried on the
            // next call.
            if (m_userKey == 0)
            {
                try
                {
                    string[] versionParts = GetSystemVersionParts();
                    int majorVersion = Convert.ToInt32(versionParts[0], CultureInfo.InvariantCulture);
                    DataView data = null;
                    Thread.Sleep(100);
                    // From major version 9, faaUser_ID returns int. Older servers use USER_ID,
                    // whose value is converted to int.
                    if (majorVersion >= 9)
                    {

                        // v9.0 onwards, user_id() is recognised as deprecated
                        data = CreateDataViewNoLock("SELECT userKey=dbo.faaUser_ID()");
                        m_userKey = (int)data[0][0];
                    }
                    else
                    {
                        data = CreateDataViewNoLock("SELECT userKey=USER_ID()");
                        m_userKey = Convert.ToInt32(data[0][0], CultureInfo.InvariantCulture);
                    }
                    Thread.Sleep(100);
                }
                catch (Exception ex)
                {
                    Logger.LogWarning("Error getting user key with no lock: " + ex.ToString());
                }
            }
            return (m_userKey);
        }

        /// <summary>
        /// Creates a text table from the SQL statement (no locking) this should only
        /// be called when the m_connectionLock is already acquired by the caller
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        public DataView CreateDataViewNoLock(string commandText)
        {
            if (UseHttp)
            {

                return m_sqlHttpConnection.ExecuteSQL(
                    PreambleForHttp() + commandText, false);
            }
            else
            {
                return (GetDataWithNoLock(commandText));
            }
        }

        /// <summary>
        /// Creates a text table from the SQL statement (no locking) this should only
        /// be called when the m_connectionLock is already acquired by the caller
        /// </summary>
        [System.Security.Permissions.PermissionSet(SecurityAction.Demand, Name = "Execution")]
        private DataView GetDataWithNoLock(string commandText)
        {
            if (m_connection == null || ConnectionState.Open != m_connection.State)
            {
                throw new ApplicationException(s_localizer.Format(
                    "aaServer_ServerMustBeLoggedOnFirst", commandText));
            }
            using (Data.SqlDataAdapter adapter = new Data.SqlDataAdapter(commandText,
                m_connection))
            {
                try
                {
                    permSetUnrestriced.Assert();
                    adapter.AcceptChangesDuringFill = false;
                    adapter.SelectCommand.CommandTimeout = QueryTimeout;
                    DataTable table = new DataTable();
                    table.BeginLoadData();
                    adapter.Fill(table);
                    table.EndLoadData();
                    return (table.DefaultView);
                }
                catch (Exception ex)
                {
                    Logger.LogWarning("CreateDataViewNoLock: Exception occurred while creating dataview for command = " + commandText + "/n Error = " + ex.ToString());
                    // The connection check runs on a separate task because CheckForClosed logs
                    // off. Logging off needs m_LogOnLogOffLock and m_connectionLock, and the
                    // caller of this method already holds the connection lock.
                    Task.Factory.StartNew(() => { CheckForClosed(); });
                    throw (ex);
                }
                finally
                {
                    Data.SqlClientPermission.RevertAssert();
                }
            }
        }

        /// <summary>
        /// Creates a text table from the SQL statement (no locking) this should only
        /// be called when the m_connectionLock is already acquired by the caller
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        private DataView CreateDataViewNoLock(string commandText, bool ignoreZeroRowCountException)
        {
            if (UseHttp)
            {
                return m_sqlHttpConnection.ExecuteSQL(
                    PreambleForHttp() + commandText, ignoreZeroRowCountException);
            }
            else
            {
                return (GetDataWithNoLock(commandText));
            }
        }

        /// <summary>
        /// CreateDataViewForWorker on worker connection
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        public DataView CreateDataViewForWorkerOnConnection2(string commandText)
        {

            if (UseHttp)
            {
                return m_sqlHttpConnection.ExecuteSQL(
                    PreambleForHttp() + commandText, false);
            }
            if (m_workerConnection == null)
            {
                throw new ApplicationException(s_localizer.Format(
                    "aaServer_ServerMustBeLoggedOnFirst", commandText));
            }
            try
            {
                bool lockTaken = false;
                try
                {
                    // Worker queries hold the logon/logoff lock instead of the connection lock, so
                    // they run alongside main-connection queries but not during connection
                    // replacement.
                    Monitor.Enter(m_LogOnLogOffLock, ref lockTaken);

                    using (Data.SqlDataAdapter adapter = new Data.SqlDataAdapter(commandText,
                        m_workerConnection))
                    {
                        // The assert is reverted in the outer finally, which also runs when the
                        // HTTP or null-connection paths return or throw before any assert was
                        // made.
                        permSetUnrestricedWorker.Assert();
                        adapter.AcceptChangesDuringFill = false;
                        adapter.SelectCommand.CommandTimeout = QueryTimeout;
                        DataTable table = new DataTable();
                        table.BeginLoadData();
                        adapter.Fill(table);
                        table.EndLoadData();
                        return (table.DefaultView);
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(m_LogOnLogOffLock);
                    }
                }
            }
            catch (Exception ex)
            {
                // A worker query failure checks the worker connection and may start reconnection.
                // A closed worker connection is reported as "must be logged on first" rather than
                // as the original SQL error.
                CheckForWorkerConnection();
                if (m_workerConnection == null || ConnectionState.Open != m_workerConnection.State)
                {
                    throw new ApplicationException(s_localizer.Format(
                        "aaServer_ServerMustBeLoggedOnFirst", commandText));
                }
                else
                {
                    throw (ex);
                }
            }
            finally
            {
                Data.SqlClientPermission.RevertAssert();
            }
        }//CreateDataViewForWorker


        /// <summary>
        /// Executes a sql statement on SQL Server , that does not return results.
        /// </summary>
        /// <param name="commandText">SQL text to be executed.</param>
        /// <returns>Number of rows affected.</returns>
        public int ExecuteNonQuery(string commandText)
        {
            bool lockTaken = false;
            int retvalue;
            try
            {
                Monitor.Enter(m_connectionLock, ref lockTaken);
                retvalue = ExecuteNonQueryNoLock(commandText);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(m_connectionLock);
                }
            }
            return (retvalue);
        }


        /// <summary>
        /// Executes a SQL statement on SQL Server , that does not return results.
        /// </summary>
        /// <param name="commandText">SQL text to be executed.</param>
        /// <returns>Number of rows affected.</returns>
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        internal int ExecuteNonQueryNoLock(string commandText)
        {
            permSetUnrestriced.Assert();

            try
            {
                if (UseHttp)
                {
                    return m_sqlHttpConnection.ExecuteNonQuery(
                        PreambleForHttp() + commandText);
                }
                else
                {
                    using (Data.SqlCommand command = m_connection.CreateCommand())
                    {
                        command.CommandTimeout = QueryTimeout;
                        command.CommandText = commandText;
                        return (command.ExecuteNonQuery());
                    }
                }
            }
            catch (Exception ex)
            {
                // CheckForClosed reads m_connection.State. Over HTTP this runs only if the state
                // is LoggedOn, where m_connection is the last direct connection or null.
                CheckForClosed();
                throw ex;
            }
            finally
            {
                // Revert SqlClientPermission
                Data.SqlClientPermission.RevertAssert();
            }

        }//ExecuteNonQueryNoLock


        /// <summary>
        /// Executes a SQL statement on SQL Server.
        /// </summary>
        /// <param name="commandText">SQL text to be executed.</param>
        private void ExecuteRawSQL(string commandText)
        {
            permSetUnrestriced.Assert();
            try
            {
                if (UseHttp)
                {
                    m_sqlHttpConnection.ExecuteRawSQL(commandText);
                }
                else
                {
                    using (Data.SqlCommand command = m_connection.CreateCommand())
                    {
                        command.CommandTimeout = QueryTimeout;
                        command.CommandText = commandText;
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                CheckForClosed();
                throw ex;
            }
            finally
            {
                Data.SqlClientPermission.RevertAssert();
            }
        }//ExecuteRawSQL   

        /// <summary>
        /// Called when any SQL call fails. Checks to see whether the connection is actually
        /// closed, and therefore whether we need to start a reconnect attempt.
        /// </summary>
        private void CheckForClosed()
        {
            // Called after any failed command. A real connection loss while the state is LoggedOn
            // triggers a full logoff followed by timed reconnection. A failure on an open
            // connection leaves the state unchanged.
            if (LoggedOn && (ConnectionState.Open != m_connection.State))
            {
                String serverName = Name;
                if (m_bIsDualEnabled)
                    serverName = m_connectedServer;
                Logger.LogInfo("Logging off " + serverName + " because connection closed");
                LogOff();
                // LogOff clears m_bAutoConnect. It is set back to true so that QuickLogon from the
                // reconnect timer and LogonObeyingAutoConnect can log on again.
                m_bAutoConnect = true;
                EnableServerReconnection();
            }
        }

        private void CheckForWorkerConnection()
        {
            if (LoggedOn && (ConnectionState.Open != m_workerConnection.State))
            {
                String serverName = Name;
                if (m_bIsDualEnabled)
                    serverName = m_connectedServer;
                Logger.LogInfo("Logging off " + serverName + " because connection closed");
                LogOff();
                m_bAutoConnect = true;
                EnableServerReconnection();
            }
        }//CheckForWorkerClosed

        /// <summary>
        /// Trigger automatic attempts to reconnect to this server
        /// </summary>
        private void EnableServerReconnection()
        {
            bool lockTaken = false;
            String serverName;
            try
            {
                Monitor.Enter(m_reconnectLock, ref lockTaken);
                serverName = Name;
                if (m_bIsDualEnabled)
                    serverName = m_connectedServer;
                // Only one timer exists at a time, so repeated failures do not start parallel
                // reconnect loops. It fires once after m_reconnectInterval seconds, for example
                // 120 * 1000 = 120000 ms, and never repeats on its own (period 0).
                if (m_reconnectTimer == null)
                {
                    TimerCallback callback = new TimerCallback(AttemptReconnection);
                    m_reconnectTimer = new System.Threading.Timer(callback, null,
                        m_reconnectInterval * 1000, 0);
                    Logger.LogInfo("Connection to Server " + serverName + " is lost. " +
                    "Reconnections will be attempted every " +
                    m_reconnectInterval + " seconds.");
                }
                else
                {
                    Logger.LogTrace("Connection to Server " + serverName +
                        " is lost. But there is already a reconnect logic in place.");
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(m_reconnectLock);
                }
            }
        }

        /// <summary>
        /// After we have logged off, trigger quick attempts to re-establish the connection
        /// </summary>
        void AttemptReconnection(Object data)
        {
            String serverName;
            // In dual mode each failed attempt alternates the target. If the lost server was the
            // partner, m_bIsSwitched is cleared so the next logon goes back to the primary.
            // Otherwise it is set so the next logon goes to the partner.
            if (m_bIsDualEnabled && !string.IsNullOrEmpty(m_PartnerForConnectedServer))
            {
                if (!string.Equals(this.Name, m_PartnerForConnectedServer))
                {
                    Logger.LogInfo(s_localizer.Format("aaPrimaryConnectionLost", this.Name, m_PartnerForConnectedServer));
                    this.m_bIsSwitched = true;
                }
                else
                {
                    Logger.LogInfo(s_localizer.Format("aaPartnerConnectionLost", this.Name, m_PartnerForPrimayServer));
                    this.m_bIsSwitched = false;
                }
                this.m_iNumberOfRetries++;
                // Above 3 attempts only a message is logged. Reconnection continues while the
                // timer exists.
                if (m_iNumberOfRetries > 3)
                {
                    Logger.LogInfo(s_localizer.Format("aaBothConnectionsLost"));
                }
            }
            else
            {
                serverName = string.Empty;
                try
                {
                    serverName = ServerName;
                }
                catch
                {
                }
                Logger.LogInfo("Connection to Server '" + serverName + "' was lost. " +
                    "Attempting reconnection.");
            }

            if (!QuickLogon())
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(m_reconnectLock, ref lockTaken);

                    // only re-enable for next attempt in now time plus delay - unless
                    // we are logged back on in which case we don't want to carry on until
                    // connection is lost again.
                    if (m_reconnectTimer != null)
                    {
                        m_reconnectTimer.Change(m_reconnectInterval * 1000, 0);
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(m_reconnectLock);
                    }
                }
            }
            else
            {
                Logger.LogTrace("Connection to Server " + MachineName + " succeeded. " +
                    "Attempt to connect will stop.");
                // After a successful reconnect the tag list is refreshed for the server now
                // actually connected, which may be the partner.
                this.m_serverList.UpdateTagList(this, m_connectedServer);
            }

        }

        /// <summary>
        /// PreambleForHttp()
        /// </summary>
        string PreambleForHttp()
        {
            StringBuilder sb = new StringBuilder();
            // Each HTTP request carries USE and SET QUOTED_IDENTIFIER, so the database and quoting
            // setting apply to every statement.
            sb.Append("USE ").Append(this.Database).Append(" ");
            sb.Append("SET QUOTED_IDENTIFIER ")
                .Append(QuotedIdentifier ? "ON" : "OFF").Append(" ");

            return (sb.ToString());
        }

        /// <summary>
        /// Gets the time zone name to which server computer's clock is set.
        /// </summary>
        string TimeZoneRegistryNameNoLock
        {
            get
            {
                string retvalue = string.Empty;

                // delay a little so that any threading issues around SQL become 
                // less likely, since it first needs to get the DATA and access type that requires
                Thread.Sleep(100);

                // When StandardName points to a resource DLL entry, the TimeZoneKeyName value is
                // used and the TimeZone column is returned. Otherwise the RegistryName is looked
                // up by standard name. An empty result returns an empty string.
                string q = string.Format(CultureInfo.InvariantCulture,
                    "DECLARE @standardName nvarchar(128) "
                    + "EXEC master..xp_regread "
                    + "'HKEY_LOCAL_MACHINE', "
                    + "'{0}', 'StandardName', @standardName OUTPUT "

                    // on Win2008 the name is a pointer to the resource-DLL containing the name
                    // so we need to get it directly using the corresponding key
                    + "IF (LOWER(SUBSTRING(@standardName, 0, 11)) = '@tzres.dll') "
                    + "  BEGIN "
                    + "   EXEC master..xp_regread " +
                    "    'HKEY_LOCAL_MACHINE', '{0}', 'TimeZoneKeyName', @standardName " +
                    "    OUTPUT " +
                    "SELECT TimeZone FROM TimeZone WHERE RegistryName=@standardName " +
                    "  END " +
                    "ELSE " +
                    "(SELECT RegistryName FROM runtime.dbo.TimeZone " +
                    "WHERE TimeZone=@standardName)",
                    aaTimeZone.TimeZoneInformationRegistryPath);

                DataView data = CreateDataViewNoLock(q);
                if (data.Count > 0)
                {
                    retvalue = data[0][0].ToString();
                }

                Thread.Sleep(100);

                return (retvalue);

            }
        }

        /// <summary>
        /// Gets the specified system parameter value as a string value
        /// </summary>
        private string GetSystemParameter(string name)
        {
            return ExecuteSingleStringValueCommand(
                    "SELECT v=CAST(Value AS nvarchar) "
                    + "FROM " + m_databaseName + "..SystemParameter "
                    + "WHERE Name = " + aaSqlTools.SingleQuote(name));
        }


        /// <summary>
        /// Get components of the SystemVersion string as an array. 
        /// </summary>
        private string[] GetSystemVersionParts()
        {
            return (SystemVersion.Split(new Char[] { ',' }));
        }

        /// <summary>
        /// Build the connect string from Iaas ConnectionString
        /// </summary>
        private string CreateConnectionString(int connectionTimeout)
        {
            // create locale-insensitive version of the data source string

            String serverName = m_name;
            // This also records the data source actually used, which becomes ConnectedServer. In
            // dual mode it is the current partner name.
            if (m_bIsDualEnabled)
                serverName = m_PartnerForConnectedServer;
            m_connectedServer = serverName;

            StringBuilder sb = new StringBuilder();
            // Pooling is off, so closing a connection really ends its session. Session state such
            // as temporary tables and global cursors is bound to the connection opened at logon.
            sb.Append("Application Name=").Append(m_serverList != null ? m_serverList.ApplicationName :
                aaUtilities.GetProductName()).Append(';');
            sb.Append("Data Source=").Append(serverName).Append(';');
            sb.Append("Connection Timeout=").Append(connectionTimeout).Append(';');
            sb.Append("Initial Catalog=").Append(m_databaseName).Append(';');
            sb.Append("Persist Security Info=").Append(m_retainPassword).Append(';');

            // Connection pooling and enlisting are switched off so that
            // every connection is a new one
            sb.Append("Enlist=false;");
            sb.Append("Pooling=false;");

            if (m_trustedConnection)
            {
                sb.Append("Integrated Security=SSPI;");
            }
            else
            {
                sb.Append("User Id=").Append(m_username).Append(';');
                sb.Append("Password=").Append(m_password).Append(';');
            }

            // MARS lets several commands share the main connection, for example cursor use
            // alongside queries.
            sb.Append("MultipleActiveResultSets=True;");

            return (sb.ToString());

        }//CreateConnectionString

        /// <summary>
        /// Gets the server time from the server.
        /// </summary>
        private void GetServerTimeFromServer()
        {
            DataView data = CreateDataViewNoLock("SELECT UtcDate=Getutcdate()");
            DateTime utcTime = (DateTime)data[0][0];
            m_tickCountOfLastServerTime = Environment.TickCount;
            // The stored value is the server UTC time. ServerTime therefore returns UTC, advanced
            // by local elapsed ticks.
            m_latestServerTime = utcTime;
        }

        /// <summary>
        /// Checks that all required database objects are 
        /// present in the version of the database we are connecting to. If not, we try
        /// to alter the database to bring it right thereafter rechecking 
        /// </summary>
        /// <returns>True if all is well.</returns>
        private bool CheckForMissingObjects()
        {
            string[] sqlQueries = null;
            object sql = null;
            string prompt = s_localizer.GetString("aaServer_MissingDatabaseObjects");

            while ((!AllDatabaseObjectsAvailable() || !IsSchemaCurrentOrHigher()))
            {
                if (null == sqlQueries)
                {
                    // The NotifyUser result controls the loop: 1 returns false (abort), -1 (no
                    // server list) returns true and accepts the database as it is, and 0 continues
                    // with the script returned in sql.
                    int res = NotifyUser(aaUserNotification.MoreInformationRequired,
                        prompt, ref sql);
                    if (1 == res)
                    {
                        return false;
                    }
                    else
                        if (-1 == res)
                        {
                            return true;
                        }
                    // The user-supplied script is split into batches at every "GO", because SQL
                    // Server does not accept GO inside a command. Any occurrence of "GO" in the
                    // text, including within identifiers, is treated as a separator.
                    sqlQueries = ((string)sql).Replace("GO", '\x0001'.ToString()).Split
                        ('\x0001');
                }

                foreach (string query in sqlQueries)
                {
                    try
                    {
                        Thread.Sleep(100);
                        ExecuteRawSQL(query.Trim());
                        Thread.Sleep(100);
                    }
                    catch (Exception ex)
                    {
                        var msg = "CheckForMissingObjects: {0}{1}{0}while executing:{0}{2}";
                        Logger.LogWarning(
                            string.Format(CultureInfo.InvariantCulture, msg,
                            System.Environment.NewLine, ex.Message, query.Trim()));
                    }
                }

                // Having executed the script - should now be all right
                if (AllDatabaseObjectsAvailable() && UpdateSchema())
                {
                    break;
                }

                // otherwise notifiy user that something is still wrong
                {
                    int res = NotifyUser(aaUserNotification.ObjectsStillMissing,
                              prompt, ref sql);
                    if (1 == res)
                    {
                        return false;
                    }
                    else
                        if (-1 == res)
                        {
                            return true;
                        }
                }

                // in this case we rely on the caller to have returned a reference
                // to a "fixed" aaServer instance of a newly created database
                // we will log off from the previous aaServer object, and use
                // the new to test that the corresponding fix has been done
                {
                    // At this point sql is expected to hold an aaServer for a fixed database. This
                    // object's server list is lent to it for its logon, so state reports go to the
                    // shared list, and the list is then taken back before the new server logs off.
                    // The new server's LogOff therefore never reports to or clears the shared
                    // list.
                    aaServer newServer = sql as aaServer;
                    // Since we are doing it on the same aaServer - we need to know this
                    // so that we do not log off the common list as well

                    newServer.m_serverList = this.m_serverList;
                    this.m_serverList = null;
                    string dummy;
                    bool result = newServer.LogOn(out dummy);
                    m_serverList = newServer.m_serverList;
                    newServer.m_serverList = null;
                    newServer.LogOff();

                    if (!result)
                    {
                        return false;
                    }
                }
            }
            return true;
        }//CheckForMissingObjects()

        /// <summary>
        /// Check to see if the database supports the objects required from this tool.
        /// </summary>
        /// <returns></returns>  
        private bool AllDatabaseObjectsAvailable()
        {
            // Check for all objects at once.
            string[] objects = new string[]{ s_annotationInsertSP,
                s_annotationDeleteSP, s_annotationUpdateSP,
                "zalleDorReport", "zalleDorReportsFolder",
                "zalleDorReportSite", "aaManualTagInsert",
                "aaManualTagSingleValueInsert" };

            StringBuilder query = new StringBuilder(512);
            query.Append("SELECT ");
            int i = 0;
            foreach (string s in objects)
            {
                if (i != 0)
                {
                    query.Append(",");
                }
                query.Append("DatabaseObject").Append(i)
                        .Append("=OBJECT_ID(")
                    .Append(aaSqlTools.SingleQuote(s))
                    .Append(")");
                ++i;
            }
            Thread.Sleep(100);
            DataView data = CreateDataViewNoLock(query.ToString());
            Thread.Sleep(100);
            DataRowView row = data[0];
            // i ends equal to the number of objects, so the loop checks columns i-1 down to 0.
            // OBJECT_ID returns NULL for any object that is missing.
            while (--i >= 0)
            {
                if (DBNull.Value.Equals(row[i]))
                {
                    return false;
                }
            }
            return true;
        }//AllDatabaseObjectsAvailable()

        /// <summary>
        /// Attempt to perform an update of the schema - returns true if
        /// it's now ok.
        /// </summary>
        private bool UpdateSchema()
        {
            // If the schema is now the way up - everything is ok !
            if (IsSchemaCurrentOrHigher())
            {
                return (true);
            }

            // otherwise upgrade it and try again.
            try
            {
                Thread.Sleep(100);
                // Setting this flag makes the next SchemaVersion read query the server again
                // instead of returning the cached value.
                m_updateSchemaVersion = true;
                ExecuteNonQuery("UPDATE SystemParameter SET Value = " +
                    aaSqlTools.SingleQuote(EXPECTEDSCHEMAVERSION) +
                    " WHERE Name = " + aaSqlTools.SingleQuote(SCHEMAVERSIONVARIABLENAME));
                Thread.Sleep(100);

            }
            catch (Exception ex)
            {
                Logger.LogWarning("UpdateSchema: " + ex.Message);
            }

            // check that it worked and return
            return (IsSchemaCurrentOrHigher());
        }

        /// <summary>
        /// Checks whether the schema version of the server is the expected one or higher.
        /// </summary>
        private bool IsSchemaCurrentOrHigher()
        {
            Thread.Sleep(100);
            // Ordinal string comparison: for example, "6" vs "6" gives 0 and "7" gives 1, but "10"
            // sorts before "6". SchemaVersion returns empty on error, which compares lower and
            // causes an update attempt.
            bool isCorrectOrHigher = (0 <= SchemaVersion.CompareTo(EXPECTEDSCHEMAVERSION));

            Thread.Sleep(100);

            return (isCorrectOrHigher);
        }

        /// <summary>
        /// Check that the version of the server we are trying to log on to is one which
        /// we can handle: version 8 and all versions with a higher major version number.
        /// </summary>
        private bool IsCompatibleVersion()
        {
            try
            {
                string[] versionParts = GetSystemVersionParts();
                int major = Convert.ToInt32(versionParts[0], CultureInfo.InvariantCulture);
                int minor = Convert.ToInt32(versionParts[1], CultureInfo.InvariantCulture);
                // Version text is split on commas, for example "10,0,0,0" gives major 10 and minor
                // 0. Fewer than two parts, or non-numeric text, throws and returns false.
                return (major >= 8 && minor >= 0);
            }
            catch (Exception ex)
            {
                Logger.LogWarning("Error checking compatible version: " + ex.ToString());
            }
            return (false);
        }

        /// <summary>
        /// Notify the client of an event.
        /// </summary>
        /// <param name="notification">Type of notification.</param>
        /// <param name="message">Message for the user.</param>
        /// <param name="data">Data pertinent to the notification.</param>
        /// <returns></returns>
        ///n.b. This function is called along a FAF->FAF call chain - therefore it must not be
        ///n.b. nested or a com deadlock can soon arise.
        private int NotifyUser(aaUserNotification notification, string message, ref
          object data)
        {
            if (m_serverList != null)
            {
                return (m_serverList.NotifyUser(this, notification, message, ref
                   data) ? 0 : 1);
            }
            else
            {
                return (-1);
            }//if m_ServerList
        }//NotifyUser

        /// <summary>
        /// Method to register this class as a COM component.
        /// </summary>
        [ComRegisterFunction]
        private static void ComRegister(Type t)
        {
            aaCOMInterop.ComRegister(t, false);
        }

        /// <summary>
        /// Method to unregister this class as a COM component.
        /// </summary>
        [ComUnregisterFunction]
        private static void ComUnregister(Type t)
        {
            aaCOMInterop.ComUnregister(t);
        }

        /// <summary>
        /// Gets or sets the RestrictedPath.
        /// </summary>
        /// <value>Gets or sets the RestrictedPath.</value>
        public string RestrictedPath
        {
            get { return m_StartPathWhenRestricted; }
            set
            {
                if (value != "")
                {
                    m_StartPathWhenRestricted = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether we are operating in restricted mode.
        /// </summary>
        /// <value>A value indicating whether we are operating in restricted mode.</value>
        public bool RestrictedMode
        {
            get { return m_bRestrictedMode; }
            set
            {
                m_bRestrictedMode = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the restricted group has been found.
        /// </summary>
        /// <value>A value indicating whether the restricted group has been found.</value>
        public bool RestrGroupFound
        {
            get { return m_bGroupFound; }
            set { m_bGroupFound = value; }
        }

        /// <summary>
        /// Logs on to the server, without doing any database checks (used by GW).
        /// </summary>
        /// <param name="statusMessage">Returns a status string indicating the status of the operation.</param>
        /// <returns>True if we are logged on to SQL Server, false if the connection failed.</returns>
        /// <remarks>
        /// Blocking call.
        /// </remarks>
        public bool LogOnNoDBCheck(out string statusMessage)
        {
            // Logons without the database check mark the primary as not to be persisted. This flag
            // is saved with the partner entry.
            this.m_bIsPrimaryPersist = false;
            return LogOn(out statusMessage, m_connectionTimeout, false);
        }

        /// <summary>
        /// Reports the current state of the server to the server list.
        /// </summary>
        public void TriggerStateNotification()
        {
            if (m_serverList != null)
            {
                m_serverList.ReportServerStateChange(this, this.m_state, DateTime.Now, "");

            }
        }

        /// <summary>
        /// Gets the historian partners, The query returns the partner name with case which is compatibale to older Historian versions.
        /// </summary>
        /// <returns>string</returns>
        string GetHistServerPartner()
        {
            string strPartnerServer = string.Empty;

            try
            {
                strPartnerServer = ExecuteSingleStringValueCommand("EXEC aaGetHistorianPartners",true);
            }
            catch (Exception ex)
            {
                Logger.LogWarning(ex.ToString());
            }
            return strPartnerServer;
        }
        /// <summary>
        /// Get the historian server version. 
        /// First two digits as version. Ex: 11.0.0.0 -> 11
        /// </summary>
        /// <returns>integer</returns>
        int GetHistorianServerVersion()
        {
            int iServerVersion = 0;

            if (LoggedOn)
            {
                string version = GetSystemParameter("HistorianVersion");
                if (!string.IsNullOrEmpty(version))
                {
                    // For example, "11,0,0,0" becomes 11. A value without a comma makes IndexOf
                    // return -1, and Substring then throws.
                    version = version.Substring(0, version.IndexOf(","));
                    if (!int.TryParse(version, out iServerVersion))
                    {
                        iServerVersion = 0;
                    }
                }
            }

            return iServerVersion;
        }

        #endregion

        private const int HISTORIAN_SERVER_11_0_0_0_VERSION = 11;
        static System.Security.CodeAccessPermission permSetUnrestriced = new System.Data.SqlClient.SqlClientPermission(System.Security.Permissions.PermissionState.Unrestricted);
        static System.Security.CodeAccessPermission permSetUnrestricedWorker = new System.Data.SqlClient.SqlClientPermission(System.Security.Permissions.PermissionState.Unrestricted);
        public static readonly string EXPECTEDSCHEMAVERSION = "6";
        public static readonly string SCHEMAVERSIONVARIABLENAME = "zalleDorSchemaVersion";
        private static aaLocalizer s_localizer = aaLocalizer.GetLocalizer("ElleLix.HistClient.Database.Localization");

        /// <summary>
        ///  Name of StoredProc to insert annotation.
        /// </summary>
        public static readonly string s_annotationInsertSP = "aaAnnotationInsert";
        /// <summary>
        /// Name of StoredProc to update annotation.
        /// </summary>
        public static readonly string s_annotationUpdateSP = "aaAnnotationUpdate";
        /// <summary>
        /// Name of StoredProc to properly delete annotation.
        /// </summary>
        public static readonly string s_annotationDeleteSP = "aaAnnotationDelete";
        /// <summary>
        /// Name of the object returned by the concatenated folder and tag.
        /// </summary>
        internal static readonly string HierachicalNameQuery = "ISNULL((Select " +
            "HierarchicalName from " +
            "dbo.faaGetHierarchicalAttributeNames(REPLACE(Tag.TagName,'_','[_]'))),Tag.TagName) as HierarchicalName";
    }//aaServer
}//Database
