/*
 * Runs the historian client's SQL data provider against a live SQL Server supplied by the
 * collection's fixture, logging in with SQL Server authentication. Each test first sets up its own
 * database content through the fixture's Exec. It then checks synchronous queries, the Completed
 * events of async requests, connection tests, a null result for a failed query, and historian
 * retrieval over a time range. Each test builds a new provider and disposes it with using.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;
using Xunit;

namespace ElleLix.Tests.SqlDataProvider
{
    /// <summary>
    /// The SqlServerFixture passed to the constructor comes from the "DCM" collection, whose tests
    /// run one after another.
    /// </summary>
    [Collection("DCM")]
    public class SqlDataProviderTests
    {
        private readonly SqlServerFixture m_sql;

        public SqlDataProviderTests(SqlServerFixture sql)
        {
            m_sql = sql;
        }

        /// <summary>
        /// Builds a provider for one database, with the fixture's server and a SQL login.
        /// </summary>
        private aaSQLDataProvider Provider(string database)
        {
            return new aaSQLDataProvider
            {
                ServerName = m_sql.Server,
                DBName = database,
                IntegratedSecurity = false,
                UserName = "sa",
                Password = "sa",
                LoginTimeout = 10,
                QueryTimeout = 30,
            };
        }

        [Fact]
        public void GetSQLDataSetReturnsTheRows()
        {
            // Each test works in its own database, so the tables don't collide.
            m_sql.Exec("sqlprov", "CREATE TABLE Alarms(id int, tag nvarchar(50)); INSERT INTO Alarms VALUES (1, 'T1'); INSERT INTO Alarms VALUES (2, 'T2'); INSERT INTO Alarms VALUES (3, 'T3')");
            using (aaSQLDataProvider provider = Provider("sqlprov"))
            {
                DataSet ds = provider.GetSQLDataSet("SELECT TOP 2 tag FROM Alarms ORDER BY id DESC");
                // TOP 2 in descending id order gives T3, then T2.
                Assert.Equal(new object[] { "T3", "T2" }, new[] { ds.Tables[0].Rows[0][0], ds.Tables[0].Rows[1][0] });
                Assert.Equal(2, ds.Tables[0].Rows.Count);
            }
        }

        [Fact]
        public async Task GetSQLDataSetAsyncRaisesCompleted()
        {
            m_sql.Exec("sqlprovasync", "CREATE TABLE T(v int); INSERT INTO T VALUES (42)");
            using (aaSQLDataProvider provider = Provider("sqlprovasync"))
            {
                var done = new ManualResetEventSlim();
                DataSet result = null;
                int completions = 0;
                // The handler runs on another thread, so the count is raised with Interlocked and
                // the wait is released through the event.
                provider.GetSQLDataSetCompleted += (s, e) => { result = e.DataSet; Interlocked.Increment(ref completions); done.Set(); };
                provider.GetSQLDataSetAsync("SELECT v FROM T");
                // The wait runs on a pool thread so the test doesn't block, with a limit of 20
                // seconds.
                Assert.True(await Task.Run(() => done.Wait(20000)));
                Assert.Equal(42, result.Tables[0].Rows[0][0]);

                // Each request completes once, however many were made before.
                done.Reset();
                provider.GetSQLDataSetAsync("SELECT v FROM T");
                Assert.True(await Task.Run(() => done.Wait(20000)));
                Assert.Equal(2, completions);
            }
        }

        [Fact]
        public void TestConnectionFindsOnlyAnExistingDatabase()
        {
            m_sql.Exec("sqlprovtest", "CREATE TABLE T(v int)");
            using (aaSQLDataProvider provider = Provider("sqlprovtest"))
            {
                Assert.True(provider.TestConnection());
                // the pooled connection went to master for the test and comes back reset
                Assert.NotNull(provider.GetSQLDataSet("SELECT v FROM T"));
            }
            // A database that doesn't exist, or no database name at all, makes the test fail.
            using (aaSQLDataProvider provider = Provider("nosuchdb"))
                Assert.False(provider.TestConnection());
            using (aaSQLDataProvider provider = Provider(null))
                Assert.False(provider.TestConnection());
        }

        [Fact]
        public void AFailingQueryGivesNoDataSet()
        {
            m_sql.Exec("sqlproverr", "CREATE TABLE T(v int)");
            using (aaSQLDataProvider provider = Provider("sqlproverr"))
                Assert.Null(provider.GetSQLDataSet("SELECT v FROM Missing"));
        }

        [Fact]
        public async Task GetHistorianReturnsTheTagsValuesInTheRange()
        {
            // Two rows fall on the first day and one falls a day later.
            m_sql.Exec("Runtime", "INSERT INTO Tag (TagName, TagType) VALUES ('Prov.Level', 1);" +
                "INSERT INTO History (DateTime, TagName, Value, vValue, Quality, QualityDetail, OPCQuality) VALUES " +
                "('20260308 10:00:00', 'Prov.Level', 1.5, 1.5, 0, 192, 192), ('20260308 11:00:00', 'Prov.Level', 2.5, 2.5, 0, 192, 192), " +
                "('20260309 11:00:00', 'Prov.Level', 9, 9, 0, 192, 192)");
            var options = new aaRetrievalOptions(aaRetrievalSource.RuntimeHistoryOnly, aaRetrievalMode.Delta, 0, 100, 0,
                aaInterpolationType.ServerDefault, 0, 0, aaRetrievalVersion.Latest, aaTimeStampRules.ServerDefault,
                aaQualityRules.ServerDefault, aaStateCalculation.Average, "", 0, 0, 1000);
            // Takes the local UTC offset away from midnight. With an offset of +60 minutes, start
            // falls at 23:00 of the day before.
            DateTime start = new DateTime(2026, 3, 8).AddMinutes(-TimeZoneInfo.Local.GetUtcOffset(new DateTime(2026, 3, 8)).TotalMinutes);
            var tags = new ArrayList { new aaTag("Prov.Level", null) { TypeAsTagType = aaTagType.Analog } };
            using (aaSQLDataProvider provider = Provider("Runtime"))
            {
                DataSet ds = provider.GetHistorian(tags, options, start, start.AddDays(1));
                // aaDV holds the values and aaN the tag name. The first day's range gives 1.5 and
                // 2.5 but not 9.
                Assert.Equal(new[] { 1.5, 2.5 }, ds.Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r["aaDV"])).ToArray());
                Assert.All(ds.Tables[0].Rows.Cast<DataRow>(), r => Assert.Equal("Prov.Level", r["aaN"]));

                // A second request made before the first completes: each result comes with its own request's id.
                var last = new System.Collections.Concurrent.ConcurrentDictionary<int, double>();
                var both = new CountdownEvent(2);
                provider.GetHistorianCompleted += (s, e) =>
                {
                    last[e.RequestId] = Convert.ToDouble(e.DataSet.Tables[0].Rows.Cast<DataRow>().Last()["aaDV"]);
                    both.Signal();
                };
                // Request 1 covers the first day and request 2 the next one, so their last values
                // are 2.5 and 9.
                provider.GetHistorianAsync(1, tags, options, start, start.AddDays(1));
                provider.GetHistorianAsync(2, tags, options, start.AddDays(1), start.AddDays(2));
                Assert.True(await Task.Run(() => both.Wait(20000)));
                Assert.Equal(2.5, last[1]);
                Assert.Equal(9.0, last[2]);
            }
        }
    }
}
