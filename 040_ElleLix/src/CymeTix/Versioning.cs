/*
 * Holds build and assembly metadata as compile-time string constants, read through the type name
 * because the private constructor below prevents creating an instance.
 */
namespace CymeTix
{
internal sealed class Versioning
{
  public const string Company = "Ixvoto Systems, Inc.";
  public const string Product = "ElleLix.Database.Grid";
  public const string Copyright = "(c) 2013 Ixvoto Systems, Inc.";
  public const string Trademark = "Galleto and ElleLix are trademarks of Ixvoto Systems, Inc.";
  public const string Configuration = "Release";
  public const string BuildNumber = "0099";
  public const string BuildMaintenanceNumber = "0";
  /// <summary>
  /// With no public constructor, code outside this class cannot create an instance.
  /// </summary>
  private Versioning() {}
} // end Versioning
} // namespace CymeTix
