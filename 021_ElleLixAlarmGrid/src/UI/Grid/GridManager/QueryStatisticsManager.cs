/*
 * Reads the query progress stored under the Statistics key of the grid's UI context and returns it
 * as an int.
 */
using ElleLix.AlarmGrid.Common.Util;

namespace ElleLix.AlarmGrid.UI.Grid.GridManager
{
    /// <summary>
    /// QueryStatisticsManager
    /// </summary>
    public class QueryStatisticsManager : BaseManager
    {
        #region CTOR
        public QueryStatisticsManager(AlarmClient controlGrid)
        {
            GridControl = controlGrid;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Get the current query percentage, it accept int value between 0 to 100
        /// </summary>
        /// <returns></returns>
        public int GetQueryPerc()
        {
            object tmp = GridControl.UIContext.GetParameter(Common.Constants.ContextKey.Statistics.ToString());
            if (tmp == null)
            {
                return 0;
            }
            else
            {
                // The stored object is read through its text. A missing value, or text that
                // StringUtil.IsInteger rejects, gives 0, and no 0 to 100 bound is applied here.
                if (StringUtil.IsInteger(tmp.ToString()))
                {
                    return int.Parse(tmp.ToString());
                }
                else
                {
                    return 0;
                }
            }
        }
        #endregion
    }
}
