namespace ElleLix.AlarmGrid.UI.Grid.Properties
{
    using System;
    using ElleLix.AlarmGrid.Common.Util;
    using ElleLix.HistClient.UI;
    using ElleLix.HistClient.Database;
    using ElleLix.HistClient.Util;
    using ElleLix.AlarmGrid.UI.Grid;
    using System.Globalization;

    /// <summary>
    /// This class is the class of properties indicates the time range picker for the start and end times of all historical queries.
    /// </summary>
    [Serializable()]
    public class TimeRangePicker : IDisposable, ICloneable
    {
        private IGridMgr m_GridMgr;
        private AlarmClient m_ControlGrid;
        internal double m_DurationMS = 0;
        /// <summary>
        /// Defaults give a one-hour window ending at construction time, with DurationMS left at 0
        /// until a duration is applied.
        /// </summary>
        internal DateTime m_StartDate = DateUtil.GetLocalCurrentTime().AddHours(-1);
        internal DateTime m_EndDate = DateUtil.GetLocalCurrentTime();
        private string m_Format = "";
        internal int m_TimeDuration = 6;

        //Initial the property values of object.
        #region Constructors
        /// <summary>
        /// This constructor is used for serialization and should not be called in script.
        /// </summary>
        private TimeRangePicker()
        {
        }

        /// <summary>
        /// Initializes a new instance of the TimeRangePicker class.
        /// </summary>
        public TimeRangePicker(IGridMgr gridMgr, AlarmClient controlGrid)
        {
            m_GridMgr = gridMgr;
            m_ControlGrid = controlGrid;
        }
        #endregion
        /// <summary>
        /// Gets and sets the duration time (miliseconds) for Start/End Time mode.
        /// </summary>
        public double DurationMS
        {
            get
            {
                return m_DurationMS;
            }
            set
            {
                if (value >= 0)
                {
                    this.m_DurationMS = value;
                    // An explicit millisecond duration always switches the mode to the custom
                    // range and keeps the end fixed, moving the start back; negative values are
                    // ignored. For example, 3600000 puts the start one hour before the end.
                    m_TimeDuration = int.Parse(aaTimeRangeEnumeration.aaCustomRange.ToString("d"));
                    m_StartDate = m_EndDate.AddMilliseconds(-1 * value);
                }
            }
        }

        /// <summary>
        /// Gets the start date.
        /// </summary>
        public string StartDate
        {
            get
            {
                IFormatProvider myCulture = CultureInfo.CurrentUICulture;
                // These five calendar-relative ranges are recomputed from the picker on every
                // read, so reading StartDate can change both stored dates and DurationMS.
                if (m_TimeDuration == int.Parse(aaTimeRangeEnumeration.aaCurrentMonthToDate.ToString("d")) ||
                    m_TimeDuration == int.Parse(aaTimeRangeEnumeration.aaLastBusinessWeek.ToString("d")) ||
                    m_TimeDuration == int.Parse(aaTimeRangeEnumeration.aaCurrentWeekToDate.ToString("d")) ||
                    m_TimeDuration == int.Parse(aaTimeRangeEnumeration.aaPastMonth.ToString("d")) ||
                    m_TimeDuration == int.Parse(aaTimeRangeEnumeration.aaCurrentBusinessWeek.ToString("d")))
                {
                    this.SetDuration(m_TimeDuration);
                }
                else if (this.m_ControlGrid.UpdateToCurrentTime == true)
                {
                    // With update-to-current-time on, the start is re-derived from now minus the
                    // stored duration at each read.
                    this.m_StartDate = DateUtil.GetLocalCurrentTime().AddMilliseconds(-1 * this.m_DurationMS);
                }
                else
                {
                    if (this.m_StartDate.ToString(myCulture) == "")
                    {
                        this.m_StartDate = DateUtil.GetLocalCurrentTime().AddHours(-1);
                    }
                }

                return this.m_StartDate.ToString(myCulture);
            }
        }

        /// <summary>
        /// Gets the end date.
        /// </summary>
        public string EndDate
        {
            get
            {
                IFormatProvider myCulture = CultureInfo.CurrentUICulture;
                // Same recomputation as in StartDate; reading either property after the other may
                // return times from a slightly later moment.
                if (m_TimeDuration == int.Parse(aaTimeRangeEnumeration.aaCurrentMonthToDate.ToString("d")) ||
                    m_TimeDuration == int.Parse(aaTimeRangeEnumeration.aaLastBusinessWeek.ToString("d")) ||
                    m_TimeDuration == int.Parse(aaTimeRangeEnumeration.aaCurrentWeekToDate.ToString("d")) ||
                    m_TimeDuration == int.Parse(aaTimeRangeEnumeration.aaPastMonth.ToString("d")) ||
                    m_TimeDuration == int.Parse(aaTimeRangeEnumeration.aaCurrentBusinessWeek.ToString("d")))
                {
                    this.SetDuration(m_TimeDuration);
                }
                else if (this.m_ControlGrid.UpdateToCurrentTime == true)
                {
                    // In update-to-current-time mode the end always tracks the current local time.
                    this.m_EndDate = DateUtil.GetLocalCurrentTime();
                }
                else
                {
                    if (this.m_EndDate.ToString(myCulture) == "")
                    {
                        this.m_EndDate = DateUtil.GetLocalCurrentTime();
                    }
                }
                return this.m_EndDate.ToString(myCulture);
            }
        }

        /// <summary>
        /// Gets and sets the format for W and W! function.
        /// </summary>
        public string Format
        {
            get
            {
                return m_Format;
            }
            set
            {
                // Null or empty values are ignored, so the format can never be cleared back to
                // empty once set.
                if (!string.IsNullOrEmpty(value))
                {
                    m_Format = value;
                }
            }
        }

        /// <summary>
        /// Gets and sets the time duration.
        /// </summary>
        public int TimeDuration
        {
            get
            {
                return m_TimeDuration;
            }
            set
            {
                SetDuration(value);
            }
        }

        /// <summary>
        /// This method will retrieve the actual start and end time of the current active time range.
        /// If a time range has not been set by SetStartAndEndTimes, an empty result will be returned.
        /// </summary>
        /// <param name="string1">The actual start time in string format.</param>
        /// <param name="string2">The actual end time in string format.</param>
        public void GetStartAndEndTimes(ref string string1, ref string string2)
        {
            m_GridMgr.GetStartAndEndTimes(ref string1, ref string2);
        }

        /// <summary>
        /// This methode is used for refreshing date time when AsOfRefresh.
        /// </summary>
        /// <param name="isRefresh"></param>
        public void RefreshTimes(bool isRefresh)
        {
            this.m_GridMgr.RefreshTimes(isRefresh);
        }

        /// <summary>
        /// This method can be provided 2 of starttime, endtime and duration parameters. 
        /// The aaGrid object will be used to determine which information has been provided and based on that information to calculate the missing third parameter to do query.
        /// Note: old method SetDateAndDuration. 
        /// </summary>
        /// <param name="startTime">The start time.</param>
        /// <param name="endTime">The end time.</param>
        /// <param name="duration">The duration time.</param>
        public void SetStartAndEndTimes(string startTime, string endTime, int duration)
        {
            int param = 0;
            bool startDateVaild = false;
            bool endDateValid = false;
            bool durationValid = false;

            DateTime startDate;
            DateTime endDate;

            IFormatProvider myCulture = CultureInfo.CurrentUICulture;
            // TryParse and Parse both use the current UI culture, so a string that passes the
            // check parses the same way again.
            if (DateTime.TryParse(startTime, myCulture, DateTimeStyles.None, out startDate))
            {
                param++;
                startDateVaild = true;
                startDate = DateTime.Parse(startTime, myCulture);
            }
            if (DateTime.TryParse(endTime, myCulture, DateTimeStyles.None, out endDate))
            {
                param++;
                endDateValid = true;
                endDate = DateTime.Parse(endTime, myCulture);
            }
            // The custom range value itself does not count as a valid duration here, only the
            // values above it up to the current business week.
            if (duration > int.Parse(aaTimeRangeEnumeration.aaCustomRange.ToString("d"))
                && duration <= int.Parse(aaTimeRangeEnumeration.aaCurrentBusinessWeek.ToString("d")))
            {
                param++;
                durationValid = true;
            }

            if (durationValid)
            {
                // Calendar-relative ranges take their dates from the picker, so any start or end
                // passed in is ignored and the stored dates are not changed here.
                if (duration == int.Parse(aaTimeRangeEnumeration.aaPastMonth.ToString("d")) ||
                    duration == int.Parse(aaTimeRangeEnumeration.aaCurrentBusinessWeek.ToString("d")) ||
                    duration == int.Parse(aaTimeRangeEnumeration.aaCurrentWeekToDate.ToString("d")) ||
                    duration == int.Parse(aaTimeRangeEnumeration.aaLastBusinessWeek.ToString("d")) ||
                    duration == int.Parse(aaTimeRangeEnumeration.aaCurrentMonthToDate.ToString("d")))
                {
                    this.m_TimeDuration = duration;
                    this.GetDurationMS(duration);
                    return;
                }
            }

            // In update-to-current-time mode only the duration matters; the given start and end
            // are discarded and an invalid duration is reported.
            if (this.m_ControlGrid.UpdateToCurrentTime == true)
            {
                if (durationValid)
                {
                    this.m_DurationMS = this.GetDurationMS(duration);
                    this.m_TimeDuration = duration;
                }
                else
                {
                    this.m_ControlGrid.RuntimeBehaviorManager.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_InvalidDuration"));
                }
                return;
            }
            // At least two of start, end and duration must be valid before the missing one can be
            // derived.
            if (param < 2)
            {
                this.m_ControlGrid.RuntimeBehaviorManager.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_NoEnoughParameters"));
                return;
            }
            else if (param == 3)
            {
                // All three given: they are accepted only if the end equals the start plus the
                // duration exactly, to the millisecond.
                if (endDate == startDate.AddMilliseconds(this.GetDurationMS(duration)))
                {
                    this.m_StartDate = startDate;
                    this.m_EndDate = endDate;
                    this.m_DurationMS = GetDurationMS(duration);
                    this.m_TimeDuration = duration;
                }
                else
                {
                    this.m_ControlGrid.RuntimeBehaviorManager.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_DateAndDurationNotMatch"));
                }
                return;
            }
            else if (param == 2)
            {
                if (startDateVaild == true)
                {
                    if (endDateValid == true)
                    {
                        // Start and end without a duration give a custom range; equal times are
                        // accepted and give a zero duration.
                        if (startDate > endDate)
                        {
                            this.m_ControlGrid.RuntimeBehaviorManager.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_StartLargeThanEnd"));
                        }
                        else
                        {
                            this.m_StartDate = startDate;
                            this.m_EndDate = endDate;
                            this.m_DurationMS = endDate.Subtract(startDate).TotalMilliseconds;
                            this.m_TimeDuration = int.Parse(aaTimeRangeEnumeration.aaCustomRange.ToString("d"));
                        }
                        return;
                    }
                }

                if (startDateVaild == true)
                {
                    if (durationValid == true)
                    {
                        this.m_StartDate = startDate;
                        this.m_EndDate = startDate.AddMilliseconds(this.GetDurationMS(duration));
                        this.m_DurationMS = this.GetDurationMS(duration);
                        this.m_TimeDuration = duration;
                    }
                }
                else
                {
                    // Reached with a valid end and duration; the start is derived by subtracting
                    // the duration from the end.
                    this.m_StartDate = endDate.AddMilliseconds(this.GetDurationMS(duration) * -1);
                    this.m_EndDate = endDate;
                    this.m_DurationMS = this.GetDurationMS(duration);
                    this.m_TimeDuration = duration;
                }
            }
        }

        /// <summary>
        /// Get Duration by condition.
        /// </summary>
        /// <param name="duration">Duration time.</param>
        /// <returns>Result.</returns>
        private double GetDurationMS(int duration)
        {
            // The duration for a range code is measured by a temporary picker seeded with the
            // current start and end, so the result can depend on those dates.
            aaTimeRangePicker timePicker = new aaTimeRangePicker();
            timePicker.SetAbsoluteDateMode();
            timePicker.SetStartAndEndTimes(this.m_StartDate, this.m_EndDate, duration);
            if (this.m_ControlGrid.UpdateToCurrentTime == true)
            {
                timePicker.UpdateToCurrentTimeState = aaUpdateToCurrentTimeState.aaUpdateToCurrentTimeOn;
            }
            return timePicker.DurationMS;
        }

        /// <summary>
        /// This method is used for set start time for historical query.
        /// </summary>
        /// <param name="starttime">The start time.</param>
        internal void SetStartTime(string starttime)
        {
            try
            {
                IFormatProvider myCulture = CultureInfo.CurrentUICulture;
                DateTime result = DateTime.Parse(starttime, myCulture);
                this.m_StartDate = result;
            }
            catch (System.Exception ex)
            {
                // A parse failure is shown to the user and the start falls back to one hour before
                // now rather than keeping its old value.
                this.m_ControlGrid.RuntimeBehaviorManager.DisplayErrorMessage(ex.Message);
                this.m_StartDate = DateUtil.GetLocalCurrentTime().AddHours(-1);
            }
        }

        /// <summary>
        /// This method is used for set end time for historical query.
        /// </summary>
        /// <param name="endtime">The end time.</param>
        internal void SetEndTime(string endtime)
        {
            try
            {
                IFormatProvider myCulture = CultureInfo.CurrentUICulture;
                DateTime result = DateTime.Parse(endtime, myCulture);
                this.m_EndDate = result;
            }
            catch (System.Exception ex)
            {
                // On failure the end falls back to the current time.
                this.m_ControlGrid.RuntimeBehaviorManager.DisplayErrorMessage(ex.Message);
                this.m_EndDate = DateUtil.GetLocalCurrentTime();
            }
        }
        /// <summary>
        /// Set the TimeRange duration for fixed query.
        /// </summary>
        /// <param name="duration">The duration time.</param>
        internal void SetDuration(int duration)
        {
            // Unlike SetStartAndEndTimes, this accepts the custom range value as well.
            if (duration >= int.Parse(aaTimeRangeEnumeration.aaCustomRange.ToString("d")) &&
                duration <= int.Parse(aaTimeRangeEnumeration.aaCurrentBusinessWeek.ToString("d")))
            {
                aaTimeRangePicker setDuration = new aaTimeRangePicker();
                setDuration.SetAbsoluteDateMode();
                setDuration.SetStartAndEndTimes(this.m_StartDate, this.m_EndDate, duration);
                if (this.m_ControlGrid.UpdateToCurrentTime == true ||
                    duration == int.Parse(aaTimeRangeEnumeration.aaPastMonth.ToString("d")) ||
                    duration == int.Parse(aaTimeRangeEnumeration.aaCurrentBusinessWeek.ToString("d")) ||
                    duration == int.Parse(aaTimeRangeEnumeration.aaCurrentWeekToDate.ToString("d")) ||
                    duration == int.Parse(aaTimeRangeEnumeration.aaLastBusinessWeek.ToString("d")) ||
                    duration == int.Parse(aaTimeRangeEnumeration.aaCurrentMonthToDate.ToString("d")))
                {
                    setDuration.UpdateToCurrentTimeState = aaUpdateToCurrentTimeState.aaUpdateToCurrentTimeOn;
                    // Calendar-relative ranges and live mode take both dates from the picker;
                    // otherwise the end is kept and the start is moved back by the computed
                    // duration.
                    setDuration.GetStartAndEndTimes(out this.m_StartDate, out this.m_EndDate);
                }
                else
                {
                    this.m_StartDate = this.m_EndDate.AddMilliseconds(-1 * setDuration.DurationMS);
                }
                this.m_TimeDuration = duration;
                this.m_DurationMS = setDuration.DurationMS;
            }
            else
            {
                this.m_ControlGrid.RuntimeBehaviorManager.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_InvalidDuration"));
            }
        }
        #region IDisposable Members

        public void Dispose()
        {
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Clones the current instance of this object into a new one.
        /// </summary>
        /// <returns>The new clone.</returns>
        public object Clone()
        {
            // The clone shares the grid manager and grid with the original, unlike
            // SortOrder.Clone.
            TimeRangePicker newTimeRangePicker=new TimeRangePicker(m_GridMgr, m_ControlGrid);
            newTimeRangePicker.m_DurationMS = DurationMS;
            newTimeRangePicker.m_StartDate = m_StartDate;
            newTimeRangePicker.m_EndDate = m_EndDate;
            newTimeRangePicker.Format = Format;
            newTimeRangePicker.m_TimeDuration = m_TimeDuration;
            return newTimeRangePicker;
        }
        #endregion
    }
}
