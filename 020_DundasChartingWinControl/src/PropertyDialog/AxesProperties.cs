/*
 * Lets the user edit either the X or the Y axes of a chart on one property page, previewing every
 * edit on a small sample chart before it is written back. SetContext stores the chart and context,
 * finds the matching axes and loads the first one into the controls while loadingData is set. It
 * then replays the control handlers so the sample axis matches the controls. Each handler writes
 * its value to the sample axis and, outside loading, raises a per-property changed flag.
 * ApplyChanges copies only the flagged properties from the sample axis to every matching axis and
 * clears the flags. XAxisMode must be set before SetContext, because it picks which axis every
 * method works on.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Dundas.Charting.WinControl.PropertyDialog
{
	/// <summary>
	/// Axes properties editng form.
	/// </summary>
	internal class AxesProperties : System.Windows.Forms.UserControl , IPropertyPageControl
	{
		#region Fields

		// Reference to Chart object
		private Chart chart = null;

		// Context
		private Array context = null;

		// Pressed button identification flags
		private bool	visibleChanged = false;
		/// <summary>
		/// Each of these flags is raised by its control handler only while loadingData is false.
		/// ApplyChanges writes just the flagged properties, so axis values the user never touched
		/// are left as they are, even when several axes with different settings are edited
		/// together.
		/// </summary>
		private bool	marginChanged = false;
		private bool	reversedChanged = false;
		private bool	interlacedChanged = false;
		private bool	majorGridChanged = false;
		private bool	minorGridChanged = false;
		private bool	formatChanged = false;
		private bool	titleChanged = false;
		private bool	fontChanged = false;

		// Axis mode: true for enabled X axis
		internal bool XAxisMode = true;

		// True if currently seted label format is for date axis
		private bool	isDateAxis = false;

		// True when data is loaded into the control
		private bool	loadingData = false;

		// AXis title font
		private Font	font = new Font( ChartPicture.GetDefaultFontFamilyName(), 8 );

		/// <summary>
		/// A group box used to group controls together.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBoxFormat;
		/// <summary>
		/// A numeric up down control used to enter the axis value precision.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDownPrecision;
		/// <summary>
		/// A combo box used to select the axis value format.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxFormat;
		/// <summary>
		/// A font dialog control used to select font for axis title.
		/// </summary>
		private System.Windows.Forms.FontDialog fontDialog;
		/// <summary>
		/// A label with axis precision.
		/// </summary>
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// A button.
		/// </summary>
		private System.Windows.Forms.Button buttonFont;
		/// <summary>
		/// A group box used to group controls together.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBoxAxis;
		/// <summary>
		/// A check box used to select axis as reversed.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxReversed;
		/// <summary>
		/// A check box used to select axis as visible.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxVisible;
		/// <summary>
		/// A check box used to select grids for minor tickmarks.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxMinorGrids;
		/// <summary>
		/// A check box used to select grids for major tickmarks.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxMajorGrids;
		/// <summary>
		/// A check box used to select axis side gap.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxSideMargin;
		/// <summary>
		/// A check box used to select interlaced onlaped strips.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxInterlacedSttrips;
		/// <summary>
		/// A text box used to enter the axis title.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxTitle;
		/// <summary>
		/// A group box used to group controls together.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBoxTitle;
		/// <summary>
		/// A group box used to group controls together.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBoxSample;
		/// <summary>
		/// Sample chart used to test chart properties.
		/// </summary>
		private Chart chartSample;

		#endregion

		#region Designer variables

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		#region Constructor and deconstructor sectrion

		/// <summary>
		/// Public contructor
		/// </summary>
		public AxesProperties()
		{
			// Call InitializeComponent
			InitializeComponent();
		}

		#endregion

		#region Utilities functions

		/// <summary>
		/// Returns sample chart axis
		/// </summary>
		/// <returns>Sample chart axis object</returns>
		private Axis GetSampleAxis()
		{
			// Always reads chart area 0 of the sample chart, which InitializeComponent creates as
			// its single chart area.
			if( this.XAxisMode )
				return this.chartSample.ChartAreas[0].AxisX;
			else
				return this.chartSample.ChartAreas[0].AxisY;
		}

		/// <summary>
		/// Finds all axes that are relevant in current context.
		/// </summary>
		/// <returns>ArrayList of axes that are applicable in current ocntext.</returns>
		private ArrayList GetApplicableAxes()
		{
			// Duplicates are not removed. A context holding both the chart and one of its areas
			// adds that area's axis twice, and ApplyChanges then writes it twice with the same
			// values.
			ArrayList applicableAxes = new ArrayList();

			// Walk thrue all objects in context
			foreach( object item in this.context )
			{
				// Object is chart area or it is on it nested levels
				if( item == null || item is Chart )
				{
					// A null or Chart item stands for the whole chart, so the primary axis of
					// every chart area is added. Secondary X2/Y2 axes are not added on this path.
					foreach( ChartArea chartArea in this.chart.ChartAreas )
					{
						if(this.XAxisMode)
							applicableAxes.Add( chartArea.AxisX );
						else
							applicableAxes.Add( chartArea.AxisY );
					}
				}
				else if( item is ChartArea )
				{
					if(this.XAxisMode)
						applicableAxes.Add( ((ChartArea)item).AxisX );
					else
						applicableAxes.Add( ((ChartArea)item).AxisY );
				}
				else if( item is Axis || item is Grid )
				{
					// A Grid item is mapped to the axis it belongs to through its axis field, so
					// the grid's axis is edited.
					Axis	axis = null;
					if(item is Axis)
						axis = (Axis)item;
					else
						axis = ((Grid)item).axis;

					// An axis given directly is kept only if it matches the mode: X or X2 in X
					// mode, Y or Y2 otherwise. Secondary axes can only reach the list this way.
					if(this.XAxisMode)
					{
						if( axis.axisType == AxisName.X || axis.axisType == AxisName.X2 )
							applicableAxes.Add(axis);
					}
					if(!this.XAxisMode)
					{
						if( axis.axisType == AxisName.Y || axis.axisType == AxisName.Y2 )
							applicableAxes.Add(axis);
					}
				}
			}

			// The list is empty when no context item matches the mode. It must not be built before
			// SetContext has stored the context.
			return applicableAxes;
		}

		/// <summary>
		/// Checks if specified series is using specified axis type.
		/// </summary>
		/// <param name="series">Series object to test.</param>
		/// <param name="xAxis">When true X axis is tested otherwise Y axis.</param>
		/// <returns>True if specified series use specified axis.</returns>
		private static bool	SeriesUseAxis( Series series, bool xAxis )
		{
			// Check if series use X axis
			if(series.Type == SeriesChartType.Doughnut ||
				series.Type == SeriesChartType.Pie ||
				series.Type == SeriesChartType.Funnel ||
				series.Type == SeriesChartType.Pyramid)
			{
				// Doughnut, Pie, Funnel and Pyramid series are treated as using neither axis,
				// whichever one is asked about.
				return false;
			}
			// Radar counts as using the Y axis but not the X axis.
			if(series.Type == SeriesChartType.Radar && xAxis)
			{
				return false;
			}

			return true;
		}

		#endregion

		#region Overridden control methods

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are disposed here, and only on an explicit Dispose call, not
			// during finalization.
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

		#region IPropertyPageControl memebers implementation

		/// <summary>
		/// Called when page is selected.
		/// </summary>
		/// <param name="parentForm">Parenet property builder form.</param>
		public void	PropertiesSelected( PropertyDialogForm parentForm )
		{
			// Raised so that the handler calls below only refresh the sample chart and do not mark
			// any property as changed by the user.
			this.loadingData = true;

			// Set selected chart type
			SeriesChartType	selectedChartType = parentForm.GetChartSeriesType();
			// The sample series take the chart type currently chosen in the parent form, so the
			// preview reflects that type.
			foreach(Series series in this.chartSample.Series)
			{
				series.Type = selectedChartType;
			}

			// Uses the same type test as SeriesUseAxis. For example, Radar in X mode disables the
			// whole page, while Radar in Y mode leaves it enabled.
			bool	AxesUsable = true;
			if(selectedChartType == SeriesChartType.Doughnut ||
				selectedChartType == SeriesChartType.Pie ||
				selectedChartType == SeriesChartType.Funnel ||
				selectedChartType == SeriesChartType.Pyramid)
			{
				AxesUsable = false;
			}
			else if(selectedChartType == SeriesChartType.Radar && this.XAxisMode)
			{
				AxesUsable = false;
			}

			this.Enabled = AxesUsable;
			// Handlers are replayed with a null sender to push the current control values onto the
			// sample axis again after the series type change.
			this.checkBoxVisible_CheckedChanged(null,EventArgs.Empty);
			this.checkBoxMajorGrids_CheckedChanged(null,EventArgs.Empty);
			this.checkBoxMinorGrids_CheckedChanged(null,EventArgs.Empty);
			this.checkBoxInterlacedSttrips_CheckedChanged(null,EventArgs.Empty);
			this.checkBoxReversed_CheckedChanged(null,EventArgs.Empty);
			this.checkBoxSideMargin_CheckedChanged(null,EventArgs.Empty);
			this.comboBoxFormat_SelectedIndexChanged(null,EventArgs.Empty);
			this.textBoxTitle_TextChanged(null,EventArgs.Empty);

			this.loadingData = false;
		}

		/// <summary>
		/// Checks if specified object is supported in applied context.
		/// </summary>
		/// <returns>True is object is supported in context.</returns>
		static public bool IsContextSupported( Chart chart, object [] context, bool xAxis )
		{
			// Walk thrue all objects in context
			foreach( object item in context )
			{
				// Object is chart or chart area or it is on it nested levels
				if( item == null || item is Chart )
				{
					// For the whole chart, only the first series decides. A chart with no series
					// makes this item unsupported.
					if(chart.Series.Count > 0)
					{
						if(AxesProperties.SeriesUseAxis(chart.Series[0],xAxis))
							return true;
					}
				}
				else if( item is ChartArea )
				{
					// A chart area is supported if any series drawn in it, matched by area name,
					// uses the requested axis.
					foreach(Series series in chart.Series)
					{
						if(series.ChartArea == ((ChartArea)item).Name)
						{
							if(AxesProperties.SeriesUseAxis(series,xAxis))
								return true;
						}
					}
				}
				else if( item is Axis || item is Grid )
				{
					Axis	axis = null;
					if(item is Axis)
						axis = (Axis)item;
					else
						axis = ((Grid)item).axis;

					// Axis and grid items are matched on axis type alone, ignoring which series
					// types are in use.
					if(xAxis)
					{
						if( axis.axisType == AxisName.X || axis.axisType == AxisName.X2 )
							return true;
					}
					if(!xAxis)
					{
						if( axis.axisType == AxisName.Y || axis.axisType == AxisName.Y2 )
							return true;
					}
				}
			}
			// Reached when no item qualifies, including an empty context.
			return false;
		}

		/// <summary>
		/// Sets applied context as object array.
		/// </summary>
		/// <param name="parentForm">Reference to parent property builder form.</param>
		/// <param name="chart">Chart object.</param>
		/// <param name="context">Applied context.</param>
		public void SetContext( PropertyDialogForm parentForm, Chart chart, object [] context )
		{
			// Set chart and context
			this.chart = chart;
			// The stored context is read again by GetApplicableAxes during ApplyChanges, so later
			// edits go to the same set of axes.
			this.context = context;

			// Set proper axis type
			this.chartSample.ChartAreas[0].AxisX.Enabled = this.XAxisMode ? AxisEnabled.Auto : AxisEnabled.False;
			// Only the axis being edited is enabled on the sample chart, so the preview shows just
			// that axis.
			this.chartSample.ChartAreas[0].AxisY.Enabled = (!this.XAxisMode) ? AxisEnabled.Auto : AxisEnabled.False;

			// Find all axes that are applicable in current ocntext.
			ArrayList applicableAxes = GetApplicableAxes();

			// With no matching axes, the controls keep their previous values and the sample chart
			// is not refreshed.
			if(applicableAxes.Count > 0)
			{
				// Get first axis in context
				Axis firstAxis = (Axis)applicableAxes[0];

				// Initialize conrols with axis data
				this.loadingData = true;

				// Any Enabled value other than False, such as Auto, shows as checked.
				this.checkBoxVisible.Checked		= (firstAxis.Enabled == AxisEnabled.False) ? false : true;
				this.checkBoxMajorGrids.Checked		= firstAxis.MajorGrid.Enabled;
				this.checkBoxMinorGrids.Checked		= firstAxis.MinorGrid.Enabled;
				this.checkBoxInterlacedSttrips.Checked = firstAxis.Interlaced;
				this.checkBoxReversed.Checked		= firstAxis.Reverse;
				this.checkBoxSideMargin.Checked		= firstAxis.Margin;
				this.textBoxTitle.Text				= firstAxis.Title;
				// Kept as the starting font for the font dialog.
				this.font							= firstAxis.TitleFont;
				this.isDateAxis						= false;

				// Get value type
				ChartValueTypes	valueType = firstAxis.GetAxisValuesType();
				if(valueType == ChartValueTypes.Time ||
					valueType == ChartValueTypes.Date ||
					valueType == ChartValueTypes.DateTime) 
				{
					this.isDateAxis = true;
				}
				// Precision has no meaning for the date format strings built in
				// comboBoxFormat_SelectedIndexChanged.
				this.numericUpDownPrecision.Enabled = !isDateAxis;

				// Load list of label formats
				string	labelFormat = firstAxis.LabelStyle.Format;
				// The order of the items must match the index arrays in
				// comboBoxFormat_SelectedIndexChanged and the character tests below.
				this.comboBoxFormat.Items.Clear();
				if(!isDateAxis)
				{
					this.comboBoxFormat.Items.Add("Currency");
					this.comboBoxFormat.Items.Add("Scientific");
					this.comboBoxFormat.Items.Add("Fixed-point");
					this.comboBoxFormat.Items.Add("General");
					this.comboBoxFormat.Items.Add("Number");
					this.comboBoxFormat.Items.Add("Percent");
				}
				else
				{
					this.comboBoxFormat.Items.Add("Short Date");
					this.comboBoxFormat.Items.Add("Short Time");
					this.comboBoxFormat.Items.Add("Long Time");
					this.comboBoxFormat.Items.Add("General Date/Time");
					this.comboBoxFormat.Items.Add("Month Day");
					this.comboBoxFormat.Items.Add("Year Month");
				}

				// Select proper item
				if(labelFormat.Length > 0 && labelFormat.Length <= 3)
				{
					if(!isDateAxis)
					{
						if(labelFormat[0] == 'C')
							this.comboBoxFormat.SelectedIndex = 0;
						else if(labelFormat[0] == 'E')
							this.comboBoxFormat.SelectedIndex = 1;
						else if(labelFormat[0] == 'F')
							this.comboBoxFormat.SelectedIndex = 2;
						else if(labelFormat[0] == 'G')
							this.comboBoxFormat.SelectedIndex = 3;
						else if(labelFormat[0] == 'N')
							this.comboBoxFormat.SelectedIndex = 4;
						else if(labelFormat[0] == 'P')
							this.comboBoxFormat.SelectedIndex = 5;
						else
							this.comboBoxFormat.SelectedIndex = -1;

						// For a bare "N", Substring(1) is empty, so int.Parse throws. A value
						// above the control's Maximum of 10 also throws. In both cases the catch
						// leaves the previous precision in place.
						if(this.comboBoxFormat.SelectedIndex != -1)
						{
							try
							{
								this.numericUpDownPrecision.Value = int.Parse(labelFormat.Substring(1));
							}
							catch
							{
							}
						}
					}
					else
					{
						// The date letters are case-sensitive, so "D" matches nothing here and
						// clears the selection.
						if(labelFormat[0] == 'd')
							this.comboBoxFormat.SelectedIndex = 0;
						else if(labelFormat[0] == 't')
							this.comboBoxFormat.SelectedIndex = 1;
						else if(labelFormat[0] == 'T')
							this.comboBoxFormat.SelectedIndex = 2;
						else if(labelFormat[0] == 'g')
							this.comboBoxFormat.SelectedIndex = 3;
						else if(labelFormat[0] == 'M')
							this.comboBoxFormat.SelectedIndex = 4;
						else if(labelFormat[0] == 'Y')
							this.comboBoxFormat.SelectedIndex = 5;
						else
							this.comboBoxFormat.SelectedIndex = -1;
					}
				}
				else
				{
					// With no selection, the format handler does not write any format, so the
					// sample axis keeps whatever label format it already had.
					this.comboBoxFormat.SelectedIndex = -1;
					this.numericUpDownPrecision.Value = 0;
				}

				// Set sample chart type
				SeriesChartType	selectedChartType = parentForm.GetChartSeriesType();
				foreach(Series series in this.chartSample.Series)
				{
					series.Type = selectedChartType;
				}

				// Update sample chart
				this.checkBoxVisible_CheckedChanged(null,EventArgs.Empty);
				this.checkBoxMajorGrids_CheckedChanged(null,EventArgs.Empty);
				this.checkBoxMinorGrids_CheckedChanged(null,EventArgs.Empty);
				this.checkBoxInterlacedSttrips_CheckedChanged(null,EventArgs.Empty);
				this.checkBoxReversed_CheckedChanged(null,EventArgs.Empty);
				this.checkBoxSideMargin_CheckedChanged(null,EventArgs.Empty);
				this.comboBoxFormat_SelectedIndexChanged(null,EventArgs.Empty);
				this.textBoxTitle_TextChanged(null,EventArgs.Empty);
				// No handler covers the title font, so the sample axis takes it straight from the
				// loaded axis.
				this.GetSampleAxis().TitleFont	= firstAxis.TitleFont;

				this.loadingData = false;
			}
		}

		/// <summary>
		/// Apply changes to the chart
		/// </summary>
		public void	ApplyChanges()
		{
			// Find all axes that are applicable in current ocntext.
			ArrayList applicableAxes = this.GetApplicableAxes();

			// Change selected properties for all axes
			foreach(Axis axis in applicableAxes)
			{
				// Apply changes
				if(this.visibleChanged)
				{
					// Values come from the sample axis rather than the controls, so the sample
					// axis is the single holder of the edited state.
					axis.Enabled = this.GetSampleAxis().Enabled;
				}
				if(this.marginChanged)
				{
					axis.Margin = this.GetSampleAxis().Margin;
				}
				if(this.reversedChanged)
				{
					axis.Reverse = this.GetSampleAxis().Reverse;
				}
				if(this.interlacedChanged)
				{
					axis.Interlaced = this.GetSampleAxis().Interlaced;
				}
				if(this.majorGridChanged)
				{
					axis.MajorGrid.Enabled = this.GetSampleAxis().MajorGrid.Enabled;
				}
				if(this.minorGridChanged)
				{
					axis.MinorGrid.Enabled = this.GetSampleAxis().MinorGrid.Enabled;
				}
				if(this.formatChanged)
				{
					axis.LabelStyle.Format = this.GetSampleAxis().LabelStyle.Format;
				}
				if(this.titleChanged)
				{
					axis.Title		 = this.GetSampleAxis().Title;
				}
				if(this.fontChanged)
				{
					axis.TitleFont = this.GetSampleAxis().TitleFont;
				}
			}

			// Clear changed flags
			this.visibleChanged		= false;
			this.marginChanged		= false;
			this.reversedChanged	= false;
			this.interlacedChanged	= false;
			this.majorGridChanged	= false;
			this.minorGridChanged	= false;
			this.formatChanged		= false;
			this.titleChanged		= false;
			this.fontChanged		= false;
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AxesProperties));
			Dundas.Charting.WinControl.ChartArea chartArea1 = new Dundas.Charting.WinControl.ChartArea();
			Dundas.Charting.WinControl.Legend legend1 = new Dundas.Charting.WinControl.Legend();
			Dundas.Charting.WinControl.Series series1 = new Dundas.Charting.WinControl.Series();
			Dundas.Charting.WinControl.Series series2 = new Dundas.Charting.WinControl.Series();
			this.groupBoxAxis = new System.Windows.Forms.GroupBox();
			this.checkBoxReversed = new System.Windows.Forms.CheckBox();
			this.checkBoxVisible = new System.Windows.Forms.CheckBox();
			this.checkBoxMinorGrids = new System.Windows.Forms.CheckBox();
			this.checkBoxMajorGrids = new System.Windows.Forms.CheckBox();
			this.checkBoxSideMargin = new System.Windows.Forms.CheckBox();
			this.checkBoxInterlacedSttrips = new System.Windows.Forms.CheckBox();
			this.textBoxTitle = new System.Windows.Forms.TextBox();
			this.groupBoxFormat = new System.Windows.Forms.GroupBox();
			this.numericUpDownPrecision = new System.Windows.Forms.NumericUpDown();
			this.comboBoxFormat = new System.Windows.Forms.ComboBox();
			this.groupBoxTitle = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.buttonFont = new System.Windows.Forms.Button();
			this.fontDialog = new System.Windows.Forms.FontDialog();
			this.groupBoxSample = new System.Windows.Forms.GroupBox();
			this.chartSample = new Dundas.Charting.WinControl.Chart();
			this.groupBoxAxis.SuspendLayout();
			this.groupBoxFormat.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPrecision)).BeginInit();
			this.groupBoxTitle.SuspendLayout();
			this.groupBoxSample.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chartSample)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxAxis
			// 
			this.groupBoxAxis.AccessibleDescription = ((string)(resources.GetObject("groupBoxAxis.AccessibleDescription")));
			this.groupBoxAxis.AccessibleName = ((string)(resources.GetObject("groupBoxAxis.AccessibleName")));
			this.groupBoxAxis.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxAxis.Anchor")));
			this.groupBoxAxis.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxAxis.BackgroundImage")));
			this.groupBoxAxis.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.checkBoxReversed,
																						this.checkBoxVisible,
																						this.checkBoxMinorGrids,
																						this.checkBoxMajorGrids,
																						this.checkBoxSideMargin,
																						this.checkBoxInterlacedSttrips});
			this.groupBoxAxis.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxAxis.Dock")));
			this.groupBoxAxis.Enabled = ((bool)(resources.GetObject("groupBoxAxis.Enabled")));
			this.groupBoxAxis.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxAxis.Font")));
			this.groupBoxAxis.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxAxis.ImeMode")));
			this.groupBoxAxis.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxAxis.Location")));
			this.groupBoxAxis.Name = "groupBoxAxis";
			this.groupBoxAxis.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxAxis.RightToLeft")));
			this.groupBoxAxis.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxAxis.Size")));
			this.groupBoxAxis.TabIndex = ((int)(resources.GetObject("groupBoxAxis.TabIndex")));
			this.groupBoxAxis.TabStop = false;
			this.groupBoxAxis.Text = resources.GetString("groupBoxAxis.Text");
			this.groupBoxAxis.Visible = ((bool)(resources.GetObject("groupBoxAxis.Visible")));
			// 
			// checkBoxReversed
			// 
			this.checkBoxReversed.AccessibleDescription = ((string)(resources.GetObject("checkBoxReversed.AccessibleDescription")));
			this.checkBoxReversed.AccessibleName = ((string)(resources.GetObject("checkBoxReversed.AccessibleName")));
			this.checkBoxReversed.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxReversed.Anchor")));
			this.checkBoxReversed.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxReversed.Appearance")));
			this.checkBoxReversed.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxReversed.BackgroundImage")));
			this.checkBoxReversed.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxReversed.CheckAlign")));
			this.checkBoxReversed.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxReversed.Dock")));
			this.checkBoxReversed.Enabled = ((bool)(resources.GetObject("checkBoxReversed.Enabled")));
			this.checkBoxReversed.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxReversed.FlatStyle")));
			this.checkBoxReversed.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxReversed.Font")));
			this.checkBoxReversed.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxReversed.Image")));
			this.checkBoxReversed.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxReversed.ImageAlign")));
			this.checkBoxReversed.ImageIndex = ((int)(resources.GetObject("checkBoxReversed.ImageIndex")));
			this.checkBoxReversed.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxReversed.ImeMode")));
			this.checkBoxReversed.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxReversed.Location")));
			this.checkBoxReversed.Name = "checkBoxReversed";
			this.checkBoxReversed.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxReversed.RightToLeft")));
			this.checkBoxReversed.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxReversed.Size")));
			this.checkBoxReversed.TabIndex = ((int)(resources.GetObject("checkBoxReversed.TabIndex")));
			this.checkBoxReversed.Text = resources.GetString("checkBoxReversed.Text");
			this.checkBoxReversed.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxReversed.TextAlign")));
			this.checkBoxReversed.Visible = ((bool)(resources.GetObject("checkBoxReversed.Visible")));
			this.checkBoxReversed.CheckedChanged += new System.EventHandler(this.checkBoxReversed_CheckedChanged);
			// 
			// checkBoxVisible
			// 
			this.checkBoxVisible.AccessibleDescription = ((string)(resources.GetObject("checkBoxVisible.AccessibleDescription")));
			this.checkBoxVisible.AccessibleName = ((string)(resources.GetObject("checkBoxVisible.AccessibleName")));
			this.checkBoxVisible.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxVisible.Anchor")));
			this.checkBoxVisible.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxVisible.Appearance")));
			this.checkBoxVisible.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxVisible.BackgroundImage")));
			this.checkBoxVisible.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxVisible.CheckAlign")));
			this.checkBoxVisible.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxVisible.Dock")));
			this.checkBoxVisible.Enabled = ((bool)(resources.GetObject("checkBoxVisible.Enabled")));
			this.checkBoxVisible.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxVisible.FlatStyle")));
			this.checkBoxVisible.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxVisible.Font")));
			this.checkBoxVisible.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxVisible.Image")));
			this.checkBoxVisible.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxVisible.ImageAlign")));
			this.checkBoxVisible.ImageIndex = ((int)(resources.GetObject("checkBoxVisible.ImageIndex")));
			this.checkBoxVisible.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxVisible.ImeMode")));
			this.checkBoxVisible.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxVisible.Location")));
			this.checkBoxVisible.Name = "checkBoxVisible";
			this.checkBoxVisible.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxVisible.RightToLeft")));
			this.checkBoxVisible.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxVisible.Size")));
			this.checkBoxVisible.TabIndex = ((int)(resources.GetObject("checkBoxVisible.TabIndex")));
			this.checkBoxVisible.Text = resources.GetString("checkBoxVisible.Text");
			this.checkBoxVisible.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxVisible.TextAlign")));
			this.checkBoxVisible.Visible = ((bool)(resources.GetObject("checkBoxVisible.Visible")));
			this.checkBoxVisible.CheckedChanged += new System.EventHandler(this.checkBoxVisible_CheckedChanged);
			// 
			// checkBoxMinorGrids
			// 
			this.checkBoxMinorGrids.AccessibleDescription = ((string)(resources.GetObject("checkBoxMinorGrids.AccessibleDescription")));
			this.checkBoxMinorGrids.AccessibleName = ((string)(resources.GetObject("checkBoxMinorGrids.AccessibleName")));
			this.checkBoxMinorGrids.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxMinorGrids.Anchor")));
			this.checkBoxMinorGrids.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxMinorGrids.Appearance")));
			this.checkBoxMinorGrids.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxMinorGrids.BackgroundImage")));
			this.checkBoxMinorGrids.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxMinorGrids.CheckAlign")));
			this.checkBoxMinorGrids.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxMinorGrids.Dock")));
			this.checkBoxMinorGrids.Enabled = ((bool)(resources.GetObject("checkBoxMinorGrids.Enabled")));
			this.checkBoxMinorGrids.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxMinorGrids.FlatStyle")));
			this.checkBoxMinorGrids.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxMinorGrids.Font")));
			this.checkBoxMinorGrids.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxMinorGrids.Image")));
			this.checkBoxMinorGrids.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxMinorGrids.ImageAlign")));
			this.checkBoxMinorGrids.ImageIndex = ((int)(resources.GetObject("checkBoxMinorGrids.ImageIndex")));
			this.checkBoxMinorGrids.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxMinorGrids.ImeMode")));
			this.checkBoxMinorGrids.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxMinorGrids.Location")));
			this.checkBoxMinorGrids.Name = "checkBoxMinorGrids";
			this.checkBoxMinorGrids.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxMinorGrids.RightToLeft")));
			this.checkBoxMinorGrids.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxMinorGrids.Size")));
			this.checkBoxMinorGrids.TabIndex = ((int)(resources.GetObject("checkBoxMinorGrids.TabIndex")));
			this.checkBoxMinorGrids.Text = resources.GetString("checkBoxMinorGrids.Text");
			this.checkBoxMinorGrids.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxMinorGrids.TextAlign")));
			this.checkBoxMinorGrids.Visible = ((bool)(resources.GetObject("checkBoxMinorGrids.Visible")));
			this.checkBoxMinorGrids.CheckedChanged += new System.EventHandler(this.checkBoxMinorGrids_CheckedChanged);
			// 
			// checkBoxMajorGrids
			// 
			this.checkBoxMajorGrids.AccessibleDescription = ((string)(resources.GetObject("checkBoxMajorGrids.AccessibleDescription")));
			this.checkBoxMajorGrids.AccessibleName = ((string)(resources.GetObject("checkBoxMajorGrids.AccessibleName")));
			this.checkBoxMajorGrids.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxMajorGrids.Anchor")));
			this.checkBoxMajorGrids.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxMajorGrids.Appearance")));
			this.checkBoxMajorGrids.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxMajorGrids.BackgroundImage")));
			this.checkBoxMajorGrids.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxMajorGrids.CheckAlign")));
			this.checkBoxMajorGrids.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxMajorGrids.Dock")));
			this.checkBoxMajorGrids.Enabled = ((bool)(resources.GetObject("checkBoxMajorGrids.Enabled")));
			this.checkBoxMajorGrids.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxMajorGrids.FlatStyle")));
			this.checkBoxMajorGrids.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxMajorGrids.Font")));
			this.checkBoxMajorGrids.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxMajorGrids.Image")));
			this.checkBoxMajorGrids.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxMajorGrids.ImageAlign")));
			this.checkBoxMajorGrids.ImageIndex = ((int)(resources.GetObject("checkBoxMajorGrids.ImageIndex")));
			this.checkBoxMajorGrids.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxMajorGrids.ImeMode")));
			this.checkBoxMajorGrids.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxMajorGrids.Location")));
			this.checkBoxMajorGrids.Name = "checkBoxMajorGrids";
			this.checkBoxMajorGrids.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxMajorGrids.RightToLeft")));
			this.checkBoxMajorGrids.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxMajorGrids.Size")));
			this.checkBoxMajorGrids.TabIndex = ((int)(resources.GetObject("checkBoxMajorGrids.TabIndex")));
			this.checkBoxMajorGrids.Text = resources.GetString("checkBoxMajorGrids.Text");
			this.checkBoxMajorGrids.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxMajorGrids.TextAlign")));
			this.checkBoxMajorGrids.Visible = ((bool)(resources.GetObject("checkBoxMajorGrids.Visible")));
			this.checkBoxMajorGrids.CheckedChanged += new System.EventHandler(this.checkBoxMajorGrids_CheckedChanged);
			// 
			// checkBoxSideMargin
			// 
			this.checkBoxSideMargin.AccessibleDescription = ((string)(resources.GetObject("checkBoxSideMargin.AccessibleDescription")));
			this.checkBoxSideMargin.AccessibleName = ((string)(resources.GetObject("checkBoxSideMargin.AccessibleName")));
			this.checkBoxSideMargin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxSideMargin.Anchor")));
			this.checkBoxSideMargin.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxSideMargin.Appearance")));
			this.checkBoxSideMargin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxSideMargin.BackgroundImage")));
			this.checkBoxSideMargin.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSideMargin.CheckAlign")));
			this.checkBoxSideMargin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxSideMargin.Dock")));
			this.checkBoxSideMargin.Enabled = ((bool)(resources.GetObject("checkBoxSideMargin.Enabled")));
			this.checkBoxSideMargin.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxSideMargin.FlatStyle")));
			this.checkBoxSideMargin.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxSideMargin.Font")));
			this.checkBoxSideMargin.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxSideMargin.Image")));
			this.checkBoxSideMargin.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSideMargin.ImageAlign")));
			this.checkBoxSideMargin.ImageIndex = ((int)(resources.GetObject("checkBoxSideMargin.ImageIndex")));
			this.checkBoxSideMargin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxSideMargin.ImeMode")));
			this.checkBoxSideMargin.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxSideMargin.Location")));
			this.checkBoxSideMargin.Name = "checkBoxSideMargin";
			this.checkBoxSideMargin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxSideMargin.RightToLeft")));
			this.checkBoxSideMargin.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxSideMargin.Size")));
			this.checkBoxSideMargin.TabIndex = ((int)(resources.GetObject("checkBoxSideMargin.TabIndex")));
			this.checkBoxSideMargin.Text = resources.GetString("checkBoxSideMargin.Text");
			this.checkBoxSideMargin.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxSideMargin.TextAlign")));
			this.checkBoxSideMargin.Visible = ((bool)(resources.GetObject("checkBoxSideMargin.Visible")));
			this.checkBoxSideMargin.CheckedChanged += new System.EventHandler(this.checkBoxSideMargin_CheckedChanged);
			// 
			// checkBoxInterlacedSttrips
			// 
			this.checkBoxInterlacedSttrips.AccessibleDescription = ((string)(resources.GetObject("checkBoxInterlacedSttrips.AccessibleDescription")));
			this.checkBoxInterlacedSttrips.AccessibleName = ((string)(resources.GetObject("checkBoxInterlacedSttrips.AccessibleName")));
			this.checkBoxInterlacedSttrips.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxInterlacedSttrips.Anchor")));
			this.checkBoxInterlacedSttrips.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxInterlacedSttrips.Appearance")));
			this.checkBoxInterlacedSttrips.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxInterlacedSttrips.BackgroundImage")));
			this.checkBoxInterlacedSttrips.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxInterlacedSttrips.CheckAlign")));
			this.checkBoxInterlacedSttrips.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxInterlacedSttrips.Dock")));
			this.checkBoxInterlacedSttrips.Enabled = ((bool)(resources.GetObject("checkBoxInterlacedSttrips.Enabled")));
			this.checkBoxInterlacedSttrips.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxInterlacedSttrips.FlatStyle")));
			this.checkBoxInterlacedSttrips.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxInterlacedSttrips.Font")));
			this.checkBoxInterlacedSttrips.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxInterlacedSttrips.Image")));
			this.checkBoxInterlacedSttrips.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxInterlacedSttrips.ImageAlign")));
			this.checkBoxInterlacedSttrips.ImageIndex = ((int)(resources.GetObject("checkBoxInterlacedSttrips.ImageIndex")));
			this.checkBoxInterlacedSttrips.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxInterlacedSttrips.ImeMode")));
			this.checkBoxInterlacedSttrips.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxInterlacedSttrips.Location")));
			this.checkBoxInterlacedSttrips.Name = "checkBoxInterlacedSttrips";
			this.checkBoxInterlacedSttrips.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxInterlacedSttrips.RightToLeft")));
			this.checkBoxInterlacedSttrips.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxInterlacedSttrips.Size")));
			this.checkBoxInterlacedSttrips.TabIndex = ((int)(resources.GetObject("checkBoxInterlacedSttrips.TabIndex")));
			this.checkBoxInterlacedSttrips.Text = resources.GetString("checkBoxInterlacedSttrips.Text");
			this.checkBoxInterlacedSttrips.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxInterlacedSttrips.TextAlign")));
			this.checkBoxInterlacedSttrips.Visible = ((bool)(resources.GetObject("checkBoxInterlacedSttrips.Visible")));
			this.checkBoxInterlacedSttrips.CheckedChanged += new System.EventHandler(this.checkBoxInterlacedSttrips_CheckedChanged);
			// 
			// textBoxTitle
			// 
			this.textBoxTitle.AccessibleDescription = ((string)(resources.GetObject("textBoxTitle.AccessibleDescription")));
			this.textBoxTitle.AccessibleName = ((string)(resources.GetObject("textBoxTitle.AccessibleName")));
			this.textBoxTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxTitle.Anchor")));
			this.textBoxTitle.AutoSize = ((bool)(resources.GetObject("textBoxTitle.AutoSize")));
			this.textBoxTitle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxTitle.BackgroundImage")));
			this.textBoxTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxTitle.Dock")));
			this.textBoxTitle.Enabled = ((bool)(resources.GetObject("textBoxTitle.Enabled")));
			this.textBoxTitle.Font = ((System.Drawing.Font)(resources.GetObject("textBoxTitle.Font")));
			this.textBoxTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxTitle.ImeMode")));
			this.textBoxTitle.Location = ((System.Drawing.Point)(resources.GetObject("textBoxTitle.Location")));
			this.textBoxTitle.MaxLength = ((int)(resources.GetObject("textBoxTitle.MaxLength")));
			this.textBoxTitle.Multiline = ((bool)(resources.GetObject("textBoxTitle.Multiline")));
			this.textBoxTitle.Name = "textBoxTitle";
			this.textBoxTitle.PasswordChar = ((char)(resources.GetObject("textBoxTitle.PasswordChar")));
			this.textBoxTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxTitle.RightToLeft")));
			this.textBoxTitle.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxTitle.ScrollBars")));
			this.textBoxTitle.Size = ((System.Drawing.Size)(resources.GetObject("textBoxTitle.Size")));
			this.textBoxTitle.TabIndex = ((int)(resources.GetObject("textBoxTitle.TabIndex")));
			this.textBoxTitle.Text = resources.GetString("textBoxTitle.Text");
			this.textBoxTitle.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxTitle.TextAlign")));
			this.textBoxTitle.Visible = ((bool)(resources.GetObject("textBoxTitle.Visible")));
			this.textBoxTitle.WordWrap = ((bool)(resources.GetObject("textBoxTitle.WordWrap")));
			this.textBoxTitle.TextChanged += new System.EventHandler(this.textBoxTitle_TextChanged);
			// 
			// groupBoxFormat
			// 
			this.groupBoxFormat.AccessibleDescription = ((string)(resources.GetObject("groupBoxFormat.AccessibleDescription")));
			this.groupBoxFormat.AccessibleName = ((string)(resources.GetObject("groupBoxFormat.AccessibleName")));
			this.groupBoxFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxFormat.Anchor")));
			this.groupBoxFormat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxFormat.BackgroundImage")));
			this.groupBoxFormat.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.numericUpDownPrecision,
																						 this.comboBoxFormat});
			this.groupBoxFormat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxFormat.Dock")));
			this.groupBoxFormat.Enabled = ((bool)(resources.GetObject("groupBoxFormat.Enabled")));
			this.groupBoxFormat.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxFormat.Font")));
			this.groupBoxFormat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxFormat.ImeMode")));
			this.groupBoxFormat.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxFormat.Location")));
			this.groupBoxFormat.Name = "groupBoxFormat";
			this.groupBoxFormat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxFormat.RightToLeft")));
			this.groupBoxFormat.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxFormat.Size")));
			this.groupBoxFormat.TabIndex = ((int)(resources.GetObject("groupBoxFormat.TabIndex")));
			this.groupBoxFormat.TabStop = false;
			this.groupBoxFormat.Text = resources.GetString("groupBoxFormat.Text");
			this.groupBoxFormat.Visible = ((bool)(resources.GetObject("groupBoxFormat.Visible")));
			// 
			// numericUpDownPrecision
			// 
			this.numericUpDownPrecision.AccessibleDescription = ((string)(resources.GetObject("numericUpDownPrecision.AccessibleDescription")));
			this.numericUpDownPrecision.AccessibleName = ((string)(resources.GetObject("numericUpDownPrecision.AccessibleName")));
			this.numericUpDownPrecision.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericUpDownPrecision.Anchor")));
			this.numericUpDownPrecision.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericUpDownPrecision.Dock")));
			this.numericUpDownPrecision.Enabled = ((bool)(resources.GetObject("numericUpDownPrecision.Enabled")));
			this.numericUpDownPrecision.Font = ((System.Drawing.Font)(resources.GetObject("numericUpDownPrecision.Font")));
			this.numericUpDownPrecision.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericUpDownPrecision.ImeMode")));
			this.numericUpDownPrecision.Location = ((System.Drawing.Point)(resources.GetObject("numericUpDownPrecision.Location")));
			this.numericUpDownPrecision.Maximum = new System.Decimal(new int[] {
																				   10,
																				   0,
																				   0,
																				   0});
			this.numericUpDownPrecision.Name = "numericUpDownPrecision";
			this.numericUpDownPrecision.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericUpDownPrecision.RightToLeft")));
			this.numericUpDownPrecision.Size = ((System.Drawing.Size)(resources.GetObject("numericUpDownPrecision.Size")));
			this.numericUpDownPrecision.TabIndex = ((int)(resources.GetObject("numericUpDownPrecision.TabIndex")));
			this.numericUpDownPrecision.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericUpDownPrecision.TextAlign")));
			this.numericUpDownPrecision.ThousandsSeparator = ((bool)(resources.GetObject("numericUpDownPrecision.ThousandsSeparator")));
			this.numericUpDownPrecision.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numericUpDownPrecision.UpDownAlign")));
			this.numericUpDownPrecision.Visible = ((bool)(resources.GetObject("numericUpDownPrecision.Visible")));
			this.numericUpDownPrecision.ValueChanged += new System.EventHandler(this.numericUpDownPrecision_ValueChanged);
			this.numericUpDownPrecision.TextChanged += new System.EventHandler(this.numericUpDownPrecision_TextChanged);
			this.numericUpDownPrecision.Leave += new System.EventHandler(this.numericUpDownPrecision_Leave);
			// 
			// comboBoxFormat
			// 
			this.comboBoxFormat.AccessibleDescription = ((string)(resources.GetObject("comboBoxFormat.AccessibleDescription")));
			this.comboBoxFormat.AccessibleName = ((string)(resources.GetObject("comboBoxFormat.AccessibleName")));
			this.comboBoxFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxFormat.Anchor")));
			this.comboBoxFormat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxFormat.BackgroundImage")));
			this.comboBoxFormat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxFormat.Dock")));
			this.comboBoxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFormat.Enabled = ((bool)(resources.GetObject("comboBoxFormat.Enabled")));
			this.comboBoxFormat.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxFormat.Font")));
			this.comboBoxFormat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxFormat.ImeMode")));
			this.comboBoxFormat.IntegralHeight = ((bool)(resources.GetObject("comboBoxFormat.IntegralHeight")));
			this.comboBoxFormat.ItemHeight = ((int)(resources.GetObject("comboBoxFormat.ItemHeight")));
			this.comboBoxFormat.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxFormat.Location")));
			this.comboBoxFormat.MaxDropDownItems = ((int)(resources.GetObject("comboBoxFormat.MaxDropDownItems")));
			this.comboBoxFormat.MaxLength = ((int)(resources.GetObject("comboBoxFormat.MaxLength")));
			this.comboBoxFormat.Name = "comboBoxFormat";
			this.comboBoxFormat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxFormat.RightToLeft")));
			this.comboBoxFormat.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxFormat.Size")));
			this.comboBoxFormat.TabIndex = ((int)(resources.GetObject("comboBoxFormat.TabIndex")));
			this.comboBoxFormat.Text = resources.GetString("comboBoxFormat.Text");
			this.comboBoxFormat.Visible = ((bool)(resources.GetObject("comboBoxFormat.Visible")));
			this.comboBoxFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxFormat_SelectedIndexChanged);
			// 
			// groupBoxTitle
			// 
			this.groupBoxTitle.AccessibleDescription = ((string)(resources.GetObject("groupBoxTitle.AccessibleDescription")));
			this.groupBoxTitle.AccessibleName = ((string)(resources.GetObject("groupBoxTitle.AccessibleName")));
			this.groupBoxTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxTitle.Anchor")));
			this.groupBoxTitle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxTitle.BackgroundImage")));
			this.groupBoxTitle.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.label5,
																						 this.buttonFont,
																						 this.textBoxTitle});
			this.groupBoxTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxTitle.Dock")));
			this.groupBoxTitle.Enabled = ((bool)(resources.GetObject("groupBoxTitle.Enabled")));
			this.groupBoxTitle.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxTitle.Font")));
			this.groupBoxTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxTitle.ImeMode")));
			this.groupBoxTitle.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxTitle.Location")));
			this.groupBoxTitle.Name = "groupBoxTitle";
			this.groupBoxTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxTitle.RightToLeft")));
			this.groupBoxTitle.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxTitle.Size")));
			this.groupBoxTitle.TabIndex = ((int)(resources.GetObject("groupBoxTitle.TabIndex")));
			this.groupBoxTitle.TabStop = false;
			this.groupBoxTitle.Text = resources.GetString("groupBoxTitle.Text");
			this.groupBoxTitle.Visible = ((bool)(resources.GetObject("groupBoxTitle.Visible")));
			// 
			// label5
			// 
			this.label5.AccessibleDescription = ((string)(resources.GetObject("label5.AccessibleDescription")));
			this.label5.AccessibleName = ((string)(resources.GetObject("label5.AccessibleName")));
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label5.Anchor")));
			this.label5.AutoSize = ((bool)(resources.GetObject("label5.AutoSize")));
			this.label5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label5.Dock")));
			this.label5.Enabled = ((bool)(resources.GetObject("label5.Enabled")));
			this.label5.Font = ((System.Drawing.Font)(resources.GetObject("label5.Font")));
			this.label5.Image = ((System.Drawing.Image)(resources.GetObject("label5.Image")));
			this.label5.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.ImageAlign")));
			this.label5.ImageIndex = ((int)(resources.GetObject("label5.ImageIndex")));
			this.label5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label5.ImeMode")));
			this.label5.Location = ((System.Drawing.Point)(resources.GetObject("label5.Location")));
			this.label5.Name = "label5";
			this.label5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label5.RightToLeft")));
			this.label5.Size = ((System.Drawing.Size)(resources.GetObject("label5.Size")));
			this.label5.TabIndex = ((int)(resources.GetObject("label5.TabIndex")));
			this.label5.Text = resources.GetString("label5.Text");
			this.label5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.TextAlign")));
			this.label5.Visible = ((bool)(resources.GetObject("label5.Visible")));
			// 
			// buttonFont
			// 
			this.buttonFont.AccessibleDescription = ((string)(resources.GetObject("buttonFont.AccessibleDescription")));
			this.buttonFont.AccessibleName = ((string)(resources.GetObject("buttonFont.AccessibleName")));
			this.buttonFont.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonFont.Anchor")));
			this.buttonFont.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonFont.BackgroundImage")));
			this.buttonFont.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonFont.Dock")));
			this.buttonFont.Enabled = ((bool)(resources.GetObject("buttonFont.Enabled")));
			this.buttonFont.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonFont.FlatStyle")));
			this.buttonFont.Font = ((System.Drawing.Font)(resources.GetObject("buttonFont.Font")));
			this.buttonFont.Image = ((System.Drawing.Image)(resources.GetObject("buttonFont.Image")));
			this.buttonFont.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonFont.ImageAlign")));
			this.buttonFont.ImageIndex = ((int)(resources.GetObject("buttonFont.ImageIndex")));
			this.buttonFont.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonFont.ImeMode")));
			this.buttonFont.Location = ((System.Drawing.Point)(resources.GetObject("buttonFont.Location")));
			this.buttonFont.Name = "buttonFont";
			this.buttonFont.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonFont.RightToLeft")));
			this.buttonFont.Size = ((System.Drawing.Size)(resources.GetObject("buttonFont.Size")));
			this.buttonFont.TabIndex = ((int)(resources.GetObject("buttonFont.TabIndex")));
			this.buttonFont.Text = resources.GetString("buttonFont.Text");
			this.buttonFont.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonFont.TextAlign")));
			this.buttonFont.Visible = ((bool)(resources.GetObject("buttonFont.Visible")));
			this.buttonFont.Click += new System.EventHandler(this.buttonFont_Click);
			// 
			// fontDialog
			// 
			this.fontDialog.ShowColor = true;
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
			chartArea1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			chartArea1.Name = "Default";
			this.chartSample.ChartAreas.Add(chartArea1);
			this.chartSample.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chartSample.Dock")));
			this.chartSample.Enabled = ((bool)(resources.GetObject("chartSample.Enabled")));
			this.chartSample.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chartSample.ImeMode")));
			legend1.Enabled = false;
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
			series2.CustomAttributes = "UseDummyData=true";
			series2.Name = "Series2";
			this.chartSample.Series.Add(series1);
			this.chartSample.Series.Add(series2);
			this.chartSample.Size = ((System.Drawing.Size)(resources.GetObject("chartSample.Size")));
			this.chartSample.TabIndex = ((int)(resources.GetObject("chartSample.TabIndex")));
			this.chartSample.Text = resources.GetString("chartSample.Text");
			this.chartSample.UI.Toolbar.BorderSkin.PageColor = System.Drawing.Color.Empty;
			this.chartSample.Visible = ((bool)(resources.GetObject("chartSample.Visible")));
			// 
			// AxesProperties
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBoxSample,
																		  this.groupBoxTitle,
																		  this.groupBoxFormat,
																		  this.groupBoxAxis});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "AxesProperties";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.groupBoxAxis.ResumeLayout(false);
			this.groupBoxFormat.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPrecision)).EndInit();
			this.groupBoxTitle.ResumeLayout(false);
			this.groupBoxSample.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chartSample)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region Control events

		/// <summary>
		/// Axis visible checkbox value changed event handler.
		/// </summary>
		/// <param name="sender">Event sender object.</param>
		/// <param name="e">Event arguments.</param>
		private void checkBoxVisible_CheckedChanged( object sender, System.EventArgs e )
		{
			// Checked maps to Auto rather than a forced visible state, which matches how
			// SetContext reads the flag back.
			if(!this.loadingData)this.visibleChanged = true;
			this.GetSampleAxis().Enabled = this.checkBoxVisible.Checked ? AxisEnabled.Auto : AxisEnabled.False;
		}

		/// <summary>
		/// Major gris visible checkbox value changed event handler.
		/// </summary>
		/// <param name="sender">Event sender object.</param>
		/// <param name="e">Event arguments.</param>
		private void checkBoxMajorGrids_CheckedChanged( object sender, System.EventArgs e )
		{
			// Grid lines on the preview follow the checkbox at once. The real axes are only
			// written in ApplyChanges.
			if(!this.loadingData)this.majorGridChanged = true;
			this.GetSampleAxis().MajorGrid.Enabled = this.checkBoxMajorGrids.Checked;
		}

		/// <summary>
		/// Minor gris visible checkbox value changed event handler.
		/// </summary>
		/// <param name="sender">Event sender object.</param>
		/// <param name="e">Event arguments.</param>
		private void checkBoxMinorGrids_CheckedChanged( object sender, System.EventArgs e )
		{
			if(!this.loadingData)this.minorGridChanged = true;
			this.GetSampleAxis().MinorGrid.Enabled = this.checkBoxMinorGrids.Checked;
		}

		/// <summary>
		/// Interlaced ticmarks visible checkbox value changed event handler.
		/// </summary>
		/// <param name="sender">Event sender object.</param>
		/// <param name="e">Event arguments.</param>
		private void checkBoxInterlacedSttrips_CheckedChanged( object sender, System.EventArgs e )
		{
			if(!this.loadingData)this.interlacedChanged = true;
			// Interlacing is applied to the sample axis as soon as the box changes.
			this.GetSampleAxis().Interlaced = this.checkBoxInterlacedSttrips.Checked;
		}

		/// <summary>
		/// Reversed event handler.
		/// </summary>
		/// <param name="sender">Event sender object.</param>
		/// <param name="e">Event arguments.</param>
		private void checkBoxReversed_CheckedChanged( object sender, System.EventArgs e )
		{
			if(!this.loadingData)this.reversedChanged = true;
			// Reversing is shown on the preview immediately, and applied to the real axes only if
			// the flag is raised.
			this.GetSampleAxis().Reverse = this.checkBoxReversed.Checked;
		}

		/// <summary>
		/// Margin event handler.
		/// </summary>
		/// <param name="sender">Event sender object.</param>
		/// <param name="e">Event arguments.</param>
		private void checkBoxSideMargin_CheckedChanged( object sender, System.EventArgs e )
		{
			if(!this.loadingData)this.marginChanged = true;
			// The margin setting is copied to the sample axis every time, including during loading
			// replays.
			this.GetSampleAxis().Margin = this.checkBoxSideMargin.Checked;
		}

		/// <summary>
		/// Title changed event handler.
		/// </summary>
		/// <param name="sender">Event sender object.</param>
		/// <param name="e">Event arguments.</param>
		private void textBoxTitle_TextChanged( object sender, System.EventArgs e )
		{
			if(!this.loadingData)this.titleChanged = true;
			// An empty text box sets an empty title on the sample axis, and ApplyChanges copies
			// that empty title if the flag is raised.
			this.GetSampleAxis().Title = this.textBoxTitle.Text;
		}

		/// <summary>
		/// Font button click event handler.
		/// </summary>
		/// <param name="sender">Event sender object.</param>
		/// <param name="e">Event arguments.</param>
		private void buttonFont_Click(object sender, System.EventArgs e)
		{
			// Show font dialog
			this.fontDialog.Font = this.font;
			// The dialog is owned by this control's grandparent, so the page must sit two levels
			// deep in a control tree when the button is clicked.
			if(this.fontDialog.ShowDialog(this.Parent.Parent) == DialogResult.OK)
			{
				// The flag is raised without checking loadingData, because only a user click
				// reaches this handler. Cancelling the dialog leaves the font and the flag
				// unchanged.
				this.font	 = this.fontDialog.Font;
				this.fontChanged = true;
				this.GetSampleAxis().TitleFont = this.fontDialog.Font;
			}
		}

		/// <summary>
		/// Format selection changed event handler.
		/// </summary>
		/// <param name="sender">Event sender object.</param>
		/// <param name="e">Event arguments.</param>
		private void comboBoxFormat_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			if(!this.loadingData)this.formatChanged = true;
			// Precision is disabled for date axes and for General (index 3). For example,
			// Fixed-point with precision 3 produces "F3", while General produces just "G".
			this.numericUpDownPrecision.Enabled = (!isDateAxis && this.comboBoxFormat.SelectedIndex != 3);

			// Update sample format
			if(this.comboBoxFormat.SelectedIndex >= 0)
			{
				string	format = null;

				if(!isDateAxis)
				{
					// The selected index picks a standard .NET numeric format specifier, and the
					// precision digits are appended after it.
					format = (new string[]{"C","E","F","G","N","P"})[this.comboBoxFormat.SelectedIndex];
					if(this.numericUpDownPrecision.Enabled)
					{
						format += ((int)this.numericUpDownPrecision.Value).ToString();
					}
				}
				else
				{
					// Date axes use standard .NET date and time specifiers with no precision
					// suffix.
					format = (new string[]{"d","t","T","g","M","Y"})[this.comboBoxFormat.SelectedIndex];
				}

				// Runs only when an item is selected. With index -1, the sample axis keeps its
				// previous format.
				this.GetSampleAxis().LabelStyle.Format = format;
			}
		}

		/// <summary>
		/// Format precision value changed event handler.
		/// </summary>
		/// <param name="sender">Event sender object.</param>
		/// <param name="e">Event arguments.</param>
		private void numericUpDownPrecision_ValueChanged(object sender, System.EventArgs e)
		{
			// A new precision value rebuilds the whole format string through the format selection
			// handler.
			this.comboBoxFormat_SelectedIndexChanged(sender,e);
		}

		/// <summary>
		/// Format text changed event handler.
		/// </summary>
		/// <param name="sender">Event sender object.</param>
		/// <param name="e">Event arguments.</param>
		private void numericUpDownPrecision_TextChanged(object sender, System.EventArgs e)
		{
			// Typing a digit only raises the flag. The format string is rebuilt later by
			// ValueChanged or by Leave.
			if(!this.loadingData)this.formatChanged = true;
		}

		/// <summary>
		/// Leave event handler.
		/// </summary>
		/// <param name="sender">Event sender object.</param>
		/// <param name="e">Event arguments.</param>
		private void numericUpDownPrecision_Leave(object sender, System.EventArgs e)
		{
			// When focus leaves, the format is rebuilt if the flag is raised, picking up typed
			// text that has not yet fired ValueChanged. The flag may also have been raised by an
			// earlier format change.
			if(!this.loadingData && this.formatChanged)
				this.comboBoxFormat_SelectedIndexChanged(sender,e);
		}

		#endregion
	}
}
