using System.Drawing;

using ElleLix.Visualization.GraphicLibraryPublic;

using ElleLix.AlarmGrid.Properties;

namespace ElleLix.AlarmGrid.UI.Grid
{
    /// <summary>
    /// This call will show up in design time toolbox as the Alarm Control's
    /// icon and description. 
    /// </summary>
    public class FENTEVEXToolboxItem : IaaToolBoxItem
    {
        /// <summary>
        /// Display Name of FENTEVEX controls.  It will be displayed in tool box.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Comes from the assembly resources so the toolbox name can be localized without a
                // code change.
                return AlarmGrid.Properties.Resources.FENTEVEX_Name;
            }
        }
        /// <summary>
        /// DisabledImage of FENTEVEX controls.  
        /// </summary>
        public Image DisabledImage
        {
            get
            {
                // Shown when the toolbox entry is disabled; the 24x24 size matches the enabled
                // image.
                return AlarmGrid.Properties.Resources.Alarm_Grid_Disabled_24x24;
            }
        }
        /// <summary>
        /// Enable Image of FENTEVEX   controls.  
        /// </summary>
        public Image EnabledImage
        {
            get
            {
                return AlarmGrid.Properties.Resources.Alarm_Grid_24x24;
            }
        }
    }
}
