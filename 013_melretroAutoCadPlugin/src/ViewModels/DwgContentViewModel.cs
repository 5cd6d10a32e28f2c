/*
 * Root view model of the AutoCAD plugin window: it builds the navigation tree over the open
 * drawing and tracks which node the user selected. The model arrives through the data service
 * callback. The Model setter moves the ConnectionChanged subscription to each new model. On every
 * connection change, setData drops the cached layouts, refreshes all tree properties and picks the
 * first preselected layout. Tree selection events arrive through SelectViewModel.
 * setSelectedViewModel maps them to the view model shown in the detail pane.
 */
using melretro.AutoCadPlugin.Models;
using melretro.AutoCadPlugin.Views;
using melretro.GBI.Common.Models;
using melretro.GBI.Common.ViewModels;
using MVVMHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using melretro.AutoCadPlugin.Interfaces;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace melretro.AutoCadPlugin.ViewModels
{
    public class DwgContentViewModel : ViewModelGeneric<Models.AutoCadPlugin>
    {
        public const string BlocksPropertyName = "Blocks";

        RelayCommand<RoutedPropertyChangedEventArgs<object>> selectViewModel;
        List<DwgLayoutViewModel> layoutViewModels = null;

        static int counter = 0;

        ViewModelBase selectedViewModel = null;

        public DwgContentViewModel(IDataService dataService)
            : base(null)
        {
            // Model is assigned inside the callback, so it goes through the overridden setter and
            // gets its ConnectionChanged handler attached.
            dataService.GetData((item) => Model = item);

            counter++;
        }

        public override Models.AutoCadPlugin Model
        {
            get
            {
                return base.Model;
            }
            set
            {
                // Detaching from the old model first keeps a replaced model from still driving
                // setData on this view model.
                if (base.Model != null)
                {
                    base.Model.ConnectionChanged -= setData;
                }

                base.Model = value;

                // Cached layout view models belong to the old model's drawing, so they are
                // discarded and rebuilt on the next Layouts read.
                layoutViewModels = null;

                if (base.Model != null)
                {
                    base.Model.ConnectionChanged += setData;
                }
            }
        }

        void setData(object sender, EventArgs e)
        {
            // The cache is cleared before Layouts is raised, so bindings and the selection lookup
            // below read layouts built from the new connection state.
            layoutViewModels = null;

            RaisePropertyChanged(() => Model);
            RaisePropertyChanged(() => FileName);
            RaisePropertyChanged(() => Blocks);
            RaisePropertyChanged(() => Layouts);

            if (Model.Connected)
            {
                // Uses the IsSelected flag each layout view model sets from its rule key. With no
                // preselected layout, FirstOrDefault yields null and nothing is selected.
                SelectedViewModel = Layouts.Where((lay) => lay.IsSelected).FirstOrDefault();
            }
            else
            {
                SelectedViewModel = null;
            }
        }

        public string FileName
        {
            get
            {
                return (Model == null || Model.DwgFile == null) ? string.Empty : Model.DwgFile.FileName;
            }
        }

        #region Navigation
        public IEnumerable<DwgBlockViewModel> Blocks
        {
            get
            {
                // Blocks are sorted by key, and blocks with zero instances are left out. New block
                // view models are built on each enumeration, and each shares this model as both
                // target and source.
                return (Model == null || Model.DwgFile == null) ? null : Model.DwgFile.Blocks.Values.OrderBy((block) => block.Key).Where(x => x.Instances.Count > 0).Select((block) => new DwgBlockViewModel(Model.Target, Model) { Model = block });
            }
        }

        public IEnumerable<DwgLayoutViewModel> Layouts
        {
            get
            {
                if (Model != null && Model.DwgFile != null)
                {
                    // Layouts are cached, unlike Blocks, so a layout's selection and layer state
                    // survive repeated reads. SelectedViewModel can then point at the same objects
                    // the tree shows.
                    if (layoutViewModels == null)
                    {
                        layoutViewModels = new List<DwgLayoutViewModel>(Model.DwgFile.Layouts.Values.Select((layout) => new DwgLayoutViewModel(Model.Target, Model) { Model = layout }));
                    }

                    return layoutViewModels;
                }

                return null;
            }
        }

        public RelayCommand<RoutedPropertyChangedEventArgs<object>> SelectViewModel
        {
            get
            {
                if (selectViewModel == null)
                {
                    // The command is created lazily once and can always run.
                    selectViewModel = new RelayCommand<RoutedPropertyChangedEventArgs<object>>((e) => setSelectedViewModel(e), (e) => true);
                }

                return selectViewModel;
            }
        }

        public ViewModelBase SelectedViewModel
        {
            get { return selectedViewModel; }
            set
            {
                // Equal references return early, so no change notifications are raised when the
                // same node is selected again.
                if (selectedViewModel == value)
                {
                    return;
                }

                RaisePropertyChanging(() => SelectedViewModel);
                selectedViewModel = value;
                RaisePropertyChanged(() => SelectedViewModel);
            }
        }
        #endregion

        #region Methods

        private void setSelectedViewModel(RoutedPropertyChangedEventArgs<object> item)
        {
            // A block opens a new bindings view model over its Bindings rather than the block
            // itself. A new one is built each time a block is selected.
            if (item.NewValue is DwgBlockViewModel)
            {
                DwgBlockViewModel block = item.NewValue as DwgBlockViewModel;

                SelectedViewModel = new GalaxyBindingsViewModel(block.Target, block.Source) { Model = block.Bindings };
            }
            else
            {
                if (item.NewValue is DwgInstanceViewModel)
                {
                    DwgInstanceViewModel instance = item.NewValue as DwgInstanceViewModel;

                    if (instance.Block != null && instance.Block.Model != null)
                    {
                        // Before an instance is selected, it becomes its block's PreviewInstance,
                        // so block-level previews use this instance's data.
                        instance.Block.Model.PreviewInstance = instance.Model;
                    }

                    SelectedViewModel = instance;
                }
                else
                {
                    // A node of any other type leaves SelectedViewModel as it was.
                    if (item.NewValue is DwgLayoutViewModel)
                    {
                        SelectedViewModel = item.NewValue as DwgLayoutViewModel;
                    }
                }
            }
        }
        #endregion
    }
}
