/*
 * Extends ICustomConfigurationControl with one read-write property that gives a property control
 * the AlarmClient grid instance it works with.
 */
using System.Windows.Forms;


namespace ElleLix.AlarmGrid.UI.PropertyControl
{
    using ElleLix.AlarmGrid.UI.CommonControl;
    using ElleLix.AlarmGrid.UI.Grid;
    using ElleLix.AlarmGrid.UI.Shared.Context;
    using ElleLix.Visualization.GraphicLibraryPublic;

    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;

    /// <summary>
    /// Interface for the base control
    /// </summary>
    public interface IBaseControl
        : ICustomConfigurationControl
    {
        AlarmClient GridControl { get; set; }
    }
}
