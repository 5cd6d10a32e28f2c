/*
 * Holds the state and controls of an abstract, partial editor form for a SQL data object:
 * connection settings, table-definition columns, runtime query options and per-action security
 * classifications. The constructor builds the controls, wires the inner text box of the tag
 * reference control to RefreshRow, clears the database, table and identity existence flags and
 * disables the connection-dependent controls until a connection is made. Two static helpers read a
 * root folder from the local-machine registry and fetch admin credentials through a native call.
 * Disposal disconnects from the database first, then releases designer components and finally the
 * base form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Runtime.InteropServices;
using System.Security.Principal;

using ArchestraEditorFramework;
using Microsoft.Win32;

namespace SQLDataEditor
{
    public abstract partial class SQLDataEditor : aaBaseEditorForm
	{
        #region Instance constants
        // security constants
        private const short LOCKED = 0;
        /// <summary>
        /// Four distinct lock-state codes, 0 through 3; only their distinctness matters to
        /// comparisons, so no two may share a value.
        /// </summary>
        private const short LOCKED_IN_ME = 1;
        private const short UNLOCKED = 2;
        private const short LOCKED_IN_PARENT = 3;

        // other constants
        private const int MAX_SUPPORTED_NUM_RECORDS = 1000;  // Max number of records we display in datasheet
        /// <summary>
        /// Name length limits, in characters; the schema-qualified table limit of 115 is 3 less
        /// than the plain table limit of 118.
        /// </summary>
        private const int MAX_LENGTH_OF_TABLE_NAME    =118;
        private const int MAX_LENGTH_OF_DB_NAME       =120;
        private const int MAX_LENGTH_OF_SCHEMA_DOT_TABLE_NAME = 115; // MAX_LENGTH_OF_TABLE_NAME - length of schema +1
        #endregion

        #region Persisted data
        /* SINCE THIS OBJECT IS STREAMED OUT TO THE GALAXY DATABASE,
         * THE VARIABLES THEMSELVES CAN'T BE CHANGED.
         */
        private bool m_isTemplate;						// Boolean to determine if we are an instance or not

        #endregion

        #region TempData Columns
        // Constants to keep consistent track of the columns we create
        private const int nColumnName = 0;
        /// <summary>
        /// The six column indices run from 0 to 5 with no gaps, and runtime access sits at 3,
        /// between attribute and unique, so adding a column in the middle means renumbering every
        /// index after it.
        /// </summary>
        private const int nColumnType = 1;
        private const int nColumnAttribute = 2;
        private const int nColumnRTAccess = 3;
        private const int nColumnUnique = 4;
        private const int nColumnVisible = 5;

        #endregion


        /// <summary>
        /// Static, so one value is shared by every editor instance; it stays unset until
        /// GetRootPath succeeds, and a registry root of "C:\R" becomes "C:\R\Galleto".
        /// </summary>
        private static string RootPath;
        /// <summary>
        /// Existence flags for the database, the table and the SQL server; the constructor clears
        /// the database and table flags, while the server flag keeps its default of false.
        /// </summary>
        private bool bDbExist;
        private bool bTableExist;
        private bool bSQLServerExists;
        private bool bRedirectSQLExceptionLogging;
        private String sRedirectedSQLExceptions;
        private ArchestraEditorFramework.aaLockIcon aaLockIcon3;
        private ArchestraEditorFramework.aaCheckBox aaCheckBox4;
        private System.Windows.Forms.ComboBox comboBoxRuntimeAccess;
        private ArchestraEditorFramework.aaLabel labelAccess;
        private System.Windows.Forms.ColumnHeader columnHeaderRTAccess;
        private ArchestraEditorFramework.aaLockIcon aaIdenityColumnLockIcon;
        private ArchestraEditorFramework.aaLockIcon aaTableDefLockIcon;
        private System.Windows.Forms.TextBox TextBoxColumnName;
        private bool bIdentityExist;
        private aaTextBox aaDCMConnectionTimeoutTextBox;
        private aaSecurityClassificationIcon aaDCMConnectionTimeoutSecurityClassificationIcon;
        private aaLockIcon aaDCMConnectionTimeoutLockIcon;
        private aaTextBox aaTextBox1;
        private aaSecurityClassificationIcon aaSecurityClassificationIcon5;
        private aaLockIcon aaLockIcon4;
        private aaLabel aaLabel5;
        private aaTextBox aaTextBox3;
        private aaSecurityClassificationIcon aaSecurityClassificationIcon6;
        private aaLockIcon aaLockIcon5;
        private aaLabel aaLabel6;
        private aaTextBox aaTextBox4;
        private aaSecurityClassificationIcon aaSecurityClassificationIcon7;
        private aaLockIcon aaLockIcon6;
        private aaLabel aaLabel7;
        private aaLabel aaLabel4;
        private WindowsImpersonationContext winImpContext;
        private bool DisableRefreshRow = false;
        private aaCheckBox aaUseDatabaseView;
        private aaLockIcon aaUseDatabaseViewLock;
        private aaSecurityClassificationIcon aaRecipeSelectFirstSecurityClassificationIcon;
        private aaLabel labelSelectLastRecipe;
        private aaLabel labelSelectFirstRecipe;
        private aaSecurityClassificationIcon aaRecipeSelectLastSecurityClassificationIcon;
        private GroupBox gbDCMDiagnostics;
        private aaLabel aaQueryPeriodLabel;
        private aaTextBox aaDCMDiagnosticsQueryPeriod;
        private aaCheckBox aaEnableDCMDiagnostics;
        private TextBox tbPassword;
        private TextBox tbUserName;
        private TextBox tbDomain;
        private aaTabPage tabPageGeneral;
        private aaLabel aasDataBasePrompt;
        private aaTextBox aasDataBase;
        private aaLockIcon aasDataBaseLock;
        private aaLabel aasServerNamePrompt;
        private aaTextBox aasServerName;
        private aaLockIcon aasServerNameLock;
        private aaLabel aasTableNamePrompt;
        private aaTextBox aasTableName;
        private aaLockIcon aasTableNameLock;
        public ListView listBox1;
        private GroupBox groupBox4;
        private aaLabel aaLabel3;
        private aaSecurityClassificationIcon aaSecurityClassificationIcon3;
        private aaTextBox aaTextHidden;
        private XmlDocument xmlDoc;
        private XmlDocument xmlDocOrig;
        public ComboBox comboTypes;
        private aaGroupBox groupBox1;
        private aaTextBoxMxReference textTag;
        private aaLockIcon aasUserNameLock;
        private aaLabel aasUsernamePrompt;
        private aaTextBox aasUsername;
        private aaLabel aasPasswordPrompt;
        private aaTextBox aasPassword;
        private aaButton buttonConnect;
        private aaLockIcon aasPasswordLock;
        private aaButton buttonServerNodeBrowse;
        private aaButton button4;
        private aaButton button5;
        private aaLabel labelColumnType;
        private aaLabel labelAttribute;
        private aaCheckBox checkUniqueKey;
        private aaCheckBox checkDisplayDatasheet;
        private aaButton buttonFillFromDB;
        private aaLabel labelTableDef;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderType;
        private ColumnHeader columnHeaderAttribute;
        private ColumnHeader columnHeaderUnique;
        private ColumnHeader columnHeaderVisible;
        private SqlConnection sqlConnection1;
        private GroupBox groupRuntimeQuery;
        private aaLabel labelQueryColumn;
        private aaLabel labelQueryValue;
        private aaLockIcon aaLockIconQueryIcon;
        private aaLockIcon aaLockIconQueryValue;
        private aaTextBox aaQueryColumnValue;
        private aaSecurityClassificationIcon aaSecurityClassificationIcon1;
        private aaSecurityClassificationIcon aaSecurityClassificationIcon2;
        private aaCheckBox checkQueryString;
        private aaTabPage tabSecurity;
        private aaLabel label1RecipeLoad;
        private aaLabel labelRecipeSave;
        private aaLabel labelRecipeDelete;
        private aaLabel labelRecipeSaveAsNew;
        private aaLabel labelSelectNextRecipe;
        private aaLabel labelSelectPreviousRecipe;
        private aaLabel labelSelectRecipe;
        private aaLabel labelReportSave;
        private aaLabel labelReportSaveAs;
        private aaLabel labelErrorReset;
        private aaLabel aaLabelTempDataUpload;
        private aaLabel aaLabelTempDataDownload;
        private aaLabel aaLabelErrorDownload;
        private aaLabel aaLabelQueryString;
        private aaSecurityClassificationIcon aaRecipeLoadSecurityClassificationIcon;
        private aaSecurityClassificationIcon aaRecipeSaveSecurityClassificationIcon;
        private aaSecurityClassificationIcon aaRecipeSaveNewSecurityClassificationIcon3;
        private aaSecurityClassificationIcon aaRportSaveSecurityClassificationIcon;
        private aaSecurityClassificationIcon aaReportSaveNewSecurityClassificationIcon;
        private aaSecurityClassificationIcon aaReportSelectSecurityClassificationIcon;
        private aaSecurityClassificationIcon aaRecipeSelectPrevSecurityClassificationIcon;
        private aaSecurityClassificationIcon aaRecipeSelectNextSecurityClassificationIcon;
        private aaSecurityClassificationIcon aaRecipeDeleteSecurityClassificationIcon;
        private aaSecurityClassificationIcon aaQueryStringSecurityClassificationIcon;
        private aaSecurityClassificationIcon aaErrorResetSecurityClassificationIcon;
        private aaLabel aaLabelTimeoutError;
        private aaSecurityClassificationIcon aaTimeoutErrorSecurityClassificationIcon;
        private aaSecurityClassificationIcon aaTempDataDownloadSecurityClassificationIcon;
        private aaSecurityClassificationIcon aaTempDataUploadSecurityClassificationIcon;
        private aaTextBox textBoxTimeoutError;
        private aaLockIcon aaTimeoutDownloadLockIcon;
        private aaLockIcon aaTimeoutErrorLockIcon;
        private GroupBox groupBox2;
        private aaSecurityClassificationIcon aaTimeoutDownloadSecurityClassificationIcon;
        private aaLockIcon aaUseQueryStringLockIcon;
        private GroupBox groupBox3;
        private GroupBox groupBox5;
        private aaLabel aaLabel1;
        private aaSecurityClassificationIcon aaDownloadAckSecurityClassificationIcon;
        private aaLabel aaLabelDownloadAck;
        private GroupBox groupBox8;
        private aaTabPage tabDataQuery;
        private aaButton buttonDelete;
        private aaButton buttonAdd;
        private aaTextBox aaTextBoxQueryColumn;
        private ComboBox cbQueryColumn;
        private ComboBox comboBoxTableName;
        private ComboBox comboBoxDatabase;
        private aaLabel labelIdentity;
        private aaTextBox textBoxIdenityColumn;
        private aaLabel aaLabel2;
        private aaTextBox aasDomain;
        private aaLockIcon aaDomainLockIcon;
        private aaTextBox aaTextBox2;
        private TabPage tabPage1;
        private aaTabPage tabPageDataSheet;
        private aaTextBox textFilter;
        private Label labelNumRecords;
        private aaLabel aasLabelFilter;
        private aaButton buttonRefresh;
        private aaLabel labelData;
        private ListView listDataView;
        private aaCheckBox cbAttrDbReplace;
        private aaCheckBox aaCheckBox1;
        private aaCheckBox aaCheckBox2;
        private aaLockIcon aaLockAttrToDB;
        private aaLockIcon aaLockTempToAttr;
        private aaLockIcon aaLockTempToDB;
        private RadioButton rbAuthAchestrA;
        private RadioButton rbAuthSQL;
        private RadioButton rbAuthWindows;
        private aaComboBox cbAuthMode;
        private GroupBox gbConnectOpts;
        private aaLockIcon aaLockIcon1;
        private aaCheckBox aaCheckBox3;
        private aaLabel lbAuthMode;
        private Label labelQueryPeriodUnit;
        private aaSecurityClassificationIcon aaSecurityClassificationIcon4;
        private aaLockIcon aaLockIcon2;
        private aaLockIcon aaDBReadOnlyLock;
        private aaCheckBox cbDBReadOnly;
        private Panel panel1;
        /// <summary>
        /// May be null when the designer adds no components, which is why Dispose checks it before
        /// disposing.
        /// </summary>
        private System.ComponentModel.Container components;
        private bool editorLoadedComplete;
        private ListViewItem CurrentMouseHoverItem;
        private ListViewItem.ListViewSubItem CurrentMouseHoverSubItem;

        /// <summary>
        /// SetLastError is true so that, after a false return, Marshal.GetLastWin32Error gives the
        /// Win32 failure code; on success the logon token comes back through phToken as an int
        /// handle.
        /// </summary>
        [DllImport("ADVAPI32.dll", EntryPoint = "LogonUser", SetLastError = true)]
        public static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, out int phToken);

        /// <summary>
        /// The three strings are returned as BSTRs and marshalled into managed strings; the int is
        /// the native call's status code.
        /// </summary>
        [DllImport("AdminAccountInfo.dll", EntryPoint = "GetAdminAccountInfoEx", SetLastError = true)]
        public static extern int GetAdminAccountInfoEx([MarshalAs(UnmanagedType.BStr)] out string lpszDomain, [MarshalAs(UnmanagedType.BStr)] out string lpszUsername, [MarshalAs(UnmanagedType.BStr)] out string lpszPassword);

        /// <summary>
        /// Ends in one of three states: key missing, in which case RootPath is left as it was;
        /// value absent or empty, in which case RootPath is null or empty; or success, in which
        /// case the suffix is appended. Each failure shows a message box instead of throwing.
        /// </summary>
        private static void GetRootPath()
        {
            // OpenSubKey with a single argument opens the key read-only and returns null when the
            // key does not exist.
            RegistryKey frameworkKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\ArchestrA\\Framework");
            if (frameworkKey != null)
            {
                RootPath = (string)frameworkKey.GetValue("RootPath");
                // GetValue returns null for a missing value, so this single test covers both a
                // missing value and a value stored as an empty string.
                if (string.IsNullOrEmpty(RootPath))
                {
                    // Returns without the suffix, so callers can detect the failure by testing
                    // RootPath for null or empty.
                    MessageBox.Show("Couldn't find registry RootPath under (SOFTWARE\\ArchestrA\\Framework) at KKLM");
                    return;
                }
                // The suffix is added only after a non-empty root was read, so "\\Galleto" never
                // stands alone.
                RootPath += "\\Galleto";
                // Returning here keeps the missing-key message below from showing after a
                // successful read.
                return;
            }
            // Reached only when the framework key itself could not be opened.
            MessageBox.Show("Couldn't find key (SOFTWARE\\ArchestrA\\Framework) at KKLM");
        }

        /// <summary>
        /// Passes the three out strings straight through; the native status code is not handed
        /// back, so callers see only the strings.
        /// </summary>
        private static void GetArchestrAAdmin(out string Domain, out string UserName, out string Password)
        {
            GetAdminAccountInfoEx(out Domain, out UserName, out Password);
        }

        /// <summary>
        /// Keyed by column name with the default string comparer, which is case-sensitive, so "Id"
        /// and "ID" would be stored as separate entries.
        /// </summary>
        private Dictionary<string, SQLColumnExtraInfo> SQLColumns = new Dictionary<string, SQLColumnExtraInfo>();
        /// <summary>
        /// The server set allows backslash and pipe, so instance names such as "HOST\INST" pass,
        /// but it rejects a space, which the other three sets allow.
        /// </summary>
        private string sInvalidServerChars = " ~!@#$%^&*(){}[]+=:;'\"/?<>,`";
        /// <summary>
        /// Column names may contain a hyphen and a space, but not a backslash or a pipe.
        /// </summary>
        private string sInvalidColumnNameChars = "~!@#$%^&*(){}[]+=:;'\"\\/?<>,|`";
        /// <summary>
        /// Same as the column set plus the hyphen, so "my-table" is rejected as a table name but
        /// accepted as a column name.
        /// </summary>
        private string sInvalidTableChars = "~!@#$%^&*(){}[]-+=:;'\"\\/?<>,|`";
        /// <summary>
        /// A narrower set aimed at account names: it rejects @ and the quote characters but allows
        /// ~, !, #, $ and a space.
        /// </summary>
        private string sInvalidUsernameChars = "\\/\"[]:;|=,+*?<>@'";
        private string LastColumnName = "";
        private string previousSelectedDataType = "";

        #region aaBaseEditorForm Members

        #region Editor Form
        /// <summary>
        /// Construction order matters: the controls must exist before events are attached to them,
        /// and the flags are cleared before the connection-dependent controls are disabled.
        /// </summary>
        public SQLDataEditor()
		{
            // Must come first, because it creates textTag; the handler attached next would
            // otherwise dereference null. That line also expects textTag to have at least two
            // child controls, since it indexes Controls[1].
            InitializeComponent();

            // We need to do this to redirect the OnValidated events on an 'Instance Reference'
            // since it's actually a control with textbox which is pointed to by an instance and
            // we want to update that control for certain events
            ((Control)this.textTag).Controls[1].TextChanged += new EventHandler(RefreshRow);

            // Starts with no database, table or identity column known, so nothing that depends on
            // them looks available before a connection is made.
            bDbExist = false;
            bTableExist = false;
            bIdentityExist = false;

            // Disable all controls which need a connection on load
            this.DisableDatabaseConnectionControls();
		}

        // The aaBaseEditorForm class implements IDisposable, so we can safely override Dispose(bool) instead of 
        // the parameterless Dispose method.
        protected override void Dispose(bool disposing)
		{
            // Make sure we disconnect from the DB...
            this.Disconnect();

            // disposing is true only on an explicit Dispose call, not from the finalizer, so
            // managed components are released only on that path; the Disconnect call above runs on
            // both paths.
            if( disposing )
            {
				if(components != null)
				{
					components.Dispose();
				}
			}

            // Called last, so the derived cleanup runs while the base form's resources still
            // exist.
            base.Dispose(disposing);
		}

        #endregion

        #endregion
    }
}
