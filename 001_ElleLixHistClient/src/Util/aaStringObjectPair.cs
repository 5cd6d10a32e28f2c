/*
 * Pairs a string with an arbitrary object. ToString returns the string, so anything that renders
 * items through ToString shows the text while the object stays attached.
 */
using System;

namespace ElleLix.HistClient.Util
{
    public class aaStringObjectPair
    {
        public aaStringObjectPair(string source, object objectdata)
        {
            m_object = objectdata;
            m_string = source;
        }

        public Object Object
        {
            get
            {
                return m_object;
            }
        }
        public string DisplayString
        {
            get
            {
                return m_string;
            }
        }
		/// <summary>
		/// Returns the same string as DisplayString.
		/// </summary>
		public string Name
		{
			get
			{
				return m_string;
			}
		}
        public override string ToString()
        {
            return DisplayString;
        }

        private Object m_object;
        private string m_string;
    };
}
