/*
 * Each test seeds AlarmEventHistory rows at chosen ages through the class fixture, then starts an
 * AlarmGridHost in history-query mode and waits until the grid shows the expected rows.
 */
using System;
using System.Globalization;
using System.Linq;
using ElleLix.AlarmGrid.Common.Constants;
using Xunit;

namespace ElleLix.Tests.AlarmGrid
{
    /// <summary>The alarm grid in its history mode, reading the alarm database (WWAlmDb) of the SQL
    /// Server stand-in through the SQL data provider.</summary>
    [Collection("AlarmGrid")]
    public class AlarmGridHistoryTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture m_sql;

        public AlarmGridHistoryTests(SqlServerFixture sql)
        {
            m_sql = sql;
        }

        /// <summary>
        /// Every time column gets the same UTC stamp, hoursAgo hours back, written in the invariant
        /// yyyy-MM-dd HH:mm:ss form.
        /// </summary>
        private void Seed(string tag, string cls, string group, int priority, double hoursAgo)
        {
            string utc = DateTime.UtcNow.AddHours(-hoursAgo).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            m_sql.Exec("WWAlmDb", "INSERT INTO AlarmEventHistory (AlarmID, UTCTime, TimeLCT, TimeLCTOAT, TimeOAT, TagName, [Group], Provider, Node, Class, Type, State, Priority, Value, [Limit]) VALUES ('"
                + Guid.NewGuid() + "', '" + utc + "', '" + utc + "', '" + utc + "', '" + utc + "', '" + tag + "', '" + group + "', 'Plant', 'vm', '" + cls + "', 'Hi', 'UNACK_ALM', " + priority + ", '1', '0')");
        }

        [Fact]
        public void HistoryModeReadsTheAlarmDatabaseWithinTheTimeRange()
        {
            // The grid creates its view on first connect.
            m_sql.Exec("WWAlmDb", "DROP VIEW IF EXISTS v_NewAlarmEventHistoryInternal");
            // The 48-hour-old row lies outside the time range, and the EVENT-class row is not
            // counted either. That leaves Tank1.Level and Boiler.Temp as the two expected rows.
            Seed("Old.Tag", "VALUE", "Area1", 100, 48);
            Seed("Tank1.Level", "VALUE", "Area1", 100, 0.2);
            Seed("Boiler.Temp", "VALUE", "Area2", 250, 0.1);
            Seed("Op.Event", "EVENT", "Area1", 100, 0.1);
            // An alarm without user values is shown like the others.
            m_sql.Exec("WWAlmDb", "UPDATE AlarmEventHistory SET User1 = NULL, User2 = NULL WHERE TagName = 'Tank1.Level'");
            using (var host = new AlarmGridHost(g =>
            {
                g.ClientMode = (int)ClientMode.HistoryQuery;
                g.Database.ServerName = m_sql.Server;
                g.Database.Name = "WWAlmDb";
                g.Database.Authentication = "SQL Server";
                g.Database.UserID = "sa";
                g.Database.Password = "sa";
            }))
            {
                // The message lists the rows actually seen if the wait fails.
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 2), string.Join(",", host.Rows()));
                Assert.Equal(new[] { "Boiler.Temp", "Tank1.Level" }, host.Rows().Select(r => r.Split(':')[0]).OrderBy(n => n));
            }
        }
    }
}
