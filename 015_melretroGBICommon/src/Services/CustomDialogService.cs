/*
 * Dialog service whose result comes from the CustomAction delegate. The owner window is ignored,
 * and with no delegate set it returns false.
 */
using System;
using melretro.GBI.Common.Interfaces;
using System.Windows;

namespace melretro.GBI.Common.Services
{
    public class CustomDialogService : IDialogService
    {
        public bool? ShowDialog(Window owner = null)
        {
            if (CustomAction != null)
                return CustomAction();
            else
                return false;
        }

        public object ViewModel { get; set; }

        public Func<bool?> CustomAction { get; set; }
    }
}
