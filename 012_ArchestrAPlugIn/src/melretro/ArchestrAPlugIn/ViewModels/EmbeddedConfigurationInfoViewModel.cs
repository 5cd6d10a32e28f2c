/*
 * View model for embedded configuration data; the service constructor asks the data service for it
 * and assigns Model whenever the callback runs.
 */
using melretro.ArchestrAPlugIn.Interfaces;
using MVVMHelper;

namespace melretro.ArchestrAPlugIn.ViewModels
{
  public class EmbeddedConfigurationInfoViewModel : ViewModelGeneric<EmbeddedConfigurationInfo>
  {
    public EmbeddedConfigurationInfoViewModel() : base(null)
    {

    }

    public EmbeddedConfigurationInfoViewModel(IDataService dataService) : base(null)
    {
      dataService.GetData((EmbeddedConfigurationInfo item) =>
      {
        Model = item;
      });
    }
  }
}
