// Stand-in for the history-file library ITHistoryFile.dll (ElleLix.HistClient.MDAPI / .Common).
// The real file format can't be had; this one is plain text, one sample a line:
//   <time, ISO 8601 round-trip>\t<tag name>\t<value, invariant culture>
// Blank lines and lines starting with '#' are skipped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using ElleLix.HistClient.Common;

// CheckFileVersion in 036 reads the major file version of ITHistoryFile.dll (older than 672 is refused).
[assembly: AssemblyFileVersion("1000.0.0.0")]
[assembly: AssemblyVersion("1000.0.0.0")]

namespace ElleLix.HistClient.Common
{
    /// <summary>One sample of a history file.</summary>
    public struct HistorySample
    {
        public DateTime Time;
        public string TagName;
        public double Value;

        public HistorySample(DateTime time, string tagName, double value)
        {
            Time = time;
            TagName = tagName;
            Value = value;
        }
    }
}

namespace ElleLix.HistClient.MDAPI
{
    /// <summary>Reads the samples of one tag from history files.</summary>
    public static class HistoryFile
    {
        /// <summary>Files to read: the named ones in the folder, or all *.lgh files there when none are named.</summary>
        public static IEnumerable<string> GetFiles(string folder, string[] fileNames)
        {
            if (fileNames != null && fileNames.Length > 0)
            {
                foreach (string name in fileNames)
                    yield return Path.Combine(folder ?? string.Empty, name);
            }
            else if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
            {
                string[] all = Directory.GetFiles(folder, "*.lgh");
                Array.Sort(all, StringComparer.Ordinal);
                foreach (string f in all)
                    yield return f;
            }
        }

        /// <summary>The samples of the tag (case-insensitive) in the file with time in [start, end]; a time without a
        /// zone is local.</summary>
        public static IEnumerable<HistorySample> Read(string file, string tagName, DateTime start, DateTime end)
        {
            if (!File.Exists(file))
                yield break;
            foreach (string line in File.ReadLines(file))
            {
                if (line.Length == 0 || line[0] == '#')
                    continue;
                string[] parts = line.Split('\t');
                if (parts.Length < 3 || !string.Equals(parts[1], tagName, StringComparison.OrdinalIgnoreCase))
                    continue;
                DateTime time;
                double value;
                if (!DateTime.TryParse(parts[0], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out time)
                    || !double.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    continue;
                // times are compared and returned in the kind of the range: UTC for a UTC range, else local
                if (start.Kind == DateTimeKind.Utc)
                    time = time.ToUniversalTime();
                else if (time.Kind == DateTimeKind.Utc)
                    time = time.ToLocalTime();
                if (time < start || time > end)
                    continue;
                yield return new HistorySample(time, parts[1], value);
            }
        }
    }
}
