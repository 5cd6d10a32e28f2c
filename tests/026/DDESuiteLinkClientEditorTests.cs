/*
 * Tests the DDESuiteLinkClient editor's own settings over the same sample. These cover server
 * node, protocol and DDE logon, the connection alarm, the per-topic item list with its CSV import
 * and export, and how buttons follow locks and read-only mode. DI.Answer answers the dialogs the
 * editor opens in the order they appear, and its returned count checks how many opened. Typing
 * goes through DIEditor.Type, so each box's Leave handling runs as it would for a user.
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
    public class DDESuiteLinkClientEditorTests
    {
        /// <summary>
        /// readOnly is passed through to Editor.Open.
        /// </summary>
        private static DIEditor Open(System.Func<string, string> edit = null, bool readOnly = false)
        {
            return new DIEditor(new DDESuiteLinkClientEditor.DDESuiteLinkClientEditor(), "026-DDESLClient.xml", edit, readOnly);
        }

        [Fact]
        public void ServerProtocolLogonAndAlarmAreSaved()
        {
            using (DIEditor h = Open())
            {
                // The DDE login group starts disabled and is enabled by choosing the DDE protocol.
                // Clearing the default-user check then enables the user panel. The assertion
                // messages name the step that failed.
                Assert.False(h.Get<Control>("DDELoginGroupBox").Enabled);
                h.Get<ComboBox>("communicationProtocolComboBox").SelectedItem = "DDE";
                Assert.True(h.Get<Control>("DDELoginGroupBox").Enabled, "login group");
                Assert.False(h.Get<Control>("DDELoginUserInfoPanel").Enabled);
                h.Get<aaCheckBox>("DDEUseDefaultUserCheckBox").Checked = false;
                Assert.True(h.Get<Control>("DDELoginUserInfoPanel").Enabled, "user panel");
                h.Type(h.Get<TextBox>("DDEUserTextBox"), "operator");
                h.Type(h.Get<TextBox>("DDEDomainNameTextBox"), "PLANT");
                h.Get<aaCheckBox>("detectConnectionAlarmCheckBox").Checked = false;
                Assert.False(h.Get<Control>("detectConnectionAlarmGroupPanel").Enabled);
                // The browse dialog is answered by typing into its first text box and clicking OK.
                // The chosen node is then copied into serverNodeTextBox.
                DI.Answer(() => DI.ClickOn(h.Get<Button>("serverNodeBrowseButton")), form =>
                {
                    DI.All<TextBox>(form).First().Text = "plant-hmi2";
                    DI.Click("OK")(form);
                });
                Assert.Equal("plant-hmi2", h.Get<TextBox>("serverNodeTextBox").Text);
                Assert.True(h.Apply());
                Assert.Equal("DDE", h.Saved("CommunicationProtocol"));
                Assert.Equal(false, h.Saved("DDEUseDefaultUser"));
                Assert.Equal("operator", h.Saved("DDEUser"));
                Assert.Equal("PLANT", h.Saved("DDEDomainName"));
                Assert.Equal(false, h.Saved("ConnectionAlarm.Alarmed"));
                Assert.Equal("plant-hmi2", h.Saved("ServerNode"));
            }
        }

        [Fact]
        public void EachTopicShowsItsItems()
        {
            using (DIEditor h = Open())
            {
                aaDIPrimitiveListEx topics = h.Get<aaDIPrimitiveListEx>("scanGroupList");
                ListView items = h.Get<aaDynamicAttributeList>("scanGroupItemList");
                // Selecting a topic reloads the item list. tagname shows two items, with alias
                // names in column 0 and references in column 1. Recipe shows none, so export is
                // disabled and the header label names the topic.
                DI.Select(topics, "tagname");
                Assert.Equal(new[] { "Speed", "Level" }, DI.Texts(items));
                Assert.Equal(new[] { "Mixer1Speed", "Tank1Level" }, DI.Texts(items, 1));
                DI.Select(topics, "Recipe");
                Assert.Empty(items.Items);
                Assert.Equal("Associated attributes for Recipe:", h.Get<Label>("scanGroupAttributeHeadLabel").Text);
                Assert.False(h.Get<Button>("SGItemExportBtn").Enabled);
                ((aaDynamicAttributeList)items).AddList(new object[] { "Batch" }, new object[] { "RecipeBatch" });
                // Items added while Recipe is selected are saved under Recipe.ItemList.
                Assert.True(h.Apply());
                Assert.Equal(new object[] { "Batch" }, (object[])h.Saved("Recipe.ItemList"));
            }
        }

        [Fact]
        public void CsvImportChecksLinesSkipsDuplicatesAndAsksOnConflicts()
        {
            using (DIEditor h = Open())
            {
                string csv = Path.Combine(h.Folder, "items.csv");
                File.WriteAllLines(csv, new[]
                {
                    "\"Speed\",\"Mixer1Speed\"",      // duplicate: skipped
                    "\"Level\",\"Tank2Level\"",       // conflict: replaced (Yes)
                    "Temp,\"Mixer1Temp\"",            // new, name unquoted
                    "\"Flow, total\",\"Flow1,Sum\"",  // new, delimiters inside quotes
                    "no delimiter here",              // invalid
                    "\"Empty\",\"\"",                 // invalid: no reference
                });
                // The delimiter is read from SGDelimiterTextBox, and imported items go to the
                // topic selected at the time, so both are set before the import button is clicked.
                h.Get<TextBox>("SGDelimiterTextBox").Text = ",";
                DI.Select(h.Get<aaDIPrimitiveListEx>("scanGroupList"), "tagname");
                // Three dialogs are expected in this order: the Open file dialog, a message
                // confirmed with OK, and a Yes to the conflict on Level. A count of 3 shows that
                // no further dialog opened, so the duplicate Speed line raised none.
                int answered = DI.Answer(() => DI.ClickOn(h.Get<Button>("SGItemImportBtn")),
                    DI.File(csv, "Open"), DI.Click("OK"), DI.Click("Yes"));
                Assert.Equal(3, answered);
                // Both invalid lines are dropped, and quoted names keep the comma inside them.
                // Setting _AliasReference to an alias name and reading it back gives that alias's
                // reference. For example, "Level" gives "Tank2Level" because the conflict was
                // replaced.
                Assert.Equal(new object[] { "Speed", "Level", "Temp", "Flow, total" }, (object[])h.Data("tagname.ItemList"));
                h.Editor.SetData("tagname._AliasReference", "Level");
                Assert.Equal("Tank2Level", h.Data("tagname._AliasReference"));
                h.Editor.SetData("tagname._AliasReference", "Flow, total");
                Assert.Equal("Flow1,Sum", h.Data("tagname._AliasReference"));
            }
        }

        [Fact]
        public void ConflictKeptWhenTheUserSaysNo()
        {
            using (DIEditor h = Open())
            {
                string csv = Path.Combine(h.Folder, "items.csv");
                File.WriteAllLines(csv, new[] { "Level;Tank2Level" });
                h.Get<TextBox>("SGDelimiterTextBox").Text = ";";
                DI.Select(h.Get<aaDIPrimitiveListEx>("scanGroupList"), "tagname");
                // With No, only two dialogs open, and Level keeps its original reference,
                // Tank1Level.
                Assert.Equal(2, DI.Answer(() => DI.ClickOn(h.Get<Button>("SGItemImportBtn")), DI.File(csv, "Open"), DI.Click("No")));
                h.Editor.SetData("tagname._AliasReference", "Level");
                Assert.Equal("Tank1Level", h.Data("tagname._AliasReference"));
            }
        }

        [Fact]
        public void CsvExportWritesQuotedPairs()
        {
            using (DIEditor h = Open())
            {
                string csv = Path.Combine(h.Folder, "out.csv");
                h.Get<TextBox>("SGDelimiterTextBox").Text = ";";
                DI.Select(h.Get<aaDIPrimitiveListEx>("scanGroupList"), "tagname");
                Assert.Equal(1, DI.Answer(() => DI.ClickOn(h.Get<Button>("SGItemExportBtn")), DI.File(csv, "Save")));
                // Export writes one line per item in list order, with alias and reference each
                // quoted and joined by the delimiter.
                Assert.Equal(new[] { "\"Speed\";\"Mixer1Speed\"", "\"Level\";\"Tank1Level\"" }, File.ReadAllLines(csv));
            }
        }

        [Fact]
        public void ItemButtonsFollowTheListLockAndReadOnly()
        {
            // A lock on tagname.ItemList disables add and import only while tagname is selected.
            // Export stays enabled, and Recipe's add button stays enabled.
            using (DIEditor h = Open(xml => xml.Replace("<attribute name=\"tagname.ItemList\" type=\"string\">", "<attribute name=\"tagname.ItemList\" type=\"string\" lock=\"mxlockedinme\">")))
            {
                DI.Select(h.Get<aaDIPrimitiveListEx>("scanGroupList"), "Recipe");
                Assert.True(h.Get<Button>("addScanGroupItemButton").Enabled);
                DI.Select(h.Get<aaDIPrimitiveListEx>("scanGroupList"), "tagname");
                Assert.False(h.Get<Button>("addScanGroupItemButton").Enabled);
                Assert.False(h.Get<Button>("SGItemImportBtn").Enabled);
                Assert.True(h.Get<Button>("SGItemExportBtn").Enabled);
            }
            // Read-only mode disables adding and removing groups and importing items.
            using (DIEditor h = Open(readOnly: true))
            {
                DI.Select(h.Get<aaDIPrimitiveListEx>("scanGroupList"), "tagname");
                Assert.False(h.Get<Button>("addScanGroupButton").Enabled);
                Assert.False(h.Get<Button>("removeScanGroupButton").Enabled);
                Assert.False(h.Get<Button>("SGItemImportBtn").Enabled);
            }
        }

        [Fact]
        public void ImportAndExportImagesLoadFromTheFramework()
        {
            // The editor is built without a harness or Open. Its non-public image list is read by
            // reflection and must hold exactly one image, and the editor is disposed directly.
            DDESuiteLinkClientEditor.DDESuiteLinkClientEditor editor = new DDESuiteLinkClientEditor.DDESuiteLinkClientEditor();
            Assert.Single(((ImageList)typeof(DDESuiteLinkClientEditor.DDESuiteLinkClientEditor).GetField("m_ImportButtonImageList", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(editor)).Images);
            editor.Dispose();
        }
    }
}
