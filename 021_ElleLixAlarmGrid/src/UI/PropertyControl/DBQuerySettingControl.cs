/*
 * A WinForms user control for the database query settings of an AlarmClient: authentication mode,
 * server, database, credentials, maximum records and a time range. LoadData fills the fields from
 * an AlarmClient and keeps that client for the connection test, Clear sets the defaults, and
 * SaveData copies the fields into an AlarmModeEntity. ValidateData checks the maximum-record count
 * and then the connection fields, marking the first bad control and throwing InputException. Every
 * TextChanged and KeyPress handler runs it through ValidateForKeyPress, which swallows the
 * exception so that only the colour marks remain while the user types. m_authenticationMode is
 * shared state, recomputed from the combo box index by SetEnableByAuthentication.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;

using ElleLix.AlarmGrid.Common;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Common.Exception;
using ElleLix.AlarmGrid.Common.Util;

using ElleLix.AlarmGrid.UI.UnredoEntity;
using ElleLix.AlarmGrid.UI.Shared.Util;
using ElleLix.HistClient.UI;
using ElleLix.AlarmGrid.UI.Grid;

namespace ElleLix.AlarmGrid.UI.PropertyControl
{
    /// <summary>
    /// This class defines the control which is used to set the database settings for AlarmGrid.
    /// </summary>
    internal partial class DBQuerySettingControl : UserControl
    {
        /// <summary>
        /// Resource key for every "field is empty" error; the localized field name is passed to
        /// StringUtil.GetErrorMessage as its argument.
        /// </summary>
        private const string ERROR_EMPTY_STRING_KEY = "Error_EmptyString";
        /// <summary>
        /// Decides which fields ValidateConnectionData requires and which string SaveData stores.
        /// It is set by LoadData and Clear, and by SetEnableByAuthentication from the combo index.
        /// </summary>
        private SQLServerAuthenticationMode m_authenticationMode;
        /// <summary>
        /// Filled by CheckSQLConnectionAndView. Its enum name builds the "SQLMode_" localization
        /// key, and the value Error selects the format error message.
        /// </summary>
        private SQLMode m_sqlMode;
        /// <summary>
        /// Assigned only in LoadData; btnTestConnection_Click calls CheckSQLConnectionAndView on
        /// it, so LoadData has to run before the test button is used.
        /// </summary>
        private AlarmClient m_control;
        /// <summary>
        /// Out result of the connection check; when false, and the mode is not Windows integrated,
        /// the failure message names the missing database.
        /// </summary>
        private bool m_isDbExist = true;
        private bool m_isViewCreateSuccess = true;
        /// <summary>
        /// True while ValidateForKeyPress runs, so that field text is left as typed.
        /// </summary>
        private bool m_isEditValidation = false;

        /// <summary>
        /// Initializes a new instance of the DBQuerySettingControl class.
        /// </summary>
        public DBQuerySettingControl() : base()
        {
            // Builds the designer layout and wires every event handler; the update-to-current-time
            // box starts checked.
            InitializeComponent();
        }

        /// <summary>
        /// Save database setting data
        /// </summary>
        public void SaveData(AlarmClient control, ref AlarmModeEntity alarmModeEntity)
        {
            // Copies the text exactly as it stands and does not validate or trim it; values are
            // trimmed only if ValidateData ran outside edit-time validation before this call.
            alarmModeEntity.Domain = this.txtDomain.Text;
            alarmModeEntity.Database.ServerName = this.cmbServerName.Text;
            alarmModeEntity.Database.UserID = this.txtUserName.Text;
            alarmModeEntity.Database.Password = this.txtPassword.Text;
            alarmModeEntity.Database.Name = this.cmbTableName.Text;

            // Blank text is stored as 0, otherwise the text is parsed: "250" gives 250. Text that
            // is not an int makes int.Parse throw.
            if (this.txtMaxRecords.Text.Trim() == "")
            {
                alarmModeEntity.MaxDatabaseRecords = 0;
            }
            else
            {
                alarmModeEntity.MaxDatabaseRecords = int.Parse(this.txtMaxRecords.Text);
            }

            alarmModeEntity.UpdateToCurrentTime = this.chkUpdatToCurrentTime.Checked;
            // Start and end are stored with DateTime.ToString(), which is culture dependent;
            // LoadData reads them back with DateTime.Parse.
            alarmModeEntity.TimeRangePicker.SetStartTime(this.ctlTimeRangePicker.StartDate.ToString());
            alarmModeEntity.TimeRangePicker.SetEndTime(this.ctlTimeRangePicker.EndDate.ToString());
            // ToString("d") gives the enum's numeric value, so an enum value of 18 is stored as
            // the integer 18.
            alarmModeEntity.TimeRangePicker.SetDuration(int.Parse(this.ctlTimeRangePicker.TimeDuration.ToString("d")));

            // for alarms wizard: if the setting dialog is opened at the second time, original setting value
            // will set to control ctlTimeRangePicker. If user choose the other dureation value, the duration
            // is 0. At this occasion, save ctlTimeRangePicker.DurationMS.
            alarmModeEntity.TimeRangePicker.m_DurationMS = this.ctlTimeRangePicker.DurationMS;
            
            // These strings must match the ones LoadData compares against, which it does
            // case-insensitively. Any mode other than the two Windows modes is stored as "SQL
            // Server".
            if (m_authenticationMode == SQLServerAuthenticationMode.WindowsIntegratedMode)
            {
                alarmModeEntity.Database.Authentication = "Windows Integrated";
            }
            else if (m_authenticationMode == SQLServerAuthenticationMode.WindowsAccountMode)
            {
                alarmModeEntity.Database.Authentication = "Windows Account";
            }
            else
            {
                alarmModeEntity.Database.Authentication = "SQL Server";
            }
        }

        /// <summary>
        /// Check whether the connect key is valid or not.
        /// </summary>
        /// <returns></returns>
        bool ValidateConnectionData()
        {
            // Outside edit-time validation, trimmed values are written back so that the checks, the
            // connection test and SaveData all see the same text. Each assignment that changes a
            // value raises that field's TextChanged handler, which runs ValidateData again.
            if (!m_isEditValidation)
            {
                this.txtDomain.Text = this.txtDomain.Text.Trim();
                this.cmbServerName.Text = this.cmbServerName.Text.Trim();
                this.txtUserName.Text = this.txtUserName.Text.Trim();
                this.txtPassword.Text = this.txtPassword.Text.Trim();
                this.cmbTableName.Text = this.cmbTableName.Text.Trim();
            }

            // Windows integrated authentication just need to provide database name and server name
            if (m_authenticationMode == SQLServerAuthenticationMode.WindowsIntegratedMode)
            {
                // Prepare to check the Database Name.
                if (string.IsNullOrEmpty(this.cmbTableName.Text))
                {
                    // Marks the control as in error before throwing. Because the database name is
                    // checked first, when both it and the server name are empty only the database
                    // name is reported.
                    UIUtil.SetControlColor(this.cmbTableName, true);
                    throw new InputException(
                        StringUtil.GetErrorMessage(
                        ERROR_EMPTY_STRING_KEY,
                        StringUtil.GetLocalizationString("DBSetting_DBName")));
                }

                // Prepare to check the Database Server Name.
                if (string.IsNullOrEmpty(this.cmbServerName.Text))
                {
                    UIUtil.SetControlColor(this.cmbServerName, true);
                    throw new InputException(
                        StringUtil.GetErrorMessage(
                        ERROR_EMPTY_STRING_KEY,
                        StringUtil.GetLocalizationString("DBSetting_ServerName")));
                }
            }
            else
            {
                // Prepare to check the Database Name.
                if (string.IsNullOrEmpty(this.cmbTableName.Text))
                {
                    UIUtil.SetControlColor(this.cmbTableName, true);
                    throw new InputException(
                        StringUtil.GetErrorMessage(
                        ERROR_EMPTY_STRING_KEY,
                        StringUtil.GetLocalizationString("DBSetting_DBName")));
                }

                // Prepare to check the Database Server Name.
                if (string.IsNullOrEmpty(this.cmbServerName.Text))
                {
                    UIUtil.SetControlColor(this.cmbServerName, true);
                    throw new InputException(
                        StringUtil.GetErrorMessage(
                        ERROR_EMPTY_STRING_KEY,
                        StringUtil.GetLocalizationString("DBSetting_ServerName")));
                }

                // SQL Authentication need to provide user name
                if (string.IsNullOrEmpty(this.txtUserName.Text))
                {
                    // A user name is required in both Windows account and SQL Server modes.
                    // Password and domain are required only in Windows account mode, so SQL Server
                    // mode accepts an empty password.
                    UIUtil.SetControlColor(this.txtUserName, true);
                    throw new InputException(
                        StringUtil.GetErrorMessage(
                        ERROR_EMPTY_STRING_KEY,
                        StringUtil.GetLocalizationString("DBSetting_UserName")));
                }

                // How about Windows account authentication?
                if (m_authenticationMode == SQLServerAuthenticationMode.WindowsAccountMode &&
                    string.IsNullOrEmpty(this.txtPassword.Text))
                {
                    UIUtil.SetControlColor(this.txtPassword, true);
                    throw new InputException(
                        StringUtil.GetErrorMessage(
                        ERROR_EMPTY_STRING_KEY,
                        StringUtil.GetLocalizationString("DBSetting_Password")));
                }

                // How about Windows account authentication domain name check.
                if (m_authenticationMode == SQLServerAuthenticationMode.WindowsAccountMode &&
                    string.IsNullOrEmpty(this.txtDomain.Text))
                {
                    UIUtil.SetControlColor(this.txtDomain, true);
                    throw new InputException(
                        StringUtil.GetErrorMessage(
                        ERROR_EMPTY_STRING_KEY,
                        StringUtil.GetLocalizationString("DBSetting_Domain")));
                }
            }

            // Failure is always reported by an exception, so this method never returns false.
            return true;
        }

        /// <summary>
        /// Only check whether the max record is valid or not.
        /// </summary>
        /// <returns></returns>
        public bool ValidateDataForSelDB()
        {
            // check whether the max record is valid or not.
            if (this.txtMaxRecords.Text.Length == 0 || int.Parse(this.txtMaxRecords.Text) < 0)
            {
                UIUtil.SetControlColor(this.txtMaxRecords, true);
                throw new InputException(
                    StringUtil.GetErrorMessage(
                    "Error_PositiveInteger",                   
                    StringUtil.GetLocalizationString("DBSetting_MaxRecords")));
            }
            // short.MaxValue itself is rejected, so the accepted range is 0 to 32766; for example
            // "40000" raises Error_Less.
            if (int.Parse(this.txtMaxRecords.Text) >= short.MaxValue)
            {
                UIUtil.SetControlColor(this.txtMaxRecords, true);
                throw new InputException(
                   StringUtil.GetErrorMessage(
                    "Error_Less",                   
                    StringUtil.GetLocalizationString("DBSetting_MaxRecords"),
                    short.MaxValue.ToString()));
            }
            return true;
        }

        /// <summary>
        /// Check whether the database settings are validate.
        /// </summary>
        /// <returns>Whether the database settings are validate.</returns>
        public bool ValidateData()
        {
            // Clears earlier error marks so that only the control failing this pass stays marked.
            UIUtil.SetControlColor(this.txtMaxRecords, false);
            UIUtil.SetControlColor(this.cmbTableName, false);
            UIUtil.SetControlColor(this.cmbServerName, false);
            UIUtil.SetControlColor(this.txtDomain, false);
            UIUtil.SetControlColor(this.txtUserName, false);

            // Refreshes m_authenticationMode from the combo box before any check, so the checks
            // use the current selection.
            SetEnableByAuthentication();

            // check whether the max record is valid or not.
            if (this.txtMaxRecords.Text.Length == 0 || int.Parse(this.txtMaxRecords.Text) < 0)
            {
                UIUtil.SetControlColor(this.txtMaxRecords, true);
                throw new InputException(
                    StringUtil.GetErrorMessage(
                    "Error_PositiveInteger",                    
                    StringUtil.GetLocalizationString("DBSetting_MaxRecords")));
            }

            if (int.Parse(this.txtMaxRecords.Text) >= short.MaxValue)
            {
                UIUtil.SetControlColor(this.txtMaxRecords, true);
                throw new InputException(
                   StringUtil.GetErrorMessage(
                    "Error_Less",                   
                    StringUtil.GetLocalizationString("DBSetting_MaxRecords"),
                    short.MaxValue.ToString()));
            }

            // The connection fields are checked only after the record count passes, so at most one
            // control is marked per pass.
            return ValidateConnectionData();
        }

        /// <summary>
        /// Fires on click test connection button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            // The wait cursor is restored on both the validation-failure return and the normal
            // end.
            System.Windows.Forms.Cursor oldCursor = this.Cursor;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // txtMaxRecords keeps its mark because the connection test does not check the record
            // count.
            UIUtil.SetControlColor(this.cmbTableName, false);
            UIUtil.SetControlColor(this.cmbServerName, false);
            UIUtil.SetControlColor(this.txtDomain, false);
            UIUtil.SetControlColor(this.txtUserName, false);
            SetEnableByAuthentication();

            try
            {
                // m_isEditValidation is false here, so the fields are trimmed first. Each changed
                // field raises its TextChanged handler, which validates again.
                ValidateConnectionData();
            }
            catch (InputException ex)
            {
                this.Cursor = oldCursor;
                MessageUtil.DisplayErrorMessage(ex.Message);
                return;
            }

            string sqlErrorMsg = string.Empty;
            // On success, m_sqlMode's enum name picks the "SQLMode_" localization string shown
            // next to the server name.
            if (m_control.CheckSQLConnectionAndView(
                this.txtDomain.Text,
                this.cmbServerName.Text,
                this.cmbTableName.Text,
                this.txtUserName.Text,
                this.txtPassword.Text,
                m_authenticationMode,
                out m_sqlMode, 
                out m_isDbExist, 
                out m_isViewCreateSuccess,
                out sqlErrorMsg))
            {
                MessageUtil.DisplayInfoMessage(
                    StringUtil.GetErrorMessage(                    
                        "OK_SqlConnection",
                        this.cmbServerName.Text,
                        StringUtil.GetLocalizationString(
                        "SQLMode_" + m_sqlMode.ToString())));
            }
            else
            {
                // Failure messages in priority order: Windows integrated mode gets one fixed
                // message whatever the out flags say, then a missing database, then SQLMode.Error,
                // and otherwise a credentials message naming the user.
                if (m_authenticationMode == SQLServerAuthenticationMode.WindowsIntegratedMode)
                {
                    MessageUtil.DisplayErrorMessage(
                        StringUtil.GetErrorMessage(
                            "Error_SqlConnectionWindowsIntergation"));
                }
                else if (!m_isDbExist)
                {                      
                    MessageUtil.DisplayErrorMessage(
                        StringUtil.GetErrorMessage(                            
                            "Error_DBNotExist",
                            this.cmbTableName.Text));
                }
                else if (m_sqlMode == SQLMode.Error)
                {                  
                    MessageUtil.DisplayErrorMessage(
                        StringUtil.GetErrorMessage(
                            "Error_DBFormat"));
                }
                else
                {
                    MessageUtil.DisplayErrorMessage(
                        StringUtil.GetErrorMessage(                            
                        "Error_SqlConnection",
                        this.txtUserName.Text));
                }
            }

            this.Cursor = oldCursor;
        }

        /// <summary>
        /// Get the server name list.
        /// </summary>
        /// <returns></returns>
        static List<string> GetAvailableSqlServerNameList()
        {
            // Thin static wrapper; the list may be null or contain nulls, which
            // cmbServerName_DropDown filters out.
            return NetworkUtil.GetSQLServerList();
        }

        /// <summary>
        /// Get database list of specified SQL server.
        /// </summary>
        /// <param name="domainName"></param>
        /// <param name="serverName"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="authenticationMode"></param>
        /// <returns></returns>
        static List<string> GetAvailableDBNameList(
            string domainName,
            string serverName,
            string userName,
            string password,
            SQLServerAuthenticationMode authenticationMode)
        {
            // Passes the current credentials and mode so that the database list comes from that
            // login.
            return NetworkUtil.GetDBNameList(
                domainName,
                serverName,
                userName,
                password,
                authenticationMode);
        }

        /// <summary>
        /// Fires on authentication mode changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbAuthenticationMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The swallowed validation already calls SetEnableByAuthentication, so the field marks
            // and enable states follow the new selection.
            ValidateForKeyPress();
            SetEnableByAuthentication();
        }

        /// <summary>
        /// Enable the relevant control according to the different type of authentication.
        /// </summary>
        void SetEnableByAuthentication()
        {
            // Set the server status by different authentication mode.
            switch (this.cmbAuthenticationMode.SelectedIndex)
            {
                // Index order must match the three combo items and the indexes used by LoadData
                // and Clear: 0 is Windows integrated, 1 is Windows account, 2 is SQL Server.
                case 0:
                    m_authenticationMode = SQLServerAuthenticationMode.WindowsIntegratedMode;
                    // Integrated mode disables all three credential fields.
                    SetControlBackColor(this.txtUserName, false);
                    SetControlBackColor(this.txtPassword, false);
                    SetControlBackColor(this.txtDomain, false);
                    break;
                case 1:
                    m_authenticationMode = SQLServerAuthenticationMode.WindowsAccountMode;
                    SetControlBackColor(this.txtUserName, true);
                    SetControlBackColor(this.txtPassword, true);
                    SetControlBackColor(this.txtDomain, true);
                    break;
                case 2:
                    m_authenticationMode = SQLServerAuthenticationMode.SqlServerMode;
                    SetControlBackColor(this.txtUserName, true);
                    SetControlBackColor(this.txtPassword, true);
                    // SQL Server mode needs a user name and password but no domain.
                    SetControlBackColor(this.txtDomain, false);
                    break;
                // Any other index, such as -1 when nothing is selected, is treated as SQL Server
                // mode.
                default:
                    m_authenticationMode = SQLServerAuthenticationMode.SqlServerMode;
                    SetControlBackColor(this.txtUserName, true);
                    SetControlBackColor(this.txtPassword, true);
                    SetControlBackColor(this.txtDomain, false);
                    break;
            }
        }

        /// <summary>
        /// Set the relevant control background color and enable state by they param enabled.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="enabled"></param>
        void SetControlBackColor(Control control, bool enabled)
        {
            // Disabling and greying are applied together, so a greyed field is always one the
            // current mode does not use.
            control.Enabled = enabled;

            if (enabled)
            {
                control.BackColor = Color.White;
            }
            else
            {
                control.BackColor = Color.FromArgb(192, 192, 192);
            }
        }

        /// <summary>
        /// Automatic loading SQL server name list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbServerName_DropDown(object sender, EventArgs e)
        {
            // The wait cursor covers the network lookup for server names.
            System.Windows.Forms.Cursor oldCursor = this.Cursor;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // Loading server name.
            if (this.cmbServerName.Items.Count == 0)
            {
                List<string> serverNameLst = GetAvailableSqlServerNameList();

                if (serverNameLst != null)
                {
                    foreach (string sServerName in serverNameLst)
                    {
                        if (sServerName != null)
                        {
                            this.cmbServerName.Items.Add(sServerName.ToString());
                        }
                    }
                }
            }
            this.Cursor = oldCursor;
        }

        /// <summary>
        /// Load database settings.
        /// </summary>
        /// <param name="control"></param>
        public void LoadData(AlarmClient control)
        {
            // The client is kept for btnTestConnection_Click.
            m_control = control;

            // Case-insensitive match against the strings SaveData writes. Any other text,
            // including null, falls through to SQL Server mode.
            if (string.Compare(control.Database.Authentication, "Windows Integrated", true) == 0)
            {
                m_authenticationMode = SQLServerAuthenticationMode.WindowsIntegratedMode;
                // Setting SelectedIndex raises SelectedIndexChanged when the index changes, which
                // validates fields that have not been loaded yet; those errors are swallowed.
                this.cmbAuthenticationMode.SelectedIndex = 0;
            }
            else if (string.Compare(control.Database.Authentication, "Windows Account", true) == 0)
            {
                m_authenticationMode = SQLServerAuthenticationMode.WindowsAccountMode;
                this.cmbAuthenticationMode.SelectedIndex = 1;
            }
            else
            {
                m_authenticationMode = SQLServerAuthenticationMode.SqlServerMode;
                this.cmbAuthenticationMode.SelectedIndex = 2;
            }

            // Each assignment raises TextChanged and revalidates, so the error marks reflect all
            // loaded values only after the last field is set.
            this.txtDomain.Text = control.Domain;
            this.cmbServerName.Text = control.Database.ServerName;
            this.txtUserName.Text = control.Database.UserID;
            this.txtPassword.Text = control.Database.Password;
            this.cmbTableName.Text = control.Database.Name;
            this.txtMaxRecords.Text = control.MaxDatabaseRecords.ToString();

            this.ctlTimeRangePicker.SetAbsoluteDateMode();
            // Parses strings that SaveData wrote with DateTime.ToString(), so both rely on the
            // same current culture.
            this.ctlTimeRangePicker.SetStartAndEndTimes(
                DateTime.Parse(control.TimeSelector.StartDate),
                DateTime.Parse(control.TimeSelector.EndDate), 0);

            // Duration 0 stands for the custom duration noted in SaveData, so the saved
            // milliseconds are restored; otherwise the stored number is cast back to the enum.
            if (control.TimeSelector.TimeDuration == 0)
            {
                this.ctlTimeRangePicker.DurationMS = (long)(control.TimeSelector.DurationMS);
            }
            else 
            {
                this.ctlTimeRangePicker.TimeDuration
                = (aaTimeRangeEnumeration)(control.TimeSelector.TimeDuration);
            }

            this.chkUpdatToCurrentTime.Checked = control.UpdateToCurrentTime;

            // Called explicitly because assigning the same Checked value does not raise
            // CheckedChanged.
            SetEditControlState();

            // This only enables the button; cmbServerName_TextChanged also disables it when the
            // server text is blank.
            if (!string.IsNullOrEmpty(this.cmbServerName.Text.Trim()))
            {
                this.btnTestConnection.Enabled = true;
            }
        }

        /// <summary>
        /// Fires on server text changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbServerName_TextChanged(object sender, EventArgs e)
        {
            ValidateForKeyPress();

            // The test button is enabled only while the trimmed server name is non-empty; "  "
            // keeps it disabled.
            if (!string.IsNullOrEmpty(this.cmbServerName.Text.Trim()))
            {
                this.btnTestConnection.Enabled = true;
            }
            else
            {
                this.btnTestConnection.Enabled = false;
            }
        }

        /// <summary>
        /// Fires on changing the state of update to current time.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkUpdatToCurrentTime_CheckedChanged(object sender, EventArgs e)
        {
            SetEditControlState();
        }

        /// <summary>
        /// According to the state of update to current time, set the relevant control state.
        /// </summary>
        private void SetEditControlState() 
        {
            // Relies on the time picker's internal child order: child 0 of its first control, and
            // children 0 and 2 inside it. A different layout would toggle other controls or throw
            // ArgumentOutOfRangeException.
            if (this.chkUpdatToCurrentTime.Checked)
            {
                this.ctlTimeRangePicker.Controls[0].Controls[0].Enabled = false;
                this.ctlTimeRangePicker.Controls[0].Controls[2].Enabled = false;
            }
            else
            {
                this.ctlTimeRangePicker.Controls[0].Controls[0].Enabled = true;
                this.ctlTimeRangePicker.Controls[0].Controls[2].Enabled = true;
            }
        }

        /// <summary>
        /// Reset the settings to their defaults.
        /// </summary>
        public void Clear()
        {
            // Default settings: Windows integrated mode, empty credentials, database "WWAlmDb",
            // 100 records and the last hour.
            m_authenticationMode = SQLServerAuthenticationMode.WindowsIntegratedMode;
            this.cmbAuthenticationMode.SelectedIndex = 0;
            this.txtDomain.Text = "";
            this.cmbServerName.Text = "";
            this.txtUserName.Text = "";
            this.txtPassword.Text = "";
            this.cmbTableName.Text = "WWAlmDb";
            this.txtMaxRecords.Text = "100";
            this.ctlTimeRangePicker.SetAbsoluteDateMode();
            // GetLocalCurrentTime is called twice, so the end can be a moment later than start
            // plus one hour.
            this.ctlTimeRangePicker.SetStartAndEndTimes(DateUtil.GetLocalCurrentTime().AddHours(-1),
                DateUtil.GetLocalCurrentTime(), 6);
            // Unlike the designer default, Clear leaves update-to-current-time unchecked, so the
            // time fields are enabled.
            this.chkUpdatToCurrentTime.Checked = false;

            SetEditControlState();

            if (!string.IsNullOrEmpty(this.cmbServerName.Text.Trim()))
            {
                this.btnTestConnection.Enabled = true;
            }
        }

        /// <summary>
        /// Loads the database name list on drop down.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbTableName_DropDown(object sender, EventArgs e)
        {
            // Cleared on every drop-down, so unlike the server list the database list is fetched
            // again each time with the current credentials.
            this.cmbTableName.Items.Clear();

            try
            {
                // Only the record count is checked here. The catch takes any exception, so the
                // FormatException from int.Parse is shown as well.
                ValidateDataForSelDB();
            }
            catch (System.Exception ex)
            {
                MessageUtil.DisplayErrorMessage(ex.Message);
                return;
            }

            System.Windows.Forms.Cursor oldCursor = this.Cursor;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // Credential fields are trimmed before the query, but the database name is not; each
            // change raises TextChanged.
            this.txtDomain.Text = this.txtDomain.Text.Trim();
            this.cmbServerName.Text = this.cmbServerName.Text.Trim();
            this.txtUserName.Text = this.txtUserName.Text.Trim();
            this.txtPassword.Text = this.txtPassword.Text.Trim();

            List<string> dbNameLst = GetAvailableDBNameList(
                this.txtDomain.Text,
                this.cmbServerName.Text,
                this.txtUserName.Text,
                this.txtPassword.Text,
                m_authenticationMode);

            // A null list leaves the drop-down empty, and null names are skipped.
            if (dbNameLst != null)
            {
                foreach (string sDBName in dbNameLst)
                {
                    if (sDBName != null)
                    {
                        this.cmbTableName.Items.Add(sDBName.ToString());
                    }
                }
            }

            this.Cursor = oldCursor;
        }

        private void DBQuerySettingControl_Resize(object sender, EventArgs e)
        {
            // Keeps the two bordered panels one pixel wider than the control, so they span the
            // full width.
            this.panel2.Width = this.Width + 1;
            this.panel3.Width = this.Width + 1;
        }

        private void txtDomain_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPress runs before the typed character is applied, so this pass sees the old text;
            // the TextChanged handler checks again afterwards.
            ValidateForKeyPress();
        }

        private void txtUserName_KeyPress(object sender, KeyPressEventArgs e)
        {
            ValidateForKeyPress();
        }

        private void txtPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            ValidateForKeyPress();
        }

        private void txtMaxRecords_KeyPress(object sender, KeyPressEventArgs e)
        {
            ValidateForKeyPress();
        }

        /// <summary>
        /// Runs ValidateData only for its colour marks: the flag stops the trimming writes, and
        /// every exception is discarded, including parse errors.
        /// </summary>
        private void ValidateForKeyPress()
        {
            try
            {
                m_isEditValidation = true;
                ValidateData();
            }
            catch
            {
            }
            finally
            {
                // Reset in finally so that a throwing validation cannot leave later direct calls
                // in edit mode, where they would skip trimming.
                m_isEditValidation = false;
            }
        }

        private void cmbTableName_TextChanged(object sender, EventArgs e)
        {
            // Revalidates after every change, including the programmatic ones made by LoadData,
            // Clear and the trimming code.
            ValidateForKeyPress();
        }

        private void txtDomain_TextChanged(object sender, EventArgs e)
        {
            ValidateForKeyPress();
        }

        private void txtUserName_TextChanged(object sender, EventArgs e)
        {
            ValidateForKeyPress();
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            ValidateForKeyPress();
        }

        private void txtMaxRecords_TextChanged(object sender, EventArgs e)
        {
            // Empty or out-of-range text marks the field at once instead of waiting for the next
            // explicit validation.
            ValidateForKeyPress();
        }
    }
}
