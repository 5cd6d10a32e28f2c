using System.Windows;

namespace melretro.GBI.Common.Interfaces
{
    /// <summary>
    /// Interface to implement on classes that have a System.Windows.Window as an owner.
    /// </summary>
    public interface IOwned
    {
        /// <summary>
        /// The reference to the owner window
        /// </summary>
        Window OwnerWindow { get; set; }
    }
}
