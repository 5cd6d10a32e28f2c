/*
 * Presents the grid's three sort columns by display name instead of internal column name. Each
 * getter reads the internal name from SortColumn_Internal and maps it to a display name through
 * the columns manager. Each setter looks up the column by display name and writes its internal
 * name back. The only state kept is the grid reference, so every read and write goes straight to
 * the grid.
 */
using System.Linq;
using ElleLix.AlarmGrid.UI.Grid;
using ElleLix.AlarmGrid.Entity.Configuration;

namespace ElleLix.AlarmGrid.UI.Grid.Properties
{
    public class SortColumnDisplayName
    {
        private AlarmClient m_ControlGrid;
        internal AlarmClient ControlGrid
        {
            get { return m_ControlGrid; }
            set { m_ControlGrid = value; }
        }

        /// <summary>
        /// Blocks creation without a grid, which every property dereferences.
        /// </summary>
        private SortColumnDisplayName()
        {
        }

        internal SortColumnDisplayName(AlarmClient controlGrid)
        {
            m_ControlGrid = controlGrid;
        }

        public string First
        {
            get
            {
                return GetDisplayName(m_ControlGrid.SortColumn_Internal.First);
            }
            set
            {
                Column col = m_ControlGrid.ColumnsManager.GetColumnByDisplay(value);
                // A display name that matches no column is ignored, so the previous sort column
                // stays in place.
                if (col != null)
                {
                    m_ControlGrid.SortColumn_Internal.First = col.ColumnName;
                }
            }
        }

        public string Second
        {
            get
            {
                return GetDisplayName(m_ControlGrid.SortColumn_Internal.Second);
            }
            set
            {
                Column col = m_ControlGrid.ColumnsManager.GetColumnByDisplay(value);
                if (col != null)
                {
                    m_ControlGrid.SortColumn_Internal.Second = col.ColumnName;
                }
            }
        }


        public string Third
        {
            get
            {
                return GetDisplayName(m_ControlGrid.SortColumn_Internal.Third);
            }
            set
            {
                Column col = m_ControlGrid.ColumnsManager.GetColumnByDisplay(value);
                if (col != null)
                {
                    m_ControlGrid.SortColumn_Internal.Third = col.ColumnName;
                }
            }
        }

        /// <summary>
        /// The copy wraps the same grid, so the original and the clone read and change the same
        /// sort settings.
        /// </summary>
        public object Clone()
        {
            SortColumnDisplayName scdn = new SortColumnDisplayName(m_ControlGrid);
            return scdn;
        }

        private string GetDisplayName(string columnname)
        {
            Column col;
            col = m_ControlGrid.ColumnsManager.GetColumnByName(columnname);
            // An unset or unknown internal name yields an empty display name.
            if (col == null)
                return "";

            return col.DisplayName;
        }

    }
}
