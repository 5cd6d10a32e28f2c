/*
 * Holds an attribute that pairs a key, fixed at construction, with a string value that can be set
 * freely.
 */
namespace melretro.GBI.Common.Models
{
    public class AttributeBase : Interfaces.IAttribute, Interfaces.IKeyed, Interfaces.IValued
    {
        private string m_key;

        public string Key
        {
            get { return m_key; }
        }
        public string Value { get; set; }

        /// <summary>
        /// The key is stored as given, with no checks, and the value starts null.
        /// </summary>
        public AttributeBase(string key)
        {
            m_key = key;
        }
    }
}
