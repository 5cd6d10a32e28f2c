using Dundas.Charting.WinControl.Utilities;

namespace Dundas.Charting.WinControl.Utilities
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Both is the zero value, so a default instance shows open and close marks together.
    /// Reordering would silently change which marks an unset option displays.
    /// </summary>
    public enum StockShowOpenCloseAttribute
    {
        /// <summary>
        /// Display both open and close marks.
        /// </summary>
        Both,

        /// <summary>
        /// Display open marks only.
        /// </summary>
        Open,

        /// <summary>
        /// Display close marks only.
        /// </summary>
        Close,
    }
}
