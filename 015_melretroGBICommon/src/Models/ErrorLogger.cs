/*
 * A process-wide queue of exception info, created lazily under a lock with double-checked locking.
 * Errors are added through AddError and later drained into a plugin by HandleErrors. The singleton
 * accessor is private, so callers use only the static members.
 */
using System;
using System.Collections.Generic;
using melretro.GBI.Common.Interfaces;

namespace melretro.GBI.Common.Models
{
    public class ErrorLogger : Queue<ExceptionInfo>
    {
        private static volatile ErrorLogger instance;
        private static object syncRoot = new Object();

        private ErrorLogger() { }

        static ErrorLogger Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new ErrorLogger();
                    }
                }

                return instance;
            }
        }

        public static void HandleErrors(IPlugin plugin)
        {
            // With no plugin the queue is left intact for a later call.
            if (plugin == null)
                return;

            // Errors are dequeued before they are handled. Any exception ends the drain silently
            // and leaves the remaining errors queued.
            try
            {
                while (Instance.Count > 0)
                {
                    plugin.HandleError(Instance.Dequeue());
                }

            }
            catch { }
        }

        #region Shortcuts
        public static int ErrorCount { get { return Instance.Count; } }
        public static void AddError(ExceptionInfo error) { Instance.Enqueue(error); }
        #endregion
    }
}
