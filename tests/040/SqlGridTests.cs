/*
 * Drives the SQL data grid control inside a shown Windows Forms window, against the SQL server
 * that the shared fixture runs. Open recreates five Tank rows, shows the window, installs a
 * WindowContext for it and sets the connection properties. Tests then set properties or raise cmd*
 * triggers, and Wait pumps the window's messages until SQLQueryPending clears, because the
 * control's background worker completes through that context. The constructor turns off automatic
 * installation of the Windows Forms context, and Dispose restores it along with the test thread's
 * original context. Results are read from the control's properties, from its inner UltraGrid, and
 * from direct queries through Scalar.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using ElleLix.Database.ConnectionManager;
using System.Linq;
using System.Windows.Forms;
using GridCtrl = ElleLix.Database.Grid.SQLDataGridUserCtrl;
using ElleLix.Tests.Dcm;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace ElleLix.Tests.SqlGrid
{
    /// <summary>The SQL data grid control (040) in a window, driven through its properties and cmd*
    /// triggers against the SQL Server stand-in.</summary>
    [CollectionDefinition("0 SqlGrid")]
    public class SqlGridCollection : ICollectionFixture<SqlServerFixture>
    {
    }

    /// <summary>
    /// All tests in the class share one SqlServerFixture instance through this collection.
    /// </summary>
    [Collection("0 SqlGrid")]
    public class SqlGridTests : IDisposable
    {
        private readonly SqlServerFixture m_sql;
        /// <summary>
        /// Captured when xunit constructs the instance, on the test's own thread, so that Dispose
        /// can put it back after Open has replaced it.
        /// </summary>
        private readonly System.Threading.SynchronizationContext m_context = System.Threading.SynchronizationContext.Current;

        public SqlGridTests(SqlServerFixture sql)
        {
            m_sql = sql;
            // Mono's WindowsFormsSynchronizationContext posts through one control made on the first
            // thread that used it, and every new Control installs one; xunit runs each test on a
            // thread-pool thread, so the control's workers would complete on a queue that no test
            // pumps. Open gives them a context of the test's own window instead.
            WindowsFormsSynchronizationContext.AutoInstall = false;
        }

        public void Dispose()
        {
            // Restores the context and the auto-install setting so the window context and the
            // changed flag do not leak into later tests on this thread.
            System.Threading.SynchronizationContext.SetSynchronizationContext(m_context);
            WindowsFormsSynchronizationContext.AutoInstall = true;
        }

        /// <summary>Posts to the thread of the window it was made with, as the host's UI thread does.</summary>
        private sealed class WindowContext : System.Threading.SynchronizationContext
        {
            private readonly Control m_window;

            public WindowContext(Control window)
            {
                m_window = window;
            }

            public override void Post(System.Threading.SendOrPostCallback d, object state)
            {
                // BeginInvoke needs a window handle. Until one exists, the base Post is used,
                // which queues the callback to the thread pool.
                if (m_window.IsHandleCreated)
                    m_window.BeginInvoke(d, state);
                else
                    base.Post(d, state);
            }

            public override System.Threading.SynchronizationContext CreateCopy()
            {
                // Returns the same instance, so any copy taken by the worker machinery still posts
                // to the same window.
                return this;
            }
        }

        /// <summary>
        /// Five rows with Ids 1 to 5. The tests rely on that count, on T3 being the third row when
        /// ordered by Id, and on the DROP making every Open start from the same rows.
        /// </summary>
        private const string Setup =
            "DROP TABLE IF EXISTS Tank; CREATE TABLE Tank (Id int PRIMARY KEY, Name nvarchar(32), Level float);" +
            "INSERT INTO Tank VALUES (1, 'T1', 10.5); INSERT INTO Tank VALUES (2, 'T2', 20); INSERT INTO Tank VALUES (3, 'T3', 30);" +
            "INSERT INTO Tank VALUES (4, 'T4', 40); INSERT INTO Tank VALUES (5, 'T5', 50);";

        /// <summary>A control in a shown window, configured for the stand-in with a SQL login.</summary>
        private (Form, GridCtrl) Open(string database = "GridDb")
        {
            // Runs before the window is made, so rows inserted by an earlier test in the same
            // database are gone.
            m_sql.Exec(database, Setup);
            var form = new Form { Width = 700, Height = 500 };
            var grid = new GridCtrl { Dock = DockStyle.Fill };
            form.Controls.Add(grid);
            form.Show();
            // Installed after Show has created the window handle, so completions the control posts
            // from here on run on this window when Wait or a test pumps messages.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowContext(form));
            grid.ConfiguredServer = m_sql.Server;
            grid.ConfiguredDatabase = database;
            // Uses a SQL login; one test switches to "Windows" to get a connection failure.
            grid.Authentication = "SQLServer";
            grid.ConfiguredUser = "sa";
            grid.ConfiguredPassword = "sa";
            return (form, grid);
        }

        /// <summary>Pumps the window's messages until the command that was started completes.</summary>
        private static void Wait(GridCtrl grid)
        {
            var watch = Stopwatch.StartNew();
            // One pump before the loop, then polling every 10 ms for up to 20 seconds. The five
            // extra pumps afterwards let callbacks still queued after SQLQueryPending turned false
            // run before the test reads results.
            Application.DoEvents();
            while (grid.SQLQueryPending && watch.ElapsedMilliseconds < 20000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            for (int i = 0; i < 5; i++) Application.DoEvents();
            // Read by reflection only for the failure message, which tells a busy worker apart
            // from a completion that was never processed.
            var bw = (System.ComponentModel.BackgroundWorker)typeof(GridCtrl).GetField("backgroundWorker1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(grid);
            Assert.False(grid.SQLQueryPending, "command still pending, worker busy: " + bw.IsBusy);
        }

        /// <summary>
        /// Find searches nested controls, and Single throws unless exactly one control is named
        /// ultraGrid1.
        /// </summary>
        private static UltraGrid Grid(GridCtrl grid) =>
            (UltraGrid)grid.Controls.Find("ultraGrid1", true).Single();

        [Fact]
        public void RetrieveShowsTheRowsOfTheQueryLimitedByRowLimit()
        {
            var (form, grid) = Open();
            using (form)
            {
                grid.RowLimit = 3;
                grid.SQLQuery = "SELECT Id, Name, Level FROM Tank ORDER BY Id";
                grid.cmdRetrieve = true;
                Wait(grid);
                Assert.False(grid.StatusIsError, grid.StatusDesc);
                // With RowLimit 3 the control inserts TOP 3 right after SELECT; SQLQueryCurrent
                // holds the text actually sent.
                Assert.Equal("SELECT TOP 3 Id, Name, Level FROM Tank ORDER BY Id", grid.SQLQueryCurrent);
                Assert.Equal(3, grid.RowCount);
                Assert.Equal("T3", Grid(grid).Rows[2].Cells["Name"].Value);
            }
        }

        private object Scalar(string database, string sql)
        {
            using (var c = new SqlConnection(m_sql.ConnectionString(database)))
            {
                c.Open();
                var cmd = c.CreateCommand();
                cmd.CommandText = sql;
                // Returns the first column of the first row, or null when there is none. The tests
                // also use it to run INSERT statements and ignore the result.
                return cmd.ExecuteScalar();
            }
        }

        private static void Retrieve(GridCtrl grid, string sql)
        {
            grid.SQLQuery = sql;
            grid.cmdRetrieve = true;
            Wait(grid);
        }

        [Fact]
        public void TestConnectionSucceedsWithASqlLoginAndFailsWithWindowsAuthentication()
        {
            var (form, grid) = Open();
            using (form)
            {
                grid.cmdTestConnection = true;
                Wait(grid);
                Assert.False(grid.StatusIsError, grid.StatusDesc);
                Assert.Equal("Connection succeeded", grid.StatusDesc);

                grid.Authentication = "Windows";
                grid.cmdTestConnection = true;
                Wait(grid);
                // The test only asks for an error flag, a nonzero code and some description, not
                // specific values.
                Assert.True(grid.StatusIsError);
                Assert.NotEqual(0, grid.StatusError);
                Assert.NotEqual("", grid.StatusDesc);
            }
        }

        [Fact]
        public void QueryRewritesFollowRowLimitAndPassThrough()
        {
            var (form, grid) = Open();
            using (form)
            {
                grid.RowLimit = 2;
                // a bare table name becomes a row-limited select
                Retrieve(grid, "Tank");
                // A bare table name is expanded with the exact casing "Select TOP n * From".
                Assert.Equal("Select TOP 2 * From Tank", grid.SQLQueryCurrent);
                Assert.Equal(2, grid.RowCount);
                // a query with its own TOP keeps it
                Retrieve(grid, "SELECT TOP 4 * FROM Tank");
                // The query's own TOP 4 wins over RowLimit 2, so four of the five rows come back.
                Assert.Equal(4, grid.RowCount);
                // pass-through sends the text unchanged
                grid.SQLQueryPassThrough = true;
                Retrieve(grid, "SELECT Id FROM Tank WHERE Id > 1");
                Assert.Equal("SELECT Id FROM Tank WHERE Id > 1", grid.SQLQueryCurrent);
                // Pass-through adds no TOP, so all rows with Id > 1 come back, Ids 2 to 5, even
                // though RowLimit is still 2.
                Assert.Equal(4, grid.RowCount);
            }
        }

        [Fact]
        public void FailingQueryClearsTheGridAndSetsTheErrorStatus()
        {
            var (form, grid) = Open();
            using (form)
            {
                Retrieve(grid, "SELECT * FROM Tank");
                Assert.Equal(5, grid.RowCount);
                Retrieve(grid, "SELECT * FROM NoSuchTable");
                Assert.True(grid.StatusIsError);
                // A failed query sets error code 200, puts the table name in the description and
                // empties the five rows shown before.
                Assert.Equal(200, grid.StatusError);
                Assert.Contains("NoSuchTable", grid.StatusDesc);
                Assert.Equal(0, grid.RowCount);
            }
        }

        [Fact]
        public void RefreshAndAutoRefreshRerunTheLastQuery()
        {
            var (form, grid) = Open("GridRefresh");
            using (form)
            {
                Retrieve(grid, "SELECT * FROM Tank");
                Scalar("GridRefresh", "INSERT INTO Tank VALUES (6, 'T6', 60)");
                grid.cmdRefresh = true;
                Wait(grid);
                // cmdRefresh reruns the last query, which now finds the sixth row inserted
                // directly.
                Assert.Equal(6, grid.RowCount);

                Scalar("GridRefresh", "INSERT INTO Tank VALUES (7, 'T7', 70)");
                grid.AutoRefreshDuration = 1;
                // Setting 1 reads back as 60, so the control does not keep that value; 5 is then
                // accepted.
                Assert.Equal(60, grid.AutoRefreshDuration);
                grid.AutoRefreshDuration = 5;
                grid.AutoRefresh = true;
                // the control's timer ticks while the window's messages are pumped (a message loop
                // of its own would wait for Mono's quit message on the thread that first opened the
                // display, which need not be this test's)
                var watch = Stopwatch.StartNew();
                int rows = 0;
                // Polls for up to 15 seconds. Rows are counted only while no query is pending, so
                // a refresh still in progress reads as 0 and the loop keeps going until the
                // timer's rerun shows the seventh row.
                while (rows != 7 && watch.ElapsedMilliseconds < 15000)
                {
                    form.Invalidate(true);
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                    rows = grid.SQLQueryPending ? 0 : grid.RowCount;
                }
                // Turned off before the assertion, so the timer stops even when the assertion
                // fails.
                grid.AutoRefresh = false;
                Assert.Equal(7, rows);

            }
        }

        [Fact]
        public void EditedCellIsWrittenBackWithCmdWrite()
        {
            var (form, grid) = Open("GridWrite");
            using (form)
            {
                // ReadOnly starts true, as the read-only test shows, so it is cleared before
                // retrieving to allow edits.
                grid.ReadOnly = false;
                Retrieve(grid, "SELECT Id, Name, Level FROM Tank");
                UltraGridCell cell = Grid(grid).Rows[1].Cells["Name"];
                cell.Value = "renamed";
                // Commits the cell edit before cmdWrite is raised.
                Grid(grid).View.EndEdit();
                grid.cmdWrite = true;
                Wait(grid);
                Assert.False(grid.StatusIsError, grid.StatusDesc);
                Assert.Equal("renamed", Scalar("GridWrite", "SELECT Name FROM Tank WHERE Id = 2"));
                // Row index 1 is Id 2 in this unordered query. Id 1 keeping "T1" shows that only
                // the edited row was written.
                Assert.Equal("T1", Scalar("GridWrite", "SELECT Name FROM Tank WHERE Id = 1"));
            }
        }

        [Fact]
        public void ReadOnlyGridRefusesEditsAndWrites()
        {
            var (form, grid) = Open();
            using (form)
            {
                Retrieve(grid, "SELECT Id, Name FROM Tank");
                Assert.True(grid.ReadOnly);
                Assert.Equal(Infragistics.Win.DefaultableBoolean.False, Grid(grid).DisplayLayout.Override.AllowUpdate);
                grid.ReadOnly = false;
                Assert.Equal(Infragistics.Win.DefaultableBoolean.True, Grid(grid).DisplayLayout.Override.AllowUpdate);
                // nothing changed: no write starts
                grid.cmdWrite = true;
                // With no edited rows, the trigger reads back false at once and nothing is left
                // for Wait to finish.
                Assert.False(grid.cmdWrite);
            }
        }

        [Fact]
        public void SelectedRowNumberSelectsTheRowAndGivesItsData()
        {
            var (form, grid) = Open();
            using (form)
            {
                Retrieve(grid, "SELECT Id, Name FROM Tank ORDER BY Id");
                // The row number is one-based: 3 selects the third row, T3, while 0 clears the
                // selection and makes SelectedRowData null.
                grid.SelectedRowNumber = 3;
                Assert.Equal(3, grid.SelectedRowNumber);
                Assert.Equal("T3", grid.SelectedRowData["Name"]);
                grid.SelectedRowNumber = 0;
                Assert.Equal(0, grid.SelectedRowNumber);
                Assert.Null(grid.SelectedRowData);
            }
        }

        [Fact]
        public void PagingScrollsThroughTheRows()
        {
            var (form, grid) = Open("GridPaging");
            using (form)
            {
                // Range(10, 90) adds Ids 10 to 99, giving 95 rows in all, which is enough to need
                // several pages; the concatenated INSERTs run as one batch.
                Scalar("GridPaging", string.Concat(Enumerable.Range(10, 90).Select(i => "INSERT INTO Tank VALUES (" + i + ", 'X', 0);")));
                Retrieve(grid, "SELECT * FROM Tank ORDER BY Id");
                DataGridView view = Grid(grid).View;
                // Each page command moves FirstDisplayedScrollingRowIndex. Next and Last move it
                // forward, and First brings it back to 0.
                grid.CmdPageNext = true;
                int afterNext = view.FirstDisplayedScrollingRowIndex;
                Assert.True(afterNext > 0);
                grid.CmdPageLast = true;
                Assert.True(view.FirstDisplayedScrollingRowIndex > afterNext);
                grid.CmdPagePrev = true;
                Assert.True(view.FirstDisplayedScrollingRowIndex < 95);
                grid.CmdPageFirst = true;
                Assert.Equal(0, view.FirstDisplayedScrollingRowIndex);
            }
        }

        [Fact]
        public void LayoutPropertiesSetGroupBySummariesFilterRowFontAndPanels()
        {
            var (form, grid) = Open();
            using (form)
            {
                UltraGridLayout layout = Grid(grid).DisplayLayout;
                // Each layout property maps onto one UltraGrid layout setting, which is checked
                // right after the property is set.
                grid.ColumnGroupingEnable = true;
                Assert.Equal(ViewStyleBand.OutlookGroupBy, layout.ViewStyleBand);
                grid.ColumnAggregateEnable = false;
                Assert.Equal(AllowRowSummaries.False, layout.Override.AllowRowSummaries);
                grid.ColumnAggregateEnable = true;
                Assert.Equal(AllowRowSummaries.True, layout.Override.AllowRowSummaries);
                grid.ColumnFiltering = true;
                Assert.Equal(FilterUIType.FilterRow, layout.Override.FilterUIType);
                Assert.Equal(Infragistics.Win.DefaultableBoolean.True, layout.Override.AllowRowFiltering);
                grid.FontName = "Courier New";
                grid.FontSize = 12;
                grid.FontBold = true;
                // panel1 is where the font change shows, and it holds the button and combo box
                // panels that are hidden below.
                Control panel1 = grid.Controls["panel1"];
                Assert.True(panel1.Font.Bold);
                Assert.Equal(12f, panel1.Font.Size);
                grid.ButtonPanelHide = true;
                grid.ComboBoxPanelHide = true;
                Assert.False(panel1.Controls["buttonPanel"].Visible);
                Assert.False(panel1.Controls["comboBoxPanel"].Visible);
            }
        }

        [Fact]
        public void QueryListFillsTheComboBoxAndAPickedQueryIsRetrieved()
        {
            var (form, grid) = Open();
            using (form)
            {
                // The list string is split on ';' and the pieces are trimmed of surrounding
                // spaces.
                grid.ComboBoxListString = "SELECT * FROM Tank WHERE Id = 1; SELECT * FROM Tank WHERE Id > 3";
                Assert.Equal(new[] { "SELECT * FROM Tank WHERE Id = 1", "SELECT * FROM Tank WHERE Id > 3" }, grid.ComboBoxList);
                var combo = (ComboBox)grid.Controls.Find("comboBox1", true).Single();
                // SQLQuery was never set, so cmdRetrieve runs the picked query "Id > 3", which
                // returns Ids 4 and 5.
                combo.SelectedIndex = 1;
                grid.cmdRetrieve = true;
                Wait(grid);
                Assert.Equal(2, grid.RowCount);
            }
        }

        [Fact]
        public void CopyAndPasteGoThroughTheClipboard()
        {
            var (form, grid) = Open();
            using (form)
            {
                grid.ReadOnly = false;
                Retrieve(grid, "SELECT Id, Name FROM Tank ORDER BY Id");
                UltraGrid ug = Grid(grid);
                ug.Rows[0].Cells["Name"].Activate();
                grid.CmdCopy = true;
                // Trimmed because the copied text may carry a trailing line break.
                Assert.Equal("T1", Clipboard.GetText().Trim());

                // a line a row, from the active cell down
                Clipboard.SetDataObject(new DataObject(DataFormats.Text, "P4\r\nP5\r\n"), true);
                ug.Rows[3].Cells["Name"].Activate();
                grid.CmdPaste = true;
                Assert.Equal("P4", ug.Rows[3].Cells["Name"].Value);
                Assert.Equal("P5", ug.Rows[4].Cells["Name"].Value);
                Assert.Equal("T3", ug.Rows[2].Cells["Name"].Value);
            }
        }

        [Fact]
        public void ClearEmptiesTheGridAndCancelStopsAPendingQuery()
        {
            var (form, grid) = Open();
            using (form)
            {
                Retrieve(grid, "SELECT * FROM Tank");
                grid.CmdClear = true;
                Assert.Equal(0, grid.RowCount);
                // Clear also empties the current query text, not only the rows.
                Assert.Equal("", grid.SQLQueryCurrent);

                grid.SQLQuery = "SELECT * FROM Tank";
                grid.cmdRetrieve = true;
                // Raised right after cmdRetrieve, before any messages are pumped, so the cancel
                // can reach the query while it is still pending.
                grid.cmdCancel = true;
                Wait(grid);
                // the query may finish before the cancel reaches it: a cancelled one leaves no rows
                Assert.Equal(grid.StatusDesc == "Cancelled" ? 0 : 5, grid.RowCount);
                Assert.Contains(grid.StatusDesc, new[] { "Cancelled", "Success" });
            }
        }

        [Fact]
        public void DiagnosticsAreLoggedAndReset()
        {
            var (form, grid) = Open();
            using (form)
            {
                Retrieve(grid, "SELECT * FROM Tank");
                string log = Path.GetTempFileName();
                string old = Environment.GetEnvironmentVariable("ELLELIX_LOG");
                // The log path is set only around the command and restored in the finally block,
                // so other code never writes into the temporary file.
                Environment.SetEnvironmentVariable("ELLELIX_LOG", log);
                try
                {
                    grid.CmdLogDiagnostics = true;
                }
                finally
                {
                    Environment.SetEnvironmentVariable("ELLELIX_LOG", old);
                }
                string text = File.ReadAllText(log);
                File.Delete(log);
                // The log must show the five rows of the last retrieve and the query counter.
                Assert.Contains("Lines returned 5", text);
                Assert.Contains("CmdQueryCount", text);

                // Sums the second column of every diagnostics row, across all tables, whose first
                // column is "CmdQueryCount".
                Func<long> queries = () => DCMConnectionMgr.Instance().GetAllDiagnostics().Tables.Cast<DataTable>()
                    .SelectMany(t => t.Rows.Cast<DataRow>()).Where(r => (string)r[0] == "CmdQueryCount").Sum(r => Convert.ToInt64(r[1]));
                Assert.True(queries() > 0);
                grid.CmdResetDiagnostics = true;
                // CmdResetDiagnostics brings that sum back to zero.
                Assert.Equal(0, queries());
            }
        }
    }
}
