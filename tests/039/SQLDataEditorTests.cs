using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ArchestraEditorFramework;
using Xunit;

namespace ElleLix.Tests.SQLData
{
    [CollectionDefinition("SQLDataEditor")]
    public class SQLDataEditorCollection : ICollectionFixture<SqlDataServerFixture> { }

    [Collection("Editors")]
    public class SQLDataEditorTests : IClassFixture<SqlDataServerFixture>
    {
        private static ListViewItem Row(SQLDataHarness h, string column)
        {
            return h.Get<ListView>("listBox1").Items.Cast<ListViewItem>().Single(i => i.Text == column);
        }

        private static string[] Cells(ListViewItem item)
        {
            return item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        [Fact]
        public void Explore()
        {
            using (SQLDataHarness h = new SQLDataHarness())
            {
                h.Raise("buttonConnect_Click");
                string m = h.TakeMessages();
                h.Raise("comboBoxDatabase_DropDown");
                h.Raise("comboBoxTableName_DropDown");
                string dbs = string.Join(",", h.Get<ComboBox>("comboBoxDatabase").Items.Cast<object>());
                string tables = string.Join(",", h.Get<ComboBox>("comboBoxTableName").Items.Cast<object>());
                h.Raise("buttonFillFromDB_Click");
                string m2 = h.TakeMessages();
                string rows = string.Join("\n", h.Get<ListView>("listBox1").Items.Cast<ListViewItem>().Select(i => string.Join("|", Cells(i))));
                h.Get<TextBox>("textFilter").Text = "Quantity > 5";
                h.Raise("buttonRefresh_Click");
                string m3 = h.TakeMessages();
                int n = h.Get<ListView>("listDataView").Items.Count;
                Assert.True(false, m + "\nDBS " + dbs + "\nTABLES " + tables + "\n" + m2 + "\n" + rows + "\n" + h.Get<TextBox>("aaTextHidden").Text + "\n" + m3 + " rows " + n);
            }
        }
    }
}
