/*
 * Shows a tabbed dialog whose pages each host a property control for one or more chart elements.
 * SetParameters may first mark page IDs as disabled. SetContext then stores the chart and context,
 * drops each page whose ID (its Tag string) is disabled or unsupported, and fills the remaining
 * pages with controls built by CreatePropertiesControl. Apply and OK call ApplyChanges on each
 * page's control, and GetChartSeriesType reports the series type picked on the chart page. Two
 * static fields carry the last window position and the last selected page ID from one dialog
 * instance to the next.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using Dundas.Charting.WinControl;

namespace Dundas.Charting.WinControl.PropertyDialog
{
	/// <summary>
	/// Tabbed dialog for editing chart element properties.
	/// </summary>
	internal class PropertyDialogForm : System.Windows.Forms.Form
	{
		#region Fields

		// Last preferable properties control.
		static private Point		formLocation = Point.Empty;
		/// <summary>
		/// Tag ID of the page the user last selected, shared by all instances; -1 means none yet.
		/// It is written by tabControl_SelectedIndexChanged outside SetContext and read in
		/// PropertyDialogForm_Load to reopen that page.
		/// </summary>
		static private int			propertiesControlID = -1;

		// Indexes of the tab pages which should be disabled.
		private System.Collections.ArrayList disabledTabPageIndexes = null;

		#endregion // Fields

        #region Controls
        private System.Windows.Forms.TabPage tabPageLegend;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.Button buttonApply;
		private System.Windows.Forms.TabPage tabPage3D;
		#endregion //Controls

		#region Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Elements being edited. SetContext always leaves this non-null, wrapping a single element
		/// in a one-item array, and the same array is passed to every page control.
		/// </summary>
		private object[]	contextArray;
		private System.Windows.Forms.TabPage tabPageLabels;
		private System.Windows.Forms.TabPage tabPageAppearance;
		private System.Windows.Forms.TabPage tabPageChart;
		private System.Windows.Forms.TabPage tabPageXAxis;
		private System.Windows.Forms.TabPage tabPageYAxis;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.TabPage tabPageErrorBars;
		private System.Windows.Forms.TabPage tabPageFormulas;
		/// <summary>
		/// Chart given to SetContext; the event handlers pass it on to the page controls.
		/// </summary>
		private Chart chart = null;
        /// <summary>
        /// True while SetContext adds or removes pages, so tabControl_SelectedIndexChanged ignores
        /// the selection changes those edits raise.
        /// </summary>
        private bool loadingData = false;
		/// <summary>
		/// True for the whole of SetContext, including its selection of the first page, so that
		/// selection is not saved as the user's preferred page.
		/// </summary>
		private bool settingContext = false;

		#endregion

        #region Constructors
        public PropertyDialogForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
		}
		#endregion //Constructors

        #region Methods

        #region Public Methods

        /// <summary>
        /// Get series type based on user actions in the dialog.
        /// </summary>
        /// <returns>New SeriesChartType</returns>
        internal SeriesChartType GetChartSeriesType()
        {
            // Fallback when the chart is null or has no series.
            SeriesChartType type = SeriesChartType.Line;

            // Get current series type
            if (chart != null && chart.Series.Count > 0)
            {
                type = chart.Series[0].Type;
            }

            // Loop through all tab pages and see if chart type was changed
            foreach (TabPage page in this.tabControl.TabPages)
            {
                // Only a page whose first control is ChartProperties is checked. When the user
                // changed the type there, the combo box text is parsed back into the enum and
                // overrides the first series' type.
                if (page.Controls.Count > 0 &&
                    page.Controls[0] is ChartProperties)
                {
                    ChartProperties chartPropertiesDialog = (ChartProperties) page.Controls[0];
                    if (chartPropertiesDialog.chartTypeChanged)
                    {
                        type = (SeriesChartType)System.Enum.Parse(typeof(SeriesChartType), (string)chartPropertiesDialog.comboBoxChartType.SelectedItem);
                    }
                }
            }
            return type;
        }


        /// <summary>
        /// Gets a context name for the specified object.
        /// </summary>
        /// <param name="context">Series, Axis or Chart</param>
        /// <returns>Context name</returns>
        private String GetContextName( Chart chart, object context )
        {
            // Stays empty for a context of any type not tested below.
            String	contextName = String.Empty;
            
            // Get context name
            if( context == null || context is Chart )
            {
				contextName = ChartUI.GetStringResource("ChartElementNameChart");
            }
            else if( context is ChartArea )
            {
				contextName = ChartUI.GetStringResource("ChartElementNameChartArea");
                // The area name is added only when it is needed to tell areas apart. With two
                // areas, "Area2" gives the resource text followed by "Area2" in quotes; with one
                // area the name is left off. Legends and titles follow the same rule, with titles
                // using their Text.
                if( chart.ChartAreas.Count > 1 )
                {
                    contextName += " \"" + ((ChartArea)context).Name + "\"";
                }
            }
            else if( context is Legend )
            {
				contextName = ChartUI.GetStringResource("ChartElementNameLegend");
                if( chart.Legends.Count > 1 )
                {
                    contextName += " \"" + ((Legend)context).Name + "\"";
                }
            }
            else if( context is Title )
            {
				contextName = ChartUI.GetStringResource("ChartElementNameTitle");
                if( chart.Titles.Count > 1 )
                {
                    contextName += " \"" + ((Title)context).Text + "\"";
                }
            }
            else if( context is Annotation )
            {
				contextName = ChartUI.GetStringResource("ChartElementNameAnnotation");
                // Annotations and series always get their name, whatever their count.
                contextName += " \"" + ((Annotation)context).Name + "\"";
            }
            else if( context is Series )
            {
				contextName = ChartUI.GetStringResource("ChartElementNameSeries");
                contextName += " \"" + ((Series)context).Name + "\"";
            }
            else if( context is Axis )
            {
				contextName = ChartUI.GetStringResource("ChartElementNameAxis");
                // Only X, X2, Y and Y2 add a suffix; any other axis type keeps the bare resource
                // text.
                if( ((Axis)context).Type == AxisName.X )
                {
                    contextName += " \"X\"";
                }
				else if( ((Axis)context).Type == AxisName.X2 )
                {
                    contextName += " \"X2\"";
                }
				else if( ((Axis)context).Type == AxisName.Y )
                {
                    contextName += " \"Y\"";
                }
				else if( ((Axis)context).Type == AxisName.Y2 )
                {
                    contextName += " \"Y2\"";
                }
            }
            else if( context is Grid )
            {
				contextName = ChartUI.GetStringResource("ChartElementNameGrid");
            }

            return contextName;
        }


        /// <summary>
        /// This method parses the dialog parameter string for disabled tab pages
        /// </summary>
        internal void SetParameters(string parameters)
        {
            // Reset disabled tab pages.
            this.disabledTabPageIndexes = null;
            
            // Parse Disabled chart tab pages
            if(parameters.Length > 0)
            {
                // Only a non-empty string creates the list. IsContextSupported reads this list, so
                // this method must run before SetContext for it to take effect.
                this.disabledTabPageIndexes = new System.Collections.ArrayList();
                
                // Split parameters
                string[] parameterList = parameters.Split(',');
                foreach(string parameter in parameterList)
                {
                    string cleanedParameter = parameter.Trim();

                    // Check if disabled tab page
                    if(cleanedParameter.StartsWith("DisableTabPage"))
                    {
                        // Cuts the 14 characters of "DisableTabPage", then trims spaces and '='.
                        // For example, "DisableTabPage = 5" becomes "5" and is stored as page ID
                        // 5.
                        cleanedParameter = cleanedParameter.Substring(14).Trim(' ','=');

                        // Values that do not parse as an integer are skipped silently, so one bad
                        // entry does not stop the rest.
                        try {
                            this.disabledTabPageIndexes.Add(int.Parse(cleanedParameter, System.Globalization.CultureInfo.InvariantCulture));
                        }
                        catch {
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Adds property page according to the specified context
        /// </summary>
        /// <param name="chart">Chart Control</param>
        /// <param name="context">Series, Chart or Axis context</param>
		internal void SetContext( Chart chart, object context )
		{
            this.settingContext = true;

            // Save chart for aplying the changes.
            this.chart = chart;

			this.contextArray = null;
			// An object array edits several elements at once; anything else, null included,
			// becomes a one-element array.
			if(context is object[])
			{
				this.contextArray = (object[])context;
			}
			else
			{
				this.contextArray = new object[1];
				contextArray.SetValue(context, 0);
			}

			// Change form text according to the context
			if(this.contextArray.Length > 0)
			{
				// The title names only the first element and is appended to the existing Text.
				this.Text = this.Text + " - " + GetContextName( chart, this.contextArray[0] );
			}

            // Remove not suppoted pages.
            this.loadingData = true;
			for(int index = 0; index < tabControl.TabPages.Count; index++)
			{
                // Each page's Tag string holds its control ID, which decides support and which
                // control to build. The on-screen order is not the ID order: Appearance, ID 4,
                // follows the Y axis page, ID 6.
                if(this.IsContextSupported(chart, int.Parse((string)tabControl.TabPages[index].Tag), this.contextArray) == false)
                {
                    this.tabControl.TabPages.RemoveAt(index);
                    // Step back so the page that slid into this slot is not skipped.
                    index--;
                }
				else
				{
					UserControl userControl = CreatePropertiesControl(int.Parse((string)tabControl.TabPages[index].Tag));
					if(userControl != null)
					{
						// The control is offset 8,8 inside the page and sized to the page's
						// current bounds.
						userControl.Location = new Point(8, 8);
						userControl.Size = new Size(tabControl.TabPages[index].Width, tabControl.TabPages[index].Height);
						tabControl.TabPages[index].Controls.Add(userControl);

						// Initialize properties control with data
						IPropertyPageControl propertyPage = userControl as IPropertyPageControl;
						if(propertyPage != null)
						{
							// Every remaining page gets its control and context here, before any
							// page is shown.
							propertyPage.SetContext(this, chart, contextArray);
						}
					}
				}
			}
            this.loadingData = false;

            // Select very first tab page
            if(this.tabControl.TabPages.Count > 0)
            {
                // Any SelectedIndexChanged this raises runs with settingContext still true, so the
                // page control is notified but the saved page ID stays unchanged.
                this.tabControl.SelectedIndex = 0;
            }
            
            this.settingContext = false;
        }


        /// <summary>
        /// Checks if tab page should be displayed based on context.
        /// </summary>
        private bool IsContextSupported(Chart chart, int index, object[] contextArray)
        {
            // Check if tab page is disabled.
            if(this.disabledTabPageIndexes != null)
            {
                // A disabled ID hides its page whatever the context.
                foreach(int disabledIndex in this.disabledTabPageIndexes)
                {
                    if(disabledIndex == index)
                    {
                        return false;
                    }
                }
            }
                
            // IDs map to the same page types as in CreatePropertiesControl. IDs 5 and 6 share
            // AxesProperties, and the flag chooses X or Y.
            if(index == 0)
            {
                return ChartProperties.IsContextSupported(chart, contextArray);
            }

            if(index == 1)
            {
                return LegendProperties.IsContextSupported(chart, contextArray);
            }

            if(index == 2)
            {
                return Area3DProperties.IsContextSupported(chart, contextArray);
            }

            if(index == 3)
            {
                return DataPointLabelsProperties.IsContextSupported(chart, contextArray);
            }

            if(index == 4)
            {
                return AppearanceProperties.IsContextSupported(chart, contextArray);
            }

            if(index == 5)
            {
                return AxesProperties.IsContextSupported(chart, contextArray, true);
            }

            if(index == 6)
            {
                return AxesProperties.IsContextSupported(chart, contextArray, false);
            }

            if(index == 7)
            {
                return SeriesErrorBarsProperties.IsContextSupported(chart, contextArray);
            }

            if(index == 8)
            {
                return SeriesFormulasProperties.IsContextSupported(chart, contextArray);
            }

            // Unknown IDs are unsupported, so SetContext removes their pages.
            return false;
        }
        
        #endregion // Public Methods

        #region Private Methods

        /// <summary>
        /// Creates properties control by it's ID.
        /// </summary>
        /// <param name="index">Properties Control ID.</param>
        /// <returns>Created UserControl</returns>
        private UserControl CreatePropertiesControl(int index)
		{
			if(index == 0)
			{
				return new ChartProperties();
			}

			if(index == 1)
			{
				return new LegendProperties();
			}

			if(index == 2)
			{
				return new Area3DProperties();
			}

			if(index == 3)
			{
				return new DataPointLabelsProperties();
			}

			if(index == 4)
			{
				return new AppearanceProperties();
			}

			if(index == 5)
			{
				return new AxesProperties();
			}

			if(index == 6)
			{
				// ID 6 reuses the axes control with XAxisMode turned off.
				AxesProperties axisProperties = new AxesProperties();
				axisProperties.XAxisMode = false;
				return axisProperties;
			}

			if(index == 7)
			{
				return new SeriesErrorBarsProperties();
			}
			if(index == 8)
			{
				return new SeriesFormulasProperties();
			}

			// Returns null for an unknown ID; SetContext then leaves the page empty.
			return null;
		}

		#endregion // Private Methods

        #region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container, which holds the image list, is disposed only on explicit
			// disposal; base.Dispose runs in both cases.
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

        #endregion // Methods

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PropertyDialogForm));
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageChart = new System.Windows.Forms.TabPage();
			this.tabPageLegend = new System.Windows.Forms.TabPage();
			this.tabPage3D = new System.Windows.Forms.TabPage();
			this.tabPageLabels = new System.Windows.Forms.TabPage();
			this.tabPageXAxis = new System.Windows.Forms.TabPage();
			this.tabPageYAxis = new System.Windows.Forms.TabPage();
			this.tabPageAppearance = new System.Windows.Forms.TabPage();
			this.tabPageErrorBars = new System.Windows.Forms.TabPage();
			this.tabPageFormulas = new System.Windows.Forms.TabPage();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonApply = new System.Windows.Forms.Button();
			this.tabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.AccessibleDescription = ((string)(resources.GetObject("tabControl.AccessibleDescription")));
			this.tabControl.AccessibleName = ((string)(resources.GetObject("tabControl.AccessibleName")));
			this.tabControl.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("tabControl.Alignment")));
			this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabControl.Anchor")));
			this.tabControl.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("tabControl.Appearance")));
			this.tabControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabControl.BackgroundImage")));
			this.tabControl.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.tabPageChart,
																					  this.tabPageLegend,
																					  this.tabPage3D,
																					  this.tabPageLabels,
																					  this.tabPageXAxis,
																					  this.tabPageYAxis,
																					  this.tabPageAppearance,
																					  this.tabPageErrorBars,
																					  this.tabPageFormulas});
			this.tabControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabControl.Dock")));
			this.tabControl.Enabled = ((bool)(resources.GetObject("tabControl.Enabled")));
			this.tabControl.Font = ((System.Drawing.Font)(resources.GetObject("tabControl.Font")));
			this.tabControl.ImageList = this.imageList;
			this.tabControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabControl.ImeMode")));
			this.tabControl.ItemSize = ((System.Drawing.Size)(resources.GetObject("tabControl.ItemSize")));
			this.tabControl.Location = ((System.Drawing.Point)(resources.GetObject("tabControl.Location")));
			this.tabControl.Name = "tabControl";
			this.tabControl.Padding = ((System.Drawing.Point)(resources.GetObject("tabControl.Padding")));
			this.tabControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabControl.RightToLeft")));
			this.tabControl.SelectedIndex = 0;
			this.tabControl.ShowToolTips = ((bool)(resources.GetObject("tabControl.ShowToolTips")));
			this.tabControl.Size = ((System.Drawing.Size)(resources.GetObject("tabControl.Size")));
			this.tabControl.TabIndex = ((int)(resources.GetObject("tabControl.TabIndex")));
			this.tabControl.Text = resources.GetString("tabControl.Text");
			this.tabControl.Visible = ((bool)(resources.GetObject("tabControl.Visible")));
			this.tabControl.TabIndexChanged += new System.EventHandler(this.tabControl_TabIndexChanged);
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// tabPageChart
			// 
			this.tabPageChart.AccessibleDescription = ((string)(resources.GetObject("tabPageChart.AccessibleDescription")));
			this.tabPageChart.AccessibleName = ((string)(resources.GetObject("tabPageChart.AccessibleName")));
			this.tabPageChart.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageChart.Anchor")));
			this.tabPageChart.AutoScroll = ((bool)(resources.GetObject("tabPageChart.AutoScroll")));
			this.tabPageChart.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageChart.AutoScrollMargin")));
			this.tabPageChart.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageChart.AutoScrollMinSize")));
			this.tabPageChart.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageChart.BackgroundImage")));
			this.tabPageChart.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageChart.Dock")));
			this.tabPageChart.Enabled = ((bool)(resources.GetObject("tabPageChart.Enabled")));
			this.tabPageChart.Font = ((System.Drawing.Font)(resources.GetObject("tabPageChart.Font")));
			this.tabPageChart.ImageIndex = ((int)(resources.GetObject("tabPageChart.ImageIndex")));
			this.tabPageChart.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageChart.ImeMode")));
			this.tabPageChart.Location = ((System.Drawing.Point)(resources.GetObject("tabPageChart.Location")));
			this.tabPageChart.Name = "tabPageChart";
			this.tabPageChart.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageChart.RightToLeft")));
			this.tabPageChart.Size = ((System.Drawing.Size)(resources.GetObject("tabPageChart.Size")));
			this.tabPageChart.TabIndex = ((int)(resources.GetObject("tabPageChart.TabIndex")));
			this.tabPageChart.Tag = "0";
			this.tabPageChart.Text = resources.GetString("tabPageChart.Text");
			this.tabPageChart.ToolTipText = resources.GetString("tabPageChart.ToolTipText");
			this.tabPageChart.Visible = ((bool)(resources.GetObject("tabPageChart.Visible")));
			// 
			// tabPageLegend
			// 
			this.tabPageLegend.AccessibleDescription = ((string)(resources.GetObject("tabPageLegend.AccessibleDescription")));
			this.tabPageLegend.AccessibleName = ((string)(resources.GetObject("tabPageLegend.AccessibleName")));
			this.tabPageLegend.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageLegend.Anchor")));
			this.tabPageLegend.AutoScroll = ((bool)(resources.GetObject("tabPageLegend.AutoScroll")));
			this.tabPageLegend.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageLegend.AutoScrollMargin")));
			this.tabPageLegend.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageLegend.AutoScrollMinSize")));
			this.tabPageLegend.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageLegend.BackgroundImage")));
			this.tabPageLegend.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageLegend.Dock")));
			this.tabPageLegend.Enabled = ((bool)(resources.GetObject("tabPageLegend.Enabled")));
			this.tabPageLegend.Font = ((System.Drawing.Font)(resources.GetObject("tabPageLegend.Font")));
			this.tabPageLegend.ImageIndex = ((int)(resources.GetObject("tabPageLegend.ImageIndex")));
			this.tabPageLegend.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageLegend.ImeMode")));
			this.tabPageLegend.Location = ((System.Drawing.Point)(resources.GetObject("tabPageLegend.Location")));
			this.tabPageLegend.Name = "tabPageLegend";
			this.tabPageLegend.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageLegend.RightToLeft")));
			this.tabPageLegend.Size = ((System.Drawing.Size)(resources.GetObject("tabPageLegend.Size")));
			this.tabPageLegend.TabIndex = ((int)(resources.GetObject("tabPageLegend.TabIndex")));
			this.tabPageLegend.Tag = "1";
			this.tabPageLegend.Text = resources.GetString("tabPageLegend.Text");
			this.tabPageLegend.ToolTipText = resources.GetString("tabPageLegend.ToolTipText");
			this.tabPageLegend.Visible = ((bool)(resources.GetObject("tabPageLegend.Visible")));
			// 
			// tabPage3D
			// 
			this.tabPage3D.AccessibleDescription = ((string)(resources.GetObject("tabPage3D.AccessibleDescription")));
			this.tabPage3D.AccessibleName = ((string)(resources.GetObject("tabPage3D.AccessibleName")));
			this.tabPage3D.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPage3D.Anchor")));
			this.tabPage3D.AutoScroll = ((bool)(resources.GetObject("tabPage3D.AutoScroll")));
			this.tabPage3D.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPage3D.AutoScrollMargin")));
			this.tabPage3D.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPage3D.AutoScrollMinSize")));
			this.tabPage3D.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPage3D.BackgroundImage")));
			this.tabPage3D.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPage3D.Dock")));
			this.tabPage3D.Enabled = ((bool)(resources.GetObject("tabPage3D.Enabled")));
			this.tabPage3D.Font = ((System.Drawing.Font)(resources.GetObject("tabPage3D.Font")));
			this.tabPage3D.ImageIndex = ((int)(resources.GetObject("tabPage3D.ImageIndex")));
			this.tabPage3D.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPage3D.ImeMode")));
			this.tabPage3D.Location = ((System.Drawing.Point)(resources.GetObject("tabPage3D.Location")));
			this.tabPage3D.Name = "tabPage3D";
			this.tabPage3D.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPage3D.RightToLeft")));
			this.tabPage3D.Size = ((System.Drawing.Size)(resources.GetObject("tabPage3D.Size")));
			this.tabPage3D.TabIndex = ((int)(resources.GetObject("tabPage3D.TabIndex")));
			this.tabPage3D.Tag = "2";
			this.tabPage3D.Text = resources.GetString("tabPage3D.Text");
			this.tabPage3D.ToolTipText = resources.GetString("tabPage3D.ToolTipText");
			this.tabPage3D.Visible = ((bool)(resources.GetObject("tabPage3D.Visible")));
			// 
			// tabPageLabels
			// 
			this.tabPageLabels.AccessibleDescription = ((string)(resources.GetObject("tabPageLabels.AccessibleDescription")));
			this.tabPageLabels.AccessibleName = ((string)(resources.GetObject("tabPageLabels.AccessibleName")));
			this.tabPageLabels.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageLabels.Anchor")));
			this.tabPageLabels.AutoScroll = ((bool)(resources.GetObject("tabPageLabels.AutoScroll")));
			this.tabPageLabels.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageLabels.AutoScrollMargin")));
			this.tabPageLabels.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageLabels.AutoScrollMinSize")));
			this.tabPageLabels.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageLabels.BackgroundImage")));
			this.tabPageLabels.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageLabels.Dock")));
			this.tabPageLabels.Enabled = ((bool)(resources.GetObject("tabPageLabels.Enabled")));
			this.tabPageLabels.Font = ((System.Drawing.Font)(resources.GetObject("tabPageLabels.Font")));
			this.tabPageLabels.ImageIndex = ((int)(resources.GetObject("tabPageLabels.ImageIndex")));
			this.tabPageLabels.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageLabels.ImeMode")));
			this.tabPageLabels.Location = ((System.Drawing.Point)(resources.GetObject("tabPageLabels.Location")));
			this.tabPageLabels.Name = "tabPageLabels";
			this.tabPageLabels.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageLabels.RightToLeft")));
			this.tabPageLabels.Size = ((System.Drawing.Size)(resources.GetObject("tabPageLabels.Size")));
			this.tabPageLabels.TabIndex = ((int)(resources.GetObject("tabPageLabels.TabIndex")));
			this.tabPageLabels.Tag = "3";
			this.tabPageLabels.Text = resources.GetString("tabPageLabels.Text");
			this.tabPageLabels.ToolTipText = resources.GetString("tabPageLabels.ToolTipText");
			this.tabPageLabels.Visible = ((bool)(resources.GetObject("tabPageLabels.Visible")));
			// 
			// tabPageXAxis
			// 
			this.tabPageXAxis.AccessibleDescription = ((string)(resources.GetObject("tabPageXAxis.AccessibleDescription")));
			this.tabPageXAxis.AccessibleName = ((string)(resources.GetObject("tabPageXAxis.AccessibleName")));
			this.tabPageXAxis.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageXAxis.Anchor")));
			this.tabPageXAxis.AutoScroll = ((bool)(resources.GetObject("tabPageXAxis.AutoScroll")));
			this.tabPageXAxis.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageXAxis.AutoScrollMargin")));
			this.tabPageXAxis.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageXAxis.AutoScrollMinSize")));
			this.tabPageXAxis.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageXAxis.BackgroundImage")));
			this.tabPageXAxis.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageXAxis.Dock")));
			this.tabPageXAxis.Enabled = ((bool)(resources.GetObject("tabPageXAxis.Enabled")));
			this.tabPageXAxis.Font = ((System.Drawing.Font)(resources.GetObject("tabPageXAxis.Font")));
			this.tabPageXAxis.ImageIndex = ((int)(resources.GetObject("tabPageXAxis.ImageIndex")));
			this.tabPageXAxis.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageXAxis.ImeMode")));
			this.tabPageXAxis.Location = ((System.Drawing.Point)(resources.GetObject("tabPageXAxis.Location")));
			this.tabPageXAxis.Name = "tabPageXAxis";
			this.tabPageXAxis.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageXAxis.RightToLeft")));
			this.tabPageXAxis.Size = ((System.Drawing.Size)(resources.GetObject("tabPageXAxis.Size")));
			this.tabPageXAxis.TabIndex = ((int)(resources.GetObject("tabPageXAxis.TabIndex")));
			this.tabPageXAxis.Tag = "5";
			this.tabPageXAxis.Text = resources.GetString("tabPageXAxis.Text");
			this.tabPageXAxis.ToolTipText = resources.GetString("tabPageXAxis.ToolTipText");
			this.tabPageXAxis.Visible = ((bool)(resources.GetObject("tabPageXAxis.Visible")));
			// 
			// tabPageYAxis
			// 
			this.tabPageYAxis.AccessibleDescription = ((string)(resources.GetObject("tabPageYAxis.AccessibleDescription")));
			this.tabPageYAxis.AccessibleName = ((string)(resources.GetObject("tabPageYAxis.AccessibleName")));
			this.tabPageYAxis.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageYAxis.Anchor")));
			this.tabPageYAxis.AutoScroll = ((bool)(resources.GetObject("tabPageYAxis.AutoScroll")));
			this.tabPageYAxis.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageYAxis.AutoScrollMargin")));
			this.tabPageYAxis.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageYAxis.AutoScrollMinSize")));
			this.tabPageYAxis.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageYAxis.BackgroundImage")));
			this.tabPageYAxis.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageYAxis.Dock")));
			this.tabPageYAxis.Enabled = ((bool)(resources.GetObject("tabPageYAxis.Enabled")));
			this.tabPageYAxis.Font = ((System.Drawing.Font)(resources.GetObject("tabPageYAxis.Font")));
			this.tabPageYAxis.ImageIndex = ((int)(resources.GetObject("tabPageYAxis.ImageIndex")));
			this.tabPageYAxis.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageYAxis.ImeMode")));
			this.tabPageYAxis.Location = ((System.Drawing.Point)(resources.GetObject("tabPageYAxis.Location")));
			this.tabPageYAxis.Name = "tabPageYAxis";
			this.tabPageYAxis.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageYAxis.RightToLeft")));
			this.tabPageYAxis.Size = ((System.Drawing.Size)(resources.GetObject("tabPageYAxis.Size")));
			this.tabPageYAxis.TabIndex = ((int)(resources.GetObject("tabPageYAxis.TabIndex")));
			this.tabPageYAxis.Tag = "6";
			this.tabPageYAxis.Text = resources.GetString("tabPageYAxis.Text");
			this.tabPageYAxis.ToolTipText = resources.GetString("tabPageYAxis.ToolTipText");
			this.tabPageYAxis.Visible = ((bool)(resources.GetObject("tabPageYAxis.Visible")));
			// 
			// tabPageAppearance
			// 
			this.tabPageAppearance.AccessibleDescription = ((string)(resources.GetObject("tabPageAppearance.AccessibleDescription")));
			this.tabPageAppearance.AccessibleName = ((string)(resources.GetObject("tabPageAppearance.AccessibleName")));
			this.tabPageAppearance.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageAppearance.Anchor")));
			this.tabPageAppearance.AutoScroll = ((bool)(resources.GetObject("tabPageAppearance.AutoScroll")));
			this.tabPageAppearance.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageAppearance.AutoScrollMargin")));
			this.tabPageAppearance.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageAppearance.AutoScrollMinSize")));
			this.tabPageAppearance.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageAppearance.BackgroundImage")));
			this.tabPageAppearance.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageAppearance.Dock")));
			this.tabPageAppearance.Enabled = ((bool)(resources.GetObject("tabPageAppearance.Enabled")));
			this.tabPageAppearance.Font = ((System.Drawing.Font)(resources.GetObject("tabPageAppearance.Font")));
			this.tabPageAppearance.ImageIndex = ((int)(resources.GetObject("tabPageAppearance.ImageIndex")));
			this.tabPageAppearance.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageAppearance.ImeMode")));
			this.tabPageAppearance.Location = ((System.Drawing.Point)(resources.GetObject("tabPageAppearance.Location")));
			this.tabPageAppearance.Name = "tabPageAppearance";
			this.tabPageAppearance.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageAppearance.RightToLeft")));
			this.tabPageAppearance.Size = ((System.Drawing.Size)(resources.GetObject("tabPageAppearance.Size")));
			this.tabPageAppearance.TabIndex = ((int)(resources.GetObject("tabPageAppearance.TabIndex")));
			this.tabPageAppearance.Tag = "4";
			this.tabPageAppearance.Text = resources.GetString("tabPageAppearance.Text");
			this.tabPageAppearance.ToolTipText = resources.GetString("tabPageAppearance.ToolTipText");
			this.tabPageAppearance.Visible = ((bool)(resources.GetObject("tabPageAppearance.Visible")));
			// 
			// tabPageErrorBars
			// 
			this.tabPageErrorBars.AccessibleDescription = ((string)(resources.GetObject("tabPageErrorBars.AccessibleDescription")));
			this.tabPageErrorBars.AccessibleName = ((string)(resources.GetObject("tabPageErrorBars.AccessibleName")));
			this.tabPageErrorBars.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageErrorBars.Anchor")));
			this.tabPageErrorBars.AutoScroll = ((bool)(resources.GetObject("tabPageErrorBars.AutoScroll")));
			this.tabPageErrorBars.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageErrorBars.AutoScrollMargin")));
			this.tabPageErrorBars.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageErrorBars.AutoScrollMinSize")));
			this.tabPageErrorBars.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageErrorBars.BackgroundImage")));
			this.tabPageErrorBars.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageErrorBars.Dock")));
			this.tabPageErrorBars.Enabled = ((bool)(resources.GetObject("tabPageErrorBars.Enabled")));
			this.tabPageErrorBars.Font = ((System.Drawing.Font)(resources.GetObject("tabPageErrorBars.Font")));
			this.tabPageErrorBars.ImageIndex = ((int)(resources.GetObject("tabPageErrorBars.ImageIndex")));
			this.tabPageErrorBars.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageErrorBars.ImeMode")));
			this.tabPageErrorBars.Location = ((System.Drawing.Point)(resources.GetObject("tabPageErrorBars.Location")));
			this.tabPageErrorBars.Name = "tabPageErrorBars";
			this.tabPageErrorBars.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageErrorBars.RightToLeft")));
			this.tabPageErrorBars.Size = ((System.Drawing.Size)(resources.GetObject("tabPageErrorBars.Size")));
			this.tabPageErrorBars.TabIndex = ((int)(resources.GetObject("tabPageErrorBars.TabIndex")));
			this.tabPageErrorBars.Tag = "7";
			this.tabPageErrorBars.Text = resources.GetString("tabPageErrorBars.Text");
			this.tabPageErrorBars.ToolTipText = resources.GetString("tabPageErrorBars.ToolTipText");
			this.tabPageErrorBars.Visible = ((bool)(resources.GetObject("tabPageErrorBars.Visible")));
			// 
			// tabPageFormulas
			// 
			this.tabPageFormulas.AccessibleDescription = ((string)(resources.GetObject("tabPageFormulas.AccessibleDescription")));
			this.tabPageFormulas.AccessibleName = ((string)(resources.GetObject("tabPageFormulas.AccessibleName")));
			this.tabPageFormulas.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageFormulas.Anchor")));
			this.tabPageFormulas.AutoScroll = ((bool)(resources.GetObject("tabPageFormulas.AutoScroll")));
			this.tabPageFormulas.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageFormulas.AutoScrollMargin")));
			this.tabPageFormulas.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageFormulas.AutoScrollMinSize")));
			this.tabPageFormulas.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageFormulas.BackgroundImage")));
			this.tabPageFormulas.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageFormulas.Dock")));
			this.tabPageFormulas.Enabled = ((bool)(resources.GetObject("tabPageFormulas.Enabled")));
			this.tabPageFormulas.Font = ((System.Drawing.Font)(resources.GetObject("tabPageFormulas.Font")));
			this.tabPageFormulas.ImageIndex = ((int)(resources.GetObject("tabPageFormulas.ImageIndex")));
			this.tabPageFormulas.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageFormulas.ImeMode")));
			this.tabPageFormulas.Location = ((System.Drawing.Point)(resources.GetObject("tabPageFormulas.Location")));
			this.tabPageFormulas.Name = "tabPageFormulas";
			this.tabPageFormulas.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageFormulas.RightToLeft")));
			this.tabPageFormulas.Size = ((System.Drawing.Size)(resources.GetObject("tabPageFormulas.Size")));
			this.tabPageFormulas.TabIndex = ((int)(resources.GetObject("tabPageFormulas.TabIndex")));
			this.tabPageFormulas.Tag = "8";
			this.tabPageFormulas.Text = resources.GetString("tabPageFormulas.Text");
			this.tabPageFormulas.ToolTipText = resources.GetString("tabPageFormulas.ToolTipText");
			this.tabPageFormulas.Visible = ((bool)(resources.GetObject("tabPageFormulas.Visible")));
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList.ImageSize")));
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// buttonOk
			// 
			this.buttonOk.AccessibleDescription = ((string)(resources.GetObject("buttonOk.AccessibleDescription")));
			this.buttonOk.AccessibleName = ((string)(resources.GetObject("buttonOk.AccessibleName")));
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonOk.Anchor")));
			this.buttonOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOk.BackgroundImage")));
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonOk.Dock")));
			this.buttonOk.Enabled = ((bool)(resources.GetObject("buttonOk.Enabled")));
			this.buttonOk.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonOk.FlatStyle")));
			this.buttonOk.Font = ((System.Drawing.Font)(resources.GetObject("buttonOk.Font")));
			this.buttonOk.Image = ((System.Drawing.Image)(resources.GetObject("buttonOk.Image")));
			this.buttonOk.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOk.ImageAlign")));
			this.buttonOk.ImageIndex = ((int)(resources.GetObject("buttonOk.ImageIndex")));
			this.buttonOk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonOk.ImeMode")));
			this.buttonOk.Location = ((System.Drawing.Point)(resources.GetObject("buttonOk.Location")));
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonOk.RightToLeft")));
			this.buttonOk.Size = ((System.Drawing.Size)(resources.GetObject("buttonOk.Size")));
			this.buttonOk.TabIndex = ((int)(resources.GetObject("buttonOk.TabIndex")));
			this.buttonOk.Text = resources.GetString("buttonOk.Text");
			this.buttonOk.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOk.TextAlign")));
			this.buttonOk.Visible = ((bool)(resources.GetObject("buttonOk.Visible")));
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.AccessibleDescription = ((string)(resources.GetObject("buttonCancel.AccessibleDescription")));
			this.buttonCancel.AccessibleName = ((string)(resources.GetObject("buttonCancel.AccessibleName")));
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor")));
			this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancel.Dock")));
			this.buttonCancel.Enabled = ((bool)(resources.GetObject("buttonCancel.Enabled")));
			this.buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancel.FlatStyle")));
			this.buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("buttonCancel.Font")));
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.ImageAlign")));
			this.buttonCancel.ImageIndex = ((int)(resources.GetObject("buttonCancel.ImageIndex")));
			this.buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCancel.ImeMode")));
			this.buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCancel.RightToLeft")));
			this.buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("buttonCancel.Size")));
			this.buttonCancel.TabIndex = ((int)(resources.GetObject("buttonCancel.TabIndex")));
			this.buttonCancel.Text = resources.GetString("buttonCancel.Text");
			this.buttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.TextAlign")));
			this.buttonCancel.Visible = ((bool)(resources.GetObject("buttonCancel.Visible")));
			// 
			// buttonApply
			// 
			this.buttonApply.AccessibleDescription = ((string)(resources.GetObject("buttonApply.AccessibleDescription")));
			this.buttonApply.AccessibleName = ((string)(resources.GetObject("buttonApply.AccessibleName")));
			this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonApply.Anchor")));
			this.buttonApply.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonApply.BackgroundImage")));
			this.buttonApply.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonApply.Dock")));
			this.buttonApply.Enabled = ((bool)(resources.GetObject("buttonApply.Enabled")));
			this.buttonApply.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonApply.FlatStyle")));
			this.buttonApply.Font = ((System.Drawing.Font)(resources.GetObject("buttonApply.Font")));
			this.buttonApply.Image = ((System.Drawing.Image)(resources.GetObject("buttonApply.Image")));
			this.buttonApply.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonApply.ImageAlign")));
			this.buttonApply.ImageIndex = ((int)(resources.GetObject("buttonApply.ImageIndex")));
			this.buttonApply.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonApply.ImeMode")));
			this.buttonApply.Location = ((System.Drawing.Point)(resources.GetObject("buttonApply.Location")));
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonApply.RightToLeft")));
			this.buttonApply.Size = ((System.Drawing.Size)(resources.GetObject("buttonApply.Size")));
			this.buttonApply.TabIndex = ((int)(resources.GetObject("buttonApply.TabIndex")));
			this.buttonApply.Text = resources.GetString("buttonApply.Text");
			this.buttonApply.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonApply.TextAlign")));
			this.buttonApply.Visible = ((bool)(resources.GetObject("buttonApply.Visible")));
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// PropertyDialogForm
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.buttonCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonApply,
																		  this.buttonCancel,
																		  this.buttonOk,
																		  this.tabControl});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "PropertyDialogForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.Load += new System.EventHandler(this.PropertyDialogForm_Load);
			this.Closed += new System.EventHandler(this.PropertyDialogForm_Closed);
			this.tabControl.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
        #region Event Handlers

		private void tabControl_TabIndexChanged(object sender, EventArgs e)
		{
			// Re-sends the current chart and context to the selected page's control.
			TabPage tabPage = this.tabControl.SelectedTab;
			if(tabPage != null && tabPage.Controls.Count > 0)
			{
				IPropertyPageControl propertyPageControl = tabPage.Controls[0] as IPropertyPageControl;
				if(propertyPageControl != null)
				{
					propertyPageControl.SetContext(this, this.chart, this.contextArray);
				}
			}
		}

		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			// OK applies changes the same way Apply does; the button's DialogResult of OK then
			// closes the dialog.
			this.buttonApply_Click(sender, e);
		}

		private void buttonApply_Click(object sender, System.EventArgs e)
		{
			// Applies changes page by page in tab order, for each page whose first control is a
			// property page. Pages removed by SetContext are no longer in the collection.
			for(int index = 0; index < this.tabControl.TabPages.Count; index++)
			{
				TabPage tabPage = this.tabControl.TabPages[index];
				if(tabPage.Controls.Count > 0)
				{
					IPropertyPageControl propertyPageControl = tabPage.Controls[0] as IPropertyPageControl;
					if(propertyPageControl != null)
					{
						propertyPageControl.ApplyChanges();
					}
				}
			}
		}

		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!this.loadingData)
			{
				TabPage tabPage = this.tabControl.SelectedTab;
				IPropertyPageControl propertyPageControl = null;
				if(tabPage != null)
				{
					if(!settingContext)
					{
						// Remembers the user's choice in the static field for the next dialog.
						propertiesControlID = int.Parse((string)tabPage.Tag);
					}
					// An empty page gets its control built on first selection, under a wait cursor
					// that is restored afterwards.
					if(tabPage.Controls.Count == 0)
					{
						// Show busy cursor.
						Cursor currentCursor = Cursor.Current;
						Cursor.Current = Cursors.WaitCursor;

						// Create and add new user control.
						UserControl userControl = CreatePropertiesControl(int.Parse((string)tabPage.Tag));
						if(userControl != null)
						{
							userControl.Location = new Point(8, 8);
							userControl.Size = new Size(tabPage.Width, tabPage.Height);
							tabPage.Controls.Add(userControl);
						}

						// Initialize properties control with data
						propertyPageControl = tabPage.Controls[0] as IPropertyPageControl;
						if(propertyPageControl != null)
						{
							propertyPageControl.SetContext(this, this.chart, this.contextArray);
						}

						// Restore cursor
						Cursor.Current = currentCursor;
					}
					propertyPageControl = tabPage.Controls[0] as IPropertyPageControl;
					if(propertyPageControl != null)
					{
						// Each time a page is shown, its control is told it is selected.
						propertyPageControl.PropertiesSelected(this);
					}
				}
			}
		}

		private void PropertyDialogForm_Load(object sender, System.EventArgs e)
		{
			// Point.Empty means no dialog has been closed yet, so the start position from the
			// resources is kept.
			if(!formLocation.IsEmpty)
			{
				this.Location	= formLocation;
			}
			// Reselects the last page the user chose, if it survived SetContext's removals. This
			// selection fires SelectedIndexChanged, which records the ID again.
			if(propertiesControlID != -1)
			{
				for(int index = 0; index < tabControl.TabPages.Count; index++)
				{
					if(propertiesControlID == int.Parse((string)tabControl.TabPages[index].Tag))
					{
						this.tabControl.SelectedTab = tabControl.TabPages[index];
					}
				}
			}
		}

		private void PropertyDialogForm_Closed(object sender, System.EventArgs e)
		{
			// Saved for the next instance's Load.
			formLocation = this.Location;
		}

        #endregion // Event Handlers
    }
}
