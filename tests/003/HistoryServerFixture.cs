using System;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using Xunit;

namespace ElleLix.Tests.HistData
{
    /// <summary>
    /// The history server of part 003's jobs: the SQL Server stand-in (002's fixture), where the
    /// seeded history database "Runtime" is created; servers.xml and win.ini go to its folder.
    /// 001's factories load 003 by strong name, resolved by simple name as the Host does.
    /// </summary>
    public class HistoryServerFixture : SqlServerFixture
    {
        // The SQL Server stand-in checks SQL logins against logins.txt in its folder when that file
        // exists (AWrongPasswordIsRefused writes one); without it any password is taken.

        static HistoryServerFixture()
        {
            AppDomain.CurrentDomain.AssemblyResolve += ResolveBySimpleName;
        }

        public HistoryServerFixture()
        {
            Directory.CreateDirectory(Path.Combine(Folder, "config"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Folder, "config"));
            Environment.SetEnvironmentVariable("WINDIR", Folder);
        }

        /// <summary>Runs a setup batch in the history database.</summary>
        public void Exec(string sql)
        {
            Exec("Runtime", sql);
        }

        /// <summary>The single value of a query in the history database.</summary>
        public object Scalar(string sql)
        {
            using (var c = new SqlConnection(ConnectionString("Runtime")))
            {
                c.Open();
                var cmd = c.CreateCommand();
                cmd.CommandText = sql;
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>A loopback address where nothing listens.</summary>
        public static string DownServer()
        {
            var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return "127.0.0.1," + port;
        }

        private static Assembly ResolveBySimpleName(object sender, ResolveEventArgs e)
        {
            string simple = new AssemblyName(e.Name).Name;
            foreach (Assembly loaded in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (string.Equals(loaded.GetName().Name, simple, StringComparison.OrdinalIgnoreCase))
                {
                    return loaded;
                }
            }
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, simple + ".dll");
            return File.Exists(path) ? Assembly.LoadFrom(path) : null;
        }
    }

    [CollectionDefinition("HistData")]
    public class HistDataCollection : ICollectionFixture<HistoryServerFixture> { }

    /// <summary>
    /// The history server as the network shows it: a loopback port passing connections on to the
    /// stand-in, which can go down (ending every connection) and come back on the same port.
    /// </summary>
    public sealed class Link : IDisposable
    {
        private readonly int m_target;
        private readonly System.Collections.Generic.List<System.Net.Sockets.TcpClient> m_open = new System.Collections.Generic.List<System.Net.Sockets.TcpClient>();
        private System.Net.Sockets.TcpListener m_listener;

        public int Port { get; private set; }

        public Link(int target)
        {
            m_target = target;
            Up();
        }

        public void Up()
        {
            m_listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, Port);
            m_listener.Server.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.ReuseAddress, true);
            m_listener.Start();
            Port = ((System.Net.IPEndPoint)m_listener.LocalEndpoint).Port;
            var listener = m_listener;
            new System.Threading.Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var client = listener.AcceptTcpClient();
                        var server = new System.Net.Sockets.TcpClient("127.0.0.1", m_target);
                        lock (m_open) { m_open.Add(client); m_open.Add(server); }
                        Pump(client, server);
                        Pump(server, client);
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public void Down()
        {
            m_listener.Stop();
            lock (m_open)
            {
                foreach (var c in m_open) c.Close();
                m_open.Clear();
            }
        }

        private static void Pump(System.Net.Sockets.TcpClient from, System.Net.Sockets.TcpClient to)
        {
            new System.Threading.Thread(() =>
            {
                var buffer = new byte[8192];
                try
                {
                    int n;
                    while ((n = from.GetStream().Read(buffer, 0, buffer.Length)) > 0) to.GetStream().Write(buffer, 0, n);
                }
                catch (Exception) { }
                from.Close();
                to.Close();
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            Down();
        }
    }
}
