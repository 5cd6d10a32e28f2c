/*
 * Lists the column details page in the configuration editor, with its name, description and normal
 * and error icons. Each read of Control returns a new ColumnsDetailControl bound to the grid.
 */
using System.Drawing;
using ElleLix.AlarmGrid.UI.Grid;
using ElleLix.AlarmGrid.UI.PropertyControl;
using ElleLix.Visualization.GraphicLibraryPublic;

namespace ElleLix.AlarmGrid.UI.ConfigurationData
{
    /// <summary>The column details page.</summary>
    internal class ColumnsDetailConfigData : BaseConfigurationData
    {
        public ColumnsDetailConfigData(AlarmClient controlGrid) : base(controlGrid) { }

        public override ICustomConfigurationControl Control
        {
            get
            {
                // The grid is set through a property after construction, so the control does not
                // have it while it is being built.
                ColumnsDetailControl control = new ColumnsDetailControl();
                control.GridControl = m_gridcontrol;
                return control;
            }
        }

        /// <summary>
        /// The description key name is used exactly as it stands in FENTEVEX_Description.
        /// </summary>
        public override string Description => FENTEVEX_Description.ColumnsDetailControl_DescriptioColumnsDetailControl_Description;

        public override string DisplayName => FENTEVEX_Description.ColumnsDetailControl_Name;

        public override Image LargeIcon => Properties.Resources.Columns_48x48;

        public override Image LargeIcon_Error => Properties.Resources.Columns_Error_48x48;

        public override Image SmallIcon => Properties.Resources.Columns_16x16;

        public override Image SmallIcon_Error => Properties.Resources.Columns_Error_16x16;
    }
}
