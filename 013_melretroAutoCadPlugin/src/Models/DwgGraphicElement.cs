/*
 * Adds what a drawing element needs in order to be imported as a Galaxy graphic: a link to the
 * owning DwgContent, Galaxy bindings, import options and exchange-file settings. The constructor
 * sets defaults: bindings built on a TemplateBase of the tag name and marked imported, exchange
 * files deleted after import, and import options that reset the location but keep anchors.
 * DwgLayer and DwgBlock override parts of these defaults.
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
using System.Windows.Controls;

namespace melretro.AutoCadPlugin.Models
{
    public class DwgGraphicElement : DwgElement, IGalaxyGraphic
    {
        DwgContent content;
        ImportOptions importOptions;

        IGalaxyBindable bindings;

        string exchangeFilePath;
        bool deleteExchange;

        bool deletExchangeOnDisconnect;
        
        /// <summary>
        /// Uses the generic Galaxy bindings XML name, whereas DwgLayer passes its own.
        /// </summary>
        public DwgGraphicElement(string tagname, DwgContent content, object tag) 
            : this(tagname, content, tag, melretro.GBI.Common.Localization.Resources.xmlGalaxyBindings)
        { }

        public DwgGraphicElement(string tagname, DwgContent content, object tag, string xmlName)
            : base (tagname, tag)
        {
            this.content = content;
            this.DeleteExchangeFileAfterImport = true;

            this.Bindings = new melretro.GBI.Common.Models.GalaxyBindings(new TemplateBase(tagname), xmlName);
            // New graphics start out selected for import, and the plugin's GetImportedGraphicsList
            // filters layouts and layers on this flag.
            this.Bindings.GraphicRule.Imported = true;

            // This local shadows the field and is stored through SetImportOptions.
            var importOptions = new ImportOptions();

            importOptions.EmbeddedSymbolsCheckForExtraConfiguration = true;
            importOptions.EmbeddedSymbolsResetAnchorPoint = false;
            importOptions.ResetAboluteAnchor = false;
            importOptions.ResetLocation = true;

            this.SetImportOptions(importOptions);
        }

        public DwgContent DwgContent
        {
            get { return this.content; }
        }

        public ImportOptions ImportOptions
        {
            get { return this.importOptions; }
        }

        private void SetImportOptions(ImportOptions value)
        {
            this.importOptions = value;
        }

        public IGalaxyBindable Bindings
        {
            get { return this.bindings; }
            set { this.bindings = value; }
        }

        public string ExchangeFilePath
        {
            get { return this.exchangeFilePath; }
            set { this.exchangeFilePath = value; }
        }

        public bool DeleteExchangeFileAfterImport
        {
            get { return this.deleteExchange; }
            set { this.deleteExchange = value; }
        }

        public bool DeleteExchangeFileOnDisconnect
        {
            get { return this.deletExchangeOnDisconnect; }
            set { this.deletExchangeOnDisconnect = value; }
        }
    }
}
