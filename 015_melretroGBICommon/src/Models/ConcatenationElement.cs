/*
 * Base class for one piece of a concatenated value, holding a Text and the list that owns it.
 * Subclasses decide how Text turns into output and wrap the shared Text attribute in their own XML
 * element.
 */
using System.Xml;
using melretro.GBI.Common.Interfaces;

namespace melretro.GBI.Common.Models
{
    public abstract class ConcatenationElement
    {
        /// <summary>
        /// The owner is fixed at construction; moving an element to another list needs Clone.
        /// </summary>
        public ConcatenatedValue Parent { get; private set; }
        public ConcatenationElement(ConcatenatedValue parent)
        {
            Parent = parent;
        }

        public string Text { get; set; }

        public virtual string GetString(IInstance instance)
        {
            return Text;
        }

        public override string ToString()
        {
            return Text;
        }

        public abstract ConcatenationElement Clone(ConcatenatedValue parent);

        /// <summary>
        /// Writes only an attribute, so an XML element must already be open.
        /// </summary>
        public virtual void SaveXml(XmlTextWriter writer)
        {
            writer.WriteAttributeString(Localization.Resources.xmlText, Text);
        }

        public virtual void LoadXml(XmlNode ndeConcatenationElement)
        {
            // When the attribute is absent, Text keeps whatever it held before.
            if (ndeConcatenationElement.Attributes[Localization.Resources.xmlText] != null)
            {
                Text = ndeConcatenationElement.Attributes[Localization.Resources.xmlText].Value;
            }
        }
    }
}
