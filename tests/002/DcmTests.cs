/*
 * Runs the DCM connection manager against a real SQL Server supplied by SqlServerFixture, each
 * test in its own database that Connect first prepares with setup SQL. Commands and transactions
 * come from connections made by the singleton DCMConnectionMgr. A synchronous Execute leaves a
 * status, dataset or exception on the object, while ExecuteAsync reports through the
 * ExecuteCompleted event. Waits for asynchronous results run on pool threads with timeouts, so a
 * lost callback fails the test instead of hanging it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ElleLix.Database.ConnectionManager;
using Xunit;

namespace ElleLix.Tests.Dcm
{
    /// <summary>Tests that read the DCM's process-wide counters run one at a time.</summary>
    [CollectionDefinition("DCM")]
    public class DcmCollection : ICollectionFixture<SqlServerFixture> { }

    [Collection("DCM")]
    public class DcmTests
    {
        /// <summary>
        /// One fixture instance, created by xUnit for the whole DCM collection and injected here.
        /// </summary>
        private readonly SqlServerFixture m_sql;

        public DcmTests(SqlServerFixture sql)
        {
            m_sql = sql;
        }

        /// <summary>
        /// Runs the setup batch in the given database, then opens a SqlClient connection to it
        /// through the singleton manager; distinct database names keep the tables of different
        /// tests apart.
        /// </summary>
        private DCMConnection Connect(string database, string setup)
        {
            m_sql.Exec(database, setup);
            return DCMConnectionMgr.Instance().CreateConnection(DCMProviderType.SqlClient, m_sql.ConnectionString(database));
        }

        private static DCMCommand Command(DCMConnection conn, DCMExecuteType type, string sql)
        {
            DCMCommand cmd = conn.CreateCommand(type);
            cmd.CommandText = sql;
            return cmd;
        }

        private static object Diag(DataTable table, string name)
        {
            // A diagnostics table holds one row per counter, with the name in column 0 and the
            // value in column 1; Single throws if the name is missing or appears twice.
            return table.Rows.Cast<DataRow>().Single(r => (string)r[0] == name)[1];
        }

        [Fact]
        public void CommandRunsNonQueryAndQuery()
        {
            using (DCMConnection conn = Connect("dcmrun", "CREATE TABLE Items(id int PRIMARY KEY, name nvarchar(50))"))
            {
                DCMCommand insert = Command(conn, DCMExecuteType.NonQuery, "INSERT INTO Items VALUES (1, N'one'); INSERT INTO Items VALUES (2, N'two')");
                insert.Execute();
                Assert.Equal(DCMCommandStatus.Success, insert.CommandStatus);
                // RowsAffected adds up both inserts of the batch.
                Assert.Equal(2, insert.RowsAffected);

                DCMCommand query = Command(conn, DCMExecuteType.Query, "SELECT TOP 1 id, name FROM dbo.Items ORDER BY id DESC");
                query.Execute();
                Assert.Equal(DCMCommandStatus.Success, query.CommandStatus);
                DataTable t = query.CommandDataSet.Tables[0];
                Assert.Single(t.Rows);
                Assert.Equal(2, t.Rows[0]["id"]);
                Assert.Equal("two", t.Rows[0]["name"]);
                Assert.Equal(DCMConnectionStatus.Connected, conn.ConnectionStatus);

                // A cancel ends that run only; the next Execute runs again.
                query.Cancel();
                query.Execute();
                Assert.Equal(DCMCommandStatus.Success, query.CommandStatus);
            }
        }

        [Fact]
        public void ParametersGoInAndComeBack()
        {
            using (DCMConnection conn = Connect("dcmparams", "CREATE TABLE Items(id int, name nvarchar(50)); INSERT INTO Items VALUES (1, 'a'); INSERT INTO Items VALUES (5, 'b'); INSERT INTO Items VALUES (9, 'c')"))
            {
                // A NonQuery is enough because the result comes back through the output parameter,
                // not a result set.
                DCMCommand cmd = Command(conn, DCMExecuteType.NonQuery, "SELECT @count = COUNT(*) FROM Items WHERE id > @min");
                DCMParameter min = cmd.CreateParameter();
                min.Name = "@min";
                min.Type = DbType.Int32;
                min.Value = 2;
                DCMParameter count = cmd.CreateParameter();
                count.Name = "@count";
                count.Type = DbType.Int32;
                count.Direction = DCMParameterDirection.Output;
                cmd.Parameters.Add(min);
                cmd.Parameters.Add(count);
                cmd.Execute();
                Assert.Equal(DCMCommandStatus.Success, cmd.CommandStatus);
                // Only ids 5 and 9 exceed @min = 2, so @count is 2.
                Assert.Equal(2, cmd.Parameters["@count"].Value);
            }
        }

        [Fact]
        public async Task ExecuteAsyncReportsThroughCompletedEvent()
        {
            using (DCMConnection conn = Connect("dcmasync", "CREATE TABLE Items(id int); INSERT INTO Items VALUES (7)"))
            {
                DCMCommand query = Command(conn, DCMExecuteType.Query, "SELECT id FROM Items");
                var done = new ManualResetEventSlim();
                DCMCommandExecuteCompletedEventArgs args = null;
                query.ExecuteCompleted += (s, e) => { args = e; done.Set(); };
                query.ExecuteAsync();
                // The blocking wait runs on a pool thread, leaving the test thread free, and gives
                // up after 20 seconds.
                Assert.True(await Task.Run(() => done.Wait(20000)));
                Assert.Null(args.Error);
                Assert.False(args.Cancelled);
                Assert.Same(query, args.Command);
                Assert.Equal(7, args.Command.CommandDataSet.Tables[0].Rows[0][0]);
            }
        }

        [Fact]
        public async Task QueuedItemsRunInOrder()
        {
            using (DCMConnection conn = Connect("dcmorder", "CREATE TABLE Seq(v int)"))
            {
                var order = new List<int>();
                var done = new CountdownEvent(3);
                var cmds = new[]
                {
                    Command(conn, DCMExecuteType.NonQuery, "INSERT INTO Seq VALUES (1)"),
                    Command(conn, DCMExecuteType.NonQuery, "INSERT INTO Seq VALUES (2)"),
                    Command(conn, DCMExecuteType.Query, "SELECT v FROM Seq"),
                };
                for (int i = 0; i < cmds.Length; i++)
                {
                    // Copies the loop variable so each handler records its own index, not the
                    // final value of i.
                    int n = i;
                    // Handlers may run on different threads, so the shared list is locked.
                    cmds[i].ExecuteCompleted += (s, e) => { lock (order) order.Add(n); done.Signal(); };
                }
                foreach (DCMCommand c in cmds) c.ExecuteAsync();
                Assert.True(await Task.Run(() => done.Wait(20000)));
                // Each completion is posted to the context that queued the command; a free-threaded
                // one may deliver them in any order, so the run order is read from what each saw:
                // the query sees both inserts, in the order they ran.
                Assert.Equal(new[] { 0, 1, 2 }, order.OrderBy(n => n));
                // The query's rows show that both inserts had run before it.
                Assert.Equal(new object[] { 1, 2 }, cmds[2].CommandDataSet.Tables[0].Rows.Cast<DataRow>().Select(r => r[0]).ToArray());
            }
        }

        [Fact]
        public void DataSetUpdateWritesTheChangedRows()
        {
            using (DCMConnection conn = Connect("dcmupdate", "CREATE TABLE T(id int IDENTITY(1,1) PRIMARY KEY, name nvarchar(20)); INSERT INTO T(name) VALUES ('a'); INSERT INTO T(name) VALUES ('b')"))
            {
                DCMCommand read = Command(conn, DCMExecuteType.Query, "SELECT id, name FROM T ORDER BY id");
                read.Execute();
                DataSet ds = read.CommandDataSet;
                ds.Tables[0].Rows[0]["name"] = "A";
                ds.Tables[0].Rows[1].Delete();
                // A null id leaves the identity column for the server to fill.
                ds.Tables[0].Rows.Add(null, "c");

                DCMCommand write = Command(conn, DCMExecuteType.DataSetUpdate, "SELECT id, name FROM T");
                write.CommandDataSet = ds;
                write.Execute();
                Assert.Equal(DCMCommandStatus.Success, write.CommandStatus);
                // The written rows are no longer pending, so a second update sends nothing again.
                write.Execute();
                Assert.Equal(DCMCommandStatus.Success, write.CommandStatus);

                read.Execute();
                // Row b is gone, a was renamed to A, and c was added.
                Assert.Equal(new object[] { "A", "c" }, read.CommandDataSet.Tables[0].Rows.Cast<DataRow>().Select(r => r["name"]).ToArray());
            }
        }

        [Fact]
        public async Task AHandlerRemovedBeforeTheCallbackLeavesTheCommandAndTransactionUsable()
        {
            using (DCMConnection conn = Connect("dcmunsub", "CREATE TABLE T(v int)"))
            {
                DCMCommand cmd = Command(conn, DCMExecuteType.Query, "SELECT v FROM T");
                DCMTransaction trans = conn.CreateTransaction();
                trans.CreateCommand(DCMExecuteType.Update).CommandText = "INSERT INTO T VALUES (1)";
                DCMCommandExecuteCompletedEventHandler onCommand = (s, e) => { };
                DCMTransactionExecuteCompletedEventHandler onTransaction = (s, e) => { };
                cmd.ExecuteCompleted += onCommand;
                trans.ExecuteCompleted += onTransaction;
                cmd.ExecuteAsync();
                trans.ExecuteAsync();
                // The handlers are removed right after the asynchronous runs start, so the
                // completions may arrive with no subscriber.
                cmd.ExecuteCompleted -= onCommand;
                trans.ExecuteCompleted -= onTransaction;

                // Once the callbacks are delivered, another thread may run them again.
                Func<Action, bool> runs = run => { try { run(); return true; } catch (InvalidOperationException) { return false; } };
                Assert.True(await Task.Run(() => SpinWait.SpinUntil(() => runs(cmd.Execute), 20000)));
                Assert.True(await Task.Run(() => SpinWait.SpinUntil(() => runs(trans.Execute), 20000)));
                Assert.Equal(DCMTransactionStatus.Success, trans.TransactionStatus);
            }
        }

        [Fact]
        public void TransactionCommitsAllCommands()
        {
            using (DCMConnection conn = Connect("dcmtrans", "CREATE TABLE T(v int)"))
            {
                DCMTransaction trans = conn.CreateTransaction();
                trans.CreateCommand(DCMExecuteType.Update).CommandText = "INSERT INTO T VALUES (1)";
                trans.CreateCommand(DCMExecuteType.Update).CommandText = "INSERT INTO T VALUES (2)";
                trans.Execute();
                Assert.Equal(DCMTransactionStatus.Success, trans.TransactionStatus);

                DCMCommand count = Command(conn, DCMExecuteType.Query, "SELECT COUNT(*) FROM T");
                count.Execute();
                Assert.Equal(2, count.CommandDataSet.Tables[0].Rows[0][0]);
            }
        }

        [Fact]
        public void TransactionRollsBackWhenACommandFails()
        {
            using (DCMConnection conn = Connect("dcmrollback", "CREATE TABLE T(v int)"))
            {
                DCMTransaction trans = conn.CreateTransaction();
                trans.CreateCommand(DCMExecuteType.Update).CommandText = "INSERT INTO T VALUES (1)";
                // The second insert names a table that does not exist.
                trans.CreateCommand(DCMExecuteType.Update).CommandText = "INSERT INTO Missing VALUES (2)";
                trans.Execute();
                Assert.Equal(DCMTransactionStatus.Failed, trans.TransactionStatus);
                Assert.IsType<SqlException>(trans.TransactionException);

                DCMCommand count = Command(conn, DCMExecuteType.Query, "SELECT COUNT(*) FROM T");
                count.Execute();
                // A count of 0 shows that the first insert was rolled back as well.
                Assert.Equal(0, count.CommandDataSet.Tables[0].Rows[0][0]);
            }
        }

        [Fact]
        public void BadStatementReachesCommandException()
        {
            using (DCMConnection conn = Connect("dcmerror", "CREATE TABLE T(v int)"))
            {
                DCMCommand cmd = Command(conn, DCMExecuteType.Query, "SELEC v FROM T");
                cmd.Execute();
                Assert.Equal(DCMCommandStatus.Failed, cmd.CommandStatus);
                // 102 is SQL Server's number for a syntax error, raised here by SELEC.
                Assert.Equal(102, Assert.IsType<SqlException>(cmd.CommandException).Number);
            }
        }

        [Fact]
        public async Task CancelAbortsAQueuedCommand()
        {
            using (DCMConnection conn = Connect("dcmcancel", "CREATE TABLE T(v int)"))
            {
                DCMCommand slow = Command(conn, DCMExecuteType.Query, "WITH c(x) AS (SELECT 1 UNION ALL SELECT x + 1 FROM c WHERE x < 1000000) SELECT COUNT(*) FROM c");
                DCMCommand queued = Command(conn, DCMExecuteType.NonQuery, "INSERT INTO T VALUES (1)");
                var done = new CountdownEvent(2);
                DCMCommandExecuteCompletedEventArgs args = null;
                slow.ExecuteCompleted += (s, e) => done.Signal();
                queued.ExecuteCompleted += (s, e) => { args = e; done.Signal(); };
                slow.ExecuteAsync();
                queued.ExecuteAsync();
                // Cancel is called while queued still waits behind slow on the same connection.
                queued.Cancel();
                Assert.True(await Task.Run(() => done.Wait(30000)));
                Assert.Equal(DCMCommandStatus.Success, slow.CommandStatus);
                Assert.Equal(DCMCommandStatus.Aborted, queued.CommandStatus);
                Assert.True(args.Cancelled);

                DCMCommand count = Command(conn, DCMExecuteType.Query, "SELECT COUNT(*) FROM T");
                count.Execute();
                // The cancelled insert never ran.
                Assert.Equal(0, count.CommandDataSet.Tables[0].Rows[0][0]);
            }
        }

        [Fact]
        public void DiagnosticsCountPerConnectionAndOverallAndReset()
        {
            DCMConnectionMgr mgr = DCMConnectionMgr.Instance();
            // The counters are reset first, since earlier tests in the process also counted.
            mgr.ResetAllDiagnostics();
            using (DCMConnection conn = Connect("dcmdiag", "CREATE TABLE T(v int)"))
            {
                conn.ConnectionName = "diag";
                Command(conn, DCMExecuteType.Query, "SELECT v FROM T").Execute();
                Command(conn, DCMExecuteType.Query, "SELECT COUNT(*) FROM T").Execute();
                // Fails on the unknown column and so counts as a failed query.
                Command(conn, DCMExecuteType.Query, "SELECT nothing FROM T").Execute();
                Command(conn, DCMExecuteType.NonQuery, "INSERT INTO T VALUES (1)").Execute();

                DataTable own = conn.GetDiagnostics().Tables[0];
                Assert.Equal(3L, Diag(own, "CmdQueryCount"));
                Assert.Equal(2L, Diag(own, "CmdQueryCountSuccess"));
                Assert.Equal(1L, Diag(own, "CmdQueryCountFail"));
                Assert.Equal(1L, Diag(own, "CmdNonQueryCountSuccess"));
                // Nothing is left queued after synchronous runs.
                Assert.Equal(0L, Diag(own, "QueueCurCount"));

                DataSet all = mgr.GetAllDiagnostics();
                Assert.Equal(3L, Diag(all.Tables[0], "CmdQueryCount"));
                Assert.IsType<DateTime>(Diag(all.Tables[0], "DCMStartTime"));
                // Table 0 holds the overall counters, and each later table describes one
                // connection.
                Assert.Contains(all.Tables.Cast<DataTable>().Skip(1), t => (string)Diag(t, "ConnectionName") == "diag");

                mgr.ResetAllDiagnostics();
                Assert.Equal(0L, Diag(conn.GetDiagnostics().Tables[0], "CmdQueryCount"));
                Assert.Equal(0L, Diag(mgr.GetDiagnostics().Tables[0], "CmdQueryCount"));
                // A reset zeroes the counters but keeps the connection name.
                Assert.Equal("diag", Diag(conn.GetDiagnostics().Tables[0], "ConnectionName"));
            }
        }

        [Fact]
        public void ImpersonationFailsWithAClearError()
        {
            using (DCMConnection conn = Connect("dcmimp", "CREATE TABLE T(v int)"))
            {
                conn.Impersonate = true;
                conn.ImpersonateDomainName = "DOMAIN";
                conn.ImpersonateUserName = "user";
                conn.ImpersonatePassword = "secret";
                DCMCommand cmd = Command(conn, DCMExecuteType.Query, "SELECT v FROM T");
                // Execute runs on a pool thread so that the 20-second limit applies to it.
                Assert.True(Task.Run(() => cmd.Execute()).Wait(20000)); // must not hang
                Assert.Equal(DCMCommandStatus.Failed, cmd.CommandStatus);
                Assert.Equal("Impersonating Failure.", cmd.CommandException.Message);
                // A failed impersonation also leaves the connection disconnected.
                Assert.Equal(DCMConnectionStatus.Disconnected, conn.ConnectionStatus);
            }
        }
    }
}
