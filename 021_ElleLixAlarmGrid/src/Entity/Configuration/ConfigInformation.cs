/*
 * Bundles a grid's configuration, its columns, database info, sort column and sort order, into one
 * container with no logic of its own.
 */
using System.Collections.Generic;
using ElleLix.AlarmGrid.Entity.Filter;
using ElleLix.AlarmGrid.Common.Constants;

namespace ElleLix.AlarmGrid.Entity.Configuration
{
    public class ConfigInformation
    {
        /// <summary>
        /// Has no initializer, so ColumnList stays null until it is assigned.
        /// </summary>
        private List<Column> m_ColumnList;

        public List<Column> ColumnList
        {
            get { return m_ColumnList; }
            set { m_ColumnList = value; }
        }
        private DBInfo m_DBInfo;

        public DBInfo DBInfo
        {
            get { return m_DBInfo; }
            set { m_DBInfo = value; }
        }
        private SortColumn m_SortColumn;

        public SortColumn SortColumn
        {
            get { return m_SortColumn; }
            set { m_SortColumn = value; }
        }
        private SortOrder m_SortOrder;

        public SortOrder SortOrder
        {
            get { return m_SortOrder; }
            set { m_SortOrder = value; }
        }
    }
}
