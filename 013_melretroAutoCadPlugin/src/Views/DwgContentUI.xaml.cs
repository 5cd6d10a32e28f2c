using System.Windows;
using System.Windows.Controls;
using melretro.AutoCadPlugin.ViewModels;

namespace melretro.AutoCadPlugin.Views {
    /// <summary>
    /// Interaction logic for DwgContentUI.xaml
    /// </summary>
    public partial class DwgContentUI : UserControl {
        /// <summary>
        /// InitializeComponent must run first; it builds the control from its XAML. The view model
        /// starts without a model: the plug-in that shows this page sets itself as the model.
        /// </summary>
        public DwgContentUI() {
            InitializeComponent();
            DataContext = new DwgContentViewModel(new NullDataService());
        }

        private void OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            var viewModel = DataContext as DwgContentViewModel;
            if (viewModel != null && viewModel.SelectViewModel.CanExecute(e))
                viewModel.SelectViewModel.Execute(e);
        }
    }
}
