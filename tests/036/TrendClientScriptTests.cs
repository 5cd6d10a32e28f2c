using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using ElleLix.HistClient;
using ElleLix.HistClient.UI;
using ElleLix.HistClient.UI.RTTrendProperties;
using ElleLix.HistClient.Util;
using ElleLix.Tests.HistData;
using ElleLix.Visualization.GraphicLibraryPublic;
using Xunit;

namespace ElleLix.Tests.Trend
{
    /// <summary>The trend at run time in the host stand-in, driven through its script methods
    /// (IRTTrendScriptMethods and the history-source methods), as a run script does.</summary>
    [Collection("HistData")]
    public class TrendClientScriptTests
    {
        private readonly HistoryServerFixture m_fx;

        public TrendClientScriptTests(HistoryServerFixture fx)
        {
            m_fx = fx;
        }

        /// <summary>Runs the trend in a window of the host stand-in with the given values file.</summary>
        internal static void RunTrend(string values, Action<TrendClient, aaChartControl> job)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, values);
            TrendClient trend = new TrendClient();
            Host.ClientSite site = new Host.ClientSite(false, file);
            using (Form window = new Form { Width = 800, Height = 500, ShowInTaskbar = false })
            {
                try
                {
                    ((IWellKnownClientControl)trend).Initialize(site);
                    trend.Dock = DockStyle.Fill;
                    window.Controls.Add(trend);
                    window.Show();
                    ((IRuntimeEvents)trend).OnStartup();
                    ((IRuntimeEvents)trend).OnShow();
                    job(trend, FindChart(trend));
                }
                finally
                {
                    ((IRuntimeEvents)trend).OnHide();
                    ((IRuntimeEvents)trend).OnShutDown();
                    File.Delete(file);
                }
            }
        }

        internal static aaChartControl FindChart(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                aaChartControl chart = c as aaChartControl ?? FindChart(c);
                if (chart != null)
                    return chart;
            }
            return null;
        }

        /// <summary>Pumps messages until the condition holds or the time is up.</summary>
        internal static bool WaitFor(Func<bool> condition, int seconds)
        {
            DateTime until = DateTime.UtcNow.AddSeconds(seconds);
            while (!condition() && DateTime.UtcNow < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return condition();
        }

        internal static string FreeAddress()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return "http://localhost:" + port + "/ITHistoryFileSvc";
        }

        private static string PenName(aaChartControl chart)
        {
            return chart.SelectedItem == null ? null : ((aaTrendItem)chart.SelectedItem).PenName;
        }

        [Fact]
        public void ScriptMethodsSelectScaleRemoveAndClearPensAndSetTheDuration()
        {
            RunTrend("Tank.Level=42\nPump.Flow=17\n", (trend, chart) =>
            {
                Assert.True(trend.AddPen("Level", "Tank.Level", "", "", 0));
                Assert.True(trend.AddPen("Flow", "Pump.Flow", "", "", 0));
                Assert.True(trend.AddPen("Temp", "Tank.Temp", "", "", 0));
                Assert.Equal(3, chart.Items.Length);

                // selection by name, then round the pens
                Assert.True(trend.SetCurrentPen("flow"));
                Assert.Equal("Flow", PenName(chart));
                Assert.False(trend.SetCurrentPen("Nothing"));
                Assert.True(trend.MoveNextPen());
                Assert.Equal("Temp", PenName(chart));
                Assert.True(trend.MoveNextPen());
                Assert.Equal("Level", PenName(chart));
                Assert.True(trend.MovePrevPen());
                Assert.Equal("Temp", PenName(chart));

                // the selected pen's scale, equal limits widened; then all pens
                Assert.True(trend.ScalePen(5, 5));
                Assert.Equal(4, chart.SelectedItem.BottomY);
                Assert.Equal(7, chart.SelectedItem.TopY);
                Assert.Equal(100, chart.Items[0].TopY);
                Assert.True(trend.ScaleAllPens(10, 50));
                foreach (ITrendItemImpl item in chart.Items)
                {
                    Assert.Equal(10, item.BottomY);
                    Assert.Equal(50, item.TopY);
                }

                // the duration comes as an OLE date: a quarter day is six hours, whole days count too
                Assert.True(trend.SetDuration(DateTime.FromOADate(0.25)));
                Assert.Equal(TimeSpan.FromHours(6), chart.TimeSpan);
                Assert.True(trend.SetDuration(DateTime.FromOADate(1.25)));
                Assert.Equal(TimeSpan.FromHours(30), chart.TimeSpan);

                // removing by name, the current pen, then all
                Assert.True(trend.RemovePen("LEVEL"));
                Assert.False(trend.RemovePen("Level"));
                Assert.Equal(2, chart.Items.Length);
                Assert.True(trend.SetCurrentPen("Temp"));
                Assert.True(trend.DeleteCurrentPen());
                Assert.Single(chart.Items);
                Assert.Equal("Flow", ((aaTrendItem)chart.Items[0]).PenName);
                Assert.True(trend.ClearPens());
                Assert.Empty(chart.Items);
                Assert.False(trend.ClearPens());
                Assert.False(trend.ScaleUpAllPens());
            });
        }

        /// <summary>A script turns the highlight of the current pen off: the saved settings keep it.</summary>
        [Fact]
        public void HighlightCurrentPenSetByAScriptIsSavedWithTheSettings()
        {
            string file = Path.GetTempFileName();
            RunTrend("Tank.Level=42\n", (trend, chart) =>
            {
                Assert.True(chart.HighlightCurrentTag);
                trend.PlotArea.HighlightCurrentPen = false;
                Host.ClientMode.Save(trend, file);
            });
            TrendClient loaded = new TrendClient();
            ((IWellKnownClientControl)loaded).Initialize(new Host.ClientSite(false, null));
            Host.ClientMode.Load(loaded, file);
            File.Delete(file);
            ((IRuntimeEvents)loaded).OnStartup();
            Assert.False(loaded.PlotArea.HighlightCurrentPen);
            ((IRuntimeEvents)loaded).OnShutDown();
        }

        /// <summary>A script reads a time cursor's position, shown in the chart's time zone, and
        /// writes it back, or assigns the cursor a clone of itself: the cursor stays as it was.</summary>
        [Fact]
        public void ACursorPositionWrittenBackAsReadLeavesTheCursorInPlace()
        {
            RunTrend("Tank.Level=42\n", (trend, chart) =>
            {
                Assert.True(trend.SetDuration(DateTime.FromOADate(0.75)));
                chart.Options.TimeZone = new aaTimeZone("Tokyo Standard Time");
                DateTime pos = trend.TimeAxis.Cursor1.Pos;
                trend.TimeAxis.Cursor1.Pos = pos;
                Assert.Equal(pos, trend.TimeAxis.Cursor1.Pos);

                // a clone of the cursor assigned back leaves it as it was
                trend.TimeAxis.Cursor1.Width = 3;
                Color color = trend.TimeAxis.Cursor1.Color;
                trend.TimeAxis.Cursor1 = (CursorProperty)trend.TimeAxis.Cursor1.Clone();
                Assert.Equal(3, trend.TimeAxis.Cursor1.Width);
                Assert.Equal(color, trend.TimeAxis.Cursor1.Color);
                Assert.Equal(pos, trend.TimeAxis.Cursor1.Pos);
            });
        }

        /// <summary>Two pens with history from the historian: each plots the history of its own tag.</summary>
        [Fact]
        public void TwoHistoryPensEachPlotTheHistoryOfTheirOwnTag()
        {
            using (SqlConnection c = new SqlConnection(m_fx.ConnectionString("Runtime")))
            {
                c.Open();
                SqlCommand cmd = c.CreateCommand();
                cmd.CommandText = "INSERT INTO Tag (TagName, TagType) VALUES (@a, 1), (@b, 1);" +
                    "INSERT INTO History (DateTime, TagName, Value, vValue, Quality, QualityDetail, OPCQuality) VALUES " +
                    "(@t, @a, 20, 20, 0, 192, 192), (@t, @b, 70, 70, 0, 192, 192)";
                cmd.Parameters.AddWithValue("@a", "Two.Press");
                cmd.Parameters.AddWithValue("@b", "Two.Temp");
                cmd.Parameters.AddWithValue("@t", DateTime.Now.AddSeconds(-40).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture));
                cmd.ExecuteNonQuery();
            }
            RunTrend("Two.Press=25\nTwo.Temp=75\n", (trend, chart) =>
            {
                Assert.NotNull(trend.AddHistorianSource(m_fx.Server, "Historian"));
                Assert.True(trend.AddPen("Press", "Two.Press", m_fx.Server, "Two.Press", 1));
                Assert.True(trend.AddPen("Temp", "Two.Temp", m_fx.Server, "Two.Temp", 1));
                aaTrendItem press = (aaTrendItem)chart.Items[0], temp = (aaTrendItem)chart.Items[1];
                DateTime past = DateTime.UtcNow.AddSeconds(-30);
                Assert.True(WaitFor(() => press.ValueAt(past) == 20 && temp.ValueAt(past) == 70, 30), "each pen's history plotted");
            });
        }

        /// <summary>A pen over a local history file: 036 starts ITHistoryFileSvc.exe (035's service
        /// over the history-file stand-in) and plots the file's best-fit data, then the live value.</summary>
        [Fact]
        public void APenOverALocalHistoryFilePlotsTheBestFitDataOfTheFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), "lgh-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            DateTime now = DateTime.UtcNow;
            File.WriteAllLines(Path.Combine(folder, "trend.lgh"), new[]
            {
                now.AddSeconds(-50).ToString("o") + "\tTank.Level\t20",
                now.AddSeconds(-40).ToString("o") + "\tTank.Level\t30",
                now.AddSeconds(-30).ToString("o") + "\tOther\t99",
                now.AddSeconds(-20).ToString("o") + "\tTank.Level\t" + 40.5.ToString(CultureInfo.InvariantCulture),
            });
            // 036 starts the service and checks the history-file library in its own folder; xunit runs it
            // from a shadow copy, so both go beside that copy and the service finds the rest in the bin folder
            string partFolder = Path.GetDirectoryName(typeof(TrendClient).Assembly.Location);
            string binFolder = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string name in new[] { "ITHistoryFileSvc.exe", "ITHistoryFileSvc.exe.config", "ITHistoryFile.dll" })
            {
                if (!File.Exists(Path.Combine(partFolder, name)))
                    File.Copy(Path.Combine(binFolder, name), Path.Combine(partFolder, name));
            }
            Environment.SetEnvironmentVariable("MONO_PATH", binFolder);
            Environment.SetEnvironmentVariable("ITHISTORYFILESVC_URL", FreeAddress());
            try
            {
                RunTrend("Tank.Level=42\n", (trend, chart) =>
                {
                    Assert.NotNull(trend.AddHistorianSource("LOCALNODE", "History files"));
                    trend.HistorySources.Items[0].UNCPath = folder;
                    Assert.True(trend.AddPen("Level", "Tank.Level", "LOCALNODE", "Tank.Level", 3));
                    aaTrendItem pen = (aaTrendItem)chart.Items[0];
                    Assert.True(WaitFor(() => pen.ValueAt(now.AddSeconds(-45)) == 20 && pen.ValueAt(now.AddSeconds(-15)) == 40.5, 30), "history file plotted");
                    Assert.Equal(30, pen.ValueAt(now.AddSeconds(-35)));
                    Assert.True(double.IsNaN(pen.ValueAt(now.AddSeconds(-55))));
                    Assert.True(WaitFor(() => pen.ValueAt(DateTime.UtcNow.AddSeconds(1)) == 42, 15), "live value follows");
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("ITHISTORYFILESVC_URL", null);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>A history server that does not answer: the log on fails in the trend's own
        /// handling, the pen goes on with its live values and the source reports its status.</summary>
        [Fact]
        public void AHistoryServerThatIsDownLeavesThePenOnLiveValues()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            string server = "127.0.0.1," + ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            RunTrend("Tank.Level=42\n", (trend, chart) =>
            {
                Assert.NotNull(trend.AddHistorianSource(server, "Historian"));
                Assert.True(trend.AddPen("Level", "Tank.Level", server, "Tank.Level", 1));
                aaTrendItem pen = (aaTrendItem)chart.Items[0];
                Assert.Equal("Tank.Level", pen.PenData.HistTag);
                Assert.True(WaitFor(() => pen.ValueAt(DateTime.UtcNow.AddSeconds(1)) == 42, 20), "live value plotted");
                // the history request was sent and went unanswered: the trend keeps running
                WaitFor(() => false, 3);
                Assert.Equal(42, pen.ValueAt(DateTime.UtcNow.AddSeconds(1)));

                string status;
                Assert.False(trend.HistorySources.Items[0].Connect(out status));
                Assert.False(string.IsNullOrEmpty(status));
            });
        }
    }
}
