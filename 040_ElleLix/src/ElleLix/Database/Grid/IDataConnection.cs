using System;
using System.Data;
using System.ComponentModel;

namespace ElleLix.Database.Grid
{
    /// <summary>
    /// Contract for the database connection behind the grid. getDatasetAsync, writeDatasetAsync and
    /// testConnection take (object, DoWorkEventArgs), which matches DoWorkEventHandler, so each can
    /// be attached directly to a BackgroundWorker's DoWork event and run off the UI thread. A
    /// DoWork handler returns nothing, so any result goes back through the event args.
    /// connectToDatabase and writeDataChanges instead take the worker and its DoWorkEventArgs as
    /// parameters, so progress and cancellation can be handled while the call is running. The
    /// interface also extends IDisposable, so an instance can sit in a using block. close and
    /// cleanupTokenHandles are separate members, and this interface does not say whether Dispose
    /// calls them, so callers should not assume that disposing also releases the token handles.
    /// </summary>
    public interface IDataConnection : IDisposable
    {
        /// <summary>
        /// SQL server database catalog name
        /// </summary>
        string Catalog { get; set; }
        /// <summary>
        /// SQL Server machine name or  TCP/IP address of remote SQL Server machine
        /// </summary>
        string Server { get; set; }
        /// <summary>
        /// The length of time (in seconds) to wait for a connection to the server before terminating the attempt and generating an error.
        /// </summary>
        int ConnectionTimeout { get; set; }
        /// <summary>
        /// Optional SQL Server instance name [optional]
        /// </summary>
        string InstanceName { get; set; }
        /// <summary>
        /// Time to wait for the command to execute
        /// </summary>
        int CommandTimeout { get; set; }

        /// <summary>
        /// Maximum number of connections allowed on an ADO.NET connection.
        /// </summary>
        int MaxConnections { get; set; }
        /// <summary>
        /// Maximum number of rows to get back in a SELECT * FROM query.
        /// </summary>
        int MaxRowCount { get; set; }
        /// <summary>
        /// When using integrated windows security, we will create a token as the user we
        /// specify we will then use this token to run our CLR proc.
        /// </summary>
        string Authentication { get; set; }

        /// <summary>
        /// Impersonate user password (Used while creating a SQl Server Login
        /// for a custom impersonator user.
        /// </summary>
        string ImpersonatePassword { get; set; }
        /// <summary>
        /// Impersonate user name (Used while creating a SQl Server Login
        /// for a custom impersonator user.
        /// </summary>
        string ImpersonateUserName { get; set; }
        /// <summary>
        /// Impersonate domain name (Used while creating a SQl Server Login
        /// for a custom impersonator user.
        /// </summary>
        string ImpersonateDomainName { get; set; }
        /// <summary>
        /// The current SQL Query that is used to select rows.
        /// </summary>
        string SQLQuery { get; }
        /// <summary>
        /// If an error occured on the Connection level, then the
        /// error is reported here.
        /// </summary>
        string errorMessage { get; set; }

        /// <summary>
        /// A connection to the database
        /// </summary>
        /// <param name="currentQuery">A SQL Query that selects the rows to display.</param>
        /// <param name="bw">The BackgroundWorker Object.  This is needed in order to report back
        /// progress while this procedure is executing.</param>
        /// <param name="e"></param>
        DataSet connectToDatabase(string currentQuery, BackgroundWorker bw, DoWorkEventArgs e);

        /// <summary>
        /// Get a dataset from the database - (Async Way)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void getDatasetAsync(System.Object sender, System.ComponentModel.DoWorkEventArgs e);
        /// <summary>
        /// Write a dataset to the database
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void writeDatasetAsync(System.Object sender, System.ComponentModel.DoWorkEventArgs e);
        /// <summary>
        /// Cancel whatever is running
        /// </summary>
        void cancel();
        /// <summary>
        /// Test the SQL server connection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void testConnection(object sender, System.ComponentModel.DoWorkEventArgs e);

        /// <summary>
        /// Write all data changes back to the database
        /// </summary>
        /// <param name="changedDataset">The dataset with changes</param>
        /// <param name="bw">The Background Worker (for cancelling operations)</param>
        /// <param name="e">The event</param>
        /// <returns>Number of rows written</returns>
        int writeDataChanges(System.Data.DataSet changedDataset, BackgroundWorker bw, DoWorkEventArgs e);
        /// <summary>
        /// When we are done with the impersonation, then we
        /// need to cleanup the token handles
        /// </summary>
        void cleanupTokenHandles();
        /// <summary>
        /// Close all connections and cleanup.
        /// </summary>
        void close();
    } 
}
