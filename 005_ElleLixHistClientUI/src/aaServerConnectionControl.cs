/*
 * Edits the settings for one server connection: server name, trusted connection or login, password
 * and domain, connect and query timeouts, and an optional HTTP path given by base URL and virtual
 * directory. The Server setter loads an IServerInterface into the child controls through the typed
 * properties, or loads defaults when given null. CopyTo writes those properties back to a server
 * object, leaving its name untouched. Every edit in a child control ends in FireChangedEvent,
 * which raises OnChanged. The two checkbox handlers enable or disable the dependent fields, and
 * RttMode locks the HTTP checkbox.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ElleLix.HistClient.Util;
using ElleLix.HistClient.Database;

namespace ElleLix.HistClient.UI
{
	/// <summary>
	/// Summary description for aaServerConnectionControl.
	/// </summary>
	[ComVisible(false), Guid("40333A3F-E38A-419a-8514-D2A36FBC456E")]
	public class aaServerConnectionControl : UserControl
	{
        /// <summary>
        /// Handler signature for OnChanged; the source passed in is the child control that changed,
        /// not this control.
        /// </summary>
        [ComVisible(false)]
        public delegate void ChangedDelegate(object source, EventArgs args);
        /// <summary>
        /// Combined handler list behind OnChanged; it is null when nobody is subscribed, and
        /// FireChangedEvent reads it directly.
        /// </summary>
        ChangedDelegate changedDelegate;
        /// <summary>
        /// Custom accessors replace the field with a compare-and-swap loop, so an add or remove
        /// racing with another on a different thread is retried instead of being lost.
        /// </summary>
        public event ChangedDelegate OnChanged
        {
            add
            {
                // Snapshot of the current list; each pass builds a new list from it and stores
                // that only if the field still holds the snapshot.
                ChangedDelegate p_ = changedDelegate;
                ChangedDelegate pc;
                do
                {
                    pc = p_;
                    ChangedDelegate pn = (ChangedDelegate)Delegate.Combine(pc, value);
                    // CompareExchange returns what the field held; if that differs from pc,
                    // another thread changed it, and the loop retries with the newer list.
                    p_ = System.Threading.Interlocked.CompareExchange<ChangedDelegate>(ref changedDelegate,
                        pn, pc);
                } while (p_ != pc);
            }
            remove
            {
                ChangedDelegate p_ = changedDelegate;
                ChangedDelegate pc;
                do
                {
                    pc = p_;
                    // Delegate.Remove returns the list unchanged when value is not subscribed, so
                    // removing an unknown handler does nothing.
                    ChangedDelegate pn = (ChangedDelegate)Delegate.Remove(pc, value);
                    p_ = System.Threading.Interlocked.CompareExchange<ChangedDelegate>(ref changedDelegate,
                        pn, pc);
                } while (p_ != pc);
            }
        }


        private System.Windows.Forms.TextBox txtServerName;
        private System.Windows.Forms.NumericUpDown nudQueryTimeout;
        private System.Windows.Forms.NumericUpDown nudConnectionTimeout;
        private System.Windows.Forms.CheckBox chkRememberPassword;
        private System.Windows.Forms.Label lblLoginID;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.CheckBox chkTrustedConnection;
        private System.Windows.Forms.TextBox txtLoginID;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.GroupBox groupTimeouts;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblServer;
		private System.Windows.Forms.CheckBox chkUseHTTP;
		private System.Windows.Forms.Label lblVirtualDirectory;
		private System.Windows.Forms.Label lblQueryTimeout;
		private System.Windows.Forms.Label lblConnectionTimeout;
		private System.Windows.Forms.TextBox txtVirtualDirectory;
        private System.Windows.Forms.Label lblBaseURL;
		private System.Windows.Forms.GroupBox grpAuthenticationInfo;
        private System.Windows.Forms.Label lblDomain;
        private System.Windows.Forms.TextBox txtDomain;
		private System.Windows.Forms.GroupBox grpHTTP;
        private System.Windows.Forms.TextBox txtBaseURL;

        /// <summary>
        /// Backing field for RttMode; it only drives whether the HTTP checkbox can be used.
        /// </summary>
        private bool rttMode = false;

        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "Execution")]
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Assert, ControlThread = true)]
		public aaServerConnectionControl()
		{
            // Must run before InitializeComponent, because the ResourceManager there looks up
            // strings and layout by the current UI culture, which now matches the formatting
            // culture.
            System.Threading.Thread.CurrentThread.CurrentUICulture =
                System.Threading.Thread.CurrentThread.CurrentCulture;

            InitializeComponent();
            this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);

            // These defaults overwrite the designer text. Their change events fire here, but
            // OnChanged has no subscribers yet.
            txtLoginID.Text = aaServerConstants.DEFAULTUSERNAME;
            txtPassword.Text = aaServerConstants.DEFAULTPASSWORD;
            chkTrustedConnection.Checked = aaServerConstants.DEFAULTUSETRUSTEDCONNECTION;

            // If the box is already unchecked, no CheckedChanged fires, so the HTTP fields keep
            // the enabled state from the resources until the box is toggled.
            chkUseHTTP.Checked = false;
            txtVirtualDirectory.Text = aaServerConstants.DEFAULTVIRTUALDIRECTORYNAME;
            txtBaseURL.Text = aaServerConstants.DEFAULTBASEURLADDRESS;

            aaUtilities.HookNumericUpDown(this);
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(aaServerConnectionControl));
            this.groupTimeouts = new System.Windows.Forms.GroupBox();
            this.nudQueryTimeout = new System.Windows.Forms.NumericUpDown();
            this.nudConnectionTimeout = new System.Windows.Forms.NumericUpDown();
            this.lblQueryTimeout = new System.Windows.Forms.Label();
            this.lblConnectionTimeout = new System.Windows.Forms.Label();
            this.chkRememberPassword = new System.Windows.Forms.CheckBox();
            this.lblLoginID = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.chkTrustedConnection = new System.Windows.Forms.CheckBox();
            this.txtServerName = new System.Windows.Forms.TextBox();
            this.txtLoginID = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblServer = new System.Windows.Forms.Label();
            this.chkUseHTTP = new System.Windows.Forms.CheckBox();
            this.lblBaseURL = new System.Windows.Forms.Label();
            this.txtBaseURL = new System.Windows.Forms.TextBox();
            this.lblVirtualDirectory = new System.Windows.Forms.Label();
            this.txtVirtualDirectory = new System.Windows.Forms.TextBox();
            this.grpAuthenticationInfo = new System.Windows.Forms.GroupBox();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.lblDomain = new System.Windows.Forms.Label();
            this.grpHTTP = new System.Windows.Forms.GroupBox();
            this.groupTimeouts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudQueryTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudConnectionTimeout)).BeginInit();
            this.grpAuthenticationInfo.SuspendLayout();
            this.grpHTTP.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupTimeouts
            // 
            this.groupTimeouts.AccessibleDescription = resources.GetString("groupTimeouts.AccessibleDescription");
            this.groupTimeouts.AccessibleName = resources.GetString("groupTimeouts.AccessibleName");
            this.groupTimeouts.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupTimeouts.Anchor")));
            this.groupTimeouts.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupTimeouts.BackgroundImage")));
            this.groupTimeouts.Controls.Add(this.nudQueryTimeout);
            this.groupTimeouts.Controls.Add(this.nudConnectionTimeout);
            this.groupTimeouts.Controls.Add(this.lblQueryTimeout);
            this.groupTimeouts.Controls.Add(this.lblConnectionTimeout);
            this.groupTimeouts.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupTimeouts.Dock")));
            this.groupTimeouts.Enabled = ((bool)(resources.GetObject("groupTimeouts.Enabled")));
            this.groupTimeouts.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupTimeouts.Font = ((System.Drawing.Font)(resources.GetObject("groupTimeouts.Font")));
            this.groupTimeouts.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupTimeouts.ImeMode")));
            this.groupTimeouts.Location = ((System.Drawing.Point)(resources.GetObject("groupTimeouts.Location")));
            this.groupTimeouts.Name = "groupTimeouts";
            this.groupTimeouts.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupTimeouts.RightToLeft")));
            this.groupTimeouts.Size = ((System.Drawing.Size)(resources.GetObject("groupTimeouts.Size")));
            this.groupTimeouts.TabIndex = ((int)(resources.GetObject("groupTimeouts.TabIndex")));
            this.groupTimeouts.TabStop = false;
            this.groupTimeouts.Text = resources.GetString("groupTimeouts.Text");
            this.groupTimeouts.Visible = ((bool)(resources.GetObject("groupTimeouts.Visible")));
            // 
            // nudQueryTimeout
            // 
            this.nudQueryTimeout.AccessibleDescription = resources.GetString("nudQueryTimeout.AccessibleDescription");
            this.nudQueryTimeout.AccessibleName = resources.GetString("nudQueryTimeout.AccessibleName");
            this.nudQueryTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("nudQueryTimeout.Anchor")));
            this.nudQueryTimeout.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("nudQueryTimeout.Dock")));
            this.nudQueryTimeout.Enabled = ((bool)(resources.GetObject("nudQueryTimeout.Enabled")));
            this.nudQueryTimeout.Font = ((System.Drawing.Font)(resources.GetObject("nudQueryTimeout.Font")));
            this.nudQueryTimeout.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("nudQueryTimeout.ImeMode")));
            this.nudQueryTimeout.Location = ((System.Drawing.Point)(resources.GetObject("nudQueryTimeout.Location")));
            this.nudQueryTimeout.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.nudQueryTimeout.Name = "nudQueryTimeout";
            this.nudQueryTimeout.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("nudQueryTimeout.RightToLeft")));
            this.nudQueryTimeout.Size = ((System.Drawing.Size)(resources.GetObject("nudQueryTimeout.Size")));
            this.nudQueryTimeout.TabIndex = ((int)(resources.GetObject("nudQueryTimeout.TabIndex")));
            this.nudQueryTimeout.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("nudQueryTimeout.TextAlign")));
            this.nudQueryTimeout.ThousandsSeparator = ((bool)(resources.GetObject("nudQueryTimeout.ThousandsSeparator")));
            this.nudQueryTimeout.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("nudQueryTimeout.UpDownAlign")));
            this.nudQueryTimeout.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.nudQueryTimeout.Visible = ((bool)(resources.GetObject("nudQueryTimeout.Visible")));
            this.nudQueryTimeout.ValueChanged += new System.EventHandler(this.nudQueryTimeout_ValueChanged);
            // 
            // nudConnectionTimeout
            // 
            this.nudConnectionTimeout.AccessibleDescription = resources.GetString("nudConnectionTimeout.AccessibleDescription");
            this.nudConnectionTimeout.AccessibleName = resources.GetString("nudConnectionTimeout.AccessibleName");
            this.nudConnectionTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("nudConnectionTimeout.Anchor")));
            this.nudConnectionTimeout.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("nudConnectionTimeout.Dock")));
            this.nudConnectionTimeout.Enabled = ((bool)(resources.GetObject("nudConnectionTimeout.Enabled")));
            this.nudConnectionTimeout.Font = ((System.Drawing.Font)(resources.GetObject("nudConnectionTimeout.Font")));
            this.nudConnectionTimeout.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("nudConnectionTimeout.ImeMode")));
            this.nudConnectionTimeout.Location = ((System.Drawing.Point)(resources.GetObject("nudConnectionTimeout.Location")));
            this.nudConnectionTimeout.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.nudConnectionTimeout.Name = "nudConnectionTimeout";
            this.nudConnectionTimeout.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("nudConnectionTimeout.RightToLeft")));
            this.nudConnectionTimeout.Size = ((System.Drawing.Size)(resources.GetObject("nudConnectionTimeout.Size")));
            this.nudConnectionTimeout.TabIndex = ((int)(resources.GetObject("nudConnectionTimeout.TabIndex")));
            this.nudConnectionTimeout.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("nudConnectionTimeout.TextAlign")));
            this.nudConnectionTimeout.ThousandsSeparator = ((bool)(resources.GetObject("nudConnectionTimeout.ThousandsSeparator")));
            this.nudConnectionTimeout.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("nudConnectionTimeout.UpDownAlign")));
            this.nudConnectionTimeout.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudConnectionTimeout.Visible = ((bool)(resources.GetObject("nudConnectionTimeout.Visible")));
            this.nudConnectionTimeout.ValueChanged += new System.EventHandler(this.nudConnectionTimeout_ValueChanged);
            // 
            // lblQueryTimeout
            // 
            this.lblQueryTimeout.AccessibleDescription = resources.GetString("lblQueryTimeout.AccessibleDescription");
            this.lblQueryTimeout.AccessibleName = resources.GetString("lblQueryTimeout.AccessibleName");
            this.lblQueryTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblQueryTimeout.Anchor")));
            this.lblQueryTimeout.AutoSize = ((bool)(resources.GetObject("lblQueryTimeout.AutoSize")));
            this.lblQueryTimeout.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblQueryTimeout.Dock")));
            this.lblQueryTimeout.Enabled = ((bool)(resources.GetObject("lblQueryTimeout.Enabled")));
            this.lblQueryTimeout.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblQueryTimeout.Font = ((System.Drawing.Font)(resources.GetObject("lblQueryTimeout.Font")));
            this.lblQueryTimeout.Image = ((System.Drawing.Image)(resources.GetObject("lblQueryTimeout.Image")));
            this.lblQueryTimeout.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblQueryTimeout.ImageAlign")));
            this.lblQueryTimeout.ImageIndex = ((int)(resources.GetObject("lblQueryTimeout.ImageIndex")));
            this.lblQueryTimeout.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblQueryTimeout.ImeMode")));
            this.lblQueryTimeout.Location = ((System.Drawing.Point)(resources.GetObject("lblQueryTimeout.Location")));
            this.lblQueryTimeout.Name = "lblQueryTimeout";
            this.lblQueryTimeout.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblQueryTimeout.RightToLeft")));
            this.lblQueryTimeout.Size = ((System.Drawing.Size)(resources.GetObject("lblQueryTimeout.Size")));
            this.lblQueryTimeout.TabIndex = ((int)(resources.GetObject("lblQueryTimeout.TabIndex")));
            this.lblQueryTimeout.Text = resources.GetString("lblQueryTimeout.Text");
            this.lblQueryTimeout.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblQueryTimeout.TextAlign")));
            this.lblQueryTimeout.Visible = ((bool)(resources.GetObject("lblQueryTimeout.Visible")));
            // 
            // lblConnectionTimeout
            // 
            this.lblConnectionTimeout.AccessibleDescription = resources.GetString("lblConnectionTimeout.AccessibleDescription");
            this.lblConnectionTimeout.AccessibleName = resources.GetString("lblConnectionTimeout.AccessibleName");
            this.lblConnectionTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblConnectionTimeout.Anchor")));
            this.lblConnectionTimeout.AutoSize = ((bool)(resources.GetObject("lblConnectionTimeout.AutoSize")));
            this.lblConnectionTimeout.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblConnectionTimeout.Dock")));
            this.lblConnectionTimeout.Enabled = ((bool)(resources.GetObject("lblConnectionTimeout.Enabled")));
            this.lblConnectionTimeout.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblConnectionTimeout.Font = ((System.Drawing.Font)(resources.GetObject("lblConnectionTimeout.Font")));
            this.lblConnectionTimeout.Image = ((System.Drawing.Image)(resources.GetObject("lblConnectionTimeout.Image")));
            this.lblConnectionTimeout.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblConnectionTimeout.ImageAlign")));
            this.lblConnectionTimeout.ImageIndex = ((int)(resources.GetObject("lblConnectionTimeout.ImageIndex")));
            this.lblConnectionTimeout.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblConnectionTimeout.ImeMode")));
            this.lblConnectionTimeout.Location = ((System.Drawing.Point)(resources.GetObject("lblConnectionTimeout.Location")));
            this.lblConnectionTimeout.Name = "lblConnectionTimeout";
            this.lblConnectionTimeout.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblConnectionTimeout.RightToLeft")));
            this.lblConnectionTimeout.Size = ((System.Drawing.Size)(resources.GetObject("lblConnectionTimeout.Size")));
            this.lblConnectionTimeout.TabIndex = ((int)(resources.GetObject("lblConnectionTimeout.TabIndex")));
            this.lblConnectionTimeout.Text = resources.GetString("lblConnectionTimeout.Text");
            this.lblConnectionTimeout.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblConnectionTimeout.TextAlign")));
            this.lblConnectionTimeout.Visible = ((bool)(resources.GetObject("lblConnectionTimeout.Visible")));
            // 
            // chkRememberPassword
            // 
            this.chkRememberPassword.AccessibleDescription = resources.GetString("chkRememberPassword.AccessibleDescription");
            this.chkRememberPassword.AccessibleName = resources.GetString("chkRememberPassword.AccessibleName");
            this.chkRememberPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkRememberPassword.Anchor")));
            this.chkRememberPassword.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkRememberPassword.Appearance")));
            this.chkRememberPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkRememberPassword.BackgroundImage")));
            this.chkRememberPassword.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRememberPassword.CheckAlign")));
            this.chkRememberPassword.Checked = true;
            this.chkRememberPassword.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRememberPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkRememberPassword.Dock")));
            this.chkRememberPassword.Enabled = ((bool)(resources.GetObject("chkRememberPassword.Enabled")));
            this.chkRememberPassword.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkRememberPassword.FlatStyle")));
            this.chkRememberPassword.Font = ((System.Drawing.Font)(resources.GetObject("chkRememberPassword.Font")));
            this.chkRememberPassword.Image = ((System.Drawing.Image)(resources.GetObject("chkRememberPassword.Image")));
            this.chkRememberPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRememberPassword.ImageAlign")));
            this.chkRememberPassword.ImageIndex = ((int)(resources.GetObject("chkRememberPassword.ImageIndex")));
            this.chkRememberPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkRememberPassword.ImeMode")));
            this.chkRememberPassword.Location = ((System.Drawing.Point)(resources.GetObject("chkRememberPassword.Location")));
            this.chkRememberPassword.Name = "chkRememberPassword";
            this.chkRememberPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkRememberPassword.RightToLeft")));
            this.chkRememberPassword.Size = ((System.Drawing.Size)(resources.GetObject("chkRememberPassword.Size")));
            this.chkRememberPassword.TabIndex = ((int)(resources.GetObject("chkRememberPassword.TabIndex")));
            this.chkRememberPassword.Text = resources.GetString("chkRememberPassword.Text");
            this.chkRememberPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRememberPassword.TextAlign")));
            this.chkRememberPassword.Visible = ((bool)(resources.GetObject("chkRememberPassword.Visible")));
            this.chkRememberPassword.CheckedChanged += new System.EventHandler(this.chkRememberPassword_CheckedChanged);
            // 
            // lblLoginID
            // 
            this.lblLoginID.AccessibleDescription = resources.GetString("lblLoginID.AccessibleDescription");
            this.lblLoginID.AccessibleName = resources.GetString("lblLoginID.AccessibleName");
            this.lblLoginID.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLoginID.Anchor")));
            this.lblLoginID.AutoSize = ((bool)(resources.GetObject("lblLoginID.AutoSize")));
            this.lblLoginID.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLoginID.Dock")));
            this.lblLoginID.Enabled = ((bool)(resources.GetObject("lblLoginID.Enabled")));
            this.lblLoginID.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblLoginID.Font = ((System.Drawing.Font)(resources.GetObject("lblLoginID.Font")));
            this.lblLoginID.Image = ((System.Drawing.Image)(resources.GetObject("lblLoginID.Image")));
            this.lblLoginID.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLoginID.ImageAlign")));
            this.lblLoginID.ImageIndex = ((int)(resources.GetObject("lblLoginID.ImageIndex")));
            this.lblLoginID.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLoginID.ImeMode")));
            this.lblLoginID.Location = ((System.Drawing.Point)(resources.GetObject("lblLoginID.Location")));
            this.lblLoginID.Name = "lblLoginID";
            this.lblLoginID.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLoginID.RightToLeft")));
            this.lblLoginID.Size = ((System.Drawing.Size)(resources.GetObject("lblLoginID.Size")));
            this.lblLoginID.TabIndex = ((int)(resources.GetObject("lblLoginID.TabIndex")));
            this.lblLoginID.Text = resources.GetString("lblLoginID.Text");
            this.lblLoginID.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLoginID.TextAlign")));
            this.lblLoginID.Visible = ((bool)(resources.GetObject("lblLoginID.Visible")));
            // 
            // lblPassword
            // 
            this.lblPassword.AccessibleDescription = resources.GetString("lblPassword.AccessibleDescription");
            this.lblPassword.AccessibleName = resources.GetString("lblPassword.AccessibleName");
            this.lblPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPassword.Anchor")));
            this.lblPassword.AutoSize = ((bool)(resources.GetObject("lblPassword.AutoSize")));
            this.lblPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPassword.Dock")));
            this.lblPassword.Enabled = ((bool)(resources.GetObject("lblPassword.Enabled")));
            this.lblPassword.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblPassword.Font = ((System.Drawing.Font)(resources.GetObject("lblPassword.Font")));
            this.lblPassword.Image = ((System.Drawing.Image)(resources.GetObject("lblPassword.Image")));
            this.lblPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPassword.ImageAlign")));
            this.lblPassword.ImageIndex = ((int)(resources.GetObject("lblPassword.ImageIndex")));
            this.lblPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPassword.ImeMode")));
            this.lblPassword.Location = ((System.Drawing.Point)(resources.GetObject("lblPassword.Location")));
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPassword.RightToLeft")));
            this.lblPassword.Size = ((System.Drawing.Size)(resources.GetObject("lblPassword.Size")));
            this.lblPassword.TabIndex = ((int)(resources.GetObject("lblPassword.TabIndex")));
            this.lblPassword.Text = resources.GetString("lblPassword.Text");
            this.lblPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPassword.TextAlign")));
            this.lblPassword.Visible = ((bool)(resources.GetObject("lblPassword.Visible")));
            // 
            // chkTrustedConnection
            // 
            this.chkTrustedConnection.AccessibleDescription = resources.GetString("chkTrustedConnection.AccessibleDescription");
            this.chkTrustedConnection.AccessibleName = resources.GetString("chkTrustedConnection.AccessibleName");
            this.chkTrustedConnection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkTrustedConnection.Anchor")));
            this.chkTrustedConnection.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkTrustedConnection.Appearance")));
            this.chkTrustedConnection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkTrustedConnection.BackgroundImage")));
            this.chkTrustedConnection.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkTrustedConnection.CheckAlign")));
            this.chkTrustedConnection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkTrustedConnection.Dock")));
            this.chkTrustedConnection.Enabled = ((bool)(resources.GetObject("chkTrustedConnection.Enabled")));
            this.chkTrustedConnection.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkTrustedConnection.FlatStyle")));
            this.chkTrustedConnection.Font = ((System.Drawing.Font)(resources.GetObject("chkTrustedConnection.Font")));
            this.chkTrustedConnection.Image = ((System.Drawing.Image)(resources.GetObject("chkTrustedConnection.Image")));
            this.chkTrustedConnection.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkTrustedConnection.ImageAlign")));
            this.chkTrustedConnection.ImageIndex = ((int)(resources.GetObject("chkTrustedConnection.ImageIndex")));
            this.chkTrustedConnection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkTrustedConnection.ImeMode")));
            this.chkTrustedConnection.Location = ((System.Drawing.Point)(resources.GetObject("chkTrustedConnection.Location")));
            this.chkTrustedConnection.Name = "chkTrustedConnection";
            this.chkTrustedConnection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkTrustedConnection.RightToLeft")));
            this.chkTrustedConnection.Size = ((System.Drawing.Size)(resources.GetObject("chkTrustedConnection.Size")));
            this.chkTrustedConnection.TabIndex = ((int)(resources.GetObject("chkTrustedConnection.TabIndex")));
            this.chkTrustedConnection.Text = resources.GetString("chkTrustedConnection.Text");
            this.chkTrustedConnection.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkTrustedConnection.TextAlign")));
            this.chkTrustedConnection.Visible = ((bool)(resources.GetObject("chkTrustedConnection.Visible")));
            this.chkTrustedConnection.CheckedChanged += new System.EventHandler(this.chkTrustedConnection_CheckedChanged);
            // 
            // txtServerName
            // 
            this.txtServerName.AccessibleDescription = resources.GetString("txtServerName.AccessibleDescription");
            this.txtServerName.AccessibleName = resources.GetString("txtServerName.AccessibleName");
            this.txtServerName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtServerName.Anchor")));
            this.txtServerName.AutoSize = ((bool)(resources.GetObject("txtServerName.AutoSize")));
            this.txtServerName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtServerName.BackgroundImage")));
            this.txtServerName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtServerName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtServerName.Dock")));
            this.txtServerName.Enabled = ((bool)(resources.GetObject("txtServerName.Enabled")));
            this.txtServerName.Font = ((System.Drawing.Font)(resources.GetObject("txtServerName.Font")));
            this.txtServerName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtServerName.ImeMode")));
            this.txtServerName.Location = ((System.Drawing.Point)(resources.GetObject("txtServerName.Location")));
            this.txtServerName.MaxLength = ((int)(resources.GetObject("txtServerName.MaxLength")));
            this.txtServerName.Multiline = ((bool)(resources.GetObject("txtServerName.Multiline")));
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.PasswordChar = ((char)(resources.GetObject("txtServerName.PasswordChar")));
            this.txtServerName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtServerName.RightToLeft")));
            this.txtServerName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtServerName.ScrollBars")));
            this.txtServerName.Size = ((System.Drawing.Size)(resources.GetObject("txtServerName.Size")));
            this.txtServerName.TabIndex = ((int)(resources.GetObject("txtServerName.TabIndex")));
            this.txtServerName.Text = resources.GetString("txtServerName.Text");
            this.txtServerName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtServerName.TextAlign")));
            this.txtServerName.Visible = ((bool)(resources.GetObject("txtServerName.Visible")));
            this.txtServerName.WordWrap = ((bool)(resources.GetObject("txtServerName.WordWrap")));
            this.txtServerName.TextChanged += new System.EventHandler(this.txtServerName_TextChanged);
            // 
            // txtLoginID
            // 
            this.txtLoginID.AccessibleDescription = resources.GetString("txtLoginID.AccessibleDescription");
            this.txtLoginID.AccessibleName = resources.GetString("txtLoginID.AccessibleName");
            this.txtLoginID.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtLoginID.Anchor")));
            this.txtLoginID.AutoSize = ((bool)(resources.GetObject("txtLoginID.AutoSize")));
            this.txtLoginID.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtLoginID.BackgroundImage")));
            this.txtLoginID.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtLoginID.Dock")));
            this.txtLoginID.Enabled = ((bool)(resources.GetObject("txtLoginID.Enabled")));
            this.txtLoginID.Font = ((System.Drawing.Font)(resources.GetObject("txtLoginID.Font")));
            this.txtLoginID.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtLoginID.ImeMode")));
            this.txtLoginID.Location = ((System.Drawing.Point)(resources.GetObject("txtLoginID.Location")));
            this.txtLoginID.MaxLength = ((int)(resources.GetObject("txtLoginID.MaxLength")));
            this.txtLoginID.Multiline = ((bool)(resources.GetObject("txtLoginID.Multiline")));
            this.txtLoginID.Name = "txtLoginID";
            this.txtLoginID.PasswordChar = ((char)(resources.GetObject("txtLoginID.PasswordChar")));
            this.txtLoginID.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtLoginID.RightToLeft")));
            this.txtLoginID.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtLoginID.ScrollBars")));
            this.txtLoginID.Size = ((System.Drawing.Size)(resources.GetObject("txtLoginID.Size")));
            this.txtLoginID.TabIndex = ((int)(resources.GetObject("txtLoginID.TabIndex")));
            this.txtLoginID.Text = resources.GetString("txtLoginID.Text");
            this.txtLoginID.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtLoginID.TextAlign")));
            this.txtLoginID.Visible = ((bool)(resources.GetObject("txtLoginID.Visible")));
            this.txtLoginID.WordWrap = ((bool)(resources.GetObject("txtLoginID.WordWrap")));
            this.txtLoginID.TextChanged += new System.EventHandler(this.txtLoginID_TextChanged);
            // 
            // txtPassword
            // 
            this.txtPassword.AccessibleDescription = resources.GetString("txtPassword.AccessibleDescription");
            this.txtPassword.AccessibleName = resources.GetString("txtPassword.AccessibleName");
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtPassword.Anchor")));
            this.txtPassword.AutoSize = ((bool)(resources.GetObject("txtPassword.AutoSize")));
            this.txtPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtPassword.BackgroundImage")));
            this.txtPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtPassword.Dock")));
            this.txtPassword.Enabled = ((bool)(resources.GetObject("txtPassword.Enabled")));
            this.txtPassword.Font = ((System.Drawing.Font)(resources.GetObject("txtPassword.Font")));
            this.txtPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtPassword.ImeMode")));
            this.txtPassword.Location = ((System.Drawing.Point)(resources.GetObject("txtPassword.Location")));
            this.txtPassword.MaxLength = ((int)(resources.GetObject("txtPassword.MaxLength")));
            this.txtPassword.Multiline = ((bool)(resources.GetObject("txtPassword.Multiline")));
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = ((char)(resources.GetObject("txtPassword.PasswordChar")));
            this.txtPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtPassword.RightToLeft")));
            this.txtPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtPassword.ScrollBars")));
            this.txtPassword.Size = ((System.Drawing.Size)(resources.GetObject("txtPassword.Size")));
            this.txtPassword.TabIndex = ((int)(resources.GetObject("txtPassword.TabIndex")));
            this.txtPassword.Text = resources.GetString("txtPassword.Text");
            this.txtPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtPassword.TextAlign")));
            this.txtPassword.Visible = ((bool)(resources.GetObject("txtPassword.Visible")));
            this.txtPassword.WordWrap = ((bool)(resources.GetObject("txtPassword.WordWrap")));
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            // 
            // lblServer
            // 
            this.lblServer.AccessibleDescription = resources.GetString("lblServer.AccessibleDescription");
            this.lblServer.AccessibleName = resources.GetString("lblServer.AccessibleName");
            this.lblServer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblServer.Anchor")));
            this.lblServer.AutoSize = ((bool)(resources.GetObject("lblServer.AutoSize")));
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
            // chkUseHTTP
            // 
            this.chkUseHTTP.AccessibleDescription = resources.GetString("chkUseHTTP.AccessibleDescription");
            this.chkUseHTTP.AccessibleName = resources.GetString("chkUseHTTP.AccessibleName");
            this.chkUseHTTP.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkUseHTTP.Anchor")));
            this.chkUseHTTP.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkUseHTTP.Appearance")));
            this.chkUseHTTP.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkUseHTTP.BackgroundImage")));
            this.chkUseHTTP.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkUseHTTP.CheckAlign")));
            this.chkUseHTTP.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkUseHTTP.Dock")));
            this.chkUseHTTP.Enabled = ((bool)(resources.GetObject("chkUseHTTP.Enabled")));
            this.chkUseHTTP.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkUseHTTP.FlatStyle")));
            this.chkUseHTTP.Font = ((System.Drawing.Font)(resources.GetObject("chkUseHTTP.Font")));
            this.chkUseHTTP.Image = ((System.Drawing.Image)(resources.GetObject("chkUseHTTP.Image")));
            this.chkUseHTTP.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkUseHTTP.ImageAlign")));
            this.chkUseHTTP.ImageIndex = ((int)(resources.GetObject("chkUseHTTP.ImageIndex")));
            this.chkUseHTTP.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkUseHTTP.ImeMode")));
            this.chkUseHTTP.Location = ((System.Drawing.Point)(resources.GetObject("chkUseHTTP.Location")));
            this.chkUseHTTP.Name = "chkUseHTTP";
            this.chkUseHTTP.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkUseHTTP.RightToLeft")));
            this.chkUseHTTP.Size = ((System.Drawing.Size)(resources.GetObject("chkUseHTTP.Size")));
            this.chkUseHTTP.TabIndex = ((int)(resources.GetObject("chkUseHTTP.TabIndex")));
            this.chkUseHTTP.Text = resources.GetString("chkUseHTTP.Text");
            this.chkUseHTTP.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkUseHTTP.TextAlign")));
            this.chkUseHTTP.Visible = ((bool)(resources.GetObject("chkUseHTTP.Visible")));
            this.chkUseHTTP.CheckedChanged += new System.EventHandler(this.chkUseHTTP_CheckedChanged);
            // 
            // lblBaseURL
            // 
            this.lblBaseURL.AccessibleDescription = resources.GetString("lblBaseURL.AccessibleDescription");
            this.lblBaseURL.AccessibleName = resources.GetString("lblBaseURL.AccessibleName");
            this.lblBaseURL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBaseURL.Anchor")));
            this.lblBaseURL.AutoSize = ((bool)(resources.GetObject("lblBaseURL.AutoSize")));
            this.lblBaseURL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBaseURL.Dock")));
            this.lblBaseURL.Enabled = ((bool)(resources.GetObject("lblBaseURL.Enabled")));
            this.lblBaseURL.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblBaseURL.Font = ((System.Drawing.Font)(resources.GetObject("lblBaseURL.Font")));
            this.lblBaseURL.Image = ((System.Drawing.Image)(resources.GetObject("lblBaseURL.Image")));
            this.lblBaseURL.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBaseURL.ImageAlign")));
            this.lblBaseURL.ImageIndex = ((int)(resources.GetObject("lblBaseURL.ImageIndex")));
            this.lblBaseURL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBaseURL.ImeMode")));
            this.lblBaseURL.Location = ((System.Drawing.Point)(resources.GetObject("lblBaseURL.Location")));
            this.lblBaseURL.Name = "lblBaseURL";
            this.lblBaseURL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBaseURL.RightToLeft")));
            this.lblBaseURL.Size = ((System.Drawing.Size)(resources.GetObject("lblBaseURL.Size")));
            this.lblBaseURL.TabIndex = ((int)(resources.GetObject("lblBaseURL.TabIndex")));
            this.lblBaseURL.Text = resources.GetString("lblBaseURL.Text");
            this.lblBaseURL.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBaseURL.TextAlign")));
            this.lblBaseURL.Visible = ((bool)(resources.GetObject("lblBaseURL.Visible")));
            // 
            // txtBaseURL
            // 
            this.txtBaseURL.AccessibleDescription = resources.GetString("txtBaseURL.AccessibleDescription");
            this.txtBaseURL.AccessibleName = resources.GetString("txtBaseURL.AccessibleName");
            this.txtBaseURL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtBaseURL.Anchor")));
            this.txtBaseURL.AutoSize = ((bool)(resources.GetObject("txtBaseURL.AutoSize")));
            this.txtBaseURL.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtBaseURL.BackgroundImage")));
            this.txtBaseURL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtBaseURL.Dock")));
            this.txtBaseURL.Enabled = ((bool)(resources.GetObject("txtBaseURL.Enabled")));
            this.txtBaseURL.Font = ((System.Drawing.Font)(resources.GetObject("txtBaseURL.Font")));
            this.txtBaseURL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtBaseURL.ImeMode")));
            this.txtBaseURL.Location = ((System.Drawing.Point)(resources.GetObject("txtBaseURL.Location")));
            this.txtBaseURL.MaxLength = ((int)(resources.GetObject("txtBaseURL.MaxLength")));
            this.txtBaseURL.Multiline = ((bool)(resources.GetObject("txtBaseURL.Multiline")));
            this.txtBaseURL.Name = "txtBaseURL";
            this.txtBaseURL.PasswordChar = ((char)(resources.GetObject("txtBaseURL.PasswordChar")));
            this.txtBaseURL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtBaseURL.RightToLeft")));
            this.txtBaseURL.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtBaseURL.ScrollBars")));
            this.txtBaseURL.Size = ((System.Drawing.Size)(resources.GetObject("txtBaseURL.Size")));
            this.txtBaseURL.TabIndex = ((int)(resources.GetObject("txtBaseURL.TabIndex")));
            this.txtBaseURL.Text = resources.GetString("txtBaseURL.Text");
            this.txtBaseURL.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtBaseURL.TextAlign")));
            this.txtBaseURL.Visible = ((bool)(resources.GetObject("txtBaseURL.Visible")));
            this.txtBaseURL.WordWrap = ((bool)(resources.GetObject("txtBaseURL.WordWrap")));
            this.txtBaseURL.TextChanged += new System.EventHandler(this.txtBaseURL_TextChanged);
            // 
            // lblVirtualDirectory
            // 
            this.lblVirtualDirectory.AccessibleDescription = resources.GetString("lblVirtualDirectory.AccessibleDescription");
            this.lblVirtualDirectory.AccessibleName = resources.GetString("lblVirtualDirectory.AccessibleName");
            this.lblVirtualDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblVirtualDirectory.Anchor")));
            this.lblVirtualDirectory.AutoSize = ((bool)(resources.GetObject("lblVirtualDirectory.AutoSize")));
            this.lblVirtualDirectory.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblVirtualDirectory.Dock")));
            this.lblVirtualDirectory.Enabled = ((bool)(resources.GetObject("lblVirtualDirectory.Enabled")));
            this.lblVirtualDirectory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblVirtualDirectory.Font = ((System.Drawing.Font)(resources.GetObject("lblVirtualDirectory.Font")));
            this.lblVirtualDirectory.Image = ((System.Drawing.Image)(resources.GetObject("lblVirtualDirectory.Image")));
            this.lblVirtualDirectory.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblVirtualDirectory.ImageAlign")));
            this.lblVirtualDirectory.ImageIndex = ((int)(resources.GetObject("lblVirtualDirectory.ImageIndex")));
            this.lblVirtualDirectory.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblVirtualDirectory.ImeMode")));
            this.lblVirtualDirectory.Location = ((System.Drawing.Point)(resources.GetObject("lblVirtualDirectory.Location")));
            this.lblVirtualDirectory.Name = "lblVirtualDirectory";
            this.lblVirtualDirectory.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblVirtualDirectory.RightToLeft")));
            this.lblVirtualDirectory.Size = ((System.Drawing.Size)(resources.GetObject("lblVirtualDirectory.Size")));
            this.lblVirtualDirectory.TabIndex = ((int)(resources.GetObject("lblVirtualDirectory.TabIndex")));
            this.lblVirtualDirectory.Text = resources.GetString("lblVirtualDirectory.Text");
            this.lblVirtualDirectory.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblVirtualDirectory.TextAlign")));
            this.lblVirtualDirectory.Visible = ((bool)(resources.GetObject("lblVirtualDirectory.Visible")));
            // 
            // txtVirtualDirectory
            // 
            this.txtVirtualDirectory.AccessibleDescription = resources.GetString("txtVirtualDirectory.AccessibleDescription");
            this.txtVirtualDirectory.AccessibleName = resources.GetString("txtVirtualDirectory.AccessibleName");
            this.txtVirtualDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtVirtualDirectory.Anchor")));
            this.txtVirtualDirectory.AutoSize = ((bool)(resources.GetObject("txtVirtualDirectory.AutoSize")));
            this.txtVirtualDirectory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtVirtualDirectory.BackgroundImage")));
            this.txtVirtualDirectory.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtVirtualDirectory.Dock")));
            this.txtVirtualDirectory.Enabled = ((bool)(resources.GetObject("txtVirtualDirectory.Enabled")));
            this.txtVirtualDirectory.Font = ((System.Drawing.Font)(resources.GetObject("txtVirtualDirectory.Font")));
            this.txtVirtualDirectory.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtVirtualDirectory.ImeMode")));
            this.txtVirtualDirectory.Location = ((System.Drawing.Point)(resources.GetObject("txtVirtualDirectory.Location")));
            this.txtVirtualDirectory.MaxLength = ((int)(resources.GetObject("txtVirtualDirectory.MaxLength")));
            this.txtVirtualDirectory.Multiline = ((bool)(resources.GetObject("txtVirtualDirectory.Multiline")));
            this.txtVirtualDirectory.Name = "txtVirtualDirectory";
            this.txtVirtualDirectory.PasswordChar = ((char)(resources.GetObject("txtVirtualDirectory.PasswordChar")));
            this.txtVirtualDirectory.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtVirtualDirectory.RightToLeft")));
            this.txtVirtualDirectory.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtVirtualDirectory.ScrollBars")));
            this.txtVirtualDirectory.Size = ((System.Drawing.Size)(resources.GetObject("txtVirtualDirectory.Size")));
            this.txtVirtualDirectory.TabIndex = ((int)(resources.GetObject("txtVirtualDirectory.TabIndex")));
            this.txtVirtualDirectory.Text = resources.GetString("txtVirtualDirectory.Text");
            this.txtVirtualDirectory.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtVirtualDirectory.TextAlign")));
            this.txtVirtualDirectory.Visible = ((bool)(resources.GetObject("txtVirtualDirectory.Visible")));
            this.txtVirtualDirectory.WordWrap = ((bool)(resources.GetObject("txtVirtualDirectory.WordWrap")));
            this.txtVirtualDirectory.TextChanged += new System.EventHandler(this.txtVirtualDirectory_TextChanged);
            // 
            // grpAuthenticationInfo
            // 
            this.grpAuthenticationInfo.AccessibleDescription = resources.GetString("grpAuthenticationInfo.AccessibleDescription");
            this.grpAuthenticationInfo.AccessibleName = resources.GetString("grpAuthenticationInfo.AccessibleName");
            this.grpAuthenticationInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpAuthenticationInfo.Anchor")));
            this.grpAuthenticationInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpAuthenticationInfo.BackgroundImage")));
            this.grpAuthenticationInfo.Controls.Add(this.txtPassword);
            this.grpAuthenticationInfo.Controls.Add(this.lblPassword);
            this.grpAuthenticationInfo.Controls.Add(this.txtLoginID);
            this.grpAuthenticationInfo.Controls.Add(this.chkTrustedConnection);
            this.grpAuthenticationInfo.Controls.Add(this.chkRememberPassword);
            this.grpAuthenticationInfo.Controls.Add(this.lblLoginID);
            this.grpAuthenticationInfo.Controls.Add(this.txtDomain);
            this.grpAuthenticationInfo.Controls.Add(this.lblDomain);
            this.grpAuthenticationInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpAuthenticationInfo.Dock")));
            this.grpAuthenticationInfo.Enabled = ((bool)(resources.GetObject("grpAuthenticationInfo.Enabled")));
            this.grpAuthenticationInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpAuthenticationInfo.Font = ((System.Drawing.Font)(resources.GetObject("grpAuthenticationInfo.Font")));
            this.grpAuthenticationInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpAuthenticationInfo.ImeMode")));
            this.grpAuthenticationInfo.Location = ((System.Drawing.Point)(resources.GetObject("grpAuthenticationInfo.Location")));
            this.grpAuthenticationInfo.Name = "grpAuthenticationInfo";
            this.grpAuthenticationInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpAuthenticationInfo.RightToLeft")));
            this.grpAuthenticationInfo.Size = ((System.Drawing.Size)(resources.GetObject("grpAuthenticationInfo.Size")));
            this.grpAuthenticationInfo.TabIndex = ((int)(resources.GetObject("grpAuthenticationInfo.TabIndex")));
            this.grpAuthenticationInfo.TabStop = false;
            this.grpAuthenticationInfo.Text = resources.GetString("grpAuthenticationInfo.Text");
            this.grpAuthenticationInfo.Visible = ((bool)(resources.GetObject("grpAuthenticationInfo.Visible")));
            // 
            // txtDomain
            // 
            this.txtDomain.AccessibleDescription = resources.GetString("txtDomain.AccessibleDescription");
            this.txtDomain.AccessibleName = resources.GetString("txtDomain.AccessibleName");
            this.txtDomain.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtDomain.Anchor")));
            this.txtDomain.AutoSize = ((bool)(resources.GetObject("txtDomain.AutoSize")));
            this.txtDomain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtDomain.BackgroundImage")));
            this.txtDomain.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtDomain.Dock")));
            this.txtDomain.Enabled = ((bool)(resources.GetObject("txtDomain.Enabled")));
            this.txtDomain.Font = ((System.Drawing.Font)(resources.GetObject("txtDomain.Font")));
            this.txtDomain.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtDomain.ImeMode")));
            this.txtDomain.Location = ((System.Drawing.Point)(resources.GetObject("txtDomain.Location")));
            this.txtDomain.MaxLength = ((int)(resources.GetObject("txtDomain.MaxLength")));
            this.txtDomain.Multiline = ((bool)(resources.GetObject("txtDomain.Multiline")));
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.PasswordChar = ((char)(resources.GetObject("txtDomain.PasswordChar")));
            this.txtDomain.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtDomain.RightToLeft")));
            this.txtDomain.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtDomain.ScrollBars")));
            this.txtDomain.Size = ((System.Drawing.Size)(resources.GetObject("txtDomain.Size")));
            this.txtDomain.TabIndex = ((int)(resources.GetObject("txtDomain.TabIndex")));
            this.txtDomain.Text = resources.GetString("txtDomain.Text");
            this.txtDomain.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtDomain.TextAlign")));
            this.txtDomain.Visible = ((bool)(resources.GetObject("txtDomain.Visible")));
            this.txtDomain.WordWrap = ((bool)(resources.GetObject("txtDomain.WordWrap")));
            this.txtDomain.TextChanged += new System.EventHandler(this.txtDomain_TextChanged);
            // 
            // lblDomain
            // 
            this.lblDomain.AccessibleDescription = resources.GetString("lblDomain.AccessibleDescription");
            this.lblDomain.AccessibleName = resources.GetString("lblDomain.AccessibleName");
            this.lblDomain.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDomain.Anchor")));
            this.lblDomain.AutoSize = ((bool)(resources.GetObject("lblDomain.AutoSize")));
            this.lblDomain.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDomain.Dock")));
            this.lblDomain.Enabled = ((bool)(resources.GetObject("lblDomain.Enabled")));
            this.lblDomain.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDomain.Font = ((System.Drawing.Font)(resources.GetObject("lblDomain.Font")));
            this.lblDomain.Image = ((System.Drawing.Image)(resources.GetObject("lblDomain.Image")));
            this.lblDomain.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDomain.ImageAlign")));
            this.lblDomain.ImageIndex = ((int)(resources.GetObject("lblDomain.ImageIndex")));
            this.lblDomain.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDomain.ImeMode")));
            this.lblDomain.Location = ((System.Drawing.Point)(resources.GetObject("lblDomain.Location")));
            this.lblDomain.Name = "lblDomain";
            this.lblDomain.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDomain.RightToLeft")));
            this.lblDomain.Size = ((System.Drawing.Size)(resources.GetObject("lblDomain.Size")));
            this.lblDomain.TabIndex = ((int)(resources.GetObject("lblDomain.TabIndex")));
            this.lblDomain.Text = resources.GetString("lblDomain.Text");
            this.lblDomain.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDomain.TextAlign")));
            this.lblDomain.Visible = ((bool)(resources.GetObject("lblDomain.Visible")));
            // 
            // grpHTTP
            // 
            this.grpHTTP.AccessibleDescription = resources.GetString("grpHTTP.AccessibleDescription");
            this.grpHTTP.AccessibleName = resources.GetString("grpHTTP.AccessibleName");
            this.grpHTTP.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpHTTP.Anchor")));
            this.grpHTTP.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpHTTP.BackgroundImage")));
            this.grpHTTP.Controls.Add(this.txtBaseURL);
            this.grpHTTP.Controls.Add(this.lblVirtualDirectory);
            this.grpHTTP.Controls.Add(this.txtVirtualDirectory);
            this.grpHTTP.Controls.Add(this.lblBaseURL);
            this.grpHTTP.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpHTTP.Dock")));
            this.grpHTTP.Enabled = ((bool)(resources.GetObject("grpHTTP.Enabled")));
            this.grpHTTP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpHTTP.Font = ((System.Drawing.Font)(resources.GetObject("grpHTTP.Font")));
            this.grpHTTP.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpHTTP.ImeMode")));
            this.grpHTTP.Location = ((System.Drawing.Point)(resources.GetObject("grpHTTP.Location")));
            this.grpHTTP.Name = "grpHTTP";
            this.grpHTTP.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpHTTP.RightToLeft")));
            this.grpHTTP.Size = ((System.Drawing.Size)(resources.GetObject("grpHTTP.Size")));
            this.grpHTTP.TabIndex = ((int)(resources.GetObject("grpHTTP.TabIndex")));
            this.grpHTTP.TabStop = false;
            this.grpHTTP.Text = resources.GetString("grpHTTP.Text");
            this.grpHTTP.Visible = ((bool)(resources.GetObject("grpHTTP.Visible")));
            // 
            // aaServerConnectionControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.chkUseHTTP);
            this.Controls.Add(this.grpHTTP);
            this.Controls.Add(this.grpAuthenticationInfo);
            this.Controls.Add(this.groupTimeouts);
            this.Controls.Add(this.txtServerName);
            this.Controls.Add(this.lblServer);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "aaServerConnectionControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.groupTimeouts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudQueryTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudConnectionTimeout)).EndInit();
            this.grpAuthenticationInfo.ResumeLayout(false);
            this.grpHTTP.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        #region Public Properties
        
        /// <summary>
        /// Write-only loader. The order matters: UseHTTP is set after ServerName, so its handler
        /// may rewrite BaseURL and VirtualDirectoryName from the name. The stored values assigned
        /// right after then win.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]        
        public IServerInterface Server
        {
            set
            {
                if (value != null)
                {
                    // Name, Password, BaseURLAddress, VirtualDirectoryName and Domain go through
                    // setters that call Trim, so a null in any of them throws. LoginID alone
                    // accepts null.
                    ServerName = value.Name;
                    TrustedConnection = value.TrustedConnection;
                    LoginID = value.LoginID;
                    Password = value.Password;
                    RememberPassword = value.RetainPassword;
                    ConnectionTimeout = value.LoginTimeout;
                    QueryTimeout = value.QueryTimeout;

                    UseHTTP = value.UseHttp;
                    BaseURL = value.BaseURLAddress;
                    VirtualDirectoryName = value.VirtualDirectoryName;
                    Domain = value.Domain;
                }
                else
                {
                    // set to defaults
                    ServerName = string.Empty;
                    // The null case restores the same values the constructor and designer use: 5
                    // seconds to connect and 120 to query, with remember-password checked.
                    TrustedConnection = aaServerConstants.DEFAULTUSETRUSTEDCONNECTION;
                    LoginID = aaServerConstants.DEFAULTUSERNAME;
                    Password = aaServerConstants.DEFAULTPASSWORD;
                    RememberPassword = true;
                    ConnectionTimeout = 5;
                    QueryTimeout = 120;

                    UseHTTP = false;
                    BaseURL = aaServerConstants.DEFAULTBASEURLADDRESS;
                    VirtualDirectoryName = aaServerConstants.DEFAULTVIRTUALDIRECTORYNAME;
                    Domain = string.Empty;
                }
            }
        }

        [DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public string ServerName
        {
            get
            {
                // Getters trim, so leading or trailing spaces typed by the user never reach
                // callers. Case is already upper from the textbox's CharacterCasing.
                return txtServerName.Text.Trim();
            }
            set
            {
                txtServerName.Text = value.Trim();
            }
        }

        [DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public bool TrustedConnection
        {
            get
            {
                return chkTrustedConnection.Checked;
            }
            set
            {
                chkTrustedConnection.Checked = value;
            }
        }

        [DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public string LoginID
        {
            get
            {
                return txtLoginID.Text.Trim();
            }
            set
            {
                // A null login becomes an empty box rather than throwing.
                if (value != null)
                {
                    txtLoginID.Text = value.Trim();
                }
                else
                {
                    txtLoginID.Text = "";
                }
            }
        }

        [DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public string Password
        {
            get
            {
                return txtPassword.Text.Trim();
            }
            set
            {
                txtPassword.Text = value.Trim();
            }
        }

        [DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public bool RememberPassword
        {
            get
            {
                return chkRememberPassword.Checked;
            }
            set
            {
                chkRememberPassword.Checked = value;
            }
        }

        [DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public bool UseHTTP
        {
            get
            {
                return chkUseHTTP.Checked;
            }
            set
            {
                chkUseHTTP.Checked = value;
            }
        }

        [DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public string BaseURL
        {
            get
            {
                return txtBaseURL.Text.Trim();
            }
            set
            {
                txtBaseURL.Text = value.Trim();
            }
        }

        [DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public string VirtualDirectoryName
        {
            get
            {
                return txtVirtualDirectory.Text.Trim();
            }
            set
            {
                txtVirtualDirectory.Text = value.Trim();
            }
        }

        [DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public string Domain
        {
            get
            {
                return txtDomain.Text.Trim();
            }
            set
            {
                txtDomain.Text = value.Trim();
            }
        }


        [DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public int ConnectionTimeout
        {
            get
            {
                // The cast drops any fraction. The spinner shows whole numbers, so the value is
                // normally exact.
                return (int)this.nudConnectionTimeout.Value;
            }
            set
            {
                // NumericUpDown throws ArgumentOutOfRangeException for values outside its range,
                // here 0 to 600, so 601 or -1 fails.
                this.nudConnectionTimeout.Value = Convert.ToDecimal(value);
            }
        }

        [DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public int QueryTimeout
        {
            get
            {
                return (int)this.nudQueryTimeout.Value;
            }
            set
            {
                // Same range rule as ConnectionTimeout: 0 to 600, or an exception.
                this.nudQueryTimeout.Value = Convert.ToDecimal(value);
            }
        }


        [DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]        
        internal bool ServerNameEnabled
        {
            set
            {
                // Lets callers in the same assembly lock the name box; enabling or disabling it
                // raises no OnChanged.
                this.txtServerName.Enabled = value;
            }
        }
        #endregion


        /// <summary>
        /// Turning RTT mode on only disables the HTTP checkbox. Its checked state and the HTTP
        /// fields stay as they were.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool RttMode
        {
            get
            {
                return rttMode;
            }
            set
            {
                rttMode = value;
                if (rttMode)
                {
                    this.chkUseHTTP.Enabled = false;
                }
                else
                {
                    this.chkUseHTTP.Enabled = true;
                }
            }
        }

        #region Public Methods
        /// <summary>
        /// Copies every setting except ServerName into server, so a null server throws on the first
        /// assignment.
        /// </summary>
        public void CopyTo(IServerInterface server)
        {
            server.TrustedConnection = this.TrustedConnection;
            server.LoginID = this.LoginID;
            server.Password = this.Password;
            server.RetainPassword= this.RememberPassword;
            server.LoginTimeout = this.ConnectionTimeout;
            server.QueryTimeout = this.QueryTimeout;

            server.UseHttp = this.UseHTTP;
            server.BaseURLAddress = this.BaseURL;
            server.VirtualDirectoryName = this.VirtualDirectoryName;
            server.Domain = this.Domain;
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Login fields are enabled unless a trusted connection is used without HTTP. For example,
        /// trusted on and HTTP off disables them, while trusted on and HTTP on enables them. Domain
        /// is enabled only when both are on.
        /// </summary>
        private void chkTrustedConnection_CheckedChanged(object sender, System.EventArgs e)
        {
            this.chkRememberPassword.Enabled = this.lblLoginID.Enabled = this.lblPassword.Enabled = this.txtLoginID.Enabled = this.txtPassword.Enabled = !this.chkTrustedConnection.Checked || this.chkUseHTTP.Checked;
            this.lblDomain.Enabled = this.txtDomain.Enabled = this.chkUseHTTP.Checked && this.chkTrustedConnection.Checked;
            FireChangedEvent(sender, e);
        }

        private void txtServerName_TextChanged(object sender, System.EventArgs e)
		{            
            FireChangedEvent(sender, e);
		}

		private void txtLoginID_TextChanged(object sender, System.EventArgs e)
		{
            FireChangedEvent(sender, e);
		}

		private void txtPassword_TextChanged(object sender, System.EventArgs e)
		{
            FireChangedEvent(sender, e);
		}

		private void chkRememberPassword_CheckedChanged(object sender, System.EventArgs e)
		{
            FireChangedEvent(sender, e);
		}

		private void nudConnectionTimeout_ValueChanged(object sender, System.EventArgs e)
		{
            FireChangedEvent(sender, e);
		}

		private void nudQueryTimeout_ValueChanged(object sender, System.EventArgs e)
		{
            FireChangedEvent(sender, e);
		}
        
		/// <summary>
		/// Both checkboxes feed the same enable rules, so this handler recomputes the login and
		/// domain states as well as the HTTP ones.
		/// </summary>
		private void chkUseHTTP_CheckedChanged(object sender, System.EventArgs e)
		{
            this.lblVirtualDirectory.Enabled = this.txtVirtualDirectory.Enabled = this.lblBaseURL.Enabled = this.txtBaseURL.Enabled = this.chkUseHTTP.Checked;

            // Timeouts can be edited only on the direct path; with HTTP on, the whole group is
            // disabled.
            this.groupTimeouts.Enabled = !this.chkUseHTTP.Checked;

            this.lblDomain.Enabled = this.txtDomain.Enabled = this.chkUseHTTP.Checked && this.chkTrustedConnection.Checked;
            this.chkRememberPassword.Enabled = this.lblLoginID.Enabled = this.lblPassword.Enabled = this.txtLoginID.Enabled = this.txtPassword.Enabled = !this.chkTrustedConnection.Checked || this.chkUseHTTP.Checked;

            if (this.chkUseHTTP.Checked && this.txtServerName.Text != "")
            {
                string strVirtualDir = "InSQLOn" + this.txtServerName.Text;
                string strBaseURL = "http://" + this.txtServerName.Text + "/";

                // Each of these assignments fires its own TextChanged, so one toggle can raise
                // OnChanged up to three times.
                this.txtVirtualDirectory.Text = strVirtualDir;
                this.txtBaseURL.Text = strBaseURL;
            }

            FireChangedEvent(sender, e);
        }

		private void txtBaseURL_TextChanged(object sender, System.EventArgs e)
		{
            FireChangedEvent(sender, e);
		}

		private void txtVirtualDirectory_TextChanged(object sender, System.EventArgs e)
		{
            FireChangedEvent(sender, e);
		}

        private void txtDomain_TextChanged(object sender, System.EventArgs e)
        {
            FireChangedEvent(sender, e);
        }

        /// <summary>
        /// Every child-control handler funnels here, forwarding the original sender and event args
        /// to all OnChanged subscribers; nothing happens when there are none.
        /// </summary>
        void FireChangedEvent(object sender, EventArgs e)
        {
            if (changedDelegate != null)
                changedDelegate(sender, e);

        }
		#endregion
    }
}
