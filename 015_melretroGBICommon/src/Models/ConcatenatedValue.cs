/*
 * An ordered list of concatenation elements bound to one template, evaluated against that
 * template's instances by joining each element's output in list order. Each element keeps a
 * reference to the list it belongs to. XML loading rebuilds the list from reference and literal
 * child nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using melretro.GBI.Common.Interfaces;

namespace melretro.GBI.Common.Models
{
    public class ConcatenatedValue : List<ConcatenationElement>
    {
        #region Properties
        ITemplate m_template = null;
        public ITemplate Template { get { return this.m_template; } }
        #endregion

        public ConcatenatedValue(ITemplate template)
        {
            this.m_template = template;
        }

        public ConcatenatedValue(ITemplate template, IEnumerable<ConcatenationElement> elements) : this(template)
        {
            foreach(ConcatenationElement elm in elements)
            {
                // Each element is cloned into this list, so the copies point at the new parent and
                // the source list is left untouched.
                this.Add(elm.Clone(this));
            }
        }

        public string GetString(IInstance instance)
        {
            if(instance == null)
            {
                return string.Empty;
            }

            // Templates are compared by reference, and an instance of any other template throws an
            // ArgumentException naming this template's key, or "" when there is no template.
            if(instance.Template != this.m_template)
            {
                throw new ArgumentException(string.Format(Localization.Resources.errWrongInstanceForConactenatedValue, m_template != null ? m_template.Key : ""));
            }

            StringBuilder sb = new StringBuilder();

            // For example, [Middle([TYPE],1,2)], "_" and [NAME] with TYPE "PUMP" and NAME "P1"
            // join to "PU_P1".
            foreach (ConcatenationElement elm in this)
                sb.Append(elm.GetString(instance));

            return sb.ToString();
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            foreach (ConcatenationElement celm in this)
            {
                sb.Append(celm.ToString());
            }

            return sb.ToString();
        }

        /// <summary>
        /// Writes only the element nodes, so the caller must open and close the enclosing XML
        /// element.
        /// </summary>
        public void SaveXml(XmlTextWriter xmlWriter)
        {
            foreach(ConcatenationElement celm in this)
            {
                celm.SaveXml(xmlWriter);
            }
        }

        public void LoadXml(XmlNode ndeTagnameRule)
        {
            // Existing elements are discarded first. Child nodes matching neither element name are
            // skipped, and the order of the others is kept.
            this.Clear();
            foreach(XmlNode nde in ndeTagnameRule.ChildNodes)
            {
                if (nde.Name == Localization.Resources.xmlReference)
                {
                    CEReference celm = new CEReference(this);
                    celm.LoadXml(nde);
                    this.Add(celm);
                }
                else if (nde.Name == Localization.Resources.xmlLitteral)
                {
                    CELitteral celm = new CELitteral(this);
                    celm.LoadXml(nde);
                    this.Add(celm);
                }
            }
        }

    }
}
