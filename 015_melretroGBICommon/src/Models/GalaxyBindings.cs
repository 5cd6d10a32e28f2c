/*
 * Collects the binding rules for one template: a graphic rule keyed by the template's Key,
 * attribute rules and a list of custom attribute rules. When built from a template, there is one
 * attribute rule per attribute definition, each attached to that graphic rule. SaveXml writes
 * everything as one element named XmlName. LoadXml finds that element under the document root by
 * the graphic rule's key and pushes its values into the existing rules. The graphic rule is loaded
 * first, so the attribute rules' import status already follows its new ActionIfExists when their
 * own values are read.
 */
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.Localization;
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace melretro.GBI.Common.Models
{
    public class GalaxyBindings : ObservableObject, IGalaxyBindable
    {
        #region Variables
        private IGalaxyGraphicRule m_graphicRule;
        #endregion

        /// <summary>
        /// Same as the template constructor, but stores the rules under a given element name
        /// instead of the default one.
        /// </summary>
        public GalaxyBindings(ITemplate template, string xmlName)
            : this(template)
        {
            XmlName = xmlName;
        }

        #region Constructors
        public GalaxyBindings(ITemplate template)
        {
            XmlName = Resources.xmlGalaxyBindings;
            Template = template;

            // The graphic rule takes the template's key; every attribute rule built below is
            // attached to it and listens to its changes.
            m_graphicRule = new GalaxyBindingGraphicRule(template.Key);

            if (template.AttributesDefinitions != null)
                foreach (var attributeKey in template.AttributesDefinitions)
                    m_attributeRules.Add(new GalaxyBindingAttributeRule(m_graphicRule, template, attributeKey));
        }

        /// <summary>
        /// Field initializers run before any constructor body, so this list exists when the
        /// constructors above add to it, even though it is declared after them.
        /// </summary>
        private List<IGalaxyAttributeRule> m_attributeRules = new List<IGalaxyAttributeRule>();
        
        /// <summary>
        /// Copies another set of bindings, wrapping each rule in a new rule object built from the
        /// source's values.
        /// </summary>
        public GalaxyBindings(IGalaxyBindable bindings)
        {
            Template = bindings.Template;
            XmlName = bindings.XmlName;
            m_graphicRule = new GalaxyBindingGraphicRule(bindings.GraphicRule);
            foreach (var attributeRule in bindings.AttributeRules.Values)
                m_attributeRules.Add(new GalaxyBindingAttributeRule(attributeRule));
            foreach (var customRule in bindings.CustomAttributeRules)
                m_customAttributeRules.Add(new GalaxyBindingAttributeRule(customRule));
        }
        #endregion

        #region Properties
        public ITemplate Template { get; private set; }

        public string XmlName { get; private set; }

        public IGalaxyGraphicRule GraphicRule
        {
            get { return m_graphicRule; }
        }

        public IReadOnlyDictionary<string, IGalaxyAttributeRule> AttributeRules
        {
            // Builds a new dictionary keyed by Key on every read; two rules with the same key make
            // ToDictionary throw.
            get { return m_attributeRules.ToDictionary(ar => ar.Key); }
        }

        private List<IGalaxyAttributeRule> m_customAttributeRules = new List<IGalaxyAttributeRule>();

        /// <summary>
        /// Returns the live list; LoadXml replaces it with a new one, so a list obtained earlier
        /// stops reflecting this object.
        /// </summary>
        public List<IGalaxyAttributeRule> CustomAttributeRules
        {
            get { return m_customAttributeRules; }
        }
        #endregion

        #region Methods
        public void SaveXml(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteStartElement(XmlName);

            xmlWriter.WriteAttributeString(Resources.xmlKey, GraphicRule.Key);
            xmlWriter.WriteAttributeString(Resources.xmlBindingKey, GraphicRule.BindingKey);
            xmlWriter.WriteAttributeString(Resources.xmlImported, GraphicRule.Imported.ToString());
            xmlWriter.WriteAttributeString(Resources.xmlActionIfExists, GraphicRule.ActionIfExists.ToString());

            // Automatic alignments are not written, and on load a missing attribute leaves the
            // alignment unchanged.
            if (GraphicRule.HorizontalAlignment != ImportHorizontalAlignment.Automatic)
                xmlWriter.WriteAttributeString(Resources.xmlHorizontalAlignment, GraphicRule.HorizontalAlignment.ToString());
            if (GraphicRule.VerticalAlignment != ImportVerticalAlignment.Automatic)
                xmlWriter.WriteAttributeString(Resources.xmlVerticalAlignment, GraphicRule.VerticalAlignment.ToString());

            // The tagname rule is saved only when the template has instances.
            if (Template != null && Template.Instances.Count > 0)
            {
                xmlWriter.WriteStartElement(Resources.xmlTagnameRule);
                Template.TagnameRule.SaveXml(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            if (AttributeRules != null && AttributeRules.Count > 0)
            {
                xmlWriter.WriteStartElement(Resources.xmlAttributes);

                foreach (var attr in AttributeRules.Values)
                {
                    attr.SaveXml(xmlWriter);
                }

                xmlWriter.WriteEndElement();
            }

            if (CustomAttributeRules != null && CustomAttributeRules.Count > 0)
            {
                xmlWriter.WriteStartElement(Resources.xmlCustomAttributes);

                foreach (var cst in CustomAttributeRules)
                {
                    cst.SaveXml(xmlWriter);
                }

                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        public void LoadXml(XmlDocument doc)
        {
            if (GraphicRule != null)
            {
                // Selects the direct child of the root named XmlName whose key attribute equals
                // the graphic rule's key. With no match, nothing is loaded and the rules keep
                // their state.
                var ndeConventions = doc.DocumentElement.SelectSingleNode(
                    string.Format("child::{0}[@{1}='{2}']", XmlName, Resources.xmlKey, GraphicRule.Key));

                if (ndeConventions != null)
                {
                    #region Basic info
                    // Each value is applied only if present and, for bool and enum values,
                    // parseable; otherwise the current setting stays.
                    if (ndeConventions.Attributes[Resources.xmlBindingKey] != null)
                        GraphicRule.BindingKey = ndeConventions.Attributes[Resources.xmlBindingKey].Value;

                    if (ndeConventions.Attributes[Resources.xmlImported] != null)
                    {
                        bool imported = false;
                        if (bool.TryParse(ndeConventions.Attributes[Resources.xmlImported].Value, out imported))
                        {
                            GraphicRule.Imported = imported;
                        }
                    }

                    // Setting ActionIfExists notifies the attached attribute rules, which
                    // recompute their import status and re-correct their keys.
                    if (ndeConventions.Attributes[Resources.xmlActionIfExists] != null)
                    {
                        ActionIfExists actionIfExists = ActionIfExists.Skip;
                        if (Enum.TryParse<ActionIfExists>(ndeConventions.Attributes[Resources.xmlActionIfExists].Value, out actionIfExists))
                        {
                            GraphicRule.ActionIfExists = actionIfExists;
                        }
                    }

                    if (ndeConventions.Attributes[Resources.xmlHorizontalAlignment] != null)
                    {
                        ImportHorizontalAlignment ha = ImportHorizontalAlignment.Automatic;
                        if (Enum.TryParse<ImportHorizontalAlignment>(ndeConventions.Attributes[Resources.xmlHorizontalAlignment].Value, out ha))
                        {
                            GraphicRule.HorizontalAlignment = ha;
                        }
                    }

                    if (ndeConventions.Attributes[Resources.xmlVerticalAlignment] != null)
                    {
                        ImportVerticalAlignment va = ImportVerticalAlignment.Automatic;
                        if (Enum.TryParse<ImportVerticalAlignment>(ndeConventions.Attributes[Resources.xmlVerticalAlignment].Value, out va))
                        {
                            GraphicRule.VerticalAlignment = va;
                        }
                    }
                    #endregion

                    #region Tagname rule
                    if (Template != null)
                    {
                        var ndeTagnameRule = ndeConventions.SelectSingleNode(
                            string.Format("child::{0}", Resources.xmlTagnameRule));
                        if (ndeTagnameRule != null)
                        {
                            // A missing tagname rule is created before loading, and the loaded
                            // rule is then applied to the template through
                            // TemplateBase.ApplyTagnameRule.
                            if (Template.TagnameRule == null)
                                Template.TagnameRule = new ConcatenatedValue(Template);
                            Template.TagnameRule.LoadXml(ndeTagnameRule);
                            TemplateBase.ApplyTagnameRule(Template);
                        }
                    }
                    #endregion

                    #region Attribute rules
                    if (AttributeRules != null)
                    {
                        var ndeAttributes = ndeConventions.SelectSingleNode(
                            string.Format("child::{0}", Resources.xmlAttributes));
                        if (ndeAttributes != null)
                        {
                            // Rules are matched to saved elements by key; rules with no saved
                            // element keep their values, and saved elements with no rule are
                            // ignored.
                            foreach (var attr in AttributeRules.Values)
                            {
                                var ndeAttribute = ndeAttributes.SelectSingleNode(
                                    string.Format("child::{0}[@{1}='{2}']", Resources.xmlAttribute, Resources.xmlKey, attr.Key));
                                if (ndeAttribute != null)
                                {
                                    attr.LoadXml(ndeAttribute);
                                }
                            }
                        }

                        // Custom rules are replaced whenever the bindings element is found, so a
                        // saved element without custom attributes clears any existing ones.
                        m_customAttributeRules = new List<IGalaxyAttributeRule>();
                        var ndeCstAttributes = ndeConventions.SelectSingleNode(
                            string.Format("child::{0}", Resources.xmlCustomAttributes));
                        if (ndeCstAttributes != null)
                        {
                            var custattrs = ndeCstAttributes.SelectNodes(string.Format("child::{0}", Resources.xmlAttribute));
                            foreach (XmlNode ndeCstAttribute in custattrs)
                            {
                                // Custom entries without a key attribute are skipped; each loaded
                                // entry gets a new rule attached to this graphic rule and
                                // template.
                                if (ndeCstAttribute.Attributes[Resources.xmlKey] != null)
                                {
                                    GalaxyBindingAttributeRule cstAttrRule = new GalaxyBindingAttributeRule(this.m_graphicRule, this.Template, ndeCstAttribute.Attributes[Resources.xmlKey].Value);
                                    cstAttrRule.LoadXml(ndeCstAttribute);
                                    CustomAttributeRules.Add(cstAttrRule);
                                }
                            }
                        }
                    }
                    #endregion
                }
            }
        }
        #endregion
    }
}
