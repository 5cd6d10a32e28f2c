/*
 * Holds one attribute as a key, a value and the context it belongs to; the full constructor
 * defaults the context to CustomProperty, while the parameterless one leaves all three at their
 * defaults.
 */
using melretro.GBI.Common.Interfaces;

namespace melretro.GBI.Common.Models
{
    public class GalaxyAttributeInfo : IAttribute
    {
        #region Properties
        public GalaxyAttributeContext Context { get; set; }

        public string Key { get; set; }

        public string Value { get; set; }
        #endregion

        #region Constructors

        // Parameterless Constructor
        public GalaxyAttributeInfo()
        {
        }

        public GalaxyAttributeInfo(string key, string value, GalaxyAttributeContext context = GalaxyAttributeContext.CustomProperty)
        {
            Key = key;
            Value = value;
            Context = context;
        }
        #endregion
    }
}
