/*
 * Lets the user edit a trend control's options on a page that works on a clone of the control's
 * option data, not the live copy. The constructor clones the data and builds the controls.
 * Initialize then loads the clone into the UI or fills in defaults. Event handlers write some
 * choices back to the clone straight away, and the range checks colour invalid number boxes red
 * and tell the editor site when the error state may have changed. Commit copies every UI value
 * into the clone, gives it to the control and pushes it onto the chart through the static
 * UpdateChartControl, which the pen page sequence also relies on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElleLix.Visualization.GraphicLibraryPublic;
using ElleLix.HistClient.Database;

namespace ElleLix.HistClient.UI
{
	#region Trend Option Editor Page

	/// <summary>
	/// This class represents the trend option editor page for the trend control
	/// that will be dynamically added to the ASPEditor
	/// </summary>
	internal partial class aaTrendOptionEditorPage : UserControl, ICustomConfigurationControl
	{

		#region Member Variables

		//trend option config name string
		private const String TREND_OPTION_CONFIG_NAME = "Trend_Option";

		//flags/members
		private Boolean			m_hasErrors;
		/// <summary>
		/// Clone of the control's option data that this page edits; both Cancel and Commit dispose
		/// it, so the page can't be used again after either call.
		/// </summary>
		private aaTrendOption	m_data;
		/// <summary>
		/// Editor site passed to Initialize; it may be null, so every use is guarded.
		/// </summary>
		private ICustomConfigurationSite    m_editorSite;
		/// <summary>
		/// Trend control that owns the options; it supplies the source data, the number-format
		/// provider and the chart to update.
		/// </summary>
		private TrendClient				m_control;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The controls below are created and laid out by InitializeComponent; they stay null until
		/// it has run.
		/// </summary>
		private System.Windows.Forms.Label lblTrendDuration;
		private System.Windows.Forms.ComboBox cboRetrievalMode;
		private System.Windows.Forms.Label lblRetrievalMode;
		private System.Windows.Forms.Label lblRefreshSecond;
		private System.Windows.Forms.Label lblRefreshInterval;
		private System.Windows.Forms.CheckBox chkFreeze;
		private System.Windows.Forms.CheckBox chkShowSelector;
		private System.Windows.Forms.Label lblFreeze;
		private System.Windows.Forms.Label lblFreezeSecond;
		private System.Windows.Forms.NumericUpDown numFreezeSecond;
		private System.Windows.Forms.NumericUpDown numericRefreshSecond;
		private System.Windows.Forms.CheckBox chkShowContextMenu;
		private ElleLix.HistClient.UI.aaTimeRangePicker m_TimeRangePicker;
		private System.Windows.Forms.Label lblDecimalPlaces;
		private System.Windows.Forms.ComboBox cboDecimalPlaces;
		private System.Windows.Forms.NumericUpDown numRefreshChartInterval;
		private System.Windows.Forms.CheckBox chkRefreshChartInterval;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblTrendBackGroundColor;
		private ElleLix.HistClient.Util.aaColorButton btnTrendBackGroundColor;
		private System.Windows.Forms.Label lblRetrieval;
		private System.Windows.Forms.Label lblChartOptions;
		private System.Windows.Forms.Label lblRefresh;
		private System.Windows.Forms.Label lblChartLabels;
		private System.Windows.Forms.ComboBox cboTrendLabelsDisplay;

		#endregion

		#region Constructors

		/// <summary>
		/// constructor for the parent control
		/// </summary>
		/// <param name="control">TrendClient</param>
		public aaTrendOptionEditorPage(TrendClient control)
		{
			// The clone is taken before the controls exist, so any handler that runs while the UI
			// is being filled already has data to write to.
			m_control = control;

			//clone the data
			m_data = m_control.TrendOptionData.Clone();

			InitializeComponent();

			// Called only after InitializeComponent, so the designer's initial Value settings
			// don't trigger the handlers and clear or change error colours.
			SubscribeEvents();
		}

		#endregion

		#region Event Subscription

		private void SubscribeEvents()
		{
			// Each number box gets the same three handlers: text or value changes clear the red
			// highlight, and leaving the box rechecks its range.
			numericRefreshSecond.ValueChanged += new System.EventHandler(this.numericRefreshSecond_ValueChanged);
            numericRefreshSecond.TextChanged += new System.EventHandler(this.numericRefreshSecond_TextChanged);
            numericRefreshSecond.Leave += new System.EventHandler(this.numericRefreshSecond_Leave);

			numFreezeSecond.ValueChanged += new System.EventHandler(this.numFreezeMinute_ValueChanged);
            numFreezeSecond.TextChanged += new System.EventHandler(this.numFreezeMinute_TextChanged);
            numFreezeSecond.Leave += new System.EventHandler(this.numFreezeMinute_Leave);

			numRefreshChartInterval.ValueChanged += new System.EventHandler(this.numRefreshChartInterval_ValueChanged);
            numRefreshChartInterval.TextChanged += new System.EventHandler(this.numRefreshChartInterval_TextChanged);
            numRefreshChartInterval.Leave += new System.EventHandler(this.numRefreshChartInterval_Leave);
		}

		#endregion

		#region Public Methods /Properties

		/// <summary>
		/// Applies a set of trend options to a chart. It maps the stored retrieval mode and
		/// converts second values to milliseconds, sets the time range, then refreshes data, layout
		/// and pens when the parent is not in its first runtime update.
		/// </summary>
		public static void UpdateChartControl(aaChartControl chartControl, aaTrendOption trendOption,  TrendClient parentControl)
		{
			chartControl.SuppressErrors = parentControl.SuppressErrors;

			// Only Full and Cyclic are recognised; any other stored number leaves the chart's
			// current retrieval mode unchanged.
			if (trendOption.RetrivalMode == Convert.ToInt32(aaRetrievalMode.Full))
			{
				chartControl.Options.RetrievalMode = aaRetrievalMode.Full;
			}
			else if (trendOption.RetrivalMode == Convert.ToInt32(aaRetrievalMode.Cyclic))
			{
				chartControl.Options.RetrievalMode = aaRetrievalMode.Cyclic;
			}

			// At design time the checkbox decides the refresh count, and 0 switches periodic full
			// refresh off; at runtime the stored interval is used even if the checkbox was
			// cleared.
			if (TrendClient.IsDesignMode)
			{
				if (trendOption.EnableRefreshChart)
				{
					chartControl.LiveModeRefreshEntireChartIntervalCount = trendOption.RefreshChartInterval;
				}
				else
				{
					chartControl.LiveModeRefreshEntireChartIntervalCount = 0;
				}
			}
			else
			{
				chartControl.LiveModeRefreshEntireChartIntervalCount = trendOption.RefreshChartInterval;
			}

			// Seconds become whole milliseconds and the fraction is cut off, e.g. 0.25 s gives 250
			// and 1.0005 s gives 1000.
			chartControl.LiveModeIntervalMS = (int)(Convert.ToDouble(trendOption.FreshSecond) * 1000.0);

			chartControl.FreezeDuration = (int)(Convert.ToDouble(trendOption.FreezeSecond) * 1000.0);
			chartControl.AllowFreeze = trendOption.AllowFreeze;
			chartControl.ShowPenSelector = trendOption.ShowSelector;

			chartControl.EnableContextMenu = trendOption.ShowContextMenu;
			chartControl.BackgroundColor = trendOption.TrendBackGroundColor;
			chartControl.ShowPenSelector = trendOption.ShowSelector;

            // Custom ranges keep their fixed start and end times; every other range is stored only
            // as a duration relative to now.
            if (trendOption.RangeEnumeration == aaTimeRangeEnumeration.Custom_Event
                || trendOption.RangeEnumeration == aaTimeRangeEnumeration.Custom_Time
                || trendOption.RangeEnumeration == aaTimeRangeEnumeration.Custom_RealTime
                || trendOption.RangeEnumeration == aaTimeRangeEnumeration.Custom_RealTime_Event)
            {
                chartControl.TimeRangePicker.SetStartAndEndTimes(trendOption.StartTime, trendOption.EndTime, trendOption.RangeEnumeration);
            }
            else
            {
                chartControl.TimeRangePicker.DurationMS = trendOption.Duration;
            }

			chartControl.TrendLabelsDisplay = trendOption.TrendLabelsDisplay;

			// In replay mode the fixed times are kept; otherwise the picker moves its window to
			// the current time.
			if (!trendOption.InReplayMode)
			{
				chartControl.TimeRangePicker.RefreshTimes(true);
			}

			//during runtime, the chart is actually updated in parent control load, so no need for updating
			//because updating the chart at this stage caused the start time value to restore to 
			//the default one: now-4hrs.
			if (!parentControl.m_inInitialRuntimeChartUpdate || TrendClient.IsDesignMode)
			{
				chartControl.RefreshData();

				parentControl.ResizeChartControl();

				chartControl.Refresh();

				parentControl.Refresh();

				// Pens are reapplied only at runtime, using the parent's pen data and server list.
				if (!TrendClient.IsDesignMode)
				{
					//also need to update the chart to refresh the pens.
					aaPenEditorPage.UpdateChartControl(chartControl, 
						parentControl.PenData, parentControl, parentControl.Servers);
				}
			}

		}

		/// <summary>
		/// gets the flag indicating if any of the user inputs have errors
		/// </summary>
		public Boolean HasErrors
		{
			// Set by Initialize from the clone and by Validate; the Leave handlers never change
			// it.
			get { return m_hasErrors; }
		}

		/// <summary>
		/// cancels any changes that have been made
		/// </summary>
		public void Cancel()
		{
			// Discards the edits by disposing the clone without giving it to the control.
			m_data.Dispose();
		}

		/// <summary>
		/// sets the default state of the control's ui
		/// and data elements
		/// </summary>
		public void Clear()
		{
			//clear the data
			m_data.Clear();

			//update the ui
			UpdateUIFromData();
		}

		/// <summary>
		/// saves any changes made, to the clone into the 
		/// ASPEditorData source clone for the site
		/// </summary>
		public void Commit()
		{
			//update the data
			UpdateData();

			//set the data on the hist trend option control
			m_control.TrendOptionData = m_data;

			// Runs after the clone has been given to the control, so the chart and the control
			// hold the same option values.
			UpdateChartControl(m_control.ChartControl, m_data, m_control);

			m_data.Dispose();
		}

		/// <summary>
		/// initializes the contents of the control, creating the original 
		/// clone to work with, using the ASPEditorData source sent
		/// </summary>
		/// <param name="animationEditor">the ICustomConfigurationSite object for the editor</param>
		public void Initialize(ElleLix.Visualization.GraphicLibraryPublic.ICustomConfigurationSite animationEditor)
		{
			//keep a reference to editorsite object of the ASPEditor
			m_editorSite = animationEditor;

			//set the editability of the ref start time
			m_TimeRangePicker.StartDateControl.Enabled = false;
			// The date fields stay locked; times are set only through the duration or range
			// selection.
			m_TimeRangePicker.EndDateControl.Enabled = false;

			//if data exists, update the UI from it
			if (m_data != null)
			{
				//update the ui from the data
				UpdateUIFromData();

				//get the errors state
				m_hasErrors = m_data.HasErrors;
			}
			else //set default values for the ui
			{
				
				
				// Defaults used when there is no clone: first decimal-places, label and retrieval
				// entries, periodic refresh every 100 intervals, a 300000 ms (five-minute) window
				// and a white background.
				cboDecimalPlaces.SelectedIndex = 0;
			
				chkRefreshChartInterval.Checked = true;
				numRefreshChartInterval.Value = 100;


				cboTrendLabelsDisplay.SelectedIndex = 0;
				cboRetrievalMode.SelectedIndex = 0;
				chkFreeze.Checked = false;
				chkShowContextMenu.Checked = true;
				chkShowSelector.Checked = false;
				m_TimeRangePicker.DurationMS = 300000;
				m_TimeRangePicker.RefreshTimes(true);
				numericRefreshSecond.Value = 0;
				numFreezeSecond.Value = 0;
				btnTrendBackGroundColor.BackColor = Color.White;
			}

			//set ui state
			if (m_editorSite != null && m_editorSite.IsReadOnly)
			    this.Enabled = false;
		}

		/// <summary>
		/// updates the user controls from the data object
		/// </summary>
		public void UpdateUIFromData()
		{
			//don't update if the data is null
			if (m_data != null)
			{
                // The combo lists Cyclic first and Full second, so Full maps to index 1 and Cyclic
                // to index 0. Setting the index also fires the SelectedIndexChanged handler, which
                // writes the same mode back to the clone.
                if (m_data.RetrivalMode == Convert.ToInt32(aaRetrievalMode.Full))
                    cboRetrievalMode.SelectedIndex = 1;
                else if (m_data.RetrivalMode == Convert.ToInt32(aaRetrievalMode.Cyclic))
                    cboRetrievalMode.SelectedIndex = 0;


				// Setting an index out of range throws, so stored values must match the combo's
				// entry count; for example, pen precision must be 0 to 15 for the 16 decimal-place
				// entries.
				cboTrendLabelsDisplay.SelectedIndex = m_data.TrendLabelsDisplay;
				chkFreeze.Checked = m_data.AllowFreeze;
				chkShowContextMenu.Checked = m_data.ShowContextMenu;
				chkShowSelector.Checked = m_data.ShowSelector;
                if (m_data.RangeEnumeration == aaTimeRangeEnumeration.Custom_Event
                    || m_data.RangeEnumeration == aaTimeRangeEnumeration.Custom_Time
                    || m_data.RangeEnumeration == aaTimeRangeEnumeration.Custom_RealTime_Event
                    || m_data.RangeEnumeration == aaTimeRangeEnumeration.Custom_RealTime) //custom range
                {

                    m_TimeRangePicker.SetStartAndEndTimes(m_data.StartTime, m_data.EndTime, m_data.RangeEnumeration);
                }
                else //duration
                {
                    m_TimeRangePicker.DurationMS = m_data.Duration;
                }

				// Assigning a value outside a box's Minimum and Maximum throws; the refresh box
				// accepts 0.25 to 300 seconds.
				numericRefreshSecond.Value = m_data.FreshSecond;
				numFreezeSecond.Value = m_data.FreezeSecond;
				cboDecimalPlaces.SelectedIndex = m_data.PenPrecision;
				chkRefreshChartInterval.Checked = m_data.EnableRefreshChart;
				numRefreshChartInterval.Value = (decimal)m_data.RefreshChartInterval;
				// Rebuilding the colour from its ARGB value keeps the shade but loses any named or
				// system colour identity.
				btnTrendBackGroundColor.BackColor = Color.FromArgb(m_data.TrendBackGroundColor.ToArgb());

			}
		}

		/// <summary>
		/// updates the control when the theme colors change
		/// </summary>
		public void UpdateThemeColors()
		{
		}

		/// <summary>
		/// validates the input
		/// </summary>
		public void Validate()
		{
			// Runs all three range checks and records whether any of them failed.
			m_hasErrors = !AllValuesInRange();
		}

		#endregion

		#region Helper Controls and Methods

		private void numericRefreshSecond_TextChanged(object sender, EventArgs e)
		{
			// Any edit clears the red error colour; the colour comes back only when a range check
			// fails again.
			numericRefreshSecond.BackColor = Color.FromKnownColor(KnownColor.Window);
		}

		private void numericRefreshSecond_ValueChanged(object sender, EventArgs e)
		{
			numericRefreshSecond.BackColor = Color.FromKnownColor(KnownColor.Window);
		}

		private void numericRefreshSecond_Leave(object sender, EventArgs e)
		{
			// Notifies the site only when this box's state disagrees with the stored flag. For
			// example, if the flag is false and the box is invalid, the check returns false, both
			// sides match and the site is told.
			if (m_hasErrors == RefreshSecondValuesInRange())
			{
               if (m_editorSite != null)
                   m_editorSite.ErrorStateChanged();
			}
		}
		/// <summary>
		/// Validates the range of the refresh second numericUpDown control
		/// </summary>
		private Boolean RefreshSecondValuesInRange()
		{
			// Marks the box red and returns false when its text is empty or its value lies outside
			// Minimum and Maximum; the value is read with the control's format provider.
			Boolean columnIsValid = true;

			//validate the range
			Decimal range = Convert.ToDecimal(numericRefreshSecond.Value, m_control.Provider);
			if (String.IsNullOrEmpty(numericRefreshSecond.Text) ||
				range > numericRefreshSecond.Maximum || range < numericRefreshSecond.Minimum)
			{
				numericRefreshSecond.BackColor = Color.Red;
				columnIsValid = false;
			}

			return columnIsValid;
		}

		private void numFreezeMinute_TextChanged(object sender, EventArgs e)
		{
			// Same pattern as the refresh box, applied to the freeze-time box.
			numFreezeSecond.BackColor = Color.FromKnownColor(KnownColor.Window); ;
		}

		private void numFreezeMinute_ValueChanged(object sender, EventArgs e)
		{
			numFreezeSecond.BackColor = Color.FromKnownColor(KnownColor.Window); ;
		}

		private void numFreezeMinute_Leave(object sender, EventArgs e)
		{
			// Same disagreement test as the refresh box: the site hears about it when the stored
			// flag matches this box's check result.
			if (m_hasErrors == FreezeMinuteValuesInRange())
			{
				if (m_editorSite != null)
					m_editorSite.ErrorStateChanged();
			}
		}

		private Boolean FreezeMinuteValuesInRange()
		{
			// Empty text or a value outside 0 to 100000 seconds turns the box red and gives false.
			Boolean colFourIsGood = true;

			//validate the range
			Decimal range = Convert.ToDecimal(numFreezeSecond.Value, m_control.Provider);
			if (String.IsNullOrEmpty(numFreezeSecond.Text) ||
				range > numFreezeSecond.Maximum || range < numFreezeSecond.Minimum)
			{
				numFreezeSecond.BackColor = Color.Red;
				colFourIsGood = false;
			}

			return colFourIsGood;
		}

		private void numRefreshChartInterval_TextChanged(object sender, EventArgs e)
		{
			// Same pattern again, applied to the refresh-interval box.
			numRefreshChartInterval.BackColor = Color.FromKnownColor(KnownColor.Window); ;
		}

		private void numRefreshChartInterval_ValueChanged(object sender, EventArgs e)
		{
			numRefreshChartInterval.BackColor = Color.FromKnownColor(KnownColor.Window); ;
		}

		private void numRefreshChartInterval_Leave(object sender, EventArgs e)
		{
			if (m_hasErrors == RefreshChartIntervalValuesInRange())
			{
				if (m_editorSite != null)
					m_editorSite.ErrorStateChanged();
			}
		}

		private Boolean RefreshChartIntervalValuesInRange()
		{
			// The value is read as a whole number before it is compared with the box's limits.
			Boolean colFiveIsGood = true;

			//validate the range
			Int32 range = Convert.ToInt32(numRefreshChartInterval.Value, m_control.Provider);
			if (String.IsNullOrEmpty(numRefreshChartInterval.Text) ||
				range > numRefreshChartInterval.Maximum || range < numRefreshChartInterval.Minimum)
			{
				numRefreshChartInterval.BackColor = Color.Red;
				colFiveIsGood = false;
			}

			return colFiveIsGood;
		}
		private Boolean AllValuesInRange()
		{
			// Uses the non-short-circuit & so all three checks run and every invalid box is turned
			// red, not just the first one found.
			Boolean allAreGood = RefreshSecondValuesInRange()
								& FreezeMinuteValuesInRange()
								& RefreshChartIntervalValuesInRange();

			return allAreGood;
		}

		#endregion

		#region  Field element Changed Event Handlers

		//field column
		private void cboRetrievalMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Compares the shown text with the localised resource names, so the stored mode
			// changes only when the text matches one of them exactly.
			if (cboRetrievalMode.Text == Resources.RetrievalMode_Full)
			{
				m_data.RetrivalMode = Convert.ToInt32(aaRetrievalMode.Full);
				return;
			}
			if (cboRetrievalMode.Text == Resources.RetrievalMode_Cyclic)
			{
				m_data.RetrivalMode = Convert.ToInt32(aaRetrievalMode.Cyclic);
			}
		}

		#endregion

		#region Data/UIUpdate Methods

		/// <summary>
		/// update the data clone elements with VisualInfo UI elements values
		/// </summary>
		private void UpdateData()
		{
			// Copies every UI value into the clone. The time range must be refreshed before it is
			// read, so relative ranges end at the current time.
			m_data.AllowFreeze = chkFreeze.Checked;

            // This test uses the range kind stored in the clone before it is replaced from the
            // picker below, so a range newly chosen in the picker follows the kind saved earlier.
            if ((m_data.RangeEnumeration != aaTimeRangeEnumeration.Custom_Event
                && m_data.RangeEnumeration != aaTimeRangeEnumeration.Custom_Time
                && m_data.RangeEnumeration != aaTimeRangeEnumeration.Custom_RealTime
                && m_data.RangeEnumeration != aaTimeRangeEnumeration.Custom_RealTime_Event
                && m_data.RangeEnumeration != aaTimeRangeEnumeration.Last_Polling_Cycle
                && m_data.RangeEnumeration != aaTimeRangeEnumeration.Entire_History)
                )
			{
				m_TimeRangePicker.RefreshTimes(true);
			}
			
			m_data.Duration = m_TimeRangePicker.DurationMS;
			m_data.StartTime = m_TimeRangePicker.StartDate;
			m_data.EndTime = m_TimeRangePicker.EndDate;
			m_data.RangeEnumeration = m_TimeRangePicker.TimeDuration;
			// The number boxes' values are converted with the control's provider; the label index
			// is also written here as well as in its change handler.
			m_data.FreshSecond = Convert.ToDecimal(numericRefreshSecond.Value, m_control.Provider);
			m_data.FreezeSecond = Convert.ToDecimal(numFreezeSecond.Value, m_control.Provider);
			m_data.ShowContextMenu = chkShowContextMenu.Checked;
			m_data.ShowSelector = chkShowSelector.Checked;
			m_data.PenPrecision = cboDecimalPlaces.SelectedIndex;
			m_data.EnableRefreshChart = chkRefreshChartInterval.Checked;
			m_data.RefreshChartInterval = Convert.ToInt32(numRefreshChartInterval.Value, m_control.Provider);
			m_data.TrendBackGroundColor = btnTrendBackGroundColor.BackColor;
			m_data.TrendLabelsDisplay = cboTrendLabelsDisplay.SelectedIndex;
		}

		#endregion

		/// <summary>
		/// The interval box can be edited only while periodic full refresh is on; its value is kept
		/// either way.
		/// </summary>
		private void chkRefreshChartInterval_CheckedChanged(object sender, EventArgs e)
		{
			if (chkRefreshChartInterval.Checked)
			{
				numRefreshChartInterval.Enabled = true;

			}
			else
			{
				numRefreshChartInterval.Enabled = false;
			}
		}

		private void chkFreeze_CheckedChanged(object sender, EventArgs e)
		{
			// The freeze box and its label follow the checkbox; the stored value stays in place
			// when it is disabled.
			numFreezeSecond.Enabled = chkFreeze.Checked;
			lblFreeze.Enabled = chkFreeze.Checked;
		}

		/// <summary>
		/// Limits the window so it starts no earlier than two years before now, then copies the
		/// picker's state to the clone.
		/// </summary>
		private void m_TimeRangePicker_Leave(object sender, EventArgs e)
		{
            DateTime endDate = m_TimeRangePicker.EndDate;
            DateTime minDate = ArchestrA.Common.Util.DateUtil.GetLocalCurrentTime().AddYears(-2);
            // With the end at now, the limit is about two years; a three-year duration is cut to
            // that length, and an earlier end date shrinks it further.
            TimeSpan maxTimeSpan = endDate - minDate;
            if (m_TimeRangePicker.DurationMS > maxTimeSpan.TotalMilliseconds)
            {
                m_TimeRangePicker.DurationMS = (Int64)(maxTimeSpan.TotalMilliseconds);
            }

            m_data.StartTime = m_TimeRangePicker.StartDate;
            m_data.EndTime = m_TimeRangePicker.EndDate;
            m_data.RangeEnumeration = m_TimeRangePicker.TimeDuration;
            m_data.Duration = m_TimeRangePicker.DurationMS;

            // Only the two fixed custom ranges set replay mode; in replay mode UpdateChartControl
            // keeps the fixed times and does not move the window.
            if (m_data.RangeEnumeration == aaTimeRangeEnumeration.Custom_Event
                || m_data.RangeEnumeration == aaTimeRangeEnumeration.Custom_Time)
                m_data.InReplayMode = true;
            else
                m_data.InReplayMode = false;

            // Moves relative windows to the current time; custom, last-polling-cycle and
            // entire-history ranges keep their times.
            if ((m_data.RangeEnumeration != aaTimeRangeEnumeration.Custom_Event
                && m_data.RangeEnumeration != aaTimeRangeEnumeration.Custom_Time
                && m_data.RangeEnumeration != aaTimeRangeEnumeration.Custom_RealTime
                && m_data.RangeEnumeration != aaTimeRangeEnumeration.Custom_RealTime_Event
                && m_data.RangeEnumeration != aaTimeRangeEnumeration.Last_Polling_Cycle
                && m_data.RangeEnumeration != aaTimeRangeEnumeration.Entire_History)
                )
            {

                m_TimeRangePicker.RefreshTimes(true);
            }
		}

		private void cboTrendLabelsDisplay_SelectedIndexChanged(object sender, EventArgs e)
		{
            // Saved to the clone straight away, so the choice is kept even if Commit's own copy is
            // skipped.
            m_data.TrendLabelsDisplay = cboTrendLabelsDisplay.SelectedIndex;
		}
	}
	#endregion
}
