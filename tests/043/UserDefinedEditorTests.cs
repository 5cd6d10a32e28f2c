/*
 * Exercises the user-defined attribute editor end to end. Each test opens it through
 * SampleEditorHarness over a sample object with two phrase tables copied beside it, and works its
 * controls by field name through reflection. Where a change is made, the test calls Apply and
 * reads the result back from the object file with a fresh read. The helpers find the own attribute
 * list, read or select entries by the name in their second column, and press buttons. Dialogs
 * raised by delete and rename are answered through AnswerDialog. That call polls for the modal
 * form while the action runs.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ArchestraEditorFramework;
using ElleLix.Tests.Editors;
using Xunit;

namespace ElleLix.Tests.UserDefined
{
    /// <summary>The UserDefined object editor (043) over its sample object and the IDE stand-in's store.</summary>
    [Collection("Editors")]
    public class UserDefinedEditorTests
    {
        /// <summary>
        /// Copies the object sample into a new temp folder with both phrase table samples beside it
        /// and opens a fresh editor. Each test gets its own folder, so a change made in one test
        /// never carries into another.
        /// </summary>
        private static SampleEditorHarness Open()
        {
            return new SampleEditorHarness(new _UserDefinedEditor(), "043-UserDefined_001.xml",
                "043-userdefined4.aadct.xml", "043-BaseEditor.aadct.xml");
        }

        private static ListView Own(SampleEditorHarness h)
        {
            return h.Get<ListView>("attributeListView");
        }

        /// <summary>
        /// The attribute name is the second column (SubItems[1]). For the sample object, the own
        /// list reads { "Pump", "Level" }.
        /// </summary>
        private static string[] Names(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
        }

        private static void Select(ListView list, string name)
        {
            // First throws when no entry has that name, so a misspelt name fails the test here
            // instead of selecting nothing.
            list.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == name).Selected = true;
        }

        private static void Click(SampleEditorHarness h, string button)
        {
            h.Get<Button>(button).PerformClick();
        }

        /// <summary>
        /// Convert.ToString gives an empty string for a null value, so Contains and DoesNotContain
        /// need no null check.
        /// </summary>
        private static string UserAttrData(SampleEditorHarness h)
        {
            return Convert.ToString(h.Saved("UserAttrData"));
        }

        [Fact]
        public void ListsOwnAndInheritedAttributes()
        {
            using (SampleEditorHarness h = Open())
            {
                Assert.Equal(new[] { "Pump", "Level" }, Names(Own(h)));
                // Inherited entries show the name followed by its source in brackets. The name box
                // shows the bare name, as InheritedAttributesCanOnlyBeViewed checks.
                Assert.Equal(new[] { "Flow [$Tank]" }, Names(h.Get<ListView>("inheritedAttributeListView")));
                Assert.Equal("Pump", h.Get<TextBox>("attrNameTextBox").Text);
                // Pump is selected when the editor opens, so the discrete type and the optional
                // boolean panel are shown. Selecting Level swaps in the analog panel and hides the
                // boolean one.
                Assert.Equal("Discrete", h.Get<ComboBox>("cBoxFieldAttrType").Text);
                Assert.True(h.Get<Panel>("panelOptionalBool").Visible);

                Select(Own(h), "Level");
                Assert.Equal("Level", h.Get<TextBox>("attrNameTextBox").Text);
                Assert.Equal("Float", h.Get<ComboBox>("typeComboBox").Text);
                Assert.True(h.Get<Panel>("panelOptionalAnalog").Visible);
                Assert.False(h.Get<Panel>("panelOptionalBool").Visible);
                Assert.Equal("User writeable", h.Get<ComboBox>("categoryComboBox").Text);
            }
        }

        [Fact]
        public void AddsAnalogAndDiscreteAttributes()
        {
            using (SampleEditorHarness h = Open())
            {
                Click(h, "btnAddAnalog");
                Click(h, "btnAddBool");
                // The expected order puts discrete entries before analog ones, each in name order:
                // Discrete_001, Pump, then Analog_001, Level. The last attribute added is the one
                // selected.
                Assert.Equal(new[] { "Discrete_001", "Pump", "Analog_001", "Level" }, Names(Own(h)));
                Assert.Equal("Discrete_001", h.Get<TextBox>("attrNameTextBox").Text);
                Assert.True(h.Apply());
                // The file stores the new analog's type as 2 and the discrete's as 1. A Double
                // later reads back as 4.
                Assert.Equal(2, h.Saved("Analog_001", "type"));
                Assert.Equal(1, h.Saved("Discrete_001", "type"));
                // New attributes are written with default settings: not historized, and an off
                // message of "Off".
                Assert.Equal(false, h.Saved("Analog_001.Historized"));
                Assert.Equal("Off", h.Saved("Discrete_001.OffMsg"));
                Assert.Contains("<AnalogAttr Name=\"Analog_001\" />", UserAttrData(h));
                Assert.Contains("<DiscreteAttr Name=\"Discrete_001\" />", UserAttrData(h));
            }
        }

        [Fact]
        public void DeletesTheSelectedAttributeAfterConfirmation()
        {
            using (SampleEditorHarness h = Open())
            {
                Select(Own(h), "Level");
                // Delete asks for confirmation in a modal dialog. Answering Yes removes Level and
                // moves the selection to Pump.
                string caption = h.AnswerDialog(() => Click(h, "deleteAttrButton"), dialog => dialog.DialogResult = DialogResult.Yes);
                Assert.Equal("ArchestrA IDE", caption);
                Assert.Equal(new[] { "Pump" }, Names(Own(h)));
                Assert.Equal("Pump", h.Get<TextBox>("attrNameTextBox").Text);
                Assert.True(h.Apply());
                // After Apply, the attribute and its sub-attributes, such as the HiHi limit, are
                // gone from the file, so reading them gives null.
                Assert.Null(h.Saved("Level"));
                Assert.Null(h.Saved("Level.HiHi.Limit"));
                Assert.DoesNotContain("Level", UserAttrData(h));

                // Pump is now the only entry and is selected. Answering No leaves the list
                // unchanged.
                h.AnswerDialog(() => Click(h, "deleteAttrButton"), dialog => dialog.DialogResult = DialogResult.No);
                Assert.Equal(new[] { "Pump" }, Names(Own(h)));
            }
        }

        /// <summary>Double-clicks the name of <paramref name="item"/>, types <paramref name="text"/> into the
        /// list's edit box and presses Return.</summary>
        private static void EditName(ListView list, ListViewItem item, string text)
        {
            // OnDoubleClick receives no coordinates, so the target is given by moving the real
            // cursor 5 pixels into the name column at half its height before invoking it.
            Rectangle name = item.SubItems[1].Bounds;
            Cursor.Position = list.PointToScreen(new Point(name.X + 5, name.Y + name.Height / 2));
            typeof(aaListView).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { EventArgs.Empty });
            // The in-place edit box is the list's first child control, and it must show the
            // current name before the new text is typed.
            TextBox box = (TextBox)list.Controls[0];
            Assert.True(box.Visible);
            Assert.Equal(item.SubItems[1].Text, box.Text);
            box.Text = text;
            // Return ends the edit and hides the box. This also holds when the name is refused, as
            // in the second use in RenamesInTheListAndRefusesATakenName.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });
            Assert.False(box.Visible);
        }

        [Fact]
        public void RenamesInTheListAndRefusesATakenName()
        {
            using (SampleEditorHarness h = Open())
            {
                ListView list = Own(h);
                ListViewItem level = list.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == "Level");
                level.Selected = true;
                EditName(list, level, "TankLevel");
                Assert.Equal("TankLevel", level.SubItems[1].Text);
                Assert.Equal("TankLevel", h.Get<TextBox>("attrNameTextBox").Text);
                // Renaming also rebinds the detail controls: the historize check box now points at
                // TankLevel.Historized.
                Assert.Equal("TankLevel.Historized", h.Get<aaCheckBox>("historizeCheckBox").Attribute);

                // Pump is already taken, so the rename raises a message, which is answered with
                // OK. The entry keeps the name TankLevel.
                string caption = h.AnswerDialog(() => EditName(list, level, "Pump"), dialog => dialog.DialogResult = DialogResult.OK);
                Assert.Equal("ArchestrA IDE", caption);
                Assert.Equal("TankLevel", level.SubItems[1].Text);

                Assert.True(h.Apply());
                Assert.Null(h.Saved("Level"));
                // The value and the HiHi limit move to the new name. The value still reads back as
                // the float 42.5, and the limit as the double 95.
                Assert.Equal(42.5f, h.Saved("TankLevel"));
                Assert.Equal(95d, h.Saved("TankLevel.HiHi.Limit"));
                Assert.Contains("<AnalogAttr Name=\"TankLevel\" />", UserAttrData(h));
            }
        }

        [Fact]
        public void ChangesTypeBufferAndCategory()
        {
            using (SampleEditorHarness h = Open())
            {
                Select(Own(h), "Level");
                // Switching Level to Double changes what is saved: 42.5 reads back as a double
                // with type code 4.
                h.Get<ComboBox>("typeComboBox").SelectedItem = "Double";
                h.Get<CheckBox>("bufferedCheckBox").Checked = true;
                ComboBox category = h.Get<ComboBox>("categoryComboBox");
                // The category is picked by its shown text. If that text is missing, IndexOf gives
                // -1, which clears the selection.
                category.SelectedIndex = category.Items.Cast<object>().Select(o => o.ToString()).ToList().IndexOf("Calculated retentive");
                Assert.True(h.Apply());
                Assert.Equal(4, h.Saved("Level", "type"));
                Assert.Equal(42.5d, h.Saved("Level"));
                Assert.Equal(true, h.Saved("Level", "hasbuffer"));
                // The category is saved as the text "3", not as a number, unlike the type code.
                Assert.Equal("3", h.Saved("Level", "attributecategory"));
            }
        }

        [Fact]
        public void AnalogSectionsFollowTheirCheckBoxes()
        {
            using (SampleEditorHarness h = Open())
            {
                Select(Own(h), "Level");
                // Each optional section is enabled by its own check box. Inner fields such as the
                // HiHi limit also wait for their own check box, so enabling goes from the outside
                // in.
                Assert.False(h.Get<Panel>("panelAnalogLevelAlarm").Enabled);
                h.Get<aaCheckBox>("levelAlarmedCheckBox").Checked = true;
                Assert.True(h.Get<Panel>("panelAnalogLevelAlarm").Enabled);
                Assert.False(h.Get<TextBox>("hiHiLimitTextBox").Enabled);
                h.Get<aaCheckBox>("hiHiAlarmedCheckBox").Checked = true;
                Assert.True(h.Get<TextBox>("hiHiLimitTextBox").Enabled);
                // Type leaves the box after setting the text, so the bound value is taken. The
                // value 98 replaces the sample's 95 and reads back as a double.
                h.Type(h.Get<TextBox>("hiHiLimitTextBox"), "98");

                h.Get<aaCheckBox>("historizeCheckBox").Checked = true;
                Assert.True(h.Get<Panel>("historyPanel").Enabled);
                // The rate and dead band panel under history opens only once swinging door is
                // checked.
                Assert.False(h.Get<Panel>("historyRateDeadBandPanel").Enabled);
                h.Get<aaCheckBox>("historyEnableSwingingDoorCheckBox").Checked = true;
                Assert.True(h.Get<Panel>("historyRateDeadBandPanel").Enabled);

                h.Get<aaCheckBox>("scaledCheckBox").Checked = true;
                Assert.True(h.Get<Panel>("scalingPanel").Enabled);
                h.Type(h.Get<TextBox>("rawMaxTextBox"), "4095");
                h.Get<aaCheckBox>("statisticsCheckBox").Checked = true;
                Assert.True(h.Get<Panel>("panelAnalogStat").Enabled);
                Assert.True(h.Apply());
                Assert.Equal(true, h.Saved("Level.LevelAlarmed"));
                Assert.Equal(98d, h.Saved("Level.HiHi.Limit"));
                Assert.Equal(true, h.Saved("Level.Scaled"));
                Assert.Equal(4095d, h.Saved("Level.RawMax"));
                Assert.Equal(true, h.Saved("Level.HasStatistics"));
            }
        }

        [Fact]
        public void DiscreteSectionsFollowTheirCheckBoxes()
        {
            using (SampleEditorHarness h = Open())
            {
                // Pump is selected when the editor opens, so the discrete controls are live
                // without a Select call.
                Assert.False(h.Get<TextBox>("onMsgTextBox").Enabled);
                h.Get<aaCheckBox>("checkEnableOnOffMsg").Checked = true;
                Assert.True(h.Get<TextBox>("onMsgTextBox").Enabled);
                h.Type(h.Get<TextBox>("onMsgTextBox"), "Running");
                h.Get<aaCheckBox>("booleanAlarmCheckBox").Checked = true;
                Assert.True(h.Get<Panel>("booleanAlarmsPanel").Enabled);
                // Alarming Pump opens the alarm panel, but the bad-alarm section inside it stays
                // disabled.
                Assert.False(h.Get<Panel>("panelBoolBadAlarm").Enabled);
                Assert.True(h.Apply());
                Assert.Equal(true, h.Saved("Pump.UseOffOnMsg"));
                Assert.Equal("Running", h.Saved("Pump.OnMsg"));
                Assert.Equal(true, h.Saved("Pump.Alarmed"));
            }
        }

        [Fact]
        public void AccessModeOpensTheIoReferences()
        {
            using (SampleEditorHarness h = Open())
            {
                Select(Own(h), "Level");
                Control input = h.Get<Control>("inputSourceTextBox");
                Control output = h.Get<Control>("outputDestinationTextBox");
                aaCheckBox differs = h.Get<aaCheckBox>("checkOutputDiffers");
                // In Level's starting mode, neither reference box is enabled.
                Assert.False(input.Enabled);
                Assert.False(output.Enabled);

                // InputOutput opens the input reference and the output-differs box. The output
                // reference opens only once that box is checked. Output mode then opens the output
                // reference alone and disables the differs box.
                h.Get<ComboBox>("modeComboBox").SelectedItem = "InputOutput";
                Assert.True(input.Enabled);
                Assert.True(differs.Enabled);
                Assert.False(output.Enabled);
                differs.Checked = true;
                Assert.True(output.Enabled);

                h.Get<ComboBox>("modeComboBox").SelectedItem = "Output";
                Assert.False(input.Enabled);
                Assert.True(output.Enabled);
                Assert.False(differs.Enabled);
                Assert.True(h.Apply());
                // The access mode is saved as the mode's text.
                Assert.Equal("Output", h.Saved("Level.AccessMode"));
            }
        }

        [Fact]
        public void InheritedAttributesCanOnlyBeViewed()
        {
            using (SampleEditorHarness h = Open())
            {
                // Selecting an inherited entry fills the same detail controls, but with the
                // editing controls disabled.
                h.Get<ListView>("inheritedAttributeListView").Items[0].Selected = true;
                Assert.Equal("Flow", h.Get<TextBox>("attrNameTextBox").Text);
                Assert.False(h.Get<Button>("deleteAttrButton").Enabled);
                Assert.False(h.Get<ComboBox>("typeComboBox").Enabled);
                Assert.False(h.Get<ComboBox>("categoryComboBox").Enabled);
                Assert.False(h.Get<Panel>("scalingPanel").Enabled);
            }
        }

        [Fact]
        public void AReadOnlyObjectTakesNoChanges()
        {
            // Inserts readonly="true" into the opening object tag before the file is written. The
            // harness opens the editor with readOnly false, so the read-only state here comes from
            // the file alone.
            using (SampleEditorHarness h = new SampleEditorHarness(new _UserDefinedEditor(), "043-UserDefined_001.xml",
                xml => xml.Replace("<object tagname=\"Tank_001\"", "<object readonly=\"true\" tagname=\"Tank_001\""),
                "043-userdefined4.aadct.xml", "043-BaseEditor.aadct.xml"))
            {
                Select(Own(h), "Level");
                Assert.False(h.Get<Button>("btnAddAnalog").Enabled);
                Assert.False(h.Get<Button>("btnAddBool").Enabled);
                Assert.False(h.Get<Button>("deleteAttrButton").Enabled);
                Assert.False(h.Get<TextBox>("attrNameTextBox").Enabled);
                Assert.False(h.Get<ComboBox>("typeComboBox").Enabled);
                Assert.False(h.Get<CheckBox>("bufferedCheckBox").Enabled);
                Assert.False(h.Get<Panel>("historyPanel").Enabled);
            }
        }

        [Fact]
        public void SectionsCollapseAndOpen()
        {
            using (SampleEditorHarness h = Open())
            {
                Select(Own(h), "Level");
                Panel level = h.Get<Panel>("panelAnalogLevelAlarm");
                Panel rocHeader = h.Get<Panel>("panelAnalogROCAlarmShow");
                // Sections start collapsed. Opening one moves the ROC header down by that
                // section's height. Opening history adds its height as well, and closing the level
                // section takes back only its own height.
                Assert.False(level.Visible);
                int collapsedTop = rocHeader.Top;
                Click(h, "btnCollapseLA");
                Assert.True(level.Visible);
                // For example, with the header at Top 400 and a level panel 120 tall, opening the
                // level section gives 520. A 200-tall history panel then gives 720, and collapsing
                // level again gives 600.
                Assert.Equal(collapsedTop + level.Height, rocHeader.Top);
                Click(h, "btnCollapseHistory");
                Assert.True(h.Get<Panel>("historyPanel").Visible);
                Assert.Equal(collapsedTop + level.Height + h.Get<Panel>("historyPanel").Height, rocHeader.Top);
                Click(h, "btnCollapseLA");
                Assert.False(level.Visible);
                Assert.Equal(collapsedTop + h.Get<Panel>("historyPanel").Height, rocHeader.Top);
            }
        }
    }
}
