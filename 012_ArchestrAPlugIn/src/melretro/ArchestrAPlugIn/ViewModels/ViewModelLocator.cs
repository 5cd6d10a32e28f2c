/*
 * Configures the MVVM Light container once, in the static constructor, and hands out view models
 * from it. Design mode registers the design-time data service and runtime registers the real one;
 * the embedded configuration view model is built by a factory that injects whichever service was
 * registered.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Ioc;
using CommonServiceLocator;
using melretro.ArchestrAPlugIn.Interfaces;

namespace melretro.ArchestrAPlugIn.ViewModels
{
  public class ViewModelLocator
  {
    static ViewModelLocator()
    {
      ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);

      if (ViewModelBase.IsInDesignModeStatic)
        SimpleIoc.Default.Register<IDataService, DataService.DesignDataService>();
      else
        SimpleIoc.Default.Register<IDataService, DataService.DataService>();

      SimpleIoc.Default.Register<EmbeddedConfigurationInfoViewModel>(() =>
      {
        return new EmbeddedConfigurationInfoViewModel(ServiceLocator.Current.GetInstance<IDataService>());
      });
    }

    public ViewModelLocator()
    {
    }

    public EmbeddedConfigurationInfoViewModel EmbeddedConfiguration
    {
      get
      {
        return ServiceLocator.Current.GetInstance<EmbeddedConfigurationInfoViewModel>();
      }
    }
    
  }
}
