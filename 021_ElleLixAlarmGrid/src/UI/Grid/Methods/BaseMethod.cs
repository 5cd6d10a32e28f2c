/*
 * Base for grid method objects, holding the IGridMgr that derived classes reach through the
 * protected GridMgr property.
 */
using ElleLix.AlarmGrid.UI.Grid.Methods;
using ElleLix.AlarmGrid.UI.Grid;

namespace ElleLix.AlarmGrid.UI.Grid.Methods
{
    public class BaseMethod
    {
        private IGridMgr m_GridMgr;

        protected IGridMgr GridMgr
        {
            get
            {
                return m_GridMgr;
            }

            set
            {
                m_GridMgr = value;
            }
        }

    }
}
