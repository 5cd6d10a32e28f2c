/*
 * Runs the trend control live inside a shown window and drives it through its host interfaces in a
 * fixed order: Initialize, OnStartup and OnShow, then OnHide and OnShutDown in a finally block.
 * Pens are added through the script method. The chart is found by a recursive search of the
 * trend's child controls. Values are plotted only while the message loop runs, so each test pumps
 * messages or polls up to a deadline before it asserts. The second test feeds the two sites in a
 * chosen order to check that only the moved trend's pens are reset.
 */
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
        /// Depth first: each child is tested, then its own descendants, before the next sibling is
        /// tried; returns null when nothing under parent is a chart.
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
            // Temp file of name=value lines passed to the site as its values file; it is deleted
            // in the finally block.
            string values = Path.GetTempFileName();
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
                    // Tank.Level has a value in the file and Pump.Flow has none, so the chart must
                    // hold both items while only the first is checked for samples.
                    Assert.True(trend.AddPen("Level", "Tank.Level", "", "", 0));
                    Assert.True(trend.AddPen("Flow", "Pump.Flow", "", "", 0));

                    aaChartControl chart = FindChart(trend);
                    // Polls for up to 15 seconds, pumping messages so timers and redraws run,
                    // until both items exist and the first has a sample; on timeout the loop just
                    // ends and the asserts below fail.
                    DateTime until = DateTime.UtcNow.AddSeconds(15);
                    while (DateTime.UtcNow < until && (chart.Items.Length < 2 || ((aaTrendItem)chart.Items[0]).Samples.Count == 0))
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    Assert.Equal(2, chart.Items.Length);
                    aaTrendItem level = (aaTrendItem)chart.Items[0];
                    Assert.NotEmpty(level.Samples);
                    // The value read just past the current time must be the 42 written to the
                    // values file.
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

        /// <summary>Two trends in one process, one of them moved to another owning object: that
        /// trend reloads its relative pens on its next value, even when the other trend gets a
        /// value first.</summary>
        [Fact]
        public void AnOwningObjectChangeReloadsThePensOfItsOwnTrend()
        {
            // Two trends in one process, each with its own site and no values file.
            var trends = new TrendClient[2];
            var sites = new Host.ClientSite[2];
            using (Form window = new Form { Width = 800, Height = 500, ShowInTaskbar = false })
            {
                try
                {
                    for (int i = 0; i < 2; i++)
                    {
                        // Docked top and bottom so both trends are visible in the one window.
                        trends[i] = new TrendClient { Dock = i == 0 ? DockStyle.Top : DockStyle.Bottom, Height = 230 };
                        sites[i] = new Host.ClientSite(false, null);
                        ((IWellKnownClientControl)trends[i]).Initialize(sites[i]);
                        window.Controls.Add(trends[i]);
                    }
                    window.Show();
                    foreach (TrendClient trend in trends)
                    {
                        ((IRuntimeEvents)trend).OnStartup();
                        ((IRuntimeEvents)trend).OnShow();
                        // Me.Level is relative to the owning object, which is changed below for
                        // the first trend only.
                        Assert.True(trend.AddPen("Level", "Me.Level", "", "", 0));
                    }
                    aaTrendItem level = (aaTrendItem)FindChart(trends[0]).Items[0];
                    Assert.True(TrendClientScriptTests.WaitFor(() => level.Samples.Count > 0, 15), "live value plotted");

                    ((IRuntimeEvents)trends[0]).OnOwningObjectChange("Tank2");
                    // The second trend's site is fed first, then the first's; the first trend's
                    // samples must still be cleared, so its reload depends on its own value and
                    // not on whichever value arrives next.
                    sites[1].Feed();
                    sites[0].Feed();
                    Assert.Empty(level.Samples);
                }
                finally
                {
                    // Both trends are hidden and shut down even when an assert fails.
                    foreach (TrendClient trend in trends)
                    {
                        ((IRuntimeEvents)trend).OnHide();
                        ((IRuntimeEvents)trend).OnShutDown();
                    }
                }
            }
        }
    }
}
