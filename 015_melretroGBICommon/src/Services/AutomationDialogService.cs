/*
 * Dialog service that shows nothing and always reports acceptance (true), so callers continue as
 * if confirmed.
 */
using melretro.GBI.Common.Interfaces;
using System.Windows;

namespace melretro.GBI.Common.Services
{
    public class AutomationDialogService : IDialogService
    {
        #region IDialogService Members

        public bool? ShowDialog(Window owner = null)
        {
            return true;
        }

        public object ViewModel { get; set; }

        #endregion
    }
}
