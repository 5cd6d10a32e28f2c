using System.Drawing;

using ElleLix.AlarmGrid.UI.Grid;
using ElleLix.Visualization.GraphicLibraryPublic;
using ElleLix.AlarmGrid.UI.PropertyControl;
using ElleLix.AlarmGrid.Properties;
using ElleLix.AlarmGrid.Common.Util;

namespace ElleLix.AlarmGrid.UI.ConfigurationData
{
    /// <summary>
    /// This class holds the display name, description and custom control for An query filter
    /// users can configure the grid in design time 
    /// </summary>
    internal class QueryFiltersConfigData : BaseConfigurationData
    {
        /// <summary>
        /// The grid control is handed to the base class, where it is kept as m_gridcontrol for the
        /// configuration page built below.
        /// </summary>
        public QueryFiltersConfigData(AlarmClient ControlGrid) : base(ControlGrid) { }

        // custom control for configure Sources Provider and Status filter
        public override ICustomConfigurationControl Control
        {
            get
            {
                // A new page is built on every read of this property, so a caller that reads it
                // twice gets two separate controls.
                QueryFiltersControl QueryFilter = new QueryFiltersControl();
                // The page needs the grid it configures; this is set before the page is returned
                // so it never reaches the caller without one.
                QueryFilter.GridControl = m_gridcontrol;
                return QueryFilter; 
            }
        }

        // description for Query Filter configure category
        public override string Description
        {
            get
            {
                // Text comes from the resource key, so the wording changes in the resources, not
                // here.
                return StringUtil.GetDescription("QueryFilterControl_Description");
            }
        }

        // display name for Query Filter configure category
        public override string DisplayName
        {
            get
            {
                return StringUtil.GetDescription("QueryFilterControl_Name");
            }
        }

        // large icon for Query Filter configure category
        public override Image LargeIcon
        {
            get
            {
                return Properties.Resources.Query_Filters_48x48;
            }
        }

        // large icon for Query Filter configure category which has error 
        public override Image LargeIcon_Error
        {
            get
            {
                // The error icons are shown in place of the normal ones when this category has an
                // error.
                return Properties.Resources.Query_Filters_Error_48x48;
            }
        }

        // small icon for Query Filter configure category
        public override Image SmallIcon
        {
            get
            {
                return Properties.Resources.Query_Filters_16x16;
            }
        }

        // small icon for Query Filter configure category which has error
        public override Image SmallIcon_Error
        {
            get
            {
                return Properties.Resources.Query_Filters_Error_16x16;
            }
        }
    }
}
