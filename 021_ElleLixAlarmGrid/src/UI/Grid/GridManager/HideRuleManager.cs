/*
 * Keeps the grid's list of hide rules in the UI context under the HideRule key and turns grid rows
 * or script parameters into new rules. Each Hide method builds a list of rules of one kind and
 * hands it to HideAlarmsByType. That method merges the list into the stored one, enforces a cap of
 * 300 rules and calls RebindForHide on the grid. The stored list is read back three ways:
 * GetRowFilter turns it into a row filter expression, IsHiddenAlarm tests one alarm against it,
 * and FilterHiddenAlarms splits a list of alarms and records the hidden ones under the HiddenAlarm
 * key. A rule's Item string names its kind, and the kind decides which fields take part in
 * matching.
 */
using System;
using System.Collections.Generic;

using ElleLix.AlarmGrid.Common;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.Logic.RuleManager;
using ElleLix.AlarmGrid.UI.Shared.Util;

using Infragistics.Win.UltraWinGrid;

using System.Text;
using Constants = ElleLix.AlarmGrid.Common.Constants;

namespace ElleLix.AlarmGrid.UI.Grid.GridManager
{
    /// <summary>
    /// HideRule management
    /// </summary>
    public class HideRuleManager : BaseManager
    {
        #region Constructor

        /// <summary>
        /// When user calls this method, the private construct is called.     
        /// This will cause the contrustor of its derived class is not excute
        /// causing the exception: Internal Error: base not set in constructor
        /// </summary>
        private HideRuleManager() { }

        /// <summary>
        /// Every method reaches the grid, its UI context and its rebind call through GridControl,
        /// so it must be set here before any other call.
        /// </summary>
        public HideRuleManager(AlarmClient controlGrid)
        {
            GridControl = controlGrid;
        }

        #endregion

        #region Methods


        /// <summary>
        /// Hide all
        /// </summary>
        public void HideAll()
        {
            // Takes every row in the grid's Rows collection, not only those on screen, and makes a
            // Record rule for each, so each row is matched on all of its fields.
            List<HideRule> hideRuleList = new List<HideRule>();
            HideRule hideRule;
            foreach (UltraGridRow row in this.GridControl.GetGridFENTEVEX().Rows)
            {
                hideRule = GetHideRuleFromRow(row, Constants.HideRuleType.Record);
                hideRuleList.Add(hideRule);
            }
            this.HideAlarmsByType(Constants.HideRuleType.Record, hideRuleList);
        }

        /// <summary>
        /// Hide Visible
        /// </summary>
        public void HideVisible()
        {
            List<HideRule> hideRuleList = new List<HideRule>();
            int gridHeight;
            // The usable height is the scroll region height less 17, and less a further 25 when
            // ShowHeading is set; for example, a 300-pixel region with the heading shown gives
            // 258.
            if (GridControl.ShowHeading)
            {
                gridHeight = this.GridControl.GetGridFENTEVEX().ActiveRowScrollRegion.Height - 17 -25 ;
            }
            else
            {
                gridHeight = this.GridControl.GetGridFENTEVEX().ActiveRowScrollRegion.Height - 17;
            }
            // An empty grid has no first row and nothing to hide.
            if (this.GridControl.GetGridFENTEVEX().ActiveRowScrollRegion.FirstRow == null)
            {
                return;
            }
            // This uses integer division, so a row that is only partly visible is not counted. A
            // first row of height zero makes it divide by zero.
            int maxVisibleRowCount = gridHeight
                                   / this.GridControl.GetGridFENTEVEX().ActiveRowScrollRegion.FirstRow.Height;
            int rowCount = 0;
            // The counter caps the loop at maxVisibleRowCount entries whatever VisibleRows holds;
            // the check runs before a rule is made, so entry maxVisibleRowCount+1 is the first one
            // skipped.
            foreach (VisibleRow visibleRow in this.GridControl.GetGridFENTEVEX().ActiveRowScrollRegion.VisibleRows)
            {
                rowCount++;
                if (rowCount > maxVisibleRowCount)
                {
                    break;
                }
                HideRule hideRule = GetHideRuleFromRow(visibleRow.Row, Constants.HideRuleType.Record);
                hideRuleList.Add(hideRule);
            }
            this.HideAlarmsByType(Constants.HideRuleType.Record, hideRuleList);
        }

        /// <summary>
        /// Hide Selected
        /// </summary>
        public void HideSelected()
        {
            // Uses the grid's current selection; with nothing selected the list is empty and
            // HideAlarmsByType still stores the list and rebinds, unless the stored list is
            // already over the cap.
            List<HideRule> hideRuleList = new List<HideRule>();
            HideRule hideRule;
            foreach (UltraGridRow row in this.GridControl.GetGridFENTEVEX().Selected.Rows)
            {
                hideRule = GetHideRuleFromRow(row, Constants.HideRuleType.Record);
                hideRuleList.Add(hideRule);
            }
            this.HideAlarmsByType(Constants.HideRuleType.Record, hideRuleList);
        }

        /// <summary>
        /// Hide Selected Group
        /// </summary>
        public void HideSelectedGroup()
        {
            // Same as HideSelected, but each selected row yields a Group rule carrying only node,
            // provider and group, so matching ignores priority, tag, class and type.
            List<HideRule> hideRuleList = new List<HideRule>();
            HideRule hideRule;
            foreach (UltraGridRow row in this.GridControl.GetGridFENTEVEX().Selected.Rows)
            {
                hideRule = GetHideRuleFromRow(row, Constants.HideRuleType.Group);
                hideRuleList.Add(hideRule);
            }
            this.HideAlarmsByType(Constants.HideRuleType.Group, hideRuleList);
        }

        /// <summary>
        /// Hide Selected Priority
        /// </summary>
        public void HideSelectedPriority()
        {
            // Each selected row yields a Priority rule whose range starts and ends at that row's
            // priority.
            List<HideRule> hideRuleList = new List<HideRule>();
            HideRule hideRule;
            foreach (UltraGridRow row in this.GridControl.GetGridFENTEVEX().Selected.Rows)
            {
                hideRule = GetHideRuleFromRow(row, Constants.HideRuleType.Priority);
                hideRuleList.Add(hideRule);
            }
            this.HideAlarmsByType(Constants.HideRuleType.Priority, hideRuleList);
        }

        /// <summary>
        /// Hide Selected Tag
        /// </summary>
        public void HideSelectedTag()
        {
            // Each selected row yields a Tag rule, which adds the row's Name to the Priority
            // rule's fields.
            List<HideRule> hideRuleList = new List<HideRule>();
            HideRule hideRule;
            foreach (UltraGridRow row in this.GridControl.GetGridFENTEVEX().Selected.Rows)
            {
                hideRule = GetHideRuleFromRow(row, Constants.HideRuleType.Tag);
                hideRuleList.Add(hideRule);
            }
            this.HideAlarmsByType(Constants.HideRuleType.Tag, hideRuleList);
        }


        /// <summary>
        /// Unhide all
        /// </summary>
        public void UnHideAll()
        {
            // Storing null drops every rule, since GetHideRuleList turns a missing list into an
            // empty one and GetHideRuleCount then returns 0; the rebind runs with no rules.
            this.GridControl.UIContext.AddParameter(Constants.ContextKey.HideRule.ToString(), null);
            this.GridControl.RebindForHide();
        }


        /// <summary>
        /// Hide Group
        /// </summary>
        /// <param name="providerName"></param>
        /// <param name="groupName"></param>
        public void HideGroup(string providerName, string groupName)
        {
            // Rules come from RuleManager.GetHideRuleListFromParameters, with node and provider
            // split out of providerName by the helpers below; the group form passes 0 for both
            // priorities and null for the tag.
            IRuleManager hlmgr = new RuleManager();
            List<HideRule> hideRuleList = hlmgr.GetHideRuleListFromParameters(GetNodeFromScriptProvider(providerName),
                                                                              GetProviderFromScriptProvider(
                                                                                  providerName), groupName, 0, 0, null,
                                                                              Constants.HideRuleType.Group);
            this.HideAlarmsByType(Constants.HideRuleType.Group, hideRuleList);
        }

        /// <summary>
        /// Hide Priority
        /// </summary>
        /// <param name="providerName"></param>
        /// <param name="groupName"></param>
        /// <param name="fromPiority"></param>
        /// <param name="toPiority"></param>
        public void HidePriority(string providerName, string groupName, int fromPiority, int toPiority)
        {
            IRuleManager hlmgr = new RuleManager();
            // The priority form passes the given range and a null tag.
            List<HideRule> hideRuleList = hlmgr.GetHideRuleListFromParameters(GetNodeFromScriptProvider(providerName),
                                                                              GetProviderFromScriptProvider(
                                                                                  providerName), groupName, fromPiority,
                                                                              toPiority, null,
                                                                              Constants.HideRuleType.Priority);
            this.HideAlarmsByType(Constants.HideRuleType.Priority, hideRuleList);
        }

        /// <summary>
        /// Hide Tag
        /// </summary>
        /// <param name="providerName"></param>
        /// <param name="groupName"></param>
        /// <param name="tag"></param>
        /// <param name="fromPiority"></param>
        /// <param name="toPiority"></param>
        public void HideTag(string providerName, string groupName, string tag, int fromPiority, int toPiority)
        {
            IRuleManager hlmgr = new RuleManager();
            // The tag form passes both the priority range and the tag name.
            List<HideRule> hideRuleList = hlmgr.GetHideRuleListFromParameters(GetNodeFromScriptProvider(providerName),
                                                                              GetProviderFromScriptProvider(
                                                                                  providerName), groupName, fromPiority,
                                                                              toPiority, tag,
                                                                              Constants.HideRuleType.Tag);
            this.HideAlarmsByType(Constants.HideRuleType.Tag, hideRuleList);
        }

        /// <summary>
        /// Get HideRule from a row
        /// </summary>
        /// <param name="row"></param>
        /// <param name="hideRuleType"></param>
        /// <returns></returns>
        public HideRule GetHideRuleFromRow(UltraGridRow row, Constants.HideRuleType hideRuleType)
        {
            // The row must be bound to a DataRowView, or the cast throws InvalidCastException.
            // Node is copied for every kind, and the other fields depend on the kind.
            System.Data.DataRowView rowData = (System.Data.DataRowView)row.ListObject;
            HideRule hideRule = new HideRule();
            hideRule.Node = rowData["Node"].ToString();
            if (hideRuleType == Constants.HideRuleType.Record)
            {
                hideRule.Item = Constants.HideRuleType.Record.ToString();
                hideRule.Provider = rowData["Provider"].ToString();
                hideRule.Group = rowData["Group"].ToString();
                // Both ends of the range take the row's own priority, so the rule covers exactly
                // that value; int.Parse throws if the Priority cell text is not an integer.
                hideRule.FromPriority = int.Parse(rowData["Priority"].ToString());
                hideRule.ToPriority = int.Parse(rowData["Priority"].ToString());
                hideRule.Name = rowData["Name"].ToString();
                // Class and Type come from the ClassBak and TypeBak columns, which are the same
                // columns GetRowFilter tests.
                hideRule.Class = rowData["ClassBak"].ToString();
                hideRule.Type = rowData["TypeBak"].ToString();
            }
            else if (hideRuleType == Constants.HideRuleType.Tag)
            {
                hideRule.Item = Constants.HideRuleType.Tag.ToString();
                hideRule.Provider = rowData["Provider"].ToString();
                hideRule.Group = rowData["Group"].ToString();
                hideRule.FromPriority = int.Parse(rowData["Priority"].ToString());
                hideRule.ToPriority = int.Parse(rowData["Priority"].ToString());
                hideRule.Name = rowData["Name"].ToString();
            }
            else if (hideRuleType == Constants.HideRuleType.Priority)
            {
                hideRule.Item = Constants.HideRuleType.Priority.ToString();
                hideRule.Provider = rowData["Provider"].ToString();
                hideRule.Group = rowData["Group"].ToString();
                hideRule.FromPriority = int.Parse(rowData["Priority"].ToString());
                hideRule.ToPriority = int.Parse(rowData["Priority"].ToString());
            }
            else if (hideRuleType == Constants.HideRuleType.Group)
            {
                hideRule.Item = Constants.HideRuleType.Group.ToString();
                hideRule.Provider = rowData["Provider"].ToString();
                hideRule.Group = rowData["Group"].ToString();
            }
            // A kind not handled above returns a rule with only Node assigned here.
            return hideRule;
        }



        #endregion

        #region Private Methods
        /// <summary>
        /// Copies the references into a new list, so adding to the original afterwards leaves the
        /// copy unchanged; the HideRule objects themselves are shared by both lists.
        /// </summary>
        private List<HideRule> CloneHideRuleList(List<HideRule> hideRuleList)
        {
            List<HideRule> clonedList = new List<HideRule>();
            foreach (HideRule rule in hideRuleList)
            {
                clonedList.Add(rule);
            }
            return clonedList;
        }
        /// <summary>
        /// Hide alarms by type
        /// </summary>
        /// <param name="hideRuleType"></param>
        /// <param name="selectedHideRuleList"></param>
        private void HideAlarmsByType(Constants.HideRuleType hideRuleType, List<HideRule> selectedHideRuleList)
        {
            List<HideRule> hideRuleList = this.GetHideRuleList();
            // The copy is taken before any new rule is added, so it holds the rules as they were
            // and can be put back if the cap is exceeded.
            List<HideRule> hideRuleListCloned = this.CloneHideRuleList(hideRuleList); 
            IRuleManager hlmgr = new RuleManager();
            bool bAlreadyExist; 
            foreach (HideRule rule in selectedHideRuleList)
            {
                // Each candidate is checked against the list as it grows, so a rule added earlier
                // in this loop counts as existing too; the match test itself is
                // RuleManager.HideRuleInHideRuleList.
                bAlreadyExist = hlmgr.HideRuleInHideRuleList(rule, hideRuleList);
                if (!bAlreadyExist)
                {
                    hideRuleList.Add(rule);
                }
            }
            // More than 300 rules rejects the whole request. For example, 298 stored plus 5 new
            // gives 303, so the earlier 298 are stored back, an error is logged and no rebind
            // happens; exactly 300 is accepted.
            if (hideRuleList != null && hideRuleList.Count > 300)
            {
                this.GridControl.UIContext.AddParameter(Constants.ContextKey.HideRule.ToString(), hideRuleListCloned);
                MessageUtil.LogErrorMessage(FENTEVEX_Error.Error_HideAlarm);
                return;
            }
            else
            {
                //Update HideRule to UIContext
                this.GridControl.UIContext.AddParameter(Constants.ContextKey.HideRule.ToString(), hideRuleList);
                this.GridControl.RebindForHide();
            }
        }

        /// <summary>
        /// Get HideRuleList
        /// </summary>
        /// <returns></returns>
        private List<HideRule> GetHideRuleList()
        {
            // Returns what the context holds under the HideRule key when it is a List<HideRule>;
            // otherwise it returns a new empty list, which is not written back to the context.
            List<HideRule> hideRuleList = this.GridControl.UIContext.GetParameter(Constants.ContextKey.HideRule.ToString()) as List<HideRule>;
            if (hideRuleList == null)
            {
                hideRuleList = new List<HideRule>();
            }
            return hideRuleList;
        }

        /// <summary>
        /// Escape a value for use inside a quoted row filter literal
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeFilterValue(string value)
        {
            // Doubles each single quote so the value stays inside its quoted literal, so it's
            // becomes it''s. A null value stays null, and AppendFormat writes it as nothing,
            // giving ''.
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''");
        }
        #endregion

        #region Public methods for HideRule check
        /// <summary>
        /// Filter hidden alarms from a list of alarms
        /// </summary>
        /// <param name="visibleAlarmList"></param>
        /// <returns></returns>
        public List<Entity.Alarm.Alarm> FilterHiddenAlarms(List<Entity.Alarm.Alarm> visibleAlarmList)
        {
            IRuleManager hlmgr = new RuleManager();
            // RuleManager does the matching. The hidden list is then the input minus every alarm
            // found in the filtered result, found with List.Contains and so relying on the alarm
            // type's Equals.
            List<Entity.Alarm.Alarm> filterdVisibleAlarmList = hlmgr.FilterByHideRuleList(visibleAlarmList, this.GetHideRuleList());
            List<Entity.Alarm.Alarm> hiddenAlarmList = new List<Entity.Alarm.Alarm>();
            // Equal counts mean nothing was removed, so the subtraction is skipped and an empty
            // hidden list is stored.
            if (filterdVisibleAlarmList.Count != visibleAlarmList.Count)
            {
                hiddenAlarmList.AddRange(visibleAlarmList);
                foreach (Entity.Alarm.Alarm alarm in visibleAlarmList)
                {
                    if (filterdVisibleAlarmList.Contains(alarm))
                    {
                        hiddenAlarmList.Remove(alarm);
                    }
                }
            }
            // The HiddenAlarm entry is overwritten on every call, even with an empty list.
            this.GridControl.UIContext.AddParameter(Constants.ContextKey.HiddenAlarm.ToString(), hiddenAlarmList);
            return filterdVisibleAlarmList;
        }

        /// <summary>
        /// Check whether the alarm has been hided
        /// </summary>
        /// <param name="alarm"></param>
        /// <returns></returns>
        public bool IsHiddenAlarm(Entity.Alarm.Alarm alarm)
        {
            // Rules are tested in turn and the first match returns true. Item and the fields are
            // compared case-insensitively through ToLower, so a null field on the alarm or the
            // rule throws NullReferenceException.
            List<HideRule> hideRuleList = GetHideRuleList();
            foreach (HideRule hideRule in hideRuleList)
            {
                //Record
                if (hideRule.Item.ToLower().Equals(Constants.HideRuleType.Record.ToString().ToLower()))
                {
                    // A Record rule must match provider, group, tag name, class, type and node,
                    // with the priority inside the rule's range.
                    if (alarm.Provider.ToLower().Equals(hideRule.Provider.ToLower())
                        && alarm.Group.ToLower().Equals(hideRule.Group.ToLower())
                        && alarm.Priority >= hideRule.FromPriority
                        && alarm.Priority <= hideRule.ToPriority
                        && alarm.TagName.ToLower().Equals(hideRule.Name.ToLower())
                        && alarm.Class.ToLower().Equals(hideRule.Class.ToLower())
                        && alarm.Type.ToLower().Equals(hideRule.Type.ToLower()) 
                        &&alarm.Node.ToLower().Equals(hideRule.Node.ToLower()))
                    {
                        return true;
                    }
                }
                //Tag
                else if (hideRule.Item.ToLower().Equals(Constants.HideRuleType.Tag.ToString().ToLower()))
                {
                    // A Tag rule matches like a Record rule but ignores class and type.
                    if (alarm.Provider.ToLower().Equals(hideRule.Provider.ToLower())
                        && alarm.Group.ToLower().Equals(hideRule.Group.ToLower())
                        && alarm.Priority >= hideRule.FromPriority
                        && alarm.Priority <= hideRule.ToPriority 
                        && alarm.TagName.ToLower().Equals(hideRule.Name.ToLower()) 
                        && alarm.Node.ToLower().Equals(hideRule.Node.ToLower()))
                    {
                        return true;
                    }
                }
                //Priority
                else if (hideRule.Item.ToLower().Equals(Constants.HideRuleType.Priority.ToString().ToLower()))
                {
                    // A Priority rule matches provider, group and node, with the priority inside
                    // the range.
                    if (alarm.Provider.ToLower().Equals(hideRule.Provider.ToLower())
                        && alarm.Group.ToLower().Equals(hideRule.Group.ToLower())
                        && alarm.Priority >= hideRule.FromPriority
                        && alarm.Priority <= hideRule.ToPriority 
                        && alarm.Node.ToLower().Equals(hideRule.Node.ToLower()))
                    {
                        return true;
                    }
                }
                //Group
                else if (hideRule.Item.ToLower().Equals(Constants.HideRuleType.Group.ToString().ToLower()))
                {
                    // A Group rule matches on provider, group and node only.
                    if (alarm.Provider.ToLower().Equals(hideRule.Provider.ToLower())
                        && alarm.Group.ToLower().Equals(hideRule.Group.ToLower())
                         && alarm.Node.ToLower().Equals(hideRule.Node.ToLower()))
                    {
                        return true;
                    }
                }
            }
            // An empty rule list, or rules whose Item names no known kind, leaves the alarm not
            // hidden.
            return false;
        }


        /// <summary>
        /// Get Row Filter condition for data binding
        /// </summary>
        /// <returns></returns>
        public string GetRowFilter()
        {
            // Starting from (1=1) lets every rule append AND (NOT (...)) the same way; with no
            // rules the filter stays (1=1), which keeps every row.
            StringBuilder rowFilter = new StringBuilder("(1=1)");
            List<HideRule> hideRuleList = this.GetHideRuleList();
            foreach (HideRule hideRule in hideRuleList)
            {
                // Item is compared ordinally here, so unlike IsHiddenAlarm its case must match the
                // enum name exactly; a rule whose case differs adds nothing to the filter.
                if (string.CompareOrdinal(hideRule.Item, Constants.HideRuleType.Record.ToString()) == 0)
                {
                    rowFilter.AppendFormat(" AND (NOT (Provider='{0}'", EscapeFilterValue(hideRule.Provider));
                    rowFilter.AppendFormat(" AND Group='{0}'", EscapeFilterValue(hideRule.Group));
                    rowFilter.AppendFormat(" AND Node='{0}'", EscapeFilterValue(hideRule.Node));                   
                    // Priorities are written as bare numbers, while text fields are quoted and
                    // escaped.
                    rowFilter.AppendFormat(" AND Priority>={0}", hideRule.FromPriority);
                    rowFilter.AppendFormat(" AND Priority<={0}", hideRule.ToPriority);
                    rowFilter.AppendFormat(" AND Name='{0}'", EscapeFilterValue(hideRule.Name));    
                    rowFilter.AppendFormat(" AND ClassBak='{0}'", EscapeFilterValue(hideRule.Class));   
                    rowFilter.AppendFormat(" AND TypeBak='{0}'))", EscapeFilterValue(hideRule.Type));  
                }
                else if (string.CompareOrdinal(hideRule.Item, Constants.HideRuleType.Tag.ToString()) == 0)
                {
                    rowFilter.AppendFormat(" AND (NOT (Provider='{0}'", EscapeFilterValue(hideRule.Provider));
                    rowFilter.AppendFormat(" AND Node='{0}'", EscapeFilterValue(hideRule.Node));
                    rowFilter.AppendFormat(" AND Group='{0}'", EscapeFilterValue(hideRule.Group));
                    rowFilter.AppendFormat(" AND Priority>={0}", hideRule.FromPriority);
                    rowFilter.AppendFormat(" AND Priority<={0}", hideRule.ToPriority);
                    rowFilter.AppendFormat(" AND Name='{0}'))", EscapeFilterValue(hideRule.Name));      
                }
                else if (string.CompareOrdinal(hideRule.Item, Constants.HideRuleType.Priority.ToString()) == 0)
                {
                    rowFilter.AppendFormat(" AND (NOT (Provider='{0}'", EscapeFilterValue(hideRule.Provider));
                    rowFilter.AppendFormat(" AND Node='{0}'", EscapeFilterValue(hideRule.Node));
                    rowFilter.AppendFormat(" AND Group='{0}'", EscapeFilterValue(hideRule.Group));
                    rowFilter.AppendFormat(" AND Priority>={0}", hideRule.FromPriority);
                    rowFilter.AppendFormat(" AND Priority<={0}))", hideRule.ToPriority);   
                }
                else if (string.CompareOrdinal(hideRule.Item, Constants.HideRuleType.Group.ToString()) == 0)
                {
                    rowFilter.AppendFormat(" AND (NOT (Provider='{0}'", EscapeFilterValue(hideRule.Provider));
                    rowFilter.AppendFormat(" AND Node='{0}'", EscapeFilterValue(hideRule.Node));
                    // A Group rule for provider P, node N and group G adds AND (NOT (Provider='P'
                    // AND Node='N' AND Group='G')).
                    rowFilter.AppendFormat(" AND Group='{0}'))", EscapeFilterValue(hideRule.Group));
      
                }
            }
            return rowFilter.ToString();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// \\NodeA\ProvB gives ProvB, \ProvB gives ProvB, and text without a leading backslash
        /// gives an empty string. With two backslashes but no second part, as in \\NodeA, the text
        /// after the backslashes is returned.
        /// </summary>
        private string GetProviderFromScriptProvider(string scriptProvider)
        {
            string provider = "";
            if (scriptProvider.IndexOf(@"\\") == 0)
            {
                provider = scriptProvider.Substring(2);
                string[] strs = provider.Split(new string[] { @"\" }, StringSplitOptions.None);
                if (strs.Length >= 2)
                {
                    provider = strs[1];
                }
            }
            else if (scriptProvider.IndexOf(@"\") == 0)
            {
                provider = scriptProvider.Substring(1);
            }

            return provider;
        }

        /// <summary>
        /// \\NodeA\ProvB gives NodeA, and \\NodeA alone gives an empty string. Otherwise a single
        /// leading backslash is stripped; any name but galaxy, compared in lower case, gives the
        /// local host name from Dns.GetHostName, and galaxy gives an empty string.
        /// </summary>
        private string GetNodeFromScriptProvider(string scriptProvider)
        {
            string nodeName = "";
            string provider = "";
            if (scriptProvider.IndexOf(@"\\") == 0)
            {
                provider = scriptProvider.Substring(2);
                string[] strs = provider.Split(new string[] { @"\" }, StringSplitOptions.None);
                if (strs.Length >= 2)
                {
                    nodeName = strs[0];
                }
            }
            else
            {
                if (scriptProvider.IndexOf(@"\") == 0)
                {
                    provider = scriptProvider.Substring(1);
                }
                // Without a leading backslash, provider stays empty here, so even plain galaxy
                // resolves to the host name.
                if (provider.ToLower() != "galaxy")
                {
                    nodeName = System.Net.Dns.GetHostName();
                }
                else
                {
                    nodeName = "";
                }
            }
            return nodeName;
        }

        /// <summary>
        /// Get hide rule count.
        /// </summary>
        /// <returns></returns>
        public int GetHideRuleCount()
        {
            // Reads the context directly and returns 0 when no list is stored.
            List<HideRule> hideRules = this.GridControl.UIContext.GetParameter(Constants.ContextKey.HideRule.ToString())as List<HideRule>;
            if (hideRules == null)
            {
                return 0;
            }
            else
            {
                return hideRules.Count;
            }
        }
        #endregion
    }
}
