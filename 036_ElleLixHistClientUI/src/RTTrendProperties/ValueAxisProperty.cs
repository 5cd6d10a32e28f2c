using System;
using ElleLix.Diagnostics;


namespace ElleLix.HistClient.UI.RTTrendProperties
{
    /// <summary>
    /// Summary description for ValueAxisProperty.
    /// </summary>
    public class ValueAxisProperty : BaseProperty, IBaseProperty, IDisposable, ICloneable
    {
        #region Data Members

        /// <summary>
        /// Cached copies that the getters refresh from the chart control on each read.
        /// </summary>
        private int m_label;
        private int m_numGridPerValue;
        private int m_numValues;
        private aaTrendAppearance m_trendAppearance;

        #endregion Data Members

        #region Public Methods

        /// <summary>
        /// m_trendAppearance stays null until InitializeData runs, so the setters must not be
        /// called before it.
        /// </summary>
        public ValueAxisProperty(TrendClient control)
        {
            m_rttcontrol = control;
            m_chartControl = control.ChartControl;
        }

        /// <summary>
        /// used to initialize the data
        /// </summary>
        void IBaseProperty.InitializeData()
        {
            m_trendAppearance = (aaTrendAppearance)m_rttcontrol.TrendAppearanceData;
            // The label is converted with the trend client's format provider so that reading it
            // back matches the conversion used when it was stored.
            m_label = Convert.ToInt32((object)m_chartControl.ValueAxisLabel, m_rttcontrol.Provider);
            m_numGridPerValue = m_chartControl.NumValueAxisGridPerValue;
            m_numValues = m_chartControl.NumValueAxisValues;
        }

        /// <summary>
        /// The Label property gets and sets the label.
        /// </summary>
        public int Label
        {
            get
            {
                // set the local variable to the value in the application and 
                // return it
                m_label = Convert.ToInt32((object)m_chartControl.ValueAxisLabel, m_rttcontrol.Provider);
                return m_label;
            }
            // Only 0, 1 and 2 are accepted; any other value is logged and the current label is
            // kept, with no message shown to the user.
            set
            {
                if (value >= 0 && value <= 2)
                {
                    // Assign it to the class-level variable
                    m_label = value;

                    // Convert into strings and assign it back into ChartControl
                    m_chartControl.ValueAxisLabel = aaTrendAppearanceEditorPage.GetValueAxisLabelFromInt(m_label);

                    // Convert back again to ints, and assign it back to TrendAppearance
                    m_trendAppearance.ValueLabel = m_label;

                    // Tell TrendClient to invalidate itself
                    m_chartControl.Refresh();
                }
                else
                {
                    Logger.LogInfo(String.Format("Input value {0} is not in the acceptable range[0,1,2]", value));
                }

            }
        }

        /// <summary>
        /// The NumGridPerValue property gets and sets the number of grid per value.
        /// </summary>
        public int NumGridPerValue
        {
            get
            {
                // set the local variable to the value in the application and 
                // return it
                m_numGridPerValue = m_chartControl.NumValueAxisGridPerValue;
                return m_numGridPerValue;
            }
            // Values outside 1 to 20 go through GetValuesInRage, and its result is what gets
            // stored.
            set
            {
                // Assign the value to the class-level variable
                m_numGridPerValue = TrendClient.GetValuesInRage("ValueAxis.NumGridPerValue", 1, 20, value);

                // assign it back to the TrendAppearance
                m_chartControl.NumValueAxisGridPerValue = m_trendAppearance.GridLinesY = m_numGridPerValue;

                // Tell TrendClient to invalidate itself
                m_chartControl.Refresh();
            }
        }

        /// <summary>
        /// The NumValues property gets and sets the number of X values.
        /// </summary>
        public int NumValues
        {
            get
            {
                // set the local variable to the value in the application and 
                // return it
                m_numValues = m_chartControl.NumValueAxisValues;
                return m_numValues;
            }
            // Values outside 2 to 15 go through GetValuesInRage, and its result is stored. At
            // least two values are required.
            set
            {
                // Assign the value to the class-level variable
                m_numValues = TrendClient.GetValuesInRage("ValueAxis.NumValues", 2, 15, value);

                // assign it back to the Trend Appearance
                m_chartControl.NumValueAxisValues = m_trendAppearance.NumYValue = m_numValues;

                // Tell TrendClient to invalidate itself
                m_chartControl.Refresh();
            }
        } // End of NumValues property

        #endregion Public Methods
        #region IDispose Members

        public void Dispose()
        {
            //Empty implementation

        }
        #endregion
        #region ICloneable Members

        /// <summary>
        /// The clone is built from the control alone; InitializeData has not run on it yet.
        /// </summary>
        public object Clone()
        {
            return new ValueAxisProperty(this.m_rttcontrol);
        }

        #endregion
    } // End of ValueAxis class
} // End of Namespace
