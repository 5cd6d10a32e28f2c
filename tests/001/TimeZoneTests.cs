/*
 * Checks aaTimeZoneList, built from the zones the machine knows, and how its aaTimeZone objects
 * convert between UTC and local time. Offsets are minutes relative to UTC, so Eastern time is -300
 * in standard time and -240 in daylight time. ConvertToRanges cuts a UTC span into local ranges at
 * each offset change, which is what the manual history queries in the retrieval tests are built
 * from.
 */
using System;
using System.Linq;
using ElleLix.HistClient.Util;
using Xunit;

namespace ElleLix.Tests.HistClient
{
    [Collection("HistClient")]
    public class TimeZoneTests
    {
        [Fact]
        public void ListsTheZonesByOffsetAndFindsTheMachineZone()
        {
            aaTimeZoneList list = new aaTimeZoneList();
            aaTimeZone[] zones = list.DisplayList;

            Assert.True(zones.Length > 100);
            // Only the offsets are compared, so zones that share an offset may come in any order.
            Assert.Equal(zones.Select(z => z.StandardOffset).OrderBy(o => o), zones.Select(z => z.StandardOffset));
            aaTimeZone eastern = list.GetTimeZoneByRegistryName("Eastern Standard Time");
            Assert.Equal(-300, eastern.StandardOffset);
            Assert.Equal(-240, eastern.DaylightOffset);
            // The lookup by standard name and offset returns the very same object, so the list
            // keeps one instance per zone.
            Assert.Same(eastern, list.GetTimeZoneByStandardNameAndOffset(eastern.StandardName, -300));
            Assert.Null(list.GetTimeZoneByRegistryName("Nowhere Standard Time"));

            aaTimeZone local = list.LocalTimeZone;
            DateTime now = DateTime.UtcNow;
            // Both sides convert the same instant, so the local zone has to agree with
            // TimeZoneInfo.Local.
            Assert.Equal(TimeZoneInfo.ConvertTimeFromUtc(now, TimeZoneInfo.Local), local.FromUtc(now));
        }

        [Fact]
        public void ConvertsTimesAcrossDaylightSavingTime()
        {
            aaTimeZoneList list = new aaTimeZoneList();
            aaTimeZone eastern = list.GetTimeZoneByRegistryName("Eastern Standard Time");
            aaTimeZone sydney = list.GetTimeZoneByRegistryName("AUS Eastern Standard Time");

            // Noon UTC is 07:00 in winter (UTC-5) and 08:00 in summer (UTC-4); ToUtc reverses
            // both.
            Assert.Equal(new DateTime(2026, 1, 15, 7, 0, 0), eastern.FromUtc(new DateTime(2026, 1, 15, 12, 0, 0)));
            Assert.Equal(new DateTime(2026, 7, 1, 8, 0, 0), eastern.FromUtc(new DateTime(2026, 7, 1, 12, 0, 0)));
            Assert.Equal(new DateTime(2026, 7, 1, 12, 0, 0), eastern.ToUtc(new DateTime(2026, 7, 1, 8, 0, 0)));
            Assert.Equal(new DateTime(2026, 1, 15, 12, 0, 0), eastern.ToUtc(new DateTime(2026, 1, 15, 7, 0, 0)));
            Assert.False(eastern.DstReversed);

            // Southern hemisphere: daylight time spans the new year.
            Assert.True(sydney.DstReversed);
            // Sydney is UTC+11 in its summer and UTC+10 in its winter, the reverse of the northern
            // pattern.
            Assert.Equal(new DateTime(2026, 1, 15, 11, 0, 0), sydney.FromUtc(new DateTime(2026, 1, 15, 0, 0, 0)));
            Assert.Equal(new DateTime(2026, 7, 15, 10, 0, 0), sydney.FromUtc(new DateTime(2026, 7, 15, 0, 0, 0)));

            // A range is split where the offset changes (2026-03-08 07:00 UTC in New York).
            aaTimeZoneRange[] ranges = eastern.ConvertToRanges(new DateTime(2026, 3, 8, 0, 0, 0), new DateTime(2026, 3, 9, 0, 0, 0))
                                              .Cast<aaTimeZoneRange>().ToArray();
            Assert.Equal(new[] { -300, -240 }, ranges.Select(r => r.Offset));
            // Ranges are in local time: the first ends at 02:00 standard time and the second
            // starts at 03:00 daylight time, so the skipped local hour belongs to neither.
            Assert.Equal(new DateTime(2026, 3, 8, 2, 0, 0), ranges[0].End);
            Assert.Equal(new DateTime(2026, 3, 8, 3, 0, 0), ranges[1].Start);
            // A day without an offset change stays one range.
            Assert.Single(eastern.ConvertToRanges(new DateTime(2026, 6, 1), new DateTime(2026, 6, 2)).Cast<object>());
        }
    }
}
