/*
 * Formats each message as one tab-separated line of local time to the millisecond, level, source
 * and message, sends it to Trace and appends it to a log file. One lock guards both the
 * custom-flag list and the output, so lines from concurrent callers are not interleaved. A custom
 * flag is registered by name for an integer cookie, and LogCustom turns that cookie back into the
 * level text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace ElleLix.Diagnostics
{
    /// <summary>
    /// The product's logger. Each call writes one line: time, level, source (the identity
    /// the component set, else the process name) and message, to the log file
    /// (ELLELIX_LOG, else ElleLix.log in the temp folder) and to System.Diagnostics.Trace.
    /// </summary>
    public static class Logger
    {
        private static readonly object s_lock = new object();
        private static readonly List<string> s_customFlags = new List<string>();
        private static string s_identity;

        /// <summary>The file the log lines go to.</summary>
        public static string LogFilePath
        {
            get
            {
                // The variable is read again on every access, so changing it sends later lines to
                // the new path. An empty value counts as unset.
                string path = Environment.GetEnvironmentVariable("ELLELIX_LOG");
                return string.IsNullOrEmpty(path) ? Path.Combine(Path.GetTempPath(), "ElleLix.log") : path;
            }
        }

        public static void LogSetIdentityName(string identityName)
        {
            s_identity = identityName;
        }

        public static void LogError(string message) { Write("Error", message); }

        public static void LogWarning(string message) { Write("Warning", message); }

        public static void LogInfo(string message) { Write("Info", message); }

        public static void LogTrace(string message) { Write("Trace", message); }

        public static void LogEntryExit(string message) { Write("EntryExit", message); }

        public static void LogCtorDtor(string message) { Write("CtorDtor", message); }

        public static void LogStartStop(string message) { Write("StartStop", message); }

        /// <summary>Registers a custom log flag; the returned cookie names it in LogCustom.</summary>
        public static int LogRegisterCustomFlag(string flagName)
        {
            lock (s_lock)
            {
                // Registering a name again returns its existing cookie. Cookies are list indexes,
                // so registering "Net" and then "Db" gives 0 and 1.
                int cookie = s_customFlags.IndexOf(flagName);
                if (cookie < 0)
                {
                    s_customFlags.Add(flagName);
                    cookie = s_customFlags.Count - 1;
                }
                return cookie;
            }
        }

        public static void LogCustom(int cookie, string message)
        {
            string flag;
            lock (s_lock)
            {
                // A negative cookie, or one past the list end, logs under "Custom" instead of
                // throwing.
                flag = cookie >= 0 && cookie < s_customFlags.Count ? s_customFlags[cookie] : "Custom";
            }
            Write(flag, message);
        }

        private static void Write(string level, string message)
        {
            // Read outside the lock. While no identity is set, or after it is set to null, the
            // process name is looked up on each write.
            string source = s_identity ?? Process.GetCurrentProcess().ProcessName;
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}\t{1}\t{2}\t{3}", DateTime.Now, level, source, message);
            lock (s_lock)
            {
                Trace.WriteLine(line);
                try
                {
                    // Trace has already received the line, so an I/O or access error loses only
                    // the file copy.
                    File.AppendAllText(LogFilePath, line + Environment.NewLine);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
