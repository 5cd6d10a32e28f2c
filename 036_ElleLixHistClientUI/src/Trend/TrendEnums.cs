namespace ElleLix.HistClient
{
    /// <summary>How a pen joins its samples.</summary>
    public enum aaTrendType { Connect, Steps, Bars, SquareWave }

    /// <summary>The chart's plot kind.</summary>
    public enum aaChartType { Line, XYScatter }

    public enum aaDataPointLabelingType { NoLabeling, AllPoints }

    public enum aaTargetRegionExcursionType { ExcursionFromReg, ExcursionIntoReg }

    public enum aaTimeButtonState { Disabled, Enabled }

    public enum aaTraceGradientType { NoGradient, GradientToLeft, GradientToRight }

    public enum DisplayModeEnum { DrawData, DrawNothing }

    public enum Feature1DisplayModeEnum { DisplayRTValue, DisplayNothing }

    /// <summary>Number format of a pen's values (the saved numbers: 0 Decimal, 1 Scientific; the pen page's
    /// format list has these two, so a script's Standard pen is saved as Decimal).</summary>
    public enum aaTrendValueFormat { Decimal, Scientific, Standard = Decimal }

    public enum penPenStyle { Solid, Dash, Dot, DashDot, DashDotDot }

    /// <summary>How the value axis is labelled.</summary>
    public enum aaValueAxisLabelEnumeration { MultipleScales, SingleScale, ValuesAtCursor, StandardMinToMax }

    /// <summary>Gradients of the plot and background; the compass names and the older names are aliases.</summary>
    public enum aaTrendGradientType
    {
        GradientNone = 0,
        GradientLeftToRight = 1,
        GradientTopToBottom = 2,
        GradientCenterToOuter = 3,
        GradientDiagonalDown = 4,
        GradientDiagonalUp = 5,
        GradientHorizontalCenter = 6,
        GradientVerticalCenter = 7,
        NoGradient = GradientNone,
        None = GradientNone,
        WestToEast = GradientLeftToRight,
        NorthToSouth = GradientTopToBottom,
        SouthToNorth = 8,
        NorthWestToSouthEast = GradientDiagonalDown,
        SouthWestToNorthEast = GradientDiagonalUp,
        NorthEastToSouthWest = 9,
        SouthEastToNorthWest = 10,
    }
}
