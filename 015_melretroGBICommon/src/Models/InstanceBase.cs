/*
 * Creates concrete instances of a template. The constructor adds one fresh attribute per attribute
 * definition of the template and registers the instance in the template's Instances under its key,
 * replacing any earlier entry with that key.
 */
using melretro.GBI.Common.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace melretro.GBI.Common.Models
{
    public class InstanceBase : IInstance
    {
        #region properties

        public ITemplate Template
        {
            get;
            private set;
        }

        /// <summary>
        /// Builds a new dictionary keyed by attribute Key on every read. Two attributes with the
        /// same key make ToDictionary throw.
        /// </summary>
        public IReadOnlyDictionary<string, IAttribute> Attributes
        {
            get 
            {
                return m_attributes.ToDictionary(a => a.Key);
            }
        }

        public string Key
        {
            get;
            private set;
        }

        #endregion

        #region members
        private List<IAttribute> m_attributes = new List<IAttribute>();
        #endregion

        #region constructors

        /// <summary>
        /// A null template leaves the instance with no attributes and unregistered.
        /// </summary>
        public InstanceBase(ITemplate template, string key)
        {
            this.Key = key;
            this.Template = template;
            if (template != null)
            {
                foreach (string d in template.AttributesDefinitions)
                {
                    m_attributes.Add(new AttributeBase(d));
                }

                if (template.Instances.ContainsKey(key))
                {
                    template.Instances[key] = this;
                }
                else
                {
                    template.Instances.Add(key, this);
                }
            }
        }

         #endregion
        #region Bindable Members

        public string BindingKey
        {
            get;
            set;
        }

        #endregion

        public virtual string GetCompatibleValue(string value)
        {
            return GalaxyUtils.GetCompatibleName(value);
        }

    }
}
