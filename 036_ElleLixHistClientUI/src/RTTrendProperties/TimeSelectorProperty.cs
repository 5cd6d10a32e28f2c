using System;
using ArchestrA.Common.Util;
using ElleLix.Diagnostics;

namespace ElleLix.HistClient.UI.RTTrendProperties
{
    /// <summary>
    /// Summary description for TimeSelectorProperty.
    /// </summary>
    public class TimeSelectorProperty : BaseProperty, IBaseProperty, IDisposable, ICloneable
    {
        #region Data Members

        /// <summary>
        /// Cached copies of the picker's state; the public getters overwrite them from the picker
        /// on every read, so the chart control stays the source of truth.
        /// </summary>
        private long m_durationMS;
        private DateTime m_endDate;
        private string m_format;
        private DateTime m_startDate;
        private int m_timeDuration;
        private aaTrendOption m_trendOption;

        #endregion Data Members

        #region Public Methods

        /// <summary>
        /// The defaults here hold only until InitializeData runs; m_trendOption stays null until
        /// then, so the setters that write through it must not be called first.
        /// </summary>
        public TimeSelectorProperty(TrendClient control)
        {
            m_rttcontrol = control;
            m_chartControl = control.ChartControl;
            m_durationMS = 0;
            m_endDate = DateUtil.GetLocalCurrentTime();
            m_format = "M/d/yyyy h:mm:ss tt";
            m_startDate = DateUtil.GetLocalCurrentTime();
            m_timeDuration = Convert.ToInt32(aaTimeRangeEnumeration.aaTRE_LastEightHour);
        }

        /// <summary>
        /// used to initialize the data
        /// </summary>
        void IBaseProperty.InitializeData()
        {
            // The trend option object is shared with the trend client, so values written to it
            // later are seen by the client without a separate copy step.
            m_trendOption = (aaTrendOption)m_rttcontrol.TrendOptionData;
            m_durationMS = m_chartControl.TimeRangePicker.DurationMS;
            m_endDate = m_chartControl.TimeRangePicker.EndDate;
            m_format = m_chartControl.TimeRangePicker.Format;
            m_startDate = m_chartControl.TimeRangePicker.StartDate;
            // Cast to object first so Convert.ToInt32 takes the enum through its IConvertible
            // path.
            m_timeDuration = Convert.ToInt32((object)m_chartControl.TimeRangePicker.TimeDuration);
        }

        /// <summary>
        /// The DurationMS property gets and sets the duration in milliseconds.
        /// </summary>
        public long DurationMS
        {
            get
            {
                // set the local variable to the value in the application and 
                // return it
                m_durationMS = m_chartControl.TimeRangePicker.DurationMS;
                return m_durationMS;
            }
            // Setting a duration always leaves replay mode and enables the update-to-current-time
            // button, so the range becomes a rolling window ending now.
            set
            {
                // Need to calculate range of values to check for
                DateTime localcurrUTC = DateUtil.GetLocalCurrentTime();
                // The upper bound is the span from two years ago to now, in milliseconds. For
                // example, two ordinary years give 730 days times 86,400,000 ms, or 63,072,000,000
                // ms.
                DateTime yearago = DateUtil.GetLocalCurrentTime().AddYears(-2);
                TimeSpan difference = localcurrUTC - yearago;

                // Values outside 1 ms to about two years go through GetValuesInRage, and its
                // result is what gets stored.
                m_durationMS = Convert.ToInt64(
                    TrendClient.GetValuesInRage("TimeSelector.DurationMS", 1, difference.TotalMilliseconds, Convert.ToDouble(value)));
                m_rttcontrol.TrendOptionData.InReplayMode = false;

                // The picker and the trend option get the same value in one chained assignment, so
                // they cannot drift apart.
                m_chartControl.TimeRangePicker.DurationMS = m_trendOption.Duration = m_durationMS;
                m_chartControl.UpdateToCurrentTimeButtonState = 1;
                m_chartControl.UpdateTrendTime();

                // Both history flags must be set before ReinitializePensWithHistorian so that call
                // reloads history for the new range.
                m_rttcontrol.m_inInitialRuntimeHistoryUpdate =
                    m_rttcontrol.m_refreshRuntimeHistoryUpdate = true;
                // The dates are read back from the picker after UpdateTrendTime, because the
                // picker derives the start and end from the new duration.
                UpdateStartAndEndDates();
                m_chartControl.Refresh();
                m_rttcontrol.ReinitializePensWithHistorian();
                m_rttcontrol.RaiseDatesChangedEvent();
            }
        } // End of DurationMS property

        /// <summary>
        /// The EndDate property gets the value of the end date.
        /// </summary>
        /// <value></value>
        public DateTime EndDate
        {
            get
            {
                // Set the local variable to the value in the application and
                // return it
                m_endDate = m_chartControl.TimeRangePicker.EndDate;
                return m_endDate;
            }
        }

        /// <summary>
        /// The Format property gets and sets the format.
        /// </summary>
        public string Format
        {
            get
            {
                // set the local variable to the value in the application and 
                // return it
                m_format = m_chartControl.TimeRangePicker.Format;
                return m_format;
            }
            // A format change only alters how times are shown, so the pens are not reloaded and no
            // dates-changed event is raised.
            set
            {
                // Assign it to the class-level variable
                m_format = value;

                // Set the value in the aaChart/TimeRangePicker
                m_chartControl.TimeRangePicker.Format = m_format;
                m_chartControl.UpdateTrendTime();
                UpdateStartAndEndDates();
                m_chartControl.Refresh();
            }
        } // End of Format property

        /// <summary>
        /// The StartDate property gets the value of the start date.
        /// </summary>
        /// <value></value>
        public DateTime StartDate
        {
            get
            {
                // Set the local variable to the value in the application and
                // return it
                m_startDate = m_chartControl.TimeRangePicker.StartDate;
                return m_startDate;
            }
        } // End of StartDate property

        /// <summary>
        /// The TimeDuration property gets and sets the duration of the time to be
        ///  displayed in the trend.
        /// </summary>
        public int TimeDuration
        {
            get
            {
                m_timeDuration = Convert.ToInt32(m_rttcontrol.TrendOptionData.RangeEnumeration);
                return m_timeDuration;
            }
            // Only enumeration values from aaTRE_LastSixtyMinute to aaTRE_CurrentFiveYears are
            // accepted; anything else is logged and shown to the user, and the current range is
            // kept.
            set
            {
                if (value >= Convert.ToInt32(aaTimeRangeEnumeration.aaTRE_LastSixtyMinute)
                    && value <= Convert.ToInt32(aaTimeRangeEnumeration.aaTRE_CurrentFiveYears))
                {
                    m_timeDuration = value;
                    m_chartControl.TimeRangePicker.TimeDuration = (aaTimeRangeEnumeration)m_timeDuration;

                    // The dates are pulled from the picker right after its TimeDuration is set, so
                    // the stored start and end match the new range before the mode is chosen.
                    UpdateStartAndEndDates();

                    // User-defined and absolute ranges have a fixed end, so they put the trend in
                    // replay mode and turn off the update-to-current-time button; every other
                    // range runs live.
                    if (m_chartControl.TimeRangePicker.TimeDuration == aaTimeRangeEnumeration.aaTRE_UserDefined
                        || m_chartControl.TimeRangePicker.TimeDuration == aaTimeRangeEnumeration.aaTRE_AbsoluteDateTime)
                    {
                        m_rttcontrol.TrendOptionData.InReplayMode = true;
                        m_chartControl.UpdateToCurrentTimeButtonState = 0;
                    }
                    else
                    {
                        m_rttcontrol.TrendOptionData.InReplayMode = false;
                        m_chartControl.UpdateToCurrentTimeButtonState = 1;
                    }

                    m_chartControl.UpdateTrendTime();

                    m_rttcontrol.m_inInitialRuntimeHistoryUpdate =
                        m_rttcontrol.m_refreshRuntimeHistoryUpdate = true;

                    // Pens are reloaded only after the flags above are set, so the reload fetches
                    // history for the new range.
                    m_rttcontrol.ReinitializePensWithHistorian();

                    // If the chart was frozen renew the duration time covered by snapshot - all other parameters
                    // remain the same till the user unfreezes the screen
                    if (m_chartControl.FreezeModeOn)
                        m_chartControl.BDateTimeChanged = true;
                    else
                        m_chartControl.BDateTimeChanged = false;
                    m_chartControl.BTimeChanged = true;
                    m_rttcontrol.Chart.bDateChange = true;

                    m_rttcontrol.RaiseDatesChangedEvent();

                    // A live range that arrives while the chart is frozen draws once and then
                    // clears freeze mode.
                    if (!m_chartControl.InReplayMode &&
                        m_chartControl.FreezeModeOn)
                    {
                        m_chartControl.UpdateTrend(true);
                        m_chartControl.ResetFreezeMode();
                    }

                    // In replay mode the chart is drawn for the fixed range and then frozen, so it
                    // stops scrolling.
                    if (m_chartControl.InReplayMode)
                    {
                        m_chartControl.BDateTimeChanged = true;
                        m_chartControl.UpdateTrend(false);
                        m_chartControl.SetFreezeMode();
                    }
                }
                else
                {
                    string strValue = "'" + Resources.ReferDoc_Msg + "'";
                    TrendClient.LogAndShowInfoMessage(string.Format(Resources.InvalidValueForProperty_Msg,
                        value, "TimeSelector.TimeDuration", strValue));
                }
            }
        } // End of TimeDuration property

        /// <summary>
        /// Return the exact time and end time.
        /// it is useful for last 3 X Min, Hours, Days enumeration.
        /// </summary>
        /// <param name="startTime">out the determined start time</param>
        /// <param name="endTime">out the determined end time</param>
        /// <returns>the time enum</returns>
        public aaTimeRangeEnumeration GetStartAndEndTimes(out DateTime startTime, out DateTime endTime)
        {
            return m_chartControl.TimeRangePicker.GetStartAndEndTimes(out startTime, out endTime);
        }

        /// <summary>
        /// Refreshes the start and end times from the time range picker.
        /// </summary>
        /// <param name="bFireEvent">true to refresh the parent time range picker</param>
        public void RefreshTimes(bool bFireEvent)
        {
            // Refreshing leaves freeze mode and resets the freeze interval count to the freeze
            // duration before the picker recomputes its times.
            if (m_chartControl.FreezeModeOn)
            {
                m_chartControl.FreezeModeOn = false;
                m_chartControl.m_FreezeIntervalCount = m_chartControl.FreezeDuration;
            }

            m_chartControl.TimeRangePicker.RefreshTimes(bFireEvent);
            m_rttcontrol.TrendOptionData.InReplayMode = false;
            // The chart stores its end time in UTC, while the picker's EndDate is local.
            m_chartControl.EndTime = m_chartControl.TimeRangePicker.EndDate.ToUniversalTime();
            m_chartControl.TimeSpan = TimeSpan.FromMilliseconds(m_chartControl.TimeRangePicker.DurationMS);
            m_chartControl.UpdateTrendTime();

            m_rttcontrol.m_inInitialRuntimeHistoryUpdate =
                m_rttcontrol.m_refreshRuntimeHistoryUpdate = true;

            m_rttcontrol.ReinitializePensWithHistorian();

            UpdateStartAndEndDates();
        }

        /// <summary>
        /// Sets the time.
        /// </summary>
        /// <param name="startTime">Start time.</param>
        /// <param name="endTime">End time.</param>
        /// <param name="duration">time span between the start and end times in milliseconds.</param>
        /// <returns></returns>
        public bool SetStartAndEndTimes(DateTime startTime, DateTime endTime, int duration)
        {
            bool status = m_chartControl.TimeRangePicker.SetStartAndEndTimes(startTime, endTime, duration);

            if (status)
            {
                m_chartControl.EndTime = m_chartControl.TimeRangePicker.EndDate.ToUniversalTime();
                m_chartControl.TimeSpan = TimeSpan.FromMilliseconds(m_chartControl.TimeRangePicker.DurationMS);
                m_chartControl.UpdateTrendTime();

                m_rttcontrol.m_inInitialRuntimeHistoryUpdate =
                    m_rttcontrol.m_refreshRuntimeHistoryUpdate = true;

                UpdateStartAndEndDates();
                m_rttcontrol.TrendOptionData.InReplayMode = m_chartControl.InReplayMode;

                m_rttcontrol.ReinitializePensWithHistorian();
                m_rttcontrol.RaiseDatesChangedEvent();

                // The button is enabled only when the requested end lies in the future compared
                // with local now.
                if (endTime.Subtract(DateTime.Now).TotalMilliseconds > 0)
                    m_chartControl.UpdateToCurrentTimeButtonState = 1;
                else
                    m_chartControl.UpdateToCurrentTimeButtonState = 0;
            }

            return status;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Update the start and end date from TimeRangePicker in ChartControl.
        /// The picker is where they are calculated.
        /// </summary>
        private void UpdateStartAndEndDates()
        {
            try
            {
                m_trendOption.EndTime = m_endDate = m_chartControl.TimeRangePicker.EndDate;
                m_trendOption.StartTime = m_startDate = m_chartControl.TimeRangePicker.StartDate;
                m_trendOption.Duration = m_durationMS = m_chartControl.TimeRangePicker.DurationMS;
                m_trendOption.RangeEnumeration = (aaTimeRangeEnumeration)m_chartControl.TimeRangePicker.TimeDuration;
                m_timeDuration = Convert.ToInt32((object)m_chartControl.TimeRangePicker.TimeDuration);
                m_chartControl.BTimeChanged = true;
            }
            catch
            {
            }
        }

        #endregion Private Methods

        #region IDispose Members

        public void Dispose()
        {
            //Empty implementation

        }
        #endregion
        #region ICloneable Members

        /// <summary>
        /// The clone is built from the control alone; none of the cached values are copied, and
        /// InitializeData has not run on the new instance.
        /// </summary>
        public object Clone()
        {
            return new TimeSelectorProperty(this.m_rttcontrol);
        }

        #endregion
    } // End of TimeSelect class
} // End of Namespace
