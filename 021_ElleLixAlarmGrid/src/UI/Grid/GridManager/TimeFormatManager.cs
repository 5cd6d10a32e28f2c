using System;
using System.Collections;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.UI.PropertyControl;
using System.Globalization;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;

namespace ElleLix.AlarmGrid.UI.Grid.GridManager
{
    public class TimeFormatManager : BaseManager 
    {
        #region Private Members
        private Hashtable m_AllPredefinedRanges;
        private string m_LocalTimeZone = "";

        #endregion

        /// <summary>
        /// The base manager reads and writes the grid through GridControl. Every method here goes
        /// through it, so it must be set before any other call.
        /// </summary>
        public TimeFormatManager(AlarmClient controlGrid)
        {
            GridControl = controlGrid;
        }

        /// <summary>
        /// Get a new time from old timezone to new timezone
        /// </summary>
        /// <remarks>
        /// Get a new time from old timezone to new timezone
        /// </remarks>
        /// <param name="dt"></param>
        /// <param name="servers"></param>
        /// <param name="newtimezone"></param>
        /// <param name="oldtimezone"></param>
        /// <returns></returns>
        public DateTime GetNewTime(DateTime dt, aaServers servers, string newtimezone,string oldtimezone)
        {
            int newOffset = 0;
            int oldOffset = 0;
            aaTimeZone sel;
            if (GridControl.m_aaSelectedTimeZone == null)
            {
                sel = GetTimeZone(servers, newtimezone);
            }
            else
            {
                sel = GridControl.m_aaSelectedTimeZone;
            }
            aaTimeZone oldsel;
            if (GridControl.m_aaOldTimeZone == null)
            {
                oldsel = GetTimeZone(servers, oldtimezone);
            }
            else
            {
                oldsel = GridControl.m_aaOldTimeZone;
            }

            newOffset = sel.StandardOffset;
            if (oldsel == null)
            {
                // Neither a cached nor a matching old zone exists, so the old zone is taken as the
                // machine's local zone. The result is minus the local UTC offset plus the new
                // zone's standard offset. For example, local UTC+1 with a new offset of -60 gives
                // -60 + -60 = -120.
                oldOffset = (int)(TimeZone.CurrentTimeZone.GetUtcOffset(dt).TotalMinutes * -1) + sel.StandardOffset;
            }
            else
            {
                oldOffset = oldsel.StandardOffset;
            }
            // This is the shift in minutes from the old zone to the new one, before any
            // daylight-saving correction.
            double add = newOffset - oldOffset;

            // Daylight saving adds an hour only when the new zone is in it and the old zone is
            // not. A null old zone counts as not in daylight saving. When both zones agree, the
            // hour cancels out.
            if (sel.InDaylightSavingsTime)
            {
                if (oldsel == null || !oldsel.InDaylightSavingsTime)
                {
                    add += 60;
                }
            }
            else
            {
                if (oldsel != null && oldsel.InDaylightSavingsTime)
                {
                    add -= 60;
                }
            }

            // DateTime.MinValue is left unshifted, because adding negative minutes to it would
            // throw.
            if (dt > DateTime.MinValue)
            {
                dt = dt.AddMinutes(add);
            }

            return dt;
        }

        /// <summary>
        /// Get time by selecting timezone.
        /// </summary>
        /// <remarks>
        /// Get time by selecting timezone.
        /// </remarks>
        /// <param name="dt">Time</param>
        /// <returns>Time after getting by timezone</returns>
        public DateTime GetTimeByZone(DateTime dt)
        {
            int offset = 0;
            //Compare differences between currentTimeZone and selected holding time zone's utc offset
            if (dt.Kind != DateTimeKind.Utc)
            {
                aaTimeZone sel;
                // The zone is looked up again when the grid's zone name is empty, nothing is
                // cached, or the local zone name has not been captured yet. That lookup also fills
                // m_LocalTimeZone, so the name is set before the comparison below.
                if (GridControl.TimeZone.m_TimeZone.Length == 0 || GridControl.m_aaSelectedTimeZone == null ||
                    this.m_LocalTimeZone.Length == 0)
                {
                    aaServers serv = new aaServers();
                    sel = GetTimeZone(serv, GridControl.TimeZone.m_TimeZone);
                    m_LocalTimeZone = serv.TimeZones.LocalTimeZone.StandardName;
                }
                else
                {
                    sel = GridControl.m_aaSelectedTimeZone;
                }

                // If system time zone is same as select time zone, don't need to do any change
                if (String.Compare(sel.StandardName, m_LocalTimeZone, true) == 0)
                {
                    offset = 0;
                }
                else
                {
                    // This is the same offset formula as GetNewTime's fallback. A selected zone in
                    // daylight saving always gets an extra hour here, whatever state the local
                    // zone is in.
                    offset = (int)(TimeZone.CurrentTimeZone.GetUtcOffset(dt).TotalMinutes * -1) + sel.StandardOffset;
                    if (sel.InDaylightSavingsTime)
                    {
                        offset += 60;
                    }
                }
            }
            if (dt > DateTime.MinValue)
            {
                dt = dt.AddMinutes(offset);
            }

            return dt;
        }

        public DateTime GetTimeFromUTCByZone(DateTime dt)
        {
            // Despite the method's name, only times that are not marked UTC are passed to FromUtc.
            // Values whose Kind is Utc come back unchanged.
            if (dt.Kind != DateTimeKind.Utc)
            {
                if (GridControl.TimeZone.m_TimeZone.Length == 0 || GridControl.m_aaSelectedTimeZone == null)
                {
                    aaServers serv = new aaServers();
                    aaTimeZone sel = GetTimeZone(serv, GridControl.TimeZone.m_TimeZone);
                    dt = sel.FromUtc(dt);

                }
                else
                {
                    dt = GridControl.m_aaSelectedTimeZone.FromUtc(dt);
                }
            }
            return dt;
        }
        /// <summary>
        /// Get time string from datetime parameter
        /// </summary>
        /// <remarks>
        /// Get time string from datetime parameter
        /// </remarks>
        /// <param name="dt">A specific time</param>
        /// <returns>Time string</returns>
        public string GetTimeString(DateTime dt,string format)
        {
            // The zone is applied before formatting, so callers pass local times and never
            // pre-shifted ones.
            dt = GetTimeByZone(dt);
            // When Time.Type is false, the stored format is in the other style and has to be
            // converted before DateTime.ToString can use it.
            if(!GridControl.Time.Type)
            {
                //We need convert format to NET Format
                return GetNETTimeString(dt,DateUtil.ConvertTimeToNETFormatString(format));
            }
            return GetNETTimeString(dt, format);
        }


        /// <summary>
        /// Get UTC time from Local tiem(Support in ParseDate method)
        /// </summary>
        /// <remarks>
        /// Get UTC time from Local tiem(Support in ParseDate method)
        /// </remarks>
        /// <param name="dt"></param>
        /// <returns></returns>
        public DateTime GetUTCTimeFromLocal(DateTime dt)
        {
            int offset = 0;
            if (dt.Kind != DateTimeKind.Utc)
            {
                // This adds minus the local UTC offset, which turns local time into UTC. For
                // example, at UTC+2, 12:00 becomes 10:00. Values marked UTC are not shifted.
                offset = (int)(TimeZone.CurrentTimeZone.GetUtcOffset(dt).TotalMinutes * -1);
            }
            if (dt > DateTime.MinValue)
            {
                dt = dt.AddMinutes(offset);
            }

            return dt;
        }


        /// <summary>
        /// Get time from .NET format
        /// </summary>
        /// <remarks>
        /// Get time from .NET format
        /// </remarks>
        /// <param name="dt">A specfify time</param>
        /// <param name="format"></param>
        /// <returns>Time string</returns>
        private string GetNETTimeString(DateTime dt, string format)
        {
            return dt.ToString(format);
        }

        /// <summary>
        /// Get time string with the grid's time format
        /// </summary>
        /// <param name="dt">A specific time</param>
        /// <returns>Time string</returns>
        public string GetTimeString(DateTime dt)
        {
            string fmt = GridControl.Time.Format;
            return GetTimeString(dt, fmt);
        }

        /// <summary>
        /// Get current time string
        /// </summary>
        /// <returns>Current time string</returns>
        public string GetTimeString()
        {
            DateTime dt = DateUtil.GetLocalCurrentTime();
            string format = GridControl.Time.Format;
            return GetTimeString(dt, format);
        }

        /// <summary>
        /// Get short name of the grid's time zone
        /// </summary>
        /// <returns>Short time zone name</returns>
        public string GetShortTimeZone()
        {
            return DateUtil.GetShortTimeZone(GridControl.TimeZone.m_TimeZone);
        }

        /// <summary>
        /// Get the grid's time format as .NET time format
        /// </summary>
        /// <returns>.NET time format</returns>
        public string GetCurrentNETTimeFormat()
        {
            string showformat = TimeFormatAndZoneControl.ReformatTimeFormat(GridControl.Time.Format, TimeFormatType.NETFormat);
            // An empty conversion falls back to "G", the culture's general date/time pattern, so
            // ToString never receives an empty format.
            if (string.IsNullOrEmpty(showformat))
            {
                showformat = "G";
            }
            return showformat;
        }

        /// <summary>
        /// Get the time format to show
        /// </summary>
        /// <returns>Time format</returns>
        public string GetShowTimeFormat()
        {
            string showformat;
            if (GridControl.Time.Type)
            {
                showformat = GridControl.Time.Format;
            }
            else
            {
                showformat = TimeFormatAndZoneControl.ReformatTimeFormat(GridControl.Time.Format, TimeFormatType.NETFormat);
            }
            if (string.IsNullOrEmpty(showformat))
            {
                showformat = "G";
            }
            return showformat;
        }

        /// <summary>
        /// Get default .NET time format of the current culture
        /// </summary>
        /// <returns>Default time format</returns>
        public static string GetDetaultNetFormat()
        {
            string format = DateTimeFormatInfo.CurrentInfo.ShortDatePattern + " " + DateTimeFormatInfo.CurrentInfo.LongTimePattern;
            return format;
        }

        /// <summary>
        /// Get time zone by standard name, falling back to the local time zone
        /// </summary>
        /// <param name="server"></param>
        /// <param name="timezone"></param>
        /// <returns></returns>
        public aaTimeZone GetTimeZone(aaServers server, string timezone)
        {
            // The zone is matched by standard name first and then by the local zone's name within
            // the display list. The raw local zone is returned last, so the result is never null
            // when the list resolves.
            aaTimeZoneList list = server.TimeZones;
            aaTimeZone zone = null;
            for (int i = 0; i < list.DisplayList.Length; i++)
            {
                zone = list.DisplayList[i];
                if (string.Compare(zone.StandardName, timezone, true) == 0)
                {
                    return zone;
                }
            }
            string localName = server.TimeZones.LocalTimeZone.StandardName;
            for (int i = 0; i < list.DisplayList.Length; i++)
            {
                zone = list.DisplayList[i];
                if (string.Compare(zone.StandardName, localName, true) == 0)
                {
                    return zone;
                }
            }
            return server.TimeZones.LocalTimeZone;
        }

        /// <summary>
        /// Get time zone by display name
        /// </summary>
        /// <param name="server"></param>
        /// <param name="timezone"></param>
        /// <returns></returns>
        public aaTimeZone GetTimeZoneByDisplayName(aaServers server, string timezone)
        {
            aaTimeZoneList list = server.TimeZones;
            aaTimeZone zone = null;
            for (int i = 0; i < list.DisplayList.Length; i++)
            {
                zone = list.DisplayList[i];
                if (string.Compare(zone.DisplayName, timezone, true) == 0)
                {
                    return zone;
                }
            }
            return null;
        }

        /// <summary>
        /// Check whether the time zone exists
        /// </summary>
        /// <param name="server"></param>
        /// <param name="timezone"></param>
        /// <returns></returns>
        public bool CheckTimeZone(aaServers server, string timezone)
        {
            if (server == null)
            {
                server = new aaServers();
            }
            // An empty name counts as valid, because GetTimeZone then falls back to the local
            // zone. A null name throws here.
            if (timezone.Length == 0)
            {
                return true;
            }
            aaTimeZoneList list = server.TimeZones;
            aaTimeZone zone = null;
            for (int i = 0; i < list.DisplayList.Length; i++)
            {
                zone = list.DisplayList[i];
                if (string.Compare(zone.StandardName, timezone, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Check whether the time format is valid for the format type
        /// </summary>
        /// <param name="TimeFormat"></param>
        /// <param name="FormatType"></param>
        /// <returns></returns>
        public bool CheckTimeFormat(string TimeFormat, TimeFormatType FormatType)
        {
            switch (FormatType)
            {
                case TimeFormatType.NoneFormat:
                    // A blank or whitespace-only format is valid for this type, and any other text
                    // is not.
                    return TimeFormat.Trim() == "";
                case TimeFormatType.NETFormat:
                    return CheckNetTimeFormat(TimeFormat, TimeFormatConst.NETTimeFormatTag);
                case TimeFormatType.GalletoFormat:
                    return CheckNetTimeFormat(TimeFormat, GetGalletoTimeTag());
                default:
                    return false;
            }
        }

        private bool CheckNetTimeFormat(string timeformat, string[] timetags)
        {
            char[] separators = new char[] { ' ', ',', ':', '.', '-' };
            string[] parts = timeformat.Split(separators);
            // The split happens before the blank check, so a null format throws here instead of
            // returning. A blank format is accepted.
            if (timeformat.Trim() == "")
            {
                return true;
            }
            foreach (string part in parts)
            {
                bool found = false;
                // Empty parts come from adjacent separators, for example "HH:mm, dd", and are
                // skipped rather than rejected.
                if (part.Trim() == "")
                {
                    found = true;
                }
                else
                {
                    foreach (string tag in timetags)
                    {
                        if (part.Trim() == tag.Trim())
                        {
                            found = true;
                            break;
                        }
                    }
                }
                if (!found)
                {
                    return false;
                }
            }
            return true;
        }

        private string[] GetGalletoTimeTag()
        {
            // The array has room for 13 tags: the converted .NET tags, plus one extra tag at index
            // 12. If NETTimeFormatTag grows past 12 entries, the loop would overwrite index 12 or
            // overflow the array.
            string[] tags = new string[13];
            for (int i = 0; i < TimeFormatConst.NETTimeFormatTag.Length; i++)
            {
                tags[i] = TimeFormatAndZoneControl.ReformatTimeFormat(TimeFormatConst.NETTimeFormatTag[i], TimeFormatType.GalletoFormat);
            }
            tags[12] = "%#x";
            return tags;
        }

    }
}
