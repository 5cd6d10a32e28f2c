#region

using ElleLix.Visualization.GraphicLibrary;

#endregion

/// <summary>
/// The stroke of a shape read from the exchange file: its fill, end caps, thickness and pattern.
/// </summary>
internal sealed partial class ShapeStyle
{
    public aaFillStyle GetLineFill()
    {
        return fillStyle;
    }

    private void SetFillStyle(aaFillStyle value)
    {
        fillStyle = value;
    }

    public aaLineCapType GetStartCap()
    {
        return lineCap;
    }

    private void SetLineCap(aaLineCapType value)
    {
        lineCap = value;
    }

    public aaLineCapType GetEndCap()
    {
        return lineCapEnd;
    }

    private void SetLineCapEnd(aaLineCapType value)
    {
        lineCapEnd = value;
    }

    public int GetLineWeight()
    {
        return strokeThickness;
    }

    private void SetStrokeThickness(int value)
    {
        strokeThickness = value;
    }

    public aaLinePattern GetLinePattern()
    {
        return lineType;
    }

    private void SetLineType(aaLinePattern value)
    {
        lineType = value;
    }

    /// <summary>
    /// A stroke is drawn when it has a fill other than none and a thickness.
    /// </summary>
    public bool HasLine()
    {
        return fillStyle != null && fillStyle.FillType != aaFillType.aaFillType_None && strokeThickness > 0;
    }
}
