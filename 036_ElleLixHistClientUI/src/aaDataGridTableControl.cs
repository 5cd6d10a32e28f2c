/*
 * A user control that pairs an inner grid control with a toolstrip of add, delete, move-up and
 * move-down buttons. Buttons and their keyboard shortcuts never edit the bound list themselves.
 * They raise ItemAdded, ItemDeleted, ItemMovedUp or ItemMovedDown with a row index, then refresh
 * the grid and move the current cell. On every Application.Idle pass, the enabled state of each
 * button is recomputed from the selected row, the item count, AllowZeroRows and MaximumRowCount. A
 * shortcut key first goes through KeyboardShortcutProcessed, whose handlers can stop it. The inner
 * grid's shortcut event is re-raised through the same event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace ElleLix.HistClient.UI

{
    internal class  aaDataGridTableControl : UserControl 

    {
        /// <summary>
        /// Set only by InternalDispose; once it is true, the idle handler stops recomputing button
        /// states.
        /// </summary>
        protected bool m_disposed;
        protected bool m_readOnly;
        protected bool m_tabPressed;
        protected bool m_reverseTabPressed;
        /// <summary>
        /// Backing delegates for the public events below; each is null until a handler is added,
        /// which is why every raise site checks for null first.
        /// </summary>
        private ListChangedEventHandler m_itemAdded;
        private ListChangedEventHandler m_itemDeleted;
        private ListChangedEventHandler m_itemMovedUp;
        private ListChangedEventHandler m_itemMovedDown;
        private aaBoolChangedEventHandler m_keyboardShortcutProcessed;
        #region Data Members

        /// <summary>
        /// Read by DeleteRow and SetButtonsState together with the item count when deciding whether
        /// deletion is permitted.
        /// </summary>
        protected bool                  m_allowZeroRows;
        /// <summary>
        /// Upper bound on rows. SetButtonsState disables the add button once the item count reaches
        /// this value, and Insert checks that button, so with the default no more adds happen at
        /// 1000 items.
        /// </summary>
        protected int  m_maximumRowCount = 1000;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Inner control that owns the actual grid; the row queries, refreshes and several
        /// properties here pass straight through to it.
        /// </summary>
        protected aaDataGridBaseControl m_datagridBaseControl;
        protected System.Windows.Forms.ToolStrip m_toolStrip;
        private System.Windows.Forms.ToolStripButton m_addButton;
        private System.Windows.Forms.ToolStripButton m_deleteButton;
        private System.Windows.Forms.ToolStripButton m_moveUpButton;
        private System.Windows.Forms.ToolStripButton m_moveDownButton;
        #endregion

        #region Event members
        /// <summary>
        /// Every event accessor here uses the same lock-free update: read the current delegate,
        /// build the combined one, and CompareExchange it into the field only if the field still
        /// holds the value that was read. If another thread changed the field in between, the loop
        /// retries with that newer value.
        /// </summary>
        public event ListChangedEventHandler ItemAdded
        {
            add
            {
                ListChangedEventHandler listChangedEventHandler2;
                ListChangedEventHandler listChangedEventHandler = m_itemAdded;
                do
                {
                    listChangedEventHandler2 = listChangedEventHandler;
                    listChangedEventHandler = System.Threading.Interlocked.CompareExchange<ListChangedEventHandler>(ref m_itemAdded, (ListChangedEventHandler)Delegate.Combine(listChangedEventHandler2, value),listChangedEventHandler2);
                }
                while ((object)listChangedEventHandler != (object)listChangedEventHandler2);
            }
            // Removal mirrors add, using Delegate.Remove inside the same retry loop.
            remove
            {
                ListChangedEventHandler listChangedEventHandler2;
                ListChangedEventHandler listChangedEventHandler = m_itemAdded;
                do
                {
                    listChangedEventHandler2 = listChangedEventHandler;
                    listChangedEventHandler = System.Threading.Interlocked.CompareExchange<ListChangedEventHandler>(ref m_itemAdded, (ListChangedEventHandler)Delegate.Remove(listChangedEventHandler2, value),listChangedEventHandler2);
                }
                while ((object)listChangedEventHandler != (object)listChangedEventHandler2);
            }
        }
        public event ListChangedEventHandler ItemDeleted
        {
            add
            {
                ListChangedEventHandler listChangedEventHandler2;
                ListChangedEventHandler listChangedEventHandler = m_itemDeleted;
                do
                {
                    listChangedEventHandler2 = listChangedEventHandler;
                    listChangedEventHandler = System.Threading.Interlocked.CompareExchange<ListChangedEventHandler>(ref m_itemDeleted, (ListChangedEventHandler)Delegate.Combine(listChangedEventHandler2, value),listChangedEventHandler2);
                }
                while ((object)listChangedEventHandler != (object)listChangedEventHandler2);
            }
            remove
            {
                ListChangedEventHandler listChangedEventHandler2;
                ListChangedEventHandler listChangedEventHandler = m_itemDeleted;
                do
                {
                    listChangedEventHandler2 = listChangedEventHandler;
                    listChangedEventHandler = System.Threading.Interlocked.CompareExchange<ListChangedEventHandler>(ref m_itemDeleted, (ListChangedEventHandler)Delegate.Remove(listChangedEventHandler2, value),listChangedEventHandler2);
                }
                while ((object)listChangedEventHandler != (object)listChangedEventHandler2);
            }
        }
        public event ListChangedEventHandler ItemMovedUp
        {
            add
            {
                ListChangedEventHandler listChangedEventHandler2;
                ListChangedEventHandler listChangedEventHandler = m_itemMovedUp;
                do
                {
                    listChangedEventHandler2 = listChangedEventHandler;
                    listChangedEventHandler = System.Threading.Interlocked.CompareExchange<ListChangedEventHandler>(ref m_itemMovedUp, (ListChangedEventHandler)Delegate.Combine(listChangedEventHandler2, value),listChangedEventHandler2);
                }
                while ((object)listChangedEventHandler != (object)listChangedEventHandler2);
            }
            remove
            {
                ListChangedEventHandler listChangedEventHandler2;
                ListChangedEventHandler listChangedEventHandler = m_itemMovedUp;
                do
                {
                    listChangedEventHandler2 = listChangedEventHandler;
                    listChangedEventHandler = System.Threading.Interlocked.CompareExchange<ListChangedEventHandler>(ref m_itemMovedUp, (ListChangedEventHandler)Delegate.Remove(listChangedEventHandler2, value),listChangedEventHandler2);
                }
                while ((object)listChangedEventHandler != (object)listChangedEventHandler2);
            }
        }
        public event ListChangedEventHandler ItemMovedDown
        {
            add
            {
                ListChangedEventHandler listChangedEventHandler2;
                ListChangedEventHandler listChangedEventHandler = m_itemMovedDown;
                do
                {
                    listChangedEventHandler2 = listChangedEventHandler;
                    listChangedEventHandler = System.Threading.Interlocked.CompareExchange<ListChangedEventHandler>(ref m_itemMovedDown, (ListChangedEventHandler)Delegate.Combine(listChangedEventHandler2, value),listChangedEventHandler2);
                }
                while ((object)listChangedEventHandler != (object)listChangedEventHandler2);
            }
            remove
            {
                ListChangedEventHandler listChangedEventHandler2;
                ListChangedEventHandler listChangedEventHandler = m_itemMovedDown;
                do
                {
                    listChangedEventHandler2 = listChangedEventHandler;
                    listChangedEventHandler = System.Threading.Interlocked.CompareExchange<ListChangedEventHandler>(ref m_itemMovedDown, (ListChangedEventHandler)Delegate.Remove(listChangedEventHandler2, value),listChangedEventHandler2);
                }
                while ((object)listChangedEventHandler != (object)listChangedEventHandler2);
            }
        }

        /// <summary>
        /// Raised before a shortcut key is acted on, both for keys reaching this control and for
        /// those the inner grid reports. A handler that sets Flag to false stops this control's own
        /// handling of the key.
        /// </summary>
        public event aaBoolChangedEventHandler KeyboardShortcutProcessed
        {
            add
            {
                aaBoolChangedEventHandler aaBoolChanged2;
                aaBoolChangedEventHandler aaBoolChanged = m_keyboardShortcutProcessed;
                do
                {
                    aaBoolChanged2 = aaBoolChanged;
                    aaBoolChanged = System.Threading.Interlocked.CompareExchange<aaBoolChangedEventHandler>(ref m_keyboardShortcutProcessed, (aaBoolChangedEventHandler)Delegate.Combine(aaBoolChanged2, value),aaBoolChanged2);
                }
                while ((object)aaBoolChanged != (object)aaBoolChanged2);
            }
            remove
            {
                aaBoolChangedEventHandler aaBoolChanged2;
                aaBoolChangedEventHandler aaBoolChanged = m_keyboardShortcutProcessed;
                do
                {
                    aaBoolChanged2 = aaBoolChanged;
                    aaBoolChanged = System.Threading.Interlocked.CompareExchange<aaBoolChangedEventHandler>(ref m_keyboardShortcutProcessed, (aaBoolChangedEventHandler)Delegate.Remove(aaBoolChanged2, value),aaBoolChanged2);
                }
                while ((object)aaBoolChanged != (object)aaBoolChanged2);
            }
        }
        #endregion

        /// <summary>
        /// Application.Idle is a static event, so removing the handler here is what stops it from
        /// keeping a reference to this control and calling into it after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
            Application.Idle -= new EventHandler(Application_Idle);
        }

        


        #region Constructors

        /// <summary>
        /// constructor
        /// </summary>
        public aaDataGridTableControl()
            : base()
        {
            // Must run first: the tooltip setup, the idle subscription and the inner-grid
            // subscription all use fields it creates.
            InitializeComponent(); 
            // Runs after the designer resources are applied, so the resource strings set here are
            // the tooltips the buttons end up with.
            SetTooltipTextForToolStripButtons();
            // Button enabled states are recomputed on every idle pass rather than in response to
            // grid change notifications.
            Application.Idle += new EventHandler(Application_Idle);
            m_datagridBaseControl.KeyboardShortcutProcessed +=new aaBoolChangedEventHandler(m_datagridBaseControl_KeyboardShortcutProcessed);
       }

        /// <summary>
        /// Forwards the inner grid's shortcut event to this control's subscribers, with this
        /// control as sender. The forwarded args always start with Flag true, whatever the incoming
        /// value was. Whatever the subscribers leave in Flag is copied back, so the inner grid sees
        /// their decision.
        /// </summary>
        void m_datagridBaseControl_KeyboardShortcutProcessed(object sender, aaBoolChangedEventArgs e)
        {
            aaBoolChangedEventArgs bcea = new aaBoolChangedEventArgs(true, e.KeyData);
            if(m_keyboardShortcutProcessed != null)
            {
                m_keyboardShortcutProcessed(this, bcea);
            }
            e.Flag = bcea.Flag;

        }

        /// <summary>
        /// Setting this flag makes Application_Idle skip SetButtonsState from then on.
        /// </summary>
        protected virtual void InternalDispose()
        {
            m_disposed = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// property exposes Tab key stated of the grid
        /// </summary>
        internal bool TabPressed
        {
            // Returns false when there is no inner grid control; the setter then silently does
            // nothing.
            get
            {
                if (m_datagridBaseControl != null)
                {
                    return m_datagridBaseControl.TabPressed;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (m_datagridBaseControl != null)
                {
                    m_datagridBaseControl.TabPressed = value;
                }
            }
        }

        /// <summary>
        /// property exposes ReverseTab key stated of the grid
        /// </summary>
        internal bool ReverseTabPressed
        {
            get
            {
                if (m_datagridBaseControl != null)
                {
                    return m_datagridBaseControl.ReverseTabPressed;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (m_datagridBaseControl != null)
                {
                    m_datagridBaseControl.ReverseTabPressed = value;
                }
            }
        }

        /// <summary>
        /// readonly flag
        /// </summary>
        internal bool ReadOnly
        {
            get { return m_readOnly; }
            set
            {
                // Disabling the whole toolstrip blocks every button click at once. SetButtonsState
                // returns early while read-only, so the individual button states stay as they were
                // until this is cleared.
                m_readOnly = value;

                // set the enabled state of the toolstrip
                if (m_readOnly == true)
                {
                    m_toolStrip.Enabled = false;
                }
                else
                {
                    m_toolStrip.Enabled = true;
                }
            }
        }

        /// <summary>
        /// default row or column to select after pressing Tab key (used to jump over group column)
        /// </summary>
        public int DefaultColumn
        {
            get { return m_datagridBaseControl.DefaultColumn; }
            set { m_datagridBaseControl.DefaultColumn = value; }
        }

        /// <summary>
        /// property exposes whether the grid may have no rows
        /// </summary>
        public bool AllowZeroRows
        {
            get
            {
                return m_allowZeroRows;
            }
            set
            {
                m_allowZeroRows = value;
            }
        }

        /// <summary>
        /// property exposes the allowed row count
        /// </summary>
        public int MaximumRowCount
        {
            get
            {
                return m_maximumRowCount;
            }
            set
            {
                m_maximumRowCount = value;
            }
        }

        /// <summary>
        /// Property for accessing the datagrid. Used to set style, etc
        /// </summary>
        internal aaCustomDataGrid DataGrid
        {
            get
            {
                // The grid instance belongs to the inner control; AddRow, DeleteRow and the move
                // methods all reach it through this same path.
                return m_datagridBaseControl.DataGrid;
            }
        }

        internal int RowHeight
        {
            get
            {
                return m_datagridBaseControl.RowHeight;
            }
            set
            {
                m_datagridBaseControl.RowHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the MoveUp toolstrip button is visible
        /// </summary>
        public bool HideMoveUp
        {
            // Returns and sets the button's Visible value directly, so true shows the Move Up
            // button and false hides it.
            get { return m_moveUpButton.Visible; }
            set { m_moveUpButton.Visible = value; }
        }

        /// <summary>
        /// Gets or sets whether the MoveDown toolstrip button is visible
        /// </summary>
        public bool HideMoveDown
        {
            // Same as HideMoveUp: true shows the Move Down button.
            get { return m_moveDownButton.Visible; }
            set { m_moveDownButton.Visible = value; }
        }
        #endregion

        #region Public methods

        private void Application_Idle(object sender, System.EventArgs e)
        {
            // After InternalDispose has run, every idle pass skips the recompute.
            if (!(m_disposed))
            {
                SetButtonsState();
            }
        }

        /// <summary>
        /// function unselects the selected row of the data grid
        /// </summary>
        internal void UnSelectRow()
        {
            m_datagridBaseControl.UnSelectRow();
        }

        /// <summary>
        /// Processes a command key held down by the user.
        /// </summary>
        /// <param name="msg">A Windows Message.</param>
        /// <param name="keyData"> Identifies the key that was held down.</param>
        /// <returns>true if the key was handled by the control</returns>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Subscribers see Flag as true first and may clear it; the row shortcuts below are
            // considered only when it stays true.
            bool continueProcess = true;

            aaBoolChangedEventArgs bcea = new aaBoolChangedEventArgs(continueProcess, keyData);
            if (m_keyboardShortcutProcessed != null)
            {
                m_keyboardShortcutProcessed(this, bcea);
            }
            continueProcess = bcea.Flag;


            // check if we are down with validation
            if ((continueProcess == true))
            {
                // Ctrl+Up, Ctrl+Down and Insert act only when the matching button is enabled, so
                // they follow the limits SetButtonsState applies: first row, last row and maximum
                // row count. Even when the button is disabled, continueProcess stays true and the
                // key is consumed here.
                if (keyData == (Keys.Control | Keys.Up))
                {
                    if (m_moveUpButton.Enabled == true)
                    {
                        MoveRowUp();
                    }
                }
                else if (keyData == (Keys.Control | Keys.Down))
                {
                    if (m_moveDownButton.Enabled == true)
                    {
                        MoveRowDown();
                    }
                }
                else if (keyData == Keys.Insert)
                {
                    if (m_addButton.Enabled == true)
                    {
                        AddRow();
                    }
                }
                else if (keyData == Keys.Delete)
                {
                    // Delete is not tied to the delete button's state. It deletes only when the
                    // grid's recorded hit row is zero or more and its hit column is 0. Either way,
                    // the key then goes on to base processing.
                    if (( this.DataGrid.HitRow >= 0 
                        && this.DataGrid.HitCol == 0))
                    {
                        DeleteRow();
                    }
                    continueProcess = false;
                }
                else
                {
                    // Keys with no shortcut here fall through to the base implementation.
                    continueProcess = false;
                }
            }

            // True reports the key as handled here. False hands it to the base ProcessCmdKey,
            // which is also what happens to every key a subscriber stopped.
            if(continueProcess == true)
            {
                return true;
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }



        }

        internal void InitializeDataGrid(object source, DataGridColumnStyle[] columns)
        {
            m_datagridBaseControl.InitializeDataGrid(source, columns);
        }


        #endregion

        #region Private / Protected Methods

        /// <summary>
        /// adds new blank row
        /// </summary>
        private void AddRow()
        {
            // Does nothing unless the inner control, its grid and the toolstrip all exist. The
            // control adds no item itself: it raises ItemAdded and relies on the handler to add to
            // the bound list, then selects the last row.
            if (m_datagridBaseControl != null 
                && m_datagridBaseControl.DataGrid != null
                && m_toolStrip != null)
            {
                // Focus leaves the grid before the list changes, the same step DeleteRow takes.
                m_toolStrip.Focus();
                // Mono's DataGrid moves to the first item added to an empty list that has no new
                // row (AllowNew off) before it makes the item's row, and fails: that first item is
                // added while the grid is unbound.
                IBindingList source = m_datagridBaseControl.DataGrid.DataSource as IBindingList;
                // source is kept only when it is an empty binding list with AllowNew false, for
                // example Count 0 and AllowNew false, and only then is the grid unbound. A source
                // that is not a binding list, has items or allows new rows becomes null, so
                // nothing is rebound below.
                if (source == null || source.Count > 0 || source.AllowNew)
                    source = null;
                else
                    m_datagridBaseControl.DataGrid.DataSource = null;
                // send the event
                if (m_itemAdded != null)
                {
                    // Row 0 is passed on every add; the args do not say where the handler put the
                    // item.
                    m_itemAdded(this, new aaListChangedEventArgs(0));
                }
                // Rebinds only when the grid was unbound above, after the handler has had the
                // chance to add the first item.
                if (source != null)
                    m_datagridBaseControl.DataGrid.DataSource = source;

                m_datagridBaseControl.DataGrid.ResizeColumns();

                // new plugin ( view ) gets added at the end
                int newPlugin = this.m_datagridBaseControl.DataGrid.GetItemCount() - 1;
                // The new item is taken to be the last one. With 3 items after the add, the
                // current cell becomes row 2, column 1. If the handler added nothing to an empty
                // list, newPlugin is -1 and no cell is selected.
                if (newPlugin >= 0)
                {
                    m_datagridBaseControl.DataGrid.Focus();
                    m_datagridBaseControl.DataGrid.CurrentCell = new DataGridCell(newPlugin,1);
                }


            }
        }

        internal int GetItemCount()
        {
            return m_datagridBaseControl.GetItemCount();
        }

        internal void UpdateGrid(bool retainSelection)
        {
            m_datagridBaseControl.UpdateGrid(retainSelection);
        }

        internal int GetSelectedRow()
        {
            return m_datagridBaseControl.GetSelectedRow();
        }

        internal void UpdateGrid(int selRow)
        {
            m_datagridBaseControl.UpdateGrid(selRow);
        }

        /// <summary>
        /// delete highlighted row
        /// </summary>
        private void DeleteRow()
        {
            // The removal itself is left to ItemDeleted subscribers, which receive the selected
            // row index. Afterwards this method refreshes the grid, moves the selection and
            // resizes the columns.
            if (m_datagridBaseControl != null
                && m_datagridBaseControl.DataGrid != null
                && m_toolStrip != null)
            {
                // set focus so that the entry in datagrid gets updated
                m_toolStrip.Focus();

                // retrieve the selected row
                int selRow = GetSelectedRow();

                // retrieve the item count
                int itemCount = GetItemCount();

                // A selected row of -1, or a row at or beyond the item count, leaves everything
                // unchanged.
                if (selRow < itemCount)
                {
                    if (itemCount > 0 || m_allowZeroRows == true)
                    {

                        if (selRow >= 0)
                        {
                            // The row is unselected before subscribers remove it from the list.
                            m_datagridBaseControl.DataGrid.UnSelect(selRow);

                            // send the event
                            if (m_itemDeleted != null)
                            {
                                m_itemDeleted(this, new aaListChangedEventArgs(selRow));
                            }


                            // if not the top most row, select row above after deletion otherwise refresh same location
                            if (selRow > 0)
                            {
                                // Example: deleting row 3 refreshes the grid with row 2 selected
                                // and makes cell (2, 1) current.
                                UpdateGrid(selRow - 1);

                                // select the first editable cell in the row above
                                m_datagridBaseControl.DataGrid.Focus();
                                m_datagridBaseControl.DataGrid.CurrentCell = new DataGridCell((selRow - 1), 1);
                            }
                            else
                            {
                                // Deleting row 0 refreshes the grid at row 0; the current cell is
                                // then set only while items remain.
                                UpdateGrid(selRow);

                                m_datagridBaseControl.DataGrid.Focus();
                                // Mono's grid fails moving to a cell of a list the delete emptied.
                                if (GetItemCount() > 0)
                                    m_datagridBaseControl.DataGrid.CurrentCell = new DataGridCell((selRow - 1), 1);
                            }

                            // Column widths are recalculated after every deletion that reached
                            // this point.
                            m_datagridBaseControl.DataGrid.ResizeColumns();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Move Row Up
        /// </summary>
        protected virtual void MoveRowUp()
        { 
            // As with DeleteRow, the reordering is left to ItemMovedUp subscribers, which receive
            // the selected row index. This method only refreshes the grid with the row above
            // selected and moves the current cell.
            if (m_datagridBaseControl != null
                && m_datagridBaseControl.DataGrid != null
                && m_toolStrip != null)
            {
 
                // retrieve the selected row
                int selRow = GetSelectedRow();

                // retrieve the item count
                int itemCount = GetItemCount();

                // No selection (-1) or an out-of-range row does nothing.
                if (selRow < itemCount && selRow >= 0)
                {
                    // if not the top most row, move it up and select the row above
                    if (selRow > 0 && itemCount > 1)
                    {
                        // send the event
                        if (m_itemMovedUp != null)
                        {
                            // Example: with 6 items and row 4 selected, this raises ItemMovedUp
                            // with row 4, then refreshes the grid with row 3 selected. On row 0 no
                            // event is raised.
                            m_itemMovedUp(this, new aaListChangedEventArgs(selRow));
                        }

                        UpdateGrid(selRow - 1);

                    }

                    // select the first cell in the row above
                    m_datagridBaseControl.DataGrid.Focus();
                    // This uses column 0, while AddRow and DeleteRow use column 1.
                    m_datagridBaseControl.DataGrid.CurrentCell = new DataGridCell((selRow - 1), 0);
                }

            }
        }

        /// <summary>
        /// Set text for tooltips for the toolStrip buttons
        /// </summary>
        private void SetTooltipTextForToolStripButtons()
        {
            // Tooltips come from the string resources, and any button field that is null is
            // skipped.
            if (m_addButton != null)
            {
                m_addButton.ToolTipText = Resources.ToolTip_AddRow;
            }
            if (m_deleteButton != null)
            {
                m_deleteButton.ToolTipText = Resources.ToolTip_DeleteRow;
            }
            if (m_moveUpButton != null)
            {
                m_moveUpButton.ToolTipText = Resources.ToolTip_MoveRowUp;
            }
            if (m_moveDownButton != null)
            {
                m_moveDownButton.ToolTipText = Resources.ToolTip_MoveRowDown;
            }
        }

        /// <summary>
        /// Move Row Down
        /// </summary>
        protected virtual void MoveRowDown()
        {
            // check if the grid and the button toolstrip need to be set
            if (m_datagridBaseControl != null
                && m_datagridBaseControl.DataGrid != null
                && m_toolStrip != null)
            {
                // retrieve the selected row
                int selRow = GetSelectedRow();

                // retrieve the item count
                int itemCount = GetItemCount();

                // Mirrors MoveRowUp: ItemMovedDown receives the selected row, and only rows above
                // the last one are moved. For example, with 5 items, row 2 raises ItemMovedDown
                // with row 2 and refreshes the grid with row 3 selected. On row 4 no event is
                // raised.
                if (selRow < itemCount && selRow >= 0)
                {

                    // if not the bottom row
                    if (selRow >= 0 && selRow < itemCount - 1)
                    {
                        // send the event
                        if (m_itemMovedDown != null)
                        {
                            m_itemMovedDown(this, new aaListChangedEventArgs(selRow));
                        }


                        UpdateGrid(selRow + 1);
                    }

                    // select the first cell in the row below
                    m_datagridBaseControl.DataGrid.Focus();
                    m_datagridBaseControl.DataGrid.CurrentCell = new DataGridCell((selRow + 1), 0);
                }

            }
        }

        /// <summary>
        /// Sets the enabled state of the toolstrip buttons
        /// </summary>
        public void SetButtonsState()
        {
            // While read-only the method returns at once, leaving each button's Enabled value
            // unchanged; the disabled toolstrip covers them.
            if (m_readOnly == true)
            {
                return;
            }

            // Nothing is recomputed until all four buttons exist.
            if (m_addButton != null
                && m_deleteButton != null
                && m_moveDownButton != null
                && m_moveUpButton != null)
            {
                bool clearToModify = true;

                if (clearToModify)
                {
                    // retrieve the selected row
                    int selRow = GetSelectedRow();

                    // retrieve the item count
                    int itemCount = GetItemCount();

                    // With a selection, delete is enabled whenever there are items or
                    // AllowZeroRows is set. Up is enabled unless the row is the first, and down
                    // unless it is the last. Example: with 5 items, row 0 gives delete on, up off
                    // and down on; row 4 gives delete on, up on and down off.
                    if (selRow >= 0)
                    {
                       
                        // delete button enabled if the grid is not empty
                        if (itemCount > 0 || m_allowZeroRows == true)
                        {
                            m_deleteButton.Enabled = true;
                        }
                        else
                        {
                            m_deleteButton.Enabled = false;
                        }
                       
                        // moveup button enabled if selrow != 0
                        if (selRow > 0)
                        {
                            m_moveUpButton.Enabled = true;
                        }
                        else
                        {
                            m_moveUpButton.Enabled = false;
                        }

                        // movedown button needs data and a suitable selection
                        if (selRow < itemCount - 1)
                        {
                            m_moveDownButton.Enabled = true;
                        }
                        else
                        {
                            m_moveDownButton.Enabled = false;
                        }
                    }
                    else
                    {
                        // Without a selection (row -1), only adding can remain enabled.
                        m_deleteButton.Enabled = false;
                        m_moveUpButton.Enabled = false;
                        m_moveDownButton.Enabled = false;
                    }

                    // check if we are at the limit
                    if (itemCount < m_maximumRowCount)
                    {
                        m_addButton.Enabled = true;

                    }
                    else
                    {
                        m_addButton.Enabled = false;
                    }
                    
                }
                else
                {
                    m_addButton.Enabled = false;
                    m_deleteButton.Enabled = false;
                    m_moveUpButton.Enabled = false;
                    m_moveDownButton.Enabled = false;
                }
            }

        }

        #endregion

        #region Callbacks

        /// <summary>
        /// Each button click calls the same method as its shortcut: Insert, Delete, Ctrl+Up or
        /// Ctrl+Down.
        /// </summary>
        private void m_addButton_Click(object sender, EventArgs e)
        {
            AddRow();
        }

        private void m_deleteButton_Click(object sender, EventArgs e)
        {
            DeleteRow();
        }

        private void m_moveUpButton_Click(object sender, EventArgs e)
        {
            MoveRowUp();
        }

        private void m_moveDownButton_Click(object sender, EventArgs e)
        {
            MoveRowDown();
        }
        #endregion

        /// <summary>
        /// Clears the grid's current cell through the inner control's grid.
        /// </summary>
        internal void SetNoCurrentCell()
        {
            this.m_datagridBaseControl.DataGrid.SetNoCurrentCell();
        }

        private void aaDataGridTableControl_Load(object sender, EventArgs e)
        {

        }

        private void aaDataGridTableControl_Resize(object sender, EventArgs e)
        {
           
            // Keeps the toolstrip right-aligned: with a client width of 300 and a toolstrip 100
            // wide, Left becomes 200.
            m_toolStrip.Left = this.ClientSize.Width - m_toolStrip.Width;
           
          
        }

        #region Component Designer generated code

        /// <summary>
        /// Creates the toolstrip, its four image buttons and the inner grid control. It wires each
        /// button's Click to its handler, hooks this control's Load and Resize, and applies layout
        /// values from this control's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(aaDataGridTableControl));
            this.m_toolStrip = new System.Windows.Forms.ToolStrip();
            this.m_addButton = new System.Windows.Forms.ToolStripButton();
            this.m_deleteButton = new System.Windows.Forms.ToolStripButton();
            this.m_moveUpButton = new System.Windows.Forms.ToolStripButton();
            this.m_moveDownButton = new System.Windows.Forms.ToolStripButton();
            this.m_datagridBaseControl = new aaDataGridBaseControl();
            this.m_toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_toolStrip
            // 
            resources.ApplyResources(this.m_toolStrip, "m_toolStrip");
            this.m_toolStrip.CanOverflow = false;
            this.m_toolStrip.GripMargin = new System.Windows.Forms.Padding(0);
            this.m_toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_addButton,
            this.m_deleteButton,
            this.m_moveUpButton,
            this.m_moveDownButton});
            this.m_toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.m_toolStrip.Name = "m_toolStrip";
            // 
            // m_addButton
            // 
            this.m_addButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_addButton.Image = Resources.addblack_16x16;
            resources.ApplyResources(this.m_addButton, "m_addButton");
            this.m_addButton.Name = "m_addButton";
            this.m_addButton.Click += new System.EventHandler(this.m_addButton_Click);
            // 
            // m_deleteButton
            // 
            this.m_deleteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_deleteButton.Image = Resources.delete_16x16;
            resources.ApplyResources(this.m_deleteButton, "m_deleteButton");
            this.m_deleteButton.Name = "m_deleteButton";
            this.m_deleteButton.Click += new System.EventHandler(this.m_deleteButton_Click);
            // 
            // m_moveUpButton
            // 
            this.m_moveUpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_moveUpButton.Image = Resources.uparrow_16x16;
            resources.ApplyResources(this.m_moveUpButton, "m_moveUpButton");
            this.m_moveUpButton.Name = "m_moveUpButton";
            this.m_moveUpButton.Click += new System.EventHandler(this.m_moveUpButton_Click);
            // 
            // m_moveDownButton
            // 
            this.m_moveDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_moveDownButton.Image = Resources.downarrow_16x16;
            resources.ApplyResources(this.m_moveDownButton, "m_moveDownButton");
            this.m_moveDownButton.Name = "m_moveDownButton";
            this.m_moveDownButton.Click += new System.EventHandler(this.m_moveDownButton_Click);
            // 
            // m_datagridBaseControl
            // 
            resources.ApplyResources(this.m_datagridBaseControl, "m_datagridBaseControl");
            this.m_datagridBaseControl.Name = "m_datagridBaseControl";
            // 
            // aaDataGridTableControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_datagridBaseControl);
            this.Controls.Add(this.m_toolStrip);
            this.Name = "aaDataGridTableControl";
            this.Load += new System.EventHandler(this.aaDataGridTableControl_Load);
            this.Resize += new System.EventHandler(this.aaDataGridTableControl_Resize);
            this.m_toolStrip.ResumeLayout(false);
            this.m_toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
