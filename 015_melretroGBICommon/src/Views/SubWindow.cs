using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;

namespace melretro.GBI.Common.Views
{
    /// <summary>
    /// This is the SubWindow styling helper class.
    /// It consists from 2 parts:
    ///     - helper for setting SubWindow standard style and properties to a passed-in window.
    ///     - static commands for the buttons with upper SubWindow bar.
    /// </summary>
    public static class SubWindow
    {
        /// <summary>
        /// Command is set to hold the Minimize command accessor.
        /// </summary>
        static ICommand minimizeCommand;
        /// <summary>
        /// Command is set to hold the Maximize command accessor.
        /// </summary>
        static ICommand maximizeCommand;
        /// <summary>
        /// Command is set to hold the Restore command accesor.
        /// </summary>
        static ICommand restoreCommand;
        /// <summary>
        /// Command is set to hold the Close command accessor.
        /// </summary>
        static ICommand closeCommand;

        /// <summary>
        /// Style is set to hold the SubWindowStyle from the neccessary resource dictionary.
        /// </summary>
        static Style subWindowStyle;


        /// <summary>
        /// Gets the style for Sub Window.
        /// </summary>
        /// <returns>
        /// The style for the sub window, loaded from the resource dictionary.
        /// </returns>
        private static Style GetSubWindowStyle()
        {
            // Loads the style from the resource dictionary if it isn't loaded yet.
            if (subWindowStyle == null)
            {
                // Setting Source loads the XAML embedded in this assembly. If that path no longer
                // matches where the file is built, loading throws here.
                ResourceDictionary subWindowDictionary = new ResourceDictionary()
                {
                    Source = new Uri(@"/melretro.GBI.Common;component/Views/ResourceDictionaries/NamedStyles/SubWindow.xaml", UriKind.Relative)
                };

                // If the key is missing or is not a Style, null is stored, and the dictionary is
                // loaded again on the next call.
                subWindowStyle = subWindowDictionary["SubWindowStyle"] as Style;                
            }

            return subWindowStyle;
        }

        /// <summary>
        /// Accepts an instance of a Window derived type and apply standard SubWindow Style to it.
        /// </summary>
        /// <typeparam name="TWindow">The type of the window (generic).</typeparam>
        /// <param name="owner">The owner of the window (which is "parent" window).</param>
        /// <param name="resizeMode">The window resize mode (default: CanResizeWithGrip).</param>
        /// <param name="startupLocation">The window startup location (default: CenterOwner).</param>
        public static TWindow InitWindow<TWindow>(Window owner = null, ResizeMode resizeMode = ResizeMode.CanResizeWithGrip, WindowStartupLocation startupLocation = WindowStartupLocation.CenterOwner)
            where TWindow : Window, new()
        {            
            TWindow myWindow = new TWindow();
            
            // With no owner, CenterOwner placement behaves like Manual.
            myWindow.Owner = owner;
            myWindow.ResizeMode = resizeMode;
            myWindow.WindowStartupLocation = startupLocation;

            // The values set above are local values, so they take precedence over any setters for
            // the same properties in the style.
            myWindow.Style = GetSubWindowStyle();

            return myWindow;
        }

        /// <summary>
        /// Gets the Minimize command's accessor.
        /// </summary>
        public static ICommand MinimizeCommand
        {
            // Each command is built once and shared by every window, and the target window arrives
            // as the command parameter. Minimize is disabled only for NoResize.
            get { return minimizeCommand ?? (minimizeCommand = new RelayCommand<Window>(o => Minimize(o), o => o != null && o.ResizeMode != ResizeMode.NoResize)); }
        }
        /// <summary>
        /// Gets the Maximize command's accessor.
        /// </summary>
        public static ICommand MaximizeCommand
        {
            // Maximize stays enabled when the window is already maximized. CanMinimize and
            // NoResize windows cannot maximize.
            get { return maximizeCommand ?? (maximizeCommand = new RelayCommand<Window>(o => Maximize(o), o => o != null && (o.ResizeMode == ResizeMode.CanResizeWithGrip || o.ResizeMode == ResizeMode.CanResize))); }
        }
        /// <summary>
        /// Gets the Restore command's accessor.
        /// </summary>
        public static ICommand RestoreCommand
        {
            // Restore is enabled from both the minimized and the maximized states.
            get { return restoreCommand ?? (restoreCommand = new RelayCommand<Window>(o => Restore(o), o => o != null && o.WindowState != WindowState.Normal)); }
        }
        /// <summary>
        /// Gets the Close command's accessor.
        /// </summary>
        public static ICommand CloseCommand
        {
            // Close raises Closing, so a handler can still cancel it.
            get { return closeCommand ?? (closeCommand = new RelayCommand<Window>(o => o.Close(), o => o != null)); }
        }

        /// <summary>
        /// This method implements a logic of the Minimize command (changes the window state propery).
        /// </summary>
        /// <param name="window">The window.</param>
        private static void Minimize(Window window)
        {
            // Execute can be called without CanExecute being asked first, so null is checked again
            // here.
            if (window != null)
            {
                window.WindowState = WindowState.Minimized;
            }
        }

        /// <summary>
        /// This method implements a logic of the Maximize command (changes the window state propery).
        /// </summary>
        /// <param name="window">The window.</param>
        private static void Maximize(Window window)
        {
            if (window != null)
            {
                window.WindowState = WindowState.Maximized;
            }
        }

        /// <summary>
        /// This method implements a logic of the Restore command (changes the window state propery).
        /// </summary>
        /// <param name="window">The window.</param>
        private static void Restore(Window window)
        {
            if (window != null)
            {
                window.WindowState = WindowState.Normal;
            }
        }
    }
}
