using System.Drawing;
using ElleLix.AlarmGrid.UI.Grid;
using ElleLix.Visualization.GraphicLibraryPublic;

namespace ElleLix.AlarmGrid.UI.ConfigurationData
{
    /// <summary>One configuration page of the grid as the editor lists it; each read of Control
    /// builds a new page for the grid.</summary>
    internal abstract class BaseConfigurationData : ICustomConfigurationData
    {
        protected AlarmClient m_gridcontrol;

        protected BaseConfigurationData(AlarmClient gridControl)
        {
            m_gridcontrol = gridControl;
        }

        public abstract ICustomConfigurationControl Control { get; }
        public abstract string Description { get; }
        public abstract string DisplayName { get; }
        public abstract Image LargeIcon { get; }
        public abstract Image LargeIcon_Error { get; }
        public abstract Image SmallIcon { get; }
        public abstract Image SmallIcon_Error { get; }

        /// <summary>The grid's configuration is checked when it is applied; a listed page shows no error.</summary>
        public virtual bool HasErrors => false;
    }
}
