/*
 * Drives the alarm grid through its design-time configuration and its run-time display, and checks
 * the results on the grid's properties and table cells. Design builds a design-mode grid, and
 * EditPage, Find, AddComparison and Click work its pages and the filter editor the way a user
 * would. OnDialog, MessageBoxes and the statistics timer poll Application.OpenForms on a WinForms
 * timer, so they can act on a modal window from inside the loop that opened it. SaveBinary and
 * LoadBinary move a configuration through the binary stream adapters, and most run-time tests go
 * through AlarmGridHost, which is fed by the process-wide AlarmList. Both classes share the
 * AlarmGrid xUnit collection, so their tests run one at a time and never touch that list at once.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.UI.Grid;
using ElleLix.Visualization.GraphicLibraryPublic;
using Xunit;

namespace ElleLix.Tests.AlarmGrid
{
    /// <summary>The alarm grid's design-time jobs: its configuration pages in the host, undo and
    /// redo, saving and loading the configuration, the filter editor and the time display.</summary>
    [Collection("AlarmGrid")]
    public class AlarmGridPart2Tests
    {
        /// <summary>A grid at design time in the host stand-in's site.</summary>
        private static AlarmClient Design(out Host.ClientSite site)
        {
            var grid = new AlarmClient();
            // The site is in design mode and is passed to Initialize before the grid is returned,
            // so the pages and the undo entries that callers use all go through this site.
            site = new Host.ClientSite(true, null);
            ((IWellKnownClientControl)grid).Initialize(site);
            return grid;
        }

        /// <summary>Opens the page named like the given page type, lets the edit change it and commits it.</summary>
        private static void EditPage(AlarmClient grid, string pageType, Action<Control> edit)
        {
            // Single throws when no page, or more than one, has a control type of that exact name.
            ICustomConfigurationData data = ((IWellKnownClientControl)grid).CustomConfigurations
                .Single(d => d.Control.GetType().Name == pageType);
            ICustomConfigurationControl page = data.Control;
            // The page is put on a visible form and the queue is pumped once before the edit runs,
            // so the edit meets a page that has been created and shown as it is in the host.
            using (var form = new Form { Width = 900, Height = 640, ShowInTaskbar = false })
            {
                var control = (Control)page;
                form.Controls.Add(control);
                form.Show();
                page.Initialize(null);
                Application.DoEvents();
                edit(control);
                // Commit writes the page's values into the grid. HasErrors is read through
                // reflection because the interface in use here does not expose it, and the message
                // names the page that failed.
                page.Commit();
                Assert.False((bool)page.GetType().GetProperty("HasErrors").GetValue(page), pageType + " has errors");
            }
        }

        /// <summary>
        /// Find searches every descendant, and Single throws when the name is missing or appears
        /// twice.
        /// </summary>
        private static T Find<T>(Control page, string name) where T : Control => (T)page.Controls.Find(name, true).Single();

        /// <summary>
        /// Walks four of the six pages and then the host's undo stack. The undo assertions expect
        /// each committed page to be one undo step: undoing twice goes back through the time page
        /// and then the status-bar page.
        /// </summary>
        [Fact]
        public void TheSixPagesEditTheGridAndTheHostUndoesAndRedoes()
        {
            AlarmClient grid = Design(out Host.ClientSite site);
            Assert.Equal(6, ((IWellKnownClientControl)grid).CustomConfigurations.Length);
            // The test expects the third entry of the mode list to map to HistoricalAlarms.
            EditPage(grid, "AlarmModeControl", p => Find<ComboBox>(p, "cmbClientMode").SelectedIndex = 2);
            Assert.Equal((int)AlarmControlType.HistoricalAlarms, grid.ClientMode);
            // The flash box is set to the opposite of the grid's current value, so the commit is a
            // real change. Its result is kept so it can be compared after undo and redo.
            EditPage(grid, "ColorsControl", p => Find<CheckBox>(p, "chkFlash").Checked = !grid.FlashUnAckAlarms);
            bool flash = grid.FlashUnAckAlarms;
            EditPage(grid, "RuntimeBehaviorControl", p => Find<CheckBox>(p, "chkShowStatusBar").Checked = false);
            Assert.False(grid.ShowStatusBar);
            EditPage(grid, "TimeFormatAndZoneControl", p =>
            {
                Find<TextBox>(p, "txtTimeFormat").Text = "yyyy-MM-dd HH:mm";
                ComboBox zones = Find<ComboBox>(p, "cmbTimeZone");
                // The zone is picked from the page's own list items by standard name, so
                // SelectedItem receives an instance the combo already holds.
                zones.SelectedItem = zones.Items.Cast<ElleLix.HistClient.Util.aaTimeZone>().Single(z => z.StandardName == "Tokyo Standard Time");
            });
            Assert.Equal("yyyy-MM-dd HH:mm", grid.Time.Format);
            // Only the display name's offset prefix is checked, not the rest of its text.
            Assert.StartsWith("(UTC+09:00)", grid.TimeZone.TimeZone);
            // Four pages were committed, so at least four entries are expected. A page may add
            // more than one.
            int entries = site.UndoEntries.Count;
            Assert.True(entries >= 4);

            Assert.True(site.Undo());
            Assert.NotEqual("yyyy-MM-dd HH:mm", grid.Time.Format);
            Assert.True(site.Undo());
            Assert.True(grid.ShowStatusBar);
            Assert.True(site.Redo());
            Assert.False(grid.ShowStatusBar);
            // Undo and redo reached back only as far as the status-bar page, so the flash setting
            // from the colours page is untouched.
            Assert.Equal(flash, grid.FlashUnAckAlarms);
        }

        [Fact]
        public void TheTimePageRefusesAFormatOfUnknownTags()
        {
            AlarmClient grid = Design(out _);
            string before = grid.Time.Format;
            // Index 4 is the page that holds txtTimeFormat. The page is used without a form, so
            // only its Commit and HasErrors are exercised.
            ICustomConfigurationControl page = ((IWellKnownClientControl)grid).CustomConfigurations[4].Control;
            page.Initialize(null);
            // "QQ" is not a tag the format accepts, so Commit must report errors and must leave
            // the grid's format as it was.
            Find<TextBox>((Control)page, "txtTimeFormat").Text = "yyyy-QQ-dd";
            page.Commit();
            Assert.True((bool)page.GetType().GetProperty("HasErrors").GetValue(page));
            Assert.Equal(before, grid.Time.Format);
        }

        [Fact]
        public void XmlConfigurationRoundTripsWithTheDatabaseAccountEncrypted()
        {
            // The settings span the mode, the query, the colours, the database account, the time
            // format and the acknowledgement options, so a single XML round trip covers several
            // configuration groups.
            AlarmClient grid = Design(out _);
            grid.ClientMode = (int)AlarmControlType.HistoricalAlarms;
            grid.AlarmQuery = @"\Plant!Area1";
            grid.FlashUnAckAlarms = true;
            grid.Database.ServerName = "127.0.0.1,14330";
            grid.Database.Name = "WWAlmDb";
            grid.Database.Authentication = "SQL Server";
            grid.Database.UserID = "alarmuser";
            grid.Database.Password = "s3cret";
            grid.Time.Format = "yyyy-MM-dd HH:mm";
            grid.AckSignature.Required = true;
            grid.AckSignature.MaxPriority = 20;
            grid.AckComment.UseDefault = true;
            var doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Configuration");
            doc.AppendChild(root);
            ((IWellKnownClientControl)grid).Save(doc, root);
            string xml = doc.OuterXml;
            // Neither the password nor the user name appears as plain text in the XML, yet the
            // load below restores both. The account is therefore stored in some other form and
            // turned back on load.
            Assert.DoesNotContain("s3cret", xml);
            Assert.DoesNotContain("alarmuser", xml);

            // The second grid is filled only from the reparsed string, so every property it shows
            // must have travelled in the XML text.
            AlarmClient loaded = Design(out _);
            var saved = new XmlDocument();
            saved.LoadXml(xml);
            ((IWellKnownClientControl)loaded).Load(saved.DocumentElement);
            Assert.Equal(grid.ClientMode, loaded.ClientMode);
            Assert.Equal(@"\Plant!Area1", loaded.AlarmQuery);
            Assert.True(loaded.FlashUnAckAlarms);
            Assert.Equal("s3cret", loaded.Database.Password);
            Assert.Equal("alarmuser", loaded.Database.UserID);
            Assert.Equal("WWAlmDb", loaded.Database.Name);
            Assert.Equal("SQL Server", loaded.Database.Authentication);
            Assert.Equal("yyyy-MM-dd HH:mm", loaded.Time.Format);
            Assert.True(loaded.AckSignature.Required);
            Assert.Equal(20, loaded.AckSignature.MaxPriority);
            Assert.True(loaded.AckComment.UseDefault);
        }

        /// <summary>
        /// Saves the grid through the binary writer adapter and returns the bytes written.
        /// </summary>
        private static byte[] SaveBinary(AlarmClient grid)
        {
            using (var stream = new MemoryStream())
            {
                var writer = new BinaryWriter2(stream);
                ((IWellKnownClientControl)grid).Save(writer);
                // Flush pushes everything written into the MemoryStream before ToArray copies its
                // contents.
                writer.Flush();
                return stream.ToArray();
            }
        }

        private static AlarmClient LoadBinary(byte[] data)
        {
            // Each load goes into a fresh design-mode grid, so any value that the bytes do not
            // carry stays at the grid's default.
            AlarmClient grid = Design(out _);
            using (var stream = new MemoryStream(data))
            {
                ((IWellKnownClientControl)grid).Load(new StreamReader2(stream));
            }
            return grid;
        }

        [Fact]
        public void BinaryConfigurationLoadsInTheLatestAndTheOldVersion()
        {
            // Saves once in the current layout, then trims those same bytes into the older layout,
            // and loads both versions.
            AlarmClient grid = Design(out _);
            grid.AlarmQuery = @"\Plant!Area2";
            grid.ClientMode = (int)AlarmControlType.RecentAlarmsAndEvents;
            grid.AckSignature.Required = true;
            grid.AckSignature.MinPriority = 10;
            grid.AckSignature.MaxPriority = 20;
            byte[] latest = SaveBinary(grid);
            AlarmClient loaded = LoadBinary(latest);
            Assert.Equal(@"\Plant!Area2", loaded.AlarmQuery);
            Assert.Equal((int)AlarmControlType.RecentAlarmsAndEvents, loaded.ClientMode);
            Assert.True(loaded.AckSignature.Required);
            Assert.Equal(20, loaded.AckSignature.MaxPriority);

            // The old layout (version 99) has no version marker and ends before the signature fields.
            byte[] old = latest.Skip(8).Take(latest.Length - 8 - 9).ToArray();
            // From a 100-byte save, old keeps bytes 8 to 90 (100 - 8 - 9 = 83 bytes). Query and
            // mode must still load, and Required returns false because the trimmed tail held it.
            AlarmClient oldLoaded = LoadBinary(old);
            Assert.Equal(@"\Plant!Area2", oldLoaded.AlarmQuery);
            Assert.Equal((int)AlarmControlType.RecentAlarmsAndEvents, oldLoaded.ClientMode);
            Assert.False(oldLoaded.AckSignature.Required);
        }

        [Fact]
        public void DisplayedTimesFollowTheTimeFormatAndTheTimeZone()
        {
            // The zone list comes from the historian client's server object. Tokyo is chosen
            // because its fixed offset makes the expected local time easy to compute.
            var zones = new ElleLix.HistClient.Database.aaServers().TimeZones;
            ElleLix.HistClient.Util.aaTimeZone tokyo = zones.DisplayList.Single(z => z.StandardName == "Tokyo Standard Time");
            using (var host = new AlarmGridHost())
            {
                // The time is taken just before the raise. The grid's own stamp can fall later and
                // cross into the next minute, which is why later checks also accept the following
                // minute.
                DateTime raised = DateTime.Now;
                AlarmMgrDataProviderCOM.AlarmList.Apply("raise Plant Area1 Tank1.Level HiHi 100 98.5 95 Tank level high high");
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 1));
                // Reads the TimeLCT text of the first row, which is the only row while this test
                // runs.
                string Shown() => host.Table.Rows[0].Cells["TimeLCT"].Text;

                // With Type false the cell takes a date with a 12-hour clock and AM/PM. With Type
                // true it follows the grid's format, checked here as year-first with a 24-hour
                // clock.
                host.Grid.Time.Type = false;
                Assert.True(host.WaitFor(() => System.Text.RegularExpressions.Regex.IsMatch(Shown(), @"^\d\d/\d\d/\d{4} \d\d:\d\d:\d\d [AP]M$")), Shown());
                host.Grid.Time.Type = true;
                Assert.True(host.WaitFor(() => System.Text.RegularExpressions.Regex.IsMatch(Shown(), @"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d$")), Shown());
                host.Grid.Time.Format = "HH:mm";
                // Changing only the format must reformat the rows already shown, so the cell
                // becomes just hours and minutes.
                Assert.True(host.WaitFor(() => Shown() == raised.ToString("HH:mm") || Shown() == raised.AddMinutes(1).ToString("HH:mm")), Shown());

                // The zone is set by display name, and the grid must hand that same name back.
                host.Grid.TimeZone.TimeZone = tokyo.DisplayName;
                Assert.Equal(tokyo.DisplayName, host.Grid.TimeZone.TimeZone);
                // The expected text is the raise time turned to UTC and then into Tokyo time. For
                // example, 10:15 local at UTC+01:00 is 09:15 UTC, which shows as 18:15.
                DateTime inTokyo = tokyo.FromUtc(raised.ToUniversalTime());
                Assert.True(host.WaitFor(() => Shown() == inTokyo.ToString("HH:mm") || Shown() == inTokyo.AddMinutes(1).ToString("HH:mm")), Shown());
            }
        }

        /// <summary>Acts on the next dialog of the type once it shows (the caller then opens it modally).</summary>
        private static void OnDialog<T>(Action<T> act) where T : Form
        {
            // The timer ticks on the UI thread while the caller's modal loop pumps messages, so it
            // must be armed before the call that opens the dialog.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog != null)
                {
                    // The timer is stopped and disposed before the action runs, so a tick can't
                    // fire again while the action is itself inside a nested modal loop.
                    timer.Stop();
                    timer.Dispose();
                    act(dialog);
                }
            };
            timer.Start();
        }

        /// <summary>Answers each message box that shows (OK) and counts them.</summary>
        private sealed class MessageBoxes : IDisposable
        {
            /// <summary>
            /// Every 50 ms, any visible form of class MessageBoxForm is closed and counted, so a
            /// message box raised during a test never blocks it.
            /// </summary>
            private readonly Timer m_timer = new Timer { Interval = 50 };

            public MessageBoxes()
            {
                m_timer.Tick += (s, e) =>
                {
                    // ToList takes a snapshot first, because closing a box removes it from
                    // OpenForms while the loop is still going.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                    {
                        Count++;
                        box.Close();
                    }
                };
                m_timer.Start();
            }

            public int Count { get; private set; }

            public void Dispose() => m_timer.Dispose();
        }

        /// <summary>A left click on the tree node, as the user gives it.</summary>
        private static void Click(TreeView tree, TreeNode node)
        {
            // The point is 2 pixels inside the node's left edge, halfway down. Bounds of X 20, Y
            // 36 and height 16 give (22, 44). A MouseEventArgs goes to the protected OnClick so
            // that a handler reading the click point finds it on the node.
            System.Drawing.Rectangle r = node.Bounds;
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Left, 1, r.X + 2, r.Y + r.Height / 2, 0) });
        }

        /// <summary>
        /// Flattens the tree depth-first, with each node ahead of its children, so the query can
        /// look at nodes at any depth.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<TreeNode> All(TreeNodeCollection nodes) =>
            nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));

        /// <summary>In the filter editor: adds a comparison of the column and sets its operator and value.</summary>
        private static void AddComparison(Form editor, string column, string oper, string value)
        {
            var columns = Find<ListBox>(editor, "lstColumns");
            // Selects the matching column and clears every other one, so the add button adds a
            // comparison for exactly one column.
            for (int i = 0; i < columns.Items.Count; i++)
            {
                columns.SetSelected(i, ((ElleLix.AlarmGrid.Entity.Configuration.Column)columns.Items[i]).ColumnName == column);
            }
            Find<Button>(editor, "btnAddNode").PerformClick();
            var tree = Find<TreeView>(editor, "tvFilterTree");
            // Last picks the newest comparison for the column, because an earlier one on the same
            // column may already be in the tree.
            Click(tree, All(tree.Nodes).OfType<ElleLix.AlarmGrid.Entity.Filter.FilterCompareNode>().Last(n => n.NodeColumn.ColumnName == column));
            Find<ComboBox>(editor, "cmbOperators").SelectedItem = oper;
            // Only one child of the value control is visible at a time, and the value is typed
            // into that one.
            Control valueBox = Find<Control>(editor, "filterNodeValueControl1").Controls.Cast<Control>().Single(c => c.Visible);
            valueBox.Text = value;
            Find<Button>(editor, "btnSetValue").PerformClick();
        }

        /// <summary>
        /// The favourite is Name = Tank1.Level OR Priority &lt;= 300. Of the alarms raised later,
        /// Tank1.Level (100) matches both sides and Boiler.Temp (250) matches the priority side.
        /// Pump1.Flow (400) matches neither, so two rows remain.
        /// </summary>
        [Fact]
        public void TheFilterEditorBuildsAFavoriteThatTheRunningGridApplies()
        {
            using (var boxes = new MessageBoxes())
            using (var host = new AlarmGridHost(design => EditPage(design, "QueryFiltersControl", page =>
            {
                // The editor is modal, so its handler is armed before btnAdd opens it. The handler
                // names the filter, adds both comparisons, marks the one AND/OR node as OR and
                // confirms.
                OnDialog<ElleLix.AlarmGrid.UI.PopupWindow.EditFilterForm>(editor =>
                {
                    Find<TextBox>(editor, "txtFilterName").Text = "Tanks";
                    AddComparison(editor, "Name", "=", "Tank1.Level");
                    AddComparison(editor, "Priority", "<=", "300");
                    var tree = Find<TreeView>(editor, "tvFilterTree");
                    Click(tree, All(tree.Nodes).OfType<ElleLix.AlarmGrid.Entity.Filter.FilterAndOrNode>().Single());
                    Find<Button>(editor, "btnOr").PerformClick();
                    Find<Button>(editor, "btnOK").PerformClick();
                });
                // The whole page edit runs inside the host's configure callback. The favourite
                // therefore reaches the run-time grid only through the saved configuration.
                Find<Button>(page, "btnAdd").PerformClick();
            })))
            {
                // The filter is looked up as "tanks" although it was named "Tanks". The test
                // therefore expects lookup by name to ignore case.
                ElleLix.AlarmGrid.Entity.Configuration.Filter tanks = host.Grid.QueryFilters.FavoriteFilters.GetFilterByName("tanks");
                Assert.NotNull(tanks);
                Assert.Contains("OR", tanks.FilterCriteria);
                Assert.Contains("Tank1.Level", tanks.FilterCriteria);
                AlarmMgrDataProviderCOM.AlarmList.Apply("raise Plant Area1 Tank1.Level HiHi 100 98.5 95 Tank level high high");
                AlarmMgrDataProviderCOM.AlarmList.Apply("raise Plant Area1 Pump1.Flow Lo 400 2.1 5 Pump flow low");
                AlarmMgrDataProviderCOM.AlarmList.Apply("raise Plant Area2 Boiler.Temp Hi 250 312 300 Boiler temperature high");
                // All three alarms must be in the grid before the favourite is applied, so the
                // later drop to two comes from the filter.
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 3));
                host.Grid.Favorite = "Tanks";
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 2), string.Join(",", host.Rows()));
                Assert.Equal(-1, host.RowOf("Pump1.Flow"));
            }
        }

        /// <summary>
        /// The theory's parser has only these two columns, which is why any other column name
        /// counts as unknown.
        /// </summary>
        private static System.Collections.Generic.List<ElleLix.AlarmGrid.Entity.Configuration.Column> FilterColumns() => new System.Collections.Generic.List<ElleLix.AlarmGrid.Entity.Configuration.Column>
        {
            new ElleLix.AlarmGrid.Entity.Configuration.Column("Priority", "Priority", ColumnType.Range, true, 100, 1),
            new ElleLix.AlarmGrid.Entity.Configuration.Column("Provider", "Provider", ColumnType.String, true, 100, 2),
        };

        /// <summary>
        /// Each criterion breaks one parsing rule and must raise its own exception type. Mixing AND
        /// and OR at one level, starting with AND, doubling AND, leaving out the joining operator,
        /// putting the value before the column and naming an unknown column each fail differently.
        /// </summary>
        [Theory]
        [InlineData("Priority = 100 AND Provider = 'Plant' OR Provider = 'X'", typeof(ElleLix.AlarmGrid.Common.Exception.AndOrNotMatchException))]
        [InlineData("AND Priority = 100", typeof(ElleLix.AlarmGrid.Common.Exception.ParseInvalidAndOrNodeException))]
        [InlineData("Priority = 100 AND AND Provider = 'x'", typeof(ElleLix.AlarmGrid.Common.Exception.ParseShortLeafNodeException))]
        [InlineData("Priority = 100 Provider = 'x'", typeof(ElleLix.AlarmGrid.Common.Exception.UnParsableFilterException))]
        [InlineData("'x' = Provider", typeof(ElleLix.AlarmGrid.Common.Exception.ParseNoColumnException))]
        [InlineData("Colour = 'red'", typeof(ElleLix.AlarmGrid.Common.Exception.InvalidColumnException))]
        public void FilterTextThatDoesNotParseNamesItsError(string criteria, Type error)
        {
            // Record.Exception returns null when nothing is thrown, and IsType then fails on null.
            Exception thrown = Record.Exception(() => ElleLix.AlarmGrid.Entity.Filter.FilterNodeFactory.CreateInstance().GetFilterNode("f", criteria, FilterColumns()));
            Assert.IsType(error, thrown);
        }

        [Fact]
        public void TheCurrentValueColumnShowsTheHostsValueOfTheAlarmTag()
        {
            // GetTempFileName creates the file. The site built below is given its path, and the
            // alarm tag's value is expected to come from the name=value line in it.
            string values = Path.GetTempFileName();
            File.WriteAllText(values, "Tank1.Level=42.5\n");
            AlarmClient design = Design(out _);
            design.AlarmQuery = @"\Galaxy!Area1";
            design.HideErrors = true;
            EditPage(design, "ColumnsDetailControl", page =>
            {
                foreach (DataGridViewRow row in Find<DataGridView>(page, "dgColumns").Rows)
                {
                    // Cell 4 holds a row's column name and cell 0 its visibility, as the strings
                    // "true" or "false". Only Name, CurrentValue and Quality are left visible.
                    string column = (string)row.Cells[4].Value;
                    row.Cells[0].Value = column == "Name" || column == "CurrentValue" || column == "Quality" ? "true" : "false";
                }
            });
            // The design-time grid is saved and loaded into a run-time grid on a non-design site.
            // This mirrors AlarmGridHost, but here the site is given the values file.
            byte[] config = SaveBinary(design);
            var grid = new AlarmClient();
            var site = new Host.ClientSite(false, values);
            ((IWellKnownClientControl)grid).Initialize(site);
            using (var stream = new MemoryStream(config))
            {
                ((IWellKnownClientControl)grid).Load(new StreamReader2(stream));
            }
            using (var window = new Form { Width = 1400, Height = 400, ShowInTaskbar = false })
            {
                // The list is cleared before the grid starts, so the only row is the alarm raised
                // below.
                AlarmMgrDataProviderCOM.AlarmList.Clear();
                grid.Dock = DockStyle.Fill;
                window.Controls.Add(grid);
                window.Show();
                ((IRuntimeEvents)grid).OnStartup();
                ((IRuntimeEvents)grid).OnShow();
                try
                {
                    // Shown returns null until a row exists, so the loop can poll before the alarm
                    // arrives.
                    var table = grid.Controls.OfType<Infragistics.Win.UltraWinGrid.UltraGrid>().Single();
                    string Shown() => table.Rows.Count == 0 ? null : table.Rows[0].Cells["CurrentValue"].Text;
                    AlarmMgrDataProviderCOM.AlarmList.Apply("raise Galaxy Area1 Tank1.Level HiHi 100 98.5 95 Tank level high high");
                    // The loop pumps messages for up to 15 seconds until the cell shows the value
                    // from the file. The final assert reports what was last shown.
                    DateTime end = DateTime.Now.AddSeconds(15);
                    while (DateTime.Now < end && Shown() != "42.5")
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    Assert.Equal("42.5", Shown());
                }
                finally
                {
                    ((IRuntimeEvents)grid).OnHide();
                    ((IRuntimeEvents)grid).OnShutDown();
                    // The shared list is cleared and the temp file deleted even when the assertion
                    // fails.
                    AlarmMgrDataProviderCOM.AlarmList.Clear();
                    File.Delete(values);
                }
            }
        }

        [Fact]
        public void StatisticsCountTheAlarmsByStateAndPriority()
        {
            using (var host = new AlarmGridHost())
            {
                AlarmMgrDataProviderCOM.AlarmList.Apply("raise Plant Area1 Tank1.Level HiHi 100 98.5 95 Tank level high high");
                AlarmMgrDataProviderCOM.AlarmList.Apply("raise Plant Area2 Boiler.Temp Hi 250 312 300 Boiler temperature high");
                Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 2));
                var shown = new System.Collections.Generic.Dictionary<string, string>();
                // The statistics dialog is modal, so this timer is started before Statistics is
                // called. It copies each list row's first two columns and then closes the dialog,
                // which lets Statistics return.
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "AlarmStatisticsFrom" && f.Visible);
                    if (dialog != null)
                    {
                        timer.Stop();
                        foreach (ListViewItem item in dialog.Controls.OfType<ListView>().Single().Items)
                        {
                            shown[item.Text] = item.SubItems[1].Text;
                        }
                        dialog.Close();
                    }
                };
                timer.Start();
                host.Grid.Show.Statistics();
                timer.Dispose();
                // The two alarms have priorities 100 and 250, so each falls in its own range
                // bucket: 1-100 and 201-300.
                Assert.Equal("2", shown["Alarms"]);
                Assert.Equal("1", shown["Priority 1-100"]);
                Assert.Equal("1", shown["Priority 201-300"]);
            }
        }

        /// <summary>
        /// Calls dlopen from libdl directly, so the language library is loaded into the process
        /// before the grid imports it by name.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("libdl.so.2")]
        private static extern IntPtr dlopen(string fileName, int flags);

        [Fact]
        public void AlarmCommentsShowInTheInTouchApplicationsLanguage()
        {
            // The test runner runs a shadow copy of the assemblies: the language library is loaded
            // from the output folder first, so the grid's import finds it by name.
            dlopen(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LangDll.DLL"), 0x102);
            // A fresh folder per run stands in for the application folder and is deleted in
            // finally.
            string app = Path.Combine(Path.GetTempPath(), "alarmgrid-intouch-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(app);
            File.WriteAllText(Path.Combine(app, "InTouch.ini"), "[InTouch]\nLanguageID=1031\n");
            // Each comment line holds a language id, the alarm's provider!group!tag path and its
            // text, separated by tabs. The ini asks for 1031, so Tank1.Level gets the 1031 line,
            // and Pump1.Flow, which has no line, keeps its own comment.
            File.WriteAllText(Path.Combine(app, "AlarmComments.txt"), "1031\tPlant!Area1!Tank1.Level\tTankstand sehr hoch\n1036\tPlant!Area1!Tank1.Level\tNiveau tr\u00e8s haut\n");
            string before = ElleLix.AlarmGrid.Common.Localization.AlmCmtLocalization.InTouchAppPath;
            // The static path and the environment variable are both pointed at the folder, and
            // finally puts both back.
            ElleLix.AlarmGrid.Common.Localization.AlmCmtLocalization.InTouchAppPath = app;
            Environment.SetEnvironmentVariable("INTOUCH_APP_PATH", app);
            try
            {
                using (var host = new AlarmGridHost())
                {
                    AlarmMgrDataProviderCOM.AlarmList.Apply("raise Plant Area1 Tank1.Level HiHi 100 98.5 95 Tank level high high");
                    AlarmMgrDataProviderCOM.AlarmList.Apply("raise Plant Area1 Pump1.Flow Lo 400 2.1 5 Pump flow low");
                    Assert.True(host.WaitFor(() => host.Grid.TotalRowCount == 2));
                    Assert.Equal("Tankstand sehr hoch", host.Table.Rows[host.RowOf("Tank1.Level")].Cells["AlarmComment"].Text);
                    Assert.Equal("Pump flow low", host.Table.Rows[host.RowOf("Pump1.Flow")].Cells["AlarmComment"].Text);
                }
            }
            finally
            {
                ElleLix.AlarmGrid.Common.Localization.AlmCmtLocalization.InTouchAppPath = before;
                Environment.SetEnvironmentVariable("INTOUCH_APP_PATH", null);
                Directory.Delete(app, true);
            }
        }
    }
}

namespace ElleLix.Tests.AlarmGrid
{
    /// <summary>History mode fails over to the partner server named in the server list when the
    /// configured server does not answer.</summary>
    [Collection("AlarmGrid")]
    public class AlarmGridFailoverTests : IClassFixture<SqlServerFixture>
    {
        /// <summary>
        /// The SQL fixture is shared by every test in the class. It holds the alarm database that
        /// acts as the partner server.
        /// </summary>
        private readonly SqlServerFixture m_sql;

        public AlarmGridFailoverTests(SqlServerFixture sql)
        {
            m_sql = sql;
        }

        [Fact]
        public void HistoryFailsOverToThePartnerServer()
        {
            // The row is stamped ten minutes in the past in invariant format, so the history query
            // is expected to return it.
            string utc = DateTime.UtcNow.AddMinutes(-10).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            m_sql.Exec("WWAlmDb", "INSERT INTO AlarmEventHistory (AlarmID, UTCTime, TimeLCT, TimeLCTOAT, TimeOAT, TagName, [Group], Provider, Node, Class, Type, State, Priority, Value, [Limit]) VALUES ('"
                + Guid.NewGuid() + "', '" + utc + "', '" + utc + "', '" + utc + "', '" + utc + "', 'Partner.Tag', 'Area1', 'Plant', 'vm', 'VALUE', 'Hi', 'UNACK_ALM', 100, '1', '0')");
            int closed;
            // Binding port 0 makes the OS pick a free port, and stopping the listener right away
            // leaves nothing there, so the primary address refuses connections.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            closed = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string primary = "127.0.0.1," + closed;
            // The server list pairs the unreachable primary with the fixture's server as its
            // partner.
            var servers = new ElleLix.AlarmGrid.UI.Grid.FENTEVEXConfiguration();
            servers.Add(primary, m_sql.Server);
            // The list's persistence file name is read through reflection, so finally can delete
            // the pairing it wrote.
            string file = (string)typeof(ElleLix.AlarmGrid.UI.Grid.FENTEVEXConfiguration)
                .GetField("_persistenceFileName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(servers);
            try
            {
                using (var host = new AlarmGridHost(g =>
                {
                    g.ClientMode = (int)AlarmControlType.HistoricalAlarms;
                    g.Database.ServerName = primary;
                    g.Database.Name = "WWAlmDb";
                    g.Database.Authentication = "SQL Server";
                    g.Database.UserID = "sa";
                    g.Database.Password = "sa";
                }))
                {
                    // The first connect finds the configured server down; the next query (Requery)
                    // goes to its partner.
                    Assert.True(host.WaitFor(() => host.Grid.ConnectedServer == primary));
                    // Settle lets the grid's polls run after the failed first connect, and Requery
                    // then issues the query that must land on the partner.
                    host.Settle();
                    host.Grid.Requery();
                    Assert.True(host.WaitFor(() => host.RowOf("Partner.Tag") >= 0), string.Join(",", host.Rows()));
                    Assert.Equal(m_sql.Server, host.Grid.ConnectedServer);
                }
            }
            finally
            {
                // The field can be null, so there is nothing to delete in that case.
                if (file != null)
                {
                    System.IO.File.Delete(file);
                }
            }
        }
    }
}
