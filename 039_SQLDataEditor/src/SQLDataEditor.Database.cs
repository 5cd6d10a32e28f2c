/*
 * Connects the editor form to SQL Server and loads from it the data the editor shows. Connect
 * builds a connection string from the server name and the chosen authentication mode, impersonates
 * a Windows user when that mode is selected, opens the connection and then checks that the named
 * database and table exist, recording each stage in bSQLServerExists, bDbExist and bTableExist.
 * The test, table-definition, data-view and combo-box fill methods each call Connect, read those
 * flags, run their queries on the shared sqlConnection1 and finish with Disconnect, which closes
 * the connection and ends impersonation. SQL errors either pop up at once or, while
 * bRedirectSQLExceptionLogging is set, collect in sRedirectedSQLExceptions for one summary
 * message. Column metadata lives in listBox1 rows whose subitems hold type, tag, access, unique
 * and visible text, which GetVisibleColumns turns into the column list for data queries.
 */
namespace SQLDataEditor
{
    using System;
    using System.Data;
    using System.Text;
    using System.Xml;
    using System.Drawing.Design;
    using System.Xml.XPath;
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;
    using System.IO;
    using System.Security.Principal;
    using ArchestraEditorFramework;

    public abstract partial class SQLDataEditor : ArchestraEditorFramework.aaBaseEditorForm
    {
        /// <summary>
        /// Removes columns marked as invisible from the list and prefixes column names with devider characters.
        /// </summary>
        private string GetVisibleColumns()
        {
            // Builds a bracketed, comma-separated column list from listBox1 rows whose Visible
            // subitem (index 5; index 0 is the column name) holds "True", the string produced by
            // true.ToString(). Example: visible columns Name and Qty give "Name,Qty", then
            // "[Name],[Qty]".
            string OutVal = String.Empty;
            bool bVisiblePresent = false;
            for (int i = 0; i < listBox1.Items.Count; i++)
            {
                if (listBox1.Items[i].SubItems[5].Text == true.ToString())
                {
                    if (OutVal == "")
                    {
                        OutVal += listBox1.Items[i].SubItems[0].Text;
                    }
                    else
                    {
                        OutVal = OutVal + "," + listBox1.Items[i].SubItems[0].Text;
                    }
                    bVisiblePresent = true;
                }
            }
            // With no visible column OutVal is already empty; this branch keeps it empty, whereas
            // the bracketing below would turn it into "[]". FillDataList treats the empty result
            // as an error.
            if (bVisiblePresent == false)
            {
                OutVal = "";
            }
            else
            {
                // Wrapping the whole string and replacing each comma with "],[" brackets every
                // name in one step.
                OutVal = "[" + OutVal.Replace(",", "],[") + "]";
            }
            return OutVal;
        }

        /// <summary>
        /// Splits at the first dot only: "dbo.Orders" gives schema "dbo" and name "Orders", "a.b.c"
        /// gives "a" and "b.c", and a name with no dot gives an empty schema and the whole input as
        /// the name.
        /// </summary>
        public void splitSchemaAndName(string fullName, out string schema, out string tableOrViewName)
        {
            int pos = fullName.IndexOf(".");
            if (pos != -1)
            {
                schema = fullName.Substring(0, pos);
                tableOrViewName = fullName.Substring(pos + 1);
            }
            else
            {
                schema = "";
                tableOrViewName = fullName;
            }
        }

        private string prependDBOIfNeeded(string dbname)
        {
            // Null and empty names come back unchanged. A name with no dot gets "dbo." in front
            // ("Orders" becomes "dbo.Orders"); a name starting with a dot gets "dbo" (".Orders"
            // becomes "dbo.Orders"); any other dotted name already carries a schema and is
            // returned as is.
            if (dbname != null && dbname != "")
            {
                int pos = dbname.IndexOf(".");
                if (pos == -1)
                {
                    dbname = "dbo." + dbname;
                }
                else if (pos == 0)
                {
                    dbname = "dbo" + dbname;
                }
            }
            return dbname;
        }

        private void DisplaySqlExceptionErrors(SqlException ex)
        {
            // Callers that want errors folded into one summary set bRedirectSQLExceptionLogging
            // before Connect and clear it afterwards; otherwise each error shows its own message
            // box.
            if (!bRedirectSQLExceptionLogging)
            {
                System.Windows.Forms.MessageBox.Show(GetSqlExceptionErrors(ex), "SQL Error");
            }
            else
            {
                sRedirectedSQLExceptions += GetSqlExceptionErrors(ex);
            }
        }

        private string GetSqlExceptionErrors(SqlException ex)
        {
            string returnStr = "";
            // Every SqlError in the exception contributes its message and a newline; an exception
            // with no errors yields an empty string.
            foreach (SqlError err in ex.Errors)
            {
                returnStr += err.Message + "\n";
            }
            return returnStr;
        }

        private void Connect()
        {
            // The three flags are cleared first so every early return below leaves them false;
            // callers read them afterwards to tell how far the connection got.
            bSQLServerExists = false;
            bDbExist = false;
            bTableExist = false;

            try
            {
                // Close the previous connection (if any) to ensure that we don't have access to the database(s) we just tried to connect to.
                this.Disconnect();
                // Validation shows its own message box and Impersonate reports its own failure, so
                // both returns leave all three flags false.
                if (!this.isConnectionInformationValid())
                {
                    return;
                }
                if (!this.Impersonate())
                {
                    return;
                }

                // The string is built after Impersonate, so in Windows mode the integrated
                // security used by Open runs as the impersonated user.
                string strConn = ReturnConnectString();
                this.sqlConnection1.ConnectionString = strConn;
                try
                {
                    string strTempLog = strConn;
                    // Masks the password value before logging. If "Password=" is absent, IndexOf
                    // gives -1 and the start becomes 8, so the check below fails and the string is
                    // logged as built. When the password is the last entry there is no following
                    // ";", so the end is set to the string length.
                    int iPasswordStart = strTempLog.IndexOf("Password=") + "Password=".Length;
                    int iPasswordEnd = strTempLog.IndexOf(";", iPasswordStart);
                    if (iPasswordStart > "Password=".Length)
                    {
                        if (iPasswordEnd < 0)
                        {
                            iPasswordEnd = strTempLog.Length;
                        }
                        strTempLog = strTempLog.Substring(0, iPasswordStart) + "<Nice Try!>" + strTempLog.Substring(iPasswordEnd);
                    }
                    Logger.LogTrace("SQL Connection: " + strTempLog);
                    // The wait cursor is shown only while Open runs; the finally block restores it
                    // even when Open throws.
                    Cursor.Current = Cursors.WaitCursor;
                    this.sqlConnection1.Open();
                }
                catch (SqlException sqlEx)
                {
                    // A failed open leaves bSQLServerExists false, and because the return leaves
                    // the try block, EnableDisableButtons is not called.
                    DisplaySqlExceptionErrors(sqlEx);
                    Logger.LogWarning("Connect: " + GetSqlExceptionErrors(sqlEx));
                    return;
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }

                bSQLServerExists = true;   // No exceptions occured

                // Ensure the named database exists in the server
                if (aasDataBase.Text != "")
                {
                    SqlCommand sqlCommand = new SqlCommand();
                    sqlCommand.Connection = this.sqlConnection1;
                    // The name is passed as a parameter. ExecuteScalar returns the first column of
                    // the first row, or null when no database row matches, so the cast yields null
                    // for a missing database.
                    sqlCommand.CommandText = "USE master; SELECT sysdatabases.name FROM master.dbo.sysdatabases WHERE sysdatabases.name = @dbName";
                    sqlCommand.Parameters.AddWithValue("@dbName", aasDataBase.Text);
                    string dbName;
                    try
                    {
                        Logger.LogTrace("SQLCommand: " + sqlCommand.CommandText);
                        dbName = (string)sqlCommand.ExecuteScalar();
                    }
                    catch (SqlException sqlEx)
                    {
                        DisplaySqlExceptionErrors(sqlEx);
                        Logger.LogWarning("Connect: " + GetSqlExceptionErrors(sqlEx));
                        this.Disconnect();
                        return;
                    }

                    // Database query to choose the database worked correctly. The command returns null, if no
                    // database has the specified name, or if access is not allowed to the database.
                    if (dbName != null && dbName.ToUpper() == aasDataBase.Text.ToUpper())
                    {
                        // The comparison above ignores case through ToUpper, so a typed "sales"
                        // matches a stored "SALES".
                        bDbExist = true;

                        // Connect to the named database in the server
                        try
                        {
                            Logger.LogTrace("SQLChangeDatabase: " + aasDataBase.Text);
                            // ChangeDatabase makes the named database the connection's context, so
                            // the table lookup and the caller's later commands run there;
                            // FillTablesAvailable relies on this.
                            this.sqlConnection1.ChangeDatabase(aasDataBase.Text);
                        }
                        catch (SqlException sqlEx)
                        {
                            DisplaySqlExceptionErrors(sqlEx);
                            Logger.LogWarning("Connect: " + GetSqlExceptionErrors(sqlEx));
                            this.Disconnect();
                            return;
                        }

                        // Ensure the named table exists in the database
                        if (aasTableName.Text != "")
                        {
                            sqlCommand = new SqlCommand();
                            sqlCommand.Connection = this.sqlConnection1;
                            // TableRetrievalQuery builds the lookup text for the entered name;
                            // only the first column of its first row is compared.
                            sqlCommand.CommandText = TableRetrievalQuery(aasTableName.Text);
                            try
                            {
                                Logger.LogTrace("SQLCommand: " + sqlCommand.CommandText);
                                dbName = (string)sqlCommand.ExecuteScalar();
                            }
                            catch (SqlException sqlEx)
                            {
                                DisplaySqlExceptionErrors(sqlEx);
                                Logger.LogWarning("Connect: " + GetSqlExceptionErrors(sqlEx));
                                this.Disconnect();
                                return;
                            }

                            // The returned name gets a dbo schema when it has none, so a bare
                            // result such as "Orders" is compared as "dbo.Orders" against the
                            // entered name, again ignoring case.
                            dbName = prependDBOIfNeeded(dbName);

                            // The x.ExecuteScalar() command above returns null if no table has the specified name
                            if (dbName != null && dbName.ToUpper() == aasTableName.Text.ToUpper())
                            {
                                bTableExist = true; // select exists successfully
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Non-SQL failures, including those from Disconnect, Impersonate or the string
                // handling, land here and are only logged; the flags keep whatever value they had
                // reached.
                Logger.LogError("Connect: " + ex.Message + " " + ex.StackTrace);
            }
            // Reached when the try block runs to its end or the outer catch ran; the returns
            // inside the try skip this call. On success the connection stays open and any
            // impersonation stays active until the caller runs Disconnect.
            EnableDisableButtons();
        }
        // Test Connection Function
        private void TestConnection()
        {
            // Redirection makes Connect collect SQL and logon errors so they appear under the
            // summary; the validation messages from isConnectionInformationValid still show on
            // their own.
            bRedirectSQLExceptionLogging = true;    // Redirect SQL Exception messages to show with the test results
            sRedirectedSQLExceptions = "";

            Connect();

            bRedirectSQLExceptionLogging = false;   // restore redirect SQL Exception messages

            // The report nests the flags: database status is reported only when the server was
            // reached, table status only when the database exists. The names shown come from
            // comboBoxDatabase and comboBoxTableName, while Connect checked aasDataBase and
            // aasTableName.
            string strDisplayTestConnectionResults = "";
            //SQL Server Exists?
            if (bSQLServerExists)
            {
                strDisplayTestConnectionResults += "Connection to SQL Server on \"" + aasServerName.Text + "\" succeeded" + System.Environment.NewLine + System.Environment.NewLine;
                //database Exists in SQL Server?
                if (bDbExist)
                {
                    strDisplayTestConnectionResults += "Database \"" + comboBoxDatabase.Text + "\" exists in SQL Server" + System.Environment.NewLine + System.Environment.NewLine;
                    //Table exists in Database?
                    if (bTableExist)
                    {
                        strDisplayTestConnectionResults += "[TORV] \"" + comboBoxTableName.Text + "\" exists in \"" + comboBoxDatabase.Text + "\"" + System.Environment.NewLine + System.Environment.NewLine;
                    }
                    else
                    {
                        strDisplayTestConnectionResults += "[TORV] \"" + comboBoxTableName.Text + "\" does not exist in \"" + comboBoxDatabase.Text + "\"" + System.Environment.NewLine + System.Environment.NewLine;
                    }
                    // "[TORV]" is a placeholder replaced by "View" or "Table" according to
                    // aaUseDatabaseView, so one message text serves both cases.
                    strDisplayTestConnectionResults = strDisplayTestConnectionResults.Replace("[TORV]", aaUseDatabaseView.Checked ? "View" : "Table");
                }
                else
                {
                    strDisplayTestConnectionResults += "Database \"" + comboBoxDatabase.Text + "\" does not exist in SQL Server" + System.Environment.NewLine + System.Environment.NewLine;
                }
            }
            else
            {
                strDisplayTestConnectionResults += "Connection to SQL Server on \"" + aasServerName.Text + "\" failed";
            }

            // Any collected error text follows the summary after a blank line.
            System.Windows.Forms.MessageBox.Show(strDisplayTestConnectionResults + System.Environment.NewLine + System.Environment.NewLine + this.sRedirectedSQLExceptions, "Connection Test");

            // The test never keeps the connection; closing here also reverts any impersonation.
            this.Disconnect();
        }
        // Disconnects from SQL Server Database
        private void Disconnect()
        {
            try
            {
                // Close is attempted only on an open connection, so repeated calls do nothing more
                // than revert.
                if (this.sqlConnection1.State == ConnectionState.Open)
                {
                    Logger.LogTrace("SQL Connection Closing");
                    this.sqlConnection1.Close();
                }
            }
            catch (SqlException sqlEx)
            {
                DisplaySqlExceptionErrors(sqlEx);
                Logger.LogWarning("Disconnect: " + GetSqlExceptionErrors(sqlEx));
            }
            // Reverting runs after the close attempt even when Close raised a SqlException, so
            // impersonation does not outlive the connection.
            RevertToUser();
        }
        // Impersonates using Windows or SQL authentication
        private bool Impersonate()
        {
            try
            {
                // The authentication mode is the index of cbAuthMode: 0 no authentication, 1
                // Windows, 2 SQL. Modes 0 and 2 impersonate nobody and return true; for SQL
                // authentication the credentials go into the connection string instead.
                bool bImpersonationWorked = true;
                // Handle no authentication requirement
                if (this.cbAuthMode.SelectedIndex == 0)
                {
                    return bImpersonationWorked;
                }
                // Handle Windows Authnetication
                if (this.cbAuthMode.SelectedIndex == 1)
                {
                    // Call the DLLImport ImpersonateFR function(Calls the PInvoke(LogonUser) to get an impersonation token.)
                    IntPtr tokenHandle = ImpersonateFR(this.tbUserName.Text, this.tbPassword.Text, this.tbDomain.Text);
                    // A token of zero or below counts as a failed logon. On success the
                    // impersonation context is kept in winImpContext so RevertToUser can undo it.
                    if (tokenHandle.ToInt32() > 0)
                    {
                        WindowsIdentity zidentity = new WindowsIdentity(tokenHandle);
                        winImpContext = zidentity.Impersonate();
                    }
                    else
                    {
                        // A logon failure follows the same redirect rule as SQL errors, so
                        // TestConnection shows it in its summary.
                        if (!this.bRedirectSQLExceptionLogging)
                        {
                            System.Windows.Forms.MessageBox.Show("Logon Failure: Unknown Domain, UserName, or Bad Password.");
                        }
                        else
                        {
                            this.sRedirectedSQLExceptions += "Logon Failure: Unknown Domain, UserName, or Bad Password.";
                        }
                        bImpersonationWorked = false;
                    }
                }
                return bImpersonationWorked;
            }
            catch (Exception ex)
            {
                // Any exception here, such as one from WindowsIdentity, is logged and reported as
                // failure, which makes Connect return early.
                Logger.LogError("Impersonation Failed: " + ex.Message + " " + ex.StackTrace);
                return false;
            }
        }

        // Attempt logon to retrieve a token handle
        private static IntPtr ImpersonateFR(string UserName, string Password, string Domain)
        {
            // LogonUser is called with the interactive logon type 2 and the default provider 0
            // noted on the arguments; Impersonate judges success from the token value wrapped into
            // the returned IntPtr.
            int token = 0;

            LogonUser(
                UserName,       // UserName string
                Domain,         // Domain string
                Password,       // Password string
                2,              // logonType = LOGON32_LOGON_INTERACTIVE = 2
                0,              // logonProvider = LOGON32_PROVIDER_DEFAULT = 0
                out token);     // Out - contains token integer if successful

            return (new System.IntPtr(token));
        }

        // Revert to User Function
        private void RevertToUser()
        {
            try
            {
                // Undo ends the impersonation started in Impersonate; clearing the field makes
                // further calls do nothing, so Disconnect can call this every time.
                if (winImpContext != null)
                {
                    winImpContext.Undo();
                    winImpContext = null;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed so Disconnect always finishes.
                Logger.LogError("Failed to Revert to User: " + ex.Message + " " + ex.StackTrace);
            }
        }

        // verify that data entry controls are filled with valid information for a database connection 
        private bool isConnectionInformationValid()
        {
            // Messages for all missing fields are gathered before one box is shown, so the user
            // sees every problem at once. A password is never required, and the server name is
            // required in every mode.
            string requiredFields = "";

            if (this.cbAuthMode.SelectedIndex == 2)    // SQL Authentication
            {
                if (this.tbUserName.Text == "")
                {
                    requiredFields += "When using SQL Authentication you must specify 'User Name' before connecting to the database.\n";
                }
            }
            else if (this.cbAuthMode.SelectedIndex == 1)// Win Authentication
            {
                if (this.tbDomain.Text == "")
                {
                    requiredFields += "When using Win Authentication you must specify 'Domain' before connecting to the database.\n";
                }
                if (this.tbUserName.Text == "")
                {
                    requiredFields += "When using Win Authentication you must specify 'User Name' before connecting to the database.\n";
                }
            }

            if (this.aasServerName.Text == "")
            {
                // The server-name message comes from the localized text table; the other messages
                // are fixed English text.
                requiredFields += Convert.ToString(GetLocalizedText("specifyServerName", Dictionary)) + "\n";
            }

            if (requiredFields != "")
            {
                // This box shows whatever the value of bRedirectSQLExceptionLogging.
                System.Windows.Forms.MessageBox.Show(requiredFields);
                return false;
            }
            return true;
        }

        // verify that authentication data entry controls are filled with valid information
        private bool areAuthenticationFieldsDefined()
        {
            // Same field rules as isConnectionInformationValid, but silent and without the
            // server-name check; modes other than 1 and 2 always pass.
            if (this.cbAuthMode.SelectedIndex == 2)    // SQL Authentication
            {
                if (this.tbUserName.Text == "")
                {
                    return false;
                }
            }
            else if (this.cbAuthMode.SelectedIndex == 1)// Win Authentication
            {
                if (this.tbDomain.Text == "")
                {
                    return false;
                }
                if (this.tbUserName.Text == "")
                {
                    return false;
                }
            }
            return true;
        }

        // ReturnConnectString returns the connection string based on the ServerName and the
        // Authentication method and data specified in the Authentication control(s).
        private string ReturnConnectString()
        {
            // This function requires that ServerName and the authentication controls be non-empty.
            SqlConnectionStringBuilder consb = new SqlConnectionStringBuilder();

            // Persist Security Info False keeps the password out of the ConnectionString an open
            // connection returns; Connect Timeout is in seconds.
            consb.Add("Persist Security Info", "False");
            consb.Add("server", this.aasServerName.Text);
            consb.Add("Connect Timeout", "30");

            switch (this.cbAuthMode.SelectedIndex)
            {
                // No-authentication and Windows modes both use integrated security; in Windows
                // mode Impersonate has already switched the thread to the logged-on user, so SSPI
                // authenticates as that user.
                case 0: // No Authentication
                case 1: // Windows Authentication
                    consb.Add("Integrated Security", "SSPI");
                    break;
                case 2: // SQL Security
                    consb.Add("Integrated Security", "false");
                    // User ID and Password are added only when filled;
                    // isConnectionInformationValid has already required the user name in this
                    // mode, while an empty password is left out of the string entirely.
                    if (this.tbUserName.Text != "")
                    {
                        consb.Add("User ID", this.tbUserName.Text);
                    }
                    if (this.tbPassword.Text != "")
                    {
                        consb.Add("Password", this.tbPassword.Text);
                    }
                    break;
            }

            // An index outside 0 to 2, such as -1 with nothing selected, adds no security keyword
            // at all.
            return consb.ConnectionString;
        }

        // Fill Table Definition List
        private void FillTableDefinitionList()
        {
            try
            {
                // Errors are redirected only during Connect, so a missing database or table can be
                // reported in one box together with any SQL errors collected.
                bRedirectSQLExceptionLogging = true;    // Redirect SQL Exception messages
                sRedirectedSQLExceptions = "";

                Connect();

                bRedirectSQLExceptionLogging = false;   // restore redirect SQL Exception messages

                if (!bTableExist)
                {
                    // The flag-based text is used only when Connect recorded no error, so captured
                    // SQL error text takes priority over the generic message.
                    if (sRedirectedSQLExceptions == "")
                    {
                        //database Exists in SQL Server?
                        if (!bDbExist)
                        {
                            sRedirectedSQLExceptions = "Database \"" + aasDataBase.Text + "\" does not exist in SQLServer";
                        }
                        else
                        {
                            sRedirectedSQLExceptions = "[TORV] \"" + aasTableName.Text + "\" does not exist in Database \"" + aasDataBase.Text + "\"";
                            sRedirectedSQLExceptions = sRedirectedSQLExceptions.Replace("[TORV]", aaUseDatabaseView.Checked ? "View" : "Table");
                        }
                    }
                    System.Windows.Forms.MessageBox.Show("Error attempting to get from database:" + System.Environment.NewLine + System.Environment.NewLine + sRedirectedSQLExceptions, "Get From Database Failed");
                    this.Disconnect();
                    return;
                }

                SqlCommand sqlCommand1 = new SqlCommand();
                sqlCommand1.Connection = this.sqlConnection1;
                // SQLExecQuery builds the sp_columns call for the table; each result row describes
                // one column through COLUMN_NAME, NULLABLE, TYPE_NAME, DATA_TYPE and COLUMN_DEF.
                sqlCommand1.CommandText = SQLExecQuery(aasTableName.Text, "exec sp_columns");
                SqlDataReader reader;
                try
                {
                    Logger.LogTrace("SQLCommand: " + sqlCommand1.CommandText);
                    reader = sqlCommand1.ExecuteReader();
                }
                catch (SqlException sqlEx)
                {
                    DisplaySqlExceptionErrors(sqlEx);
                    Logger.LogWarning("Get From Database: " + GetSqlExceptionErrors(sqlEx));
                    this.Disconnect();
                    return;
                }

                // The query column name and value are saved before they are cleared below and
                // restored after the reload if the column still exists.
                string SaveColName = cbQueryColumn.Text;
                string SaveColValue = aaQueryColumnValue.Text;

                // DisableRefreshRow is true only while the column-name box is cleared.
                this.DisableRefreshRow = true;
                this.TextBoxColumnName.Text = "";
                this.DisableRefreshRow = false;
                bool foundIDInSpHelp = false;


                // Settings with a Permanent lock keep their value; the others are reset so they
                // cannot refer to a column that no longer exists.
                if (this.aaLockIconQueryIcon.GetLockState() != aaLockState.Permanent)
                {
                    SetData("QueryColumnName", "");
                    this.cbQueryColumn.Items.Clear();
                }
                if (this.aaLockIconQueryValue.GetLockState() != aaLockState.Permanent)
                {
                    SetData("QueryColumnValue", "");
                }

                this.SQLColumns.Clear();
                this.listBox1.Items.Clear();

                while (reader.Read())
                {
                    string colName = (string)reader["COLUMN_NAME"];
                    // sp_columns reports NULLABLE as a short, 1 for nullable columns.
                    bool colNullable = ((short)reader["NULLABLE"] == 1);

                    // Save whether nullable for later checking.
                    // If exist already, then don't change its extended info.
                    if (this.SQLColumns.ContainsKey(colName))
                    {
                        this.SQLColumns[colName].Nullable = colNullable;
                    }
                    else
                    {
                        // Not found - so add this column to the SQLColumns dictionary.
                        SQLColumnExtraInfo extendedColumnInfo = new SQLColumnExtraInfo();
                        extendedColumnInfo.Nullable = colNullable;
                        this.SQLColumns.Add(colName, extendedColumnInfo);
                    }


                    // Contains prevents duplicate entries when the combo was not cleared because
                    // the query column is permanently locked.
                    if (!cbQueryColumn.Items.Contains(colName))
                    {
                        cbQueryColumn.Items.Add(colName);
                    }

                    // sp_columns appends "identity" to TYPE_NAME for identity columns, for example
                    // "int identity".
                    bool colIsIDInSpHelp = ((string)reader["TYPE_NAME"]).Contains("identity");

                    #region Set Identity Column
                    // only set once
                    if (!foundIDInSpHelp)
                    {
                        // If Identity Column is in "sp_help" result set
                        if (colIsIDInSpHelp)
                        {
                            // Only the first identity column is used. With a Permanent lock the
                            // stored setting is kept but the column still counts as found, so the
                            // fallbacks below are skipped.
                            if (this.aaIdenityColumnLockIcon.GetLockState() != aaLockState.Permanent)
                            {
                                SetData("IdentityColumnName", colName);
                                this.textBoxIdenityColumn.Text = colName;
                            }
                            foundIDInSpHelp = true;
                        }
                    }
                    #endregion

                    #region Create New ListViewItem
                    // The item Name is the column name, which lets later steps look rows up with
                    // listBox1.Items[columnName]. Subitems follow in order: Type (1), Tag (2),
                    // Access (3), Unique (4), Visible (5).
                    ListViewItem myItem = new ListViewItem(colName);
                    myItem.Name = colName;
                    // DATA_TYPE arrives as a short and is read as an OdbcType;
                    // ConvertDbTypeToListType maps it to a display name, and "Not Supported" is
                    // checked below.
                    string Type = ConvertDbTypeToListType((OdbcType)(short)reader["DATA_TYPE"]);
                    myItem.SubItems.Add(Type).Name = "Type";

                    // Looks up this column's saved FIELD entry in the editor's XML by its
                    // fieldname attribute; no entry means the column is new to the configuration.
                    XmlNode CurrentNode = xmlDoc.SelectSingleNode("TABLE/FIELD[@fieldname=\"" + colName + "\"]");
                    if (CurrentNode == null)
                    {
                        myItem.SubItems.Add("---").Name = "Tag";

                        // Default access for a new column: unsupported types get None, identity
                        // columns or columns with a default value (COLUMN_DEF not DBNull) get
                        // ReadOnly, and the rest ReadWrite.
                        RuntimeAccessMode AccessValue = RuntimeAccessMode.ReadWrite;

                        if (Type == "Not Supported")
                        {
                            AccessValue = RuntimeAccessMode.None;
                        }
                        else if (colIsIDInSpHelp || reader["COLUMN_DEF"].GetType() != typeof(DBNull))
                        {
                            AccessValue = RuntimeAccessMode.ReadOnly;
                        }

                        // The access text is taken from comboBoxRuntimeAccess by the enum's
                        // integer value, so the combo items must be in the same order as
                        // RuntimeAccessMode.
                        myItem.SubItems.Add(comboBoxRuntimeAccess.Items[(int)AccessValue].ToString()).Name = "Access";
                        // New fields retrieved from database do not specify if they are unique.
                        myItem.SubItems.Add(colIsIDInSpHelp.ToString()).Name = "Unique";
                        // New fields retrieved from database are always visible, by default.
                        myItem.SubItems.Add(true.ToString()).Name = "Visible";
                    }
                    else
                    {
                        // Saved columns take their tag and visibility from XML; the tag and
                        // display attributes are read without a null check, while the access
                        // attribute is optional.
                        myItem.SubItems.Add(CurrentNode.Attributes.GetNamedItem("tag").Value).Name = "Tag";

                        // A stored access level is kept, except that unsupported types are forced
                        // to None and a stored ReadWrite is lowered to ReadOnly for identity or
                        // defaulted columns; a stored ReadOnly or None is never raised.
                        RuntimeAccessMode AccessValue = RuntimeAccessMode.ReadWrite;
                        if (CurrentNode.Attributes.GetNamedItem("access") != null)
                        {
                            AccessValue = (RuntimeAccessMode)int.Parse(CurrentNode.Attributes.GetNamedItem("access").Value);
                        }

                        if (Type == "Not Supported")
                        {
                            AccessValue = RuntimeAccessMode.None;
                        }
                        else if (AccessValue == RuntimeAccessMode.ReadWrite)
                        {
                            if (colIsIDInSpHelp || reader["COLUMN_DEF"].GetType() != typeof(DBNull))
                            {
                                AccessValue = RuntimeAccessMode.ReadOnly;
                            }
                        }

                        myItem.SubItems.Add(comboBoxRuntimeAccess.Items[(int)AccessValue].ToString()).Name = "Access";
                        // Unique starts from the identity flag even for saved columns; the
                        // sp_statistics pass below adjusts it.
                        myItem.SubItems.Add(colIsIDInSpHelp.ToString()).Name = "Unique";
                        // Visible is "True" only when the display attribute is exactly "1".
                        myItem.SubItems.Add((CurrentNode.Attributes.GetNamedItem("display").Value == "1").ToString()).Name = "Visible";
                    }
                    #endregion

                    this.listBox1.Items.Add(myItem);
                }

                // The reader must be closed before the next command runs on the same connection.
                reader.Close();

                // Fallback when no identity column exists: sp_pkeys returns one row per primary
                // key column.
                if (!foundIDInSpHelp)
                {
                    // Try again by seeing if Table/View contains exactly one primary key column.
                    sqlCommand1 = new SqlCommand();
                    sqlCommand1.Connection = this.sqlConnection1;
                    sqlCommand1.CommandText = SQLExecQuery(aasTableName.Text, "exec sp_pkeys");
                    try
                    {
                        Logger.LogTrace("SQLCommand: " + sqlCommand1.CommandText);
                        reader = sqlCommand1.ExecuteReader();
                    }
                    catch (SqlException sqlEx)
                    {
                        DisplaySqlExceptionErrors(sqlEx);
                        Logger.LogWarning("Get From Database: " + GetSqlExceptionErrors(sqlEx));
                        this.Disconnect();
                        return;
                    }

                    // Counts key columns and uses the key only when it has exactly one. Example: a
                    // key on OrderId gives a count of 1 and OrderId is chosen; a key on OrderId
                    // and LineNo gives 2 and nothing is chosen.
                    int keyIsPhysicallyUnique = 0;
                    string onlyPrimaryKeyColumnName = string.Empty;
                    while (reader.Read())
                    {
                        onlyPrimaryKeyColumnName = (string)reader["COLUMN_NAME"];
                        keyIsPhysicallyUnique++;
                    }

                    if (keyIsPhysicallyUnique == 1)
                    {
                        // A single primary key column was found so use it as the identity column.
                        if (this.aaIdenityColumnLockIcon.GetLockState() != aaLockState.Permanent)
                        {
                            SetData("IdentityColumnName", onlyPrimaryKeyColumnName);
                            this.textBoxIdenityColumn.Text = onlyPrimaryKeyColumnName;
                        }
                        foundIDInSpHelp = true;
                    }

                    reader.Close();
                }

                // With neither an identity nor a single-column key, the identity setting is
                // cleared unless permanently locked and the user is warned.
                if (!foundIDInSpHelp)
                {
                    // Just set blank risking need for manual setting by user.
                    if (this.aaIdenityColumnLockIcon.GetLockState() != aaLockState.Permanent)
                    {
                        SetData("IdentityColumnName", "");
                        this.textBoxIdenityColumn.Text = "";
                    }
                    foundIDInSpHelp = true;
                    System.Windows.Forms.MessageBox.Show("No identity column or single column primary key was found.  Replace and Delete commands, and storage/retrieval of data quality details cannot be supported.", "No Identity Column Found",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                }

                #region IsUnique
                // The command object is reused: on the fallback path it is the sp_pkeys command,
                // otherwise the sp_columns one, and only its text changes here.
                sqlCommand1.CommandText = SQLExecQuery(aasTableName.Text , "exec sp_statistics");
                try
                {
                    Logger.LogTrace("SQLCommand: " + sqlCommand1.CommandText);
                    reader = sqlCommand1.ExecuteReader();
                }
                catch (SqlException sqlEx)
                {
                    DisplaySqlExceptionErrors(sqlEx);
                    Logger.LogWarning("Get From Database: " + GetSqlExceptionErrors(sqlEx));
                    this.Disconnect();
                    return;
                }

                string PrevIndexName = "";
                while (reader.Read())
                {
                    // Only rows of unique indexes count: NON_UNIQUE must be a short equal to 0,
                    // which also skips rows where it is NULL.
                    if (reader["NON_UNIQUE"].GetType() == typeof(short) && (short)reader["NON_UNIQUE"] == 0)
                    {
                        string ColumnNameInSpStats = (string)reader["COLUMN_NAME"];
                        // SEQ_IN_INDEX is the column's position in its index. Position 1 marks the
                        // column unique; position 2 shows the index spans several columns, so the
                        // first column is set back to not unique. Example: a unique index on (A,
                        // B) sets A True, then B at position 2 resets A to False.
                        int IndexLocation = (short)reader["SEQ_IN_INDEX"];

                        try
                        {
                            if (IndexLocation == 1)
                            {
                                // A column name missing from the list yields a null item, and the
                                // resulting exception is handled by the catch below.
                                listBox1.Items[ColumnNameInSpStats].SubItems[4].Text = true.ToString();
                            }
                            else if (IndexLocation == 2)
                            {
                                listBox1.Items[PrevIndexName].SubItems[4].Text = false.ToString();
                            }
                        }
                        catch
                        {
                            // workaround to get unqueried non-unique indices to work when either:
                            // no user permission in sql server to sp_help named table or table doesn't exist there
                            // queries 1,1 and 3,3 results in exception on 2,2 because the columns are not unique together only as pairs.
                            // queries 1,1,3 results in exception on 3 on second pass because of same above. 
                            System.Windows.Forms.MessageBox.Show("A mismatch between the result sets of sp_columns and sp_statistics was detected. Please ensure that sufficient privilidges are available to retrieve the table/view definition.", "Error");
                            // Partial results are cleared and the connection closed before
                            // returning, since this return skips the final Disconnect.
                            cbQueryColumn.Items.Clear();
                            this.SQLColumns.Clear();
                            this.listBox1.Items.Clear();
                            this.Disconnect();
                            return;
                        }

                        // Remembers the last unique-index column so a following position-2 row can
                        // reset it.
                        PrevIndexName = ColumnNameInSpStats;
                    }
                }
                reader.Close();
                #endregion

                #region COMPUTED COLUMN CHECK
                // The same command now takes a parameter; sp_help returns several result sets, and
                // the column details, including the Computed column, are in the second.
                sqlCommand1.CommandText = "exec sp_help @objname";
                sqlCommand1.Parameters.AddWithValue("@objname", aasTableName.Text);
                try
                {
                    Logger.LogTrace("SQLCommand: " + sqlCommand1.CommandText);
                    reader = sqlCommand1.ExecuteReader();
                }
                catch (SqlException sqlEx)
                {
                    DisplaySqlExceptionErrors(sqlEx);
                    Logger.LogWarning("Get From Database: " + GetSqlExceptionErrors(sqlEx));
                    this.Disconnect();
                    return;
                }

                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        if ((string)reader["Computed"] == "yes")
                        {
                            string strcompcol = (string)reader["COLUMN_NAME"];
                            // Computed columns become ReadOnly unless they are already None
                            // because their type is unsupported.
                            if (listBox1.Items[strcompcol].SubItems[3].Text != comboBoxRuntimeAccess.Items[(int)RuntimeAccessMode.None].ToString())
                            {
                                listBox1.Items[strcompcol].SubItems[3].Text = comboBoxRuntimeAccess.Items[(int)RuntimeAccessMode.ReadOnly].ToString();
                            }
                        }
                    }
                }

                reader.Close();
                #endregion COMPUTED COLUMN CHECK

                this.bIdentityExist = foundIDInSpHelp;

                // The saved query column is restored only if it still exists; each part is skipped
                // when permanently locked, matching how it was cleared.
                if (cbQueryColumn.Items.Contains(SaveColName))
                {
                    if (this.aaLockIconQueryValue.GetLockState() != aaLockState.Permanent)
                    {
                        SetData("QueryColumnValue", SaveColValue);
                    }

                    if (this.aaLockIconQueryIcon.GetLockState() != aaLockState.Permanent)
                    {
                        SetData("QueryColumnName", SaveColName);
                        this.cbQueryColumn.Text = SaveColName;
                    }
                }

                //we need to remove SyncRemoval & SyncAddition node from the xmlDoc to compare
                //xmlDoc with xmlDocOrg in the Save_XML. Sometimes other property in the
                //xml in memory xmlDoc has no change, except the SyncRemoval or SyncAddition nodes are added.
                //In this case, since we call the Save_XML before showing the config forms, we need
                //remove this rubbish for better comparision
                XmlNodeList aNodeList = xmlDocOrig.SelectNodes("TABLE/ADDED");
                foreach (XmlNode tempNode in aNodeList)
                {
                    xmlDocOrig.DocumentElement.RemoveChild(tempNode);
                }
                Save_XML();
                {
                    #region Synchronize the XML with the Database Schema

                    // Save any changes made in the XML before updating it from the SQL Table so the changes aren't discarded.
                    StringWriter sw = new StringWriter();
                    // xmlDoc is serialized and loaded into xmlDocOrig, making the original a copy
                    // of the current document; its ADDED nodes are stripped the same way and
                    // Save_XML runs a second time.
                    xmlDoc.Save(sw);
                    xmlDocOrig.LoadXml(sw.ToString());
                    aNodeList = xmlDocOrig.SelectNodes("TABLE/ADDED");
                    foreach (XmlNode tempNode in aNodeList)
                    {
                        xmlDocOrig.DocumentElement.RemoveChild(tempNode);
                    }
                    Save_XML();
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // On any other failure the partly filled lists are cleared so no half-loaded
                // definition remains.
                Logger.LogError("FilltableDefinition: " + ex.Message + System.Environment.NewLine + ex.StackTrace);
                this.cbQueryColumn.Items.Clear();
                this.SQLColumns.Clear();
                this.listBox1.Items.Clear();
            }
            // Runs after normal completion and after the catch; the early returns above close the
            // connection themselves.
            this.Disconnect();
        }
        // Fill Data Viewer List
        private void FillDataList()
        {
            try
            {
                // validate Configured Columns Visible
                if (!CheckRefreshString())
                    return;

                // CheckRefreshString must pass first; then the visible columns form the select
                // list, and an empty list stops before any connection is made.
                string ConfiguredColumns = GetVisibleColumns();
                if (ConfiguredColumns == "")
                {
                    System.Windows.Forms.MessageBox.Show("Error attempting to refresh the Data list View: At least one Column must be Visible", "Refresh Failed");
                    return;
                }

                // Same redirected Connect and missing database or table reporting as
                // FillTableDefinitionList.
                bRedirectSQLExceptionLogging = true;    // Redirect SQL Exception messages
                sRedirectedSQLExceptions = "";

                Connect();

                bRedirectSQLExceptionLogging = false;   // restore redirect SQL Exception messages

                if (!bTableExist)
                {
                    if (sRedirectedSQLExceptions == "")
                    {
                        //database Exists in SQL Server?
                        if (!bDbExist)
                        {
                            sRedirectedSQLExceptions = "Database \"" + aasDataBase.Text + "\" does not exist in SQLServer";
                        }
                        else
                        {
                            sRedirectedSQLExceptions = "[TORV] \"" + aasTableName.Text + "\" does not exist in Database \"" + aasDataBase.Text + "\"";
                            sRedirectedSQLExceptions = sRedirectedSQLExceptions.Replace("[TORV]", aaUseDatabaseView.Checked ? "View" : "Table");
                        }
                    }
                    System.Windows.Forms.MessageBox.Show("Error attempting to refresh the Data List View:" + System.Environment.NewLine + System.Environment.NewLine + sRedirectedSQLExceptions, "Refresh Failed");
                    this.Disconnect();
                    return;
                }

                SqlCommand sqlCommand1 = new SqlCommand();

                sqlCommand1.Connection = this.sqlConnection1;
                // The filter text goes after " WHERE " exactly as typed; SQLSelectTopQuery
                // combines it with the column list into the query.
                if (textFilter.Text != "")
                {
                    sqlCommand1.CommandText = SQLSelectTopQuery(ConfiguredColumns, " WHERE " + textFilter.Text);
                }
                else
                {
                    sqlCommand1.CommandText = SQLSelectTopQuery(ConfiguredColumns, "");
                }

                SqlDataReader reader;
                try
                {
                    Logger.LogTrace("SQLCommand: " + sqlCommand1.CommandText);
                    reader = sqlCommand1.ExecuteReader();
                }
                catch (SqlException sqlEx)
                {
                    DisplaySqlExceptionErrors(sqlEx);
                    Logger.LogWarning("Refresh: " + GetSqlExceptionErrors(sqlEx));
                    this.Disconnect();
                    return;
                }

                // The view is cleared only after the query succeeded, so a failed refresh leaves
                // the previous data on screen.
                this.listDataView.Columns.Clear();
                this.listDataView.Items.Clear();

                // One header per result field in result order, which follows the order of the
                // visible columns in the select list.
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    ColumnHeader headerColumn = new ColumnHeader();
                    headerColumn.Text = reader.GetName(i);
                    this.listDataView.Columns.Add(headerColumn);
                }
                while (reader.Read())
                {
                    // The first field becomes the item text; ToString on DBNull gives an empty
                    // string.
                    ListViewItem myItem = new ListViewItem(reader.GetValue(0).ToString());
                    // The remaining fields, from index 1 to the last, become subitems; NULLs stay
                    // empty and trailing spaces are trimmed, such as the padding of fixed-width
                    // char columns.
                    for (int i = 0; i < listDataView.Columns.Count - 1; i++)
                    {
                        string strSubItemValue = "";
                        if (!reader.IsDBNull(i + 1))
                        {
                            strSubItemValue = reader.GetValue(i + 1).ToString();
                            strSubItemValue = strSubItemValue.TrimEnd(" ".ToCharArray());
                        }
                        myItem.SubItems.Add(strSubItemValue);
                    }
                    this.listDataView.Items.Add(myItem);
                }
                labelNumRecords.Text = "Number of Records: " + this.listDataView.Items.Count;

                // When the row count equals MAX_SUPPORTED_NUM_RECORDS the user is told that only
                // that many records are shown.
                if (MAX_SUPPORTED_NUM_RECORDS == this.listDataView.Items.Count)
                {
                    MessageBox.Show(MAX_SUPPORTED_NUM_RECORDS + " records from the query are displayed. Use the ‘Database Query’ to search other records.");
                }

                reader.Close();
            }
            catch (Exception ex)
            {
                Logger.LogError("Refresh: " + ex.Message + System.Environment.NewLine + ex.StackTrace);
                // A failure while reading clears both columns and rows instead of leaving a
                // partial table.
                this.listDataView.Columns.Clear();
                this.listDataView.Items.Clear();
            }

            this.Disconnect();
            return;

        }

        // Fills the Database Combobox
        private void FillDatabaseCombobox()
        {
            try
            {
                // Connect runs without redirection, so errors appear as message boxes; only
                // reaching the server matters here.
                Connect();

                // Without a server the list is emptied but the typed text is left in place.
                if (!bSQLServerExists)
                {
                    this.Disconnect();
                    this.comboBoxDatabase.Items.Clear();
                    return;
                }

                SqlCommand sqlCommand1 = new SqlCommand();
                sqlCommand1.Connection = this.sqlConnection1;

                // Query the databases available through the current connection
                sqlCommand1.CommandText = "USE master; SELECT sysdatabases.name FROM master.dbo.sysdatabases";

                SqlDataReader reader;
                try
                {
                    Logger.LogTrace("SQLCommand: " + sqlCommand1.CommandText);
                    // Reads every database name listed in master.dbo.sysdatabases, one per row in
                    // the first column.
                    reader = sqlCommand1.ExecuteReader();
                }
                catch (SqlException sqlEx)
                {
                    DisplaySqlExceptionErrors(sqlEx);
                    Logger.LogWarning("Fill Database ComboBox: " + GetSqlExceptionErrors(sqlEx));
                    this.Disconnect();
                    return;
                }

                // Save off the existing text and repopulate the Combobox
                string saveTypeName = comboBoxDatabase.Text;
                comboBoxDatabase.Items.Clear();
                while (reader.Read())
                {
                    comboBoxDatabase.Items.Add(reader.GetString(0));
                }

                // Restore the original value of the text field
                if (comboBoxDatabase.Items.Contains(saveTypeName))
                {
                    // A name still in the list is selected; otherwise the saved text is put back
                    // so a typed name survives the refill.
                    comboBoxDatabase.SelectedItem = saveTypeName;
                }
                else
                {
                    comboBoxDatabase.Text = saveTypeName;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("FillDatabaseComboBox: " + ex.Message + " " + ex.StackTrace);
            }
            this.Disconnect();
        }

        // Fills the Tables Available Combobox
        private void FillTablesAvailable()
        {
            try
            {
                Connect();

                // Tables can be listed only after Connect has switched the connection to the named
                // database, which happens only when bDbExist is set.
                if (!bDbExist)
                {
                    this.Disconnect();
                    this.comboBoxTableName.Items.Clear();
                    return;
                }

                SqlCommand sqlCommand1 = new SqlCommand();
                sqlCommand1.Connection = this.sqlConnection1;
                // With an empty name the query's rows are read below as a list, one name in the
                // first column of each row.
                sqlCommand1.CommandText = TableRetrievalQuery("");
                SqlDataReader reader;
                try
                {
                    Logger.LogTrace("SQLCommand: " + sqlCommand1.CommandText);
                    reader = sqlCommand1.ExecuteReader();
                }
                catch (SqlException sqlEx)
                {
                    DisplaySqlExceptionErrors(sqlEx);
                    Logger.LogWarning("Fill Tables Combo Box: " + GetSqlExceptionErrors(sqlEx));
                    this.Disconnect();
                    return;
                }

                // Save off the existing text and repopulate the Combobox
                comboBoxTableName.Text = prependDBOIfNeeded(comboBoxTableName.Text);
                // The current text has already been given a dbo schema if it had none, so a bare
                // "Orders" is kept as "dbo.Orders".
                string saveTableName = this.comboBoxTableName.Text;
                this.comboBoxTableName.Items.Clear();
                while (reader.Read())
                {
                    // Names containing "_aaQuality" are left out of the list.
                    if (!reader.GetString(0).Contains("_aaQuality"))
                    {
                        this.comboBoxTableName.Items.Add(reader.GetString(0));
                    }
                }

                // Restore the original value of the text field
                if (comboBoxTableName.Items.Contains(saveTableName))
                {
                    // Same restore rule as the database combo: select the name if it is listed,
                    // otherwise keep it as typed text.
                    comboBoxTableName.SelectedItem = saveTableName;
                }
                else
                {
                    comboBoxTableName.Text = saveTableName;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("FillTablesAvailable: " + ex.Message + " " + ex.StackTrace);
            }
            this.Disconnect();
        }

        private void comboBoxDatabase_DropDown(object sender, EventArgs e)
        {
            // The database list is queried again every time the drop-down opens, which opens and
            // closes a connection each time.
            this.FillDatabaseCombobox();
        }

        private void comboBoxDatabase_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty selection leaves aasDataBase unchanged; the buttons are updated either way.
            if (comboBoxDatabase.Text != "")
            {
                aasDataBase.Text = comboBoxDatabase.Text;
            }
            EnableDisableButtons();
        }
    }
}
