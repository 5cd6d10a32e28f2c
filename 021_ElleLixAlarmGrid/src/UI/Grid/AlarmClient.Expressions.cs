/*
 * Bridges the alarm control's live settings and its undo/redo entities, and keeps tag expressions
 * subscribed so that grid rows and the query follow runtime values. Each entity property getter
 * copies the current control state into a cached entity. Each setter first hands a clone of that
 * snapshot to the undo service and then pushes the new values back into the control. Expression
 * changes come back through OnExpressionDataChange, indexed by the position each entry was given
 * in m_ExpressionDataList when it was subscribed. BindExpression reads those values into visible
 * rows and builds subscriptions for rows it cannot match, and the filter helpers rewrite the
 * default filter from alarm group definitions.
 */
namespace ElleLix.AlarmGrid.UI.Grid
{
    #region usings
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.XPath;
    using ElleLix.AlarmGrid.Common;
    using ElleLix.AlarmGrid.Common.Util;
    using ElleLix.AlarmGrid.Entity.Configuration;
    using ElleLix.AlarmGrid.Entity.Filter;
    using ElleLix.AlarmGrid.UI.Grid.GridManager;
    using ElleLix.AlarmGrid.UI.Grid.Properties;
    using ElleLix.AlarmGrid.UI.Shared.Util;
    using ElleLix.AlarmGrid.UI.UnredoEntity;
    using ElleLix.Visualization.GraphicLibraryPublic;
    using Infragistics.Win;
    using InfragisticsWrapper = Infragistics.Win.UltraWinGrid;
    using Infragistics.Win.UltraWinGrid;
    using System.Diagnostics;
    using ElleLix.AlarmGrid.Common.Constants;
    #endregion

    /// <summary>
    /// Alarm Client Control
    /// </summary>
    public partial class AlarmClient : UserControl, IWellKnownClientControl,
    IRuntimeEvents, IExpressionDataChangeCallback, IUndoRedo
    {
        #region Property

        ///<summary>
        ///RuntimeBehavior Property
        ///</summary>
        internal ElleLix.AlarmGrid.Entity.Configuration.RuntimeBehaviorProperty RuntimeBehaviorProperty
        {
            // The cached entity is created once and then overwritten from the control's live
            // properties on every read, so callers always get the same instance holding the
            // current values, never an independent copy.
            get
            {
                if (m_RuntimeBehaviorProperty == null)
                {
                    m_RuntimeBehaviorProperty = new ElleLix.AlarmGrid.Entity.Configuration.RuntimeBehaviorProperty();
                }
                m_RuntimeBehaviorProperty.AllowColumnResize =this.AllowColumnResize ;
                m_RuntimeBehaviorProperty.AutoResumeDuration = this.AutoResumeDuration;
                m_RuntimeBehaviorProperty.AutoScroll = this.AutoScroll;
                m_RuntimeBehaviorProperty.CustomMessage.CustomMessage = this.NoRecordsMessage.Message;
                m_RuntimeBehaviorProperty.HideErrors = this.HideErrors;
                m_RuntimeBehaviorProperty.QueryStartup = this.QueryStartup;
                m_RuntimeBehaviorProperty.RetainHidden = this.RetainHidden;
                m_RuntimeBehaviorProperty.RowSelection = this.RowSelection;
                m_RuntimeBehaviorProperty.ShowContextMenu = this.ShowContextMenu;
                m_RuntimeBehaviorProperty.ShowGrid = this.ShowGrid;
                m_RuntimeBehaviorProperty.ShowHeading = this.ShowHeading;
                m_RuntimeBehaviorProperty.ShowMessage = this.NoRecordsMessage.Enabled;
                m_RuntimeBehaviorProperty.ShowStatusBar = this.ShowStatusBar;
                m_RuntimeBehaviorProperty.ContextMenu = this.ContextMenu;
                m_RuntimeBehaviorProperty.RequiresACKSignature = AckSignature.Required;
                m_RuntimeBehaviorProperty.FromPriority = AckSignature.MinPriority;
                m_RuntimeBehaviorProperty.ToPriority = AckSignature.MaxPriority;
                // An inverted acknowledgement range is reported as 1 to 999. For example, Min 500
                // and Max 100 come back as 1 to 999. Only the entity is corrected here;
                // AckSignature keeps its inverted values.
                if (m_RuntimeBehaviorProperty.FromPriority > m_RuntimeBehaviorProperty.ToPriority)
                {
                    m_RuntimeBehaviorProperty.FromPriority = 1;
                    m_RuntimeBehaviorProperty.ToPriority = 999;
                }

                return m_RuntimeBehaviorProperty;
            }
            set
            {
                // The undo entry is recorded before any field changes. Reading
                // RuntimeBehaviorProperty here runs the getter, which refreshes the cache from the
                // control, so the clone holds the state from before this assignment.
                if (this.m_UndoService != null)
                {
                    this.m_UndoService.AddUndoRedo("RuntimeBehavior", RuntimeBehaviorProperty.Clone(),
                    FENTEVEX_Description.RuntimeBehavior_Undo_Descrition, this);
                }
                this.AllowColumnResize = value.AllowColumnResize ;
                this.AutoResumeDuration = value.AutoResumeDuration;
                this.AutoScroll = value.AutoScroll;
                this.NoRecordsMessage.Message = value.CustomMessage.CustomMessage;
                this.HideErrors = value.HideErrors;
                this.QueryStartup = value.QueryStartup;
                this.RetainHidden = value.RetainHidden;
                this.RowSelection = value.RowSelection;
                this.ShowContextMenu = value.ShowContextMenu;
                this.ShowGrid = value.ShowGrid;
                this.ShowHeading = value.ShowHeading;
                this.NoRecordsMessage.Enabled = value.ShowMessage;
                this.ShowStatusBar = value.ShowStatusBar;
                this.ContextMenu = value.ContextMenu;
                AckSignature.Required = value.RequiresACKSignature;
                AckSignature.MinPriority = value.FromPriority;
                AckSignature.MaxPriority = value.ToPriority;
                // The same inverted-range rule is applied to AckSignature itself. MinPriority 500
                // with MaxPriority 100 becomes 1 to 999 after assignment.
                if (AckSignature.MinPriority > AckSignature.MaxPriority)
                {
                    AckSignature.MinPriority = 1;
                    AckSignature.MaxPriority = 999;
                }
                // The caller's object becomes the cache. Later getter reads therefore write live
                // values into that same object.
                this.m_RuntimeBehaviorProperty = value;
            }
        }

        /// <summary>
        /// AlarmModeEntity Property
        /// </summary>
        internal ElleLix.AlarmGrid.UI.UnredoEntity.AlarmModeEntity AlarmModeEntity
        {
            // Works like RuntimeBehaviorProperty. The entity is built once with a reference to
            // this control and then refreshed from the control on every read.
            get
            {
                if (m_alarmModeEntity == null)
                {
                    m_alarmModeEntity = new ElleLix.AlarmGrid.UI.UnredoEntity.AlarmModeEntity(this);
                }
                m_alarmModeEntity.ClientMode = this.ClientMode;
                m_alarmModeEntity.AckComment = AckComment;
                m_alarmModeEntity.AlarmQuery = this.AlarmQuery_Internal;
                m_alarmModeEntity.Database = this.Database;
                m_alarmModeEntity.Domain = this.Domain;
                m_alarmModeEntity.MaxDatabaseRecords = this.MaxDatabaseRecords;
                m_alarmModeEntity.TimeRangePicker = this.TimeSelector;
                
                m_alarmModeEntity.UpdateToCurrentTime = this.UpdateToCurrentTime;
                return m_alarmModeEntity;
            }
            set
            {
                if (this.m_UndoService != null)
                {
                    this.m_UndoService.AddUndoRedo("AlarmMode", AlarmModeEntity.Clone(),
                    FENTEVEX_Description.AlarmModeControl_Description, this);
                }
                // ClientMode is assigned before the mode test below, so the branch is chosen by
                // the incoming mode, not the old one.
                ClientMode = value.ClientMode;
                this.AckComment = value.AckComment;
                
                // Modes whose integer value is 0, 1 or 2 go through the AlarmQuery property, and
                // only when the text differs. Higher modes write the m_AlarmQuery field directly,
                // so the AlarmQuery property setter does not run for them.
                if ((int)ClientMode <= 2)
                {
                    if (this.AlarmQuery != value.AlarmQuery)
                    {
                        this.AlarmQuery = value.AlarmQuery;
                    }
                }
                else
                {
                    m_AlarmQuery = value.AlarmQuery;
                }

                this.Database = value.Database;
                this.Domain = value.Domain;
                this.MaxDatabaseRecords = value.MaxDatabaseRecords;
                this.TimeSelector = value.TimeRangePicker;
                this.UpdateToCurrentTime = value.UpdateToCurrentTime;
                // Requests a repaint so the control shows the restored mode settings.
                this.Invalidate();
            }
        }

        /// <summary>
        /// TimeFormatAndZoneEntity Property
        /// </summary>
        internal ElleLix.AlarmGrid.UI.UnredoEntity.TimeFormatAndZoneEntity TimeFormatAndZoneEntity
        {
            get
            {
                if (m_timeFormatAndZoneEntity == null)
                {
                    m_timeFormatAndZoneEntity = new ElleLix.AlarmGrid.UI.UnredoEntity.TimeFormatAndZoneEntity();
                }
                // Pulls the zone from TimeZone.m_TimeZone and the format from Time.Format,
                // together with the stored format type.
                m_timeFormatAndZoneEntity.TimeZone = this.TimeZone.m_TimeZone;
                m_timeFormatAndZoneEntity.TimeFormat = this.Time.Format;
                m_timeFormatAndZoneEntity.TimeFormatType = this.m_TimeFormatType;
        
                return m_timeFormatAndZoneEntity;
            }
            set
            {
                if (this.m_UndoService != null)
                {
                    this.m_UndoService.AddUndoRedo("TimeFormatAndZone", TimeFormatAndZoneEntity.Clone(),
                    FENTEVEX_Description.TimeFormatAndZoneControl_Description, this);
                }
           
        
                // The zone goes through SetTimeZone, while the format and its type are written to
                // fields. The format goes to m_TimeFormat_Format rather than through the Time
                // property that the getter reads.
                this.SetTimeZone(value.TimeZone);
                this.m_TimeFormatType = value.TimeFormatType;
                this.m_TimeFormat_Format = value.TimeFormat;
                
            }
        }

         /// <summary>
        /// ColumnsDetailEntity Property
        /// </summary>
        internal ElleLix.AlarmGrid.UI.UnredoEntity.ColumnsDetailEntity ColumnsDetailEntity
        {
            get
            {
                if (this.m_columnsDetailEntity == null)
                {
                    this.m_columnsDetailEntity = new ElleLix.AlarmGrid.UI.UnredoEntity.ColumnsDetailEntity();
                }
                // The column list is rebuilt from ColumnsManager on every read, so the entity
                // reflects the grid's current column layout.
                m_columnsDetailEntity.ColumnList = this.ColumnsManager.GetColumnList();
                m_columnsDetailEntity.SortColumn = this.SortColumn_Internal;
                m_columnsDetailEntity.SortOrder = this.SortOrder;
                return m_columnsDetailEntity;
            }
            set
            {
                if (this.m_UndoService != null)
                {
                    // The trace line reads the third column (index 2). The count check keeps that
                    // index from going out of range when the grid has two or fewer columns.
                    if (this.ColumnsDetailEntity.ColumnList.Count > 2)
                    MessageUtil.LogTraceMessage("Column Add UndoRedo, before:" + 
                        this.ColumnsDetailEntity.ColumnList[2].ColumnName + 
                        this.ColumnsDetailEntity.ColumnList[2].Width.ToString());
                    this.m_UndoService.AddUndoRedo("ColumnsDetail", ColumnsDetailEntity.Clone(),
                    FENTEVEX_Description.ColumnsDetail_Undo_Descrition, this);
                }

                // The incoming column list is applied to the manager's context first, and only
                // then the sort column and sort order.
                this.ColumnsManager.AddColumnListToContext(value.ColumnList);
                this.SortColumn_Internal = value.SortColumn;
                this.SortOrder = value.SortOrder;
                if (value.ColumnList.Count > 2)
                MessageUtil.LogTraceMessage("Column Add UndoRedo, after:" +
                    value.ColumnList[2].ColumnName +
                    value.ColumnList[2].Width.ToString());
                
            }
        }

        /// <summary>
        /// QueryFilters entity
        /// </summary>
        internal ElleLix.AlarmGrid.Entity.Configuration.FilterProperty QueryFiltersEntity
        {
            get
            {
                // Returns the live QueryFilters object itself, not a clone. Changes made through
                // it bypass the undo recording in the setter.
                return this.QueryFilters;
            }
            set
            {
                // A null assignment resets the filters to a fresh FilterProperty with the default
                // columns. It returns early, so no undo entry is recorded and no query conversion
                // happens.
                if (value == null)
                {
                    this.InitQueryFilter();
                    MessageUtil.LogTraceMessage(DateUtil.GetLocalCurrentTime().ToString() +
                        " Save null Favorite Filters");
                    return;
                }

                if (this.m_UndoService != null)
                {
                    MessageUtil.LogTraceMessage(DateUtil.GetLocalCurrentTime().ToString() +
                        " this.m_UndoService.AddUndoRedo(ConstValues.PROPERTY_NAME_QUERYFILTERS");
                    MessageUtil.LogTraceMessage(DateUtil.GetLocalCurrentTime().ToString() +
                        " Before Save Favorite Filters Count=" + this.m_QueryFilters.FavoriteFilters.Count.ToString());
                    // A failure while cloning or recording undo is only traced. The new filters
                    // are still applied afterwards. The snapshot comes from the m_QueryFilters
                    // field, not the property.
                    try
                    {
                        this.m_UndoService.AddUndoRedo("QueryFilters", this.m_QueryFilters.Clone(),
                        FENTEVEX_Description.QueryFilter_Undo_Descrition, this);
                    }
                    catch (Exception ex)
                    {
                        MessageUtil.LogTraceMessage(DateUtil.GetLocalCurrentTime().ToString() + " " + ex.Message);
                        MessageUtil.LogTraceMessage(DateUtil.GetLocalCurrentTime().ToString() + " " + ex.StackTrace);
                    }
                    MessageUtil.LogTraceMessage(DateUtil.GetLocalCurrentTime().ToString() +
                        " after this.m_UndoService.AddUndoRedo(ConstValues.PROPERTY_NAME_QUERYFILTERS");
                }

                // Default Filter
                bool isDefaultFilterChanged = false;
                // Only the default filter's criteria text is compared. A change limited to
                // favorite filters leaves the flag false and never triggers the query conversion
                // below.
                if (this.m_QueryFilters.DefaultFilter.FilterCriteria != value.DefaultFilter.FilterCriteria)
                {
                    isDefaultFilterChanged = true;
                }
                this.m_QueryFilters = value;

                // In distributed alarm mode, a changed default filter is turned into a query. The
                // query is applied only if its trimmed text is not blank and differs from the
                // current internal query. The untrimmed text is what gets stored.
                if (IsDistributeAlarm())
                {
                    if (isDefaultFilterChanged)
                    {
                        string convertQuery = this.GetConvertQuery();
                        if (convertQuery.Trim() != "" && convertQuery.Trim() != this.AlarmQuery_Internal)
                        {
                            this.AlarmQuery_Internal = convertQuery;
                        }
                    }
                }
                MessageUtil.LogTraceMessage(DateUtil.GetLocalCurrentTime().ToString() +
                    " After Save Favorite Filters Count=" + this.m_QueryFilters.FavoriteFilters.Count.ToString());
            }
        }

        /// <summary>
        /// Initialize query filter
        /// </summary>
        private void InitQueryFilter()
        {
            // Replaces the filters with a new FilterProperty and then gives it the default column
            // list. The QueryFiltersEntity setter relies on this to recover from a null value.
            this.m_QueryFilters = new FilterProperty(null);
            this.QueryFilters.SetColumns(this.BuildDefaultColumnList());
        }

        #endregion

        #region IExpressionDataChangeCallback Members

        /// <summary>
        /// This function will implement an overloaded function OnExpressionDataChange
        /// of the interface IExpressionDataChangeCallback
        /// </summary>
        /// <param name="userData">data based on which subscribe expression call back
        /// function was called</param>
        void IExpressionDataChangeCallback.OnExpressionDataChange(int userData)
        {
            // userData is the list index passed to Subscribe: count - 1 in BuildExpression and the
            // loop index in SubscribeOperator. A closing control or an index past the end returns
            // silently. A negative index throws on lookup and is logged in the catch below.
            bool isToRaiseRequeryUponCompletion = false;

            if (this.isClosing)
            {
                return;
            }

            if (userData > this.m_ExpressionDataList.Count - 1)
            {
                return;
            }
            IExpression _ipExpression = null;

            try
            {
                _ipExpression = this.m_ExpressionDataList[userData].Expression;
            }
            catch (Exception ex1)
            {
                MessageUtil.LogTraceMessage("OnExpressionDataChange: " +
                    "Get expression error, reason:" + ex1.Message);
                return;
            }
            try
            {
                if (_ipExpression != null)
                {
                    string expressionValue = "";
                    string expressionValue1 = "";
                    // Two forms of the value are kept. expressionValue keeps its original case for
                    // storing, and expressionValue1 is lowercased for comparisons. With no value
                    // both stay empty, which clears the operator parameter just as "none" does.
                    if (_ipExpression.Value != null)
                    {
                        expressionValue = 
                            this.IDataString( _ipExpression.Value);
                        expressionValue1 = 
                            this.IDataString(_ipExpression.Value).ToLower();
                    }
                    string expressionString = _ipExpression.ExpressionString.ToLower();
                    string provierName = this.m_ExpressionDataList[userData].ProviderName.ToLower();
                    // System provider expressions are matched in lowercase against three operator
                    // tags, and each one maps to a context parameter. A value of "none" in any
                    // case stores an empty string. The return means system expressions never lead
                    // to a requery.
                    if (provierName == "system")
                    {
                        // Update the operator info
                        if (expressionString == "intouch:$operator")
                        {
                            if (expressionValue1 == null || expressionValue1 == "none")
                            {
                                this.m_UIContext.AddParameter(
                                    ContextKey.LoginOperator.ToString(), "");
                            }
                            else
                            {
                                this.m_UIContext.AddParameter(
                                    ContextKey.LoginOperator.ToString(), expressionValue);
                            }
                        }
                        else if (expressionString == "intouch:$operatorname")
                        {
                            if (expressionValue1 == null || expressionValue1 == "none")
                            {
                                this.m_UIContext.AddParameter(
                                    ContextKey.LoginOperatorName.ToString(), "");
                            }
                            else
                            {
                                this.m_UIContext.AddParameter(
                                    ContextKey.LoginOperatorName.ToString(), expressionValue);
                            }
                        }
                        else if (expressionString == "intouch:$operatordomain")
                        {
                            if (expressionValue1 == null || expressionValue1 == "none")
                            {
                                this.m_UIContext.AddParameter(
                                    ContextKey.LoginOperatorDomain.ToString(), "");
                            }
                            else
                            {
                                this.m_UIContext.AddParameter(
                                    ContextKey.LoginOperatorDomain.ToString(), expressionValue);
                            }
                        }
                        return;
                    }

                    // If the reference tag, requery
                    if (provierName == "ref")
                    {
                        if (IsDistributeAlarm())
                        {
                            // The expression maybe not be found. 
                            if (ReferenceManager.IsStringContainRef(this.GetQuery()))
                            {
                                isToRaiseRequeryUponCompletion = true;
                            }
                        }
                        else
                        {
                            Filter tmpFilter = this.QueryFilters.GetFilterByName(this.FavoritesName);
                            if (tmpFilter == null)
                            {
                                tmpFilter = this.QueryFilters.DefaultFilter;
                            }

                            if (tmpFilter.IsRelativeReference())
                            {
                                isToRaiseRequeryUponCompletion = true;
                            }
                        }
                      
                    }
                    if (isToRaiseRequeryUponCompletion)
                    {
                        // A missing value or "no data" is normalized to "nodata". For example, "No
                        // Data" is lowered to "no data" and stored as "nodata". The value is saved
                        // on the list entry before either replacement branch runs.
                        if (string.IsNullOrEmpty(expressionValue1) || expressionValue1 == "no data")
                        {
                            expressionValue1 = "nodata";
                        }
                        string tempQuery = "";
                        this.m_ExpressionDataList[userData].Value = expressionValue1;
                        if (IsDistributeAlarm())
                        {
                            // The query is rebuilt from m_SubscribeAlarmQuery each time. It is
                            // applied only when no reference remains unresolved, so a partly
                            // substituted query is never set as the internal query.
                            tempQuery = this.ReplaceReferenceQuery(this.m_SubscribeAlarmQuery);
                            if (!ReferenceManager.IsStringContainRef(tempQuery))
                            {
                                this.AlarmQuery_Internal = tempQuery;
                            }
                        }
                        else
                        {
                            Filter tmpFilter = this.QueryFilters.GetFilterByName(this.FavoritesName);
                            if (tmpFilter == null)
                            {
                                tmpFilter = this.QueryFilters.DefaultFilter;
                            }

                            // In filter mode, the entry's new value is substituted into the filter
                            // script. StartRequery runs only when ReplaceSqlScriptExpression
                            // reports true.
                            if (tmpFilter.ReplaceSqlScriptExpression(this.m_ExpressionDataList[userData]))
                            {
                                this.StartRequery();
                            }
                        }
                        return;
                    }
                    
                }
            }
            catch (Exception ex1)
            {
                // Any failure while handling the change is traced and not rethrown to the
                // subscription caller.
                MessageUtil.LogTraceMessage("OnExpressionChange error:" + ex1.Message);
            }
        }

        /// <summary>
        /// Get current value and quality according to client mode and data node
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="provider"></param>
        /// <param name="node"></param>
        /// <param name="currentValue"></param>
        /// <param name="quality"></param>
        /// <returns>is current value and quality found </returns>
        private bool GetCurrentValueAndQuality(string tagName, string provider, string node, ref string currentValue, ref string quality)
        {
            // Does a linear scan of the subscribed expressions. For example, the entry
            // "InTouch:Tank1" loses its prefix and becomes "Tank1", and tagName "Tank1.HiHi" is
            // cut by GetTagName at ".Hi" to "Tank1". They match when node and provider also agree,
            // ignoring case. On a miss, the ref arguments are left unchanged.
            if (this.m_ExpressionDataList == null)
            {
                return false;
            }
            string expressionString;
            bool isFound = false;
            foreach (ExpressionData ed in this.m_ExpressionDataList)
            {
                try
                {
                    expressionString = ed.Expression.ExpressionString;
                    if (string.IsNullOrEmpty(expressionString))
                    {
                        continue;
                    }
                    // Strips one leading "intouch:" prefix, ignoring case, so InTouch entries
                    // compare against bare tag names.
                    if (expressionString.Length >= 8 && string.Compare(expressionString.Substring(0, 8), "intouch:", true) == 0)
                    {
                        expressionString = expressionString.Substring(8, expressionString.Length - 8);
                    }
                    // A null node on the list entry is normalized to an empty string in place. A
                    // null node argument is also treated as empty, so the two can compare equal.
                    if (string.IsNullOrEmpty(ed.Node))
                    {
                        ed.Node = "";
                    }
                    if (string.IsNullOrEmpty(node))
                    {
                        node = "";
                    }
                    if (string.Compare(expressionString, this.GetTagName(tagName), true) == 0 &&
                        string.Compare(ed.Node, node, true) == 0 &&
                        string.Compare(ed.ProviderName, provider, true) == 0)
                    {
                        isFound = true;
                        // An empty value or "No Data" clears both outputs and still returns true.
                        // The row counts as found, so BindExpression will not build a second
                        // expression for it.
                        if (ed.Expression == null || ed.Expression.Value == null)
                        {
                            currentValue = "";
                        }
                        else
                        {
                            currentValue = this.IDataString(ed.Expression.Value);
                        }
                        if (string.IsNullOrEmpty(currentValue) ||
                            string.Compare(currentValue, "No Data", true) == 0)
                        {
                            currentValue = "";
                            quality = "";
                            return true;
                        }
                        else
                        {
                            quality = ed.Expression.Quality.GraphicLibraryQuality.ToString();
                        }
                        // Stops at the first match. A later duplicate entry with the same tag,
                        // node and provider is never read.
                        break;
                    }
                    
                }
                catch (Exception ex1)
                {
                    MessageUtil.LogInfoMessage("Find error in GetCurrentValueAndQuality, reason is:" +
                        ex1.Message + " trace is:" + ex1.StackTrace);
                }
            }
            return isFound;
        }

        /// <summary>
        /// Refresh the current value and quality from expression data list
        /// </summary>
        private void RefreshCurrentValueAndQuality()
        {
         
        }

        /// <summary>
        /// Build expression
        /// </summary>
        /// <param name="dr"></param>
        private void BuildExpression(DataRowView dr)
        {
           
            if (this.isClosing)
            {
                return;
            }
            try
            {
                // Rows are skipped in several cases: a name containing " from ", an event class,
                // an InTouch row whose non-empty node is not this machine's host name, or a name
                // starting with "$". An empty name throws at the "$" test and ends in the catch.
                if (dr["Name"] != null && dr["Name"].ToString().ToLower().IndexOf(" from ") >= 0)
                {
                    return;
                }
                if (dr["ClassBak"] != null && string.Compare(dr["ClassBak"].ToString(),
                    AlarmClass.Event.ToString(), true) == 0)
                {
                    return;
                }
                if (!string.IsNullOrEmpty(dr["Node"].ToString()) &&
                    string.Compare(dr["Provider"].ToString(), "intouch", true) == 0 &&
                    string.Compare(dr["Node"].ToString(),System.Net.Dns.GetHostName(), true) != 0)
                {
                    return;
                }
                if (dr["Name"].ToString().Substring(0, 1) == "$")
                {
                    return;
                }

                string expressionString;
                // Galaxy names are used as they are. Other providers get a "Provider:Name" form
                // such as "intouch:Tank1". GetTagName then cuts any alarm suffix before compiling.
                if (string.Compare(dr["Provider"].ToString(), "galaxy", true) == 0)
                {
                    expressionString = dr["Name"].ToString();
                }
                else
                {
                    expressionString = dr["Provider"].ToString() + ":" +dr["Name"].ToString();
                }
                IExpression ipExpression;

                string tagName = GetTagName(expressionString);
                ipExpression = this.m_expCreator.CreateExpression();
                
                bool hasError;
                // HasError is sampled before and after compiling, and only a change is logged. The
                // expression is still added and subscribed when compilation reports an error.
                hasError = ipExpression.HasError;
                ipExpression.ExpressionString = tagName;

                ipExpression.Compile(null);

                if (ipExpression.HasError != hasError)
                {
                    string errorMessage = StringUtil.GetErrorMessage("Error_Compile_Expression", tagName);
                    MessageUtil.LogErrorMessage(errorMessage);
                }
                
                ExpressionData data=new ExpressionData(ipExpression, 0);
                data.ProviderName = dr["Provider"].ToString() ;
                if (dr["Node"] == null)
                {
                    data.Node = "";
                }
                else
                {
                    data.Node = dr["Node"].ToString();
                }
               
                // The entry must be added before subscribing, because count - 1 is then its own
                // index. That index returns as userData to OnExpressionDataChange, and subscribing
                // first would pass a wrong index.
                this.m_ExpressionDataList.Add(data);
                int count = this.m_ExpressionDataList.Count;

                // Subscribes and then activates through the handle returned by Subscribe. Setting
                // the flags stops SubscribeOperator from subscribing or activating this entry
                // again.
                this.m_SubscriptionService.Subscribe(data.Expression, this,
                    count - 1, out data.SubscriptionHandle);
                data.IsSubscribed = true;
                
                this.m_SubscriptionService.Activate(data.SubscriptionHandle);
                data.IsActivated = true;
            }
            catch (Exception ex1)
            {
                MessageUtil.LogTraceMessage("BuildExpression error:" + ex1.Message);
            }
        }

        /// <summary>
        /// Get the runtime tag name
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        private string GetTagName(string tagName)
        {
            // Checks the suffixes in a fixed order, ignoring case, and cuts at the first one found
            // anywhere in the name, not only at the end. For example, "Tank1.LoLo" becomes
            // "Tank1", "Area.Dev1.PV" becomes "Area", and "Pump3HiAlarm" becomes "Pump3". A name
            // with no listed suffix is returned unchanged.
            int pos = tagName.IndexOf(".LoLo", StringComparison.OrdinalIgnoreCase);
            if (pos >= 0)
            {
                return tagName.Substring(0, pos);
            }
            pos = tagName.IndexOf(".Lo", StringComparison.OrdinalIgnoreCase);
            if (pos >= 0)
            {
                return tagName.Substring(0, pos);
            }
            pos = tagName.IndexOf(".Hi", StringComparison.OrdinalIgnoreCase);
            if (pos >= 0)
            {
                return tagName.Substring(0, pos);
            }
            pos = tagName.IndexOf(".HiHi", StringComparison.OrdinalIgnoreCase);
            if (pos >= 0)
            {
                return tagName.Substring(0, pos);
            }
            pos = tagName.IndexOf(".Dev", StringComparison.OrdinalIgnoreCase);
            if (pos >= 0)
            {
                return tagName.Substring(0, pos);
            }
            pos = tagName.IndexOf(".Roc", StringComparison.OrdinalIgnoreCase);
            if (pos >= 0)
            {
                return tagName.Substring(0, pos);
            }
            pos = tagName.IndexOf("HiAlarm", StringComparison.OrdinalIgnoreCase);
            if (pos >= 0)
            {
                return tagName.Substring(0, pos);
            }
            return tagName;
        }

        /// <summary>
        /// The system/ref provider need a running expression always.
        /// If any change, we need to invoke the callback function.
        /// </summary>
        private void SubscribeOperator()
        {
            // Only system and ref entries are handled, ignoring case. Each one is subscribed with
            // its list index as userData and then activated, unless its flags show that was
            // already done, so repeated calls are harmless. One failure ends the loop for all
            // remaining entries.
            if (this.isClosing)
            {
                return;
            }
            try
            {
                int count = this.m_ExpressionDataList.Count;
                if (count <= 0)
                {
                    return;
                }
                string provider;
                for (int i=0; i<count; i++)
                {
                    provider = this.m_ExpressionDataList[i].ProviderName;

                    if ((string.Compare(provider, "system", true) == 0) ||
                        (string.Compare(provider, "ref", true) == 0))
                    {
                        if (!this.m_ExpressionDataList[i].IsSubscribed)
                        {
                            this.m_SubscriptionService.Subscribe(this.m_ExpressionDataList[i].Expression, this,
                                                                 i, out m_ExpressionDataList[i].SubscriptionHandle);
                            m_ExpressionDataList[i].IsSubscribed = true;
                            MessageUtil.LogTraceMessage("SubscribeOperator : expression data=" + m_ExpressionDataList[i].Expression.ExpressionString + " Handle=" + m_ExpressionDataList[i].SubscriptionHandle);
                        }
                        if (!this.m_ExpressionDataList[i].IsActivated)
                        {
                            MessageUtil.LogTraceMessage("SubscribeOperator Active : expression data=" + m_ExpressionDataList[i].Expression.ExpressionString + " Handle=" + m_ExpressionDataList[i].SubscriptionHandle);
                            this.m_SubscriptionService.Activate(
                                this.m_ExpressionDataList[i].SubscriptionHandle);
                            m_ExpressionDataList[i].IsActivated = true;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                string errorMessage = StringUtil.GetErrorMessage("Error_Subscribe_Expression", ex.Message);
                MessageUtil.LogErrorMessage(errorMessage);
            }
        }

        /// <summary>
        /// Subscribe the expressions
        /// </summary>
        private void SubscribeExpressions()
        {
        }

        /// <summary>
        /// Get the idatavalue according by type
        /// </summary>
        /// <param name="idatavalue"></param>
        /// <returns></returns>
        private string IDataString(IData idatavalue)
        {
            // Numeric values are formatted with ToString under the current culture, so 1.5 may
            // appear as "1,5". Every other data type returns the String member as it is.
            switch (idatavalue.DataType)
            {
                case aaDataType.AADATATYPE_Double:
                    return idatavalue.Double.ToString();
                case aaDataType.AADATATYPE_Float:
                    return idatavalue.Float.ToString();
                case aaDataType.AADATATYPE_Integer:
                    return idatavalue.Integer.ToString();
                default:
                    return idatavalue.String;
            }
        }

        /// <summary>
        /// Bind the expression value to each datarow.
        /// Because there maybe threading issue, it must be replaced by the tagname.
        /// </summary>
        private void BindExpression()
        {
            // Binding is done only in distributed mode, and only when the column manager reports
            // Current Value or Quality as visible and one of those keys is a visible header in the
            // active column scroll region.
            if (this.isClosing)
            {
                return;
            }
            if (!IsDistributeAlarm())
            {
                return;
            }
            try
            {
                if (!this.m_ColumnsManager.IsCurrentValueOrQualityVisible())
                {
                    return;
                }
                VisibleHeadersCollection vhCollection =
                     this.grdFENTEVEX.ActiveColScrollRegion.VisibleHeaders;
                if (vhCollection == null)
                {
                    return;
                }
                bool isSearchExpressioValue = false;
                string colName;
                foreach(Infragistics.Win.UltraWinGrid.VisibleHeader vh in vhCollection )
                {
                    colName = vh.Header.Column.Key.ToLower();
                    if (colName.Equals("currentvalue") || colName.Equals("quality"))
                    {
                        isSearchExpressioValue = true;
                    }
                }
                if (!isSearchExpressioValue)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                // If the visibility checks throw, the error is only traced. Execution does not
                // return here and falls through to the binding below.
                MessageUtil.LogTraceMessage("BindExpression Error:" + ex.Message);
            }

            try
            {
                // Only the rows returned for the current alarm view are processed. A null list
                // means there is nothing to bind.
                List<UltraGridRow> visibleRows =
                    this.m_RuntimeBehaviorManager.GetVisibleRows4CurrentAlarm();
                if (visibleRows == null)
                {
                    return;
                }
                string nodeName = "";
                string Name = "";
                string provider = "";
                bool isFound = false;
                string currentValue = "";
                string quality = "";

                try
                {
                    // BeginUpdate holds grid redraws during the row loop. The finally block calls
                    // EndUpdate even if a row throws, but that exception still stops the rest of
                    // the rows.
                    this.grdFENTEVEX.BeginUpdate();

                    foreach (UltraGridRow row in visibleRows)
                    {
                        DataRowView dr = (DataRowView)row.ListObject;
                        if (dr != null)
                        {
                            // Database nulls arrive as DBNull, whose ToString is empty. The null
                            // tests and DBNull values therefore both give empty strings.
                            nodeName = dr["Node"] == null ? "" : dr["Node"].ToString();
                            Name = dr["Name"] == null ? "" : dr["Name"].ToString();
                            provider = dr["Provider"] == null ? "" : dr["Provider"].ToString();

                            isFound = this.GetCurrentValueAndQuality(Name, provider, nodeName, ref currentValue, ref quality);

                            // A matched row gets its current value and localized quality. An
                            // unmatched row gets a new subscription through BuildExpression, and a
                            // later call can then find the value.
                            if (isFound)
                            {
                                dr["CurrentValue"] = currentValue;
                                dr["Quality"] = GetLocalizedQualty(quality);
                            }
                            else
                            {
                                this.BuildExpression(dr);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageUtil.LogTraceMessage("BuildExpression or BindExpression Error:" + ex.Message);
                }
                finally
                {
                    this.grdFENTEVEX.EndUpdate();
                }
            }
            catch (Exception ex)
            {
                MessageUtil.LogTraceMessage("BindExpression Error:" + ex.Message);
            }
        }

        /// <summary>
        /// Get the localized quality text
        /// </summary>
        /// <param name="quality"></param>
        /// <returns></returns>
        private string GetLocalizedQualty(string quality)
        {
            // The five known quality names are matched ignoring case and replaced with localized
            // text. For example, "GOOD" maps to the Quality_Good string. Any other text is
            // returned unchanged, and null or empty returns "".
            if (string.IsNullOrEmpty(quality))
            {
                return "";
            }
            string lowerCase = quality.ToLower();
            if (lowerCase == "bad")
            {
                quality = StringUtil.GetLocalizationString("Quality_Bad");
            }
            else if (lowerCase == "good")
            {
                quality = StringUtil.GetLocalizationString("Quality_Good");
            }
            else if (lowerCase == "initializing")
            {
                quality = StringUtil.GetLocalizationString("Quality_Initializing");
            }
            else if (lowerCase == "uncertain")
            {
                quality = StringUtil.GetLocalizationString("Quality_Uncertain");
            }
            else if (lowerCase == "unknown")
            {
                quality = StringUtil.GetLocalizationString("Quality_Unknown");
            }
            return quality;
        }
        #endregion

        /// <summary>
        /// Convert default filter
        /// </summary>
        private void ConvertDefaultFilter()
        {
            // The default filter criteria are rewritten only when an alarm group file is found,
            // with its path returned through amgpath, and at least one alarm query entry resolves
            // to provider strings in that file.
            string amgpath = "";
            int inTouchAlmGroupCount = 0;
            bool have = Util.IsAlrmgrpFileExist(ref amgpath);
            if (have)
            {
                inTouchAlmGroupCount = this.GetInTouchAlmGroupCount(amgpath);
                if (inTouchAlmGroupCount > 0)
                {
                    this.QueryFilters.DefaultFilter.FilterCriteria = this.FilterConvert(this.AlarmQuery, amgpath);
                }
            }
        }

        /// <summary>
        /// Get alarmgroup count
        /// </summary>
        /// <param name="Almgrppath"></param>
        /// <returns></returns>
        int GetInTouchAlmGroupCount(string Almgrppath)
        {
            // The AlarmQuery property is split into entries, not a passed-in query. Each entry
            // that is not blank and contains neither a backslash nor "!" counts when the first
            // string GetProviderStrs returns for it is non-null.
            int count = 0;
            String[] sql = StringUtil.SplitQuerys(AlarmQuery);
            for (int i = 0; i < sql.Length; i++)
            {
                if (sql[i].Trim() != "" && sql[i].IndexOf("\\") < 0 && sql[i].IndexOf("!") < 0)
                {
                    String[] Ps = Util.GetProviderStrs(sql[i], Almgrppath);
                    if (Ps[0] != null)
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Convert filter
        /// </summary>
        /// <param name="AlmQuery"></param>
        /// <param name="Almgrppath"></param>
        /// <returns></returns>
        String FilterConvert(string AlmQuery, string Almgrppath)// convert to intouch filter
        {
            // Starts from the current default filter criteria and rewrites them one entry at a
            // time. Entries with a backslash or "!" are left alone, the same rule the counter
            // uses.
            string FilterCriteria = this.QueryFilters.DefaultFilter.FilterCriteria;
            String[] azSql = StringUtil.SplitQuerys(AlmQuery);
            if (azSql.Length > 0)
            {
                int i = 0;
                int j = 0;
                for (int k = 0; k < azSql.Length; k++)
                {
                    if (azSql[k].Trim() != "")
                    {
                        String FilterStr = "";
                        i++;
                        QueryFilterConverter Converter = new QueryFilterConverter(this.ColumnsManager.GetColumnList());
                        if (azSql[k].IndexOf("\\") < 0 && azSql[k].IndexOf("!") < 0)
                        {
                            String[] Ps = Util.GetProviderStrs(azSql[k], Almgrppath);
                            // GetProviderStrs results are read until the first null. Each one is
                            // converted to a saved script and joined with " OR ". For example,
                            // scripts s1 and s2 become "s1 OR s2".
                            for (j = 0; Ps[j] != null; j++)
                            {
                                String FilterStr1 = Converter.ConvertQuery(Ps[j]).GetScriptForSave();
                                if (j == 0)
                                {
                                    FilterStr = FilterStr1;
                                }
                                else
                                {
                                    FilterStr1 = FilterStr + " OR " + FilterStr1;
                                    FilterStr = FilterStr1;
                                }
                            }
                            // Builds the clause from the entry exactly as split, untrimmed.
                            // Contains and Replace are both case-sensitive, so "Provider =
                            // 'GroupA'" must appear in the criteria with that exact text to become
                            // "(s1 OR s2)".
                            String Where = "Provider = '" + azSql[k] + "'";
                            if (FilterStr != "" && FilterCriteria.Contains(Where))
                            {
                                FilterStr = "(" + FilterStr + ")";
                                FilterCriteria = FilterCriteria.Replace(Where, FilterStr);
                            }
                        }
                    }
                }
            }
            return FilterCriteria;
        }

        #region PublicProperty

        /// <summary>
        /// The alarm provider instance
        /// </summary>
        public AlarmMgrDataProviderCOM.AlarmMgrDataProvider AlarmProvider
        {
            get
            {
                return this.alarmProvider;
            }
        }

        /// <summary>
        /// Connected server
        /// </summary>
        public string ConnectedServer
        {
            get
            {
                return this._serverConnected;
            }
            set
            {
                this._serverConnected = value;
            }
        }

        /// <summary>
        /// Current connected historian node configuration.
        /// </summary>
        public FENTEVEXConfiguration.HistorianNode HistorianServerNode
        {
            get
            {
                return this._historianNode;
            }
            set
            {
                this._historianNode = value;
            }
        }
        #endregion

        #region SetIsClosing
        /// <summary>
        /// Mark the control as closing
        /// </summary>
        internal void SetIsClosing()
        {
            // Once set, OnExpressionDataChange, BuildExpression, SubscribeOperator and
            // BindExpression return immediately, so no new subscriptions, value bindings or
            // requeries start while the control shuts down.
            this.isClosing = true;
        }
        #endregion
        
    }
   
}
