using System;
using System.Runtime.InteropServices;

namespace ElleLix.HistClient.Database
{
    /// <summary>
    /// class implements the object used in the COM_TREND_VALUES array
    /// </summary>
    [ComVisible(true)]
    public class aaTrendLimitValue
    {
        /// <summary>
        /// Pairs a limit name with its numeric value; both are read-only after construction.
        /// </summary>
        public aaTrendLimitValue(string name, double limitValue)
        {
            m_name = name;
            m_value = limitValue;
        }

        /// <summary>
        /// the name of the extremum (i.e. "TARGET")
        /// </summary>
        public String Name { get { return m_name; } }

        /// <summary>
        /// the limit value (not the quality or time).
        /// </summary>
        public double Value { get { return m_value; } }

        // Internals
        private String m_name;
        private double m_value;
    }
}
