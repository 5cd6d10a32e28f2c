// Stand-in for kernel32's GetProfileString: the string under [section] key= in win.ini (found as
// GetProfileInt finds it), copied into the caller's buffer as the Windows call copies it.
using System;
using System.IO;
using System.Text;

namespace WindowsApi
{
    public static partial class Kernel32
    {
        /// <summary>
        /// Copies the value of key in [section] of win.ini, else defaultValue, into returned (at most
        /// size - 1 characters) and gives the number of characters copied.
        /// </summary>
        public static uint GetProfileString(string section, string key, string defaultValue, StringBuilder returned, uint size)
        {
            string value = ReadProfileValue(section, key) ?? defaultValue ?? "";
            if (size == 0)
            {
                return 0;
            }
            if (value.Length > size - 1)
            {
                value = value.Substring(0, (int)size - 1);
            }
            returned.Length = 0;
            returned.Append(value);
            return (uint)value.Length;
        }

        private static string ReadProfileValue(string section, string key)
        {
            string folder = Environment.GetEnvironmentVariable("WINDIR");
            if (string.IsNullOrEmpty(folder))
            {
                folder = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            }
            string path = Path.Combine(folder, "win.ini");
            if (!File.Exists(path))
            {
                return null;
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
                    // Like the Windows call, a value in matching quotes loses them.
                    string value = line.Substring(equals + 1).Trim();
                    if (value.Length >= 2 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
                    {
                        value = value.Substring(1, value.Length - 2);
                    }
                    return value;
                }
            }
            return null;
        }
    }
}
