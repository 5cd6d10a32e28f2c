namespace ElleLix.HistClient.UI.CommonControls
{
	partial class ServerListConfig
	{
		private global::System.Windows.Forms.RadioButton radioHistorian;
		private global::System.Windows.Forms.RadioButton radioLGH;
		private global::System.Windows.Forms.Label lblServerName;
		private global::System.Windows.Forms.ComboBox cboServerName;
		private global::System.Windows.Forms.ListBox lstServers;
		private global::System.Windows.Forms.Label lblAuthenticationMode;
		private global::System.Windows.Forms.ComboBox cboAuthenticationMode;
		private global::System.Windows.Forms.Label lblDomain;
		private global::System.Windows.Forms.Label lblUserName;
		private global::System.Windows.Forms.Label lblPassword;
		private global::System.Windows.Forms.TextBox txtDomain;
		private global::System.Windows.Forms.TextBox txtUserName;
		private global::System.Windows.Forms.TextBox txtPassword;
		private global::System.Windows.Forms.CheckBox chkRememberPass;
		private global::System.Windows.Forms.Label lblTimeOutInSec;
		private global::System.Windows.Forms.Label lblConnection;
		private global::System.Windows.Forms.Label lblQuery;
		private global::System.Windows.Forms.NumericUpDown nudConnectionTimeout;
		private global::System.Windows.Forms.NumericUpDown nudQueryTimeout;
		private global::System.Windows.Forms.Button btnTestConnection;
		private global::System.Windows.Forms.CheckBox chkUserHTTP;
		private global::System.Windows.Forms.Label lblBaseURL;
		private global::System.Windows.Forms.Label lblVirtualDirectory;
		private global::System.Windows.Forms.TextBox txtBaseURL;
		private global::System.Windows.Forms.TextBox txtVirDirectory;
		private global::System.Windows.Forms.Label lblLGHServer;
		private global::System.Windows.Forms.Label lblUNCPath;
		private global::System.Windows.Forms.TextBox txtLGHServerName;
		private global::System.Windows.Forms.TextBox txtUNCPath;
		private global::System.Windows.Forms.Button btnBrowse;
		private global::System.Windows.Forms.Button btnLogOff;
		private global::System.Windows.Forms.Button btnRemove;
		private global::System.Windows.Forms.Button btnClose;
		private global::System.Windows.Forms.Button btnAdd;
		private global::System.Windows.Forms.Label lblServerList;
		private global::System.Windows.Forms.Button btnLogOn;
		private global::System.Windows.Forms.Button btnUpdate;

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
		/// Required method for Designer support - do not modify the contents
		/// of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerListConfig));
			this.radioHistorian = new System.Windows.Forms.RadioButton();
			this.radioLGH = new System.Windows.Forms.RadioButton();
			this.lblServerName = new System.Windows.Forms.Label();
			this.cboServerName = new System.Windows.Forms.ComboBox();
			this.lstServers = new System.Windows.Forms.ListBox();
			this.lblAuthenticationMode = new System.Windows.Forms.Label();
			this.cboAuthenticationMode = new System.Windows.Forms.ComboBox();
			this.lblDomain = new System.Windows.Forms.Label();
			this.lblUserName = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtDomain = new System.Windows.Forms.TextBox();
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.chkRememberPass = new System.Windows.Forms.CheckBox();
			this.lblTimeOutInSec = new System.Windows.Forms.Label();
			this.lblConnection = new System.Windows.Forms.Label();
			this.lblQuery = new System.Windows.Forms.Label();
			this.nudConnectionTimeout = new System.Windows.Forms.NumericUpDown();
			this.nudQueryTimeout = new System.Windows.Forms.NumericUpDown();
			this.btnTestConnection = new System.Windows.Forms.Button();
			this.chkUserHTTP = new System.Windows.Forms.CheckBox();
			this.lblBaseURL = new System.Windows.Forms.Label();
			this.lblVirtualDirectory = new System.Windows.Forms.Label();
			this.txtBaseURL = new System.Windows.Forms.TextBox();
			this.txtVirDirectory = new System.Windows.Forms.TextBox();
			this.lblLGHServer = new System.Windows.Forms.Label();
			this.lblUNCPath = new System.Windows.Forms.Label();
			this.txtLGHServerName = new System.Windows.Forms.TextBox();
			this.txtUNCPath = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.btnLogOff = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.lblServerList = new System.Windows.Forms.Label();
			this.btnLogOn = new System.Windows.Forms.Button();
			this.btnUpdate = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.nudConnectionTimeout)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudQueryTimeout)).BeginInit();
			this.SuspendLayout();
			// 
			// radioHistorian
			// 
			resources.ApplyResources(this.radioHistorian, "radioHistorian");
			this.radioHistorian.Name = "radioHistorian";
			this.radioHistorian.TabStop = true;
			this.radioHistorian.UseVisualStyleBackColor = true;
			this.radioHistorian.CheckedChanged += new System.EventHandler(this.radioServer_CheckedChanged);
			// 
			// radioLGH
			// 
			resources.ApplyResources(this.radioLGH, "radioLGH");
			this.radioLGH.Name = "radioLGH";
			this.radioLGH.TabStop = true;
			this.radioLGH.UseVisualStyleBackColor = true;
			this.radioLGH.CheckedChanged += new System.EventHandler(this.radioServer_CheckedChanged);
			// 
			// lblServerName
			// 
			resources.ApplyResources(this.lblServerName, "lblServerName");
			this.lblServerName.Name = "lblServerName";
			// 
			// cboServerName
			// 
			this.cboServerName.FormattingEnabled = true;
			resources.ApplyResources(this.cboServerName, "cboServerName");
			this.cboServerName.Name = "cboServerName";
			this.cboServerName.DropDown += new System.EventHandler(this.cboServerName_DropDown);
			this.cboServerName.TextChanged += new System.EventHandler(this.cboServerName_TextChanged);
			// 
			// lstServers
			// 
			this.lstServers.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			resources.ApplyResources(this.lstServers, "lstServers");
			this.lstServers.Name = "lstServers";
			this.lstServers.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstServers_DrawItem);
			this.lstServers.SelectedIndexChanged += new System.EventHandler(this.lstServers_SelectedIndexChanged);
			// 
			// lblAuthenticationMode
			// 
			resources.ApplyResources(this.lblAuthenticationMode, "lblAuthenticationMode");
			this.lblAuthenticationMode.Name = "lblAuthenticationMode";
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
			// lblDomain
			// 
			resources.ApplyResources(this.lblDomain, "lblDomain");
			this.lblDomain.Name = "lblDomain";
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
			// txtDomain
			// 
			resources.ApplyResources(this.txtDomain, "txtDomain");
			this.txtDomain.Name = "txtDomain";
			// 
			// txtUserName
			// 
			resources.ApplyResources(this.txtUserName, "txtUserName");
			this.txtUserName.Name = "txtUserName";
			// 
			// txtPassword
			// 
			resources.ApplyResources(this.txtPassword, "txtPassword");
			this.txtPassword.Name = "txtPassword";
			// 
			// chkRememberPass
			// 
			resources.ApplyResources(this.chkRememberPass, "chkRememberPass");
			this.chkRememberPass.Checked = true;
			this.chkRememberPass.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkRememberPass.Name = "chkRememberPass";
			this.chkRememberPass.UseVisualStyleBackColor = true;
			// 
			// lblTimeOutInSec
			// 
			resources.ApplyResources(this.lblTimeOutInSec, "lblTimeOutInSec");
			this.lblTimeOutInSec.Name = "lblTimeOutInSec";
			// 
			// lblConnection
			// 
			resources.ApplyResources(this.lblConnection, "lblConnection");
			this.lblConnection.Name = "lblConnection";
			// 
			// lblQuery
			// 
			resources.ApplyResources(this.lblQuery, "lblQuery");
			this.lblQuery.Name = "lblQuery";
			// 
			// nudConnectionTimeout
			// 
			resources.ApplyResources(this.nudConnectionTimeout, "nudConnectionTimeout");
			this.nudConnectionTimeout.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
			this.nudConnectionTimeout.Name = "nudConnectionTimeout";
			this.nudConnectionTimeout.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			// 
			// nudQueryTimeout
			// 
			resources.ApplyResources(this.nudQueryTimeout, "nudQueryTimeout");
			this.nudQueryTimeout.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
			this.nudQueryTimeout.Name = "nudQueryTimeout";
			this.nudQueryTimeout.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
			// 
			// btnTestConnection
			// 
			resources.ApplyResources(this.btnTestConnection, "btnTestConnection");
			this.btnTestConnection.Name = "btnTestConnection";
			this.btnTestConnection.UseVisualStyleBackColor = true;
			this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
			// 
			// chkUserHTTP
			// 
			resources.ApplyResources(this.chkUserHTTP, "chkUserHTTP");
			this.chkUserHTTP.Name = "chkUserHTTP";
			this.chkUserHTTP.UseVisualStyleBackColor = true;
			// 
			// lblBaseURL
			// 
			resources.ApplyResources(this.lblBaseURL, "lblBaseURL");
			this.lblBaseURL.Name = "lblBaseURL";
			// 
			// lblVirtualDirectory
			// 
			resources.ApplyResources(this.lblVirtualDirectory, "lblVirtualDirectory");
			this.lblVirtualDirectory.Name = "lblVirtualDirectory";
			// 
			// txtBaseURL
			// 
			resources.ApplyResources(this.txtBaseURL, "txtBaseURL");
			this.txtBaseURL.Name = "txtBaseURL";
			// 
			// txtVirDirectory
			// 
			resources.ApplyResources(this.txtVirDirectory, "txtVirDirectory");
			this.txtVirDirectory.Name = "txtVirDirectory";
			// 
			// lblLGHServer
			// 
			resources.ApplyResources(this.lblLGHServer, "lblLGHServer");
			this.lblLGHServer.Name = "lblLGHServer";
			// 
			// lblUNCPath
			// 
			resources.ApplyResources(this.lblUNCPath, "lblUNCPath");
			this.lblUNCPath.Name = "lblUNCPath";
			// 
			// txtLGHServerName
			// 
			resources.ApplyResources(this.txtLGHServerName, "txtLGHServerName");
			this.txtLGHServerName.Name = "txtLGHServerName";
			this.txtLGHServerName.TextChanged += new System.EventHandler(this.cboServerName_TextChanged);
			// 
			// txtUNCPath
			// 
			resources.ApplyResources(this.txtUNCPath, "txtUNCPath");
			this.txtUNCPath.Name = "txtUNCPath";
			// 
			// btnBrowse
			// 
			resources.ApplyResources(this.btnBrowse, "btnBrowse");
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// btnLogOff
			// 
			resources.ApplyResources(this.btnLogOff, "btnLogOff");
			this.btnLogOff.Name = "btnLogOff";
			this.btnLogOff.UseVisualStyleBackColor = true;
			this.btnLogOff.Click += new System.EventHandler(this.btnLogOff_Click);
			// 
			// btnRemove
			// 
			resources.ApplyResources(this.btnRemove, "btnRemove");
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.Name = "btnClose";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// lblServerList
			// 
			resources.ApplyResources(this.lblServerList, "lblServerList");
			this.lblServerList.Name = "lblServerList";
			// 
			// btnLogOn
			// 
			resources.ApplyResources(this.btnLogOn, "btnLogOn");
			this.btnLogOn.Name = "btnLogOn";
			this.btnLogOn.UseVisualStyleBackColor = true;
			this.btnLogOn.Click += new System.EventHandler(this.btnLogIn_Click);
			// 
			// btnUpdate
			// 
			resources.ApplyResources(this.btnUpdate, "btnUpdate");
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.UseVisualStyleBackColor = true;
			this.btnUpdate.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// ServerListConfig
			// 
			this.AcceptButton = this.btnClose;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.btnLogOn);
			this.Controls.Add(this.lblServerList);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnLogOff);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.txtUNCPath);
			this.Controls.Add(this.txtLGHServerName);
			this.Controls.Add(this.lblUNCPath);
			this.Controls.Add(this.lblLGHServer);
			this.Controls.Add(this.txtVirDirectory);
			this.Controls.Add(this.txtBaseURL);
			this.Controls.Add(this.lblVirtualDirectory);
			this.Controls.Add(this.lblBaseURL);
			this.Controls.Add(this.chkUserHTTP);
			this.Controls.Add(this.btnTestConnection);
			this.Controls.Add(this.nudQueryTimeout);
			this.Controls.Add(this.nudConnectionTimeout);
			this.Controls.Add(this.lblQuery);
			this.Controls.Add(this.lblConnection);
			this.Controls.Add(this.lblTimeOutInSec);
			this.Controls.Add(this.chkRememberPass);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.txtUserName);
			this.Controls.Add(this.txtDomain);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.lblUserName);
			this.Controls.Add(this.lblDomain);
			this.Controls.Add(this.cboAuthenticationMode);
			this.Controls.Add(this.lblAuthenticationMode);
			this.Controls.Add(this.lstServers);
			this.Controls.Add(this.cboServerName);
			this.Controls.Add(this.lblServerName);
			this.Controls.Add(this.radioLGH);
			this.Controls.Add(this.radioHistorian);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ServerListConfig";
			this.Load += new System.EventHandler(this.ServerListConfig_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ServerListConfig_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.nudConnectionTimeout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudQueryTimeout)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
