using System;
using System.Collections;
using System.Data;
using ElleLix.Visualization.GraphicLibraryPublic;

namespace ElleLix.HistClient.Database
{
    #region aaSQLDataProvider
    /// <summary>
    /// aaSQLDataProvider component can request tag configuration and value services from
    /// a Galleto Historian server machine.
    /// </summary>
    public class aaSQLDataProvider : ISQLDataProvider
    {
        private IServerDCM m_svrDCM;
        private String m_serverName;
        private String m_dbName;
        private bool m_integratedSecurity;
        private String m_userName;
        private String m_password;
        private bool m_retainPassword;
        private String m_domain;
        private String m_domainUser;
        private String m_domainPassword;
        private int m_logonTimeout;
        private int m_queryTimeout;
        private Queue m_requestIds = new Queue();

        /// <summary>
        /// Set server names 
        /// </summary>
        public String ServerName
        {
            get { return m_serverName; }
            set { m_serverName = value; }
        }
        /// <summary>
        /// Set database names 
        /// </summary>
        public String DBName
        {
            get { return m_dbName; }
            set { m_dbName = value; }
        }

        /// <summary>
        /// To use Sql Server's integrated security or not. If true, specify LogonAccount(Domain, Username and Password). [Optional] 
        /// </summary>
        public Boolean IntegratedSecurity
        {
            get { return m_integratedSecurity; }
            set { m_integratedSecurity = value; }
        }

        /// <summary>
        /// Specify Windows impersonation account: Domain, Username and Password. [Optional] 
        /// </summary>
        public String ImpersonateDomainName
        {
            get { return m_domain; }
            set { m_domain = value; }
        }

        public String ImpersonateUserName
        {
            get { return m_domainUser; }
            set { m_domainUser = value; }
        }

        public String ImpersonatePassword
        {
            get { return m_domainPassword; }
            set { m_domainPassword = value; }
        }

        /// <summary>
        /// This is the database username that will be used when authenticating against Sql Server
        /// </summary>
        public String UserName
        {
            get { return m_userName; }
            set { m_userName = value; }
        }
        /// <summary>
        /// Set database login Password. [Optional] 
        /// </summary>
        public String Password
        {
            get { return m_password; }
            set { m_password = value; }
        }
        /// <summary>
        /// To remember the password or not.[Optional] 
        /// </summary>
        public Boolean RetainPassword
        {
            get { return m_retainPassword; }
            set { m_retainPassword = value; }
        }
        /// <summary>
        /// Set connection time-out.  
        /// </summary>
        public int LoginTimeout
        {
            get { return m_logonTimeout; }
            set { m_logonTimeout = value; }
        }

        /// <summary>
        /// Search time-out.  
        /// </summary>
        public int QueryTimeout
        {
            get { return m_queryTimeout; }
            set { m_queryTimeout = value; }
        }


        #region Private
        /// <summary>
        /// Creates the server object only on the first call, then copies every current setting onto
        /// it on each call, so property changes made after the first request take effect on the
        /// next one. If the factory result is not an IServerDCM, the field stays null and every
        /// public method quietly does nothing.
        /// </summary>
        private void InitializeServer(String serverName)
        {
            if (m_svrDCM == null)
            {
                // Hardcoded .NET assembly strong name for the implementing assembly
                System.Reflection.AssemblyName hardcodedAssemblyName =
                    new System.Reflection.AssemblyName("aaDCMDataAccess, Version=4.0.0.0, Culture=neutral, PublicKeyToken=7ebd82b507d9e10c");
                m_svrDCM = aaServerFactory.Create(hardcodedAssemblyName, "ArchestrA.HistClient.Database.aaDCMDataAccess", serverName) as IServerDCM;
                if (m_svrDCM != null)
                {
                    // The completion handlers are attached once here, when the server object is
                    // created.
                    m_svrDCM.GetDataSetCompleted += new GetDataSetCompletedEventHandler(m_svrDCM_GetDataSetCompleted);
                    m_svrDCM.GetHistorianDataCompleted += new GetHistorianDataCompletedEventHandler(m_svrDCM_GetHistorianDataCompleted);
                }
            }

            if (m_svrDCM != null)
            {
                // Settings are pushed to the server object before every request rather than when
                // the properties are set.
                m_svrDCM.Database = m_dbName;
                m_svrDCM.TrustedConnection = m_integratedSecurity;
                m_svrDCM.LoginID = m_userName;
                m_svrDCM.Password = m_password;
                m_svrDCM.RetainPassword = m_retainPassword;

                // Windows Impersonation account
                m_svrDCM.Domain = m_domain;
                m_svrDCM.DomainUser = m_domainUser;
                m_svrDCM.DomainPassword = m_domainPassword;

                // Timeouts are passed through unchanged; this class never validates their range.
                m_svrDCM.LoginTimeout = m_logonTimeout;
                m_svrDCM.QueryTimeout = m_queryTimeout;

            }
        }
        #endregion

        #region ISQLDataProvider member functions

        /// <summary>
        /// Check whether it can connect to the Server (using current settings).
        /// </summary>
        public bool TestConnection()
        {
            // Returns true only when the server reports back a database name equal to DBName,
            // ignoring case.
            bool bConnected = false;
            String sqlCmd = "";

            String dbName = "";
            sqlCmd = "use master; ";
            sqlCmd += "SELECT sysdatabases.name FROM master.dbo.sysdatabases WHERE sysdatabases.name = '";
            // Single quotes are doubled so a name such as O'Brien stays inside the string literal,
            // giving 'O''Brien'. A null DBName leaves an empty literal, and the test then
            // returns false.
            sqlCmd += (m_dbName != null) ? m_dbName.Replace("'", "''") : null;
            sqlCmd += "'";

            InitializeServer(m_serverName);
            if (m_svrDCM != null)
            {
                // The returned name is compared case-insensitively by upper-casing both sides.
                dbName = m_svrDCM.ExecuteSingleStringValue(sqlCmd);
                if (dbName != null && m_dbName != null && dbName.ToUpper() == m_dbName.ToUpper())
                {
                    bConnected = true;
                }
            }
            return (bConnected);
        }


        /// <summary>
        /// Returns null when no server object could be created, otherwise whatever the server
        /// returns.
        /// </summary>
        public DataSet GetSQLDataSet(String sqlQuery)
        {
            DataSet ds = null;

            InitializeServer(m_serverName);
            if (m_svrDCM != null)
            {
                ds = m_svrDCM.GetDataSet(sqlQuery);
            }

            return ds;

        }

        /// <summary>
        /// Results arrive through GetSQLDataSetCompleted, not a return value.
        /// </summary>
        public void GetSQLDataSetAsync(String sqlQuery)
        {
            InitializeServer(m_serverName);
            if (m_svrDCM != null)
            {
                // The existing subscription is removed before it is added again, so only one
                // subscription remains and GetSQLDataSetCompleted fires once per completion.
                m_svrDCM.GetDataSetCompleted -= new GetDataSetCompletedEventHandler(m_svrDCM_GetDataSetCompleted);
                m_svrDCM.GetDataSetCompleted += new GetDataSetCompletedEventHandler(m_svrDCM_GetDataSetCompleted); 
                m_svrDCM.GetDataSetAsync(sqlQuery);
            }
        }

        /// <summary>
        /// Forwards the completion with RequestId 0, because SQL queries carry no request id.
        /// </summary>
        void m_svrDCM_GetDataSetCompleted(object sender, DataSet ds)
        {
            if (GetSQLDataSetCompleted != null)
            {

                GetSQLDataSetCompletedEventArgs e = new GetSQLDataSetCompletedEventArgs(ds);
                GetSQLDataSetCompleted(this, e);
            }
        }




        /// <summary>
        /// Returns null when no server object could be created.
        /// </summary>
        public DataSet GetHistorian(ArrayList tags, aaRetrievalOptions options, DateTime startTime, DateTime endTime)
        {
            DataSet ds = null;

            InitializeServer(m_serverName);
            if (m_svrDCM != null)
            {
                ds = m_svrDCM.GetHistorianData(tags, options, startTime, endTime);
            }

            return ds;
        }

        /// <summary>
        /// Results arrive through GetHistorianCompleted. The request ids are queued in the order
        /// of the requests, which the server's one connection runs and completes in turn.
        /// </summary>
        public void GetHistorianAsync(int requestId, ArrayList tags, aaRetrievalOptions options, DateTime startTime, DateTime endTime)
        {
            InitializeServer(m_serverName);
            if (m_svrDCM != null)
            {
                m_svrDCM.RequestId = requestId;
                // As with the SQL path, the subscription is replaced rather than added, so the
                // completion event is raised once per result.
                m_svrDCM.GetHistorianDataCompleted -= new GetHistorianDataCompletedEventHandler(m_svrDCM_GetHistorianDataCompleted);
                m_svrDCM.GetHistorianDataCompleted += new GetHistorianDataCompletedEventHandler(m_svrDCM_GetHistorianDataCompleted);
                lock (m_requestIds)
                {
                    m_svrDCM.GetHistorianDataAsync(tags, options, startTime, endTime);
                    m_requestIds.Enqueue(requestId);
                }
            }
        }

        /// <summary>
        /// The request id is the one queued first by GetHistorianAsync. It is 0 if the sender is
        /// not an IServerDCM.
        /// </summary>
        void m_svrDCM_GetHistorianDataCompleted(object sender, DataSet ds)
        {
            IServerDCM svrDCM = sender as IServerDCM;
            int nRequestId = 0;
            if (svrDCM != null)
            {
                lock (m_requestIds)
                {
                    nRequestId = (int)m_requestIds.Dequeue();
                }
            }

            if (GetHistorianCompleted != null)
            {
                GetSQLDataSetCompletedEventArgs e = new GetSQLDataSetCompletedEventArgs(nRequestId, ds);
                GetHistorianCompleted(this, e);
            }
        }


        #region Notification using Events
        
        /// <summary>
        /// Query data event, raised when GetSQLDataSetAsync() is completed.  It passes DataSet object back to client.
        /// </summary>
        public event GetSQLDataSetCompletedEventHandler GetSQLDataSetCompleted;

        /// <summary>
        /// Query data event, raised when GetHistorianAsync() is completed.  It passes DataSet object back to client.
        /// </summary>
        public event GetHistorianCompletedEventHandler GetHistorianCompleted;
        #endregion
        #endregion

        #region IDataProvider member functions

        /// <summary>
        /// The IDataProvider subscription members throw; only the SQL and historian members of this
        /// class do any work.
        /// </summary>
        public void Activate(int refHandle)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void GetValue(int refHandle, out aaVTQ vtq, out aaDataStatus status, out string description)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Initialize(IDataChangeCallback dataChangeCallback, IDataCreator aaDataCreator, bool readOnlyLicense)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Both SetValue overloads report an error result without writing anything.
        /// </summary>
        void IDataProvider.SetValue(int refHandle, aaVTQ vtq, int arrayIndex, ref Guid userId, ref Guid verifierId, ISetDataResultsCallback callback, bool isUserVerified, out aaSetDataResult result)
        {
            result = aaSetDataResult.aaSetData_Error;
        }

        public void SetValue(int refHandle, aaVTQ vtq, int arrayIndex, short quality, ref DateTime timestamp, ref Guid userId, ref Guid verifierId, ISetDataResultsCallback callback, bool isUserVerified, out aaSetDataResult result)
        {
            result = aaSetDataResult.aaSetData_Error;
        }

        public void Subscribe(string reference, string context, int userData, out int refHandle)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Suspend(int refHandle)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Unsubscribe(int refHandle)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        /// <summary>
        /// Removes the subscription for each handler. The server object itself is not released.
        /// </summary>
        public void Dispose()
        {
            if (m_svrDCM != null)
            {
                m_svrDCM.GetDataSetCompleted -= new GetDataSetCompletedEventHandler(m_svrDCM_GetDataSetCompleted);
                m_svrDCM.GetHistorianDataCompleted -= new GetHistorianDataCompletedEventHandler(m_svrDCM_GetHistorianDataCompleted);
            }
        }
    }
    #endregion
}
