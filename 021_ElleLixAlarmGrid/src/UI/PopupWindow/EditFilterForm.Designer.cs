namespace ElleLix.AlarmGrid.UI.PopupWindow
{
    partial class EditFilterForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditFilterForm));
            this.btnSetValue = new System.Windows.Forms.Button();
            this.lblColumnName = new System.Windows.Forms.Label();
            this.lblOperator = new System.Windows.Forms.Label();
            this.lblValue = new System.Windows.Forms.Label();
            this.cmbOperators = new System.Windows.Forms.ComboBox();
            this.btnGroup = new System.Windows.Forms.Button();
            this.btnOr = new System.Windows.Forms.Button();
            this.lstColumns = new System.Windows.Forms.ListBox();
            this.columnBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.btnAnd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnRemoveNode = new System.Windows.Forms.Button();
            this.btnAddNode = new System.Windows.Forms.Button();
            this.txtFilterName = new System.Windows.Forms.TextBox();
            this.lblFilterName = new System.Windows.Forms.Label();
            this.tvFilterTree = new System.Windows.Forms.TreeView();
            this.imageListTreeView = new System.Windows.Forms.ImageList(this.components);
            this.menuFilterTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitemAnd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemOr = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListDrag = new System.Windows.Forms.ImageList(this.components);
            this.filterNodeValueControl1 = new FilterNodeValueControl();
            this.pbDragNode = new System.Windows.Forms.PictureBox();
            this.lblNameModify = new System.Windows.Forms.Label();
            this.lblNameAdd = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.columnBindingSource)).BeginInit();
            this.menuFilterTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDragNode)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSetValue
            // 
            resources.ApplyResources(this.btnSetValue, "btnSetValue");
            this.btnSetValue.Name = "btnSetValue";
            this.btnSetValue.UseVisualStyleBackColor = true;
            this.btnSetValue.Click += new System.EventHandler(this.btnSetValue_Click);
            // 
            // lblColumnName
            // 
            resources.ApplyResources(this.lblColumnName, "lblColumnName");
            this.lblColumnName.Name = "lblColumnName";
            // 
            // lblOperator
            // 
            resources.ApplyResources(this.lblOperator, "lblOperator");
            this.lblOperator.Name = "lblOperator";
            // 
            // lblValue
            // 
            resources.ApplyResources(this.lblValue, "lblValue");
            this.lblValue.Name = "lblValue";
            // 
            // cmbOperators
            // 
            this.cmbOperators.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOperators.FormattingEnabled = true;
            resources.ApplyResources(this.cmbOperators, "cmbOperators");
            this.cmbOperators.Name = "cmbOperators";
            this.cmbOperators.SelectedIndexChanged += new System.EventHandler(this.cmbOperators_SelectedIndexChanged);
            // 
            // btnGroup
            // 
            resources.ApplyResources(this.btnGroup, "btnGroup");
            this.btnGroup.Name = "btnGroup";
            this.btnGroup.UseVisualStyleBackColor = true;
            this.btnGroup.Click += new System.EventHandler(this.btnGroup_Click);
            // 
            // btnOr
            // 
            resources.ApplyResources(this.btnOr, "btnOr");
            this.btnOr.Name = "btnOr";
            this.btnOr.UseVisualStyleBackColor = true;
            this.btnOr.Click += new System.EventHandler(this.btnOr_Click);
            // 
            // lstColumns
            // 
            this.lstColumns.DataSource = this.columnBindingSource;
            this.lstColumns.DisplayMember = "DisplayName";
            resources.ApplyResources(this.lstColumns, "lstColumns");
            this.lstColumns.FormattingEnabled = true;
            this.lstColumns.Name = "lstColumns";
            this.lstColumns.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstColumns.ValueMember = "ColumnName";
            this.lstColumns.SelectedIndexChanged += new System.EventHandler(this.lstColumns_SelectedIndexChanged);
            this.lstColumns.DoubleClick += new System.EventHandler(this.lstColumns_DoubleClick);
            // 
            // columnBindingSource
            // 
            this.columnBindingSource.DataSource = typeof(ElleLix.AlarmGrid.Entity.Configuration.Column);
            // 
            // btnAnd
            // 
            resources.ApplyResources(this.btnAnd, "btnAnd");
            this.btnAnd.Name = "btnAnd";
            this.btnAnd.UseVisualStyleBackColor = true;
            this.btnAnd.Click += new System.EventHandler(this.btnAnd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnRemoveNode
            // 
            resources.ApplyResources(this.btnRemoveNode, "btnRemoveNode");
            this.btnRemoveNode.Image = ElleLix.AlarmGrid.Properties.Resources.Left_Arrow_24x24;
            this.btnRemoveNode.Name = "btnRemoveNode";
            this.btnRemoveNode.UseVisualStyleBackColor = true;
            this.btnRemoveNode.Click += new System.EventHandler(this.btnRemoveNode_Click);
            // 
            // btnAddNode
            // 
            resources.ApplyResources(this.btnAddNode, "btnAddNode");
            this.btnAddNode.Image = ElleLix.AlarmGrid.Properties.Resources.Right_Arrow_24x24;
            this.btnAddNode.Name = "btnAddNode";
            this.btnAddNode.UseVisualStyleBackColor = true;
            this.btnAddNode.Click += new System.EventHandler(this.btnAddNode_Click);
            // 
            // txtFilterName
            // 
            resources.ApplyResources(this.txtFilterName, "txtFilterName");
            this.txtFilterName.Name = "txtFilterName";
            // 
            // lblFilterName
            // 
            resources.ApplyResources(this.lblFilterName, "lblFilterName");
            this.lblFilterName.Name = "lblFilterName";
            // 
            // tvFilterTree
            // 
            this.tvFilterTree.AllowDrop = true;
            resources.ApplyResources(this.tvFilterTree, "tvFilterTree");
            this.tvFilterTree.HideSelection = false;
            this.tvFilterTree.ImageList = this.imageListTreeView;
            this.tvFilterTree.Name = "tvFilterTree";
            this.tvFilterTree.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.tvFilterTree_GiveFeedback);
            this.tvFilterTree.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tvFilterTree_MouseClick);
            this.tvFilterTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvFilterTree_DragDrop);
            this.tvFilterTree.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tvFilterTree_MouseMove);
            this.tvFilterTree.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvFilterTree_DragEnter);
            this.tvFilterTree.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvFilterTree_NodeMouseClick);
            this.tvFilterTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvFilterTree_KeyDown);
            this.tvFilterTree.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvFilterTree_ItemDrag);
            this.tvFilterTree.DragOver += new System.Windows.Forms.DragEventHandler(this.tvFilterTree_DragOver);
            this.tvFilterTree.Click += new System.EventHandler(this.tvFilterTree_Click);
            // 
            // imageListTreeView
            // 
            this.imageListTreeView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTreeView.ImageStream")));
            this.imageListTreeView.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTreeView.Images.SetKeyName(0, "folder.bmp");
            this.imageListTreeView.Images.SetKeyName(1, "and.bmp");
            this.imageListTreeView.Images.SetKeyName(2, "or.bmp");
            // 
            // menuFilterTree
            // 
            this.menuFilterTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemAnd,
            this.menuitemOr,
            this.toolStripSeparator1,
            this.menuitemGroup,
            this.menuitemDelete,
            this.toolStripSeparator2,
            this.menuitemCut,
            this.menuitemCopy,
            this.menuitemPaste});
            this.menuFilterTree.Name = "menuFilterTree";
            resources.ApplyResources(this.menuFilterTree, "menuFilterTree");
            // 
            // menuitemAnd
            // 
            this.menuitemAnd.Name = "menuitemAnd";
            resources.ApplyResources(this.menuitemAnd, "menuitemAnd");
            this.menuitemAnd.Click += new System.EventHandler(this.menuitemAnd_Click);
            // 
            // menuitemOr
            // 
            this.menuitemOr.Name = "menuitemOr";
            resources.ApplyResources(this.menuitemOr, "menuitemOr");
            this.menuitemOr.Click += new System.EventHandler(this.menuitemOr_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // menuitemGroup
            // 
            this.menuitemGroup.Name = "menuitemGroup";
            resources.ApplyResources(this.menuitemGroup, "menuitemGroup");
            this.menuitemGroup.Click += new System.EventHandler(this.menuitemGroup_Click);
            // 
            // menuitemDelete
            // 
            this.menuitemDelete.Name = "menuitemDelete";
            resources.ApplyResources(this.menuitemDelete, "menuitemDelete");
            this.menuitemDelete.Click += new System.EventHandler(this.menuitemDelete_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // menuitemCut
            // 
            this.menuitemCut.Name = "menuitemCut";
            resources.ApplyResources(this.menuitemCut, "menuitemCut");
            this.menuitemCut.Click += new System.EventHandler(this.menuitemCut_Click);
            // 
            // menuitemCopy
            // 
            this.menuitemCopy.Name = "menuitemCopy";
            resources.ApplyResources(this.menuitemCopy, "menuitemCopy");
            this.menuitemCopy.Click += new System.EventHandler(this.menuitemCopy_Click);
            // 
            // menuitemPaste
            // 
            this.menuitemPaste.Name = "menuitemPaste";
            resources.ApplyResources(this.menuitemPaste, "menuitemPaste");
            this.menuitemPaste.Click += new System.EventHandler(this.menuitemPaste_Click);
            // 
            // imageListDrag
            // 
            this.imageListDrag.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageListDrag, "imageListDrag");
            this.imageListDrag.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // filterNodeValueControl1
            // 
            this.filterNodeValueControl1.CurrentNode = null;
            resources.ApplyResources(this.filterNodeValueControl1, "filterNodeValueControl1");
            this.filterNodeValueControl1.Name = "filterNodeValueControl1";
            // 
            // pbDragNode
            // 
            resources.ApplyResources(this.pbDragNode, "pbDragNode");
            this.pbDragNode.Name = "pbDragNode";
            this.pbDragNode.TabStop = false;
            // 
            // lblNameModify
            // 
            resources.ApplyResources(this.lblNameModify, "lblNameModify");
            this.lblNameModify.Name = "lblNameModify";
            // 
            // lblNameAdd
            // 
            resources.ApplyResources(this.lblNameAdd, "lblNameAdd");
            this.lblNameAdd.Name = "lblNameAdd";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblFilterName);
            this.panel1.Controls.Add(this.txtFilterName);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lstColumns);
            this.panel2.Controls.Add(this.panel11);
            this.panel2.Controls.Add(this.panel10);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel11
            // 
            resources.ApplyResources(this.panel11, "panel11");
            this.panel11.Name = "panel11";
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.btnAddNode);
            this.panel10.Controls.Add(this.btnRemoveNode);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel6);
            this.panel3.Controls.Add(this.panel5);
            this.panel3.Controls.Add(this.panel4);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.lblColumnName);
            this.panel6.Controls.Add(this.lblOperator);
            this.panel6.Controls.Add(this.cmbOperators);
            this.panel6.Controls.Add(this.lblValue);
            this.panel6.Controls.Add(this.filterNodeValueControl1);
            this.panel6.Controls.Add(this.btnSetValue);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.btnGroup);
            this.panel5.Controls.Add(this.btnAnd);
            this.panel5.Controls.Add(this.btnOr);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnCancel);
            this.panel4.Controls.Add(this.btnOK);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.tvFilterTree);
            this.panel7.Controls.Add(this.pbDragNode);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // panel8
            // 
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // EditFilterForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.lblNameAdd);
            this.Controls.Add(this.lblNameModify);
            this.Name = "EditFilterForm";
            this.TopMost = true;
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.EditFilterForm_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.EditFilterForm_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.columnBindingSource)).EndInit();
            this.menuFilterTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbDragNode)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnSetValue;
        private System.Windows.Forms.Label lblColumnName;
        private System.Windows.Forms.Label lblOperator;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.ComboBox cmbOperators;
        private System.Windows.Forms.Button btnGroup;
        private System.Windows.Forms.Button btnOr;
        private System.Windows.Forms.ListBox lstColumns;
        private System.Windows.Forms.Button btnAnd;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnRemoveNode;
        private System.Windows.Forms.Button btnAddNode;
        private System.Windows.Forms.TextBox txtFilterName;
        private System.Windows.Forms.Label lblFilterName;
        private System.Windows.Forms.TreeView tvFilterTree;
        private System.Windows.Forms.ContextMenuStrip menuFilterTree;
        private System.Windows.Forms.ToolStripMenuItem menuitemAnd;
        private System.Windows.Forms.ToolStripMenuItem menuitemOr;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuitemGroup;
        private System.Windows.Forms.ToolStripMenuItem menuitemDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuitemCut;
        private System.Windows.Forms.ToolStripMenuItem menuitemCopy;
        private System.Windows.Forms.ToolStripMenuItem menuitemPaste;
        private FilterNodeValueControl filterNodeValueControl1;
        private System.Windows.Forms.ImageList imageListDrag;
        private System.Windows.Forms.ImageList imageListTreeView;
        private System.Windows.Forms.BindingSource columnBindingSource;
        private System.Windows.Forms.PictureBox pbDragNode;
        private System.Windows.Forms.Label lblNameModify;
        private System.Windows.Forms.Label lblNameAdd;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel11;
    }
}
