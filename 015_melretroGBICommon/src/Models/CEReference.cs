/*
 * A concatenation element that outputs the value of the instance attribute named by Text,
 * optionally cut by a Left, Right or Middle substring function. Its StartIndex is 1-based. Every
 * bound is clamped, so out-of-range numbers shorten the result instead of throwing. When the
 * instance, the name or the attribute is missing, it falls back to outputting the attribute name
 * itself.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using melretro.GBI.Common.Interfaces;

namespace melretro.GBI.Common.Models
{
    public class CEReference : ConcatenationElement
    {
        public SubstringFunction Function { get; set; }
        public int StartIndex { get; set; }
        public int Length { get; set; }

        /// <summary>
        /// By default there is no function, StartIndex is 1 and Text is the first attribute name of
        /// the parent's template; Text stays null when the template has no attributes.
        /// </summary>
        public CEReference(ConcatenatedValue parent) : base(parent)
        {
            this.Function = SubstringFunction.None;
            this.StartIndex = 1;
            if (parent != null && parent.Template != null && parent.Template.AttributesDefinitions != null && parent.Template.AttributesDefinitions.Count() > 0)
                Text = parent.Template.AttributesDefinitions.First();
        }

        public override string GetString(IInstance instance)
        {
            if(instance != null && this.Text != null && instance.Attributes.ContainsKey(Text))
            {
                // A null attribute value is treated as empty, so the substring arithmetic below
                // never sees null.
                string innerValue = instance.Attributes[Text].Value ?? string.Empty;

                switch (this.Function)
                {
                    case SubstringFunction.None:
                        return innerValue;
                    case SubstringFunction.Left:
                        // With "ABCDE" and Length 3 this gives "ABC"; Length 9 gives the whole
                        // string, and a negative Length gives "".
                        return innerValue.Substring(0, Math.Max(0, Math.Min(this.Length, innerValue.Length)));
                    case SubstringFunction.Right:
                        // With "ABCDE" and Length 2 this gives Substring(3), which is "DE".
                        return innerValue.Substring(innerValue.Length - Math.Max(0, Math.Min(this.Length, innerValue.Length)));
                    case SubstringFunction.Middle:
                        // StartIndex is converted to a 0-based index. With "ABCDE", StartIndex 4
                        // and Length 5 this gives start 3 and length min(5, 2) = 2, so the result
                        // is "DE"; a StartIndex of 0 or less starts at 0.
                        int realStartIndex = Math.Max(0, Math.Min(this.StartIndex - 1 , innerValue.Length));
                        int realLength = Math.Max ( 0, Math.Min ( this.Length, innerValue.Length - realStartIndex ) );
                        return innerValue.Substring ( realStartIndex , realLength );
                }
            }

            // This is reached with no usable attribute, or with a Function value outside the
            // handled cases, and returns Text.
            return base.GetString(instance);
        }

        /// <summary>
        /// Renders a readable form, for example "[NAME]" or "[Middle([TYPE],1,2)]".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[");
            switch (this.Function)
            {
                case SubstringFunction.Left:
                case SubstringFunction.Right:
                    sb.Append(string.Format("{0}([{1}],{2})", this.Function, Text, Length));
                    break;
                case SubstringFunction.Middle:
                    sb.Append(string.Format("{0}([{1}],{2},{3})", this.Function, Text, StartIndex, Length));
                    break;
                default:
                    sb.Append(Text);
                    break;
            }

            sb.Append("]");

            return sb.ToString();
        }

        public override ConcatenationElement Clone(ConcatenatedValue parent)
        {
            return new CEReference(parent) { Function = this.Function, Length = this.Length, StartIndex = this.StartIndex, Text = this.Text };
        }

        /// <summary>
        /// The base class writes Text first; Length is written only when a function is set, and
        /// StartIndex only for Middle.
        /// </summary>
        public override void SaveXml(XmlTextWriter writer)
        {
            writer.WriteStartElement(Localization.Resources.xmlReference);
            base.SaveXml(writer);
            writer.WriteAttributeString(Localization.Resources.xmlFunction ,this.Function.ToString() );

            if(this.Function != SubstringFunction.None)
            {
                writer.WriteAttributeString(Localization.Resources.xmlLength, this.Length.ToString());
            }

            if(this.Function == SubstringFunction.Middle)
            {
                writer.WriteAttributeString(Localization.Resources.xmlStartIndex, this.StartIndex.ToString());
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// An attribute that is absent or fails to parse leaves the current value, which is the
        /// constructor default on a fresh element.
        /// </summary>
        public override void LoadXml(XmlNode ndeConcatenationElement)
        {
            base.LoadXml(ndeConcatenationElement);
            if (ndeConcatenationElement.Attributes[Localization.Resources.xmlFunction] != null)
            {
                SubstringFunction fcn = SubstringFunction.None;
                if (Enum.TryParse(ndeConcatenationElement.Attributes[Localization.Resources.xmlFunction].Value, out fcn))
                {
                    this.Function = fcn;
                }
            }

            if (ndeConcatenationElement.Attributes[Localization.Resources.xmlLength] != null)
            {
                int length = 0;
                if (int.TryParse(ndeConcatenationElement.Attributes[Localization.Resources.xmlLength].Value, out length))
                {
                    Length = length;
                }
            }

            if (ndeConcatenationElement.Attributes[Localization.Resources.xmlStartIndex] != null)
            {
                int startIndex = 1;
                if (int.TryParse(ndeConcatenationElement.Attributes[Localization.Resources.xmlStartIndex].Value, out startIndex))
                {
                    StartIndex = startIndex;
                }
            }
        }
    }
}
