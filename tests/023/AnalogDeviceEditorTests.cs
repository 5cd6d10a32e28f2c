/*
 * Loads the analog device editor on a sample XML object through EditorHarness. It checks, test by
 * test, that each option enables its dependent panels and that Apply saves the values typed. Many
 * controls carry numbered names such as aaTextBox9, and the attribute read back after Apply is
 * what ties each box to its value. Numbers typed as text come back from Saved as floats for
 * limits, values and tolerances, and as integers for periods.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElleLix.Tests.Editors;
using Xunit;

namespace ElleLix.Tests.AnalogDevice
{
    /// <summary>
    /// Shares the Editors collection, so xUnit does not run these tests in parallel with the other
    /// editor tests.
    /// </summary>
    [Collection("Editors")]
    public class AnalogDeviceEditorTests
    {
        /// <summary>
        /// Each test opens a fresh editor on the unmodified sample, so no state carries over
        /// between tests.
        /// </summary>
        private static EditorHarness Open()
        {
            return new EditorHarness(new AnalogDeviceEditor.AnalogDeviceEditor(), File.ReadAllText(EditorHarness.SampleFile("023-AnalogDevice_001.xml")));
        }

        /// <summary>
        /// Returns the first inner TextBox of a reference control, where the address text is typed.
        /// </summary>
        private static TextBox ReferenceBox(EditorHarness h, string field)
        {
            return h.Get<Control>(field).Controls.OfType<TextBox>().First();
        }

        [Fact]
        public void AnalogTypeSwitchesTheOutputAndRegulatorPanels()
        {
            using (EditorHarness h = Open())
            {
                // As a plain analog device, the output and set-point panels are enabled and the
                // regulator panels off. Choosing Analog Regulator swaps them and also disables the
                // output-address panel.
                Assert.True(h.Get<Panel>("analogOutputEnabledPanel").Enabled);
                Assert.True(h.Get<Panel>("setPointPanel").Enabled);
                Assert.False(h.Get<Panel>("srPanel").Enabled);
                Assert.False(h.Get<Panel>("controlSetpointPanel").Enabled);

                h.Get<ComboBox>("analogTypeComboBox").SelectedItem = "Analog Regulator";
                Assert.False(h.Get<Panel>("analogOutputEnabledPanel").Enabled);
                Assert.False(h.Get<Panel>("setPointPanel").Enabled);
                Assert.False(h.Get<Panel>("outputDestDiffersPanel").Enabled);
                Assert.True(h.Get<Panel>("srPanel").Enabled);
                Assert.True(h.Get<Panel>("controlSetpointPanel").Enabled);
                // aaTextBox109 saves to SP.HiLimit, and 80 typed as text comes back as the float
                // 80.
                h.Type(h.Get<TextBox>("aaTextBox109"), "80");
                Assert.True(h.Apply());
                Assert.Equal("Analog Regulator", h.Saved("AnalogType"));
                Assert.Equal(80f, h.Saved("SP.HiLimit"));
            }
        }

        [Fact]
        public void ScalesThePv()
        {
            using (EditorHarness h = Open())
            {
                Assert.True(h.Get<GroupBox>("pvScaledGroupBox").Enabled);
                // aaTextBox9 and aaTextBox11 save to PV.RawMax and PV.EngUnitsMax.
                h.Type(h.Get<TextBox>("aaTextBox9"), "1000");
                h.Type(h.Get<TextBox>("aaTextBox11"), "200");
                h.Get<ComboBox>("aaComboBox3").SelectedItem = "SquareRoot";
                Assert.True(h.Apply());
                Assert.Equal(1000f, h.Saved("PV.RawMax"));
                Assert.Equal(200f, h.Saved("PV.EngUnitsMax"));
                Assert.Equal("SquareRoot", h.Saved("PV.ConversionMode"));

                // Unchecked after Apply, so the values saved above are unaffected while the
                // group's disabling is checked.
                h.Get<CheckBox>("pvScaledCheckBox").Checked = false;
                Assert.False(h.Get<GroupBox>("pvScaledGroupBox").Enabled);
            }
        }

        [Fact]
        public void ManualInitialPvModeTakesADefaultValue()
        {
            using (EditorHarness h = Open())
            {
                // The default value panel opens only in Manual PV mode. Turning PV override off
                // disables the initial PV mode panel itself.
                Assert.True(h.Get<Panel>("initialPVModePanel").Enabled);
                Assert.False(h.Get<Panel>("defaultValuePanel").Enabled);
                h.Get<ComboBox>("pvModeComboBox").SelectedItem = "Manual";
                Assert.True(h.Get<Panel>("defaultValuePanel").Enabled);
                h.Type(h.Get<TextBox>("aaTextBox1"), "12.5");
                Assert.True(h.Apply());
                Assert.Equal("Manual", h.Saved("PV.Mode"));
                Assert.Equal(12.5f, h.Saved("PV.DefaultValue"));

                h.Get<CheckBox>("pvOverrideEnabledCheckBox").Checked = false;
                Assert.False(h.Get<Panel>("initialPVModePanel").Enabled);
            }
        }

        [Fact]
        public void AnalogOutputGoesToADifferentAddressOnlyWhenAsked()
        {
            using (EditorHarness h = Open())
            {
                // The PV output address panel needs both analog output enabled and DiffAddr
                // checked. Turning analog output off disables both panels again.
                Assert.True(h.Get<Panel>("outputDestDiffersPanel").Enabled);
                Assert.False(h.Get<Panel>("pvOutputDestPanel").Enabled);
                h.Get<CheckBox>("outputDestDiffersCheckBox").Checked = true;
                Assert.True(h.Get<Panel>("pvOutputDestPanel").Enabled);
                h.Type(ReferenceBox(h, "aaTextBox65"), "PLC1.TIC101.OUT");
                Assert.True(h.Apply());
                Assert.Equal(true, h.Saved("AnalogOutput.DiffAddr"));
                Assert.Equal("PLC1.TIC101.OUT", h.Saved("AnalogOutput.OutputDest"));

                h.Get<CheckBox>("analogOutputEnabledCheckBox").Checked = false;
                Assert.False(h.Get<Panel>("outputDestDiffersPanel").Enabled);
                Assert.False(h.Get<Panel>("pvOutputDestPanel").Enabled);
            }
        }

        [Fact]
        public void SetpointFeedbackAndControlTrackingOpenTheirSources()
        {
            using (EditorHarness h = Open())
            {
                // The set-point feedback and tracking sources are reached in regulator mode, and
                // each panel opens with its own checkbox.
                h.Get<ComboBox>("analogTypeComboBox").SelectedItem = "Analog Regulator";
                Assert.False(h.Get<Panel>("spFeedbackSourcePanel").Enabled);
                Assert.False(h.Get<Panel>("controlTrackInputSourcePanel").Enabled);
                h.Get<CheckBox>("spFeedbackAddressDiffers").Checked = true;
                h.Get<CheckBox>("controlTrackingEnabledCheckBox").Checked = true;
                Assert.True(h.Get<Panel>("spFeedbackSourcePanel").Enabled);
                Assert.True(h.Get<Panel>("controlTrackInputSourcePanel").Enabled);
                h.Type(ReferenceBox(h, "aaTextBox108"), "PLC1.TIC101.TRK");
                Assert.True(h.Apply());
                Assert.Equal(true, h.Saved("SP.Input.DiffAddr"));
                Assert.Equal(true, h.Saved("CtrlTrack.Enabled"));
                Assert.Equal("PLC1.TIC101.TRK", h.Saved("CtrlTrack.Input.InputSource"));
            }
        }

        [Fact]
        public void HistorisationOffClearsTheInterpolationTypeAndSwingingDoorOpensTheRateDeadband()
        {
            using (EditorHarness h = Open())
            {
                // The rate deadband panel opens only with swinging door checked.
                Assert.False(h.Get<Panel>("pvHistorizeRateDeadBandPanel").Enabled);
                h.Get<CheckBox>("pvHistorizeEnableSwingingDoorCheckBox").Checked = true;
                Assert.True(h.Get<Panel>("pvHistorizeRateDeadBandPanel").Enabled);

                // Unchecking cpuLoadCheckBox disables the PV historise group, clears the
                // interpolation combo to -1 and saves PV.Historized as false.
                h.Get<CheckBox>("cpuLoadCheckBox").Checked = false;
                Assert.False(h.Get<Panel>("pvHistorizeGroupPanel").Enabled);
                Assert.Equal(-1, h.Get<ComboBox>("pvHistorizeInterpolationTypeComboBox").SelectedIndex);

                Assert.False(h.Get<Panel>("spHistorizeGroupPanel").Enabled);
                // Together the four numbered checkboxes open the four historise groups asserted
                // below.
                h.Get<CheckBox>("aaCheckBox7").Checked = true;
                h.Get<CheckBox>("aaCheckBox6").Checked = true;
                h.Get<CheckBox>("aaCheckBox8").Checked = true;
                h.Get<CheckBox>("aaCheckBox9").Checked = true;
                Assert.True(h.Get<Panel>("spHistorizeGroupPanel").Enabled);
                Assert.True(h.Get<Panel>("pvModeHistorizeGroupPanel").Enabled);
                Assert.True(h.Get<Panel>("ctrlModeHistorizeGroupPanel").Enabled);
                Assert.True(h.Get<Panel>("ctrlTrackHistorizeGroupPanel").Enabled);
                // aaTextBox16 saves to ControlMode.ForceStoragePeriod as an integer.
                h.Type(h.Get<TextBox>("aaTextBox16"), "60000");
                Assert.True(h.Apply());
                Assert.Equal(false, h.Saved("PV.Historized"));
                Assert.Equal(true, h.Saved("SP.Historized"));
                Assert.Equal(60000, h.Saved("ControlMode.ForceStoragePeriod"));
            }
        }

        [Fact]
        public void EachAlarmOpensItsSettings()
        {
            using (EditorHarness h = Open())
            {
                // In the sample, HiHi starts alarmed, while Lo, rate of change and deviation do
                // not.
                Assert.True(h.Get<Panel>("hihiAlarmPanel").Enabled);
                Assert.False(h.Get<Panel>("loAlarmPanel").Enabled);
                Assert.False(h.Get<GroupBox>("rocAlarmsGroupBox").Enabled);
                Assert.False(h.Get<GroupBox>("devAlarmsGroupBox").Enabled);

                // Each checkbox opens only its own panel: up but not down, and major but not
                // minor. Unchecking bad PV closes its priority panel.
                h.Get<CheckBox>("loCheckBox").Checked = true;
                h.Get<CheckBox>("detectPVROCAlarmsCheckBox").Checked = true;
                h.Get<CheckBox>("upAlarmCheckBox").Checked = true;
                h.Get<CheckBox>("detectPVDevAlarmsCheckBox").Checked = true;
                h.Get<CheckBox>("majorDevCheckBox").Checked = true;
                h.Get<CheckBox>("badPVCheckBox").Checked = false;
                Assert.True(h.Get<Panel>("loAlarmPanel").Enabled);
                Assert.True(h.Get<GroupBox>("rocAlarmsGroupBox").Enabled);
                Assert.True(h.Get<Panel>("upAlarmPanel").Enabled);
                Assert.False(h.Get<Panel>("downAlarmPanel").Enabled);
                Assert.True(h.Get<Panel>("majorAlarmPanel").Enabled);
                Assert.False(h.Get<Panel>("minorAlarmPanel").Enabled);
                Assert.False(h.Get<Panel>("badPVPriorityPanel").Enabled);
                // aaTextBox74 and aaTextBox84 save to Lo.Limit and Dev.Major.Tolerance as floats.
                h.Type(h.Get<TextBox>("aaTextBox74"), "15");
                h.Type(h.Get<TextBox>("aaTextBox84"), "20");
                Assert.True(h.Apply());
                Assert.Equal(true, h.Saved("Lo.Alarmed"));
                Assert.Equal(15f, h.Saved("Lo.Limit"));
                Assert.Equal(20f, h.Saved("Dev.Major.Tolerance"));
                Assert.Equal(false, h.Saved("BadPV.Alarmed"));

                // The template locks the HiHi limit: the instance can't change it.
                Assert.False(h.Get<TextBox>("aaTextBox78").Enabled && !h.Get<TextBox>("aaTextBox78").ReadOnly);
            }
        }
    }
}
