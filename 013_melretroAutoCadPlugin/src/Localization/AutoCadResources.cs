/*
 * Empty subclasses that expose inherited resource types under this namespace.
 */
namespace melretro.AutoCadPlugin.Localization
{
    public class LocalResources : Resources
    {
    }

    public class CommonResources : melretro.GBI.Common.Localization.LocalResources
    {
    }
}
