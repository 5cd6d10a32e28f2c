/*
 * Builds one SQL text that reads process history for a list of tags, then runs it to fill a
 * DataView. GetProcessData gets the text from GetProcessDataQueryString, runs it through the
 * server, and rewrites the value column in place for tags chosen for a moving average. The query
 * builder sorts tags by type and appends segments one after another, joined by UNION or UNION ALL:
 * summary averages, History-table rows in the chosen retrieval mode, a cyclic pass for averaged
 * tags, event rows and manual-table rows. Every segment yields the same eight aa columns in the
 * same order, so the union lines up by position. A static table, shared by all instances, records
 * per server name whether a connection error was already logged.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Text;
using ElleLix.HistClient.Util;
using ElleLix.Diagnostics;

namespace ElleLix.HistClient.Database{
    /// <summary>
    /// Public class for external use that exposes the various methods to retrieve history.
    /// </summary>
    public class aaRetrievalOptions : IDisposable {
        #region Members
        /// <summary>
        /// The constant datetime column
        /// </summary>
        public const string DateTimeColumn = "aaT";
        /// <summary>
        /// The constant tag name column
        /// </summary>
        public const string TagNameColumn = "aaN";
        /// <summary>
        /// The constant dobule value column
        /// </summary>
        public const string DoubleValueColumn = "aaDV";
        /// <summary>
        /// The constant string value column
        /// </summary>
        public const string StringValueColumn = "aaSV";
        /// <summary>
        /// The constant Quality column
        /// </summary>
        public const string QualityColumn = "aaQ";
        /// <summary>
        /// The constant Quality Detail column
        /// </summary>
        public const string QualityDetailColumn = "aaQD";
        /// <summary>
        /// The in SQL Quality column
        /// </summary>
        public const string InSQLQualityColumn = "aaIQ";
        /// <summary>
        /// The constant source column
        /// </summary>
        public const string SourceColumn = "aaS";

        /// <summary>
        /// The select top content
        /// </summary>
        private const string SelectTop = "SELECT TOP ";
        /// <summary>
        /// The constant select history content
        /// </summary>
        private static readonly string SelectHistory =
          string.Concat(
            @"SELECT aaT=DateTime, aaN=TagName, aaDV=Value, aaSV=CONVERT(nvarchar(512),vValue), aaQ=OPCQuality, aaIQ=Quality, aaQD=QualityDetail, aaS=", (int)aaRetrievalSource.RuntimeHistoryOnly, @"
  FROM History
    WHERE TagName IN ("
          );
        /// <summary>
        /// The constant top history content
        /// </summary>
        private static readonly string TopHistory =
          string.Concat(
            @" aaT=DateTime, aaN=TagName, aaDV=Value, aaSV=CONVERT(nvarchar(512),vValue), aaQ=OPCQuality, aaIQ=Quality, aaQD=QualityDetail, aaS=", (int)aaRetrievalSource.RuntimeHistoryOnly, @"
  FROM History
    WHERE TagName IN ("
          );
        /// <summary>
        /// The constant select value state history content
        /// </summary>
        private static readonly string SelectValueStateHistory =
          string.Concat(
            @"SELECT aaT=DateTime, aaN=TagName, aaDV=StateTime, aaSV=CONVERT(nvarchar(512),vValue), aaQ=OPCQuality, aaIQ=Quality, aaQD=QualityDetail, aaS=", (int)aaRetrievalSource.RuntimeHistoryOnly, @"
  FROM History
    WHERE TagName IN ("
          );
        /// <summary>
        /// The constant top value state history
        /// </summary>
        private static readonly string TopValueStateHistory =
          string.Concat(
            @" aaT=DateTime, aaN=TagName, aaDV=StateTime, aaSV=CONVERT(nvarchar(512),vValue), aaQ=OPCQuality, aaIQ=Quality, aaQD=QualityDetail, aaS=", (int)aaRetrievalSource.RuntimeHistoryOnly, @"
  FROM History
    WHERE TagName IN ("
          );

        /// <summary>
        /// The constant quality conversion string
        /// </summary>
        private const string QualityConversion = @"aaQ=CASE Quality WHEN 1 THEN 0 WHEN 16 THEN 64 WHEN 133 THEN 192 WHEN 0 THEN 192 ELSE 64 END";
        /// <summary>
        /// The constant quality detail conversion string
        /// </summary>
        private const string QualityDetailConversion = @"aaQD=CASE Quality WHEN 1 THEN 0 WHEN 16 THEN 0 WHEN 133 THEN 12583104 WHEN 0 THEN 192 ELSE 0 END";

        /// <summary>
        /// The lower comparison (>=)
        /// </summary>
        private static readonly string m_lowerComparison = ">=";
        /// <summary>
        /// The upper comparison (<=)
        /// </summary>
        private static readonly string m_upperComparison = "<=";

        /// <summary>
        /// Retrieval source
        /// </summary>
        private aaRetrievalSource m_Source;
        /// <summary>
        /// The number of rows to compute for moving averages
        /// </summary>
        private int m_MovingAverageValues;
        /// <summary>
        /// Summary compuation frequency
        /// </summary>
        private int m_SummaryFrequency;
        /// <summary>
        /// The maximum numbers of rows to legacy retrieve
        /// (Used only for legacy Historian(v6))
        /// </summary>
        private int m_LegacyMaxRows;
        /// <summary>
        /// Retrieval mode
        /// </summary>
        private aaRetrievalMode m_RetrievalMode;
        /// <summary>
        /// Row limit
        /// </summary>
        private int m_iRowLimit;
        /// <summary>
        /// Cycle count
        /// </summary>
        private int m_iCycleCount;
        /// <summary>
        /// Resolution
        /// </summary>
        private int m_iResolution;
        /// <summary>
        /// Type of interpolation
        /// </summary>
        private aaInterpolationType m_InterpolationType;
        /// <summary>
        /// Time Dead Band
        /// </summary>
        private int m_iTimeDeadband;
        /// <summary>
        /// Value Dead Band
        /// </summary>
        private double m_dValueDeadband;
        /// <summary>
        /// Historian Version 
        /// </summary>
        private aaRetrievalVersion m_HistoryVersion;
        /// <summary>
        /// Timestamp computation rule
        /// </summary>
        private aaTimeStampRules m_TimeStampRule;
        /// <summary>
        /// Quality rule
        /// </summary>
        private aaQualityRules m_QualityRule;
        /// <summary>
        /// State Calculation Rule
        /// </summary>
        private aaStateCalculation m_StateCalculation;
        /// <summary>
        /// State
        /// </summary>
        private string m_State;
        /// <summary>
        /// Analog Filter
        /// </summary>
        private string m_AnalogFilter;
        /// <summary>
        /// Phantom Tag Filter
        /// </summary>
        private bool m_PhantomFilter;
        #endregion Members

        #region ConnectionState Members
        /// <summary>
        /// Connection
        /// </summary>
        static System.Collections.Hashtable HaveConnectionError;
        #endregion

        /// <summary>
        /// Constructor for aaRetrievalOptions
        /// </summary>
        public aaRetrievalOptions(aaRetrievalSource source, aaRetrievalMode retrievalMode, int rowLimit, int cycleCount, int resolution, aaInterpolationType interpolationType, int timeDeadBand, double valueDeadBand, aaRetrievalVersion version, aaTimeStampRules timestampRule, aaQualityRules qualityRule, aaStateCalculation stateCalculation, string state, int summaryFrequency, int movingAverageValues, int legacyMaxRows) {
            // Leaves m_AnalogFilter null and m_PhantomFilter false, so queries built from this
            // instance never carry a wwFilter clause. A zero summaryFrequency or
            // movingAverageValues turns that feature off. A zero rowLimit drops the TOP from
            // History segments and, on servers of version 9 or higher, from event, manual and
            // summary segments too. state must be non-null when the mode is ValueState or
            // RoundTrip, because ValueStateHistory reads its Length.
            m_Source = source;
            m_RetrievalMode = retrievalMode;
            m_iRowLimit = rowLimit;
            m_iCycleCount = cycleCount;
            m_iResolution = resolution;
            m_InterpolationType = interpolationType;
            m_iTimeDeadband = timeDeadBand;
            m_dValueDeadband = valueDeadBand;
            m_HistoryVersion = version;
            m_TimeStampRule = timestampRule;
            m_QualityRule = qualityRule;
            m_StateCalculation = stateCalculation;
            m_State = state;
            m_SummaryFrequency = summaryFrequency;
            m_MovingAverageValues = movingAverageValues;
            m_LegacyMaxRows = legacyMaxRows;
        }

        /// <summary>
        /// Constructor for aaRetrievalOptions
        /// </summary>
        public aaRetrievalOptions(aaRetrievalSource source, aaRetrievalMode retrievalMode, int rowLimit, int cycleCount, int resolution, aaInterpolationType interpolationType, int timeDeadBand, double valueDeadBand, aaRetrievalVersion version, aaTimeStampRules timestampRule, aaQualityRules qualityRule, aaStateCalculation stateCalculation, string state, string analogFilter, bool phantomFilter, int summaryFrequency, int movingAverageValues, int legacyMaxRows) {
            // Same as the other constructor, plus the two filter settings. An analogFilter that is
            // null, empty or "NoFilter" in any casing adds no wwFilter clause. Any other text is
            // sent as the wwFilter value.
            m_Source = source;
            m_RetrievalMode = retrievalMode;
            m_iRowLimit = rowLimit;
            m_iCycleCount = cycleCount;
            m_iResolution = resolution;
            m_InterpolationType = interpolationType;
            m_iTimeDeadband = timeDeadBand;
            m_dValueDeadband = valueDeadBand;
            m_HistoryVersion = version;
            m_TimeStampRule = timestampRule;
            m_QualityRule = qualityRule;
            m_StateCalculation = stateCalculation;
            m_State = state;
            m_SummaryFrequency = summaryFrequency;
            m_MovingAverageValues = movingAverageValues;
            m_LegacyMaxRows = legacyMaxRows;
            m_AnalogFilter = analogFilter;
            m_PhantomFilter = phantomFilter;
        }

        #region IDisposable Members
        /// <summary>
        /// Explicit implementation, so it is reached only through an IDisposable reference, such as
        /// a using block. It releases nothing, and the instance stays usable afterwards.
        /// </summary>
        void IDisposable.Dispose()
        {
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Get process data DataView
        /// </summary>
        /// <param name="server">Name of the server</param>
        /// <param name="tags">Tags</param>
        /// <param name="startTime">Start time</param>
        /// <param name="endTime">End time</param>
        /// <returns>Dataview with process data</returns>
        public DataView GetProcessData(IServerInterface server, ArrayList tags, DateTime startTime, DateTime endTime) {
            // Both checks run before any query text is built. server is needed later to run the
            // query, and its Name keys the error flag.
            if (server == null) {
                throw (new System.ArgumentNullException("server"));
            }
            if (tags == null) {
                throw (new System.ArgumentNullException("tags"));
            }

            DataView dv = null;
            ArrayList average;
            // Built outside the try, so a failure while composing the text reaches the caller
            // instead of being logged. One example is a tags entry that is not an aaTag.
            string query = GetProcessDataQueryString(server, tags, startTime, endTime, out average);

            try {
                dv = server.CreateDataViewForWorker(query);
                // A success clears this server's error flag, so the next failure of the general
                // kind is logged again instead of being suppressed.
                HandleConnectionState(server.Name, false);
                // average holds the analog tags only when the moving-average branch of the query
                // builder ran. Otherwise it is an empty list, and the view is returned exactly as
                // the server produced it.
                if (average.Count > 0) {
                    ComputeMovingAverages(dv, average);
                }
            } catch (System.ApplicationException e) {
                // Application exceptions are logged on every call and leave the per-server error
                // flag unchanged.
                Logger.LogWarning("Unable to create dataview: " + e.Message);
            } catch (System.Exception exception) {
                // Log this error only once
                if (!ReadConnectionState(server.Name)) {
                    // The flag is keyed by server name, so one failing server does not silence
                    // warnings for another. Until a success clears it, repeats of this failure
                    // stay silent.
                    Logger.LogWarning("Error creating dataview: " + exception.ToString());
                    HandleConnectionState(server.Name, true);
                }
            }
            // Null when the server call failed. If ComputeMovingAverages threw, dv still refers to
            // the view in whatever state the averaging reached.
            return dv;
        }

        /// <summary>
        /// Handles connection state
        /// </summary>
        /// <param name="server">String of server name</param>
        /// <param name="state">state of the connection</param>
        public static void HandleConnectionState(string server, bool state) {
            // Either static method creates the table on first use, so reading or writing for any
            // server works without setup.
            if (HaveConnectionError == null) {
                HaveConnectionError = new Hashtable();
            }
            // An existing entry is overwritten instead of added, since Hashtable.Add throws on a
            // duplicate key.
            if (HaveConnectionError.Contains(server)) {
                HaveConnectionError[server] = state;
            } else {
                HaveConnectionError.Add(server, state);
            }
        }

        /// <summary>
        /// Return connection state
        /// </summary>
        /// <param name="server">String of server name</param>
        /// <returns>Connection state</returns>
        public static bool ReadConnectionState(string server) {
            // A server that was never recorded counts as having no logged error.
            bool state = false;
            if (HaveConnectionError == null) {
                HaveConnectionError = new Hashtable();
            }
            if (HaveConnectionError.Contains(server)) {
                // Only HandleConnectionState writes to this table, and it always stores a bool, so
                // the unboxing cast holds.
                state = (bool)HaveConnectionError[server];
            }
            return state;
        }

        /// <summary>
        /// Get Query string for the process data query
        /// </summary>
        /// <param name="server">Name of the server</param>
        /// <param name="tags">List of Tags</param>
        /// <param name="startTime">Start Time</param>
        /// <param name="endTime">End Time</param>
        /// <param name="average">tags with moving average option</param>
        /// <returns>Query string</returns>
        public string GetProcessDataQueryString(IServerBase server, ArrayList tags, DateTime startTime, DateTime endTime, out ArrayList average) {
            // Only tags is checked. server is used only by segments that actually have tags, and
            // it must be non-null whenever one is written.
            if (tags == null) {
                throw (new System.ArgumentNullException("tags"));
            }

            ArrayList analog = new ArrayList();
            ArrayList discrete = new ArrayList();
            ArrayList str = new ArrayList();
            ArrayList events = new ArrayList();
            ArrayList summary = new ArrayList();

            #region Split up analog, discrete, string, event and summary tags
            // Each element must be an aaTag, because the foreach casts and throws on anything
            // else. Tags of an unlisted type are only traced and drop out of every query.
            foreach (aaTag tag in tags) {
                switch (tag.TypeAsTagType) {
                    case aaTagType.Analog:
                        analog.Add(tag);
                        break;
                    case aaTagType.Discrete:
                        discrete.Add(tag);
                        break;
                    case aaTagType.String:
                        str.Add(tag);
                        break;
                    case aaTagType.Event:
                        events.Add(tag);
                        break;
                    case aaTagType.Summary:
                        summary.Add(tag);
                        break;
                    default:
                        // Error
                        Logger.LogTrace("Unsupported tag type" + tag.TypeAsTagType);
                        break;
                }
            }
            #endregion  Split up analog, discrete, string, event and summary tags

            ArrayList avgs = new ArrayList();

            StringBuilder sb = new StringBuilder();
            ArrayList eventTimeRanges = null;
            DateTime averageStartTime = startTime;
            // Starts as the configured count and is changed only to add the extra moving-average
            // points.
            int cycleCount = m_iCycleCount;

            // Default out value: an empty list, which makes GetProcessData skip
            // ComputeMovingAverages.
            average = avgs;

            // Summary retrieval
            if (m_SummaryFrequency > 0) {
                // Summary retrieval takes only the analog tags; discrete, string and summary-type
                // tags still go through the History query below. Any time ranges built here are
                // left in eventTimeRanges for the event and manual steps.
                SummaryData(sb, startTime, endTime, analog, ref eventTimeRanges, server);
                // Replacing analog with the empty list keeps these tags out of the History and
                // manual queries. It also skips the moving-average branch, whose test needs
                // analog.Count above zero.
                analog = avgs;
            }

            if (m_MovingAverageValues > 0 && analog.Count > 0) {
                // compPts counts the earlier values each averaged point needs besides itself, so
                // averaging N values gives N - 1. With N of 1, compPts is 0, the start does not
                // move and the averages equal the raw values.
                int compPts = m_MovingAverageValues - 1;

                // Compute the actual amount of data that we will have to obtain
                cycleCount = m_iCycleCount + compPts;

                // Adjust the start time backwards to include the moving average computation points
                TimeSpan rangeOfPeriod = endTime - startTime;
                // Example: a 60 minute range with 60 cycles gives 60000 ms per cycle. A moving
                // average over 5 values gives compPts 4, so the start moves back 240000 ms (4
                // minutes) and 64 cycles are requested. A zero cycle count gives an infinite
                // interval here unless a resolution is set, which then gives the cycle period.
                double millisecondsInCyclePeriod = m_iResolution > 0 ? m_iResolution : rangeOfPeriod.TotalMilliseconds / m_iCycleCount;
                // Negative so that AddMilliseconds moves the start earlier. For example, a
                // resolution of 10000 ms with compPts 2 moves the start back 20000 ms.
                double negOffsetMilliseconds = -(millisecondsInCyclePeriod * compPts);

                // Only the cyclic and manual queries for the averaged tags use this earlier start;
                // every other segment keeps startTime.
                averageStartTime = startTime.AddMilliseconds(negOffsetMilliseconds);

                // Copy the analogs to average, and create a copy of analog so we don't modify 'analog'
                average = analog;
                // From here the out parameter refers to the analog tags, and that is what later
                // tells GetProcessData to average them.
                analog = avgs;
            }

            StringBuilder inList = new StringBuilder();

            // With ManualHistoryOnly no History-table segment is built, including the cyclic pass
            // for averaged tags. Those tags then come only from ManualAnalogHistory, still
            // starting at averageStartTime.
            if (aaRetrievalSource.ManualHistoryOnly != m_Source) {
                inList = new StringBuilder();
                // tagsAdded counts every tag placed in inList and feeds the legacy row count in
                // DeltaHistory.
                int tagsAdded = 0;
                #region Build inList and append against retrieval mode
                // analog may be the empty avgs list here, after summary or moving-average handling
                // took those tags.
                aaSqlTools.AppendTags(inList, analog);
                tagsAdded += analog.Count;
                aaSqlTools.AppendTags(inList, discrete);
                tagsAdded += discrete.Count;
                aaSqlTools.AppendTags(inList, str);
                tagsAdded += str.Count;
                aaSqlTools.AppendTags(inList, summary);
                tagsAdded += summary.Count;
		// Each mode writes at most one segment and writes nothing when inList is empty. ValueState
		// and RoundTrip share one builder, and any mode not listed falls back to Delta.
		switch (m_RetrievalMode) {
		  case (aaRetrievalMode.Cyclic):
		    // Uses m_iCycleCount, not the local cycleCount, because these tags are not averaged;
		    // the extended count is only for the averaging pass below.
		    CyclicHistory(sb, startTime, endTime, m_iCycleCount, inList, server);
		    break;
		  case (aaRetrievalMode.Delta):
		    // tagsAdded lets older servers get a row count scaled to the number of tags in this
		    // segment.
		    DeltaHistory(sb, startTime, endTime, inList, tagsAdded, server);
		    break;
		  case (aaRetrievalMode.Full):
		    FullHistory(sb, startTime, endTime, inList);
		    break;
		  case (aaRetrievalMode.Interpolated):
		    InterpolatedHistory(sb, startTime, endTime, inList);
		    break;
		  case (aaRetrievalMode.BestFit):
		    BestFitHistory(sb, startTime, endTime, inList);
		    break;
		  case (aaRetrievalMode.Average):
		    AverageHistory(sb, startTime, endTime, inList);
		    break;
		  case (aaRetrievalMode.Min):
		    MinHistory(sb, startTime, endTime, inList);
		    break;
		  case (aaRetrievalMode.Max):
		    MaxHistory(sb, startTime, endTime, inList);
		    break;
		  case (aaRetrievalMode.Integral):
		    IntegralHistory(sb, startTime, endTime, inList);
		    break;
		  case (aaRetrievalMode.Slope):
		    SlopeHistory(sb, startTime, endTime, inList);
		    break;
		  case (aaRetrievalMode.Counter):
		    CounterHistory(sb,startTime, endTime, inList);
		    break;
		  case (aaRetrievalMode.ValueState):
		  case (aaRetrievalMode.RoundTrip):
		    ValueStateHistory(sb, startTime, endTime, inList);
		    break;
                  default:
                    DeltaHistory(sb, startTime, endTime, inList, tagsAdded, server);
                    break;
		}
                #endregion  Build inList and append against retrieval mode

                // Analog Filter
                if (!string.IsNullOrEmpty(m_AnalogFilter) && !string.Equals(m_AnalogFilter, "NoFilter", StringComparison.OrdinalIgnoreCase)) {
                    // Added after the mode segment and before the averaging pass, so the filter
                    // follows the last segment written so far. When inList had tags, that is the
                    // retrieval-mode segment.
                    aaSqlTools.AppendClause(sb, "wwFilter", m_AnalogFilter);
                }


                // Advanced retrieval
                inList.Length = 0;
                // inList was emptied just above and now holds only the averaged tags. When there
                // are none, CyclicHistory sees empty text and adds nothing.
                aaSqlTools.AppendTags(inList, average);
                // Always cyclic, whatever m_RetrievalMode is, with the earlier start and the
                // extended count. This gives each requested point the N - 1 earlier values it
                // needs for its average.
                CyclicHistory(sb, averageStartTime, endTime, cycleCount, inList, server);
            }
            // Event tags are queried whatever m_Source is, including ManualHistoryOnly and
            // RuntimeHistoryOnly. eventTimeRanges is the same variable the summary step may
            // already have set.
            EventHistory(sb, startTime, endTime, events, ref eventTimeRanges, server);

            // ManualHistory, analog, discrete and string at once
            bool bOrderBy = false;

            // Manual tables are read unless only runtime history was asked for. The analog,
            // discrete and string calls share eventTimeRanges.
            if (m_Source != aaRetrievalSource.RuntimeHistoryOnly) {
                ManualHistory(sb, startTime, endTime, "ManualAnalogHistory", analog, false, ref eventTimeRanges, ref bOrderBy, server);
                // Average tags for moving average use their own time ranges
                ArrayList averageTimeRanges = null;
                // A fresh null variable is passed because averageStartTime differs from startTime.
                // This keeps ranges built for the normal window from being handed to this call.
                ManualHistory(sb, averageStartTime, endTime, "ManualAnalogHistory", average, false, ref averageTimeRanges, ref bOrderBy, server);
                ManualHistory(sb, startTime, endTime, "ManualDiscreteHistory", discrete, false, ref eventTimeRanges, ref bOrderBy, server);
                // nullValue is true for strings, so these rows get NULL in aaDV and carry their
                // text only in aaSV.
                ManualHistory(sb, startTime, endTime, "ManualStringHistory", str, true, ref eventTimeRanges, ref bOrderBy, server);
            }
            // bOrderBy becomes true only when a manual segment was written. A query made only of
            // History, event or summary segments gets no ORDER BY.
            if (bOrderBy) {
                // Placed after the last segment, so it sorts the whole union by aaT, the alias
                // every segment gives its time column.
                sb.Append(" ORDER BY ").Append(aaRetrievalOptions.DateTimeColumn);
            }
            return sb.ToString();
        }
        #endregion Public Methods

        #region Retrieval functions
        /// <summary>
        /// Returns cyclic data
        /// </summary>
        /// <param name="sb">String builder</param>
        /// <param name="startTime">Start Time</param>
        /// <param name="endTime">End Time</param>
        /// <param name="cycleCount">Cycle count</param>
        /// <param name="inList">Tag list</param>
        /// <param name="server">Server interface</param>
        private void CyclicHistory(StringBuilder sb, DateTime startTime, DateTime endTime, int cycleCount, StringBuilder inList, IServerBase server) {
            // Returning before sb is touched keeps a UNION ALL joiner from being added with no
            // segment after it.
            if (inList.Length == 0) {
                return;
            }

            bool isVersion9OrHigher = server.IsVersion9OrHigher;

            // The joiner is added only when text already precedes this segment, so the first
            // segment starts the query directly.
            if (sb.Length > 0) {
                sb.Append(" UNION ALL ");
            }

            if (m_iRowLimit > 0) {
                // SelectTop supplies the SELECT keyword, and TopHistory is the SelectHistory
                // column list without it. A row limit of 500 therefore gives SELECT TOP 500
                // aaT=DateTime, ... Invariant culture keeps the number free of group separators.
                sb.Append(aaRetrievalOptions.SelectTop).Append(m_iRowLimit.ToString(CultureInfo.InvariantCulture)).Append(aaRetrievalOptions.TopHistory);
            } else {
                sb.Append(aaRetrievalOptions.SelectHistory);
            }
            // The column text ends inside an open IN list, which is closed here. DatetimeClause
            // starts with a space, giving ) AND DateTime>='start' AND DateTime<='end', with both
            // bounds included.
            sb.Append(inList).Append(") AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_lowerComparison, startTime)).Append(" AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_upperComparison, endTime));
            aaSqlTools.AppendClause(sb, "wwRetrievalMode", aaRetrievalMode.Cyclic.ToString());
            aaSqlTools.AppendClause(sb, "wwVersion", m_HistoryVersion.ToString());
            // Resolution takes precedence: with m_iResolution 1000, only wwResolution is sent and
            // cycleCount is not used. Otherwise servers of version 9 or higher get wwCycleCount,
            // and older ones get the same number as wwRowCount.
            if(m_iResolution > 0)
            {
                aaSqlTools.AppendClause(sb, "wwResolution", m_iResolution);
            }else if (isVersion9OrHigher){
                aaSqlTools.AppendClause(sb, "wwCycleCount", cycleCount);
            }else{
                aaSqlTools.AppendClause(sb, "wwRowCount", cycleCount);
            }

            // Older servers never receive a timestamp rule, and the server default is expressed by
            // leaving the clause out.
            if (isVersion9OrHigher && m_TimeStampRule != aaTimeStampRules.ServerDefault) {
                aaSqlTools.AppendClause(sb, "wwTimeStampRule", m_TimeStampRule.ToString());
            }

            // Every History segment asks for UTC. Event, manual and summary segments instead shift
            // their time column by each range's offset.
            aaSqlTools.AppendClause(sb, "wwTimeZone", "UTC");
        }

        /// <summary>
        /// Returns delta history
        /// </summary>
        /// <param name="sb">String builder</param>
        /// <param name="startTime">Start Time</param>
        /// <param name="endTime">End Time</param>
        /// <param name="inList">Tag List</param>
        /// <param name="tagCount">Number of Tags</param>
        /// <param name="server">Server interface</param>
        private void DeltaHistory(StringBuilder sb, DateTime startTime, DateTime endTime, StringBuilder inList, int tagCount, IServerBase server) {
            // Same early return, joiner and SELECT prefix as CyclicHistory; Delta adds no cycle
            // count or resolution.
            if (inList.Length == 0) {
                return;
            }

            if (sb.Length > 0) {
                sb.Append(" UNION ALL ");
            }

            if (m_iRowLimit > 0) {
                sb.Append(aaRetrievalOptions.SelectTop).Append(m_iRowLimit.ToString(CultureInfo.InvariantCulture)).Append(aaRetrievalOptions.TopHistory);
            } else {
                sb.Append(aaRetrievalOptions.SelectHistory);
            }
            sb.Append(inList).Append(") AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_lowerComparison, startTime)).Append(" AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_upperComparison, endTime));
            aaSqlTools.AppendClause(sb, "wwRetrievalMode", aaRetrievalMode.Delta.ToString());
            aaSqlTools.AppendClause(sb, "wwVersion", m_HistoryVersion.ToString());

            // Only older servers get a row count: m_LegacyMaxRows times the tag count. For
            // example, 1000 rows and 4 tags give wwRowCount 4000.
            if (!server.IsVersion9OrHigher) {
                aaSqlTools.AppendClause(sb, "wwRowCount", m_LegacyMaxRows * tagCount);
            }

            // A deadband of zero or less is left out of the query; each deadband is sent on its
            // own when positive.
            if (m_iTimeDeadband > 0) {
                aaSqlTools.AppendClause(sb, "wwTimeDeadband", m_iTimeDeadband);
            }
            if (m_dValueDeadband > 0) {
                aaSqlTools.AppendClause(sb, "wwValueDeadband", m_dValueDeadband);
            }
  
            aaSqlTools.AppendClause(sb, "wwTimeZone", "UTC");
        }
        
        /// <summary>
        /// Returns full history
        /// </summary>
        /// <param name="sb">String builder</param>
        /// <param name="startTime">Start Time</param>
        /// <param name="endTime">End Time</param>
        /// <param name="inList">Tag List</param>
        private void FullHistory(StringBuilder sb, DateTime startTime, DateTime endTime, StringBuilder inList) {
            // Full mode sends only the mode, version and time zone after the time window, with no
            // cycle, resolution, deadband or rule options.
            if (inList.Length == 0) {
                return;
            }

            if (sb.Length > 0) {
                sb.Append(" UNION ALL ");
            }

            if (m_iRowLimit > 0) {
                sb.Append(aaRetrievalOptions.SelectTop).Append(m_iRowLimit.ToString(CultureInfo.InvariantCulture)).Append(aaRetrievalOptions.TopHistory);
            } else {
                sb.Append(aaRetrievalOptions.SelectHistory);
            }
            sb.Append(inList).Append(") AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_lowerComparison, startTime)).Append(" AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_upperComparison, endTime));
            aaSqlTools.AppendClause(sb, "wwRetrievalMode", aaRetrievalMode.Full.ToString());
            aaSqlTools.AppendClause(sb, "wwVersion", m_HistoryVersion.ToString());

            aaSqlTools.AppendClause(sb, "wwTimeZone", "UTC");
        }
        
        /// <summary>
        /// Returns interpolated history
        /// </summary>
        /// <param name="sb">String builder</param>
        /// <param name="startTime">Start Time</param>
        /// <param name="endTime">End Time</param>
        /// <param name="inList">Tag List</param>
        private void InterpolatedHistory(StringBuilder sb, DateTime startTime, DateTime endTime, StringBuilder inList) {
            // Writes the shared segment prefix, then the interpolation options.
            if (inList.Length == 0) {
                return;
            }

            if (sb.Length > 0) {
                sb.Append(" UNION ALL ");
            }

            if (m_iRowLimit > 0) {
                sb.Append(aaRetrievalOptions.SelectTop).Append(m_iRowLimit.ToString(CultureInfo.InvariantCulture)).Append(aaRetrievalOptions.TopHistory);
            } else {
                sb.Append(aaRetrievalOptions.SelectHistory);
            }
            sb.Append(inList).Append(") AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_lowerComparison, startTime)).Append(" AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_upperComparison, endTime));
            aaSqlTools.AppendClause(sb, "wwRetrievalMode", aaRetrievalMode.Interpolated.ToString());
            aaSqlTools.AppendClause(sb, "wwVersion", m_HistoryVersion.ToString());
            // Resolution again overrides the cycle count. Unlike CyclicHistory, wwCycleCount is
            // sent whatever the server version.
            if(m_iResolution > 0)
            {
                aaSqlTools.AppendClause(sb, "wwResolution", m_iResolution);
            }else{
                aaSqlTools.AppendClause(sb, "wwCycleCount", m_iCycleCount);
            }

            // Each rule is sent only when set to something other than ServerDefault, using the
            // enum member name as the value.
            if (m_InterpolationType != aaInterpolationType.ServerDefault) {
                aaSqlTools.AppendClause(sb, "wwInterpolationType", m_InterpolationType.ToString());
            }
            if (m_TimeStampRule != aaTimeStampRules.ServerDefault) {
                aaSqlTools.AppendClause(sb, "wwTimeStampRule", m_TimeStampRule.ToString());
            }
            if (m_QualityRule != aaQualityRules.ServerDefault) {
                aaSqlTools.AppendClause(sb, "wwQualityRule", m_QualityRule.ToString());
            }
            aaSqlTools.AppendClause(sb, "wwTimeZone", "UTC");
        }

        /// <summary>
        /// Returns best fit history
        /// </summary>
        /// <param name="sb">String builder</param>
        /// <param name="startTime">Start Time</param>
        /// <param name="endTime">End Time</param>
        /// <param name="inList">Tag List</param>
        private void BestFitHistory(StringBuilder sb, DateTime startTime, DateTime endTime, StringBuilder inList) { 
            // Same options as InterpolatedHistory, except that no timestamp rule is ever sent.
            if (inList.Length == 0) {
                return;
            }

            if (sb.Length > 0) {
                sb.Append(" UNION ALL ");
            }

            if (m_iRowLimit > 0) {
                sb.Append(aaRetrievalOptions.SelectTop).Append(m_iRowLimit.ToString(CultureInfo.InvariantCulture)).Append(aaRetrievalOptions.TopHistory);
            } else {
                sb.Append(aaRetrievalOptions.SelectHistory);
            }
            sb.Append(inList).Append(") AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_lowerComparison, startTime)).Append(" AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_upperComparison, endTime));
            aaSqlTools.AppendClause(sb, "wwRetrievalMode", aaRetrievalMode.BestFit.ToString());
            aaSqlTools.AppendClause(sb, "wwVersion", m_HistoryVersion.ToString());
            if (m_iResolution > 0) {
                aaSqlTools.AppendClause(sb, "wwResolution", m_iResolution);
            } else {
                aaSqlTools.AppendClause(sb, "wwCycleCount", m_iCycleCount);
            }
            if (m_InterpolationType != aaInterpolationType.ServerDefault) {
                aaSqlTools.AppendClause(sb, "wwInterpolationType", m_InterpolationType.ToString());
            }

            if (m_QualityRule != aaQualityRules.ServerDefault) {
                aaSqlTools.AppendClause(sb, "wwQualityRule", m_QualityRule.ToString());
            }
            aaSqlTools.AppendClause(sb, "wwTimeZone", "UTC");
        }
        
        /// <summary>
        /// Returns average history
        /// </summary>
        /// <param name="sb">String builder</param>
        /// <param name="startTime">Start Time</param>
        /// <param name="endTime">End Time</param>
        /// <param name="inList">Tag List</param>
        private void AverageHistory(StringBuilder sb, DateTime startTime, DateTime endTime, StringBuilder inList) {
            // Sends the same option set as InterpolatedHistory, under the Average mode name.
            if (inList.Length == 0) {
                return;
            }

            if (sb.Length > 0) {
                sb.Append(" UNION ALL ");
            }

            if (m_iRowLimit > 0) {
                sb.Append(aaRetrievalOptions.SelectTop).Append(m_iRowLimit.ToString(CultureInfo.InvariantCulture)).Append(aaRetrievalOptions.TopHistory);
            } else {
                sb.Append(aaRetrievalOptions.SelectHistory);
            }
            sb.Append(inList).Append(") AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_lowerComparison, startTime)).Append(" AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_upperComparison, endTime));
            aaSqlTools.AppendClause(sb, "wwRetrievalMode", aaRetrievalMode.Average.ToString());
            aaSqlTools.AppendClause(sb, "wwVersion", m_HistoryVersion.ToString());
            if(m_iResolution > 0)
            {
                aaSqlTools.AppendClause(sb, "wwResolution", m_iResolution);
            }else{
                aaSqlTools.AppendClause(sb, "wwCycleCount", m_iCycleCount);
            }
            if (m_InterpolationType != aaInterpolationType.ServerDefault) {
                aaSqlTools.AppendClause(sb, "wwInterpolationType", m_InterpolationType.ToString());
            }
            if (m_TimeStampRule != aaTimeStampRules.ServerDefault) {
                aaSqlTools.AppendClause(sb, "wwTimeStampRule", m_TimeStampRule.ToString());
            }
            if (m_QualityRule != aaQualityRules.ServerDefault) {
                aaSqlTools.AppendClause(sb, "wwQualityRule", m_QualityRule.ToString());
            }
            aaSqlTools.AppendClause(sb, "wwTimeZone", "UTC");
        }

        /// <summary>
        /// Returns minimum history
        /// </summary>
        /// <param name="sb">String builder</param>
        /// <param name="startTime">Start Time</param>
        /// <param name="endTime">End Time</param>
        /// <param name="inList">Tag List</param>
        private void MinHistory(StringBuilder sb, DateTime startTime, DateTime endTime, StringBuilder inList) {
            // Min sends the window, resolution or cycle count, and the quality rule; no
            // interpolation type and no timestamp rule.
            if (inList.Length == 0) {
                return;
            }
            
            if (sb.Length > 0) {
                sb.Append(" UNION ALL ");
            }

            if (m_iRowLimit > 0) {
                sb.Append(aaRetrievalOptions.SelectTop).Append(m_iRowLimit.ToString(CultureInfo.InvariantCulture)).Append(aaRetrievalOptions.TopHistory);
            } else {
                sb.Append(aaRetrievalOptions.SelectHistory);
            }
            sb.Append(inList).Append(") AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_lowerComparison, startTime)).Append(" AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_upperComparison, endTime));
            aaSqlTools.AppendClause(sb, "wwRetrievalMode", aaRetrievalMode.Min.ToString());
            aaSqlTools.AppendClause(sb, "wwVersion", m_HistoryVersion.ToString());
            if(m_iResolution > 0)
            {
                aaSqlTools.AppendClause(sb, "wwResolution", m_iResolution);
            }else{
                aaSqlTools.AppendClause(sb, "wwCycleCount", m_iCycleCount);
            }

            if (m_QualityRule != aaQualityRules.ServerDefault) {
                aaSqlTools.AppendClause(sb, "wwQualityRule", m_QualityRule.ToString());
            }

            aaSqlTools.AppendClause(sb, "wwTimeZone", "UTC");
        }

        /// <summary>
        /// Returns maximum history
        /// </summary>
        /// <param name="sb">String builder</param>
        /// <param name="startTime">Start Time</param>
        /// <param name="endTime">End Time</param>
        /// <param name="inList">Tag List</param>
        private void MaxHistory(StringBuilder sb, DateTime startTime, DateTime endTime, StringBuilder inList) {
            // Same option set as MinHistory, under the Max mode name.
            if (inList.Length == 0) {
                return;
            }
           
            if (sb.Length > 0) {
                sb.Append(" UNION ALL ");
            }

            if (m_iRowLimit > 0) {
                sb.Append(aaRetrievalOptions.SelectTop).Append(m_iRowLimit.ToString(CultureInfo.InvariantCulture)).Append(aaRetrievalOptions.TopHistory);
            } else {
                sb.Append(aaRetrievalOptions.SelectHistory);
            }
            sb.Append(inList).Append(") AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_lowerComparison, startTime)).Append(" AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_upperComparison, endTime));
            aaSqlTools.AppendClause(sb, "wwRetrievalMode", aaRetrievalMode.Max.ToString());
            aaSqlTools.AppendClause(sb, "wwVersion", m_HistoryVersion.ToString());
            if(m_iResolution > 0)
            {
                aaSqlTools.AppendClause(sb, "wwResolution", m_iResolution);
            }else{
                aaSqlTools.AppendClause(sb, "wwCycleCount", m_iCycleCount);
            }

            if (m_QualityRule != aaQualityRules.ServerDefault) {
                aaSqlTools.AppendClause(sb, "wwQualityRule", m_QualityRule.ToString());
            }

            aaSqlTools.AppendClause(sb, "wwTimeZone", "UTC");
        }

        /// <summary>
        /// Returns Integral
        /// </summary>
        /// <param name="sb">String builder</param>
        /// <param name="startTime">Start Time</param>
        /// <param name="endTime">End Time</param>
        /// <param name="inList">Tag List</param>
        private void IntegralHistory(StringBuilder sb, DateTime startTime, DateTime endTime, StringBuilder inList) {
            // Sends the same option set as InterpolatedHistory, under the Integral mode name.
            if (inList.Length == 0) {
                return;
            }

            if (sb.Length > 0) {
                sb.Append(" UNION ALL ");
            }

            if (m_iRowLimit > 0) {
                sb.Append(aaRetrievalOptions.SelectTop).Append(m_iRowLimit.ToString(CultureInfo.InvariantCulture)).Append(aaRetrievalOptions.TopHistory);
            } else {
                sb.Append(aaRetrievalOptions.SelectHistory);
            }
            sb.Append(inList).Append(") AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_lowerComparison, startTime)).Append(" AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_upperComparison, endTime));
            aaSqlTools.AppendClause(sb, "wwRetrievalMode", aaRetrievalMode.Integral.ToString());
            aaSqlTools.AppendClause(sb, "wwVersion", m_HistoryVersion.ToString());
            if(m_iResolution > 0)
            {
                aaSqlTools.AppendClause(sb, "wwResolution", m_iResolution);
            }else{
                aaSqlTools.AppendClause(sb, "wwCycleCount", m_iCycleCount);
            }
            if (m_InterpolationType != aaInterpolationType.ServerDefault) {
                aaSqlTools.AppendClause(sb, "wwInterpolationType", m_InterpolationType.ToString());
            }
            if (m_TimeStampRule != aaTimeStampRules.ServerDefault) {
                aaSqlTools.AppendClause(sb, "wwTimeStampRule", m_TimeStampRule.ToString());
            }
            if (m_QualityRule != aaQualityRules.ServerDefault) {
                aaSqlTools.AppendClause(sb, "wwQualityRule", m_QualityRule.ToString());
            }

            aaSqlTools.AppendClause(sb, "wwTimeZone", "UTC");
        }

        /// <summary>
        /// Returns Slope
        /// </summary>
        /// <param name="sb">String builder</param>
        /// <param name="startTime">Start Time</param>
        /// <param name="endTime">End Time</param>
        /// <param name="inList">Tag List</param>
        private void SlopeHistory(StringBuilder sb, DateTime startTime, DateTime endTime, StringBuilder inList) {
            // Slope sends no resolution or cycle count at all, only the quality rule when it is
            // not the server default.
            if (inList.Length == 0) {
                return;
            }

            if (sb.Length > 0) {
                sb.Append(" UNION ALL ");
            }

            if (m_iRowLimit > 0) {
                sb.Append(aaRetrievalOptions.SelectTop).Append(m_iRowLimit.ToString(CultureInfo.InvariantCulture)).Append(aaRetrievalOptions.TopHistory);
            } else {
                sb.Append(aaRetrievalOptions.SelectHistory);
            }
            sb.Append(inList).Append(") AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_lowerComparison, startTime)).Append(" AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_upperComparison, endTime));
            aaSqlTools.AppendClause(sb, "wwRetrievalMode", aaRetrievalMode.Slope.ToString());
            aaSqlTools.AppendClause(sb, "wwVersion", m_HistoryVersion.ToString());

            if (m_QualityRule != aaQualityRules.ServerDefault) {
                aaSqlTools.AppendClause(sb, "wwQualityRule", m_QualityRule.ToString());
            }

            aaSqlTools.AppendClause(sb, "wwTimeZone", "UTC");
        }

        /// <summary>
        /// Returns Counter
        /// </summary>
        /// <param name="sb">String builder</param>
        /// <param name="startTime">Start Time</param>
        /// <param name="endTime">End Time</param>
        /// <param name="inList">Tag List</param>
        private void CounterHistory(StringBuilder sb, DateTime startTime, DateTime endTime, StringBuilder inList) {
            // Counter sends resolution or cycle count, timestamp rule and quality rule, but no
            // interpolation type.
            if (inList.Length == 0) {
                return;
            }

            if (sb.Length > 0) {
                sb.Append(" UNION ALL ");
            }

            if (m_iRowLimit > 0) {
                sb.Append(aaRetrievalOptions.SelectTop).Append(m_iRowLimit.ToString(CultureInfo.InvariantCulture)).Append(aaRetrievalOptions.TopHistory);
            } else {
                sb.Append(aaRetrievalOptions.SelectHistory);
            }
            sb.Append(inList).Append(") AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_lowerComparison, startTime)).Append(" AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_upperComparison, endTime));
            aaSqlTools.AppendClause(sb, "wwRetrievalMode", aaRetrievalMode.Counter.ToString());
            aaSqlTools.AppendClause(sb, "wwVersion", m_HistoryVersion.ToString());
            if(m_iResolution > 0)
            {
                aaSqlTools.AppendClause(sb, "wwResolution", m_iResolution);
            }else{
                aaSqlTools.AppendClause(sb, "wwCycleCount", m_iCycleCount);
            }
            if (m_TimeStampRule != aaTimeStampRules.ServerDefault) {
                aaSqlTools.AppendClause(sb, "wwTimeStampRule", m_TimeStampRule.ToString());
            }
            if (m_QualityRule != aaQualityRules.ServerDefault) {
                aaSqlTools.AppendClause(sb, "wwQualityRule", m_QualityRule.ToString());
            }
            aaSqlTools.AppendClause(sb, "wwTimeZone", "UTC");
        }

        /// <summary>
        /// Returns Value state history 
        /// </summary>
        /// <param name="sb">String builder</param>
        /// <param name="startTime">Start Time</param>
        /// <param name="endTime">End Time</param>
        /// <param name="inList">Tag List</param>
        private void ValueStateHistory(StringBuilder sb, DateTime startTime, DateTime endTime, StringBuilder inList) {
            // The value-state column lists fill aaDV from the StateTime column instead of Value;
            // the rest of the row matches the other History segments.
            if (inList.Length == 0) {
                return;
            }

            if (sb.Length > 0) {
                sb.Append(" UNION ALL ");
            }

            if (m_iRowLimit > 0) {
                // TopValueStateHistory pairs with SelectTop the same way TopHistory does.
                sb.Append(aaRetrievalOptions.SelectTop).Append(m_iRowLimit.ToString(CultureInfo.InvariantCulture)).Append(aaRetrievalOptions.TopValueStateHistory);
            } else {
                sb.Append(aaRetrievalOptions.SelectValueStateHistory);
            }
            sb.Append(inList).Append(") AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_lowerComparison, startTime)).Append(" AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_upperComparison, endTime));
            // Sends the configured mode name, ValueState or RoundTrip, since both modes reach this
            // method.
            aaSqlTools.AppendClause(sb, "wwRetrievalMode", m_RetrievalMode.ToString());
            aaSqlTools.AppendClause(sb, "wwVersion", m_HistoryVersion.ToString());
            if(m_iResolution > 0)
            {
                aaSqlTools.AppendClause(sb, "wwResolution", m_iResolution);
            }else{
            aaSqlTools.AppendClause(sb, "wwCycleCount", m_iCycleCount);
            }
            // wwStateCalc is always sent, whatever member m_StateCalculation holds.
            aaSqlTools.AppendClause(sb, "wwStateCalc", m_StateCalculation.ToString());

            // m_State is read without a null check, so it must be non-null for these modes. An
            // empty string adds no state filter.
            if (m_State.Length > 0) {
                string clause = "";
                // Matches "null" in any casing: "Null" becomes "NULL", and CompareTo returns 0.
                int CompareNull = m_State.ToUpper(CultureInfo.InvariantCulture).CompareTo("NULL");

                if (CompareNull == 0) {
                    // A state of null selects rows whose vValue is SQL NULL; an = NULL comparison
                    // would never be true.
                    clause = " AND vValue IS NULL";
                } else {
                    // Work around bug in IDAS v2.0 SP0
                    // If State is a string (@@wwState@@), convert it using
                    // script "SELECT CONVERT(SQL_VARIANT, '@@wwState@@')"
                    // The clause below is equivalent.
                    clause = " AND vValue = convert(SQL_VARIANT, '" + m_State.Replace("'", "''") + "')";
                }

                // Appended straight after the time window, so it joins this segment's WHERE
                // conditions. Single quotes in the state are doubled first, so it's becomes
                // 'it''s'.
                sb.Append(clause);
            }

            if (m_TimeStampRule != aaTimeStampRules.ServerDefault) {
                aaSqlTools.AppendClause(sb, "wwTimeStampRule", m_TimeStampRule.ToString());
            }
            if (m_QualityRule != aaQualityRules.ServerDefault) {
                aaSqlTools.AppendClause(sb, "wwQualityRule", m_QualityRule.ToString());
            }

            aaSqlTools.AppendClause(sb, "wwTimeZone", "UTC");
        }

        /// <summary>
        /// Returns event history
        /// </summary>
        /// <param name="sb">String builder</param>
        /// <param name="startTime">Start Time</param>
        /// <param name="endTime">End Time</param>
        /// <param name="events">list of events</param>
        /// <param name="timeRanges">Time Range</param>
        /// <param name="server">Name of the server</param>
        private void EventHistory(StringBuilder sb, DateTime startTime, DateTime endTime, ArrayList events, ref ArrayList timeRanges, IServerBase server) {
            // Event tags get their own IN list. With no event tags, no segment is written and no
            // time ranges are built.
            StringBuilder inList = new StringBuilder();

            aaSqlTools.AppendTags(inList, events);

            if (inList.Length == 0) {
                return;
            }
            // BuildTimeRanges receives the shared list by reference and can set it. Each range in
            // the list then yields one SELECT, with its own offset for the time column.
            server.BuildTimeRanges(ref timeRanges, startTime, endTime);

            // Row cap for each SELECT: m_iRowLimit on version 9 or higher, else m_LegacyMaxRows
            // times the event tag count. For example, 200 and 3 tags give TOP 600, and a cap of
            // zero or less writes no TOP.
            int eventMaxRows = m_iRowLimit;
            if (!server.IsVersion9OrHigher) {
                eventMaxRows = m_LegacyMaxRows * events.Count;
            }

            foreach (aaTimeZoneRange timeRange in timeRanges) {
                if (sb.Length > 0) {
                    // A plain UNION, unlike the UNION ALL between History segments, also removes
                    // rows identical to ones already combined.
                    sb.Append(" UNION ");
                }

                sb.Append("SELECT ");
                if (eventMaxRows > 0) {
                    sb.Append("TOP ").Append(eventMaxRows).Append(' ');
                }

                // Events carry no numeric value or quality here, so fixed values fill those
                // columns and Description becomes the text value. The inner join keeps only events
                // whose name also appears in Tag.
                sb.Append(UtcDateTimeColumn(timeRange.Offset)).Append(", ")
                    .Append(TagNameColumn).Append("=eh.TagName, ")
                    .Append(DoubleValueColumn).Append("=NULL, ")
                    .Append(StringValueColumn).Append("=Description, ")
                    .Append(QualityColumn).Append("=192, ")
                    .Append(InSQLQualityColumn).Append("=0, ")
                    .Append(QualityDetailColumn).Append("=192, ")
                    .Append(SourceColumn).Append('=').Append(3)
                    .Append(" FROM EventHistory eh ")
                    .Append("INNER JOIN Tag ON Tag.TagName=eh.TagName ")
                    .Append("WHERE eh.TagName IN (").Append(inList)
                    .Append(") AND").Append(DatetimeClause(m_lowerComparison, timeRange.Start))
                    .Append(" AND").Append(DatetimeClause(m_upperComparison, timeRange.End));
            }
        }

        /// <summary>
        /// Returns manual history
        /// </summary>
        /// <param name="sb">String builder</param>
        /// <param name="startTime">Start Time</param>
        /// <param name="endTime">End Time</param>
        /// <param name="tableName">Name of the History table</param>
        /// <param name="tags">List of tags</param>
        /// <param name="nullValue">Is value null</param>
        /// <param name="timeRanges">Time ranges</param>
        /// <param name="bOrderBy">Whether order by is included</param>
        /// <param name="server">Server interface</param>
        private void ManualHistory(StringBuilder sb, DateTime startTime, DateTime endTime, string tableName, ArrayList tags, bool nullValue, ref ArrayList timeRanges, ref bool bOrderBy, IServerBase server) {
            // Returning before bOrderBy is set means an empty tag list neither adds a segment nor
            // asks for ORDER BY.
            StringBuilder inList = new StringBuilder();

            aaSqlTools.AppendTags(inList, tags);

            if (inList.Length == 0) {
                return;
            }
            // Set but never cleared here, so one manual segment anywhere is enough to sort the
            // whole query.
            bOrderBy = true;

            server.BuildTimeRanges(ref timeRanges, startTime, endTime);
            // Same row cap rule as EventHistory, scaled by this table's tag count on older
            // servers.
            int cycleRows = m_iRowLimit;
            if (!server.IsVersion9OrHigher) {
                cycleRows = m_LegacyMaxRows * tags.Count;
            }

            foreach (aaTimeZoneRange timeRange in timeRanges) {
                if (sb.Length > 0) {
                    sb.Append(" UNION ");
                }


                sb.Append("SELECT ");
                if (cycleRows > 0) {
                    sb.Append("TOP ").Append(cycleRows).Append(' ');
                }

                sb.Append(UtcDateTimeColumn(timeRange.Offset)).Append(", ")
                    .Append(TagNameColumn).Append("=TagName, ")
                    .Append(DoubleValueColumn).Append('=');
                if (nullValue) {
                    sb.Append("NULL");
                } else {
                    sb.Append("Value");
                }
                // aaQ is rewritten by the CASE in QualityConversion: a stored Quality of 16 gives
                // 64, and any unlisted value also gives 64. aaIQ keeps the stored Quality, aaQD
                // copies QualityDetail unchanged, and aaS marks the row as manual.
                sb.Append(", ")
                    .Append(StringValueColumn).Append("=CONVERT(nvarchar(512),Value), ")
                    .Append(QualityConversion).Append(", ")
                    .Append(InSQLQualityColumn).Append("=Quality, ")
                    .Append(QualityDetailColumn).Append("=QualityDetail, ")
                    .Append(SourceColumn).Append('=').Append((int)aaRetrievalSource.ManualHistoryOnly)
                    .Append(" FROM ").Append(tableName)
                    .Append(" WHERE TagName IN (").Append(inList)
                    .Append(") AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_lowerComparison, timeRange.Start))
                    .Append(" AND").Append(aaRetrievalOptions.DatetimeClause(aaRetrievalOptions.m_upperComparison, timeRange.End));
            }
        }

        /// <summary>
        /// Returns result of moving average in GetProcessData
        /// </summary>
        /// <param name="dv">DataView of the data</param>
        /// <param name="avgs">Tags to do the moving average comutation on</param>
        private void ComputeMovingAverages(DataView dv, ArrayList avgs) {
            // m_MovingAverageValues has already been checked for 0.

            ArrayList tmpVals = new ArrayList();
            // Each averaged tag is handled on its own through the view's RowFilter. sum and
            // tmpVals are reset per tag, so a window never spans two tags.
            foreach (aaTag tag in avgs) {
                double sum = 0;
                tmpVals.Clear();

                // Pick off the values we care about
                dv.RowFilter = aaRetrievalOptions.TagNameColumn + '=' + aaQueryBuilder.PlainSingleQuote(tag.Name);

                // A tag with fewer than N rows is left raw, including the extra leading rows that
                // were fetched for it.
                if (dv.Count >= m_MovingAverageValues) {
                    // Compute the moving average values
                    //   Loop through all values for this tag
                    //   - Add the value to the sum
                    //   - Save the value in tmpVals for when we need to remove it
                    //   - When we have m_MovingAvgValues values in tmpVals start updating the value field
                    foreach (DataRowView row in dv) {
                        // Rows without a value are left as they are and not averaged.
                        if (row[aaRetrievalOptions.DoubleValueColumn] is DBNull) {
                            // Null rows neither add to the window nor count toward N, so each
                            // average covers the last N non-null values.
                            continue;
                        }
                        double val = (double)row[aaRetrievalOptions.DoubleValueColumn];
                        sum += val;

                        tmpVals.Add(val);

                        // Example with N of 3 and values 10, 20, 30, 40: the third row becomes 60
                        // / 3 = 20 and sum drops to 50. The fourth row makes sum 90, becomes 30,
                        // and sum drops to 70. The first two rows stay raw until deleted.
                        if (tmpVals.Count >= m_MovingAverageValues) {
                            // set data to be the moving average value
                            row[aaRetrievalOptions.DoubleValueColumn] = sum / m_MovingAverageValues;

                            // Remove the over-lapping value
                            sum -= (double)tmpVals[0];
                            // tmpVals keeps the raw values, so the oldest can still be subtracted
                            // after its row was overwritten with an average.
                            tmpVals.RemoveAt(0);
                        }
                    }

                    // Now we have to delete the (m_MovingAvgValues - 1) values we added to grab additional records
                    for (int i = 1; i < m_MovingAverageValues; i++) {
                        // Under the default row state filter a deleted row leaves the view, so
                        // dv[0] is the next row each time. For N of 3, the two leading rows go
                        // whether or not they held values.
                        dv[0].Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Returns summary data
        /// </summary>
        /// <param name="sb">String builder</param>
        /// <param name="startTime">Start Time</param>
        /// <param name="endTime">End Time</param>
        /// <param name="tags">List of tags</param>
        /// <param name="timeRanges">Time Range</param>
        /// <param name="server">Name of the server</param>
        private void SummaryData(StringBuilder sb, DateTime startTime, DateTime endTime, ArrayList tags, ref ArrayList timeRanges, IServerBase server) {
            // Create query for Summary data
            // Get tags selected for query
            StringBuilder inList = new StringBuilder(); // tagname list
            aaSqlTools.AppendTags(inList, tags);

            // With no tags, no segment is written and timeRanges is left as it was.
            if (inList.Length == 0) {
                return;
            }

            // Row cap as in EventHistory, scaled by the analog tag count on older servers.
            int summaryRows = m_iRowLimit;
            if (!server.IsVersion9OrHigher) {
                summaryRows = m_LegacyMaxRows * tags.Count;
            }

            // Ranges built here can set the shared variable that EventHistory and ManualHistory
            // receive next.
            server.BuildTimeRanges(ref timeRanges, startTime, endTime);
            foreach (aaTimeZoneRange timeRange in timeRanges) {
                if (sb.Length > 0) {
                    sb.Append(" UNION ");
                }

                sb.Append("SELECT ");
                if (summaryRows > 0) {
                    sb.Append("TOP ").Append(summaryRows).Append(' ');
                }
                // Reads only periodic dynamic AVG summaries whose duration equals
                // m_SummaryFrequency; a value of 3600 matches only SumDateDuration=3600. Both
                // quality columns go through the CASE conversions, so a stored Quality of 133
                // gives aaQ 192 and aaQD 12583104. The window includes its start and excludes its
                // end, unlike the <= end of History segments.
                sb.Append(aaSqlTools.UtcDateTimeColumn(timeRange.Offset, aaRetrievalOptions.DateTimeColumn, "SummaryDate")).Append(", ")
                    .Append(aaRetrievalOptions.TagNameColumn).Append("=stl.TagName, ")
                    .Append(aaRetrievalOptions.DoubleValueColumn).Append("=Value, ")
                    .Append(aaRetrievalOptions.StringValueColumn).Append("=CONVERT(nvarchar(512),Value), ")
                    .Append(aaRetrievalOptions.QualityConversion).Append(", ")
                    .Append(aaRetrievalOptions.InSQLQualityColumn).Append("=Quality, ")
                    .Append(aaRetrievalOptions.QualityDetailConversion).Append(", ")
                    .Append(aaRetrievalOptions.SourceColumn).Append('=').Append((int)aaRetrievalSource.SummaryHistoryOnly)
                    .Append(" FROM SummaryData sd ")
                    .Append("JOIN SummaryHistory sh ON sd.LogKey=sh.LogKey ")
                    .Append("JOIN SummaryOperation so ")
                    .Append("ON sh.OperationKey=so.OperationKey ")
                    .Append("JOIN SummaryTagList stl ")
                    .Append("ON sd.SumVarKey=stl.SumVarKey ")
                    .Append("WHERE SumDateCalcType='AVG' ")
                    .Append("AND Frequency='Periodic' ")
                    .Append("AND SourceType='DYN' ")
                    .Append("AND SumDateDuration=").Append(m_SummaryFrequency)
                    .Append(" AND stl.TagName IN (").Append(inList)
                    .Append(") AND ")
                    .Append("SummaryDate>='").Append(aaSqlTools.DateTimeToString(timeRange.Start))
                    .Append("' AND ")
                    .Append("SummaryDate<'").Append(aaSqlTools.DateTimeToString(timeRange.End))
                    .Append('\'');
            }
        }
        #endregion Retrieval Functions

        #region Helper Function

        /// <summary>
        /// Get utc datetime column
        /// </summary>
        /// <param name="offset">Offset value</param>
        /// <returns>string for datetime column</returns>
        static string UtcDateTimeColumn(int offset) {
            // Event and manual segments take their time from the DateTime column. SummaryData
            // calls aaSqlTools directly with SummaryDate instead.
            return aaSqlTools.UtcDateTimeColumn(offset, aaRetrievalOptions.DateTimeColumn, "DateTime");
        }

        /// <summary>
        /// Represent datetime clause
        /// </summary>
        /// <param name="op">Operator</param>
        /// <param name="dt">Date Time</param>
        /// <returns>string for date time clause</returns>
        static string DatetimeClause(string op, DateTime dt) {
            // The leading space is needed because callers append this right after ) AND or AND.
            // The timestamp text is quoted through aaSqlTools, giving DateTime followed by the
            // operator and the quoted value.
            return " DateTime" + op + aaSqlTools.SingleQuote(aaSqlTools.DateTimeToString(dt));
        }
        #endregion Helper Function
    }
}
