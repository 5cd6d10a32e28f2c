/*
 * Drives the tag picker through its private handlers by reflection and checks the results in the
 * history database of the shared HistoryServerFixture. Each test puts the picker on a shown Form,
 * logs it on to the fixture's server through LoggedOn, and then invokes menu handlers by name.
 * Confirmations and dialogs opened by those handlers are answered by a WinForms Timer from Answer,
 * which polls Application.OpenForms while the handler's modal loop runs. The Pick.* tags come from
 * constructing a TagPickerTests, and the replication test rewrites the replication tables before
 * it starts.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.UI;
using ElleLix.HistClient.Util.UI;
using ElleLix.Tests.HistData;
using Xunit;

namespace ElleLix.Tests.HistClientUI
{
    /// <summary>The tag picker's group deletion, server details and replicated tags (004).</summary>
    [Collection("HistData")]
    public class TagPickerGroupAndServerTests
    {
        private readonly HistoryServerFixture m_fx;

        public TagPickerGroupAndServerTests(HistoryServerFixture fx)
        {
            m_fx = fx;
            // Built only for its constructor's side effect, so these tests find the four tags
            // whichever class of the collection runs first.
            new TagPickerTests(fx); // seeds the Pick.* tags
        }

        /// <summary>
        /// GetMethod returns null for a misspelt name, which then fails as a
        /// NullReferenceException; an exception thrown inside the handler arrives wrapped in a
        /// TargetInvocationException.
        /// </summary>
        private static void Invoke(aaTagPicker picker, string method, params object[] args)
        {
            typeof(aaTagPicker).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker, args);
        }

        /// <summary>Answers the next dialog titled or typed as asked by clicking a button or closing it.</summary>
        private static Timer Answer(Func<Form, bool> match, Action<Form> answer)
        {
            // The timer ticks through the UI thread's message loop, so it fires only while
            // messages are pumped, such as by the modal loop of a box the invoked handler opens;
            // it must be started before that call blocks.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(match);
                if (box != null)
                {
                    // Stopping before answering keeps a later tick from answering the same form
                    // again while the answer runs.
                    timer.Stop();
                    answer(box);
                }
            };
            timer.Start();
            // The caller disposes the timer with using once the handler returns; if no matching
            // form opened, it ticks until then.
            return timer;
        }

        /// <summary>
        /// A one-server list makes the fixture's server node 0; selecting and expanding it logs the
        /// picker on with the sa login set by ListWith.
        /// </summary>
        private static TreeView LoggedOn(aaTagPicker picker, string server)
        {
            picker.Servers = TagPickerTests.ListWith(server);
            TreeView tree = TagPickerTests.Field<TreeView>(picker, "tvServers");
            tree.SelectedNode = tree.Nodes[0];
            tree.Nodes[0].Expand();
            return tree;
        }

        [Fact]
        public void DeletesAPrivateGroupOnceConfirmed()
        {
            using (Form form = new Form())
            using (aaTagPicker picker = new aaTagPicker())
            {
                form.Controls.Add(picker);
                form.Show();
                TreeView tree = LoggedOn(picker, m_fx.Server);
                // The server node's second child is taken to be the private groups.
                TreeNode privateGroups = tree.Nodes[0].Nodes[1];
                tree.SelectedNode = privateGroups;
                Invoke(picker, "mnuNewGroup_Click", null, EventArgs.Empty);
                // mnuNewGroup_Click leaves the new group selected, so its generated name is read
                // from the selection and counted in PrivateNameSpace.
                TreeNode created = tree.SelectedNode;
                string name = created.Text;
                string count = "SELECT COUNT(*) FROM PrivateNameSpace WHERE Name = '" + name + "'";
                Assert.Equal(1L, Convert.ToInt64(m_fx.Scalar(count)));

                // "No" keeps the group, "Yes" deletes it from the tree and the database.
                using (Answer(f => f.Controls.OfType<Button>().Any(b => b.Text.Replace("&", "") == "No"),
                              f => f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "No").PerformClick()))
                {
                    // The call blocks in the confirmation's modal loop until the timer's click
                    // closes it; captions are compared with every ampersand removed, so a mnemonic
                    // caption such as &No still matches.
                    Invoke(picker, "DeleteGroup");
                }
                Assert.Equal(1L, Convert.ToInt64(m_fx.Scalar(count)));
                using (Answer(f => f.Controls.OfType<Button>().Any(b => b.Text.Replace("&", "") == "Yes"),
                              f => f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Yes").PerformClick()))
                {
                    Invoke(picker, "DeleteGroup");
                }
                Assert.Equal(0L, Convert.ToInt64(m_fx.Scalar(count)));
                // The group must be gone from the tree too, checked by name under the private
                // groups node.
                Assert.DoesNotContain(privateGroups.Nodes.Cast<TreeNode>(), n => n.Text == name);
            }
        }

        [Fact]
        public void ShowsALoggedOnServersDetails()
        {
            using (Form form = new Form())
            using (aaTagPicker picker = new aaTagPicker())
            {
                form.Controls.Add(picker);
                form.Show();
                TreeView tree = LoggedOn(picker, m_fx.Server);
                // After LoggedOn the selected node is the server node, whose Tag holds the
                // IServerInterface the picker logged on with.
                IServerInterface server = (IServerInterface)tree.SelectedNode.Tag;
                Assert.True(server.LoggedOn);

                // Filled on the UI thread by the answer before the dialog closes; it stays null if
                // no aaServerDetailsInfo opened, which Assert.NotNull reports.
                string[][] rows = null;
                using (Answer(f => f is aaServerDetailsInfo, f =>
                       {
                           // Each row becomes its text and its second column; only the second
                           // column is checked below.
                           rows = ((aaServerDetailsInfo)f).DetailsList.Items.Cast<ListViewItem>()
                               .Select(i => new[] { i.Text, i.SubItems[1].Text }).ToArray();
                           f.Close();
                       }))
                {
                    Invoke(picker, "mnuServerDetails_Click", null, EventArgs.Empty);
                }
                Assert.NotNull(rows);
                // The details must list the server address, the sa login from ListWith and a
                // non-empty system version equal to the server object's.
                Assert.Contains(rows, r => r[1] == m_fx.Server);
                Assert.Contains(rows, r => r[1] == "sa");
                Assert.Contains(rows, r => r[1] == server.SystemVersion && !string.IsNullOrEmpty(r[1]));
            }
        }

        [Fact]
        public void AddingAReplicatedTagRaisesOnAddReplicatedTag()
        {
            // Deleting first fixes the replication rows whatever other tests of the collection
            // left: one server with key 1 and one entity row naming Pick.Flow, Pick.Level and that
            // key.
            m_fx.Exec("DELETE FROM ReplicationServer; DELETE FROM ReplicationTagEntity;" +
                      "INSERT INTO ReplicationServer VALUES (1, 'Local Replication');" +
                      "INSERT INTO ReplicationTagEntity VALUES ('Pick.Flow', 'Pick.Level', 1)");
            using (Form form = new Form())
            using (aaTagPicker picker = new aaTagPicker())
            {
                form.Controls.Add(picker);
                form.Show();
                picker.FilterVisible = true;
                TreeView tree = LoggedOn(picker, m_fx.Server);
                tree.Nodes[0].Nodes[0].Expand();
                // The first public group, which TagPickerTests.Browse finds to be All Tags.
                tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];
                TagPickerTests.Field<TextBox>(picker, "txtTagname").Text = "Pick.Flow";
                picker.ApplyFilter();
                aaOwnerDataListView list = TagPickerTests.Field<aaOwnerDataListView>(picker, "lvTags");
                // With the filter at Pick.Flow only that tag is listed, so item 0 is it.
                list.SelectItem(0, true);

                aaTag tag = picker.SelectedTag(0);
                // The tag menu asks whether the group can take pasted tags: not from an empty clipboard.
                Assert.False(picker.CanPaste);

                // The tag's replicas, as the Add menu lists them, and the pick of one.
                ReplicationTags replica = tag.ReplicationTagsList.Single();
                Assert.Equal(m_fx.Server, replica.ReplicationServerName);
                string added = null;
                picker.OnAddReplicatedTag += (server, name) => added = server + "/" + name;
                // The handler takes the replica from the menu item's Tag, so a bare MenuItem
                // carrying it is enough; the event receives the server and the replica's tag name,
                // joined here as server/name.
                Invoke(picker, "addReplicatedTagSubMenu_Click", new MenuItem { Tag = replica }, EventArgs.Empty);
                Assert.Equal(m_fx.Server + "/Pick.Level", added);
            }
        }
    }
}
