using System.Drawing;

using ElleLix.AlarmGrid.UI.Grid;
using ElleLix.Visualization.GraphicLibraryPublic;
using ElleLix.AlarmGrid.UI.PropertyControl;
using ElleLix.AlarmGrid.Properties;
using ElleLix.AlarmGrid.Common.Util;

namespace ElleLix.AlarmGrid.UI.ConfigurationData
{
    /// <summary>
    /// This class holds the display name, description and custom control for A runtime behavior
    /// users can configure the grid in design time 
    /// </summary>
    internal class RuntimeBehaviorConfigData : BaseConfigurationData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ControlGrid">The instance of the control</param>
        public RuntimeBehaviorConfigData(AlarmClient ControlGrid) : base(ControlGrid) { }

        // custom control for configure runtime behavior
        public override ICustomConfigurationControl Control
        {
            get
            {
                // A fresh page is created on each read; callers should read once and keep the
                // result.
                RuntimeBehaviorControl RuntimeBehavior = new RuntimeBehaviorControl();
                // The grid must be assigned before the page is handed out, because the page
                // configures that grid.
                RuntimeBehavior.GridControl = m_gridcontrol;
                return RuntimeBehavior; 
            }
        }

        // description for runtime behavior configure category
        public override string Description
        {
            get
            {
                // Looked up by resource key; renaming the key here without renaming it in the
                // resources would break the lookup.
                return StringUtil.GetDescription("RuntimeBehaviorControl_Description");
            }
        }

        // display name for runtime behavior configure category
        public override string DisplayName
        {
            get
            {
                return StringUtil.GetDescription("RuntimeBehaviorControl_Name");
            }
        }

        // large icon for runtime behavior configure category
        public override Image LargeIcon
        {
            get
            {
                return Properties.Resources.Run_Time_Behavior_48x48;
            }
        }

        // large icon for for runtime behavior configure category which has error 
        public override Image LargeIcon_Error
        {
            get
            {
                // Error variants replace the plain icons when the runtime behavior settings have
                // an error.
                return Properties.Resources.Run_TimeBehaviorError_48x48;
            }
        }

        // small icon for  runtime behavior configure category
        public override Image SmallIcon
        {
            get
            {
                return Properties.Resources.Run_Time_Behavior_16x16;
            }
        }

        // small icon for  runtime behavior configure category which has error 
        public override Image SmallIcon_Error
        {
            get
            {
                return Properties.Resources.Run_TimeBehaviorError_16x16;
            }
        }
    }
}
