/*
 * Implements a property page that edits how data point labels look on chart series: whether they
 * show, smart labeling, angle, position, number format, color and font. SetContext stores the
 * chart and the context array, picks one series to read from, and loads its settings into the
 * controls and into a two-series preview chart. While it loads, a flag stops those loads from
 * counting as edits. Each control handler copies its value onto every preview series and raises a
 * change flag for that property. ApplyChanges then copies only the flagged properties, taken from
 * the controls or from the first preview series, onto each target series the context selects, and
 * clears the flags.
 */
namespace Dundas.Charting.WinControl.PropertyDialog
{
	#region Used namespaces

	using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

	#endregion
	
	/// <summary>
	/// Property page for the data point labels settings.
	/// </summary>
	internal class DataPointLabelsProperties : System.Windows.Forms.UserControl, IPropertyPageControl
	{
		#region Fields
		
		// Reference to the chart control
		private Chart		chart;
		/// <summary>
		/// Context array stored by SetContext and walked by ApplyChanges and PropertiesSelected.
		/// Items can be Series, ChartArea, Chart or null; the loops skip items of any other type.
		/// </summary>
		private System.Array context;
		/// <summary>
		/// Name of the series custom attribute that holds the label position, chosen from the
		/// series type. "LabelStyle" is edited with the radio buttons, any other name with the
		/// combo box, and an empty string means the position cannot be edited. ApplyChanges copies
		/// or deletes the attribute under this name.
		/// </summary>
		private string labelStyleAttributeName = string.Empty;
		/// <summary>
		/// False for the chart types listed in SetContext and PropertiesSelected. This keeps the
		/// smart-labels check box disabled even while labels are shown.
		/// </summary>
		private bool		seriesSupportsSmartLabels = true;
		/// <summary>
		/// Starts true and is set to false when the series type has no label style attribute.
		/// checkBoxShowLabels_CheckedChanged ANDs it in, so in that case the position boxes stay
		/// disabled whatever the show-labels state.
		/// </summary>
		private bool		supportPosition = true;

		// Flags indicating what what property was changed
		private bool		showLabelsChanged = false;
		/// <summary>
		/// A change flag is raised by its control handler only while loadingData is false.
		/// ApplyChanges(Series) reads the flags to decide which properties to write, and
		/// ApplyChanges() clears them all together after writing.
		/// </summary>
		private bool		smartLabelsChanged = false;
		private bool		angleChanged = false;
		private bool		positionChanged = false;
		private bool		formatChanged = false;
		private bool		colorChanged = false;
		private bool		fontChanged = false;

		// Flag indicating that the form is in the loading data state
		private bool		loadingData = false;
		
		#endregion


        #region Designer code variable declarations.

        private System.Windows.Forms.GroupBox groupBoxSample;
        /// <summary>
        /// Preview chart with one chart area and two series tagged with the UseDummyData custom
        /// attribute. Handlers write every edit to all its series, and ApplyChanges reads position,
        /// format, color and font back from its first series.
        /// </summary>
        private Dundas.Charting.WinControl.Chart chartSample;
        private System.Windows.Forms.GroupBox groupBoxGeneric;
        private System.Windows.Forms.NumericUpDown numericUpDownAngle;
        private System.Windows.Forms.CheckBox checkBoxSmartLabels;
        private System.Windows.Forms.CheckBox checkBoxShowLabels;
        private System.Windows.Forms.RadioButton radioButtonMiddleRight;
        private System.Windows.Forms.RadioButton radioButtonMiddle;
        private System.Windows.Forms.RadioButton radioButtonMiddleLeft;
        private System.Windows.Forms.RadioButton radioButtonTopRight;
        private System.Windows.Forms.RadioButton radioButtonTop;
        private System.Windows.Forms.RadioButton radioButtonTopLeft;
        private System.Windows.Forms.ComboBox comboBoxFormat;
        private System.Windows.Forms.NumericUpDown numericUpDownPrecision;
        private System.Windows.Forms.RadioButton radioButtonBottomRight;
        private System.Windows.Forms.RadioButton radioButtonBottom;
        private System.Windows.Forms.RadioButton radioButtonBottomLeft;
        /// <summary>
        /// Shown by buttonFont_Click; the font chosen in it is written to the preview series.
        /// </summary>
        private System.Windows.Forms.FontDialog fontDialog;
        /// <summary>
        /// Position box with radio buttons, visible only when the attribute name is "LabelStyle".
        /// Each button's Tag holds the LabelStyle value that button writes.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxPosition;
        /// <summary>
        /// Position box with a combo box. It is moved onto groupBoxPosition's location and shown
        /// instead of it for every other attribute name, the empty one included.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxPosition2;
        private System.Windows.Forms.ComboBox comboBoxPosition;
        private System.Windows.Forms.GroupBox groupBoxFormat;
        private System.Windows.Forms.Label labelAngle;
        private System.Windows.Forms.RadioButton radioButtonAuto;
        private System.Windows.Forms.Button buttonFont;
        private System.Windows.Forms.Button buttonColor;
        /// <summary>
        /// Its BackColor serves as the swatch for the current label font color.
        /// </summary>
        private System.Windows.Forms.Label labelColor;
        private System.Windows.Forms.Label labelFontColor;
        private System.Windows.Forms.Label labelFont;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion


		#region Constructors and destructors
		/// <summary>
		/// Default constructor
		/// </summary>
		public DataPointLabelsProperties()
		{
            // Creates the controls and wires their handlers. The radio buttons get their Tag
            // values only later, in SetContext, and radioButtonPosition_CheckedChanged reads those
            // Tags.
            InitializeComponent();
		}
		#endregion

		#region Methods

        /// <summary>
        /// Applies changes made on the property form to the given Series.
        /// </summary>
        /// <param name="series">Series, which properties should be set.</param>
        public void ApplyChanges(Series series)
        {
            
            // Only flagged properties are written. A setting the user never touched keeps each
            // target series' own value, even when one call spreads the edits over several series.
            if ( this.showLabelsChanged )
            {
                series.ShowLabelAsValue = this.checkBoxShowLabels.Checked;
            }
            
            if ( this.smartLabelsChanged )
            {
                series.SmartLabels.Enabled = this.checkBoxSmartLabels.Checked;
            }   
            
            if ( this.angleChanged )
            {
                // The cast truncates the decimal toward zero. The angle control steps by 5 between
                // -90 and 90, so whole values are the usual case.
                series.FontAngle = (int)this.numericUpDownAngle.Value;
            }   
            
            if ( this.positionChanged )
            {
                // The position comes from the first preview series, not from the controls. If the
                // attribute is set there, it is copied under the same name; if radioButtonAuto
                // removed it, the target loses it too, so "Auto" is stored as no attribute at all.
                if(this.chartSample.Series[0].IsAttributeSet(this.labelStyleAttributeName))
                {
                    series[this.labelStyleAttributeName] = this.chartSample.Series[0][this.labelStyleAttributeName];
                }
                else
                {
                    series.DeleteAttribute(this.labelStyleAttributeName);
                } 
            }   
            
            if ( this.formatChanged )
            {
                // The preview series holds the code built by comboBoxFormat_SelectedIndexChanged,
                // for example "N2" for Number with precision 2.
                series.LabelFormat = this.chartSample.Series[0].LabelFormat;
            }   
            
            if ( this.colorChanged )
            {
                // Color and font are read from the preview series because the color and font
                // handlers store the chosen values only there.
                series.FontColor = this.chartSample.Series[0].FontColor;
            }   
            
            if ( this.fontChanged )
            {
                series.Font = this.chartSample.Series[0].Font;
            }   
            
        }

        /// <summary>
        /// Applies changes made on the property form to all series in the context.
        /// </summary>
        public void ApplyChanges()
        {
            // Items are handled in order. A ChartArea applies the edits to its enabled series and
            // a Series applies them to itself. A Chart or null applies them to every series and
            // then stops the loop, since every series has been covered.
            foreach (object contextItem in this.context)
            {
                if (contextItem is ChartArea)
                {
                    // Apply to all enabled series of the chart area
                    foreach (Series series in this.chart.Series)
                    {
                        // Series are matched to the area by the ChartArea name string, and
                        // disabled series are skipped. A series that is listed itself and also
                        // sits in a listed area is written twice, with the same values.
                        if (series.Enabled && series.ChartArea == ((ChartArea)contextItem).Name)
                        {
                            ApplyChanges(series);
                        }
                    }
                }
                else if (contextItem is Series)
                {
                    ApplyChanges((Series)contextItem);
                }
                else if (contextItem is Chart || contextItem == null)
                {
                    // Apply to all series of the chart
                    foreach (Series series in this.chart.Series)
                    {
                        // Unlike the area branch, this branch includes disabled series.
                        ApplyChanges(series);
                    }
                    break;
                }
            }

            // Reset change flags
            this.showLabelsChanged = false;
            // The flags are cleared only after every target has been written. A second call
            // without new edits therefore writes nothing.
            this.smartLabelsChanged = false;
            this.angleChanged = false;
            this.positionChanged = false;
            this.formatChanged = false;
            this.colorChanged = false;
            this.fontChanged = false;
        }

		// Dispose for this class
		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components holds designer-created components and may be null. When disposing is
			// false, only the base class cleanup runs.
			if( disposing && components != null )
				components.Dispose();

			base.Dispose( disposing );
		}

		/// <summary>
		/// This method is called when parent page becomes selected ( bebomes visible ).
		/// </summary>
        public void PropertiesSelected(PropertyDialogForm parentForm)
		{
			// With no series in the chart, nothing is reloaded and the controls keep their earlier
			// state.
			if(this.chart.Series.Count > 0)
			{
				// Raised before any control changes, so the handlers fired by the loads below
				// update the preview without raising change flags. It is lowered at the end of
				// this block.
				this.loadingData = true;

				// Get first series defined
				Series series = this.chart.Series[0];

				// Parse context for information about selected series
				foreach (object contextItem in this.context)
				{
					// The target starts as the first chart series. The first Series item in the
					// context wins and ends the scan. A ChartArea item picks the last enabled
					// series in that area, and a later ChartArea item can replace that choice.
					// Example: context {areaA, series3} ends at series3; context {areaA}, with
					// series1 and series2 enabled in areaA, ends at series2.
					if (contextItem is Series)
					{
						series = (Series)contextItem;
						break;
					}
					else if (contextItem is ChartArea)
					{
						foreach (Series areaSeries in this.chart.Series)
						{
							if (areaSeries.Enabled && areaSeries.ChartArea == ((ChartArea)contextItem).Name)
							{
								series = areaSeries;
							}
						}
					}
				}

				// Set the series type of the sample chart
				SeriesChartType seriesType = parentForm.GetChartSeriesType();
				// The preview type comes from the parent form, not from the target series. The
				// smart-label check below uses this type, while the label style attribute follows
				// series.Type.
				foreach (Series sampleSeries in this.chartSample.Series)
				{
					sampleSeries.Type = seriesType;
				}

				// Make chart area white, for Pie, doughnut, funnel, pyramid make it gray
				this.chartSample.ChartAreas[0].BackColor = Color.White;
				if (seriesType == SeriesChartType.Pie ||
					seriesType == SeriesChartType.Doughnut ||
					seriesType == SeriesChartType.Funnel ||
					seriesType == SeriesChartType.Pyramid)
				{
					// Pie, doughnut, funnel and pyramid previews get a control-colored area
					// instead of white.
					this.chartSample.ChartAreas[0].BackColor = SystemColors.Control;
				}

				// Set a flag indicating whether series supports smart labels
				this.seriesSupportsSmartLabels = !(seriesType == SeriesChartType.Pie ||
					seriesType == SeriesChartType.Doughnut ||
					seriesType == SeriesChartType.FastLine ||
					seriesType == SeriesChartType.Funnel ||
					seriesType == SeriesChartType.Gantt ||
					seriesType == SeriesChartType.Kagi ||
					seriesType == SeriesChartType.PointAndFigure ||
					seriesType == SeriesChartType.Pyramid ||
					seriesType == SeriesChartType.ThreeLineBreak);

				// Uses the current show-labels state together with the support flag just computed.
				this.checkBoxSmartLabels.Enabled = this.checkBoxShowLabels.Checked && this.seriesSupportsSmartLabels;

				// Find the label style attribute and its enumeration
				this.labelStyleAttributeName = "LabelStyle";
				Type styleEnumType = typeof(Dundas.Charting.WinControl.Utilities.LabelAlignmentAttribute);
				// The default is "LabelStyle" with the LabelAlignmentAttribute enum. Bar types and
				// Gantt use BarLabelStyle, pie and doughnut use PieLabelStyle, and funnel and
				// pyramid share the FunnelLabelStyle enum under different attribute names. Stacked
				// and range columns get an empty name, which means the position cannot be edited.
				switch (series.Type)
				{
					case SeriesChartType.Bar:
					case SeriesChartType.StackedBar:
					case SeriesChartType.StackedBar100:
					case SeriesChartType.Gantt:
						this.labelStyleAttributeName = "BarLabelStyle";
						styleEnumType = typeof(Dundas.Charting.WinControl.ChartTypes.BarValueLabelDrawingStyle);
						break;
					case SeriesChartType.Pie:
					case SeriesChartType.Doughnut:
						this.labelStyleAttributeName = "PieLabelStyle";
						styleEnumType = typeof(Dundas.Charting.WinControl.ChartTypes.PieLabelStyle);
						break;
					case SeriesChartType.Funnel:
						this.labelStyleAttributeName = "FunnelLabelStyle";
						styleEnumType = typeof(Dundas.Charting.WinControl.ChartTypes.FunnelLabelStyle);
						break;
					case SeriesChartType.Pyramid:
						this.labelStyleAttributeName = "PyramidLabelStyle";
						styleEnumType = typeof(Dundas.Charting.WinControl.ChartTypes.FunnelLabelStyle);
						break;
					case SeriesChartType.StackedColumn:
					case SeriesChartType.StackedColumn100:
					case SeriesChartType.RangeColumn:
						this.labelStyleAttributeName = "";
						styleEnumType = null;
						break;
				}

				// Show the proper position group box
				this.groupBoxPosition2.Location = this.groupBoxPosition.Location;
				// The radio buttons are used only for the default attribute name. Every other
				// name, empty included, shows the combo box in the same spot.
				bool useRadioButtons = (this.labelStyleAttributeName == "LabelStyle");
				this.groupBoxPosition.Visible = useRadioButtons;
				this.groupBoxPosition2.Visible = !useRadioButtons;

				if (useRadioButtons)
				{
					// Select the radio button matching the series label style
					string labelStyle = series["LabelStyle"];
					// Auto is checked first as the fallback, so a missing attribute or an unlisted
					// value leaves Auto selected. The comparisons here are case-sensitive, unlike
					// the combo box match. Each check fires radioButtonPosition_CheckedChanged,
					// which rewrites the preview attribute.
					this.radioButtonAuto.Checked = true;
					if (String.Compare(labelStyle, "Top") == 0)
						this.radioButtonTop.Checked = true;
					else if (String.Compare(labelStyle, "TopLeft") == 0)
						this.radioButtonTopLeft.Checked = true;
					else if (String.Compare(labelStyle, "TopRight") == 0)
						this.radioButtonTopRight.Checked = true;
					else if (String.Compare(labelStyle, "Bottom") == 0)
						this.radioButtonBottom.Checked = true;
					else if (String.Compare(labelStyle, "BottomLeft") == 0)
						this.radioButtonBottomLeft.Checked = true;
					else if (String.Compare(labelStyle, "BottomRight") == 0)
						this.radioButtonBottomRight.Checked = true;
					else if (String.Compare(labelStyle, "Right") == 0)
						this.radioButtonMiddleRight.Checked = true;
					else if (String.Compare(labelStyle, "Left") == 0)
						this.radioButtonMiddleLeft.Checked = true;
					else if (String.Compare(labelStyle, "Center") == 0)
						this.radioButtonMiddle.Checked = true;
				}
				else if (this.labelStyleAttributeName.Length > 0)
				{
					// Fill the combo box with the style names
					this.comboBoxPosition.Items.Clear();
					// The combo items are the enum's member names, so a stored attribute value can
					// only be selected if it matches one of those names.
					foreach (string styleName in Enum.GetNames(styleEnumType))
					{
						this.comboBoxPosition.Items.Add(styleName);
					}

					// After Clear the combo has no selection. An unset attribute, or a value that
					// matches no name, leaves it empty. Matching ignores case because the third
					// argument of String.Compare is true.
					if (series.IsAttributeSet(this.labelStyleAttributeName))
					{
						string labelStyle = series[this.labelStyleAttributeName];
						for (int itemIndex = 0; itemIndex < this.comboBoxPosition.Items.Count; itemIndex++)
						{
							if (String.Compare(labelStyle, (string)this.comboBoxPosition.Items[itemIndex], true) == 0)
							{
								this.comboBoxPosition.SelectedIndex = itemIndex;
								break;
							}
						}
					}
				}
				else
				{
					// Position can not be changed
					this.groupBoxPosition.Enabled = false;
					// Both position boxes are disabled and supportPosition is cleared, so later
					// show-labels toggles keep them disabled.
					this.groupBoxPosition2.Enabled = false;
					this.supportPosition = false;
				}

				// Fill the format combo box
				this.comboBoxFormat.Items.Clear();
				// The item order must match the letters "CEFGNP" used to load the format and the
				// codes array in comboBoxFormat_SelectedIndexChanged: index 0 Currency is C, and
				// so on through index 5 Percent, which is P.
				this.comboBoxFormat.Items.Add("Currency");
				this.comboBoxFormat.Items.Add("Scientific");
				this.comboBoxFormat.Items.Add("Fixed-point");
				this.comboBoxFormat.Items.Add("General");
				this.comboBoxFormat.Items.Add("Number");
				this.comboBoxFormat.Items.Add("Percent");

				// Select the format and precision of the series
				string labelFormat = series.LabelFormat;
				// Only codes of one to three characters are parsed. The first letter picks the
				// item by its position in "CEFGNP", and the rest is parsed as the precision. "N2"
				// gives index 4 and precision 2. "X1" gives -1, so no selection and the precision
				// is untouched. "C" leaves an empty substring that fails to parse, and the catch
				// keeps the previous precision. "N12" parses to 12, above the control's maximum of
				// 10, so setting Value throws and the exception is swallowed.
				if (labelFormat.Length > 0 && labelFormat.Length <= 3)
				{
					this.comboBoxFormat.SelectedIndex = "CEFGNP".IndexOf(labelFormat[0]);
					if (this.comboBoxFormat.SelectedIndex != -1)
					{
						try
						{
							this.numericUpDownPrecision.Value = System.Decimal.Parse(labelFormat.Substring(1));
						}
						catch
						{
						}
					}
				}
				else
				{
					// Empty codes and codes longer than three characters clear the selection and
					// set the precision to 0. With no selection, the format handler leaves the
					// preview format as it is.
					this.comboBoxFormat.SelectedIndex = -1;
					this.numericUpDownPrecision.Value = 0;
				}

				// Only the type-dependent parts are reloaded here; show labels, smart labels,
				// angle, color and font keep their current control values.
				this.loadingData = false;
			}
		}

		/// <summary>
		/// Checks whether the property page supports the given context.
		/// </summary>
		/// <param name="chart">Chart control object.</param>
		/// <param name="context">Contex array.</param>
		static public bool IsContextSupported(Chart chart, object[] context)
		{
			// Scan the context			
			foreach(object obj in context)
			{				
				// Returns true as soon as any item is null, a Chart, a Series or a ChartArea, the
				// same kinds ApplyChanges acts on. An empty array, or one holding only other
				// types, returns false.
				if(obj == null)
				{
					return true;
				}
				if(obj is Chart)
				{
					return true;
				}
				if(obj is Series)
				{
					return true;
				}
				if(obj is ChartArea)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// This method is called when new properties object is set to the property
		/// page. Page will populate controls from object values.
		/// </summary>
		/// <param name="chart">Chart control object.</param>
		/// <param name="context">Contex array.</param>
        public void SetContext(PropertyDialogForm parentForm, Chart chart, object[] context)
        {
            // Save chart object
            this.chart = chart;
            // Both references are kept for ApplyChanges and PropertiesSelected. When the chart has
            // no series, nothing else is loaded and the controls keep their earlier values.
            this.context = context;

            //Check if any series exist
            if (chart.Series.Count > 0)
            {

                // Get first series defined
                Series series = chart.Series[0];

                // Parse context for information about selected series
                foreach (object context1 in context)
                {
                    // Uses the same target choice as PropertiesSelected: the first Series item
                    // wins and ends the scan, otherwise the last enabled series of the last listed
                    // ChartArea, otherwise the first chart series.
                    if (context1 is Series)
                    {
                        series = (Series)context1;
                        break;
                    }
                    else if (context1 is ChartArea)
                    {
                        foreach (Series s in chart.Series)
                        {
                            if (s.Enabled && s.ChartArea == ((ChartArea)context1).Name)
                            {
                                series = s;
                            }
                        }
                    }
                }

                // Set the series type of the sample chart
                SeriesChartType seriesType = parentForm.GetChartSeriesType();
                // Every preview series takes the type reported by the parent form, so the preview
                // draws as that chart type.
                foreach (Series serTemp in this.chartSample.Series)
                {
                    serTemp.Type = seriesType;
                }

                // Make chart area white, for Pie, doughnut, funnle, pyramid make it gray
                this.chartSample.ChartAreas[0].BackColor = Color.White;
                if (seriesType == SeriesChartType.Pie ||
                    seriesType == SeriesChartType.Doughnut ||
                    seriesType == SeriesChartType.Funnel ||
                    seriesType == SeriesChartType.Pyramid)
                {
                    // Same control gray that PropertiesSelected sets with SystemColors.Control.
                    this.chartSample.ChartAreas[0].BackColor = Color.FromKnownColor(KnownColor.Control);
                }

                // Set a flag indicating whether series supports smart labels
                this.seriesSupportsSmartLabels = true;
                // The flag is reset to true before the check, so a false value left by an earlier
                // context does not carry over.
                if (seriesType == SeriesChartType.Pie ||
                    seriesType == SeriesChartType.Doughnut ||
                    seriesType == SeriesChartType.FastLine ||
                    seriesType == SeriesChartType.Funnel ||
                    seriesType == SeriesChartType.Gantt ||
                    seriesType == SeriesChartType.Kagi ||
                    seriesType == SeriesChartType.PointAndFigure ||
                    seriesType == SeriesChartType.Pyramid ||
                    seriesType == SeriesChartType.ThreeLineBreak)
                {
                    this.seriesSupportsSmartLabels = false;
                }

                // Enable or disable smart labels check box depending on series support
                this.checkBoxSmartLabels.Enabled = this.checkBoxShowLabels.Checked && this.seriesSupportsSmartLabels;

                //**********************************************************
                //** Load generic label settings

                this.loadingData = true;
                // Each assignment fires its handler, which updates the preview without raising
                // flags. Smart labels are set before the angle, and the angle handler unchecks
                // smart labels for any positive angle. A stored positive angle therefore overrides
                // a stored smart-labels setting.
                this.checkBoxShowLabels.Checked = series.ShowLabelAsValue;
                this.checkBoxSmartLabels.Checked = series.SmartLabels.Enabled;
                // The control accepts only -90 to 90. Assigning a value outside that range throws
                // ArgumentOutOfRangeException.
                this.numericUpDownAngle.Value = (decimal)series.FontAngle;
                this.labelColor.BackColor = series.FontColor;
                // Font and color go into the preview here because ApplyChanges reads them back
                // from the first preview series, and the font and color handlers only run on
                // clicks.
                foreach (Series sampleSeries in this.chartSample.Series)
                {
                    sampleSeries.Font = series.Font;
                    sampleSeries.FontColor = series.FontColor;
                }

                //**********************************************************
                //** Set position group box

                // Enum type for style properties
                Type enumType = typeof(Dundas.Charting.WinControl.Utilities.LabelAlignmentAttribute);

                // Same mapping from series type to attribute name and enum as the switch in
                // PropertiesSelected.
                labelStyleAttributeName = "LabelStyle";
                if (series.Type == SeriesChartType.Bar ||
                    series.Type == SeriesChartType.StackedBar ||
                    series.Type == SeriesChartType.StackedBar100 ||
                    series.Type == SeriesChartType.Gantt)
                {
                    this.labelStyleAttributeName = "BarLabelStyle";
                    enumType = typeof(Dundas.Charting.WinControl.ChartTypes.BarValueLabelDrawingStyle);
                }
                else if (series.Type == SeriesChartType.Pie ||
                    series.Type == SeriesChartType.Doughnut)
                {
                    this.labelStyleAttributeName = "PieLabelStyle";
                    enumType = typeof(Dundas.Charting.WinControl.ChartTypes.PieLabelStyle);
                }
                else if (series.Type == SeriesChartType.Funnel)
                {
                    this.labelStyleAttributeName = "FunnelLabelStyle";
                    enumType = typeof(Dundas.Charting.WinControl.ChartTypes.FunnelLabelStyle);
                }
                else if (series.Type == SeriesChartType.Pyramid)
                {
                    this.labelStyleAttributeName = "PyramidLabelStyle";
                    enumType = typeof(Dundas.Charting.WinControl.ChartTypes.FunnelLabelStyle);
                }
                else if (series.Type == SeriesChartType.StackedColumn ||
                    series.Type == SeriesChartType.StackedColumn100 ||
                    series.Type == SeriesChartType.RangeColumn)
                {
                    this.labelStyleAttributeName = "";
                    enumType = null;
                }

                // These values are what radioButtonPosition_CheckedChanged writes into LabelStyle.
                // "Auto" is the exception: it removes the attribute instead of writing a value.
                this.radioButtonAuto.Tag = "Auto";
                this.radioButtonTop.Tag = "Top";
                this.radioButtonTopRight.Tag = "TopRight";
                this.radioButtonTopLeft.Tag = "TopLeft";
                this.radioButtonBottom.Tag = "Bottom";
                this.radioButtonBottomLeft.Tag = "BottomLeft";
                this.radioButtonBottomRight.Tag = "BottomRight";
                this.radioButtonMiddleRight.Tag = "Right";
                this.radioButtonMiddleLeft.Tag = "Left";
                this.radioButtonMiddle.Tag = "Center";

                // Show the group box matching the label style attribute
                groupBoxPosition2.Location = groupBoxPosition.Location;
                // Exactly one of the two position boxes is visible. The combo box version also
                // appears when the name is empty, and is then disabled below.
                this.groupBoxPosition.Visible = (this.labelStyleAttributeName == "LabelStyle");
                this.groupBoxPosition2.Visible = (this.labelStyleAttributeName != "LabelStyle");

                // Settings controls on pages 
                if (this.labelStyleAttributeName == "LabelStyle")
                {
                    // Get series poistion
                    string position = series["LabelStyle"];

                    // Check pre-set styles
                    this.radioButtonAuto.Checked = true;
                    // The comparison is case-sensitive, and a null position matches none of these
                    // values, so radioButtonAuto stays checked.
                    if (String.Compare(position, "Top") == 0)
                    {
                        this.radioButtonTop.Checked = true;
                    }
                    else if (String.Compare(position, "TopLeft") == 0)
                    {
                        this.radioButtonTopLeft.Checked = true;
                    }
                    else if (String.Compare(position, "TopRight") == 0)
                    {
                        this.radioButtonTopRight.Checked = true;
                    }
                    else if (String.Compare(position, "Bottom") == 0)
                    {
                        this.radioButtonBottom.Checked = true;
                    }
                    else if (String.Compare(position, "BottomLeft") == 0)
                    {
                        this.radioButtonBottomLeft.Checked = true;
                    }
                    else if (String.Compare(position, "BottomRight") == 0)
                    {
                        this.radioButtonBottomRight.Checked = true;
                    }
                    else if (String.Compare(position, "Right") == 0)
                    {
                        this.radioButtonMiddleRight.Checked = true;
                    }
                    else if (String.Compare(position, "Left") == 0)
                    {
                        this.radioButtonMiddleLeft.Checked = true;
                    }
                    else if (String.Compare(position, "Center") == 0)
                    {
                        this.radioButtonMiddle.Checked = true;
                    }
                }

                // Load combo box with values
                else if (this.labelStyleAttributeName.Length > 0)
                {
                    // The combo box is refilled on every load, which clears any earlier selection
                    // before the match below.
                    this.comboBoxPosition.Items.Clear();
                    // Get a list of values from the enum object
                    foreach (string position in Enum.GetNames(enumType))
                    {
                        this.comboBoxPosition.Items.Add(position);
                    }

                    // select proper item
                    if (series.IsAttributeSet(this.labelStyleAttributeName))
                    {
                        string position = series[this.labelStyleAttributeName];
                        for (int index = 0; index < this.comboBoxPosition.Items.Count; index++)
                        {
                            // Case-insensitive match of the stored value against the enum names.
                            if (String.Compare(position, (string)this.comboBoxPosition.Items[index], true) == 0)
                            {
                                this.comboBoxPosition.SelectedIndex = index;
                                break;
                            }
                        }
                    }
                }

                // position is not supported
                else
                {
                    // Also clears supportPosition, so checkBoxShowLabels_CheckedChanged keeps both
                    // boxes disabled from now on.
                    this.groupBoxPosition.Enabled = false;
                    this.groupBoxPosition2.Enabled = false;
                    this.supportPosition = false;
                }


                //**********************************************************
                //** Setup formatting controls

                this.comboBoxFormat.Items.Clear();
                // Same order as in PropertiesSelected, so item indexes line up with the format
                // letters.
                this.comboBoxFormat.Items.Add("Currency");
                this.comboBoxFormat.Items.Add("Scientific");
                this.comboBoxFormat.Items.Add("Fixed-point");
                this.comboBoxFormat.Items.Add("General");
                this.comboBoxFormat.Items.Add("Number");
                this.comboBoxFormat.Items.Add("Percent");

                // Check if format is set
                string format = series.LabelFormat;
                if (format.Length > 0 && format.Length <= 3)
                {
                    // Same letter-to-index mapping as the "CEFGNP" lookup in PropertiesSelected,
                    // written out case by case. A letter outside the set leaves no selection.
                    if (format[0] == 'C')
                    {
                        this.comboBoxFormat.SelectedIndex = 0;
                    }
                    else if (format[0] == 'E')
                    {
                        this.comboBoxFormat.SelectedIndex = 1;
                    }
                    else if (format[0] == 'F')
                    {
                        this.comboBoxFormat.SelectedIndex = 2;
                    }
                    else if (format[0] == 'G')
                    {
                        this.comboBoxFormat.SelectedIndex = 3;
                    }
                    else if (format[0] == 'N')
                    {
                        this.comboBoxFormat.SelectedIndex = 4;
                    }
                    else if (format[0] == 'P')
                    {
                        this.comboBoxFormat.SelectedIndex = 5;
                    }
                    else
                    {
                        this.comboBoxFormat.SelectedIndex = -1;
                    }

                    if (this.comboBoxFormat.SelectedIndex != -1)
                    {
                        try
                        {
                            // The characters after the letter are parsed as the precision. A parse
                            // failure or a value above 10 throws, the catch swallows it, and the
                            // previous precision remains.
                            this.numericUpDownPrecision.Value = System.Decimal.Parse(format.Substring(1));
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    this.comboBoxFormat.SelectedIndex = -1;
                    // Empty codes and codes of more than three characters fall here and reset the
                    // selection and the precision.
                    this.numericUpDownPrecision.Value = 0;
                }

                // Update controls state and sample chart
                this.checkBoxShowLabels_CheckedChanged(this, EventArgs.Empty);
                this.comboBoxFormat_SelectedIndexChanged(this, EventArgs.Empty);

                // Lowered only after the direct handler calls, so every load step above counts as
                // loading and not as an edit.
                this.loadingData = false;

            }
        }
			
        #endregion

		#region Controls event handlers

		/// <summary>
		/// Show labels check box changed event handler 
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void checkBoxShowLabels_CheckedChanged(object sender, System.EventArgs e)
		{
			// The flag is raised only for user edits. The enabling and the preview update below
			// run either way.
			if(!this.loadingData)
				this.showLabelsChanged = true;

			// Enable/disable controls
			this.groupBoxPosition.Enabled = this.checkBoxShowLabels.Checked && this.supportPosition;
			// The position boxes need both checked labels and supportPosition, and smart labels
			// need checked labels and series support. The format, color, font and angle controls
			// follow the check box alone.
			this.groupBoxPosition2.Enabled = this.checkBoxShowLabels.Checked && this.supportPosition;
			this.groupBoxFormat.Enabled = this.checkBoxShowLabels.Checked;
			this.groupBoxFormat.Enabled = this.checkBoxShowLabels.Checked;
			this.buttonColor.Enabled = this.checkBoxShowLabels.Checked;
			this.buttonFont.Enabled = this.checkBoxShowLabels.Checked;
			this.checkBoxSmartLabels.Enabled = this.checkBoxShowLabels.Checked && this.seriesSupportsSmartLabels;
			this.numericUpDownAngle.Enabled = this.checkBoxShowLabels.Checked;
			this.labelAngle.Enabled = this.checkBoxShowLabels.Checked;
			this.labelFontColor.Enabled = this.checkBoxShowLabels.Checked;
			this.labelFont.Enabled = this.checkBoxShowLabels.Checked;

			// Update series
			foreach(Series series in this.chartSample.Series)
			{
				// Every preview series mirrors the check box so the sample shows or hides its
				// labels at once.
				series.ShowLabelAsValue = this.checkBoxShowLabels.Checked;
			}
		}

		/// <summary>
		/// Smart labels check box changed event handler 
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void checkBoxSmartLabels_CheckedChanged(object sender, System.EventArgs e)
		{
			// Raised only outside loading, like the other change flags.
			if(!this.loadingData)
				this.smartLabelsChanged = true;

			// Zero angle value if smart labels are enabled
			if(this.checkBoxSmartLabels.Checked)
			{
				// Turning on smart labels zeroes the angle, and the angle handler turns smart
				// labels off for any positive angle, so the two settings exclude each other.
				// During a user edit this zeroing also raises angleChanged.
				this.numericUpDownAngle.Value = 0;
			}

			// Update series
			foreach(Series series in this.chartSample.Series)
			{
				series.SmartLabels.Enabled = this.checkBoxSmartLabels.Checked;
			}
		}

		/// <summary>
		/// Angle control value changed event handler 
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void numericUpDownAngle_ValueChanged(object sender, System.EventArgs e)
		{
			if(!this.loadingData)
				this.angleChanged = true;
			
			// Disable smart labels if angle is larger than zero
			if(this.numericUpDownAngle.Value > 0)
			{
				// Only positive angles clear smart labels; zero and negative angles leave the
				// check box alone. Unchecking re-enters checkBoxSmartLabels_CheckedChanged, which
				// leaves the angle unchanged because the box is now off.
				this.checkBoxSmartLabels.Checked = false;
			}
			
			// Update series
			foreach(Series series in this.chartSample.Series)
			{
				// The same truncating cast as ApplyChanges, so the preview and the applied series
				// get the same integer angle.
				series.FontAngle = (int)this.numericUpDownAngle.Value;
			}
		}
		
		/// <summary>
		/// Position radio button checked changed event handler 
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void radioButtonPosition_CheckedChanged(object sender, System.EventArgs e)
		{
			// The event fires both for the button that is unchecked and for the one that is
			// checked, so positionChanged is raised by either. Only the newly checked button
			// updates the preview.
			if(!this.loadingData)
				this.positionChanged = true;

			
			// Apply label position
			if(((System.Windows.Forms.RadioButton)sender).Checked)
			{
				// Update series
				foreach(Series series in this.chartSample.Series)
				{
					// The Tag string set in SetContext becomes the LabelStyle value. "Auto"
					// removes the attribute, and ApplyChanges then deletes it from the targets as
					// well.
					string position = (string)((System.Windows.Forms.RadioButton)sender).Tag;

					// Update the attribute
					if(position == "Auto")
					{
						series.DeleteAttribute("LabelStyle");
					}
					else
					{
						series["LabelStyle"] = position;
					}
				}
			}
		}

		/// <summary>
		/// Position combo box selected index changed event handler 
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void comboBoxPosition_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Writes the selected enum name under the current attribute name on every preview
			// series. ApplyChanges then finds the attribute set and copies it to the targets.
			if(!this.loadingData)
				this.positionChanged = true;

			// Apply label position
			foreach(Series series in this.chartSample.Series)
			{
				// Update the attribute
				series[this.labelStyleAttributeName] = (string)this.comboBoxPosition.SelectedItem;
			}
		}
		
		/// <summary>
		/// Format combo box selected index changed event handler 
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void comboBoxFormat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Also called from the three precision handlers and from SetContext, so any of them
			// can raise formatChanged.
			if(!this.loadingData)
				this.formatChanged = true;

			// Make sure combo box has selected item
			if(this.comboBoxFormat.SelectedIndex >= 0)
			{
				// Update precision enabled status
				this.numericUpDownPrecision.Enabled = (this.comboBoxFormat.SelectedIndex != 3);

				// Create format string
				string formatCode = "";
				// Index 3 is General, whose precision control is disabled, but its current value
				// is still appended. Number (index 4) with precision 2 gives "N2", and General
				// with precision 0 gives "G0". With no selection nothing is written.
				string[] codes = new string [] { "C", "E", "F", "G", "N", "P" };
				formatCode = codes[this.comboBoxFormat.SelectedIndex];
				// The precision control runs from 0 to 10, so the suffix is one or two digits. A
				// two-digit suffix makes a three-character code, which SetContext still accepts
				// when it reads the format back.
				formatCode += ((int)this.numericUpDownPrecision.Value).ToString();

				// Update series
				foreach(Series series in this.chartSample.Series)
				{
					series.LabelFormat = formatCode;
				}
			}
		}
		
		/// <summary>
		/// Precision control value changed event handler 
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void numericUpDownPrecision_ValueChanged(object sender, System.EventArgs e)
		{
			// Each precision change rebuilds the format code through the format handler, which
			// also raises formatChanged.
			this.comboBoxFormat_SelectedIndexChanged(sender, e);
		}
		
		/// <summary>
		/// Precision control text changed event handler 
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void numericUpDownPrecision_TextChanged(object sender, System.EventArgs e)
		{
			// Typing in the control raises the flag before the typed value is committed, so the
			// Leave handler knows to rebuild the code.
			if(!this.loadingData)
				this.formatChanged = true;
		}

		/// <summary>
		/// Precision control leave event handler 
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void numericUpDownPrecision_Leave(object sender, System.EventArgs e)
		{
			// On leaving, the code is rebuilt from the current value whenever formatChanged is
			// set. That flag may come from typing or from any earlier format edit not yet applied.
			if(!this.loadingData && this.formatChanged)
				this.comboBoxFormat_SelectedIndexChanged(sender, e);
		}
		
		/// <summary>
		/// Color button click event handler 
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void buttonBackColor_Click(object sender, System.EventArgs e)
		{
			// The picker starts from the first preview series' color. Its owner window is the
			// control two levels up the parent chain.
			TranslucentColorPicker translucentColorPicker = new TranslucentColorPicker();
			translucentColorPicker.color = this.chartSample.Series[0].FontColor;
			if(translucentColorPicker.ShowDialog((System.Windows.Forms.IWin32Window)this.Parent.Parent) == DialogResult.OK)
			{
				this.labelColor.BackColor = translucentColorPicker.color;

				// Set without the loadingData check, since this runs only from a button click and
				// only after OK.
				this.colorChanged = true;
				// Update series
				foreach(Series series in this.chartSample.Series)
				{
					series.FontColor = translucentColorPicker.color;
				}
			}
		}
		
		/// <summary>
		/// Font button click event handler 
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void buttonFont_Click(object sender, System.EventArgs e)
		{
			// Show font dialog
			if(this.fontDialog.ShowDialog(this) == DialogResult.OK)
			{
				// Same pattern as the color button: the flag is set only when the dialog returns
				// OK.
				this.fontChanged = true;
				// Update series
				foreach(Series series in this.chartSample.Series)
				{
					// All preview series get the dialog's font, and ApplyChanges reads it back
					// from the first one.
					series.Font = this.fontDialog.Font;
				}
			}
		}
		
		#endregion



        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataPointLabelsProperties));
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            Series series2 = new Series();
            this.groupBoxSample = new System.Windows.Forms.GroupBox();
            this.chartSample = new Dundas.Charting.WinControl.Chart();
            this.groupBoxGeneric = new System.Windows.Forms.GroupBox();
            this.labelFont = new System.Windows.Forms.Label();
            this.buttonFont = new System.Windows.Forms.Button();
            this.buttonColor = new System.Windows.Forms.Button();
            this.labelFontColor = new System.Windows.Forms.Label();
            this.labelColor = new System.Windows.Forms.Label();
            this.numericUpDownAngle = new System.Windows.Forms.NumericUpDown();
            this.labelAngle = new System.Windows.Forms.Label();
            this.checkBoxSmartLabels = new System.Windows.Forms.CheckBox();
            this.checkBoxShowLabels = new System.Windows.Forms.CheckBox();
            this.groupBoxPosition = new System.Windows.Forms.GroupBox();
            this.radioButtonBottomRight = new System.Windows.Forms.RadioButton();
            this.radioButtonBottom = new System.Windows.Forms.RadioButton();
            this.radioButtonBottomLeft = new System.Windows.Forms.RadioButton();
            this.radioButtonMiddleRight = new System.Windows.Forms.RadioButton();
            this.radioButtonMiddle = new System.Windows.Forms.RadioButton();
            this.radioButtonMiddleLeft = new System.Windows.Forms.RadioButton();
            this.radioButtonTopRight = new System.Windows.Forms.RadioButton();
            this.radioButtonTop = new System.Windows.Forms.RadioButton();
            this.radioButtonTopLeft = new System.Windows.Forms.RadioButton();
            this.radioButtonAuto = new System.Windows.Forms.RadioButton();
            this.comboBoxFormat = new System.Windows.Forms.ComboBox();
            this.groupBoxFormat = new System.Windows.Forms.GroupBox();
            this.numericUpDownPrecision = new System.Windows.Forms.NumericUpDown();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.groupBoxPosition2 = new System.Windows.Forms.GroupBox();
            this.comboBoxPosition = new System.Windows.Forms.ComboBox();
            this.groupBoxSample.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartSample)).BeginInit();
            this.groupBoxGeneric.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAngle)).BeginInit();
            this.groupBoxPosition.SuspendLayout();
            this.groupBoxFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPrecision)).BeginInit();
            this.groupBoxPosition2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSample
            // 
            resources.ApplyResources(this.groupBoxSample, "groupBoxSample");
            this.groupBoxSample.Controls.Add(this.chartSample);
            this.groupBoxSample.Name = "groupBoxSample";
            this.groupBoxSample.TabStop = false;
            // 
            // chartSample
            // 
            resources.ApplyResources(this.chartSample, "chartSample");
            this.chartSample.BackColor = System.Drawing.SystemColors.Control;
            chartArea1.AxisX.MajorGrid.Interval = 0;
            chartArea1.AxisX.MajorGrid.IntervalOffset = 0;
            chartArea1.AxisX.MajorGrid.IntervalOffsetType = DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorTickMark.Enabled = false;
            chartArea1.AxisX.MajorTickMark.Interval = 0;
            chartArea1.AxisX.MajorTickMark.IntervalOffset = 0;
            chartArea1.AxisX.MajorTickMark.IntervalOffsetType = DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorTickMark.IntervalType = DateTimeIntervalType.Auto;
            chartArea1.AxisY.MajorGrid.Interval = 0;
            chartArea1.AxisY.MajorGrid.IntervalOffset = 0;
            chartArea1.AxisY.MajorGrid.IntervalOffsetType = DateTimeIntervalType.Auto;
            chartArea1.AxisY.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
            chartArea1.AxisY.MajorTickMark.Enabled = false;
            chartArea1.AxisY.MajorTickMark.Interval = 0;
            chartArea1.AxisY.MajorTickMark.IntervalOffset = 0;
            chartArea1.AxisY.MajorTickMark.IntervalOffsetType = DateTimeIntervalType.Auto;
            chartArea1.AxisY.MajorTickMark.IntervalType = DateTimeIntervalType.Auto;
            chartArea1.Name = "Default";
            this.chartSample.ChartAreas.Add(chartArea1);
            legend1.Enabled = false;
            legend1.Name = "Default";
            this.chartSample.Legends.Add(legend1);
            this.chartSample.Name = "chartSample";
            this.chartSample.Palette = ChartColorPalette.Pastel;
            series1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            series1.CustomAttributes = "UseDummyData=true";
            series1.Name = "Series1";
            series2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            series2.CustomAttributes = "UseDummyData=true";
            series2.Name = "Series2";
            this.chartSample.Series.Add(series1);
            this.chartSample.Series.Add(series2);
            // 
            // groupBoxGeneric
            // 
            resources.ApplyResources(this.groupBoxGeneric, "groupBoxGeneric");
            this.groupBoxGeneric.Controls.Add(this.labelFont);
            this.groupBoxGeneric.Controls.Add(this.buttonFont);
            this.groupBoxGeneric.Controls.Add(this.buttonColor);
            this.groupBoxGeneric.Controls.Add(this.labelFontColor);
            this.groupBoxGeneric.Controls.Add(this.labelColor);
            this.groupBoxGeneric.Controls.Add(this.numericUpDownAngle);
            this.groupBoxGeneric.Controls.Add(this.labelAngle);
            this.groupBoxGeneric.Controls.Add(this.checkBoxSmartLabels);
            this.groupBoxGeneric.Controls.Add(this.checkBoxShowLabels);
            this.groupBoxGeneric.Name = "groupBoxGeneric";
            this.groupBoxGeneric.TabStop = false;
            // 
            // labelFont
            // 
            resources.ApplyResources(this.labelFont, "labelFont");
            this.labelFont.Name = "labelFont";
            // 
            // buttonFont
            // 
            resources.ApplyResources(this.buttonFont, "buttonFont");
            this.buttonFont.Name = "buttonFont";
            this.buttonFont.Click += new System.EventHandler(this.buttonFont_Click);
            // 
            // buttonColor
            // 
            resources.ApplyResources(this.buttonColor, "buttonColor");
            this.buttonColor.Name = "buttonColor";
            this.buttonColor.Click += new System.EventHandler(this.buttonBackColor_Click);
            // 
            // labelFontColor
            // 
            resources.ApplyResources(this.labelFontColor, "labelFontColor");
            this.labelFontColor.Name = "labelFontColor";
            // 
            // labelColor
            // 
            resources.ApplyResources(this.labelColor, "labelColor");
            this.labelColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelColor.Name = "labelColor";
            // 
            // numericUpDownAngle
            // 
            resources.ApplyResources(this.numericUpDownAngle, "numericUpDownAngle");
            this.numericUpDownAngle.Increment = new System.Decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownAngle.Maximum = new System.Decimal(new int[] {
            90,
            0,
            0,
            0});
            this.numericUpDownAngle.Minimum = new System.Decimal(new int[] {
            90,
            0,
            0,
            -2147483648});
            this.numericUpDownAngle.Name = "numericUpDownAngle";
            this.numericUpDownAngle.ValueChanged += new System.EventHandler(this.numericUpDownAngle_ValueChanged);
            // 
            // labelAngle
            // 
            resources.ApplyResources(this.labelAngle, "labelAngle");
            this.labelAngle.Name = "labelAngle";
            // 
            // checkBoxSmartLabels
            // 
            resources.ApplyResources(this.checkBoxSmartLabels, "checkBoxSmartLabels");
            this.checkBoxSmartLabels.Name = "checkBoxSmartLabels";
            this.checkBoxSmartLabels.CheckedChanged += new System.EventHandler(this.checkBoxSmartLabels_CheckedChanged);
            // 
            // checkBoxShowLabels
            // 
            resources.ApplyResources(this.checkBoxShowLabels, "checkBoxShowLabels");
            this.checkBoxShowLabels.Name = "checkBoxShowLabels";
            this.checkBoxShowLabels.CheckedChanged += new System.EventHandler(this.checkBoxShowLabels_CheckedChanged);
            // 
            // groupBoxPosition
            // 
            resources.ApplyResources(this.groupBoxPosition, "groupBoxPosition");
            this.groupBoxPosition.Controls.Add(this.radioButtonBottomRight);
            this.groupBoxPosition.Controls.Add(this.radioButtonBottom);
            this.groupBoxPosition.Controls.Add(this.radioButtonBottomLeft);
            this.groupBoxPosition.Controls.Add(this.radioButtonMiddleRight);
            this.groupBoxPosition.Controls.Add(this.radioButtonMiddle);
            this.groupBoxPosition.Controls.Add(this.radioButtonMiddleLeft);
            this.groupBoxPosition.Controls.Add(this.radioButtonTopRight);
            this.groupBoxPosition.Controls.Add(this.radioButtonTop);
            this.groupBoxPosition.Controls.Add(this.radioButtonTopLeft);
            this.groupBoxPosition.Controls.Add(this.radioButtonAuto);
            this.groupBoxPosition.Name = "groupBoxPosition";
            this.groupBoxPosition.TabStop = false;
            // 
            // radioButtonBottomRight
            // 
            resources.ApplyResources(this.radioButtonBottomRight, "radioButtonBottomRight");
            this.radioButtonBottomRight.Name = "radioButtonBottomRight";
            this.radioButtonBottomRight.CheckedChanged += new System.EventHandler(this.radioButtonPosition_CheckedChanged);
            // 
            // radioButtonBottom
            // 
            resources.ApplyResources(this.radioButtonBottom, "radioButtonBottom");
            this.radioButtonBottom.Name = "radioButtonBottom";
            this.radioButtonBottom.CheckedChanged += new System.EventHandler(this.radioButtonPosition_CheckedChanged);
            // 
            // radioButtonBottomLeft
            // 
            resources.ApplyResources(this.radioButtonBottomLeft, "radioButtonBottomLeft");
            this.radioButtonBottomLeft.Name = "radioButtonBottomLeft";
            this.radioButtonBottomLeft.CheckedChanged += new System.EventHandler(this.radioButtonPosition_CheckedChanged);
            // 
            // radioButtonMiddleRight
            // 
            resources.ApplyResources(this.radioButtonMiddleRight, "radioButtonMiddleRight");
            this.radioButtonMiddleRight.Name = "radioButtonMiddleRight";
            this.radioButtonMiddleRight.CheckedChanged += new System.EventHandler(this.radioButtonPosition_CheckedChanged);
            // 
            // radioButtonMiddle
            // 
            resources.ApplyResources(this.radioButtonMiddle, "radioButtonMiddle");
            this.radioButtonMiddle.Name = "radioButtonMiddle";
            this.radioButtonMiddle.CheckedChanged += new System.EventHandler(this.radioButtonPosition_CheckedChanged);
            // 
            // radioButtonMiddleLeft
            // 
            resources.ApplyResources(this.radioButtonMiddleLeft, "radioButtonMiddleLeft");
            this.radioButtonMiddleLeft.Name = "radioButtonMiddleLeft";
            this.radioButtonMiddleLeft.CheckedChanged += new System.EventHandler(this.radioButtonPosition_CheckedChanged);
            // 
            // radioButtonTopRight
            // 
            resources.ApplyResources(this.radioButtonTopRight, "radioButtonTopRight");
            this.radioButtonTopRight.Name = "radioButtonTopRight";
            this.radioButtonTopRight.CheckedChanged += new System.EventHandler(this.radioButtonPosition_CheckedChanged);
            // 
            // radioButtonTop
            // 
            resources.ApplyResources(this.radioButtonTop, "radioButtonTop");
            this.radioButtonTop.Name = "radioButtonTop";
            this.radioButtonTop.CheckedChanged += new System.EventHandler(this.radioButtonPosition_CheckedChanged);
            // 
            // radioButtonTopLeft
            // 
            resources.ApplyResources(this.radioButtonTopLeft, "radioButtonTopLeft");
            this.radioButtonTopLeft.Name = "radioButtonTopLeft";
            this.radioButtonTopLeft.CheckedChanged += new System.EventHandler(this.radioButtonPosition_CheckedChanged);
            // 
            // radioButtonAuto
            // 
            resources.ApplyResources(this.radioButtonAuto, "radioButtonAuto");
            this.radioButtonAuto.Name = "radioButtonAuto";
            this.radioButtonAuto.CheckedChanged += new System.EventHandler(this.radioButtonPosition_CheckedChanged);
            // 
            // comboBoxFormat
            // 
            resources.ApplyResources(this.comboBoxFormat, "comboBoxFormat");
            this.comboBoxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFormat.Name = "comboBoxFormat";
            this.comboBoxFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxFormat_SelectedIndexChanged);
            // 
            // groupBoxFormat
            // 
            resources.ApplyResources(this.groupBoxFormat, "groupBoxFormat");
            this.groupBoxFormat.Controls.Add(this.numericUpDownPrecision);
            this.groupBoxFormat.Controls.Add(this.comboBoxFormat);
            this.groupBoxFormat.Name = "groupBoxFormat";
            this.groupBoxFormat.TabStop = false;
            // 
            // numericUpDownPrecision
            // 
            resources.ApplyResources(this.numericUpDownPrecision, "numericUpDownPrecision");
            this.numericUpDownPrecision.Maximum = new System.Decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownPrecision.Name = "numericUpDownPrecision";
            this.numericUpDownPrecision.ValueChanged += new System.EventHandler(this.numericUpDownPrecision_ValueChanged);
            this.numericUpDownPrecision.TextChanged += new System.EventHandler(this.numericUpDownPrecision_TextChanged);
            this.numericUpDownPrecision.Leave += new System.EventHandler(this.numericUpDownPrecision_Leave);
            // 
            // groupBoxPosition2
            // 
            resources.ApplyResources(this.groupBoxPosition2, "groupBoxPosition2");
            this.groupBoxPosition2.Controls.Add(this.comboBoxPosition);
            this.groupBoxPosition2.Name = "groupBoxPosition2";
            this.groupBoxPosition2.TabStop = false;
            // 
            // comboBoxPosition
            // 
            resources.ApplyResources(this.comboBoxPosition, "comboBoxPosition");
            this.comboBoxPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPosition.Name = "comboBoxPosition";
            this.comboBoxPosition.SelectedIndexChanged += new System.EventHandler(this.comboBoxPosition_SelectedIndexChanged);
            // 
            // DataPointLabelsProperties
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBoxFormat);
            this.Controls.Add(this.groupBoxPosition);
            this.Controls.Add(this.groupBoxGeneric);
            this.Controls.Add(this.groupBoxSample);
            this.Controls.Add(this.groupBoxPosition2);
            this.Name = "DataPointLabelsProperties";
            this.groupBoxSample.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartSample)).EndInit();
            this.groupBoxGeneric.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAngle)).EndInit();
            this.groupBoxPosition.ResumeLayout(false);
            this.groupBoxFormat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPrecision)).EndInit();
            this.groupBoxPosition2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
