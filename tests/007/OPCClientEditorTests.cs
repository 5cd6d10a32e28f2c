/*
 * Drives the OPC client editor through the DIEditor harness loaded from 007-OPCClient.xml. Each
 * test sets controls, calls Apply and reads back saved attribute values by name. Dialogs opened by
 * clicks are handled by DI.Answer, whose return the tests compare with the number of handler
 * delegates they pass. The tests cover general settings, the server list without COM, browsing
 * items into a scan group, and CSV export and import between block read and block write lists.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ArchestraEditorFramework;
using DeviceIntegration;
using Xunit;

namespace ElleLix.Tests.DeviceIntegration
{
    [Collection("Editors")]
    public class OPCClientEditorTests
    {
        /// <summary>
        /// A new editor for each test, so edits from one test do not carry into another.
        /// </summary>
        private static DIEditor Open()
        {
            return new DIEditor(new OPCClientEditor.OPCClientEditor(), "007-OPCClient.xml");
        }

        [Fact]
        public void GeneralSettingsAreSaved()
        {
            using (DIEditor h = Open())
            {
                h.Get<aaCheckBox>("serverActivationCheckBox").Checked = false;
                h.Get<aaCheckBox>("detectRestartAlarmCheckBox").Checked = true;
                // Checking the restart alarm enables its group panel.
                Assert.True(h.Get<Control>("detectRestartAlarmGroupPanel").Enabled);
                h.Type(h.Get<TextBox>("connectionHeartbeatPeriodTextBox"), "2500");
                Assert.True(h.Apply());
                // Saved values keep their types: bool for check boxes, int for the heartbeat
                // period.
                Assert.Equal(false, h.Saved("ServerActivation"));
                Assert.Equal(true, h.Saved("RestartAlarm.Alarmed"));
                Assert.Equal(2500, h.Saved("ConnectionHeartbeatPeriod"));
            }
        }

        [Fact]
        public void ServerListWithoutComEndsInTheEditorsErrorHandling()
        {
            using (DIEditor h = Open())
            {
                ComboBox servers = h.Get<ComboBox>("serverNameComboBox");
                // The protected OnDropDown is invoked directly; the list stays empty, and the
                // server name from the sample file is saved unchanged.
                DI.Call(servers, "OnDropDown", System.EventArgs.Empty);
                Assert.Empty(servers.Items);
                Assert.True(h.Apply());
                Assert.Equal("Sim.OPCServer.1", h.Saved("ServerName"));
            }
        }

        [Fact]
        public void BrowsedItemsAreAddedOrReplaceTheSelectedReference()
        {
            using (DIEditor h = Open())
            {
                aaDIPrimitiveListEx groups = h.Get<aaDIPrimitiveListEx>("scanGroupList");
                aaDynamicAttributeList items = h.Get<aaDynamicAttributeList>("scanGroupItemList");
                DI.Select(groups, "Fast");
                // With no item selected, browsing adds the picked items instead of replacing a
                // reference.
                items.SelectedItems.Clear();
                Button browse = h.Get<Button>("browseTagButton");
                // The list shows the button beside the cell being edited; each browse hides it.
                browse.VisibleChanged += delegate { browse.Visible = true; };
                // The VisibleChanged handler added above shows the button again whenever a browse
                // hides it, so it can be clicked again.
                browse.Show();
                Assert.Equal(1, DI.Answer(() => DI.ClickOn(browse), DI.PickAll()));
                // All seven browsed items are added in the browser's order; column 1 holds each
                // item's reference.
                Assert.Equal(new[] { "Speed", "Temperature", "Mixer1.Speed", "Mixer1.Temperature", "Mixer1.Running", "Tank1.Level", "Tank1.HighLevel" }, DI.Texts(items));
                Assert.Equal("Tank1.Level", DI.Texts(items, 1)[5]);

                // With one item selected, the browser is single-select and its choice replaces
                // that item's reference.
                DI.Select(items, "Speed");
                Assert.Equal(1, DI.Answer(() => DI.ClickOn(browse), form =>
                {
                    ListBox list = DI.All<ListBox>(form).First();
                    Assert.Equal(SelectionMode.One, list.SelectionMode);
                    list.SelectedItem = "Tank1.Level";
                    DI.Click("OK")(form);
                }));
                Assert.Equal("Tank1.Level", items.Items[0].SubItems[1].Text);
                h.Editor.SetData("Fast._AliasReference", "Speed");
                // After SetData with "Speed", the reference read back under the same name is
                // "Tank1.Level".
                Assert.Equal("Tank1.Level", h.Data("Fast._AliasReference"));

                items.SelectedItems.Clear();
                // Picking all items again, with a second dialog closed by OK, leaves seven items,
                // so names already present are not added twice.
                Assert.Equal(2, DI.Answer(() => DI.ClickOn(browse), DI.PickAll(), DI.Click("OK")));
                Assert.Equal(7, items.Items.Count);
            }
        }

        [Fact]
        public void BlockReadsAndWritesHaveTheirItemsAndCsvRoundTrips()
        {
            using (DIEditor h = Open())
            {
                DI.Select(h.Get<aaDynamicPrimitiveList>("blockReadList"), "Status");
                // The sample "Status" block read has the one item Level, referring to Tank1.Level.
                Assert.Equal(new[] { "Level" }, DI.Texts(h.Get<ListView>("blockReadItemList")));
                Assert.Equal(new[] { "Tank1.Level" }, DI.Texts(h.Get<ListView>("blockReadItemList"), 1));
                string csv = Path.Combine(h.Folder, "status.csv");
                // Both the export and the import use ',' so the file written by Save can be read
                // back by Open.
                h.Get<TextBox>("BRDelimiterTextBox").Text = ",";
                Assert.Equal(1, DI.Answer(() => DI.ClickOn(h.Get<Button>("BRItemExportBtn")), DI.File(csv, "Save")));

                DI.Select(h.Get<aaDynamicPrimitiveList>("blockWriteList"), "Setpoints");
                h.Get<TextBox>("BWDelimiterTextBox").Text = ",";
                Assert.Equal(1, DI.Answer(() => DI.ClickOn(h.Get<Button>("BWItemImportBtn")), DI.File(csv, "Open")));
                Assert.Equal(new[] { "Level" }, DI.Texts(h.Get<ListView>("blockWriteItemList")));
                Assert.True(h.Apply());
                Assert.Equal(new object[] { "Level" }, (object[])h.Saved("Setpoints.ItemList"));
                // Each alias database entry joins the item name, '@' and the '&'-prefixed
                // reference with tabs.
                Assert.Equal(new object[] { "Level\t@\t&Tank1.Level" }, (object[])h.Saved("Setpoints.AliasDatabase"));
            }
        }
    }
}
