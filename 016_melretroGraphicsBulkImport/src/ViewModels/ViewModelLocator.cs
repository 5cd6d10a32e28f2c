using CommonServiceLocator;
using GalaSoft.MvvmLight.Ioc;

namespace melretro.GraphicsBulkImport.ViewModels
{
    /// <summary>
    /// The wizard's view models, reached from XAML as the application resource "Locator".
    /// </summary>
    public class ViewModelLocator
    {
        static ViewModelLocator()
        {
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);
            if (!SimpleIoc.Default.IsRegistered<MainViewModel>())
                SimpleIoc.Default.Register<MainViewModel>();
        }

        public MainViewModel Main
        {
            get { return ServiceLocator.Current.GetInstance<MainViewModel>(); }
        }

        /// <summary>Releases the main view model (its plug-ins are disconnected and disposed).</summary>
        public static void Cleanup()
        {
            if (SimpleIoc.Default.IsRegistered<MainViewModel>() && SimpleIoc.Default.ContainsCreated<MainViewModel>())
            {
                SimpleIoc.Default.GetInstance<MainViewModel>().Cleanup();
                SimpleIoc.Default.Unregister<MainViewModel>();
                SimpleIoc.Default.Register<MainViewModel>();
            }
        }
    }
}
