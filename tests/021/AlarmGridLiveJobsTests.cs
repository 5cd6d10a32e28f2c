/*
 * Drives a hosted alarm grid through its live, run-time jobs and checks the results against the
 * shared AlarmList and the grid's own rows and controls. Each test builds an AlarmGridHost, which
 * can configure the grid through a constructor callback, and feeds alarms in with AlarmList.Apply,
 * mostly through RaiseSample. It then waits with WaitFor until the grid has caught up before
 * asserting. Dialogs the grid opens are answered by handlers queued with AlarmGridHost.WhenShown
 * before the call that opens them. Records are read back from AlarmList.Current by tag, rows
 * through RowOf and Rows, and status-bar items by walking the control tree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlarmMgrDataProviderCOM;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Entity.Configuration;
using Xunit;

namespace ElleLix.Tests.AlarmGrid
{
    /// <summary>The rest of the alarm grid's live jobs: colours and flashing, the status bar, the
    /// other acknowledgements, the run-time dialogs, favorites and the script events.</summary>
    [Collection("AlarmGrid")]
    public class AlarmGridPart1Tests
    {
        /// <summary>
        /// Raises the three alarms most tests start from: two in group Area1 and one in Area2, all
        /// under Plant. Actions aimed at Area1 or Area2 therefore touch two alarms or one. Callers
        /// then wait for TotalRowCount to reach 3, because the grid picks the alarms up
        /// asynchronously rather than within Apply.
        /// </summary>
        private static void RaiseSample()
        {
            AlarmList.Apply("raise Plant Area1 Tank1.Level HiHi 100 98.5 95 Tank level high high");
            AlarmList.Apply("raise Plant Area1 Pump1.Flow Lo 400 2.1 5 Pump flow low");
            AlarmList.Apply("raise Plant Area2 Boiler.Temp Hi 250 312 300 Boiler temperature high");
        }

        /// <summary>
        /// Single throws if the tag is missing or listed twice, so every lookup also asserts that
        /// the tag exists exactly once in AlarmList.Current.
        /// </summary>
        private static AlarmRecord Record(string tag) => AlarmList.Current.Single(a => a.AlarmName == tag);

        /// <summary>
        /// Reads the foreground the grid has applied to the tag's row. Callers compare ToArgb
        /// values because Color equality also compares names, so Color.Red would not equal an
        /// unnamed colour with the same channels.
        /// </summary>
        private static Color ForeColor(AlarmGridHost host, string tag) => host.Table.Rows[host.RowOf(tag)].Appearance.ForeColor;

        /// <summary>
        /// Searches the whole control tree depth-first and yields every ToolStripItem of every
        /// ToolStrip it meets, so the status-bar text is found without knowing which child holds
        /// it. The iterator is lazy, so each enumeration reads the items as they are at that
        /// moment, which suits polling inside WaitFor.
        /// </summary>
        private static IEnumerable<ToolStripItem> StatusItems(Control control)
        {
            foreach (Control c in control.Controls)
            {
                if (c is ToolStrip strip)
                {
                    foreach (ToolStripItem item in strip.Items)
                    {
                        yield return item;
                    }
                }
                // Recurses into every child, ToolStrips included, so strips nested at any depth
                // are reached.
                foreach (ToolStripItem item in StatusItems(c))
                {
                    yield return item;
                }
            }
        }

        [Fact]
        public void ColoursRowsByStateAndPriorityAndFlashesTheUnacknowledged()
        {
            // Colours are set per state and index. The assertions expect index 1 on Tank1.Level
            // and index 2 on Pump1.Flow, the Unack colour while new, the Ack colour once
            // acknowledged, and the Flash colour alternating with Unack while flashing.
            using (var host = new AlarmGridHost(g =>
            {
                g.AlarmColor.Unack.ForeGround[1] = Color.Red;
                g.AlarmColor.Unack.ForeGround[2] = Color.Purple;
                g.AlarmColor.Ack.ForeGround[1] = Color.Blue;
                g.AlarmColor.Flash.ForeGround[1] = Color.Orange;
            }))
            {
                RaiseSample();
                // Rows arrive asynchronously, so the count is awaited before any row colour is
                // read.
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 3));
                Assert.True(host.WaitFor(() => ForeColor(host, "Tank1.Level").ToArgb() == Color.Red.ToArgb()));
                // Read once without waiting, since by now the Tank1.Level row already shows its
                // colour and the rows were coloured in the same pass.
                Assert.Equal(Color.Purple.ToArgb(), ForeColor(host, "Pump1.Flow").ToArgb());
                host.Grid.FlashUnAckAlarms = true;
                // Awaiting Orange and then Red again proves the row toggles, not merely that it
                // changed colour once.
                Assert.True(host.WaitFor(() => ForeColor(host, "Tank1.Level").ToArgb() == Color.Orange.ToArgb()));
                Assert.True(host.WaitFor(() => ForeColor(host, "Tank1.Level").ToArgb() == Color.Red.ToArgb()));
                // Acknowledging the tag while flashing is on must settle the row on the Ack
                // colour.
                host.Grid.Ack.Tag(@"\Plant", "Area1", "Tank1.Level", 1, 999, "seen");
                Assert.True(host.WaitFor(() => ForeColor(host, "Tank1.Level").ToArgb() == Color.Blue.ToArgb()));
                // The colour is read again after Settle, so Blue must hold and not just pass by
                // once while flashing continues.
                host.Settle();
                Assert.Equal(Color.Blue.ToArgb(), ForeColor(host, "Tank1.Level").ToArgb());
            }
        }

        [Fact]
        public void TheStatusBarCountsTheListedUnacknowledgedAndHiddenAlarms()
        {
            using (var host = new AlarmGridHost())
            {
                RaiseSample();
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 3));
                // The status text is expected in the form "1 - 3 of 3" for three listed rows, with
                // the unacknowledged count in a tooltip.
                Assert.True(host.WaitFor(() => StatusItems(host.Grid).Any(i => i.Text == "1 - 3 of 3")));
                Assert.Contains(StatusItems(host.Grid), i => i.ToolTipText == "3 unacknowledged");
                // Hiding Boiler.Temp drops it from the listing, giving "1 - 2 of 2", and moves it
                // into a separate hidden count.
                host.Grid.Hide.Tag(@"\Plant", "Area2", "Boiler.Temp", 1, 999);
                Assert.True(host.WaitFor(() => StatusItems(host.Grid).Any(i => i.Text == "1 - 2 of 2")));
                Assert.True(host.WaitFor(() => StatusItems(host.Grid).Any(i => i.ToolTipText == "1 hidden")));
            }
        }

        [Fact]
        public void RecentAlarmsModeListsAlarmsAndEvents()
        {
            // This mode lists events beside alarms, so the event applied below becomes a fourth
            // row.
            using (var host = new AlarmGridHost(g => g.ClientMode = (int)AlarmControlType.RecentAlarmsAndEvents))
            {
                RaiseSample();
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 3));
                // An event line goes through the same Apply path as a raise.
                AlarmList.Apply("event Plant Area1 Op.Start OPR 500 1 Operator started the pump");
                // The current rows are passed as the failure message, so a timeout shows what the
                // grid did list.
                Assert.True(host.WaitFor(() => host.RowOf("Op.Start") >= 0), string.Join(",", host.Rows()));
                // The count reaching 4 shows the event was added rather than replacing one of the
                // alarms.
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 4));
            }
        }

        [Fact]
        public void AcknowledgesByGroupAndTheVisibleRows()
        {
            using (var host = new AlarmGridHost())
            {
                RaiseSample();
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 3));
                // Group acknowledgement takes provider and group. Only Boiler.Temp is in Area2, so
                // Tank1.Level must stay unacknowledged while the comment reaches the acknowledged
                // record.
                host.Grid.Ack.Group(@"\Plant", "Area2", "area 2 done");
                Assert.Equal(AlarmRecordState.Ack_Alm, Record("Boiler.Temp").ar_State);
                Assert.Contains("area 2 done", Record("Boiler.Temp").AckComment);
                Assert.Equal(AlarmRecordState.UnAck_Alm, Record("Tank1.Level").ar_State);
                // Visible acknowledgement must reach both remaining Area1 alarms; the next
                // assertions check each one.
                host.Grid.Ack.Visible("on screen");
                Assert.Equal(AlarmRecordState.Ack_Alm, Record("Tank1.Level").ar_State);
                Assert.Equal(AlarmRecordState.Ack_Alm, Record("Pump1.Flow").ar_State);
            }
        }

        [Fact]
        public void SignedAcknowledgementLogsTheUserInFirst()
        {
            string users = Path.GetTempFileName();
            File.WriteAllLines(users, new[] { @"PLANT\op1:secret" });
            string before = ArchestrA.Security.UserAuthenticatorClass.UsersFile;
            ArchestrA.Security.UserAuthenticatorClass.UsersFile = users;
            try
            {
                // With a signature required, acknowledging opens AckSignedCommentForm before
                // anything is changed.
                using (var host = new AlarmGridHost(g => g.AckSignature.Required = true))
                {
                    RaiseSample();
                    Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 3));
                    // Queued before Ack.All opens the form. Cancelling must leave every alarm
                    // unacknowledged.
                    AlarmGridHost.WhenShown("AckSignedCommentForm", f => AlarmGridHost.Field<Button>(f, "btnCancel").PerformClick());
                    host.Grid.Ack.All("shift change");
                    Assert.Equal(AlarmRecordState.UnAck_Alm, Record("Tank1.Level").ar_State);
                    // A wrong password leaves the dialog open with nothing acknowledged; the right one then signs.
                    bool openAfterTheFailure = false, noneAckedAfterTheFailure = false;
                    // Each WhenShown handler is queued before the action that opens its form. The
                    // MessageBoxForm handler is registered before btnOK is clicked, and the second
                    // signing-form handler before the message box closes.
                    AlarmGridHost.WhenShown("AckSignedCommentForm", f =>
                    {
                        AlarmGridHost.Field<TextBox>(f, "txtbUser").Text = "op1";
                        AlarmGridHost.Field<TextBox>(f, "txtbDomain").Text = "PLANT";
                        AlarmGridHost.Field<TextBox>(f, "txtbPassword").Text = "wrong";
                        AlarmGridHost.WhenShown("MessageBoxForm", box =>
                        {
                            box.Close();
                            // Back in the signing dialog's own loop, once the click is over.
                            AlarmGridHost.WhenShown("AckSignedCommentForm", again =>
                            {
                                openAfterTheFailure = true;
                                // Read inside the handler while the dialog is still open, so an
                                // acknowledgement applied on the failed attempt would be caught
                                // here.
                                noneAckedAfterTheFailure = AlarmList.Current.All(a => a.ar_State == AlarmRecordState.UnAck_Alm);
                                AlarmGridHost.Field<TextBox>(again, "txtbPassword").Text = "secret";
                                AlarmGridHost.Field<Button>(again, "btnOK").PerformClick();
                            });
                        });
                        AlarmGridHost.Field<Button>(f, "btnOK").PerformClick();
                    });
                    // The flags are set by handlers that run during this call, so they can be
                    // asserted straight after it returns.
                    host.Grid.Ack.All("shift change");
                    Assert.True(openAfterTheFailure);
                    Assert.True(noneAckedAfterTheFailure);
                    Assert.All(AlarmList.Current, a => Assert.Equal(AlarmRecordState.Ack_Alm, a.ar_State));
                    // A signed acknowledgement prefixes the comment with "Signed ACK - " and
                    // records the signing user as the operator.
                    Assert.Contains("Signed ACK - shift change", Record("Pump1.Flow").AckComment);
                    Assert.Equal("op1", Record("Pump1.Flow").AckOperatorName);
                }
            }
            finally
            {
                ArchestrA.Security.UserAuthenticatorClass.UsersFile = before;
                File.Delete(users);
            }
        }

        [Fact]
        public void TheSortDialogSortsByTheChosenColumn()
        {
            using (var host = new AlarmGridHost())
            {
                RaiseSample();
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 3));
                AlarmGridHost.WhenShown("RuntimeSortingForm", f =>
                {
                    // The column and order choices live in a nested m_sorting user control,
                    // reached by its field name.
                    var sorting = AlarmGridHost.Field<UserControl>(f, "m_sorting");
                    AlarmGridHost.Field<ComboBox>(sorting, "cmbFirstColumn").SelectedValue = "Priority";
                    AlarmGridHost.Field<ComboBox>(sorting, "cmbFirstOrder").SelectedIndex = 1;
                    AlarmGridHost.Field<Button>(f, "m_ok").PerformClick();
                });
                host.Grid.Show.Sort();
                // Rows are compared by tag, the part of each Rows entry before the colon. The
                // expected order fixes which direction order index 1 sorts in.
                Assert.Equal(new[] { "Pump1.Flow", "Boiler.Temp", "Tank1.Level" }, host.Rows().Select(r => r.Split(':')[0]));
            }
        }

        [Fact]
        public void TheContextMenuShowsTheHiddenAlarmsAndUnhidesTheChosenRule()
        {
            using (var host = new AlarmGridHost())
            {
                RaiseSample();
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 3));
                // One rule hides the whole Area1 group and one hides the single Boiler.Temp tag.
                // Together they empty the grid.
                host.Grid.Hide.Group(@"\Plant", "Area1");
                host.Grid.Hide.Tag(@"\Plant", "Area2", "Boiler.Temp", 1, 999);
                Assert.Equal(0, host.Grid.TotalRowCount);
                int listed = 0;
                // The form must list one line per hide rule (two), not one per alarm (three).
                // Unhiding the line whose fourth column is Area1 brings back both Area1 alarms,
                // while the tag rule keeps Boiler.Temp hidden.
                AlarmGridHost.WhenShown("HiddenAlarmsForm", f =>
                {
                    var list = AlarmGridHost.Field<ListView>(f, "lvHiden");
                    listed = list.Items.Count;
                    list.Items.Cast<ListViewItem>().Single(i => i.SubItems[3].Text == "Area1").Selected = true;
                    AlarmGridHost.Field<Button>(f, "btnUnhide").PerformClick();
                    AlarmGridHost.Field<Button>(f, "btnClose").PerformClick();
                });
                // Clicking the context menu item opens the hidden-alarms form, and the handler
                // above answers it before the click returns.
                var menu = AlarmGridHost.Field<ContextMenuStrip>(host.Grid, "contextMenu");
                AlarmGridHost.Field<ToolStripItem>(menu, "ShowHidden").PerformClick();
                Assert.Equal(2, listed);
                // Sorted by name so the comparison does not depend on the grid's own row order.
                Assert.Equal(new[] { "Pump1.Flow", "Tank1.Level" }, host.Rows().Select(r => r.Split(':')[0]).OrderBy(n => n));
            }
        }

        [Fact]
        public void FavoritesSelectExportAndImportQueries()
        {
            // Filters carry the columns their criteria use, so the columns are built first and
            // shared by each Filter below.
            var columns = new List<Column>
            {
                new Column("Provider", "Provider", ColumnType.String, true, 100, 1),
                new Column("Group", "Group", ColumnType.String, true, 100, 2),
            };
            using (var host = new AlarmGridHost(g => g.QueryFilters.FavoriteFilters.AddFilter(
                new Filter("Boilers", "Provider = 'Plant' AND Group = 'Area2'", columns))))
            {
                RaiseSample();
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 3));
                // Selecting the favorite applies its criteria, leaving only the Area2 alarm, and
                // Favorite reports its name. Default then restores all three rows.
                host.Grid.Favorites.Select("Boilers");
                Assert.True(host.WaitFor(() => host.Rows().SequenceEqual(new[] { "Boiler.Temp:UNACK" })));
                Assert.Equal("Boilers", host.Grid.Favorite);
                host.Grid.Favorites.Default();
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 3));

                // A fresh GUID-named folder on each run keeps runs from sharing an export file.
                string folder = Path.Combine(Path.GetTempPath(), "alarmgrid-favorites-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                try
                {
                    host.Grid.Favorites.Export(folder, "favorites.xml");
                    // Clearing after the export proves that Import, not leftover state, brings
                    // Boilers back. Append adds the file's filters to the existing list.
                    host.Grid.QueryFilters.FavoriteFilters.Clear();
                    Assert.Null(host.Grid.QueryFilters.GetFilterByName("Boilers"));
                    host.Grid.Favorites.Import(folder, "favorites.xml", "Append");
                    Assert.NotNull(host.Grid.QueryFilters.GetFilterByName("Boilers"));
                    host.Grid.Favorites.Select("Boilers");
                    Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 1));
                    // Overwrite makes the file's list the favorites: one added since is gone.
                    host.Grid.QueryFilters.FavoriteFilters.AddFilter(new Filter("Pumps", "Group = 'Area1'", columns));
                    host.Grid.Favorites.Import(folder, "favorites.xml", "Overwrite");
                    Assert.Equal(new[] { "Boilers" }, host.Grid.QueryFilters.FavoriteFilters.Select(f => f.FilterName));
                }
                finally
                {
                    Directory.Delete(folder, true);
                    // Also deletes temp files whose names begin with the folder's name, so nothing
                    // written beside the folder outlives the test.
                    foreach (string stray in Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(folder) + "*"))
                    {
                        File.Delete(stray);
                    }
                }
            }
        }

        [Fact]
        public void ImportSkipsAFavoriteNamedDefaultAndKeepsTheOthers()
        {
            var columns = new List<Column> { new Column("Group", "Group", ColumnType.String, true, 100, 1) };
            using (var host = new AlarmGridHost(g =>
            {
                // A favorite named Default is configured beside Boilers. After the export and
                // Append import, Boilers must be back and the default filter's criteria unchanged,
                // so an imported favorite named Default must not replace the built-in default.
                g.QueryFilters.FavoriteFilters.AddFilter(new Filter("Default", "Group = 'Area3'", columns));
                g.QueryFilters.FavoriteFilters.AddFilter(new Filter("Boilers", "Group = 'Area2'", columns));
            }))
            {
                // Captured before the round trip for comparison afterwards.
                string defaultCriteria = host.Grid.QueryFilters.DefaultFilter.FilterCriteria;
                string folder = Path.Combine(Path.GetTempPath(), "alarmgrid-default-favorite-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                try
                {
                    host.Grid.Favorites.Export(folder, "favorites.xml");
                    host.Grid.QueryFilters.FavoriteFilters.Clear();
                    host.Grid.Favorites.Import(folder, "favorites.xml", "Append");
                    Assert.NotNull(host.Grid.QueryFilters.FavoriteFilters.GetFilterByName("Boilers"));
                    Assert.Equal(defaultCriteria, host.Grid.QueryFilters.DefaultFilter.FilterCriteria);
                }
                finally
                {
                    Directory.Delete(folder, true);
                    foreach (string stray in Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(folder) + "*"))
                    {
                        File.Delete(stray);
                    }
                }
            }
        }

        [Fact]
        public void AcknowledgingTheVisibleRowsOfAnEmptyGridDoesNothing()
        {
            using (var host = new AlarmGridHost())
            {
                // Settles an empty grid first, so the visible-row acknowledgement has nothing to
                // act on. The alarms raised afterwards must still be unacknowledged, so the empty
                // call neither threw nor left an acknowledgement pending for later rows.
                host.Settle();
                host.Grid.Ack.Visible("nothing shown");
                RaiseSample();
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 3));
                Assert.Equal(AlarmRecordState.UnAck_Alm, Record("Tank1.Level").ar_State);
            }
        }

        [Fact]
        public void RaisesOnChangeWhenTheTimesRefreshAndShutDownAtTheEnd()
        {
            // Disposed by hand instead of with using, so the shutdown count can be checked both
            // before and after Dispose.
            var host = new AlarmGridHost(g =>
            {
                g.ClientMode = (int)ClientMode.HistoryQuery;
                g.UpdateToCurrentTime = false;
            });
            int changes = 0;
            // The first refresh runs before OnChange is subscribed, so only changes after it are
            // counted.
            host.Grid.TimeSelector.RefreshTimes(true);
            host.Grid.OnChange += () => changes++;
            // Moves the start time two hours back. The next refresh must raise OnChange exactly
            // once.
            host.Grid.TimeSelector.SetStartAndEndTimes("", DateTime.Now.AddHours(-2).ToString(System.Globalization.CultureInfo.CurrentUICulture), 3600000);
            host.Grid.TimeSelector.RefreshTimes(true);
            Assert.Equal(1, changes);
            Assert.Equal(0, host.ShutDowns);
            host.Dispose();
            // Dispose must shut the grid down exactly once, and not before.
            Assert.Equal(1, host.ShutDowns);
        }
    }
}
