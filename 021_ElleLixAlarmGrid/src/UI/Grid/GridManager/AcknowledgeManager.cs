using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

using ElleLix.AlarmGrid.Entity.Alarm;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Logic.AlarmManager;

namespace ElleLix.AlarmGrid.UI.Grid.GridManager
{
    /// <summary>
    /// manager class of acknowledge alarm
    /// </summary>
    public class AcknowledgeManager :BaseManager
    {
        
        /// <summary>
        /// private constructor of the grid manger
        /// </summary>
        private AcknowledgeManager()
        {
        }
        /// <summary>
        /// public constructor of the grid manger
        /// </summary>
        /// <param name="controlGrid">control grid</param>
        public AcknowledgeManager(AlarmClient controlGrid)
            : base()
        {
            // Every acknowledge path reads the grid through this property, so it must be set here.
            this.GridControl = controlGrid;
        }

        /// <summary>
        /// Ack all alarm rows
        /// </summary>
        public void AckAll(string comment)
        {
            Alarm curAlarm = null;
            List<Alarm> alarmList = new List<Alarm>();

            foreach (UltraGridRow row in GridControl.GetGridFENTEVEX().Rows)
            {
                curAlarm = GridControl.ColumnsManager.GetAlarmFromRow(row);
                // Rows with no alarm, or alarms that fail the frozen-view check, are skipped.
                if (curAlarm != null&& CheckACKExist(curAlarm))
                {
                    CheckAndSubstitueEmptyComment(comment, curAlarm);
                    alarmList.Add(curAlarm);
                }
            }
            // Nothing is sent and the grid is not rebound when no row qualified.
            if (alarmList.Count > 0)
            {
                this.AckAlarms(alarmList);
                // Rebinding after the acknowledgement lets the grid hide rows whose state has
                // changed.
                GridControl.RebindForHide();
            }
        }

        /// <summary>
        /// Ack only current visible rows
        /// </summary>
        public void AckVisible(string comment)
        {
            Alarm curAlarm = null;
            List<Alarm> alarmList = new List<Alarm>();
            int heights;

            // The scroll region height includes non-row space; 42 pixels are taken off when the
            // heading shows, 17 when it does not, before counting rows.
            if (GridControl.ShowHeading)
            {
                heights = GridControl.GetGridFENTEVEX().ActiveRowScrollRegion.Height -42;
            }
            else
            {
                heights = GridControl.GetGridFENTEVEX().ActiveRowScrollRegion.Height - 17;
            }

            if (GridControl.GetGridFENTEVEX().ActiveRowScrollRegion.FirstRow == null)
            {
                return;
            }
            // Number of whole rows that fit, e.g. a 242 pixel region with heading and 20 pixel
            // rows gives (242-42)/20 = 10 rows.
            int numRow = heights / GridControl.GetGridFENTEVEX().ActiveRowScrollRegion.FirstRow.Height;
            int count = 0;
            foreach (VisibleRow visibleRow in GridControl.GetGridFENTEVEX().ActiveRowScrollRegion.VisibleRows)
            {
                // Stops once the counted limit is passed so partly shown rows past that count are
                // not acknowledged.
                count++;
                if (count > numRow)
                {
                    break;
                }

                curAlarm = GridControl.ColumnsManager.GetAlarmFromRow(visibleRow.Row);
                if (curAlarm != null && CheckACKExist(curAlarm))
                {
                    CheckAndSubstitueEmptyComment(comment, curAlarm);
                    alarmList.Add(curAlarm);
                }
            }
            if (alarmList.Count > 0)
            {
                this.AckAlarms(alarmList);
                GridControl.RebindForHide();
            }
        }
        
        /// <summary>
        /// Ack only the selected rows
        /// </summary>
        public void AckSelected(string comment)
        {
            Alarm curAlarm = null;
            List<Alarm> alarmList = new List<Alarm>();
            foreach (UltraGridRow row in GridControl.GetGridFENTEVEX().Selected.Rows)
            {
                curAlarm = GridControl.ColumnsManager.GetAlarmFromRow(row);
                if (curAlarm != null && CheckACKExist(curAlarm))
                {
                    CheckAndSubstitueEmptyComment(comment, curAlarm);
                    alarmList.Add(curAlarm);
                }
            }

            if (alarmList.Count > 0)
            {
                this.AckAlarms(alarmList);
                GridControl.RebindForHide();
            }
        }

        /// <summary>
        /// check if the comment needs to be substituted
        /// </summary>
        /// <param name="comment"></param>
        /// <param name="curAlarm"></param>
        private static void CheckAndSubstitueEmptyComment(string comment, Alarm curAlarm)
        {
            // The two fixed prefixes are kept in front of the alarm's existing comment instead of
            // replacing it; a null comment is turned into text first.
            if (comment == "Std ACK - ")
            {
                  curAlarm.AlarmComment = "Std ACK - " +StringUtil.CheckNull(curAlarm.AlarmComment);
            }
            else if (comment == "Signed ACK - ")
            {
                curAlarm.AlarmComment = "Signed ACK - " + StringUtil.CheckNull(curAlarm.AlarmComment);
            }
            else if (!string.IsNullOrEmpty(comment))
            {
                curAlarm.AlarmComment = comment;
            }
        }

        /// <summary>
        /// Ack all rows which match selected rows' type
        /// </summary>
        public void AckSelectedGroup(string comment)
        {
            List<AckRule> ackSelectList = new List<AckRule>();
            AckRule ackRule;
            foreach (UltraGridRow row in GridControl.GetGridFENTEVEX().Selected.Rows)
            {
                // One rule per selected row, so duplicate selections give duplicate rules;
                // matching stops at the first hit so this only costs time.
                ackRule = GetAckRuleFromRow(row, AckRuleType.Group);
                ackSelectList.Add(ackRule);
            }
            this.AckAlarmsByType(AckRuleType.Group,comment,ackSelectList);
        }

        /// <summary>
        /// Ack all rows which match selected rows' type
        /// </summary>
        public void AckSelectedPriority(string comment)
        {
            List<AckRule> ackSelectList = new List<AckRule>();
            AckRule ackRule;
            foreach (UltraGridRow row in GridControl.GetGridFENTEVEX().Selected.Rows)
            {
                ackRule = GetAckRuleFromRow(row, AckRuleType.Priority);
                ackSelectList.Add(ackRule);
            }
            this.AckAlarmsByType(AckRuleType.Priority,comment, ackSelectList);
        }
        /// <summary>
        /// Ack all rows which match selected rows' type
        /// </summary>
        public void AckSelectedTag(string comment)
        {
            List<AckRule> ackSelectList = new List<AckRule>();
            AckRule ackRule;
            foreach (UltraGridRow row in GridControl.GetGridFENTEVEX().Selected.Rows)
            {
                ackRule = GetAckRuleFromRow(row, AckRuleType.Tag);
                ackSelectList.Add(ackRule);
            }
            this.AckAlarmsByType(AckRuleType.Tag,comment, ackSelectList);
        }

        /// <summary>
        /// Acknowledge all rows belong to a group
        /// </summary>
        /// <param name="providerName">the provider for the group</param>
        /// <param name="groupName">the group need to be acknowledged</param>
        /// <param name="comment">acknowledge comment</param>
        public void AckGroup(string providerName, string groupName,string comment)
        {
           this.AckRows(providerName, groupName, string.Empty, 0, 0,comment);
        }

        /// <summary>
        /// Acknowledge all rows belong to a group with piority
        /// </summary>
        /// <param name="providerName">the provider for the group</param>
        /// <param name="groupName">the group for the piority</param>
        /// <param name="comment">acknowledge comment</param>
        /// <param name="fromPiority">the from piority</param>
        /// <param name="toPiority">the to piority</param>
        public void AckPriority(string providerName, string groupName,string comment, int fromPiority, int toPiority)
        {
            this.AckRows(providerName, groupName, string.Empty, fromPiority, toPiority,comment);
        }
        /// <summary>
        /// Acknowledge all rows belong to a group with piority and tag name
        /// </summary>
        /// <param name="providerName">the provider for the group</param>
        /// <param name="groupName">the group for the piority</param>
        /// <param name="tag">the tagName for the rows</param>
        /// <param name="fromPiority">the from piority</param>
        /// <param name="toPiority">the to piority</param>
        /// <param name="comment">acknowledge comment</param>
        public void AckTag(string providerName, string groupName, string tag, int fromPiority, int toPiority, string comment)
        {
            this.AckRows(providerName, groupName, tag, fromPiority, toPiority, comment);
        }

        /// <summary>
        /// Whether the alarm is in the given list
        /// </summary>
        /// <param name="alarm">the alarm need to be check</param>
        /// <param name="ackRuleList">the ack rule list</param>
        /// <param name="ackRuleType">Provider.group/Provier.group.piority/Provider.group.piority.tagname</param>
        public bool AlarmInAckRuleList(Alarm alarm, List<AckRule> ackRuleList, AckRuleType ackRuleType)
        {
            // Matches are case-insensitive; the rule type, not each rule's Item field, decides
            // which fields are compared.
            foreach (AckRule ackRule in ackRuleList)
            {
                //Provider.group
                if (ackRuleType == AckRuleType.Group)
                {
                    if (alarm.Provider.ToLower().Equals(ackRule.Provider.ToLower()) &&
                        alarm.Group.ToLower().Equals(ackRule.Group.ToLower()))
                    {
                        return true;
                    }
                }
                //Provier.group.piority
                else if (ackRuleType == AckRuleType.Priority)
                {
                    // The priority range is inclusive at both ends.
                    if (alarm.Provider.ToLower().Equals(ackRule.Provider.ToLower()) &&
                        alarm.Group.ToLower().Equals(ackRule.Group.ToLower()) && 
                        alarm.Priority >= ackRule.FromPriority && alarm.Priority <= ackRule.ToPriority)
                    {
                        return true;
                    }
                }
                //Provider.group.piority.tagname
                else if (ackRuleType == AckRuleType.Tag)
                {
                    if (alarm.Provider.ToLower().Equals(ackRule.Provider.ToLower()) &&
                        alarm.Group.ToLower().Equals(ackRule.Group.ToLower()) && 
                        alarm.Priority >= ackRule.FromPriority && alarm.Priority <= ackRule.ToPriority &&
                        alarm.TagName.ToLower().Equals(ackRule.Name.ToLower()))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Acknowledge all rows matching the provider, group, tag and priority range
        /// </summary>
        /// <param name="providerName">the provider for the group</param>
        /// <param name="groupName">the group for the rows</param>
        /// <param name="tag">the tagName for the rows, empty for any</param>
        /// <param name="fromPiority">the from piority, 0 for no lower bound</param>
        /// <param name="toPiority">the to piority, 0 for no upper bound</param>
        /// <param name="comment">acknowledge comment</param>
        private void AckRows(string providerName, string groupName, string tag, int fromPiority, int toPiority, string comment)
        {
            bool isMatch = false;
            Alarm curAlarm = null;
            List<Alarm> alarmList = new List<Alarm>();
            // A new alarm manager is created for each call and used only to resolve the provider
            // name of each alarm.
            IAlarmManager alarmManager = new AlarmManager();
            string alarmProvider;

            foreach (UltraGridRow row in GridControl.GetGridFENTEVEX().Rows)
            {
                isMatch = false;
                curAlarm = GridControl.ColumnsManager.GetAlarmFromRow(row);
                // Rows with no alarm behind them are ignored.
                if (curAlarm == null)
                {
                    continue;
                }

                // The provider here comes from the alarm manager, while rule-based matching
                // compares alarm.Provider directly.
                alarmProvider = alarmManager.GetProviderName(curAlarm);
                if (alarmProvider.ToLower().Equals(providerName.ToLower()) &&
                    curAlarm.Group.ToLower().Equals(groupName.ToLower()))
                {
                    isMatch = true;
                }
                if (isMatch && !string.IsNullOrEmpty(tag))
                {
                    isMatch = curAlarm.TagName.ToLower().Equals(tag.ToLower());
                }
                // A bound of 0 or below means no bound on that side, e.g. from 0 to 500 matches
                // any priority up to 500.
                if (isMatch && fromPiority > 0)
                {
                    isMatch = curAlarm.Priority >= fromPiority;
                }
                if (isMatch && toPiority > 0)
                {
                    isMatch = curAlarm.Priority <= toPiority;
                }
                if (isMatch && CheckACKExist(curAlarm))
                {
                    // Like the other paths, this one applies the frozen-view check before
                    // adding the alarm.
                    CheckAndSubstitueEmptyComment(comment, curAlarm);
                    alarmList.Add(curAlarm);
                }
            }
            if (alarmList.Count > 0)
            {
                this.AckAlarms(alarmList);
                GridControl.RebindForHide();
            }
        }

        /// <summary>
        /// Build an ack rule from the cells of a grid row
        /// </summary>
        /// <param name="row">the grid row</param>
        /// <param name="ackRuleType">Provider.group/Provier.group.piority/Provider.group.piority.tagname</param>
        private AckRule GetAckRuleFromRow(UltraGridRow row, AckRuleType ackRuleType)
        {
            AckRule ackRule = new AckRule();
            if (ackRuleType == AckRuleType.Tag)
            {
                ackRule.Item = AckRuleType.Tag.ToString();
                ackRule.Provider = row.Cells["Provider"].Text;
                ackRule.Group = row.Cells["Group"].Text;
                // Priority cell text must parse as an integer, otherwise int.Parse throws; from
                // and to are the same value, so only that exact priority matches.
                ackRule.FromPriority = int.Parse(row.Cells["Priority"].Text);
                ackRule.ToPriority = int.Parse(row.Cells["Priority"].Text);
                ackRule.Name = row.Cells["Name"].Text;
            }
            else if (ackRuleType == AckRuleType.Priority)
            {
                ackRule.Item = AckRuleType.Priority.ToString();
                ackRule.Provider = row.Cells["Provider"].Text;
                ackRule.Group = row.Cells["Group"].Text;
                ackRule.FromPriority = int.Parse(row.Cells["Priority"].Text);
                ackRule.ToPriority = int.Parse(row.Cells["Priority"].Text);
            }
            else if (ackRuleType == AckRuleType.Group)
            {
                ackRule.Item = AckRuleType.Group.ToString();
                ackRule.Provider = row.Cells["Provider"].Text;
                ackRule.Group = row.Cells["Group"].Text;
            }
            return ackRule;
        }

        /// <summary>
        /// Acknowledge all rows which match one of the given ack rules
        /// </summary>
        /// <param name="ackRuleType">Provider.group/Provier.group.piority/Provider.group.piority.tagname</param>
        /// <param name="comment">acknowledge comment</param>
        /// <param name="ackRuleList">the ack rule list</param>
        private void AckAlarmsByType(AckRuleType ackRuleType, string comment, List<AckRule> ackRuleList)
        {
            Alarm curAlarm = null;
            List<Alarm> alarmList = new List<Alarm>();
            bool inList;

            foreach (UltraGridRow row in GridControl.GetGridFENTEVEX().Rows)
            {
                curAlarm = GridControl.ColumnsManager.GetAlarmFromRow(row);
                // The frozen-view check runs before the rule match, so alarms not shown in a
                // frozen view are never acknowledged.
                if (curAlarm != null && CheckACKExist(curAlarm))
                {
                    inList = AlarmInAckRuleList(curAlarm, ackRuleList, ackRuleType);
                    if (inList)
                    {
                        CheckAndSubstitueEmptyComment(comment, curAlarm);
                        alarmList.Add(curAlarm);
                    }
                }
            }
            if (alarmList.Count > 0)
            {
                this.AckAlarms(alarmList);
                GridControl.RebindForHide();
            }
        }

        /// <summary>
        /// Set the operator information on the alarms and acknowledge them
        /// </summary>
        /// <param name="alarmList">alarms to be acknowledged</param>
        private bool AckAlarms(List<Alarm> alarmList)
        {
            IDistributeAlarmManager distributeAlarmManager = new DistributeAlarmManager(GridControl.GetDataProvider());
            string operatorName = string.Empty;
            string operatorFullName = string.Empty;
            string operatorDomain = string.Empty;

            // For a signed acknowledgement the operator comes from the signature login, otherwise
            // from the UI context.
            if (GridControl.IsSignatureComment)
            {
                if (GridControl.SigLoginOperatorName.Contains("\\"))
                {
                    string loginName = GridControl.SigLoginOperatorName;
                    string[] nameParts = loginName.Split(new char[] { '\\' });
                    // If the split does not give two parts, all three operator fields stay empty.
                    if (nameParts != null && nameParts.Length > 1)
                    {
                        operatorName = nameParts[1];
                        operatorFullName = GridControl.SigLoginOperatorName;
                        operatorDomain = nameParts[0];
                    }
                }
                else
                {
                    operatorName = GridControl.SigLoginOperatorName;
                    operatorFullName = GridControl.SigLoginOperatorName;
                    operatorDomain = GridControl.SigLoginOpeatorDomain;
                }
            }
            else
            {
                // Each context value is read separately; a missing one leaves its field as an
                // empty string.
                if (GridControl.UIContext.GetParameter(ContextKey.LoginOperator.ToString()) != null)
                {
                    operatorName = GridControl.UIContext.GetParameter(ContextKey.LoginOperator.ToString()).ToString();
                }
                if (GridControl.UIContext.GetParameter(ContextKey.LoginOperatorName.ToString()) != null)
                {
                    operatorFullName = GridControl.UIContext.GetParameter(ContextKey.LoginOperatorName.ToString()).ToString();
                }
                if (GridControl.UIContext.GetParameter(ContextKey.LoginOperatorDomain.ToString()) != null)
                {
                    operatorDomain = GridControl.UIContext.GetParameter(ContextKey.LoginOperatorDomain.ToString()).ToString();
                }
            }

            foreach (Alarm alarm in alarmList)
            {
                alarm.Operator = operatorName;
                alarm.OperatorFullName = operatorFullName;
                alarm.OperatorDomain = operatorDomain;
            }

            // The signature state is cleared before sending, so one signature covers only this
            // single acknowledgement.
            GridControl.SigLoginOperatorName = string.Empty;
            GridControl.SigLoginOpeatorDomain = string.Empty;
            GridControl.IsSignatureComment = false;
            GridControl.IsSmartCardLogin = false;

            // Always returns true; any failure in sending surfaces only through the call itself.
            distributeAlarmManager.AckAlarms(alarmList);
            return true;
        }

        /// <summary>
        /// To determine if the ACK operation needs to be performed
        /// </summary>
        /// <param name="alarm">Alarm need to be acknowledged</param>
        private bool CheckACKExist(Alarm alarm)
        {
            // When the view is not frozen every alarm passes; when frozen, only alarms still shown
            // are acknowledged.
            if (GridControl.AlarmStatusManager.IsFrozen())
            {
                Alarm visibleAlarm = GridControl.ColumnsManager.GetVisibleAlarmExist(alarm);
                if (null == visibleAlarm)
                {
                    return false;
                }

                string state = visibleAlarm.State.Trim();
                // State comparison is case-insensitive and trims spaces; only the three
                // unacknowledged states qualify.
                if (string.Compare(state, "unack", true) == 0 || string.Compare(state, "unack_rtn", true) == 0
                    || string.Compare(state, "unack_alm", true) == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }
    }
}
