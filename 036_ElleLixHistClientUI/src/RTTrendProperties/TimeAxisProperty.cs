/*
 * Exposes the time axis of a trend chart, including its two time cursors, as properties that read
 * from the chart control and write through to it and to the shared trend appearance record.
 * TimeAxisProperty owns two CursorProperty objects numbered 1 and 2, and its InitializeData fills
 * its own fields and then calls InitializeData on both cursors, so one call prepares all three
 * objects. Each CursorProperty uses the chart's cursor 1 pen and cursor when its number is 1, and
 * the cursor 2 ones otherwise. Cursor positions are shown in the chart's time zone plus the
 * selected pen's time offset, and are converted back to UTC before being set on the chart.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ElleLix.HistClient.Util;

namespace ElleLix.HistClient.UI.RTTrendProperties
{
    /// <summary>
    /// This class defines all the properties of the TimeAxis.
    /// </summary>
    public class TimeAxisProperty : BaseProperty, IBaseProperty, IDisposable, ICloneable
    {

        private Color           m_labelColor;           // TimeAxis.LabelColor
        private CursorProperty  m_cursor1;              // TimeAxis.Cursor1
        private CursorProperty  m_cursor2;              // TimeAxis.Cursor2
        private int             m_numGridPerValue;      // TimeAxis.GridPerValue
        private int             m_numValues;            // TimeAxis.NumValues
        private bool            m_showCursors;          // TimeAxis.ShowCursors
        /// <summary>
        /// Appearance record from the control, set in InitializeData; setters write into it, so
        /// they need InitializeData to have run first.
        /// </summary>
        private aaTrendAppearance m_trendAppearance;
        #region Constructors

        /// <summary>
        /// Creates both cursor objects here; they are never replaced later, because the Cursor1 and
        /// Cursor2 setters copy into them.
        /// </summary>
        public TimeAxisProperty(TrendClient control)
        {
            // Initialize specific objects
            m_rttcontrol = control;
            m_chartControl = control.ChartControl;

            // Initialize all vars to their default values
            m_labelColor = Color.Black;
            // Cursor numbers are fixed at 1 and 2 here; CursorProperty treats any number other
            // than 1 as cursor 2.
            m_cursor1 = new CursorProperty(control, 1);
            m_cursor2 = new CursorProperty(control, 2);
            m_numGridPerValue = 3;
            m_numValues = 6;
            m_showCursors = false;
        }

        #endregion

        #region IBaseProperty Methods

        //Initialize the data from the chart control
        void IBaseProperty.InitializeData()
        {
            // Set before the cursors are initialized; each cursor fetches its own reference to the
            // same TrendAppearanceData.
            m_trendAppearance = m_rttcontrol.TrendAppearanceData;
            m_labelColor = m_chartControl.TimeAxisLabelColor;
            m_numGridPerValue = m_chartControl.NumTimeAxisGridPerValue;
            m_numValues = m_chartControl.NumTimeAxisValues;
            m_showCursors = m_chartControl.ShowTimeAxisCursors;
            ((IBaseProperty)m_cursor1).InitializeData();
            ((IBaseProperty)m_cursor2).InitializeData();
        }

        #endregion

        #region Properties

        public Color LabelColor
        {
            get
            {
                m_labelColor = m_chartControl.TimeAxisLabelColor;
                return m_labelColor;
            }
            set
            {
                m_labelColor = value;
                m_chartControl.TimeAxisLabelColor = m_trendAppearance.BackgroundLabelColor= m_labelColor;
                m_chartControl.Refresh();
            }
        }

        /// <summary>
        /// The getter hands out the live cursor object, so setting its Color, Pos, Style or Width
        /// changes the chart directly.
        /// </summary>
        public CursorProperty Cursor1
        {
            get
            {
                return m_cursor1;
            }
            set
            {
                // Copies the given cursor's values into the existing object instead of replacing
                // the reference, so this property stays bound to cursor 1 even when the value came
                // from cursor 2.
                m_cursor1.SetValues(value);
                m_chartControl.Refresh();
            }
        }

        public CursorProperty Cursor2
        {
            get
            {
                return m_cursor2;
            }
            set
            {
                m_cursor2.SetValues(value);
                m_chartControl.Refresh();
            }
        }

        public int NumGridPerValue
        {
            get
            {
                m_numGridPerValue = m_chartControl.NumTimeAxisGridPerValue;
                return m_numGridPerValue;
            }
            set
            {
                // The value passes through GetValuesInRage with bounds 1 and 20, and the returned
                // value goes to the chart and to the appearance record's GridLinesX.
                m_numGridPerValue = TrendClient.GetValuesInRage("TimeAxis.NumGridPerValue", 1, 20, value);
                m_chartControl.NumTimeAxisGridPerValue = m_trendAppearance.GridLinesX =  m_numGridPerValue;
                m_chartControl.Refresh();
            }
        }

        public int NumValues
        {
            get
            {
                m_numValues = m_chartControl.NumTimeAxisValues;
                return m_numValues;
            }
            set
            {
                // Bounds here are 2 and 15; the result is also stored as NumXValue in the
                // appearance record.
                m_numValues = TrendClient.GetValuesInRage("TimeAxis.NumValues", 2, 15, value);
                m_chartControl.NumTimeAxisValues = m_trendAppearance.NumXValue =  m_numValues;
                m_chartControl.Refresh();
            }
        }

        public bool ShowCursors
        {
            get
            {
                m_showCursors = m_chartControl.ShowTimeAxisCursors;
                return m_showCursors;
            }
            set
            {
                m_showCursors = value;
                m_chartControl.ShowTimeAxisCursors = m_trendAppearance.ShowCursor =  m_showCursors;
                m_chartControl.Refresh();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Releases any unmanaged resources for the object
        /// </summary>
        public void Dispose()
        {
        }

        public object Clone()
        {
            // Returns a new object for the same control with constructor defaults and two fresh
            // cursors; current values are not copied and InitializeData is not called.
            return new TimeAxisProperty(m_rttcontrol);
        }
        #endregion
    }

    /// <summary>
    /// Wraps one of the chart's two time axis cursors; the number given at construction picks which
    /// pen and cursor every member reads and writes.
    /// </summary>
    public class CursorProperty : BaseProperty, IBaseProperty, IDisposable, ICloneable
    {
        Color   m_color;
        DateTime m_pos;
        int     m_style;
        int     m_width;
        /// <summary>
        /// 1 selects cursor 1; every other value selects cursor 2.
        /// </summary>
        int     m_cursorNumber;
        private aaTrendAppearance m_trendAppearance;
        /// <summary>
        /// Leaves colour, position, style, width and the appearance record unset until
        /// InitializeData runs.
        /// </summary>
        public CursorProperty(TrendClient control, int cursorNumber)
        {
            m_rttcontrol = control;
            m_chartControl = control.ChartControl;
            m_cursorNumber = cursorNumber;
        }
        //Initialize the data from the chart control
        void IBaseProperty.InitializeData()
        {
            m_trendAppearance = m_rttcontrol.TrendAppearanceData;
            if (m_cursorNumber == 1)
            {
                // Colour, style and width come from the pen; the position is not on the pen and is
                // read separately by InitCursorPos.
                m_color = m_chartControl.TimeAxisCursor1Pen.Color;
                InitCursorPos();
                // Read through GetForScriptIntFromaaDashStyle, the counterpart of the
                // GetForScriptaaDashStyleFromInt helper used by SetValues and the Style setter.
                m_style = aaTrendAppearanceEditorPage.GetForScriptIntFromaaDashStyle(m_chartControl.TimeAxisCursor1Pen.Style);
                m_width = m_chartControl.TimeAxisCursor1Pen.Width;
            }else
            {
                m_color = m_chartControl.TimeAxisCursor2Pen.Color;
                InitCursorPos();
                m_style = aaTrendAppearanceEditorPage.GetForScriptIntFromaaDashStyle(m_chartControl.TimeAxisCursor2Pen.Style);
                m_width = m_chartControl.TimeAxisCursor2Pen.Width;
            }
        }

        private void InitCursorPos()
        {
            if (m_cursorNumber == 1)
            {
                // DateTimeAtCursor writes the cursor's time into dt through the ref argument; that
                // time is treated as UTC and shifted for display by FromUTC.
                DateTime dt = new DateTime(); 
                m_chartControl.DateTimeAtCursor(m_chartControl.TimeAxisCursor1, ref dt);

                m_pos = FromUTC(dt);
            }
            else
            {
                DateTime dt = new DateTime();
                m_chartControl.DateTimeAtCursor(m_chartControl.TimeAxisCursor2, ref dt);
                m_pos = FromUTC(dt);
            }
        }
        internal void SetValues(CursorProperty cursor)
        {
            // Copies the source's cached position as it stands, without re-reading its chart
            // cursor, then applies all four values to this object's own cursor. Style and width
            // get no list or range check here, unlike in the Style and Width setters.
            m_color = cursor.m_color;
            m_pos = cursor.m_pos;
            m_style = cursor.m_style;
            m_width = cursor.m_width;
            if (m_cursorNumber == 1)
            {
                m_chartControl.TimeAxisCursor1Pen.Color = m_trendAppearance.Color1=  m_color;
                // The position is copied in the displayed time zone with the offset applied, and
                // converted back to UTC for the chart.
                m_chartControl.SetXCursorPos(m_chartControl.TimeAxisCursor1, ToUTC(m_pos));
                m_chartControl.TimeAxisCursor1Pen.Style = aaTrendAppearanceEditorPage.GetForScriptaaDashStyleFromInt(m_style);
                // The appearance record keeps the style as its int, while the pen gets the
                // converted style.
                m_trendAppearance.Style1 = m_style;
                m_chartControl.TimeAxisCursor1Pen.Width = m_trendAppearance.Width1 = m_width;
            }
            else
            {
                m_chartControl.TimeAxisCursor2Pen.Color = m_trendAppearance.Color2 = m_color;
                m_chartControl.SetXCursorPos(m_chartControl.TimeAxisCursor2, ToUTC(m_pos));
                m_chartControl.TimeAxisCursor2Pen.Style = aaTrendAppearanceEditorPage.GetForScriptaaDashStyleFromInt(m_style);
                m_trendAppearance.Style2 = m_style;
                m_chartControl.TimeAxisCursor2Pen.Width = m_trendAppearance.Width2 = m_width;
            }
            m_chartControl.Refresh();
        }

        /// <summary>
        /// Display time is the UTC value converted to the chart's time zone, plus the selected
        /// pen's TimeOffset. For example, with a zone two hours ahead of UTC and a pen offset of
        /// one hour, 12:00 UTC becomes 14:00 and then 15:00; ToUTC takes the same steps in reverse
        /// order to get back to 12:00.
        /// </summary>
        private DateTime FromUTC(DateTime cursorTime)
        {
            // If viewing archive data.  Take into account the time zone
            // and time offset.
            DateTime utcDt = m_chartControl.Options.TimeZone.FromUtc(cursorTime);

            // With no selected item no offset is added, so the result is just the time zone
            // conversion.
            if (m_chartControl.SelectedItem != null)
            {
                utcDt += m_chartControl.SelectedItem.TimeOffset;
            }
            return utcDt;
        }

        /// <summary>
        /// Undoes FromUTC: takes off the selected pen's time offset, then converts from the
        /// chart's time zone to UTC.
        /// </summary>
        private DateTime ToUTC(DateTime cursorTime)
        {
            // The offset comes off before the zone conversion, mirroring FromUTC's order; the same
            // selected item must be current for the round trip to return the original time.
            if (m_chartControl.SelectedItem != null)
            {
                cursorTime -= m_chartControl.SelectedItem.TimeOffset;
            }
            return m_chartControl.Options.TimeZone.ToUtc(cursorTime);
        }

        public Color Color
        {
            get
            {
                if (m_cursorNumber == 1)
                {
                    m_color = m_chartControl.TimeAxisCursor1Pen.Color;
                }
                else
                {
                    m_color = m_chartControl.TimeAxisCursor2Pen.Color;
                }
                return m_color;
            }
            set
            {
                m_color = value;
                if (m_cursorNumber == 1)
                {
                    m_chartControl.TimeAxisCursor1Pen.Color = m_trendAppearance.Color1= m_color;
                }
                else
                {
                    m_chartControl.TimeAxisCursor2Pen.Color = m_trendAppearance.Color2 = m_color;
                }
                m_chartControl.Refresh();
            }
        }

        public DateTime Pos
        {
            get
            {
                // Each read re-fetches the position from the chart, so changes made on the chart
                // show up here instead of an older cached value.
                InitCursorPos();
                return m_pos;
            }
            set
            {
                // The value is a zone and offset adjusted time, like the getter's, and goes to the
                // chart converted back to UTC.
                m_pos = value;
                if (m_cursorNumber == 1)
                {
                    m_chartControl.SetXCursorPos(m_chartControl.TimeAxisCursor1, ToUTC(value));
                }
                else
                {
                    m_chartControl.SetXCursorPos(m_chartControl.TimeAxisCursor2, ToUTC(value));
                }
                m_chartControl.Refresh();
            }
        }

        public int Style
        {
            get
            {
                if (m_cursorNumber == 1)
                {
                    m_style = aaTrendAppearanceEditorPage.GetForScriptIntFromaaDashStyle(m_chartControl.TimeAxisCursor1Pen.Style);
                }
                else
                {
                    m_style = aaTrendAppearanceEditorPage.GetForScriptIntFromaaDashStyle(m_chartControl.TimeAxisCursor2Pen.Style);
                }
                return m_style;
            }
            set
            {
                // Only the five aaDashStyle codes from Solid to DashDotDot are accepted; any other
                // value leaves the pen and the appearance record unchanged and is reported.
                if (value == Convert.ToInt32(aaDashStyle.Solid) ||
                    value == Convert.ToInt32(aaDashStyle.Dash) ||
                    value == Convert.ToInt32(aaDashStyle.Dot) ||
                    value == Convert.ToInt32(aaDashStyle.DashDot) ||
                    value == Convert.ToInt32(aaDashStyle.DashDotDot))
                {
                    m_style = value;
                    if (m_cursorNumber == 1)
                    {
                        m_chartControl.TimeAxisCursor1Pen.Style = aaTrendAppearanceEditorPage.GetForScriptaaDashStyleFromInt(m_style);
                        m_trendAppearance.Style1 = m_style;
                    }
                    else
                    {
                        m_chartControl.TimeAxisCursor2Pen.Style = aaTrendAppearanceEditorPage.GetForScriptaaDashStyleFromInt(m_style);
                        m_trendAppearance.Style2 = m_style;  
                    }
                    m_chartControl.Refresh();
                }
                else
                {
                    string validValues = Convert.ToInt32(aaDashStyle.Solid).ToString() +
                                          ", " +
                                          Convert.ToInt32(aaDashStyle.Dash).ToString() +
                                          ", " +
                                          Convert.ToInt32(aaDashStyle.Dot).ToString() +
                                          ", " +
                                          Convert.ToInt32(aaDashStyle.DashDot).ToString() +
                                          ", " +
                                          Convert.ToInt32(aaDashStyle.DashDotDot).ToString();
                    // The message names the property path that matches the cursor number,
                    // TimeAxis.Cursor1.Style or TimeAxis.Cursor2.Style.
                    if (m_cursorNumber == 1)
                        TrendClient.LogAndShowInfoMessage(String.Format(Resources.InvalidValueForProperty_Msg, value, "TimeAxis.Cursor1.Style", validValues));
                    else
                        TrendClient.LogAndShowInfoMessage(String.Format(Resources.InvalidValueForProperty_Msg, value, "TimeAxis.Cursor2.Style", validValues));
                }
            }
        }

        public int Width
        {
            get
            {
                if (m_cursorNumber == 1)
                {
                    m_width = m_chartControl.TimeAxisCursor1Pen.Width;
                }
                else
                {
                    m_width = m_chartControl.TimeAxisCursor2Pen.Width;
                }
                return m_width;
            }
            set
            {
                if (m_cursorNumber == 1)
                {
                    // Each cursor's width uses bounds 1 and 10, with a property name matching its
                    // number passed for the message.
                    m_width = TrendClient.GetValuesInRage("TimeAxis.Cursor1.Width", 1, 10, value);
                    m_chartControl.TimeAxisCursor1Pen.Width = m_trendAppearance.Width1 = m_width;
                }
                else
                {
                    m_width = TrendClient.GetValuesInRage("TimeAxis.Cursor2.Width", 1, 10, value);
                    m_chartControl.TimeAxisCursor2Pen.Width = m_trendAppearance.Width2 = m_width;
                }
                m_chartControl.Refresh();
            }
        }
        /// <summary>
        /// Releases any unmanaged resources for the object
        /// </summary>
        public void Dispose()
        {
        }

        public object Clone()
        {
            // The clone stays bound to the same cursor number and holds its current colour,
            // position, style and width, read from the chart.
            CursorProperty clone = new CursorProperty(m_rttcontrol, m_cursorNumber);
            ((IBaseProperty)clone).InitializeData();
            return clone;
        }
    }

}
