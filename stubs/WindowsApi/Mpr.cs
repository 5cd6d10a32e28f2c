// Stand-in for Mpr.dll's network connections (WNetAddConnection2, WNetCancelConnection2): a local
// folder stands in for the share, so connecting checks that the folder is there and keeps the
// connection until it is cancelled.
using System;
using System.Collections.Generic;
using System.IO;

namespace WindowsApi
{
    public static class Mpr
    {
        public const int ERROR_BAD_NET_NAME = 67;
        public const int ERROR_NOT_CONNECTED = 2250;

        private static readonly HashSet<string> connections = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public static int WNetAddConnection2(string remoteName)
        {
            if (!Directory.Exists(PrivateProfile.LocalPath(remoteName ?? "")))
            {
                return ERROR_BAD_NET_NAME;
            }
            lock (connections)
            {
                connections.Add(remoteName);
            }
            return 0;
        }

        public static int WNetCancelConnection2(string name)
        {
            lock (connections)
            {
                return connections.Remove(name ?? "") ? 0 : ERROR_NOT_CONNECTED;
            }
        }

        public static bool IsConnected(string name)
        {
            lock (connections)
            {
                return connections.Contains(name ?? "");
            }
        }
    }
}
