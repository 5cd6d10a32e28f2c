/*
 * Internal four-member label-style enum whose implicit values run 0 to 3 in declaration order.
 */
namespace Dundas.Charting.WinControl.ChartTypes
{
    using System.Diagnostics.CodeAnalysis;

    internal enum PieLabelStyle
    {
        Inside,
        Outside,
        Disabled,
        Ellipse,
    }
}
