/*
 * Tests AlarmClient against alarms raised into the in-process AlarmList. Each test subscribes with
 * a query and reads the matching alarms through a lock, select-by-index and unlock cycle. Dispose
 * frees the client and then acknowledges any alarm still current under this instance's provider
 * name. Results are HRESULT-style integers, compared with the constants declared first.
 */
using System;
using System.Collections.Generic;
using aaAlarmManagedClient;
using AlarmMgrDataProviderCOM;
using Xunit;

namespace ElleLix.Tests.AlarmConsumer
{
    /// <summary>
    /// The alarm consumer wrapper over the native consumer stand-in and the alarm manager's in-process
    /// list. Each test raises its alarms under a provider of its own.
    /// </summary>
    public class AlarmClientTests : IDisposable
    {
        /// <summary>
        /// These are the standard COM result codes. unchecked lets the two failure codes, which
        /// have the high bit set, fit into int as negative values.
        /// </summary>
        private const int S_OK = 0, S_FALSE = 1, E_FAIL = unchecked((int)0x80004005), E_POINTER = unchecked((int)0x80004003);
        /// <summary>
        /// The provider name is "T030" followed by the first eight hex characters of a new GUID, so
        /// queries and cleanup reach only this instance's alarms.
        /// </summary>
        private readonly string m_Provider = "T030" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly AlarmClient m_Client = new AlarmClient();

        public void Dispose()
        {
            m_Client.Dispose();
            // Only alarms whose ProviderName matches this instance are acknowledged, so alarms
            // from other tests are left untouched.
            foreach (var a in AlarmList.Current)
                if (a.ProviderName == m_Provider)
                    AlarmList.Acknowledge(a.ar_AlarmID, null, null, null, null, null);
        }

        /// <summary>
        /// Every alarm is raised as HiHi with limit "0.5" and a description made of the tag plus "
        /// high". The returned Guid is the alarm id used by the select and acknowledge tests.
        /// </summary>
        private Guid Raise(string group, string tag, int priority, string value = "1") =>
            AlarmList.Raise(m_Provider, group, tag, "HiHi", priority, value, "0.5", tag + " high");

        /// <summary>
        /// The defaults are priorities 1 to 999, priority sort, a summary query, and a filter mask
        /// and spec both set to active-current. Note that the client takes the query type before
        /// the sort flag.
        /// </summary>
        private int Subscribe(string query, short from = 1, short to = 999, eSortFlags sort = eSortFlags.EL_SORT_PRIORITY,
            eQueryType type = eQueryType.eQueryType_Summary, eAlarmFilterState mask = eAlarmFilterState.EL_ACTIVE_CURRENT,
            eAlarmFilterState spec = eAlarmFilterState.EL_ACTIVE_CURRENT) =>
            m_Client.Subscribe(query, from, to, type, sort, mask, spec);

        /// <summary>
        /// Every read is bracketed by LockAlarms and UnlockAlarms, and each pass of the loop reads
        /// the count again while the list is locked.
        /// </summary>
        private List<AlarmRecord> Read()
        {
            Assert.Equal(S_OK, m_Client.LockAlarms());
            var alarms = new List<AlarmRecord>();
            for (int i = 0; i < m_Client.GetAlarmCount(); i++)
            {
                Assert.Equal(S_OK, m_Client.SelectByIndex(i));
                alarms.Add(m_Client.GetSelectedAlarm());
            }
            Assert.Equal(S_OK, m_Client.UnlockAlarms());
            return alarms;
        }

        [Fact]
        public void SubscribeReadsTheQueriedAlarmsInPriorityRangeAndOrder()
        {
            Raise("G1", "Tank.Level", 300, "97.5");
            Raise("G1", "Pump.Fault", 20);
            Raise("G1", "Fan.Speed", 900);
            Raise("G2", "Valve.Pos", 100);
            Raise("G3", "Other.Tag", 10);

            // Two provider!group items are separated by a space, the second with a \\node\ prefix.
            // With priorities limited to 1 to 500, Fan.Speed (900) is dropped and G3 is never
            // queried. That leaves three alarms sorted by ascending priority: 20, 100, 300.
            Assert.Equal(S_OK, Subscribe(m_Provider + "!G1 \\\\node\\" + m_Provider + "!G2", 1, 500));
            var alarms = Read();

            Assert.Equal(new[] { "Pump.Fault", "Valve.Pos", "Tank.Level" }, alarms.ConvertAll(a => a.AlarmName));
            var tank = alarms[2];
            Assert.Equal(m_Provider, tank.ProviderName);
            Assert.Equal("G1", tank.GroupName);
            Assert.Equal("HiHi", tank.ar_Type);
            Assert.Equal("97.5", tank.Value);
            Assert.Equal("0.5", tank.Limit);
            Assert.Equal("Tank.Level high", tank.AlarmDescription);
            // Raise passes no tag comment, so the record carries an empty one.
            Assert.Equal("", tank.TagComment);
            Assert.Equal(300, tank.ar_wPri);
            Assert.Equal(AlarmRecordState.UnAck_Alm, tank.ar_State);
            // After Read has unlocked, the count reads 0 even though the subscription still
            // matches three alarms.
            Assert.Equal(0, m_Client.GetAlarmCount());
            // A query of only a space is rejected with E_FAIL.
            Assert.Equal(E_FAIL, Subscribe(" "));
        }

        [Fact]
        public void QueryTypeAndFilterFlagsPickTheAlarms()
        {
            Raise("G", "A", 10);
            Raise("G", "B", 20);
            AlarmList.ReturnToNormal(m_Provider, "B", "HiHi");

            // With mask EL_ALL, spec active-current keeps only A, because B has returned to
            // normal. Spec EL_ALL keeps both. An event query with the default filter finds none of
            // them.
            Subscribe(m_Provider + "!*", mask: eAlarmFilterState.EL_ALL, spec: eAlarmFilterState.EL_ACTIVE_CURRENT);
            Assert.Equal(new[] { "A" }, Read().ConvertAll(a => a.AlarmName));
            Subscribe(m_Provider + "!*", mask: eAlarmFilterState.EL_ALL, spec: eAlarmFilterState.EL_ALL);
            Assert.Equal(new[] { "A", "B" }, Read().ConvertAll(a => a.AlarmName));
            Subscribe(m_Provider + "!*", type: eQueryType.eQueryType_Event);
            Assert.Empty(Read());
        }

        [Fact]
        public void SelectByGuidNeedsTheLockedListAndFindsTheAlarm()
        {
            Raise("G", "A", 10);
            Guid b = Raise("G", "B", 20);
            Subscribe(m_Provider + "!G", sort: eSortFlags.EL_SORT_TIME);

            // Selecting before LockAlarms fails with E_FAIL. Once the list is locked, an unknown
            // GUID gives S_FALSE and clears the selection to null, and a second unlock gives
            // E_FAIL.
            Assert.Equal(E_FAIL, m_Client.SelectByGUID(b));
            m_Client.LockAlarms();
            Assert.Equal(S_OK, m_Client.SelectByGUID(b));
            Assert.Equal(b, m_Client.GetSelectedAlarm().ar_AlarmID);
            Assert.Equal("B", m_Client.GetSelectedAlarm().AlarmName);
            Assert.Equal(S_FALSE, m_Client.SelectByGUID(Guid.NewGuid()));
            Assert.Null(m_Client.GetSelectedAlarm());
            m_Client.UnlockAlarms();
            Assert.Equal(E_FAIL, m_Client.UnlockAlarms());
        }

        [Fact]
        public void AcknowledgeByGuidRecordsTheCommentAndOperator()
        {
            Guid a = Raise("G", "A", 10);
            Subscribe(m_Provider + "!G");

            // Acknowledging by GUID stores all five acknowledgement strings on the record. An
            // unknown GUID gives S_FALSE rather than an error.
            Assert.Equal(S_OK, m_Client.AlarmAckByGUID(a, "seen it", "jdoe", "NODE1", "PLANT", "John Doe"));
            var alarm = Read()[0];
            Assert.Equal(AlarmRecordState.Ack_Alm, alarm.ar_State);
            Assert.Equal("seen it", alarm.AckComment);
            Assert.Equal("jdoe", alarm.AckOperatorName);
            Assert.Equal("NODE1", alarm.AckNode);
            Assert.Equal("PLANT", alarm.AckOperatorDomain);
            Assert.Equal("John Doe", alarm.AckOperatorFullName);
            Assert.Equal(S_FALSE, m_Client.AlarmAckByGUID(Guid.NewGuid(), null, null, null, null, null));
        }

        [Fact]
        public void AcknowledgeByNameTakesTheTagOfTheProviderAndGroup()
        {
            Raise("G1", "Tag1", 10);
            Raise("G2", "Tag2", 10);
            Subscribe(m_Provider + "!*");

            // Tag1 is in G1, so naming G2 matches nothing and gives S_FALSE. Provider, group and
            // tag together pick the alarm, and Tag2 stays unacknowledged.
            Assert.Equal(S_FALSE, m_Client.AlarmAckByName("Tag1", m_Provider, "G2", "c", "op", "n", "d", "f"));
            Assert.Equal(S_OK, m_Client.AlarmAckByName("Tag1", m_Provider, "G1", "by name", "op", "n", "d", "f"));
            var alarms = Read();
            Assert.Equal(AlarmRecordState.Ack_Alm, alarms.Find(x => x.AlarmName == "Tag1").ar_State);
            Assert.Equal("by name", alarms.Find(x => x.AlarmName == "Tag1").AckComment);
            Assert.Equal(AlarmRecordState.UnAck_Alm, alarms.Find(x => x.AlarmName == "Tag2").ar_State);
        }

        [Fact]
        public void DisposeFreesTheConsumer()
        {
            Raise("G", "A", 10);
            Subscribe(m_Provider + "!G");
            // The class's Dispose calls m_Client.Dispose again after this test, so a second call
            // must not throw.
            m_Client.Dispose();

            // After disposal, locking and subscribing report E_POINTER and the count is 0.
            Assert.Equal(E_POINTER, m_Client.LockAlarms());
            Assert.Equal(E_POINTER, Subscribe(m_Provider + "!G"));
            Assert.Equal(0, m_Client.GetAlarmCount());
        }
    }
}
