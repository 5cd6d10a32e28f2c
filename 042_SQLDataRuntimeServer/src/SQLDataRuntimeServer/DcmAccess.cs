/*
 * Exposes one SQL table or view as an asynchronously refreshed record set with a selected row, for
 * use by the runtime. Each operation builds a T-SQL batch from the column map and runs it as a
 * connection-manager command. Every command reports to Command_ExecuteCompleted, which updates the
 * cached DataSet, the selection and the DbColumn values and qualities under lock(this). Creating a
 * connection first queues database and main-table creation (unless read-only), then an sp_columns
 * query. That query's reply fills the type maps and starts the quality-table step, whose reply
 * sends any append that was held back while types were unknown. Per-column qualities that are not
 * good are stored in a companion table whose name adds an _aaQuality suffix; the select joins it
 * and updates and deletes rewrite it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Runtime.InteropServices;

using ElleLix.Diagnostics;
using ArchestrA.Core;
using ElleLix.RuntimeServices;
using ElleLix.Database;
using ElleLix.Database.ConnectionManager;

namespace SQLDataRuntimeServer
{
  /// <summary>
  /// Holds the connection, the commands in flight and the cached result for one table. Initialize
  /// must run before any Begin method, because the query builders read the server, database, table,
  /// columns and identity name that it stores.
  /// </summary>
  public class DcmAccess : IDisposable
  {
    /// <summary>
    /// Shared connection manager; it is only used in CreateNewConnection to create a connection and
    /// to read its last exception on failure.
    /// </summary>
    DCMConnectionMgr dcm = DCMConnectionMgr.Instance();

    /// <summary>
    /// Created lazily by CreateConnectionIfNull. CreateNewConnection replaces it, CloseConnection
    /// disposes it and sets it to null, and Dispose disposes it.
    /// </summary>
    DCMConnection connection;

    /// <summary>
    /// The update, append or delete command in flight. The cleanup branch of the completion handler
    /// sets it to null, and that null is what CommandInProgress and the end-of-setup check test
    /// for.
    /// </summary>
    DCMCommand command;
    /// <summary>
    /// Select command kept apart from the write command, so a select and a write can both be in
    /// flight and each keeps its own status.
    /// </summary>
    DCMCommand queryCommand;

    /// <summary>
    /// Setup commands. The completion handler disposes each one and sets its field to null when it
    /// finishes; Dispose only touches the ones that are still valid.
    /// </summary>
    DCMCommand databaseCreationCommand;
    DCMCommand mainTableCreationCommand;
    DCMCommand qualityTableCreationCommand;
    DCMCommand getSqlDataTypesCommand;

    /// <summary>
    /// Copy of the last select's result. Rows in Tables[0] are addressed by selectedIndex. When
    /// quality data is joined, each data column has a companion column named
    /// &lt;column&gt;_aaQuality.
    /// </summary>
    DataSet dataSet;
    /// <summary>
    /// Kept equal to Tables[0].Rows.Count by the completion handler and by DeleteRowFromDataSet.
    /// </summary>
    int rowCount;
    public int SelectedIndex
    {
        get { return (this.selectedIndex); }
        // Out-of-range values are ignored without an error. With rowCount 3, assigning 3 or -1
        // leaves the selection as it is, so this setter cannot clear the selection.
        set { if ((value >= 0) && (value < this.rowCount)) SelectRow(value); }
    }

    public int RowCount
    {
        get
        {
            lock (this)
            {
                return (this.rowCount);
            }
        }
    }

    /// <summary>
    /// When true, a successful append that matches the where clause is added to the cache and
    /// selected, and an update whose row no longer matches is removed from the cache.
    /// </summary>
    bool updateSelectionOnAppendReplace;
    public bool UpdateSelectionOnAppendReplace
    {
        get { return (this.updateSelectionOnAppendReplace); }
        set { this.updateSelectionOnAppendReplace = value; }
    }

    /// <summary>
    /// Set by the Update and Append branches of the handler: true only when the re-select after the
    /// write returned exactly one row.
    /// </summary>
    bool lastInsertOrUpdateMetQueryCriterion;
    public bool LastInsertOrUpdateMetQueryCriterion
    {
        get { return (this.lastInsertOrUpdateMetQueryCriterion); }
    }

    /// <summary>
    /// Starts true, so selects built before the quality-table step has finished already include the
    /// quality joins. The CreateQualityTable branch sets the real value.
    /// </summary>
    bool QualityTableExists = true;

    public string ConnectionName = "";
    private int MaxConnections = 100;
    /// <summary>
    /// Used as the TOP limit of every select and as the cap beyond which append results are no
    /// longer added to the cache.
    /// </summary>
    public int MaxRecords = 1000;

    /// <summary>
    /// -1 means no row is selected. ClearSelection sets it back to -1.
    /// </summary>
    private int selectedIndex = -1;
    /// <summary>
    /// Identity value of the selected row, captured by SelectRow. It forms the WHERE key of update,
    /// delete and quality-row statements.
    /// </summary>
    Object selectedIdentity;

    Exception lastCommandException = new Exception("");
    /// <summary>
    /// Status reported by CommandStatus when no write command exists. The handler sets it from
    /// finished commands and from setup errors.
    /// </summary>
    private DCMCommandStatus lastCommandStatus;
    public TimeSpan LastCommandDuration
    {
        get
        {
            lock (this)
            {
                return (this.lastCommandDuration);
            }
        }
    }
    /// <summary>
    /// The start is stamped by each Begin method. The duration is computed at the end of every
    /// completion, so it spans the latest start to the latest completion.
    /// </summary>
    DateTime lastCommandStartTime = DateTime.MinValue;
    TimeSpan lastCommandDuration = TimeSpan.Zero;

    public static MxDataType MxTypeForSqlType(SqlDbType type)
    {
        return SQLDataRuntime.MxTypeForSqlType(type);
    }

    public string IdentityColumnName
    {
        get { return (this.identityColumnName); }
    }

    /// <summary>
    /// Thrown by DbColumn.SQLFormattedValue when a value cannot be converted to the column's server
    /// type. The handler catches it only when it sends a queued append.
    /// </summary>
    public class SqlDatatypeConversionException : System.Exception
    {
        public SqlDatatypeConversionException(string Message)
            : base(Message)
        {
        }
    }
#region ODBC Database Parameters

    private string server;
    private string database;
    private string domainName;
    private string username;
    private string password;
    private string table;
    private bool isView;
    private bool readonlyAccess;
    /// <summary>
    /// Keyed by column name. Each DbColumn holds the selected row's value and quality (written by
    /// SelectRow) and also the values that the next update or append writes.
    /// </summary>
    Dictionary<string, DbColumn> columns;
    /// <summary>
    /// An empty string means there is no identity column. The GetSqlDataTypes branch clears it when
    /// the server does not report a column with this name.
    /// </summary>
    string identityColumnName;

    /// <summary>
    /// Native call that returns domain, user name and password as BSTR out parameters. Its integer
    /// result is not checked by the caller.
    /// </summary>
    [DllImport("AdminAccountInfo.dll", EntryPoint = "GetAdminAccountInfoEx", SetLastError = true)]
    private static extern int GetAdminAccountInfoEx([MarshalAs(UnmanagedType.BStr)] out string lpszDomain,
                                     [MarshalAs(UnmanagedType.BStr)] out string lpszUsername,
                                     [MarshalAs(UnmanagedType.BStr)] out String lpszPassword);
    /// <summary>
    /// Chooses between integrated security with impersonation (first two members) and user/password
    /// in the connection string (SQL).
    /// </summary>
    private enum AuthenticationMode
    {
        ArchestrA,
        Windows,
        SQL
    }

    /// <summary>
    /// The default is integrated security with impersonation. The impersonation credentials are
    /// whatever Initialize or SetPassword stored.
    /// </summary>
    AuthenticationMode mode = AuthenticationMode.Windows;

    /// <summary>
    /// Only changes the stored password. An existing connection keeps its credentials until
    /// CreateNewConnection builds a new one.
    /// </summary>
    public void SetPassword(string Password)
    {
        password = Password;
    }

#endregion ODBC Database Parameters

    /// <summary>
    /// Column name to runtime type, built from sp_columns. A non-empty map is the "types known"
    /// test, and DbColumn reads it through its dcmAccess reference.
    /// </summary>
    public Dictionary<string, MxDataType> sqlDataTypes = new Dictionary<string,MxDataType>();
    private Dictionary<string, OdbcType> sqlOdbcDataTypes = new Dictionary<string, OdbcType>();
    private Dictionary<string, Int32> sqlOdbcDataTypesLength = new Dictionary<string, Int32>();
    /// <summary>
    /// Seconds. Applied when a connection is created and pushed to a live one by
    /// SetDCMConnectionTimeout.
    /// </summary>
    private int DCMConnectionTimeout = 15;
    /// <summary>
    /// Seconds. Copied into each command when it is created, so a change affects only later
    /// commands.
    /// </summary>
    public int CommandTimeout = 30;
    /// <summary>
    /// Where clause of an append that is waiting for column types. It is cleared whenever
    /// PendingCommandType goes back to Query.
    /// </summary>
    private string PendingWhereClause = "";

    /// <summary>
    /// Sets the DCMConnectionTimeout and calls SetConnectionTimeout if there is
    /// an active connection.
    /// </summary>
    /// <param name="timeout">An integer between 0 and 120 (seconds)</param>
    public bool SetDCMConnectionTimeout(int timeout)
    {
        // Stored before touching the connection, so a later connection uses the new value even
        // when setting it on the current one fails.
        DCMConnectionTimeout = timeout;
        try
        {
            lock (this)
            {
                if (connection != null)
                    connection.ConnectionTimeout = DCMConnectionTimeout;
            }
        }
        catch (System.Exception e)
        {
            ElleLix.Diagnostics.Logger.LogWarning("SetDCMConnectionTimeout(): Failed to set connection timeout. " + e.Message + Environment.NewLine + e.StackTrace);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Sets the MaxConnections and calls SetMaxConnections if there is
    /// an active connection.
    /// </summary>
    /// <param name="maxConnections"></param>
    public bool SetMaxConnections(int maxConnections)
    {
        // Stored first for the same reason: a connection created later still picks the value up in
        // CreateNewConnection.
        MaxConnections = maxConnections;
        try
        {
            lock (this)
            {
                if (connection != null)
                    connection.MaxConnections = MaxConnections;
            }
        }
        catch (System.Exception e)
        {
            ElleLix.Diagnostics.Logger.LogWarning("SetMaxConnections(): Failed to set connection timeout. " + e.Message + Environment.NewLine + e.StackTrace);
            return false;
        }

        return true;
    }



    /// <summary>
    /// Admin-account overload. It fetches domain, user and password from the native helper, then
    /// delegates to the full overload. The connection uses integrated security and impersonates
    /// that account.
    /// </summary>
    public void Initialize(string Server, 
                            string Database,
                            bool ReadonlyAccess,
                            string TableOrViewName, 
                            bool IsView, 
                            Dictionary<string, DbColumn> Columns, 
                            string IdentityColumnName,
                            int connectionTimeout,
                            int maxConnections,
                            int maxRecords)
    {
        // Must be set here, because the full overload does not touch mode.
        mode = AuthenticationMode.ArchestrA;
        GetAdminAccountInfoEx(out domainName, out username, out password);

        Initialize(Server, Database, ReadonlyAccess, TableOrViewName, IsView, domainName, username, password, Columns, IdentityColumnName, connectionTimeout, maxConnections, maxRecords);
  }

  /// <summary>
  /// SQL-authentication overload. The user and password go into the connection string, and the
  /// domain is passed as null.
  /// </summary>
  public void Initialize(string Server,
                          string Database,
                          bool ReadonlyAccess,
                          string TableOrViewName,
                          bool IsView,
                          string Username,
                          string Password,
                          Dictionary<string, DbColumn> Columns,
                          string IdentityColumnName,
                          int connectionTimeout,
                          int maxConnections,
                          int maxRecords)
  {
    mode = AuthenticationMode.SQL;
    Initialize(Server, Database, ReadonlyAccess, TableOrViewName, IsView, null, Username, Password, Columns, IdentityColumnName, connectionTimeout, maxConnections, maxRecords);
  }

  /// <summary>
  /// Only stores the settings and opens nothing; the first Begin call connects lazily. It does not
  /// set mode, so a direct call keeps the previous mode (Windows by default).
  /// </summary>
  public void Initialize(string Server, 
                          string Database,
                          bool ReadonlyAccess,
                          string TableOrViewName, 
                          bool IsView, 
                          string DomainName,
                          string Username,
                          string Password, 
                          Dictionary<string, DbColumn> Columns, 
                          string IdentityColumnName,
                          int connectionTimeout,
                          int maxConnections,
                          int maxRecords)
    {
        server = Server;
        database = Database;
        table = TableOrViewName;
        isView = IsView;
        readonlyAccess = ReadonlyAccess;
        domainName = DomainName;
        username = Username;
        password = Password;
        columns = Columns;
        identityColumnName = IdentityColumnName;
        DCMConnectionTimeout = connectionTimeout;
        MaxConnections = maxConnections;
        MaxRecords = maxRecords;
  }

  /// <summary>
  /// Holds only the data source and the credentials, with no database name. For that reason every
  /// query text starts with USE [database] to pick the database itself.
  /// </summary>
  public string ConnectionString
  {
    get
    {
      SqlConnectionStringBuilder s = new SqlConnectionStringBuilder();
      s.Add("Data Source", server);

      if (mode == AuthenticationMode.SQL)
      {
          s.Add("User ID", username);
          s.Add("Password", password);
      }
      else
      {
          // Both integrated modes use the process credentials here. The actual account comes from
          // impersonation, which CreateNewConnection sets on the connection.
          s.Add("Integrated Security", "True");
      }

      return s.ConnectionString;
    }
  }

  public DCMConnectionStatus ConnectionStatus
  {
    get
    {
      lock (this)
      {
          // Before any connection exists, or after CloseConnection, the status reads Idle.
          return ((connection == null) ? DCMConnectionStatus.Idle : connection.ConnectionStatus);
      }
    }
  }

  public bool ConnectionInProgress
  {
    get
    {
      lock (this)
      {
          // Re-enters the same monitor through ConnectionStatus; locks in .NET are re-entrant, so
          // this does not block.
          return (ConnectionStatus == DCMConnectionStatus.InProgress);
      }
    }
  }

  /// <summary>
  /// Replaces any current connection and copies the timeout, max-connection and impersonation
  /// settings onto the new one. For writable access it queues the creation commands, then it always
  /// starts the sp_columns query. Returns false, copying the manager's exception if there is one,
  /// when no connection could be made. It takes no lock itself; the Begin methods reach it while
  /// holding lock(this).
  /// </summary>
  public bool CreateNewConnection()
  {
        Logger.LogEntryExit("Enter CreateNewConnection()");

        if (connection != null)
            connection.Dispose();

        // The provider type is fixed. The connection string supplies the server and the
        // authentication settings.
        connection = dcm.CreateConnection(DCMProviderType.SqlServer_MSDASQL, ConnectionString);

        if (connection == null)
        {
            if (dcm.LastException != null)
            {
                lastCommandException = dcm.LastException;
            }
            return (false);
        }
        else
        {
            connection.ConnectionName = ConnectionName;
            connection.ConnectionTimeout = DCMConnectionTimeout;
            connection.MaxConnections = MaxConnections;
            // Impersonation is used only in the two integrated modes; SQL mode carries its
            // credentials in the connection string instead.
            if (mode == AuthenticationMode.Windows || mode == AuthenticationMode.ArchestrA)
            {
                connection.Impersonate = true;
                connection.ImpersonateDomainName = domainName;
                connection.ImpersonateUserName = username;
                connection.ImpersonatePassword = password;
            }
            // Read-only access skips creation, so the DB and table completion flags never get set.
            // The end-of-setup test in the handler has a separate read-only case for this.
            if (!readonlyAccess)
                CreateDbAndMainTableIfMissing();
            // Queued after the creation commands. Its reply loads the type maps and then starts
            // the quality-table step.
            BeginGetActualSqlDataTypes();
            return (true);
        }
  }

  /// <summary>
  /// Lazily connects. When a connection already exists its setup is not run again, even if that
  /// earlier setup failed and closed nothing.
  /// </summary>
  private bool CreateConnectionIfNull()
  {
    if (connection != null)
    {
        return (true);
    }

    return (CreateNewConnection());
  }

  /// <summary>
  /// After this, the next Begin call builds a fresh connection and runs the whole setup sequence
  /// again.
  /// </summary>
  public void CloseConnection()
  {
    Logger.LogEntryExit("Enter CloseConnection()");

    try
    {
        if (connection == null)
            return;
        connection.Dispose();
        connection = null;
    }
    catch (Exception e)
    {
        Logger.LogError("CloseConnection() Failed: " + e.Message + Environment.NewLine + e.StackTrace);
    }
  }

  public void BeginGetActualSqlDataTypes()
  {
    string schemaName;
    string tableName;
    splitSchemaAndName(table, out schemaName, out tableName);

    // The name parts are quoted as string literals with embedded quotes doubled, so "O'Neil"
    // becomes 'O''Neil'. The database name is only wrapped in brackets.
    string query = "USE [" + database + "];" + Environment.NewLine + Environment.NewLine + "exec sp_columns @table_name = '" + EscapeSqlLiteral(tableName) + "', @table_owner = '" + EscapeSqlLiteral(schemaName) + "'";

    lock (this)
    {
      lastCommandStartTime = DateTime.Now;

      // If no connection can be made, this returns silently. The failure shows only through
      // CommandException, and only when the manager reported an exception.
      if (!CreateConnectionIfNull())
      {
        return;
      }

      getSqlDataTypesCommand = connection.CreateCommand(DCMExecuteType.Asynchronous);
      getSqlDataTypesCommand.CommandText = query;
      getSqlDataTypesCommand.CommandType = DCMCommandType.SQLStatement;
      // The Tag carries the Command value that the shared completion handler switches on.
      getSqlDataTypesCommand.Tag = Command.GetSqlDataTypes;
      getSqlDataTypesCommand.CommandTimeout = CommandTimeout;
      getSqlDataTypesCommand.ExecuteCompleted += new DCMCommandExecuteCompletedEventHandler(Command_ExecuteCompleted);
      getSqlDataTypesCommand.ExecuteAsync();
    }
  }

  /// <summary>
  /// Starts an asynchronous select of up to MaxRecords rows. WhereClause is raw SQL appended after
  /// "where "; an empty string selects without a filter. The result replaces the cached DataSet and
  /// selects row 0.
  /// </summary>
  public void BeginSelectRows(string WhereClause)
  {
    string query = "USE [" + database + "];" + Environment.NewLine + Environment.NewLine + SelectQuery();
    if (WhereClause != "")
      query = query + "where " + WhereClause;

    lock (this)
    {
      lastCommandStartTime = DateTime.Now;
      // Cleared before the command exists, so QueryCommandStatus reads Pending from now until the
      // handler has stored the result.
      QueryCommandProcessed = false;

      if (!CreateConnectionIfNull())
      {
        return;
      }

      queryCommand = connection.CreateCommand(DCMExecuteType.Asynchronous);
      queryCommand.CommandText = query;
      queryCommand.CommandType = DCMCommandType.SQLStatement;
      queryCommand.Tag = Command.Query;
      queryCommand.CommandTimeout = CommandTimeout;
      queryCommand.ExecuteCompleted += new DCMCommandExecuteCompletedEventHandler(Command_ExecuteCompleted);
      queryCommand.ExecuteAsync();
    }
  }

  /// <summary>
  /// Writes the ReadWrite columns into the selected row, identified by its identity value, and
  /// rewrites its quality rows. WhereClause only filters the re-select that decides
  /// LastInsertOrUpdateMetQueryCriterion. The text is built outside the lock and needs the type
  /// maps and an identity column; otherwise the dictionary lookup throws.
  /// </summary>
  public void BeginUpdateRow(string WhereClause)
  {
    string query = "USE [" + database + "];" + Environment.NewLine + Environment.NewLine + UpdateQuery(WhereClause);

    lock (this)
    {
      lastCommandStartTime = DateTime.Now;

      if (!CreateConnectionIfNull())
      {
        return;
      }

      command = connection.CreateCommand(DCMExecuteType.Asynchronous);
      command.CommandText = query;
      command.CommandType = DCMCommandType.SQLStatement;
      command.Tag = Command.Update;
      command.CommandTimeout = CommandTimeout;
      command.ExecuteCompleted += new DCMCommandExecuteCompletedEventHandler(Command_ExecuteCompleted);
      command.ExecuteAsync();
    }
  }

  /// <summary>
  /// Sends the insert at once when column types are known. Otherwise it stores the request in the
  /// single pending slot, and the CreateQualityTable branch sends it. A second append made before
  /// that replaces the stored where clause.
  /// </summary>
  public void BeginAppendRow(string WhereClause)
  {
    lock (this)
    {
      lastCommandStartTime = DateTime.Now;

      if (!CreateConnectionIfNull())
      {
        return;
      }

      if (SQLDatatypesCommandSuccessful())
      {
        BeginAppendRowCommand(WhereClause);
      }
      else
      {
        PendingCommandType = Command.Append;
        PendingWhereClause = WhereClause;
      }
    }
  }

  /// <summary>
  /// Command.Query doubles as "nothing pending", so this is true only while an append waits for the
  /// column types.
  /// </summary>
  public bool CommandQueued()
  {
    return (PendingCommandType != Command.Query);
  }

  /// <summary>
  /// Callers already hold lock(this). AppendQuery can throw SqlDatatypeConversionException while
  /// formatting values; that happens before any command is created, so command keeps its previous
  /// value.
  /// </summary>
  private void BeginAppendRowCommand(string WhereClause)
  {
    string query = "USE [" + database + "];" + Environment.NewLine + Environment.NewLine + AppendQuery(WhereClause);

    command = connection.CreateCommand(DCMExecuteType.Asynchronous);
    command.CommandText = query;
    command.CommandType = DCMCommandType.SQLStatement;
    command.Tag = Command.Append;
    command.CommandTimeout = CommandTimeout;
    command.ExecuteCompleted += new DCMCommandExecuteCompletedEventHandler(Command_ExecuteCompleted);
    command.ExecuteAsync();
  }

  /// <summary>
  /// Deletes the selected row by identity, removing its quality rows first. On completion the
  /// handler removes the row from the cache and moves the selection.
  /// </summary>
  public void BeginDeleteRow()
  {
    string query = "USE [" + database + "];" + Environment.NewLine + Environment.NewLine + DeleteQuery();

    lock (this)
    {
      lastCommandStartTime = DateTime.Now;

      if (!CreateConnectionIfNull())
      {
        return;
      }

      command = connection.CreateCommand(DCMExecuteType.Synchronous);
      command.CommandText = query;
      command.CommandType = DCMCommandType.SQLStatement;
      command.Tag = Command.Delete;
      command.CommandTimeout = CommandTimeout;
      command.ExecuteCompleted += new DCMCommandExecuteCompletedEventHandler(Command_ExecuteCompleted);
      command.ExecuteAsync();
    }
  }

  /// <summary>
  /// Cancels only the write command. Selects and setup commands keep running. An exception from
  /// Cancel is logged as a warning and not rethrown.
  /// </summary>
  public void CancelOperation()
  {
    lock (this)
    {
        try
        {
            if (command != null)
                command.Cancel();
        }
        catch
        {
            Logger.LogWarning("CancelOperation(): Pending command has already been cancelled");
        }
    }
  }

  /// <summary>
  /// shuttingDown is set before taking the lock, so completions that arrive during or after
  /// disposal return at the top of the handler without touching disposed objects.
  /// </summary>
  public void Dispose()
  {
    shuttingDown = true;
    lock (this)
    {
      if (dataSet != null) dataSet.Dispose();
      try
      {
          // isValid is checked so that commands the handler has already disposed are not disposed
          // twice. Any exception is logged as a warning.
          if (command != null && command.isValid)
              command.Dispose();
          if (queryCommand != null && queryCommand.isValid)
              queryCommand.Dispose();
          if (databaseCreationCommand != null && databaseCreationCommand.isValid)
              databaseCreationCommand.Dispose();
          if (mainTableCreationCommand != null && mainTableCreationCommand.isValid)
              mainTableCreationCommand.Dispose();
          if (qualityTableCreationCommand != null && qualityTableCreationCommand.isValid)
              qualityTableCreationCommand.Dispose();
          if (getSqlDataTypesCommand != null && getSqlDataTypesCommand.isValid)
              getSqlDataTypesCommand.Dispose();
      }
      catch
      {
          Logger.LogWarning("DcmAccess::Dispose(): Command has already been disposed");
      }

      try
      {
          if (connection != null)
              connection.Dispose();
      }
      catch
      {
          Logger.LogWarning("DcmAccess::Dispose(): Connection has already been disposed");
      }

    }
  }

  /// <summary>
  /// Read without the lock. It is true from the creation of a write command until the handler's
  /// cleanup sets command to null.
  /// </summary>
  public bool CommandInProgress
  {
      get { return (command != null); }
  }

  /// <summary>
  /// False until sp_columns has returned at least one row. A failed or empty type query leaves it
  /// false, which keeps appends queued.
  /// </summary>
  public bool SQLDatatypesCommandSuccessful()
  {
    return (sqlDataTypes.Count > 0);
  }

  public DCMCommandStatus CommandStatus
  {
    get
    {
      lock (this)
      {
          // While a write command exists its live status is reported; after cleanup, the status
          // that cleanup recorded.
          return ((command != null) ? command.CommandStatus : lastCommandStatus);
      }
    }
  }

  /// <summary>
  /// Reports Pending while the select is still running or not yet handled. Once cleanup sets
  /// queryCommand to null, it falls back to lastCommandStatus, which the default cleanup branch set
  /// from that select.
  /// </summary>
  public DCMCommandStatus QueryCommandStatus
  {
      get
      {
          lock (this)
          {
              if (queryCommand != null && queryCommand.isValid)
              {
                  if (QueryCommandProcessed == true)
                      return queryCommand.CommandStatus;
                  else
                      return DCMCommandStatus.Pending;
              }
              else
                  return lastCommandStatus;
          }
      }
  }

  public Exception CommandException
  {
      get { return (lastCommandException); }
      set { lastCommandException = value; }
  }

  /// <summary>
  /// Builds a select without a trailing where, which callers append. With identity Id and columns A
  /// and B, the text is: select TOP n tbl.[Id], tbl.[A], [quality_A].Quality [A_aaQuality], ...
  /// from [T] tbl, followed by one left join per column.
  /// </summary>
  private string SelectQuery()
  {
    StringBuilder query = new StringBuilder();

    query.AppendLine("-- SQLData Select Query");

    query.AppendLine("select TOP " + MaxRecords);

    // The identity comes first so the main loop can skip it and it is listed only once.
    if (IdentityColumnDefined())
    {
      query.AppendLine("  tbl.[" + identityColumnName + "],");
    }

    // Columns with AccessMode None are left out of the select, and so are never cached or copied
    // into DbColumns.
    foreach (DbColumn col in columns.Values)
    {
      if (col.AccessMode == AccessMode.None)
      {
        continue;
      }

      if (col.Name == identityColumnName)
      {
        // We will have already appended this.
        continue;
      }

      query.AppendLine("  tbl.[" + col.Name + "],");

      // The quality alias <name>_aaQuality is the column name that SelectRow and the Update/Append
      // branches read back.
      if (QualityTableExists && IdentityColumnDefined())
      {
        query.AppendLine("  [quality_" + col.Name + "].Quality [" + col.Name + "_aaQuality],");
      }
    }

    // Drops the comma after the last select item. The text ends in ",<newline>", so the index
    // Length - (NewLine.Length + 1) is that comma; with a two-character newline it is Length - 3.
    if (query.Length > 0) query.Remove(query.Length - (Environment.NewLine.Length + 1), 1);
    query.AppendLine(" ");

    query.AppendLine("from " + TableNameWithExplicitSchema(table, false) + " tbl");
    query.AppendLine(" ");

    // One left outer join per column, aliased quality_<name> and filtered by ColumnName. A column
    // without a quality row gets NULL quality, which SelectRow then judges from the value alone.
    if (QualityTableExists && IdentityColumnDefined())
    {
      foreach (DbColumn col in columns.Values)
      {
        if (col.AccessMode == AccessMode.None)
        {
          continue;
        }

        if (col.Name == identityColumnName)
        {
          // We will have already included this.
          continue;
        }

        query.AppendLine("left outer join " + TableNameWithExplicitSchema(table, true) + " [quality_" + col.Name + "] on");
        query.AppendLine("  tbl.[" + identityColumnName + "] = [quality_" + col.Name + "].QualityTableIdentity and");
        query.AppendLine("  [quality_" + col.Name + "].ColumnName = '" + col.Name + "'");
        query.AppendLine(" ");
      }
    }

    return (query.ToString());
  }

  /// <summary>
  /// Builds an insert of the ReadWrite columns and, when there is an identity, re-selects the new
  /// row through the same select text. SET NOCOUNT ON keeps row-count messages out of the batch, so
  /// the re-select is the result that the Append branch reads.
  /// </summary>
  private string AppendQuery(string WhereClause)
  {
    StringBuilder query = new StringBuilder();

    query.AppendLine("-- SQLData Append Query");
    query.AppendLine("SET NOCOUNT ON");
    query.AppendLine(" ");

    query.AppendLine("Insert into " + TableNameWithExplicitSchema(table, false));
    query.Append("(");

    query.Append(AllNamesCommaSeparated());
    query.AppendLine(")");
    query.AppendLine(" ");
    query.Append("Values (");
    query.Append(AllValuesCommaSeparated());
    query.AppendLine(")");

    // Without an identity no re-select is added. The handler then sees zero rows and sets
    // LastInsertOrUpdateMetQueryCriterion to false.
    if (IdentityColumnDefined())
    {
      // A writeable identity is supplied by the client, so @NewIdentity is declared with the
      // server-reported type and set to that value. Otherwise the server generated it, and
      // SCOPE_IDENTITY() reads it back.
      if (IdentityColumnIsWriteable())
      {
          query.AppendLine("declare @NewIdentity " + DbColumn.SqlFormattedType(sqlOdbcDataTypes[identityColumnName], sqlOdbcDataTypesLength[identityColumnName]));
          query.AppendLine("Set @NewIdentity = " + DbColumn.SQLFormattedValue(columns[identityColumnName].DbValue, sqlDataTypes[identityColumnName]));
      }
      else
      {
        query.AppendLine(" ");
        query.AppendLine("declare @NewIdentity int");
        query.AppendLine("Set @NewIdentity = (Select SCOPE_IDENTITY())");
      }

      // Quality rows are written only when at least one ReadWrite column is not good; good values
      // leave the quality table untouched.
      if (QualityTableExists && !AllValuesAreGood())
      {
        InsertQualityRows(query, "@NewIdentity");
        query.AppendLine(" ");
      }

      query.AppendLine(SelectQuery());
      query.AppendLine("where tbl.[" + identityColumnName + "] = @NewIdentity ");

      if (WhereClause != "") query.AppendLine("and " + WhereClause);
    }

    query.AppendLine(" ");
    query.AppendLine("SET NOCOUNT OFF");

    return (query.ToString());
  }

  /// <summary>
  /// Builds an update of every ReadWrite column of the selected row, rewrites its quality rows,
  /// then re-selects that row filtered by WhereClause. The single result row is copied into the
  /// cache by the Update branch.
  /// </summary>
  private string UpdateQuery(string WhereClause)
  {
    StringBuilder query = new StringBuilder();

    query.AppendLine("-- SQLData Update Query");
    query.AppendLine("SET NOCOUNT ON");
    query.AppendLine(" ");

    query.AppendLine("Update " + TableNameWithExplicitSchema(table, false));
    query.Append("Set ");
    query.AppendLine(AllAssignsCommaSeparated());

    query.AppendLine("Where [" + identityColumnName + "] = " + SQLFormattedSelectedIdentityValue());
    query.AppendLine(" ");

    if (QualityTableExists)
    {
      // Old quality rows are removed first, so a value that has become good loses its earlier
      // non-good entry; only the current non-good ones are inserted again.
      RemoveExistingQualityRows(query);
      if (!AllValuesAreGood())
      {
        InsertQualityRows(query, SQLFormattedSelectedIdentityValue());
      }
    }
    query.AppendLine(" ");

    query.AppendLine(SelectQuery());
    query.AppendLine("where tbl.[" + identityColumnName + "] = " + SQLFormattedSelectedIdentityValue());

    if (WhereClause != "")
      query.AppendLine("and " + WhereClause);

    query.AppendLine(" ");
    query.AppendLine("SET NOCOUNT OFF");

    return (query.ToString());
  }

  /// <summary>
  /// Removes the selected row's quality rows before the row itself, then deletes the row by
  /// identity. No result set is produced.
  /// </summary>
  private string DeleteQuery()
  {
    StringBuilder query = new StringBuilder();

    query.AppendLine("-- SQLData Delete Query");
    query.AppendLine("SET NOCOUNT ON");
    query.AppendLine(" ");

    if (QualityTableExists)
    {
      RemoveExistingQualityRows(query);
    }
    query.AppendLine(" ");

    query.AppendLine("Delete From " + TableNameWithExplicitSchema(table, false));
    query.AppendLine("Where [" + identityColumnName + "] = " + SQLFormattedSelectedIdentityValue());

    query.AppendLine(" ");
    query.AppendLine("SET NOCOUNT OFF");

    return (query.ToString());
  }

    /// <summary>
    /// Deletes every quality row keyed by the selected identity.
    /// </summary>
    void RemoveExistingQualityRows(StringBuilder s)
    {
        s.AppendLine("Delete from  " + TableNameWithExplicitSchema(table, true) + " ");
        s.AppendLine("Where QualityTableIdentity = " + SQLFormattedSelectedIdentityValue());
        s.AppendLine(" ");
    }

    void InsertQualityRows(StringBuilder s, string idColumnFormattedValue)
    {
        DateTime now = DateTime.Now;

        foreach (DbColumn col in columns.Values)
        {
            if (col.AccessMode == AccessMode.ReadWrite)
            {
                aaQuality q;

                if (col.DbQuality == null)
                {
                    q = new aaQuality(DataQuality.Bad);
                }
                else
                {
                    q = new aaQuality(col.DbQuality.Quality);
                }

                if (!q.IsGood())
                {
                    s.AppendLine(" ");
                    s.Append("Insert into " + TableNameWithExplicitSchema(table, true) + " ");
                    s.AppendLine("(QualityTableIdentity, ColumnName, Timestamp, Quality)");
                    // The timestamp is written with the invariant culture in a fixed format, so
                    // the server parses it the same way whatever the client's locale. Quality is
                    // written as its integer value.
                    s.AppendLine("Values (" + idColumnFormattedValue + ", '" + col.Name + "', '" + now.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture) + "', " + q.Quality + ")");
                }
            }
        }
    }

    /// <summary>
    /// Only ReadWrite columns count; a null quality counts as not good. With no ReadWrite columns
    /// this returns true, so no quality rows are written.
    /// </summary>
    bool AllValuesAreGood()
    {
        foreach (DbColumn col in columns.Values)
        {
            if (col.AccessMode == AccessMode.ReadWrite)
            {
                if (col.DbQuality == null || !col.DbQuality.IsGood())
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// AllNamesCommaSeparated and AllValuesCommaSeparated walk columns.Values with the same filter,
    /// so names and values pair by position as long as the dictionary is not changed between the
    /// calls.
    /// </summary>
    private string AllNamesCommaSeparated()
    {
      StringBuilder query = new StringBuilder();
      foreach (DbColumn col in columns.Values)
      {
        if (col.AccessMode == AccessMode.ReadWrite)
        {
          query.Append("[" + col.Name + "],");
        }
      }

      // Drops the final comma. With no ReadWrite columns the result is an empty string.
      if (query.Length > 0) query.Remove(query.Length - 1, 1);

      return (query.ToString());
    }

    private string AllValuesCommaSeparated()
    {
      StringBuilder query = new StringBuilder();
      foreach (DbColumn col in columns.Values)
      {
        if (col.AccessMode == AccessMode.ReadWrite)
        {
          // SqlFormattedValue can give NULL, or throw SqlDatatypeConversionException, which aborts
          // building the whole query.
          query.Append(col.SqlFormattedValue + ",");
        }
      }

      if (query.Length > 0) query.Remove(query.Length - 1, 1);

      return (query.ToString());
    }

    /// <summary>
    /// Produces assignments such as [A] = 5,[B] = 'x' for the update's Set clause.
    /// </summary>
    private string AllAssignsCommaSeparated()
    {
      StringBuilder query = new StringBuilder();
      foreach (DbColumn col in columns.Values)
      {
        if (col.AccessMode == AccessMode.ReadWrite)
        {
          query.Append("[" + col.Name + "] = " + col.SqlFormattedValue + ",");
        }
      }

      if (query.Length > 0) query.Remove(query.Length - 1, 1);

      return (query.ToString());
    }

  /// <summary>
  /// Loads a cached row into the DbColumns. dataSet must be loaded and Index in range. Strings lose
  /// trailing spaces. Quality is decided in this order: the identity is good unless its value is
  /// null; then a non-null joined quality column; then Bad for a null value; otherwise Good. Null
  /// values end up as null.
  /// </summary>
  private void SelectRow(int Index)
  {
    DataRow row;


    lock (this)
    {
      selectedIndex = Index;
      row = dataSet.Tables[0].Rows[selectedIndex];

      if (IdentityColumnDefined())
      {
          selectedIdentity = row[identityColumnName];
      }

      foreach (DbColumn col in columns.Values)
      {
        if (col.AccessMode != AccessMode.None)
        {
          col.DbValue = row[col.Name];
          // The value read from a DataRow is never a C# null (missing values come back as DBNull),
          // so GetType is safe here.
          if (col.DbValue.GetType() == typeof(System.String))
          {
            col.DbValue = ((string)col.DbValue).TrimEnd(' ');
          }

          if (col.Name == this.identityColumnName)
          {
            col.DbQuality = new aaQuality((col.DbValue.GetType() == typeof(System.DBNull)) ? DataQuality.Bad : DataQuality.Good);
          }
          else if (QualityTableExists && IdentityColumnDefined() && !row.IsNull(col.Name + "_aaQuality"))
          {
            // The joined Quality column holds a smallint, so the boxed value is unboxed as short.
            col.DbQuality = aaQuality.FromShort((short)row[col.Name + "_aaQuality"]);
          }
          else if (col.DbValue.GetType() == typeof(System.DBNull))
          {
            col.DbQuality = new aaQuality(DataQuality.Bad);
          }
          else
          {
            col.DbQuality = new aaQuality(DataQuality.Good);
          }

          if (col.DbValue.GetType() == typeof(System.DBNull))
          {
            // Converted only after the quality checks, which still need to see DBNull.
            col.DbValue = null;
          }
        }
      }
    }
  }


  /// <summary>
  /// Removes the selected row. The selection keeps the same index, which now shows the next row, or
  /// moves back one if the last row was removed: with 3 rows and index 2, rowCount becomes 2 and
  /// the index 1. With no rows left the selection is cleared.
  /// </summary>
  private void DeleteRowFromDataSet()
  {
    DataRow row;
    lock (this)
    {
      row = dataSet.Tables[0].Rows[selectedIndex];
      dataSet.Tables[0].Rows.Remove(row);
      rowCount--;
      if (selectedIndex >= rowCount) selectedIndex--;
      if (rowCount > 0)
      {
        SelectRow(selectedIndex);
      }
      else
      {
        ClearSelection();
      }
    }
  }

  /// <summary>
  /// Set only by Dispose. It makes the completion handler ignore later completions.
  /// </summary>
  bool shuttingDown = false;
  /// <summary>
  /// The handler clears this once the setup commands have finished.
  /// </summary>
  public bool initializingCommandsRunning = false;
  /// <summary>
  /// Set after the quality-table step, or after a failed type query closes the connection at the
  /// end of setup.
  /// </summary>
  public bool ConnectionComplete = false;
  public bool QueryCommandProcessed = false;
  /// <summary>
  /// Completion flags for the setup commands. The end-of-setup check in the handler tests them and
  /// resets them.
  /// </summary>
  bool createDBCommandCompleted;
  bool createTablesCommandCompleted;
  bool getSQLDatatypesCommandCompleted;
  /// <summary>
  /// Requested when the type query fails or finds no table. The connection is closed only once
  /// setup is judged finished.
  /// </summary>
  bool closeConnection;

  /// <summary>
  /// Stored in each command's Tag for dispatch. As PendingCommandType, Query means nothing is
  /// waiting.
  /// </summary>
  private enum Command
  {
    Query,
    Update,
    Append,
    Delete,
    CreateDB,
    CreateMainTable,
    CreateQualityTable,
    GetSqlDataTypes
  }

  private Command PendingCommandType = Command.Query;

  /// <summary>
  /// Shared completion handler for every command. Under lock(this) it first applies the result by
  /// Tag: cache and selection for selects and writes, status for setup steps, type maps and the
  /// next setup step for type queries. It then disposes the command, records its status and checks
  /// whether setup has finished. Exceptions from the first phase are logged, not rethrown.
  /// </summary>
  private void Command_ExecuteCompleted(object sender, DCMCommandExecuteCompletedEventArgs e)
  {
    Logger.LogEntryExit(this.ConnectionName + " Command_ExecuteCompleted Enter");

    if (shuttingDown)
        {
            Logger.LogEntryExit(this.ConnectionName + " Command_ExecuteCompleted Exit. Object is shutting down");
            return;
        }

    lock (this)
    {
          try
          {
              // An invalid command gets only an error status; the function returns from inside the
              // lock, so cleanup and the end-of-setup check are skipped.
              if (!e.Command.isValid)
              {
                  Logger.LogEntryExit(this.ConnectionName + " Command_ExecuteCompleted Exit. Command is not valid");
                  lastCommandStatus = DCMCommandStatus.Error;
                  lastCommandException = new Exception("Invalid Command Response");
                  return;
              }

              switch ((Command)e.Command.Tag)
              {
                  case Command.Query:
                      // A failed or canceled select empties the cache and clears the selection,
                      // rather than keeping stale rows.
                      if (e.Command.CommandStatus != DCMCommandStatus.Completed)
                      {
                          if (dataSet != null) dataSet.Dispose();
                          dataSet = new DataSet();
                          this.rowCount = 0;
                          ClearSelection();
                      }
                      else
                      {
                          if (dataSet != null) dataSet.Dispose();
                          // Copied so the cache survives the command being disposed in the cleanup
                          // phase below.
                          dataSet = e.Command.CommandDataSet.Copy();
                          rowCount = ((dataSet.Tables.Count == 0) ? 0 : dataSet.Tables[0].Rows.Count);
                          if (rowCount == 0)
                          {
                              ClearSelection();
                          }
                          else
                          {
                              // A non-empty result always selects the first row.
                              SelectRow(0);
                          }
                      }
                      QueryCommandProcessed = true;
                      break;

                  case Command.Update:
                      if (e.Command.CommandStatus == DCMCommandStatus.Completed)
                      {
                          DataTableCollection tableCollection = e.Command.CommandDataSet.Tables;
                          int resultRowCount = ((tableCollection.Count == 0) ? 0 : tableCollection[0].Rows.Count);
                          // Exactly one re-selected row means the updated row still matches the
                          // caller's where clause.
                          this.lastInsertOrUpdateMetQueryCriterion = (resultRowCount == 1);
                          // Without an identity the re-select cannot find the row, so the cached
                          // row takes the values the client sent.
                          if (!IdentityColumnDefined())
                          {
                            DataRow row = dataSet.Tables[0].Rows[this.selectedIndex];
                            foreach (DbColumn col in columns.Values)
                            {
                              if (col.AccessMode != AccessMode.None)
                              {
                                row[col.Name] = col.DbValue;
                              }
                            }
                          }
                          else
                          {
                            if ((updateSelectionOnAppendReplace == true) && (lastInsertOrUpdateMetQueryCriterion == false))
                            {
                              DeleteRowFromDataSet();
                            }
                            else
                            {
                              DataRow row = dataSet.Tables[0].Rows[this.selectedIndex];
                              foreach (DbColumn col in columns.Values)
                              {
                                if (col.AccessMode != AccessMode.None)
                                {
                                  // Copied from the single re-selected row and trimmed the same
                                  // way SelectRow trims, so the cache holds what the server
                                  // stored.
                                  row[col.Name] = tableCollection[0].Rows[0][col.Name];
                                  if (row[col.Name].GetType() == typeof(System.String))
                                  {
                                    row[col.Name] = ((string)row[col.Name]).TrimEnd(' ');
                                  }

                                  if (QualityTableExists && IdentityColumnDefined() && (col.Name != identityColumnName))
                                  {
                                     row[col.Name + "_aaQuality"] = tableCollection[0].Rows[0][col.Name + "_aaQuality"];
                                  }
                                }
                              }
                              // Reloads the DbColumns from the refreshed cached row, including the
                              // quality values.
                              SelectRow(this.selectedIndex);
                            }
                          }

                      }
                      break;

                  case Command.Append:
                      if (e.Command.CommandStatus == DCMCommandStatus.Completed)
                      {
                          DataTableCollection tableCollection = e.Command.CommandDataSet.Tables;
                          int resultRowCount = ((tableCollection.Count == 0) ? 0 : tableCollection[0].Rows.Count);
                          this.lastInsertOrUpdateMetQueryCriterion = (resultRowCount == 1);

                          // The new row joins the cache only when there is an identity, the
                          // re-select matched and UpdateSelectionOnAppendReplace is on.
                          if (IdentityColumnDefined() && (lastInsertOrUpdateMetQueryCriterion == true) && (updateSelectionOnAppendReplace == true))
                          {
                            // No select has run yet, so the re-select result becomes the cache and
                            // its last row is selected.
                            if (dataSet == null)
                            {
                              dataSet = e.Command.CommandDataSet.Copy();
                              rowCount = ((dataSet.Tables.Count == 0) ? 0 : dataSet.Tables[0].Rows.Count);
                              SelectRow(rowCount - 1);
                            }
                            else if (rowCount >= MaxRecords)
                            {
                                // With rowCount at MaxRecords or above, the insert is still kept
                                // in the table, but the cache and the selection stay unchanged.
                                Logger.LogWarning("The " + this.ConnectionName + " record set can no longer be updated by append commands as it has exceeded the MaxRecords value of " + MaxRecords + ". Turn AutoUpdateSelection off or increase the value of MaxRecords.");
                            }
                            else
                            {

                                // The row is added before it is filled; rowCount goes from 4 to 5,
                                // for example, and SelectRow(4) then selects the new row.
                                DataRow newRow = dataSet.Tables[0].NewRow();
                                dataSet.Tables[0].Rows.Add(newRow);
                                rowCount++;

                                newRow[identityColumnName] = tableCollection[0].Rows[0][identityColumnName];
                                foreach (DbColumn col in columns.Values)
                                {
                                  if (col.AccessMode != AccessMode.None)
                                  {
                                    newRow[col.Name] = tableCollection[0].Rows[0][col.Name];
                                    if (newRow[col.Name].GetType() == typeof(System.String))
                                    {
                                      newRow[col.Name] = ((string)newRow[col.Name]).TrimEnd(' ');
                                    }

                                    if (QualityTableExists && IdentityColumnDefined() && (col.Name != identityColumnName))
                                    {
                                       newRow[col.Name + "_aaQuality"] = tableCollection[0].Rows[0][col.Name + "_aaQuality"];
                                    }
                                  }
                                }
                                SelectRow(rowCount - 1);
                            }
                          }
                      }
                      break;


                  case Command.Delete:
                      if (e.Command.CommandStatus == DCMCommandStatus.Completed)
                      {
                          // Runs only when the delete completed. A failed delete keeps the cached
                          // row and the selection.
                          DeleteRowFromDataSet();
                      }
                      break;

                  case Command.CreateDB:
                      // The first setup step sets the status outright. A canceled command keeps
                      // the previous exception.
                      this.lastCommandStatus = e.Command.CommandStatus;
                      if (this.lastCommandStatus != DCMCommandStatus.Canceled)
                      {
                          this.lastCommandException = e.Command.CommandException;
                      }
                      break;

                  case Command.CreateMainTable:
                      // Later setup steps overwrite status and exception only while everything so
                      // far has completed, so the first failure is the one that stays reported.
                      if (this.lastCommandStatus == DCMCommandStatus.Completed)
                      {
                          this.lastCommandException = e.Command.CommandException;
                          this.lastCommandStatus = e.Command.CommandStatus;
                      }
                      break;

                  case Command.CreateQualityTable:

                      if (this.lastCommandStatus == DCMCommandStatus.Completed)
                      {
                          this.lastCommandException = e.Command.CommandException;
                          this.lastCommandStatus = e.Command.CommandStatus;
                      }

                      // Writable access means the creation script ran; read-only access means the
                      // sp_columns probe must have returned rows. A read-only probe with zero rows
                      // sets false, and later selects drop the quality joins.
                      this.QualityTableExists = ((e.Command.CommandStatus == DCMCommandStatus.Completed) && (!this.readonlyAccess || (e.Command.CommandDataSet.Tables[0].Rows.Count != 0)));
                      if (this.QualityTableExists == false)
                      {
                          Logger.LogWarning(this.ConnectionName + " " + table + "_aaQuality does not exist and could not be created. Object will run in degraded mode.");
                      }

                      // Sends the append that BeginAppendRow queued while types were unknown. The
                      // type maps are now loaded, so the value formatting can succeed.
                      if (PendingCommandType == Command.Append)
                      {
                          try
                          {
                              BeginAppendRowCommand(PendingWhereClause);
                          }
                          catch (SqlDatatypeConversionException sqlConvertException)
                          {
                              // A conversion failure of the queued append becomes the reported
                              // error instead of reaching the outer catch.
                              lastCommandException = new Exception(sqlConvertException.Message);
                              lastCommandStatus = DCMCommandStatus.Error;
                          }
                      }

                      PendingCommandType = Command.Query;
                      PendingWhereClause = "";
                      ConnectionComplete = true;
                      break;

                  case Command.GetSqlDataTypes:
                      if (this.lastCommandStatus == DCMCommandStatus.Completed)
                      {
                          this.lastCommandException = e.Command.CommandException;
                          this.lastCommandStatus = e.Command.CommandStatus;
                      }

                      // A failed type query asks for the connection to close and drops any queued
                      // append, because the quality step that would send it is not started.
                      if (e.Command.CommandStatus != DCMCommandStatus.Completed)
                      {
                          closeConnection = true;
                          PendingCommandType = Command.Query;
                          PendingWhereClause = "";
                      }
                      else
                      {
                          // The local variable named table hides the field, which is why the
                          // warning below reads this.table.
                          DataTable table = e.Command.CommandDataSet.Tables[0];

                          // Zero rows from sp_columns means the table was not found.
                          if (table.Rows.Count == 0)
                          {
                              closeConnection = true;
                              PendingCommandType = Command.Query;
                              PendingWhereClause = "";
                              Logger.LogWarning(this.ConnectionName + " " + this.table + " does not exist and could not be created");
                          }
                          else
                          {
                              // Rebuilt from scratch, so a repeated type query leaves no stale
                              // columns.
                              sqlDataTypes.Clear();
                              sqlOdbcDataTypes.Clear();
                              sqlOdbcDataTypesLength.Clear();

                              MxDataType dataType;
                              foreach (DataRow row in table.Rows)
                              {
                                  string columnName = (string)row["COLUMN_NAME"];
                                  // DATA_TYPE arrives as a short ODBC code. Codes not named in
                                  // OdbcType still cast, and ConvertOdbcTypeToMxType maps them to
                                  // MxNoData.
                                  OdbcType odbcDataType = (OdbcType)(short)row["DATA_TYPE"];

                                  sqlOdbcDataTypes.Add(columnName, odbcDataType);
                                  sqlOdbcDataTypesLength.Add(columnName, (int)row["LENGTH"]);
                                  dataType = ConvertOdbcTypeToMxType(odbcDataType);
                                  sqlDataTypes.Add(columnName, dataType);
                                  // "NULLABLE" - short - 1 = true, 0 = false
                                  if (columns.ContainsKey(columnName))
                                      columns[columnName].Nullable = ((short)row["NULLABLE"] == 1);
                              }

                              // An identity column missing on the server is reported as an error,
                              // and the identity is cleared. From then on queries leave out the
                              // identity, the re-selects and the quality joins.
                              if ((identityColumnName != "") && (!sqlDataTypes.ContainsKey(identityColumnName)))
                              {
                                  this.lastCommandException = new Exception("The specified identity column '" + identityColumnName + "' does not exist. The object will run with reduced functionality.");
                                  this.lastCommandStatus = DCMCommandStatus.Error;
                                  identityColumnName = "";
                              }

                              // Chains the quality-table step, whose completion sends any queued
                              // append and sets ConnectionComplete.
                              CreateQualityTableIfMissing();
                              break;

                          }
                      }
                      break;

                  default:
                      break;
              }
          }
          catch (System.Exception ex)
          {
              // A command disposed by another path only produces a warning; other failures are
              // logged with their stack trace.
              if (ex.Message.Contains("Cannot access a disposed object"))
              {
                  Logger.LogWarning(this.ConnectionName + " Command_ExecuteCompleted: Command has been disposed unexpectedly");
              }
              else
              {
                  Logger.LogError(this.ConnectionName + " " + ex.Message + ": " + Environment.NewLine + ex.StackTrace);
              }
          }

          try
          {
              // Logs every failed command that carries an exception, whatever its Tag.
              if ((e.Command.CommandStatus != DCMCommandStatus.Completed) && (e.Command.CommandException != null))
              {
                  Logger.LogWarning(ConnectionName + " Command Failure - " + e.Command.CommandException.Message);
              }

              // Cleanup phase: disposes the finished command, clears the field that pointed to it
              // and sets the completion flag for its setup step.
              switch ((Command)e.Command.Tag)
              {
                  case Command.CreateDB:
                      e.Command.Dispose();
                      if (e.Command == databaseCreationCommand) { databaseCreationCommand = null; }
                      createDBCommandCompleted = true;
                      break;

                  case Command.CreateMainTable:
                      e.Command.Dispose();
                      if (e.Command == mainTableCreationCommand) { mainTableCreationCommand = null; }
                      createTablesCommandCompleted = true;
                      break;

                  case Command.CreateQualityTable:
                      e.Command.Dispose();
                      if (e.Command == qualityTableCreationCommand) { qualityTableCreationCommand = null; }
                      // The quality-table step sets no completion flag, so the end-of-setup test
                      // does not wait for it.
                      break;

                  case Command.GetSqlDataTypes:
                      e.Command.Dispose();
                      if (e.Command == getSqlDataTypesCommand) { getSqlDataTypesCommand = null; }
                      getSQLDatatypesCommandCompleted = true;
                      break;

                  default:
                      // Query, Update, Append and Delete results land here. Their status becomes
                      // the fallback for CommandStatus and QueryCommandStatus.
                      this.lastCommandStatus = e.Command.CommandStatus;
                      if (this.lastCommandStatus != DCMCommandStatus.Canceled)
                      {
                          this.lastCommandException = e.Command.CommandException;
                      }
                      e.Command.Dispose();
                      if (e.Command == command) { command = null; }
                      if (e.Command == queryCommand) { queryCommand = null; }
                      break;
              }
          }
          catch 
          {
              Logger.LogWarning(this.ConnectionName + " Command_ExecuteCompleted Cleanup: Command has already been disposed");
          }

          // Measured from the most recent Begin call, which may not be the call that started this
          // command.
          lastCommandDuration = DateTime.Now - lastCommandStartTime;

        // Setup counts as finished when no write command is in flight and either all three
        // writable flags are set, or, for read-only access, the type query is done. The flags are
        // then reset for the next connection.
        if ((command == null) &&
                (((createDBCommandCompleted == true) && (createTablesCommandCompleted == true) && (getSQLDatatypesCommandCompleted == true)) || ((getSQLDatatypesCommandCompleted == true) && (readonlyAccess == true))))
        {
            createDBCommandCompleted = false;
            createTablesCommandCompleted = false;
            getSQLDatatypesCommandCompleted = false;
            initializingCommandsRunning = false;

            // A failed type query closes the connection here. The next Begin call reconnects and
            // runs setup again.
            if (closeConnection == true)
            {
                CloseConnection();
                closeConnection = false;
                ConnectionComplete = true;
            }
        }

        Logger.LogEntryExit(this.ConnectionName + " Command_ExecuteCompleted Exit");
    }
  }

  /// <summary>
  /// Clear the current selection and the internal state associated with it
  /// Only called from inside the DCMAccess.Command_ExecuteCompleted() event.
  /// </summary>
  private void ClearSelection()
  {
    // Also sets DbQuality to null, so SqlFormattedValue cannot be used until a row is selected or
    // the qualities are set.
    this.selectedIndex = -1;

      foreach (DbColumn col in columns.Values)
      {
          col.DbValue = null;
          col.DbQuality = null;
      }
  }

  private void CreateDbAndMainTableIfMissing()
  {
    string createDatabaseSQL;
    string createDatabaseAndMainTableSQL;

    createDatabaseSQL = CreateDbIfNotFoundSQL();

    StringBuilder sb = new StringBuilder();

    sb.AppendLine("-- Create main table if missing");
    sb.AppendLine("USE [" + database + "]");
    sb.AppendLine("SET ANSI_NULLS ON");
    sb.AppendLine("SET QUOTED_IDENTIFIER ON");
    sb.AppendLine("");

    sb.AppendLine("declare @VersionNum nvarchar(80)");
    sb.AppendLine("Set @VersionNum = (SELECT CONVERT(nvarchar(80), SERVERPROPERTY('productversion')))");
    sb.AppendLine("");
    sb.AppendLine("declare @tableName nvarchar(80)");
    sb.AppendLine("");
    createDatabaseAndMainTableSQL = sb.ToString();

    // Views are never created, only read and written.
    if (!isView)
      createDatabaseAndMainTableSQL += CreateMainTableIfNotFoundSQL();

    lock (this)
    {
      if (!CreateConnectionIfNull())
      {
        return;
      }

      databaseCreationCommand = connection.CreateCommand(DCMExecuteType.Synchronous);
      databaseCreationCommand.CommandType = DCMCommandType.SQLStatement;
      databaseCreationCommand.CommandText = createDatabaseSQL;
      databaseCreationCommand.Tag = Command.CreateDB;
      databaseCreationCommand.CommandTimeout = CommandTimeout;
      databaseCreationCommand.ExecuteCompleted += new DCMCommandExecuteCompletedEventHandler(Command_ExecuteCompleted);
      databaseCreationCommand.ExecuteAsync();

      mainTableCreationCommand = connection.CreateCommand(DCMExecuteType.Synchronous);
      mainTableCreationCommand.CommandType = DCMCommandType.SQLStatement;
      mainTableCreationCommand.CommandText = createDatabaseAndMainTableSQL;
      mainTableCreationCommand.Tag = Command.CreateMainTable;
      mainTableCreationCommand.CommandTimeout = CommandTimeout;
      mainTableCreationCommand.ExecuteCompleted += new DCMCommandExecuteCompletedEventHandler(Command_ExecuteCompleted);
      mainTableCreationCommand.ExecuteAsync();
    }
  }

  /// <summary>
  /// Writable access runs a creation script for &lt;table&gt;_aaQuality, which declares variables
  /// only when there is no identity. Read-only access runs sp_columns on that name instead, and the
  /// handler uses the row count to decide whether the table exists. It is called from the handler,
  /// under its lock.
  /// </summary>
  private void CreateQualityTableIfMissing()
  {
    string createDatabaseAndTableSQL;

    if (!CreateConnectionIfNull())
    {
      return;
    }

    StringBuilder sb = new StringBuilder();

    createDatabaseAndTableSQL = "";

    if (!readonlyAccess)
    {
      sb.AppendLine("-- Create quality table if missing");
      sb.AppendLine("USE [" + database + "]");
      sb.AppendLine("SET ANSI_NULLS ON");
      sb.AppendLine("SET QUOTED_IDENTIFIER ON");
      sb.AppendLine("");

      sb.AppendLine("declare @VersionNum nvarchar(80)");
      sb.AppendLine("Set @VersionNum = (SELECT CONVERT(nvarchar(80), SERVERPROPERTY('productversion')))");
      sb.AppendLine("");

      sb.AppendLine("declare @tableName nvarchar(80)");
      sb.AppendLine("");
      createDatabaseAndTableSQL = sb.ToString();

      // The quality table's key references the identity column, so without an identity no quality
      // table is created.
      if (IdentityColumnDefined())
      {
        createDatabaseAndTableSQL += CreateQualityTableIfNotFoundSQL();
      }
    }
    else
    {
      string schemaName;
      string tableName;
      splitSchemaAndName(table, out schemaName, out tableName);

      // For "dbo.T" this probes @table_name 'T_aaQuality' with @table_owner 'dbo'.
      createDatabaseAndTableSQL = "USE [" + database + "];" + Environment.NewLine + "exec sp_columns @table_name = '" + EscapeSqlLiteral(tableName) + "_aaQuality', @table_owner = '" + EscapeSqlLiteral(schemaName) + "'";
    }

    // The execution type depends on the access mode; the command is started with ExecuteAsync in
    // both cases.
    qualityTableCreationCommand = connection.CreateCommand((readonlyAccess ? DCMExecuteType.Asynchronous : DCMExecuteType.Synchronous));
    qualityTableCreationCommand.CommandType = DCMCommandType.SQLStatement;
    qualityTableCreationCommand.CommandText = createDatabaseAndTableSQL;
    qualityTableCreationCommand.Tag = Command.CreateQualityTable;
    qualityTableCreationCommand.CommandTimeout = CommandTimeout;
    qualityTableCreationCommand.ExecuteCompleted += new DCMCommandExecuteCompletedEventHandler(Command_ExecuteCompleted);
    qualityTableCreationCommand.ExecuteAsync();
  }

  /// <summary>
  /// Creates the database from master when sysdatabases has no entry of that name. &lt;DDD&gt; is
  /// replaced by the database name both in the string literal and in the brackets.
  /// </summary>
  private string CreateDbIfNotFoundSQL()
  {
    StringBuilder sb = new StringBuilder();

    sb.AppendLine("-- Create the Database if it isn't present");

    sb.AppendLine("USE master");
    sb.AppendLine("IF NOT EXISTS (SELECT sysdatabases.name FROM master.dbo.sysdatabases WHERE sysdatabases.name = '<DDD>')");
    sb.AppendLine("    CREATE DATABASE [<DDD>]");
    sb.AppendLine("");

    return (sb.ToString().Replace("<DDD>", database));
  }

  /// <summary>
  /// Builds the CREATE TABLE script, guarded by the existence check. Placeholders: &lt;TTT&gt; is
  /// the raw table text, &lt;DelimitedTableName&gt; the bracketed name and &lt;III&gt; the identity
  /// column.
  /// </summary>
  private string CreateMainTableIfNotFoundSQL()
  {
    StringBuilder sb = new StringBuilder();

    sb.AppendLine("-- Create the Main Table if it isn't present");
    sb.AppendLine("");

    sb.AppendLine(CheckIfTableExistsSQL(table));

    sb.AppendLine("IF @tableName is null");
    sb.AppendLine("BEGIN");
    sb.AppendLine("    CREATE TABLE <DelimitedTableName>");
    sb.AppendLine("    (");
    if (IdentityColumnDefined())
    {
      // An int identity that the client cannot write becomes a server-generated IDENTITY column,
      // which AppendQuery reads back with SCOPE_IDENTITY().
      if (IntegerReadonlyIdentityColumnDefined())
      {
        sb.AppendLine(String.Format("        [{0}] [int] IDENTITY NOT NULL,", identityColumnName));
      }
      else
      {
        sb.AppendLine(String.Format("        [{0}] {1} NOT NULL,", identityColumnName, columns[identityColumnName].SqlFormattedType()));
      }
      // The constraint name uses the raw table text, so "dbo.T" gives [PK_dbo.T].
      sb.AppendLine("        CONSTRAINT [PK_<TTT>] PRIMARY KEY CLUSTERED ([<III>] ASC),");
      sb.AppendLine(" ");
    }

    string line;

    foreach (DbColumn col in columns.Values)
    {
      if (col.Name == identityColumnName)
      {
        continue;
      }

      // The column type comes from DbColumn.SqlFormattedType, which knows only six SqlDbType
      // values.
      line = String.Format("        [{0}] {1},", col.Name, col.SqlFormattedType());
      sb.AppendLine(line);
      if (col.Unique)
      {
        sb.AppendLine("        CONSTRAINT [UNIQUE_<TTT>_" + col.Name + "] UNIQUE NONCLUSTERED ([" + col.Name + "] ASC),");
      }
      // Every column block ends with ",<newline> <newline>", so the trim below always removes the
      // same tail.
      sb.AppendLine(" ");
    }

    // Removes the last ",<newline> <newline>", 6 characters with a two-character newline, so the
    // closing parenthesis directly follows the last column or constraint.
    if (sb.Length > 0) sb.Remove(sb.Length - ((Environment.NewLine.Length + 1) * 2), ((Environment.NewLine.Length + 1) * 2));

    sb.AppendLine("    )");
    sb.AppendLine("    ON [PRIMARY]");
    sb.AppendLine("END");
    sb.AppendLine("");

    return (sb.ToString().Replace("<TTT>", table).Replace("<DelimitedTableName>", TableNameWithExplicitSchema(table, false)).Replace("<DDD>", database).Replace("<III>", identityColumnName));
  }

  /// <summary>
  /// Creates &lt;table&gt;_aaQuality, keyed by (QualityTableIdentity, ColumnName), with a cascading
  /// foreign key to the main table's identity. The key column type comes from the server-reported
  /// identity type, so the type maps must already be loaded; they are, since this runs from the
  /// type query's reply.
  /// </summary>
  private string CreateQualityTableIfNotFoundSQL()
  {
    StringBuilder sb = new StringBuilder();

    sb.AppendLine("-- Create the Quality Table if it isn't present");
    sb.AppendLine("");

    sb.AppendLine(CheckIfTableExistsSQL(table + "_aaQuality"));
    sb.AppendLine("IF @tableName is null");
    sb.AppendLine("BEGIN");
    sb.AppendLine("    CREATE TABLE <DelimitedQualityTableName>");
    sb.AppendLine("    (");
    sb.AppendLine("        [QualityTableIdentity] <ICT> NOT NULL,");
    sb.AppendLine("        [ColumnName] [sysname] NOT NULL,");
    sb.AppendLine("        [Timestamp] [datetime] NOT NULL,");
    sb.AppendLine("        [Quality] [smallint] NOT NULL,");
    sb.AppendLine("");

    sb.AppendLine("        CONSTRAINT [PK_<TTT>_aaQuality] PRIMARY KEY CLUSTERED");
    sb.AppendLine("        (");
    sb.AppendLine("            [QualityTableIdentity] ASC,");
    sb.AppendLine("            [ColumnName] ASC");
    sb.AppendLine("        )");

    sb.AppendLine("    )");
    sb.AppendLine("    ON [PRIMARY]");
    sb.AppendLine("");
    sb.AppendLine("    ALTER TABLE <DelimitedQualityTableName> WITH CHECK ADD CONSTRAINT [FK_<TTT>]");
    sb.AppendLine("    FOREIGN KEY([QualityTableIdentity]) REFERENCES <DelimitedTableName>([<III>]) ON DELETE CASCADE");
    sb.AppendLine("");
    sb.AppendLine("    ALTER TABLE <DelimitedQualityTableName> CHECK CONSTRAINT [FK_<TTT>]");
    sb.AppendLine("END");

    return (
              sb.ToString().Replace("<TTT>", table).Replace("<DelimitedTableName>", TableNameWithExplicitSchema(table, false))
                           .Replace("<DelimitedQualityTableName>", TableNameWithExplicitSchema(table, true))
                           .Replace("<DDD>", database)
                           .Replace("<III>", identityColumnName)
                           .Replace("<ICT>", DbColumn.SqlFormattedType(sqlOdbcDataTypes[identityColumnName], sqlOdbcDataTypesLength[identityColumnName]))
           );
  }

  private string CheckIfTableExistsSQL(string FullTableName)
  {
    StringBuilder sb = new StringBuilder();

    sb.AppendLine("--See if <TTT> Exists");

    sb.AppendLine("declare @tempVer nvarchar(3)");
    sb.AppendLine("declare @MajorVer int");
    sb.AppendLine("set @tempVer = SUBSTRING(@VersionNum, 1, CHARINDEX(N'.', @VersionNum) - 1 )");
    sb.AppendLine("Set @MajorVer = CONVERT(int, @tempVer, 0)");
    sb.AppendLine("if (@MajorVer > 8)");
    sb.AppendLine("  Set @tableName = (Select sys.schemas.name + '.' + sys.tables.name as 'Table' from sys.tables");
    sb.AppendLine("    Join sys.schemas on sys.tables.schema_id = sys.schemas.schema_id");
    sb.AppendLine("    where sys.schemas.name = '<schemaName>' and sys.tables.name = '<tableName>')");
    sb.AppendLine("else");
    sb.AppendLine("  Set @tableName = (SELECT name FROM dbo.sysobjects where xtype='U' and name = '<TTT>')");
    
    string schemaName;
    string tableName;
    splitSchemaAndName(FullTableName, out schemaName, out tableName);

    return (sb.ToString().Replace("<DDD>", database).Replace("<TTT>", tableName).Replace("<schemaName>", schemaName).Replace("<tableName>", tableName));
  }

  /// <summary>
  /// Tests the field table for a dot but splits the argument; every caller passes the field. "T"
  /// gives [T] or [T_aaQuality]; "dbo.T" gives [dbo].[T] or [dbo].[T_aaQuality].
  /// </summary>
  private string TableNameWithExplicitSchema(string tableFullName, bool isQualityTable)
  {
    if (table.IndexOf(".") == -1)
      return ("[" + table + (isQualityTable ? "_aaQuality" : "") + "]");
    else
    {
      string schemaName;
      string tableName;
      splitSchemaAndName(tableFullName, out schemaName, out tableName);
      return ("[" + schemaName + "].[" + tableName + (isQualityTable ? "_aaQuality" : "") + "]");
    }
  }

  /// <summary>
  /// Splits at the first dot, so "a.b.c" gives schema "a" and name "b.c"; with no dot the schema is
  /// empty.
  /// </summary>
  private void splitSchemaAndName(string fullName, out string schema, out string name)
  {
    int i = fullName.IndexOf(".");
    
    if (i != -1)
    {
      schema = fullName.Substring(0, i);
      name = fullName.Substring(i + 1);
    }
    else
    {
      schema = "";
      name = fullName;
    }
  }

  /// <summary>
  /// Doubles single quotes for use inside a '...' literal; null passes through unchanged.
  /// </summary>
  private static string EscapeSqlLiteral(string value)
  {
      return ((value == null) ? value : value.Replace("'", "''"));
  }

  private bool IdentityColumnDefined()
  {
      return (identityColumnName != "");
  }

  /// <summary>
  /// Formats the identity captured by SelectRow with the server-reported type. It needs the type
  /// maps loaded and an identity name present in them.
  /// </summary>
  private string SQLFormattedSelectedIdentityValue()
  {
      return DbColumn.SQLFormattedValue(selectedIdentity, sqlDataTypes[identityColumnName]);
  }

  private bool IntegerReadonlyIdentityColumnDefined()
  {
      if (!IdentityColumnDefined())
          return (false);

      return ((IdentityColumnType() == SqlDbType.Int) && (!IdentityColumnIsWriteable()));
  }

  /// <summary>
  /// Variant stands for "no identity". An identity missing from the column map is assumed to be
  /// Int.
  /// </summary>
  private SqlDbType IdentityColumnType()
  {
      if (!IdentityColumnDefined())
          return (SqlDbType.Variant);

      DbColumn column;
      if (!columns.TryGetValue(identityColumnName, out column))
          return (SqlDbType.Int);

      return (column.DataType);
  }

  /// <summary>
  /// False when there is no identity or it is not in the column map, which makes AppendQuery read
  /// the new key back with SCOPE_IDENTITY().
  /// </summary>
  private bool IdentityColumnIsWriteable()
  {
      if (!IdentityColumnDefined())
          return (false);

      DbColumn column;
      if (!columns.TryGetValue(identityColumnName, out column))
          return (false);

      return (column.AccessMode == AccessMode.ReadWrite);
  }

  /// <summary>
  /// Maps server column types to runtime types for value conversion. Types not listed, such as
  /// BigInt, Numeric, Double, Date and the binary types, map to MxNoData.
  /// </summary>
  MxDataType ConvertOdbcTypeToMxType(OdbcType dataType)
  {
      switch (dataType)
      {
          case OdbcType.NChar:
              return MxDataType.MxString;
          case OdbcType.NText:
              return MxDataType.MxBigString;
          case OdbcType.NVarChar:
              return MxDataType.MxString;
          case OdbcType.UID:
              return MxDataType.MxString;
          case OdbcType.TinyInt:
          case OdbcType.Int:
          case OdbcType.SmallInt:
              return MxDataType.MxInteger;
          case OdbcType.Bit:
              return MxDataType.MxBoolean;
          case OdbcType.Decimal:
          case OdbcType.Float:
          case OdbcType.Real:
              return MxDataType.MxFloat;
          case OdbcType.Char:
              return MxDataType.MxString;
          case OdbcType.VarChar:
              return MxDataType.MxString;
          case OdbcType.LongVarChar:
              return MxDataType.MxBigString;
          case OdbcType.Time:
          case OdbcType.DateTime:
              return MxDataType.MxTime;
          default:
              return MxDataType.MxNoData;
      }
  }

  //***********************************************************************************
  // This class encapsulates the concerns of converting between the DB access
  // paradigm and the property access paradigm used by the SQLDataRuntime code.  In
  // DB access, the interaction is done in terms of low-level structured types,
  // such as SQL's "nvarchar" and C++'s "TCHAR []" types.  SQL Data Runtime, in
  // contrast, needs to complete its SQL client interaction using higher-level
  // generic types.
  //  
  // The fundamental functionality of this class is to provide conversions
  // the two representations, in both directions.  However, it also provides
  // some other access that grew out of that need.
  // 
	//***********************************************************************************
  //***********************************************************************************
  public class DbColumn
	{
    public string Name;
    public SqlDbType DataType;
    /// <summary>
    /// Back-reference used to reach sqlDataTypes; it must be set before SqlFormattedValue is read.
    /// </summary>
    public DcmAccess dcmAccess;
    /// <summary>
    /// Adds a UNIQUE constraint for this column when the main table is created.
    /// </summary>
    public bool Unique = false;
    /// <summary>
    /// Overwritten from sp_columns NULLABLE. It decides whether a bad-quality value is written as
    /// NULL.
    /// </summary>
    public bool Nullable = false;
    public AccessMode AccessMode;
    /// <summary>
    /// Value of the selected row, or the value to write next; null stands for SQL NULL.
    /// </summary>
    public object DbValue;
    public aaQuality DbQuality;


    /// <summary>
    /// DbQuality must not be null here. A bad or initializing value becomes NULL only when the
    /// column is nullable; otherwise the value is still formatted. A column with no server type
    /// also gives NULL.
    /// </summary>
    public string SqlFormattedValue
    {
      get
      {
          MxDataType dt;

          bool badQuality = this.DbQuality.IsBadOrInitializing();
          if (badQuality)
              if (this.Nullable)
                  return "NULL";

          // In many cases this is probably also redundant validation.  If the server doesn't
          // have the system type mapping correct, however, we might otherwise get an object
          // conversion exception (which can also occur if the attached attribute's type is
          // misconfigured).
          if (dcmAccess.sqlDataTypes.TryGetValue(this.Name, out dt))
          {
              return SQLFormattedValue(this.DbValue, dt);
          }

		  return "NULL";
      }
     }


    // Given a cloned mx value, convert the value to a sql-storable equivalent.
    // Vet the result with the cloned mx source, to ensure lossless conversion.
    // The returned value will be expressed with the conversion e.g. '123'.
    public static string SQLFormattedValue(Object o, MxDataType mxDataTypeInSql)
    {
      // Converts the object into a runtime value and back into the column's server-side runtime
      // type. A failure becomes SqlDatatypeConversionException naming both types and the value.
      IMxValue attributeMxValue = MxAttribute.MxValueFromObject(o);

      try
      {  
        o = MxAttribute.ObjectFromMxValueWithSpecifiedType(attributeMxValue, mxDataTypeInSql);
      }
      catch
      {
        throw new SqlDatatypeConversionException(
            "Datatype Conversion Failure: Type '" +
            mxDataTypeToString(attributeMxValue.GetDataType()) +
            "' with value '" +
            o.ToString() +
            "' cannot be converted to datatype '" +
            mxDataTypeToString(mxDataTypeInSql) +
            "'");
      }

      //Covert native to DAS formatted output text. 
      Type t = o.GetType();
      // NaN and infinities have no SQL literal, so they are written as NULL.
      if (t == typeof(System.Single))
      {
        float f = (float)o;
        if (Single.IsNaN(f) || Single.IsInfinity(f))
        {
  		    return "NULL";
        }

        // A fixed culture's number format is used, so the decimal separator does not depend on the
        // current thread culture.
        return f.ToString(new CultureInfo(1033).NumberFormat);
      }
      else if (t == typeof(System.Double))
      {
        double d = (double)o;
        if (Double.IsNaN(d) || Double.IsInfinity(d))
        {
  		    return "NULL";
        }

        return d.ToString(new CultureInfo(1033).NumberFormat);
      }
      else if (t == typeof(System.DateTime))
      {
        // Quoted in a fixed ISO-style format with milliseconds, for example
        // '2000-01-31T13:05:09.250'.
        return "'" + ((DateTime)o).ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
      }
      else if (t == typeof(System.String))
      {
        // Embedded quotes are doubled, so O'Neil becomes 'O''Neil'.
        return "'" + o.ToString().Replace("'", "''") + "'";
      }
      else if (t == typeof(System.Boolean))
      {
        return ((bool)o) ? "1" : "0";
      }
      else if (t == typeof(decimal))
      {
        decimal d = (decimal)o;
        return d.ToString(new CultureInfo(1033).NumberFormat);
      }
      else if (t == typeof(System.Int32) || t == typeof(System.Int16) || t == typeof(System.Byte))
      {
        int i = (int)o;
        return i.ToString(new CultureInfo(1033).NumberFormat);
      }
      // Any other runtime type yields null rather than a literal.
      return null;
    }

    internal static string SqlFormattedType(OdbcType DataType, Int32 Length)
    {

        switch (DataType)
        {
            case OdbcType.Char:
                return ("[char](" + Length + ")");
            case OdbcType.Decimal:
                return ("[decimal](18, 0)");
            case OdbcType.Double:
                return ("[???]");
            case OdbcType.Float:
                return ("[float]");
            case OdbcType.Int:
                return ("[int]");
            case OdbcType.Numeric:
                return ("[numeric](18, 0)");
            case OdbcType.Real:
                return ("[real]");
            case OdbcType.SmallInt:
                return ("[smallint]");
            case OdbcType.VarChar:
                return ("[varchar](" + Length + ")");
            case OdbcType.BigInt:
                return ("[bigint]");
            case OdbcType.Binary:
                return ("[binary](" + Length + ")");
            case OdbcType.Bit:
                return ("[bit]");
            case OdbcType.Date:
                return ("[???]");
            case OdbcType.LongVarBinary:
                return ("[image]");
            case OdbcType.LongVarChar:
                return ("[text]");
            case OdbcType.Time:
                return ("[???]");
            case OdbcType.DateTime:
                return ("[datetime]");
            case OdbcType.TinyInt:
                return ("[tinyint]");
            case OdbcType.VarBinary:
                return ("[varbinary](" + Length + ")");
            case OdbcType.NVarChar:
                return ("[nvarchar](" + (Length / 2) + ")");       // The length reported to ODBC is twice what it really is for NVARCHARs
            case OdbcType.NChar:
                return ("[nchar](" + (Length / 2) + ")");          // The length reported to ODBC is twice what it really is for NCHAR
            case OdbcType.NText:
                return ("[ntext]");
            case OdbcType.UID:
                return ("[uniqueidentifier]");
            case OdbcType.Sql_Variant:
                return ("[sql_variant]");
            default:
                // Codes with no case here are echoed inside the brackets, for example an undefined
                // code 91 gives [?91?].
                return ("[?" + DataType + "?]");
        }
    }

    /// <summary>
    /// Declares columns when the main table is created. Only six types are mapped, and NVarChar
    /// always gets length 1024.
    /// </summary>
    public static string SqlFormattedType(SqlDbType DataType)
    {
     switch(DataType)
      {
        case SqlDbType.Real:
          return "[real]";

        case SqlDbType.Bit:
          return "[bit]";

        case SqlDbType.DateTime:
          return "[datetime]";

        case SqlDbType.Int:
          return "[int]";

        case SqlDbType.NVarChar:
          return "[nvarchar](1024)";

        case SqlDbType.NText:
          return "[ntext]";
      }

      return "[???]";
    }

    /// <summary>
    /// Readable type names for the conversion error message.
    /// </summary>
    private static string mxDataTypeToString(MxDataType mxDataTypeInSql)
    {
      switch (mxDataTypeInSql)
      {
         case MxDataType.MxDataTypeUnknown    :
            return "MxDataTypeUnknown";
         case MxDataType.MxNoData             :
            return "MxNoData";
         case MxDataType.MxBoolean            :
            return "MxBoolean";
         case MxDataType.MxInteger            :
            return "MxInteger";
         case MxDataType.MxFloat              :
            return "MxFloat";
         case MxDataType.MxDouble             :
            return "MxDouble";
         case MxDataType.MxString             :
            return "MxString";
         case MxDataType.MxTime               :
            return "MxTime";
         case MxDataType.MxElapsedTime        :
            return "MxElapsedTime";
         case MxDataType.MxReferenceType      :
            return "MxReferenceType";
         case MxDataType.MxStatusType         :
            return "MxStatusType";
         case MxDataType.MxDataTypeEnum       :
            return "MxDataTypeEnum";
         case MxDataType.MxSecurityClassificationEnum :
            return "MxSecurityClassificationEnum";
         case MxDataType.MxDataQualityType    :
            return "MxDataQualityType";
         case MxDataType.MxQualifiedEnum      :
            return "MxQualifiedEnum";
         case MxDataType.MxQualifiedStruct    :
            return "MxQualifiedStruct";
         case MxDataType.MxInternationalizedString :
            return "MxInternationalizedString";
         case MxDataType.MxBigString          :
            return "MxBigString";
         case MxDataType.MxDataTypeEND        :
            return "MxDataTypeEND";
      }
   
      return "Unknown Datatype";
    }

    /// <summary>
    /// Column type used by CreateMainTableIfNotFoundSQL.
    /// </summary>
    public string SqlFormattedType()
    {
      return SqlFormattedType(this.DataType);
    }
   }//End formatting members.

   /// <summary>
   /// Enumerates the odbc types supported.
   /// </summary>
   internal enum OdbcType
   {
       /// <summary>
       /// Values match the DATA_TYPE codes that sp_columns reports, which the type handler casts
       /// straight into this enum.
       /// </summary>
       Char = 1,

       Numeric = 2,

       Decimal = 3,

       Int = 4,

       SmallInt = 5,

       Float = 6,

       Real = 7,

       Double = 8,

       Date = 9,

       Time = 10,

       DateTime = 11,

       VarChar = 12,

       LongVarChar = -1,

      LongVarBinary = -4,

      VarBinary = -3,

      TinyInt = -6,

      BigInt = -5,

      Bit = -7,

      Binary = -2,

      NVarChar = -9,

      NText = -10,

      NChar = -8,

      UID = -11,               //guid,uniqueidentifier

      Sql_Variant = -150

   }

#region Misc Enums

    /// <summary>
    /// None columns are left out of selects and the cache. ReadOnly columns are read but never
    /// written, and only ReadWrite columns are inserted, updated and quality-tracked.
    /// </summary>
    public enum AccessMode
    {
        None,
        ReadOnly,
        ReadWrite
    }

#endregion Misc Enums
  }
}
