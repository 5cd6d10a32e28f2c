using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using ArchestrA.Engine;
using DCMDiagnosticsRuntimeServer;
using ElleLix.Core;
using ElleLix.Database.ConnectionManager;
using Xunit;

namespace ElleLix.Tests.DCMDiagnostics
{
    /// <summary>The DCM diagnostics object run by the engine stand-in over its attribute store; it
    /// reads and resets the DCM's process-wide counters.</summary>
    [Collection("DCM")]
    public class DCMDiagnosticsRuntimeTests
    {
        private readonly SqlServerFixture sql;

        public DCMDiagnosticsRuntimeTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        private const string ObjectXml =
            "<object tagname='DCMDiagnostics_001' primitive='100'>" +
            "<attribute id='101' type='Integer'>0</attribute>" +
            "<attribute id='103' type='Integer'>5000</attribute>" +
            "<attribute id='104' type='Time' />" +
            "</object>";

        private static RuntimeEngine Started()
        {
            var engine = new RuntimeEngine(typeof(DCMDiagnosticsRuntime), EngineStore.Parse(ObjectXml));
            engine.Start();
            return engine;
        }

        private static string Value(RuntimeEngine engine, string name) => engine.Store.Get(engine.Store.Find(name)).GetString();

        private static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 10000, "timed out");
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void PublishesGlobalAndSelectedConnectionDiagnosticsOnItsTimer()
        {
            DCMConnectionMgr manager = DCMConnectionMgr.Instance();
            DCMConnection connection = manager.CreateConnection(DCMProviderType.SqlServer_MSDASQL, "Data Source=127.0.0.1,1;User ID=u;Password=p");
            try
            {
                RuntimeEngine engine = Started();
                WaitFor(() => Value(engine, "Global_DCMVersion") != "");

                DataSet expected = manager.GetAllDiagnostics();
                Assert.Equal((expected.Tables.Count - 1).ToString(), Value(engine, "CurrentConnectionCount"));
                DataRow version = expected.Tables[0].Rows.Cast<DataRow>().First(r => (string)r[0] == "DCMVersion");
                Assert.Equal((string)version[1], Value(engine, "Global_DCMVersion"));
                DataRow name = expected.Tables[1].Rows.Cast<DataRow>().First(r => (string)r[0] == "ConnectionName");
                Assert.Equal((string)name[1], Value(engine, "Connection_ConnectionName"));
                engine.Stop();
            }
            finally
            {
                connection.Dispose();
            }
        }

        [Fact]
        public void RejectsAnIndexOutsideTheConnectionsAndAPeriodUnder5000()
        {
            RuntimeEngine engine = Started();
            WaitFor(() => Value(engine, "CurrentConnectionCount") != "");
            int count = int.Parse(Value(engine, "CurrentConnectionCount"));

            EngineWrite index = engine.Write("CurrentConnectionIndex", count.ToString());
            Assert.Equal(MxStatusCategory.MxCategoryOperationalError, index.Result.Category);
            Assert.Equal(0, index.Result.success);
            Assert.Equal(23001, index.Result.detail);
            Assert.Equal("0", Value(engine, "CurrentConnectionIndex"));
            Assert.Equal(MxStatusCategory.MxCategoryOperationalError, engine.Write("CurrentConnectionIndex", "-1").Result.Category);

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
            sql.Exec("dcmdiag", "CREATE TABLE Items(id int)");
            using (DCMConnection connection = manager.CreateConnection(DCMProviderType.SqlClient, sql.ConnectionString("dcmdiag")))
            {
                DCMCommand query = connection.CreateCommand(DCMExecuteType.Query);
                query.CommandText = "SELECT id FROM Items";
                query.Execute();
                Assert.NotEqual(0L, (long)Global(manager, "CmdQueryCount"));

                RuntimeEngine engine = Started();
                Assert.Equal(MxStatusCategory.MxCategoryOk, engine.Write("ResetCmd", "true").Result.Category);
                Assert.Equal(0L, (long)Global(manager, "CmdQueryCount"));
                engine.Stop();
            }
        }

        private static object Global(DCMConnectionMgr manager, string name) =>
            manager.GetAllDiagnostics().Tables[0].Rows.Cast<DataRow>().First(r => (string)r[0] == name)[1];
    }
}
