using System;

namespace ElleLix.HistClient.Util
{
    /// <summary>
    /// Defines a base class that client-tool can use to represent
    /// the time offset for a given Range
    /// </summary>
    public class aaTimeZoneRange
    {
        /// <summary>
        /// A range is treated as lying within one offset. The zone constructor takes the offset at
        /// utcStart and applies it to both ends.
        /// </summary>
        private DateTime m_start;
        private DateTime m_end;
        private int m_offset;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="offset">current timezone offset, in minutes</param> 
        /// <param name="utcStart">utcStart time</param>
        /// <param name="utcEnd">utcEnd time</param>
        public aaTimeZoneRange(int offset, DateTime utcStart, DateTime utcEnd)
        {
            // Offset is in minutes and is added, so Start and End are server-local. An offset of
            // -300 turns 12:00 UTC into 07:00.
            m_offset = offset;
            m_start = utcStart.AddMinutes(m_offset);
            m_end = utcEnd.AddMinutes(m_offset);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="zone">timezone to use/</param>
        /// <param name="utcStart">UTC start time</param>
        /// <param name="utcEnd">UTC end time</param>
        public aaTimeZoneRange(aaTimeZone zone, DateTime utcStart, DateTime utcEnd)
             : this(zone.OffsetAtUtc(utcStart), utcStart, utcEnd)
        {
        }

        /// <summary>
        /// Converts this type to string
        /// </summary>
        /// <returns>Returns string representation of this type</returns>
        public override string ToString()
        {
            return this.Start + " " + this.End + " " + this.Offset;
        }

        /// <summary>
        /// Returns the start time.
        /// </summary>
        /// <returns>Start time</returns>
        public DateTime Start
        {
            get { return m_start; }
        }

        /// <summary>
        /// Returns the end time.
        /// </summary>
        /// <returns>End time</returns>
        public DateTime End
        {
            get { return m_end; }
        }

        /// <summary>
        /// Returns the offset
        /// </summary>
        /// <returns>Returns the offset</returns>
        public int Offset
        {
            get { return m_offset; }
        }
    }
}
