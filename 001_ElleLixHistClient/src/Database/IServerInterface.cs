using System;
using System.Data;
using System.Collections;
using System.Runtime.InteropServices;

namespace ElleLix.HistClient.Database
{
	#region Public interface defn
	/// <summary>
	///  Interface for supported Historians.
	/// </summary>
    [Guid("62518190-F2EF-49c4-BB98-260D652B3E3D")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IServerInterface : IServerBase
	{
		#region login functions
		/// <summary>
		/// Logs the user off.
		/// </summary>
        [DispId(0x60020000)]
		void LogOff();

		/// <summary>
		/// Logs the user on.
		/// </summary>
		/// <param name="statusMessage">Return message about status of login.</param>
		/// <returns>True if successful.</returns>
		/// <remarks>
		/// <para>
		/// Unlike 'worse' case SQL <see cref="System.Data.SqlClient.SqlConnection.Open"/> method,
		/// SQL connection is not left opened. This way, we save a few connections - SQL
		/// is managing connection pooling really badly. This also means that server
		/// object which successfully logged on does not (normally) keeps the SqlConnection
		/// opened.
		/// </para>
		/// </remarks>
        [DispId(0x60020001)]
		bool LogOn(out string statusMessage);

        #endregion //login functions

		#region read only tag properties
		/// <summary>
		/// Gets the name of the server.
		/// </summary>
        [DispId(0x6002000a)]
		string ServerName {get;}

        /// <summary>
        /// The current connection state. It is reported to listeners through state change
        /// arguments.
        /// </summary>
        [DispId(0x60020014)]
        aaServerState State { get;}

        #endregion //read only tag properties


		/// <summary>
		/// Gets or sets the virtual directory name.
		/// This directory is used to retreive the web services
		/// </summary>
        [DispId(0x6002001d)]
		string VirtualDirectoryName
		{
			get;set;
		}

        [DispId(0x6002001f)]
        aaServerType ServerType
        {
            get; set;
        }

        /// <summary>
        /// Logs on without checking the database, which is the reverse of LogOn.
        /// </summary>
        [DispId(0x60020020)]
        bool LogOnNoDBCheck(out string statusMessage);

		/// <summary>
		/// Returns a DataView based on the command text provided
		/// </summary>
        [DispId(0x60020021)]
		DataView CreateDataView(string commandText);

		/// <summary>
		/// The current release version of the API WebService
		/// </summary>
        [DispId(0x60020024)]
		string EXPECTEDAFRWSSITEVERSION
		{
			get;
		}

		/// <summary>
		/// Returns an array of ints of 6 elements holding the number of tags of the 
		/// specified type found in the tags passed in. Element 0 holds the total of all 
		/// tags.  The 2 - 5 corespond to the tagtype enum values.  Element 5 returns the
		/// total number of calculated tags (cyclic or input).  For this server object to
		/// function correctly, it MUST be well-formed, that is, the first element of
		/// the collection must the the source server, followed by tagnames. There must
		/// be no spaces or empty elements in the collection
		/// </summary>
        [DispId(0x60020029)]
        int[] CountTags(ICollection tags);

		/// <summary>
		/// Returns the TimeZone registry name
		/// </summary>
        [DispId(0x6002002c)]
		string TimeZoneRegistryName
		{
			get;
		}

        /// <summary>
        /// Logs on only when the server is set to connect automatically, and returns whether it is
        /// logged on.
        /// </summary>
        [DispId(0x6002002d)]
		bool LogonObeyingAutoConnect();

        /// <summary>
        /// Restricted mode limits browsing to the restricted group node and path.
        /// </summary>
        [DispId(0x6002002e)]
		bool RestrictedMode
		{
			get;set;
		}

        [DispId(0x60020030)]
		IGroup GetRestrictedGrpNode();

        [DispId(0x60020031)]
		bool RestrGroupFound
		{
			get;set;
		}

        [DispId(0x60020033)]
		void Update();

        [DispId(0x60020035)]
		void SetRestrictedGrpNode(IGroup group);

        [DispId(0x60020036)]
		string RestrictedPath
		{
			get;set;
		}

        /// <summary>
        /// Callers lock on this object before using the NoLock methods, so they do not run at the
        /// same time as locked access on the same connection.
        /// </summary>
        [DispId(0x60020038)]
        object ConnectionLock
        {
            get;
        }

        [DispId(0x60020039)]
        DataView CreateDataViewNoLock(string commandText);

        [DispId(0x6002003a)]
        void CloseCursor(string cursorName);

        [DispId(0x6002003b)]
        void DeallocateCursor(string cursorName);

        /// <summary>
        /// The NoLock cursor methods expect the caller to already hold ConnectionLock, in the order
        /// create, open, close, deallocate.
        /// </summary>
        [DispId(0x6002003c)]
        void OpenCursorNoLock(string cursorName);

        [DispId(0x6002003d)]
        int ExecuteSingleIntValueCommandNoLock(string commandText);

        [DispId(0x6002003e)]
        string CreateCursorNoLock(string sqlQuery);

		// supply database list
        [DispId(0x60020041)]
		ArrayList Databases
		{
			get;
		}

		// get alarm limit contexts
        [DispId(0x60020042)]
		DataView GetAlarmLimitContexts();

		// get alarm limits
        [DispId(0x60020043)]
		DataView GetAlarmLimits(ICollection tags, int contextKey);

		// get snapshot tags
        [DispId(0x60020044)]
		DataView GetSnapshotTags(aaTag eventTag, int tagType);

		// get storage node computers
        [DispId(0x60020045)]
		DataView GetStorageNodeComputers();

		// get io server computers
        [DispId(0x60020046)]
		DataView GetIOServerComputers();

		// signed value in minutes
        [DispId(0x60020047)]
		int UTCOffset
		{
			get;
		}

        /// <summary>
        /// Returns the same kind of data as IServerDCM.GetHistorianData, but as a DataView.
        /// </summary>
        [DispId(0x6002004b)]
        DataView GetProcessData(ArrayList tags, aaRetrievalOptions options, DateTime startTime, DateTime endTime);

        [DispId(0x6002004c)]
        DataView GetAnnotations(IEnumerable tags, IEnumerable ignoredTags, DateTime startTime, DateTime endTime, bool publicUser, bool allUsers);

        [DispId(0x60020052)]
        void TriggerStateNotification();

        [DispId(0x60020053)]
        bool QuickLogon();

        [DispId(0x60020054)]
        string UNCPath { get; set; }

        /// <summary>
        /// A variant of CreateDataView meant to be called from a worker thread.
        /// </summary>
        [DispId(0x60020055)]
        DataView CreateDataViewForWorker(string commandText);

        /// <summary>
        ///When AR2008's client connects to AR2008R2 SP1 (10.1.1) version of server, this property will ensure communication with 10.1.1 Server via SQL server.
        /// </summary>
        [DispId(0x60020056)]
        bool IsDualModeEnabled { get; set; }

        /// <summary>
        /// The name of the server actually in use, which can differ from the primary server in dual
        /// mode.
        /// </summary>
        [DispId(0x60020057)]
        string ConnectedServer { get; }

        #region base server properties exposed again on this interface
        /// <summary>
        /// Redeclared with the same DispIds as IServerBase, so the dual interface exposes these
        /// members directly with unchanged dispatch ids.
        /// </summary>
        [DispId(0x60020006)]
        new int LoginTimeout { get; set; }

        [DispId(0x60020008)]
        new string MachineName { get; }

        [DispId(0x60020009)]
        new string Name { get; }

        [DispId(0x60020010)]
        new bool RetainPassword { get; set; }

        [DispId(0x60020015)]
        new bool TrustedConnection { get; set; }

        [DispId(0x60020004)]
        new string LoginID { get; set; }

        [DispId(0x6002000b)]
        new string Password { get; set; }

        [DispId(0x60020017)]
        new string Domain { get; set; }

        [DispId(0x60020019)]
        new bool UseHttp { get; set; }

        [DispId(0x6002001b)]
        new string BaseURLAddress { get; set; }

        [DispId(0x6002000e)]
        new int QueryTimeout { get; set; }

        [DispId(0x60020012)]
        new string RevisionNumber { get; }

        [DispId(0x60020002)]
        new string Build { get; }

        [DispId(0x6002000d)]
        new string PatchLevel { get; }

        [DispId(0x60020013)]
        new string SchemaVersion { get; }

        [DispId(0x60020003)]
        new bool LoggedOn { get; }
        #endregion //base server properties
    }
    #endregion //interface defn
}
