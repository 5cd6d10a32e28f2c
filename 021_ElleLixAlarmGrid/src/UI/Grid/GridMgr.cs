/*
 * Exposes a command surface for an alarm grid control: acknowledging, hiding and selecting alarms,
 * scrolling, sorting, connecting to and disconnecting from the database, managing favorite filters
 * and switching time formats. Most methods either build a short-lived helper manager around the
 * owning AlarmClient and forward the call, or act directly on the grid cached at construction. The
 * only shared state is those two fields, so every call reads the control's current context,
 * columns and filters fresh. Argument problems are reported through
 * RuntimeBehaviorManager.DisplayErrorMessage by ValidatePriority and ValidateRowNumber, which
 * return false so the caller quietly returns instead of throwing.
 */
using System;
using System.Collections.Generic;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.UI.Grid.GridManager;
using ElleLix.AlarmGrid.UI.PopupWindow;
using Infragistics.Win.UltraWinGrid;
using ElleLix.AlarmGrid.Logic.AlarmManager;
using ElleLix.AlarmGrid.Common.Util;

namespace ElleLix.AlarmGrid.UI.Grid
{
    /// <summary>
    /// Keeps no state of its own beyond the control and its grid, so creating or discarding
    /// instances has no side effects; each acknowledge, hide, sort or runtime-behavior helper is
    /// constructed per call and dropped when the call returns.
    /// </summary>
    public class GridMgr : IGridMgr
    {
        #region Member variables

        /// <summary>
        /// The owning control, which is the single route to the UI context, the columns manager,
        /// the status manager, the filters and the error display.
        /// </summary>
        private AlarmClient m_AlarmControlGrid;
        /// <summary>
        /// Row numbers passed to GetItem, SelectItem and ToggleItem index straight into this grid's
        /// top-level Rows collection, starting at zero.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid m_gridFENTEVEX = null;

        #endregion

        public GridMgr(AlarmClient alarmControlGrid)
        {
            m_AlarmControlGrid = alarmControlGrid;
            // Captured once here; Connect and Disconnect also reach the grid through
            // GetGridFENTEVEX() on the control when they clear DataSource.
            m_gridFENTEVEX = alarmControlGrid.GetGridFENTEVEX();
        }

        public void AboutBox()
        {
            new AboutForm().ShowDialog();
        }

        public void AckAll(string comment)
        {
            // A fresh AcknowledgeManager is built on every call, so nothing carries over between
            // acknowledge requests; the comment text is passed through unchanged.
            AcknowledgeManager ackManager = new AcknowledgeManager(m_AlarmControlGrid);
            ackManager.AckAll(comment);
        }

        public void AckVisible(string comment)
        {
            AcknowledgeManager ackManager = new AcknowledgeManager(m_AlarmControlGrid);
            ackManager.AckVisible(comment);
        }
        
        public void AckSelected(string comment)
        {
            AcknowledgeManager ackManager = new AcknowledgeManager(m_AlarmControlGrid);
            ackManager.AckSelected(comment);
        }

        public void AckSelectedGroup(string comment)
        {
            AcknowledgeManager ackManager = new AcknowledgeManager(m_AlarmControlGrid);
            ackManager.AckSelectedGroup(comment);
        }

        public void AckSelectedPriority(string comment)
        {
            AcknowledgeManager ackManager = new AcknowledgeManager(m_AlarmControlGrid);
            ackManager.AckSelectedPriority(comment);
        }

        public void AckSelectedTag(string comment)
        {
            AcknowledgeManager ackManager = new AcknowledgeManager(m_AlarmControlGrid);
            ackManager.AckSelectedTag(comment);
        }
        
        public void AckGroup(string providerName, string groupName, string comment)
        {
            AcknowledgeManager ackManager = new AcknowledgeManager(m_AlarmControlGrid);
            ackManager.AckGroup(providerName, groupName, comment);
        }
        
        /// <summary>
        /// The priority range is checked before any manager is built, so a bad range shows one
        /// Error_Priority message and acknowledges nothing; here the comment comes before the
        /// bounds, while AckTag takes it last.
        /// </summary>
        public void AckPriority(string providerName, string groupName, string comment, int fromPiority, int toPiority)
        {
            if (!ValidatePriority(fromPiority, toPiority))
            {
                return;
            }
            AcknowledgeManager ackManager = new AcknowledgeManager(m_AlarmControlGrid);
            ackManager.AckPriority(providerName, groupName, comment, fromPiority, toPiority);
        }

        
        /// <summary>
        /// Same range check as AckPriority, but the comment argument is last, so callers must mind
        /// the different parameter order between the two.
        /// </summary>
        public void AckTag(string providerName, string groupName, string tag, int fromPiority, int toPiority, string comment)
        {
            if (!ValidatePriority(fromPiority, toPiority))
            {
                return;
            }
            AcknowledgeManager ackManager = new AcknowledgeManager(m_AlarmControlGrid);
            ackManager.AckTag(providerName, groupName, tag, fromPiority, toPiority, comment);
        }

        internal AlarmClient AlarmClientControl
        {
            get { return m_AlarmControlGrid; }
        }

        #region Hide functions
		
        /// <summary>
        /// Gate consulted by the six argument-free Hide methods; as written it returns true, so
        /// they always proceed to the HideRuleManager call.
        /// </summary>
        private bool isCanExecute()
        {
            return true;
        }
        
        public void HideAll()
        {
            if (!isCanExecute())
            {
                return;
            }
            HideRuleManager hideMgr = new HideRuleManager(m_AlarmControlGrid);
            hideMgr.HideAll();
        }
        
        public void HideVisible()
        {
            if (!isCanExecute())
            {
                return;
            }
            HideRuleManager hideMgr = new HideRuleManager(m_AlarmControlGrid);
            hideMgr.HideVisible();
        }

        public void HideSelected()
        {
            if (!isCanExecute())
            {
                return;
            }
            HideRuleManager hideMgr = new HideRuleManager(m_AlarmControlGrid);
            hideMgr.HideSelected();
        }
        
        public void HideSelectedGroup()
        {
            if (!isCanExecute())
            {
                return;
            }
            HideRuleManager hideMgr = new HideRuleManager(m_AlarmControlGrid);
            hideMgr.HideSelectedGroup();
        }
        
        public void HideSelectedPriority()
        {
            if (!isCanExecute())
            {
                return;
            }
            HideRuleManager hideMgr = new HideRuleManager(m_AlarmControlGrid);
            hideMgr.HideSelectedPriority();
        }
        
        public void HideSelectedTag()
        {
            if (!isCanExecute())
            {
                return;
            }
            HideRuleManager hideMgr = new HideRuleManager(m_AlarmControlGrid);
            hideMgr.HideSelectedTag();
        }
        
        /// <summary>
        /// Unlike the selection-based Hide methods, this and HideGroup go straight to the
        /// HideRuleManager without consulting isCanExecute.
        /// </summary>
        public void UnHideAll()
        {
            HideRuleManager hideMgr = new HideRuleManager(m_AlarmControlGrid);
            hideMgr.UnHideAll();
        }
        
        public void HideGroup(string providerName, string groupName)
        {
            HideRuleManager hideMgr = new HideRuleManager(m_AlarmControlGrid);
            hideMgr.HideGroup(providerName, groupName);
        }
        
        /// <summary>
        /// The priority bounds go through ValidatePriority first, so an inverted range such as 5 to
        /// 2 hides nothing and shows an error.
        /// </summary>
        public void HidePriority(string providerName, string groupName, int fromPiority, int toPiority)
        {
            if (!ValidatePriority(fromPiority, toPiority))
            {
                return;
            }
            HideRuleManager hideMgr = new HideRuleManager(m_AlarmControlGrid);
            hideMgr.HidePriority(providerName, groupName, fromPiority, toPiority);
        }
        
        public void HideTag(string providerName, string groupName, string tag, int fromPiority, int toPiority)
        {
            if (!ValidatePriority(fromPiority, toPiority))
            {
                return;
            }
            HideRuleManager hideMgr = new HideRuleManager(m_AlarmControlGrid);
            hideMgr.HideTag(providerName, groupName, tag, fromPiority, toPiority);
        }
        #endregion

        public void ApplyDefaultQuery()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }
        public void ApplyQuery(string AlarmQuery, int FromPriority, int ToPriority, string AlarmState, string QueryType)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// The flag is written under ContextKey.IsFreeze before the status bar is refreshed and
        /// before any alarm handling. Unfreezing calls UnFreezeAlarms; freezing with
        /// AutoResumeDuration above zero starts the auto-resume timer with that duration, while a
        /// duration of 0 or less starts no timer here.
        /// </summary>
        public void FreezeDisplay(bool isFreeze)
        {
            m_AlarmControlGrid.UIContext.AddParameter(ContextKey.IsFreeze.ToString(), isFreeze);
            m_AlarmControlGrid.AlarmStatusManager.SetStatusBarData();

            RuntimeBehaviorManager runtimeBehaviorMgr = new RuntimeBehaviorManager(m_AlarmControlGrid);
            if (!isFreeze)
            {
                runtimeBehaviorMgr.UnFreezeAlarms();
            }
            if (isFreeze && m_AlarmControlGrid.AutoResumeDuration > 0)
            {
                TimerManager timerMgr = new TimerManager(m_AlarmControlGrid);
                timerMgr.StartAutoResumeTimer(m_AlarmControlGrid.AutoResumeDuration);
            }
        }

        /// <summary>
        /// rowNumber is a zero-based index into the grid's rows, and ColumnName is the column's
        /// display text, which ColumnsManager maps to the internal column key. A null name becomes
        /// "" before the lookup. The result is "" for a bad row, an unknown display name (which
        /// also shows Error_GetItem_ColumnName) or a display name that maps to no column.
        /// </summary>
        public string GetItem(int rowNumber, string ColumnName)
        {
            if (ValidateRowNumber(rowNumber))
            {
                if (ColumnName == null)
                {
                    ColumnName = "";
                }
                Column col;
                if (m_AlarmControlGrid.ColumnsManager.HasColumnByDisplay(ColumnName))
                {
                    col = m_AlarmControlGrid.ColumnsManager.GetColumnByDisplay(ColumnName);
                    if (col == null)
                    {
                        return "";
                    }
                    // Cells are keyed by the internal ColumnName of the mapped column, not by the
                    // display text the caller supplied.
                    return m_gridFENTEVEX.Rows[rowNumber].Cells[col.ColumnName].Value.ToString();
                }
                else
                {
                    m_AlarmControlGrid.RuntimeBehaviorManager.DisplayErrorMessage(
                        StringUtil.GetErrorMessage("Error_GetItem_ColumnName", ColumnName));
                    return "";
                }
            }
        
            return "";
        }

        /// <summary>
        /// Performs the same display-name lookup as GetItem; GetSelectedItem calls it with the
        /// Index of the first selected row.
        /// </summary>
        private string GetItemStartWithZero(int rowNumber, string ColumnName)
        {
            if (ValidateRowNumber(rowNumber))
            {
                if (ColumnName == null)
                {
                    ColumnName = "";
                }
                Column col;
                if (m_AlarmControlGrid.ColumnsManager.HasColumnByDisplay(ColumnName))
                {
                    col = m_AlarmControlGrid.ColumnsManager.GetColumnByDisplay(ColumnName);
                    if (col == null)
                    {
                        return "";
                    }
                    return m_gridFENTEVEX.Rows[rowNumber].Cells[col.ColumnName].Value.ToString();
                }
                else
                {
                    m_AlarmControlGrid.RuntimeBehaviorManager.DisplayErrorMessage(
                        StringUtil.GetErrorMessage("Error_GetItem_ColumnName", ColumnName));
                    return "";
                }
            }

            return "";
        }

        /// <summary>
        /// Checks run in a fixed order. First an empty grid, then a null option, which becomes "",
        /// then a repeat count below 1, each reporting an error and returning. Because the
        /// empty-grid test comes first, a grid with no rows reports Error_MoveWindow_NoRow even
        /// when the option is also invalid.
        /// </summary>
        public void MoveWindow(string option, int repeat)
        {
            if (m_gridFENTEVEX.Rows.Count == 0)
            {
                m_AlarmControlGrid.RuntimeBehaviorManager.DisplayErrorMessage(
                     StringUtil.GetErrorMessage("Error_MoveWindow_NoRow", new object[] { option, repeat.ToString() }));
                return;
            }
            if (option == null)
            {
                option = "";
            }
            // The repeat check applies to every option, so top, bottom and home also fail when
            // repeat is 0 or negative, even though they scroll only once.
            if (repeat <= 0)
            {
                m_AlarmControlGrid.RuntimeBehaviorManager.DisplayErrorMessage(
                     StringUtil.GetErrorMessage("Error_MoveWindow_WrongRepeat", new object[] { option, repeat.ToString() }));
                return;
            }

            RowScrollAction rowAction;
            ColScrollAction colAction;
            // Option matching ignores case and accepts short aliases; for example ("PageDn", 3)
            // lowers to "pagedn" and scrolls the active row region down three pages.
            switch (option.ToLower())
            {
                case "lineup":
                    rowAction = RowScrollAction.LineUp;
                    for (int i = 0; i < repeat; i ++)
                    {
                        m_gridFENTEVEX.ActiveRowScrollRegion.Scroll(rowAction);
                    }
                    return;
                case "linedown":
                case "linedn":
                    rowAction = RowScrollAction.LineDown;
                    for (int i = 0; i < repeat; i++)
                    {
                        m_gridFENTEVEX.ActiveRowScrollRegion.Scroll(rowAction);
                    }
                    return;
                case "pageup":
                    rowAction = RowScrollAction.PageUp;
                    for (int i = 0; i < repeat; i++)
                    {
                        m_gridFENTEVEX.ActiveRowScrollRegion.Scroll(rowAction);
                    }
                    return;
                case "pagedown":
                case "pagedn":
                    rowAction = RowScrollAction.PageDown;
                    for (int i = 0; i < repeat; i++)
                    {
                        m_gridFENTEVEX.ActiveRowScrollRegion.Scroll(rowAction);
                    }
                    return;
                // Horizontal options drive the active column scroll region instead of the row
                // region.
                case "pageleft":
                case "pagelf":
                    colAction = ColScrollAction.PageLeft;
                    for (int i = 0; i < repeat; i++)
                    {
                        m_gridFENTEVEX.ActiveColScrollRegion.Scroll(colAction);
                    }
                    return;
                case "pageright":
                case "pagert":
                    colAction = ColScrollAction.PageRight;
                    for (int i = 0; i < repeat; i++)
                    {
                        m_gridFENTEVEX.ActiveColScrollRegion.Scroll(colAction);
                    }
                    return;
                case "left":
                    colAction = ColScrollAction.Left;
                    for (int i = 0; i < repeat; i++)
                    {
                        m_gridFENTEVEX.ActiveColScrollRegion.Scroll(colAction);
                    }
                    return;
                case "right":
                    colAction = ColScrollAction.Right;
                    for (int i = 0; i < repeat; i++)
                    {
                        m_gridFENTEVEX.ActiveColScrollRegion.Scroll(colAction);
                    }
                    return;
                // Top and bottom ignore repeat and jump once to the first or last row.
                case "top":
                    m_gridFENTEVEX.ActiveRowScrollRegion.Scroll(RowScrollAction.First);
                    return;
                case "bottom":
                    m_gridFENTEVEX.ActiveRowScrollRegion.Scroll(RowScrollAction.Last);
                    return;
                // Home resets both directions: the row region to the first row and the column
                // region to the first column.
                case "home":
                    m_gridFENTEVEX.ActiveRowScrollRegion.Scroll(RowScrollAction.First);
                    m_gridFENTEVEX.ActiveColScrollRegion.Scroll(ColScrollAction.First);
                    return;
                // An unknown option leaves the grid unscrolled; the message includes the option
                // text and the repeat count the caller passed.
                default:
                    m_AlarmControlGrid.RuntimeBehaviorManager.DisplayErrorMessage(
                        StringUtil.GetErrorMessage("Error_MoveWindow_WrongOption", new object[] { option, repeat.ToString() }));
                    return;
            }

        }

        public void Requery()
        {
            m_AlarmControlGrid.StartRequery();
        }

        /// <summary>
        /// Marks every top-level row as selected; unlike UnSelectAll and ToggleAll, it leaves
        /// ActiveRow unchanged.
        /// </summary>
        public void SelectAll()
        {
            foreach (UltraGridRow row in m_gridFENTEVEX.Rows)
            {
                row.Selected = true;
            }
        }

        /// <summary>
        /// Passes an empty tag and 0 for both bounds, which SelectRows treats as no tag filter and
        /// no priority limits, so every alarm in the provider and group is selected;
        /// ValidatePriority is not run here.
        /// </summary>
        public void SelectGroup(string providerName, string groupName)
        {
            SelectRows(providerName, groupName, "", 0, 0);
        }

        /// <summary>
        /// Adds the row to the current selection; rows selected earlier stay selected.
        /// </summary>
        public void SelectItem(int rowNumber)
        {
            if (ValidateRowNumber(rowNumber))
            {
                m_gridFENTEVEX.Rows[rowNumber].Selected = true;
            }
        }

        public void SelectPriority(string providerName, string groupName, int fromPiority, int toPiority)
        {
            if (!ValidatePriority(fromPiority, toPiority))
            {
                return;
            }
            SelectRows(providerName, groupName, "", fromPiority, toPiority);
        }
        /// <summary>
        /// The bounds are validated first; the tag, provider and group matching is then done by
        /// SelectRows.
        /// </summary>
        public void SelectTag(string providerName, string groupName, string tag, int fromPiority, int toPiority)
        {
            if (!ValidatePriority(fromPiority, toPiority))
            {
                return;
            }
            SelectRows(providerName, groupName, tag, fromPiority, toPiority);
        }

        public void SetSort(int ColumnIndex)
        {
            SortingManager sortMgr = new SortingManager(m_AlarmControlGrid);
            sortMgr.SortColumns(ColumnIndex);
        }
        
        #region private methods for Select, Ack, Hide
        /// <summary>
        /// Each bound is checked by ValidationAction.ValidatePriority, and from must not exceed to;
        /// the first failing test ends the chain. Every failure shows the same Error_Priority
        /// message. Example: (5, 2) passes both single checks but fails the order check, while (3,
        /// 3) is accepted.
        /// </summary>
        private bool ValidatePriority(int fromPiority, int toPiority)
        {
            bool isValid = true;
            if (!Action.ValidationAction.ValidatePriority(fromPiority))
            {
                isValid = false;
            }
            else if (!Action.ValidationAction.ValidatePriority(toPiority))
            {
                isValid = false;
            }
            else if (fromPiority > toPiority)
            {
                isValid = false;
            }
            if (!isValid)
            {
                m_AlarmControlGrid.RuntimeBehaviorManager.DisplayErrorMessage(
                    StringUtil.GetErrorMessage("Error_Priority"));
            }
            return isValid;
        }

        /// <summary>
        /// Walks every top-level row, maps it to an Alarm through ColumnsManager and skips rows
        /// with no alarm. A row matches when its provider name and group equal the arguments
        /// ignoring case, then, if given, its tag, then its priority against each bound above zero.
        /// Matching rows are added to the selection and nothing is deselected. Example: from 0, to
        /// 500 applies only the upper bound, so a priority-600 alarm stays unselected.
        /// </summary>
        private void SelectRows(string providerName, string groupName, string tag, int fromPiority, int toPiority)
        {
            bool condition = false;
            Entity.Alarm.Alarm alarm = null;
            ColumnsManager columnMgr = new ColumnsManager(m_AlarmControlGrid);
            IAlarmManager alarmManager = new AlarmManager();
            string providerNameAlarm;
            foreach (UltraGridRow row in m_gridFENTEVEX.Rows)
            {
                condition = false;
                alarm = columnMgr.GetAlarmFromRow(row);
                if (alarm != null)
                {
                    providerNameAlarm = alarmManager.GetProviderName(alarm);
                    // Both comparisons ignore case, and String.Compare treats two null strings as
                    // equal, so a null group matches a null groupName.
                    if (String.Compare(providerNameAlarm, providerName, true) == 0
                        && String.Compare(alarm.Group, groupName, true) == 0)
                    {
                        condition = true;
                    }
                    // An empty or null tag skips this test, so group and priority selections are
                    // not narrowed by tag.
                    if (condition && !String.IsNullOrEmpty(tag))
                    {
                        if (String.Compare(alarm.TagName, tag, true) == 0)
                        {
                            condition = true;
                        }
                        else
                        {
                            condition = false;
                        }
                    }
                    // A bound of 0 or below means no limit on that side, which is how
                    // SelectGroup's (0, 0) selects every priority.
                    if (condition && fromPiority > 0)
                    {
                        if (alarm.Priority >= fromPiority)
                        {
                            condition = true;
                        }
                        else
                        {
                            condition = false;
                        }
                    }
                    if (condition && toPiority > 0)
                    {
                        if (alarm.Priority <= toPiority)
                        {
                            condition = true;
                        }
                        else
                        {
                            condition = false;
                        }
                    }
                    if (condition)
                    {
                        row.Selected = true;
                    }
                }
            }
        }
        #endregion
        


        public void ShowContext()
        {
            // The menu opens at point (0, 0) of the control, its top-left corner, not at the mouse
            // position.
            m_AlarmControlGrid.contextMenu.Show(m_AlarmControlGrid, 0, 0);
        }

        public void ShowQueryFavorites()
        {
            QueryFiltersForm queryForm = new QueryFiltersForm();
            // The control is handed to the form before ShowDialog, so the modal form can reach the
            // control's filters while it is open.
            queryForm.GridControl = m_AlarmControlGrid;          
            queryForm.ShowDialog();
        }
        public void ShowSort()
        {          
            RuntimeSortingForm sortForm = new RuntimeSortingForm(m_AlarmControlGrid);
            sortForm.ShowDialog();
        }
        public void ShowStatistics()
        {
            // Statistics are only shown when IsDistributeAlarm() is true; otherwise the call does
            // nothing and shows no message.
            if (!m_AlarmControlGrid.IsDistributeAlarm())
            {
                return;
            }
            AlarmStatisticsFrom statForm = new AlarmStatisticsFrom(m_AlarmControlGrid);
            statForm.ShowDialog();
        }
        public void ShowHidden()
        {
            HiddenAlarmsForm hiddenForm = new HiddenAlarmsForm(m_AlarmControlGrid);
            hiddenForm.ShowDialog();
        }
        public void UnSelectAll()
        {
            // Clears every row's selection and then the active row, so no row is left highlighted
            // as current.
            foreach (UltraGridRow row in m_gridFENTEVEX.Rows)
            {
                row.Selected = false;
            }
            m_gridFENTEVEX.ActiveRow = null;
        }
        public void Connect()
        {
            // A ClientMode of 2 or less ends the call before any state changes, so the connect
            // flag and grid stay as they were.
            if (m_AlarmControlGrid.ClientMode <= 2)
            {
                return;
            }
            m_AlarmControlGrid.bConnect = true;
            // The grid is unbound and current data cleared before the columns are rebound, so the
            // next load starts from an empty grid with the horizontal band view.
            m_AlarmControlGrid.GetGridFENTEVEX().DataSource = null;
            m_AlarmControlGrid.ClearCurrentData();
            m_gridFENTEVEX.DisplayLayout.ViewStyleBand = ViewStyleBand.Horizontal;
            m_AlarmControlGrid.ColumnsManager.BindColumns();
            // The configured authentication text is matched ignoring case. "sql server" gives
            // SqlServerMode, and any unrecognised or null text keeps the initial
            // WindowsIntegratedMode.
            SQLServerAuthenticationMode authenticationMode = SQLServerAuthenticationMode.WindowsIntegratedMode;
            string DatabaseAuthentication = m_AlarmControlGrid.Database.Authentication;
            if (String.Compare(DatabaseAuthentication, "Windows Integrated", true) == 0)
            {
                authenticationMode = SQLServerAuthenticationMode.WindowsIntegratedMode;
            }
            else
                if (String.Compare(DatabaseAuthentication, "Windows Account", true) == 0)
                {
                    authenticationMode = SQLServerAuthenticationMode.WindowsAccountMode;
                }
                else
                    if (String.Compare(DatabaseAuthentication, "SQL Server", true) == 0)
                    {
                        authenticationMode = SQLServerAuthenticationMode.SqlServerMode;
                    }
            // The control's domain, server, database name, user ID and password are passed with
            // the mapped mode to the control's connection check.
            m_AlarmControlGrid.InitCheckSQLConnAsync(m_AlarmControlGrid.Domain,
                m_AlarmControlGrid.Database.ServerName, m_AlarmControlGrid.Database.Name, m_AlarmControlGrid.Database.UserID
                , m_AlarmControlGrid.Database.Password, authenticationMode);
        }

        public void Disconnect()
        {
            // Does nothing when IsDistributeAlarm() is true; otherwise the control is marked as
            // closing before its timer is stopped and its data cleared.
            if (m_AlarmControlGrid.IsDistributeAlarm())
            {
                return;
            }
            m_AlarmControlGrid.SetIsClosing();

            m_AlarmControlGrid.StopTimer();
            m_AlarmControlGrid.bConnect = false;
            m_AlarmControlGrid.GetGridFENTEVEX().DataSource = null;
            m_AlarmControlGrid.AlarmStatusManager.SetDisconnectInfo();
            m_AlarmControlGrid.ClearCurrentData();
            m_gridFENTEVEX.DisplayLayout.ViewStyleBand = ViewStyleBand.Horizontal;
            // The status written to the context is the literal "Not Connected", which later reads
            // of ContextKey.ConnectStatus will see.
            m_AlarmControlGrid.UIContext.AddParameter( ContextKey.ConnectStatus.ToString(), "Not Connected");
        }

        public string GetLastError()
        {
            // The text comes from the control's UI context.
            string result = m_AlarmControlGrid.UIContext.GetLastError();
            return result;
        }
        /// <summary>
        /// A null column name becomes "". An empty selection returns "" without an error message,
        /// and otherwise only the first entry in Selected.Rows is read, by its grid Index.
        /// </summary>
        public string GetSelectedItem(string columnName)
        {
            if (columnName == null)
            {
                columnName = "";
            }
            if ((m_gridFENTEVEX.Selected.Rows.Count == 0))
            {
                return "";
            }
            return GetItemStartWithZero(m_gridFENTEVEX.Selected.Rows[0].Index, columnName);
        }
        public void Reset()
        {
            // The saved original column list is restored only when it exists and has at least one
            // entry; it is passed through CloneColumnList before going into the context.
            List<Column> savedColumns = m_AlarmControlGrid.UIContext.GetParameter(ContextKey.OrigialColumnList.ToString()) as List<Column>;
            if (savedColumns != null && savedColumns.Count > 0)
            {
                m_AlarmControlGrid.ColumnsManager.AddColumnListToContext(m_AlarmControlGrid.ColumnsManager.CloneColumnList(savedColumns));
            }
            // The favorites name is compared with "Default" ignoring case. A different name
            // switches the field to "Default" and requeries. Otherwise the grid is rebuilt in
            // place: DataSource is set to null and then back to bindingSource1, then data, headers
            // and time format are refreshed before the final DataBind.
            if (String.Compare(m_AlarmControlGrid.FavoritesName, "Default", true) != 0)
            {
                // Written through the m_FavoritesName field, whereas SelectFilter assigns the
                // FavoritesName property.
                m_AlarmControlGrid.m_FavoritesName = "Default";
                m_AlarmControlGrid.StartRequery();
                
            }
            else
            {
                m_gridFENTEVEX.DataSource = null;
                m_gridFENTEVEX.DataSource = m_AlarmControlGrid.bindingSource1;
                m_AlarmControlGrid.ReBindData();
                m_AlarmControlGrid.ColumnsManager.BindHeader();
                m_AlarmControlGrid.RefreshTimeFormat();
                m_gridFENTEVEX.DataBind();
            }
        }
        public void SelectFilter(string filtername)
        {
            // Only a name that QueryFilters can find takes effect; an unknown name, or a control
            // without QueryFilters, leaves the current favorite unchanged and shows no message.
            if (m_AlarmControlGrid.QueryFilters != null &&
                 m_AlarmControlGrid.QueryFilters.GetFilterByName(filtername) != null)
            {
                m_AlarmControlGrid.FavoritesName = filtername;
            }
        }
        public void SelectDefaultFilter()
        {
            SelectFilter("Default");
        }
        public void SortOnCol(string columnName, int sortOrder)
        {
            // The column is looked up with HasColumn, not by display text as GetItem does; a
            // missing column shows Error_SortColumn_ColumnNotFound and leaves the sort as it was.
            if (!m_AlarmControlGrid.ColumnsManager.HasColumn(columnName))
            {
                m_AlarmControlGrid.RuntimeBehaviorManager.DisplayErrorMessage(
                    StringUtil.GetErrorMessage("Error_SortColumn_ColumnNotFound", columnName));
                return;
            }
            SortingManager sortMgr = new SortingManager(m_AlarmControlGrid);
            // Any sortOrder of 1 or more passes true to SortOnCol, and 0 or any negative value
            // passes false.
            if (sortOrder >= 1)
            {
                sortMgr.SortOnCol(columnName, true);
            }
            else
            {
                sortMgr.SortOnCol(columnName, false);
            }
        }
        public void ImportFavorites(string FilePath, string FileName, string ImportType)
        {
            string fullFilePath;
            // Joins folder and file with exactly one backslash. Example: "C:\data" and "\f.xml"
            // become "C:\data\f.xml", and "C:\data\" with "f.xml" gives the same path.
            if (!FilePath.EndsWith("\\"))
            {
                fullFilePath = FilePath + "\\";
            }
            else
            {
                fullFilePath = FilePath;
            }
            if (FileName.StartsWith("\\"))
            {
                fullFilePath = fullFilePath + FileName.Replace("\\", "");
            }
            else
            {
                fullFilePath = fullFilePath + FileName;
            }
           
            // ImportType is matched ignoring case against "Overwrite" and "Append"; any other
            // text, null included, stays Cancel and the method returns before the file is read.
            FilterImportType importType = FilterImportType.Cancel;
            if (String.Compare(ImportType, FilterImportType.Overwrite.ToString(), true) == 0)
            {
                importType = FilterImportType.Overwrite;
            }
            else if (String.Compare(ImportType, FilterImportType.Append.ToString(), true) == 0)
            {
                importType = FilterImportType.Append;
            }
            if (importType == FilterImportType.Cancel)
            {
                return;
            }
            FilterList filtersInControl = m_AlarmControlGrid.QueryFilters.GetAllFilters();
            // Import is called on the control's current filter list, and its result replaces the
            // local reference that is cleaned and saved below.
            filtersInControl = filtersInControl.Import(fullFilePath);
            // Remove "Default"
            List<Filter> defaultFilters = new List<Filter>();
            // Filters named "Default", in any letter case, are gathered first and removed in a
            // second loop, so the list is not changed while it is being enumerated.
            foreach (Filter filter in filtersInControl)
            {
                if (String.Compare(filter.FilterName, "Default", true) == 0)
                {
                    defaultFilters.Add(filter);
                }
            }
            foreach (Filter filter in defaultFilters)
            {
                filtersInControl.Remove(filter);
            }
            // The cleaned list is saved with the chosen mode, so an imported "Default" filter
            // never reaches Save.
            m_AlarmControlGrid.QueryFilters.Save(filtersInControl, importType);
        }
        public void ExportFavorites(string FilePath, string FileName)
        {
            string fullFilePath;
            // Builds the path with the same single-backslash rule as ImportFavorites.
            if (!FilePath.EndsWith("\\"))
            {
                fullFilePath = FilePath + "\\";
            }
            else
            {
                fullFilePath = FilePath;
            }
            if (FileName.StartsWith("\\"))
            {
                fullFilePath = fullFilePath + FileName.Replace("\\", "");
            }
            else
            {
                fullFilePath = fullFilePath + FileName;
            }
            
            // Writes the control's FavoriteFilters to that path.
            FilterList filtersInContol = m_AlarmControlGrid.QueryFilters.FavoriteFilters;
            filtersInContol.Export(fullFilePath);
        }
        public void GetStartAndEndTimes(ref string StartTime, ref string EndTime)
        {
            // Both ref arguments are overwritten with the selector's current start and end values
            // as strings; their incoming values are ignored.
            StartTime = m_AlarmControlGrid.TimeSelector.StartDate.ToString();
            EndTime = m_AlarmControlGrid.TimeSelector.EndDate.ToString();
        }
        public void RefreshTimes(bool refreshTimes)
        {
            // Returns early when the control already tracks the current time or runs in
            // distributed mode, so neither the change event nor the requery happens.
            if (m_AlarmControlGrid.UpdateToCurrentTime)
            {
                return;
            }
            if (m_AlarmControlGrid.IsDistributeAlarm())
            {
                return;
            }
            System.IFormatProvider iFormat = System.Globalization.CultureInfo.CurrentUICulture;
            DateTime tLocalTime = DateUtil.GetLocalCurrentTime();
            // When refreshTimes is true, the stored end date is compared with local now at
            // millisecond precision, and the change event fires if they differ or if the end date
            // cannot be parsed.
            if (refreshTimes)
            {
                try
                {
                    string timeFormate = "yyyy-MM-dd HH:mm:ss.fff";
                    // Parsed with the current UI culture; a parse failure is logged and handled as
                    // a change, so the event still fires.
                    DateTime endDate = DateTime.Parse(m_AlarmControlGrid.TimeSelector.EndDate, iFormat);
                    // Both sides are formatted with the same pattern, so "10:00:00.000" against
                    // "10:00:05.123" differs and raises the event, while only identical
                    // milliseconds count as unchanged.
                    if (String.Compare(tLocalTime.ToString(timeFormate), endDate.ToString(timeFormate), true) != 0)
                    {
                        m_AlarmControlGrid.CallOnChangeEvent();
                    }
                }
                catch (Exception  ex)
                {
                    Shared.Util.MessageUtil.LogTraceMessage("RefreshTimes: Convert EndDate to Datetime error: " + ex.Message);
                    m_AlarmControlGrid.CallOnChangeEvent();
                }
            }
            // The end time becomes local now with the duration kept, and the start is passed as
            // ""; the requery then always runs, whatever refreshTimes was.
            m_AlarmControlGrid.TimeSelector.SetStartAndEndTimes("", tLocalTime.ToString(iFormat), m_AlarmControlGrid.TimeSelector.TimeDuration);
            m_AlarmControlGrid.StartRequery();
        }
        public void ToggleAll()
        {
            foreach (UltraGridRow row in m_gridFENTEVEX.Rows)
            {
                // Inverts each row's selection, so selected rows become unselected and the rest
                // become selected, then clears the active row.
                row.Selected = !row.Selected;
            }
            m_gridFENTEVEX.ActiveRow = null;
        }
        public void ToggleItem(int rowNumber)
        {
            // A valid index has its selection inverted and the active row cleared; an invalid
            // index only shows the row-number error.
            if (ValidateRowNumber(rowNumber))
            {
                m_gridFENTEVEX.Rows[rowNumber].Selected = !m_gridFENTEVEX.Rows[rowNumber].Selected;
                m_gridFENTEVEX.ActiveRow = null;
            }
        }



        /// <summary>
        /// Valid indexes run from 0 to Rows.Count - 1, and the upper bound is tested before the
        /// sign. Example: with 5 rows, 5 gives Error_GetItem_RowNumber and -1 gives
        /// Error_RowNumber_Cannot_Negative; with 0 rows, index 0 fails the first test.
        /// </summary>
        private bool ValidateRowNumber(int rowNumber)
        {
            int rowCount = m_gridFENTEVEX.Rows.Count;
            if (rowNumber >= rowCount)
            {
                m_AlarmControlGrid.RuntimeBehaviorManager.DisplayErrorMessage(
                    StringUtil.GetErrorMessage("Error_GetItem_RowNumber", rowNumber));
                return false;
            }
            if (rowNumber < 0)
            {
                m_AlarmControlGrid.RuntimeBehaviorManager.DisplayErrorMessage(
                    StringUtil.GetErrorMessage("Error_RowNumber_Cannot_Negative", rowNumber));
                return false;
            }
            return true;
        }

        public string GetTimeFormat()
        {
            // A null stored format is returned as "", so callers such as SetTimeType never receive
            // null.
            if (m_AlarmControlGrid.m_TimeFormat_Format == null)
                return "";
            else
                return m_AlarmControlGrid.m_TimeFormat_Format;
        }
        public void SetTimeFormat(string timeformat)
        {
            // The string is stored as given, with no check that it is a usable format.
            m_AlarmControlGrid.m_TimeFormat_Format = timeformat;
            // when the runtime time formats change 
            // need reformat the column cells and reformat runtimesort
            m_AlarmControlGrid.RefreshTimeFormat();
            return;
        }
        public bool GetTimeType()
        {
            // Only StandardTimeFormat yields false; ISO8601TimeFormat or any other type yields
            // true.
            if(m_AlarmControlGrid.m_TimeFormatType == TimeFormatType.StandardTimeFormat)
                return false;
            else
                return true;
        }
        public void SetTimeType(bool timetype)
        {

            // Nothing happens when the control is already in the requested type, so the time
            // format is not refreshed again.
            if (timetype == true)
            {
                if (m_AlarmControlGrid.m_TimeFormatType != TimeFormatType.ISO8601TimeFormat)
                {
                    // convert the timeformat to ISO
                    m_AlarmControlGrid.m_TimeFormatType = TimeFormatType.ISO8601TimeFormat;
                    // The type is switched before this call so ReformatTimeFormat receives the ISO
                    // type, and the current format is read through GetTimeFormat, which turns null
                    // into "".
                    SetTimeFormat(PropertyControl.TimeFormatAndZoneControl.ReformatTimeFormat(GetTimeFormat(),
                        m_AlarmControlGrid.m_TimeFormatType ));
                    return;
                }
            }
            else
            {
                // if timeformat is International, convert the timeformat to standard
                if (m_AlarmControlGrid.m_TimeFormatType != TimeFormatType.StandardTimeFormat)
                {
                    // if the time ISO-8601? convert the timeformat to standard
                    m_AlarmControlGrid.m_TimeFormatType = TimeFormatType.StandardTimeFormat;
                    // Leaving ISO does not convert the current format; it is replaced with
                    // FENTEVEX.DefaultTimeFormat, and SetTimeFormat then refreshes the cells.
                    SetTimeFormat(FENTEVEX.DefaultTimeFormat);
                    return;
                }
            }
        }
    }
}
