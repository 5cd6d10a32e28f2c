/*
 * Tests aaTrendDataBestFitList, which splits a time range into the desired number of intervals
 * once SetupList succeeds. Samples reach an interval through GetIntervalData and AssignValue, and
 * each interval keeps only its first, last, minimum and maximum value with their times. The tests
 * check that reduction, the interval boundaries with their one-millisecond gaps, lookups outside
 * the intervals, and setups refused for a negative range or zero intervals.
 */
using System;
using ElleLix.HistClient.Util;
using Xunit;

namespace ElleLix.Tests.HistClient
{
    [Collection("HistClient")]
    public class BestFitTests
    {
        static readonly DateTime T0 = new DateTime(2026, 5, 1, 10, 0, 0);

        /// <summary>
        /// Builds an unset list over T0 to T0 + seconds; a test must call SetupList before any
        /// intervals exist.
        /// </summary>
        static aaTrendDataBestFitList List(int seconds, int intervals)
        {
            aaTrendDataBestFitList list = new aaTrendDataBestFitList
            {
                m_tagName = "Pump.Flow",
                m_timeStart = T0,
                m_timeEnd = T0.AddSeconds(seconds),
                m_numIntervalsDesired = intervals
            };
            return list;
        }

        [Fact]
        public void ReducesSamplesToFirstLastMinAndMaxPerInterval()
        {
            aaTrendDataBestFitList list = List(40, 4);
            Assert.Equal(0, list.SetupList());

            // Twenty samples two seconds apart over 40 s and 4 intervals of 10 s put five samples
            // in each interval, so interval 0 sees 5, 9, 1, 7, 3 at 0, 2, 4, 6, 8 s and interval 1
            // sees 4, 6, 2, 8, 0.
            double[] values = { 5, 9, 1, 7, 3, 4, 6, 2, 8, 0 };
            for (int i = 0; i < 20; i++)
            {
                DateTime t = T0.AddSeconds(2 * i);
                list.GetIntervalData(t).AssignValue(t, values[i % 10], 192);
            }

            Assert.Equal(4, list.GetRecordCount());
            Assert.Equal(20, list.GetNumberSamplesSeen());
            // Traced from the first five values: first 5 at 0 s, last 3 at 8 s, minimum 1 at 4 s,
            // maximum 9 at 2 s.
            aaTrendDataBestFit first = list.GetAt(0);
            Assert.Equal(5, first.m_numValuesSeen);
            Assert.Equal(5, first.m_firstValue);
            Assert.Equal(T0, first.m_firstValueTime);
            Assert.Equal(3, first.m_lastValue);
            Assert.Equal(T0.AddSeconds(8), first.m_lastValueTime);
            Assert.Equal(1, first.m_minValue);
            Assert.Equal(T0.AddSeconds(4), first.m_minValueTime);
            Assert.Equal(9, first.m_maxValue);
            Assert.Equal(T0.AddSeconds(2), first.m_maxValueTime);
            aaTrendDataBestFit second = list.GetAt(1);
            Assert.Equal(new[] { 4.0, 0.0, 0.0, 8.0 }, new[] { second.m_firstValue, second.m_lastValue, second.m_minValue, second.m_maxValue });
            // A time exactly at the range end still belongs to the last interval, so the end is
            // inclusive.
            Assert.Same(list.GetAt(3), list.GetIntervalData(T0.AddSeconds(40)));
        }

        [Fact]
        public void IntervalsCoverTheRangeWithOneMillisecondGapsAndBadRangesAreRefused()
        {
            aaTrendDataBestFitList list = List(10, 4);
            list.SetupList();

            // 10 s over 4 intervals: 0..2499 ms, 2500..4999 ms, ...; the last ends at the range end.
            Assert.Equal(T0.AddMilliseconds(2499), list.GetAt(0).m_timeEnd);
            Assert.Equal(T0.AddMilliseconds(2500), list.GetAt(1).m_timeStart);
            Assert.Equal(T0.AddSeconds(10), list.GetAt(3).m_timeEnd);
            // 24,995,000 ticks is 2499.5 ms, which falls between the end of interval 0 (2499 ms)
            // and the start of interval 1 (2500 ms), so no interval holds it.
            Assert.Null(list.GetIntervalData(T0.AddTicks(24995000)));
            Assert.Null(list.GetIntervalData(T0.AddSeconds(11)));

            // Both a negative range and zero intervals make SetupList return -1.
            Assert.Equal(-1, List(-10, 4).SetupList());
            Assert.Equal(-1, List(10, 0).SetupList());
            // After a refused setup, the list has no records and every lookup gives null rather
            // than throwing.
            aaTrendDataBestFitList empty = List(10, 0);
            empty.SetupList();
            Assert.Equal(0, empty.GetRecordCount());
            Assert.Null(empty.GetIntervalData(T0));
        }
    }
}
