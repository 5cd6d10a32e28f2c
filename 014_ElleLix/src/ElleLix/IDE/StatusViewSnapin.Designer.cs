using System.Windows.Forms;
using melretro.GalaxyToolbox.IDEExtensions;
using melretro.GalaxyToolbox.IDEExtensions.Models;

namespace ElleLix.IDE {
    partial class StatusViewSnapin {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatusViewSnapin));
            this.spcMain = new System.Windows.Forms.SplitContainer();
            this.tsFilter = new System.Windows.Forms.ToolStrip();
            this.tslblContext = new System.Windows.Forms.ToolStripLabel();
            this.tscmbContext = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tslblIconStatus = new System.Windows.Forms.ToolStripLabel();
            this.tslblStatus = new System.Windows.Forms.ToolStripLabel();
            this.tscmbStatus = new System.Windows.Forms.ToolStripComboBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsMelretro = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslblVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslblVersionNumber = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslblWarning = new System.Windows.Forms.ToolStripStatusLabel();
            this.ilStatusIcons = new System.Windows.Forms.ImageList(this.components);
            this.statusTreeView1 = new ElleLix.IDE.StatusTreeView();
            this.spcMain.Panel1.SuspendLayout();
            this.spcMain.Panel2.SuspendLayout();
            this.spcMain.SuspendLayout();
            this.tsFilter.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // spcMain
            // 
            this.spcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.spcMain.IsSplitterFixed = true;
            this.spcMain.Location = new System.Drawing.Point(0, 0);
            this.spcMain.Name = "spcMain";
            this.spcMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spcMain.Panel1
            // 
            this.spcMain.Panel1.Controls.Add(this.tsFilter);
            // 
            // spcMain.Panel2
            // 
            this.spcMain.Panel2.Controls.Add(this.splitContainer1);
            this.spcMain.Size = new System.Drawing.Size(390, 489);
            this.spcMain.SplitterDistance = 25;
            this.spcMain.SplitterWidth = 1;
            this.spcMain.TabIndex = 0;
            // 
            // tsFilter
            // 
            this.tsFilter.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsFilter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslblContext,
            this.tscmbContext,
            this.toolStripSeparator1,
            this.tslblIconStatus,
            this.tslblStatus,
            this.tscmbStatus});
            this.tsFilter.Location = new System.Drawing.Point(0, 0);
            this.tsFilter.Name = "tsFilter";
            this.tsFilter.Size = new System.Drawing.Size(390, 25);
            this.tsFilter.TabIndex = 0;
            this.tsFilter.Text = "toolStrip1";
            // 
            // tslblContext
            // 
            this.tslblContext.Name = "tslblContext";
            this.tslblContext.Size = new System.Drawing.Size(50, 22);
            this.tslblContext.Text = "Context:";
            // 
            // tscmbContext
            // 
            this.tscmbContext.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscmbContext.Name = "tscmbContext";
            this.tscmbContext.Size = new System.Drawing.Size(100, 25);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tslblIconStatus
            // 
            this.tslblIconStatus.AutoSize = false;
            this.tslblIconStatus.Name = "tslblIconStatus";
            this.tslblIconStatus.Size = new System.Drawing.Size(22, 22);
            // 
            // tslblStatus
            // 
            this.tslblStatus.Name = "tslblStatus";
            this.tslblStatus.Size = new System.Drawing.Size(42, 22);
            this.tslblStatus.Text = "Status:";
            // 
            // tscmbStatus
            // 
            this.tscmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscmbStatus.Name = "tscmbStatus";
            this.tscmbStatus.Size = new System.Drawing.Size(121, 25);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.statusTreeView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.statusStrip1);
            this.splitContainer1.Size = new System.Drawing.Size(390, 463);
            this.splitContainer1.SplitterDistance = 437;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 1;
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMelretro,
            this.tslblVersion,
            this.tslblVersionNumber,
            this.tslblWarning});
            this.statusStrip1.Location = new System.Drawing.Point(0, 3);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.ShowItemToolTips = true;
            this.statusStrip1.Size = new System.Drawing.Size(390, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsMelretro
            // 
            this.tsMelretro.AutoSize = false;
            this.tsMelretro.BackColor = System.Drawing.Color.Transparent;
            this.tsMelretro.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsMelretro.Image = global::melretro.GalaxyToolbox.IDEExtensions.melretro_GalaxyToolbox_IDEExtensions.melretro_16x16;
            this.tsMelretro.Name = "tsMelretro";
            this.tsMelretro.Size = new System.Drawing.Size(17, 17);
            this.tsMelretro.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical90;
            // 
            // tslblVersion
            // 
            this.tslblVersion.BackColor = System.Drawing.Color.Transparent;
            this.tslblVersion.Name = "tslblVersion";
            this.tslblVersion.Size = new System.Drawing.Size(46, 17);
            this.tslblVersion.Text = "Version:";
            // 
            // tslblVersionNumber
            // 
            this.tslblVersionNumber.BackColor = System.Drawing.Color.Transparent;
            this.tslblVersionNumber.Name = "tslblVersionNumber";
            this.tslblVersionNumber.Size = new System.Drawing.Size(23, 17);
            this.tslblVersionNumber.Text = "0.0";
            // 
            // tslblWarning
            // 
            this.tslblWarning.BackColor = System.Drawing.Color.Red;
            this.tslblWarning.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tslblWarning.ForeColor = System.Drawing.Color.White;
            this.tslblWarning.Image = global::melretro.GalaxyToolbox.IDEExtensions.melretro_GalaxyToolbox_IDEExtensions.unlock_28x28;
            this.tslblWarning.Name = "tslblWarning";
            this.tslblWarning.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tslblWarning.Size = new System.Drawing.Size(291, 17);
            this.tslblWarning.Text = "Warning : Test version do NOT use in production";
            this.tslblWarning.Click += new System.EventHandler(this.tslblWarning_Click);
            this.tslblWarning.MouseLeave += new System.EventHandler(this.tslblWarning_MouseLeave);
            this.tslblWarning.MouseEnter += new System.EventHandler(this.tslblWarning_MouseEnter);
            // 
            // ilStatusIcons
            // 
            this.ilStatusIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilStatusIcons.ImageStream")));
            this.ilStatusIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.ilStatusIcons.Images.SetKeyName(0, "Object_Undeployed.png");
            this.ilStatusIcons.Images.SetKeyName(1, "Object_PendingChanges.png");
            this.ilStatusIcons.Images.SetKeyName(2, "Ojbect_CheckedOut.png");
            this.ilStatusIcons.Images.SetKeyName(3, "Object_Warning.png");
            this.ilStatusIcons.Images.SetKeyName(4, "Ojbect_Error.png");
            this.ilStatusIcons.Images.SetKeyName(5, "Symbol_CheckedOut.png");
            this.ilStatusIcons.Images.SetKeyName(6, "Symbol_Warning.png");
            this.ilStatusIcons.Images.SetKeyName(7, "Symbol_Error.png");
            // 
            // statusTreeView1
            // 
            this.statusTreeView1.AllowDrop = true;
            this.statusTreeView1.AllowMultiSelect = true;
            this.statusTreeView1.AutoScrollBars = true;
            this.statusTreeView1.BackColor = System.Drawing.SystemColors.Window;
            this.statusTreeView1.BackgroundEdgeColor = System.Drawing.SystemColors.Control;
            this.statusTreeView1.BaseLevel = -1;
            this.statusTreeView1.CheckStateIndicatorColor = System.Drawing.Color.Red;
            this.statusTreeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusTreeView1.DrawSelectionRectangle = true;
            this.statusTreeView1.DropTargetBackColor = System.Drawing.SystemColors.Highlight;
            this.statusTreeView1.DropTargetForeColor = System.Drawing.SystemColors.HighlightText;
            this.statusTreeView1.Editable = true;
            this.statusTreeView1.EnableHorizontalScrollBar = false;
            this.statusTreeView1.EnableVerticalScrollBar = false;
            this.statusTreeView1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.statusTreeView1.FontShadowColor = System.Drawing.SystemColors.GrayText;
            this.statusTreeView1.GalaxyContext = melretro.GalaxyToolbox.IDEExtensions.GalaxyContext.Automation;
            this.statusTreeView1.HighlightBackColor = System.Drawing.SystemColors.Highlight;
            this.statusTreeView1.HighlightForeColor = System.Drawing.SystemColors.HighlightText;
            this.statusTreeView1.HorizontalLead = 19;
            this.statusTreeView1.HorizontalSpacer = 9;
            this.statusTreeView1.ImageBottomEdge = ((short)(0));
            this.statusTreeView1.ImageLeftEdge = ((short)(1));
            this.statusTreeView1.ImageRightEdge = ((short)(1));
            this.statusTreeView1.ImageTopEdge = ((short)(0));
            this.statusTreeView1.LeadingCount = 0;
            this.statusTreeView1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(119)))));
            this.statusTreeView1.Location = new System.Drawing.Point(0, 0);
            this.statusTreeView1.MaxHorizontalPix = 0;
            this.statusTreeView1.Name = "statusTreeView1";
            this.statusTreeView1.NodeAutoExpandInterval = 1000;
            this.statusTreeView1.NodeHeight = 4;
            this.statusTreeView1.Nodes = ((System.Collections.ArrayList)(resources.GetObject("statusTreeView1.Nodes")));
            this.statusTreeView1.NodeWidth = 5;
            this.statusTreeView1.SelectedNodeIndex = -1;
            this.statusTreeView1.SelectionBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.statusTreeView1.SelectionFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.statusTreeView1.ShadowXOffset = ((short)(1));
            this.statusTreeView1.ShadowYOffset = ((short)(1));
            this.statusTreeView1.ShowBackgroundGradient = false;
            this.statusTreeView1.ShowCheckedStates = true;
            this.statusTreeView1.ShowDepth = false;
            this.statusTreeView1.ShowDragOverEffects = true;
            this.statusTreeView1.ShowGridLines = false;
            this.statusTreeView1.ShowImages = true;
            this.statusTreeView1.ShowLines = true;
            this.statusTreeView1.ShowTextShadow = false;
            this.statusTreeView1.Size = new System.Drawing.Size(390, 437);
            this.statusTreeView1.SmoothenFont = false;
            this.statusTreeView1.StatusType = StatusType.UnDeployed;
            this.statusTreeView1.TabIndex = 0;
            this.statusTreeView1.TrailingCount = 0;
            this.statusTreeView1.VerticalLead = 12;
            // 
            // StatusViewSnapin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.spcMain);
            this.Name = "StatusViewSnapin";
            this.Size = new System.Drawing.Size(390, 489);
            this.spcMain.Panel1.ResumeLayout(false);
            this.spcMain.Panel1.PerformLayout();
            this.spcMain.Panel2.ResumeLayout(false);
            this.spcMain.ResumeLayout(false);
            this.tsFilter.ResumeLayout(false);
            this.tsFilter.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private SplitContainer spcMain;
        private ToolStrip tsFilter;
        private ToolStripLabel tslblContext;
        private ToolStripComboBox tscmbContext;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel tslblIconStatus;
        private ToolStripLabel tslblStatus;
        private ToolStripComboBox tscmbStatus;
        private ImageList ilStatusIcons;
        private StatusTreeView statusTreeView1;
        private SplitContainer splitContainer1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tslblVersion;
        private ToolStripStatusLabel tslblVersionNumber;
        private ToolStripStatusLabel tslblWarning;
        private ToolStripStatusLabel tsMelretro;





    }
}
