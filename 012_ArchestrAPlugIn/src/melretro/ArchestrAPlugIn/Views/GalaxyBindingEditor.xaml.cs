using System.Windows;

namespace melretro.ArchestrAPlugIn.Views
{
    /// <summary>
    /// Edits the bindings of one graphic; its DataContext is the GalaxyBindingsViewModel the plug-in
    /// hands in, shown through the common library's templates.
    /// </summary>
    public partial class GalaxyBindingEditor : Window
    {
        public GalaxyBindingEditor()
        {
            InitializeComponent();
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
