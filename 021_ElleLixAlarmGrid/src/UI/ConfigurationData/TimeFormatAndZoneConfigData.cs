using System.Drawing;

using ElleLix.AlarmGrid.UI.Grid;
using ElleLix.Visualization.GraphicLibraryPublic;
using ElleLix.AlarmGrid.UI.PropertyControl;
using ElleLix.AlarmGrid.Properties;
using ElleLix.AlarmGrid.Common.Util;

namespace ElleLix.AlarmGrid.UI.ConfigurationData
{
    /// <summary>
    /// This class holds the display name, description and custom control for time foramt and zone
    /// users can configure the grid in design time 
    /// </summary>
    internal class TimeFormatAndZoneConfigData : BaseConfigurationData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ControlGrid">The instance of the control</param>
        public TimeFormatAndZoneConfigData(AlarmClient ControlGrid) : base(ControlGrid) { }

        // custom control for configure time format and zone
        public override ICustomConfigurationControl Control
        {
            get
            {
                // Unlike the other pages, this one takes the grid through its constructor, so it
                // has its grid from creation; a new page is still built on each read.
                TimeFormatAndZoneControl TimeFormatAndZone = new TimeFormatAndZoneControl(m_gridcontrol);
                return TimeFormatAndZone; 
            }
        }

        // description for time format and zone configure category
        public override string Description
        {
            get
            {
                // Resource key lookup; the key must match an entry in the string resources.
                return StringUtil.GetDescription("TimeFormatAndZoneControl_Description");
            }
        }

        // display name for  time format and zone configure category
        public override string DisplayName
        {
            get
            {
                return StringUtil.GetDescription("TimeFormatAndZoneControl_Name");
            }
        }

        // large icon for  time format and zone configure category
        public override Image LargeIcon
        {
            get
            {
                return Properties.Resources.Time_Settings_48x48;
            }
        }

        // large icon for  time format and zone configure category which has error
        public override Image LargeIcon_Error
        {
            get
            {
                // Shown instead of the plain icons when the time settings have an error.
                return Properties.Resources.Time_Settings_Error_48x48;
            }
        }

        // small icon for time format and zone configure category
        public override Image SmallIcon
        {
            get
            {
                return Properties.Resources.Time_Settings_16x16;
            }
        }

        // small icon for  time format and zone configure category which has error
        public override Image SmallIcon_Error
        {
            get
            {
                return Properties.Resources.Time_Settings_Error_16x16;
            }
        }
    }
}
