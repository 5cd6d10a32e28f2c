using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

using ElleLix.AlarmGrid.Entity.Alarm;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.UI.Shared.Util;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Common;

namespace ElleLix.AlarmGrid.UI.Grid.GridManager
{
    /// <summary>
    /// base class for manager classe in grid component
    /// </summary>
    public abstract class BaseManager
    {
        /// <summary>
        /// holder for current grid control
        /// </summary>
        private AlarmClient m_gridControl;

        /// <summary>
        /// Access to grid control
        /// </summary>
        protected AlarmClient GridControl
        {
            get { return m_gridControl; }
            set { m_gridControl = value;}
        }

        /// <summary>
        /// display error message in configure and run time
        /// </summary>
        /// <param name="errMsg">The error message</param>
        public void DisplayErrorMessage(string errMsg)
        {
            // Managers may exist before a grid is attached; without a grid there is nowhere to
            // show the message, so it is dropped.
            if (GridControl == null)
            {
                return;
            }
            // At run time the message goes through the grid's own runtime behavior manager; at
            // design time a plain message box is used.
            if (!GridControl.DesignTimeMode)
            {
                GridControl.RuntimeBehaviorManager.DisplayErrorMessage(errMsg);
            }
            else
            {
                MessageUtil.DisplayErrorMessage(errMsg);
            }
        }
    }
}
