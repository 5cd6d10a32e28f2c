/*
 * Decides whether alarms are covered by hide rules, where each rule's Item string names one of
 * four types that compare fewer and fewer fields. Record checks provider, group, priority range,
 * tag name, class, type and node; Tag drops class and type; Priority also drops the tag name;
 * Group keeps only provider, group and node. FilterByHideRuleList applies a rule list to alarms,
 * AlarmInHideRuleList tests one alarm against rules of a chosen type, HideRuleInHideRuleList
 * checks whether a list already covers a rule, and GetHideRuleListFromParameters builds a one-rule
 * list. The class keeps no state, so calls need no order.
 */
using System;
using System.Collections.Generic;

using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Entity.Alarm;
using ElleLix.AlarmGrid.Entity.Configuration;
namespace ElleLix.AlarmGrid.Logic.RuleManager
{
    /// <summary>
    /// Used to implemnt IRuleManager
    /// </summary>
    public class RuleManager : IRuleManager
    {
        /// <summary>
        /// To filter out the alarms from list by specified hide rule list
        /// </summary>
        /// <param name="alarmList">alarm list</param>
        /// <param name="hideRuleList">hide rule list</param>
        /// <returns>list of alarms</returns>
        public List<Alarm> FilterByHideRuleList(List<Alarm> alarmList,
                                                      List<HideRule> hideRuleList)
        {
            // Works on a copy so the caller's list is not changed and alarmList can still be
            // enumerated while matches are removed; with an empty rule list the copy holds every
            // alarm.
            List<Alarm> workingAlarmList = new List<Alarm>();
            workingAlarmList.AddRange(alarmList);

            foreach (Alarm alarm in alarmList)
            {
                // Item is compared ordinally here, so it must match the HideRuleType name with the
                // same case; a rule with any other Item is skipped. The field comparisons use
                // string.Compare with ignoreCase, under which two nulls count as equal.
                foreach (HideRule hideRule in hideRuleList)
                {
                    //hide alarm record
                    if (string.CompareOrdinal(hideRule.Item, HideRuleType.Record.ToString()) == 0)
                    {
                        // Priority bounds are inclusive: a rule with range 100 to 200 covers
                        // priorities 100 and 200.
                        if (string.Compare(alarm.Provider, hideRule.Provider, true) == 0 &&
                            string.Compare(alarm.Group, hideRule.Group, true) == 0 &&
                            alarm.Priority >= hideRule.FromPriority &&
                            alarm.Priority <= hideRule.ToPriority &&
                            string.Compare(alarm.TagName, hideRule.Name, true) == 0 &&
                            string.Compare(alarm.Class, hideRule.Class, true) == 0 &&
                            string.Compare(alarm.Type, hideRule.Type, true) == 0 &&
                            string.Compare(alarm.Node, hideRule.Node, true) == 0)
                        {
                            // List.Remove drops one entry equal to this alarm, and break stops at
                            // the first matching rule, so each visit of an alarm removes at most
                            // one entry.
                            workingAlarmList.Remove(alarm);
                            break;
                        }
                    }

                    else if (string.CompareOrdinal(hideRule.Item, HideRuleType.Tag.ToString()) == 0)
                    {
                        // Tag rules skip class and type, so one rule covers all alarms of that tag
                        // in the range on the same provider, group and node.
                        if (string.Compare(alarm.Provider, hideRule.Provider, true) == 0 &&
                            string.Compare(alarm.Group, hideRule.Group, true) == 0 &&
                            alarm.Priority >= hideRule.FromPriority &&
                            alarm.Priority <= hideRule.ToPriority &&
                            string.Compare(alarm.TagName, hideRule.Name, true) == 0 &&
                            string.Compare(alarm.Node, hideRule.Node, true) == 0)
                        {
                            workingAlarmList.Remove(alarm);
                            break;
                        }
                    }

                    //hide alarm priority
                    else if (string.CompareOrdinal(hideRule.Item, HideRuleType.Priority.ToString()) == 0)
                    {
                        // An alarm of priority 250 matches a Priority rule from 200 to 300 on the
                        // same provider, group and node, whatever its tag name.
                        if (string.Compare(alarm.Provider, hideRule.Provider, true) == 0 &&
                            string.Compare(alarm.Group, hideRule.Group, true) == 0 &&
                            alarm.Priority >= hideRule.FromPriority &&
                            alarm.Priority <= hideRule.ToPriority &&
                            string.Compare(alarm.Node, hideRule.Node, true) == 0)
                        {
                            workingAlarmList.Remove(alarm);
                            break;
                        }
                    }

                    //hide alarm group
                    else if (string.CompareOrdinal(hideRule.Item, HideRuleType.Group.ToString()) == 0)
                    {
                        // Group rules ignore priority, so the rule's FromPriority and ToPriority
                        // are not read.
                        if (string.Compare(alarm.Provider, hideRule.Provider, true) == 0 &&
                            string.Compare(alarm.Group, hideRule.Group, true) == 0 &&
                            string.Compare(alarm.Node, hideRule.Node, true) == 0)
                        {
                            workingAlarmList.Remove(alarm);
                            break;
                        }
                    }
                }//end hideRuleList
            }//end alarmList

            // Remaining alarms keep their original relative order, since removal does not reorder
            // a List.
            return workingAlarmList;
        }//FilterByHideRuleList


        /// <summary>
        /// To check if the alarm is in present in the specified hide list according to hide rule type
        /// </summary>
        /// <param name="alarm">alarm</param>
        /// <param name="hideRuleList">specified hide list</param>
        /// <param name="hideRuleType">specified rule type</param>
        /// <returns>true/false</returns>
        public bool AlarmInHideRuleList(Alarm alarm,
                                              List<HideRule> hideRuleList,
                                              HideRuleType hideRuleType)
        {
            // The caller chooses the rule type. Only rules whose own Item is of that type are
            // checked.
            foreach (HideRule hideRule in hideRuleList)
            {
                // Unlike the filter, this Item check ignores case, so an Item of "group" still
                // counts as Group.
                if (string.Compare(hideRule.Item, hideRuleType.ToString(), true) != 0)
                {
                    continue;
                }

                // Branches on the requested type, which after the check above equals the rule's
                // Item apart from case. Fields here are lower-cased with the current culture and
                // then compared, so each compared field on both the alarm and the rule must be
                // non-null.
                if (hideRuleType == HideRuleType.Group)
                {
                    if (alarm.Provider.ToLower().Equals(hideRule.Provider.ToLower()) &&
                        alarm.Group.ToLower().Equals(hideRule.Group.ToLower()) &&
                        alarm.Node.ToLower().Equals(hideRule.Node.ToLower()))
                    {
                        // Returns at the first matching rule; later rules are not examined.
                        return true;
                    }
                }

                else if (hideRuleType == HideRuleType.Priority)
                {
                    if (alarm.Provider.ToLower().Equals(hideRule.Provider.ToLower()) &&
                        alarm.Group.ToLower().Equals(hideRule.Group.ToLower()) &&
                        alarm.Priority >= hideRule.FromPriority &&
                        alarm.Priority <= hideRule.ToPriority &&
                        alarm.Node.ToLower().Equals(hideRule.Node.ToLower()))
                    {
                        return true;
                    }
                }

                else if (hideRuleType == HideRuleType.Tag)
                {
                    if (alarm.Provider.ToLower().Equals(hideRule.Provider.ToLower()) &&
                        alarm.Group.ToLower().Equals(hideRule.Group.ToLower()) &&
                        alarm.Priority >= hideRule.FromPriority &&
                        alarm.Priority <= hideRule.ToPriority &&
                        alarm.TagName.ToLower().Equals(hideRule.Name.ToLower()) &&
                        alarm.Node.ToLower().Equals(hideRule.Node.ToLower()))
                    {
                        return true;
                    }
                }

                else if (hideRuleType == HideRuleType.Record)
                {
                    if (alarm.Provider.ToLower().Equals(hideRule.Provider.ToLower()) &&
                        alarm.Group.ToLower().Equals(hideRule.Group.ToLower()) &&
                        alarm.Priority >= hideRule.FromPriority &&
                        alarm.Priority <= hideRule.ToPriority &&
                        alarm.TagName.ToLower().Equals(hideRule.Name.ToLower()) &&
                        alarm.Class.ToLower().Equals(hideRule.Class.ToLower()) &&
                        alarm.Type.ToLower().Equals(hideRule.Type.ToLower()) &&
                        alarm.Node.ToLower().Equals(hideRule.Node.ToLower()))
                    {
                        return true;
                    }
                }
            }
            // Reached with an empty rule list, with no rule of the requested type, or when no such
            // rule matches.
            return false;

        }//AlarmInHideRuleList


        /// <summary>
        /// To check if the specified hide rule list contains the specified hide rule
        /// </summary>
        /// <param name="hideRule">hide rule</param>
        /// <param name="hideRuleList">hide rule list</param>
        /// <returns>true/false</returns>
        public bool HideRuleInHideRuleList(HideRule hideRule,
                                                 List<HideRule> hideRuleList)
        {
            // Returns true if any rule in the list has the same type and covers the candidate. The
            // text fields must be equal ignoring case, and for priority-based types the
            // candidate's range must lie within the listed rule's range.
            foreach (HideRule hideRuleItem in hideRuleList)
            {
                // Rules of different types never match each other, even when a listed Group rule
                // would cover a narrower Tag rule.
                if (hideRule.Item.ToLower().Equals(hideRuleItem.Item.ToLower()))
                {
                    // Group rules are compared without priorities.
                    if (hideRule.Item.ToLower().Equals(HideRuleType.Group.ToString().ToLower()))
                    {
                        if (hideRule.Provider.ToLower().Equals(hideRuleItem.Provider.ToLower()) &&
                            hideRule.Group.ToLower().Equals(hideRuleItem.Group.ToLower()) &&
                            hideRule.Node.ToLower().Equals(hideRuleItem.Node.ToLower()))
                        {
                            return true;
                        }

                    }

                    else if (hideRule.Item.ToLower().Equals(HideRuleType.Priority.ToString().ToLower()))
                    {
                        // Containment, not equality: a candidate from 10 to 20 is found in a
                        // listed rule from 1 to 50, but a candidate from 1 to 100 is not.
                        if (hideRule.Provider.ToLower().Equals(hideRuleItem.Provider.ToLower()) &&
                            hideRule.Group.ToLower().Equals(hideRuleItem.Group.ToLower()) &&
                            hideRule.FromPriority >= hideRuleItem.FromPriority &&
                            hideRule.ToPriority <= hideRuleItem.ToPriority &&
                            hideRule.Node.ToLower().Equals(hideRuleItem.Node.ToLower()))
                        {
                            return true;
                        }
                    }

                    else if (hideRule.Item.ToLower().Equals(HideRuleType.Tag.ToString().ToLower()))
                    {
                        if (hideRule.Provider.ToLower().Equals(hideRuleItem.Provider.ToLower()) &&
                            hideRule.Group.ToLower().Equals(hideRuleItem.Group.ToLower()) &&
                            hideRule.FromPriority >= hideRuleItem.FromPriority &&
                            hideRule.ToPriority <= hideRuleItem.ToPriority &&
                            hideRule.Name.ToLower().Equals(hideRuleItem.Name.ToLower()) &&
                            hideRule.Node.ToLower().Equals(hideRuleItem.Node.ToLower()))
                        {
                            return true;
                        }
                    }

                    else if (hideRule.Item.ToLower().Equals(HideRuleType.Record.ToString().ToLower()))
                    {
                        if (hideRule.Provider.ToLower().Equals(hideRuleItem.Provider.ToLower()) &&
                            hideRule.Group.ToLower().Equals(hideRuleItem.Group.ToLower()) &&
                            hideRule.FromPriority >= hideRuleItem.FromPriority &&
                            hideRule.ToPriority <= hideRuleItem.ToPriority &&
                            hideRule.Name.ToLower().Equals(hideRuleItem.Name.ToLower()) &&
                            hideRule.Class.ToLower().Equals(hideRuleItem.Class.ToLower()) &&
                            hideRule.Type.ToLower().Equals(hideRuleItem.Type.ToLower()) &&
                            hideRule.Node.ToLower().Equals(hideRuleItem.Node.ToLower()))
                        {
                            return true;
                        }
                    }
                }
            }
            // Also returned when the candidate's Item is none of the four types, since no branch
            // above can match it.
            return false;
        }//HideRuleInHideRuleList


        /// <summary>
        /// To get the hide rule list from input paramers
        /// </summary>
        /// <param name="node">node</param>
        /// <param name="providerName">provider name</param>
        /// <param name="groupName">group name</param>
        /// <param name="fromPiority">from piority</param>
        /// <param name="toPiority">to priority</param>
        /// <param name="tag">tag</param>
        /// <param name="hideRuleType">hide rule type</param>
        public List<HideRule> GetHideRuleListFromParameters(string node,
                                                                   string providerName,
                                                                   string groupName,
                                                                   int fromPiority,
                                                                   int toPiority,
                                                                   string tag,
                                                                   HideRuleType hideRuleType)
        {
            // The list holds at most one rule; for Record, or any type without a branch below, it
            // comes back empty.
            List<HideRule> hideRuleList = new List<HideRule>();
            HideRule hideRule = new HideRule();

            // Tag rules carry the tag as Name, along with the priority range.
            if (hideRuleType == HideRuleType.Tag)
            {
                hideRule.Item = HideRuleType.Tag.ToString();
                hideRule.Provider = providerName;
                hideRule.Group = groupName;
                hideRule.FromPriority = fromPiority;
                hideRule.ToPriority = toPiority;
                hideRule.Name = tag;
                hideRule.Node = node;
                hideRuleList.Add(hideRule);

            }

            else if (hideRuleType == HideRuleType.Priority)
            {
                // Priority rules leave Name unset, which fits the Priority comparisons that ignore
                // the tag name.
                hideRule.Item = HideRuleType.Priority.ToString();
                hideRule.Provider = providerName;
                hideRule.Group = groupName;
                hideRule.FromPriority = fromPiority;
                hideRule.ToPriority = toPiority;
                hideRule.Node = node;
                hideRuleList.Add(hideRule);
            }

            else if (hideRuleType == HideRuleType.Group)
            {
                // Group rules set neither name nor priorities. Fields left unassigned keep
                // whatever a new HideRule holds, and the Group comparisons do not read them.
                hideRule.Item = HideRuleType.Group.ToString();
                hideRule.Provider = providerName;
                hideRule.Group = groupName;
                hideRule.Node = node;
                hideRuleList.Add(hideRule);
            }

            return hideRuleList;

        }//GetHideRuleListFromParameters
    }//class
}//namespace
