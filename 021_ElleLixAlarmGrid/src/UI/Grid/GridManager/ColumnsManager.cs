/*
 * Connects the column configuration kept in the grid control's UI context to the Infragistics
 * grid. GetColumnList reads the column list from the ConfigInformation stored under
 * ContextKey.ConfigInfo. Binding builds a DataTable with one column per configured column plus
 * five "Bak" columns, fills rows from Alarm objects through CopyAlarmToRow, attaches the table to
 * the grid and then sets visibility, width and caption. GetAlarmFromRow and GetAlarmFromDataRow go
 * the other way: they rebuild an Alarm from a row and read the raw class, state, type and comments
 * back from the Bak columns. BindColumns and BindHeader set GridControl.isBinding while they run,
 * and StartDataBind and AfterDataBind mark the start and end of a bind done elsewhere. In
 * design-time mode, sample alarms are stored in the context under VisibleAlarm and time cells hold
 * formatted strings.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Common.Exception;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Entity.Alarm;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.UI.Shared.Context;
using ElleLix.AlarmGrid.UI.Shared.Util;
using Infragistics.Win.UltraWinGrid;

#endregion

namespace ElleLix.AlarmGrid.UI.Grid.GridManager
{
  /// <summary>
  /// Holds no column state of its own: each operation that needs columns calls GetColumnList, so a
  /// list stored by AddColumnListToContext is seen by the next call.
  /// </summary>
  public class ColumnsManager : BaseManager
  {
    /// <summary>
    /// Prohibit the instantiate of this class without the alarm grid control
    /// </summary>
    private ColumnsManager()
    {
    }

    /// <summary>
    /// deep copy the column
    /// </summary>
    /// <param name="oldColumnList"></param>
    /// <returns></returns>
    public List<Column> CloneColumnList(List<Column> oldColumnList)
    {
      // Keeps the input order and clones each entry; an entry whose Clone result is not a Column
      // is added as null because of the "as" cast, and an empty input gives an empty list.
      List<Column> newColumnList = new List<Column>();
      foreach (Column cl in oldColumnList)
      {
        Column newCol = cl.Clone() as Column;
        newColumnList.Add(newCol);
      }

      return newColumnList;
    }

    /// <summary>
    /// Every member reaches the UI context, the grid and the other managers through this control.
    /// </summary>
    public ColumnsManager(AlarmClient controlGrid)
    {
      this.GridControl = controlGrid;
    }

    /// <summary>
    /// Get the Columns from the configration context
    /// </summary>
    /// <returns></returns>
    public List<Column> GetColumnList()
    {
      IContext ctx = this.GridControl.UIContext;
      ConfigInformation ci =
        ctx.GetParameter(ContextKey.ConfigInfo.ToString()) as ConfigInformation;

      // A missing ConfigInformation and a missing or empty column list both end in UserException,
      // so every method here that calls GetColumnList throws in those cases as well.
      if (null == ci)
      {
        throw new UserException("Cannot find the Configuration Context");
      }

      List<Column> columnList = ci.ColumnList;

      if (null == columnList || columnList.Count <= 0)
      {
        throw new UserException("Cannot find the columns in the column list");
      }

      return columnList;
    }

    public void AddColumnListToContext(List<Column> columnList)
    {
      IContext ctx = this.GridControl.UIContext;
      ConfigInformation ci =
        ctx.GetParameter(ContextKey.ConfigInfo.ToString()) as ConfigInformation;

      if (null == ci)
      {
        throw new UserException("Cannot find the Configuration Context");
      }

      // The list is not checked, so storing an empty list here makes the next GetColumnList call
      // throw; the object is added again under the same key after it is changed.
      ci.ColumnList = columnList ;
      ctx.AddParameter(ContextKey.ConfigInfo.ToString(), ci);
    }

    public Alarm GetAlarmFromRow(UltraGridRow row)
    {
      // This is a direct cast, so a list object of another type throws InvalidCastException; only
      // a row with no list object returns null.
      DataRowView drv = (DataRowView) row.ListObject;

      if (null == drv)
      {
        return null;
      }
      Alarm alarm = new Alarm();

      // Every name read here must be a column of the bound table, or the indexer throws. Class,
      // State, Type and the comments come from the Bak columns further down, because the visible
      // columns hold localized text written by CopyAlarmToRow.
      alarm.AlarmDuration = drv["AlarmDuration"].ToString();
      alarm.Group = drv["Group"].ToString();
      // Each time value is rebuilt by parsing its ToString text in the current culture, so a
      // DBNull cell (ToString gives "") throws FormatException; only UTCTime is checked for DBNull
      // first.
      alarm.LastChangedTime = DateTime.Parse(drv["TimeLCT"].ToString());
      alarm.Limit = drv["Limit"].ToString();
      alarm.Node = drv["Node"].ToString();
      alarm.Operator = drv["Operator"].ToString();
      alarm.OperatorDomain = drv["OperatorDomain"].ToString();
      alarm.OperatorFullName = drv["OperatorFullName"].ToString();
      alarm.OperatorNode = drv["OperatorNode"].ToString();
      alarm.OriginalAlarmTime = DateTime.Parse(drv["TimeOAT"].ToString());
      // Priority must hold integer text; BindColumns and InitAlarmTable both type the Priority
      // column as Int32.
      alarm.Priority = Int32.Parse(drv["Priority"].ToString());
      alarm.Provider = drv["Provider"].ToString();
      alarm.TagName = drv["Name"].ToString();
      alarm.Time = DateTime.Parse(drv["TimeLCTOAT"].ToString());
      alarm.UnAckDuration = drv["UnAckDuration"].ToString();
      // User1 and User2 must parse as decimals, so an empty cell throws here.
      alarm.User1 = decimal.Parse(drv["User1"].ToString());
      alarm.User2 = decimal.Parse(drv["User2"].ToString());
      alarm.User3 = drv["User3"].ToString();

      // CopyAlarmToRow writes DBNull for UTC times before the year 2000; in that case the alarm
      // keeps its default UTCTime.
      if (drv["UTCTime"] != DBNull.Value)
      {
        alarm.UTCTime = DateTime.Parse(drv["UTCTime"].ToString());
      }

      alarm.Value = drv["Value"].ToString();
      alarm.AlarmID = drv["AlarmID"].ToString();
      alarm.Class = drv["ClassBak"].ToString();
      alarm.State = drv["StateBak"].ToString();
      alarm.Type = drv["TypeBak"].ToString();
      alarm.TagComment = drv["TagCommentBak"].ToString();
      alarm.AlarmComment = drv["AlarmCommentBak"].ToString();

      return alarm;
    }

    public Alarm GetAlarmFromDataRow(DataRow row)
    {
      // Uses the same column mapping as GetAlarmFromRow, applied to a DataRow directly, so a
      // renamed column has to be changed in both methods.
      Alarm alarm = new Alarm();

      alarm.AlarmDuration = row["AlarmDuration"].ToString();
      alarm.Group = row["Group"].ToString();
      alarm.LastChangedTime = DateTime.Parse(row["TimeLCT"].ToString());
      alarm.Limit = row["Limit"].ToString();
      alarm.Node = row["Node"].ToString();
      alarm.Operator = row["Operator"].ToString();
      alarm.OperatorDomain = row["OperatorDomain"].ToString();
      alarm.OperatorFullName = row["OperatorFullName"].ToString();
      alarm.OperatorNode = row["OperatorNode"].ToString();
      alarm.OriginalAlarmTime = DateTime.Parse(row["TimeOAT"].ToString());
      alarm.Priority = Int32.Parse(row["Priority"].ToString());
      alarm.Provider = row["Provider"].ToString();
      alarm.TagName = row["Name"].ToString();
      alarm.Time = DateTime.Parse(row["TimeLCTOAT"].ToString());
      alarm.UnAckDuration = row["UnAckDuration"].ToString();
      alarm.User1 = decimal.Parse(row["User1"].ToString());
      alarm.User2 = decimal.Parse(row["User2"].ToString());
      alarm.User3 = row["User3"].ToString();

      if (row["UTCTime"] != DBNull.Value)
      {
        alarm.UTCTime = DateTime.Parse(row["UTCTime"].ToString());
      }

      alarm.Value = row["Value"].ToString();
      alarm.AlarmID = row["AlarmID"].ToString();
      alarm.Class = row["ClassBak"].ToString();
      alarm.State = row["StateBak"].ToString();
      alarm.Type = row["TypeBak"].ToString();
      alarm.TagComment = row["TagCommentBak"].ToString();
      alarm.AlarmComment = row["AlarmCommentBak"].ToString();

      return alarm;
    }

    /// <summary>
    /// bind the design time sample data
    /// </summary>
    internal void BindDesignTimeData()
    {
      // The list is stored in the context even if building it fails partway; the exception is only
      // logged, so the grid shows the samples made before the failure.
      List<Alarm> visibleAlarms = new List<Alarm>();

      try
      {
        AlarmControlType clientMode = (AlarmControlType)this.GridControl.ClientMode;
        // The alarm modes get four alarm samples. The two "AndEvents" modes also pass the event
        // check below, so they get five rows, HistoricalEvents gets one and any other mode gets an
        // empty list.
        if ((clientMode == AlarmControlType.CurrentAlarms) 
            || (clientMode == AlarmControlType.HistoricalAlarms)
            || (clientMode == AlarmControlType.HistoricalAlarmsAndEvents)
            ||(clientMode == AlarmControlType.RecentAlarmsAndEvents))
        {
          // i runs from 0 to 3, giving one sample for each of the four state cases in the switch.
          for (int i = 0; i <= 3; i++)
          {
            Alarm alarm = null;

            // The concrete type follows IsDistributeAlarm so that the distribute-only CurrentValue
            // and Quality fields can be set further down.
            if (this.GridControl.IsDistributeAlarm())
            {
              alarm = new DistributeAlarm();
            }
            else
            {
              alarm = new DBAlarm();
            }

            alarm.Time = DateUtil.GetLocalCurrentTime();
            alarm.OriginalAlarmTime = DateUtil.GetLocalCurrentTime();
            alarm.LastChangedTime = DateUtil.GetLocalCurrentTime();

            switch (i)
            {
              case 0:
                alarm.State = AlarmState.ACK.ToString();
                alarm.Class = AlarmClass.Alarm.ToString();
                alarm.Type = AlarmType.LoLo.ToString();
                break;
              case 1:
                alarm.State = AlarmState.ACK_RTN.ToString();
                alarm.Class = AlarmClass.Alarm.ToString();
                alarm.Type = AlarmType.Lo.ToString();
                break;
              case 2:
                alarm.State = AlarmState.UNACK.ToString();
                alarm.Class = AlarmClass.Alarm.ToString();
                alarm.Type = AlarmType.HiHi.ToString();
                break;
              case 3:
                alarm.State = AlarmState.UNACK_RTN.ToString();
                alarm.Class = AlarmClass.Alarm.ToString();
                alarm.Type = AlarmType.Hi.ToString();
                break;
            }

            // Priorities come out as 100, 200, 300 and 400 for i = 0 to 3.
            alarm.Priority = 100 * (i + 1);
            alarm.TagName = StringUtil.GetLocalizationString("SampleTag");
            alarm.Group = StringUtil.GetLocalizationString("SampleGroup");
            alarm.Provider = StringUtil.GetLocalizationString("SampleProvider");
            alarm.Value = "100";
            alarm.Limit = "123";
            alarm.Operator = "";
            alarm.OperatorFullName = "";
            alarm.OperatorNode = "";
            alarm.OperatorDomain = "";
            alarm.TagComment = "";
            alarm.AlarmComment = "";
            alarm.User1 = 0;
            alarm.User2 = 0;
            alarm.User3 = "";
            alarm.UnAckDuration = "1:00:00";
            alarm.AlarmDuration = "0:02:00";
            alarm.UTCTime = DateUtil.GetUTCCurrentTime();
            alarm.Node = StringUtil.GetLocalizationString("SampleNode");

            // CurrentValue is 80 × (i + 1), giving 80, 160, 240 and 320.
            if (this.GridControl.IsDistributeAlarm())
            {
              (alarm as DistributeAlarm).CurrentValue = 80 * (i + 1);
              (alarm as DistributeAlarm).Quality = 1;
            }

            visibleAlarms.Add(alarm);
          }
        }

        // Adds a single Event-class sample with priority 999 and an empty state.
        if (clientMode == AlarmControlType.HistoricalAlarmsAndEvents
          || clientMode == AlarmControlType.RecentAlarmsAndEvents
          || clientMode == AlarmControlType.HistoricalEvents)
        {
          Alarm alarm = null;

          if (this.GridControl.IsDistributeAlarm())
          {
            alarm = new DistributeAlarm();
          }
          else
          {
            alarm = new DBAlarm();
          }

          alarm.Time = DateUtil.GetLocalCurrentTime();
          alarm.OriginalAlarmTime = DateUtil.GetLocalCurrentTime();
          alarm.LastChangedTime = DateUtil.GetLocalCurrentTime();
          alarm.State = "";
          alarm.Class = AlarmClass.Event.ToString();
          alarm.Type = "SYSTEM";
          alarm.Priority = 999;
          alarm.TagName = StringUtil.GetLocalizationString("SampleTag");
          alarm.Group = StringUtil.GetLocalizationString("SampleGroup");
          alarm.Provider = StringUtil.GetLocalizationString("SampleProvider");
          alarm.Value = "";
          alarm.Limit = "0";
          alarm.Operator = "";
          alarm.OperatorFullName = "";
          alarm.OperatorNode = "";
          alarm.OperatorDomain = "";
          alarm.TagComment = "";
          alarm.AlarmComment = "";
          alarm.User1 = 0;
          alarm.User2 = 0;
          alarm.User3 = "";
          alarm.UnAckDuration = "1:00:00";
          alarm.AlarmDuration = "0:02:00";
          alarm.UTCTime = DateUtil.GetUTCCurrentTime();
          alarm.Node = StringUtil.GetLocalizationString("SampleNode");

          if (this.GridControl.IsDistributeAlarm())
          {
            (alarm as DistributeAlarm).CurrentValue = 100;
            (alarm as DistributeAlarm).Quality = 1;
          }

          visibleAlarms.Add(alarm);
        }
      }
      catch (Exception e)
      {
        MessageUtil.LogTraceMessage("Bind design time sample data error: " + e.Message);
      }

      // Replaces whatever VisibleAlarm list the context held before, so real alarms are
      // overwritten in design-time mode.
      this.GridControl.UIContext.AddParameter(ContextKey.VisibleAlarm.ToString(), visibleAlarms);
    }

    /// <summary>
    /// bind the columns to grid
    /// </summary>
    public void BindColumns()
    {
      // isBinding is reset when the grid is frozen and the method returns early. It is also
      // reset when GetColumnList throws.
      this.GridControl.isBinding = true;

      // In design-time mode the samples are rebuilt on every bind, before the VisibleAlarm list is
      // read below.
      if (this.GridControl.DesignTimeMode)
      {
        BindDesignTimeData();
      }

      bool isFrozen = this.GridControl.AlarmStatusManager.IsFrozen();

      // While the grid is frozen nothing is rebuilt, and the grid keeps its current table and
      // layout.
      if (isFrozen)
      {
        this.GridControl.isBinding = false;
        return;
      }

      List<Column> columnList;
      try
      {
        columnList = GetColumnList();
      }
      catch
      {
        // Clears the flag before rethrowing so that a missing configuration does not leave the
        // grid marked as binding.
        this.GridControl.isBinding = false;
        throw;
      }
      List<Alarm> visibleAlarms = new List<Alarm>();

      if (this.GridControl.UIContext.GetParameter(ContextKey.VisibleAlarm.ToString()) != null)
      {
        // Copies the stored list, so hide-rule filtering changes only this copy and not the
        // context entry; the Alarm objects are still shared.
        visibleAlarms =
          new List<Alarm>(this.GridControl.UIContext.GetParameter(ContextKey.VisibleAlarm.ToString()) as List<Alarm>);
      }
      
      System.Data.DataTable dt = new System.Data.DataTable("Table");
      Type type = typeof(String);

      // Picks the type per column: Priority (any case) is Int32, Numeric columns are float and all
      // others, time columns included, are strings.
      foreach (Column col in columnList)
      {
        if (string.Compare(col.ColumnName, "Priority", true) == 0)
        {
          type = typeof(Int32);
        }
        else if (col.Type == ColumnType.Numeric)
        {
          type = typeof(float);
        }
        else
        {
          type = typeof(String);
        }

        DataColumn column = new DataColumn(col.ColumnName, type);
        dt.Columns.Add(column);
      }

      // The Bak columns go after the configured ones, so grid column i matches columnList[i] for
      // every i below columnList.Count; the layout loop below depends on that order.
      DataColumn dcStateBak = new DataColumn("StateBak", typeof(String));
      DataColumn dcClassBak = new DataColumn("ClassBak", typeof(String));
      DataColumn dcTypeBak = new DataColumn("TypeBak", typeof(String));
      DataColumn dcTagCommentBak = new DataColumn("TagCommentBak", typeof(String));
      DataColumn dcAlarmCommentBak = new DataColumn("AlarmCommentBak", typeof(String));
      dt.Columns.Add(dcStateBak);
      dt.Columns.Add(dcClassBak);
      dt.Columns.Add(dcTypeBak);
      dt.Columns.Add(dcTagCommentBak);
      dt.Columns.Add(dcAlarmCommentBak);

      if (visibleAlarms != null)
      {
        // Hide rules are applied only at runtime and only for distribute alarms.
        if (!this.GridControl.DesignTimeMode && this.GridControl.IsDistributeAlarm())
        {
          HideRuleManager hideRuleManager = new HideRuleManager(this.GridControl);
          visibleAlarms = hideRuleManager.FilterHiddenAlarms(visibleAlarms);
        }

        this.GridControl.AlarmStatusManager.SetStatusBarData();

        foreach (Alarm a in visibleAlarms)
        {
          // Each row is created from the new table's schema and added here; CreateNewRowFromalarm
          // itself does not add it.
          dt.Rows.Add(CreateNewRowFromalarm(dt, a));
        }
      }

      this.GridControl.GetGridFENTEVEX().DataSource = null;
      // The new table replaces the previous binding, so the grid columns are created again and all
      // layout settings below have to be applied again.
      this.GridControl.GetGridFENTEVEX().DataSource = dt;
      
      // Matches grid columns to configuration by position. A hidden column skips the width and
      // caption steps, and columns past the configured count (the Bak columns) are left for the
      // next loop.
      for (int i = 0; i < this.GridControl.GetGridFENTEVEX().DisplayLayout.Bands[0].Columns.Count; i++)
      {
        if (i < columnList.Count)
        {
          if (!(columnList[i]).IsVisible)
          {
            this.GridControl.GetGridFENTEVEX().DisplayLayout.Bands[0].Columns[i].Hidden = true;
            continue;
          }

          this.GridControl.GetGridFENTEVEX().DisplayLayout.Bands[0].Columns[i].Width = (columnList[i]).Width;

          this.GridControl.GetGridFENTEVEX().DisplayLayout.Bands[0].Columns[i].Header.Caption =
            (columnList[i]).DisplayName;          
        }
      }

      // Bak columns and AlarmID are hidden by key, in any letter case, whatever the configuration
      // says, so even an AlarmID marked visible stays hidden.
      foreach (UltraGridColumn column in this.GridControl.GetGridFENTEVEX().DisplayLayout.Bands[0].Columns)
      {
        string columnNameLower = column.Key.ToLower();

        if (columnNameLower == "classbak"
            || columnNameLower == "statebak"
            || columnNameLower == "typebak"
            || columnNameLower == "alarmcommentbak"
            || columnNameLower == "tagcommentbak"
            || columnNameLower == "alarmid")
        {
          column.Hidden = true;
        }
      }

      // Sorting, colors and runtime behavior are applied after binding because the grid columns
      // they act on were just created again.
      this.GridControl.SortingManager.SortColumns();
      this.GridControl.ColorManager.SetGridControlColor(ColorProperties.All);
      this.GridControl.RuntimeBehaviorManager.ChangeGridBasic(RuntimeBehaviorProperties.All);
      this.GridControl.Invalidate();
      this.GridControl.GetGridFENTEVEX().Invalidate();

      // Updates the status bar through a new AlarmStatusManager, then clears the binding flag
      // before the final repaint.
      AlarmStatusManager stautsbarManager = new AlarmStatusManager(this.GridControl);
      stautsbarManager.SetStatusBarData();
      this.GridControl.isBinding = false;
      this.GridControl.Invalidate();
      this.GridControl.GetGridFENTEVEX().Invalidate();
    }

    /// <summary>
    /// bind the columns to new header of fentevex
    /// </summary>
    public void BindHeader()
    {
      // Applies the configured layout to the table already bound, without building a new one.
      // Unlike BindColumns, it sets Hidden back to false for visible columns, so a column that was
      // turned back on shows again.
      this.GridControl.isBinding = true;
      List<Column> columnList = GetColumnList();
      int count = columnList.Count;
      UltraGridBand band = this.GridControl.GetGridFENTEVEX().DisplayLayout.Bands[0];

      for (int i = 0; i < band.Columns.Count; i++)
      {
        //AlarmID, should be hidden
        if (string.Compare(band.Columns[i].Key, "AlarmID", true) == 0)
        {
          band.Columns[i].Hidden = true;
        }
        
        // Uses the same positional match as BindColumns: grid column i follows columnList[i], and
        // columns past the list are checked by name.
        if (i < count)
        {
          if (!(columnList[i]).IsVisible)
          {
            band.Columns[i].Hidden = true;
            continue;
          }

          band.Columns[i].Hidden = false;
          band.Columns[i].Width = (columnList[i]).Width;
          
          band.Columns[i].Header.Caption = (columnList[i]).DisplayName;
        }
        else
        {
          string columnNameLower = band.Columns[i].Key.ToLower();
          if (columnNameLower == "classbak"
            || columnNameLower == "statebak"
            || columnNameLower == "typebak"
            || columnNameLower == "alarmcommentbak"
            || columnNameLower == "tagcommentbak")
          {
            band.Columns[i].Hidden = true;
          }
        }
      }

      //the bak columns
      foreach (UltraGridColumn column in band.Columns)
      {
        string columnNameLower = column.Key.ToLower();

        if (columnNameLower == "classbak"
            || columnNameLower == "statebak"
            || columnNameLower == "typebak"
            || columnNameLower == "alarmcommentbak"
            || columnNameLower == "tagcommentbak"
            || columnNameLower == "alarmid")
        {
          column.Hidden = true;
        }
      }

      //force set the bak columns
      foreach (UltraGridColumn column in this.GridControl.GetGridFENTEVEX().DisplayLayout.Bands[0].Columns)
      {
        string columnNameLower = column.Key.ToLower();

        // Matches by the names of the GridColumnNameBak and GridColumnName enum members in lower
        // case, so those names must equal the table's column names for this pass to hide anything.
        if (columnNameLower == GridColumnNameBak.ClassBak.ToString().ToLower()
            || columnNameLower == GridColumnNameBak.StateBak.ToString().ToLower()
            || columnNameLower == GridColumnNameBak.TypeBak.ToString().ToLower()
            || columnNameLower == GridColumnNameBak.AlarmCommentBak.ToString().ToLower()
            || columnNameLower == GridColumnNameBak.TagCommentBak.ToString().ToLower()
            || columnNameLower == GridColumnName.AlarmID.ToString().ToLower())
        {
          column.Hidden = true;
        }
      }

      // This runs after the visibility changes so that behavior and sort order see the final
      // column layout.
      this.GridControl.RuntimeBehaviorManager.ChangeGridBasic(RuntimeBehaviorProperties.All);
      this.GridControl.SortingManager.SortColumns();
      this.GridControl.isBinding = false;
    }

    public DataRow CreateNewRowFromalarm(DataTable dt, Alarm alarm)
    {
      List<Column> columnList = GetColumnList();

      // The row takes the table's schema but is not yet part of the table; the caller must add it,
      // as BindColumns does.
      DataRow row = dt.NewRow();
      return CopyAlarmToRow(row, alarm);
    }

    public DataRow CopyAlarmToRow(DataRow row, Alarm alarm)
    {
      // Writers that lock the same row object run one at a time, so a row is not updated by two of
      // them at once.
      lock (row)
      {
        // Every column written here, including Class, Type, State, the comments and the four time
        // columns, must exist in the row's table, or the indexer throws.
        row["Name"] = alarm.TagName;
        row["AlarmDuration"] = alarm.AlarmDuration;
        row["Group"] = alarm.Group;
        row["Limit"] = alarm.Limit;
        row["Node"] = alarm.Node;
        row["Operator"] = alarm.Operator;
        row["OperatorDomain"] = alarm.OperatorDomain;
        row["OperatorFullName"] = alarm.OperatorFullName;
        row["OperatorNode"] = alarm.OperatorNode;
        row["Priority"] = alarm.Priority;
        row["Provider"] = alarm.Provider;
        row["UnAckDuration"] = alarm.UnAckDuration;
        row["User1"] = alarm.User1;
        row["User2"] = alarm.User2;
        row["User3"] = alarm.User3;
        row["Value"] = alarm.Value;
        row["AlarmID"] = alarm.AlarmID;

        string locState = "";

        try
        {
          // The lookup key is the state trimmed and upper-cased; on any exception, a null state
          // included, the raw state is used instead.
          locState = StringUtil.GetLocalizationString(alarm.State.ToString().Trim().ToUpper());
        }
        catch
        {
          locState = alarm.State;
        }

        // The visible columns get localized text, and the raw values go to the Bak columns below
        // so that GetAlarmFromRow can recover them.
        row["Class"] = this.GridControl.LocHelper.GetLocalizedClass(alarm.Class);
        row["Type"] = this.GridControl.LocHelper.GetLocalizedType(alarm.Type);
        row["State"] = this.GridControl.LocHelper.GetLocalizedState(alarm.State, locState);
        row["TagComment"] = this.GridControl.LocHelper.GetLocalizedTagComment(alarm.TagName, alarm.TagComment);
        // A null alarm comment is passed to the localization helper as an empty string.
        row["AlarmComment"] = this.GridControl.LocHelper.GetLocalizedAlarmComment(alarm.TagName, alarm.Provider,
                                                                    alarm.Group, 
                                                                    alarm.AlarmComment == null ? "" : alarm.AlarmComment);

        row["StateBak"] = alarm.State;
        row["ClassBak"] = alarm.Class;
        row["TypeBak"] = alarm.Type;
        row["TagCommentBak"] = alarm.TagComment;
        row["AlarmCommentBak"] = alarm.AlarmComment;

        if (this.GridControl.DesignTimeMode)
        {
          // In design-time mode the table columns are strings, so the times are stored as
          // formatted text.
          row["TimeLCT"] = this.GridControl.TimeFormatManager.GetTimeString(alarm.LastChangedTime);
          row["TimeOAT"] = this.GridControl.TimeFormatManager.GetTimeString(alarm.OriginalAlarmTime);
          row["TimeLCTOAT"] = this.GridControl.TimeFormatManager.GetTimeString(alarm.Time);
          row["UTCTime"] = this.GridControl.TimeFormatManager.GetTimeString(alarm.UTCTime);

          try
          {
            // These plain lookups replace the LocHelper values set above; if one fails, the error
            // is logged and the values already written stay.
            row["Class"] = StringUtil.GetLocalizationString(alarm.Class);
            row["Type"] = StringUtil.GetLocalizationString(alarm.Type);
            row["State"] = StringUtil.GetLocalizationString(alarm.State);
          }
          catch (Exception e)
          {
            MessageUtil.LogTraceMessage("Translate the design time sample data error:" + e.Message);
          }
        }
        else
        {
          // Depends on the numeric order of AlarmControlType. Modes up to
          // HistoricalAlarmsAndEvents convert times with GetTimeByZone, and later modes treat the
          // stored times as UTC.
          if (this.GridControl.ClientMode <= (int)AlarmControlType.HistoricalAlarmsAndEvents)
          {
            row["TimeLCT"] = this.GridControl.TimeFormatManager.GetTimeByZone(alarm.LastChangedTime);
            row["TimeOAT"] = this.GridControl.TimeFormatManager.GetTimeByZone(alarm.OriginalAlarmTime);
            row["TimeLCTOAT"] = this.GridControl.TimeFormatManager.GetTimeByZone(alarm.Time);      

            DateTime dateTime = alarm.UTCTime;

            // A UTC time before the year 2000 counts as unset and is stored as DBNull, so the
            // default DateTime (year 1) shows as an empty cell.
            if (dateTime.Year < 2000)
            {
              row["UTCTime"] = DBNull.Value;
            }
            else
            {
              row["UTCTime"] = this.GridControl.TimeFormatManager.GetTimeByZone(alarm.UTCTime);
            }
          }
          else
          {
            row["TimeLCT"] = this.GridControl.TimeFormatManager.GetTimeFromUTCByZone(alarm.LastChangedTime);
            row["TimeOAT"] = this.GridControl.TimeFormatManager.GetTimeFromUTCByZone(alarm.OriginalAlarmTime);
            row["TimeLCTOAT"] = this.GridControl.TimeFormatManager.GetTimeFromUTCByZone(alarm.Time);
            
            if (alarm.UTCTime.Year < 2000)
            {
              row["UTCTime"] = DBNull.Value;
            }
            else
            {
              // In this branch a valid UTC time is stored as it is, with no zone conversion.
              row["UTCTime"] = alarm.UTCTime;
            }
          }
        }
      }

      return row;
    }

    /// <summary>
    /// return true if start bind, return false if use sample data
    /// </summary>
    /// <returns></returns>
    public bool StartDataBind()
    {
      // Design-time mode loads the sample alarms and returns false without setting isBinding. At
      // runtime the flag is set here and is expected to be cleared by AfterDataBind.
      if (this.GridControl.DesignTimeMode)
      {
        BindDesignTimeData();

        return false;
      }

      this.GridControl.isBinding = true;

      return true;
    }

    /// <summary>
    /// create a new table with all columns for alarm grid
    /// </summary>
    /// <returns></returns>
    public DataTable InitAlarmTable()
    {
      List<Column> columnList = GetColumnList();
      
      DataTable dt = new DataTable("Table");
      DataColumn column;

      foreach (Column col in columnList)
      {
        // This Priority check is case-sensitive, unlike the one in BindColumns.
        if (col.ColumnName.Equals("Priority"))
        {
          column = new DataColumn(col.ColumnName, Type.GetType("System.Int32"));
        }
        else if (col.Type == ColumnType.Time && !this.GridControl.DesignTimeMode)
        {
          column = new DataColumn(col.ColumnName, Type.GetType("System.DateTime"));
        }
        else
        {
          column = new DataColumn(col.ColumnName, Type.GetType("System.String"));
        }
        
        dt.Columns.Add(column);
      }

      // Adds the same five Bak columns as BindColumns, after the configured columns.
      DataColumn dcStateBak = new DataColumn("StateBak", Type.GetType("System.String"));
      DataColumn dcClassBak = new DataColumn("ClassBak", Type.GetType("System.String"));
      DataColumn dcTypeBak = new DataColumn("TypeBak", Type.GetType("System.String"));
      DataColumn dcTagCommentBak = new DataColumn("TagCommentBak", Type.GetType("System.String"));
      DataColumn dcAlarmCommentBak = new DataColumn("AlarmCommentBak", Type.GetType("System.String"));
      dt.Columns.Add(dcStateBak);
      dt.Columns.Add(dcClassBak);
      dt.Columns.Add(dcTypeBak);
      dt.Columns.Add(dcTagCommentBak);
      dt.Columns.Add(dcAlarmCommentBak);

      return dt;
    }

    /// <summary>
    /// Convert the visible alarm in Context to alarm table
    /// </summary>
    /// <returns></returns>
    public DataTable ConvertVisibleAlarmTable()
    {
      // A missing VisibleAlarm entry gives a null list, and ConvertAlarmTable then returns a table
      // with its columns but no rows.
      List<Alarm> visibleAlarmList =
        this.GridControl.UIContext.GetParameter(ContextKey.VisibleAlarm.ToString()) as List<Alarm>;

      DataTable dt = ConvertAlarmTable(visibleAlarmList);

      return dt;
    }

    /// <summary>
    /// Get an exist alarm record from the visible alarm list
    /// </summary>
    /// <param name="alarm"></param>
    /// <returns></returns>
    public Alarm GetVisibleAlarmExist(Alarm alarm)
    {
      // Compares AlarmID strings with == and returns the first match. The result is the object
      // stored in the context, so changes to it change the visible list.
      List<Alarm> visibleAlarms = this.GridControl.UIContext.GetParameter(ContextKey.VisibleAlarm.ToString()) as List<Alarm>;

      foreach (Alarm a in visibleAlarms)
      {
        if(a.AlarmID == alarm.AlarmID)
        {
          return a;
        }
      }

      return null;
    }

    /// <summary>
    /// convert the normal alarm list table to fentevex listlook table
    /// </summary>
    /// <param name="alarmList"></param>
    /// <returns></returns>
    internal DataTable ConvertAlarmTable(List<Alarm> alarmList)
    {
      List<Column> columnList = GetColumnList();

      DataTable dt = InitAlarmTable();

      if (alarmList != null)
      {
        // Rows are added in list order, each filled by CopyAlarmToRow.
        foreach (Alarm a in alarmList)
        {
          DataRow row = dt.NewRow();
          dt.Rows.Add(CopyAlarmToRow(row, a));
        }
      }

      return dt;
    }

    /// <summary>
    /// after the event data bind to control, rebind the column and bak columns
    /// </summary>
    public void AfterDataBind()
    {
      List<Column> columnList = GetColumnList();

      UltraGridBand band = this.GridControl.GetGridFENTEVEX().DisplayLayout.Bands[0];

      int columnCount = band.Columns.Count;

      // Matches grid columns to configuration by key rather than by position, so the order of the
      // bound table does not matter; grid columns with no config entry, such as the Bak columns,
      // are skipped here.
      for (int i = 0; i < columnCount; i++)
      {
        Column column = GetColumn(columnList, band.Columns[i].Key);

        if (null == column)
        {
          continue;
        }

        if (column.IsVisible)
        {
          band.Columns[i].Hidden = false;
          band.Columns[i].Width = column.Width;
          band.Columns[i].Header.Caption = column.DisplayName;
        }
        else
        {
          band.Columns[i].Hidden = true;
        }
      }

      foreach (UltraGridColumn column in this.GridControl.GetGridFENTEVEX().DisplayLayout.Bands[0].Columns)
      {
        string columnNameLower = column.Key.ToLower();

        if (columnNameLower == "classbak"
            || columnNameLower == "statebak"
            || columnNameLower == "typebak"
            || columnNameLower == "alarmcommentbak"
            || columnNameLower == "tagcommentbak"
            || columnNameLower == "alarmid")
        {
          column.Hidden = true;
        }

        // Only runtime tables from InitAlarmTable have DateTime columns; these get their display
        // format from TimeFormatManager.
        if (column.DataType == Type.GetType("System.DateTime"))
        {
          column.Format = this.GridControl.TimeFormatManager.GetShowTimeFormat();
        }
      }

      this.GridControl.ColorManager.SetGridControlColor(ColorProperties.All);
      this.GridControl.RuntimeBehaviorManager.ChangeGridBasic(RuntimeBehaviorProperties.All);
      // Clears the flag set by StartDataBind.
      this.GridControl.isBinding = false;
    }

    /// <summary>
    /// return true if the columnlist has the column
    /// </summary>
    /// <param name="ColumnName"></param>
    /// <returns></returns>
    public bool HasColumn(string ColumnName)
    {
      List<Column> columnList = GetColumnList();

      // Only the argument is trimmed; the match ignores letter case, and a null name throws.
      string newColumnName = ColumnName.Trim();

      foreach (Column c in columnList)
      {
        if (String.Compare(c.ColumnName, newColumnName, true) == 0)
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// if the columnlist has the column by original or current displayname
    /// </summary>
    /// <param name="DisplayName"></param>
    /// <returns></returns>
    public bool HasColumnByDisplay(string DisplayName)
    {
      string newDisplayName = DisplayName.Trim();

      List<Column> columnList = GetColumnList();

      // All original display names are checked before any current display name.
      foreach (Column c in columnList)
      {
        if (String.Compare(c.OriginalDisplayName, newDisplayName, true) == 0)
        {
          return true;
        }
      }

      foreach (Column c in columnList)
      {
        if (String.Compare(c.DisplayName, newDisplayName, true) == 0)
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// get a column from the column list by name
    /// </summary>
    /// <param name="columnlist"></param>
    /// <param name="columnname"></param>
    /// <returns></returns>
    public Column GetColumn(List<Column> columnlist,string columnname)
    {
      string newColumnName = columnname.Trim();

      foreach (Column c in columnlist)
      {
        // With duplicate names the first entry wins; the match ignores letter case.
        if (String.Compare(c.ColumnName, newColumnName, true) == 0)
        {
          return c;
        }
      }

      return null;
    }

    /// <summary>
    /// get column by name
    /// </summary>
    /// <param name="columnname"></param>
    /// <returns></returns>
    public Column GetColumnByName(string columnname)
    {
      List<Column> columnList = GetColumnList();

      return GetColumn(columnList, columnname);
    }

    /// <summary>
    /// Get column byh current displayname
    /// </summary>
    /// <param name="displayname"></param>
    /// <returns></returns>
    public Column GetColumnByDisplay(string displayname)
    {
      List<Column> columnlist = GetColumnList();

      return GetColumnByDisplay(columnlist, displayname);
    }

    /// <summary>
    /// Get column by displayname
    /// </summary>
    /// <param name="columnlist"></param>
    /// <param name="displayname"></param>
    /// <returns></returns>
    public Column GetColumnByDisplay(List<Column> columnlist,string displayname)
    {
      string newDisplayname = displayname.Trim();

      // Original names take priority: if column A's current display name equals column B's
      // original one, B is returned.
      foreach (Column c in columnlist)
      {
        if (String.Compare(c.OriginalDisplayName, newDisplayname, true) == 0)
        {
          return c;
        }
      }

      foreach (Column c in columnlist)
      {
        if (String.Compare(c.DisplayName, newDisplayname, true) == 0)
        {
          return c;
        }
      }

      return null;
    }

    public bool IsCurrentValueOrQualityVisible()
    {
      // Returns false whenever the alarms are not distribute alarms; otherwise it returns true as
      // soon as a CurrentValue or Quality column (any case) is visible.
      if (!this.GridControl.IsDistributeAlarm())
      {
        return false;
      }

      List<Column> columnList = GetColumnList();

      foreach (Column c in columnList)
      {
        if (String.Compare(c.ColumnName, "currentvalue", true) == 0
            || String.Compare(c.ColumnName, "quality", true) == 0)
        {
          if (c.IsVisible)
          {
            return true;
          }
        }
      }

      return false;
    }

    /// <summary>
    /// validate the checked columns
    ///        1, at least one column should be visible
    ///        2, the display name cannot be empty
    /// </summary>
    /// <returns></returns>
    internal bool Validate()
    {
      bool result = false;
      List<Column> columnList = GetColumnList();

      // A blank display name returns false at once, even after a visible column was seen. A true
      // result needs at least one visible column, and an empty list throws from GetColumnList
      // instead of returning false.
      foreach (Column c in columnList)
      {
        if (c.DisplayName.Trim() == "")
        {
          return false;
        }

        if (c.IsVisible)
        {
          result = true;
        }
      }

      if (result == false)
      {
        return false;
      }

      return true;
    }
  }
}
