using System.Windows;

/// <summary>
/// Immutable arc settings: the setters are private and called only from the constructor.
/// </summary>
internal sealed class SymbolLayoutOptions : Polyline2
{
    private bool m_Counterclockwise;
    private bool m_LargeArc;
    private Size m_Size;
    private double m_RotationAngle;

    /// <summary>
    /// Values are stored exactly as passed; rotation angle and size are not range-checked.
    /// </summary>
    public SymbolLayoutOptions(Size _Size, bool _Counterclockwise, bool _LargeArc, double _RotationAngle)
        : base(ElementKind.SymbolLayout)
    {
        SetSize(_Size);
        SetCounterclockwise(_Counterclockwise);
        SetLargeArc(_LargeArc);
        SetRotationAngle(_RotationAngle);
    }
    public bool GetCounterclockwise()
    {
        return m_Counterclockwise;
    }
    private void SetCounterclockwise(bool value)
    {
        m_Counterclockwise = value;
    }
    public bool GetLargeArc()
    {
        return m_LargeArc;
    }
    private void SetLargeArc(bool value)
    {
        m_LargeArc = value;
    }
    public Size GetSize()
    {
        return m_Size;
    }
    private void SetSize(Size value)
    {
        m_Size = value;
    }
    public double GetRotationAngle()
    {
        return m_RotationAngle;
    }
    private void SetRotationAngle(double value)
    {
        m_RotationAngle = value;
    }
}
