/*
 * Application object that initializes the MvvmLight dispatcher helper once when the App type is
 * first used, and clears temporary data when the application exits.
 */
using melretro.GBI.Common.Models;
using System.Windows;

namespace melretro.GraphicsBulkImport
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        #region Constructors

        static App()
        {
            GalaSoft.MvvmLight.Threading.DispatcherHelper.Initialize();
        }

        #endregion Constructors

        #region Methods

        protected override void OnExit(ExitEventArgs e)
        {
            // Temporary data is cleared before the base exit handling runs.
            GalaxyUtils.ClearTemp();
            base.OnExit(e);
        }

        #endregion Methods
    }
}
