/*
 * Declares hide-rule operations: filtering an alarm list by hide rules, testing whether an alarm
 * or a rule matches a rule list, and building rules from node, provider, group, priority range,
 * tag and rule type.
 */
using System.Collections.Generic;

using ElleLix.AlarmGrid.Entity.Alarm;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Entity.Configuration;

namespace ElleLix.AlarmGrid.Logic.RuleManager
{
   public interface IRuleManager
    {
        List<Alarm> FilterByHideRuleList(List<Alarm> alarmList, List<HideRule> hideRuleList);
        bool AlarmInHideRuleList(Alarm alarm, List<HideRule> hideRuleList, HideRuleType hideRuleType);
        bool HideRuleInHideRuleList(HideRule hideRule, List<HideRule> hideRuleList);
        List<HideRule> GetHideRuleListFromParameters(string node, string providerName, string groupName, int fromPiority, int toPiority, string tag, HideRuleType hideRuleType);

    }//end class
}//end namespace
