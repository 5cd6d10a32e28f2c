using System;
using ElleLix.Diagnostics;

namespace ElleLix.AlarmGrid.Common.Util
{
    /// <summary>Session helpers: trace lines and the name of this machine.</summary>
    public static class WTSUtil
    {
        public static void WriteLog(string message)
        {
            Logger.LogTrace(message);
        }

        public static string GetMachineName()
        {
            return Environment.MachineName;
        }
    }
}
