/*
 * Handles events from the alarm grid and keeps the control's settings in step with what the user
 * does in it. Sort changes are copied into sort column and sort order properties and can trigger a
 * rebind. Column moves are written back to the column configuration. Clicks in the corner areas of
 * the scroll region page through database records. Most handlers return at once while isBinding or
 * isLoading is set, so changes the code makes during binding are not saved as user settings. Two
 * methods check a SQL connection and create the history views, one of them under a lock with a
 * result object. Dispose releases what the control holds and unhooks grid handlers.
 */
namespace ElleLix.AlarmGrid.UI.Grid
{
    #region Using directives

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;

    using ElleLix.AlarmGrid.Common.Constants;
    using ElleLix.AlarmGrid.Common.Util;
    using ElleLix.AlarmGrid.UI.Grid.GridManager;
    using ElleLix.AlarmGrid.UI.PopupWindow;
    using ElleLix.AlarmGrid.UI.PropertyControl;
    using ElleLix.AlarmGrid.UI.Shared.Util;
    using ElleLix.Visualization.GraphicLibraryPublic;
    using ElleLix.AlarmGrid.Entity.Configuration;
    using ElleLix.AlarmGrid.UI.Grid.Properties;
    using ElleLix.HistClient.Database;

    using AlarmMgrDataProviderCOM;

    #endregion

    /// <summary>
    /// Alarm client
    /// </summary>
    public partial class AlarmClient : UserControl, IWellKnownClientControl, IRuntimeEvents, IExpressionDataChangeCallback, IUndoRedo
    {
        #region Grid Events

        /// <summary>
        /// Rebuilds the SortColumn and SortOrder properties from the band's sorted columns after
        /// the user changes sorting. It then rebinds the data if the columns manager agrees,
        /// reapplies column settings and refreshes the status bar.
        /// </summary>
        private void grdFENTEVEX_AfterSortChange(object sender, BandEventArgs e)
        {
            if (this.isBinding || this.isLoading) return;
            // The loop keeps at most three sort levels. With four sorted columns, indexes 0 to 2
            // fill First, Second and Third, and the break at index 3 drops the fourth.
            int cnt = e.Band.SortedColumns.Count;
            // New property objects are built each time, so any level the grid no longer sorts on
            // keeps whatever the constructor gives it rather than a stale column key.
            ElleLix.AlarmGrid.UI.Grid.Properties.SortColumn ptyColumn = new ElleLix.AlarmGrid.UI.Grid.Properties.SortColumn(null);
            ElleLix.AlarmGrid.UI.Grid.Properties.SortOrder ptyOrder = new ElleLix.AlarmGrid.UI.Grid.Properties.SortOrder();
            for (int index = 0; index < cnt; index++)
            {
                if (index >= 3)
                {
                    break;
                }
                UltraGridColumn column = e.Band.SortedColumns[index];
                if (column != null)
                {
                    switch (index)
                    {
                        case 0:
                            ptyColumn.First = column.Key;
                            // True means ascending. Any other indicator, descending or none, is
                            // stored as false.
                            ptyOrder.First = column.SortIndicator.Equals(SortIndicator.Ascending);
                            break;
                        case 1:
                            ptyColumn.Second = column.Key;
                            ptyOrder.Second = column.SortIndicator.Equals(SortIndicator.Ascending);
                            break;
                        case 2:
                            ptyColumn.Third = column.Key;
                            ptyOrder.Third = column.SortIndicator.Equals(SortIndicator.Ascending);
                            break;
                        default:
                            break;
                    }                        
                }
            }
            // The new property objects are linked back to this control when they have no owner
            // grid yet, so later changes made through them reach this control.
            this.SortColumn_Internal = ptyColumn;
            if (this.SortColumn_Internal.ControlGrid == null)
                this.SortColumn_Internal.ControlGrid = this;
            this.SortOrder = ptyOrder;
            if (this.SortOrder.ControlGrid == null)
                this.SortOrder.ControlGrid = this;

            // A rebind happens only outside distribute-alarm mode and design mode, and only when
            // StartDataBind returns true. The && chain means StartDataBind is not called at all in
            // the other cases.
            if (!this.IsDistributeAlarm()
                && !this.DesignMode
                && this.ColumnsManager.StartDataBind()){
                this.ReBindData();
            } 

            if (!this.IsDistributeAlarm() || !this.DesignMode)
            {
                this.ColumnsManager.AfterDataBind();
                this.m_AlarmStatusManager.SetStatusBarData();
            }
        }

        /// <summary>
        /// Writes each configured column's grid position, and its width if it is visible, into the
        /// column configuration after the user drags a column. It then stores the sorted list in
        /// the context.
        /// </summary>
        private void grdFENTEVEX_AfterColPosChanged(object sender, AfterColPosChangedEventArgs e)
        {
            if (this.isLoading || this.isBinding) return;
           
            List<Column> configList = this.ColumnsManager.GetColumnList();
            
            foreach (Column col in configList)
            {
                // Configuration names and grid keys are compared in lower case, so "Priority" and
                // "priority" match. The inner loop stops at the first grid column that matches.
                string key = col.ColumnName.ToLower();
                foreach (UltraGridColumn uColumn in this.grdFENTEVEX.DisplayLayout.Bands[0].Columns)
                {
                    if (uColumn.Key.ToLower().Equals(key))
                    {
                        // Hidden columns keep their stored width, because the grid width of a
                        // hidden column is not copied back.
                        if (col.IsVisible)
                            col.Width = uColumn.Width;

                        col.Order = uColumn.Header.VisiblePosition;
                        
                        break;
                    }
                }
            }           

            // Sorting relies on Column's own comparison, and it runs after every Order value has
            // been updated.
            configList.Sort();

            // A configured column with no matching grid key keeps its old Order and Width.
            this.ColumnsManager.AddColumnListToContext(configList);
        }

        /// <summary>
        /// A right click opens the context menu at the click point, but only at runtime and only
        /// when ShowContextMenu is set. Every click is then re-raised on the user control itself.
        /// </summary>
        private void grdFENTEVEX_MouseClick(object sender, MouseEventArgs e)
        {
            if (!this.DesignTimeMode && e.Button == MouseButtons.Right && this.ShowContextMenu)
            {
                this.contextMenu.Show(this.grdFENTEVEX, e.X, e.Y);
            }
            this.OnMouseClick(e);
        }

        /// <summary>
        /// The status bar is refreshed only when the last visible row index is above zero, so an
        /// empty view does not update it.
        /// </summary>
        private void grdFENTEVEX_AfterRowRegionScroll(object sender, RowScrollRegionEventArgs e)
        {
            if (this.m_AlarmStatusManager.GetIndexOfLastVisibleRow() > 0)
            {
                this.m_AlarmStatusManager.SetStatusBarData();
            }
        }

        /// <summary>
        /// The status bar's requery button makes the grid manager connect again.
        /// </summary>
        private void StatusBar_Requary(object sender, EventArgs e)
        {
            this.gridMgr.Connect();
        }

        /// <summary>
        /// When row selection is configured as "No", any selection the user makes is removed at
        /// once. Otherwise the active row is cleared if it is not among the selected rows, so the
        /// active highlight never shows on an unselected row.
        /// </summary>
        private void grdFENTEVEX_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            if (this.m_RowSelection == "No") 
            {
                this.UnSelectAll();
                return;
            }
            if (!this.grdFENTEVEX.Selected.Rows.Contains(this.grdFENTEVEX.ActiveRow)) 
            {
                this.grdFENTEVEX.ActiveRow = null;
            }
        }
        /// <summary>
        /// Paints whole rows by hand. A row that has at least one selected cell gets highlight
        /// colours on every cell, and any other row is reset to black on white.
        /// </summary>
        private void SetSelectState()
        {
            int cnt = this.grdFENTEVEX.Rows.Count;
            try
            {
                // BeginUpdate stops repainting while the cell appearances change, and the finally
                // block makes sure EndUpdate runs even if painting throws.
                this.grdFENTEVEX.BeginUpdate();
                bool haveSelect;
                foreach (UltraGridRow row in this.grdFENTEVEX.Rows)
                {
                    haveSelect = false;
                    foreach (UltraGridCell cell in row.Cells)
                    {
                        if (cell.Selected)
                        {
                            haveSelect = true;
                            break;
                        }
                    }
                    if (!haveSelect)
                    {
                        foreach (UltraGridCell cell in row.Cells)
                        {
                            cell.Appearance.BackColor = Color.White;
                            cell.Appearance.ForeColor = Color.Black;
                        }
                    }
                    else
                    {
                        foreach (UltraGridCell cell in row.Cells)
                        {
                            cell.Appearance.BackColor = SystemColors.Highlight;
                            cell.Appearance.ForeColor = Color.White;
                        }
                    }
                }
            }
            finally
            {
                this.grdFENTEVEX.EndUpdate();
            }
        }
        
        /// <summary>
        /// Pages through database records when the user clicks one of the two corner squares of the
        /// scroll region. This works only outside distribute-alarm mode and design mode, and only
        /// when MaxDatabaseRecords is above zero.
        /// </summary>
        private void grdFENTEVEX_Click(object sender, EventArgs e)
        {
            if (!this.IsDistributeAlarm()
                && !this.DesignMode
                && this.MaxDatabaseRecords > 0)
            {
                // The cast assumes the grid raised Click with mouse arguments. Any other EventArgs
                // would throw InvalidCastException here.
                MouseEventArgs me = (MouseEventArgs)e;

                if (this.InUpRect(this.grdFENTEVEX.ActiveColScrollRegion.Rect, me.Location))
                {
                    // The previous page is loaded only when the view already shows row 1, so the
                    // first clicks scroll within the page and a click at the top moves to the page
                    // before.
                    if (this.AlarmStatusManager.GetIndexOfFirstVisibleRow() == 1)
                    {
                        if (this.ShowPrevPageData())
                        {
                            // After a page change the grid is rebound, column settings are
                            // reapplied, the status bar is updated and all rows are expanded
                            // again. That same order is used for both directions.
                            this.grdFENTEVEX.DataBind();
                            this.ColumnsManager.AfterDataBind();
                            this.m_AlarmStatusManager.SetStatusBarData();
                            this.grdFENTEVEX.Rows.ExpandAll(true);
                        }
                    }
                }
                else if (this.InDownRect(this.grdFENTEVEX.ActiveColScrollRegion.Rect, me.Location))
                {
                    // The next page is loaded only when the last visible row index equals the row
                    // count, that is, when the bottom of the current page is in view.
                    if (this.AlarmStatusManager.GetIndexOfLastVisibleRow() == this.grdFENTEVEX.Rows.Count)
                    {
                        if (this.ShowNextPageData())
                        {
                            this.grdFENTEVEX.DataBind();
                            this.ColumnsManager.AfterDataBind();
                            this.m_AlarmStatusManager.SetStatusBarData();
                            this.grdFENTEVEX.Rows.ExpandAll(true);
                        }
                    }
                }
            }            
            this.OnClick(e);
        }

        /// <summary>
        /// The area checked is a 17 by 17 square in the top right corner. For a rect at X 0, Y 0
        /// and Width 300 it is the square from (283, 0) to (300, 17).
        /// </summary>
        private bool InUpRect(Rectangle rect, Point point)
        {
            Rectangle UpRect = new Rectangle(rect.X + rect.Width - 17, rect.Y, 17, 17);
            return UpRect.Contains(point);
        }

        /// <summary>
        /// The area checked is the 17 by 17 square that sits 34 pixels above the bottom on the
        /// right edge. For X 0, Y 0, Width 300 and Height 200 it runs from (283, 166) to (300,
        /// 183).
        /// </summary>
        private bool InDownRect(Rectangle rect, Point point)
        {
            Rectangle UpRect = new Rectangle(rect.X + rect.Width - 17,
                                             rect.Y + rect.Height - 34, 17, 17);
            return UpRect.Contains(point);
        }

        /// <summary>
        /// A font change re-runs the resize handler so the layout is worked out again for the new
        /// text size.
        /// </summary>
        private void grdFENTEVEX_FontChanged(object sender, EventArgs e)
        {
            AlarmControlGrid_Resize(sender, e);
        }

        /// <summary>
        /// Checks that the history database can be reached and that its alarm views exist, creating
        /// them if needed. It returns true only when the views are in place, and it reports the SQL
        /// mode, whether the database exists and the partner through the out parameters.
        /// </summary>
        internal bool CheckSQLConnectionAndView(string domain, string server, string dbName, string userName,
                                                string password,
                                                SQLServerAuthenticationMode authenticationMode,
                                                out SQLMode sqlMode,
                                                out bool isDbExist,
                                                out bool isCreateViewSuccess,
                                                out string historianPartner)
        {
            // The out parameters are given values up front so every return path, the exception
            // path included, leaves them set.
            isCreateViewSuccess = false;
            MessageUtil.LogTraceMessage("prepare CheckSQLConnection");
            historianPartner = string.Empty;
            //verify sql connection
            if (!this.fentevexConfiguration.TestConnection(domain, server, dbName, userName, password, authenticationMode, 0) &&
                !this.fentevexConfiguration.TestConnection(domain, server, dbName, userName, password, authenticationMode, 10))
            {
                // If both TestConnection calls fail, the method returns false without showing a
                // message and reports Detailed mode with no database.
                isCreateViewSuccess = false;
                historianPartner = string.Empty;
                isDbExist = false;
                sqlMode = SQLMode.Detailed;
                return false;
            }


            bool isConnect = NetworkUtil.CheckSQLConnection(domain, server, dbName, userName, password, authenticationMode, out sqlMode, out isDbExist, out historianPartner);
            MessageUtil.LogTraceMessage("after CheckSQLConnection");

            // The error message is chosen in a fixed order. Windows authentication always gets its
            // own message, then a missing database, then a format error, and a generic credentials
            // message otherwise.
            if (!isConnect)
            {
                if (authenticationMode == SQLServerAuthenticationMode.WindowsIntegratedMode)
                {
                    this.RuntimeBehaviorManager.DisplayErrorMessage(
                        StringUtil.GetErrorMessage("Error_SqlConnectionWindowsIntergation"));
                }
                else if (!isDbExist)
                {
                    RuntimeBehaviorManager.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_DBNotExist", dbName));
                }
                else if (sqlMode == SQLMode.Error)
                {
                    RuntimeBehaviorManager.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_DBFormat"));
                }
                else
                {
                    RuntimeBehaviorManager.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_SqlConnection", userName));
                }
                return false;
            }
            
            // The view script depends on the detected SQL mode: the detail script for Detailed,
            // the consolidate script for every other mode. The grant statement is then appended
            // after a space.
            string sSql = "";
            if (sqlMode == SQLMode.Detailed)
            {
                sSql = StringUtil.GetErrorMessage("SqlNewAlarmEventHistoryDetail");
            }
            else
            {
                sSql = StringUtil.GetErrorMessage("SqlNewAlarmEventHistoryConsolidate");
            }
            sSql = sSql + " " + StringUtil.GetErrorMessage("SqlAddPrivilageSelect");

            try
            {
                MessageUtil.LogTraceMessage("prepare CreateInitView");
                // Accounts are tried in this order: the caller's credentials, then the admin
                // account, then the user account of the settings (each skipped when not set), and
                // finally a dialog where the user can create the views. Each fallback connection
                // check overwrites sqlMode, isDbExist and historianPartner.
                if (!NetworkUtil.CreateInitView(domain, server, dbName, userName, password, authenticationMode, sSql))
                {
                    MessageUtil.LogTraceMessage("after CreateInitView, return false");
                    string adminUser, adminPassword, viewUser, viewPassword;
                    bool hasAdmin = NetworkUtil.GetViewAccount("Admin", out adminUser, out adminPassword);
                    bool sqlConnectAdmin = hasAdmin && NetworkUtil.CheckSQLConnection(domain, server, dbName, adminUser, adminPassword, SQLServerAuthenticationMode.SqlServerMode, out sqlMode, out isDbExist, out historianPartner);

                    if (hasAdmin && !sqlConnectAdmin)
                    {
                        RuntimeBehaviorManager.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_SqlConnection", adminUser));
                    }
                    // The || short-circuits, so the admin account tries to create the views only
                    // when its connection check succeeded. A missing or failing admin account goes
                    // straight on to the view account.
                    if (!sqlConnectAdmin ||
                        !NetworkUtil.CreateInitView(domain, server, dbName, adminUser, adminPassword, SQLServerAuthenticationMode.SqlServerMode, sSql))
                    {
                        bool hasUser = NetworkUtil.GetViewAccount("View", out viewUser, out viewPassword);
                        bool sqlConnectUser = hasUser && NetworkUtil.CheckSQLConnection(domain, server, dbName, viewUser, viewPassword, SQLServerAuthenticationMode.SqlServerMode, out sqlMode, out isDbExist, out historianPartner);
                        if (hasUser && !sqlConnectUser)
                        {
                            RuntimeBehaviorManager.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_SqlConnection", viewUser));
                        }
                        if (!sqlConnectUser ||
                            !NetworkUtil.CreateInitView(domain, server, dbName, viewUser, viewPassword, SQLServerAuthenticationMode.SqlServerMode, sSql))
                        {
                            // The dialog is given the caller's original credentials and the
                            // sqlMode from the last check that ran, which may be a fallback
                            // account's check.
                            CreateAlarmDBViewForm alarmDBForm = new CreateAlarmDBViewForm(this);
                            alarmDBForm.SetData(authenticationMode.ToString()  ,domain, server, dbName, userName, password, sqlMode);
                            alarmDBForm.ShowDialog();

                            // Only a failed dialog ends the method with false. If the dialog
                            // succeeds, execution falls through to the success result.
                            if (!alarmDBForm.IsSuccess)
                            {
                                isCreateViewSuccess = false;
                                return false;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception from the checks, the view creation or the dialog is shown to the
                // user and turns into a false result instead of propagating.
                RuntimeBehaviorManager.DisplayErrorMessage(ex.Message);
                isCreateViewSuccess = false;
                return false;
            }

            isCreateViewSuccess = true;
            return true;

        }

        /// <summary>
        /// Builds the SQL filter text for the query. It starts from the default filter and, at
        /// runtime, uses the favorite filter named by FavoritesName instead when one exists. It
        /// returns an empty string when there are no query filters or when the converted text is
        /// blank or whitespace.
        /// </summary>
        internal string GetConvertQuery()
        {

            if (this.QueryFilters != null)
            {
                Filter defaultFilter = null;

                defaultFilter = this.QueryFilters.DefaultFilter;

                if (!DesignTimeMode)
                {
                    Filter objFilter = this.QueryFilters.FavoriteFilters.GetFilterByName(this.FavoritesName);
                    if (objFilter != null)
                        defaultFilter = objFilter;
                }

                // The converter is given the current column list, so the filter is translated
                // against the columns as configured now.
                ElleLix.AlarmGrid.Entity.Filter.QueryFilterConverter converter = new ElleLix.AlarmGrid.Entity.Filter.QueryFilterConverter(this.ColumnsManager.GetColumnList());
                string sqlQuery = converter.ConvertFilter(defaultFilter);

                if (sqlQuery.Trim() != "")
                {
                    return sqlQuery;
                }
            }

            return "";
        }

        #endregion

        /// <summary>
        /// These handlers re-raise the grid's focus, key and mouse events through the user
        /// control's own On methods, so code that subscribes to the control receives events from
        /// the grid inside it.
        /// </summary>
        private void grdFENTEVEX_LostFocus(object sender, EventArgs e)
        {
            this.OnLostFocus(e);
        }

        private void grdFENTEVEX_KeyUp(object sender, KeyEventArgs e)
        {
            this.OnKeyUp(e);
        }

        private void grdFENTEVEX_KeyDown(object sender, KeyEventArgs e)
        {
            this.OnKeyDown(e);
        }

        private void grdFENTEVEX_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.OnMouseDoubleClick(e);
        }

        private void grdFENTEVEX_Enter(object sender, EventArgs e)
        {
            this.OnEnter(e);
        }

        private void grdFENTEVEX_Leave(object sender, EventArgs e)
        {
            this.OnLeave(e);
        }

        private void grdFENTEVEX_MouseEnter(object sender, EventArgs e)
        {
            this.OnMouseEnter(e);
        }

        private void grdFENTEVEX_MouseLeave(object sender, EventArgs e)
        {
            this.OnMouseLeave(e);
        }

        private void grdFENTEVEX_DoubleClick(object sender, EventArgs e)
        {
            this.OnDoubleClick(e);
        }

        /// <summary>
        /// Does the same connection and view checks as CheckSQLConnectionAndView, but returns a
        /// SQLDB result instead of using out parameters. The lock allows only one check at a time
        /// per lock object.
        /// </summary>
        private SQLDB CheckSQLConnectionAndViewAsync(string domain,
                string server,
                string dbName,
                string userName,
                string password,
                SQLServerAuthenticationMode authenticationMode)
        {
            lock (lockobj)
            {
                SQLDB thisSQLDB = new SQLDB();
                //set default value;
                thisSQLDB.IsCreateViewSuccess = false;
                thisSQLDB.IsDbExist = false;
                string historianPartner = string.Empty;
                // The requery button is disabled through Invoke when this runs off the UI thread,
                // because WinForms controls must be changed on the thread that created them.
                if (this.InvokeRequired)
                {
                    Action action = () => this.staAlarmStatusBar.BtnRequery.Enabled = false;
                    this.Invoke(action);
                }
                else
                {
                    this.staAlarmStatusBar.BtnRequery.Enabled = false;
                }
                MessageUtil.LogTraceMessage("prepare CheckSQLConnection");
                // When the historian node is set to Partner, the server argument is replaced by
                // ConnectedServer before any test.
                if (HistorianServerNode == FENTEVEXConfiguration.HistorianNode.Partner)
                {
                    server = this.ConnectedServer;
                }

                if (!this.fentevexConfiguration.TestConnection(domain, server, dbName, userName, password, authenticationMode, 0) &&
                    !this.fentevexConfiguration.TestConnection(domain, server, dbName, userName, password, authenticationMode, 5))
                {
                    thisSQLDB.IsCreateViewSuccess = false;
                    thisSQLDB.historianPartner = historianPartner;
                    thisSQLDB.IsDbExist = false;
                    return thisSQLDB;
                }

                // The out arguments write straight into the fields of the result object, so
                // sqlMode and IsDbExist hold whatever the last check reported.
                bool isConnect = NetworkUtil.CheckSQLConnection(domain, server, dbName, userName, password, authenticationMode, out thisSQLDB.sqlMode, out thisSQLDB.IsDbExist, out historianPartner);
                MessageUtil.LogTraceMessage("after CheckSQLConnection");
                if (!isConnect)
                {
                    if (authenticationMode == SQLServerAuthenticationMode.WindowsIntegratedMode)
                    {
                        RuntimeBehaviorManager.DisplayErrorMessage(
                            StringUtil.GetErrorMessage("Error_SqlConnectionWindowsIntergation"));
                    }
                    else if (!thisSQLDB.IsDbExist)
                    {
                        RuntimeBehaviorManager.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_DBNotExist", dbName));
                    }
                    else if (thisSQLDB.sqlMode == SQLMode.Error)
                    {
                        RuntimeBehaviorManager.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_DBFormat"));
                    }
                    else
                    {
                        RuntimeBehaviorManager.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_SqlConnection", userName));
                    }
                    // On this path the result reports IsDbExist as false, even though the check
                    // above may have found the database. The partner name is taken from the check.
                    thisSQLDB.IsCreateViewSuccess = false;
                    thisSQLDB.historianPartner = historianPartner;
                    thisSQLDB.IsDbExist = false;
                    return thisSQLDB;
                }

                string sSql = "";
                if (thisSQLDB.sqlMode == SQLMode.Detailed)
                {
                    sSql = StringUtil.GetErrorMessage("SqlNewAlarmEventHistoryDetail");
                }
                else
                {
                    sSql = StringUtil.GetErrorMessage("SqlNewAlarmEventHistoryConsolidate");
                }
                sSql = sSql + " " + StringUtil.GetErrorMessage("SqlAddPrivilageSelect");

                try
                {
                    MessageUtil.LogTraceMessage("prepare CreateInitView");
                    if (!NetworkUtil.CreateInitView(domain, server, dbName, userName, password, authenticationMode, sSql))
                    {
                        MessageUtil.LogTraceMessage("after CreateInitView, return false");
                        // The fallback accounts come from the settings, as in CheckSQLConnectionAndView.
                        // Their checks write sqlMode and IsDbExist straight into the result object.
                        string adminUser, adminPassword, viewUser, viewPassword;
                        // Each fallback check overwrites historianPartner as well, so the partner
                        // returned is the one from the last account checked.
                        bool hasAdmin = NetworkUtil.GetViewAccount("Admin", out adminUser, out adminPassword);
                        bool sqlConnectAdmin = hasAdmin && NetworkUtil.CheckSQLConnection(domain, server, dbName, adminUser, adminPassword, SQLServerAuthenticationMode.SqlServerMode, out thisSQLDB.sqlMode, out thisSQLDB.IsDbExist, out historianPartner);

                        if (hasAdmin && !sqlConnectAdmin)
                        {
                            RuntimeBehaviorManager.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_SqlConnection", adminUser));
                        }
                        if (!sqlConnectAdmin ||
                            !NetworkUtil.CreateInitView(domain, server, dbName, adminUser, adminPassword, SQLServerAuthenticationMode.SqlServerMode, sSql))
                        {
                            bool hasUser = NetworkUtil.GetViewAccount("View", out viewUser, out viewPassword);
                            bool sqlConnectUser = hasUser && NetworkUtil.CheckSQLConnection(domain, server, dbName, viewUser, viewPassword, SQLServerAuthenticationMode.SqlServerMode, out thisSQLDB.sqlMode, out thisSQLDB.IsDbExist, out historianPartner);
                            if (hasUser && !sqlConnectUser)
                            {
                                RuntimeBehaviorManager.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_SqlConnection", viewUser));
                            }
                            if (!sqlConnectUser ||
                                !NetworkUtil.CreateInitView(domain, server, dbName, viewUser, viewPassword, SQLServerAuthenticationMode.SqlServerMode, sSql))
                            {
                                CreateAlarmDBViewForm alarmDBForm = new CreateAlarmDBViewForm(this);
                                alarmDBForm.SetData(authenticationMode.ToString()  ,domain, server, dbName, userName, password, thisSQLDB.sqlMode);
                                alarmDBForm.ShowDialog();

                                // When the dialog fails, the result reports that the database
                                // exists but the views could not be created.
                                if (!alarmDBForm.IsSuccess)
                                {
                                    thisSQLDB.IsCreateViewSuccess = false;
                                    thisSQLDB.historianPartner = historianPartner;
                                    thisSQLDB.IsDbExist = true;
                                    return thisSQLDB;
                                }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // An exception is shown to the user and gives a result with
                    // IsCreateViewSuccess false and IsDbExist true.
                    RuntimeBehaviorManager.DisplayErrorMessage(ex.Message);
                    thisSQLDB.IsCreateViewSuccess = false;
                    thisSQLDB.historianPartner = historianPartner;
                    thisSQLDB.IsDbExist = true;
                    return thisSQLDB;
                }

                // Success covers both the case where the caller's account created the views and
                // the case where a fallback account or the dialog did.
                thisSQLDB.IsCreateViewSuccess = true;
                thisSQLDB.historianPartner = historianPartner;
                thisSQLDB.IsDbExist = true;
                return thisSQLDB;
            }//end lock
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only when disposing is true, but the resources
            // below are released on every call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Each expression data item is disposed and its slot set to null before the list is
            // cleared. An exception stops the loop and is logged instead of thrown, and the rest
            // of Dispose still runs.
            if (this.m_ExpressionDataList != null)
            {
                try
                {
                    int count = this.m_ExpressionDataList.Count;
                    for (int loop = 0; loop < count; loop++)
                    {
                        this.m_ExpressionDataList[loop].Dispose();
                        this.m_ExpressionDataList[loop] = null;
                    }
                    this.m_ExpressionDataList.Clear();
                    this.m_ExpressionDataList = null;
                }
                catch (Exception ex)
                {
                    MessageUtil.LogErrorMessage(StringUtil.GetErrorMessage("Error_UnSubscribe_Expression", ex.Message));
                }
            }

            if (this.m_runtimetable != null)
            {
                this.m_runtimetable.Dispose();
                this.m_runtimetable = null;
            }

            if (this.m_bindedtable != null)
            {
                this.m_bindedtable.Dispose();
                this.m_bindedtable = null;
            }

            if (this.m_InTouchIniWatcher != null)
            {
                // The watcher stops raising events before its handler is removed and it is
                // disposed, so no change notification arrives during teardown.
                this.m_InTouchIniWatcher.EnableRaisingEvents = false;
                this.m_InTouchIniWatcher.Changed -= new FileSystemEventHandler(this.InTouchIni_OnChanged);
                this.m_InTouchIniWatcher.Dispose();
                this.m_InTouchIniWatcher = null;
            }

            if (this.contextMenu != null)
            {
                this.contextMenu.Dispose();
                this.contextMenu = null;
            }          

            if (this.alarmProvider != null)
            {
                // The provider's completion handlers are removed only if isAlarmProviderSubscribed
                // is set. The reference is dropped either way.
                if (this.isAlarmProviderSubscribed)
                {
                    this.alarmProvider.GetActiveAlarmsCompleted -= new AlarmMgrDataProviderCOM.GetActiveAlarmsCompletedEventHandler(this.alarmProvider_GetActiveAlarmsCompleted);
                    this.alarmProvider.GetAlarmChangesCompleted -= new AlarmMgrDataProviderCOM.GetAlarmChangesCompletedEventHandler(this.alarmProvider_GetAlarmChangesCompleted);
                }
                this.alarmProvider = null;
            }          

            if (this.sqlAlarmProvider != null)
            {
                this.sqlAlarmProvider.Dispose();
                this.sqlAlarmProvider = null;
            }

            if (this.staAlarmStatusBar != null)
            {
                // The requery handler is removed so the status bar no longer holds a reference
                // back to this control.
                this.staAlarmStatusBar.StatusBar_RequaryEvent -= new EventHandler(this.StatusBar_Requary);
            }
            // Five grid handlers are removed here before base.Dispose runs, so the grid can no
            // longer call back into this control.
            if (this.grdFENTEVEX != null)
            {
                this.grdFENTEVEX.BeforeRowRegionScroll -= new BeforeRowRegionScrollEventHandler(this.grdFENTEVEX_BeforeRowRegionScroll);
                this.grdFENTEVEX.AfterSelectChange -= new AfterSelectChangeEventHandler(this.grdFENTEVEX_AfterSelectChange);
                this.grdFENTEVEX.AfterColPosChanged -= new AfterColPosChangedEventHandler(this.grdFENTEVEX_AfterColPosChanged);
                this.grdFENTEVEX.AfterRowRegionScroll -= new RowScrollRegionEventHandler(this.grdFENTEVEX_AfterRowRegionScroll);
                this.grdFENTEVEX.AfterSortChange -= new BandEventHandler(this.grdFENTEVEX_AfterSortChange);
            }

            base.Dispose(disposing);
        }
    }
}
