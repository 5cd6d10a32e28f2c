using System;
using System.Collections.Generic;
using System.IO;

namespace ElleLix.AlarmGrid.Common.HotBackUp
{
    /// <summary>A hot-backup pair: one provider name standing for a primary and a backup provider.</summary>
    public class HotBackupItem
    {
        public string Name { get; set; }
        public string Primary { get; set; }
        public string Backup { get; set; }
    }

    /// <summary>
    /// Looks up hot-backup pairs. The pairs are read from "HotBackup.csv" in the InTouch
    /// application folder (lines "name,primary,backup"); without that file there are none.
    /// </summary>
    public class HotBackupHelper
    {
        public const string FileName = "HotBackup.csv";

        /// <summary>The pair called by the provider name, or null.</summary>
        public HotBackupItem GetHotBackup(string provider)
        {
            foreach (HotBackupItem item in ReadPairs())
            {
                if (string.Equals(item.Name, provider, StringComparison.OrdinalIgnoreCase))
                {
                    return item;
                }
            }
            return null;
        }

        private static IEnumerable<HotBackupItem> ReadPairs()
        {
            string folder = ElleLix.AlarmGrid.Common.Localization.AlmCmtLocalization.InTouchAppPath;
            string path = string.IsNullOrEmpty(folder) ? null : Path.Combine(folder, FileName);
            if (path == null || !File.Exists(path))
            {
                yield break;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                string[] f = line.Split(',');
                if (f.Length >= 3)
                {
                    yield return new HotBackupItem { Name = f[0].Trim(), Primary = f[1].Trim(), Backup = f[2].Trim() };
                }
            }
        }
    }
}
