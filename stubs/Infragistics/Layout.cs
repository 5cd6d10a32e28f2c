// Stand-in for Infragistics.Win.UltraWinGrid: the grid's layout objects (bands, columns and their
// headers, the override settings, the group-by box) over the DataGridView of UltraGrid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>Default settings for rows, cells and headers.</summary>
    public partial class UltraGridOverride
    {
        public AppearanceBase RowAppearance { get; set; } = new Appearance();
        public AppearanceBase CellAppearance { get; set; } = new Appearance();
        public AppearanceBase HeaderAppearance { get; set; } = new Appearance();
        public AppearanceBase ActiveRowAppearance { get; set; } = new Appearance();
        public AppearanceBase ActiveCellAppearance { get; set; } = new Appearance();
        public AppearanceBase CardAreaAppearance { get; set; } = new Appearance();
        public AppearanceBase GroupByRowAppearance { get; set; } = new Appearance();
        public AppearanceBase TemplateAddRowAppearance { get; set; } = new Appearance();
        /// <summary>
        /// The setters from here to the end of the class only store the value in this stub, while
        /// the real UltraGrid uses these settings to change how rows, cells and headers are drawn
        /// and how they respond to clicks, edits, additions and deletions.
        /// </summary>
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public SelectType SelectTypeRow { get; set; }
        public AllowColSizing AllowColSizing { get; set; }
        public AllowAddNew AllowAddNew { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public DefaultableBoolean AllowUpdate { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
        public int CellPadding { get; set; }
    }

    public class GroupByBox
    {
        public AppearanceBase Appearance { get; set; } = new Appearance();
        public AppearanceBase BandLabelAppearance { get; set; } = new Appearance();
        public AppearanceBase PromptAppearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyle { get; set; }
        public string Prompt { get; set; }
        public bool Hidden { get; set; } = true;
    }

    public class EmptyRowSettings
    {
        public bool ShowEmptyRows { get; set; }
    }

    public class ColumnHeader
    {
        internal ColumnHeader(UltraGridColumn column)
        {
            Column = column;
        }

        public UltraGridColumn Column { get; }

        /// <summary>Colours of the column's header cell.</summary>
        public Appearance Appearance
        {
            get
            {
                if (m_appearance == null)
                {
                    m_appearance = new Appearance();
                    // Only the back and fore colours are copied to the header cell in this stub,
                    // whereas the real grid draws the header with its whole appearance.
                    m_appearance.Changed += (s, e) =>
                    {
                        DataGridViewCellStyle style = Column.GridColumn.HeaderCell.Style;
                        if (!m_appearance.BackColor.IsEmpty) style.BackColor = m_appearance.BackColor;
                        if (!m_appearance.ForeColor.IsEmpty) style.ForeColor = m_appearance.ForeColor;
                        if (Column.GridColumn.DataGridView != null) Column.GridColumn.DataGridView.EnableHeadersVisualStyles = false;
                    };
                }
                return m_appearance;
            }
        }

        private Appearance m_appearance;

        public string Caption
        {
            get { return Column.GridColumn.HeaderText; }
            set { Column.GridColumn.HeaderText = value; }
        }

        /// <summary>Position of the column among the displayed columns.</summary>
        public int VisiblePosition
        {
            get { return Column.GridColumn.DisplayIndex; }
            set
            {
                int count = Column.GridColumn.DataGridView?.Columns.Count ?? 0;
                if (count > 0)
                {
                    Column.GridColumn.DisplayIndex = Math.Max(0, Math.Min(value, count - 1));
                }
            }
        }
    }

    public class BandHeader
    {
        private readonly UltraGridBand m_band;

        internal BandHeader(UltraGridBand band)
        {
            m_band = band;
        }

        public int Height => m_band.Grid.View.ColumnHeadersVisible ? m_band.Grid.View.ColumnHeadersHeight : 0;
    }

    public partial class UltraGridColumn
    {
        internal UltraGridColumn(UltraGridBand band, DataGridViewColumn column)
        {
            Band = band;
            GridColumn = column;
            Header = new ColumnHeader(this);
        }

        internal DataGridViewColumn GridColumn { get; }
        public UltraGridBand Band { get; }
        public ColumnHeader Header { get; }
        public string Key => GridColumn.DataPropertyName.Length > 0 ? GridColumn.DataPropertyName : GridColumn.Name;
        public int Index => GridColumn.Index;

        /// <summary>The type of the bound values.</summary>
        public Type DataType => GridColumn.ValueType;

        /// <summary>The display format of the values.</summary>
        public string Format
        {
            get { return GridColumn.DefaultCellStyle.Format; }
            set { GridColumn.DefaultCellStyle.Format = value; }
        }

        public bool Hidden
        {
            get { return !GridColumn.Visible; }
            set { GridColumn.Visible = !value; }
        }

        public int Width
        {
            get { return GridColumn.Width; }
            set { GridColumn.Width = Math.Max(value, GridColumn.MinimumWidth); }
        }

        public SortIndicator SortIndicator
        {
            get
            {
                int i = Band.SortedColumns.IndexOf(this);
                return i < 0 ? SortIndicator.None : Band.SortedColumns.Descending(i) ? SortIndicator.Descending : SortIndicator.Ascending;
            }
            set
            {
                if (value == SortIndicator.Ascending || value == SortIndicator.Descending)
                {
                    Band.SortedColumns.Add(this, value == SortIndicator.Descending);
                }
                else
                {
                    Band.SortedColumns.Remove(this);
                }
            }
        }
    }

    public class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly UltraGridBand m_band;

        internal ColumnsCollection(UltraGridBand band)
        {
            m_band = band;
        }

        private IEnumerable<UltraGridColumn> All =>
            m_band.Grid.View.Columns.Cast<DataGridViewColumn>().Select(c => m_band.Wrap(c));

        public int Count => m_band.Grid.View.Columns.Count;

        public UltraGridColumn this[int index] => m_band.Wrap(m_band.Grid.View.Columns[index]);

        public UltraGridColumn this[string key]
        {
            get
            {
                UltraGridColumn c = All.FirstOrDefault(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase));
                if (c == null)
                {
                    throw new ArgumentException("no column " + key);
                }
                return c;
            }
        }

        public bool Exists(string key) => All.Any(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase));

        /// <summary>Columns not bound to the data source: the grid has none of its own.</summary>
        public void ClearUnbound()
        {
            foreach (DataGridViewColumn c in m_band.Grid.View.Columns.Cast<DataGridViewColumn>().Where(c => c.DataPropertyName.Length == 0).ToList())
            {
                m_band.Grid.View.Columns.Remove(c);
            }
        }

        public IEnumerator<UltraGridColumn> GetEnumerator() => All.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The sort keys of a band, in order; each change re-sorts the bound view.</summary>
    public class SortedColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly UltraGridBand m_band;
        /// <summary>Column key and whether it sorts descending.</summary>
        private readonly List<KeyValuePair<string, bool>> m_keys = new List<KeyValuePair<string, bool>>();

        internal SortedColumnsCollection(UltraGridBand band)
        {
            m_band = band;
        }

        public int Count => m_keys.Count;

        public UltraGridColumn this[int index] => m_band.Columns[m_keys[index].Key];

        internal bool Descending(int index) => m_keys[index].Value;

        internal int IndexOf(UltraGridColumn column) =>
            m_keys.FindIndex(k => string.Equals(k.Key, column.Key, StringComparison.OrdinalIgnoreCase));

        /// <summary>Adds a sort key (or changes its direction); descending when the flag is true.</summary>
        public UltraGridColumn Add(string key, bool descending)
        {
            int i = m_keys.FindIndex(k => string.Equals(k.Key, key, StringComparison.OrdinalIgnoreCase));
            if (i >= 0)
            {
                m_keys[i] = new KeyValuePair<string, bool>(m_keys[i].Key, descending);
            }
            else
            {
                m_keys.Add(new KeyValuePair<string, bool>(key, descending));
            }
            m_band.Grid.ApplySort();
            return m_band.Columns.Exists(key) ? m_band.Columns[key] : null;
        }

        public UltraGridColumn Add(UltraGridColumn column, bool descending) => Add(column.Key, descending);

        public void Remove(UltraGridColumn column)
        {
            int i = IndexOf(column);
            if (i >= 0)
            {
                m_keys.RemoveAt(i);
                m_band.Grid.ApplySort();
            }
        }

        public void Clear()
        {
            m_keys.Clear();
            m_band.Grid.ApplySort();
        }

        /// <summary>The keys as a DataView sort expression.</summary>
        internal string SortExpression =>
            string.Join(", ", m_keys.Select(k => "[" + k.Key + "]" + (k.Value ? " DESC" : " ASC")));

        internal void SetSingle(string key, bool descending)
        {
            m_keys.Clear();
            m_keys.Add(new KeyValuePair<string, bool>(key, descending));
            m_band.Grid.ApplySort();
        }

        public IEnumerator<UltraGridColumn> GetEnumerator()
        {
            for (int i = 0; i < m_keys.Count; i++)
            {
                yield return this[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class UltraGridBand
    {
        private readonly Dictionary<DataGridViewColumn, UltraGridColumn> m_columns = new Dictionary<DataGridViewColumn, UltraGridColumn>();

        internal UltraGridBand(UltraGrid grid)
        {
            Grid = grid;
            Columns = new ColumnsCollection(this);
            SortedColumns = new SortedColumnsCollection(this);
            Header = new BandHeader(this);
        }

        internal UltraGrid Grid { get; }
        /// <summary>
        /// Always 0 in this stub, unlike the real UltraGrid, where a band's index gives its place
        /// among the bands of hierarchical data.
        /// </summary>
        public int Index => 0;
        public ColumnsCollection Columns { get; }
        public SortedColumnsCollection SortedColumns { get; }
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public BandHeader Header { get; }

        public bool ColHeadersVisible
        {
            get { return Grid.View.ColumnHeadersVisible; }
            set { Grid.View.ColumnHeadersVisible = value; }
        }

        internal UltraGridColumn Wrap(DataGridViewColumn column)
        {
            if (!m_columns.TryGetValue(column, out UltraGridColumn c))
            {
                c = new UltraGridColumn(this, column);
                m_columns[column] = c;
            }
            return c;
        }
    }

    public class BandsCollection : IEnumerable<UltraGridBand>
    {
        private readonly UltraGridBand m_band;

        internal BandsCollection(UltraGridBand band)
        {
            m_band = band;
        }

        /// <summary>One band (flat data) once the grid is bound, none before.</summary>
        public int Count => m_band.Grid.DataSource == null ? 0 : 1;

        /// <summary>
        /// Only index 0 is accepted here because this stub holds a single flat band, whereas the
        /// real UltraGrid keeps one band per level of hierarchical data.
        /// </summary>
        public UltraGridBand this[int index]
        {
            get
            {
                if (index != 0)
                {
                    throw new ArgumentOutOfRangeException(nameof(index));
                }
                return m_band;
            }
        }

        public IEnumerator<UltraGridBand> GetEnumerator()
        {
            if (Count > 0)
            {
                yield return m_band;
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class UltraGridLayout
    {
        private readonly UltraGrid m_grid;

        internal UltraGridLayout(UltraGrid grid)
        {
            m_grid = grid;
            Band = new UltraGridBand(grid);
            Bands = new BandsCollection(Band);
            RowScrollRegions = new RowScrollRegionsCollection(grid.ActiveRowScrollRegion);
            Appearance = new Appearance();
        }

        private AppearanceBase m_appearance;

        /// <summary>The grid's colours: its back colour fills the grid and its cells.</summary>
        public AppearanceBase Appearance
        {
            get { return m_appearance; }
            set
            {
                m_appearance = value ?? new Appearance();
                m_appearance.Changed += (s, e) => ApplyAppearance();
                ApplyAppearance();
            }
        }

        private void ApplyAppearance()
        {
            if (!m_appearance.BackColor.IsEmpty)
            {
                m_grid.View.BackgroundColor = m_appearance.BackColor;
                m_grid.View.DefaultCellStyle.BackColor = m_appearance.BackColor;
            }
        }

        internal UltraGridBand Band { get; }
        public BandsCollection Bands { get; }
        public UltraGridOverride Override => Band.Override;
        public GroupByBox GroupByBox { get; } = new GroupByBox();
        public EmptyRowSettings EmptyRowSettings { get; } = new EmptyRowSettings();
        public RowScrollRegionsCollection RowScrollRegions { get; }
        /// <summary>
        /// These settings are only stored in this stub, while in the real UltraGrid they change
        /// scrolling, borders, scroll regions and the caption.
        /// </summary>
        public ScrollStyle ScrollStyle { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public int MaxColScrollRegions { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }

        /// <summary>OutlookGroupBy shows the group-by box; rows stay flat here.</summary>
        public ViewStyleBand ViewStyleBand { get; set; }

        private Scrollbars m_scrollbars;

        public Scrollbars Scrollbars
        {
            get { return m_scrollbars; }
            set
            {
                m_scrollbars = value;
                m_grid.View.ScrollBars = value == Scrollbars.None ? ScrollBars.None
                    : value == Scrollbars.Horizontal ? ScrollBars.Horizontal
                    : value == Scrollbars.Vertical ? ScrollBars.Vertical : ScrollBars.Both;
            }
        }
    }
}
