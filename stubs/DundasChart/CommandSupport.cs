// Stand-in for the command-system pieces of the chart library's UI layer that part 020 uses but
// does not hold: the command element interface, command UI item collection, command results and
// firing arguments, the mouse marker interface, the context object information, the property tag
// names, and the cool bar/menu helpers. Written from their callers in 020.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dundas.Charting.WinControl
{
	/// <summary>An element of the command UI tree: its parent and the chart it belongs to.</summary>
	internal interface ICommandElement
	{
		ICommandElement Parent { get; set; }
		ChartPicture Chart { get; set; }
	}

	/// <summary>Marks command executors that wait for a mouse click on the chart before running.</summary>
	internal interface ICommandNeedMouse
	{
	}

	/// <summary>Collection of command UI items (toolbar buttons, context menu entries).</summary>
	public class CommandUIItemCollection : CommandElementCollection
	{
		internal CommandUIItemCollection(ICommandElement parent) : base(parent) { }

		public CommandUIItem this[int index]
		{
			get { return (CommandUIItem)List[index]; }
			set { List[index] = value; }
		}

		public int Add(CommandUIItem item) { return List.Add(item); }
		public void Insert(int index, CommandUIItem item) { List.Insert(index, item); }
		public void Remove(CommandUIItem item) { List.Remove(item); }
		public int IndexOf(CommandUIItem item) { return List.IndexOf(item); }
		public bool Contains(CommandUIItem item) { return List.Contains(item); }
	}

	/// <summary>Outcome of a command executor.</summary>
	internal class CommandResult
	{
		internal CommandResult() : this(true, string.Empty) { }

		internal CommandResult(bool success, string reason)
		{
			IsSuccess = success;
			Reason = reason ?? string.Empty;
		}

		internal bool IsSuccess { get; private set; }
		internal bool IsFailed { get { return !IsSuccess; } }
		internal string Reason { get; private set; }
	}

	/// <summary>Arguments of the Chart.CommandFiring event; a handler may change the context or abort.</summary>
	public class CommandFiringArgs : EventArgs
	{
		internal bool aborted;

		internal CommandFiringArgs(Command command, object context)
		{
			Command = command;
			Context = context;
		}

		public Command Command { get; private set; }
		public object Context { get; set; }
		public bool Abort { get { return aborted; } set { aborted = value; } }
	}

	/// <summary>Arguments of the Chart.CommandFired event.</summary>
	public class CommandFiredArgs : EventArgs
	{
		internal CommandFiredArgs(Command command) { Command = command; }
		public Command Command { get; private set; }
	}

	/// <summary>Property names the property pages read and write by name.</summary>
	internal static class Constants
	{
		internal const string TagBackColor = "BackColor";
		internal const string TagBackGradientEndColor = "BackGradientEndColor";
		internal const string TagBackGradientType = "BackGradientType";
		internal const string TagBackHatchStyle = "BackHatchStyle";
		internal const string TagColor = "Color";
		internal const string TagBorderColor = "BorderColor";
		internal const string TagBorderWidth = "BorderWidth";
		internal const string TagBorderDashStyle = "BorderStyle";
		internal const string TagLineColor = "LineColor";
		internal const string TagLineWidth = "LineWidth";
		internal const string TagLineDashStyle = "LineStyle";
		// The chart's own border line.
		internal const string TagDBorderColor = "BorderLineColor";
		internal const string TagDBorderWidth = "BorderLineWidth";
		internal const string TagDBorderType = "BorderLineStyle";
		internal const string TagFont = "Font";
		internal const string TagFontColor = "FontColor";
		internal const string TagForeColor = "ForeColor";
		internal const string TagLabelFont = "LabelStyle.Font";
		internal const string TagIsFontAutoFit = "LabelsAutoFit";
		internal const string TagIsValueFontAutoFit = "AutoFitText";
	}

	/// <summary>What a command context (hit-test result or chart element) stands for.</summary>
	internal class ObjectInfo
	{
		private object contextObject;
		private object contextObjectNoLabel;

		private ObjectInfo() { }

		internal object InspectedObject { get; private set; }
		internal ContextElementType ElementType { get; private set; }
		internal Series Series { get; private set; }

		internal object GetContextObject() { return contextObject; }
		internal object GetContextObjectNoLabel() { return contextObjectNoLabel; }

		/// <summary>True when the element is one of the given types (Any accepts every element,
		/// including the chart background).</summary>
		internal bool IsAplicable(ContextElementType types)
		{
			if (types == ContextElementType.Any)
				return true;
			return (types & ElementType) != 0;
		}

		internal static ObjectInfo Get(object o, Chart chart)
		{
			ObjectInfo info = new ObjectInfo { InspectedObject = o, ElementType = ContextElementType.None };
			object target = o;
			if (o is HitTestResult hit)
			{
				switch (hit.ChartElementType)
				{
					case ChartElementType.DataPoint:
					case ChartElementType.DataPointLabel:
						target = hit.Series;
						break;
					case ChartElementType.LegendItem:
						target = hit.Series != null ? (object)hit.Series : FindLegend(chart, hit.Object as LegendItem);
						break;
					case ChartElementType.LegendArea:
					case ChartElementType.LegendTitle:
					case ChartElementType.LegendHeader:
					case ChartElementType.Title:
					case ChartElementType.Annotation:
						target = hit.Object;
						break;
					case ChartElementType.PlottingArea:
						target = hit.ChartArea;
						break;
					case ChartElementType.AxisLabels:
					case ChartElementType.AxisLabelImage:
						// Plain labels carry their axis as the hit object, custom labels their own.
						Axis labelAxis = hit.Axis ?? hit.Object as Axis ?? (hit.Object as CustomLabel)?.axis;
						if (labelAxis != null)
						{
							info.ElementType = ContextElementType.AxisLabel;
							info.contextObject = labelAxis.LabelStyle;
							info.contextObjectNoLabel = labelAxis;
							return info;
						}
						target = null;
						break;
					case ChartElementType.Axis:
					case ChartElementType.AxisTitle:
					case ChartElementType.GridLines:
					case ChartElementType.TickMarks:
					case ChartElementType.StripLines:
						target = hit.Axis;
						break;
					default:
						target = null;
						break;
				}
			}
			if (target is DataPoint point)
				target = point.series;
			if (target is Grid grid)
				target = grid.axis;
			if (target is Label label)
			{
				info.ElementType = ContextElementType.AxisLabel;
				info.contextObject = label;
				info.contextObjectNoLabel = label.axis;
				return info;
			}

			if (target is Series series)
			{
				info.ElementType = ContextElementType.Series;
				info.Series = series;
			}
			else if (target is ChartArea)
				info.ElementType = ContextElementType.ChartArea;
			else if (target is Legend)
				info.ElementType = ContextElementType.Legend;
			else if (target is Title)
				info.ElementType = ContextElementType.Title;
			else if (target is Axis)
				info.ElementType = ContextElementType.Axis;
			else if (target is Annotation)
				info.ElementType = ContextElementType.Annotation;
			else
				target = chart;
			info.contextObject = target;
			info.contextObjectNoLabel = target;
			return info;
		}

		private static Legend FindLegend(Chart chart, LegendItem item)
		{
			if (chart != null && item != null)
				foreach (Legend legend in chart.Legends)
					if (legend.CustomItems.Contains(item))
						return legend;
			return null;
		}
	}

	/// <summary>Colour dialog with an alpha (transparency) setting.</summary>
	internal class TranslucentColorPicker
	{
		internal Color color = Color.Empty;

		internal DialogResult ShowDialog(IWin32Window owner)
		{
			using (Form form = new Form())
			using (ColorDialog dialog = new ColorDialog { FullOpen = true })
			{
				dialog.Color = color.IsEmpty ? Color.White : Color.FromArgb(255, color);
				if (dialog.ShowDialog(owner) != DialogResult.OK)
					return DialogResult.Cancel;
				int alpha = color.IsEmpty ? 255 : color.A;
				form.Text = "Transparency";
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.StartPosition = FormStartPosition.CenterParent;
				form.ClientSize = new Size(260, 90);
				form.MinimizeBox = form.MaximizeBox = false;
				System.Windows.Forms.Label text = new System.Windows.Forms.Label { Text = "Opacity (0-255):", Location = new Point(10, 14), AutoSize = true };
				NumericUpDown opacity = new NumericUpDown { Minimum = 0, Maximum = 255, Value = alpha, Location = new Point(130, 10), Width = 100 };
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(90, 50) };
				Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(175, 50) };
				form.Controls.AddRange(new Control[] { text, opacity, ok, cancel });
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				if (form.ShowDialog(owner) != DialogResult.OK)
					return DialogResult.Cancel;
				color = Color.FromArgb((int)opacity.Value, dialog.Color);
				return DialogResult.OK;
			}
		}
	}
}

namespace Dundas.Charting.WinControl.ToolBox
{
	/// <summary>Menu item drawn with the command images.</summary>
	internal class CoolMenuItem : MenuItem
	{
		public CoolMenuItem(string text) : base(text) { }
		public CoolMenuItem(string text, EventHandler onClick) : base(text, onClick) { }
	}

	/// <summary>Owner-draws attached menu items with an image from its image list.</summary>
	internal class CoolMenuOrganizer : Component
	{
		private readonly Hashtable imageIndexes = new Hashtable();

		public ImageList ImageList { get; set; }
		public Color MenuItemBackgroundColor { get; set; } = SystemColors.Menu;
		public Color SelectedBackgroundColor { get; set; } = Color.FromArgb(193, 210, 238);
		public Color SelectedFocusColor { get; set; } = Color.FromArgb(49, 106, 197);

		public void AttachMenu(MenuItem item, bool recursive)
		{
			if (!item.OwnerDraw)
			{
				item.OwnerDraw = true;
				item.MeasureItem += MeasureItem;
				item.DrawItem += DrawItem;
			}
			if (recursive)
				foreach (MenuItem child in item.MenuItems)
					AttachMenu(child, true);
		}

		public void DetachMenu(MenuItem item, bool recursive)
		{
			if (item.OwnerDraw)
			{
				item.MeasureItem -= MeasureItem;
				item.DrawItem -= DrawItem;
				item.OwnerDraw = false;
			}
			imageIndexes.Remove(item);
			if (recursive)
				foreach (MenuItem child in item.MenuItems)
					DetachMenu(child, true);
		}

		public void SetItemImageIndex(MenuItem item, int index) { imageIndexes[item] = index; }

		private void MeasureItem(object sender, MeasureItemEventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			if (item.Text == "-")
			{
				e.ItemHeight = 5;
				return;
			}
			SizeF size = e.Graphics.MeasureString(item.Text.Replace("&", ""), SystemInformation.MenuFont);
			e.ItemHeight = Math.Max(20, (int)size.Height + 4);
			e.ItemWidth = (int)size.Width + 40;
		}

		private void DrawItem(object sender, DrawItemEventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			bool selected = item.Enabled && (e.State & DrawItemState.Selected) == DrawItemState.Selected;
			using (Brush b = new SolidBrush(selected ? SelectedBackgroundColor : MenuItemBackgroundColor))
				e.Graphics.FillRectangle(b, e.Bounds);
			if (item.Text == "-")
			{
				e.Graphics.DrawLine(SystemPens.ControlDark, e.Bounds.Left + 24, e.Bounds.Top + 2, e.Bounds.Right, e.Bounds.Top + 2);
				return;
			}
			if (selected)
				using (Pen p = new Pen(SelectedFocusColor))
					e.Graphics.DrawRectangle(p, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
			object index = imageIndexes[item];
			if (item.Checked)
				ControlPaint.DrawMenuGlyph(e.Graphics, e.Bounds.X + 2, e.Bounds.Y + 2, 16, 16, MenuGlyph.Checkmark);
			else if (ImageList != null && index is int i && i >= 0 && i < ImageList.Images.Count)
				e.Graphics.DrawImage(ImageList.Images[i], e.Bounds.X + 2, e.Bounds.Y + (e.Bounds.Height - 16) / 2, 16, 16);
			using (Brush b = new SolidBrush(item.Enabled ? SystemColors.MenuText : SystemColors.GrayText))
				e.Graphics.DrawString(item.Text.Replace("&", ""), SystemInformation.MenuFont, b, e.Bounds.X + 24, e.Bounds.Y + 3);
		}
	}

	/// <summary>A separator line on a cool bar.</summary>
	internal class CoolBarSeparator : CoolBarItem
	{
		private readonly Control control = new SeparatorControl();

		public override Control Control { get { return control; } }

		public override Size RecalcSize() { return new Size(8, 22); }

		public override void ResizeContent(Size size) { control.Size = size; }

		private class SeparatorControl : Control
		{
			public SeparatorControl() { SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint, true); BackColor = Color.Transparent; }

			protected override void OnPaint(PaintEventArgs e)
			{
				int x = Width / 2;
				e.Graphics.DrawLine(SystemPens.ControlDark, x, 3, x, Height - 3);
				e.Graphics.DrawLine(SystemPens.ControlLightLight, x + 1, 3, x + 1, Height - 3);
			}
		}
	}

	/// <summary>A text box on a cool bar.</summary>
	internal class CoolBarTextBox : CoolBarItem
	{
		private readonly TextBox textBox;

		public CoolBarTextBox(int width) { textBox = new TextBox { Width = width }; }

		public override Control Control { get { return textBox; } }

		public override Size RecalcSize() { return new Size(textBox.Width + 4, textBox.Height); }

		public override void ResizeContent(Size size) { textBox.Width = size.Width - 4; }
	}

	/// <summary>A cool bar and the rectangle it is laid out in.</summary>
	internal class CoolBarRectangle
	{
		internal CoolBarRectangle(CoolBar bar, Rectangle rectangle)
		{
			CoolBar = bar;
			Rectangle = rectangle;
		}

		internal CoolBar CoolBar { get; private set; }
		internal Rectangle Rectangle { get; set; }
	}

	internal class CoolBarRectangleCollection : CollectionBase
	{
		internal CoolBarRectangle this[int index]
		{
			get { return (CoolBarRectangle)List[index]; }
			set { List[index] = value; }
		}

		internal void Insert(int index, CoolBarRectangle rect) { List.Insert(index, rect); }
		internal int Add(CoolBarRectangle rect) { return List.Add(rect); }
	}
}
