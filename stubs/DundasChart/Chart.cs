// Stand-in for the chart library's Chart control. The library's core could not be had; this
// replacement owns the chart model and the ChartUI (toolbar, context menu, commands), paints the
// chart picture into a paint buffer, forwards mouse and key events to the UI and hit-tests.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace Dundas.Charting.WinControl
{
	public delegate void CommandFiringEventHandler(object sender, CommandFiringArgs e);
	public delegate void CommandFiredEventHandler(object sender, CommandFiredArgs e);
	public delegate void ToolTipEventHandler(object sender, ToolTipEventArgs e);

	[DesignerSerializer(typeof(Design.WinChartDesignerSerializer), typeof(CodeDomSerializer))]
	[ProvideProperty("Command", typeof(Component))]
	public class Chart : Control, ISupportInitialize, IExtenderProvider
	{
		[ThreadStatic]
		internal static ITypeDescriptorContext controlCurrentContext;

		internal ChartImage chartPicture;
		internal ServiceContainer serviceContainer = new ServiceContainer();
		internal Bitmap paintBufferBitmap;
		internal Graphics paintBufferBitmapGraphics;
		internal bool paintTopLevelElementOnly;
		internal bool serializing;
		internal Cursor defaultCursor = Cursors.Default;
		private readonly Selection selection = new Selection();
		private ChartSerializer serializer;

		public Chart()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			BackColor = Color.White;
			Series = new SeriesCollection(this);
			ChartAreas = new ChartAreaCollection(this);
			Legends = new LegendCollection(this);
			Titles = new TitleCollection(this);
			Annotations = new AnnotationCollection(this);
			BorderSkin = new BorderSkinAttributes { ownerElement = this, serviceContainer = serviceContainer };
			chartPicture = new ChartImage(this) { Width = Width, Height = Height };
			serviceContainer.AddService(typeof(Chart), this);
			serviceContainer.AddService(typeof(ChartImage), chartPicture);
			serviceContainer.AddService(typeof(ImageLoader), chartPicture.common.ImageLoader);
			// The picture must know its UI before the UI is given the picture: the toolbar and the
			// commands reach the UI through the picture while they initialize.
			UI = new ChartUI();
			chartPicture.chartUI = UI;
			UI.Chart = chartPicture;
			selection.Initialize(this);
		}

		#region Model

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public SeriesCollection Series { get; private set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ChartAreaCollection ChartAreas { get; private set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LegendCollection Legends { get; private set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TitleCollection Titles { get; private set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AnnotationCollection Annotations { get; private set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BorderSkinAttributes BorderSkin { get; private set; }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ChartUI UI { get; private set; }

		/// <summary>The first legend (created on first use).</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Legend Legend
		{
			get
			{
				if (Legends.Count == 0)
					Legends.Add(new Legend("Default"));
				return Legends[0];
			}
		}

		private ChartColorPalette palette = ChartColorPalette.Dundas;
		[DefaultValue(ChartColorPalette.Dundas)]
		public ChartColorPalette Palette { get { return palette; } set { palette = value; Invalidate(); } }

		private GradientType backGradientType = GradientType.None;
		[DefaultValue(GradientType.None)]
		public GradientType BackGradientType { get { return backGradientType; } set { backGradientType = value; Invalidate(); } }

		private Color backGradientEndColor = Color.Empty;
		[DefaultValue(typeof(Color), "")]
		public Color BackGradientEndColor { get { return backGradientEndColor; } set { backGradientEndColor = value; Invalidate(); } }

		private ChartHatchStyle backHatchStyle = ChartHatchStyle.None;
		[DefaultValue(ChartHatchStyle.None)]
		public ChartHatchStyle BackHatchStyle { get { return backHatchStyle; } set { backHatchStyle = value; Invalidate(); } }

		/// <summary>
		/// The back image is only stored in this stub: the picture always passes an empty image
		/// name when it fills the background, so BackImage is never drawn and setting it does not
		/// repaint, unlike the library, which paints it behind the chart.
		/// </summary>
		[DefaultValue("")]
		public string BackImage { get; set; } = "";

		private Color borderLineColor = Color.White;
		[DefaultValue(typeof(Color), "White")]
		public Color BorderLineColor { get { return borderLineColor; } set { borderLineColor = value; Invalidate(); } }

		private ChartDashStyle borderLineStyle = ChartDashStyle.NotSet;
		[DefaultValue(ChartDashStyle.NotSet)]
		public ChartDashStyle BorderLineStyle { get { return borderLineStyle; } set { borderLineStyle = value; Invalidate(); } }

		private int borderLineWidth = 1;
		[DefaultValue(1)]
		public int BorderLineWidth { get { return borderLineWidth; } set { borderLineWidth = value; Invalidate(); } }

		private AntiAliasing antiAliasing = AntiAliasing.All;
		[DefaultValue(AntiAliasing.All)]
		public AntiAliasing AntiAliasing { get { return antiAliasing; } set { antiAliasing = value; Invalidate(); } }

		[DefaultValue(typeof(Color), "White")]
		public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; } }

		[DefaultValue(null)]
		public object DataSource { get; set; }

		/// <summary>Saves, loads and resets the chart's properties.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChartSerializer Serializer
		{
			get
			{
				if (serializer == null)
					serializer = new ChartSerializer(this);
				return serializer;
			}
		}

		public override Cursor Cursor
		{
			get { return base.Cursor; }
			set
			{
				base.Cursor = value;
				defaultCursor = value;
			}
		}

		#endregion

		#region Events

		public event CommandFiringEventHandler CommandFiring;
		public event CommandFiredEventHandler CommandFired;
		public event ToolTipEventHandler GetToolTipText;
		public event EventHandler ToolbarMoved;

		internal void OnCommandFiring(CommandFiringArgs e) { CommandFiring?.Invoke(this, e); }
		internal void OnCommandFired(CommandFiredArgs e) { CommandFired?.Invoke(this, e); Invalidate(); }
		internal void OnGetToolTipText(ToolTipEventArgs e) { GetToolTipText?.Invoke(this, e); }
		internal bool IsToolTipEventUsed() { return GetToolTipText != null; }
		internal void OnToolbarMouseMoved() { ToolbarMoved?.Invoke(this, EventArgs.Empty); }
		internal bool IsDesignMode() { return DesignMode; }

		#endregion

		#region Hit testing

		public HitTestResult HitTest(int x, int y) { return selection.HitTest(x, y); }
		public HitTestResult HitTest(int x, int y, ChartElementType requestedElement) { return selection.HitTest(x, y, requestedElement); }

		#endregion

		#region Painting

		protected override void OnPaint(PaintEventArgs e)
		{
			if (Width <= 1 || Height <= 1)
				return;
			if (paintBufferBitmap == null || paintBufferBitmap.Width != Width || paintBufferBitmap.Height != Height)
			{
				paintBufferBitmapGraphics?.Dispose();
				paintBufferBitmap?.Dispose();
				paintBufferBitmap = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
				paintBufferBitmapGraphics = Graphics.FromImage(paintBufferBitmap);
			}
			chartPicture.Width = Width;
			chartPicture.Height = Height;
			chartPicture.Paint(paintBufferBitmapGraphics, paintTopLevelElementOnly);
			e.Graphics.DrawImageUnscaled(paintBufferBitmap, 0, 0);
			base.OnPaint(e);
		}

		protected override void OnPaintBackground(PaintEventArgs pevent) { }

		protected override void OnResize(EventArgs e)
		{
			chartPicture.Width = Width;
			chartPicture.Height = Height;
			base.OnResize(e);
			Invalidate();
		}

		/// <summary>Writes the chart (without the toolbar) as an image.</summary>
		public void SaveAsImage(Stream stream, ImageFormat format)
		{
			chartPicture.Width = Math.Max(1, Width);
			chartPicture.Height = Math.Max(1, Height);
			using (Bitmap bmp = chartPicture.GetImage())
				bmp.Save(stream, format);
			Invalidate();
		}

		public void SaveAsImage(string fileName, ImageFormat format)
		{
			using (FileStream fs = File.Create(fileName))
				SaveAsImage(fs, format);
		}

		/// <summary>Draws the chart (without the toolbar) for printing.</summary>
		internal void PrintPaint(Graphics g, Rectangle bounds)
		{
			chartPicture.isPrinting = true;
			try
			{
				using (Bitmap bmp = chartPicture.GetImage())
					g.DrawImage(bmp, bounds);
			}
			finally
			{
				chartPicture.isPrinting = false;
			}
		}

		#endregion

		#region Mouse and keys

		protected override void OnMouseDown(MouseEventArgs e)
		{
			bool handled = false;
			UI.Toolbar.OnMouseDown(this, e, ref handled);
			if (!handled)
				base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			UI.Toolbar.OnMouseUp(this, e);
			base.OnMouseUp(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			selection.Selection_MouseMove(this, e);
			UI.Toolbar.OnMouseMove(this, e);
			base.OnMouseMove(e);
		}

		/// <summary>Mouse events redirected from the toolbar control.</summary>
		internal void OnChartMouseDown(MouseEventArgs e) { OnMouseDown(e); }
		internal void OnChartMouseUp(MouseEventArgs e) { OnMouseUp(e); }
		internal void OnChartMouseMove(MouseEventArgs e) { OnMouseMove(e); }

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (UI.ProcessCmdKey(keyData))
				return true;
			return base.ProcessCmdKey(ref msg, keyData);
		}

		#endregion

		#region Commands of external controls (extender property "Command")

		/// <summary>Buttons, tool bar buttons and menu items can run chart commands.</summary>
		public bool CanExtend(object extendee) { return UI.CanExtend(extendee); }

		public CommandUI GetCommand(Component control) { return UI.GetCommand(control); }

		/// <summary>Binds the control to the command named in p (unbinds it for null or "").</summary>
		public void SetCommand(Component control, CommandUI p) { UI.SetCommand(control, p); }

		public bool ShouldSerializeCommand(Component control) { return UI.ShouldSerializeCommand(control); }

		public void ResetCommand(Component control) { UI.ResetCommand(control); }

		#endregion

		#region Invalidation, initialization

		public new void Invalidate()
		{
			selection.enabledChecked = false;
			chartPicture.common.HotRegionsList.Clear();
			if (UI != null && UI.initialized)
				UI.OnChartInvalidated();
			base.Invalidate();
		}

		public void BeginInit() { UI.BeginInit(); }

		public void EndInit()
		{
			UI.EndInit();
			// The toolbar skips building its buttons while the chart initializes.
			if (UI.Toolbar.Enabled)
				UI.Toolbar.ShowToolBar();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				selection.Dispose();
				UI.Dispose();
				paintBufferBitmapGraphics?.Dispose();
				paintBufferBitmap?.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
