using ElleLix.AlarmGrid.UI.Grid;

namespace ElleLix.AlarmGrid.UI.PropertyControl
{
    partial class DistributeQuerySettingControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel currentpanel;
        private System.Windows.Forms.CheckBox chkUserDefaultAckComment;
        private ElleLix.AlarmGrid.UI.CommonControl.TextBoxControl txtAlarmQuery;
        private System.Windows.Forms.Label lblAlarmQuery;
        private ElleLix.AlarmGrid.UI.CommonControl.TextBoxControl txtDefaultAlarmComment;
        private AlarmClient m_gridControl;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel7;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DistributeQuerySettingControl));
            this.currentpanel = new System.Windows.Forms.Panel();
            this.txtAlarmQuery = new ElleLix.AlarmGrid.UI.CommonControl.TextBoxControl();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblAlarmQuery = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtDefaultAlarmComment = new ElleLix.AlarmGrid.UI.CommonControl.TextBoxControl();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.chkUserDefaultAckComment = new System.Windows.Forms.CheckBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.currentpanel.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // currentpanel
            // 
            this.currentpanel.BackColor = System.Drawing.Color.White;
            this.currentpanel.Controls.Add(this.txtAlarmQuery);
            this.currentpanel.Controls.Add(this.panel4);
            this.currentpanel.Controls.Add(this.panel3);
            this.currentpanel.Controls.Add(this.panel1);
            this.currentpanel.Controls.Add(this.panel2);
            resources.ApplyResources(this.currentpanel, "currentpanel");
            this.currentpanel.Name = "currentpanel";
            this.currentpanel.TabStop = true;
            // 
            // txtAlarmQuery
            // 
            resources.ApplyResources(this.txtAlarmQuery, "txtAlarmQuery");
            this.txtAlarmQuery.InputType = ElleLix.AlarmGrid.UI.CommonControl.TextBoxControl.Input_Type.TEXT;
            this.txtAlarmQuery.Name = "txtAlarmQuery";
            this.txtAlarmQuery.TextChanged += new System.EventHandler(this.txtAlarmQuery_TextChanged);
            this.txtAlarmQuery.Leave += new System.EventHandler(this.txtAlarmQuery_Leave);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lblAlarmQuery);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            this.panel4.TabStop = true;
            // 
            // lblAlarmQuery
            // 
            resources.ApplyResources(this.lblAlarmQuery, "lblAlarmQuery");
            this.lblAlarmQuery.Name = "lblAlarmQuery";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtDefaultAlarmComment);
            this.panel1.Controls.Add(this.panel7);
            this.panel1.Controls.Add(this.panel6);
            this.panel1.Controls.Add(this.panel5);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.TabStop = true;
            // 
            // txtDefaultAlarmComment
            // 
            resources.ApplyResources(this.txtDefaultAlarmComment, "txtDefaultAlarmComment");
            this.txtDefaultAlarmComment.InputType = ElleLix.AlarmGrid.UI.CommonControl.TextBoxControl.Input_Type.TEXT;
            this.txtDefaultAlarmComment.Name = "txtDefaultAlarmComment";
            this.txtDefaultAlarmComment.TextChanged += new System.EventHandler(this.txtDefaultAlarmComment_TextChanged);
            this.txtDefaultAlarmComment.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDefaultAlarmComment_KeyDown);
            this.txtDefaultAlarmComment.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDefaultAlarmComment_KeyPress);
            this.txtDefaultAlarmComment.ModifiedChanged += new System.EventHandler(this.txtDefaultAlarmComment_ModifiedChanged);
            // 
            // panel7
            // 
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.chkUserDefaultAckComment);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            this.panel6.TabStop = true;
            // 
            // chkUserDefaultAckComment
            // 
            resources.ApplyResources(this.chkUserDefaultAckComment, "chkUserDefaultAckComment");
            this.chkUserDefaultAckComment.Name = "chkUserDefaultAckComment";
            this.chkUserDefaultAckComment.UseVisualStyleBackColor = true;
            this.chkUserDefaultAckComment.CheckedChanged += new System.EventHandler(this.chkUserDefaultAckComment_CheckedChanged);
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.currentpanel);
            this.Name = "DistributeQuerySettingControl";
            this.VisibleChanged += new System.EventHandler(this.DistributeQuerySettingControl_VisibleChanged);
            this.currentpanel.ResumeLayout(false);
            this.currentpanel.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
