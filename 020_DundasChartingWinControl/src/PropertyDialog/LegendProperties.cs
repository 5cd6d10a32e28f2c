/*
 * A legend property page: it loads one legend's settings into check boxes and radio buttons, shows
 * each edit on a built-in preview chart, and writes only the edited groups of settings back to the
 * real legends. SetContext must run first. It stores the chart and the selected objects, then
 * fills the controls while loadingData is set, so the CheckedChanged handlers update the preview
 * without marking anything as edited. After that, each user click sets a per-group dirty flag and
 * changes chartSample. ApplyChanges() then walks the stored context, pushes the flagged groups
 * onto each selected legend and clears the flags.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Dundas.Charting.WinControl.PropertyDialog
{
	/// <summary>
	/// Property page for the chart legend settings.
	/// </summary>
	internal class LegendProperties : System.Windows.Forms.UserControl, IPropertyPageControl
	{
		/// <summary>
		/// Set by SetContext. ApplyChanges(Legend) reads its ChartAreas to find the area to dock
		/// into, and ApplyChanges() uses its Legend for Chart or null entries.
		/// </summary>
		private Chart chart;
		/// <summary>
		/// The selection passed to SetContext. ApplyChanges() enumerates it, so SetContext must
		/// have run before any apply.
		/// </summary>
		private System.Array context;
		/// <summary>
		/// True only while SetContext copies legend values into the controls. The handlers check it
		/// so that loading does not count as a user edit.
		/// </summary>
		private bool loadingData = false;
		/// <summary>
		/// Each of these four flags marks one group of controls the user touched.
		/// ApplyChanges(Legend) writes only flagged groups, so untouched settings on each selected
		/// legend keep their own values even when several legends are edited at once.
		/// </summary>
		private bool enabledChanged = false;
		private bool placeInsideAreaChanged = false;
		private bool styleChanged = false;
		private bool placementChanged = false;
		private System.Windows.Forms.CheckBox checkBoxShowLegend;
		private System.Windows.Forms.CheckBox checkBoxPlaceInsideArea;
		private System.Windows.Forms.RadioButton radioButtonColumn;
		private System.Windows.Forms.RadioButton radioButtonRow;
		private System.Windows.Forms.RadioButton radioButtonTable;
		private System.Windows.Forms.GroupBox groupBoxStyle;
		private System.Windows.Forms.RadioButton radioButtonTopLeft;
		private System.Windows.Forms.RadioButton radioButtonTop;
		private System.Windows.Forms.RadioButton radioButtonTopRight;
		private System.Windows.Forms.RadioButton radioButtonRightTop;
		private System.Windows.Forms.RadioButton radioButtonRight;
		private System.Windows.Forms.RadioButton radioButtonRightBottom;
		private System.Windows.Forms.RadioButton radioButtonBottomRight;
		private System.Windows.Forms.RadioButton radioButtonBottom;
		private System.Windows.Forms.RadioButton radioButtonBottomLeft;
		private System.Windows.Forms.RadioButton radioButtonLeftBottom;
		private System.Windows.Forms.RadioButton radioButtonLeft;
		private System.Windows.Forms.RadioButton radioButtonLeftTop;
		private System.Windows.Forms.GroupBox groupBoxPlacenent;
		private System.Windows.Forms.GroupBox groupBoxSample;
		private Dundas.Charting.WinControl.Chart chartSample;
		private System.Windows.Forms.GroupBox groupBoxGeneric;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Legend properties dialog box code

		public LegendProperties()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Apply change for the selected legend.
		/// </summary>
		/// <param name="legend">Legend to set properties for.</param>
		public void ApplyChanges(Legend legend)
		{
			// Apply check box option
			if( this.enabledChanged )
			{
				legend.Enabled = this.checkBoxShowLegend.Checked;
			}

			// Apply docking inside the chart area
			if( this.placeInsideAreaChanged )
			{
				// Turn on automatic positioning
				legend.Position.Auto = true;

				// Apply new settings
				legend.DockInsideChartArea = this.checkBoxPlaceInsideArea.Checked;
				// With no chart areas there is no name to dock to, so the legend gets "NotSet"
				// even when the box is checked.
				if( this.chart.ChartAreas.Count > 0 )
				{
					// Docks into the first chart area by name. For example, with areas "Main" and
					// "Extra" and the box checked, DockToChartArea becomes "Main".
					legend.DockToChartArea = this.checkBoxPlaceInsideArea.Checked ? this.chart.ChartAreas[0].Name : "NotSet";
				}
				else
				{
					legend.DockToChartArea = "NotSet";
				}
			}

			// Apply new style
			if( this.styleChanged )
			{
				// styleChanged is only set by a user click, so one of the three buttons is
				// normally checked here. If none is, the legend's style is left as it was.
				if( this.radioButtonColumn.Checked )
				{
					legend.LegendStyle = LegendStyle.Column;
				}
				else if( this.radioButtonRow.Checked )
				{
					legend.LegendStyle = LegendStyle.Row;
				}
				else if( this.radioButtonTable.Checked )
				{
					legend.LegendStyle = LegendStyle.Table;
				}
			}

			// Apply new placement
			if( this.placementChanged )
			{
				// Each button maps to a docking side plus an alignment along that side: Near is
				// the top or left end, Center is the middle, Far is the bottom or right end. For
				// example, RightBottom gives Right with Far. The buttons share one group box and
				// act as one exclusive choice, so the order of the checks does not change the
				// result.
				if( this.radioButtonTopLeft.Checked )
				{
					legend.Docking = LegendDocking.Top;
					legend.Alignment = StringAlignment.Near;
				}
				else if( this.radioButtonTop.Checked )
				{
					legend.Docking = LegendDocking.Top;
					legend.Alignment = StringAlignment.Center;
				}
				else if( this.radioButtonTopRight.Checked )
				{
					legend.Docking = LegendDocking.Top;
					legend.Alignment = StringAlignment.Far;
				}
				else if( this.radioButtonBottomLeft.Checked )
				{
					legend.Docking = LegendDocking.Bottom;
					legend.Alignment = StringAlignment.Near;
				}
				else if( this.radioButtonBottom.Checked )
				{
					legend.Docking = LegendDocking.Bottom;
					legend.Alignment = StringAlignment.Center;
				}
				else if( this.radioButtonBottomRight.Checked )
				{
					legend.Docking = LegendDocking.Bottom;
					legend.Alignment = StringAlignment.Far;
				}
				else if( this.radioButtonRightTop.Checked )
				{
					legend.Docking = LegendDocking.Right;
					legend.Alignment = StringAlignment.Near;
				}
				else if( this.radioButtonRight.Checked )
				{
					legend.Docking = LegendDocking.Right;
					legend.Alignment = StringAlignment.Center;
				}
				else if( this.radioButtonRightBottom.Checked )
				{
					legend.Docking = LegendDocking.Right;
					legend.Alignment = StringAlignment.Far;
				}
				else if( this.radioButtonLeftTop.Checked )
				{
					legend.Docking = LegendDocking.Left;
					legend.Alignment = StringAlignment.Near;
				}
				else if( this.radioButtonLeft.Checked )
				{
					legend.Docking = LegendDocking.Left;
					legend.Alignment = StringAlignment.Center;
				}
				else if( this.radioButtonLeftBottom.Checked )
				{
					legend.Docking = LegendDocking.Left;
					legend.Alignment = StringAlignment.Far;
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region IPropertyPageControl Members

		/// <summary>
		/// Notification function when page has been selected.
		/// </summary>
		public void PropertiesSelected(PropertyDialogForm parentForm)
		{
		}


		/// <summary>
		/// Used to determine if property control supports series context.
		/// </summary>
		static public bool IsContextSupported(Chart chart, object[] context)
		{
			// Returns true as soon as one entry is null, a Chart or a Legend. An empty array, or
			// one holding only other types, returns false.
			foreach( object obj in context )
			{
				if( obj == null || 
					obj is Chart || 
					obj is Legend )
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Sets control context.
		/// </summary>
		public void SetContext(PropertyDialogForm parentForm, Chart chart, object[] context)
		{
			this.chart = chart;
			this.context = context;
		
			// Get selected legend
			Legend legend = this.chart.Legend;
			// Only one legend's values are shown: the first Legend in the selection, or the
			// chart's Legend if the selection contains none.
			foreach( object obj in context )
			{
				// Legend object selected
				if( obj is Legend )
				{
					legend = (Legend)obj;
					break;
				}
			}

			// Load legend settings into the controls
			this.loadingData = true;

			// Set check box
			this.checkBoxShowLegend.Checked = legend.Enabled;
			// Checked only when the legend docks inside an area and names a real one. An empty
			// name or "NotSet" leaves the box unchecked. Assigning Checked raises the handlers
			// only when the value actually changes.
			this.checkBoxPlaceInsideArea.Checked = legend.DockInsideChartArea && legend.DockToChartArea.Length > 0 && legend.DockToChartArea != "NotSet";

			// Set legend style
			this.radioButtonColumn.Checked = (legend.LegendStyle == LegendStyle.Column);
			// All three buttons are assigned, so a style that is none of the three leaves every
			// style button cleared.
			this.radioButtonRow.Checked = (legend.LegendStyle == LegendStyle.Row);
			this.radioButtonTable.Checked = (legend.LegendStyle == LegendStyle.Table);

			// Set legend placement
			if( legend.Docking == LegendDocking.Top )
			{
				// If the docking side or alignment matches no case, no placement button is set and
				// the previous selection stays as it was.
				if( legend.Alignment == StringAlignment.Near )
				{
					this.radioButtonTopLeft.Checked = true;
				}
				else if( legend.Alignment == StringAlignment.Center )
				{
					this.radioButtonTop.Checked = true;
				}
				else if( legend.Alignment == StringAlignment.Far )
				{
					this.radioButtonTopRight.Checked = true;
				}
			}
			else if( legend.Docking == LegendDocking.Right )
			{
				if( legend.Alignment == StringAlignment.Near )
				{
					this.radioButtonRightTop.Checked = true;
				}
				else if( legend.Alignment == StringAlignment.Center )
				{
					this.radioButtonRight.Checked = true;
				}
				else if( legend.Alignment == StringAlignment.Far )
				{
					this.radioButtonRightBottom.Checked = true;
				}
			}
			else if( legend.Docking == LegendDocking.Bottom )
			{
				if( legend.Alignment == StringAlignment.Near )
				{
					this.radioButtonBottomLeft.Checked = true;
				}
				else if( legend.Alignment == StringAlignment.Center )
				{
					this.radioButtonBottom.Checked = true;
				}
				else if( legend.Alignment == StringAlignment.Far )
				{
					this.radioButtonBottomRight.Checked = true;
				}
			}
			else if( legend.Docking == LegendDocking.Left )
			{
				if( legend.Alignment == StringAlignment.Near )
				{
					this.radioButtonLeftTop.Checked = true;
				}
				else if( legend.Alignment == StringAlignment.Center )
				{
					this.radioButtonLeft.Checked = true;
				}
				else if( legend.Alignment == StringAlignment.Far )
				{
					this.radioButtonLeftBottom.Checked = true;
				}
			}
			// Cleared only after every control is set, so from here on every change the user makes
			// counts as an edit.
			this.loadingData = false;
		}

		/// <summary>
		/// Apply change for the selected control.
		/// </summary>
		public void ApplyChanges()
		{
			// Loop through all selected objects
			foreach( object obj in context )
			{
				// Legend object selected
				if( obj is Legend )
				{
					// A Legend entry gets the edits directly. Entries of other types are ignored.
					this.ApplyChanges((Legend)obj);
				}
				else if( obj is Chart || obj == null )
				{
					// A Chart or null entry stands for the chart's own Legend. If that Legend is
					// also listed in the selection, it receives the same values twice, with the
					// same result.
					this.ApplyChanges(chart.Legend);
				}
			}

			// Reset changed flags
			this.enabledChanged = false;
			// The flags are reset only after the loop, so every selected object receives the same
			// set of edits.
			this.placeInsideAreaChanged = false;
			this.styleChanged = false;
			this.placementChanged = false;
		}

		#endregion

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LegendProperties));
			Dundas.Charting.WinControl.ChartArea chartArea1 = new Dundas.Charting.WinControl.ChartArea();
			Dundas.Charting.WinControl.Legend legend1 = new Dundas.Charting.WinControl.Legend();
			Dundas.Charting.WinControl.Series series1 = new Dundas.Charting.WinControl.Series();
			Dundas.Charting.WinControl.Series series2 = new Dundas.Charting.WinControl.Series();
			this.checkBoxShowLegend = new System.Windows.Forms.CheckBox();
			this.radioButtonColumn = new System.Windows.Forms.RadioButton();
			this.radioButtonRow = new System.Windows.Forms.RadioButton();
			this.radioButtonTable = new System.Windows.Forms.RadioButton();
			this.checkBoxPlaceInsideArea = new System.Windows.Forms.CheckBox();
			this.groupBoxStyle = new System.Windows.Forms.GroupBox();
			this.groupBoxPlacenent = new System.Windows.Forms.GroupBox();
			this.radioButtonLeftBottom = new System.Windows.Forms.RadioButton();
			this.radioButtonLeft = new System.Windows.Forms.RadioButton();
			this.radioButtonLeftTop = new System.Windows.Forms.RadioButton();
			this.radioButtonBottomRight = new System.Windows.Forms.RadioButton();
			this.radioButtonBottom = new System.Windows.Forms.RadioButton();
			this.radioButtonBottomLeft = new System.Windows.Forms.RadioButton();
			this.radioButtonRightBottom = new System.Windows.Forms.RadioButton();
			this.radioButtonRight = new System.Windows.Forms.RadioButton();
			this.radioButtonRightTop = new System.Windows.Forms.RadioButton();
			this.radioButtonTopRight = new System.Windows.Forms.RadioButton();
			this.radioButtonTop = new System.Windows.Forms.RadioButton();
			this.radioButtonTopLeft = new System.Windows.Forms.RadioButton();
			this.groupBoxSample = new System.Windows.Forms.GroupBox();
			this.chartSample = new Dundas.Charting.WinControl.Chart();
			this.groupBoxGeneric = new System.Windows.Forms.GroupBox();
			this.groupBoxStyle.SuspendLayout();
			this.groupBoxPlacenent.SuspendLayout();
			this.groupBoxSample.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chartSample)).BeginInit();
			this.groupBoxGeneric.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkBoxShowLegend
			// 
			this.checkBoxShowLegend.AccessibleDescription = ((string)(resources.GetObject("checkBoxShowLegend.AccessibleDescription")));
			this.checkBoxShowLegend.AccessibleName = ((string)(resources.GetObject("checkBoxShowLegend.AccessibleName")));
			this.checkBoxShowLegend.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxShowLegend.Anchor")));
			this.checkBoxShowLegend.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxShowLegend.Appearance")));
			this.checkBoxShowLegend.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxShowLegend.BackgroundImage")));
			this.checkBoxShowLegend.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxShowLegend.CheckAlign")));
			this.checkBoxShowLegend.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxShowLegend.Dock")));
			this.checkBoxShowLegend.Enabled = ((bool)(resources.GetObject("checkBoxShowLegend.Enabled")));
			this.checkBoxShowLegend.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxShowLegend.FlatStyle")));
			this.checkBoxShowLegend.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxShowLegend.Font")));
			this.checkBoxShowLegend.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxShowLegend.Image")));
			this.checkBoxShowLegend.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxShowLegend.ImageAlign")));
			this.checkBoxShowLegend.ImageIndex = ((int)(resources.GetObject("checkBoxShowLegend.ImageIndex")));
			this.checkBoxShowLegend.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxShowLegend.ImeMode")));
			this.checkBoxShowLegend.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxShowLegend.Location")));
			this.checkBoxShowLegend.Name = "checkBoxShowLegend";
			this.checkBoxShowLegend.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxShowLegend.RightToLeft")));
			this.checkBoxShowLegend.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxShowLegend.Size")));
			this.checkBoxShowLegend.TabIndex = ((int)(resources.GetObject("checkBoxShowLegend.TabIndex")));
			this.checkBoxShowLegend.Text = resources.GetString("checkBoxShowLegend.Text");
			this.checkBoxShowLegend.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxShowLegend.TextAlign")));
			this.checkBoxShowLegend.Visible = ((bool)(resources.GetObject("checkBoxShowLegend.Visible")));
			this.checkBoxShowLegend.CheckedChanged += new System.EventHandler(this.checkBoxShowLegend_CheckedChanged);
			// 
			// radioButtonColumn
			// 
			this.radioButtonColumn.AccessibleDescription = ((string)(resources.GetObject("radioButtonColumn.AccessibleDescription")));
			this.radioButtonColumn.AccessibleName = ((string)(resources.GetObject("radioButtonColumn.AccessibleName")));
			this.radioButtonColumn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonColumn.Anchor")));
			this.radioButtonColumn.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonColumn.Appearance")));
			this.radioButtonColumn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonColumn.BackgroundImage")));
			this.radioButtonColumn.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonColumn.CheckAlign")));
			this.radioButtonColumn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonColumn.Dock")));
			this.radioButtonColumn.Enabled = ((bool)(resources.GetObject("radioButtonColumn.Enabled")));
			this.radioButtonColumn.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonColumn.FlatStyle")));
			this.radioButtonColumn.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonColumn.Font")));
			this.radioButtonColumn.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonColumn.Image")));
			this.radioButtonColumn.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonColumn.ImageAlign")));
			this.radioButtonColumn.ImageIndex = ((int)(resources.GetObject("radioButtonColumn.ImageIndex")));
			this.radioButtonColumn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonColumn.ImeMode")));
			this.radioButtonColumn.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonColumn.Location")));
			this.radioButtonColumn.Name = "radioButtonColumn";
			this.radioButtonColumn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonColumn.RightToLeft")));
			this.radioButtonColumn.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonColumn.Size")));
			this.radioButtonColumn.TabIndex = ((int)(resources.GetObject("radioButtonColumn.TabIndex")));
			this.radioButtonColumn.Text = resources.GetString("radioButtonColumn.Text");
			this.radioButtonColumn.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonColumn.TextAlign")));
			this.radioButtonColumn.Visible = ((bool)(resources.GetObject("radioButtonColumn.Visible")));
			this.radioButtonColumn.CheckedChanged += new System.EventHandler(this.radioButtonStyle_CheckedChanged);
			// 
			// radioButtonRow
			// 
			this.radioButtonRow.AccessibleDescription = ((string)(resources.GetObject("radioButtonRow.AccessibleDescription")));
			this.radioButtonRow.AccessibleName = ((string)(resources.GetObject("radioButtonRow.AccessibleName")));
			this.radioButtonRow.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonRow.Anchor")));
			this.radioButtonRow.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonRow.Appearance")));
			this.radioButtonRow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonRow.BackgroundImage")));
			this.radioButtonRow.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonRow.CheckAlign")));
			this.radioButtonRow.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonRow.Dock")));
			this.radioButtonRow.Enabled = ((bool)(resources.GetObject("radioButtonRow.Enabled")));
			this.radioButtonRow.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonRow.FlatStyle")));
			this.radioButtonRow.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonRow.Font")));
			this.radioButtonRow.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonRow.Image")));
			this.radioButtonRow.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonRow.ImageAlign")));
			this.radioButtonRow.ImageIndex = ((int)(resources.GetObject("radioButtonRow.ImageIndex")));
			this.radioButtonRow.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonRow.ImeMode")));
			this.radioButtonRow.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonRow.Location")));
			this.radioButtonRow.Name = "radioButtonRow";
			this.radioButtonRow.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonRow.RightToLeft")));
			this.radioButtonRow.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonRow.Size")));
			this.radioButtonRow.TabIndex = ((int)(resources.GetObject("radioButtonRow.TabIndex")));
			this.radioButtonRow.Text = resources.GetString("radioButtonRow.Text");
			this.radioButtonRow.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonRow.TextAlign")));
			this.radioButtonRow.Visible = ((bool)(resources.GetObject("radioButtonRow.Visible")));
			this.radioButtonRow.CheckedChanged += new System.EventHandler(this.radioButtonStyle_CheckedChanged);
			// 
			// radioButtonTable
			// 
			this.radioButtonTable.AccessibleDescription = ((string)(resources.GetObject("radioButtonTable.AccessibleDescription")));
			this.radioButtonTable.AccessibleName = ((string)(resources.GetObject("radioButtonTable.AccessibleName")));
			this.radioButtonTable.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonTable.Anchor")));
			this.radioButtonTable.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonTable.Appearance")));
			this.radioButtonTable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonTable.BackgroundImage")));
			this.radioButtonTable.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonTable.CheckAlign")));
			this.radioButtonTable.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonTable.Dock")));
			this.radioButtonTable.Enabled = ((bool)(resources.GetObject("radioButtonTable.Enabled")));
			this.radioButtonTable.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonTable.FlatStyle")));
			this.radioButtonTable.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonTable.Font")));
			this.radioButtonTable.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonTable.Image")));
			this.radioButtonTable.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonTable.ImageAlign")));
			this.radioButtonTable.ImageIndex = ((int)(resources.GetObject("radioButtonTable.ImageIndex")));
			this.radioButtonTable.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonTable.ImeMode")));
			this.radioButtonTable.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonTable.Location")));
			this.radioButtonTable.Name = "radioButtonTable";
			this.radioButtonTable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonTable.RightToLeft")));
			this.radioButtonTable.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonTable.Size")));
			this.radioButtonTable.TabIndex = ((int)(resources.GetObject("radioButtonTable.TabIndex")));
			this.radioButtonTable.Text = resources.GetString("radioButtonTable.Text");
			this.radioButtonTable.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonTable.TextAlign")));
			this.radioButtonTable.Visible = ((bool)(resources.GetObject("radioButtonTable.Visible")));
			this.radioButtonTable.CheckedChanged += new System.EventHandler(this.radioButtonStyle_CheckedChanged);
			// 
			// checkBoxPlaceInsideArea
			// 
			this.checkBoxPlaceInsideArea.AccessibleDescription = ((string)(resources.GetObject("checkBoxPlaceInsideArea.AccessibleDescription")));
			this.checkBoxPlaceInsideArea.AccessibleName = ((string)(resources.GetObject("checkBoxPlaceInsideArea.AccessibleName")));
			this.checkBoxPlaceInsideArea.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxPlaceInsideArea.Anchor")));
			this.checkBoxPlaceInsideArea.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxPlaceInsideArea.Appearance")));
			this.checkBoxPlaceInsideArea.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxPlaceInsideArea.BackgroundImage")));
			this.checkBoxPlaceInsideArea.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxPlaceInsideArea.CheckAlign")));
			this.checkBoxPlaceInsideArea.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxPlaceInsideArea.Dock")));
			this.checkBoxPlaceInsideArea.Enabled = ((bool)(resources.GetObject("checkBoxPlaceInsideArea.Enabled")));
			this.checkBoxPlaceInsideArea.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxPlaceInsideArea.FlatStyle")));
			this.checkBoxPlaceInsideArea.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxPlaceInsideArea.Font")));
			this.checkBoxPlaceInsideArea.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxPlaceInsideArea.Image")));
			this.checkBoxPlaceInsideArea.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxPlaceInsideArea.ImageAlign")));
			this.checkBoxPlaceInsideArea.ImageIndex = ((int)(resources.GetObject("checkBoxPlaceInsideArea.ImageIndex")));
			this.checkBoxPlaceInsideArea.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxPlaceInsideArea.ImeMode")));
			this.checkBoxPlaceInsideArea.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxPlaceInsideArea.Location")));
			this.checkBoxPlaceInsideArea.Name = "checkBoxPlaceInsideArea";
			this.checkBoxPlaceInsideArea.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxPlaceInsideArea.RightToLeft")));
			this.checkBoxPlaceInsideArea.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxPlaceInsideArea.Size")));
			this.checkBoxPlaceInsideArea.TabIndex = ((int)(resources.GetObject("checkBoxPlaceInsideArea.TabIndex")));
			this.checkBoxPlaceInsideArea.Text = resources.GetString("checkBoxPlaceInsideArea.Text");
			this.checkBoxPlaceInsideArea.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxPlaceInsideArea.TextAlign")));
			this.checkBoxPlaceInsideArea.Visible = ((bool)(resources.GetObject("checkBoxPlaceInsideArea.Visible")));
			this.checkBoxPlaceInsideArea.CheckedChanged += new System.EventHandler(this.checkBoxPlaceInsideArea_CheckedChanged);
			// 
			// groupBoxStyle
			// 
			this.groupBoxStyle.AccessibleDescription = ((string)(resources.GetObject("groupBoxStyle.AccessibleDescription")));
			this.groupBoxStyle.AccessibleName = ((string)(resources.GetObject("groupBoxStyle.AccessibleName")));
			this.groupBoxStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxStyle.Anchor")));
			this.groupBoxStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxStyle.BackgroundImage")));
			this.groupBoxStyle.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.radioButtonColumn,
																						 this.radioButtonRow,
																						 this.radioButtonTable});
			this.groupBoxStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxStyle.Dock")));
			this.groupBoxStyle.Enabled = ((bool)(resources.GetObject("groupBoxStyle.Enabled")));
			this.groupBoxStyle.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxStyle.Font")));
			this.groupBoxStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxStyle.ImeMode")));
			this.groupBoxStyle.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxStyle.Location")));
			this.groupBoxStyle.Name = "groupBoxStyle";
			this.groupBoxStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxStyle.RightToLeft")));
			this.groupBoxStyle.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxStyle.Size")));
			this.groupBoxStyle.TabIndex = ((int)(resources.GetObject("groupBoxStyle.TabIndex")));
			this.groupBoxStyle.TabStop = false;
			this.groupBoxStyle.Text = resources.GetString("groupBoxStyle.Text");
			this.groupBoxStyle.Visible = ((bool)(resources.GetObject("groupBoxStyle.Visible")));
			// 
			// groupBoxPlacenent
			// 
			this.groupBoxPlacenent.AccessibleDescription = ((string)(resources.GetObject("groupBoxPlacenent.AccessibleDescription")));
			this.groupBoxPlacenent.AccessibleName = ((string)(resources.GetObject("groupBoxPlacenent.AccessibleName")));
			this.groupBoxPlacenent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxPlacenent.Anchor")));
			this.groupBoxPlacenent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxPlacenent.BackgroundImage")));
			this.groupBoxPlacenent.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.radioButtonLeftBottom,
																							 this.radioButtonLeft,
																							 this.radioButtonLeftTop,
																							 this.radioButtonBottomRight,
																							 this.radioButtonBottom,
																							 this.radioButtonBottomLeft,
																							 this.radioButtonRightBottom,
																							 this.radioButtonRight,
																							 this.radioButtonRightTop,
																							 this.radioButtonTopRight,
																							 this.radioButtonTop,
																							 this.radioButtonTopLeft});
			this.groupBoxPlacenent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxPlacenent.Dock")));
			this.groupBoxPlacenent.Enabled = ((bool)(resources.GetObject("groupBoxPlacenent.Enabled")));
			this.groupBoxPlacenent.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxPlacenent.Font")));
			this.groupBoxPlacenent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxPlacenent.ImeMode")));
			this.groupBoxPlacenent.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxPlacenent.Location")));
			this.groupBoxPlacenent.Name = "groupBoxPlacenent";
			this.groupBoxPlacenent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxPlacenent.RightToLeft")));
			this.groupBoxPlacenent.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxPlacenent.Size")));
			this.groupBoxPlacenent.TabIndex = ((int)(resources.GetObject("groupBoxPlacenent.TabIndex")));
			this.groupBoxPlacenent.TabStop = false;
			this.groupBoxPlacenent.Text = resources.GetString("groupBoxPlacenent.Text");
			this.groupBoxPlacenent.Visible = ((bool)(resources.GetObject("groupBoxPlacenent.Visible")));
			// 
			// radioButtonLeftBottom
			// 
			this.radioButtonLeftBottom.AccessibleDescription = ((string)(resources.GetObject("radioButtonLeftBottom.AccessibleDescription")));
			this.radioButtonLeftBottom.AccessibleName = ((string)(resources.GetObject("radioButtonLeftBottom.AccessibleName")));
			this.radioButtonLeftBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonLeftBottom.Anchor")));
			this.radioButtonLeftBottom.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonLeftBottom.Appearance")));
			this.radioButtonLeftBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonLeftBottom.BackgroundImage")));
			this.radioButtonLeftBottom.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLeftBottom.CheckAlign")));
			this.radioButtonLeftBottom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonLeftBottom.Dock")));
			this.radioButtonLeftBottom.Enabled = ((bool)(resources.GetObject("radioButtonLeftBottom.Enabled")));
			this.radioButtonLeftBottom.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonLeftBottom.FlatStyle")));
			this.radioButtonLeftBottom.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonLeftBottom.Font")));
			this.radioButtonLeftBottom.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonLeftBottom.Image")));
			this.radioButtonLeftBottom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLeftBottom.ImageAlign")));
			this.radioButtonLeftBottom.ImageIndex = ((int)(resources.GetObject("radioButtonLeftBottom.ImageIndex")));
			this.radioButtonLeftBottom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonLeftBottom.ImeMode")));
			this.radioButtonLeftBottom.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonLeftBottom.Location")));
			this.radioButtonLeftBottom.Name = "radioButtonLeftBottom";
			this.radioButtonLeftBottom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonLeftBottom.RightToLeft")));
			this.radioButtonLeftBottom.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonLeftBottom.Size")));
			this.radioButtonLeftBottom.TabIndex = ((int)(resources.GetObject("radioButtonLeftBottom.TabIndex")));
			this.radioButtonLeftBottom.Text = resources.GetString("radioButtonLeftBottom.Text");
			this.radioButtonLeftBottom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLeftBottom.TextAlign")));
			this.radioButtonLeftBottom.Visible = ((bool)(resources.GetObject("radioButtonLeftBottom.Visible")));
			this.radioButtonLeftBottom.CheckedChanged += new System.EventHandler(this.radioButtonPlacement_CheckedChanged);
			// 
			// radioButtonLeft
			// 
			this.radioButtonLeft.AccessibleDescription = ((string)(resources.GetObject("radioButtonLeft.AccessibleDescription")));
			this.radioButtonLeft.AccessibleName = ((string)(resources.GetObject("radioButtonLeft.AccessibleName")));
			this.radioButtonLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonLeft.Anchor")));
			this.radioButtonLeft.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonLeft.Appearance")));
			this.radioButtonLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonLeft.BackgroundImage")));
			this.radioButtonLeft.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLeft.CheckAlign")));
			this.radioButtonLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonLeft.Dock")));
			this.radioButtonLeft.Enabled = ((bool)(resources.GetObject("radioButtonLeft.Enabled")));
			this.radioButtonLeft.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonLeft.FlatStyle")));
			this.radioButtonLeft.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonLeft.Font")));
			this.radioButtonLeft.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonLeft.Image")));
			this.radioButtonLeft.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLeft.ImageAlign")));
			this.radioButtonLeft.ImageIndex = ((int)(resources.GetObject("radioButtonLeft.ImageIndex")));
			this.radioButtonLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonLeft.ImeMode")));
			this.radioButtonLeft.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonLeft.Location")));
			this.radioButtonLeft.Name = "radioButtonLeft";
			this.radioButtonLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonLeft.RightToLeft")));
			this.radioButtonLeft.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonLeft.Size")));
			this.radioButtonLeft.TabIndex = ((int)(resources.GetObject("radioButtonLeft.TabIndex")));
			this.radioButtonLeft.Text = resources.GetString("radioButtonLeft.Text");
			this.radioButtonLeft.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLeft.TextAlign")));
			this.radioButtonLeft.Visible = ((bool)(resources.GetObject("radioButtonLeft.Visible")));
			this.radioButtonLeft.CheckedChanged += new System.EventHandler(this.radioButtonPlacement_CheckedChanged);
			// 
			// radioButtonLeftTop
			// 
			this.radioButtonLeftTop.AccessibleDescription = ((string)(resources.GetObject("radioButtonLeftTop.AccessibleDescription")));
			this.radioButtonLeftTop.AccessibleName = ((string)(resources.GetObject("radioButtonLeftTop.AccessibleName")));
			this.radioButtonLeftTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonLeftTop.Anchor")));
			this.radioButtonLeftTop.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonLeftTop.Appearance")));
			this.radioButtonLeftTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonLeftTop.BackgroundImage")));
			this.radioButtonLeftTop.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLeftTop.CheckAlign")));
			this.radioButtonLeftTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonLeftTop.Dock")));
			this.radioButtonLeftTop.Enabled = ((bool)(resources.GetObject("radioButtonLeftTop.Enabled")));
			this.radioButtonLeftTop.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonLeftTop.FlatStyle")));
			this.radioButtonLeftTop.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonLeftTop.Font")));
			this.radioButtonLeftTop.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonLeftTop.Image")));
			this.radioButtonLeftTop.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLeftTop.ImageAlign")));
			this.radioButtonLeftTop.ImageIndex = ((int)(resources.GetObject("radioButtonLeftTop.ImageIndex")));
			this.radioButtonLeftTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonLeftTop.ImeMode")));
			this.radioButtonLeftTop.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonLeftTop.Location")));
			this.radioButtonLeftTop.Name = "radioButtonLeftTop";
			this.radioButtonLeftTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonLeftTop.RightToLeft")));
			this.radioButtonLeftTop.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonLeftTop.Size")));
			this.radioButtonLeftTop.TabIndex = ((int)(resources.GetObject("radioButtonLeftTop.TabIndex")));
			this.radioButtonLeftTop.Text = resources.GetString("radioButtonLeftTop.Text");
			this.radioButtonLeftTop.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonLeftTop.TextAlign")));
			this.radioButtonLeftTop.Visible = ((bool)(resources.GetObject("radioButtonLeftTop.Visible")));
			this.radioButtonLeftTop.CheckedChanged += new System.EventHandler(this.radioButtonPlacement_CheckedChanged);
			// 
			// radioButtonBottomRight
			// 
			this.radioButtonBottomRight.AccessibleDescription = ((string)(resources.GetObject("radioButtonBottomRight.AccessibleDescription")));
			this.radioButtonBottomRight.AccessibleName = ((string)(resources.GetObject("radioButtonBottomRight.AccessibleName")));
			this.radioButtonBottomRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonBottomRight.Anchor")));
			this.radioButtonBottomRight.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonBottomRight.Appearance")));
			this.radioButtonBottomRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonBottomRight.BackgroundImage")));
			this.radioButtonBottomRight.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonBottomRight.CheckAlign")));
			this.radioButtonBottomRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonBottomRight.Dock")));
			this.radioButtonBottomRight.Enabled = ((bool)(resources.GetObject("radioButtonBottomRight.Enabled")));
			this.radioButtonBottomRight.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonBottomRight.FlatStyle")));
			this.radioButtonBottomRight.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonBottomRight.Font")));
			this.radioButtonBottomRight.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonBottomRight.Image")));
			this.radioButtonBottomRight.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonBottomRight.ImageAlign")));
			this.radioButtonBottomRight.ImageIndex = ((int)(resources.GetObject("radioButtonBottomRight.ImageIndex")));
			this.radioButtonBottomRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonBottomRight.ImeMode")));
			this.radioButtonBottomRight.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonBottomRight.Location")));
			this.radioButtonBottomRight.Name = "radioButtonBottomRight";
			this.radioButtonBottomRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonBottomRight.RightToLeft")));
			this.radioButtonBottomRight.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonBottomRight.Size")));
			this.radioButtonBottomRight.TabIndex = ((int)(resources.GetObject("radioButtonBottomRight.TabIndex")));
			this.radioButtonBottomRight.Text = resources.GetString("radioButtonBottomRight.Text");
			this.radioButtonBottomRight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonBottomRight.TextAlign")));
			this.radioButtonBottomRight.Visible = ((bool)(resources.GetObject("radioButtonBottomRight.Visible")));
			this.radioButtonBottomRight.CheckedChanged += new System.EventHandler(this.radioButtonPlacement_CheckedChanged);
			// 
			// radioButtonBottom
			// 
			this.radioButtonBottom.AccessibleDescription = ((string)(resources.GetObject("radioButtonBottom.AccessibleDescription")));
			this.radioButtonBottom.AccessibleName = ((string)(resources.GetObject("radioButtonBottom.AccessibleName")));
			this.radioButtonBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonBottom.Anchor")));
			this.radioButtonBottom.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonBottom.Appearance")));
			this.radioButtonBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonBottom.BackgroundImage")));
			this.radioButtonBottom.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonBottom.CheckAlign")));
			this.radioButtonBottom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonBottom.Dock")));
			this.radioButtonBottom.Enabled = ((bool)(resources.GetObject("radioButtonBottom.Enabled")));
			this.radioButtonBottom.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonBottom.FlatStyle")));
			this.radioButtonBottom.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonBottom.Font")));
			this.radioButtonBottom.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonBottom.Image")));
			this.radioButtonBottom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonBottom.ImageAlign")));
			this.radioButtonBottom.ImageIndex = ((int)(resources.GetObject("radioButtonBottom.ImageIndex")));
			this.radioButtonBottom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonBottom.ImeMode")));
			this.radioButtonBottom.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonBottom.Location")));
			this.radioButtonBottom.Name = "radioButtonBottom";
			this.radioButtonBottom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonBottom.RightToLeft")));
			this.radioButtonBottom.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonBottom.Size")));
			this.radioButtonBottom.TabIndex = ((int)(resources.GetObject("radioButtonBottom.TabIndex")));
			this.radioButtonBottom.Text = resources.GetString("radioButtonBottom.Text");
			this.radioButtonBottom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonBottom.TextAlign")));
			this.radioButtonBottom.Visible = ((bool)(resources.GetObject("radioButtonBottom.Visible")));
			this.radioButtonBottom.CheckedChanged += new System.EventHandler(this.radioButtonPlacement_CheckedChanged);
			// 
			// radioButtonBottomLeft
			// 
			this.radioButtonBottomLeft.AccessibleDescription = ((string)(resources.GetObject("radioButtonBottomLeft.AccessibleDescription")));
			this.radioButtonBottomLeft.AccessibleName = ((string)(resources.GetObject("radioButtonBottomLeft.AccessibleName")));
			this.radioButtonBottomLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonBottomLeft.Anchor")));
			this.radioButtonBottomLeft.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonBottomLeft.Appearance")));
			this.radioButtonBottomLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonBottomLeft.BackgroundImage")));
			this.radioButtonBottomLeft.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonBottomLeft.CheckAlign")));
			this.radioButtonBottomLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonBottomLeft.Dock")));
			this.radioButtonBottomLeft.Enabled = ((bool)(resources.GetObject("radioButtonBottomLeft.Enabled")));
			this.radioButtonBottomLeft.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonBottomLeft.FlatStyle")));
			this.radioButtonBottomLeft.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonBottomLeft.Font")));
			this.radioButtonBottomLeft.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonBottomLeft.Image")));
			this.radioButtonBottomLeft.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonBottomLeft.ImageAlign")));
			this.radioButtonBottomLeft.ImageIndex = ((int)(resources.GetObject("radioButtonBottomLeft.ImageIndex")));
			this.radioButtonBottomLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonBottomLeft.ImeMode")));
			this.radioButtonBottomLeft.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonBottomLeft.Location")));
			this.radioButtonBottomLeft.Name = "radioButtonBottomLeft";
			this.radioButtonBottomLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonBottomLeft.RightToLeft")));
			this.radioButtonBottomLeft.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonBottomLeft.Size")));
			this.radioButtonBottomLeft.TabIndex = ((int)(resources.GetObject("radioButtonBottomLeft.TabIndex")));
			this.radioButtonBottomLeft.Text = resources.GetString("radioButtonBottomLeft.Text");
			this.radioButtonBottomLeft.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonBottomLeft.TextAlign")));
			this.radioButtonBottomLeft.Visible = ((bool)(resources.GetObject("radioButtonBottomLeft.Visible")));
			this.radioButtonBottomLeft.CheckedChanged += new System.EventHandler(this.radioButtonPlacement_CheckedChanged);
			// 
			// radioButtonRightBottom
			// 
			this.radioButtonRightBottom.AccessibleDescription = ((string)(resources.GetObject("radioButtonRightBottom.AccessibleDescription")));
			this.radioButtonRightBottom.AccessibleName = ((string)(resources.GetObject("radioButtonRightBottom.AccessibleName")));
			this.radioButtonRightBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonRightBottom.Anchor")));
			this.radioButtonRightBottom.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonRightBottom.Appearance")));
			this.radioButtonRightBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonRightBottom.BackgroundImage")));
			this.radioButtonRightBottom.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonRightBottom.CheckAlign")));
			this.radioButtonRightBottom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonRightBottom.Dock")));
			this.radioButtonRightBottom.Enabled = ((bool)(resources.GetObject("radioButtonRightBottom.Enabled")));
			this.radioButtonRightBottom.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonRightBottom.FlatStyle")));
			this.radioButtonRightBottom.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonRightBottom.Font")));
			this.radioButtonRightBottom.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonRightBottom.Image")));
			this.radioButtonRightBottom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonRightBottom.ImageAlign")));
			this.radioButtonRightBottom.ImageIndex = ((int)(resources.GetObject("radioButtonRightBottom.ImageIndex")));
			this.radioButtonRightBottom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonRightBottom.ImeMode")));
			this.radioButtonRightBottom.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonRightBottom.Location")));
			this.radioButtonRightBottom.Name = "radioButtonRightBottom";
			this.radioButtonRightBottom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonRightBottom.RightToLeft")));
			this.radioButtonRightBottom.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonRightBottom.Size")));
			this.radioButtonRightBottom.TabIndex = ((int)(resources.GetObject("radioButtonRightBottom.TabIndex")));
			this.radioButtonRightBottom.Text = resources.GetString("radioButtonRightBottom.Text");
			this.radioButtonRightBottom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonRightBottom.TextAlign")));
			this.radioButtonRightBottom.Visible = ((bool)(resources.GetObject("radioButtonRightBottom.Visible")));
			this.radioButtonRightBottom.CheckedChanged += new System.EventHandler(this.radioButtonPlacement_CheckedChanged);
			// 
			// radioButtonRight
			// 
			this.radioButtonRight.AccessibleDescription = ((string)(resources.GetObject("radioButtonRight.AccessibleDescription")));
			this.radioButtonRight.AccessibleName = ((string)(resources.GetObject("radioButtonRight.AccessibleName")));
			this.radioButtonRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonRight.Anchor")));
			this.radioButtonRight.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonRight.Appearance")));
			this.radioButtonRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonRight.BackgroundImage")));
			this.radioButtonRight.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonRight.CheckAlign")));
			this.radioButtonRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonRight.Dock")));
			this.radioButtonRight.Enabled = ((bool)(resources.GetObject("radioButtonRight.Enabled")));
			this.radioButtonRight.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonRight.FlatStyle")));
			this.radioButtonRight.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonRight.Font")));
			this.radioButtonRight.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonRight.Image")));
			this.radioButtonRight.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonRight.ImageAlign")));
			this.radioButtonRight.ImageIndex = ((int)(resources.GetObject("radioButtonRight.ImageIndex")));
			this.radioButtonRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonRight.ImeMode")));
			this.radioButtonRight.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonRight.Location")));
			this.radioButtonRight.Name = "radioButtonRight";
			this.radioButtonRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonRight.RightToLeft")));
			this.radioButtonRight.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonRight.Size")));
			this.radioButtonRight.TabIndex = ((int)(resources.GetObject("radioButtonRight.TabIndex")));
			this.radioButtonRight.Text = resources.GetString("radioButtonRight.Text");
			this.radioButtonRight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonRight.TextAlign")));
			this.radioButtonRight.Visible = ((bool)(resources.GetObject("radioButtonRight.Visible")));
			this.radioButtonRight.CheckedChanged += new System.EventHandler(this.radioButtonPlacement_CheckedChanged);
			// 
			// radioButtonRightTop
			// 
			this.radioButtonRightTop.AccessibleDescription = ((string)(resources.GetObject("radioButtonRightTop.AccessibleDescription")));
			this.radioButtonRightTop.AccessibleName = ((string)(resources.GetObject("radioButtonRightTop.AccessibleName")));
			this.radioButtonRightTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonRightTop.Anchor")));
			this.radioButtonRightTop.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonRightTop.Appearance")));
			this.radioButtonRightTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonRightTop.BackgroundImage")));
			this.radioButtonRightTop.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonRightTop.CheckAlign")));
			this.radioButtonRightTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonRightTop.Dock")));
			this.radioButtonRightTop.Enabled = ((bool)(resources.GetObject("radioButtonRightTop.Enabled")));
			this.radioButtonRightTop.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonRightTop.FlatStyle")));
			this.radioButtonRightTop.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonRightTop.Font")));
			this.radioButtonRightTop.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonRightTop.Image")));
			this.radioButtonRightTop.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonRightTop.ImageAlign")));
			this.radioButtonRightTop.ImageIndex = ((int)(resources.GetObject("radioButtonRightTop.ImageIndex")));
			this.radioButtonRightTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonRightTop.ImeMode")));
			this.radioButtonRightTop.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonRightTop.Location")));
			this.radioButtonRightTop.Name = "radioButtonRightTop";
			this.radioButtonRightTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonRightTop.RightToLeft")));
			this.radioButtonRightTop.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonRightTop.Size")));
			this.radioButtonRightTop.TabIndex = ((int)(resources.GetObject("radioButtonRightTop.TabIndex")));
			this.radioButtonRightTop.Text = resources.GetString("radioButtonRightTop.Text");
			this.radioButtonRightTop.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonRightTop.TextAlign")));
			this.radioButtonRightTop.Visible = ((bool)(resources.GetObject("radioButtonRightTop.Visible")));
			this.radioButtonRightTop.CheckedChanged += new System.EventHandler(this.radioButtonPlacement_CheckedChanged);
			// 
			// radioButtonTopRight
			// 
			this.radioButtonTopRight.AccessibleDescription = ((string)(resources.GetObject("radioButtonTopRight.AccessibleDescription")));
			this.radioButtonTopRight.AccessibleName = ((string)(resources.GetObject("radioButtonTopRight.AccessibleName")));
			this.radioButtonTopRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonTopRight.Anchor")));
			this.radioButtonTopRight.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonTopRight.Appearance")));
			this.radioButtonTopRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonTopRight.BackgroundImage")));
			this.radioButtonTopRight.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonTopRight.CheckAlign")));
			this.radioButtonTopRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonTopRight.Dock")));
			this.radioButtonTopRight.Enabled = ((bool)(resources.GetObject("radioButtonTopRight.Enabled")));
			this.radioButtonTopRight.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonTopRight.FlatStyle")));
			this.radioButtonTopRight.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonTopRight.Font")));
			this.radioButtonTopRight.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonTopRight.Image")));
			this.radioButtonTopRight.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonTopRight.ImageAlign")));
			this.radioButtonTopRight.ImageIndex = ((int)(resources.GetObject("radioButtonTopRight.ImageIndex")));
			this.radioButtonTopRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonTopRight.ImeMode")));
			this.radioButtonTopRight.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonTopRight.Location")));
			this.radioButtonTopRight.Name = "radioButtonTopRight";
			this.radioButtonTopRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonTopRight.RightToLeft")));
			this.radioButtonTopRight.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonTopRight.Size")));
			this.radioButtonTopRight.TabIndex = ((int)(resources.GetObject("radioButtonTopRight.TabIndex")));
			this.radioButtonTopRight.Text = resources.GetString("radioButtonTopRight.Text");
			this.radioButtonTopRight.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonTopRight.TextAlign")));
			this.radioButtonTopRight.Visible = ((bool)(resources.GetObject("radioButtonTopRight.Visible")));
			this.radioButtonTopRight.CheckedChanged += new System.EventHandler(this.radioButtonPlacement_CheckedChanged);
			// 
			// radioButtonTop
			// 
			this.radioButtonTop.AccessibleDescription = ((string)(resources.GetObject("radioButtonTop.AccessibleDescription")));
			this.radioButtonTop.AccessibleName = ((string)(resources.GetObject("radioButtonTop.AccessibleName")));
			this.radioButtonTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonTop.Anchor")));
			this.radioButtonTop.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonTop.Appearance")));
			this.radioButtonTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonTop.BackgroundImage")));
			this.radioButtonTop.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonTop.CheckAlign")));
			this.radioButtonTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonTop.Dock")));
			this.radioButtonTop.Enabled = ((bool)(resources.GetObject("radioButtonTop.Enabled")));
			this.radioButtonTop.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonTop.FlatStyle")));
			this.radioButtonTop.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonTop.Font")));
			this.radioButtonTop.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonTop.Image")));
			this.radioButtonTop.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonTop.ImageAlign")));
			this.radioButtonTop.ImageIndex = ((int)(resources.GetObject("radioButtonTop.ImageIndex")));
			this.radioButtonTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonTop.ImeMode")));
			this.radioButtonTop.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonTop.Location")));
			this.radioButtonTop.Name = "radioButtonTop";
			this.radioButtonTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonTop.RightToLeft")));
			this.radioButtonTop.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonTop.Size")));
			this.radioButtonTop.TabIndex = ((int)(resources.GetObject("radioButtonTop.TabIndex")));
			this.radioButtonTop.Text = resources.GetString("radioButtonTop.Text");
			this.radioButtonTop.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonTop.TextAlign")));
			this.radioButtonTop.Visible = ((bool)(resources.GetObject("radioButtonTop.Visible")));
			this.radioButtonTop.CheckedChanged += new System.EventHandler(this.radioButtonPlacement_CheckedChanged);
			// 
			// radioButtonTopLeft
			// 
			this.radioButtonTopLeft.AccessibleDescription = ((string)(resources.GetObject("radioButtonTopLeft.AccessibleDescription")));
			this.radioButtonTopLeft.AccessibleName = ((string)(resources.GetObject("radioButtonTopLeft.AccessibleName")));
			this.radioButtonTopLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonTopLeft.Anchor")));
			this.radioButtonTopLeft.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonTopLeft.Appearance")));
			this.radioButtonTopLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonTopLeft.BackgroundImage")));
			this.radioButtonTopLeft.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonTopLeft.CheckAlign")));
			this.radioButtonTopLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonTopLeft.Dock")));
			this.radioButtonTopLeft.Enabled = ((bool)(resources.GetObject("radioButtonTopLeft.Enabled")));
			this.radioButtonTopLeft.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonTopLeft.FlatStyle")));
			this.radioButtonTopLeft.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonTopLeft.Font")));
			this.radioButtonTopLeft.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonTopLeft.Image")));
			this.radioButtonTopLeft.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonTopLeft.ImageAlign")));
			this.radioButtonTopLeft.ImageIndex = ((int)(resources.GetObject("radioButtonTopLeft.ImageIndex")));
			this.radioButtonTopLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonTopLeft.ImeMode")));
			this.radioButtonTopLeft.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonTopLeft.Location")));
			this.radioButtonTopLeft.Name = "radioButtonTopLeft";
			this.radioButtonTopLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonTopLeft.RightToLeft")));
			this.radioButtonTopLeft.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonTopLeft.Size")));
			this.radioButtonTopLeft.TabIndex = ((int)(resources.GetObject("radioButtonTopLeft.TabIndex")));
			this.radioButtonTopLeft.Text = resources.GetString("radioButtonTopLeft.Text");
			this.radioButtonTopLeft.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonTopLeft.TextAlign")));
			this.radioButtonTopLeft.Visible = ((bool)(resources.GetObject("radioButtonTopLeft.Visible")));
			this.radioButtonTopLeft.CheckedChanged += new System.EventHandler(this.radioButtonPlacement_CheckedChanged);
			// 
			// groupBoxSample
			// 
			this.groupBoxSample.AccessibleDescription = ((string)(resources.GetObject("groupBoxSample.AccessibleDescription")));
			this.groupBoxSample.AccessibleName = ((string)(resources.GetObject("groupBoxSample.AccessibleName")));
			this.groupBoxSample.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxSample.Anchor")));
			this.groupBoxSample.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxSample.BackgroundImage")));
			this.groupBoxSample.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.chartSample});
			this.groupBoxSample.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxSample.Dock")));
			this.groupBoxSample.Enabled = ((bool)(resources.GetObject("groupBoxSample.Enabled")));
			this.groupBoxSample.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxSample.Font")));
			this.groupBoxSample.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxSample.ImeMode")));
			this.groupBoxSample.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxSample.Location")));
			this.groupBoxSample.Name = "groupBoxSample";
			this.groupBoxSample.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxSample.RightToLeft")));
			this.groupBoxSample.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxSample.Size")));
			this.groupBoxSample.TabIndex = ((int)(resources.GetObject("groupBoxSample.TabIndex")));
			this.groupBoxSample.TabStop = false;
			this.groupBoxSample.Text = resources.GetString("groupBoxSample.Text");
			this.groupBoxSample.Visible = ((bool)(resources.GetObject("groupBoxSample.Visible")));
			// 
			// chartSample
			// 
			this.chartSample.AccessibleDescription = ((string)(resources.GetObject("chartSample.AccessibleDescription")));
			this.chartSample.AccessibleName = ((string)(resources.GetObject("chartSample.AccessibleName")));
			this.chartSample.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chartSample.Anchor")));
			this.chartSample.BackColor = System.Drawing.SystemColors.Control;
			chartArea1.Area3DStyle.Light = Dundas.Charting.WinControl.LightStyle.Realistic;
			chartArea1.Area3DStyle.WallWidth = 4;
			chartArea1.AxisX.LabelStyle.Interval = 0;
			chartArea1.AxisX.LabelStyle.IntervalOffset = 0;
			chartArea1.AxisX.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorGrid.Interval = 0;
			chartArea1.AxisX.MajorGrid.IntervalOffset = 0;
			chartArea1.AxisX.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorTickMark.Interval = 0;
			chartArea1.AxisX.MajorTickMark.IntervalOffset = 0;
			chartArea1.AxisX.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.LabelStyle.Interval = 0;
			chartArea1.AxisX2.LabelStyle.IntervalOffset = 0;
			chartArea1.AxisX2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorGrid.Interval = 0;
			chartArea1.AxisX2.MajorGrid.IntervalOffset = 0;
			chartArea1.AxisX2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorTickMark.Interval = 0;
			chartArea1.AxisX2.MajorTickMark.IntervalOffset = 0;
			chartArea1.AxisX2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.LabelStyle.Interval = 0;
			chartArea1.AxisY.LabelStyle.IntervalOffset = 0;
			chartArea1.AxisY.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorGrid.Interval = 0;
			chartArea1.AxisY.MajorGrid.IntervalOffset = 0;
			chartArea1.AxisY.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorTickMark.Interval = 0;
			chartArea1.AxisY.MajorTickMark.IntervalOffset = 0;
			chartArea1.AxisY.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.LabelStyle.Interval = 0;
			chartArea1.AxisY2.LabelStyle.IntervalOffset = 0;
			chartArea1.AxisY2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorGrid.Interval = 0;
			chartArea1.AxisY2.MajorGrid.IntervalOffset = 0;
			chartArea1.AxisY2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorTickMark.Interval = 0;
			chartArea1.AxisY2.MajorTickMark.IntervalOffset = 0;
			chartArea1.AxisY2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
			chartArea1.Name = "Default";
			this.chartSample.ChartAreas.Add(chartArea1);
			this.chartSample.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chartSample.Dock")));
			this.chartSample.Enabled = ((bool)(resources.GetObject("chartSample.Enabled")));
			this.chartSample.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chartSample.ImeMode")));
			legend1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			legend1.Name = "Default";
			this.chartSample.Legends.Add(legend1);
			this.chartSample.Location = ((System.Drawing.Point)(resources.GetObject("chartSample.Location")));
			this.chartSample.Name = "chartSample";
			this.chartSample.Palette = Dundas.Charting.WinControl.ChartColorPalette.Pastel;
			this.chartSample.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chartSample.RightToLeft")));
			series1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			series1.CustomAttributes = "UseDummyData=true";
			series1.Name = "Series1";
			series2.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			series2.BorderWidth = 2;
			series2.ChartType = "Spline";
			series2.CustomAttributes = "UseDummyData=true";
			series2.Name = "Series2";
			series2.ShadowOffset = 1;
			this.chartSample.Series.Add(series1);
			this.chartSample.Series.Add(series2);
			this.chartSample.Size = ((System.Drawing.Size)(resources.GetObject("chartSample.Size")));
			this.chartSample.TabIndex = ((int)(resources.GetObject("chartSample.TabIndex")));
			this.chartSample.Text = resources.GetString("chartSample.Text");
			this.chartSample.UI.Toolbar.BorderSkin.PageColor = System.Drawing.Color.Empty;
			this.chartSample.Visible = ((bool)(resources.GetObject("chartSample.Visible")));
			// 
			// groupBoxGeneric
			// 
			this.groupBoxGeneric.AccessibleDescription = ((string)(resources.GetObject("groupBoxGeneric.AccessibleDescription")));
			this.groupBoxGeneric.AccessibleName = ((string)(resources.GetObject("groupBoxGeneric.AccessibleName")));
			this.groupBoxGeneric.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxGeneric.Anchor")));
			this.groupBoxGeneric.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxGeneric.BackgroundImage")));
			this.groupBoxGeneric.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.checkBoxPlaceInsideArea,
																						  this.checkBoxShowLegend});
			this.groupBoxGeneric.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxGeneric.Dock")));
			this.groupBoxGeneric.Enabled = ((bool)(resources.GetObject("groupBoxGeneric.Enabled")));
			this.groupBoxGeneric.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxGeneric.Font")));
			this.groupBoxGeneric.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxGeneric.ImeMode")));
			this.groupBoxGeneric.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxGeneric.Location")));
			this.groupBoxGeneric.Name = "groupBoxGeneric";
			this.groupBoxGeneric.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxGeneric.RightToLeft")));
			this.groupBoxGeneric.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxGeneric.Size")));
			this.groupBoxGeneric.TabIndex = ((int)(resources.GetObject("groupBoxGeneric.TabIndex")));
			this.groupBoxGeneric.TabStop = false;
			this.groupBoxGeneric.Text = resources.GetString("groupBoxGeneric.Text");
			this.groupBoxGeneric.Visible = ((bool)(resources.GetObject("groupBoxGeneric.Visible")));
			// 
			// LegendProperties
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBoxGeneric,
																		  this.groupBoxSample,
																		  this.groupBoxStyle,
																		  this.groupBoxPlacenent});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "LegendProperties";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.groupBoxStyle.ResumeLayout(false);
			this.groupBoxPlacenent.ResumeLayout(false);
			this.groupBoxSample.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chartSample)).EndInit();
			this.groupBoxGeneric.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The enabling and preview updates run even while loading, so the page matches the loaded
		/// state. Hiding the legend greys out every other option group.
		/// </summary>
		private void checkBoxShowLegend_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!this.loadingData)
			{
				this.enabledChanged = true;
			}

			// Enable/disable controls
			this.checkBoxPlaceInsideArea.Enabled = this.checkBoxShowLegend.Checked;
			this.groupBoxStyle.Enabled = this.checkBoxShowLegend.Checked;
			this.groupBoxPlacenent.Enabled = this.checkBoxShowLegend.Checked;

			// Update sample
			this.chartSample.Legend.Enabled = this.checkBoxShowLegend.Checked;
		}

		private void checkBoxPlaceInsideArea_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!this.loadingData)
			{
				this.placeInsideAreaChanged = true;
			}
			
			// Update sample
			this.chartSample.Legend.DockInsideChartArea = this.checkBoxPlaceInsideArea.Checked;
			// The preview's only chart area is named "Default" in InitializeComponent, so that
			// name is used here rather than the real chart's area name.
			this.chartSample.Legend.DockToChartArea = this.checkBoxPlaceInsideArea.Checked ? "Default" : "NotSet";
		}

		private void radioButtonStyle_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!this.loadingData)
			{
				this.styleChanged = true;
			}
			
			// Update sample
			if( this.styleChanged )
			{
				if( this.radioButtonColumn.Checked )
				{
					this.chartSample.Legend.LegendStyle = LegendStyle.Column;
				}
				else if( this.radioButtonRow.Checked )
				{
					this.chartSample.Legend.LegendStyle = LegendStyle.Row;
				}
				else if( this.radioButtonTable.Checked )
				{
					this.chartSample.Legend.LegendStyle = LegendStyle.Table;
				}
			}
		}

		private void radioButtonPlacement_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!this.loadingData)
			{
				this.placementChanged = true;
			}
			
			// Update sample
			if( this.placementChanged )
			{
				if( this.radioButtonTopLeft.Checked )
				{
					this.chartSample.Legend.Docking = LegendDocking.Top;
					this.chartSample.Legend.Alignment = StringAlignment.Near;
				}
				else if( this.radioButtonTop.Checked )
				{
					this.chartSample.Legend.Docking = LegendDocking.Top;
					this.chartSample.Legend.Alignment = StringAlignment.Center;
				}
				else if( this.radioButtonTopRight.Checked )
				{
					this.chartSample.Legend.Docking = LegendDocking.Top;
					this.chartSample.Legend.Alignment = StringAlignment.Far;
				}
				else if( this.radioButtonBottomLeft.Checked )
				{
					this.chartSample.Legend.Docking = LegendDocking.Bottom;
					this.chartSample.Legend.Alignment = StringAlignment.Near;
				}
				else if( this.radioButtonBottom.Checked )
				{
					this.chartSample.Legend.Docking = LegendDocking.Bottom;
					this.chartSample.Legend.Alignment = StringAlignment.Center;
				}
				else if( this.radioButtonBottomRight.Checked )
				{
					this.chartSample.Legend.Docking = LegendDocking.Bottom;
					this.chartSample.Legend.Alignment = StringAlignment.Far;
				}
				else if( this.radioButtonRightTop.Checked )
				{
					this.chartSample.Legend.Docking = LegendDocking.Right;
					this.chartSample.Legend.Alignment = StringAlignment.Near;
				}
				else if( this.radioButtonRight.Checked )
				{
					this.chartSample.Legend.Docking = LegendDocking.Right;
					this.chartSample.Legend.Alignment = StringAlignment.Center;
				}
				else if( this.radioButtonRightBottom.Checked )
				{
					this.chartSample.Legend.Docking = LegendDocking.Right;
					this.chartSample.Legend.Alignment = StringAlignment.Far;
				}
				else if( this.radioButtonLeftTop.Checked )
				{
					this.chartSample.Legend.Docking = LegendDocking.Left;
					this.chartSample.Legend.Alignment = StringAlignment.Near;
				}
				else if( this.radioButtonLeft.Checked )
				{
					this.chartSample.Legend.Docking = LegendDocking.Left;
					this.chartSample.Legend.Alignment = StringAlignment.Center;
				}
				else if( this.radioButtonLeftBottom.Checked )
				{
					this.chartSample.Legend.Docking = LegendDocking.Left;
					this.chartSample.Legend.Alignment = StringAlignment.Far;
				}
			}
		}
	}
}
