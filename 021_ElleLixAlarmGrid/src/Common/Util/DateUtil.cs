using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ElleLix.AlarmGrid.Common.Util
{
    /// <summary>Time helpers: the current time, durations and time-zone names.</summary>
    public static class DateUtil
    {
        public static DateTime GetLocalCurrentTime()
        {
            return DateTime.Now;
        }

        public static DateTime GetUTCCurrentTime()
        {
            return DateTime.UtcNow;
        }

        /// <summary>Milliseconds as "hh:mm:ss.fff" (hours may pass 24); empty for text that is no number.</summary>
        public static string ConvertMSToTimeFormat(string milliseconds)
        {
            if (!double.TryParse(milliseconds, NumberStyles.Float, CultureInfo.InvariantCulture, out double ms)
                && !double.TryParse(milliseconds, NumberStyles.Float, CultureInfo.CurrentCulture, out ms))
            {
                return string.Empty;
            }
            TimeSpan span = TimeSpan.FromMilliseconds(Math.Abs(ms));
            return string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}:{2:00}.{3:000}",
                (int)span.TotalHours, span.Minutes, span.Seconds, span.Milliseconds);
        }

        /// <summary>Equal to the millisecond.</summary>
        public static bool IsDateEqual(DateTime first, DateTime second)
        {
            return Math.Abs((first - second).TotalMilliseconds) < 1;
        }

        /// <summary>The machine's time zone by its standard name.</summary>
        public static string GetCurrentTimeZone()
        {
            return TimeZone.CurrentTimeZone.StandardName;
        }

        /// <summary>The time zone as shown in the status bar.</summary>
        public static string GetTimeZoneString(string displayName)
        {
            return displayName ?? string.Empty;
        }

        /// <summary>Initials of a zone name ("Pacific Standard Time" gives "PST"); a name of one word stays.</summary>
        public static string GetShortTimeZone(string timeZone)
        {
            string[] words = (timeZone ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 2)
            {
                return timeZone ?? string.Empty;
            }
            return new string(words.Where(w => char.IsLetter(w[0])).Select(w => char.ToUpperInvariant(w[0])).ToArray());
        }

        /// <summary>Turns the grid's own time format (upper-case date letters "YYYY MM DD", "hh:mm:ss",
        /// "AM/PM") into a .NET format string.</summary>
        public static string ConvertTimeToNETFormatString(string format)
        {
            if (string.IsNullOrEmpty(format))
            {
                return format;
            }
            var sb = new StringBuilder(format);
            sb.Replace("YYYY", "yyyy").Replace("YY", "yy").Replace("DD", "dd").Replace("AM/PM", "tt");
            return sb.ToString();
        }
    }
}
