// Stand-in for the command-system enumerations of the chart library's UI layer that part 020
// uses but does not hold. CommandRegistry indexes executors by (value - 1000) and reflects on the
// SelectChart*, SelectPalette* and *Annotation/*AnnotationGroup names.
using System;

namespace Dundas.Charting.WinControl
{
	public enum ChartCommandType
	{
		Separator = 1000, Spacer, UserDefined, Copy, Paste,
		LoadGroup, LoadAll, LoadAppearance, ResetAppearance,
		SaveGroup, SaveImage, SaveAppearance, SaveAll, Delete, Print, PrintPreview,
		Toggle3DGroup, Toggle3D, Toggle3DClustered, Toggle3DRightAngle, Properties,
		Rotate3DGroup, RotateUp, RotateDown, RotateLeft, RotateRight,
		Modify3DPerspectiveGroup, Modify3DPerspectiveDec, Modify3DPerspectiveInc,
		Modify3DPointDepthGroup, Modify3DPointDepthDec, Modify3DPointDepthInc,
		Modify3DPointGapGroup, Modify3DPointGapDec, Modify3DPointGapInc,
		ToggleLegend, BringToFront, SendToBack,
		ToggleMajorGridLines, ToggleMinorGridLines, ToggleInterlacedAxes, ToggleReverseAxes,
		SelectChartGroup, SelectChartColumn, SelectChartBar, SelectChartLine, SelectChartSpline,
		SelectChartArea, SelectChartPoint, SelectChartPie, SelectChartDoughnut, SelectChartStackedColumn,
		SelectPaletteGroup, SelectPaletteDefault, SelectPaletteDundas, SelectPaletteExcel, SelectPaletteLight,
		SelectPalettePastel, SelectPaletteEarthTones, SelectPaletteSemiTransparent, SelectPaletteBerry,
		SelectPaletteChocolate, SelectPaletteFire, SelectPaletteSeaGreen, SelectPaletteGrayScale,
		AddAnnotationGroup, AddTextAnnotation, AddCalloutAnnotation, AddLineAnnotation,
		FinancialIndicatorsGroup, MovingAverage, ExponentialMovingAverage, TriangularMovingAverage,
		WeightedMovingAverage, Forecasting, TypicalPrice, MedianPrice, WeightedClose, Envelopes,
		BollingerBands, ErrorBar
	}

	public enum CommandMessage
	{
		BeginInit, EndInit, CommandElementAdded, CommandElementRemoved,
		CommandIDChanging, CommandIDChanged, CommandChangingType, CommandChangedType
	}

	/// <summary>Chart elements a command applies to (flags).</summary>
	[Flags]
	public enum ContextElementType
	{
		None = 0, ChartArea = 1, Series = 2, Legend = 4, Title = 8, Axis = 16, AxisLabel = 32,
		Annotation = 64, Any = ChartArea | Series | Legend | Title | Axis | AxisLabel | Annotation
	}

	public enum UpdateUIPart { Complete, Text, Description, Image, Shortcut, State }

	public enum ToggleStyle { Auto, Toggled, Grouped }

	public enum ToolbarPlacement { OutsideChart, InsideChart }

	public enum ToolbarDocking { Top, Bottom }

	public enum CommandPopupStyle { Menu, Table }

	public enum CommandInterfaceType { Executable, Container, Mixed }
}
