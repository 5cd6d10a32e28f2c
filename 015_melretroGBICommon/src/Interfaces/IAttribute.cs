namespace melretro.GBI.Common.Interfaces
{
    /// <summary>
    /// A named attribute value of an instance or a graphic.
    /// </summary>
    public interface IAttribute : IKeyed, IValued
    {
    }
}
