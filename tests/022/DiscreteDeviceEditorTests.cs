/*
 * Opens the discrete device editor on a sample XML object through EditorHarness, changes its
 * controls the way a user would, and checks both the enabling of dependent panels and the values
 * Apply writes back. Open rewrites the sample text before loading: it can change the tagname and
 * can add a lock attribute to the input count, input names and field-input map. Controls are found
 * by field name with Get and filled with Type. Saved reads an attribute from what Apply stored,
 * or, with a second argument, a named part of it. Map and Items read the field-input-to-PV map
 * combo boxes, whose item lists follow the state names and optional states.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ArchestraEditorFramework;
using ElleLix.Tests.Editors;
using Xunit;

namespace ElleLix.Tests.DiscreteDevice
{
    /// <summary>
    /// Tests in the same xUnit collection do not run in parallel, so editor tests run one after
    /// another.
    /// </summary>
    [Collection("Editors")]
    public class DiscreteDeviceEditorTests
    {
        /// <summary>
        /// Plain string replacement on the sample text. With countLocks "mxlocked", name="InputCnt"
        /// type= becomes lock="mxlocked" name="InputCnt" type=. The same happens for InputNames and
        /// FieldInputToPVMap. The default tagname replaces the text with itself, leaving the sample
        /// unchanged.
        /// </summary>
        private static EditorHarness Open(string tagname = "$DiscreteDevice_Valve", string countLocks = null)
        {
            string xml = File.ReadAllText(EditorHarness.SampleFile("022-DiscreteDevice.xml"))
                .Replace("tagname=\"$DiscreteDevice_Valve\"", "tagname=\"" + tagname + "\"");
            if (countLocks != null)
            {
                foreach (string name in new[] { "InputCnt", "InputNames", "FieldInputToPVMap" })
                {
                    xml = xml.Replace("name=\"" + name + "\" type=", "lock=\"" + countLocks + "\" name=\"" + name + "\" type=");
                }
            }
            return new EditorHarness(new DiscreteDeviceEditor.DiscreteDeviceEditor(), xml);
        }

        /// <summary>
        /// Map rows are numbered from 1 in the control names; row 5 is fieldInputToPVMap5ComboBox.
        /// </summary>
        private static ComboBox Map(EditorHarness h, int row)
        {
            return h.Get<ComboBox>("fieldInputToPVMap" + row + "ComboBox");
        }

        /// <summary>
        /// Items are turned into text with ToString, so lists compare as strings whatever objects
        /// the combo holds.
        /// </summary>
        private static string[] Items(ComboBox box)
        {
            return box.Items.Cast<object>().Select(i => i.ToString()).ToArray();
        }

        [Fact]
        public void CommandFeedbackStatisticsAndHistory()
        {
            using (EditorHarness h = Open())
            {
                // Unchecking the command option disables the outputs and control-mode groups.
                // Unchecking feedback disables inputs and PV override.
                h.Get<aaCheckBox>("hasCmdCheckBox").Checked = false;
                Assert.False(h.Get<Control>("outputsGroupBox").Enabled);
                Assert.False(h.Get<Control>("controlModeGroupBox").Enabled);
                h.Get<aaCheckBox>("hasFeedbackCheckBox").Checked = false;
                Assert.False(h.Get<Control>("inputsGroupBox").Enabled);
                Assert.False(h.Get<Control>("PVOverrideGroupBox").Enabled);
                h.Get<aaCheckBox>("statsEnabledCheckBox").Checked = false;
                h.Get<aaCheckBox>("cmdHistorizedCheckBox").Checked = true;
                h.Get<aaCheckBox>("PVLogDataChangeEventCheckBox").Checked = true;
                // Apply must succeed before Saved is read. Saved returns typed values, so booleans
                // and numbers are compared as such, not as text.
                Assert.True(h.Apply());
                Assert.Equal(false, h.Saved("hasCmd"));
                Assert.Equal(false, h.Saved("HasFeedback"));
                Assert.Equal(false, h.Saved("Stats.Enabled"));
                Assert.Equal(true, h.Saved("Cmd.Historized"));
                Assert.Equal(true, h.Saved("PV.LogDataChangeEvent"));
            }
        }

        [Fact]
        public void StateNamesAndTheOptionalStates()
        {
            using (EditorHarness h = Open())
            {
                // With the default options the map lists four states and the Active2 panel is off.
                Assert.Equal(new[] { "Closed", "Open", "Moving", "Fault" }, Items(Map(h, 1)));
                Assert.False(h.Get<Control>("secondActiveStatePanel").Enabled);

                h.Get<aaCheckBox>("enableStateActive2CheckBox").Checked = true;
                Assert.True(h.Get<Control>("secondActiveStatePanel").Enabled);
                // Enabling Active2 inserts it after the first two states. Row 16 lies beyond the
                // rows the current input count enables, yet its list is updated too.
                Assert.Equal(new[] { "Closed", "Open", "Active2", "Moving", "Fault" }, Items(Map(h, 16)));

                // Renaming a state updates every map list. Row 3, which had that state selected,
                // shows the new name and saves it into FieldInputToPVMap[3].
                h.Type(h.Get<TextBox>("firstActiveStateTextBox"), "Opened");
                Assert.Equal(new[] { "Closed", "Opened", "Active2", "Moving", "Fault" }, Items(Map(h, 2)));
                Assert.Equal("Opened", Map(h, 3).Text);

                Assert.True(h.Apply());
                Assert.Equal(true, h.Saved("EnableStateActive2"));
                Assert.Equal("Opened", h.Saved("StateNames[2]"));
                Assert.Equal("Opened", h.Saved("FieldInputToPVMap[3]"));
            }
        }

        [Fact]
        public void TransitionOffRemovesItFromTheMaps()
        {
            using (EditorHarness h = Open())
            {
                // Row 1 starts on Moving. Turning the transition state off removes Moving from
                // every list and row 1 falls back to Fault. Turning it back on restores Moving to
                // the lists but not to the row, so Fault is saved.
                Assert.Equal("Moving", Map(h, 1).Text);
                h.Get<aaCheckBox>("enableStateTransitionCheckBox").Checked = false;
                Assert.False(h.Get<Control>("transitionStatePanel").Enabled);
                Assert.Equal(new[] { "Closed", "Open", "Fault" }, Items(Map(h, 1)));
                Assert.Equal("Fault", Map(h, 1).Text);

                h.Get<aaCheckBox>("enableStateTransitionCheckBox").Checked = true;
                Assert.Equal(new[] { "Closed", "Open", "Moving", "Fault" }, Items(Map(h, 1)));
                Assert.True(h.Apply());
                Assert.Equal("Fault", h.Saved("FieldInputToPVMap[1]"));
                Assert.Equal(true, h.Saved("EnableStateInTransition"));
            }
        }

        [Fact]
        public void InputCountSetsTheMapRows()
        {
            using (EditorHarness h = Open())
            {
                // Enabled map rows follow 2 to the power of the input count. With 2 inputs, rows 1
                // to 4 are enabled and row 5 is not. Setting 3 enables rows 1 to 8.
                Assert.True(Map(h, 4).Enabled);
                Assert.False(Map(h, 5).Enabled);
                Assert.False(h.Get<Control>("input3HorizontalPanel").Enabled);
                // Height captured at 2 inputs. Going to 3 adds four rows, so the panel must grow
                // by four times the initial combo height, read from the editor's field.
                int rows2 = h.Get<Control>("inputCombinationsPanel").Height;

                h.Get<NumericUpDown>("inputCntNumericUpDown").Value = 3;
                Assert.True(Map(h, 8).Enabled);
                Assert.False(Map(h, 9).Enabled);
                Assert.True(h.Get<Control>("input3HorizontalPanel").Enabled);
                Assert.Equal(rows2 + 4 * (int)h.Get<object>("initialFieldInputToPVMapComboBoxHeight"), h.Get<Control>("inputCombinationsPanel").Height);

                Map(h, 5).SelectedItem = "Open";
                h.Type(h.Get<TextBox>("Input3NameTextBox"), "ZSM");
                Assert.True(h.Apply());
                Assert.Equal(3, h.Saved("InputCnt"));
                Assert.Equal("Open", h.Saved("FieldInputToPVMap[5]"));
                Assert.Equal("ZSM", h.Saved("InputNames[3]"));
            }
        }

        [Fact]
        public void RenamingAnInputOrOutputRebindsItsReference()
        {
            using (EditorHarness h = Open())
            {
                // Renaming input 1 to ZSC rebinds its reference box to ZSC.InputSource and keeps
                // the reference text. After Apply, the value is stored under the new name and
                // nothing is stored under Input1.InputSource.
                h.Type(h.Get<TextBox>("Input1NameTextBox"), "ZSC");
                Assert.Equal("ZSC.InputSource", h.Get<aaTextBoxMxReference>("input1InputSourceTextBox").Attribute);
                Assert.Equal("PLC1.Valve1.ZSC", h.Get<aaTextBoxMxReference>("input1InputSourceTextBox").Text);

                h.Type(h.Get<TextBox>("OutputName2TextBox"), "OpenCmd");
                Assert.Equal("OpenCmd.OutputDest", h.Get<aaTextBoxMxReference>("Output2OutputDestTextBox").Attribute);
                // The reference control wraps a TextBox, and the new address is typed into that
                // inner box.
                h.Type(ReferenceBox(h, "Output2OutputDestTextBox"), "PLC1.Valve1.OpenCmd");

                Assert.True(h.Apply());
                Assert.Equal("ZSC", h.Saved("InputNames[1]"));
                Assert.Equal("PLC1.Valve1.ZSC", h.Saved("ZSC.InputSource"));
                Assert.Null(h.Saved("Input1.InputSource"));
                Assert.Equal("PLC1.Valve1.OpenCmd", h.Saved("OpenCmd.OutputDest"));
            }
        }

        [Fact]
        public void PVOverrideAndMode()
        {
            using (EditorHarness h = Open())
            {
                // The PV mode panel opens only once PV override is enabled.
                Assert.False(h.Get<Control>("PVModePanel").Enabled);
                h.Get<aaCheckBox>("PVOverrideEnabledCheckBox").Checked = true;
                Assert.True(h.Get<Control>("PVModePanel").Enabled);
                h.Get<ComboBox>("PVModeComboBox").SelectedItem = "Manual";
                Assert.True(h.Apply());
                Assert.Equal(true, h.Saved("PVOverrideEnabled"));
                Assert.Equal("Manual", h.Saved("PVMode"));
            }
        }

        [Fact]
        public void OutputCountAndTheOutputsPerState()
        {
            using (EditorHarness h = Open())
            {
                // With the sample's two outputs, output panels 1 and 2 are enabled. Active2 output
                // boxes stay disabled while the Active2 state is off.
                Assert.True(h.Get<Control>("output2HorizontalPanel").Enabled);
                Assert.False(h.Get<Control>("output3HorizontalPanel").Enabled);
                Assert.False(h.Get<Control>("active2StateOutput1CheckBox").Enabled);

                // A count of 3 opens output 3's panels but not output 4's.
                h.Get<NumericUpDown>("outputCntNumericUpDown").Value = 3;
                Assert.True(h.Get<Control>("output3HorizontalPanel").Enabled);
                Assert.True(h.Get<Control>("output3VerticalBottomPanel").Enabled);
                Assert.False(h.Get<Control>("output4VerticalBottomPanel").Enabled);

                h.Get<aaCheckBox>("passiveStateOutpu3tCheckBox").Checked = true;
                h.Get<aaCheckBox>("active1StateOutput1CheckBox").Checked = true;
                Assert.True(h.Apply());
                Assert.Equal(3, h.Saved("OutputCnt"));
                // PassiveStateOutputs saves as a six-entry array. Entry 3 is set here, while entry
                // 1 is already true without being set.
                Assert.Equal(new object[] { true, false, true, false, false, false }, h.Saved("PassiveStateOutputs"));
                Assert.Equal(true, h.Saved("Active1StateOutputs[1]"));
            }
        }

        [Fact]
        public void ControlModeAndTracking()
        {
            using (EditorHarness h = Open())
            {
                h.Get<ComboBox>("ctrlModeComboBox").SelectedItem = "Auto";
                h.Get<aaCheckBox>("ctrlTrackEnabledCheckBox").Checked = true;
                // The tracking source is typed into the reference control's inner TextBox and
                // saves to CtrlTrack.InputSource.
                h.Type(ReferenceBox(h, "controlTrackInputSourceTextBox"), "PLC1.Valve1.Remote");
                Assert.True(h.Apply());
                Assert.Equal("Auto", h.Saved("CtrlMode"));
                Assert.Equal(true, h.Saved("CtrlTrack.Enabled"));
                Assert.Equal("PLC1.Valve1.Remote", h.Saved("CtrlTrack.InputSource"));
            }
        }

        [Fact]
        public void AlarmsEnableTheirSettings()
        {
            using (EditorHarness h = Open())
            {
                // Each alarm checkbox enables its own settings panel.
                Assert.False(h.Get<Control>("cmdTimeoutAlarmAlarmedPanel").Enabled);
                h.Get<aaCheckBox>("cmdTimeoutAlarmAlarmedCheckBox").Checked = true;
                Assert.True(h.Get<Control>("cmdTimeoutAlarmAlarmedPanel").Enabled);
                // Priority typed as text saves as the integer 250.
                h.Type(h.Get<TextBox>("cmdTimeoutAlarmPriorityTextBox"), "250");
                h.Get<aaCheckBox>("PVIsNullAlarmedCheckBox").Checked = true;
                Assert.True(h.Get<Control>("PVIsNullAlarmedPanel").Enabled);

                // Active2 alarm options depend on the Active2 state being enabled. The Active2
                // duration alarm also needs statistics, so unchecking statistics disables it
                // again.
                Assert.False(h.Get<Control>("PVIsActive2AlarmedCheckBox").Enabled);
                h.Get<aaCheckBox>("enableStateActive2CheckBox").Checked = true;
                Assert.True(h.Get<Control>("PVIsActive2AlarmedCheckBox").Enabled);
                Assert.True(h.Get<Control>("statsActive2DurationAlarmAlarmedCheckBox").Enabled);
                h.Get<aaCheckBox>("statsEnabledCheckBox").Checked = false;
                Assert.False(h.Get<Control>("statsActive2DurationAlarmAlarmedCheckBox").Enabled);

                Assert.True(h.Apply());
                Assert.Equal(true, h.Saved("CmdTimeoutAlarm.Alarmed"));
                Assert.Equal(250, h.Saved("CmdTimeoutAlarm.Priority"));
                Assert.Equal(true, h.Saved("PV.IsNull.Alarmed"));
            }
        }

        [Fact]
        public void TemplateLocksOfCountNamesAndMapMoveTogether()
        {
            // The three attributes are locked as mxlocked in the sample text, and their lock icons
            // move together. Setting 2 on the count sets names and map to 2, and setting 1 on
            // names brings the count to 1.
            using (EditorHarness h = Open(countLocks: "mxlocked"))
            {
                aaLockIcon count = h.Get<aaLockIcon>("inputCntLockIcon");
                count.SetLockState(2);
                Assert.Equal(2, h.Get<aaLockIcon>("inputNamesLockIcon").GetLockState());
                Assert.Equal(2, h.Get<aaLockIcon>("fieldInputToPVMapLockIcon").GetLockState());

                h.Get<aaLockIcon>("inputNamesLockIcon").SetLockState(1);
                Assert.Equal(1, count.GetLockState());
                Assert.True(h.Apply());
                Assert.Equal("mxlockedinme", h.Saved("InputCnt", "lock"));
                Assert.Equal("mxunlocked", h.Saved("FieldInputToPVMap", "lock"));
            }
        }

        /// <summary>
        /// Returns the first inner TextBox of a reference control, where the address text is
        /// entered.
        /// </summary>
        private static TextBox ReferenceBox(EditorHarness h, string field)
        {
            return h.Get<Control>(field).Controls.OfType<TextBox>().First();
        }
    }
}
