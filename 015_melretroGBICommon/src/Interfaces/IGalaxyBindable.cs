/*
 * Groups a template with its graphic rule and attribute rules, and saves them to or loads them
 * from XML.
 */
using melretro.GBI.Common.Models;
using System;
using System.Collections.Generic;
using System.Xml;

namespace melretro.GBI.Common.Interfaces
{
    public interface IGalaxyBindable
    {
        ITemplate Template { get; }
        IGalaxyGraphicRule GraphicRule { get; }
        /// <summary>
        /// Attribute rules are read-only and keyed by string, while custom rules form an editable
        /// list.
        /// </summary>
        IReadOnlyDictionary<string, IGalaxyAttributeRule> AttributeRules { get; }
        List<IGalaxyAttributeRule> CustomAttributeRules { get; }
        String XmlName { get; }

        void SaveXml(XmlTextWriter xmlWriter);
        void LoadXml(XmlDocument doc);
    }
}
