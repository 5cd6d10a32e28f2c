/*
 * Substitution modes, each tagged with a localized label; InstanceName comes first, so it is the
 * default value of an unset field.
 */
using MVVMHelper;

namespace melretro.ArchestrAPlugIn
{
  public enum SusbstituteType
  {
    [LocalizableDescription(nameof(Localization.Resources.lblInstanceName), typeof(Localization.Resources))]
    InstanceName,
    [LocalizableDescription(nameof(GBI.Common.Localization.Resources.lblAttribute), typeof(GBI.Common.Localization.Resources))]
    Attribute,
    [LocalizableDescription(nameof(Localization.Resources.lblLitteral), typeof(Localization.Resources))]
    Litteral
  }
}
