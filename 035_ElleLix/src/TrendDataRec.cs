/*
 * Serializable record of one tag sample (tag name, timestamp and value), carried across the WCF
 * service boundary as a data contract.
 */
using System;
using System.Runtime.Serialization;

namespace ElleLix
{
    [DataContract]
    public class TrendDataRec
    {
        [DataMember]
        public string TagName;
        [DataMember]
        public DateTime Time;
        [DataMember]
        public double Value;

        /// <summary>
        /// The arguments run value before time, unlike the field order, so check call sites when
        /// swapping them.
        /// </summary>
        public TrendDataRec(string tagName, double value, DateTime time)
        {
            TagName = tagName;
            Value = value;
            Time = time;
        }
    }
}
