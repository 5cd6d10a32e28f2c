/*
 * Stores a time range: a start date, an end date, a format string, a duration in milliseconds and
 * an integer duration. The two dates are kept as DateTime values but read and written as strings
 * in the CurrentUICulture. A string that cannot be parsed does not throw; it resets that date to
 * its default. A new instance covers the last hour: it starts one hour before the local current
 * time and ends at the local current time. CloneFromTimeRangePicker copies all five values from a
 * TimeRangePicker.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using ElleLix.AlarmGrid.Common.Util;

namespace ElleLix.AlarmGrid.UI.Grid.Properties
{
    [Serializable]
    public class TimeRangePicker1
    {
        #region Private Member
        /// <summary>
        /// The current time is read for the start and again for the end, so if construction happens
        /// at 10:00 the start is 09:00 and the end is 10:00.
        /// </summary>
        private DateTime m_StartDate = DateUtil.GetLocalCurrentTime().AddHours(-1);
        private DateTime m_EndDate = DateUtil.GetLocalCurrentTime();
        private string m_Format = "";
        /// <summary>
        /// Stays 0 until a positive value is assigned to DurationMS.
        /// </summary>
        private double m_DurationMS;


        private int m_TimeDuration;

        #endregion

        /// <summary>
        /// Gets/Sets query duration in MS
        /// </summary>
        /// <remarks>
        /// Gets/Sets query duration in MS
        /// </remarks>
        public double DurationMS
        {
            get
            {
                return m_DurationMS;
            }
            set
            {
                // Zero and negative values are ignored and the old value is kept; setting -5 after
                // 3000 leaves 3000.
                if (value > 0)
                {
                    m_DurationMS = value;
                }
            }
        }

        /// <summary>
        /// Gets/Sets startdate
        /// </summary>
        /// <remarks>
        /// Sets startdate
        /// </remarks>
        public string StartDate
        {
            get
            {
                IFormatProvider provider = CultureInfo.CurrentUICulture;
                if (m_StartDate.ToString(provider) == "")
                {
                    m_StartDate = DateUtil.GetLocalCurrentTime().AddHours(-1);
                }
                return m_StartDate.ToString(provider);
            }
            set
            {
                try
                {
                    IFormatProvider provider = CultureInfo.CurrentUICulture;
                    // The getter formats with the same culture, so a value read from StartDate
                    // parses back. The "G" pattern drops milliseconds, so 09:00:00.750 comes back
                    // as 09:00:00.
                    DateTime dt = DateTime.Parse(value, provider);
                    m_StartDate = dt;
                }
                catch (Exception)
                {
                    // Null or unparsable text lands here, so an invalid value silently becomes one
                    // hour before now.
                    m_StartDate = DateUtil.GetLocalCurrentTime().AddHours(-1);
                }
            }

        }


        /// <summary>
        /// Gets/Sets enddate
        /// </summary>
        /// <remarks>
        /// Gets/Sets enddate
        /// </remarks>
        public string EndDate
        {
            get
            {
                IFormatProvider provider = CultureInfo.CurrentUICulture;
                if (m_EndDate.ToString(provider) == "")
                {
                    m_EndDate = DateUtil.GetLocalCurrentTime();
                }
                return m_EndDate.ToString(provider);
            }
            set
            {
                try
                {
                    IFormatProvider provider = CultureInfo.CurrentUICulture;
                    DateTime dt = DateTime.Parse(value, provider);
                    m_EndDate = dt;
                }
                catch (Exception)
                {
                    // The end date falls back to now, which still keeps the default one-hour gap
                    // after a failed start parse.
                    m_EndDate = DateUtil.GetLocalCurrentTime();
                }
            }
        }


        /// <summary>
        /// Gets/Sets time format
        /// </summary>
        /// <remarks>
        /// Gets/Sets time format
        /// </remarks>
        public string Format
        {
            get
            {
                return m_Format;
            }
            set
            {
                m_Format = value;
            }
        }

        /// <summary>
        /// Gets/Sets time duration
        /// </summary>
        /// <remarks>
        /// Gets/Sets time duration
        /// </remarks>
        public int TimeDuration
        {
            get
            {
                return m_TimeDuration;
            }
            set
            {
                m_TimeDuration = value;
            }
        }

        /// <summary>
        /// Clone From TimeRangePicker
        /// </summary>
        /// <param name="timeRangePicker"></param>
        public void CloneFromTimeRangePicker(TimeRangePicker timeRangePicker)
        {
            // Exceptions from these parses are not caught. If the end date fails to parse, the
            // start date has already been replaced.
            m_StartDate = DateTime.Parse(timeRangePicker.StartDate);
            m_EndDate = DateTime.Parse(timeRangePicker.EndDate);
            m_Format = timeRangePicker.Format;
            m_DurationMS = timeRangePicker.DurationMS;
            m_TimeDuration = timeRangePicker.TimeDuration;
        }

    }
}
