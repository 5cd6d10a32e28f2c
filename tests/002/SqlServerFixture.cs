using System;
using System.Data.SqlClient;
using System.IO;

namespace ElleLix.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServer) on a free loopback port with its own
    /// database folder, for tests of parts that talk to SQL Server. Use as an xunit class fixture.
    /// </summary>
    public class SqlServerFixture : IDisposable
    {
        private readonly SqlServer.TdsServer m_server;

        public string Folder { get; private set; }
        public int Port { get { return m_server.Port; } }
        public string Server { get { return "127.0.0.1," + Port; } }

        public SqlServerFixture()
        {
            Folder = Path.Combine(Path.GetTempPath(), "ellelix-sql-" + Guid.NewGuid().ToString("N"));
            m_server = new SqlServer.TdsServer(0, Folder);
            m_server.Start();
        }

        public string ConnectionString(string database)
        {
            return "Data Source=" + Server + ";Initial Catalog=" + database + ";User ID=sa;Password=sa;Encrypt=false;Connect Timeout=10";
        }

        /// <summary>Creates a database (if missing) and runs a setup batch in it.</summary>
        public void Exec(string database, string sql)
        {
            using (var c = new SqlConnection(ConnectionString("master")))
            {
                c.Open();
                var cmd = c.CreateCommand();
                cmd.CommandText = "IF NOT EXISTS (SELECT name FROM master.dbo.sysdatabases WHERE name = @db) EXEC('CREATE DATABASE [" + database + "]')";
                cmd.Parameters.AddWithValue("@db", database);
                cmd.ExecuteNonQuery();
                c.ChangeDatabase(database);
                cmd.Parameters.Clear();
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            SqlConnection.ClearAllPools();
            m_server.Stop();
            try { Directory.Delete(Folder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
}
