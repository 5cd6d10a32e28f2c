/*
 * Plots each visible pen on its own value scale, drawn as 0 to 100 percent, over a UTC time window
 * held as an end time plus a span. Pens come in through AddRTTag and AddTagsForRTT. In live mode a
 * UI timer moves the end to the current time on each tick. When Dirty was set by an edit, the tick
 * raises OnRefreshData before taking new rows from the trend container; otherwise it only takes
 * the new rows. Rows are copied into each pen's samples incrementally, using a per-pen count of
 * rows already taken, and history data sets go in through AssignHistory. Most time, scale and pen
 * changes end in Draw, which rebuilds every series from the samples on the UI thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Dundas.Charting.WinControl;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// The trend chart of the real-time trend: pens with their own value scales over a time axis,
    /// live mode on a timer (samples from the trend container), history requests per server, freeze,
    /// scaling, cursors and the look of plot and grid. Draws on the chart of part 020.
    /// </summary>
    public class aaChartControl : UserControl
    {
        public delegate void PenSelectionChangedDelegate();
        public delegate void PenDisplayChangedDelegate();

        /// <summary>Pen properties that an editor changes from outside.</summary>
        public enum aaPropertyType { PenName, PenMin, PenMax, PenDescription, PenUnit, PenDataSrc, PenHistTag }

        /// <summary>Chart-wide options: the retrieval mode of history requests and the display time zone.</summary>
        public class ChartOptions
        {
            /// <summary>
            /// Mode that GetRetrievalOptions puts into each history request.
            /// </summary>
            public aaRetrievalMode RetrievalMode = aaRetrievalMode.Cyclic;
            public aaTimeZone TimeZone = new aaTimeZoneList().LocalTimeZone;
        }

        /// <summary>A time-axis cursor: its time (UTC).</summary>
        public class TimeAxisCursor
        {
            /// <summary>
            /// Kept in UTC; SetXCursorPos converts local times, and DateTimeAtCursor pulls the
            /// cursor back into the window.
            /// </summary>
            public DateTime Time;
        }

        /// <summary>
        /// Step for value-scale zoom and move; e.g. a 0..100 scale zoomed in once becomes 5..95,
        /// and moved once becomes 10..110 or -10..90.
        /// </summary>
        private const double ScaleStepPercent = 10.0;

        private readonly Chart m_chart;
        private readonly ChartArea m_area;
        /// <summary>
        /// A Windows Forms timer, so LiveTick and everything it calls run on the UI thread.
        /// </summary>
        private readonly System.Windows.Forms.Timer m_liveTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// All pens in the order they were added: the draw order, and what SelectedIndex indexes;
        /// m_rtItems is the set read for live rows and history requests, and both lists are filled
        /// by AddRTTag and trimmed by Remove.
        /// </summary>
        private readonly List<ITrendItemImpl> m_items = new List<ITrendItemImpl>();
        private readonly List<aaRTTrendItem> m_rtItems = new List<aaRTTrendItem>();
        private readonly aaTimeRangePicker m_timeRangePicker = new aaTimeRangePicker();
        /// <summary>
        /// -1 means no pen is selected.
        /// </summary>
        private int m_selectedIndex = -1;
        private bool m_liveMode;
        private int m_liveIntervalMS = 1000;
        /// <summary>
        /// Always UTC once set through EndTime, UpdateTrendTime or LiveTick; the start is derived
        /// from it and the span.
        /// </summary>
        private DateTime m_endTime = DateTime.UtcNow;
        /// <summary>
        /// Per pen id, how many rows of the container's list have already been copied into the pen;
        /// ResetData clears it so the next pull reads every row again.
        /// </summary>
        private readonly Dictionary<string, int> m_rowsTaken = new Dictionary<string, int>();
        private ITrendContainer m_container;
        /// <summary>
        /// Always positive, because its setters reject zero and negative values.
        /// </summary>
        private TimeSpan m_timeSpan = TimeSpan.FromMinutes(1);

        public aaChartControl() : this(false)
        {
        }

        public aaChartControl(bool rtTrendMode)
        {
            RTTrendControlMode = rtTrendMode;
            m_chart = new Chart();
            m_chart.Dock = DockStyle.Fill;
            m_area = m_chart.ChartAreas.Add("Default");
            m_area.AxisX.Margin = false;
            // Placeholder series; Draw removes it and adds it again on every rebuild.
            m_chart.Series.Add("time").XValueType = ChartValueTypes.DateTime;
            m_chart.Legends.Clear();
            Controls.Add(m_chart);
            // LiveTick runs only while the timer is enabled through LiveMode.
            m_liveTimer.Tick += delegate { LiveTick(); };
            TimeAxisCursor1 = new TimeAxisCursor();
            TimeAxisCursor2 = new TimeAxisCursor();
            TimeAxisCursor1Pen = new aaPenProperties();
            TimeAxisCursor2Pen = new aaPenProperties();
            ValueAxisCursor1Pen = new aaPenProperties();
            ValueAxisCursor2Pen = new aaPenProperties();
            Options = new ChartOptions();
            Requests = new SortedList();
            GridColor = Color.Gray;
            PlotColor = Color.White;
            // Draw splits each axis into this many grid and label steps.
            NumTimeAxisValues = 6;
            NumValueAxisValues = 6;
        }

        #region Events
        public event TrendDataRefreshed OnRefreshData;
        public event PenSelectionChangedDelegate OnPenSelectionChanged;
        public event PenDisplayChangedDelegate OnPenDisplayChanged;
        #endregion

        #region Appearance (applied to the chart when drawn)
        public aaTrendGradientType BackGradient { get; set; }
        public Color BackGradientEndColor { get; set; }
        public string BackImage { get; set; }
        public Color BackgroundColor { get { return BackColor; } set { BackColor = value; } }
        public Color BorderColor { get; set; }
        public new DashStyle BorderStyle { get; set; }
        public int BorderWidth { get; set; }
        public aaChartType ChartType { get; set; }
        public bool CurrentTagVisible { get; set; }
        public aaDataPointLabelingType DataPointLabelType { get; set; }
        public DisplayModeEnum DisplayMode { get; set; }
        public Feature1DisplayModeEnum Feature1DisplayMode { get; set; }
        public int Elevation3D { get; set; }
        public bool Enable3D { get; set; }
        public int Perspective3D { get; set; }
        public int PointDepth3D { get; set; }
        public int PointGapDepth3D { get; set; }
        public bool RightAngledAxes3D { get; set; }
        public int Rotation3D { get; set; }
        public bool EnableContextMenu { get; set; }
        public Color GridColor { get; set; }
        public bool GridHorizontal { get; set; }
        public DashStyle GridStyle { get; set; }
        public bool GridVertical { get; set; }
        public int GridWidth { get; set; } = 1;
        public Color HighlightColor { get; set; }
        public bool HighlightCurrentTag { get; set; }
        public bool AllowHighlightPen { get; set; }
        public int HighlightPenWidth { get; set; } = 2;
        public Color HighlightShadowColor { get; set; }
        public int HighlightShadowOffset { get; set; }
        public bool ItemsListVisible { get; set; }
        public bool LimitsVisible { get; set; }
        public bool MovingAverageMode { get; set; }
        public int MovingAverageSamples { get; set; }
        public int NumDataPointLabels { get; set; }
        public int NumTimeAxisGridPerValue { get; set; }
        public int NumTimeAxisValues { get; set; }
        public int NumValueAxisGridPerValue { get; set; }
        public int NumValueAxisValues { get; set; }
        public int NumXValueAxisGridLinesPerLabel { get; set; }
        public int NumXValueAxisLabels { get; set; }
        public int PanPercentage { get; set; } = 75;
        public int PenSelectorHeight { get; set; }
        public int PenUQRelativeOpacity { get; set; }
        public int PenUQRelativeThickness { get; set; }
        public Color PlotColor { get; set; }
        public aaTrendGradientType PlotGradient { get; set; }
        public Color PlotGradientEndColor { get; set; }
        public string PlotImage { get; set; }
        public string PrintTitle { get; set; }
        public bool PrintTitleVisible { get; set; }
        public bool PrintTrendItemsList { get; set; }
        public bool PublicAnnotationsVisible { get; set; }
        public bool RetrieveAnnotations { get; set; }
        public bool ShowPenSelector { get; set; } = true;
        public bool ShowTimeAxisCursorDifference { get; set; }
        public bool ShowTimeAxisCursors { get; set; }
        public bool ShowValueAxisCursors { get; set; }
        public bool ShowValuesAtCursors { get; set; }
        public bool SingleTagMode { get; set; }
        public bool StackTraces { get; set; }
        public bool SummaryDataMode { get; set; }
        public bool SuppressErrors { get; set; }
        public Color TargetRegionExcursionColor { get; set; }
        public aaTargetRegionExcursionType TargetRegionExcursionType { get; set; }
        public int TargetRegionOpacity { get; set; }
        public aaPenProperties TimeAxisCursor1Pen { get; set; }
        public aaPenProperties TimeAxisCursor2Pen { get; set; }
        public aaPenProperties ValueAxisCursor1Pen { get; set; }
        public aaPenProperties ValueAxisCursor2Pen { get; set; }
        public Color TimeAxisLabelColor { get; set; }
        public int TimeAxisZoomOutPercentage { get; set; } = 25;
        public int TraceGradientEndingPercentage { get; set; }
        public int TraceGradientStartingPercentage { get; set; }
        public aaTraceGradientType TraceGradientType { get; set; }
        public int TrendLabelsDisplay { get; set; }
        public aaValueAxisLabelEnumeration ValueAxisLabel { get; set; }
        public DateTime DemoExpiration { get; set; }
        public DateTime GraceModeExpiration { get; set; }
        public bool AllowGridEditing { get; set; }
        public bool AlwaysUseFullForXYScatterPlots { get; set; }
        public int UpdateToCurrentTimeButtonState { get; set; }
        #endregion

        #region State
        /// <summary>The owner of the pens' samples; when it has fetched history the chart takes the samples.</summary>
        public ITrendContainer TrendContainer
        {
            get { return m_container; }
            set
            {
                // Unhooks the old container so it no longer triggers pulls into this chart.
                if (m_container != null)
                    m_container.OnDataSetForTrendFetched -= ContainerDataSetFetched;
                m_container = value;
                if (m_container != null)
                    m_container.OnDataSetForTrendFetched += ContainerDataSetFetched;
            }
        }

        private void ContainerDataSetFetched(object sender, EventArgs e)
        {
            // A fetched data set only triggers a pull of the new rows and a redraw.
            PullLiveData();
        }
        public object Servers { get; set; }
        public ChartOptions Options { get; private set; }
        public SortedList Requests { get; private set; }
        public bool RTTrendControlMode { get; set; }
        public bool RTTrendControlDesignMode { get; set; }
        public bool Dirty { get; set; }
        public bool InHistoryDataUpdateThread { get; set; }
        public bool InReplayMode { get; set; }
        public bool IsInRefreshMethod { get; private set; }
        public bool BDateTimeChanged { get; set; }
        public bool BOnlyRefresh { get; set; }
        public bool BTimeChanged { get; set; }
        public string OwningObjectName { get; set; }
        public aaTimeRangePicker TimeRangePicker { get { return m_timeRangePicker; } }
        public TimeAxisCursor TimeAxisCursor1 { get; private set; }
        public TimeAxisCursor TimeAxisCursor2 { get; private set; }
        public bool AllowFreeze { get; set; }
        public bool FreezeModeOn { get; set; }
        /// <summary>Live ticks a freeze lasts (0: until reset).</summary>
        public int FreezeDuration { get; set; }
        /// <summary>
        /// Counts live ticks down while frozen, starting from FreezeDuration; e.g. 5 with a 1000 ms
        /// interval unfreezes on the fifth tick, about 5 seconds later.
        /// </summary>
        public int m_FreezeIntervalCount;
        public bool LiveModeRefreshEntireChart { get; set; }
        public int LiveModeRefreshEntireChartIntervalCount { get; set; }

        /// <summary>End of the shown range (UTC).</summary>
        public DateTime EndTime
        {
            get { return m_endTime; }
            // Local times are converted; Utc and Unspecified values are stored as given.
            set { m_endTime = value.Kind == DateTimeKind.Local ? value.ToUniversalTime() : value; }
        }

        /// <summary>Start of the shown range (UTC): the end less the span.</summary>
        public DateTime StartTime
        {
            // Derived every time it is read, so moving the end moves the start with it.
            get { return m_endTime - m_timeSpan; }
            set
            {
                DateTime start = value.Kind == DateTimeKind.Local ? value.ToUniversalTime() : value;
                // The end stays fixed and the span changes; e.g. end 12:00 and start 11:30 give 30
                // minutes, while a start at or after the end is ignored.
                if (start < m_endTime)
                    m_timeSpan = m_endTime - start;
            }
        }

        public TimeSpan TimeSpan
        {
            get { return m_timeSpan; }
            set { if (value > TimeSpan.Zero) m_timeSpan = value; }
        }

        public bool LiveMode
        {
            get { return m_liveMode; }
            set
            {
                m_liveMode = value;
                // Applies the 50 ms floor again, because m_liveIntervalMS is initialized directly
                // without it.
                m_liveTimer.Interval = Math.Max(50, m_liveIntervalMS);
                // In design mode the timer stays off, even though LiveMode still reads true.
                m_liveTimer.Enabled = value && !RTTrendControlDesignMode;
            }
        }

        public int LiveModeIntervalMS
        {
            get { return m_liveIntervalMS; }
            // Values below 50 are raised to 50 ms.
            set { m_liveIntervalMS = Math.Max(50, value); m_liveTimer.Interval = m_liveIntervalMS; }
        }
        #endregion

        #region Items
        /// <summary>
        /// Returns a copy, so changes to the array do not touch the chart's pens.
        /// </summary>
        public ITrendItemImpl[] Items { get { return m_items.ToArray(); } }

        public List<aaRTTrendItem> RTTItemsForRetrieval
        {
            get { return m_rtItems; }
            set
            {
                // Replaces the contents of the same list and leaves m_items alone, so the two
                // lists can then differ.
                m_rtItems.Clear();
                if (value != null)
                    m_rtItems.AddRange(value);
            }
        }

        public int SelectedIndex
        {
            get { return m_selectedIndex; }
            set
            {
                // Values past the end clamp to the last pen, and with no pens to -1; a negative
                // value is stored as given and reads as no selection.
                int index = value < m_items.Count ? value : m_items.Count - 1;
                if (index != m_selectedIndex)
                {
                    m_selectedIndex = index;
                    if (OnPenSelectionChanged != null)
                        OnPenSelectionChanged();
                    // The event and the repaint happen only when the index actually changes.
                    Invalidate(true);
                }
            }
        }

        public ITrendItemImpl SelectedItem
        {
            get { return m_selectedIndex >= 0 && m_selectedIndex < m_items.Count ? m_items[m_selectedIndex] : null; }
            // An item that is not on the chart gives -1 and clears the selection.
            set { SelectedIndex = value == null ? -1 : m_items.IndexOf(value); }
        }

        public int GetSortIndependentIndex(ITrendItemImpl item)
        {
            // The position in add order, less any removed pens; -1 when the item is absent.
            return m_items.IndexOf(item);
        }

        public void AddRTTag(aaRTTrendItem item)
        {
            if (item == null)
                return;
            m_items.Add(item);
            m_rtItems.Add(item);
            // The first pen becomes selected without raising OnPenSelectionChanged.
            if (m_selectedIndex < 0)
                m_selectedIndex = 0;
            // Nothing is drawn here; Dirty makes the next live tick run a full refresh.
            Dirty = true;
        }

        /// <summary>Adds pens to those on the chart (at run time the callers pass only the new ones).</summary>
        public void AddTagsForRTT(aaRTTrendItem[] items)
        {
            if (items != null)
            {
                foreach (aaRTTrendItem item in items)
                    AddRTTag(item);
            }
            // Sets Dirty and redraws once after all adds, even when items is null.
            UpdateTrend(true);
        }

        public void Remove(ITrendItemImpl item)
        {
            int index = m_items.IndexOf(item);
            if (index < 0)
                return;
            m_items.RemoveAt(index);
            // A pen that is not an aaRTTrendItem gives null here, which the list does not contain.
            m_rtItems.Remove(item as aaRTTrendItem);
            // The index is kept and so points to the next pen; when the last pen was removed, it
            // moves to the new last pen, or to -1 when none is left.
            if (m_selectedIndex >= m_items.Count)
                m_selectedIndex = m_items.Count - 1;
            UpdateTrend(false);
        }

        public bool MoveNextTag()
        {
            if (m_items.Count == 0)
                return false;
            // Wraps around; e.g. with 3 pens, index 2 goes to 0 and -1 goes to 0.
            SelectedIndex = (m_selectedIndex + 1) % m_items.Count;
            return true;
        }

        public bool MovePreviousTag()
        {
            if (m_items.Count == 0)
                return false;
            // Wraps around; e.g. with 3 pens, index 0 goes to 2 and -1 goes to 1.
            SelectedIndex = (m_selectedIndex - 1 + m_items.Count) % m_items.Count;
            return true;
        }

        /// <summary>
        /// Raises the event and repaints even when nothing changed; the result only says whether a
        /// pen is selected.
        /// </summary>
        public bool SelectedPenChanged()
        {
            if (OnPenSelectionChanged != null)
                OnPenSelectionChanged();
            Invalidate(true);
            return SelectedItem != null;
        }

        public void ChangeRTTrendItemState(aaTrendItem item)
        {
            if (item != null && OnPenDisplayChanged != null)
                OnPenDisplayChanged();
            UpdateTrend(false);
        }

        public void SetTrendPen(aaTrendItem item)
        {
            UpdateTrend(false);
        }

        public void OwningObjectChanged(aaTrendItem item)
        {
            Dirty = true;
        }

        /// <summary>
        /// Every pen with this id gets the new tag and loses its samples; its count in m_rowsTaken
        /// is kept, so container rows already taken are not read again.
        /// </summary>
        public void UpdateRTItemsForRetrieval(aaTag tag, string penID)
        {
            foreach (aaRTTrendItem item in m_rtItems)
            {
                if (item.PenID == penID)
                {
                    item.HTag = tag;
                    item.ResetData();
                }
            }
            Dirty = true;
        }

        public void UpdateItemEditor(object value, int propertyIndex)
        {
            Invalidate(true);
        }

        public void UpdateItemEditor(aaTrendItem item, string value, aaPropertyType property)
        {
            // Without pen data this only repaints.
            if (item != null && item.PenData != null)
            {
                double d;
                switch (property)
                {
                    case aaPropertyType.PenName: item.PenData.PenName = value; break;
                    case aaPropertyType.PenDescription: item.PenData.Description = value; break;
                    case aaPropertyType.PenUnit: item.PenData.Units = value; break;
                    case aaPropertyType.PenDataSrc: item.PenData.HistSource = value; break;
                    case aaPropertyType.PenHistTag: item.PenData.HistTag = value; break;
                    // Text that does not parse in the current culture leaves the scale unchanged.
                    case aaPropertyType.PenMin: if (double.TryParse(value, out d)) item.BottomY = d; break;
                    case aaPropertyType.PenMax: if (double.TryParse(value, out d)) item.TopY = d; break;
                }
            }
            Invalidate(true);
        }

        public void UpdateItemList()
        {
            Invalidate(true);
        }

        public void UpdateToolTip(string text)
        {
            // The text is put on the hosted chart's Text property.
            m_chart.Text = text;
        }
        #endregion

        #region Data
        /// <summary>Groups the history pens by server into requests over the shown range.</summary>
        public void BuildRequestsForRTT()
        {
            // Rebuilt from nothing on every call.
            Requests.Clear();
            Dictionary<string, aaTrendDataRequest> byServer = new Dictionary<string, aaTrendDataRequest>();
            foreach (aaRTTrendItem item in m_rtItems)
            {
                IServerInterface server = item.HTag == null ? null : item.HTag.Server as IServerInterface;
                // Pens with no tag, with a tag whose server is not an IServerInterface, or with an
                // empty tag name get no request.
                if (server == null || string.IsNullOrEmpty(item.HTag.Name))
                    continue;
                aaTrendDataRequest req;
                // Grouped by ServerName, so two servers with the same name share one request,
                // which keeps the first server.
                if (!byServer.TryGetValue(server.ServerName, out req))
                {
                    // The window is captured when the request is built; later scrolls or ticks do
                    // not change it.
                    req = new aaTrendDataRequest(server, StartTime, EndTime);
                    byServer.Add(server.ServerName, req);
                    Requests.Add(server.ServerName, req);
                }
                req.Tags.Add(item.HTag);
                req.TrendItems.Add(item);
            }
        }

        /// <summary>
        /// Refresh of the whole chart: tells the container (OnRefreshData, which fetches history
        /// again), then takes its samples.
        /// </summary>
        public bool RefreshDataForRTT()
        {
            // Stays true while the OnRefreshData handlers and the pull run, and the finally block
            // resets it even when either one throws.
            IsInRefreshMethod = true;
            try
            {
                if (OnRefreshData != null)
                    OnRefreshData();
                PullLiveData();
                // Always true when no exception is thrown.
                return true;
            }
            finally
            {
                IsInRefreshMethod = false;
            }
        }

        /// <summary>Takes the samples the trend container holds for each pen (pen id to rows) and redraws.</summary>
        private void PullLiveData()
        {
            if (TrendContainer != null)
            {
                SortedList rows = TrendContainer.GetDataSetForTrend();
                if (rows != null)
                {
                    foreach (aaRTTrendItem item in m_rtItems)
                    {
                        // A missing id, or a value of another type, is treated as no rows for the
                        // pen.
                        List<RTDataRow> list = rows[item.PenID] as List<RTDataRow>;
                        if (list == null)
                            continue;
                        int taken;
                        // On a first pull, or when the list has shrunk, reads from row 0; e.g. 10
                        // taken and 12 now adds rows 10 and 11, while 10 taken and 4 now reads all
                        // 4 again, and AddSample replaces values at times it already holds.
                        if (!m_rowsTaken.TryGetValue(item.PenID, out taken) || taken > list.Count)
                            taken = 0;
                        for (int i = taken; i < list.Count; i++)
                        {
                            RTDataRow row = list[i];
                            // Local times become UTC; Unspecified and Utc times are taken as UTC.
                            item.AddSample(row.Time.Kind == DateTimeKind.Local ? row.Time.ToUniversalTime() : row.Time, row.Value);
                        }
                        m_rowsTaken[item.PenID] = list.Count;
                    }
                }
            }
            // Redraws even when there is no container or no rows.
            Draw();
        }

        public void RefreshData()
        {
            RefreshDataForRTT();
        }

        public void ResetData()
        {
            // Clearing the counts makes the next pull copy every container row into the emptied
            // sample lists.
            m_rowsTaken.Clear();
            foreach (ITrendItemImpl item in m_items)
            {
                aaTrendItem ti = item as aaTrendItem;
                if (ti != null)
                    ti.ResetData();
            }
            Draw();
        }

        /// <summary>Puts a history data set (columns aaT, aaN, aaDV) into the pens of its tags.</summary>
        public void AssignHistory(aaTrendDataRequest request)
        {
            // A request without a data set, or with no tables, adds nothing.
            if (request == null || request.DataSet == null || request.DataSet.Tables.Count == 0)
                return;
            foreach (System.Data.DataRow row in request.DataSet.Tables[0].Rows)
            {
                string tag = Convert.ToString(row[aaRetrievalOptions.TagNameColumn]);
                // Rows whose double value is DBNull are skipped.
                if (row[aaRetrievalOptions.DoubleValueColumn] is DBNull)
                    continue;
                // The time is used as stored in the data set, with no conversion of its kind.
                DateTime time = (DateTime)row[aaRetrievalOptions.DateTimeColumn];
                double value = Convert.ToDouble(row[aaRetrievalOptions.DoubleValueColumn]);
                foreach (aaTrendItem item in request.TrendItems)
                {
                    // Tag names match without regard to case, and one row feeds every pen of the
                    // request that has that tag.
                    if (item.Tag != null && string.Equals(item.Tag.Name, tag, StringComparison.OrdinalIgnoreCase))
                        item.AddSample(time, value);
                }
            }
        }

        private void LiveTick()
        {
            // While frozen, the window does not move and no rows are pulled; the counts in
            // m_rowsTaken are kept, so rows that arrive meanwhile are taken after the freeze ends.
            if (FreezeModeOn)
            {
                // A FreezeDuration of 0 never counts down, so the freeze lasts until
                // ResetFreezeMode.
                if (FreezeDuration > 0 && --m_FreezeIntervalCount <= 0)
                    ResetFreezeMode();
                return;
            }
            // The end follows the clock while the span is kept, so the window slides.
            m_endTime = DateTime.UtcNow;
            if (Dirty)
            {
                // Cleared before the refresh, so an edit made during the refresh sets it again for
                // the next tick.
                Dirty = false;
                RefreshDataForRTT();
            }
            else
            {
                PullLiveData();
            }
        }
        #endregion

        #region Time
        public void UpdateTrend(bool refreshAll)
        {
            // With false, this only redraws.
            if (refreshAll)
                Dirty = true;
            Draw();
        }

        /// <summary>Takes start, end and duration from the time range picker.</summary>
        public void UpdateTrendTime()
        {
            // At least one second; e.g. a picker duration of 500 ms gives a 1-second span.
            m_timeSpan = TimeSpan.FromMilliseconds(Math.Max(1000, m_timeRangePicker.DurationMS));
            // ToUniversalTime leaves a Utc date unchanged and treats an Unspecified date as local.
            m_endTime = m_timeRangePicker.EndDate.ToUniversalTime();
            Dirty = true;
            Draw();
        }

        public void FreezeTheTrend()
        {
            SetFreezeMode();
        }

        public void SetFreezeMode()
        {
            // Without AllowFreeze, nothing happens.
            if (!AllowFreeze)
                return;
            FreezeModeOn = true;
            m_FreezeIntervalCount = FreezeDuration;
        }

        public void ResetFreezeMode()
        {
            FreezeModeOn = false;
            m_FreezeIntervalCount = 0;
        }

        public void RunTheTrend()
        {
            ResetFreezeMode();
            // Also starts the live timer, unless the control is in design mode.
            LiveMode = true;
        }

        /// <summary>Shifts the shown range by a share of its span (negative: back in time).</summary>
        public void Scroll(double percent)
        {
            // Moves by a share of the span; e.g. a 10-minute span with -50 moves the end 5 minutes
            // back, and the start follows because it is derived.
            m_endTime = m_endTime.AddTicks((long)(m_timeSpan.Ticks * percent / 100.0));
            Dirty = true;
            Draw();
        }

        /// <summary>Zooms the time axis by a share of its span around its middle (positive: out).</summary>
        public void Zoom(double percent)
        {
            // Keeps the middle fixed; e.g. a 10-minute span with 20 becomes 12 minutes, the end
            // moves 1 minute later and the start 1 minute earlier, and -100 or less stops at the
            // 1-second floor.
            long delta = (long)(m_timeSpan.Ticks * percent / 100.0);
            TimeSpan span = new TimeSpan(Math.Max(TimeSpan.TicksPerSecond, m_timeSpan.Ticks + delta));
            m_endTime = m_endTime.AddTicks((span.Ticks - m_timeSpan.Ticks) / 2);
            m_timeSpan = span;
            Dirty = true;
            Draw();
        }

        public void DateTimeAtCursor(TimeAxisCursor cursor, ref DateTime dt)
        {
            if (cursor != null)
            {
                // Moves a cursor that lies outside the window, and keeps the move: cursor 1 goes
                // to a third of the window and the other to half; e.g. for 12:00 to 12:30, 12:10
                // and 12:15.
                if (cursor.Time < StartTime || cursor.Time > EndTime)
                    cursor.Time = StartTime + new TimeSpan(m_timeSpan.Ticks / (cursor == TimeAxisCursor1 ? 3 : 2));
                // dt is left unchanged when the cursor is null.
                dt = cursor.Time;
            }
        }

        public void SetXCursorPos(TimeAxisCursor cursor, DateTime time)
        {
            if (cursor != null)
            {
                cursor.Time = time.Kind == DateTimeKind.Local ? time.ToUniversalTime() : time;
                Draw();
            }
        }

        public double GetPenValueAtCurs(ITrendItemImpl item)
        {
            aaTrendItem ti = item as aaTrendItem;
            DateTime dt = DateTime.MinValue;
            DateTimeAtCursor(TimeAxisCursor1, ref dt);
            // Reads the pen at the cursor time less its offset; items that are not aaTrendItem
            // give NaN.
            return ti == null ? double.NaN : ti.ValueAt(dt - ti.TimeOffset);
        }
        #endregion

        #region Scaling
        /// <summary>
        /// all acts on every pen, and otherwise only the selected one; with nothing to act on it
        /// returns false without redrawing.
        /// </summary>
        private bool ForItems(bool all, Action<ITrendItemImpl> action)
        {
            if (all)
            {
                if (m_items.Count == 0)
                    return false;
                m_items.ForEach(action);
            }
            else
            {
                if (SelectedItem == null)
                    return false;
                action(SelectedItem);
            }
            Draw();
            return true;
        }

        private static void Zoom(ITrendItemImpl item, double factor)
        {
            // Scales the range about its middle; e.g. 0..100 with factor 1.1 becomes -5..105.
            double mid = (item.TopY + item.BottomY) / 2, half = (item.TopY - item.BottomY) / 2 * factor;
            item.TopY = mid + half;
            item.BottomY = mid - half;
        }

        private static void Move(ITrendItemImpl item, double sign)
        {
            // Shifts both ends by 10 percent of the range; e.g. 0..100 with sign -1 becomes
            // -10..90, which draws the trace higher.
            double step = (item.TopY - item.BottomY) * ScaleStepPercent / 100 * sign;
            item.TopY += step;
            item.BottomY += step;
        }

        private static void Auto(ITrendItemImpl item)
        {
            aaTrendItem ti = item as aaTrendItem;
            if (ti == null)
                return;
            lock (ti.Samples)
            {
                if (ti.Samples.Count == 0)
                    return;
                // Covers every stored sample, including those outside the shown window.
                double min = double.MaxValue, max = double.MinValue;
                foreach (KeyValuePair<DateTime, double> s in ti.Samples)
                {
                    min = Math.Min(min, s.Value);
                    max = Math.Max(max, s.Value);
                }
                // A flat or single-valued pen gets a range of two around the value; e.g. all
                // samples 5 give 4..6.
                if (max <= min)
                {
                    max = min + 1;
                    min -= 1;
                }
                item.BottomY = min;
                item.TopY = max;
            }
        }

        /// <summary>Scale up: the values grow on screen (the range shrinks by the step).</summary>
        public bool ScaleUpTag() { return ForItems(false, i => Zoom(i, 1 - ScaleStepPercent / 100)); }
        public bool ScaleUpAllTags() { return ForItems(true, i => Zoom(i, 1 - ScaleStepPercent / 100)); }
        public bool ScaleDownTag() { return ForItems(false, i => Zoom(i, 1 + ScaleStepPercent / 100)); }
        public bool ScaleDownAllTags() { return ForItems(true, i => Zoom(i, 1 + ScaleStepPercent / 100)); }
        /// <summary>Move up: the trace moves up (the range moves down).</summary>
        public bool ScaleMoveUpTag() { return ForItems(false, i => Move(i, -1)); }
        public bool ScaleMoveUpAllTags() { return ForItems(true, i => Move(i, -1)); }
        public bool ScaleMoveDownTag() { return ForItems(false, i => Move(i, 1)); }
        public bool ScaleMoveDownAllTags() { return ForItems(true, i => Move(i, 1)); }
        public bool ScaleAutoTag() { return ForItems(false, Auto); }
        public bool ScaleAutoAllTags() { return ForItems(true, Auto); }
        #endregion

        #region Drawing
        public void ApplyFont(Font font)
        {
            Font = font;
            m_area.AxisX.LabelStyle.Font = font;
            m_area.AxisY.LabelStyle.Font = font;
        }

        public void SetFastPolyLines(bool fast)
        {
        }

        public void SetPointProperties()
        {
            Draw();
        }

        public void SetValueAxisGridAndLabels()
        {
            Draw();
        }

        private static ChartDashStyle ToChart(DashStyle style)
        {
            switch (style)
            {
                case DashStyle.Dash: return ChartDashStyle.Dash;
                case DashStyle.Dot: return ChartDashStyle.Dot;
                case DashStyle.DashDot: return ChartDashStyle.DashDot;
                case DashStyle.DashDotDot: return ChartDashStyle.DashDotDot;
                default: return ChartDashStyle.Solid;
            }
        }

        /// <summary>
        /// Rebuilds the chart: one series per visible pen, values mapped to 0..100 % of the pen's own
        /// scale (BottomY..TopY), times of the shown range on the X axis in local time.
        /// </summary>
        public void Draw()
        {
            // When called from another thread, reposts itself to the UI thread without waiting and
            // returns.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(Draw));
                return;
            }
            // Captured once, so the axis and every series use the same window.
            DateTime start = StartTime, end = EndTime;
            m_area.BackColor = PlotColor;
            m_area.BackGradientEndColor = PlotGradientEndColor;
            // Any gradient other than none is drawn top to bottom.
            m_area.BackGradientType = PlotGradient == aaTrendGradientType.GradientNone ? GradientType.None : GradientType.TopBottom;
            m_area.BorderColor = BorderColor;
            m_area.BorderWidth = Math.Max(1, BorderWidth);
            m_area.Area3DStyle.Enable3D = Enable3D;
            // The axis runs in local OLE automation dates, which count days, so every X value
            // below goes through the same conversion.
            m_area.AxisX.Minimum = start.ToLocalTime().ToOADate();
            m_area.AxisX.Maximum = end.ToLocalTime().ToOADate();
            // Spans over two days get short date labels; shorter spans get long time labels.
            m_area.AxisX.LabelStyle.Format = m_timeSpan.TotalDays > 2 ? "d" : "T";
            m_area.AxisX.LabelStyle.FontColor = TimeAxisLabelColor.IsEmpty ? Color.Black : TimeAxisLabelColor;
            m_area.AxisX.MajorGrid.Enabled = GridVertical;
            m_area.AxisY.MajorGrid.Enabled = GridHorizontal;
            foreach (Axis axis in new[] { m_area.AxisX, m_area.AxisY })
            {
                axis.MajorGrid.LineColor = GridColor;
                axis.MajorGrid.LineWidth = Math.Max(1, GridWidth);
                axis.MajorGrid.LineStyle = ToChart(GridStyle);
            }
            // In days, because the axis uses OA dates; e.g. a 1-hour window with 6 values gives
            // 1/144 day, which is 10 minutes.
            m_area.AxisX.MajorGrid.Interval = (end - start).TotalDays / Math.Max(1, NumTimeAxisValues);
            m_area.AxisX.LabelStyle.Interval = m_area.AxisX.MajorGrid.Interval;
            // Fixed at 0..100 percent, because each pen's values are scaled to its own range.
            m_area.AxisY.Minimum = 0;
            m_area.AxisY.Maximum = 100;
            m_area.AxisY.LabelStyle.Format = "0";
            m_area.AxisY.MajorGrid.Interval = 100.0 / Math.Max(1, NumValueAxisValues);
            m_area.AxisY.LabelStyle.Interval = m_area.AxisY.MajorGrid.Interval;
            ITrendItemImpl selected = SelectedItem;
            // The Y labels show percent, so the title gives the selected pen's real scale.
            m_area.AxisY.Title = selected is aaTrendItem
                ? string.Format("{0} [{1} .. {2}]", ((aaTrendItem)selected).PenName, selected.BottomY, selected.TopY) : "";

            m_chart.Series.Clear();
            // The time axis is drawn with no pens too: an empty series keeps the area's layout.
            m_chart.Series.Add("time").XValueType = ChartValueTypes.DateTime;
            // Counts hidden pens as well, so each series name keeps the pen's position on the
            // chart.
            int n = 0;
            foreach (ITrendItemImpl item in m_items)
            {
                aaTrendItem ti = item as aaTrendItem;
                n++;
                if (ti == null || !item.Visible)
                    continue;
                Series s = m_chart.Series.Add("pen" + n);
                s.XValueType = ChartValueTypes.DateTime;
                s.Type = item.TrendType == aaTrendType.Connect ? SeriesChartType.Line : SeriesChartType.StepLine;
                s.Color = item.PenColor;
                // E.g. a width-1 pen that is highlighted with HighlightPenWidth 2 draws at 2.
                s.BorderWidth = item == selected && HighlightCurrentTag ? Math.Max(item.PenWidth, HighlightPenWidth) : Math.Max(1, item.PenWidth);
                s.BorderStyle = ToChart((DashStyle)item.Style);
                double range = item.TopY - item.BottomY;
                // Avoids a division by zero; e.g. a 5..5 scale draws the value 6 at 100 percent.
                if (range == 0)
                    range = 1;
                lock (ti.Samples)
                {
                    // last holds the latest value from before the window, and held the latest
                    // value drawn inside it.
                    double last = double.NaN, held = double.NaN;
                    foreach (KeyValuePair<DateTime, double> sample in ti.Samples)
                    {
                        DateTime t = sample.Key + item.TimeOffset;
                        if (t < start)
                        {
                            last = sample.Value;
                            continue;
                        }
                        if (t > end)
                            break;
                        if (!double.IsNaN(last))
                        {
                            // The first sample inside the window is preceded by the carried-over
                            // value at the left edge, so the trace starts at the window start.
                            s.Points.AddXY(start.ToLocalTime().ToOADate(), (last - item.BottomY) / range * 100);
                            last = double.NaN;
                        }
                        s.Points.AddXY(t.ToLocalTime().ToOADate(), (sample.Value - item.BottomY) / range * 100);
                        held = sample.Value;
                    }
                    // With no sample inside the window, the value from before it is the one
                    // carried forward.
                    if (double.IsNaN(held))
                        held = last;
                    // The last value holds until now (or the end of the range): a value that has
                    // not changed still draws a line to the live edge.
                    DateTime edge = end < DateTime.UtcNow ? end : DateTime.UtcNow;
                    // Nothing is extended when the window starts at or after the current time.
                    if (!double.IsNaN(held) && edge > start)
                    {
                        if (s.Points.Count == 0)
                            s.Points.AddXY(start.ToLocalTime().ToOADate(), (held - item.BottomY) / range * 100);
                        s.Points.AddXY(edge.ToLocalTime().ToOADate(), (held - item.BottomY) / range * 100);
                    }
                }
            }
            if (ShowTimeAxisCursors)
            {
                m_area.AxisX.StripLines.Clear();
            }
            m_chart.Invalidate();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The hosted chart, which sits in Controls, is disposed by the base class.
            if (disposing)
                m_liveTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
