/*
 * Wraps one drawing layout for import and manages its layers. Layer view models are built once and
 * cached. Each is wired to updateImportedLayer, which copies thumbnails to the layout and
 * refreshes the aggregate check state when a layer's Imported or ExistsInGalaxy changes.
 * AreAllLayersChecked turns the layers' Imported flags into a tri-state value. Setting it switches
 * every cached layer with its handler detached, then copies thumbnails once. StatusString builds a
 * message from the layout's graphic rule. ShowPreview opens a modal preview bound to this view
 * model.
 */
using melretro.AutoCadPlugin.Models;
using melretro.AutoCadPlugin.Views;
using melretro.GBI.Common;
using melretro.GBI.Common.Interfaces;
using melretro.GBI.Common.ViewModels;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace melretro.AutoCadPlugin.ViewModels
{
    public class DwgLayoutViewModel : GraphicViewModel<DwgLayout>
    {
        RelayCommand previewCommand;

        List<GraphicViewModel<DwgLayer>> layersViewModel;

        public DwgLayoutViewModel(ITarget target, ISource source)
            : base(target, source)
        {
        }

        public new DwgLayout Model
        {
            get
            {
                return (base.Model != null) ? base.Model as DwgLayout : null;
            }
            set
            {
                // Only an exact DwgLayout or null is stored; other types are dropped silently.
                // IsSelected is true only when the layout content's key matches its rule key, and
                // DwgContentViewModel uses this flag to choose the initial selection.
                if (value == null || value.GetType() == typeof(DwgLayout))
                {
                    base.Model = value;
                    base.IsSelected = Model != null && Model.DwgContent.Key == Model.Bindings.GraphicRule.Key;
                }
            }
        }

        public IEnumerable<GraphicViewModel<DwgLayer>> Layers
        {
            get
            {
                if (Model == null || Model.Layers == null)
                {
                    return null;
                }

                // Built on first read and then cached. The cache is not rebuilt when Model
                // changes, so the list reflects the layers of the first layout that was read.
                return layersViewModel ?? (layersViewModel = new List<GraphicViewModel<DwgLayer>>(Model.Layers.Select(layer => createLayerViewModel(layer))));
            }
        }

        public ActionIfExists ActionIfExists
        {
            get
            {
                // Falls back to DoNothing when there is no model, bindings or rule.
                return (Model != null && Model.Bindings != null && Model.Bindings.GraphicRule != null) ? Model.Bindings.GraphicRule.ActionIfExists : ActionIfExists.DoNothing;
            }
            set
            {
                if (Model != null && Model.Bindings.GraphicRule.ActionIfExists != value)
                {
                    RaisePropertyChanging(() => ActionIfExists);
                    Model.Bindings.GraphicRule.ActionIfExists = value;
                    RaisePropertyChanged(() => ActionIfExists);
                    // The status text depends on the action, so it is raised too.
                    RaisePropertyChanged(() => StatusString);
                }
            }
        }

        public string StatusString
        {
            get
            {
                // Checks run in order: not imported, will be created (ExistsInGalaxy false), not
                // connected (ExistsInGalaxy null), then the action for an existing graphic. Only
                // Replace and Skip give text; any other action yields an empty string.
                if (Model != null && Model.Bindings != null && Model.Bindings.GraphicRule != null)
                {
                    if (!Model.Bindings.GraphicRule.Imported)
                    {
                        return string.Format(melretro.AutoCadPlugin.Localization.Resources.msgNotImported, Model.Bindings.GraphicRule.Key);
                    }

                    if (Model.Bindings.GraphicRule.ExistsInGalaxy == false)
                    {
                        return string.Format(melretro.AutoCadPlugin.Localization.Resources.msgCreateStatus, Model.Bindings.GraphicRule.Key, Source.Key);
                    }

                    if (Model.Bindings.GraphicRule.ExistsInGalaxy == null)
                    {
                        return string.Format("The layout {0} cannot be processed, because Galaxy is no connected", melretro.GBI.Common.Localization.Resources.msgNotConnected);
                    }

                    switch (Model.Bindings.GraphicRule.ActionIfExists)
                    {
                        case GBI.Common.ActionIfExists.Replace:
                            return string.Format(melretro.AutoCadPlugin.Localization.Resources.msgReplaceStatus, Model.Bindings.GraphicRule.Key, Source.Key);
                        case GBI.Common.ActionIfExists.Skip:
                            return string.Format(melretro.AutoCadPlugin.Localization.Resources.msgSkipStatus, Model.Bindings.GraphicRule.Key, Source.Key);
                    }
                }

                return string.Empty;
            }
        }

        public override bool Imported
        {
            get
            {
                return base.Imported;
            }
            set
            {
                base.Imported = value;
                // Import status is the first case StatusString checks, so it has to be refreshed
                // when this flag changes.
                RaisePropertyChanged(() => StatusString);
            }
        }

        public bool? AreAllLayersChecked
        {
            get
            {
                if (Model == null)
                {
                    return false;
                }

                // Tri-state result. For 3 layers: 0 imported gives false, 3 give true, and 1 or 2
                // give null, which shows the check box as indeterminate. A layout with no layers
                // gives false.
                int layersCount = Model.Layers.Count;

                int importedCount = Model.Layers.Where((item) => item.Bindings.GraphicRule.Imported).Count();

                if (importedCount == 0)
                {
                    return false;
                }

                return (importedCount == layersCount) ? true : (bool?)null;
            }
            set
            {
                // A null value, as from an indeterminate click, is ignored. Nothing happens before
                // Layers has been read, because only the cached layer view models are changed.
                if (Model == null || this.layersViewModel == null || !value.HasValue)
                {
                    return;
                }

                foreach (var layer in layersViewModel)
                {
                    // The handler is detached during the write, so updateImportedLayer does not
                    // copy thumbnails and raise notifications once per layer. The single
                    // CopyThumbnailsToLayout below covers the whole batch.
                    layer.PropertyChanged -= updateImportedLayer;
                    layer.Imported = value.Value;
                    layer.PropertyChanged += updateImportedLayer;
                }

                Model.CopyThumbnailsToLayout();
                RaisePropertyChanged(() => OneLayerExistsInGalaxy);
            }
        }

        public RelayCommand ShowPreview
        {
            get
            {
                if (previewCommand == null)
                {
                    previewCommand = new RelayCommand(show);
                }
                return previewCommand;
            }
        }

        private void show()
        {
            LayoutPreview win = new LayoutPreview();

            win.DataContext = this;

            // The preview's owner comes from the source's owner window when a source exists;
            // otherwise it has no owner.
            win.Owner = (Source != null) ? Source.OwnerWindow : null;

            win.ShowDialog();
        }

        public bool OneLayerExistsInGalaxy
        {
            get
            {
                // True if at least one layer is both marked for import and already in the Galaxy
                // (ExistsInGalaxy true, not null). Always false until Layers has been read.
                return layersViewModel != null && layersViewModel.Where((item) => item.ExistsInGalaxy == true && item.Imported).Count() > 0;
            }
        }

        private GraphicViewModel<DwgLayer> createLayerViewModel(DwgLayer layer)
        {
            GraphicViewModel<DwgLayer> layerViewModel = new GraphicViewModel<DwgLayer>(Target, Source) { Model = layer };
            // This subscription feeds layer changes back into the layout's tri-state and
            // thumbnails. AreAllLayersChecked detaches and reattaches it.
            layerViewModel.PropertyChanged += updateImportedLayer;
            return layerViewModel;
        }

        private void updateImportedLayer(object sender, PropertyChangedEventArgs e)
        {
            // A single layer's Imported change rebuilds the layout thumbnails and refreshes both
            // aggregate properties.
            if (e.PropertyName == PropertyConstants.GraphicViewModel_Imported && Model != null)
            {
                Model.CopyThumbnailsToLayout();
                RaisePropertyChanged(() => AreAllLayersChecked);
                RaisePropertyChanged(() => OneLayerExistsInGalaxy);
            }

            // Only the Galaxy-existence flag depends on ExistsInGalaxy, so the tri-state is left
            // alone here.
            if (Model != null && e.PropertyName == PropertyConstants.GraphicViewModel_ExistsInGalaxy)
            {
                RaisePropertyChanged(() => OneLayerExistsInGalaxy);
            }
        }
    }
}
