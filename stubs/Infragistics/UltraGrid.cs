// Stand-in for Infragistics.Win.UltraWinGrid.UltraGrid: a data-bound grid control, here a
// UserControl around a WinForms DataGridView. Binding, flat rows, sorting by band keys (header
// clicks or code), row selection, the active row, scrolling and the grid's events.
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public delegate void BandEventHandler(object sender, BandEventArgs e);
    public delegate void AfterColPosChangedEventHandler(object sender, AfterColPosChangedEventArgs e);
    public delegate void BeforeRowRegionScrollEventHandler(object sender, BeforeRowRegionScrollEventArgs e);
    public delegate void RowScrollRegionEventHandler(object sender, RowScrollRegionEventArgs e);
    public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);

    public class BandEventArgs : EventArgs
    {
        public BandEventArgs(UltraGridBand band)
        {
            Band = band;
        }

        public UltraGridBand Band { get; }
    }

    public enum PosChanged { Moved, Sized, Swapped, HiddenStateChanged }

    public class AfterColPosChangedEventArgs : EventArgs
    {
        public AfterColPosChangedEventArgs(PosChanged posChanged, ColumnHeader[] headers)
        {
            PosChanged = posChanged;
            ColumnHeaders = headers;
        }

        public PosChanged PosChanged { get; }
        public ColumnHeader[] ColumnHeaders { get; }
    }

    public class RowScrollRegionEventArgs : EventArgs
    {
        public RowScrollRegionEventArgs(RowScrollRegion region)
        {
            RowScrollRegion = region;
        }

        public RowScrollRegion RowScrollRegion { get; }
    }

    public class BeforeRowRegionScrollEventArgs : CancelEventArgs
    {
        public BeforeRowRegionScrollEventArgs(RowScrollRegion region)
        {
            RowScrollRegion = region;
        }

        public RowScrollRegion RowScrollRegion { get; }
    }

    public class AfterSelectChangeEventArgs : EventArgs
    {
        public AfterSelectChangeEventArgs(Type type)
        {
            Type = type;
        }

        public Type Type { get; }
    }

    [ToolboxItem(false)]
    public partial class UltraGrid : UserControl, ISupportInitialize
    {
        private object m_dataSource;
        private bool m_scrolling;
        private bool m_keepSelection;

        public UltraGrid()
        {
            View = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToOrderColumns = true,
                AllowUserToResizeRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = true,
                AutoGenerateColumns = true,
                BorderStyle = System.Windows.Forms.BorderStyle.None,
                BackgroundColor = SystemColors.Window,
            };
            ActiveRowScrollRegion = new RowScrollRegion(this);
            ActiveColScrollRegion = new ColScrollRegion(this);
            DisplayLayout = new UltraGridLayout(this);
            Rows = new RowsCollection(this);
            Selected = new Selected(this);
            Controls.Add(View);

            View.DataBindingComplete += (s, e) =>
            {
                foreach (DataGridViewColumn c in View.Columns)
                {
                    c.SortMode = DataGridViewColumnSortMode.Programmatic;
                }
                // A freshly bound grid has no selection and no active row.
                m_keepSelection = true;
                View.ClearSelection();
                m_keepSelection = false;
                ShowSortGlyphs();
            };
            View.ColumnHeaderMouseClick += OnHeaderClick;
            View.SelectionChanged += (s, e) =>
            {
                if (!m_keepSelection)
                {
                    // The event always names UltraGridRow here, whereas Infragistics passes the
                    // type of the objects whose selection changed.
                    OnAfterSelectChange(new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
                }
            };
            // This fires whenever the current cell changes, including moves between cells of the
            // same row, whereas Infragistics raises AfterRowActivate only when a different row
            // becomes active.
            View.CurrentCellChanged += (s, e) => AfterRowActivate?.Invoke(this, EventArgs.Empty);
            View.ColumnDisplayIndexChanged += (s, e) =>
            {
                if (!m_scrolling)
                {
                    AfterColPosChanged?.Invoke(this, new AfterColPosChangedEventArgs(PosChanged.Moved,
                        new[] { DisplayLayout.Band.Wrap(e.Column).Header }));
                }
            };
            View.ColumnWidthChanged += (s, e) => AfterColPosChanged?.Invoke(this,
                new AfterColPosChangedEventArgs(PosChanged.Sized, new[] { DisplayLayout.Band.Wrap(e.Column).Header }));
            View.Scroll += (s, e) =>
            {
                if (e.ScrollOrientation == ScrollOrientation.VerticalScroll && !m_scrolling)
                {
                    AfterRowRegionScroll?.Invoke(this, new RowScrollRegionEventArgs(ActiveRowScrollRegion));
                }
            };

            // The grid's own mouse and key events are those of the control the user touches.
            View.Click += (s, e) => OnClick(e);
            View.DoubleClick += (s, e) => OnDoubleClick(e);
            View.MouseClick += (s, e) => OnMouseClick(e);
            View.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            View.MouseDown += (s, e) => OnMouseDown(e);
            View.MouseUp += (s, e) => OnMouseUp(e);
            View.MouseMove += (s, e) => OnMouseMove(e);
            View.MouseEnter += (s, e) => OnMouseEnter(e);
            View.MouseLeave += (s, e) => OnMouseLeave(e);
            View.KeyDown += (s, e) => OnKeyDown(e);
            View.KeyUp += (s, e) => OnKeyUp(e);
            View.KeyPress += (s, e) => OnKeyPress(e);
            View.Enter += (s, e) => OnEnter(e);
            View.Leave += (s, e) => OnLeave(e);
            View.LostFocus += (s, e) => OnLostFocus(e);
        }

        /// <summary>The DataGridView that shows the rows.</summary>
        [Browsable(false)]
        public DataGridView View { get; }

        public event BandEventHandler AfterSortChange;
        public event AfterColPosChangedEventHandler AfterColPosChanged;
        public event BeforeRowRegionScrollEventHandler BeforeRowRegionScroll;
        public event RowScrollRegionEventHandler AfterRowRegionScroll;
        public event AfterSelectChangeEventHandler AfterSelectChange;
        public event EventHandler AfterRowActivate;

        [Browsable(false)]
        public UltraGridLayout DisplayLayout { get; }

        [Browsable(false)]
        public RowsCollection Rows { get; }

        [Browsable(false)]
        public Selected Selected { get; }

        [Browsable(false)]
        public RowScrollRegion ActiveRowScrollRegion { get; }

        [Browsable(false)]
        public ColScrollRegion ActiveColScrollRegion { get; }

        public object DataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value;
                View.DataSource = value;
                // Each assignment of a non-null source runs ApplySort, which raises
                // AfterSortChange even though no sort key changed, whereas Infragistics does not
                // raise that event just for binding.
                ApplySort();
            }
        }

        [Browsable(false)]
        public UltraGridRow ActiveRow
        {
            get
            {
                DataGridViewRow row = View.CurrentRow;
                return row == null ? null : Wrap(row);
            }
            set
            {
                // Activating a row leaves the selection as it is.
                var selected = new System.Collections.Generic.List<DataGridViewRow>();
                foreach (DataGridViewRow row in View.SelectedRows)
                {
                    selected.Add(row);
                }
                m_keepSelection = true;
                try
                {
                    if (value == null)
                    {
                        View.CurrentCell = null;
                    }
                    else
                    {
                        foreach (DataGridViewCell cell in value.GridRow.Cells)
                        {
                            if (cell.Visible)
                            {
                                View.CurrentCell = cell;
                                break;
                            }
                        }
                    }
                    View.ClearSelection();
                    foreach (DataGridViewRow row in selected)
                    {
                        if (row.Index >= 0)
                        {
                            row.Selected = true;
                        }
                    }
                }
                finally
                {
                    m_keepSelection = false;
                }
            }
        }

        /// <summary>Rebinds the rows to the data source.</summary>
        public void DataBind()
        {
            View.DataSource = null;
            View.DataSource = m_dataSource;
            ApplySort();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void BeginUpdate()
        {
            // SuspendLayout only pauses the DataGridView's layout logic and does not stop it
            // repainting, whereas UltraGrid.BeginUpdate suspends the grid's painting until
            // EndUpdate.
            View.SuspendLayout();
        }

        public void EndUpdate()
        {
            View.ResumeLayout();
            View.Invalidate();
        }

        /// <summary>Moves the active row up or down by one.</summary>
        public bool PerformAction(UltraGridAction action)
        {
            if (action == UltraGridAction.Copy || action == UltraGridAction.Paste) return PerformClipboardAction(action);
            int count = View.Rows.Count;
            if (count == 0)
            {
                return false;
            }
            int current = View.CurrentRow?.Index ?? -1;
            int target;
            switch (action)
            {
                case UltraGridAction.AboveCell:
                case UltraGridAction.PrevRow: target = current - 1; break;
                case UltraGridAction.BelowCell:
                case UltraGridAction.NextRow: target = current + 1; break;
                case UltraGridAction.FirstRowInGrid: target = 0; break;
                // Every action without its own case, apart from Copy and Paste, which are handled
                // above, falls here and moves to the last row, whereas in Infragistics each
                // UltraGridAction performs its own action.
                default: target = count - 1; break;
            }
            if (target < 0 || target >= count)
            {
                return false;
            }
            UltraGridRow row = Rows[target];
            ActiveRow = row;
            if (DisplayLayout.Override.CellClickAction == CellClickAction.RowSelect)
            {
                View.ClearSelection();
                row.Selected = true;
            }
            return true;
        }

        protected virtual void OnAfterSelectChange(AfterSelectChangeEventArgs e)
        {
            AfterSelectChange?.Invoke(this, e);
        }

        internal UltraGridRow Wrap(DataGridViewRow row) => new UltraGridRow(this, row);

        /// <summary>Runs a programmatic scroll with the before/after scroll events.</summary>
        internal void Scroll(Action scroll)
        {
            var before = new BeforeRowRegionScrollEventArgs(ActiveRowScrollRegion);
            BeforeRowRegionScroll?.Invoke(this, before);
            if (before.Cancel)
            {
                return;
            }
            m_scrolling = true;
            try
            {
                scroll();
            }
            catch (InvalidOperationException)
            {
                // No room to show rows yet (the grid is not laid out).
            }
            finally
            {
                m_scrolling = false;
            }
            AfterRowRegionScroll?.Invoke(this, new RowScrollRegionEventArgs(ActiveRowScrollRegion));
        }

        /// <summary>Sorts the bound view by the band's sort keys.</summary>
        internal void ApplySort()
        {
            string sort = DisplayLayout.Band.SortedColumns.SortExpression;
            try
            {
                switch (m_dataSource)
                {
                    case BindingSource bs when bs.List is DataView bound:
                        bound.Sort = sort;
                        break;
                    case DataTable table:
                        table.DefaultView.Sort = sort;
                        break;
                    case DataView view:
                        view.Sort = sort;
                        break;
                }
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is ArgumentException)
            {
                // A key naming no column of the source is kept but does not sort.
            }
            ShowSortGlyphs();
            if (m_dataSource != null)
            {
                AfterSortChange?.Invoke(this, new BandEventArgs(DisplayLayout.Band));
            }
        }

        private void ShowSortGlyphs()
        {
            foreach (DataGridViewColumn c in View.Columns)
            {
                SortIndicator s = DisplayLayout.Band.Wrap(c).SortIndicator;
                c.HeaderCell.SortGlyphDirection = s == SortIndicator.Ascending ? System.Windows.Forms.SortOrder.Ascending
                    : s == SortIndicator.Descending ? System.Windows.Forms.SortOrder.Descending : System.Windows.Forms.SortOrder.None;
            }
        }

        private void OnHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            HeaderClickAction action = DisplayLayout.Override.HeaderClickAction;
            if (e.Button != MouseButtons.Left || (action != HeaderClickAction.SortSingle && action != HeaderClickAction.SortMulti))
            {
                return;
            }
            UltraGridColumn column = DisplayLayout.Band.Wrap(View.Columns[e.ColumnIndex]);
            bool descending = column.SortIndicator == SortIndicator.Ascending;
            if (action == HeaderClickAction.SortMulti && (ModifierKeys & Keys.Control) != 0)
            {
                DisplayLayout.Band.SortedColumns.Add(column, descending);
            }
            else
            {
                DisplayLayout.Band.SortedColumns.SetSingle(column.Key, descending);
            }
        }
    }
}
