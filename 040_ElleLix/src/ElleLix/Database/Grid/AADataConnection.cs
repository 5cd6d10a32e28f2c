/*
 * Keeps the settings for one database connection (server, catalog, instance, timeouts, row limit
 * and impersonation credentials) and runs the load and save work on a BackgroundWorker.
 * getDatasetAsync and writeDatasetAsync are DoWork handlers: they unpack e.Argument, call the
 * virtual connectToDatabase or writeDataChanges, and turn the outcome into e.Result and the shared
 * errorMessage. The base versions of those virtuals return null or -1, and testConnection reports
 * failure, so a working connection comes from a subclass that overrides them. Read errorMessage
 * after the worker finishes, because both handlers and the virtuals write to it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.ComponentModel;
namespace ElleLix.Database.Grid
{
    /// <summary>
    /// Follows the Dispose pattern: the public Dispose calls the virtual Dispose(bool), which does
    /// nothing here, so a subclass that holds resources releases them by overriding it.
    /// </summary>
    public class AADataConnection : IDataConnection, IDisposable
    {
        /// <summary>
        /// public constructor
        /// </summary>
        public AADataConnection()
        {
        }
        /// <summary>
        /// catalog/database name
        /// </summary>
        private string m_catalog;


        #region properties
        public string Catalog
        {
            get
            {
                return m_catalog;
            }
            set
            {
                m_catalog = value;
            }
        }
        /// <summary>
        /// server which the catalog resides
        /// </summary>
        private string m_server;

        public string Server
        {
            get
            {
                return m_server;
            }
            set
            {
                m_server = value;
            }
        }
        /// <summary>
        /// Max number of rows to retrieve
        /// </summary>
        private int m_maxRowCount = DefaultMaxRowCount;

        public int MaxRowCount
        {
            get
            {
                return m_maxRowCount;
            }
            set
            {
                // Negative values are ignored and the previous limit stays, so setting -5 keeps
                // 20000. Zero is accepted.
                if (value >= 0)
                {
                    m_maxRowCount = value;
                }
            }
        }
        /// <summary>
        /// Maximum time data binding times out in seconds
        /// </summary>
        private int m_connectionTimeout = 15;

        public int ConnectionTimeout
        {
            get { return m_connectionTimeout; }
            // There is no range check, so any int is stored, including zero or a negative value.
            set { m_connectionTimeout = value; }
        }
        /// <summary>
        /// Maximum time a command waits before timing out in seconds
        /// </summary>
        private int m_commandTimeout = 30;

        public int CommandTimeout
        {
            get { return m_commandTimeout; }
            set { m_commandTimeout = value; }
        }
        private int m_maxConnections = 100;

        public int MaxConnections
        {
            get { return m_maxConnections; }
            set { m_maxConnections = value; }
        }
       

        private string m_errorMessage = string.Empty;
        /// <summary>
        /// SQLQuery exposes this field read-only, but code in the same assembly can assign it
        /// directly.
        /// </summary>
        internal string m_SQLQuery = string.Empty;

        public string ImpersonatePassword
        {
            get { return m_impersonatePassword; }
            set { m_impersonatePassword = value; }
        }
        public string ImpersonateUserName
        {
            get { return m_impersonateUserName; }
            set
            {
                m_impersonateUserName = value;
                // The name is split at the first backslash only. With "DOM\svc", index is 3, so
                // the domain becomes "DOM" and the user name becomes "svc". Without a backslash,
                // the domain is left unchanged. A null value throws here.
                int index = m_impersonateUserName.IndexOf('\\');
                if (index >= 0)
                {
                    ImpersonateDomainName = m_impersonateUserName.Substring(0, index);
                    // ImpersonateUserName still returns the full string at this point, so Length -
                    // index - 1 is the length of the remainder. For "DOM\svc" that is 7 - 3 - 1 =
                    // 3.
                    m_impersonateUserName = m_impersonateUserName.Substring(index+1, ImpersonateUserName.Length - index-1);                    
                }
            }
        }

        public string ImpersonateDomainName
        {
            get { return m_impersonateDomainName; }
            set { m_impersonateDomainName = value; }
        }

        public string Authentication
        {
            get { return m_authentication; }
            set { m_authentication = value; }
        }

        private string m_impersonatePassword = string.Empty;
        private string m_impersonateUserName = string.Empty;
        private string m_impersonateDomainName = string.Empty;

        /// <summary>
        /// When authentication is SQL Server Authentication, this specifies the type of authentication
        /// </summary>
        private string m_authentication = Resource1.SecurityWindows;
        #endregion

        /// <summary>
        /// Main function which handles the connection to the database and returns a dataset containing the results
        /// from the query
        /// </summary>
        public virtual DataSet connectToDatabase(string currentQuery, BackgroundWorker bw, DoWorkEventArgs e)
        {
            // The base version clears the previous error and returns null, which getDatasetAsync
            // treats as a query that returned nothing.
            errorMessage = string.Empty;            
            return null;
        }

        /// <summary>
        /// Name of SQLServer instance string
        /// </summary>
        private string m_instanceName = "";
        public string InstanceName
        {
            get { return m_instanceName; }
            set { m_instanceName = value; }
        }

        #region IDataConnection Members
        /// <summary>
        /// returns the error found from connectToDatabase
        /// </summary>
        public string errorMessage
        {
            get
            {
                return m_errorMessage;
            }
            set
            {
                m_errorMessage = value;
            }
        }

        public string SQLQuery
        {
            get { return m_SQLQuery; }
        }
        #endregion

        private static int DefaultMaxRowCount = 20000;

        public void getDatasetAsync(object sender, DoWorkEventArgs e)
        {
            if (e != null)
            {
                // A non-string argument throws InvalidCastException here. A null argument is
                // allowed through.
                string workerArgumentString = (string)e.Argument;
                BackGroundWorkerCompleteResult workerResult = new BackGroundWorkerCompleteResult();
                
                // When cancellation is already set, this returns before connecting, and e.Result
                // stays unset.
                if (e.Cancel) // check in case someone cancels the operation
                {
                    return;
                }
                workerResult.m_resultDataSet = connectToDatabase(workerArgumentString, (BackgroundWorker)sender, e);
                // The result is assigned before the error handling below, but because workerResult
                // is a reference, the m_errorMessage set afterwards is still visible through
                // e.Result.
                e.Result = workerResult;

                if (workerResult.m_resultDataSet != null)
                {
                    // A dataset that is not null replaces any earlier error text with the success
                    // message.
                    errorMessage = Resource1.Success;                    
                }
                else
                {
                    // For a null or empty query, the message is left as connectToDatabase set it,
                    // and workerResult.m_errorMessage keeps its default.
                    if (!string.IsNullOrEmpty(workerArgumentString))
                    {
                        // The message is appended, so any error text written by connectToDatabase
                        // comes before the no-records notice.
                        errorMessage += Environment.NewLine + Resource1.NoRecordsReturned;
                        workerResult.m_errorMessage = m_errorMessage;
                    }
                }               
            }
        }

        public void writeDatasetAsync(object sender, DoWorkEventArgs e)
        {
            if (e != null)
            {
                DataSet workerArgumentDataSet = (DataSet)e.Argument;
                int noOfColumnsChanged = writeDataChanges(workerArgumentDataSet, (BackgroundWorker)sender, e);
                // Only exactly -1 is treated as failure. Any other count leaves e.Result unset, so
                // a completed handler sees null.
                if (noOfColumnsChanged ==-1)
                {
                    e.Result = m_errorMessage;     
                }
            }
        }

        public void cancel()
        {
        }

        public virtual void testConnection(object sender, DoWorkEventArgs e)
        {
            // The base version reports failure on every call, so only an override can report a
            // successful test.
            m_errorMessage = Resource1.ConnectionFailed;
        }

        public virtual int writeDataChanges(DataSet changedDataset, BackgroundWorker bw, DoWorkEventArgs e)
        {
            // implemented in subclasses
            return -1;
        }

        public virtual void cleanupTokenHandles()
        {
            // implemented in subclasses
        }

        public virtual void close()
        {
            // implemented in subclasses
        }

        public void Dispose()
        {
            Dispose(true);
            // GC.SuppressFinalize is called after disposal so a finalizer does not run cleanup a
            // second time.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
