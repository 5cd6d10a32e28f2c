/*
 * xUnit tests for the history-client controls, run in the "HistData" collection so they share one
 * HistoryServerFixture. They cover the time-range picker and its zone conversion, the duration
 * box's parsing and keyboard editing, pen-style XML, the database-objects script from a
 * notification, the connection form with an unreachable server, and the report runner. Tests that
 * need focus or window handles show a real Form first. They then drive the control's private key
 * handlers through reflection, so each keystroke arrives as it would from the combo box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.UI;
using ElleLix.HistClient.Util;
using ElleLix.Tests.HistData;
using Xunit;

namespace ElleLix.Tests.HistClientUI
{
    /// <summary>The history-client controls of part 005.</summary>
    [Collection("HistData")]
    public class HistClientUITests
    {
        private readonly HistoryServerFixture m_fx;

        /// <summary>
        /// xUnit passes the collection's shared fixture in through this constructor.
        /// </summary>
        public HistClientUITests(HistoryServerFixture fx)
        {
            m_fx = fx;
        }

        [Fact]
        public void TimeRangePickerComputesRangesFromTheirCodes()
        {
            // The alarm grid stores and casts the codes: 6 is the last hour, 18 five minutes, and
            // the range codes run from the custom range to the current business week.
            Assert.Equal(6, (int)aaTimeRangeEnumeration.LastHour);
            Assert.Equal(18, (int)aaTimeRangeEnumeration.FiveMinutes);
            Assert.True(aaTimeRangeEnumeration.aaCustomRange < aaTimeRangeEnumeration.LastYear
                && aaTimeRangeEnumeration.LastYear < aaTimeRangeEnumeration.aaCurrentBusinessWeek);

            using (aaTimeRangePicker picker = new aaTimeRangePicker())
            {
                // A fixed end time keeps every expected start and end independent of the clock.
                DateTime end = new DateTime(2026, 3, 8, 10, 0, 0);
                picker.SetAbsoluteDateMode();
                // The five-hour span is overridden by the LastHour code: the test expects a
                // one-hour duration (3600000 ms) ending at the given end time.
                Assert.True(picker.SetStartAndEndTimes(end.AddHours(-5), end, (int)aaTimeRangeEnumeration.LastHour));
                Assert.Equal(3600000L, picker.DurationMS);
                Assert.Equal(end, picker.EndDate);

                // Changing the range code keeps the end time and moves the start back, here to end
                // minus five minutes.
                picker.TimeDuration = aaTimeRangeEnumeration.FiveMinutes;
                Assert.Equal(end.AddMinutes(-5), picker.StartDate);

                // 90000 ms is 90 seconds, which has no predefined code, so the range becomes
                // Custom and the start moves back 90 seconds from the end.
                picker.DurationMS = 90000;
                Assert.Equal(aaTimeRangeEnumeration.Custom, picker.TimeDuration);
                Assert.Equal(end.AddSeconds(-90), picker.StartDate);

                // A start after the end is refused, and so is an unknown range code such as 999.
                Assert.False(picker.SetStartAndEndTimes(end, end.AddHours(-1), 0));
                Assert.False(picker.SetStartAndEndTimes(end.AddHours(-1), end, 999));
            }
        }

        [Fact]
        public void TimeRangePickerTakesCalendarRangesInItsTimeZone()
        {
            aaTimeZoneList zones = new aaTimeZoneList();
            aaTimeZone tokyo = zones.GetTimeZoneByRegistryName("Tokyo Standard Time");
            aaTimeZone eastern = zones.GetTimeZoneByRegistryName("Eastern Standard Time");
            using (aaTimeRangePicker picker = new aaTimeRangePicker())
            {
                picker.TimeZone = tokyo;
                // Yesterday is worked out on Tokyo's calendar: it starts at midnight one day
                // before today there and ends at today's midnight.
                picker.TimeDuration = aaTimeRangeEnumeration.Yesterday;
                DateTime tokyoToday = tokyo.FromUtc(DateTime.UtcNow).Date;
                Assert.Equal(tokyoToday.AddDays(-1), picker.StartDate);
                Assert.Equal(tokyoToday, picker.EndDate);
                Assert.Equal(tokyo.ToUtc(tokyoToday), picker.EndDateUtc);

                // Another zone shows the same instants.
                DateTime startUtc = picker.StartDateUtc;
                // Switching zones keeps the UTC instants and only converts the shown local times.
                picker.TimeZone = eastern;
                Assert.Equal(startUtc, picker.StartDateUtc);
                Assert.Equal(eastern.FromUtc(startUtc), picker.StartDate);
                Assert.Equal(TimeSpan.FromDays(1), picker.EndDate - picker.StartDate);
            }
        }

        [Fact]
        public void DurationTextIsParsedAndPredefinedRangesMapToSpans()
        {
            using (aaTimeOffsetControl duration = new aaTimeOffsetControl(aaDateModeEnumeration.Absolute))
            {
                // One day, 2 h, 3 min, 4 s and 5 ms give 86400000 + 7200000 + 180000 + 4000 + 5 =
                // 93784005 ms.
                duration.ResolutionInTimeSpan = new TimeSpan(1, 2, 3, 4, 5);
                // Resolution is parsed back from the shown "[dd] hh:mm:ss.fff" text.
                Assert.Contains("02:03:04", duration.Text);
                Assert.Equal(93784005L, duration.Resolution);
                // The static TimeSpan maps a range code to its length.
                Assert.Equal(new TimeSpan(2, 0, 0), aaTimeOffsetControl.TimeSpan(aaTimeRangeEnumeration.TwoHours));
                // A seven-day span maps to a predefined code that maps back to seven days. A span
                // with no code, such as seven seconds, maps to Custom.
                Assert.Equal(TimeSpan.FromDays(7), aaTimeOffsetControl.TimeSpan(duration.GetPredefinedDurationForTimeSpan(TimeSpan.FromDays(7))));
                Assert.Equal(aaTimeRangeEnumeration.Custom, duration.GetPredefinedDurationForTimeSpan(TimeSpan.FromSeconds(7)));
            }

            // Typed entry after a pick from the list: focus puts the caret in the days, the arrows
            // move to the minutes, digits overtype them, and leaving gives the offset typed.
            using (Form form = new Form())
            using (aaTimeOffsetControl duration = new aaTimeOffsetControl(aaDateModeEnumeration.Absolute))
            using (TextBox next = new TextBox())
            {
                // The extra TextBox is a focus target, so moving focus to it makes the duration
                // box commit what was typed.
                form.Controls.Add(next);
                form.Controls.Add(duration);
                form.Show();
                // List index 1 is the five-minute entry, 300000 ms.
                duration.SelectedIndex = 1;
                Assert.Equal(300000L, duration.Resolution);
                var changes = new List<aaTimeRangeEnumeration>();
                duration.ResolutionChanged += (range, fire) => changes.Add(range);
                duration.Focus();
                Application.DoEvents();
                // The key handlers are private, so they are invoked through reflection with the
                // control itself as sender.
                var flags = BindingFlags.Instance | BindingFlags.NonPublic;
                foreach (Keys key in new[] { Keys.Right, Keys.Right, Keys.Right, Keys.Right })
                    typeof(aaTimeOffsetControl).GetMethod("cbo_KeyDown", flags).Invoke(duration, new object[] { duration, new KeyEventArgs(key) });
                foreach (char digit in "25")
                    typeof(aaTimeOffsetControl).GetMethod("cbo_KeyPress", flags).Invoke(duration, new object[] { duration, new KeyPressEventArgs(digit) });
                // The change is reported only once focus leaves. Because 25 minutes has no
                // predefined code, the single event reports Custom.
                next.Focus();
                Application.DoEvents();
                Assert.Equal(aaTimeRangeEnumeration.Custom, Assert.Single(changes));
                Assert.Equal(new TimeSpan(0, 25, 0), duration.ResolutionInTimeSpan);

                // Alt+Down opens the list and steps it; Enter applies the highlighted range.
                changes.Clear();
                // Keys.Menu stands for Alt here, so Down steps the list, and Return applies the
                // entry it lands on.
                foreach (Keys key in new[] { Keys.Menu, Keys.Down, Keys.Return })
                    typeof(aaTimeOffsetControl).GetMethod("cbo_KeyDown", flags).Invoke(duration, new object[] { duration, new KeyEventArgs(key) });
                Assert.Equal(aaTimeRangeEnumeration.TenMinutes, Assert.Single(changes));
                Assert.Equal(TimeSpan.FromMinutes(10), duration.ResolutionInTimeSpan);

                // Backspace empties the day field, which then counts as no days: an hour digit
                // typed after it holds, and Up in the days makes one day.
                duration.ResolutionInTimeSpan = new TimeSpan(1, 0, 5, 0);
                duration.Focus();
                Application.DoEvents();
                // Home, Right, Left leaves the caret in the day field, ready for the backspace
                // that empties it.
                foreach (Keys key in new[] { Keys.Home, Keys.Right, Keys.Left })
                    typeof(aaTimeOffsetControl).GetMethod("cbo_KeyDown", flags).Invoke(duration, new object[] { duration, new KeyEventArgs(key) });
                typeof(aaTimeOffsetControl).GetMethod("cbo_KeyPress", flags).Invoke(duration, new object[] { duration, new KeyPressEventArgs('\b') });
                // Right moves into the hours, where '2' overtypes the first digit, turning 00 into
                // 20.
                typeof(aaTimeOffsetControl).GetMethod("cbo_KeyDown", flags).Invoke(duration, new object[] { duration, new KeyEventArgs(Keys.Right) });
                typeof(aaTimeOffsetControl).GetMethod("cbo_KeyPress", flags).Invoke(duration, new object[] { duration, new KeyPressEventArgs('2') });
                // Home returns to the days, where Up counts the emptied field as zero and makes
                // one day. The result is 1 day 20:05:00.
                foreach (Keys key in new[] { Keys.Home, Keys.Up })
                    typeof(aaTimeOffsetControl).GetMethod("cbo_KeyDown", flags).Invoke(duration, new object[] { duration, new KeyEventArgs(key) });
                next.Focus();
                Application.DoEvents();
                Assert.Equal(new TimeSpan(1, 20, 5, 0), duration.ResolutionInTimeSpan);
            }
        }

        [Fact]
        public void PenStyleIsSavedAsXmlAndReadBack()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement element = doc.CreateElement("PEN");
            doc.AppendChild(element);
            aaPenProperties pen = new aaPenProperties(Color.FromArgb(255, 10, 20, 30), 3, DashStyle.DashDot);
            // The pen writes its colour, width and dash style into the given element, and
            // CreateFromXml reads them back from the same element.
            pen.CreateXml(doc, element);

            aaPenProperties read = aaPenProperties.CreateFromXml(element);
            // Colours are compared by ARGB because Color equality also compares name and
            // known-colour state.
            Assert.Equal(pen.Color.ToArgb(), read.Color.ToArgb());
            Assert.Equal(3, read.Width);
            Assert.Equal(DashStyle.DashDot, read.DashStyle);
            // The read-back pen also exposes the dash style as its own aaDashStyle value.
            Assert.Equal(aaDashStyle.DashStyleDashDot, read.Style);
        }

        [Fact]
        public void NotificationsHandTheDatabaseObjectsScript()
        {
            object data = null;
            // For QueryInsert the notification hands the script back through the ref argument, and
            // the call returns true.
            Assert.True(aaServerNotifications.NotifyUser(null, null, aaUserNotification.QueryInsert, "", ref data));
            string script = (string)data;
            foreach (string name in new[] { "zalleDorReportSite", "zalleDorReportsFolder", "zalleDorReport", "aaAnnotationInsert",
                                            "aaAnnotationUpdate", "aaAnnotationDelete", "aaManualTagInsert", "aaManualTagSingleValueInsert" })
            {
                // The script must test for each named database object with OBJECT_ID.
                Assert.Contains("OBJECT_ID('" + name + "')", script);
            }
        }

        [Fact]
        public void ConnectionControlCopiesTheEnteredLogonAndAFailedConnectionIsReported()
        {
            // A one-server list built from a server the fixture gives as down.
            IServersInterface servers = TagPickerTests.ListWith(HistoryServerFixture.DownServer());
            IServerInterface server = servers.Items[0];
            using (aaServerConnectionForm form = new aaServerConnectionForm(false))
            {
                form.Server = server;
                form.ServerConnectionControl.LoginID = "operator";
                form.ServerConnectionControl.ConnectionTimeout = 2;
                // CopyTo writes the control's entries into the server, with the connection timeout
                // becoming LoginTimeout.
                form.ServerConnectionControl.CopyTo(server);
            }
            Assert.Equal("operator", server.LoginID);
            Assert.Equal(2, server.LoginTimeout);
            string message;
            // Logging on to the down server returns false with a message and leaves the state
            // LoggedOnWithError; no exception is thrown.
            Assert.False(server.LogOn(out message));
            Assert.Equal(aaServerState.LoggedOnWithError, server.State);
        }
    
        [Fact]
        public void ReportRunnerWithoutWordEndsInItsErrorHandling()
        {
            // Word is a host program reached by ProgID; where it is not installed the run fails
            // with the error recorded instead of an exception.
            zalleDorReportRunner runner = new zalleDorReportRunner();
            runner.SourceFile = "report.doc";
            Assert.False(runner.Run());
            // A failed run leaves a non-zero error number and a non-empty description.
            Assert.NotEqual(0, runner.ErrNumber);
            Assert.False(string.IsNullOrEmpty(runner.ErrDescription));
        }
}
}
