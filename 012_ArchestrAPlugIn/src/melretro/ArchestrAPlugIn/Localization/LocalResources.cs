using melretro.GBI.Common.Localization;

namespace melretro.ArchestrAPlugIn.Localization
{
    /// <summary>
    /// A strongly-typed containing localized resources.
    /// </summary>
    public class CommonResources : GBI.Common.Localization.LocalResources { }
  /// <summary>
  /// A strongly-typed containing localized resources.
  /// </summary>
  public class LocalResources : Resources { }
}
