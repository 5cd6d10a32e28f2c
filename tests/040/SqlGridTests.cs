using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using GridCtrl = ElleLix.Database.Grid.SQLDataGridUserCtrl;
using ElleLix.Tests.Dcm;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace ElleLix.Tests.SqlGrid
{
    /// <summary>The SQL data grid control (040) in a window, driven through its properties and cmd*
    /// triggers against the SQL Server stand-in. In the DCM collection: the DCM's diagnostics are
    /// process-wide.</summary>
    [Collection("DCM")]
    public class SqlGridTests
    {
        private readonly SqlServerFixture m_sql;

        public SqlGridTests(SqlServerFixture sql)
        {
            m_sql = sql;
        }

        private const string Setup =
            "DROP TABLE IF EXISTS Tank; CREATE TABLE Tank (Id int PRIMARY KEY, Name nvarchar(32), Level float);" +
            "INSERT INTO Tank VALUES (1, 'T1', 10.5); INSERT INTO Tank VALUES (2, 'T2', 20); INSERT INTO Tank VALUES (3, 'T3', 30);" +
            "INSERT INTO Tank VALUES (4, 'T4', 40); INSERT INTO Tank VALUES (5, 'T5', 50);";

        /// <summary>A control in a shown window, configured for the stand-in with a SQL login.</summary>
        private (Form, GridCtrl) Open(string database = "GridDb")
        {
            m_sql.Exec(database, Setup);
            var form = new Form { Width = 700, Height = 500 };
            var grid = new GridCtrl { Dock = DockStyle.Fill };
            form.Controls.Add(grid);
            form.Show();
            grid.ConfiguredServer = m_sql.Server;
            grid.ConfiguredDatabase = database;
            grid.Authentication = "SQLServer";
            grid.ConfiguredUser = "sa";
            grid.ConfiguredPassword = "sa";
            return (form, grid);
        }

        /// <summary>Pumps the window's messages until the command that was started completes.</summary>
        private static void Wait(GridCtrl grid)
        {
            var watch = Stopwatch.StartNew();
            Application.DoEvents();
            while (grid.SQLQueryPending && watch.ElapsedMilliseconds < 20000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            for (int i = 0; i < 5; i++) Application.DoEvents();
            Assert.False(grid.SQLQueryPending, "command still pending");
        }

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
                Assert.Equal("SELECT TOP 3 Id, Name, Level FROM Tank ORDER BY Id", grid.SQLQueryCurrent);
                var bs = (BindingSource)typeof(GridCtrl).GetField("bindingSource1", System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance).GetValue(grid);
                Console.WriteLine("DBG status=" + grid.StatusDesc + " bs=" + bs?.Count + " ds=" + bs?.DataSource + " dm=" + bs?.DataMember + " view=" + Grid(grid).View.Rows.Count + " vds=" + Grid(grid).View.DataSource);
                Assert.Equal(3, grid.RowCount);
                Assert.Equal("T3", Grid(grid).Rows[2].Cells["Name"].Value);
            }
        }
    }
}
