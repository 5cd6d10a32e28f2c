/////////////////////////////////////////////////////////////////////////////
//
// aaTimeZone is used to represent time zones in terms of UTC, including
//  awareness of the daylight savings time configuration.
// 
// The code currently assumes only constant DST periods without exceptions.
// In reality, all months can change dates and durations because of exceptions 
// or rule changes. 
// For example: In 2007 for the first time Brazil changed the DST period from 
// "last Sunday of October" to "first Sunday of November". 


using System;
using System.Collections;
using System.IO;
using System.Security;
using System.Security.Permissions;
using Microsoft.Win32;

namespace ElleLix.HistClient.Util {
    /// <summary>
    /// A time zone read from the registry, with its daylight saving time rules.
    /// </summary>
    public class aaTimeZone
    {
        /// <summary>
        /// The location in the registry where the time zone is stored.
        /// </summary>
        public static string TimeZoneInformationRegistryPath = 
            @"SYSTEM\CurrentControlSet\Control\TimeZoneInformation";

        private static string TimeZoneRegistryPath =
            @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Time Zones\";

        private string m_registryName;
        private string m_displayName;
        private string m_standardName;
        private string m_daylightName;
        private int m_standardOffset;
        private int m_daylightOffset;
        private aaTimeZoneThreshold m_dst_start;
        private aaTimeZoneThreshold m_dst_end;

        /// <summary>
        /// Build from registry
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name="Execution")]
        public aaTimeZone(string registryName)
        {
            // Read permission is asserted only for this one key, and the finally block always
            // reverts it.
            string checkPath = Path.Combine(Registry.LocalMachine.Name,
                TimeZoneRegistryPath + registryName);

            new RegistryPermission(RegistryPermissionAccess.Read, checkPath).Assert();

            try
            {
                this.m_registryName = registryName;

                // time zone open registry key for registry

                RegistryKey hkey = Registry.LocalMachine.OpenSubKey(
                    TimeZoneRegistryPath + registryName);

                // A missing key or value makes this throw, and the permission is still reverted.
                m_displayName = GetZoneValue(hkey, registryName, "Display").ToString();
                m_standardName = GetZoneValue(hkey, registryName, "Std").ToString();
                m_daylightName = GetZoneValue(hkey, registryName, "Dlt").ToString();

                byte[] tzi = GetZoneValue(hkey, registryName, "TZI") as byte[];

                if (hkey != null) hkey.Close();

                // TZI holds the bias at byte 0, the standard bias at 4, the daylight bias at 8,
                // and two 16-byte transition dates at 12 (standard) and 28 (daylight). Biases are
                // minutes to add to local time to get UTC, so they are negated into offsets east
                // of UTC. For example, bias 300 and daylight bias -60 give a standard offset of
                // -300 and a daylight offset of -240.
                int bias = -aaTimeZoneThreshold.GetInt(tzi, 0);
                m_standardOffset = bias - aaTimeZoneThreshold.GetInt(tzi, 4);
                m_daylightOffset = bias - aaTimeZoneThreshold.GetInt(tzi, 8);

                // DST ends at the standard-time date, which is expressed in the daylight offset in
                // force just before it. DST starts at the daylight date, which is expressed in the
                // standard offset.
                m_dst_end = new aaTimeZoneThreshold(tzi, 12, m_daylightOffset);
                m_dst_start = new aaTimeZoneThreshold(tzi, 28, m_standardOffset);
            }
            finally
            {
                CodeAccessPermission.RevertAssert();
            }
        }

        /// <summary>
        /// ToString method for the class.
        /// </summary>
        public override string ToString()
        {
            return m_displayName;
        }

        /// <summary>
        /// Determines whether this time zone is equal to the provided object.
        /// </summary>
        public override bool Equals(object obj)
        {
            aaTimeZone that = obj as aaTimeZone;

            if (null == that)
            {
                return false;
            }

            // Two zones are equal exactly when their registry names are equal. GetHashCode uses
            // the same name, so the two stay consistent.
            return m_registryName.Equals(that.m_registryName);
        }

        /// <summary>
        /// Gets the hash code for this time zone.
        /// </summary>
        public override int GetHashCode()
        {
            return this.RegistryName.GetHashCode();
        }

        /// <summary>
        /// Gets the offset in minutes for the standard time.
        /// </summary>
        public int StandardOffset
        {
            get
            {
                return m_standardOffset;
            }
        }

        /// <summary>
        /// Gets the offset in minutes for daylight saving time.
        /// </summary>
        public int DaylightOffset
        {
            get
            {
                return m_daylightOffset;
            }
        }

        /// <summary>
        /// Determines whether this time zone observes daylight savings time.
        /// </summary>
        public bool DstObserved
        {
            get
            {
                return m_dst_start.Observed;
            }
        }

        /// <summary>
        /// Determines whether this time zone observes a reversed daylight 
        /// savings time.
        /// </summary>
        public bool DstReversed
        {
            get
            {
                if (DstObserved)
                {
                    // When start comes later in the year than end, the DST period spans the new
                    // year, as in southern hemisphere zones.
                    return (m_dst_start.Base.CompareTo(m_dst_end.Base) > 0);
                }
                return false;
            }
        }
		
        /// <summary>
        /// The registry name for this time zone.
        /// </summary>
        public string RegistryName
        {
            get
            {
                return m_registryName;
            }
        }

        /// <summary>
        /// The descriptive name of this time zone.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return m_displayName;
            }
        }

        /// <summary>
        /// A descriptive name associated with the non-daylight savings time 
        /// period of this time zone.
        /// </summary>
        public string StandardName
        {
            get
            {
                return m_standardName;
            }
        }

        /// <summary>
        /// Tells whether the current time lies in daylight savings time.
        /// </summary>
        public bool InDaylightSavingsTime
        {
            get
            {
                return DateTimeUtcInDst(DateTime.UtcNow);
            }
        }

        /// <summary>
        /// Determines if the given utc time would be in daylight savings 
        /// time if it were in this time zone.
        /// </summary>
        public bool DateTimeUtcInDst(DateTime when)
        {
            if (DstObserved)
            {
                if (DstReversed)
                {
                    // In a reversed zone, DST lies outside the stretch from end to start, so the
                    // two tests are combined with OR.
                    return m_dst_end.LessThan(when) || 
                        !m_dst_start.LessThan(when);
                }
                else
                {
                    return m_dst_end.LessThan(when) && 
                        !m_dst_start.LessThan(when);
                }
            }

            return false;
        }

        /// <summary>
        /// The time zone name for the present time.
        /// </summary>
        public string Name
        {
            get 
            { 
                return InDaylightSavingsTime ? m_daylightName : m_standardName; 
            }
        }

        /// <summary>
        /// The offset for the present time.
        /// </summary>
        public int Offset
        {
            get 
            { 
                return InDaylightSavingsTime ? m_daylightOffset : m_standardOffset; 
            }
        }

        /// <summary>
        /// Gets a descriptive string for when daylight savings time begins in 
        /// the given year.
        /// </summary>
        public string StartForYear(int year)
        {
            return m_dst_start.ForYear(year);
        }

        /// <summary>
        /// Gets a descriptive string for when daylight savings time ends in the
        /// given year.
        /// </summary>
        public string EndForYear(int year)
        {
            return m_dst_end.ForYear(year);
        }

        /// <summary>
        /// Computes the equivalent local time.
        /// </summary>
        public DateTime FromUtc(DateTime utc)
        {
            return utc.AddMinutes(this.OffsetAtUtc(utc));
        }

        /// <summary>
        /// Computes the equivalent utc time.
        /// </summary>
        public DateTime ToUtc(DateTime dateTime)
        {
            // The daylight offset is tried first. The result is kept only if it falls inside DST,
            // otherwise the standard offset is used. A local time that occurs twice at the end of
            // DST therefore resolves to the daylight reading.
            DateTime testTime = dateTime.AddMinutes(-m_daylightOffset);

            return DateTimeUtcInDst(testTime) ? testTime : dateTime.AddMinutes(-m_standardOffset);
        }

        /// <summary>
        /// Returns true if this time zone is the current time zone of the local machine.
        /// </summary>
        public bool IsLocalTimeZone
        {
            get
            {
                // This builds a new zone list on every call.
                return this.Equals(new aaTimeZoneList().LocalTimeZone);
            }
        }

        /// <summary>
        /// Converts the given range into ranges of a single offset only.
        /// </summary>
        public ArrayList ConvertToRanges(DateTime start, DateTime end)
        {
            ArrayList ranges = new ArrayList();

            if (DstObserved)
            {
                // The range is split at every DST threshold until the end, so each part has a
                // single offset. A zone without DST gives one range.
                while (end.CompareTo(NextThreshold(start)) > 0)
                {
                    DateTime next = NextThreshold(start);
                    ranges.Add(new aaTimeZoneRange(this, start, next));
                    start = next;
                }
                ranges.Add(new aaTimeZoneRange(this, start, end));
            }
            else
            {
                ranges.Add(new aaTimeZoneRange(this, start, end));
            }

            return ranges;
        }

        // assumes -12-12 hours
        internal int OffsetAtUtc(DateTime utc)
        {
            return DateTimeUtcInDst(utc) ? m_daylightOffset : m_standardOffset;
        }

        // the next time zone threshold for the given utc time
        private DateTime NextThreshold(DateTime utc)
        {
            // This returns the earliest threshold after utc in its year. If both thresholds of
            // that year have passed, it returns the earlier threshold of the next year.
            DateTime us = m_dst_start.GetUtcDateTimeInYear(utc.Year);
            DateTime ds = m_dst_end.GetUtcDateTimeInYear(utc.Year);

            if (ds.CompareTo(utc) > 0)
            {
                return ((us.CompareTo(utc) > 0) && (ds.CompareTo(us) > 0)) ? 
                    us : ds;
            }
            else
            {
                if (us.CompareTo(utc) > 0)
                {
                    return us;
                }
                else
                {
                    us = m_dst_start.GetUtcDateTimeInYear(utc.Year + 1);
                    ds = m_dst_end.GetUtcDateTimeInYear(utc.Year + 1);

                    return ds.CompareTo(us) > 0 ? us : ds;
                }
            }
        }

        #region Static Methods

        /// <summary>
        /// Gets a list of time zones from the registry.
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name="Execution")]
        public static aaTimeZone[] GetTimeZones()
        {
            string checkPath = Path.Combine(Registry.LocalMachine.Name,
                TimeZoneRegistryPath);

            new RegistryPermission(RegistryPermissionAccess.Read, checkPath).Assert();

            try
            {
                RegistryKey hkey = Registry.LocalMachine.OpenSubKey(TimeZoneRegistryPath);

                // Without the Windows time zone keys (Mono), the stand-in names the system's zones.
                string[] names = hkey != null ? hkey.GetSubKeyNames() : WindowsApi.TimeZoneRegistry.GetSubKeyNames();

                if (hkey != null) hkey.Close();

                aaTimeZone[] result = new aaTimeZone[names.Length];

                for (int i = 0; i < names.Length; i++)
                {
                    // Each zone reads its own key, so one unreadable subkey makes the whole call
                    // throw.
                    result[i] = new aaTimeZone(names[i]);
                }

                return result;
            }
            finally
            {
                CodeAccessPermission.RevertAssert();
            }
        }
		
        /// <summary>
        /// A value of the zone's registry key, or, where the registry has no time zone keys
        /// (Mono), the same value from the stand-in.
        /// </summary>
        private static object GetZoneValue(RegistryKey hkey, string registryName, string valueName)
        {
            return hkey != null ? hkey.GetValue(valueName) : WindowsApi.TimeZoneRegistry.GetValue(registryName, valueName);
        }

        #endregion Static Methods
    }
}
