namespace Dundas.Charting.WinControl.Utilities
{
    using System.Diagnostics.CodeAnalysis;
    /// <summary>
    /// Style of the circular and radar charts.
    /// </summary>
    public enum CircularAreaDrawingStyle
    {
        /// <summary>
        /// Looks like the polygon.
        /// </summary>
        Polygon,

        /// <summary>
        /// Looks like the circle
        /// </summary>
        Circle,
    }

    /// <summary>
    /// Empty point drawing style for the circular charts.
    /// </summary>
    internal enum PolarDrawingStyle
    {
        /// <summary>
        /// Line chart.
        /// </summary>
        Line,

        /// <summary>
        /// Each point is drawn as the symbol.
        /// </summary>
        Marker,
    }
}
