/*
 * Supplies the localized option lists for history-retrieval settings: retrieval modes, state
 * calculations, timestamp rules, quality rules, interpolation types and analog filters. Each list
 * is a static array of pairs that join the localizer's string for a resource key with the matching
 * enum value, and all of them are built once when the class is first used. The public getters only
 * choose among these prebuilt arrays using the item-level flag, server version, string-history
 * flag and expected UI. They hand back the shared array instances rather than copies, so any
 * caller that writes into a returned array changes what every later caller receives.
 */
using System.Data.OleDb;
using System.Data;

using ElleLix.HistClient.Util;
using ElleLix.HistClient.CommonTypes;

namespace ElleLix.HistClient.Database
{
    /// <summary>
    /// Holds no instance state. Every member is static, and every getter returns one of the
    /// readonly arrays below without building anything new.
    /// </summary>
    public class aaPopulationServer
    {
        /// <summary>
        /// This field must stay above every array field. C# runs static field initializers in
        /// textual order, and each array calls s_localizer.GetString while it is built. If this
        /// line moved below them, s_localizer would still be null during their initialization and
        /// the type initializer would fail.
        /// </summary>
        private static aaLocalizer s_localizer = aaLocalizer.GetLocalizer(
            "ElleLix.HistClient.CommonTypes.LocalizationDB");

        /// <summary>
        /// The base retrieval-mode list, with twelve entries from Cyclic through ValueState.
        /// GetRetrievalModes returns it for a version 9 or later server, or a null server, when the
        /// request is neither item-level nor string history and the IsVersion10Pt2OrHigher/InSql10
        /// branch is not taken.
        /// </summary>
        private static readonly object[] s_retrievalModes = new object[] {
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Cyclic"), aaRetrievalMode.Cyclic),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Delta"), aaRetrievalMode.Delta),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Full"), aaRetrievalMode.Full),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Interpolated"), aaRetrievalMode.Interpolated),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.BestFit"), aaRetrievalMode.BestFit),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Average"), aaRetrievalMode.Average),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Min"), aaRetrievalMode.Min),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Max"), aaRetrievalMode.Max),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Integral"), aaRetrievalMode.Integral),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Slope"), aaRetrievalMode.Slope),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Counter"), aaRetrievalMode.Counter),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.ValueState"), aaRetrievalMode.ValueState),
        };

        /// <summary>
        /// Holds the same twelve entries as s_retrievalModes, in the same order, plus RoundTrip at
        /// the end (thirteen in all). It is reached only when the server reports
        /// IsVersion10Pt2OrHigher and the caller passes ExpectedUI.InSql10.
        /// </summary>
        private static readonly object[] s_saturnRetrievalModes = new object[] {
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Cyclic"), aaRetrievalMode.Cyclic),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Delta"), aaRetrievalMode.Delta),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Full"), aaRetrievalMode.Full),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Interpolated"), aaRetrievalMode.Interpolated),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.BestFit"), aaRetrievalMode.BestFit),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Average"), aaRetrievalMode.Average),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Min"), aaRetrievalMode.Min),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Max"), aaRetrievalMode.Max),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Integral"), aaRetrievalMode.Integral),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Slope"), aaRetrievalMode.Slope),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Counter"), aaRetrievalMode.Counter),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.ValueState"), aaRetrievalMode.ValueState),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.RoundTrip"), aaRetrievalMode.RoundTrip)
        };

        /// <summary>
        /// Only Cyclic, Delta and Full are offered for string history. Both version-9-or-later
        /// branches of GetRetrievalModes return this same array, so RoundTrip never appears for
        /// string history.
        /// </summary>
        private static readonly object[] s_retrievalModesStringHistory = new object[] {
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Cyclic"), aaRetrievalMode.Cyclic),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Delta"), aaRetrievalMode.Delta),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Full"), aaRetrievalMode.Full),
        };

        /// <summary>
        /// The item-level form of s_retrievalModes. It keeps the same twelve entries and appends
        /// ApplicationSetting as the thirteenth, so an item can defer to an application-wide
        /// choice.
        /// </summary>
        private static readonly object[] s_retrievalModesItemLevel = new object[] {
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Cyclic"), aaRetrievalMode.Cyclic),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Delta"), aaRetrievalMode.Delta),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Full"), aaRetrievalMode.Full),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Interpolated"), aaRetrievalMode.Interpolated),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.BestFit"), aaRetrievalMode.BestFit),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Average"), aaRetrievalMode.Average),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Min"), aaRetrievalMode.Min),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Max"), aaRetrievalMode.Max),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Integral"), aaRetrievalMode.Integral),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Slope"), aaRetrievalMode.Slope),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Counter"), aaRetrievalMode.Counter),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.ValueState"), aaRetrievalMode.ValueState),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.ApplicationSetting"), aaRetrievalMode.ApplicationSetting),
        };

        /// <summary>
        /// The item-level form of s_saturnRetrievalModes. It has fourteen entries: the twelve base
        /// modes, then RoundTrip, then ApplicationSetting last.
        /// </summary>
        private static readonly object[] s_saturnRetrievalModesItemLevel = new object[] {
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Cyclic"), aaRetrievalMode.Cyclic),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Delta"), aaRetrievalMode.Delta),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Full"), aaRetrievalMode.Full),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Interpolated"), aaRetrievalMode.Interpolated),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.BestFit"), aaRetrievalMode.BestFit),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Average"), aaRetrievalMode.Average),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Min"), aaRetrievalMode.Min),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Max"), aaRetrievalMode.Max),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Integral"), aaRetrievalMode.Integral),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Slope"), aaRetrievalMode.Slope),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Counter"), aaRetrievalMode.Counter),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.ValueState"), aaRetrievalMode.ValueState),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.RoundTrip"), aaRetrievalMode.RoundTrip),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.ApplicationSetting"), aaRetrievalMode.ApplicationSetting),
        };

        /// <summary>
        /// Item-level string history: Cyclic, Delta and Full followed by ApplicationSetting. It is
        /// shared by both version-9-or-later branches, as s_retrievalModesStringHistory is.
        /// </summary>
        private static readonly object[] s_retrievalModesItemLevelStringHistory = new object[] {
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Cyclic"), aaRetrievalMode.Cyclic),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Delta"), aaRetrievalMode.Delta),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Full"), aaRetrievalMode.Full),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.ApplicationSetting"), aaRetrievalMode.ApplicationSetting),
        };

        /// <summary>
        /// The list used when a non-null server does not report IsVersion9OrHigher. It has only
        /// Cyclic and Delta, and the stringHistory flag is not consulted on that path.
        /// </summary>
        private static readonly object[] s_retrievalModesOldServer = new object[] {
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Cyclic"), aaRetrievalMode.Cyclic),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Delta"), aaRetrievalMode.Delta),
        };
        /// <summary>
        /// The item-level list for such a server: Cyclic, Delta and ApplicationSetting.
        /// </summary>
        private static readonly object[] s_retrievalModesOldServerItemLevel = new object[] {
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Cyclic"), aaRetrievalMode.Cyclic),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.Delta"), aaRetrievalMode.Delta),
            new aaStringObjectPair(s_localizer.GetString("aaRetrievalMode.ApplicationSetting"), aaRetrievalMode.ApplicationSetting),
        };

        /// <summary>
        /// The five basic state calculations, Min, Max, Average, Total and Percent. The
        /// single-argument GetStateCalculations returns these with no version check.
        /// </summary>
        private static readonly object[] s_stateCalculations = new object[] {
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.Min"), aaStateCalculation.Min),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.Max"), aaStateCalculation.Max),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.Average"), aaStateCalculation.Average),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.Total"), aaStateCalculation.Total),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.Percent"), aaStateCalculation.Percent),
        };
        /// <summary>
        /// Ten entries: the five basic calculations followed by the five Contained variants. The
        /// resource keys are spelled out in full ("AverageContained"), while the first enum value
        /// is named AvgContained, so the key and the value name differ for that entry.
        /// </summary>
        private static readonly object[] s_saturnStateCalculations = new object[] {
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.Min"), aaStateCalculation.Min),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.Max"), aaStateCalculation.Max),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.Average"), aaStateCalculation.Average),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.Total"), aaStateCalculation.Total),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.Percent"), aaStateCalculation.Percent),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.AverageContained"), aaStateCalculation.AvgContained),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.MinContained"), aaStateCalculation.MinContained),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.MaxContained"), aaStateCalculation.MaxContained),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.TotalContained"), aaStateCalculation.TotalContained),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.PercentContained"), aaStateCalculation.PercentContained),
        };
        /// <summary>
        /// Contains only the five Contained variants. GetStateCalculations(bool, bool) returns this
        /// whenever displayNewStateCalculation is true, whatever itemLevel says, so it carries no
        /// ApplicationSetting entry.
        /// </summary>
        private static readonly object[] s_saturnNewStateCalculations = new object[] {
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.AverageContained"), aaStateCalculation.AvgContained),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.MinContained"), aaStateCalculation.MinContained),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.MaxContained"), aaStateCalculation.MaxContained),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.TotalContained"), aaStateCalculation.TotalContained),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.PercentContained"), aaStateCalculation.PercentContained),
        };

        /// <summary>
        /// The item-level form of s_stateCalculations, with ApplicationSetting added as the sixth
        /// and last entry.
        /// </summary>
        private static readonly object[] s_stateCalculationsItemLevel = new object[] {
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.Min"), aaStateCalculation.Min),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.Max"), aaStateCalculation.Max),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.Average"), aaStateCalculation.Average),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.Total"), aaStateCalculation.Total),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.Percent"), aaStateCalculation.Percent),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.ApplicationSetting"), aaStateCalculation.ApplicationSetting),
        };
        /// <summary>
        /// The item-level form of s_saturnStateCalculations. It has eleven entries, ending with
        /// ApplicationSetting after the five Contained variants.
        /// </summary>
        private static readonly object[] s_saturnStateCalculationsItemLevel = new object[] {
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.Min"), aaStateCalculation.Min),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.Max"), aaStateCalculation.Max),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.Average"), aaStateCalculation.Average),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.Total"), aaStateCalculation.Total),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.Percent"), aaStateCalculation.Percent),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.AverageContained"), aaStateCalculation.AvgContained),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.MinContained"), aaStateCalculation.MinContained),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.MaxContained"), aaStateCalculation.MaxContained),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.TotalContained"), aaStateCalculation.TotalContained),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.PercentContained"), aaStateCalculation.PercentContained),
            new aaStringObjectPair(s_localizer.GetString("aaStateCalculation.ApplicationSetting"), aaStateCalculation.ApplicationSetting),
        };

        /// <summary>
        /// Timestamp rules Start, End and ServerDefault, with ServerDefault last.
        /// </summary>
        private static readonly object[] s_timestampRules = new object[] {
            new aaStringObjectPair(s_localizer.GetString("aaTimeStampRules.Start"), aaTimeStampRules.Start),
            new aaStringObjectPair(s_localizer.GetString("aaTimeStampRules.End"), aaTimeStampRules.End),
            new aaStringObjectPair(s_localizer.GetString("aaTimeStampRules.ServerDefault"), aaTimeStampRules.ServerDefault),
        };
        /// <summary>
        /// The item level adds ApplicationSetting between End and ServerDefault rather than at the
        /// end. ServerDefault therefore stays the final entry, unlike the retrieval-mode and
        /// state-calculation item-level lists, where ApplicationSetting is last.
        /// </summary>
        private static readonly object[] s_timestampRulesItemLevel = new object[] {
            new aaStringObjectPair(s_localizer.GetString("aaTimeStampRules.Start"), aaTimeStampRules.Start),
            new aaStringObjectPair(s_localizer.GetString("aaTimeStampRules.End"), aaTimeStampRules.End),
            new aaStringObjectPair(s_localizer.GetString("aaTimeStampRules.ApplicationSetting"), aaTimeStampRules.ApplicationSetting),
            new aaStringObjectPair(s_localizer.GetString("aaTimeStampRules.ServerDefault"), aaTimeStampRules.ServerDefault),
        };

        /// <summary>
        /// Quality rules Extended, Good and ServerDefault. Both GetQualityRules overloads return
        /// this for a non-item-level request unless the Optimistic conditions hold.
        /// </summary>
        private static readonly object[] s_qualityRules = new object[] {
            new aaStringObjectPair(s_localizer.GetString("aaQualityRules.Extended"), aaQualityRules.Extended),
            new aaStringObjectPair(s_localizer.GetString("aaQualityRules.Good"), aaQualityRules.Good),
            new aaStringObjectPair(s_localizer.GetString("aaQualityRules.ServerDefault"), aaQualityRules.ServerDefault),
        };
        /// <summary>
        /// Adds Optimistic between Good and ServerDefault, for four entries. It is returned only
        /// when displayOptimisticQuality and version10PT2OrHigher are both true.
        /// </summary>
        private static readonly object[] s_saturnQualityRules = new object[] {
            new aaStringObjectPair(s_localizer.GetString("aaQualityRules.Extended"), aaQualityRules.Extended),
            new aaStringObjectPair(s_localizer.GetString("aaQualityRules.Good"), aaQualityRules.Good),
            new aaStringObjectPair(s_localizer.GetString("aaQualityRules.Optimistic"), aaQualityRules.Optimistic),
            new aaStringObjectPair(s_localizer.GetString("aaQualityRules.ServerDefault"), aaQualityRules.ServerDefault),
        };
        /// <summary>
        /// The item-level quality rules: Extended, Good, ApplicationSetting, then ServerDefault
        /// last.
        /// </summary>
        private static readonly object[] s_qualityRulesItemLevel = new object[] {
            new aaStringObjectPair(s_localizer.GetString("aaQualityRules.Extended"), aaQualityRules.Extended),
            new aaStringObjectPair(s_localizer.GetString("aaQualityRules.Good"), aaQualityRules.Good),
            new aaStringObjectPair(s_localizer.GetString("aaQualityRules.ApplicationSetting"), aaQualityRules.ApplicationSetting),
            new aaStringObjectPair(s_localizer.GetString("aaQualityRules.ServerDefault"), aaQualityRules.ServerDefault),
        };
        /// <summary>
        /// Five entries, with Optimistic inserted after Good and ApplicationSetting before
        /// ServerDefault. It is chosen by the three-argument GetQualityRules when all three flags
        /// are true.
        /// </summary>
        private static readonly object[] s_saturnQualityRulesItemLevel = new object[] {
            new aaStringObjectPair(s_localizer.GetString("aaQualityRules.Extended"), aaQualityRules.Extended),
            new aaStringObjectPair(s_localizer.GetString("aaQualityRules.Good"), aaQualityRules.Good),
            new aaStringObjectPair(s_localizer.GetString("aaQualityRules.Optimistic"), aaQualityRules.Optimistic),
            new aaStringObjectPair(s_localizer.GetString("aaQualityRules.ApplicationSetting"), aaQualityRules.ApplicationSetting),
            new aaStringObjectPair(s_localizer.GetString("aaQualityRules.ServerDefault"), aaQualityRules.ServerDefault),
        };

        /// <summary>
        /// The interpolation choices Stairstep, Linear and ServerDefault. No version-dependent form
        /// of this list exists.
        /// </summary>
        private static readonly object[] s_interpolationTypes = new object[] {
            new aaStringObjectPair(s_localizer.GetString("aaInterpolationType.Stairstep"), aaInterpolationType.Stairstep),
            new aaStringObjectPair(s_localizer.GetString("aaInterpolationType.Linear"), aaInterpolationType.Linear),
            new aaStringObjectPair(s_localizer.GetString("aaInterpolationType.ServerDefault"), aaInterpolationType.ServerDefault),
        };
        /// <summary>
        /// The item level places ApplicationSetting just before ServerDefault, matching the layout
        /// of the timestamp and quality lists.
        /// </summary>
        private static readonly object[] s_interpolationTypesItemLevel = new object[] {
            new aaStringObjectPair(s_localizer.GetString("aaInterpolationType.Stairstep"), aaInterpolationType.Stairstep),
            new aaStringObjectPair(s_localizer.GetString("aaInterpolationType.Linear"), aaInterpolationType.Linear),
            new aaStringObjectPair(s_localizer.GetString("aaInterpolationType.ApplicationSetting"), aaInterpolationType.ApplicationSetting),
            new aaStringObjectPair(s_localizer.GetString("aaInterpolationType.ServerDefault"), aaInterpolationType.ServerDefault),
        };

        /// <summary>
        /// Four analog filters. Unlike the other rule lists, this one has no ServerDefault entry.
        /// </summary>
        private static readonly object[] s_analogFilters = new object[] {
            new aaStringObjectPair(s_localizer.GetString("aaAnalogFilter.NoFilter"), aaAnalogFilter.NoFilter),
            new aaStringObjectPair(s_localizer.GetString("aaAnalogFilter.SigmaLimit"), aaAnalogFilter.SigmaLimit), 
            new aaStringObjectPair(s_localizer.GetString("aaAnalogFilter.ToDiscrete"), aaAnalogFilter.ToDiscrete),
            new aaStringObjectPair(s_localizer.GetString("aaAnalogFilter.SnapTo"), aaAnalogFilter.SnapTo),
        };
        /// <summary>
        /// The item level appends ApplicationSetting as the fifth and last filter.
        /// </summary>
        private static readonly object[] s_analogFiltersItemLevel = new object[] {
            new aaStringObjectPair(s_localizer.GetString("aaAnalogFilter.NoFilter"), aaAnalogFilter.NoFilter),
            new aaStringObjectPair(s_localizer.GetString("aaAnalogFilter.SigmaLimit"), aaAnalogFilter.SigmaLimit), 
            new aaStringObjectPair(s_localizer.GetString("aaAnalogFilter.ToDiscrete"), aaAnalogFilter.ToDiscrete),
            new aaStringObjectPair(s_localizer.GetString("aaAnalogFilter.SnapTo"), aaAnalogFilter.SnapTo),
            new aaStringObjectPair(s_localizer.GetString("aaAnalogFilter.ApplicationSetting"), aaAnalogFilter.ApplicationSetting),
        };

        /// <summary>
        /// Picks one of the eight retrieval-mode arrays. The server version decides first, then
        /// (for newer servers) the UI, then itemLevel, then stringHistory. For example, a version 9
        /// server that does not report IsVersion10Pt2OrHigher, with itemLevel true and
        /// stringHistory false, skips the first inner branch and gets s_retrievalModesItemLevel
        /// (thirteen entries). A server below version 9 gets the two- or three-entry old-server
        /// list, whatever stringHistory says.
        /// </summary>
        public static object[] GetRetrievalModes(IServerBase server, bool itemLevel, bool stringHistory, ExpectedUI ui) 
        {
            // With a null server, the method defaults to treating the server as version 9 or
            // later. It does not assume IsVersion10Pt2OrHigher, so the RoundTrip lists are
            // unreachable without a server.
            bool svr9OrHigher = true;
            bool svrSaturnOrHigher = false;

            // The version properties are read only here, and only when a server is present, so a
            // null server never causes a dereference.
            if (server != null) {
                svr9OrHigher = server.IsVersion9OrHigher;
                svrSaturnOrHigher = server.IsVersion10Pt2OrHigher;
            }

            // The null test is kept separately in this condition, but with a null server
            // svr9OrHigher is already true, so both parts lead the same way.
            if (server == null || svr9OrHigher) {

                // Both conditions must hold: the server reports IsVersion10Pt2OrHigher and the
                // caller passes ExpectedUI.InSql10. A newer server with any other ui value falls
                // through to the ordinary lists below, so RoundTrip is not offered.
                if (svrSaturnOrHigher && (ui == ExpectedUI.InSql10)) {
                    if (itemLevel) {
                        // In this branch the string-history requests return the same arrays as the
                        // ordinary branch. Only the non-string lists differ, by adding RoundTrip.
                        if (stringHistory)
                        {
                            return s_retrievalModesItemLevelStringHistory;
                        } else {
                        return s_saturnRetrievalModesItemLevel;
                        }
                    } else {
                        if (stringHistory)
                        {
                            return s_retrievalModesStringHistory;
                        } else {
                        return s_saturnRetrievalModes;
                        }
                    }
                }
                // Reached for a null server, or for a version 9 or later server when the branch
                // above did not apply. None of the arrays returned here contain RoundTrip.
                if (itemLevel)
                {
                    if (stringHistory)
                    {
                        return s_retrievalModesItemLevelStringHistory;
                    } else {
                        return s_retrievalModesItemLevel;
                    }
                } else {
                    if (stringHistory)
                    {
                        return s_retrievalModesStringHistory;
                    } else {
                        return s_retrievalModes;
                    }
                }
            }
            else {
                // The fallback for a non-null server that did not report IsVersion9OrHigher. Only
                // itemLevel matters here.
                if (itemLevel)
                {
                    return s_retrievalModesOldServerItemLevel;
                } else {
                    return s_retrievalModesOldServer;
                }
            }
        }

        /// <summary>
        /// Returns the basic five-entry list, or six entries for item level with
        /// ApplicationSetting. It takes no version input, so it never offers the Contained
        /// variants.
        /// </summary>
        public static object[] GetStateCalculations(bool itemLevel)
        {
            if (itemLevel)
            {
                return s_stateCalculationsItemLevel;
            } else {
            return s_stateCalculations;
            }
        }
        /// <summary>
        /// displayNewStateCalculation is checked first and overrides itemLevel. With it false, the
        /// result is the ten- or eleven-entry list, and both of those always include the Contained
        /// variants. For example, (true, false) returns s_saturnStateCalculationsItemLevel, and
        /// (true, true) returns only the five Contained entries.
        /// </summary>
        public static object[] GetStateCalculations(bool itemLevel, bool displayNewStateCalculation)
        {
            // The contained-only list is the same for item-level and non-item-level calls. No
            // ApplicationSetting choice is offered on this path.
            if (displayNewStateCalculation)
            {
                return s_saturnNewStateCalculations;
                
            } else if (itemLevel)
            {
                return s_saturnStateCalculationsItemLevel;
            } else {
                return s_saturnStateCalculations;
            }
        }

        /// <summary>
        /// Picks between the three- and four-entry timestamp lists. It takes no server or version
        /// input.
        /// </summary>
        public static object[] GetTimeStampRules(bool itemLevel)
        {
            if (itemLevel)
            {
                return s_timestampRulesItemLevel;
            } else {
                return s_timestampRules;
            }
        }

        /// <summary>
        /// Always returns a list without Optimistic. The three-argument overload is the only path
        /// that can add it.
        /// </summary>
        public static object[] GetQualityRules(bool itemLevel)
        {
            if (itemLevel)
            {
                return s_qualityRulesItemLevel;
            } else {
                return s_qualityRules;
            }
        }

        /// <summary>
        /// Optimistic appears only when both displayOptimisticQuality and version10PT2OrHigher are
        /// true. If either is false, the result is the same as GetQualityRules(itemLevel). For
        /// example, (true, false, true) returns s_qualityRulesItemLevel with four entries, while
        /// (true, true, true) returns the five-entry s_saturnQualityRulesItemLevel.
        /// </summary>
        public static object[] GetQualityRules(bool itemLevel, bool version10PT2OrHigher, bool displayOptimisticQuality)
        {
            if (itemLevel)
            {
                // The nested checks work as a single AND. When the inner check fails, control
                // drops to the plain item-level return below, not to the non-item-level branch.
                if (displayOptimisticQuality)
                {
                    if (version10PT2OrHigher)
                    {
                        return s_saturnQualityRulesItemLevel;
                    }
                }
                return s_qualityRulesItemLevel;
            } else {
                // This mirrors the item-level branch. Failing either flag leads to the three-entry
                // s_qualityRules.
                if (displayOptimisticQuality)
                {
                    if (version10PT2OrHigher)
                    {
                        return s_saturnQualityRules;
                    }
                }
                return s_qualityRules;
            }
        }

        /// <summary>
        /// Picks between the three- and four-entry interpolation lists. The server version plays no
        /// part.
        /// </summary>
        public static object[] GetInterpolationTypes(bool itemLevel)
        {
            if (itemLevel)
            {
                return s_interpolationTypesItemLevel;
            } else {
                return s_interpolationTypes;
            }
        }

        /// <summary>
        /// Picks the four-entry filter list, or the five-entry item-level list ending in
        /// ApplicationSetting.
        /// </summary>
        public static object[] GetAnalogFilters(bool itemLevel)
        {
            if (itemLevel)
            {
                return s_analogFiltersItemLevel;
            } else {
                return s_analogFilters;
            }
        }
    }
}
