using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Security.Permissions;
using ArchestrA.Common.Util;

namespace Dundas.Charting.WinControl
{
	/// <summary>
	/// Class which purpose is the chart selection. 
	/// </summary>
	public class Selection
	{
		#region Private fields

		// Reference to the chart object
		private Chart chart = null;

		// Tool tip components
		private System.Windows.Forms.ToolTip toolTip = null;
		private System.Windows.Forms.Control toolTipControl = null;
		private System.Windows.Forms.Timer toolTipTimer = null;
		private	bool toolTipVisible = false;
		private ToolTipEventArgs args = null;

		private bool toolTipsEnabled = false;
		/// <summary>
		/// While this is true, IsToolTipsEnabled returns the cached toolTipsEnabled value and skips
		/// the scan of chart elements.
		/// </summary>
		internal bool enabledChecked = false;

		// Tool tip display variables
		private string oldSeries = null;
		/// <summary>
		/// A point index of -1, type Nothing and empty text mean no element has been compared yet,
		/// so the first tick with text always sets the tooltip.
		/// </summary>
		private int oldPoint = -1;
		private ChartElementType oldType = ChartElementType.Nothing;
		private string oldToolTip = "";

		// Last tooltip time shown
		private DateTime lastShownTooltipTime = DateTime.MinValue;

		// Last mouse coordinates (used for repositioning cursor after reshowing tooltip)
		private MouseEventArgs mouseEventArgs = null;

		#endregion

		#region Construction and Initialization

		/// <summary>
		/// Constructor.
		/// </summary>
		public Selection()
		{
			toolTipTimer = new System.Windows.Forms.Timer();
			toolTipTimer.Tick += new System.EventHandler(this.ToolTipTimerEventProcessor);
			// The timer restarts after every qualifying mouse move, and each tick stops it, so one
			// hit test runs per pause of 100 ms rather than one per mouse move.
			toolTipTimer.Interval = 100;
		}

		/// <summary>
		/// Disposes tool tip objects.
		/// </summary>
		internal void Dispose()
		{
			// Dispose tool tip object
			if(toolTip != null)
			{
				toolTip.Dispose();
				toolTip = null;
			}
			if(toolTipControl != null)
			{
				toolTipControl.Dispose();
				// Remove the tool tip control from chart control
				if(chart != null && chart.Controls.Contains(toolTipControl))
				{
					chart.Controls.Remove(toolTipControl);
				}
				toolTipControl = null;
			}
			if(toolTipTimer != null)
			{
				// The timer is disabled before disposal so no tick can reach the disposed tool tip
				// objects.
				toolTipTimer.Enabled = false;
				toolTipTimer.Dispose();
				toolTipTimer = null;
			}
		}

		#endregion

		#region ToolTip methods

		/// <summary>
		/// If tool tips are enabled property is true.
		/// </summary>
		/// <returns>True if tool tips are enabled.</returns>
		/// <nodoc />
		private bool IsToolTipsEnabled()
		{
			// The full scan runs only while enabledChecked is false, and its result is cached
			// until something clears the flag.
			if(this.enabledChecked)
			{
				return this.toolTipsEnabled;
			}

			// The flag is set before scanning so that every early return below also leaves the
			// answer cached.
			this.enabledChecked = true;

			// Check if any annotation has a tool tip
			foreach(Annotation annotation in this.chart.Annotations)
			{
				if(annotation.ToolTip.Length > 0)
				{
					this.toolTipsEnabled = true;
					return true;
				}
			}

			// Iterate through all series in the series collection
			foreach(Series ser in this.chart.Series)
			{
				// Check if any series has a tool tip
				if(ser.ToolTip.Length > 0 || 
					ser.LegendToolTip.Length > 0 ||
					ser.LabelToolTip.Length > 0)
				{
					this.toolTipsEnabled = true;
					return true;
				}

				// Iterate through all data points in the data point collection
				if(!ser.IsFastChartType())
				{
					// Points of fast chart type series are never scanned, so tool tips set only on
					// such points do not enable tool tips here.
					foreach(DataPoint point in ser.Points)
					{
						// Check if any point has a tool tip
						if(point.ToolTip.Length > 0 ||
							point.LegendToolTip.Length > 0 ||
							point.LabelToolTip.Length > 0)
						{
							this.toolTipsEnabled = true;
							return true;
						}
					}
				}
			}

			// Iterate through all legends in the legend collection
			foreach(Legend legend in this.chart.Legends)
			{
				// Iterate through all legend items
				foreach(LegendItem item in legend.CustomItems)
				{
					// Check if any legend item tool has a tip
					if(item.ToolTip.Length > 0)
					{
						this.toolTipsEnabled = true;
						return true;
					}
				}
			}

			// Iterate through all titles
			foreach(Title title in this.chart.Titles)
			{
                // Check if title has a tool tip
                if(title.ToolTip.Length > 0)
				{
					this.toolTipsEnabled = true;
					return true;
				}
			}

			// Iterate through all chart areas in the chart area collection
			foreach(ChartArea area in this.chart.ChartAreas)
			{
				// Iterate through all axes in the axis collection
				foreach(Axis axis in area.Axes)
				{
					// Iterate through all strip lines
					foreach(StripLine stripLine in axis.StripLines)
					{
						// Check if any strip lines has a tool tip
						if(stripLine.ToolTip.Length > 0)
						{
							this.toolTipsEnabled = true;
							return true;
						}
					}

					// Iterate through all custom labels in the axis
					foreach(CustomLabel label in axis.CustomLabels)
					{
						// Check if any custom label has a tool tip
						if(label.ToolTip.Length > 0)
						{
							this.toolTipsEnabled = true;
							return true;
						}
					}
				}
			}

			// No tool tips
			this.toolTipsEnabled = false;
			// When nothing has a tool tip, Selection_MouseMove still proceeds if the chart's tool
			// tip event is used.
			return false;
		}

		#endregion

		#region HitTest Methods

        /// <summary>
        /// Get HitTest result object for the specified element
        /// </summary>
        /// <param name="seriesName">Series name</param>
        /// <param name="pointIndex">Point Index</param>
        /// <param name="type">Chart element type</param>
        /// <param name="obj">Chart element object</param>
        /// <returns>Hit Test Result object</returns>
        /// <nodoc />
        private HitTestResult GetHitTestResult( string seriesName, int pointIndex, ChartElementType type, object obj )
        {

            // Create Hit Test Result object
            HitTestResult result = new HitTestResult();

            // Set properties
            if ( seriesName.Length > 0 )
            {
                // An empty series name leaves Series unset. A non-empty name is looked up
                // directly, without the GetIndex check used below.
                result.Series = (Series)this.chart.Series[seriesName];
            }
            result.Object = obj;
            result.PointIndex = (int)pointIndex;
            result.ChartElementType = type;

            // Try find out what does achor to a specific chart area
            switch ( type )
            {
                case ( ChartElementType.Axis ):
                    Axis axis = (Axis)obj;
                    result.Axis = axis;
                    if ( axis != null )
                    {
                        result.ChartArea = axis.chartArea;
                    }
                    break;

                case ( ChartElementType.DataPoint ):
                    // Object becomes the DataPoint only when the series exists and the index is
                    // below its point count. Otherwise Object keeps what Select returned and
                    // ChartArea stays unset.
                    if ( this.chart.Series.GetIndex( seriesName ) >= 0 && pointIndex < this.chart.Series[seriesName].Points.Count )
                    {
                        DataPoint point = this.chart.Series[seriesName].Points[pointIndex];
                        result.Axis = null;
                        // The area is found by the name held in the point's series ChartArea.
                        result.ChartArea = this.chart.ChartAreas[point.series.ChartArea];
                        result.Object = point;
                    }
                    break;

                case ( ChartElementType.DataPointLabel ):
                    if ( this.chart.Series.GetIndex( seriesName ) >= 0 && pointIndex < this.chart.Series[seriesName].Points.Count )
                    {
                        DataPoint point = this.chart.Series[seriesName].Points[pointIndex];
                        result.Axis = null;
                        result.ChartArea = this.chart.ChartAreas[point.series.ChartArea];
                        result.Object = point;
                    }
                    break;

                case ( ChartElementType.GridLines ):
                    Grid grid = (Grid)obj;
                    result.Axis = grid.axis;
                    if ( grid.axis != null )
                    {
                        result.ChartArea = grid.axis.chartArea;
                    }
                    break;

                case ( ChartElementType.LegendArea ):
                    result.Axis = null;
                    result.ChartArea = null;
                    break;

                case ( ChartElementType.LegendItem ):
                    // The legend item's own SeriesPointIndex replaces the index returned by
                    // Select.
                    result.PointIndex = ( (LegendItem)obj ).SeriesPointIndex;
                    result.Axis = null;
                    result.ChartArea = null;
                    break;

                case ( ChartElementType.PlottingArea ):
                    ChartArea area = (ChartArea)obj;
                    result.Axis = null;
                    result.ChartArea = area;
                    break;

                case ( ChartElementType.StripLines ):
                    StripLine stripLine = (StripLine)obj;
                    result.Axis = stripLine.axis;
                    if ( stripLine.axis != null )
                    {
                        result.ChartArea = stripLine.axis.chartArea;
                    }
                    break;

                case ( ChartElementType.TickMarks ):
                    TickMark tickMark = (TickMark)obj;
                    result.Axis = tickMark.axis;
                    if ( tickMark.axis != null )
                    {
                        result.ChartArea = tickMark.axis.chartArea;
                    }
                    break;

                case ( ChartElementType.Title ):
                    result.Axis = null;
                    result.ChartArea = null;
                    break;

                case ( ChartElementType.AxisLabels ):
                    if ( obj is CustomLabel )
                    {
                        CustomLabel label = (CustomLabel)obj;
                        result.Axis = label.axis;
                        result.ChartArea = label.axis.chartArea;
                    }
                    break;

                case ( ChartElementType.AxisLabelImage ):
                    if ( obj is CustomLabel )
                    {
                        CustomLabel label = (CustomLabel)obj;
                        result.Axis = label.axis;
                        result.ChartArea = label.axis.chartArea;
                    }
                    break;

                case ( ChartElementType.AxisTitle ):
                    if ( obj is Axis )
                    {
                        result.Axis = (Axis)obj;
                        result.ChartArea = result.Axis.chartArea;
                    }
                    break;

                case ( ChartElementType.SBLargeDecrement ):
                    AxisScrollBar scrollBar = (AxisScrollBar)obj;
                    result.Axis = scrollBar.axis;
                    if ( scrollBar.axis != null )
                    {
                        result.ChartArea = scrollBar.axis.chartArea;
                    }
                    break;

                case ( ChartElementType.SBLargeIncrement ):
                    scrollBar = (AxisScrollBar)obj;
                    result.Axis = scrollBar.axis;
                    if ( scrollBar.axis != null )
                    {
                        result.ChartArea = scrollBar.axis.chartArea;
                    }
                    break;

                case ( ChartElementType.SBSmallDecrement ):
                    scrollBar = (AxisScrollBar)obj;
                    result.Axis = scrollBar.axis;
                    if ( scrollBar.axis != null )
                    {
                        result.ChartArea = scrollBar.axis.chartArea;
                    }
                    break;

                case ( ChartElementType.SBSmallIncrement ):
                    scrollBar = (AxisScrollBar)obj;
                    result.Axis = scrollBar.axis;
                    if ( scrollBar.axis != null )
                    {
                        result.ChartArea = scrollBar.axis.chartArea;
                    }
                    break;

                case ( ChartElementType.SBThumbTracker ):
                    scrollBar = (AxisScrollBar)obj;
                    result.Axis = scrollBar.axis;
                    if ( scrollBar.axis != null )
                    {
                        result.ChartArea = scrollBar.axis.chartArea;
                    }
                    break;

                case ( ChartElementType.Annotation ):
                    result.Axis = null;
                    result.ChartArea = null;
                    break;
            }

            // Return result object
            return result;
        }

        /// <overloads>
        /// Tests if the specified location is on any on the chart items.
        /// </overloads>
        /// <nodoc/>
        public HitTestResult HitTest( int x, int y )
        {
            // The public overloads default to ignoreTransparent false and requestedElement
            // Nothing. The tool tip timer calls Select with ignoreTransparent true instead.
            return this.HitTest( x, y, false );
        }

        /// <nodoc/>
        public HitTestResult HitTest( int x, int y, bool ignoreTransparent )
        {
            return this.HitTest( x, y, ChartElementType.Nothing, ignoreTransparent );
        }

        /// <nodoc/>
        public HitTestResult HitTest( int x, int y, ChartElementType requestedElement )
        {
            return this.HitTest( x, y, requestedElement, false );
        }

        /// <nodoc/>
        public HitTestResult HitTest( int x, int y, ChartElementType requestedElement, bool ignoreTransparent )
        {
            // Variable which will receive object which has been selected
            string serName;
            ChartElementType selectedchartElement;
            object selectedObject;
            int pointIndex;
            // Select fills all four out values, and the result is built only from them.
            this.chart.chartPicture.Select( x, y, requestedElement, ignoreTransparent, out serName, out pointIndex, out selectedchartElement, out selectedObject );
            return this.GetHitTestResult( serName, pointIndex, selectedchartElement, selectedObject );
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Initializes the selection.
        /// </summary>
        /// <param name="chart">The associated chart.</param>
        internal void Initialize(Chart chart)
        {
            // Get Chart internal reference
            this.chart = chart;

            // Create Tool Tip form and control if needed
            if(this.toolTip == null)
            {

                // Create and initialize tool tip object
                this.toolTip = new System.Windows.Forms.ToolTip();

                // Check if Chart controll is hosted or has parent control
                bool hosted = false;
                // The assertion covers only the read of Parent and is reverted right after it.
                new UIPermission(PermissionState.Unrestricted).Assert();
                // A chart with no parent control is treated as hosted and gets a helper control
                // for the tool tip.
                if(chart.Parent == null)
                {
                    hosted = true;
                }
                System.Security.CodeAccessPermission.RevertAssert();

                // If Chart is hosted create and use helper control
                if(hosted)
                {
                    // Create temporary control which is used as parent of an invisible tool tip
                    this.toolTipControl = new System.Windows.Forms.Control();
                    // The helper control is kept out of the tab order.
                    this.toolTipControl.TabStop = false;

                    // Add the control to the chart
                    chart.Controls.Add(this.toolTipControl);

                    // Set the tool tip control
                    this.toolTip.SetToolTip(this.toolTipControl, "Temp");
                    // Active is set back to true below, after the delays are configured.
                    this.toolTip.Active = false;
                }

                // Initialize tool tip object
                this.toolTip.InitialDelay = 500;
                this.toolTip.AutoPopDelay = 10000;
                this.toolTip.ReshowDelay = 100;
                this.toolTip.Active = true;
                // ShowAlways lets the tool tip appear even when the containing form is not active.
                this.toolTip.ShowAlways = true;
            }
        }

        /// <summary>
        /// Is called when the selection object receives a mouse move event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void Selection_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // If tool tips are disabled exit function
            if(!this.IsToolTipsEnabled() && !this.chart.IsToolTipEventUsed())
            {
                // Returning here means the timer is not started, so no hit test or tool tip update
                // follows this move.
                return;
            }

            // Store mouse event arguments
            this.mouseEventArgs = e;

            // Calculate the time lapse since last tooltip has been shown
            TimeSpan lapse = DateUtil.GetLocalCurrentTime().Subtract(this.lastShownTooltipTime);

            // Check if the fast tool tip reshow needs to be performed
            if(this.toolTipVisible || lapse.TotalMilliseconds < 1000)
            {
                
                // Delays drop to 5 ms only once more than 500 ms have passed since the last tool
                // tip. For example, a 300 ms lapse keeps the current delays, while a 700 ms lapse
                // switches them to 5.
                if(this.toolTip.InitialDelay != 5 && lapse.TotalMilliseconds > 500)
                {
                    // Set tool tip time spans
                    this.toolTip.InitialDelay = 5;
                    this.toolTip.ReshowDelay = 5;
                }

                // Start tool tip timer with short delay
                this.toolTipTimer.Start();
            }
            else
            {
                // Make sure inital delay is set properly
                // (it may have been changed because of the explode, gantt feature)
                if(this.toolTip.InitialDelay != 500)
                {
                    // Set tool tip time spans
                    this.toolTip.InitialDelay = 500;
                    // These restore the values set in Initialize.
                    this.toolTip.ReshowDelay = 100;
                }

                // Stop and start tool tip timer with normal delay
                this.toolTipTimer.Stop();
                // Stop followed by Start restarts the countdown, so the tick fires 100 ms after
                // the last move.
                this.toolTipTimer.Start();
            }
        }

        /// <summary>
        /// Procesess tool tip timer events, determains if tool tip needs to be shown.
        /// </summary>
        /// <param name="myObject">Timer object.</param>
        /// <param name="myEventArgs">Event arguments.</param>
        private void ToolTipTimerEventProcessor(object myObject, System.EventArgs myEventArgs)
        {
            // Variable which will receive object which has been selected
            object selectedObject;
            ChartElementType selectedchartElement;
            int pointIndex;
            string serName;
            // A single space is the "no tool tip" value. It is treated below the same as an empty
            // string.
            string toolTip = " ";

            // Select object at the current location
            this.chart.chartPicture.Select( this.mouseEventArgs.X, this.mouseEventArgs.Y, ChartElementType.Nothing, true, out serName, out pointIndex, out selectedchartElement, out selectedObject );

            // Check if we need to display data point tooltip
            if(selectedchartElement == ChartElementType.DataPoint &&
                this.chart.Series.GetIndex( serName ) >= 0 && pointIndex < this.chart.Series[serName].Points.Count )
            {
                // Use Series tool tip
                DataPoint point = this.chart.Series[serName].Points[pointIndex];
                // Point, point label, annotation and legend texts go through ReplaceKeywords.
                // Custom label, strip line and title texts are used as stored.
                toolTip = point.ReplaceKeywords( point.ToolTip );
            }

            // Check if we need to display data point label tooltip
            if(selectedchartElement == ChartElementType.DataPointLabel &&
                this.chart.Series.GetIndex( serName ) >= 0 && pointIndex < this.chart.Series[serName].Points.Count )
            {
                // Use Series tool tip
                DataPoint point = this.chart.Series[serName].Points[pointIndex];
                toolTip = point.ReplaceKeywords( point.LabelToolTip );
            }

            // Check if we need to display axis labels tooltip
            else if(selectedchartElement == ChartElementType.AxisLabels && selectedObject is CustomLabel)
            {
                // Use custom label tool tip
                toolTip = ((CustomLabel)selectedObject).ToolTip;
            }

            // Check if we need to display annotation tooltip
            else if(selectedchartElement == ChartElementType.Annotation &&
                selectedObject != null && selectedObject is Annotation)
            {
                // Use annotation tool tip
                toolTip = ((Annotation)selectedObject).ReplaceKeywords(((Annotation)selectedObject).ToolTip);
            }

            // Check if we need to display strip line tooltip
            else if(selectedchartElement == ChartElementType.StripLines &&
                selectedObject != null && selectedObject is StripLine)
            {
                // Use strip line tool tip
                toolTip = ((StripLine)selectedObject).ToolTip;
            }

            // Check if we need to display title tooltip
            else if(selectedchartElement == ChartElementType.Title &&
                selectedObject != null && selectedObject is Title)
            {
                // Use title tool tip
                toolTip = ((Title)selectedObject).ToolTip;
            }
            
            // Check if we need to display legend item tool tip
            else if((selectedchartElement == ChartElementType.LegendItem) &&
                ( this.chart.Series.GetIndex( serName ) >= 0))
            {
                // If legend item has tool tip use it
                toolTip = ((LegendItem)selectedObject).ToolTip;
                // An empty legend item tool tip falls back to another text. A point index of -1
                // marks a series item, which uses the series LegendToolTip. Any other index uses
                // that point's LegendToolTip if the index is within range.
                if(toolTip.Length == 0)
                {
                    // Check if legend item is associated with data point or series
                    if(pointIndex == -1)
                    {
                        // Series legend item - use serie tool tip
                        if(serName.Length > 0)
                        {
                            toolTip = this.chart.Series[serName].ReplaceKeywords(this.chart.Series[serName].LegendToolTip);
                        }
                    }
                    else if( pointIndex < this.chart.Series[serName].Points.Count)
                    {
                        // Data point legend item - use point tool tip
                        toolTip = this.chart.Series[serName].Points[pointIndex].ReplaceKeywords(
                            this.chart.Series[serName].Points[pointIndex].LegendToolTip);
                    }
                }
            }

            // If Chart.OnGetToolTipText property is custom set, override toolTip variable with its value

            // Create event arguments
            this.args = new ToolTipEventArgs(this.mouseEventArgs.X, this.mouseEventArgs.Y, toolTip, this.GetHitTestResult( serName, pointIndex, selectedchartElement, selectedObject ));

            // Raise OnGetToolTip event
            chart.OnGetToolTipText(this.args);

            // Reset or update the tool tip
            if(this.args.Text == " " || this.args.Text.Length == 0)
            {
                // An event handler can hide the tool tip by setting Text to "" or " ". Otherwise
                // the text is applied only when the series, point, element type or text differs
                // from the previous tick, so an unchanged target leaves the shown tool tip alone.
                this.toolTip.SetToolTip(this.chart, "");
                this.toolTipVisible = false;
            }
            else if(this.oldSeries != serName ||
                this.oldPoint != pointIndex ||
                this.oldType != selectedchartElement ||
                this.oldToolTip != this.args.Text)
            {
                // Set new tool tip
                this.toolTip.SetToolTip(this.chart, this.args.Text);

                // Get current mouse pointer position
                Point mousePos = Cursor.Position;

                // Move mouse to a new pointer
                Cursor.Position = new Point( mousePos.X, Cursor.Position.Y );

                // Remember last shown tool tip time
                this.lastShownTooltipTime = DateUtil.GetLocalCurrentTime();
                // This flag keeps Selection_MouseMove on the fast path until a tick clears the
                // tool tip.
                this.toolTipVisible = true;
            }

            // Update old values
            this.oldSeries = serName;
            // These values are updated on every tick, including after clearing, so the next tick
            // compares against what this tick found.
            this.oldPoint = pointIndex;
            this.oldType = selectedchartElement;
            this.oldToolTip = this.args.Text;

            // Stop tool tip timer
            this.toolTipTimer.Stop();
        }

        #endregion

    } // End of class
}
