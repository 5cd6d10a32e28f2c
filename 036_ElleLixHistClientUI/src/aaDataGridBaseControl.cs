/*
 * A UserControl that hosts one aaCustomDataGrid, binds a source with a set of column styles,
 * tracks how focus arrived, and replaces Up/Down with its own row-by-row selection move.
 * InitializeDataGrid fills TableStyles[0] and rebinds the source. The grid's Enter handler uses
 * the TabPressed and ReverseTabPressed flags, set by callers, to jump to the first or last cell
 * and then clears both. ProcessCmdKey swallows multi-row selection shortcuts and lets
 * KeyboardShortcutProcessed subscribers veto the Up/Down move. Selection and count queries
 * delegate to the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// class provides base functionality for various DataGrid controls on
    /// System Parameters
    /// </summary>
    internal partial class aaDataGridBaseControl : UserControl
    {
        /// <summary>
        /// Raised for each command key not swallowed as a selection shortcut. The args' Flag after
        /// the call decides whether Up/Down moves the selection here.
        /// </summary>
        public event aaBoolChangedEventHandler KeyboardShortcutProcessed;

        /// <summary>
        /// Column given to the current cell after an Up/Down move; -1 leaves it at column 0.
        /// </summary>
        protected int m_nDefaultColumn = -1;
        /// <summary>
        /// Set by callers before focus enters the grid; m_datagrid_Enter reads both and clears
        /// them.
        /// </summary>
        internal bool m_tabPressed = false;
        internal bool m_reverseTabPressed = false;

        #region Constructor
        public aaDataGridBaseControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because Initialize styles TableStyles[0], which the
            // grid's constructor creates.
            m_datagrid.Initialize();

            m_datagrid.Leave += new System.EventHandler(m_datagrid_Leave); 
          }
        #endregion

        #region Internal methods

        /// <summary>
        /// Called from Dispose(true). Disposes every column style and table style, then clears the
        /// collections so the grid holds none.
        /// </summary>
        protected virtual void InternalDispose()
        {
            if ((m_datagrid != null) && (m_datagrid.TableStyles != null) && (m_datagrid.TableStyles.Count > 0))
            {
                for (int i = 0; i < m_datagrid.TableStyles.Count; i++)
                {
                    for (int j = 0; j < m_datagrid.TableStyles[i].GridColumnStyles.Count; j++)
                    {
                        m_datagrid.TableStyles[i].GridColumnStyles[j].Dispose();
                    }
                    m_datagrid.TableStyles[i].GridColumnStyles.Clear();
                    m_datagrid.TableStyles[i].Dispose();
                }
                m_datagrid.TableStyles.Clear();

            }
        }

        internal int DefaultColumn
        {
            set
            {
                m_nDefaultColumn = value;
            }
            get
            {
                return m_nDefaultColumn;
            }
        }

        internal aaCustomDataGrid DataGrid
        {
            get
            {
                return m_datagrid;
            }
        }

        internal bool TabPressed
        {
            get
            {
                return m_tabPressed;
            }
            set
            {
                m_tabPressed = value;
            }
        }

        internal bool ReverseTabPressed
        {
            get
            {
                return m_reverseTabPressed;
            }
            set
            {
                m_reverseTabPressed = value;
            }
        }

        /// <summary>
        /// Proxies PreferredRowHeight of TableStyles[0]. When no table style exists, the getter
        /// returns -1 and the setter is ignored.
        /// </summary>
        internal int RowHeight
        {
            get
            {
                if (m_datagrid != null && m_datagrid.TableStyles != null && m_datagrid.TableStyles.Count > 0)
                {
                    return m_datagrid.TableStyles[0].PreferredRowHeight;
                }
                return -1;
            }
            set
            {
                if (m_datagrid != null && m_datagrid.TableStyles != null && m_datagrid.TableStyles.Count > 0)
                {
                    m_datagrid.TableStyles[0].PreferredRowHeight = value;
                }
            }
        }

        private void m_datagrid_Leave(object sender, EventArgs e)
        {
            if (m_datagrid != null)
            {
                m_datagrid.HasFocus = false;
            }
        }

        /// <summary>
        /// Does nothing when there is no table style. The columns are appended to any already in
        /// TableStyles[0]. source must be non-null because its type name becomes the mapping name.
        /// </summary>
        internal void InitializeDataGrid(object source, DataGridColumnStyle[] columns)
        {
            if ((m_datagrid != null) && (m_datagrid.TableStyles != null) && (m_datagrid.TableStyles.Count > 0))
            {
                m_datagrid.TableStyles[0].GridColumnStyles.AddRange(columns);
                m_datagrid.TableStyles[0].PreferredRowHeight = 25;//This line needs to be after GridColumnStyles are added so that it doesn't get reset. 
                m_datagrid.TableStyles[0].MappingName = source.GetType().Name; // Allows the forecolor of the headers to be set properly
                // The Datasource needs to be set to null to reset the control before assigning a newSource. thus preventing the grid from disappearing
                m_datagrid.DataSource = null;
                m_datagrid.DataSource = source;
                // Rebinding can change whether the vertical scrollbar is visible, which
                // ResizeColumns takes into account, so the columns are fitted last.
                m_datagrid.ResizeColumns();
            }
        }

        #endregion


        /// <summary>
        /// This function is called when the control gains focus.
        /// If this control gains focus through Tab, the first column will
        /// be selected. 
        /// If reverseTab button is pressed, the last column will be selected.
        /// Any other way of gaining focus will select the previous selection, if
        /// any.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_datagrid_Enter(object sender, EventArgs e)
        {
            if (m_datagrid != null)
            {
                m_datagrid.HasFocus = true;
                if (m_datagrid.DataSource != null)
                {
                    IList ilistSource = m_datagrid.DataSource as IList;
                    // Only IList sources are counted; any other source leaves numItems at 0.
                    int numItems = 0;
                    if ((m_datagrid.TableStyles != null) && (m_datagrid.TableStyles.Count > 0) && (m_datagrid.TableStyles[0] != null)
                        && (m_datagrid.TableStyles[0].GridColumnStyles != null))
                    {
                        int numCols = m_datagrid.TableStyles[0].GridColumnStyles.Count;
                        if (ilistSource != null)
                            numItems = ilistSource.Count;
                        if (m_tabPressed)
                        {
                            // Example: Tab puts the current cell at (0,0); reverse Tab with a
                            // 10-item list and 4 columns puts it at (9,3).
                            m_datagrid.CurrentCell = new DataGridCell(0, 0);
                        }
                        else if (m_reverseTabPressed)
                        {
                            m_datagrid.CurrentCell = new DataGridCell(numItems - 1, numCols - 1);
                        }

                        // Both flags are cleared whichever branch ran, so a later mouse entry
                        // keeps the previous current cell.
                        m_tabPressed = false;
                        m_reverseTabPressed = false;
                    }
                }
            }
        }

        /// <summary>
        /// This function is used to unselect the selected row in the grid
        /// If no row is selected, then nothing is done
        /// </summary>
        internal void UnSelectRow()
        {
            if (m_datagrid != null)
            {
                // Only the lowest selected index is unselected.
                int selectedRow = GetSelectedRow();
                if (selectedRow >= 0)
                {
                    m_datagrid.UnSelect(selectedRow);
                }
            }
        }

        internal void UpdateGrid(int selRow)
        {
            if (m_datagrid != null)
            {
                int numItems = GetItemCount();
                // A negative selRow or one at or beyond the item count leaves the selection
                // unchanged.
                if (((selRow >= 0) &&(selRow >=0)) && (selRow < numItems))
                {
                    m_datagrid.Select(selRow);
                }
            }
        }

        /// <summary>
        /// Get the selected row in grid.
        /// </summary>
        /// <returns>if no row is selected, -1 is returned</returns>
        internal int GetSelectedRow()
        {
            int selectedRow = -1;
            if (m_datagrid != null)
            {
                return m_datagrid.GetSelectedRow();
            }
            return selectedRow;
        }

        internal void UpdateGrid(bool retainSelection)
        {
            // With retainSelection false, -1 is passed, which selects nothing. With true, the
            // lowest selected row is selected again.
            int selectedLocationsGroupRow = -1;
            if (retainSelection)
            {
                selectedLocationsGroupRow = GetSelectedRow();
            }
            UpdateGrid(selectedLocationsGroupRow);
        }

        internal int GetItemCount()
        {
            if (m_datagrid != null)
            {
                return m_datagrid.GetItemCount();
            }
            return 0;
        }

        //Added support for arrow up and arrow down key navigation
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // Ctrl+A, and Shift or Ctrl+Shift with Up, Down, PageUp or PageDown, are reported as
            // handled, so neither the grid nor the form acts on them.
            if ((keyData == (Keys.Control | Keys.A)) ||
                (keyData == (Keys.Control | Keys.Shift | Keys.Up)) || (keyData == (Keys.Control | Keys.Shift | Keys.Down)) ||
                (keyData == (Keys.Control | Keys.Shift | Keys.PageUp)) || (keyData == (Keys.Control | Keys.Shift | Keys.PageDown)) ||
                (keyData == (Keys.Shift | Keys.PageUp)) || (keyData == (Keys.Shift | Keys.PageDown)) ||
                (keyData == (Keys.Shift | Keys.Up)) || (keyData == (Keys.Shift | Keys.Down)))
            {
                return true;
            }
            // Starts as handled, and subscribers may clear Flag. Only plain Up and Down are
            // handled here; every other key, or a vetoed one, goes to the base.
            bool bKeyBoardShortcutHandled = true;
            aaBoolChangedEventArgs args = new aaBoolChangedEventArgs(bKeyBoardShortcutHandled, keyData);
            if (KeyboardShortcutProcessed != null)
            {
                KeyboardShortcutProcessed(this, args);
            }

            bKeyBoardShortcutHandled = args.Flag;

            if (bKeyBoardShortcutHandled)
            {
                switch (keyData)
                {
                    case Keys.Up:
                        MoveSelectionUp();
                        return true;
                    case Keys.Down:
                        MoveSelectionDown();
                        return true;
                }

            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Moves from the lowest selected row to the next one, unless nothing is selected or it is
        /// already the last row. Example: row 4 selected of 10 unselects 4, selects 5 and sets the
        /// current cell to (5,0), or to (5, m_nDefaultColumn) when a default column is set.
        /// </summary>
        private void MoveSelectionDown()
        {
            int selectedRow = GetSelectedRow();
            int numItems = GetItemCount();

            if (selectedRow < (numItems -1) && selectedRow >=0)
            {
                m_datagrid.UnSelect(selectedRow);
                m_datagrid.Select(selectedRow +1);
                m_datagrid.Focus();
                m_datagrid.CurrentCell = new DataGridCell(selectedRow + 1, 0);
            }
            if (m_nDefaultColumn != -1)
            {
                m_datagrid.CurrentCell = new DataGridCell(selectedRow + 1, m_nDefaultColumn);
            }
        }

        /// <summary>
        /// Needs a selected row above row 0. Example: row 3 becomes row 2, with the current cell at
        /// (2,0) or at (2, default column).
        /// </summary>
        private void MoveSelectionUp()
        {
            int selectedRow = GetSelectedRow();
            if (selectedRow > 0)
            {
                m_datagrid.UnSelect(selectedRow);
                m_datagrid.Select(selectedRow-1);
                m_datagrid.Focus();
                m_datagrid.CurrentCell = new DataGridCell(selectedRow - 1, 0);
            }
            if (m_nDefaultColumn != -1)
            {
                m_datagrid.CurrentCell = new DataGridCell(selectedRow - 1, m_nDefaultColumn);
            }
        }


    }
}
