using System;
using System.Runtime.InteropServices;

namespace ElleLix.HistClient.Database
{
#region aaRetrievalSource
	/// <summary>
	/// COM clients see this fixed GUID and these numeric values, so changing either breaks callers
	/// that are already compiled against them.
	/// </summary>
	[GuidAttribute("BA88934C-A0D7-4298-ADD0-399532D9CDC4")]
    [System.Runtime.InteropServices.ComVisible(true)]
	public enum aaRetrievalSource
	{
		ExtensionTablesOnly    = 0,
		ManualHistoryOnly   = 1,
		/// <summary>
		/// Both reads from extension tables and manual history together. It does not mean either
		/// source on its own.
		/// </summary>
		Both                = 2,     // Combine Extension and ManualHistory
		/// <summary>
		/// The history table is an extension table, so runtime history is the extension tables.
		/// </summary>
		RuntimeHistoryOnly  = ExtensionTablesOnly,
		/// <summary>
		/// Marks summary rows in the source column; the numbers there follow aaSource, where
		/// Summary is 2.
		/// </summary>
		SummaryHistoryOnly  = aaSource.Summary,
	}
#endregion

#region aaRetrievalVersion
    [System.Runtime.InteropServices.ComVisible(true)]
	public enum aaRetrievalVersion
	{
		Latest   = 0,
		Original = 1
	}
#endregion

#region aaServerState
	[GuidAttribute("013183DF-72FF-41d7-AA00-BD055867E7F1")]
    [System.Runtime.InteropServices.ComVisible(true)]
	public enum aaServerState
	{
		/// <summary>
		/// There are no explicit values here, so each member is numbered by its position (LoggedOn
		/// is 0). Inserting or reordering a member shifts the value that COM clients receive.
		/// </summary>
		LoggedOn,
		Error,
		LoggedOff,
		LoggingOn,
		LoggedOnWithError,
		Disconnected,
		Connected = LoggedOn,
	};
#endregion

#region aaServerType
	[GuidAttribute("8EB5D862-AFFA-4f46-A434-1F92BB65C2FF")]
    [System.Runtime.InteropServices.ComVisible(true)]
	public enum aaServerType
	{
		isSvrPdssrv = 0,
		isSvrSQLServer = 1,
		isSvrNotInSQL = 2,
		isSvrLGHServer = 3,
		// The numbers of SERVER_TYPE in the saved server list
		Remote = isSvrPdssrv,
		LocalWinPlatObj = isSvrSQLServer,
		PreviewWinPlatObject = isSvrNotInSQL,
		LocalGalaxyHost = isSvrLGHServer,
		// History servers
		Regular = isSvrSQLServer,
		Melnovo = isSvrSQLServer,
		INSQL = isSvrSQLServer,
		HistorianInSQL = isSvrSQLServer,
		ArchestrAHistorian = isSvrSQLServer,
		AH = isSvrSQLServer,
		// Local history files of the galaxy host
		LGH = isSvrLGHServer,
		ElleLix = isSvrLGHServer,
		LocalHistorian = isSvrLGHServer,
		ITHistorical = isSvrLGHServer,
		InTouch = isSvrLGHServer,
		aaInTouch = isSvrLGHServer,
		Pseudo = 4,
		File = 5,
		EH = 6,
		HSTCS = isSvrLGHServer,
		WWRuntime = 8,
		WWSqlServer = 9,
		WWIOLTrending = 10,
	}
#endregion

#region aaSortBy
	[GuidAttribute("FFD84CC2-3B22-4849-B2C5-A65AC2605396")]
    [System.Runtime.InteropServices.ComVisible(false)]
	public enum aaSortColumn
	{
		ByName = 0,
		ByDescription = 1,
        ByAddress = 2,
		BySourceTag = 3,
		BySourceServer = 4,
		TagName = ByName,
		Description = ByDescription,
		IOAddress = ByAddress,
		SourceTag = BySourceTag,
		SourceServer = BySourceServer,
	}
#endregion

#region aaSortDirection
	[GuidAttribute("E7192854-FD59-445b-86A4-596C30426C0C")]
    [System.Runtime.InteropServices.ComVisible(false)]
	public enum aaSortDirection
	{
		Ascending = 0,
		Descending = 1,
	}
#endregion

#region aaSource
	public enum aaSource
	{
		Extension = 0,
		ManualHistory = 1,
		Summary = 2,
		EventHistory = 3
	}
#endregion

#region aaStateCalculation
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum aaStateCalculation
    {
        Min = 0,
        Max = 1,
        // A name added for callers shares its value with the name the history queries send, and
        // ToString picks one of the two by a binary search over the values in declaration order:
        // each added name sits where that search still lands on the sent name.
        TimeWeighted = 2,
        Average = 2,
        Total = 3,
        Percent = 4,
        AverageContained = 5,
        AvgContained = 5,   
        MinContained = 6,
        MaxContained = 7,
        TotalContained = 8,
        PercentContained = 9,
        ApplicationSetting = 10,
        LastKnownValue = 11,
        InterpolatedState = 12
    }
#endregion

#region aaStorageType
	[GuidAttribute("C0072D24-E5ED-45b7-9428-19C59E989466")]
	public enum aaStorageType : short
	{
        NotStored = 0x00,
        Cyclic = 0x01,
        Delta = 0x02,
        Forced = 0x03
    }
#endregion

#region aaSummaryType
    [GuidAttribute("C14A10B3-C7EB-4cbb-A0BB-5811F9E491B5")]
    public enum aaSummaryType
    {
        /// <summary>
        /// Numbering starts at 1, so a default of 0 matches no member.
        /// </summary>
        AnalogSummary   = 1,
        StateSummary    = 2,
    }
#endregion

#region aaTagType
    [GuidAttribute("B15AF3E5-C8B1-4071-9598-70BE5C93C02D")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum aaTagType
    {
        UnknownTag = 0,
        Analog = 1,
        // A name added for callers shares its value with the name the tag's Type text is looked
        // up by, and ToString picks one of the two by a binary search over the values in
        // declaration order: each added name sits where that search still lands on that name.
        Digital = 2,
        Discrete = 2,
        String = 3,
        Complex = 4,
		Event = 5,
		/// <summary>
		/// The value 6 is skipped. Summary stays at 7, so a new member must not take 7.
		/// </summary>
		Summary = 7,
		DAS = 8,
		UNDEFINED = UnknownTag,
		ANALOG = Analog
    }
#endregion

#region aaTimeStampRule
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum aaTimeStampRules
    {
        // A name added for callers shares its value with the name the history queries send, and
        // ToString picks one of the two by a binary search over the values in declaration order:
        // each added name sits where that search still lands on the sent name.
        Start = 0,
        EndTime = 1,
        End = 1,
        ApplicationSetting = 2,
        ServerDefault = 3
    }
#endregion

#region aaServersStatus
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum aaServersStatus
	{
        /// <summary>
        /// The values rise in order from Gray to Red, so callers can compare them numerically.
        /// </summary>
        Gray = 0,
        Green = 1,
        Yellow = 2,
        Orange = 3,
        Red = 4,
        Off = Gray,
        Yes = Green,
        Partially = Yellow,
        Mostly = Orange,
        No = Red
	}
#endregion

#region aaUserNotification
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum aaUserNotification
	{
        IncompatibleVersion     = 0,
        GetDatabaseObjects      = 1,
        MissingDatabaseObjects  = 2,
        Failure                 = IncompatibleVersion,
        Information             = IncompatibleVersion,
        History_Version         = IncompatibleVersion,
        MoreInformationRequired = GetDatabaseObjects,
        QueryInsert             = GetDatabaseObjects,
        ObjectsStillMissing     = MissingDatabaseObjects,
        ServerCredentials       = MissingDatabaseObjects
	}
#endregion
}
