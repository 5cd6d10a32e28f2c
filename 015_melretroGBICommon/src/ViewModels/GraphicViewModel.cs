/*
 * Wraps a graphic model whose runtime type is exactly T and exposes its graphic rule's Imported
 * flag, key and galaxy-existence state for binding. The Model setter moves the rule's
 * PropertyChanged subscription from the old model to the new one, so ExistsInGalaxy changes are
 * re-raised for the current model. EditBindings hands the bindings to the target's editor and
 * re-subscribes to the graphic rule it gets back.
 */
using melretro.GBI.Common.Interfaces;
using melretro.MVVMHelper.Interfaces;
using GalaSoft.MvvmLight.Command;
using MVVMHelper;

namespace melretro.GBI.Common.ViewModels
{
    public class GraphicViewModel<T> : ViewModelGeneric<T>, IGraphicViewModel, IViewModelGeneric<IGalaxyGraphic>
        where T : IGalaxyGraphic
    {
        #region Members
        private ITarget m_target;
        private ISource m_source;
        private RelayCommand m_editBindings;
        #endregion

        #region Constructor
        /// <summary>
        /// Starts with no model; target and source may be null, which keeps EditBindings disabled.
        /// </summary>
        public GraphicViewModel(ITarget target, ISource source) : base(default(T))
        {
            m_target = target;
            m_source = source;
        }
        #endregion

        #region Properties
        public virtual bool Imported
        {
            get { return (Model == null || Model.Bindings == null || Model.Bindings.GraphicRule == null) ?
                    false :
                    Model.Bindings.GraphicRule.Imported;}
            set
            {
                // Ignored when any link in the model, bindings, rule chain is missing, or when the
                // value is unchanged.
                if(Model != null && Model.Bindings != null && Model.Bindings.GraphicRule != null && value != Model.Bindings.GraphicRule.Imported)
                {
                    RaisePropertyChanging(() => Imported);
                    Model.Bindings.GraphicRule.Imported = value;
                    RaisePropertyChanged(() => Imported);
                }
            }
        }

        public ITarget Target
        {
            get
            {
                return m_target;
            }
        }

        public ISource Source
        {
            get
            {
                return m_source;
            }
        }

        public string Key
        {
            get
            {
                return (Model == null) ? "" : Model.Bindings.GraphicRule.Key;
            }
        }

        public IGalaxyBindable Bindings
        {
            get { return (Model == null ) ? null : Model.Bindings; }
        }

        public RelayCommand EditBindings
        {
            get
            {
                return m_editBindings ?? (m_editBindings = new RelayCommand(() =>
                {
                    // The handler is detached from the old rule before the bindings are replaced
                    // and attached to the returned rule afterwards, so only the current rule
                    // drives ExistsInGalaxy notifications.
                    if (Model.Bindings != null && Model.Bindings.GraphicRule != null)
                        Model.Bindings.GraphicRule.PropertyChanged -= graphicRule_PropertyeChanged;
                    Model.Bindings = m_target.EditBindings(Model.Bindings, m_source);
                    if (Model.Bindings != null && Model.Bindings.GraphicRule != null)
                        Model.Bindings.GraphicRule.PropertyChanged += graphicRule_PropertyeChanged;
                    RaisePropertyChanged(() => Bindings);
                }, () => { return Model != null && m_target != null; }));
            }
        }

        /// <summary>
        /// Hides the base Model behind the IGalaxyGraphic type the interfaces require; reads cast
        /// the base value.
        /// </summary>
        public new IGalaxyGraphic Model
        {
            get
            {
                return (IGalaxyGraphic)base.Model;
            }
            set
            {
                // Requires an exact type match: a value of any other runtime type, including a
                // subclass of T, is ignored and the current model stays in place.
                if (value == null || value.GetType() == typeof(T))
                {
                    if (base.Model != null)
                    {
                        T graphic = base.Model;
                        graphic.Bindings.GraphicRule.PropertyChanged -= graphicRule_PropertyeChanged;
                    }
                    base.Model = (T)value;
                    if (base.Model != null)
                        base.Model.Bindings.GraphicRule.PropertyChanged += graphicRule_PropertyeChanged;
                }
            }
        }

        void graphicRule_PropertyeChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ExistsInGalaxy")
            {
                RaisePropertyChanged(() => ExistsInGalaxy);
            }
        }

        public bool? ExistsInGalaxy
        {
            get { return (Model == null || Model.Bindings == null || Model.Bindings.GraphicRule == null) ? 
                    (bool?)null :
                    Model.Bindings.GraphicRule.ExistsInGalaxy; 
            }
            set
            {
                // Both presence and value are compared, so null, false and true are distinct. For
                // example, going from null to false counts as a change even though
                // GetValueOrDefault is false for both.
                if (Model != null && Model.Bindings != null && Model.Bindings.GraphicRule != null && (Model.Bindings.GraphicRule.ExistsInGalaxy.GetValueOrDefault() != value.GetValueOrDefault() || Model.Bindings.GraphicRule.ExistsInGalaxy.HasValue != value.HasValue))
                {
                    RaisePropertyChanging(() => ExistsInGalaxy);
                    Model.Bindings.GraphicRule.ExistsInGalaxy = value;
                    RaisePropertyChanged(() => ExistsInGalaxy);
                }
            }
        }
        #endregion
    }
}
