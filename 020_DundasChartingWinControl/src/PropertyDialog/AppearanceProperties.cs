/*
 * Edits the background, border and font look of chart objects in a property dialog page, with a
 * small sample chart as a preview. SetContext picks the first supported object in the context,
 * where a null entry stands for the chart. It enables or disables the control groups for that
 * object, reads its current values into the fields and controls while loadingData is set, and
 * copies them onto the sample chart. The event handlers update the fields, raise per-group change
 * flags and refresh the sample. ApplyChanges writes only the flagged groups back to every
 * supported context object as invariant-culture strings, then clears the flags. SetContext must
 * run before ApplyChanges and before the owner-drawn lists paint, because both use the saved chart
 * and context.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Dundas.Charting.WinControl.Utilities;

namespace Dundas.Charting.WinControl.PropertyDialog
{
	/// <summary>
	/// Property page control. The fields below hold the values being edited, independent of the
	/// controls, so ApplyChanges can write them to several objects after the user has finished.
	/// </summary>
	internal class AppearanceProperties : System.Windows.Forms.UserControl, IPropertyPageControl
	{
		#region Private Data


		// Chart reference
		private	Chart			chart = null;
		
		// Actual context object(s) 
		private	Array			context = null;

		// Back color of the sample chart
		private Color			backColor = Color.Empty;
		/// <summary>
		/// Second background colour, used as the gradient end colour and, with backColor, as the
		/// two colours of the hatch swatches drawn in the hatching list.
		/// </summary>
		private Color			backColor2 = Color.Empty;
		// Border color of the sample chart
		private Color			lineColor = Color.Empty;
		// Font color of the sample chart
		private Color			fontColor = Color.Empty;
		// Font of the sample chart
		private Font			font = null;

		//  Flags used with update
		private bool			backStyleChanged = false;
		/// <summary>
		/// Set by the font dialog and by the auto-size checkbox. It gates both the font block and
		/// the auto-fit block in ApplyChanges(object), so toggling auto-size alone also rewrites
		/// the font string.
		/// </summary>
		private bool			fontChanged = false;
		/// <summary>
		/// Raised only when the font colour picker returns OK; gates the font colour block of
		/// ApplyChanges(object).
		/// </summary>
		private bool			fontColorChanged = false;
		/// <summary>
		/// Raised by the line colour picker on OK, and by the border style and width controls when
		/// loadingData is false; gates the whole border block, so colour, width and style are
		/// written together.
		/// </summary>
		private bool			lineStyleChanged = false;

		// Used to indicate that data is loading
		private	bool			loadingData = false;

		#endregion 

		#region Controls
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox comboBoxBackHatching;
		private System.Windows.Forms.ComboBox comboBoxBackGradient;
		private System.Windows.Forms.NumericUpDown numericUpDownborderWidth;
		private System.Windows.Forms.ComboBox comboBoxBorderStyle;
		private System.Windows.Forms.Button buttonBackColor;
		private System.Windows.Forms.Label labelBackColor;
		private System.Windows.Forms.Button buttonBackColor2;
		private System.Windows.Forms.Label labelBackColor2;
		private System.Windows.Forms.Button buttonLineColor;
		private System.Windows.Forms.Label labelLineColor;
		private System.Windows.Forms.FontDialog fontDialog;
		private System.Windows.Forms.GroupBox groupBoxBorder;
		private System.Windows.Forms.GroupBox groupBoxBackground;
		private System.Windows.Forms.GroupBox groupBoxFont;
		private System.Windows.Forms.Button buttonFontColor;
		private System.Windows.Forms.Label labelFontColor;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button buttonFont;
		private System.Windows.Forms.CheckBox checkBoxFontAutoSize;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBoxSample;
		/// <summary>
		/// Preview chart. Its annotations named Line1 and Text1 are created in InitializeComponent
		/// and looked up by name in SetContext and the handlers, so renaming them there breaks
		/// those lookups.
		/// </summary>
		private Chart chartSample;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion
	

		#region Constructors

		/// <summary>
		/// Fills the three style lists with enum member names. The handlers and ApplyChanges turn
		/// the selected string back into the enum with Enum.Parse, or write it out as is, so every
		/// item must stay an exact enum name.
		/// </summary>
		public AppearanceProperties()
		{
			
			// Call designer generated code
			this.InitializeComponent();

			// Initialize gradient dropdown list
			this.comboBoxBackGradient.Items.Clear();
			// Gradient names listed here are parsed back by comboBoxBackGradient_DrawItem to pick
			// each swatch's brush.
			foreach(string name in Enum.GetNames(typeof(GradientType)))
			{
				this.comboBoxBackGradient.Items.Add(name);
			}

			// Initialize hatch dropdown list
			this.comboBoxBackHatching.Items.Clear();
			// The hatch list must contain "None", because
			// comboBoxBackGradient_SelectedIndexChanged selects that item by its string.
			foreach(string name in Enum.GetNames(typeof(ChartHatchStyle)))
			{
				this.comboBoxBackHatching.Items.Add(name);
			}

			// Initialize line style dropdown list
			this.comboBoxBorderStyle.Items.Clear();
			// Names from Enum.GetNames; SetContext selects one with Enum.GetName, so both sides
			// use the same spelling.
			foreach(string name in Enum.GetNames(typeof(ChartDashStyle)))
			{
				this.comboBoxBorderStyle.Items.Add(name);
			}		

			// Set default font
			this.font = new Font(ChartPicture.GetDefaultFontFamilyName(), 8);
		}

		#endregion


		#region Apply changes

		/// <summary>
		/// This functions applies dialog changes to the specified object.
		/// </summary>
		/// <param name="element">Object to apply changes to.</param>
		public void ApplyChanges(object element)
		{
			// Colours are converted with the invariant culture so the stored strings do not depend
			// on the user's locale.
			ColorConverter	colorConverter = new ColorConverter();
			string			stringValue;
			
			// Set elements BackColor or chart Back color
			if(this.backStyleChanged)
			{
				// Save BackColor
				stringValue = colorConverter.ConvertToString(null, System.Globalization.CultureInfo.InvariantCulture, this.backColor);
				// Property presence is tested by a non-null read. BackColor is preferred, and
				// Color is used only for objects without a BackColor, so one colour value lands on
				// whichever of the two the object has.
				if(SmartClientSerializerHelper.GetPropertyValue(element, Constants.TagBackColor) != null)
				{
					SmartClientSerializerHelper.SetPropertyValue(element, Constants.TagBackColor, stringValue);
				}
				else if(SmartClientSerializerHelper.GetPropertyValue(element, Constants.TagColor) != null)
				{
					SmartClientSerializerHelper.SetPropertyValue(element, Constants.TagColor, stringValue);
				}

				// Save BackColor2
				stringValue = colorConverter.ConvertToString(null, System.Globalization.CultureInfo.InvariantCulture, this.backColor2);
				// The gradient end colour is written only when backStyleChanged is set, together
				// with back colour, gradient and hatch, even if only one of them was edited.
				if(SmartClientSerializerHelper.GetPropertyValue(element, Constants.TagBackGradientEndColor) != null)
				{
					SmartClientSerializerHelper.SetPropertyValue(element, Constants.TagBackGradientEndColor, stringValue);
				}

				// Save gradient
				if(SmartClientSerializerHelper.GetPropertyValue(element, Constants.TagBackGradientType) != null)
				{
					// The selected list item is already an enum name, so it is stored without
					// conversion.
					SmartClientSerializerHelper.SetPropertyValue(element, Constants.TagBackGradientType, (string)this.comboBoxBackGradient.SelectedItem);
				}

				// Save hatch
				if(SmartClientSerializerHelper.GetPropertyValue(element, Constants.TagBackHatchStyle) != null)
				{
					// Gradient and hatch are both written. The selection handlers keep one of them
					// at "None" after a user change.
					SmartClientSerializerHelper.SetPropertyValue(element, Constants.TagBackHatchStyle, (string)this.comboBoxBackHatching.SelectedItem);
				}
			}

			// Set line style or border line style
			if(this.lineStyleChanged)
			{
				// Save LineColor
				stringValue = colorConverter.ConvertToString(null, System.Globalization.CultureInfo.InvariantCulture, this.lineColor);
				// Line-type series have no fill; their series Color is the line, so the border
				// colour goes to Color instead of BorderColor. This follows the same series types
				// and 3D area rule as SetContext's background check.
				if(SmartClientSerializerHelper.GetPropertyValue(element, Constants.TagColor) != null && element is Series)
				{
					// The ChartAreas.GetIndex check keeps the indexer from being used with an area
					// name the chart does not contain. Series that fail the type test, or sit in a
					// 3D area, fall through to the BorderColor, LineColor, DBorderColor chain.
					if((((Series)element).Type == SeriesChartType.Line || 
						((Series)element).Type == SeriesChartType.FastLine ||
						((Series)element).Type == SeriesChartType.PointAndFigure ||
						((Series)element).Type == SeriesChartType.Polar ||
						((Series)element).Type == SeriesChartType.Spline ||
						((Series)element).Type == SeriesChartType.StepLine ||
						((Series)element).Type == SeriesChartType.Stock) &&
						this.chart.ChartAreas.GetIndex(((Series)element).ChartArea) >= 0 &&
						!this.chart.ChartAreas[((Series)element).ChartArea].Area3DStyle.Enable3D)
					{
						// For example, a Spline series in a 2D area gets the border colour as its
						// series Color, matching the Color read in SetContext when the background
						// group is disabled.
						SmartClientSerializerHelper.SetPropertyValue(element, Constants.TagColor, stringValue);
					}
					else if(SmartClientSerializerHelper.GetPropertyValue(element, Constants.TagBorderColor) != null)
					{
						SmartClientSerializerHelper.SetPropertyValue(element, Constants.TagBorderColor, stringValue);
					}
					else if(SmartClientSerializerHelper.GetPropertyValue(element, Constants.TagLineColor) != null)
					{
						SmartClientSerializerHelper.SetPropertyValue(element, Constants.TagLineColor, stringValue);
					}
					else if(SmartClientSerializerHelper.GetPropertyValue(element, Constants.TagDBorderColor) != null)
					{
						SmartClientSerializerHelper.SetPropertyValue(element, Constants.TagDBorderColor, stringValue);
					}
				}
				else if(SmartClientSerializerHelper.GetPropertyValue(element, Constants.TagBorderColor) != null)
				{
					// Objects that are not series, or that have no Color, take the first of
					// BorderColor, LineColor or DBorderColor that reads non-null.
					SmartClientSerializerHelper.SetPropertyValue(element, Constants.TagBorderColor, stringValue);
				}
				else if(SmartClientSerializerHelper.GetPropertyValue(element, Constants.TagLineColor) != null)
				{
					SmartClientSerializerHelper.SetPropertyValue(element, Constants.TagLineColor, stringValue);
				}
				else if(SmartClientSerializerHelper.GetPropertyValue(element, Constants.TagDBorderColor) != null)
				{
					SmartClientSerializerHelper.SetPropertyValue(element, Constants.TagDBorderColor, stringValue);
				}

				// Save LineWidth
				stringValue = ((int)this.numericUpDownborderWidth.Value).ToString(System.Globalization.CultureInfo.InvariantCulture);
				// The up-down value is truncated to an int before formatting, so a value of 3 is
				// written as "3".
				if(SmartClientSerializerHelper.GetPropertyValue(element, Constants.TagBorderWidth) != null)
				{
					SmartClientSerializerHelper.SetPropertyValue(element, Constants.TagBorderWidth, stringValue);
				}
				else if(SmartClientSerializerHelper.GetPropertyValue(element, Constants.TagLineWidth) != null)
				{
					SmartClientSerializerHelper.SetPropertyValue(element, Constants.TagLineWidth, stringValue);
				}
				else if(SmartClientSerializerHelper.GetPropertyValue(element, Constants.TagDBorderWidth) != null)
				{
					SmartClientSerializerHelper.SetPropertyValue(element, Constants.TagDBorderWidth, stringValue);
				}

				// Save LineStyle
				if(SmartClientSerializerHelper.GetPropertyValue(element, Constants.TagDBorderType) != null)
				{
					// The style chain tries DBorderType first, then BorderDashStyle, then
					// LineDashStyle. This is the same order SetContext reads them in, so the value
					// goes back to the property it came from.
					SmartClientSerializerHelper.SetPropertyValue(element, Constants.TagDBorderType, (string)this.comboBoxBorderStyle.SelectedItem);
				}
				else if(SmartClientSerializerHelper.GetPropertyValue(element, Constants.TagBorderDashStyle) != null)
				{
					SmartClientSerializerHelper.SetPropertyValue(element, Constants.TagBorderDashStyle, (string)this.comboBoxBorderStyle.SelectedItem);
				}
				else if(SmartClientSerializerHelper.GetPropertyValue(element, Constants.TagLineDashStyle) != null)
				{
					SmartClientSerializerHelper.SetPropertyValue(element, Constants.TagLineDashStyle, (string)this.comboBoxBorderStyle.SelectedItem);
				}
			}
		
			// Save font color
			if(this.fontColorChanged)
			{
				// Get store for the font color;
				object store = element;
				// Axes keep their font and font colour on LabelStyle rather than on the axis
				// itself.
				if(element is Axis)
				{
					store = ((Axis)element).LabelStyle;
				}

				// Set font color property
				stringValue = colorConverter.ConvertToString(null, System.Globalization.CultureInfo.InvariantCulture, this.fontColor);
				// FontColor is preferred, then ForeColor, then Color, tested on the store object.
				if(SmartClientSerializerHelper.GetPropertyValue(store, Constants.TagFontColor) != null)
				{
					SmartClientSerializerHelper.SetPropertyValue(store, Constants.TagFontColor, stringValue);
				}
				else if(SmartClientSerializerHelper.GetPropertyValue(store, Constants.TagForeColor) != null)
				{
					SmartClientSerializerHelper.SetPropertyValue(store, Constants.TagForeColor, stringValue);
				}
				else if(SmartClientSerializerHelper.GetPropertyValue(store, Constants.TagColor) != null)
				{
					SmartClientSerializerHelper.SetPropertyValue(store, Constants.TagColor, stringValue);
				}
			}

			// Save font
			if(this.fontChanged)
			{
				// Fonts are serialized through FontConverter with the invariant culture, the same
				// way colours are handled above.
				FontConverter	fontConverter = new FontConverter();
				// Get store for the font
				object store = element;
				if(element is Axis)
				{
					store = ((Axis)element).LabelStyle;
				}

				// Set font property
				stringValue = fontConverter.ConvertToString(null, System.Globalization.CultureInfo.InvariantCulture, this.font);
				// Font is preferred over LabelFont; only the first property found is written.
				if(SmartClientSerializerHelper.GetPropertyValue(store, Constants.TagFont) != null)
				{
					SmartClientSerializerHelper.SetPropertyValue(store, Constants.TagFont, stringValue);
				}
				else if(SmartClientSerializerHelper.GetPropertyValue(store, Constants.TagLabelFont) != null)
				{
					SmartClientSerializerHelper.SetPropertyValue(store, Constants.TagLabelFont, stringValue);
				}

			}

			// Save auto font size
			if(this.fontChanged)
			{
				// The auto-fit flag is written as the literal strings "True" or "False" and is set
				// on the element itself, not on an axis LabelStyle.
				string val = (this.checkBoxFontAutoSize.Checked) ? "True" : "False";
				
				// Set IsFontAutoFit property
				if(SmartClientSerializerHelper.GetPropertyValue(element, Constants.TagIsFontAutoFit) != null)
				{
					// IsFontAutoFit takes priority over IsValueFontAutoFit.
					SmartClientSerializerHelper.SetPropertyValue(element, Constants.TagIsFontAutoFit, val);
				}
				else if(SmartClientSerializerHelper.GetPropertyValue(element, Constants.TagIsValueFontAutoFit) != null)
				{
					SmartClientSerializerHelper.SetPropertyValue(element, Constants.TagIsValueFontAutoFit, val);
				}
				
			}

		}

		/// <summary>
		/// Applies dialog changes to all supported objects being edited.
		/// </summary>
		public void ApplyChanges()
		{
			// Each context object gets the same edited values. Unsupported types are skipped
			// silently, and null entries are redirected to the chart.
			foreach(object obj in this.context)
			{
				// Use chart when null reference is specified
				if(obj == null)
				{
					this.ApplyChanges(this.chart);
				}
				else if(obj is Chart || 
					obj is ChartArea || 
					obj is Series || 
					obj is Title || 
					obj is Annotation || 
					obj is Axis || 
					obj is Grid ||
					obj is Legend)
				{
					this.ApplyChanges(obj);
				}
			}

			// Reset update flags
			this.backStyleChanged = false;
			// Flags are cleared only after every object has been updated, so all objects receive
			// the same set of changed groups.
			this.fontChanged = false;
			this.fontColorChanged = false;
			this.lineStyleChanged = false;
		}
		#endregion

		#region Control Handling

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are disposed here; the base class handles the control tree.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// This function is called when properties form selects this property page.
		/// </summary>
		/// <param name="parentForm">Parent property form.</param>
		public void PropertiesSelected(PropertyDialogForm parentForm)
		{
		}

		/// <summary>
		/// Checks if specified context object is supported by the properties dialog 
		/// page.
		/// </summary>
		/// <param name="chart">Chart dialog is coonected with.</param>
		/// <param name="context">Array of objects being edited.</param>
		/// <returns>True if the type of the objects are supported by the page.</returns>
		public static bool IsContextSupported(Chart chart, object[] context)
		{
			// Returns true as soon as one entry is supported, so a mixed array is accepted; an
			// empty array returns false. A null entry counts as the chart.
			foreach(object obj in context)
			{
				if(obj == null || 
					obj is Chart || 
					obj is ChartArea || 
					obj is Series || 
					obj is Title || 
					obj is Annotation || 
					obj is Axis || 
					obj is Grid ||
					obj is Legend)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Sets the page context.
		/// </summary>
		/// <param name="parentForm">Parent property form.</param>
		/// <param name="chart">Chart this dialog a re connected with.</param>
		/// <param name="context">Array of objects being edited.</param>
		public void SetContext(PropertyDialogForm parentForm, Chart chart, object[] context)
		{
			// Save chart and context
			this.chart = chart;
			// The context array is kept so that ApplyChanges can later walk every edited object,
			// while only the first supported one is shown in the controls.
			this.context = context;
			

			// Find first object that uses the context
			object selectedObject = null;
			// The loop stops at the first null or supported entry. If none is found,
			// selectedObject stays null and none of the type checks below match.
			foreach(object obj in context)
			{
				// Use chart when null reference is specified
				if(obj == null)
				{
					selectedObject = chart;
					break;
				}

				// Use first object that uses the context
				if(obj is Chart || 
					obj is ChartArea || 
					obj is Series || 
					obj is Title || 
					obj is Annotation || 
					obj is Axis || 
					obj is Grid ||
					obj is Legend)
				{	
					selectedObject = obj;
					break;
				}
			}
		
			// Check if background can be edited
			bool enableBackGroundControls = true;
			// Axis and Grid have no background to edit, so the background group is disabled for
			// them.
			if(selectedObject is Axis || selectedObject is Grid)
			{
				enableBackGroundControls = false;
			}
			else if(selectedObject is Series)
			{	// Line series in a 2D chart area have no background to edit
				Series series = (Series)selectedObject;
				// The same seven line-like series types are tested in ApplyChanges when it decides
				// where to write the border colour.
				if(series.Type == SeriesChartType.FastLine ||
					series.Type == SeriesChartType.Line ||
					series.Type == SeriesChartType.PointAndFigure ||
					series.Type == SeriesChartType.Polar ||
					series.Type == SeriesChartType.Spline ||
					series.Type == SeriesChartType.StepLine ||
					series.Type == SeriesChartType.Stock)
				{
					// The area lookup is guarded so the indexer is used only with an area name the
					// chart contains.
					if(chart.ChartAreas.GetIndex(series.ChartArea) >= 0)
					{
						if(!chart.ChartAreas[series.ChartArea].Area3DStyle.Enable3D)
						{
							enableBackGroundControls = false;
						}
					}
				}
			}

			// Check if border can be edited
			bool enableBorderControls = true;

			// Check if font controls can be edited
			bool enableFontControls = true;
			// Auto-fit is tracked apart from the font group because some objects have a font but
			// no auto-fit property.
			bool enableFontAutofit = true;
			if(selectedObject is Chart || 
				selectedObject is Grid ||
				selectedObject is ChartArea )
			{
				// Chart, Grid and ChartArea get no font editing; Axis keeps it through its
				// LabelStyle.
				enableFontControls = false;
			}
			else if(selectedObject is Series || 
				selectedObject is Title ||
				selectedObject is Annotation)
			{
				// Series, Title and Annotation keep the font controls but lose the auto-size
				// checkbox.
				enableFontAutofit = false;
			}

			// Enable / Disable background controls
			this.groupBoxBackground.Enabled = enableBackGroundControls;
			// The border group is never disabled; enableBorderControls stays true.
			this.groupBoxBorder.Enabled = enableBorderControls;
			this.groupBoxFont.Enabled = enableFontControls;
			this.checkBoxFontAutoSize.Enabled = enableFontAutofit;
	
			//************************************************************
			//** Initialize sample chart
			//************************************************************
			this.chartSample.Annotations["Line1"].Visible = !enableBackGroundControls && enableBorderControls;
			// The sample text is shown only when fonts can be edited. The sample line is shown
			// only when the background is disabled, because then the border is drawn on Line1
			// instead of on the chart border.
			this.chartSample.Annotations["Text1"].Visible = enableFontControls;

			// Setting SelectedItem or Value below raises the change handlers. While this flag is
			// true they refresh the sample without raising change flags, and the gradient and
			// hatch handlers do not reset each other to "None".
			this.loadingData = true;


			//************************************************************
			//** Get current background settings
			//************************************************************
			if(enableBackGroundControls)
			{
				// Get back color
				if(SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagBackColor) != null)
				{
					// The read value is cast straight to Color, so the property must hold a Color.
					this.backColor = (Color)SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagBackColor);
				}
				else if(SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagColor) != null)
				{
					this.backColor = (Color)SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagColor);
				}

				// Get back color 2
				if(SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagBackGradientEndColor) != null)
				{
					this.backColor2 = (Color)SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagBackGradientEndColor);
				}

				// Show colors in the controls
				this.labelBackColor.BackColor = this.backColor;
				this.labelBackColor2.BackColor = this.backColor2;
			
				// Get gradient
				if(SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagBackGradientType) != null)
				{
					GradientType gradient = (GradientType)SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagBackGradientType);
					// Selecting the gradient item also fires
					// comboBoxBackGradient_SelectedIndexChanged, which reparses the name and sets
					// the sample's gradient again.
					this.comboBoxBackGradient.SelectedItem = Enum.GetName(typeof(GradientType), gradient);
					this.chartSample.BackGradientType = gradient;
				}

				// Get hatch
				if(SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagBackHatchStyle) != null)
				{
					ChartHatchStyle hatch = (ChartHatchStyle)SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagBackHatchStyle);
					this.comboBoxBackHatching.SelectedItem = Enum.GetName(typeof(ChartHatchStyle), hatch);
					this.chartSample.BackHatchStyle = hatch;
				}
				// If the object had no colour property, the field keeps its previous value, which
				// starts out as Color.Empty.
				this.chartSample.BackColor = this.backColor;
				this.chartSample.BackGradientEndColor = this.backColor2;
			}

			//************************************************************
			//** Get border style
			//************************************************************
			if(enableBorderControls)
			{
				// Get border color
				if(!enableBackGroundControls && SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagColor) != null)
				{
					// With the background disabled, for example an Axis or a 2D line series, Color
					// is taken as the line colour first. This mirrors the series branch in
					// ApplyChanges.
					this.lineColor = (Color)SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagColor);
				}
				else if(SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagBorderColor) != null)
				{
					this.lineColor = (Color)SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagBorderColor);
				}
				else if(SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagLineColor) != null)
				{
					this.lineColor = (Color)SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagLineColor);
				}
				else if(SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagDBorderColor) != null)
				{
					this.lineColor = (Color)SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagDBorderColor);
				}

				// The colour swatch is a label whose BackColor shows the current value.
				this.labelLineColor.BackColor = this.lineColor;
			
				// Get border width
				if(SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagBorderWidth) != null)
				{
					// NumericUpDown throws ArgumentOutOfRangeException if the stored width lies
					// outside the control's Minimum to Maximum range.
					this.numericUpDownborderWidth.Value = (int)SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagBorderWidth);
				}
				else if(SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagLineWidth) != null)
				{
					this.numericUpDownborderWidth.Value = (int)SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagLineWidth);
				}
				else if(SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagDBorderWidth) != null)
				{
					this.numericUpDownborderWidth.Value = (int)SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagDBorderWidth);
				}
				
				// Get border style
				ChartDashStyle	borderStyle = ChartDashStyle.NotSet;
				if(SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagDBorderType) != null)
				{
					borderStyle = (ChartDashStyle)SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagDBorderType);
				}
				else if(SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagBorderDashStyle) != null)
				{
					borderStyle = (ChartDashStyle)SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagBorderDashStyle);
				}
				else if(SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagLineDashStyle) != null)
				{
					borderStyle = (ChartDashStyle)SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagLineDashStyle);
				}
				// If none of the three style properties exists, NotSet is selected.
				this.comboBoxBorderStyle.SelectedItem = Enum.GetName(typeof(ChartDashStyle), borderStyle);
				// An object with a background previews its border as the sample chart's border;
				// otherwise the Line1 annotation shows it.
				if(enableBackGroundControls)
				{
					
					this.chartSample.BorderLineColor = this.lineColor;
					this.chartSample.BorderLineWidth = (int)this.numericUpDownborderWidth.Value;
					this.chartSample.BorderLineStyle = borderStyle;
				}
				else
				{
					this.chartSample.Annotations["Line1"].LineColor = this.lineColor;
					this.chartSample.Annotations["Line1"].LineWidth = (int)this.numericUpDownborderWidth.Value;
					this.chartSample.Annotations["Line1"].LineStyle = borderStyle;
				}
			
			}		

			//************************************************************
			//** Get font controls
			//************************************************************
			if(enableFontControls)
			{
				// Select font store
				object store = selectedObject;
				// The font store follows the same Axis to LabelStyle rule as ApplyChanges.
				if(selectedObject is Axis)
				{
					// Get store for the font color and font
					store = ((Axis)selectedObject).LabelStyle;
				}

				// Get fontcolor
				if(SmartClientSerializerHelper.GetPropertyValue(store, Constants.TagFontColor) != null)
				{
					// Font colour is read from FontColor, then Color, then ForeColor on the store.
					this.fontColor = (Color)SmartClientSerializerHelper.GetPropertyValue(store, Constants.TagFontColor);
				}
				else if(SmartClientSerializerHelper.GetPropertyValue(store, Constants.TagColor) != null)
				{
					this.fontColor = (Color)SmartClientSerializerHelper.GetPropertyValue(store, Constants.TagColor);
				}
				else if(SmartClientSerializerHelper.GetPropertyValue(store, Constants.TagForeColor) != null)
				{
					this.fontColor = (Color)SmartClientSerializerHelper.GetPropertyValue(store, Constants.TagForeColor);
				}
				// The swatch shows whatever colour was found, or the previous field value if none
				// was.
				this.labelFontColor.BackColor = this.fontColor;
			
				// Get font
				if(SmartClientSerializerHelper.GetPropertyValue(store, Constants.TagFont) != null)
				{
					// If the store has neither Font nor LabelFont, the previous font is kept; at
					// first this is the default font made in the constructor.
					this.font = (Font)SmartClientSerializerHelper.GetPropertyValue(store, Constants.TagFont);
				}
				else if(SmartClientSerializerHelper.GetPropertyValue(store, Constants.TagLabelFont) != null)
				{
					this.font = (Font)SmartClientSerializerHelper.GetPropertyValue(store, Constants.TagLabelFont);
				}

				// Get auto font value
				if(enableFontAutofit)
				{
					// Auto-fit is read from the selected object itself, not from the axis
					// LabelStyle store.
					if(SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagIsFontAutoFit) != null)
					{
						this.checkBoxFontAutoSize.Checked = (bool)SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagIsFontAutoFit);
					}
					else if(SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagIsValueFontAutoFit) != null)
					{
						this.checkBoxFontAutoSize.Checked = (bool)SmartClientSerializerHelper.GetPropertyValue(selectedObject, Constants.TagIsValueFontAutoFit);
					}
				}
					
				// The sample text shows the current font colour and font.
				this.chartSample.Annotations["Text1"].TextColor = this.fontColor;
				this.chartSample.Annotations["Text1"].TextFont = this.font;
				
			}
			
			// Change location of the sample objects when both line and text are shown
			if( this.chartSample.Annotations["Line1"].Visible &&
				this.chartSample.Annotations["Text1"].Visible)
			{
				// When both samples are visible, the line moves from Y 50 to 75 and the text
				// height drops from 90 to 40. The text then spans 5 to 45 and sits above the line.
				this.chartSample.Annotations["Line1"].Y = 75;
				this.chartSample.Annotations["Text1"].Height = 40;
			}
			
			// From here on, control changes count as user edits.
			this.loadingData = false;
		}

		#endregion
		
		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppearanceProperties));
            LineAnnotation annotation1 = new LineAnnotation();
            TextAnnotation annotation2 = new TextAnnotation();
            Legend legend1 = new Legend();
            this.groupBoxBackground = new System.Windows.Forms.GroupBox();
            this.buttonBackColor2 = new System.Windows.Forms.Button();
            this.labelBackColor2 = new System.Windows.Forms.Label();
            this.buttonBackColor = new System.Windows.Forms.Button();
            this.comboBoxBackHatching = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxBackGradient = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelBackColor = new System.Windows.Forms.Label();
            this.groupBoxBorder = new System.Windows.Forms.GroupBox();
            this.buttonLineColor = new System.Windows.Forms.Button();
            this.labelLineColor = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownborderWidth = new System.Windows.Forms.NumericUpDown();
            this.comboBoxBorderStyle = new System.Windows.Forms.ComboBox();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.groupBoxFont = new System.Windows.Forms.GroupBox();
            this.buttonFontColor = new System.Windows.Forms.Button();
            this.labelFontColor = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonFont = new System.Windows.Forms.Button();
            this.checkBoxFontAutoSize = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBoxSample = new System.Windows.Forms.GroupBox();
            this.chartSample = new Chart();
            this.groupBoxBackground.SuspendLayout();
            this.groupBoxBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownborderWidth)).BeginInit();
            this.groupBoxFont.SuspendLayout();
            this.groupBoxSample.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartSample)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxBackground
            // 
            resources.ApplyResources(this.groupBoxBackground, "groupBoxBackground");
            this.groupBoxBackground.Controls.Add(this.buttonBackColor2);
            this.groupBoxBackground.Controls.Add(this.labelBackColor2);
            this.groupBoxBackground.Controls.Add(this.buttonBackColor);
            this.groupBoxBackground.Controls.Add(this.comboBoxBackHatching);
            this.groupBoxBackground.Controls.Add(this.label9);
            this.groupBoxBackground.Controls.Add(this.comboBoxBackGradient);
            this.groupBoxBackground.Controls.Add(this.label8);
            this.groupBoxBackground.Controls.Add(this.label7);
            this.groupBoxBackground.Controls.Add(this.label6);
            this.groupBoxBackground.Controls.Add(this.labelBackColor);
            this.groupBoxBackground.Name = "groupBoxBackground";
            this.groupBoxBackground.TabStop = false;
            // 
            // buttonBackColor2
            // 
            resources.ApplyResources(this.buttonBackColor2, "buttonBackColor2");
            this.buttonBackColor2.Name = "buttonBackColor2";
            this.buttonBackColor2.Click += new System.EventHandler(this.buttonBackColor2_Click);
            // 
            // labelBackColor2
            // 
            this.labelBackColor2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.labelBackColor2, "labelBackColor2");
            this.labelBackColor2.Name = "labelBackColor2";
            // 
            // buttonBackColor
            // 
            resources.ApplyResources(this.buttonBackColor, "buttonBackColor");
            this.buttonBackColor.Name = "buttonBackColor";
            this.buttonBackColor.Click += new System.EventHandler(this.buttonBackColor_Click_1);
            // 
            // comboBoxBackHatching
            // 
            resources.ApplyResources(this.comboBoxBackHatching, "comboBoxBackHatching");
            this.comboBoxBackHatching.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxBackHatching.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBackHatching.Name = "comboBoxBackHatching";
            this.comboBoxBackHatching.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.comboBoxBackHatching_MeasureItem);
            this.comboBoxBackHatching.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxBackHatching_DrawItem);
            this.comboBoxBackHatching.SelectedIndexChanged += new System.EventHandler(this.comboBoxBackHatching_SelectedIndexChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // comboBoxBackGradient
            // 
            resources.ApplyResources(this.comboBoxBackGradient, "comboBoxBackGradient");
            this.comboBoxBackGradient.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxBackGradient.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBackGradient.Name = "comboBoxBackGradient";
            this.comboBoxBackGradient.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.comboBoxBackGradient_MeasureItem);
            this.comboBoxBackGradient.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxBackGradient_DrawItem);
            this.comboBoxBackGradient.SelectedIndexChanged += new System.EventHandler(this.comboBoxBackGradient_SelectedIndexChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // labelBackColor
            // 
            this.labelBackColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.labelBackColor, "labelBackColor");
            this.labelBackColor.Name = "labelBackColor";
            // 
            // groupBoxBorder
            // 
            resources.ApplyResources(this.groupBoxBorder, "groupBoxBorder");
            this.groupBoxBorder.Controls.Add(this.buttonLineColor);
            this.groupBoxBorder.Controls.Add(this.labelLineColor);
            this.groupBoxBorder.Controls.Add(this.label3);
            this.groupBoxBorder.Controls.Add(this.label2);
            this.groupBoxBorder.Controls.Add(this.label1);
            this.groupBoxBorder.Controls.Add(this.numericUpDownborderWidth);
            this.groupBoxBorder.Controls.Add(this.comboBoxBorderStyle);
            this.groupBoxBorder.Name = "groupBoxBorder";
            this.groupBoxBorder.TabStop = false;
            // 
            // buttonLineColor
            // 
            resources.ApplyResources(this.buttonLineColor, "buttonLineColor");
            this.buttonLineColor.Name = "buttonLineColor";
            this.buttonLineColor.Click += new System.EventHandler(this.buttonLineColor_Click);
            // 
            // labelLineColor
            // 
            this.labelLineColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.labelLineColor, "labelLineColor");
            this.labelLineColor.Name = "labelLineColor";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // numericUpDownborderWidth
            // 
            resources.ApplyResources(this.numericUpDownborderWidth, "numericUpDownborderWidth");
            this.numericUpDownborderWidth.Name = "numericUpDownborderWidth";
            this.numericUpDownborderWidth.ValueChanged += new System.EventHandler(this.numericUpDownborderWidth_ValueChanged);
            this.numericUpDownborderWidth.TextChanged += new System.EventHandler(this.numericUpDownborderWidth_TextChanged);
            this.numericUpDownborderWidth.Leave += new System.EventHandler(this.numericUpDownborderWidth_Leave);
            // 
            // comboBoxBorderStyle
            // 
            resources.ApplyResources(this.comboBoxBorderStyle, "comboBoxBorderStyle");
            this.comboBoxBorderStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBorderStyle.Name = "comboBoxBorderStyle";
            this.comboBoxBorderStyle.SelectedIndexChanged += new System.EventHandler(this.comboBoxBorderStyle_SelectedIndexChanged);
            // 
            // groupBoxFont
            // 
            resources.ApplyResources(this.groupBoxFont, "groupBoxFont");
            this.groupBoxFont.Controls.Add(this.buttonFontColor);
            this.groupBoxFont.Controls.Add(this.labelFontColor);
            this.groupBoxFont.Controls.Add(this.label5);
            this.groupBoxFont.Controls.Add(this.buttonFont);
            this.groupBoxFont.Controls.Add(this.checkBoxFontAutoSize);
            this.groupBoxFont.Controls.Add(this.label4);
            this.groupBoxFont.Name = "groupBoxFont";
            this.groupBoxFont.TabStop = false;
            // 
            // buttonFontColor
            // 
            resources.ApplyResources(this.buttonFontColor, "buttonFontColor");
            this.buttonFontColor.Name = "buttonFontColor";
            this.buttonFontColor.Click += new System.EventHandler(this.buttonFontColor_Click);
            // 
            // labelFontColor
            // 
            this.labelFontColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.labelFontColor, "labelFontColor");
            this.labelFontColor.Name = "labelFontColor";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // buttonFont
            // 
            resources.ApplyResources(this.buttonFont, "buttonFont");
            this.buttonFont.Name = "buttonFont";
            this.buttonFont.Click += new System.EventHandler(this.buttonFont_Click);
            // 
            // checkBoxFontAutoSize
            // 
            resources.ApplyResources(this.checkBoxFontAutoSize, "checkBoxFontAutoSize");
            this.checkBoxFontAutoSize.Name = "checkBoxFontAutoSize";
            this.checkBoxFontAutoSize.CheckedChanged += new System.EventHandler(this.checkBoxFontAutoSize_CheckedChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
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
            this.chartSample.BackColor = System.Drawing.SystemColors.Control;
            this.chartSample.Palette = ChartColorPalette.Pastel;
            annotation1.AllowMoving = false;
            annotation1.AllowResizing = false;
            annotation1.AllowSelecting = false;
            annotation1.AllowTextEditing = false;
            annotation1.Height = 0D;
            annotation1.Name = "Line1";
            annotation1.Width = 100D;
            annotation1.X = ((double)(0));
            annotation1.Y = ((double)(50));
            annotation2.AllowMoving = false;
            annotation2.AllowResizing = false;
            annotation2.AllowSelecting = false;
            annotation2.AllowTextEditing = false;
            annotation2.Height = 90D;
            annotation2.Name = "Text1";
            annotation2.Text = "Text1";
            annotation2.Width = 90D;
            annotation2.X = ((double)(5));
            annotation2.Y = ((double)(5));
            this.chartSample.Annotations.Add(annotation1);
            this.chartSample.Annotations.Add(annotation2);
            resources.ApplyResources(this.chartSample, "chartSample");
            legend1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            legend1.Enabled = false;
            legend1.Name = "Default";
            this.chartSample.Legends.Add(legend1);
            this.chartSample.Name = "chartSample";
            // 
            // AppearanceProperties
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBoxFont);
            this.Controls.Add(this.groupBoxBorder);
            this.Controls.Add(this.groupBoxBackground);
            this.Controls.Add(this.groupBoxSample);
            this.Name = "AppearanceProperties";
            this.groupBoxBackground.ResumeLayout(false);
            this.groupBoxBorder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownborderWidth)).EndInit();
            this.groupBoxFont.ResumeLayout(false);
            this.groupBoxSample.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartSample)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Owner-draw handler for the gradient list. Each item gets a 20-pixel-wide swatch inset by
		/// 2 pixels, followed by its name. With an item 18 pixels high at X 0, the swatch is 20 by
		/// 14 at (2, 2) and the text starts at X 25.
		/// </summary>
		private void comboBoxBackGradient_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			// Call default handler
			e.DrawBackground();

			// Draw items
			if(e.Index >= 0)
			{
			
				// Draw gradient
				Rectangle rect = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 20, e.Bounds.Height - 4);
				// The item string is parsed back into the enum, so the list must hold only
				// GradientType names.
				GradientType	gradient = (GradientType)Enum.Parse(typeof(GradientType), (string)this.comboBoxBackGradient.Items[e.Index]);
				Brush brush = null;
				if(gradient != GradientType.None)
				{
					// Uses the saved chart's internal graphics helper, so SetContext must have set
					// this.chart before the list paints. The brush spans the whole item bounds,
					// and the swatch shows its left part.
					brush = this.chart.chartPicture.common.graph.GetGradientBrush( 
						e.Bounds, 
						this.backColor, 
						this.backColor2, 
						gradient );
				}
				else
				{
					// The "None" entry shows a plain fill of the first background colour.
					brush = new SolidBrush(this.backColor);
				}
				e.Graphics.FillRectangle(brush, rect);
				e.Graphics.DrawRectangle(Pens.Black, rect);
				// The swatch brush is disposed right after use, because a new one is built for
				// each item.
				brush.Dispose();

				// Draw item name
				Rectangle textRect = new Rectangle(e.Bounds.X + 25, e.Bounds.Y, e.Bounds.Width - 22, e.Bounds.Height);
				// The text is drawn in the item's fore colour, so selected items follow the
				// highlight colours set by DrawBackground.
				e.Graphics.DrawString(
					this.comboBoxBackGradient.Items[e.Index].ToString(),
					this.comboBoxBackGradient.Font,
					new SolidBrush(e.ForeColor),
					textRect);
			}

			// Dray focus 
			e.DrawFocusRectangle();
		}

		/// <summary>
		/// Raises the item height to at least the height of one "W" in the list font, so names are
		/// not clipped.
		/// </summary>
		private void comboBoxBackGradient_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			SizeF textSize = e.Graphics.MeasureString("W", this.comboBoxBackGradient.Font);
			e.ItemHeight = (int)Math.Max(e.ItemHeight, textSize.Height);		
		}

		/// <summary>
		/// Owner-draw handler for the hatch list, with the same layout as the gradient list but
		/// hatch swatches.
		/// </summary>
		private void comboBoxBackHatching_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			// Call default handler
			e.DrawBackground();

			// Draw items
			if(e.Index >= 0)
			{
			
				// Draw hatch
				Rectangle rect = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 20, e.Bounds.Height - 4);
				// Each item string is parsed into ChartHatchStyle, so the list must hold only
				// those names.
				ChartHatchStyle	hatchStyle = (ChartHatchStyle)Enum.Parse(typeof(ChartHatchStyle), (string)this.comboBoxBackHatching.Items[e.Index]);
				Brush brush = null;
				if(hatchStyle != ChartHatchStyle.None)
				{
					// The hatch swatch is built from the two current background colours through
					// the saved chart's graphics helper.
					brush = this.chart.chartPicture.common.graph.GetHatchBrush( 
						hatchStyle, 
						this.backColor, 
						this.backColor2);
				}
				else
				{
					brush = new SolidBrush(this.backColor);
				}
				e.Graphics.FillRectangle(brush, rect);
				e.Graphics.DrawRectangle(Pens.Black, rect);
				brush.Dispose();

				// Draw item name
				Rectangle textRect = new Rectangle(e.Bounds.X + 25, e.Bounds.Y, e.Bounds.Width - 22, e.Bounds.Height);
				e.Graphics.DrawString(
					this.comboBoxBackHatching.Items[e.Index].ToString(),
					this.comboBoxBackHatching.Font,
					new SolidBrush(e.ForeColor),
					textRect);
			}

			// Dray focus 
			e.DrawFocusRectangle();
		}

		private void comboBoxBackHatching_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			SizeF textSize = e.Graphics.MeasureString("W", this.comboBoxBackHatching.Font);
			e.ItemHeight = (int)Math.Max(e.ItemHeight, textSize.Height);		
		}

		/// <summary>
		/// The colour picker is owned by this control's grandparent. The sample is refreshed on
		/// every close, and after Cancel it simply gets the unchanged colour again.
		/// </summary>
		private void buttonBackColor2_Click(object sender, System.EventArgs e)
		{
			// Display color selection dialog
			TranslucentColorPicker	colorDialog = new TranslucentColorPicker();
			colorDialog.color = this.backColor2;
			if(colorDialog.ShowDialog(this.Parent.Parent) == DialogResult.OK)
			{
				this.labelBackColor2.BackColor = colorDialog.color;
				this.backColor2 = colorDialog.color;
				// Any change to a background colour marks the whole background group for writing.
				this.backStyleChanged = true;
			}

			this.chartSample.BackGradientEndColor = this.backColor2;
		}

		private void buttonLineColor_Click(object sender, System.EventArgs e)
		{
			// Display color selection dialog
			TranslucentColorPicker	colorDialog = new TranslucentColorPicker();
			colorDialog.color = this.lineColor;
			if(colorDialog.ShowDialog(this.Parent.Parent) == DialogResult.OK)
			{
				this.labelLineColor.BackColor = colorDialog.color;
				this.lineColor = colorDialog.color;
				this.lineStyleChanged = true;
			}
			// The enabled state of the background group tells where the border preview lives, as
			// decided in SetContext.
			if(this.groupBoxBackground.Enabled)
			{
				this.chartSample.BorderLineColor = this.lineColor;
			}
			else
			{
				this.chartSample.Annotations["Line1"].LineColor = this.lineColor;
			}
		}

		private void buttonFontColor_Click(object sender, System.EventArgs e)
		{
			// Display color selection dialog
			TranslucentColorPicker	colorDialog = new TranslucentColorPicker();
			colorDialog.color = this.fontColor;
			if(colorDialog.ShowDialog(this.Parent.Parent) == DialogResult.OK)
			{
				this.labelFontColor.BackColor = colorDialog.color;
				this.fontColor = colorDialog.color;
				this.fontColorChanged = true;
			}

			this.chartSample.Annotations["Text1"].TextColor = this.fontColor;
		}

		private void buttonFont_Click(object sender, System.EventArgs e)
		{
			// Displaf font dialog
			this.fontDialog.Font = this.font;
			// Only OK replaces the font; Cancel keeps the old one and leaves fontChanged as it
			// was.
			if(this.fontDialog.ShowDialog(this.Parent.Parent) == DialogResult.OK)
			{
				this.font = this.fontDialog.Font;
				this.fontChanged = true;
			}
			
			this.chartSample.Annotations["Text1"].TextFont = this.font;
		}

		private void buttonBackColor_Click_1(object sender, System.EventArgs e)
		{
			// Display color selection dialog
			TranslucentColorPicker	colorDialog = new TranslucentColorPicker();
			colorDialog.color = this.backColor;
			if(colorDialog.ShowDialog(this.Parent.Parent) == DialogResult.OK)
			{
				this.labelBackColor.BackColor = colorDialog.color;
				this.backColor = colorDialog.color;
				this.backStyleChanged = true;
			}

			this.chartSample.BackColor = this.backColor;
		}

		/// <summary>
		/// Gradient and hatch exclude each other. A user pick here sets the hatch list to "None",
		/// with loadingData raised so the hatch handler does not reset the gradient in turn.
		/// </summary>
		private void comboBoxBackGradient_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Change back color style and de-select Hatch 
			if(!this.loadingData)
			{
				this.backStyleChanged = true;
				this.loadingData = true;
				// This fires comboBoxBackHatching_SelectedIndexChanged at once, which still sets
				// the sample's hatch to None.
				this.comboBoxBackHatching.SelectedItem = "None";
				this.loadingData = false;
				
			}

			// Change gradient
			if(this.comboBoxBackGradient.SelectedItem != null)
			{
				// The sample chart gets the parsed gradient whether the change came from the user
				// or from SetContext.
				this.chartSample.BackGradientType = (GradientType)Enum.Parse(
					typeof(GradientType), 
					(string)this.comboBoxBackGradient.SelectedItem);
			}

		}

		/// <summary>
		/// Mirror of the gradient handler: a user pick here resets the gradient list to "None".
		/// </summary>
		private void comboBoxBackHatching_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Change back color style and de-select gradient
			if(!this.loadingData)
			{
				this.backStyleChanged = true;
				this.loadingData = true;
				this.comboBoxBackGradient.SelectedItem = "None";
				this.loadingData = false;
			}

			// Change hatch
			if(this.comboBoxBackHatching.SelectedItem != null)
			{
				this.chartSample.BackHatchStyle = (ChartHatchStyle)Enum.Parse(
					typeof(ChartHatchStyle), 
					(string)this.comboBoxBackHatching.SelectedItem);
			}
		}

		/// <summary>
		/// A user selection marks the border group as changed, and the sample is updated in both
		/// cases.
		/// </summary>
		private void comboBoxBorderStyle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!this.loadingData)
			{
				this.lineStyleChanged = true;
			}

			if(this.groupBoxBackground.Enabled)
			{
				// SelectedItem is assumed to be set here; Enum.Parse needs a valid ChartDashStyle
				// name.
				this.chartSample.BorderLineStyle = (ChartDashStyle)Enum.Parse(
					typeof(ChartDashStyle), 
					(string)this.comboBoxBorderStyle.SelectedItem);
			}
			else
			{
				this.chartSample.Annotations["Line1"].LineStyle = (ChartDashStyle)Enum.Parse(
					typeof(ChartDashStyle), 
					(string)this.comboBoxBorderStyle.SelectedItem);
			}
		}

		/// <summary>
		/// The width goes to the sample's border or to the Line1 annotation, chosen as in the
		/// colour handler.
		/// </summary>
		private void numericUpDownborderWidth_ValueChanged(object sender, System.EventArgs e)
		{
			if(!this.loadingData)
			{
				this.lineStyleChanged = true;
			}

			if(this.groupBoxBackground.Enabled)
			{
				this.chartSample.BorderLineWidth = (int)this.numericUpDownborderWidth.Value;
			}
			else
			{
				this.chartSample.Annotations["Line1"].LineWidth = (int)this.numericUpDownborderWidth.Value;
			}
		}

		/// <summary>
		/// Typing into the up-down box marks a change before ValueChanged fires, because the value
		/// is committed only later.
		/// </summary>
		private void numericUpDownborderWidth_TextChanged(object sender, System.EventArgs e)
		{
			if(!this.loadingData)
			{
				this.lineStyleChanged = true;
			}
		}

		/// <summary>
		/// On leaving the box after an edit, rerunning the ValueChanged logic brings the sample in
		/// line with the committed value.
		/// </summary>
		private void numericUpDownborderWidth_Leave(object sender, System.EventArgs e)
		{
			if(!this.loadingData && this.lineStyleChanged)
			{
				numericUpDownborderWidth_ValueChanged(sender, e);
			}
		}

		/// <summary>
		/// The auto-size checkbox has no flag of its own, so it uses fontChanged; Apply then writes
		/// the font and the auto-fit value together.
		/// </summary>
		private void checkBoxFontAutoSize_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!this.loadingData)
			{
				this.fontChanged = true;
			}
		}

		#endregion
	}
}
