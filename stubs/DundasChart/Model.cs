// Stand-in for the chart library's object model (series, data points, chart areas, axes, legends,
// titles, annotations and their collections). The library's core could not be had; this is a
// small working replacement with the members part 020 calls and the ones its own drawing needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Globalization;
using System.Text;

namespace Dundas.Charting.WinControl
{
	/// <summary>Named chart element collection (string and int indexers, owner notifications).</summary>
	public class ChartElementCollection<T> : CollectionBase where T : class
	{
		internal Chart chart;

		internal ChartElementCollection(Chart chart) { this.chart = chart; }

		public T this[int index] { get { return (T)List[index]; } set { List[index] = value; } }

		public T this[string name]
		{
			get
			{
				int index = GetIndex(name);
				if (index < 0)
					throw new ArgumentException("No element named '" + name + "' in the collection.");
				return (T)List[index];
			}
		}

		public int Add(T item) { return List.Add(item); }
		public void Insert(int index, T item) { List.Insert(index, item); }
		public void Remove(T item) { List.Remove(item); }
		public bool Contains(T item) { return List.Contains(item); }
		public int IndexOf(T item) { return List.IndexOf(item); }

		public int GetIndex(string name)
		{
			for (int i = 0; i < List.Count; i++)
				if (string.Equals(NameOf((T)List[i]), name, StringComparison.Ordinal))
					return i;
			return -1;
		}

		internal virtual string NameOf(T item) { return null; }

		internal virtual void OnAttach(T item) { }

		protected override void OnInsertComplete(int index, object value)
		{
			OnAttach((T)value);
			Invalidate();
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			OnAttach((T)newValue);
			Invalidate();
		}

		protected override void OnRemoveComplete(int index, object value) { Invalidate(); }
		protected override void OnClearComplete() { Invalidate(); }

		internal void Invalidate()
		{
			if (chart != null)
				chart.Invalidate();
		}
	}

	public class SeriesCollection : ChartElementCollection<Series>
	{
		internal SeriesCollection(Chart chart) : base(chart) { }
		internal override string NameOf(Series item) { return item.Name; }

		public Series Add(string name)
		{
			Series series = new Series(name);
			Add(series);
			return series;
		}

		internal override void OnAttach(Series item)
		{
			item.chart = chart;
			if (chart != null)
				item.serviceContainer = chart.serviceContainer;
			if (string.IsNullOrEmpty(item.Name))
				item.Name = NextName("Series");
		}

		internal string NextName(string prefix)
		{
			int i = 1;
			while (GetIndex(prefix + i) >= 0) i++;
			return prefix + i;
		}
	}

	public class ChartAreaCollection : ChartElementCollection<ChartArea>
	{
		internal ChartAreaCollection(Chart chart) : base(chart) { }
		internal override string NameOf(ChartArea item) { return item.Name; }

		public ChartArea Add(string name)
		{
			ChartArea area = new ChartArea { Name = name };
			Add(area);
			return area;
		}

		internal override void OnAttach(ChartArea item)
		{
			item.chart = chart;
			if (string.IsNullOrEmpty(item.Name))
				item.Name = Count == 1 ? "Default" : "ChartArea" + Count;
		}
	}

	public class LegendCollection : ChartElementCollection<Legend>
	{
		internal LegendCollection(Chart chart) : base(chart) { }
		internal override string NameOf(Legend item) { return item.Name; }

		internal override void OnAttach(Legend item)
		{
			item.chart = chart;
			if (string.IsNullOrEmpty(item.Name))
				item.Name = Count == 1 ? "Default" : "Legend" + Count;
		}
	}

	public class TitleCollection : ChartElementCollection<Title>
	{
		internal TitleCollection(Chart chart) : base(chart) { }
		internal override string NameOf(Title item) { return item.Name; }

		public Title Add(string text)
		{
			Title title = new Title(text);
			Add(title);
			return title;
		}

		internal override void OnAttach(Title item) { item.chart = chart; }
	}

	public class AnnotationCollection : ChartElementCollection<Annotation>
	{
		/// <summary>Annotation waiting for the mouse to place it (none while null).</summary>
		internal Annotation placingAnnotation;

		internal AnnotationCollection(Chart chart) : base(chart) { }
		internal override string NameOf(Annotation item) { return item.Name; }

		internal override void OnAttach(Annotation item)
		{
			item.chart = chart;
			if (string.IsNullOrEmpty(item.Name))
			{
				int i = 1;
				while (GetIndex(item.GetType().Name + i) >= 0) i++;
				item.Name = item.GetType().Name + i;
			}
		}
	}

	public class DataPointCollection : ChartElementCollection<DataPoint>
	{
		internal Series series;

		internal DataPointCollection(Series series) : base(null) { this.series = series; }

		public int AddXY(double x, double y)
		{
			return Add(new DataPoint(x, y));
		}

		public int AddY(double y)
		{
			return Add(new DataPoint(Count + 1, y));
		}

		internal override void OnAttach(DataPoint item)
		{
			item.series = series;
			chart = series.chart;
		}
	}

	public class CustomLabelsCollection : ChartElementCollection<CustomLabel>
	{
		internal Axis axis;
		internal CustomLabelsCollection(Axis axis) : base(null) { this.axis = axis; }
		internal override void OnAttach(CustomLabel item) { item.axis = axis; }
	}

	public class StripLinesCollection : ChartElementCollection<StripLine>
	{
		internal Axis axis;
		internal StripLinesCollection(Axis axis) : base(null) { this.axis = axis; }
		internal override void OnAttach(StripLine item) { item.axis = axis; }
	}

	public class LegendItemsCollection : ChartElementCollection<LegendItem>
	{
		internal Legend legend;
		internal LegendItemsCollection(Legend legend) : base(null) { this.legend = legend; }
		internal override string NameOf(LegendItem item) { return item.Name; }
		internal override void OnAttach(LegendItem item) { item.common = legend.Common; }
	}

	/// <summary>Appearance shared by series and data points, and the custom attributes.</summary>
	public class DataPointAttributes
	{
		internal Hashtable attributes = new Hashtable(StringComparer.OrdinalIgnoreCase);
		internal Series series;

		public Color Color { get; set; } = Color.Empty;
		public Color BorderColor { get; set; } = Color.Empty;
		public ChartDashStyle BorderStyle { get; set; } = ChartDashStyle.Solid;
		public int BorderWidth { get; set; } = 1;
		public Color BackGradientEndColor { get; set; } = Color.Empty;
		public GradientType BackGradientType { get; set; } = GradientType.None;
		public ChartHatchStyle BackHatchStyle { get; set; } = ChartHatchStyle.None;
		public Font Font { get; set; } = new Font(ChartPicture.GetDefaultFontFamilyName(), 8f);
		public Color FontColor { get; set; } = Color.Black;
		public int FontAngle { get; set; }
		public string LabelFormat { get; set; } = "";
		public bool ShowLabelAsValue { get; set; }
		public string Label { get; set; } = "";
		public MarkerStyle MarkerStyle { get; set; } = MarkerStyle.None;
		public int MarkerSize { get; set; } = 5;
		public Color MarkerColor { get; set; } = Color.Empty;
		public Color MarkerBorderColor { get; set; } = Color.Empty;
		// A data point's texts default to its series' texts.
		private string toolTip, labelToolTip, legendToolTip, legendText;
		private string Inherited(string own, Func<Series, string> ofSeries)
		{
			return own ?? (!(this is Series) && series != null ? ofSeries(series) : "");
		}
		public string ToolTip { get { return Inherited(toolTip, s => s.ToolTip); } set { toolTip = value; } }
		public string LabelToolTip { get { return Inherited(labelToolTip, s => s.LabelToolTip); } set { labelToolTip = value; } }
		public string LegendToolTip { get { return Inherited(legendToolTip, s => s.LegendToolTip); } set { legendToolTip = value; } }
		public string LegendText { get { return legendText ?? ""; } set { legendText = value; } }

		/// <summary>Custom attributes as "Name=Value, Name=Value".</summary>
		public string CustomAttributes
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach (DictionaryEntry de in attributes)
				{
					if (sb.Length > 0) sb.Append(", ");
					sb.Append(de.Key).Append('=').Append(de.Value);
				}
				return sb.ToString();
			}
			set
			{
				attributes.Clear();
				foreach (string pair in (value ?? "").Split(','))
				{
					int eq = pair.IndexOf('=');
					if (eq > 0)
						attributes[pair.Substring(0, eq).Trim()] = pair.Substring(eq + 1).Trim();
				}
			}
		}

		public string this[string name]
		{
			get { return (string)attributes[name]; }
			set { attributes[name] = value; }
		}

		public bool IsAttributeSet(string name) { return attributes.ContainsKey(name); }

		public void DeleteAttribute(string name) { attributes.Remove(name); }

		/// <summary>Replaces #VALY, #VALX, #SERIESNAME, #SER, #INDEX, #LEGENDTEXT, #PERCENT and #TOTAL
		/// (with an optional format such as #VALY{N2}).</summary>
		public virtual string ReplaceKeywords(string text)
		{
			// Only the keywords named above are replaced in this stub. The library also knows
			// others, such as #AVG, #MIN, #MAX, #FIRST, #LAST and #VALY2, and these are left in
			// the text unchanged here.
			if (string.IsNullOrEmpty(text) || text.IndexOf('#') < 0)
				return text ?? "";
			Series ser = this as Series ?? series;
			DataPoint point = this as DataPoint;
			double total = 0;
			if (ser != null)
				foreach (DataPoint p in ser.Points) total += p.YValue;
			text = Keyword(text, "#SERIESNAME", ser != null ? ser.Name : "");
			text = Keyword(text, "#SER", ser != null ? ser.Name : "");
			text = Keyword(text, "#LEGENDTEXT", ser != null ? (ser.LegendText.Length > 0 ? ser.LegendText : ser.Name) : "");
			text = Keyword(text, "#TOTAL", total);
			if (point != null)
			{
				text = Keyword(text, "#INDEX", ser != null ? ser.Points.IndexOf(point) : 0);
				text = Keyword(text, "#PERCENT", total != 0 ? point.YValue / total : 0, "P1");
				text = Keyword(text, "#VALY", point.YValue);
				text = Keyword(text, "#VALX", point.XValue);
			}
			return text;
		}

		static string Keyword(string text, string keyword, object value, string defaultFormat = null)
		{
			int at;
			while ((at = text.IndexOf(keyword, StringComparison.Ordinal)) >= 0)
			{
				int end = at + keyword.Length;
				string format = defaultFormat;
				if (end < text.Length && text[end] == '{')
				{
					int close = text.IndexOf('}', end);
					if (close > end)
					{
						format = text.Substring(end + 1, close - end - 1);
						end = close + 1;
					}
				}
				string s = value is IFormattable f ? f.ToString(format, CultureInfo.CurrentCulture) : Convert.ToString(value);
				text = text.Substring(0, at) + s + text.Substring(end);
			}
			return text;
		}
	}

	public class DataPoint : DataPointAttributes
	{
		public DataPoint() { }
		public DataPoint(double x, double y) { XValue = x; YValues = new[] { y }; }

		public double XValue { get; set; }
		public double[] YValues { get; set; } = new double[] { 0 };
		public bool Empty { get; set; }
		internal double YValue { get { return YValues.Length > 0 ? YValues[0] : 0; } }
	}

	public class SmartLabelsStyle
	{
		public bool Enabled { get; set; }
	}

	public class Series : DataPointAttributes
	{
		internal Chart chart;
		internal ServiceContainer serviceContainer;
		private SeriesChartType type = SeriesChartType.Column;

		public Series() : this("") { }

		public Series(string name)
		{
			Name = name;
			Points = new DataPointCollection(this);
			base.series = this;
		}

		public string Name { get; set; }
		public DataPointCollection Points { get; private set; }
		public string ChartArea { get; set; } = "Default";
		public string Legend { get; set; } = "Default";
		public bool Enabled { get; set; } = true;
		public bool ShowInLegend { get; set; } = true;
		public int ShadowOffset { get; set; }
		public Color ShadowColor { get; set; } = Color.FromArgb(128, 0, 0, 0);
		public SmartLabelsStyle SmartLabels { get; } = new SmartLabelsStyle();
		public ChartValueTypes XValueType { get; set; } = ChartValueTypes.Auto;

		/// <summary>Chart type as an enumeration.</summary>
		public SeriesChartType Type
		{
			get { return type; }
			set { type = value; chart?.Invalidate(); }
		}

		/// <summary>Chart type by name ("Line", "100%StackedColumn", ...).</summary>
		public string ChartType
		{
			get { return TypeName(type); }
			set { type = ParseType(value); chart?.Invalidate(); }
		}

		internal static string TypeName(SeriesChartType t)
		{
			string s = t.ToString();
			return s.EndsWith("100") ? "100%" + s.Substring(0, s.Length - 3) : s;
		}

		internal static SeriesChartType ParseType(string name)
		{
			if (name != null && name.StartsWith("100%"))
				name = name.Substring(4) + "100";
			return (SeriesChartType)Enum.Parse(typeof(SeriesChartType), name, true);
		}

		public bool IsFastChartType()
		{
			return type == SeriesChartType.FastLine || type == SeriesChartType.FastPoint;
		}

		public override string ToString() { return Name; }
	}

	public class ChartArea3DStyle
	{
		internal ChartArea area;
		public bool Enable3D { get; set; }
		public bool Clustered { get; set; }
		public bool RightAngleAxes { get; set; } = true;
		public int XAngle { get; set; } = 30;
		public int YAngle { get; set; } = 30;
		public int Perspective { get; set; }
		public int PointDepth { get; set; } = 100;
		public int PointGapDepth { get; set; } = 100;
		public int WallWidth { get; set; } = 7;
		public LightStyle Light { get; set; } = LightStyle.Simplistic;
	}

	public class ChartArea
	{
		internal Chart chart;
		/// <summary>Plot rectangle in pixels from the last paint.</summary>
		internal RectangleF plotRectangle;

		public ChartArea()
		{
			AxisX = new Axis(this, AxisName.X);
			AxisY = new Axis(this, AxisName.Y);
			AxisX2 = new Axis(this, AxisName.X2) { Enabled = AxisEnabled.False };
			AxisY2 = new Axis(this, AxisName.Y2) { Enabled = AxisEnabled.False };
			Area3DStyle = new ChartArea3DStyle { area = this };
		}

		public string Name { get; set; }
		public Axis AxisX { get; private set; }
		public Axis AxisY { get; private set; }
		public Axis AxisX2 { get; private set; }
		public Axis AxisY2 { get; private set; }
		public Axis[] Axes { get { return new[] { AxisX, AxisY, AxisX2, AxisY2 }; } }
		public ChartArea3DStyle Area3DStyle { get; private set; }
		public Color BackColor { get; set; } = Color.White;
		public Color BackGradientEndColor { get; set; } = Color.Empty;
		public GradientType BackGradientType { get; set; } = GradientType.None;
		public ChartHatchStyle BackHatchStyle { get; set; } = ChartHatchStyle.None;
		public Color BorderColor { get; set; } = Color.Black;
		public ChartDashStyle BorderStyle { get; set; } = ChartDashStyle.NotSet;
		public int BorderWidth { get; set; } = 1;
		public int ShadowOffset { get; set; }
		public ElementPosition Position { get; } = new ElementPosition();
		public bool Visible { get; set; } = true;

		internal CommonElements Common { get { return chart?.chartPicture.common; } }

		public override string ToString() { return Name; }
	}

	public class Grid
	{
		internal Axis axis;
		internal bool major;
		public bool Enabled { get; set; } = true;
		public double Interval { get; set; }
		public double IntervalOffset { get; set; }
		public DateTimeIntervalType IntervalType { get; set; } = DateTimeIntervalType.Auto;
		public DateTimeIntervalType IntervalOffsetType { get; set; } = DateTimeIntervalType.Auto;
		public Color LineColor { get; set; } = Color.Black;
		public ChartDashStyle LineStyle { get; set; } = ChartDashStyle.Solid;
		public int LineWidth { get; set; } = 1;
	}

	public class TickMark : Grid
	{
		public float Size { get; set; } = 1f;
	}

	public class Label
	{
		internal Axis axis;
		public bool Enabled { get; set; } = true;
		public double Interval { get; set; }
		public double IntervalOffset { get; set; }
		public DateTimeIntervalType IntervalType { get; set; } = DateTimeIntervalType.Auto;
		public DateTimeIntervalType IntervalOffsetType { get; set; } = DateTimeIntervalType.Auto;
		public string Format { get; set; } = "";
		public Font Font { get; set; } = new Font(ChartPicture.GetDefaultFontFamilyName(), 8f);
		public Color FontColor { get; set; } = Color.Black;
	}

	public class StripLine
	{
		internal Axis axis;
		public double IntervalOffset { get; set; }
		public double StripWidth { get; set; }
		public Color BackColor { get; set; } = Color.LightGray;
		public string ToolTip { get; set; } = "";
		public Axis GetAxis() { return axis; }
	}

	public class CustomLabel
	{
		internal Axis axis;
		public double From { get; set; }
		public double To { get; set; }
		public string Text { get; set; } = "";
		public string ToolTip { get; set; } = "";
	}

	public class AxisScrollBar
	{
		internal Axis axis;
	}

	public class Axis
	{
		internal ChartArea chartArea;
		internal AxisName axisType;
		/// <summary>Scale from the last paint.</summary>
		internal double minimum, maximum, interval;

		internal Axis(ChartArea area, AxisName name)
		{
			chartArea = area;
			axisType = name;
			MajorGrid = new Grid { axis = this, major = true, LineColor = Color.Silver };
			MinorGrid = new Grid { axis = this, Enabled = false, LineColor = Color.Gainsboro };
			MajorTickMark = new TickMark { axis = this, major = true };
			MinorTickMark = new TickMark { axis = this, Enabled = false };
			LabelStyle = new Label { axis = this };
			CustomLabels = new CustomLabelsCollection(this);
			StripLines = new StripLinesCollection(this);
			ScrollBar = new AxisScrollBar { axis = this };
		}

		public AxisName Type { get { return axisType; } }
		public AxisEnabled Enabled { get; set; } = AxisEnabled.Auto;
		public Grid MajorGrid { get; private set; }
		public Grid MinorGrid { get; private set; }
		public TickMark MajorTickMark { get; private set; }
		public TickMark MinorTickMark { get; private set; }
		public Label LabelStyle { get; private set; }
		public CustomLabelsCollection CustomLabels { get; private set; }
		public StripLinesCollection StripLines { get; private set; }
		public AxisScrollBar ScrollBar { get; private set; }
		public string Title { get; set; } = "";
		public Font TitleFont { get; set; } = new Font(ChartPicture.GetDefaultFontFamilyName(), 8f, FontStyle.Bold);
		public Color TitleColor { get; set; } = Color.Black;
		public Color LineColor { get; set; } = Color.Black;
		public int LineWidth { get; set; } = 1;
		public ChartDashStyle LineStyle { get; set; } = ChartDashStyle.Solid;
		public bool Interlaced { get; set; }
		public Color InterlacedColor { get; set; } = Color.FromArgb(240, 240, 240);
		public bool Reverse { get; set; }
		public bool Margin { get; set; } = true;
		public double Minimum { get; set; } = double.NaN;
		public double Maximum { get; set; } = double.NaN;
		public bool LabelsAutoFit { get; set; } = true;

		/// <summary>Interval type the axis works in: Number for plain values, else the date unit.</summary>
		internal DateTimeIntervalType InternalIntervalType
		{
			get { return GetAxisValuesType() == ChartValueTypes.Double ? DateTimeIntervalType.Number : DateTimeIntervalType.Days; }
		}

		internal CommonElements Common { get { return chartArea?.Common; } }

		/// <summary>The value type of the series plotted on this axis.</summary>
		internal ChartValueTypes GetAxisValuesType()
		{
			Chart chart = chartArea?.chart;
			// Only X axes look at a series value type here. Y axes always report Double, because
			// this stub's Series has no YValueType, unlike the library's Series, which has one.
			if (chart != null && (axisType == AxisName.X || axisType == AxisName.X2))
				foreach (Series s in chart.Series)
					if (s.ChartArea == chartArea.Name && s.XValueType != ChartValueTypes.Auto)
						return s.XValueType;
			return ChartValueTypes.Double;
		}

		internal DateTimeIntervalType GetAxisIntervalType()
		{
			return LabelStyle.IntervalType == DateTimeIntervalType.Auto ? InternalIntervalType : LabelStyle.IntervalType;
		}

		public override string ToString() { return axisType.ToString(); }
	}

	public class Legend
	{
		internal Chart chart;
		internal RectangleF lastRectangle;

		public Legend() : this("") { }
		public Legend(string name)
		{
			Name = name;
			CustomItems = new LegendItemsCollection(this);
		}

		public string Name { get; set; }
		public bool Enabled { get; set; } = true;
		public LegendDocking Docking { get; set; } = LegendDocking.Right;
		public StringAlignment Alignment { get; set; } = StringAlignment.Near;
		public LegendStyle LegendStyle { get; set; } = LegendStyle.Table;
		public string DockToChartArea { get; set; } = "NotSet";
		public bool DockInsideChartArea { get; set; } = true;
		public ElementPosition Position { get; } = new ElementPosition();
		public Color BackColor { get; set; } = Color.Empty;
		public Color BorderColor { get; set; } = Color.Empty;
		public int BorderWidth { get; set; } = 1;
		public ChartDashStyle BorderStyle { get; set; } = ChartDashStyle.Solid;
		public Color ShadowColor { get; set; } = Color.FromArgb(128, 0, 0, 0);
		public int ShadowOffset { get; set; }
		public Font Font { get; set; } = new Font(ChartPicture.GetDefaultFontFamilyName(), 8f);
		public Color FontColor { get; set; } = Color.Black;
		public bool AutoFitText { get; set; } = true;
		public string Title { get; set; } = "";
		public LegendItemsCollection CustomItems { get; private set; }

		internal CommonElements Common { get { return chart?.chartPicture.common; } }

		public override string ToString() { return Name; }
	}

	public class LegendItem
	{
		internal CommonElements common;
		internal Color markerColor = Color.Empty;
		internal Color markerBorderColor = Color.Empty;
		internal int markerSize = 5;
		internal Series series;

		public string Name { get; set; } = "";
		public Color Color { get; set; } = Color.Empty;
		public string ToolTip { get; set; } = "";
		/// <summary>Index of the data point the item stands for, -1 for a whole series.</summary>
		public int SeriesPointIndex { get; set; } = -1;
		public string SeriesName { get { return series != null ? series.Name : ""; } }
	}

	public class Title
	{
		internal Chart chart;
		internal RectangleF lastRectangle;

		public Title() : this("") { }
		public Title(string text) { Text = text; }

		public string Name { get; set; } = "";
		public string Text { get; set; }
		public string ToolTip { get; set; } = "";
		public Font Font { get; set; } = new Font(ChartPicture.GetDefaultFontFamilyName(), 10f, FontStyle.Bold);
		public Color Color { get; set; } = Color.Black;
		public Color BackColor { get; set; } = Color.Empty;
		public Docking Docking { get; set; } = Docking.Top;
		public bool Visible { get; set; } = true;
		public Chart Chart { get { return chart; } }

		public override string ToString() { return Text; }
	}

	public enum Docking { Top, Right, Bottom, Left }

	/// <summary>Base of the annotations: a box in relative coordinates (0-100) of the chart.</summary>
	public class Annotation
	{
		internal Chart chart;
		internal RectangleF lastRectangle;

		public string Name { get; set; } = "";
		public double X { get; set; } = 10;
		public double Y { get; set; } = 10;
		public double Width { get; set; } = 20;
		public double Height { get; set; } = 10;
		public bool Visible { get; set; } = true;
		public Color LineColor { get; set; } = Color.Black;
		public int LineWidth { get; set; } = 1;
		public ChartDashStyle LineStyle { get; set; } = ChartDashStyle.Solid;
		public Color BackColor { get; set; } = Color.Empty;
		public Color TextColor { get; set; } = Color.Black;
		public Font TextFont { get; set; } = new Font(ChartPicture.GetDefaultFontFamilyName(), 8f);
		public string ToolTip { get; set; } = "";
		public bool AllowMoving { get; set; }
		public bool AllowResizing { get; set; }
		public bool AllowSelecting { get; set; }
		public bool AllowTextEditing { get; set; }
		public Chart Chart { get { return chart; } }

		public virtual string ReplaceKeywords(string text) { return text ?? ""; }

		internal virtual void Paint(ChartGraphics graph, RectangleF abs)
		{
			using (Pen pen = graph.CreatePen(LineColor, LineWidth, LineStyle))
				graph.Graphics.DrawRectangle(pen, abs.X, abs.Y, abs.Width, abs.Height);
		}
	}

	public class TextAnnotation : Annotation
	{
		public string Text { get; set; } = "";

		internal override void Paint(ChartGraphics graph, RectangleF abs)
		{
			if (!BackColor.IsEmpty)
				using (Brush b = new SolidBrush(BackColor))
					graph.Graphics.FillRectangle(b, abs);
			using (Brush b = new SolidBrush(TextColor))
				graph.Graphics.DrawString(ReplaceKeywords(Text), TextFont, b, abs);
		}
	}

	public class CalloutAnnotation : TextAnnotation
	{
		/// <summary>
		/// This stub draws a callout as a filled rectangle with a border and its text, using light
		/// yellow when BackColor is empty. It has none of the library's callout styles and no
		/// anchor line.
		/// </summary>
		internal override void Paint(ChartGraphics graph, RectangleF abs)
		{
			using (Brush b = new SolidBrush(BackColor.IsEmpty ? Color.LightYellow : BackColor))
				graph.Graphics.FillRectangle(b, abs);
			using (Pen pen = graph.CreatePen(LineColor, LineWidth, LineStyle))
				graph.Graphics.DrawRectangle(pen, abs.X, abs.Y, abs.Width, abs.Height);
			base.Paint(graph, abs);
		}
	}

	public class LineAnnotation : Annotation
	{
		internal override void Paint(ChartGraphics graph, RectangleF abs)
		{
			using (Pen pen = graph.CreatePen(LineColor, LineWidth, LineStyle))
				graph.Graphics.DrawLine(pen, abs.Left, abs.Top, abs.Right, abs.Bottom);
		}
	}
}
