// Stand-in for kernel32's profile calls (GetProfileInt): reads the [section] key=value lines of
// win.ini, which is in %WINDIR% on Windows and here in the folder WINDIR names, else the home folder.
using System;
using System.IO;

namespace WindowsApi
{
    public static partial class Kernel32
    {
        /// <summary>The integer under key in [section] of win.ini, else defaultValue.</summary>
        public static int GetProfileInt(string section, string key, int defaultValue)
        {
            string folder = Environment.GetEnvironmentVariable("WINDIR");
            if (string.IsNullOrEmpty(folder))
            {
                folder = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            }
            string path = Path.Combine(folder, "win.ini");
            if (!File.Exists(path))
            {
                return defaultValue;
            }

            bool inSection = false;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                int equals = line.IndexOf('=');
                if (inSection && equals > 0 &&
                    string.Equals(line.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    // Like GetProfileInt, the leading digits count and anything after them is ignored.
                    string value = line.Substring(equals + 1).Trim();
                    int digits = 0;
                    while (digits < value.Length && (char.IsDigit(value[digits]) || (digits == 0 && value[0] == '-')))
                    {
                        digits++;
                    }
                    int result;
                    return int.TryParse(value.Substring(0, digits), out result) ? result : 0;
                }
            }
            return defaultValue;
        }
    }
}
