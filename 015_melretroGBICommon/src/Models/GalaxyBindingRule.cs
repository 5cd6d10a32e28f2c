/*
 * Base rule for the graphic and attribute bindings: a fixed Key, a BindingKey normalized on
 * assignment through the overridable getGalaxyCompatibleName, and a set of change-notifying state
 * values. Setters return early on unchanged values and wrap the store in changing and changed
 * notifications. The constructor assigns BindingKey, so derived overrides of the key and of the
 * correction already run during base construction.
 */
using melretro.GBI.Common.Interfaces;
using GalaSoft.MvvmLight;

namespace melretro.GBI.Common.Models
{
    public class GalaxyBindingRule : MVVMHelper.ObservableObject, IGalaxyRule, IBindable, IKeyed, IImportable
    {
        #region Variables
        private bool? m_existsInGalaxy;
        private bool m_bindingKeyWasCorrected;
        private string m_bindingKey;
        private string m_key;
        private bool m_imported;
        private ImportStatus m_importStatus;
        private string m_importStatusString;
        private bool m_processing;
        #endregion

        #region Constructor
        public GalaxyBindingRule(string key)
        {
            // Key is stored before BindingKey is assigned, because overrides of
            // getGalaxyCompatibleName compare against Key during that assignment.
            m_key = key;
            BindingKey = key;
            // Rules start out marked as imported.
            m_imported = true;
        }
        #endregion

        #region Properties
        #region BindingKey
        public virtual string BindingKey
        {
            get { return m_bindingKey; }
            set
            {
                var newValue = getGalaxyCompatibleName(value);
                // The flag is refreshed before the equality check, so it reflects the latest input
                // even when the stored key does not change.
                BindingKeyWasCorrected = newValue != value;

                if (m_bindingKey == newValue) return;

                RaisePropertyChanging(() => BindingKey);
                m_bindingKey = newValue;
                RaisePropertyChanged(() => BindingKey);
            }
        }
        #endregion

        #region Processing
        public bool Processing
        {
            get { return m_processing; }
            set
            {
                if (m_processing == value) return;

                RaisePropertyChanging(() => Processing);
                m_processing = value;
                RaisePropertyChanged(() => Processing);
            }
        }
        #endregion

        #region Key
        public string Key
        {
            get { return m_key; }
            private set { m_key = value; }
        }
        #endregion

        #region Imported
        public bool Imported
        {
            get { return m_imported; }
            set
            {
                if (m_imported == value) return;

                RaisePropertyChanging(() => Imported);
                m_imported = value;
                RaisePropertyChanged(() => Imported);
            }
        }
        #endregion

        #region ExistsInGalaxy
        /// <summary>
        /// Null means existence is not yet known; GalaxyBindingAttributeRule turns a null here into
        /// Undetermined.
        /// </summary>
        public virtual bool? ExistsInGalaxy
        {
            get { return m_existsInGalaxy; }
            set
            {
                if (m_existsInGalaxy == value) return;

                RaisePropertyChanging(() => ExistsInGalaxy);
                m_existsInGalaxy = value;
                RaisePropertyChanged(() => ExistsInGalaxy);
            }
        }
        #endregion

        #region ImportStatus
        /// <summary>
        /// GalaxyBindingAttributeRule hides this with a property of another type, so which one is
        /// read depends on the static type of the reference.
        /// </summary>
        public ImportStatus ImportStatus
        {
            get { return m_importStatus; }
            set
            {
                if (m_importStatus == value) return;

                RaisePropertyChanging(() => this.ImportStatus);
                m_importStatus = value;
                RaisePropertyChanged(() => this.ImportStatus);
            }
        }
        #endregion

        #region ImportStatusString
        public string ImportStatusString
        {
            get { return m_importStatusString; }
            set
            {
                if (m_importStatusString == value) return;

                RaisePropertyChanging(() => ImportStatusString);
                m_importStatusString = value;
                RaisePropertyChanged(() => ImportStatusString);
            }
        }
        #endregion

        #region BindingKeyWasCorrected
        public bool BindingKeyWasCorrected
        {
            get { return m_bindingKeyWasCorrected; }
            set
            {
                if (m_bindingKeyWasCorrected == value) return;

                RaisePropertyChanging(() => BindingKeyWasCorrected);
                m_bindingKeyWasCorrected = value;
                RaisePropertyChanged(() => BindingKeyWasCorrected);
            }
        }
        #endregion
        #endregion

        #region Methods
        /// <summary>
        /// Delegates to GalaxyUtils.GetCompatibleName; overrides call this first and then add their
        /// own adjustments.
        /// </summary>
        protected virtual string getGalaxyCompatibleName(string name)
        {
            return GalaxyUtils.GetCompatibleName(name);
        }
        #endregion
    }
}
