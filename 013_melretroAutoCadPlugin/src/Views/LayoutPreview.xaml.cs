using System.Windows;

namespace melretro.AutoCadPlugin.Views {
    /// <summary>
    /// Interaction logic for LayoutPreview.xaml
    /// </summary>
    public partial class LayoutPreview : Window {
        /// <summary>
        /// InitializeComponent loads the window's XAML; it must run before use.
        /// </summary>
        public LayoutPreview() {
            InitializeComponent();
        }
    }
}
