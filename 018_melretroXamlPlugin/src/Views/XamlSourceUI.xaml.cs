using System.Windows;
using System.Windows.Controls;
using melretro.XamlPlugin.ViewModels;

namespace melretro.XamlPlugin.Views
{
    /// <summary>
    /// The XAML plug-in's source page; its DataContext is the SourceUIViewModel the plug-in sets.
    /// </summary>
    public partial class XamlSourceUI : UserControl
    {
        public XamlSourceUI()
        {
            InitializeComponent();
        }

        private void OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var viewModel = DataContext as SourceUIViewModel;
            if (viewModel != null && viewModel.SelectViewModel.CanExecute(e))
                viewModel.SelectViewModel.Execute(e);
        }
    }
}
