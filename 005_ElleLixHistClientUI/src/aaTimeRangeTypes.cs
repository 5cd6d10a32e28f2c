using System;
using System.Runtime.InteropServices;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// Time ranges of the time range picker and its callers. Values are stored and cast by
    /// callers: 0 is the custom range, 1-16 the relative "last ..." spans (6 the last hour),
    /// 17-32 the fixed spans of the offset control (18 five minutes), 33-42 the calendar
    /// ranges (up to aaCurrentBusinessWeek, the end of the range codes), then the trend's own.
    /// </summary>
    public enum aaTimeRangeEnumeration
    {
        Custom = 0,
        aaCustomRange = Custom,
        aaTRE_UserDefined = Custom,
        LastMinute = 1,
        Last5Minutes = 2,
        Last10Minutes = 3,
        Last15Minutes = 4,
        Last30Minutes = 5,
        LastHour = 6,
        aaTRE_LastSixtyMinute = LastHour,
        Last2Hours = 7,
        Last4Hours = 8,
        Last8Hours = 9,
        aaTRE_LastEightHour = Last8Hours,
        Last12Hours = 10,
        Last24Hours = 11,
        Last2Days = 12,
        LastWeek = 13,
        Last2Weeks = 14,
        LastMonth = 15,
        Last3Months = 16,
        OneMinute = 17,
        FiveMinutes = 18,
        TenMinutes = 19,
        FifteenMinutes = 20,
        ThirtyMinutes = 21,
        OneHour = 22,
        TwoHours = 23,
        FourHours = 24,
        EightHours = 25,
        TwelveHours = 26,
        TwentyFourHours = 27,
        TwoDays = 28,
        OneWeek = 29,
        TwoWeeks = 30,
        OneMonth = 31,
        ThreeMonths = 32,
        Yesterday = 33,
        CurrentDay = 34,
        Today = CurrentDay,
        PreviousHour = 35,
        CurrentHour = 36,
        LastYear = 37,
        aaPastMonth = 38,
        aaCurrentMonthToDate = 39,
        aaLastBusinessWeek = 40,
        aaCurrentWeekToDate = 41,
        aaCurrentBusinessWeek = 42,
        aaTRE_CurrentFiveYears = 43,
        FullPeriod = 44,
        aaTRE_AbsoluteDateTime = 45,
        Custom_Event = 46,
        Custom_Time = 47,
        Custom_RealTime = 48,
        Custom_RealTime_Event = 49,
        Replay = 50,
        Entire_History = 51,
        Last_Polling_Cycle = 52
    }

    /// <summary>How the picker's dates are shown: fixed dates or spans back from now.</summary>
    public enum aaDateModeEnumeration
    {
        Absolute,
        Relative
    }

    /// <summary>Whether the picker's end follows the current time.</summary>
    public enum aaUpdateToCurrentTimeState
    {
        aaUpdateToCurrentTimeOff = 0,
        aaUpdateToCurrentTimeOn = 1,
        UpdateToCurrentTimeUnSuported = 2
    }

    /// <summary>The client program an About box or a report belongs to.</summary>
    public enum ApplicationType
    {
        TrendApplication,
        TrendControl,
        QueryApplication,
        QueryControl,
        WorkbookApplication,
        ReportApplication
    }

    /// <summary>Report kinds of the publishing form (combined as flags for the selectable options).</summary>
    [Flags]
    public enum aaReportType
    {
        Static = 1,
        OnDemand = 2,
        Scheduled = 4
    }

    /// <summary>The program a published report comes from (stored as a number in zalleDorReport.ApplicationType).</summary>
    public enum aaPublishingApplicationType
    {
        Workbook = 1,
        Report = 2,
        Query = 3,
        Trend = 4
    }

    /// <summary>COM interface of aaServerListConfigurator.</summary>
    [ComVisible(true)]
    [Guid("5B0E1C52-3E4B-4C7A-9F0B-2A55C1E4D201")]
    public interface IServerListConfiguratorInterface
    {
    }

    /// <summary>COM interface of aaPenProperties.</summary>
    [ComVisible(true)]
    [Guid("5B0E1C52-3E4B-4C7A-9F0B-2A55C1E4D202")]
    public interface IPenPropertiesInterface
    {
    }
}

namespace ElleLix.HistClient.UI
{
    /// <summary>COM interface of the Word report runner.</summary>
    [ComVisible(true)]
    [Guid("5B0E1C52-3E4B-4C7A-9F0B-2A55C1E4D203")]
    public interface IReportRunner
    {
        string ErrDescription { get; }
        int ErrNumber { get; }
        string SourceFile { get; set; }
        string OutputFile { get; set; }
        bool WordVisible { get; set; }
        bool Run();
    }

    /// <summary>COM interface of the Excel workbook runner.</summary>
    [ComVisible(true)]
    [Guid("5B0E1C52-3E4B-4C7A-9F0B-2A55C1E4D204")]
    public interface IWorkbookRunner
    {
        string ErrDescription { get; }
        int ErrNumber { get; }
        string SourceFile { get; set; }
        string OutputFile { get; set; }
        bool ExcelVisible { get; set; }
        bool Run();
        string RunReport(string inputFile, string outputFile, string outputPrefix, int outputFormat, string tagString, int NSFolderKey, string nameSpace, int dateMode,
            string startDate, string endDate, int duration);
        string RunReport2(string inputFile, string outputFile, string outputPrefix, int outputFormat, string tagString, int NSFolderKey, string nameSpace, int dateMode,
            string startDate, string endDate, int duration, string customFilters);
    }
}
