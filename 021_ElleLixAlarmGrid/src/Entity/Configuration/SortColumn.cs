/*
 * Holds up to three column names, First, Second and Third, that form a sort key, and Clone copies
 * all three into a new instance.
 */
using System;

namespace ElleLix.AlarmGrid.Entity.Configuration
{
    public class SortColumn : ICloneable
    {
        private String m_First;
        private String m_Second;
        private String m_Third;

        public String First
        {
            get { return m_First; }
            set { m_First = value; }
        }

        public String Second
        {
            get { return m_Second; }
            set { m_Second = value; }
        }

        public String Third
        {
            get { return m_Third; }
            set { m_Third = value; }
        }

        /// <summary>
        /// Strings are immutable, so copying the three references field by field gives a clone that
        /// shares no changeable state.
        /// </summary>
        public Object Clone()
        {
            var column = new SortColumn();
            column.First = First;
            column.Second = Second;
            column.Third = Third;
            return column;
        }
    }
}
