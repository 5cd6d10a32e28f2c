using System;

namespace ElleLix.AlarmGrid.Entity.Alarm
{
    /// <summary>One alarm or event as the grid shows it.</summary>
    [Serializable]
    public class Alarm
    {
        /// <summary>The state as last set (for example UNACK_ALM or ACK).</summary>
        public string m_State = string.Empty;

        /// <summary>The class as last set (for example VALUE or EVENT).</summary>
        public string m_Class = string.Empty;

        public string AlarmID { get; set; } = string.Empty;
        public string TagName { get; set; } = string.Empty;
        public string Group { get; set; } = string.Empty;
        public string Provider { get; set; } = string.Empty;
        public string Node { get; set; } = string.Empty;
        public string Type { get; set; } = string.Empty;
        public int Priority { get; set; }
        public DateTime Time { get; set; }
        public DateTime LastChangedTime { get; set; }
        public DateTime OriginalAlarmTime { get; set; }
        public DateTime UTCTime { get; set; }
        public string Value { get; set; } = string.Empty;
        public string Limit { get; set; } = string.Empty;
        public string Operator { get; set; } = string.Empty;
        public string OperatorNode { get; set; } = string.Empty;
        public string OperatorDomain { get; set; } = string.Empty;
        public string OperatorFullName { get; set; } = string.Empty;
        public string AlarmComment { get; set; } = string.Empty;
        public string TagComment { get; set; } = string.Empty;
        public string UnAckDuration { get; set; } = string.Empty;
        public string AlarmDuration { get; set; } = string.Empty;
        public decimal User1 { get; set; }
        public decimal User2 { get; set; }
        public string User3 { get; set; } = string.Empty;

        public string State
        {
            get { return m_State; }
            set { m_State = value ?? string.Empty; }
        }

        public string Class
        {
            get { return m_Class; }
            set { m_Class = value ?? string.Empty; }
        }
    }

    /// <summary>A live alarm from the alarm manager, with the current value of its tag.</summary>
    [Serializable]
    public class DistributeAlarm : Alarm
    {
        public int CurrentValue { get; set; }
        public int Quality { get; set; }
    }

    /// <summary>An alarm or event read from the alarm history database.</summary>
    [Serializable]
    public class DBAlarm : Alarm
    {
    }

    /// <summary>Which alarms an acknowledgement by group, priority or tag takes.</summary>
    [Serializable]
    public class AckRule
    {
        public string Name { get; set; } = string.Empty;
        public string Item { get; set; } = string.Empty;
        public string Group { get; set; } = string.Empty;
        public string Provider { get; set; } = string.Empty;
        public int FromPriority { get; set; }
        public int ToPriority { get; set; }
    }
}
