/*
 * A WPF dialog that turns a whole number typed in its size text box into a square size, and whose
 * OK handler sets a true dialog result.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace melretro.AutoCadPlugin.Views {
    /// <summary>
    /// Interaction logic for ImportSettings.xaml
    /// </summary>
    public partial class ImportSettings : Window {
        public ImportSettings() {
            InitializeComponent();
        }

        /// <summary>
        /// "64" yields 64 by 64; text that fails to parse, such as "12px", or a missing box yields
        /// 0 by 0.
        /// </summary>
        public System.Drawing.Size ImportedSize {
            get {
                System.Drawing.Size ret = new System.Drawing.Size( 0, 0 );
                if (this.sizeTextBox != null) {
                    int s;
                    if (int.TryParse( this.sizeTextBox.Text, out s )) {
                        ret = new System.Drawing.Size( s, s );
                    }
                }
                return ret;
            }
        }

        private void OnOk(object sender, RoutedEventArgs e) {
            DialogResult = true;
        }
    }
}
