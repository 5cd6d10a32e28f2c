/*
 * Holds shared alarm logic: a case-insensitive test for the unacknowledged states, and building a
 * provider path from an alarm's Node and Provider. The node prefix is added only for remote nodes.
 */
#region Using Directives

using ElleLix.AlarmGrid.Common.Constants;
using System.Net;

#endregion Using Directives

namespace ElleLix.AlarmGrid.Logic.AlarmManager
{
    public class AlarmManager : IAlarmManager
    {
        #region Functions

        public bool IsUnackAlarm(Entity.Alarm.Alarm alarm)
        {
            // Comparison is case-insensitive, and a null State throws.
            string state = alarm.State.ToLower();
            if (state.Equals(AlarmState.UNACK_ALM.ToString().ToLower()) ||
                state.Equals(AlarmState.UNACK.ToString().ToLower()) ||
                state.Equals(AlarmState.UNACK_RTN.ToString().ToLower()))
            {
                return true;
            }
            return false;
        }

        public string GetProviderName(Entity.Alarm.Alarm alarm)
        {
            string providerName = "";
            string hostName = Dns.GetHostName();
            // The node prefix is added only when Node is non-empty and differs from this host's
            // name, ignoring case. For example, Node "N2" with Provider "Prov" gives "\\N2\Prov",
            // and the local node gives "\Prov".
            if (!string.IsNullOrEmpty(alarm.Node) && alarm.Node.ToLower() != hostName.ToLower())
            {
                if (alarm.Node.IndexOf("\\\\") == 0)
                {
                    providerName = alarm.Node;
                }
                else
                {
                    providerName = @"\\" + alarm.Node;
                }
            }
            if (alarm.Provider.IndexOf(@"\") == 0)
            {
                providerName = providerName + alarm.Provider;
            }
            else
            {
                providerName = providerName + @"\" + alarm.Provider;
            }
            return providerName;
        }

        #endregion Functions
    }
}
