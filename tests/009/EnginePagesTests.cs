/*
 * Opens the AppEngine editor with its sample data, optionally with another _Category value or
 * read-only, and other test classes reuse that helper. Controls inside the engine pages are
 * reached by field name through reflection, and clicks on any control go through the protected
 * OnClick. A timer answers the computer browser dialog. The tests cover engine and history
 * settings, the layout of the advanced historian section, and startup types by category and
 * read-only state.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ArchestraEditorFramework;
using ElleLix.Tests.Editors;
using Xunit;

namespace ElleLix.Tests.EnginePages
{
    /// <summary>The engine pages (009) as the AppEngine editor (008) shows them in the IDE stand-in.</summary>
    [Collection("Editors")]
    public class EnginePagesTests
    {
        internal static EditorHarness Open(string category = "0", bool readOnly = false)
        {
            // Replace matches only this exact attribute text; a sample file written differently
            // would silently keep category 0.
            string xml = File.ReadAllText(EditorHarness.SampleFile("008-AppEngine.xml"))
                .Replace("name=\"_Category\" type=\"integer\" value=\"0\"", "name=\"_Category\" type=\"integer\" value=\"" + category + "\"");
            // readOnly is passed to the harness, and a read-only editor disables the startup type
            // combo (checked in the startup type test).
            return new EditorHarness(new Archestra.Editors.ApplicationEngineEditor6.ApplicationEngineEditor(), xml, readOnly);
        }

        /// <summary>A control of a page by its field name.</summary>
        internal static T Field<T>(object owner, string name) where T : class
        {
            // Searches public and non-public instance fields; an unknown name makes GetField
            // return null, so GetValue then throws.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        private static void Click(Control control)
        {
            // Control has no public PerformClick, so the protected OnClick is invoked to raise
            // Click on any control type.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void EngineSettingsAreWritten()
        {
            using (EditorHarness h = Open())
            {
                Control page = h.Get<Control>("aaEngineConfiguration1");
                h.Type(Field<TextBox>(page, "schedulerScanPeriodTextBox"), "500");
                h.Type(Field<TextBox>(page, "schedulerCheckpointPeriodTextBox"), "60000");
                h.Type(Field<TextBox>(page, "engineCheckpointPathTextBox"), "C:\\Checkpoint");
                h.Type(Field<TextBox>(page, "engineScriptExecutionTimeoutLimitTextBox"), "2000");
                h.Type(Field<TextBox>(page, "engineAsynchScriptThreadMaxTextBox"), "4");
                // The selected item is saved as its text, "Manual".
                Field<ComboBox>(page, "engineStartupTypeComboBox").SelectedItem = "Manual";
                Assert.True(h.Apply());
                Assert.Equal(500, h.Saved("Scheduler.ScanPeriod"));
                Assert.Equal(60000, h.Saved("Scheduler.CheckpointPeriod"));
                Assert.Equal("C:\\Checkpoint", h.Saved("Engine.CheckpointPath"));
                Assert.Equal(2000, h.Saved("Engine.ScriptExecuteTimeout.Limit"));
                Assert.Equal(4, h.Saved("Engine.AsyncScriptThreadMax"));
                Assert.Equal("Manual", h.Saved("Engine.StartupType"));
            }
        }

        [Fact]
        public void HistorianNodeComesFromTheComputerBrowser()
        {
            using (EditorHarness h = Open())
            {
                Control page = h.Get<Control>("aaEngineConfiguration1");
                // Polls every 200 ms for the dialog titled "Computer" and stops after answering it
                // once.
                using (Timer answer = new Timer { Interval = 200 })
                {
                    answer.Tick += delegate
                    {
                        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Computer");
                        if (dialog != null)
                        {
                            answer.Stop();
                            dialog.Controls.OfType<TextBox>().First().Text = "hist01";
                            // Setting DialogResult on a modal dialog closes it with OK, so the
                            // typed node name is taken.
                            dialog.DialogResult = DialogResult.OK;
                        }
                    };
                    answer.Start();
                    Field<Button>(page, "nodeBrowserButton").PerformClick();
                }
                // The node field is checked right after the click, since the dialog was answered
                // during it.
                Assert.Equal("hist01", Field<TextBox>(page, "engineHistorianTextBox").Text);
                Assert.True(h.Apply());
                Assert.Equal("hist01", h.Saved("Engine.Historian.Connection"));
            }
        }

        [Fact]
        public void AdvancedHistorianSettingsExpandAndCollapse()
        {
            using (EditorHarness h = Open())
            {
                Control page = h.Get<Control>("aaEngineConfiguration1");
                Control history = Field<Control>(page, "HistoryGroupBox");
                Control container = Field<Control>(page, "panelEngineHistorianAdvancedSettingsContainer");
                Control scripts = Field<Control>(page, "aaGroupBox2");
                // The collapsed height is kept to check that collapsing restores it exactly.
                int height = history.Height;
                Assert.False(container.Visible);

                // Clicking the "Disabled" button expands the advanced settings, and the "Enabled"
                // button collapses them.
                Click(Field<Control>(page, "btnEngineHistorianAdvancedSettingsDisabled"));
                Assert.True(container.Visible);
                Assert.True(history.Height > height);
                // In both states, the group below starts 5 pixels under the history group, so the
                // layout shifts with the height.
                Assert.Equal(history.Bottom + 5, scripts.Top);
                // The late data option is shown on an AppEngine; the string is the assertion
                // message.
                Assert.True(Field<Control>(page, "aaCheckBoxEngineHistorianLateDataEnabled").Visible, "late data on an AppEngine");

                Click(Field<Control>(page, "btnEngineHistorianAdvancedSettingsEnabled"));
                Assert.False(container.Visible);
                Assert.Equal(height, history.Height);
                Assert.Equal(history.Bottom + 5, scripts.Top);
            }
        }

        [Fact]
        public void StartupTypeHidesSemiAutoForCategoryOne()
        {
            using (EditorHarness h = Open())
            {
                ComboBox startup = Field<ComboBox>(h.Get<Control>("aaEngineConfiguration1"), "engineStartupTypeComboBox");
                // With category 0, the combo lists three startup types, defaults to Auto and is
                // enabled.
                Assert.Equal(new[] { "Auto", "SemiAuto", "Manual" }, startup.Items.Cast<object>().Select(i => i.ToString()).ToArray());
                Assert.Equal("Auto", startup.Text);
                Assert.True(startup.Enabled);
            }
            using (EditorHarness h = Open("1"))
            {
                ComboBox startup = Field<ComboBox>(h.Get<Control>("aaEngineConfiguration1"), "engineStartupTypeComboBox");
                // With category "1", SemiAuto is not offered.
                Assert.Equal(new[] { "Auto", "Manual" }, startup.Items.Cast<object>().Select(i => i.ToString()).ToArray());
            }
            using (EditorHarness h = Open(readOnly: true))
            {
                Assert.False(Field<ComboBox>(h.Get<Control>("aaEngineConfiguration1"), "engineStartupTypeComboBox").Enabled);
            }
        }

        [Fact]
        public void EngineCounterHistory()
        {
            using (EditorHarness h = Open())
            {
                Control page = h.Get<Control>("aaEngineHistoryConfiguration1");
                Field<aaCheckBox>(page, "engineIssuedInternalGetsCntHistorizedCheckBox").Checked = true;
                h.Type(Field<TextBox>(page, "engineIssuedExternalSetsCntForceStoragePeriodTextBox"), "30000");
                h.Type(Field<TextBox>(page, "engineIssuedInternalGetsCntTrendHiTextBox"), "250");
                Field<ComboBox>(page, "engineIssuedInternalGetsCntInterpolationTypeComboBox").SelectedItem = "Linear";
                Control rate = Field<Control>(page, "engineIssuedInternalGetsCntRateDeadBandPanel");
                // The rate deadband panel stays disabled until swinging door is checked.
                Assert.False(rate.Enabled);
                Field<aaCheckBox>(page, "engineIssuedInternalGetsCntEnableSwingingDoorCheckBox").Checked = true;
                Assert.True(rate.Enabled);
                h.Type(Field<TextBox>(page, "engineIssuedInternalGetsCntRateDeadBandTextBox"), "5");
                Assert.True(h.Apply());
                Assert.Equal(true, h.Saved("Engine.IssuedInternalGetsCnt.Historized"));
                Assert.Equal(30000, h.Saved("Engine.IssuedInternalGetsCnt.ForceStoragePeriod"));
                // TrendHi and RateDeadBand are saved as float, while ForceStoragePeriod is saved
                // as int.
                Assert.Equal(250f, h.Saved("Engine.IssuedInternalGetsCnt.TrendHi"));
                Assert.Equal("Linear", h.Saved("Engine.IssuedInternalGetsCnt.InterpolationType"));
                Assert.Equal(true, h.Saved("Engine.IssuedInternalGetsCnt.EnableSwingingDoor"));
                Assert.Equal(5f, h.Saved("Engine.IssuedInternalGetsCnt.RateDeadBand"));
            }
        }

        [Fact]
        public void SchedulerStatisticsHistory()
        {
            using (EditorHarness h = Open())
            {
                Control page = h.Get<Control>("aaScheduleHistoryConfiguration1");
                aaCheckBox historized = Field<aaCheckBox>(page, "schedulerScanOverrunsCntHistorizedCheckBox");
                ComboBox interpolation = Field<ComboBox>(page, "schedulerScanOverrunsCntInterpolationTypeComboBox");
                historized.Checked = true;
                interpolation.SelectedItem = "Stairstep";
                h.Type(Field<TextBox>(page, "schedulerScanOverrunsCntValueDeadbandTextBox"), "2");
                Assert.True(h.Apply());
                Assert.Equal(true, h.Saved("Scheduler.ScanOverrunsCnt.Historized"));
                Assert.Equal("Stairstep", h.Saved("Scheduler.ScanOverrunsCnt.InterpolationType"));
                Assert.Equal(2f, h.Saved("Scheduler.ScanOverrunsCnt.ValueDeadband"));

                // Unchecking Historized clears the interpolation selection to -1, and Apply then
                // saves an empty string.
                historized.Checked = false;
                Assert.Equal(-1, interpolation.SelectedIndex);
                Assert.True(h.Apply());
                Assert.Equal("", h.Saved("Scheduler.ScanOverrunsCnt.InterpolationType"));
            }
        }
    }
}
