/*
 * Represents a block definition from a drawing, acting as the template for DwgInstance objects. It
 * does not store its instances; each read of Instances filters the owning DwgContent's instance
 * list for those whose Template is this block. PreviewInstance picks one of these instances and
 * defaults to the first. TagnameRule holds a ConcatenatedValue built over the block.
 */
using melretro.AutoCadPlugin.Localization;
using melretro.AutoCadPlugin.ViewModels;
using melretro.AutoCadPlugin.Views;
using melretro.GBI.Common;
using melretro.GBI.Common.Attributes;
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.Models;
using melretro.GBI.Common.Services;
using Microsoft.Win32;
using MVVMHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace melretro.AutoCadPlugin.Models
{
    public class DwgBlock : DwgGraphicElement, ITemplate
    {
        DwgInstance previewInstance;
        IEnumerable<string> attributesDefinitions;
        ConcatenatedValue templateValue;

        public DwgBlock(string name, DwgContent dwgContent, IEnumerable<string> attributesNames, object tag)
            : base(name, dwgContent, tag)
        {
            // The names are copied into a new list, so later changes to the caller's sequence do
            // not reach this block.
            SetAttributesNames(new List<string>(attributesNames));
            // Replaces the bindings set by the base constructor with ones that use this block as
            // template and the block XML name.
            this.Bindings = new GalaxyBindings(this, Resources.xmlBlock);
            this.TagnameRule = new ConcatenatedValue(this);
        }

        public IDictionary<string, IInstance> Instances
        {
            get
            {
                if (this.DwgContent != null)
                {
                    // A fresh dictionary keyed by instance Key is built on every read, and
                    // duplicate keys make ToDictionary throw. Without content the result is empty.
                    return this.DwgContent.Instances.Where(i => i.Template == this).ToDictionary<IInstance, string>(i => i.Key);
                }
                return new Dictionary<string, IInstance>();
            }
        }

        public IEnumerable<string> AttributesDefinitions
        {
            get { return attributesDefinitions; }
        }

        private void SetAttributesNames(IEnumerable<string> value)
        {
            this.attributesDefinitions = value;
        }

        public IInstance PreviewInstance
        {
            get
            {
                // With no explicit choice, the first instance found is returned. With no instances
                // it returns null.
                if (this.previewInstance == null && Instances != null && Instances.Count > 0) return this.Instances.Values.First();
                return this.previewInstance;
            }
            set
            {
                // Values that are not a DwgInstance, including null, are ignored. An instance of
                // another block throws, with this block's key in the message.
                if (Instances != null && value is DwgInstance)
                {
                    if (Instances.Values.Contains(value))
                    {
                        this.previewInstance = value as DwgInstance;
                    }
                    else
                    {
                        throw new InvalidOperationException(string.Format(melretro.GBI.Common.Localization.Resources.errWrongInstanceForConactenatedValue, this.Key));
                    }
                }
            }
        }

        public ConcatenatedValue TagnameRule
        {
            get
            {
                return this.templateValue;
            }
            set
            {
                this.templateValue = value;
            }
        }
    }
}
