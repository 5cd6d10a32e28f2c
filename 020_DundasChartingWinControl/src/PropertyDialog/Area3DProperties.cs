/*
 * Implements a WinForms property page that edits the 3D style of chart areas and previews it on a
 * small sample chart. SetContext picks one chart area from the selection and loads its Area3DStyle
 * into checkboxes and numeric up-downs. Each control's handlers copy the value onto the sample
 * chart and set a per-property changed flag. ApplyChanges then writes only the flagged properties
 * to the selected areas, or to every area when the chart itself or null is selected, and clears
 * the flags. The loadingData field keeps programmatic loading from counting as a user edit.
 * Dragging the mouse over the sample rotates it, and the drag is reflected in the rotation
 * controls.
 */
namespace Dundas.Charting.WinControl.PropertyDialog
{
	/// <summary>
	/// Used through IPropertyPageControl, where SetContext must run before ApplyChanges because
	/// only SetContext sets the chart and context fields. PropertiesSelected re-syncs the sample
	/// when the page is shown again.
	/// </summary>
	internal class Area3DProperties : System.Windows.Forms.UserControl, Dundas.Charting.WinControl.PropertyDialog.IPropertyPageControl
	{

		#region Private member variables

		// Flags indicating which values were changed
		private bool enable3DChanged = false;
		/// <summary>
		/// Each flag is set by its control's handlers only while loadingData is false.
		/// ApplyChanges(ChartArea) reads the flags, and ApplyChanges() resets all of them together,
		/// so an area property is written only if the user touched that control since the last
		/// apply.
		/// </summary>
		private bool rightAngleAxesChanged = false;
		private bool rotationHorizChanged = false;
		private bool rotationVertChanged = false;
		private bool clusteredChanged = false;
		private bool pointDepthChanged = false;
		private bool pointGapDepthChanged = false;
		private bool perspectiveChanged = false;

		// Reference to the parent chart
		private Dundas.Charting.WinControl.Chart chart = null;

		// Context (selected objects)
		private System.Array context = null;

		// Original 3D rotation angles at the time of the mouse down
		private int			origYAngle = 0;
		/// <summary>
		/// These hold the sample's angles captured at mouse down. MouseMove computes each new angle
		/// from these values plus the total drag distance, not from the previous move.
		/// </summary>
		private int			origXAngle = 0;

		// Mouse down point for the interactive mouse cursor
		private System.Drawing.Point	mouseDownPoint = System.Drawing.Point.Empty;

		// Used to ignore value change event when lodaing data
		private bool loadingData = false;

		#endregion

		#region Controls
		private System.Windows.Forms.CheckBox checkBoxEnable3D;
		private Dundas.Charting.WinControl.Chart chartSample;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBoxGeneric;
		private System.Windows.Forms.CheckBox checkBoxRightAngleAxes;
		private System.Windows.Forms.CheckBox checkBoxClustered;
		private System.Windows.Forms.NumericUpDown numericUpDownRotationVert;
		private System.Windows.Forms.NumericUpDown numericUpDownRotationHoriz;
		private System.Windows.Forms.GroupBox groupBoxRotation;
		private System.Windows.Forms.NumericUpDown numericUpDownPerspective;
		private System.Windows.Forms.GroupBox groupBoxSample;
		private System.Windows.Forms.GroupBox groupBox3DSeries;
		private System.Windows.Forms.NumericUpDown numericUpDownGapDepth;
		private System.Windows.Forms.NumericUpDown numericUpDownDepth;
		private System.Windows.Forms.GroupBox groupBoxOther;
		#endregion
		
        /// <summary>
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Default constructor
		/// </summary>
		public Area3DProperties()
		{
			// Required for Windows.Forms Class Composition Designer support
			this.InitializeComponent();
		}

		/// <summary>
		/// Applies changes to the specified area.
		/// </summary>
		/// <param name="area">Chart area object.</param>
		public void ApplyChanges( ChartArea area )
		{
			// Enable 3D
			if( this.enable3DChanged )
			{
				// Light is forced to Realistic whenever the Enable3D flag is set, whether the box
				// was checked or unchecked.
				area.Area3DStyle.Enable3D = this.checkBoxEnable3D.Checked;
                area.Area3DStyle.Light = LightStyle.Realistic;
			}

			// Right Angle Axes
			if( this.rightAngleAxesChanged )
			{
				area.Area3DStyle.RightAngleAxes = this.checkBoxRightAngleAxes.Checked;
			}

			// Rotation Horizontal
			if( this.rotationHorizChanged )
			{
				// The horizontal control drives YAngle and the vertical one drives XAngle. The
				// decimal to int cast truncates, but the controls set no decimal places, so their
				// values are whole.
				area.Area3DStyle.YAngle = (int)this.numericUpDownRotationHoriz.Value;
			}

			// Rotation Vertical
			if( this.rotationVertChanged )
			{
				area.Area3DStyle.XAngle = (int)this.numericUpDownRotationVert.Value;
			}

			// Clustered
			if( this.clusteredChanged )
			{
				area.Area3DStyle.Clustered = this.checkBoxClustered.Checked;
			}

			// Depth
			if( this.pointDepthChanged )
			{
				area.Area3DStyle.PointDepth = (int)this.numericUpDownDepth.Value;
			}

			// Gap Depth
			if( this.pointGapDepthChanged )
			{
				area.Area3DStyle.PointGapDepth = (int)this.numericUpDownGapDepth.Value;
			}

			// Perspective
			if( this.perspectiveChanged )
			{
				area.Area3DStyle.Perspective = (int)this.numericUpDownPerspective.Value;
			}
		}

		/*************************************************************
		 * IPropertyPageControl implementation
		 */

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the designer components container. The base call
			// always runs.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Method which is called when the property dialog form is selected.
		/// </summary>
		/// <param name="parentForm">Property dialog form.</param>
		public void PropertiesSelected( PropertyDialogForm parentForm )
		{
			// While loadingData is true, the handler calls below refresh the sample and the
			// enabled states without marking anything changed and without running the ±180/±90
			// wrap logic.
			this.loadingData = true;

			// Update chart sample
			Dundas.Charting.WinControl.SeriesChartType chartType = parentForm.GetChartSeriesType();
			foreach( Dundas.Charting.WinControl.Series series in this.chartSample.Series )
			{
				series.Type = chartType;
			}

			// Set control background to CONTROL color on when pie chart type is displayed
			this.chartSample.ChartAreas[0].BackColor = System.Drawing.Color.White;
			// For these four types the sample area background uses the system Control color. For
			// every other type it stays white.
			if( chartType == Dundas.Charting.WinControl.SeriesChartType.Pie ||
				chartType == Dundas.Charting.WinControl.SeriesChartType.Doughnut  ||
				chartType == Dundas.Charting.WinControl.SeriesChartType.Funnel  ||
				chartType == Dundas.Charting.WinControl.SeriesChartType.Pyramid )
			{
				this.chartSample.ChartAreas[0].BackColor = System.Drawing.SystemColors.Control;
			}

			// Update controls
			this.checkBoxEnable3D_CheckedChanged( null, System.EventArgs.Empty );
			this.checkBoxRightAngleAxes_CheckedChanged( null, System.EventArgs.Empty );
			this.checkBoxClustered_CheckedChanged( null, System.EventArgs.Empty );
			this.numericUpDownPerspective_ValueChanged( null, System.EventArgs.Empty );
			this.numericUpDownRotationHoriz_ValueChanged( null, System.EventArgs.Empty );
			this.numericUpDownRotationVert_ValueChanged( null, System.EventArgs.Empty );
			this.numericUpDownDepth_ValueChanged( null, System.EventArgs.Empty );
			this.numericUpDownGapDepth_ValueChanged( null, System.EventArgs.Empty );

			this.loadingData = false;
		}

		/// <summary>
		/// Returns a flag which determines if the control supports specified selected object context.
		/// </summary>
		/// <param name="chart">Chart object reference.</param>
		/// <param name="context">Context object to check for support.</param>
		/// <returns>True if the context is supported by the control.</returns>
		static public bool IsContextSupported(
			Dundas.Charting.WinControl.Chart chart, 
			object[] context)
		{
			// Returns true at the first supported item, so one supported object is enough. An
			// empty context returns false. A null entry counts as supported, matching
			// ApplyChanges, which treats null like the whole chart.
			foreach( object o in context )
			{
				if( o == null || o is Dundas.Charting.WinControl.Chart || o is Dundas.Charting.WinControl.Series || o is Dundas.Charting.WinControl.ChartArea )
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Sets the selected objects context.
		/// </summary>
		/// <param name="parentForm">Property dialog form.</param>
		/// <param name="chart">Chart object reference.</param>
		/// <param name="context">Context object(s).</param>
		public void SetContext( PropertyDialogForm parentForm, Chart chart, object[] context )
		{
			// Store the current context
			this.chart = chart;
			// The context is kept for ApplyChanges(), which iterates it later.
			this.context = context;

			// Update displayed properties
			if( this.chart.ChartAreas.Count > 0 )
			{
				// Defaults to the first area. If the chart has no areas, nothing is loaded and the
				// controls keep whatever values they last had.
				Dundas.Charting.WinControl.ChartArea parentArea = this.chart.ChartAreas[0];

				// Get parent chart area
				foreach( object selectedObject in context )
				{
					// The first ChartArea or Series in the selection wins. A series is mapped to
					// its area by the area name it stores. Chart and null entries are skipped, so
					// the first area stays the source.
					if( selectedObject is ChartArea )
					{
						parentArea = (ChartArea)selectedObject;
						break;
					}
					if( selectedObject is Dundas.Charting.WinControl.Series )
					{
						Dundas.Charting.WinControl.Series series = (Dundas.Charting.WinControl.Series)selectedObject;
						parentArea = this.chart.ChartAreas[series.ChartArea];
						break;
					}
				}

				// Update chart sample using current chart type
				Dundas.Charting.WinControl.SeriesChartType chartType = parentForm.GetChartSeriesType();
				// This is the same sample refresh as in PropertiesSelected, so the preview and the
				// enabled states match the chart type chosen in the dialog.
				foreach( Dundas.Charting.WinControl.Series series in this.chartSample.Series )
				{
					series.Type = chartType;
				}

				// Set control background to CONTROL color on when pie chart type is displayed
				this.chartSample.ChartAreas[0].BackColor = System.Drawing.Color.White;
				if( chartType == Dundas.Charting.WinControl.SeriesChartType.Pie || 
					chartType == Dundas.Charting.WinControl.SeriesChartType.Doughnut ||
					chartType == Dundas.Charting.WinControl.SeriesChartType.Funnel  ||
					chartType == Dundas.Charting.WinControl.SeriesChartType.Pyramid )
				{
					this.chartSample.ChartAreas[0].BackColor = System.Drawing.SystemColors.Control;
				}

				// Ignore value change events while loading
				this.loadingData = true;


				// Load current values
				this.checkBoxEnable3D.Checked = parentArea.Area3DStyle.Enable3D;
				// Each setter fires its handler, but loadingData is true, so no flag is set. Every
				// area value must lie within the control's Minimum..Maximum range: -180..180 for
				// YAngle, -90..90 for XAngle and 0..1000 for both depths. NumericUpDown.Value
				// throws for values outside its range.
				this.checkBoxRightAngleAxes.Checked = parentArea.Area3DStyle.RightAngleAxes;
				this.checkBoxClustered.Checked = parentArea.Area3DStyle.Clustered;
				this.numericUpDownPerspective.Value = parentArea.Area3DStyle.Perspective;
				this.numericUpDownRotationHoriz.Value = parentArea.Area3DStyle.YAngle;
				this.numericUpDownRotationVert.Value = parentArea.Area3DStyle.XAngle;
				this.numericUpDownDepth.Value = parentArea.Area3DStyle.PointDepth;
				this.numericUpDownGapDepth.Value = parentArea.Area3DStyle.PointGapDepth;

				// Update controls
				this.checkBoxEnable3D_CheckedChanged( null, System.EventArgs.Empty );
				this.checkBoxRightAngleAxes_CheckedChanged( null, System.EventArgs.Empty );
				this.checkBoxClustered_CheckedChanged( null, System.EventArgs.Empty );
				this.numericUpDownPerspective_ValueChanged( null, System.EventArgs.Empty );
				this.numericUpDownRotationHoriz_ValueChanged( null, System.EventArgs.Empty );
				this.numericUpDownRotationVert_ValueChanged( null, System.EventArgs.Empty );
				this.numericUpDownDepth_ValueChanged( null, System.EventArgs.Empty );
				this.numericUpDownGapDepth_ValueChanged( null, System.EventArgs.Empty );

				this.loadingData = false;
			}
		}

		/// <summary>
		/// Applies changes made on this property page.
		/// </summary>
		public void ApplyChanges()
		{
			// Loop trough all selected objects
			foreach( object selectedObject in context )
			{
				// Apply changes to the chart areas
				if( selectedObject is ChartArea )
				{
					// When several selected series share one area, that area is written once per
					// series with the same values.
					this.ApplyChanges( (ChartArea)selectedObject );
				}
				else if( selectedObject is Dundas.Charting.WinControl.Series )
				{
					Dundas.Charting.WinControl.Series series = (Dundas.Charting.WinControl.Series)selectedObject;
					// The series' area is looked up by name in the stored chart's ChartAreas
					// collection.
					this.ApplyChanges( this.chart.ChartAreas[series.ChartArea] );
				}
				else if( selectedObject is Dundas.Charting.WinControl.Chart || selectedObject == null)
				{
					// Apply changes to all chart areas
					foreach( ChartArea area in this.chart.ChartAreas )
					{
						this.ApplyChanges( area );
					}
					// Once the whole chart is handled, the remaining selected objects are skipped,
					// since every area has already been written.
					break;
				}
			}

			// Unset all modified flags
			this.enable3DChanged = false;
			// After this reset, a further ApplyChanges writes nothing until the user edits a
			// control again.
			this.rightAngleAxesChanged = false;
			this.rotationHorizChanged = false;
			this.rotationVertChanged = false;
			this.clusteredChanged = false;
			this.pointDepthChanged = false;
			this.pointGapDepthChanged = false;
			this.perspectiveChanged = false;
		}

		/*************************************************************
		 * Component builder generated code
		 */

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Area3DProperties));
            Dundas.Charting.WinControl.ChartArea chartArea1 = new Dundas.Charting.WinControl.ChartArea();
            Dundas.Charting.WinControl.Legend legend1 = new Dundas.Charting.WinControl.Legend();
            Dundas.Charting.WinControl.Series series1 = new Dundas.Charting.WinControl.Series();
            Dundas.Charting.WinControl.Series series2 = new Dundas.Charting.WinControl.Series();
            this.checkBoxEnable3D = new System.Windows.Forms.CheckBox();
            this.checkBoxRightAngleAxes = new System.Windows.Forms.CheckBox();
            this.checkBoxClustered = new System.Windows.Forms.CheckBox();
            this.chartSample = new Dundas.Charting.WinControl.Chart();
            this.numericUpDownRotationVert = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownRotationHoriz = new System.Windows.Forms.NumericUpDown();
            this.groupBoxRotation = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownPerspective = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBoxSample = new System.Windows.Forms.GroupBox();
            this.groupBoxGeneric = new System.Windows.Forms.GroupBox();
            this.groupBox3DSeries = new System.Windows.Forms.GroupBox();
            this.numericUpDownGapDepth = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.numericUpDownDepth = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBoxOther = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.chartSample)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRotationVert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRotationHoriz)).BeginInit();
            this.groupBoxRotation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPerspective)).BeginInit();
            this.groupBoxSample.SuspendLayout();
            this.groupBoxGeneric.SuspendLayout();
            this.groupBox3DSeries.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGapDepth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDepth)).BeginInit();
            this.groupBoxOther.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxEnable3D
            // 
            this.checkBoxEnable3D.AccessibleDescription = ((string)(resources.GetObject("checkBoxEnable3D.AccessibleDescription")));
            this.checkBoxEnable3D.AccessibleName = ((string)(resources.GetObject("checkBoxEnable3D.AccessibleName")));
            this.checkBoxEnable3D.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxEnable3D.Anchor")));
            this.checkBoxEnable3D.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxEnable3D.Appearance")));
            this.checkBoxEnable3D.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxEnable3D.BackgroundImage")));
            this.checkBoxEnable3D.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxEnable3D.CheckAlign")));
            this.checkBoxEnable3D.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxEnable3D.Dock")));
            this.checkBoxEnable3D.Enabled = ((bool)(resources.GetObject("checkBoxEnable3D.Enabled")));
            this.checkBoxEnable3D.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxEnable3D.FlatStyle")));
            this.checkBoxEnable3D.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxEnable3D.Font")));
            this.checkBoxEnable3D.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxEnable3D.Image")));
            this.checkBoxEnable3D.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxEnable3D.ImageAlign")));
            this.checkBoxEnable3D.ImageIndex = ((int)(resources.GetObject("checkBoxEnable3D.ImageIndex")));
            this.checkBoxEnable3D.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxEnable3D.ImeMode")));
            this.checkBoxEnable3D.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxEnable3D.Location")));
            this.checkBoxEnable3D.Name = "checkBoxEnable3D";
            this.checkBoxEnable3D.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxEnable3D.RightToLeft")));
            this.checkBoxEnable3D.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxEnable3D.Size")));
            this.checkBoxEnable3D.TabIndex = ((int)(resources.GetObject("checkBoxEnable3D.TabIndex")));
            this.checkBoxEnable3D.Text = resources.GetString("checkBoxEnable3D.Text");
            this.checkBoxEnable3D.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxEnable3D.TextAlign")));
            this.checkBoxEnable3D.Visible = ((bool)(resources.GetObject("checkBoxEnable3D.Visible")));
            this.checkBoxEnable3D.CheckedChanged += new System.EventHandler(this.checkBoxEnable3D_CheckedChanged);
            // 
            // checkBoxRightAngleAxes
            // 
            this.checkBoxRightAngleAxes.AccessibleDescription = ((string)(resources.GetObject("checkBoxRightAngleAxes.AccessibleDescription")));
            this.checkBoxRightAngleAxes.AccessibleName = ((string)(resources.GetObject("checkBoxRightAngleAxes.AccessibleName")));
            this.checkBoxRightAngleAxes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxRightAngleAxes.Anchor")));
            this.checkBoxRightAngleAxes.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxRightAngleAxes.Appearance")));
            this.checkBoxRightAngleAxes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxRightAngleAxes.BackgroundImage")));
            this.checkBoxRightAngleAxes.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxRightAngleAxes.CheckAlign")));
            this.checkBoxRightAngleAxes.Checked = true;
            this.checkBoxRightAngleAxes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxRightAngleAxes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxRightAngleAxes.Dock")));
            this.checkBoxRightAngleAxes.Enabled = ((bool)(resources.GetObject("checkBoxRightAngleAxes.Enabled")));
            this.checkBoxRightAngleAxes.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxRightAngleAxes.FlatStyle")));
            this.checkBoxRightAngleAxes.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxRightAngleAxes.Font")));
            this.checkBoxRightAngleAxes.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxRightAngleAxes.Image")));
            this.checkBoxRightAngleAxes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxRightAngleAxes.ImageAlign")));
            this.checkBoxRightAngleAxes.ImageIndex = ((int)(resources.GetObject("checkBoxRightAngleAxes.ImageIndex")));
            this.checkBoxRightAngleAxes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxRightAngleAxes.ImeMode")));
            this.checkBoxRightAngleAxes.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxRightAngleAxes.Location")));
            this.checkBoxRightAngleAxes.Name = "checkBoxRightAngleAxes";
            this.checkBoxRightAngleAxes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxRightAngleAxes.RightToLeft")));
            this.checkBoxRightAngleAxes.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxRightAngleAxes.Size")));
            this.checkBoxRightAngleAxes.TabIndex = ((int)(resources.GetObject("checkBoxRightAngleAxes.TabIndex")));
            this.checkBoxRightAngleAxes.Text = resources.GetString("checkBoxRightAngleAxes.Text");
            this.checkBoxRightAngleAxes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxRightAngleAxes.TextAlign")));
            this.checkBoxRightAngleAxes.Visible = ((bool)(resources.GetObject("checkBoxRightAngleAxes.Visible")));
            this.checkBoxRightAngleAxes.CheckedChanged += new System.EventHandler(this.checkBoxRightAngleAxes_CheckedChanged);
            // 
            // checkBoxClustered
            // 
            this.checkBoxClustered.AccessibleDescription = ((string)(resources.GetObject("checkBoxClustered.AccessibleDescription")));
            this.checkBoxClustered.AccessibleName = ((string)(resources.GetObject("checkBoxClustered.AccessibleName")));
            this.checkBoxClustered.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxClustered.Anchor")));
            this.checkBoxClustered.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxClustered.Appearance")));
            this.checkBoxClustered.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxClustered.BackgroundImage")));
            this.checkBoxClustered.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxClustered.CheckAlign")));
            this.checkBoxClustered.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxClustered.Dock")));
            this.checkBoxClustered.Enabled = ((bool)(resources.GetObject("checkBoxClustered.Enabled")));
            this.checkBoxClustered.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxClustered.FlatStyle")));
            this.checkBoxClustered.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxClustered.Font")));
            this.checkBoxClustered.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxClustered.Image")));
            this.checkBoxClustered.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxClustered.ImageAlign")));
            this.checkBoxClustered.ImageIndex = ((int)(resources.GetObject("checkBoxClustered.ImageIndex")));
            this.checkBoxClustered.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxClustered.ImeMode")));
            this.checkBoxClustered.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxClustered.Location")));
            this.checkBoxClustered.Name = "checkBoxClustered";
            this.checkBoxClustered.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxClustered.RightToLeft")));
            this.checkBoxClustered.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxClustered.Size")));
            this.checkBoxClustered.TabIndex = ((int)(resources.GetObject("checkBoxClustered.TabIndex")));
            this.checkBoxClustered.Text = resources.GetString("checkBoxClustered.Text");
            this.checkBoxClustered.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxClustered.TextAlign")));
            this.checkBoxClustered.Visible = ((bool)(resources.GetObject("checkBoxClustered.Visible")));
            this.checkBoxClustered.CheckedChanged += new System.EventHandler(this.checkBoxClustered_CheckedChanged);
            // 
            // chartSample
            // 
            this.chartSample.AccessibleDescription = ((string)(resources.GetObject("chartSample.AccessibleDescription")));
            this.chartSample.AccessibleName = ((string)(resources.GetObject("chartSample.AccessibleName")));
            this.chartSample.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chartSample.Anchor")));
            this.chartSample.BackColor = System.Drawing.SystemColors.Control;
            chartArea1.Area3DStyle.Enable3D = true;
            chartArea1.Area3DStyle.Light = Dundas.Charting.WinControl.LightStyle.Realistic;
            chartArea1.Area3DStyle.WallWidth = 4;
            chartArea1.AxisX.LabelStyle.Enabled = false;
            chartArea1.AxisX.LabelStyle.Interval = 0D;
            chartArea1.AxisX.LabelStyle.IntervalOffset = 0D;
            chartArea1.AxisX.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorGrid.Interval = 0D;
            chartArea1.AxisX.MajorGrid.IntervalOffset = 0D;
            chartArea1.AxisX.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorTickMark.Interval = 0D;
            chartArea1.AxisX.MajorTickMark.IntervalOffset = 0D;
            chartArea1.AxisX.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX2.LabelStyle.Interval = 0D;
            chartArea1.AxisX2.LabelStyle.IntervalOffset = 0D;
            chartArea1.AxisX2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX2.MajorGrid.Interval = 0D;
            chartArea1.AxisX2.MajorGrid.IntervalOffset = 0D;
            chartArea1.AxisX2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX2.MajorTickMark.Interval = 0D;
            chartArea1.AxisX2.MajorTickMark.IntervalOffset = 0D;
            chartArea1.AxisX2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY.LabelStyle.Enabled = false;
            chartArea1.AxisY.LabelStyle.Interval = 0D;
            chartArea1.AxisY.LabelStyle.IntervalOffset = 0D;
            chartArea1.AxisY.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY.MajorGrid.Interval = 0D;
            chartArea1.AxisY.MajorGrid.IntervalOffset = 0D;
            chartArea1.AxisY.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY.MajorTickMark.Interval = 0D;
            chartArea1.AxisY.MajorTickMark.IntervalOffset = 0D;
            chartArea1.AxisY.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.LabelStyle.Interval = 0D;
            chartArea1.AxisY2.LabelStyle.IntervalOffset = 0D;
            chartArea1.AxisY2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.MajorGrid.Interval = 0D;
            chartArea1.AxisY2.MajorGrid.IntervalOffset = 0D;
            chartArea1.AxisY2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.MajorTickMark.Interval = 0D;
            chartArea1.AxisY2.MajorTickMark.IntervalOffset = 0D;
            chartArea1.AxisY2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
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
            series1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            series1.CustomAttributes = "UseDummyData=true";
            series1.Name = "Series1";
            series2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            series2.CustomAttributes = "UseDummyData=true";
            series2.Name = "Series2";
            this.chartSample.Series.Add(series1);
            this.chartSample.Series.Add(series2);
            this.chartSample.Size = ((System.Drawing.Size)(resources.GetObject("chartSample.Size")));
            this.chartSample.TabIndex = ((int)(resources.GetObject("chartSample.TabIndex")));
            this.chartSample.Text = resources.GetString("chartSample.Text");
            this.chartSample.Visible = ((bool)(resources.GetObject("chartSample.Visible")));
            this.chartSample.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chartSample_MouseDown);
            this.chartSample.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chartSample_MouseUp);
            this.chartSample.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartSample_MouseMove);
            // 
            // numericUpDownRotationVert
            // 
            this.numericUpDownRotationVert.AccessibleDescription = ((string)(resources.GetObject("numericUpDownRotationVert.AccessibleDescription")));
            this.numericUpDownRotationVert.AccessibleName = ((string)(resources.GetObject("numericUpDownRotationVert.AccessibleName")));
            this.numericUpDownRotationVert.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericUpDownRotationVert.Anchor")));
            this.numericUpDownRotationVert.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericUpDownRotationVert.Dock")));
            this.numericUpDownRotationVert.Enabled = ((bool)(resources.GetObject("numericUpDownRotationVert.Enabled")));
            this.numericUpDownRotationVert.Font = ((System.Drawing.Font)(resources.GetObject("numericUpDownRotationVert.Font")));
            this.numericUpDownRotationVert.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericUpDownRotationVert.ImeMode")));
            this.numericUpDownRotationVert.Increment = new decimal(new int[] {
                                                                                 5,
                                                                                 0,
                                                                                 0,
                                                                                 0});
            this.numericUpDownRotationVert.Location = ((System.Drawing.Point)(resources.GetObject("numericUpDownRotationVert.Location")));
            this.numericUpDownRotationVert.Maximum = new decimal(new int[] {
                                                                               90,
                                                                               0,
                                                                               0,
                                                                               0});
            this.numericUpDownRotationVert.Minimum = new decimal(new int[] {
                                                                               90,
                                                                               0,
                                                                               0,
                                                                               -2147483648});
            this.numericUpDownRotationVert.Name = "numericUpDownRotationVert";
            this.numericUpDownRotationVert.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericUpDownRotationVert.RightToLeft")));
            this.numericUpDownRotationVert.Size = ((System.Drawing.Size)(resources.GetObject("numericUpDownRotationVert.Size")));
            this.numericUpDownRotationVert.TabIndex = ((int)(resources.GetObject("numericUpDownRotationVert.TabIndex")));
            this.numericUpDownRotationVert.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericUpDownRotationVert.TextAlign")));
            this.numericUpDownRotationVert.ThousandsSeparator = ((bool)(resources.GetObject("numericUpDownRotationVert.ThousandsSeparator")));
            this.numericUpDownRotationVert.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numericUpDownRotationVert.UpDownAlign")));
            this.numericUpDownRotationVert.Value = new decimal(new int[] {
                                                                             30,
                                                                             0,
                                                                             0,
                                                                             0});
            this.numericUpDownRotationVert.Visible = ((bool)(resources.GetObject("numericUpDownRotationVert.Visible")));
            this.numericUpDownRotationVert.ValueChanged += new System.EventHandler(this.numericUpDownRotationVert_ValueChanged);
            this.numericUpDownRotationVert.TextChanged += new System.EventHandler(this.numericUpDownRotationVert_TextChanged);
            this.numericUpDownRotationVert.Leave += new System.EventHandler(this.numericUpDownRotationVert_Leave);
            // 
            // numericUpDownRotationHoriz
            // 
            this.numericUpDownRotationHoriz.AccessibleDescription = ((string)(resources.GetObject("numericUpDownRotationHoriz.AccessibleDescription")));
            this.numericUpDownRotationHoriz.AccessibleName = ((string)(resources.GetObject("numericUpDownRotationHoriz.AccessibleName")));
            this.numericUpDownRotationHoriz.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericUpDownRotationHoriz.Anchor")));
            this.numericUpDownRotationHoriz.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericUpDownRotationHoriz.Dock")));
            this.numericUpDownRotationHoriz.Enabled = ((bool)(resources.GetObject("numericUpDownRotationHoriz.Enabled")));
            this.numericUpDownRotationHoriz.Font = ((System.Drawing.Font)(resources.GetObject("numericUpDownRotationHoriz.Font")));
            this.numericUpDownRotationHoriz.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericUpDownRotationHoriz.ImeMode")));
            this.numericUpDownRotationHoriz.Increment = new decimal(new int[] {
                                                                                  5,
                                                                                  0,
                                                                                  0,
                                                                                  0});
            this.numericUpDownRotationHoriz.Location = ((System.Drawing.Point)(resources.GetObject("numericUpDownRotationHoriz.Location")));
            this.numericUpDownRotationHoriz.Maximum = new decimal(new int[] {
                                                                                180,
                                                                                0,
                                                                                0,
                                                                                0});
            this.numericUpDownRotationHoriz.Minimum = new decimal(new int[] {
                                                                                180,
                                                                                0,
                                                                                0,
                                                                                -2147483648});
            this.numericUpDownRotationHoriz.Name = "numericUpDownRotationHoriz";
            this.numericUpDownRotationHoriz.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericUpDownRotationHoriz.RightToLeft")));
            this.numericUpDownRotationHoriz.Size = ((System.Drawing.Size)(resources.GetObject("numericUpDownRotationHoriz.Size")));
            this.numericUpDownRotationHoriz.TabIndex = ((int)(resources.GetObject("numericUpDownRotationHoriz.TabIndex")));
            this.numericUpDownRotationHoriz.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericUpDownRotationHoriz.TextAlign")));
            this.numericUpDownRotationHoriz.ThousandsSeparator = ((bool)(resources.GetObject("numericUpDownRotationHoriz.ThousandsSeparator")));
            this.numericUpDownRotationHoriz.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numericUpDownRotationHoriz.UpDownAlign")));
            this.numericUpDownRotationHoriz.Value = new decimal(new int[] {
                                                                              30,
                                                                              0,
                                                                              0,
                                                                              0});
            this.numericUpDownRotationHoriz.Visible = ((bool)(resources.GetObject("numericUpDownRotationHoriz.Visible")));
            this.numericUpDownRotationHoriz.ValueChanged += new System.EventHandler(this.numericUpDownRotationHoriz_ValueChanged);
            this.numericUpDownRotationHoriz.TextChanged += new System.EventHandler(this.numericUpDownRotationHoriz_TextChanged);
            this.numericUpDownRotationHoriz.Leave += new System.EventHandler(this.numericUpDownRotationHoriz_Leave);
            // 
            // groupBoxRotation
            // 
            this.groupBoxRotation.AccessibleDescription = ((string)(resources.GetObject("groupBoxRotation.AccessibleDescription")));
            this.groupBoxRotation.AccessibleName = ((string)(resources.GetObject("groupBoxRotation.AccessibleName")));
            this.groupBoxRotation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxRotation.Anchor")));
            this.groupBoxRotation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxRotation.BackgroundImage")));
            this.groupBoxRotation.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                            this.label5,
                                                                                            this.numericUpDownRotationVert,
                                                                                            this.numericUpDownRotationHoriz,
                                                                                            this.label4});
            this.groupBoxRotation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxRotation.Dock")));
            this.groupBoxRotation.Enabled = ((bool)(resources.GetObject("groupBoxRotation.Enabled")));
            this.groupBoxRotation.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxRotation.Font")));
            this.groupBoxRotation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxRotation.ImeMode")));
            this.groupBoxRotation.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxRotation.Location")));
            this.groupBoxRotation.Name = "groupBoxRotation";
            this.groupBoxRotation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxRotation.RightToLeft")));
            this.groupBoxRotation.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxRotation.Size")));
            this.groupBoxRotation.TabIndex = ((int)(resources.GetObject("groupBoxRotation.TabIndex")));
            this.groupBoxRotation.TabStop = false;
            this.groupBoxRotation.Text = resources.GetString("groupBoxRotation.Text");
            this.groupBoxRotation.Visible = ((bool)(resources.GetObject("groupBoxRotation.Visible")));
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
            // label4
            // 
            this.label4.AccessibleDescription = ((string)(resources.GetObject("label4.AccessibleDescription")));
            this.label4.AccessibleName = ((string)(resources.GetObject("label4.AccessibleName")));
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label4.Anchor")));
            this.label4.AutoSize = ((bool)(resources.GetObject("label4.AutoSize")));
            this.label4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label4.Dock")));
            this.label4.Enabled = ((bool)(resources.GetObject("label4.Enabled")));
            this.label4.Font = ((System.Drawing.Font)(resources.GetObject("label4.Font")));
            this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
            this.label4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.ImageAlign")));
            this.label4.ImageIndex = ((int)(resources.GetObject("label4.ImageIndex")));
            this.label4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label4.ImeMode")));
            this.label4.Location = ((System.Drawing.Point)(resources.GetObject("label4.Location")));
            this.label4.Name = "label4";
            this.label4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label4.RightToLeft")));
            this.label4.Size = ((System.Drawing.Size)(resources.GetObject("label4.Size")));
            this.label4.TabIndex = ((int)(resources.GetObject("label4.TabIndex")));
            this.label4.Text = resources.GetString("label4.Text");
            this.label4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.TextAlign")));
            this.label4.Visible = ((bool)(resources.GetObject("label4.Visible")));
            // 
            // numericUpDownPerspective
            // 
            this.numericUpDownPerspective.AccessibleDescription = ((string)(resources.GetObject("numericUpDownPerspective.AccessibleDescription")));
            this.numericUpDownPerspective.AccessibleName = ((string)(resources.GetObject("numericUpDownPerspective.AccessibleName")));
            this.numericUpDownPerspective.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericUpDownPerspective.Anchor")));
            this.numericUpDownPerspective.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericUpDownPerspective.Dock")));
            this.numericUpDownPerspective.Enabled = ((bool)(resources.GetObject("numericUpDownPerspective.Enabled")));
            this.numericUpDownPerspective.Font = ((System.Drawing.Font)(resources.GetObject("numericUpDownPerspective.Font")));
            this.numericUpDownPerspective.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericUpDownPerspective.ImeMode")));
            this.numericUpDownPerspective.Location = ((System.Drawing.Point)(resources.GetObject("numericUpDownPerspective.Location")));
            this.numericUpDownPerspective.Name = "numericUpDownPerspective";
            this.numericUpDownPerspective.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericUpDownPerspective.RightToLeft")));
            this.numericUpDownPerspective.Size = ((System.Drawing.Size)(resources.GetObject("numericUpDownPerspective.Size")));
            this.numericUpDownPerspective.TabIndex = ((int)(resources.GetObject("numericUpDownPerspective.TabIndex")));
            this.numericUpDownPerspective.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericUpDownPerspective.TextAlign")));
            this.numericUpDownPerspective.ThousandsSeparator = ((bool)(resources.GetObject("numericUpDownPerspective.ThousandsSeparator")));
            this.numericUpDownPerspective.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numericUpDownPerspective.UpDownAlign")));
            this.numericUpDownPerspective.Visible = ((bool)(resources.GetObject("numericUpDownPerspective.Visible")));
            this.numericUpDownPerspective.ValueChanged += new System.EventHandler(this.numericUpDownPerspective_ValueChanged);
            this.numericUpDownPerspective.TextChanged += new System.EventHandler(this.numericUpDownPerspective_TextChanged);
            this.numericUpDownPerspective.Leave += new System.EventHandler(this.numericUpDownPerspective_Leave);
            // 
            // label6
            // 
            this.label6.AccessibleDescription = ((string)(resources.GetObject("label6.AccessibleDescription")));
            this.label6.AccessibleName = ((string)(resources.GetObject("label6.AccessibleName")));
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label6.Anchor")));
            this.label6.AutoSize = ((bool)(resources.GetObject("label6.AutoSize")));
            this.label6.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label6.Dock")));
            this.label6.Enabled = ((bool)(resources.GetObject("label6.Enabled")));
            this.label6.Font = ((System.Drawing.Font)(resources.GetObject("label6.Font")));
            this.label6.Image = ((System.Drawing.Image)(resources.GetObject("label6.Image")));
            this.label6.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label6.ImageAlign")));
            this.label6.ImageIndex = ((int)(resources.GetObject("label6.ImageIndex")));
            this.label6.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label6.ImeMode")));
            this.label6.Location = ((System.Drawing.Point)(resources.GetObject("label6.Location")));
            this.label6.Name = "label6";
            this.label6.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label6.RightToLeft")));
            this.label6.Size = ((System.Drawing.Size)(resources.GetObject("label6.Size")));
            this.label6.TabIndex = ((int)(resources.GetObject("label6.TabIndex")));
            this.label6.Text = resources.GetString("label6.Text");
            this.label6.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label6.TextAlign")));
            this.label6.Visible = ((bool)(resources.GetObject("label6.Visible")));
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
            // groupBoxGeneric
            // 
            this.groupBoxGeneric.AccessibleDescription = ((string)(resources.GetObject("groupBoxGeneric.AccessibleDescription")));
            this.groupBoxGeneric.AccessibleName = ((string)(resources.GetObject("groupBoxGeneric.AccessibleName")));
            this.groupBoxGeneric.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxGeneric.Anchor")));
            this.groupBoxGeneric.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxGeneric.BackgroundImage")));
            this.groupBoxGeneric.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                          this.checkBoxEnable3D,
                                                                                          this.checkBoxRightAngleAxes});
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
            // groupBox3DSeries
            // 
            this.groupBox3DSeries.AccessibleDescription = ((string)(resources.GetObject("groupBox3DSeries.AccessibleDescription")));
            this.groupBox3DSeries.AccessibleName = ((string)(resources.GetObject("groupBox3DSeries.AccessibleName")));
            this.groupBox3DSeries.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox3DSeries.Anchor")));
            this.groupBox3DSeries.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox3DSeries.BackgroundImage")));
            this.groupBox3DSeries.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                            this.numericUpDownGapDepth,
                                                                                            this.label8,
                                                                                            this.numericUpDownDepth,
                                                                                            this.label7,
                                                                                            this.checkBoxClustered});
            this.groupBox3DSeries.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox3DSeries.Dock")));
            this.groupBox3DSeries.Enabled = ((bool)(resources.GetObject("groupBox3DSeries.Enabled")));
            this.groupBox3DSeries.Font = ((System.Drawing.Font)(resources.GetObject("groupBox3DSeries.Font")));
            this.groupBox3DSeries.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox3DSeries.ImeMode")));
            this.groupBox3DSeries.Location = ((System.Drawing.Point)(resources.GetObject("groupBox3DSeries.Location")));
            this.groupBox3DSeries.Name = "groupBox3DSeries";
            this.groupBox3DSeries.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox3DSeries.RightToLeft")));
            this.groupBox3DSeries.Size = ((System.Drawing.Size)(resources.GetObject("groupBox3DSeries.Size")));
            this.groupBox3DSeries.TabIndex = ((int)(resources.GetObject("groupBox3DSeries.TabIndex")));
            this.groupBox3DSeries.TabStop = false;
            this.groupBox3DSeries.Text = resources.GetString("groupBox3DSeries.Text");
            this.groupBox3DSeries.Visible = ((bool)(resources.GetObject("groupBox3DSeries.Visible")));
            // 
            // numericUpDownGapDepth
            // 
            this.numericUpDownGapDepth.AccessibleDescription = ((string)(resources.GetObject("numericUpDownGapDepth.AccessibleDescription")));
            this.numericUpDownGapDepth.AccessibleName = ((string)(resources.GetObject("numericUpDownGapDepth.AccessibleName")));
            this.numericUpDownGapDepth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericUpDownGapDepth.Anchor")));
            this.numericUpDownGapDepth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericUpDownGapDepth.Dock")));
            this.numericUpDownGapDepth.Enabled = ((bool)(resources.GetObject("numericUpDownGapDepth.Enabled")));
            this.numericUpDownGapDepth.Font = ((System.Drawing.Font)(resources.GetObject("numericUpDownGapDepth.Font")));
            this.numericUpDownGapDepth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericUpDownGapDepth.ImeMode")));
            this.numericUpDownGapDepth.Increment = new decimal(new int[] {
                                                                             10,
                                                                             0,
                                                                             0,
                                                                             0});
            this.numericUpDownGapDepth.Location = ((System.Drawing.Point)(resources.GetObject("numericUpDownGapDepth.Location")));
            this.numericUpDownGapDepth.Maximum = new decimal(new int[] {
                                                                           1000,
                                                                           0,
                                                                           0,
                                                                           0});
            this.numericUpDownGapDepth.Name = "numericUpDownGapDepth";
            this.numericUpDownGapDepth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericUpDownGapDepth.RightToLeft")));
            this.numericUpDownGapDepth.Size = ((System.Drawing.Size)(resources.GetObject("numericUpDownGapDepth.Size")));
            this.numericUpDownGapDepth.TabIndex = ((int)(resources.GetObject("numericUpDownGapDepth.TabIndex")));
            this.numericUpDownGapDepth.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericUpDownGapDepth.TextAlign")));
            this.numericUpDownGapDepth.ThousandsSeparator = ((bool)(resources.GetObject("numericUpDownGapDepth.ThousandsSeparator")));
            this.numericUpDownGapDepth.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numericUpDownGapDepth.UpDownAlign")));
            this.numericUpDownGapDepth.Value = new decimal(new int[] {
                                                                         100,
                                                                         0,
                                                                         0,
                                                                         0});
            this.numericUpDownGapDepth.Visible = ((bool)(resources.GetObject("numericUpDownGapDepth.Visible")));
            this.numericUpDownGapDepth.ValueChanged += new System.EventHandler(this.numericUpDownGapDepth_ValueChanged);
            this.numericUpDownGapDepth.TextChanged += new System.EventHandler(this.numericUpDownGapDepth_TextChanged);
            this.numericUpDownGapDepth.Leave += new System.EventHandler(this.numericUpDownGapDepth_Leave);
            // 
            // label8
            // 
            this.label8.AccessibleDescription = ((string)(resources.GetObject("label8.AccessibleDescription")));
            this.label8.AccessibleName = ((string)(resources.GetObject("label8.AccessibleName")));
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label8.Anchor")));
            this.label8.AutoSize = ((bool)(resources.GetObject("label8.AutoSize")));
            this.label8.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label8.Dock")));
            this.label8.Enabled = ((bool)(resources.GetObject("label8.Enabled")));
            this.label8.Font = ((System.Drawing.Font)(resources.GetObject("label8.Font")));
            this.label8.Image = ((System.Drawing.Image)(resources.GetObject("label8.Image")));
            this.label8.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label8.ImageAlign")));
            this.label8.ImageIndex = ((int)(resources.GetObject("label8.ImageIndex")));
            this.label8.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label8.ImeMode")));
            this.label8.Location = ((System.Drawing.Point)(resources.GetObject("label8.Location")));
            this.label8.Name = "label8";
            this.label8.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label8.RightToLeft")));
            this.label8.Size = ((System.Drawing.Size)(resources.GetObject("label8.Size")));
            this.label8.TabIndex = ((int)(resources.GetObject("label8.TabIndex")));
            this.label8.Text = resources.GetString("label8.Text");
            this.label8.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label8.TextAlign")));
            this.label8.Visible = ((bool)(resources.GetObject("label8.Visible")));
            // 
            // numericUpDownDepth
            // 
            this.numericUpDownDepth.AccessibleDescription = ((string)(resources.GetObject("numericUpDownDepth.AccessibleDescription")));
            this.numericUpDownDepth.AccessibleName = ((string)(resources.GetObject("numericUpDownDepth.AccessibleName")));
            this.numericUpDownDepth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericUpDownDepth.Anchor")));
            this.numericUpDownDepth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericUpDownDepth.Dock")));
            this.numericUpDownDepth.Enabled = ((bool)(resources.GetObject("numericUpDownDepth.Enabled")));
            this.numericUpDownDepth.Font = ((System.Drawing.Font)(resources.GetObject("numericUpDownDepth.Font")));
            this.numericUpDownDepth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericUpDownDepth.ImeMode")));
            this.numericUpDownDepth.Increment = new decimal(new int[] {
                                                                          10,
                                                                          0,
                                                                          0,
                                                                          0});
            this.numericUpDownDepth.Location = ((System.Drawing.Point)(resources.GetObject("numericUpDownDepth.Location")));
            this.numericUpDownDepth.Maximum = new decimal(new int[] {
                                                                        1000,
                                                                        0,
                                                                        0,
                                                                        0});
            this.numericUpDownDepth.Name = "numericUpDownDepth";
            this.numericUpDownDepth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericUpDownDepth.RightToLeft")));
            this.numericUpDownDepth.Size = ((System.Drawing.Size)(resources.GetObject("numericUpDownDepth.Size")));
            this.numericUpDownDepth.TabIndex = ((int)(resources.GetObject("numericUpDownDepth.TabIndex")));
            this.numericUpDownDepth.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericUpDownDepth.TextAlign")));
            this.numericUpDownDepth.ThousandsSeparator = ((bool)(resources.GetObject("numericUpDownDepth.ThousandsSeparator")));
            this.numericUpDownDepth.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numericUpDownDepth.UpDownAlign")));
            this.numericUpDownDepth.Value = new decimal(new int[] {
                                                                      100,
                                                                      0,
                                                                      0,
                                                                      0});
            this.numericUpDownDepth.Visible = ((bool)(resources.GetObject("numericUpDownDepth.Visible")));
            this.numericUpDownDepth.ValueChanged += new System.EventHandler(this.numericUpDownDepth_ValueChanged);
            this.numericUpDownDepth.TextChanged += new System.EventHandler(this.numericUpDownDepth_TextChanged);
            this.numericUpDownDepth.Leave += new System.EventHandler(this.numericUpDownDepth_Leave);
            // 
            // label7
            // 
            this.label7.AccessibleDescription = ((string)(resources.GetObject("label7.AccessibleDescription")));
            this.label7.AccessibleName = ((string)(resources.GetObject("label7.AccessibleName")));
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label7.Anchor")));
            this.label7.AutoSize = ((bool)(resources.GetObject("label7.AutoSize")));
            this.label7.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label7.Dock")));
            this.label7.Enabled = ((bool)(resources.GetObject("label7.Enabled")));
            this.label7.Font = ((System.Drawing.Font)(resources.GetObject("label7.Font")));
            this.label7.Image = ((System.Drawing.Image)(resources.GetObject("label7.Image")));
            this.label7.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label7.ImageAlign")));
            this.label7.ImageIndex = ((int)(resources.GetObject("label7.ImageIndex")));
            this.label7.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label7.ImeMode")));
            this.label7.Location = ((System.Drawing.Point)(resources.GetObject("label7.Location")));
            this.label7.Name = "label7";
            this.label7.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label7.RightToLeft")));
            this.label7.Size = ((System.Drawing.Size)(resources.GetObject("label7.Size")));
            this.label7.TabIndex = ((int)(resources.GetObject("label7.TabIndex")));
            this.label7.Text = resources.GetString("label7.Text");
            this.label7.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label7.TextAlign")));
            this.label7.Visible = ((bool)(resources.GetObject("label7.Visible")));
            // 
            // groupBoxOther
            // 
            this.groupBoxOther.AccessibleDescription = ((string)(resources.GetObject("groupBoxOther.AccessibleDescription")));
            this.groupBoxOther.AccessibleName = ((string)(resources.GetObject("groupBoxOther.AccessibleName")));
            this.groupBoxOther.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxOther.Anchor")));
            this.groupBoxOther.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxOther.BackgroundImage")));
            this.groupBoxOther.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                        this.label6,
                                                                                        this.numericUpDownPerspective});
            this.groupBoxOther.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxOther.Dock")));
            this.groupBoxOther.Enabled = ((bool)(resources.GetObject("groupBoxOther.Enabled")));
            this.groupBoxOther.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxOther.Font")));
            this.groupBoxOther.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxOther.ImeMode")));
            this.groupBoxOther.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxOther.Location")));
            this.groupBoxOther.Name = "groupBoxOther";
            this.groupBoxOther.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxOther.RightToLeft")));
            this.groupBoxOther.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxOther.Size")));
            this.groupBoxOther.TabIndex = ((int)(resources.GetObject("groupBoxOther.TabIndex")));
            this.groupBoxOther.TabStop = false;
            this.groupBoxOther.Text = resources.GetString("groupBoxOther.Text");
            this.groupBoxOther.Visible = ((bool)(resources.GetObject("groupBoxOther.Visible")));
            // 
            // Area3DProperties
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.groupBoxOther,
                                                                          this.groupBox3DSeries,
                                                                          this.groupBoxGeneric,
                                                                          this.groupBoxSample,
                                                                          this.groupBoxRotation});
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "Area3DProperties";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            ((System.ComponentModel.ISupportInitialize)(this.chartSample)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRotationVert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRotationHoriz)).EndInit();
            this.groupBoxRotation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPerspective)).EndInit();
            this.groupBoxSample.ResumeLayout(false);
            this.groupBoxGeneric.ResumeLayout(false);
            this.groupBox3DSeries.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGapDepth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDepth)).EndInit();
            this.groupBoxOther.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#region Value changes event-handlers

		/// <summary>
		/// Enable 3D checkbox changed
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void checkBoxEnable3D_CheckedChanged(object sender, System.EventArgs e)
		{
			// Set flags
			if(!this.loadingData)
			{
				// Enabling is computed below from the sample's first series type, which
				// PropertiesSelected and SetContext set from the dialog's chart type.
				this.enable3DChanged = true;
			}

			// Enable/Disable controls
			bool bar2DChart = true;
			// bar2DChart is false for Radar, Polar, Funnel and Pyramid, and pieChart is false for
			// Pie and Doughnut. Both names are used only as these switches.
			bool pieChart = true;

			if(this.chartSample.Series[0].Type == Dundas.Charting.WinControl.SeriesChartType.Radar || 
				this.chartSample.Series[0].Type == Dundas.Charting.WinControl.SeriesChartType.Polar ||
				this.chartSample.Series[0].Type == Dundas.Charting.WinControl.SeriesChartType.Funnel ||
				this.chartSample.Series[0].Type == Dundas.Charting.WinControl.SeriesChartType.Pyramid)
			{
				bar2DChart = false;
			}
			if(this.chartSample.Series[0].Type == Dundas.Charting.WinControl.SeriesChartType.Pie ||
				this.chartSample.Series[0].Type == Dundas.Charting.WinControl.SeriesChartType.Doughnut)
			{
				pieChart = false;
			}
			// Rotation needs 3D on and a type outside the bar2DChart list. The other groups and
			// the right-angle box also need a type outside the pie list. For example, a 3D Pie
			// keeps rotation enabled but disables the rest, while a 3D Funnel disables everything.
			this.groupBoxRotation.Enabled = (this.checkBoxEnable3D.Checked) ? bar2DChart : false;
			this.groupBox3DSeries.Enabled = (this.checkBoxEnable3D.Checked && bar2DChart) ? pieChart : false;
			this.groupBoxOther.Enabled = (this.checkBoxEnable3D.Checked && bar2DChart) ? pieChart : false;
			this.checkBoxRightAngleAxes.Enabled = (this.checkBoxEnable3D.Checked && bar2DChart) ? pieChart : false;

			// Update chart sample
			this.chartSample.ChartAreas[0].Area3DStyle.Enable3D = this.checkBoxEnable3D.Checked;
		}
		
		/// <summary>
		/// Right Angle Axes checkbox changed
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void checkBoxRightAngleAxes_CheckedChanged(object sender, System.EventArgs e)
		{
			// Set flags
			if(!this.loadingData)
			{
				// The sample always follows the box, even during loading, so the preview matches
				// what is shown.
				this.rightAngleAxesChanged = true;
			}

			// Update chart sample
			this.chartSample.ChartAreas[0].Area3DStyle.RightAngleAxes = this.checkBoxRightAngleAxes.Checked;
		}

		/// <summary>
		/// Rotation Horizontal value changed
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void numericUpDownRotationHoriz_ValueChanged(object sender, System.EventArgs e)
		{
			// Set flags
			if(!this.loadingData)
			{
				// Wrapping keeps spinning continuous, because ±180 is the same angle. For example,
				// stepping up from 175 by the increment of 5 reaches 180, which is replaced with
				// -180. Setting loadingData first makes the nested ValueChanged raised by that
				// assignment skip the wrap, so it cannot flip the value back.
				this.rotationHorizChanged = true;

				// The rotation flag was already set above, so the temporary loadingData does not
				// lose the edit.
				this.loadingData = true;
				if( this.numericUpDownRotationHoriz.Value == 180 )
				{
					this.numericUpDownRotationHoriz.Value = -180;
				}
				else if( this.numericUpDownRotationHoriz.Value == -180 )
				{
					this.numericUpDownRotationHoriz.Value = 180;
				}
				this.loadingData = false;
			}

			// Update chart sample
			this.chartSample.ChartAreas[0].Area3DStyle.YAngle = (int)this.numericUpDownRotationHoriz.Value;
		}

		/// <summary>
		/// Rotation Horizontal value changed
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void numericUpDownRotationHoriz_TextChanged(object sender, System.EventArgs e)
		{
			// Set flags
			if(!this.loadingData)
			{
				// Typing changes Text before Value is committed, so this marks the property as
				// edited. Dragging on the sample also sets Text on both rotation controls, which
				// marks both rotation flags here.
				this.rotationHorizChanged = true;
			}
		}

		/// <summary>
		/// Rotation Horizontal value changed
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void numericUpDownRotationHoriz_Leave(object sender, System.EventArgs e)
		{
			// Set flags
			if(!this.loadingData && this.rotationHorizChanged)
			{
				// Runs only after an edit. Re-running ValueChanged on leaving pushes the current
				// value, including the wrap check, into the sample.
				this.numericUpDownRotationHoriz_ValueChanged( sender, e );
			}
		}

		/// <summary>
		/// Rotation Vertical value changed
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void numericUpDownRotationVert_ValueChanged(object sender, System.EventArgs e)
		{
			// Set flags
			if(!this.loadingData)
			{
				// The vertical rotation uses the same scheme with a ±90 range. For example,
				// stepping from 85 by 5 reaches 90, which becomes -90.
				this.rotationVertChanged = true;
				this.loadingData = true;
				if( this.numericUpDownRotationVert.Value == 90)
				{
					this.numericUpDownRotationVert.Value = -90;
				}
				else if( this.numericUpDownRotationVert.Value == -90 )
				{
					this.numericUpDownRotationVert.Value = 90;
				}
				this.loadingData = false;
			}

			// Update chart sample
			this.chartSample.ChartAreas[0].Area3DStyle.XAngle = (int)this.numericUpDownRotationVert.Value;
		}

		/// <summary>
		/// Rotation Vertical value changed
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void numericUpDownRotationVert_TextChanged(object sender, System.EventArgs e)
		{
			// Set flags
			if(!this.loadingData)
			{
				// Marks typed or drag-set text as an edit of the vertical rotation.
				this.rotationVertChanged = true;
			}
		}

		/// <summary>
		/// Rotation Vertical value changed
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void numericUpDownRotationVert_Leave(object sender, System.EventArgs e)
		{
			// Set flags
			if(!this.loadingData && this.rotationVertChanged)
			{
				// The vertical counterpart of the horizontal Leave handler.
				this.numericUpDownRotationVert_ValueChanged( sender, e );
			}
		}

		/// <summary>
		/// Clustered checkbox changed
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void checkBoxClustered_CheckedChanged(object sender, System.EventArgs e)
		{
			// Set flags
			if(!this.loadingData)
			{
				// The flag is set only for user edits. The sample is updated in every case.
				this.clusteredChanged = true;
			}

			// Update chart sample
			this.chartSample.ChartAreas[0].Area3DStyle.Clustered = this.checkBoxClustered.Checked;
		}

		/// <summary>
		/// Point depth value changed
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void numericUpDownDepth_ValueChanged(object sender, System.EventArgs e)
		{
			// Set flags
			if(!this.loadingData)
			{
				// Depth is limited to 0..1000 by the control, with steps of 10.
				this.pointDepthChanged = true;
			}

			// Update chart sample
			this.chartSample.ChartAreas[0].Area3DStyle.PointDepth = (int)this.numericUpDownDepth.Value;
		}

		/// <summary>
		/// Point depth value changed
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void numericUpDownDepth_TextChanged(object sender, System.EventArgs e)
		{
			// Set flags
			if(!this.loadingData)
			{
				// Marks typed depth text as an edit so ApplyChanges writes it.
				this.pointDepthChanged = true;
			}
		}

		/// <summary>
		/// Point depth value changed
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void numericUpDownDepth_Leave(object sender, System.EventArgs e)
		{
			// Set flags
			if(!this.loadingData && this.pointDepthChanged)
			{
				// Re-applies the depth to the sample after typing, when the control loses focus.
				this.numericUpDownDepth_ValueChanged( sender, e );
			}
		}

		/// <summary>
		/// Gap Depth value changed
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void numericUpDownGapDepth_ValueChanged(object sender, System.EventArgs e)
		{
			// Set flags
			if(!this.loadingData)
			{
				// Gap depth has the same 0..1000 range and step of 10 as depth.
				this.pointGapDepthChanged = true;
			}

			// Update chart sample
			this.chartSample.ChartAreas[0].Area3DStyle.PointGapDepth = (int)this.numericUpDownGapDepth.Value;
		}

		/// <summary>
		/// Gap Depth value changed
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void numericUpDownGapDepth_TextChanged(object sender, System.EventArgs e)
		{
			// Set flags
			if(!this.loadingData)
			{
				// Marks typed gap-depth text as an edit so ApplyChanges writes it.
				this.pointGapDepthChanged = true;
			}
		}

		/// <summary>
		/// Gap Depth value changed
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void numericUpDownGapDepth_Leave(object sender, System.EventArgs e)
		{
			// Set flags
			if(!this.loadingData && this.pointGapDepthChanged)
			{
				// Re-applies the gap depth to the sample after typing, when the control loses
				// focus.
				this.numericUpDownGapDepth_ValueChanged( sender, e );
			}
		}

		/// <summary>
		/// Perspective value changed
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void numericUpDownPerspective_ValueChanged(object sender, System.EventArgs e)
		{
			// Set flags
			if(!this.loadingData)
			{
				// The right-angle box is cleared only on user edits. Because loadingData is false,
				// clearing it fires its handler and also marks rightAngleAxesChanged, so both
				// changes are applied. A loaded area with perspective above zero and right-angle
				// axes on is left unchanged.
				this.perspectiveChanged = true;

				// Right Angle depth cannot be used in conjunction with the perspective
				if( this.numericUpDownPerspective.Value > 0 )
				{
					// The box is only unchecked, never re-checked, when the perspective returns to
					// zero.
					this.checkBoxRightAngleAxes.Checked = false;
				}
			}

			// Update chart sample
			this.chartSample.ChartAreas[0].Area3DStyle.Perspective = (int)this.numericUpDownPerspective.Value;
		}

		/// <summary>
		/// Perspective value changed
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void numericUpDownPerspective_TextChanged(object sender, System.EventArgs e)
		{
			// Set flags
			if(!this.loadingData)
			{
				// Marks typed perspective text as an edit so ApplyChanges writes it.
				this.perspectiveChanged = true;
			}
		}

		/// <summary>
		/// Perspective value changed
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void numericUpDownPerspective_Leave(object sender, System.EventArgs e)
		{
			// Set flags
			if(!this.loadingData && this.perspectiveChanged)
			{
				// Re-runs the perspective handler after typing, so the right-angle rule also
				// applies to typed values.
				this.numericUpDownPerspective_ValueChanged( sender, e );
			}
		}

		/// <summary>
		/// Mouse Down event handler for the chart sample
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void chartSample_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Save mouse move data
			if( this.chartSample.ChartAreas[0].Area3DStyle.Enable3D )
			{
				// A drag starts only when the sample is in 3D. A non-empty mouseDownPoint is what
				// MouseMove treats as drag mode.
				this.chartSample.Cursor = System.Windows.Forms.Cursors.NoMove2D;
				// The press point and the angles saved below form the fixed reference for the
				// whole drag.
				this.mouseDownPoint = new System.Drawing.Point( e.X, e.Y );
				this.origYAngle = this.chartSample.ChartAreas[0].Area3DStyle.YAngle;
				this.origXAngle = this.chartSample.ChartAreas[0].Area3DStyle.XAngle;
			}
		}

		/// <summary>
		/// Mouse Up event handler for the chart sample
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void chartSample_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Clear the saved mouse down data
			this.chartSample.Cursor = System.Windows.Forms.Cursors.Hand;
			// Clearing the point ends drag mode, so later moves leave the angles alone.
			this.mouseDownPoint = System.Drawing.Point.Empty;
		}

		/// <summary>
		/// Mouse Move event handler for the chart sample
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void chartSample_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Check if we are in the drag mode or just normal tracking
			if( !this.mouseDownPoint.IsEmpty )
			{
				// Mouse X
				int mouseXChange = this.mouseDownPoint.X - e.X;
				// Moving left gives a positive change and raises YAngle by one degree per pixel,
				// wrapping past 180 to -180. For example, from 178 with 5 pixels left: 179, 180,
				// then -180 stepped to -179, -178, -177, which is 183 expressed in range.
				int newYAngle = this.origYAngle;
				int i = 0;
				// The loop runs once per pixel of drag distance, in the direction given by the
				// sign of the change.
				while(i != mouseXChange)
				{
					if( mouseXChange > 0 )
					{
						if( newYAngle >= 180 )
						{
							newYAngle = -180;
						}
						newYAngle++;
					}
					else
					{
						if( newYAngle <= -180 )
						{
							newYAngle = 180;
						}
						newYAngle--;
					}
					i += (mouseXChange > 0) ? 1 : -1;
				}

				// Mouse Y
				int mouseYChange = e.Y - this.mouseDownPoint.Y;
				// Moving down gives a positive change and raises XAngle by one degree per pixel,
				// wrapping past 90 to -90. For example, from 88 with 4 pixels down: 89, 90, then
				// -89, -88.
				int newXAngle = this.origXAngle;
				int j = 0;
				while(j != mouseYChange)
				{
					if( mouseYChange > 0 )
					{
						if( newXAngle >= 90 )
						{
							newXAngle = -90;
						}
						newXAngle++;
					}
					else
					{
					
						if( newXAngle <= -90 )
						{
							newXAngle = 90;
						}
						newXAngle--;
					}
					// Counts toward mouseYChange from either side, so the loop ends exactly at the
					// pixel difference.
					j += (mouseYChange > 0) ? 1 : -1;
				}

				// Update chart sample
				this.chartSample.ChartAreas[0].Area3DStyle.YAngle = newYAngle;
				// Both angles are written to the sample before the controls are updated, so the
				// text is read back from the sample.
				this.chartSample.ChartAreas[0].Area3DStyle.XAngle = newXAngle;

				// Update numeric controls
				this.numericUpDownRotationVert.Text = this.chartSample.ChartAreas[0].Area3DStyle.XAngle.ToString();
				this.numericUpDownRotationHoriz.Text = this.chartSample.ChartAreas[0].Area3DStyle.YAngle.ToString();

				// Force a refresh
				this.chartSample.Invalidate();
				// Invalidate followed by Update repaints the sample immediately, so it follows the
				// mouse during the drag.
				this.chartSample.Update();
			}	
		}
		#endregion

	}
}
