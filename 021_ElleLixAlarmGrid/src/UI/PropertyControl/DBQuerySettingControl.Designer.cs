namespace ElleLix.AlarmGrid.UI.PropertyControl
{
    partial class DBQuerySettingControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel historicalpanel;
        private System.Windows.Forms.Label lblAuthenticationMode;
        private System.Windows.Forms.CheckBox chkUpdatToCurrentTime;
        private System.Windows.Forms.ComboBox cmbAuthenticationMode;
        private System.Windows.Forms.Label lblServerName;
        private System.Windows.Forms.Label lblTimeRangePicker;
        private ElleLix.HistClient.UI.aaTimeRangePicker ctlTimeRangePicker;
        private System.Windows.Forms.Label lblDatabaseName;
        private System.Windows.Forms.Label label16;
        private ElleLix.AlarmGrid.UI.CommonControl.TextBoxControl txtMaxRecords;
        private System.Windows.Forms.Label lblDomain;
        private System.Windows.Forms.Label lblMaxRecords;
        private System.Windows.Forms.TextBox txtDomain;
        private System.Windows.Forms.Button btnTestConnection;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.ComboBox cmbServerName;
        private System.Windows.Forms.Label lblTestConnectionTip;
        private System.Windows.Forms.ComboBox cmbTableName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DBQuerySettingControl));
            this.historicalpanel = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbTableName = new System.Windows.Forms.ComboBox();
            this.lblTestConnectionTip = new System.Windows.Forms.Label();
            this.lblAuthenticationMode = new System.Windows.Forms.Label();
            this.chkUpdatToCurrentTime = new System.Windows.Forms.CheckBox();
            this.cmbAuthenticationMode = new System.Windows.Forms.ComboBox();
            this.lblServerName = new System.Windows.Forms.Label();
            this.lblTimeRangePicker = new System.Windows.Forms.Label();
            this.cmbServerName = new System.Windows.Forms.ComboBox();
            this.ctlTimeRangePicker = new ElleLix.HistClient.UI.aaTimeRangePicker();
            this.lblDatabaseName = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lblDomain = new System.Windows.Forms.Label();
            this.lblMaxRecords = new System.Windows.Forms.Label();
            this.btnTestConnection = new System.Windows.Forms.Button();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.txtMaxRecords = new ElleLix.AlarmGrid.UI.CommonControl.TextBoxControl();
            this.historicalpanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // historicalpanel
            // 
            this.historicalpanel.BackColor = System.Drawing.Color.White;
            this.historicalpanel.Controls.Add(this.panel3);
            this.historicalpanel.Controls.Add(this.panel2);
            this.historicalpanel.Controls.Add(this.label2);
            this.historicalpanel.Controls.Add(this.chkUpdatToCurrentTime);
            this.historicalpanel.Controls.Add(this.lblTimeRangePicker);
            this.historicalpanel.Controls.Add(this.ctlTimeRangePicker);
            this.historicalpanel.Controls.Add(this.label16);
            this.historicalpanel.Controls.Add(this.txtMaxRecords);
            this.historicalpanel.Controls.Add(this.lblMaxRecords);
            this.historicalpanel.Controls.Add(this.panel1);
            resources.ApplyResources(this.historicalpanel, "historicalpanel");
            this.historicalpanel.Name = "historicalpanel";
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.ForeColor = System.Drawing.Color.FromArgb(145, 155, 156);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.ForeColor = System.Drawing.Color.FromArgb(145, 155, 156);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmbTableName
            // 
            this.cmbTableName.FormattingEnabled = true;
            resources.ApplyResources(this.cmbTableName, "cmbTableName");
            this.cmbTableName.Name = "cmbTableName";
            this.cmbTableName.DropDown += new System.EventHandler(this.cmbTableName_DropDown);
            this.cmbTableName.TextChanged += new System.EventHandler(this.cmbTableName_TextChanged);
            // 
            // lblTestConnectionTip
            // 
            resources.ApplyResources(this.lblTestConnectionTip, "lblTestConnectionTip");
            this.lblTestConnectionTip.Name = "lblTestConnectionTip";
            // 
            // lblAuthenticationMode
            // 
            resources.ApplyResources(this.lblAuthenticationMode, "lblAuthenticationMode");
            this.lblAuthenticationMode.Name = "lblAuthenticationMode";
            // 
            // chkUpdatToCurrentTime
            // 
            resources.ApplyResources(this.chkUpdatToCurrentTime, "chkUpdatToCurrentTime");
            this.chkUpdatToCurrentTime.Checked = true;
            this.chkUpdatToCurrentTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUpdatToCurrentTime.Name = "chkUpdatToCurrentTime";
            this.chkUpdatToCurrentTime.TabStop = false;
            this.chkUpdatToCurrentTime.UseVisualStyleBackColor = true;
            this.chkUpdatToCurrentTime.CheckedChanged += new System.EventHandler(this.chkUpdatToCurrentTime_CheckedChanged);
            // 
            // cmbAuthenticationMode
            // 
            this.cmbAuthenticationMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAuthenticationMode.FormattingEnabled = true;
            this.cmbAuthenticationMode.Items.AddRange(new object[] {
            resources.GetString("cmbAuthenticationMode.Items"),
            resources.GetString("cmbAuthenticationMode.Items1"),
            resources.GetString("cmbAuthenticationMode.Items2")});
            resources.ApplyResources(this.cmbAuthenticationMode, "cmbAuthenticationMode");
            this.cmbAuthenticationMode.Name = "cmbAuthenticationMode";
            this.cmbAuthenticationMode.SelectedIndexChanged += new System.EventHandler(this.cmbAuthenticationMode_SelectedIndexChanged);
            // 
            // lblServerName
            // 
            resources.ApplyResources(this.lblServerName, "lblServerName");
            this.lblServerName.Name = "lblServerName";
            // 
            // lblTimeRangePicker
            // 
            resources.ApplyResources(this.lblTimeRangePicker, "lblTimeRangePicker");
            this.lblTimeRangePicker.Name = "lblTimeRangePicker";
            // 
            // cmbServerName
            // 
            this.cmbServerName.FormattingEnabled = true;
            resources.ApplyResources(this.cmbServerName, "cmbServerName");
            this.cmbServerName.Name = "cmbServerName";
            this.cmbServerName.DropDown += new System.EventHandler(this.cmbServerName_DropDown);
            this.cmbServerName.TextChanged += new System.EventHandler(this.cmbServerName_TextChanged);
            // 
            // ctlTimeRangePicker
            // 
            this.ctlTimeRangePicker.BackColor = System.Drawing.Color.Transparent;
            this.ctlTimeRangePicker.DurationMS = 300000L;
            resources.ApplyResources(this.ctlTimeRangePicker, "ctlTimeRangePicker");
            this.ctlTimeRangePicker.Name = "ctlTimeRangePicker";
            this.ctlTimeRangePicker.TimeDuration = (ElleLix.HistClient.UI.aaTimeRangeEnumeration)18;
            this.ctlTimeRangePicker.TrendMode = 0;
            this.ctlTimeRangePicker.UpdateToCurrentTimeState = 0;
            this.ctlTimeRangePicker.WebPanelOrientation = false;
            // 
            // lblDatabaseName
            // 
            resources.ApplyResources(this.lblDatabaseName, "lblDatabaseName");
            this.lblDatabaseName.Name = "lblDatabaseName";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // lblDomain
            // 
            resources.ApplyResources(this.lblDomain, "lblDomain");
            this.lblDomain.Name = "lblDomain";
            // 
            // lblMaxRecords
            // 
            resources.ApplyResources(this.lblMaxRecords, "lblMaxRecords");
            this.lblMaxRecords.Name = "lblMaxRecords";
            // 
            // btnTestConnection
            // 
            this.btnTestConnection.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnTestConnection, "btnTestConnection");
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.UseVisualStyleBackColor = false;
            this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
            // 
            // lblUserName
            // 
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.lblUserName.Name = "lblUserName";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblPassword);
            this.panel1.Controls.Add(this.lblUserName);
            this.panel1.Controls.Add(this.lblDomain);
            this.panel1.Controls.Add(this.lblTestConnectionTip);
            this.panel1.Controls.Add(this.btnTestConnection);
            this.panel1.Controls.Add(this.cmbTableName);
            this.panel1.Controls.Add(this.lblDatabaseName);
            this.panel1.Controls.Add(this.cmbServerName);
            this.panel1.Controls.Add(this.lblServerName);
            this.panel1.Controls.Add(this.cmbAuthenticationMode);
            this.panel1.Controls.Add(this.lblAuthenticationMode);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtPassword);
            this.panel1.Controls.Add(this.txtUserName);
            this.panel1.Controls.Add(this.txtDomain);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            this.txtPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPassword_KeyPress);
            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
            this.txtUserName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUserName_KeyPress);
            // 
            // txtDomain
            // 
            resources.ApplyResources(this.txtDomain, "txtDomain");
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.TextChanged += new System.EventHandler(this.txtDomain_TextChanged);
            this.txtDomain.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDomain_KeyPress);
            // 
            // txtMaxRecords
            // 
            this.txtMaxRecords.InputType = ElleLix.AlarmGrid.UI.CommonControl.TextBoxControl.Input_Type.INT;
            resources.ApplyResources(this.txtMaxRecords, "txtMaxRecords");
            this.txtMaxRecords.Name = "txtMaxRecords";
            this.txtMaxRecords.TextChanged += new System.EventHandler(this.txtMaxRecords_TextChanged);
            this.txtMaxRecords.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMaxRecords_KeyPress);
            // 
            // DBQuerySettingControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.historicalpanel);
            this.Name = "DBQuerySettingControl";
            this.Resize += new System.EventHandler(this.DBQuerySettingControl_Resize);
            this.historicalpanel.ResumeLayout(false);
            this.historicalpanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
