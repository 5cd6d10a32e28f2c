/*
 * Base for UI actions, giving subclasses a get/set reference to the AlarmClient grid they act on.
 */
#region Using Directives

using ElleLix.AlarmGrid.UI.Grid;

#endregion Using Directives

namespace ElleLix.AlarmGrid.UI.Action
{
    public class BaseAction
    {
        #region Members

        private AlarmClient m_gridControl;

        #endregion Members

        #region Properties

        protected AlarmClient GridControl
        {
            get { return m_gridControl; }
            set { m_gridControl = value; }
        }

        #endregion Properties
    }
}
