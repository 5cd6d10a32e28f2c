/*
 * Holds the state for configuring one embedded symbol: two collections created once and exposed
 * without setters, a symbol name, and a contextual element. InstanceName, HasWizardOptions and
 * HasSubstituteStrings are derived from these on every read. Only ContextualElement raises change
 * notifications.
 */
using melretro.GBI.Common.Models;
using GalaSoft.MvvmLight;

namespace melretro.ArchestrAPlugIn
{
    using ElleLix.Visualization.GraphicEditor;
    using melretro.ArchestrAPlugIn.DataService;
    using GalaSoft.MvvmLight.Messaging;

    public class EmbeddedConfigurationInfo : MVVMHelper.ObservableObject
    {
        private SubstituteStringInfos _substitutionInfos;
        private WizardOptionInfos _wizardInfos;

        private EmbeddedSymbol _contextualElement;
        private string _symbolName;


        /// <summary>
        /// The collections are created here and never replaced, so their getters never return null
        /// and callers add entries to them in place.
        /// </summary>
        public EmbeddedConfigurationInfo()
        {
            this._substitutionInfos = new SubstituteStringInfos();
            this._wizardInfos = new WizardOptionInfos();
        }

        public SubstituteStringInfos SubstitutionInfos
        {
            get { return this._substitutionInfos; }
        }

        public string InstanceName
        {
            get
            {
                // With no element set this yields an empty string rather than null; otherwise it
                // returns the element's Name as is.
                if (this._contextualElement == null)
                    return string.Empty;

                return this._contextualElement.Name;
            }
        }


        public string SymbolName
        {
            get { return this._symbolName; }
            set
            {
                this._symbolName = value;
            }
        }

        public WizardOptionInfos WizardInfos
        {
            get
            {
                return this._wizardInfos;
            }
        }

        public EmbeddedSymbol ContextualElement
        {
            get { return _contextualElement; }
            set
            {
                // Assigning the value already held returns early, so no change events fire.
                if (_contextualElement == value)
                    return;

                // Changing fires before the field is updated and Changed after it, so handlers see
                // the old value, then the new one.
                RaisePropertyChanging(() => ContextualElement);
                _contextualElement = value;
                RaisePropertyChanged(() => ContextualElement);

            }
        }

        public bool HasWizardOptions
        {
            get
            {
                // This is recomputed from Count on each read; adding entries raises no
                // notification for this property from this class.
                return this.WizardInfos.Count > 0;
            }
        }

        public bool HasSubstituteStrings
        {
            get
            {
                return this.SubstitutionInfos.Count > 0;
            }
        }
    }
}
