namespace ElleLix.HistClient.UI
{
    partial class aaServerListConfigurationPage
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(aaServerListConfigurationPage));
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtUNCPath = new System.Windows.Forms.TextBox();
            this.txtLGHServerName = new System.Windows.Forms.TextBox();
            this.lblUNCPath = new System.Windows.Forms.Label();
            this.lblLGHServer = new System.Windows.Forms.Label();
            this.txtVirDirectory = new System.Windows.Forms.TextBox();
            this.txtBaseURL = new System.Windows.Forms.TextBox();
            this.lblVirtualDirectory = new System.Windows.Forms.Label();
            this.lblBaseURL = new System.Windows.Forms.Label();
            this.chkUserHTTP = new System.Windows.Forms.CheckBox();
            this.btnTestConnection = new System.Windows.Forms.Button();
            this.nudQueryTimeout = new System.Windows.Forms.NumericUpDown();
            this.nudConnectionTimeout = new System.Windows.Forms.NumericUpDown();
            this.lblQuery = new System.Windows.Forms.Label();
            this.lblConnection = new System.Windows.Forms.Label();
            this.chkRememberPass = new System.Windows.Forms.CheckBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblDomain = new System.Windows.Forms.Label();
            this.cboAuthenticationMode = new System.Windows.Forms.ComboBox();
            this.lblAuthenticationMode = new System.Windows.Forms.Label();
            this.cboServerName = new System.Windows.Forms.ComboBox();
            this.lblServerName = new System.Windows.Forms.Label();
            this.radioLGH = new System.Windows.Forms.RadioButton();
            this.radioHistorian = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panHistorianSource = new System.Windows.Forms.Panel();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.m_aaDataGridHistorySources = new aaDataGridTableControl();
            ((System.ComponentModel.ISupportInitialize)(this.nudQueryTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudConnectionTimeout)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panHistorianSource.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnBrowse
            // 
            this.btnBrowse.BackColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtUNCPath
            // 
            resources.ApplyResources(this.txtUNCPath, "txtUNCPath");
            this.txtUNCPath.Name = "txtUNCPath";
            this.txtUNCPath.TextChanged += new System.EventHandler(this.txtUNCPath_TextChanged);
            // 
            // txtLGHServerName
            // 
            resources.ApplyResources(this.txtLGHServerName, "txtLGHServerName");
            this.txtLGHServerName.Name = "txtLGHServerName";
            this.txtLGHServerName.TextChanged += new System.EventHandler(this.ServerName_TextChanged);
            this.txtLGHServerName.Leave += new System.EventHandler(this.cboServerName_Leave);
            // 
            // lblUNCPath
            // 
            resources.ApplyResources(this.lblUNCPath, "lblUNCPath");
            this.lblUNCPath.Name = "lblUNCPath";
            // 
            // lblLGHServer
            // 
            resources.ApplyResources(this.lblLGHServer, "lblLGHServer");
            this.lblLGHServer.Name = "lblLGHServer";
            // 
            // txtVirDirectory
            // 
            resources.ApplyResources(this.txtVirDirectory, "txtVirDirectory");
            this.txtVirDirectory.Name = "txtVirDirectory";
            // 
            // txtBaseURL
            // 
            resources.ApplyResources(this.txtBaseURL, "txtBaseURL");
            this.txtBaseURL.Name = "txtBaseURL";
            // 
            // lblVirtualDirectory
            // 
            resources.ApplyResources(this.lblVirtualDirectory, "lblVirtualDirectory");
            this.lblVirtualDirectory.Name = "lblVirtualDirectory";
            // 
            // lblBaseURL
            // 
            resources.ApplyResources(this.lblBaseURL, "lblBaseURL");
            this.lblBaseURL.Name = "lblBaseURL";
            // 
            // chkUserHTTP
            // 
            resources.ApplyResources(this.chkUserHTTP, "chkUserHTTP");
            this.chkUserHTTP.Name = "chkUserHTTP";
            this.chkUserHTTP.UseVisualStyleBackColor = true;
            // 
            // btnTestConnection
            // 
            this.btnTestConnection.BackColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.btnTestConnection, "btnTestConnection");
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.UseVisualStyleBackColor = false;
            this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
            // 
            // nudQueryTimeout
            // 
            resources.ApplyResources(this.nudQueryTimeout, "nudQueryTimeout");
            this.nudQueryTimeout.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            this.nudQueryTimeout.Name = "nudQueryTimeout";
            this.nudQueryTimeout.Value = new decimal(new int[] { 120, 0, 0, 0 });
            // 
            // nudConnectionTimeout
            // 
            resources.ApplyResources(this.nudConnectionTimeout, "nudConnectionTimeout");
            this.nudConnectionTimeout.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            this.nudConnectionTimeout.Name = "nudConnectionTimeout";
            this.nudConnectionTimeout.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // lblQuery
            // 
            resources.ApplyResources(this.lblQuery, "lblQuery");
            this.lblQuery.Name = "lblQuery";
            // 
            // lblConnection
            // 
            resources.ApplyResources(this.lblConnection, "lblConnection");
            this.lblConnection.Name = "lblConnection";
            // 
            // chkRememberPass
            // 
            resources.ApplyResources(this.chkRememberPass, "chkRememberPass");
            this.chkRememberPass.Checked = true;
            this.chkRememberPass.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRememberPass.Name = "chkRememberPass";
            this.chkRememberPass.UseVisualStyleBackColor = true;
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // lblUserName
            // 
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.lblUserName.Name = "lblUserName";
            // 
            // lblDomain
            // 
            resources.ApplyResources(this.lblDomain, "lblDomain");
            this.lblDomain.Name = "lblDomain";
            // 
            // cboAuthenticationMode
            // 
            this.cboAuthenticationMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAuthenticationMode.FormattingEnabled = true;
            this.cboAuthenticationMode.Items.AddRange(new object[] {
            resources.GetString("cboAuthenticationMode.Items"),
            resources.GetString("cboAuthenticationMode.Items1"),
            resources.GetString("cboAuthenticationMode.Items2")});
            resources.ApplyResources(this.cboAuthenticationMode, "cboAuthenticationMode");
            this.cboAuthenticationMode.Name = "cboAuthenticationMode";
            this.cboAuthenticationMode.SelectedIndexChanged += new System.EventHandler(this.cboAuthenticationMode_SelectedIndexChanged);
            // 
            // lblAuthenticationMode
            // 
            resources.ApplyResources(this.lblAuthenticationMode, "lblAuthenticationMode");
            this.lblAuthenticationMode.Name = "lblAuthenticationMode";
            // 
            // cboServerName
            // 
            this.cboServerName.FormattingEnabled = true;
            resources.ApplyResources(this.cboServerName, "cboServerName");
            this.cboServerName.Name = "cboServerName";
            this.cboServerName.Leave += new System.EventHandler(this.cboServerName_Leave);
            this.cboServerName.DropDown += new System.EventHandler(this.cboServerName_DropDown);
            this.cboServerName.TextChanged += new System.EventHandler(this.ServerName_TextChanged);
            // 
            // lblServerName
            // 
            resources.ApplyResources(this.lblServerName, "lblServerName");
            this.lblServerName.Name = "lblServerName";
            // 
            // radioLGH
            // 
            resources.ApplyResources(this.radioLGH, "radioLGH");
            this.radioLGH.Name = "radioLGH";
            this.radioLGH.TabStop = true;
            this.radioLGH.UseVisualStyleBackColor = true;
            this.radioLGH.CheckedChanged += new System.EventHandler(this.radioServer_CheckedChanged);
            // 
            // radioHistorian
            // 
            resources.ApplyResources(this.radioHistorian, "radioHistorian");
            this.radioHistorian.Name = "radioHistorian";
            this.radioHistorian.TabStop = true;
            this.radioHistorian.UseVisualStyleBackColor = true;
            this.radioHistorian.CheckedChanged += new System.EventHandler(this.radioServer_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.tableLayoutPanel1.Controls.Add(this.panHistorianSource, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_aaDataGridHistorySources, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panHistorianSource
            // 
            this.panHistorianSource.Controls.Add(this.txtPassword);
            this.panHistorianSource.Controls.Add(this.txtUserName);
            this.panHistorianSource.Controls.Add(this.txtDomain);
            this.panHistorianSource.Controls.Add(this.txtLGHServerName);
            this.panHistorianSource.Controls.Add(this.cboAuthenticationMode);
            this.panHistorianSource.Controls.Add(this.radioHistorian);
            this.panHistorianSource.Controls.Add(this.btnBrowse);
            this.panHistorianSource.Controls.Add(this.radioLGH);
            this.panHistorianSource.Controls.Add(this.lblServerName);
            this.panHistorianSource.Controls.Add(this.txtUNCPath);
            this.panHistorianSource.Controls.Add(this.cboServerName);
            this.panHistorianSource.Controls.Add(this.lblUNCPath);
            this.panHistorianSource.Controls.Add(this.lblAuthenticationMode);
            this.panHistorianSource.Controls.Add(this.lblLGHServer);
            this.panHistorianSource.Controls.Add(this.lblDomain);
            this.panHistorianSource.Controls.Add(this.txtVirDirectory);
            this.panHistorianSource.Controls.Add(this.lblUserName);
            this.panHistorianSource.Controls.Add(this.txtBaseURL);
            this.panHistorianSource.Controls.Add(this.lblPassword);
            this.panHistorianSource.Controls.Add(this.lblVirtualDirectory);
            this.panHistorianSource.Controls.Add(this.lblBaseURL);
            this.panHistorianSource.Controls.Add(this.chkUserHTTP);
            this.panHistorianSource.Controls.Add(this.btnTestConnection);
            this.panHistorianSource.Controls.Add(this.chkRememberPass);
            this.panHistorianSource.Controls.Add(this.nudQueryTimeout);
            this.panHistorianSource.Controls.Add(this.lblConnection);
            this.panHistorianSource.Controls.Add(this.nudConnectionTimeout);
            this.panHistorianSource.Controls.Add(this.lblQuery);
            resources.ApplyResources(this.panHistorianSource, "panHistorianSource");
            this.panHistorianSource.Name = "panHistorianSource";
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
            // 
            // txtDomain
            // 
            resources.ApplyResources(this.txtDomain, "txtDomain");
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.TextChanged += new System.EventHandler(this.txtDomain_TextChanged);
            // 
            // m_aaDataGridHistorySources
            // 
            this.m_aaDataGridHistorySources.AllowZeroRows = false;
            resources.ApplyResources(this.m_aaDataGridHistorySources, "m_aaDataGridHistorySources");
            this.m_aaDataGridHistorySources.DefaultColumn = -1;
            this.m_aaDataGridHistorySources.HideMoveDown = true;
            this.m_aaDataGridHistorySources.HideMoveUp = true;
            this.m_aaDataGridHistorySources.MaximumRowCount = 1000;
            this.m_aaDataGridHistorySources.Name = "m_aaDataGridHistorySources";
            this.m_aaDataGridHistorySources.ItemAdded += new ListChangedEventHandler(this.m_aaDataGridHistorySources_ItemAdded);
            this.m_aaDataGridHistorySources.ItemDeleted += new ListChangedEventHandler(this.m_aaDataGridHistorySources_ItemDeleted);
            // 
            // aaServerListConfigurationPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "aaServerListConfigurationPage";
            this.Load += new System.EventHandler(this.aaServerListConfigurationPage_Load);
            this.Leave += new System.EventHandler(this.aaServerListConfigurationPage_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.nudQueryTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudConnectionTimeout)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panHistorianSource.ResumeLayout(false);
            this.panHistorianSource.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtUNCPath;
        private System.Windows.Forms.TextBox txtLGHServerName;
        private System.Windows.Forms.Label lblUNCPath;
        private System.Windows.Forms.Label lblLGHServer;
        private System.Windows.Forms.TextBox txtVirDirectory;
        private System.Windows.Forms.TextBox txtBaseURL;
        private System.Windows.Forms.Label lblVirtualDirectory;
        private System.Windows.Forms.Label lblBaseURL;
        private System.Windows.Forms.CheckBox chkUserHTTP;
        private System.Windows.Forms.Button btnTestConnection;
        private System.Windows.Forms.NumericUpDown nudQueryTimeout;
        private System.Windows.Forms.NumericUpDown nudConnectionTimeout;
        private System.Windows.Forms.Label lblQuery;
        private System.Windows.Forms.Label lblConnection;
        private System.Windows.Forms.CheckBox chkRememberPass;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblDomain;
        private System.Windows.Forms.ComboBox cboAuthenticationMode;
        private System.Windows.Forms.Label lblAuthenticationMode;
        private System.Windows.Forms.ComboBox cboServerName;
        private System.Windows.Forms.Label lblServerName;
        private System.Windows.Forms.RadioButton radioLGH;
        private System.Windows.Forms.RadioButton radioHistorian;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panHistorianSource;
        private aaDataGridTableControl m_aaDataGridHistorySources;
        private System.Windows.Forms.TextBox txtDomain;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUserName;
    }
}
