/*
 * Main window code-behind that hands itself to its MainViewModel, takes its title from localized
 * resources, and starts the step UI and Startup when loaded. It also drives a custom title bar:
 * dragging, double-click maximize toggling, and close, minimize, maximize and restore buttons.
 * ViewModelLocator cleanup runs when the window closes.
 */
using melretro.GraphicsBulkImport.Localization;
using melretro.GraphicsBulkImport.ViewModels;
using System.Windows;
using System.Windows.Input;

namespace melretro.GraphicsBulkImport
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        #region Constructors

        public MainWindow()
        {
            InitializeComponent();
            // Cleanup is attached to Closed, so it runs only after the window has actually closed,
            // not when closing is merely requested.
            Closed += (s, e) => ViewModelLocator.Cleanup();
            (DataContext as MainViewModel).OwnerWindow = this;
            Title = Localization.Resources.mainTitle;
        }

        #endregion Constructors

        #region Methods
        #region Event Handlers

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as MainViewModel).InitStepsUI();
            // The view model's steps are initialized before Startup.InitMainWindow is called.
            Startup.InitMainWindow();
        }

        #endregion Event Handlers

        #region window managements methods

        #region header Methods
        #region Movment

        /// <summary>
        /// Muove la window
        /// e se viene fatto due volte cambia lo stato
        /// </summary>
        private void MenuMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.ClickCount == 1)
            {
                // DragMove works only while the left mouse button is down, and returns once it is
                // released.
                this.DragMove();
                return;
            }
            if (e.ClickCount == 2)
            {
                // Double-click toggles the state: Maximized becomes Normal, and Normal or
                // Minimized becomes Maximized. Click counts of three or more do nothing.
                WindowState = WindowState == WindowState.Maximized ?
                WindowState.Normal : WindowState.Maximized;
                return;
            }
        }

        #endregion Movment

        #region Stato Window

        private void Close(object sender, RoutedEventArgs e)
        {
            // This calls the parameterless Window.Close(), not this handler, because the handler's
            // signature takes two arguments.
            this.Close();
        }

        private void Mininmize(object sender, RoutedEventArgs e)
        {
            this.WindowState = System.Windows.WindowState.Minimized;
        }

        private void Maximize(object sender, RoutedEventArgs e)
        {
            this.WindowState = System.Windows.WindowState.Maximized;
        }

        private void Restore(object sender, RoutedEventArgs e)
        {
            this.WindowState = System.Windows.WindowState.Normal;
        }

        #endregion Stato Window

        #endregion header Methods

        #endregion window managements methods

        #endregion Methods
    }
}
