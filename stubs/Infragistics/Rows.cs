// Stand-in for Infragistics.Win.UltraWinGrid: rows and cells (with their appearance), the row
// collections, the selection and the scroll regions, over the DataGridView of UltraGrid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGridCell
    {
        private readonly UltraGridRow m_row;
        private readonly DataGridViewCell m_cell;
        private Appearance m_appearance;

        internal UltraGridCell(UltraGridRow row, DataGridViewCell cell)
        {
            m_row = row;
            m_cell = cell;
        }

        public UltraGridRow Row => m_row;
        public UltraGridColumn Column => m_row.Band.Wrap(m_cell.OwningColumn);

        public object Value
        {
            get { return m_cell.Value; }
            set { m_cell.Value = value; }
        }

        public string Text => m_cell.FormattedValue?.ToString() ?? string.Empty;

        public Size Size => m_cell.Size;

        public bool Selected
        {
            get { return m_cell.Selected; }
            set { m_cell.Selected = value; }
        }

        public Appearance Appearance
        {
            get
            {
                if (m_appearance == null)
                {
                    m_appearance = new Appearance();
                    m_appearance.Changed += (s, e) =>
                    {
                        if (!m_appearance.BackColor.IsEmpty) m_cell.Style.BackColor = m_appearance.BackColor;
                        if (!m_appearance.ForeColor.IsEmpty) m_cell.Style.ForeColor = m_appearance.ForeColor;
                    };
                }
                return m_appearance;
            }
        }
    }

    public class CellsCollection : IEnumerable<UltraGridCell>
    {
        private readonly UltraGridRow m_row;

        internal CellsCollection(UltraGridRow row)
        {
            m_row = row;
        }

        public int Count => m_row.GridRow.Cells.Count;

        public UltraGridCell this[int index] => new UltraGridCell(m_row, m_row.GridRow.Cells[index]);

        public UltraGridCell this[string key] => this[m_row.Band.Columns[key].Index];

        public UltraGridCell this[UltraGridColumn column] => this[column.Index];

        public IEnumerator<UltraGridCell> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A data row of the grid. Its appearance colours the whole row.</summary>
    public partial class UltraGridRow
    {
        private Appearance m_appearance;

        internal UltraGridRow(UltraGrid grid, DataGridViewRow row)
        {
            Grid = grid;
            GridRow = row;
            Cells = new CellsCollection(this);
        }

        internal UltraGrid Grid { get; }
        internal DataGridViewRow GridRow { get; }
        public UltraGridBand Band => Grid.DisplayLayout.Band;
        public CellsCollection Cells { get; }
        public object ListObject => GridRow.DataBoundItem;
        public int Index => GridRow.Index;
        /// <summary>
        /// VisibleIndex equals Index here even when rows above it are hidden, whereas in
        /// Infragistics it counts only the visible rows.
        /// </summary>
        public int VisibleIndex => GridRow.Index;
        /// <summary>
        /// In this stub every row reports itself as a data row and never as a group-by row, whereas
        /// Infragistics answers according to the kind of row.
        /// </summary>
        public bool IsDataRow => true;
        public bool IsGroupByRow => false;
        public int Height => GridRow.Height;

        public bool Hidden
        {
            get { return !GridRow.Visible; }
            set { GridRow.Visible = !value; }
        }

        public bool Selected
        {
            get { return GridRow.Selected; }
            set { GridRow.Selected = value; }
        }

        public Appearance Appearance
        {
            get
            {
                if (m_appearance == null)
                {
                    m_appearance = new Appearance();
                    m_appearance.BackColor = GridRow.DefaultCellStyle.BackColor;
                    m_appearance.ForeColor = GridRow.DefaultCellStyle.ForeColor;
                    m_appearance.Changed += (s, e) =>
                    {
                        GridRow.DefaultCellStyle.BackColor = m_appearance.BackColor;
                        GridRow.DefaultCellStyle.ForeColor = m_appearance.ForeColor;
                        GridRow.DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
                    };
                }
                return m_appearance;
            }
        }

        public void Activate()
        {
            Grid.ActiveRow = this;
        }

        public override bool Equals(object obj) => obj is UltraGridRow r && r.GridRow == GridRow;

        public override int GetHashCode() => GridRow.GetHashCode();
    }

    /// <summary>A group-by row: never produced, rows stay flat here.</summary>
    public class UltraGridGroupByRow : UltraGridRow
    {
        internal UltraGridGroupByRow(UltraGrid grid, DataGridViewRow row) : base(grid, row)
        {
        }

        /// <summary>
        /// In this stub this returns all of the grid's rows, not only the rows inside the group as
        /// in Infragistics.
        /// </summary>
        public RowsCollection Rows => Grid.Rows;
    }

    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly UltraGrid m_grid;

        internal RowsCollection(UltraGrid grid)
        {
            m_grid = grid;
        }

        public int Count => m_grid.View.Rows.Count;

        public UltraGridRow this[int index] => m_grid.Wrap(m_grid.View.Rows[index]);

        /// <summary>
        /// The body is empty, so nothing is expanded, whereas in Infragistics this expands the
        /// child and group-by rows.
        /// </summary>
        public void ExpandAll(bool recursive)
        {
        }

        public void CopyTo(UltraGridRow[] array, int index)
        {
            foreach (UltraGridRow row in this)
            {
                array[index++] = row;
            }
        }

        public IEnumerator<UltraGridRow> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class SelectedRowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly UltraGrid m_grid;

        internal SelectedRowsCollection(UltraGrid grid)
        {
            m_grid = grid;
        }

        private IEnumerable<UltraGridRow> All =>
            m_grid.View.Rows.Cast<DataGridViewRow>().Where(r => r.Selected).Select(r => m_grid.Wrap(r));

        public int Count => m_grid.View.SelectedRows.Count;

        public UltraGridRow this[int index] => All.ElementAt(index);

        public bool Contains(UltraGridRow row) => row != null && row.GridRow.Selected;

        public void Clear() => m_grid.View.ClearSelection();

        public IEnumerator<UltraGridRow> GetEnumerator() => All.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Selected
    {
        internal Selected(UltraGrid grid)
        {
            Rows = new SelectedRowsCollection(grid);
        }

        public SelectedRowsCollection Rows { get; }
    }

    public class VisibleRow
    {
        internal VisibleRow(UltraGridRow row)
        {
            Row = row;
        }

        public UltraGridRow Row { get; }
    }

    public class VisibleRowsCollection : IEnumerable<VisibleRow>
    {
        private readonly List<VisibleRow> m_rows;

        internal VisibleRowsCollection(List<VisibleRow> rows)
        {
            m_rows = rows;
        }

        public int Count => m_rows.Count;

        public VisibleRow this[int index] => m_rows[index];

        public IEnumerator<VisibleRow> GetEnumerator() => m_rows.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The grid's vertical scroll state: first displayed row and the rows on screen.</summary>
    public partial class RowScrollRegion
    {
        private readonly UltraGrid m_grid;

        internal RowScrollRegion(UltraGrid grid)
        {
            m_grid = grid;
        }

        public Scrollbar Scrollbar { get; set; }

        /// <summary>Height of the rows area (the grid's client height less the header).</summary>
        public int Height => m_grid.View.ClientSize.Height;

        public UltraGridRow FirstRow
        {
            get
            {
                int i = m_grid.View.FirstDisplayedScrollingRowIndex;
                return i < 0 || i >= m_grid.View.Rows.Count ? null : m_grid.Rows[i];
            }
            set
            {
                if (value != null)
                {
                    m_grid.Scroll(() => m_grid.View.FirstDisplayedScrollingRowIndex = value.Index);
                }
            }
        }

        /// <summary>The rows that fit on screen from the first displayed row on.</summary>
        public VisibleRowsCollection VisibleRows
        {
            get
            {
                var rows = new List<VisibleRow>();
                int first = m_grid.View.FirstDisplayedScrollingRowIndex;
                if (first >= 0)
                {
                    int room = m_grid.View.DisplayedRowCount(true);
                    for (int i = first; i < m_grid.View.Rows.Count && rows.Count < room; i++)
                    {
                        if (m_grid.View.Rows[i].Visible)
                        {
                            rows.Add(new VisibleRow(m_grid.Rows[i]));
                        }
                    }
                }
                return new VisibleRowsCollection(rows);
            }
        }

        public void Scroll(RowScrollAction action)
        {
            int count = m_grid.View.Rows.Count;
            if (count == 0)
            {
                return;
            }
            int first = Math.Max(0, m_grid.View.FirstDisplayedScrollingRowIndex);
            int page = Math.Max(1, m_grid.View.DisplayedRowCount(false));
            int target;
            switch (action)
            {
                case RowScrollAction.LineUp: target = first - 1; break;
                case RowScrollAction.LineDown: target = first + 1; break;
                case RowScrollAction.PageUp: target = first - page; break;
                case RowScrollAction.PageDown: target = first + page; break;
                case RowScrollAction.First: target = 0; break;
                default: target = count - 1; break;
            }
            target = Math.Max(0, Math.Min(count - 1, target));
            m_grid.Scroll(() => m_grid.View.FirstDisplayedScrollingRowIndex = target);
        }

        public void ScrollRowIntoView(UltraGridRow row)
        {
            if (row == null)
            {
                return;
            }
            int first = m_grid.View.FirstDisplayedScrollingRowIndex;
            int page = Math.Max(1, m_grid.View.DisplayedRowCount(false));
            if (first < 0 || row.Index < first || row.Index >= first + page)
            {
                m_grid.Scroll(() => m_grid.View.FirstDisplayedScrollingRowIndex = row.Index);
            }
        }
    }

    public class RowScrollRegionsCollection
    {
        private readonly RowScrollRegion m_region;

        internal RowScrollRegionsCollection(RowScrollRegion region)
        {
            m_region = region;
        }

        /// <summary>
        /// There is always exactly one region, and the indexer ignores its index, so any index
        /// gives back that same region; in Infragistics the collection can hold several regions
        /// once the grid is split.
        /// </summary>
        public int Count => 1;

        public RowScrollRegion this[int index] => m_region;
    }

    public class VisibleHeader
    {
        internal VisibleHeader(ColumnHeader header)
        {
            Header = header;
        }

        public ColumnHeader Header { get; }
    }

    public class VisibleHeadersCollection : IEnumerable<VisibleHeader>
    {
        private readonly List<VisibleHeader> m_headers;

        internal VisibleHeadersCollection(List<VisibleHeader> headers)
        {
            m_headers = headers;
        }

        public int Count => m_headers.Count;

        public VisibleHeader this[int index] => m_headers[index];

        public IEnumerator<VisibleHeader> GetEnumerator() => m_headers.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The grid's horizontal scroll state.</summary>
    public class ColScrollRegion
    {
        private readonly UltraGrid m_grid;

        internal ColScrollRegion(UltraGrid grid)
        {
            m_grid = grid;
        }

        /// <summary>The area of the grid the columns are shown in, in grid coordinates.</summary>
        public Rectangle Rect => m_grid.View.Bounds;

        public VisibleHeadersCollection VisibleHeaders
        {
            get
            {
                var headers = m_grid.View.Columns.Cast<DataGridViewColumn>()
                    .Where(c => c.Visible && c.Displayed)
                    .OrderBy(c => c.DisplayIndex)
                    .Select(c => new VisibleHeader(m_grid.DisplayLayout.Band.Wrap(c).Header))
                    .ToList();
                return new VisibleHeadersCollection(headers);
            }
        }

        public void Scroll(ColScrollAction action)
        {
            int offset = m_grid.View.HorizontalScrollingOffset;
            int page = Math.Max(1, m_grid.View.ClientSize.Width);
            int line = 20;
            switch (action)
            {
                case ColScrollAction.Left: offset -= line; break;
                case ColScrollAction.Right: offset += line; break;
                case ColScrollAction.PageLeft: offset -= page; break;
                case ColScrollAction.PageRight: offset += page; break;
                case ColScrollAction.First: offset = 0; break;
                default: offset = int.MaxValue / 2; break;
            }
            int max = Math.Max(0, m_grid.View.Columns.GetColumnsWidth(DataGridViewElementStates.Visible) - page);
            m_grid.View.HorizontalScrollingOffset = Math.Max(0, Math.Min(max, offset));
        }
    }
}
