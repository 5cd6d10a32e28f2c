/*
 * Internal three-member mark-style enum, implicitly valued 0, 1 and 2 in order.
 */
namespace Dundas.Charting.WinControl.ChartTypes
{
    using System.Diagnostics.CodeAnalysis;

    internal enum StockOpenCloseMarkStyle
    {
        Line,

        Triangle,

        CandleStick,
    }
}
