/*
 * Edits a ConcatenatedValue, an ordered list of elements, through a parallel ObservableCollection
 * of element view models. A CollectionChanged handler mirrors adds, removes and replaces on that
 * collection into the model list, and each change re-raises ValuePreview. ValuePreview evaluates
 * the model against the template's preview instance. Assigning Model rebuilds the collection with
 * the handler detached. Commands add an element, remove the selected one and switch an element
 * between literal and reference kinds; all of them work only by editing the collection.
 */
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.Localization;
using melretro.GBI.Common.Models;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace melretro.GBI.Common.ViewModels
{
    public class ConcatenatedValueViewModel : MVVMHelper.ViewModelGeneric<ConcatenatedValue>
    {
        public ConcatenatedValueViewModel() : base()
        {
            // Defaults to passing the preview through the instance's compatible-value conversion.
            // Callers that want the raw string turn this off.
            CheckCompatibility = true;
        }
        [PreferredConstructor()]
        public ConcatenatedValueViewModel(IDataService dataService)
            : this()
        {
            // The model arrives through the data service's callback and goes through the Model
            // setter, so the element collection is rebuilt there.
            dataService.GetData((Models.ConcatenatedValue cv) =>
            {
                Model = cv;
            });
        }


        public bool CheckCompatibility { get; set; }
        public override ConcatenatedValue Model
        {
            get
            {
                return base.Model;
            }
            set
            {
                // The order matters: the model is stored first, then the element view models are
                // built from it, then the previews that read both are refreshed.
                base.Model = value;
                getElements();
                RaisePropertyChanged(() => PreviewInstance);
                RaisePropertyChanged(() => ValuePreview);
            }
        }
        private ObservableCollection<ConcatenationElementViewModel> m_elements = new ObservableCollection<ConcatenationElementViewModel>();

        /// <summary>
        /// Relies on the collection and the model list having the same order and length. Move and
        /// Reset change nothing in the model and only refresh the preview.
        /// </summary>
        private void m_elements_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    int j = 0;
                    // baseIdx is the model count before this batch. Adding at index 3 to a
                    // 3-element model appends, and later items in the same batch also append,
                    // since NewStartingIndex still equals 3. Any other index inserts at
                    // NewStartingIndex plus the item's offset.
                    int baseIdx = Model.Count;
                    foreach (ConcatenationElementViewModel item in e.NewItems)
                    {
                        if (baseIdx == e.NewStartingIndex)
                            Model.Add(item.Model);
                        else
                            Model.Insert(e.NewStartingIndex + j, item.Model);
                        j++;
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // Removal matches elements by model reference, not by index.
                    foreach (ConcatenationElementViewModel item in e.OldItems)
                        Model.Remove(item.Model);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    j = 0;
                    foreach (ConcatenationElementViewModel item in e.NewItems)
                    {
                        // A replace overwrites the model slot at the same position.
                        // ChangeElementType relies on this.
                        Model[e.NewStartingIndex + j] = item.Model;
                        j++;
                    }
                    break;
                default:
                    break;
            }
            RaisePropertyChanged(() => ValuePreview);
        }
        private void getElements()
        {
            // The old collection is detached so it can no longer write into the model. The new one
            // is filled before subscribing, which keeps the fill from adding every element to
            // Model a second time.
            m_elements.CollectionChanged -= m_elements_CollectionChanged;
            m_elements = new ObservableCollection<ConcatenationElementViewModel>();
            if (Model != null)
            {
                foreach (ConcatenationElement item in Model)
                    m_elements.Add(getNewConcatenationViewModel(item));
            }
            m_elements.CollectionChanged += m_elements_CollectionChanged;
            // Elements now returns a different collection instance, so bindings must be told to
            // re-read it.
            RaisePropertyChanged(() => Elements);
        }

        public IInstance PreviewInstance
        {
            get
            {
                if (Model == null || Model.Template == null)
                    return null;
                return Model.Template.PreviewInstance;
            }
            set
            {
                // The choice is stored on the template, so it is shared with everything else that
                // reads that template's PreviewInstance.
                if (Model != null && Model.Template != null && Model.Template.PreviewInstance != value)
                {
                    Model.Template.PreviewInstance = value;
                    RaisePropertyChanged(() => PreviewInstance);
                    RaisePropertyChanged(() => ValuePreview);
                }
            }
        }
        public string ValuePreview
        {
            get
            {
                if (Model != null && PreviewInstance != null)
                {
                    string temp = Model.GetString(PreviewInstance);
                    // With CheckCompatibility off, the raw string is shown unchanged and no
                    // correction is ever flagged.
                    string temp2 = CheckCompatibility ? PreviewInstance.GetCompatibleValue(temp) : temp;
                    // The getter has a side effect: ValuePreviewWasCorrected is only current after
                    // ValuePreview has been read. The flag becomes true only when the raw string
                    // is non-blank and the conversion returned something different, so a blank raw
                    // value always clears it.
                    ValuePreviewWasCorrected = !string.IsNullOrWhiteSpace(temp) && temp != temp2;
                    return temp2;
                }
                else
                    return "";
            }
        }
        private bool m_valuePreviewWasCorrected;
        public bool ValuePreviewWasCorrected
        {
            get
            {
                return m_valuePreviewWasCorrected;
            }
            set
            {
                if (m_valuePreviewWasCorrected == value)
                    return;
                RaisePropertyChanging(() => ValuePreviewWasCorrected);
                m_valuePreviewWasCorrected = value;
                RaisePropertyChanged(() => ValuePreviewWasCorrected);
            }
        }

        private ConcatenationElementViewModel getNewConcatenationViewModel(ConcatenationElement e)
        {
            // The view model type follows the element's runtime type, so reference elements get
            // the substring editor.
            if (!(e is CEReference))
                return new ConcatenationElementViewModel(this) { Model = e };
            else
                return new CEReferenceViewModel(this) { Model = e };
        }
        public ObservableCollection<ConcatenationElementViewModel> Elements { get { return m_elements; } }

        private ConcatenationElementViewModel m_selectedElement;
        public ConcatenationElementViewModel SelectedElement
        {
            get
            {
                return m_selectedElement;
            }
            set
            {
                if (m_selectedElement == value)
                    return;

                // A null assignment is refused while the selected element is still in the model.
                // The selection can only be cleared once its element has been removed.
                if (value == null && Model != null && m_selectedElement != null && Model.Contains(m_selectedElement.Model))
                    return;
                RaisePropertyChanging(() => SelectedElement);
                m_selectedElement = value;
                RaisePropertyChanged(() => SelectedElement);
            }
        }
        /// <summary>
        /// Called by element view models after they edit their model, since those edits don't pass
        /// through the collection.
        /// </summary>
        internal void UpateValuePreview()
        {
            RaisePropertyChanged(() => ValuePreview);
        }

        private RelayCommand m_addElement;
        public RelayCommand AddElement
        {
            get
            {
                return m_addElement ?? (m_addElement = new RelayCommand(() =>
                    {
                        ConcatenationElement newCE;
                        // A new element is a reference when the template defines any attributes,
                        // otherwise a literal. Adding it to m_elements makes the handler append it
                        // to the model.
                        if (Model.Template.AttributesDefinitions.Count() > 0)
                            newCE = new CEReference(Model);
                        else
                            newCE = new CELitteral(Model);

                        ConcatenationElementViewModel newCEVM = getNewConcatenationViewModel(newCE);
                        m_elements.Add(newCEVM);
                        SelectedElement = newCEVM;
                    }));
            }
        }

        private RelayCommand m_removeElement;
        public RelayCommand RemoveElement
        {
            get
            {
                return m_removeElement ?? (m_removeElement = new RelayCommand(() =>
                    {
                        if (SelectedElement != null)
                        {
                            int idx = m_elements.IndexOf(SelectedElement);

                            m_elements.Remove(SelectedElement);
                            // Keeps the selection at the same position, or on the new last item.
                            // Removing index 3 of 4 leaves 3 items and selects index 2. Removing
                            // the only item selects nothing new.
                            int newIdx = Math.Min(m_elements.Count - 1, idx);
                            if (newIdx >= 0)
                                SelectedElement = m_elements[newIdx];
                        }
                    }));
            }
        }

        private RelayCommand<ConcatenationElementViewModel> m_changeElementType;
        public RelayCommand<ConcatenationElementViewModel> ChangeElementType
        {
            get
            {
                return m_changeElementType ?? (m_changeElementType = new RelayCommand<ConcatenationElementViewModel>((ConcatenationElementViewModel cevm) =>
                    {
                        int idx = m_elements.IndexOf(cevm);
                        if (idx >= 0)
                        {
                            ConcatenationElement ce = cevm.Model;

                            // Literal to reference keeps the text. If that text matches no
                            // attribute definition, it is first replaced by the first definition
                            // through cevm.Text, which also refreshes the preview. Reference to
                            // literal starts a new empty literal.
                            if (ce is CELitteral)
                            {
                                if (cevm.Parent != null && ce.Parent.Template.AttributesDefinitions != null && ce.Parent.Template.AttributesDefinitions.Count() > 0)
                                {
                                    if (ce.Parent.Template.AttributesDefinitions.FirstOrDefault(attrName => attrName == ce.Text) == null)
                                        cevm.Text = ce.Parent.Template.AttributesDefinitions.First();
                                }
                                ce = new CEReference(ce.Parent) { Text = ce.Text };
                            }
                            else
                                ce = new CELitteral(ce.Parent);

                            // Assigning by index raises a Replace, so the model element at the
                            // same position is swapped.
                            m_elements[idx] = getNewConcatenationViewModel(ce);
                            SelectedElement = m_elements[idx];
                        }
                    }));
            }
        }
    }
}
