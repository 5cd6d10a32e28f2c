using System.Windows;

/// <summary>
/// Immutable layout settings: the setters are private and called only from the constructor.
/// </summary>
internal sealed class SymbolLayoutOptions : Polyline2
{
    private bool m_UseDefaults;
    private bool m_SnapToGrid;
    private Size m_Dimensions;
    private double m_Scale;

    /// <summary>
    /// Values are stored exactly as passed; scale and dimensions are not range-checked.
    /// </summary>
    public SymbolLayoutOptions(Size _Dimensions, bool _UseDefaults, bool _SnapToGrid, double _Scale)
        : base(ElementKind.SymbolLayout)
    {
        SetDimensions(_Dimensions);
        SetUseDefaults(_UseDefaults);
        SetSnapToGrid(_SnapToGrid);
        SetScale(_Scale);
    }
    public bool GetUseDefaults()
    {
        return m_UseDefaults;
    }
    private void SetUseDefaults(bool value)
    {
        m_UseDefaults = value;
    }
    public bool GetSnapToGrid()
    {
        return m_SnapToGrid;
    }
    private void SetSnapToGrid(bool value)
    {
        m_SnapToGrid = value;
    }
    public Size GetDimensions()
    {
        return m_Dimensions;
    }
    private void SetDimensions(Size value)
    {
        m_Dimensions = value;
    }
    public double GetScale()
    {
        return m_Scale;
    }
    private void SetScale(double value)
    {
        m_Scale = value;
    }
}
