using System;

namespace ElleLix.AlarmGrid.Common.Constants
{
    /// <summary>
    /// What kind of ACK the rule is for
    /// </summary>
    public enum AckRuleType
    {
        /// <summary>
        /// Group, the rule is for group.
        /// </summary>
        Group = 0,

        /// <summary>
        /// Priority, the rule is for  priority.
        /// </summary>
        Priority,

        /// <summary>
        /// Tag, the rule is for  tag.
        /// </summary>
        Tag
    }


    /// <summary>
    /// ACK Type: ACK All or ACK selected by Group, Priority, Tag.
    /// </summary>
    public enum AlarmACKType
    {
        /// <summary>
        /// Ack All alarm
        /// </summary>
        AckAll = 0,

        /// <summary>
        ///  Ack selected alarm by group,priority and tag,but group priority and tag can't all be "All"   
        /// </summary>
        AckSelected,

        /// <summary>
        /// Ack selected alarm by group.The group can't be "All"
        /// </summary>
        AckSelectedGroup,

        /// <summary>
        /// Ack selected alarm by priority.The priority can't be "All"
        /// </summary>
        AckSelectedPriorites,

        /// <summary>
        /// Ack selected alarm by tag.The tag can't be "All"
        /// </summary>
        AckSelectedTags,

        /// <summary>
        /// Ack alarm by visibile alarms.
        /// </summary>
        AckVisible,

        /// <summary>
        /// Not ACK
        /// </summary>
        AckNone
    }


    /// <summary>
    /// This enum used for the drag and drop class drop target node .
    /// </summary>
    public enum AlarmClass
    {
        /// <summary>
        /// This values means alarm
        /// </summary>
        Alarm = 0,

        /// <summary>
        /// This values means event.
        /// </summary>
        Event
    }


    /// <summary>
    /// AlarmControlType is the support alarm data source type
    /// </summary>
    public enum AlarmControlType
    {
        /// <summary>
        /// Current Alarms and Data source is Run Time
        /// </summary>
        CurrentAlarms = 1,

        /// <summary>
        ///  RecentAlarmsAndEvents.Data source is SQL and   AlmStoreConnectNodeName.
        ///  AlmStoreConnectNodeName is used to connect to SQL Server Database. 
        ///  This constant is used for backward compatibility.
        /// </summary>
        RecentAlarmsAndEvents ,
        /// <summary>
        /// HistoricalAlarms.Data source is SQL and AlmStoreConnectNodeName.
        /// AlmStoreConnectNodeName is used to connect to SQL Server Database.
        /// </summary> 
        HistoricalAlarms,

        /// <summary>
        /// HistoricalEvents. Data Source is SQL and AlmStoreConnectNodeName.
        /// AlmStoreConnectNodeName is used to connect to SQL Server Database. 
        /// </summary> 
        HistoricalEvents,

        /// <summary>
        /// HistoricalAlarmsAndEvents. Data source is SQL and used AlmStoreConnectNodeName
        /// AlmStoreConnectNodeName is used to connect to SQL Server Database.
        /// </summary> 
        HistoricalAlarmsAndEvents
    }


    /// <summary>
    /// This enum type is alarm state .These values are "UNACK", "ACK" , "UNACK_RTN",
    /// "ACK_RTN", "ACK_ALM", "UNACK_ALM"
    /// </summary>
    public enum AlarmState
    {
        /// <summary>
        /// Alarm state ACK
        /// </summary>
        [Util.EnumDescriptionAttribute("ACK")]
        ACK,

        /// <summary>
        /// Alarm state ACK_ALM
        /// </summary>
        [Util.EnumDescriptionAttribute("ACK ALM")]
        ACK_ALM,

        /// <summary>
        ///Alarm state UNACK
        /// </summary>
        [Util.EnumDescriptionAttribute("UNACK")]
        UNACK,

        /// <summary>
       /// Alarm state UNACK_ALM
        /// </summary>
        [Util.EnumDescriptionAttribute("UNACK_ALM")]
    UNACK_ALM,

        /// <summary>
        ///Alarm state ACK_RTN 
        /// </summary>
        [Util.EnumDescriptionAttribute("ACK_RTN")]
    ACK_RTN,

        /// <summary>
        /// Alarm state UNACK_RTN
        /// </summary>
        [Util.EnumDescriptionAttribute("UNACK_RTN")]
    UNACK_RTN,

        /// <summary>
        /// Alarm state All_UNACK_Records
        /// </summary>
        [Util.EnumDescriptionAttribute("All UNACK Records")]
    All_UNACK_Records,

        /// <summary>
        /// Alarm state All_ACK_Records
        /// </summary>
        [Util.EnumDescriptionAttribute("All ACK Records")]
    All_ACK_Records,

        /// <summary>
        /// Alarm state All_ALM_Records
        /// </summary>
        [Util.EnumDescriptionAttribute("All ALM Records")]
    All_ALM_Records,

        /// <summary>
        /// Alarm state All_RTN_Records
        /// </summary>
        [Util.EnumDescriptionAttribute("All RTN Records")]
    All_RTN_Records
    }


    /// <summary>
    /// The "Current" value of "AlarmStatusBarType" is For Current Alarm,the "Historical"
    /// value of "AlarmStatusBarType" is For Historical Alarm
    /// </summary>
    public enum AlarmStatusBarType
    {
        /// <summary>
        /// For Current Alarm
        /// </summary>
        Current,

        /// <summary>
        /// For Historical Alarm
        /// </summary>
        Historical
    }


    /// <summary>
    /// Range Value such Typs as "LoLo","Lo","Normal","Hi" and "HiHi"
    /// </summary>
    public enum AlarmType
    {
        /// <summary>
        /// LoLo  alarm
        /// </summary>
        LoLo = 0,

        /// <summary>
        /// Lo   alarm 
        /// </summary>
        Lo,

        /// <summary>
        /// Normal alarm
        /// </summary>
        Normal,

        /// <summary>
        /// Hi alarm
        /// </summary>
        Hi,

        /// <summary>
        /// HiHi alarm 
        /// </summary>
        HiHi
    }


    /// <summary>
    /// Color change
    /// </summary>
    public enum ColorProperties
    {
        /// <summary>
        /// All color
        /// </summary>
        All = 0,

        /// <summary>
        /// Grid color
        /// </summary>
        GridColor = 1,

        /// <summary>
        /// Heading color
        /// </summary>
        HeadingColor = 2,

        /// <summary>
        /// Window color
        /// </summary>
        WindowColor = 3,

        /// <summary>
        /// Alarm color
        /// </summary>
        AlarmColor = 4,

        /// <summary>
        /// Event color
        /// </summary>
        EventColor = 5
    }


    /// <summary>
    /// Data Type of each column Cell in Grids
    /// </summary>
    public enum ColumnType
    {
        /// <summary>
        /// Data Type is the string text type. 
        /// </summary>
        String,

        /// <summary>
        /// Data type is the Numberic Type.
        /// </summary>
        Numeric,

        /// <summary>
        /// The Date Type is the range of  value,such as {-100,100}
        /// </summary>
        Range,

        /// <summary>
        /// Data Type is Time.
        /// </summary>
        Time,

        /// <summary>
        /// Date Type is Duration time,such as 8d10h30m10ms
        /// </summary>
        Duration,

        /// <summary>
        /// Data Type is "AlarmState", Such as "UNACK","ACK","UNACK_RTN".so on
        /// </summary>
        AlarmState 
    }


    /// <summary>
    /// Connection status to a Project
    /// </summary>
    public enum ConnectStatus 
    {
        /// <summary>
        /// The ConnectStatus is connected
        /// </summary>
        Connected = 0, 

        /// <summary>
        /// The ConnectStatus is not connected.
        /// </summary>
        NotConnected,

        /// <summary>
        /// The ConnectStatus is in Progress.
        /// </summary>
        InProgress 
    }

    /// <summary>
    /// Holds a pre-defined set of values used as the key when
    /// setting and retrieving values from the Io context.
    /// </summary>
    public enum ContextKey
    {
        /// <summary>
        /// Visible alarm
        /// </summary>
        VisibleAlarm = 0,

        /// <summary>
        /// Hidden alarm
        /// </summary>
        HiddenAlarm,

        /// <summary>
        /// Last error
        /// </summary>
        LastError,

        /// <summary>
        /// Configuration information
        /// </summary>
        ConfigInfo,

        /// <summary>
        /// Comment
        /// </summary>
        Comment,

        /// <summary>
        /// Is freeze
        /// </summary>
        IsFreeze,

        /// <summary>
        /// Statis
        /// </summary>
        Statistics,

        /// <summary>
        /// Hide rule
        /// </summary>
        HideRule,

        /// <summary>
        /// Connect status
        /// </summary>
        ConnectStatus,

        /// <summary>
        /// Original column list
        /// </summary>
        OrigialColumnList,

        /// <summary>
        /// Temp client mode entity.This entity is used for runtime mode.
        /// </summary>
        TempClientModeEntity,

        /// <summary>
        /// Temp runtime behaviors entity.This entity is used for runtime mode.
        /// </summary>
        TempRuntimeBehaviorsEntity,

        /// <summary>
        /// Temp DefaultFilter.This entity is used for runtime mode.
        /// </summary>
        TempDefaultFilter,

        /// <summary>
        /// Temp SQL statement.Used for data source is SQL mode,when orperate view using filter.
        /// </summary>
        TempQuery,

        /// <summary>
        /// Login operator.It is LoginName(DomainName) as key and LoginName as value
        /// </summary>
        LoginOperator,

        /// <summary>
        /// Login operator name
        /// </summary>
        LoginOperatorName,

        /// <summary>
        /// Login operator domain
        /// </summary>
        LoginOperatorDomain
    }


    /// <summary>
    /// How imported filters are merged with the existing ones
    /// </summary>
    public enum FilterImportType
    {
        /// <summary>
        /// Append the imported filters
        /// </summary>
        Append = 0,

        /// <summary>
        /// Overwrite the existing filters
        /// </summary>
        Overwrite,

        /// <summary>
        /// Cancel the import
        /// </summary>
        Cancel
    }


    /// <summary>
    /// Operators used in filter expressions
    /// </summary>
    public enum FilterOperator
    {
        /// <summary>
        /// Logical and
        /// </summary>
        [Util.EnumDescriptionAttribute("AND")]
        And = 0,

        /// <summary>
        /// Logical or
        /// </summary>
        [Util.EnumDescriptionAttribute("OR")]
        Or,

        /// <summary>
        /// Equal to
        /// </summary>
        [Util.EnumDescriptionAttribute("=")]
        EqualTo,

        /// <summary>
        /// Not equal to
        /// </summary>
        [Util.EnumDescriptionAttribute("!=")]
        NotEqualTo,

        /// <summary>
        /// Larger than
        /// </summary>
        [Util.EnumDescriptionAttribute(">")]
        LargeThan,

        /// <summary>
        /// Larger than or equal to
        /// </summary>
        [Util.EnumDescriptionAttribute(">=")]
        LargeOrEqualTo,

        /// <summary>
        /// Smaller than
        /// </summary>
        [Util.EnumDescriptionAttribute("<")]
        SmallThan,

        /// <summary>
        /// Smaller than or equal to
        /// </summary>
        [Util.EnumDescriptionAttribute("<=")]
        SmallOrEqualTo,

        /// <summary>
        /// Is null
        /// </summary>
        [Util.EnumDescriptionAttribute("Is Null")]
        IsNull,

        /// <summary>
        /// Like
        /// </summary>
        [Util.EnumDescriptionAttribute("Like")]
        Like,

        /// <summary>
        /// Not like
        /// </summary>
        [Util.EnumDescriptionAttribute("Not Like")]
        NotLike,

        /// <summary>
        /// Not set
        /// </summary>
        [Util.EnumDescriptionAttribute("Not Set")]
        NotSet
    }


    /// <summary>
    /// This column Name stores the copy Column Name,By the UI Developer visibility  Setting in
    /// Column form (for Recent,Historical and Realtime row and calculate each Row RowData for
    /// returns the User Setting visibility value For Historical and Recent visibleALarmDataRows 
    /// </summary>
    public enum GridColumnName
    {
        /// <summary>
        /// Time LCT
        /// </summary>
        TimeLCT,

        /// <summary>
        /// Time OAT
        /// </summary>
        TimeOAT,

        /// <summary>
        /// Time LCT OAT
        /// </summary>
        TimeLCTOAT,

        /// <summary>
        /// State
        /// </summary>
        State,

        /// <summary>
        /// Type
        /// </summary>
        Type,

        /// <summary>
        /// Class
        /// </summary>
        Class,

        /// <summary>
        /// Priority
        /// </summary>
        Priority,

        /// <summary>
        /// Name
        /// </summary>
        Name,

        /// <summary>
        /// Node
        /// </summary>
        Node,

        /// <summary>
        /// Group
        /// </summary>
        Group,

        /// <summary>
        /// Provider
        /// </summary>
        Provider,

        /// <summary>
        /// Value
        /// </summary>
        Value,

        /// <summary>
        /// Limit
        /// </summary>
        Limit,

        /// <summary>
        /// Operator
        /// </summary>
        Operator,

        /// <summary>
        /// Operator full name
        /// </summary>
        OperatorFullName,

        /// <summary>
        /// Operator node 
        /// </summary>
        OperatorNode,

        /// <summary>
        /// Operator domain
        /// </summary>
        OperatorDomain,

        /// <summary>
        /// Tag comment
        /// </summary>
        TagComment,

        /// <summary>
        /// Alarm comment
        /// </summary>
        AlarmComment,

        /// <summary>
        /// User 1
        /// </summary>
        User1,

        /// <summary>
        /// User 2
        /// </summary>
        User2,

        /// <summary>
        /// User 3
        /// </summary>
        User3,

        /// <summary>
        /// Unack duration
        /// </summary>
        UnAckDuration,

        /// <summary>
        /// Alarm duration
        /// </summary>
        AlarmDuration,

        /// <summary>
        /// UTC time
        /// </summary>
        UTCTime,

        /// <summary>
        /// Current value 
        /// </summary>
        CurrentValue ,

        /// <summary>
        /// Quality
        /// </summary>
        Quality,

        /// <summary>
        /// Alarm Id
        /// </summary>
        AlarmID
    }

    /// <summary>
    /// This column name stores the copy column name,the same with 
    /// ArchestrA.AlarmGrid.Common.Constants.GridColumnName.This column name is a bug for history
    /// version
    /// </summary>
    public enum GridColumnNameBak
    {
        /// <summary>
        /// Backup column name,for internal use
        /// </summary>
        StateBak,

        /// <summary>
        /// Backup column name,for internal use
        /// </summary>
        TypeBak,

        /// <summary>
        /// Backup column name,for internal use
        /// </summary>
        ClassBak,

        /// <summary>
        /// Backup column name,for internal use
        /// </summary>
        TagCommentBak,

        /// <summary>
        /// Backup column name,for internal use
        /// </summary>
        AlarmCommentBak
    }


    /// <summary>
    /// These rules hide or remove matched alarms and data from visibility alarms and data list.
    /// </summary>
    public enum HideRuleType
    {
        /// <summary>
        /// This represents the Group field is a valid hide rule.
        /// </summary>
        Group = 0,

        /// <summary>
        /// This represents the priority is a valid hide rule.
        /// </summary>
        Priority,

        /// <summary>
        /// Tg type
        /// </summary>
        Tag,

        /// <summary>
        /// Record type
        /// </summary>
        Record
    }


    /// <summary>
    /// Opt for new alarm event
    /// </summary>
    public enum NewAlarmEventMode
    {
        /// <summary>
        /// Not opt,just add alarm to grid.
        /// </summary>
        NotTriger = 0,

        /// <summary>
        /// Opt for the first group of new alarm event.
        /// </summary>
        TrigerOnce,

        /// <summary>
        /// Opt for every groups of new alarm event.
        /// </summary>
        ContinueTiger
    }


    /// <summary>
    /// Infomation sent to UDA by relatively referenced.
    /// </summary>
    public enum RelativeReferenceString
    {
        /// <summary>
        /// MyArea
        /// </summary>
        MyArea,

        /// <summary>
        /// Me
        /// </summary>
        Me,

        /// <summary>
        /// MyContainer
        /// </summary>
        MyContainer,

        /// <summary>
        /// MyPlatform
        /// </summary>
        MyPlatform,

        /// <summary>
        /// MyEngine
        /// </summary>
        MyEngine
    }


    /// <summary>
    /// Type of relative reference string
    /// </summary>
    public enum RelativeReferenceType
    {
        /// <summary>
        /// Area
        /// </summary>
        Area,

        /// <summary>
        /// Tag name
        /// </summary>
        TagName,

        /// <summary>
        /// Container
        /// </summary>
        Container,

        /// <summary>
        /// Host
        /// </summary>
        Host
    }


    /// <summary>
    /// Alarm control type of row selection
    /// </summary>
    public enum RowSelectionType
    {
        /// <summary>
        /// No
        /// </summary>
        No = 0,

        /// <summary>
        /// Single
        /// </summary>
        Single = 1,

        /// <summary>
        /// Multiple
        /// </summary>
        Multiple = 2
    }


    /// <summary>
    /// Runtime behavor change event type
    /// </summary>
    public enum RuntimeBehaviorProperties
    {
        /// <summary>
        /// All runtime behavior
        /// </summary>
        All = 0,

        /// <summary>
        /// Whether display heading
        /// </summary>
        ShowHeading = 1,

        /// <summary>
        /// Whether display grid line
        /// </summary>
        ShowGrid = 2,

        /// <summary>
        /// Row selection
        /// </summary>
        RowSelection = 3,

        /// <summary>
        /// Whether alarm column is allowed to be resized
        /// </summary>
        AllowColumnResize = 4,

        /// <summary>
        /// Whether display row header
        /// </summary>
        ShowRowHeader = 5,

        /// <summary>
        /// Whether display group by header
        /// </summary>
        ShowGroupByHeader = 6
    }


    /// <summary>
    /// SQL mode,clients [Designtime & Runtime] will detect the flag and take the relative logic
    /// </summary>
    public enum SQLMode
    {
        /// <summary>
        /// Each of SQL string is for each setting object,
        /// filter,sorting,hide rule,not for all together.
        /// </summary>
        Detailed = 0,

        /// <summary>
        /// All operation setting items is in the one SQL string.
        /// </summary>
        Consolidated,

        /// <summary>
        /// Error
        /// </summary>
        Error
    }

    /// <summary>
    /// Authentication mode for SQL Server
    /// </summary>
    public enum SQLServerAuthenticationMode
    {
        /// <summary>
        /// SQL Server windows integrated security mode
        /// </summary>
        WindowsIntegratedMode = 0,


        /// <summary>
        /// SQL Server windows account mode
        /// </summary>
        WindowsAccountMode,

        /// <summary>
        /// SQL Server login and password mode
        /// </summary>
        SqlServerMode
    }


    /// <summary>
    /// This indicate the index of sorting column in the sorted column container
    /// </summary>
    public enum SortColumnIndex
    {
        /// <summary>
        /// The first Sorted column in the sorted column container
        /// </summary>
        First = 0,

        /// <summary>
        /// The second  Sorted column in the sorted column container
        /// </summary>
        Second,

        /// <summary>
        /// the third  Sorted column in the sorted column container
        /// </summary>
        Third
    }


    /// <summary>
    /// This enum is hold sorting control type
    /// </summary>
    public enum SortingControlType
    {
        /// <summary>
        /// Design Time
        /// </summary>
        DesignTime = 1, 

        /// <summary>
        /// Runtime
        /// </summary>
        RunTime 
    }


    /// <summary>
    /// Intouch or galaxy alarm.
    /// </summary>
    public enum TagType
    {
        /// <summary>
        /// It means that is  Intouch Alarm
        /// </summary>
        Intouch = 0,

        /// <summary>
        /// It means that is  Galaxy Alarm 
        /// </summary>
        Galaxy
    }


    /// <summary>
    /// Token Type.
    /// It indicates every enum value what kind of char string sequence.
    /// Separator= Space . @ , '
    /// Operator= = > < ! + -  and "The Combined Operator chars
    /// Int=decimal
    /// Token=a char sequence, a=A a～z A～Z _ 汉以及其他非制表符的符号
    /// GT = 103 '>'
    /// LT = 108 '<'
    /// EW = 501 '='
    /// NE = 305 '!'
    /// NE_2 = 405 '+'
    /// NE_3 = 555 '-'
    /// </summary>
    public enum TokenType
    {
        /// <summary>
        /// Lex Token Seperator: Valid Seperator are space (32), . 44, @ 64, ' 39
        /// </summary>
        Separator = 0,

        /// <summary>
        /// Lex Token Type Operator valid Operator set is: > 103,< 108, = 501, ! 305
        /// </summary>
        Operator,

        /// <summary>
        /// This token is a string, it matined quote.
        /// </summary>
        String,

        /// <summary>
        /// Integer Value.
        /// </summary>
        Int,

        /// <summary>
        /// Token tyep
        /// The Token type indecates the char sequence contains a-z A-Z _ 汉以及其他非制表符的符号
        /// </summary>
        Token,

        /// <summary>
        /// Release type:this type dine with 'and' ,'or'.
        /// </summary>
        Relation 
    }
}
