/*
 * Runs aaSqlHttpConnection against an in-process SqlHttpServer on a free loopback port, with a
 * fresh temporary folder per test that Dispose removes. One test runs DDL, DML and a query and
 * checks counts and DataView values, including special characters and NULL. The other checks how
 * empty and failed queries are reported.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using ElleLix.HistClient.Util;
using SqlHttp;
using Xunit;

namespace ElleLix.Tests.HistClientUtil
{
    public class SqlHttpConnectionTests : IDisposable
    {
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "SqlHttp" + Guid.NewGuid().ToString("N"));
        private readonly SqlHttpServer m_server;
        private readonly aaSqlHttpConnection m_connection = new aaSqlHttpConnection();

        public SqlHttpConnectionTests()
        {
            Directory.CreateDirectory(m_folder);
            // Binding port 0 lets the system choose a free port; the probe is stopped so the
            // server can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            m_server = new SqlHttpServer(port, m_folder);
            m_connection.BaseAddress = "http://127.0.0.1:" + port;
            m_connection.SQLServer = "master";
            m_connection.LoginID = "wwUser";
        }

        public void Dispose()
        {
            // The server is disposed before the folder is deleted.
            m_server.Dispose();
            Directory.Delete(m_folder, true);
        }

        [Fact]
        public void RunsSqlOverHttpIntoDataViews()
        {
            m_connection.Open();
            m_connection.ExecuteRawSQL("CREATE TABLE Tag (TagName nvarchar(64), Description nvarchar(64), MaxEU float, Deadband int)");
            Assert.Equal(1, m_connection.ExecuteNonQuery("INSERT INTO Tag VALUES ('Reactor/Temp', 'Level & flow 50%', 150.5, 2)"));
            m_connection.ExecuteNonQuery("INSERT INTO Tag VALUES ('Pump+1', NULL, 10, 0)");
            // Both rows are updated, so the count is 2; the first row's Deadband goes from 2 to 3.
            Assert.Equal(2, m_connection.ExecuteNonQuery("UPDATE Tag SET Deadband = Deadband + 1"));

            // ORDER BY TagName DESC puts "Reactor/Temp" before "Pump+1", so index 0 is the first
            // inserted row.
            DataView tags = m_connection.ExecuteSQL("SELECT TagName, Description, MaxEU, Deadband FROM Tag ORDER BY TagName DESC");
            Assert.Equal(2, tags.Count);
            Assert.Equal("Reactor/Temp", tags[0]["TagName"]);
            Assert.Equal("Level & flow 50%", tags[0]["Description"]);
            Assert.Equal(150.5, tags[0]["MaxEU"]);
            Assert.Equal(3, tags[0]["Deadband"]);
            // A SQL NULL comes back as DBNull.Value, not null.
            Assert.Equal(DBNull.Value, tags[1]["Description"]);
        }

        [Fact]
        public void EmptyAndFailedQueriesThrow()
        {
            // This test issues its statements without calling Open first.
            m_connection.ExecuteRawSQL("CREATE TABLE Tag (TagName nvarchar(64))");
            // With true, an empty result yields null; without it, the same query throws the
            // exception checked next.
            Assert.Null(m_connection.ExecuteSQL("SELECT TagName FROM Tag", true));
            Exception empty = Assert.Throws<Exception>(() => m_connection.ExecuteSQL("SELECT TagName FROM Tag"));
            Assert.Equal("The query returned no result.", empty.Message);
            // A query on a missing table surfaces as a WebException from the HTTP layer.
            Assert.Throws<WebException>(() => m_connection.ExecuteSQL("SELECT Nothing FROM Missing"));
        }
    }
}
