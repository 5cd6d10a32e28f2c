/*
 * A text-box column that refuses to start an edit while its aaCustomDataGrid is scrolling, unless
 * an edit is already under way. It records the outcome in m_allowEditing, which derived columns
 * read after calling Edit. It also stores a column index and lets callers repaint the column.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ElleLix.HistClient.UI
{
    class aaDataGridTextBoxColumn : DataGridTextBoxColumn
    {
        /// <summary>
        /// Reset to true on each Edit call, and set to false only while the grid scrolls and no
        /// edit is active.
        /// </summary>
        protected bool m_allowEditing;
        protected bool m_isEditing;
        protected int m_columnIndex;

        public aaDataGridTextBoxColumn()
        {
        }

        public int ColumnIndex
        {
            get
            {
                return m_columnIndex;
            }
            set
            {
                m_columnIndex = value;
            }
        }

        protected override void Edit(
            System.Windows.Forms.CurrencyManager source, 
            int rowNum, 
            System.Drawing.Rectangle bounds, 
            bool readOnly, 
            string displayText, 
            bool cellIsVisible)
        {
            m_allowEditing = true;
            if (this.DataGridTableStyle != null && this.DataGridTableStyle.DataGrid != null
                && this.DataGridTableStyle.DataGrid is aaCustomDataGrid)
            {
                aaCustomDataGrid dataGrid = this.DataGridTableStyle.DataGrid as aaCustomDataGrid;
                if (dataGrid.IsScrolling && !m_isEditing)
                {
                    m_allowEditing = false;
                }
            }

            if (m_allowEditing)
            {
                base.Edit(source, rowNum, bounds, readOnly, displayText, cellIsVisible);
            }
        }

        /// <summary>
        /// Exposes the protected Invalidate so that owners can repaint this column.
        /// </summary>
        public void InvalidateColumn()
        {
            base.Invalidate();
        }
    }
}
