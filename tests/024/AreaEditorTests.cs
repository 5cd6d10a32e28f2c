/*
 * Drives the area editor over a sample area object through the editor harness. Each test sets
 * controls by field name, applies, and checks the values saved under attribute names. The expected
 * types (int, float, double, bool, string) pin how each control's text is converted. The tests
 * also check how checkboxes enable panels and clear dependent combo boxes before any apply.
 */
using System.IO;
using System.Windows.Forms;
using ElleLix.Tests.Editors;
using Xunit;

namespace ElleLix.Tests.Area
{
    [Collection("Editors")]
    public class AreaEditorTests
    {
        /// <summary>
        /// Each test opens a fresh harness from the same sample text, so no change carries over
        /// from one test to another; the using blocks dispose it.
        /// </summary>
        private static EditorHarness Open()
        {
            return new EditorHarness(new AreaEditor.AreaEditor(), File.ReadAllText(EditorHarness.SampleFile("024-Area_001.xml")));
        }

        [Fact]
        public void HistorizesTheAlarmCountersWithTheirSettings()
        {
            using (EditorHarness h = Open())
            {
                // The alarm-count historization controls map to AlarmDSCntTotal properties. The
                // text "60000" comes back as the integer 60000 and "2" as the float 2, so each box
                // is parsed into its attribute's type.
                h.Get<CheckBox>("dbc_DSAlarms").Checked = true;
                h.Get<TextBox>("dbc_DSAlarmsForceStorageEdit").Text = "60000";
                h.Get<TextBox>("dbc_DSAlarmsValueEdit").Text = "2";
                h.Get<ComboBox>("dbc_DSAlarmsInterpolationTypeComboBox").SelectedItem = "Linear";
                // This box feeds the unacked-alarms counter and is saved as a double, 1000d, not
                // as an integer.
                h.Get<TextBox>("dbc_UnackedAlarmsRolloverValueTextBox").Text = "1000";
                h.Get<CheckBox>("dbc_AlarmAggregationStateCheckBox").Checked = false;
                // Apply must succeed before the saved values are read.
                Assert.True(h.Apply());

                Assert.Equal(true, h.Saved("AlarmDSCntTotal.Historized"));
                Assert.Equal(60000, h.Saved("AlarmDSCntTotal.ForceStoragePeriod"));
                Assert.Equal(2f, h.Saved("AlarmDSCntTotal.ValueDeadband"));
                Assert.Equal("Linear", h.Saved("AlarmDSCntTotal.InterpolationType"));
                Assert.Equal(1000d, h.Saved("AlarmUnAckedCntTotal.RolloverValue"));
                Assert.Equal(false, h.Saved("AlarmAggregationStateCmd"));
            }
        }

        [Fact]
        public void UncheckingHistorizedClearsTheInterpolationType()
        {
            using (EditorHarness h = Open())
            {
                // Clearing Historized empties the interpolation combo at once (SelectedIndex -1),
                // before any Apply. After Apply, the saved interpolation type is the empty string
                // rather than the earlier value.
                h.Get<CheckBox>("dbc_ActiveAlarms").Checked = false;
                Assert.Equal(-1, h.Get<ComboBox>("dbc_ActiveAlarmsInterpolationTypeComboBox").SelectedIndex);
                Assert.True(h.Apply());
                Assert.Equal(false, h.Saved("AlarmOnCntTotal.Historized"));
                Assert.Equal("", h.Saved("AlarmOnCntTotal.InterpolationType"));
            }
        }

        [Fact]
        public void SwingingDoorEnablesTheRateDeadband()
        {
            using (EditorHarness h = Open())
            {
                // In the sample, swinging door starts off for active alarms and on for unacked
                // alarms, as the panel states show. Toggling each checkbox flips its panel's
                // Enabled state at once.
                Assert.False(h.Get<Panel>("dbc_ActiveAlarmsRateDeadBandPanel").Enabled);
                Assert.True(h.Get<Panel>("dbc_UnackedAlarmsRateDeadBandPanel").Enabled);

                h.Get<CheckBox>("dbc_ActiveAlarmsEnableSwingingDoorCheckBox").Checked = true;
                h.Get<CheckBox>("dbc_UnackedAlarmsEnableSwingingDoorCheckBox").Checked = false;

                Assert.True(h.Get<Panel>("dbc_ActiveAlarmsRateDeadBandPanel").Enabled);
                Assert.False(h.Get<Panel>("dbc_UnackedAlarmsRateDeadBandPanel").Enabled);
                // The rate deadband is typed only after its panel is enabled; "10" is saved as the
                // float 10.
                h.Get<TextBox>("dbc_ActiveAlarmsRateDeadBandTextBox").Text = "10";
                Assert.True(h.Apply());
                Assert.Equal(10f, h.Saved("AlarmOnCntTotal.RateDeadBand"));
            }
        }
    }
}
