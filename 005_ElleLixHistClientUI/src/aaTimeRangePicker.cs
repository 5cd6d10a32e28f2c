/*
 * Holds a time range as a start and an end DateTime in the picker's time zone, together with a
 * range code, and shows them in two date pickers and a duration box. Setters, public methods and
 * edits in the three child controls all change those fields, either directly or through ApplyRange
 * for a range code. They then call UpdateControls, which writes the fields back into the controls
 * with a flag set, so the controls' own change events do not loop back. When the end follows the
 * current time, the getters first call UpdateToNow, so reading a date can move the range.
 * TimesChanged is raised only by user edits in the child controls and by RefreshTimes when asked,
 * never by the property setters.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElleLix.HistClient.Util;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// Picks a time range: start date, duration (aaTimeOffsetControl with the predefined ranges)
    /// and end date. Ranges are relative to now in the picker's time zone (the machine's when
    /// none is set); start and end are times in that zone.
    /// The panel is Controls[0], holding the start picker [0], the duration [1] and the end
    /// picker [2] (callers enable the dates by that position).
    /// </summary>
    [ToolboxItem(true)]
    public class aaTimeRangePicker : UserControl
    {
        static aaLocalizer s_localizer = aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");

        private Panel m_panel;
        private DateTimePicker m_startPicker;
        private aaTimeOffsetControl m_durationControl;
        private DateTimePicker m_endPicker;

        /// <summary>
        /// The range itself, as local times of m_timeZone (or of the machine when it is null); the
        /// pickers only mirror these values.
        /// </summary>
        private DateTime m_start;
        private DateTime m_end;
        /// <summary>
        /// The range code the start and end were computed from; the custom code means they were set
        /// directly.
        /// </summary>
        private aaTimeRangeEnumeration m_timeDuration = aaTimeRangeEnumeration.LastHour;
        private aaUpdateToCurrentTimeState m_updateState = aaUpdateToCurrentTimeState.aaUpdateToCurrentTimeOff;
        private aaDateModeEnumeration m_dateMode = aaDateModeEnumeration.Absolute;
        private aaTimeZone m_timeZone;
        private string m_format = DefaultFormat;
        private bool m_webPanelOrientation;
        private int m_trendMode;
        /// <summary>
        /// True while UpdateControls is writing to the child controls, so their change handlers
        /// return at once.
        /// </summary>
        private bool m_updatingControls;

        /// <summary>Raised when start, end or duration change.</summary>
        public event EventHandler TimesChanged;

        public aaTimeRangePicker()
        {
            m_panel = new Panel();
            m_startPicker = new DateTimePicker();
            m_durationControl = new aaTimeOffsetControl(aaDateModeEnumeration.Absolute);
            m_endPicker = new DateTimePicker();

            Label startLabel = new Label();
            Label durationLabel = new Label();
            Label endLabel = new Label();
            startLabel.Text = s_localizer.GetString("aaTimeRangePicker_StartTime");
            durationLabel.Text = s_localizer.GetString("aaTimeRangePicker_Duration");
            endLabel.Text = s_localizer.GetString("aaTimeRangePicker_EndTime");
            startLabel.SetBounds(0, 3, 70, 20);
            durationLabel.SetBounds(0, 29, 70, 20);
            endLabel.SetBounds(0, 55, 70, 20);

            foreach (DateTimePicker picker in new DateTimePicker[] { m_startPicker, m_endPicker })
            {
                picker.Format = DateTimePickerFormat.Custom;
                picker.CustomFormat = DefaultFormat;
                // The pickers cannot show earlier dates; UpdateControls skips values outside this
                // limit rather than writing them.
                picker.MinDate = new DateTime(1970, 1, 1);
            }
            m_startPicker.SetBounds(72, 0, 180, 20);
            m_durationControl.SetBounds(72, 26, 180, 20);
            m_endPicker.SetBounds(72, 52, 180, 20);

            m_panel.Dock = DockStyle.Fill;
            // The order of addition matters: the start picker, duration box and end picker take
            // panel indexes 0 to 2, and the three labels take indexes 3 to 5, which
            // WebPanelOrientation addresses by number.
            m_panel.Controls.Add(m_startPicker);
            m_panel.Controls.Add(m_durationControl);
            m_panel.Controls.Add(m_endPicker);
            m_panel.Controls.Add(startLabel);
            m_panel.Controls.Add(durationLabel);
            m_panel.Controls.Add(endLabel);
            Controls.Add(m_panel);
            Size = new Size(260, 78);

            // Handlers are hooked after layout so the setup above does not run them.
            m_startPicker.ValueChanged += new EventHandler(StartPicker_ValueChanged);
            m_endPicker.ValueChanged += new EventHandler(EndPicker_ValueChanged);
            m_durationControl.ResolutionChanged += new aaTimeOffsetControl.ResolutionChangedDelegate(Duration_ResolutionChanged);

            m_end = Now;
            // The initial range is the last hour, ending at the current time.
            ApplyRange(m_timeDuration, m_end);
        }

        #region Properties

        /// <summary>The start date picker.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DateTimePicker StartDateControl
        {
            get { return m_startPicker; }
        }

        /// <summary>The end date picker.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DateTimePicker EndDateControl
        {
            get { return m_endPicker; }
        }

        /// <summary>The duration box.</summary>
        [Browsable(false)]
        public aaTimeOffsetControl DurationControl
        {
            get { return m_durationControl; }
        }

        /// <summary>Start of the range, in the picker's time zone.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime StartDate
        {
            get
            {
                // Reading the start can move the range to end now when the end follows the current
                // time.
                UpdateToNow();
                return m_start;
            }
            set
            {
                m_start = value;
                // A start set directly no longer matches a range code, so the range becomes
                // custom.
                m_timeDuration = aaTimeRangeEnumeration.Custom;
                UpdateControls();
            }
        }

        /// <summary>End of the range, in the picker's time zone.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime EndDate
        {
            get
            {
                UpdateToNow();
                return m_end;
            }
            set
            {
                m_end = value;
                m_timeDuration = aaTimeRangeEnumeration.Custom;
                UpdateControls();
            }
        }

        /// <summary>
        /// Length of the range in milliseconds. Setting it keeps the end and moves the start,
        /// and makes the range custom unless it equals the span of the selected range.
        /// </summary>
        public long DurationMS
        {
            get
            {
                UpdateToNow();
                // Example: from 08:00 to 09:30 gives 5,400,000.
                return (long)(m_end - m_start).TotalMilliseconds;
            }
            set
            {
                // Negative lengths are ignored and leave the range unchanged.
                if (value < 0)
                    return;
                m_start = m_end.AddMilliseconds(-value);
                // Custom ranges and codes from LastYear upward have no fixed span to compare
                // against, so a zero span is used and any length set makes the range custom.
                TimeSpan span = (IsCustom(m_timeDuration) || m_timeDuration >= aaTimeRangeEnumeration.LastYear)
                    ? System.TimeSpan.Zero : aaTimeOffsetControl.TimeSpan(m_timeDuration);
                // With LastHour selected, setting 3,600,000 keeps LastHour if that equals the
                // offset control's span for it; 3,000,000 switches the range to custom.
                if (span.Ticks == 0 || (long)span.TotalMilliseconds != value)
                    m_timeDuration = aaTimeRangeEnumeration.Custom;
                UpdateControls();
            }
        }

        /// <summary>The selected range; setting it recomputes start and end from the current end (or now for calendar ranges).</summary>
        public aaTimeRangeEnumeration TimeDuration
        {
            get { return m_timeDuration; }
            set
            {
                // A range code is measured back from now when the end follows the current time,
                // otherwise back from the current end; calendar codes ignore that end and use now.
                ApplyRange(value, m_updateState == aaUpdateToCurrentTimeState.aaUpdateToCurrentTimeOn ? Now : m_end);
                UpdateControls();
            }
        }

        /// <summary>Whether the end follows the current time.</summary>
        public aaUpdateToCurrentTimeState UpdateToCurrentTimeState
        {
            get { return m_updateState; }
            set
            {
                m_updateState = value;
                bool on = value == aaUpdateToCurrentTimeState.aaUpdateToCurrentTimeOn;
                // The dates cannot be edited while the end follows the current time.
                m_startPicker.Enabled = !on;
                m_endPicker.Enabled = !on;
                UpdateToNow();
            }
        }

        /// <summary>Absolute or relative date mode.</summary>
        public aaDateModeEnumeration DateMode
        {
            get { return m_dateMode; }
            set
            {
                m_dateMode = value;
                // The duration box is told about the new mode before the controls are refreshed
                // from the fields.
                m_durationControl.DateModeChangedInTimeRangePicker(value);
                UpdateControls();
            }
        }

        /// <summary>
        /// Time zone the dates are in; null for the machine's. Changing it keeps the same
        /// instants and shows them in the new zone.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public aaTimeZone TimeZone
        {
            get { return m_timeZone; }
            set
            {
                // Both dates are converted to UTC with the old zone before the zone is replaced,
                // then back with the new zone, so the instants stay the same and only their
                // display changes.
                DateTime startUtc = ToUtc(m_start);
                DateTime endUtc = ToUtc(m_end);
                m_timeZone = value;
                m_start = FromUtc(startUtc);
                m_end = FromUtc(endUtc);
                UpdateControls();
            }
        }

        /// <summary>Start of the range in UTC.</summary>
        [Browsable(false)]
        public DateTime StartDateUtc
        {
            get { return ToUtc(StartDate); }
        }

        /// <summary>End of the range in UTC.</summary>
        [Browsable(false)]
        public DateTime EndDateUtc
        {
            get { return ToUtc(EndDate); }
        }

        /// <summary>Display format of the dates (a DateTime format string).</summary>
        public string Format
        {
            get { return m_format; }
            set
            {
                // Null or empty restores the culture's default format.
                m_format = string.IsNullOrEmpty(value) ? DefaultFormat : value;
                m_startPicker.CustomFormat = m_format;
                m_endPicker.CustomFormat = m_format;
            }
        }

        /// <summary>Lays the three parts out in one row instead of one column.</summary>
        public bool WebPanelOrientation
        {
            get { return m_webPanelOrientation; }
            set
            {
                m_webPanelOrientation = value;
                if (value)
                {
                    // Row layout places each label and control pair 254 pixels to the right of the
                    // one before; the labels are reached through their panel indexes 3 to 5.
                    m_startPicker.SetBounds(72, 0, 180, 20);
                    m_durationControl.SetBounds(326, 0, 180, 20);
                    m_endPicker.SetBounds(580, 0, 180, 20);
                    m_panel.Controls[3].SetBounds(0, 3, 70, 20);
                    m_panel.Controls[4].SetBounds(254, 3, 70, 20);
                    m_panel.Controls[5].SetBounds(508, 3, 70, 20);
                }
                else
                {
                    m_startPicker.SetBounds(72, 0, 180, 20);
                    m_durationControl.SetBounds(72, 26, 180, 20);
                    m_endPicker.SetBounds(72, 52, 180, 20);
                    m_panel.Controls[3].SetBounds(0, 3, 70, 20);
                    m_panel.Controls[4].SetBounds(0, 29, 70, 20);
                    m_panel.Controls[5].SetBounds(0, 55, 70, 20);
                }
            }
        }

        /// <summary>The host's trend mode, kept for it.</summary>
        public int TrendMode
        {
            get { return m_trendMode; }
            set { m_trendMode = value; }
        }

        #endregion

        #region Operations

        /// <summary>Switches to absolute dates.</summary>
        public void SetAbsoluteDateMode()
        {
            DateMode = aaDateModeEnumeration.Absolute;
        }

        /// <summary>Switches to spans back from now.</summary>
        public void SetRelativeDateMode()
        {
            DateMode = aaDateModeEnumeration.Relative;
        }

        /// <summary>
        /// Sets the range. A duration of 0 (custom) takes start and end as given; a range code
        /// computes the range from it, ending at the given end (or now for calendar ranges).
        /// False when the code is unknown or the start is not before the end.
        /// </summary>
        public bool SetStartAndEndTimes(DateTime startTime, DateTime endTime, int duration)
        {
            // Checks that the number names a member of aaTimeRangeEnumeration; aliases share
            // values, so any defined number is accepted.
            if (!Enum.IsDefined(typeof(aaTimeRangeEnumeration), duration))
                return false;
            return SetStartAndEndTimes(startTime, endTime, (aaTimeRangeEnumeration)duration);
        }

        /// <summary>Sets the range from a range code (see the int overload).</summary>
        public bool SetStartAndEndTimes(DateTime startTime, DateTime endTime, aaTimeRangeEnumeration duration)
        {
            // Custom-type codes take the given dates as they are and are stored unchanged, so an
            // event or real-time code stays selected.
            if (IsCustom(duration))
            {
                // Rejects an empty or reversed range and leaves the state untouched.
                if (startTime >= endTime)
                    return false;
                m_start = startTime;
                m_end = endTime;
                m_timeDuration = duration;
            }
            else
            {
                // For a range code the start argument is unused; the range is computed from the
                // code and the end, with no check of start against end.
                ApplyRange(duration, endTime);
            }
            UpdateControls();
            return true;
        }

        /// <summary>Gives the current start and end and returns the selected range.</summary>
        public aaTimeRangeEnumeration GetStartAndEndTimes(out DateTime startTime, out DateTime endTime)
        {
            UpdateToNow();
            startTime = m_start;
            endTime = m_end;
            return m_timeDuration;
        }

        /// <summary>Recomputes the range against the current time.</summary>
        public void RefreshTimes(bool fireEvent)
        {
            // A custom range keeps its length and moves to end now; a range code is recomputed for
            // now. Unlike UpdateToNow, this runs whether or not the end follows the current time.
            if (IsCustom(m_timeDuration))
            {
                TimeSpan span = m_end - m_start;
                m_end = Now;
                m_start = m_end - span;
            }
            else
            {
                ApplyRange(m_timeDuration, Now);
            }
            UpdateControls();
            if (fireEvent)
                OnTimesChanged();
        }

        #endregion

        #region Range arithmetic

        private static string DefaultFormat
        {
            get
            {
                // Read each time from the current culture, so it follows culture changes; for
                // example, a short date plus a long time pattern.
                System.Globalization.DateTimeFormatInfo info = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
                return info.ShortDatePattern + " " + info.LongTimePattern;
            }
        }

        private DateTime Now
        {
            // The current time in the picker's zone, or the machine's local time when no zone is
            // set.
            get { return FromUtc(DateTime.UtcNow); }
        }

        private DateTime FromUtc(DateTime utc)
        {
            return m_timeZone == null ? utc.ToLocalTime() : m_timeZone.FromUtc(utc);
        }

        private DateTime ToUtc(DateTime time)
        {
            // With no zone, the value is treated as machine-local whatever its Kind before it is
            // converted to UTC.
            return m_timeZone == null ? DateTime.SpecifyKind(time, DateTimeKind.Local).ToUniversalTime() : m_timeZone.ToUtc(time);
        }

        private static bool IsCustom(aaTimeRangeEnumeration range)
        {
            // These codes mean the dates are given directly: Custom, FullPeriod,
            // aaTRE_AbsoluteDateTime and the trend codes 46 to 52. ApplyRange leaves the dates
            // alone for them.
            return range == aaTimeRangeEnumeration.Custom || range == aaTimeRangeEnumeration.aaTRE_AbsoluteDateTime
                || (range >= aaTimeRangeEnumeration.Custom_Event && range <= aaTimeRangeEnumeration.Last_Polling_Cycle)
                || range == aaTimeRangeEnumeration.FullPeriod;
        }

        /// <summary>
        /// Computes start and end for a range. Fixed spans end at <paramref name="end"/>;
        /// calendar ranges are taken in the picker's zone around now.
        /// </summary>
        private void ApplyRange(aaTimeRangeEnumeration range, DateTime end)
        {
            // The code is stored even for custom codes, which keep the existing start and end.
            m_timeDuration = range;
            if (IsCustom(range))
                return;

            DateTime now = Now;
            DateTime today = now.Date;
            DateTime hour = today.AddHours(now.Hour);
            // Days since Monday: Sunday (0) gives 6, Monday gives 0, Wednesday (3) gives 2.
            int daysFromMonday = ((int)now.DayOfWeek + 6) % 7;
            DateTime monday = today.AddDays(-daysFromMonday);
            DateTime start;
            switch (range)
            {
                case aaTimeRangeEnumeration.Yesterday:
                    // From midnight of the day before to midnight today, whatever end is given.
                    start = today.AddDays(-1); end = today; break;
                case aaTimeRangeEnumeration.CurrentDay:
                    start = today; end = now; break;
                case aaTimeRangeEnumeration.PreviousHour:
                    // At 14:37 this gives 13:00 to 14:00, while CurrentHour gives 14:00 to 14:37.
                    start = hour.AddHours(-1); end = hour; break;
                case aaTimeRangeEnumeration.CurrentHour:
                    start = hour; end = now; break;
                case aaTimeRangeEnumeration.LastMonth:
                case aaTimeRangeEnumeration.OneMonth:
                    // Month and year spans use calendar arithmetic that keeps the given end; a day
                    // missing in the earlier month is clamped, so the 31st minus one month after a
                    // 30-day month gives the 30th.
                    start = end.AddMonths(-1); break;
                case aaTimeRangeEnumeration.Last3Months:
                case aaTimeRangeEnumeration.ThreeMonths:
                    start = end.AddMonths(-3); break;
                case aaTimeRangeEnumeration.LastYear:
                    start = end.AddYears(-1); break;
                case aaTimeRangeEnumeration.aaTRE_CurrentFiveYears:
                    start = end.AddYears(-5); break;
                case aaTimeRangeEnumeration.aaPastMonth:
                    // The whole previous calendar month, from the first of that month to midnight
                    // on the first of this month.
                    end = new DateTime(now.Year, now.Month, 1); start = end.AddMonths(-1); break;
                case aaTimeRangeEnumeration.aaCurrentMonthToDate:
                    start = new DateTime(now.Year, now.Month, 1); end = now; break;
                case aaTimeRangeEnumeration.aaLastBusinessWeek:
                    // Last week's Monday at midnight to Saturday at midnight, which covers Monday
                    // to Friday.
                    start = monday.AddDays(-7); end = start.AddDays(5); break;
                case aaTimeRangeEnumeration.aaCurrentWeekToDate:
                    start = monday; end = now; break;
                case aaTimeRangeEnumeration.aaCurrentBusinessWeek:
                    // Monday to Friday (0 to 4) ends now; on Saturday or Sunday the range ends
                    // Saturday at midnight.
                    start = monday; end = daysFromMonday < 5 ? now : monday.AddDays(5); break;
                default:
                    // Fixed spans end at the given end and start the offset control's span for the
                    // code earlier.
                    start = end - aaTimeOffsetControl.TimeSpan(range); break;
            }
            m_start = start;
            m_end = end;
        }

        /// <summary>With update-to-current-time on, moves the range to end now.</summary>
        private void UpdateToNow()
        {
            if (m_updateState != aaUpdateToCurrentTimeState.aaUpdateToCurrentTimeOn)
                return;
            if (IsCustom(m_timeDuration))
            {
                TimeSpan span = m_end - m_start;
                m_end = Now;
                m_start = m_end - span;
            }
            else
            {
                ApplyRange(m_timeDuration, Now);
            }
        }

        #endregion

        #region Controls

        private void UpdateControls()
        {
            // Set before any control is touched, and cleared in finally, so the handlers stay
            // silent even if a write throws.
            m_updatingControls = true;
            try
            {
                // Values outside a picker's limits are not written, and that picker keeps its
                // previous value.
                if (m_start >= m_startPicker.MinDate && m_start <= m_startPicker.MaxDate)
                    m_startPicker.Value = m_start;
                if (m_end >= m_endPicker.MinDate && m_end <= m_endPicker.MaxDate)
                    m_endPicker.Value = m_end;
                // Clears the duration list's selection when it has items bound, then gives it the
                // current length of the range.
                if (m_durationControl.DataSource != null && m_durationControl.Items.Count > 0)
                    m_durationControl.SelectedIndex = -1;
                m_durationControl.ResolutionInTimeSpan = m_end - m_start;
            }
            finally
            {
                m_updatingControls = false;
            }
        }

        private void StartPicker_ValueChanged(object sender, EventArgs e)
        {
            if (m_updatingControls)
                return;
            // A start typed by the user keeps the end and turns the range custom.
            m_start = m_startPicker.Value;
            m_timeDuration = aaTimeRangeEnumeration.Custom;
            UpdateControls();
            OnTimesChanged();
        }

        private void EndPicker_ValueChanged(object sender, EventArgs e)
        {
            if (m_updatingControls)
                return;
            // Moving the end keeps the length: both ends shift by the same amount, and the range
            // code is left as it was.
            TimeSpan span = m_end - m_start;
            m_end = m_endPicker.Value;
            m_start = m_end - span;
            UpdateControls();
            OnTimesChanged();
        }

        private void Duration_ResolutionChanged(aaTimeRangeEnumeration flag, bool fireEvent)
        {
            if (m_updatingControls)
                return;
            if (flag == aaTimeRangeEnumeration.Custom)
            {
                // A custom length from the duration box keeps the end and moves the start back by
                // that length.
                m_start = m_end - m_durationControl.ResolutionInTimeSpan;
                m_timeDuration = flag;
            }
            else
            {
                // A chosen range code is measured back from the current end, or taken from now for
                // calendar codes.
                ApplyRange(flag, m_end);
            }
            UpdateControls();
            // The duration box decides whether this change is reported to listeners.
            if (fireEvent)
                OnTimesChanged();
        }

        private void OnTimesChanged()
        {
            if (TimesChanged != null)
                TimesChanged(this, EventArgs.Empty);
        }

        #endregion
    }
}
