/*
 * A mutable record of one tag sample that holds a tag name, a numeric value, a timestamp and an
 * integer quality code. Every field can be read and written through its property.
 */
using System;
namespace ElleLix.HistClient.Util
{
    public class aaTrendDataRec
    {
        private string   m_tagName;
        private double   m_value;
        private System.DateTime m_time;
        private int m_quality;

        /// <summary>
        /// Quality is not a constructor argument. It stays 0 until it is assigned through the
        /// Quality property.
        /// </summary>
        public aaTrendDataRec(string tagName, double value, System.DateTime time)
        {
            m_tagName = tagName;
            m_value = value;
            m_time = time;
        }
        public int Quality
        {
            get { return m_quality; }
            set { m_quality = value; }
        }

        public string TagName
        {
            get { return m_tagName; }
            set { m_tagName = value; }
        }


        public double Value
        {
            get { return m_value; }
            set { m_value = value; }
        }


        public System.DateTime Time
        {
            get { return m_time; }
            set { m_time = value; }
        }
    }
}
