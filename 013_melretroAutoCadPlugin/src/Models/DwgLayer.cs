/*
 * Drawing layer treated as an importable graphic. Its instances are found by filtering the
 * drawing's instance list, and a per-layout graphic name is derived from the layout and layer
 * binding keys.
 */
using melretro.AutoCadPlugin.Localization;
using melretro.GBI.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace melretro.AutoCadPlugin.Models
{
    public class DwgLayer : DwgGraphicElement
    {
        public DwgLayer(string name, DwgContent dwgContent, object tag) :
            base(name, dwgContent, tag, Resources.xmlLayer)
        {
            // Unlike the base defaults, layers keep their location and reset the absolute anchor.
            this.ImportOptions.ResetLocation = false;
            this.ImportOptions.ResetAboluteAnchor = true;
        }

        public IReadOnlyCollection<DwgInstance> Instances
        {
            get
            {
                if (this.DwgContent != null)
                {
                    // Compares each instance's layer with the layer registered under this key in
                    // the content.
                    return this.DwgContent.Instances.Where(i => i.Layer == this.DwgContent.Layers[this.Key]).ToList();
                }
                return new List<DwgInstance>();
            }
        }

        public string GetLayerGraphicName(DwgLayout layout)
        {
            // For example, layout ID 2, layout binding key Model and layer binding key PIPES give
            // 2MlPIPES. The layout key must be non-empty, because First and Last throw on an empty
            // string.
            var tagname = string.Concat(
                layout.ID, layout.Bindings.GraphicRule.BindingKey.First(),
                layout.Bindings.GraphicRule.BindingKey.Last(),
                this.Bindings.GraphicRule.BindingKey);

            // The name is capped at 32 characters before the rule derives the graphic name from
            // it.
            tagname = tagname.Substring(0, Math.Min(32, tagname.Length));

            GalaxyBindingGraphicRule rule = new GalaxyBindingGraphicRule(tagname);

            return rule.AAGraphic;
        }
    }
}
