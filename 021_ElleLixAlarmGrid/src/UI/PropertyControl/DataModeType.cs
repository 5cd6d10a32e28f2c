namespace ElleLix.AlarmGrid.UI.PropertyControl
{
    /// <summary>Client modes by data source: the alarm manager's live list (distributed) or its
    /// recent alarms and events (relative); the numbers are those of AlarmControlType.</summary>
    internal static class DataModeType
    {
        public const int Distributed = (int)Common.Constants.AlarmControlType.CurrentAlarms;
        public const int Relative = (int)Common.Constants.AlarmControlType.RecentAlarmsAndEvents;
    }
}
