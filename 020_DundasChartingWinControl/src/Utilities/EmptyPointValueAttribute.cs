using Dundas.Charting.WinControl.Utilities;

namespace Dundas.Charting.WinControl.Utilities
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Average has the value zero, so an uninitialised field or a default of this enum means
    /// Average, not Zero. Reordering the members would change that default.
    /// </summary>
    public enum EmptyPointValueAttribute
    {
        /// <summary>
        /// Either the previous or the next non-Empty value is returned
        /// </summary>
        Average,
        /// <summary>
        /// The target contains elementary 0 to compute with.
        /// </summary>
        Zero,
    }
}
