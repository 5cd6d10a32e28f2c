/*
 * Holds three flags that pair by position with the three columns of a sort key, and Clone copies
 * all three into a new instance.
 */
using System;

namespace ElleLix.AlarmGrid.Entity.Configuration
{
    public class SortOrder : ICloneable
    {
        private bool m_First;
        private bool m_Second;
        private bool m_Third;

        public bool First
        {
            get { return m_First; }
            set { m_First = value; }
        }

        public bool Second
        {
            get { return m_Second; }
            set { m_Second = value; }
        }

        public bool Third
        {
            get { return m_Third; }
            set { m_Third = value; }
        }

        /// <summary>
        /// The flags are value types, so the returned copy shares no state with this instance.
        /// </summary>
        public Object Clone()
        {
            var order = new SortOrder();
            order.First = First;
            order.Second = Second;
            order.Third = Third;
            return order;
        }
    }
}
