using System;
using System.IO;
using System.Windows.Forms;
using ElleLix.HistClient;
using ElleLix.HistClient.UI;
using ElleLix.Visualization.GraphicLibraryPublic;
using Xunit;

namespace ElleLix.Tests.Trend
{
    public class TrendClientLiveTests
    {
        /// <summary>
        /// Depth-first search; the first chart found wins, and null comes back when there is none.
        /// </summary>
        private static aaChartControl FindChart(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                aaChartControl chart = c as aaChartControl ?? FindChart(c);
                if (chart != null)
                    return chart;
            }
            return null;
        }

        /// <summary>The trend as the visualization host runs it: a pen added by script gets the
        /// live values of its expression from the host's values file and plots them.</summary>
        [Fact]
        public void ALivePenPlotsTheValuesOfItsExpression()
        {
            string values = Path.GetTempFileName();
            // Only Tank.Level has a value; Pump.Flow gets none from the file.
            File.WriteAllText(values, "Tank.Level=42\n");
            TrendClient trend = new TrendClient();
            Host.ClientSite site = new Host.ClientSite(false, values);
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
                    Assert.True(trend.AddPen("Level", "Tank.Level", "", "", 0));
                    Assert.True(trend.AddPen("Flow", "Pump.Flow", "", "", 0));

                    aaChartControl chart = FindChart(trend);
                    DateTime until = DateTime.UtcNow.AddSeconds(15);
                    // Samples arrive through the message loop, so messages are pumped while
                    // polling. Polling stops after 15 s, or once both pens exist and the first has
                    // a sample.
                    while (DateTime.UtcNow < until && (chart.Items.Length < 2 || ((aaTrendItem)chart.Items[0]).Samples.Count == 0))
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    Assert.Equal(2, chart.Items.Length);
                    aaTrendItem level = (aaTrendItem)chart.Items[0];
                    Assert.NotEmpty(level.Samples);
                    // Reading 1 s ahead gives the latest sample, which must be the file's 42.
                    Assert.Equal(42, level.ValueAt(DateTime.UtcNow.AddSeconds(1)));
                }
                finally
                {
                    ((IRuntimeEvents)trend).OnHide();
                    ((IRuntimeEvents)trend).OnShutDown();
                    File.Delete(values);
                }
            }
        }
    }
}
