/*
 * A Windows Forms DataGrid subclass that keeps the current row highlighted, allows column-border
 * drags only for registered column indices, and lets the last column take up spare width. The
 * constructor makes sure one table style exists and hooks Application.Idle. On each idle pass the
 * grid re-selects the current cell's row when that row is in range and not yet selected. Mouse
 * down and mouse move go through HitTest, so a drag on an unregistered resize border never reaches
 * the base grid. GetItemCount reads the row count from an IList source, or else from a DataTable,
 * and both selection scans are built on it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.InteropServices;


namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// This DataGrid extends the standard Windows Forms DataGrid
    /// </summary>
    internal class aaCustomDataGrid : DataGrid
    {
        #region Constants
        /// <summary>
        /// Win32 left-button press and release messages, which SetNoCurrentCell sends to simulate a
        /// click.
        /// </summary>
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_LBUTTONUP = 0x0202;
        #endregion

        #region Internal members

        internal int FontColumnIndex = -1;

        #endregion

        #region Private members
        /// <summary>
        /// Hit-test row and column exposed through HitRow and HitCol; -1 means none.
        /// </summary>
        private int m_hitRow = -1;
        private int m_hitCol = -1;
        private ToolTip m_toolTip;
        /// <summary>
        /// Set first thing in Dispose, so an idle callback that still arrives does nothing to a
        /// disposed grid.
        /// </summary>
        private bool m_disposed;
        #endregion

        #region Protected members
        protected bool m_hasFocus;
        /// <summary>
        /// True only while a base scroll handler is running. GridVScrolled and GridHScrolled set it
        /// around that call.
        /// </summary>
        protected bool m_isScrolling = false;
        /// <summary>
        /// Column indices whose resize border accepts mouse input. AddResizableColumnIndex fills
        /// it, and OnMouseDown and OnMouseMove check it. While it is empty, no column can be
        /// resized by dragging.
        /// </summary>
        private System.Collections.ArrayList m_resizableColumnIndices = new System.Collections.ArrayList();
        /// <summary>
        /// True only while the base mouse-down handling runs for a press that got past the resize
        /// filter.
        /// </summary>
        public bool m_ClickingColumn;
        #endregion

        #region Win32
        /// <summary>
        /// user32 SendMessage delivers a message synchronously to the grid's own window procedure.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
        #endregion

        #region Constructor
        public aaCustomDataGrid()
        {
            m_toolTip = new ToolTip();
            m_toolTip.InitialDelay = 1000;

            // Guarantees that TableStyles[0] exists. ResizeColumns, Initialize and the owner's
            // InitializeDataGrid all index it.
            if ((this.TableStyles != null) && (this.TableStyles.Count == 0))
                this.TableStyles.Add(new DataGridTableStyle());
            // Application.Idle is a static event, so Dispose must unsubscribe; otherwise the
            // application keeps a reference to this grid and keeps calling it.
            Application.Idle += new EventHandler(Application_Idle);
            
        }

        void Application_Idle(object sender, EventArgs e)
        {
            if (!m_disposed)
            {
                int currentRow = this.CurrentCell.RowNumber;
                int itemCount = 0;
                if (DataSource != null)
                {
                    IList ilistSource = DataSource as IList;
                    // A non-null source that is not an IList is cast to DataTable to read its row
                    // count.
                    if (ilistSource == null)
                        itemCount = ((DataTable)DataSource).Rows.Count;
                    if (ilistSource != null)
                        itemCount = ilistSource.Count;
                }

                // Example: current row 3 with 10 items and no selection calls Select(3). Rows
                // outside 0..itemCount-1 are ignored.
                if (currentRow < itemCount && currentRow >= 0 && (!this.IsSelected(currentRow)))
                    this.Select(currentRow);

            }
        }

        #endregion

        #region Properties

        public int HitRow
        {
            get
            {
                return m_hitRow;
            }
            set
            {
                m_hitRow = value;
            }
        }

        public int HitCol
        {
            get
            {
                return m_hitCol;
            }
            set
            {
                m_hitCol = value;
            }
        }

        public bool HasFocus
        {
            get
            {
                return m_hasFocus;
            }
            set
            {
                m_hasFocus = value;
            }
        }

        internal bool IsScrolling
        {
            get
            {
                return m_isScrolling;
            }
            set
            {
                m_isScrolling = value;
            }
        }

        #endregion


        #region Internal methods

        /// <summary>
        /// Negative indices and indices already registered are ignored, so each column is stored at
        /// most once.
        /// </summary>
        internal void AddResizableColumnIndex(int columnIndex)
        {
            if ((m_resizableColumnIndices != null) &&
                (!m_resizableColumnIndices.Contains(columnIndex)) && (columnIndex >= 0))
            {
                m_resizableColumnIndices.Add(columnIndex);
            }
        }

        /// <summary>
        /// Deactivates the tooltip first. It then sets new text and reactivates only when the text
        /// is non-empty, so null or empty text leaves the tooltip hidden.
        /// </summary>
        internal void UpdateToolTip(string p_toolTipText)
        {
            if (m_toolTip != null)
            {
                if (m_toolTip.Active)
                    m_toolTip.Active = false;
                if ((p_toolTipText != null) && (p_toolTipText.Length > 0))
                {
                    m_toolTip.SetToolTip(this, p_toolTipText);
                    m_toolTip.Active = true;
                }
            }
        }

        internal void HideToolTip()
        {
            if (m_toolTip != null)
            {
                if (m_toolTip.Active)
                    m_toolTip.Active = false;
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Raises m_disposed before disposing the base, so a pending idle callback becomes a no-op.
        /// It then removes the Idle handler; a new delegate for the same method and target removes
        /// the original subscription.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            m_disposed = true;
            base.Dispose(disposing);
            Application.Idle -= new EventHandler(Application_Idle);
        }

        //Unselects the currently selected row, if any
        internal void UnSelectRow()
        {
            // GetSelectedRow returns the lowest selected index, so only that row is unselected.
            int iSelectedRow = GetSelectedRow();
            if (iSelectedRow >= 0)
            {
                UnSelect(iSelectedRow);
            }
        }

        /// <summary>
        /// A null source gives 0 and an IList gives its Count. Any other source is cast to
        /// DataTable.
        /// </summary>
        internal int GetItemCount()
        {
            if (DataSource != null)
            {
                IList ilistSource = DataSource as IList;
                if (ilistSource == null)
                    return ((DataTable)DataSource).Rows.Count;
                if (ilistSource != null)
                    return ilistSource.Count;
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Scans upward from row 0 and returns the first selected index. Because the loop breaks on
        /// a match, an exception from IsSelected can only occur before one is found, so it yields
        /// -1.
        /// </summary>
        internal int GetSelectedRow()
        {
            int selectedRow = -1;
            int nItemCount = GetItemCount();
            try
            {
                for (int i = 0; i < nItemCount; i++)
                {
                    if (IsSelected(i))
                    {
                        selectedRow = i;
                        break;
                    }
                }
            }
            catch
            {
                //do nothing
            }
            return selectedRow;
        }

        /// <summary>
        /// Mirrors GetSelectedRow but scans down from the last row, so it returns the highest
        /// selected index.
        /// </summary>
        internal int GetReverseSelectedRow()
        {
            int selectedRow = -1;
            int nItemCount = GetItemCount();
            try
            {
                for (int i = nItemCount - 1; i >= 0; i--)
                {
                    if (IsSelected(i))
                    {
                        selectedRow = i;
                        break;
                    }
                }
            }
            catch
            {
                //do nothing
            }
            return selectedRow;
        }

        ///<summary> 
        /// Raises the VerticalScroll  event.
        /// Overriding it so that we can track
        /// if the Datarid is scrolling
        /// </summary>
        protected override void GridVScrolled(object sender,
            ScrollEventArgs se)
        {
            m_isScrolling = true;
            base.GridVScrolled(this, se);
            m_isScrolling = false;
        }

        ///<summary> 
        /// Raises the HorizontalScrol l event.
        /// Overriding it so that we can track
        /// if the Datarid is scrolling
        /// </summary>
        protected override void GridHScrolled(object sender,
            ScrollEventArgs se)
        {
            m_isScrolling = true;
            base.GridHScrolled(this, se);
            m_isScrolling = false;
        }

        /// <summary>
        /// Hit-tests the press point. On a column-resize border, the press goes to the base only
        /// when that column is registered; otherwise the method returns and no resize starts.
        /// Example: with only column 2 registered, a press on column 1's border does nothing.
        /// Exceptions are swallowed.
        /// </summary>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {

            try
            {
                DataGrid.HitTestInfo hi = HitTest(new Point(e.X, e.Y));

                if (hi.Type == DataGrid.HitTestType.ColumnResize)
                {
                    if ((m_resizableColumnIndices != null) && (m_resizableColumnIndices.Contains(hi.Column)))
                    {
                        base.OnMouseDown(e);
                    }
                    else
                        return;
                }

                m_ClickingColumn = true;
                base.OnMouseDown(e);
                m_ClickingColumn = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// This methods interceps the Keystokes in datagrid and handle them before
        /// datagrid itself
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // The low 16 bits of WParam hold the virtual-key code. Arrow keys, Home, End and Tab
            // return false, so the grid's preview step does not consume them and normal key
            // processing receives them.
            Keys key = (Keys)((int)m.WParam & 0xFFFF);
            switch (key)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Left:
                case Keys.Home:
                case Keys.End:
                case Keys.Tab:      
                   return false;
            }

            return base.ProcessKeyPreview(ref m);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                DataGrid.HitTestInfo hi = HitTest(new Point(e.X, e.Y));

                // Applies the same resize filter as OnMouseDown, so hovering over or dragging an
                // unregistered border gets no base handling.
                if (hi.Type == DataGrid.HitTestType.ColumnResize)
                {
                    if ((m_resizableColumnIndices != null) && (m_resizableColumnIndices.Contains(hi.Column)))
                    {
                        base.OnMouseMove(e);
                    }
                    else
                        return;
                }

                base.OnMouseMove(e);
            }
            catch
            {
            }
        }// end OnMouseMove


        protected override void OnSizeChanged(EventArgs e)
        {
            // The last column is refitted before the base reacts to the new size.
            ResizeColumns();
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Resizes the last columns to fill out any extra space
        /// when the datagrid is resized.
        /// </summary>
        internal void ResizeColumns()
        {
            // Sums every column but the last and, if room remains, gives the last column the rest.
            // Example: client width 500 with a visible 17-pixel scrollbar leaves 479; if the other
            // columns total 100+150 = 250, the last column becomes 229. When the others already
            // exceed the space, the last column keeps its width.
            if ((TableStyles != null) && (TableStyles.Count > 0) && (TableStyles[0].GridColumnStyles != null))
            {
                int columnCount = TableStyles[0].GridColumnStyles.Count;
                if (columnCount > 0)
                {
                    int sBarWidth = (VertScrollBar.Visible ? SystemInformation.VerticalScrollBarWidth : 0);
                    int columnWidth = this.ClientSize.Width - sBarWidth - 4;
                    int columnTotal = 0;
                    for (int i = 0; i < (columnCount - 1); i++)
                    {
                        columnTotal += TableStyles[0].GridColumnStyles[i].Width;
                    }
                    if (columnTotal < columnWidth)
                    {
                        TableStyles[0].GridColumnStyles[columnCount - 1].Width = columnWidth - columnTotal;
                    }
                }//end  if (columnCount > 0)
            }//end if
        }// end ResizeColumns

        internal void Initialize()
        {
            if ((TableStyles != null) && (TableStyles.Count > 0) && (TableStyles[0] != null))
            {
                // Works on TableStyles[0], the style the constructor guarantees, and then fits the
                // last column.
                this.TableStyles[0].AllowSorting = false;// disallow sorts by Date column, Version column and others
                this.TableStyles[0].RowHeadersVisible = false;  // indicator blank column is not visible
                this.TableStyles[0].RowHeaderWidth = 35;
            }
            ResizeColumns();
        }

         /// <summary>
        /// Set no current cell
        /// </summary>
        public void SetNoCurrentCell()
        {
            // Reading Handle creates the window if needed. Both messages carry lParam 0, which is
            // a click at client point (0,0), and they pass through OnMouseDown like a real click.
            IntPtr hWnd = this.Handle;
            SendMessage(hWnd, WM_LBUTTONDOWN, 0, 0);
            SendMessage(hWnd, WM_LBUTTONUP, 0, 0);
        }

        #endregion
    }
}
