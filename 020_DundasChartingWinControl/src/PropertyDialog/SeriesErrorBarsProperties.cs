/*
 * A chart property-dialog page that edits the error bars of one series, which exist as a separate
 * series created by the chart's ErrorBar command and recorded in the series formula registry.
 * SetContext runs first: it stores the chart, picks the edited series and its error-bar series,
 * and fills the style and calculation controls from that series' ErrorBarStyle and ErrorBarType
 * attributes while loadingData is set. After that, the event handlers set errorStyleChanged or
 * errorCalculationChanged on user edits and keep control enabling consistent. ApplyChanges acts
 * only when a flag is set: it deletes the existing error-bar series and, unless None is chosen,
 * builds a parameter string and runs the ErrorBar command again. It then reads the new formula
 * series back from the registry and clears both flags.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dundas.Charting.WinControl;

namespace Dundas.Charting.WinControl.PropertyDialog
{
	/// <summary>
	/// SeriesErrorBarsProps UserControl
	/// </summary>
    internal class SeriesErrorBarsProperties : System.Windows.Forms.UserControl, IPropertyPageControl
    {
        #region Private Members

        // Chart
        private Chart chart = null;

        // Current context
        System.Array context = null;

        // Indicates that error style chanhed
        bool errorStyleChanged = false;

        // Indicates that error calculation changed
        bool errorCalculationChanged = false;

        // Series
        private Series series = null;
        /// <summary>
        /// The error-bar series tied to the edited series; ApplyChanges removes it from
        /// chart.Series by name and replaces it with the series the command produces.
        /// </summary>
        private Series seriesFormula = null;

		// Indicates that data is currently loaded
		bool	loadingData = false;

        #endregion

        #region  Windows Form Designer generated code

        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.GroupBox groupBoxStyle;
        private System.Windows.Forms.GroupBox groupBoxErrorCalculation;
        private System.Windows.Forms.RadioButton radioButtonStandardError;
        private System.Windows.Forms.NumericUpDown numericUpDownStandardError;
        private System.Windows.Forms.RadioButton radioButtonStandardDeviation;
        private System.Windows.Forms.RadioButton radioButtonPercentage;
        private System.Windows.Forms.RadioButton radioButtonFixedValue;
        private System.Windows.Forms.NumericUpDown numericUpDownStandardDeviation;
        private System.Windows.Forms.NumericUpDown numericUpDownPercentage;
        /// <summary>
        /// The FixedValue box is the only one with two decimal places and a raised Maximum of
        /// 100000; the others keep the NumericUpDown default maximum of 100, and three of them have
        /// a minimum of 1.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownFixedValue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioButtonStyleNone;
        private System.Windows.Forms.Button buttonStyleNone;
        private System.Windows.Forms.RadioButton radioButtonStyleBoth;
        private System.Windows.Forms.Button buttonStyleBoth;
        private System.Windows.Forms.RadioButton radioButtonStyleUpper;
        private System.Windows.Forms.Button buttonStyleUpper;
        private System.Windows.Forms.RadioButton radioButtonStyleLower;
        private System.Windows.Forms.Button buttonStyleLower;
        /// <summary>
        /// Container that owns the imageList created in InitializeComponent; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// SeriesErrorBarsProps constructor
        /// </summary>
		public SeriesErrorBarsProperties()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit Dispose, not when running from
			// the finalizer.
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        #endregion

        #region IPropertyPageControl Members

        /// <summary>
        /// Called when propertly page is selected
        /// </summary>
        /// <param name="parentForm"></param>
        public void PropertiesSelected(PropertyDialogForm parentForm)
        {
            // do nothing
        }

        /// <summary>
        /// Indicates if this property page supports given
        /// context object.
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        static public bool IsContextSupported(Chart chart, object[] context)
        {
            // Iterate through all objects in context and
            // if at least one of them is Series object return true.
            foreach (object obj in context)
            {
                // Only the first Series found decides the result, because both branches below
                // return; non-Series objects are skipped, and a context with no Series (or an
                // empty one) reaches the final false.
                if (obj is Series)
                {
                    // A non-null parent means the selected series was produced by a formula
                    // applied to another series.
                    Series parentSeries = chart.UI.SeriesFormulaRegistry.GetParentSeries((Series)obj);

                    // If this series is a formula series check if this is a ErrorBar series from range or high low series
                    if (parentSeries != null)
                    {
                        // Checks each command in SeriesFormulasProperties.SupportedCommands to see
                        // whether the selected series is that parent's output for the command.
                        for (int commandIndex = 0; commandIndex < SeriesFormulasProperties.SupportedCommands.Length; commandIndex++)
                        {
                            SeriesFormulaRegistry.FormulaInfo formulaInfo = chart.UI.SeriesFormulaRegistry.GetFormulaInfo(
                                    parentSeries, SeriesFormulasProperties.SupportedCommands[commandIndex]);

                            // A reference comparison; a match means the series belongs to a
                            // formula handled by another page, so this page rejects it.
                            if (formulaInfo != null && formulaInfo.FormulaSeries == (Series)obj)
                            {
                                // Error Bar series from range or high low formulas are not supported by this dialog
                                return false;
                            }
                        }
                    }

                    // Plain series, and formula series not matched above, are accepted.
                    return true;
                }
            }

            // Reached only when the context holds no Series at all.
            return false;
        }

        /// <summary>
        /// Sets the context object to which this property
        /// page should be apply. Method may be called
        /// multiple times if object is persistent.
        /// </summary>
        /// <param name="parentForm"></param>
        /// <param name="chart"></param>
        /// <param name="context"></param>
        public void SetContext(PropertyDialogForm parentForm, Chart chart, object[] context)
        {
            // Save chart and objects
            this.chart = chart;
            this.context = context;

            // Controls are filled from here on, so changes are not user edits
            this.loadingData = true;

            // The default style is None
            this.radioButtonStyleNone.Checked = true;

            // Get series
            this.series = null;
            this.seriesFormula = null;
            // Only the first Series in the context is used. If it is a formula output, it becomes
            // the error-bar candidate and its parent becomes the series being edited.
            foreach(object obj in context)
            {
                if(obj is Series)
                {
                    // Same registry lookup as in IsContextSupported, so a series that page accepts
                    // resolves here the same way.
                    Series parentSeries = this.chart.UI.SeriesFormulaRegistry.GetParentSeries((Series)obj);
                    if(parentSeries != null)
                    {
                        this.seriesFormula = (Series)obj;
                        this.series = parentSeries;
                    }
                    else
                    {
                        this.series = (Series)obj;
                    }
                    break;
                }
            }

			// Show data
			loadingData = true;

			// Get error bar series from series ErrorBar formula
			SeriesFormulaRegistry.FormulaInfo errorInfo = chart.UI.SeriesFormulaRegistry.GetFormulaInfo(
				series, ChartCommandType.ErrorBar);
			// The registry's ErrorBar entry for the edited series takes precedence. This lets a
			// plain series that was selected directly still find its existing error-bar series.
			if(errorInfo != null)
			{
				// Get error bar series from registry when possible
				this.seriesFormula = errorInfo.FormulaSeries;
			}
			
			// Show error bar series style
			if(this.seriesFormula != null)
			{
				// Get error bar style
				string	errorBarStyle = this.seriesFormula["ErrorBarStyle"];
				// Comparisons ignore case. A missing or unrecognised style leaves None checked, as
				// set above, and that radio keeps the calculation group disabled.
				if(errorBarStyle != null )
				{
					if(string.Compare(errorBarStyle, "Both", true) == 0)
					{
						this.radioButtonStyleBoth.Checked = true;
					}
					else if(string.Compare(errorBarStyle, "UpperError", true) == 0)
					{
						this.radioButtonStyleUpper.Checked = true;
					}
					else if(string.Compare(errorBarStyle, "LowerError", true) == 0)
					{
						this.radioButtonStyleLower.Checked = true;
					}
				}

				// Get error bar calc type
				string errorBarType = this.seriesFormula["ErrorBarType"];
				// The type attribute has the form Name(value); it is lowercased before prefix
				// matching, so "StandardError(2)" becomes "standarderror(2)".
				if(errorBarType != null )
				{
					// Parse error calc type and value
					try
					{
						// Convert to lower case
						errorBarType = errorBarType.ToLower();

						// The radio is checked before its value is parsed. If parsing throws, the
						// radio stays checked, the box keeps its old value, and the empty catch
						// below swallows the error.
						if(errorBarType.StartsWith("standarderror"))
						{
							this.radioButtonStandardError.Checked = true;
							SetErrorCalcParam(numericUpDownStandardError, errorBarType);
						}
						else if(errorBarType.StartsWith("standarddeviation"))
						{
							this.radioButtonStandardDeviation.Checked = true;
							SetErrorCalcParam(numericUpDownStandardDeviation, errorBarType);
						}
						else if(errorBarType.StartsWith("percentage"))
						{
							this.radioButtonPercentage.Checked = true;
							SetErrorCalcParam(numericUpDownPercentage, errorBarType);
						}
						else if(errorBarType.StartsWith("fixedvalue"))
						{
							this.radioButtonFixedValue.Checked = true;
							SetErrorCalcParam(numericUpDownFixedValue, errorBarType);
						}
					}
					catch
					{
					}
				}
			}

			// Finish to show data
			this.loadingData = false;
		}

        /// <summary>
        /// Parses attribute value and set width of specifid control.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="attrValue"></param>
        private void SetErrorCalcParam(NumericUpDown control, string attrValue)
        {
            // Requires a '(' after at least one character; a string without one, or beginning with
            // '(', leaves the control unchanged.
            int paramStart = attrValue.IndexOf('(');
            if(paramStart > 0)
            {
                // Example: "percentage(15)" has '(' at index 10, so the substring is "15)", and
                // trimming gives "15", which sets Value to 15.
                string strParam = attrValue.Substring(paramStart + 1);
                // TrimEnd strips any trailing run of spaces and ')' characters, so
                // "fixedvalue(12.5 ) " still yields "12.5".
                strParam = strParam.TrimEnd(' ', ')');
                // Parses with the invariant culture, matching the invariant formatting in
                // ApplyChanges, so a saved "FixedValue(12.5)" reads back as 12.5. A value outside
                // the control's Minimum and Maximum makes the Value setter throw, and the caller's
                // catch absorbs it.
                control.Value = Decimal.Parse(strParam, System.Globalization.CultureInfo.InvariantCulture);
            }
        }


        /// <summary>
        /// Saves all changes
        /// </summary>
        public void ApplyChanges()
        {
            // Check that series is valid object
            if(series != null)
            {
                // Check if error style was changed
                if(errorStyleChanged || errorCalculationChanged)
                {
                    // Remove error series
                    if(this.seriesFormula != null)
                    {
                        // The old error-bar series is removed whether or not a new one is added,
                        // so choosing None leaves no error-bar series behind.
                        int removeSeriesIndex = chart.Series.GetIndex(this.seriesFormula.Name);
                        // GetIndex yields a negative index when no series has that name, for
                        // example when an earlier apply with None already removed it; nothing is
                        // removed in that case.
                        if(removeSeriesIndex >= 0)
                        {
                            chart.Series.RemoveAt(removeSeriesIndex);
                        }
                    }
                    // Add error series
                    if(!this.radioButtonStyleNone.Checked)
                    {
                        // Get command interface
                        Command errorCommand = chart.UI.Commands.FindCommand(ChartCommandType.ErrorBar);
                        // When the chart has no ErrorBar command, the old series is still gone and
                        // no new one is created.
                        if(errorCommand != null)
                        {
                            string   cmdParams = string.Empty;

                            // Set error bar style paramter
                            string errorBarStyle = "Both";
                            if(this.radioButtonStyleUpper.Checked)
                            {
                                errorBarStyle = "UpperError";
                            }
                            else if(this.radioButtonStyleLower.Checked)
                            {
                                errorBarStyle = "LowerError";
                            }
                            // The string is built as "ErrorBarStyle=X, ErrorBarType=Y,
                            // ErrorBarSeries=Z", for example "ErrorBarStyle=UpperError,
                            // ErrorBarType=StandardDeviation(2), ErrorBarSeries=Series1".
                            cmdParams += "ErrorBarStyle=" + errorBarStyle;

                            // Set error bar type parameter
                            string errorBarType = "";
                            if(this.radioButtonStandardError.Checked)
                            {
                                errorBarType = "StandardError(";
                                // The standard-error and standard-deviation values are cast to
                                // int, which drops any fraction, so 2.7 is written as
                                // "StandardError(2)".
                                errorBarType += ((int)this.numericUpDownStandardError.Value).ToString(System.Globalization.CultureInfo.InvariantCulture);
                                errorBarType += ")";
                            }
                            else if(this.radioButtonStandardDeviation.Checked)
                            {
                                errorBarType =  "StandardDeviation(";
                                errorBarType += ((int)this.numericUpDownStandardDeviation.Value).ToString(System.Globalization.CultureInfo.InvariantCulture);
                                errorBarType += ")";
                            }
                            else if(this.radioButtonPercentage.Checked)
                            {
                                errorBarType =  "Percentage(";
                                // Percentage and FixedValue are written as doubles with the
                                // invariant culture, so the decimal separator is always '.', for
                                // example "FixedValue(12.5)".
                                errorBarType += ((double)this.numericUpDownPercentage.Value).ToString(System.Globalization.CultureInfo.InvariantCulture);
                                errorBarType += ")";
                            }
                            else if(this.radioButtonFixedValue.Checked)
                            {
                                errorBarType =  "FixedValue(";
                                errorBarType += ((double)this.numericUpDownFixedValue.Value).ToString(System.Globalization.CultureInfo.InvariantCulture);
                                errorBarType += ")";
                            }
                            cmdParams += ", ErrorBarType=" + errorBarType;

                            // Set name of the series
                            cmdParams += ", ErrorBarSeries=" + this.series.Name;

                            // Add error bar series
                            errorCommand.Execute(this.series, cmdParams);

                            // Save chart formula series
                            SeriesFormulaRegistry.FormulaInfo errorInfo = chart.UI.SeriesFormulaRegistry.GetFormulaInfo(
                                series, errorCommand.CommandType);
                            // Remembers the newly created series so the next ApplyChanges removes
                            // this one rather than the series already deleted above.
                            if(errorInfo != null)
                            {
                                this.seriesFormula = errorInfo.FormulaSeries;
                            }
                        }
                    }
                }
            }

            // Reset changed flag
            this.errorStyleChanged = false;
            // Both flags are cleared even when no series was edited, so a later ApplyChanges does
            // nothing until the user changes a control again.
            this.errorCalculationChanged = false;
        }

        #endregion


		#region Component Designer generated code
        /// <summary>
        /// This method is required for Windows.Forms Designer support.
        /// Do not alter the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SeriesErrorBarsProperties));
            this.groupBoxStyle = new System.Windows.Forms.GroupBox();
            this.radioButtonStyleLower = new System.Windows.Forms.RadioButton();
            this.buttonStyleLower = new System.Windows.Forms.Button();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.radioButtonStyleUpper = new System.Windows.Forms.RadioButton();
            this.buttonStyleUpper = new System.Windows.Forms.Button();
            this.radioButtonStyleBoth = new System.Windows.Forms.RadioButton();
            this.buttonStyleBoth = new System.Windows.Forms.Button();
            this.radioButtonStyleNone = new System.Windows.Forms.RadioButton();
            this.buttonStyleNone = new System.Windows.Forms.Button();
            this.groupBoxErrorCalculation = new System.Windows.Forms.GroupBox();
            this.numericUpDownFixedValue = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownPercentage = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownStandardDeviation = new System.Windows.Forms.NumericUpDown();
            this.radioButtonFixedValue = new System.Windows.Forms.RadioButton();
            this.radioButtonPercentage = new System.Windows.Forms.RadioButton();
            this.radioButtonStandardDeviation = new System.Windows.Forms.RadioButton();
            this.numericUpDownStandardError = new System.Windows.Forms.NumericUpDown();
            this.radioButtonStandardError = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxStyle.SuspendLayout();
            this.groupBoxErrorCalculation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPercentage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStandardDeviation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStandardError)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxStyle
            // 
            this.groupBoxStyle.AccessibleDescription = resources.GetString("groupBoxStyle.AccessibleDescription");
            this.groupBoxStyle.AccessibleName = resources.GetString("groupBoxStyle.AccessibleName");
            this.groupBoxStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxStyle.Anchor")));
            this.groupBoxStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxStyle.BackgroundImage")));
            this.groupBoxStyle.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                        this.radioButtonStyleLower,
                                                                                        this.buttonStyleLower,
                                                                                        this.radioButtonStyleUpper,
                                                                                        this.buttonStyleUpper,
                                                                                        this.radioButtonStyleBoth,
                                                                                        this.buttonStyleBoth,
                                                                                        this.radioButtonStyleNone,
                                                                                        this.buttonStyleNone});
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
            // radioButtonStyleLower
            // 
            this.radioButtonStyleLower.AccessibleDescription = resources.GetString("radioButtonStyleLower.AccessibleDescription");
            this.radioButtonStyleLower.AccessibleName = resources.GetString("radioButtonStyleLower.AccessibleName");
            this.radioButtonStyleLower.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonStyleLower.Anchor")));
            this.radioButtonStyleLower.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonStyleLower.Appearance")));
            this.radioButtonStyleLower.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonStyleLower.BackgroundImage")));
            this.radioButtonStyleLower.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonStyleLower.CheckAlign")));
            this.radioButtonStyleLower.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonStyleLower.Dock")));
            this.radioButtonStyleLower.Enabled = ((bool)(resources.GetObject("radioButtonStyleLower.Enabled")));
            this.radioButtonStyleLower.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonStyleLower.FlatStyle")));
            this.radioButtonStyleLower.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonStyleLower.Font")));
            this.radioButtonStyleLower.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonStyleLower.Image")));
            this.radioButtonStyleLower.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonStyleLower.ImageAlign")));
            this.radioButtonStyleLower.ImageIndex = ((int)(resources.GetObject("radioButtonStyleLower.ImageIndex")));
            this.radioButtonStyleLower.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonStyleLower.ImeMode")));
            this.radioButtonStyleLower.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonStyleLower.Location")));
            this.radioButtonStyleLower.Name = "radioButtonStyleLower";
            this.radioButtonStyleLower.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonStyleLower.RightToLeft")));
            this.radioButtonStyleLower.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonStyleLower.Size")));
            this.radioButtonStyleLower.TabIndex = ((int)(resources.GetObject("radioButtonStyleLower.TabIndex")));
            this.radioButtonStyleLower.Text = resources.GetString("radioButtonStyleLower.Text");
            this.radioButtonStyleLower.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonStyleLower.TextAlign")));
            this.radioButtonStyleLower.Visible = ((bool)(resources.GetObject("radioButtonStyleLower.Visible")));
            this.radioButtonStyleLower.CheckedChanged += new System.EventHandler(this.radioButtonStyleLower_CheckedChanged);
            // 
            // buttonStyleLower
            // 
            this.buttonStyleLower.AccessibleDescription = resources.GetString("buttonStyleLower.AccessibleDescription");
            this.buttonStyleLower.AccessibleName = resources.GetString("buttonStyleLower.AccessibleName");
            this.buttonStyleLower.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonStyleLower.Anchor")));
            this.buttonStyleLower.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonStyleLower.BackgroundImage")));
            this.buttonStyleLower.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonStyleLower.Dock")));
            this.buttonStyleLower.Enabled = ((bool)(resources.GetObject("buttonStyleLower.Enabled")));
            this.buttonStyleLower.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonStyleLower.FlatStyle")));
            this.buttonStyleLower.Font = ((System.Drawing.Font)(resources.GetObject("buttonStyleLower.Font")));
            this.buttonStyleLower.Image = ((System.Drawing.Image)(resources.GetObject("buttonStyleLower.Image")));
            this.buttonStyleLower.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonStyleLower.ImageAlign")));
            this.buttonStyleLower.ImageIndex = ((int)(resources.GetObject("buttonStyleLower.ImageIndex")));
            this.buttonStyleLower.ImageList = this.imageList;
            this.buttonStyleLower.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonStyleLower.ImeMode")));
            this.buttonStyleLower.Location = ((System.Drawing.Point)(resources.GetObject("buttonStyleLower.Location")));
            this.buttonStyleLower.Name = "buttonStyleLower";
            this.buttonStyleLower.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonStyleLower.RightToLeft")));
            this.buttonStyleLower.Size = ((System.Drawing.Size)(resources.GetObject("buttonStyleLower.Size")));
            this.buttonStyleLower.TabIndex = ((int)(resources.GetObject("buttonStyleLower.TabIndex")));
            this.buttonStyleLower.TabStop = false;
            this.buttonStyleLower.Text = resources.GetString("buttonStyleLower.Text");
            this.buttonStyleLower.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonStyleLower.TextAlign")));
            this.buttonStyleLower.Visible = ((bool)(resources.GetObject("buttonStyleLower.Visible")));
            this.buttonStyleLower.Click += new System.EventHandler(this.buttonStyleLower_Click);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList.ImageSize")));
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // radioButtonStyleUpper
            // 
            this.radioButtonStyleUpper.AccessibleDescription = resources.GetString("radioButtonStyleUpper.AccessibleDescription");
            this.radioButtonStyleUpper.AccessibleName = resources.GetString("radioButtonStyleUpper.AccessibleName");
            this.radioButtonStyleUpper.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonStyleUpper.Anchor")));
            this.radioButtonStyleUpper.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonStyleUpper.Appearance")));
            this.radioButtonStyleUpper.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonStyleUpper.BackgroundImage")));
            this.radioButtonStyleUpper.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonStyleUpper.CheckAlign")));
            this.radioButtonStyleUpper.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonStyleUpper.Dock")));
            this.radioButtonStyleUpper.Enabled = ((bool)(resources.GetObject("radioButtonStyleUpper.Enabled")));
            this.radioButtonStyleUpper.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonStyleUpper.FlatStyle")));
            this.radioButtonStyleUpper.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonStyleUpper.Font")));
            this.radioButtonStyleUpper.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonStyleUpper.Image")));
            this.radioButtonStyleUpper.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonStyleUpper.ImageAlign")));
            this.radioButtonStyleUpper.ImageIndex = ((int)(resources.GetObject("radioButtonStyleUpper.ImageIndex")));
            this.radioButtonStyleUpper.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonStyleUpper.ImeMode")));
            this.radioButtonStyleUpper.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonStyleUpper.Location")));
            this.radioButtonStyleUpper.Name = "radioButtonStyleUpper";
            this.radioButtonStyleUpper.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonStyleUpper.RightToLeft")));
            this.radioButtonStyleUpper.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonStyleUpper.Size")));
            this.radioButtonStyleUpper.TabIndex = ((int)(resources.GetObject("radioButtonStyleUpper.TabIndex")));
            this.radioButtonStyleUpper.Text = resources.GetString("radioButtonStyleUpper.Text");
            this.radioButtonStyleUpper.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonStyleUpper.TextAlign")));
            this.radioButtonStyleUpper.Visible = ((bool)(resources.GetObject("radioButtonStyleUpper.Visible")));
            this.radioButtonStyleUpper.CheckedChanged += new System.EventHandler(this.radioButtonStyleUpper_CheckedChanged);
            // 
            // buttonStyleUpper
            // 
            this.buttonStyleUpper.AccessibleDescription = resources.GetString("buttonStyleUpper.AccessibleDescription");
            this.buttonStyleUpper.AccessibleName = resources.GetString("buttonStyleUpper.AccessibleName");
            this.buttonStyleUpper.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonStyleUpper.Anchor")));
            this.buttonStyleUpper.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonStyleUpper.BackgroundImage")));
            this.buttonStyleUpper.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonStyleUpper.Dock")));
            this.buttonStyleUpper.Enabled = ((bool)(resources.GetObject("buttonStyleUpper.Enabled")));
            this.buttonStyleUpper.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonStyleUpper.FlatStyle")));
            this.buttonStyleUpper.Font = ((System.Drawing.Font)(resources.GetObject("buttonStyleUpper.Font")));
            this.buttonStyleUpper.Image = ((System.Drawing.Image)(resources.GetObject("buttonStyleUpper.Image")));
            this.buttonStyleUpper.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonStyleUpper.ImageAlign")));
            this.buttonStyleUpper.ImageIndex = ((int)(resources.GetObject("buttonStyleUpper.ImageIndex")));
            this.buttonStyleUpper.ImageList = this.imageList;
            this.buttonStyleUpper.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonStyleUpper.ImeMode")));
            this.buttonStyleUpper.Location = ((System.Drawing.Point)(resources.GetObject("buttonStyleUpper.Location")));
            this.buttonStyleUpper.Name = "buttonStyleUpper";
            this.buttonStyleUpper.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonStyleUpper.RightToLeft")));
            this.buttonStyleUpper.Size = ((System.Drawing.Size)(resources.GetObject("buttonStyleUpper.Size")));
            this.buttonStyleUpper.TabIndex = ((int)(resources.GetObject("buttonStyleUpper.TabIndex")));
            this.buttonStyleUpper.TabStop = false;
            this.buttonStyleUpper.Text = resources.GetString("buttonStyleUpper.Text");
            this.buttonStyleUpper.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonStyleUpper.TextAlign")));
            this.buttonStyleUpper.Visible = ((bool)(resources.GetObject("buttonStyleUpper.Visible")));
            this.buttonStyleUpper.Click += new System.EventHandler(this.buttonStyleUpper_Click);
            // 
            // radioButtonStyleBoth
            // 
            this.radioButtonStyleBoth.AccessibleDescription = resources.GetString("radioButtonStyleBoth.AccessibleDescription");
            this.radioButtonStyleBoth.AccessibleName = resources.GetString("radioButtonStyleBoth.AccessibleName");
            this.radioButtonStyleBoth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonStyleBoth.Anchor")));
            this.radioButtonStyleBoth.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonStyleBoth.Appearance")));
            this.radioButtonStyleBoth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonStyleBoth.BackgroundImage")));
            this.radioButtonStyleBoth.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonStyleBoth.CheckAlign")));
            this.radioButtonStyleBoth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonStyleBoth.Dock")));
            this.radioButtonStyleBoth.Enabled = ((bool)(resources.GetObject("radioButtonStyleBoth.Enabled")));
            this.radioButtonStyleBoth.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonStyleBoth.FlatStyle")));
            this.radioButtonStyleBoth.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonStyleBoth.Font")));
            this.radioButtonStyleBoth.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonStyleBoth.Image")));
            this.radioButtonStyleBoth.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonStyleBoth.ImageAlign")));
            this.radioButtonStyleBoth.ImageIndex = ((int)(resources.GetObject("radioButtonStyleBoth.ImageIndex")));
            this.radioButtonStyleBoth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonStyleBoth.ImeMode")));
            this.radioButtonStyleBoth.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonStyleBoth.Location")));
            this.radioButtonStyleBoth.Name = "radioButtonStyleBoth";
            this.radioButtonStyleBoth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonStyleBoth.RightToLeft")));
            this.radioButtonStyleBoth.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonStyleBoth.Size")));
            this.radioButtonStyleBoth.TabIndex = ((int)(resources.GetObject("radioButtonStyleBoth.TabIndex")));
            this.radioButtonStyleBoth.Text = resources.GetString("radioButtonStyleBoth.Text");
            this.radioButtonStyleBoth.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonStyleBoth.TextAlign")));
            this.radioButtonStyleBoth.Visible = ((bool)(resources.GetObject("radioButtonStyleBoth.Visible")));
            this.radioButtonStyleBoth.CheckedChanged += new System.EventHandler(this.radioButtonStyleBoth_CheckedChanged);
            // 
            // buttonStyleBoth
            // 
            this.buttonStyleBoth.AccessibleDescription = resources.GetString("buttonStyleBoth.AccessibleDescription");
            this.buttonStyleBoth.AccessibleName = resources.GetString("buttonStyleBoth.AccessibleName");
            this.buttonStyleBoth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonStyleBoth.Anchor")));
            this.buttonStyleBoth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonStyleBoth.BackgroundImage")));
            this.buttonStyleBoth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonStyleBoth.Dock")));
            this.buttonStyleBoth.Enabled = ((bool)(resources.GetObject("buttonStyleBoth.Enabled")));
            this.buttonStyleBoth.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonStyleBoth.FlatStyle")));
            this.buttonStyleBoth.Font = ((System.Drawing.Font)(resources.GetObject("buttonStyleBoth.Font")));
            this.buttonStyleBoth.Image = ((System.Drawing.Image)(resources.GetObject("buttonStyleBoth.Image")));
            this.buttonStyleBoth.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonStyleBoth.ImageAlign")));
            this.buttonStyleBoth.ImageIndex = ((int)(resources.GetObject("buttonStyleBoth.ImageIndex")));
            this.buttonStyleBoth.ImageList = this.imageList;
            this.buttonStyleBoth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonStyleBoth.ImeMode")));
            this.buttonStyleBoth.Location = ((System.Drawing.Point)(resources.GetObject("buttonStyleBoth.Location")));
            this.buttonStyleBoth.Name = "buttonStyleBoth";
            this.buttonStyleBoth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonStyleBoth.RightToLeft")));
            this.buttonStyleBoth.Size = ((System.Drawing.Size)(resources.GetObject("buttonStyleBoth.Size")));
            this.buttonStyleBoth.TabIndex = ((int)(resources.GetObject("buttonStyleBoth.TabIndex")));
            this.buttonStyleBoth.TabStop = false;
            this.buttonStyleBoth.Text = resources.GetString("buttonStyleBoth.Text");
            this.buttonStyleBoth.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonStyleBoth.TextAlign")));
            this.buttonStyleBoth.Visible = ((bool)(resources.GetObject("buttonStyleBoth.Visible")));
            this.buttonStyleBoth.Click += new System.EventHandler(this.buttonStyleBoth_Click);
            // 
            // radioButtonStyleNone
            // 
            this.radioButtonStyleNone.AccessibleDescription = resources.GetString("radioButtonStyleNone.AccessibleDescription");
            this.radioButtonStyleNone.AccessibleName = resources.GetString("radioButtonStyleNone.AccessibleName");
            this.radioButtonStyleNone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonStyleNone.Anchor")));
            this.radioButtonStyleNone.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonStyleNone.Appearance")));
            this.radioButtonStyleNone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonStyleNone.BackgroundImage")));
            this.radioButtonStyleNone.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonStyleNone.CheckAlign")));
            this.radioButtonStyleNone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonStyleNone.Dock")));
            this.radioButtonStyleNone.Enabled = ((bool)(resources.GetObject("radioButtonStyleNone.Enabled")));
            this.radioButtonStyleNone.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonStyleNone.FlatStyle")));
            this.radioButtonStyleNone.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonStyleNone.Font")));
            this.radioButtonStyleNone.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonStyleNone.Image")));
            this.radioButtonStyleNone.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonStyleNone.ImageAlign")));
            this.radioButtonStyleNone.ImageIndex = ((int)(resources.GetObject("radioButtonStyleNone.ImageIndex")));
            this.radioButtonStyleNone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonStyleNone.ImeMode")));
            this.radioButtonStyleNone.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonStyleNone.Location")));
            this.radioButtonStyleNone.Name = "radioButtonStyleNone";
            this.radioButtonStyleNone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonStyleNone.RightToLeft")));
            this.radioButtonStyleNone.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonStyleNone.Size")));
            this.radioButtonStyleNone.TabIndex = ((int)(resources.GetObject("radioButtonStyleNone.TabIndex")));
            this.radioButtonStyleNone.Text = resources.GetString("radioButtonStyleNone.Text");
            this.radioButtonStyleNone.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonStyleNone.TextAlign")));
            this.radioButtonStyleNone.Visible = ((bool)(resources.GetObject("radioButtonStyleNone.Visible")));
            this.radioButtonStyleNone.CheckedChanged += new System.EventHandler(this.radioButtonStyleNone_CheckedChanged);
            // 
            // buttonStyleNone
            // 
            this.buttonStyleNone.AccessibleDescription = resources.GetString("buttonStyleNone.AccessibleDescription");
            this.buttonStyleNone.AccessibleName = resources.GetString("buttonStyleNone.AccessibleName");
            this.buttonStyleNone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonStyleNone.Anchor")));
            this.buttonStyleNone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonStyleNone.BackgroundImage")));
            this.buttonStyleNone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonStyleNone.Dock")));
            this.buttonStyleNone.Enabled = ((bool)(resources.GetObject("buttonStyleNone.Enabled")));
            this.buttonStyleNone.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonStyleNone.FlatStyle")));
            this.buttonStyleNone.Font = ((System.Drawing.Font)(resources.GetObject("buttonStyleNone.Font")));
            this.buttonStyleNone.Image = ((System.Drawing.Image)(resources.GetObject("buttonStyleNone.Image")));
            this.buttonStyleNone.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonStyleNone.ImageAlign")));
            this.buttonStyleNone.ImageIndex = ((int)(resources.GetObject("buttonStyleNone.ImageIndex")));
            this.buttonStyleNone.ImageList = this.imageList;
            this.buttonStyleNone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonStyleNone.ImeMode")));
            this.buttonStyleNone.Location = ((System.Drawing.Point)(resources.GetObject("buttonStyleNone.Location")));
            this.buttonStyleNone.Name = "buttonStyleNone";
            this.buttonStyleNone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonStyleNone.RightToLeft")));
            this.buttonStyleNone.Size = ((System.Drawing.Size)(resources.GetObject("buttonStyleNone.Size")));
            this.buttonStyleNone.TabIndex = ((int)(resources.GetObject("buttonStyleNone.TabIndex")));
            this.buttonStyleNone.TabStop = false;
            this.buttonStyleNone.Text = resources.GetString("buttonStyleNone.Text");
            this.buttonStyleNone.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonStyleNone.TextAlign")));
            this.buttonStyleNone.Visible = ((bool)(resources.GetObject("buttonStyleNone.Visible")));
            this.buttonStyleNone.Click += new System.EventHandler(this.buttonStyleNone_Click);
            // 
            // groupBoxErrorCalculation
            // 
            this.groupBoxErrorCalculation.AccessibleDescription = resources.GetString("groupBoxErrorCalculation.AccessibleDescription");
            this.groupBoxErrorCalculation.AccessibleName = resources.GetString("groupBoxErrorCalculation.AccessibleName");
            this.groupBoxErrorCalculation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxErrorCalculation.Anchor")));
            this.groupBoxErrorCalculation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxErrorCalculation.BackgroundImage")));
            this.groupBoxErrorCalculation.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                                    this.numericUpDownFixedValue,
                                                                                                    this.numericUpDownPercentage,
                                                                                                    this.numericUpDownStandardDeviation,
                                                                                                    this.radioButtonFixedValue,
                                                                                                    this.radioButtonPercentage,
                                                                                                    this.radioButtonStandardDeviation,
                                                                                                    this.numericUpDownStandardError,
                                                                                                    this.radioButtonStandardError,
                                                                                                    this.label1});
            this.groupBoxErrorCalculation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxErrorCalculation.Dock")));
            this.groupBoxErrorCalculation.Enabled = ((bool)(resources.GetObject("groupBoxErrorCalculation.Enabled")));
            this.groupBoxErrorCalculation.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxErrorCalculation.Font")));
            this.groupBoxErrorCalculation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxErrorCalculation.ImeMode")));
            this.groupBoxErrorCalculation.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxErrorCalculation.Location")));
            this.groupBoxErrorCalculation.Name = "groupBoxErrorCalculation";
            this.groupBoxErrorCalculation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxErrorCalculation.RightToLeft")));
            this.groupBoxErrorCalculation.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxErrorCalculation.Size")));
            this.groupBoxErrorCalculation.TabIndex = ((int)(resources.GetObject("groupBoxErrorCalculation.TabIndex")));
            this.groupBoxErrorCalculation.TabStop = false;
            this.groupBoxErrorCalculation.Text = resources.GetString("groupBoxErrorCalculation.Text");
            this.groupBoxErrorCalculation.Visible = ((bool)(resources.GetObject("groupBoxErrorCalculation.Visible")));
            // 
            // numericUpDownFixedValue
            // 
            this.numericUpDownFixedValue.AccessibleDescription = resources.GetString("numericUpDownFixedValue.AccessibleDescription");
            this.numericUpDownFixedValue.AccessibleName = resources.GetString("numericUpDownFixedValue.AccessibleName");
            this.numericUpDownFixedValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericUpDownFixedValue.Anchor")));
            this.numericUpDownFixedValue.DecimalPlaces = 2;
            this.numericUpDownFixedValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericUpDownFixedValue.Dock")));
            this.numericUpDownFixedValue.Enabled = ((bool)(resources.GetObject("numericUpDownFixedValue.Enabled")));
            this.numericUpDownFixedValue.Font = ((System.Drawing.Font)(resources.GetObject("numericUpDownFixedValue.Font")));
            this.numericUpDownFixedValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericUpDownFixedValue.ImeMode")));
            this.numericUpDownFixedValue.Increment = new System.Decimal(new int[] {
                                                                                      10,
                                                                                      0,
                                                                                      0,
                                                                                      0});
            this.numericUpDownFixedValue.Location = ((System.Drawing.Point)(resources.GetObject("numericUpDownFixedValue.Location")));
            this.numericUpDownFixedValue.Maximum = new System.Decimal(new int[] {
                                                                                    100000,
                                                                                    0,
                                                                                    0,
                                                                                    0});
            this.numericUpDownFixedValue.Name = "numericUpDownFixedValue";
            this.numericUpDownFixedValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericUpDownFixedValue.RightToLeft")));
            this.numericUpDownFixedValue.Size = ((System.Drawing.Size)(resources.GetObject("numericUpDownFixedValue.Size")));
            this.numericUpDownFixedValue.TabIndex = ((int)(resources.GetObject("numericUpDownFixedValue.TabIndex")));
            this.numericUpDownFixedValue.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericUpDownFixedValue.TextAlign")));
            this.numericUpDownFixedValue.ThousandsSeparator = ((bool)(resources.GetObject("numericUpDownFixedValue.ThousandsSeparator")));
            this.numericUpDownFixedValue.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numericUpDownFixedValue.UpDownAlign")));
            this.numericUpDownFixedValue.Value = new System.Decimal(new int[] {
                                                                                  10,
                                                                                  0,
                                                                                  0,
                                                                                  0});
            this.numericUpDownFixedValue.Visible = ((bool)(resources.GetObject("numericUpDownFixedValue.Visible")));
            this.numericUpDownFixedValue.TextChanged += new System.EventHandler(this.numericUpDownFixedValue_TextChanged);
            this.numericUpDownFixedValue.ValueChanged += new System.EventHandler(this.numericUpDownFixedValue_ValueChanged);
            // 
            // numericUpDownPercentage
            // 
            this.numericUpDownPercentage.AccessibleDescription = resources.GetString("numericUpDownPercentage.AccessibleDescription");
            this.numericUpDownPercentage.AccessibleName = resources.GetString("numericUpDownPercentage.AccessibleName");
            this.numericUpDownPercentage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericUpDownPercentage.Anchor")));
            this.numericUpDownPercentage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericUpDownPercentage.Dock")));
            this.numericUpDownPercentage.Enabled = ((bool)(resources.GetObject("numericUpDownPercentage.Enabled")));
            this.numericUpDownPercentage.Font = ((System.Drawing.Font)(resources.GetObject("numericUpDownPercentage.Font")));
            this.numericUpDownPercentage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericUpDownPercentage.ImeMode")));
            this.numericUpDownPercentage.Location = ((System.Drawing.Point)(resources.GetObject("numericUpDownPercentage.Location")));
            this.numericUpDownPercentage.Minimum = new System.Decimal(new int[] {
                                                                                    1,
                                                                                    0,
                                                                                    0,
                                                                                    0});
            this.numericUpDownPercentage.Name = "numericUpDownPercentage";
            this.numericUpDownPercentage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericUpDownPercentage.RightToLeft")));
            this.numericUpDownPercentage.Size = ((System.Drawing.Size)(resources.GetObject("numericUpDownPercentage.Size")));
            this.numericUpDownPercentage.TabIndex = ((int)(resources.GetObject("numericUpDownPercentage.TabIndex")));
            this.numericUpDownPercentage.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericUpDownPercentage.TextAlign")));
            this.numericUpDownPercentage.ThousandsSeparator = ((bool)(resources.GetObject("numericUpDownPercentage.ThousandsSeparator")));
            this.numericUpDownPercentage.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numericUpDownPercentage.UpDownAlign")));
            this.numericUpDownPercentage.Value = new System.Decimal(new int[] {
                                                                                  10,
                                                                                  0,
                                                                                  0,
                                                                                  0});
            this.numericUpDownPercentage.Visible = ((bool)(resources.GetObject("numericUpDownPercentage.Visible")));
            this.numericUpDownPercentage.TextChanged += new System.EventHandler(this.numericUpDownPercentage_TextChanged);
            this.numericUpDownPercentage.ValueChanged += new System.EventHandler(this.numericUpDownPercentage_ValueChanged);
            // 
            // numericUpDownStandardDeviation
            // 
            this.numericUpDownStandardDeviation.AccessibleDescription = resources.GetString("numericUpDownStandardDeviation.AccessibleDescription");
            this.numericUpDownStandardDeviation.AccessibleName = resources.GetString("numericUpDownStandardDeviation.AccessibleName");
            this.numericUpDownStandardDeviation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericUpDownStandardDeviation.Anchor")));
            this.numericUpDownStandardDeviation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericUpDownStandardDeviation.Dock")));
            this.numericUpDownStandardDeviation.Enabled = ((bool)(resources.GetObject("numericUpDownStandardDeviation.Enabled")));
            this.numericUpDownStandardDeviation.Font = ((System.Drawing.Font)(resources.GetObject("numericUpDownStandardDeviation.Font")));
            this.numericUpDownStandardDeviation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericUpDownStandardDeviation.ImeMode")));
            this.numericUpDownStandardDeviation.Location = ((System.Drawing.Point)(resources.GetObject("numericUpDownStandardDeviation.Location")));
            this.numericUpDownStandardDeviation.Minimum = new System.Decimal(new int[] {
                                                                                            1,
                                                                                            0,
                                                                                            0,
                                                                                            0});
            this.numericUpDownStandardDeviation.Name = "numericUpDownStandardDeviation";
            this.numericUpDownStandardDeviation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericUpDownStandardDeviation.RightToLeft")));
            this.numericUpDownStandardDeviation.Size = ((System.Drawing.Size)(resources.GetObject("numericUpDownStandardDeviation.Size")));
            this.numericUpDownStandardDeviation.TabIndex = ((int)(resources.GetObject("numericUpDownStandardDeviation.TabIndex")));
            this.numericUpDownStandardDeviation.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericUpDownStandardDeviation.TextAlign")));
            this.numericUpDownStandardDeviation.ThousandsSeparator = ((bool)(resources.GetObject("numericUpDownStandardDeviation.ThousandsSeparator")));
            this.numericUpDownStandardDeviation.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numericUpDownStandardDeviation.UpDownAlign")));
            this.numericUpDownStandardDeviation.Value = new System.Decimal(new int[] {
                                                                                         1,
                                                                                         0,
                                                                                         0,
                                                                                         0});
            this.numericUpDownStandardDeviation.Visible = ((bool)(resources.GetObject("numericUpDownStandardDeviation.Visible")));
            this.numericUpDownStandardDeviation.TextChanged += new System.EventHandler(this.numericUpDownStandardDeviation_TextChanged);
            this.numericUpDownStandardDeviation.ValueChanged += new System.EventHandler(this.numericUpDownStandardDeviation_ValueChanged);
            // 
            // radioButtonFixedValue
            // 
            this.radioButtonFixedValue.AccessibleDescription = resources.GetString("radioButtonFixedValue.AccessibleDescription");
            this.radioButtonFixedValue.AccessibleName = resources.GetString("radioButtonFixedValue.AccessibleName");
            this.radioButtonFixedValue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonFixedValue.Anchor")));
            this.radioButtonFixedValue.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonFixedValue.Appearance")));
            this.radioButtonFixedValue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonFixedValue.BackgroundImage")));
            this.radioButtonFixedValue.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonFixedValue.CheckAlign")));
            this.radioButtonFixedValue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonFixedValue.Dock")));
            this.radioButtonFixedValue.Enabled = ((bool)(resources.GetObject("radioButtonFixedValue.Enabled")));
            this.radioButtonFixedValue.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonFixedValue.FlatStyle")));
            this.radioButtonFixedValue.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonFixedValue.Font")));
            this.radioButtonFixedValue.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonFixedValue.Image")));
            this.radioButtonFixedValue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonFixedValue.ImageAlign")));
            this.radioButtonFixedValue.ImageIndex = ((int)(resources.GetObject("radioButtonFixedValue.ImageIndex")));
            this.radioButtonFixedValue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonFixedValue.ImeMode")));
            this.radioButtonFixedValue.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonFixedValue.Location")));
            this.radioButtonFixedValue.Name = "radioButtonFixedValue";
            this.radioButtonFixedValue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonFixedValue.RightToLeft")));
            this.radioButtonFixedValue.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonFixedValue.Size")));
            this.radioButtonFixedValue.TabIndex = ((int)(resources.GetObject("radioButtonFixedValue.TabIndex")));
            this.radioButtonFixedValue.Text = resources.GetString("radioButtonFixedValue.Text");
            this.radioButtonFixedValue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonFixedValue.TextAlign")));
            this.radioButtonFixedValue.Visible = ((bool)(resources.GetObject("radioButtonFixedValue.Visible")));
            this.radioButtonFixedValue.CheckedChanged += new System.EventHandler(this.radioButtonErrorCalculation_CheckedChanged);
            // 
            // radioButtonPercentage
            // 
            this.radioButtonPercentage.AccessibleDescription = resources.GetString("radioButtonPercentage.AccessibleDescription");
            this.radioButtonPercentage.AccessibleName = resources.GetString("radioButtonPercentage.AccessibleName");
            this.radioButtonPercentage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonPercentage.Anchor")));
            this.radioButtonPercentage.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonPercentage.Appearance")));
            this.radioButtonPercentage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonPercentage.BackgroundImage")));
            this.radioButtonPercentage.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonPercentage.CheckAlign")));
            this.radioButtonPercentage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonPercentage.Dock")));
            this.radioButtonPercentage.Enabled = ((bool)(resources.GetObject("radioButtonPercentage.Enabled")));
            this.radioButtonPercentage.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonPercentage.FlatStyle")));
            this.radioButtonPercentage.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonPercentage.Font")));
            this.radioButtonPercentage.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonPercentage.Image")));
            this.radioButtonPercentage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonPercentage.ImageAlign")));
            this.radioButtonPercentage.ImageIndex = ((int)(resources.GetObject("radioButtonPercentage.ImageIndex")));
            this.radioButtonPercentage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonPercentage.ImeMode")));
            this.radioButtonPercentage.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonPercentage.Location")));
            this.radioButtonPercentage.Name = "radioButtonPercentage";
            this.radioButtonPercentage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonPercentage.RightToLeft")));
            this.radioButtonPercentage.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonPercentage.Size")));
            this.radioButtonPercentage.TabIndex = ((int)(resources.GetObject("radioButtonPercentage.TabIndex")));
            this.radioButtonPercentage.Text = resources.GetString("radioButtonPercentage.Text");
            this.radioButtonPercentage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonPercentage.TextAlign")));
            this.radioButtonPercentage.Visible = ((bool)(resources.GetObject("radioButtonPercentage.Visible")));
            this.radioButtonPercentage.CheckedChanged += new System.EventHandler(this.radioButtonErrorCalculation_CheckedChanged);
            // 
            // radioButtonStandardDeviation
            // 
            this.radioButtonStandardDeviation.AccessibleDescription = resources.GetString("radioButtonStandardDeviation.AccessibleDescription");
            this.radioButtonStandardDeviation.AccessibleName = resources.GetString("radioButtonStandardDeviation.AccessibleName");
            this.radioButtonStandardDeviation.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonStandardDeviation.Anchor")));
            this.radioButtonStandardDeviation.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonStandardDeviation.Appearance")));
            this.radioButtonStandardDeviation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonStandardDeviation.BackgroundImage")));
            this.radioButtonStandardDeviation.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonStandardDeviation.CheckAlign")));
            this.radioButtonStandardDeviation.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonStandardDeviation.Dock")));
            this.radioButtonStandardDeviation.Enabled = ((bool)(resources.GetObject("radioButtonStandardDeviation.Enabled")));
            this.radioButtonStandardDeviation.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonStandardDeviation.FlatStyle")));
            this.radioButtonStandardDeviation.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonStandardDeviation.Font")));
            this.radioButtonStandardDeviation.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonStandardDeviation.Image")));
            this.radioButtonStandardDeviation.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonStandardDeviation.ImageAlign")));
            this.radioButtonStandardDeviation.ImageIndex = ((int)(resources.GetObject("radioButtonStandardDeviation.ImageIndex")));
            this.radioButtonStandardDeviation.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonStandardDeviation.ImeMode")));
            this.radioButtonStandardDeviation.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonStandardDeviation.Location")));
            this.radioButtonStandardDeviation.Name = "radioButtonStandardDeviation";
            this.radioButtonStandardDeviation.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonStandardDeviation.RightToLeft")));
            this.radioButtonStandardDeviation.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonStandardDeviation.Size")));
            this.radioButtonStandardDeviation.TabIndex = ((int)(resources.GetObject("radioButtonStandardDeviation.TabIndex")));
            this.radioButtonStandardDeviation.Text = resources.GetString("radioButtonStandardDeviation.Text");
            this.radioButtonStandardDeviation.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonStandardDeviation.TextAlign")));
            this.radioButtonStandardDeviation.Visible = ((bool)(resources.GetObject("radioButtonStandardDeviation.Visible")));
            this.radioButtonStandardDeviation.CheckedChanged += new System.EventHandler(this.radioButtonErrorCalculation_CheckedChanged);
            // 
            // numericUpDownStandardError
            // 
            this.numericUpDownStandardError.AccessibleDescription = resources.GetString("numericUpDownStandardError.AccessibleDescription");
            this.numericUpDownStandardError.AccessibleName = resources.GetString("numericUpDownStandardError.AccessibleName");
            this.numericUpDownStandardError.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("numericUpDownStandardError.Anchor")));
            this.numericUpDownStandardError.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("numericUpDownStandardError.Dock")));
            this.numericUpDownStandardError.Enabled = ((bool)(resources.GetObject("numericUpDownStandardError.Enabled")));
            this.numericUpDownStandardError.Font = ((System.Drawing.Font)(resources.GetObject("numericUpDownStandardError.Font")));
            this.numericUpDownStandardError.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("numericUpDownStandardError.ImeMode")));
            this.numericUpDownStandardError.Location = ((System.Drawing.Point)(resources.GetObject("numericUpDownStandardError.Location")));
            this.numericUpDownStandardError.Minimum = new System.Decimal(new int[] {
                                                                                       1,
                                                                                       0,
                                                                                       0,
                                                                                       0});
            this.numericUpDownStandardError.Name = "numericUpDownStandardError";
            this.numericUpDownStandardError.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("numericUpDownStandardError.RightToLeft")));
            this.numericUpDownStandardError.Size = ((System.Drawing.Size)(resources.GetObject("numericUpDownStandardError.Size")));
            this.numericUpDownStandardError.TabIndex = ((int)(resources.GetObject("numericUpDownStandardError.TabIndex")));
            this.numericUpDownStandardError.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("numericUpDownStandardError.TextAlign")));
            this.numericUpDownStandardError.ThousandsSeparator = ((bool)(resources.GetObject("numericUpDownStandardError.ThousandsSeparator")));
            this.numericUpDownStandardError.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("numericUpDownStandardError.UpDownAlign")));
            this.numericUpDownStandardError.Value = new System.Decimal(new int[] {
                                                                                     1,
                                                                                     0,
                                                                                     0,
                                                                                     0});
            this.numericUpDownStandardError.Visible = ((bool)(resources.GetObject("numericUpDownStandardError.Visible")));
            this.numericUpDownStandardError.TextChanged += new System.EventHandler(this.numericUpDownStandardError_TextChanged);
            this.numericUpDownStandardError.ValueChanged += new System.EventHandler(this.numericUpDownStandardError_ValueChanged);
            // 
            // radioButtonStandardError
            // 
            this.radioButtonStandardError.AccessibleDescription = resources.GetString("radioButtonStandardError.AccessibleDescription");
            this.radioButtonStandardError.AccessibleName = resources.GetString("radioButtonStandardError.AccessibleName");
            this.radioButtonStandardError.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonStandardError.Anchor")));
            this.radioButtonStandardError.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonStandardError.Appearance")));
            this.radioButtonStandardError.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonStandardError.BackgroundImage")));
            this.radioButtonStandardError.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonStandardError.CheckAlign")));
            this.radioButtonStandardError.Checked = true;
            this.radioButtonStandardError.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonStandardError.Dock")));
            this.radioButtonStandardError.Enabled = ((bool)(resources.GetObject("radioButtonStandardError.Enabled")));
            this.radioButtonStandardError.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonStandardError.FlatStyle")));
            this.radioButtonStandardError.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonStandardError.Font")));
            this.radioButtonStandardError.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonStandardError.Image")));
            this.radioButtonStandardError.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonStandardError.ImageAlign")));
            this.radioButtonStandardError.ImageIndex = ((int)(resources.GetObject("radioButtonStandardError.ImageIndex")));
            this.radioButtonStandardError.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonStandardError.ImeMode")));
            this.radioButtonStandardError.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonStandardError.Location")));
            this.radioButtonStandardError.Name = "radioButtonStandardError";
            this.radioButtonStandardError.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonStandardError.RightToLeft")));
            this.radioButtonStandardError.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonStandardError.Size")));
            this.radioButtonStandardError.TabIndex = ((int)(resources.GetObject("radioButtonStandardError.TabIndex")));
            this.radioButtonStandardError.TabStop = true;
            this.radioButtonStandardError.Text = resources.GetString("radioButtonStandardError.Text");
            this.radioButtonStandardError.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonStandardError.TextAlign")));
            this.radioButtonStandardError.Visible = ((bool)(resources.GetObject("radioButtonStandardError.Visible")));
            this.radioButtonStandardError.CheckedChanged += new System.EventHandler(this.radioButtonErrorCalculation_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
            this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
            this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
            this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
            this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
            this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
            this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
            this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
            this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
            this.label1.Name = "label1";
            this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
            this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
            this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
            this.label1.Text = resources.GetString("label1.Text");
            this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
            this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
            // 
            // SeriesErrorBarsProperties
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.groupBoxStyle,
                                                                          this.groupBoxErrorCalculation});
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "SeriesErrorBarsProperties";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.groupBoxStyle.ResumeLayout(false);
            this.groupBoxErrorCalculation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFixedValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPercentage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStandardDeviation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStandardError)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        #region Event Handlers

        /// <summary>
        /// Shared by all four calculation radios and called by the style handlers. It enables only
        /// the value box next to the checked option, so exactly one box is editable while the group
        /// is enabled.
        /// </summary>
        private void radioButtonErrorCalculation_CheckedChanged(object sender, System.EventArgs e)
        {
            // The loadingData check keeps SetContext's programmatic checks from counting as user
            // edits, which would otherwise rebuild the error bars on the next apply.
            if(!this.loadingData)
            {
                this.errorCalculationChanged = true;
            }

            // Enable/Disable controls
            this.numericUpDownStandardError.Enabled = radioButtonStandardError.Checked;
            this.numericUpDownStandardDeviation.Enabled = radioButtonStandardDeviation.Checked;
            this.numericUpDownPercentage.Enabled = radioButtonPercentage.Checked;
            this.numericUpDownFixedValue.Enabled = radioButtonFixedValue.Checked;
        }
        private void radioButtonStyleNone_CheckedChanged(object sender, System.EventArgs e)
        {
            if(!this.loadingData)
            {
                this.errorStyleChanged = true;
            }
            // Turns off the whole calculation group when None is checked. Toggling a radio raises
            // CheckedChanged on both the radio being cleared and the one being set, so this runs
            // twice per change and ends with the final state.
            this.groupBoxErrorCalculation.Enabled = !this.radioButtonStyleNone.Checked;
            // Re-runs the calculation handler to refresh which value box is enabled. Outside of
            // loading, this also sets errorCalculationChanged.
            this.radioButtonErrorCalculation_CheckedChanged(sender, e);
        }

        private void radioButtonStyleBoth_CheckedChanged(object sender, System.EventArgs e)
        {
            if(!this.loadingData)
            {
                this.errorStyleChanged = true;
            }
            // Same rule as the None handler: any style other than None enables the calculation
            // group.
            this.groupBoxErrorCalculation.Enabled = !this.radioButtonStyleNone.Checked;
            this.radioButtonErrorCalculation_CheckedChanged(sender, e);
        }

        private void radioButtonStyleUpper_CheckedChanged(object sender, System.EventArgs e)
        {
            if(!this.loadingData)
            {
                this.errorStyleChanged = true;
            }
            // Mirrors the other style handlers so the group state follows the final radio
            // selection, whichever radio raises the event.
            this.groupBoxErrorCalculation.Enabled = !this.radioButtonStyleNone.Checked;
            this.radioButtonErrorCalculation_CheckedChanged(sender, e);
        }

        private void radioButtonStyleLower_CheckedChanged(object sender, System.EventArgs e)
        {
            if(!this.loadingData)
            {
                this.errorStyleChanged = true;
            }
            // Last of the four identical style handlers; changing one of them without the others
            // would make enabling depend on which radio fired last.
            this.groupBoxErrorCalculation.Enabled = !this.radioButtonStyleNone.Checked;
            this.radioButtonErrorCalculation_CheckedChanged(sender, e);
        }

        /// <summary>
        /// The image buttons beside each style radio only check that radio; the radio's
        /// CheckedChanged handler then does the flag and enabling work.
        /// </summary>
        private void buttonStyleNone_Click(object sender, System.EventArgs e)
        {
            this.radioButtonStyleNone.Checked = true;
        }

        private void buttonStyleBoth_Click(object sender, System.EventArgs e)
        {
            this.radioButtonStyleBoth.Checked = true;
        }

        private void buttonStyleUpper_Click(object sender, System.EventArgs e)
        {
            this.radioButtonStyleUpper.Checked = true;
        }

        private void buttonStyleLower_Click(object sender, System.EventArgs e)
        {
            this.radioButtonStyleLower.Checked = true;
        }

        /// <summary>
        /// Marks the calculation as changed when the committed value changes, unless SetContext is
        /// filling the box.
        /// </summary>
        private void numericUpDownStandardError_ValueChanged(object sender, System.EventArgs e)
        {
            if(!this.loadingData)
            {
                this.errorCalculationChanged = true;
            }
        }

        /// <summary>
        /// TextChanged also sets the flag, so typing a number counts as an edit even before the box
        /// commits it to Value.
        /// </summary>
        private void numericUpDownStandardError_TextChanged(object sender, System.EventArgs e)
        {
            if(!this.loadingData)
            {
                this.errorCalculationChanged = true;
            }
        }

        /// <summary>
        /// Standard-deviation counterpart of the value handler above, with the same loadingData
        /// guard.
        /// </summary>
        private void numericUpDownStandardDeviation_ValueChanged(object sender, System.EventArgs e)
        {
            if(!this.loadingData)
            {
                this.errorCalculationChanged = true;
            }
        }

        private void numericUpDownStandardDeviation_TextChanged(object sender, System.EventArgs e)
        {
            if(!this.loadingData)
            {
                this.errorCalculationChanged = true;
            }
        }

        /// <summary>
        /// Percentage counterpart; SetErrorCalcParam raises this while loadingData is set, so
        /// loading does not count as an edit.
        /// </summary>
        private void numericUpDownPercentage_ValueChanged(object sender, System.EventArgs e)
        {
            if(!this.loadingData)
            {
                this.errorCalculationChanged = true;
            }
        }

        private void numericUpDownPercentage_TextChanged(object sender, System.EventArgs e)
        {
            if(!this.loadingData)
            {
                this.errorCalculationChanged = true;
            }
        }

        /// <summary>
        /// Fixed-value counterpart; together with the text handler below it, both typed and spun
        /// edits mark the calculation as changed.
        /// </summary>
        private void numericUpDownFixedValue_ValueChanged(object sender, System.EventArgs e)
        {
            if(!this.loadingData)
            {
                this.errorCalculationChanged = true;
            }
        }

        /// <summary>
        /// Last text handler; like the others, it only records that an edit happened, and
        /// ApplyChanges reads the final values.
        /// </summary>
        private void numericUpDownFixedValue_TextChanged(object sender, System.EventArgs e)
        {
            if(!this.loadingData)
            {
                this.errorCalculationChanged = true;
            }
        }
        #endregion
    }
}
