using System.Windows;
using melretro.ArchestrAPlugIn.ViewModels;

namespace melretro.ArchestrAPlugIn.Views
{
    /// <summary>
    /// Asks for the repository node and galaxy; the galaxies of the node are listed when it loads.
    /// </summary>
    public partial class ConnectionForm : Window
    {
        public ConnectionForm()
        {
            InitializeComponent();
            Loaded += (s, e) => (DataContext as GalaxyConnectionInfoViewModel)?.Initialize(this);
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
