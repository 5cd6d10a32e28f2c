/*
 * A concatenation element whose output is its fixed Text, whatever the instance. It is written as
 * its own XML element that wraps the shared Text attribute.
 */
using System.Xml;
using melretro.GBI.Common.Interfaces;

namespace melretro.GBI.Common.Models
{
    public class CELitteral : ConcatenationElement
    {
        public CELitteral(ConcatenatedValue parent) : base(parent)
        {

        }

        public override ConcatenationElement Clone(ConcatenatedValue parent)
        {
            // The copy belongs to the new parent, not to this element's parent.
            return new CELitteral(parent) { Text = this.Text};
        }

        public override void SaveXml(XmlTextWriter writer)
        {
            writer.WriteStartElement(Localization.Resources.xmlLitteral);
            base.SaveXml(writer);
            writer.WriteEndElement();
        }
    }
}
