using System;
using System.Data;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ElleLix.Database.ConnectionManager;
using System.Data.SqlClient;
using ElleLix.Diagnostics;
using System.Resources;

namespace ElleLix.Database.Grid
{
    /// <summary>
    /// Contains all the Data Access Code for using aaDCM Provider classes to read from (and write to) the database server.
    /// </summary>
    public class DCMDataConnection : AADataConnection
    {
        /// <summary>
        /// Required for all the communication with the DCM classes.
        /// </summary>
        private DCMConnection m_dcmConnection = null;

        /// <summary>
        /// Used for Executing select queries against the DCM.
        /// </summary>
        private DCMCommand m_dcmCommand = null;

        /// <summary>
        /// Used for Executing insert, delete and update queries.
        /// </summary>
        private DCMTransaction m_dcmTransaction = null;

        /// <summary>
        /// Communication could be asynchronous and since there can only be 1 DCMConnection object
        /// We must provide a locking mechanism so handles are released correctly.
        /// </summary>
        private static object staticLockObj = new Object();

        /// <summary>
        /// stores the resources from the SQLDataGridUserCtrl
        /// </summary>
        private global::System.Resources.ResourceManager resources;

        /// <summary>
        /// Set once this connection has been disposed.
        /// </summary>
        private bool m_disposed = false;

        /// <summary>
        /// Windows token handle from a logon, released in cleanupTokenHandles.
        /// </summary>
        private IntPtr m_tokenHandle = System.IntPtr.Zero;

        /// <summary>
        /// Duplicated Windows token handle, released in cleanupTokenHandles.
        /// </summary>
        private IntPtr m_dupeTokenHandle = System.IntPtr.Zero;

        /// <summary>
        /// Constructor for the DCMDataConnection and stores all the resources.
        /// </summary>
        public DCMDataConnection()
        {
            resources = new global::System.Resources.ResourceManager("SQLDataGridUserCtrl.Resource1", typeof(SQLDataGridUserCtrl).Assembly);
        }

        /// <summary>
        /// Establishes a connection to the server and database.  Also used to execute SELECT type queries and populate a dataset.
        /// </summary>
        /// <param name="currentQuery">This is the SQL query for doing the SELECT data retrieval.</param>
        /// <param name="bw">A backgroundWorker, used for allowing cancellations when communication is established.</param>
        /// <param name="e">DoWorkEventArgs  Used for allowing cancellations when communication is established.</param>
        /// <returns>Returns a new dataset.  It will be null if there were any errors.</returns>
        public override DataSet connectToDatabase(string currentQuery, BackgroundWorker bw, DoWorkEventArgs e)
        {
            // Every call starts with an empty errorMessage, so any message left afterwards belongs
            // to this call alone.
            errorMessage = String.Empty;
            try
            {
                Logger.LogEntryExit("Enter DCMDataConnection.connectToDatabase");

                /// First one must try to Load the DCMConnectionMgr.
                /// If successful can proceed to create the 1 connection
                /// object which encapsulates all the communication.
                DCMConnectionMgr DCMConMgr;
                // A failure to load the manager is turned into null here, so it reaches the "Can
                // not load" branch instead of the generic catch below.
                try
                {
                    DCMConMgr = DCMConnectionMgr.Instance();
                }
                catch
                {
                    DCMConMgr = null;
                }
                if (DCMConMgr != null)
                {
                    String conString = BuildConnectionString();
                    DCMProviderType protType = DCMProviderType.dcmMSSQL;
                    // The connection object is reused across calls; only the first call creates
                    // it, and later calls only refresh its properties from the current settings.
                    DCMConnection dcmConnection = m_dcmConnection;
                    if (dcmConnection == null)
                    {
                        dcmConnection = DCMConMgr.CreateConnection(protType, conString);
                    }
                    if (dcmConnection != null)
                    {
                        // The connection is stored before its properties are set, so
                        // SetDCMImpersonationStrings, close and Dispose all work on this same
                        // object.
                        m_dcmConnection = dcmConnection;

                        /// Set all the properties of the connection object
                        /// before using it to do any communication.
                        m_dcmConnection.ConnectionString = conString;
                        // Tag points back to this wrapper, so the connection can be traced to the
                        // grid connection that owns it.
                        m_dcmConnection.Tag = this;
                        m_dcmConnection.MaxConnections = MaxConnections;
                        m_dcmConnection.ConnectionTimeout = ConnectionTimeout;
                        m_dcmConnection.ConnectionName = InstanceName;

                        /// SetDCMImpersonationStrings will handle the alternate Impersonation 
                        /// strings, based on the Authentication Property settings.
                        String errorMsg;
                        // Authentication must be "Windows" or "SQLServer"; any other value stops
                        // here, before a command is created or anything is sent to the server.
                        if (!SetDCMImpersonationStrings(out errorMsg))
                        {
                            Logger.LogInfo("connectToDatabase:  " + errorMsg);
                            errorMessage = resources.GetString("ConnectionFailed");
                            return null;
                        }

                        /// Only pass in valid query strings to the database.	
                        m_SQLQuery = currentQuery;
                        // A null or empty query sends nothing to the server. It falls through to
                        // the final return null with InvalidQueryString as the error message.
                        if (!string.IsNullOrEmpty(m_SQLQuery))
                        {
                            /// Create a command object and execute the query.
                            m_dcmCommand = m_dcmConnection.CreateCommand(DCMExecuteType.dcmExecute);
                            // The command is kept in a field rather than a local so that close()
                            // can cancel it from another thread while Execute is running.
                            if (m_dcmCommand != null)
                            {
                                m_dcmCommand.CommandType = DCMCommandType.dcmTSQLCommand;
                                m_dcmCommand.CommandText = SQLQuery;
                                m_dcmCommand.CommandTimeout = CommandTimeout;

                                /// Check for cancellation before performing an operation.
                                if (bw != null && bw.CancellationPending)
                                {
                                    // e may be null when this is called outside a
                                    // BackgroundWorker, so only the CancellationPending check is
                                    // required.
                                    if (e != null)
                                    {
                                        e.Cancel = true;
                                    }

                                    Logger.LogTrace("connectToDatabase:  A cancellation was requested.");

                                    /// The DCMCommand is disposed in the finally clause so that the connections
                                    /// can be reused by subsequent commands.
                                    return null;
                                }


                                /// Execute the SQL Query
                                m_dcmCommand.Execute();

                                /// If successful, a dataset will be populated with the data.
                                if (m_dcmCommand.CommandStatus == DCMCommandStatus.dcmCMDSUCCESS)
                                {
                                    /// Check for cancellation after performing an operation that could take a long time.
                                    if (bw != null && bw.CancellationPending)
                                    {
                                        // A cancellation that arrives while the query runs still
                                        // throws away a successful result, so the caller never
                                        // receives rows after it cancelled.
                                        if (e != null)
                                        {
                                            e.Cancel = true;
                                        }

                                        Logger.LogTrace("connectToDatabase:  A cancellation was requested.");

                                        /// The DCMCommand is disposed in the finally clause so that the connections
                                        /// can be reused by subsequent commands.
                                        return null;
                                    }

                                    // Copy the resulting command dataset to a new dataset
                                    // so we can re-use the command. Command datasets are
                                    // not disposed via its dispose method so this ensures we
                                    // don't just hold on to one of them - which would
                                    // happen if we just returned with dcmCommand.commandDataSet directly.
                                    System.Data.DataSet CommandDataSet = m_dcmCommand.CommandDataSet.Copy();

                                    Logger.LogEntryExit("Exit DCMDataConnection.connectToDatabase");
                                    return CommandDataSet;
                                }
                                else
                                {
                                    // The driver's exception text is preferred because it names
                                    // the SQL error. The generic resource text is used only when
                                    // the driver gave no exception.
                                    if (m_dcmCommand.CommandException != null)
                                    {
                                        errorMessage = m_dcmCommand.CommandException.Message.ToString();
                                        Logger.LogInfo("connectToDatabase:  dcmCommand Execute did not return success. " + m_dcmCommand.CommandException.Message.ToString());
                                    }
                                    else
                                    {
                                        errorMessage = resources.GetString("ConnectionFailed");
                                        Logger.LogInfo("connectToDatabase:  dcmCommand Execute did not return success. " + m_dcmCommand.CommandStatus.ToString());
                                    }
                                    // All failures return null. The caller tells them apart only
                                    // by errorMessage.
                                    return null;
                                }
                            }
                            else
                            {
                                Logger.LogInfo("connectToDatabase:  dcmCommand creation failed. ");
                                errorMessage = resources.GetString("ConnectionFailed");
                                return null;
                            }
                        }
                        else
                        {
                            Logger.LogInfo("No query string was set.");
                            errorMessage = resources.GetString("InvalidQueryString");
                        }
                    }
                }
                else
                {
                    Logger.LogInfo("connectToDatabase:  Can not load the DCMConnectionMgr (aaDCM.dll)");
                    errorMessage = resources.GetString("ConnectionFailed");
                }
            }
            catch (System.Runtime.InteropServices.ExternalException ex)
            {
                // ExternalException is caught before Exception so that interop failures get their
                // own message.
                Logger.LogError("Can not connect to database with ElleLix security, when ElleLix is not present, or no user is logged in: " + ex.Message);
                errorMessage = resources.GetString("ElleLixNotPresent");
            }
            catch (Exception ex)
            {
                Logger.LogError("Exception raised in connectToDatabase(): " + ex.Message);
                errorMessage = resources.GetString("QueryFailure");
            }
            finally
            {
                // The lock matches the one in close(), so the command is never disposed while
                // close() is cancelling it, and close() never sees a half-disposed command.
                lock (staticLockObj)
                {
                    if (m_dcmCommand != null)
                    {
                        m_dcmCommand.Dispose();
                        m_dcmCommand = null;
                    }
                }
            }

            // This is reached by every path that did not return earlier: empty query, missing
            // manager, a missing connection object, or an exception.
            return null;
        }

        /// <summary>
        /// Frees up the Impersonate Tokens from the Security Server Impersonation.
        /// </summary>
        public override void cleanupTokenHandles()
        {
            // closes the original token in case it was already cleaned up.
            if (m_tokenHandle != System.IntPtr.Zero)
            {
                // Each handle is zeroed after closing, so a second call never closes the same
                // handle value twice.
                ConnectionHelper.CloseTokenHandle(m_tokenHandle);
                m_tokenHandle = System.IntPtr.Zero;
            }
            if (m_dupeTokenHandle != System.IntPtr.Zero)
            {
                ConnectionHelper.CloseTokenHandle(m_dupeTokenHandle);
                m_dupeTokenHandle = System.IntPtr.Zero;
            }
        }

        /// <summary>
        /// Establishes a quick connection to the database in order to verify the connection properties.
        /// </summary>
        /// <param name="sender">The BackgroundWorker running the test.</param>
        /// <param name="e">DoWorkEventArgs  Used for allowing cancellations when communication is established.</param>
        public override void testConnection(object sender, DoWorkEventArgs e)
        {
            errorMessage = String.Empty;
            DCMCommand dcmCommand = null;
            // This cast throws InvalidCastException if sender is not a BackgroundWorker. A null
            // sender gives a null bw, which the checks below allow for.
            BackgroundWorker bw = (BackgroundWorker)sender;
            try
            {
                Logger.LogEntryExit("Enter testConnection");

                /// Check for cancellation before performing an operation.
                if (bw != null && bw.CancellationPending)
                {
                    if (e != null)
                    {
                        e.Cancel = true;
                    }

                    errorMessage = resources.GetString("Cancelled");
                    return;
                }

                // Unlike connectToDatabase, an exception from Instance() is not caught here and
                // ends in the general catch with FailedConnection.
                DCMConnectionMgr DCMConMgr = DCMConnectionMgr.Instance();
                if (DCMConMgr != null)
                {
                    String conString = BuildConnectionString();
                    DCMProviderType protType = DCMProviderType.dcmMSSQL;
                    DCMConnection dcmConnection = m_dcmConnection;
                    if (dcmConnection == null)
                    {
                        dcmConnection = DCMConMgr.CreateConnection(protType, conString);
                    }
                    if (dcmConnection != null)
                    {
                        m_dcmConnection = dcmConnection;
                        m_dcmConnection.ConnectionString = conString;
                        m_dcmConnection.Tag = this;
                        m_dcmConnection.MaxConnections = MaxConnections;
                        m_dcmConnection.ConnectionTimeout = ConnectionTimeout;
                        m_dcmConnection.ConnectionName = InstanceName;

                        /// SetDCMImpersonationStrings will handle the alternate Impersonation 
                        /// strings, based on the Authentication Property settings.
                        String errorMsg;
                        if (!SetDCMImpersonationStrings(out errorMsg))
                        {
                            Logger.LogInfo("testConnection:  " + errorMsg);
                            errorMessage = resources.GetString("ConnectionFailed"); ;
                            return;
                        }

                        /// Create the SQL command object so that we know whether 
                        /// or not we can access the database server.
                        dcmCommand = m_dcmConnection.CreateCommand(DCMExecuteType.dcmExecute);
                        // Single quotes are doubled, so a name like O'Brien becomes 'O''Brien' and
                        // stays one SQL string literal.
                        String catalogName;
                        if (!string.IsNullOrEmpty(Catalog))
                        {
                            catalogName = "'" + Catalog.Replace("'", "''") + "'";
                        }
                        else
                        {
                            Logger.LogInfo("testConnection:  Connection failed because database name is not configured.");
                            errorMessage = resources.GetString("ConnectionFailed");
                            return;
                        }
                        dcmCommand.CommandText = "SELECT sysdatabases.name FROM master.dbo.sysdatabases WHERE sysdatabases.name = " + catalogName;
                        dcmCommand.CommandTimeout = CommandTimeout;
                        dcmCommand.Execute();

                        /// Check the connection status.
                        if (dcmCommand.Connection.ConnectionStatus == DCMConnectionStatus.dcmCONSTATUSFAILED)
                        {
                            errorMessage = resources.GetString("ConnectionFailed");
                        }
                        else if (dcmCommand.Connection.ConnectionStatus == DCMConnectionStatus.dcmCONSTATUSSUCCESS)
                        {
                            /// Check for cancellation after performing an operation that could take a long time.
                            if (bw != null && bw.CancellationPending)
                            {
                                if (e != null)
                                {
                                    e.Cancel = true;
                                }
                                errorMessage = resources.GetString("Cancelled");
                            }
                            else
                            {
                                errorMessage = resources.GetString("ConnectionSucceeded");
                            }
                        }
                        // errorMessage holds the user-facing result on every path, including
                        // success, because callers show it as the status text.
                        Logger.LogTrace("testConnection: " + errorMessage);
                    }
                    else
                    {
                        Logger.LogInfo("testConnection:  Can not create the connection.");
                        errorMessage = resources.GetString("ConnectionFailed");
                    }
                }
                else
                {
                    Logger.LogInfo("testConnection:  Can not load the DCMConnectionMgr (aaDCM.dll)");
                    errorMessage = resources.GetString("ConnectionFailed");
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("Exception raised in testConnection(): " + ex.Message);
                errorMessage = resources.GetString("FailedConnection");
            }
            finally
            {
                /// Dispose of this DCMCommand on the way out so that the connections can be reused by subsequent commands -
                /// in this case just a test connection.
                if (dcmCommand != null)
                {
                    dcmCommand.Dispose();
                }
            }

            Logger.LogEntryExit("Exit testConnection");
        }

        /// <summary>
        /// Builds a connection string from the communication properties of this connection
        /// </summary>
        /// <returns>A constructed connection string.</returns>
        private string BuildConnectionString()
        {
            // Any Authentication value other than the two cases leaves the string empty.
            // SetDCMImpersonationStrings then rejects that value before it is used.
            string conString = String.Empty;
            SqlConnectionStringBuilder conStringBuilder = new SqlConnectionStringBuilder();
            conStringBuilder.DataSource = Server;
            conStringBuilder.InitialCatalog = Catalog;
            switch (Authentication)
            {
                case "Windows":
                    conStringBuilder.IntegratedSecurity = true;
                    // With integrated security no user ID or password goes into the string.
                    // Windows impersonation credentials go through the connection's Impersonate
                    // properties instead.
                    conString = conStringBuilder.ToString();
                    break;
                case "SQLServer":
                    conStringBuilder.IntegratedSecurity = false;
                    conStringBuilder.Password = ImpersonatePassword;
                    conStringBuilder.UserID = ImpersonateUserName;
                    conString = conStringBuilder.ToString();
                    break;
            }

            return conString;
        }

        /// <summary>
        /// Calls into the DCMConMgr and Driver and returns the information from the relevant GetDiagnostic methods.
        /// </summary>
        /// <param name="generalDataset">Output General Diagnostics</param>
        /// <param name="connDataset">Output Connection Diagnostics</param>
        /// <returns>Returns true if this got some diagnostics.</returns>
        public bool getDCMDiagnostics(out DataSet generalDataset, out DataSet connDataset)
        {
            errorMessage = String.Empty;
            generalDataset = null;
            connDataset = null;
            try
            {
                DCMConnectionMgr DCMConMgr = DCMConnectionMgr.Instance();
                if (DCMConMgr != null)
                {
                    generalDataset = DCMConMgr.GetDiagnostics();
                    // Connection diagnostics exist only after a connect or test has created
                    // m_dcmConnection; otherwise connDataset stays null and the method still
                    // returns true.
                    if (m_dcmConnection != null)
                    {

                        connDataset = m_dcmConnection.GetDiagnostics();
                    }

                    return true;
                }
                else
                    return false;
            }
            catch
            {
                Logger.LogInfo("Unable to get DCM Diagnostics.");
                return false;
            }
        }

        /// <summary>
        /// Writes back changes to the database server.  INSERT DELETE and UPDATE are legal in a recordset update.
        /// </summary>
        /// <param name="changedDataset">A DataSet that needs to be persisted to the database.</param>
        /// <param name="bw">backgroundworker to check for cancel requests.</param>
        /// <param name="e">DoWorkEventArgs to access the cancel.</param>
        /// <returns>-1 if unsuccessful or cancelled, 0 for success</returns>
        public override int writeDataChanges(System.Data.DataSet changedDataset, BackgroundWorker bw, DoWorkEventArgs e)
        {
            errorMessage = String.Empty;
            try
            {
                if (changedDataset != null)
                {
                    // Writes reuse the connection made by an earlier read or test; without one,
                    // nothing is written.
                    if (m_dcmConnection != null)
                    {
                        /// Check for cancellation before performing an operation.
                        if (bw != null && bw.CancellationPending)
                        {
                            if (e != null)
                            {
                                e.Cancel = true;
                            }
                            errorMessage = resources.GetString("Cancelled");
                            Logger.LogTrace("writeDataChanges:  A cancellation was requested.");

                            return -1;
                        }

                        /// SetDCMImpersonationStrings will handle the alternate Impersonation 
                        /// strings, based on the Authentication Property settings.
                        String errorMsg;
                        if (!SetDCMImpersonationStrings(out errorMsg))
                        {
                            Logger.LogInfo("writeDataChanges:   " + errorMsg);
                            errorMessage = resources.GetString("ConnectionFailed");
                            return -1;
                        }

                        // The transaction is kept in a field so that close() can cancel it and the
                        // finally block can dispose it under the shared lock.
                        m_dcmTransaction = m_dcmConnection.CreateTransaction();
                        if (m_dcmTransaction == null)
                        {
                            Logger.LogInfo("writeDataChanges:  Failed to create a transaction object");
                            errorMessage = resources.GetString("WriteFailure");
                            return -1;
                        }

                        DCMCommand pDCMCommand = m_dcmTransaction.CreateCommand(DCMExecuteType.dcmExecuteParams);
                        if (pDCMCommand == null)
                        {
                            Logger.LogInfo("writeDataChanges:  Failed to create a command object");
                            errorMessage = resources.GetString("WriteFailure");
                            return -1;
                        }

                        pDCMCommand.CommandType = DCMCommandType.dcmTSQLCommand;
                        // The current SQLQuery is passed with the changed DataSet, so the write
                        // uses the same query text as the last read.
                        pDCMCommand.CommandText = SQLQuery;
                        pDCMCommand.CommandDataSet = changedDataset;
                        pDCMCommand.CommandTimeout = CommandTimeout;
                        m_dcmTransaction.Execute();
                        // A cancel that arrives after commit still returns -1 with "Cancelled",
                        // even though the changes are already on the server.
                        if (m_dcmTransaction.TransactionStatus == DCMTransactionStatus.dcmTRANSTATUSCOMMITTED)
                        {
                            /// Check for cancellation after performing an operation that could take a long time.
                            if (bw != null && bw.CancellationPending)
                            {
                                if (e != null)
                                {
                                    e.Cancel = true;
                                }
                                errorMessage = resources.GetString("Cancelled");
                                Logger.LogTrace("writeDataChanges:  A cancellation was requested.");

                                return -1;
                            }


                            // A commit returns 0; every other path returns -1.
                            errorMessage = Resource1.Success;

                            Logger.LogEntryExit("Exit DCMDataConnection.writeDataChanges");
                        }
                        else
                        {
                            if (pDCMCommand.CommandException != null)
                            {
                                errorMessage = pDCMCommand.CommandException.Message.ToString();
                                Logger.LogInfo("writeDataChanges:  dcmCommand Execute did not return success. " + pDCMCommand.CommandException.Message.ToString());
                            }
                            else if (m_dcmTransaction.TransactionException != null)
                            {
                                errorMessage = m_dcmTransaction.TransactionException.Message.ToString();
                                Logger.LogInfo("writeDataChanges:  dcmTransaction Execute did not return success. " + m_dcmTransaction.TransactionException.Message.ToString());
                            }
                            else
                            {
                                errorMessage = resources.GetString("ConnectionFailed");
                                Logger.LogInfo("writeDataChanges:  dcmTransaction Execute did not return success. " + m_dcmTransaction.TransactionStatus.ToString());
                            }

                            return -1;
                        }

                        return 0;
                    }
                    else
                    {
                        Logger.LogInfo("writeDataChanges:  Failed to connect to the database server.");
                        errorMessage = resources.GetString("ConnectionFailed");
                    }
                }
                else
                {
                    Logger.LogInfo("writeDataChanges:  Changed DataSet pointer is null. ");
                    errorMessage = resources.GetString("InvalidDataSet");
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("Exception raised in writeDataChanges(): " + ex.Message);
                errorMessage = resources.GetString("WriteFailure");
            }
            finally
            {
                lock (staticLockObj)
                {
                    if (m_dcmTransaction != null)
                    {
                        m_dcmTransaction.Dispose();
                        m_dcmTransaction = null;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Handles Setup for use of alternate security (if configured).
        /// </summary>
        /// <param name="message">The error message on failure.</param>
        /// <returns>true for success, false for failure.  If failed error is message.</returns>
        private bool SetDCMImpersonationStrings(out String message)
        {
            bool success = true;
            message = "";
            if (Authentication == "Windows")
            {
                // Windows impersonation is used only when a user name or password is set. With
                // both empty, the connection runs as the current process identity.
                if (!string.IsNullOrEmpty(ImpersonateUserName) || !string.IsNullOrEmpty(ImpersonatePassword))
                {
                    m_dcmConnection.Impersonate = true;
                    m_dcmConnection.ImpersonateUserName = ImpersonateUserName;
                    m_dcmConnection.ImpersonatePassword = ImpersonatePassword;
                    m_dcmConnection.ImpersonateDomainName = ImpersonateDomainName;
                }
                else
                {
                    m_dcmConnection.Impersonate = false;
                }
            }
            else if (Authentication == "SQLServer")
            {
                // SQL Server logins carry their credentials in the connection string, so
                // impersonation is turned off here.
                m_dcmConnection.Impersonate = false;
            }
            else
            {
                if (message != null)
                {
                    message = String.Format("Authentication failure: Invalid Authentication property value \"{0}\". Valid values are \"Windows\" or \"SQLServer\"",
                        Authentication);
                }
                return false;
            }
            return success;
        }

        /// <summary>
        /// Cancels any open aaDCM connections and prevents a leak with event Handling.
        /// </summary>
        public override void close()
        {
            // close() only cancels running work. The connection itself is released in Dispose.
            if (!m_disposed)
            {
                lock (staticLockObj)
                {
                    if (m_dcmCommand != null)
                    {
                        m_dcmCommand.Cancel();
                    }
                    if (m_dcmTransaction != null)
                    {
                        m_dcmTransaction.Cancel();
                    }
                }
            }
        }

        protected override void Dispose(bool Disposing)
        {
            if (!m_disposed)
            {
                // Managed objects are released only when Disposing is true. m_disposed is set
                // either way, so a second call does nothing.
                if (Disposing)
                    if (m_dcmConnection != null)
                    {
                        m_dcmConnection.Dispose();
                        m_dcmConnection = null;
                    }
                m_disposed = true;
            }
            base.Dispose(true);
        }
    }
}
