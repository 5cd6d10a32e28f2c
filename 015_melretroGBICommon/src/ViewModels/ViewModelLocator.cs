using melretro.GBI.Common.DataService;
using melretro.GBI.Common.Interfaces;
using GalaSoft.MvvmLight.Ioc;
using CommonServiceLocator;

namespace melretro.GBI.Common.ViewModels
{
    public class ViewModelLocator
    {
        /// <summary>
        /// Initializes a new instance of the ViewModelLocator class.
        /// </summary>
        static ViewModelLocator()
        {
            // The static constructor runs once, before the first use. From then on
            // ServiceLocator.Current resolves from SimpleIoc.Default.
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);

            // In the designer a design-time data service is registered, so views render without
            // live data.
            if (GalaSoft.MvvmLight.ViewModelBase.IsInDesignModeStatic)
            {
                SimpleIoc.Default.Register<IDataService, DesignDataService>();
            }
            else
            {
                SimpleIoc.Default.Register<IDataService, DataService.DataService>();
            }

            SimpleIoc.Default.Register<ConcatenatedValueViewModel>();

            // A factory is registered because the class has two constructors. It picks the
            // IDataService one.
            SimpleIoc.Default.Register<GalaxyBindingsViewModel>(() =>
                new GalaxyBindingsViewModel(ServiceLocator.Current.GetInstance<IDataService>()));

            SimpleIoc.Default.Register<HelpViewModel>();
        }

        /// <summary>
        /// Gets the ViewModel for the Target/Source Binding Editor
        /// </summary>
        public GalaxyBindingsViewModel GalaxyBindings
        {
            get
            {
                // SimpleIoc returns the same cached default instance on every call.
                return ServiceLocator.Current.GetInstance<GalaxyBindingsViewModel>();
            }
        }

        /// <summary>
        /// Gets the ViewModel for the ConcatenatedValueEditor
        /// </summary>
        public ConcatenatedValueViewModel ConcatenatedValue
        {
            get
            {
                return ServiceLocator.Current.GetInstance<ConcatenatedValueViewModel>();
            }
        }

        /// <summary>
        /// Gets the ViewModel for Showing Help
        /// </summary>
        public HelpViewModel Help
        {
            get
            {
                return ServiceLocator.Current.GetInstance<HelpViewModel>();
            }
        }
    }
}
