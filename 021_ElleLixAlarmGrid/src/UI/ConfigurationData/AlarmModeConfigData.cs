/*
 * Lists the alarm mode page in the configuration editor, giving its name, description and normal
 * and error icons. Each read of Control builds a new AlarmModeControl for the grid.
 */
using System.Drawing;
using ElleLix.AlarmGrid.UI.Grid;
using ElleLix.AlarmGrid.UI.PropertyControl;
using ElleLix.Visualization.GraphicLibraryPublic;

namespace ElleLix.AlarmGrid.UI.ConfigurationData
{
    /// <summary>The alarm mode page.</summary>
    internal class AlarmModeConfigData : BaseConfigurationData
    {
        public AlarmModeConfigData(AlarmClient controlGrid) : base(controlGrid) { }

        public override ICustomConfigurationControl Control
        {
            get
            {
                // The grid goes in through the constructor, so the page has it while it is being
                // built, unlike the colors and column pages.
                return new AlarmModeControl(m_gridcontrol);
            }
        }

        public override string Description => FENTEVEX_Description.AlarmModeControl_Description;

        public override string DisplayName => FENTEVEX_Description.AlarmModeControl_Name;

        /// <summary>
        /// The icons are read from the resources on each access.
        /// </summary>
        public override Image LargeIcon => Properties.Resources.Alarm_Mode_48x48;

        public override Image LargeIcon_Error => Properties.Resources.Alarm_Mode_Error_48x48;

        public override Image SmallIcon => Properties.Resources.Alarm_Mode_16x16;

        public override Image SmallIcon_Error => Properties.Resources.Alarm_Mode_Error_16x16;
    }
}
