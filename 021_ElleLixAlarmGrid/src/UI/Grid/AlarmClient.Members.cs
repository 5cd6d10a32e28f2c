namespace ElleLix.AlarmGrid.UI.Grid
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using AlarmMgrDataProviderCOM;
    using ElleLix.AlarmGrid.Common.Constants;
    using ElleLix.AlarmGrid.Entity.Alarm;
    using ElleLix.AlarmGrid.UI.Shared.Util;
    using ElleLix.HistClient.Database;

    /// <summary>Raised when the grid starts at run time.</summary>
    public delegate void StartUpDelegate();

    /// <summary>Raised when the grid shuts down at run time.</summary>
    public delegate void ShutdownDelegate();

    /// <summary>Raised when a new alarm that passes the filter arrives.</summary>
    public delegate void NewAlarmDelegate();

    /// <summary>Raised when the query time range changes.</summary>
    public delegate void OnChangeDelegate();

    /// <summary>What the poll timer asks the alarm provider for next.</summary>
    internal enum RequestType
    {
        Subscribe,
        Desubscribe,
        ActiveAlarm,
        AlarmChange,
    }

    /// <summary>The outcome of checking the alarm database and its view.</summary>
    internal class SQLDB
    {
        public bool IsCreateViewSuccess;
        public bool IsDbExist;
        public string historianPartner = string.Empty;
        public SQLMode sqlMode;
    }

    /// <summary>The access point the host registers the grid with; UnRegister releases it.</summary>
    internal interface IAccessPointProvider
    {
        void UnRegister();
    }

    public partial class AlarmClient
    {
        private delegate List<Alarm> AlarmListDelegate(ISQLDataProvider sqlAlarmProvider, string sqlQuery, DataTable table);
        private delegate void SetAlarmListDelegate(List<Alarm> alarmList);
        private delegate SQLDB CheckSQLConnectionAndViewDelegate(string domain, string server, string dbName,
            string userName, string password, SQLServerAuthenticationMode authenticationMode);
        private delegate List<Alarm> CurrentAlarmsListDelegate(AlarmRecord[] alarms, int percentQuery);
        private delegate void WatcherChangedEventHandler(AlarmRecord[] alarms, int percentQuery, Exception error);
        private delegate void WatcherChangedEventHandler2(AlarmRecord[] alarms, int percentQuery);
        private delegate void LanguageChangeHandler();
        private delegate void SetCheckSQLConnectionAndViewDelegateComplete(SQLDB sqldb);

        /// <summary>Seconds a history query may run when the registry sets no FetchTimeOut.</summary>
        private const int QUERY_TIMEOUT = 30;

        /// <summary>The host's access point registration; none is made in this host.</summary>
        private IAccessPointProvider m_AccessPointProvider;

        /// <summary>The handlers of the NewAlarm event.</summary>
        private NewAlarmDelegate m_NewAlarmRecieved => NewAlarm;

        /// <summary>The alarm query with the tag and area references of the owning object put in.</summary>
        private string ReplaceReferenceQuery(string query)
        {
            return ReplaceRef(query ?? string.Empty);
        }

        /// <summary>The key of a grid row: the alarm ID, and in the modes that list one alarm once
        /// per transition also its state, type and time.</summary>
        private string GetUniqueID(DataRowView rowView)
        {
            string id = rowView["AlarmID"].ToString();
            if (ClientMode == (int)AlarmControlType.CurrentAlarms)
            {
                return id;
            }
            return id + "|" + rowView["StateBak"] + "|" + rowView["TypeBak"] + "|" + rowView["Time"];
        }

        /// <summary>Run-time start: the grid fires Startup to its script once it is set up.</summary>
        private void CreateRuntimeConfigurationManager()
        {
            if (gridMgr == null)
            {
                gridMgr = new GridMgr(this);
            }
            Startup?.Invoke();
        }

        /// <summary>The full list of active alarms replaces the grid's rows: the merge starts from
        /// an empty list and table, then runs as for changes.</summary>
        private void InitActiveAlarmsListAsyncCall(AlarmRecord[] alarms, int percentQuery)
        {
            UIContext.AddParameter(ContextKey.VisibleAlarm.ToString(), new List<Alarm>());
            if (m_runtimetable != null)
            {
                m_runtimetable.Rows.Clear();
            }
            requestType = RequestType.AlarmChange;
            InitAlarmChangesAsyncCall(alarms, percentQuery);
        }

        /// <summary>Ends the merge of a batch of alarm records and shows its result on the UI thread.</summary>
        private void AlarmChangesListCallback(IAsyncResult ar)
        {
            try
            {
                CurrentAlarmsListDelegate del = (CurrentAlarmsListDelegate)ar.AsyncState;
                List<Alarm> alarmList = del.EndInvoke(ar);
                if (isClosing || IsDisposed)
                {
                    return;
                }
                if (InvokeRequired)
                {
                    Invoke(new SetAlarmListDelegate(ShowMergedAlarms), new object[] { alarmList });
                }
                else
                {
                    ShowMergedAlarms(alarmList);
                }
            }
            catch (Exception ex)
            {
                MessageUtil.LogErrorMessage("AlarmChangesListCallback:" + ex.Message);
                isAlarmHandled = true;
            }
        }

        /// <summary>Binds the merged table (unless the display is frozen), scrolls to and announces a
        /// new alarm, starts or stops the flashing of unacknowledged rows, updates the status bar
        /// and resumes polling.</summary>
        private void ShowMergedAlarms(List<Alarm> alarmList)
        {
            try
            {
                UIContext.AddParameter(ContextKey.VisibleAlarm.ToString(), alarmList ?? new List<Alarm>());
                if (!AlarmStatusManager.IsFrozen() && m_backupTable != null)
                {
                    grdFENTEVEX.BeginUpdate();
                    try
                    {
                        m_runtimetable = m_backupTable;
                        ReBindData();
                        grdFENTEVEX.DataSource = null;
                        grdFENTEVEX.DataSource = bindingSource1;
                        SortingManager.SortColumns();
                        ColumnsManager.AfterDataBind();
                    }
                    finally
                    {
                        grdFENTEVEX.EndUpdate();
                    }
                    if (m_newAlarm != null)
                    {
                        if (m_AutoScroll)
                        {
                            ScrollToNewAlarm(m_newAlarm);
                        }
                        TriggerNewAlarmEvent();
                        // Announced once: the next batch sets it again only for its own new alarms.
                        m_newAlarm = null;
                    }
                }
                HandleNoRecordWarning();
                HandleUnackFlashTimer();
                UpdateStatPerc(m_iPercentQuery);
                m_AlarmStatusManager.SetStatusBarData();
            }
            catch (Exception ex)
            {
                MessageUtil.LogErrorMessage("ShowMergedAlarms:" + ex);
            }
            finally
            {
                isAlarmHandled = true;
                if (!isClosing)
                {
                    timer1.Enabled = true;
                }
            }
        }
    }
}
