/*
 * Tests the chart control on its own. A minimal ITrendContainer supplies fetched rows, and the
 * tests cover plotting, scaling of one pen or all pens, and the time window with its freeze
 * switch. Pen builds a real-time trend item with a fixed solid red style and the given scale
 * limits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using ElleLix.HistClient;
using ElleLix.HistClient.UI;
using Xunit;

namespace ElleLix.Tests.Trend
{
    public class TrendChartTests
    {
        /// <summary>
        /// Rows is the SortedList the chart reads through GetDataSetForTrend, keyed by pen id.
        /// Fetched raises the fetched event by hand.
        /// </summary>
        private class Container : ITrendContainer
        {
            public readonly SortedList Rows = new SortedList();
            public event DataSetForTrendFetchedEventHandler OnDataSetForTrendFetched;
            public SortedList GetDataSetForTrend() { return Rows; }
            public void Fetched() { OnDataSetForTrendFetched?.Invoke(this, EventArgs.Empty); }
        }

        private static aaRTTrendItem Pen(aaChartControl chart, string id, double min, double max)
        {
            PenStyle style = new PenStyle(1, DashStyle.Solid, 2, aaTrendValueFormat.Decimal, (int)aaTrendType.Connect, 0);
            return new aaRTTrendItem(chart, new RTPenData(true, id, id, "", "", Color.Red, "", "", style, id), null, min, max);
        }

        [Fact]
        public void FetchedSamplesArePlottedOnceInTimeOrder()
        {
            using (aaChartControl chart = new aaChartControl(true))
            {
                Container container = new Container();
                chart.TrendContainer = container;
                aaRTTrendItem pen = Pen(chart, "p1", 0, 100);
                chart.AddTagsForRTT(new[] { pen });
                DateTime t0 = DateTime.UtcNow.AddSeconds(-30);
                List<RTDataRow> rows = new List<RTDataRow>
                {
                    new RTDataRow(t0.AddSeconds(2), "Tank.Level", 20, "20", 192, 0, 192, 0, 0),
                    new RTDataRow(t0, "Tank.Level", 10, "10", 192, 0, 192, 0, 0),
                };
                container.Rows["p1"] = rows;
                container.Fetched();
                // Raising the event twice with the same rows must still leave two samples, not
                // four.
                container.Fetched();
                Assert.Equal(2, chart.Items.Length == 1 ? ((aaTrendItem)chart.Items[0]).Samples.Count : -1);
                // The expected values are the latest sample at or before each time: 10 at 1 s, 20
                // at 5 s, and NaN before the first sample.
                Assert.Equal(10, pen.ValueAt(t0.AddSeconds(1)));
                Assert.Equal(20, pen.ValueAt(t0.AddSeconds(5)));
                Assert.True(double.IsNaN(pen.ValueAt(t0.AddSeconds(-1))));
            }
        }

        [Fact]
        public void ScalingChangesTheSelectedPenOrAllPens()
        {
            using (aaChartControl chart = new aaChartControl(true))
            {
                aaRTTrendItem a = Pen(chart, "a", 0, 100), b = Pen(chart, "b", 0, 10);
                chart.AddTagsForRTT(new[] { a, b });
                chart.SelectedIndex = 0;
                // Scaling up pen a narrows its 0 to 100 range by 5 at each end, giving 5 to 95,
                // and leaves pen b at 0 to 10. Moving all pens down then lifts b's bottom from 0
                // to 1, a tenth of its range.
                Assert.True(chart.ScaleUpTag());
                Assert.Equal(5, a.BottomY, 6);
                Assert.Equal(95, a.TopY, 6);
                Assert.Equal(10, b.TopY);
                Assert.True(chart.ScaleMoveDownAllTags());
                Assert.Equal(1, b.BottomY, 6);
                a.AddSample(DateTime.UtcNow, 40);
                a.AddSample(DateTime.UtcNow.AddSeconds(1), 60);
                // Auto scale fits the selected pen to its own samples, 40 to 60.
                Assert.True(chart.ScaleAutoTag());
                Assert.Equal(40, a.BottomY);
                Assert.Equal(60, a.TopY);

                chart.Remove(a);
                chart.Remove(b);
                // With no pens left, all-pen scaling returns false and nothing is selected.
                Assert.False(chart.ScaleUpAllTags());
                Assert.Null(chart.SelectedItem);
            }
        }

        [Fact]
        public void TimeRangeIsTheEndLessTheSpanAndFreezeNeedsPermission()
        {
            using (aaChartControl chart = new aaChartControl(true))
            {
                DateTime end = new DateTime(2026, 1, 1, 12, 0, 0, DateTimeKind.Utc);
                chart.EndTime = end;
                chart.TimeSpan = TimeSpan.FromMinutes(10);
                Assert.Equal(end.AddMinutes(-10), chart.StartTime);
                // Zoom(100) doubles the span from 10 to 20 minutes around the old centre at end−5
                // min, so the window runs from end−15 to end+5. Scroll(-50) then moves it back by
                // half the span, 10 minutes, to end at end−5.
                chart.Zoom(100);
                Assert.Equal(TimeSpan.FromMinutes(20), chart.TimeSpan);
                Assert.Equal(end.AddMinutes(5), chart.EndTime);
                chart.Scroll(-50);
                Assert.Equal(end.AddMinutes(-5), chart.EndTime);

                // Freeze mode only turns on while AllowFreeze is true.
                chart.AllowFreeze = false;
                chart.SetFreezeMode();
                Assert.False(chart.FreezeModeOn);
                chart.AllowFreeze = true;
                chart.SetFreezeMode();
                Assert.True(chart.FreezeModeOn);
                chart.ResetFreezeMode();
                Assert.False(chart.FreezeModeOn);
            }
        }
    }
}
