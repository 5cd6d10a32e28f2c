/*
 * Keeps the binding rule for one attribute of a template: its corrected binding key, its context,
 * its value definition and an import status derived from the shared graphic rule. The raw key last
 * assigned is kept aside and run through the correction again whenever Context or ImportStatus
 * changes, because the correction depends on both. Import status is recomputed when this rule's
 * ExistsInGalaxy is set, or when the graphic rule reports a change to ExistsInGalaxy or
 * ActionIfExists. SaveXml writes the raw key and LoadXml feeds it back through BindingKey, so the
 * correction is applied again on load.
 */
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.Localization;
using System;
using System.ComponentModel;
using System.Xml;

namespace melretro.GBI.Common.Models
{
    public class GalaxyBindingAttributeRule : GalaxyBindingRule, IGalaxyAttributeRule
    {
        #region Variables
        #region BindingKey
        /// <summary>
        /// Raw, uncorrected value last given to BindingKey; it is re-applied after Context or
        /// ImportStatus change so that getGalaxyCompatibleName can correct it under the new
        /// conditions.
        /// </summary>
        private string m_desiredValue;
        #endregion

        #region Context
        private GalaxyAttributeContext m_context;
        #endregion

        #region GraphicRule
        private IGalaxyGraphicRule m_graphicRule;
        #endregion

        #region ImportStatus
        /// <summary>
        /// The field initializer runs before the base constructor assigns BindingKey, so the first
        /// correction already sees Undetermined.
        /// </summary>
        private AttributeImportStatus m_importStatus = AttributeImportStatus.Undetermined;
        #endregion

        #endregion

        #region Properties
        #region BindingKey
        public override string BindingKey
        {
            get { return base.BindingKey; }
            set
            {
                m_desiredValue = value;
                base.BindingKey = value;
            }
        }
        #endregion

        #region Context
        public GalaxyAttributeContext Context
        {
            get { return m_context; }
            set
            {
                m_context = value;
                // Context changes how dots are treated in getGalaxyCompatibleName, so the raw key
                // is corrected again.
                BindingKey = m_desiredValue;
            }
        }
        #endregion

        #region GraphicRule
        public IGalaxyGraphicRule GraphicRule
        {
            get { return m_graphicRule; }
        }
        #endregion

        #region ImportStatus
        /// <summary>
        /// Hides the base ImportStatus with a property of a different type; code holding a
        /// GalaxyBindingRule reference reads the base property, not this one.
        /// </summary>
        public new AttributeImportStatus ImportStatus
        {
            get        {            return m_importStatus;        }
            private    set
            {
                if (m_importStatus == value) return;

                RaisePropertyChanging(() => ImportStatus);

                m_importStatus = value;
                // The correction depends on the status, so the key is recomputed before listeners
                // hear about the change.
                BindingKey = m_desiredValue;

                RaisePropertyChanged(() => ImportStatus);
            }
        }
        #endregion

        #region ExistsInGalaxy
        public override bool? ExistsInGalaxy
        {
            get { return base.ExistsInGalaxy; }
            set
            {
                base.ExistsInGalaxy = value;
                // The status depends on this value, so it is recomputed on every assignment, even
                // when the base setter ignored an unchanged value.
                ImportStatus = getImportStatus();
            }
        }
        #endregion

        #region ValueDefinition
        public ConcatenatedValue ValueDefinition { get; set; }
        #endregion
        #endregion

        #region Constructor

        public GalaxyBindingAttributeRule(IGalaxyGraphicRule graphicRule, ITemplate template, string key)
            : base(key)
        {
            m_graphicRule = graphicRule;
            // Subscribes to the shared graphic rule so that its changes keep this rule's import
            // status current.
            m_graphicRule.PropertyChanged += m_graphicRule_PropertyChanged;

            ValueDefinition = new ConcatenatedValue(template);
            // The value definition starts as a single reference to the attribute's own key.
            ValueDefinition.Add(new CEReference(ValueDefinition) { Text = key });
        }

        private void m_graphicRule_PropertyChanged
            (object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ExistsInGalaxy"
                || e.PropertyName == "ActionIfExists")
                ImportStatus = getImportStatus();
        }

        /// <summary>
        /// Decision order, traced: a graphic known to be absent, or an action other than Skip or
        /// Ask, gives Create; Ask gives Ask; otherwise, under Skip, the attribute's own
        /// ExistsInGalaxy gives Bound for true, NotBound for false and Undetermined for null.
        /// Example: graphic present, action Skip, attribute absent gives NotBound. Without a
        /// graphic rule the result is Undetermined.
        /// </summary>
        private AttributeImportStatus getImportStatus()
        {
            if (m_graphicRule != null)
            {
                if ((
                     m_graphicRule.ExistsInGalaxy == false
                     && m_graphicRule.ExistsInGalaxy != null
                    )
                    || (m_graphicRule.ActionIfExists != ActionIfExists.Skip
                        && m_graphicRule.ActionIfExists != ActionIfExists.Ask))
                {
                    return AttributeImportStatus.Create;
                }
                else if (m_graphicRule.ActionIfExists == ActionIfExists.Ask)
                    return AttributeImportStatus.Ask;
                else if (ExistsInGalaxy == true
                    && ExistsInGalaxy != null)
                    return AttributeImportStatus.Bound;
                else if (ExistsInGalaxy == false
                    && ExistsInGalaxy != null)
                    return AttributeImportStatus.NotBound;
            }

            return AttributeImportStatus.Undetermined;
        }

        /// <summary>
        /// Copies another rule. BindingKey is set before Context because the Context setter
        /// re-corrects whatever raw key is stored. The source's BindingKey is already corrected, so
        /// that corrected form becomes this rule's raw key. ExistsInGalaxy is set last and
        /// recomputes the import status.
        /// </summary>
        public GalaxyBindingAttributeRule(IGalaxyAttributeRule attributeRule)
            : this(attributeRule.GraphicRule, attributeRule.ValueDefinition.Template, attributeRule.Key)
        {
            BindingKey = attributeRule.BindingKey;
            Context = attributeRule.Context;
            ValueDefinition = attributeRule.ValueDefinition;
            ExistsInGalaxy = attributeRule.ExistsInGalaxy;
        }
        #endregion

        #region Methods
        public void SaveXml(XmlTextWriter writer)
        {
            writer.WriteStartElement(Resources.xmlAttribute);

            writer.WriteAttributeString(Resources.xmlKey, Key);
            // Writes the raw key rather than the corrected BindingKey, so the entry as given
            // survives a save and load.
            writer.WriteAttributeString(Resources.xmlBindingKey, m_desiredValue);
            writer.WriteAttributeString(Resources.xmlContext, Context.ToString());
            writer.WriteAttributeString(Resources.xmlImported, Imported.ToString());

            if (ValueDefinition != null)
            {
                writer.WriteStartElement(Resources.xmlValueDefinition);
                ValueDefinition.SaveXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        protected override string getGalaxyCompatibleName(string name)
        {
            var result = base.getGalaxyCompatibleName(name);
            // Worked example, if the base step returns "1Tank" unchanged: it starts with a digit
            // and becomes "N_1Tank".
            if (result.Length > 0 && Char.IsNumber(result[0]))
                result = "N_" + result;

            // In the AutomationGraphicContainer context, dots become underscores only while the
            // status is Undetermined or Ask, or when the attribute's own Key is being corrected;
            // in those cases "Tank.Level" becomes "Tank_Level".
            if (Context == GalaxyAttributeContext.AutomationGraphicContainer)
            {
                if (ImportStatus == AttributeImportStatus.Undetermined
                    || ImportStatus == AttributeImportStatus.Ask
                    || Key == name) //Questo serve a evitare che l'attributo nominatore venga modificato quando appartiene ad un compound con nome composto.
                    result = result.Replace(".", "_");
            }

            return result;
        }

        public void LoadXml(XmlNode ndeAttribute)
        {
            // A null node changes nothing, and missing or unparseable values keep the current
            // settings.
            if (ndeAttribute != null)
            {
                if (ndeAttribute.Attributes[Resources.xmlBindingKey] != null)
                    BindingKey = ndeAttribute.Attributes[Resources.xmlBindingKey].Value;

                // Context is applied after BindingKey, and its setter re-corrects the loaded key
                // under the loaded context.
                if (ndeAttribute.Attributes[Resources.xmlContext] != null)
                {
                    GalaxyAttributeContext context = GalaxyAttributeContext.CustomProperty;
                    if (Enum.TryParse<GalaxyAttributeContext>(ndeAttribute.Attributes[Resources.xmlContext].Value, out context))
                        Context = context;
                }

                if (ndeAttribute.Attributes[Resources.xmlImported] != null)
                {
                    bool imported = false;
                    if (bool.TryParse(ndeAttribute.Attributes[Resources.xmlImported].Value, out imported))
                    {
                        Imported = imported;
                    }
                }

                if (ValueDefinition != null)
                {
                    var ndeValueDefinition = ndeAttribute.SelectSingleNode(string.Format("child::{0}", Resources.xmlValueDefinition));
                    if (ndeValueDefinition != null)
                    {
                        ValueDefinition.LoadXml(ndeValueDefinition);
                    }
                }
            }
        }
        #endregion
    }
}
