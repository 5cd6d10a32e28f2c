namespace ElleLix.AlarmGrid.UI.PopupWindow
{
    partial class AckSignedCommentForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AckSignedCommentForm));
            this.lblComment = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.lblDomain = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtbComment = new System.Windows.Forms.TextBox();
            this.txtbUser = new System.Windows.Forms.TextBox();
            this.txtbDomain = new System.Windows.Forms.TextBox();
            this.txtbPassword = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.combUserList = new System.Windows.Forms.ComboBox();
            this.btnUsePassword = new System.Windows.Forms.Button();
            this.btnUseSmartCard = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblComment
            // 
            resources.ApplyResources(this.lblComment, "lblComment");
            this.lblComment.Name = "lblComment";
            // 
            // lblUser
            // 
            resources.ApplyResources(this.lblUser, "lblUser");
            this.lblUser.Name = "lblUser";
            // 
            // lblDomain
            // 
            resources.ApplyResources(this.lblDomain, "lblDomain");
            this.lblDomain.Name = "lblDomain";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // txtbComment
            // 
            resources.ApplyResources(this.txtbComment, "txtbComment");
            this.txtbComment.Name = "txtbComment";
            // 
            // txtbUser
            // 
            resources.ApplyResources(this.txtbUser, "txtbUser");
            this.txtbUser.Name = "txtbUser";
            this.txtbUser.TextChanged += new System.EventHandler(this.txtbUser_TextChanged);
            // 
            // txtbDomain
            // 
            resources.ApplyResources(this.txtbDomain, "txtbDomain");
            this.txtbDomain.Name = "txtbDomain";
            // 
            // txtbPassword
            // 
            resources.ApplyResources(this.txtbPassword, "txtbPassword");
            this.txtbPassword.Name = "txtbPassword";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // combUserList
            // 
            this.combUserList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combUserList.FormattingEnabled = true;
            resources.ApplyResources(this.combUserList, "combUserList");
            this.combUserList.Name = "combUserList";
            this.combUserList.SelectedIndexChanged += new System.EventHandler(this.combUserList_SelectedIndexChanged);
            // 
            // btnUsePassword
            // 
            this.btnUsePassword.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnUsePassword, "btnUsePassword");
            this.btnUsePassword.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUsePassword.Image = global::ElleLix.AlarmGrid.Properties.Resources.Generic_Person_Logon_Disabled;
            this.btnUsePassword.Name = "btnUsePassword";
            this.btnUsePassword.UseVisualStyleBackColor = false;
            this.btnUsePassword.Click += new System.EventHandler(this.btnUsePassword_Click);
            // 
            // btnUseSmartCard
            // 
            resources.ApplyResources(this.btnUseSmartCard, "btnUseSmartCard");
            this.btnUseSmartCard.Image = global::ElleLix.AlarmGrid.Properties.Resources.smartcard_disabled;
            this.btnUseSmartCard.Name = "btnUseSmartCard";
            this.btnUseSmartCard.UseVisualStyleBackColor = true;
            this.btnUseSmartCard.Click += new System.EventHandler(this.btnUseSmartCard_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnUseSmartCard);
            this.groupBox1.Controls.Add(this.btnUsePassword);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // AckSignedCommentForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.combUserList);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtbPassword);
            this.Controls.Add(this.txtbDomain);
            this.Controls.Add(this.txtbUser);
            this.Controls.Add(this.txtbComment);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.lblDomain);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.lblComment);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AckSignedCommentForm";
            this.ShowIcon = false;
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.AckSignedCommentForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AckSignedCommentForm_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Label lblDomain;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtbComment;
        private System.Windows.Forms.TextBox txtbUser;
        private System.Windows.Forms.TextBox txtbDomain;
        private System.Windows.Forms.TextBox txtbPassword;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox combUserList;
        private System.Windows.Forms.Button btnUsePassword;
        private System.Windows.Forms.Button btnUseSmartCard;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
    }
}
