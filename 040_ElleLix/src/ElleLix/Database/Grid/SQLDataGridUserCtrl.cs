/*
 * Runs SQL queries on background workers and shows the results in an editable grid with a
 * collapsible status panel. Hosts drive it through trigger properties such as cmdRetrieve,
 * cmdWrite, cmdRefresh and cmdTestConnection, or through its buttons. A command starts only while
 * the shared cmdPending flag is clear and no init is in progress, and the matching completion
 * handler always clears that flag again. Completion handlers run on the UI thread, set SQLStatus,
 * StatusIsError and StatusError, and rebind the returned DataSet through bindingSource1. A timer
 * can repeat the last query, but only after the control has painted since the previous tick.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using ElleLix;
using ElleLix.Diagnostics;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;
using System.Security.Principal;

namespace ElleLix.Database.Grid
{
    public partial class SQLDataGridUserCtrl : System.Windows.Forms.UserControl, System.ComponentModel.ISupportInitialize
    {
        #region Private Data Members
        /// <summary>
        /// Connection object that all three workers run against. The constructor creates it, most
        /// configuration properties forward to it, and those properties fall back to empty or zero
        /// values once disposal has nulled it.
        /// </summary>
        private IDataConnection dbconnect;
        /// <summary>
        /// Backing text for SQLStatus, shown in the ErrorStatus label. Every command empties it
        /// when it starts, and the completion handlers fill it in.
        /// </summary>
        private string m_SQLStatus = String.Empty;
        /// <summary>
        /// Starts true, so a new control rejects add, update and delete until ReadOnly is set to
        /// false. The grid click handlers also read it to choose the CellClickAction.
        /// </summary>
        private bool m_readonly = true;
        /// <summary>
        /// These delegate types match the worker completion signature so that the
        /// RunWorkerCompleted handlers can pass their arguments through BeginInvoke and run the
        /// real completion code on the grid's UI thread.
        /// </summary>
        private delegate void BackgroundWorker1CompleteHandler(Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e);
        private delegate void BackgroundWorker2CompleteHandler(Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e);
        private delegate void BackgroundWorkerCmdWriteCompleteHandler(Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e);
        /// <summary>
        /// Worker for retrieve and refresh. It receives the final query text as its argument and
        /// returns a BackGroundWorkerCompleteResult.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Worker for the connection test. It is started with an empty string argument.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        /// <summary>
        /// Worker for writing edits. Its argument is the DataSet returned by GetChanges, so it
        /// holds only the changed rows.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerCmdWrite;
        /// <summary>
        /// Values returned by the public command getters. Each setter stores whether the command
        /// actually started, and the cmdPending setter clears all four together, so a host polling
        /// cmdRetrieve sees true until the retrieval completes.
        /// </summary>
        private bool m_cmdRetrievePending = false;
        private bool m_cmdWritePending = false;
        private bool m_cmdTestConnectionPending = false;
        private bool m_cmdRefreshPending = false;
        /// <summary>
        /// True between BeginInit and EndInit. Retrieve, write, refresh and test all refuse to
        /// start while it is set, and RowsChanged reports false.
        /// </summary>
        private bool m_init = false;
        /// <summary>
        /// Backing field for cmdPending. It is the single lock shared by all three workers, so at
        /// most one command runs at a time.
        /// </summary>
        private bool m_cmdPending = false;
        /// <summary>
        /// Query text the next retrieve will use. SQLQuery sets it, and so does every edit or
        /// selection in the combo box; it stays untouched until a retrieve reads it.
        /// </summary>
        private string m_SQLQueryPending = String.Empty;
        /// <summary>
        /// Query text the connection reports back after the last retrieval completed. Refresh and
        /// auto-refresh re-run this text as is, and CmdClear empties it.
        /// </summary>
        private string m_SQLQueryCurrent = String.Empty;
        /// <summary>
        /// Value of m_SQLQueryCurrent after the previous retrieval. When the new value differs, the
        /// completion handler clears the grid before binding, so a changed query starts from a
        /// fresh BindingSource.
        /// </summary>
        private string m_SQLQueryPrevious = String.Empty;
        /// <summary>
        /// When true, the pending text goes to the worker unchanged. When false,
        /// CmdRetrieveInternal rewrites it to add a TOP clause based on RowLimit.
        /// </summary>
        private bool m_bSQLQueryPassThrough = false;
        /// <summary>
        /// Numeric status set by the completion handlers: 0 for success or cancel, 100 when the
        /// worker threw, 200 when an error message came back, and 1000 when the completion handler
        /// itself threw.
        /// </summary>
        long m_statusError = 0;
        /// <summary>
        /// When set, a non-success status updates the label without opening the status panel. A
        /// panel that is already open stays open.
        /// </summary>
        private bool m_errorPanelDisable = false;
        private bool m_ComboBoxPanelHide = false;
        private bool m_buttonPanelHide = false;
        private bool m_writeButtonHide = false;
        private bool m_autoRefresh = false;
        /// <summary>
        /// Counts paints since the last timer tick. OnPaint and the grid's Paint handler increment
        /// it atomically. It starts at 1, and the query, pass-through and row limit setters reset
        /// it to 1, so the next tick refreshes even without a paint.
        /// </summary>
        private int m_paintSinceLastQuery = 1;
        /// <summary>
        /// Seconds between auto-refreshes. AutoRefreshDuration ignores values below 5, and the
        /// timer interval is this value times 1000.
        /// </summary>
        private int m_autoRefreshDuration = 60;
        /// <summary>
        /// Name, size and style are combined by SetFont into a single Font for panel1. The name
        /// stays empty until the constructor assigns a default.
        /// </summary>
        private string m_fontName = String.Empty;
        private float m_fontSize = 9.0f;
        private FontStyle m_fontBold = FontStyle.Regular;
        private bool m_columnAggregateEnable = true;
        private bool m_hideFeatureButtons = false;
        /// <summary>
        /// Sits between the grid and the result DataSet. The completion handler can swap its
        /// DataSource without touching the grid. CmdClearInternal disposes it and sets it to null,
        /// and the next successful retrieval creates a new one.
        /// </summary>
        private BindingSource bindingSource1 = null;
        private bool m_bContextMenuEnable = true;
        /// <summary>
        /// Created by the first AutoRefresh = true and added to components, so disposing components
        /// also disposes the timer.
        /// </summary>
        private System.Windows.Forms.Timer m_timer = null;
        /// <summary>
        /// Helper built around this control. The panel-hide properties and the diagnostics commands
        /// delegate to it.
        /// </summary>
        private GridHelper ghelper;
        /// <summary>
        /// Set only by the host and independent of Control.Visible. Timer ticks do nothing while it
        /// is false, and the paint counter is left as it is.
        /// </summary>
        private bool m_isVisible = true;
        private bool m_statusIsError = false;
        /// <summary>
        /// Scroll position saved by a refresh and restored once the new data is bound. It is reset
        /// to 0 after it has been restored and whenever the grid is cleared.
        /// </summary>
        private int m_gridRowScrollPosition = 0;
        private bool m_bErrorPanelShow = false;
        /// <summary>
        /// Makes Dispose idempotent, so connections and workers are torn down only on the first
        /// call.
        /// </summary>
        private bool m_disposed = false;
        private bool m_allowColumnFiltering = false;
        private string m_instanceName = "";
        #endregion

        #region Construction and Destruction
        /// <summary>
        /// Steps run in a fixed order: the culture is set before InitializeComponent, the grid
        /// strings are customized, the connection is created before the workers whose DoWork
        /// handlers bind to its methods, and only then is the BindingSource attached to the grid.
        /// </summary>
        public SQLDataGridUserCtrl ()
        {
            // The UI culture drives resource lookup, so copying the regional culture into it makes
            // the ApplyResources calls in InitializeComponent and the customized grid strings use
            // the matching language.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            InitializeComponent();
            
            // Sets the identity name that this control's entries are logged under.
            ElleLix.Diagnostics.Logger.LogSetIdentityName("SQL Data Grid User Control");

            // ===============================================
            // Dynamically load ultragrid strings from resource
            // ===============================================
            LoadWinGrid_Str ( ) ;

            // Has to exist before the workers are wired, because their DoWork delegates bind to
            // this instance's methods. Assigning a different object to dbconnect later would leave
            // the workers calling the old one.
            dbconnect = new DCMDataConnection();
            // The helper receives this control so that it can hide or show the panels on the
            // control's behalf.
            ghelper = new GridHelper(this);

            // Catalog and server start empty and stay empty until ConfiguredDatabase and
            // ConfiguredServer are set.
            dbconnect.Catalog = String.Empty;
            dbconnect.Server = String.Empty;

            // Retrieve Dataset Background Worker Process
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            // The string passed to RunWorkerAsync arrives in getDatasetAsync as the DoWork
            // argument. The completion handler reads the result as a
            // BackGroundWorkerCompleteResult.
            backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(dbconnect.getDatasetAsync);
            backgroundWorker1.RunWorkerCompleted += 
                new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // Lets cmdCancel and disposal call CancelAsync. A BackgroundWorker only stops early if
            // its DoWork handler checks CancellationPending; otherwise the completion simply
            // reports Cancelled.
            backgroundWorker1.WorkerSupportsCancellation = true;

            // Test Connection Background Worker Process
            backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            // The connection test receives an empty string. Its completion handler treats any
            // non-null Result as error text.
            backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(dbconnect.testConnection);
            backgroundWorker2.RunWorkerCompleted += 
                new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
            backgroundWorker2.WorkerSupportsCancellation = true;

            // Write Dataset Background Worker Process
            backgroundWorkerCmdWrite = new System.ComponentModel.BackgroundWorker();
            // Receives the changes-only DataSet. Its completion handler, like the test's, treats a
            // non-null Result as error text.
            backgroundWorkerCmdWrite.DoWork += new System.ComponentModel.DoWorkEventHandler(dbconnect.writeDatasetAsync);
            backgroundWorkerCmdWrite.RunWorkerCompleted += 
                new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerCmdWrite_RunWorkerCompleted);
            backgroundWorkerCmdWrite.WorkerSupportsCancellation = true;

            // The grid is bound to the BindingSource rather than to a DataSet, so later retrievals
            // only have to replace bindingSource1.DataSource.
            bindingSource1 = new BindingSource();
            ultraGrid1.DataSource = bindingSource1;

            // ===============================================
            // UltraGrid defaults
            // ===============================================
            this.ColumnGroupingEnable = false;

            // Allows a transparent BackColor to be assigned to this user control.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // UI grid column aggregate control
            splitContainer1.Panel2Collapsed = true;

            // Only the stored name changes here. SetFont is not called, so panel1 keeps its
            // designer font until FontName, FontSize or FontBold is set.
            m_fontName = "Arial";
        }
        #endregion

        /// <summary>
        /// Together with EndInit, brackets bulk property assignment by a host. The grid is disabled
        /// and every command is refused meanwhile.
        /// </summary>
        public void BeginInit()
        {
            this.ultraGrid1.Enabled = false;
            m_init = true;
        }

        /// <summary>
        /// Re-enables the grid and lifts the command block. Commands triggered during init were
        /// refused rather than queued, so nothing starts here.
        /// </summary>
        public void EndInit()
        {
            this.ultraGrid1.Enabled = true;
            m_init = false;
            Logger.LogStartStop("SQLDataGridUserCtrl: Initialization complete.");
        }

        /// <summary>
        /// Runs when the grid builds its layout for newly bound data. Columns whose type name is
        /// System.DateTime, in every band, get the DateTime column style so they edit as dates.
        /// </summary>
        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            foreach (UltraGridBand band in e.Layout.Bands)
            {
                foreach (UltraGridColumn col in band.Columns)
                {
                    if ((col.DataType.ToString() == "System.DateTime"))
                    {
                        col.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DateTime;
                    }
                }
            }//end outer foreach
        }

        /// <summary>
        /// Double-clicking the status text closes the panel through ErrorPanelShow, which also
        /// unchecks the context menu item.
        /// </summary>
        private void ErrorStatus_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ErrorPanelShow = false;
        }

        // ===============================================
        // UI control to perform a data query
        // ===============================================
        private void btnRetrieve_Click(object sender, EventArgs e)
        {
            // The button ignores whether the command started, and unlike the cmdRetrieve setter it
            // leaves m_cmdRetrievePending untouched.
            CmdRetrieveInternal (true);
        }

        // ===============================================
        // UI control to update the database with any changes in the data grid
        // ===============================================
        private void btnWrite_Click(object sender, EventArgs e)
        {
            // The write starts only if the bound DataSet has changes without errors; otherwise the
            // write button state is recomputed.
            CmdWriteInternal (true);
        }

        // ===============================================
        // UI control to test the database connectivity
        // ===============================================
        private void btnTest_Click(object sender, EventArgs e)
        {
            // Starts the test worker unless another command is pending or init is in progress.
            CmdTestConnectionInternal(true);
        }
        #region Query
        // ===============================================
        // UI control to select SQL source for query
        // If the combo box does not have the focus, assume its an access to check opened state
        // ===============================================
        private void comboBox1_MouseClick(object sender, MouseEventArgs e)
        {
            // A click that arrives while the combo box is neither focused nor dropped down moves
            // focus to the user control itself.
            if (!comboBox1.Focused && !comboBox1.DroppedDown)
            {
                this.Focus();
            }
        }

        /// <summary>
        /// Typing copies the whole combo text into the pending query, so the next retrieve runs
        /// exactly what is shown in the box.
        /// </summary>
        private void comboBox1_TextUpdate(object sender, EventArgs e)
        {
            // We allow the user to entirely create the query string (text + list)
            m_SQLQueryPending = comboBox1.Text;
        }

        // ===============================================
        // UI control for combobox listindex change
        // ===============================================
        private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // We allow the user to entirely create the query string (text + list)
            m_SQLQueryPending = comboBox1.Text;
        }

        // ===============================================
        // UI control to toggle column grouping
        // ===============================================
        private void btnGroupBy_Click(object sender, EventArgs e)
        {
            // Switches the grid between OutlookGroupBy, which shows the group-by box, and the
            // plain Horizontal view.
            ColumnGroupingEnable = !ColumnGroupingEnable;
        }

        // ===============================================
        // UI control to toggle column aggregates
        // ===============================================
        private void btnAggregate_Click(object sender, EventArgs e)
        {
            // Flips row summaries on or off. Turning them off also clears every band's existing
            // summaries.
            ColumnAggregateEnable = !ColumnAggregateEnable;
        }

        // ===============================================
        // UI control to cancel the pending command
        // ===============================================
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Has an effect only while a command is pending; see the cmdCancel setter.
            cmdCancel = true;
        }

        [Description("The Table, View, or SQL Query to use for the data request."),
        Category("SQL")]
        public string SQLQuery
        {
            // Only stores the text; nothing runs until a retrieve is triggered. Resetting the
            // paint counter to 1 lets the next auto-refresh tick fire even if the control has not
            // painted.
            set
            {
                m_SQLQueryPending = value;
                this.m_paintSinceLastQuery = 1;
                Logger.LogTrace(String.Format("SQLQuery= {0}", value));
            }
            get
            {
                // Returns the pending text, not the query that last ran; that one is
                // SQLQueryCurrent.
                return m_SQLQueryPending;
            }
        }

        // ===============================================
        // Property for the query, derived from user query property
        // ===============================================
        [Description("The current SQL Query, derived from user entry of the SQLQuery property."),
        Category("SQL")]
        public string SQLQueryCurrent
        {
            // Assignments are ignored, so the value can only change through a retrieval completing
            // or CmdClear.
            set
            {
                //Do Nothing
            }
            get
            {
                // Set from the connection's SQLQuery after each retrieval, including failed ones.
                // After a table name was expanded, it holds the expanded SELECT.
                return m_SQLQueryCurrent;
            }
        }

        [Description("The value SQLQuery is to be passed directly to the database when true."),
        Category("SQL")]
        public bool SQLQueryPassThrough
        {
            set
            {
                // Resetting the paint counter works as in the SQLQuery setter. The flag is read
                // when the next retrieve starts.
                m_bSQLQueryPassThrough = value;
                m_paintSinceLastQuery = 1;
                Logger.LogTrace(String.Format("SQLQueryPassThrough= {0}", value.ToString()));
            }
            get
            {
                return m_bSQLQueryPassThrough;
            }
        }
        #endregion Query

        // ===============================================
        // The status error string
        // ===============================================
        string SQLStatus 
        {
            // Updates the label first. A non-empty status that differs from the success resource
            // opens the status panel unless ErrorPanelDisable is set. An empty status, which is
            // set when a command starts, leaves the panel as it is. Failures while updating the
            // label or panel are logged as a warning.
            set
            {
                m_SQLStatus = value;

                try 
                {
                    ErrorStatus.Text = m_SQLStatus;
                    // For example, a connection error message opens the panel, the success text
                    // does not, and ErrorPanelDisable = true keeps the panel closed for both.
                    if ((!String.IsNullOrEmpty(m_SQLStatus)) && (m_SQLStatus != Resource1.Success) && (!ErrorPanelDisable))
                    {
                        ErrorPanelShow = true;
                    }
                    if (!String.IsNullOrEmpty(m_SQLStatus))
                    {
                        // Only non-empty statuses are logged, so the clearing done at the start of
                        // every command is not.
                        Logger.LogTrace("SQLStatus: " + m_SQLStatus);
                    }
                }
                catch
                {
                    Logger.LogWarning("SQLDataGridUserCtrl: Failed to show the status panel.");
                }
            }
            get 
            {
                // Returns the last value assigned, which may be empty while a command runs.
                return m_SQLStatus;
            }
 
        }

        #region Properties
        /// <summary>
        /// Forwards to the connection's catalog. The assignment is logged even when the connection
        /// is gone and the value is discarded.
        /// </summary>
        public string ConfiguredDatabase
        {
            set
            {
                if (dbconnect != null)
                {
                    // Stored on the connection only. A retrieval already in progress is not
                    // affected by the change.
                    dbconnect.Catalog = value;
                }
                Logger.LogTrace("Set ConfiguredDatabase: " + value);
            }
            get
            {
                if (dbconnect != null)
                {
                    // Reads the value back from the connection instead of keeping a separate copy
                    // in this control.
                    return dbconnect.Catalog;
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// Forwards to the connection's Server. Unlike ConfiguredDatabase, it logs only when the
        /// connection exists.
        /// </summary>
        public string ConfiguredServer
        {
            set
            {
                if (dbconnect != null)
                {
                    // Logs the value as read back from the connection after it has been assigned.
                    dbconnect.Server = value;
                    Logger.LogTrace("Set ConfiguredServer: " + dbconnect.Server);
                }
            }
            get
            {
                if (dbconnect != null)
                {
                    return dbconnect.Server;
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        // ===============================================
        // The ImpersonatePassword is the configuration property value used as an impersonation password value
        // ===============================================
        [Description("The password to use with SQL Authentication, or the password to use for impersonation with Windows Authentication."),
        Category("SQL")]
        [PasswordPropertyText]
        public string ConfiguredPassword
        {
            // Passes the value to the connection as its impersonation password. Per the
            // description, this covers SQL authentication too.
            set
            {
                if (dbconnect != null)
                {
                    dbconnect.ImpersonatePassword = value;
                }
            }
            get 
            {
                // Any live connection yields a fixed mask, so the stored password can never be
                // read back through this property. The value is empty only after disposal.
                if (dbconnect != null)
                {
                    return "********";
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        // ===============================================
        // The User Name is the configuration property value used as an impersonation user name value
        // ===============================================
        [Description("The use name to use with SQL Authentication, or the user name to use for impersonation with Windows Authentication."),
        Category("SQL")]
        public string ConfiguredUser
        {
            // Forwards the impersonation user name to the connection. Assignments made after
            // disposal are discarded.
            set
            {
                if (dbconnect != null)
                {
                    dbconnect.ImpersonateUserName = value;
                }
            }
            get
            {
                if (dbconnect != null)
                {
                    // The user name, unlike the password, is returned as stored.
                    return dbconnect.ImpersonateUserName;
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        // ===============================================
        // The domain is the configuration property value used as an impersonation domain
        // ===============================================
        [Description("The user domain to use for impersonation with Windows Authentication."),
        Category("SQL")]
        public string ConfiguredDomain
        {
            // Forwards the impersonation domain to the connection. The value is read back
            // unchanged.
            set
            {
                if (dbconnect != null)
                {
                    dbconnect.ImpersonateDomainName = value;
                }
            }
            get
            {
                if (dbconnect != null)
                {
                    return dbconnect.ImpersonateDomainName;
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        [Description("The connection timeout in seconds to use when connecting to the database."),
        Category("SQL")]
        public int ConnectionTimeout
        {
            // Seconds, according to the attribute. The value is forwarded without any range check,
            // and the getter reports 0 after disposal.
            set
            {
                if (dbconnect != null)
                {
                    dbconnect.ConnectionTimeout = value;
                }
            }
            get 
            {
                if (dbconnect != null)
                {
                    return dbconnect.ConnectionTimeout;
                }
                else
                {
                    return 0;
                }
            }
        }

        // ===============================================
        // The command timeout is used when executing a sql command.
        // ===============================================
        [Description("The command timeout timeout in seconds to use when executing sql command."),
        Category("SQL")]
        public int CommandTimeout
        {
            // Forwarded without any range check. How 0 or negative values behave is up to the
            // connection object.
            set 
            {
                if (dbconnect != null)
                {
                    dbconnect.CommandTimeout = value;
                }
            }
            get
            {
                if (dbconnect != null)
                {
                    return dbconnect.CommandTimeout;
                }
                else
                {
                    return 0;
                }
            }
        }

        [Description("The maximum number of connections allowed for the current connection string."),
        Category("SQL")]
        public int MaxConnections
        {
            // Forwarded without validation. The getter reports 0 when no connection exists.
            set
            {
                if (dbconnect != null)
                {
                    dbconnect.MaxConnections = value;
                }
            }
            get
            {
                if (dbconnect != null)
                {
                    return dbconnect.MaxConnections;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Forwarded as text. The accepted values are interpreted by the connection, not by this
        /// control.
        /// </summary>
        public string Authentication
        {
            set 
            {
                if (dbconnect != null)
                {
                    dbconnect.Authentication = value;
                }
            }
            get 
            {
                if (dbconnect != null)
                {
                    return dbconnect.Authentication;
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        // ===============================================
        // Row Limit to the returned query
        // ===============================================
        public int RowLimit
        {
            // Stored as the connection's MaxRowCount. CmdRetrieveInternal also writes it into the
            // TOP clause of non-pass-through queries, and the paint counter reset lets the next
            // tick refresh.
            set 
            {
                if (dbconnect != null)
                {
                    dbconnect.MaxRowCount = value;
                    this.m_paintSinceLastQuery = 1;
                }
            }
            get 
            {
                if (dbconnect != null)
                {
                    return dbconnect.MaxRowCount;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Uses 1-based numbering, where 0 means no row. The setter clears the selection for any
        /// out-of-range value, and failures are logged rather than thrown.
        /// </summary>
        public int SelectedRowNumber
        {
            set
            {
                int row = value;
                try
                {
					// With 10 rows, a value of 3 activates Rows[2], while 0 or 11 clears the
					// selected rows and the active row.
					if (row > 0 && row <= this.ultraGrid1.Rows.Count)
					{
						this.ultraGrid1.ActiveRow = this.ultraGrid1.Rows[row-1];
					}
					else
					{
                        this.ultraGrid1.Selected.Rows.Clear();
						this.ultraGrid1.ActiveRow = null;
					}
                }
                catch 
                {
                    Logger.LogInfo("SQLDataGridUserCtrl: Could not set the requested row selection in the grid.");
                }
            }
            get
            {
                int rownum = 0;
                try
                {
                    // ListIndex is 0-based, so the first row reports 1. With no active row, the
                    // result stays 0.
                    if (this.ultraGrid1.ActiveRow != null)
                    {
                        rownum = this.ultraGrid1.ActiveRow.ListIndex;
                        rownum++;
                    }
                }
                catch 
                {
                    Logger.LogInfo("SQLDataGridUserCtrl: No row selected in the grid.");
                }
                return rownum;
            }
        }

        /// <summary>
        /// Looks up the selected row number in the first table of the bound DataSet. It returns
        /// null when nothing is bound, no row is active, the number is beyond the table, or the
        /// lookup throws.
        /// </summary>
        public DataRow SelectedRowData
        {
            get 
            {
                DataRow row = null;
                int rownum = 0;

                try
                {
                    rownum = this.SelectedRowNumber;

                    DataSet dataset = null;
                    if (this.bindingSource1 != null)
                    {
                        dataset = this.bindingSource1.DataSource as DataSet;
                        // With 5 rows in Tables[0], row numbers 1 to 5 map to indexes 0 to 4; 0 or
                        // 6 return null.
                        if ((dataset != null) && (rownum > 0) && (rownum <= dataset.Tables[0].Rows.Count))
                        {
                            row = dataset.Tables[0].Rows[rownum - 1];
                        }
                    }
                }
                catch
                {
                    Logger.LogInfo("SQLDataGridUserCtrl: No selected row set available in the grid.");
                }

                return row;
            }
        }

        /// <summary>
        /// Assigning true asks for a recompute: the button is disabled in read-only mode, enabled
        /// exactly when the bound DataSet has changes, and left as it is when no DataSet is bound.
        /// Assigning false always disables it.
        /// </summary>
        private bool WriteButtonStatus
        {
            set
            {
                if (value)
                {
                    // Disable the write button when in a read only mode
                    if (this.ReadOnly)
                    {
                        this.btnWrite.Enabled = false;
                        return;
                    }
                    // When nothing is bound, neither return is reached, so the button keeps
                    // whatever state it had.
                    DataSet dataset = null;
                    if (this.bindingSource1 != null)
                    {
                        dataset = this.bindingSource1.DataSource as DataSet;
                        if (dataset != null)
                        {
                            this.btnWrite.Enabled = dataset.HasChanges();
                            return;
                        }
                    }
                }
                else
                {
                    this.btnWrite.Enabled = false;
                }
            }
            get
            {
                // Reports the button's current Enabled state, which cell edits and deletions may
                // also have set directly.
                return this.btnWrite.Enabled;
            }
        }

        public bool ReadOnly
        {
            set
            {
                // Store the flag before calling WriteButtonStatus, because its read-only branch
                // checks this property.
                m_readonly = value;
                // Passing the flag means both values disable the button here: true reaches the
                // read-only branch of WriteButtonStatus, and false takes its else branch. Cell
                // edits and deletions enable it again later.
                this.WriteButtonStatus = m_readonly;
                if (m_readonly)
                {
                    // Read-only turns off all three grid edit permissions, matching the designer
                    // defaults.
                    this.ultraGrid1.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
                    this.ultraGrid1.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
                    this.ultraGrid1.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
                }
                else
                {
                    // Allow edit control when appropriate
                    this.ultraGrid1.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.True;
                    this.ultraGrid1.DisplayLayout.Override.AllowDelete = DefaultableBoolean.True;
                    // FixedAddRowOnTop shows an add row pinned above the data rows while editing
                    // is allowed.
                    this.ultraGrid1.DisplayLayout.Override.AllowAddNew = AllowAddNew.FixedAddRowOnTop;
                }
                Logger.LogTrace("Set ReadOnly: " + value);
            }
            get
            {
                return m_readonly;
            }
        }

        // RowCount
        public int RowCount
        {
            get
            {
                // Counts the grid's top-level Rows collection, which is empty when nothing is
                // bound.
                return this.ultraGrid1.Rows.Count;
            }
        }

        // Status
        public bool StatusIsError
        {
            get
            {
                // Set by the completion handlers: true for failures, false for success and cancel.
                return m_statusIsError;
            }
            set
            {
                // Hosts may assign it, but the next completed command overwrites it.
                m_statusIsError = value;
            }
        }

        // cmdStatus
        public string StatusDesc
        {
            get
            {
                // The same text that is shown in the status label.
                return this.SQLStatus;
            }
        }

        public long StatusError
        {
            get
            {
                // See m_statusError for the codes the completion handlers use.
                return m_statusError;
            }
            set
            {
                try
                {
                    // Stores the code without validation. Hosts may assign any value, which the
                    // next completion overwrites.
                    m_statusError = value;
                }
                catch
                {
                    Logger.LogWarning("SQLDataGridUserCtrl: There was a problem with the status string.");
                }
            }
        }

        public bool ErrorPanelDisable
        {
            get
            {
                // Read only by the SQLStatus setter when it decides whether to open the panel.
                return m_errorPanelDisable;
            }
            set
            {
                try
                {
                    // Changing the flag does not close a panel that is already open;
                    // ErrorPanelShow controls that.
                    m_errorPanelDisable = value;
                }
                catch
                {
                    Logger.LogWarning("SQLDataGridUserCtrl: The ErrorPanel could not be disabled.");
                }
            }
        }

        public bool ComboBoxPanelHide
        {
            get
            {
                // Returns the stored flag, not the panel's actual visibility.
                return m_ComboBoxPanelHide;
            }
            set
            {
                try
                {
                    // Both hide flags are passed together, so the helper always receives the
                    // combined state of the combo and button panels.
                    m_ComboBoxPanelHide = value;
                    this.ghelper.panelHide(m_ComboBoxPanelHide, m_buttonPanelHide);
                }
                catch
                {
                    Logger.LogInfo("SQLDataGridUserCtrl: The ComboBox could not be hidden.");
                }
            }
        }

        public string[] ComboBoxList
        {
            get
            {
                // Builds a snapshot array from the combo items' ToString values.
                string[] list;

                int i = 0;
                list = new string[this.comboBox1.Items.Count];
                foreach (object s in this.comboBox1.Items)
                {
                    // The bound check keeps writes inside the array, which was sized from the item
                    // count at the start.
                    if (i < list.Length)
                    {
                        list[i++] = s.ToString();
                    }
                }

                return list;
            }
            set
            {
                try
                {
                    // Replaces all items. Empty strings are skipped, so ["A", "", "B"] leaves two
                    // items.
                    this.comboBox1.Items.Clear();
                    foreach (string s in value)
                    {
                        if (!String.IsNullOrEmpty(s.ToString()))
                        {
                            // Adds each non-empty entry as it stands, after any trimming done by
                            // the caller.
                            this.comboBox1.Items.Add(s);
                        }
                    }
                }
                catch
                {
                    Logger.LogInfo("SQLDataGridUserCtrl: The ComboBox list items could not be added.");
                }
            }
        }

        public bool ComboBoxListReadOnly
        {
            get
            {
                // DropDownList limits the box to its items and blocks typing, so only
                // SelectedIndexChanged updates the pending query.
                if (this.comboBox1.DropDownStyle == ComboBoxStyle.DropDownList)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value)
                {
                    // true restricts the box to list items; false allows free text again.
                    this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
                }
                else
                {
                    this.comboBox1.DropDownStyle = ComboBoxStyle.DropDown;
                }
            }
        }

        public string ComboBoxListString
        {
            get
            {
                // Joins the items with a semicolon after every entry, so ["Orders", "Customers"]
                // becomes "Orders;Customers;".
                string[] list = this.ComboBoxList;
                StringBuilder buffer = new StringBuilder();
                foreach (string entry in list)
                {
                    buffer.Append(entry);
                    buffer.Append(";");
                }
                return buffer.ToString();
            }
            set
            {
                try
                {
                    string strInput = value;

                    // Semicolons and tabs both separate entries. Only leading spaces, tabs and
                    // carriage returns are trimmed. For example, "Orders; Customers;" splits into
                    // "Orders", " Customers" and "", becomes "Orders", "Customers" and "", and
                    // ComboBoxList drops the empty entry.
                    char[] delimiters = new char[] { ';', '\t' };
                    string[] entries = strInput.Split(delimiters);
                    char[] trimChars = new char[] { ' ', '\t', '\r' };
                    for (int i=0; i<entries.Length; i++)
                    {
                        entries[i] = entries[i].TrimStart(trimChars);
                    }

                    // Assigning through ComboBoxList reuses its clearing and its empty-entry
                    // filter.
                    this.ComboBoxList = entries;
                }
                catch
                {
                    // A failure is logged, and whatever the list held at that point stays in
                    // place.
                    Logger.LogInfo("SQLDataGridUserCtrl: The ComboBox list string could not be added.");
                }
            }
        }

        public bool ButtonPanelHide
        {
            get
            {
                // Returns the stored flag, not the panel's actual visibility.
                return m_buttonPanelHide;
            }
            set
            {
                try
                {
                    m_buttonPanelHide = value;
                    // Passes the combo-panel flag along as well, so that hiding the buttons keeps
                    // the combo panel's current setting.
                    ghelper.panelHide(m_ComboBoxPanelHide, m_buttonPanelHide);
                }
                catch
                {
                    Logger.LogInfo("SQLDataGridUserCtrl: The button panel could not be hidden.");
                }
            }
        }

        public bool WriteButtonHide
        {
            get
            {
                // Returns the stored flag only; the button's Enabled state is tracked separately.
                return m_writeButtonHide;
            }
            set
            {
                try
                {
                    m_writeButtonHide = value;
                    // Changes visibility only. Commands still compute the button's Enabled state
                    // while it is hidden.
                    this.btnWrite.Visible = !m_writeButtonHide;
                }
                catch
                {
                    Logger.LogInfo("SQLDataGridUserCtrl: The write button could not be hidden.");
                }
            }
        }

        public bool AutoRefresh
        {
            set
            {
                try
                {
                    // The flag is stored first, so that code called from here sees the new value.
                    m_autoRefresh = value;
                    if (m_autoRefresh)
                    {
                        // The timer is created on first use and registered in components, so
                        // disposing the control also disposes it.
                        if (m_timer == null)
                        {
                            m_timer = new System.Windows.Forms.Timer();
                            components.Add(m_timer,"Timer1");
                            m_timer.Tick += new EventHandler(this.timerTick);
                        }
                        // With the default of 60 seconds, the interval is 60000 ms. Start on an
                        // already running timer leaves its interval as it is, so callers restart
                        // it by assigning false and then true.
                        if (AutoRefreshDuration > 0)
                        {
                            m_timer.Interval = AutoRefreshDuration * 1000;
                            m_timer.Start();
                        }
                    }
                    else if (m_timer != null)
                    {
                        // Stopping keeps the timer object, so the next true reuses it with the
                        // current duration.
                        m_timer.Stop();
                    }
                }
                catch
                {
                    // A failure while creating or starting the timer is logged as a warning, and
                    // the flag keeps its new value.
                    Logger.LogWarning("SQLDataGridUserCtrl:  Unable to activate auto refresh");
                }
            }
            get
            {
                return m_autoRefresh;
            }
        }

        public int AutoRefreshDuration
        {
            set
            {
                // Five second minimum, do nothing if less than 5 seconds
                if (value >= 5)
                {
                    // For example, 3 is ignored and the duration stays as it was, while 30 is
                    // stored.
                    m_autoRefreshDuration = value;
                    // Toggling AutoRefresh restarts the running timer, so the new interval applies
                    // at once.
                    if (AutoRefresh)
                    {
                        AutoRefresh = false;
                        AutoRefresh = true;
                    }
                }
            }
            get
            {
                // Reports the stored seconds, which are never below 5 once set through this
                // property.
                return m_autoRefreshDuration;
            }
        }

        public string FontName
        {
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    // Empty or null names are ignored. A name the system cannot resolve fails
                    // inside SetFont, where it is logged.
                    m_fontName = value;
                    this.SetFont();
                    // Logs the name and size run together, without any separator between them.
                    Logger.LogTrace("FontName: " + m_fontName + m_fontSize.ToString());
                }   
            }
            get
            {
                return m_fontName;
            }
        }

        public float FontSize
        {
            set
            {
                // Zero or negative sizes are ignored, so a Font is never built with a size below
                // zero.
                if (value > 0)
                {
                    // The new size takes effect at once, because SetFont rebuilds the font for
                    // panel1.
                    m_fontSize = value;
                    this.SetFont();
                }
            }
            get
            {
                return m_fontSize;
            }
        }

        public bool FontBold
        {
            set
            {
                // Maps the flag to Bold or Regular and rebuilds the font for panel1 straight away.
                if (value == true)
                {
                    m_fontBold = FontStyle.Bold;
                }
                else
                {
                    m_fontBold = FontStyle.Regular;
                }
                this.SetFont();
            }
            get
            {
                // Only the Bold style counts as true.
                return (m_fontBold == FontStyle.Bold) ? true : false;
            }
        }

        public bool SQLQueryPending
        {
            get
            {
                // Returns cmdPending, so it is true while any command runs, including a test or a
                // write.
                return cmdPending;
            }
        }

        public bool ColumnGroupingEnable
        {
            set
            {
                if (value)
                {
                    // OutlookGroupBy shows the group-by box where columns can be dragged;
                    // Horizontal hides it.
                    this.ultraGrid1.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
                }
                else
                {
                    this.ultraGrid1.DisplayLayout.ViewStyleBand = ViewStyleBand.Horizontal;
                }
            }
            get
            {
                // The value is read back from the grid layout rather than stored, so it always
                // matches what the grid shows.
                if (this.ultraGrid1.DisplayLayout.ViewStyleBand == ViewStyleBand.OutlookGroupBy)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool ColumnAggregateEnable
        {
            set
            {
                // Enabling puts summaries at the top of the rows. Disabling clears every band's
                // summaries, so turning them back on starts with none.
                m_columnAggregateEnable = value;
                if (m_columnAggregateEnable)
                {
                    this.ultraGrid1.DisplayLayout.Override.AllowRowSummaries = AllowRowSummaries.True;
                    this.ultraGrid1.DisplayLayout.Override.SummaryDisplayArea = SummaryDisplayAreas.Top;
                }
                else
                {
                    this.ultraGrid1.DisplayLayout.Override.AllowRowSummaries = AllowRowSummaries.False;
                    foreach (UltraGridBand band in this.ultraGrid1.DisplayLayout.Bands)
                    {
                        // Clearing each band's summaries removes the totals the user picked, not
                        // only their display.
                        band.Summaries.Clear();
                    }
                }
            }
            get
            {
                return m_columnAggregateEnable;
            }
        }

        /// <summary>
        /// The setter ignores its value, so the property always reports true.
        /// </summary>
        public bool SupportThemes
        {
            set
            {
                // ** Control has fixed 'true' value **
            }
            get
            {
                // ** Control has fixed 'true' value **
                return true;
            }
        }

        public bool FeatureButtonsHide
        {
            set
            {
                // Hides or shows the aggregate and group-by buttons together. Their features stay
                // reachable through ColumnAggregateEnable and ColumnGroupingEnable.
                m_hideFeatureButtons = value;
                this.btnAggregate.Visible = !m_hideFeatureButtons;
                this.btnGroupBy.Visible = !m_hideFeatureButtons;
            }
            get
            {
                return m_hideFeatureButtons;
            }
        }

        public bool IsVisible
        {
            set
            {
                // Affects only whether timer ticks refresh; it does not change the control's
                // Visible property.
                m_isVisible = value;
            }
            get
            {
                return m_isVisible;
            }
        }

        public bool ColumnFiltering
        {
            set
            {
                // Turning filtering on shows a filter row in the grid. Either value scrolls the
                // grid back to the top through CmdPageFirst.
                m_allowColumnFiltering = value;
                if (value)
                {
                    this.ultraGrid1.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.True;
                    this.ultraGrid1.DisplayLayout.Override.FilterUIType = FilterUIType.FilterRow;
                    this.CmdPageFirst = true;
                }
                else
                {
                    this.ultraGrid1.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.False;
                    this.ultraGrid1.DisplayLayout.Override.FilterUIType = FilterUIType.Default;
                    this.CmdPageFirst = true;
                }
            }
            get
            {
                return m_allowColumnFiltering;
            }
        }

        public string InstanceName
        {
            set 
            {
                // Stored locally even when the connection is gone, so the getter still reports it
                // after disposal.
                m_instanceName = value;
                if (dbconnect != null)
                {
                    dbconnect.InstanceName = m_instanceName;
                }
            }
            get
            {
                return m_instanceName;
            }
        }

        public bool ContextMenuEnable
        {
            set
            {
                // Checked when the context menu opens; false cancels the opening.
                m_bContextMenuEnable = value;
            }
            get
            {
                return m_bContextMenuEnable;
            }
        }

        public bool ErrorPanelShow
        {
            set
            {
                // Keeps the flag, the menu check mark and the collapse state of Panel2 in step.
                // The constructor collapses Panel2 without calling this setter.
                m_bErrorPanelShow = value;
                this.toolStripMenuItemShowStatus.Checked = m_bErrorPanelShow;
                this.splitContainer1.Panel2Collapsed = !m_bErrorPanelShow;
            }
            get
            {
                return m_bErrorPanelShow;
            }
        }

        public bool RowsChanged
        {
            set
            {
                //Do Nothing
            }
            get
            {
                // Reports false during init; otherwise it mirrors the write button's Enabled
                // state, so edits made in read-only mode count as well.
                return !m_init && this.btnWrite.Enabled;
            }
        }
        #endregion properties

        #region invokable commands
        // ===============================================
        // Retrieve command
        // ===============================================
        public bool cmdRetrieve
        {
            // Setting false starts nothing and clears m_cmdRetrievePending, but a retrieval
            // already running continues.
            set
            {
                Logger.LogTrace(String.Format("Set cmdRetrieve = {0}", value));
                // Stores whether the retrieval actually started. cmdPending clears the flag again
                // once the retrieval completes.
                m_cmdRetrievePending = CmdRetrieveInternal(value);
            }
            get
            {
                // Logs only while a retrieval is pending, so polling stays quiet the rest of the
                // time.
                if (m_cmdRetrievePending)
                {
                    Logger.LogTrace(String.Format("Get cmdRetrieve = {0}", m_cmdRetrievePending));
                }
                return m_cmdRetrievePending;
            }
        }

        private bool CmdRetrieveInternal(bool trigger)
        {
            // Logs the trigger value, before any decision is made.
            Logger.LogTrace(String.Format("CmdRetrieveInternal = {0}", trigger));
            bool started = false;
            if (trigger)
            {
                // Restart the auto refresh interval
                if (m_autoRefresh && m_autoRefreshDuration > 0)
                {
                    // A manual retrieve restarts the auto-refresh interval, so the next automatic
                    // refresh is a full period later.
                    AutoRefresh = false;
                    AutoRefresh = true;
                }
                // Uses the pending text and the pass-through flag as they are at the moment of the
                // call.
                started = CmdRetrieveInternal(m_SQLQueryPending, m_bSQLQueryPassThrough);
            }
            return started;
        }

        private bool CmdRetrieveInternal(string sql, bool bPassThrough)
        {
            // Core retrieval. It refuses to start while another command is pending or init is in
            // progress, takes the cmdPending lock, clears the status, and starts backgroundWorker1
            // with either the raw text or a TOP-limited rewrite. It returns true only when the
            // worker was started.
            Logger.LogTrace(String.Format("CmdRetrieveInternal = {0}", sql));
            bool started = false;
            // A refused retrieval is logged as a warning and is not queued.
            if (!cmdPending && !m_init)
            {
                // The lock is taken before the worker starts, so the buttons are disabled even if
                // starting fails.
                cmdPending = true;
                SQLStatus = String.Empty;
                if (bPassThrough)
                {
                    // A worker that is still busy, for example after a cancel that has not
                    // finished, releases the lock again without starting.
                    if (!backgroundWorker1.IsBusy)
                    {
                        started = true;
                        // Pass-through text reaches the worker unchanged, so no TOP clause is
                        // added.
                        backgroundWorker1.RunWorkerAsync(sql);
                        Logger.LogTrace("CmdRetrieveInternal SQLQuery: " + sql);
                    }
                    else
                    {
                        cmdPending = false;
                    }
                }
                else if (!backgroundWorker1.IsBusy)
                {
                    // Leading blanks are trimmed so that the SELECT check below sees the first
                    // keyword.
                    string query = sql.TrimStart(new char[] { ' ', '\t' });
                    if (query.Length != 0)
                    {
                        // A table or view name becomes a row limited select
                        if ((query.Length < 6) || !query.Substring(0, 6).ToUpper().Contains("SELECT"))
                        {
                            // Text that does not start with SELECT, in any letter case, is taken
                            // as a table or view name. With RowLimit 100, "Orders" becomes "Select
                            // TOP 100 * From Orders".
                            query = String.Format("Select TOP {0} * From {1}", RowLimit, query);
                        }
                        else if (!query.ToUpper().Contains(" TOP "))
                        {
                            // After the six letters of SELECT, the limit is inserted: with
                            // RowLimit 100, "select a from t" becomes "select TOP 100 a from t".
                            // Text already containing " TOP " is sent unchanged.
                            int index = query.ToUpper().IndexOf("SELECT") + 6;
                            query = query.Insert(index, String.Format(" TOP {0}", RowLimit));
                        }
                    }
                    // Blank text skips the rewrite and is still passed to the worker, as an empty
                    // string.
                    started = true;
                    backgroundWorker1.RunWorkerAsync(query);
                    Logger.LogTrace("CmdRetrieveInternal SQLQuery: " + query);
                }
                else
                {
                    // The lock is released when the worker is busy, so a later trigger can try
                    // again.
                    cmdPending = false;
                }
            }
            else
            {
                // Refusals are logged as a warning, and the method returns false.
                Logger.LogWarning(Resource1.RetrieveIgnored);
            }
            return started;
        }

        // ===============================================
        // Test connection command
        // ===============================================
        public bool cmdTestConnection
        {
            set
            {
                // The setter stores whether a connection test actually started.
                Logger.LogTrace(String.Format("Set cmdTestConnection = {0}", value));
                m_cmdTestConnectionPending = CmdTestConnectionInternal(value);
            }
            get
            {
                // Logs only while a connection test is pending, so polling stays quiet the rest of
                // the time.
                if (m_cmdTestConnectionPending)
                {
                    Logger.LogTrace(String.Format("Get cmdTestConnection = {0}", m_cmdTestConnectionPending));
                }
                return m_cmdTestConnectionPending;
            }
        }

        private bool CmdTestConnectionInternal(bool trigger)
        {
            // Logs the trigger value, before any decision is made.
            Logger.LogTrace(String.Format("CmdTestConnectionInternal = {0}", trigger));
            bool started = false;
            if (!cmdPending && !m_init)
            {
                // A false trigger or a busy worker starts nothing and leaves cmdPending untouched.
                if (trigger && !backgroundWorker2.IsBusy)
                {
                    started = true;
                    // trigger is true at this point, so this takes the lock and disables the
                    // buttons.
                    cmdPending = trigger;
                    SQLStatus = String.Empty;
                    // The test worker receives an empty string, because it uses the connection's
                    // own settings.
                    backgroundWorker2.RunWorkerAsync(String.Empty);
                }
            }
            else
            {
                // A refused test is logged as a warning and is not queued.
                Logger.LogWarning(Resource1.TestConIgnored);
            }
            return started;
        }

        // ===============================================
        // Write command
        // ===============================================
        public bool cmdWrite
        {
            set
            {
                Logger.LogTrace(String.Format("Set cmdWrite = {0}", value));
                // Stores whether a write actually started. Nothing is started when there is
                // nothing to write.
                m_cmdWritePending = CmdWriteInternal(value);
            }
            get
            {
                // Logs only while a write is pending, so polling stays quiet the rest of the time.
                if (m_cmdWritePending)
                {
                    Logger.LogTrace(String.Format("Get cmdWrite = {0}", m_cmdWritePending));
                }
                return m_cmdWritePending;
            }
        }

        private bool CmdWriteInternal(bool trigger)
        {
            // Logs the trigger value, before any decision is made.
            Logger.LogTrace(String.Format("CmdWriteInternal = {0}", trigger));
            bool started = false;
            if (!cmdPending && !m_init)
            {
                if (trigger)
                {
                    // The lock is taken before the changes are checked, so the early exits below
                    // have to release it.
                    cmdPending = trigger;
                    SQLStatus = String.Empty;
                    DataSet dataset = null;
                    if (this.bindingSource1 != null)
                    {
                        dataset = this.bindingSource1.DataSource as DataSet;
                    }
                    if (dataset != null)
                    {
                        // GetChanges returns only added, modified and deleted rows, or null when
                        // there are none. For example, two edited rows and one new row produce a
                        // three-row DataSet for the worker.
                        DataSet changes = dataset.GetChanges();
                        if ((changes != null) && !changes.HasErrors)
                        {
                            started = true;
                            backgroundWorkerCmdWrite.RunWorkerAsync(changes);
                        }
                        else
                        {
                            // Covers no changes and changes with row errors. Recomputing the
                            // button disables it when there are no changes but leaves it enabled
                            // when errors block the write.
                            cmdPending = false;
                            this.WriteButtonStatus = true;
                        }
                    }
                    else
                    {
                        // With nothing bound there is nothing to write. The lock is released, and
                        // the button keeps its previous state.
                        cmdPending = false;
                        this.WriteButtonStatus = true;
                    }
                }
            }
            else
            {
                // A refused write is logged as a warning and is not queued.
                Logger.LogWarning(Resource1.WriteIgnored);
            }
            return started;
        }

        // ===============================================
        // Refresh command
        // ===============================================
        public bool cmdRefresh
        {
            set
            {
                // The setter stores whether a refresh actually started.
                Logger.LogTrace(String.Format("Set cmdRefresh = {0}", value));
                m_cmdRefreshPending = CmdRefreshInternal(value);
            }
            get
            {
                // Logs only while a refresh is pending, so polling stays quiet the rest of the
                // time.
                if (m_cmdRefreshPending)
                {
                    Logger.LogTrace(String.Format("Get cmdRefresh = {0}", m_cmdRefreshPending));
                }
                return m_cmdRefreshPending;
            }
        }

        private bool CmdRefreshInternal(bool trigger)
        {
            // Re-runs the last completed query. It refuses to start while another command is
            // pending or init is in progress, and does nothing when no query has completed yet or
            // after CmdClear.
            Logger.LogTrace(String.Format("CmdRefreshInternal = {0}", trigger));
            bool started = false;
            if (!cmdPending && !m_init)
            {
                if (trigger && !String.IsNullOrEmpty(m_SQLQueryCurrent))
                {
                    // Keep the scroll position across the refresh
                    if ((this.ultraGrid1 != null) && (this.ultraGrid1.ActiveRowScrollRegion != null))
                    {
                        // The scroll position is saved here and restored by the retrieval
                        // completion after the new data is bound.
                        m_gridRowScrollPosition = this.ultraGrid1.ActiveRowScrollRegion.ScrollPosition;
                    }
                    SQLStatus = String.Empty;
                    DataSet dataset = null;
                    if (this.bindingSource1 != null)
                    {
                        dataset = this.bindingSource1.DataSource as DataSet;
                    }
                    if (dataset != null)
                    {
                        // RejectChanges drops unsaved grid edits before re-reading, so a refresh
                        // discards pending work rather than merging it.
                        dataset.RejectChanges();
                    }
                    // Pass-through is forced, because the current query already carries any TOP
                    // clause added by the first retrieval.
                    started = CmdRetrieveInternal(m_SQLQueryCurrent, true);
                }
            }
            else
            {
                // A refused refresh is logged as a warning and is not queued.
                Logger.LogWarning(Resource1.RefreshIgnored);
            }
            return started;
        }

        // ===============================================
        // Clear command
        // ===============================================
        public bool CmdClear
        {
            set
            {
                Logger.LogTrace(String.Format("Set cmdRefresh = {0}", value));
                // Emptying the current query makes refresh and auto-refresh do nothing until the
                // next retrieve completes.
                m_SQLQueryCurrent = String.Empty;
                // Because previous and current are now both empty, the next retrieval's completion
                // sees a changed query and clears again before binding.
                m_SQLQueryPrevious = m_SQLQueryCurrent;
                // Unlike the other commands, clearing ignores cmdPending and can run while a
                // worker is busy.
                CmdClearInternal(true);
            }
            get
            {
                return false;
            }
        }

        private bool CmdClearInternal(bool trigger)
        {
            try
            {
                // Unbinds and disposes the binding source, resets the saved scroll position and
                // disables the write button. It always returns false, and any failure is logged as
                // an error.
                Logger.LogTrace(String.Format("CmdClearInternal = {0}", trigger));
                if (this.ultraGrid1.DataSource != null)
                {
                    // The grid is detached before the BindingSource is disposed, so it does not
                    // keep a disposed source.
                    this.ultraGrid1.DataSource = null;
                }
                if (this.bindingSource1 != null)
                {
                    this.bindingSource1.Dispose();
                    // A null bindingSource1 tells the retrieval completion to create and attach a
                    // new one.
                    this.bindingSource1 = null;
                }
                m_gridRowScrollPosition = 0;
                // With nothing bound, assigning false disables the write button.
                this.WriteButtonStatus = false;
            }
            catch (Exception ex)
            {
                Logger.LogError(String.Format("SQLDataGridUserCtrl::CmdClearInternal - {0}", ex.Message));
            }
            return false;
        }

        // ===============================================
        // Cancel command
        // ===============================================
        public bool cmdCancel
        {
            set
            {
                // Does nothing unless a command is pending. CancelAsync is called on all three
                // workers, because only the pending one is running.
                if (value && cmdPending)
                {
                    if (backgroundWorker1 != null)
                    {
                        // Only requests cancellation. The completion handler still runs and then
                        // reports Cancelled.
                        backgroundWorker1.CancelAsync();
                    }
                    if (backgroundWorker2 != null)
                    {
                        backgroundWorker2.CancelAsync();
                    }
                    if (backgroundWorkerCmdWrite != null)
                    {
                        backgroundWorkerCmdWrite.CancelAsync();
                    }
                }
            }
            get
            {
                // Reads always return false, so hosts can set true again and again as a one-shot
                // trigger.
                return false;
            }
        }

        // ===============================================
        // Paging commands
        // ===============================================
        public bool CmdPageNext
        {
            set
            {
                // Each paging command scrolls the active row scroll region once per true. A
                // missing region or a failed scroll is logged as info and does not throw. Reads
                // return false, so the commands work as repeatable triggers.
                try
                {
                    if (value)
                    {
                        // Scrolls down by one page of the active row region.
                        this.ultraGrid1.ActiveRowScrollRegion.Scroll(RowScrollAction.PageDown);
                    }
                }
                catch
                {
                    Logger.LogInfo("SQLDataGridUserCtrl: There is no next page in the grid.");
                }
            }
            get
            {
                return false;
            }
        }

        public bool CmdPagePrev
        {
            set
            {
                try
                {
                    if (value)
                    {
                        // Scrolls up by one page of the active row region.
                        this.ultraGrid1.ActiveRowScrollRegion.Scroll(RowScrollAction.PageUp);
                    }
                }
                catch
                {
                    Logger.LogInfo("SQLDataGridUserCtrl: There is no previous page in the grid.");
                }
            }
            get
            {
                return false;
            }
        }

        public bool CmdPageFirst
        {
            set
            {
                try
                {
                    if (value)
                    {
                        // Scrolls to the first row. ColumnFiltering also uses this after changing
                        // the filter UI.
                        this.ultraGrid1.ActiveRowScrollRegion.Scroll(RowScrollAction.Top);
                    }
                }
                catch
                {
                    Logger.LogInfo("SQLDataGridUserCtrl: Could not set to the first page in the grid.");
                }
            }
            get
            {
                return false;
            }
        }

        public bool CmdPageLast
        {
            set
            {
                try
                {
                    if (value)
                    {
                        // Scrolls to the last row of the active row scroll region.
                        this.ultraGrid1.ActiveRowScrollRegion.Scroll(RowScrollAction.Bottom);
                    }
                }
                catch
                {
                    Logger.LogInfo("SQLDataGridUserCtrl:  Could not set to the last page in the grid.");
                }
            }
            get
            {
                return false;
            }
        }

        // ===============================================
        // Diagnostics commands
        // ===============================================
        public bool CmdLogDiagnostics
        {
            set
            {
                if (value)
                {
                    // Passes the connection and a snapshot of server, database, authentication,
                    // current query, status text and row count to the helper for logging.
                    ghelper.LogDiagnostics(dbconnect, ConfiguredServer, ConfiguredDatabase, Authentication, SQLQueryCurrent, SQLStatus, RowCount);
                }
            }
            get
            {
                return false;
            }
        }

        public bool CmdResetDiagnostics
        {
            set
            {
                if (value)
                {
                    // Reset is delegated entirely to the helper; this control keeps no diagnostic
                    // state of its own.
                    ghelper.ResetDiagnostics();
                }
            }
            get
            {
                return false;
            }
        }

        // ===============================================
        // Pending command state, controls the command buttons
        // ===============================================
        private bool cmdPending
        {
            set
            {
                m_cmdPending = value;
                // The single lock behind all commands. Taking it disables retrieve, test and
                // write; releasing it re-enables retrieve and test and clears the four public
                // pending flags.
                if (m_cmdPending)
                {
                    this.btnRetrieve.Enabled = false;
                    this.btnTest.Enabled = false;
                    // Write is turned off through WriteButtonStatus so that it stays consistent
                    // with the read-only rules.
                    this.WriteButtonStatus = false;
                }
                else
                {
                    // Releasing the lock does not re-enable write. Only the write completion
                    // recomputes it, so after a retrieve the write button stays disabled until a
                    // cell is edited or rows are deleted.
                    this.btnRetrieve.Enabled = true;
                    this.btnTest.Enabled = true;
                    // Clearing these flags is how a host polling cmdRetrieve, cmdWrite, cmdRefresh
                    // or cmdTestConnection sees completion.
                    m_cmdRetrievePending = false;
                    m_cmdTestConnectionPending = false;
                    m_cmdRefreshPending = false;
                    m_cmdWritePending = false;
                }
            }
            get
            {
                return m_cmdPending;
            }
        }

        // ===============================================
        // Clipboard commands
        // ===============================================
        public bool CmdCopy
        {
            set
            {
                if (value)
                {
                    // Copies the grid's selected cells. The designer enables the Copy multi-cell
                    // operation on the grid.
                    this.ultraGrid1.PerformAction(UltraGridAction.Copy);
                }
            }
            get
            {
                return false;
            }
        }

        public bool CmdPaste
        {
            set
            {
                if (value)
                {
                    // Pastes clipboard text starting at the active cell, or at row 0 and column 0,
                    // and first adds band-0 rows when the text has more lines than the rows
                    // remaining from that point. Failures are logged as info.
                    try
                    {
                        int column = 0;
                        DataObject data = (DataObject)Clipboard.GetDataObject();
                        // Returns quietly when the clipboard holds no text.
                        if (!data.GetDataPresent("Text"))
                        {
                            return;
                        }
                        // The true argument allows the text to be converted from compatible
                        // clipboard formats.
                        string text = (string)data.GetData("Text", true);
                        if (text.Length == 0)
                        {
                            return;
                        }

                        UltraGridCell cell = this.ultraGrid1.ActiveCell;
                        // The column is taken from the header's visible position, and the row from
                        // the row's index.
                        column = (cell != null) ? cell.Column.Header.VisiblePosition : 0;
                        int row = (cell != null) ? cell.Row.Index : 0;

                        // Turns CRLF line ends into single CRs and drops one trailing CR. For
                        // example, "a\tb\r\nc\td\r\n" becomes "a\tb\rc\td" and splits into 2
                        // lines.
                        text = text.Replace("\n", "");
                        if (text.EndsWith("\r"))
                        {
                            text = text.Substring(0, text.LastIndexOf("\r"));
                        }
                        string[] lines = text.Split("\r".ToCharArray());
                        if (lines.Length == 0)
                        {
                            return;
                        }

                        // Add rows when the pasted lines exceed the remaining rows
                        int remaining = Math.Abs(row - this.ultraGrid1.Rows.Count);
                        // For example, with the active cell on row 3 of 5 rows, remaining is 2,
                        // and pasting 4 lines adds 2 new rows.
                        if (lines.Length > remaining)
                        {
                            int missing = lines.Length - remaining;
                            for (int i = 0; i < missing; i++)
                            {
                                // New rows are always added to the first band, even if the active
                                // cell is in another band.
                                this.ultraGrid1.DisplayLayout.Bands[0].AddNew();
                            }
                        }

                        // The grid pastes from the active cell, so the target cell is activated
                        // first.
                        this.ultraGrid1.Rows[row].Cells[column].Activate();
                        this.ultraGrid1.PerformAction(UltraGridAction.Paste);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogInfo(ex.Message);
                    }
                }
            }
            get
            {
                return false;
            }
        }

        #region ContextMenu

        // ===============================================
        // Invokes the refresh command
        // ===============================================
        private void toolStripMenuItemRefresh_Click(object sender, EventArgs e)
        {
            // The menu item follows the same rules as cmdRefresh, including the RejectChanges that
            // drops unsaved edits.
            CmdRefreshInternal(true);
        }

        // ===============================================
        // Toggles the status panel
        // ===============================================
        private void toolStripMenuItemShowStatus_Click(object sender, EventArgs e)
        {
            // Inverts the check mark, and ErrorPanelShow keeps the check and the panel state in
            // step.
            if (this.toolStripMenuItemShowStatus.Checked)
            {
                ErrorPanelShow = false;
            }
            else
            {
                ErrorPanelShow = true;
            }
        }

        // ===============================================
        // Invokes the paste command
        // ===============================================
        private void toolStripMenuItemPaste_Click(object sender, EventArgs e)
        {
            // Uses the same row-extending paste as the CmdPaste property.
            CmdPaste = true;
        }

        // ===============================================
        // Invokes the copy command
        // ===============================================
        private void toolStripMenuItemCopy_Click(object sender, EventArgs e)
        {
            // Uses the same grid copy action as the CmdCopy property.
            CmdCopy = true;
        }

        // ===============================================
        // Enables or disables the context menu
        // ===============================================
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling the Opening event keeps the menu from appearing at all.
            if (!ContextMenuEnable)
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region BackGroundWorkers
        // ===============================================
        // Background Worker 1 Completed 
        // ===============================================
        private void backgroundWorker1_RunWorkerCompleted(Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // When the event arrives on a thread other than the grid's, BeginInvoke queues the
            // work to the UI thread without waiting; otherwise the completion runs directly.
            if (this.ultraGrid1.InvokeRequired)
            {
                Logger.LogTrace("Invoking BackgroundWorker1Complete.");
                this.ultraGrid1.BeginInvoke(
                 new BackgroundWorker1CompleteHandler(this.BackgroundWorker1Complete), new object[] { sender, e });
            }
            else
            {
                Logger.LogTrace("Calling BackgroundWorker1Complete.");
                this.BackgroundWorker1Complete(sender, e);
            }
        }

        private void BackgroundWorker1Complete(Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Applies the retrieval result. Worker exceptions and error messages clear the grid.
            // Cancellation keeps the old data. Success rebinds, and the saved scroll position is
            // restored after the new data is bound.
            Logger.LogEntryExit("Enter BackgroundWorker1Complete");
            try
            {
                // Success is the default, so a completion with no error, no cancellation and no
                // result leaves Success with the grid unchanged.
                SQLStatus = Resource1.Success;
                // Even in the error case, allow the query text to indicate the current error
                if (this.dbconnect != null)
                {
                    // The current query is taken from the connection before the outcome is
                    // checked, so it also reflects failed queries.
                    m_SQLQueryCurrent = this.dbconnect.SQLQuery;
                }
                if ((e != null) && (e.Error != null))
                {
                    // A worker exception clears the grid and records its message with code 100.
                    this.CmdClearInternal(true);
                    SQLStatus = e.Error.Message;
                    this.StatusIsError = true;
                    this.StatusError = 100;
                }
                else if ((e != null) && (e.Cancelled == true))
                {
                    // Cancellation keeps the data already shown and reports code 0 with
                    // StatusIsError false.
                    SQLStatus = Resource1.Cancelled;
                    this.StatusIsError = false;
                    this.StatusError = 0;

                    if (this.dbconnect != null)
                    {
                        // Calls the connection's own cancel as well, after the worker reports
                        // Cancelled.
                        this.dbconnect.cancel();
                    }
                }
                else
                {
                    BackGroundWorkerCompleteResult result = null;
                    if ((e != null) && (e.Result != null))
                    {
                        // A result of any other type becomes null here and is then treated as if
                        // there were no result.
                        result = e.Result as BackGroundWorkerCompleteResult;
                    }

                    // A message carried in the result takes priority: the grid is cleared and code
                    // 200 is set.
                    if ((e != null) && (result != null) && (!String.IsNullOrEmpty(result.m_errorMessage)))
                    {
                        this.CmdClearInternal(true);
                        SQLStatus = result.m_errorMessage.ToString();
                        this.StatusIsError = true;
                        this.StatusError = 200;
                    }
                    else if ((result != null) && (this.dbconnect != null))
                    {
                        // The final status comes from the connection. Only the success and
                        // connection-succeeded texts count as success.
                        SQLStatus = this.dbconnect.errorMessage;

                        if ((SQLStatus.CompareTo(Resource1.Success) == 0) || (SQLStatus.CompareTo(Resource1.ConnectionSucceeded) == 0))
                        {
                            this.StatusIsError = false;
                            this.StatusError = 0;

                            // Support new query requests with data selection reset
                            if (this.m_SQLQueryPrevious != this.m_SQLQueryCurrent)
                            {
                                // A different query clears the old binding first. A repeated
                                // query, such as a refresh, keeps the existing BindingSource and
                                // only swaps its data.
                                this.CmdClearInternal(true);
                            }

                            // Support initial load of previously cleared data set
                            if ((this.ultraGrid1.DataSource == null) && (this.bindingSource1 == null))
                            {
                                // Recreates the binding after CmdClearInternal disposed it; both
                                // checks are needed, because clearing also detaches the grid.
                                this.bindingSource1 = new BindingSource();
                                this.ultraGrid1.DataSource = bindingSource1;
                            }
                            // Instead of clearing the grid, now reassign the dataset to the binding source
                            Logger.LogTrace("Start Grid = Dataset");

                            // Assigning the new DataSet to the existing BindingSource is what
                            // updates the grid.
                            this.bindingSource1.DataSource = result.m_resultDataSet;

                            Logger.LogTrace("End Grid = Dataset");

                            if (m_gridRowScrollPosition != 0)
                            {
                                if (this.ultraGrid1 != null)
                                {
                                    if (this.ultraGrid1.ActiveRowScrollRegion != null)
                                    {
                                        // Restores the position saved by refresh. A retrieval
                                        // without a saved position starts at the top.
                                        this.ultraGrid1.ActiveRowScrollRegion.ScrollPosition = m_gridRowScrollPosition;
                                    }
                                }
                                // Resetting the position keeps a later, unrelated retrieval from
                                // jumping to the old scroll position.
                                m_gridRowScrollPosition = 0;
                            }
                        }
                        else
                        {
                            // Any other message from the connection clears the grid and records
                            // code 200, and the message stays as the status.
                            this.CmdClearInternal(true);
                            this.StatusIsError = true;
                            this.StatusError = 200;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception in this handler clears the grid and reports the no-status text with
                // code 1000.
                this.CmdClearInternal (true);
                SQLStatus = Resource1.NoStatus;
                this.StatusIsError = true;
                this.StatusError = 1000;

                Logger.LogError("Exception raised in BackgroundWorker1Complete: " + ex.Message);
            }
            finally
            {
                // Runs on every path, so the lock always comes off and the next completion
                // compares against this query.
                m_SQLQueryPrevious = m_SQLQueryCurrent;
                cmdPending = false;
            }
            Logger.LogEntryExit("Exit BackgroundWorker1Complete");
        }

        // ===============================================
        // cmd Write Completed
        // ===============================================
        private void backgroundWorkerCmdWrite_RunWorkerCompleted(Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Same marshalling as retrieval: the write completion is queued to the grid's UI
            // thread when needed.
            if (this.ultraGrid1.InvokeRequired)
            {
                Logger.LogTrace("Invoking BackgroundWorkerCmdWriteComplete.");
                this.ultraGrid1.BeginInvoke(
                 new BackgroundWorkerCmdWriteCompleteHandler(this.BackgroundWorkerCmdWriteComplete), new object[] { sender, e });
            }
            else
            {
                Logger.LogTrace("Calling BackgroundWorkerCmdWriteComplete.");
                this.BackgroundWorkerCmdWriteComplete(sender, e);
            }
        }

        private void BackgroundWorkerCmdWriteComplete(Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Applies the write outcome. On success, the local DataSet's changes are accepted; on
            // every other path they stay in place so the user can retry.
            Logger.LogEntryExit("Enter BackgroundWorkerCmdWriteComplete");
            try
            {
                // Success is the default. A completion with no error, result or cancellation falls
                // through to the connection's message below.
                SQLStatus = Resource1.Success;
                if ((e != null) && (e.Error != null))
                {
                    // A worker exception records its message with code 100 and leaves the local
                    // edits as they are.
                    SQLStatus = e.Error.Message;
                    this.StatusIsError = true;
                    this.StatusError = 100;
                }
                else if ((e != null) && (e.Cancelled == true))
                {
                    // Cancellation keeps the local edits and reports code 0.
                    SQLStatus = Resource1.Cancelled;
                    this.StatusIsError = false;
                    this.StatusError = 0;
                }
                else if ((e != null) && (e.Result != null))
                {
                    // Any non-null result is treated as error text with code 200.
                    SQLStatus = e.Result.ToString();
                    this.StatusIsError = true;
                    this.StatusError = 200;
                }
                else if (this.dbconnect != null)
                {
                    // As with retrieval, only the success and connection-succeeded texts from the
                    // connection count as success.
                    SQLStatus = this.dbconnect.errorMessage;

                    if ((SQLStatus.CompareTo(Resource1.Success) == 0) || (SQLStatus.CompareTo(Resource1.ConnectionSucceeded) == 0))
                    {
                        DataSet dataset = null;
                        if (this.bindingSource1 != null)
                        {
                            dataset = this.bindingSource1.DataSource as DataSet;
                        }
                        if (dataset != null)
                        {
                            // AcceptChanges on the bound DataSet, not on the changes copy, marks
                            // every row as unchanged, so HasChanges turns false and the recompute
                            // in finally disables the button.
                            dataset.AcceptChanges();
                            this.StatusIsError = false;
                            this.StatusError = 0;
                        }
                        else
                        {
                            // When the write succeeded but nothing is bound, the outcome is
                            // reported as error code 200.
                            this.StatusIsError = true;
                            this.StatusError = 200;
                        }
                    }
                    else
                    {
                        this.StatusIsError = true;
                        this.StatusError = 200;
                    }
                }
            }
            catch (Exception ex)
            {
                SQLStatus = Resource1.NoStatus;
                this.StatusIsError = true;
                this.StatusError = 1000;

                Logger.LogError("Exception raised in BackgroundWorkerCmdWriteComplete: " + ex.Message);
            }
            finally
            {
                // The lock is released before the recompute, because setting cmdPending to true
                // had forced the write button off.
                cmdPending = false;
                this.WriteButtonStatus = true;
            }
            Logger.LogEntryExit("Exit BackgroundWorkerCmdWriteComplete");
        }

        private void backgroundWorker2_RunWorkerCompleted(Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Same marshalling for the connection test's completion.
            if (this.ultraGrid1.InvokeRequired)
            {
                Logger.LogTrace("Invoking BackgroundWorker2Complete.");
                this.ultraGrid1.BeginInvoke(
                 new BackgroundWorker2CompleteHandler(this.BackgroundWorker2Complete), new object[] { sender, e });
            }
            else
            {
                Logger.LogTrace("Calling BackgroundWorker2Complete.");
                this.BackgroundWorker2Complete(sender, e);
            }
        }

        private void BackgroundWorker2Complete(Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Unlike the other completions, this one sets no default Success. The status therefore
            // comes only from the worker outcome or the connection's message, and the grid is
            // never touched.
            Logger.LogEntryExit("Enter BackgroundWorker2Complete");
            try
            {
                if ((e != null) && (e.Error != null))
                {
                    // A worker exception records its message with code 100.
                    SQLStatus = e.Error.Message;
                    this.StatusIsError = true;
                    this.StatusError = 100;
                }
                else if ((e != null) && (e.Cancelled == true))
                {
                    // A cancelled test reports code 0 with StatusIsError false.
                    SQLStatus = Resource1.Cancelled;
                    this.StatusIsError = false;
                    this.StatusError = 0;
                }
                else if ((e != null) && (e.Result != null))
                {
                    // A non-null result is treated as error text with code 200.
                    SQLStatus = e.Result.ToString();
                    this.StatusIsError = true;
                    this.StatusError = 200;
                }
                else if (this.dbconnect != null)
                {
                    // Otherwise the connection's message decides the outcome: only the two success
                    // texts give code 0.
                    SQLStatus = this.dbconnect.errorMessage;

                    if ((SQLStatus.CompareTo(Resource1.Success) == 0) || (SQLStatus.CompareTo(Resource1.ConnectionSucceeded) == 0))
                    {
                        this.StatusIsError = false;
                        this.StatusError = 0;
                    }
                    else
                    {
                        this.StatusIsError = true;
                        this.StatusError = 200;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception in this handler reports the no-status text with code 1000.
                SQLStatus = Resource1.NoStatus;
                this.StatusIsError = true;
                this.StatusError = 1000;

                Logger.LogError("Exception raised in BackgroundWorker2Complete: " + ex.Message);
            }
            finally
            {
                // Releasing the lock re-enables the retrieve and test buttons.
                cmdPending = false;
            }
            Logger.LogEntryExit("Exit BackgroundWorker2Complete");
        }
        #endregion

        #region Background Processing
        // ===============================================
        // Set Font
        // Set font name and size
        // ===============================================
        private void SetFont()
        {
            try
            {
                // Child controls that do not set their own font inherit it from panel1, so one
                // assignment restyles the grid, the combo box and the buttons.
                this.panel1.Font = new Font(m_fontName, m_fontSize, m_fontBold );
            }
            catch
            {
                // A font that cannot be created leaves the previous font in place and is logged as
                // info.
                Logger.LogInfo("SQLDataGridUserCtrl: Failed to set the font.");
            }
        }

        private void timerTick(object sender, EventArgs e)
        {
            // While the host marks the control hidden, ticks are skipped and the paint counter is
            // kept for later.
            if (IsVisible)
            {
                // A refresh runs only if the control has painted since the last tick. For example,
                // a tick after 3 paints refreshes and resets the counter; if nothing paints before
                // the next tick, that tick does nothing.
                if (m_paintSinceLastQuery > 0)
                {
                    Logger.LogTrace(String.Format("AutoRefresh"));
                    // The refresh is still refused while another command is pending or no query
                    // has completed.
                    CmdRefreshInternal(true);
                }
                // Reset after every visible tick, whether or not a refresh was started.
                m_paintSinceLastQuery = 0;
            }
        }

        private void ultraGrid1_CellChange(object sender, CellEventArgs e)
        {
            // A committed cell edit enables the button directly, without the HasChanges check in
            // WriteButtonStatus.
            this.btnWrite.Enabled = true;
        }
        #endregion

        private void btnHideStatusPanel_Click(object sender, EventArgs e)
        {
            // The collapse button closes the panel and unchecks the menu item through
            // ErrorPanelShow.
            ErrorPanelShow = false;
        }
        #endregion
        #region Paint Query Management
        // ===============================================
        // Capture paint messages. (see ultragrid_paint)
        // ===============================================
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // Counts the control's own paints for the auto-refresh check; the grid's Paint
                // handler counts the grid's paints.
                base.OnPaint(e);
                // Interlocked keeps each increment atomic.
                Interlocked.Increment(ref this.m_paintSinceLastQuery);
            }
            catch (IndexOutOfRangeException ioore)
            {
                // Only these two exception types are caught and logged as info; any other
                // exception still propagates.
                Logger.LogInfo(ioore.Message);
            }
            catch (NullReferenceException nre)
            {
                Logger.LogInfo(nre.Message);
            }
        }

        private void ultraGrid1_Paint(object sender, PaintEventArgs e)
        {
            // A paint of the grid alone also counts as activity for the auto-refresh check.
            Interlocked.Increment(ref this.m_paintSinceLastQuery);
        }

        private void ultraGrid1_AfterRowsDeleted(object sender, EventArgs e)
        {
            // Deleting rows enables writing right away, even though a deletion fires no cell
            // update.
            this.btnWrite.Enabled = true;
        }

        private void ultraGrid1_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            // Rows are deleted without a confirmation prompt.
            e.DisplayPromptMsg = false;
        }

        private void ultraGrid1_BeforeSummaryDialog(object sender, BeforeSummaryDialogEventArgs e)
        {
            // A LocationChanged handler is attached to the dialog each time the summary dialog
            // opens, so its left edge can be corrected.
            e.SummaryDialog.LocationChanged += new EventHandler(ultraGrid1_LocationChanged);
        }

        private void ultraGrid1_LocationChanged(object sender, EventArgs e)
        {
            Control c = (Control)sender;
            System.Drawing.Point pt = c.Location;
            // A dialog at X 0 or less, for example at -40, is moved to X 10 with the same Y.
            if (pt.X <= 0)
            {
                c.Location = new System.Drawing.Point(10, c.Location.Y);
            }
        }

        // ===============================================
        // Dynamically loads ultra grid strings from resource
        // ===============================================
        private void LoadWinGrid_Str()
        {
            // Applies translated text from the control's resource class to the grid's built-in
            // strings. The customizer is reached through a static member, so the strings are not
            // tied to this instance. Each key has to match a string name known to the grid
            // library.
            Infragistics.Shared.ResourceCustomizer rc = Infragistics.Win.UltraWinGrid.Resources.Customizer;

            rc.SetCustomizedString("AccessibleActionPush", global::SQLDataGridUserCtrl.WinGrid_Str.AccessibleActionPush);
            rc.SetCustomizedString("AccessibleName_AddNewBoxArea", global::SQLDataGridUserCtrl.WinGrid_Str.AccessibleName_AddNewBoxArea);
            rc.SetCustomizedString("AccessibleName_AddRow", global::SQLDataGridUserCtrl.WinGrid_Str.AccessibleName_AddRow);
            rc.SetCustomizedString("AccessibleName_Caption", global::SQLDataGridUserCtrl.WinGrid_Str.AccessibleName_Caption);
            rc.SetCustomizedString("AccessibleName_ChildBands", global::SQLDataGridUserCtrl.WinGrid_Str.AccessibleName_ChildBands);
            rc.SetCustomizedString("AccessibleName_ColumnHeaders", global::SQLDataGridUserCtrl.WinGrid_Str.AccessibleName_ColumnHeaders);
            rc.SetCustomizedString("AccessibleName_DataArea", global::SQLDataGridUserCtrl.WinGrid_Str.AccessibleName_DataArea);
            rc.SetCustomizedString("AccessibleName_FilterRow", global::SQLDataGridUserCtrl.WinGrid_Str.AccessibleName_FilterRow);
            rc.SetCustomizedString("AccessibleName_GroupByBox", global::SQLDataGridUserCtrl.WinGrid_Str.AccessibleName_GroupByBox);
            rc.SetCustomizedString("AccessibleName_Row", global::SQLDataGridUserCtrl.WinGrid_Str.AccessibleName_Row);
            rc.SetCustomizedString("AccessibleName_RowColRegion", global::SQLDataGridUserCtrl.WinGrid_Str.AccessibleName_RowColRegion);
            rc.SetCustomizedString("AccessibleName_TemplateAddRow", global::SQLDataGridUserCtrl.WinGrid_Str.AccessibleName_TemplateAddRow);
            rc.SetCustomizedString("AddNewBoxDefaultPrompt", global::SQLDataGridUserCtrl.WinGrid_Str.AddNewBoxDefaultPrompt);
            rc.SetCustomizedString("AllRowsFilteredOut", global::SQLDataGridUserCtrl.WinGrid_Str.AllRowsFilteredOut);
            rc.SetCustomizedString("ColumnChooserButtonToolTip", global::SQLDataGridUserCtrl.WinGrid_Str.ColumnChooserButtonToolTip);
            rc.SetCustomizedString("ColumnChooserDialogCaption", global::SQLDataGridUserCtrl.WinGrid_Str.ColumnChooserDialogCaption);
            rc.SetCustomizedString("ColumnsUITypeEditorList_None_Entry", global::SQLDataGridUserCtrl.WinGrid_Str.ColumnsUITypeEditorList_None_Entry);
            // Texts for data errors raised while cells and rows are read or updated.
            rc.SetCustomizedString("DataError_CellValueRetrieval", global::SQLDataGridUserCtrl.WinGrid_Str.DataError_CellValueRetrieval);
            rc.SetCustomizedString("DataError_CurrencyManagerRetrievalFailure", global::SQLDataGridUserCtrl.WinGrid_Str.DataError_CurrencyManagerRetrievalFailure);
            rc.SetCustomizedString("DataError_RowListObjectRetrieval", global::SQLDataGridUserCtrl.WinGrid_Str.DataError_RowListObjectRetrieval);
            rc.SetCustomizedString("DataErrorCellUpdateDateNotInMinMaxRange", global::SQLDataGridUserCtrl.WinGrid_Str.DataErrorCellUpdateDateNotInMinMaxRange);
            rc.SetCustomizedString("DataErrorCellUpdateEmptyValueNotAllowed", global::SQLDataGridUserCtrl.WinGrid_Str.DataErrorCellUpdateEmptyValueNotAllowed);
            rc.SetCustomizedString("DataErrorCellUpdateInvalidDataValue", global::SQLDataGridUserCtrl.WinGrid_Str.DataErrorCellUpdateInvalidDataValue);
            rc.SetCustomizedString("DataErrorCellUpdateInvalidDateFormat", global::SQLDataGridUserCtrl.WinGrid_Str.DataErrorCellUpdateInvalidDateFormat);
            rc.SetCustomizedString("DataErrorCellUpdateUnableToConvert", global::SQLDataGridUserCtrl.WinGrid_Str.DataErrorCellUpdateUnableToConvert);
            rc.SetCustomizedString("DataErrorCellUpdateUnableToUpdateValue", global::SQLDataGridUserCtrl.WinGrid_Str.DataErrorCellUpdateUnableToUpdateValue);
            rc.SetCustomizedString("DataErrorDeleteRowUnableToDelete", global::SQLDataGridUserCtrl.WinGrid_Str.DataErrorDeleteRowUnableToDelete);
            rc.SetCustomizedString("DataErrorMessageTitle", global::SQLDataGridUserCtrl.WinGrid_Str.DataErrorMessageTitle);
            rc.SetCustomizedString("DataErrorRowAddMessage", global::SQLDataGridUserCtrl.WinGrid_Str.DataErrorRowAddMessage);
            rc.SetCustomizedString("DataErrorRowUpdateUnableToUpdateRow", global::SQLDataGridUserCtrl.WinGrid_Str.DataErrorRowUpdateUnableToUpdateRow);
            rc.SetCustomizedString("DefaultAction_Cell", global::SQLDataGridUserCtrl.WinGrid_Str.DefaultAction_Cell);
            rc.SetCustomizedString("DefaultAction_Cell_Editable", global::SQLDataGridUserCtrl.WinGrid_Str.DefaultAction_Cell_Editable);
            rc.SetCustomizedString("DefaultAction_Collapse", global::SQLDataGridUserCtrl.WinGrid_Str.DefaultAction_Collapse);
            rc.SetCustomizedString("DefaultAction_Expand", global::SQLDataGridUserCtrl.WinGrid_Str.DefaultAction_Expand);
            rc.SetCustomizedString("DefaultAction_Row", global::SQLDataGridUserCtrl.WinGrid_Str.DefaultAction_Row);
            rc.SetCustomizedString("DefaultAction_RowColRegion", global::SQLDataGridUserCtrl.WinGrid_Str.DefaultAction_RowColRegion);
            rc.SetCustomizedString("DefaultAction_SortColumn", global::SQLDataGridUserCtrl.WinGrid_Str.DefaultAction_SortColumn);
            // The grid shows these delete prompts only if DisplayPromptMsg stays true, which
            // ultraGrid1_BeforeRowsDeleted prevents.
            rc.SetCustomizedString("DeleteMultipleRowsPrompt", global::SQLDataGridUserCtrl.WinGrid_Str.DeleteMultipleRowsPrompt);
            rc.SetCustomizedString("DeleteRowsMessageTitle", global::SQLDataGridUserCtrl.WinGrid_Str.DeleteRowsMessageTitle);
            rc.SetCustomizedString("DeleteSingleRowMessageTitle", global::SQLDataGridUserCtrl.WinGrid_Str.DeleteSingleRowMessageTitle);
            rc.SetCustomizedString("DeleteSingleRowPrompt", global::SQLDataGridUserCtrl.WinGrid_Str.DeleteSingleRowPrompt);
            rc.SetCustomizedString("ErrMSgEditorValNotValid", global::SQLDataGridUserCtrl.WinGrid_Str.ErrMSgEditorValNotValid);
            rc.SetCustomizedString("Error_Cell_ReadOnly", global::SQLDataGridUserCtrl.WinGrid_Str.Error_Cell_ReadOnly);
            // Filter dialog texts, which matter once ColumnFiltering turns on the filter UI.
            rc.SetCustomizedString("FilterClearButtonToolTip_FilterCell", global::SQLDataGridUserCtrl.WinGrid_Str.FilterClearButtonToolTip_FilterCell);
            rc.SetCustomizedString("FilterClearButtonToolTip_RowSelector", global::SQLDataGridUserCtrl.WinGrid_Str.FilterClearButtonToolTip_RowSelector);
            rc.SetCustomizedString("FilterDialogAddConditionButtonText", global::SQLDataGridUserCtrl.WinGrid_Str.FilterDialogAddConditionButtonText);
            rc.SetCustomizedString("FilterDialogAndRadio_AccessibleDescription", global::SQLDataGridUserCtrl.WinGrid_Str.FilterDialogAndRadio_AccessibleDescription);
            rc.SetCustomizedString("FilterDialogAndRadioText", global::SQLDataGridUserCtrl.WinGrid_Str.FilterDialogAndRadioText);
            rc.SetCustomizedString("FilterDialogCancelButtonText", global::SQLDataGridUserCtrl.WinGrid_Str.FilterDialogCancelButtonText);
            rc.SetCustomizedString("FilterDialogDeleteButton_AccessibleDescription", global::SQLDataGridUserCtrl.WinGrid_Str.FilterDialogDeleteButton_AccessibleDescription);
            rc.SetCustomizedString("FilterDialogDeleteButtonText", global::SQLDataGridUserCtrl.WinGrid_Str.FilterDialogDeleteButtonText);
            rc.SetCustomizedString("FilterDialogOkButtonNoFiltersText", global::SQLDataGridUserCtrl.WinGrid_Str.FilterDialogOkButtonNoFiltersText);
            rc.SetCustomizedString("FilterDialogOkButtonText", global::SQLDataGridUserCtrl.WinGrid_Str.FilterDialogOkButtonText);
            rc.SetCustomizedString("FilterDialogOrRadio_AccessibleDescription", global::SQLDataGridUserCtrl.WinGrid_Str.FilterDialogOrRadio_AccessibleDescription);
            rc.SetCustomizedString("FilterDialogOrRadioText", global::SQLDataGridUserCtrl.WinGrid_Str.FilterDialogOrRadioText);
            rc.SetCustomizedString("FixedHeaders_FixHeaderSwapItem", global::SQLDataGridUserCtrl.WinGrid_Str.FixedHeaders_FixHeaderSwapItem);
            rc.SetCustomizedString("FixedHeaders_UnfixAllHeadersSwapItem", global::SQLDataGridUserCtrl.WinGrid_Str.FixedHeaders_UnfixAllHeadersSwapItem);
            rc.SetCustomizedString("FixedHeaders_UnfixHeaderSwapItem", global::SQLDataGridUserCtrl.WinGrid_Str.FixedHeaders_UnfixHeaderSwapItem);
            rc.SetCustomizedString("GroupByBoxDefaultPrompt", global::SQLDataGridUserCtrl.WinGrid_Str.GroupByBoxDefaultPrompt);
            rc.SetCustomizedString("GroupByBoxDefaultPromptMultiBandCardView", global::SQLDataGridUserCtrl.WinGrid_Str.GroupByBoxDefaultPromptMultiBandCardView);
            rc.SetCustomizedString("GroupByBoxDefaultPromptSingleBandCardView", global::SQLDataGridUserCtrl.WinGrid_Str.GroupByBoxDefaultPromptSingleBandCardView);
            rc.SetCustomizedString("GroupByButtonToolTip", global::SQLDataGridUserCtrl.WinGrid_Str.GroupByButtonToolTip);
            // These LDR entries are property and event description texts rather than text shown in
            // the grid's cells.
            rc.SetCustomizedString("LDR_Column_AllowRowFiltering", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_Column_AllowRowFiltering);
            rc.SetCustomizedString("LDR_Column_AllowRowSummaries", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_Column_AllowRowSummaries);
            rc.SetCustomizedString("LDR_Column_P_UseEditorMaskSettings", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_Column_P_UseEditorMaskSettings);
            rc.SetCustomizedString("LDR_ColumnEditorDialog_Add", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_ColumnEditorDialog_Add);
            rc.SetCustomizedString("LDR_ColumnEditorDialog_Cancel", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_ColumnEditorDialog_Cancel);
            rc.SetCustomizedString("LDR_ColumnEditorDialog_Members", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_ColumnEditorDialog_Members);
            rc.SetCustomizedString("LDR_ColumnEditorDialog_OK", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_ColumnEditorDialog_OK);
            rc.SetCustomizedString("LDR_ColumnEditorDialog_Properties", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_ColumnEditorDialog_Properties);
            rc.SetCustomizedString("LDR_ColumnEditorDialog_Remove", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_ColumnEditorDialog_Remove);
            rc.SetCustomizedString("LDR_ColumnEditorDialog_Reset", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_ColumnEditorDialog_Reset);
            rc.SetCustomizedString("LDR_ColumnEditorDialog_ShowDescription", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_ColumnEditorDialog_ShowDescription);
            rc.SetCustomizedString("LDR_ColumnEditorDialog_ShowToolBar", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_ColumnEditorDialog_ShowToolBar);
            rc.SetCustomizedString("LDR_ColumnEditorDialog_Title", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_ColumnEditorDialog_Title);
            rc.SetCustomizedString("LDR_EmptyRowSettings_P_CellAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_EmptyRowSettings_P_CellAppearance);
            rc.SetCustomizedString("LDR_EmptyRowSettings_P_EmptyAreaAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_EmptyRowSettings_P_EmptyAreaAppearance);
            rc.SetCustomizedString("LDR_EmptyRowSettings_P_RowAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_EmptyRowSettings_P_RowAppearance);
            rc.SetCustomizedString("LDR_EmptyRowSettings_P_RowSelectorAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_EmptyRowSettings_P_RowSelectorAppearance);
            rc.SetCustomizedString("LDR_EmptyRowSettings_P_RowSelectors", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_EmptyRowSettings_P_RowSelectors);
            rc.SetCustomizedString("LDR_EmptyRowSettings_P_ShowEmptyRows", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_EmptyRowSettings_P_ShowEmptyRows);
            rc.SetCustomizedString("LDR_EmptyRowSettings_P_Style", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_EmptyRowSettings_P_Style);
            rc.SetCustomizedString("LDR_FilterDropDownButtonImage", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_FilterDropDownButtonImage);
            rc.SetCustomizedString("LDR_FilterDropDownButtonImageActive", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_FilterDropDownButtonImageActive);
            rc.SetCustomizedString("LDR_FixedHeaderOffImage", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_FixedHeaderOffImage);
            rc.SetCustomizedString("LDR_FixedHeaderOnImage", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_FixedHeaderOnImage);
            rc.SetCustomizedString("LDR_FixedRowOffImage", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_FixedRowOffImage);
            rc.SetCustomizedString("LDR_FixedRowOnImage", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_FixedRowOnImage);
            rc.SetCustomizedString("LDR_Groups_AddViaCustomProps", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_Groups_AddViaCustomProps);
            rc.SetCustomizedString("LDR_Layout_mask", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_Layout_mask);
            rc.SetCustomizedString("LDR_Override_P_AllowRowLayoutCellSizing", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_Override_P_AllowRowLayoutCellSizing);
            rc.SetCustomizedString("LDR_Override_P_AllowRowLayoutLabelSizing", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_Override_P_AllowRowLayoutLabelSizing);
            rc.SetCustomizedString("LDR_Override_P_BorderStyleRowSelector", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_Override_P_BorderStyleRowSelector);
            rc.SetCustomizedString("LDR_Override_P_RowSelectorWidth", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_Override_P_RowSelectorWidth);
            rc.SetCustomizedString("LDR_RowLayout_P_ColumnInfos", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_RowLayout_P_ColumnInfos);
            rc.SetCustomizedString("LDR_RowLayout_P_RowLayoutLabelPosition", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_RowLayout_P_RowLayoutLabelPosition);
            rc.SetCustomizedString("LDR_RowLayoutColumnInfo_P_AllowCellSizing", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_RowLayoutColumnInfo_P_AllowCellSizing);
            rc.SetCustomizedString("LDR_RowLayoutColumnInfo_P_AllowLabelSizing", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_RowLayoutColumnInfo_P_AllowLabelSizing);
            rc.SetCustomizedString("LDR_RowLayoutColumnInfo_P_CellInsets", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_RowLayoutColumnInfo_P_CellInsets);
            rc.SetCustomizedString("LDR_RowLayoutColumnInfo_P_Column", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_RowLayoutColumnInfo_P_Column);
            rc.SetCustomizedString("LDR_RowLayoutColumnInfo_P_LabelInsets", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_RowLayoutColumnInfo_P_LabelInsets);
            rc.SetCustomizedString("LDR_RowLayoutColumnInfo_P_LabelPosition", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_RowLayoutColumnInfo_P_LabelPosition);
            rc.SetCustomizedString("LDR_RowLayoutColumnInfo_P_MinimumCellSize", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_RowLayoutColumnInfo_P_MinimumCellSize);
            rc.SetCustomizedString("LDR_RowLayoutColumnInfo_P_MinimumLabelSize", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_RowLayoutColumnInfo_P_MinimumLabelSize);
            rc.SetCustomizedString("LDR_RowLayoutColumnInfo_P_OriginX", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_RowLayoutColumnInfo_P_OriginX);
            rc.SetCustomizedString("LDR_RowLayoutColumnInfo_P_OriginY", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_RowLayoutColumnInfo_P_OriginY);
            rc.SetCustomizedString("LDR_RowLayoutColumnInfo_P_PreferredCellSize", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_RowLayoutColumnInfo_P_PreferredCellSize);
            rc.SetCustomizedString("LDR_RowLayoutColumnInfo_P_PreferredLabelSize", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_RowLayoutColumnInfo_P_PreferredLabelSize);
            rc.SetCustomizedString("LDR_RowLayoutColumnInfo_P_SpanX", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_RowLayoutColumnInfo_P_SpanX);
            rc.SetCustomizedString("LDR_RowLayoutColumnInfo_P_SpanY", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_RowLayoutColumnInfo_P_SpanY);
            rc.SetCustomizedString("LDR_RowLayoutColumnInfo_P_WeightX", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_RowLayoutColumnInfo_P_WeightX);
            rc.SetCustomizedString("LDR_RowLayoutColumnInfo_P_WeightY", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_RowLayoutColumnInfo_P_WeightY);
            rc.SetCustomizedString("LDR_SelectSummaries", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_SelectSummaries);
            rc.SetCustomizedString("LDR_SelectSummaries_AccessibleDescription", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_SelectSummaries_AccessibleDescription);
            rc.SetCustomizedString("LDR_SummaryButtonImage", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_SummaryButtonImage);
            rc.SetCustomizedString("LDR_SummarySettings_P_ShowCalculatingText", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_SummarySettings_P_ShowCalculatingText);
            rc.SetCustomizedString("LDR_UltraGrid_E_AfterBandHiddenChanged", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGrid_E_AfterBandHiddenChanged);
            rc.SetCustomizedString("LDR_UltraGrid_E_AfterCardCompressedStateChanged", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGrid_E_AfterCardCompressedStateChanged);
            rc.SetCustomizedString("LDR_UltraGrid_E_AfterCardsScroll", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGrid_E_AfterCardsScroll);
            rc.SetCustomizedString("LDR_UltraGrid_E_AfterPerformAction", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGrid_E_AfterPerformAction);
            rc.SetCustomizedString("LDR_UltraGrid_E_AfterRowFilterChanged", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGrid_E_AfterRowFilterChanged);
            rc.SetCustomizedString("LDR_UltraGrid_E_AfterRowLayoutItemResized", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGrid_E_AfterRowLayoutItemResized);
            rc.SetCustomizedString("LDR_UltraGrid_E_AfterSummaryDialog", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGrid_E_AfterSummaryDialog);
            rc.SetCustomizedString("LDR_UltraGrid_E_BeforeBandHiddenChanged", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGrid_E_BeforeBandHiddenChanged);
            rc.SetCustomizedString("LDR_UltraGrid_E_BeforeCardCompressedStateChanged", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGrid_E_BeforeCardCompressedStateChanged);
            rc.SetCustomizedString("LDR_UltraGrid_E_BeforeDisplayDataErrorTooltip", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGrid_E_BeforeDisplayDataErrorTooltip);
            rc.SetCustomizedString("LDR_UltraGrid_E_BeforeMultiCellOperation", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGrid_E_BeforeMultiCellOperation);
            rc.SetCustomizedString("LDR_UltraGrid_E_BeforePerformAction", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGrid_E_BeforePerformAction);
            rc.SetCustomizedString("LDR_UltraGrid_E_BeforeRowFilterChanged", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGrid_E_BeforeRowFilterChanged);
            rc.SetCustomizedString("LDR_UltraGrid_E_BeforeRowFilterDropDownPopulate", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGrid_E_BeforeRowFilterDropDownPopulate);
            rc.SetCustomizedString("LDR_UltraGrid_E_BeforeRowLayoutItemResized", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGrid_E_BeforeRowLayoutItemResized);
            rc.SetCustomizedString("LDR_UltraGrid_E_InitializeTemplateAddRow", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGrid_E_InitializeTemplateAddRow);
            rc.SetCustomizedString("LDR_UltraGrid_P_ExitEditModeOnLeave", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGrid_P_ExitEditModeOnLeave);
            rc.SetCustomizedString("LDR_UltraGridBand_P_RowLayoutLabelPosition", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridBand_P_RowLayoutLabelPosition);
            rc.SetCustomizedString("LDR_UltraGridBand_P_RowLayouts", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridBand_P_RowLayouts);
            rc.SetCustomizedString("LDR_UltraGridBand_P_UseRowLayout", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridBand_P_UseRowLayout);
            rc.SetCustomizedString("LDR_UltraGridColumn_P_ColumnChooserCaption", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridColumn_P_ColumnChooserCaption);
            rc.SetCustomizedString("LDR_UltraGridColumn_P_ExcludeFromColumnChooser", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridColumn_P_ExcludeFromColumnChooser);
            rc.SetCustomizedString("LDR_UltraGridColumn_P_IgnoreMultiCellOperation", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridColumn_P_IgnoreMultiCellOperation);
            rc.SetCustomizedString("LDR_UltraGridColumn_P_ShowCalculatingText", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridColumn_P_ShowCalculatingText);
            rc.SetCustomizedString("LDR_UltraGridColumn_P_ShowInkButton", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridColumn_P_ShowInkButton);
            rc.SetCustomizedString("LDR_UltraGridColumn_P_SpellChecker", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridColumn_P_SpellChecker);
            rc.SetCustomizedString("LDR_UltraGridColumn_P_TabIndex", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridColumn_P_TabIndex);
            rc.SetCustomizedString("LDR_UltraGridLayout_P_CellHottrackInvalidationStyle", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridLayout_P_CellHottrackInvalidationStyle);
            rc.SetCustomizedString("LDR_UltraGridLayout_P_ClipboardCellDelimiter", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridLayout_P_ClipboardCellDelimiter);
            rc.SetCustomizedString("LDR_UltraGridLayout_P_ClipboardCellSeparator", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridLayout_P_ClipboardCellSeparator);
            rc.SetCustomizedString("LDR_UltraGridLayout_P_ClipboardRowSeparator", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridLayout_P_ClipboardRowSeparator);
            rc.SetCustomizedString("LDR_UltraGridLayout_P_ColumnChooserEnabled", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridLayout_P_ColumnChooserEnabled);
            rc.SetCustomizedString("LDR_UltraGridLayout_P_EmptyRowSettings", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridLayout_P_EmptyRowSettings);
            rc.SetCustomizedString("LDR_UltraGridLayout_P_LoadStyle", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridLayout_P_LoadStyle);
            rc.SetCustomizedString("LDR_UltraGridLayout_P_NewBandLoadStyle", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridLayout_P_NewBandLoadStyle);
            rc.SetCustomizedString("LDR_UltraGridLayout_P_NewColumnLoadStyle", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridLayout_P_NewColumnLoadStyle);
            rc.SetCustomizedString("LDR_UltraGridLayout_P_ScrollBounds", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridLayout_P_ScrollBounds);
            rc.SetCustomizedString("LDR_UltraGridLayout_P_SplitterBarHorizontalAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridLayout_P_SplitterBarHorizontalAppearance);
            rc.SetCustomizedString("LDR_UltraGridLayout_P_SplitterBarVerticalAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridLayout_P_SplitterBarVerticalAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_AddRowAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_AddRowAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_AddRowCellAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_AddRowCellAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_AllowMultiCellOperations", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_AllowMultiCellOperations);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_DataErrorCellAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_DataErrorCellAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_DataErrorRowAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_DataErrorRowAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_DataErrorRowSelectorAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_DataErrorRowSelectorAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_FilterCellAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_FilterCellAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_FilterCellAppearanceActive", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_FilterCellAppearanceActive);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_FilterClearButtonAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_FilterClearButtonAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_FilteredInCellAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_FilteredInCellAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_FilteredInRowAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_FilteredInRowAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_FilteredOutCellAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_FilteredOutCellAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_FilteredOutRowAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_FilteredOutRowAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_FilterOperatorAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_FilterOperatorAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_FilterRowAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_FilterRowAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_FilterRowAppearanceActive", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_FilterRowAppearanceActive);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_FilterRowPromptAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_FilterRowPromptAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_FilterRowSelectorAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_FilterRowSelectorAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_FixedCellAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_FixedCellAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_FixedCellSeparatorColor", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_FixedCellSeparatorColor);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_FixedHeaderAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_FixedHeaderAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_FixedHeaderIndicator", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_FixedHeaderIndicator);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_FixedRowAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_FixedRowAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_FixedRowCellAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_FixedRowCellAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_FixedRowSelectorAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_FixedRowSelectorAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_FormulaErrorAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_FormulaErrorAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_GroupBySummaryValueAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_GroupBySummaryValueAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_HeaderPlacement", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_HeaderPlacement);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_HotTrackCellAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_HotTrackCellAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_HotTrackHeaderAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_HotTrackHeaderAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_HotTrackRowAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_HotTrackRowAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_HotTrackRowCellAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_HotTrackRowCellAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_HotTrackRowSelectorAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_HotTrackRowSelectorAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_InvalidValueBehavior", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_InvalidValueBehavior);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_MergedCellAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_MergedCellAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_MergedCellContentArea", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_MergedCellContentArea);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_MergedCellEvaluationType", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_MergedCellEvaluationType);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_MergedCellStyle", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_MergedCellStyle);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_MinRowHeight", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_MinRowHeight);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_MultiCellSelectionMode", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_MultiCellSelectionMode);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_ReadOnlyCellAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_ReadOnlyCellAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_RowFilterAction", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_RowFilterAction);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_RowLayoutCellNavigationVertical", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_RowLayoutCellNavigationVertical);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_ShowCalculatingText", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_ShowCalculatingText);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_ShowInkButton", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_ShowInkButton);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_SpecialRowSeparatorAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_SpecialRowSeparatorAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_SupportDataErrorInfo", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_SupportDataErrorInfo);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_TemplateAddRowAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_TemplateAddRowAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_TemplateAddRowCellAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_TemplateAddRowCellAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_TemplateAddRowPromptAppearance", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_TemplateAddRowPromptAppearance);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_TemplateAddRowSpacingAfter", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_TemplateAddRowSpacingAfter);
            rc.SetCustomizedString("LDR_UltraGridOverride_P_TemplateAddRowSpacingBefore", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UltraGridOverride_P_TemplateAddRowSpacingBefore);
            rc.SetCustomizedString("LDR_UseFixedHeaders", global::SQLDataGridUserCtrl.WinGrid_Str.LDR_UseFixedHeaders);
            // Multi-cell error messages for the copy, paste, undo and redo operations enabled on
            // the grid.
            rc.SetCustomizedString("MultiCell_Copy_Error_MsgBox_Message", global::SQLDataGridUserCtrl.WinGrid_Str.MultiCell_Copy_Error_MsgBox_Message);
            rc.SetCustomizedString("MultiCell_Copy_Error_MsgBox_Title", global::SQLDataGridUserCtrl.WinGrid_Str.MultiCell_Copy_Error_MsgBox_Title);
            rc.SetCustomizedString("MultiCell_Cut_Error_MsgBox_Message", global::SQLDataGridUserCtrl.WinGrid_Str.MultiCell_Cut_Error_MsgBox_Message);
            rc.SetCustomizedString("MultiCell_Cut_Error_MsgBox_Title", global::SQLDataGridUserCtrl.WinGrid_Str.MultiCell_Cut_Error_MsgBox_Title);
            rc.SetCustomizedString("MultiCell_Delete_Error_MsgBox_Message", global::SQLDataGridUserCtrl.WinGrid_Str.MultiCell_Delete_Error_MsgBox_Message);
            rc.SetCustomizedString("MultiCell_Delete_Error_MsgBox_Title", global::SQLDataGridUserCtrl.WinGrid_Str.MultiCell_Delete_Error_MsgBox_Title);
            rc.SetCustomizedString("MultiCell_Paste_Error_MsgBox_Message", global::SQLDataGridUserCtrl.WinGrid_Str.MultiCell_Paste_Error_MsgBox_Message);
            rc.SetCustomizedString("MultiCell_Paste_Error_MsgBox_Title", global::SQLDataGridUserCtrl.WinGrid_Str.MultiCell_Paste_Error_MsgBox_Title);
            rc.SetCustomizedString("MultiCell_Paste_Error_TooManyColumns", global::SQLDataGridUserCtrl.WinGrid_Str.MultiCell_Paste_Error_TooManyColumns);
            rc.SetCustomizedString("MultiCell_Paste_Error_TooManyRows", global::SQLDataGridUserCtrl.WinGrid_Str.MultiCell_Paste_Error_TooManyRows);
            rc.SetCustomizedString("MultiCell_Redo_Error_MsgBox_Message", global::SQLDataGridUserCtrl.WinGrid_Str.MultiCell_Redo_Error_MsgBox_Message);
            rc.SetCustomizedString("MultiCell_Redo_Error_MsgBox_Title", global::SQLDataGridUserCtrl.WinGrid_Str.MultiCell_Redo_Error_MsgBox_Title);
            rc.SetCustomizedString("MultiCell_Undo_Error_MsgBox_Message", global::SQLDataGridUserCtrl.WinGrid_Str.MultiCell_Undo_Error_MsgBox_Message);
            rc.SetCustomizedString("MultiCell_Undo_Error_MsgBox_Title", global::SQLDataGridUserCtrl.WinGrid_Str.MultiCell_Undo_Error_MsgBox_Title);
            rc.SetCustomizedString("MultiCellOperation_Error_ConversionError", global::SQLDataGridUserCtrl.WinGrid_Str.MultiCellOperation_Error_ConversionError);
            rc.SetCustomizedString("MultiCellOperation_Error_CrossParentSelection", global::SQLDataGridUserCtrl.WinGrid_Str.MultiCellOperation_Error_CrossParentSelection);
            rc.SetCustomizedString("MultiCellOperation_Error_MsgBox_ContinueQuestion", global::SQLDataGridUserCtrl.WinGrid_Str.MultiCellOperation_Error_MsgBox_ContinueQuestion);
            rc.SetCustomizedString("MultiCellOperation_Error_MsgBox_FurtherInformation", global::SQLDataGridUserCtrl.WinGrid_Str.MultiCellOperation_Error_MsgBox_FurtherInformation);
            rc.SetCustomizedString("MultiCellOperation_Error_NoCellsSelected", global::SQLDataGridUserCtrl.WinGrid_Str.MultiCellOperation_Error_NoCellsSelected);
            rc.SetCustomizedString("MultiCellOperation_Error_NonRectangularSelection", global::SQLDataGridUserCtrl.WinGrid_Str.MultiCellOperation_Error_NonRectangularSelection);
            // Date group captions used when a date column is grouped in the OutlookGroupBy view.
            rc.SetCustomizedString("Outlook_GroupByMode_Description_BeyondNextMonth", global::SQLDataGridUserCtrl.WinGrid_Str.Outlook_GroupByMode_Description_BeyondNextMonth);
            rc.SetCustomizedString("Outlook_GroupByMode_Description_DayOfWeekFormatString", global::SQLDataGridUserCtrl.WinGrid_Str.Outlook_GroupByMode_Description_DayOfWeekFormatString);
            rc.SetCustomizedString("Outlook_GroupByMode_Description_EarlierThisMonth", global::SQLDataGridUserCtrl.WinGrid_Str.Outlook_GroupByMode_Description_EarlierThisMonth);
            rc.SetCustomizedString("Outlook_GroupByMode_Description_LastMonth", global::SQLDataGridUserCtrl.WinGrid_Str.Outlook_GroupByMode_Description_LastMonth);
            rc.SetCustomizedString("Outlook_GroupByMode_Description_LastWeek", global::SQLDataGridUserCtrl.WinGrid_Str.Outlook_GroupByMode_Description_LastWeek);
            rc.SetCustomizedString("Outlook_GroupByMode_Description_LaterThisMonth", global::SQLDataGridUserCtrl.WinGrid_Str.Outlook_GroupByMode_Description_LaterThisMonth);
            rc.SetCustomizedString("Outlook_GroupByMode_Description_NextMonth", global::SQLDataGridUserCtrl.WinGrid_Str.Outlook_GroupByMode_Description_NextMonth);
            rc.SetCustomizedString("Outlook_GroupByMode_Description_NextWeek", global::SQLDataGridUserCtrl.WinGrid_Str.Outlook_GroupByMode_Description_NextWeek);
            rc.SetCustomizedString("Outlook_GroupByMode_Description_None", global::SQLDataGridUserCtrl.WinGrid_Str.Outlook_GroupByMode_Description_None);
            rc.SetCustomizedString("Outlook_GroupByMode_Description_Older", global::SQLDataGridUserCtrl.WinGrid_Str.Outlook_GroupByMode_Description_Older);
            rc.SetCustomizedString("Outlook_GroupByMode_Description_ThreeWeeksAgo", global::SQLDataGridUserCtrl.WinGrid_Str.Outlook_GroupByMode_Description_ThreeWeeksAgo);
            rc.SetCustomizedString("Outlook_GroupByMode_Description_ThreeWeeksAway", global::SQLDataGridUserCtrl.WinGrid_Str.Outlook_GroupByMode_Description_ThreeWeeksAway);
            rc.SetCustomizedString("Outlook_GroupByMode_Description_Today", global::SQLDataGridUserCtrl.WinGrid_Str.Outlook_GroupByMode_Description_Today);
            rc.SetCustomizedString("Outlook_GroupByMode_Description_TwoWeeksAgo", global::SQLDataGridUserCtrl.WinGrid_Str.Outlook_GroupByMode_Description_TwoWeeksAgo);
            rc.SetCustomizedString("Outlook_GroupByMode_Description_TwoWeeksAway", global::SQLDataGridUserCtrl.WinGrid_Str.Outlook_GroupByMode_Description_TwoWeeksAway);
            rc.SetCustomizedString("Outlook_GroupByMode_Description_Yesterday", global::SQLDataGridUserCtrl.WinGrid_Str.Outlook_GroupByMode_Description_Yesterday);
            rc.SetCustomizedString("PropertyPageCaptionGroupsAndColumns", global::SQLDataGridUserCtrl.WinGrid_Str.PropertyPageCaptionGroupsAndColumns);
            // Row filter drop-down and operator texts, shown when row filtering is enabled.
            rc.SetCustomizedString("RowFilterDialogBlanksItem", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDialogBlanksItem);
            rc.SetCustomizedString("RowFilterDialogDBNullItem", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDialogDBNullItem);
            rc.SetCustomizedString("RowFilterDialogEmptyTextItem", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDialogEmptyTextItem);
            rc.SetCustomizedString("RowFilterDialogOperandHeaderCaption", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDialogOperandHeaderCaption);
            rc.SetCustomizedString("RowFilterDialogOperatorHeaderCaption", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDialogOperatorHeaderCaption);
            rc.SetCustomizedString("RowFilterDialogTitlePrefix", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDialogTitlePrefix);
            rc.SetCustomizedString("RowFilterDropDown_Operator_Contains", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDown_Operator_Contains);
            rc.SetCustomizedString("RowFilterDropDown_Operator_DoesNotContain", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDown_Operator_DoesNotContain);
            rc.SetCustomizedString("RowFilterDropDown_Operator_DoesNotEndWith", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDown_Operator_DoesNotEndWith);
            rc.SetCustomizedString("RowFilterDropDown_Operator_DoesNotMatch", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDown_Operator_DoesNotMatch);
            rc.SetCustomizedString("RowFilterDropDown_Operator_DoesNotStartWith", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDown_Operator_DoesNotStartWith);
            rc.SetCustomizedString("RowFilterDropDown_Operator_EndsWith", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDown_Operator_EndsWith);
            rc.SetCustomizedString("RowFilterDropDown_Operator_Equals", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDown_Operator_Equals);
            rc.SetCustomizedString("RowFilterDropDown_Operator_GreaterThan", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDown_Operator_GreaterThan);
            rc.SetCustomizedString("RowFilterDropDown_Operator_GreaterThanOrEqualTo", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDown_Operator_GreaterThanOrEqualTo);
            rc.SetCustomizedString("RowFilterDropDown_Operator_LessThan", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDown_Operator_LessThan);
            rc.SetCustomizedString("RowFilterDropDown_Operator_LessThanOrEqualTo", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDown_Operator_LessThanOrEqualTo);
            rc.SetCustomizedString("RowFilterDropDown_Operator_Like", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDown_Operator_Like);
            rc.SetCustomizedString("RowFilterDropDown_Operator_Match", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDown_Operator_Match);
            rc.SetCustomizedString("RowFilterDropDown_Operator_NotEquals", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDown_Operator_NotEquals);
            rc.SetCustomizedString("RowFilterDropDown_Operator_NotLike", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDown_Operator_NotLike);
            rc.SetCustomizedString("RowFilterDropDown_Operator_StartsWith", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDown_Operator_StartsWith);
            rc.SetCustomizedString("RowFilterDropDownAllItem", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDownAllItem);
            rc.SetCustomizedString("RowFilterDropDownBlanksItem", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDownBlanksItem);
            rc.SetCustomizedString("RowFilterDropDownCustomItem", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDownCustomItem);
            rc.SetCustomizedString("RowFilterDropDownEquals", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDownEquals);
            rc.SetCustomizedString("RowFilterDropDownGreaterThan", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDownGreaterThan);
            rc.SetCustomizedString("RowFilterDropDownGreaterThanOrEqualTo", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDownGreaterThanOrEqualTo);
            rc.SetCustomizedString("RowFilterDropDownLessThan", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDownLessThan);
            rc.SetCustomizedString("RowFilterDropDownLessThanOrEqualTo", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDownLessThanOrEqualTo);
            rc.SetCustomizedString("RowFilterDropDownLike", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDownLike);
            rc.SetCustomizedString("RowFilterDropDownMatch", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDownMatch);
            rc.SetCustomizedString("RowFilterDropDownNonBlanksItem", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDownNonBlanksItem);
            rc.SetCustomizedString("RowFilterDropDownNotEquals", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterDropDownNotEquals);
            rc.SetCustomizedString("RowFilterLogicalOperator_And", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterLogicalOperator_And);
            rc.SetCustomizedString("RowFilterLogicalOperator_Or", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterLogicalOperator_Or);
            rc.SetCustomizedString("RowFilterPatternCaption", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterPatternCaption);
            rc.SetCustomizedString("RowFilterPatternError", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterPatternError);
            rc.SetCustomizedString("RowFilterPatternException", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterPatternException);
            rc.SetCustomizedString("RowFilterRegexError", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterRegexError);
            rc.SetCustomizedString("RowFilterRegexErrorCaption", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterRegexErrorCaption);
            rc.SetCustomizedString("RowFilterRegexException", global::SQLDataGridUserCtrl.WinGrid_Str.RowFilterRegexException);
            // Summary dialog and summary caption texts, used when ColumnAggregateEnable allows row
            // summaries.
            rc.SetCustomizedString("SummaryDialog_Button_Cancel", global::SQLDataGridUserCtrl.WinGrid_Str.SummaryDialog_Button_Cancel);
            rc.SetCustomizedString("SummaryDialog_Button_OK", global::SQLDataGridUserCtrl.WinGrid_Str.SummaryDialog_Button_OK);
            rc.SetCustomizedString("SummaryDialogAverage", global::SQLDataGridUserCtrl.WinGrid_Str.SummaryDialogAverage);
            rc.SetCustomizedString("SummaryDialogAverage_AccessibleDescription", global::SQLDataGridUserCtrl.WinGrid_Str.SummaryDialogAverage_AccessibleDescription);
            rc.SetCustomizedString("SummaryDialogCount", global::SQLDataGridUserCtrl.WinGrid_Str.SummaryDialogCount);
            rc.SetCustomizedString("SummaryDialogCount_AccessibleDescription", global::SQLDataGridUserCtrl.WinGrid_Str.SummaryDialogCount_AccessibleDescription);
            rc.SetCustomizedString("SummaryDialogMaximum", global::SQLDataGridUserCtrl.WinGrid_Str.SummaryDialogMaximum);
            rc.SetCustomizedString("SummaryDialogMaximum_AccessibleDescription", global::SQLDataGridUserCtrl.WinGrid_Str.SummaryDialogMaximum_AccessibleDescription);
            rc.SetCustomizedString("SummaryDialogMinimum", global::SQLDataGridUserCtrl.WinGrid_Str.SummaryDialogMinimum);
            rc.SetCustomizedString("SummaryDialogMinimum_AccessibleDescription", global::SQLDataGridUserCtrl.WinGrid_Str.SummaryDialogMinimum_AccessibleDescription);
            rc.SetCustomizedString("SummaryDialogNone", global::SQLDataGridUserCtrl.WinGrid_Str.SummaryDialogNone);
            rc.SetCustomizedString("SummaryDialogNone_AccessibleDescription", global::SQLDataGridUserCtrl.WinGrid_Str.SummaryDialogNone_AccessibleDescription);
            rc.SetCustomizedString("SummaryDialogSum", global::SQLDataGridUserCtrl.WinGrid_Str.SummaryDialogSum);
            rc.SetCustomizedString("SummaryDialogSum_AccessibleDescription", global::SQLDataGridUserCtrl.WinGrid_Str.SummaryDialogSum_AccessibleDescription);
            rc.SetCustomizedString("SummaryFooterCaption_ChildBandNonGroupByRows", global::SQLDataGridUserCtrl.WinGrid_Str.SummaryFooterCaption_ChildBandNonGroupByRows);
            rc.SetCustomizedString("SummaryFooterCaption_GroupByChildRows", global::SQLDataGridUserCtrl.WinGrid_Str.SummaryFooterCaption_GroupByChildRows);
            rc.SetCustomizedString("SummaryFooterCaption_RootRows", global::SQLDataGridUserCtrl.WinGrid_Str.SummaryFooterCaption_RootRows);
            rc.SetCustomizedString("SummaryTypeAverage", global::SQLDataGridUserCtrl.WinGrid_Str.SummaryTypeAverage);
            rc.SetCustomizedString("SummaryTypeCount", global::SQLDataGridUserCtrl.WinGrid_Str.SummaryTypeCount);
            rc.SetCustomizedString("SummaryTypeCustom", global::SQLDataGridUserCtrl.WinGrid_Str.SummaryTypeCustom);
            rc.SetCustomizedString("SummaryTypeMaximum", global::SQLDataGridUserCtrl.WinGrid_Str.SummaryTypeMaximum);
            rc.SetCustomizedString("SummaryTypeMinimum", global::SQLDataGridUserCtrl.WinGrid_Str.SummaryTypeMinimum);
            rc.SetCustomizedString("SummaryTypeSum", global::SQLDataGridUserCtrl.WinGrid_Str.SummaryTypeSum);
            rc.SetCustomizedString("SummaryValueInvalidDisplayFormat", global::SQLDataGridUserCtrl.WinGrid_Str.SummaryValueInvalidDisplayFormat);

        }
        #endregion

        #region Pass Through Events
        private void ultraGrid1_Click(object sender, EventArgs e)
        {
            // Raises the control's own Click event, so that a host subscribed to the user control
            // also sees grid clicks.
            this.OnClick(e) ;

            // When in a read/write enabled mode, update the control click action
            if (m_readonly)
            {
                // Read-only mode uses Edit; otherwise EditAndSelectText selects the cell text when
                // editing starts. The three cell handlers below apply the same rule.
                this.ultraGrid1.DisplayLayout.Override.CellClickAction = CellClickAction.Edit;
            }
            else
            {
                this.ultraGrid1.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            }
        }

        private void ultraGrid1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Passes the grid's mouse double-click on to the user control's own MouseDoubleClick
            // event.
            this.OnMouseDoubleClick(e);
        }

        private void ultraGrid1_MouseClick(object sender, MouseEventArgs e)
        {
            // Passes the grid's mouse click on to the user control's own MouseClick event.
            this.OnMouseClick(e);
        }

        private void ultraGrid1_ClickCellButton(object sender, EventArgs e)
        {
            // A cell button click is reported to hosts as a plain Click on the control.
            this.OnClick (e) ;

            // When in a read/write enabled mode, update the control click action
            if (m_readonly)
            {
                this.ultraGrid1.DisplayLayout.Override.CellClickAction = CellClickAction.Edit;
            }
            else
            {
                this.ultraGrid1.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            }
        }

        private void ultraGrid1_DoubleClickCell(object sender, EventArgs e)
        {
            // A cell double-click is reported to hosts as DoubleClick on the control.
            this.OnDoubleClick(e);

            // When in a read/write enabled mode, update the control click action
            if (m_readonly)
            {
                this.ultraGrid1.DisplayLayout.Override.CellClickAction = CellClickAction.Edit;
            }
            else
            {
                this.ultraGrid1.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
            }
        }
        #endregion

        #region Dispose Support Methods
        protected override void Dispose(bool disposing)
        {
            // Only the first call does the work. Disposing components also disposes the timer and
            // the menu, and the connections and workers are torn down only in the disposing path,
            // when components exists.
            if (!m_disposed)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                        // Runs after components, so the timer is gone before the workers are
                        // cancelled and waited on.
                        DisposeAllReferences();
                    }
                }
                m_disposed = true;
            }
            // The base dispose runs on every call, including repeated ones.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Method contains the code that performs unmanaged finalization.
        /// </summary>
        protected void DisposeAllReferences()
        {
            // ===============================================
            // First close active connections to the database
            // ===============================================
            if (dbconnect != null)
            {
                // The connection is closed before the workers are cancelled and waited on.
                dbconnect.close();
            }

            // ===============================================
            // Terminate background processing
            // ===============================================
            if (backgroundWorker1 != null)
            {
                if (backgroundWorker1.IsBusy)
                {
                    // Requests cancellation only. A worker that does not check CancellationPending
                    // keeps running until the wait below gives up.
                    backgroundWorker1.CancelAsync();
                }

                // Remove handlers
                //
                backgroundWorker1.DoWork -= new System.ComponentModel.DoWorkEventHandler(dbconnect.getDatasetAsync);
                // Removing the completion handler keeps a late completion from updating the grid
                // during teardown.
                backgroundWorker1.RunWorkerCompleted -=
                    new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
                
                // Wait up to 15 seconds for processing to cease
                //
                DateTime start = System.DateTime.Now;
                DateTime now = System.DateTime.Now;
                // Waits at most 15 seconds: the loop checks every 100 ms, which is about 150
                // checks, and blocks the disposing thread meanwhile.
                TimeSpan waitTime = new TimeSpan(0, 0, 15);

                while ((backgroundWorker1.IsBusy) && ((now - start) < waitTime))
                {
                    System.Threading.Thread.Sleep(100);
                    now = System.DateTime.Now;
                }
                // The worker is disposed after the wait, even if it is still busy at that point.
                backgroundWorker1.Dispose();
                backgroundWorker1 = null;
            }

            if (backgroundWorker2 != null)
            {
                // Same sequence for the test worker: cancel, unhook, wait up to 15 seconds,
                // dispose.
                if (backgroundWorker2.IsBusy)
                {
                    backgroundWorker2.CancelAsync();
                }

                // Remove handlers
                //
                backgroundWorker2.DoWork -= new System.ComponentModel.DoWorkEventHandler(dbconnect.testConnection);
                // Removing the completion handler keeps a late test result from updating the
                // status label.
                backgroundWorker2.RunWorkerCompleted -=
                    new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);

                // Wait up to 15 seconds for processing to cease
                //
                DateTime start = System.DateTime.Now;
                DateTime now = System.DateTime.Now;
                TimeSpan waitTime = new TimeSpan(0, 0, 15);

                // Polls every 100 ms for up to 15 seconds, the same limit as the retrieval worker.
                while ((backgroundWorker2.IsBusy) && ((now - start) < waitTime))
                {
                    System.Threading.Thread.Sleep(100);
                    now = System.DateTime.Now;
                }
                // The test worker is disposed and cleared once its wait has ended.
                backgroundWorker2.Dispose();
                backgroundWorker2 = null;
            }

            if (backgroundWorkerCmdWrite != null)
            {
                // Same sequence for the write worker, so a write still running gets the full wait
                // as well.
                if (backgroundWorkerCmdWrite.IsBusy)
                {
                    backgroundWorkerCmdWrite.CancelAsync();
                }

                // Remove handlers
                //
                backgroundWorkerCmdWrite.DoWork -= new System.ComponentModel.DoWorkEventHandler(dbconnect.writeDatasetAsync);
                // Removing the completion handler keeps a late write result from calling
                // AcceptChanges on data being disposed.
                backgroundWorkerCmdWrite.RunWorkerCompleted -=
                    new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerCmdWrite_RunWorkerCompleted);

                // Wait up to 15 seconds for processing to cease
                //
                DateTime start = System.DateTime.Now;
                DateTime now = System.DateTime.Now;
                TimeSpan waitTime = new TimeSpan(0, 0, 15);

                // Polls every 100 ms for up to 15 seconds, the same limit as the other workers.
                while ((backgroundWorkerCmdWrite.IsBusy) && ((now - start) < waitTime))
                {
                    System.Threading.Thread.Sleep(100);
                    now = System.DateTime.Now;
                }
                // The write worker is disposed and cleared once its wait has ended.
                backgroundWorkerCmdWrite.Dispose();
                backgroundWorkerCmdWrite = null;
            }

            // ===============================================
            // Terminate internal member objects
            // ===============================================
            if (bindingSource1 != null)
            {
                // The BindingSource is disposed after the workers, so no completion handler can
                // rebind it.
                bindingSource1.Dispose();
                bindingSource1 = null;
            }

            if (dbconnect != null)
            {
                // Disposed last, because the workers were bound to its methods. Clearing the
                // reference makes the forwarding properties return their defaults.
                dbconnect.Dispose();
                dbconnect = null;
            }
        }
        #endregion
    }
}
