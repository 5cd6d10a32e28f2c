using melretro.GBI.Common.Models;
using System;
using System.Linq;
using System.Xml;

namespace melretro.GBI.Common.Interfaces
{
    /// <summary>
    /// A binding rule for one attribute of a graphic; it combines existence checks, import status
    /// and a typed context.
    /// </summary>
    public interface IGalaxyAttributeRule : IGalaxyRule, IBindable, IKeyed, IImportable, IContextualisable<GalaxyAttributeContext>
    {
        /// <summary>
        /// The value of the attribute , can be static string ora a concatenator
        /// </summary>
        ConcatenatedValue ValueDefinition { get; set; }

        /// <summary>
        /// The reference to the graphic rule, the owner
        /// </summary>
        IGalaxyGraphicRule GraphicRule { get; }

        /// <summary>
        /// Saves the current items in an XmlWriter
        /// </summary>
        /// <param name="writer">The XmlWriter to which store the rules</param>
        void SaveXml(XmlTextWriter writer);

        /// <summary>
        /// Loads the rules from an xml node
        /// </summary>
        /// <param name="nodeAttribute">The xml node (/Attributes/Attribute)</param>
        void LoadXml(XmlNode nodeAttribute);
    }
}
