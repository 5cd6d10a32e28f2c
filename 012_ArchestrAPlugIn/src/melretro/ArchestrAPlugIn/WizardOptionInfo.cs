/*
 * Observable wizard option: a fixed key, a dictionary of offered values, and a selected value that
 * raises notifications only when it actually changes. WizardOptionInfos is a plain list of these
 * options.
 */
using GalaSoft.MvvmLight;
using System.Collections.Generic;

namespace melretro.ArchestrAPlugIn
{
  public class WizardOptionInfo : MVVMHelper.ObservableObject
  {
    public WizardOptionInfo(string key, Dictionary<string , string> values, string defaultValue)
    {
      _key = key;
      // The caller's dictionary is held, not copied, and Values exposes it read-only.
      _values = values;
      // Set through the property, so the default is not checked against Values.
      SelectedValue = defaultValue;
    }

    public string Key => _key;
    public IReadOnlyDictionary<string, string> Values => _values;

    public string SelectedValue
    {
      get
      {
        return _selectedValue;
      }
      set
      {
        if (_selectedValue == value)
        {
          return;
        }
        RaisePropertyChanging(() => SelectedValue);
        _selectedValue = value;
        RaisePropertyChanged(() => SelectedValue);
      }
    }

    private string _key;
    private Dictionary<string, string> _values;
    private string _selectedValue;
  }

  public class WizardOptionInfos : List<WizardOptionInfo> { }
}
