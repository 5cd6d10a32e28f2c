/*
 * Collects connection settings for an alarm database, checks that a connection can be made, then
 * asks NetworkUtil to create a view and records whether that worked. The constructor copies the
 * grid control's database settings into the private fields through SetData, which also picks the
 * authentication entry and fills the text boxes. On OK, ValidateData refreshes fields from the
 * text boxes and throws InputException for missing values; btnOK_Click then calls
 * CheckSQLConnection, which also sets the SQL mode, and afterwards CreateInitView. The form stays
 * open after every failure and closes with IsSuccess true only when the view call returns true.
 */
using System;
using System.Windows.Forms;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Common.Exception;
using ElleLix.AlarmGrid.UI.Shared.Util;
using ElleLix.AlarmGrid.UI.Grid;

namespace ElleLix.AlarmGrid.UI.PopupWindow
{
    /// <summary>
    /// Create Alarm DB View Form
    /// </summary>
    public partial class CreateAlarmDBViewForm : BaseForm
    {
        /// <summary>
        /// Resource key of the empty-field message; each use passes the display name of the missing
        /// field as the message argument.
        /// </summary>
        const string ERROR_EMPTY_STRING_KEY = "Error_EmptyString";

        #region Properties

        /// <summary>
        /// Working copy of the settings used by the connection and view calls; SetData fills them,
        /// ValidateData refreshes domain, user name and password from the text boxes, and the combo
        /// box handler keeps the authentication mode in step with the selection.
        /// </summary>
        private SQLServerAuthenticationMode m_authenticationMode = Common.Constants.SQLServerAuthenticationMode.WindowsIntegratedMode;
        private string m_domain = string.Empty;
        private string m_server = string.Empty;
        private string m_dbName = string.Empty;
        private string m_userName = string.Empty;
        private string m_password = string.Empty;
        /// <summary>
        /// Starts as Detailed but is overwritten by the out argument of CheckSQLConnection on every
        /// OK click, so the later choice between detailed and consolidated text uses the mode the
        /// connection check reports.
        /// </summary>
        private SQLMode m_sqlMode = SQLMode.Detailed;
        /// <summary>
        /// Set to true only after CreateInitView returns true, just before the form closes; Cancel
        /// and every failure path leave it unchanged.
        /// </summary>
        private bool m_CreateSuccess = false;

        /// <summary>
        /// get create sucessfully or not
        /// </summary>
        public bool IsSuccess
        {
            get
            {
                return m_CreateSuccess;
            }
            set
            {
                m_CreateSuccess = value;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor for CreateAlarmDBViewForm 
        /// </summary>
        /// <param name="gridcontrol"></param>
        public CreateAlarmDBViewForm(Grid.AlarmClient gridcontrol)
        {
            // InitializeComponent must run before SetData, because SetData selects a combo box
            // entry and writes the text boxes, which do not exist until then.
            GridControl = gridcontrol;
            InitializeComponent();
            SetData(gridcontrol);
        }

        private void SetData(AlarmClient control)
        {
            // The SQL mode always starts as Detailed here; the mode actually used comes from the
            // connection check when OK is clicked.
            SetData(
                control.Database.Authentication,
                control.Domain,
                control.Database.ServerName,
                control.Database.Name,
                control.Database.UserID,
                control.Database.Password,
                SQLMode.Detailed);
        }

        /// <summary>
        /// Set the initial value
        /// </summary>
        /// <param name="authentication"></param>
        /// <param name="domain"></param>
        /// <param name="server"></param>
        /// <param name="dbName"></param>
        /// <param name="userName"></param>
        /// <param name="passWord"></param>
        public void SetData(string authentication, string domain, string server, string dbName, string userName, string passWord, SQLMode sqlMode)
        {
            // The authentication text is matched ignoring case; any value other than the two
            // Windows names, including null, falls through to SQL Server mode. For example
            // "windows account" selects entry 1 and WindowsAccountMode.
            if (String.Compare(authentication, "Windows Integrated", true) == 0)
            {
                m_authenticationMode = SQLServerAuthenticationMode.WindowsIntegratedMode;
                // Setting SelectedIndex raises the combo box handler, which sets the same mode
                // again and enables or disables the user name, password and domain boxes to match;
                // indexes 0, 1 and 2 here must stay in the same order as the handler's cases.
                cmbAuthenticationMode.SelectedIndex = 0;
            }
            else if (String.Compare(authentication, "Windows Account", true) == 0)
            {
                m_authenticationMode = SQLServerAuthenticationMode.WindowsAccountMode;
                cmbAuthenticationMode.SelectedIndex = 1;
            }
            else
            {
                m_authenticationMode = SQLServerAuthenticationMode.SqlServerMode;
                cmbAuthenticationMode.SelectedIndex = 2;
            }

            m_domain = domain;
            m_server = server;
            m_dbName = dbName;
            m_userName = userName;
            m_password = passWord;

            m_sqlMode = sqlMode;
            // Pushes the stored values into the text boxes; the database name has no text box and
            // is kept only in its field.
            BindData();
        }
        #endregion

        #region Events Handlers

        /// <summary>
        /// OK button Clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Throws InputException on the first missing value; the catch at the end of this
                // method shows its message and leaves the form open.
                ValidateData();

                //try connecting to the SqlClient to verify 
                //that the parameters are sufficient to make a 
                //connection.
                {
                    // Filled by CheckSQLConnection together with the SQL mode; they decide which
                    // error message is shown when the check returns false.
                    bool foundDatabase = true;
                    string sqlErrorString = string.Empty;
                    //verify connection can be made and that the database exists
                    if (!NetworkUtil.CheckSQLConnection(m_domain, m_server, m_dbName, m_userName, m_password,
                        m_authenticationMode, out m_sqlMode, out foundDatabase, out sqlErrorString))
                    {
                        //if we couldn't connect and we are trying to use Windows
                        //integrated security, then that is probably the problem.
                        if (m_authenticationMode == SQLServerAuthenticationMode.WindowsIntegratedMode)
                        {
                            // In Windows integrated mode this one message is shown for every
                            // failed check, whether or not the database was found.
                            MessageUtil.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_SqlConnectionWindowsIntergation"));
                        }
                        else
                        {
                            //if we did not find the database, then report it specifically
                            if (!foundDatabase)
                            {
                                int numargs = 1;
                                object[] args = new object[numargs];
                                args[0] = m_dbName;
                                // The message is formatted with the database name as its only
                                // argument.
                                MessageUtil.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_DBNotExist", args));
                            }
                            //the Alarm database doesn't have the correct format
                            else if (m_sqlMode == SQLMode.Error)
                            {
                                // Reached when the database exists but the check reported
                                // SQLMode.Error.
                                MessageUtil.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_DBFormat"));
                            }
                            else
                            {
                                //all other errors indicate a problem connection to the server.                                            
                                int numargs = 1;
                                object[] args = new object[numargs];
                                args[0] = m_userName;
                                // Any other failure is reported with the user name as the message
                                // argument.
                                MessageUtil.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_SqlConnection", args));
                            }
                        }

                        //bail out, could not connect.
                        return;
                    }
                }

                //OK, we can connect, let's see if we can create the View
                string errorView = "";
                //create an Alarm DB query Table
                if (m_sqlMode == SQLMode.Detailed)
                {
                    // The text handed to CreateInitView is built from string resources: the entry
                    // for the detailed or the consolidated mode, chosen by the mode the connection
                    // check returned, then a space and the privilege entry.
                    errorView += StringUtil.GetErrorMessage("SqlNewAlarmEventHistoryDetail");
                }
                else
                {
                    errorView += StringUtil.GetErrorMessage("SqlNewAlarmEventHistoryConsolidate");
                }


                errorView += " " + StringUtil.GetErrorMessage("SqlAddPrivilageSelect");
                
                // Uses the same settings that passed the connection check; a false result shows
                // the privilege message and keeps the form open so the user can change the
                // settings and try again.
                if (!NetworkUtil.CreateInitView(m_domain, m_server, m_dbName, m_userName, m_password,
                    m_authenticationMode, errorView))
                {
                    MessageUtil.DisplayErrorMessage(StringUtil.GetErrorMessage("NoAddViewSufficientPriviledge"));
                    //should not close
                    return;
                }
                else
                {
                    // The flag is set before Close so IsSuccess already reads true once the form
                    // has closed.
                    m_CreateSuccess = true;
                    this.Close();
                }
            }
            catch (Common.Exception.InputException ex)
            {
                // Only InputException is caught here; any other exception is not handled in this
                // method.
                MessageUtil.DisplayErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Cancel button Clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching the success flag, so IsSuccess keeps whatever value it
            // already had.
            this.Close();
        }


        private void BindData()
        {
            txtDomain.Text = m_domain;
            txtUserName.Text = m_userName;
            txtPassword.Text = m_password;
            txtServer.Text = m_server;
            
            if (!string.IsNullOrEmpty(m_server.Trim()) || string.IsNullOrEmpty(m_dbName.Trim()))
            {
                btnOK.Enabled = true;
            }
        }

        private bool ValidateData()
        {
            // Only domain, user name and password are re-read from the text boxes, each trimmed so
            // surrounding spaces are not passed on; the server and database name keep the values
            // SetData stored.
            m_domain = txtDomain.Text.Trim();
            m_userName = txtUserName.Text.Trim();
            m_password = txtPassword.Text.Trim();

            // Integrated mode needs only a database and server name; the other modes also need a
            // user name, and Windows account mode a domain as well. The password may be empty in
            // every mode.
            if (m_authenticationMode == SQLServerAuthenticationMode.WindowsIntegratedMode)
            {
                if (string.IsNullOrEmpty(m_dbName))
                {
                    throw new Common.Exception.InputException(
                        StringUtil.GetErrorMessage(ERROR_EMPTY_STRING_KEY,
                        "Database Name"));
                }
                
                if (string.IsNullOrEmpty(m_server))
                {
                    throw new Common.Exception.InputException(
                        StringUtil.GetErrorMessage(ERROR_EMPTY_STRING_KEY,
                        "Server Name"));
                }
               
            }
            else
            {
                if (string.IsNullOrEmpty(m_dbName))
                {
                    throw new Common.Exception.InputException(
                        StringUtil.GetErrorMessage(ERROR_EMPTY_STRING_KEY,
                        "Database Name"));
                }
                if (string.IsNullOrEmpty(m_server))
                {
                    throw new Common.Exception.InputException(
                        StringUtil.GetErrorMessage(ERROR_EMPTY_STRING_KEY,
                        "Server Name"));
                }
                if (string.IsNullOrEmpty(m_userName))
                {
                    throw new Common.Exception.InputException(
                        StringUtil.GetErrorMessage(ERROR_EMPTY_STRING_KEY,
                        "User Name"));
                }
                if (m_authenticationMode == SQLServerAuthenticationMode.WindowsAccountMode &&
                    string.IsNullOrEmpty(m_domain))
                {
                    throw new Common.Exception.InputException(
                        StringUtil.GetErrorMessage(ERROR_EMPTY_STRING_KEY,
                        "Domain"));
                }
            }

            // Returns true whenever it does not throw; btnOK_Click ignores the result and relies
            // on the exception.
            return true;
        }
        #endregion
        
        private void cmbAuthenticationMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is Windows integrated, which disables all three credential boxes; 1 is
            // Windows account, which enables them all; 2 is SQL Server, which needs a user name
            // and password but no domain.
            switch (cmbAuthenticationMode.SelectedIndex)
            {
                case 0:
                    m_authenticationMode = SQLServerAuthenticationMode.WindowsIntegratedMode;
                    txtUserName.Enabled = false;
                    txtPassword.Enabled = false;
                    txtDomain.Enabled = false;
                    break;
                case 1:
                    m_authenticationMode = SQLServerAuthenticationMode.WindowsAccountMode;
                    txtUserName.Enabled = true;
                    txtPassword.Enabled = true;
                    txtDomain.Enabled = true;
                    break;
                case 2:
                    m_authenticationMode = SQLServerAuthenticationMode.SqlServerMode;
                    txtUserName.Enabled = true;
                    txtPassword.Enabled = true;
                    txtDomain.Enabled = false;
                    break;
                // Any other index, including -1 when nothing is selected, is treated as SQL Server
                // mode.
                default:
                    m_authenticationMode = SQLServerAuthenticationMode.SqlServerMode;
                    txtUserName.Enabled = true;
                    txtPassword.Enabled = true;
                    txtDomain.Enabled = false;
                    break;
            }
        }
    }
}
