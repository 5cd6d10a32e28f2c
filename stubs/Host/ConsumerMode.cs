// `Host consumer <alarm script> <query> [<alarm> [comment]]`: an alarm client of the native alarm
// consumer (030's aaAlarmManagedClient.AlarmClient). Raises the script's alarms in the alarm-manager
// stand-in, subscribes with the query (priorities 1-999, summary, sorted by priority), locks the list
// and prints each alarm, then acknowledges <alarm> (an alarm GUID, or provider!group!tag by name)
// with the comment as this user and node, and prints the list again.
using System;
using aaAlarmManagedClient;
using AlarmMgrDataProviderCOM;

namespace Host
{
    public static class ConsumerMode
    {
        public static int Run(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: Host consumer <alarm script> <query> [<alarm GUID | provider!group!tag> [comment]]");
                return 2;
            }
            AlarmList.ApplyFile(args[0]);
            using (var client = new AlarmClient())
            {
                int hr = client.Subscribe(args[1], 1, 999, eQueryType.eQueryType_Summary, eSortFlags.EL_SORT_PRIORITY,
                    eAlarmFilterState.EL_ACTIVE_CURRENT, eAlarmFilterState.EL_ACTIVE_CURRENT);
                Console.WriteLine("subscribe " + args[1] + ": " + hr);
                Print(client);
                if (args.Length < 3)
                    return 0;
                string comment = args.Length > 3 ? args[3] : string.Empty;
                string[] name = args[2].Split('!');
                hr = Guid.TryParse(args[2], out Guid id)
                    ? client.AlarmAckByGUID(id, comment, Environment.UserName, Environment.MachineName, Environment.UserDomainName, Environment.UserName)
                    : name.Length == 3
                        ? client.AlarmAckByName(name[2], name[0], name[1], comment, Environment.UserName, Environment.MachineName, Environment.UserDomainName, Environment.UserName)
                        : 2;
                Console.WriteLine("acknowledge " + args[2] + ": " + hr);
                Print(client);
            }
            return 0;
        }

        static void Print(AlarmClient client)
        {
            client.LockAlarms();
            for (int i = 0; i < client.GetAlarmCount(); i++)
            {
                client.SelectByIndex(i);
                AlarmRecord a = client.GetSelectedAlarm();
                Console.WriteLine("{0} {1,-4} {2,-10} {3}!{4}!{5}.{6} value={7} limit={8} \"{9}\"{10}", a.ar_AlarmID, a.ar_wPri, a.ar_State,
                    a.ProviderName, a.GroupName, a.AlarmName, a.ar_Type, a.Value, a.Limit, a.AlarmDescription,
                    a.ar_State == AlarmRecordState.Ack_Alm ? " acked by " + a.AckOperatorName + "@" + a.AckNode + ": " + a.AckComment : "");
            }
            client.UnlockAlarms();
        }
    }
}
