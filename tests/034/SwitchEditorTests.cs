/*
 * Tests the Switch editor by loading a sample XML object into EditorHarness, working its controls
 * as a user would, and checking which fields are enabled and what Apply saves. Open rewrites the
 * sample text before loading: the AccessMode value, the basedOn template, an optional readonly
 * attribute and an optional lock on the input source reference. ReferenceBox reaches the text box
 * nested inside a reference field so text can be typed into it. ItemsExtensions.Cast copies combo
 * items into an array that xUnit can compare as a sequence.
 */
using System.IO;
using System.Windows.Forms;
using ArchestraEditorFramework;
using ElleLix.Tests.Editors;
using Xunit;

namespace ElleLix.Tests.Switch
{
    /// <summary>
    /// Joining the "Editors" collection makes xUnit run these tests one after another with the
    /// other editor tests, not in parallel.
    /// </summary>
    [Collection("Editors")]
    public class SwitchEditorTests
    {
        /// <summary>
        /// Each Replace needs the sample's exact attribute text. If the sample spells it
        /// differently, nothing is replaced and the editor opens with the sample's own values.
        /// </summary>
        private static EditorHarness Open(string access = "ReadWrite", string basedOn = "$Switch", string inputLock = null, bool readOnlyObject = false)
        {
            string xml = File.ReadAllText(EditorHarness.SampleFile("034-Switch.xml"))
                .Replace("name=\"AccessMode\" type=\"string\" value=\"ReadWrite\"", "name=\"AccessMode\" type=\"string\" value=\"" + access + "\"")
                .Replace("basedOn=\"$Switch\"", "basedOn=\"" + basedOn + "\"" + (readOnlyObject ? " readonly=\"true\"" : ""));
            if (inputLock != null)
            {
                // The lock attribute goes on the element whose value is the input reference
                // PLC1.Valve1.Open.
                xml = xml.Replace("value=\"PLC1.Valve1.Open\"", "value=\"PLC1.Valve1.Open\" lock=\"" + inputLock + "\"");
            }
            return new EditorHarness(new SwitchEditor.SwitchEditor(), xml);
        }

        private static bool Enabled(EditorHarness h, string field)
        {
            return h.Get<Control>(field).Enabled;
        }

        /// <summary>The text box inside a reference field.</summary>
        internal static TextBox ReferenceBox(EditorHarness h, string field)
        {
            // Only direct children of the field are searched, and the first TextBox found is
            // returned. The method returns null if the field holds none.
            foreach (Control c in h.Get<Control>(field).Controls)
            {
                if (c is TextBox box)
                {
                    return box;
                }
            }
            return null;
        }

        [Fact]
        public void AccessModeSetsSourceDestinationAndPV()
        {
            using (EditorHarness h = Open())
            {
                // In the sample's ReadWrite mode only the input source is editable. The output
                // destination stays off until the different-destination box is checked, and PV is
                // off.
                Assert.True(Enabled(h, "textPVInputInputSource"), "input source");
                Assert.False(Enabled(h, "textPVOutputOutputDest"), "output destination");
                Assert.False(Enabled(h, "comboPV"), "PV");

                h.Get<aaCheckBox>("checkDifferentOutputDest").Checked = true;
                Assert.True(Enabled(h, "textPVOutputOutputDest"), "output destination, different");
                h.Type(ReferenceBox(h, "textPVOutputOutputDest"), "PLC1.Valve1.Cmd");

                // WriteOnly reverses that: the input source and the different-destination box go
                // off, and PV becomes settable.
                h.Get<ComboBox>("comboAccessMode").SelectedItem = "WriteOnly";
                Assert.False(Enabled(h, "textPVInputInputSource"), "input source, write only");
                Assert.False(Enabled(h, "checkDifferentOutputDest"), "different destination, write only");
                Assert.True(Enabled(h, "comboPV"), "PV, write only");

                h.Get<ComboBox>("comboAccessMode").SelectedItem = "ReadOnly";
                Assert.True(Enabled(h, "textPVInputInputSource"), "input source, read only");
                Assert.False(Enabled(h, "textPVOutputOutputDest"), "output destination, read only");

                // Apply still saves DiffOutputDest and the typed output destination, even though
                // ReadOnly has just disabled that field.
                Assert.True(h.Apply());
                Assert.Equal("ReadOnly", h.Saved("AccessMode"));
                Assert.Equal(true, h.Saved("DiffOutputDest"));
                Assert.Equal("PLC1.Valve1.Cmd", h.Saved("PV.Output.OutputDest"));
            }
        }

        [Fact]
        public void StateNamesRefillThePVCombos()
        {
            using (EditorHarness h = Open("WriteOnly"))
            {
                ComboBox pv = h.Get<ComboBox>("comboPV");
                // The combo lists the two state names in order and starts on the first one.
                Assert.Equal(new object[] { "Closed", "Open" }, pv.Items.Cast());
                Assert.Equal("Closed", pv.Text);

                // Typing a new second state name rebuilds both the PV and alarm-state combos. The
                // alarm-state selection follows onto the renamed item "Opened".
                h.Type(h.Get<TextBox>("textStateNames2"), "Opened");
                Assert.Equal(new object[] { "Closed", "Opened" }, pv.Items.Cast());
                Assert.Equal(new object[] { "Closed", "Opened" }, h.Get<ComboBox>("comboPVAlarmState").Items.Cast());
                Assert.Equal("Opened", h.Get<ComboBox>("comboPVAlarmState").Text);

                pv.SelectedItem = "Opened";
                Assert.True(h.Apply());
                Assert.Equal(new object[] { "Closed", "Opened" }, h.Saved("StateNames"));
                Assert.Equal("Opened", h.Saved("PV"));
                Assert.Equal("Opened", h.Saved("PV.AlarmState"));
            }
        }

        [Fact]
        public void HistoryAndDataChangeEvents()
        {
            using (EditorHarness h = Open())
            {
                Assert.True(Enabled(h, "textPVForceStoragePeriod"));
                // The typed text "60000" is expected back as the integer 60000 in the saved value.
                h.Type(h.Get<TextBox>("textPVForceStoragePeriod"), "60000");
                h.Get<aaCheckBox>("checkPVLogDataChangeEvent").Checked = true;
                // Clearing Historized disables the whole history group, but Apply still saves the
                // values entered before it.
                h.Get<aaCheckBox>("checkPVHistorized").Checked = false;
                Assert.False(Enabled(h, "groupPVHistorized"));
                Assert.True(h.Apply());
                Assert.Equal(false, h.Saved("PV.Historized"));
                Assert.Equal(60000, h.Saved("PV.ForceStoragePeriod"));
                Assert.Equal(true, h.Saved("PV.LogDataChangeEvent"));
            }
        }

        [Fact]
        public void AlarmStateIsSetOnceAlarmed()
        {
            using (EditorHarness h = Open())
            {
                // The state-alarm group stays off until Alarmed is checked.
                Assert.False(Enabled(h, "groupPVStateAlarm"));
                h.Get<aaCheckBox>("checkAlarmStateAlarmed").Checked = true;
                Assert.True(Enabled(h, "groupPVStateAlarm"));
                Assert.True(Enabled(h, "comboPVAlarmState"));
                h.Get<ComboBox>("comboPVAlarmState").SelectedItem = "Closed";
                h.Type(h.Get<TextBox>("textPVAlarmStatePriority"), "100");
                Assert.True(h.Apply());
                Assert.Equal(true, h.Saved("PV.AlarmState.Alarmed"));
                Assert.Equal("Closed", h.Saved("PV.AlarmState"));
                Assert.Equal(100, h.Saved("PV.AlarmState.Priority"));
            }
        }

        [Fact]
        public void LockedInParentFieldsStayOff()
        {
            using (EditorHarness h = Open("ReadOnly", inputLock: "mxlockedinparent"))
            {
                // With the mxlockedinparent lock, both the input source field and its label must
                // be disabled.
                Assert.Equal(3, h.Get<aaLockIcon>("lockPVInputInputSource").GetLockState());
                Assert.False(Enabled(h, "textPVInputInputSource"));
                Assert.False(Enabled(h, "labelPVInputInputSource"));
            }
        }

        [Fact]
        public void DifferentDestinationIsOffForItsOwnTemplateOrAReadOnlyObject()
        {
            using (EditorHarness h = Open())
            {
                Assert.True(Enabled(h, "checkDifferentOutputDest"));
            }
            // On the $Switch_Valve template, the different-destination box and its lock are both
            // off. On a readonly object, the lock icons go off as well.
            using (EditorHarness h = Open(basedOn: "$Switch_Valve"))
            {
                Assert.False(Enabled(h, "checkDifferentOutputDest"));
                Assert.False(Enabled(h, "lockDifferentOutputDest"));
            }
            using (EditorHarness h = Open(readOnlyObject: true))
            {
                Assert.False(Enabled(h, "checkDifferentOutputDest"));
                Assert.False(Enabled(h, "lockPVInputInputSource"));
            }
        }
    }

    internal static class ItemsExtensions
    {
        /// <summary>
        /// CopyTo fills the array in item order, so the array matches the order the combo shows.
        /// </summary>
        public static object[] Cast(this ComboBox.ObjectCollection items)
        {
            object[] all = new object[items.Count];
            items.CopyTo(all, 0);
            return all;
        }
    }
}
