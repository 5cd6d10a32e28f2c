using System.Windows;

namespace melretro.ArchestrAPlugIn.Views
{
    /// <summary>
    /// Asks for the wizard options and substitute strings of an embedded symbol; its DataContext is
    /// an EmbeddedConfigurationInfoViewModel.
    /// </summary>
    public partial class EmbeddedConfigurationForm : Window
    {
        public EmbeddedConfigurationForm()
        {
            InitializeComponent();
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
