/*
 * Represents one placement of a block in the drawing, linking it to its DwgBlock template, the
 * layer it lies on, the layouts it appears in and its attribute values. It also carries import
 * state for the host: an imported flag, an ImportStatus that starts at NotImporting, a status text
 * and a processing flag. BindingKey gives the name used when binding the instance, normalized so
 * that it has only letters, digits and underscores and does not start with a digit.
 */
using melretro.AutoCadPlugin.Localization;
using melretro.AutoCadPlugin.ViewModels;
using melretro.AutoCadPlugin.Views;
using melretro.GBI.Common;
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.Models;
using melretro.GBI.Common.Services;
using Microsoft.Win32;
using MVVMHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Text.RegularExpressions;

namespace melretro.AutoCadPlugin.Models
{
    public class DwgInstance : DwgElement, IInstance, IImportable
    {
        /// <summary>
        /// Joins the block name and the running number in an instance key, e.g. "PUMP_00003".
        /// </summary>
        public const string SEPERATOR = "_";

        DwgBlock block;
        DwgLayer layer;
        DwgLayouts layouts;

        string bindingKey;
        bool imported;

        /// <summary>
        /// Replaced by the constructor argument.
        /// </summary>
        DwgAttributes attributes = new DwgAttributes();

        ImportStatus importStatus;
        string importStatusString;
        bool processing;

        public DwgInstance(string name, DwgBlock block, DwgLayer layer, DwgLayouts layouts,
            DwgAttributes attributes, object tag)
            : base(name, tag)
        {
            // Goes through the setter so the name is normalized from the start.
            this.BindingKey = name;
            this.block = block;
            this.attributes = attributes;
            this.layer = layer;
            this.layouts = layouts;
            this.ImportStatus = ImportStatus.NotImporting;
        }

        public virtual string BindingKey
        {
            get
            {
                // Falls back to the raw Key while no binding key has been stored.
                if (this.bindingKey != null) return this.bindingKey;
                return this.Key;
            }
            set
            {
                // A blank value is normalized from Key instead.
                var name = GetCompatibleValue(value);

                if (this.bindingKey == name) return;

                this.bindingKey = name;
            }
        }

        /// <summary>
        /// Passes the name, or the Key when the name is blank, through
        /// GalaxyUtils.GetCompatibleName. It then replaces each character outside A-Z, a-z, 0-9 and
        /// underscore with an underscore, and prefixes an underscore if the result starts with a
        /// digit. For example, an intermediate 3-Pump A becomes _3_Pump_A.
        /// </summary>
        public string GetCompatibleValue(string name)
        {
            string n = GalaxyUtils.GetCompatibleName(string.IsNullOrWhiteSpace(name) ? this.Key : name);

            n = Regex.Replace(n, "[^a-zA-Z0-9_]", "_");

            if (n.Length > 0 && char.IsNumber(n[0])) n = "_" + n;

            return n;
        }

        public bool Imported
        {
            get
            {
                return this.imported;
            }
            set
            {
                this.imported = value;
            }
        }

        public ITemplate Template
        {
            get
            {
                return block;
            }
        }

        public DwgLayer Layer
        {
            get
            {
                return this.layer;
            }
        }

        public DwgLayouts Layouts
        {
            get
            {
                return layouts;
            }
        }

        public IReadOnlyDictionary<string, IAttribute> Attributes
        {
            get
            {
                // Builds a new dictionary keyed by attribute key on each read, and duplicate
                // attribute keys make ToDictionary throw.
                return this.attributes.ToDictionary<IAttribute, string>(at => at.Key);
            }
        }

        public ImportStatus ImportStatus
        {
            get
            {
                return this.importStatus;
            }
            set
            {
                this.importStatus = value;
            }
        }

        public string ImportStatusString
        {
            get
            {
                return this.importStatusString;
            }
            set
            {
                this.importStatusString = value;
            }
        }

        public bool Processing
        {
            get
            {
                return this.processing;
            }
            set
            {
                this.processing = value;
            }
        }
    }
}
