/*
 * Holds a template made of a key, an ordered list of attribute-definition names, a keyed set of
 * instances and an optional tag-name rule. ApplyTagnameRule evaluates that rule for every instance
 * and writes a unique result into each instance's BindingKey. When names repeat, it adds a numeric
 * suffix. PreviewInstance picks one instance to sample, defaulting to the first one stored.
 */
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace melretro.GBI.Common.Models
{
    public class TemplateBase : ITemplate, IKeyed
    {
        public IEnumerable<string> AttributesDefinitions
        {
            get
            {
                return m_attributesDefinitions;
            }
        }
        private List<string> m_attributesDefinitions = new List<string>();

        public IDictionary<string, IInstance> Instances
        {
            get
            {
                return m_instances;
            }
        }
        private IInstance m_previewInstance;
        private Dictionary<string, IInstance> m_instances = new Dictionary<string, IInstance>();

        public TemplateBase(string key)
        {
            Key = key;
        }
        /// <summary>
        /// Only this constructor creates TagnameRule. With the key-only constructor the rule stays
        /// null, and ApplyTagnameRule then leaves every BindingKey untouched.
        /// </summary>
        public TemplateBase(string key, IEnumerable<string> attributesDefinitions) : this(key)
        {
            m_attributesDefinitions.AddRange(attributesDefinitions);
            TagnameRule = new ConcatenatedValue(this);
        }
        public IInstance PreviewInstance
        {
            get
            {
                // With no explicit choice, this falls back to the first value in dictionary
                // enumeration order. It yields null when there are no instances.
                if (m_previewInstance == null && Instances != null && Instances.Count > 0)
                    return Instances.Values.First();
                else
                    return m_previewInstance;
            }
            set
            {
                if (Instances != null)
                {
                    // Only an instance already stored in Instances is accepted. Any other value
                    // throws InvalidOperationException with the message formatted using Key.
                    if (Instances.Values.Contains(value))
                        m_previewInstance = value;
                    else
                        throw new InvalidOperationException(string.Format(Resources.errWrongInstanceForConactenatedValue, Key));
                }
            }
        }

        /// <summary>
        /// Does nothing unless the template, its instances and its rule are all present. Names are
        /// deduplicated only within this call, in the order Instances.Values enumerates, so the
        /// first holder of a name keeps it unsuffixed.
        /// </summary>
        public static void ApplyTagnameRule(ITemplate template)
        {
            if (template != null && template.Instances != null && template.TagnameRule != null)
            {
                HashSet<string> tagnames = new HashSet<string>();
                foreach (var item in template.Instances.Values)
                {
                    string temp = template.TagnameRule.GetString(item);
                    // A null or whitespace rule result falls back to the instance's own Key.
                    if (string.IsNullOrWhiteSpace(temp))
                        temp = item.Key;
                    string tempName = getTagName(tagnames, temp);

                    item.BindingKey = tempName;
                }
            }
        }
        private static string getTagName(HashSet<string> tagnames, string tagname)
        {
            int i = 1;
            string retVal = tagname;

            // HashSet.Add returns false for a name already taken. For three results of "Pump" this
            // gives "Pump", "Pump_001" and "Pump_002"; from the 1000th repeat the suffix grows to
            // four digits.
            while (!tagnames.Add(retVal) && i<int.MaxValue)
            {
                retVal = tagname + "_" + i.ToString("D3");
                i++;
            }
            
            return retVal;
        }

        public string Key { get; private set; }


        public ConcatenatedValue TagnameRule { get; set; }
    }
}
