/*
 * Runs the DCM diagnostics object inside a runtime engine built from an inline attribute store. It
 * checks what the object publishes from the one process-wide DCM connection manager: global
 * values, the connection count and the details of a connection chosen by index, plus range checks
 * on writes and the reset command. Sharing the DCM collection keeps xUnit from running these tests
 * in parallel with one another while they read and reset the manager's counters. Started builds
 * and starts the object, Value reads attributes by name, and WaitFor polls until the object has
 * published.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using ArchestrA.Engine;
using DCMDiagnosticsRuntimeServer;
using ElleLix.Core;
using ElleLix.Database.ConnectionManager;
using SQLDataRuntimeServer;
using Xunit;

namespace ElleLix.Tests.DCMDiagnostics
{
    /// <summary>The DCM diagnostics object run by the engine stand-in over its attribute store; it
    /// reads and resets the DCM's process-wide counters.</summary>
    [Collection("DCM")]
    public class DCMDiagnosticsRuntimeTests
    {
        /// <summary>
        /// Injected by xUnit for the DCM collection; it supplies the server name and per-database
        /// connection strings, and it runs the setup SQL.
        /// </summary>
        private readonly SqlServerFixture sql;

        public DCMDiagnosticsRuntimeTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        /// <summary>
        /// The store is parsed anew on each Started call, so every test starts from the same
        /// values; the period test reads 5000 back after a refused write.
        /// </summary>
        private const string ObjectXml =
            "<object tagname='DCMDiagnostics_001' primitive='100'>" +
            "<attribute id='101' type='Integer'>0</attribute>" +
            "<attribute id='103' type='Integer'>5000</attribute>" +
            "<attribute id='104' type='Time' />" +
            "</object>";

        /// <summary>
        /// Each call builds a new engine over a freshly parsed store and starts it, and the caller
        /// is left to call Stop.
        /// </summary>
        private static RuntimeEngine Started()
        {
            var engine = new RuntimeEngine(typeof(DCMDiagnosticsRuntime), EngineStore.Parse(ObjectXml));
            engine.Start();
            return engine;
        }

        /// <summary>
        /// Finds the attribute by name and then reads it as text; the WaitFor loops treat an empty
        /// string as not yet published.
        /// </summary>
        private static string Value(RuntimeEngine engine, string name) => engine.Store.Get(engine.Store.Find(name)).GetString();

        /// <summary>
        /// Polls every 20 ms and fails the test after 10 s, because values the object publishes may
        /// still be empty straight after Start.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 10000, "timed out");
                Thread.Sleep(20);
            }
        }

        /// <summary>A SQLData object (042) that connects to its own database at startup.</summary>
        private string SqlDataXml() =>
            "<object tagname='SQLData_019' primitive='100'>" +
            "<attribute id='100' type='String'>SQLData019</attribute>" +
            "<attribute id='101' type='String'>Batches</attribute>" +
            "<attribute id='102' type='String'>" + sql.Server + "</attribute>" +
            "<attribute id='103' type='String'>&lt;TABLE&gt;&lt;FIELD fieldname='BatchID' fieldtype='Integer' primary='1' access='1' tag='---' /&gt;&lt;/TABLE&gt;</attribute>" +
            "<attribute id='105' type='String' /><attribute id='107' type='String' />" +
            "<attribute id='114' type='Integer'>10000</attribute>" +
            "<attribute id='130' type='String'>pw</attribute><attribute id='131' type='String'>sqldata</attribute>" +
            "<attribute id='134' type='String' /><attribute id='135' type='String' />" +
            "<attribute id='136' type='Boolean' sethandler='false'>false</attribute>" +
            "<attribute id='140' type='String'>BatchID</attribute>" +
            "<attribute id='143' type='Enum' sethandler='false'>3</attribute>" +
            "<attribute id='150' type='Boolean'>true</attribute>" +
            "<attribute id='168' type='Status' array='true' />" +
            "<attribute id='170' type='Integer'>15</attribute><attribute id='171' type='Integer'>5</attribute>" +
            "<attribute id='172' type='Integer'>30</attribute><attribute id='173' type='Integer'>100</attribute>" +
            "</object>";

        [Fact]
        public void PublishesGlobalDiagnosticsAndTheConnectionOfAnObjectBesideIt()
        {
            DCMConnectionMgr manager = DCMConnectionMgr.Instance();
            // The SQLData object is started first, so its connection exists when the diagnostics
            // object counts the connections.
            var sqlData = new RuntimeEngine(typeof(SQLDataRuntime), EngineStore.Parse(SqlDataXml()));
            sqlData.Start();
            try
            {
                RuntimeEngine engine = Started();
                WaitFor(() => Value(engine, "Global_DCMVersion") != "");

                DataSet expected = manager.GetAllDiagnostics();
                // The manager's dataset holds one global table followed by one table per
                // connection, so the count is Tables.Count - 1; for example, 3 tables mean 2
                // connections.
                Assert.Equal((expected.Tables.Count - 1).ToString(), Value(engine, "CurrentConnectionCount"));
                // In the global rows, column 0 holds a name and column 1 its value; the DCMVersion
                // value must match what the object publishes.
                DataRow version = expected.Tables[0].Rows.Cast<DataRow>().First(r => (string)r[0] == "DCMVersion");
                Assert.Equal((string)version[1], Value(engine, "Global_DCMVersion"));
                // the object's connection is the newest, named after the object
                Assert.Equal(MxStatusCategory.MxCategoryOk, engine.Write("CurrentConnectionIndex", (expected.Tables.Count - 2).ToString()).Result.Category);
                // Tables.Count - 2 is the zero-based index of the newest connection (index 1 when
                // there are 3 tables), and selecting that index publishes the connection's name.
                Assert.Equal("SQLData_019", Value(engine, "Connection_ConnectionName"));
                engine.Stop();
            }
            finally
            {
                // The SQLData engine is stopped in finally, while the diagnostics engine is
                // stopped only on the path where the assertions pass.
                sqlData.Stop();
            }
        }

        [Fact]
        public void RejectsAnIndexOutsideTheConnectionsAndAPeriodUnder5000()
        {
            RuntimeEngine engine = Started();
            // Waits for the count so that the bound tested below is the live connection count.
            WaitFor(() => Value(engine, "CurrentConnectionCount") != "");
            int count = int.Parse(Value(engine, "CurrentConnectionCount"));

            // An index equal to the count is one past the last valid index: the write is refused
            // with detail 23001, success stays 0 and the attribute keeps 0.
            EngineWrite index = engine.Write("CurrentConnectionIndex", count.ToString());
            Assert.Equal(MxStatusCategory.MxCategoryOperationalError, index.Result.Category);
            Assert.Equal(0, index.Result.success);
            Assert.Equal(23001, index.Result.detail);
            Assert.Equal("0", Value(engine, "CurrentConnectionIndex"));
            // A negative index is refused as well.
            Assert.Equal(MxStatusCategory.MxCategoryOperationalError, engine.Write("CurrentConnectionIndex", "-1").Result.Category);

            // A period below 5000 is refused with detail 23000 and the old 5000 stays, while 6000
            // is accepted and read back.
            EngineWrite period = engine.Write("QueryPeriod", "4999");
            Assert.Equal(23000, period.Result.detail);
            Assert.Equal("5000", Value(engine, "QueryPeriod"));
            Assert.Equal(MxStatusCategory.MxCategoryOk, engine.Write("QueryPeriod", "6000").Result.Category);
            Assert.Equal("6000", Value(engine, "QueryPeriod"));
            engine.Stop();
        }

        [Fact]
        public void ResetCmdResetsTheManagersCounters()
        {
            DCMConnectionMgr manager = DCMConnectionMgr.Instance();
            // Runs one query through a fresh connection, so the manager's CmdQueryCount is above
            // zero before the reset.
            sql.Exec("dcmdiag", "CREATE TABLE Items(id int)");
            using (DCMConnection connection = manager.CreateConnection(DCMProviderType.SqlClient, sql.ConnectionString("dcmdiag")))
            {
                DCMCommand query = connection.CreateCommand(DCMExecuteType.Query);
                query.CommandText = "SELECT id FROM Items";
                query.Execute();
                Assert.NotEqual(0L, (long)Global(manager, "CmdQueryCount"));

                RuntimeEngine engine = Started();
                // Writing true to ResetCmd clears the manager-wide counter; this is read straight
                // from the manager, not through the object.
                Assert.Equal(MxStatusCategory.MxCategoryOk, engine.Write("ResetCmd", "true").Result.Category);
                Assert.Equal(0L, (long)Global(manager, "CmdQueryCount"));
                engine.Stop();
            }
        }

        /// <summary>
        /// Looks up a global diagnostic by name in the first table's rows (column 0 holds names,
        /// column 1 values); First throws if the name is absent.
        /// </summary>
        private static object Global(DCMConnectionMgr manager, string name) =>
            manager.GetAllDiagnostics().Tables[0].Rows.Cast<DataRow>().First(r => (string)r[0] == name)[1];
    }
}
