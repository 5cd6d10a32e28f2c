// Stand-in for the registry's time zone keys (HKLM\SOFTWARE\Microsoft\Windows NT\CurrentVersion\
// Time Zones\<name> with Display, Std, Dlt and TZI, and HKLM\...\Control\TimeZoneInformation),
// which only Windows has. The zones are the system's, named by their Windows names
// (TimeZoneConverter), with the TZI rule read off the zone's transitions in the current year.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TimeZoneConverter;

namespace WindowsApi
{
    public static class TimeZoneRegistry
    {
        private static readonly object s_lock = new object();
        private static SortedDictionary<string, TimeZoneInfo> s_zones;

        /// <summary>The subkey names under Time Zones: one Windows name per zone found here.</summary>
        public static string[] GetSubKeyNames()
        {
            return Zones.Keys.ToArray();
        }

        /// <summary>Display, Std, Dlt (strings) or TZI (44 bytes) of a zone; null when there is none.</summary>
        public static object GetValue(string zoneName, string valueName)
        {
            TimeZoneInfo zone;
            if (zoneName == null || !Zones.TryGetValue(zoneName, out zone))
            {
                return null;
            }
            switch (valueName)
            {
                case "Display":
                    TimeSpan offset = zone.BaseUtcOffset;
                    string utc = offset == TimeSpan.Zero ? "(UTC)" :
                        "(UTC" + (offset < TimeSpan.Zero ? "-" : "+") + offset.ToString(@"hh\:mm", CultureInfo.InvariantCulture) + ")";
                    return utc + " " + zoneName + " (" + zone.Id + ")";
                case "Std":
                    return zoneName;
                case "Dlt":
                    return zoneName.Replace("Standard", "Daylight");
                case "TZI":
                    return BuildTzi(zone, DateTime.UtcNow.Year);
                default:
                    return null;
            }
        }

        /// <summary>StandardName or TimeZoneKeyName of TimeZoneInformation: the machine's zone.</summary>
        public static object GetInformationValue(string valueName)
        {
            // Mono names the zones by their IANA names, Windows by the Windows ones.
            string name = TimeZoneInfo.Local.Id;
            string windowsName;
            if (TZConvert.TryIanaToWindows(name, out windowsName))
            {
                name = windowsName;
            }
            return (valueName == "StandardName" || valueName == "TimeZoneKeyName") ? GetValue(name, "Std") : null;
        }

        private static SortedDictionary<string, TimeZoneInfo> Zones
        {
            get
            {
                lock (s_lock)
                {
                    if (s_zones == null)
                    {
                        var zones = new SortedDictionary<string, TimeZoneInfo>(StringComparer.OrdinalIgnoreCase);
                        foreach (string windowsName in TZConvert.KnownWindowsTimeZoneIds)
                        {
                            string iana;
                            TimeZoneInfo zone = Find(windowsName);
                            if (zone == null && TZConvert.TryWindowsToIana(windowsName, out iana))
                            {
                                zone = Find(iana);
                            }
                            if (zone != null)
                            {
                                zones[windowsName] = zone;
                            }
                        }
                        s_zones = zones;
                    }
                    return s_zones;
                }
            }
        }

        private static TimeZoneInfo Find(string id)
        {
            try
            {
                return TimeZoneInfo.FindSystemTimeZoneById(id);
            }
            catch (TimeZoneNotFoundException)
            {
                return null;
            }
            catch (InvalidTimeZoneException)
            {
                return null;
            }
        }

        /// <summary>
        /// The REG_TZI_FORMAT bytes: Bias, StandardBias, DaylightBias (minutes to add to local
        /// time for UTC), then StandardDate (when daylight time ends, in daylight time) and
        /// DaylightDate (when it starts, in standard time) as SYSTEMTIMEs with year 0, the day
        /// being the week of the month (5 = last).
        /// </summary>
        private static byte[] BuildTzi(TimeZoneInfo zone, int year)
        {
            byte[] tzi = new byte[44];
            DateTime yearStart = new DateTime(year, 1, 1, 12, 0, 0, DateTimeKind.Utc);
            DateTime? dstStart = null, dstEnd = null;
            TimeSpan standard = zone.BaseUtcOffset, daylight = zone.BaseUtcOffset;

            bool before = zone.IsDaylightSavingTime(yearStart);
            for (int day = 1; day <= 366; day++)
            {
                DateTime noon = yearStart.AddDays(day);
                bool now = zone.IsDaylightSavingTime(noon);
                if (now != before)
                {
                    DateTime change = FindChange(zone, noon.AddDays(-1), noon);
                    if (now)
                    {
                        dstStart = change;
                        daylight = zone.GetUtcOffset(noon);
                        standard = zone.GetUtcOffset(noon.AddDays(-1));
                    }
                    else
                    {
                        dstEnd = change;
                    }
                }
                before = now;
            }

            PutInt(tzi, 0, -(int)standard.TotalMinutes);
            if (dstStart.HasValue && dstEnd.HasValue)
            {
                PutInt(tzi, 8, -(int)(daylight - standard).TotalMinutes);
                PutDate(tzi, 12, dstEnd.Value + daylight);
                PutDate(tzi, 28, dstStart.Value + standard);
            }
            return tzi;
        }

        // The first minute in (from, to] that is on the other side of the daylight flag.
        private static DateTime FindChange(TimeZoneInfo zone, DateTime from, DateTime to)
        {
            bool fromDst = zone.IsDaylightSavingTime(from);
            while ((to - from).TotalMinutes > 1)
            {
                DateTime middle = from.AddMinutes(Math.Floor((to - from).TotalMinutes / 2));
                if (zone.IsDaylightSavingTime(middle) == fromDst)
                {
                    from = middle;
                }
                else
                {
                    to = middle;
                }
            }
            return to;
        }

        private static void PutDate(byte[] tzi, int at, DateTime local)
        {
            int millisecond = 0;
            // A change at midnight is written as the last millisecond of the day before, as Windows does.
            if (local.TimeOfDay == TimeSpan.Zero)
            {
                local = local.AddMilliseconds(-1);
                millisecond = 999;
            }
            int week = (local.Day - 1) / 7 + 1;
            if (local.Day + 7 > DateTime.DaysInMonth(local.Year, local.Month))
            {
                week = 5;
            }
            PutShort(tzi, at + 2, local.Month);
            PutShort(tzi, at + 4, (int)local.DayOfWeek);
            PutShort(tzi, at + 6, week);
            PutShort(tzi, at + 8, local.Hour);
            PutShort(tzi, at + 10, local.Minute);
            PutShort(tzi, at + 12, local.Second);
            PutShort(tzi, at + 14, millisecond);
        }

        private static void PutInt(byte[] tzi, int at, int value)
        {
            BitConverter.GetBytes(value).CopyTo(tzi, at);
        }

        private static void PutShort(byte[] tzi, int at, int value)
        {
            BitConverter.GetBytes((short)value).CopyTo(tzi, at);
        }
    }
}
