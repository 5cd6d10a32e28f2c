/*
 * Drives the framework's primitive list and item list on a small editor form over an inline object
 * that has one add command and one remove command, then checks what Apply writes back to the
 * object file. The editor is built first and handed to EditorHarness, which writes the object to a
 * temp folder, shows the form and opens the editor. The lists are used only while the harness is
 * alive. A final duplicate add checks that the list count stays put and the editor reports
 * failure.
 */
using System.Windows.Forms;
using ArchestraEditorFramework;
using Xunit;

namespace ElleLix.Tests.Editors
{
    /// <summary>The framework's primitive and item lists over a device-integration object's commands.</summary>
    [Collection("Editors")]
    public class DynamicListTests
    {
        /// <summary>
        /// The add command carries an UpdateRate attribute valued 1000. Each new primitive shows
        /// that value in its second column, and it is saved as BR2.UpdateRate.
        /// </summary>
        private const string Object = @"<object tagname='DI_001'>
  <command name='_BlockReadAdd' list='BlockReadList' action='add'><attribute name='UpdateRate' type='integer' value='1000' /></command>
  <command name='_BlockReadRemove' list='BlockReadList' action='remove' />
  <attribute name='BlockReadList' type='string' />
</object>";

        private sealed class DIEditor : aaBaseEditorForm
        {
            /// <summary>
            /// AttributeList names the list attribute and then the column taken from each
            /// primitive. The two names in AddRemovePrimCmds match the add and remove commands in
            /// Object.
            /// </summary>
            public readonly aaDynamicPrimitiveList Primitives = new aaDynamicPrimitiveList { AttributeList = "BlockReadList,UpdateRate", AddRemovePrimCmds = "_BlockReadAdd,_BlockReadRemove", Width = 300 };
            public readonly aaDynamicAttributeList Items = new aaDynamicAttributeList();

            public DIEditor()
            {
                // Both lists go onto a page of MainTabControl in the constructor, so they are
                // already part of the form when the harness opens the editor.
                TabPage page = new TabPage();
                page.Controls.Add(Primitives);
                page.Controls.Add(Items);
                MainTabControl.TabPages.Add(page);
            }
        }

        [Fact]
        public void PrimitivesAndTheirItemsAreAddedAndSaved()
        {
            DIEditor editor = new DIEditor();
            using (var h = new EditorHarness(editor, Object))
            {
                editor.Primitives.AddList(new object[] { "BR1", "BR2" });
                Assert.Equal(2, editor.Primitives.Items.Count);
                Assert.Equal("1000", editor.Primitives.Items[1].SubItems[1].Text);

                // Items are edited for one primitive at a time. After SetPrimitive("BR2"), the
                // names and their paired addresses belong to BR2 and are saved as BR2.ItemList.
                editor.Items.SetPrimitive("BR2");
                editor.Items.AddList(new object[] { "Flow", "Level" }, new object[] { "D100", "D102" });
                Assert.Equal(2, editor.Items.Items.Count);
                Assert.Equal("D102", editor.Items.Items[1].SubItems[1].Text);

                Assert.True(h.Apply());
                Assert.Equal(new object[] { "BR1", "BR2" }, (object[])h.Saved("BlockReadList"));
                Assert.Equal(1000, h.Saved("BR2.UpdateRate"));
                Assert.Equal(new object[] { "Flow", "Level" }, (object[])h.Saved("BR2.ItemList"));

                // Adding a name that is already listed leaves the count at 2, and IsSuccess then
                // reports false.
                editor.Primitives.AddList(new object[] { "BR1" });
                Assert.False(editor.IsSuccess());
                Assert.Equal(2, editor.Primitives.Items.Count);
            }
        }
    }
}
