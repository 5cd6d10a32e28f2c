/*
 * Lists the colors page in the configuration editor, giving its text and icons, and builds a new
 * ColorsControl on each read of Control.
 */
using System.Drawing;
using ElleLix.AlarmGrid.UI.Grid;
using ElleLix.AlarmGrid.UI.PropertyControl;
using ElleLix.Visualization.GraphicLibraryPublic;

namespace ElleLix.AlarmGrid.UI.ConfigurationData
{
    /// <summary>The colors page.</summary>
    internal class ColorsConfigData : BaseConfigurationData
    {
        public ColorsConfigData(AlarmClient controlGrid) : base(controlGrid) { }

        public override ICustomConfigurationControl Control
        {
            get
            {
                // The control is built first and gets the grid only through the GridControl
                // property afterwards, so its constructor runs without a grid.
                ColorsControl control = new ColorsControl();
                control.GridControl = m_gridcontrol;
                return control;
            }
        }

        /// <summary>
        /// The name and description text come from FENTEVEX_Description each time they are read.
        /// </summary>
        public override string Description => FENTEVEX_Description.ColorsControl_Description;

        public override string DisplayName => FENTEVEX_Description.ColorsControl_Name;

        public override Image LargeIcon => Properties.Resources.Colors_48x48;

        public override Image LargeIcon_Error => Properties.Resources.Colors_Error_48x48;

        public override Image SmallIcon => Properties.Resources.Colors_16x16;

        public override Image SmallIcon_Error => Properties.Resources.Colors_Error_16x16;
    }
}
