/*
 * Opens a new modal TWindow, created through SubWindow.InitWindow with NoResize and CenterOwner,
 * and binds it to ViewModel.
 */
using melretro.GBI.Common.Interfaces;
using System.Windows;
using melretro.GBI.Common.Views;

namespace melretro.GBI.Common.Services
{
    public class StandardDialogService<TWindow> : IDialogService 
        where TWindow : Window, new()
    {
        public bool? ShowDialog(Window owner = null)
        {
            var w = SubWindow.InitWindow<TWindow>(owner, ResizeMode.NoResize, WindowStartupLocation.CenterOwner);

            // A preset ViewModel becomes the DataContext. Otherwise the window's own DataContext
            // is captured, so callers can read it after the dialog closes.
            if (ViewModel != null)
                w.DataContext = ViewModel;
            else
                ViewModel = w.DataContext;

            return w.ShowDialog();
        }

        public object ViewModel { get; set; }
    }
}
