/*
 * Exposes the alarm client control's runtime and serialized properties: the client mode, the alarm
 * query, favorites, the priority range, row and alarm counts, and helper objects that are created
 * on first use. In current and recent modes, setting the alarm query validates it against the
 * grid's columns. A valid query becomes the default filter's criteria, converted through an alarm
 * group file when one with groups exists. It is then passed to AlarmQuery_Internal, which
 * re-queries the grid. Setting ClientMode maps the integer to the enum and refuses to leave a
 * historical mode when the default filter fails validation. It then rebinds grid data and sorting
 * at runtime, or rebinds columns at design time. Many setters write IsFreeze=false into the shared
 * UI context before refreshing, and most counts read alarm lists that other code stores in that
 * context.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using ElleLix.Visualization.GraphicLibraryPublic;
using ElleLix.AlarmGrid.Common;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Common.Log;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Entity.Alarm;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.Entity.Filter;
using ElleLix.AlarmGrid.UI.Action;
using ElleLix.AlarmGrid.UI.Grid.GridManager;
using ElleLix.AlarmGrid.UI.Grid.Methods;
using ElleLix.AlarmGrid.UI.Grid.Properties;
using ElleLix.AlarmGrid.UI.Shared.Util;
using Log = ElleLix.AlarmGrid.Common.Log.Logger;
using System.Diagnostics;
using FilterInfo = ElleLix.AlarmGrid.Entity.Configuration.Filter;
using Util = ElleLix.AlarmGrid.Common.Util;

namespace ElleLix.AlarmGrid.UI.Grid
{
    using Database = ElleLix.AlarmGrid.UI.Grid.Properties.Database;
    /// <summary>
    /// Alarm client control.
    /// </summary>
    public partial class AlarmClient : UserControl, IWellKnownClientControl, IRuntimeEvents, IExpressionDataChangeCallback, IUndoRedo
    {
        #region Methods

        #region Internal

        /// <summary>
        /// Check whether the AlarmClient is already distribute aware. Currently, it includes CurrentAlarms and RecentAlarmsAndEvents modes.
        /// </summary>
        /// <returns></returns>
        [Browsable(false)]
        internal bool IsDistributeAlarm()
        {
            // Only CurrentAlarms and RecentAlarmsAndEvents return true. Every historical mode
            // returns false, which sends the AlarmQuery setters, AlarmQuery_Internal and
            // TotalRowCount down their non-distributed paths.
            if (ClientMode == (int)AlarmControlType.CurrentAlarms
                    || ClientMode == (int)AlarmControlType.RecentAlarmsAndEvents )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reuses the ConfigInformation stored in the UI context under the ConfigInfo key, or
        /// creates a new one when none is stored or the stored value is not a ConfigInformation. It
        /// replaces the column list with the defaults and stores the object back under the same
        /// key.
        /// </summary>
        private void GetDefaultColumnList()
        {
            ConfigInformation configInfo = m_UIContext.GetParameter(ContextKey.ConfigInfo.ToString()) as ConfigInformation;
            if (configInfo == null)
            {
                configInfo = new ConfigInformation();
            }

            // Any column list already on the stored config is overwritten, not merged, so earlier
            // column changes on that object are lost.
            configInfo.ColumnList = BuildDefaultColumnList();
            // Storing again is what makes a newly created config visible to later GetParameter
            // calls; for an existing object it re-adds the same instance.
            m_UIContext.AddParameter(ContextKey.ConfigInfo.ToString(), configInfo);
        }

        /// <summary>
        /// Build default column list
        /// </summary>
        /// <returns></returns>
        internal List<Column> BuildDefaultColumnList()
        {
            List<Column> columnlist = new List<Column>();
            // The ordinal starts at 1 and post-increments once per column, so ordinals follow the
            // Add order: TimeLCTOAT gets 1, TimeOAT 2, TimeLCT 3, and so on up to AlarmID at 28.
            int ordinal = 1;
            try
            {
                // Each column's key is also its localization key, so the caption shown for
                // TimeLCTOAT comes from the resource string named TimeLCTOAT.
                Column col = new Column("TimeLCTOAT", StringUtil.GetLocalizationString("TimeLCTOAT"),
                                            ColumnType.Time, false, 120, ordinal++);
                columnlist.Add(col);

                col = new Column("TimeOAT", StringUtil.GetLocalizationString("TimeOAT"), 
                                            ColumnType.Time, false, 120, ordinal++);
                columnlist.Add(col);

                col = new Column("TimeLCT", StringUtil.GetLocalizationString("TimeLCT"), 
                                            ColumnType.Time, true, 120, ordinal++);
                columnlist.Add(col);

                col = new Column("State", StringUtil.GetLocalizationString("State"),
                                            ColumnType.AlarmState, true, 100, ordinal++);
                columnlist.Add(col);

                col = new Column("Type", StringUtil.GetLocalizationString("Type"), 
                                            ColumnType.String, true, 100, ordinal++);
                columnlist.Add(col);

                col = new Column("Class", StringUtil.GetLocalizationString("Class"), 
                                            ColumnType.String, true, 100, ordinal++);
                columnlist.Add(col);

                col = new Column("Priority", StringUtil.GetLocalizationString("Priority"), 
                                             ColumnType.Range, true, 100, ordinal++);
                columnlist.Add(col);

                col = new Column("Name", StringUtil.GetLocalizationString("Name"), 
                                            ColumnType.String, true, 100, ordinal++);
                columnlist.Add(col);

                col = new Column("Group", StringUtil.GetLocalizationString("Group"),
                                            ColumnType.String, true, 100, ordinal++);
                columnlist.Add(col);

                col = new Column("Node", StringUtil.GetLocalizationString("Node"), 
                                            ColumnType.String, true, 100, ordinal++);
                columnlist.Add(col);

                col = new Column("Provider", StringUtil.GetLocalizationString("Provider"),
                                            ColumnType.String, true, 100, ordinal++);
                columnlist.Add(col);

                col = new Column("Value", StringUtil.GetLocalizationString("Value"),
                                            ColumnType.String, false, 100, ordinal++);
                columnlist.Add(col);

                col = new Column("Limit", StringUtil.GetLocalizationString("Limit"),
                                            ColumnType.String, true, 100, ordinal++);
                columnlist.Add(col);

                col = new Column("Operator", StringUtil.GetLocalizationString("Operator"), 
                                            ColumnType.String, false, 100, ordinal++);
                columnlist.Add(col);

                col = new Column("OperatorFullName", StringUtil.GetLocalizationString("OperatorFullName"),
                                            ColumnType.String, false, 100, ordinal++);
                columnlist.Add(col);


                col = new Column("OperatorNode", StringUtil.GetLocalizationString("OperatorNode"),
                                            ColumnType.String, false, 100, ordinal++);
                columnlist.Add(col);


                col = new Column("OperatorDomain", StringUtil.GetLocalizationString("OperatorDomain"),
                                            ColumnType.String, false, 100, ordinal++);
                columnlist.Add(col);

                col = new Column("TagComment", StringUtil.GetLocalizationString("TagComment"),
                                            ColumnType.String, false, 100, ordinal++);
                columnlist.Add(col);

                col = new Column("AlarmComment", StringUtil.GetLocalizationString("AlarmComment"),
                                            ColumnType.String, true, 100, ordinal++);
                columnlist.Add(col);

                col = new Column("User1", StringUtil.GetLocalizationString("User1"),
                                            ColumnType.Numeric, false, 100, ordinal++);
                columnlist.Add(col);

                col = new Column("User2", StringUtil.GetLocalizationString("User2"),
                                            ColumnType.Numeric, false, 100, ordinal++);
                columnlist.Add(col);

                col = new Column("User3", StringUtil.GetLocalizationString("User3"),
                                            ColumnType.String, false, 100, ordinal++);
                columnlist.Add(col);

                col = new Column("UnAckDuration", StringUtil.GetLocalizationString("UnAckDuration"),
                                            ColumnType.Duration, true, 100, ordinal++);
                columnlist.Add(col);

                col = new Column("AlarmDuration", StringUtil.GetLocalizationString("AlarmDuration"),
                                            ColumnType.Duration, true, 100, ordinal++);
                columnlist.Add(col);

                col = new Column("UTCTime", StringUtil.GetLocalizationString("UTCTime"),
                                            ColumnType.Time, true, 100, ordinal++);
                columnlist.Add(col);

                col = new Column("CurrentValue", StringUtil.GetLocalizationString("CurrentValue"),
                                            ColumnType.String, true, 100, ordinal++);
                columnlist.Add(col);

                col = new Column("Quality", StringUtil.GetLocalizationString("Quality"),
                                            ColumnType.String, true, 100, ordinal++);
                columnlist.Add(col);

                //Hidden Columns...
                col = new Column("AlarmID", "AlarmID",
                                            ColumnType.String, false, 10, ordinal++);
                columnlist.Add(col);
            }
            catch (Exception ex)
            {
                // On an exception the message is logged and the list built so far is returned.
                // Columns added before the throw stay in it, so a caller can receive fewer than 28
                // entries, possibly none.
                MessageUtil.LogTraceMessage("Get Default Column error, the reason is:" + ex.Message);
            }
            return columnlist;
        }
        #endregion

        #endregion

        #region Attributes

        /// <summary>
        /// Gets or sets the alarm query string.
        /// </summary>
        [Browsable(false)]
        [NeedSerialize("AlarmControlGrid.AlarmQuery")]
        public string AlarmQuery
        {
            /// <summary>
            /// Gets the alarm query string.
            /// </summary>
            get
            {
                // At design time the stored query is returned exactly as entered, without
                // resolving references.
                if (DesignTimeMode)
                {
                    return m_AlarmQuery;
                }

                // At runtime a query that IsRelativeReference recognizes is returned with its
                // references replaced by ReplaceReferenceQuery. The field itself keeps the
                // unresolved text.
                if (IsRelativeReference(m_AlarmQuery))
                {
                    return ReplaceReferenceQuery(m_AlarmQuery);
                }

                return m_AlarmQuery;
            }

            /// <summary>
            /// Sets the alarm query string.
            /// </summary>
            set
            {
                // The raw value is stored before any check. A query set in a historical mode, or
                // one that fails validation, is still kept and returned by the getter.
                m_AlarmQuery = value;
                // Only current and recent modes turn the query into filter criteria; in historical
                // modes the setter stops after storing the text.
                if (IsDistributeAlarm())
                {
                    // The converter is built from the grid's current column list, so validation
                    // and conversion depend on which columns ColumnsManager holds at this moment.
                    QueryFilterConverter converter = new QueryFilterConverter(this.ColumnsManager.GetColumnList());
                    // An invalid query leaves the default filter and the grid untouched. No error
                    // is shown or logged here.
                    if (converter.ValidateQueries(m_AlarmQuery))
                    {
                        // Writes IsFreeze=false into the shared UI context before the default
                        // filter's criteria change.
                        this.m_UIContext.AddParameter(ContextKey.IsFreeze.ToString(), false);
                        if (!DesignTimeMode)
                        {
                            string strFilePath = "";
                            int alarmgroupcount = 0;
                            // IsAlrmgrpFileExist fills strFilePath through the ref argument; the
                            // path is read only when the call returns true.
                            bool alarmGroupFileExists = Util.Util.IsAlrmgrpFileExist(ref strFilePath);

                            if (alarmGroupFileExists)
                            {
                                // GetInTouchAlmGroupCount reads the group count from that file.
                                // Only a positive count selects the group-file conversion through
                                // FilterConvert.
                                alarmgroupcount = GetInTouchAlmGroupCount(strFilePath);
                                if (alarmgroupcount > 0)
                                {
                                    string filterValue = FilterConvert(m_AlarmQuery, strFilePath);
                                    QueryFilters.DefaultFilter.FilterCriteria = filterValue;
                                }
                            }

                            // Falls back to the plain converter when there is no group file or it
                            // has zero groups. At runtime the default filter therefore receives
                            // criteria from exactly one of the two paths.
                            if (!alarmGroupFileExists || alarmgroupcount == 0)
                            {
                                QueryFilters.DefaultFilter.FilterCriteria = converter.ConvertQuery(m_AlarmQuery).GetScriptForSave();
                            }                            
                        }
                        else
                        {
                            // At design time the alarm group file is not consulted; the query is
                            // converted directly and saved as script text.
                            FilterRootNode fileterRootNode = converter.ConvertQuery(m_AlarmQuery);
                            QueryFilters.DefaultFilter.FilterCriteria = fileterRootNode.GetScriptForSave();
                        }

                        // Passes the same text through AlarmQuery_Internal, which stores it again
                        // and, at runtime outside loading, unhides alarms and refreshes the
                        // control.
                        this.AlarmQuery_Internal = m_AlarmQuery;
                    }
                }
            }
        }

        /// <summary>
        /// Refresh alarmquery at runtime which is used internal.
        /// </summary>
        internal string AlarmQuery_Internal
        {
            /// <summary>
            /// Gets the alarm query string.
            /// </summary>
            get
            {
                // Returns the raw stored text, unlike the public getter, which resolves relative
                // references at runtime.
                return m_AlarmQuery;
            }

            /// <summary>
            /// Sets the alarm query string.
            /// </summary>
            set
            {
                m_AlarmQuery = value;
                // The refresh runs only in current or recent mode, at runtime, and while isLoading
                // is false. The ClientMode setter sets isLoading during its rebind, so a query set
                // during that rebind is only stored.
                if (IsDistributeAlarm() && !DesignTimeMode && !isLoading)
                {
                    // BeginUpdate is paired with EndUpdate in the finally block, so the grid
                    // leaves update mode even when a refresh step throws.
                    this.grdFENTEVEX.BeginUpdate();
                    try
                    {
                        // Both branches unhide all alarms unless RetainHidden is set, then refresh
                        // the control. The reference branch also starts subscribing after the
                        // refresh.
                        if (IsRelativeReference(m_AlarmQuery))
                        {
                            MessageUtil.LogTraceMessage("AlarmQuery_Internal: has reference Start to subscrbe the value:" + m_AlarmQuery);

                            if (!RuntimeBehaviorProperty.RetainHidden)
                            {
                                // UnHideAll runs before RefreshAlarmControl, so alarms hidden
                                // under the old query reappear in the refreshed grid unless
                                // RetainHidden is set.
                                HideRuleManager.UnHideAll();
                            }
                            this.m_RuntimeBehaviorManager.RefreshAlarmControl();
                            StartSubscribeReference();
                        }
                        else
                        {
                            MessageUtil.LogTraceMessage("AlarmQuery_Internal:" + value);
                            if (!RuntimeBehaviorProperty.RetainHidden)
                            {
                                HideRuleManager.UnHideAll();
                            }
                            this.m_RuntimeBehaviorManager.RefreshAlarmControl();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are logged with their stack trace and swallowed. Neither this
                        // setter nor the public AlarmQuery setter that calls it rethrows.
                        MessageUtil.LogTraceMessage("Find error when requerying after updating query filter, Message:" + ex.Message
                            + ". Trace:" + ex.StackTrace);
                    }
                    finally
                    {
                        this.grdFENTEVEX.EndUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the client mode.
        /// </summary>
        [Browsable(false)]
        [NeedSerialize("AlarmControlGrid.ClientMode")]
        public int ClientMode
        {
            get
            {
                // Maps the stored enum back to its integer. Any value other than the four listed
                // here reads as CurrentAlarms.
                if (m_ClientMode == AlarmControlType.RecentAlarmsAndEvents)
                {
                    return (int)AlarmControlType.RecentAlarmsAndEvents;
                }
                else if (m_ClientMode == AlarmControlType.HistoricalAlarms)
                {
                    return (int)AlarmControlType.HistoricalAlarms;
                }
                else if (m_ClientMode == AlarmControlType.HistoricalEvents)
                {
                    return (int)AlarmControlType.HistoricalEvents;
                }
                else if (m_ClientMode == AlarmControlType.HistoricalAlarmsAndEvents)
                {
                    return (int)AlarmControlType.HistoricalAlarmsAndEvents;
                }

                return (int)AlarmControlType.CurrentAlarms;
            }

            set
            {
                // Starts from CurrentAlarms and maps the integer to the enum. An unknown integer
                // shows the Error_ClientMode message and returns with the mode unchanged and
                // nothing refreshed.
                AlarmControlType clientMode = AlarmControlType.CurrentAlarms;
                switch (value)
                {
                    case (int)AlarmControlType.RecentAlarmsAndEvents:
                        clientMode = AlarmControlType.RecentAlarmsAndEvents;
                        break;

                    case (int)AlarmControlType.HistoricalAlarms:
                        clientMode = AlarmControlType.HistoricalAlarms;
                        break;

                    case (int)AlarmControlType.HistoricalEvents:
                        clientMode = AlarmControlType.HistoricalEvents;
                        break;

                    case (int)AlarmControlType.HistoricalAlarmsAndEvents:
                        clientMode = AlarmControlType.HistoricalAlarmsAndEvents;
                        break;

                    case (int)AlarmControlType.CurrentAlarms:
                        clientMode = AlarmControlType.CurrentAlarms;
                        break;
                    default:
                        RuntimeBehaviorManager.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_ClientMode"));
                        return;
                }

                // Setting the mode that is already active does nothing: the freeze flag is not
                // reset and nothing is rebound.
                if (m_ClientMode == clientMode)
                {
                    return;
                }

                this.m_UIContext.AddParameter(ContextKey.IsFreeze.ToString(), false);

                if (!this.DesignTimeMode)
                {
                    if (clientMode == AlarmControlType.CurrentAlarms || clientMode == AlarmControlType.RecentAlarmsAndEvents)
                    {
                        // Only a runtime switch from a historical mode into current or recent mode
                        // is checked. Switches among historical modes, or from current or recent
                        // into a historical mode, skip this check.
                        if (m_ClientMode == AlarmControlType.HistoricalAlarms || m_ClientMode == AlarmControlType.HistoricalEvents || m_ClientMode == AlarmControlType.HistoricalAlarmsAndEvents)
                        {
                            QueryFilterConverter converter = new QueryFilterConverter(this.ColumnsManager.GetColumnList());
                            // Blank criteria skip validation. Non-blank criteria that
                            // ValidateFilter rejects block the switch. For example, going from
                            // HistoricalAlarms to CurrentAlarms with such criteria disconnects,
                            // shows an error naming CurrentAlarms and leaves m_ClientMode at
                            // HistoricalAlarms.
                            if (QueryFilters.DefaultFilter.FilterCriteria.Trim() != "" && converter.ValidateFilter(QueryFilters.DefaultFilter) == false)
                            {
                                // Disconnect runs before the error is shown and before the return,
                                // so the control ends up disconnected while the mode stays as it
                                // was.
                                Disconnect();
                                string strMode = "";
                                // This branch is reached only when the target is current or recent
                                // mode, so only the first two comparisons can match here.
                                if (clientMode == AlarmControlType.CurrentAlarms)                                
                                    strMode = StringUtil.GetLocalizationString("ClientMode_CurrentAlarms");          
                                else if (clientMode == AlarmControlType.RecentAlarmsAndEvents)                                
                                    strMode = StringUtil.GetLocalizationString("ClientMode_RecentAlarmsAndEvents");             
                                else if (clientMode == AlarmControlType.HistoricalAlarms)                                
                                    strMode = StringUtil.GetLocalizationString("ClientMode_HistoricalAlarms");            
                                else if (clientMode == AlarmControlType.HistoricalEvents)
                                    strMode = StringUtil.GetLocalizationString("ClientMode_HistoricalEvents");                    
                                else if (clientMode == AlarmControlType.HistoricalAlarmsAndEvents)                
                                    strMode = StringUtil.GetLocalizationString("ClientMode_HistoricalAlarmsAndEvents");                 

                                RuntimeBehaviorManager.DisplayErrorMessage(StringUtil.GetErrorMessage("Error_UnableToSwitchAlarmMode", strMode));
                                return;
                            }
                        }
                    }
                }

                // The new mode is committed before the rebind, so anything that reads ClientMode
                // or IsDistributeAlarm from here on sees it.
                m_ClientMode = clientMode;

                if (!this.DesignTimeMode)
                {
                    // While isLoading is true, AlarmQuery_Internal skips its refresh and a nested
                    // ClientMode set skips this rebind block.
                    if (!isLoading)
                    {
                        // The data rebind runs only when StartDataBind returns true;
                        // RefreshAlarmControl below runs either way.
                        if (ColumnsManager.StartDataBind())
                        {
                            isLoading = true;
                            // m_runtimetable is replaced with the visible-alarm table converted by
                            // ColumnsManager before ReBindData runs.
                            m_runtimetable = ColumnsManager.ConvertVisibleAlarmTable();

                            this.grdFENTEVEX.BeginUpdate();
                            try
                            {
                                ReBindData();
                                // DataSource is assigned after ReBindData, and the sort is
                                // reapplied afterward, all inside one BeginUpdate/EndUpdate pair.
                                this.grdFENTEVEX.DataSource = this.bindingSource1;
                                SortingManager.SortColumns();
                            }
                            catch (Exception ex)
                            {
                                // Rebind and sort errors are logged and swallowed; execution
                                // continues to EndUpdate and AfterDataBind.
                                MessageUtil.LogTraceMessage("Error rebinding data and sorting columns, Message:" + ex.Message
                                    + ". Trace:" + ex.StackTrace);
                            }
                            finally
                            {
                                this.grdFENTEVEX.EndUpdate();
                            }

                            // AfterDataBind runs after EndUpdate and outside the try block, so it
                            // also runs when the rebind inside threw.
                            ColumnsManager.AfterDataBind();
                        }

                        this.m_RuntimeBehaviorManager.RefreshAlarmControl();
                        isLoading = false;
                    }
                }
                else
                {
                    // At design time columns are rebound only when not loading, but the status bar
                    // data is always updated.
                    if (!isLoading)
                        ColumnsManager.BindColumns();
                    AlarmStatusManager.SetStatusBarData();
                }
            }
        }

        /// <summary>
        /// Gets the connect status.
        /// </summary>
        [Browsable(false)]
        public string ConnectStatus
        {
            get
            {
                // Reads the status from the shared UI context. A missing entry reports the
                // NotConnected name. Otherwise its string form is cached in m_ConnectStatus and
                // returned.
                object connectStatus = m_UIContext.GetParameter(ContextKey.ConnectStatus.ToString());
                if (connectStatus == null)
                {
                    return Common.Constants.ConnectStatus.NotConnected.ToString();
                }
                else
                {
                    this.m_ConnectStatus = connectStatus.ToString();
                    if (this.m_ConnectStatus == null)
                    {
                        return "";
                    }

                    return this.m_ConnectStatus;
                }
            }
        }

        /// <summary>
        /// Gets or sets the domain.
        /// </summary>
        [Browsable(false)]
        [NeedSerialize("AlarmControlGrid.Domain")]
        public string Domain
        {
            /// <summary>
            /// Gets the domain.
            /// </summary>
            get
            {
                // A null domain reads as an empty string; the setter stores any value, null
                // included, unchanged.
                if (this.m_Domain == null)
                {
                    return "";
                }

                return this.m_Domain;
            }

            /// <summary>
            /// Sets the domain.
            /// </summary>
            set
            {
                this.m_Domain = value;
            }
        }

        /// <summary>
        /// Get or set current favorite name
        /// </summary>
        [Browsable(false)]
        public string Favorite
        {
            get
            {
                // A null, empty or whitespace-only FavoritesName reads as "Default".
                if ((FavoritesName == null) || (FavoritesName.Trim() == ""))
                {
                    return "Default";
                }
                return FavoritesName;
            }
            set
            {
                // Only a name matching an existing filter is accepted; an unknown name is silently
                // ignored. Unlike the FavoritesName setter, this one refreshes even when the name
                // is unchanged, and it clears IsFreeze first.
                FilterInfo filter = QueryFilters.GetFilterByName(value);
                if (filter != null)
                {
                    this.m_UIContext.AddParameter(ContextKey.IsFreeze.ToString(), false);
                    // The name is stored trimmed, so " Night " is kept as "Night".
                    this.m_FavoritesName = value.Trim();
                    this.RuntimeBehaviorManager.RefreshAlarmControl();
                }
            }
        }

        /// <summary>
        /// Gets or sets the favorites name.
        /// </summary>
        internal string FavoritesName
        {
            get
            {
                // A null backing field reads as "Default", so FavoritesName is "Default" before
                // any name has been set.
                if (m_FavoritesName == null)
                {
                    return "Default";
                }
                return m_FavoritesName;
            }

            set
            {
                // The comparison ignores case and surrounding spaces, so setting "default " while
                // the current name is "Default" does nothing. A different name must also match a
                // filter before it is stored and gridMgr requeries.
                if (FavoritesName.Trim().ToLower() != value.Trim().ToLower() && QueryFilters.GetFilterByName(value) != null)
                {
                    m_FavoritesName = value.Trim();
                    gridMgr.Requery();
                }
            }
        }

        /// <summary>
        /// Gets or sets the font.
        /// </summary>
        [Browsable(false)]
        [NeedSerialize("AlarmControlGrid.Font")]
        public string Font
        {
            /// <summary>
            /// Gets the font.
            /// </summary>
            get
            {
                // A null font reads as "Arial"; the setter stores any string without checking it.
                if (this.m_Font == null)
                {
                    return "Arial";
                }

                return this.m_Font;
            }

            /// <summary>
            /// Sets the font.
            /// </summary>
            set
            {
                this.m_Font = value;
            }
        }

        /// <summary>
        /// Gets the hidden alarms.
        /// </summary>
        [Browsable(false)]
        [NeedSerialize("AlarmControlGrid.HiddenAlarms")]
        public int HiddenAlarms
        {
            get
            {
                // While the status manager reports frozen, the count is 0 whatever list the
                // context holds.
                if (m_AlarmStatusManager.IsFrozen())
                {
                    return 0;
                }

                // Otherwise this is the size of the HiddenAlarm list in the UI context. It is 0
                // when the entry is missing or is not a List<Alarm>.
                List<Alarm> hiddenAlarms = 
                    m_UIContext.GetParameter(ContextKey.HiddenAlarm.ToString()) as List<Alarm>;
                if (hiddenAlarms == null)
                {
                    return 0;
                }

                return hiddenAlarms.Count;
            }
        }

        /// <summary>
        /// Gets or sets the max database records.
        /// </summary>
        [Browsable(false)]
        [NeedSerialize("AlarmControlGrid.MaxDatabaseRecords")]
        public int MaxDatabaseRecords
        {
            get { return m_MaxDatabaseRecords; }
            set { this.m_MaxDatabaseRecords = value; }
        }

        /// <summary>
        /// Gets or sets the new alarm event mode.
        /// </summary>
        [Browsable(false)]
        [NeedSerialize("AlarmControlGrid.NewAlarmEventMode")]
        public int NewAlarmEventMode
        {
            get { return m_NewAlarmEventMode; }
            set
            {
                this.m_NewAlarmEventMode = value;
                // Changing the mode also clears isNewAlarmTriggered, even when the same value is
                // set again.
                this.isNewAlarmTriggered = false;
            }
        }

        /// <summary>
        /// Gets or sets the query filter info.
        /// </summary>
        [Browsable(false)]
        [NeedSerialize("AlarmControlGrid.QueryFilters")]
        public FilterProperty QueryFilters
        {
            get
            {
                // The filter set is created by InitQueryFilter on first read, so this getter
                // returns a value after that call runs.
                if (this.m_QueryFilters == null)
                {
                    this.InitQueryFilter();
                }

                return this.m_QueryFilters;
            }

            set
            {
                if (this.m_QueryFilters == null)
                {
                    this.InitQueryFilter();
                }

                this.m_QueryFilters = value;
            }
        }

        /// <summary>
        /// Gets the total row count.
        /// </summary>
        [Browsable(false)]
        public int TotalRowCount
        {
            get
            {
                // Current and recent modes count grid rows. Historical modes count the
                // VisibleAlarm list in the UI context, which gives 0 when the entry is missing.
                if (this.IsDistributeAlarm())
                {
                    return GetGridFENTEVEX().Rows.Count;
                }
                else
                {
                    List<Alarm> alarmList =
                                                (List<Alarm>)this.UIContext.GetParameter(ContextKey.VisibleAlarm.ToString());
                    if (alarmList == null)
                    {
                        return 0;
                    }
                    else
                    {
                        return alarmList.Count;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the selected count.
        /// </summary>
        [Browsable(false)]
        public int SelectedCount
        {
            get { return this.grdFENTEVEX.Selected.Rows.Count; }
        }

        /// <summary>
        /// Gets or sets the from priority.
        /// </summary>
        [Browsable(false)]
        public int FromPriority
        {
            set
            {
                // ValidatePriority decides what is accepted; the log text gives the range as 1 to
                // 999. A rejected value is logged and leaves both bounds unchanged.
                if (ValidationAction.ValidatePriority(value))
                {
                    m_nFromPriority = value;

                    // Keeps From no greater than To by raising To: with To at 5, setting From to
                    // 10 leaves both at 10.
                    if (m_nToPriority < m_nFromPriority)
                    {
                        m_nToPriority = m_nFromPriority;
                    }
                }
                else
                {
                    Log.GetLog().Error("'FromPriority' must be in the range of 1 to 999.");
                }
            }

            get { return m_nFromPriority; }
        }

        /// <summary>
        /// Gets or sets the to priority.
        /// </summary>
        [Browsable(false)]
        public int ToPriority
        {
            set
            {
                if (ValidationAction.ValidatePriority(value))
                {
                    m_nToPriority = value;

                    // The same rule from the other side lowers From: with From at 10, setting To
                    // to 3 leaves both at 3.
                    if (m_nFromPriority > m_nToPriority)
                    {
                        m_nFromPriority = m_nToPriority;
                    }
                }
                else
                {
                    Log.GetLog().Error("'ToPriority' must be in the range of 1 to 999.");
                }
            }

            get { return m_nToPriority; }
        }

        /// <summary>
        /// Gets the time.
        /// </summary>
        [Browsable(false)]
        public TimeFormat Time
        {
            get
            {
                // TimeFormat is created once, on first read, and bound to gridMgr; later reads
                // return the same instance.
                if (m_TimeFormat == null)
                {
                    m_TimeFormat = new TimeFormat(this.gridMgr);
                }

                return m_TimeFormat;
            }
        }

        /// <summary>
        /// Gets the row count.
        /// </summary>
        [Browsable(false)]
        public int RowCount
        {
            // Unlike TotalRowCount, this always counts grid rows, whatever the mode.
            get { return GetGridFENTEVEX().Rows.Count; }
        }

        /// <summary>
        /// Gets the unack alarms.
        /// </summary>
        [Browsable(false)]
        public int UnackAlarms
        {
            get
            {
                // Reads the VisibleAlarm list from the UI context; a missing entry or a value that
                // is not a List<Alarm> gives 0.
                List<Alarm> unackAlarms = this.m_UIContext.GetParameter(ContextKey.VisibleAlarm.ToString()) as List<Alarm>;

                if (unackAlarms == null)
                {
                    return 0;
                }

                HideRuleManager hideMgr = new HideRuleManager(this);
                List<Alarm> hiddenAlarms = null;

                // When frozen the list is used unfiltered; otherwise FilterHiddenAlarms filters
                // it. A null result gives 0.
                if (m_AlarmStatusManager.IsFrozen())
                {
                    hiddenAlarms = unackAlarms;
                }
                else
                {
                    hiddenAlarms = hideMgr.FilterHiddenAlarms(unackAlarms);
                }

                if (hiddenAlarms == null)
                {
                    return 0;
                }

                // The number returned comes from the grid rows' StateBak column. The alarm lists
                // above only decide whether 0 is returned early.
                int iUnackCount = 0;
                foreach (UltraGridRow row in grdFENTEVEX.Rows)
                {
                    DataRowView dataRow = (DataRowView)row.ListObject;

                    string val = dataRow[GridColumnNameBak.StateBak.ToString()].ToString();

                    // UNACK_ALM and UNACK must match exactly, while UNACK_RTN is compared ignoring
                    // case. Any other state text is not counted.
                    if (string.CompareOrdinal(val, "UNACK_ALM") == 0
                            || string.CompareOrdinal(val, "UNACK") == 0
                            || string.Compare(val, "UNACK_RTN", true) == 0)
                    {
                        iUnackCount++;
                    }
                }

                return iUnackCount;
            }
        }

        /// <summary>
        /// Gets or sets the update to current time.
        /// </summary>
        [Browsable(false)]
        [NeedSerialize("AlarmControlGrid.UpdateToCurrentTime")]
        public bool UpdateToCurrentTime
        {
            get { return m_UpdateToCurrentTime; }
            set { this.m_UpdateToCurrentTime = value; }
        }

        /// <summary>
        /// Gets or sets the time zone.
        /// </summary>
        [Browsable(false)]
        public TimeZone1 TimeZone
        {
            get { return m_TimeZone; }
            set { this.m_TimeZone = value; }
        }

        /// <summary>
        /// Gets or sets the ack signature.
        /// </summary>
        [Browsable(false)]
        [NeedSerialize("AlarmControlGrid.AckSignature")]
        public AckSignature AckSignature
        {
            /// <summary>
            /// Gets the ack signature.
            /// </summary>
            get
            {
                // AckSignature is created on first read with the DesignTimeMode value current at
                // that moment. Setting null makes the next read create a fresh one.
                if (this.m_AckSignature == null)
                {
                    this.m_AckSignature = new AckSignature(this.DesignTimeMode);
                }

                return this.m_AckSignature;
            }

            /// <summary>
            /// Sets the ack signature.
            /// </summary>
            set
            {
                this.m_AckSignature = value;
            }
        }

        /// <summary>
        /// This property and the three after it are plain accessors for signature-login state, with
        /// no validation or side effects.
        /// </summary>
        public bool IsSignatureComment
        {
            get
            {
                return m_IsSignatureComment;
            }

            set
            {
                m_IsSignatureComment = value;
            }
        }

        public string SigLoginOperatorName
        {
            get { return m_SigLoginOperatorName; }
            set { m_SigLoginOperatorName = value; }
        }

        public string SigLoginOpeatorDomain
        {
            get { return m_SigLoginOpeatorDomain; }
            set { m_SigLoginOpeatorDomain = value; }
        }

        public bool IsSmartCardLogin
        {
            get { return m_IsSmartCardLogin; }
            set { m_IsSmartCardLogin = value; }
        }
        /// <summary>
        /// Gets or sets the ack comment.
        /// </summary>
        [Browsable(false)]
        [NeedSerialize("AlarmControlGrid.AckComment")]
        public AckComment AckComment
        {

            get
            {
                // AckComment is created on first read. Assigning null through the setter makes the
                // next read create a new empty instance.
                if (this.m_AckComment == null)
                {
                    this.m_AckComment = new AckComment();
                }
                return this.m_AckComment;
            }

            set
            {
                this.m_AckComment = value;
            }
        }

        /// <summary>
        /// Gets or sets the database.
        /// </summary>
        [Browsable(false)]
        public Database Database
        {
            get
            {
                // Database is created on first read with a reference to this control. A null
                // assigned through the setter is replaced by a new instance on the next read.
                if (this.m_Database == null)
                {
                    this.m_Database = new Database(this);
                }
                return this.m_Database;
            }
        
            set
            {
                this.m_Database = value;
            }

        }

        #endregion
    }
}
