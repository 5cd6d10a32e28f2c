// Stand-in for the chart library's core enumerations (the core could not be had; see README).
// Only the names that part 020 and this core use, with a few neighbours that the pickers list.
using System;

namespace Dundas.Charting.WinControl
{
	public enum SeriesChartType
	{
		Point, FastPoint, Bubble, Line, Spline, StepLine, FastLine, Bar, StackedBar, StackedBar100,
		Column, StackedColumn, StackedColumn100, Area, SplineArea, StackedArea, StackedArea100,
		Pie, Doughnut, Stock, CandleStick, Range, SplineRange, Gantt, RangeColumn, Radar, Polar,
		ErrorBar, BoxPlot, Renko, ThreeLineBreak, Kagi, PointAndFigure, Funnel, Pyramid
	}

	public enum ChartElementType
	{
		Nothing, DataPoint, Axis, PlottingArea, LegendArea, LegendItem, GridLines, StripLines,
		AxisLabelImage, AxisLabels, AxisTitle, Title, ScrollBarThumbTracker, SBThumbTracker = ScrollBarThumbTracker,
		SBSmallDecrement, SBSmallIncrement, SBLargeDecrement, SBLargeIncrement, TickMarks,
		DataPointLabel, LegendTitle, LegendHeader, Annotation, Toolbar
	}

	public enum ChartColorPalette
	{
		None, Default, Dundas, Excel, Light, Pastel, EarthTones, SemiTransparent, Berry, Chocolate,
		Fire, SeaGreen, GrayScale, BrightPastel
	}

	public enum GradientType
	{
		None, LeftRight, TopBottom, Center, DiagonalLeft, DiagonalRight, HorizontalCenter, VerticalCenter
	}

	public enum ChartHatchStyle
	{
		None, BackwardDiagonal, Cross, DarkDownwardDiagonal, DarkHorizontal, DarkUpwardDiagonal,
		DarkVertical, DashedDownwardDiagonal, DashedHorizontal, DashedUpwardDiagonal, DashedVertical,
		DiagonalBrick, DiagonalCross, Divot, DottedDiamond, DottedGrid, ForwardDiagonal, Horizontal,
		HorizontalBrick, LargeCheckerBoard, LargeConfetti, LargeGrid, LightDownwardDiagonal,
		LightHorizontal, LightUpwardDiagonal, LightVertical, NarrowHorizontal, NarrowVertical,
		OutlinedDiamond, Percent05, Percent10, Percent20, Percent25, Percent30, Percent40, Percent50,
		Percent60, Percent70, Percent75, Percent80, Percent90, Plaid, Shingle, SmallCheckerBoard,
		SmallConfetti, SmallGrid, SolidDiamond, Sphere, Trellis, Vertical, Wave, Weave,
		WideDownwardDiagonal, WideUpwardDiagonal, ZigZag
	}

	public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }

	public enum ChartImageAlign { TopLeft, Top, TopRight, Right, BottomRight, Bottom, BottomLeft, Left, Center }

	public enum ChartImageWrapMode { Tile, TileFlipX, TileFlipXY, TileFlipY, Unscaled, Scaled }

	public enum ChartValueTypes { Auto, Double, Single, Int32, Int64, UInt32, UInt64, String, DateTime, Date, Time }

	public enum DateTimeIntervalType { Auto, Number, Years, Months, Weeks, Days, Hours, Minutes, Seconds, Milliseconds, NotSet }

	public enum LegendDocking { Top, Right, Bottom, Left }

	public enum LegendStyle { Column, Row, Table }

	public enum LightStyle { None, Simplistic, Realistic }

	public enum MarkerStyle { None, Square, Circle, Diamond, Triangle, Cross, Star4, Star5, Star6, Star10 }

	public enum RenderingType { Gdi, Svg }

	public enum ScrollBarButtonType { ThumbTracker, SmallDecrement, SmallIncrement, LargeDecrement, LargeIncrement, ZoomReset, None }

	public enum AxisName { X = 0, Y = 1, X2 = 2, Y2 = 3 }

	public enum AxisEnabled { Auto, True, False }

	[Flags]
	public enum AntiAliasing { None = 0, Text = 1, Graphics = 2, All = 3 }

	public enum BorderSkinStyle { None, Emboss, Raised, Sunken, FrameThin1, FrameThin2, FrameThin3, FrameThin4, FrameThin5, FrameThin6, FrameTitle1, FrameTitle2, FrameTitle3, FrameTitle4, FrameTitle5, FrameTitle6, FrameTitle7, FrameTitle8 }
}

namespace Dundas.Charting.WinControl.ChartTypes
{
	public enum BarValueLabelDrawingStyle { Outside, Left, Center, Right }

	public enum FunnelLabelStyle { Inside, Outside, OutsideInColumn, Disabled }
}

namespace Dundas.Charting.WinControl.Utilities
{
	public enum LabelAlignmentAttribute { Auto, Top, Bottom, Right, Left, TopLeft, TopRight, BottomLeft, BottomRight, Center }
}
