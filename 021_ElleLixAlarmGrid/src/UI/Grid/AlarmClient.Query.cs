/*
 * Runs alarm queries for the grid in two modes: a distributed (live) mode that subscribes to a COM
 * alarm provider and gets active-alarm and alarm-change callbacks, and a historical mode that
 * builds a SQL query over a time range and runs it on a background thread against a SQL data
 * provider. StartQueryAlarms creates the timers once, checks the configuration, then either starts
 * an asynchronous connection check (historical) or creates the provider and arms the first
 * active-alarm request through QueryAlarm; StartRequery repeats this path. The methods share state
 * through fields such as alarmProvider, sqlAlarmProvider, requestType, isRetrieve, isClosing,
 * isStarting and m_ReSubscribeAlarms, and through the VisibleAlarm list kept in the UI context.
 * Helpers at the end save and restore the grid's row selection by unique alarm ID.
 */
using Constants = ElleLix.AlarmGrid.Common.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Win32;
using System.Globalization;
using System.Windows.Forms;
using ElleLix.HistClient.Database;

using ElleLix.Visualization.GraphicLibraryPublic;
using ElleLix.AlarmGrid.Entity.Filter;
using ElleLix.AlarmGrid.UI.Shared.Util;
using ElleLix.AlarmGrid.UI.Shared.Context;
using ElleLix.AlarmGrid.UI.Grid.GridManager;
using ElleLix.AlarmGrid.UI.Grid.Properties;
using ElleLix.AlarmGrid.UI.PropertyControl;

using ElleLix.HistClient.UI;

using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Entity.Alarm;
using ElleLix.AlarmGrid.Common;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.Common.Log;

using Infragistics.Win.UltraWinGrid;

using AlarmMgrDataProviderCOM;

using Infragistics.Win;

namespace ElleLix.AlarmGrid.UI.Grid
{
    /// <summary>
    /// AlarmClient is a control to provide alarm grid function.
    /// </summary>
    public partial class AlarmClient : System.Windows.Forms.UserControl, IWellKnownClientControl, IRuntimeEvents, IExpressionDataChangeCallback, ElleLix.Visualization.GraphicLibraryPublic.IUndoRedo
    {
        /// <summary>
        /// Start querying the active/history alarm records.
        /// </summary>
        internal void StartQueryAlarms()
        {
            // Tick handlers are attached only once per control; without the isTimerCreated guard
            // each call would add another handler, and every tick would then run the handler
            // several times.
            if (!isTimerCreated)
            {
                // The registry scan period is at least 1000 ms (see GetAlarmScanPeriod) and is
                // shared by timer1 and timer3, while timer2 (100 ms) and timer4 (500 ms) use fixed
                // short intervals and start disabled.
                int timerInterval = GetAlarmScanPeriod();
                timer1.Interval = timerInterval;
                timer1.Tick += new System.EventHandler(this.timer1_Tick);

                timer2.Interval = 100;
                timer2.Enabled = false;
                timer2.Tick += new System.EventHandler(this.timer2_Tick);

                timer3.Interval = timerInterval;
                timer3.Enabled = false;
                timer3.Tick += new System.EventHandler(this.timer3_Tick);

                timer4.Interval = 500;
                timer4.Enabled = false;
                timer4.Tick += new System.EventHandler(this.timer4_Tick);

                isTimerCreated = true;
            }

            // timer1 is stopped first so a scan tick cannot run while the data is cleared or the
            // provider is rebuilt; the distributed branch of StartRequery turns it back on.
            timer1.Enabled = false;

            // With invalid configuration the grid is bound to design-time data and columns so it
            // still shows a layout, and no query of either kind is started.
            if (!this.ValidateConfigData())
            {
                MessageUtil.LogTraceMessage("Invalid config data.");

                ColumnsManager.BindDesignTimeData();

                ColumnsManager.BindColumns();

                return;
            }

            MessageUtil.LogTraceMessage("Valid config data.");

            // The non-distributed branch is historical mode: the grid is cleared and row filtering
            // allowed, then the authentication text is mapped to the enum with case-insensitive
            // comparison, so "sql server" also selects SqlServerMode.
            if (!this.IsDistributeAlarm())
            {
                //make sure clear the current data before new instantiation
                ClearCurrentData();
                grdFENTEVEX.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.True;

                ElleLix.AlarmGrid.Common.Constants.SQLServerAuthenticationMode authenticationMode;
                if (string.Compare(this.Database.Authentication, "Windows Integrated", true) == 0)
                {
                    authenticationMode = ElleLix.AlarmGrid.Common.Constants.SQLServerAuthenticationMode.WindowsIntegratedMode;
                }
                else if (string.Compare(this.Database.Authentication, "Windows Account", true) == 0)
                {
                    authenticationMode = ElleLix.AlarmGrid.Common.Constants.SQLServerAuthenticationMode.WindowsAccountMode;
                }
                else if (string.Compare(this.Database.Authentication, "SQL Server", true) == 0)
                {
                    authenticationMode = ElleLix.AlarmGrid.Common.Constants.SQLServerAuthenticationMode.SqlServerMode;
                }
                else
                {
                    // An unrecognized authentication string ends the start here, with no
                    // connection check and no message.
                    return;
                }

                // Only the connection check is started here, asynchronously on m_AlarmControlGrid;
                // the historical query itself is not issued by this method.
                m_AlarmControlGrid.InitCheckSQLConnAsync(this.Domain, this.Database.ServerName, this.Database.Name, this.Database.UserID, this.Database.Password, authenticationMode);
                return;
            }

            // Distributed mode uses a horizontal band and no row filtering; CreateDataProvider
            // subscribes with the current query before QueryAlarm arms the first request.
            grdFENTEVEX.DisplayLayout.ViewStyleBand = ViewStyleBand.Horizontal;

            grdFENTEVEX.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.False;

            MessageUtil.LogTraceMessage("prepare CreateDataProvider");
            CreateDataProvider();
            MessageUtil.LogTraceMessage("after CreateDataProvider");

            QueryAlarm();

            // isStarting is cleared after the first start, so later calls to QueryAlarm always
            // issue a request even when m_QueryStartup is false.
            if (this.isStarting)
            {
                this.isStarting = false;
            }
        }

        #region private method

        /// <summary>
        /// Retries a distributed subscription. timer4 is disabled first so each tick runs once, and
        /// it is enabled again only when the provider reports that the subscription failed because
        /// it could not lock the alarm list; at 500 ms this retries about twice a second until it
        /// succeeds, throws, or the control is closing.
        /// </summary>
        private void timer4_Tick(object sender, EventArgs e)
        {
            timer4.Enabled = false;

            if (this.isClosing)
            {
                return;
            }

            try
            {
                // Locking on the control serializes the re-subscription with any other code that
                // takes the same lock on this instance.
                lock (this)
                {
                    if (m_ReSubscribeAlarms && this.IsDistributeAlarm())
                    {
                        String alarmQuery = this.GetQuery();
                        alarmQuery = ReplaceReferenceQuery(alarmQuery);

                        // The fixed priority range 0 to 999 matches the one used by
                        // CreateDataProvider, so a retry subscribes with the same bounds.
                        this.SubscribeAlarms(alarmQuery, 0, 999);

                        if (alarmProvider != null && alarmProvider.IsSubscriptionFailedDueToFailureToLockAlarmList())
                        {
                            timer4.Enabled = true;
                            m_ReSubscribeAlarms = true;
                        }
                        else
                        {
                            timer4.Enabled = false;
                            m_ReSubscribeAlarms = false;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Any exception stops the retry loop entirely; with m_ReSubscribeAlarms false a
                // later tick does nothing until the flag is set again.
                timer4.Enabled = false;
                m_ReSubscribeAlarms = false;
                MessageUtil.LogTraceMessage("timer4_Tick error: " + err.Message);
            }
        }

        /// <summary>
        /// Empties the runtime and bound tables, each only if it exists, and removes the
        /// VisibleAlarm list from the UI context; QueryAlarm creates a new empty list when none is
        /// found, so clearing before querying leaves a fresh list.
        /// </summary>
        internal void ClearCurrentData()
        {
            if (m_runtimetable != null)
                m_runtimetable.Rows.Clear();

            if (m_bindedtable != null)
                m_bindedtable.Rows.Clear();

            m_UIContext.DeleteParameter(Constants.ContextKey.VisibleAlarm.ToString());
        }

        private void QueryAlarm()
        {
            // The VisibleAlarm list is created only when absent, so an existing list is kept
            // across requeries that did not call ClearCurrentData.
            object obj = m_UIContext.GetParameter(Constants.ContextKey.VisibleAlarm.ToString());
            if (obj == null)
            {
                List<Alarm> visibleAlarmList = new List<Alarm>();
                m_UIContext.AddParameter(Constants.ContextKey.VisibleAlarm.ToString(), visibleAlarmList);
            }
            m_ColumnsManager.BindColumns();

            if (this.IsDistributeAlarm())
            {
                // During startup a request is sent only if m_QueryStartup is set. The request is
                // indirect: requestType is set to ActiveAlarm and timer2 (100 ms) is enabled, and
                // its tick handler acts on requestType.
                if (m_QueryStartup || !this.isStarting)
                {
                    requestType = RequestType.ActiveAlarm;
                    timer2.Enabled = true;
                }

                // isClosing is cleared on both paths; while it is set, the provider callbacks drop
                // one result and reset the flag.
                this.isClosing = false;
                return;
            }

            this.isClosing = false;

            // SetConnectionParameter disposes and rebuilds sqlAlarmProvider on every call, so each
            // historical query starts on a new provider.
            this.SetConnectionParameter();

            if (m_QueryStartup || !this.isStarting)
            {
                if (bConnect)
                {
                    InitAsyncCall();
                }
                else
                {
                    // Without a connection no query runs; the status bar shows the disconnect
                    // information instead.
                    m_AlarmStatusManager.SetDisconnectInfo();
                }
            }
        }

        /// <summary>
        /// Marks the connect status InProgress, then runs GetSQLDataSet on a thread-pool thread
        /// through the delegate's BeginInvoke with the SQL provider, the built query and a fresh
        /// table; AlarmListCallback receives completion with the delegate as its state. isRetrieve
        /// keeps a second query from starting while one runs, and the Requery button is disabled
        /// for that time.
        /// </summary>
        private void InitAsyncCall()
        {
            UIContext.AddParameter(Constants.ContextKey.ConnectStatus.ToString(), Constants.ConnectStatus.InProgress.ToString());
            m_AlarmStatusManager.SetInprogressInfo();

            if (!this.isRetrieve)
            {
                this.isRetrieve = true;
                staAlarmStatusBar.BtnRequery.Enabled = false;

                // using the callback
                AlarmListDelegate del = new AlarmListDelegate(this.GetSQLDataSet);
                AsyncCallback callback = new AsyncCallback(this.AlarmListCallback);

                // The background call fills m_backupTable rather than the bound table, so the grid
                // keeps its current rows until the callback handles the result.
                m_backupTable = ColumnsManager.InitAlarmTable();
                try
                {
                    IAsyncResult result = del.BeginInvoke(
                        this.sqlAlarmProvider,
                        CreateDBQueryScript(),
                        m_backupTable, callback, del);

                    contextMenu.SetAsyncResult(result);
                }
                catch (Exception err)
                {
                    // If BeginInvoke throws, the flag and the Requery button are restored so the
                    // user can try again.
                    MessageUtil.LogErrorMessage("InitAsyncCall(): " + err.Message);
                    this.isRetrieve = false;
                    staAlarmStatusBar.BtnRequery.Enabled = true;
                }
            }

            // for reference query in historical mode, subscribe the reference change
            CheckReferenceInHistoricalMode();

        }

        /// <summary>
        /// Uses the same filter lookup as CreateDBQueryScript, the filter named by FavoritesName or
        /// else the default filter, and starts the reference subscription only when that filter
        /// holds a relative reference; InitAsyncCall calls this even while a retrieval is already
        /// running.
        /// </summary>
        private void CheckReferenceInHistoricalMode()
        {
            Filter filter = this.QueryFilters.GetAllFilters().GetFilterByName(FavoritesName);
            if (filter == null)
            {
                filter = this.QueryFilters.DefaultFilter;
            }

            if (filter.IsRelativeReference())
            {
                StartSubscribeReference();
            }
        }

        /// <summary>
        /// Builds the historical SQL text. For the five named ranges the picker recomputes its
        /// dates through SetDuration and they are converted from local time to UTC; with
        /// UpdateToCurrentTime the end is now in UTC and the start is DurationMS earlier, so
        /// 3600000 ms with an end of 12:00:00 gives a start of 11:00:00; otherwise the selector's
        /// parsed dates are converted from local time to UTC.
        /// </summary>
        private string CreateDBQueryScript()
        {
            string queryScript = "select * from v_NewAlarmEventHistoryInternal";

            DateTime endTime = System.DateTime.Parse(TimeSelector.EndDate);
            DateTime startTime = System.DateTime.Parse(TimeSelector.StartDate);

            // Each enum member is formatted with "d" to its numeric value and parsed back to int
            // for comparison with TimeDuration.
            if (m_TimeRangePicker.TimeDuration == Int32.Parse(aaTimeRangeEnumeration.Today.ToString("d"))
                || m_TimeRangePicker.TimeDuration == Int32.Parse(aaTimeRangeEnumeration.Yesterday.ToString("d"))
                || m_TimeRangePicker.TimeDuration == Int32.Parse(aaTimeRangeEnumeration.LastWeek.ToString("d"))
                || m_TimeRangePicker.TimeDuration == Int32.Parse(aaTimeRangeEnumeration.LastMonth.ToString("d"))
                || m_TimeRangePicker.TimeDuration == Int32.Parse(aaTimeRangeEnumeration.LastYear.ToString("d")))
            {
                m_TimeRangePicker.SetDuration(m_TimeRangePicker.TimeDuration);

                endTime = TimeFormatManager.GetUTCTimeFromLocal(Convert.ToDateTime(m_TimeRangePicker.EndDate));
                startTime = TimeFormatManager.GetUTCTimeFromLocal(Convert.ToDateTime(m_TimeRangePicker.StartDate));
            }
            else if (UpdateToCurrentTime)
            {
                endTime = DateUtil.GetUTCCurrentTime();
                startTime = endTime.AddMilliseconds(-1 * TimeSelector.DurationMS);
            }
            else
            {
                endTime = TimeFormatManager.GetUTCTimeFromLocal(endTime);
                startTime = TimeFormatManager.GetUTCTimeFromLocal(startTime);
            }

            // Both times use the invariant "yyyyMMdd HH:mm:ss" format; the start gets ".000" and
            // the end ".999", so records anywhere within the final second are included.
            string timeCondition = " UTCTime >= '" + (startTime).ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture) + ".000' And UTCTime <= '" + endTime.ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture) + ".999'";
            queryScript += " Where " + timeCondition;

            string requestCondition = "";
            // AlarmQuery mode keeps only rows whose Class is 'event' and HistoryQuery mode
            // excludes them, with LOWER making the match case-insensitive; any other mode adds no
            // class condition.
            if (ClientMode == (int)ElleLix.AlarmGrid.Common.Constants.ClientMode.AlarmQuery)
            {
                requestCondition = "LOWER(Class) = 'event'";
            }
            else if (ClientMode == (int)ElleLix.AlarmGrid.Common.Constants.ClientMode.HistoryQuery)
            {
                requestCondition = "LOWER(Class) <> 'event'";
            }

            if (requestCondition.Trim() != "")
            {
                queryScript += " and " + requestCondition;
            }

            Filter filter = this.QueryFilters.GetAllFilters().GetFilterByName(FavoritesName);
            if (filter == null)
            {
                filter = this.QueryFilters.DefaultFilter;
            }

            // The filter's SQL placeholders are replaced from m_ExpressionDataList before
            // FilterValue is read, so the query uses the current expression values.
            filter.ReplaceSqlScript(m_ExpressionDataList);

            if (filter.FilterValue.Trim() != "")
            {
                // The filter text is wrapped in parentheses so an OR inside it cannot escape the
                // AND chain before it.
                queryScript += " and " + "(" + filter.FilterValue.Trim() + ")";
            }

            // Priority bounds are added only when no part of the filter or query contains the text
            // "Priority"; any occurrence, even inside another word, turns them off. A bound is
            // added only when it narrows 1..999: from 1 to 999 adds nothing, from 5 to 999 adds
            // only "Priority >=5".
            if (!filter.FilterCriteria.Contains("Priority") && !filter.FilterScript.Contains("Priority") && !filter.FilterValue.Contains("Priority") && !queryScript.Contains("Priority"))
            {
                if (m_nFromPriority > 1)
                {
                    queryScript += " And (Priority >=" + m_nFromPriority + ")";
                }

                if (m_nToPriority < 999)
                {
                    queryScript += " And (Priority <=" + m_nToPriority + ")";
                }
            }

            // An ORDER BY clause is appended only when the sorting manager returns a non-empty
            // script.
            String sortScript = SortingManager.GetSortScript();

            if (sortScript != "")
            {
                queryScript += " order by " + sortScript;
            }

            return queryScript;
        }

        /// <summary>
        /// In distributed mode the COM provider is created once; later calls unsubscribe the
        /// current subscription and subscribe again with the current query. In historical mode the
        /// SQL provider is created only when the field is null. Both modes then rebind the grid to
        /// bindingSource1 between StartDataBind and AfterDataBind.
        /// </summary>
        private void CreateDataProvider()
        {
            if (this.IsDistributeAlarm())
            {
                if (this.alarmProvider == null)
                {
                    alarmProvider = new AlarmMgrDataProviderCOM.AlarmMgrDataProvider();
                }
                else
                {
                    alarmProvider.UnSubscribeAlarm();
                }

                String alarmQuery = this.GetQuery();
                alarmQuery = ReplaceReferenceQuery(alarmQuery);
                Logger.GetLog().Trace("CreateDataProvider: Alarm Query = " + alarmQuery);

                this.SubscribeAlarms(alarmQuery, 0, 999);
            }
            else if (this.sqlAlarmProvider == null)
            {
                sqlAlarmProvider = new ElleLix.HistClient.Database.aaSQLDataProvider();
            }

            ColumnsManager.StartDataBind();

            grdFENTEVEX.DataSource = this.bindingSource1;

            ColumnsManager.AfterDataBind();
        }

        private String GetQuery()
        {
            // The converted filter query takes priority; only when it is blank does the stored
            // m_AlarmQuery become the query.
            String convertedScript = GetConvertQuery();

            // if no convert script, then use the old query as default filter
            if (convertedScript.Trim() == "")
            {
                convertedScript = m_AlarmQuery;
                QueryFilterConverter converter = new QueryFilterConverter(this.ColumnsManager.GetColumnList());

                // In distributed mode a stored query that validates against the current columns is
                // also converted into the default filter's criteria, so later filter use sees the
                // same condition.
                if (this.IsDistributeAlarm() && converter.ValidateQueries(m_AlarmQuery))
                {
                    this.QueryFilters.DefaultFilter.FilterCriteria = converter.ConvertQuery(m_AlarmQuery).GetScriptForSave();
                }
            }

            return convertedScript;
        }

        internal void StartRequery()
        {
            // Uses the same configuration check and design-time fallback as StartQueryAlarms.
            if (!this.ValidateConfigData())
            {
                MessageUtil.LogTraceMessage("Invalid config data.");

                ColumnsManager.BindDesignTimeData();

                ColumnsManager.BindColumns();

                return;
            }
            MessageUtil.LogTraceMessage("Valid config data.");

            if (this.timer1.Enabled)
            {
                this.timer1.Enabled = false;
            }

            // A live requery subscribes again, so a favorite chosen since then takes effect.
            if (this.IsDistributeAlarm() || sqlAlarmProvider == null)
            {
                // In historical mode a provider is created here only when none exists;
                // SetConnectionParameter below replaces it anyway.
                CreateDataProvider();
            }

            if (this.IsDistributeAlarm())
            {
                // A distributed requery uses timer1, the scan-period timer, instead of timer2,
                // which the first start uses.
                requestType = RequestType.ActiveAlarm;
                timer1.Enabled = true;
                return;
            }
            else
            {
                // The historical requery clears the grid through m_AlarmControlGrid, rebinds
                // columns, sets connection parameters and starts the background query.
                m_AlarmControlGrid.ClearCurrentData();

                this.grdFENTEVEX.DisplayLayout.ViewStyleBand = ViewStyleBand.Horizontal;

                m_AlarmControlGrid.ColumnsManager.BindColumns();

                this.SetConnectionParameter();

                if (bConnect)
                {
                    InitAsyncCall();
                }
                else
                {
                    // Without a connection the error is logged and the columns are bound so the
                    // grid shows an empty layout.
                    MessageUtil.LogErrorMessage(StringUtil.GetErrorMessage("Error_SqlConnectionWindowsIntergation"));
                    m_ColumnsManager.BindColumns();
                }
            }

        }

        /// <summary>
        /// Set connection parameter only for the historical data source.
        /// </summary>
        internal void SetConnectionParameter()
        {
            // The timeout comes from the FetchTimeOut registry value; zero, a negative value or a
            // missing value falls back to QUERY_TIMEOUT, and the result is used for both the login
            // and the query timeout.
            int timeout = GetQueryTimeoutPeriod();
            if (timeout <= 0)
                timeout = QUERY_TIMEOUT;

            // recreate the database connection if it was created already
            if (this.sqlAlarmProvider != null)
            {
                ((IDisposable)sqlAlarmProvider).Dispose();
                // Setting the field to null makes CreateDataProvider below build a new provider,
                // because it creates one only when the field is null.
                sqlAlarmProvider = null;
            }

            CreateDataProvider();

            if (this.bConnect)
            {
                this.sqlAlarmProvider.LoginTimeout = timeout;
                this.sqlAlarmProvider.QueryTimeout = timeout;
                // For the partner historian node the currently connected server is used instead of
                // the configured server name.
                if (this.HistorianServerNode == FENTEVEXConfiguration.HistorianNode.Partner)
                {
                    this.sqlAlarmProvider.ServerName = this.ConnectedServer;
                }
                else
                {
                    this.sqlAlarmProvider.ServerName = this.Database.ServerName;
                }
                this.sqlAlarmProvider.DBName = this.Database.Name;

                // Windows Integrated uses integrated security; Windows Account adds impersonation
                // with m_Domain and the configured credentials; any other string, including an
                // unrecognized one, falls through to a SQL login with user ID and password.
                if (string.Compare(this.Database.Authentication, "Windows Integrated", true) == 0)
                {
                    this.sqlAlarmProvider.IntegratedSecurity = true;
                }
                else if (string.Compare(this.Database.Authentication, "Windows Account", true) == 0)
                {
                    this.sqlAlarmProvider.IntegratedSecurity = true;
                    this.sqlAlarmProvider.ImpersonateDomainName = this.m_Domain;
                    this.sqlAlarmProvider.ImpersonateUserName = this.Database.UserID;
                    this.sqlAlarmProvider.ImpersonatePassword = this.Database.Password;
                }
                else
                {
                    this.sqlAlarmProvider.IntegratedSecurity = false;
                    this.sqlAlarmProvider.UserName = this.Database.UserID;
                    this.sqlAlarmProvider.Password = this.Database.Password;
                }
            }
            else
            {
                // Without a connection the server and database names are still set, but with SQL
                // login and empty credentials.
                this.sqlAlarmProvider.LoginTimeout = timeout;
                this.sqlAlarmProvider.QueryTimeout = timeout;
                if (this.HistorianServerNode == FENTEVEXConfiguration.HistorianNode.Partner)
                {
                    this.sqlAlarmProvider.ServerName = this.ConnectedServer;
                }
                else
                {
                    this.sqlAlarmProvider.ServerName = this.Database.ServerName;
                }
                this.sqlAlarmProvider.DBName = this.Database.Name;
                this.sqlAlarmProvider.IntegratedSecurity = false;
                this.sqlAlarmProvider.UserName = "";
                this.sqlAlarmProvider.Password = "";
            }
        }

        /// <summary>
        /// Returns -1 when the key or value is missing or reading fails, including a value that
        /// cannot be cast to int; SetConnectionParameter treats that as "use the default".
        /// </summary>
        protected int GetQueryTimeoutPeriod()
        {
            int FETCH_TIME_OUT = -1;
            try
            {
                RegistryKey root = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Galleto\AlarmDBView\Database");
                if (root != null)
                {
                    object Fetch_Time_Out = root.GetValue("FetchTimeOut");
                    root.Close();
                    if (Fetch_Time_Out != null)
                        FETCH_TIME_OUT = (int)Fetch_Time_Out;
                }
            }
            catch
            {
                FETCH_TIME_OUT = -1;
            }

            return FETCH_TIME_OUT;
        }

        /// <summary>
        /// Defaults to 1000 ms. A value below 1000 is raised to 1000 and logged, so 250 becomes
        /// 1000 and 2000 is kept. A value that fails the int cast throws an InvalidCastException,
        /// caught as a SystemException before the assignment, so the default remains.
        /// </summary>
        protected int GetAlarmScanPeriod()
        {
            int TIMER_INTERVAL = 1000;
            try
            {
                RegistryKey root = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Galleto\AlarmClient");
                if (root != null)
                {
                    object scanPeriod = root.GetValue("AlarmScanPeriod");
                    root.Close();
                    if (scanPeriod != null)
                    {
                        TIMER_INTERVAL = (int)scanPeriod;

                        if (TIMER_INTERVAL < 1000)
                        {
                            MessageUtil.LogInfoMessage(string.Format("Registry key AlarmScanPeriod is set to: {0}ms. Resetting the value to minimum limil 1000ms. ", TIMER_INTERVAL));
                            TIMER_INTERVAL = 1000;
                        }
                        else
                        {
                            MessageUtil.LogInfoMessage(string.Format("Registry key AlarmScanPeriod is set to: {0}ms", TIMER_INTERVAL));
                        }
                    }
                }
            }
            catch (SystemException err)
            {
                MessageUtil.LogInfoMessage(string.Format("Error reading registry key AlarmScanPeriod: {0}", err.Message));
            }

            return TIMER_INTERVAL;
        }

        /// <summary>
        /// Creates the provider on demand; in historical mode CreateDataProvider builds only the
        /// SQL provider, so the result can still be null.
        /// </summary>
        internal AlarmMgrDataProviderCOM.AlarmMgrDataProvider GetDataProvider()
        {
            if (alarmProvider == null)
            {
                CreateDataProvider();
            }

            return alarmProvider;
        }

        private void SubscribeAlarms(String alarmQuery, int fromPriority, int toPriority)
        {
            // Commas in the query are replaced by spaces before it is sent to the provider.
            alarmQuery = alarmQuery.Replace(",", " ");
            eQueryType QueryType = eQueryType.eQueryType_Event;
            // EventSummary mode subscribes with the summary query type and every other mode with
            // the event type; sorting is off and only currently active alarms are requested.
            if (this.ClientMode == (int)ElleLix.AlarmGrid.Common.Constants.ClientMode.EventSummary)
            {
                QueryType = eQueryType.eQueryType_Summary;
            }

            eSortFlags sortBy = eSortFlags.EL_UNSORTED;
            eAlarmFilterState alarmState = eAlarmFilterState.EL_ACTIVE_CURRENT;

            // The Int16 casts are exact for the 0 and 999 bounds passed by the callers shown here.
            bool bSubscribe = alarmProvider.SubscribeAlarm(
                0, "FENTEVEX", alarmQuery,
                (Int16)fromPriority, (Int16)toPriority, QueryType, sortBy, alarmState);

            // The completion handlers are attached only once, since the provider object is reused
            // across re-subscriptions; attaching them on every call would deliver each result
            // several times.
            if (!this.isAlarmProviderSubscribed)
            {
                alarmProvider.GetActiveAlarmsCompleted += new AlarmMgrDataProviderCOM.GetActiveAlarmsCompletedEventHandler(alarmProvider_GetActiveAlarmsCompleted);
                alarmProvider.GetAlarmChangesCompleted += new AlarmMgrDataProviderCOM.GetAlarmChangesCompletedEventHandler(alarmProvider_GetAlarmChangesCompleted);
                this.isAlarmProviderSubscribed = true;
            }

            if (!bSubscribe)
            {
                // A failed subscription is only logged here; a retry happens only through timer4
                // when m_ReSubscribeAlarms is set.
                MessageUtil.LogWarningMessage(StringUtil.GetErrorMessage("Subscribe_Alarm_Error"));
            }
        }

        /// <summary>
        /// Passes alarm changes to OnAlarmChanged on the grid's UI thread through a synchronous
        /// Invoke, and only once the grid has been created; while isClosing is set one callback is
        /// dropped and the flag reset, so later callbacks are delivered again.
        /// </summary>
        private void alarmProvider_GetAlarmChangesCompleted(object sender, AlarmMgrDataProviderCOM.GetAlarmChangesCompletedEventArgs e)
        {
            if (this.isClosing)
            {
                this.isClosing = false;
                return;
            }

            try
            {
                if (grdFENTEVEX.Created)
                    this.grdFENTEVEX.Invoke(new WatcherChangedEventHandler(OnAlarmChanged), e.almRec, e.percentQuery, e.Error);
            }
            catch (Exception error)
            {
                Logger.GetLog().Trace(string.Format("Exception in function alarmProvider_GetAlarmChangesCompleted: {0}", error.Message));
                Logger.GetLog().Error(string.Format("Exception in function alarmProvider_GetAlarmChangesCompleted: {0}", error.Message));
            }
        }

        /// <summary>
        /// Works like the change handler, but passes the active-alarm records and percentage to
        /// OnAlarmActive.
        /// </summary>
        private void alarmProvider_GetActiveAlarmsCompleted(object sender, AlarmMgrDataProviderCOM.GetAlarmsCompletedEventArgs e)
        {
            if (this.isClosing)
            {
                this.isClosing = false;
                return;
            }

            try
            {
                if (grdFENTEVEX.Created)
                    this.grdFENTEVEX.Invoke(new WatcherChangedEventHandler2(OnAlarmActive), e.almRec, e.percentQuery);
            }
            catch (Exception error)
            {
                Logger.GetLog().Trace(string.Format("Exception in function alarmProvider_GetActiveAlarmsCompleted: {0}", error.Message));
                Logger.GetLog().Error(string.Format("Exception in function alarmProvider_GetActiveAlarmsCompleted: {0}", error.Message));
            }
        }

        private void UpdateStatPerc(int percentQuery)
        {
            // AddParameter is called on every update so the Statistics key always holds the latest
            // completion percentage.
            m_UIContext.AddParameter(Constants.ContextKey.Statistics.ToString(), percentQuery);
        }

        //scroll to the new alarm
        private void ScrollToNewAlarm(Alarm newAlarm)
        {
            if (newAlarm == null)
            {
                return;
            }

            if (grdFENTEVEX.Rows.Count <= 0)
            {
                return;
            }

            int index = 0;

            // A row matches when its AlarmID, TypeBak and StateBak values all equal the alarm's
            // ID, type and state; only the first match is scrolled into view.
            foreach (UltraGridRow row in grdFENTEVEX.Rows)
            {
                DataRowView dataRowView = (DataRowView)row.ListObject;

                String rowTagName = dataRowView["AlarmID"].ToString();
                String rowState = dataRowView["StateBak"].ToString();
                String rowType = dataRowView["TypeBak"].ToString();

                if (rowTagName.Equals(newAlarm.AlarmID)
                    && rowType.Equals(newAlarm.Type)
                    && rowState.Equals(newAlarm.State))
                {
                    grdFENTEVEX.ActiveRowScrollRegion.ScrollRowIntoView(row);
                    break;
                }

                index = index + 1;
            }
        }

        /// <summary>
        /// Collects the unique IDs of the selected top-level rows by copying all rows into an array
        /// and checking each one's Selected flag; returns null when nothing is selected. Together
        /// with SelectAlarmRows it lets a selection be restored after the rows are refreshed.
        /// </summary>
        protected List<string> GetAlarmIDsOfSelectedRows()
        {
            List<String> alarmIDList = null;
            int nCount = 0;
            try
            {
                int iSelectRows = this.grdFENTEVEX.Selected.Rows.Count;
                if (iSelectRows > 0)
                {
                    int iTotalRows = this.grdFENTEVEX.Rows.Count;
                    alarmIDList = new List<String>();
                    UltraGridRow[] rowsCollection = new UltraGridRow[iTotalRows];
                    String[] alarmIDs = new String[iSelectRows];
                    this.grdFENTEVEX.Rows.CopyTo(rowsCollection, 0);
                    foreach (UltraGridRow row in rowsCollection)
                    {
                        if (row != null && row.Selected)
                        {
                            DataRowView rowView = row.ListObject as DataRowView;
                            if (rowView != null)
                            {
                                // The key comes from GetUniqueID, the same key SelectAlarmRows
                                // compares against, so saved and restored selections line up.
                                alarmIDs[nCount] = GetUniqueID(rowView);
                                nCount++;
                            }
                        }
                    }

                    alarmIDList.AddRange(alarmIDs);
                }
            }
            catch (Exception e)
            {
                MessageUtil.LogTraceMessage("GetAlarmIDsOfSelectedRows: " + e.Message);
            }

            return alarmIDList;
        }

        /// <summary>
        /// Selects every row whose GetUniqueID key is in the list without clearing rows already
        /// selected; a null or empty list does nothing. List.Contains is a linear search, so the
        /// cost grows with rows times list size.
        /// </summary>
        protected void SelectAlarmRows(List<string> alarmIDList)
        {
            try
            {
                if (alarmIDList != null && alarmIDList.Count > 0)
                {
                    int iTotalRows = this.grdFENTEVEX.Rows.Count;
                    UltraGridRow[] rowsCollection = new UltraGridRow[iTotalRows];
                    this.grdFENTEVEX.Rows.CopyTo(rowsCollection, 0);
                    foreach (UltraGridRow row in rowsCollection)
                    {
                        if (row == null)
                            continue;

                        DataRowView rowView = row.ListObject as DataRowView;
                        if (rowView != null)
                        {
                            string alarmID = GetUniqueID(rowView);
                            if (alarmIDList.Contains(alarmID))
                            {
                                row.Selected = true;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageUtil.LogTraceMessage("SelectAlarmRows: " + e.Message);
            }
        }
        #endregion private method
    }
}
