/*
 * Checks the editor framework through AreaEditor and FieldReferenceEditor, each opened by
 * EditorHarness over a sample object file in a temp folder. The tests cover the order of
 * Initialized and EditorLoaded against value loading, edits that reach the file only on Apply,
 * refused input, locks, security menus and read-only mode. Private controls are fetched by field
 * name through reflection. Saved values are read back from a fresh parse of the object file, so
 * they show what Apply wrote.
 */
using System.IO;
using System.Windows.Forms;
using ArchestraEditorFramework;
using Xunit;

namespace ElleLix.Tests.Editors
{
    /// <summary>The framework's lifecycle and data flow, through a real editor (024's AreaEditor).</summary>
    [Collection("Editors")]
    public class EditorFrameworkTests
    {
        /// <summary>
        /// Renames the sample's tagname; the lock test passes $Area, under which the lock icon can
        /// be set and its lock saved.
        /// </summary>
        private static string Area(string tagname = "Area_001")
        {
            return File.ReadAllText(EditorHarness.SampleFile("024-Area_001.xml")).Replace("tagname=\"Area_001\"", "tagname=\"" + tagname + "\"");
        }

        [Fact]
        public void ValuesArriveAfterInitializedAndBeforeEditorLoaded()
        {
            var editor = new AreaEditor.AreaEditor();
            var historized = (CheckBox)typeof(AreaEditor.AreaEditor).GetField("dbc_ActiveAlarms", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(editor);
            string seen = "";
            // Each event records the checkbox's state and EditorReady at that moment. The expected
            // text shows nothing loaded at Initialized, then values loaded and the editor ready at
            // EditorLoaded.
            editor.Initialized += (s, e) => seen += "initialized:" + historized.Checked + editor.EditorReady + ";";
            editor.EditorLoaded += (s, e) => seen += "loaded:" + historized.Checked + editor.EditorReady + ";";
            using (var h = new EditorHarness(editor, Area()))
            {
                Assert.Equal("initialized:FalseFalse;loaded:TrueTrue;", seen);
                Assert.Equal("100", h.Get<TextBox>("dbc_ActiveAlarmsTrendHiEdit").Text);
                Assert.Equal("Stairstep", h.Get<ComboBox>("dbc_UnackedAlarmsInterpolationTypeComboBox").Text);
                Assert.Equal(3, h.Get<ComboBox>("dbc_UnackedAlarmsInterpolationTypeComboBox").Items.Count);
            }
        }

        [Fact]
        public void EditReachesTheStoreAndTheFileOnApply()
        {
            using (var h = new EditorHarness(new AreaEditor.AreaEditor(), Area()))
            {
                // Setting Text marks the editor dirty, but the file keeps 100 until Apply writes
                // 250, and Apply also clears Dirty.
                h.Get<TextBox>("dbc_ActiveAlarmsTrendHiEdit").Text = "250";
                Assert.True(h.Editor.Dirty);
                Assert.Equal(100f, h.Saved("AlarmOnCntTotal.TrendHi"));

                Assert.True(h.Apply());

                Assert.Equal(250f, h.Saved("AlarmOnCntTotal.TrendHi"));
                Assert.False(h.Editor.Dirty);
            }
        }

        [Fact]
        public void RefusedValueStaysInTheBoxAndTheStoreKeepsItsValue()
        {
            using (var h = new EditorHarness(new AreaEditor.AreaEditor(), Area()))
            {
                TextBox box = h.Get<TextBox>("dbc_ActiveAlarmsTrendHiEdit");
                // Text that is not a number: Apply leaves it in the box, IsSuccess turns false,
                // and the file keeps 100.
                box.Text = "high";
                h.Apply();
                Assert.Equal("high", box.Text);
                Assert.False(h.Editor.IsSuccess());
                Assert.Equal(100f, h.Saved("AlarmOnCntTotal.TrendHi"));
            }
        }

        [Fact]
        public void LocksMakeFieldsReadOnlyAndReachEverySubscriber()
        {
            using (var h = new EditorHarness(new AreaEditor.AreaEditor(), Area()))
            {
                // Locked in the parent template: the instance can't change it.
                Assert.False(h.Get<TextBox>("dbc_DSAlarmsTrendHiEdit").Enabled);
                Assert.True(h.Get<TextBox>("dbc_DSAlarmsValueEdit").Enabled);
                Assert.Equal(3, h.Get<aaLockIcon>("dbc_DSAlarmsTrendHiLock").GetLockState());
                // An instance locks nothing itself.
                Assert.False(h.Get<aaLockIcon>("dbc_ActiveAlarmsTrendHiLock").Enabled);
            }
            using (var h = new EditorHarness(new AreaEditor.AreaEditor(), Area("$Area")))
            {
                aaLockIcon lockIcon = h.Get<aaLockIcon>("dbc_ActiveAlarmsTrendHiLock");
                // Here the lock starts at state 2; setting state 1 reads back as State_Lock, and
                // Apply saves mxlockedinme as the attribute's lock.
                Assert.Equal(2, lockIcon.GetLockState());
                lockIcon.SetLockState(1);
                Assert.Equal(aaLockIcon.aaIconStates.State_Lock, lockIcon.GetLockState());
                Assert.True(h.Apply());
                Assert.Equal("mxlockedinme", h.Saved("AlarmOnCntTotal.TrendHi", "lock"));
            }
        }

        [Fact]
        public void SecurityMenuPickSetsTheStateOfThePickedEntry()
        {
            using (var h = new EditorHarness(new FieldReferenceEditor.FieldReferenceEditor(), File.ReadAllText(EditorHarness.SampleFile("031-FieldRef.xml"))))
            {
                // PV is Operate (state 2), the I/O group's input source Free Access (state 1); each picks its own entry again.
                aaSecurityClassificationIcon pv = h.Get<aaSecurityClassificationIcon>("security_PV");
                // Clicking an item of the icon's private menu picks that entry directly, without
                // opening the menu.
                Menu(pv).MenuItems[1].PerformClick();
                Assert.Equal(2, pv.GetSecurityState());
                aaSecurityClassificationGroupIcon group = h.Get<aaSecurityClassificationGroupIcon>("aaSecurityClassificationGroupIcon1");
                Menu(group).MenuItems[0].PerformClick();
                Assert.Equal(1, h.Get<aaSecurityClassificationIcon>("aaSecurityClassificationIcon2").GetSecurityState());
                Assert.True(group.Enabled);
                // The group's item 6, once applied, saves mxsecurityreadonly as the input source's
                // classification.
                Menu(group).MenuItems[6].PerformClick();
                Assert.True(h.Apply());
                Assert.Equal("mxsecurityreadonly", h.Saved("PV.Input.InputSource", "securityclassification"));
            }
        }

        private static ContextMenu Menu(Control icon)
        {
            // Reads the icon's private scMenu field through reflection.
            return (ContextMenu)icon.GetType().GetField("scMenu", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(icon);
        }

        [Fact]
        public void ReadOnlyEditorDisablesItsControls()
        {
            using (var h = new EditorHarness(new AreaEditor.AreaEditor(), Area(), readOnly: true))
            {
                Assert.True(h.Editor.ReadOnly);
                Assert.False(h.Get<CheckBox>("dbc_ActiveAlarms").Enabled);
                Assert.True(h.Get<TextBox>("dbc_ActiveAlarmsTrendHiEdit").ReadOnly);
                Assert.False(h.Get<ComboBox>("dbc_ActiveAlarmsInterpolationTypeComboBox").Enabled);
                // The checkbox is changed in code even though it is disabled, yet after Apply the
                // file still holds Historized true.
                h.Get<CheckBox>("dbc_ActiveAlarms").Checked = false;
                h.Apply();
                Assert.Equal(true, h.Saved("AlarmOnCntTotal.Historized"));
            }
        }
    }
}
