using System.Windows;
using System.Windows.Controls;

namespace melretro.AutoCadPlugin.Views {
    /// <summary>
    /// Interaction logic for DwgContentUI.xaml
    /// </summary>
    public partial class DwgContentUI : UserControl {
        /// <summary>
        /// InitializeComponent must run first; it builds the control from its XAML.
        /// </summary>
        public DwgContentUI() {
            InitializeComponent();
        }
    }
}
