/*
 * Edits the list of history servers held by the TrendClient passed to the constructor: a grid
 * shows one row per server, with a hidden column 0, the name and the type, and the panel below
 * edits the selected server, either an InTouch-type source with a server name and UNC path or a
 * historian server with authentication, login and timeouts. The grid rows are rebuilt from Servers
 * by UpdateHistorianServerList, and edits are written back by AddOrUpdateServer, which runs on
 * grid cell changes, on page Leave, on Commit and before a second new row is added. The entry
 * named m_prevServer is removed before saving, which is how a rename takes effect. While
 * m_addingNewRow is set, selection stays pinned to the unsaved row. The validators paint empty
 * required fields red and set m_hasErrors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Sql;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ElleLix.Visualization.GraphicLibraryPublic;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;
using ElleLix.Diagnostics;
using System.Drawing;
using System.Security.Permissions;

namespace ElleLix.HistClient.UI
{
    public partial class aaServerListConfigurationPage : UserControl, ICustomConfigurationControl
    {

        /// <summary>
        /// Owner of the server collection; its Servers is read in the Load handler, so Servers
        /// stays null until the page has loaded.
        /// </summary>
        TrendClient m_control;

        /// <summary>
        /// Set by Initialize; a read-only site disables the whole page.
        /// </summary>
        ICustomConfigurationSite m_editorSite = null;

        /// <summary>
        /// Result of the latest validation, written by Validate, AddOrUpdateServer and Test
        /// Connection, reset by Clear, and read through HasErrors.
        /// </summary>
        bool m_hasErrors;

        /// <summary>
        /// Backing table of the grid. Its columns come from CreateGridColumns, and column 1 holds
        /// the server name, the key every handler uses to find the server behind a row.
        /// </summary>
        DataTable m_dataTable = new DataTable();

        IServersInterface m_servers;


        /// <summary>
        /// The setter moves the three list-change handlers from the old collection to the new one.
        /// Assigning the same collection again unsubscribes and resubscribes it, so each handler
        /// stays attached once.
        /// </summary>
        public IServersInterface Servers 
        {
            get { return m_servers; }
            set
            {
                if (m_servers != null)
                {
                    m_servers.OnServerAdded -= new ServerListChangeDelegate(OnServerAdded);
                    m_servers.OnServerRemoved -= new ServerListChangeDelegate(OnServerRemoved);
                    m_servers.OnServerUpdated -= new ServerListChangeDelegate(OnServerUpdated);
                }

                m_servers = value;

                if (m_servers != null)
                {
                    m_servers.OnServerAdded += new ServerListChangeDelegate(OnServerAdded);
                    m_servers.OnServerRemoved += new ServerListChangeDelegate(OnServerRemoved);
                    m_servers.OnServerUpdated += new ServerListChangeDelegate(OnServerUpdated);
                }
            }

        }

        void OnServerAdded(Object sender, aaServerListChangeArgs args)
        {
            // We don't need to update the UI here because the only person who can add or
            // remove a server to our list is us - in response to the user clicking
            // New.  There's no situation where somebody else could be doing this to us.
        }

        void OnServerRemoved(Object sender, aaServerListChangeArgs args)
        {
            // We don't need to update the UI here because the only person who can add or
            // remove a server to our list is us - in response to the user clicking
            // Remove.  There's no situation where somebody else could be doing this to us.
        }

        void OnServerUpdated(Object sender, aaServerListChangeArgs args)
        {
            // Unneeded, let UpdateHistorianServerList() do the job using m_datatable.            
        }


        /// <summary>
        /// The inner DataGrid handlers are attached after InitializeComponent, because the inner
        /// grid only exists once the designer code has built the wrapper control.
        /// </summary>
        public aaServerListConfigurationPage(TrendClient control)
        {
            m_control = control;

            InitializeComponent();

            this.m_aaDataGridHistorySources.DataGrid.CurrentCellChanged
                += new EventHandler(this.DataGrid_CurrentCellChanged);
            m_aaDataGridHistorySources.DataGrid.Resize += new EventHandler(this.DataGrid_Resize);
            m_aaDataGridHistorySources.DataGrid.KeyUp += new KeyEventHandler(this.DataGrid_KeyUp);
            m_aaDataGridHistorySources.DataGrid.Click += new EventHandler(this.DataGrid_Click);            
            
        }

        /// <summary>
        /// True from ItemAdded until AddOrUpdateServer saves the new entry or ItemDeleted drops it.
        /// While it is set, clicks, arrow keys and cell changes are forced back onto m_editingRow.
        /// </summary>
        public bool m_addingNewRow = false;
        /// <summary>
        /// Re-entry guard: DataGrid_CurrentCellChanged sets it around its own CurrentCell
        /// assignment so the change event that assignment raises returns at once.
        /// </summary>
        public bool m_restrictCell = false;
        /// <summary>
        /// Set by cboServerName_Leave when the typed name belongs to another server. The next
        /// AddOrUpdateServer then clears the name box and saves nothing, and it resets this flag.
        /// </summary>
        public bool m_serveralreadyPresent = false;
        /// <summary>
        /// Index into m_dataTable of the row being edited; -1 when none is.
        /// </summary>
        public int m_editingRow = -1;
        public int m_editingColumn = -1;
        /// <summary>
        /// Name of the server the panel currently shows, set by UpdateUI and stored upper-cased by
        /// AddOrUpdateServer. It is empty during an add, so the save removes nothing.
        /// </summary>
        public string m_prevServer = null;

        /// <summary>
        /// During an add, a click anywhere in the grid puts the current cell back on column 0 of
        /// the new row.
        /// </summary>
        void DataGrid_Click(object sender, EventArgs e)
        {
            if (m_addingNewRow)
            {
                m_aaDataGridHistorySources.DataGrid.CurrentCell = new DataGridCell(m_editingRow, 0);
            }
        }

        /// <summary>
        /// Outside an add, Up and Down make the row reported by the grid's selection helpers
        /// current at column 0. That raises CurrentCellChanged, which saves the panel and loads the
        /// newly chosen server.
        /// </summary>
        void DataGrid_KeyUp(object sender, KeyEventArgs e)
        {
            if (!m_addingNewRow)
            {
                if (e.KeyCode == Keys.Up)
                {
                    m_editingRow = m_aaDataGridHistorySources.DataGrid.GetSelectedRow();
                    m_aaDataGridHistorySources.DataGrid.CurrentCell = new DataGridCell(m_editingRow, 0);
                }
                if (e.KeyCode == Keys.Down)
                {
                    m_editingRow = m_aaDataGridHistorySources.DataGrid.GetReverseSelectedRow();
                    m_aaDataGridHistorySources.DataGrid.CurrentCell = new DataGridCell(m_editingRow, 0);
                }
            }
            else
            {
                // During Add , we are trying to do the highlight accordingly
                m_aaDataGridHistorySources.DataGrid.UnSelectRow();
                // Keeps the highlight on the unsaved row whatever key was pressed.
                m_aaDataGridHistorySources.DataGrid.Select(m_editingRow);
            }
        }

        void DataGrid_Resize(object sender, EventArgs e)
        {
            // Reapplied on every resize of the inner grid, so the wrapper never shows its own
            // scroll bars.
            m_aaDataGridHistorySources.AutoScroll = false;
        }

        
        /// <summary>
        /// Handles every move of the current cell and is the main save point for the panel. During
        /// an add, the pending entry is saved first; for example, with three saved servers and the
        /// empty row at index 3, Servers.Count is 3, so the cell goes back to the new row.
        /// Otherwise the panel is saved, and the chosen server is found again by name and shown.
        /// </summary>
        private void DataGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            if (m_restrictCell) return;

            if (m_addingNewRow)
            {
                if (!m_serveralreadyPresent)
                {
                    // Skipped when cboServerName_Leave flagged a duplicate name, so that name is
                    // never saved.
                    AddOrUpdateServer();
                }
                m_aaDataGridHistorySources.DataGrid.CurrentCell = new DataGridCell(Servers.Count, 0);
                m_aaDataGridHistorySources.DataGrid.Select(m_editingRow);
            }
            else
            {
                // CurrentCell already holds the newly chosen cell when this event fires, so these
                // are the target row and column, not the ones being left.
                m_editingRow = m_aaDataGridHistorySources.DataGrid.CurrentCell.RowNumber;
                m_editingColumn = m_aaDataGridHistorySources.DataGrid.CurrentCell.ColumnNumber;
                // The chosen server is taken by name before saving: a renamed server is saved under
                // its new name, which rebuilds the rows in another order.
                string serverName = m_dataTable.Rows[m_editingRow][1].ToString();
                // Update the Server.
                if (Servers.Count > 0)
                {
                    // With no servers there is no row whose edits need saving.
                    AddOrUpdateServer();
                }
                // The row of the server just renamed was chosen again: show it under its new name.
                if (Servers.GetServer(serverName) == null)
                {
                    // Example: B is shown and renamed to Z, then B's row is clicked again;
                    // GetServer("B") now fails and the save left m_prevServer as "Z", so Z is
                    // shown.
                    serverName = m_prevServer;
                }
                // Without a break the last matching row wins; names are unique after upper-casing,
                // so there is at most one match.
                for (int row = 0; row < m_dataTable.Rows.Count; row++)
                {
                    if (m_dataTable.Rows[row][1].ToString() == serverName)
                    {
                        m_editingRow = row;
                    }
                }

                // Update the UI with new Server content
                this.UpdateUI(serverName);
                // Guarded so the CurrentCell assignment below does not run this handler again and
                // trigger a second save.
                this.m_restrictCell = true;
                this.m_aaDataGridHistorySources.DataGrid.CurrentCell = new DataGridCell(m_editingRow, m_editingColumn);
                this.m_aaDataGridHistorySources.DataGrid.Select(m_editingRow);
                this.m_restrictCell = false;
            }
        }

        /// <summary>
        /// Finds the server whose Name equals serverName exactly and loads it into the panel; with
        /// no match, nothing changes. Each item is cast to RTTServer, so any other IServerInterface
        /// implementation would throw InvalidCastException here.
        /// </summary>
        void UpdateUI(string serverName)
        {
            foreach (IServerInterface temp in Servers.Items)
            {
                RTTServer server = (RTTServer)temp;

                if (server.Name == serverName)
                {
                    // Marks this server as the one being edited, so the next save replaces this
                    // entry.
                    m_prevServer = server.Name;
                    if (server.ServerType == aaServerType.aaInTouch)
                    {
                        // Checking a radio runs radioServer_CheckedChanged, which empties the LGH
                        // name and UNC path boxes, so the radio is set before the boxes are
                        // filled.
                        this.radioLGH.Checked = true;
                        txtLGHServerName.Text = server.ServerName;
                        txtUNCPath.Text = server.UNCPath;
                        cboServerName.Text = "";
                        txtUserName.Text = "";
                        txtPassword.Text = "";
                        txtDomain.Text = "";
                    }
                    else
                    {
                        this.radioHistorian.Checked = true;
                        txtUNCPath.Text = "";
                        txtLGHServerName.Text = "";
                        cboServerName.Text = server.ServerName;
                        txtUserName.Text = server.LoginID;
                        txtPassword.Text = server.Password;
                        chkRememberPass.Checked = server.RetainPassword;
                        txtDomain.Text = server.Domain;
                        // NumericUpDown throws ArgumentOutOfRangeException for values outside its
                        // range; the designer sets the maximum to 600.
                        nudConnectionTimeout.Value = (decimal)server.LoginTimeout;
                        nudQueryTimeout.Value = (decimal)server.QueryTimeout;
                        // The index is inferred from the stored domain and trusted flag, not
                        // stored itself; setting it raises SelectedIndexChanged, which enables or
                        // clears the login boxes.
                        cboAuthenticationMode.SelectedIndex = SetAuthenticationMode(server);
                    }
                    // Repaints the first empty login field in red without showing a message box.
                    CheckDomainUserPasswordEmpty(false);
                    return;
                }
            }
        }

        /// <summary>
        /// Does nothing: edits have already been written to Servers as the user moved between rows.
        /// </summary>
        public void Cancel()
        {
        }

        // Clear the dialog of current contents because another
        // dialog is being shown.
        public void Clear()
        {
            // Removes every server from the shared collection itself, not just the grid rows, and
            // resets the page to its empty, disabled state.
            foreach (IServerInterface temp in Servers.Items)
            {
                RTTServer server = (RTTServer)temp;

                Servers.Remove(server);
            }
            m_dataTable.Clear();
            SetDefaultValues();
            panHistorianSource.Enabled = false;
            m_hasErrors = false;
            m_editingRow = -1;
            m_addingNewRow = false;
            // Set to an empty string rather than null, since cboServerName_Leave calls Equals on
            // this value.
            m_prevServer = string.Empty;
            UpdateInSQLServerNameColor();
            UpdateUserNameColor();
            UpdatePasswordColor();
            UpdateDomainColor();
            UpdateLGHServerColor();
            UpdateUNCPathColor();
        }

        public void Commit()
        {
            // The return value is ignored; a validation failure only shows through HasErrors.
            AddOrUpdateServer();
        }

        public bool HasErrors
        {
            get { return m_hasErrors; }
        }

        #region ICustomConfigurationControl Members

        /// <summary>
        /// Must run before Load, because UpdateHistorianServerList fills rows with three values and
        /// needs the columns CreateGridColumns adds here.
        /// </summary>
        public void Initialize(ICustomConfigurationSite animationEditor)
        {
            m_editorSite = animationEditor;

            this.CreateGridColumns();

            // Turns the move buttons back on, although the designer hides them.
            m_aaDataGridHistorySources.HideMoveDown = false;
            m_aaDataGridHistorySources.HideMoveUp = false;

            if ((null != m_editorSite) && m_editorSite.IsReadOnly)
            {
                this.Enabled = false;
            }
        }

        #endregion
        // Create the columns that appear in the grid. Any Derived class can
        // change this function to control the columns that are shown.
        protected virtual void CreateGridColumns()
        {    
            // Unnamed column whose width is set to 0 below; rows leave it null, and it only keeps
            // the name in column 1.
            m_dataTable.Columns.Add(new System.Data.DataColumn(""));
            m_dataTable.Columns.Add(new System.Data.DataColumn(Resources.Server_Name_Column));
            // Create resizable columns
            m_aaDataGridHistorySources.DataGrid.AddResizableColumnIndex(1);
            m_dataTable.Columns.Add(new System.Data.DataColumn(Resources.Historical_Source_Type_column));
            m_aaDataGridHistorySources.DataGrid.AddResizableColumnIndex(2);
            m_aaDataGridHistorySources.DataGrid.DataSource = m_dataTable;
            m_aaDataGridHistorySources.DataGrid.ReadOnly = true;
            // Set after DataSource is assigned, so the table style used here belongs to the bound
            // table.
            m_aaDataGridHistorySources.DataGrid.TableStyles[0].GridColumnStyles[0].Width = 0;
            m_aaDataGridHistorySources.DataGrid.TableStyles[0].GridColumnStyles[1].Width = 200;
        }

        /// <summary>
        /// Rebuilds every row from Servers in collection order, so row i matches Servers.Items[i];
        /// ItemDeleted depends on that when it removes by row index.
        /// </summary>
        public void UpdateHistorianServerList()
        {
            // Mono's read-only DataGrid moves to the first row added to an empty table before it
            // makes the row, so a single row would be left unmade: the rows are added unbound.
            m_aaDataGridHistorySources.DataGrid.DataSource = null;
            m_dataTable.Clear();
            foreach (IServerInterface temp in Servers.Items)
            {
                RTTServer server = (RTTServer)temp;
                object[] newRow = new object[3];
                newRow[1] = server.Name;
                newRow[2] = GetServerType(server.ServerType);
                m_dataTable.Rows.Add(newRow);
            }
            m_aaDataGridHistorySources.DataGrid.DataSource = m_dataTable;
        }

        /// <summary>
        /// Only the InTouch type has its own label; every other server type is shown as the
        /// historian type.
        /// </summary>
        private string GetServerType(aaServerType serverType)
        {
            if (serverType == aaServerType.aaInTouch)
            {
                return (Resources.Server_InTouch_Type);
            }
            return Resources.Server_Insql_Type;
            
        }

        public void UpdateThemeColors()
        {
            
        }

        /// <summary>
        /// Checks the panel without message boxes, painting any empty required field red.
        /// </summary>
        public void Validate()
        {
            m_hasErrors = !AllValuesInRangewithoutUI();
        }

        private bool AllValuesInRangewithoutUI()
        {
            // Uses & rather than && so all three checks run and each paints its own field, even
            // after an earlier one has failed.
            bool retVal = CheckDomainUserPasswordEmpty(false) &
                    CheckUNCPathEmpty() &
                    CheckServerNameEmpty();
            return retVal;
        }
        /// <summary>
        /// Same checks as AllValuesInRangewithoutUI, but with message boxes; only Test Connection
        /// uses it.
        /// </summary>
        private bool AllValuesInRange()
        {
            bool retVal = CheckDomainUserPasswordEmpty(true) &
                    CheckUNCPathEmpty() &
                    CheckServerNameEmpty();
            return retVal;
        }

        /// <summary>
        /// Applies only when the historian radio is checked. Index 0 needs nothing, index 2 needs a
        /// user name, and index 1 needs user name, password and domain in that order. Only the
        /// first empty field is painted and reported; for example, in mode 1 with user "op" and
        /// both password and domain empty, only the password is flagged. Fields that are already
        /// filled are not repainted here.
        /// </summary>
        private bool CheckDomainUserPasswordEmpty(bool bShowMessageBox)
        {
            bool retValue = true;
            if (radioHistorian.Checked)
            {
                switch (cboAuthenticationMode.SelectedIndex)
                {
                    case 2: // SQL Server
                        if ((string.IsNullOrEmpty(txtUserName.Text)==true))
                        {
                            UpdateUserNameColor();
                            retValue = false;
                            if (bShowMessageBox)
                            {
                                MessageBox.Show(Resources.UserName_Empty, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                
                                ElleLix.Diagnostics.Logger.LogError(Resources.UserName_Empty);
                            }
                        }
                        break;
                    case 1: // Windows Account
                        if ((string.IsNullOrEmpty(txtUserName.Text) == true))
                        {
                            UpdateUserNameColor();
                            retValue = false;
                            if (bShowMessageBox)
                            {
                                MessageBox.Show(Resources.UserName_Empty, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // Add to log
                                ElleLix.Diagnostics.Logger.LogError(Resources.UserName_Empty);
                            }
                        }
                        else if ((string.IsNullOrEmpty(txtPassword.Text) == true))
                        {
                            UpdatePasswordColor();
                            retValue = false;
                            if (bShowMessageBox)
                            {
                                MessageBox.Show(Resources.Password_Empty, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // Add to log
                                ElleLix.Diagnostics.Logger.LogError(Resources.Password_Empty);
                            }
                        }
                        else if ((string.IsNullOrEmpty(txtDomain.Text) == true))
                        {
                            UpdateDomainColor();
                            retValue = false;
                            if (bShowMessageBox)
                            {
                                MessageBox.Show(Resources.Domain_Empty, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // Add to log
                                ElleLix.Diagnostics.Logger.LogError(Resources.Domain_Empty);
                            }
                        }
                        break;
                    case 0: // Windows Integrated
                        break;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Fails only on an empty path; whether the folder exists affects only the colour set by
        /// UpdateUNCPathColor, not validity.
        /// </summary>
        private bool CheckUNCPathEmpty()
        {
            bool retValue = true;
            if (radioLGH.Checked)
            {
                if (string.IsNullOrEmpty(txtUNCPath.Text) == true)
                {
                    UpdateLGHServerColor();
                    retValue = false;
                }
            }
            return retValue;
        }
        /// <summary>
        /// Control.Enabled is false when a parent is disabled, so while panHistorianSource is
        /// disabled (no servers) this check passes for both radios.
        /// </summary>
        private bool CheckServerNameEmpty()
        {
            bool retValue = true;

            if (radioLGH.Enabled && radioLGH.Checked && (string.IsNullOrEmpty(txtLGHServerName.Text) == true))
            {
                UpdateLGHServerColor();
                retValue = false;
            }

            if (radioHistorian.Enabled && radioHistorian.Checked && (string.IsNullOrEmpty(cboServerName.Text) == true))
            {
                UpdateInSQLServerNameColor();
                retValue = false;
            }
            return retValue;
        }

        /// <summary>
        /// Runs once the control is shown, after Initialize has built the columns. It binds
        /// Servers, resets the panel, fills the grid and, when servers exist, selects the first
        /// one.
        /// </summary>
        private void aaServerListConfigurationPage_Load(object sender, EventArgs e)
        {
            radioHistorian.Checked = true;
            Servers = m_control.Servers;
            AuthenticationEnableOrDisableControls();
            SetDefaultValues();
            UpdateHistorianServerList();

            if (Servers.Count > 0)
            {
                // Setting the current cell raises CurrentCellChanged, which loads server 0 into
                // the panel.
                m_aaDataGridHistorySources.DataGrid.CurrentCell = new DataGridCell(0, 1);
                m_aaDataGridHistorySources.DataGrid.Select(0);
                panHistorianSource.Enabled = true;
            }
            else
            {
                // With no servers there is nothing to edit, so every input box is greyed and the
                // panel is disabled until a row is added.
                cboServerName.BackColor = txtLGHServerName.BackColor = txtUNCPath.BackColor = txtUserName.BackColor = txtPassword.BackColor = txtDomain.BackColor = Color.FromKnownColor(KnownColor.InactiveBorder);
                panHistorianSource.Enabled = false;
            }
        }

        /// <summary>
        /// Asks SqlDataSourceEnumerator for visible SQL Server instances, which blocks the calling
        /// thread while it runs. Each entry is "server" or "server\instance", sorted, with
        /// "(local)" inserted first. Example: rows (HOST1, "") and (HOST2, SQLEXPRESS) give
        /// "(local)", "HOST1", "HOST2\SQLEXPRESS".
        /// </summary>
        public static List<string> GetSQLServerList()
        {
            List<string> serverList = new List<string>();
            DataTable dataSourcesInstalled = SqlDataSourceEnumerator.Instance.GetDataSources();
            for (int count = 0; count < dataSourcesInstalled.Rows.Count; count++)
            {
                string instanceName = dataSourcesInstalled.Rows[count]["InstanceName"].ToString();
                string serverName = dataSourcesInstalled.Rows[count]["ServerName"].ToString();
                if (instanceName.Length == 0)
                {
                    serverList.Add(serverName);
                }
                else
                {
                    serverList.Add(serverName + "\\" + instanceName);
                }   
            }
            serverList.Sort();
            serverList.Insert(0, "(local)");
            return serverList ;
        }
        
        /// <summary>
        /// Copies the historian fields onto a server. ServerType is not set here, so a new server
        /// keeps whatever type the RTTServer constructor gives it. UseHttp is written false
        /// whatever chkUserHTTP shows.
        /// </summary>
        private void SetServerProperties(RTTServer server)
        {
            server.TrustedConnection = GetTrustedConnection();
            server.LoginID = txtUserName.Text;
            server.Password = txtPassword.Text;
            server.RetainPassword = chkRememberPass.Checked;
            server.LoginTimeout = (int)nudConnectionTimeout.Value;
            server.QueryTimeout = (int)nudQueryTimeout.Value;
            server.UseHttp = false;
            server.BaseURLAddress = txtBaseURL.Text;
            server.VirtualDirectoryName = txtVirDirectory.Text;
            server.Domain = txtDomain.Text;

        }

        /// <summary>
        /// Maps combo index 0, 1 and 2 to a mode name; any other index gives an empty string.
        /// </summary>
        private string GetAuthenticationMode (int selectedIndex)
        {
            string authenticationMode = "";
            switch (selectedIndex)
            {
                case 0:authenticationMode = "Windows Integrated"; break;
                case 1:authenticationMode = "Windows Account"; break;
                case 2:authenticationMode = "SQL Server";break;
            }
            return authenticationMode;
        }

        /// <summary>
        /// Reverses GetTrustedConnection for display. A non-empty domain is tested first, so such a
        /// server shows as Windows Account (1) even when its trusted flag is false; without a
        /// domain, trusted means 0 and untrusted means 2.
        /// </summary>
        private int SetAuthenticationMode (RTTServer server)
        {
            if (string.IsNullOrEmpty(server.Domain) == false)
            {
                return 1;
            }
            else if (server.TrustedConnection == true)
            {
                return 0;
            }
            else {
                return 2;
            }
        }

        /// <summary>
        /// Only SQL Server authentication (index 2) gives false; index -1, when nothing is
        /// selected, falls to the default and gives true.
        /// </summary>
        private bool GetTrustedConnection()
        {
            bool selectedTrustedConnection;

            switch (cboAuthenticationMode.SelectedIndex)
            {
                case 2: selectedTrustedConnection = false;break ; // SQL Server Authentication
                case 0: selectedTrustedConnection = true; break ;// Windows Authentication
                case 1: selectedTrustedConnection = true; break ; // Windows Account
                default: selectedTrustedConnection = true; break ; // Error 
            }
            return selectedTrustedConnection;
        }

        /// <summary>
        /// Writes the panel into Servers and returns whether it saved. A full check is made only
        /// for a new row; for an existing row only the name is required. The name is upper-cased,
        /// the entry named m_prevServer is removed, and the name is then looked up. Example:
        /// editing PLANT1 and typing "plant2" removes PLANT1 and adds a new PLANT2. Saving PLANT1
        /// unchanged removes it and adds it again as a new object built from the panel.
        /// </summary>
        private bool AddOrUpdateServer()
        {
            string serverName = null;
            if(m_addingNewRow)
            {
                m_hasErrors = !AllValuesInRangewithoutUI();            
            }
            else
            {
                m_hasErrors = !CheckServerNameEmpty();
            }
            if (m_hasErrors)
            {
                return false;
            }

            if (radioHistorian.Checked)
            {
                if(!m_serveralreadyPresent)
                {
                    serverName = cboServerName.Text;
                }
                else
                {
                    // A flagged duplicate name is discarded here; serverName stays null, so the
                    // method returns false below.
                    cboServerName.Text = string.Empty;
                    m_serveralreadyPresent = false;
                }
            }
            if (radioLGH.Checked)
            {
                if(!m_serveralreadyPresent)
                {
                    serverName = txtLGHServerName.Text;
                }
                else
                {
                    txtLGHServerName.Text = string.Empty;
                    m_serveralreadyPresent = false;
                }
            }
           
            if (string.IsNullOrEmpty(serverName) == true)
                return false;

            // Stored names are upper case, so entries differing only in letter case map to one
            // entry.
            serverName = serverName.ToUpper();

            foreach (IServerInterface updateName in Servers.Items)
            {
                RTTServer server = (RTTServer)updateName;
                if (server.Name == m_prevServer)
                {
                    Servers.Remove(server);
                }
            }
            // Loop thru the current set of Servers and figure out we need to update or add
            // this one.
            bool oldServerExists = false;
            // Reached after the m_prevServer entry is gone, so a match here is some other server
            // already using the new name.
            foreach (IServerInterface tempItem in Servers.Items)
            {
                RTTServer confServer = (RTTServer)tempItem;

                if (confServer.Name.Equals(serverName))
                {
                    oldServerExists = true;
                }
            }

            if (oldServerExists)
            {
                foreach (IServerInterface tempItem in Servers.Items)
                {
                    RTTServer confServer = (RTTServer)tempItem;

                    if (confServer.Name.Equals(serverName))
                    {
                        // The same name cannot be used by an InTouch source and a historian server
                        // at once; this case is rejected with a message.
                        if ((confServer.ServerType == aaServerType.aaInTouch && radioHistorian.Checked) ||
                            (confServer.ServerType != aaServerType.aaInTouch && radioLGH.Checked))
                        {
                            aaSandBox.MessageBox(this, Resources.ServerListConfig_DuplicateServerAddAgain,
                            Resources.ServerListConfig_DuplicateServer, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        if (radioHistorian.Checked)
                        {
                            if (confServer != null)
                            {
                                SetServerProperties(confServer);
                            }
                        }
                        else
                        {
                            // For an InTouch source only the UNC path is updated; the LGH name box
                            // has already supplied the name.
                            confServer.UNCPath = txtUNCPath.Text;
                        }

                        bool sucess = Servers.Update(confServer);
                        Trace.Assert(sucess, "Impossible!", "The server was NOT updated!");
                    }
                }
            }
            else
            {
                // For an InTouch source only the UNC path and type are set, so other properties
                // keep the constructor's values.
                RTTServer confServer = new RTTServer(serverName);

                if (confServer != null)
                {
                    if (radioHistorian.Checked)
                    {
                        SetServerProperties(confServer);
                    }
                    else
                    {
                        confServer.UNCPath = txtUNCPath.Text;
                        confServer.ServerType = aaServerType.aaInTouch;
                    }
                    bool sucess = Servers.AddServer(confServer);
                    Trace.Assert(sucess, "Impossible!", "The server was NOT added!");
                }
            }
            if (radioHistorian.Checked)
            {
                // Setting the text raises ServerName_TextChanged, which repaints the name box.
                cboServerName.Text = serverName.ToUpper();
            }
            // The saved name becomes the one the next save replaces.
            m_prevServer = serverName.ToUpper();
            m_addingNewRow = false;
            // The grid is rebuilt on every successful save, so row indexes may shift;
            // DataGrid_CurrentCellChanged finds its row again by name.
            UpdateHistorianServerList();
            return true;
        }
                
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.Description = Resources.aaServerListConfigurator_browserDesc;
            folderBrowserDialog.ShowNewFolderButton = false;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // Assigning the text raises txtUNCPath_TextChanged, which checks the folder and
                // repaints the box.
                txtUNCPath.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Shared by both radios, so one switch runs it twice, once for the radio being unchecked
        /// and once for the one being checked. It enables the input group of the checked type,
        /// clears both LGH boxes and repaints every field.
        /// </summary>
        private void radioServer_CheckedChanged(object sender, EventArgs e)
        {
            txtLGHServerName.Enabled = btnBrowse.Enabled = txtUNCPath.Enabled = lblLGHServer.Enabled = lblUNCPath.Enabled = radioLGH.Checked;

            cboServerName.Enabled =
                cboAuthenticationMode.Enabled =
                txtDomain.Enabled = 
                txtUserName.Enabled =
                txtPassword.Enabled =
                chkRememberPass.Enabled =
                nudConnectionTimeout.Enabled =
                nudQueryTimeout.Enabled =
                btnTestConnection.Enabled =
                lblServerName.Enabled =
                lblAuthenticationMode.Enabled =
                lblUserName.Enabled =
                lblPassword.Enabled =
                lblConnection.Enabled =
                lblQuery.Enabled =
                radioHistorian.Checked;

            if (radioHistorian.Checked)
            {
                // txtDomain was just enabled with the historian group; this narrows the login
                // boxes to what the selected authentication mode needs.
                this.AuthenticationEnableOrDisableControls();
            }

            txtUNCPath.Text = "";
            txtLGHServerName.Text = "";
            UpdateInSQLServerNameColor();
            UpdateDomainColor();
            UpdateUserNameColor();
            UpdatePasswordColor();
            UpdateLGHServerColor();
            UpdateUNCPathColor();
        }

        /// <summary>
        /// Each Update...Color method follows one rule: an enabled box is red when empty and
        /// window-coloured otherwise, and a disabled box is greyed.
        /// </summary>
        private void UpdateLGHServerColor()
        {
            if (txtLGHServerName.Enabled)
            {
                if (string.IsNullOrEmpty(txtLGHServerName.Text))
                {
                    txtLGHServerName.BackColor = Color.Red;
                }
                else
                {
                    txtLGHServerName.BackColor = Color.FromKnownColor(KnownColor.Window);
                }
            }
            else
            {
                txtLGHServerName.BackColor = Color.FromKnownColor(KnownColor.InactiveBorder);
            }
        }

        private void UpdateInSQLServerNameColor()
        {
            if (cboServerName.Enabled)
            {
                if (string.IsNullOrEmpty(cboServerName.Text))
                {
                    cboServerName.BackColor = Color.Red;
                    // Test Connection is usable only while a historian server name is present.
                    btnTestConnection.Enabled = false;
                }
                else
                {
                    cboServerName.BackColor = Color.FromKnownColor(KnownColor.Window);
                    btnTestConnection.Enabled = true;
                }
            }
            else
            {
                cboServerName.BackColor = Color.FromKnownColor(KnownColor.InactiveBorder);
                btnTestConnection.Enabled = false;
            }
        }

        private void UpdateDomainColor()
        {
            if (txtDomain.Enabled)
            {
                if (string.IsNullOrEmpty(txtDomain.Text))
                {
                    txtDomain.BackColor = Color.Red;
                }
                else
                {
                    txtDomain.BackColor = Color.FromKnownColor(KnownColor.Window);
                }
            }
            else
            {
                txtDomain.BackColor = Color.FromKnownColor(KnownColor.InactiveBorder);
            }
        }

        private void UpdateUserNameColor()
        {
            if (txtUserName.Enabled)
            {
                if (string.IsNullOrEmpty(txtUserName.Text))
                {
                    txtUserName.BackColor = Color.Red;
                }
                else
                {
                    txtUserName.BackColor = Color.FromKnownColor(KnownColor.Window);
                }
            }
            else
            {
                txtUserName.BackColor = Color.FromKnownColor(KnownColor.InactiveBorder);
            }
        }

        private void UpdatePasswordColor()
        {
            if (txtPassword.Enabled)
            {
                // The password is required only when the displayed mode text equals "Windows
                // Account", so this relies on the combo item text from resources matching that
                // literal.
                if (string.IsNullOrEmpty(txtPassword.Text) && cboAuthenticationMode.Text == "Windows Account")
                {
                    txtPassword.BackColor = Color.Red;
                }
                else
                {
                    txtPassword.BackColor = Color.FromKnownColor(KnownColor.Window);
                }
            }
            else
            {
                txtPassword.BackColor = Color.FromKnownColor(KnownColor.InactiveBorder);
            }
        }

        private void UpdateUNCPathColor()
        {
            if (txtUNCPath.Enabled)
            {
                // Red also when the path names no existing directory, although CheckUNCPathEmpty
                // only fails on an empty path.
                if (string.IsNullOrEmpty(txtUNCPath.Text) || (!Directory.Exists(txtUNCPath.Text)))
                {
                    txtUNCPath.BackColor = Color.Red;
                }
                else
                {
                    txtUNCPath.BackColor = Color.FromKnownColor(KnownColor.Window);
                }
            }
            else
            {
                txtUNCPath.BackColor = Color.FromKnownColor(KnownColor.InactiveBorder);
            }
        }


        private void cboAuthenticationMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            AuthenticationEnableOrDisableControls(); 
            UpdateDomainColor();
            UpdateUserNameColor();
            UpdatePasswordColor();
        }

        /// <summary>
        /// Index 0 clears and disables user, password and domain; index 2 clears and disables only
        /// the domain; index 1 enables all three and clears nothing. With no selection (-1) no case
        /// matches and nothing changes.
        /// </summary>
        private void AuthenticationEnableOrDisableControls()
        {
            switch (cboAuthenticationMode.SelectedIndex)
            {
                case 2: // SQL Server Authentication
                    this.txtDomain.Enabled = false;
                    this.lblDomain.Enabled = false;
                    this.txtDomain.Text = "";
                    this.txtUserName.Enabled = true;
                    this.lblUserName.Enabled = true;
                    this.txtPassword.Enabled = true;
                    this.lblPassword.Enabled = true;
                    this.chkRememberPass.Enabled = true;
                   
                    break;
                case 0: // Windows Authentication
                    this.txtDomain.Enabled = false;
                    this.lblDomain.Enabled = false;
                    this.txtDomain.Text = "";
                    this.txtUserName.Enabled = false;
                    this.txtUserName.Text = "";
                    this.lblUserName.Enabled = false;
                    this.txtPassword.Enabled = false;
                    this.txtPassword.Text = "";
                    this.lblPassword.Enabled = false;
                    this.chkRememberPass.Enabled = false;
                         break;
                case 1: // Windows Account
                    this.txtDomain.Enabled = true;
                    this.lblDomain.Enabled = true;
                    this.txtUserName.Enabled = true;
                    this.lblUserName.Enabled = true;
                    this.txtPassword.Enabled = true;
                    this.lblPassword.Enabled = true;
                    chkRememberPass.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Validates with message boxes, then logs on to a temporary RTTServer built from the panel
        /// and logs off only if the logon succeeded. The test server is never added to Servers, and
        /// the cursor is restored on each exit path.
        /// </summary>
        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            Cursor saveCursor = Cursor;
            Cursor = Cursors.WaitCursor;
            try
            {
                m_hasErrors = !AllValuesInRange();
                if (m_hasErrors)
                {
                    this.Cursor = saveCursor;
                    return;
                }
                RTTServer testServer = new RTTServer(cboServerName.Text);
                SetServerProperties(testServer);
                string logOnMessage;
                // The message returned by LogOn is not shown; a failure only shows the fixed
                // Login_failed text.
                bool success = testServer.LogOn(out logOnMessage);

                if (success)
                {
                    // Show a success message
                    System.Windows.Forms.MessageBox.Show(Resources.Connection_successful, Resources.Info
                        , MessageBoxButtons.OK, MessageBoxIcon.Information);
                    
                    testServer.LogOff();
                }
                else
                {
                    // Show Error Message
                    MessageBox.Show(Resources.Login_failed, Resources.Error
                        , MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                Cursor = saveCursor;
                return;
            }
            catch (Exception ex)
            {
                // Any exception, including one from LogOn, is shown as a plain message box instead
                // of ending the handler.
                MessageBox.Show(ex.Message);
            }
            Cursor = saveCursor;
            return;
        }

        private void cboServerName_DropDown(object sender, EventArgs e)
        {
            Cursor saveCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            // The network enumeration runs only on the first drop-down; later ones reuse the
            // filled list.
            if (cboServerName.Items.Count == 0)
            {
                List<string> serverList = GetSQLServerList();
                if (serverList != null)
                {
                    foreach (string serverName in serverList)
                    {
                        if (null != serverName)
                        {
                            cboServerName.Items.Add(serverName.ToString());
                        }
                    }
                }
            }
            this.Cursor = saveCursor;
        }

        /// <summary>
        /// Shared by both name boxes; the radio decides which box is trimmed and repainted. Trim
        /// removes only leading and trailing blanks, so " srv1 " becomes "srv1" while "A B" keeps
        /// its inner space.
        /// </summary>
        private void ServerName_TextChanged(object sender, EventArgs e)
        {
            if (radioHistorian.Checked)
            {
                if (cboServerName.Text.Contains(" "))
                {
                    cboServerName.Text = cboServerName.Text.Trim();
                }

                UpdateInSQLServerNameColor();
            }
            else
            {
                if (txtLGHServerName.Text.Contains(" "))
                {
                    txtLGHServerName.Text = txtLGHServerName.Text.Trim();
                }
                UpdateLGHServerColor();
            }
        }

        /// <summary>
        /// Trims leading and trailing spaces as they are typed, then repaints.
        /// </summary>
        private void txtDomain_TextChanged(object sender, EventArgs e)
        {
            if (txtDomain.Text.Contains(" "))
            {
                txtDomain.Text = txtDomain.Text.Trim();
            }
            UpdateDomainColor();
        }

        private void txtUserName_TextChanged(object sender, EventArgs e)
        {
            if (txtUserName.Text.Contains(" "))
            {
                txtUserName.Text = txtUserName.Text.Trim();
            }
            UpdateUserNameColor();
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            // Not trimmed, so spaces at either end of a password are kept.
            UpdatePasswordColor();
        }

        private void txtUNCPath_TextChanged(object sender, EventArgs e)
        {            
            UpdateUNCPathColor();
        }

        /// <summary>
        /// Adds a placeholder row with an empty name that has no server behind it until
        /// AddOrUpdateServer saves one; it is always the last row.
        /// </summary>
        private void AddEmptyRowAndHighlight()
        {
            object[] newRow = new object[3];
            newRow[1] = string.Empty;
            newRow[2] = string.Empty;
            // Mono's read-only DataGrid moves to the first row added to an empty table before it
            // makes the row, and fails: that first row is added while the grid is unbound.
            bool first = m_dataTable.Rows.Count == 0;
            if (first)
                m_aaDataGridHistorySources.DataGrid.DataSource = null;
            m_dataTable.Rows.Add(newRow);
            if (first)
                m_aaDataGridHistorySources.DataGrid.DataSource = m_dataTable;
            m_editingRow = m_dataTable.Rows.Count - 1;
            m_aaDataGridHistorySources.DataGrid.Select(m_editingRow);
        }

        /// <summary>
        /// Uses the same timeouts as the designer, 5 and 120. Checking the historian radio clears
        /// the LGH boxes, and index 0 raises SelectedIndexChanged, which disables the login boxes.
        /// </summary>
        private void SetDefaultValues()
        {
            radioHistorian.Checked = true;
            cboServerName.Text = "";
            cboAuthenticationMode.SelectedIndex = 0;
            txtUserName.Text = "";
            txtDomain.Text = "";
            txtPassword.Text = "";
            chkRememberPass.Checked = true;
            nudConnectionTimeout.Value = 5;
            nudQueryTimeout.Value = 120;
            txtLGHServerName.Text = "";
            txtUNCPath.Text = "";
        }

        /// <summary>
        /// A second press of Add first tries to save the pending row; if that fails, the unsaved
        /// row is selected again and no second placeholder is added, so at most one row is pending.
        /// </summary>
        private void m_aaDataGridHistorySources_ItemAdded(object sender, aaListChangedEventArgs e)
        {
            panHistorianSource.Enabled = true;
            if (m_addingNewRow)
            {
                bool returnValue = AddOrUpdateServer();
                if (!returnValue)
                { 
                    if (m_editingRow > 0)
                    {
                        m_aaDataGridHistorySources.DataGrid.Select(m_editingRow);
                    }
                    return; 
                }
            }
            this.m_addingNewRow = true;
            // Empty, so the next save removes no existing server before adding the new one.
            m_prevServer = string.Empty;
            AddEmptyRowAndHighlight();
            SetDefaultValues();
            UpdateInSQLServerNameColor();
        }

        /// <summary>
        /// During an add, the deleted row is the placeholder, which was never in Servers, so
        /// rebuilding the table drops it. Otherwise the server at the deleted row index is removed,
        /// relying on row i matching Servers.Items[i], and the previous row is shown; for example,
        /// deleting row 2 of 4 shows row 1, and deleting row 0 shows the new row 0.
        /// </summary>
        private void m_aaDataGridHistorySources_ItemDeleted(object sender, aaListChangedEventArgs e)
        {
            if (m_addingNewRow)
            {
                m_addingNewRow = false;
                UpdateHistorianServerList();
                m_editingRow = m_aaDataGridHistorySources.DataGrid.CurrentCell.RowNumber;
                if (Servers.Count > 0)
                {
                    UpdateUI(m_dataTable.Rows[m_editingRow][1].ToString());
                }
                else
                {
                    SetDefaultValues();
                    cboServerName.BackColor = txtLGHServerName.BackColor = txtUNCPath.BackColor = txtUserName.BackColor = txtPassword.BackColor = txtDomain.BackColor = Color.FromKnownColor(KnownColor.InactiveBorder);
                    panHistorianSource.Enabled = false;
                }
            }
            else
            {
                if (Servers.Count > 0)
                {
                    m_editingRow = e.Row;
                    // Removed by position, since the grid rows follow collection order.
                    Servers.Remove(Servers.Items[m_editingRow]);

                    this.UpdateHistorianServerList();
                    if (m_editingRow > 0)
                    {
                        m_editingRow--;
                        this.UpdateUI(m_dataTable.Rows[m_editingRow][1].ToString());
                    }
                    else if (Servers.Count == 0)
                    {
                        this.SetDefaultValues();
                        cboServerName.BackColor = txtUserName.BackColor = txtPassword.BackColor = txtDomain.BackColor = txtUNCPath.BackColor = txtLGHServerName.BackColor = Color.FromKnownColor(KnownColor.InactiveBorder);
                        panHistorianSource.Enabled = false;
                    }
                    else
                    {
                        m_editingRow = 0;
                        this.UpdateUI(m_dataTable.Rows[m_editingRow][1].ToString());
                    }
                }
                else
                {
                    UpdateHistorianServerList();
                }
            }
        }
       
        /// <summary>
        /// Shared by both name boxes: it trims the name and flags a duplicate when another server
        /// already has the upper-cased name. Example: with PLANT1 and PLANT2 saved and PLANT1
        /// shown, typing "plant2" shows the error and sets the flag, while "plant1" matches
        /// m_prevServer and passes.
        /// </summary>
        private void cboServerName_Leave(object sender, EventArgs e)
        {
            string serverName = string.Empty;
            m_serveralreadyPresent = false;
            if (radioHistorian.Checked)
            {
                serverName = cboServerName.Text.Trim();
                cboServerName.Text = serverName;
            }
            else
            {
                serverName = txtLGHServerName.Text.Trim();
                txtLGHServerName.Text = serverName;
            }

            foreach (IServerInterface updateName in Servers.Items)
            {
                RTTServer temp = (RTTServer)updateName;
                if (temp.Name == serverName.ToUpper() && !m_prevServer.Equals(serverName.ToUpper()))
                {
                    System.Windows.Forms.MessageBox.Show(Resources.ServerName_already_Present, Resources.Error
                        , MessageBoxButtons.OK, MessageBoxIcon.Error);
                    
                    m_serveralreadyPresent = true;
                }
            }
        }

       private void aaServerListConfigurationPage_Leave(object sender, EventArgs e)
        {
            // Saves the panel when focus leaves the page, so edits are not lost when another page
            // is shown.
            AddOrUpdateServer();
        }
    }
}
