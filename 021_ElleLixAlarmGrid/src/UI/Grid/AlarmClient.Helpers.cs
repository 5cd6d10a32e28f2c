/*
 * Builds the row filter strings applied to the grid's table, switches the display time zone,
 * checks the configuration, and runs the control's asynchronous pipelines. Each pipeline starts a
 * delegate with BeginInvoke and passes the delegate itself as the async state, so the matching
 * callback can call EndInvoke and hand the result to the UI thread with Invoke. The SQL connection
 * check chooses a historian node by moving ConnectedServer and HistorianServerNode between the
 * configured primary server and its partner. It then either requeries or, on first start, creates
 * the data provider and queries alarms. Alarm change batches are merged on a worker thread into
 * the visible alarm list and into m_backupTable, an unfiltered copy of the grid table taken on the
 * UI thread just before the merge.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using AlarmMgrDataProviderCOM;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Entity.Alarm;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.UI.Grid.GridManager;
using ElleLix.AlarmGrid.UI.PropertyControl;
using ElleLix.AlarmGrid.UI.Shared.Context;
using ElleLix.AlarmGrid.UI.Shared.Util;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.UI;
using ElleLix.HistClient.Util;
using ElleLix.AlarmGrid.Logic.AlarmManager;
using ElleLix.AlarmGrid.UI.Grid.Properties;
using ElleLix.AlarmGrid.UI.Grid.Methods;
using System.Runtime.InteropServices;
using Infragistics.Win.UltraWinGrid;
using ElleLix.Visualization.GraphicLibraryPublic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.ComponentModel.Design;

namespace ElleLix.AlarmGrid.UI.Grid
{
    public partial class AlarmClient : UserControl, IWellKnownClientControl, IRuntimeEvents, IExpressionDataChangeCallback, ElleLix.Visualization.GraphicLibraryPublic.IUndoRedo
    {
        #region Helper's Methods


        /// <summary>
        /// Applies the current time format in one of two ways. At design time the formatted strings
        /// are written into the four time columns of the given table. At runtime the table is left
        /// alone and only the display Format of each DateTime column in the grid's first band is
        /// set. A null table at design time does nothing.
        /// </summary>
        private void RefreshTableTimeByFormat(DataTable dt)
        {
            if (DesignTimeMode)
            {
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // TimeLCT, TimeOAT and TimeLCTOAT are converted without a DBNull check, so
                        // only UTCTime may be empty here; a DBNull in any of the other three
                        // throws.
                        dr["TimeLCT"] = TimeFormatManager.GetTimeString(Convert.ToDateTime(dr["TimeLCT"]));
                        dr["TimeOAT"] = TimeFormatManager.GetTimeString(Convert.ToDateTime(dr["TimeOAT"]));
                        dr["TimeLCTOAT"] = TimeFormatManager.GetTimeString(Convert.ToDateTime(dr["TimeLCTOAT"]));
                        if (dr["UTCTime"] != DBNull.Value)
                        {
                            dr["UTCTime"] = TimeFormatManager.GetTimeString(Convert.ToDateTime(dr["UTCTime"]));
                        }
                    }
                    // AcceptChanges marks the reformatted rows as unchanged, so this display
                    // rewrite does not show up as pending edits in the row states.
                    dt.AcceptChanges();
                }
                // Design time ends here; grid column formats are set only at runtime.
                return;
            }
            foreach (UltraGridColumn uc in GetGridFENTEVEX().DisplayLayout.Bands[0].Columns)
            {
                if (uc.DataType == typeof(DateTime))
                {
                    uc.Format = TimeFormatManager.GetShowTimeFormat();
                }
            }
        }

        /// <summary>
        /// Get the table filter(the filter using to filter data in data table),
        /// in 
        /// 
        /// (1)Common view
        ///    it should be the hide filter + runtime filter.
        ///    
        ///    
        /// (2) detail view
        ///     it should be the hide filter.
        ///    
        /// 
        /// </summary>
        /// <returns></returns>
        private string GetTableFilter()
        {
            string hidescript = HideRuleManager.GetRowFilter();
            Filter runtimeFilter = GetRuntimeFilter();

            //Need to actually replace the expression in the filter script
            runtimeFilter.ReplaceSqlScript(m_ExpressionDataList);

            // A blank or whitespace-only hide filter yields the runtime script alone, and an empty
            // runtime script leaves the hide filter alone. When both are present, only the runtime
            // part is wrapped in parentheses. Example: hide "Priority > 10" and runtime "Node =
            // 'A' Or Node = 'B'" give "Priority > 10 And (Node = 'A' Or Node = 'B')", so the
            // runtime Or stays inside the And.
            if (hidescript.Trim() == "")
            {
                hidescript = runtimeFilter.FilterScript;
            }
            else
            {
                if (runtimeFilter.FilterScript.Trim() != "")
                {
                    hidescript = hidescript + " And (" + runtimeFilter.FilterScript + ")";
                }
            }
            return hidescript;
        }

        /// <summary>
        /// Reference will do an addition query.
        /// In Alarm Banner it never use the runtime filter.
        /// </summary>
        /// <returns></returns>
        private string GetTableFilter4Reference()
        {
            // Only the hide rules apply; no favorite or default runtime filter is joined here.
            string hidescript = HideRuleManager.GetRowFilter();            
            return hidescript;
        }

        /// <summary>
        /// Get the current run time filter.
        /// </summary>
        /// <returns></returns>
        internal Filter GetRuntimeFilter()
        {
            // Favorite is compared case-insensitively, so "default" and "DEFAULT" both select
            // QueryFilters.DefaultFilter.
            if (Favorite.ToLower() == "Default".ToLower())
            {
                return QueryFilters.DefaultFilter;
            }

            // Any other name is looked up in lowercase, and an unknown favorite falls back to the
            // default filter, so the result is null only if QueryFilters.DefaultFilter is.
            Filter runtimeFilter = QueryFilters.FavoriteFilters.GetFilterByName(Favorite.ToLower());
            if (runtimeFilter == null)
            {
                return QueryFilters.DefaultFilter;
            }
            else
            {
                return runtimeFilter;
            }
        }
        /// <summary>
        /// Applies a new display time zone and returns whether it was accepted; when
        /// TimeFormatManager.CheckTimeZone rejects the name, nothing changes and false is returned.
        /// On success the previous name is kept in m_oldtimezone, and both names are resolved into
        /// time zone objects from a new aaServers instance. The status bar is then refreshed.
        /// </summary>
        internal bool SetTimeZone(string newtimezone)
        {
            if (this.TimeFormatManager.CheckTimeZone(null, newtimezone))
            {
                // The old name is captured before m_TimeZone is overwritten, because
                // m_aaOldTimeZone is built from it below.
                m_oldtimezone = m_TimeZone.m_TimeZone;
                m_TimeZone.m_TimeZone = newtimezone;
                ElleLix.HistClient.Database.aaServers aaServers = new ElleLix.HistClient.Database.aaServers();

                // populate slected timezone
                if (newtimezone.Trim() == "")
                {
                    // A blank or whitespace name stands for the LocalTimeZone of
                    // aaServers.TimeZones; the old zone below follows the same rule.
                    m_aaSelectedTimeZone = aaServers.TimeZones.LocalTimeZone;
                }
                else
                {
                    m_aaSelectedTimeZone = TimeFormatManager.GetTimeZone(aaServers, newtimezone);
                }

                // populate old timezone
                if (m_oldtimezone.Trim() == "")
                {
                    m_aaOldTimeZone = aaServers.TimeZones.LocalTimeZone;
                }
                else
                {
                    m_aaOldTimeZone = TimeFormatManager.GetTimeZone(aaServers, m_oldtimezone);
                }

                AlarmStatusManager.SetStatusBarData();
                // At design time only the status bar is updated; RefreshTimeFormatAndZone redraws
                // the grid times at runtime only.
                if (!this.DesignTimeMode)
                {
                    //refresh the grid's content.
                    RefreshTimeFormatAndZone();
                }


                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Checks the configured database, column set and sort set, and logs each problem found. It
        /// never blocks anything, since every path reaches return true. Database fields are checked
        /// only when IsDistributeAlarm() is false. A missing server name or domain is logged as a
        /// warning; the other gaps are logged as errors.
        /// </summary>
        private bool ValidateConfigData()
        {
            //validate database
            //validate column set and sort set.
            if (!IsDistributeAlarm())
            {
                // Exact, case-sensitive match. Integrated mode needs no user, so only the database
                // and server names are checked.
                if (Database.Authentication == "Windows Integrated")
                {
                    if (string.IsNullOrEmpty(Database.Name))
                    {
                        MessageUtil.LogErrorMessage(FENTEVEX_Error.Error_NoDBName);
                    }
                    if (string.IsNullOrEmpty(Database.ServerName))
                    {
                        MessageUtil.LogWarningMessage(FENTEVEX_Error.Error_NoServerName);
                    }
                }
                else
                {
                    // Every other authentication value also needs a user ID, and the domain is
                    // checked only for "Windows Account".
                    if (string.IsNullOrEmpty(Database.Name))
                    {
                        MessageUtil.LogErrorMessage(FENTEVEX_Error.Error_NoDBName);
                    }
                    if ((string.IsNullOrEmpty(Database.ServerName)))
                    {
                        MessageUtil.LogWarningMessage(FENTEVEX_Error.Error_NoServerName);
                    }
                    if ((string.IsNullOrEmpty(Database.UserID)))
                    {
                        MessageUtil.LogErrorMessage(FENTEVEX_Error.Error_NoUserName);
                    }
                    if (Database.Authentication == "Windows Account" && string.IsNullOrEmpty(Domain))
                    {
                        MessageUtil.LogWarningMessage(FENTEVEX_Error.Error_NoDomain);
                    }
                }
            }
            // The column and sort sets are validated in every mode, distributed or not.
            if (!ColumnsManager.Validate())
            {
                MessageUtil.LogErrorMessage(FENTEVEX_Error.Error_InvalidColumnSet);
            }

            if (!SortingManager.Validate())
            {
                MessageUtil.LogErrorMessage(FENTEVEX_Error.Error_InvalidSortSet);
            }

            return true;
        }
     

        /// <summary>
        /// Get the current query with out reference.
        /// Just return the Query sql script, exclude the reference.
        /// </summary>
        /// <returns></returns>
        internal string GetCurrentQueryWithoutReference()
        {
            // ret starts empty, so a failure in GetQuery is only traced and the empty string still
            // goes through ReplaceReferenceQuery.
            string ret = "";
            try
            {
                ret = GetQuery();
            }
            catch (Exception ex)
            {
                MessageUtil.LogTraceMessage("GetCurrentQueryWithoutReference get query error: " + ex.Message);
            }
            ret = ReplaceReferenceQuery(ret);
            return ret;
        }

        /// <summary>
        /// Get Data Set From SQlalam Provider
        /// 
        /// </summary>
        /// <param name="sqlAlarmProvider"></param>
        /// <param name="sqlQuery"></param>
        /// <param name="table"></param>
        /// <returns></returns>
        public List<Alarm> GetSQLDataSet(ISQLDataProvider sqlAlarmProvider, string sqlQuery, DataTable table)
        {
            // Runs sqlQuery through the provider and maps each row of the first result table to an
            // Alarm by column name. When table is given, it also appends one row per alarm through
            // ColumnsManager.CopyAlarmToRow. A null provider or an empty query returns an empty
            // list and leaves table untouched.
            List<Alarm> alarmlist = new List<Alarm>();
            try
            {
                if (sqlAlarmProvider != null && !string.IsNullOrEmpty(sqlQuery))
                {
                    DataSet ds = sqlAlarmProvider.GetSQLDataSet(sqlQuery);
                    if (ds != null)
                    {
                    // Only the first table of the result is read; an empty User1 or User2 reads as
                    // zero, but a missing column or a DBNull in Priority or a date column throws,
                    // and the catch below returns only the alarms built so far.
                    DataTable dt = ds.Tables[0];

                    foreach (DataRow dr in dt.Rows)
                    {
                        Alarm alarm = new Alarm();
                        alarm.AlarmID = dr["AlarmID"].ToString();
                        alarm.AlarmDuration = DateUtil.ConvertMSToTimeFormat(dr["AlarmDuration"].ToString());
                        alarm.Group = dr["Group"].ToString();
                        alarm.Limit = dr["Limit"].ToString();
                        alarm.Node = dr["Node"].ToString();
                        alarm.Operator = dr["Operator"].ToString();
                        alarm.OperatorDomain = dr["OperatorDomain"].ToString();
                        alarm.OperatorFullName = dr["OperatorFullName"].ToString();
                        alarm.OperatorNode = dr["OperatorNode"].ToString();
                        alarm.Priority = Convert.ToInt32(dr["Priority"]);
                        alarm.Provider = dr["Provider"].ToString();
                        alarm.TagName = dr["TagName"].ToString();
                        alarm.UnAckDuration = dr["UnAckDuration"].ToString();
                        alarm.User1 = dr["User1"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["User1"]);
                        alarm.User2 = dr["User2"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["User2"]);
                        alarm.User3 = dr["User3"].ToString();
                        alarm.UTCTime = Convert.ToDateTime(dr["UTCTime"]);
                        alarm.LastChangedTime = Convert.ToDateTime(dr["TimeLCT"]);
                        alarm.Time = Convert.ToDateTime(dr["TimeLCTOAT"]);
                        alarm.OriginalAlarmTime = Convert.ToDateTime(dr["TimeOAT"]);
                        alarm.Value = dr["Value"].ToString();

                        alarm.Class = dr["Class"].ToString();
                        alarm.State = dr["State"].ToString();
                        alarm.Type = dr["Type"].ToString();
                        alarm.TagComment = dr["TagComment"].ToString();
                        alarm.AlarmComment = dr["AlarmComment"].ToString();

                        alarmlist.Add(alarm);
                    }
                    }
                    // Rows are appended to table only after every result row has been mapped, so a
                    // throw during mapping leaves table without any new rows.
                    if (alarmlist != null && table != null)
                    {
                        foreach (Alarm alrm in alarmlist)
                        {
                            DataRow dr = table.NewRow();
                            table.Rows.Add(ColumnsManager.CopyAlarmToRow(dr, alrm));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, from the provider or from mapping, is only logged, and the caller
                // gets the list as it stood.
                MessageUtil.LogErrorMessage("AlarmListCallback:" + ex.Message + "Stack:" + ex.StackTrace.ToString());
            }



            return alarmlist;
        }

        /// <summary>
        /// Completion callback of the asynchronous alarm list query. The async state is the
        /// delegate itself, so EndInvoke returns its list or rethrows the worker's exception. The
        /// list then goes to alarmProvider_GetSQLDataSetCompleted on the UI thread, through a
        /// blocking Invoke when this runs on another thread.
        /// </summary>
        public void AlarmListCallback(IAsyncResult ar)
        {
            try
            {
                AlarmListDelegate del = (AlarmListDelegate)ar.AsyncState;
                List<Alarm> alarmlist = del.EndInvoke(ar);
                if (InvokeRequired)
                {
                    SetAlarmListDelegate evt = new SetAlarmListDelegate(alarmProvider_GetSQLDataSetCompleted);
                    this.Invoke(evt, new object[] { alarmlist });
                }
                else
                {
                    alarmProvider_GetSQLDataSetCompleted(alarmlist);
                }
            }
            catch (Exception ex)
            {
                MessageUtil.LogErrorMessage("AlarmListCallback:" + ex.Message + "Stack:" + ex.StackTrace.ToString());
            }
            finally
            {
                // isRetrieve is cleared in finally, so a failed query still allows the next
                // retrieval.
                isRetrieve = false;
            }
        }
        /// <summary>
        /// Starts the connection and view check on a worker thread. The connect status is first set
        /// to InProgress in UIContext and on the status bar. CheckSQLConnectionAndViewAsync then
        /// begins, with CheckSQLConnAndViewCallback as its completion and the delegate passed as
        /// its own state.
        /// </summary>
        public void InitCheckSQLConnAsync(string domain, string server, string dbName,
                           string userName, string password, SQLServerAuthenticationMode authenticationMode)
        {
            // update UIContext.ConnectStatus Info
            UIContext.AddParameter(ContextKey.ConnectStatus.ToString(),
                ElleLix.AlarmGrid.Common.Constants.ConnectStatus.InProgress.ToString());
            m_AlarmStatusManager.SetInprogressInfo();
            
            CheckSQLConnectionAndViewDelegate task = new CheckSQLConnectionAndViewDelegate(CheckSQLConnectionAndViewAsync);
            AsyncCallback callBack = new AsyncCallback(CheckSQLConnAndViewCallback);
            try
            {
                IAsyncResult result = task.BeginInvoke(m_AlarmControlGrid.Domain,
                    m_AlarmControlGrid.Database.ServerName,
                    m_AlarmControlGrid.Database.Name,
                    m_AlarmControlGrid.Database.UserID,
                    m_AlarmControlGrid.Database.Password,
                    authenticationMode,
                    callBack, task);

                contextMenu.SetAsyncResult(result);                
            }
            catch (Exception ex)
            {
                // When BeginInvoke itself fails no callback will run, so the requery button is
                // re-enabled here instead.
                MessageUtil.LogErrorMessage("InitCheckSQLConnAsync(): " + ex.Message);
                //setting enable after error
                staAlarmStatusBar.BtnRequery.Enabled = true;
            }
        }
        /// <summary>
        /// Ends the connection check and passes the resulting SQLDB to
        /// CheckSQLConnectionAndViewCompleted on the UI thread. Any exception, including one
        /// rethrown by EndInvoke, is logged and the requery button is re-enabled, because the
        /// completion handler will not run.
        /// </summary>
        public void CheckSQLConnAndViewCallback(IAsyncResult ar)
        {
            try
            {
                CheckSQLConnectionAndViewDelegate del = (CheckSQLConnectionAndViewDelegate)ar.AsyncState;
                SQLDB sqldb = del.EndInvoke(ar);
                if (this.InvokeRequired)
                {
                    SetCheckSQLConnectionAndViewDelegateComplete evt =
                        new SetCheckSQLConnectionAndViewDelegateComplete(CheckSQLConnectionAndViewCompleted);
                    this.Invoke(evt, new object[] { sqldb });
                }
                else
                {
                    CheckSQLConnectionAndViewCompleted(sqldb);
                }
            }
            catch (Exception ex)
            {
                MessageUtil.LogErrorMessage("CheckSQLConnAndViewCallback():" + ex.Message + "Stack:" + ex.StackTrace.ToString());
                //setting enable after error
                staAlarmStatusBar.BtnRequery.Enabled = true;
            }
        }
        /// <summary>
        /// Runs on the UI thread after the background check and chooses which historian server to
        /// use, then starts querying or marks the control disconnected. When the database was not
        /// found, it retries synchronously on the other node. When the view exists, it may move
        /// between primary and partner depending on which historian is running. Each disconnected
        /// outcome sets ConnectStatus to NotConnected, shows disconnect info, rebinds columns and
        /// re-enables requery.
        /// </summary>
        private void CheckSQLConnectionAndViewCompleted(SQLDB sqldb)
        {
            SQLServerAuthenticationMode authenticationMode;

            // The three known authentication names are matched case-insensitively. Any other value
            // returns at once, leaving the connect status and the requery button as they were.
            if (String.Compare(Database.Authentication, "Windows Integrated", true) == 0)
            {
                authenticationMode = SQLServerAuthenticationMode.WindowsIntegratedMode;
            }
            else
            {
                if (String.Compare(Database.Authentication, "Windows Account", true) == 0)
                {
                    authenticationMode = SQLServerAuthenticationMode.WindowsAccountMode;
                }
                else
                {
                    if (String.Compare(Database.Authentication, "SQL Server", true) == 0)
                    {
                        authenticationMode = SQLServerAuthenticationMode.SqlServerMode;
                    }
                    else
                    {
                        return;
                    }
                }
            }

            if (!sqldb.IsDbExist)
            {
                // we dont want to pop message box as it might trigger ascent control specific status messages
                // like 6076 indicating Unknown error : System.ApplicationException.
                if (!fentevexConfiguration.IsServerFileExists())
                {
                    #region consolidation
                    // Without the server file the other node is not tried: the control is marked
                    // disconnected and the handler returns.
                    bConnect = false;
                    m_AlarmControlGrid.UIContext.AddParameter(ContextKey.ConnectStatus.ToString(), ElleLix.AlarmGrid.Common.Constants.ConnectStatus.NotConnected.ToString());


                    MessageUtil.LogWarningMessage(StringUtil.GetErrorMessage("Error_ServerUnreachable"));


                    m_AlarmControlGrid.AlarmStatusManager.SetDisconnectInfo();
                    m_ColumnsManager.BindColumns();

                    //setting enable after CheckSQLConnectionCompleted
                    staAlarmStatusBar.BtnRequery.Enabled = true;
                    #endregion

                    return;
                }

                // The first check failed, so ConnectedServer is switched to the other node and
                // checked again synchronously on this thread.
                SwapPrimaryToPartner();

                SQLMode sqlCheck = SQLMode.Detailed;
                bool blnDbExists = false;
                bool blnViewCreated = false;
                string otherServerName = string.Empty;

                if (!CheckSQLConnectionAndView(m_AlarmControlGrid.Domain,
                      ConnectedServer,
                      Database.Name,
                      Database.UserID,
                      Database.Password,
                      authenticationMode, out sqlCheck, out blnDbExists, out blnViewCreated, out otherServerName))
                {
                    #region consolidation
                    bConnect = false;
                    m_AlarmControlGrid.UIContext.AddParameter(ContextKey.ConnectStatus.ToString(), ElleLix.AlarmGrid.Common.Constants.ConnectStatus.NotConnected.ToString());


                   MessageUtil.LogWarningMessage(StringUtil.GetErrorMessage("Error_ServerUnreachable"));


                    m_AlarmControlGrid.AlarmStatusManager.SetDisconnectInfo();
                    m_ColumnsManager.BindColumns();

                    //setting enable after CheckSQLConnectionCompleted
                    staAlarmStatusBar.BtnRequery.Enabled = true;
                    #endregion

                    return;
                }

                // historianPartner records the partner's name: ConnectedServer itself when now on
                // the partner, otherwise the otherServerName reported by the check.
                if (HistorianServerNode == FENTEVEXConfiguration.HistorianNode.Partner)
                {
                    sqldb.historianPartner = ConnectedServer;
                }
                else
                {
                    sqldb.historianPartner = otherServerName;
                }

                sqldb.IsCreateViewSuccess = blnViewCreated;
            }

            // update UIContext.ConnectStatus Info
            if (sqldb.IsCreateViewSuccess)
            {
                // An empty ConnectedServer at this point defaults to the configured primary.
                if (string.IsNullOrEmpty(ConnectedServer))
                {
                    ConnectedServer = Database.ServerName;
                    HistorianServerNode = FENTEVEXConfiguration.HistorianNode.Primary;
                }
                

                if (fentevexConfiguration.IsUnifiedHistorian(m_AlarmControlGrid.Domain,
                      ConnectedServer,
                      Database.Name,
                      Database.UserID,
                      Database.Password,
                      authenticationMode))
                {
                    //We add historian partner name  here to avoid add this name into server list again when switch between
                    //primary and secondary .
                    if (HistorianServerNode != FENTEVEXConfiguration.HistorianNode.Partner &&
                           !String.Equals(fentevexConfiguration.GetPartnerServerName(Database.ServerName), sqldb.historianPartner))
                    {
                        fentevexConfiguration.Add(this.Database.ServerName, sqldb.historianPartner);
                    }

                    FENTEVEXConfiguration.HistorianState historianState = FENTEVEXConfiguration.HistorianState.ShutDown;
                    bool isDBExists = false; //db file exists
                    bool isHistorianConfigured = false;//cloud historian installed

                    // If the historian on ConnectedServer is not running, the other node is
                    // probed. The probe leaves ConnectedServer on that node unless no partner name
                    // exists, and the branches below move it back where needed. When the probe
                    // returns true, the other node stays selected.
                    if (!fentevexConfiguration.IsHistorianRunning(m_AlarmControlGrid.Domain,
                                ConnectedServer,
                                Database.Name,
                                Database.UserID,
                                Database.Password,
                                authenticationMode, out historianState))
                    {


                        var historianStateOnFailover = FENTEVEXConfiguration.HistorianState.ShutDown;

                        if (!CheckConnectedServerOnHistorianFailue(authenticationMode,
                                    out historianStateOnFailover,
                                    out isDBExists,
                                    out isHistorianConfigured))
                        {
                            // The probe could not reach a database on the other node, so this swap
                            // returns to the node checked first.
                            if (isHistorianConfigured && !isDBExists)//Primary not online, Partner already online..
                            {
                                SwapPrimaryToPartner();
                            }

                            //Primary down but DB and Historian running..
                            else if (isHistorianConfigured && isDBExists != false && historianStateOnFailover == FENTEVEXConfiguration.HistorianState.ShutDown)
                            {
                                if (historianState == FENTEVEXConfiguration.HistorianState.ShutDown)
                                {
                                    ConnectedServer = Database.ServerName;
                                    HistorianServerNode = FENTEVEXConfiguration.HistorianNode.Primary;
                                }
                                else
                                {
                                    SwapPrimaryToPartner();
                                }
                            }

                            else if (isHistorianConfigured)
                            {
                                //Primary is not runnning but the partner is active, showing cloud info
                                if (isDBExists && historianStateOnFailover == FENTEVEXConfiguration.HistorianState.ReadOnly &&
                                    historianState == FENTEVEXConfiguration.HistorianState.ReadOnly)
                                {
                                    ConnectedServer = Database.ServerName;
                                    HistorianServerNode = FENTEVEXConfiguration.HistorianNode.Primary;
                                }
                            }

                }
                    }

            }
                else
                {
                    // Without a unified historian, the primary server is always used.
                    ConnectedServer = Database.ServerName;
                    HistorianServerNode = FENTEVEXConfiguration.HistorianNode.Primary;
                }

                // On first start the data provider is created before alarms are queried, and
                // isStarting is then cleared, so later successful checks go through StartRequery
                // instead.
                if (!isStarting)
                {
                    StartRequery();
                }
                else
                {

                    MessageUtil.LogTraceMessage("prepare CreateDataProvider");
                    CreateDataProvider();
                    MessageUtil.LogTraceMessage("after CreateDataProvider");
                    QueryAlarm();
                    isStarting = false;
                }
            }
            else
            {
                // The view was not created: the same disconnected outcome as above, with the
                // columns rebound even though no data follows.
                bConnect = false;
                m_AlarmControlGrid.UIContext.AddParameter(ContextKey.ConnectStatus.ToString(), ElleLix.AlarmGrid.Common.Constants.ConnectStatus.NotConnected.ToString());
                m_AlarmControlGrid.AlarmStatusManager.SetDisconnectInfo();
                m_ColumnsManager.BindColumns();
                //setting enable after CheckSQLConnectionCompleted
                staAlarmStatusBar.BtnRequery.Enabled = true;
                return;
            }


            //setting enable after CheckSQLConnectionCompleted
            staAlarmStatusBar.BtnRequery.Enabled = true;


        }

        /// <summary>
        /// Flips between the two nodes, so two calls in a row return to the starting node. Moving
        /// to the partner takes its name from the configuration, keyed by the primary's name, and
        /// that name can be empty. Moving back always restores Database.ServerName.
        /// </summary>
        private void SwapPrimaryToPartner()
        {
            if (HistorianServerNode == FENTEVEXConfiguration.HistorianNode.Primary)
            {
                ConnectedServer = fentevexConfiguration.GetPartnerServerName(Database.ServerName);
                HistorianServerNode = FENTEVEXConfiguration.HistorianNode.Partner;
            }
            else
            {
                ConnectedServer = Database.ServerName;
                HistorianServerNode = FENTEVEXConfiguration.HistorianNode.Primary;
            }
        }

        /// <summary>
        /// Probes the node opposite ConnectedServer and returns true only when that node's database
        /// is reachable and its historian is running. Outcomes: no partner name puts the control
        /// back on the primary with configured false. A failed connection gives DB false and
        /// configured true. A historian not running gives DB true, configured true and its state.
        /// Otherwise everything is true. ConnectedServer stays on the other node except in the
        /// no-partner case.
        /// </summary>
        private bool CheckConnectedServerOnHistorianFailue(SQLServerAuthenticationMode authenticationMode,
            out FENTEVEXConfiguration.HistorianState historianState,
            out bool isDBExists,
            out bool isHistorianConfigured)
        {
            SwapPrimaryToPartner();

            // Only the move onto the partner can yield an empty name. The control then returns to
            // the primary and reports an unconfigured historian, so none of the caller's failover
            // branches change the server.
            if (HistorianServerNode == FENTEVEXConfiguration.HistorianNode.Partner &&
                        string.IsNullOrEmpty(ConnectedServer))
            {
                ConnectedServer = Database.ServerName;
                HistorianServerNode = FENTEVEXConfiguration.HistorianNode.Primary;
                historianState = FENTEVEXConfiguration.HistorianState.ShutDown;
                isDBExists = false;
                isHistorianConfigured = false;
                return false;
            }



            var sqlCheck = SQLMode.Detailed;
            var blnDbExists = false;
            var blnViewCreated = false;
            var otherServerName = string.Empty;
            if (!CheckSQLConnectionAndView(m_AlarmControlGrid.Domain,
                      ConnectedServer,
                      Database.Name,
                      Database.UserID,
                      Database.Password,
                      authenticationMode, out sqlCheck, out blnDbExists, out blnViewCreated, out otherServerName))
            {
                historianState = FENTEVEXConfiguration.HistorianState.ShutDown;
                isDBExists = false;
                isHistorianConfigured = true;
                return false;
            }

            // This running check uses the database name "Runtime" rather than Database.Name.
            if (!fentevexConfiguration.IsHistorianRunning(m_AlarmControlGrid.Domain,
                       ConnectedServer,
                       "Runtime",
                       Database.UserID,
                       Database.Password,
                       authenticationMode, out historianState))
            {
                isDBExists = true;
                isHistorianConfigured = true;
                return false;
            }

            isDBExists = true;
            isHistorianConfigured = true;
            return true;
        }


        //first to init, cannot use incremental
        private void OnAlarmChanged(AlarmRecord[] alarms, int percentQuery, Exception error)
        {
            // Only an exception of exactly type ApplicationException, not a subclass, switches the
            // next request to a full active alarm request and restarts the timer. Other errors
            // fall through to the normal handling below.
            if ((error != null) && (error.GetType() == typeof(ApplicationException)))
            {
                isAlarmHandled = true;

                requestType = RequestType.ActiveAlarm;
                timer1.Enabled = true;
                return;

            }

            //handle NULL
            if (alarms == null)
            {
                // A null batch still carries progress: the percent is stored and shown, and
                // polling resumes.
                timer1.Enabled = true;
                isAlarmHandled = true;
                m_iPercentQuery = percentQuery;

                UpdateStatPerc(percentQuery);
                m_AlarmStatusManager.SetPercentData();

                return;
            }

            // The timer is paused while a non-empty batch is merged in the background; it is not
            // re-enabled on this path.
            timer1.Enabled = false;//pause the timer
            if (alarms.Length > 0)
            {
                m_iPercentQuery = percentQuery;
                InitAlarmChangesAsyncCall(alarms, percentQuery);

            }
            else
            {

                // An empty batch needs no merge, so progress and the status bar are updated and
                // polling resumes at once.
                m_iPercentQuery = percentQuery;
                UpdateStatPerc(percentQuery);
                m_AlarmStatusManager.SetStatusBarData();
                timer1.Enabled = true;
                isAlarmHandled = true;
            }
        }

        /// <summary>
        /// Handles the answer to an active alarm request. A null result switches back to change
        /// requests and resumes polling. Any array, even an empty one, pauses the timer and builds
        /// the active list in the background.
        /// </summary>
        private void OnAlarmActive(AlarmRecord[] alarms, int percentQuery)
        {
            try
            {
                if (alarms == null)
                {
                    requestType = RequestType.AlarmChange;
                    timer1.Enabled = true;
                    isAlarmHandled = true;
                    return;
                }
                timer1.Enabled = false;

                m_iPercentQuery = percentQuery;
                InitActiveAlarmsListAsyncCall(alarms, percentQuery);

            }
            catch (Exception ex)
            {
                MessageUtil.LogTraceMessage("GetActiveAlarm:" + ex.Message + "Stack:" + ex.StackTrace.ToString());
            }
        }

        /// <summary>
        /// Worker-thread merge of a change batch into the visible alarm list from UIContext; that
        /// list is changed and returned. Remove or obsolete transitions drop the matching alarm.
        /// Other records add a new alarm, or replace the matching one with a fresh Alarm appended
        /// to the end of the list. While the status is frozen only the list changes; otherwise
        /// m_backupTable rows change alongside it.
        /// </summary>
        private List<Alarm> ApplyAlarmChangesAsync(AlarmRecord[] alarmrecs, int percentQuery)
        {
            Alarm almResult;
            Alarm almNewRow = null;
            DataRow dr;
            DataTable newTable = null;

            List<Alarm> alarmList;

            ElleLix.AlarmGrid.Common.Constants.AlarmControlType ct =
                                (ElleLix.AlarmGrid.Common.Constants.AlarmControlType)ClientMode;
            // m_backupTable, the unfiltered copy of the grid's table, was taken on the UI thread by
            // InitAlarmChangesAsyncCall before this merge started.

            //current visible array .

            alarmList = (List<Alarm>)UIContext.GetParameter(ContextKey.VisibleAlarm.ToString());
            try
            {
                newTable = ColumnsManager.InitAlarmTable();
                if (AlarmStatusManager.IsFrozen())
                {
                    foreach (AlarmRecord rec in alarmrecs)
                    {
                        almResult = GetAlarmFromList(alarmList, rec, ct);
                        if (rec.ar_Transition == (int)AlarmMgrDataProviderCOM.eAlarmState.eAlarmToRemove ||
                            rec.ar_Transition == (int)AlarmMgrDataProviderCOM.eAlarmState.eAlarmActiveObsolete)
                        {
                            if (almResult != null)
                            {
                                alarmList.Remove(almResult);
                            }
                        }
                        else
                        {
                            // Records whose trimmed type equals "invalid" in any case are skipped.
                            if (string.Compare(rec.ar_Type.Trim(), "invalid", true) != 0)
                            {
                                if (almResult == null)
                                {
                                    almResult = AlarmDataHelper.ConvertAlarmRecordToAlarm(rec);
                                    alarmList.Add(almResult);
                                    // almNewRow is set here, but frozen mode writes nothing to
                                    // newTable, so a frozen batch with new alarms ends with
                                    // m_newAlarm set to null below.
                                    almNewRow = almResult;
                                }
                                else
                                {
                                    alarmList.Remove(almResult);
                                    almResult = AlarmDataHelper.ConvertAlarmRecordToAlarm(rec);
                                    alarmList.Add(almResult);
                                }
                            }
                        }
                    }
                }
                else
                {
                    foreach (AlarmRecord rec in alarmrecs)
                    {
                        almResult = GetAlarmFromList(alarmList, rec, ct);
                        if (rec.ar_Transition == (int)AlarmMgrDataProviderCOM.eAlarmState.eAlarmToRemove ||
                            rec.ar_Transition == (int)AlarmMgrDataProviderCOM.eAlarmState.eAlarmActiveObsolete)
                        {
                            if (almResult != null)
                            {
                                // GetAlarmRow finds the same alarm's row in m_backupTable; if no
                                // row is found, only the list entry is removed.
                                dr = GetAlarmRow(m_backupTable, almResult, ct);
                                if (dr != null)
                                {
                                    m_backupTable.Rows.Remove(dr);
                                }
                                alarmList.Remove(almResult);
                            }
                        }
                        else
                        {
                            // This branch skips only a type that is exactly "INVALID", without
                            // trimming.
                            if (!rec.ar_Type.Equals("INVALID"))
                            {
                                if (almResult == null)
                                {
                                    almResult = AlarmDataHelper.ConvertAlarmRecordToAlarm(rec);
                                    dr = ColumnsManager.CreateNewRowFromalarm(m_backupTable, almResult);
                                    m_backupTable.Rows.Add(dr);


                                    // New alarms go to both tables: m_backupTable holds the full
                                    // merged set, while newTable is used only to pick m_newAlarm
                                    // below.
                                    newTable.Rows.Add(ColumnsManager.CreateNewRowFromalarm(newTable, almResult));
                                    alarmList.Add(almResult);
                                    almNewRow = almResult;
                                }
                                else
                                {
                                    // The row is found through the old Alarm before it is
                                    // replaced, then updated in place, so it keeps its position
                                    // until the re-sort below.
                                    dr = GetAlarmRow(m_backupTable, almResult, ct);
                                    alarmList.Remove(almResult);
                                    almResult = AlarmDataHelper.ConvertAlarmRecordToAlarm(rec);
                                    alarmList.Add(almResult);

                                    if (dr != null)
                                    {
                                        ColumnsManager.CopyAlarmToRow(dr, almResult);
                                    }
                                }
                            }
                        }
                    }

                    // The merged rows are re-sorted with the grid's sort script and copied into a
                    // new table in that order. The empty RowFilter ensures the copy drops no row.
                    m_backupTable.DefaultView.Sort = SortingManager.GetDataSetSortScript();
                    m_backupTable.DefaultView.RowFilter = "";
                    m_backupTable = m_backupTable.DefaultView.ToTable();
                }

                // m_newAlarm is recomputed only when the batch added at least one alarm; otherwise
                // it keeps its earlier value.
                if (almNewRow != null)
                {
                    DataView dv = new DataView(newTable);
                    string alarmdatarowfilter = GetRuntimeFilter().FilterScript;
                    // A runtime filter longer than 8000 characters is not applied, so every new
                    // alarm counts. Example: three new alarms and a filter matching only the first
                    // two make m_newAlarm the second; with a 9000-character filter it is the
                    // third.
                    if (alarmdatarowfilter == null || alarmdatarowfilter.Length <= 8000)
                    {
                        dv.RowFilter = alarmdatarowfilter;
                    }
                    newTable = dv.ToTable();//apply the row filter
                    if (newTable.Rows.Count > 0)
                    {
                        m_newAlarm = ColumnsManager.GetAlarmFromDataRow(newTable.Rows[newTable.Rows.Count - 1]);
                    }
                    else
                    {
                        m_newAlarm = null;
                    }
                }

            }
            catch (Exception e)
            {
                // Errors are traced, and the list is returned as merged up to that point.
                MessageUtil.LogTraceMessage("Get Changed Alarm error, the reason is:" + e.Message);
            }
            finally
            {
                // newTable is disposed on every path.
                if (newTable != null)
                {
                    newTable.Dispose();
                    newTable = null;
                }
            }


            return alarmList;
        }

        /// <summary>
        /// Starts the background merge through ApplyAlarmChangesAsync, with
        /// AlarmChangesListCallback as its completion and the delegate passed as its own async
        /// state.
        /// </summary>
        private void InitAlarmChangesAsyncCall(AlarmRecord[] alarms, int percentQuery)
        {
            CurrentAlarmsListDelegate task = new CurrentAlarmsListDelegate(ApplyAlarmChangesAsync);
            AsyncCallback callBack = new AsyncCallback(AlarmChangesListCallback);
            try
            {
                // The unfiltered copy is taken here, on the UI thread, through a separate view with
                // the same sort: rows hidden by the filter still land in m_backupTable, and the
                // bound view is not touched, so the grid never rebinds from the merge thread while
                // it paints.
                if (m_runtimetable != null)
                {
                    m_backupTable = new DataView(m_runtimetable, "", m_runtimetable.DefaultView.Sort,
                        DataViewRowState.CurrentRows).ToTable();
                }
                else
                {
                    // Without a runtime table the merge starts from an empty table from
                    // ColumnsManager.InitAlarmTable.
                    m_backupTable = ColumnsManager.InitAlarmTable();
                }
                IAsyncResult result = task.BeginInvoke(alarms, percentQuery, callBack, task);
                contextMenu.SetAsyncResult(result);
            }
            catch (Exception ex)
            {
                // If anything here throws, the failure is only logged and no merge runs.
                MessageUtil.LogErrorMessage("InitAlarmChangesAsyncCall(): " + ex.Message);
            }
        }
        //async tasks create end

        #endregion
    }
}
