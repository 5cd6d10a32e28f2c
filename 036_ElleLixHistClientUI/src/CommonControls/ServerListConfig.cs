/*
 * Lets the user keep a list of historian servers in a dialog. Each entry is either a SQL Server
 * historian with login settings and timeouts, or a local historian reached through a UNC folder
 * path. The form mirrors the RTTServers collection passed in through Servers and reloads
 * lstServers from its events; list box indexes are used directly on Servers.Items, so both must
 * hold the same order. Typing a name or picking a list entry fills the fields and switches between
 * Add and Update, and AddOrUpdateServer validates the fields before it adds or updates the server
 * and logs it on. The two radio buttons decide which fields are live, which name box is read and
 * how the owner-drawn list greys its entries, while m_bCloseCancel carries a choice to stay open
 * from the Close button into FormClosing.
 */
using System;
using System.Windows.Forms;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Collections.Generic;
using System.Data.Sql;
using System.Data;

namespace ElleLix.HistClient.UI.CommonControls
{
    /// <summary>
    /// This part of the file is to do add/remove servers
    /// </summary>


    public partial class ServerListConfig : System.Windows.Forms.Form
    {
        /// <summary>
        /// SQL Server authentication modes
        /// </summary>
        public enum SQLServerAuthenticationMode
        {
            /// <summary>
            /// Windows Integrated (Trusted Connection)
            /// </summary>
            WindowsIntegratedMode = 0,
            /// <summary>
            /// Windows Account (i.e. Use SQL server login using windows account)
            /// </summary>
            WindowsAccountMode = 1,
            /// <summary>
            /// SQL Server (i.e., use SQL server login using SQL Server account)
            /// </summary>
            SqlServerMode = 2
        };

        /// <summary>
        /// Server List Config initialisation
        /// </summary>
        public ServerListConfig()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }


        #region Public Members

        /// <summary>
        /// The Server List
        /// </summary>
        public RTTServers Servers {
            get
            {
                return m_servers;
            }
            set
            {
                // Detaching from the previous collection first stops its add, remove and update
                // events from rebuilding this form's list after it has been replaced; removing a
                // freshly built delegate works because delegates compare equal by target and
                // method.
                if(m_servers != null)
                {
                    m_servers.OnServerAdded -= new ServerListChangeDelegate(OnServerAdded);
                    m_servers.OnServerRemoved -= new ServerListChangeDelegate(OnServerRemoved);
                    m_servers.OnServerUpdated -= new ServerListChangeDelegate(OnServerUpdated);
                }

                m_servers = value;
                if (m_servers != null)
                {
                    // The list box is reloaded in the collection's order, which lets other
                    // handlers use a list box index directly on Servers.Items; assigning null
                    // leaves the current entries on screen.
                    lstServers.Items.Clear();
                    lstServers.Items.AddRange(m_servers.Items);

                    // Subscribing after the reload keeps the list box in step with later changes
                    // made through the collection.
                    m_servers.OnServerAdded += new ServerListChangeDelegate(OnServerAdded);
                    m_servers.OnServerRemoved += new ServerListChangeDelegate(OnServerRemoved);
                    m_servers.OnServerUpdated += new ServerListChangeDelegate(OnServerUpdated);
                }
            }
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Defaults are filled first, then the authentication controls are set for the default
        /// mode, Add is shown rather than Update, and both log on buttons stay hidden until a SQL
        /// historian entry is selected.
        /// </summary>
        private void ServerListConfig_Load(object sender, EventArgs e)
        {
            // Set the SQL SERVER Default Values
            SetDefaultInsqlValues();
            // Enable the Authentication Controls
            AuthenticationEnableOrDisableControls();
            // Enable Or Disable Buttons
            EnableAddUpdateButtons(false);
            // Sign Out Disable for Start
            btnLogOn.Visible = false;
            btnLogOff.Visible = false;

        }

        /// <summary>
        /// This method loads the SQL SERVER default values
        /// </summary>
        private void SetDefaultInsqlValues()
        {
            // Also called on every radio button change, so switching server type discards whatever
            // was typed into these fields.
            txtUserName.Text = aaServerConstants.DEFAULTUSERNAME;
            txtPassword.Text = aaServerConstants.DEFAULTPASSWORD;
            // When the name was not already empty, clearing it raises cboServerName_TextChanged,
            // which recomputes which of Add and Update is shown.
            cboServerName.Text = "";
            // Index 0 is Windows Integrated. When this changes the index, SelectedIndexChanged
            // runs AuthenticationEnableOrDisableControls, which blanks and disables the user name
            // and password set just above; when the index was already 0 no event fires and the
            // defaults stay in the boxes.
            cboAuthenticationMode.SelectedIndex = 0;
            txtVirDirectory.Text = aaServerConstants.DEFAULTVIRTUALDIRECTORYNAME;
            txtBaseURL.Text = aaServerConstants.DEFAULTBASEURLADDRESS;
        }


        /// <summary>
        /// Get the list of SQL Servers
        /// </summary>
        /// <returns>a list of SQL Servers</returns>
        public static List<string> GetSQLServerList()
        {
            List<string> list = new List<string>();
            // The enumeration blocks until the network scan finishes, so callers show a wait
            // cursor around it.
            DataTable sqlServers = SqlDataSourceEnumerator.Instance.GetDataSources();

            for (int i = 0; i < sqlServers.Rows.Count; i++)
            {
                // Each row carries a machine name and an instance name; a default instance has an
                // empty or DBNull instance name, and DBNull.ToString() gives an empty string, so
                // both take the first branch.
                string serverName = sqlServers.Rows[i]["ServerName"].ToString();
                string instanceName = sqlServers.Rows[i]["InstanceName"].ToString();

                if (instanceName.Length == 0)
                {
                    list.Add(serverName);
                   
                }
                else
                {
                    // A named instance is joined with a backslash, so server DB1 with instance
                    // SQLEXPRESS becomes DB1\SQLEXPRESS.
                    list.Add(serverName + "\\" + instanceName);
                    
                }
            }

            list.Sort();

            // Inserting after the sort keeps (local) first whatever the other names are; when
            // nothing is found the list holds only (local).
            list.Insert(0, "(local)");

            return list;
        }

        /// <summary>
        /// Rebuilds the whole list rather than appending args.Server, so the list box order stays
        /// identical to m_servers.Items, which the index-based lookups elsewhere depend on.
        /// </summary>
        private void OnServerAdded(object sender, aaServerListChangeArgs args)
        {
            lstServers.Items.Clear();
            lstServers.Items.AddRange(m_servers.Items);
        }

        private void OnServerUpdated(object sender, aaServerListChangeArgs args)
        {
            lstServers.Items.Contains(args.Server);
            // Clearing and reloading also drops the current selection, so after an update no entry
            // is selected.
            lstServers.Items.Clear();
            lstServers.Items.AddRange(m_servers.Items);
        }

        private void OnServerRemoved(object sender, aaServerListChangeArgs args)
        {
            // Removing the single item keeps the remaining entries in the collection's order; the
            // item is found by equality with args.Server.
            lstServers.Items.Remove(args.Server);
        }

        /// <summary>
        /// Get the Authentication mode from the drop down
        /// </summary>
        /// <returns> Trusted Connnection (i.e. Windows Integrated (TRUE)  or Windows Account (TRUE)  or SQLSERVER (false)</returns>
        private bool GetTrustedConnection()
        {
            bool retVal;  
            // Only SQL Server mode (index 2) gives false. Both Windows modes and any other index,
            // including -1 with nothing selected, give true.
            switch (cboAuthenticationMode.SelectedIndex)
            {
                    case (int)SQLServerAuthenticationMode.SqlServerMode:
                    retVal = false;
                    break;
                    case (int)SQLServerAuthenticationMode.WindowsIntegratedMode: 
                    retVal = true;                
                    break;                            
                    case (int)SQLServerAuthenticationMode.WindowsAccountMode:
                    default:
                    retVal = true;                
                    break;
             
            }
            return retVal;
        }

        /// <summary>
        /// Set the RTT Server Properties
        /// </summary>
        /// <param name="server"></param>
        private void SetServerProperties(RTTServer server)
        {
            // Used both for stored entries and for the temporary server in
            // btnTestConnection_Click, so a test runs with exactly the settings a save would
            // store.
            server.TrustedConnection = GetTrustedConnection();
            server.LoginID = txtUserName.Text;
            server.Password = txtPassword.Text;
            server.RetainPassword = chkRememberPass.Checked;
            // The spin boxes hold whole seconds from 0 to 600, so the casts lose nothing; for
            // example a query timeout of 120 is stored as 120.
            server.LoginTimeout = (int)nudConnectionTimeout.Value;
            server.QueryTimeout = (int)nudQueryTimeout.Value;
            // UseHttp is written as false every time, while the base URL and virtual directory
            // text are still copied.
            server.UseHttp = false;
            server.BaseURLAddress = txtBaseURL.Text;
            server.VirtualDirectoryName = txtVirDirectory.Text;
            server.Domain = txtDomain.Text;
            
        }

        /// <summary>
        /// Get the Authentication Mode
        /// </summary>
        /// <param name="selectedIndex">The Selected index</param>
        /// <returns>The display name of the authentication mode, or an empty string for an unknown index</returns>
        private string GetAuthenticationMode(int selectedIndex)
        {
            string strRetVal = "";
            switch (selectedIndex)
            {
                case (int)SQLServerAuthenticationMode.WindowsIntegratedMode:
                    strRetVal = "Windows Integrated";
                    break;
                case (int)SQLServerAuthenticationMode.WindowsAccountMode:
                    strRetVal = "Windows Account";
                    break;
                case (int)SQLServerAuthenticationMode.SqlServerMode:
                    strRetVal = "SQL Server";
                    break;

            }

            return strRetVal;
        }

        /// <summary>
        /// Both the Add and Update buttons are wired to this handler; AddOrUpdateServer decides
        /// which action applies from whether the name is already listed.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            // Add or update the server
            AddOrUpdateServer();
        }

        private void AddOrUpdateServer()
        {
            // The radio buttons select which name box is read: the combo box for a SQL historian,
            // the text box for a local historian.
            String serverName = null;
            if (radioHistorian.Checked == true)
            {
                serverName = cboServerName.Text;
            }
            else
            {
                serverName = txtLGHServerName.Text;
            }

            // Only an exactly empty name is rejected; focus returns to the box the user must fill.
            if(serverName == "")
            {
                aaSandBox.MessageBox(this, Resources.ServerListConfig_EmptyServerNameEntered, Resources.ServerListConfig_EmptyServerName, MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Set the focus
                if (radioHistorian.Checked == true)
                    cboServerName.Focus();
                else
                    txtLGHServerName.Focus();

                return;
            }

            // Local historian entries need a UNC folder path. An empty path stops here; a path
            // that Directory.Exists cannot find asks Yes or No, where Yes keeps the path and
            // continues and No moves focus to Browse and stops.
            if (radioLGH.Checked == true)
            {
                if (txtUNCPath.Text == "")
                {
                    aaSandBox.MessageBox(this, Resources.ServerListConfig_UNCEmpty, Resources.ServerListConfig_FailedToConnect, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtUNCPath.Focus();
                    return;
                }
           
           
                if (Directory.Exists(txtUNCPath.Text) == false)
                {
                   
                    if (aaSandBox.MessageBox(this, Resources.ServerListConfig_UNCnotPresent, Resources.ServerListConfig_FailedToConnect, MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                    {
                        btnBrowse.Focus();
                        return;
                    }
                    
                  
                }
            }

            // does the name exist?
            int server = lstServers.FindStringExact(serverName);

            // It does already exit, we cannot just add it again
            if (server >= 0)
            {
                // FindStringExact matched the name against each item's display text, ignoring
                // case, and returned -1 when nothing matched; the found index is used on the list
                // box items.
                RTTServer rttserver = lstServers.Items[server] as RTTServer;
                
                // If the server exists with the other server type than the one
                // being added, give error message
                if (rttserver.ServerType == aaServerType.LocalHistorian)
                {
                    // A name already used by an entry of the other type is refused: a local
                    // historian cannot be added again as a SQL historian, nor the reverse. Only
                    // the same type falls through to the update.
                    if (radioHistorian.Checked)
                    {
                        aaSandBox.MessageBox(this, Resources.ServerListConfig_DuplicateServerAddAgain, Resources.ServerListConfig_DuplicateServer,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    if (radioLGH.Checked)
                    {
                        aaSandBox.MessageBox(this, Resources.ServerListConfig_DuplicateServerAddAgain, Resources.ServerListConfig_DuplicateServer,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                // Update server properties
                if (radioHistorian.Checked && (rttserver != null))
                {
                    // A SQL historian gets all its login fields rewritten; a local historian only
                    // gets its UNC path.
                    SetServerProperties(rttserver);
                }
                else
                {
                    rttserver.UNCPath = txtUNCPath.Text;
                }
               
                // Set wait cursor
                Cursor oldCursor = aaUtilities.SetWaitCursor();

                bool bUpdated = Servers.Update(rttserver);
                // Logon
                string strError;
                // SQL historians are logged on again with the new settings; the error text is not
                // shown here, and the grey italic drawing of entries that are not logged on shows
                // the outcome.
                if (radioHistorian.Checked)
                {
                    rttserver.LogOn(out strError);
                }

                // Restore cursor
                aaUtilities.RestoreCursor(oldCursor);

                // we should always see bUpdated true
                System.Diagnostics.Trace.Assert(bUpdated == true, "Impossible!", "The server was NOT updated!");
                // Clearing the flag tells btnClose_Click that the save went through and the form
                // may close; every early return above leaves the flag as the caller set it.
                m_bCloseCancel = false;
            }
            else
            {
                Cursor oldCursor = aaUtilities.SetWaitCursor();

                // It does not already exist, so we can add it
                RTTServer rttserver = new RTTServer(serverName);
                if (rttserver != null)
                {
                    if (radioHistorian.Checked)
                    {
                        SetServerProperties(rttserver);
                    }
                    else
                    {
                        rttserver.UNCPath = txtUNCPath.Text;
                        // New local historian entries are marked LocalHistorian here, and that
                        // type is what later selects the UNC branch in selection, drawing and the
                        // close check; SQL historian entries keep the type the constructor gives
                        // them.
                        rttserver.ServerType = aaServerType.LocalHistorian;
                    }
                  
                    // Adding before logging on means the entry is listed even when the log on
                    // fails; it is then drawn grey and italic.
                    bool bAdded = Servers.AddServer(rttserver);
                    // Logon
                    if (radioHistorian.Checked)
                    {
                        string strImpossibleError;
                        rttserver.LogOn(out strImpossibleError);
                    }

                    // we should always see bAdded true
                    System.Diagnostics.Trace.Assert(bAdded == true, "Impossible!", "The server was NOT added!");
                    this.Cursor = oldCursor;
                    // As in the update branch, this tells btnClose_Click that the add succeeded.
                    m_bCloseCancel = false;

                }
            }
        }
      
        /// <summary>
        /// Runs on a click and also on Enter or Esc, since this button is both the accept and the
        /// cancel button. It checks whether the name box holds a server that was never added, or
        /// one whose fields differ from what is stored, and offers Yes to save, No to discard, or
        /// Cancel to stay.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // check if there is something on the txt fields, that were not added/updated yet
            if (cboServerName.Text != "" || txtLGHServerName.Text != "")
            {
                string strServerName = null;
                if (radioHistorian.Checked)
                {
                    strServerName = cboServerName.Text;
                }
                else
                {
                    strServerName = txtLGHServerName.Text;
                }

                // The entry is looked up by the name in the box for the current radio selection;
                // null means it has never been added.
                RTTServer rttServer = Servers.GetServer(strServerName);
                if (rttServer != null)
                {
                    // For a SQL historian the login fields and timeouts are compared; the domain,
                    // base URL and virtual directory are not part of the comparison.
                    if (rttServer.ServerType != aaServerType.LocalHistorian)
                    {
                        // changes have not been done
                        if (rttServer.LoginID != txtUserName.Text ||
                        rttServer.Password != txtPassword.Text ||
                        rttServer.RetainPassword != chkRememberPass.Checked ||
                        rttServer.TrustedConnection != GetTrustedConnection() ||
                        rttServer.LoginTimeout != nudConnectionTimeout.Value ||
                        rttServer.QueryTimeout != nudQueryTimeout.Value)
                        {
                            DialogResult dlgRetVal = aaSandBox.MessageBox(this, Resources.ServerListConfig_UpdateIncomplete, Resources.ServerListConfig_Confirm,
                               MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                            //yes then add/update it
                            if (dlgRetVal == DialogResult.Yes)
                            {
                                // The flag is set before saving so that it stays true if
                                // AddOrUpdateServer stops on a validation message. The return then
                                // leaves it for ServerListConfig_FormClosing, which cancels the
                                // close that the button's DialogResult.Cancel causes on a modal
                                // form and resets the flag.
                                m_bCloseCancel = true;
                                AddOrUpdateServer();
                                if (m_bCloseCancel)
                                    return;
                            }

                            // user wants to stay on the form
                            if (dlgRetVal == DialogResult.Cancel)
                            {
                                // Cancel keeps the form open the same way: the flag makes
                                // FormClosing cancel the close.
                                m_bCloseCancel = true;
                                return;
                            }

                        }
                    }
                    else
                    {
                        // changes have not been done
                        if (rttServer.UNCPath != txtUNCPath.Text)
                        {
                            // A local historian only counts as changed when its UNC path differs
                            // from the text box.
                            DialogResult dlgResult = aaSandBox.MessageBox(this, Resources.ServerListConfig_UpdateIncomplete, Resources.ServerListConfig_Confirm,
                               MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                            //yes then add/update it
                            if (dlgResult == DialogResult.Yes)
                            {
                                m_bCloseCancel = true;
                                AddOrUpdateServer();
                                if (m_bCloseCancel)
                                    return;
                            }

                            // user wants to stay on the form
                            if (dlgResult == DialogResult.Cancel)
                            {
                                m_bCloseCancel = true;
                                return;
                            }
                        }

                    }
                }
                else
                {
                    // never added
                    DialogResult res = aaSandBox.MessageBox(this, Resources.ServerListConfig_AddIncomplete, Resources.ServerListConfig_Confirm,
                               MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                    //yes then add/update it
                    if (res == DialogResult.Yes)
                    {
                        // Same save-or-stay handling as above, here for a server that is not in
                        // the collection yet.
                        m_bCloseCancel = true;
                        AddOrUpdateServer();
                        if (m_bCloseCancel)
                            return;
                    }

                    // user wants to stay on the form
                    if (res == DialogResult.Cancel)
                    {
                        m_bCloseCancel = true;
                        return;
                    }
                }
            }
            // Reached when there are no pending edits, on No, or after a successful save.
            Close();
        }

        private void btnRemove_Click(object sender, System.EventArgs e)
        {
            // The loop runs while any item is selected and reads Servers.Items at the list box's
            // selected index. It therefore depends on each removal taking the item out of
            // lstServers, as OnServerRemoved does, and on both lists sharing one order.
            while (lstServers.SelectedItems.Count > 0)
            {
                Servers.Remove(Servers.Items[lstServers.SelectedIndex]);
                EnableAddUpdateButtons(false);
            }
        }

        private void btnLogOff_Click(object sender, System.EventArgs e)
        {
            // Logs off the selected entry, redraws the list so the entry turns grey italic, and
            // swaps the visible button to Log On.
            if (lstServers.SelectedItems.Count > 0)
            {
                // Logoff the server 
                Servers.Items[lstServers.SelectedIndex].LogOff();
                // Redraw the list
                lstServers.Invalidate();
                btnLogOn.Visible = true;
                btnLogOff.Visible = false;
            }
        }

        private void cboAuthenticationMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            AuthenticationEnableOrDisableControls();
        }

        /// <summary>
        /// Enable or Disable the Controls on the form based on the authentication mode selected
        /// </summary>
        private void AuthenticationEnableOrDisableControls()
        {
            // An index of -1, before anything is selected, matches no case and leaves every
            // control as it is.
            switch (cboAuthenticationMode.SelectedIndex)
            {
                case (int)SQLServerAuthenticationMode.SqlServerMode:
                    txtDomain.Enabled = false;
                    lblDomain.Enabled = false;
                    txtDomain.Text = "";
                    txtUserName.Enabled = true;
                    txtPassword.Enabled = true;
                    chkRememberPass.Enabled = true;
                    break;
                // Windows Integrated sends no credentials, so the domain, user name and password
                // are blanked as well as disabled.
                case (int)SQLServerAuthenticationMode.WindowsIntegratedMode:
                    txtDomain.Enabled = false;
                    lblDomain.Enabled = false;
                    txtDomain.Text = "";
                    txtUserName.Enabled = false;
                    txtUserName.Text = "";
                    txtPassword.Enabled = false;
                    txtPassword.Text = "";
                    chkRememberPass.Enabled = false;
                    break;
                // Windows Account keeps whatever text is already typed and re-enables the domain
                // field along with the credentials.
                case (int)SQLServerAuthenticationMode.WindowsAccountMode:
                    txtDomain.Enabled = true;
                    lblDomain.Enabled = true;
                    txtUserName.Enabled = true;
                    txtPassword.Enabled = true;
                    chkRememberPass.Enabled = true;
                    break;
               
            }
            
        }

        /// <summary>
        /// Handles both radio buttons, so one switch calls it twice: once for the button that is
        /// unchecked and once for the one that is checked.
        /// </summary>
        private void radioServer_CheckedChanged(object sender, System.EventArgs e)
        {
            // Each chained assignment sets every control in the chain to the same flag, so the
            // local historian fields follow radioLGH and the SQL historian fields follow
            // radioHistorian.
            txtLGHServerName.Enabled = btnBrowse.Enabled = txtUNCPath.Enabled = lblLGHServer.Enabled = lblUNCPath.Enabled = radioLGH.Checked;

            cboServerName.Enabled = cboAuthenticationMode.Enabled = txtDomain.Enabled = txtUserName.Enabled = txtPassword.Enabled
                 = chkRememberPass.Enabled = nudConnectionTimeout.Enabled = nudQueryTimeout.Enabled = btnTestConnection.Enabled
                 = lblServerName.Enabled = lblAuthenticationMode.Enabled = lblUserName.Enabled = lblPassword.Enabled = lblConnection.Enabled 
                 = lblQuery.Enabled = radioHistorian.Checked;
            // Enable the Authentication Controls
            if (radioHistorian.Checked)
            {
                // The chain above enables the domain, user name and password whatever the mode, so
                // the authentication mode is applied again to disable the fields it does not use.
                AuthenticationEnableOrDisableControls();

            }
            // Switching type starts from defaults and empty local historian fields and drops the
            // list selection; lstServers_SelectedIndexChanged refills the fields after this runs.
            SetDefaultInsqlValues();
            txtUNCPath.Text = "";
            txtLGHServerName.Text = "";

            lstServers.SelectedIndex = -1;
            // Refresh redraws every entry at once, since the greying in lstServers_DrawItem
            // depends on which radio button is checked.
            lstServers.Refresh();
        }

        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();

            folderBrowser.Description = aaTagPicker.Localizer.GetString("aaServerListConfigurator_browserDesc");
            // Hiding the new folder button limits the choice to existing folders; on Cancel the
            // UNC path box keeps its text.
            folderBrowser.ShowNewFolderButton = false;
            if (folderBrowser.ShowDialog() == DialogResult.OK)
            {

                txtUNCPath.Text = folderBrowser.SelectedPath;
            }
           
        }

        private void lstServers_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Selecting an entry loads it into the fields for its type; -1, from a cleared list or
            // a reset selection, only hides the log on buttons.
            if (lstServers.SelectedIndex != -1)
            {
                // The list box index is used on Servers.Items, which holds because both lists keep
                // the same order.
                RTTServer rttserver = Servers.Items[lstServers.SelectedIndex] as RTTServer;
                if (rttserver.ServerType == aaServerType.LocalHistorian)
                {
                    int nIndex = lstServers.SelectedIndex;
                    // Checking the radio button may run radioServer_CheckedChanged, which resets
                    // the fields and sets the selection to -1. That is why the index is saved
                    // first, the fields are filled afterwards and the selection is restored last.
                    radioLGH.Checked = true;
                    txtLGHServerName.Text = rttserver.ServerName;
                    txtUNCPath.Text = rttserver.UNCPath;
                    cboServerName.Text = "";
                    txtUserName.Text = "";
                    txtPassword.Text = "";
                    txtDomain.Text = "";
                    btnLogOff.Visible = false;
                    btnLogOn.Visible = false;
                    // Restoring the index raises this handler once more; by then the radio button
                    // is already set, so the nested pass only fills the same fields again.
                    lstServers.SelectedIndex = nIndex;
                }
                else
                {
                    int nIndex = lstServers.SelectedIndex;
                    radioHistorian.Checked = true;
                    txtUNCPath.Text = "";
                    txtLGHServerName.Text = "";
                    cboServerName.Text = rttserver.ServerName;
                    txtUserName.Text = rttserver.LoginID;
                    txtPassword.Text = rttserver.Password;
                    chkRememberPass.Checked = rttserver.RetainPassword;
                    txtDomain.Text = rttserver.Domain;
                    // The stored timeouts must lie within the spin boxes' range of 0 to 600, or
                    // these assignments throw ArgumentOutOfRangeException.
                    nudConnectionTimeout.Value = (decimal)rttserver.LoginTimeout;
                    nudQueryTimeout.Value = (decimal)rttserver.QueryTimeout;
                    lstServers.SelectedIndex = nIndex;
                    // Exactly one of Log Off and Log On is shown, matching whether the entry is
                    // currently logged on.
                    btnLogOff.Visible = LoggedOn(lstServers.SelectedIndex);
                    btnLogOn.Visible = !LoggedOn(lstServers.SelectedIndex);
                }
                // Since we have a server selected, we can or update it
                EnableAddUpdateButtons(true);
            }
            else
            {
                btnLogOff.Visible = false;
                btnLogOn.Visible = false;
            
            }
                // allow changes in the UI visually
                lstServers.Invalidate();
            
            
        }

        /// <summary>
        /// Reads the log on state of the list box item at the given index; callers pass the current
        /// selection.
        /// </summary>
        private bool LoggedOn(int index)
        {
            return ((RTTServer)lstServers.Items[index]).LoggedOn;
        }

        /// <summary>
        /// A self drawn list box drawing item to show the status of the server
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstServers_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Draw the background 
            ListBox listbox1 = (ListBox)sender;

            // The background and focus rectangle are drawn even for index -1, which an empty list
            // box can request, so the control still paints.
            e.DrawBackground();

            // Draw the focus rectangle if the mouse hovers over an item.
            e.DrawFocusRectangle();

            if (e.Index < 0)
                return;
            // Get the item.
            RTTServer rttserver = (RTTServer)listbox1.Items[e.Index];

            // Entries of the type chosen by the radio buttons are drawn normally and the rest are
            // grey. SQL historians that are not logged on are grey italic under either radio
            // button, for example an entry whose log on failed when it was added.
            if(rttserver.ServerType == aaServerType.LocalHistorian)
            {
                if(radioLGH.Checked == true)
                {
                    using (Brush brush1 = new SolidBrush(e.ForeColor))
                    {
                        e.Graphics.DrawString(rttserver.Name, e.Font, brush1, e.Bounds);
                    }
                }
                else
                {
                    // Each Font and SolidBrush made for an item is disposed by its using block;
                    // Brushes.Gray is shared and is not disposed.
                    using (Font font1 = new Font(e.Font.FontFamily.Name, e.Font.SizeInPoints, FontStyle.Regular))
                    {
                        e.Graphics.DrawString(rttserver.Name, font1, Brushes.Gray, e.Bounds);
                    }
                }

            }
            else
            {
                if (rttserver.LoggedOn)
                {
                    if(radioHistorian.Checked == true)
                    {
                        using (Brush brush1 = new SolidBrush(e.ForeColor))
                        {
                            e.Graphics.DrawString(rttserver.Name, e.Font, brush1, e.Bounds);
                        }
                    }
                    else
                    {
                        using (Font font1 = new Font(e.Font.FontFamily.Name, e.Font.SizeInPoints, FontStyle.Regular))
                        {
                            e.Graphics.DrawString(rttserver.Name, font1, Brushes.Gray, e.Bounds);
                        }
                    }
                }
                else
                {
                    using (Font font1 = new Font(e.Font.FontFamily.Name, e.Font.SizeInPoints, FontStyle.Italic))
                    {
                        e.Graphics.DrawString(rttserver.Name, font1, Brushes.Gray, e.Bounds);
                    }
                }
            }



        }
      

        /// <summary>
        /// Tests the typed settings on a temporary server that is never added to Servers, and logs
        /// off again after a successful log on.
        /// </summary>
        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            Cursor oldCursor = Cursor;
            Cursor = Cursors.WaitCursor;
            try
            {
                // Only the combo box name is tested; the button is disabled while the local
                // historian radio button is checked.
                if (cboServerName.Text.Equals(""))
                {
                    aaSandBox.MessageBox(this, Resources.ServerListConfig_EmptyServerNameEntered, Resources.ServerListConfig_EmptyServerName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                   Cursor = oldCursor;
                    return;
                }
                RTTServer server = new RTTServer(cboServerName.Text);
                SetServerProperties(server);
                string strError;
                bool bLogOn = server.LogOn(out strError);
                if (bLogOn)
                {
                    MessageBox.Show("Connection succeeded");
                    server.LogOff();
                }
                else
                {
                    MessageBox.Show("Connection Failed");
                }
                Cursor = oldCursor;
            }
            catch (Exception ex)
            {
                // Any exception from the log on is shown as its message, and the cursor is
                // restored on this path too.
                MessageBox.Show(ex.Message);
                Cursor = oldCursor;
            }
            
        }


       
        private void cboServerName_DropDown(object sender, EventArgs e)
        {
            Cursor oldCursor = Cursor;
            Cursor = Cursors.WaitCursor;
            // The enumeration runs only while the combo list is empty, so the first drop-down pays
            // for the network scan and later ones reuse its names.
            if (cboServerName.Items.Count == 0)
            {
                
                List<string> sqlServers = GetSQLServerList();
                if (sqlServers != null)
                {
                    foreach (string sqlstr in sqlServers)
                    {
                        if (sqlstr != null)
                            cboServerName.Items.Add(sqlstr.ToString());
                    }
                }

            }
            Cursor = oldCursor;
        }

        /// <summary>
        /// Logs on the selected entry with its stored settings; on failure the error text from
        /// LogOn is shown and Log On stays visible.
        /// </summary>
        private void btnLogIn_Click(object sender, EventArgs e)
        {
            // Set wait cursor
            Cursor oldCursor = aaUtilities.SetWaitCursor();
            if (lstServers.SelectedIndex != -1)
            {
                string error;
                RTTServer rttserver = Servers.Items[lstServers.SelectedIndex] as RTTServer;
                bool bLogOn = rttserver.LogOn(out error);

                // Restore cursor
                aaUtilities.RestoreCursor(oldCursor);
                oldCursor = null;

                if (bLogOn == false)
                {
                    aaSandBox.MessageBox(this, error, aaTagPicker.Localizer.GetString("aaServerListConfigurator_FailedToConnect"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    btnLogOn.Visible = false;
                    btnLogOff.Visible = true;
                }
                // Redraws the list so the entry's style reflects the new log on state.
                lstServers.Invalidate();

            }
        }



        /// <summary>
        /// Shows exactly one of Update (true) and Add (false); both buttons run the same handler,
        /// so this only changes what the user sees.
        /// </summary>
        private void EnableAddUpdateButtons(bool bFlag)
        {
            // enable updating only when needed
            btnUpdate.Visible = bFlag;
            btnAdd.Visible = !bFlag;

        }

        /// <summary>
        /// Handles text changes in both name boxes, but the checked radio button, not the sender,
        /// decides which box is read.
        /// </summary>
        private void cboServerName_TextChanged(object sender, EventArgs e)
        {
            string strServerName;
            if (radioHistorian.Checked)
            {
                // Names are kept upper case; rewriting the text would move the caret to the start,
                // so it is put back at the end to let typing continue.
                cboServerName.Text = cboServerName.Text.ToUpper(); 
                cboServerName.SelectionStart = cboServerName.Text.Length;
                strServerName = cboServerName.Text;
            }
            else
            {
                txtLGHServerName.Text = txtLGHServerName.Text.ToUpper();
                txtLGHServerName.SelectionStart = txtLGHServerName.Text.Length;
                strServerName = txtLGHServerName.Text;
            }

            if (Servers == null)
            {
                EnableAddUpdateButtons(false);
                return;
            }
            // Update is shown only when the name belongs to an existing entry of the type the
            // radio buttons select. For example, typing SRV1 with the SQL historian radio button
            // checked, where SRV1 is a local historian entry, shows Add, and AddOrUpdateServer
            // then refuses it as a duplicate.
            RTTServer rttserver = Servers.GetServer(strServerName);
            if (rttserver != null)
            {
                if (rttserver.ServerType != aaServerType.LocalHistorian)
                {
                    EnableAddUpdateButtons(radioHistorian.Checked);
                }
                else
                {
                    EnableAddUpdateButtons(radioLGH.Checked);
                }
            }
            else
            {
                EnableAddUpdateButtons(false);
            }
        }



        /// <summary>
        /// A close from btnClose's DialogResult, or from any other source, is cancelled once when
        /// the flag is set, and the flag is reset so the next close goes through. Closing from the
        /// title bar with the flag clear skips the unsaved-changes check.
        /// </summary>
        private void ServerListConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            // if m_bCloseCancel is set, it means the user wants to remain on the form as he did not choose the
            // "No" option on the message box.
            if (m_bCloseCancel == true)
            {
                m_bCloseCancel = false;
                e.Cancel = true;
            }
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Set when the form should stay open while closing
        /// </summary>
        private bool m_bCloseCancel;
        /// <summary>
        /// The Internal Servers List
        /// </summary>
        private RTTServers m_servers = null;
        /// <summary>
        /// The designer components
        /// </summary>
        private global::System.ComponentModel.IContainer components;

        #endregion

       
    }
}
