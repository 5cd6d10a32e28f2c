// Stand-in for the alarm manager's COM data provider (AlarmMgrDataProviderCOM.AlarmMgrDataProvider):
// a client's subscription to the in-process AlarmList by query (provider!group names) and
// priority range, polled for the active alarms or for the changes since the last poll.
using System;
using System.Collections.Generic;
using System.Threading;

namespace AlarmMgrDataProviderCOM
{
    public class AlarmMgrDataProvider
    {
        private readonly object m_lock = new object();
        private readonly List<AlarmRecord> m_changes = new List<AlarmRecord>();
        private List<KeyValuePair<string, string>> m_query;
        private int m_fromPriority;
        private int m_toPriority;
        private bool m_registered;

        public event GetActiveAlarmsCompletedEventHandler GetActiveAlarmsCompleted;
        public event GetAlarmChangesCompletedEventHandler GetAlarmChangesCompleted;

        /// <summary>Subscribes to the alarms of the query's providers and groups
        /// (<c>[\\node\]provider!group</c>, several separated by blanks; group <c>*</c> takes all)
        /// whose priority lies in [fromPriority, toPriority]. False for an empty query.</summary>
        public bool SubscribeAlarm(int clientId, string clientName, string query, short fromPriority, short toPriority,
            eQueryType queryType, eSortFlags sortFlags, eAlarmFilterState filterState)
        {
            var parsed = new List<KeyValuePair<string, string>>();
            foreach (string part in (query ?? string.Empty).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int bang = part.IndexOf('!');
                string provider = bang < 0 ? part : part.Substring(0, bang);
                string group = bang < 0 ? "*" : part.Substring(bang + 1);
                int slash = provider.LastIndexOf('\\');
                if (slash >= 0)
                {
                    provider = provider.Substring(slash + 1);
                }
                parsed.Add(new KeyValuePair<string, string>(provider, group));
            }
            if (parsed.Count == 0)
            {
                return false;
            }
            lock (m_lock)
            {
                m_query = parsed;
                m_fromPriority = fromPriority;
                m_toPriority = toPriority;
                m_changes.Clear();
            }
            AlarmList.Register(this);
            m_registered = true;
            return true;
        }

        public bool UnSubscribeAlarm()
        {
            AlarmList.Unregister(this);
            bool was = m_registered;
            m_registered = false;
            lock (m_lock)
            {
                m_changes.Clear();
            }
            return was;
        }

        public bool IsRegistered()
        {
            return m_registered;
        }

        /// <summary>The in-process list is never locked by another client.</summary>
        public bool IsSubscriptionFailedDueToFailureToLockAlarmList()
        {
            return false;
        }

        /// <summary>Reports all matching current alarms on a worker thread; pending changes are
        /// dropped since the full list replaces them.</summary>
        public void GetActiveAlarmsAsync()
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                AlarmRecord[] records = null;
                if (m_registered)
                {
                    lock (m_lock)
                    {
                        m_changes.Clear();
                    }
                    records = AlarmList.Snapshot(Matches);
                }
                GetActiveAlarmsCompleted?.Invoke(this, new GetAlarmsCompletedEventArgs(records, 100, null));
            });
        }

        /// <summary>Reports the matching changes since the last poll on a worker thread. Without a
        /// subscription the error is an ApplicationException, which asks for the active alarms.</summary>
        public void GetAlarmChangesAsync()
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                AlarmRecord[] records = null;
                Exception error = null;
                if (!m_registered)
                {
                    error = new ApplicationException("not subscribed");
                }
                else
                {
                    lock (m_lock)
                    {
                        records = m_changes.ToArray();
                        m_changes.Clear();
                    }
                }
                GetAlarmChangesCompleted?.Invoke(this, new GetAlarmChangesCompletedEventArgs(records, 100, error));
            });
        }

        public bool AlarmAckByGUID(Guid alarmId, string comment, string operatorName, string node, string domain, string fullName)
        {
            return AlarmList.Acknowledge(alarmId, comment, operatorName, node, domain, fullName);
        }

        internal void Enqueue(AlarmRecord record)
        {
            if (!Matches(record))
            {
                return;
            }
            lock (m_lock)
            {
                m_changes.Add(record);
            }
        }

        private bool Matches(AlarmRecord record)
        {
            if (m_query == null || record.ar_wPri < m_fromPriority || record.ar_wPri > m_toPriority)
            {
                return false;
            }
            foreach (KeyValuePair<string, string> q in m_query)
            {
                if (string.Equals(q.Key, record.ProviderName, StringComparison.OrdinalIgnoreCase)
                    && (q.Value == "*" || string.Equals(q.Value, record.GroupName, StringComparison.OrdinalIgnoreCase)))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
