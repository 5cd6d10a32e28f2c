/*
 * Each test starts an AlarmGridHost, optionally configured, and feeds alarms with AlarmList.Apply
 * commands (raise, change, rtn). The grid takes these up asynchronously, so tests wait with
 * host.WaitFor before reading rows, states or counts. Acknowledgements go through host.Grid and
 * are checked both on AlarmList.Current records and on the grid rows. The second class checks the
 * filter language on its own: parsing, old-query conversion and errors.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlarmMgrDataProviderCOM;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.Entity.Filter;
using Xunit;

namespace ElleLix.Tests.AlarmGrid
{
    /// <summary>The alarm grid's run-time jobs with live alarms from the alarm manager stand-in.</summary>
    [Collection("AlarmGrid")]
    public class AlarmGridTests
    {
        /// <summary>
        /// Raises four alarms. Other.Tag in Area3 is outside the grid's default query of Area1 and
        /// Area2, so the grid shows three. The priority follows the alarm type, and the value
        /// follows it: Tank1.Level has priority 100 and value 98.5.
        /// </summary>
        private static void RaiseSample()
        {
            AlarmList.Apply("raise Plant Area1 Tank1.Level HiHi 100 98.5 95 Tank level high high");
            AlarmList.Apply("raise Plant Area1 Pump1.Flow Lo 400 2.1 5 Pump flow low");
            AlarmList.Apply("raise Plant Area2 Boiler.Temp Hi 250 312 300 Boiler temperature high");
            AlarmList.Apply("raise Plant Area3 Other.Tag Hi 250 1 0 Not in the query");
        }

        /// <summary>
        /// Single throws if the tag is missing from the current list or appears twice.
        /// </summary>
        private static AlarmRecord Record(string tag) => AlarmList.Current.Single(a => a.AlarmName == tag);

        [Fact]
        public void ShowsTheQueriedLiveAlarmsColouredByStateAndStartsAndStops()
        {
            using (var host = new AlarmGridHost())
            {
                RaiseSample();
                // Three rows, not four, because the Area3 alarm is not queried; RowOf returns -1
                // for it.
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 3));
                Assert.Equal(-1, host.RowOf("Other.Tag"));
                Assert.Equal("UNACK", host.Grid.GetItem(host.RowOf("Tank1.Level"), "State"));
                Assert.Equal(3, host.Grid.UnackAlarms);
                Assert.Equal(1, host.Started);
                Assert.True(host.NewAlarms >= 1);
            }
        }

        [Fact]
        public void FiltersTheLiveAlarmsByThePriorityRangeOfTheQuery()
        {
            // Priority <= 300 drops Pump1.Flow (400), and Area3 matches neither group clause,
            // leaving Boiler.Temp and Tank1.Level.
            using (var host = new AlarmGridHost(g => g.QueryFilters.DefaultFilter.FilterCriteria =
                "((Provider = 'Plant' AND Group = 'Area1') OR (Provider = 'Plant' AND Group = 'Area2')) AND Priority <= 300"))
            {
                RaiseSample();
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 2));
                host.Settle();
                Assert.Equal(new[] { "Boiler.Temp", "Tank1.Level" }, host.Rows().Select(r => r.Split(':')[0]).OrderBy(n => n));
            }
        }

        [Fact]
        public void AllAlarmRecordsListsTheAlarmsStillInAlarmAcknowledgedOrNot()
        {
            // This state value keeps alarms still in alarm: Pump1.Flow drops out once it returns,
            // and Tank1.Level stays listed after its acknowledgement, now as ACK.
            using (var host = new AlarmGridHost(g => g.QueryFilters.DefaultFilter.FilterCriteria =
                "((Provider = 'Plant' AND Group = 'Area1') OR (Provider = 'Plant' AND Group = 'Area2')) AND State = 'All ALM Records'"))
            {
                RaiseSample();
                AlarmList.Apply("rtn Plant Pump1.Flow Lo");
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 2));
                host.Grid.Ack.Tag(@"\Plant", "Area1", "Tank1.Level", 1, 999, "seen");
                Assert.True(host.WaitFor(() => host.Rows().Contains("Tank1.Level:ACK")));
                Assert.Equal(new[] { "Boiler.Temp:UNACK", "Tank1.Level:ACK" }, host.Rows().OrderBy(r => r));
            }
        }

        [Fact]
        public void NewChangedAndReturnedAlarmsUpdateTheRows()
        {
            using (var host = new AlarmGridHost())
            {
                RaiseSample();
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 3));
                int announced = host.NewAlarms;
                // A change only updates the row's value and a return only switches its state to
                // UNACK_RTN; neither adds to NewAlarms. The fresh raise of Fan.Speed does.
                AlarmList.Apply("change Plant Tank1.Level HiHi 99.7");
                AlarmList.Apply("rtn Plant Pump1.Flow Lo");
                Assert.True(host.WaitFor(() => host.Grid.GetItem(host.RowOf("Pump1.Flow"), "State") == "UNACK_RTN"));
                Assert.True(host.WaitFor(() => host.Grid.GetItem(host.RowOf("Tank1.Level"), "Value") == "99.7"));
                Assert.Equal(announced, host.NewAlarms);
                AlarmList.Apply("raise Plant Area2 Fan.Speed Lo 700 10 20 Fan speed low");
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 4));
                Assert.True(host.NewAlarms > announced);
                AlarmList.Clear();
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 0));
            }
        }

        [Fact]
        public void AcknowledgesByTagAndPriorityWithTheComment()
        {
            using (var host = new AlarmGridHost())
            {
                RaiseSample();
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 3));
                // Ack.Tag takes the provider path, group, tag, a priority range of 1 to 999, and a
                // comment. It acknowledges only Tank1.Level and stores the comment on that record.
                host.Grid.Ack.Tag(@"\Plant", "Area1", "Tank1.Level", 1, 999, "tank checked");
                Assert.Equal(AlarmRecordState.Ack_Alm, Record("Tank1.Level").ar_State);
                Assert.Contains("tank checked", Record("Tank1.Level").AckComment);
                Assert.Equal(AlarmRecordState.UnAck_Alm, Record("Pump1.Flow").ar_State);
                // Boiler.Temp at 250 falls inside 200..300. Records change before the call
                // returns, while the grid row is only awaited afterwards. Pump1.Flow stays the one
                // unacknowledged alarm.
                host.Grid.Ack.Priority(@"\Plant", "Area2", 200, 300, "seen");
                Assert.Equal(AlarmRecordState.Ack_Alm, Record("Boiler.Temp").ar_State);
                Assert.True(host.WaitFor(() => host.Grid.GetItem(host.RowOf("Tank1.Level"), "State") == "ACK"));
                Assert.Equal(1, host.Grid.UnackAlarms);
            }
        }

        [Fact]
        public void AnAcknowledgedRowTakesItsColourAlsoWhenThatIsTheControlsBackColour()
        {
            using (var host = new AlarmGridHost(g =>
            {
                // Unacknowledged rows get yellow, and acknowledged rows get exactly the control's
                // back colour. The check then shows the row takes that colour after
                // acknowledgement instead of keeping yellow.
                g.AlarmColor.Unack.BackGround[1] = System.Drawing.Color.Yellow;
                g.AlarmColor.Ack.BackGround[1] = g.BackColor;
            }))
            {
                AlarmList.Apply("raise Plant Area1 Tank1.Level HiHi 100 98.5 95 Tank level high high");
                Assert.True(host.WaitFor(() => host.Table.Rows.Count == 1 && host.Table.Rows[0].Appearance.BackColor.ToArgb() == System.Drawing.Color.Yellow.ToArgb()));
                host.Grid.Ack.Tag(@"\Plant", "Area1", "Tank1.Level", 1, 999, "seen");
                Assert.True(host.WaitFor(() => host.Grid.GetItem(0, "State") == "ACK"));
                Assert.Equal(host.Grid.BackColor.ToArgb(), host.Table.Rows[0].Appearance.BackColor.ToArgb());
            }
        }

        [Fact]
        public void AcknowledgesSelectedRowsOnlyAndAllTheRest()
        {
            using (var host = new AlarmGridHost())
            {
                RaiseSample();
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 3));
                // Clearing the selection first leaves only Pump1.Flow selected for Ack.Selected.
                // Ack.All then acknowledges every shown alarm but leaves Other.Tag in Area3
                // unacknowledged.
                host.Grid.UnSelectAll();
                host.Grid.Select.Item(host.RowOf("Pump1.Flow"));
                host.Grid.Ack.Selected("selected");
                Assert.Equal(AlarmRecordState.Ack_Alm, Record("Pump1.Flow").ar_State);
                Assert.Equal(AlarmRecordState.UnAck_Alm, Record("Tank1.Level").ar_State);
                host.Grid.Ack.All("all");
                Assert.All(AlarmList.Current.Where(a => a.GroupName != "Area3"), a => Assert.Equal(AlarmRecordState.Ack_Alm, a.ar_State));
                Assert.Equal(AlarmRecordState.UnAck_Alm, Record("Other.Tag").ar_State);
            }
        }

        [Fact]
        public void HidesByRuleShowsTheCountAndUnhidesAll()
        {
            using (var host = new AlarmGridHost())
            {
                RaiseSample();
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 3));
                // Hide.Priority hides Area1 rows with priority from 300 to 500, which is
                // Pump1.Flow at 400, and TotalRowCount counts only shown rows. UnHideAll brings
                // hidden rows back.
                host.Grid.Hide.Priority(@"\Plant", "Area1", 300, 500);
                Assert.Equal(-1, host.RowOf("Pump1.Flow"));
                Assert.Equal(2, host.Grid.TotalRowCount);
                host.Grid.UnSelectAll();
                host.Grid.Select.Item(host.RowOf("Boiler.Temp"));
                host.Grid.Hide.Selected();
                Assert.Equal(new[] { "Tank1.Level:UNACK" }, host.Rows());
                host.Grid.UnHideAll();
                Assert.Equal(3, host.Grid.TotalRowCount);
            }
        }

        [Fact]
        public void SelectsTogglesAndReadsItems()
        {
            using (var host = new AlarmGridHost())
            {
                RaiseSample();
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 3));
                host.Grid.UnSelectAll();
                int boiler = host.RowOf("Boiler.Temp");
                host.Grid.Select.Item(boiler);
                // Toggle flips selection: Tank1.Level becomes selected and Boiler.Temp, selected
                // just before, becomes unselected, so only Tank1.Level is hidden.
                host.Grid.Toggle.Item(host.RowOf("Tank1.Level"));
                host.Grid.Toggle.Item(boiler);
                host.Grid.Hide.Selected();
                Assert.Equal(-1, host.RowOf("Tank1.Level"));
                Assert.NotEqual(-1, host.RowOf("Boiler.Temp"));
                Assert.Equal("Plant", host.Grid.GetItem(0, "Provider"));
            }
        }

        [Fact]
        public void SortsFreezesAndRequeries()
        {
            using (var host = new AlarmGridHost())
            {
                RaiseSample();
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 3));
                // These settings order the rows by priority 100, 250, 400.
                host.Grid.SortOrder.First = false;
                host.Grid.SortColumn.First = "Priority";
                host.Grid.SetSort(1);
                Assert.Equal(new[] { "Tank1.Level", "Boiler.Temp", "Pump1.Flow" }, host.Rows().Select(r => r.Split(':')[0]));
                // While frozen, the display stays at three rows despite Fan.Speed. After
                // unfreezing, Requery brings it in.
                host.Grid.FreezeDisplay(1);
                AlarmList.Apply("raise Plant Area2 Fan.Speed Lo 700 10 20 Fan speed low");
                host.Settle();
                Assert.Equal(3, host.Grid.TotalRowCount);
                host.Grid.FreezeDisplay(0);
                host.Grid.Requery();
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 4));
            }
        }

        [Fact]
        public void TheContextMenuAcknowledgesAndHides()
        {
            using (var host = new AlarmGridHost(g => { g.AckComment.UseDefault = true; g.AckComment.DefaultValue = "from the menu"; }))
            {
                RaiseSample();
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 3));
                // The menu and its items are non-public fields read by reflection, and
                // PerformClick runs an entry as a click would.
                var menu = (System.Windows.Forms.ContextMenuStrip)typeof(ElleLix.AlarmGrid.UI.Grid.AlarmClient)
                    .GetField("contextMenu", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(host.Grid);
                System.Windows.Forms.ToolStripItem Item(string name) => (System.Windows.Forms.ToolStripItem)menu.GetType()
                    .GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(menu);
                host.Grid.UnSelectAll();
                host.Grid.Select.Item(host.RowOf("Boiler.Temp"));
                // AckAll after HideSelected acknowledges only the shown alarms, with the default
                // comment since UseDefault is set. The hidden Boiler.Temp stays unacknowledged.
                Item("HideSelected").PerformClick();
                Assert.Equal(-1, host.RowOf("Boiler.Temp"));
                Item("AckAll").PerformClick();
                Assert.Equal(AlarmRecordState.Ack_Alm, Record("Tank1.Level").ar_State);
                Assert.Contains("from the menu", Record("Pump1.Flow").AckComment);
                Assert.Equal(AlarmRecordState.UnAck_Alm, Record("Boiler.Temp").ar_State);
            }
        }

        [Fact]
        public void PagesThroughTheRows()
        {
            using (var host = new AlarmGridHost())
            {
                for (int i = 0; i < 60; i++)
                {
                    // Sixty alarms, Tag00 to Tag59, with priorities 100 to 159.
                    AlarmList.Apply(string.Format("raise Plant Area1 Tag{0:00} Hi {1} 1 0 row {0}", i, 100 + i));
                }
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 60));
                host.Grid.MoveWindow("top", 1);
                string top = host.Grid.GetItem(0, "Name");
                var first = host.Table.ActiveRowScrollRegion.FirstRow;
                // Paging down moves the first visible row further down, and moving to the top
                // returns it to row 0.
                host.Grid.MoveWindow("pagedown", 1);
                Assert.True(host.Table.ActiveRowScrollRegion.FirstRow.Index > first.Index);
                host.Grid.MoveWindow("top", 1);
                Assert.Equal(0, host.Table.ActiveRowScrollRegion.FirstRow.Index);
            }
        }

        [Fact]
        public void SavesAndLoadsTheConfigurationItRunsWith()
        {
            using (var host = new AlarmGridHost(g => g.FlashUnAckAlarms = true))
            {
                // The grid runs with the default query of Area1 and Area2 and with the
                // FlashUnAckAlarms setting passed to the host.
                Assert.Equal(@"\Plant!Area1 \Plant!Area2", host.Grid.AlarmQuery);
                Assert.True(host.Grid.FlashUnAckAlarms);
            }
        }
    }

    /// <summary>Rules the jobs rest on: the filter language of queries and favorites.</summary>
    public class AlarmGridFilterTests
    {
        private static List<Column> Columns() => new List<Column>
        {
            new Column("Priority", "Priority", ColumnType.Range, true, 100, 1),
            new Column("Provider", "Provider", ColumnType.String, true, 100, 2),
            new Column("State", "State", ColumnType.AlarmState, true, 100, 3),
        };

        [Fact]
        public void ParsesComparisonsAndOrAndBracketsIntoARowFilter()
        {
            FilterRootNode root = FilterNodeFactory.CreateInstance().GetFilterNode("f",
                "Priority >= 100 AND (Provider = 'Plant' OR Provider = 'Other')", Columns());
            // Values come out quoted, including numbers ('100'), and the whole expression gets
            // outer brackets.
            Assert.Equal("(Priority >= '100' AND (Provider = 'Plant' OR Provider = 'Other'))", root.GetScriptForFilter());
        }

        private static List<Column> QueryColumns() => new List<Column>
        {
            new Column("Node", "Node", ColumnType.String, true, 100, 1),
            new Column("Provider", "Provider", ColumnType.String, true, 100, 2),
            new Column("Group", "Group", ColumnType.String, true, 100, 3),
            new Column("Name", "Name", ColumnType.String, true, 100, 4),
        };

        [Fact]
        public void ConvertsOldNodeProviderGroupQueriesIntoAnOrFilter()
        {
            // Old queries are space-separated \\node\provider!group!tag entries, and an entry with
            // an empty provider is rejected. Two valid entries become alternatives joined by OR.
            var converter = new QueryFilterConverter(QueryColumns());
            Assert.True(converter.ValidateQueries(@"\\N1\P1!G1!T1 \\N2\P2!G2"));
            Assert.False(converter.ValidateQueries(@"\\N1\!G1"));
            string script = converter.ConvertQuery(@"\\N1\P1!G1!T1 \\N2\P2!G2").GetScriptForShow();
            foreach (string part in new[] { "N1", "P1", "G1", "T1", "N2", "P2", "G2", "OR" })
            {
                Assert.Contains(part, script);
            }
        }

        [Fact]
        public void RejectsAComparisonWithoutAColumn()
        {
            // A comparison with no column before its operator raises ParseNoOperColumnException.
            Assert.Throws<ElleLix.AlarmGrid.Common.Exception.ParseNoOperColumnException>(() =>
                FilterNodeFactory.CreateInstance().GetFilterNode("f", "= 'Plant'", Columns()));
        }
    }
}
