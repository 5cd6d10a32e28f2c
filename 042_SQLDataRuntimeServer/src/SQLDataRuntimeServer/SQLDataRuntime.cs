/*
 * Moves records between a SQL Server table and two sets of per-column attributes: "tmp" attributes
 * that this object creates for each column, and assigned attributes that the user binds per
 * column. Writes to command attributes arrive through SetHandler, which passes them to OnNew
 * handlers. A handler checks the object's state, copies values into the column collection, starts
 * a DcmAccess operation and answers the write as pending. Each Execute cycle polls DcmAccess,
 * finishes reads, writes and attribute writes, sends the stored response and clears the command
 * bits. LastCmdStartTime is the shared busy marker: StartCommandTiming sets it, CommandInProgress
 * refuses new commands while it is set, and Execute clears it once nothing is outstanding. Startup
 * must follow Initialize, because every attribute accessor goes through the site that Initialize
 * stores.
 */
using ArchestrA.Core;
using ElleLix.Database.ConnectionManager;
using ElleLix.Diagnostics;
using ArchestrA.MessageExchange;
using ElleLix.RuntimeServices;
using SqlDataCommon;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal; 
using System.Text;
using System.Threading;
using System.Xml;

namespace SQLDataRuntimeServer
{
    //------------------------------------------
    // The SQLDataRuntime class represents the actual primitive that performs the functionality of retrieving and storing
    // data records in a SQL Server database.
    // 
    // This primitive provides the binding between the Column definitions as defined by the primitive, and the Attribute
    // bindings as established by the user. In addition, this primitive provides the interface between the Attributes and
    // the database.
    //------------------------------------------
    [Guid("7CE90F4D-58CF-448E-A92A-D36CA1F83F74"), ComVisible(true), ProgId("Galleto.SQLDataRuntime.3")]
    [SuppressUnmanagedCodeSecurity]
    public partial class SQLDataRuntime : IPrimitiveRuntime, IPrimitiveDeployment
    {
        // Member Variables
        DcmAccess dcmAccess = new DcmAccess();                  // Connection and configuration object
        /// <summary>
        /// Column definitions keyed by field name, filled once by LoadColumnDefinitions during
        /// Startup. dcmAccess.Initialize receives this same dictionary instance, and every copy
        /// routine below walks its values. Dictionary.Add throws on a repeated key, so each FIELD
        /// element in the table definition must have a distinct fieldname, or loading stops at the
        /// duplicate.
        /// </summary>
        Dictionary<string, DcmAccess.DbColumn> Columns = new Dictionary<string, DcmAccess.DbColumn>();

        /// <summary>
        /// DateTime.MinValue means no command is running. CommandInProgress treats any other value
        /// as busy. Execute puts it back to MinValue only on a cycle where AsynchOperationActive
        /// reports nothing outstanding.
        /// </summary>
        DateTime LastCmdStartTime = DateTime.MinValue;          // Retains the start time of the last primitive command
        /// <summary>
        /// Set by the routines that write assigned attributes. Execute compares it with
        /// AttrWriteInhibitDelay to release SemaphoreAttrWrite, and ManageAsynchronousAttrWrite
        /// uses it for its 30-second pending window.
        /// </summary>
        DateTime LastAttrWriteStartTime = DateTime.MinValue;    // Retains the start time of the last attribute write command
        /// <summary>
        /// Holds MinValue while disconnected. Execute sets it on the cycle where a connection is
        /// first seen and derives DBConnectionUpTime from it.
        /// </summary>
        DateTime LastConnectionStartTime = DateTime.MinValue;   // Retains the time when the database connection was established

        // The MyTagname variable is important when diagnosing problems with a communication driver.
        // The variable is to be initialized to the tagname of the attribute being scanned.

        string myTagName = "";

        #region PrimitiveProperties
        // Named access to the indexed Attributes
        private string aaDBName { get { return GetStringNoNulls((short)ID.DBName); } }
        /// <summary>
        /// Each aa property reads or writes one primitive attribute through site2, addressed by its
        /// ID value. String getters go through GetStringNoNulls, so callers get "" rather than
        /// null. Properties with only a setter are outputs that this class publishes but never
        /// reads back.
        /// </summary>
        private string aaDBTableName { get { return GetStringNoNulls((short)ID.DBTableName); } }
        private string aaDBServerName { get { return GetStringNoNulls((short)ID.DBServerName); } }

        /// <summary>
        /// XML table definition that LoadColumnDefinitions parses; each FIELD element in it becomes
        /// one Column.
        /// </summary>
        private string aa_TableDef { get { return GetStringNoNulls((short)ID._TableDef); } }

        /// <summary>
        /// Command bits such as this one follow one lifecycle. A handler latches the bit true when
        /// it starts an asynchronous operation. One of Execute's Manage routines clears it when the
        /// operation ends. ResetAllCommands clears every bit at startup.
        /// </summary>
        private bool aaAttrToDBAppendCmd { get { return site2.GetBoolean((short)ID.AttrToDBAppendCmd); } set { site2.PutBoolean((short)ID.AttrToDBAppendCmd, value); } }
        private string aaQueryString { get { return GetStringNoNulls((short)ID.QueryString); } set { site2.PutString((short)ID.QueryString, value); } }
        private bool aaDBToTempCmd { get { return site2.GetBoolean((short)ID.DBToTempCmd); } set { site2.PutBoolean((short)ID.DBToTempCmd, value); } }
        private string aaErrorDesc { get { return GetStringNoNulls((short)ID.ErrorDesc); } set { site2.PutString((short)ID.ErrorDesc, value); } }
        private bool aaAttrToDBReplaceCmd { get { return site2.GetBoolean((short)ID.AttrToDBReplaceCmd); } set { site2.PutBoolean((short)ID.AttrToDBReplaceCmd, value); } }
        private bool aaDBToAttrCmd { get { return site2.GetBoolean((short)ID.DBToAttrCmd); } set { site2.PutBoolean((short)ID.DBToAttrCmd, value); } }
        private bool aaTempToDBReplaceCmd { get { return site2.GetBoolean((short)ID.TempToDBReplaceCmd); } set { site2.PutBoolean((short)ID.TempToDBReplaceCmd, value); } }
        private bool aaTempToDBAppendCmd { get { return site2.GetBoolean((short)ID.TempToDBAppendCmd); } set { site2.PutBoolean((short)ID.TempToDBAppendCmd, value); } }
        private bool aaAttrWriteComplete { set { site2.PutBoolean((short)ID.AttrWriteComplete, value); } }
        private bool aaErrorDBRead { set { site2.PutBoolean((short)ID.ErrorDBRead, value); } }
        /// <summary>
        /// Number of milliseconds a write, replace or delete may take before
        /// ManageAsynchronousDatabaseWrite treats it as timed out. OnNewDBWriteTimeout rejects
        /// negative values.
        /// </summary>
        private int aaDBWriteTimeout { get { return site2.GetInteger((short)ID.DBWriteTimeout); } set { site2.PutInteger((short)ID.DBWriteTimeout, value); } }

        private bool aaTempToAttrCmd { get { return site2.GetBoolean((short)ID.TempToAttrCmd); } set { site2.PutBoolean((short)ID.TempToAttrCmd, value); } }
        private bool aaRecordDeleteCmd { get { return site2.GetBoolean((short)ID.RecordDeleteCmd); } set { site2.PutBoolean((short)ID.RecordDeleteCmd, value); } }

        private bool aaAttrToTempCmd { set { site2.PutBoolean((short)ID.AttrToTempCmd, value); } }
        private bool aaErrorDBWrite { set { site2.PutBoolean((short)ID.ErrorDBWrite, value); } }
        private bool aaErrorDeletingDBRecord { set { site2.PutBoolean((short)ID.ErrorDeletingDBRecord, value); } }

        private bool aaRecordSelectNextCmd { get { return site2.GetBoolean((short)ID.RecordSelectNextCmd); } set { site2.PutBoolean((short)ID.RecordSelectNextCmd, value); } }
        private bool aaRecordSelectPreviousCmd { get { return site2.GetBoolean((short)ID.RecordSelectPreviousCmd); } set { site2.PutBoolean((short)ID.RecordSelectPreviousCmd, value); } }
        private bool aaRecordLastSelected { set { site2.PutBoolean((short)ID.RecordLastSelected, value); } }
        private bool aaRecordFirstSelected { set { site2.PutBoolean((short)ID.RecordFirstSelected, value); } }
        /// <summary>
        /// One-based position of the selected row shown to users. dcmAccess.SelectedIndex is
        /// zero-based, so the code keeps this equal to SelectedIndex + 1. It is 0 after a failed
        /// read.
        /// </summary>
        private int aaRecordCurrentIndex { get { return site2.GetInteger((short)ID.RecordCurrentIndex); } set { site2.PutInteger((short)ID.RecordCurrentIndex, value); } }

        private int aaDCMConnectionTimeout { get { return site2.GetInteger((short)ID.DCMConnectionTimeout); } set { site2.PutInteger((short)ID.DCMConnectionTimeout, value); } }
        private int aaMaxConnections { get { return site2.GetInteger((short)ID.MaxConnections); } set { site2.PutInteger((short)ID.MaxConnections, value); } }
        private int aaMaxRecords { get { return site2.GetInteger((short)ID.MaxRecords); } set { site2.PutInteger((short)ID.MaxRecords, value); } }
        private int aaCommandTimeout { get { return site2.GetInteger((short)ID.CommandTimeout); } set { site2.PutInteger((short)ID.CommandTimeout, value); } }
        private bool aaAutoUpdateSelection { get { return site2.GetBoolean((short)ID.AutoUpdateSelection); } set { site2.PutBoolean((short)ID.AutoUpdateSelection, value); } }

        /// <summary>
        /// Recomputed on every Execute cycle from the five write-type command bits, so it is true
        /// exactly while one of them is latched. The DB write handlers refuse to start while it is
        /// set.
        /// </summary>
        private bool aaSemaphoreDBWrite { get { return site2.GetBoolean((short)ID.SemaphoreDBWrite); } set { site2.PutBoolean((short)ID.SemaphoreDBWrite, value); } }
        /// <summary>
        /// Set after assigned attributes are written, but only when AttrWriteInhibitDelay is above
        /// zero. Execute clears it once that many milliseconds have passed since
        /// LastAttrWriteStartTime. Until then, commands that would write assigned attributes again
        /// are refused with SEMAPHORE_ACTIVE.
        /// </summary>
        private bool aaSemaphoreAttrWrite { get { return site2.GetBoolean((short)ID.SemaphoreAttrWrite); } set { site2.PutBoolean((short)ID.SemaphoreAttrWrite, value); } }
        private int aaAttrWriteInhibitDelay { get { return site2.GetInteger((short)ID.AttrWriteInhibitDelay); } set { site2.PutInteger((short)ID.AttrWriteInhibitDelay, value); } }

        private bool aaErrorSelectNextRecord { set { site2.PutBoolean((short)ID.ErrorSelectNextRecord, value); } }
        private int aaErrorCode { set { site2.PutInteger((short)ID.ErrorCode, value); } }
        /// <summary>
        /// Holds the password in the form that RandomPermutationCipher.EncryptString produces.
        /// Startup decrypts it into the password field, and OnNew_UserPassword encrypts each new
        /// value before storing it here.
        /// </summary>
        private string aa_UserPassword { get { return GetStringNoNulls((short)ID._UserPassword); } set { site2.PutString((short)ID._UserPassword, value); } }
        private string aa_UserName { get { return GetStringNoNulls((short)ID._UserName); } }

        private int aaRecordCnt { get { return site2.GetInteger((short)ID.RecordCnt); } set { site2.PutInteger((short)ID.RecordCnt, value); } }

        private bool aaErrorsResetAllCmd { set { site2.PutBoolean((short)ID.ErrorsResetAllCmd, value); } }
        private string aaQueryColumnName { get { return GetStringNoNulls((short)ID.QueryColumnName); } set { site2.PutString((short)ID.QueryColumnName, value); } }
        private string aaQueryColumnValue { get { return GetStringNoNulls((short)ID.QueryColumnValue); } set { site2.PutString((short)ID.QueryColumnValue, value); } }
        private bool aaQueryStringEnable { get { return site2.GetBoolean((short)ID.QueryStringEnable); } }
        private bool aaAttrWriteCompleteResetCmd { set { site2.PutBoolean((short)ID.AttrWriteCompleteResetCmd, value); } }
        private bool aaRecordSingleSelected { set { site2.PutBoolean((short)ID.RecordSingleSelected, value); } }

        private string aa_IdentityColumnName { get { return GetStringNoNulls((short)ID._IdentityColumnName); } }
        private string aa_Domain { get { return GetStringNoNulls((short)ID._Domain); } }
        private string aa_ConnectionString { set { site2.PutString((short)ID._ConnectionString, value); } }
        /// <summary>
        /// The stored ordinal of the custom enum is cast directly to AuthenticationMode, so the
        /// numeric order of the C# enum must match the enumeration order of the attribute.
        /// </summary>
        private AuthenticationMode aaAuthenticationMode { get { return (AuthenticationMode)site2.GetCustomEnum((short)ID.AuthenicationMode); } }

        private bool aaTempAttrQualityResetCmd { set { site2.PutBoolean((short)ID.TempAttrQualityResetCmd, value); } }
        private bool aaTempToDBQualityIgnore { get { return site2.GetBoolean((short)ID.TempToDBQualityIgnore); } }
        private bool aaTempToAttrQualityIgnore { get { return site2.GetBoolean((short)ID.TempToAttrQualityIgnore); } }
        private bool aaAttrToDBQualityIgnore { get { return site2.GetBoolean((short)ID.AttrToDBQualityIgnore); } }

        private bool aaDBConnectStateCmd { set { site2.PutBoolean((short)ID.DBConnectStateCmd, value); } }
        private bool aaDBAutoConnect { get { return site2.GetBoolean((short)ID.DBAutoConnect); } set { site2.PutBoolean((short)ID.DBAutoConnect, value); } }
        private bool aaDBConnectState { get { return site2.GetBoolean((short)ID.DBConnectState); } set { site2.PutBoolean((short)ID.DBConnectState, value); } }

        private bool aaErrorSelectPreviousRecord { set { site2.PutBoolean((short)ID.ErrorSelectPreviousRecord, value); } }
        private int aaDBWriteCnt { get { return site2.GetInteger((short)ID.DBWriteCnt); } set { site2.PutInteger((short)ID.DBWriteCnt, value); } }
        private int aaDBWriteFailedCnt { get { return site2.GetInteger((short)ID.DBWriteFailedCnt); } set { site2.PutInteger((short)ID.DBWriteFailedCnt, value); } }
        private int aaDBReadFailedCnt { get { return site2.GetInteger((short)ID.DBReadFailedCnt); } set { site2.PutInteger((short)ID.DBReadFailedCnt, value); } }
        private int aaDBReadCnt { get { return site2.GetInteger((short)ID.DBReadCnt); } set { site2.PutInteger((short)ID.DBReadCnt, value); } }
        private int aaLastCmdExecutionDuration { set { site2.PutInteger((short)ID.LastCmdExecutionDuration, value); } }
        private TimeSpan aaDBConnectionUpTime
        {
            set
            {
                VB_LARGE_INTEGER result;
                // VB_LARGE_INTEGER carries the 64-bit tick count as two 32-bit halves. The low
                // half is masked from the bottom 32 bits, and the high half is the count shifted
                // right by 32. For example, 0x100000005 ticks gives LowPart 5 and HighPart 1.
                result.LowPart = (int)(value.Ticks & 0xFFFFFFFF);
                result.HighPart = (int)(value.Ticks >> 32);
                site2.PutElapsedTime((short)ID.DBConnectionUpTime, ref result);
            }
        }

        private bool aaDiagnosticsResetCmd { set { site2.PutBoolean((short)ID.DiagnosticsResetCmd, value); } }
        private bool aaDBReadOnly { get { return site2.GetBoolean((short)ID.DBReadOnly); } }

        private bool aaErrorSelectFirstRecord { set { site2.PutBoolean((short)ID.ErrorSelectFirstRecord, value); } }
        private bool aaErrorSelectLastRecord { set { site2.PutBoolean((short)ID.ErrorSelectLastRecord, value); } }
        private bool aaRecordSelectFirstCmd { get { return site2.GetBoolean((short)ID.RecordSelectFirstCmd); } set { site2.PutBoolean((short)ID.RecordSelectFirstCmd, value); } }
        private bool aaRecordSelectLastCmd { get { return site2.GetBoolean((short)ID.RecordSelectLastCmd); } set { site2.PutBoolean((short)ID.RecordSelectLastCmd, value); } }

        private bool aaUseDatabaseView { get { return site2.GetBoolean((short)ID.UseDatabaseView); } }

        /// <summary>
        /// Exposes the status array object created in Initialize. PopulateWriteStatusAttribute
        /// fills it, and it is addressed by the 1-based index that LoadColumnDefinitions gives each
        /// column.
        /// </summary>
        private AttrWriteStatusClass aaAttrWriteStatus { get { return AttrWriteStatus; } }

        #endregion

        #region IPrimitiveRuntime interface
        //--------------------------------------------------------------------
        // The Initialize sub is called after the class is instantiated. 
        //--------------------------------------------------------------------
        public void Initialize(Int16 PrimitiveId, ElleLix.Core.IPrimitiveRuntimeSite pSite)
        {
            // Two interface views of the same site are kept. site is used for SetAttribute and
            // AddAttribute. site2 is used for the typed get and put calls behind every aa
            // property. This must happen before Startup, which reads attributes through site2.
            site2 = (ElleLix.Core.IPrimitiveRuntimeSite2)pSite;
            site = pSite;
            primitiveId = PrimitiveId;
            // The write-status object is created before any column exists. LoadColumnDefinitions
            // later sizes it to the number of loaded columns.
            AttrWriteStatus = new AttrWriteStatusClass(this);
        }

        //--------------------------------------------------------------------
        // The Startup sub is where each attribute object is initialized to 
        // its initial value.
        //--------------------------------------------------------------------
        public void Startup(ref StartupInfo startInfo)
        {
            // An exception anywhere below stops the remaining startup steps. It is written to the
            // log, and Startup itself still returns normally to the engine.
            try
            {
                // Configure to use the OrdinalEnum function to convert MxValue Enums to a number
                MxAttribute.OrdinalEnum = true;

                // Retrieve the runtime tagname for diagnostics purposes.
                myTagName = MyTagname();
                // myTagName is fetched early because two things use it: the connection name here,
                // and the AttrWriteStatus reference that LoadColumnDefinitions builds for each
                // column.
                dcmAccess.ConnectionName = myTagName;

                // ArchestraUser authentication passes no credentials, so the stored password is
                // decrypted only for SQL and Windows authentication. The plain text lands in the
                // password field, which the matching Initialize overload below receives.
                if (aaAuthenticationMode != AuthenticationMode.ArchestraUser)
                {
                    var pc = new RandomPermutationCipher();
                    password = pc.DecryptString(aa_UserPassword);
                }

                // Every command bit is cleared before Execute first runs. Otherwise a bit left
                // true in the stored attribute values would look like an operation in progress to
                // the Manage routines and to AsynchOperationActive.
                ResetAllCommands();

                // Only on the first start after a download are the duration and the error outputs
                // reset. Other startup contexts keep their previous values.
                if (startInfo.startupContext == ESTARTUPCONTEXT.S_FRESH)
                {
                    // If this is the first startup after download, clear retentive internal values that have no retentive attribute
                    aaLastCmdExecutionDuration = 0;                 // reset last command execution time

                    // Initialize the error description output variable
                    SetErrorMessage((int)Error.SUCCESSFUL);
                   
                }

                // ReadonlyDBAccess takes a snapshot of DBReadOnly at startup. The write and delete
                // handlers test this field rather than the attribute.
                ReadonlyDBAccess = aaDBReadOnly;

                // Clear the collection of column definitions and re-load them
                LoadColumnDefinitions();

                // Initialize the Database access layer and connection object
                switch (aaAuthenticationMode)
                {
                    // Each authentication mode calls a different Initialize overload.
                    // ArchestraUser passes no credentials, SQLUser passes user name and password,
                    // and WindowsUser adds the domain. Every overload receives the Columns
                    // dictionary that LoadColumnDefinitions has already filled, so that call must
                    // stay above this switch.
                    case AuthenticationMode.ArchestraUser:
                        dcmAccess.Initialize(aaDBServerName, aaDBName, aaDBReadOnly, aaDBTableName, aaUseDatabaseView,
                            Columns, aa_IdentityColumnName, aaDCMConnectionTimeout, aaMaxConnections, aaMaxRecords);
                        break;
                    case AuthenticationMode.SQLUser:
                        dcmAccess.Initialize(aaDBServerName, aaDBName, aaDBReadOnly, aaDBTableName, aaUseDatabaseView, aa_UserName, password, 
                            Columns, aa_IdentityColumnName, aaDCMConnectionTimeout, aaMaxConnections, aaMaxRecords);
                        break;
                    case AuthenticationMode.WindowsUser:
                        dcmAccess.Initialize(aaDBServerName, aaDBName, aaDBReadOnly, aaDBTableName, aaUseDatabaseView, aa_Domain, aa_UserName, password, 
                            Columns, aa_IdentityColumnName, aaDCMConnectionTimeout, aaMaxConnections, aaMaxRecords);
                        break;

                }

               
                // The command timeout is applied after Initialize. OnNewCommandTimeout later
                // updates both dcmAccess and the attribute when the value changes.
                dcmAccess.CommandTimeout = aaCommandTimeout;

                // Present the connection string to the user
                // If SQL authentication is used, the password must be removed first
                if (aaAuthenticationMode != AuthenticationMode.SQLUser)
                {
                    // For modes other than SQLUser, the connection string is published exactly as
                    // dcmAccess built it.
                    aa_ConnectionString = dcmAccess.ConnectionString;                    
                }
                else
                {
                    // For SQL authentication, everything after the first "Password=" is replaced
                    // by a fixed placeholder. The published string keeps the settings before the
                    // password key but drops everything after it. For example,
                    // "Server=s;Password=p;Timeout=5" is published as "Server=s;Password="
                    // followed by the placeholder.
                    var cs = dcmAccess.ConnectionString;
                    var index = cs.IndexOf("Password=") + "Password=".Length;
                    aa_ConnectionString = cs.Substring(0, index) + "<Nice Try!>";
                }

                // Make initial database connection asynchronously.
                if (aaDBAutoConnect)
                {
                    // initializingCommandsRunning marks this startup connection so that the
                    // SetScanState(false) call below does not cancel it through CancelOperation.
                    dcmAccess.initializingCommandsRunning = true;
                    dcmAccess.CreateNewConnection();
                }

                // Configure an automatic data selection update, if configured
                dcmAccess.UpdateSelectionOnAppendReplace = aaAutoUpdateSelection;

                // Default onscan setting to false
                // This will open Autoconnect, if enabled.
                SetScanState(false);
            }
            catch (Exception ex)
            {
                // Only the message and stack trace reach the log; the engine receives no failure
                // indication from Startup.
                Logger.LogError(ex.Message + ": " + System.Environment.NewLine + ex.StackTrace); ;
            }
        }

        //--------------------------------------------------------------------
        // The SetScanState is called by the engine just before Scan goes
        // to true (enabled) or false (disabled).
        //--------------------------------------------------------------------
        public void SetScanState(bool OnScan)
        {
            try
            {
                if (!OnScan)
                {
                    // Cancel the active command queued to the DCM Manager
                    // If instantiating a new connection with auto-connect set, allow it to complete
                    if (dcmAccess.CommandInProgress && !dcmAccess.initializingCommandsRunning)
                    {
                        dcmAccess.CancelOperation();
                    }
                }

                // Initialize the quality of the 'tmp' attributes to a known value
                if (OnScan)
                {
                    // On scan, each existing temp attribute keeps its value but gets Initializing
                    // quality. Off scan, the else branch gives it Bad quality instead. Columns
                    // with access None are skipped, because LoadColumnDefinitions never creates a
                    // temp attribute for them.
                    foreach (Column column in Columns.Values)
                    {
                        // Only update pre-existing columns
                        if (column.TempAttributeExists())
                            column.SetTempAttribute(column.TempAttributeValue, (short)aaQuality.FromDataQuality(DataQuality.Initializing));
                    }
                }
                else
                {
                    foreach (Column column in Columns.Values)
                    {
                        // Only update pre-existing columns
                        if (column.TempAttributeExists())
                            column.SetTempAttribute(column.TempAttributeValue, (short)aaQuality.FromDataQuality(DataQuality.Bad));
                    }
                }

                // onScan is updated last, after the cancel and the quality changes. Every command
                // handler checks this field before starting work, so commands are refused from
                // here on when going off scan.
                onScan = OnScan;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message + ": " + System.Environment.NewLine + ex.StackTrace);
            }
        }

        //------------------------------------------------------------------
        // The Execute sub is called when the Object is to perform its cyclic 
        // activity.
        //------------------------------------------------------------------
        public void Execute()
        {
            try
            {

                // Maintain a user-readable status of the database connection

                bool connected = dcmAccess.ConnectionStatus == DCMConnectionStatus.Connected;
                // DBConnectState still holds the previous cycle's value until it is overwritten
                // below. Comparing it with the live DcmAccess status is how the connect and
                // disconnect transitions are detected.
                if (!connected)
                {
                    if (aaDBConnectState)
                    {
                        // Connected-to-disconnected transition: the start time is cleared, and the
                        // up time computed below is forced to zero while disconnected.
                        LastConnectionStartTime = DateTime.MinValue;
                    }
                    
                    // If a disconnect was requested, we are now disconnected, which leaves an error state.
                    // Clear this error state by setting the error message, which overwrites 
                    // the outstanding error message from the old connection.
                    //
                    if (disconnectRequested) 
                    {
                        // The flag is consumed here, so only the first disconnected cycle after a
                        // manual disconnect replaces the message.
                        SetErrorMessage((int)Error.SUCCESSFUL);
                        disconnectRequested = false;
                    }
                }
                else
                {
                    if(!aaDBConnectState)
                    {
                        // Disconnected-to-connected transition: up time counts from the cycle in
                        // which the connection was first observed, not from the moment it was
                        // made.
                        LastConnectionStartTime = DateTime.Now;
                    }
                }
                aaDBConnectState = connected;

                // Set outputs if the SQL transaction is complete.
                if (dcmAccess.ConnectionComplete)
                {
                    // ConnectionComplete is a one-shot flag from DcmAccess. Failed and
                    // Success_With_Info both publish the DCM exception text through
                    // DCM_COMMAND_FAILURE, and any other status clears the message. The flag is
                    // then reset, so this block runs once per completion.
                    if (dcmAccess.CommandStatus == DCMCommandStatus.Failed || dcmAccess.CommandStatus == DCMCommandStatus.Success_With_Info)
                    {
                        SetErrorMessage((int)Error.DCM_COMMAND_FAILURE);
                    }
                    else
                    {
                        SetErrorMessage((int)Error.SUCCESSFUL);
                    }
                    dcmAccess.ConnectionComplete = false;
                }

                // Maintain state for the Auto-Connect feature
                if (aaDBAutoConnect)
                {
                    // With AutoConnect on, the manual command bit simply follows the live
                    // connection state. OnNewDBConnectStateCmd refuses writes to it in that mode.
                    aaDBConnectStateCmd = aaDBConnectState;
                }


                // Example: a connection first seen at 10:00:00 and a current time of 10:02:30 give
                // an up time of 150 seconds. While disconnected, the value is zero.
                aaDBConnectionUpTime = connected ? DateTime.Now - LastConnectionStartTime : TimeSpan.Zero;

                // Test online attribute write inhibit timer
                if (aaSemaphoreAttrWrite && DateTime.Now - LastAttrWriteStartTime >= TimeSpan.FromMilliseconds(aaAttrWriteInhibitDelay))
                {
                    // Remove the write inhibitor on the online attributes
                    aaSemaphoreAttrWrite = false;
                }

                // Track execution time of the last completed or pending DB command.
                // The DCM Manager contains other diagnostic timing information 
                // which is preferred when it is available, as it doesn't contain
                // the delay between web calls.
                if (LastCmdStartTime != DateTime.MinValue)
                {
                    // If no commands are executing, display the time from DCM manager
                    // Exception: if a SELECT command is active and the database attribute output
                    // is the assigned attribute, prefer the LastCmdDuration, as otherwise it will
                    // increment until data is transferred to the last assigned attribute.
                    if (!DBToAttrPhaseTwo && DbCommandBitSet() && !DcmOperationActive())
                    {
                        // Example: DBToTempCmd is still set, but DcmAccess is no longer Pending or
                        // Querying, so the duration measured by DcmAccess is shown. While
                        // DcmAccess is Pending or Querying, or during phase two of a
                        // DB-to-attribute copy, the wall-clock time since StartCommandTiming is
                        // shown instead.
                        aaLastCmdExecutionDuration = (int)dcmAccess.LastCommandDuration.TotalMilliseconds;
                    }
                    else
                    {
                        // if a command is active, display the time since the command bit was set
                        var span = DateTime.Now - LastCmdStartTime;
                        aaLastCmdExecutionDuration = (int)span.TotalMilliseconds;
                    }
                }

                // Check the DCMConnection object State to see if the pending transaction has completed.
                ManageAsynchronousDatabaseRead();
                // Reads are handled before writes, and both before the attribute-write check. A
                // DB-to-attribute read that finishes this cycle sets DBToAttrPhaseTwo, and the
                // attribute writes it started are inspected in the same pass.
                ManageAsynchronousDatabaseWrite();

                // When database to attributes is configured as the destination, the DB Read 
                // phase must complete first. After reading is complete, check when the attribute writes were complete.
                ManageAsynchronousAttrWrite();


                // Maintain status on the last DB Command.
                if (!AsynchOperationActive())
                    LastCmdStartTime = DateTime.MinValue;   // Don't clear until the whole operation is complete

                // Record position flags. Example: with RecordCnt 3 and index 3, Last is true and
                // First and Single are false. With RecordCnt 0 and index 0, all three are false.
                var records = aaRecordCnt;
                var current = aaRecordCurrentIndex;
                aaRecordFirstSelected = current == 1;
                aaRecordLastSelected = records > 0 && current == records;
                aaRecordSingleSelected = records == 1;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message + ": " + System.Environment.NewLine + ex.StackTrace); ;
            }
        }

        //--------------------------------------------------------------------
        // Shutdown - normal shutdown at the end of a life-cycle including: 
        // shutdown due to deployment of updates; shutdown due to disabling of AutoBuild/AutoDeploy; shutdown due to disabling 
        // of a DYNAMIC primitive (Primitive::enable). It is recommended that the majority of the memory cleanup should be implemented here. 
        // Any lingering clean up should be done in destructor.
        //--------------------------------------------------------------------
        public void Shutdown()
        {
            try
            {
                // The per-column bindings were built with site2, so they are disposed before site
                // and site2 are released. dcmAccess is disposed last.
                Logger.LogEntryExit(myTagName + " is shutting down...");

                foreach (Column column in Columns.Values)
                {
                    column.AssignedAttribute.Dispose();
                }

                // Release COM objects and references
                System.Runtime.InteropServices.Marshal.ReleaseComObject(site);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(site2);

                // shutdown DB resources
                dcmAccess.Dispose();

                Logger.LogEntryExit(myTagName + " has shut down.");
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Message + ": " + System.Environment.NewLine + ex.StackTrace); ;
            }

        }

        //--------------------------------------------------------------------
        // GetStatusDescription - returns the text for a detailed error code.
        //--------------------------------------------------------------------
        public string GetStatusDescription(short DetailedErrorCode)
        {
            // Only these three codes have fixed text; handlers set them as plain detail codes
            // without the 11000 offset. Any other code returns the current ErrorDesc, including
            // the offset codes from ReportOperationalError, and SetErrorMessage filled ErrorDesc
            // when that error was reported.
            switch ((Error)DetailedErrorCode)
            {
                case Error.CANT_BE_NEGATIVE:
                    return "Value cannot be negative.";
                case Error.MUST_BE_GREATER_THAN_ZERO:
                    return "Value must be greater than zero";
                case Error.CANNOT_SET_VALUE:
                    return "Value not writeable.";
                default:
                    return aaErrorDesc;
            }
        }
        #endregion

        #region SetHandler

        //------------------------------------------------------------------
        // This subroutine is called after the client calls Write in the system
        // configuration. The value changed will be passed to the object by MxValue.
        // The Engine has already validated that the object has the write access to
        // the attribute based on the Attribute Data Type Definition.
        //------------------------------------------------------------------
        public void SetHandler(ref ElleLix.Core.AttributeHandle Handle, ref SetInfo SetInfo, IMxValue MxValue, ref MxStatus Status)
        {
            try
            {
                // The status starts as success with category OK. Handlers change only Category and
                // detail, and the switch after the dispatch derives success from the final
                // category.
                Status.success = VARIANT_TRUE;
                Status.detectedBy = MxStatusSource.MxSourceRespondingAutomationObject;
                Status.Category = MxStatusCategory.MxCategoryOk;
                Status.detail = 0;

                // If it's a tag extended property write (which is not expected), call SetAttribute()
                if (Handle.shPropertyId != PROPERTY_ID_MX_VALUE)
                {
                    // Writes to properties other than the value are handed back to the site
                    // unchanged.
                    site.SetAttribute(ref Handle, MxValue);
                    return;
                }

                // it's an attribute value write; call the attribute internal write handler
                switch ((ID)Handle.shAttributeId)
                {
                    // Each case reads the value with the getter matching the attribute's type.
                    // Handlers that can answer asynchronously also receive SetInfo, whose response
                    // id and call context they may store for the later reply.
                    case ID.AttrToDBAppendCmd:
                        OnNewAttrToDBAppendCmd(MxValue.GetBoolean(), SetInfo, ref Status.Category, ref Status.detail);
                        break;
                    case ID.DBToTempCmd:
                        OnNewDBToTempCmd(MxValue.GetBoolean(), SetInfo, ref Status.Category, ref Status.detail);
                        break;
                    case ID.AttrToDBReplaceCmd:
                        OnNewAttrToDBReplaceCmd(MxValue.GetBoolean(), SetInfo, ref Status.Category, ref Status.detail);
                        break;
                    case ID.DBToAttrCmd:
                        OnNewDBToAttrCmd(MxValue.GetBoolean(), SetInfo, ref Status.Category, ref Status.detail);
                        break;

                    case ID.TempToDBReplaceCmd:
                        OnNewTempToDBReplaceCmd(MxValue.GetBoolean(), SetInfo, ref Status.Category, ref Status.detail);
                        break;
                    case ID.TempToDBAppendCmd:
                        OnNewTempToDBAppendCmd(MxValue.GetBoolean(), SetInfo, ref Status.Category, ref Status.detail);
                        break;
                    case ID.DBWriteTimeout:
                        OnNewDBWriteTimeout(MxValue.GetInteger(), ref Status.Category, ref Status.detail);
                        break;
                    case ID.TempToAttrCmd:
                        OnNewTempToAttrCmd(MxValue.GetBoolean(), SetInfo, ref Status.Category, ref Status.detail);
                        break;
                    case ID.RecordDeleteCmd:
                        OnNewRecordDeleteCmd(MxValue.GetBoolean(), SetInfo, ref Status.Category, ref Status.detail);
                        break;
                    case ID.AttrToTempCmd:
                        OnNewAttrToTempCmd(MxValue.GetBoolean(), ref Status.Category, ref Status.detail);
                        break;
                    case ID.RecordSelectNextCmd:
                        OnNewRecordSelectNextCmd(MxValue.GetBoolean(), SetInfo, ref Status.Category, ref Status.detail);
                        break;
                    case ID.RecordSelectPreviousCmd:
                        OnNewRecordSelectPreviousCmd(MxValue.GetBoolean(), SetInfo, ref Status.Category, ref Status.detail);
                        break;
                    case ID.AttrWriteInhibitDelay:
                        OnNewAttrWriteInhibitDelay(MxValue.GetInteger(), ref Status.Category, ref Status.detail);
                        break;
                    case ID._UserPassword:
                        OnNew_UserPassword(MxValue.GetString(), ref Status.Category, ref Status.detail);
                        break;

                    case ID.ErrorsResetAllCmd:
                        OnNewErrorsResetAllCmd(MxValue.GetBoolean(), ref Status.Category, ref Status.detail);
                        break;

                    case ID.AttrWriteCompleteResetCmd:
                        OnNewAttrWriteCompleteResetCmd(MxValue.GetBoolean(), ref Status.Category, ref Status.detail);
                        break;
                    case ID.TempAttrQualityResetCmd:
                        OnNewTempAttrQualityResetCmd(MxValue.GetBoolean(), ref Status.Category, ref Status.detail);
                        break;

                    case ID.QueryColumnName:
                        OnNewQueryColumnName(MxValue.GetString(), SetInfo, ref Status.Category, ref Status.detail);
                        break;
                    case ID.QueryColumnValue:
                        OnNewQueryColumnValue(MxValue.GetString(), SetInfo, ref Status.Category, ref Status.detail);
                        break;
                    case ID.QueryString:
                        OnNewQueryString(MxValue.GetString(), SetInfo, ref Status.Category, ref Status.detail);
                        break;
                    case ID.DBConnectStateCmd:
                        OnNewDBConnectStateCmd(MxValue.GetBoolean(), ref Status.Category, ref Status.detail);
                        break;
                    case ID.DBAutoConnect:
                        OnNewDBAutoConnect(MxValue.GetBoolean(), ref Status.Category, ref Status.detail);
                        break;
                        
                    case ID.DiagnosticsResetCmd:
                        OnNewDiagnosticsResetCmd(MxValue.GetBoolean(), ref Status.Category, ref Status.detail);
                        break;

                    case ID.RecordSelectFirstCmd:
                        OnNewRecordSelectFirstCmd(MxValue.GetBoolean(), SetInfo, ref Status.Category, ref Status.detail);
                        break;
                    case ID.RecordSelectLastCmd:
                        OnNewRecordSelectLastCmd(MxValue.GetBoolean(), SetInfo, ref Status.Category, ref Status.detail);
                        break;
                    case ID.AutoUpdateSelection:
                        OnNewAutoUpdateSelection(MxValue.GetBoolean(), SetInfo, ref Status.Category, ref Status.detail);
                        break;
                    case ID.DCMConnectionTimeout:
                        OnNewDCMConnectionTimeout(MxValue.GetInteger(), ref Status.Category, ref Status.detail);
                        break;
                    case ID.MaxConnections:
                        OnNewMaxConnections(MxValue.GetInteger(), ref Status.Category, ref Status.detail);
                        break;
                    case ID.MaxRecords:
                        OnNewMaxRecords(MxValue.GetInteger(), ref Status.Category, ref Status.detail);
                        break;
                    case ID.CommandTimeout:
                        OnNewCommandTimeout(MxValue.GetInteger(), ref Status.Category, ref Status.detail);
                        break;

                    default:
                        // Unlisted attributes are logged and keep the OK status set above, so the
                        // write is accepted but has no effect.
                        Logger.LogWarning(String.Format("A runtime SetHandler for attribute '{0}' was specified but not implemented"
                            , (ID)Handle.shAttributeId));
                        break;
                }

                // Pending and Warning count as success. Pending means a later
                // MxConnectionSetResponse call will carry the real outcome of the command.
                switch (Status.Category)
                {
                    case MxStatusCategory.MxCategoryOk:
                    case MxStatusCategory.MxCategoryPending:
                    case MxStatusCategory.MxCategoryWarning:
                        break;

                    default:
                        Status.success = VARIANT_FALSE;
                        break;
                }
            }
            catch (Exception ex)
            {
                // An exception thrown inside a handler becomes an operational error on the write
                // that triggered it.
                Logger.LogError(ex.Message + ": " + System.Environment.NewLine + ex.StackTrace); ;
                Status.success = VARIANT_FALSE;
                Status.Category = MxStatusCategory.MxCategoryOperationalError;
            }
        }

        #endregion


        #region ResponseHandling

        //---------------------------------------------------
        // If an attribute write will be performed, the transaction is not complete until the attribute writes
        // are also complete.
        //---------------------------------------------------
        private void ManageAsynchronousAttrWrite()
        {
            // Continue to the attribute writes if a DB read command was executed.
            if (aaTempToAttrCmd || DBToAttrPhaseTwo || SelectingWithAttrTarget())
            {
                // Every accessible, bound column's assigned-attribute write status is examined. A
                // Pending status less than 30 seconds after LastAttrWriteStartTime stops the scan
                // and defers the decision to a later cycle. A Pending status older than that, or
                // any category other than OK or Warning, marks the column as failed.
                bool anyDataPending = false;
                bool anyDataBad = false;
                var badReferences = new List<String>();
                foreach (Column col in Columns.Values)
                {
                    if (col.AccessMode != DcmAccess.AccessMode.None)
                    {
                        // Skip over empty fields and don't consider them good or bad, as it's a misconfiguration
                        if (col.AssignedAttribute.ReferenceString == "" || col.AssignedAttribute.ReferenceString == "---")
                            continue;
                        // If the attribute write occurred too recently, we will wait
                        if (col.AssignedAttribute.WriteStatus.Category == MxStatusCategory.MxCategoryPending &&
                            DateTime.Now - LastAttrWriteStartTime < TimeSpan.FromSeconds(30))
                        {
                            // One recent pending write is enough to wait, so the scan stops
                            // without finishing its failure list. The list is rebuilt from scratch
                            // on the cycle when nothing recent is pending.
                            anyDataPending = true;
                            break;
                        }

                        // If any of the writes have a bad status, we will fail the whole call
                        if (col.AssignedAttribute.WriteStatus.Category != MxStatusCategory.MxCategoryOk &&
                            col.AssignedAttribute.WriteStatus.Category != MxStatusCategory.MxCategoryWarning ||
                            col.AssignedAttribute.WriteStatus.Category == MxStatusCategory.MxCategoryPending)
                        {
                            // Example: the statuses OK, Warning and a 40-second-old Pending
                            // produce one failed reference, the third column's. The response then
                            // reports FAILED_SET_VALUE listing that reference.
                            anyDataBad = true;
                            badReferences.Add(col.AssignedAttribute.ReferenceString);
                        }
                    }
                }

                if (!anyDataPending)
                {
                    // The response is sent first, because CompleteAsynchronousAttrWrite reads
                    // DBToAttrPhaseTwo. After that, every bit that can start an attribute write is
                    // cleared along with the phase flag. That ends AttrWriteOperationActive, so
                    // Execute can reset LastCmdStartTime later in this same cycle.
                    CompleteAsynchronousAttrWrite(!anyDataBad, badReferences.ToArray());
                    aaTempToAttrCmd = false;            // Clear command due to TempAttr to Attr asynch operation completion
                    aaDBToAttrCmd = false;              // Clear command due to DB to Attr asynch operation completion
                    aaRecordSelectFirstCmd = false;     // Writes to attributes were automatically initiated.
                    aaRecordSelectPreviousCmd = false;
                    aaRecordSelectNextCmd = false;
                    aaRecordSelectLastCmd = false;
                    DBToAttrPhaseTwo = false;
                }
            }
        }


        //---------------------------------------------------
        // Testing for Completion of Asynchronous Request
        //---------------------------------------------------
        private void ManageAsynchronousDatabaseRead()
        {
            // If one of the DB Read bits, check the status of the transaction
            if (aaDBToTempCmd || (aaDBToAttrCmd && !DBToAttrPhaseTwo))
            {
                // Check for database read completion 
                var queryStatus = dcmAccess.QueryCommandStatus;

                // Once the database transaction is competed, record the completion status and release the cmd bit.
                if (queryStatus == DCMCommandStatus.Success ||
                     queryStatus == DCMCommandStatus.Failed ||
                     queryStatus == DCMCommandStatus.Success_With_Info)
                {
                    // Only the three terminal statuses end the read; any other status leaves the
                    // bits set, and the check repeats next cycle. A DB-to-attribute read is
                    // watched here only until phase two begins.
                    CompleteAsynchronousDatabaseRead(queryStatus);

                    // Clear output values if requested by user
                    if (aaDBToTempCmd)
                    {
                        // After a failed DB-to-temp read, every temp attribute is set to its
                        // type's default value with Bad quality, replacing what an earlier read
                        // left there.
                        aaDBToTempCmd = false;
                        if (dcmAccess.CommandStatus == DCMCommandStatus.Failed || dcmAccess.CommandStatus == DCMCommandStatus.Success_With_Info)
                        {
                            foreach (Column col in Columns.Values)
                            {
                                // Set any existing temp attributes to a default value & bad quality
                                if (col.TempAttributeExists())
                                    col.SetTempAttribute(MxAttribute.DefaultMxValue(MxTypeForSqlType(col.DataType)), (short)aaQuality.FromDataQuality(DataQuality.Bad));
                            }
                        }
                    }
                    // For DB To Attribute Copy, the attribute writes will initiate after the DB Read 
                    // phase has been completed. Do not reset the command bit in this case.
                    if (aaDBToAttrCmd)
                    {
                        // On a successful read, CompleteAsynchronousDatabaseRead has already
                        // written any returned row to the assigned attributes. DBToAttrCmd
                        // therefore stays set, and phase two waits for those writes. On failure
                        // the command ends here.
                        if (dcmAccess.CommandStatus == DCMCommandStatus.Success)
                        {
                            // In this case, wait to set the output values until after the 
                            // DB read is complete and the writes are complete.
                            DBToAttrPhaseTwo = true;

                        }
                        else // DB Read Command Failed, abort DB to Attr operation
                        {
                            aaDBToAttrCmd = false;
                        }
                    }

                }
            }
        }

        //---------------------------------------------------
        // Testing for Completion of Asynchronous Request
        //---------------------------------------------------
        private void ManageAsynchronousDatabaseWrite()
        {
            // Test for database write completion if user requested it.
            bool writeCmdActive = aaTempToDBAppendCmd || aaTempToDBReplaceCmd || aaAttrToDBAppendCmd || aaAttrToDBReplaceCmd || aaRecordDeleteCmd;
            // Recomputed on every cycle, so the semaphore drops as soon as the last write-type bit
            // is cleared below.
            aaSemaphoreDBWrite = writeCmdActive;
            if (writeCmdActive)
            {
                // A write counts as complete only once DcmAccess no longer has it queued and
                // reports one of the three terminal statuses.
                bool writeComplete = !dcmAccess.CommandQueued() && (dcmAccess.CommandStatus == DCMCommandStatus.Success ||
                                                                       dcmAccess.CommandStatus == DCMCommandStatus.Failed ||
                                                                       dcmAccess.CommandStatus == DCMCommandStatus.Success_With_Info);
                // Example: with DBWriteTimeout 5000, a command started 6 seconds ago that is still
                // incomplete sets timeOut. With DBWriteTimeout 0, any write not complete at its
                // first check times out.
                bool timeOut = !writeComplete && DateTime.Now - LastCmdStartTime > TimeSpan.FromMilliseconds(aaDBWriteTimeout);

                // If a timeout occurred but the DCM Manager has not yet queued the command to SQL Server, cancel it.
                if (timeOut && !dcmAccess.CommandQueued())
                {
                    // Cancellation is attempted only while the command is not yet queued. A queued
                    // command is left running, but the operation is still completed below as timed
                    // out.
                    dcmAccess.CancelOperation();
                }

                if (writeComplete || timeOut)
                {
                    // This call must come while the bits are still set, because
                    // CompleteAsynchronousDatabaseWrite tells a delete from a write by
                    // RecordDeleteCmd.
                    CompleteAsynchronousDatabaseWrite(timeOut);

                    // Seek through the command bits, if anyone is set, reset it.
                    aaTempToDBAppendCmd = false;
                    aaTempToDBReplaceCmd = false;
                    aaAttrToDBAppendCmd = false;
                    aaAttrToDBReplaceCmd = false;
                    aaRecordDeleteCmd = false;
                    aaSemaphoreDBWrite = false;
                }
            }
        }

        //---------------------------------------------------
        // Reset outputs when attribute write is complete 
        //---------------------------------------------------
        private void CompleteAsynchronousAttrWrite(bool AllWritesSucceeded, String[] failedReferences)
        {
            // The response goes out with the response id and call context that
            // IntializeAsynchronousResponse stored when the command started.
            MxStatus r = new MxStatus();
            r.detectedBy = MxStatusSource.MxSourceRespondingAutomationObject;

            if (AllWritesSucceeded)
            {
                // AttrWriteComplete goes true only when every bound write succeeded. During phase
                // two, the message from the read is left in place rather than cleared.
                aaAttrWriteComplete = true;
                if(!DBToAttrPhaseTwo) 
                { 
                    // Overwrite an outstanding message from an automatic call to OnNewSelectFirst, Next or other.
                    SetErrorMessage((int)Error.SUCCESSFUL);
                }

                r.success = VARIANT_TRUE;
                r.Category = MxStatusCategory.MxCategoryOk;
                r.detail = 0;
            }
            else
            {
                // ReportOperationalError sets the category and the offset detail code, and writes
                // the failed references into ErrorDesc.
                ReportOperationalError(Error.FAILED_SET_VALUE, out r.Category, out r.detail, failedReferences);
            }

            ((IPrimitiveRuntimeSiteEx)site2).MxConnectionSetResponse(AsyncResponseCallContext, AsyncResponseId, ref r);
        }

        //--------------------------------------------------- 
        // Reset outputs upon completion of database read
        //---------------------------------------------------
        private void CompleteAsynchronousDatabaseRead(DCMCommandStatus queryCommandStatus)
        {
            MxStatus r = new MxStatus();
            r.detectedBy = MxStatusSource.MxSourceRespondingAutomationObject;
            // Every completed read increments DBReadCnt, whether it succeeded or failed. A failed
            // read also increments DBReadFailedCnt below.
            aaDBReadCnt = aaDBReadCnt + 1;                              // Update performance display

            if (queryCommandStatus == DCMCommandStatus.Success)
            {
                // RecordCnt and the one-based index come from dcmAccess. For example, RowCount 5
                // with SelectedIndex 0 gives 5 and 1.
                aaRecordCnt = dcmAccess.RowCount;
                aaRecordCurrentIndex = dcmAccess.SelectedIndex + 1;

                if (aaRecordCnt > 0)
                {
                    SetErrorMessage((int)Error.SUCCESSFUL);
                    r.detail = 0;
                    r.Category = MxStatusCategory.MxCategoryOk;

                    // The selected row is copied to whichever target the starting handler recorded
                    // in currentDbToXXXTarget: the temp attributes or the assigned attributes.
                    CopyDataDbToLastTarget();
                }
                else
                {
                    // An empty result is reported as NO_RECORD_FOUND but downgraded to Warning,
                    // and success stays true. Nothing is copied.
                    ReportOperationalError(Error.NO_RECORD_FOUND, out r.Category, out r.detail);
                    r.Category = MxStatusCategory.MxCategoryWarning;  // no records matching the query
                }

                r.success = VARIANT_TRUE;
            }
            else
            {
                // Failed
                aaRecordCnt = 0;
                aaRecordCurrentIndex = 0;

                aaDBReadFailedCnt = aaDBReadFailedCnt + 1;              // Update performance indicator

                r.success = VARIANT_FALSE;
                ReportOperationalError(Error.DCM_COMMAND_FAILURE, out r.Category, out r.detail);

            }
            // ErrorDBRead reflects only the latest read. Any successful read clears it, including
            // one that returned no rows.
            aaErrorDBRead = queryCommandStatus != DCMCommandStatus.Success;
            ((IPrimitiveRuntimeSiteEx)site2).MxConnectionSetResponse(AsyncResponseCallContext, AsyncResponseId, ref r);
        }

        //--------------------------------------------------- 
        // Reset outputs upon completion of database write
        //---------------------------------------------------
        private void CompleteAsynchronousDatabaseWrite(bool timeOut)
        {
            MxStatus r = new MxStatus();
            r.detectedBy = MxStatusSource.MxSourceRespondingAutomationObject;
            // DBWriteCnt counts every completed write-type command, deletes and timeouts included.
            // Failures also increment DBWriteFailedCnt.
            aaDBWriteCnt = aaDBWriteCnt + 1;

            if (dcmAccess.CommandStatus == DCMCommandStatus.Success)
            {
                SetErrorMessage((int)Error.SUCCESSFUL);

                r.success = VARIANT_TRUE;
                r.Category = MxStatusCategory.MxCategoryOk;
                r.detail = 0;
                // After a successful write, the record count and current index are refreshed from
                // dcmAccess.
                aaRecordCnt = dcmAccess.RowCount;
                aaRecordCurrentIndex = dcmAccess.SelectedIndex + 1;

                // After a delete, or when UpdateSelectionOnAppendReplace is on, the current row is
                // copied to the last target. If that target is the assigned attributes,
                // DBToAttrPhaseTwo is set. ManageAsynchronousAttrWrite then waits for those
                // writes, and the success response below is withheld so that it can send the final
                // one instead.
                if (aaRecordDeleteCmd || dcmAccess.UpdateSelectionOnAppendReplace)
                {
                    CopyDataDbToLastTarget();
                    DBToAttrPhaseTwo = currentDbToXXXTarget == DataLocation.AssignedAttribute;
                }

                if (aaRecordDeleteCmd)
                    aaErrorDeletingDBRecord = false;
                else
                    aaErrorDBWrite = false;
            }
            else
            {
                aaDBWriteFailedCnt = aaDBWriteFailedCnt + 1;

                r.success = VARIANT_FALSE;

                // A timeout whose status did not end as Success is reported as WRITE_TIMEOUT.
                // Other failures publish the DCM exception text.
                Error error = timeOut ? Error.WRITE_TIMEOUT : Error.DCM_COMMAND_FAILURE;
                ReportOperationalError(error, out r.Category, out r.detail);

                if (aaRecordDeleteCmd)
                    aaErrorDeletingDBRecord = true;
                else
                    aaErrorDBWrite = true;
            }

            // Communicate the transaction result to the user, except when initiating a read action after a write
            // as these would happen too soon.
            // The RecordDeleteCmd and AttrToDBXXX commands do not set the DBToAttrPhaseTwo to allow an update read when configured.
            if (dcmAccess.CommandStatus == DCMCommandStatus.Failed ||
                dcmAccess.CommandStatus == DCMCommandStatus.Success_With_Info  ||
                !DBToAttrPhaseTwo )
            {
                ((IPrimitiveRuntimeSiteEx)site2).MxConnectionSetResponse(AsyncResponseCallContext, AsyncResponseId, ref r);
            }
        }

        /// <summary>
        /// Marks the start of a command. The non-MinValue LastCmdStartTime is what
        /// CommandInProgress tests and what the write timeout and displayed duration measure from,
        /// so handlers call this before starting a DcmAccess operation.
        /// </summary>
        private void StartCommandTiming()
        {
            aaLastCmdExecutionDuration = 0;
            LastCmdStartTime = DateTime.Now;
        }

        /// <summary>
        /// Zeroes the displayed duration without touching LastCmdStartTime, so it does not mark a
        /// command as started or finished.
        /// </summary>
        private void ClearExecutionDuration()
        {
            aaLastCmdExecutionDuration = 0;
        }

        #endregion

        #region utilities

        //--------------------------------------------------- 
        // ResetAllCommands ... 
        //---------------------------------------------------
        private void ResetAllCommands()
        {


        // Reset all the command bits

            aaAttrToDBAppendCmd = false;
            aaAttrToDBReplaceCmd = false;
            aaAttrToTempCmd = false;
            aaAttrWriteCompleteResetCmd = false;
            aaDBConnectStateCmd = false;
            aaDBToAttrCmd = false;
            aaDBToTempCmd = false;
            aaDiagnosticsResetCmd = false;
            aaErrorsResetAllCmd = false;
            aaRecordDeleteCmd = false;
            aaRecordSelectFirstCmd = false;
            aaRecordSelectLastCmd = false;
            aaRecordSelectNextCmd = false;
            aaRecordSelectPreviousCmd = false;
            aaTempAttrQualityResetCmd = false;
            aaTempToAttrCmd = false;
            aaTempToDBAppendCmd = false;
            aaTempToDBReplaceCmd = false;

        }

        //--------------------------------------------------- 
        // LoadColumnDefinitions ... 
        //
        // Build the column collection from the table definition,
        // bind the assigned attributes and create the 'tmp' attributes.
        //---------------------------------------------------
        private void LoadColumnDefinitions()
        {
            // columnCount grows only for loaded fields, because an unknown field type hits
            // continue before the increment. WriteStatusIndex therefore runs 1 to n without gaps
            // and matches the 1-based elements that PopulateWriteStatusAttribute initializes.
            int columnCount = 0;
            var tableDef = new XmlDocument();
            // With XmlResolver null, the definition is parsed without resolving any external
            // resources it references.
            tableDef.XmlResolver = null;
            tableDef.LoadXml(aa_TableDef);

            foreach (XmlNode field in tableDef.GetElementsByTagName("FIELD"))
            {
                var column = new Column(this);
                // fieldname, primary, fieldtype and tag are read without a null check, so each
                // FIELD element must carry all four. access is the only optional attribute.
                column.Name = field.Attributes["fieldname"].InnerText;
                // Only the exact text "1" marks the column as primary; any other text, such as
                // "true", leaves it non-unique.
                column.Unique = field.Attributes["primary"].InnerText == "1";
                // A missing access attribute means ReadWrite. Otherwise its integer text is parsed
                // and cast directly to AccessMode, and non-numeric text throws.
                column.AccessMode = field.Attributes.GetNamedItem("access") == null
                    ? DcmAccess.AccessMode.ReadWrite
                    : (DcmAccess.AccessMode)int.Parse(field.Attributes["access"].InnerText);
                column.dcmAccess = dcmAccess;

                // Six field type names are recognized. Through MxTypeForSqlType, the SQL types
                // chosen here become Float, Boolean, Time, Integer, String and BigString
                // respectively.
                switch (field.Attributes["fieldtype"].InnerText)
                {
                    case "Float":
                        column.DataType = SqlDbType.Real;
                        break;
                    case "Boolean":
                        column.DataType = SqlDbType.Bit;
                        break;
                    case "DateTime":
                        column.DataType = SqlDbType.DateTime;
                        break;
                    case "Integer":
                        column.DataType = SqlDbType.Int;
                        break;
                    case "String":
                        column.DataType = SqlDbType.NVarChar;
                        break;
                    case "BigString":
                        column.DataType = SqlDbType.NText;
                        break;
                    default:
                        continue;   // unknown field types are not loaded
                }

                var mxType = MxTypeForSqlType(column.DataType);
                // The database-side value starts at the type default with Initializing quality
                // until a read or a copy fills it.
                column.DbValue = MxAttribute.DefaultValue(mxType);
                column.DbQuality = new aaQuality(DataQuality.Initializing);
                column.WriteStatusIndex = ++columnCount;
                // The binding receives the tag reference from the definition, plus this object's
                // AttrWriteStatus reference, its attribute ID and the column's 1-based status
                // index.
                column.AssignedAttribute = new MxAttribute(field.Attributes["tag"].InnerText, myTagName + ".AttrWriteStatus",
                    (short)ID.AttrWriteStatus, column.WriteStatusIndex, site2);

                // Create the temporary attribute for accessible columns
                if (column.AccessMode != DcmAccess.AccessMode.None)
                {
                    // A temp attribute named "tmp" plus the column name is added only for
                    // accessible columns. ReadWrite columns get a user-writeable attribute, other
                    // accessible columns a calculated one. Each starts at its type's default value
                    // with Bad quality.
                    column.TempAttributeId = site.AddAttribute("tmp" + column.Name,
                        column.AccessMode == DcmAccess.AccessMode.ReadWrite ? MxAttributeCategory.MxCategoryWriteable_USC : MxAttributeCategory.MxCategoryCalculated,
                        false);
                    column.InitializeTempAttributeType();
                    column.SetTempAttribute(MxAttribute.DefaultMxValue(mxType), (short)aaQuality.FromDataQuality(DataQuality.Bad));
                }

                Columns.Add(column.Name, column);
            }

            // The status array is sized to the number of loaded columns, not the number of FIELD
            // elements.
            PopulateWriteStatusAttribute(columnCount);
        }

        //--------------------------------------------------- 
        // CompleteSuccessfulSynchronousCommand ... 
        //---------------------------------------------------
        private void CompleteSuccessfulSynchronousCommand()
        {
            // Synchronous commands finish by clearing the message, replacing the stored DCM
            // exception and zeroing the displayed duration.
            SetErrorMessage((int)Error.SUCCESSFUL);
            ClearOutstandingErrors();
            ClearExecutionDuration();
        }

        //--------------------------------------------------- 
        // DbCommandBitSet ... 
        //---------------------------------------------------
        private bool DbCommandBitSet()
        {
            // Seven bits that each start a DcmAccess operation. The record-selection bits are not
            // included, because selection works on rows already held.
            return aaAttrToDBAppendCmd || aaAttrToDBReplaceCmd || aaTempToDBAppendCmd || aaTempToDBReplaceCmd ||
                        aaDBToAttrCmd || aaDBToTempCmd || aaRecordDeleteCmd;
        }
        
        //--------------------------------------------------- 
        // SelectingWithAttrTarget ... 
        //---------------------------------------------------
        private bool SelectingWithAttrTarget()
        {
            // Selection commands count as an attribute write only while the last target is the
            // assigned attributes. With a temp target they finish synchronously and are never
            // latched.
            return (aaRecordSelectFirstCmd || aaRecordSelectPreviousCmd || aaRecordSelectNextCmd || aaRecordSelectLastCmd)
                                                            && currentDbToXXXTarget == DataLocation.AssignedAttribute;
        }

        //--------------------------------------------------- 
        // AttrWriteOperationActive ... 
        //---------------------------------------------------
        private bool AttrWriteOperationActive()
        {
            // An attribute write is outstanding during TempToAttr, during phase two of DBToAttr,
            // or during a selection whose target is the assigned attributes.
            return aaTempToAttrCmd || DBToAttrPhaseTwo || SelectingWithAttrTarget();
        }

        //--------------------------------------------------- 
        // AsynchOperationActive ... 
        //---------------------------------------------------
        private bool AsynchOperationActive()
        {
            // True while anything still needs Execute. Only when it is false does Execute reset
            // LastCmdStartTime, which lets the next command past CommandInProgress.
            return AttrWriteOperationActive() || DbCommandBitSet();
        }

        //--------------------------------------------------- 
        // DcmOperationActive ... 
        //---------------------------------------------------
        private bool DcmOperationActive()
        {
            // Pending and Querying are the statuses in which DcmAccess is still working on a
            // command.
            return dcmAccess.CommandStatus == DCMCommandStatus.Pending || dcmAccess.CommandStatus == DCMCommandStatus.Querying;
        }

        //--------------------------------------------------- 
        // CommandInProgress ... 
        //---------------------------------------------------
        private bool CommandInProgress(ref MxStatusCategory StatusCategory, ref short DetailedErrorCode)
        {
            // Busy means LastCmdStartTime is set. Unlike ReportOperationalError, this writes the
            // plain error value as the detail code and leaves ErrorDesc unchanged.
            var active = LastCmdStartTime != DateTime.MinValue;
            if (active)
            {
                StatusCategory = MxStatusCategory.MxCategoryOperationalError;
                DetailedErrorCode = (short)Error.CANT_EXECUTE_SIMULTANEOUS_COMMANDS;

            }
            return active;
        }

        //---------------------------------------------------
        // AssignedAttributesAreGood ... 
        //---------------------------------------------------
        bool AssignedAttributesAreGood(out String[] failedReferences)
        {
            // Collects the reference of every bound, accessible column whose assigned attribute
            // quality is not Good. Unbound references ("" or "---") are ignored. Returns true when
            // the list is empty, including when no column is bound at all.
            var failed = new List<String>();
            foreach (Column col in Columns.Values)
            {
                if (col.AccessMode != DcmAccess.AccessMode.None)
                {
                    if (col.AssignedAttribute.ReferenceString != "" && col.AssignedAttribute.ReferenceString != "---")
                    {
                        if (!aaQuality.FromShort(col.AssignedAttribute.Quality).IsGood())
                        {
                            failed.Add(col.AssignedAttribute.ReferenceString);
                        }
                    }
                }
            }
            failedReferences = failed.ToArray();
            return failed.Count == 0;
        }

       
        //---------------------------------------------------
        // TempAttributesAreGood ... 
        //---------------------------------------------------
        bool TempAttributesAreGood(out String[] failedReferences)
        {
            // Only ReadWrite columns are checked, matching the columns that CopyDataTempToDb
            // copies. Failures are named "tmp" plus the column name.
            var failed = new List<String>();
            foreach (Column col in Columns.Values)
            {
                if (col.AccessMode == DcmAccess.AccessMode.ReadWrite)
                {
                    if (col.TempAttributeExists() && !col.TempAttributeQuality.IsGood())
                    {
                        failed.Add("tmp" + col.Name);
                    }
                }

            }
            failedReferences = failed.ToArray();
            return failed.Count == 0;
        }

        //--------------------------------------------------- 
        // WhereClause ... 
        //---------------------------------------------------
        private string WhereClause()
        {
            // With QueryStringEnable on, the user's QueryString is the whole clause, unchanged.
            // Otherwise a single equality test on QueryColumnName is built from QueryColumnValue.
            if (aaQueryStringEnable)
                return aaQueryString;

            var value = aaQueryColumnValue;

            // if it's quoted by the user, it must be a single string literal
            if (value.StartsWith("'"))
            {
                // A value starting with a quote is kept only if it is a single well-formed
                // literal. Otherwise the whole value, its quotes included, is escaped and wrapped.
                // For example, 'abc' stays as it is, while 'a'b becomes '''a''b' with every quote
                // doubled.
                if (!IsQuotedLiteral(value))
                {
                    value = "'" + value.Replace("'", "''") + "'";
                }
            }
            else
            {
                // Look for a matching datatype object
                MxDataType mxType;
                // When dcmAccess knows the column's type, Boolean, String, Time and BigString
                // values are always quoted. Numeric types are quoted only if the text is not a
                // finite invariant-culture number. Example: an Integer column with value 42 gives
                // 42, and with value 4x2 gives '4x2'.
                if (dcmAccess.sqlDataTypes.TryGetValue(aaQueryColumnName, out mxType))
                {
                    switch (mxType)
                    {
                        case MxDataType.MxBoolean:
                        case MxDataType.MxString:
                        case MxDataType.MxTime:
                        case MxDataType.MxBigString:
                            value = "'" + value.Replace("'", "''") + "'";
                            break;
                        default:
                            if (!IsNumericLiteral(value))
                            {
                                value = "'" + value.Replace("'", "''") + "'";
                            }
                            break;
                    }
                }
                else // no matching column; conversion to number will be performed.
                {
                    // generate a road-map of data types that we will evaluate if the query column doesn't exist in the database model
                    int intValue;
                    float floatValue;

                    // For an unknown column, the value stays bare if it parses as an int or a
                    // float under the current culture. Otherwise it is quoted, so abc becomes
                    // 'abc'.
                    if (!int.TryParse(value, out intValue) &&
                        !float.TryParse(value, out floatValue))
                    {
                        value = "'" + value.Replace("'", "''") + "'";
                    }
                }
            }

            // The column name is bracketed with each ] doubled. For example, column a]b with value
            // 7 produces [a]]b]=7.
            return "[" + aaQueryColumnName.Replace("]", "]]") + "]=" + value;
        }

        //--------------------------------------------------- 
        // IsQuotedLiteral ... 
        //---------------------------------------------------
        private static bool IsQuotedLiteral(string value)
        {
            // A string of at least two characters that starts and ends with a quote is one literal
            // if no single quote remains inside after removing doubled quotes. 'it''s' passes, and
            // '' passes as an empty literal. 'a'b' fails because of its lone inner quote, and a
            // lone ' fails on length.
            if (value.Length < 2 || !value.StartsWith("'") || !value.EndsWith("'"))
                return false;
            var inner = value.Substring(1, value.Length - 2);
            return !inner.Replace("''", "").Contains("'");
        }

        //--------------------------------------------------- 
        // IsNumericLiteral ... 
        //---------------------------------------------------
        private static bool IsNumericLiteral(string value)
        {
            double number;
            // Invariant culture with NumberStyles.Float accepts forms such as -2 and 1.5e3 but not
            // thousands separators. Parsed NaN and infinity are rejected, so such text is quoted
            // instead.
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                && !double.IsNaN(number) && !double.IsInfinity(number);
        }

        //--------------------------------------------------- 
        // RerunCurrentQuery ... 
        //---------------------------------------------------
        private void RerunCurrentQuery(ref SetInfo SetInfo,
            ref MxStatusCategory StatusCategory, ref short DetailedErrorCode)
        {

            // Repeats the last read by calling the matching read handler with true, so the same
            // checks apply, CommandInProgress included. When no target has been recorded, nothing
            // runs and the status is left as it was.
            if (currentDbToXXXTarget == DataLocation.AssignedAttribute)
            {
                OnNewDBToAttrCmd(true, SetInfo, ref StatusCategory, ref DetailedErrorCode);
            }
            else if (currentDbToXXXTarget == DataLocation.TempAttribute)
            {
                OnNewDBToTempCmd(true, SetInfo, ref StatusCategory, ref DetailedErrorCode);
            }
        }

        //---------------------------------------------------
        // DataBindings.CopyDataDbToAssigned ... 
        //---------------------------------------------------
        private void CopyDataDbToAssigned()
        {
            // Writes only bound, accessible columns whose database-side quality is Good; other
            // columns keep their current assigned value. With no rows, nothing is written, and
            // neither the inhibit semaphore nor the timestamp is set.
            if (dcmAccess.RowCount != 0)   // Save unnecessary writes
            {
                foreach (Column col in Columns.Values)
                {
                    if (col.AccessMode != DcmAccess.AccessMode.None)
                    {
                        if (col.AssignedAttribute.ReferenceString != "" && col.AssignedAttribute.ReferenceString != "---" && col.DbQuality.IsGood())
                        {
                            col.SetAssignedAttribute(MxAttribute.MxValueFromObject(col.DbValue));
                        }
                    }
                }

                // Activate write inhibit timer first
                if (aaAttrWriteInhibitDelay > 0)
                    aaSemaphoreAttrWrite = true;

                // This timestamp starts both the inhibit delay checked in Execute and the
                // 30-second pending window in ManageAsynchronousAttrWrite.
                LastAttrWriteStartTime = DateTime.Now;
            }
        }

        //---------------------------------------------------
        // DataBindings.CopyDataDbToTemp ... 
        //---------------------------------------------------
        private void CopyDataDbToTemp()
        {
            if (dcmAccess.RowCount != 0)      // avoid NULL exceptions
            {
                foreach (Column col in Columns.Values)
                {
                    if (col.TempAttributeExists())
                    {
                        // A null field value is replaced by the type's default, while its quality
                        // passes through. A null field therefore shows as the default value with
                        // whatever quality the read assigned.
                        var mxValue = (col.DbValue == null) ? MxAttribute.DefaultMxValue(MxTypeForSqlType(col.DataType)) : MxAttribute.MxValueFromObject(col.DbValue);
                        col.SetTempAttribute(mxValue, col.DbQuality.Quality);
                    }
                }
            }
        }

        //---------------------------------------------------
        // DataBindings.CopyDataAssignedToDb ... 
        //---------------------------------------------------
        private void CopyDataAssignedToDb()
        {
            // Every accessible column gets a value. Unbound columns receive the text <Empty> with
            // Bad quality, and bound columns receive the attribute's current value and quality.
            // Columns with access None keep their previous values.
            foreach (Column col in Columns.Values)
            {
                if (col.AccessMode != DcmAccess.AccessMode.None)
                {
                    if (col.AssignedAttribute.ReferenceString == "" || col.AssignedAttribute.ReferenceString == "---")
                    {
                        col.DbValue = "<Empty>";
                        col.DbQuality = new aaQuality(DataQuality.Bad);
                    }
                    else
                    { 
                        col.DbValue = MxAttribute.ObjectFromMxValue(col.AssignedAttribute.MxValue);
                        col.DbQuality = aaQuality.FromShort(col.AssignedAttribute.Quality);
                    }
                }

            }
        }

        //---------------------------------------------------
        // DataBindings.CopyDataAssignedToTemp ... 
        //---------------------------------------------------
        private void CopyDataAssignedToTemp()
        {
            // Copies value and quality as they are, bad quality included. OnNewAttrToTempCmd
            // checks quality before calling this.
            foreach (Column col in Columns.Values)
            {
                if (col.TempAttributeExists())
                {
                    if (col.AssignedAttribute.ReferenceString != "" && col.AssignedAttribute.ReferenceString != "---")
                        col.SetTempAttribute(col.AssignedAttribute.MxValue, col.AssignedAttribute.Quality);
                }
            }
        }

        //---------------------------------------------------
        // DataBindings.CopyDataTempToAssigned ... 
        //---------------------------------------------------
        private void CopyDataTempToAssigned()
        {
            // No access-mode filter is applied here, but only columns with a temp attribute
            // qualify. A bound column is written when its temp quality is Good or
            // TempToAttrQualityIgnore is set.
            foreach (Column col in Columns.Values)
            {
                // Skip over empty fields
                if (col.AssignedAttribute.ReferenceString != "" && col.AssignedAttribute.ReferenceString != "---")
                {
                    // Write to attribute when quality is ignored or Good
                    if (col.TempAttributeExists() && (aaTempToAttrQualityIgnore || col.TempAttributeQuality.IsGood()))
                    {
                        col.SetAssignedAttribute(col.TempAttributeValue);
                    }
                }

            }

            // Activate write inhibit timer
            if (aaAttrWriteInhibitDelay > 0)
                aaSemaphoreAttrWrite = true;

            // The timestamp and the semaphore are refreshed even when no column qualified, so the
            // inhibit delay starts anyway.
            LastAttrWriteStartTime = DateTime.Now;

        }

        //---------------------------------------------------
        // DataBindings.CopyDataTempToDb ... 
        //---------------------------------------------------
        private void CopyDataTempToDb()
        {

            foreach (Column col in Columns.Values)
            {
                if (col.AccessMode == DcmAccess.AccessMode.ReadWrite)
                {
                    if (col.TempAttributeExists())
                    {
                        // Only ReadWrite columns that have a temp attribute are copied, and the
                        // temp quality travels with the value.
                        col.DbValue = MxAttribute.ObjectFromMxValue(col.TempAttributeValue);
                        col.DbQuality = col.TempAttributeQuality;
                    }
                }
            }
        }

        //---------------------------------------------------
        // DataBindings ... 
        //---------------------------------------------------
        private void CopyDataDbToLastTarget()
        {
            // Dispatches on currentDbToXXXTarget, which the read handlers and the append handlers
            // set. Any other value copies nothing.
            switch (currentDbToXXXTarget)
            {
                case (DataLocation.TempAttribute):
                    CopyDataDbToTemp();
                    break;
                case DataLocation.AssignedAttribute:
                    CopyDataDbToAssigned();
                    break;
            }
        }


        #endregion

        #region handlers

        //---------------------------------------------------
        // OnNewDBWriteTimeout ... 
        //---------------------------------------------------
        void OnNewDBWriteTimeout(int newValue,
            ref MxStatusCategory StatusCategory, ref short DetailedErrorCode)
        {
            // Negative values are refused with the plain code CANT_BE_NEGATIVE, which
            // GetStatusDescription turns into fixed text. Zero is accepted.
            if (newValue < 0)
            {
                StatusCategory = MxStatusCategory.MxCategoryOperationalError;
                DetailedErrorCode = (short)Error.CANT_BE_NEGATIVE;
                return;
            }

            aaDBWriteTimeout = newValue;
        }

        //---------------------------------------------------
        // OnNewAttrWriteInhibitDelay ... 
        //---------------------------------------------------
        void OnNewAttrWriteInhibitDelay(int newValue,
            ref MxStatusCategory StatusCategory, ref short DetailedErrorCode)
        {
            // Zero is accepted and disables the inhibit, because the copy routines set the
            // semaphore only when the delay is above zero.
            if (newValue < 0)
            {
                StatusCategory = MxStatusCategory.MxCategoryOperationalError;
                DetailedErrorCode = (short)Error.CANT_BE_NEGATIVE;
                return;
            }

            aaAttrWriteInhibitDelay = newValue;
        }

        //---------------------------------------------------
        // OnNewDCMConnectionTimeout ... 
        //---------------------------------------------------
        void OnNewDCMConnectionTimeout(int newValue,
            ref MxStatusCategory StatusCategory, ref short DetailedErrorCode)
        {
            if (newValue < 0)
            {
                StatusCategory = MxStatusCategory.MxCategoryOperationalError;
                DetailedErrorCode = (short)Error.CANT_BE_NEGATIVE;
                return;
            }

            // The new timeout is stored only after dcmAccess accepts it. A false return is
            // reported with the plain NOT_CONNECTED code, and ErrorDesc is not updated.
            if (!dcmAccess.SetDCMConnectionTimeout(newValue))
            {
                StatusCategory = MxStatusCategory.MxCategoryOperationalError;
                DetailedErrorCode = (short)Error.NOT_CONNECTED;
                return;
            }

            aaDCMConnectionTimeout = newValue;
        }

        //---------------------------------------------------
        // OnNewMaxConnections ... 
        //---------------------------------------------------
        void OnNewMaxConnections(int newValue,
            ref MxStatusCategory StatusCategory, ref short DetailedErrorCode)
        {
            // The value must be at least 1 and, like the connection timeout, is stored only if
            // dcmAccess accepts it.
            if (newValue < 1)
            {
                StatusCategory = MxStatusCategory.MxCategoryOperationalError;
                DetailedErrorCode = (short)Error.MUST_BE_GREATER_THAN_ZERO;
                return;
            }

            if (!dcmAccess.SetMaxConnections(newValue))
            {
                StatusCategory = MxStatusCategory.MxCategoryOperationalError;
                DetailedErrorCode = (short)Error.NOT_CONNECTED;
                return;
            }

            aaMaxConnections = newValue;
        }

        //---------------------------------------------------
        // OnNewMaxRecords ... 
        //---------------------------------------------------
        void OnNewMaxRecords(int newValue,
            ref MxStatusCategory StatusCategory, ref short DetailedErrorCode)
        {
            // The value must be at least 1. It is applied to dcmAccess without any connection
            // check, then stored.
            if (newValue < 1)
            {
                StatusCategory = MxStatusCategory.MxCategoryOperationalError;
                DetailedErrorCode = (short)Error.MUST_BE_GREATER_THAN_ZERO;
                return;
            }

            dcmAccess.MaxRecords = newValue;

            aaMaxRecords = newValue;
        }

        //---------------------------------------------------
        // OnNewCommandTimeout ... 
        //---------------------------------------------------
        void OnNewCommandTimeout(int newValue,
            ref MxStatusCategory StatusCategory, ref short DetailedErrorCode)
        {
            // Zero is accepted; the value is applied to dcmAccess first and then stored in the
            // attribute.
            if (newValue < 0)
            {
                StatusCategory = MxStatusCategory.MxCategoryOperationalError;
                DetailedErrorCode = (short)Error.CANT_BE_NEGATIVE;
                return;
            }

            dcmAccess.CommandTimeout = newValue;

            aaCommandTimeout = newValue;
        }

        //---------------------------------------------------
        // OnNew_UserPassword ... 
        //---------------------------------------------------
        void OnNew_UserPassword(string newValue,
            ref MxStatusCategory StatusCategory,
            ref short DetailedErrorCode)
        {
            // Refused while a command runs and under ArchestraUser authentication. The plain text
            // goes to the password field and to dcmAccess. With AutoConnect on, a new connection
            // is opened with it, and the attribute keeps only the encrypted form that Startup
            // decrypts.
            if (CommandInProgress(ref StatusCategory, ref DetailedErrorCode)) return;

            if (aaAuthenticationMode == AuthenticationMode.ArchestraUser)
            {
                StatusCategory = MxStatusCategory.MxCategoryOperationalError;
                DetailedErrorCode = (short)Error.CANT_SET_PASSWORD;
                return;
            }

            var pc = new RandomPermutationCipher();
            password = newValue;
            dcmAccess.SetPassword(password);
            if (aaDBAutoConnect)
            {
                dcmAccess.CreateNewConnection();
            }
            aa_UserPassword = pc.EncryptString(password);
        }

        //---------------------------------------------------
        // OnNewDBAutoConnect ... 
        //---------------------------------------------------
        void OnNewDBAutoConnect(bool newValue,
            ref MxStatusCategory StatusCategory,
            ref short DetailedErrorCode)
        {
            if (CommandInProgress(ref StatusCategory, ref DetailedErrorCode)) return;
            // Enabling while off scan is refused. Enabling while not connected opens a connection
            // first. Disabling only stores the flag and leaves any open connection as it is.
            if (newValue && !onScan)
            {
                // If the SQLData object is not onscan, don't try to connect; block the new value
                ReportOperationalError(Error.CANT_WHILE_OFF_SCAN, out StatusCategory, out DetailedErrorCode);
                return;
            }
            else if (newValue && dcmAccess.ConnectionStatus != DCMConnectionStatus.Connected)
            {
                // If we have gone from AutoConnect OFF to ON and we are not connected, connect to the DB
                // Initialize the connection so long as we aren't already connecting
                dcmAccess.CreateNewConnection();
            }
            aaDBAutoConnect = newValue;
        }

        //---------------------------------------------------
        // OnNewDBConnectStateCmd ... 
        //---------------------------------------------------
        void OnNewDBConnectStateCmd(bool newValue,
            ref MxStatusCategory StatusCategory,
            ref short DetailedErrorCode)
        {
            // Manual connect and disconnect are allowed only on scan with AutoConnect off. A write
            // equal to the current state changes nothing, but the value is still stored.
            if (CommandInProgress(ref StatusCategory, ref DetailedErrorCode)) return;

            if (!onScan)
            {
                ReportOperationalError(Error.CANT_WHILE_OFF_SCAN, out StatusCategory, out DetailedErrorCode);
                return;
            }

            if (aaDBAutoConnect)
            {
                ReportOperationalError(Error.OFF_AUTO_CONN, out StatusCategory, out DetailedErrorCode);
                return;
            }

            // If the new value differs from the current value and Autoconnect is not set, we may alter the state
            if (newValue != aaDBConnectState)
            {
                // Locking this instance serializes the connect or close call with any other code
                // that locks the same object.
                lock (this) // to avoid conflicting with AutoConnect operation triggered by a scan state change
                {
                    if (newValue)
                    {
                        // if db connection is to be initiated, initialize the connection
                        dcmAccess.CreateNewConnection();
                    }
                    else
                    {
                        // Disconnect, and clear execution time if the transaction is small.
                        disconnectRequested = true;
                        dcmAccess.CloseConnection();
                        ClearExecutionDuration();
                    }
                }
            }
            aaDBConnectStateCmd = newValue; // copy the value to a local variable for storage reference
        }

        //---------------------------------------------------
        // OnNewAttrToTempCmd ... 
        //---------------------------------------------------
        void OnNewAttrToTempCmd(bool newValue,
            ref MxStatusCategory StatusCategory,
            ref short DetailedErrorCode)
        {
            // A synchronous command: it copies assigned values into the temp attributes within the
            // write itself and never latches the AttrToTemp bit. Writing false does nothing.
            if (newValue)
            {
                if (CommandInProgress(ref StatusCategory, ref DetailedErrorCode)) return;
            }
            if (newValue)
            {
                if (!onScan)
                {
                    ReportOperationalError(Error.CANT_WHILE_OFF_SCAN, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                String[] badData;
                // Quality is always checked in this direction; no ignore option applies, unlike
                // the other copy commands.
                if (!AssignedAttributesAreGood(out badData))
                {
                    ReportOperationalError(Error.QUALITY_NOT_GOOD_ATTR2, out StatusCategory, out DetailedErrorCode, badData);
                    return;
                }

                CopyDataAssignedToTemp();
                CompleteSuccessfulSynchronousCommand();
            }
        }
        
        //---------------------------------------------------
        // OnNewAttrToDBAppendCmd ... 
        //---------------------------------------------------
        void OnNewAttrToDBAppendCmd(bool newValue,
            SetInfo SetInfo,
            ref MxStatusCategory StatusCategory,
            ref short DetailedErrorCode)
        {
            // Checks run in a fixed order, and the first failure is reported: busy, off scan, not
            // connected without AutoConnect, read-only, no bound writeable column, write
            // semaphore, then assigned quality unless ignored. Writing false skips all of them and
            // only clears the bit.
            if (newValue)
            {
                if (CommandInProgress(ref StatusCategory, ref DetailedErrorCode)) 
                    return;
            }

            if (newValue)
            {
                if (!onScan)
                {
                    ReportOperationalError(Error.CANT_WHILE_OFF_SCAN, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Validate that database is connected
                if (!aaDBConnectState && !aaDBAutoConnect)
                {
                    ReportOperationalError(Error.NOT_CONNECTED, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Validate that database is not read-only
                if (ReadonlyDBAccess)
                {
                    ReportOperationalError(Error.READ_ONLY_MODE, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Make certain we have at least one writeable column
                if (!AttrWriteableColumnExists())
                {
                    ReportOperationalError(Error.NO_ASSIGNED_AND_WRITEABLE_COLUMN_EXISTS, out StatusCategory, out DetailedErrorCode);
                    return;
                }


                // Check for semaphore
                if (aaSemaphoreDBWrite)
                {
                    ReportOperationalError(Error.SEMAPHORE_ACTIVE, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Check for quality
                String[] badData;
                if (!aaAttrToDBQualityIgnore && !AssignedAttributesAreGood(out badData))
                {
                    ReportOperationalError(Error.QUALITY_NOT_GOOD_ATTR, out StatusCategory, out DetailedErrorCode, badData);
                    return;
                }

                // Timing starts before the copy and the DcmAccess call, so the command counts as
                // in progress from this point.
                StartCommandTiming();

                CopyDataAssignedToDb();
                // Handle DCM manager exceptions raised by BeginAppendRow.
                try
                {
                    // The WHERE clause is passed to the append as well. A datatype conversion
                    // exception ends the command before the bit is latched. The next Execute then
                    // resets the start time, since no bit is active.
                    dcmAccess.BeginAppendRow(WhereClause());
                }
                catch (DcmAccess.SqlDatatypeConversionException e)
                {
                    ReportOperationalError((Error.DATATYPE_CONVERSION_FAILURE), out StatusCategory, out DetailedErrorCode, e.Message);
                    return;
                }

                // Recording the assigned attributes as the target lets an automatic selection
                // update after the append write back to them.
                currentDbToXXXTarget = DataLocation.AssignedAttribute;
                IntializeAsynchronousResponse(ref SetInfo, ref StatusCategory);


            }
            aaAttrToDBAppendCmd = newValue;
        }

        //---------------------------------------------------
        // OnNewAttrToDBReplaceCmd ... 
        //---------------------------------------------------
        void OnNewAttrToDBReplaceCmd(bool newValue,
            SetInfo SetInfo,
            ref MxStatusCategory StatusCategory,
            ref short DetailedErrorCode)
        {
            // Same order as the append handler, with two extra checks before the semaphore. An
            // identity column name must be configured, and dcmAccess must hold at least one row,
            // because the update works on the selected row.
            if (newValue)
            {
                if (CommandInProgress(ref StatusCategory, ref DetailedErrorCode)) return;
            }

            if (newValue)
            {
                if (!onScan)
                {
                    ReportOperationalError(Error.CANT_WHILE_OFF_SCAN, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Validate that database is connected
                if (!aaDBConnectState && !aaDBAutoConnect)
                {
                    ReportOperationalError(Error.NOT_CONNECTED, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Validate that database is not read-only
                if (ReadonlyDBAccess)
                {
                    ReportOperationalError(Error.READ_ONLY_MODE, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Make certain we have at least one writeable column
                if (!AttrWriteableColumnExists())
                {
                    ReportOperationalError(Error.NO_ASSIGNED_AND_WRITEABLE_COLUMN_EXISTS, out StatusCategory, out DetailedErrorCode);
                    return;
                }


                // Check whether we have a rowset
                if (dcmAccess.IdentityColumnName == "")
                {
                    ReportOperationalError(Error.NEED_IDENTITY_COLUMN, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Check whether we have rows in the result
                if (dcmAccess.RowCount == 0)
                {
                    ReportOperationalError(Error.NO_RECORD_SELECTED, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Check for semaphore
                if (aaSemaphoreDBWrite)
                {
                    ReportOperationalError(Error.SEMAPHORE_ACTIVE, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Check for quality
                String[] badData;
                if (!aaAttrToDBQualityIgnore && !AssignedAttributesAreGood(out badData))
                {
                    ReportOperationalError(Error.QUALITY_NOT_GOOD_ATTR, out StatusCategory, out DetailedErrorCode, badData);
                    return;
                }

                StartCommandTiming();
                CopyDataAssignedToDb();
                // Handle DCM manager exceptions raised by BeginUpdateRow.
                try
                {
                    dcmAccess.BeginUpdateRow(WhereClause());
                }
                catch (DcmAccess.SqlDatatypeConversionException e)
                {
                    ReportOperationalError((Error.DATATYPE_CONVERSION_FAILURE), out StatusCategory, out DetailedErrorCode, e.Message);
                    return;
                }

                // Unlike append, this handler leaves the target unchanged. An automatic update
                // after a replace therefore copies to whichever target the last read used.
                IntializeAsynchronousResponse(ref SetInfo, ref StatusCategory);
            }
            aaAttrToDBReplaceCmd = newValue;
        }

        //---------------------------------------------------
        // OnNewTempToAttrCmd ... 
        //---------------------------------------------------
        void OnNewTempToAttrCmd(bool newValue,
            SetInfo SetInfo,
            ref MxStatusCategory StatusCategory,
            ref short DetailedErrorCode)
        {
            // No database call is involved. Assigned attributes are written from temp values, and
            // ManageAsynchronousAttrWrite answers the write once their write statuses settle.
            if (newValue)
            {
                if (CommandInProgress(ref StatusCategory, ref DetailedErrorCode)) return;

            }

            if (newValue)
            {
                // This does not include a database operation, so don't check for connection state

                // Block writes when off-scan
                if (!onScan)
                {
                    ReportOperationalError(Error.CANT_WHILE_OFF_SCAN, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Check for semaphore
                if (aaSemaphoreAttrWrite)
                {
                    ReportOperationalError(Error.SEMAPHORE_ACTIVE, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                String[] failedReferences;
                if (!aaTempToAttrQualityIgnore && !TempAttributesAreGood(out failedReferences))
                {
                    ReportOperationalError(Error.QUALITY_NOT_GOOD_TEMP, out StatusCategory, out DetailedErrorCode, failedReferences);
                    return;
                }

                // Activate stopwatch
                StartCommandTiming();

                // Perform Write to Attribute, set result
                CopyDataTempToAssigned();
                // Perform the operation as an asynchronous operation
                IntializeAsynchronousResponse(ref SetInfo, ref StatusCategory);

                // Not all writes immediately complete, so the outputs will be changed to 'pending'
                aaAttrWriteComplete = false;
            }
            aaTempToAttrCmd = newValue;
        }

        //---------------------------------------------------
        // OnNewTempToDBAppendCmd ... 
        //---------------------------------------------------
        void OnNewTempToDBAppendCmd(bool newValue,
            SetInfo SetInfo,
            ref MxStatusCategory StatusCategory,
            ref short DetailedErrorCode)
        {
            // Same pattern with temp sources. Here the semaphore is checked before read-only mode,
            // and at least one ReadWrite column is required whether or not it is bound.
            if (newValue)
            {
                if (CommandInProgress(ref StatusCategory, ref DetailedErrorCode)) 
                    return;
            }
            if (newValue)
            {
                if (!onScan)
                {
                    ReportOperationalError(Error.CANT_WHILE_OFF_SCAN, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Validate that database is connected
                if (!aaDBConnectState && !aaDBAutoConnect)
                {
                    ReportOperationalError(Error.NOT_CONNECTED, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Check for semaphore
                if (aaSemaphoreDBWrite)
                {
                    ReportOperationalError(Error.SEMAPHORE_ACTIVE, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Validate that database is not read-only
                if (ReadonlyDBAccess)
                {
                    ReportOperationalError(Error.READ_ONLY_MODE, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Make certain we have at least one writeable column
                if (!TempWriteableColumnExists())
                {
                    ReportOperationalError(Error.NO_WRITEABLE_COLUMN_EXISTS, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                String[] badData;
                if (!aaTempToDBQualityIgnore && !TempAttributesAreGood(out badData))
                {
                    ReportOperationalError(Error.QUALITY_NOT_GOOD_TEMP, out StatusCategory, out DetailedErrorCode, badData);
                    return;
                }

                StartCommandTiming();

                // Copy Temp values to the database row
                CopyDataTempToDb();
                // BeginAppendRow is not wrapped here. An exception it throws reaches SetHandler's
                // catch, which fails the write as an operational error.
                dcmAccess.BeginAppendRow(WhereClause());
                // The target becomes the temp attributes, so an automatic selection update after
                // this append refreshes them.
                currentDbToXXXTarget = DataLocation.TempAttribute;


                // Perform the operation as an asynchronous operation
                IntializeAsynchronousResponse(ref SetInfo, ref StatusCategory);

            }
            aaTempToDBAppendCmd = newValue;
        }

        //---------------------------------------------------
        // OnNewTempToDBReplaceCmd ... 
        //---------------------------------------------------
        void OnNewTempToDBReplaceCmd(bool newValue,
            SetInfo SetInfo,
            ref MxStatusCategory StatusCategory,
            ref short DetailedErrorCode)
        {
            // Adds the identity-column and selected-row checks to the temp-append checks; the
            // target is left unchanged.
            if (newValue)
            {
                if (CommandInProgress(ref StatusCategory, ref DetailedErrorCode)) return;
            }
            if (newValue)
            {
                if (!onScan)
                {
                    ReportOperationalError(Error.CANT_WHILE_OFF_SCAN, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Validate that database is connected
                if (!aaDBConnectState && !aaDBAutoConnect)
                {
                    ReportOperationalError(Error.NOT_CONNECTED, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Check for semaphore
                if (aaSemaphoreDBWrite)
                {
                    ReportOperationalError(Error.SEMAPHORE_ACTIVE, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Validate that database is not read-only
                if (ReadonlyDBAccess)
                {
                    ReportOperationalError(Error.READ_ONLY_MODE, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Make certain we have at least one writeable column
                if (!TempWriteableColumnExists())
                {
                    ReportOperationalError(Error.NO_WRITEABLE_COLUMN_EXISTS, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Check whether we have a rowset
                if (dcmAccess.IdentityColumnName == "")
                {
                    ReportOperationalError(Error.NEED_IDENTITY_COLUMN, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Check whether we have rows in the result
                if (dcmAccess.RowCount == 0)
                {
                    ReportOperationalError(Error.NO_RECORD_SELECTED, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                String[] badData;
                if (!aaTempToDBQualityIgnore && !TempAttributesAreGood(out badData))
                {
                    ReportOperationalError(Error.QUALITY_NOT_GOOD_TEMP, out StatusCategory, out DetailedErrorCode, badData);
                    return;
                }

                StartCommandTiming();
                // Copy Temp values to the database row
                CopyDataTempToDb();
                dcmAccess.BeginUpdateRow(WhereClause());

                // Perform the operation as an asynchronous operation
                IntializeAsynchronousResponse(ref SetInfo, ref StatusCategory);

            }
            aaTempToDBReplaceCmd = newValue;
        }

        //---------------------------------------------------
        // OnNewDBToTempCmd ... 
        //---------------------------------------------------
        void OnNewDBToTempCmd(bool newValue,
            SetInfo SetInfo,
            ref MxStatusCategory StatusCategory,
            ref short DetailedErrorCode)
        {
            // A read needs no read-only, semaphore or quality checks, only the scan state and the
            // connection state.
            if (newValue)
            {
                if (CommandInProgress(ref StatusCategory, ref DetailedErrorCode)) return;
            }
            if (newValue)
            {
                if (!onScan)
                {
                    ReportOperationalError(Error.CANT_WHILE_OFF_SCAN, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Validate that database is connected
                if (!aaDBConnectState && !aaDBAutoConnect)
                {
                    ReportOperationalError(Error.NOT_CONNECTED, out StatusCategory, out DetailedErrorCode);
                    return;
                }


                StartCommandTiming();

                // Select the matching rows
                dcmAccess.BeginSelectRows(WhereClause());
                // The target recorded here is used by read completion, by record navigation and by
                // RerunCurrentQuery.
                currentDbToXXXTarget = DataLocation.TempAttribute;
                // Perform the operation as an asynchronous operation
                IntializeAsynchronousResponse(ref SetInfo, ref StatusCategory);
            }
            aaDBToTempCmd = newValue;
        }

        //---------------------------------------------------
        // OnNewDBToAttrCmd ... 
        //---------------------------------------------------
        void OnNewDBToAttrCmd(bool newValue,
            SetInfo SetInfo,
            ref MxStatusCategory StatusCategory,
            ref short DetailedErrorCode)
        {
            // Unlike DBToTemp, this also refuses while the attribute-write semaphore is active,
            // because the rows it selects are written to the assigned attributes in phase two.
            if (newValue)
            {
                if (CommandInProgress(ref StatusCategory, ref DetailedErrorCode)) return;
            }
            if (newValue)
            {
                if (!onScan)
                {
                    ReportOperationalError(Error.CANT_WHILE_OFF_SCAN, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Check for semaphore
                if (aaSemaphoreAttrWrite)
                {
                    ReportOperationalError(Error.SEMAPHORE_ACTIVE, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Validate that database is connected
                if (!aaDBConnectState && !aaDBAutoConnect)
                {
                    ReportOperationalError(Error.NOT_CONNECTED, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                StartCommandTiming();
                // Select the matching rows
                dcmAccess.BeginSelectRows(WhereClause());
                currentDbToXXXTarget = DataLocation.AssignedAttribute;

                // Perform the operation as an asynchronous operation
                IntializeAsynchronousResponse(ref SetInfo, ref StatusCategory);
                aaAttrWriteComplete = false; // starting a new operation, reset any indication of failure
            }
            aaDBToAttrCmd = newValue;
        }

        //---------------------------------------------------
        // OnNewRecordDeleteCmd ... 
        //---------------------------------------------------
        void OnNewRecordDeleteCmd(bool newValue,
            SetInfo SetInfo,
            ref MxStatusCategory StatusCategory,
            ref short DetailedErrorCode)
        {
            // Deletes the row that dcmAccess has selected, so an identity column and a non-empty
            // rowset are required. Read-only mode and an empty rowset also raise
            // ErrorDeletingDBRecord; the other refusals leave it alone.
            if (newValue)
            {
                if (CommandInProgress(ref StatusCategory, ref DetailedErrorCode)) return;
            }
            if (newValue)
            {
                if (!onScan)
                {
                    ReportOperationalError(Error.CANT_WHILE_OFF_SCAN, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Validate that database is connected
                if (!aaDBConnectState && !aaDBAutoConnect)
                {
                    ReportOperationalError(Error.NOT_CONNECTED, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Validate that database is not read-only
                if (ReadonlyDBAccess)
                {
                    ReportOperationalError(Error.READ_ONLY_MODE, out StatusCategory, out DetailedErrorCode);
                    aaErrorDeletingDBRecord = true;
                    return;
                }

                // Check whether we have a rowset
                if (dcmAccess.IdentityColumnName == "")
                {
                    ReportOperationalError(Error.NEED_IDENTITY_COLUMN, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Check whether we have rows in the result
                if (dcmAccess.RowCount == 0)
                {
                    ReportOperationalError(Error.NO_RECORD_SELECTED, out StatusCategory, out DetailedErrorCode);
                    aaErrorDeletingDBRecord = true;
                    return;
                }


                // Activate stopwatch
                StartCommandTiming();

                // Delete the selected row, handling DCM manager exceptions.
                try
                {
                    dcmAccess.BeginDeleteRow();
                }
                catch (DcmAccess.SqlDatatypeConversionException e)
                {
                    ReportOperationalError((Error.DATATYPE_CONVERSION_FAILURE), out StatusCategory, out DetailedErrorCode, e.Message);
                    return;
                }

                // Perform the operation as an asynchronous operation
                IntializeAsynchronousResponse(ref SetInfo, ref StatusCategory);
            }
            aaRecordDeleteCmd = newValue;
        }

        //---------------------------------------------------
        // OnNewRecordSelectFirstCmd ... 
        //---------------------------------------------------
        void OnNewRecordSelectFirstCmd(bool newValue,
            SetInfo SetInfo,
            ref MxStatusCategory StatusCategory,
            ref short DetailedErrorCode)
        {
            // Moves the zero-based selection to row 0, shows index 1, then copies that row to the
            // last read's target. For a temp target, the command completes synchronously and
            // returns before the bit is latched. For an assigned target, it answers pending, and
            // ManageAsynchronousAttrWrite clears the bit.
            if (newValue)
            {
                if (CommandInProgress(ref StatusCategory, ref DetailedErrorCode)) return;
            }
            if (newValue)
            {
                if (!onScan)
                {
                    ReportOperationalError(Error.CANT_WHILE_OFF_SCAN, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                if (dcmAccess.RowCount == 0)
                {
                    ReportOperationalError(Error.NO_RECORD_SELECTED, out StatusCategory, out DetailedErrorCode);
                    aaErrorSelectFirstRecord = true;
                    return;
                }

                // Check for semaphore if the target is assigned Attributes
                if (currentDbToXXXTarget == DataLocation.AssignedAttribute && (aaSemaphoreAttrWrite))
                {
                    ReportOperationalError(Error.SEMAPHORE_ACTIVE, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                dcmAccess.SelectedIndex = 0;
                aaRecordCurrentIndex = 1;

                CopyDataDbToLastTarget();
                if (currentDbToXXXTarget == DataLocation.AssignedAttribute)
                {
                    // Transferring to Attributes requires an asynchronous response
                    StartCommandTiming();
                    IntializeAsynchronousResponse(ref SetInfo, ref StatusCategory);
                    aaAttrWriteComplete = false;
                }
                else
                {
                    CompleteSuccessfulSynchronousCommand();
                    return;
                }
            }
            aaRecordSelectFirstCmd = newValue; // copy the value to a local variable for storage reference
        }

        //---------------------------------------------------
        // OnNewRecordSelectNextCmd ... 
        //---------------------------------------------------
        void OnNewRecordSelectNextCmd(bool newValue,
            SetInfo SetInfo,
            ref MxStatusCategory StatusCategory,
            ref short DetailedErrorCode)
        {
            if (newValue)
            {
                if (CommandInProgress(ref StatusCategory, ref DetailedErrorCode)) return;
            }
            if (newValue)
            {
                if (!onScan)
                {
                    ReportOperationalError(Error.CANT_WHILE_OFF_SCAN, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                if (dcmAccess.RowCount == 0)
                {
                    ReportOperationalError(Error.NO_RECORD_SELECTED, out StatusCategory, out DetailedErrorCode);
                    aaErrorSelectNextRecord = true;
                    return;
                }

                // Example: with RowCount 4, SelectedIndex 3 is the last row, and the command fails
                // with NO_RECORD_FOUND_NEXT. From SelectedIndex 1 it moves to 2 and shows index 3.
                if (dcmAccess.SelectedIndex == dcmAccess.RowCount - 1)
                {
                    ReportOperationalError(Error.NO_RECORD_FOUND_NEXT, out StatusCategory, out DetailedErrorCode);
                    aaErrorSelectNextRecord = true;
                    return;
                }

                // Check for semaphore if the target is assigned Attributes
                if (currentDbToXXXTarget == DataLocation.AssignedAttribute && (aaSemaphoreAttrWrite))
                {
                    ReportOperationalError(Error.SEMAPHORE_ACTIVE, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // The pre-increment changes dcmAccess.SelectedIndex itself before the copy, and
                // adding one gives the one-based display value.
                aaRecordCurrentIndex = ++dcmAccess.SelectedIndex + 1;
                CopyDataDbToLastTarget();

                if (currentDbToXXXTarget == DataLocation.AssignedAttribute)
                {
                    // Transferring to Attributes requires an asynchronous response
                    StartCommandTiming();
                    IntializeAsynchronousResponse(ref SetInfo, ref StatusCategory);
                    aaAttrWriteComplete = false;
                }
                else
                {
                    CompleteSuccessfulSynchronousCommand();
                    return;
                }
            }
            aaRecordSelectNextCmd = newValue;
        }

        //---------------------------------------------------
        // OnNewRecordSelectPreviousCmd ... 
        //---------------------------------------------------
        void OnNewRecordSelectPreviousCmd(bool newValue,
            SetInfo SetInfo,
            ref MxStatusCategory StatusCategory,
            ref short DetailedErrorCode)
        {
            if (newValue)
            {
                if (CommandInProgress(ref StatusCategory, ref DetailedErrorCode)) return;
            }
            if (newValue)
            {
                if (!onScan)
                {
                    ReportOperationalError(Error.CANT_WHILE_OFF_SCAN, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                if (dcmAccess.RowCount == 0)
                {
                    ReportOperationalError(Error.NO_RECORD_SELECTED, out StatusCategory, out DetailedErrorCode);
                    aaErrorSelectPreviousRecord = true;
                    return;
                }

                // SelectedIndex 0 is the first row, so Previous fails there. From 2 it moves to 1
                // and shows index 2.
                if (dcmAccess.SelectedIndex == 0)
                {
                    ReportOperationalError(Error.NO_RECORD_FOUND_PREV, out StatusCategory, out DetailedErrorCode);
                    aaErrorSelectPreviousRecord = true;
                    return;
                }

                // Check for semaphore if the target is assigned Attributes
                if (currentDbToXXXTarget == DataLocation.AssignedAttribute && (aaSemaphoreAttrWrite))
                {
                    ReportOperationalError(Error.SEMAPHORE_ACTIVE, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                aaRecordCurrentIndex = --dcmAccess.SelectedIndex + 1;

                CopyDataDbToLastTarget();

                if (currentDbToXXXTarget == DataLocation.AssignedAttribute)
                {
                    // Transferring to Attributes requires an asynchronous response
                    StartCommandTiming();
                    IntializeAsynchronousResponse(ref SetInfo, ref StatusCategory);
                    aaAttrWriteComplete = false;
                }
                else
                {
                    CompleteSuccessfulSynchronousCommand();
                    return;
                }
            }
            aaRecordSelectPreviousCmd = newValue;
        }

        //---------------------------------------------------
        // OnNewRecordSelectLastCmd ... 
        //---------------------------------------------------
        void OnNewRecordSelectLastCmd(bool newValue,
            SetInfo SetInfo,
            ref MxStatusCategory StatusCategory,
            ref short DetailedErrorCode)
        {
            if (newValue)
            {
                if (CommandInProgress(ref StatusCategory, ref DetailedErrorCode)) return;
            }
            if (newValue)
            {
                if (!onScan)
                {
                    ReportOperationalError(Error.CANT_WHILE_OFF_SCAN, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                if (dcmAccess.RowCount == 0)
                {
                    ReportOperationalError(Error.NO_RECORD_SELECTED, out StatusCategory, out DetailedErrorCode);
                    aaErrorSelectLastRecord = true;
                    return;
                }

                // Check for semaphore if the target is assigned Attributes
                if (currentDbToXXXTarget == DataLocation.AssignedAttribute && (aaSemaphoreAttrWrite))
                {
                    ReportOperationalError(Error.SEMAPHORE_ACTIVE, out StatusCategory, out DetailedErrorCode);
                    return;
                }

                // Change Current Pointer to Last Record
                dcmAccess.SelectedIndex = dcmAccess.RowCount - 1;
                // Example: RowCount 6 selects zero-based row 5 and shows index 6.
                aaRecordCurrentIndex = dcmAccess.RowCount;

                CopyDataDbToLastTarget();

                if (currentDbToXXXTarget == DataLocation.AssignedAttribute)
                {
                    // Transferring to Attributes requires an asynchronous response
                    StartCommandTiming();
                    IntializeAsynchronousResponse(ref SetInfo, ref StatusCategory);
                    aaAttrWriteComplete = false;
                }
                else
                {
                    CompleteSuccessfulSynchronousCommand();
                    return;
                }
            }
            aaRecordSelectLastCmd = newValue;
        }

        //---------------------------------------------------
        // OnNewErrorsResetAllCmd ... 
        //---------------------------------------------------
        void OnNewErrorsResetAllCmd(bool newValue,
            ref MxStatusCategory StatusCategory,
            ref short DetailedErrorCode)
        {
            // Clears every error flag and resets each write-status element to OK. The busy check
            // comes before the value test, so even writing false is refused while a command runs.
            // The bit itself is never latched.
            if (CommandInProgress(ref StatusCategory, ref DetailedErrorCode)) return;
            // Activation of command bit must start execution
            if (newValue)
            {
                aaErrorDeletingDBRecord = false;
                aaErrorDBRead = false;
                aaErrorDBWrite = false;
                aaErrorSelectFirstRecord = false;
                aaErrorSelectPreviousRecord = false;
                aaErrorSelectNextRecord = false;
                aaErrorSelectLastRecord = false;
                PopulateWriteStatusAttribute(Columns.Values.Count);
                CompleteSuccessfulSynchronousCommand();
            }
        }

        //---------------------------------------------------
        // OnNewAttrWriteCompleteResetCmd ... 
        //---------------------------------------------------
        void OnNewAttrWriteCompleteResetCmd(bool newValue,
            ref MxStatusCategory StatusCategory,
            ref short DetailedErrorCode)
        {
            // Resets only the completion flag, and only while no command is running.
            if (CommandInProgress(ref StatusCategory, ref DetailedErrorCode)) return;
            // Activation of command bit must start execution
            if (newValue)
            {
                aaAttrWriteComplete = false;
                CompleteSuccessfulSynchronousCommand();
            }
        }

        //---------------------------------------------------
        // OnNewDiagnosticsResetCmd ... 
        //---------------------------------------------------
        void OnNewDiagnosticsResetCmd(bool newValue,
            ref MxStatusCategory StatusCategory,
            ref short DetailedErrorCode)
        {
            // Zeroes the counters and the duration. Execute recomputes the up time on its next
            // cycle, so the zero written here lasts only while disconnected.
            if (CommandInProgress(ref StatusCategory, ref DetailedErrorCode)) return;
            // Activation of command bit must start execution
            if (newValue)
            {
                aaDBReadCnt = 0;
                aaDBReadFailedCnt = 0;
                aaDBWriteCnt = 0;
                aaDBWriteFailedCnt = 0;
                aaLastCmdExecutionDuration = 0;
                aaDBConnectionUpTime = TimeSpan.FromSeconds(0);
                CompleteSuccessfulSynchronousCommand();
            }
        }

        //---------------------------------------------------
        // OnNewAutoUpdateSelection ... 
        //---------------------------------------------------
        void OnNewAutoUpdateSelection(bool newValue,
            SetInfo SetInfo,
            ref MxStatusCategory StatusCategory,
            ref short DetailedErrorCode)
        {
            // Requires on scan and an identity column. The setting goes to dcmAccess, which
            // CompleteAsynchronousDatabaseWrite consults. Enabling it reruns the last read.
            if (CommandInProgress(ref StatusCategory, ref DetailedErrorCode)) return;

            if (!onScan)
            {
                ReportOperationalError(Error.CANT_WHILE_OFF_SCAN, out StatusCategory, out DetailedErrorCode);
                return;
            }

            if (dcmAccess.IdentityColumnName == "")
            {
                ReportOperationalError(Error.NO_AUTOUPDATE_WITHOUT_IDENTITY, out StatusCategory, out DetailedErrorCode);
                return;
            }

            dcmAccess.UpdateSelectionOnAppendReplace = newValue;
            aaAutoUpdateSelection = newValue;

            if (newValue) // rerun the query with the new update selection mode
            {
                // The rerun can itself be refused, for example when not connected, and that
                // refusal becomes this write's status even though the setting is already stored.
                // On success, the write is answered as pending and completed by the read.
                RerunCurrentQuery(ref SetInfo, ref StatusCategory, ref DetailedErrorCode);
            }
        }

        //---------------------------------------------------
        // OnNewTempAttrQualityResetCmd ... 
        //---------------------------------------------------
        void OnNewTempAttrQualityResetCmd(bool newValue,
            ref MxStatusCategory StatusCategory,
            ref short DetailedErrorCode)
        {
            // Forces Good quality onto every temp attribute while keeping the values, which lets
            // the temp-to-DB and temp-to-attribute commands pass their quality checks.
            if (CommandInProgress(ref StatusCategory, ref DetailedErrorCode)) return;
            if (newValue)
            {
                if (!onScan)
                {
                    ReportOperationalError(Error.CANT_WHILE_OFF_SCAN, out StatusCategory, out DetailedErrorCode);
                    return;
                }
                foreach (Column column in Columns.Values)
                {
                    // Only update pre-existing columns
                    if (column.TempAttributeExists())
                        column.SetTempAttribute(column.TempAttributeValue, (short)aaQuality.FromDataQuality(DataQuality.Good));
                }

                CompleteSuccessfulSynchronousCommand();
            }
        }

        //---------------------------------------------------
        // OnNewQueryColumnName ... 
        //---------------------------------------------------
        void OnNewQueryColumnName(string newValue,
            SetInfo SetInfo,
            ref MxStatusCategory StatusCategory,
            ref short DetailedErrorCode)
        {
            // Refused when empty or when QueryStringEnable is on. After storing the name, the last
            // read is rerun only when AutoUpdateSelection is on and QueryColumnValue is already
            // set.
            if (CommandInProgress(ref StatusCategory, ref DetailedErrorCode)) return;

            if (!onScan)
            {
                ReportOperationalError(Error.CANT_WHILE_OFF_SCAN, out StatusCategory, out DetailedErrorCode);
                return;
            }

            if (newValue == "")
            {
                ReportOperationalError(Error.QUERY_STRING_EMPTY, out StatusCategory, out DetailedErrorCode);
                aaErrorSelectLastRecord = true;
                return;
            }

            if (aaQueryStringEnable)
            {
                ReportOperationalError(Error.QUERY_STRING_ENABLED, out StatusCategory, out DetailedErrorCode);
                return;
            }

            aaQueryColumnName = newValue;

            if (aaAutoUpdateSelection && !aaQueryStringEnable && aaQueryColumnValue != "")
            {
                RerunCurrentQuery(ref SetInfo, ref StatusCategory, ref DetailedErrorCode);
            }
        }

        //---------------------------------------------------
        // OnNewQueryColumnValue ... 
        //---------------------------------------------------
        void OnNewQueryColumnValue(string newValue,
            SetInfo SetInfo,
            ref MxStatusCategory StatusCategory,
            ref short DetailedErrorCode)
        {
            // Mirrors the column-name handler: the rerun needs a non-empty QueryColumnName.
            if (CommandInProgress(ref StatusCategory, ref DetailedErrorCode)) return;

            if (!onScan)
            {
                ReportOperationalError(Error.CANT_WHILE_OFF_SCAN, out StatusCategory, out DetailedErrorCode);
                return;
            }

            if (newValue == "")
            {
                ReportOperationalError(Error.QUERY_STRING_EMPTY, out StatusCategory, out DetailedErrorCode);
                aaErrorSelectLastRecord = true;
                return;
            }

            if (aaQueryStringEnable)
            {
                ReportOperationalError(Error.QUERY_STRING_ENABLED, out StatusCategory, out DetailedErrorCode);


                return;
            }

            aaQueryColumnValue = newValue;

            if (aaAutoUpdateSelection && !aaQueryStringEnable && aaQueryColumnName != "")
            {
                RerunCurrentQuery(ref SetInfo, ref StatusCategory, ref DetailedErrorCode);
            }
        }

        //---------------------------------------------------
        // OnNewQueryString ... 
        //---------------------------------------------------
        void OnNewQueryString(string newValue,
            SetInfo SetInfo,
            ref MxStatusCategory StatusCategory,
            ref short DetailedErrorCode)
        {
            // Accepted only with QueryStringEnable on. Any text, empty included, is stored, and
            // the last read is rerun when AutoUpdateSelection is on.
            if (CommandInProgress(ref StatusCategory, ref DetailedErrorCode)) return;

            if (!onScan)
            {
                ReportOperationalError(Error.CANT_WHILE_OFF_SCAN, out StatusCategory, out DetailedErrorCode);
                return;
            }

            if (!aaQueryStringEnable)
            {
                ReportOperationalError(Error.QUERY_STRING_NOT_ENABLED, out StatusCategory, out DetailedErrorCode);
                return;
            }

            aaQueryString = newValue;

            if (aaAutoUpdateSelection)
            {
                RerunCurrentQuery(ref SetInfo, ref StatusCategory, ref DetailedErrorCode);
            }
        }
#endregion

        #region ConfigurationUtility
        /// <summary>
        /// True when any column is ReadWrite; binding does not matter for writes sourced from temp
        /// attributes.
        /// </summary>
        private bool TempWriteableColumnExists()
        {
            foreach (var column in Columns.Values)
            {
                if (column.AccessMode == DcmAccess.AccessMode.ReadWrite)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True when a ReadWrite column also has an assigned reference other than "" or "---".
        /// </summary>
        private bool AttrWriteableColumnExists()
        {
            foreach (Column column in Columns.Values)
            {
                if (column.AccessMode == DcmAccess.AccessMode.ReadWrite
                    && column.AssignedAttribute.ReferenceString != "" && column.AssignedAttribute.ReferenceString != "---")
                    return true;
            }
            return false;
        }

        /*--------------------------------------------------------
         * ClearOutstandingErrors
         * The DCM Manager throws an exception whenever a command fails. 
         * Errors are populated by command, so a successful command leaves 
         * previous errors intact. ClearOutstandingErrors is called in 
         * CompleteSuccessfulSynchronousCommand to clear previous errors 
         * in this round-about way because the DCM Manager doesn't offer another 
         * way to clear the error "bucket".
         *-------------------------------------------------------*/
        private void ClearOutstandingErrors()
        {
            // With an empty-message exception stored, a later DCM_COMMAND_FAILURE report produces
            // an empty description.
            dcmAccess.CommandException = new Exception("");    // Reset all previous error conditions in the model
        }

        //--------------------------------------------------- 
        // SetErrorMessage ... 
        //---------------------------------------------------
        private void SetErrorMessage(int error, params object[] args)
        {
            // The code is written before the description. For DCM_COMMAND_FAILURE an unchanged
            // message returns early, so that warning is logged once per distinct message.
            aaErrorCode = (int)error;

            switch ((Error)error)
            {
                case Error.SUCCESSFUL:
                    aaErrorDesc = "";
                    break;
                case Error.NO_RECORD_FOUND:
                    aaErrorDesc = "No matching records found.";
                    break;
                case Error.NO_RECORD_FOUND_NEXT:
                    aaErrorDesc = "Failed to select next record. Last Record already selected";
                    break;
                case Error.NO_RECORD_FOUND_PREV:
                    aaErrorDesc = "Failed to select previous record. First Record already selected";
                    break;
                case Error.QUERY_STRING_EMPTY:
                    aaErrorDesc = "Both 'QueryName' and 'QueryValue' must have a value";
                    break;
                case Error.QUERY_STRING_ENABLED:
                    aaErrorDesc = "QueryColumnName and QueryColumnValue are not used when QueryStringEnable is true.";
                    break;
                case Error.QUERY_STRING_NOT_ENABLED:
                    aaErrorDesc = "QueryString is not used when QueryStringEnable is false.";
                    break;
                case Error.CANT_WHILE_OFF_SCAN:
                    aaErrorDesc = "This command cannot be performed when the SQLData object is offscan.";
                    break;
                case Error.CANT_SET_PASSWORD:
                    aaErrorDesc = "The password cannot be set when AuthenticationMode is Windows Integrated Security";
                    break;
                case Error.FAILED_SET_VALUE:
                    // A string[] passed for a params object[] parameter arrives as that same
                    // array, not wrapped. That is why these casts succeed when callers pass their
                    // failed-reference lists.
                    aaErrorDesc = String.Format("Failed writing to Assigned Attribute(s): {0}.  See attribute \"AttrWriteStatus\" for details.", String.Join(",", (string[])args));
                    break;
                case Error.QUALITY_NOT_GOOD_TEMP:
                    aaErrorDesc = String.Format("Failed reading from Temporary Attribute(s): {0}. {1}Quality is not being ignored and is not Good.", String.Join(",", (string[])args), System.Environment.NewLine);
                    break;
                case Error.QUALITY_NOT_GOOD_ATTR:
                    aaErrorDesc = String.Format("Failed reading from Assigned Attribute(s): {0}. {1}Quality is not being ignored and is not Good.", String.Join(",", (string[])args), System.Environment.NewLine);
                    break;
                case Error.QUALITY_NOT_GOOD_ATTR2:
                    aaErrorDesc = String.Format("Failed reading from Assigned Attribute(s): {0}. {1}Quality is not Good.", String.Join(",", (string[])args), System.Environment.NewLine);
                    break;
                case Error.NEED_IDENTITY_COLUMN:
                    aaErrorDesc = "A valid Identity column must be specified to update or delete existing rows.";
                    break;
                case Error.NO_AUTOUPDATE_WITHOUT_IDENTITY:
                    aaErrorDesc = "A valid Identity column is required to enable AutoUpdateSelection.";
                    break;
                case Error.NO_RECORD_SELECTED:
                    aaErrorDesc = "No record selected";
                    break;
                case Error.SEMAPHORE_ACTIVE:
                    aaErrorDesc = "Semaphore still active.";
                    break;
                case Error.DCM_COMMAND_FAILURE:
                    {
                        String commandException = "";
                        Exception e = dcmAccess.CommandException;
                        if (e != null && e.Message != null)
                        {
                            commandException = e.Message;
                        }
                        // Messages are capped at 1023 characters; for example, a 1500-character
                        // exception message keeps only its first 1023.
                        if (commandException.Length > 1023)
                        {
                            commandException = commandException.Substring(0, 1023);
                        }
                        // Don't repeatedly output the same error message
                        if (aaErrorDesc == commandException)
                            return;

                        aaErrorDesc = commandException;
                        break;
                    }
                case Error.NOT_CONNECTED:
                    if(aaDBAutoConnect)
                        aaErrorDesc = "Not Connected.";
                    else
                        aaErrorDesc = "Database not connected. Manual connection required.";
                    break;
                case Error.WRITE_TIMEOUT:
                    aaErrorDesc = "Database write operation exceeded the value for DBWriteTimeout and was cancelled.";
                    break;
                case Error.OFF_AUTO_CONN:
                    aaErrorDesc = "AutoConnect must be off, before using DBConnectStateCmd";
                    break;
                case Error.READ_ONLY_MODE:
                    aaErrorDesc = "Database opened in Read-only mode";
                    break;
                case Error.CANT_EXECUTE_SIMULTANEOUS_COMMANDS:
                    aaErrorDesc = "A new command cannot be processed while another is in progress.";
                    break;
                case Error.NO_WRITEABLE_COLUMN_EXISTS:
                    aaErrorDesc = "Can't perform the requested write operation: There are no writeable columns.";
                    break;
                case Error.NO_ASSIGNED_AND_WRITEABLE_COLUMN_EXISTS:
                    aaErrorDesc = "Can't perform the requested write operation: There are no Assigned Attributes configured for writeable columns.";
                    break;
                case Error.DATATYPE_CONVERSION_FAILURE:
                    // Here args holds one string, the conversion exception message, which params
                    // wraps in a new array.
                    aaErrorDesc = (String)args[0];
                    break;
                default: // should never happen
                    aaErrorDesc = "Unknown Error.";
                    break;
            }
            // Log Warnings!
            if (aaErrorDesc != "")
                Logger.LogWarning("SQLData - " + aaErrorDesc);
        }

        /* Helper Function */
        //--------------------------------------------------- 
        // ReportOperationalError ... 
        //
        // Rejects a user command with an operational error status
        // and publishes the matching error message.
        //--------------------------------------------------- 
        private void ReportOperationalError(Error error, out MxStatusCategory StatusCategory, out short DetailedErrorCode, params object[] args)
        {
            StatusCategory = MxStatusCategory.MxCategoryOperationalError;
            // Detail codes are offset by 11000, so an Error value of 12 is reported as 11012.
            // GetStatusDescription does not map these back; it returns ErrorDesc for them.
            DetailedErrorCode = (short)((short)error + 11000);
            SetErrorMessage((int)error, args);
        }

        //--------------------------------------------------- 
        // GetStringNoNulls ... 
        //---------------------------------------------------
        string GetStringNoNulls(short Id)
        {
            // A null string from the site becomes "", which the many comparisons with ""
            // throughout this class rely on.
            var s = site2.GetString(Id);
            if (s == null)
                return "";
            else
                return s;
        }

        //--------------------------------------------------- 
        // IntializeAsynchronousResponse ... 
        //---------------------------------------------------
        private void IntializeAsynchronousResponse(ref SetInfo SetInfo, ref ElleLix.Core.MxStatusCategory StatusCategory)
        {
            // Only one response id and context are held. CommandInProgress refuses new commands
            // while LastCmdStartTime is set, and handlers set it before calling this, so a second
            // asynchronous command cannot overwrite them.
            StatusCategory = MxStatusCategory.MxCategoryPending; // signal that a response will be asynchronous
            AsyncResponseId = SetInfo.responseId;
            AsyncResponseCallContext = SetInfo.callContext;
        }

        //--------------------------------------------------- 
        // PopulateWriteStatusAttribute ... 
        //
        // Initialize the Attribute Writing Status Array attribute
        // to a consistent initial state.
        //---------------------------------------------------
        private void PopulateWriteStatusAttribute(int NumElements)
        {
            // OK status to be used as standard status.
            MxStatus DefaultStatus = new MxStatus();
            DefaultStatus.Category = MxStatusCategory.MxCategoryOk;
            DefaultStatus.detectedBy = MxStatusSource.MxSourceRespondingAutomationObject;
            DefaultStatus.detail = 0;
            DefaultStatus.success = VARIANT_TRUE;

            // The length is set first, then elements 1 through NumElements are filled, matching
            // each column's 1-based WriteStatusIndex. Example: three columns give elements 1, 2
            // and 3.
            aaAttrWriteStatus.Length = NumElements;
            for (int Index = 1; Index <= NumElements; Index++)
            {
                aaAttrWriteStatus[Index] = DefaultStatus;
            }
        }

        //--------------------------------------------------- 
        // InitializeAttributeType ... 
        //---------------------------------------------------
        // Temporary Attributes are created dynamically, but inherit data type of DB field
        public void InitializeAttributeType(Int16 AttributeId, MxDataType DataType)
        {
            // Sets the data type property, not the value, of the given attribute in this primitive
            // at index 0, which gives a dynamically added attribute its type.
            AttributeHandle Handle = new AttributeHandle();
            Handle.shPrimitiveId = primitiveId;
            Handle.shAttributeId = AttributeId;
            Handle.shIndex1 = 0;
            Handle.shPropertyId = PROPERTY_ID_MX_DATA_TYPE;

            MxValue MxValue = new MxValueClass();
            MxValue.PutMxDataType(DataType);
            site.SetAttribute(ref Handle, MxValue);

        }

        private string MyTagname()
        {
            // Reads the string at the DBName attribute ID from the site of primitive 2. Startup
            // uses the result as myTagName.
            ElleLix.Core.IPrimitiveRuntimeSite2 g_site = null;
            site2.GetPrimitiveAttributeSite(2, ref g_site);
            return g_site.GetString(Convert.ToInt16(ID.DBName));
        }


        public void GetPrimitiveInfo(ref string Filename, ref int ResourceId)
        {
            /*  This procedure must provide the filename of this module and the ResourceID
                where the resource data is located in PrimitiveProperties in that module.
            */
            Assembly P = Assembly.GetExecutingAssembly();
            Filename = P.Location;
            ResourceId = 201;
            return;
        }

        #region MxTypeConversion
        //--------------------------------------------------------------------
        // MxTypeForSqlType - Map SQL column datatype to AutomationObject data type
        //--------------------------------------------------------------------
        internal static MxDataType MxTypeForSqlType(SqlDbType DbType)
        {
            // Types not listed here, such as Decimal, Money, BigInt and the binary types, map to
            // MxNoData. LoadColumnDefinitions itself only produces six of the listed types.
            switch (DbType)
            {
                case (SqlDbType.Bit):
                    return MxDataType.MxBoolean;
                case (SqlDbType.Int):
                case (SqlDbType.TinyInt):
                case (SqlDbType.SmallInt):
                    return MxDataType.MxInteger;
                case (SqlDbType.Float):
                case (SqlDbType.Real):
                case (SqlDbType.SmallMoney):
                    return MxDataType.MxFloat;

                case (SqlDbType.NText):
                case (SqlDbType.Text):
                case (SqlDbType.Xml):
                    return MxDataType.MxBigString;

                case (SqlDbType.Char):
                case (SqlDbType.VarChar):
                case (SqlDbType.NChar):
                case (SqlDbType.NVarChar):
                case (SqlDbType.UniqueIdentifier):
                    return MxDataType.MxString;

                case (SqlDbType.DateTime):
                case (SqlDbType.SmallDateTime):
                    return MxDataType.MxTime;

                default:
                    return MxDataType.MxNoData;
            }
        }
        #endregion
    }
    #endregion
}
