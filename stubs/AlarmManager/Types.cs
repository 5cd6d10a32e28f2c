// Stand-in for the alarm manager's COM data provider (AlarmMgrDataProviderCOM): the record,
// enums, event arguments and delegates that alarm clients receive.
using System;
using System.ComponentModel;

namespace AlarmMgrDataProviderCOM
{
    public enum eQueryType
    {
        eQueryType_Summary = 0,
        eQueryType_Event = 1,
    }

    public enum eSortFlags
    {
        EL_UNSORTED = 0,
        EL_SORT_TIME = 1,
        EL_SORT_PRIORITY = 2,
    }

    public enum eAlarmFilterState
    {
        EL_ACTIVE_CURRENT = 0,
        EL_ALL = 1,
    }

    /// <summary>Transitions of a record that leave the client's list.</summary>
    public enum eAlarmState
    {
        eAlarmToRemove = 100,
        eAlarmActiveObsolete = 101,
    }

    /// <summary>Transition that produced a record (ar_Transition).</summary>
    public enum AlarmTransition
    {
        atALM = 1,
        atACK = 2,
        atRTN = 3,
        atSUB = 4,
        atEVT = 5,
        atMARK = 6,
        atSHELF = 7,
    }

    /// <summary>State of an alarm record (ar_State).</summary>
    public enum AlarmRecordState
    {
        UnAck_Alm,
        Ack_Alm,
        UnAck_Rtn,
        Ack_Rtn,
        Event,
    }

    /// <summary>One alarm or event as the alarm manager reports it.</summary>
    public class AlarmRecord
    {
        public Guid ar_AlarmID;
        public int ar_Transition;
        public AlarmRecordState ar_State;
        public string ar_Class = "VALUE";
        public string ar_Type = string.Empty;
        public int ar_wPri;
        public DateTime ar_Time;
        public DateTime ar_SubTime;
        public DateTime ar_OrigTime;
        public DateTime ar_AckTime;
        public DateTime ar_RtnTime;
        public object ar_DataValue;
        public object ar_Limit;
        public float ar_UserReal1;
        public float ar_UserReal2;

        public string AlarmName { get; set; } = string.Empty;
        public string ProviderName { get; set; } = string.Empty;
        public string GroupName { get; set; } = string.Empty;
        public string TagComment { get; set; } = string.Empty;
        public string AlarmDescription { get; set; } = string.Empty;
        public string Value { get; set; } = string.Empty;
        public string Limit { get; set; } = string.Empty;
        public string UserString { get; set; } = string.Empty;
        public string OperatorName { get; set; } = string.Empty;
        public string OperatorDomain { get; set; } = string.Empty;
        public string OperatorFullName { get; set; } = string.Empty;
        public string AckComment { get; set; } = string.Empty;
        public string AckNode { get; set; } = string.Empty;
        public string AckOperatorName { get; set; } = string.Empty;
        public string AckOperatorDomain { get; set; } = string.Empty;
        public string AckOperatorFullName { get; set; } = string.Empty;

        public AlarmRecord Copy()
        {
            return (AlarmRecord)MemberwiseClone();
        }
    }

    public class GetAlarmsCompletedEventArgs : AsyncCompletedEventArgs
    {
        public GetAlarmsCompletedEventArgs(AlarmRecord[] records, int percent, Exception error)
            : base(error, false, null)
        {
            almRec = records;
            percentQuery = percent;
        }

        public AlarmRecord[] almRec { get; }
        public int percentQuery { get; }
    }

    public class GetAlarmChangesCompletedEventArgs : GetAlarmsCompletedEventArgs
    {
        public GetAlarmChangesCompletedEventArgs(AlarmRecord[] records, int percent, Exception error)
            : base(records, percent, error)
        {
        }
    }

    public delegate void GetActiveAlarmsCompletedEventHandler(object sender, GetAlarmsCompletedEventArgs e);

    public delegate void GetAlarmChangesCompletedEventHandler(object sender, GetAlarmChangesCompletedEventArgs e);
}
