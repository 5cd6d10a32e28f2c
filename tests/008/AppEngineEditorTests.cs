/*
 * Loads the AppEngine editor through EnginePagesTests.Open and toggles its alarm, redundancy and
 * scan-interrupt settings. Each test checks that dependent panels or check boxes follow their
 * controlling check box, then calls Apply and compares saved attribute values by name and type.
 */
using System.Windows.Forms;
using ArchestraEditorFramework;
using ElleLix.Tests.Editors;
using ElleLix.Tests.EnginePages;
using Xunit;

namespace ElleLix.Tests.AppEngine
{
    [Collection("Editors")]
    public class AppEngineEditorTests
    {
        [Fact]
        public void AlarmsEnableTheirSettings()
        {
            using (EditorHarness h = EnginePagesTests.Open())
            {
                // With the sample data, these three alarm panels start disabled; the panel name is
                // the assertion message.
                foreach (string panel in new[] { "schedulerScanOverrunPanel", "checkpointFailureAlarmGroupPanel", "objectQuarantinedGroupPanel" })
                {
                    Assert.False(h.Get<Control>(panel).Enabled, panel);
                }
                // Checking an alarm's box enables the panel holding its priority and limit fields.
                h.Get<aaCheckBox>("schedulerScanOverrunAlarmedCheckBox").Checked = true;
                Assert.True(h.Get<Control>("schedulerScanOverrunPanel").Enabled);
                h.Type(h.Get<TextBox>("schedulerScanOverrunPriorityTextBox"), "300");
                h.Type(h.Get<TextBox>("schedulerScanOverrunHiLimitTextBox"), "3");
                h.Get<aaCheckBox>("engineCheckPointFailedAlarmAlarmedCheckBox").Checked = true;
                Assert.True(h.Get<Control>("checkpointFailureAlarmGroupPanel").Enabled);
                h.Get<aaCheckBox>("engineObjectQuarantinedAlarmedCheckBox").Checked = true;
                Assert.True(h.Get<Control>("objectQuarantinedGroupPanel").Enabled);
                h.Type(h.Get<TextBox>("engineObjectQuarantinedPriorityTextBox"), "20");
                // Checking and then unchecking leaves the folding condition panel disabled and
                // saves false.
                h.Get<aaCheckBox>("engineFoldingAlarmedCheckBox").Checked = true;
                h.Get<aaCheckBox>("engineFoldingAlarmedCheckBox").Checked = false;
                Assert.False(h.Get<Control>("subscriptionFoldingConditionGroupPanel").Enabled);
                h.Get<aaCheckBox>("aaRedundancyStanbyNotReadyAlarmedCheckBox").Checked = true;
                h.Type(h.Get<TextBox>("aaRedundancyStanbyNotReadyPriorityTextBox"), "700");
                Assert.True(h.Apply());
                Assert.Equal(true, h.Saved("Scheduler.ScanOverrun.Alarmed"));
                // Typed text is saved as int: "300" becomes 300.
                Assert.Equal(300, h.Saved("Scheduler.ScanOverrun.Priority"));
                Assert.Equal(3, h.Saved("Scheduler.ScanOverrun.HiLimit"));
                Assert.Equal(true, h.Saved("Engine.CheckPointFailed.Alarmed"));
                Assert.Equal(true, h.Saved("Engine.ObjectQuarantined.Alarmed"));
                Assert.Equal(20, h.Saved("Engine.ObjectQuarantined.Priority"));
                Assert.Equal(false, h.Saved("Engine.Folding.Alarmed"));
                Assert.Equal(true, h.Saved("Redundancy.StandbyNotReady.Alarmed"));
                Assert.Equal(700, h.Saved("Redundancy.StandbyNotReady.Priority"));
            }
        }

        [Fact]
        public void RedundancySettings()
        {
            using (EditorHarness h = EnginePagesTests.Open())
            {
                // Maps the generically named redundancy controls: aaCheckBox1 to
                // Redundancy.Enabled, aaTextBox8 to ActiveHeartbeatPeriod, aaTextBox5 to
                // PartnerConnectTimeout, aaCheckBox2 to FailoverOccurred.Alarmed, and aaTextBox12
                // to its priority, as the assertions below confirm.
                h.Get<aaCheckBox>("aaCheckBox1").Checked = true;
                h.Type(h.Get<TextBox>("aaTextBox8"), "1000");
                h.Type(h.Get<TextBox>("aaTextBox5"), "30000");
                h.Get<aaCheckBox>("aaCheckBox2").Checked = true;
                h.Type(h.Get<TextBox>("aaTextBox12"), "250");
                Assert.True(h.Apply());
                Assert.Equal(true, h.Saved("Redundancy.Enabled"));
                Assert.Equal(1000, h.Saved("Redundancy.ActiveHeartbeatPeriod"));
                Assert.Equal(30000, h.Saved("Redundancy.PartnerConnectTimeout"));
                Assert.Equal(true, h.Saved("Redundancy.FailoverOccurred.Alarmed"));
                Assert.Equal(250, h.Saved("Redundancy.FailoverOccurred.Priority"));
            }
        }

        [Fact]
        public void StandardInterruptsEnableFullInterrupts()
        {
            using (EditorHarness h = EnginePagesTests.Open())
            {
                aaCheckBox standard = h.Get<aaCheckBox>("aaExecInterruptsStandardEnableCheckBox");
                aaCheckBox full = h.Get<aaCheckBox>("aaExecInterruptsFullEnableCheckBox");
                // Full interrupts can be enabled only while standard interrupts are checked;
                // unchecking standard disables it, and checking standard enables it again.
                Assert.True(full.Enabled);
                standard.Checked = false;
                Assert.False(full.Enabled);
                standard.Checked = true;
                Assert.True(full.Enabled);
                full.Checked = true;
                // _EnableInterrupts and ExecInterrupts are set separately from the standard and
                // full flags and saved under Scheduler.
                h.Get<aaCheckBox>("aaEnableInterruptsCheckBox").Checked = true;
                h.Type(h.Get<TextBox>("aaExecInterruptsTextBox"), "2");
                Assert.True(h.Apply());
                Assert.Equal(true, h.Saved("Scheduler.ExecInterruptsStandardEnable"));
                Assert.Equal(true, h.Saved("Scheduler.ExecInterruptsFullEnable"));
                Assert.Equal(true, h.Saved("Scheduler._EnableInterrupts"));
                Assert.Equal(2, h.Saved("Scheduler.ExecInterrupts"));
            }
        }
    }
}
