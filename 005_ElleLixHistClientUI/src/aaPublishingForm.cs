/*
 * A Windows Forms dialog that stores a report file as a row in the report table of a logged-on
 * server. Setting Servers lists the logged-on servers and selects the first, which loads the
 * report sites of the expected version; choosing a site or a publication type then reloads the
 * folder list for that site and type. When a server has no such site, the unavailable panel
 * replaces the selection panel and OK is disabled. OK calls Publish, which asks before replacing a
 * same-named report, sends one transaction that deletes, inserts and writes the file as Base64
 * text, then shows a completion dialog.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;

using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;
using ElleLix.Diagnostics;

namespace ElleLix.HistClient.UI
{
	/// <summary>
	/// A form capable of publishing a report file to a reporting site. The report file is stored
	/// in the report table of the selected server, in the chosen folder and with the chosen publication type.
	/// </summary>
	public class aaPublishingForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>

		private IServersInterface		m_servers = null;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ComboBox cboServers;
		private System.Windows.Forms.ComboBox cboReportsSites;
		private System.Windows.Forms.Panel panelSelection;
		private System.Windows.Forms.Panel panelUnavailable;
		private System.Windows.Forms.TextBox txtUnavailable;
		private System.Windows.Forms.Label lblReportName;
		private System.Windows.Forms.Label lblServer;
		private System.Windows.Forms.TextBox txtReportName;
		private System.Windows.Forms.GroupBox grpPublicationType;
		private System.Windows.Forms.RadioButton rbStatic;
		private System.Windows.Forms.RadioButton rbOnDemand;
		private System.Windows.Forms.RadioButton rbScheduled;
		private System.Windows.Forms.Label lblFolder;
		private System.Windows.Forms.CheckBox chkRunNow;
		private System.Windows.Forms.Label lblSchedules;
		private System.Windows.Forms.Label lblReportGroup;
		// move these labels on top of each other depending on radiobutton choice
		protected System.Windows.Forms.Button btnCancel;
		protected System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblReportsSite;
		private System.Windows.Forms.ComboBox cboFolders;
		private string					m_fileName = null;
		/// <summary>
		/// Cast to int and written to the ApplicationType column by Publish.
		/// </summary>
		private aaPublishingApplicationType m_applicationType;

		/// <summary>Default constructor for Designer Support</summary>
		public aaPublishingForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Stacks the three type labels on one spot; SetReportType makes only the label for the
			// checked type visible, so they never overlap on screen.
			this.lblSchedules.Location = this.lblReportGroup.Location = this.lblFolder.Location;
			// The two panels share one position and cboServers_SelectedIndexChanged shows exactly
			// one of them.
			panelUnavailable.Location = panelSelection.Location;
			panelUnavailable.Visible = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(aaPublishingForm));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblReportName = new System.Windows.Forms.Label();
			this.lblReportsSite = new System.Windows.Forms.Label();
			this.lblServer = new System.Windows.Forms.Label();
			this.cboServers = new System.Windows.Forms.ComboBox();
			this.cboReportsSites = new System.Windows.Forms.ComboBox();
			this.txtReportName = new System.Windows.Forms.TextBox();
			this.grpPublicationType = new System.Windows.Forms.GroupBox();
			this.rbScheduled = new System.Windows.Forms.RadioButton();
			this.rbStatic = new System.Windows.Forms.RadioButton();
			this.rbOnDemand = new System.Windows.Forms.RadioButton();
			this.cboFolders = new System.Windows.Forms.ComboBox();
			this.lblFolder = new System.Windows.Forms.Label();
			this.chkRunNow = new System.Windows.Forms.CheckBox();
			this.lblSchedules = new System.Windows.Forms.Label();
			this.lblReportGroup = new System.Windows.Forms.Label();
			this.panelSelection = new System.Windows.Forms.Panel();
			this.panelUnavailable = new System.Windows.Forms.Panel();
			this.txtUnavailable = new System.Windows.Forms.TextBox();
			this.grpPublicationType.SuspendLayout();
			this.panelSelection.SuspendLayout();
			this.panelUnavailable.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleDescription = resources.GetString("btnCancel.AccessibleDescription");
			this.btnCancel.AccessibleName = resources.GetString("btnCancel.AccessibleName");
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnCancel.Anchor")));
			this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnCancel.Dock")));
			this.btnCancel.Enabled = ((bool)(resources.GetObject("btnCancel.Enabled")));
			this.btnCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnCancel.FlatStyle")));
			this.btnCancel.Font = ((System.Drawing.Font)(resources.GetObject("btnCancel.Font")));
			this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
			this.btnCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.ImageAlign")));
			this.btnCancel.ImageIndex = ((int)(resources.GetObject("btnCancel.ImageIndex")));
			this.btnCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnCancel.ImeMode")));
			this.btnCancel.Location = ((System.Drawing.Point)(resources.GetObject("btnCancel.Location")));
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnCancel.RightToLeft")));
			this.btnCancel.Size = ((System.Drawing.Size)(resources.GetObject("btnCancel.Size")));
			this.btnCancel.TabIndex = ((int)(resources.GetObject("btnCancel.TabIndex")));
			this.btnCancel.Text = resources.GetString("btnCancel.Text");
			this.btnCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.TextAlign")));
			this.btnCancel.Visible = ((bool)(resources.GetObject("btnCancel.Visible")));
			// 
			// btnOK
			// 
			this.btnOK.AccessibleDescription = resources.GetString("btnOK.AccessibleDescription");
			this.btnOK.AccessibleName = resources.GetString("btnOK.AccessibleName");
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnOK.Anchor")));
			this.btnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BackgroundImage")));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnOK.Dock")));
			this.btnOK.Enabled = ((bool)(resources.GetObject("btnOK.Enabled")));
			this.btnOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnOK.FlatStyle")));
			this.btnOK.Font = ((System.Drawing.Font)(resources.GetObject("btnOK.Font")));
			this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
			this.btnOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOK.ImageAlign")));
			this.btnOK.ImageIndex = ((int)(resources.GetObject("btnOK.ImageIndex")));
			this.btnOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnOK.ImeMode")));
			this.btnOK.Location = ((System.Drawing.Point)(resources.GetObject("btnOK.Location")));
			this.btnOK.Name = "btnOK";
			this.btnOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnOK.RightToLeft")));
			this.btnOK.Size = ((System.Drawing.Size)(resources.GetObject("btnOK.Size")));
			this.btnOK.TabIndex = ((int)(resources.GetObject("btnOK.TabIndex")));
			this.btnOK.Text = resources.GetString("btnOK.Text");
			this.btnOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOK.TextAlign")));
			this.btnOK.Visible = ((bool)(resources.GetObject("btnOK.Visible")));
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lblReportName
			// 
			this.lblReportName.AccessibleDescription = resources.GetString("lblReportName.AccessibleDescription");
			this.lblReportName.AccessibleName = resources.GetString("lblReportName.AccessibleName");
			this.lblReportName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblReportName.Anchor")));
			this.lblReportName.AutoSize = ((bool)(resources.GetObject("lblReportName.AutoSize")));
			this.lblReportName.BackColor = System.Drawing.SystemColors.Control;
			this.lblReportName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblReportName.Dock")));
			this.lblReportName.Enabled = ((bool)(resources.GetObject("lblReportName.Enabled")));
			this.lblReportName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblReportName.Font = ((System.Drawing.Font)(resources.GetObject("lblReportName.Font")));
			this.lblReportName.Image = ((System.Drawing.Image)(resources.GetObject("lblReportName.Image")));
			this.lblReportName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblReportName.ImageAlign")));
			this.lblReportName.ImageIndex = ((int)(resources.GetObject("lblReportName.ImageIndex")));
			this.lblReportName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblReportName.ImeMode")));
			this.lblReportName.Location = ((System.Drawing.Point)(resources.GetObject("lblReportName.Location")));
			this.lblReportName.Name = "lblReportName";
			this.lblReportName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblReportName.RightToLeft")));
			this.lblReportName.Size = ((System.Drawing.Size)(resources.GetObject("lblReportName.Size")));
			this.lblReportName.TabIndex = ((int)(resources.GetObject("lblReportName.TabIndex")));
			this.lblReportName.Text = resources.GetString("lblReportName.Text");
			this.lblReportName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblReportName.TextAlign")));
			this.lblReportName.Visible = ((bool)(resources.GetObject("lblReportName.Visible")));
			// 
			// lblReportsSite
			// 
			this.lblReportsSite.AccessibleDescription = resources.GetString("lblReportsSite.AccessibleDescription");
			this.lblReportsSite.AccessibleName = resources.GetString("lblReportsSite.AccessibleName");
			this.lblReportsSite.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblReportsSite.Anchor")));
			this.lblReportsSite.AutoSize = ((bool)(resources.GetObject("lblReportsSite.AutoSize")));
			this.lblReportsSite.BackColor = System.Drawing.SystemColors.Control;
			this.lblReportsSite.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblReportsSite.Dock")));
			this.lblReportsSite.Enabled = ((bool)(resources.GetObject("lblReportsSite.Enabled")));
			this.lblReportsSite.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblReportsSite.Font = ((System.Drawing.Font)(resources.GetObject("lblReportsSite.Font")));
			this.lblReportsSite.Image = ((System.Drawing.Image)(resources.GetObject("lblReportsSite.Image")));
			this.lblReportsSite.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblReportsSite.ImageAlign")));
			this.lblReportsSite.ImageIndex = ((int)(resources.GetObject("lblReportsSite.ImageIndex")));
			this.lblReportsSite.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblReportsSite.ImeMode")));
			this.lblReportsSite.Location = ((System.Drawing.Point)(resources.GetObject("lblReportsSite.Location")));
			this.lblReportsSite.Name = "lblReportsSite";
			this.lblReportsSite.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblReportsSite.RightToLeft")));
			this.lblReportsSite.Size = ((System.Drawing.Size)(resources.GetObject("lblReportsSite.Size")));
			this.lblReportsSite.TabIndex = ((int)(resources.GetObject("lblReportsSite.TabIndex")));
			this.lblReportsSite.Text = resources.GetString("lblReportsSite.Text");
			this.lblReportsSite.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblReportsSite.TextAlign")));
			this.lblReportsSite.Visible = ((bool)(resources.GetObject("lblReportsSite.Visible")));
			// 
			// lblServer
			// 
			this.lblServer.AccessibleDescription = resources.GetString("lblServer.AccessibleDescription");
			this.lblServer.AccessibleName = resources.GetString("lblServer.AccessibleName");
			this.lblServer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblServer.Anchor")));
			this.lblServer.AutoSize = ((bool)(resources.GetObject("lblServer.AutoSize")));
			this.lblServer.BackColor = System.Drawing.SystemColors.Control;
			this.lblServer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblServer.Dock")));
			this.lblServer.Enabled = ((bool)(resources.GetObject("lblServer.Enabled")));
			this.lblServer.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblServer.Font = ((System.Drawing.Font)(resources.GetObject("lblServer.Font")));
			this.lblServer.Image = ((System.Drawing.Image)(resources.GetObject("lblServer.Image")));
			this.lblServer.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblServer.ImageAlign")));
			this.lblServer.ImageIndex = ((int)(resources.GetObject("lblServer.ImageIndex")));
			this.lblServer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblServer.ImeMode")));
			this.lblServer.Location = ((System.Drawing.Point)(resources.GetObject("lblServer.Location")));
			this.lblServer.Name = "lblServer";
			this.lblServer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblServer.RightToLeft")));
			this.lblServer.Size = ((System.Drawing.Size)(resources.GetObject("lblServer.Size")));
			this.lblServer.TabIndex = ((int)(resources.GetObject("lblServer.TabIndex")));
			this.lblServer.Text = resources.GetString("lblServer.Text");
			this.lblServer.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblServer.TextAlign")));
			this.lblServer.Visible = ((bool)(resources.GetObject("lblServer.Visible")));
			// 
			// cboServers
			// 
			this.cboServers.AccessibleDescription = resources.GetString("cboServers.AccessibleDescription");
			this.cboServers.AccessibleName = resources.GetString("cboServers.AccessibleName");
			this.cboServers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboServers.Anchor")));
			this.cboServers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboServers.BackgroundImage")));
			this.cboServers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboServers.Dock")));
			this.cboServers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboServers.Enabled = ((bool)(resources.GetObject("cboServers.Enabled")));
			this.cboServers.Font = ((System.Drawing.Font)(resources.GetObject("cboServers.Font")));
			this.cboServers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboServers.ImeMode")));
			this.cboServers.IntegralHeight = ((bool)(resources.GetObject("cboServers.IntegralHeight")));
			this.cboServers.ItemHeight = ((int)(resources.GetObject("cboServers.ItemHeight")));
			this.cboServers.Location = ((System.Drawing.Point)(resources.GetObject("cboServers.Location")));
			this.cboServers.MaxDropDownItems = ((int)(resources.GetObject("cboServers.MaxDropDownItems")));
			this.cboServers.MaxLength = ((int)(resources.GetObject("cboServers.MaxLength")));
			this.cboServers.Name = "cboServers";
			this.cboServers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboServers.RightToLeft")));
			this.cboServers.Size = ((System.Drawing.Size)(resources.GetObject("cboServers.Size")));
			this.cboServers.TabIndex = ((int)(resources.GetObject("cboServers.TabIndex")));
			this.cboServers.Text = resources.GetString("cboServers.Text");
			this.cboServers.Visible = ((bool)(resources.GetObject("cboServers.Visible")));
			// 
			// cboReportsSites
			// 
			this.cboReportsSites.AccessibleDescription = resources.GetString("cboReportsSites.AccessibleDescription");
			this.cboReportsSites.AccessibleName = resources.GetString("cboReportsSites.AccessibleName");
			this.cboReportsSites.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboReportsSites.Anchor")));
			this.cboReportsSites.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboReportsSites.BackgroundImage")));
			this.cboReportsSites.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboReportsSites.Dock")));
			this.cboReportsSites.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboReportsSites.Enabled = ((bool)(resources.GetObject("cboReportsSites.Enabled")));
			this.cboReportsSites.Font = ((System.Drawing.Font)(resources.GetObject("cboReportsSites.Font")));
			this.cboReportsSites.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboReportsSites.ImeMode")));
			this.cboReportsSites.IntegralHeight = ((bool)(resources.GetObject("cboReportsSites.IntegralHeight")));
			this.cboReportsSites.ItemHeight = ((int)(resources.GetObject("cboReportsSites.ItemHeight")));
			this.cboReportsSites.Location = ((System.Drawing.Point)(resources.GetObject("cboReportsSites.Location")));
			this.cboReportsSites.MaxDropDownItems = ((int)(resources.GetObject("cboReportsSites.MaxDropDownItems")));
			this.cboReportsSites.MaxLength = ((int)(resources.GetObject("cboReportsSites.MaxLength")));
			this.cboReportsSites.Name = "cboReportsSites";
			this.cboReportsSites.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboReportsSites.RightToLeft")));
			this.cboReportsSites.Size = ((System.Drawing.Size)(resources.GetObject("cboReportsSites.Size")));
			this.cboReportsSites.TabIndex = ((int)(resources.GetObject("cboReportsSites.TabIndex")));
			this.cboReportsSites.Text = resources.GetString("cboReportsSites.Text");
			this.cboReportsSites.Visible = ((bool)(resources.GetObject("cboReportsSites.Visible")));
			// 
			// txtReportName
			// 
			this.txtReportName.AccessibleDescription = resources.GetString("txtReportName.AccessibleDescription");
			this.txtReportName.AccessibleName = resources.GetString("txtReportName.AccessibleName");
			this.txtReportName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtReportName.Anchor")));
			this.txtReportName.AutoSize = ((bool)(resources.GetObject("txtReportName.AutoSize")));
			this.txtReportName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtReportName.BackgroundImage")));
			this.txtReportName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtReportName.Dock")));
			this.txtReportName.Enabled = ((bool)(resources.GetObject("txtReportName.Enabled")));
			this.txtReportName.Font = ((System.Drawing.Font)(resources.GetObject("txtReportName.Font")));
			this.txtReportName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtReportName.ImeMode")));
			this.txtReportName.Location = ((System.Drawing.Point)(resources.GetObject("txtReportName.Location")));
			this.txtReportName.MaxLength = ((int)(resources.GetObject("txtReportName.MaxLength")));
			this.txtReportName.Multiline = ((bool)(resources.GetObject("txtReportName.Multiline")));
			this.txtReportName.Name = "txtReportName";
			this.txtReportName.PasswordChar = ((char)(resources.GetObject("txtReportName.PasswordChar")));
			this.txtReportName.ReadOnly = true;
			this.txtReportName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtReportName.RightToLeft")));
			this.txtReportName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtReportName.ScrollBars")));
			this.txtReportName.Size = ((System.Drawing.Size)(resources.GetObject("txtReportName.Size")));
			this.txtReportName.TabIndex = ((int)(resources.GetObject("txtReportName.TabIndex")));
			this.txtReportName.Text = resources.GetString("txtReportName.Text");
			this.txtReportName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtReportName.TextAlign")));
			this.txtReportName.Visible = ((bool)(resources.GetObject("txtReportName.Visible")));
			this.txtReportName.WordWrap = ((bool)(resources.GetObject("txtReportName.WordWrap")));
			// 
			// grpPublicationType
			// 
			this.grpPublicationType.AccessibleDescription = resources.GetString("grpPublicationType.AccessibleDescription");
			this.grpPublicationType.AccessibleName = resources.GetString("grpPublicationType.AccessibleName");
			this.grpPublicationType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpPublicationType.Anchor")));
			this.grpPublicationType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpPublicationType.BackgroundImage")));
			this.grpPublicationType.Controls.AddRange(new System.Windows.Forms.Control[] {
																							  this.rbScheduled,
																							  this.rbStatic,
																							  this.rbOnDemand});
			this.grpPublicationType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpPublicationType.Dock")));
			this.grpPublicationType.Enabled = ((bool)(resources.GetObject("grpPublicationType.Enabled")));
			this.grpPublicationType.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpPublicationType.Font = ((System.Drawing.Font)(resources.GetObject("grpPublicationType.Font")));
			this.grpPublicationType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpPublicationType.ImeMode")));
			this.grpPublicationType.Location = ((System.Drawing.Point)(resources.GetObject("grpPublicationType.Location")));
			this.grpPublicationType.Name = "grpPublicationType";
			this.grpPublicationType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpPublicationType.RightToLeft")));
			this.grpPublicationType.Size = ((System.Drawing.Size)(resources.GetObject("grpPublicationType.Size")));
			this.grpPublicationType.TabIndex = ((int)(resources.GetObject("grpPublicationType.TabIndex")));
			this.grpPublicationType.TabStop = false;
			this.grpPublicationType.Text = resources.GetString("grpPublicationType.Text");
			this.grpPublicationType.Visible = ((bool)(resources.GetObject("grpPublicationType.Visible")));
			// 
			// rbScheduled
			// 
			this.rbScheduled.AccessibleDescription = resources.GetString("rbScheduled.AccessibleDescription");
			this.rbScheduled.AccessibleName = resources.GetString("rbScheduled.AccessibleName");
			this.rbScheduled.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbScheduled.Anchor")));
			this.rbScheduled.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbScheduled.Appearance")));
			this.rbScheduled.BackColor = System.Drawing.SystemColors.Control;
			this.rbScheduled.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbScheduled.BackgroundImage")));
			this.rbScheduled.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbScheduled.CheckAlign")));
			this.rbScheduled.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbScheduled.Dock")));
			this.rbScheduled.Enabled = ((bool)(resources.GetObject("rbScheduled.Enabled")));
			this.rbScheduled.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbScheduled.FlatStyle")));
			this.rbScheduled.Font = ((System.Drawing.Font)(resources.GetObject("rbScheduled.Font")));
			this.rbScheduled.Image = ((System.Drawing.Image)(resources.GetObject("rbScheduled.Image")));
			this.rbScheduled.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbScheduled.ImageAlign")));
			this.rbScheduled.ImageIndex = ((int)(resources.GetObject("rbScheduled.ImageIndex")));
			this.rbScheduled.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbScheduled.ImeMode")));
			this.rbScheduled.Location = ((System.Drawing.Point)(resources.GetObject("rbScheduled.Location")));
			this.rbScheduled.Name = "rbScheduled";
			this.rbScheduled.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbScheduled.RightToLeft")));
			this.rbScheduled.Size = ((System.Drawing.Size)(resources.GetObject("rbScheduled.Size")));
			this.rbScheduled.TabIndex = ((int)(resources.GetObject("rbScheduled.TabIndex")));
			this.rbScheduled.Text = resources.GetString("rbScheduled.Text");
			this.rbScheduled.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbScheduled.TextAlign")));
			this.rbScheduled.Visible = ((bool)(resources.GetObject("rbScheduled.Visible")));
			this.rbScheduled.CheckedChanged += new System.EventHandler(this.rbPublicationType_CheckedChanged);
			// 
			// rbStatic
			// 
			this.rbStatic.AccessibleDescription = resources.GetString("rbStatic.AccessibleDescription");
			this.rbStatic.AccessibleName = resources.GetString("rbStatic.AccessibleName");
			this.rbStatic.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbStatic.Anchor")));
			this.rbStatic.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbStatic.Appearance")));
			this.rbStatic.BackColor = System.Drawing.SystemColors.Control;
			this.rbStatic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbStatic.BackgroundImage")));
			this.rbStatic.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbStatic.CheckAlign")));
			this.rbStatic.Checked = true;
			this.rbStatic.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbStatic.Dock")));
			this.rbStatic.Enabled = ((bool)(resources.GetObject("rbStatic.Enabled")));
			this.rbStatic.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbStatic.FlatStyle")));
			this.rbStatic.Font = ((System.Drawing.Font)(resources.GetObject("rbStatic.Font")));
			this.rbStatic.Image = ((System.Drawing.Image)(resources.GetObject("rbStatic.Image")));
			this.rbStatic.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbStatic.ImageAlign")));
			this.rbStatic.ImageIndex = ((int)(resources.GetObject("rbStatic.ImageIndex")));
			this.rbStatic.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbStatic.ImeMode")));
			this.rbStatic.Location = ((System.Drawing.Point)(resources.GetObject("rbStatic.Location")));
			this.rbStatic.Name = "rbStatic";
			this.rbStatic.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbStatic.RightToLeft")));
			this.rbStatic.Size = ((System.Drawing.Size)(resources.GetObject("rbStatic.Size")));
			this.rbStatic.TabIndex = ((int)(resources.GetObject("rbStatic.TabIndex")));
			this.rbStatic.TabStop = true;
			this.rbStatic.Text = resources.GetString("rbStatic.Text");
			this.rbStatic.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbStatic.TextAlign")));
			this.rbStatic.Visible = ((bool)(resources.GetObject("rbStatic.Visible")));
			this.rbStatic.CheckedChanged += new System.EventHandler(this.rbPublicationType_CheckedChanged);
			// 
			// rbOnDemand
			// 
			this.rbOnDemand.AccessibleDescription = resources.GetString("rbOnDemand.AccessibleDescription");
			this.rbOnDemand.AccessibleName = resources.GetString("rbOnDemand.AccessibleName");
			this.rbOnDemand.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbOnDemand.Anchor")));
			this.rbOnDemand.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbOnDemand.Appearance")));
			this.rbOnDemand.BackColor = System.Drawing.SystemColors.Control;
			this.rbOnDemand.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbOnDemand.BackgroundImage")));
			this.rbOnDemand.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbOnDemand.CheckAlign")));
			this.rbOnDemand.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbOnDemand.Dock")));
			this.rbOnDemand.Enabled = ((bool)(resources.GetObject("rbOnDemand.Enabled")));
			this.rbOnDemand.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbOnDemand.FlatStyle")));
			this.rbOnDemand.Font = ((System.Drawing.Font)(resources.GetObject("rbOnDemand.Font")));
			this.rbOnDemand.Image = ((System.Drawing.Image)(resources.GetObject("rbOnDemand.Image")));
			this.rbOnDemand.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbOnDemand.ImageAlign")));
			this.rbOnDemand.ImageIndex = ((int)(resources.GetObject("rbOnDemand.ImageIndex")));
			this.rbOnDemand.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbOnDemand.ImeMode")));
			this.rbOnDemand.Location = ((System.Drawing.Point)(resources.GetObject("rbOnDemand.Location")));
			this.rbOnDemand.Name = "rbOnDemand";
			this.rbOnDemand.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbOnDemand.RightToLeft")));
			this.rbOnDemand.Size = ((System.Drawing.Size)(resources.GetObject("rbOnDemand.Size")));
			this.rbOnDemand.TabIndex = ((int)(resources.GetObject("rbOnDemand.TabIndex")));
			this.rbOnDemand.Text = resources.GetString("rbOnDemand.Text");
			this.rbOnDemand.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbOnDemand.TextAlign")));
			this.rbOnDemand.Visible = ((bool)(resources.GetObject("rbOnDemand.Visible")));
			this.rbOnDemand.CheckedChanged += new System.EventHandler(this.rbPublicationType_CheckedChanged);
			// 
			// cboFolders
			// 
			this.cboFolders.AccessibleDescription = resources.GetString("cboFolders.AccessibleDescription");
			this.cboFolders.AccessibleName = resources.GetString("cboFolders.AccessibleName");
			this.cboFolders.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboFolders.Anchor")));
			this.cboFolders.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboFolders.BackgroundImage")));
			this.cboFolders.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboFolders.Dock")));
			this.cboFolders.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFolders.Enabled = ((bool)(resources.GetObject("cboFolders.Enabled")));
			this.cboFolders.Font = ((System.Drawing.Font)(resources.GetObject("cboFolders.Font")));
			this.cboFolders.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboFolders.ImeMode")));
			this.cboFolders.IntegralHeight = ((bool)(resources.GetObject("cboFolders.IntegralHeight")));
			this.cboFolders.ItemHeight = ((int)(resources.GetObject("cboFolders.ItemHeight")));
			this.cboFolders.Location = ((System.Drawing.Point)(resources.GetObject("cboFolders.Location")));
			this.cboFolders.MaxDropDownItems = ((int)(resources.GetObject("cboFolders.MaxDropDownItems")));
			this.cboFolders.MaxLength = ((int)(resources.GetObject("cboFolders.MaxLength")));
			this.cboFolders.Name = "cboFolders";
			this.cboFolders.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboFolders.RightToLeft")));
			this.cboFolders.Size = ((System.Drawing.Size)(resources.GetObject("cboFolders.Size")));
			this.cboFolders.TabIndex = ((int)(resources.GetObject("cboFolders.TabIndex")));
			this.cboFolders.Text = resources.GetString("cboFolders.Text");
			this.cboFolders.Visible = ((bool)(resources.GetObject("cboFolders.Visible")));
			// 
			// lblFolder
			// 
			this.lblFolder.AccessibleDescription = resources.GetString("lblFolder.AccessibleDescription");
			this.lblFolder.AccessibleName = resources.GetString("lblFolder.AccessibleName");
			this.lblFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblFolder.Anchor")));
			this.lblFolder.AutoSize = ((bool)(resources.GetObject("lblFolder.AutoSize")));
			this.lblFolder.BackColor = System.Drawing.SystemColors.Control;
			this.lblFolder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblFolder.Dock")));
			this.lblFolder.Enabled = ((bool)(resources.GetObject("lblFolder.Enabled")));
			this.lblFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblFolder.Font = ((System.Drawing.Font)(resources.GetObject("lblFolder.Font")));
			this.lblFolder.Image = ((System.Drawing.Image)(resources.GetObject("lblFolder.Image")));
			this.lblFolder.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFolder.ImageAlign")));
			this.lblFolder.ImageIndex = ((int)(resources.GetObject("lblFolder.ImageIndex")));
			this.lblFolder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblFolder.ImeMode")));
			this.lblFolder.Location = ((System.Drawing.Point)(resources.GetObject("lblFolder.Location")));
			this.lblFolder.Name = "lblFolder";
			this.lblFolder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblFolder.RightToLeft")));
			this.lblFolder.Size = ((System.Drawing.Size)(resources.GetObject("lblFolder.Size")));
			this.lblFolder.TabIndex = ((int)(resources.GetObject("lblFolder.TabIndex")));
			this.lblFolder.Text = resources.GetString("lblFolder.Text");
			this.lblFolder.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFolder.TextAlign")));
			this.lblFolder.Visible = ((bool)(resources.GetObject("lblFolder.Visible")));
			// 
			// chkRunNow
			// 
			this.chkRunNow.AccessibleDescription = resources.GetString("chkRunNow.AccessibleDescription");
			this.chkRunNow.AccessibleName = resources.GetString("chkRunNow.AccessibleName");
			this.chkRunNow.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkRunNow.Anchor")));
			this.chkRunNow.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkRunNow.Appearance")));
			this.chkRunNow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkRunNow.BackgroundImage")));
			this.chkRunNow.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRunNow.CheckAlign")));
			this.chkRunNow.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkRunNow.Dock")));
			this.chkRunNow.Enabled = ((bool)(resources.GetObject("chkRunNow.Enabled")));
			this.chkRunNow.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkRunNow.FlatStyle")));
			this.chkRunNow.Font = ((System.Drawing.Font)(resources.GetObject("chkRunNow.Font")));
			this.chkRunNow.Image = ((System.Drawing.Image)(resources.GetObject("chkRunNow.Image")));
			this.chkRunNow.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRunNow.ImageAlign")));
			this.chkRunNow.ImageIndex = ((int)(resources.GetObject("chkRunNow.ImageIndex")));
			this.chkRunNow.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkRunNow.ImeMode")));
			this.chkRunNow.Location = ((System.Drawing.Point)(resources.GetObject("chkRunNow.Location")));
			this.chkRunNow.Name = "chkRunNow";
			this.chkRunNow.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkRunNow.RightToLeft")));
			this.chkRunNow.Size = ((System.Drawing.Size)(resources.GetObject("chkRunNow.Size")));
			this.chkRunNow.TabIndex = ((int)(resources.GetObject("chkRunNow.TabIndex")));
			this.chkRunNow.Text = resources.GetString("chkRunNow.Text");
			this.chkRunNow.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRunNow.TextAlign")));
			this.chkRunNow.Visible = ((bool)(resources.GetObject("chkRunNow.Visible")));
			// 
			// lblSchedules
			// 
			this.lblSchedules.AccessibleDescription = resources.GetString("lblSchedules.AccessibleDescription");
			this.lblSchedules.AccessibleName = resources.GetString("lblSchedules.AccessibleName");
			this.lblSchedules.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSchedules.Anchor")));
			this.lblSchedules.AutoSize = ((bool)(resources.GetObject("lblSchedules.AutoSize")));
			this.lblSchedules.BackColor = System.Drawing.SystemColors.Control;
			this.lblSchedules.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSchedules.Dock")));
			this.lblSchedules.Enabled = ((bool)(resources.GetObject("lblSchedules.Enabled")));
			this.lblSchedules.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblSchedules.Font = ((System.Drawing.Font)(resources.GetObject("lblSchedules.Font")));
			this.lblSchedules.Image = ((System.Drawing.Image)(resources.GetObject("lblSchedules.Image")));
			this.lblSchedules.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSchedules.ImageAlign")));
			this.lblSchedules.ImageIndex = ((int)(resources.GetObject("lblSchedules.ImageIndex")));
			this.lblSchedules.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSchedules.ImeMode")));
			this.lblSchedules.Location = ((System.Drawing.Point)(resources.GetObject("lblSchedules.Location")));
			this.lblSchedules.Name = "lblSchedules";
			this.lblSchedules.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSchedules.RightToLeft")));
			this.lblSchedules.Size = ((System.Drawing.Size)(resources.GetObject("lblSchedules.Size")));
			this.lblSchedules.TabIndex = ((int)(resources.GetObject("lblSchedules.TabIndex")));
			this.lblSchedules.Text = resources.GetString("lblSchedules.Text");
			this.lblSchedules.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSchedules.TextAlign")));
			this.lblSchedules.Visible = ((bool)(resources.GetObject("lblSchedules.Visible")));
			// 
			// lblReportGroup
			// 
			this.lblReportGroup.AccessibleDescription = resources.GetString("lblReportGroup.AccessibleDescription");
			this.lblReportGroup.AccessibleName = resources.GetString("lblReportGroup.AccessibleName");
			this.lblReportGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblReportGroup.Anchor")));
			this.lblReportGroup.AutoSize = ((bool)(resources.GetObject("lblReportGroup.AutoSize")));
			this.lblReportGroup.BackColor = System.Drawing.SystemColors.Control;
			this.lblReportGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblReportGroup.Dock")));
			this.lblReportGroup.Enabled = ((bool)(resources.GetObject("lblReportGroup.Enabled")));
			this.lblReportGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblReportGroup.Font = ((System.Drawing.Font)(resources.GetObject("lblReportGroup.Font")));
			this.lblReportGroup.Image = ((System.Drawing.Image)(resources.GetObject("lblReportGroup.Image")));
			this.lblReportGroup.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblReportGroup.ImageAlign")));
			this.lblReportGroup.ImageIndex = ((int)(resources.GetObject("lblReportGroup.ImageIndex")));
			this.lblReportGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblReportGroup.ImeMode")));
			this.lblReportGroup.Location = ((System.Drawing.Point)(resources.GetObject("lblReportGroup.Location")));
			this.lblReportGroup.Name = "lblReportGroup";
			this.lblReportGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblReportGroup.RightToLeft")));
			this.lblReportGroup.Size = ((System.Drawing.Size)(resources.GetObject("lblReportGroup.Size")));
			this.lblReportGroup.TabIndex = ((int)(resources.GetObject("lblReportGroup.TabIndex")));
			this.lblReportGroup.Text = resources.GetString("lblReportGroup.Text");
			this.lblReportGroup.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblReportGroup.TextAlign")));
			this.lblReportGroup.Visible = ((bool)(resources.GetObject("lblReportGroup.Visible")));
			// 
			// panelSelection
			// 
			this.panelSelection.AccessibleDescription = resources.GetString("panelSelection.AccessibleDescription");
			this.panelSelection.AccessibleName = resources.GetString("panelSelection.AccessibleName");
			this.panelSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelSelection.Anchor")));
			this.panelSelection.AutoScroll = ((bool)(resources.GetObject("panelSelection.AutoScroll")));
			this.panelSelection.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelSelection.AutoScrollMargin")));
			this.panelSelection.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelSelection.AutoScrollMinSize")));
			this.panelSelection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelSelection.BackgroundImage")));
			this.panelSelection.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.grpPublicationType,
																						 this.cboFolders,
																						 this.lblFolder,
																						 this.chkRunNow,
																						 this.lblReportGroup,
																						 this.lblSchedules});
			this.panelSelection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelSelection.Dock")));
			this.panelSelection.Enabled = ((bool)(resources.GetObject("panelSelection.Enabled")));
			this.panelSelection.Font = ((System.Drawing.Font)(resources.GetObject("panelSelection.Font")));
			this.panelSelection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelSelection.ImeMode")));
			this.panelSelection.Location = ((System.Drawing.Point)(resources.GetObject("panelSelection.Location")));
			this.panelSelection.Name = "panelSelection";
			this.panelSelection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelSelection.RightToLeft")));
			this.panelSelection.Size = ((System.Drawing.Size)(resources.GetObject("panelSelection.Size")));
			this.panelSelection.TabIndex = ((int)(resources.GetObject("panelSelection.TabIndex")));
			this.panelSelection.Text = resources.GetString("panelSelection.Text");
			this.panelSelection.Visible = ((bool)(resources.GetObject("panelSelection.Visible")));
			// 
			// panelUnavailable
			// 
			this.panelUnavailable.AccessibleDescription = resources.GetString("panelUnavailable.AccessibleDescription");
			this.panelUnavailable.AccessibleName = resources.GetString("panelUnavailable.AccessibleName");
			this.panelUnavailable.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelUnavailable.Anchor")));
			this.panelUnavailable.AutoScroll = ((bool)(resources.GetObject("panelUnavailable.AutoScroll")));
			this.panelUnavailable.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelUnavailable.AutoScrollMargin")));
			this.panelUnavailable.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelUnavailable.AutoScrollMinSize")));
			this.panelUnavailable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelUnavailable.BackgroundImage")));
			this.panelUnavailable.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.txtUnavailable});
			this.panelUnavailable.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelUnavailable.Dock")));
			this.panelUnavailable.Enabled = ((bool)(resources.GetObject("panelUnavailable.Enabled")));
			this.panelUnavailable.Font = ((System.Drawing.Font)(resources.GetObject("panelUnavailable.Font")));
			this.panelUnavailable.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelUnavailable.ImeMode")));
			this.panelUnavailable.Location = ((System.Drawing.Point)(resources.GetObject("panelUnavailable.Location")));
			this.panelUnavailable.Name = "panelUnavailable";
			this.panelUnavailable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelUnavailable.RightToLeft")));
			this.panelUnavailable.Size = ((System.Drawing.Size)(resources.GetObject("panelUnavailable.Size")));
			this.panelUnavailable.TabIndex = ((int)(resources.GetObject("panelUnavailable.TabIndex")));
			this.panelUnavailable.Text = resources.GetString("panelUnavailable.Text");
			this.panelUnavailable.Visible = ((bool)(resources.GetObject("panelUnavailable.Visible")));
			// 
			// txtUnavailable
			// 
			this.txtUnavailable.AccessibleDescription = resources.GetString("txtUnavailable.AccessibleDescription");
			this.txtUnavailable.AccessibleName = resources.GetString("txtUnavailable.AccessibleName");
			this.txtUnavailable.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtUnavailable.Anchor")));
			this.txtUnavailable.AutoSize = ((bool)(resources.GetObject("txtUnavailable.AutoSize")));
			this.txtUnavailable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtUnavailable.BackgroundImage")));
			this.txtUnavailable.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtUnavailable.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtUnavailable.Dock")));
			this.txtUnavailable.Enabled = ((bool)(resources.GetObject("txtUnavailable.Enabled")));
			this.txtUnavailable.Font = ((System.Drawing.Font)(resources.GetObject("txtUnavailable.Font")));
			this.txtUnavailable.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtUnavailable.ImeMode")));
			this.txtUnavailable.Location = ((System.Drawing.Point)(resources.GetObject("txtUnavailable.Location")));
			this.txtUnavailable.MaxLength = ((int)(resources.GetObject("txtUnavailable.MaxLength")));
			this.txtUnavailable.Multiline = ((bool)(resources.GetObject("txtUnavailable.Multiline")));
			this.txtUnavailable.Name = "txtUnavailable";
			this.txtUnavailable.PasswordChar = ((char)(resources.GetObject("txtUnavailable.PasswordChar")));
			this.txtUnavailable.ReadOnly = true;
			this.txtUnavailable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtUnavailable.RightToLeft")));
			this.txtUnavailable.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtUnavailable.ScrollBars")));
			this.txtUnavailable.Size = ((System.Drawing.Size)(resources.GetObject("txtUnavailable.Size")));
			this.txtUnavailable.TabIndex = ((int)(resources.GetObject("txtUnavailable.TabIndex")));
			this.txtUnavailable.Text = resources.GetString("txtUnavailable.Text");
			this.txtUnavailable.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtUnavailable.TextAlign")));
			this.txtUnavailable.Visible = ((bool)(resources.GetObject("txtUnavailable.Visible")));
			this.txtUnavailable.WordWrap = ((bool)(resources.GetObject("txtUnavailable.WordWrap")));
			// 
			// aaPublishingForm
			// 
			this.AcceptButton = this.btnOK;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.btnCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnOK,
																		  this.btnCancel,
																		  this.panelUnavailable,
																		  this.panelSelection,
																		  this.txtReportName,
																		  this.lblServer,
																		  this.lblReportsSite,
																		  this.lblReportName,
																		  this.cboReportsSites,
																		  this.cboServers});
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "aaPublishingForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.grpPublicationType.ResumeLayout(false);
			this.panelSelection.ResumeLayout(false);
			this.panelUnavailable.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Public Properties

		/// <summary>Set or read the report name</summary>
		[ Browsable(false)
		, DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)
		]
		public string ReportName
		{
			// Both getter and setter trim, so the name used in the WHERE clause and the INSERT
			// never has leading or trailing spaces; the setter calls Trim on the value, so
			// assigning null throws.
			get { return this.txtReportName.Text.Trim(); }
			set { this.txtReportName.Text = value.Trim();}
		}

		/// <summary>Set or read the file name</summary>
		[ Browsable(false)
		, DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)
		]
		public string FileName
		{
			get { return m_fileName;}
			set { m_fileName = value;}
		}

		/// <summary>Set or read a list of servers to be acted upon</summary>
		[ Browsable(false)
		, DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)
		]
		public IServersInterface Servers
		{
			get { return this.m_servers;}
			set 
			{
				// A null value only clears the field and leaves the combo boxes as they were.
				this.m_servers = value;
				if (this.m_servers != null)
				{
					ArrayList alst = new ArrayList();
					foreach (IServerInterface server in this.Servers.Items)
					{
						// Server must be logged on before it can be selected.
						if (server.LoggedOn)
							alst.Add(server);
					}

					// The handler is detached while rebinding so that setting DataSource and
					// clearing the selection run no site query; selecting index 0 afterwards
					// raises it once for the first logged-on server. With no logged-on server
					// nothing is selected and the site list keeps its old contents.
					cboServers.SelectedIndexChanged -= new EventHandler(cboServers_SelectedIndexChanged);
					cboServers.DataSource = alst;
					cboServers.DisplayMember = "Name";
					cboServers.SelectedIndex = -1;
					cboServers.SelectedIndexChanged += new EventHandler(cboServers_SelectedIndexChanged);
					if (alst.Count > 0)
						cboServers.SelectedIndex = 0;
				}
			}
		}

		/// <summary>Determine type of application made report</summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)
		, Browsable(false)]
		public aaPublishingApplicationType ApplicationType
		{
			get {return m_applicationType;}
			set {m_applicationType = value;}
		}

		#endregion

		/// <summary>Set the control for the report type</summary>
		/// <param name="options">Set flags for options</param>
		public void SetSelectableOptions(aaReportType options)
		{
			// Flags combine: for example, Static | OnDemand enables two buttons and leaves
			// Scheduled disabled.
			rbStatic.Enabled = (options & aaReportType.Static) != 0;
			rbOnDemand.Enabled = (options & aaReportType.OnDemand) != 0;
			rbScheduled.Enabled = (options & aaReportType.Scheduled) != 0;
		}

		public virtual void SetReportType(aaReportType type)
		{
			// Each radio button and its label follow the matching flag. chkRunNow is enabled only
			// for Scheduled, and GetPublishedDateTime reads that enabled state.
			lblFolder.Visible = rbStatic.Checked = (type & aaReportType.Static) != 0;
			lblReportGroup.Visible = rbOnDemand.Checked = (type & aaReportType.OnDemand) != 0;
			lblSchedules.Visible = chkRunNow.Enabled = rbScheduled.Checked = (type & aaReportType.Scheduled) != 0;
		}
		
		private 
			string m_lockdownOptions = "";

		public virtual string GetLockDownOptions()
		{
			// Returns an empty string rather than null, so the INSERT always receives a quoted
			// value.
			if (m_lockdownOptions != null)
				return m_lockdownOptions;
			return "";
		}

		/// <summary>Derived form class can use this method to set lockdown options variable for publish method</summary>
		public void SetLockDownOptions(string options)
		{
			m_lockdownOptions = options;
		}

		/// <summary>
		/// Returns true as soon as one logged-on server has at least one row in its report site
		/// table. Servers that are not logged on are skipped, a failing query is logged and the
		/// next server is tried, and an empty list gives false. Unlike the site combo box, this
		/// check does not filter on site version.
		/// </summary>
		public static bool ReportingSiteAvailable(IServersInterface servers)
		{
			DataView dvw;
			foreach (IServerInterface server in servers.Items)
			{
				try
				{
					if (server.LoggedOn)
					{
						// Getting this from reports site since report sites table can not be modified by user.
						dvw = server.CreateDataView("SELECT TOP 1 * FROM zalleDorReportSite " +
							"WHERE EXISTS (SELECT * FROM zalleDorReportSite)");
						if (dvw.Count > 0)
							return true;
					}
				}
				catch (Exception ex)
				{
					Logger.LogError(ex.ToString());
				}
			}
			return false;
		}

		private aaReportType GetSelectedReportType()
		{
			// OnDemand wins over Scheduled, and Static is the result whenever neither is checked,
			// even if no button is checked at all.
			if (rbOnDemand.Checked)
				return aaReportType.OnDemand;
			if (rbScheduled.Checked)
				return aaReportType.Scheduled;
			return aaReportType.Static;
		}

		private void PopulateFoldersList()
		{
			IServerInterface server = this.cboServers.SelectedItem as IServerInterface;
			// Folders are queried only when both a server and a site value exist; otherwise the
			// list is emptied. A failing query is logged and leaves the previous data source
			// bound.
			if (server != null	&& this.cboReportsSites.SelectedValue != null)
			{
				// SelectedValue holds ReportSiteKey because cboReportsSites uses it as
				// ValueMember.
				int iReportsSite = (int)cboReportsSites.SelectedValue;
				int iDisabled = 0;
				int iSelReportType = (int)GetSelectedReportType();
				try
				{
					cboFolders.DataSource =
						server.CreateDataView ("SELECT ReportFolderKey, Description " + 
							" FROM zalleDorReportsFolder " + 
							"WHERE ReportSiteKey = " + aaSqlTools.SingleQuote(iReportsSite.ToString()) +
							" AND Disabled = " + aaSqlTools.SingleQuote(iDisabled.ToString()) + 
							" AND ReportType = " + aaSqlTools.SingleQuote(iSelReportType.ToString()));
					cboFolders.DisplayMember = "Description";
					cboFolders.ValueMember = "ReportFolderKey";
				}
				catch (Exception ex)
				{
					Logger.LogError(ex.ToString());
				}
			}
			else
				cboFolders.DataSource = null;
			
		}

		private static aaLocalizer	s_localizer = aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");


		/// <summary>Transfer the report data to the database table</summary>
		/// <param name="lockdownOptions">Any options relating to the lock down feature.</param>
		private void Publish(string lockdownOptions)
		{
			// The cursor is restored in finally, which also runs when the user declines to
			// overwrite and the method returns early.
			Cursor cursor = Cursor.Current;
			this.Cursor = Cursors.WaitCursor;
			try
			{
				IServerInterface	server = this.cboServers.SelectedItem as IServerInterface;

				// Delete any existing entries with this name. 
				string sql = " WHERE ReportSiteKey = " + (int)this.cboReportsSites.SelectedValue 
					+ " AND Name = " + aaSqlTools.SingleQuote(ReportName)
					+ " AND ReportType = " + (int)GetSelectedReportType()
					+ " AND ReportFolderKey = " + (int)cboFolders.SelectedValue;
				// This check uses the same four-column filter as the later DELETE and TEXTPTR
				// select, so all three address the same row.
				DataView view = server.CreateDataView("SELECT ReportKey FROM zalleDorReport" + sql);
				if (view.Count > 0)
				{
					DialogResult result = aaSandBox.MessageBox (
						this,
						s_localizer.GetString("aaPublishingForm_ReportExists"), 
						aaUtilities.GetProductName (), 
						MessageBoxButtons.YesNo, 
						MessageBoxIcon.Question
						);

					// Any answer other than Yes stops the method before the database is changed.
					if (result != DialogResult.Yes)
						return;
				}

				// Cannot use the descriptive strings because they are localized!
				StringBuilder sqlBuilder = new StringBuilder();

				// Begin the transaction here...
				sqlBuilder.Append("BEGIN TRAN ");

				// Delete the existing Report, in case we are updating.
				sqlBuilder.Append("DELETE FROM zalleDorReport").Append(sql).Append(" ");

				// Add the Report Record - the report data is written afterwards.
				sqlBuilder.Append("INSERT INTO zalleDorReport ");
				sqlBuilder.Append("(ReportSiteKey, ReportFolderKey, Name, ReportType, FileName,");
				sqlBuilder.Append("Description, LastRun, ReportData, Published, ApplicationType, LockdownOptions)");
				sqlBuilder.Append("VALUES(");
				sqlBuilder.Append((int)this.cboReportsSites.SelectedValue).Append(",");
				sqlBuilder.Append((int)this.cboFolders.SelectedValue).Append(",");
				sqlBuilder.Append(aaSqlTools.SingleQuote(ReportName)).Append(",");
				sqlBuilder.Append((int)GetSelectedReportType()).Append(",");
				sqlBuilder.Append(aaSqlTools.SingleQuote(Path.GetFileName(FileName))).Append(",");
				// ADO Insert will assume the empty string is an empty String.
				// To explicitly insert a NULL, just type the word NULL
				// without quotes...
				sqlBuilder.Append("NULL,");
				// LastRun is either the run-now marker or the server's clock (see
				// GetPublishedDateTime).
				sqlBuilder.Append(aaSqlTools.SingleQuote(aaSqlTools.DateTimeToString(GetPublishedDateTime()))).Append(",");
				// Gives ReportData a non-NULL starting value so that the TEXTPTR select below
				// yields a pointer for WRITETEXT. The next literal sets Published to 0.
				sqlBuilder.Append(aaSqlTools.SingleQuote(" "));
				sqlBuilder.Append(", 0,");
				sqlBuilder.Append((int)this.ApplicationType);
				sqlBuilder.Append(",").Append(aaSqlTools.SingleQuote(lockdownOptions));
				sqlBuilder.Append(") ");

				// Update Image File...
				sqlBuilder.Append("DECLARE @imagePtr binary(16) ");
				// Associate the ReportData field with the "image" pointer.
				sqlBuilder.Append("SELECT @imagePtr=TEXTPTR(ReportData) FROM zalleDorReport (UPDLOCK)").Append(sql).Append(" ");
				// Write the report data as Base64 Encoded String....
				sqlBuilder.Append("WRITETEXT zalleDorReport.ReportData @imagePtr ");
				// The file bytes are stored as Base64 text, which is about four thirds of the raw
				// size; for example, a 3000-byte file becomes 4000 characters.
				sqlBuilder.Append(aaSqlTools.SingleQuote(Convert.ToBase64String(GetReportData())));
				// DELETE, INSERT and WRITETEXT are sent as one batch inside one transaction.
				sqlBuilder.Append(" COMMIT TRAN ");

				// Perform the actual insert...
				server.ExecuteNonQuery (sqlBuilder.ToString());

				// Notify...
				using (aaPublishingComplete f = new aaPublishingComplete ())
				{
					// This fallback site name is shown when the lookup fails or finds no row;
					// lookup errors are swallowed so that the completion dialog still appears.
					string strSiteName = "Galleto";
					try
					{
						DataView dvw0 = server.CreateDataView
							("SELECT WISSiteName FROM zalleDorReportSite WHERE ReportSiteKey = " +
							(int)this.cboReportsSites.SelectedValue);

						if (dvw0.Count > 0)
						{
							DataRowView dv = dvw0[0];
							strSiteName = dv["WISSiteName"].ToString(); 
						}
					}
					catch (Exception)
					{
					}
					// cboReportsSites.Text is the displayed SiteURL.
					f.SetResults(this.cboReportsSites.Text, this.ReportName, strSiteName);
					f.ShowDialog(this);
				}
			}
			catch (Exception ex)
			{
				// Every failure, including one while reading the file, is reported to the user and
				// logged; the cursor is then restored in finally.
				aaSandBox.MessageBox
					(this, s_localizer.Format ("UI_Publisher_Err", ex.Message),
					aaUtilities.GetNewProductName (), MessageBoxButtons.OK, MessageBoxIcon.Information);
				Logger.LogError(s_localizer.Format ("UI_Publisher_Err", ex.ToString()));
			}
			finally
			{
				this.Cursor = cursor;
			}
		}

		/// <summary>
		/// When run now is enabled (Scheduled only) and checked, LastRun is 1753-01-01, the
		/// smallest value SQL Server's datetime type accepts. Otherwise the server's own time is
		/// used.
		/// </summary>
		private DateTime GetPublishedDateTime()
		{
			// UTC method seems more complicated and no better than Server statement below only when using static or ondemand reports.
			if (chkRunNow.Enabled && chkRunNow.Checked)
				return new DateTime (1753,1,1);

			// cboServers has no ValueMember, so SelectedValue is the server object itself.
			IServerInterface	server = this.cboServers.SelectedValue as IServerInterface;
			return server.ServerTime;
		}

		private byte[] GetReportData()
		{
			// Read the file.
			using (
				Stream inStream = new FileStream(this.FileName, FileMode.Open,
				FileAccess.Read, FileShare.Read))
			{
				// The buffer is sized to the whole file length and read in one call; the file is
				// opened for reading only and shared for reading.
				byte[] imageData = new byte[inStream.Length];
				inStream.Read(imageData, 0, imageData.Length);
				return imageData;
			}
		}

		private void cboServers_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// The site handler is detached while rebinding so that intermediate selection
				// changes do not load folders; folders are then loaded once below. Only sites
				// whose SiteVersion equals the server's expected value are listed.
				this.cboReportsSites.SelectedValueChanged -= new EventHandler(cboReportsSites_SelectedValueChanged);
				IServerInterface	server = this.cboServers.SelectedItem as IServerInterface;
				string strSql = "SELECT SiteURL, ReportSiteKey FROM zalleDorReportSite " +
					"WHERE SiteVersion = '" + server.EXPECTEDAFRWSSITEVERSION + "'";
				this.cboReportsSites.DataSource = server.CreateDataView(strSql);
				this.cboReportsSites.DisplayMember = "SiteURL";
				this.cboReportsSites.ValueMember = "ReportSiteKey";
				this.cboReportsSites.SelectedValueChanged += new EventHandler(cboReportsSites_SelectedValueChanged);
				// With at least one site the selection panel and OK are enabled; with none the
				// unavailable panel is shown instead.
				if (this.cboReportsSites.Items.Count > 0)
				{
					this.btnOK.Enabled = this.panelSelection.Visible = true;
					this.panelUnavailable.Visible = false;
					PopulateFoldersList();
				}
				else
				{
					this.btnOK.Enabled = this.panelSelection.Visible = false;
					this.panelUnavailable.Visible = true;
				}
			}
			catch (Exception ex)
			{
				// Any failure, including no selected server, clears the sites and shows the
				// unavailable panel.
				this.cboReportsSites.DataSource = null;
				Logger.LogError(ex.ToString());
				this.btnOK.Enabled = this.panelSelection.Visible = false;
				this.panelUnavailable.Visible = true;
			}
		}

		private void rbPublicationType_CheckedChanged(object sender, EventArgs e)
		{
			// This handler is wired to all three radio buttons, and both the button being
			// unchecked and the one being checked raise it, so the folders are reloaded twice per
			// switch.
			SetReportType(GetSelectedReportType());
			PopulateFoldersList();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// btnOK carries DialogResult.OK, so a modally shown form closes after this handler
			// returns, whether or not Publish stored anything.
			Publish(GetLockDownOptions());
		}

		private void cboReportsSites_SelectedValueChanged(object sender, EventArgs e)
		{
			PopulateFoldersList();
		}
	}
}
