/*
 * Applies batches of alarm records to the grid's runtime table and to the visible-alarm list kept
 * in UIContext. It also swaps in a freshly retrieved table when a full SQL retrieval completes,
 * and pages rows into a separate bound table when alarms are not distributed. It re-localizes and
 * re-times the rows in place, and drives polling of the alarm provider from timers. m_runtimetable
 * is both the main data and the lock that ApplyAlarmChanges and LanguageChanged share.
 * m_bindedtable and m_currentposition hold the current page. In timer1_Tick, isAlarmHandled and
 * dtLastAlarmAccess gate requests: a new active-alarm or change request goes out only once the
 * previous one is marked handled, or once a minute has passed without that.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Data;
using System.Diagnostics;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using AlarmMgrDataProviderCOM;
using ElleLix.Visualization.GraphicLibraryPublic;
using ElleLix.AlarmGrid.Common;
using ElleLix.AlarmGrid.Logic.AlarmManager;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.UI.Shared.Util;
using ElleLix.AlarmGrid.Entity.Alarm;
using System.Resources;
using System.Text.RegularExpressions;
using Constants = ElleLix.AlarmGrid.Common.Constants;

namespace ElleLix.AlarmGrid.UI.Grid
{
    public partial class AlarmClient : System.Windows.Forms.UserControl, ElleLix.Visualization.GraphicLibraryPublic.IWellKnownClientControl, ElleLix.Visualization.GraphicLibraryPublic.IExpressionDataChangeCallback, ElleLix.Visualization.GraphicLibraryPublic.IUndoRedo, ElleLix.Visualization.GraphicLibraryPublic.IRuntimeEvents
    {
        #region internal method
        /// <summary>
        /// Each record is matched against the visible-alarm list by GetAlarmFromList. A mark or
        /// shelf transition removes the match, an unmatched record becomes a new alarm, and a
        /// matched record replaces the old alarm. While frozen, only the list changes. Otherwise
        /// the runtime table rows change with it, and new alarms are also collected in
        /// newAlarmsTable to pick the one to scroll to and announce.
        /// </summary>
        private void ApplyAlarmChanges(AlarmRecord[] alarmrecs, Constants.AlarmControlType alarmmode)
        {
            // The lock is taken on the table instance held at entry; a later reassignment of
            // m_runtimetable does not carry the lock over to the new instance.
            lock (m_runtimetable)
            {
                Entity.Alarm.Alarm createdAlarm = null;
                List<Entity.Alarm.Alarm> changedAlarmList = new List<Entity.Alarm.Alarm>(); ;
                Entity.Alarm.Alarm changedAlarm;
                DataTable newAlarmsTable = null;
                try
                {
                    // If this fails, newAlarmsTable stays null. The first new alarm in the
                    // unfrozen branch then throws at the Rows.Add into it, the outer catch logs
                    // it, and the remaining records of the batch are not applied.
                    newAlarmsTable = ColumnsManager.InitAlarmTable();
                }
                catch (Exception ex)
                {
                    MessageUtil.LogTraceMessage("InitAlarmTable Failed : " + ex.Message);
                }
                try
                {
                    // BeginUpdate suspends grid painting for the whole batch; the matching
                    // EndUpdate sits in finally so painting resumes even when a record throws.
                    grdFENTEVEX.BeginUpdate();
                    if (AlarmStatusManager.IsFrozen())
                    {
                        //change the alarm in the visible buffer
                        List<Entity.Alarm.Alarm> visiblebuffer = (List<Entity.Alarm.Alarm>)UIContext.GetParameter(Constants.ContextKey.VisibleAlarm.ToString());
                        foreach (AlarmRecord ar in alarmrecs)
                        {
                            // In modes other than CurrentAlarms and RecentAlarmsAndEvents this is
                            // always null, so every non-removal record is added as a new alarm.
                            changedAlarm = GetAlarmFromList(visiblebuffer, ar, alarmmode);
                            // Marked or shelved alarms leave the view; a removal record with no
                            // matching alarm is ignored.
                            if (ar.ar_Transition == (int)AlarmTransition.atMARK || ar.ar_Transition == (int)AlarmTransition.atSHELF)
                            {
                                //alarm should be removed
                                if (changedAlarm != null)
                                {
                                    visiblebuffer.Remove(changedAlarm);
                                }
                            }
                            else if (string.Compare(ar.ar_Type.Trim(), "invalid", true) != 0)
                            {
                                // The frozen branch skips records whose trimmed type equals
                                // invalid in any letter case, and only the list is touched, so the
                                // grid keeps showing the frozen rows.
                                if (changedAlarm == null)
                                {
                                    //create new alarm                            
                                    changedAlarm = AlarmDataHelper.ConvertAlarmRecordToAlarm(ar);
                                    visiblebuffer.Add(changedAlarm);
                                    // newAlarmsTable is never filled in this branch, so the
                                    // filtered table later has no rows and a frozen grid neither
                                    // scrolls nor raises the new-alarm event.
                                    createdAlarm = changedAlarm;
                                }
                                else
                                {
                                    //change alarm
                                    visiblebuffer.Remove(changedAlarm);
                                    // The old alarm is removed and a freshly converted one
                                    // appended, so a changed alarm moves to the end of the list.
                                    changedAlarm = AlarmDataHelper.ConvertAlarmRecordToAlarm(ar);
                                    visiblebuffer.Add(changedAlarm);
                                }
                            }
                        }
                        //save Vibile buffer
                        UIContext.AddParameter(Constants.ContextKey.VisibleAlarm.ToString(), visiblebuffer);
                    }
                    else
                    {
                        //change visible data
                        List<Entity.Alarm.Alarm> visiblebuffer = (List<Entity.Alarm.Alarm>)UIContext.GetParameter(Constants.ContextKey.VisibleAlarm.ToString());
                        foreach (AlarmRecord ar in alarmrecs)
                        {
                            changedAlarm = GetAlarmFromList(visiblebuffer, ar, alarmmode);
                            if (ar.ar_Transition == (int)AlarmTransition.atMARK || ar.ar_Transition == (int)AlarmTransition.atSHELF)
                            {
                                //alarm should be removed
                                if (changedAlarm != null)
                                {
                                    // The row is looked up with the buffered alarm before removal;
                                    // in the non-current mode the match also needs its StateBak
                                    // and TypeBak to equal that alarm's State and Type.
                                    DataRow palarmrow = this.GetAlarmRow(m_runtimetable, changedAlarm, alarmmode);
                                    if (palarmrow != null && m_runtimetable != null)
                                    {
                                        m_runtimetable.Rows.Remove(palarmrow);
                                    }
                                    visiblebuffer.Remove(changedAlarm);
                                }
                            }
                            else if (!ar.ar_Type.Equals("INVALID"))
                            {
                                // This branch skips only a type that equals INVALID exactly, with
                                // no trimming or case folding.
                                if (changedAlarm == null)
                                {
                                    //create new alarm                            
                                    changedAlarm = AlarmDataHelper.ConvertAlarmRecordToAlarm(ar);
                                    DataRow palarmrow = ColumnsManager.CreateNewRowFromalarm(m_runtimetable, changedAlarm);
                                    if (m_runtimetable != null)
                                    {
                                        m_runtimetable.Rows.Add(palarmrow);
                                    }
                                    // A separate row for the same alarm goes into newAlarmsTable
                                    // so that the runtime filter can be tested on new alarms
                                    // alone.
                                    newAlarmsTable.Rows.Add(ColumnsManager.CreateNewRowFromalarm(newAlarmsTable, changedAlarm));
                                    visiblebuffer.Add(changedAlarm);
                                    createdAlarm = changedAlarm;
                                }
                                else
                                {
                                    //change alarm
                                    DataRow palarmrow = this.GetAlarmRow(m_runtimetable, changedAlarm, alarmmode);
                                    // The row is found before the buffered alarm is replaced,
                                    // because GetAlarmRow compares against the old alarm's ID,
                                    // State and Type.
                                    visiblebuffer.Remove(changedAlarm);
                                    changedAlarm = AlarmDataHelper.ConvertAlarmRecordToAlarm(ar);
                                    visiblebuffer.Add(changedAlarm);
                                    if (palarmrow != null)
                                    {
                                        // The existing row is updated in place. When no row
                                        // matched, the list still gets the new alarm but the grid
                                        // row is left unchanged.
                                        ColumnsManager.CopyAlarmToRow(palarmrow, changedAlarm);
                                        changedAlarmList.Add(changedAlarm);
                                    }
                                }
                            }
                        }
                        //save Vibile buffer
                        UIContext.AddParameter(Constants.ContextKey.VisibleAlarm.ToString(), visiblebuffer);
                    }
                    // Re-sorting after the batch puts added and changed rows in their sorted
                    // positions.
                    this.SortingManager.SortColumns();

                    //Try to Get the Last New Created Alarm
                    if (createdAlarm != null)
                    {
                        DataView view1 = new DataView(newAlarmsTable);
                        string filterScript = GetRuntimeFilter().FilterScript;
                        // A filter script longer than 8000 characters is not applied, so every new
                        // alarm then counts as passing the filter.
                        if (filterScript == null || filterScript.Length <= 8000)
                        {
                            view1.RowFilter = filterScript;
                        }
                        // ToTable returns only the rows that pass the filter, in their original
                        // order.
                        newAlarmsTable = view1.ToTable();
                        if (newAlarmsTable.Rows.Count > 0)
                        {
                            // Of the new alarms that pass the filter, the last one added in this
                            // batch is the one scrolled to.
                            createdAlarm = ColumnsManager.GetAlarmFromDataRow(newAlarmsTable.Rows[newAlarmsTable.Rows.Count - 1]);
                            if (m_AutoScroll)
                            {
                                ScrollToNewAlarm(createdAlarm);
                            }
                            // return the new alarm event
                            this.TriggerNewAlarmEvent();
                        }
                    }

                    // Clearing the active row keeps the grid from keeping a highlighted row after
                    // the data changed under it.
                    this.grdFENTEVEX.ActiveRow = null;
                }
                catch (Exception ex)
                {
                    MessageUtil.LogTraceMessage("Get Changed Alarm error, the reason is:" + ex.Message);
                }
                finally
                {
                    if (newAlarmsTable != null)
                    {
                        // The temporary table is disposed whether or not the batch succeeded; when
                        // InitAlarmTable failed it is still null and is skipped.
                        newAlarmsTable.Dispose();
                        newAlarmsTable = null;
                    }
                    grdFENTEVEX.EndUpdate();
                }
            }
        }

        private void TriggerNewAlarmEvent()
        {
            if (m_NewAlarmRecieved == null)
            {
                //we need to do nothing as there is no event handler
                return;
            }
            // Casting the enum to int, formatting it with d and parsing it back gives the same
            // integer. ContinueTiger fires on every call, TrigerOnce fires only while
            // isNewAlarmTriggered is false, and any other mode value fires nothing.
            if (this.NewAlarmEventMode == int.Parse(((int)Constants.NewAlarmEventMode.ContinueTiger).ToString("d")))
            {
                //keep trigger the event while new alarm come
                m_NewAlarmRecieved();
            }
            else if (this.NewAlarmEventMode == int.Parse(((int)Constants.NewAlarmEventMode.TrigerOnce).ToString("d")))
            {
                if (!this.isNewAlarmTriggered)
                {
                    // The flag is set before the handler runs, so a handler that triggers another
                    // new alarm cannot fire the event a second time.
                    this.isNewAlarmTriggered = true;
                    m_NewAlarmRecieved();
                }
            }

            
        }

        private Entity.Alarm.Alarm GetAlarmFromList(List<Entity.Alarm.Alarm> alarmlist, AlarmRecord alarmrec, Constants.AlarmControlType alarmmode)
        {
            // CurrentAlarms matches on the alarm ID alone, without trimming; the first match in
            // list order wins.
            if (alarmmode == Constants.AlarmControlType.CurrentAlarms)
            {
                foreach (Entity.Alarm.Alarm changedAlarm in alarmlist)
                {
                    if (changedAlarm.AlarmID == alarmrec.ar_AlarmID.ToString())
                    {
                        return changedAlarm;
                    }
                }
            }
            else if (alarmmode == Constants.AlarmControlType.RecentAlarmsAndEvents)
            {
                foreach (Entity.Alarm.Alarm changedAlarm in alarmlist)
                {
                    // In RecentAlarmsAndEvents the same alarm ID can appear once per event, so the
                    // ID (trimmed on both sides) and the time must both agree.
                    if (changedAlarm.AlarmID.Trim() == alarmrec.ar_AlarmID.ToString().Trim()
                        && DateUtil.IsDateEqual(changedAlarm.Time, alarmrec.ar_Time))
                    {
                        return changedAlarm;
                    }
                }
            }
            return null;
        }

        private string GetNewState(string currentstate)
        {
            // Trimmed and case-insensitive, so "  unack_alm " maps to UNACK and ack_alm maps to
            // ACK. Any other state comes back trimmed; a null state throws.
            if (currentstate.Trim().ToLower() == Constants.AlarmState.UNACK_ALM.ToString().ToLower())
            {
                return Constants.AlarmState.UNACK.ToString();
            }
            else if (currentstate.Trim().ToLower() == Constants.AlarmState.ACK_ALM.ToString().ToLower())
            {
                return Constants.AlarmState.ACK.ToString();
            }
            return currentstate.Trim();
        }

        private DataRow GetAlarmRow(DataTable alarmtable, Entity.Alarm.Alarm alarm, Constants.AlarmControlType alarmmode)
        {
            DataRow crtrow;
            // The loop is linear over every row and returns the first row that matches.
            int rowcount = alarmtable.Rows.Count;
            string prop1 = "AlarmID";
            // For current alarms the AlarmID column alone identifies a row. Other modes hold one
            // row per state change, so the stored state and type columns must also match.
            if (alarmmode == Constants.AlarmControlType.CurrentAlarms)
            {
                for (int i = 0; i < rowcount; i++)
                {
                    crtrow = alarmtable.Rows[i];
                    if (crtrow[prop1].ToString() == alarm.AlarmID.ToString())
                    {
                        return crtrow;
                    }
                }
            }
            else
            {
                string prop2 = "StateBak";
                string prop3 = "TypeBak";
                for (int i = 0; i < rowcount; i++)
                {
                    crtrow = alarmtable.Rows[i];
                    if (crtrow[prop1].ToString() == alarm.AlarmID
                        && crtrow[prop2].ToString() == alarm.State &&
                        crtrow[prop3].ToString() == alarm.Type)
                    {
                        return crtrow;
                    }
                }
            }
            return null;
        }

        private void alarmProvider_GetSQLDataSetCompleted(List<Entity.Alarm.Alarm> alarmList)
        {
            // When no retrieval is pending or the list is null, the method returns before
            // isRetrieve is reset and before the requery button is re-enabled.
            if (!isRetrieve || alarmList == null)
            {
                return;
            } 
            try
            {
                #region step2 fresh data from back up table to runtime table

                // The retrieved list becomes the visible-alarm list that later change batches are
                // matched against.
                UIContext.AddParameter(Constants.ContextKey.VisibleAlarm.ToString(), alarmList);
                UIContext.AddParameter(Constants.ContextKey.ConnectStatus.ToString(), Constants.ConnectStatus.Connected.ToString());
                if (ColumnsManager.StartDataBind())
                {
                    try
                    {
                        grdFENTEVEX.BeginUpdate();
                        // An empty result always uses horizontal view; otherwise ShowGroupByHeader
                        // decides whether the group-by area appears.
                        if (alarmList == null || alarmList.Count <= 0)
                        {
                            this.grdFENTEVEX.DisplayLayout.ViewStyleBand = ViewStyleBand.Horizontal;
                        }
                        else if (this.ShowGroupByHeader)
                        {
                            this.grdFENTEVEX.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
                        }
                        else
                        {
                            this.grdFENTEVEX.DisplayLayout.ViewStyleBand = ViewStyleBand.Horizontal;
                        }
                        if (m_runtimetable != null)
                        {
                            // The previous runtime table is disposed before m_backupTable takes
                            // its place. After this line both fields refer to the same instance
                            // until ReBindData replaces m_runtimetable with a sorted copy.
                            m_runtimetable.Dispose();
                        }
                        this.m_runtimetable = this.m_backupTable;

                        this.ReBindData();
                        // The DataSource is set to null first so that assigning bindingSource1
                        // again makes the grid rebuild its rows, even when the same binding source
                        // was already attached.
                        this.grdFENTEVEX.DataSource = null;
                        this.grdFENTEVEX.DataSource = this.bindingSource1;
                        this.SortingManager.SortColumns();
                        this.isBinding = true;
                        ColumnsManager.AfterDataBind();
                    }
                    catch (Exception ex)
                    {
                        MessageUtil.LogTraceMessage("GetSQLDataSetCompleted : " + ex.Message);
                    }
                    finally
                    {
                        grdFENTEVEX.EndUpdate();

                    }
                }
                // Runs even when StartDataBind returns false, so the no-records label reflects
                // whatever the grid holds.
                HandleNoRecordWarning();

                if (this.grdFENTEVEX.Rows.Count > 0)
                {
                    this.grdFENTEVEX.Rows[0].Selected = true;
                    // The scroll handler is called directly with null arguments to refresh
                    // whatever depends on the visible rows after the first row is selected.
                    this.grdFENTEVEX_AfterRowRegionScroll(null, null);
                }
                #endregion
                m_AlarmStatusManager.SetStatusBarData();
            }
            catch (Exception ex)
            {
                ElleLix.AlarmGrid.UI.Shared.Util.MessageUtil.LogTraceMessage("alarmProvider_GetSQLDataSetCompleted error:" + ex.Message + " Stack:" + ex.StackTrace);
            }
            // These run after the catch too, so a failed retrieval still clears the pending flag
            // and lets the user requery.
            this.isRetrieve = false;
            this.staAlarmStatusBar.BtnRequery.Enabled = true;
        }

        private void grdFENTEVEX_BeforeRowRegionScroll(object sender, BeforeRowRegionScrollEventArgs e)
        {
        }

        /// <summary>
        /// Builds one Alarm per row, reading every column by name, so a result set missing any of
        /// these columns throws and no list is returned.
        /// </summary>
        private List<Entity.Alarm.Alarm> ConvertDatasetToAlarmList(DataSet dsResult)
        {
            List<Entity.Alarm.Alarm> alarmList = new List<Entity.Alarm.Alarm>();
            // Only the first table of the result is read. An empty User1 or User2 reads as zero; a
            // null value in Priority or any of the time columns throws, and the whole conversion
            // is then lost.
            DataTable table = dsResult.Tables[0];
            Entity.Alarm.Alarm record;
            foreach (DataRow dr in table.Rows)
            {
                record = new Entity.Alarm.Alarm();
                record.AlarmID = dr["AlarmID"].ToString();
                record.AlarmDuration = DateUtil.ConvertMSToTimeFormat(dr["AlarmDuration"].ToString());
                record.Group = dr["Group"].ToString();
                record.Limit = dr["Limit"].ToString();
                record.Node = dr["Node"].ToString();
                record.Operator = dr["Operator"].ToString();
                record.OperatorDomain = dr["OperatorDomain"].ToString();
                record.OperatorFullName = dr["OperatorFullName"].ToString();
                record.OperatorNode = dr["OperatorNode"].ToString();
                record.Priority = Convert.ToInt32(dr["Priority"]);
                record.Provider = dr["Provider"].ToString();
                record.TagName = dr["TagName"].ToString();
                record.UnAckDuration = dr["UnAckDuration"].ToString();
                record.User1 = dr["User1"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["User1"]);
                record.User2 = dr["User2"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["User2"]);
                record.User3 = dr["User3"].ToString();
                record.UTCTime = Convert.ToDateTime(dr["UTCTime"]);
                record.LastChangedTime = Convert.ToDateTime(dr["TimeLCT"]);
                // Time is taken from the TimeLCTOAT column, while LastChangedTime and
                // OriginalAlarmTime come from TimeLCT and TimeOAT.
                record.Time = Convert.ToDateTime(dr["TimeLCTOAT"]);
                
              
                record.OriginalAlarmTime = Convert.ToDateTime(dr["TimeOAT"]);
                record.Value = dr["Value"].ToString();
                record.Class = dr["Class"].ToString();
                record.State = dr["State"].ToString();
                record.Type = dr["Type"].ToString();
                record.TagComment = dr["TagComment"].ToString();
                record.AlarmComment = dr["AlarmComment"].ToString();
                alarmList.Add(record);
            }
            return alarmList;
        }

        internal void HandleNoRecordWarning()
        {
            // The label appears only when the option is enabled and the grid has no rows at all;
            // in every other case it is hidden.
            if (m_NoRecordsMessage.Enabled == true && this.grdFENTEVEX.Rows.Count <= 0)
            {
                if (string.IsNullOrEmpty(m_NoRecordsMessage.Message) == false)
                {
                    // A WinForms label treats a single ampersand as a mnemonic marker, so doubling
                    // it shows the character literally. An empty message leaves the label's
                    // previous text.
                    lblNoRecordMessage.Text = m_NoRecordsMessage.Message.Replace("&", "&&");
                }
                lblNoRecordMessage.Visible = true;
                lblNoRecordMessage.BringToFront();
            }
            else
            {
                lblNoRecordMessage.Visible = false;
            }
        }

        internal void DeSubscribe()
        {
            // Expressions are unsubscribed in every case; the alarm provider is asked only when it
            // exists and reports itself registered.
            UnsubscribeExpressions();
            if (alarmProvider != null && alarmProvider.IsRegistered())
            {
                // A failed unsubscribe is logged as a warning and not thrown, so shutdown
                // continues.
                bool s = alarmProvider.UnSubscribeAlarm();
                if (!s)
                {
                    MessageUtil.LogWarningMessage(StringUtil.GetErrorMessage("Desubscribe_Error"));
                }
            }
        }

        /// <summary>
        /// To start the un-Ack alarms flash timer
        /// </summary>
        private void HandleUnackFlashTimer()
        {
            // For non-distributed alarms the method returns without starting or stopping the flash
            // timer.
            if (!IsDistributeAlarm())
            {
                return;
            }
            if (RowCount > 0 && this.m_FlashUnAckAlarms)
            {
                // The timer runs only while there are rows and flashing is enabled; otherwise it
                // is stopped, so an emptied grid stops flashing.
                this.m_TimerManager.StartFlashUnAckTimer(1);
            }
            else
            {
                this.m_TimerManager.StopFlashUnAckTimer();
            }
        }

        // get next page data
        private bool ShowNextPageData()
        {
            try
            {
                // m_currentposition is the start index of the shown page in m_runtimetable, with
                // -1 meaning no page shown yet. A false return leaves the page as it was.
                if (m_runtimetable == null)
                {
                    return false;
                }
                int currentposition;
                // With no page size every runtime row is appended to m_bindedtable, without
                // clearing it first, and the position is set to 0.
                if (this.MaxDatabaseRecords <= 0)
                {
                    for (currentposition = 0; currentposition < this.m_runtimetable.Rows.Count; currentposition++)
                    {
                        this.m_bindedtable = AddNewRow(this.m_bindedtable, this.m_runtimetable.Rows[currentposition]);
                    }
                    m_currentposition = 0;
                    return true;
                }
                int newrowindex = m_currentposition;
                int newrowindex2 = newrowindex + MaxDatabaseRecords;
                // Example with 250 rows and a page size of 100: from -1 the page is rows 0-99;
                // from 0 it is 100-199; from 100 it is 200-249 after clipping; from 200 the start
                // 300 is past the end and false is returned.
                if (m_currentposition == -1)
                {
                    newrowindex = 0;
                }
                else
                {
                    newrowindex = m_currentposition + MaxDatabaseRecords;
                }
                newrowindex2 = newrowindex + MaxDatabaseRecords;
                if (newrowindex >= this.m_runtimetable.Rows.Count)
                {
                    return false;
                }

                if (newrowindex2 > this.m_runtimetable.Rows.Count || MaxDatabaseRecords <= 0)
                {
                    newrowindex2 = this.m_runtimetable.Rows.Count;
                }
                // The bound table is cleared only after the range is known to be valid, so a
                // failed step never leaves an empty page.
                m_bindedtable.Clear();
                for (int i = newrowindex; i < newrowindex2; i++)
                {
                    this.m_bindedtable = AddNewRow(this.m_bindedtable, this.m_runtimetable.Rows[i]);
                }
                m_currentposition = newrowindex;
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        //get previous page data
        private bool ShowPrevPageData()
        {
            try
            {
                if (m_runtimetable == null)
                {
                    return false;
                }
                // Example with a page size of 100: from position 200 the page becomes rows 100-199
                // and the position 100. At position 0 or -1 there is no earlier page and false is
                // returned.
                int newrowindex = m_currentposition - MaxDatabaseRecords;
                int newrowindex2 = m_currentposition;
                if (newrowindex2 <= 0)
                {
                    return false;
                }
                // A start before 0 is clamped to 0 and the page then covers the first
                // MaxDatabaseRecords rows. An index past the end of the table throws, and the
                // catch returns false.
                if (newrowindex < 0)
                {
                    newrowindex = 0;
                    newrowindex2 = MaxDatabaseRecords;
                }
                m_bindedtable.Clear();
                for (int i = newrowindex; i < newrowindex2; i++)
                {
                    this.m_bindedtable = AddNewRow(this.m_bindedtable, this.m_runtimetable.Rows[i]);
                }
                m_currentposition = newrowindex;
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        private DataTable AddNewRow(DataTable table, DataRow row)
        {

            DataRow newRow = table.NewRow();
            for (int i = 0; i <= table.Columns.Count - 1; i++)
            {
                // Values are copied by column name, so the source row's table must contain every
                // column of the target table; a missing name throws.
                newRow[i] = row[table.Columns[i].ColumnName];
            }
            // The same table instance is returned, and callers reassign it to m_bindedtable.
            table.Rows.Add(newRow);
            return table;
        }
        #endregion

        #region FENTEVEX function
        /// <summary>
        /// Rebind data
        /// </summary>
        internal void ReBindData()
        {
            try
            {
                // Without a runtime table an empty one with the alarm columns is created, so
                // binding still shows an empty grid.
                if (m_runtimetable == null)
                {
                    this.m_runtimetable = this.m_ColumnsManager.InitAlarmTable();
                }
                this.m_runtimetable.DefaultView.Sort = this.SortingManager.GetDataSetSortScript();
                this.m_runtimetable.DefaultView.RowFilter = "";
                // ToTable materializes the sorted view into a new table, so m_runtimetable's row
                // order matches the sort. Paging by index and ShowPrevPageData/ShowNextPageData
                // rely on that order.
                this.m_runtimetable = this.m_runtimetable.DefaultView.ToTable();
                if (IsDistributeAlarm())
                {
                    this.bindingSource1.DataSource = this.m_runtimetable;
                    string runtimeFilter = this.GetTableFilter();
                    // Distributed alarms bind the whole runtime table and filter through the
                    // BindingSource; a runtime filter script longer than 8000 characters is logged
                    // as a warning and not applied.
                    if (runtimeFilter == null || GetRuntimeFilter().FilterScript.Length <= 8000)
                    {
                        this.bindingSource1.Filter = runtimeFilter;
                    }
                    else
                    {
                        MessageUtil.LogWarningMessage(FENTEVEX_Error.Warning_FilterLimitExceed);
                    }
                }
                else
                {
                    // Non-distributed alarms bind a separate paged table. The position is reset to
                    // -1 so that ShowNextPageData shows rows from index 0.
                    this.m_currentposition = -1;
                    m_bindedtable = ColumnsManager.InitAlarmTable();
                    if (this.bindingSource1 != null)
                    {
                        this.bindingSource1.Filter = "";
                        this.bindingSource1.DataSource = this.m_bindedtable;
                        this.bindingSource1.Filter = "";
                    }
                    ShowNextPageData();
                }
                this.m_ColorManager.SetGridControlColor(Constants.ColorProperties.All);
                // Every row is expanded so that group-by rows show their alarms after each rebind.
                this.grdFENTEVEX.Rows.ExpandAll(true);
                if (IsDistributeAlarm())
                {
                    RefreshCurrentValueAndQuality();
                }
            }
            catch (Exception ex)
            {
                ElleLix.AlarmGrid.UI.Shared.Util.MessageUtil.LogTraceMessage("RebindData error:" + ex.Message + " Stack:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// After the un-frozen it should refresh data grid
        /// </summary>
        internal void RebindUnFrozen()
        {
            // While frozen, changes went only into the visible-alarm list, so the runtime table is
            // replaced from ColumnsManager before rebinding.
            this.m_runtimetable = ColumnsManager.ConvertVisibleAlarmTable();
            ReBindData();
            this.GetGridFENTEVEX().DataBind();
            this.grdFENTEVEX.ActiveRow = null;
        }

        internal void RebindForHide()
        {
            // While frozen the grid keeps its rows; the active row and the status bar are still
            // refreshed.
            bool isFrozen = AlarmStatusManager.IsFrozen();
            if (!isFrozen)
            {
                //only binding the latest data when it is not frozen
                this.ReBindData();
            }
            this.grdFENTEVEX.ActiveRow = null;
            m_AlarmStatusManager.SetStatusBarData();

        }

        /// <summary>
        /// Handling Language Switching event
        /// </summary>
        internal void RefreshLocalizedContent()
        {
            // Nothing is queued once the control is closing.
            if (isClosing)
            {
                return;
            }
            try
            {
                // BeginInvoke queues LanguageChanged on the control's UI thread and returns at
                // once. If the control's handle does not exist yet it throws, and that is logged
                // here.
                this.BeginInvoke(new LanguageChangeHandler(this.LanguageChanged));
            }
            catch (Exception ex)
            {
                MessageUtil.LogTraceMessage("RefreshLocalizedContent error: " + ex.ToString());
            }
        }

        private void LanguageChanged()
        {
            // Without a runtime table there is nothing to localize, and the timers are left as
            // they are.
            if (m_runtimetable == null)
            {
                return;
            }
            // Both polling timers are stopped so that no new request starts while the rows are
            // being rewritten.
            this.timer2.Enabled = false;
            this.timer1.Enabled = false;
            string newState = "";
            // This lock on the runtime table is the same lock ApplyAlarmChanges takes, so a change
            // batch and re-localization of the same table cannot interleave.
            lock (m_runtimetable)
            {
                try
                {
                    foreach (DataRow palarmrow in m_runtimetable.Rows)
                    {
                        try
                        {
                            // Every localized column is recomputed from its Bak copy, so switching
                            // language repeatedly never stacks translations. If the state lookup
                            // throws, the raw StateBak value is used.
                            newState = ElleLix.AlarmGrid.Common.Util.StringUtil.GetLocalizationString(palarmrow["StateBak"].ToString().Trim().ToUpper());
                        }
                        catch
                        {
                            newState = palarmrow["StateBak"].ToString();
                        }
                        palarmrow["Class"] = LocHelper.GetLocalizedClass(palarmrow["ClassBak"].ToString());
                        palarmrow["Type"] = LocHelper.GetLocalizedType(palarmrow["TypeBak"].ToString());
                        palarmrow["State"] = LocHelper.GetLocalizedState(palarmrow["StateBak"].ToString(), newState);
                        palarmrow["TagComment"] = LocHelper.GetLocalizedTagComment(palarmrow["Name"].ToString(), palarmrow["TagCommentBak"].ToString());
                        palarmrow["AlarmComment"] = LocHelper.GetLocalizedAlarmComment(palarmrow["Name"].ToString(), palarmrow["Provider"].ToString(), palarmrow["Group"].ToString(), palarmrow["AlarmCommentBak"].ToString());
                    }
                    // The paged table holds its own copies of the rows, so it is localized
                    // separately. If it is null this throws after the runtime rows are done, and
                    // the catch logs it.
                    foreach (DataRow palarmrow in m_bindedtable.Rows)
                    {
                        try
                        {
                            newState = ElleLix.AlarmGrid.Common.Util.StringUtil.GetLocalizationString(palarmrow["StateBak"].ToString().Trim().ToUpper());
                        }
                        catch
                        {
                            newState = palarmrow["StateBak"].ToString();
                        }
                        palarmrow["Class"] = LocHelper.GetLocalizedClass(palarmrow["ClassBak"].ToString());
                        palarmrow["Type"] = LocHelper.GetLocalizedType(palarmrow["TypeBak"].ToString());
                        palarmrow["State"] = LocHelper.GetLocalizedState(palarmrow["StateBak"].ToString(), newState);
                        palarmrow["TagComment"] = LocHelper.GetLocalizedTagComment(palarmrow["Name"].ToString(), palarmrow["TagCommentBak"].ToString());
                        palarmrow["AlarmComment"] = LocHelper.GetLocalizedAlarmComment(palarmrow["Name"].ToString(), palarmrow["Provider"].ToString(), palarmrow["Group"].ToString(), palarmrow["AlarmCommentBak"].ToString());
                    }
                }
                catch (Exception ex)
                {
                    MessageUtil.LogTraceMessage("LanguageChanged error: " + ex.ToString());
                }
            }
            // Only timer1 is restarted, and only for distributed alarms; timer2 stays off after a
            // language change.
            if (IsDistributeAlarm())
            {
                this.timer1.Enabled = true;
            }
        }

        internal void StopTimer()
        {
            this.timer1.Enabled = false;
            this.timer2.Enabled = false;
            this.timer3.Enabled = false;
            this.m_TimerManager.StopAllTimer();
        }


        #endregion

        #region FENTEVEX Event

        /// <summary>
        /// Subscribe alarms on time tick event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is disabled on entry so that ticks cannot stack up while a request is
            // made; each branch below decides whether it runs again.
            this.timer1.Enabled = false;
            if (isClosing)
            {
                return;
            }
            // The lock is on the control itself and serializes ticks with any other code that
            // locks on it.
            lock (this)
            {
                // Example: a request is sent and 65 seconds later isAlarmHandled is still false.
                // The timeout is logged, and the flag is forced to true so that the active-alarm
                // or changes branch can send a new request in the same tick.
                if (!isAlarmHandled && DateUtil.GetLocalCurrentTime() - dtLastAlarmAccess > new
                    TimeSpan(0, 1, 0))
                {
                    MessageUtil.LogErrorMessage(ElleLix.AlarmGrid.Common.Util.StringUtil.GetErrorMessage("Alarm_Provider_Timeout"));
                    isAlarmHandled = true;
                }

                if (requestType.Equals(RequestType.Subscribe))
                {
                    string query = this.GetQuery();
                    query = this.ReplaceRef(query);
                    // The query's references are replaced before subscribing.
                    SubscribeAlarms(query, 0, 999);
                }
                else if (requestType.Equals(RequestType.Desubscribe))
                {
                    // timer1 ends this method disabled whether or not unsubscribing succeeds; only
                    // the failure is logged.
                    bool s = alarmProvider.UnSubscribeAlarm();
                    if (!s)
                    {
                        MessageUtil.LogErrorMessage(StringUtil.GetErrorMessage("Desubscribe_Error"));
                    }
                    else
                    {
                        this.timer1.Enabled = false;
                        return;
                    }
                }
                else if (requestType.Equals(RequestType.ActiveAlarm) && isAlarmHandled)
                {
                    // isAlarmHandled is set to false and timestamped so that no second request
                    // goes out before this one is marked handled or times out; timer1 stays off
                    // until something re-enables it.
                    alarmProvider.GetActiveAlarmsAsync();
                    this.timer1.Enabled = false;
                    this.isAlarmHandled = false;
                    dtLastAlarmAccess = DateUtil.GetLocalCurrentTime();
                }
                else if (isAlarmHandled)
                {
                    alarmProvider.GetAlarmChangesAsync();
                    this.timer1.Enabled = false;
                    this.isAlarmHandled = false;
                    dtLastAlarmAccess = DateUtil.GetLocalCurrentTime();
                }
                else
                {
                    // The previous request is still outstanding, so the timer only restarts to
                    // check again on the next tick.
                    this.timer1.Enabled = true;
                }
            }
        }

        /// <summary>
        /// On time tick event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer2_Tick(object sender, EventArgs e)
        {
            this.timer2.Enabled = false;
            // timer2 runs once per start. The interval is set to 1000 ms for any later start,
            // timer1 is stopped, and active alarms are requested.
            this.timer2.Interval = 1000;
            this.timer1.Enabled = false;
            alarmProvider.GetActiveAlarmsAsync();
        }

        /// <summary>
        /// On binding time event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer3_Tick(object sender, EventArgs e)
        {
            // Expressions are bound on every tick, while references are subscribed only on the
            // first tick, as guarded by isReferenceSubscribed.
            BindExpression();
            if (!isReferenceSubscribed)
            {
                StartSubscribeReference();
                isReferenceSubscribed = true;
            }
        }

        /// <summary>
        /// This handles the zone change event
        /// </summary>
        internal void RefreshTimeFormatAndZone()
        {
            // Both tables are converted because the paged table holds its own copies of the
            // runtime rows.
            this.RefreshTableTimeByZone(this.m_runtimetable);
            this.RefreshTableTimeByZone(this.m_bindedtable);
        }

        internal void RefreshTimeFormat()
        {
            this.RefreshTableTimeByFormat(this.m_runtimetable);
            this.RefreshTableTimeByFormat(this.m_bindedtable);
        }

        private void RefreshTableTimeByZone(DataTable dt)
        {
            // At design time each time column is rewritten through GetTimeString. A row that fails
            // is logged and skipped, DBNull UTCTime values are left alone, and AcceptChanges
            // commits the edits.
            if (this.DesignTimeMode)
            {
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        try
                        {
                            dr["TimeLCT"] = TimeFormatManager.GetTimeString(Convert.ToDateTime(dr["TimeLCT"]));
                            dr["TimeOAT"] = TimeFormatManager.GetTimeString(Convert.ToDateTime(dr["TimeOAT"]));
                            dr["TimeLCTOAT"] = TimeFormatManager.GetTimeString(Convert.ToDateTime(dr["TimeLCTOAT"]));
                            if (dr["UTCTime"] != System.DBNull.Value)
                            {
                                dr["UTCTime"] = TimeFormatManager.GetTimeString(Convert.ToDateTime(dr["UTCTime"]));
                            }
                        }
                        catch (Exception ex )
                        {
                            MessageUtil.LogTraceMessage("Message:" + ex.Message+ " Stack Trace:" + ex.StackTrace);
                        }
                    }
                    dt.AcceptChanges();
                    return;
                }
            }
            else
            {
                if (dt != null)
                {
                    // At run time each time is converted from m_oldtimezone to the current zone. A
                    // value that is not a DateTime throws on the cast, which stops the loop for
                    // the remaining rows.
                    ElleLix.HistClient.Database.aaServers iserver = new ElleLix.HistClient.Database.aaServers();
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr["TimeLCT"] = TimeFormatManager.GetNewTime((DateTime)dr["TimeLCT"], iserver, this.m_TimeZone.m_TimeZone, m_oldtimezone);
                        dr["TimeOAT"] = TimeFormatManager.GetNewTime((DateTime)dr["TimeOAT"], iserver, this.m_TimeZone.m_TimeZone, m_oldtimezone);
                        dr["TimeLCTOAT"] = TimeFormatManager.GetNewTime((DateTime)dr["TimeLCTOAT"], iserver, this.m_TimeZone.m_TimeZone, m_oldtimezone);
                        if (dr["UTCTime"] != System.DBNull.Value)
                        {
                            dr["UTCTime"] = TimeFormatManager.GetNewTime((DateTime)dr["UTCTime"], iserver, this.m_TimeZone.m_TimeZone, m_oldtimezone);
                        }
                    }
                }
                // The format of DateTime columns in the first band is reset even when the table is
                // null, so the grid's display follows the current format.
                foreach (UltraGridColumn col in this.GetGridFENTEVEX().DisplayLayout.Bands[0].Columns)
                {
                    if (col.DataType == typeof(DateTime))
                    {
                        col.Format = TimeFormatManager.GetShowTimeFormat();
                    }
                }
            }
        }
        #endregion
    }
}
