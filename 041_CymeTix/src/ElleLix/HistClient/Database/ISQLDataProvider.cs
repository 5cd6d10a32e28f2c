using System;
using System.Collections;
using System.Data;
using ElleLix.Visualization.GraphicLibraryPublic;

namespace ElleLix.HistClient.Database
{
    #region GetSQLDataSetCompletedEventArgs
    /// <summary>
    /// Carries the result of either completion event. RequestId is 0 for SQL queries and for
    /// historian completions whose sender is not an IServerDCM.
    /// </summary>
    public class GetSQLDataSetCompletedEventArgs : EventArgs
    {
        private DataSet m_dataSet;

        private int m_requestId;

        /// <summary>
        /// Used for SQL query completions, which have no request id.
        /// </summary>
        public GetSQLDataSetCompletedEventArgs(DataSet dataSet)
        {
            m_requestId = 0;
            m_dataSet = dataSet;
        }

        /// <summary>
        /// Used for historian completions, so callers can match a result to its GetHistorianAsync
        /// request.
        /// </summary>
        public GetSQLDataSetCompletedEventArgs(int requestId, DataSet dataSet)
        {
            m_requestId = requestId;
            m_dataSet = dataSet;
        }

        public int RequestId { get { return m_requestId; } }

        /// <summary>
        /// May be null if the server passes back null.
        /// </summary>
        public DataSet DataSet { get { return m_dataSet; } }
    }
    #endregion
    #region ISQLDataProvider
    /// <summary>
    /// ISQLDataProvider defines functions to configure and communicate with
    /// a Galleto Historian database.
    /// </summary>
    public interface ISQLDataProvider : IDataProvider, IDisposable
    {
        /// <summary>
        /// Set server names or ip addresses as *,server name,tagname list,
        /// *, A-HIST:server name,*::server name2, ip address,etc
        /// NOTE: For Server clusters, you need to configure the computer name(ip) and alias through ODBC.
        /// 
        /// </summary>
        String ServerName { get; set; }

        ///<summary>
        /// Set database names 
        /// </summary>
        String DBName { get; set; }

        /// <summary>
        /// This is the database username that will be used when authenticating against Sql Server
        /// </summary>
        String UserName { get; set; }

        /// <summary>
        /// Set database login Password. [Optional] 
        /// </summary>
        String Password { get; set; }

        /// <summary>
        /// To remember the password or not.[Optional] 
        /// </summary>
        Boolean RetainPassword { get; set; }

        /// <summary>
        /// To use Sql Server's integrated security or not. If true, specify LogonAccount(Domain,Username and Password). [Optional] 
        /// </summary>
        Boolean IntegratedSecurity { get; set; }

        /// <summary>
        /// Specify Windows impersonation account: Domain, Username and Password. [Optional] 
        /// </summary>
        String ImpersonateDomainName { get; set; }
        String ImpersonateUserName { get; set; }
        String ImpersonatePassword { get; set; }

        /// <summary>
        /// Set connection time-out.  
        /// </summary>
        int LoginTimeout { get; set; }

        /// <summary>
        /// Search time-out.  
        /// </summary>
        int QueryTimeout { get; set; }

        /// <summary>
        /// Check whether it can connect to the Server (using current settings).
        /// </summary>
        bool TestConnection();

        /// <summary>
        /// Execute a SQL query and retrieves the resulting data as a specified DataSet
        /// If the sql statement is not requesting data the resulting dataset will be empty
        /// </summary>
        DataSet GetSQLDataSet(String sqlQuery);
        /// <summary>
        /// Completes by raising GetSQLDataSetCompleted.
        /// </summary>
        void GetSQLDataSetAsync(String sqlQuery);

        /// <summary>
        /// startTime and endTime bound the retrieval; options selects how values are retrieved.
        /// </summary>
        DataSet GetHistorian(ArrayList tags, aaRetrievalOptions options, DateTime startTime, DateTime endTime);
        /// <summary>
        /// requestId is returned in the RequestId of the GetHistorianCompleted arguments.
        /// </summary>
        void GetHistorianAsync(int requestId, ArrayList tags, aaRetrievalOptions options, DateTime startTime, DateTime endTime);

        // Event handlers for DCM Async calls to Historian server
        event GetSQLDataSetCompletedEventHandler GetSQLDataSetCompleted;

        /// <summary>
        /// Uses the same event-args type as GetSQLDataSetCompleted, with RequestId filled in.
        /// </summary>
        event GetHistorianCompletedEventHandler GetHistorianCompleted;
    }
    #endregion

    #region Delegates
    public delegate void GetSQLDataSetCompletedEventHandler(object sender, GetSQLDataSetCompletedEventArgs e);
    /// <summary>
    /// Both delegates have the same signature and differ only in which event they serve.
    /// </summary>
    public delegate void GetHistorianCompletedEventHandler(object sender, GetSQLDataSetCompletedEventArgs e);
    #endregion
}
