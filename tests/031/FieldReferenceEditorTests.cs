/*
 * Tests the field reference editor on a sample XML whose tag name, Datatype and AccessMode are
 * swapped in by string replacement before loading. The default tag name begins with $ and leaves
 * controls such as the data type panel and security icon enabled; FieldRef_001 disables them.
 * Tests check which controls are enabled after changing combo boxes, then apply and read back the
 * saved attributes.
 */
using System.IO;
using System.Windows.Forms;
using ArchestraEditorFramework;
using ElleLix.Tests.Editors;
using Xunit;

namespace ElleLix.Tests.FieldReference
{
    [Collection("Editors")]
    public class FieldReferenceEditorTests
    {
        private static EditorHarness Open(string tagname = "$FieldRef_Flow", string datatype = "Float", string access = "ReadWrite")
        {
            // Each Replace must match the sample's text exactly, including attribute order and
            // quoting. If the sample differs, the Replace matches nothing and the sample's own
            // value stays.
            string xml = File.ReadAllText(EditorHarness.SampleFile("031-FieldRef.xml"))
                .Replace("tagname=\"$FieldRef_Flow\"", "tagname=\"" + tagname + "\"")
                .Replace("name=\"Datatype\" type=\"string\" value=\"Float\"", "name=\"Datatype\" type=\"string\" value=\"" + datatype + "\"")
                .Replace("name=\"AccessMode\" type=\"string\" value=\"ReadWrite\"", "name=\"AccessMode\" type=\"string\" value=\"" + access + "\"");
            return new EditorHarness(new FieldReferenceEditor.FieldReferenceEditor(), xml);
        }

        private static bool Enabled(EditorHarness h, string field)
        {
            return h.Get<Control>(field).Enabled;
        }

        [Fact]
        public void DataTypeIsChosenInTemplatesOnly()
        {
            using (EditorHarness h = Open())
            {
                Assert.True(Enabled(h, "dataTypePanel"), "dataTypePanel");
                // Datatype, engineering units and the log-change flag are saved as Datatype,
                // PV.EngUnits and PV.LogDataChangeEvent.
                h.Get<ComboBox>("combo_Datatype").SelectedItem = "Double";
                h.Get<TextBox>("text_PVEngUnits").Text = "l/s";
                h.Get<aaCheckBox>("check_PVLogDataChangeEvent").Checked = true;
                Assert.True(h.Apply());
                Assert.Equal("Double", h.Saved("Datatype"));
                Assert.Equal("l/s", h.Saved("PV.EngUnits"));
                Assert.Equal(true, h.Saved("PV.LogDataChangeEvent"));
            }
            using (EditorHarness h = Open("FieldRef_001"))
            {
                Assert.False(Enabled(h, "dataTypePanel"), "dataTypePanel");
            }
        }

        [Fact]
        public void StringAndBooleanDisableTheNumericHistoryFields()
        {
            using (EditorHarness h = Open())
            {
                Assert.True(Enabled(h, "historizePVGroupBox"), "historizePVGroupBox");
                Assert.True(Enabled(h, "trendHiPanel"), "trendHiPanel");
                // Choosing String disables the trend limit, deadband, numeric history and
                // interpolation panels but leaves the historize check box usable. Switching to
                // Integer enables them again, so the editor re-evaluates on each data type change.
                h.Get<ComboBox>("combo_Datatype").SelectedItem = "String";
                foreach (string panel in new[] { "trendHiPanel", "trendLoPanel", "valueDeadbandPanel", "PVnumericHistoryPanel", "PVhistoryInterpolationPanel" })
                {
                    Assert.False(Enabled(h, panel), panel);
                }
                Assert.True(Enabled(h, "historzePVCheckBox"), "historzePVCheckBox");
                h.Get<ComboBox>("combo_Datatype").SelectedItem = "Integer";
                Assert.True(Enabled(h, "trendHiPanel"), "trendHiPanel");
                Assert.True(Enabled(h, "PVhistoryInterpolationPanel"), "PVhistoryInterpolationPanel");
            }
        }

        [Fact]
        public void TimeTypeDisablesHistory()
        {
            using (EditorHarness h = Open())
            {
                // Choosing Time both unchecks and disables the historize box, disables its group,
                // and Apply then saves PV.Historized as false.
                h.Get<ComboBox>("combo_Datatype").SelectedItem = "Time";
                Assert.False(h.Get<aaCheckBox>("historzePVCheckBox").Checked);
                Assert.False(Enabled(h, "historzePVCheckBox"), "historzePVCheckBox");
                Assert.False(Enabled(h, "historizePVGroupBox"), "historizePVGroupBox");
                Assert.True(h.Apply());
                Assert.Equal(false, h.Saved("PV.Historized"));
                Assert.Equal("Time", h.Saved("Datatype"));
            }
            // A point stored as time opens with history turned off as well.
            using (EditorHarness h = Open(datatype: "Time"))
            {
                Assert.False(h.Get<aaCheckBox>("historzePVCheckBox").Checked);
                Assert.False(Enabled(h, "historzePVCheckBox"), "historzePVCheckBox");
            }
        }

        [Fact]
        public void AccessModeEnablesInputSourceAndOutputDestination()
        {
            // ReadOnly enables input source but not output destination or the PV text. WriteOnly
            // flips all three.
            using (EditorHarness h = Open(access: "ReadOnly"))
            {
                Assert.True(Enabled(h, "inputSourcePanel"), "inputSourcePanel");
                Assert.False(Enabled(h, "outputDestPanel"), "outputDestPanel");
                Assert.False(Enabled(h, "text_PV"), "text_PV");

                h.Get<ComboBox>("combo_AccessMode").SelectedItem = "WriteOnly";
                Assert.False(Enabled(h, "inputSourcePanel"), "inputSourcePanel");
                Assert.True(Enabled(h, "outputDestPanel"), "outputDestPanel");
                Assert.True(Enabled(h, "text_PV"), "text_PV");

                // ReadWrite enables input source but keeps output destination off until
                // differentOutputDestCheckBox is checked.
                h.Get<ComboBox>("combo_AccessMode").SelectedItem = "ReadWrite";
                Assert.True(Enabled(h, "inputSourcePanel"), "inputSourcePanel");
                Assert.False(Enabled(h, "outputDestPanel"), "outputDestPanel");
                h.Get<aaCheckBox>("differentOutputDestCheckBox").Checked = true;
                Assert.True(Enabled(h, "outputDestPanel"), "outputDestPanel");

                // The second reference box holds the output destination and is saved as
                // PV.Output.OutputDest, alongside DiffOutputDest.
                h.Get<aaTextBoxMxReference>("aaTextBoxMxReference2").Text = "PLC1.Flow.SP";
                Assert.True(h.Apply());
                Assert.Equal("ReadWrite", h.Saved("AccessMode"));
                Assert.Equal(true, h.Saved("DiffOutputDest"));
                Assert.Equal("PLC1.Flow.SP", h.Saved("PV.Output.OutputDest"));
            }
        }

        [Fact]
        public void SecurityIconOnlyInTemplates()
        {
            using (EditorHarness h = Open())
            {
                Assert.True(Enabled(h, "security_PV"), "security_PV");
            }
            // The same sample under a tag name without $ must disable the security icon.
            using (EditorHarness h = Open("FieldRef_001"))
            {
                Assert.False(Enabled(h, "security_PV"), "security_PV");
            }
        }
    }
}
