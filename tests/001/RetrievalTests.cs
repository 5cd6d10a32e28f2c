/*
 * Checks how retrieval options turn a tag list and a time window into history SQL, and how the
 * returned rows are handled. A FakeServer records every statement in Sql and replies through its
 * Answer delegate. Most tests only read the SQL built by GetProcessDataQueryString, while
 * GetProcessData also runs it and post-processes the view. The assertions fix the clause order:
 * tag list, time bounds, retrieval mode, version, then only the rules that differ from server
 * defaults, with the time zone last.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;
using Xunit;

namespace ElleLix.Tests.HistClient
{
    /// <summary>
    /// Sharing the HistClient collection keeps xUnit from running these tests in parallel with each
    /// other, which matters because the connection state per server name is read through a static
    /// method.
    /// </summary>
    [Collection("HistClient")]
    public class RetrievalTests
    {
        static readonly DateTime Start = new DateTime(2026, 3, 8, 0, 0, 0);
        static readonly DateTime End = new DateTime(2026, 3, 9, 0, 0, 0);

        /// <summary>
        /// Takes alternating name and aaTagType arguments, so an odd count throws
        /// IndexOutOfRangeException and a swapped pair throws InvalidCastException; every tag is
        /// bound to the fake's server.
        /// </summary>
        static ArrayList Tags(FakeServer fake, params object[] nameType)
        {
            ArrayList tags = new ArrayList();
            for (int i = 0; i < nameType.Length; i += 2)
            {
                tags.Add(new aaTag((string)nameType[i], fake.Server) { TypeAsTagType = (aaTagType)nameType[i + 1] });
            }
            return tags;
        }

        /// <summary>
        /// Passes 0 for the slots these tests do not vary, including the slot the moving-average
        /// test sets to 3, so options built here never average; the version is always Latest, hence
        /// wwVersion='Latest' in every expected statement.
        /// </summary>
        static aaRetrievalOptions Options(aaRetrievalSource source, aaRetrievalMode mode, int cycleCount, int resolution,
            aaInterpolationType interpolation, aaTimeStampRules timestampRule, aaQualityRules qualityRule,
            aaStateCalculation stateCalculation = aaStateCalculation.Average, string state = "")
        {
            return new aaRetrievalOptions(source, mode, 0, cycleCount, resolution, interpolation, 0, 0,
                aaRetrievalVersion.Latest, timestampRule, qualityRule, stateCalculation, state, 0, 0, 1000);
        }

        [Fact]
        public void CyclicHistoryQueryRunsOnTheServerWithModeCycleCountAndUtc()
        {
            FakeServer fake = new FakeServer();
            DataView rows = new DataTable().DefaultView;
            fake.Answer = sql => rows;
            aaRetrievalOptions options = Options(aaRetrievalSource.RuntimeHistoryOnly, aaRetrievalMode.CycleCount, 100, 0,
                aaInterpolationType.ServerDefault, aaTimeStampRules.EndTime, aaQualityRules.ServerDefault);

            DataView result = options.GetProcessData(fake.Server, Tags(fake, "Pump.Flow", aaTagType.Analog, "Pump.Run", aaTagType.Discrete), Start, End);

            // The same instance means the server's view was handed back without being replaced.
            Assert.Same(rows, result);
            string sql = Assert.Single(fake.Sql);
            Assert.StartsWith("SELECT aaT=DateTime, aaN=TagName, aaDV=Value,", sql);
            // CycleCount mode is sent as 'Cyclic' with wwCycleCount=100, the End rule as 'End',
            // and the default quality rule is left out.
            Assert.EndsWith("aaS=0\n  FROM History\n    WHERE TagName IN ('Pump.Flow','Pump.Run') AND DateTime>='20260308 00:00:00.000' AND DateTime<='20260309 00:00:00.000'" +
                            " AND wwRetrievalMode='Cyclic' AND wwVersion='Latest' AND wwCycleCount=100 AND wwTimeStampRule='End' AND wwTimeZone='UTC'",
                            sql);
            // Runtime history only: no manual history tables.
            Assert.DoesNotContain("Manual", sql);
        }

        [Fact]
        public void AMovingAverageLeadsInByTheResolutionAndLeavesRowsWithoutValue()
        {
            FakeServer fake = new FakeServer();
            DataTable rows = new DataTable();
            rows.Columns.Add(aaRetrievalOptions.TagNameColumn, typeof(string));
            rows.Columns.Add(aaRetrievalOptions.DoubleValueColumn, typeof(double));
            // One tag with the values 1, 2, 3, a missing value and 7.
            foreach (object value in new object[] { 1.0, 2.0, 3.0, DBNull.Value, 7.0 }) rows.Rows.Add("T1", value);
            fake.Answer = sql => rows.DefaultView;
            // A moving average over 3 values, with a one minute resolution and no cycle count.
            aaRetrievalOptions options = new aaRetrievalOptions(aaRetrievalSource.RuntimeHistoryOnly, aaRetrievalMode.Cyclic, 0, 0, 60000,
                aaInterpolationType.ServerDefault, 0, 0, aaRetrievalVersion.Latest, aaTimeStampRules.ServerDefault,
                aaQualityRules.ServerDefault, aaStateCalculation.Average, "", 0, 3, 1000);

            DataView result = options.GetProcessData(fake.Server, Tags(fake, "T1", aaTagType.Analog), Start, End);

            // Averaging three values at one minute needs two earlier samples, so the start moves
            // back 2 × 60000 ms, from midnight to 23:58 the day before.
            Assert.Contains("DateTime>='20260307 23:58:00.000'", Assert.Single(fake.Sql));
            // The first two rows only feed the window: the row of 3 gets (1+2+3)/3 = 2, the null
            // row stays DBNull, and the row of 7 gets (2+3+7)/3 = 4, so a missing value is skipped
            // by the window.
            Assert.Equal(new object[] { 2.0, DBNull.Value, 4.0 }, result.Cast<DataRowView>().Select(r => r[aaRetrievalOptions.DoubleValueColumn]));
        }

        [Fact]
        public void ResolutionReplacesTheCycleCountAndRulesAreSentByTheirServerNames()
        {
            FakeServer fake = new FakeServer();
            aaRetrievalOptions options = Options(aaRetrievalSource.RuntimeHistoryOnly, aaRetrievalMode.Interpolated, 100, 60000,
                aaInterpolationType.Interpolated, aaTimeStampRules.Start, aaQualityRules.Normal);
            ArrayList average;

            string sql = options.GetProcessDataQueryString(fake.Server, Tags(fake, "T1", aaTagType.Analog), Start, End, out average);

            // A resolution of 60000 displaces the cycle count of 100; Interpolated is sent as
            // 'Linear' and Normal quality as 'Good'.
            Assert.EndsWith(" AND wwRetrievalMode='Interpolated' AND wwVersion='Latest' AND wwResolution=60000" +
                            " AND wwInterpolationType='Linear' AND wwTimeStampRule='Start' AND wwQualityRule='Good' AND wwTimeZone='UTC'", sql);

            // Server defaults are left to the server.
            sql = Options(aaRetrievalSource.RuntimeHistoryOnly, aaRetrievalMode.BestFit, 100, 0, aaInterpolationType.Undefined,
                          aaTimeStampRules.ServerDefault, aaQualityRules.ServerDefault)
                .GetProcessDataQueryString(fake.Server, Tags(fake, "T1", aaTagType.Analog), Start, End, out average);
            // Undefined interpolation and both default rules add nothing, so the time zone
            // directly follows the cycle count.
            Assert.EndsWith(" AND wwRetrievalMode='BestFit' AND wwVersion='Latest' AND wwCycleCount=100 AND wwTimeZone='UTC'", sql);
        }

        [Fact]
        public void ValueStateQueriesSendTheirModeStateCalculationAndState()
        {
            FakeServer fake = new FakeServer();
            ArrayList average;
            string sql = Options(aaRetrievalSource.RuntimeHistoryOnly, aaRetrievalMode.RoundTrip, 10, 0, aaInterpolationType.ServerDefault,
                                 aaTimeStampRules.ServerDefault, aaQualityRules.Optimistic, aaStateCalculation.AverageContained, "O'K")
                .GetProcessDataQueryString(fake.Server, Tags(fake, "Valve", aaTagType.Discrete), Start, End, out average);

            // For a discrete tag in RoundTrip mode, aaDV is taken from StateTime instead of Value.
            Assert.StartsWith("SELECT aaT=DateTime, aaN=TagName, aaDV=StateTime,", sql);
            // The state is quoted with its apostrophe doubled and wrapped in convert(SQL_VARIANT,
            // ...), between the state calculation and the quality rule.
            Assert.EndsWith(" AND wwRetrievalMode='RoundTrip' AND wwVersion='Latest' AND wwCycleCount=10 AND wwStateCalc='AvgContained'" +
                            " AND vValue = convert(SQL_VARIANT, 'O''K') AND wwQualityRule='Optimistic' AND wwTimeZone='UTC'", sql);
        }

        [Fact]
        public void ServersBeforeVersion9GetARowCount()
        {
            FakeServer fake = new FakeServer { Version9 = false, Version10Pt2 = false };
            ArrayList average;
            string sql = Options(aaRetrievalSource.RuntimeHistoryOnly, aaRetrievalMode.Cyclic, 50, 0, aaInterpolationType.ServerDefault,
                                 aaTimeStampRules.End, aaQualityRules.ServerDefault)
                .GetProcessDataQueryString(fake.Server, Tags(fake, "T1", aaTagType.Analog), Start, End, out average);

            // With both version flags cleared, the same 50 is sent as wwRowCount instead of
            // wwCycleCount.
            Assert.EndsWith(" AND wwRetrievalMode='Cyclic' AND wwVersion='Latest' AND wwRowCount=50 AND wwTimeZone='UTC'", sql);
        }

        [Fact]
        public void ManualHistoryIsReadPerOffsetOfTheServersTimeZone()
        {
            // 2026-03-08 07:00 UTC: daylight saving time starts in the server's zone.
            FakeServer fake = new FakeServer { Zone = new aaTimeZoneList().GetTimeZoneByRegistryName("Eastern Standard Time") };
            ArrayList average;
            string sql = Options(aaRetrievalSource.Both, aaRetrievalMode.Delta, 0, 0, aaInterpolationType.ServerDefault,
                                 aaTimeStampRules.ServerDefault, aaQualityRules.ServerDefault)
                .GetProcessDataQueryString(fake.Server, Tags(fake, "Lab", aaTagType.Analog), Start, End, out average);

            // The runtime part stays in UTC; each manual part turns local times back into UTC by
            // adding the negated offset in minutes, 300 before the switch and 240 after it.
            Assert.Contains(" AND wwRetrievalMode='Delta' AND wwVersion='Latest' AND wwTimeZone='UTC' UNION SELECT aaT=Dateadd(mi, 300, DateTime),", sql);
            // Before the switch: midnight UTC minus 5 hours is 19:00 local the day before, up to
            // 07:00 UTC, which is 02:00 local standard time.
            Assert.Contains("FROM ManualAnalogHistory WHERE TagName IN ('Lab') AND DateTime>='20260307 19:00:00.000' AND DateTime<='20260308 02:00:00.000'" +
                            " UNION SELECT aaT=Dateadd(mi, 240, DateTime),", sql);
            // After the switch: 03:00 local daylight time up to midnight UTC minus 4 hours, which
            // is 20:00 local; the whole union is sorted by aaT.
            Assert.EndsWith("FROM ManualAnalogHistory WHERE TagName IN ('Lab') AND DateTime>='20260308 03:00:00.000' AND DateTime<='20260308 20:00:00.000' ORDER BY aaT", sql);
            Assert.Equal(2, Regex.Matches(sql, "ManualAnalogHistory").Count);
        }

        [Fact]
        public void AFailedQueryGivesNoViewAndIsLoggedOncePerServer()
        {
            FakeServer fake = new FakeServer();
            fake.Answer = sql => new InvalidOperationException("connection lost");
            aaRetrievalOptions options = Options(aaRetrievalSource.RuntimeHistoryOnly, aaRetrievalMode.Cyclic, 100, 0,
                aaInterpolationType.ServerDefault, aaTimeStampRules.End, aaQualityRules.ServerDefault);

            // A failing query yields null rather than an exception, and ReadConnectionState then
            // reports true for the server named hist1.
            Assert.Null(options.GetProcessData(fake.Server, Tags(fake, "T1", aaTagType.Analog), Start, End));
            Assert.True(aaRetrievalOptions.ReadConnectionState("hist1"));

            fake.Answer = sql => new DataTable().DefaultView;
            // A later success on the same server sets that state back to false.
            Assert.NotNull(options.GetProcessData(fake.Server, Tags(fake, "T1", aaTagType.Analog), Start, End));
            Assert.False(aaRetrievalOptions.ReadConnectionState("hist1"));
            Assert.Throws<ArgumentNullException>(() => options.GetProcessData(fake.Server, null, Start, End));
        }
    }
}
