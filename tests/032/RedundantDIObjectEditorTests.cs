/*
 * Tests the redundant device integration editor through DIEditor on the 032 sample; the edit
 * callback can rewrite the XML before it loads. Tests raise OnDropDown through DI.Call before
 * reading or selecting a source combo's items. Scan groups and block reads are added directly to
 * the primitive lists and selected before the buttons that act on the selected entry are clicked.
 */
using System.Linq;
using System.Windows.Forms;
using ArchestraEditorFramework;
using Xunit;

namespace ElleLix.Tests.DeviceIntegration
{
    [Collection("Editors")]
    public class RedundantDIObjectEditorTests
    {
        /// <summary>
        /// edit receives the sample's XML text and returns the text to load.
        /// </summary>
        private static DIEditor Open(System.Func<string, string> edit = null)
        {
            return new DIEditor(new _RedundantDIObjectEditor(), "032-RedundantDI.xml", edit);
        }

        [Fact]
        public void SourcesListTheGalaxysDIObjectsButNotItself()
        {
            // Renaming the object to OPCClient_Mixer2 gives it the name of a DI object, and the
            // object must then be left out of its own source list.
            using (DIEditor h = Open(xml => xml.Replace("tagname=\"RedundantDI_Mixer\"", "tagname=\"OPCClient_Mixer2\"")))
            {
                ComboBox primary = h.Get<ComboBox>("aaPrimaryDIObject");
                DI.Call(primary, "OnDropDown", System.EventArgs.Empty);
                string[] sources = primary.Items.Cast<object>().Select(o => o.ToString()).ToArray();
                Assert.Contains("OPCClient_Mixer1", sources);
                Assert.Contains("InTouchProxy_001", sources);
                Assert.DoesNotContain("OPCClient_Mixer2", sources);
                // The list is compared with an ordinal sort of itself, so it must already be in
                // ordinal order.
                Assert.Equal(sources.OrderBy(s => s, System.StringComparer.Ordinal), sources);
            }
        }

        [Fact]
        public void SourcesConnectionAndSwitchoverAlarmsAreSaved()
        {
            using (DIEditor h = Open())
            {
                ComboBox backup = h.Get<ComboBox>("aaBackupDIObject");
                DI.Call(backup, "OnDropDown", System.EventArgs.Empty);
                // The drop-down is raised first, so that the backup source being selected is among
                // the combo's items.
                backup.SelectedItem = "InTouchProxy_001";
                h.Get<aaCheckBox>("detectSwitchoverAlarmCheckBox").Checked = true;
                // restartMaxTextBox is saved under SwitchMax as the integer 5.
                h.Type(h.Get<TextBox>("restartMaxTextBox"), "5");
                Assert.True(h.Apply());
                Assert.Equal("InTouchProxy_001", h.Saved("DISourceBackup"));
                Assert.Equal(true, h.Saved("SwitchoverAlarm.Alarmed"));
                Assert.Equal(5, h.Saved("SwitchMax"));
            }
        }

        [Fact]
        public void TheAttributeBrowserPicksASource()
        {
            using (DIEditor h = Open())
            {
                ComboBox primary = h.Get<ComboBox>("aaPrimaryDIObject");
                // Focus comes before Alt+N is passed to OnKeyDown to open the attribute browser.
                // The browser starts on the current primary, and picking another source updates
                // DISourcePrimary in the editor data, read with Data rather than Saved.
                primary.Focus();
                Assert.Equal(1, DI.Answer(() => DI.Call(primary, "OnKeyDown", new KeyEventArgs(Keys.Alt | Keys.N)), form =>
                {
                    ListBox list = DI.All<ListBox>(form).First();
                    Assert.Equal("OPCClient_Mixer1", list.SelectedItem);
                    list.SelectedItem = "InTouchProxy_001";
                    DI.Click("OK")(form);
                }));
                Assert.Equal("InTouchProxy_001", h.Data("DISourcePrimary"));
            }
        }

        [Fact]
        public void AttributesAreCopiedFromPrimaryAndBackupWithoutDuplicates()
        {
            using (DIEditor h = Open())
            {
                aaDynamicPrimitiveList groups = h.Get<aaDynamicPrimitiveList>("scanGroupList");
                // A "Fast" scan group is added and selected so the copy buttons act on it.
                groups.AddList(new object[] { "Fast" });
                DI.Select(groups, "Fast");
                DI.ClickOn(h.Get<Button>("btnCopySGAttrFromPrimary"));
                // The primary gives Speed and Temperature, and the backup adds only Running,
                // skipping duplicates. Copying from the backup again adds nothing and shows one
                // dialog, closed with OK, leaving three items.
                Assert.Equal(new object[] { "Speed", "Temperature" }, (object[])h.Data("Fast.ItemList"));
                DI.ClickOn(h.Get<Button>("btnCopySGAttrFromBackup"));
                Assert.Equal(new object[] { "Speed", "Temperature", "Running" }, (object[])h.Data("Fast.ItemList"));
                Assert.Equal(new[] { "Speed", "Temperature", "Running" }, DI.Texts(h.Get<ListView>("scanGroupItemList")));
                Assert.Equal(1, DI.Answer(() => DI.ClickOn(h.Get<Button>("btnCopySGAttrFromBackup")), DI.Click("OK")));
                Assert.Equal(3, ((object[])h.Data("Fast.ItemList")).Length);
            }
        }

        [Fact]
        public void CommonPrimitivesOfBothSourcesAreCopied()
        {
            using (DIEditor h = Open())
            {
                aaDynamicPrimitiveList groups = h.Get<aaDynamicPrimitiveList>("scanGroupList");
                Form shown = null;
                // btnCopySC opens a CommonPrimitives form whose last list shows the groups both
                // sources share, here only Fast. OK adds Fast after the default group, which is
                // saved as an empty string.
                Assert.Equal(1, DI.Answer(() => DI.ClickOn(h.Get<Button>("btnCopySC")), form =>
                {
                    shown = form;
                    Assert.Equal(new[] { "Fast" }, DI.All<ListBox>(form).Last().Items.Cast<object>().Select(o => o.ToString()));
                    DI.Click("OK")(form);
                }));
                Assert.IsType<RedundantDIObjectEditor.CommonPrimitives>(shown);
                Assert.Equal(new[] { "<Default>", "Fast" }, DI.Texts(groups));
                Assert.True(h.Apply());
                Assert.Equal(new object[] { "", "Fast" }, (object[])h.Saved("ScanGroupList"));
            }
        }

        [Fact]
        public void TheItemListLockIsMirroredOnTheAliasDatabase()
        {
            // Under the $ tag name, locking the block-read item list sets the lock "mxlockedinme"
            // on both Status.ItemList and Status.AliasDatabase.
            using (DIEditor h = Open(xml => xml.Replace("tagname=\"RedundantDI_Mixer\"", "tagname=\"$RedundantDI_Mixer\"")))
            {
                aaDynamicPrimitiveList reads = h.Get<aaDynamicPrimitiveList>("blockReadList");
                reads.AddList(new object[] { "Status" });
                DI.Select(reads, "Status");
                DI.ClickOn(h.Get<Control>("BRAttrListLock"));
                Assert.Equal("mxlockedinme", h.Data("Status.ItemList", "lock"));
                Assert.Equal("mxlockedinme", h.Data("Status.AliasDatabase", "lock"));
            }
        }
    }
}
