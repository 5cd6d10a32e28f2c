/*
 * Adapts a Win32 FileDialog to the dialog-service interface: ViewModel is the dialog itself, and
 * ShowDialog returns false until one is set.
 */
using melretro.GBI.Common.Interfaces;
using System.Windows;
using Microsoft.Win32;

namespace melretro.GBI.Common.Services
{
    public class FileDialogService : IDialogService
    {
        private FileDialog _dialog;
        public bool? ShowDialog(Window owner = null)
        {
            if (_dialog != null)
            {
                return _dialog.ShowDialog(owner);
            }
            return false;
        }

        public object ViewModel
        {
            get { return _dialog; }
            // A non-null value that isn't a FileDialog throws InvalidCastException.
            set { _dialog = (FileDialog)value; }
        }
    }
}
