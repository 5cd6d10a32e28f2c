/*
 * Stores a time zone string, a time format string and a format type as one unit that can be copied
 * with Clone and cleared with Dispose.
 */
using System;

using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.UI.Grid.Properties;

namespace ElleLix.AlarmGrid.UI.UnredoEntity
{
    class TimeFormatAndZoneEntity : ICloneable, IDisposable
        {
            private string m_timeZones;
            public string TimeZone
            {
                get { return m_timeZones; }
                set { m_timeZones = value; }
            }

            private string m_timeFormat;
            public string TimeFormat
            {
                get { return m_timeFormat; }
                set { m_timeFormat = value; }
            }

            private TimeFormatType m_timeformattype;
            internal TimeFormatType TimeFormatType
            {
                get { return m_timeformattype; }
                set { m_timeformattype = value; }
            }
            #region IDisposable
            /// <summary>
            /// Clears only the two strings; the format type keeps its value, so a disposed entity
            /// still reports its last TimeFormatType.
            /// </summary>
            public void Dispose()
            {
                m_timeFormat = null;
                m_timeZones = null;
            }

            #endregion
            #region ICloneable
            public object Clone()
            {
                TimeFormatAndZoneEntity colorproperties = new TimeFormatAndZoneEntity();

                // Strings are assigned, not copied, since they are immutable; the null checks only
                // skip assigning null to fields that already start as null.
                if (TimeZone != null)
                {
                    colorproperties.m_timeZones = TimeZone;
                }
                if (TimeFormat != null)
                {
                    colorproperties.TimeFormat = TimeFormat;
                }
                colorproperties.m_timeformattype = m_timeformattype;

                return colorproperties;
            }

            #endregion
        }
}
