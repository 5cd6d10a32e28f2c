using System;
using System.Collections.Generic;
using System.Linq;
using ElleLix.Diagnostics;

namespace melretro.ArchestrAPlugIn
{
    /// <summary>
    /// The plug-in's log of repository problems: Log writes a trace line, AddError keeps the
    /// message and writes it as an error, Report also shows it. Messages naming an exception type
    /// added to the filter (repository data exceptions) are left out.
    /// </summary>
    public static class ErrorReporter
    {
        private static readonly object s_Lock = new object();
        private static readonly List<string> s_Errors = new List<string>();
        private static readonly HashSet<string> s_Filter = new HashSet<string>(StringComparer.Ordinal);

        /// <summary>The errors kept since the start, oldest first.</summary>
        public static IList<string> Errors
        {
            get { lock (s_Lock) return s_Errors.ToList(); }
        }

        public static void AddErrorTypeToFilter(string exceptionTypeName)
        {
            lock (s_Lock)
                s_Filter.Add(exceptionTypeName);
        }

        public static void Log(string message)
        {
            Logger.LogTrace(message);
        }

        public static void AddError(string message)
        {
            lock (s_Lock)
            {
                if (message == null || s_Filter.Any(message.Contains))
                    return;
                s_Errors.Add(message);
            }
            Logger.LogError(message);
        }

        /// <summary>Reports an error the user has to know of (a failed save).</summary>
        public static void Report(string message)
        {
            AddError(message);
            System.Windows.Forms.MessageBox.Show(message);
        }
    }
}
