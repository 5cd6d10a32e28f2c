/*
 * Tests the tag picker against the history database of the shared HistoryServerFixture and
 * supplies helpers the other picker tests reuse. The constructor seeds four Pick.* tags once per
 * database, Field reads private controls by reflection, and ListWith rebuilds the server list so
 * each picker logs on with the sa login. Browse logs on through the tree and selects the first
 * public group, after which the tests check the tag list's filtering, sorting and picking, the
 * saved column layout and private group edits. Private handlers are invoked by name instead of
 * through input events.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.UI;
using ElleLix.HistClient.Util;
using ElleLix.HistClient.Util.UI;
using ElleLix.Tests.HistData;
using Xunit;

namespace ElleLix.Tests.HistClientUI
{
    /// <summary>The tag picker (004) over the history database on the SQL Server stand-in.</summary>
    [Collection("HistData")]
    public class TagPickerTests
    {
        private readonly HistoryServerFixture m_fx;

        public TagPickerTests(HistoryServerFixture fx)
        {
            m_fx = fx;
            // xunit builds a new instance for each test while the database lives as long as the
            // collection fixture, so without this count each test would add the rows again and
            // change the counts asserted below, such as the 4 in the filter test.
            if (Convert.ToInt32(fx.Scalar("SELECT COUNT(*) FROM Tag WHERE TagName LIKE 'Pick.%'")) == 0)
            {
                fx.Exec("INSERT INTO Tag (TagName, TagType, Description, ItemName) VALUES " +
                        "('Pick.Flow', 1, 'inlet flow', 'F101'), ('Pick.Level', 1, 'tank level', 'L201'), " +
                        "('Pick.Pump', 2, 'pump running', 'P301'), ('Pick.Batch', 3, 'batch name', 'B401')");
            }
        }

        internal static T Field<T>(object o, string name)
        {
            // Throws NullReferenceException if the runtime type has no such field, and
            // InvalidCastException if its value is not a T.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        internal static IServersInterface ListWith(string server)
        {
            // Deleting the saved list first keeps servers written by another test from being read
            // back, so the added server is the only entry and becomes tree node 0.
            File.Delete(aaXmlTools.ApplicationDataPath(null, "servers.xml"));
            IServersInterface servers = aaServersFactory.Create(true);
            IServerInterface s = servers.Add(server);
            // A SQL login instead of Windows authentication; the sa login is what the details test
            // later finds listed.
            s.TrustedConnection = false;
            s.LoginID = "sa";
            s.Password = "sa";
            return servers;
        }

        /// <summary>Logs on through the tree and selects the public "All Tags" group.</summary>
        private static TreeView Browse(aaTagPicker picker)
        {
            TreeView tree = Field<TreeView>(picker, "tvServers");
            TreeNode serverNode = tree.Nodes[0];
            tree.SelectedNode = serverNode;
            // Expanding the selected server node is what logs on; its first child is taken to be
            // the public groups, whose first child the first test expects to be All Tags.
            serverNode.Expand();
            TreeNode publicGroups = serverNode.Nodes[0];
            publicGroups.Expand();
            tree.SelectedNode = publicGroups.Nodes[0];
            return tree;
        }

        [Fact]
        public void BrowsesServersGroupsAndAPagedTagList()
        {
            using (Form form = new Form())
            using (aaTagPicker picker = new aaTagPicker())
            {
                picker.Servers = ListWith(m_fx.Server);
                picker.Dock = DockStyle.Fill;
                form.Controls.Add(picker);
                form.Show();
                TreeView tree = Browse(picker);
                // Processes pending window messages before the list is read.
                Application.DoEvents();

                Assert.Equal("All Tags", tree.SelectedNode.Text);
                aaOwnerDataListView list = Field<aaOwnerDataListView>(picker, "lvTags");
                aaRequest request = (aaRequest)list.Tag;
                // The message adds the request's count and the selected tab, so a failure shows
                // where an empty list came from.
                Assert.True(list.ItemCount > 0, "tags listed: " + list.ItemCount + " request " + (request == null ? "none" : request.Count.ToString()) + " tab " + Field<TabControl>(picker, "tabControlTags").SelectedTab);
            }
        }
    
        [Fact]
        public void FiltersByNameAndDescriptionAndPicksTheSelectedTags()
        {
            using (Form form = new Form())
            using (aaTagPicker picker = new aaTagPicker())
            {
                picker.Servers = ListWith(m_fx.Server);
                form.Controls.Add(picker);
                form.Show();
                picker.FilterVisible = true;
                Browse(picker);
                aaOwnerDataListView list = Field<aaOwnerDataListView>(picker, "lvTags");

                // The filter boxes go into the tag query as partial matches.
                Field<TextBox>(picker, "txtTagname").Text = "Pick.L";
                // Of the seeded names only Pick.Level contains Pick.L; next, Pick. with pump in
                // the description leaves only Pick.Pump; clearing the description leaves all four.
                picker.ApplyFilter();
                Assert.Equal(1, list.ItemCount);
                Field<TextBox>(picker, "txtTagname").Text = "Pick.";
                Field<TextBox>(picker, "txtDescription").Text = "pump";
                picker.ApplyFilter();
                Assert.Equal(1, list.ItemCount);
                Field<TextBox>(picker, "txtDescription").Text = "";
                picker.ApplyFilter();
                // Exactly 4 holds only while no other Pick.* tags are in the database.
                Assert.Equal(4, list.ItemCount);

                // A click on the description header sorts by it, a second click reverses.
                MethodInfo columnClick = typeof(aaTagPicker).GetMethod("lvTags_ColumnClick", BindingFlags.Instance | BindingFlags.NonPublic);
                // Column 1 is the description: ascending, batch name (Pick.Batch) comes before
                // inlet flow, pump running and tank level; reversed, tank level (Pick.Level) is
                // first.
                columnClick.Invoke(picker, new object[] { list, new ColumnClickEventArgs(1) });
                // The order is read from the aaRequest kept in the list's Tag, not from the drawn
                // items.
                Assert.Equal("Pick.Batch", ((aaRequest)list.Tag).GetTag(0).Name);
                columnClick.Invoke(picker, new object[] { list, new ColumnClickEventArgs(1) });
                Assert.Equal("Pick.Level", ((aaRequest)list.Tag).GetTag(0).Name);

                // Picking: the selected tags as aaTag[] and as the server,count,tags text.
                int picked = 0;
                picker.OnTagsPicked += () => picked++;
                picker.SelectAll();
                // Sorted before comparing because the selection follows the description order set
                // above.
                Assert.Equal(new[] { "Pick.Batch", "Pick.Flow", "Pick.Level", "Pick.Pump" }, picker.SelectedTags.Select(t => t.Name).OrderBy(n => n).ToArray());
                IDataObject data = (IDataObject)typeof(aaTagPicker).GetMethod("GetSelectedTags", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker, null);
                // The text is the server, the count and then the names, comma separated, so four
                // tags start with the server followed by ,4,.
                Assert.StartsWith(m_fx.Server + ",4,", (string)data.GetData("System.String"));
                // A hand-made text in the same layout: HIST1 is the server, and the count 2 is
                // followed by the two names.
                IDataObject dropped = new DataObject(DataFormats.StringFormat, "HIST1,2,Pick.Flow,Pick.Level");
                Assert.Equal("HIST1", aaTagPicker.GetServerFromTagList(dropped));
                Assert.Equal(new[] { "Pick.Flow", "Pick.Level" }, aaTagPicker.GetTagsFromTagList(dropped));
                typeof(aaTagPicker).GetMethod("OnDoubleClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker, new object[] { list, EventArgs.Empty });
                // The double click raises OnTagsPicked once, counted by the handler attached
                // before SelectAll.
                Assert.Equal(1, picked);
            }
        }

        [Fact]
        public void ColumnLayoutIsSavedAndRestored()
        {
            string file = aaXmlTools.ApplicationDataPath("TagPicker", "TagPickerColumnSettings.config");
            // Deleting the file first means the second picker can get 321 only from what
            // SaveColumnSettings wrote.
            File.Delete(file);
            using (aaTagPicker picker = new aaTagPicker())
            {
                Field<ColumnHeader>(picker, "lvTagsColumnDescription").Width = 321;
                // The width is set on the column object without showing the picker, then saved by
                // calling the private method.
                typeof(aaTagPicker).GetMethod("SaveColumnSettings", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker, null);
            }
            Assert.Contains("321", File.ReadAllText(file));
            using (aaTagPicker picker = new aaTagPicker())
            {
                // Only constructing a new picker happens in between, so the width is read back
                // from the file at construction.
                Assert.Equal(321, Field<ColumnHeader>(picker, "lvTagsColumnDescription").Width);
            }
        }

        [Fact]
        public void CreatesAndRenamesAPrivateGroup()
        {
            using (Form form = new Form())
            using (aaTagPicker picker = new aaTagPicker())
            {
                picker.Servers = ListWith(m_fx.Server);
                form.Controls.Add(picker);
                form.Show();
                TreeView tree = Browse(picker);
                TreeNode privateGroups = tree.Nodes[0].Nodes[1];
                tree.SelectedNode = privateGroups;

                // The handler adds the group under the selected private groups node, selects it
                // and stores it in PrivateNameSpace.
                typeof(aaTagPicker).GetMethod("mnuNewGroup_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker, new object[] { null, EventArgs.Empty });
                TreeNode created = tree.SelectedNode;
                Assert.StartsWith("New Group", created.Text);
                Assert.Equal(1L, Convert.ToInt64(m_fx.Scalar("SELECT COUNT(*) FROM PrivateNameSpace WHERE Name = '" + created.Text + "'")));

                // The random suffix keeps the name from matching a group left by another test on
                // the same database, so a count of 1 proves this rename.
                string renamed = "Renamed" + Guid.NewGuid().ToString("N").Substring(0, 6);
                // Calls the label-edit handler as if the user had finished typing the new label on
                // the node.
                typeof(aaTagPicker).GetMethod("tvServers_AfterLabelEdit", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(picker, new object[] { tree, new NodeLabelEditEventArgs(created, renamed) });
                Assert.Equal(1L, Convert.ToInt64(m_fx.Scalar("SELECT COUNT(*) FROM PrivateNameSpace WHERE Name = '" + renamed + "'")));
            }
        }
}
}
