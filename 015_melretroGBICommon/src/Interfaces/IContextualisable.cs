/*
 * Gives an object a settable context of a caller-chosen type.
 */
namespace melretro.GBI.Common.Interfaces
{
    public interface IContextualisable<T>
    {
        T Context { get; set; }
    }
}
