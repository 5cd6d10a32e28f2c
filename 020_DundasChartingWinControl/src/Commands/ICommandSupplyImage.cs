using System.Drawing;

namespace Dundas.Charting.WinControl.Commands
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Command interface, which allows returns image.
    /// </summary>
    internal interface ICommandSupplyImage
    {
        /// <summary>
        /// Function returns command image.
        /// </summary>
        /// <returns>Image object.</returns>
        Image GetImage();
    }
}
