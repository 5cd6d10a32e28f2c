/*
 * Public subclass of the generated Resources class, adding no members.
 */
namespace melretro.GBI.Common.Localization
{
    public class LocalResources : Resources
    {
    }
}
