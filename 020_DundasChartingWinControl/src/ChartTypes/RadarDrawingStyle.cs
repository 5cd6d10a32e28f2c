namespace Dundas.Charting.WinControl.ChartTypes
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Area is the zero value, so a radar series with no explicit style defaults to area drawing.
    /// </summary>
    internal enum RadarDrawingStyle
    {
        /// <summary>
        /// Area chart.
        /// </summary>
        Area,

        /// <summary>
        /// Line chart
        /// </summary>
        Line,

        /// <summary>
        /// Symbol chart
        /// </summary>
        Marker,
    }
}
