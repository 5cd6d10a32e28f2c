/*
 * Groups a shape's fill style, start and end line caps, stroke thickness and line pattern into one
 * ShapeStyle. Its constructor passes each value to that value's own setter.
 */
#region

using System.Windows;
using ElleLix.Visualization.GraphicLibrary;

#endregion

internal sealed partial class ShapeStyle
{
    #region Data Members

    private aaFillStyle fillStyle;
    private aaLineCapType lineCap;
    private aaLineCapType lineCapEnd;
    private aaLinePattern lineType;
    private int strokeThickness;

    #endregion
    public ShapeStyle(aaFillStyle fillStyle, aaLineCapType lineCap, aaLineCapType lineCapEnd, int strokeThickness,
                    aaLinePattern lineType)
    {
        SetFillStyle(fillStyle);
        SetLineCap(lineCap);
        SetLineCapEnd(lineCapEnd);
        SetStrokeThickness(strokeThickness);
        SetLineType(lineType);
    }
}
