namespace ElleLix.AlarmGrid.UI.Grid.Properties
{
    using ElleLix.AlarmGrid.Common.Util;
    using ElleLix.HistClient.Database;
    using ElleLix.HistClient.Util;
    using ElleLix.AlarmGrid.UI.Grid;

    /// <summary>
    /// This class is the class of properties indicates time zone.
    /// </summary>
    public class TimeZone1
    {
        private AlarmClient m_ControlGrid;
        internal AlarmClient ControlGrid
        {
            get
            {
                return m_ControlGrid;
            }
            set
            {
                m_ControlGrid = value;
            }
        }
        internal string m_TimeZone = "";
        #region Constructors
        /// <summary>
        /// This constructor is used for serialization and should not be called in script.
        /// </summary>
        private TimeZone1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the TimeZone1 class.
        /// </summary>
        public TimeZone1(AlarmClient controlGrid)
        {
            m_ControlGrid = controlGrid;
        }
        #endregion

        /// <summary>
        /// Gets and sets the time zone.
        /// If the Display Time Zone is set, the horizontal time axis will be displayed in that time zone.
        /// If the Display Time Zone is not set the horizontal time axis will be displayed in the local time zone of the client computer.
        /// </summary>
        public string TimeZone
        {
            get
            {
                try
                {
                    // A null stored name is normalised to empty before lookup.
                    if (m_TimeZone == null)
                    {
                        m_TimeZone = "";
                    }
                    aaServers aaservers = new aaServers();
                    // The stored value is a standard name; the getter maps it back to a display
                    // name, so get and set use different name forms.
                    aaTimeZone timeZone = m_ControlGrid.TimeFormatManager.GetTimeZone(aaservers, m_TimeZone);
                    if (timeZone == null)
                    {
                        return "";
                    }
                    return timeZone.DisplayName;
                }
                catch (System.Exception)
                {
                    // Any lookup failure yields an empty string instead of an exception.
                    return "";
                }
            }
            set
            {
                string tzName;
                // Null and empty both clear the display time zone to the client's local zone.
                if (value == null)
                {
                    tzName = "";
                }
                else if (value == "")
                {
                    tzName = "";
                }
                else
                {
                    aaServers aaservers = new aaServers();
                    // Input is matched by display name; an unknown name is reported and nothing is
                    // changed.
                    aaTimeZone timeZone = ControlGrid.TimeFormatManager.GetTimeZoneByDisplayName(aaservers, value);
                    if (timeZone == null)
                    {
                        ControlGrid.RuntimeBehaviorManager.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_InvalidTimeZone", value));
                        return;
                    }
                    tzName = timeZone.StandardName;
                }
                // The grid may still reject the resolved standard name, and that is reported
                // separately.
                if (!m_ControlGrid.SetTimeZone(tzName))
                {
                    ControlGrid.RuntimeBehaviorManager.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_InvalidTimeZone", tzName));
                }
            }
        }

    }
}
