/*
 * Exposes a TrendClient's chart-level settings as properties that write straight through to its
 * chart control and trend option data. The constructor only fills in defaults. InitializeData then
 * copies the live values and the trend option object, and it must run before any setter that
 * writes m_trendOption. Most getters reread the chart control, so they follow changes made
 * elsewhere. Setters pass numeric input through TrendClient.GetValuesInRage, store the result and
 * refresh the chart. Invalid enumerated values are reported through
 * TrendClient.LogAndShowInfoMessage and leave the state unchanged.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using ElleLix.HistClient.Database;
using System.Windows.Forms;

namespace ElleLix.HistClient.UI.RTTrendProperties
{
    public class ChartProperty : BaseProperty, IBaseProperty, IDisposable, ICloneable
    {
        private bool m_addMultiplePens;
        private System.Drawing.Color m_backgroundColor = Color.White;
        private int m_refreshEntireChartIntervals;
        private bool m_freeze;
        private int m_freezeDurationMS;
        private bool m_hidePenList;
        private int m_penPrecision;
        private int m_updateRateMS;
        private int m_retrievalMode;
        /// <summary>
        /// Trend option object taken from the TrendClient. Only InitializeData assigns it, and
        /// several setters write their values into it alongside the chart control.
        /// </summary>
        private aaTrendOption m_trendOption;
        /// <summary>
        /// Public flag that is cleared when the chart is frozen. If it is true when the chart is
        /// unfrozen, the chart data is reset before the trend runs again.
        /// </summary>
        public bool bDateChange = false;
        private int m_trendLabelsDisplay;

        /// <summary>
        /// Sets defaults only: 100 refresh intervals, a 600000 ms freeze duration, a 1000 ms update
        /// rate, the pen list hidden and cyclic retrieval. m_trendOption stays unset until
        /// InitializeData runs.
        /// </summary>
        public ChartProperty(TrendClient control)
        {
            m_rttcontrol = control;
            m_chartControl = control.ChartControl;
            m_addMultiplePens = false;
            m_backgroundColor = System.Drawing.Color.White;
            m_refreshEntireChartIntervals = 100;
            m_freeze = false;
            m_freezeDurationMS = 600000;
            m_hidePenList = true;
            m_penPrecision = 0;
            m_updateRateMS = 1000;
            m_retrievalMode = (int)aaRetrievalMode.Cyclic;
        }

        /// <summary>
        /// Replaces the defaults with the chart control's current settings and the TrendClient's
        /// trend options. The pen selector flag is inverted because this class expresses it as hide
        /// rather than show.
        /// </summary>
        void IBaseProperty.InitializeData()
        {
            m_trendOption = m_rttcontrol.TrendOptionData;
            m_backgroundColor = m_chartControl.BackgroundColor;
            m_refreshEntireChartIntervals = m_chartControl.LiveModeRefreshEntireChartIntervalCount;
            m_freeze = m_chartControl.FreezeModeOn;
            m_freezeDurationMS = m_chartControl.FreezeDuration;
            m_hidePenList = (!m_chartControl.ShowPenSelector);
            m_penPrecision = m_rttcontrol.TrendOptionData.PenPrecision;
            m_updateRateMS = m_chartControl.LiveModeIntervalMS;
            m_retrievalMode = m_rttcontrol.TrendOptionData.RetrivalMode;
        }

        /// <summary>
        /// Only a change from true to false does any work. Every tag held in
        /// m_rttagListForMultiplepensFlag is then added to the pen list, the chart, the pens data
        /// map and the expression subscriptions. After that, both holding lists are cleared and
        /// fast polylines are switched on. Setting true, or setting the same value again, only
        /// stores the flag.
        /// </summary>
        public bool AddMultiplePens
        {
            get
            {
                return m_addMultiplePens;
            }
            set
            {
                bool oldflagstatus = m_addMultiplePens;
                aaPenItem pen = null;
                aaRTTrendItem rttitem = null;

                m_addMultiplePens = value;
                if (oldflagstatus != value && value == false)
                {
                    foreach (object item in m_rttcontrol.m_rttagListForMultiplepensFlag.Values)
                    {
                        try
                        {
                            // The dirty flag is set for each tag before the other steps, so it is
                            // already set even if a later step for that tag fails.
                            m_rttcontrol.m_isDirty = true;
                            rttitem = item as aaRTTrendItem;
                            // The pen is looked up by the tag's PenID in the companion list. Any
                            // exception for one tag is logged, and the loop continues with the
                            // next tag.
                            pen = m_rttcontrol.m_penItemListForMultiplepensFlag[rttitem.PenData.PenID] as aaPenItem;
                            m_rttcontrol.PenData.PenList.Add(pen.PenID, pen);
                            m_chartControl.AddRTTag(rttitem);
                            m_rttcontrol.pens.Add(pen.PenID, new List<RTDataRow>());
                            m_rttcontrol.SubscribeExpressionsAll(pen);
                            m_rttcontrol.ActivateExpressionsAll(pen);
                        }
                        catch (Exception exp)
                        {
                            Diagnostics.Logger.LogInfo(exp.Message);
                        }
                    }
                    // Both lists are cleared after the loop whatever happened to each item, so
                    // tags that failed are dropped rather than kept for another attempt.
                    m_rttcontrol.m_rttagListForMultiplepensFlag.Clear();
                    m_rttcontrol.m_penItemListForMultiplepensFlag.Clear();
                    m_rttcontrol.SetFastPolyLines(true);
                }
            }
        }

        public System.Drawing.Color BackgroundColor
        {
            get
            {
                m_backgroundColor = m_chartControl.BackgroundColor;
                return m_backgroundColor;
            }
            set
            {
                m_backgroundColor = value;
                // The chained assignment writes the same color to the chart control and to the
                // trend options, which keeps the two in step.
                m_chartControl.BackgroundColor = m_trendOption.TrendBackGroundColor = m_backgroundColor;
                m_chartControl.Refresh();
            }
        }

        public int RefreshEntireChartIntervals
        {
            get
            {
                m_refreshEntireChartIntervals = m_chartControl.LiveModeRefreshEntireChartIntervalCount;
                return m_refreshEntireChartIntervals;
            }
            set
            {
                // Bounds are 0 to 100000. Whatever GetValuesInRage returns is stored in the field,
                // the chart control and RefreshChartInterval.
                m_refreshEntireChartIntervals = TrendClient.GetValuesInRage("Chart.RefreshEntireChartIntervals", 0, 100000, value);
                m_chartControl.LiveModeRefreshEntireChartIntervalCount = m_trendOption.RefreshChartInterval = m_refreshEntireChartIntervals;
                m_chartControl.Refresh();
            }
        }

        public bool Freeze
        {
            get
            {
                m_freeze = m_chartControl.FreezeModeOn;
                return m_freeze;
            }
            set
            {
                // Freeze/Unfreeze the Chart
                if (value == true)
                {
                    // Freezing an already frozen chart does nothing, so bDateChange is cleared
                    // only on a real transition into freeze mode.
                    if (m_chartControl.FreezeModeOn != true)
                    {
                        m_freeze = value;
                        bDateChange = false;
                        m_chartControl.FreezeTheTrend();
                    }
                }
                else
                {
                    // Unfreezing a chart that is not frozen does nothing. The field changes only
                    // on a real state change, and the getter rereads the chart in any case.
                    if (m_chartControl.FreezeModeOn == true)
                    {
                        m_freeze = value;

                        // reset data only if the freeze mode was on and then off
                        if (bDateChange)
                        {
                            m_chartControl.ResetData();
                        }
                        m_chartControl.RunTheTrend();
                    }
                }
            }
        }

        public int FreezeDurationMS
        {
            get
            {
                m_freezeDurationMS = m_chartControl.FreezeDuration;
                return m_freezeDurationMS;
            }
            set
            {
                // Bounds are 0 to 100000000 ms. The trend options keep the same duration in
                // seconds, so 600000 ms gives a FreezeSecond of 600.
                m_freezeDurationMS = TrendClient.GetValuesInRage("Chart.FreezeDurationMS", 0, 100000000, (int)value);
                m_chartControl.FreezeDuration = m_freezeDurationMS;
                m_trendOption.FreezeSecond = (decimal)((float)m_freezeDurationMS / (double)1000);
                m_chartControl.Refresh();
            }
        }

        public bool HidePenList
        {
            get
            {
                m_hidePenList = !m_chartControl.ShowPenSelector;
                return m_hidePenList;
            }
            set
            {
                // The value is stored inverted: hiding the list means ShowPenSelector is false in
                // both the chart control and the trend options.
                m_hidePenList = value;
                m_chartControl.ShowPenSelector = !m_hidePenList;
                m_trendOption.ShowSelector = !m_hidePenList;
                m_chartControl.Refresh();
                m_chartControl.PlotImage = m_rttcontrol.PlotImage;
            }
        }

        /// <summary>
        /// The getter returns the cached value instead of rereading TrendOptionData. The cache
        /// changes only through InitializeData or this setter.
        /// </summary>
        public int PenPrecision
        {
            get
            {
                return m_penPrecision;
            }
            set
            {
                // Bounds are 0 to 15, and the result is written to the TrendClient's
                // TrendOptionData.
                m_penPrecision = TrendClient.GetValuesInRage("Chart.PenPrecision", 0, 15, value);
                m_rttcontrol.TrendOptionData.PenPrecision = m_penPrecision;
                m_chartControl.Refresh();
            }
        }

        public int UpdateRateMS
        {
            get
            {
                m_updateRateMS = m_chartControl.LiveModeIntervalMS;
                return m_updateRateMS;
            }
            set
            {
                // Bounds are 250 to 300000 ms. FreshSecond holds the same rate in seconds, so the
                // default of 1000 ms becomes 1.
                m_updateRateMS = TrendClient.GetValuesInRage("Chart.UpdateRateMS", 250, 300000, (int)value);
                m_chartControl.LiveModeIntervalMS = m_updateRateMS;
                m_trendOption.FreshSecond = (decimal)((float)m_updateRateMS / (double)1000);
                m_chartControl.Refresh();
            }
        }

        public int Labels
        {
            get
            {
                m_trendLabelsDisplay = m_chartControl.TrendLabelsDisplay;
                return m_trendLabelsDisplay;
            }
            set
            {
                // Only 0 and 1 are accepted. Any other value produces a discard message built from
                // the value, the property name and the bounds 0 and 1; the message is shown and
                // nothing changes.
                if (value == 0 || value == 1)
                {
                    m_trendLabelsDisplay = value;
                    m_chartControl.TrendLabelsDisplay = m_trendLabelsDisplay;
                    // The value axis grid and labels are rebuilt before the chart refresh.
                    m_chartControl.SetValueAxisGridAndLabels();
                    m_chartControl.Refresh();
                }
                else
                {
                    string message = Resources.valueDiscard_Msg;
                    message = String.Format(message, value, "Chart.Labels", 0, 1);
                    TrendClient.LogAndShowInfoMessage(message);
                }
            }
        }

        public int RetrievalMode
        {
            get
            {
                return m_retrievalMode;
            }
            set
            {
                // Only the Cyclic and Full enum values are accepted. Anything else is reported
                // along with the two valid integers, and the mode stays unchanged.
                if ((value == Convert.ToInt32(aaRetrievalMode.Cyclic) || value == Convert.ToInt32(aaRetrievalMode.Full)))
                {
                    // Setting the current mode again skips all the work, including the chart
                    // refresh.
                    if (m_retrievalMode != value)
                    {
                        m_retrievalMode = value;
                        m_rttcontrol.TrendOptionData.RetrivalMode = m_retrievalMode;
                        if (m_retrievalMode == (int)aaRetrievalMode.Cyclic)
                        {
                            m_chartControl.Options.RetrievalMode = aaRetrievalMode.Cyclic;
                        }
                        else if (m_retrievalMode == (int)aaRetrievalMode.Full)
                        {
                            m_chartControl.Options.RetrievalMode = aaRetrievalMode.Full;
                        }

                        // Only items whose pen style uses RTRetrieval follow the chart-wide mode.
                        // The inner break stops the search at the first pen whose PenID matches
                        // the item.
                        foreach (ITrendItemImpl item in m_chartControl.Items)
                        {
                            foreach (aaPenItem pen in m_rttcontrol.PenData.PenList.Values)
                            {
                                if ((item as aaTrendItem).PenID.Equals(pen.PenID) && pen.PenStyle.RetrievalMode == (int)ElleLix.HistClient.Database.aaRetrievalMode.RTRetrieval)
                                {
                                    // Update the value 
                                    switch (m_retrievalMode)
                                    {
                                        case (int)aaRetrievalMode.Cyclic:
                                            item.ItemRetrievalMode = aaRetrievalMode.Cyclic;
                                            break;
                                        case (int)aaRetrievalMode.Full:
                                            item.ItemRetrievalMode = aaRetrievalMode.Full;
                                            break;
                                        default:
                                            item.ItemRetrievalMode = aaRetrievalMode.Full;
                                            break;
                                    }
                                    break;
                                }
                            }
                        }
                        m_chartControl.Refresh();
                    }
                }
                else
                {
                    string validModes = (Convert.ToInt32(aaRetrievalMode.Cyclic)).ToString() + ", " + Convert.ToInt32(aaRetrievalMode.Full).ToString();
                    TrendClient.LogAndShowInfoMessage(String.Format(Resources.InvalidValueForProperty_Msg, value, "Chart.RetrievalMode", validModes));
                }
            }
        }
        #region "Dispose"

        /// <summary>
        /// Holds nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion "Dispose"

        /// <summary>
        /// Returns a new instance for the same TrendClient with constructor defaults. None of this
        /// object's current values are copied, and InitializeData has not run on the new instance.
        /// </summary>
        public object Clone()
        {
            return new ChartProperty(m_rttcontrol);
        }
    }
}
