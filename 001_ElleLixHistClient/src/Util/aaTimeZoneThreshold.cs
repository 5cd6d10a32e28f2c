#region Using directives

using System;
using Microsoft.Win32;
using System.Security.Permissions;
using ElleLix.Diagnostics;
#endregion
namespace ElleLix.HistClient.Util
{
    /// <summary>
    /// A daylight saving threshold read from the registry time zone data.
    /// </summary>
    internal class aaTimeZoneThreshold
    {
        private DateTime m_base;
        private bool m_observed; 
        private bool m_absolute;
        private int m_dayOfWeek;
        private int m_day;
        private int m_utcOffset;

        /// <summary>
        /// Construct the object from the registry buffer and offset
        /// </summary>
        /// <param name="tzi">The registry buffer containing the binary data</param>
        /// <param name="offset">The offset into tzi for the current time</param>
        /// <param name="utcOffset">The offset in the UTC time</param>
        public aaTimeZoneThreshold(byte[] tzi, int offset, int utcOffset)
        {
            m_utcOffset = utcOffset;
            // Based on days in month so start on Jan 1
            int m = GetShort(tzi, offset + 2);
            m_observed = 0 != m;
            if (m_observed)
            {
                // construct a date object with the parameters supplied
                m_base = new DateTime(1, m, 1, GetShort(tzi, offset + 8), GetShort(tzi, offset + 10), GetShort(tzi, offset + 12),GetShort(tzi, offset + 14));									
                m_dayOfWeek = GetShort(tzi, offset + 4);
                m_day = GetShort(tzi, offset + 6);
                // A nonzero year field marks a fixed date; otherwise the day field is the week of
                // the month, where 5 means the last week.
                m_absolute = 0 != GetShort(tzi, offset);
                if (m_absolute)
                {
                    // this does all the calculations because there was an absolute entry in the registry
                    m_base = m_base.AddDays(m_day - 1);
                }
            }
        }

        /// <summary>
        /// Format the threshold for the current year
        /// </summary>
        /// <returns>Short date and time, or an empty string when not observed</returns>
        public override string ToString()
        {
            return ForYear(DateTime.Now.Year);
        }

        /// <summary>
        /// Determine if this time zone has daylight savings times
        /// </summary>
        public bool Observed
        {
            get { return m_observed; }
        }

        /// <summary>
        /// Calculate the date time for this object to determine the net result
        /// </summary>
        /// <param name="year">year to be considered</param>
        /// <returns>DateTime object to handle Daylight Savings</returns>
        public DateTime GetDateTimeInYear(int year)
        {
            // The base year is 1, so adding year-1 moves the date into the target year.
            DateTime when = m_base.AddYears(year - 1);
            if (!m_absolute)
            {
                // Previously computed day of the week the threshold occurred or reoccurred in its initial year (0 = Sunday, 6 = Saturday).
                // day_of_week is really the offset (ahead) of our sunday based day of week
                // add day of week to first day of month that falls on sunday.
                when = when.AddDays((7 + m_dayOfWeek - (int)when.DayOfWeek) % 7 + (m_day - 1) * 7);
                if (when.Month > m_base.Month)
                    when = when.AddDays(-7);
                // add day to the fact that the 0 hour started on the previous day
                if (0 == m_base.Hour)
                    when = when.AddDays(1);
            }
            return when;
        }
        /// <summary>
        /// Calculate the UTC date time for supplied year
        /// </summary>
        /// <param name="year">year to be considered</param>
        /// <returns>Date time for the current year</returns>
        public DateTime GetUtcDateTimeInYear(int year)
        {
            // The stored offset is in minutes and is UTC minus local, so subtracting it gives UTC.
            // For example, a local 02:00 with an offset of -300 becomes 07:00 UTC.
            return GetDateTimeInYear(year).AddMinutes(-m_utcOffset);
        }

        /// <summary>
        /// Is the supplied date less than this date
        /// </summary>
        /// <param name="when"></param>
        /// <returns>True if this date is later</returns>
        public bool LessThan(DateTime when)
        {
            // return true if we're later
            return (GetUtcDateTimeInYear(when.Year).CompareTo(when) > 0);
        }

        /// <summary>
        /// Get the integer value from the tzi data
        /// </summary>
        /// <param name="tzi">registry buffer to get the value from</param>
        /// <param name="offset">offset into the array</param>
        public static int GetInt(byte[] tzi, int offset)
        {
            // Two little-endian shorts are combined; the low half is masked so its sign does not
            // carry into the high half.
            return ((GetShort(tzi, offset + 2) << 16)
                + (0xffff & GetShort(tzi, offset)));
        }

        /// <summary>
        /// Get the short value from the tzi data
        /// </summary>
        /// <param name="tzi">registry buffer to get the value from</param>
        /// <param name="offset">offset into the array</param>
        public static short GetShort(byte[] tzi, int offset)
        {
            // The bytes are little-endian; the high byte's sign bit makes the result negative.
            return (short)((tzi[offset + 1] << 8) + tzi[offset]);
        }

        internal string ForYear(int year)
        {
            if (m_observed)
            {
                // Format as if ToString called on current system local time.
                DateTime when = GetDateTimeInYear(year);
                // This uses the current culture's short date and time formats.
                return when.ToShortDateString() + " " + when.ToShortTimeString();
            }
            return "";
        }

        internal DateTime Base
        {
            get { return m_base; }
        }
    }
}
