/*
 * A Windows Forms user control, also registered for COM, that shows the servers of an
 * IServersInterface data store in an owner-drawn list and lets the user add, update, remove, log
 * on to and log off from them. It has two editing panels: serverConnectionControl for non-LGH
 * servers, and a name plus UNC path panel for LGH servers; LGHServerMode chooses which one is
 * active. Assigning Servers fills the list and subscribes to the store's add, remove and update
 * events, and from then on the list follows the store through those handlers. Most actions end by
 * calling EnableDisableControls, which recomputes button visibility and enabled state from the
 * selection, the typed name and the store. In update-only mode, renames are recorded in a table
 * that maps each original server name to its current name.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using ElleLix.Diagnostics;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.UI;
using System.IO;
using ElleLix.HistClient.Util;
using System.Security.Permissions;
namespace ElleLix.HistClient.UI
{
	/// <summary>
	/// aaServerListConfigurator provides a list of History servers and a managed interface for 
	/// adding, removing and controlling those servers. It uses the aaServerConnectionControl
	/// under the covers.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("49DA0685-5087-4a4a-82BB-03062402BD01")]
	[ComVisible(true)]
	[ProgId("ElleLix.HistClient.UI.aaServerListConfigurator")]
	[ToolboxBitmap(typeof(aaServerListConfigurator), "Images.ServerListConfigurator.bmp")]
	public class aaServerListConfigurator : System.Windows.Forms.UserControl, IServerListConfiguratorInterface
	{
        /// <summary>
        /// One localizer shared by all instances, used for message box and folder dialog text.
        /// </summary>
        static aaLocalizer s_localizer = aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");

		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.GroupBox grpServerConnection;
		private System.Windows.Forms.GroupBox grpServerList;
		private System.Windows.Forms.Button btnLogOn;
        private System.Windows.Forms.Button btnLogOff;
        internal System.Windows.Forms.Button btnAdd;
        internal System.Windows.Forms.Button btnUpdate;
        private IContainer components;

        private IServersInterface m_servers;
        private ListBox lstServers;		
        private aaServerConnectionControl serverConnectionControl;
        private GroupBox grpLGHServer;
        internal Button btnLGHUpdate;
        internal Button btnLGHAdd;
        private TextBox txtLGHServerName;
        private Label lblLGHUNCPath;
        private TextBox txtLGHUNCPath;
        private Label lblLGHServerName;
        /// <summary>
        /// Selects which panel edits and which name EnableDisableControls and btnAddUpdate_Click
        /// read; change it through LGHServerMode so the panel state follows.
        /// </summary>
        private bool m_LGHServerMode;
        /// <summary>
        /// When true, Add is hidden, Remove is disabled, and saving replaces the selected server
        /// instead of adding a new one.
        /// </summary>
        private bool m_bIsUpdateOnly;
        /// <summary>
        /// Keys are names as loaded from the store; values are current names after renames in
        /// update-only mode. It is null until Servers is first assigned a non-null store.
        /// </summary>
        public Hashtable m_serverNamesChanged;
        private Button btnBrowseUNCPath;
        private bool rttMode;

        /// <summary>
        /// Constructor with the same effect as the parameterless constructor.
        /// </summary>
        /// <param name="bIsUpdateOnly">Whether the updated server name should be recorded so the changed name can be broadcasted to other modules after resetting data store </param>
        [PermissionSet(SecurityAction.Demand, Name="Execution"),
        SecurityPermission(SecurityAction.Assert, ControlThread=true)]
        public aaServerListConfigurator(bool bIsUpdateOnly)
        {
            m_bIsUpdateOnly = bIsUpdateOnly;
            // Runs before InitializeComponent so that ApplyResources, which looks up resources by
            // the UI culture, loads them for the thread's formatting culture.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // Each Update button is placed exactly over its Add button, and LogOff over LogOn;
            // EnableDisableControls makes only one of each pair visible.
            btnUpdate.Size = btnAdd.Size;
            btnUpdate.Location = btnAdd.Location;
			btnLogOff.Size = btnLogOn.Size;
			btnLogOff.Location = btnLogOn.Location;
            btnLGHUpdate.Size = btnLGHAdd.Size;
            btnLGHUpdate.Location = btnLGHAdd.Location;
			// At this point no store is assigned, so the Add buttons come out disabled until
			// Servers is set.
			EnableDisableControls();
        }

        /// <summary>
        /// Creates a new aaServerListConfigurator.
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "Execution"),
        SecurityPermission(SecurityAction.Assert, ControlThread = true)]
        public aaServerListConfigurator()
            : this(false)
		{
		}

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose, not from the finalizer
			// path.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(aaServerListConfigurator));
            this.btnAdd = new System.Windows.Forms.Button();
            this.grpServerConnection = new System.Windows.Forms.GroupBox();
            this.serverConnectionControl = new ElleLix.HistClient.UI.aaServerConnectionControl();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.grpServerList = new System.Windows.Forms.GroupBox();
            this.lstServers = new System.Windows.Forms.ListBox();
            this.btnLogOff = new System.Windows.Forms.Button();
            this.btnLogOn = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.grpLGHServer = new System.Windows.Forms.GroupBox();
            this.btnBrowseUNCPath = new System.Windows.Forms.Button();
            this.btnLGHUpdate = new System.Windows.Forms.Button();
            this.btnLGHAdd = new System.Windows.Forms.Button();
            this.txtLGHServerName = new System.Windows.Forms.TextBox();
            this.lblLGHUNCPath = new System.Windows.Forms.Label();
            this.txtLGHUNCPath = new System.Windows.Forms.TextBox();
            this.lblLGHServerName = new System.Windows.Forms.Label();
            this.grpServerConnection.SuspendLayout();
            this.grpServerList.SuspendLayout();
            this.grpLGHServer.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAddUpdate_Click);
            // 
            // grpServerConnection
            // 
            this.grpServerConnection.Controls.Add(this.serverConnectionControl);
            this.grpServerConnection.Controls.Add(this.btnUpdate);
            this.grpServerConnection.Controls.Add(this.btnAdd);
            this.grpServerConnection.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.grpServerConnection, "grpServerConnection");
            this.grpServerConnection.Name = "grpServerConnection";
            this.grpServerConnection.TabStop = false;
            // 
            // serverConnectionControl
            // 
            resources.ApplyResources(this.serverConnectionControl, "serverConnectionControl");
            this.serverConnectionControl.Name = "serverConnectionControl";
            this.serverConnectionControl.OnChanged += new ElleLix.HistClient.UI.aaServerConnectionControl.ChangedDelegate(this.serverConnectionControl_OnChanged);
            // 
            // btnUpdate
            // 
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Click += new System.EventHandler(this.btnAddUpdate_Click);
            // 
            // grpServerList
            // 
            resources.ApplyResources(this.grpServerList, "grpServerList");
            this.grpServerList.Controls.Add(this.lstServers);
            this.grpServerList.Controls.Add(this.btnLogOff);
            this.grpServerList.Controls.Add(this.btnLogOn);
            this.grpServerList.Controls.Add(this.btnRemove);
            this.grpServerList.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpServerList.Name = "grpServerList";
            this.grpServerList.TabStop = false;
            // 
            // lstServers
            // 
            this.lstServers.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            resources.ApplyResources(this.lstServers, "lstServers");
            this.lstServers.Name = "lstServers";
            this.lstServers.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstServers_DrawItem);
            this.lstServers.SelectedIndexChanged += new System.EventHandler(this.lstServers_SelectedIndexChanged);
            // 
            // btnLogOff
            // 
            resources.ApplyResources(this.btnLogOff, "btnLogOff");
            this.btnLogOff.Name = "btnLogOff";
            this.btnLogOff.Click += new System.EventHandler(this.btnLogOff_Click);
            // 
            // btnLogOn
            // 
            resources.ApplyResources(this.btnLogOn, "btnLogOn");
            this.btnLogOn.Name = "btnLogOn";
            this.btnLogOn.Click += new System.EventHandler(this.btnLogOn_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // grpLGHServer
            // 
            this.grpLGHServer.Controls.Add(this.btnBrowseUNCPath);
            this.grpLGHServer.Controls.Add(this.btnLGHUpdate);
            this.grpLGHServer.Controls.Add(this.btnLGHAdd);
            this.grpLGHServer.Controls.Add(this.txtLGHServerName);
            this.grpLGHServer.Controls.Add(this.lblLGHUNCPath);
            this.grpLGHServer.Controls.Add(this.txtLGHUNCPath);
            this.grpLGHServer.Controls.Add(this.lblLGHServerName);
            this.grpLGHServer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.grpLGHServer, "grpLGHServer");
            this.grpLGHServer.Name = "grpLGHServer";
            this.grpLGHServer.TabStop = false;
            // 
            // btnBrowseUNCPath
            // 
            resources.ApplyResources(this.btnBrowseUNCPath, "btnBrowseUNCPath");
            this.btnBrowseUNCPath.Name = "btnBrowseUNCPath";
            this.btnBrowseUNCPath.UseVisualStyleBackColor = true;
            this.btnBrowseUNCPath.Click += new System.EventHandler(this.btnBrowseUNCPath_Click);
            // 
            // btnLGHUpdate
            // 
            resources.ApplyResources(this.btnLGHUpdate, "btnLGHUpdate");
            this.btnLGHUpdate.Name = "btnLGHUpdate";
            this.btnLGHUpdate.Click += new System.EventHandler(this.btnAddUpdate_Click);
            // 
            // btnLGHAdd
            // 
            resources.ApplyResources(this.btnLGHAdd, "btnLGHAdd");
            this.btnLGHAdd.Name = "btnLGHAdd";
            this.btnLGHAdd.Click += new System.EventHandler(this.btnAddUpdate_Click);
            // 
            // txtLGHServerName
            // 
            this.txtLGHServerName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtLGHServerName, "txtLGHServerName");
            this.txtLGHServerName.Name = "txtLGHServerName";
            this.txtLGHServerName.TextChanged += new System.EventHandler(this.txtLGHServerName_TextChanged);
            // 
            // lblLGHUNCPath
            // 
            resources.ApplyResources(this.lblLGHUNCPath, "lblLGHUNCPath");
            this.lblLGHUNCPath.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblLGHUNCPath.Name = "lblLGHUNCPath";
            // 
            // txtLGHUNCPath
            // 
            resources.ApplyResources(this.txtLGHUNCPath, "txtLGHUNCPath");
            this.txtLGHUNCPath.Name = "txtLGHUNCPath";
            this.txtLGHUNCPath.TextChanged += new System.EventHandler(this.txtLGHUNCPath_TextChanged);
            // 
            // lblLGHServerName
            // 
            resources.ApplyResources(this.lblLGHServerName, "lblLGHServerName");
            this.lblLGHServerName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblLGHServerName.Name = "lblLGHServerName";
            // 
            // aaServerListConfigurator
            // 
            this.Controls.Add(this.grpLGHServer);
            this.Controls.Add(this.grpServerList);
            this.Controls.Add(this.grpServerConnection);
            resources.ApplyResources(this, "$this");
            this.Name = "aaServerListConfigurator";
            this.grpServerConnection.ResumeLayout(false);
            this.grpServerList.ResumeLayout(false);
            this.grpLGHServer.ResumeLayout(false);
            this.grpLGHServer.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// When the selection in the list changes, the properties of the server connection
		/// control reflect the properties of the control
		/// </summary>
		private void lstServers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (SelectedServer != null)
			{
				// An LGH selection clears serverConnectionControl and loads the LGH fields; any
				// other selection loads the connection control and blanks the LGH fields.
				if (SelectedServer.ServerType != aaServerType.LGH)
				{
					serverConnectionControl.Server = SelectedServer;
					btnUpdate.Enabled = false;
					LGHServerName = string.Empty;
					LGHUNCPath = string.Empty;
				}
				else
				{
					serverConnectionControl.Server = null;
					btnLGHUpdate.Enabled = false;
                    LGHServerName = SelectedServer.ServerName;
                    LGHUNCPath = SelectedServer.UNCPath;
				}
			}
			EnableDisableControls();
            
            // Setting the fields above raises TextChanged, which calls EnableDisableUpdateButtons
            // as if the user had edited. Turning all four buttons off here means a fresh selection
            // starts with nothing to apply.
            if(SelectedServer != null)
            btnUpdate.Enabled = btnAdd.Enabled = btnLGHAdd.Enabled = btnLGHUpdate.Enabled = false;
		}

		/// <summary>
		/// Remove the selected items.
		/// </summary>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			// The loop condition changes only when the item leaves lstServers, which in this
			// control happens in OnServerRemoved when the store raises its removal event.
			while (lstServers.SelectedItems.Count > 0)
			{
				Servers.Remove(SelectedServer);
			}
			// Clearing the names raises change events that enable buttons, so the next line turns
			// them off again.
			serverConnectionControl.ServerName = "";
			LGHServerName = "";
			EnableDisableControls();
			btnUpdate.Enabled = btnAdd.Enabled = btnLGHUpdate.Enabled = btnLGHAdd.Enabled = false;
		}

		/// <summary>
		/// Add an item (or update the existing item)
		/// Depends on button being pressed, update server or add a new server 
		/// </summary>
		private void btnAddUpdate_Click(object sender, System.EventArgs e)
		{
            // The name comes from whichever panel is active; it decides both the lookup below and
            // the name of any new server.
            string newName = string.Empty;

            if (LGHServerMode)
            {
                newName = LGHServerName;
            }
            else
            {
                newName = serverConnectionControl.ServerName;
            }

            if (LGHServerMode)
            {
                // A missing or unreachable folder only warns. Answering Yes keeps the path as
                // typed, and answering No aborts the save.
                if (!Directory.Exists(LGHUNCPath))
                {
                    if (aaSandBox.MessageBox(
                    Parent,
                    s_localizer.GetString("aaServerListConfigurator_UNCnotPresent"),
                    s_localizer.GetString("aaServerListConfigurator_FailedToConnect"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        return;
                    }
                }
            }

            // Update-only mode always edits the selected entry, so without a selection there is
            // nothing to do.
            if (m_bIsUpdateOnly && lstServers.SelectedItem == null)
            {
                return;
            }
            if (m_bIsUpdateOnly)
            {
                string origServerName = string.Empty;
                if (this.m_serverNamesChanged != null)
                {
                    // Finds the original key whose current value is the selected name. Example:
                    // loaded as {A:A}; renaming A to B gives {A:B}; renaming B to C then finds key
                    // A and stores {A:C}. If no key matches, the selected name is added as its own
                    // key.
                    foreach (string originalName in this.m_serverNamesChanged.Keys)
                    {
                        if (lstServers.SelectedItem.ToString() == (string)this.m_serverNamesChanged[originalName])
                        {
                            origServerName = originalName;
                            break;
                        }
                    }

                    if (!string.IsNullOrEmpty(origServerName))
                    {
                        this.m_serverNamesChanged[origServerName] = newName;
                    }
                    else
                    {
                        this.m_serverNamesChanged[lstServers.SelectedItem.ToString()] = newName;
                    }
                }
                // On a rename the old entry is removed, so the lookup below misses and the add
                // branch creates the server under its new name. With the same name, the existing
                // entry is updated in place.
                if (lstServers.SelectedItem.ToString() != newName)
                {
                    Servers.Remove(SelectedServer); // remove the original server name
                }						
            }

            // FindStringExact compares against each item's display text and ignores case, so
            // "srv1" finds an existing "SRV1" and takes the update path.
            int index = lstServers.FindStringExact(newName);
		    if (index >= 0)
			{
				IServerInterface server = lstServers.Items[index] as IServerInterface;
				if (LGHServerMode)
				{
					server.UNCPath = LGHUNCPath;
				}
				else
				{
					// The existing object is changed in place and then handed to the store to
					// persist.
					serverConnectionControl.CopyTo(server);
				}

                Cursor c = aaUtilities.SetWaitCursor();
                bool bUpdated = Servers.Update(server);
                aaUtilities.RestoreCursor(c); 
				// Trace.Assert only reports to trace listeners when the store refuses; execution
				// continues either way.
				Trace.Assert(bUpdated, "Impossible!", "The server was NOT updated!");
			}
			else
			{
                Cursor c = aaUtilities.SetWaitCursor();
                // The server type is set from the active panel, so an LGH save never produces a
                // non-LGH server and the reverse.
                IServerInterface server = aaServerFactory.Create(newName) as IServerInterface;
				if (LGHServerMode)
				{
					server.UNCPath = LGHUNCPath;
					server.ServerType = aaServerType.LGH;
				}
				else
				{
					serverConnectionControl.CopyTo(server);
					server.ServerType = aaServerType.Melnovo;
				}
				// The store's add event puts the new server into lstServers through OnServerAdded,
				// so the reselect below can find it.
				bool bAdded = Servers.AddServer(server);
				if (!LGHServerMode)
				{
					// Only non-LGH servers are logged on at once. A failed logon shows a message,
					// but the server stays in the list.
					LogOn(server);
				}
				aaUtilities.RestoreCursor(c);

				Trace.Assert(bAdded, "Impossible!", "The server was NOT added!");
			}
			// Reselecting by name raises SelectedIndexChanged when the selection changes, which
			// reloads the panels from the saved server.
			lstServers.SetSelected(lstServers.FindStringExact(newName), true);
			EnableDisableControls();
		    btnUpdate.Enabled = btnAdd.Enabled = btnLGHAdd.Enabled = btnLGHUpdate.Enabled = false;
		}

		/// <summary>
		/// Logon to the selected server.
		/// </summary>
		private void btnLogOn_Click(object sender, System.EventArgs e)
		{
			LogOn(SelectedServer);
			EnableDisableControls();
		}

		/// <summary>
		/// Logoff of the selected server.
		/// </summary>
		private void btnLogOff_Click(object sender, System.EventArgs e)
		{
			// Reached only through btnLogOff, which EnableDisableControls enables only when an
			// item is selected.
			SelectedServer.LogOff();
			EnableDisableControls();
		}

		/// <summary>
		/// When any property on the server has changed...enable the update button. 
		/// </summary>
		private void serverConnectionControl_OnChanged(object source, EventArgs args)
		{
			// Any edit in the connection control counts as a pending change to apply.
			EnableDisableUpdateButtons();
		}

		/// <summary>
		/// When the LGH server name changes, enable the update button.
		/// </summary>
		private void txtLGHServerName_TextChanged(object sender, EventArgs e)
		{
			EnableDisableUpdateButtons();
		}

		/// <summary>
		/// When the LGH UNC path changes, enable the update button.
		/// </summary>
		private void txtLGHUNCPath_TextChanged(object sender, EventArgs e)
		{
			EnableDisableUpdateButtons();
		}

		/// <summary>
		/// Utility method.
		/// </summary>
		private void EnableDisableUpdateButtons()
		{
			// Only the update button of the active panel is enabled; EnableDisableControls may
			// then disable it again, for example when the name belongs to a server of the other
			// type.
			if (LGHServerMode)
			{
				btnLGHUpdate.Enabled = true;
			}
			else
			{
				btnUpdate.Enabled = true;
			}
			EnableDisableControls();
		}

		/// <summary>
		/// An event handler for dealing with server additions from the underlying data store
		/// </summary>
		private void OnServerAdded(object sender, aaServerListChangeArgs args)
		{
			// Together with OnServerRemoved, this is how lstServers follows the store; the buttons
			// change the store, not the list.
			lstServers.Items.Add(args.Server);
		}
		/// <summary>
		/// An event handler for dealing with server updates from the underlying data store
		/// </summary>
		private void OnServerUpdated(object sender, aaServerListChangeArgs args)
		{
			// An updated server keeps its list entry; the Invalidate in EnableDisableControls
			// redraws it with its new state.
			if (!lstServers.Items.Contains(args.Server))
			{
				Logger.LogTrace("Should never happen!, a server was said to be updated, but was never there to begin with!!!");
			}
		}

		/// <summary>
		/// An event handler for dealing with server removal from the underlying data store
		/// </summary>
		private void OnServerRemoved(object sender, aaServerListChangeArgs args)
		{
			lstServers.Items.Remove(args.Server);
		}

		#region Properties Exposed
		/// <summary>
		/// Gets ors sets the data store abstraction. This tells the list what to display and where 
		/// to get and persist its values.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IServersInterface Servers
		{
			get{return m_servers;}
			set 
			{
				// Unsubscribing first means a replaced store can no longer add to or remove from
				// this list.
				if(m_servers != null)
				{
					m_servers.OnServerAdded -= this.OnServerAdded;
					m_servers.OnServerRemoved -= this.OnServerRemoved;
					m_servers.OnServerUpdated -= this.OnServerUpdated;
				}
				m_servers= value;
				if(m_servers != null)
				{
					// The list is rebuilt from the new store, and the rename table starts as an
					// identity map, for example {A:A, B:B}, so later renames can be traced back to
					// their loaded names.
					lstServers.Items.Clear();
					lstServers.Items.AddRange(m_servers.Items);
					m_servers.OnServerAdded += this.OnServerAdded;
					m_servers.OnServerRemoved += this.OnServerRemoved;
					m_servers.OnServerUpdated += this.OnServerUpdated;
					EnableDisableControls();
                    // Added to hash origianl server name as keys and their values,
                    // This information is required so changed server names can be broadcasted
                    // to other modules after resetting data store                    
                    m_serverNamesChanged = new Hashtable();
                    foreach (IServerInterface server in m_servers.Items)
                    {
                        m_serverNamesChanged[server.ServerName] = server.ServerName;
                    }
				}
			}
		}

		/// <summary>
		/// Gets or sets the currently selected server.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IServerInterface SelectedServer
		{
			get
			{
				// Returns null when nothing is selected or the selected item does not implement
				// IServerInterface.
				return lstServers.SelectedItem as IServerInterface;
			}
			set
			{
				lstServers.SelectedItem = value;
			}
		}

        /// <summary>
        /// The value that controls whether to manage an BWC or LGH server object
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool LGHServerMode
        {
            get { return m_LGHServerMode; }
            set 
            {
                m_LGHServerMode = value;
                // Enables the panel for the new mode at once, without waiting for the next
                // EnableDisableControls.
                EnableDisableServerModeControls();
            }
        }

		/// <summary>
		/// Gets and sets the LGH server name that the configurator is trying to view or add. 
		/// This property is for internal use and will not be persisted at design time.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string LGHServerName
		{
			get
			{
				// Both getters and setters trim, so leading and trailing spaces never reach name
				// lookups or the store.
				return txtLGHServerName.Text.Trim();
			}
			set
			{
                // Null is rejected; callers clear the field with an empty string instead.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
				txtLGHServerName.Text = value.Trim();
			}
		}

		/// <summary>
		/// Gets and sets the LGH History Blocks datasource UNC path.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string LGHUNCPath
		{
			get
			{
				return txtLGHUNCPath.Text.Trim();
			}
			set
			{
				txtLGHUNCPath.Text = value.Trim();
			}
		}

        /// <summary>
        /// Gets or sets the RTT mode flag, which is passed on to the server connection control.
        /// </summary>
        [Browsable(false)]
        public bool RttMode
        {
            get { return rttMode; }
            set
            {
                rttMode = value;
                // Forwarded at once, so the connection control follows the flag without another
                // call.
                serverConnectionControl.RttMode = rttMode;
            }
        }

        /// <summary>
        /// Returns the live table, not a copy; callers see later renames and can change entries.
        /// </summary>
        public Hashtable ServerNamesChanged
        {
            get { return m_serverNamesChanged; }
        }

		#endregion
		/// <summary>
		/// Sets control state based on selected server mode
		/// </summary>
		private void EnableDisableServerModeControls()
		{
			// In LGH mode the logon buttons are hidden because LGH servers are not logged on from
			// here.
			if (m_LGHServerMode)
			{
				grpServerConnection.Enabled = false;
				grpLGHServer.Enabled = true;
				btnLogOff.Visible = false;
				btnLogOn.Visible = false;
				txtLGHServerName.Enabled = true;
				lblLGHUNCPath.Enabled = true;
				txtLGHUNCPath.Enabled = true;
				lblLGHServerName.Enabled = true;
                btnBrowseUNCPath.Enabled = true;
			}
			else
			{
				grpServerConnection.Enabled = true;
                grpLGHServer.Enabled = false;
			}
		}

		/// <summary>
		/// Depending upon the state of the server list, enable or disable the controls.
		/// </summary>
		private void EnableDisableControls()
		{
			// LGH servers are flagged so they cannot be logged on to or updated through the
			// connection panel.
			bool selectedIsLGH = false;
			if (SelectedServer != null)
			{
				if (SelectedServer.ServerType == aaServerType.LGH)
					selectedIsLGH = true;
			}
            string newName = string.Empty;
            if (LGHServerMode)
            {
                newName = LGHServerName;
            }
            else
            {
                newName = serverConnectionControl.ServerName;
            }
			// Log on, log off and remove all need at least one selected item.
			btnLogOn.Enabled = btnLogOff.Enabled = btnRemove.Enabled = lstServers.SelectedItems.Count > 0;
			if (LGHServerMode)
			{
				// Adding needs a non-empty name in the active panel and an assigned store.
				btnLGHAdd.Enabled = newName.Length > 0 && (null != m_servers);
			}
			else
			{
				btnAdd.Enabled = newName.Length > 0 && (null != m_servers);
			}

		    bool serverFound = false;
			bool serverTypeAllowed = true;
            if (m_servers != null)
            {
                // A name already in the store switches the panel from Add to Update. If that
                // server is of the other type, for example typing a non-LGH server's name in LGH
                // mode, Update is shown but disabled.
                IServerInterface serverAlreadyInList = m_servers.GetServer(newName);
                if (serverAlreadyInList != null)
                {
                    serverFound = true;
                    
                    if (LGHServerMode && serverAlreadyInList.ServerType == aaServerType.LGH)
                        serverTypeAllowed = true;
                    else if(!LGHServerMode && serverAlreadyInList.ServerType != aaServerType.LGH)
                        serverTypeAllowed = true;
                    else
                        serverTypeAllowed = false;
                }

            }

			if (LGHServerMode)
			{
				// The assignment inside the expression makes Update visible exactly when the name
				// exists, with Add taking the opposite state.
				btnLGHAdd.Visible = !(btnLGHUpdate.Visible = serverFound);
			}
			else
			{
				btnAdd.Visible = !(btnUpdate.Visible = serverFound);
			}

			if (serverFound && !serverTypeAllowed)
				btnUpdate.Enabled = btnLGHUpdate.Enabled = false;

			// In non-LGH mode with a selection, only one of LogOn or LogOff is visible, chosen by
			// the selected server's logon state.
			if (btnLogOn.Enabled && !LGHServerMode)
			{
				btnLogOn.Visible = !(btnLogOff.Visible = this.LoggedOn(lstServers.SelectedIndex));
			}

			if (selectedIsLGH)
			{
				// Runs after the logon toggle above, so an LGH selection ends with both logon
				// buttons and Update disabled whatever was set earlier.
				btnLogOn.Enabled = btnLogOff.Enabled = btnUpdate.Enabled = false;
			}

			EnableDisableServerModeControls();

			// Update-only mode overrides everything above: Add hidden, Update shown and enabled,
			// Remove disabled.
			if (m_bIsUpdateOnly)
			{
				btnAdd.Visible = false;
				btnUpdate.Visible = true;
				btnUpdate.Enabled = true;
                btnRemove.Enabled = false;
			}

			// Forces an owner-draw repaint so italic and gray styling reflect current logon state
			// and mode.
			lstServers.Invalidate();
        }

		/// <summary>
		/// Returns true if the server at the indexed position in the list is logged on.
		/// </summary>
		private bool LoggedOn(int index)
		{
			// The index must be valid; the only caller checks that an item is selected first.
			return ((IServerInterface)lstServers.Items[index]).LoggedOn;
		}

		/// <summary>
		/// A utility to log on to the specified server and display an error if it fails
		/// </summary>
		private void LogOn(IServerInterface s)
		{
		    // The wait cursor covers only the logon call and is restored before any error dialog
		    // appears.
		    Cursor c = aaUtilities.SetWaitCursor();
		    string err;
		    bool ret = s.LogOn(out err);
		    aaUtilities.RestoreCursor(c);
            c = null;
		    if (!ret)
		    {
		        aaSandBox.MessageBox(
		            Parent,
		            err,
		            s_localizer.GetString("aaServerListConfigurator_FailedToConnect"),
		            MessageBoxButtons.OK,
		            MessageBoxIcon.Warning);
		    }
		}

		/// <summary>
		/// This function is called by the regasm utility when the container is registered.
		/// </summary>
		[ComRegisterFunction]
		static void ComRegister(Type t)
		{
			// Registration and unregistration are delegated to aaCOMInterop when regasm processes
			// this type.
			aaCOMInterop.ComRegister(t, true);
		}

		/// <summary>
		/// This function is called by the regasm utility when the container is unregistered.
		/// </summary>
		[ComUnregisterFunction]
		static void ComUnregister(Type t)
		{
			aaCOMInterop.ComUnregister(t);
        }

        /// <summary>
        /// Lets a host hide the LGH panel and read where that panel starts.
        /// </summary>
        public void HideGroupBoxLGHServer()
        {
            this.grpLGHServer.Visible = false;
        }
        public int GetGroupBoxLGHServerTop()
        {
            return this.grpLGHServer.Top;

        }

        /// <summary>
        /// The owner draw uses styling to show state. Servers of the type the current mode does not
        /// edit are drawn gray. Non-LGH servers are italic when logged off; in LGH mode they are
        /// gray in both cases.
        /// </summary>
        private void lstServers_DrawItem(object sender, DrawItemEventArgs e)
        {
            ListBox lb = (ListBox)sender;
            e.DrawBackground();
            e.DrawFocusRectangle();

            // Background and focus are drawn even for index -1, which the list uses when it is
            // empty, so that case still paints cleanly.
            if (e.Index < 0)
            {
                return;
            }

            IServerInterface server = (IServerInterface)lb.Items[e.Index];

            if (this.LGHServerMode)
            {
                if (server.ServerType != aaServerType.LGH)
                {
                    if (server.LoggedOn)
                    {
                        // Fonts and brushes are created per item and released by using, so each
                        // repaint frees its own GDI objects.
                        using (Font font = new Font(e.Font.FontFamily.Name, e.Font.SizeInPoints, FontStyle.Regular))
                        {
                            e.Graphics.DrawString(server.Name, font, Brushes.Gray, e.Bounds);
                        }
                    }
                    else
                    {
                        using (Font font = new Font(e.Font.FontFamily.Name, e.Font.SizeInPoints, FontStyle.Italic))
                        {
                            e.Graphics.DrawString(server.Name, font, Brushes.Gray, e.Bounds);
                        }
                    }
                }
                else
                {
                    using (Brush brush = new SolidBrush(e.ForeColor))
                    {
                        e.Graphics.DrawString(server.Name, e.Font, brush, e.Bounds);
                    }
                }
            
            }
            else
            {
                if (server.ServerType != aaServerType.LGH)
                {
                    if (server.LoggedOn)
                    {
                        using (Brush brush = new SolidBrush(e.ForeColor))
                        {
                            e.Graphics.DrawString(server.Name, e.Font, brush, e.Bounds);
                        }
                    }
                    else
                    {
                        using (Font font = new Font(e.Font.FontFamily.Name, e.Font.SizeInPoints, FontStyle.Italic))
                        {
                            using (Brush brush = new SolidBrush(e.ForeColor))
                            {
                                e.Graphics.DrawString(server.Name, font, brush, e.Bounds);
                            }
                        }
                    }
                }
                else
                {
                    using (Font font = new Font(e.Font.FontFamily.Name, e.Font.SizeInPoints, FontStyle.Regular))
                    {
                        e.Graphics.DrawString(server.Name, font, Brushes.Gray, e.Bounds);
                    }
                }
            }
        }

        /// <summary>
        /// The folder dialog cannot create folders. A chosen path is written to the UNC text box,
        /// whose TextChanged then enables the LGH update button.
        /// </summary>
        private void btnBrowseUNCPath_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbDialog = new FolderBrowserDialog())
            {
                fbDialog.Description = s_localizer.GetString("aaServerListConfigurator_browserDesc");
                fbDialog.ShowNewFolderButton = false;
                DialogResult result = fbDialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    txtLGHUNCPath.Text = fbDialog.SelectedPath;
                }
            }
        }
    }
}
