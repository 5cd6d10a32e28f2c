/*
 * Publishes diagnostics from a database connection manager as runtime attributes of a
 * COM-registered platform primitive. The platform passes in a site through Initialize, Startup
 * creates an idle timer, and SetScanState starts or stops that timer. On each tick, while the
 * object is on scan, UpdateAttributes pulls a DataSet from the manager and copies its name/value
 * rows into attributes through private accessors that read and write the site by numeric attribute
 * id. Table 0 feeds the Global_* attributes, and the table picked by CurrentConnectionIndex feeds
 * the Connection_* attributes. Writes to CurrentConnectionIndex, QueryPeriod and ResetCmd arrive
 * through SetHandler and are checked; a failure is reported as a detail code, which
 * GetStatusDescription turns into text.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Security;
using ElleLix;
using ArchestrA.Core;
using ArchestrA.EngineGatewayAPI;
using ArchestrA.GRAccess;
using ElleLix.Diagnostics;
using ElleLix.Database.ConnectionManager;
using System.Data;
using System.Threading;

namespace DCMDiagnosticsRuntimeServer {
	/// <summary>
	/// The Guid and ProgId are the keys COM uses to create this class, and ComVisible exposes it to
	/// COM. SuppressUnmanagedCodeSecurity removes the runtime's stack walk for unmanaged-code
	/// permission on calls into native code.
	/// </summary>
	[
	Guid("D9AF0B4B-620D-4E60-AEE9-347E8E693925"),
	ProgId("ArchestrA.DCMDiagnosticsRuntime.1"),
	ComVisible(true),
	SuppressUnmanagedCodeSecurity
	]
	public class DCMDiagnosticsRuntime : IPrimitiveRuntime, IPrimitiveDeployment {

		#region Attribute IDs
		//----------------------------------------------------------------------------------
		// Attribute IDs (must match IDE attribute definitions)
		// ORDER MUST MATCH IDE DEFINITION
		private const Int16 VARIANT_TRUE	= -1;
		/// <summary>
		/// These follow the COM VARIANT_BOOL convention: true is -1, with all bits set, and false
		/// is 0. SetHandler writes them into MxStatus.success. It sets true first and switches to
		/// false only for error categories.
		/// </summary>
		private const Int16 VARIANT_FALSE	= 0;
		//----------------------------------------------------------------------------------
			private enum ID : short {
				/// <summary>
				/// The first four ids are control attributes. The count and index choose which
				/// connection table is published, and ResetCmd and QueryPeriod are the writable
				/// commands that SetHandler dispatches.
				/// </summary>
				CurrentConnectionCount						=	  100,
				CurrentConnectionIndex						=	  101,
				ResetCmd									=	  102,
				QueryPeriod									=	  103,
				/// <summary>
				/// Ids 104 to 159 receive the rows of the first diagnostics table, which
				/// SetGlobalAttributes matches by row name rather than by position.
				/// </summary>
				Global_DCMStartTime							=	  104,
				Global_DCMVersion							=	  105,
				Global_ConnectionCurrentActiveCount			=	  106,
				Global_ConnectionCount						=	  107,
				Global_ConnectionCountSuccess				=	  108,
				Global_ConnectionCountFail					=	  109,
				Global_ConnectionAvgDuration				=	  110,
				Global_ConnectionMaxDuration				=	  111,
				Global_CmdQueryCount						=	  112,
				Global_CmdQueryCountSuccess					=	  113,
				Global_CmdQueryCountFail					=	  114,
				Global_CmdNonQueryCount						=	  115,
				Global_CmdNonQueryCountSuccess				=	  116,
				Global_CmdNonQueryCountFail					=	  117,
				Global_CmdDataSetUpdateCount				=	  118,
				Global_CmdDataSetUpdateCountSuccess			=	  119,
				Global_CmdDataSetUpdateCountFail			=	  120,
				Global_CmdQueuedAvgDuration					=	  121,
				Global_CmdQueuedMaxDuration					=	  122,
				Global_CmdQueuedLastDuration				=	  123,
				Global_CmdExecuteAvgDuration				=	  124,
				Global_CmdExecuteMaxDuration				=	  125,
				Global_CmdExecuteLastDuration				=	  126,
				Global_CmdExecuteLastTime					=	  127,
				Global_TransCount							=	  128,
				Global_TransCountSuccess					=	  129,
				Global_TransCountFail						=	  130,
				Global_TransQueuedAvgDuration				=	  131,
				Global_TransQueuedMaxDuration				=	  132,
				Global_TransQueuedLastDuration				=	  133,
				Global_TransExecuteAvgDuration				=	  134,
				Global_TransExecuteMaxDuration				=	  135,
				Global_TransExecuteLastDuration				=	  136,
				Global_TransExecuteLastTime					=	  137,
				Global_QueueCurCount						=	  138,
				Global_QueueMaxCount						=	  139,
				Global_SqlPoolActivePoolGroupCount			=	  140,
				Global_SqlPoolActivePoolCount				=	  141,
				Global_SqlPoolInactivePoolGroupCount		=	  142,
				Global_SqlPoolInactivePoolCount				=	  143,
				Global_SqlPoolNonPooledConnectionCount		=	  144,
				Global_SqlPoolPooledConnectionCount			=	  145,
				Global_SqlPoolReclaimedConnectionCount		=	  146,
				Global_SqlPoolExecutingConnectionCount		=	  147,
				Global_SqlPoolHardConnectCountPerSecond		=	  148,
				Global_SqlPoolHardDisconnectCountPerSecond	=	  149,
				Global_OraclePoolActivePoolGroupCount			=	  150,
				Global_OraclePoolActivePoolCount				=	  151,
				Global_OraclePoolInactivePoolGroupCount		=	  152,
				Global_OraclePoolInactivePoolCount				=	  153,
				Global_OraclePoolNonPooledConnectionCount		=	  154,
				Global_OraclePoolPooledConnectionCount			=	  155,
				Global_OraclePoolReclaimedConnectionCount		=	  156,
				Global_OraclePoolExecutingConnectionCount		=	  157,
				Global_OraclePoolHardConnectCountPerSecond		=	  158,
				Global_OraclePoolHardDisconnectCountPerSecond	=	  159,
				/// <summary>
				/// Ids 160 to 193 receive the rows of the one connection table picked by
				/// CurrentConnectionIndex, which SetConnectionAttributes matches by row name.
				/// </summary>
				Connection_ConnectionCount					=	  160,
				Connection_ConnectionCountSuccess			=	  161,
				Connection_ConnectionCountFail				=	  162,
				Connection_ConnectionAvgDuration			=	  163,
				Connection_ConnectionMaxDuration			=	  164,
				Connection_CmdQueryCount					=	  165,
				Connection_CmdQueryCountSuccess				=	  166,
				Connection_CmdQueryCountFail				=	  167,
				Connection_CmdNonQueryCount					=	  168,
				Connection_CmdNonQueryCountSuccess			=	  169,
				Connection_CmdNonQueryCountFail				=	  170,
				Connection_CmdDataSetUpdateCount			=	  171,
				Connection_CmdDataSetUpdateCountSuccess		=	  172,
				Connection_CmdDataSetUpdateCountFail		=	  173,
				Connection_CmdQueuedAvgDuration				=	  174,
				Connection_CmdQueuedMaxDuration				=	  175,
				Connection_CmdQueuedLastDuration			=	  176,
				Connection_CmdExecuteAvgDuration			=	  177,
				Connection_CmdExecuteMaxDuration			=	  178,
				Connection_CmdExecuteLastDuration			=	  179,
				Connection_CmdExecuteLastTime				=	  180,
				Connection_TransCount						=	  181,
				Connection_TransCountSuccess				=	  182,
				Connection_TransCountFail					=	  183,
				Connection_TransQueuedAvgDuration			=	  184,
				Connection_TransQueuedMaxDuration			=	  185,
				Connection_TransQueuedLastDuration			=	  186,
				Connection_TransExecuteAvgDuration			=	  187,
				Connection_TransExecuteMaxDuration			=	  188,
				Connection_TransExecuteLastDuration			=	  189,
				Connection_TransExecuteLastTime				=	  190,
				Connection_QueueCurCount					=	  191,
				Connection_QueueMaxCount					=	  192,
				Connection_ConnectionName					=	  193,
			};

		#endregion

		#region Attribute support

		/// <summary>
		/// Every accessor in this region passes straight through to the site and caches nothing.
		/// Each read or write is therefore a call through site2, and Initialize must have run
		/// first. The Get/Put pair is chosen per property to match its CLR type: GetInteger,
		/// GetDouble, GetFloat, GetString, GetBoolean, or GetElapsedTime for DateTime.
		/// </summary>
		private int aaCurrentConnectionCount {
		    // UpdateAttributes rewrites this on every refresh as the number of tables minus one.
		    // OnNewCurrentConnectionIndex checks new indexes against whatever value it holds at
		    // that moment.
		    get { return site2.GetInteger((short)ID.CurrentConnectionCount); }
		    set { site2.PutInteger((short)ID.CurrentConnectionCount, value); }
		}
		/// <summary>
		/// A zero-based connection index. The table actually read is this value plus one, because
		/// table 0 holds the global rows.
		/// </summary>
		private int aaCurrentConnectionIndex {
		    get { return site2.GetInteger((short)ID.CurrentConnectionIndex); }
		    set { site2.PutInteger((short)ID.CurrentConnectionIndex, value); }
		}
		private bool aaResetCmd {
		    get { return site2.GetBoolean((short)ID.ResetCmd); }
		    set { site2.PutBoolean((short)ID.ResetCmd, value); }
		}
		/// <summary>
		/// The period in milliseconds that SetScanState and OnNewQueryPeriod pass to Timer.Change.
		/// A write through SetHandler is stored only when it is 5000 or more.
		/// </summary>
		private int aaQueryPeriod {
		    get { return site2.GetInteger((short)ID.QueryPeriod); }
		    set { site2.PutInteger((short)ID.QueryPeriod, value); }
		}
		/// <summary>
		/// Date-time attributes are stored through the site's elapsed-time accessors as a 64-bit
		/// Windows file time split into two 32-bit halves. This accessor and the three other
		/// DateTime accessors use the same conversion.
		/// </summary>
		private System.DateTime aaGlobal_DCMStartTime {
		    get { 
				VB_LARGE_INTEGER LargeIntegerTime = site2.GetElapsedTime((short)ID.Global_DCMStartTime);
				// HighPart is widened to long and shifted into the top 32 bits. LowPart goes
				// through uint so that its sign bit is not extended over those bits. Example:
				// HighPart 1 with LowPart -1 gives 0x100000000 OR 0xFFFFFFFF = 0x1FFFFFFFF.
				// Casting LowPart straight to long would give -1, and the OR would set every bit.
				// DateTime.FromFileTime then converts the UTC file time to local time.
				return DateTime.FromFileTime(((long)(LargeIntegerTime.HighPart) << 32) | (uint)LargeIntegerTime.LowPart); 
				}
		    set {
				VB_LARGE_INTEGER LargeIntegerTime;
				// ToFileTime treats the value as local time unless its Kind is Utc, and it returns
				// a UTC file time. The mask keeps the low 32 bits, and the int cast reinterprets
				// bit 31 as a sign, which the getter's uint cast undoes.
				LargeIntegerTime.LowPart = (int) (value.ToFileTime() & 0xFFFFFFFF);
				// Shifting right by 32 leaves the upper half. ToFileTime throws
				// ArgumentOutOfRangeException for dates before 1601 UTC, so the result is never
				// negative and its upper half fits in an int.
				LargeIntegerTime.HighPart = (int) (value.ToFileTime() >> 32);
				// PutElapsedTime takes the struct by ref, so the local variable is passed by
				// reference.
				site2.PutElapsedTime((short)ID.Global_DCMStartTime, ref LargeIntegerTime);
				}
		}
		/// <summary>
		/// A string copied unchanged from the global table's "DCMVersion" row.
		/// </summary>
		private string aaGlobal_DCMVersion {
		    get { return site2.GetString((short)ID.Global_DCMVersion); }
		    set { site2.PutString((short)ID.Global_DCMVersion, value); }
		}
		/// <summary>
		/// An Int32 attribute, even though the diagnostics rows box counts as Int64;
		/// SetGlobalAttributes narrows each value before storing it.
		/// </summary>
		private int aaGlobal_ConnectionCurrentActiveCount {
		    get { return site2.GetInteger((short)ID.Global_ConnectionCurrentActiveCount); }
		    set { site2.PutInteger((short)ID.Global_ConnectionCurrentActiveCount, value); }
		}
		private int aaGlobal_ConnectionCount {
		    get { return site2.GetInteger((short)ID.Global_ConnectionCount); }
		    set { site2.PutInteger((short)ID.Global_ConnectionCount, value); }
		}
		private int aaGlobal_ConnectionCountSuccess {
		    get { return site2.GetInteger((short)ID.Global_ConnectionCountSuccess); }
		    set { site2.PutInteger((short)ID.Global_ConnectionCountSuccess, value); }
		}
		private int aaGlobal_ConnectionCountFail {
		    get { return site2.GetInteger((short)ID.Global_ConnectionCountFail); }
		    set { site2.PutInteger((short)ID.Global_ConnectionCountFail, value); }
		}
		/// <summary>
		/// Durations are doubles, passed through in whatever unit the diagnostics table supplies,
		/// with no conversion here.
		/// </summary>
		private double aaGlobal_ConnectionAvgDuration {
		    get { return site2.GetDouble((short)ID.Global_ConnectionAvgDuration); }
		    set { site2.PutDouble((short)ID.Global_ConnectionAvgDuration, value); }
		}
		private double aaGlobal_ConnectionMaxDuration {
		    get { return site2.GetDouble((short)ID.Global_ConnectionMaxDuration); }
		    set { site2.PutDouble((short)ID.Global_ConnectionMaxDuration, value); }
		}
		private int aaGlobal_CmdQueryCount {
		    get { return site2.GetInteger((short)ID.Global_CmdQueryCount); }
		    set { site2.PutInteger((short)ID.Global_CmdQueryCount, value); }
		}
		private int aaGlobal_CmdQueryCountSuccess {
		    get { return site2.GetInteger((short)ID.Global_CmdQueryCountSuccess); }
		    set { site2.PutInteger((short)ID.Global_CmdQueryCountSuccess, value); }
		}
		private int aaGlobal_CmdQueryCountFail {
		    get { return site2.GetInteger((short)ID.Global_CmdQueryCountFail); }
		    set { site2.PutInteger((short)ID.Global_CmdQueryCountFail, value); }
		}
		private int aaGlobal_CmdNonQueryCount {
		    get { return site2.GetInteger((short)ID.Global_CmdNonQueryCount); }
		    set { site2.PutInteger((short)ID.Global_CmdNonQueryCount, value); }
		}
		private int aaGlobal_CmdNonQueryCountSuccess {
		    get { return site2.GetInteger((short)ID.Global_CmdNonQueryCountSuccess); }
		    set { site2.PutInteger((short)ID.Global_CmdNonQueryCountSuccess, value); }
		}
		private int aaGlobal_CmdNonQueryCountFail {
		    get { return site2.GetInteger((short)ID.Global_CmdNonQueryCountFail); }
		    set { site2.PutInteger((short)ID.Global_CmdNonQueryCountFail, value); }
		}
		private int aaGlobal_CmdDataSetUpdateCount {
		    get { return site2.GetInteger((short)ID.Global_CmdDataSetUpdateCount); }
		    set { site2.PutInteger((short)ID.Global_CmdDataSetUpdateCount, value); }
		}
		private int aaGlobal_CmdDataSetUpdateCountSuccess {
		    get { return site2.GetInteger((short)ID.Global_CmdDataSetUpdateCountSuccess); }
		    set { site2.PutInteger((short)ID.Global_CmdDataSetUpdateCountSuccess, value); }
		}
		private int aaGlobal_CmdDataSetUpdateCountFail {
		    get { return site2.GetInteger((short)ID.Global_CmdDataSetUpdateCountFail); }
		    set { site2.PutInteger((short)ID.Global_CmdDataSetUpdateCountFail, value); }
		}
		private double aaGlobal_CmdQueuedAvgDuration {
		    get { return site2.GetDouble((short)ID.Global_CmdQueuedAvgDuration); }
		    set { site2.PutDouble((short)ID.Global_CmdQueuedAvgDuration, value); }
		}
		private double aaGlobal_CmdQueuedMaxDuration {
		    get { return site2.GetDouble((short)ID.Global_CmdQueuedMaxDuration); }
		    set { site2.PutDouble((short)ID.Global_CmdQueuedMaxDuration, value); }
		}
		private double aaGlobal_CmdQueuedLastDuration {
		    get { return site2.GetDouble((short)ID.Global_CmdQueuedLastDuration); }
		    set { site2.PutDouble((short)ID.Global_CmdQueuedLastDuration, value); }
		}
		private double aaGlobal_CmdExecuteAvgDuration {
		    get { return site2.GetDouble((short)ID.Global_CmdExecuteAvgDuration); }
		    set { site2.PutDouble((short)ID.Global_CmdExecuteAvgDuration, value); }
		}
		private double aaGlobal_CmdExecuteMaxDuration {
		    get { return site2.GetDouble((short)ID.Global_CmdExecuteMaxDuration); }
		    set { site2.PutDouble((short)ID.Global_CmdExecuteMaxDuration, value); }
		}
		private double aaGlobal_CmdExecuteLastDuration {
		    get { return site2.GetDouble((short)ID.Global_CmdExecuteLastDuration); }
		    set { site2.PutDouble((short)ID.Global_CmdExecuteLastDuration, value); }
		}
		/// <summary>
		/// Uses the same file-time split as the start-time accessor and is refreshed from the
		/// "CmdExecuteLastTime" row on each update.
		/// </summary>
		private System.DateTime aaGlobal_CmdExecuteLastTime {
		    get { 
				VB_LARGE_INTEGER LargeIntegerTime = site2.GetElapsedTime((short)ID.Global_CmdExecuteLastTime);
				return DateTime.FromFileTime(((long)(LargeIntegerTime.HighPart) << 32) | (uint)LargeIntegerTime.LowPart); 
				}
		    set {
				VB_LARGE_INTEGER LargeIntegerTime;
				LargeIntegerTime.LowPart = (int) (value.ToFileTime() & 0xFFFFFFFF);
				LargeIntegerTime.HighPart = (int) (value.ToFileTime() >> 32);
				site2.PutElapsedTime((short)ID.Global_CmdExecuteLastTime, ref LargeIntegerTime);
				}
		}
		private int aaGlobal_TransCount {
		    get { return site2.GetInteger((short)ID.Global_TransCount); }
		    set { site2.PutInteger((short)ID.Global_TransCount, value); }
		}
		private int aaGlobal_TransCountSuccess {
		    get { return site2.GetInteger((short)ID.Global_TransCountSuccess); }
		    set { site2.PutInteger((short)ID.Global_TransCountSuccess, value); }
		}
		private int aaGlobal_TransCountFail {
		    get { return site2.GetInteger((short)ID.Global_TransCountFail); }
		    set { site2.PutInteger((short)ID.Global_TransCountFail, value); }
		}
		private double aaGlobal_TransQueuedAvgDuration {
		    get { return site2.GetDouble((short)ID.Global_TransQueuedAvgDuration); }
		    set { site2.PutDouble((short)ID.Global_TransQueuedAvgDuration, value); }
		}
		private double aaGlobal_TransQueuedMaxDuration {
		    get { return site2.GetDouble((short)ID.Global_TransQueuedMaxDuration); }
		    set { site2.PutDouble((short)ID.Global_TransQueuedMaxDuration, value); }
		}
		private double aaGlobal_TransQueuedLastDuration {
		    get { return site2.GetDouble((short)ID.Global_TransQueuedLastDuration); }
		    set { site2.PutDouble((short)ID.Global_TransQueuedLastDuration, value); }
		}
		private double aaGlobal_TransExecuteAvgDuration {
		    get { return site2.GetDouble((short)ID.Global_TransExecuteAvgDuration); }
		    set { site2.PutDouble((short)ID.Global_TransExecuteAvgDuration, value); }
		}
		private double aaGlobal_TransExecuteMaxDuration {
		    get { return site2.GetDouble((short)ID.Global_TransExecuteMaxDuration); }
		    set { site2.PutDouble((short)ID.Global_TransExecuteMaxDuration, value); }
		}
		private double aaGlobal_TransExecuteLastDuration {
		    get { return site2.GetDouble((short)ID.Global_TransExecuteLastDuration); }
		    set { site2.PutDouble((short)ID.Global_TransExecuteLastDuration, value); }
		}
		/// <summary>
		/// Refreshed from the global "TransExecuteLastTime" row and stored with the same two-half
		/// file-time encoding.
		/// </summary>
		private System.DateTime aaGlobal_TransExecuteLastTime {
		    get { 
				VB_LARGE_INTEGER LargeIntegerTime = site2.GetElapsedTime((short)ID.Global_TransExecuteLastTime);
				return DateTime.FromFileTime(((long)(LargeIntegerTime.HighPart) << 32) | (uint)LargeIntegerTime.LowPart); 
				}
		    set {
				VB_LARGE_INTEGER LargeIntegerTime;
				LargeIntegerTime.LowPart = (int) (value.ToFileTime() & 0xFFFFFFFF);
				LargeIntegerTime.HighPart = (int) (value.ToFileTime() >> 32);
				site2.PutElapsedTime((short)ID.Global_TransExecuteLastTime, ref LargeIntegerTime);
				}
		}
		/// <summary>
		/// The current and maximum queue depths arrive as Int64 rows and are narrowed to int on the
		/// way in.
		/// </summary>
		private int aaGlobal_QueueCurCount {
		    get { return site2.GetInteger((short)ID.Global_QueueCurCount); }
		    set { site2.PutInteger((short)ID.Global_QueueCurCount, value); }
		}
		private int aaGlobal_QueueMaxCount {
		    get { return site2.GetInteger((short)ID.Global_QueueMaxCount); }
		    set { site2.PutInteger((short)ID.Global_QueueMaxCount, value); }
		}
		/// <summary>
		/// Pool counters are Single-typed. SetGlobalAttributes unboxes them with a float cast, so
		/// the DataSet must box these values as Single; a boxed Double would throw.
		/// </summary>
		private float aaGlobal_SqlPoolActivePoolGroupCount {
		    get { return site2.GetFloat((short)ID.Global_SqlPoolActivePoolGroupCount); }
		    set { site2.PutFloat((short)ID.Global_SqlPoolActivePoolGroupCount, value); }
		}
		private float aaGlobal_SqlPoolActivePoolCount {
		    get { return site2.GetFloat((short)ID.Global_SqlPoolActivePoolCount); }
		    set { site2.PutFloat((short)ID.Global_SqlPoolActivePoolCount, value); }
		}
		private float aaGlobal_SqlPoolInactivePoolGroupCount {
		    get { return site2.GetFloat((short)ID.Global_SqlPoolInactivePoolGroupCount); }
		    set { site2.PutFloat((short)ID.Global_SqlPoolInactivePoolGroupCount, value); }
		}
		private float aaGlobal_SqlPoolInactivePoolCount {
		    get { return site2.GetFloat((short)ID.Global_SqlPoolInactivePoolCount); }
		    set { site2.PutFloat((short)ID.Global_SqlPoolInactivePoolCount, value); }
		}
		private float aaGlobal_SqlPoolNonPooledConnectionCount {
		    get { return site2.GetFloat((short)ID.Global_SqlPoolNonPooledConnectionCount); }
		    set { site2.PutFloat((short)ID.Global_SqlPoolNonPooledConnectionCount, value); }
		}
		private float aaGlobal_SqlPoolPooledConnectionCount {
		    get { return site2.GetFloat((short)ID.Global_SqlPoolPooledConnectionCount); }
		    set { site2.PutFloat((short)ID.Global_SqlPoolPooledConnectionCount, value); }
		}
		private float aaGlobal_SqlPoolReclaimedConnectionCount {
		    get { return site2.GetFloat((short)ID.Global_SqlPoolReclaimedConnectionCount); }
		    set { site2.PutFloat((short)ID.Global_SqlPoolReclaimedConnectionCount, value); }
		}
		private float aaGlobal_SqlPoolExecutingConnectionCount {
		    get { return site2.GetFloat((short)ID.Global_SqlPoolExecutingConnectionCount); }
		    set { site2.PutFloat((short)ID.Global_SqlPoolExecutingConnectionCount, value); }
		}
		private float aaGlobal_SqlPoolHardConnectCountPerSecond {
		    get { return site2.GetFloat((short)ID.Global_SqlPoolHardConnectCountPerSecond); }
		    set { site2.PutFloat((short)ID.Global_SqlPoolHardConnectCountPerSecond, value); }
		}
		private float aaGlobal_SqlPoolHardDisconnectCountPerSecond {
		    get { return site2.GetFloat((short)ID.Global_SqlPoolHardDisconnectCountPerSecond); }
		    set { site2.PutFloat((short)ID.Global_SqlPoolHardDisconnectCountPerSecond, value); }
		}
		/// <summary>
		/// The Oracle pool counters mirror the SQL pool ones, with the same Single typing and the
		/// same float unboxing.
		/// </summary>
		private float aaGlobal_OraclePoolActivePoolGroupCount {
		    get { return site2.GetFloat((short)ID.Global_OraclePoolActivePoolGroupCount); }
		    set { site2.PutFloat((short)ID.Global_OraclePoolActivePoolGroupCount, value); }
		}
		private float aaGlobal_OraclePoolActivePoolCount {
		    get { return site2.GetFloat((short)ID.Global_OraclePoolActivePoolCount); }
		    set { site2.PutFloat((short)ID.Global_OraclePoolActivePoolCount, value); }
		}
		private float aaGlobal_OraclePoolInactivePoolGroupCount {
		    get { return site2.GetFloat((short)ID.Global_OraclePoolInactivePoolGroupCount); }
		    set { site2.PutFloat((short)ID.Global_OraclePoolInactivePoolGroupCount, value); }
		}
		private float aaGlobal_OraclePoolInactivePoolCount {
		    get { return site2.GetFloat((short)ID.Global_OraclePoolInactivePoolCount); }
		    set { site2.PutFloat((short)ID.Global_OraclePoolInactivePoolCount, value); }
		}
		private float aaGlobal_OraclePoolNonPooledConnectionCount {
		    get { return site2.GetFloat((short)ID.Global_OraclePoolNonPooledConnectionCount); }
		    set { site2.PutFloat((short)ID.Global_OraclePoolNonPooledConnectionCount, value); }
		}
		private float aaGlobal_OraclePoolPooledConnectionCount {
		    get { return site2.GetFloat((short)ID.Global_OraclePoolPooledConnectionCount); }
		    set { site2.PutFloat((short)ID.Global_OraclePoolPooledConnectionCount, value); }
		}
		private float aaGlobal_OraclePoolReclaimedConnectionCount {
		    get { return site2.GetFloat((short)ID.Global_OraclePoolReclaimedConnectionCount); }
		    set { site2.PutFloat((short)ID.Global_OraclePoolReclaimedConnectionCount, value); }
		}
		private float aaGlobal_OraclePoolExecutingConnectionCount {
		    get { return site2.GetFloat((short)ID.Global_OraclePoolExecutingConnectionCount); }
		    set { site2.PutFloat((short)ID.Global_OraclePoolExecutingConnectionCount, value); }
		}
		private float aaGlobal_OraclePoolHardConnectCountPerSecond {
		    get { return site2.GetFloat((short)ID.Global_OraclePoolHardConnectCountPerSecond); }
		    set { site2.PutFloat((short)ID.Global_OraclePoolHardConnectCountPerSecond, value); }
		}
		private float aaGlobal_OraclePoolHardDisconnectCountPerSecond {
		    get { return site2.GetFloat((short)ID.Global_OraclePoolHardDisconnectCountPerSecond); }
		    set { site2.PutFloat((short)ID.Global_OraclePoolHardDisconnectCountPerSecond, value); }
		}
		/// <summary>
		/// The Connection_* accessors describe one connection only, the one at
		/// CurrentConnectionIndex. When the index changes, rows found for the new connection
		/// overwrite these values. Any name missing from its table keeps the previous connection's
		/// value.
		/// </summary>
		private int aaConnection_ConnectionCount {
		    get { return site2.GetInteger((short)ID.Connection_ConnectionCount); }
		    set { site2.PutInteger((short)ID.Connection_ConnectionCount, value); }
		}
		private int aaConnection_ConnectionCountSuccess {
		    get { return site2.GetInteger((short)ID.Connection_ConnectionCountSuccess); }
		    set { site2.PutInteger((short)ID.Connection_ConnectionCountSuccess, value); }
		}
		private int aaConnection_ConnectionCountFail {
		    get { return site2.GetInteger((short)ID.Connection_ConnectionCountFail); }
		    set { site2.PutInteger((short)ID.Connection_ConnectionCountFail, value); }
		}
		private double aaConnection_ConnectionAvgDuration {
		    get { return site2.GetDouble((short)ID.Connection_ConnectionAvgDuration); }
		    set { site2.PutDouble((short)ID.Connection_ConnectionAvgDuration, value); }
		}
		private double aaConnection_ConnectionMaxDuration {
		    get { return site2.GetDouble((short)ID.Connection_ConnectionMaxDuration); }
		    set { site2.PutDouble((short)ID.Connection_ConnectionMaxDuration, value); }
		}
		private int aaConnection_CmdQueryCount {
		    get { return site2.GetInteger((short)ID.Connection_CmdQueryCount); }
		    set { site2.PutInteger((short)ID.Connection_CmdQueryCount, value); }
		}
		private int aaConnection_CmdQueryCountSuccess {
		    get { return site2.GetInteger((short)ID.Connection_CmdQueryCountSuccess); }
		    set { site2.PutInteger((short)ID.Connection_CmdQueryCountSuccess, value); }
		}
		private int aaConnection_CmdQueryCountFail {
		    get { return site2.GetInteger((short)ID.Connection_CmdQueryCountFail); }
		    set { site2.PutInteger((short)ID.Connection_CmdQueryCountFail, value); }
		}
		private int aaConnection_CmdNonQueryCount {
		    get { return site2.GetInteger((short)ID.Connection_CmdNonQueryCount); }
		    set { site2.PutInteger((short)ID.Connection_CmdNonQueryCount, value); }
		}
		private int aaConnection_CmdNonQueryCountSuccess {
		    get { return site2.GetInteger((short)ID.Connection_CmdNonQueryCountSuccess); }
		    set { site2.PutInteger((short)ID.Connection_CmdNonQueryCountSuccess, value); }
		}
		private int aaConnection_CmdNonQueryCountFail {
		    get { return site2.GetInteger((short)ID.Connection_CmdNonQueryCountFail); }
		    set { site2.PutInteger((short)ID.Connection_CmdNonQueryCountFail, value); }
		}
		private int aaConnection_CmdDataSetUpdateCount {
		    get { return site2.GetInteger((short)ID.Connection_CmdDataSetUpdateCount); }
		    set { site2.PutInteger((short)ID.Connection_CmdDataSetUpdateCount, value); }
		}
		private int aaConnection_CmdDataSetUpdateCountSuccess {
		    get { return site2.GetInteger((short)ID.Connection_CmdDataSetUpdateCountSuccess); }
		    set { site2.PutInteger((short)ID.Connection_CmdDataSetUpdateCountSuccess, value); }
		}
		private int aaConnection_CmdDataSetUpdateCountFail {
		    get { return site2.GetInteger((short)ID.Connection_CmdDataSetUpdateCountFail); }
		    set { site2.PutInteger((short)ID.Connection_CmdDataSetUpdateCountFail, value); }
		}
		private double aaConnection_CmdQueuedAvgDuration {
		    get { return site2.GetDouble((short)ID.Connection_CmdQueuedAvgDuration); }
		    set { site2.PutDouble((short)ID.Connection_CmdQueuedAvgDuration, value); }
		}
		private double aaConnection_CmdQueuedMaxDuration {
		    get { return site2.GetDouble((short)ID.Connection_CmdQueuedMaxDuration); }
		    set { site2.PutDouble((short)ID.Connection_CmdQueuedMaxDuration, value); }
		}
		private double aaConnection_CmdQueuedLastDuration {
		    get { return site2.GetDouble((short)ID.Connection_CmdQueuedLastDuration); }
		    set { site2.PutDouble((short)ID.Connection_CmdQueuedLastDuration, value); }
		}
		private double aaConnection_CmdExecuteAvgDuration {
		    get { return site2.GetDouble((short)ID.Connection_CmdExecuteAvgDuration); }
		    set { site2.PutDouble((short)ID.Connection_CmdExecuteAvgDuration, value); }
		}
		private double aaConnection_CmdExecuteMaxDuration {
		    get { return site2.GetDouble((short)ID.Connection_CmdExecuteMaxDuration); }
		    set { site2.PutDouble((short)ID.Connection_CmdExecuteMaxDuration, value); }
		}
		private double aaConnection_CmdExecuteLastDuration {
		    get { return site2.GetDouble((short)ID.Connection_CmdExecuteLastDuration); }
		    set { site2.PutDouble((short)ID.Connection_CmdExecuteLastDuration, value); }
		}
		/// <summary>
		/// The per-connection last-execute time uses the same two-half file-time encoding as the
		/// global times.
		/// </summary>
		private System.DateTime aaConnection_CmdExecuteLastTime {
		    get { 
				VB_LARGE_INTEGER LargeIntegerTime = site2.GetElapsedTime((short)ID.Connection_CmdExecuteLastTime);
				return DateTime.FromFileTime(((long)(LargeIntegerTime.HighPart) << 32) | (uint)LargeIntegerTime.LowPart); 
				}
		    set {
				VB_LARGE_INTEGER LargeIntegerTime;
				LargeIntegerTime.LowPart = (int) (value.ToFileTime() & 0xFFFFFFFF);
				LargeIntegerTime.HighPart = (int) (value.ToFileTime() >> 32);
				site2.PutElapsedTime((short)ID.Connection_CmdExecuteLastTime, ref LargeIntegerTime);
				}
		}
		private int aaConnection_TransCount {
		    get { return site2.GetInteger((short)ID.Connection_TransCount); }
		    set { site2.PutInteger((short)ID.Connection_TransCount, value); }
		}
		private int aaConnection_TransCountSuccess {
		    get { return site2.GetInteger((short)ID.Connection_TransCountSuccess); }
		    set { site2.PutInteger((short)ID.Connection_TransCountSuccess, value); }
		}
		private int aaConnection_TransCountFail {
		    get { return site2.GetInteger((short)ID.Connection_TransCountFail); }
		    set { site2.PutInteger((short)ID.Connection_TransCountFail, value); }
		}
		private double aaConnection_TransQueuedAvgDuration {
		    get { return site2.GetDouble((short)ID.Connection_TransQueuedAvgDuration); }
		    set { site2.PutDouble((short)ID.Connection_TransQueuedAvgDuration, value); }
		}
		private double aaConnection_TransQueuedMaxDuration {
		    get { return site2.GetDouble((short)ID.Connection_TransQueuedMaxDuration); }
		    set { site2.PutDouble((short)ID.Connection_TransQueuedMaxDuration, value); }
		}
		private double aaConnection_TransQueuedLastDuration {
		    get { return site2.GetDouble((short)ID.Connection_TransQueuedLastDuration); }
		    set { site2.PutDouble((short)ID.Connection_TransQueuedLastDuration, value); }
		}
		private double aaConnection_TransExecuteAvgDuration {
		    get { return site2.GetDouble((short)ID.Connection_TransExecuteAvgDuration); }
		    set { site2.PutDouble((short)ID.Connection_TransExecuteAvgDuration, value); }
		}
		private double aaConnection_TransExecuteMaxDuration {
		    get { return site2.GetDouble((short)ID.Connection_TransExecuteMaxDuration); }
		    set { site2.PutDouble((short)ID.Connection_TransExecuteMaxDuration, value); }
		}
		private double aaConnection_TransExecuteLastDuration {
		    get { return site2.GetDouble((short)ID.Connection_TransExecuteLastDuration); }
		    set { site2.PutDouble((short)ID.Connection_TransExecuteLastDuration, value); }
		}
		/// <summary>
		/// Filled from the selected connection table's "TransExecuteLastTime" row.
		/// </summary>
		private System.DateTime aaConnection_TransExecuteLastTime {
		    get { 
				VB_LARGE_INTEGER LargeIntegerTime = site2.GetElapsedTime((short)ID.Connection_TransExecuteLastTime);
				return DateTime.FromFileTime(((long)(LargeIntegerTime.HighPart) << 32) | (uint)LargeIntegerTime.LowPart); 
				}
		    set {
				VB_LARGE_INTEGER LargeIntegerTime;
				LargeIntegerTime.LowPart = (int) (value.ToFileTime() & 0xFFFFFFFF);
				LargeIntegerTime.HighPart = (int) (value.ToFileTime() >> 32);
				site2.PutElapsedTime((short)ID.Connection_TransExecuteLastTime, ref LargeIntegerTime);
				}
		}
		private int aaConnection_QueueCurCount {
		    get { return site2.GetInteger((short)ID.Connection_QueueCurCount); }
		    set { site2.PutInteger((short)ID.Connection_QueueCurCount, value); }
		}
		private int aaConnection_QueueMaxCount {
		    get { return site2.GetInteger((short)ID.Connection_QueueMaxCount); }
		    set { site2.PutInteger((short)ID.Connection_QueueMaxCount, value); }
		}
		/// <summary>
		/// Copied from the selected table's "ConnectionName" row. It shows which connection the
		/// other Connection_* values belong to.
		/// </summary>
		private string aaConnection_ConnectionName {
		    get { return site2.GetString((short)ID.Connection_ConnectionName); }
		    set { site2.PutString((short)ID.Connection_ConnectionName, value); }
		}
		#endregion

		#region Private Members
		/// <summary>
		/// Obtained once, when this object is constructed, from the manager's static Instance() and
		/// never reassigned. UpdateAttributes and OnNewResetCmd both check it for null and log a
		/// warning instead of calling it.
		/// </summary>
		private ElleLix.Database.ConnectionManager.DCMConnectionMgr dcmManager = ElleLix.Database.ConnectionManager.DCMConnectionMgr.Instance();
		#endregion

		#region IPrimitiveRuntime Members

		//----------------------------------------------------------------------------------
		//  Primitive interface methods
		//   These functions are defined by the ArchestrA.Core.IPrimitiveRuntime
		//     as being the interface to a Primitive
		//----------------------------------------------------------------------------------
		public void Initialize( Int16 PrimitiveId, IPrimitiveRuntimeSite	pSite )	{
			// The site2 cast comes first, so if the site does not implement
			// IPrimitiveRuntimeSite2, InvalidCastException is thrown before any field is set. Both
			// fields then refer to the same site object through two interfaces.
			site2 = (IPrimitiveRuntimeSite2) pSite;
			site = pSite;
			primitiveId = PrimitiveId;
		}
		
		/// <summary>
		/// All attribute accessors go through this interface. It is also cast back to the base
		/// interface in SetHandler to forward writes that are not for attribute values.
		/// </summary>
		private IPrimitiveRuntimeSite2 site2;
		private IPrimitiveRuntimeSite site;
		/// <summary>
		/// The id the platform assigned to this primitive, stored as given.
		/// </summary>
		private Int16 primitiveId;
		/// <summary>
		/// This holds the timer, not the QueryPeriod attribute value. Startup creates it with no
		/// schedule, and SetScanState and OnNewQueryPeriod reschedule it with Change. Its callback
		/// runs on thread-pool threads.
		/// </summary>
		System.Threading.Timer queryPeriod;
		/// <summary>
		/// SetScanState writes this and OnTimerEvent reads it, both under lock(this). A tick that
		/// arrives right after the object goes off scan therefore sees false and does nothing.
		/// </summary>
		bool OnScan;
		/// <summary>
		/// The platform calls this for writes to this primitive's attributes. Status is preset to
		/// success with category Ok and detail 0. Any path that leaves the category alone therefore
		/// reports success, including unhandled attribute ids and a false ResetCmd.
		/// </summary>
		public void SetHandler(ref AttributeHandle Handle, ref SetInfo SetInfo, IMxValue MxValue, ref MxStatus Status) {
			Status.success = VARIANT_TRUE;
			Status.detectedBy = MxStatusSource.MxSourceRespondingAutomationObject;
			Status.Category = MxStatusCategory.MxCategoryOk;
			Status.detail = 0;

			if (Handle.shPropertyId != 10) {
				// The incoming call is not on the attribute value; chain it up to the platform
				((IPrimitiveRuntimeSite)site2).SetAttribute(ref Handle, MxValue);
			}
			else {
				// The attribute id is cast to the ID enum, so each case matches by the numbers
				// declared above. Each handler receives Category and detail by ref and fills them
				// in. The success flag is derived from the resulting category after the switch.
				switch ((ID) Handle.shAttributeId) {
				// GetInteger extracts the written value. The handler stores it only if it lies
				// inside the current connection range.
				case ID.CurrentConnectionIndex:	{
						OnNewCurrentConnectionIndex(
											MxValue.GetInteger(),
											SetInfo,
											ref Status.Category,
											ref Status.detail);
				break;
					}
				// GetBoolean extracts the written value, and only true triggers a reset.
				case ID.ResetCmd:	{
						OnNewResetCmd(
											MxValue.GetBoolean(),
											SetInfo,
											ref Status.Category,
											ref Status.detail);
				break;
					}
				// GetInteger extracts the requested period in milliseconds. When the value is
				// accepted, the handler both stores it and reschedules the timer.
				case ID.QueryPeriod:	{
						OnNewQueryPeriod(
											MxValue.GetInteger(),
											SetInfo,
											ref Status.Category,
											ref Status.detail);
				break;
					}
				default:
					// Formatting the id as ID prints the member name when one exists, and the raw
					// number otherwise. The value is not stored anywhere, and the status stays Ok.
					Logger.LogWarning(string.Format("A runtime SetHandler for attribute '{0}' was specified but not implemented", (DCMDiagnosticsRuntime.ID)Handle.shAttributeId));
				break;
				}

				// Ok, Pending and Warning count as success. Any other category switches success to
				// VARIANT_FALSE but keeps the category and detail code for the caller. Example:
				// writing QueryPeriod 1000 gives category OperationalError, detail 23000 and
				// success 0.
				switch (Status.Category) {
					case MxStatusCategory.MxCategoryOk: break;
					case MxStatusCategory.MxCategoryPending: break;
					case MxStatusCategory.MxCategoryWarning: break;
					default: Status.success = VARIANT_FALSE; break;
				}
			}
		} // SetHandler
		

		/// <summary>
		/// Location is the full path of the loaded assembly. Together with ResourceId it tells the
		/// platform where to find this primitive's packed resources.
		/// </summary>
		public void GetPrimitiveInfo(ref string Filename, ref Int32 ResourceId) {
			// Return the filename and Packed Resource ID of the .dll of this module
			System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
			Filename = assem.Location;
			// This next value must match the value in the .rc file
			ResourceId = 201;
		} // GetPrimitiveInfo

		/// <summary>
		/// The Timer(TimerCallback) constructor creates a timer with infinite due time and period,
		/// so nothing fires until SetScanState or OnNewQueryPeriod calls Change.
		/// </summary>
		public void Startup(ref StartupInfo startInfo) {
			try {
				queryPeriod = new System.Threading.Timer(new System.Threading.TimerCallback(OnTimerEvent));

			} catch (Exception e) {
				// The exception is logged with its stack trace and not rethrown, so Startup
				// returns normally to the platform.
				Logger.LogError(e.Message + ": " + Environment.NewLine + e.StackTrace);
			}
		} // Startup

		public void SetScanState(bool bOnScan) {
			// Locking on the instance orders this change of OnScan against any timer callback
			// already waiting in OnTimerEvent.
			lock (this) {
				Logger.LogInfo("OnSetScanState - DCMDiagnostics going " + (bOnScan ? "On" : "Off") + " Scan");
				OnScan = bOnScan;

				if (bOnScan) {
					// A due time of 0 runs the first update at once on a pool thread, then repeats
					// it every QueryPeriod milliseconds. With QueryPeriod 10000, updates run at 0
					// s, 10 s, 20 s and so on. The current attribute value is read on each
					// transition to on scan.
					queryPeriod.Change(0, aaQueryPeriod);
				}
				else {
					// Timeout.Infinite for both arguments stops the timer without disposing it, so
					// that a later on-scan transition can restart it.
					queryPeriod.Change(Timeout.Infinite, Timeout.Infinite);
				}
			}
		} // SetScanState


		/// <summary>
		/// Left empty. Attribute updates come from the timer rather than from the scan cycle, so
		/// this periodic platform call does no work.
		/// </summary>
		public void Execute() {
		} // Execute

		public void Shutdown() {
			// Releases the COM references to the site held through the two interfaces set in
			// Initialize.
			System.Runtime.InteropServices.Marshal.ReleaseComObject(site);
			System.Runtime.InteropServices.Marshal.ReleaseComObject(site2);
		} // Shutdown

		/// <summary>
		/// Maps detail codes set by the validation handlers to readable text. 23000 comes from
		/// OnNewQueryPeriod and 23001 from OnNewCurrentConnectionIndex. Any other code, including
		/// 0, gets the fallback text.
		/// </summary>
		public string GetStatusDescription(Int16 shDetailedErrorCode) {
			switch (shDetailedErrorCode) {
			case 23000: return  "Query Period must be greater than or equal to 5000 ms";
			case 23001: return  "CurrentConnectionIndex must be between 0 and (CurrentConnectionCount - 1)";
			default: return "Not available";
			}
		}

		private void OnNewCurrentConnectionIndex(int NewValue, SetInfo SetInfo, ref MxStatusCategory StatusCategory, ref Int16 DetailedErrorCode) {
			// Accepts 0 <= NewValue < CurrentConnectionCount. With 4 tables the count is 3, so 0
			// to 2 are stored and 3 is rejected with 23001. If the count is 0 or -1, there are no
			// connection tables and every index is rejected.
			if (NewValue >= 0 && NewValue < aaCurrentConnectionCount) {
				aaCurrentConnectionIndex = NewValue;
				StatusCategory = MxStatusCategory.MxCategoryOk;
				// Refreshes at once, so the Connection_* values follow the new selection without
				// waiting for the next tick. This call also runs while the object is off scan.
				UpdateAttributes();
			}
			else {
				StatusCategory = MxStatusCategory.MxCategoryOperationalError;
				DetailedErrorCode = 23001;
			}
		} // OnNewCurrentConnectionIndex

		private void OnNewQueryPeriod(int NewValue, SetInfo SetInfo, ref MxStatusCategory StatusCategory, ref Int16 DetailedErrorCode) {
			// The boundary is inclusive: 5000 is accepted, and 4999 is rejected with detail 23000,
			// leaving the old period and schedule in place.
			if (NewValue >= 5000) {
				aaQueryPeriod = NewValue;
				StatusCategory = MxStatusCategory.MxCategoryOk;
				// The timer is restarted with due time 0, so the new period takes effect with an
				// immediate tick. This happens even off scan, but OnTimerEvent ignores ticks while
				// OnScan is false. A later SetScanState(true) reapplies the stored period.
				queryPeriod.Change(0, aaQueryPeriod);
			}
			else {
				StatusCategory = MxStatusCategory.MxCategoryOperationalError;
				DetailedErrorCode = 23000;
			}
		} // OnNewQueryPeriod

        private void OnNewResetCmd(bool NewValue, SetInfo SetInfo, ref MxStatusCategory StatusCategory, ref Int16 DetailedErrorCode) {
			// A false write leaves the preset Ok status and performs no action. A true write is
			// not stored into the ResetCmd attribute by this method.
			if (NewValue == true) {
				if (dcmManager != null) {
					// The values after the reset are read back from the manager at the next
					// UpdateAttributes call.
					dcmManager.ResetAllDiagnostics();
					StatusCategory = MxStatusCategory.MxCategoryOk;
				}
				else {
					// SoftwareError makes SetHandler report failure. The detail stays 0, which
					// GetStatusDescription maps to "Not available".
					StatusCategory = MxStatusCategory.MxCategorySoftwareError;
					Logger.LogWarning("DCM not yet initialized, cannot reset all diagnostics");
				}
			}
		} // OnNewResetCmd

		public void OnTimerEvent(object stateInfo) {
			// System.Threading.Timer can start a new callback while an earlier one is still
			// running. The lock makes overlapping ticks, and ticks racing a scan change, run one
			// after another.
			lock (this) {
				if (OnScan) {
					UpdateAttributes();
				}
			}
		}

		/// <summary>
		/// Expects a DataSet whose table 0 holds global rows and whose further tables each hold one
		/// connection. Every row carries the attribute name as a string in column 0 and its value
		/// in column 1.
		/// </summary>
		private void UpdateAttributes() {
			try {
				if (dcmManager != null) {
					// The DataSet is fetched once per call and used for both the global and the
					// connection attributes.
					DataSet dataSet = dcmManager.GetAllDiagnostics();

					if (dataSet != null) {
						// One table is subtracted for the global table: 3 tables give 2
						// connections. A DataSet with no tables yields -1, and the Count > 0 check
						// below skips all row processing.
						aaCurrentConnectionCount = dataSet.Tables.Count - 1;

						if (dataSet.Tables.Count > 0) {
							DataTable globalDt = dataSet.Tables[0];

							// Each row is dispatched by its name. A cast failure on any row jumps
							// to the catch below, so the remaining rows and the connection table
							// are skipped for this tick.
							foreach (DataRow globalRow in globalDt.Rows) {
								SetGlobalAttributes((string)globalRow.ItemArray[0], globalRow.ItemArray[1]);
							}

							// Only the upper bound is checked here; the lower bound was enforced
							// when the index was written. The connection count can shrink between
							// updates. Example: index 2 with a count that is now 2 skips the
							// connection rows and leaves the old Connection_* values in place.
							if (aaCurrentConnectionIndex < aaCurrentConnectionCount) {
								// The +1 skips the global table, so index 0 reads Tables[1] and
								// index 1 reads Tables[2].
								DataTable connectionDt = dataSet.Tables[aaCurrentConnectionIndex + 1];

								foreach (DataRow connectionRow in connectionDt.Rows) {
									SetConnectionAttributes((string)connectionRow.ItemArray[0], connectionRow.ItemArray[1]);
								}
							}
						}

						// The DataSet is disposed once all its rows have been copied into
						// attributes.
						dataSet.Dispose();
					}
					else {
						// A null result leaves every attribute at its previous value, including
						// CurrentConnectionCount.
						Logger.LogWarning("No Diagnostics Returned");
					}
				}
				else {
					Logger.LogWarning("DCM Manager Not Initialized");
				}
			} catch (Exception e) {
				// The exception is logged and not rethrown, so a failing update never propagates
				// into the timer thread. The next tick tries again from a fresh DataSet.
				Logger.LogError(e.Message + ": " + Environment.NewLine + e.StackTrace);
			}
		}

		/// <summary>
		/// Maps each known row name to its Global_* attribute. Each cast assumes a boxed type:
		/// Int64 for counts, Double for durations, Single for pool counters, DateTime for times and
		/// String for the version. A value boxed as any other type throws InvalidCastException,
		/// which UpdateAttributes catches.
		/// </summary>
		private void SetGlobalAttributes(string attributeName, object attributeValue) {
			switch (attributeName) {
			case "DCMStartTime":
				// The DateTime is unboxed as-is and then encoded as a file time by the accessor,
				// which takes local time unless the Kind is Utc.
				aaGlobal_DCMStartTime = (System.DateTime)attributeValue;
				break;
			case "DCMVersion":
				aaGlobal_DCMVersion = (string)attributeValue;
				break;
			case "ConnectionCurrentActiveCount":
				// Unboxing must name the exact boxed type, so the cast goes to Int64 first and
				// then narrows to int. In an unchecked context the narrowing keeps the low 32
				// bits, so 4294967297 becomes 1.
				aaGlobal_ConnectionCurrentActiveCount = (int)(Int64)attributeValue;
				break;
			case "ConnectionCount":
				aaGlobal_ConnectionCount = (int)(Int64)attributeValue;
				break;
			case "ConnectionCountSuccess":
				aaGlobal_ConnectionCountSuccess = (int)(Int64)attributeValue;
				break;
			case "ConnectionCountFail":
				aaGlobal_ConnectionCountFail = (int)(Int64)attributeValue;
				break;
			// Durations must be boxed as Double; an Int64 or Single value here would fail the
			// unbox.
			case "ConnectionAvgDuration":
				aaGlobal_ConnectionAvgDuration = (double)attributeValue;
				break;
			case "ConnectionMaxDuration":
				aaGlobal_ConnectionMaxDuration = (double)attributeValue;
				break;
			case "CmdQueryCount":
				aaGlobal_CmdQueryCount = (int)(Int64)attributeValue;
				break;
			case "CmdQueryCountSuccess":
				aaGlobal_CmdQueryCountSuccess = (int)(Int64)attributeValue;
				break;
			case "CmdQueryCountFail":
				aaGlobal_CmdQueryCountFail = (int)(Int64)attributeValue;
				break;
			case "CmdNonQueryCount":
				aaGlobal_CmdNonQueryCount = (int)(Int64)attributeValue;
				break;
			case "CmdNonQueryCountSuccess":
				aaGlobal_CmdNonQueryCountSuccess = (int)(Int64)attributeValue;
				break;
			case "CmdNonQueryCountFail":
				aaGlobal_CmdNonQueryCountFail = (int)(Int64)attributeValue;
				break;
			case "CmdDataSetUpdateCount":
				aaGlobal_CmdDataSetUpdateCount = (int)(Int64)attributeValue;
				break;
			case "CmdDataSetUpdateCountSuccess":
				aaGlobal_CmdDataSetUpdateCountSuccess = (int)(Int64)attributeValue;
				break;
			case "CmdDataSetUpdateCountFail":
				aaGlobal_CmdDataSetUpdateCountFail = (int)(Int64)attributeValue;
				break;
			case "CmdQueuedAvgDuration":
				aaGlobal_CmdQueuedAvgDuration = (double)attributeValue;
				break;
			case "CmdQueuedMaxDuration":
				aaGlobal_CmdQueuedMaxDuration = (double)attributeValue;
				break;
			case "CmdQueuedLastDuration":
				aaGlobal_CmdQueuedLastDuration = (double)attributeValue;
				break;
			case "CmdExecuteAvgDuration":
				aaGlobal_CmdExecuteAvgDuration = (double)attributeValue;
				break;
			case "CmdExecuteMaxDuration":
				aaGlobal_CmdExecuteMaxDuration = (double)attributeValue;
				break;
			case "CmdExecuteLastDuration":
				aaGlobal_CmdExecuteLastDuration = (double)attributeValue;
				break;
			case "CmdExecuteLastTime":
				aaGlobal_CmdExecuteLastTime = (System.DateTime)attributeValue;
				break;
			case "TransCount":
				aaGlobal_TransCount = (int)(Int64)attributeValue;
				break;
			case "TransCountSuccess":
				aaGlobal_TransCountSuccess = (int)(Int64)attributeValue;
				break;
			case "TransCountFail":
				aaGlobal_TransCountFail = (int)(Int64)attributeValue;
				break;
			case "TransQueuedAvgDuration":
				aaGlobal_TransQueuedAvgDuration = (double)attributeValue;
				break;
			case "TransQueuedMaxDuration":
				aaGlobal_TransQueuedMaxDuration = (double)attributeValue;
				break;
			case "TransQueuedLastDuration":
				aaGlobal_TransQueuedLastDuration = (double)attributeValue;
				break;
			case "TransExecuteAvgDuration":
				aaGlobal_TransExecuteAvgDuration = (double)attributeValue;
				break;
			case "TransExecuteMaxDuration":
				aaGlobal_TransExecuteMaxDuration = (double)attributeValue;
				break;
			case "TransExecuteLastDuration":
				aaGlobal_TransExecuteLastDuration = (double)attributeValue;
				break;
			case "TransExecuteLastTime":
				aaGlobal_TransExecuteLastTime = (System.DateTime)attributeValue;
				break;
			case "QueueCurCount":
				aaGlobal_QueueCurCount = (int)(Int64)attributeValue;
				break;
			case "QueueMaxCount":
				aaGlobal_QueueMaxCount = (int)(Int64)attributeValue;
				break;
			// An explicit float unbox requires a boxed Single; no widening or narrowing happens
			// during unboxing.
			case "SqlPoolActivePoolGroupCount":
				aaGlobal_SqlPoolActivePoolGroupCount = (float)attributeValue;
				break;
			case "SqlPoolActivePoolCount":
				aaGlobal_SqlPoolActivePoolCount = (float)attributeValue;
				break;
			case "SqlPoolInactivePoolGroupCount":
				aaGlobal_SqlPoolInactivePoolGroupCount = (float)attributeValue;
				break;
			case "SqlPoolInactivePoolCount":
				aaGlobal_SqlPoolInactivePoolCount = (float)attributeValue;
				break;
			case "SqlPoolNonPooledConnectionCount":
				aaGlobal_SqlPoolNonPooledConnectionCount = (float)attributeValue;
				break;
			case "SqlPoolPooledConnectionCount":
				aaGlobal_SqlPoolPooledConnectionCount = (float)attributeValue;
				break;
			case "SqlPoolReclaimedConnectionCount":
				aaGlobal_SqlPoolReclaimedConnectionCount = (float)attributeValue;
				break;
			case "SqlPoolExecutingConnectionCount":
				aaGlobal_SqlPoolExecutingConnectionCount = (float)attributeValue;
				break;
			case "SqlPoolHardConnectCountPerSecond":
				aaGlobal_SqlPoolHardConnectCountPerSecond = (float)attributeValue;
				break;
			case "SqlPoolHardDisconnectCountPerSecond":
				aaGlobal_SqlPoolHardDisconnectCountPerSecond = (float)attributeValue;
				break;
			case "OraclePoolActivePoolGroupCount":
				aaGlobal_OraclePoolActivePoolGroupCount = (float)attributeValue;
				break;
			case "OraclePoolActivePoolCount":
				aaGlobal_OraclePoolActivePoolCount = (float)attributeValue;
				break;
			case "OraclePoolInactivePoolGroupCount":
				aaGlobal_OraclePoolInactivePoolGroupCount = (float)attributeValue;
				break;
			case "OraclePoolInactivePoolCount":
				aaGlobal_OraclePoolInactivePoolCount = (float)attributeValue;
				break;
			case "OraclePoolNonPooledConnectionCount":
				aaGlobal_OraclePoolNonPooledConnectionCount = (float)attributeValue;
				break;
			case "OraclePoolPooledConnectionCount":
				aaGlobal_OraclePoolPooledConnectionCount = (float)attributeValue;
				break;
			case "OraclePoolReclaimedConnectionCount":
				aaGlobal_OraclePoolReclaimedConnectionCount = (float)attributeValue;
				break;
			case "OraclePoolExecutingConnectionCount":
				aaGlobal_OraclePoolExecutingConnectionCount = (float)attributeValue;
				break;
			case "OraclePoolHardConnectCountPerSecond":
				aaGlobal_OraclePoolHardConnectCountPerSecond = (float)attributeValue;
				break;
			case "OraclePoolHardDisconnectCountPerSecond":
				aaGlobal_OraclePoolHardDisconnectCountPerSecond = (float)attributeValue;
				break;
			default:
				// Unknown names are only traced, so rows added to the global table are ignored
				// without failing the update.
				Logger.LogTrace("Unrecognized Global Attribute Name: " + attributeName);
				break;
			}
		}

		/// <summary>
		/// Handles the same counter and duration names as the global table, plus ConnectionName.
		/// Names that only the global table has, such as DCMStartTime, DCMVersion or the pool rows,
		/// fall to the default case here.
		/// </summary>
		private void SetConnectionAttributes(string attributeName, object attributeValue) {
			switch (attributeName) {
			case "ConnectionCount":
				// The same Int64-then-int narrowing as the global counts applies to every
				// per-connection count.
				aaConnection_ConnectionCount = (int)(Int64)attributeValue;
				break;
			case "ConnectionCountSuccess":
				aaConnection_ConnectionCountSuccess = (int)(Int64)attributeValue;
				break;
			case "ConnectionCountFail":
				aaConnection_ConnectionCountFail = (int)(Int64)attributeValue;
				break;
			case "ConnectionAvgDuration":
				aaConnection_ConnectionAvgDuration = (double)attributeValue;
				break;
			case "ConnectionMaxDuration":
				aaConnection_ConnectionMaxDuration = (double)attributeValue;
				break;
			case "CmdQueryCount":
				aaConnection_CmdQueryCount = (int)(Int64)attributeValue;
				break;
			case "CmdQueryCountSuccess":
				aaConnection_CmdQueryCountSuccess = (int)(Int64)attributeValue;
				break;
			case "CmdQueryCountFail":
				aaConnection_CmdQueryCountFail = (int)(Int64)attributeValue;
				break;
			case "CmdNonQueryCount":
				aaConnection_CmdNonQueryCount = (int)(Int64)attributeValue;
				break;
			case "CmdNonQueryCountSuccess":
				aaConnection_CmdNonQueryCountSuccess = (int)(Int64)attributeValue;
				break;
			case "CmdNonQueryCountFail":
				aaConnection_CmdNonQueryCountFail = (int)(Int64)attributeValue;
				break;
			case "CmdDataSetUpdateCount":
				aaConnection_CmdDataSetUpdateCount = (int)(Int64)attributeValue;
				break;
			case "CmdDataSetUpdateCountSuccess":
				aaConnection_CmdDataSetUpdateCountSuccess = (int)(Int64)attributeValue;
				break;
			case "CmdDataSetUpdateCountFail":
				aaConnection_CmdDataSetUpdateCountFail = (int)(Int64)attributeValue;
				break;
			case "CmdQueuedAvgDuration":
				aaConnection_CmdQueuedAvgDuration = (double)attributeValue;
				break;
			case "CmdQueuedMaxDuration":
				aaConnection_CmdQueuedMaxDuration = (double)attributeValue;
				break;
			case "CmdQueuedLastDuration":
				aaConnection_CmdQueuedLastDuration = (double)attributeValue;
				break;
			case "CmdExecuteAvgDuration":
				aaConnection_CmdExecuteAvgDuration = (double)attributeValue;
				break;
			case "CmdExecuteMaxDuration":
				aaConnection_CmdExecuteMaxDuration = (double)attributeValue;
				break;
			case "CmdExecuteLastDuration":
				aaConnection_CmdExecuteLastDuration = (double)attributeValue;
				break;
			// The boxed value must be a DateTime; it is stored through the file-time encoding of
			// the matching accessor.
			case "CmdExecuteLastTime":
				aaConnection_CmdExecuteLastTime = (System.DateTime)attributeValue;
				break;
			case "TransCount":
				aaConnection_TransCount = (int)(Int64)attributeValue;
				break;
			case "TransCountSuccess":
				aaConnection_TransCountSuccess = (int)(Int64)attributeValue;
				break;
			case "TransCountFail":
				aaConnection_TransCountFail = (int)(Int64)attributeValue;
				break;
			case "TransQueuedAvgDuration":
				aaConnection_TransQueuedAvgDuration = (double)attributeValue;
				break;
			case "TransQueuedMaxDuration":
				aaConnection_TransQueuedMaxDuration = (double)attributeValue;
				break;
			case "TransQueuedLastDuration":
				aaConnection_TransQueuedLastDuration = (double)attributeValue;
				break;
			case "TransExecuteAvgDuration":
				aaConnection_TransExecuteAvgDuration = (double)attributeValue;
				break;
			case "TransExecuteMaxDuration":
				aaConnection_TransExecuteMaxDuration = (double)attributeValue;
				break;
			case "TransExecuteLastDuration":
				aaConnection_TransExecuteLastDuration = (double)attributeValue;
				break;
			case "TransExecuteLastTime":
				aaConnection_TransExecuteLastTime = (System.DateTime)attributeValue;
				break;
			case "QueueCurCount":
				aaConnection_QueueCurCount = (int)(Int64)attributeValue;
				break;
			case "QueueMaxCount":
				aaConnection_QueueMaxCount = (int)(Int64)attributeValue;
				break;
			case "ConnectionName":
				// The boxed value must be a string. A DBNull value would fail this cast and end
				// the update for this tick.
				aaConnection_ConnectionName = (string)attributeValue;
				break;
			default:
				// Traced only, so an unknown name in a connection table leaves every other row of
				// that table unaffected.
				Logger.LogTrace("Unrecognized Connection Attribute Name: " + attributeName);
				break;
			}
		}
		#endregion
	} // DCMDiagnosticsRuntime
} // DCMDiagnosticsRuntimeServer
