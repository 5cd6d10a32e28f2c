/*
 * Declares an internal class with no members or behavior.
 */
namespace melretro.GBI.Common.Models
{
    internal class Itemplatestring
    {
    }
}
