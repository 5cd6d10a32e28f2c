// Stand-in for kernel32's named semaphores as far as callers use them to tell that another
// program runs (CreateSemaphore, OpenSemaphore, CloseHandle): a named semaphore is a file in the
// temporary folder holding its creator's process ID; it exists while that file is there and the
// process lives, and goes when its creator closes its last handle.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace WindowsApi
{
    public static class Semaphores
    {
        private static readonly Dictionary<uint, string> handles = new Dictionary<uint, string>();
        private static readonly HashSet<string> created = new HashSet<string>();
        private static uint next = 0x100;

        private static string PathOf(string name)
        {
            string folder = Path.Combine(Path.GetTempPath(), "semaphores");
            Directory.CreateDirectory(folder);
            string file = new string(name.ToLowerInvariant().Select(c => char.IsLetterOrDigit(c) || c == '.' || c == '-' ? c : '_').ToArray());
            return Path.Combine(folder, file);
        }

        private static bool Alive(string path)
        {
            try
            {
                int pid = int.Parse(File.ReadAllText(path).Trim());
                using (Process.GetProcessById(pid))
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static uint NewHandle(string name)
        {
            lock (handles)
            {
                handles[++next] = name;
                return next;
            }
        }

        /// <summary>Creates the named semaphore, or opens it when it exists; returns a handle.</summary>
        public static uint CreateSemaphore(string name)
        {
            string path = PathOf(name);
            lock (handles)
            {
                if (!File.Exists(path) || !Alive(path))
                {
                    File.WriteAllText(path, Process.GetCurrentProcess().Id.ToString());
                    created.Add(name.ToLowerInvariant());
                }
                return NewHandle(name);
            }
        }

        /// <summary>A handle to an existing named semaphore, else 0.</summary>
        public static uint OpenSemaphore(string name)
        {
            string path = PathOf(name);
            return File.Exists(path) && Alive(path) ? NewHandle(name) : 0;
        }

        public static bool CloseHandle(uint handle)
        {
            lock (handles)
            {
                string name;
                if (!handles.TryGetValue(handle, out name))
                {
                    return false;
                }
                handles.Remove(handle);
                string key = name.ToLowerInvariant();
                if (created.Contains(key) && !handles.Values.Any(n => n.ToLowerInvariant() == key))
                {
                    created.Remove(key);
                    File.Delete(PathOf(name));
                }
                return true;
            }
        }
    }
}
