using System;
using System.Drawing;
using System.Windows.Forms;
using ArchestraEditorFramework;

namespace SQLDataEditor
{
    public abstract partial class SQLDataEditor : aaBaseEditorForm
    {
        #region Component Designer generated code
        /// <summary>
        /// Creates the editor's controls, binds them to the SQLData object's attributes and wires
        /// their handlers. Five tabs: the connection, the table definition, the datasheet preview,
        /// the connection and diagnostics options, and the security of the run-time commands.
        /// The plain text and combo boxes of the connection mirror hidden bound text boxes
        /// (aasDomain, aasUsername, aasPassword, aasDataBase, aasTableName), as the handlers expect.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.aaLockIcon3 = new aaLockIcon();
            this.aaCheckBox4 = new aaCheckBox();
            this.comboBoxRuntimeAccess = new ComboBox();
            this.labelAccess = new aaLabel();
            this.columnHeaderRTAccess = new ColumnHeader();
            this.aaIdenityColumnLockIcon = new aaLockIcon();
            this.aaTableDefLockIcon = new aaLockIcon();
            this.TextBoxColumnName = new TextBox();
            this.aaDCMConnectionTimeoutTextBox = new aaTextBox();
            this.aaDCMConnectionTimeoutSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.aaDCMConnectionTimeoutLockIcon = new aaLockIcon();
            this.aaTextBox1 = new aaTextBox();
            this.aaSecurityClassificationIcon5 = new aaSecurityClassificationIcon();
            this.aaLockIcon4 = new aaLockIcon();
            this.aaLabel5 = new aaLabel();
            this.aaTextBox3 = new aaTextBox();
            this.aaSecurityClassificationIcon6 = new aaSecurityClassificationIcon();
            this.aaLockIcon5 = new aaLockIcon();
            this.aaLabel6 = new aaLabel();
            this.aaTextBox4 = new aaTextBox();
            this.aaSecurityClassificationIcon7 = new aaSecurityClassificationIcon();
            this.aaLockIcon6 = new aaLockIcon();
            this.aaLabel7 = new aaLabel();
            this.aaLabel4 = new aaLabel();
            this.aaUseDatabaseView = new aaCheckBox();
            this.aaUseDatabaseViewLock = new aaLockIcon();
            this.aaRecipeSelectFirstSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.labelSelectLastRecipe = new aaLabel();
            this.labelSelectFirstRecipe = new aaLabel();
            this.aaRecipeSelectLastSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.gbDCMDiagnostics = new GroupBox();
            this.aaQueryPeriodLabel = new aaLabel();
            this.aaDCMDiagnosticsQueryPeriod = new aaTextBox();
            this.aaEnableDCMDiagnostics = new aaCheckBox();
            this.tbPassword = new TextBox();
            this.tbUserName = new TextBox();
            this.tbDomain = new TextBox();
            this.tabPageGeneral = new aaTabPage();
            this.aasDataBasePrompt = new aaLabel();
            this.aasDataBase = new aaTextBox();
            this.aasDataBaseLock = new aaLockIcon();
            this.aasServerNamePrompt = new aaLabel();
            this.aasServerName = new aaTextBox();
            this.aasServerNameLock = new aaLockIcon();
            this.aasTableNamePrompt = new aaLabel();
            this.aasTableName = new aaTextBox();
            this.aasTableNameLock = new aaLockIcon();
            this.listBox1 = new ListView();
            this.groupBox4 = new GroupBox();
            this.aaLabel3 = new aaLabel();
            this.aaSecurityClassificationIcon3 = new aaSecurityClassificationIcon();
            this.aaTextHidden = new aaTextBox();
            this.comboTypes = new ComboBox();
            this.groupBox1 = new aaGroupBox();
            this.textTag = new aaTextBoxMxReference();
            this.aasUserNameLock = new aaLockIcon();
            this.aasUsernamePrompt = new aaLabel();
            this.aasUsername = new aaTextBox();
            this.aasPasswordPrompt = new aaLabel();
            this.aasPassword = new aaTextBox();
            this.buttonConnect = new aaButton();
            this.aasPasswordLock = new aaLockIcon();
            this.buttonServerNodeBrowse = new aaButton();
            this.button4 = new aaButton();
            this.button5 = new aaButton();
            this.labelColumnType = new aaLabel();
            this.labelAttribute = new aaLabel();
            this.checkUniqueKey = new aaCheckBox();
            this.checkDisplayDatasheet = new aaCheckBox();
            this.buttonFillFromDB = new aaButton();
            this.labelTableDef = new aaLabel();
            this.columnHeaderName = new ColumnHeader();
            this.columnHeaderType = new ColumnHeader();
            this.columnHeaderAttribute = new ColumnHeader();
            this.columnHeaderUnique = new ColumnHeader();
            this.columnHeaderVisible = new ColumnHeader();
            this.sqlConnection1 = new System.Data.SqlClient.SqlConnection();
            this.groupRuntimeQuery = new GroupBox();
            this.labelQueryColumn = new aaLabel();
            this.labelQueryValue = new aaLabel();
            this.aaLockIconQueryIcon = new aaLockIcon();
            this.aaLockIconQueryValue = new aaLockIcon();
            this.aaQueryColumnValue = new aaTextBox();
            this.aaSecurityClassificationIcon1 = new aaSecurityClassificationIcon();
            this.aaSecurityClassificationIcon2 = new aaSecurityClassificationIcon();
            this.checkQueryString = new aaCheckBox();
            this.tabSecurity = new aaTabPage();
            this.label1RecipeLoad = new aaLabel();
            this.labelRecipeSave = new aaLabel();
            this.labelRecipeDelete = new aaLabel();
            this.labelRecipeSaveAsNew = new aaLabel();
            this.labelSelectNextRecipe = new aaLabel();
            this.labelSelectPreviousRecipe = new aaLabel();
            this.labelSelectRecipe = new aaLabel();
            this.labelReportSave = new aaLabel();
            this.labelReportSaveAs = new aaLabel();
            this.labelErrorReset = new aaLabel();
            this.aaLabelTempDataUpload = new aaLabel();
            this.aaLabelTempDataDownload = new aaLabel();
            this.aaLabelErrorDownload = new aaLabel();
            this.aaLabelQueryString = new aaLabel();
            this.aaRecipeLoadSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.aaRecipeSaveSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.aaRecipeSaveNewSecurityClassificationIcon3 = new aaSecurityClassificationIcon();
            this.aaRportSaveSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.aaReportSaveNewSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.aaReportSelectSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.aaRecipeSelectPrevSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.aaRecipeSelectNextSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.aaRecipeDeleteSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.aaQueryStringSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.aaErrorResetSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.aaLabelTimeoutError = new aaLabel();
            this.aaTimeoutErrorSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.aaTempDataDownloadSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.aaTempDataUploadSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.textBoxTimeoutError = new aaTextBox();
            this.aaTimeoutDownloadLockIcon = new aaLockIcon();
            this.aaTimeoutErrorLockIcon = new aaLockIcon();
            this.groupBox2 = new GroupBox();
            this.aaTimeoutDownloadSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.aaUseQueryStringLockIcon = new aaLockIcon();
            this.groupBox3 = new GroupBox();
            this.groupBox5 = new GroupBox();
            this.aaLabel1 = new aaLabel();
            this.aaDownloadAckSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.aaLabelDownloadAck = new aaLabel();
            this.groupBox8 = new GroupBox();
            this.tabDataQuery = new aaTabPage();
            this.buttonDelete = new aaButton();
            this.buttonAdd = new aaButton();
            this.aaTextBoxQueryColumn = new aaTextBox();
            this.cbQueryColumn = new ComboBox();
            this.comboBoxTableName = new ComboBox();
            this.comboBoxDatabase = new ComboBox();
            this.labelIdentity = new aaLabel();
            this.textBoxIdenityColumn = new aaTextBox();
            this.aaLabel2 = new aaLabel();
            this.aasDomain = new aaTextBox();
            this.aaDomainLockIcon = new aaLockIcon();
            this.aaTextBox2 = new aaTextBox();
            this.tabPage1 = new TabPage();
            this.tabPageDataSheet = new aaTabPage();
            this.textFilter = new aaTextBox();
            this.labelNumRecords = new Label();
            this.aasLabelFilter = new aaLabel();
            this.buttonRefresh = new aaButton();
            this.labelData = new aaLabel();
            this.listDataView = new ListView();
            this.cbAttrDbReplace = new aaCheckBox();
            this.aaCheckBox1 = new aaCheckBox();
            this.aaCheckBox2 = new aaCheckBox();
            this.aaLockAttrToDB = new aaLockIcon();
            this.aaLockTempToAttr = new aaLockIcon();
            this.aaLockTempToDB = new aaLockIcon();
            this.rbAuthAchestrA = new RadioButton();
            this.rbAuthSQL = new RadioButton();
            this.rbAuthWindows = new RadioButton();
            this.cbAuthMode = new aaComboBox();
            this.gbConnectOpts = new GroupBox();
            this.aaLockIcon1 = new aaLockIcon();
            this.aaCheckBox3 = new aaCheckBox();
            this.lbAuthMode = new aaLabel();
            this.labelQueryPeriodUnit = new Label();
            this.aaSecurityClassificationIcon4 = new aaSecurityClassificationIcon();
            this.aaLockIcon2 = new aaLockIcon();
            this.aaDBReadOnlyLock = new aaLockIcon();
            this.cbDBReadOnly = new aaCheckBox();
            this.panel1 = new Panel();
            this.SuspendLayout();

            // 
            // Tabs
            // 
            this.tabPageGeneral.Text = "General";
            this.tabDataQuery.Text = "Table Definition";
            this.tabPageDataSheet.Text = "Datasheet";
            this.tabPage1.Text = "Options";
            this.tabSecurity.Text = "Security";
            foreach (TabPage page in new TabPage[] { this.tabPageGeneral, this.tabDataQuery, this.tabPageDataSheet, this.tabPage1, this.tabSecurity })
            {
                page.UseVisualStyleBackColor = true;
                page.AutoScroll = true;
                this.MainTabControl.TabPages.Add(page);
            }
            this.MainTabControl.Validating += new System.ComponentModel.CancelEventHandler(this.MainTabControl_Validating);

            // 
            // General: authentication, server, database and table
            // 
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.AutoScroll = true;
            this.tabPageGeneral.Controls.Add(this.panel1);

            Row(this.panel1, 12, this.lbAuthMode, "Authentication mode:", this.cbAuthMode, this.aaLockIcon2, this.aaSecurityClassificationIcon4);
            this.cbAuthMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAuthMode.Attribute = "AuthenicationMode";
            this.aaLockIcon2.Attribute = "AuthenicationMode";
            this.aaSecurityClassificationIcon4.Attribute = "AuthenicationMode";
            this.cbAuthMode.SelectedIndexChanged += new EventHandler(this.cbAuthMode_SelectedIndexChanged);
            // The radio buttons are the older way of choosing the mode: kept hidden, they set the combo.
            this.rbAuthAchestrA.Text = "ArchestrA";
            this.rbAuthWindows.Text = "Windows";
            this.rbAuthSQL.Text = "SQL Server";
            foreach (RadioButton radio in new RadioButton[] { this.rbAuthAchestrA, this.rbAuthWindows, this.rbAuthSQL })
            {
                radio.Visible = false;
                this.panel1.Controls.Add(radio);
            }
            this.rbAuthAchestrA.CheckedChanged += new EventHandler(this.rbAuthAchestrA_CheckedChanged);
            this.rbAuthWindows.CheckedChanged += new EventHandler(this.rbAuthWindows_CheckedChanged);
            this.rbAuthSQL.CheckedChanged += new EventHandler(this.rbAuthSQL_CheckedChanged);

            Row(this.panel1, 40, this.aaLabel2, "Domain:", this.tbDomain, this.aaDomainLockIcon, null);
            Hidden(this.panel1, this.aasDomain, "_Domain");
            this.aaDomainLockIcon.Attribute = "_Domain";
            this.tbDomain.Leave += new EventHandler(this.tbDomain_Leave);

            Row(this.panel1, 68, this.aasUsernamePrompt, "User name:", this.tbUserName, this.aasUserNameLock, null);
            Hidden(this.panel1, this.aasUsername, "_UserName");
            this.aasUserNameLock.Attribute = "_UserName";
            this.tbUserName.Leave += new EventHandler(this.tbUserName_Leave);
            this.tbUserName.TextChanged += new EventHandler(this.tbUserName_TextChanged);

            Row(this.panel1, 96, this.aasPasswordPrompt, "Password:", this.tbPassword, this.aasPasswordLock, null);
            this.tbPassword.PasswordChar = '*';
            Hidden(this.panel1, this.aasPassword, "_UserPassword");
            this.aasPasswordLock.Attribute = "_UserPassword";
            this.tbPassword.Leave += new EventHandler(this.tbPassword_Leave);
            this.tbPassword.TextChanged += new EventHandler(this.tbPassword_TextChanged);

            Row(this.panel1, 124, this.aasServerNamePrompt, "Server name:", this.aasServerName, this.aasServerNameLock, null);
            this.aasServerName.Width = 190;
            this.aasServerName.Attribute = "DBServerName";
            this.aasServerNameLock.Attribute = "DBServerName";
            this.aasServerName.TextChanged += new EventHandler(this.aasServerName_TextChanged);
            Put(this.panel1, this.buttonServerNodeBrowse, 354, 123, 26).Text = "...";
            this.buttonServerNodeBrowse.Click += new EventHandler(this.buttonServerNodeBrowse_Click);

            Row(this.panel1, 152, this.aasDataBasePrompt, "Database:", this.comboBoxDatabase, this.aasDataBaseLock, null);
            Hidden(this.panel1, this.aasDataBase, "DBName");
            this.aasDataBaseLock.Attribute = "DBName";
            this.aasDataBase.TextChanged += new EventHandler(this.aasDataBase_TextChanged);
            this.aasDataBase.Applied += new AppliedEventHandler(this.aasDataBase_SaveData);
            this.aasDataBaseLock.Click += new EventHandler(this.aasDataBaseLock_Click);
            this.comboBoxDatabase.DropDown += new EventHandler(this.comboBoxDatabase_DropDown);
            this.comboBoxDatabase.SelectedIndexChanged += new EventHandler(this.comboBoxDatabase_SelectedIndexChanged);
            this.comboBoxDatabase.TextChanged += new EventHandler(this.comboBoxDatabase_TextChanged);

            Put(this.panel1, this.aaUseDatabaseView, 160, 180, 220).Text = "Use a database view";
            Put(this.panel1, this.aaUseDatabaseViewLock, 386, 180, 20);
            this.aaUseDatabaseView.Attribute = "UseDatabaseView";
            this.aaUseDatabaseViewLock.Attribute = "UseDatabaseView";
            this.aaUseDatabaseView.CheckedChanged += new EventHandler(this.aaUseDatabaseView_CheckedChanged);
            this.aaUseDatabaseViewLock.Click += new EventHandler(this.aaUseDatabaseViewLock_Click);

            Row(this.panel1, 208, this.aasTableNamePrompt, "Table name:", this.comboBoxTableName, this.aasTableNameLock, null);
            Hidden(this.panel1, this.aasTableName, "DBTableName");
            this.aasTableNameLock.Attribute = "DBTableName";
            this.aasTableName.TextChanged += new EventHandler(this.aasTableName_TextChanged);
            this.aasTableName.Applied += new AppliedEventHandler(this.aasTableName_SaveData);
            this.aasTableNameLock.Click += new EventHandler(this.aasTableNameLock_Click);
            this.comboBoxTableName.DropDown += new EventHandler(this.comboBoxTableName_DropDown);
            this.comboBoxTableName.Leave += new EventHandler(this.comboBoxTableName_Leave);
            this.comboBoxTableName.KeyPress += new KeyPressEventHandler(this.comboBoxTableName_KeyPress);
            this.comboBoxTableName.SelectedIndexChanged += new EventHandler(this.comboBoxTableName_SelectedIndexChanged);
            this.comboBoxTableName.TextChanged += new EventHandler(this.comboBoxTableName_TextChanged);

            Put(this.panel1, this.cbDBReadOnly, 160, 236, 220).Text = "Read-only database access";
            Put(this.panel1, this.aaDBReadOnlyLock, 386, 236, 20);
            this.cbDBReadOnly.Attribute = "DBReadOnly";
            this.aaDBReadOnlyLock.Attribute = "DBReadOnly";
            this.cbDBReadOnly.CheckedChanged += new EventHandler(this.cbDBReadOnly_CheckedChanged);

            Put(this.panel1, this.buttonConnect, 160, 266, 150).Text = "Test Connection";
            this.buttonConnect.Click += new EventHandler(this.buttonConnect_Click);
            // Two spare buttons of the designer, with nothing to do.
            this.button4.Visible = false;
            this.button5.Visible = false;
            this.panel1.Controls.Add(this.button4);
            this.panel1.Controls.Add(this.button5);

            // 
            // Table definition: the columns, one edited at a time, the identity column and the
            // run-time query
            // 
            Put(this.tabDataQuery, this.labelTableDef, 12, 10, 200).Text = "Table definition:";
            Put(this.tabDataQuery, this.aaTableDefLockIcon, 216, 6, 20);
            this.aaTableDefLockIcon.Attribute = "_TableDef";
            Hidden(this.tabDataQuery, this.aaTextHidden, "_TableDef");
            this.aaTextHidden.Multiline = true;

            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 150;
            this.columnHeaderType.Text = "Type";
            this.columnHeaderType.Width = 90;
            this.columnHeaderAttribute.Text = "Attribute";
            this.columnHeaderAttribute.Width = 160;
            this.columnHeaderRTAccess.Text = "Access";
            this.columnHeaderRTAccess.Width = 80;
            this.columnHeaderUnique.Text = "Unique";
            this.columnHeaderUnique.Width = 55;
            this.columnHeaderVisible.Text = "Visible";
            this.columnHeaderVisible.Width = 55;
            // Headers in the order of the nColumn* indexes.
            this.listBox1.Columns.AddRange(new ColumnHeader[] { this.columnHeaderName, this.columnHeaderType, this.columnHeaderAttribute,
                this.columnHeaderRTAccess, this.columnHeaderUnique, this.columnHeaderVisible });
            this.listBox1.View = View.Details;
            this.listBox1.FullRowSelect = true;
            this.listBox1.HideSelection = false;
            this.listBox1.MultiSelect = false;
            this.listBox1.Sorting = SortOrder.Ascending;
            Put(this.tabDataQuery, this.listBox1, 12, 30, 600).Height = 170;
            this.listBox1.SelectedIndexChanged += new EventHandler(this.listBox1_SelectedIndexChanged);
            this.listBox1.DoubleClick += new EventHandler(this.listBox1_DoubleClick);
            this.listBox1.MouseMove += new MouseEventHandler(this.listBox1_MouseMove);

            Put(this.tabDataQuery, this.buttonAdd, 12, 206, 80).Text = "Add";
            Put(this.tabDataQuery, this.buttonDelete, 98, 206, 80).Text = "Delete";
            Put(this.tabDataQuery, this.buttonFillFromDB, 184, 206, 150).Text = "Get from database";
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
            this.buttonFillFromDB.Click += new EventHandler(this.buttonFillFromDB_Click);

            this.groupBox1.Text = "Column";
            Put(this.tabDataQuery, this.groupBox1, 12, 236, 600).Height = 108;
            Put(this.groupBox1, this.aaLabel1, 10, 24, 80).Text = "Name:";
            Put(this.groupBox1, this.TextBoxColumnName, 90, 20, 180);
            Put(this.groupBox1, this.labelColumnType, 290, 24, 100).Text = "Type:";
            Put(this.groupBox1, this.comboTypes, 400, 20, 150);
            // The column types of the table definition (the runtime's TABLE/FIELD fieldtype).
            this.comboTypes.Items.AddRange(new object[] { "Float", "Boolean", "DateTime", "Integer", "String", "BigString" });
            this.comboTypes.DropDownStyle = ComboBoxStyle.DropDownList;
            Put(this.groupBox1, this.labelAttribute, 10, 52, 80).Text = "Attribute:";
            Put(this.groupBox1, this.textTag, 90, 48, 180);
            Put(this.groupBox1, this.labelAccess, 290, 52, 100).Text = "Runtime access:";
            Put(this.groupBox1, this.comboBoxRuntimeAccess, 400, 48, 150);
            // In the order of RuntimeAccessMode: the index is what the definition stores.
            this.comboBoxRuntimeAccess.Items.AddRange(new object[] { "None", "ReadOnly", "ReadWrite" });
            this.comboBoxRuntimeAccess.DropDownStyle = ComboBoxStyle.DropDownList;
            Put(this.groupBox1, this.checkUniqueKey, 90, 78, 100).Text = "Unique";
            Put(this.groupBox1, this.checkDisplayDatasheet, 200, 78, 200).Text = "Visible in datasheet";
            this.TextBoxColumnName.Enter += new EventHandler(this.TextBoxColumnName_Enter);
            this.TextBoxColumnName.KeyPress += new KeyPressEventHandler(this.TextBoxColumnName_KeyPress);
            this.TextBoxColumnName.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxColumnName_Validating);
            this.TextBoxColumnName.TextChanged += new EventHandler(this.TextBoxColumnName_TextChanged);
            this.comboTypes.Validating += new System.ComponentModel.CancelEventHandler(this.comboTypes_Validating);
            this.comboTypes.SelectedIndexChanged += new EventHandler(this.comboTypes_SelectedIndexChanged);
            this.comboTypes.SelectedIndexChanged += new EventHandler(this.RefreshRow);
            this.comboBoxRuntimeAccess.Validating += new System.ComponentModel.CancelEventHandler(this.comboBoxRuntimeAccess_Validating);
            this.comboBoxRuntimeAccess.SelectedIndexChanged += new EventHandler(this.RefreshRow);
            this.checkUniqueKey.Validating += new System.ComponentModel.CancelEventHandler(this.checkUniqueKey_Validating);
            this.checkUniqueKey.CheckedChanged += new EventHandler(this.checkUniqueKey_CheckedChanged);
            this.checkDisplayDatasheet.CheckedChanged += new EventHandler(this.RefreshRow);

            Row(this.tabDataQuery, 354, this.labelIdentity, "Identity column:", this.textBoxIdenityColumn, this.aaIdenityColumnLockIcon, null);
            this.textBoxIdenityColumn.Attribute = "IdentityColumnName";
            this.aaIdenityColumnLockIcon.Attribute = "IdentityColumnName";
            this.textBoxIdenityColumn.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxIdenityColumn_Validating);
            this.textBoxIdenityColumn.KeyPress += new KeyPressEventHandler(this.textBoxIdenityColumn_KeyPress);

            Put(this.tabDataQuery, this.checkQueryString, 12, 382, 360).Text = "Query with the query string at run time";
            Put(this.tabDataQuery, this.aaUseQueryStringLockIcon, 386, 382, 20);
            this.checkQueryString.Attribute = "QueryStringEnable";
            this.aaUseQueryStringLockIcon.Attribute = "QueryStringEnable";
            this.checkQueryString.CheckedChanged += new EventHandler(this.checkQueryString_CheckedChanged);

            this.groupRuntimeQuery.Text = "Run-time query";
            Put(this.tabDataQuery, this.groupRuntimeQuery, 12, 408, 600).Height = 80;
            Row(this.groupRuntimeQuery, 20, this.labelQueryColumn, "Query column:", this.cbQueryColumn, this.aaLockIconQueryIcon, this.aaSecurityClassificationIcon1);
            this.cbQueryColumn.DropDownStyle = ComboBoxStyle.DropDownList;
            Hidden(this.groupRuntimeQuery, this.aaTextBoxQueryColumn, "QueryColumnName");
            this.aaLockIconQueryIcon.Attribute = "QueryColumnName";
            this.aaSecurityClassificationIcon1.Attribute = "QueryColumnName";
            this.cbQueryColumn.SelectedIndexChanged += new EventHandler(this.cbQueryColumn_SelectedIndexChanged);
            this.cbQueryColumn.DropDown += new EventHandler(this.cbQueryColumn_DropDown);
            Row(this.groupRuntimeQuery, 48, this.labelQueryValue, "Query value:", this.aaQueryColumnValue, this.aaLockIconQueryValue, this.aaSecurityClassificationIcon2);
            this.aaQueryColumnValue.Attribute = "QueryColumnValue";
            this.aaLockIconQueryValue.Attribute = "QueryColumnValue";
            this.aaSecurityClassificationIcon2.Attribute = "QueryColumnValue";

            // 
            // Datasheet: the first rows of the table, filtered by a WHERE condition
            // 
            Put(this.tabPageDataSheet, this.labelData, 12, 10, 400).Text = "Data in the table (visible columns):";
            Put(this.tabPageDataSheet, this.aasLabelFilter, 12, 36, 100).Text = "Filter (WHERE):";
            Put(this.tabPageDataSheet, this.textFilter, 116, 32, 390);
            Put(this.tabPageDataSheet, this.buttonRefresh, 512, 30, 100).Text = "Refresh";
            this.buttonRefresh.Click += new EventHandler(this.buttonRefresh_Click);
            this.listDataView.View = View.Details;
            this.listDataView.FullRowSelect = true;
            Put(this.tabPageDataSheet, this.listDataView, 12, 60, 600).Height = 380;
            this.listDataView.SelectedIndexChanged += new EventHandler(this.listDataView_SelectedIndexChanged);
            Put(this.tabPageDataSheet, this.labelNumRecords, 12, 446, 300).Text = "Number of Records: 0";

            // 
            // Options: connection, bad quality, diagnostics and write timeouts
            // 
            this.gbConnectOpts.Text = "Connection";
            Put(this.tabPage1, this.gbConnectOpts, 12, 8, 600).Height = 188;
            Put(this.gbConnectOpts, this.aaCheckBox3, 10, 20, 360).Text = "Connect to the database automatically";
            Put(this.gbConnectOpts, this.aaLockIcon1, 386, 20, 20);
            this.aaCheckBox3.Attribute = "DBAutoConnect";
            this.aaLockIcon1.Attribute = "DBAutoConnect";
            Put(this.gbConnectOpts, this.aaCheckBox4, 10, 46, 360).Text = "Update the selected record automatically";
            Put(this.gbConnectOpts, this.aaLockIcon3, 386, 46, 20);
            this.aaCheckBox4.Attribute = "AutoUpdateSelection";
            this.aaLockIcon3.Attribute = "AutoUpdateSelection";
            Row(this.gbConnectOpts, 74, this.aaLabel4, "Connection timeout (s):", this.aaDCMConnectionTimeoutTextBox, this.aaDCMConnectionTimeoutLockIcon, this.aaDCMConnectionTimeoutSecurityClassificationIcon);
            Bind("DCMConnectionTimeout", this.aaDCMConnectionTimeoutTextBox, this.aaDCMConnectionTimeoutLockIcon, this.aaDCMConnectionTimeoutSecurityClassificationIcon);
            Row(this.gbConnectOpts, 102, this.aaLabel5, "Maximum connections:", this.aaTextBox1, this.aaLockIcon4, this.aaSecurityClassificationIcon5);
            Bind("MaxConnections", this.aaTextBox1, this.aaLockIcon4, this.aaSecurityClassificationIcon5);
            Row(this.gbConnectOpts, 130, this.aaLabel6, "Command timeout (s):", this.aaTextBox3, this.aaLockIcon5, this.aaSecurityClassificationIcon6);
            Bind("CommandTimeout", this.aaTextBox3, this.aaLockIcon5, this.aaSecurityClassificationIcon6);
            Row(this.gbConnectOpts, 158, this.aaLabel7, "Maximum records:", this.aaTextBox4, this.aaLockIcon6, this.aaSecurityClassificationIcon7);
            Bind("MaxRecords", this.aaTextBox4, this.aaLockIcon6, this.aaSecurityClassificationIcon7);

            this.groupBox4.Text = "Write values of bad quality";
            Put(this.tabPage1, this.groupBox4, 12, 202, 600).Height = 100;
            Put(this.groupBox4, this.cbAttrDbReplace, 10, 20, 360).Text = "Attributes to the database";
            Put(this.groupBox4, this.aaLockAttrToDB, 386, 20, 20);
            this.cbAttrDbReplace.Attribute = "AttrToDBQualityIgnore";
            this.aaLockAttrToDB.Attribute = "AttrToDBQualityIgnore";
            Put(this.groupBox4, this.aaCheckBox1, 10, 46, 360).Text = "Temporary data to the attributes";
            Put(this.groupBox4, this.aaLockTempToAttr, 386, 46, 20);
            this.aaCheckBox1.Attribute = "TempToAttrQualityIgnore";
            this.aaLockTempToAttr.Attribute = "TempToAttrQualityIgnore";
            Put(this.groupBox4, this.aaCheckBox2, 10, 72, 360).Text = "Temporary data to the database";
            Put(this.groupBox4, this.aaLockTempToDB, 386, 72, 20);
            this.aaCheckBox2.Attribute = "TempToDBQualityIgnore";
            this.aaLockTempToDB.Attribute = "TempToDBQualityIgnore";

            this.gbDCMDiagnostics.Text = "Diagnostics";
            Put(this.tabPage1, this.gbDCMDiagnostics, 12, 308, 600).Height = 76;
            Put(this.gbDCMDiagnostics, this.aaEnableDCMDiagnostics, 10, 20, 360).Text = "Enable connection manager diagnostics";
            this.aaEnableDCMDiagnostics.Attribute = "EnableDCMDiagnostics";
            Put(this.gbDCMDiagnostics, this.aaQueryPeriodLabel, 10, 48, 140).Text = "Query period:";
            Put(this.gbDCMDiagnostics, this.aaDCMDiagnosticsQueryPeriod, 160, 46, 80);
            this.aaDCMDiagnosticsQueryPeriod.Attribute = "DCMDiagnostics.QueryPeriod";
            Put(this.gbDCMDiagnostics, this.labelQueryPeriodUnit, 246, 48, 40).Text = "ms";

            Row(this.tabPage1, 392, this.aaLabelTimeoutError, "Write timeout (ms):", this.textBoxTimeoutError, this.aaTimeoutErrorLockIcon, this.aaTimeoutErrorSecurityClassificationIcon);
            Bind("DBWriteTimeout", this.textBoxTimeoutError, this.aaTimeoutErrorLockIcon, this.aaTimeoutErrorSecurityClassificationIcon);
            Row(this.tabPage1, 420, this.aaLabelErrorDownload, "Write inhibit delay (ms):", this.aaTextBox2, this.aaTimeoutDownloadLockIcon, this.aaTimeoutDownloadSecurityClassificationIcon);
            Bind("AttrWriteInhibitDelay", this.aaTextBox2, this.aaTimeoutDownloadLockIcon, this.aaTimeoutDownloadSecurityClassificationIcon);

            // 
            // Security of the run-time commands
            // 
            this.groupBox2.Text = "Attributes and database";
            Put(this.tabSecurity, this.groupBox2, 12, 8, 296).Height = 132;
            Security(this.groupBox2, 20, this.label1RecipeLoad, this.aaRecipeLoadSecurityClassificationIcon, "DBToAttrCmd");
            Security(this.groupBox2, 46, this.labelRecipeSave, this.aaRecipeSaveSecurityClassificationIcon, "AttrToDBReplaceCmd");
            Security(this.groupBox2, 72, this.labelRecipeSaveAsNew, this.aaRecipeSaveNewSecurityClassificationIcon3, "AttrToDBAppendCmd");
            Security(this.groupBox2, 98, this.labelRecipeDelete, this.aaRecipeDeleteSecurityClassificationIcon, "RecordDeleteCmd");

            this.groupBox3.Text = "Record selection";
            Put(this.tabSecurity, this.groupBox3, 12, 146, 296).Height = 132;
            Security(this.groupBox3, 20, this.labelSelectFirstRecipe, this.aaRecipeSelectFirstSecurityClassificationIcon, "RecordSelectFirstCmd");
            Security(this.groupBox3, 46, this.labelSelectPreviousRecipe, this.aaRecipeSelectPrevSecurityClassificationIcon, "RecordSelectPreviousCmd");
            Security(this.groupBox3, 72, this.labelSelectNextRecipe, this.aaRecipeSelectNextSecurityClassificationIcon, "RecordSelectNextCmd");
            Security(this.groupBox3, 98, this.labelSelectLastRecipe, this.aaRecipeSelectLastSecurityClassificationIcon, "RecordSelectLastCmd");

            this.groupBox5.Text = "Temporary data";
            Put(this.tabSecurity, this.groupBox5, 316, 8, 296).Height = 158;
            Security(this.groupBox5, 20, this.labelSelectRecipe, this.aaReportSelectSecurityClassificationIcon, "DBToTempCmd");
            Security(this.groupBox5, 46, this.labelReportSave, this.aaRportSaveSecurityClassificationIcon, "TempToDBReplaceCmd");
            Security(this.groupBox5, 72, this.labelReportSaveAs, this.aaReportSaveNewSecurityClassificationIcon, "TempToDBAppendCmd");
            Security(this.groupBox5, 98, this.aaLabelTempDataUpload, this.aaTempDataUploadSecurityClassificationIcon, "AttrToTempCmd");
            Security(this.groupBox5, 124, this.aaLabelTempDataDownload, this.aaTempDataDownloadSecurityClassificationIcon, "TempToAttrCmd");

            this.groupBox8.Text = "Other";
            Put(this.tabSecurity, this.groupBox8, 316, 172, 296).Height = 132;
            Security(this.groupBox8, 20, this.aaLabel3, this.aaSecurityClassificationIcon3, "DBConnectStateCmd");
            Security(this.groupBox8, 46, this.aaLabelQueryString, this.aaQueryStringSecurityClassificationIcon, "QueryString");
            Security(this.groupBox8, 72, this.labelErrorReset, this.aaErrorResetSecurityClassificationIcon, "ErrorsResetAllCmd");
            Security(this.groupBox8, 98, this.aaLabelDownloadAck, this.aaDownloadAckSecurityClassificationIcon, "AttrWriteCompleteResetCmd");

            // 
            // SQLDataEditor
            // 
            this.Name = "SQLDataEditor";
            this.Size = new Size(640, 600);
            this.EditorLoaded += new EditorLoadedEventHandler(this.SQLObjectEditor_EditorLoaded);
            this.Applied += new AppliedEventHandler(this.SQLDataEditor_Applied);
            this.ResumeLayout(false);
        }

        /// <summary>Places a control at (x, y) in parent, with a width when one is given.</summary>
        private static T Put<T>(Control parent, T control, int x, int y, int width) where T : Control
        {
            control.Location = new Point(x, y);
            if (width > 0)
            {
                control.Width = width;
            }
            if (control is PictureBox)
            {
                control.Size = new Size(20, 20);
            }
            parent.Controls.Add(control);
            return control;
        }

        /// <summary>A line of the form: label, field, then its lock and security icons.</summary>
        private static void Row(Control parent, int y, Label label, string text, Control field, Control lockIcon, Control securityIcon)
        {
            Put(parent, label, 12, y + 4, 146).Text = text;
            Put(parent, field, 160, y, 220);
            if (lockIcon != null)
            {
                Put(parent, lockIcon, 386, y, 20);
            }
            if (securityIcon != null)
            {
                Put(parent, securityIcon, 410, y, 20);
            }
        }

        /// <summary>A bound text box the user doesn't see: a plain field shows and edits its value.</summary>
        private static void Hidden(Control parent, aaTextBox box, string attribute)
        {
            box.Visible = false;
            box.Attribute = attribute;
            parent.Controls.Add(box);
        }

        private static void Bind(string attribute, aaTextBox box, aaLockIcon lockIcon, aaSecurityClassificationIcon securityIcon)
        {
            box.Attribute = attribute;
            lockIcon.Attribute = attribute;
            securityIcon.Attribute = attribute;
        }

        /// <summary>A command's security classification, named by its attribute.</summary>
        private static void Security(Control parent, int y, Label label, aaSecurityClassificationIcon icon, string attribute)
        {
            Put(parent, label, 10, y + 2, 230).Text = attribute;
            Put(parent, icon, 250, y, 20);
            icon.Attribute = attribute;
        }
        #endregion
    }
}
