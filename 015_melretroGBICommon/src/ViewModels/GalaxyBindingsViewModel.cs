/*
 * Presents one IGalaxyBindable for editing: its graphic rule's binding key, existence status and
 * conflict action, its attribute rules plus user-added custom rules, and its template's tagname
 * rule. Setting Model rebuilds the custom-rule view models from the model, drops the cached
 * combined attribute list and re-creates the tagname-rule view model. The combined list is then
 * built lazily on the next read of AttributeRules. Edits reach the model in two ways: property
 * setters write straight into GraphicRule, while adds, removes and replaces on CustomAttributes
 * are mirrored into Model.CustomAttributeRules by a collection-changed handler. Each rule view
 * model is hooked so a change of its Imported flag re-raises the tri-state
 * AreAllAttributeRulesChecked.
 */
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.Models;
using melretro.GBI.Common.Properties;
using melretro.GBI.Common.Services;
using melretro.GBI.Common.Views;
using melretro.MVVMHelper.Interfaces;
using GalaSoft.MvvmLight.Command;
using MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;

namespace melretro.GBI.Common.ViewModels
{
    public class GalaxyBindingsViewModel : ViewModelGeneric<IGalaxyBindable>
    {
        #region Members
        private ITarget m_target;
        private ISource m_source;
        /// <summary>
        /// Wraps the template's tagname rule; null whenever Model or its Template was null at the
        /// last Model assignment, which also disables EditTagnameRule. After a confirmed edit it is
        /// replaced by the dialog's view model.
        /// </summary>
        private ConcatenatedValueViewModel m_tagnameRule;
        private RelayCommand<System.Windows.Window> m_editTagnameRule;
        /// <summary>
        /// Cached combined list of built-in rule view models followed by custom ones; null until
        /// AttributeRules is read while a Model is set, and reset to null on every Model
        /// assignment.
        /// </summary>
        private ObservableCollection<GalaxyAttributeRuleViewModel> m_attributes;
        private RelayCommand m_addCustomRule;
        private RelayCommand m_removeCustomRule;
        /// <summary>
        /// Replaced by a new collection each time a non-null Model is set, so the CollectionChanged
        /// hook is attached to the current instance.
        /// </summary>
        private ObservableCollection<GalaxyAttributeRuleViewModel> m_customAttributeRulesViewModel = new ObservableCollection<GalaxyAttributeRuleViewModel>();
        private GalaxyAttributeRuleViewModel m_selectedAttribute;
        /// <summary>
        /// Shared factory that wraps a rule and subscribes garVM_PropertyChanged, used for both
        /// built-in and custom rules so every wrapped rule reports Imported changes back here.
        /// </summary>
        private Func<IGalaxyAttributeRule, GalaxyAttributeRuleViewModel> m_fAttributeRuleToVM;
        private RelayCommand m_browseSymbol;
        #endregion

        #region Constructor
        /// <summary>
        /// Starts with no Model. Target and source may be null: the name properties then fall back
        /// to localized labels and BrowseSymbol stays disabled.
        /// </summary>
        public GalaxyBindingsViewModel(ITarget target, ISource source) : base(null)
        {
            // The lambda captures this so every rule view model is created with this view model as
            // its parent.
            m_fAttributeRuleToVM = (ar) =>
            {
                var vm = new GalaxyAttributeRuleViewModel(this) { Model = ar };
                vm.PropertyChanged += garVM_PropertyChanged;
                return vm;
            };
            m_target = target;
            m_source = source;
        }
        #endregion

        #region Properties
        public ITarget Target
        {
            get { return m_target; }
        }

        public string SourceName
        {
            get { return (m_source == null) ? Localization.Resources.lblSourceBaseKey : m_source.Key; }
        }

        public string TargetName
        {
            get { return (m_target == null) ? Localization.Resources.lblTargetBaseKey : m_target.Key; }
        }

        public string BindingKey
        {
            // Returns an empty string when there is no model or no graphic rule.
            get { return (Model == null || Model.GraphicRule == null) ? "" : Model.GraphicRule.BindingKey; }
            set
            {
                // Writes without a graphic rule, and writes of the key already set, are ignored
                // and raise no notifications.
                if (Model != null && Model.GraphicRule != null && Model.GraphicRule.BindingKey != value)
                {
                    RaisePropertyChanging(() => BindingKey);
                    Model.GraphicRule.BindingKey = value;
                    RaisePropertyChanged(() => BindingKey);
                    // A new key can change the rule's context, so the context and its icon are
                    // re-raised together.
                    RaisePropertyChanged(() => GraphicContext);
                    RaisePropertyChanged(() => GraphicContextIcon);
                    // The existence check runs on the new key before BindingStatus and
                    // BindingKeyWasCorrected are re-raised, so both reflect whatever the check
                    // updated on the rule.
                    if (m_target != null)
                        m_target.CheckExistence(new List<IGalaxyBindable>() { Model });
                    RaisePropertyChanged(() => BindingStatus);
                    RaisePropertyChanged(() => BindingKeyWasCorrected);
                }
            }
        }

        public bool BindingKeyWasCorrected
        {
            get { return Model != null && Model.GraphicRule != null && Model.GraphicRule.BindingKeyWasCorrected; } 
        }
       

        public GalaxyGraphicContext GraphicContext
        {
            // Defaults to GraphicToolbox when no graphic rule is available.
            get { return (Model == null || Model.GraphicRule == null) ?
                    GalaxyGraphicContext.GraphicToolbox : 
                    Model.GraphicRule.Context; }
        }

        public string BindingStatus
        {
            get
            {
                if (Model != null && Model.GraphicRule != null)
                {
                    // ExistsInGalaxy has three states: false gives the create message, true gives
                    // the message for the chosen ActionIfExists, null gives the not-connected
                    // message. Each status message receives the rule key, binding key and source
                    // name as format arguments 0, 1 and 2. For example, an existing graphic with
                    // Skip selected yields msgSkipStatus.
                    if (Model.GraphicRule.ExistsInGalaxy.HasValue && !Model.GraphicRule.ExistsInGalaxy.Value)
                        return string.Format(Localization.Resources.msgCreateStatus, Model.GraphicRule.Key, Model.GraphicRule.BindingKey, SourceName);
                    else if (Model.GraphicRule.ExistsInGalaxy.HasValue)
                    {
                        switch (Model.GraphicRule.ActionIfExists)
                        {
                            case ActionIfExists.Ask:
                                return string.Format(Localization.Resources.msgAskStatus, Model.GraphicRule.Key, Model.GraphicRule.BindingKey, SourceName);
                            case ActionIfExists.Rename:
                                return string.Format(Localization.Resources.msgRenameStatus, Model.GraphicRule.Key, Model.GraphicRule.BindingKey, SourceName);
                            case ActionIfExists.Replace:
                                return string.Format(Localization.Resources.msgReplaceStatus, Model.GraphicRule.Key, Model.GraphicRule.BindingKey, SourceName);
                            case ActionIfExists.Skip:
                                return string.Format(Localization.Resources.msgSkipStatus, Model.GraphicRule.Key, Model.GraphicRule.BindingKey, SourceName);
                        }
                    }
                    else
                        return string.Format("{0}.", Localization.Resources.msgNotConnected);
                }
                // Reached with no model or graphic rule, or when ActionIfExists holds a value
                // outside the four handled cases.
                return "";
            }
        }

        public ActionIfExists ActionIfExists
        {
            // Ask is reported while no Model is set.
            get { return (Model == null) ? 
                    ActionIfExists.Ask:
                    Model.GraphicRule.ActionIfExists; }
            set
            {
                if (Model != null && Model.GraphicRule.ActionIfExists != value)
                {
                    RaisePropertyChanging(() => ActionIfExists);
                    Model.GraphicRule.ActionIfExists = value;
                    RaisePropertyChanged(() => ActionIfExists);
                    // The status text depends on the chosen action, so it is re-raised.
                    RaisePropertyChanged(() => BindingStatus);
                }
            }
        }

        public ImageSource GraphicContextIcon
        {
            get
            {
                // Returns null with no graphic rule or for any context other than the two handled
                // ones.
                if (Model != null && Model.GraphicRule != null)
                    switch (Model.GraphicRule.Context)
                    {
                        case GalaxyGraphicContext.Automation:
                            return Resources.automation.ToImageSource();
                        case GalaxyGraphicContext.GraphicToolbox:
                            return Resources.graphicToolbox.ToImageSource();
                    }
                return null;
            }
        }

        /// <summary>
        /// Constructor the locator uses. The data service callback assigns the initial Model
        /// through the overridden setter, so the custom rules and tagname rule get built.
        /// </summary>
        public GalaxyBindingsViewModel(IDataService dataService) : this(null, null)
        {
            if (dataService != null)
                dataService.GetData((item) =>
                {
                    Model = item;
                });
        }

        public RelayCommand BrowseSymbol
        {
            get
            {
                // Enabled only when a target is set and connected. An empty or whitespace result
                // leaves the key unchanged. Any other name is assigned through BindingKey, so the
                // existence check and notifications run as for a typed key.
                return m_browseSymbol ?? (m_browseSymbol = new RelayCommand(() => 
                {
                    string graphicName = m_target.BrowseGraphic();
                    if (!string.IsNullOrWhiteSpace(graphicName))
                        BindingKey = graphicName;
                }, ()=> 
                { return m_target != null && m_target.Connected; }));
            }
        }

        public GalaxyAttributeRuleViewModel SelectedAttribute
        {
            get { return this.m_selectedAttribute; }
            set
            {
                if (m_selectedAttribute != value)
                {
                    // A request to clear the selection is refused while the selected rule is still
                    // in the model, either by key among AttributeRules or in CustomAttributeRules.
                    // Clearing takes effect only once that rule has left the model, or when no
                    // Model is set.
                    if (value == null && Model != null && m_selectedAttribute != null)
                    {
                        if (Model.AttributeRules.ContainsKey(m_selectedAttribute.Model.Key) || Model.CustomAttributeRules.Contains(m_selectedAttribute.Model))
                        {
                            return;
                        }
                    }
                    RaisePropertyChanging(() => SelectedAttribute);
                    this.m_selectedAttribute = value;
                    RaisePropertyChanged(() => SelectedAttribute);
                }
            }
        }

        /// <summary>
        /// Returns all CustomAttributes of the Model as a ObservableCollection containes GalaxyAttributeRuleViewModels
        /// </summary>
        public ObservableCollection<GalaxyAttributeRuleViewModel> CustomAttributes
        {
            get
            {
                return this.m_customAttributeRulesViewModel;
            }
        }

        /// <summary>
        /// Gets a value indicating whether any Attribute exists
        /// </summary>
        public bool IsAttributesVisible
        {
            get
            {
                // Counts only the built-in rules; custom rules do not make the attributes section
                // visible.
                return (Model == null) ? false : Model.AttributeRules.Count > 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether any Instance exists
        /// </summary>
        public bool IsInstancesVisible
        {
            get { return Model != null && Model.Template != null && Model.Template.Instances.Count > 0; }
        }

        /// <summary>
        /// Provides a readonly ObservableCollection of GalaxyAttributeRuleViewModels containig the GalaxyAttributeRules of the Model
        /// </summary>
        public ReadOnlyObservableCollection<GalaxyAttributeRuleViewModel> AttributeRules
        {
            get
            {
                if (Model != null)
                {
                    // The list is built on the first read while a Model is set and is then kept until Model changes. A
                    // new read-only wrapper is returned on every read.
                    if (m_attributes == null)
                        m_attributes = getAttributeRuleViewModelList();

                    return new ReadOnlyObservableCollection<GalaxyAttributeRuleViewModel>(m_attributes);
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Returns the ViewModels of all AttributeRules followed by the CustomAttributes as ObservableCollection
        /// </summary>
        private ObservableCollection<GalaxyAttributeRuleViewModel> getAttributeRuleViewModelList()
        {
            // Built-in rules come first, in the dictionary's enumeration order, followed by the
            // existing custom view models. The custom instances are reused, so they appear in both
            // CustomAttributes and this list. Example: 3 built-in and 2 custom rules give 5
            // entries, with the custom ones at indexes 3 and 4.
            var rules = new List<GalaxyAttributeRuleViewModel>(Model.AttributeRules.Values.Select(m_fAttributeRuleToVM));
            rules.AddRange(CustomAttributes);
            var result = new ObservableCollection<GalaxyAttributeRuleViewModel>(rules);
            return result;
        }

        private void garVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only Imported changes matter; other property changes on rule view models are
            // ignored.
            if (e.PropertyName == "Imported")
                RaisePropertyChanged(() => AreAllAttributeRulesChecked);
        }

        /// <summary>
        /// Gets or sets a nullable boolean indicating if all GalaxyAttributeRules are Checked. 
        /// If the value is set, the property Imported of each GalaxyAttributeRuleViewModel in AttributeRules will be set to the given value
        /// </summary>
        public bool? AreAllAttributeRulesChecked
        {
            get
            {
                Func<IGalaxyAttributeRule, bool> fChecked = (a) => { return a.Imported; };
                if (Model == null)
                    return false;

                // Counts span built-in and custom rules. With 4 rules: 0 checked gives false, 4
                // checked gives true, and 2 checked gives null (indeterminate). With no rules at
                // all the checked count is 0, so the result is false.
                var attributeRuleCount = Model.AttributeRules.Count + Model.CustomAttributeRules.Count;
                var checkedAttributeRulesCount = Model.AttributeRules.Values.Count(fChecked) + Model.CustomAttributeRules.Count(fChecked);

                if (checkedAttributeRulesCount == 0)
                    return false;
                else if (checkedAttributeRulesCount == attributeRuleCount)
                    return true;

                return null;
            }
            set
            {
                // Setting null does nothing. Setting true or false reaches only the cached list,
                // so it has no effect until AttributeRules has been read for the current Model.
                if (Model != null && m_attributes != null && value.HasValue)
                {
                    foreach (var ar in m_attributes)
                    {
                        ar.Imported = value.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a RelayCommand which opens a dialog to edit the TagnameRule of the Model's Template
        /// </summary>
        public RelayCommand<System.Windows.Window> EditTagnameRule
        {
            get
            {
                return this.m_editTagnameRule ?? (m_editTagnameRule = new RelayCommand<System.Windows.Window>((owner) =>
                {
                    // The dialog works on a new view model holding a ConcatenatedValue built from
                    // the template and the current rule. If the dialog is cancelled, m_tagnameRule
                    // is not reassigned.
                    var vm = new ConcatenatedValueViewModel() { Model = new ConcatenatedValue(Model.Template, m_tagnameRule.Model) };

                    // A standard dialog service is created on first use; a service assigned from
                    // outside is kept.
                    if (EditTagnameRuleDialogService == null)
                        EditTagnameRuleDialogService = new StandardDialogService<ConcatenatedValueEditor>();

                    // Only the standard service receives the new view model. Any other
                    // implementation keeps the ViewModel it already has, and that is what gets
                    // read back on confirmation.
                    if (EditTagnameRuleDialogService is StandardDialogService<ConcatenatedValueEditor>)
                        EditTagnameRuleDialogService.ViewModel = vm;

                    var result = EditTagnameRuleDialogService.ShowDialog(owner);

                    // Only a true result together with a ConcatenatedValueViewModel from the
                    // service is applied; false, null or another view-model type leave everything
                    // unchanged.
                    if (result.HasValue && result.Value && (EditTagnameRuleDialogService.ViewModel is ConcatenatedValueViewModel))
                    {
                        m_tagnameRule = EditTagnameRuleDialogService.ViewModel as ConcatenatedValueViewModel;
                        if (Model != null && Model.Template != null)
                        {
                            // The new rule is stored on the template before ApplyTagnameRule,
                            // which receives only the template. The displayed string is then
                            // refreshed, and a "TagnameRule" notification carrying the model is
                            // broadcast through the messenger.
                            Model.Template.TagnameRule = m_tagnameRule.Model;
                            TemplateBase.ApplyTagnameRule(Model.Template);
                            RaisePropertyChanged(() => TagnameRuleString);

                            MessengerInstance.Send<GalaSoft.MvvmLight.Messaging.NotificationMessage>(new GalaSoft.MvvmLight.Messaging.NotificationMessage(Model, "TagnameRule"));
                        }
                    }
                }, (owner) =>
                {
                    // Enabled only while a tagname rule view model exists.
                    return m_tagnameRule != null;
                }));
            }
        }

        /// <summary>
        /// Returns a RelayCommand which can add a new CustomAttribute to the Model and Attributes
        /// </summary>
        public RelayCommand AddCustomRule
        {
            get
            {
                return this.m_addCustomRule ?? (m_addCustomRule = new RelayCommand(() =>
                {
                    // Each new rule gets a fresh GUID string as its third constructor argument.
                    // Its value definition and binding key start out empty.
                    var cAttributeRule = new GalaxyBindingAttributeRule(
                        Model.GraphicRule,
                        Model.Template,
                        Guid.NewGuid().ToString());

                    cAttributeRule.ValueDefinition.Clear();
                    cAttributeRule.BindingKey = "";
                    var vm = new GalaxyAttributeRuleViewModel(this) { Model = cAttributeRule };
                    vm.PropertyChanged += garVM_PropertyChanged;
                    // Adding to CustomAttributes fires the collection handler, which appends the
                    // rule to Model.CustomAttributeRules. If the combined list is already cached,
                    // the same view model is appended there too.
                    this.CustomAttributes.Add(vm);
                    if (m_attributes != null)
                    {
                        m_attributes.Add(vm);
                        RaisePropertyChanged(() => AttributeRules);
                    }

                    RaisePropertyChanged(() => AreAllAttributeRulesChecked);
                    // The new rule becomes the selection so it can be edited right away.
                    SelectedAttribute = vm;
                }, () =>
                {
                    return Model != null && Model.CustomAttributeRules != null;
                }));
            }
        }

        /// <summary>
        /// Returns a RelayCommand which can remove a CustomAttribute from the Model and Attributes
        /// </summary>
        public RelayCommand RemoveCustomRule
        {
            get
            {
                return this.m_removeCustomRule ?? (m_removeCustomRule = new RelayCommand(() =>
                {
                    // Removing from CustomAttributes also removes the rule from the model through
                    // the collection handler. Selection then moves to the last entry of the
                    // combined list; for example, 5 remaining entries select index 4.
                    CustomAttributes.Remove(SelectedAttribute);
                    if (m_attributes != null)
                    {
                        m_attributes.Remove(SelectedAttribute);
                        RaisePropertyChanged(() => AttributeRules);
                    }
                    RaisePropertyChanged(() => AreAllAttributeRulesChecked);
                    if(AttributeRules.Count > 0)
                        SelectedAttribute = AttributeRules[AttributeRules.Count - 1];
                }, () =>
                {
                    // Only custom rules can be removed: the selection must belong to
                    // CustomAttributes, not just to the combined list.
                    return Model != null &&
                    Model.CustomAttributeRules != null &&
                    SelectedAttribute != null &&
                    CustomAttributes.Contains(SelectedAttribute);
                }));
            }
        }

        /// <summary>
        /// Returns the string representation of the TagnameRuleString
        /// </summary>
        public string TagnameRuleString
        {
            get
            {
                // Empty when no tagname rule or rule model exists.
                return (m_tagnameRule == null || m_tagnameRule.Model == null) ? "" : m_tagnameRule.Model.ToString();
            }
        }

        /// <summary>
        /// Sets the given IGalaxyBindable of the Model and getting the CustomAttributes and concatenated TagNameRule
        /// </summary>
        public override IGalaxyBindable Model
        {
            get
            {
                return base.Model;
            }
            set
            {
                // The base model is set first because getCustomAttributes and the tagname rule
                // read the new Model. Clearing m_attributes makes the next AttributeRules read
                // rebuild the list from the new model.
                base.Model = value;
                getCustomAttributes();
                m_attributes = null;
                RaisePropertyChanged(() => AttributeRules);
                m_tagnameRule = (Model != null && Model.Template != null) ?
                    new ConcatenatedValueViewModel() { Model = Model.Template.TagnameRule } :
                    null;
                RaisePropertyChanged(() => TagnameRuleString);
            }
        }

        /// <summary>
        /// Creates a new ObservableCollection of ViewModels based by the CustomAttributesRules of the Model
        /// </summary>
        private void getCustomAttributes()
        {
            if (Model != null)
            {
                if (Model != null)
                {
                    // Filling through the collection constructor raises no CollectionChanged. The
                    // handler is attached only afterwards, so the model's own rules are not
                    // written back into it.
                    m_customAttributeRulesViewModel = new ObservableCollection<GalaxyAttributeRuleViewModel>(Model.CustomAttributeRules.Select(m_fAttributeRuleToVM));
                    m_customAttributeRulesViewModel.CollectionChanged += m_customAttributeRulesViewModel_CollectionChanged;
                }
            }
        }

        /// <summary>
        /// Keeps Model.CustomAttributeRules in the same order as CustomAttributes. Remove matches
        /// items by rule reference. Replace overwrites the model list by index, starting at
        /// NewStartingIndex.
        /// </summary>
        void m_customAttributeRulesViewModel_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            int i;
            int insertStart;
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    i = 0;
                    // The model count is read once, before the loop. Example: with 2 model rules,
                    // an item added at index 2 is appended, while one added at index 0 goes
                    // through Insert(0 + i).
                    insertStart = Model.CustomAttributeRules.Count;
                    foreach (GalaxyAttributeRuleViewModel vm in e.NewItems)
                    {
                        if (insertStart == e.NewStartingIndex)
                            Model.CustomAttributeRules.Add(vm.Model);
                        else
                            Model.CustomAttributeRules.Insert(e.NewStartingIndex + i, vm.Model);
                        i++;
                    }
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    foreach (GalaxyAttributeRuleViewModel vm in e.OldItems)
                    {
                        Model.CustomAttributeRules.Remove(vm.Model);
                    }
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                    i = 0;
                    foreach (GalaxyAttributeRuleViewModel vm in e.NewItems)
                    {
                        Model.CustomAttributeRules[e.NewStartingIndex + i] = vm.Model;
                        i++;
                    }
                    break;
            }
        }

        /// <summary>
        /// IDialogService to edit the TagnameRule of the Model
        /// </summary>
        public IDialogService EditTagnameRuleDialogService { get; set; }

        #endregion
    }
}
