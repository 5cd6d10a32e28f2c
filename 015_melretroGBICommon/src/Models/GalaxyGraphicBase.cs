/*
 * Builds a graphic object whose bindings come from a template made from the graphic name and
 * optional attribute keys, and which carries exchange-file settings and import options. The
 * constructor sets every default; the properties stay plain storage.
 */
using melretro.GBI.Common.Interfaces;
using MVVMHelper;
using System.Collections.Generic;

namespace melretro.GBI.Common.Models
{
    public class GalaxyGraphicBase : IGalaxyGraphic
    {
        #region members
        private IGalaxyBindable m_bindings;
        #endregion

        #region propries
        public IGalaxyBindable Bindings
        {
            get { return m_bindings; }
            set { m_bindings = value; }
        }
        #endregion

        #region constructors

        public GalaxyGraphicBase(string graphicName, IEnumerable<string> attributesKeys = null)
        {
            // A null key list uses the single-argument TemplateBase constructor, while an empty
            // list still goes to the two-argument one.
            m_bindings = new GalaxyBindings(attributesKeys == null ? new TemplateBase(graphicName) : new TemplateBase(graphicName, attributesKeys));
            this.DeleteExchangeFileAfterImport = false;
            this.ImportOptions = new ImportOptions();
        }


        #endregion

        #region IGalaxyGraphic Members
        
        public string ExchangeFilePath
        {
            get;
            set;
        }

        /// <summary>
        /// Not set in the constructor, so it starts false.
        /// </summary>
        public bool DeleteExchangeFileOnDisconnect
        {
            get;
            set;
        }

        public bool DeleteExchangeFileAfterImport
        {
            get;
            set;
        }

        /// <summary>
        /// The private setter means this instance lives as long as the graphic, and callers change
        /// its flags in place rather than replace it.
        /// </summary>
        public ImportOptions ImportOptions
        {
            get;
            private set;
        }

        #endregion

    }

    public class ImportOptions
    { 
        /// <summary>
        /// The two anchor flags keep the bool default of false.
        /// </summary>
        public ImportOptions()
        {
            this.EmbeddedSymbolsCheckForExtraConfiguration = true;
            this.ResetLocation = true;
        }

        public bool EmbeddedSymbolsCheckForExtraConfiguration { get; set; }

        public bool ResetAboluteAnchor { get; set; }

        public bool EmbeddedSymbolsResetAnchorPoint { get; set; }

        public bool ResetLocation { get; set; }
    }
}
