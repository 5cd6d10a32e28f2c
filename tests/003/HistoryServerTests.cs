using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;
using Xunit;

namespace ElleLix.Tests.HistData
{
    /// <summary>
    /// Part 003's jobs through 001's factories, as the history-client programs use them, against
    /// the history database on the SQL Server stand-in.
    /// </summary>
    [Collection("HistData")]
    public class HistoryServerTests
    {
        /// <summary>
        /// The shared fixture from the "HistData" collection; xunit passes the same instance to
        /// every test class in that collection.
        /// </summary>
        private readonly HistoryServerFixture m_fx;

        public HistoryServerTests(HistoryServerFixture fx)
        {
            m_fx = fx;
        }

        /// <summary>
        /// The path where the server list is saved and read, worked out by aaXmlTools under the
        /// application-data folder. The fixture has pointed the folder environment variables into
        /// its temp folder, so this file does not touch the real user profile.
        /// </summary>
        private static string ServersXml
        {
            get { return aaXmlTools.ApplicationDataPath(null, "servers.xml"); }
        }

        /// <summary>A server list read from a servers.xml of its own (none, or the given text).</summary>
        private static IServersInterface NewList(string xml = null)
        {
            // Deleting first means a list saved by an earlier test cannot leak into this one; with
            // xml null the factory starts from no file at all.
            File.Delete(ServersXml);
            if (xml != null)
            {
                File.WriteAllText(ServersXml, xml);
            }
            return aaServersFactory.Create(true);
        }

        /// <summary>A tag picked from the server's All Tags group, as the tag picker finds it.</summary>
        private static aaTag Pick(IServerInterface server, string name)
        {
            // The All Tags group is not a direct child of the server; it is found under the
            // "Public Groups" root, which must be cast to IGroupManage for FindGroup.
            IGroup allTags = ((IGroupManage)((IGroup)server).GetGroups().First(g => g.Name == "Public Groups")).FindGroup("All Tags");
            // The filter's name argument is the tag name itself, and the page size is 10, so index
            // 0 is the first tag that the filter returns for that name.
            using (var request = new aaRequest(allTags, new aaFilter(aaFilterTagType.All, name, null, null, true, aaSortColumn.TagName, aaSortDirection.Ascending), 10))
            {
                return request.GetTag(0);
            }
        }

        private IServerInterface LoggedOn(IServersInterface servers)
        {
            IServerInterface server = servers.Add(m_fx.Server);
            server.TrustedConnection = false;
            server.LoginID = "sa";
            server.Password = "sa";
            string message;
            // The logon message is passed as the assert text, so a failed logon shows the server's
            // reason in the test output.
            Assert.True(server.LogOn(out message), message);
            return server;
        }

        [Fact]
        public void ServerListIsSavedToServersXmlAndReadBackWithItsEvents()
        {
            IServersInterface servers = NewList();
            var events = new List<string>();
            servers.OnServerAdded += (s, a) => events.Add("added " + a.Server.Name);
            servers.OnServerUpdated += (s, a) => events.Add("updated " + a.Server.Name);
            servers.OnServerRemoved += (s, a) => events.Add("removed " + a.Server.Name);

            IServerInterface first = servers.Add("HistA");
            IServerInterface second = servers.Add("HistB");
            // Adding a name that differs only in case and surrounding spaces returns the existing
            // entry, so no second "added" event is raised.
            Assert.Same(first, servers.Add(" hista "));
            first.TrustedConnection = false;
            first.LoginID = "operator";
            // RetainPassword is set before the password so that the password is kept when the list
            // is saved; the reload below reads it back.
            first.RetainPassword = true;
            first.Password = "s3cret";
            first.LoginTimeout = 7;
            Assert.True(servers.Update(first));
            Assert.True(servers.Remove(second));
            // A second remove of the same server returns false and raises no event, so the event
            // list below holds exactly four entries.
            Assert.False(servers.Remove(second));

            Assert.Equal(new[] { "added HistA", "added HistB", "updated HistA", "removed HistB" }, events);
            // The retained password must not appear as plain text in servers.xml, yet the reload
            // below still gets it back.
            Assert.DoesNotContain("s3cret", File.ReadAllText(ServersXml));

            // A new list read from the same servers.xml, with no NewList call, so it sees only
            // what the first list saved.
            IServersInterface reloaded = aaServersFactory.Create(true);
            IServerInterface read = Assert.Single(reloaded.Items);
            Assert.Equal("HistA", read.Name);
            Assert.False(read.TrustedConnection);
            Assert.Equal("operator", read.LoginID);
            Assert.Equal("s3cret", read.Password);
            Assert.Equal(7, read.LoginTimeout);
            Assert.Null(reloaded.GetServer("HistB"));
        }

        [Fact]
        public void LogOnReportsItsStatesAndLogOffEndsTheSession()
        {
            IServersInterface servers = NewList();
            var states = new List<aaServerState>();
            servers.OnServerStateChange += (s, a) => states.Add(a.State);

            // LoggedOn adds the server after the event handler is attached, so the state events of
            // this logon are captured from the start.
            IServerInterface server = LoggedOn(servers);

            Assert.Equal(aaServerState.LoggedOn, server.State);
            Assert.True(server.LoggedOn);
            Assert.Equal("11,0,0,0", server.SystemVersion);
            // Only the first three events are checked, as LoggedOff, then LoggingOn, then
            // LoggedOn; events after that are not fixed by this test.
            Assert.Equal(new[] { aaServerState.LoggedOff, aaServerState.LoggingOn, aaServerState.LoggedOn }, states.Take(3).ToArray());
            server.LogOff();
            Assert.False(server.LoggedOn);
            Assert.Equal(aaServerState.LoggedOff, states.Last());
        }

        [Fact]
        public void ANullSystemParameterReadsAsNotSet()
        {
            IServerInterface server = LoggedOn(NewList());
            // A row whose Value is NULL; reading the property must give Stepped rather than fail
            // on the null.
            m_fx.Exec("INSERT INTO SystemParameter (Name, Value) VALUES ('InterpolationTypeInteger', NULL)");
            try
            {
                Assert.Equal(aaInterpolationType.Stepped, server.InterpolationTypeInteger);
            }
            finally
            {
                // The row is removed in finally because the database is shared, and a leftover row
                // would change this parameter for later tests.
                m_fx.Exec("DELETE FROM SystemParameter WHERE Name = 'InterpolationTypeInteger'");
                server.LogOff();
            }
        }

        [Fact]
        public void FailedLogOnsGiveTheReasonAndLeaveTheServerInError()
        {
            IServersInterface servers = NewList();
            string message;

            // A server that is down.
            IServerInterface down = servers.Add(HistoryServerFixture.DownServer());
            // SQL authentication is used here, so the failure comes from the unreachable port and
            // not from the login.
            down.TrustedConnection = false;
            // A 2-second login timeout keeps the wait for the closed port short.
            down.LoginTimeout = 2;
            Assert.False(down.LogOn(out message));
            Assert.Equal(aaServerState.LoggedOnWithError, down.State);
            Assert.Contains("make sure that INSQL/Historian server is Running", message);

            // Integrated (Windows) logon: there is no Windows domain here.
            IServerInterface integrated = servers.Add(m_fx.Server);
            // Integrated security with no Windows domain must fail at authentication; the message
            // is expected to mention Kerberos.
            integrated.TrustedConnection = true;
            Assert.False(integrated.LogOn(out message));
            Assert.Equal(aaServerState.LoggedOnWithError, integrated.State);
            Assert.Contains("Kerberos", message);
        }

        [Fact]
        public void ALostConnectionIsLoggedOffAndReconnectedAtTheConfiguredInterval()
        {
            // The fixture points WINDIR at its folder, so this win.ini is the one read;
            // RECONNECTION_INTERVAL_SECS=1 makes the reconnect attempts come every second.
            File.WriteAllText(Path.Combine(m_fx.Folder, "win.ini"), "[HistClient]\r\nRECONNECTION_INTERVAL_SECS=1\r\n");
            // The server is reached through Link rather than directly, so the test can cut every
            // open connection and later restore the same port.
            using (var link = new Link(m_fx.Port))
            {
                // The server name uses the Link's port, so all of the client's traffic passes
                // through the link.
                string name = "127.0.0.1," + link.Port;
                IServersInterface servers = NewList(
                    "<?xml version=\"1.0\" encoding=\"utf-8\"?><root><serverLists><serverList>" +
                    "<server NAME=\"" + name + "\" SERVER_TYPE=\"1\" TRUSTED_CONNECTION=\"False\" LOGIN_ID=\"sa\" CONNECTION_TIMEOUT=\"2\" />" +
                    "</serverList></serverLists></root>");
                // A concurrent queue because state events may be raised on the reconnect thread
                // while the test thread reads them.
                var states = new System.Collections.Concurrent.ConcurrentQueue<aaServerState>();
                servers.OnServerStateChange += (s, a) => states.Enqueue(a.State);
                IServerInterface server = servers.GetServer(name);
                server.Password = "sa";
                string message;
                Assert.True(server.LogOn(out message), message);

                // Down stops the listener and closes both ends of every forwarded connection, so
                // the open session is lost.
                link.Down();
                // The first query over the dead connection throws, and this failure is what should
                // move the server to logged off.
                Assert.Throws<System.Data.SqlClient.SqlException>(() => server.CreateDataView("SELECT TagName FROM Tag"));
                Assert.True(SpinWait(() => !server.LoggedOn), "not logged off");
                link.Up();

                // With a 1-second interval the reconnect is expected well within SpinWait's limit
                // of about 10 seconds.
                Assert.True(SpinWait(() => server.LoggedOn), "not reconnected");
                Assert.Equal(aaServerState.LoggedOn, states.Last());
                server.LogOff();
            }
            // Removed so that later tests use the default reconnection interval.
            File.Delete(Path.Combine(m_fx.Folder, "win.ini"));
        }

        /// <summary>
        /// Polls the condition up to 100 times, 100 ms apart, about 10 seconds in all, and returns
        /// its final value, so a condition met on the last check still passes.
        /// </summary>
        private static bool SpinWait(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            return condition();
        }

        [Fact]
        public void AWrongPasswordIsRefused()
        {
            File.WriteAllText(Path.Combine(m_fx.Folder, "logins.txt"), "sa=sa\n");
            IServersInterface servers = NewList();
            IServerInterface server = servers.Add(m_fx.Server);
            server.TrustedConnection = false;
            server.LoginID = "sa";
            server.Password = "wrong";
            string message;
            Assert.False(server.LogOn(out message));
            // The file is deleted before the message check, so a failing check cannot leave
            // password checking on for later tests.
            File.Delete(Path.Combine(m_fx.Folder, "logins.txt"));
            Assert.Contains("Login failed", message);
        }

        [Fact]
        public void LogOnFailsOverToThePartnerWhenTheServerIsDown()
        {
            // A free loopback port where nothing listens stands as the primary, so every
            // connection to it fails at once.
            string primary = HistoryServerFixture.DownServer();
            IServersInterface servers = NewList(
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><root><serverLists><serverList>" +
                "<server NAME=\"" + primary + "\" SERVER_TYPE=\"1\" TRUSTED_CONNECTION=\"False\" LOGIN_ID=\"sa\" RETAIN_PASSWORD=\"False\" CONNECTION_TIMEOUT=\"2\" PERSIST_PRIMARY=\"TRUE\">" +
                "<partner NAME=\"" + m_fx.Server + "\" /></server></serverList></serverLists></root>");
            // The server comes from the XML list rather than from Add, so its partner entry is
            // loaded with it.
            IServerInterface server = servers.GetServer(primary);
            Assert.NotNull(server);
            server.Password = "sa";

            string message;
            Assert.True(server.LogOn(out message), message);
            // ConnectedServer shows the partner actually used, while Name below keeps the
            // primary's name as configured.
            Assert.Equal(m_fx.Server, server.ConnectedServer);
            Assert.Equal(primary, server.Name);

            // With the partner down as well, the logon ends in error after its retries.
            IServersInterface both = NewList(
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><root><serverLists><serverList>" +
                "<server NAME=\"" + primary + "\" SERVER_TYPE=\"1\" TRUSTED_CONNECTION=\"False\" LOGIN_ID=\"sa\" CONNECTION_TIMEOUT=\"1\">" +
                "<partner NAME=\"" + HistoryServerFixture.DownServer() + "\" /></server></serverList></serverLists></root>");
            // CONNECTION_TIMEOUT of 1 keeps each attempt short while both the primary and its
            // partner are unreachable.
            IServerInterface lost = both.GetServer(primary);
            Assert.False(lost.LogOn(out message));
            Assert.Equal(aaServerState.LoggedOnWithError, lost.State);
        }

        [Fact]
        public void TagGroupsAreCreatedRenamedFilledAndDeleted()
        {
            // The tag is seeded before logon so AddTag has a tag of that name to put into the
            // group.
            m_fx.Exec("INSERT INTO Tag (TagName, TagType, Description) VALUES ('Grp.Flow', 1, 'flow')");
            IServerInterface server = LoggedOn(NewList());
            IGroupManage publicRoot = (IGroupManage)((IGroup)server).GetGroups().First(g => g.Name == "Public Groups");

            publicRoot.AddGroup("Pumps");
            IGroupManage pumps = publicRoot.FindGroup("Pumps");
            Assert.NotNull(pumps);
            // Adding a group name that already exists under the same parent throws.
            Assert.Throws<ApplicationException>(() => publicRoot.AddGroup("Pumps"));

            pumps.Rename("Pump Station");
            Assert.Null(publicRoot.FindGroup("Pumps"));
            IGroupManage station = publicRoot.FindGroup("Pump Station");
            // The root is fetched again after the rename, so its list of child groups shows the
            // new name.
            publicRoot = (IGroupManage)((IGroup)server).GetGroups().First(g => g.Name == "Public Groups");
            Assert.Contains("Pump Station", ((IGroup)publicRoot).GetGroups().Select(g => g.Name));

            station.AddTag("Grp.Flow");
            // The same tag cannot be added twice to one group, but after RemoveTag it can be added
            // again.
            Assert.Throws<ApplicationException>(() => station.AddTag("Grp.Flow"));
            station.RemoveTag("Grp.Flow");
            station.AddTag("Grp.Flow");
            station.AddGroup("Inlet");

            // The group is deleted while it still holds a tag and the child group "Inlet"; the
            // checks below read the tables directly to confirm both are gone.
            station.Delete();
            Assert.Null(publicRoot.FindGroup("Pump Station"));
            // Its child groups went with it.
            Assert.Equal(0, Convert.ToInt32(m_fx.Scalar("SELECT COUNT(*) FROM PublicNameSpace WHERE Name = 'Inlet'")));
            // Its tags went with it.
            Assert.Equal(0, Convert.ToInt32(m_fx.Scalar("SELECT COUNT(*) FROM PublicGroupTag WHERE TagName = 'Grp.Flow' AND NameKey <> 2")));
            // The root can't be renamed or deleted.
            Assert.Throws<ApplicationException>(() => publicRoot.Delete());
        }

        [Fact]
        public void TagsAreBrowsedByFilterInPages()
        {
            // Seeds an IO server, topic, unit and message so that the tag's I/O address, units and
            // messages can be read back. A, B and D are analog tags and C is discrete.
            m_fx.Exec("INSERT INTO IOServer (ComputerName, ApplicationName) VALUES ('MILL7', 'OPCLink');" +
                      "INSERT INTO Topic (IOServerKey, Name) SELECT MAX(IOServerKey), 'Kiln' FROM IOServer;" +
                      "INSERT INTO EngineeringUnit (Unit) VALUES ('degC'); INSERT INTO Message (Message0, Message1) VALUES ('Stopped', 'Running');" +
                      "INSERT INTO Tag (TagName, TagType, Description) VALUES ('Browse.A', 1, 'one'), ('Browse.B', 1, 'two'), ('Browse.C', 2, 'three'), ('Browse.D', 1, 'four');" +
                      "UPDATE Tag SET IOServerKey = (SELECT MAX(IOServerKey) FROM IOServer), TopicKey = (SELECT MAX(TopicKey) FROM Topic), ItemName = TagName WHERE TagName LIKE 'Browse.%';" +
                      "INSERT INTO AnalogTag (TagName, InterpolationType, EUKey, MinEU, MaxEU) SELECT 'Browse.A', 1, MAX(EUKey), 20, 1450 FROM EngineeringUnit;" +
                      "INSERT INTO AnalogTag (TagName, InterpolationType) VALUES ('Browse.B', 0), ('Browse.D', 1);" +
                      "INSERT INTO DiscreteTag (TagName, MessageKey) SELECT 'Browse.C', MAX(MessageKey) FROM Message;");
            IServerInterface server = LoggedOn(NewList());
            IGroup allTags = ((IGroupManage)((IGroup)server).GetGroups().First(g => g.Name == "Public Groups")).FindGroup("All Tags");

            // AnalogTags with "Browse" matches A, B and D but not the discrete C; sorting by name
            // descending gives D, B, A.
            var filter = new aaFilter(aaFilterTagType.AnalogTags, "Browse", null, null, false, aaSortColumn.TagName, aaSortDirection.Descending);
            using (var request = new aaRequest(allTags, filter, 10, 2))
            {
                // Count is the full number of matches (three), not only the tags held in the first
                // page.
                Assert.Equal(3, request.Count);
                // Index 0 is Browse.D in descending order, whose InterpolationType of 1 is checked
                // as Linear below.
                Assert.Equal("Browse.D", request.GetTag(0).Name);
                Assert.Equal("Browse.B", request.GetTag(1).Name);
                // Past the first page: fetched by position.
                aaTag last = request.GetTag(2);
                Assert.Equal("Browse.A", last.Name);
                Assert.Equal("one", last.Description);
                // Every field of the tag is read, in the types the history server gives them.
                Assert.Equal(@"\\MILL7\OPCLink|Kiln!Browse.A", last.IOAddress);
                Assert.Equal("degC", last.Units);
                Assert.Equal(1450.0, last.MaxEU);
                Assert.Equal(aaInterpolationType.Linear, request.GetTag(0).InterpolationType);
                // An index at Count, one past the last match, gives null rather than throwing.
                Assert.Null(request.GetTag(3));
                // Searching from index 0 finds Browse.B at position 1 of the descending order.
                Assert.Equal(1, request.FindTag(0, "Browse.B", true));
            }
            // The discrete tag is reached through Pick, because the analog filter above leaves it
            // out; Message1 comes from the seeded Message row.
            aaTag discrete = Pick(server, "Browse.C");
            Assert.Equal("Running", discrete.Message1);
            Assert.Equal(@"\\MILL7\OPCLink|Kiln!Browse.C", discrete.IOAddress);
        }

        [Fact]
        public void HistoryIsQueriedForTagsOverATimeRange()
        {
            // Two values on 8 March and one on 9 March; only the first two should fall within the
            // one-day range queried below.
            m_fx.Exec("INSERT INTO Tag (TagName, TagType) VALUES ('Hist.Level', 1);" +
                      "INSERT INTO History (DateTime, TagName, Value, vValue, Quality, QualityDetail, OPCQuality) VALUES " +
                      "('20260308 10:00:00', 'Hist.Level', 1.5, 1.5, 0, 192, 192), ('20260308 11:00:00', 'Hist.Level', 2.5, 2.5, 0, 192, 192), " +
                      "('20260309 11:00:00', 'Hist.Level', 9, 9, 0, 192, 192)");
            IServersInterface servers = NewList();
            IServerInterface server = LoggedOn(servers);
            // Delta retrieval of runtime history only; the other arguments keep the server
            // defaults or zero.
            var options = new aaRetrievalOptions(aaRetrievalSource.RuntimeHistoryOnly, aaRetrievalMode.Delta, 0, 100, 0,
                aaInterpolationType.ServerDefault, 0, 0, aaRetrievalVersion.Latest, aaTimeStampRules.ServerDefault,
                aaQualityRules.ServerDefault, aaStateCalculation.Average, "", 0, 0, 1000);
            // Midnight on 8 March, shifted back by the server's UTC offset in minutes.
            DateTime start = new DateTime(2026, 3, 8, 0, 0, 0).AddMinutes(-server.UTCOffset);
            var tags = new ArrayList { Pick(server, "Hist.Level") };

            DataView rows = options.GetProcessData(server, tags, start, start.AddDays(1));

            // aaDV holds each row's value and aaN the tag name, in the columns of the DataView
            // that GetProcessData returns.
            Assert.Equal(new[] { 1.5, 2.5 }, rows.Cast<DataRowView>().Select(r => Convert.ToDouble(r["aaDV"])).ToArray());
            Assert.All(rows.Cast<DataRowView>(), r => Assert.Equal("Hist.Level", r["aaN"]));
        }

        [Fact]
        public void AnnotationsAreAddedAndReadBack()
        {
            m_fx.Exec("INSERT INTO Tag (TagName, TagType) VALUES ('Note.Tag', 1)");
            IServersInterface servers = NewList();
            IServerInterface server = LoggedOn(servers);
            aaTag tag = Pick(server, "Note.Tag");
            DateTime when = new DateTime(2026, 3, 8, 12, 0, 0);

            // AddAnnotation returns the new annotation's key, and the next call's key is one
            // higher.
            int key = server.AddAnnotation(tag, when, true, "valve opened");
            int second = server.AddAnnotation(tag, when.AddHours(1), false, "checked");
            Assert.True(key > 0);
            Assert.Equal(key + 1, second);
            // Changes the second annotation's time and text; the first annotation keeps its
            // original time, which is checked below.
            server.UpdateAnnotation(second, tag, when.AddHours(2), false, "checked again");

            DataView notes;
            // GetAnnotations is called while the server's ConnectionLock is held.
            lock (server.ConnectionLock)
            {
                notes = server.GetAnnotations(new[] { tag }, new aaTag[0], when.AddDays(-1), when.AddDays(1), true, true);
            }
            // Ordering by key gives the rows in the order they were added, with the second row's
            // text as updated.
            Assert.Equal(new[] { "valve opened", "checked again" }, notes.Cast<DataRowView>().OrderBy(r => r["AnnotationKey"]).Select(r => (string)r["Content"]));
            Assert.Equal(when, Convert.ToDateTime(notes.Cast<DataRowView>().First(r => (int)r["AnnotationKey"] == key)["DateTime"]));

            server.RemoveAnnotation(key);
            // Removing a key that no longer exists throws ApplicationException.
            Assert.Throws<ApplicationException>(() => server.RemoveAnnotation(key));
        }

        [Fact]
        public void LogsOnOverHttpAndBrowsesATag()
        {
            m_fx.Exec("INSERT INTO Tag (TagName, TagType, Description) VALUES ('Http.Flow', 1, 'over http')");
            // With logins.txt present the HTTP logon checks the password, so the wrong password
            // below is refused.
            File.WriteAllText(Path.Combine(m_fx.Folder, "logins.txt"), "sa=sa\n");
            int port = int.Parse(HistoryServerFixture.DownServer().Split(',')[1]);
            try
            {
                using (new SqlHttp.SqlHttpServer(port, m_fx.Folder))
                {
                    // Over HTTP the server is reached through BaseURLAddress and
                    // VirtualDirectoryName, so the name is just the host.
                    IServerInterface server = NewList().Add("127.0.0.1");
                    server.UseHttp = true;
                    server.BaseURLAddress = "http://127.0.0.1:" + port;
                    server.VirtualDirectoryName = "Runtime";
                    server.TrustedConnection = false;
                    server.LoginID = "sa";
                    server.Password = "wrong";
                    string message;
                    Assert.False(server.LogOn(out message));
                    // The refusal reaches the client as an HTTP 401, and the status code appears
                    // in the logon message.
                    Assert.Contains("401", message);

                    server.Password = "sa";
                    Assert.True(server.LogOn(out message), message);
                    Assert.Equal("over http", Pick(server, "Http.Flow").Description);
                }
            }
            finally
            {
                // Deleted in finally so password checking does not stay on for later tests, even
                // when an assertion fails.
                File.Delete(Path.Combine(m_fx.Folder, "logins.txt"));
            }
        }
    }
}
