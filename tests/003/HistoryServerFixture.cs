using System;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using Xunit;

namespace ElleLix.Tests.HistData
{
    /// <summary>
    /// The history server of part 003's jobs: the SQL Server stand-in on a free loopback port with
    /// its own folder, where the seeded history database "Runtime" is created; servers.xml goes to
    /// a folder of its own. 001's factories load 003 by strong name, resolved by simple name as the
    /// Host does.
    /// </summary>
    public class HistoryServerFixture : IDisposable
    {
        /// <summary>
        /// The history client's T-SQL (stubs/SqlServer/HistoryTsql.cs) runs once Session.Execute
        /// begins with "if (HistoryTsql.Run(this, sql, vars, emit)) return;": then set this to null.
        /// </summary>
        public const string NeedsHook = "Needs the HistoryTsql hook in the SQL Server stand-in's Session.Execute.";

        /// <summary>The SQL Server stand-in takes any password for now.</summary>
        public const string NeedsLogins = "The SQL Server stand-in does not check passwords yet (LOGIN7).";

        private readonly SqlServer.TdsServer m_server;

        public string Folder { get; private set; }
        public string Server { get { return "127.0.0.1," + m_server.Port; } }

        public HistoryServerFixture()
        {
            AppDomain.CurrentDomain.AssemblyResolve += ResolveBySimpleName;
            Folder = Path.Combine(Path.GetTempPath(), "ellelix-hist-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "config"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Folder, "config"));
            Environment.SetEnvironmentVariable("WINDIR", Folder);
            CopySeedsBesideTheServer();
            m_server = new SqlServer.TdsServer(0, Path.Combine(Folder, "data"));
            m_server.Start();
        }

        /// <summary>
        /// The stand-in seeds from the folder beside its program; xunit runs a shadow copy of it,
        /// so the seed scripts are copied there from the test output.
        /// </summary>
        private static void CopySeedsBesideTheServer()
        {
            string from = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed");
            string to = Path.Combine(Path.GetDirectoryName(typeof(SqlServer.TdsServer).Assembly.Location), "seed");
            if (!Directory.Exists(from) || string.Equals(Path.GetFullPath(from), Path.GetFullPath(to)))
            {
                return;
            }
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from, "*.sql"))
            {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            }
        }

        /// <summary>Runs a setup batch in the history database.</summary>
        public void Exec(string sql)
        {
            using (var c = new SqlConnection("Data Source=" + Server + ";Initial Catalog=Runtime;User ID=sa;Password=sa;Encrypt=false;Pooling=false"))
            {
                c.Open();
                var cmd = c.CreateCommand();
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>The single value of a query in the history database.</summary>
        public object Scalar(string sql)
        {
            using (var c = new SqlConnection("Data Source=" + Server + ";Initial Catalog=Runtime;User ID=sa;Password=sa;Encrypt=false;Pooling=false"))
            {
                c.Open();
                var cmd = c.CreateCommand();
                cmd.CommandText = sql;
                return cmd.ExecuteScalar();
            }
        }

        public int Port { get { return m_server.Port; } }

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
            string path = Path.Combine(Path.GetDirectoryName(typeof(HistoryServerFixture).Assembly.Location), simple + ".dll");
            return File.Exists(path) ? Assembly.LoadFrom(path) : null;
        }

        public void Dispose()
        {
            AppDomain.CurrentDomain.AssemblyResolve -= ResolveBySimpleName;
            m_server.Stop();
            try { Directory.Delete(Folder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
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
