// Stand-in for Infragistics.Win.UltraWinGrid.UltraGrid, the members the SQL data grid (040) calls
// beyond the alarm grid's: layout and initialize events, cell editing with the override's
// add/update/delete rules, cell events, row deletion events, the active cell, the clipboard copy and
// paste actions, new rows, summaries, the filter row and scroll positions, over the DataGridView.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGrid
    {
        private bool m_editHooked;
        private InitializeLayoutEventHandler m_initializeLayout;

        /// <summary>Raised when the grid binds to its data (columns created).</summary>
        public event InitializeLayoutEventHandler InitializeLayout
        {
            add { HookEditing(); m_initializeLayout += value; }
            remove { m_initializeLayout -= value; }
        }

        public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;
        public event EventHandler AfterRowsDeleted;
        public event CellEventHandler AfterCellUpdate;
        public event CellEventHandler ClickCellButton;
        public event DoubleClickCellEventHandler DoubleClickCell;
#pragma warning disable 67
        public event BeforeSummaryDialogEventHandler BeforeSummaryDialog;
#pragma warning restore 67

        /// <summary>The cell that has the focus.</summary>
        [System.ComponentModel.Browsable(false)]
        public UltraGridCell ActiveCell
        {
            get
            {
                DataGridViewCell c = View.CurrentCell;
                return c == null || c.RowIndex < 0 ? null : new UltraGridCell(Wrap(View.Rows[c.RowIndex]), c);
            }
        }

        /// <summary>Cells are edited in place when the override allows updates; new and deleted
        /// rows follow AllowAddNew and AllowDelete.</summary>
        private void HookEditing()
        {
            if (m_editHooked)
            {
                return;
            }
            m_editHooked = true;
            View.ReadOnly = false;
            View.DataSourceChanged += (s, e) => BindFirstTable();
            // the grid's paints are those of the view that covers it
            View.Paint += (s, e) => OnPaint(e);
            View.DataBindingComplete += (s, e) =>
            {
                ApplyOverride();
                m_initializeLayout?.Invoke(this, new InitializeLayoutEventArgs(DisplayLayout));
            };
            View.CellBeginEdit += (s, e) =>
            {
                ApplyOverride();
                e.Cancel = !CanUpdate;
            };
            View.MouseDown += (s, e) => ApplyOverride();
            View.CellValueChanged += (s, e) =>
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    AfterCellUpdate?.Invoke(this, new CellEventArgs(new UltraGridCell(Wrap(View.Rows[e.RowIndex]), View.Rows[e.RowIndex].Cells[e.ColumnIndex])));
                }
            };
            View.CellContentClick += (s, e) =>
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && View.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
                {
                    ClickCellButton?.Invoke(this, new CellEventArgs(new UltraGridCell(Wrap(View.Rows[e.RowIndex]), View.Rows[e.RowIndex].Cells[e.ColumnIndex])));
                }
            };
            View.CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    DoubleClickCell?.Invoke(this, new DoubleClickCellEventArgs(new UltraGridCell(Wrap(View.Rows[e.RowIndex]), View.Rows[e.RowIndex].Cells[e.ColumnIndex])));
                }
            };
            View.UserDeletingRow += (s, e) =>
            {
                var args = new BeforeRowsDeletedEventArgs(new[] { Wrap(e.Row) });
                BeforeRowsDeleted?.Invoke(this, args);
                e.Cancel = args.Cancel || (args.DisplayPromptMsg &&
                    MessageBox.Show(this, "Delete the selected row?", "Delete", MessageBoxButtons.YesNo) != DialogResult.Yes);
            };
            View.UserDeletedRow += (s, e) => AfterRowsDeleted?.Invoke(this, EventArgs.Empty);
        }

        private readonly HashSet<BindingSource> m_sources = new HashSet<BindingSource>();

        /// <summary>A data set shows its first table (the grid's first band): bound directly or
        /// through a binding source, whose data set may change later.</summary>
        private void BindFirstTable()
        {
            if (View.DataSource is DataSet set && set.Tables.Count > 0 && string.IsNullOrEmpty(View.DataMember))
            {
                View.DataMember = set.Tables[0].TableName;
            }
            else if (View.DataSource is BindingSource source)
            {
                if (m_sources.Add(source))
                {
                    source.DataSourceChanged += (s, e) => BindFirstTable();
                }
                if (source.DataSource is DataSet ds && ds.Tables.Count > 0 && !ds.Tables.Contains(source.DataMember ?? ""))
                {
                    source.DataMember = ds.Tables[0].TableName;
                    // the view does not follow a binding source's new member by itself
                    Rebind();
                }
            }
        }

        private bool m_rebinding;

        private void Rebind()
        {
            if (m_rebinding) return;
            m_rebinding = true;
            try
            {
                DataBind();
            }
            finally
            {
                m_rebinding = false;
            }
        }

        private bool CanUpdate => DisplayLayout.Override.AllowUpdate == DefaultableBoolean.True;

        /// <summary>The override's add and delete rules on the view.</summary>
        internal void ApplyOverride()
        {
            UltraGridOverride o = DisplayLayout.Override;
            // New rows come from Bands[0].AddNew (the view's own new-row line would count as a row).
            View.AllowUserToDeleteRows = o.AllowDelete == DefaultableBoolean.True;
            View.SelectionMode = o.CellClickAction == CellClickAction.RowSelect ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.RowHeaderSelect;
            View.RowHeadersVisible = o.RowSelectors == DefaultableBoolean.True;
        }

        /// <summary>Copy puts the selected cells (or the active cell) on the clipboard as tab-separated
        /// lines; paste writes the clipboard's lines and tab-separated values into the cells from the
        /// active cell on.</summary>
        private bool PerformClipboardAction(UltraGridAction action)
        {
            AllowMultiCellOperation allowed = DisplayLayout.Override.AllowMultiCellOperations;
            if (action == UltraGridAction.Copy)
            {
                if ((allowed & AllowMultiCellOperation.Copy) == 0) return false;
                var cells = View.SelectedCells.Cast<DataGridViewCell>().Where(c => c.RowIndex >= 0).ToList();
                if (cells.Count == 0 && View.CurrentCell != null) cells.Add(View.CurrentCell);
                if (cells.Count == 0) return false;
                var text = new StringBuilder();
                foreach (var row in cells.GroupBy(c => c.RowIndex).OrderBy(g => g.Key))
                {
                    text.Append(string.Join("\t", row.OrderBy(c => c.OwningColumn.DisplayIndex).Select(c => Convert.ToString(c.Value)))).Append("\r\n");
                }
                var copied = new DataObject();
                copied.SetData(DataFormats.Text, text.ToString());
                copied.SetData(DataFormats.UnicodeText, text.ToString());
                Clipboard.SetDataObject(copied, true);
                return true;
            }
            if ((allowed & AllowMultiCellOperation.Paste) == 0 || !CanUpdate || View.CurrentCell == null) return false;
            // a cell being edited would write its editor's text back over the pasted value
            View.EndEdit();
            IDataObject data = Clipboard.GetDataObject();
            string pasted = data?.GetData(DataFormats.Text, true) as string;
            if (string.IsNullOrEmpty(pasted)) return false;
            var columns = View.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            int firstColumn = columns.IndexOf(View.CurrentCell.OwningColumn);
            int r = View.CurrentCell.RowIndex;
            foreach (string line in pasted.Replace("\n", "").TrimEnd('\r').Split('\r'))
            {
                if (r >= View.Rows.Count || View.Rows[r].IsNewRow) break;
                string[] values = line.Split('\t');
                for (int i = 0; i < values.Length && firstColumn + i < columns.Count; i++)
                {
                    DataGridViewCell cell = View.Rows[r].Cells[columns[firstColumn + i].Index];
                    if (!cell.ReadOnly)
                    {
                        cell.Value = values[i].Length == 0 ? (object)DBNull.Value : Convert.ChangeType(values[i], cell.ValueType ?? typeof(string));
                    }
                }
                r++;
            }
            View.EndEdit();
            return true;
        }
    }

    public partial class UltraGridOverride
    {
        public AllowMultiCellOperation AllowMultiCellOperations { get; set; }
        public AllowRowSummaries AllowRowSummaries { get; set; }
        public SummaryDisplayAreas SummaryDisplayArea { get; set; }
        public FilterUIType FilterUIType { get; set; }
        public AppearanceBase FixedHeaderAppearance { get; set; } = new Appearance();
        public AppearanceBase GroupByColumnHeaderAppearance { get; set; } = new Appearance();
        public AppearanceBase RowSelectorAppearance { get; set; } = new Appearance();
    }

    public partial class UltraGridLayout
    {
        public Infragistics.Win.UltraWinScrollBar.ScrollBarLook ScrollBarLook { get; set; }
    }

    public partial class UltraGridBand
    {
        public SummarySettingsCollection Summaries { get; } = new SummarySettingsCollection();

        /// <summary>Adds a new row to the bound list and makes it the active row.</summary>
        public UltraGridRow AddNew()
        {
            object source = Grid.DataSource;
            if (source is System.ComponentModel.IBindingList list && list.AllowNew)
            {
                list.AddNew();
                (source as System.ComponentModel.ICancelAddNew)?.EndNew(list.Count - 1);
            }
            else
            {
                return null;
            }
            UltraGridRow row = Grid.Rows.Count == 0 ? null : Grid.Rows[Grid.Rows.Count - 1];
            row?.Activate();
            return row;
        }
    }

    public partial class UltraGridColumn
    {
        public ColumnStyle Style { get; set; }
    }

    public partial class UltraGridCell
    {
        public void Activate()
        {
            m_cell.DataGridView.CurrentCell = m_cell;
        }
    }

    public partial class UltraGridRow
    {
        /// <summary>The row's index in the bound list.</summary>
        public int ListIndex => GridRow.IsNewRow ? -1 : GridRow.Index;
    }

    public partial class RowScrollRegion
    {
        /// <summary>The index of the first displayed row.</summary>
        public int ScrollPosition
        {
            get { return Math.Max(0, m_grid.View.FirstDisplayedScrollingRowIndex); }
            set
            {
                if (value >= 0 && value < m_grid.View.Rows.Count)
                {
                    m_grid.View.FirstDisplayedScrollingRowIndex = value;
                }
            }
        }
    }
}
