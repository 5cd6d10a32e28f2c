using System;
using System.Collections;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Windows.Forms;
using Dundas.Charting.WinControl.Utilities;
using System.Drawing.Drawing2D;
using Dundas.Charting.WinControl;
namespace Dundas.Charting.WinControl.Utilities
{
    #region SmartClientSerializer Class

    /// <summary>
    /// Class used to perform all the serializer's routines.
    /// </summary>
    internal partial class SmartClientSerializerHelper
    {

        #region All Properties Arrays

        /// <summary>
        /// List of the Chart serializable properties.
        /// </summary>
        internal static SerializableProperties[] Chart_Properties = 
			{
				SerializableProperties.SuppressExceptions,
				SerializableProperties.Images,
				SerializableProperties.Series,
				SerializableProperties.Legends,
				SerializableProperties.Titles,
				SerializableProperties.Annotations,
				SerializableProperties.Palette,
				SerializableProperties.AntiAliasing,
				SerializableProperties.TextAntiAliasingQuality,
				SerializableProperties.SoftShadows,
				SerializableProperties.ChartAreas,
				SerializableProperties.BackColor,
				SerializableProperties.ForeColor,
				SerializableProperties.UnusedColor,
				SerializableProperties.Size,
				SerializableProperties.Title,
				SerializableProperties.TitleFontColor,
				SerializableProperties.TitleFont,
				SerializableProperties.BackHatchStyle,
				SerializableProperties.BackImage,
				SerializableProperties.BackImageMode,
				SerializableProperties.BackImageTranspColor,
				SerializableProperties.BackImageAlign,
				SerializableProperties.BackGradientType,
				SerializableProperties.BackGradientEndColor,
				SerializableProperties.BorderLineColor,
				SerializableProperties.BorderLineWidth,
				SerializableProperties.BorderLineStyle,
				SerializableProperties.BorderSkin,
				SerializableProperties.BuildNumber,
				SerializableProperties.UI
			};

        /// <summary>
        /// List of the Named Image serializable properties.
        /// </summary>
        internal static SerializableProperties[] NamedImage_Properties = 
			{
				SerializableProperties.Name,
				SerializableProperties.Image
			};

        /// <summary>
        /// List of the Series serializable properties.
        /// </summary>
        internal static SerializableProperties[] Series_Properties = 
			{
				SerializableProperties.Name,
				SerializableProperties.ValueMemberX,
				SerializableProperties.ValueMembersY,
				SerializableProperties.Legend,
				SerializableProperties.XValueType,
				SerializableProperties.XValueIndexed,
				SerializableProperties.YValueType,
				SerializableProperties.YValuesPerPoint,
				SerializableProperties.Points,
				SerializableProperties.EmptyPointStyle,
				SerializableProperties.Palette,
				SerializableProperties.MarkerStep,
				SerializableProperties.ShadowOffset,
				SerializableProperties.ShadowColor,
				SerializableProperties.FinancialMarkers,
				SerializableProperties.XAxisType,
				SerializableProperties.YAxisType,
				SerializableProperties.Enabled,
				SerializableProperties.ChartType,
				SerializableProperties.ChartArea,
				SerializableProperties.AxisLabel,
				SerializableProperties.SmartLabels
			};

        /// <summary>
        /// List of the Data Point serializable properties.
        /// </summary>
        internal static SerializableProperties[] DataPoint_Properties = 
			{
				SerializableProperties.XValue,
				SerializableProperties.YValues,
				SerializableProperties.Empty
			};

        /// <summary>
        /// List of the Data Point Attributes serializable properties.
        /// </summary>
        internal static SerializableProperties[] DataPointAttributes_Properties = 
			{
				SerializableProperties.Label,
				SerializableProperties.AxisLabel,
				SerializableProperties.LabelFormat,
				SerializableProperties.ShowLabelAsValue,
				SerializableProperties.Color,
				SerializableProperties.BorderColor,
				SerializableProperties.BorderStyle,
				SerializableProperties.BorderWidth,
				SerializableProperties.BackImage,
				SerializableProperties.BackImageMode,
				SerializableProperties.BackImageTranspColor,
				SerializableProperties.BackImageAlign,
				SerializableProperties.BackGradientType,
				SerializableProperties.BackGradientEndColor,
				SerializableProperties.BackHatchStyle,
				SerializableProperties.Font,
				SerializableProperties.FontColor,
				SerializableProperties.FontAngle,
				SerializableProperties.MarkerStyle,
				SerializableProperties.MarkerSize,
				SerializableProperties.MarkerImage,
				SerializableProperties.MarkerImageTranspColor,
				SerializableProperties.MarkerColor,
				SerializableProperties.MarkerBorderColor,
				SerializableProperties.CustomAttributes,
				SerializableProperties.ToolTip,
				SerializableProperties.ShowInLegend,
				SerializableProperties.LegendText,
				SerializableProperties.LegendToolTip,
				SerializableProperties.LabelBackColor,
				SerializableProperties.LabelBorderColor,
				SerializableProperties.LabelBorderStyle,
				SerializableProperties.LabelBorderWidth,
				SerializableProperties.LabelToolTip
			};

        /// <summary>
        /// List of the Financial Marker serializable properties.
        /// </summary>
        internal static SerializableProperties[] FinancialMarker_Properties = 
			{
				SerializableProperties.MarkerType,
				SerializableProperties.FirstPointIndex,
				SerializableProperties.SecondPointIndex,
				SerializableProperties.FirstYIndex,
				SerializableProperties.SecondYIndex,
				SerializableProperties.LineColor,
				SerializableProperties.TextColor,
				SerializableProperties.Font,
				SerializableProperties.LineWidth
			};

        /// <summary>
        /// List of the Smart Labels Style serializable properties.
        /// </summary>
        internal static SerializableProperties[] SmartLabelsStyle_Properties = 
			{
				SerializableProperties.Enabled,
				SerializableProperties.MarkerOverlapping,
				SerializableProperties.HideOverlapped,
				SerializableProperties.MovingDirection,
				SerializableProperties.MinMovingDistance,
				SerializableProperties.MaxMovingDistance,
				SerializableProperties.AllowOutsidePlotArea,
				SerializableProperties.CalloutStyle,
				SerializableProperties.CalloutLineColor,
				SerializableProperties.CalloutLineStyle,
				SerializableProperties.CalloutBackColor,
				SerializableProperties.CalloutLineWidth,
				SerializableProperties.CalloutLineAnchorCap
			};

        /// <summary>
        /// List of the Legend serializable properties.
        /// </summary>
        internal static SerializableProperties[] Legend_Properties = 
			{
				SerializableProperties.Name,
				SerializableProperties.DockToChartArea,
				SerializableProperties.DockInsideChartArea,
				SerializableProperties.Position,
				SerializableProperties.EquallySpacedItems,
				SerializableProperties.Enabled,
				SerializableProperties.AutoFitText,
				SerializableProperties.LegendStyle,
				SerializableProperties.BackColor,
				SerializableProperties.BorderColor,
				SerializableProperties.BorderStyle,
				SerializableProperties.BorderWidth,
				SerializableProperties.BackImage,
				SerializableProperties.BackImageMode,
				SerializableProperties.BackImageTranspColor,
				SerializableProperties.BackImageAlign,
				SerializableProperties.BackGradientType,
				SerializableProperties.BackGradientEndColor,
				SerializableProperties.BackHatchStyle,
				SerializableProperties.Font,
				SerializableProperties.FontColor,
				SerializableProperties.Alignment,
				SerializableProperties.Docking,
				SerializableProperties.ShadowOffset,
				SerializableProperties.ShadowColor,
				SerializableProperties.CustomItems
			};

        /// <summary>
        /// List of the Element Position serializable properties.
        /// </summary>
        internal static SerializableProperties[] ElementPosition_Properties = 
			{
				SerializableProperties.X, 
				SerializableProperties.Y, 
				SerializableProperties.Width, 
				SerializableProperties.Height,
				SerializableProperties.Auto
			};

        /// <summary>
        /// List of the Legend Item serializable properties.
        /// </summary>
        internal static SerializableProperties[] LegendItem_Properties = 
			{
				SerializableProperties.Name,
				SerializableProperties.Color,
				SerializableProperties.Image,
				SerializableProperties.Style,
				SerializableProperties.BorderColor,
				SerializableProperties.BackHatchStyle,
				SerializableProperties.BackImageTranspColor,
				SerializableProperties.BackGradientType,
				SerializableProperties.BackGradientEndColor,
				SerializableProperties.BorderWidth,
				SerializableProperties.BorderStyle,
				SerializableProperties.ShadowOffset,
				SerializableProperties.ShadowColor,
				SerializableProperties.MarkerStyle,
				SerializableProperties.MarkerSize,
				SerializableProperties.MarkerImage,
				SerializableProperties.MarkerImageTranspColor,
				SerializableProperties.MarkerColor,
				SerializableProperties.MarkerBorderColor,
				SerializableProperties.ToolTip
			};

        /// <summary>
        /// List of the Title serializable properties.
        /// </summary>
        internal static SerializableProperties[] Title_Properties = 
			{
				SerializableProperties.Visible,
				SerializableProperties.Name,
				SerializableProperties.DockToChartArea,
				SerializableProperties.DockInsideChartArea,
				SerializableProperties.DockOffset,
				SerializableProperties.Position,
				SerializableProperties.Text,
				SerializableProperties.Style,
				SerializableProperties.BackColor,
				SerializableProperties.BorderColor,
				SerializableProperties.BorderStyle,
				SerializableProperties.BorderWidth,
				SerializableProperties.BackImage,
				SerializableProperties.BackImageMode,
				SerializableProperties.BackImageTranspColor,
				SerializableProperties.BackImageAlign,
				SerializableProperties.BackGradientType,
				SerializableProperties.BackGradientEndColor,
				SerializableProperties.BackHatchStyle,
				SerializableProperties.Font,
				SerializableProperties.Color,
				SerializableProperties.Alignment,
				SerializableProperties.Docking,
				SerializableProperties.ShadowOffset,
				SerializableProperties.ShadowColor,
				SerializableProperties.ToolTip
			};

        /// <summary>
        /// List of the Arrow Annotation serializable properties.
        /// </summary>
        internal static SerializableProperties[] ArrowAnnotation_Properties = 
			{
				SerializableProperties.ArrowStyle,
				SerializableProperties.ArrowSize,
				SerializableProperties.AnchorAlignment
			};

        /// <summary>
        /// List of the Annotation serializable properties.
        /// </summary>
        internal static SerializableProperties[] Annotation_Properties = 
			{
				SerializableProperties.Name,
				SerializableProperties.ClipToChartArea,
				SerializableProperties.SmartLabels,
				SerializableProperties.SizeAlwaysRelative,
				SerializableProperties.X,
				SerializableProperties.Y,
				SerializableProperties.Width,
				SerializableProperties.Height,
				SerializableProperties.Selected,
				SerializableProperties.Visible,
				SerializableProperties.Alignment,
				SerializableProperties.TextColor,
				SerializableProperties.TextFont,
				SerializableProperties.TextStyle,
				SerializableProperties.LineColor,
				SerializableProperties.LineWidth,
				SerializableProperties.LineStyle,
				SerializableProperties.BackColor,
				SerializableProperties.BackHatchStyle,
				SerializableProperties.BackGradientType,
				SerializableProperties.BackGradientEndColor,
				SerializableProperties.ShadowColor,
				SerializableProperties.ShadowOffset,
				SerializableProperties.AxisXName,
				SerializableProperties.AxisYName,
				SerializableProperties.AnchorDataPointName,
				SerializableProperties.AnchorX,
				SerializableProperties.AnchorY,
				SerializableProperties.AnchorOffsetX,
				SerializableProperties.AnchorOffsetY,
				SerializableProperties.AllowSelecting,
				SerializableProperties.AllowMoving,
				SerializableProperties.AllowAnchorMoving,
				SerializableProperties.AllowResizing,
				SerializableProperties.AllowTextEditing,
				SerializableProperties.AllowPathEditing,
				SerializableProperties.ToolTip,
				SerializableProperties.AnchorAlignment
			};

        /// <summary>
        /// List of the SmartLabelsStyle serializable properties.
        /// </summary>
        internal static SerializableProperties[] AnnotationSmartLabelsStyle_Properties = 
			{
				SerializableProperties.CalloutStyle,
				SerializableProperties.CalloutLineColor,
				SerializableProperties.CalloutLineStyle,
				SerializableProperties.CalloutBackColor,
				SerializableProperties.CalloutLineWidth,
				SerializableProperties.CalloutLineAnchorCap
			};


        /// <summary>
        /// List of the Text Annotation serializable properties.
        /// </summary>
        internal static SerializableProperties[] TextAnnotation_Properties = 
			{
				SerializableProperties.Text,
				SerializableProperties.Multiline,
				SerializableProperties.TextFont,
				SerializableProperties.LineColor,
				SerializableProperties.LineWidth,
				SerializableProperties.LineStyle,
				SerializableProperties.BackColor,
				SerializableProperties.BackHatchStyle,
				SerializableProperties.BackGradientType,
				SerializableProperties.BackGradientEndColor
			};

        /// <summary>
        /// List of the Callout Annotation serializable properties.
        /// </summary>
        internal static SerializableProperties[] CalloutAnnotation_Properties = 
			{
				SerializableProperties.CalloutStyle,
				SerializableProperties.CalloutAnchorCap,
				SerializableProperties.LineColor,
				SerializableProperties.LineWidth,
				SerializableProperties.LineStyle,
				SerializableProperties.BackColor,
				SerializableProperties.BackHatchStyle,
				SerializableProperties.BackGradientType,
				SerializableProperties.BackGradientEndColor,
				SerializableProperties.AnchorOffsetX,
				SerializableProperties.AnchorOffsetY,
				SerializableProperties.AnchorAlignment
			};

        /// <summary>
        /// List of the AnnotationGroup serializable properties.
        /// </summary>
        internal static SerializableProperties[] AnnotationGroup_Properties = 
			{
				SerializableProperties.ClipToChartArea,
				SerializableProperties.SizeAlwaysRelative,
				SerializableProperties.Selected,
				SerializableProperties.Visible,
				SerializableProperties.Alignment,
				SerializableProperties.TextColor,
				SerializableProperties.TextFont,
				SerializableProperties.TextStyle,
				SerializableProperties.LineColor,
				SerializableProperties.LineWidth,
				SerializableProperties.LineStyle,
				SerializableProperties.BackColor,
				SerializableProperties.BackHatchStyle,
				SerializableProperties.BackGradientType,
				SerializableProperties.BackGradientEndColor,
				SerializableProperties.ShadowColor,
				SerializableProperties.ShadowOffset,
				SerializableProperties.AllowSelecting,
				SerializableProperties.AllowMoving,
				SerializableProperties.AllowAnchorMoving,
				SerializableProperties.AllowResizing,
				SerializableProperties.AllowTextEditing,
				SerializableProperties.AllowPathEditing,
				SerializableProperties.Annotations
			};


        /// <summary>
        /// List of the Image Annotation serializable properties.
        /// </summary>
        internal static SerializableProperties[] ImageAnnotation_Properties = 
			{
				SerializableProperties.Image,
				SerializableProperties.ImageMode,
				SerializableProperties.ImageTranspColor,
				SerializableProperties.Alignment,
				SerializableProperties.TextColor,
				SerializableProperties.TextFont,
				SerializableProperties.TextStyle,
				SerializableProperties.BackColor,
				SerializableProperties.BackHatchStyle,
				SerializableProperties.BackGradientType,
				SerializableProperties.BackGradientEndColor,
				SerializableProperties.LineColor,
				SerializableProperties.LineWidth,
				SerializableProperties.LineStyle
			};

        /// <summary>
        /// List of the Line Annotation serializable properties.
        /// </summary>
        internal static SerializableProperties[] LineAnnotation_Properties = 
			{
				SerializableProperties.DrawInfinitive,
				SerializableProperties.StartCap,
				SerializableProperties.EndCap,
				SerializableProperties.Alignment,
				SerializableProperties.TextColor,
				SerializableProperties.TextFont,
				SerializableProperties.TextStyle,
				SerializableProperties.BackColor,
				SerializableProperties.BackHatchStyle,
				SerializableProperties.BackGradientType,
				SerializableProperties.BackGradientEndColor,
				SerializableProperties.SizeAlwaysRelative,
				SerializableProperties.AnchorAlignment
			};

        /// <summary>
        /// List of the Polyline Annotation serializable properties.
        /// </summary>
        internal static SerializableProperties[] PolylineAnnotation_Properties = 
			{
				SerializableProperties.StartCap,
				SerializableProperties.EndCap,
				SerializableProperties.Alignment,
				SerializableProperties.TextColor,
				SerializableProperties.TextFont,
				SerializableProperties.TextStyle,
				SerializableProperties.BackColor,
				SerializableProperties.BackHatchStyle,
				SerializableProperties.BackGradientType,
				SerializableProperties.BackGradientEndColor,
				SerializableProperties.FreeDrawPlacement,
				SerializableProperties.PathPoints
			};

        /// <summary>
        /// List of the AnnotationPathPoint serializable properties.
        /// </summary>
        internal static SerializableProperties[] AnnotationPathPoint_Properties = 
			{
				SerializableProperties.X,
				SerializableProperties.Y,
				SerializableProperties.PointType
			};

        /// <summary>
        /// List of the Polygon Annotation serializable properties.
        /// </summary>
        internal static SerializableProperties[] PolygonAnnotation_Properties = 
			{
				SerializableProperties.StartCap,
				SerializableProperties.EndCap,
				SerializableProperties.BackColor,
				SerializableProperties.BackHatchStyle,
				SerializableProperties.BackGradientType,
				SerializableProperties.BackGradientEndColor,
				SerializableProperties.PathPoints
			};

        /// <summary>
        /// List of the Rectangle Annotation serializable properties.
        /// </summary>
        internal static SerializableProperties[] RectangleAnnotation_Properties = 
			{
				SerializableProperties.LineColor,
				SerializableProperties.LineWidth,
				SerializableProperties.LineStyle,
				SerializableProperties.BackColor,
				SerializableProperties.BackHatchStyle,
				SerializableProperties.BackGradientType,
				SerializableProperties.BackGradientEndColor
			};

        /// <summary>
        /// List of the Border3D Annotation serializable properties.
        /// </summary>
        internal static SerializableProperties[] Border3DAnnotation_Properties = 
			{
				SerializableProperties.BorderSkin
			};

        /// <summary>
        /// List of the BorderSkinAttributes serializable properties.
        /// </summary>
        internal static SerializableProperties[] BorderSkinAttributes_Properties = 
			{
				SerializableProperties.PageColor,
				SerializableProperties.SkinStyle,
				SerializableProperties.FrameBackColor,
				SerializableProperties.FrameBorderColor,
				SerializableProperties.FrameBackHatchStyle,
				SerializableProperties.FrameBackImage,
				SerializableProperties.FrameBackImageMode,
				SerializableProperties.FrameBackImageTranspColor,
				SerializableProperties.FrameBackImageAlign,
				SerializableProperties.FrameBackGradientType,
				SerializableProperties.FrameBackGradientEndColor,
				SerializableProperties.FrameBorderWidth,
				SerializableProperties.FrameBorderStyle
			};

        /// <summary>
        /// List of the Chart Area serializable properties.
        /// </summary>
        internal static SerializableProperties[] ChartArea_Properties = 
			{
				SerializableProperties.CursorX,
				SerializableProperties.CursorY,
				SerializableProperties.AlignWithChartArea,
				SerializableProperties.AlignOrientation,
				SerializableProperties.AlignType,
				SerializableProperties.AxisY,
				SerializableProperties.AxisX,
				SerializableProperties.AxisX2,
				SerializableProperties.AxisY2,
				SerializableProperties.Position,
				SerializableProperties.InnerPlotPosition,
				SerializableProperties.BackColor,
				SerializableProperties.BackHatchStyle,
				SerializableProperties.BackImage,
				SerializableProperties.BackImageMode,
				SerializableProperties.BackImageTranspColor,
				SerializableProperties.BackImageAlign,
				SerializableProperties.BackGradientType,
				SerializableProperties.BackGradientEndColor,
				SerializableProperties.ShadowColor,
				SerializableProperties.ShadowOffset,
				SerializableProperties.BorderColor,
				SerializableProperties.BorderWidth,
				SerializableProperties.BorderStyle,
				SerializableProperties.Name,
				SerializableProperties.EquallySizedAxesFont
			};

        /// <summary>
        /// List of the Cursor serializable properties.
        /// </summary>
        internal static SerializableProperties[] Cursor_Properties = 
			{
				SerializableProperties.Position,
				SerializableProperties.SelectionStart,
				SerializableProperties.SelectionEnd,
				SerializableProperties.UserEnabled,
				SerializableProperties.UserSelection,
				SerializableProperties.AutoScroll,
				SerializableProperties.AxisType,
				SerializableProperties.Interval,
				SerializableProperties.IntervalType,
				SerializableProperties.IntervalOffset,
				SerializableProperties.IntervalOffsetType,
				SerializableProperties.LineColor,
				SerializableProperties.LineStyle,
				SerializableProperties.LineWidth,
				SerializableProperties.SelectionColor
			};

        /// <summary>
        /// List of the Axes serializable properties.
        /// </summary>
        internal static SerializableProperties[] Axis_Properties = 
			{
				SerializableProperties.Interlaced,
				SerializableProperties.InterlacedColor,
				SerializableProperties.Arrows,
				SerializableProperties.MajorGrid,
				SerializableProperties.MinorGrid,
				SerializableProperties.MajorTickMark,
				SerializableProperties.MinorTickMark,
				SerializableProperties.LabelsAutoFit,
				SerializableProperties.LabelsAutoFitStyle,
				SerializableProperties.MarksNextToAxis,
				SerializableProperties.Title,
				SerializableProperties.TitleColor,
				SerializableProperties.TitleAlignment,
				SerializableProperties.TitleFont,
				SerializableProperties.LineColor,
				SerializableProperties.LineWidth,
				SerializableProperties.LineStyle,
				SerializableProperties.StripLines,
				SerializableProperties.Interval,
				SerializableProperties.IntervalOffset,
				SerializableProperties.IntervalType,
				SerializableProperties.IntervalOffsetType,
				SerializableProperties.CustomLabels
			};

        /// <summary>
        /// List of the Grid serializable properties.
        /// </summary>
        internal static SerializableProperties[] Grid_Properties = 
			{
				SerializableProperties.IntervalOffset,
				SerializableProperties.IntervalOffsetType,
				SerializableProperties.Interval,
				SerializableProperties.IntervalType,
				SerializableProperties.LineColor,
				SerializableProperties.LineStyle,
				SerializableProperties.LineWidth,
				SerializableProperties.Enabled,
				SerializableProperties.Disabled
			};

        /// <summary>
        /// List of the TickMark serializable properties.
        /// </summary>
        internal static SerializableProperties[] TickMark_Properties = 
			{
				SerializableProperties.Style,
				SerializableProperties.Size
			};

        /// <summary>
        /// List of the StripLines serializable properties.
        /// </summary>
        internal static SerializableProperties[] StripLine_Properties = 
			{
				SerializableProperties.IntervalOffset,
				SerializableProperties.IntervalOffsetType,
				SerializableProperties.Interval,
				SerializableProperties.IntervalType,
				SerializableProperties.StripWidth,
				SerializableProperties.StripWidthType,
				SerializableProperties.BackColor,
				SerializableProperties.BorderColor,
				SerializableProperties.BorderStyle,
				SerializableProperties.BorderWidth,
				SerializableProperties.BackImage,
				SerializableProperties.BackImageMode,
				SerializableProperties.BackImageTranspColor,
				SerializableProperties.BackImageAlign,
				SerializableProperties.BackGradientType,
				SerializableProperties.BackGradientEndColor,
				SerializableProperties.BackHatchStyle,
				SerializableProperties.Title,
				SerializableProperties.TitleColor,
				SerializableProperties.TitleAlignment,
				SerializableProperties.TitleLineAlignment,
				SerializableProperties.TitleFont,
				SerializableProperties.TitleAngle,
				SerializableProperties.ToolTip
			};

        /// <summary>
        /// List of the AxisLabels serializable properties.
        /// </summary>
        internal static SerializableProperties[] AxisLabels_Properties = 
			{
				SerializableProperties.LabelStyle
			};

        /// <summary>
        /// List of the Label serializable properties.
        /// </summary>
        internal static SerializableProperties[] Label_Properties = 
			{
				SerializableProperties.IntervalOffset,
				SerializableProperties.IntervalOffsetType,
				SerializableProperties.Interval,
				SerializableProperties.IntervalType,
				SerializableProperties.Font,
				SerializableProperties.FontColor,
				SerializableProperties.FontAngle,
				SerializableProperties.OffsetLabels,
				SerializableProperties.ShowEndLabels,
				SerializableProperties.TruncatedLabels,
				SerializableProperties.Format,
				SerializableProperties.Enabled
			};

        /// <summary>
        /// List of the CustomLabel serializable properties.
        /// </summary>
        internal static SerializableProperties[] CustomLabel_Properties = 
			{
				SerializableProperties.GridTick,
				SerializableProperties.From,
				SerializableProperties.To,
				SerializableProperties.Text,
				SerializableProperties.TextColor,
				SerializableProperties.MarkColor,
				SerializableProperties.Row,
				SerializableProperties.RowIndex,
				SerializableProperties.LabelMark,
				SerializableProperties.ToolTip,
				SerializableProperties.Image,
				SerializableProperties.ImageTranspColor
			};

        /// <summary>
        /// List of the AxisScale serializable properties.
        /// </summary>
        internal static SerializableProperties[] AxisScale_Properties = 
			{
				SerializableProperties.Reverse,
				SerializableProperties.StartFromZero,
				SerializableProperties.Margin,
				SerializableProperties.Maximum,
				SerializableProperties.Minimum,
				SerializableProperties.Crossing,
				SerializableProperties.Enabled,
				SerializableProperties.Logarithmic,
				SerializableProperties.LogarithmBase,
				SerializableProperties.View,
				SerializableProperties.ScrollBar
			};

        /// <summary>
        /// List of the AxisDataView serializable properties.
        /// </summary>
        internal static SerializableProperties[] AxisDataView_Properties = 
			{
				SerializableProperties.Position,
				SerializableProperties.Size,
				SerializableProperties.SizeType,
				SerializableProperties.MinSize,
				SerializableProperties.MinSizeType,
				SerializableProperties.Zoomable,
				SerializableProperties.SmallScrollSize,
				SerializableProperties.SmallScrollSizeType,
				SerializableProperties.SmallScrollMinSize,
				SerializableProperties.SmallScrollMinSizeType
			};

        /// <summary>
        /// List of the AxisScrollBar serializable properties.
        /// </summary>
        internal static SerializableProperties[] AxisScrollBar_Properties = 
			{
				SerializableProperties.PositionInside,
				SerializableProperties.Enabled,
				SerializableProperties.Buttons,
				SerializableProperties.Size,
				SerializableProperties.ButtonColor,
				SerializableProperties.LineColor,
				SerializableProperties.BackColor
			};

        /// <summary>
        /// List of the ChartArea3D serializable properties.
        /// </summary>
        internal static SerializableProperties[] ChartArea3D_Properties = 
			{
				SerializableProperties.Area3DStyle
			};

        /// <summary>
        /// List of the ChartArea3DStyle serializable properties.
        /// </summary>
        internal static SerializableProperties[] ChartArea3DStyle_Properties = 
			{
				SerializableProperties.Enable3D,
				SerializableProperties.RightAngleAxes,
				SerializableProperties.Clustered,
				SerializableProperties.Light,
				SerializableProperties.Perspective,
				SerializableProperties.XAngle,
				SerializableProperties.YAngle,
				SerializableProperties.WallWidth,
				SerializableProperties.PointDepth,
				SerializableProperties.PointGapDepth
			};
        /// <summary>
        /// List of the Chart UI serializable properties.
        /// </summary>
        internal static SerializableProperties[] ChartUI_Properties = 
			{
				SerializableProperties.ContextMenu,
				SerializableProperties.Toolbar,
				SerializableProperties.Commands	
			};

        /// <summary>
        /// List of the Context Menu Attributes serializable properties.
        /// </summary>
        internal static SerializableProperties[] ContextMenuAttributes_Properties = 
			{
				SerializableProperties.Enabled,
				SerializableProperties.Items	
			};

        /// <summary>
        /// List of the CommandUIItem serializable properties.
        /// </summary>
        internal static SerializableProperties[] CommandUIItem_Properties = 
			{
				SerializableProperties.CommandName,
				SerializableProperties.Parameters
			};

        /// <summary>
        /// List of the ToolbarAttributes serializable properties.
        /// </summary>
        internal static SerializableProperties[] ToolbarAttributes_Properties = 
			{
				SerializableProperties.Enabled,
				SerializableProperties.AllowMouseMoving,
				SerializableProperties.Items,
				SerializableProperties.Docking,
				SerializableProperties.Placement,
				SerializableProperties.Position,
				SerializableProperties.BorderSkin,
				SerializableProperties.BackColor,
				SerializableProperties.BorderColor,
				SerializableProperties.BorderWidth,
				SerializableProperties.BorderStyle,
				SerializableProperties.ShadowColor,
				SerializableProperties.ShadowOffset
			};

        /// <summary>
        /// List of the Command serializable properties.
        /// </summary>
        internal static SerializableProperties[] Command_Properties = 
			{
				SerializableProperties.CommandType,
				SerializableProperties.SubCommands,
				SerializableProperties.CommandID,
				SerializableProperties.ToggleGroupID,
				SerializableProperties.Index,
				SerializableProperties.Text,
				SerializableProperties.Description,
				SerializableProperties.Visible,
				SerializableProperties.Enabled,
				SerializableProperties.Image,
				SerializableProperties.ImageTranspColor,
				SerializableProperties.Shortcut,
				SerializableProperties.Toggled,
				SerializableProperties.Parameters,
				SerializableProperties.ToggleStyle,
				SerializableProperties.UseLastSubCommand,
				SerializableProperties.SupportedElements,
				SerializableProperties.PopupStyle
			};

       

        #endregion

        /// <summary>
        /// Hash table for all non collection type objects and its properties
        /// </summary>
        internal static Hashtable typePropertiesHashTable = new Hashtable();


    }
    #endregion // SmartClientSerializer Class
}
