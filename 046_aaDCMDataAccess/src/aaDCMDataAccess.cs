/*
 * Implements the history-server interface over a SQL connection run by the database connection
 * manager. The settings properties are turned into a connection string on each command, and one
 * cached DCM connection is rebuilt whenever that string changes. Synchronous calls create a
 * command, execute it, record the outcome through Completed and return a copied DataSet or value,
 * or a failure marker (null, -1, 0 or an empty string). Asynchronous calls queue the same kind of
 * command and raise the matching event from its completion handler. Version, server time and user
 * key are read through the same path.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using ElleLix.Database.ConnectionManager;
using ElleLix.Diagnostics;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;

namespace ArchestrA.HistClient.Database
{
    /// <summary>
    /// A history server reached in direct-connect mode: every request runs as a command of the
    /// database connection manager (DCM) on one connection to the server's SQL database.
    /// Created by aaServerFactory with the server's name.
    /// </summary>
    public class aaDCMDataAccess : IServerDCM
    {
        /// <summary>
        /// The server name as given; it is the SQL data source, the DCM connection name and the tag
        /// in log messages.
        /// </summary>
        private readonly string m_name;
        /// <summary>
        /// Cached connection; Connection() disposes and replaces it when the built connection
        /// string differs from m_connectionString.
        /// </summary>
        private DCMConnection m_connection;
        private string m_connectionString;
        /// <summary>
        /// Updated after every command from the connection status, whether the command succeeded or
        /// not.
        /// </summary>
        private bool m_loggedOn;
        /// <summary>
        /// Filled on the first read of SystemVersion and never refreshed.
        /// </summary>
        private string m_systemVersion;
        /// <summary>
        /// DateTime.MinValue means not read yet, and ServerTime then queries it.
        /// </summary>
        private DateTime m_serverTime;

        /// <summary>
        /// Defaults: the Runtime database, Windows authentication, a login timeout of 15 and a
        /// query timeout of 30.
        /// </summary>
        public aaDCMDataAccess(string name)
        {
            m_name = name;
            Database = "Runtime";
            LoginTimeout = 15;
            QueryTimeout = 30;
            TrustedConnection = true;
        }

        #region IServerBase properties

        public int LoginTimeout { get; set; }
        public string Name { get { return m_name; } }
        public bool RetainPassword { get; set; }
        public bool TrustedConnection { get; set; }
        public string LoginID { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
        public bool UseHttp { get; set; }
        public string BaseURLAddress { get; set; }
        public int QueryTimeout { get; set; }
        public string Database { get; set; }
        public bool QuotedIdentifier { get; set; }
        public bool LoggedOn { get { return m_loggedOn; } }
        public bool IsCaseSensitive { get { return false; } }
        /// <summary>
        /// Follows TrustedConnection at the time of reading, as BuildConnectionString does.
        /// </summary>
        public string AuthenticationMethod { get { return TrustedConnection ? "Windows" : "SQL Server"; } }
        public string AccessMethod { get { return "DCM"; } }

        /// <summary>The machine part of the server name ("host\instance,port" gives "host").</summary>
        public string MachineName
        {
            get
            {
                // A null name gives an empty machine name instead of an exception.
                string machine = m_name ?? "";
                // The first backslash or comma ends the machine part: "srv,1433" gives "srv", and
                // a name with neither character is returned whole.
                int cut = machine.IndexOfAny(new[] { '\\', ',' });
                return cut >= 0 ? machine.Substring(0, cut) : machine;
            }
        }

        /// <summary>The server's product version, e.g. "11.0.0.0".</summary>
        public string SystemVersion
        {
            get
            {
                // Only a null cache triggers the query; a failed query yields an empty string,
                // which is cached and not retried.
                if (m_systemVersion == null)
                    m_systemVersion = ExecuteSingleStringValue("SELECT CONVERT(nvarchar(128), SERVERPROPERTY('productversion'))");
                return m_systemVersion;
            }
        }

        private string VersionPart(int index)
        {
            // Splits on dots: "11.0.2100.60" gives 11, 0, 2100 and 60, and a part past the end
            // gives an empty string.
            string[] parts = SystemVersion.Split('.');
            return index < parts.Length ? parts[index] : "";
        }

        private int MajorVersion
        {
            get
            {
                int major;
                // An empty or non-numeric major part counts as 0, which makes both version checks
                // below false.
                return int.TryParse(VersionPart(0), NumberStyles.Integer, CultureInfo.InvariantCulture, out major) ? major : 0;
            }
        }

        public string RevisionNumber { get { return VersionPart(1); } }
        public string Build { get { return VersionPart(2); } }
        public string PatchLevel { get { return VersionPart(3); } }
        public string SchemaVersion { get { return SystemVersion; } }
        public bool IsVersion9OrHigher { get { return MajorVersion >= 9; } }
        public bool IsVersion10Pt2OrHigher { get { return MajorVersion >= 10; } }
        public aaInterpolationType InterpolationTypeInteger { get { return aaInterpolationType.Stepped; } }
        public aaInterpolationType InterpolationTypeReal { get { return aaInterpolationType.Interpolated; } }

        public DateTime ServerTime
        {
            get
            {
                // MinValue remains while every read so far has failed, so each call retries the
                // query until one returns a row.
                if (m_serverTime == DateTime.MinValue)
                    RefreshServerTime();
                return m_serverTime;
            }
        }

        public void RefreshServerTime()
        {
            // Reads the server clock with GETDATE through the normal query path; a failed or empty
            // result leaves the previous value in place.
            DataSet ds = GetDataSet("SELECT GETDATE()");
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                m_serverTime = Convert.ToDateTime(ds.Tables[0].Rows[0][0], CultureInfo.InvariantCulture);
        }

        #endregion

        #region IServerDCM properties

        public int RequestId { get; set; }
        public string DomainUser { get; set; }
        public string DomainPassword { get; set; }

        #endregion

        #region Commands over the DCM

        /// <summary>
        /// Rebuilt on every call, so changed properties take effect on the next command.
        /// </summary>
        private string BuildConnectionString()
        {
            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder();
            sb.DataSource = m_name;
            if (!string.IsNullOrEmpty(Database))
                sb.InitialCatalog = Database;
            // With Windows authentication LoginID and Password are left out; with SQL
            // authentication they are sent, with null as empty.
            sb.IntegratedSecurity = TrustedConnection;
            if (!TrustedConnection)
            {
                sb.UserID = LoginID ?? "";
                sb.Password = Password ?? "";
            }
            // Zero or a negative value keeps the builder's default connect timeout.
            if (LoginTimeout > 0)
                sb.ConnectTimeout = LoginTimeout;
            return sb.ConnectionString;
        }

        /// <summary>The DCM connection for the current settings; a new one when they changed.</summary>
        private DCMConnection Connection()
        {
            string connectionString = BuildConnectionString();
            // Comparing the whole string catches a change to any setting inside it. DomainUser,
            // Domain and DomainPassword are not in the string, so changing them alone keeps the
            // current connection.
            if (m_connection != null && connectionString != m_connectionString)
            {
                m_connection.Dispose();
                m_connection = null;
            }
            if (m_connection == null)
            {
                // A null from the manager becomes an exception that carries the manager's last
                // exception.
                m_connection = DCMConnectionMgr.Instance().CreateConnection(DCMProviderType.SqlClient, connectionString);
                if (m_connection == null)
                    throw new ApplicationException("The database connection manager could not create a connection: " + DCMConnectionMgr.Instance().LastException);
                // Recorded only after a successful create, so a failed create is tried again on
                // the next call.
                m_connectionString = connectionString;
                m_connection.ConnectionName = m_name;
                // Impersonation is on exactly when DomainUser is set; the domain and password then
                // default to empty.
                bool impersonate = !string.IsNullOrEmpty(DomainUser);
                m_connection.Impersonate = impersonate;
                if (impersonate)
                {
                    m_connection.ImpersonateDomainName = Domain ?? "";
                    m_connection.ImpersonateUserName = DomainUser;
                    m_connection.ImpersonatePassword = DomainPassword ?? "";
                }
            }
            return m_connection;
        }

        private DCMCommand CreateCommand(DCMExecuteType type, string commandText)
        {
            // Each command asks Connection() anew, so a settings change between calls switches the
            // connection.
            DCMCommand command = Connection().CreateCommand(type);
            command.CommandText = commandText;
            // QueryTimeout is read per command, so a new value applies without reconnecting.
            command.CommandTimeout = QueryTimeout;
            return command;
        }

        /// <summary>Records the outcome; true when the command succeeded.</summary>
        private bool Completed(DCMCommand command)
        {
            bool success = command.CommandStatus == DCMCommandStatus.Success;
            // LoggedOn reflects the connection's status after this command, even when the command
            // failed.
            m_loggedOn = command.Connection.ConnectionStatus == DCMConnectionStatus.Connected;
            // Failures are only logged here; callers turn false into null, -1, 0 or an empty
            // string.
            if (!success)
                Logger.LogWarning(string.Format("aaDCMDataAccess [{0}]: '{1}' failed: {2}", m_name, command.CommandText,
                    command.CommandException != null ? command.CommandException.Message : command.CommandStatus.ToString()));
            return success;
        }

        private static object FirstValue(DataSet ds)
        {
            // No table, row or column gives null, the same as a database NULL in the first cell.
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0 || ds.Tables[0].Columns.Count == 0)
                return null;
            object value = ds.Tables[0].Rows[0][0];
            return value is DBNull ? null : value;
        }

        private static int ToInt(object value)
        {
            // Null becomes 0, so a missing value and a real 0 cannot be told apart.
            return value == null ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        private static string ToText(object value)
        {
            // Null becomes an empty string, which SystemVersion then caches.
            return value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>Runs a command with named parameters (name, value, name, value ...); null when it fails.</summary>
        private DataSet Run(DCMExecuteType type, string commandText, params object[] parameters)
        {
            using (DCMCommand command = CreateCommand(type, commandText))
            {
                // Items are read in pairs as name and value, and an odd last item is ignored:
                // ("@A", 1, "@B") adds only @A.
                for (int i = 0; i + 1 < parameters.Length; i += 2)
                {
                    DCMParameter p = command.CreateParameter();
                    p.Name = (string)parameters[i];
                    // A null value is sent as DBNull, so the parameter still goes out as SQL NULL.
                    p.Value = parameters[i + 1] ?? DBNull.Value;
                    command.Parameters.Add(p);
                }
                command.Execute();
                // The DataSet is copied before the using block disposes the command that holds it.
                return Completed(command) ? command.CommandDataSet.Copy() : null;
            }
        }

        /// <summary>Runs the command text as a query; null when it fails.</summary>
        public DataSet GetDataSet(string commandText)
        {
            // Runs the text as given with no parameters, unlike Run.
            using (DCMCommand command = CreateCommand(DCMExecuteType.Query, commandText))
            {
                command.Execute();
                return Completed(command) ? command.CommandDataSet.Copy() : null;
            }
        }

        /// <summary>Runs the command text; the rows it affected, or -1 when it fails.</summary>
        public int ExecuteNonQuery(string commandText)
        {
            using (DCMCommand command = CreateCommand(DCMExecuteType.NonQuery, commandText))
            {
                command.Execute();
                // RowsAffected is returned only on success, and -1 marks failure.
                return Completed(command) ? command.RowsAffected : -1;
            }
        }

        public int ExecuteSingleIntValue(string commandText)
        {
            // A failed query, an empty result or a NULL all give 0; a first cell that is not
            // numeric makes Convert throw.
            return ToInt(FirstValue(GetDataSet(commandText)));
        }

        public string ExecuteSingleStringValue(string commandText)
        {
            // A failed query, an empty result or a NULL all give an empty string.
            return ToText(FirstValue(GetDataSet(commandText)));
        }

        /// <summary>Queues the command; when it is done, report hands its outcome on.</summary>
        private void ExecuteAsync(DCMExecuteType type, string commandText, Action<DCMCommand, bool> report)
        {
            // Not disposed here: the completion handler owns the command and disposes it after
            // reporting.
            DCMCommand command = CreateCommand(type, commandText);
            command.ExecuteCompleted += delegate(object sender, DCMCommandExecuteCompletedEventArgs e)
            {
                try
                {
                    report(e.Command, Completed(e.Command));
                }
                finally
                {
                    // The finally block disposes the command even when report or an event
                    // subscriber throws.
                    e.Command.Dispose();
                }
            };
            command.ExecuteAsync();
        }

        public void GetDataSetAsync(string commandText)
        {
            ExecuteAsync(DCMExecuteType.Query, commandText, delegate(DCMCommand c, bool ok)
            {
                GetDataSetCompletedEventHandler handler = GetDataSetCompleted;
                // The event is copied to a local before the null check, so an unsubscribe in
                // between cannot make the call fail; a failure is reported as null.
                if (handler != null) handler(this, ok ? c.CommandDataSet.Copy() : null);
            });
        }

        public void ExecuteNonQueryAsync(string commandText)
        {
            ExecuteAsync(DCMExecuteType.NonQuery, commandText, delegate(DCMCommand c, bool ok)
            {
                ExecuteNonQueryCompletedEventHandler handler = ExecuteNonQueryCompleted;
                // A failure is reported as -1, as in ExecuteNonQuery.
                if (handler != null) handler(this, ok ? c.RowsAffected : -1);
            });
        }

        public void ExecuteSingleIntValueAsync(string commandText)
        {
            ExecuteAsync(DCMExecuteType.Query, commandText, delegate(DCMCommand c, bool ok)
            {
                ExecuteSingleIntValueCompletedEventHandler handler = ExecuteSingleIntValueCompleted;
                // A failed command reports 0, the same as an empty or NULL result.
                if (handler != null) handler(this, ok ? ToInt(FirstValue(c.CommandDataSet)) : 0);
            });
        }

        public void ExecuteSingleStringValueAsync(string commandText)
        {
            ExecuteAsync(DCMExecuteType.Query, commandText, delegate(DCMCommand c, bool ok)
            {
                ExecuteSingleStringValueCompletedEventHandler handler = ExecuteSingleStringValueCompleted;
                // A failed command reports an empty string, the same as an empty or NULL result.
                if (handler != null) handler(this, ok ? ToText(FirstValue(c.CommandDataSet)) : "");
            });
        }

        #endregion

        #region History

        /// <summary>The history of the tags between the times, as the retrieval options ask for it.</summary>
        public DataSet GetHistorianData(ArrayList tags, aaRetrievalOptions options, DateTime startTime, DateTime endTime)
        {
            ArrayList average;
            // The retrieval options build the query text and are given this server to shape it;
            // the result follows GetDataSet's null-on-failure rule.
            return GetDataSet(options.GetProcessDataQueryString(this, tags, startTime, endTime, out average));
        }

        public void GetHistorianDataAsync(ArrayList tags, aaRetrievalOptions options, DateTime startTime, DateTime endTime)
        {
            ArrayList average;
            // The query is built on the calling thread; only its execution is queued.
            string query = options.GetProcessDataQueryString(this, tags, startTime, endTime, out average);
            ExecuteAsync(DCMExecuteType.Query, query, delegate(DCMCommand c, bool ok)
            {
                GetHistorianDataCompletedEventHandler handler = GetHistorianDataCompleted;
                if (handler != null) handler(this, ok ? c.CommandDataSet.Copy() : null);
            });
        }

        /// <summary>One range in the server's offset from UTC (this server is the local machine's).</summary>
        public void BuildTimeRanges(ref ArrayList timeRanges, DateTime startTime, DateTime endTime)
        {
            // A list that is already given is kept unchanged; only a null list gets a single
            // range.
            if (timeRanges == null)
            {
                timeRanges = new ArrayList();
                // The offset is taken at startTime in minutes (UTC+01:00 gives 60) and used for
                // the whole span, even if the offset changes inside it.
                timeRanges.Add(new aaTimeZoneRange((int)TimeZoneInfo.Local.GetUtcOffset(startTime).TotalMinutes, startTime, endTime));
            }
        }

        public bool SummaryDataAvailable(DateTime startTime, DateTime endTime, string tagName, int summaryFrequency)
        {
            // An empty or null tag name returns false without a query.
            if (string.IsNullOrEmpty(tagName))
                return false;
            // The tag and times go in as parameters, not spliced into the text; a failed query
            // counts as no data, because Run's null ends as a count of 0.
            return ToInt(FirstValue(Run(DCMExecuteType.Query,
                "SELECT COUNT(*) FROM SummaryData sd JOIN SummaryTagList stl ON sd.SumVarKey = stl.SumVarKey "
                + "WHERE stl.TagName = @TagName AND sd.SummaryDate >= @Start AND sd.SummaryDate <= @End",
                "@TagName", tagName, "@Start", startTime, "@End", endTime))) > 0;
        }

        #endregion

        #region Annotations

        public DataSet GetAnnotations(IEnumerable tags, IEnumerable ignoredTags, DateTime startTime, DateTime endTime, bool publicUser, bool allUsers)
        {
            // UserKey() runs its own query first, so each read makes two round trips, and a failed
            // key query passes 0.
            return GetDataSet(aaSqlTools.GetAnnotationsQueryString(this, tags, ignoredTags, startTime, endTime, publicUser, allUsers, UserKey()));
        }

        public void GetAnnotationsAsync(IEnumerable tags, IEnumerable ignoredTags, DateTime startTime, DateTime endTime, bool publicUser, bool allUsers)
        {
            // The user key is fetched synchronously before the annotation query is queued.
            string query = aaSqlTools.GetAnnotationsQueryString(this, tags, ignoredTags, startTime, endTime, publicUser, allUsers, UserKey());
            ExecuteAsync(DCMExecuteType.Query, query, delegate(DCMCommand c, bool ok)
            {
                GetAnnotationsCompletedEventHandler handler = GetAnnotationsCompleted;
                if (handler != null) handler(this, ok ? c.CommandDataSet.Copy() : null);
            });
        }

        private int UserKey()
        {
            return ExecuteSingleIntValue("SELECT dbo.faaUser_ID()");
        }

        public int AddAnnotation(aaTag tag, DateTime startTime, bool publicUser, string content)
        {
            // The static Object.Equals is true here only for a null tag, which returns -1 without
            // a query.
            if (Object.Equals(tag, null))
                return -1;
            // The public flag adds @UserKey=0 to the call. The tag name, content and time are sent
            // as parameters, and the procedure's return code is selected as the result, so a
            // failed command gives 0.
            return ToInt(FirstValue(Run(DCMExecuteType.Query,
                "DECLARE @res int EXEC @res=aaAnnotationInsert " + (publicUser ? "@UserKey=0, " : "")
                + "@TagName=@TagName, @Content=@Content, @DateTime=@DateTime, @Value=-10000 SELECT idReturned=@res",
                "@TagName", tag.Name, "@Content", content, "@DateTime", startTime)));
        }

        public void UpdateAnnotation(int key, aaTag tag, DateTime startTime, bool publicUser, string content)
        {
            if (Object.Equals(tag, null))
                return;
            DataSet ds = Run(DCMExecuteType.NonQuery,
                "EXEC aaAnnotationUpdate @AnnotationKey=@AnnotationKey, " + (publicUser ? "@UserKey=0, " : "")
                + "@TagName=@TagName, @Content=@Content, @DateTime=@DateTime, @Value=-10000",
                "@AnnotationKey", key, "@TagName", tag.Name, "@Content", content, "@DateTime", startTime);
            // Only a null from Run, which means the command failed, raises the exception; the rows
            // affected are not checked.
            if (ds == null)
                throw new ApplicationException("The annotation " + key + " was not updated.");
        }

        public void RemoveAnnotation(int key)
        {
            // As in UpdateAnnotation, only a failed command raises the exception.
            if (Run(DCMExecuteType.NonQuery, "EXEC aaAnnotationDelete @AnnotationKey=@AnnotationKey", "@AnnotationKey", key) == null)
                throw new ApplicationException("The annotation " + key + " was not deleted.");
        }

        #endregion

        #region Events

        /// <summary>
        /// Each event is raised once for each matching Async call, from that command's completion
        /// handler.
        /// </summary>
        public event GetDataSetCompletedEventHandler GetDataSetCompleted;
        public event ExecuteNonQueryCompletedEventHandler ExecuteNonQueryCompleted;
        public event ExecuteSingleIntValueCompletedEventHandler ExecuteSingleIntValueCompleted;
        public event ExecuteSingleStringValueCompletedEventHandler ExecuteSingleStringValueCompleted;
        public event GetHistorianDataCompletedEventHandler GetHistorianDataCompleted;
        public event GetAnnotationsCompletedEventHandler GetAnnotationsCompleted;

        #endregion
    }
}
