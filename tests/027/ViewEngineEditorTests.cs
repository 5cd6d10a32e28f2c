/*
 * Exercises the view engine's configuration editor through EditorHarness: each test loads the same
 * sample XML into a new editor, changes controls the way a user would, calls Apply and reads back
 * the saved attribute values. Controls on the editor itself are fetched by name from the harness.
 * Controls inside an embedded configuration page are reached with EnginePagesTests.Field on that
 * page control. Every harness sits in a using block, so no editor outlives its test.
 */
using System.IO;
using System.Windows.Forms;
using ArchestraEditorFramework;
using ElleLix.Tests.Editors;
using ElleLix.Tests.EnginePages;
using Xunit;

namespace ElleLix.Tests.ViewEngine
{
    [Collection("Editors")]
    public class ViewEngineEditorTests
    {
        /// <summary>
        /// Reads the sample file again on every call, so no editor state carries over from one test
        /// to the next.
        /// </summary>
        private static EditorHarness Open()
        {
            return new EditorHarness(new Archestra.Editors.ViewEngineEditor.ViewEngineEditor(), File.ReadAllText(EditorHarness.SampleFile("027-ViewEngine.xml")));
        }

        [Fact]
        public void GeneralPageWithoutLateData()
        {
            using (EditorHarness h = Open())
            {
                // The general page is an embedded control, so its own fields are looked up on the
                // page rather than through the harness.
                Control page = h.Get<Control>("aaEngineConfiguration1");
                // The page holds a historian late-data check box, but this editor is expected to
                // keep it hidden.
                Assert.False(EnginePagesTests.Field<Control>(page, "aaCheckBoxEngineHistorianLateDataEnabled").Visible);
                h.Type(EnginePagesTests.Field<TextBox>(page, "schedulerScanPeriodTextBox"), "250");
                Assert.True(h.Apply());
                // The box text "250" comes back as the integer 250, so the editor saves this field
                // as a number, not as text.
                Assert.Equal(250, h.Saved("Scheduler.ScanPeriod"));
            }
        }

        [Fact]
        public void OverrunAlarmEnablesItsPanel()
        {
            using (EditorHarness h = Open())
            {
                // The overrun panel starts disabled in the sample, and checking the alarmed box
                // enables it. The priority and limit boxes typed into next sit inside that panel.
                Assert.False(h.Get<Control>("schedulerScanOverrunPanel").Enabled);
                h.Get<aaCheckBox>("schedulerScanOverrunAlarmedCheckBox").Checked = true;
                Assert.True(h.Get<Control>("schedulerScanOverrunPanel").Enabled);
                h.Type(h.Get<TextBox>("schedulerScanOverrunPriorityTextBox"), "400");
                h.Type(h.Get<TextBox>("schedulerScanOverrunHiLimitTextBox"), "5");
                Assert.True(h.Apply());
                Assert.Equal(true, h.Saved("Scheduler.ScanOverrun.Alarmed"));
                Assert.Equal(400, h.Saved("Scheduler.ScanOverrun.Priority"));
                Assert.Equal(5, h.Saved("Scheduler.ScanOverrun.HiLimit"));
            }
        }

        [Fact]
        public void EngineAlarmsWithPriorities()
        {
            using (EditorHarness h = Open())
            {
                // Each of the three engine alarms pairs an alarmed check box with its own priority
                // box. The distinct priorities 10, 20 and 30 show that each box is saved to its
                // own attribute.
                h.Get<aaCheckBox>("engineObjectQuarantinedAlarmedCheckBox").Checked = true;
                h.Type(h.Get<TextBox>("engineObjectQuarantinedPriorityTextBox"), "10");
                h.Get<aaCheckBox>("engineFoldingAlarmedCheckBox").Checked = true;
                h.Type(h.Get<TextBox>("engineFoldingPriorityTextBox"), "20");
                h.Get<aaCheckBox>("engineCheckPointFailedAlarmAlarmedCheckBox").Checked = true;
                h.Type(h.Get<TextBox>("engineCheckPointFailedPriorityTextBox"), "30");
                Assert.True(h.Apply());
                Assert.Equal(true, h.Saved("Engine.ObjectQuarantined.Alarmed"));
                Assert.Equal(10, h.Saved("Engine.ObjectQuarantined.Priority"));
                Assert.Equal(true, h.Saved("Engine.Folding.Alarmed"));
                Assert.Equal(20, h.Saved("Engine.Folding.Priority"));
                Assert.Equal(true, h.Saved("Engine.CheckPointFailed.Alarmed"));
                Assert.Equal(30, h.Saved("Engine.CheckPointFailed.Priority"));
            }
        }

        [Fact]
        public void EngineAndSchedulerHistoryPages()
        {
            using (EditorHarness h = Open())
            {
                // Engine history and scheduler history are two separate embedded pages, so each
                // field is looked up on the page that holds it.
                Control engine = h.Get<Control>("aaEngineHistoryConfiguration1");
                Control scheduler = h.Get<Control>("aaScheduleHistoryConfiguration1");
                EnginePagesTests.Field<aaCheckBox>(engine, "enginePublishPacketsSentCntHistorizedCheckBox").Checked = true;
                EnginePagesTests.Field<aaCheckBox>(scheduler, "schedulerIdleTimeAvgHistorizedCheckBox").Checked = true;
                // The period typed here comes back as the integer 10000, next to the historized
                // flag checked just before it.
                h.Type(EnginePagesTests.Field<TextBox>(scheduler, "schedulerIdleTimeAvgForceStoragePeriodTextBox"), "10000");
                Assert.True(h.Apply());
                Assert.Equal(true, h.Saved("Engine.PublishPacketsSentCnt.Historized"));
                Assert.Equal(true, h.Saved("Scheduler.IdleTimeAvg.Historized"));
                Assert.Equal(10000, h.Saved("Scheduler.IdleTimeAvg.ForceStoragePeriod"));
            }
        }
    }
}
