/*
 * Implements a dialog for editing one alarm-grid filter as a tree of compare nodes joined by
 * And/Or nodes, where the FilterNode objects are themselves the TreeView's nodes. The caller sets
 * GridControl, Filter and Filters, then Root, whose setter fills the name box, the column list and
 * the tree. Columns picked from the list become compare nodes. The selected node decides which
 * buttons and operator choices are live, and Set Value writes the operator and value back through
 * a factory. Nodes are rearranged by drag and drop, by a click-to-place group mode driven by a
 * timer and a picture box, or by cut, copy and paste, and OK validates the name and the tree
 * before closing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

using ElleLix.AlarmGrid.Entity.Filter;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.UI.Grid;
using ElleLix.AlarmGrid.UI.Shared.Util;

namespace ElleLix.AlarmGrid.UI.PopupWindow
{
    public partial class EditFilterForm : BaseForm
    {
        /// <summary>
        /// Win32 scroll message and its line-up and line-down codes, sent by TreeDragOver to scroll
        /// the tree one line while a node is dragged near its top or bottom edge.
        /// </summary>
        private const int WM_VSCROLL = 0x115;
        private const int SB_LINEUP = 0;
        private const int SB_LINEDOWN = 1;

        /// <summary>
        /// P/Invoke of user32 SendMessage, used only to post the scroll messages above to the
        /// tree's window handle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, int lParam);

        /// <summary>
        /// Paste source: the node itself after Cut, or a Clone taken at copy time after Copy.
        /// m_iscopy tells which of the two it holds, and it starts true.
        /// </summary>
        private FilterNode m_copiednode = null;
        private bool m_iscopy = true;

        /// <summary>
        /// Non-null while a drag or the click-to-place group mode is pending. timer_Tick,
        /// tvFilterTree_NodeMouseClick and TreeDragDrop read it, and TreeDragLeave clears it.
        /// </summary>
        private FilterNode m_dragNode = null;
        /// <summary>
        /// Host grid that supplies the column list, the error display, the design-time flag and the
        /// UI context used on OK.
        /// </summary>
        private AlarmClient m_gridControl;
        /// <summary>
        /// Backing field of SelectedNode; it may differ from the TreeView's own highlight, which
        /// AddNodes, TreeDragOver and key handling set directly.
        /// </summary>
        private FilterNode m_selectednode;
        private FilterRootNode m_Root;
        private Filter m_filter;
        private FilterList m_filters;
        /// <summary>
        /// Ticks every 100 ms while a drag is pending, moving the drag picture after the cursor. It
        /// is enabled by TreeDragEnter and disabled by TreeDragLeave or a successful drop.
        /// </summary>
        private Timer m_timer = new Timer();

        public EditFilterForm()
        {
            InitializeComponent();

            m_timer.Interval = 100;
            m_timer.Tick += new EventHandler(timer_Tick);
            m_timer.Enabled = false;

            // Any mouse-down on another control cancels a pending drag. Only the form's direct
            // children are hooked, plus the direct children of those that are a UserControl;
            // controls nested inside plain panels are not wired here.
            foreach (Control control in this.Controls)
            {
                if (control != this.tvFilterTree)
                {
                    control.MouseDown += new MouseEventHandler(ReleaseDragMouseDown);
                }

                if (control is UserControl)
                {
                    foreach (Control con in control.Controls)
                    {
                        con.MouseDown += new MouseEventHandler(ReleaseDragMouseDown);
                    }
                }
            }
        }

        private void ReleaseDragMouseDown(object sender, MouseEventArgs e)
        {
            TreeDragLeave();
        }

        #region properties
        public AlarmClient GridControl
        {
            set { m_gridControl = value; }
            get { return m_gridControl; }
        }


        /// <summary>
        /// Setting a node keeps the TreeView highlight and the editing panels in step with it. A
        /// node that Root does not contain clears both selections but skips SetByNodeSel, so the
        /// buttons keep their previous state.
        /// </summary>
        private FilterNode SelectedNode
        {
            set
            {
                if (value == null)
                {
                    m_selectednode = null;
                    this.tvFilterTree.SelectedNode = null;

                    SetByNodeSel();
                }
                else
                {
                    if (Root.ContainsNode(value))
                    {
                        this.tvFilterTree.SelectedNode = value;
                        m_selectednode = value;

                        SetByNodeSel();
                    }
                    else
                    {
                        this.tvFilterTree.SelectedNode = null;
                        m_selectednode = null;                       
                    }
                }
            }
            get { return m_selectednode; }
        }

        /// <summary>
        /// Assigning Root immediately runs BindData. That reads m_filters, m_filter and
        /// GridControl, so those three must be set before Root.
        /// </summary>
        public FilterRootNode Root
        {
            set
            {
                m_Root = value;
                BindData();
            }
            get { return m_Root; }
        }

        /// <summary>
        /// Write-only. It must be set before Root; BindData reads the display name from it and
        /// checks whether Filters already holds it.
        /// </summary>
        public Filter Filter
        {
            set
            {
                m_filter = value;
            }
        }

        public FilterList Filters
        {
            set
            {
                m_filters = value;
            }
        }
        #endregion

        #region Binddata Methods

        /// <summary>
        /// Picks the window title from the two hidden labels: "modify" when the filter is already
        /// in the list, "add" otherwise. It then fills the name box, columns and tree and refreshes
        /// button state. A root named Default, in any letter case, gets a read-only name.
        /// </summary>
        private void BindData()
        {
            if (m_filters.Contains(m_filter))
            {
                this.Text = this.lblNameModify.Text;
            }
            else
            {
                this.Text = this.lblNameAdd.Text;
            }

            this.txtFilterName.Text = m_filter.DisplayName;

            if (m_Root.NodeName.ToLower() == "Default".ToLower())
            {
                this.txtFilterName.ReadOnly = true;
            }
            else
            {
                this.txtFilterName.ReadOnly = false;
            }

            BindColumns();
            BindFilterTree();
            SetByColumnSel();
            SetByNodeSel();
        }

        /// <summary>
        /// Repaints the tree so that node text changed in place by Set Value becomes visible.
        /// </summary>
        private void RefreshTreeView()
        {
            tvFilterTree.Refresh();
        }

        /// <summary>
        /// Rebinds the list to a new List&lt;Column&gt; that leaves out the AlarmID column. This
        /// replaces the designer's BindingSource, while the DisplayName and ColumnName members
        /// still apply.
        /// </summary>
        private void BindColumns()
        {
            List<Column> columnList = this.GridControl.ColumnsManager.GetColumnList();
            List<Column> newColumns = new List<Column>();
            foreach (Column col in columnList)
            {
                if (col.ColumnName != "AlarmID")
                {
                    newColumns.Add(col);
                }
            }
            this.lstColumns.DataSource = newColumns;
        }

        /// <summary>
        /// Adds the root's single child as the tree's only top-level node, and only when the tree
        /// is still empty. Later calls are therefore harmless and matter only once the first node
        /// has been created. Since the nodes are the filter objects, edits elsewhere show up
        /// without rebinding.
        /// </summary>
        private void BindFilterTree()
        {
            if ((this.tvFilterTree.Nodes.Count == 0) && (this.m_Root.ChildNode != null))
            {
                this.tvFilterTree.Nodes.Add(this.m_Root.ChildNode);
                this.tvFilterTree.ExpandAll();
            }
        }

        /// <summary>
        /// With null, clears and disables the operator, value and Set Value controls. Otherwise the
        /// operator choices depend on the column type: Numeric, Range and Time get the six
        /// comparisons, Duration adds Is Null, AlarmState offers only = and !=, and any other type
        /// adds Like and Not Like. The node's current operator is then selected by its description
        /// text.
        /// </summary>
        private void BindCompareNode(FilterCompareNode node)
        {
            if (node == null)
            {
                lblColumnName.Text = "";
                filterNodeValueControl1.BindData(null, "");
                cmbOperators.Items.Clear();

                cmbOperators.Enabled = false;
                btnSetValue.Enabled = false;
                filterNodeValueControl1.Enabled = false;

                return;
            }

            cmbOperators.Enabled = true;
            btnSetValue.Enabled = true;
            filterNodeValueControl1.Enabled = true;

            lblColumnName.Text = node.NodeColumn.DisplayName;
            filterNodeValueControl1.BindData(node, "");

            cmbOperators.Items.Clear();
            switch (node.NodeColumn.Type)
            {
                case ColumnType.Numeric:
                    {
                       cmbOperators.Items.Add("=");
                       cmbOperators.Items.Add("!=");
                       cmbOperators.Items.Add(">");
                       cmbOperators.Items.Add(">=");
                       cmbOperators.Items.Add("<");
                       cmbOperators.Items.Add("<="); 
                       break;
                    }
                case ColumnType.Range:
                    {
                        cmbOperators.Items.Add("=");
                        cmbOperators.Items.Add("!=");
                        cmbOperators.Items.Add(">");
                        cmbOperators.Items.Add(">=");
                        cmbOperators.Items.Add("<");
                        cmbOperators.Items.Add("<="); 
                       break;
                    }
                case ColumnType.Duration:
                    {
                        cmbOperators.Items.Add("=");
                        cmbOperators.Items.Add("!=");
                        cmbOperators.Items.Add(">");
                        cmbOperators.Items.Add(">=");
                        cmbOperators.Items.Add("<");
                        cmbOperators.Items.Add("<=");
                        cmbOperators.Items.Add("Is Null");                                                                                     
                        break;
                    }
                case ColumnType.AlarmState:
                    {
                        cmbOperators.Items.Add("=");
                        cmbOperators.Items.Add("!=");
                        break;
                    }
                case ColumnType.Time:
                    {
                        cmbOperators.Items.Add("=");
                        cmbOperators.Items.Add("!=");
                        cmbOperators.Items.Add(">");
                        cmbOperators.Items.Add(">=");
                        cmbOperators.Items.Add("<");
                        cmbOperators.Items.Add("<=");                         
                       break;
                    }
                default:
                    {
                        cmbOperators.Items.Add("=");
                        cmbOperators.Items.Add("!=");
                        cmbOperators.Items.Add(">");
                        cmbOperators.Items.Add(">=");
                        cmbOperators.Items.Add("<");
                        cmbOperators.Items.Add("<=");                         
                        cmbOperators.Items.Add("Like");
                        cmbOperators.Items.Add("Not Like");
                        
                        break;
                    }
            
            }
            // Selecting the current operator can raise cmbOperators_SelectedIndexChanged, so a
            // node whose operator is Is Null gets its value control rebound there.
            EnumDescriptionAttribute.NameDesc nameDesc = EnumDescriptionAttribute.GetEnumNameValue(node.Oper.Operator);
            Common.Util.Util.BindComboValue(cmbOperators, nameDesc.Description);                                         
        }

        /// <summary>
        /// Disables the button for the operator the node already has, so only the switch to the
        /// other one is offered. For example, an And node leaves only Or enabled. Operators other
        /// than And and Or leave both buttons unchanged.
        /// </summary>
        private void BindAndOrNode(FilterAndOrNode node)
        {
            if (node == null)
            {
                btnAnd.Enabled = false;
                btnOr.Enabled = false;
                return;
            }

            if (node.Oper.Operator == FilterOperator.And)
            {
                btnAnd.Enabled = false;
                btnOr.Enabled = true;
            }
            else if (node.Oper.Operator == FilterOperator.Or)
            {
                btnAnd.Enabled = true;
                btnOr.Enabled = false;
            }
        }
        #endregion

        private void SetByColumnSel()
        {
            if (lstColumns.SelectedItems.Count == 0)
            {
                this.btnAddNode.Enabled = false;
            }
            else
            {
                this.btnAddNode.Enabled = true;
            }
        }

        /// <summary>
        /// Uses exact type checks, so a subclass of FilterAndOrNode or FilterCompareNode matches
        /// neither branch and leaves the detail panels as they were. btnSetValue is enabled only
        /// through BindCompareNode.
        /// </summary>
        private void SetByNodeSel()
        {
            if (SelectedNode == null)
            {
                btnRemoveNode.Enabled = false;
                btnGroup.Enabled = false;
                BindCompareNode(null);
                BindAndOrNode(null);
            }
            else
            {
                btnRemoveNode.Enabled = true;
                btnGroup.Enabled = true;
                FilterNode selectednode = SelectedNode;

                if (selectednode.GetType() == typeof(FilterAndOrNode))
                {
                    BindCompareNode(null);
                    BindAndOrNode((FilterAndOrNode)selectednode);
                }
                else if (selectednode.GetType() == typeof(FilterCompareNode))
                {
                    BindAndOrNode(null);
                    BindCompareNode((FilterCompareNode)selectednode);
                }
            }
        }

        /// <summary>
        /// Resets every context-menu item, then enables only what the selected node allows. An
        /// And/Or node gets the opposite operator, a compare node gets Group, and any node gets
        /// Delete, Copy and Cut. With nothing selected, as after a right-click on empty space, the
        /// menu shows with all items disabled.
        /// </summary>
        private void SetMenuItems()
        {
            menuitemAnd.Enabled = false;
            menuitemOr.Enabled = false;
            menuitemGroup.Enabled = false;
            menuitemDelete.Enabled = false;            
            menuitemCopy.Enabled = false;
            menuitemCut.Enabled = false;            
            menuitemPaste.Enabled = false;

            if (SelectedNode != null)
            {
  
                FilterNode selectednode = SelectedNode;

                if (selectednode.GetType() == typeof(FilterAndOrNode))
                {
                    FilterAndOrNode andornode = (FilterAndOrNode)selectednode;

                    if (andornode.Oper.Operator == FilterOperator.And)
                    {
                        menuitemOr.Enabled = true;
                    }
                    else if (andornode.Oper.Operator == FilterOperator.Or)
                    {
                        menuitemAnd.Enabled = true;
                    }
                }
                else if (selectednode.GetType() == typeof(FilterCompareNode))
                {
                    FilterCompareNode comparenode = (FilterCompareNode)selectednode;
                    menuitemGroup.Enabled = true;
                    menuitemDelete.Enabled = true;
                }
                menuitemDelete.Enabled = true;
                menuitemCopy.Enabled = true;
                menuitemCut.Enabled = true;

                #region Paste
                // A copied clone can be pasted anywhere. A cut node cannot be pasted onto itself,
                // into its own subtree, or onto the And/Or node that is already its direct parent,
                // because MoveTo would then move a node inside itself or leave it where it is.
                if (m_copiednode != null)
                {


                    if (!m_iscopy)
                    {
                        if (SelectedNode.GetType() == typeof(FilterAndOrNode))
                        {
                            FilterAndOrNode andNode = ((FilterAndOrNode)SelectedNode);
                            if (andNode.ChildNodes.Contains(m_copiednode))
                            {
                                menuitemPaste.Enabled = false;
                                return;
                            }
                        }

                        if (m_copiednode.ContainsNode(SelectedNode))
                        {
                            menuitemPaste.Enabled = false;
                            return;
                        }


                        if (m_copiednode == SelectedNode)
                        {
                            menuitemPaste.Enabled = false;
                            return;
                        }
                    }

                    menuitemPaste.Enabled = true;

                }
                #endregion
            }

        }

        #region btn Click
        private void btnAddNode_Click(object sender, EventArgs e)
        {
            AddNodes();
        }

        /// <summary>
        /// Each selected column becomes a new compare node added under Root. Only the TreeView
        /// highlight is set to the new node, not SelectedNode, so the detail panels keep showing
        /// the previous selection until the user clicks.
        /// </summary>
        private void AddNodes()
        {
            if (lstColumns.SelectedItems.Count > 0)
            {
                foreach (Object selecteditem in lstColumns.SelectedItems)
                {
                    Column column = (Column)selecteditem;
                    if (column != null)
                    {

                        FilterCompareNode compareNode = new FilterCompareNode(column);
                        Root.AddChild(compareNode);
                        BindFilterTree();
                        tvFilterTree.SelectedNode = compareNode;
                    }

                }
            }
        }

        private void btnRemoveNode_Click(object sender, EventArgs e)
        {
            DeleteNode(SelectedNode);
        }

        /// <summary>
        /// Starts the click-to-place group mode. TreeItemDrag builds the drag image and runs
        /// DoDragDrop, and TreeDragEnter then enables the timer, so the pending node follows the
        /// cursor. A left click on a node drops it there through tvFilterTree_NodeMouseClick; any
        /// click routed to TreeDragLeave cancels it.
        /// </summary>
        private void btnGroup_Click(object sender, EventArgs e)
        {
            if (SelectedNode != null)
            {
                TreeItemDrag();
                TreeDragEnter(new Point(0, 0));
            }
        }

        private void btnAnd_Click(object sender, EventArgs e)
        {            
            ResetAndOrNodeOper(SelectedNode, FilterOperator.And);
        }

        private void btnOr_Click(object sender, EventArgs e)
        {
            ResetAndOrNodeOper(SelectedNode, FilterOperator.Or);
        }

        /// <summary>
        /// Checks run in order and stop at the first failure: an empty name, a duplicate name, then
        /// an incomplete tree. A failed query conversion stops OK only for the Default root; for
        /// other roots the error is shown and saving goes on.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.txtFilterName.Text.Trim() == "")
            {
                GridControl.RuntimeBehaviorManager.ShowErrorMessage(Common.Util.StringUtil.GetErrorMessage("Error_EmptyFilterName"));
                return;
            }
            if (m_filters.CheckFilterName(m_filter, this.txtFilterName.Text.Trim()) > 0)
            {
                GridControl.RuntimeBehaviorManager.ShowErrorMessage(Common.Util.StringUtil.GetErrorMessage("Error_FilterNameExist", this.txtFilterName.Text.Trim()));
                return;
            }

            if (!m_Root.Validate())
            {
                GridControl.RuntimeBehaviorManager.ShowErrorMessage(Common.Util.StringUtil.GetErrorMessage("Error_FilterNodeInComplete"));
                return;
            }

            // In design-time mode a temporary client mode, when present, overrides the grid's
            // setting. ClientMode 2, 3 or 4 turns the conversion check off, and any other value,
            // for example 1 or 5, turns it on.
            bool distAlarm = GridControl.IsDistributeAlarm();
            if (GridControl.DesignTimeMode)
            {
                var context = GridControl.UIContext;
                var tempClientMode = context.GetParameter(ContextKey.TempClientModeEntity.ToString());
                if (tempClientMode != null)
                {
                    var mode = (ElleLix.AlarmGrid.UI.UnredoEntity.AlarmModeEntity)this.m_gridControl.UIContext.GetParameter(ContextKey.TempClientModeEntity.ToString());
                    if (mode.ClientMode >= 2 &&
                        mode.ClientMode <= 4)
                    {
                        distAlarm = false;
                    }
                    else
                    {
                        distAlarm = true;
                    }
                }
            }

            if (distAlarm)
            {
                QueryFilterConverter converter = new QueryFilterConverter(m_gridControl.ColumnsManager.GetColumnList());
                // The converter is given a Clone of the root, not m_Root itself.
                if (converter.ValidateFilter((FilterRootNode)m_Root.Clone()) == false)
                {
                    if (m_Root.NodeName.ToLower() == "Default".ToLower())
                    {
                        GridControl.RuntimeBehaviorManager.ShowErrorMessage(Common.Util.StringUtil.GetErrorMessage("Error_ConvertFilter_Default"));
                        return;
                    }
                    else
                    {
                        GridControl.RuntimeBehaviorManager.ShowErrorMessage(Common.Util.StringUtil.GetErrorMessage("Error_ConvertFilter_NotDefault"));
                    }
                }
            }

            // A non-Default filter takes the trimmed name onto the root node. In design-time mode,
            // the Default filter instead stores a cloned Filter with the root's save script under
            // TempDefaultFilter in the UI context.
            if (m_filter.FilterName.ToLower() != "Default".ToLower())
            {
                m_Root.NodeName = this.txtFilterName.Text.Trim();
            }
            else if (GridControl.DesignTimeMode)
            {
                Filter defilter = (Filter)m_filter.Clone();
                defilter.FilterCriteria = Root.GetScriptForSave();
                GridControl.UIContext.AddParameter(ContextKey.TempDefaultFilter.ToString(), defilter);
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion
 

        /// <summary>
        /// The Click event's arguments are checked for MouseEventArgs to read the button and
        /// position. Clicking empty space selects null. A right click also refreshes and shows the
        /// context menu at the pointer, since the menu is not attached to the tree.
        /// </summary>
        private void tvFilterTree_Click(object sender, EventArgs e)
        {

            if (e.GetType() == typeof(MouseEventArgs))
            {
                MouseEventArgs clickargs = (MouseEventArgs)e;

                if (clickargs.Button == MouseButtons.Left)
                {
                    SelectedNode = (FilterNode)tvFilterTree.GetNodeAt(clickargs.Location);
                }
                else if (clickargs.Button == MouseButtons.Right)
                {
                    SelectedNode = (FilterNode)tvFilterTree.GetNodeAt(clickargs.Location);
                    SetMenuItems();
                    menuFilterTree.Show(tvFilterTree, clickargs.Location);
                }
            }
        }

        /// <summary>
        /// Only left-button drags start a move. The dragged item becomes SelectedNode first,
        /// because TreeItemDrag takes the node to drag from there.
        /// </summary>
        private void tvFilterTree_ItemDrag(object sender, ItemDragEventArgs e)
        {

            if (e.Button == MouseButtons.Left)
            {
                SelectedNode = (FilterNode)e.Item;
                TreeItemDrag();
            }
        }

        private void tvFilterTree_DragDrop(object sender, DragEventArgs e)
        {


            // The drop point arrives in screen coordinates and is converted to tree client
            // coordinates, which GetNodeAt and TreeDragDrop expect.
            Point targetPoint = tvFilterTree.PointToClient(new Point(e.X, e.Y));
            FilterNode targetNode = (FilterNode)tvFilterTree.GetNodeAt(targetPoint);

            TreeDragDrop(targetPoint, DragDropEffects.Move);
        }


        private void tvFilterTree_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts whatever the source allows; TreeItemDrag starts the drag with Move only.
            e.Effect = e.AllowedEffect;
            TreeDragEnter(new Point(e.X, e.Y));
        }

        private void tvFilterTree_DragOver(object sender, DragEventArgs e)
        {
            Point targetPoint = tvFilterTree.PointToClient(new Point(e.X, e.Y));
            TreeDragOver(targetPoint);
        }

        /// <summary>
        /// Prefers the dragged or pasted node and falls back to returnNode only when it is null.
        /// The SelectedNode setter clears the selection if the chosen node is not in Root.
        /// </summary>
        private void SetTreeFocus(FilterNode draggedNode, FilterNode returnNode)
        {
            if (draggedNode != null)
            {
                SelectedNode = draggedNode;


            }
            else
            {
                SelectedNode = returnNode;
            }
        }

        /// <summary>
        /// Walks up node2's Parent chain and returns true when node1 is found. For example, with a
        /// tree A, then B under A, then C under B, ContainsNode(A, C) is true and ContainsNode(C,
        /// A) is false. A top-level node2 always gives false.
        /// </summary>
        private bool ContainsNode(TreeNode node1, TreeNode node2)
        {
            if (node2.Parent == null) return false;
            if (node2.Parent.Equals(node1)) return true;
            return ContainsNode(node1, node2.Parent);
        }

        #region ContextMenuStrip

        private void menuitemAnd_Click(object sender, EventArgs e)
        {
            try
            {
                this.ResetAndOrNodeOper(SelectedNode, FilterOperator.And);

                this.SetMenuItems();
            }
            catch (Exception exc)
            {
                MessageUtil.DisplayErrorMessage(exc.Message);
            }
        }

        private void menuitemOr_Click(object sender, EventArgs e)
        {
            try
            {
                this.ResetAndOrNodeOper(SelectedNode, FilterOperator.Or);

                this.SetMenuItems();
            }
            catch (Exception exc)
            {
                MessageUtil.DisplayErrorMessage(exc.Message);
            }
        }

        private void menuitemGroup_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.tvFilterTree.SelectedNode != null)
                {
                    // TreeItemDrag overwrites m_dragNode from SelectedNode, so the node that ends
                    // up pending is the one held by SelectedNode.
                    m_dragNode = (FilterNode)tvFilterTree.SelectedNode;

                    this.TreeItemDrag();

                    this.TreeDragEnter(new Point(0, 0));
                }
            }
            catch (Exception exc)
            {
                MessageUtil.DisplayErrorMessage(exc.Message);
            }
        }

        private void menuitemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                DeleteNode(SelectedNode);
            }
            catch (Exception exc)
            {
                MessageUtil.DisplayErrorMessage(exc.Message);
            }
        }

        /// <summary>
        /// Cut keeps a reference and sets move mode. Nothing changes in the tree until Paste moves
        /// the node.
        /// </summary>
        private void menuitemCut_Click(object sender, EventArgs e)
        {
            try
            {
                if (SelectedNode != null)
                {
                    this.m_copiednode = SelectedNode;
                    this.m_iscopy = false;
                }
            }
            catch (Exception exc)
            {
                MessageUtil.DisplayErrorMessage(exc.Message);
            }
        }

        private void menuitemCopy_Click(object sender, EventArgs e)
        {
            try
            {
                if (SelectedNode != null)
                {
                    // The clone is taken now, so edits to the original after Copy do not show up
                    // in what is pasted.
                    this.m_copiednode = (FilterNode)SelectedNode.Clone();
                    this.m_iscopy = true;
                }
            }
            catch (Exception exc)
            {
                MessageUtil.DisplayErrorMessage(exc.Message);
            }
        }

        /// <summary>
        /// In copy mode the stored clone is inserted and replaced by a fresh clone, so repeated
        /// pastes each add a separate object. In cut mode the node is moved once, and the clipboard
        /// then switches to copy mode holding a clone of it. A selected node is required;
        /// SetMenuItems enables Paste only when one exists.
        /// </summary>
        private void menuitemPaste_Click(object sender, EventArgs e)
        {
            try
            {
                FilterNode selectednode = this.SelectedNode;
                FilterNode returnNode;
                if (m_copiednode != null)
                {
                    if (m_iscopy)
                    {
                        FilterNode copiednode = this.m_copiednode;
                        this.m_copiednode = (FilterNode)this.m_copiednode.Clone();
                        returnNode = selectednode.AddMergeChild(copiednode);
                    }
                    else
                    {
                        returnNode = this.m_copiednode.MoveTo(selectednode);
                        this.BindFilterTree();
                        m_iscopy = true;
                        this.m_copiednode = (FilterNode)this.m_copiednode.Clone();
                    }

                    // When returnNode is null, the fallback is the clipboard's fresh clone. It is
                    // not in Root, so the selection is cleared.
                    SetTreeFocus(returnNode, m_copiednode);
                }
            }
            catch (Exception exc)
            {
                MessageUtil.DisplayErrorMessage(exc.Message);
            }
        }


        #endregion

        private void lstColumns_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetByColumnSel();
        }

        /// <summary>
        /// Double-clicking a column adds it at once, with the same effect as the add button.
        /// </summary>
        private void lstColumns_DoubleClick(object sender, EventArgs e)
        {
            SetByColumnSel();
            AddNodes();
        }

        /// <summary>
        /// Maps the chosen operator text back to a FilterOperator, validates the typed value, and
        /// lets the factory apply both to the node. Errors from validation or the factory are shown
        /// through the grid rather than propagated.
        /// </summary>
        private void btnSetValue_Click(object sender, EventArgs e)
        {
            if (SelectedNode.GetType() == typeof(FilterCompareNode))
            {
                FilterCompareNode node = (FilterCompareNode)SelectedNode;

                FilterOperator oper = (FilterOperator)EnumDescriptionAttribute.DescriptionToEnum(FilterOperator.EqualTo, cmbOperators.SelectedItem.ToString());
                try
                {
                    if (filterNodeValueControl1.ValidateValue())
                    {
                        node = FilterNodeFactory.CreateInstance().GetFilterCompareNode(node, oper, filterNodeValueControl1.GetValue());
                        RefreshTreeView();
                    }
                }
                catch (Exception exe)
                {
                    GridControl.RuntimeBehaviorManager.ShowErrorMessage(exe.Message);
                }
            }
        }

        #region Copy Cut Paste delete AndOr

        /// <summary>
        /// Only an exact FilterAndOrNode is changed. Oper is assigned to itself so that its setter
        /// runs after the in-place Operator change. SetByNodeSel runs in every case so the And/Or
        /// buttons follow the new state.
        /// </summary>
        private void ResetAndOrNodeOper(FilterNode node, FilterOperator newoper)
        {
            try
            {
                if (node != null)
                {
                    if (node.GetType() == typeof(FilterAndOrNode))
                    {
                        node.Oper.Operator = newoper;
                        node.Oper = node.Oper;
                    }
                }
                SetByNodeSel();                
            }
            catch (Exception exe)
            {
                GridControl.RuntimeBehaviorManager.ShowErrorMessage(exe.Message);
            }
        }

        /// <summary>
        /// Does nothing for null and asks for confirmation first. The selection and clipboard are
        /// cleared before Delete when they are this exact node, so neither is left pointing at a
        /// removed node.
        /// </summary>
        private void DeleteNode(FilterNode node)
        {
            if (node != null)
            {                
                DialogResult result = MessageUtil.DisplayYesNoMessage(
                    Common.Util.StringUtil.GetErrorMessage("Message_DeleteNode", node.NodeName),
                    Common.Util.StringUtil.GetErrorMessage("Message_DeleteNodeTitle"));

                // If 'Yes', delete node!
                if (result == DialogResult.Yes)
                {
                    if (this.SelectedNode == node)
                    {
                        SelectedNode = null;
                    }
                    if (this.m_copiednode == node)
                    {
                        m_copiednode = null;
                    }
                    node.Delete();
                    BindFilterTree();
                }
            }
        }

        #endregion

        /// <summary>
        /// Is Null is offered only for Duration columns. Choosing it rebinds the value control with
        /// the fixed text in the call instead of the node's current value.
        /// </summary>
        private void cmbOperators_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(cmbOperators.SelectedItem !=null && (cmbOperators.SelectedItem.ToString()=="Is Null"))
            {
                filterNodeValueControl1.BindData(SelectedNode, "000 00:00:00 000");
            }
            
        }

        #region Drag and Drop

        /// <summary>
        /// Builds a picture of the node from its tree icon and label. The width is the node width
        /// plus the tree indent, capped at 256, the largest ImageList size. For example, 300 + 19
        /// becomes 256. A 45-character label is cut to its first 30 characters plus "...". The
        /// single image at index 0 is what timer_Tick shows in pbDragNode.
        /// </summary>
        private void TreeItemDrag()
        {
            

            this.m_dragNode = SelectedNode;

            int width = m_dragNode.Bounds.Size.Width + this.tvFilterTree.Indent;
            string labelText = m_dragNode.Text;
            if (width > 256) width = 256;
            if (labelText.Length > 30) labelText = labelText.Substring(0, 30) + "...";
               
     
            this.imageListDrag.Images.Clear();
            this.imageListDrag.ImageSize = new Size(width, m_dragNode.Bounds.Height);
            Bitmap b = new Bitmap(m_dragNode.Bounds.Width + this.tvFilterTree.Indent, m_dragNode.Bounds.Height);
            Graphics g = Graphics.FromImage(b);
            
            g.DrawImage(this.imageListTreeView.Images[m_dragNode.ImageIndex], 0, 0);
            g.DrawString(labelText, this.tvFilterTree.Font, new SolidBrush(this.tvFilterTree.ForeColor), this.tvFilterTree.Indent, 1);
            

            this.imageListDrag.Images.Add(b);

            this.pbDragNode.Height = b.Height;
            this.pbDragNode.Visible = true;
            // DoDragDrop returns only when the drag operation ends, so every caller's later steps
            // run afterwards.
            this.tvFilterTree.DoDragDrop(m_dragNode, DragDropEffects.Move);
        }

        private void TreeDragOver(Point targetPoint)
        {
            // Highlights the node under the pointer, clearing the highlight over empty space, and
            // expands it if it has children, so a drop can target a nested node.
            tvFilterTree.SelectedNode = tvFilterTree.GetNodeAt(targetPoint);

            if (tvFilterTree.SelectedNode != null && tvFilterTree.SelectedNode.Nodes.Count > 0)
            {
                tvFilterTree.SelectedNode.Expand();
            }

            // Each DragOver event scrolls one line when the pointer is within 10 px of the bottom
            // or of the top of the client area.
            if (targetPoint.Y + 10 > this.tvFilterTree.ClientSize.Height)
            {
                SendMessage(this.tvFilterTree.Handle, WM_VSCROLL, (IntPtr)(SB_LINEDOWN),
                    0);
            }
            else if (targetPoint.Y < 10)
            {
                SendMessage(this.tvFilterTree.Handle, WM_VSCROLL, (IntPtr)(SB_LINEUP),
                    0);
            }
        }

        /// <summary>
        /// A drop onto the dragged node itself or into its own subtree is ignored. The drag state
        /// then stays pending, so the picture keeps following the cursor until a valid click or a
        /// cancel. Move relocates the node; Copy adds a clone under the target.
        /// </summary>
        private void TreeDragDrop(Point targetPoint, DragDropEffects effect)
        {
            DragHelper.ImageList_DragLeave(this.tvFilterTree.Handle);
           
            FilterNode targetNode = (FilterNode)tvFilterTree.GetNodeAt(targetPoint);

            FilterNode draggedNode = m_dragNode; 

            
            if (!draggedNode.Equals(targetNode) && !draggedNode.ContainsNode(targetNode))
            {
                FilterNode returnNode;
               
                if (effect == DragDropEffects.Move)
                {                                        
                    returnNode = draggedNode.MoveTo(targetNode);
                    this.BindFilterTree();
                    SetTreeFocus(draggedNode,returnNode);
                }
                else if (effect == DragDropEffects.Copy)
                {                    
                    returnNode = (FilterNode)targetNode.AddMergeChild((FilterNode)draggedNode.Clone());
                    SetTreeFocus(draggedNode, returnNode);                    
                }

                 this.m_dragNode = null;
                 this.m_timer.Enabled = false;
                 this.pbDragNode.Visible = false;
            }
        }

        /// <summary>
        /// Offsets the given point by the tree's Left and Top before passing it on. The group paths
        /// pass (0, 0).
        /// </summary>
        private void TreeDragEnter(Point pos)
        {
            DragHelper.ImageList_DragEnter(this.tvFilterTree.Handle, pos.X - this.tvFilterTree.Left, pos.Y - this.tvFilterTree.Top);
            this.m_timer.Enabled = true;
        }

        /// <summary>
        /// Cancels a pending drag or group mode. It hides the picture, stops the timer and forgets
        /// the node, and it is safe to call when nothing is pending.
        /// </summary>
        private void TreeDragLeave()
        {
            this.m_dragNode = null;
            this.m_timer.Enabled = false;
            this.pbDragNode.Visible = false;
        }

        /// <summary>
        /// For a move, the system drag cursors are turned off and the tree's cursor is set to the
        /// default arrow. Other effects keep the system cursors.
        /// </summary>
        private void TreeGiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            if (e.Effect == DragDropEffects.Move)
            {
                e.UseDefaultCursors = false;
                tvFilterTree.Cursor = Cursors.Default;
            }
            else
            {
                e.UseDefaultCursors = true;
            }

        }
        /// <summary>
        /// While a node is pending, the picture is placed 5 px right of and below the cursor in the
        /// form's client coordinates. For example, a cursor at (120, 80) puts it at (125, 85). The
        /// node above the one under the cursor is then brought into view, which scrolls the tree
        /// upward while hovering its top visible row. The drag image is hidden during the repaint.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            Point targetPoint = tvFilterTree.PointToClient(Cursor.Position);

            if (m_dragNode != null)
            {
                Point current = this.PointToClient(Cursor.Position);
                current.X += 5;
                current.Y += 5;
                pbDragNode.Location = current;
                pbDragNode.Image = imageListDrag.Images[0];
            }

            TreeNode targetNode = tvFilterTree.GetNodeAt(targetPoint);

            if (targetNode == null)
            {
                return;
            }
            else if (targetNode.PrevVisibleNode != null)
            {
                targetNode = targetNode.PrevVisibleNode;
                DragHelper.ImageList_DragShowNolock(false);
                targetNode.EnsureVisible();
                tvFilterTree.Refresh();
                DragHelper.ImageList_DragShowNolock(true);
            }
        }

        private void tvFilterTree_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            TreeGiveFeedback(sender, e);
        }

        /// <summary>
        /// A pending drag or group mode is completed by a left click on a node, using the click
        /// point in tree coordinates. Any other button cancels it.
        /// </summary>
        private void tvFilterTree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (m_dragNode != null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    TreeDragDrop(new Point(e.X, e.Y), DragDropEffects.Move);

                }
                else
                {
                    TreeDragLeave();
                }
            }
     
        }

        private void tvFilterTree_MouseMove(object sender, MouseEventArgs e)
        {
            
        }

        private void EditFilterForm_MouseClick(object sender, MouseEventArgs e)
        {
            TreeDragLeave();
        }

        private void tvFilterTree_MouseClick(object sender, MouseEventArgs e)
        {
            TreeDragLeave();
        }

        private void EditFilterForm_MouseDown(object sender, MouseEventArgs e)
        {
            TreeDragLeave();
        }

        /// <summary>
        /// Deletes the TreeView's highlighted node, which may differ from SelectedNode after a
        /// drag-over or AddNodes. DeleteNode ignores null.
        /// </summary>
        private void tvFilterTree_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteNode((FilterNode)tvFilterTree.SelectedNode);
            }
        }
        #endregion
    }
}
