/*
 * Code-behind for the tagname-rule edit window; OK sets DialogResult to true, which closes the
 * modal window with a true result.
 */
using System.Windows;
using System.Windows.Controls;

namespace melretro.GBI.Common.Views
{
    /// <summary>
    /// Interaction logic for ConcatenatedValueEditor.xaml
    /// </summary>
    public partial class ConcatenatedValueEditor : Window
    {
        public ConcatenatedValueEditor()
        {
            InitializeComponent();
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
