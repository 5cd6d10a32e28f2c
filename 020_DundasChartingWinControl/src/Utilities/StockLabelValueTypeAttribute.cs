using Dundas.Charting.WinControl.Utilities;

namespace Dundas.Charting.WinControl.Utilities
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Members take values 0 to 3 in declaration order: High, Low, Open, Close. Any code that
    /// stores or casts these as integers depends on that order, so add new members only at the end.
    /// </summary>
    public enum StockLabelValueTypeAttribute
    {
        /// <summary>
        /// Display the series high value.
        /// </summary>
        High,

        /// <summary>
        /// Display the series low value.
        /// </summary>
        Low,

        /// <summary>
        /// Display the series open value.
        /// </summary>
        Open,

        /// <summary>
        /// Display the series close value.
        /// </summary>
        Close,
    }
}
