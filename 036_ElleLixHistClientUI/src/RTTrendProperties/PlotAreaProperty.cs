/*
 * Exposes the plot area look of a trend chart as properties, each kept in three places: a private
 * field, the chart control and the shared trend appearance record. Getters re-read the chart
 * control and overwrite the field, so the chart's value is the one returned. Setters store the new
 * value, copy it to the chart control and the appearance record in one chained assignment, then
 * refresh the chart. The appearance record is fetched only in InitializeData, so that must run
 * before any setter. Integer setters either check the value against a fixed list of enum values or
 * pass it through TrendClient.GetValuesInRage with fixed bounds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ElleLix.HistClient.Util;

namespace ElleLix.HistClient.UI.RTTrendProperties
{
    /// <summary>
    /// This class defines all the properties of the PlotArea.
    /// </summary>
    public class PlotAreaProperty : BaseProperty, IBaseProperty, IDisposable, ICloneable
    {

        private Color   m_backgroundColor;              // PlotArea.BackColor
        private Color   m_borderColor;                  // PlotArea.BorderColor
        private Color   m_gradientEndColor;             // PlotArea.GradientEndColor
        private int     m_gradientType;                 // PlotArea.GradientType
        private Color   m_gridColor;                    // PlotArea.Gridring.Color
        private bool    m_gridHorizontal;               // PlotArea.Gridring.Horizontal
        private int     m_gridStyle;                    // PlotArea.Gridring.Style
        private bool    m_gridVertical;                 // PlotArea.Gridring.Vertical
        private int     m_gridWidth;                    // PlotArea.Gridring.Width
        private bool    m_highlightCurrentPen;          // PlotArea.HighlightCurrentPen
        private Color   m_penHighlightColor;            // PlotArea.PenHighlightColor
        private int     m_penHighlightWidth;            // PlotArea.PenHighlightWidth
        private bool    m_singleTagMode;                // PlotArea.SingleTagMode
        /// <summary>
        /// Reference to the control's TrendAppearanceData, taken in InitializeData; every setter
        /// writes into it, so a change reaches the appearance record as well as the chart.
        /// </summary>
        private aaTrendAppearance m_trendAppearance;
        #region Constructors

        /// <summary>
        /// Only stores the control and its chart and fills defaults; m_trendAppearance stays unset,
        /// and InitializeData replaces all these defaults with what the chart holds.
        /// </summary>
        public PlotAreaProperty(TrendClient control)
        {
            // Initialize specific objects
            m_rttcontrol = control;
            m_chartControl = control.ChartControl;

            // Initialize all vars to their default values
            m_backgroundColor = Color.White;
            m_borderColor = Color.Black;
            m_gradientEndColor = Color.White;
            // Enum values are kept as plain ints, the form the GradientType and GridStyle
            // properties take and return.
            m_gradientType = (int)aaTrendGradientType.None;
            m_gridColor = Color.Gray;
            m_gridHorizontal = true;
            m_gridStyle = (int)aaDashStyle.Solid;
            m_gridVertical = true;
            m_gridWidth = 1;
            m_highlightCurrentPen = false;
            m_penHighlightColor = Color.Yellow;
            m_penHighlightWidth = 2;
            m_singleTagMode = false;
        }

        #endregion

        #region IBaseProperty Methods

        //Initialize the data from the chart control
        void IBaseProperty.InitializeData()
        {
            // Must come first so the setters have an appearance record to write to; the remaining
            // lines copy the chart control's current state over the constructor defaults.
            m_trendAppearance = m_rttcontrol.TrendAppearanceData;
            m_backgroundColor = m_chartControl.PlotColor;
            m_borderColor = m_chartControl.BorderColor;
            m_gradientEndColor = m_chartControl.PlotGradientEndColor;
            // PlotGradient is converted to its integer value with the control's format provider,
            // the same conversion the GradientType getter uses.
            m_gradientType = Convert.ToInt32(m_chartControl.PlotGradient, m_rttcontrol.Provider);
            m_gridColor = m_chartControl.GridColor;
            m_gridHorizontal = m_chartControl.GridHorizontal;
            // The chart's dash style is turned into the integer code by the editor page helper;
            // the GridStyle setter uses the matching helper to go the other way.
            m_gridStyle = aaTrendAppearanceEditorPage.GetForScriptIntFromDashStyle(m_chartControl.GridStyle);
            m_gridVertical = m_chartControl.GridVertical;
            // Grid width and highlight width are copied as they stand; range checks apply only
            // when the properties are set.
            m_gridWidth = m_chartControl.GridWidth;
            m_highlightCurrentPen = m_chartControl.HighlightCurrentTag;
            m_penHighlightColor = m_chartControl.HighlightColor;
            m_penHighlightWidth = m_chartControl.HighlightPenWidth;
            m_singleTagMode = m_chartControl.SingleTagMode;
        }

        #endregion

        #region Properties

        public Color BackgroundColor
        {
            get
            {
                // Reading refreshes the cached field from the chart, so a change made directly on
                // the chart control shows up here and an older field value is not returned; every
                // getter in this class follows the same pattern.
                m_backgroundColor = m_chartControl.PlotColor;
                return m_backgroundColor;
            }
            set
            {
                m_backgroundColor = value;
                // Refresh is called only after the chart and the appearance record both hold the
                // new colour, so the redraw shows it.
                m_chartControl.PlotColor = m_trendAppearance.BgColor = m_backgroundColor;
                m_chartControl.Refresh();
            }
        }

        public Color BorderColor
        {
            get
            {
                m_borderColor = m_chartControl.BorderColor;
                return m_borderColor;
            }
            set
            {
                m_borderColor = value;
                m_chartControl.BorderColor = m_trendAppearance.PlotAreaBorderColor = m_borderColor;
                m_chartControl.Refresh();
            }
        }

        public Color GradientEndColor
        {
            get
            {
                m_gradientEndColor = m_chartControl.PlotGradientEndColor;
                return m_gradientEndColor;
            }
            set
            {
                m_gradientEndColor = value;
                m_chartControl.PlotGradientEndColor = m_trendAppearance.GradientColor = m_gradientEndColor;
                m_chartControl.Refresh();
            }
        }

        public int GradientType
        {
            get
            {
                m_gradientType = Convert.ToInt32(m_chartControl.PlotGradient,
                                                 m_rttcontrol.Provider);
                return m_gradientType;
            }
            set
            {
                // Only the eight listed gradient directions are accepted; any other integer leaves
                // the field, the chart and the appearance record unchanged.
                if (value == Convert.ToInt32(aaTrendGradientType.None) ||
                    value == Convert.ToInt32(aaTrendGradientType.NorthWestToSouthEast) ||
                    value == Convert.ToInt32(aaTrendGradientType.NorthEastToSouthWest) ||
                    value == Convert.ToInt32(aaTrendGradientType.NorthToSouth) ||
                    value == Convert.ToInt32(aaTrendGradientType.WestToEast) ||
                    value == Convert.ToInt32(aaTrendGradientType.SouthWestToNorthEast) ||
                    value == Convert.ToInt32(aaTrendGradientType.SouthEastToNorthWest) ||
                    value == Convert.ToInt32(aaTrendGradientType.SouthToNorth))
                {
                    m_gradientType = value;
                    // The int is turned back into the chart's gradient type by the editor page
                    // helper, while the appearance record keeps the raw int.
                    m_chartControl.PlotGradient = aaTrendAppearanceEditorPage.GetTrendGradientType(m_gradientType);  
                    m_trendAppearance.GradientType = m_gradientType;  
                    m_chartControl.Refresh();
                }
                else
                {
                    // Builds the comma separated list of accepted integers, in the same order as
                    // the check above, for the message.
                    string validValues = Convert.ToInt32(aaTrendGradientType.None).ToString() +
                                          ", " +
                                          Convert.ToInt32(aaTrendGradientType.NorthWestToSouthEast).ToString() +
                                          ", " +
                                          Convert.ToInt32(aaTrendGradientType.NorthEastToSouthWest).ToString()+
                                          ", " +
                                          Convert.ToInt32(aaTrendGradientType.NorthToSouth).ToString() +
                                          ", " +
                                          Convert.ToInt32(aaTrendGradientType.WestToEast).ToString() +
                                          ", " +
                                          Convert.ToInt32(aaTrendGradientType.SouthWestToNorthEast).ToString() +
                                          ", " +
                                          Convert.ToInt32(aaTrendGradientType.SouthEastToNorthWest).ToString() +
                                          ", " +
                                          Convert.ToInt32(aaTrendGradientType.SouthToNorth).ToString();
                    // Invalid input is passed to TrendClient.LogAndShowInfoMessage, with the
                    // rejected value, the property name and the accepted list filled into the
                    // message format.
                    TrendClient.LogAndShowInfoMessage(String.Format(Resources.InvalidValueForProperty_Msg,value, "PlotArea.GradientType", validValues));
                }
            }
        }

        public Color GridColor
        {
            get
            {
                m_gridColor = m_chartControl.GridColor;
                return m_gridColor;
            }
            set
            {
                m_gridColor = value;
                m_chartControl.GridColor = m_trendAppearance.GridColor = m_gridColor;
                m_chartControl.Refresh();
            }
        }

        public bool GridHorizontal
        {
            get
            {
                m_gridHorizontal = m_chartControl.GridHorizontal;
                return m_gridHorizontal;
            }
            set
            {
                m_gridHorizontal = value;
                m_chartControl.GridHorizontal = m_trendAppearance.ShowHGrid =  m_gridHorizontal;
                m_chartControl.Refresh();
            }
        }

        public int GridStyle
        {
            get
            {
                m_gridStyle = aaTrendAppearanceEditorPage.GetForScriptIntFromDashStyle(m_chartControl.GridStyle);
                return m_gridStyle;
            }
            set
            {
                // The check uses System.Drawing.Drawing2D.DashStyle codes Solid 0 through
                // DashDotDot 4, so Custom, 5, is rejected. For example, setting 5 leaves the grid
                // unchanged and the message lists 0, 1, 2, 3, 4.
                if (value == Convert.ToInt32(DashStyle.Solid) ||
                    value == Convert.ToInt32(DashStyle.Dash) ||
                    value == Convert.ToInt32(DashStyle.Dot) ||
                    value == Convert.ToInt32(DashStyle.DashDot) ||
                    value == Convert.ToInt32(DashStyle.DashDotDot))
                {
                    m_gridStyle = value;
                    // The accepted int is mapped to the chart's style type by
                    // GetForScriptDashStyleFromInt, the counterpart of the helper the getter uses;
                    // the appearance record keeps the int.
                    m_chartControl.GridStyle = aaTrendAppearanceEditorPage.GetForScriptDashStyleFromInt(m_gridStyle);
                    m_trendAppearance.GridStyle = m_gridStyle;
                    m_chartControl.Refresh();
                }
                else
                {
                    string validValues = Convert.ToInt32(DashStyle.Solid).ToString() +
                                          ", " +
                                          Convert.ToInt32(DashStyle.Dash).ToString() +
                                          ", " +
                                          Convert.ToInt32(DashStyle.Dot).ToString() +
                                          ", " +
                                          Convert.ToInt32(DashStyle.DashDot).ToString() +
                                          ", " +
                                          Convert.ToInt32(DashStyle.DashDotDot).ToString();
                    TrendClient.LogAndShowInfoMessage(String.Format(Resources.InvalidValueForProperty_Msg, value, "PlotArea.GridStyle", validValues));
                }

            }
        }

        public bool GridVertical
        {
            get
            {
                m_gridVertical = m_chartControl.GridVertical;
                return m_gridVertical;
            }
            set
            {
                m_gridVertical = value;
                m_chartControl.GridVertical = m_trendAppearance.ShowVGrid =  m_gridVertical;
                m_chartControl.Refresh();
            }
        }

        public int GridWidth
        {
            get
            {
                m_gridWidth = m_chartControl.GridWidth;
                return m_gridWidth;
            }
            set
            {
                // The stored value is whatever GetValuesInRage returns for bounds 1 and 10, with
                // the property name passed along for its message; the chart and appearance record
                // get that returned value, not the raw input.
                m_gridWidth = TrendClient.GetValuesInRage("PlotArea.GridWidth", 1, 10, value);
                m_chartControl.GridWidth =m_trendAppearance.GridWidth= m_gridWidth;
                m_chartControl.Refresh();
            }
        }

        public bool HighlightCurrentPen
        {
            get
            {
                m_highlightCurrentPen = m_chartControl.HighlightCurrentTag;
                return m_highlightCurrentPen;
            }
            set
            {
                m_highlightCurrentPen = value;
                // The appearance record calls this AllowHighlightPen while the chart calls it
                // HighlightCurrentTag; both get the same value.
                m_chartControl.HighlightCurrentTag = m_trendAppearance.AllowHighlightPen = m_highlightCurrentPen;
                m_chartControl.Refresh();
            }
        }

        public Color PenHighlightColor
        {
            get
            {
                m_penHighlightColor = m_chartControl.HighlightColor;
                return m_penHighlightColor;
            }
            set
            {
                m_penHighlightColor = value;
                m_chartControl.HighlightColor = m_trendAppearance.HightlightColor = m_penHighlightColor;
                m_chartControl.Refresh();
            }
        }

        public int PenHighlightWidth
        {
            get
            {
                m_penHighlightWidth = m_chartControl.HighlightPenWidth;
                return m_penHighlightWidth;
            }
            set
            {
                // Same pattern as GridWidth, but with bounds 1 and 5.
                m_penHighlightWidth = TrendClient.GetValuesInRage("PlotArea.PenHighlightWidth", 1, 5, value);
                m_chartControl.HighlightPenWidth =m_trendAppearance.HighlightWidth= m_penHighlightWidth;
                m_chartControl.Refresh();
            }
        }

        public bool SingleTagMode
        {
            get
            {
                m_singleTagMode = m_chartControl.SingleTagMode;
                return m_singleTagMode;
            }
            set
            {
                m_singleTagMode = value;
                m_chartControl.SingleTagMode = m_trendAppearance.SingleMode = m_singleTagMode;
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
            // Returns a new object bound to the same control with constructor defaults only; no
            // current values are copied and InitializeData is not called on it, unlike
            // CursorProperty.Clone.
            return new PlotAreaProperty(m_rttcontrol);
        }

        #endregion
    }
}
