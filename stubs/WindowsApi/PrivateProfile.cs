// Stand-in for kernel32's private profile calls (GetPrivateProfileString, WritePrivateProfileString):
// [section] key=value lines of an INI file. Windows paths (backslashes) are taken as this machine's.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace WindowsApi
{
    /// <summary>
    /// Reads and rewrites an INI file found through LocalPath, under one lock, by scanning for the
    /// section header and then the first key=value line whose key matches regardless of case. A
    /// null section or key only ever matches nothing here, unlike Windows, where a null section
    /// lists the section names, a null key lists the section's keys, and writing with a null key
    /// deletes the whole section. A quoted value keeps its quotes, whereas Windows drops a matching
    /// pair.
    /// </summary>
    public static class PrivateProfile
    {
        private static readonly object sync = new object();

        /// <summary>The file on this machine: backslashes are separators, and an existing file whose
        /// name differs only in case is the same file, as on Windows.</summary>
        public static string LocalPath(string fileName)
        {
            string path = fileName.Replace('\\', Path.DirectorySeparatorChar);
            string folder = Path.GetDirectoryName(path);
            if (File.Exists(path) || string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return path;
            }
            string name = Path.GetFileName(path);
            return Directory.GetFiles(folder).FirstOrDefault(f => string.Equals(Path.GetFileName(f), name, StringComparison.OrdinalIgnoreCase)) ?? path;
        }

        /// <summary>Copies the key's value (else defaultValue) into returned, at most size - 1 characters; returns the length.</summary>
        public static uint GetPrivateProfileString(string section, string key, string defaultValue, StringBuilder returned, uint size, string fileName)
        {
            string value = defaultValue ?? "";
            lock (sync)
            {
                List<string> lines = Read(fileName);
                int at = Find(lines, section, key);
                if (at >= 0)
                {
                    value = lines[at].Substring(lines[at].IndexOf('=') + 1).Trim();
                }
            }
            if (value.Length > size - 1)
            {
                value = value.Substring(0, (int)size - 1);
            }
            returned.Clear().Append(value);
            return (uint)value.Length;
        }

        /// <summary>Sets the key in the section, creating both and the file; a null value deletes the key.</summary>
        public static bool WritePrivateProfileString(string section, string key, string value, string fileName)
        {
            lock (sync)
            {
                string path = LocalPath(fileName);
                string folder = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
                {
                    return false;
                }
                List<string> lines = Read(fileName);
                int at = Find(lines, section, key);
                if (at >= 0)
                {
                    if (value == null)
                    {
                        lines.RemoveAt(at);
                    }
                    else
                    {
                        lines[at] = key + "=" + value;
                    }
                }
                else if (value != null)
                {
                    int header = lines.FindIndex(l => IsSection(l, section));
                    if (header < 0)
                    {
                        lines.Add("[" + section + "]");
                        header = lines.Count - 1;
                    }
                    int end = header + 1;
                    while (end < lines.Count && !lines[end].TrimStart().StartsWith("["))
                    {
                        end++;
                    }
                    lines.Insert(end, key + "=" + value);
                }
                File.WriteAllLines(path, lines);
                return true;
            }
        }

        private static List<string> Read(string fileName)
        {
            string path = LocalPath(fileName);
            return File.Exists(path) ? File.ReadAllLines(path).ToList() : new List<string>();
        }

        private static bool IsSection(string line, string section)
        {
            string t = line.Trim();
            return t.StartsWith("[") && t.EndsWith("]") && string.Equals(t.Substring(1, t.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
        }

        private static int Find(List<string> lines, string section, string key)
        {
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string t = lines[i].Trim();
                if (t.StartsWith("["))
                {
                    inSection = IsSection(t, section);
                    continue;
                }
                int eq = t.IndexOf('=');
                if (inSection && eq > 0 && string.Equals(t.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
