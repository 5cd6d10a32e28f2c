/*
 * Wraps the shared ElleLix.Diagnostics logger behind the small ILog interface. Logger hands out
 * one DiagnosticsLog created at type initialisation, and each of its four methods passes the
 * message unchanged to the matching static method of ElleLix.Diagnostics.Logger.
 */
using ElleLix.Diagnostics;

namespace ElleLix.AlarmGrid.Common.Log
{
    /// <summary>The alarm grid's log: levels written to the shared product log.</summary>
    public interface ILog
    {
        void Trace(string message);
        void Info(string message);
        void Warn(string message);
        void Error(string message);
    }

    /// <summary>Hands out the alarm grid's log.</summary>
    public static class Logger
    {
        /// <summary>
        /// Created once and returned to every caller of GetLog; it keeps no state of its own.
        /// </summary>
        private static readonly ILog s_log = new DiagnosticsLog();

        public static ILog GetLog()
        {
            return s_log;
        }

        private sealed class DiagnosticsLog : ILog
        {
            public void Trace(string message) => ElleLix.Diagnostics.Logger.LogTrace(message);
            public void Info(string message) => ElleLix.Diagnostics.Logger.LogInfo(message);
            /// <summary>
            /// Warn maps to LogWarning, the only method whose name differs from its target.
            /// </summary>
            public void Warn(string message) => ElleLix.Diagnostics.Logger.LogWarning(message);
            public void Error(string message) => ElleLix.Diagnostics.Logger.LogError(message);
        }
    }
}
