/*
 * Exposes a read-only tag object of any type.
 */
namespace melretro.GBI.Common.Interfaces
{
    public interface ITagged
    {
        object Tag { get;  }
    }
}
