namespace ElleLix.AlarmGrid.Common.Constants
{
    /// <summary>The client mode by the kind of request it makes; the numbers are those of
    /// AlarmControlType.</summary>
    public enum ClientMode
    {
        /// <summary>Current alarms: a summary subscription (CurrentAlarms).</summary>
        EventSummary = AlarmControlType.CurrentAlarms,

        /// <summary>Historical alarms: rows that are no events (HistoricalAlarms).</summary>
        HistoryQuery = AlarmControlType.HistoricalAlarms,

        /// <summary>Historical events: rows of class event (HistoricalEvents).</summary>
        AlarmQuery = AlarmControlType.HistoricalEvents,
    }

    /// <summary>How the time columns are formatted.</summary>
    public enum TimeFormatType
    {
        Default,
        StandardTimeFormat,
        NETFormat,
        ISO8601TimeFormat,
        GalletoFormat,
        NoneFormat,
    }

    /// <summary>Index of the sort order in the sorting control's order lists.</summary>
    public enum SortingControlOrderType
    {
        Ascending = 0,
        Descending = 1,
    }

    /// <summary>Index of the "none" entry in the sorting control's column lists.</summary>
    public enum SortingControlColumnType
    {
        None = 0,
    }
}
