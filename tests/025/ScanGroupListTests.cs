/*
 * Exercises the scan-group list of the DDESuiteLinkClient editor through DIEditor, which opens the
 * editor on a temp copy of the sample object file. Tests create their cases by string replacement
 * on the sample XML: no groups, an unnamed default row, a non-template tagname, a lock inherited
 * from a parent. They then act on the list control and check either the live data (Data) or what
 * Apply wrote to the file (Saved).
 */
using System.Linq;
using System.Windows.Forms;
using DeviceIntegration;
using Xunit;

namespace ElleLix.Tests.DeviceIntegration
{
    /// <summary>The scan-group list (025) in the DDESuiteLinkClient editor over the sample template.</summary>
    [Collection("Editors")]
    public class ScanGroupListTests
    {
        private static DIEditor Open(System.Func<string, string> edit = null)
        {
            // The edit function gets the sample's raw XML, and its result becomes the object file.
            // Each replacement string must match the sample text exactly, or the test runs on the
            // unchanged sample.
            return new DIEditor(new DDESuiteLinkClientEditor.DDESuiteLinkClientEditor(), "026-DDESLClient.xml", edit);
        }

        [Fact]
        public void ColumnsComeFromTheScanGroupSettingsAndRowsFromTheList()
        {
            using (DIEditor h = Open())
            {
                // Columns come from the scan-group settings, and rows come from the ScanGroupList
                // items in order. Column 1 holds each group's ScanMode.
                aaDIPrimitiveListEx list = h.Get<aaDIPrimitiveListEx>("scanGroupList");
                Assert.Equal(new[] { "Topic Name", "Scan Mode" }, list.Columns.Cast<ColumnHeader>().Select(c => c.Text));
                Assert.Equal(new[] { "tagname", "Recipe" }, DI.Texts(list));
                Assert.Equal(new[] { "ActiveAll", "ActiveOnDemand" }, DI.Texts(list, 1));
            }
        }

        [Fact]
        public void WithoutGroupsATemporaryGroupLendsItsSettings()
        {
            // Replacing the list attribute with an empty element leaves no groups. The columns
            // still appear, ScanGroupList reads as an empty array, and TempSG._SGAttributes reads
            // as null.
            using (DIEditor h = Open(xml => xml.Replace("<attribute name=\"ScanGroupList\" type=\"string\"><item>tagname</item><item>Recipe</item></attribute>", "<attribute name=\"ScanGroupList\" type=\"string\" />")))
            {
                aaDIPrimitiveListEx list = h.Get<aaDIPrimitiveListEx>("scanGroupList");
                Assert.Equal(new[] { "Topic Name", "Scan Mode" }, list.Columns.Cast<ColumnHeader>().Select(c => c.Text));
                Assert.Empty(list.Items);
                Assert.Empty((object[])h.Data("ScanGroupList"));
                Assert.Null(h.Data("TempSG._SGAttributes"));
            }
        }

        [Fact]
        public void GroupsAreAddedRenamedEditedAndRemovedThroughTheCommands()
        {
            using (DIEditor h = Open())
            {
                aaDIPrimitiveListEx list = h.Get<aaDIPrimitiveListEx>("scanGroupList");
                // A group added through AddList gets the scan mode ActiveAll by default, shown in
                // column 1.
                list.AddList(new object[] { "Alarms" });
                Assert.Equal(new[] { "tagname", "Recipe", "Alarms" }, DI.Texts(list));
                Assert.Equal("ActiveAll", list.Items[2].SubItems[1].Text);

                // Renaming in column 0 changes the row's text, so the next edit finds the row as
                // "Batch". The invalid mode "Sometimes" leaves Alarms at ActiveAll.
                DI.EditCell(list, "Recipe", 0, "Batch");
                DI.EditCell(list, "Batch", 1, "ExcludedOnDemand");
                DI.EditCell(list, "Alarms", 1, "Sometimes");
                Assert.Equal("ActiveAll", list.Items[2].SubItems[1].Text);

                DI.Select(list, "tagname");
                // Answering No to the confirmation must not remove a row: RemovePrimitive returns
                // false, or three rows remain. Exactly one dialog opens. The Yes answer on the
                // next call removes tagname.
                Assert.Equal(1, DI.Answer(() => Assert.False(list.RemovePrimitive() && list.Items.Count < 3), DI.Click("No")));
                Assert.Equal(1, DI.Answer(() => Assert.True(list.RemovePrimitive()), DI.Click("Yes")));
                Assert.Equal(new[] { "Batch", "Alarms" }, DI.Texts(list));

                Assert.True(h.Apply());
                // The renamed group keeps its other settings, such as UpdateRateCmd 5000. The
                // removed group's ItemList no longer exists in the saved file.
                Assert.Equal(new object[] { "Batch", "Alarms" }, (object[])h.Saved("ScanGroupList"));
                Assert.Equal("ExcludedOnDemand", h.Saved("Batch.ScanMode"));
                Assert.Equal(5000, h.Saved("Batch.UpdateRateCmd"));
                Assert.Null(h.Saved("tagname.ItemList"));
            }
        }

        [Fact]
        public void TheDefaultRowIsNotRenamed()
        {
            // Emptying the first item and stripping the "tagname." prefix turns the first group
            // into the unnamed default group, whose attributes sit at the object's top level.
            // DefaultName then labels that row after Populate.
            using (DIEditor h = Open(xml => xml.Replace("<item>tagname</item>", "<item></item>").Replace("\"tagname.", "\"")))
            {
                aaDIPrimitiveListEx list = h.Get<aaDIPrimitiveListEx>("scanGroupList");
                list.DefaultName = "<Default>";
                list.Populate();
                Assert.Equal(new[] { "<Default>", "Recipe" }, DI.Texts(list));
                Assert.Equal("ActiveAll", list.Items[0].SubItems[1].Text);
                // The in-place edit box is the list's first child control. The cursor is placed
                // over each row before the simulated click, so the click lands on that row.
                TextBox editBox = (TextBox)list.Controls[0];
                foreach (string row in new[] { "<Default>", "Recipe" })
                {
                    DI.Select(list, row);
                    ListViewItem item = list.Items.Cast<ListViewItem>().First(i => i.Text == row);
                    Cursor.Position = list.PointToScreen(new System.Drawing.Point(item.Bounds.X + 10, item.Bounds.Y + item.Bounds.Height / 2));
                    DI.Call(list, "OnClick", System.EventArgs.Empty);
                    // Only Recipe opens the edit box, so the default row can't be renamed.
                    // EndEdit(false) closes any open edit before the next row.
                    Assert.Equal(row == "Recipe", editBox.Visible);
                    DI.Call(list, "EndEdit", false);
                }
                // An edit to the default row's scan mode writes the top-level ScanMode attribute,
                // not a prefixed one.
                DI.EditCell(list, "<Default>", 1, "ActiveOnDemand");
                Assert.Equal("ActiveOnDemand", h.Data("ScanMode"));
            }
        }

        [Fact]
        public void ApplyCopiesTheListLockToEachGroupInTemplatesOnly()
        {
            using (DIEditor h = Open())
            {
                // Locking ScanGroupList and applying saves each group's ScanMode with the lock
                // mxlockedinme.
                h.Editor.SetData("ScanGroupList", "lock", "mxlocked");
                Assert.True(h.Apply());
                Assert.Equal("mxlockedinme", h.Saved("tagname.ScanMode", "lock"));
                Assert.Equal("mxlockedinme", h.Saved("Recipe.ScanMode", "lock"));
            }
            // Changing the $-prefixed tagname to an instance name and marking the list
            // mxlockedinparent leaves Recipe.ScanMode saved as mxunlocked after Apply.
            using (DIEditor h = Open(xml => xml.Replace("tagname=\"$DDESLClient_Mixer\"", "tagname=\"DDESLClient_Mixer1\"").Replace("name=\"ScanGroupList\" type=\"string\">", "name=\"ScanGroupList\" type=\"string\" lock=\"mxlockedinparent\">")))
            {
                Assert.True(h.Apply());
                Assert.Equal("mxunlocked", h.Saved("Recipe.ScanMode", "lock"));
            }
        }
    }
}
