// Stand-in for the alarm manager behind AlarmMgrDataProviderCOM: the in-process list of current
// alarms of this machine. Alarms are raised into it, change value, return to normal, are
// acknowledged and leave it; each subscribed provider gets the matching changes on its next poll.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace AlarmMgrDataProviderCOM
{
    public static class AlarmList
    {
        private static readonly object s_lock = new object();
        private static readonly List<AlarmRecord> s_alarms = new List<AlarmRecord>();
        private static readonly List<AlarmMgrDataProvider> s_subscribers = new List<AlarmMgrDataProvider>();

        /// <summary>Copies of the alarms now in the list.</summary>
        public static AlarmRecord[] Current
        {
            get { lock (s_lock) { return s_alarms.Select(a => a.Copy()).ToArray(); } }
        }

        /// <summary>Raises an alarm (class VALUE, state UNACK_ALM) or, with class EVENT, logs an event.
        /// Raising a tag and type that are already in alarm updates that alarm instead.</summary>
        public static Guid Raise(string provider, string group, string tag, string type, int priority,
            string value, string limit, string description, string alarmClass = "VALUE")
        {
            lock (s_lock)
            {
                DateTime now = DateTime.Now;
                bool isEvent = string.Equals(alarmClass, "EVENT", StringComparison.OrdinalIgnoreCase);
                AlarmRecord rec = isEvent ? null : Find(provider, tag, type);
                if (rec == null)
                {
                    rec = new AlarmRecord
                    {
                        ar_AlarmID = Guid.NewGuid(),
                        ar_OrigTime = now,
                        ProviderName = provider,
                        GroupName = group,
                        AlarmName = tag,
                        ar_Type = type,
                        ar_Class = alarmClass.ToUpperInvariant(),
                    };
                    if (!isEvent)
                    {
                        s_alarms.Add(rec);
                    }
                }
                rec.ar_wPri = priority;
                rec.Value = value ?? string.Empty;
                rec.ar_DataValue = rec.Value;
                rec.Limit = limit ?? string.Empty;
                rec.ar_Limit = rec.Limit;
                rec.AlarmDescription = description ?? string.Empty;
                rec.ar_Time = now;
                rec.ar_SubTime = now;
                rec.ar_State = isEvent ? AlarmRecordState.Event
                    : rec.ar_State == AlarmRecordState.Ack_Alm ? AlarmRecordState.Ack_Alm : AlarmRecordState.UnAck_Alm;
                rec.ar_Transition = (int)(isEvent ? AlarmTransition.atEVT : AlarmTransition.atALM);
                Publish(rec);
                return rec.ar_AlarmID;
            }
        }

        /// <summary>A new value of an alarm that stays in alarm.</summary>
        public static bool Change(string provider, string tag, string type, string value)
        {
            lock (s_lock)
            {
                AlarmRecord rec = Find(provider, tag, type);
                if (rec == null)
                {
                    return false;
                }
                rec.Value = value ?? string.Empty;
                rec.ar_DataValue = rec.Value;
                rec.ar_SubTime = DateTime.Now;
                rec.ar_Transition = (int)AlarmTransition.atSUB;
                Publish(rec);
                return true;
            }
        }

        /// <summary>The condition has cleared: an unacknowledged alarm stays as UNACK_RTN, an
        /// acknowledged one leaves the list.</summary>
        public static bool ReturnToNormal(string provider, string tag, string type)
        {
            lock (s_lock)
            {
                AlarmRecord rec = Find(provider, tag, type);
                if (rec == null)
                {
                    return false;
                }
                DateTime now = DateTime.Now;
                rec.ar_RtnTime = now;
                rec.ar_SubTime = now;
                rec.ar_Transition = (int)AlarmTransition.atRTN;
                if (rec.ar_State == AlarmRecordState.Ack_Alm)
                {
                    rec.ar_State = AlarmRecordState.Ack_Rtn;
                    Remove(rec);
                }
                else
                {
                    rec.ar_State = AlarmRecordState.UnAck_Rtn;
                    Publish(rec);
                }
                return true;
            }
        }

        /// <summary>Acknowledges an alarm: one that is still in alarm becomes ACK_ALM, one that has
        /// returned to normal leaves the list.</summary>
        public static bool Acknowledge(Guid alarmId, string comment, string operatorName, string node, string domain, string fullName)
        {
            lock (s_lock)
            {
                AlarmRecord rec = s_alarms.FirstOrDefault(a => a.ar_AlarmID == alarmId);
                if (rec == null)
                {
                    return false;
                }
                if (rec.ar_State == AlarmRecordState.Ack_Alm || rec.ar_State == AlarmRecordState.Ack_Rtn)
                {
                    return true;
                }
                DateTime now = DateTime.Now;
                rec.ar_AckTime = now;
                rec.ar_SubTime = now;
                rec.AckComment = comment ?? string.Empty;
                rec.AckNode = node ?? string.Empty;
                rec.AckOperatorName = operatorName ?? string.Empty;
                rec.AckOperatorDomain = domain ?? string.Empty;
                rec.AckOperatorFullName = fullName ?? string.Empty;
                rec.ar_Transition = (int)AlarmTransition.atACK;
                if (rec.ar_State == AlarmRecordState.UnAck_Rtn)
                {
                    rec.ar_State = AlarmRecordState.Ack_Rtn;
                    Remove(rec);
                }
                else
                {
                    rec.ar_State = AlarmRecordState.Ack_Alm;
                    Publish(rec);
                }
                return true;
            }
        }

        /// <summary>Empties the list; subscribers are told each alarm left.</summary>
        public static void Clear()
        {
            lock (s_lock)
            {
                foreach (AlarmRecord rec in s_alarms.ToArray())
                {
                    Remove(rec);
                }
            }
        }

        /// <summary>Runs one line of an alarm script:
        /// <c>raise provider group tag type priority value limit [description...]</c>,
        /// <c>event provider group tag type priority value [description...]</c>,
        /// <c>change provider tag type value</c>, <c>rtn provider tag type</c>,
        /// <c>ack provider tag type [comment...]</c>, <c>clear</c>. Blank lines and # comments do nothing.
        /// Returns false for a line it does not understand.</summary>
        public static bool Apply(string line)
        {
            string[] f = (line ?? string.Empty).Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (f.Length == 0 || f[0].StartsWith("#"))
            {
                return true;
            }
            string rest(int from) => string.Join(" ", f.Skip(from));
            switch (f[0].ToLowerInvariant())
            {
                case "raise" when f.Length >= 8:
                    Raise(f[1], f[2], f[3], f[4], int.Parse(f[5], CultureInfo.InvariantCulture), f[6], f[7], rest(8));
                    return true;
                case "event" when f.Length >= 7:
                    Raise(f[1], f[2], f[3], f[4], int.Parse(f[5], CultureInfo.InvariantCulture), f[6], string.Empty, rest(7), "EVENT");
                    return true;
                case "change" when f.Length >= 5:
                    return Change(f[1], f[2], f[3], f[4]);
                case "rtn" when f.Length >= 4:
                    return ReturnToNormal(f[1], f[2], f[3]);
                case "ack" when f.Length >= 4:
                    AlarmRecord rec;
                    lock (s_lock)
                    {
                        rec = Find(f[1], f[2], f[3]);
                    }
                    return rec != null && Acknowledge(rec.ar_AlarmID, rest(4), Environment.UserName, Environment.MachineName, string.Empty, string.Empty);
                case "clear":
                    Clear();
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>Runs every line of an alarm script file.</summary>
        public static void ApplyFile(string path)
        {
            foreach (string line in File.ReadAllLines(path))
            {
                Apply(line);
            }
        }

        internal static void Register(AlarmMgrDataProvider provider)
        {
            lock (s_lock)
            {
                if (!s_subscribers.Contains(provider))
                {
                    s_subscribers.Add(provider);
                }
            }
        }

        internal static void Unregister(AlarmMgrDataProvider provider)
        {
            lock (s_lock)
            {
                s_subscribers.Remove(provider);
            }
        }

        internal static AlarmRecord[] Snapshot(Func<AlarmRecord, bool> match)
        {
            lock (s_lock)
            {
                return s_alarms.Where(match).Select(a => a.Copy()).ToArray();
            }
        }

        private static AlarmRecord Find(string provider, string tag, string type)
        {
            return s_alarms.FirstOrDefault(a =>
                string.Equals(a.ProviderName, provider, StringComparison.OrdinalIgnoreCase)
                && string.Equals(a.AlarmName, tag, StringComparison.OrdinalIgnoreCase)
                && string.Equals(a.ar_Type, type, StringComparison.OrdinalIgnoreCase));
        }

        private static void Remove(AlarmRecord rec)
        {
            s_alarms.Remove(rec);
            rec.ar_Transition = (int)eAlarmState.eAlarmToRemove;
            Publish(rec);
        }

        private static void Publish(AlarmRecord rec)
        {
            foreach (AlarmMgrDataProvider subscriber in s_subscribers)
            {
                subscriber.Enqueue(rec.Copy());
            }
        }
    }
}
