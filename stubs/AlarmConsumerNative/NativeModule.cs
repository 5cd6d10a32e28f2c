// Stand-in for the native half of aaAlarmManagedClient (the alarm manager's C++ alarm consumer
// CwwAlarmConsumer, its expanded alarm record tagALMREC_EXP and the module functions the wrapper calls).
// Compiled into 030's assembly as the native code was. It runs over the same in-process alarm list as
// the alarm-manager stand-in (stubs/AlarmManager: AlarmList, AlarmMgrDataProvider):
// - a consumer subscribes through an AlarmMgrDataProvider (query "[\\node\]provider!group ...",
//   priority range); the query type picks alarms (Summary) or events (Event); the filter mask
//   EL_ALL turns the state filter on, and the specification EL_ACTIVE_CURRENT then keeps the alarms
//   still in alarm (EL_ALL keeps all);
// - LockAlarms takes the matching alarms, sorted by the sort flags (time: newest first; priority:
//   most urgent first, then newest), and keeps them unchanged until UnlockAlarms;
// - a select that finds no alarm leaves none selected; a selected alarm is handed out as a fixed record plus an expanded record: a string table
//   (ushort count, 20 ushort offsets, string data from byte 42, offset 0 meaning no string).
// Results are HRESULTs: S_OK, S_FALSE (no such alarm), E_FAIL (no subscription or list not locked),
// E_POINTER (no consumer).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using AlarmMgrDataProviderCOM;

/// <summary>The native consumer object: a handle to its state here.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct CwwAlarmConsumer
{
    public int m_handle;
}

/// <summary>The expanded alarm record: its string table; the string data follows at byte 42.</summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public unsafe struct tagALMREC_EXP
{
    public ushort wCount;
    public fixed ushort wOffsets[20];
}

/// <summary>The fixed fields of an alarm record; cbStrings is the size of the expanded record's string data.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct tagALMREC
{
    public localGUID guid;
    public int wPriority;
    public int wState;
    public int wTransition;
    public long ftOrigTime;
    public long ftTime;
    public long ftSubTime;
    public long ftAckTime;
    public long ftRtnTime;
    public int cbStrings;
}

/// <summary>The strings of the expanded record, by their number in the string table.</summary>
public enum ALMREC_STRING
{
    AlarmName, ProviderName, GroupName, Type, Class, Value, Limit, Description, TagComment,
    AckComment, AckOperatorName, AckNode, AckOperatorDomain, AckOperatorFullName,
}

public static unsafe class NativeModule
{
    public const int S_OK = 0;
    public const int S_FALSE = 1;
    public const int E_FAIL = unchecked((int)0x80004005);
    public const int E_POINTER = unchecked((int)0x80004003);

    private class Consumer
    {
        public AlarmMgrDataProvider Provider;
        public eQueryType QueryType;
        public eSortFlags SortFlags;
        public eAlarmFilterState FilterMask;
        public eAlarmFilterState FilterSpecification;
        public AlarmRecord[] Locked;
        public int Selected = -1;
        public IntPtr SelectedRecord;
    }

    private static readonly Dictionary<int, Consumer> s_consumers = new Dictionary<int, Consumer>();
    private static int s_nextHandle;

    public static void* @new(uint size) => (void*)Marshal.AllocHGlobal((int)size);

    public static void delete(void* memory)
    {
        if (memory != null)
            Marshal.FreeHGlobal((IntPtr)memory);
    }

    public static CwwAlarmConsumer* ConstructAlarmConsumer(CwwAlarmConsumer* memory)
    {
        lock (s_consumers)
        {
            memory->m_handle = Interlocked.Increment(ref s_nextHandle);
            s_consumers[memory->m_handle] = new Consumer();
        }
        return memory;
    }

    /// <summary>The destructor: ends the subscription and frees the selected record.</summary>
    public static void DestructAlarmConsumer(CwwAlarmConsumer* consumer)
    {
        Consumer c = Get(consumer);
        if (c == null)
            return;
        c.Provider?.UnSubscribeAlarm();
        Select(c, -1);
        lock (s_consumers)
            s_consumers.Remove(consumer->m_handle);
        consumer->m_handle = 0;
    }

    private static Consumer Get(CwwAlarmConsumer* consumer)
    {
        if (consumer == null)
            return null;
        lock (s_consumers)
            return s_consumers.TryGetValue(consumer->m_handle, out Consumer c) ? c : null;
    }

    private static string Str(sbyte* text) => text == null ? null : Marshal.PtrToStringAnsi((IntPtr)text);

    public static int AlarmConsumerSubscribe(CwwAlarmConsumer* consumer, sbyte* subscription, short fromPri, short toPri,
        eQueryType queryType, eSortFlags sortFlags, eAlarmFilterState filterMask, eAlarmFilterState filterSpecification)
    {
        Consumer c = Get(consumer);
        if (c == null)
            return E_POINTER;
        c.Provider?.UnSubscribeAlarm();
        c.Provider = new AlarmMgrDataProvider();
        if (!c.Provider.SubscribeAlarm(consumer->m_handle, "AlarmConsumer", Str(subscription), fromPri, toPri, queryType, sortFlags, filterSpecification))
        {
            c.Provider = null;
            return E_FAIL;
        }
        c.QueryType = queryType;
        c.SortFlags = sortFlags;
        c.FilterMask = filterMask;
        c.FilterSpecification = filterSpecification;
        return S_OK;
    }

    /// <summary>Takes the subscription's current alarms and keeps them until UnlockAlarms.</summary>
    public static int AlarmConsumerLockAlarms(CwwAlarmConsumer* consumer)
    {
        Consumer c = Get(consumer);
        if (c == null)
            return E_POINTER;
        if (c.Provider == null)
            return E_FAIL;
        AlarmRecord[] records = null;
        using (var done = new ManualResetEvent(false))
        {
            GetActiveAlarmsCompletedEventHandler handler = (s, e) => { records = e.almRec; done.Set(); };
            c.Provider.GetActiveAlarmsCompleted += handler;
            c.Provider.GetActiveAlarmsAsync();
            done.WaitOne();
            c.Provider.GetActiveAlarmsCompleted -= handler;
        }
        IEnumerable<AlarmRecord> kept = (records ?? new AlarmRecord[0])
            .Where(r => (r.ar_State == AlarmRecordState.Event) == (c.QueryType == eQueryType.eQueryType_Event))
            .Where(r => c.FilterMask != eAlarmFilterState.EL_ALL || c.FilterSpecification == eAlarmFilterState.EL_ALL
                || r.ar_State == AlarmRecordState.UnAck_Alm || r.ar_State == AlarmRecordState.Ack_Alm);
        if (c.SortFlags == eSortFlags.EL_SORT_TIME)
            kept = kept.OrderByDescending(r => r.ar_Time);
        else if (c.SortFlags == eSortFlags.EL_SORT_PRIORITY)
            kept = kept.OrderBy(r => r.ar_wPri).ThenByDescending(r => r.ar_Time);
        Select(c, -1);
        c.Locked = kept.ToArray();
        return S_OK;
    }

    public static int AlarmConsumerUnlockAlarms(CwwAlarmConsumer* consumer)
    {
        Consumer c = Get(consumer);
        if (c == null)
            return E_POINTER;
        if (c.Locked == null)
            return E_FAIL;
        Select(c, -1);
        c.Locked = null;
        return S_OK;
    }

    public static int AlarmConsumerGetNumAlarms(CwwAlarmConsumer* consumer)
    {
        Consumer c = Get(consumer);
        return c?.Locked?.Length ?? 0;
    }

    public static int AlarmConsumerSelectByIndex(CwwAlarmConsumer* consumer, int index)
    {
        Consumer c = Get(consumer);
        if (c == null)
            return E_POINTER;
        if (c.Locked == null)
            return E_FAIL;
        Select(c, index < 0 || index >= c.Locked.Length ? -1 : index);
        return c.Selected < 0 ? S_FALSE : S_OK;
    }

    public static int AlarmConsumerSelectByGUID(CwwAlarmConsumer* consumer, localGUID guid)
    {
        Consumer c = Get(consumer);
        if (c == null)
            return E_POINTER;
        if (c.Locked == null)
            return E_FAIL;
        Guid id = ToGuid(guid);
        Select(c, Array.FindIndex(c.Locked, r => r.ar_AlarmID == id));
        return c.Selected < 0 ? S_FALSE : S_OK;
    }

    /// <summary>The selected alarm: fills the fixed record and returns the expanded one (owned by the
    /// consumer until the next selection or unlock), null when none is selected.</summary>
    public static tagALMREC_EXP* AlarmConsumerGetSelectedAlarm(CwwAlarmConsumer* consumer, tagALMREC* record)
    {
        Consumer c = Get(consumer);
        if (c == null || c.Selected < 0)
            return null;
        AlarmRecord r = c.Locked[c.Selected];
        Guid id = r.ar_AlarmID;
        byte[] b = id.ToByteArray();
        record->guid.Data1 = BitConverter.ToUInt32(b, 0);
        record->guid.Data2 = BitConverter.ToUInt16(b, 4);
        record->guid.Data3 = BitConverter.ToUInt16(b, 6);
        for (int i = 0; i < 8; i++)
            record->guid.Data4[i] = b[8 + i];
        record->wPriority = r.ar_wPri;
        record->wState = (int)r.ar_State;
        record->wTransition = r.ar_Transition;
        record->ftOrigTime = FileTime(r.ar_OrigTime);
        record->ftTime = FileTime(r.ar_Time);
        record->ftSubTime = FileTime(r.ar_SubTime);
        record->ftAckTime = FileTime(r.ar_AckTime);
        record->ftRtnTime = FileTime(r.ar_RtnTime);
        record->cbStrings = *(int*)((byte*)c.SelectedRecord - 4);
        return (tagALMREC_EXP*)c.SelectedRecord;
    }

    public static int AlarmConsumerAlarmAckByGUID(CwwAlarmConsumer* consumer, localGUID guid, sbyte* comment, sbyte* oprName,
        sbyte* oprNode, sbyte* oprDomain, sbyte* oprFullName)
    {
        if (Get(consumer) == null)
            return E_POINTER;
        return AlarmList.Acknowledge(ToGuid(guid), Str(comment), Str(oprName), Str(oprNode), Str(oprDomain), Str(oprFullName)) ? S_OK : S_FALSE;
    }

    /// <summary>Acknowledges the alarms of a tag (every alarm type) of a provider, in one group or,
    /// with no group, in any.</summary>
    public static int AlarmConsumerAlarmAckByName(CwwAlarmConsumer* consumer, sbyte* alarmName, sbyte* providerName, sbyte* groupName,
        sbyte* comment, sbyte* oprName, sbyte* oprNode, sbyte* oprDomain, sbyte* oprFullName)
    {
        if (Get(consumer) == null)
            return E_POINTER;
        string name = Str(alarmName), provider = Str(providerName), group = Str(groupName);
        AlarmRecord[] matches = AlarmList.Current.Where(r => string.Equals(r.AlarmName, name, StringComparison.OrdinalIgnoreCase)
            && string.Equals(r.ProviderName, provider, StringComparison.OrdinalIgnoreCase)
            && (string.IsNullOrEmpty(group) || string.Equals(r.GroupName, group, StringComparison.OrdinalIgnoreCase))).ToArray();
        foreach (AlarmRecord r in matches)
            AlarmList.Acknowledge(r.ar_AlarmID, Str(comment), Str(oprName), Str(oprNode), Str(oprDomain), Str(oprFullName));
        return matches.Length > 0 ? S_OK : S_FALSE;
    }

    public static void FreeString(void* text)
    {
        if (text != null)
            Marshal.FreeHGlobal((IntPtr)text);
    }

    public static uint strnlen(sbyte* text, uint max)
    {
        uint n = 0;
        while (n < max && text[n] != 0)
            n++;
        return n;
    }

    private static long FileTime(DateTime time) => time == default(DateTime) ? 0 : time.ToFileTime();

    private static Guid ToGuid(localGUID g) => new Guid(g.Data1, g.Data2, g.Data3, g.Data4[0], g.Data4[1], g.Data4[2], g.Data4[3],
        g.Data4[4], g.Data4[5], g.Data4[6], g.Data4[7]);

    /// <summary>Selects an alarm of the locked list (-1: none) and builds its expanded record: the
    /// string data's size (an int just before the record), the table, then the strings after a NUL at
    /// offset 0.</summary>
    private static void Select(Consumer c, int index)
    {
        if (c.SelectedRecord != IntPtr.Zero)
            Marshal.FreeHGlobal(c.SelectedRecord - 4);
        c.SelectedRecord = IntPtr.Zero;
        c.Selected = index;
        if (index < 0)
            return;
        AlarmRecord r = c.Locked[index];
        string[] strings =
        {
            r.AlarmName, r.ProviderName, r.GroupName, r.ar_Type, r.ar_Class, r.Value, r.Limit, r.AlarmDescription, r.TagComment,
            r.AckComment, r.AckOperatorName, r.AckNode, r.AckOperatorDomain, r.AckOperatorFullName,
        };
        var data = new List<byte> { 0 };
        var offsets = new ushort[strings.Length];
        for (int i = 0; i < strings.Length; i++)
        {
            if (string.IsNullOrEmpty(strings[i]))
                continue;
            offsets[i] = (ushort)data.Count;
            data.AddRange(Encoding.Default.GetBytes(strings[i]));
            data.Add(0);
        }
        IntPtr block = Marshal.AllocHGlobal(4 + sizeof(tagALMREC_EXP) + data.Count);
        *(int*)block = data.Count;
        var exp = (tagALMREC_EXP*)(block + 4);
        exp->wCount = (ushort)strings.Length;
        for (int i = 0; i < 20; i++)
            exp->wOffsets[i] = i < offsets.Length ? offsets[i] : (ushort)0;
        Marshal.Copy(data.ToArray(), 0, (IntPtr)((byte*)exp + sizeof(tagALMREC_EXP)), data.Count);
        c.SelectedRecord = (IntPtr)exp;
    }
}
