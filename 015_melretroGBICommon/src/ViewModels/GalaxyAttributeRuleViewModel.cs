/*
 * Presents one Galaxy attribute rule inside a GalaxyBindingsViewModel. It listens to the bindings
 * for GraphicContext changes and to the rule for BindingKey changes, and re-runs the target's
 * existence check for the bindings' model when the key or context changes. BrowseAttribute asks
 * the connected target for an attribute name and stores it as the binding key. EditValueDefinition
 * opens a concatenated-value editor through a replaceable dialog service and keeps the edited
 * definition only when the dialog returns true.
 */
using melretro.GBI.Common.Models;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Linq;
using melretro.GBI.Common.Interfaces;
using System.ComponentModel;
using melretro.GBI.Common.Views;
using melretro.GBI.Common.Services;
using System.Windows;

namespace melretro.GBI.Common.ViewModels
{
    public class GalaxyAttributeRuleViewModel : MVVMHelper.ViewModelGeneric<IGalaxyAttributeRule>
    {
        private GalaxyBindingsViewModel m_bindings;


        public IDialogService EditValueDefinitionDialogService { get; set; }

        public override IGalaxyAttributeRule Model
        {
            get
            {
                return base.Model;
            }
            set
            {
                // The handler is moved from the old rule to the new one, so only the current
                // rule's BindingKey changes trigger checks. Only GalaxyBindingAttributeRule models
                // are subscribed.
                if (Model is GalaxyBindingAttributeRule)
                    (Model as GalaxyBindingAttributeRule).PropertyChanged -= GalaxyAttributeRuleViewModel_PropertyChanged;

                base.Model = value;

                if (Model is GalaxyBindingAttributeRule)
                    (Model as GalaxyBindingAttributeRule).PropertyChanged += GalaxyAttributeRuleViewModel_PropertyChanged;
            }
        }

        void GalaxyAttributeRuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "BindingKey")
            {
                checkExistence();
            }
        }

        public GalaxyAttributeRuleViewModel(GalaxyBindingsViewModel bindings)
            : base()
        {
            m_bindings = bindings;

            // A null bindings reference is allowed. Context then stays tied to the rule alone, and
            // IsCustomAttribute, CanChangeContext and checkExistence all fall back to false or
            // no-op.
            if (m_bindings != null)
                m_bindings.PropertyChanged += m_bindings_PropertyChanged;
        }

        void m_bindings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "GraphicContext" && Model != null)
            {
                // In GraphicToolbox context the rule is forced to CustomProperty. Otherwise
                // Context is assigned its own current value, so the setter returns early and
                // nothing changes.
                Context = m_bindings.GraphicContext == GalaxyGraphicContext.GraphicToolbox ? GalaxyAttributeContext.CustomProperty : Model.Context;
                RaisePropertyChanged(() => CanChangeContext);
            }
        }


        public bool Imported
        {
            get
            {
                if (Model == null) return false;
                return Model.Imported;
            }
            set
            {
                if (Model == null || Model.Imported == value)
                    return;

                RaisePropertyChanging(() => Imported);
                Model.Imported = value;
                RaisePropertyChanged(() => Imported);
            }
        }

        public bool IsCustomAttribute
        {
            get
            {
                // True only when this exact view model is listed among the bindings' custom
                // attributes.
                return m_bindings != null && m_bindings.CustomAttributes.Contains(this);
            }
        }

        private void checkExistence()
        {
            // The check covers the whole bindings model, not just this rule. It is skipped when
            // there is no target.
            if (m_bindings != null && m_bindings.Target != null)
                m_bindings.Target.CheckExistence(new List<IGalaxyBindable>() { m_bindings.Model });
        }
        
        public string ValueDefinition
        {
            get
            {
                // Shows the definition's string form only when both the definition and its
                // template exist, otherwise null.
                if (Model != null && Model.ValueDefinition != null && Model.ValueDefinition.Template != null)
                    return Model.ValueDefinition.ToString();
                else
                    return null;
            }
        }

        public bool CanChangeContext
        {
            get
            {
                // The context is editable only when the graphic rule's context is Automation.
                return m_bindings != null && m_bindings.Model != null && m_bindings.Model.GraphicRule != null && m_bindings.Model.GraphicRule.Context == GalaxyGraphicContext.Automation;
            }
        }
        public GalaxyAttributeContext Context
        {
            get
            {
                if (Model == null)
                    return GalaxyAttributeContext.CustomProperty;
                return Model.Context;
            }
            set
            {
                if (Model == null || Model.Context == value)
                    return;

                RaisePropertyChanging(() => Context);
                Model.Context = value;
                RaisePropertyChanged(() => Context);
                // Changing where the attribute lives can change whether it exists, so the
                // existence check runs again.
                checkExistence();
            }
        }

        private RelayCommand m_browseAttribute;
        public RelayCommand BrowseAttribute
        {
            get
            {
                return m_browseAttribute ?? (m_browseAttribute = new RelayCommand(() =>
                    {
                        // A blank result, such as a cancelled browse, leaves BindingKey unchanged.
                        string selectedAttr = m_bindings.Target.BrowseAttribute(m_bindings.Model.GraphicRule, Model);
                        if (!string.IsNullOrWhiteSpace(selectedAttr))
                            Model.BindingKey = selectedAttr;
                    }, () =>
                        {
                            // Browsing requires a connected target and a graphic rule that exists
                            // in the galaxy.
                            return m_bindings != null && m_bindings.Model != null && m_bindings.Target != null && m_bindings.Target.Connected && m_bindings.Model.GraphicRule != null && m_bindings.Model.GraphicRule.ExistsInGalaxy == true;
                        }));
            }
        }

        private RelayCommand<Window> m_editValueDefinition;
        public RelayCommand<Window> EditValueDefinition
        {
            get
            {
                return m_editValueDefinition ?? (m_editValueDefinition = new RelayCommand<Window>(editValueDefinition,
                    (Window owner) =>
                        {
                            return Model != null && Model.ValueDefinition != null;
                        }));
            }
        }
        void editValueDefinition(Window owner)
        {
            // The editor works on a ConcatenatedValue built from the current definition and its
            // template. With compatibility checking off, the preview shows the raw string.
            ConcatenatedValueViewModel cvVM = new ConcatenatedValueViewModel()
                {
                    Model = new ConcatenatedValue(Model.ValueDefinition.Template, Model.ValueDefinition),
                    CheckCompatibility = false
                };

            // Without an injected service, a standard dialog hosting ConcatenatedValueEditor is
            // created once and kept.
            if (EditValueDefinitionDialogService == null)
                EditValueDefinitionDialogService = new StandardDialogService<ConcatenatedValueEditor>();

            // The view model is pushed only into the standard service. Any other service must
            // supply its own ConcatenatedValueViewModel for the result to be stored.
            if (EditValueDefinitionDialogService is StandardDialogService<ConcatenatedValueEditor>)
                (EditValueDefinitionDialogService as StandardDialogService<ConcatenatedValueEditor>).ViewModel = cvVM;
            // Only true commits. False or null leaves the definition as it was.
            if (EditValueDefinitionDialogService.ShowDialog(owner) == true)
            {
                if (EditValueDefinitionDialogService.ViewModel is ConcatenatedValueViewModel)
                {
                    Model.ValueDefinition = (EditValueDefinitionDialogService.ViewModel as ConcatenatedValueViewModel).Model;
                    RaisePropertyChanged(() => ValueDefinition);
                }
            }
        }
    }
}
