namespace Dundas.Charting.WinControl.ChartTypes
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Linear is the zero value, so it is the default height calculation.
    /// </summary>
    public enum PyramidValueType
    {
        // Item heights are calculated in linear form.
        Linear,

        // Item heights are calculated in form of pyramid surface dependence.
        Surface,
    }
}
