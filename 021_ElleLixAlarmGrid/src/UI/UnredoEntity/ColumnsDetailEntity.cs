/*
 * Bundles a grid's column list with a sort column and a sort order so the whole set can be
 * deep-copied with Clone and released with Dispose. Clone copies each part only when it is set, so
 * a null part stays null in the copy.
 */
using System;
using System.Collections.Generic;

using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.UI.Grid.Properties;
using SortOrder = ElleLix.AlarmGrid.UI.Grid.Properties.SortOrder;
using SortColumn = ElleLix.AlarmGrid.UI.Grid.Properties.SortColumn;

namespace ElleLix.AlarmGrid.UI.UnredoEntity
{
    class ColumnsDetailEntity : ICloneable, IDisposable 
        {
            private List<Column> m_columnList;
            public List<Column> ColumnList
            {
                get { return m_columnList; }
                set { m_columnList = value; }
            }

            private SortColumn m_sortcolumn;
            public SortColumn SortColumn
            {
                get { return m_sortcolumn; }
                set { m_sortcolumn = value; }
            }

            private SortOrder m_sortorder;
            public SortOrder SortOrder
            {
                get { return m_sortorder; }
                set { m_sortorder = value; }
            }
           #region IDisposable

            /// <summary>
            /// Empties the column list before dropping the reference, so any other holder of that
            /// same list also sees it emptied; the sort fields are only set to null. A second call
            /// does nothing more, because each step checks for null first.
            /// </summary>
            public void Dispose()
            {
                if (ColumnList != null)
                {
                    ColumnList.Clear();
                    ColumnList = null;
                }
                if (SortColumn != null)
                {
                    SortColumn = null;
                }
                if (SortOrder != null)
                {
                    SortOrder = null;
                }
            }

            #endregion
            #region ICloneable Members

            public object Clone()
            {
                ColumnsDetailEntity columnsDetail = new ColumnsDetailEntity();
                if (ColumnList != null)
                {
                    columnsDetail.ColumnList = new List<Column>();
                    // Each column is cloned rather than shared, so the copy gets its own list
                    // holding the Column objects returned by Column.Clone.
                    foreach (Column ColumnItem in ColumnList)
                    {
                        columnsDetail.ColumnList.Add((Column)ColumnItem.Clone());
                    }
                }
                if (SortColumn != null)
                {
                    columnsDetail.SortColumn = (SortColumn)SortColumn.Clone();
                }
                if (SortOrder != null)
                {
                  columnsDetail.SortOrder = (SortOrder)SortOrder.Clone();
                }
                return columnsDetail;
            }

            #endregion
        }
}
