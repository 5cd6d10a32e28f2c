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
            if (Convert.ToInt32(fx.Scalar("SELECT COUNT(*) FROM Tag WHERE TagName LIKE 'Pick.%'")) == 0)
            {
                fx.Exec("INSERT INTO Tag (TagName, TagType, Description, ItemName) VALUES " +
                        "('Pick.Flow', 1, 'inlet flow', 'F101'), ('Pick.Level', 1, 'tank level', 'L201'), " +
                        "('Pick.Pump', 2, 'pump running', 'P301'), ('Pick.Batch', 3, 'batch name', 'B401');" +
                        "INSERT INTO PublicGroupTag (NameKey, wwDomainTagKey, TagName) SELECT 2, wwDomainTagKey, TagName FROM TagRef WHERE TagName LIKE 'Pick.%'");
            }
        }

        internal static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        internal static IServersInterface ListWith(string server)
        {
            File.Delete(aaXmlTools.ApplicationDataPath(null, "servers.xml"));
            IServersInterface servers = aaServersFactory.Create(true);
            IServerInterface s = servers.Add(server);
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
                Application.DoEvents();

                Assert.Equal("All Tags", tree.SelectedNode.Text);
                aaOwnerDataListView list = Field<aaOwnerDataListView>(picker, "lvTags");
                aaRequest request = (aaRequest)list.Tag;
                Assert.True(list.ItemCount > 0, "tags listed: " + list.ItemCount + " request " + (request == null ? "none" : request.Count.ToString()) + " tab " + Field<TabControl>(picker, "tabControlTags").SelectedTab);
            }
        }
    }
}
