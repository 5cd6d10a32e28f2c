/*
 * Defines the status, provider, command, execution and parameter-direction codes, plus the
 * completion callback signatures, used across the connection manager. Many members are aliases set
 * from another member, so they share its number and compare equal to it. Turning such a value into
 * text gives one of its names, not necessarily the name that was written.
 */
namespace ElleLix.Database.ConnectionManager
{
    using System.Data.SqlClient;
    using System.Runtime.ExceptionServices;
    using System.Security;
    using System.Security.Permissions;
    using ElleLix.Database;

    /// <summary>
    /// States run 0 to 3, and the aliases below add no new ones. For example, Idle equals Created
    /// (0) and dcmCONSTATUSFAILED equals Disconnected (1).
    /// </summary>
    public enum DCMConnectionStatus
    {
        Created = 0,
        Disconnected = 1,
        Connecting = 2,
        Connected = 3,
        // names used by the SQL data object (042) and the SQL grid (040)
        Idle = Created,
        InProgress = Connecting,
        dcmCONSTATUSSUCCESS = Connected,
        dcmCONSTATUSFAILED = Disconnected,
    }

    /// <summary>
    /// SqlServer_MSDASQL and dcmMSSQL are both 0, the same value as SqlClient.
    /// </summary>
    public enum DCMProviderType
    {
        SqlClient = 0,
        OracleClient = 1,
        Oledb = 2,
        SqlServer_MSDASQL = SqlClient,
        dcmMSSQL = SqlClient,
    }

    public delegate void OnCommandExecuteCompletedDelegate(DCMCommandExecuteCompletedEventArgs args);
    public enum DCMCommandStatus
    {
        Idle = 0,
        Success = 1,
        Failed = 2,
        Aborted = 3,
        Queued = 4,
        Executing = 5,
        /// <summary>
        /// Success_With_Info (6) has no alias and differs from Success (1), so comparing against
        /// Completed or dcmCMDSUCCESS does not match it.
        /// </summary>
        Success_With_Info = 6,
        Completed = Success,
        Error = Failed,
        Canceled = Aborted,
        Pending = Queued,
        Querying = Executing,
        dcmCMDSUCCESS = Success,
    }

    public enum DCMCommandType
    {
        StoredProcedure = 0,
        TableDirect = 1,
        Text = 2,
        SQLStatement = Text,
        dcmTSQLCommand = Text,
    }

    public enum DCMExecuteType
    {
        NonQuery = 0,
        Query = 1,
        DataSetUpdate = 2,
        // a transaction runs its Update commands as non-queries
        Update = NonQuery,
        /// <summary>
        /// Asynchronous, Synchronous and dcmExecute all equal Query (1), so a stored value cannot
        /// show which of these names was used.
        /// </summary>
        Asynchronous = Query,
        Synchronous = Query,
        dcmExecute = Query,
        dcmExecuteParams = DataSetUpdate,
    }

    public enum DCMParameterDirection
    {
        Input = 0,
        InputOutput = 1,
        Output = 2,
        ReturnValue = 3,
    }

    /// <summary>
    /// Event-handler form of the completion callback, which also passes the sender, unlike the
    /// single-argument delegate above.
    /// </summary>
    public delegate void DCMCommandExecuteCompletedEventHandler(object sender, DCMCommandExecuteCompletedEventArgs e);
    public delegate void OnTransactionExecuteCompletedDelegate(DCMTransactionExecuteCompletedEventArgs args);

    public enum DCMTransactionStatus
    {
        Idle = 0,
        Success = 1,
        Failed = 2,
        Aborted = 3,
        Queued = 4,
        Executing = 5,
        /// <summary>
        /// Only Success has an alias here, so dcmTRANSTATUSCOMMITTED is 1.
        /// </summary>
        dcmTRANSTATUSCOMMITTED = Success,
    }

    public delegate void DCMTransactionExecuteCompletedEventHandler(object sender, DCMTransactionExecuteCompletedEventArgs e);
}
