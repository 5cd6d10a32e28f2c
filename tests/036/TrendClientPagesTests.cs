/*
 * Drives the trend's configuration pages through the host's modal pages dialog, against a
 * historian on the shared HistData fixture's server, and reaches private controls and handlers by
 * reflection. Drive runs the modal call while a WinForms timer hands each newly shown modal form
 * to the next step. Each step sets fields and closes its form with a DialogResult. A nested dialog
 * gets a nested Drive. Results are checked on the trend's pen list, history sources and option
 * data. One test saves the configuration to a file and loads it into a second trend, which then
 * runs and plots values from a values file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElleLix.HistClient;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.UI;
using ElleLix.HistClient.UI.RTTrendProperties;
using ElleLix.Tests.HistData;
using ElleLix.Visualization.GraphicLibraryPublic;
using Xunit;

namespace ElleLix.Tests.Trend
{
    /// <summary>The trend's four configuration pages in the host stand-in's configuration dialog, with a
    /// historian on the SQL stand-in, saved and loaded (binary, version 3).</summary>
    [Collection("HistData")]
    public class TrendClientPagesTests
    {
        /// <summary>
        /// Shared database fixture of the HistData collection: it gives the server name and runs
        /// SQL against it.
        /// </summary>
        private readonly HistoryServerFixture m_fx;

        public TrendClientPagesTests(HistoryServerFixture fx)
        {
            m_fx = fx;
        }

        /// <summary>A field or property of an object (of the product's internal types too), by a dotted path.</summary>
        private static object Get(object o, string path)
        {
            // Each dotted segment is looked up as a field first, then as a property, on the
            // runtime type of the current value; a missing name or a null value along the path
            // throws. Private members declared only on a base type are not found by this lookup.
            foreach (string name in path.Split('.'))
            {
                const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                FieldInfo f = o.GetType().GetField(name, all);
                o = f != null ? f.GetValue(o) : o.GetType().GetProperty(name, all).GetValue(o, null);
            }
            return o;
        }

        private static void SetText(object field, string text)
        {
            // Sets ExpressionString, the value the tests later read back from the field or from
            // the pen.
            field.GetType().GetProperty("ExpressionString").SetValue(field, text, null);
        }

        private static void Call(object o, string method)
        {
            // Invokes a handler-style method with the object itself as sender; GetMethod by name
            // alone throws if the name is overloaded.
            o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Invoke(o, new object[] { o, EventArgs.Empty });
        }

        /// <summary>Runs a modal dialog; each dialog that opens in turn is handed to the next step.
        /// A step that fails cancels the dialogs and its error is thrown when the dialog returns.</summary>
        private static void Drive(Action modal, params Action<Form>[] steps)
        {
            // Index of the next step to run; after the modal call it must equal the number of
            // steps.
            int next = 0;
            Exception failure = null;
            // Forms already open before the modal call, such as the test window or an outer
            // dialog, are never handed to a step.
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                // The last visible modal form not yet seen is the most recently opened one, which
                // for nested dialogs is the innermost; a tick with no new dialog or no steps left
                // does nothing.
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && !seen.Contains(f));
                if (top == null || next >= steps.Length)
                    return;
                seen.Add(top);
                try
                {
                    steps[next++](top);
                }
                catch (Exception ex)
                {
                    // Only the first error is kept. Jumping next to the end stops later ticks from
                    // running steps, and cancelling every seen modal form unwinds the modal loops
                    // so modal() returns.
                    failure = failure ?? ex;
                    next = steps.Length;
                    foreach (Form f in seen.Where(f => f.Modal))
                        f.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();
            try
            {
                modal();
            }
            finally
            {
                // Disposing stops the timer, so it cannot hand a later dialog to these steps.
                timer.Dispose();
            }
            if (failure != null)
                throw new Exception("dialog step failed", failure);
            // A step whose dialog never opened leaves next short and fails here.
            Assert.Equal(steps.Length, next);
        }

        private static Control Page(Form dialog, int index)
        {
            // The dialog must hold exactly one TabControl directly. Selecting the tab and pumping
            // messages lets the page handle its selection before its first control is returned.
            TabControl tabs = dialog.Controls.OfType<TabControl>().Single();
            tabs.SelectedIndex = index;
            Application.DoEvents();
            return tabs.TabPages[index].Controls[0];
        }

        private static aaPenItem OnlyPen(TrendClient trend)
        {
            // The pen list is a dictionary whose values are the pens; Single also asserts there is
            // exactly one.
            return ((IDictionary)Get(trend, "PenData.PenList")).Values.Cast<aaPenItem>().Single();
        }

        [Fact]
        public void PensPageTagButtonPicksATagAndItsServerInTheTagPicker()
        {
            // The tag row is added only when absent, so the test can run again against the shared
            // database.
            if (Convert.ToInt32(m_fx.Scalar("SELECT COUNT(*) FROM Tag WHERE TagName = 'Browse.Flow'")) == 0)
                m_fx.Exec("INSERT INTO Tag (TagName, TagType, Description, ItemName) VALUES ('Browse.Flow', 1, 'outlet flow', 'F102')");
            TrendClient trend = new TrendClient();
            Host.ClientSite site = new Host.ClientSite(true, null);
            ((IWellKnownClientControl)trend).Initialize(site);
            using (Form window = new Form { Width = 800, Height = 500, ShowInTaskbar = false })
            {
                window.Controls.Add(trend);
                window.Show();
                // The sa login on this source is what the picker's log-on through the trend's
                // server uses.
                HistorySourceProperty source = (HistorySourceProperty)trend.AddHistorianSource(m_fx.Server, "Historian");
                source.UserID = "sa";
                source.Password = "sa";
                Assert.True(trend.AddPen("Flow", "Tank.Flow", "", "", 0));
                Drive(() => Host.ClientMode.ShowPages(trend, site), dialog =>
                {
                    Control pens = Page(dialog, 0);
                    // Raising the grid's current-cell handler loads the selected pen row into the
                    // page's editors, as a click on the row does.
                    Call(pens, "DataGrid_CurrentCellChanged");
                    Control tag = (Control)Get(pens, "aaStaticTxtBtnTag");
                    // the browse button works for a reference, not for static text
                    Call(tag, "btnStatic_Click");
                    // the tag browser is a modal dialog of its own, answered by a timer of its own
                    Drive(() => ((Button)Get(tag, "aaTextButtonEditControl1.BrowserButton")).PerformClick(), browser =>
                    {
                        aaTagPicker picker = (aaTagPicker)Get(browser, "aaTagPicker1");
                        TreeView tree = (TreeView)Get(picker, "tvServers");
                        // the server's Log On menu item logs on through the trend's server, then it expands
                        tree.SelectedNode = tree.Nodes[0];
                        Call(picker, "mnuLogOn_Click");
                        tree.Nodes[0].Expand();
                        tree.Nodes[0].Nodes[0].Expand();
                        // The third-level node under the first server is selected; the filter then
                        // narrows its tags to Browse.Flow.
                        tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];
                        picker.FilterVisible = true;
                        ((TextBox)Get(picker, "txtTagname")).Text = "Browse.Flow";
                        picker.ApplyFilter();
                        picker.SelectAll();
                        ((Button)Get(browser, "btnOk")).PerformClick();
                    });
                    // The picker's OK fills the tag field and also the source field, with the
                    // chosen tag's server.
                    Assert.Equal("Browse.Flow", Get(tag, "ExpressionString"));
                    Assert.Equal(m_fx.Server, Get(pens, "aaStaticTxtBtnSrc.ExpressionString"));
                    // OK on the outer dialog is what commits the page's fields to the pen.
                    dialog.DialogResult = DialogResult.OK;
                });
                aaPenItem pen = OnlyPen(trend);
                Assert.Equal("Browse.Flow", pen.HistTagStr);
                // The stored source may be upper-cased, so server names are compared
                // case-insensitively.
                Assert.Equal(m_fx.Server.ToUpperInvariant(), pen.HistSourceStr.ToUpperInvariant());
            }
        }

        [Fact]
        public void PagesConfigurePensOptionsAppearanceAndServersThatSaveAndLoad()
        {
            TrendClient trend = new TrendClient();
            Host.ClientSite site = new Host.ClientSite(true, null);
            ((IWellKnownClientControl)trend).Initialize(site);
            string file = Path.GetTempFileName();
            using (Form window = new Form { Width = 800, Height = 500, ShowInTaskbar = false })
            {
                trend.Dock = DockStyle.Fill;
                window.Controls.Add(trend);
                window.Show();

                // history servers: a historian whose SQL login is set on its page, and a local-history-file folder
                Assert.NotNull(trend.AddHistorianSource(m_fx.Server, "Historian"));
                Assert.NotNull(trend.AddHistorianSource("LOCALNODE", "History files"));
                // The second source reads local history files from this folder, which is checked
                // again after loading.
                trend.HistorySources.Items[1].UNCPath = Path.GetTempPath();
                // the history servers page, options and appearance
                Drive(() => Host.ClientMode.ShowPages(trend, site), dialog =>
                {
                    // Page indexes as used here: 0 is pens, 1 appearance, 2 options and 3 history
                    // servers.
                    Control servers = Page(dialog, 3);
                    // the historian's login, given under its name
                    ((ComboBox)Get(servers, "cboServerName")).Text = m_fx.Server;
                    ((ComboBox)Get(servers, "cboAuthenticationMode")).SelectedIndex = 2;
                    ((TextBox)Get(servers, "txtUserName")).Text = "sa";
                    ((TextBox)Get(servers, "txtPassword")).Text = "sa";

                    Control options = Page(dialog, 2);
                    ((NumericUpDown)Get(options, "numericRefreshSecond")).Value = 3;
                    ((ComboBox)Get(options, "cboDecimalPlaces")).SelectedIndex = 2;

                    Control appearance = Page(dialog, 1);
                    ((CheckBox)Get(appearance, "chkShowHGrid")).Checked = false;
                    ((NumericUpDown)Get(appearance, "numericGridLinesX")).Value = 7;
                    dialog.DialogResult = DialogResult.OK;
                });
                // The source's server name is stored upper-cased, so it is matched on the
                // upper-cased fixture server.
                Assert.Equal("sa", trend.HistorySources.Items.Single(s => s.ServerName == m_fx.Server.ToUpperInvariant()).UserID);

                // a pen from the script method whose history source and tag are given on its page (the pick
                // of its row is raised here)
                Assert.True(trend.AddPen("Level", "Tank.Level", "", "", 0));
                Drive(() => Host.ClientMode.ShowPages(trend, site), dialog =>
                {
                    Control pens = Page(dialog, 0);
                    Call(pens, "DataGrid_CurrentCellChanged");
                    SetText(Get(pens, "aaStaticTxtBtnSrc"), m_fx.Server);
                    SetText(Get(pens, "aaStaticTxtBtnTag"), "Trend.Level");
                    dialog.DialogResult = DialogResult.OK;
                });
                aaPenItem pen = OnlyPen(trend);
                Assert.Equal("Tank.Level", pen.Expression);
                Assert.Equal("Trend.Level", pen.HistTagStr);
                Assert.Equal(m_fx.Server.ToUpperInvariant(), pen.HistSourceStr.ToUpperInvariant());

                // Saved before the next dialog, so the ZULU rename below is not in the file.
                Host.ClientMode.Save(trend, file);

                // the servers page: the first server renamed, then the next row clicked, loads that row's server
                Drive(() => Host.ClientMode.ShowPages(trend, site), dialog =>
                {
                    Control servers = Page(dialog, 3);
                    ((ComboBox)Get(servers, "cboServerName")).Text = "ZULU";
                    // After row 0 gets an unapplied rename, moving the current cell to row 1 must
                    // load that row's server, LOCALNODE, into both the name box and the grid's
                    // data row.
                    DataGrid grid = (DataGrid)Get(servers, "m_aaDataGridHistorySources.DataGrid");
                    grid.CurrentCell = new DataGridCell(1, 1);
                    Assert.Equal("LOCALNODE", ((TextBox)Get(servers, "txtLGHServerName")).Text);
                    Assert.Equal("LOCALNODE", ((DataTable)grid.DataSource).Rows[grid.CurrentCell.RowNumber][1]);
                    // Cancel so the ZULU rename is not applied.
                    dialog.DialogResult = DialogResult.Cancel;
                });
            }

            // the saved configuration (binary, version 3) loads into another trend, which runs
            Assert.Equal(3, BitConverter.ToInt32(File.ReadAllBytes(file), 0));
            // Tank.Level feeds the loaded pen; Tank.Flow feeds the pen added later on the Pens
            // page.
            string values = Path.GetTempFileName();
            File.WriteAllText(values, "Tank.Level=42\nTank.Flow=17\n");
            TrendClient loaded = new TrendClient();
            // A site with a values file (false, as in the live tests) so the loaded trend plots
            // values.
            Host.ClientSite running = new Host.ClientSite(false, values);
            ((IWellKnownClientControl)loaded).Initialize(running);
            Host.ClientMode.Load(loaded, file);
            aaPenItem back = OnlyPen(loaded);
            Assert.Equal("Tank.Level", back.Expression);
            Assert.Equal("Trend.Level", back.HistTagStr);
            Assert.Equal(m_fx.Server.ToUpperInvariant(), back.HistSourceStr.ToUpperInvariant());
            // Refresh of 3 on the options page comes back as the decimal 3m in FreshSecond;
            // decimal-places index 2 comes back as PenPrecision 2.
            Assert.Equal(3m, Get(loaded, "TrendOptionData.FreshSecond"));
            Assert.Equal(2, Get(loaded, "TrendOptionData.PenPrecision"));
            Assert.Equal(false, Get(loaded, "TrendAppearanceData.ShowHGrid"));
            Assert.Equal(7, Get(loaded, "TrendAppearanceData.GridLinesX"));
            using (Form window = new Form { Width = 800, Height = 500, ShowInTaskbar = false })
            {
                loaded.Dock = DockStyle.Fill;
                window.Controls.Add(loaded);
                window.Show();
                ((IRuntimeEvents)loaded).OnStartup();
                ((IRuntimeEvents)loaded).OnShow();
                // Sorted by name; the assert expects the fixture server to sort before LOCALNODE.
                HistorySourceProperty[] sources = loaded.HistorySources.Items.OrderBy(s => s.ServerName).ToArray();
                Assert.Equal(new[] { m_fx.Server.ToUpperInvariant(), "LOCALNODE" }, sources.Select(s => s.ServerName).ToArray());
                Assert.Equal("sa", sources[0].UserID);
                Assert.Equal("History files", sources[1].Type);
                Assert.Equal(Path.GetTempPath(), sources[1].UNCPath);

                // the pen is drawn (its Show box, first on the Pens page, kept); the Pens page's delete
                // of it and add of another reach the running chart
                aaChartControl chart = TrendClientScriptTests.FindChart(loaded);
                aaTrendItem level = (aaTrendItem)chart.Items.Single();
                Assert.True(level.Visible);
                // Polls up to 15 seconds until the pen's value just past now is the 42 from the
                // values file.
                Assert.True(TrendClientScriptTests.WaitFor(() => level.ValueAt(DateTime.UtcNow.AddSeconds(1)) == 42, 15), "pen drawn");
                Drive(() => Host.ClientMode.ShowPages(loaded, running), dialog =>
                {
                    // Delete removes the only pen, then add puts a new one at index 0 of the
                    // page's list, whose expression is set directly on the item.
                    Control pens = Page(dialog, 0);
                    ((ToolStripButton)Get(pens, "m_aaDataGridTableControl.m_deleteButton")).PerformClick();
                    ((ToolStripButton)Get(pens, "m_aaDataGridTableControl.m_addButton")).PerformClick();
                    ((aaPenItem)((IList)Get(pens, "m_lstItems"))[0]).Expression = "Tank.Flow";
                    dialog.DialogResult = DialogResult.OK;
                });
                // After OK the running chart must hold only the new pen, with its expression as
                // the real-time tag name.
                aaTrendItem flow = (aaTrendItem)chart.Items.Single();
                Assert.Equal("Tank.Flow", flow.PenData.RTTagName);
                // Tank.Flow is 17 in the values file, so the added pen must reach that value
                // within 15 seconds.
                Assert.True(TrendClientScriptTests.WaitFor(() => flow.ValueAt(DateTime.UtcNow.AddSeconds(1)) == 17, 15), "added pen drawn");
                ((IRuntimeEvents)loaded).OnHide();
                ((IRuntimeEvents)loaded).OnShutDown();
            }
            // The configuration and values files are removed only when every assert above passed.
            File.Delete(file);
            File.Delete(values);
        }

        [Fact]
        public void PensPageAddButtonAddsAPenThatIsEditedAndSaved()
        {
            TrendClient trend = new TrendClient();
            Host.ClientSite site = new Host.ClientSite(true, null);
            ((IWellKnownClientControl)trend).Initialize(site);
            using (Form window = new Form { Width = 800, Height = 500, ShowInTaskbar = false })
            {
                window.Controls.Add(trend);
                window.Show();
                Assert.NotNull(trend.AddHistorianSource(m_fx.Server, "Historian"));
                Drive(() => Host.ClientMode.ShowPages(trend, site), dialog =>
                {
                    Control pens = Page(dialog, 0);
                    ((ToolStripButton)Get(pens, "m_aaDataGridTableControl.m_addButton")).PerformClick();
                    // No cell-change handler is raised here; the pen made by Add is expected to be
                    // the one these fields edit.
                    SetText(Get(pens, "aaStaticTxtBtnSrc"), m_fx.Server);
                    SetText(Get(pens, "aaStaticTxtBtnTag"), "Trend.Flow");
                    dialog.DialogResult = DialogResult.OK;
                });
                // OK must have kept exactly one pen, the added one, with the tag and source typed
                // on its page.
                aaPenItem pen = OnlyPen(trend);
                Assert.Equal("Trend.Flow", pen.HistTagStr);
                Assert.Equal(m_fx.Server.ToUpperInvariant(), pen.HistSourceStr.ToUpperInvariant());
            }
        }
    }
}
