// Stand-in for Microsoft SQL Server: the program. Usage: SqlServer.exe <port> <folder>
// Serves TDS on 127.0.0.1:<port>; each database is a SQLite file <folder>/<name>.db.
using System;
using System.Threading;

// The SQL-over-HTTP stand-in (stubs/SqlHttp) runs its statements through this one's session and seed.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SqlHttp")]

namespace SqlServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: SqlServer.exe <port> <folder>");
                return 2;
            }
            var server = new TdsServer(port, args[1]);
            server.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + server.Port + ", databases in " + server.Folder);
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
