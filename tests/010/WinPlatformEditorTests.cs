/*
 * Drives the WinPlatform editor through a sample harness loaded with a platform sample and its
 * primitive definitions. Each test changes named controls the way a user would, calls Apply, and
 * reads back the attribute values the editor saved. Controls are found by name with Get and filled
 * in with Type or Checked. Controls that sit inside nested configuration pages are reached by
 * reading the page's fields through reflection. Tests in the "Editors" collection run one after
 * another, not in parallel.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ArchestraEditorFramework;
using ElleLix.Tests.Editors;
using Xunit;

namespace ElleLix.Tests.WinPlatform
{
    [Collection("Editors")]
    public class WinPlatformEditorTests
    {
        /// <summary>
        /// Each call builds a new editor and harness over the same two sample files, so no test
        /// sees another test's changes.
        /// </summary>
        private static SampleEditorHarness Open()
        {
            return new SampleEditorHarness(new Archestra.Editors.WinPlatformEditor9.WinPlatformEditor(),
                "010-WinPlatform_001.xml", "010-NTPlatformPrimitive9.aadct.xml");
        }

        /// <summary>
        /// Reads a public or non-public instance field by name. A wrong name makes GetField return
        /// null, so the GetValue call throws. A field of another type fails the cast.
        /// </summary>
        private static T Field<T>(object owner, string name) where T : class
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        [Fact]
        public void GeneralSettingsAreWritten()
        {
            using (SampleEditorHarness h = Open())
            {
                // Text is typed, but the assertions below compare against boxed ints, so Apply
                // must convert it: "5027" must be saved as the int 5027 under NetworkNMXPort. A
                // string or a long would not be equal.
                h.Type(h.Get<TextBox>("aaTextBoxPortNMX"), "5027");
                h.Type(h.Get<TextBox>("NetworkNMXHeartbeatPeriodTextBox"), "2000");
                h.Type(h.Get<TextBox>("NetworkNMXHeartbeatsMissedConsecMaxAllowedTextBox"), "5");
                h.Type(h.Get<TextBox>("messageTimeoutTextBox"), "15000");
                h.Type(h.Get<TextBox>("aaTextBoxPortRMC"), "4001");
                // The address and the folder are saved unchanged, as strings.
                h.Type(h.Get<TextBox>("NetworkRMCAddrTextBox"), "10.0.0.2");
                h.Type(h.Get<TextBox>("HistorianStoreFwdDirTextBox"), "/var/storefwd");
                h.Type(h.Get<TextBox>("CommunicationFailureAlarmPriorityTextBox"), "3");
                // Unchecking this box is expected to save ITAlarmProvider.Enabled as false.
                h.Get<aaCheckBox>("inTouchAlarmProviderCheckBox").Checked = false;
                // Apply must return true before any Saved value is read, because the assertions
                // check what Apply wrote.
                Assert.True(h.Apply());
                Assert.Equal(5027, h.Saved("NetworkNMXPort"));
                Assert.Equal(2000, h.Saved("NetworkNMXHeartbeatPeriod"));
                Assert.Equal(5, h.Saved("NetworkNMXHeartbeatsMissedConsecMaxAllowed"));
                Assert.Equal(15000, h.Saved("NetworkNMXMessageTimeout"));
                Assert.Equal(4001, h.Saved("NetworkRMCPort"));
                Assert.Equal("10.0.0.2", h.Saved("NetworkRMCAddr"));
                Assert.Equal("/var/storefwd", h.Saved("HistorianStoreFwdDir"));
                Assert.Equal(3, h.Saved("ITAlarmProvider.CommFailAlarmPriority"));
                Assert.Equal(false, h.Saved("ITAlarmProvider.Enabled"));
            }
        }

        [Fact]
        public void RegisteringUnderTheGalaxyNameTellsWhatChanges()
        {
            using (SampleEditorHarness h = Open())
            {
                aaCheckBox galaxyName = h.Get<aaCheckBox>("aaRegisterITAlarmProviderUsingGalaxyName");
                // AnswerDialog runs the first action, handles the dialog it raises with the
                // second, and returns a string, which is checked as the caption. Checking the box
                // must raise a dialog captioned "ArchestrA IDE", which the test closes.
                string caption = h.AnswerDialog(() => galaxyName.Checked = true, dialog => dialog.Close());
                Assert.Equal("ArchestrA IDE", caption);
                Assert.True(h.Apply());
                Assert.Equal(true, h.Saved("ITAlarmProvider.ProviderNameAsGalaxyNameEnabled"));
                // Unchecking the box raises a dialog with the same caption.
                Assert.Equal("ArchestrA IDE", h.AnswerDialog(() => galaxyName.Checked = false, dialog => dialog.Close()));
            }
        }

        [Fact]
        public void NodeComesFromTheComputerBrowser()
        {
            using (SampleEditorHarness h = Open())
            {
                // The browse button opens a dialog. The callback puts a node name into its first
                // TextBox and sets OK, so the name should reach nodeNameTextBox and then be saved
                // as NodeName.
                h.AnswerDialog(() => h.Get<Button>("nodeBrowserButton").PerformClick(), dialog =>
                {
                    dialog.Controls.OfType<TextBox>().First().Text = "plat02";
                    dialog.DialogResult = DialogResult.OK;
                });
                Assert.Equal("plat02", h.Get<TextBox>("nodeNameTextBox").Text);
                Assert.True(h.Apply());
                Assert.Equal("plat02", h.Saved("NodeName"));
            }
        }

        [Fact]
        public void EnginePageWritesTheEngineSettings()
        {
            using (SampleEditorHarness h = Open())
            {
                // The engine settings live on a nested page control, so its text box is read as a
                // field of that page.
                Control page = h.Get<Control>("aaEngineConfiguration1");
                h.Type(Field<TextBox>(page, "schedulerScanPeriodTextBox"), "250");
                Assert.True(h.Apply());
                Assert.Equal(250, h.Saved("Scheduler.ScanPeriod"));
            }
        }

        [Fact]
        public void PlatformAlarmsOpenTheirSettings()
        {
            using (SampleEditorHarness h = Open())
            {
                // Before any change, only the CPU load alarm panel is enabled in the loaded
                // sample.
                Assert.True(h.Get<Panel>("cpuLoadAlarmGroupPanel").Enabled);
                Assert.False(h.Get<Panel>("lowDiskSpaceAlarmGroupPanel").Enabled);
                Assert.False(h.Get<Panel>("pageFaultsAlarmGroupPanel").Enabled);
                Assert.False(h.Get<Panel>("lowMemoryAlarmGroupPanel").Enabled);
                // Checking each Alarmed box enables its group panel, and unchecking the CPU box
                // disables its panel, as the next four asserts check.
                h.Get<aaCheckBox>("diskSpaceFreeLoAlarmAlarmedCheckBox").Checked = true;
                h.Get<aaCheckBox>("pageFaultsHiAlarmAlarmedCheckBox").Checked = true;
                h.Get<aaCheckBox>("ramAvailableLoAlarmAlarmedCheckBox").Checked = true;
                h.Get<aaCheckBox>("reportExcessCPULoadCheckBox").Checked = false;
                Assert.True(h.Get<Panel>("lowDiskSpaceAlarmGroupPanel").Enabled);
                Assert.True(h.Get<Panel>("pageFaultsAlarmGroupPanel").Enabled);
                Assert.True(h.Get<Panel>("lowMemoryAlarmGroupPanel").Enabled);
                Assert.False(h.Get<Panel>("cpuLoadAlarmGroupPanel").Enabled);
                h.Type(h.Get<TextBox>("diskSpaceFreeLoAlarmLimitTextBox"), "500");
                h.Type(h.Get<TextBox>("ramAvailableLoAlarmLimitTextBox"), "128");
                Assert.True(h.Apply());
                Assert.Equal(true, h.Saved("DiskSpaceFreeLoAlarm.Alarmed"));
                // Limits are compared with float values, so "500" must be saved as 500f. An int or
                // a double would not be equal.
                Assert.Equal(500f, h.Saved("DiskSpaceFreeLoAlarm.Limit"));
                Assert.Equal(128f, h.Saved("RamAvailableLoAlarm.Limit"));
                Assert.Equal(false, h.Saved("CPULoadHiAlarm.Alarmed"));
            }
        }

        [Fact]
        public void PlatformSchedulerAndEngineHistory()
        {
            using (SampleEditorHarness h = Open())
            {
                // Unchecking the CPU load history box disables its panel, and the interpolation
                // combo then has no selection (-1).
                Assert.True(h.Get<Panel>("cpuLoadGroupPanel").Enabled);
                h.Get<aaCheckBox>("cpuLoadCheckBox").Checked = false;
                Assert.False(h.Get<Panel>("cpuLoadGroupPanel").Enabled);
                Assert.Equal(-1, h.Get<ComboBox>("platformCpuLoadAvgHistInterpolationTypeComboBox").SelectedIndex);
                h.Get<aaCheckBox>("availableRamCheckBox").Checked = true;
                // The RAM rate deadband panel stays disabled until the swinging-door box is
                // checked.
                Assert.False(h.Get<Panel>("platformRamAvailableAvgHistRateDeadBandPanel").Enabled);
                h.Get<aaCheckBox>("platformRamAvailableAvgHistEnableSwingingDoorCheckBox").Checked = true;
                Assert.True(h.Get<Panel>("platformRamAvailableAvgHistRateDeadBandPanel").Enabled);

                // The scheduler and engine history pages are nested controls, and their check
                // boxes are reached through Field.
                Control scheduler = h.Get<Control>("aaScheduleHistoryConfiguration1");
                Field<aaCheckBox>(scheduler, "schedulerScanOverrunsCntHistorizedCheckBox").Checked = true;
                Control engine = h.Get<Control>("aaEngineHistoryConfiguration1");
                Field<aaCheckBox>(engine, "engineIssuedInternalGetsCntHistorizedCheckBox").Checked = true;
                Assert.True(h.Apply());
                Assert.Equal(false, h.Saved("CPULoadAvg.Historized"));
                Assert.Equal(true, h.Saved("RamAvailableAvg.EnableSwingingDoor"));
                Assert.Equal(true, h.Saved("Scheduler.ScanOverrunsCnt.Historized"));
                Assert.Equal(true, h.Saved("Engine.IssuedInternalGetsCnt.Historized"));
            }
        }
    }
}
