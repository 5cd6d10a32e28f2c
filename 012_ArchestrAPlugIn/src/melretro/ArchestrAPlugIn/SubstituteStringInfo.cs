/*
 * Holds one substitution entry: a fixed key and the value to put in its place, taken from a
 * literal, from the contextual element's name, or from one of its attributes. It listens to the
 * shared embedded configuration, so when the contextual element changes, the chosen attribute and
 * the value follow it. Changing the type recomputes the value, and choosing an attribute copies
 * that attribute's value. SubstituteStringInfos is a plain list of entries.
 */
using System.Collections.Generic;
using System.ComponentModel;
using melretro.GBI.Common.Models;
using System.Linq;
using GalaSoft.MvvmLight;

namespace melretro.ArchestrAPlugIn
{

  public class SubstituteStringInfo : MVVMHelper.ObservableObject
  {
    /// <summary>
    /// Traced: the type starts as InstanceName, the enum default, so the forced handler call first
    /// picks the first attribute and then sets the value to the element name. Switching to Litteral
    /// then clears the value. The result is an empty literal value with the first attribute
    /// preselected.
    /// </summary>
    public SubstituteStringInfo(string key, EmbeddedConfigurationInfo configInfo)
    {
      _embeddedConfigurationInfo = configInfo;
      _embeddedConfigurationInfo.PropertyChanged += _embeddedConfigurationInfo_PropertyChanged;
      _embeddedConfigurationInfo_PropertyChanged(configInfo, new PropertyChangedEventArgs(nameof(EmbeddedConfigurationInfo.ContextualElement)));
      SetSubstituteString(key);
      SubstituteType = SusbstituteType.Litteral;
    }

    public List<GalaxyAttributeInfo> Attributes
    {
      get
      {
        // A new empty list is returned on each call when there is no element, so adding to it has
        // no lasting effect.
        if (_embeddedConfigurationInfo == null || _embeddedConfigurationInfo.ContextualElement == null)
        {
          return new List<GalaxyAttributeInfo>();
        }

        return _embeddedConfigurationInfo.ContextualElement.Attributes;
      }
    }

    public bool IsAttribute => SubstituteType == SusbstituteType.Attribute;

    public bool IsLitteral => SubstituteType == SusbstituteType.Litteral;

    public bool Substitued
    {
      get { return _substitued; }
      set
      {
        if (_substitued == value)
        {
          return;
        }
        RaisePropertyChanging(() => Substitued);
        _substitued = value;
        RaisePropertyChanged(() => Substitued);
      }
    }

    public GalaxyAttributeInfo SelectedAttribute
    {
      get { return _selectedAttribute; }
      set
      {
        if (_selectedAttribute == value)
        {
          return;
        }
        RaisePropertyChanging(() => SelectedAttribute);
        _selectedAttribute = value;
        // Only a non-null attribute overwrites the value; clearing the selection keeps the last
        // value.
        if (_selectedAttribute != null)
        {
          SubstituteValue = _selectedAttribute.Value;
        }
        RaisePropertyChanged(() => SelectedAttribute);
      }
    }

    public SusbstituteType SubstituteType
    {
      get { return _substituteType; }
      set
      {
        if (_substituteType == value)
        {
          return;
        }
        RaisePropertyChanging(() => SubstituteType);
        _substituteType = value;
        UpdateSubstituteValue();
        RaisePropertyChanged(() => SubstituteType);
        RaisePropertyChanged(() => IsAttribute);
        RaisePropertyChanged(() => IsLitteral);
      }
    }

    public string SubstituteValue
    {
      get { return _substituteValue; }
      set
      {
        if (_substituteValue == value)
        {
          return;
        }
        RaisePropertyChanging(() => SubstituteValue);
        _substituteValue = value;
        RaisePropertyChanged(() => SubstituteValue);
      }
    }

    public string SubstituteKey => _substituteKey;

    private void SetSubstituteString(string subStituteKey)
    {
      _substituteKey = subStituteKey;
    }

    private void _embeddedConfigurationInfo_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      // Other property changes, or a change of the element to null, leave the selection as it was.
      if (e.PropertyName == nameof(EmbeddedConfigurationInfo.ContextualElement) && _embeddedConfigurationInfo.ContextualElement != null)
      {
        // Saved because reselecting an attribute below overwrites SubstituteValue; in literal mode
        // it is put back afterwards.
        var literalValue = SubstituteValue;
        if (SelectedAttribute != null)
        {
          // Keeps the same attribute, matched by Key, in the new element's list. With no match,
          // the selection becomes null and the next step falls back to the first attribute, or to
          // null if there are none.
          SelectedAttribute = Attributes.FirstOrDefault(IsThisSelectedAttriute);
        }
        if (SelectedAttribute == null)
        {
          SelectedAttribute = Attributes.Count > 0 ? Attributes[0] : null;
        }

        if (IsLitteral)
        {
          SubstituteValue = literalValue ?? string.Empty;
        }
        else
        {
          UpdateSubstituteValue();
        }
      }
    }

    private void UpdateSubstituteValue()
    {
      switch (SubstituteType)
      {
        case SusbstituteType.InstanceName:
          SubstituteValue = (_embeddedConfigurationInfo != null && _embeddedConfigurationInfo.ContextualElement != null) ? _embeddedConfigurationInfo.ContextualElement.Name : string.Empty;
          break;
        case SusbstituteType.Litteral:
          // Switching to literal clears the value instead of keeping the previous text.
          SubstituteValue = string.Empty;
          break;
        case SusbstituteType.Attribute:
          SubstituteValue = (_selectedAttribute != null) ? _selectedAttribute.Value : string.Empty;
          break;
        default:
          break;
      }
    }

    private bool IsThisSelectedAttriute(GalaxyAttributeInfo attributeInfo)
    {
      return attributeInfo.Key == SelectedAttribute.Key;
    }

    private bool _substitued;
    private string _substituteValue;
    private string _substituteKey;
    private SusbstituteType _substituteType;
    private EmbeddedConfigurationInfo _embeddedConfigurationInfo;
    private GalaxyAttributeInfo _selectedAttribute;
  }
  public class SubstituteStringInfos : List<SubstituteStringInfo>
  {
    public SubstituteStringInfos()
    {
    }
  }
}
