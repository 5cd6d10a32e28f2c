/*
 * Lays out the States and Inputs tabs, binding controls to attributes and change handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using ArchestraEditorFramework;

namespace DiscreteDeviceEditor
{
    public partial class DiscreteDeviceEditor : aaBaseEditorForm
    {
        /// <summary>
        /// Icon images are loaded from the form's resources, keyed by each control's name.
        /// </summary>
        private void InitializeComponentPart2()
        {
            ResourceManager resources = new ResourceManager(typeof(DiscreteDeviceEditor));

            this.hasCmdCheckBox.Name = "hasCmdCheckBox";
            this.hasCmdCheckBox.PhraseID = "10021";
            this.hasCmdCheckBox.Size = new System.Drawing.Size(136, 20);
            this.hasCmdCheckBox.TabIndex = 2;
            this.hasCmdCheckBox.Text = "Enable outputs";
            this.hasCmdCheckBox.CheckStateChanged += new EventHandler(this.hasCmdCheckBox_CheckStateChanged);
            //
// hasFeedbackLockIcon
//
            this.hasFeedbackLockIcon.Attribute = "HasFeedback";
            this.hasFeedbackLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.hasFeedbackLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hasFeedbackLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("hasFeedbackLockIcon.Image")));
            this.hasFeedbackLockIcon.Location = new System.Drawing.Point(264, 24);
            this.hasFeedbackLockIcon.Name = "hasFeedbackLockIcon";
            this.hasFeedbackLockIcon.Size = new System.Drawing.Size(20, 20);
            this.hasFeedbackLockIcon.TabIndex = 2;
            this.hasFeedbackLockIcon.TabStop = false;
            //
// hasFeedbackCheckBox
//
            this.hasFeedbackCheckBox.Attribute = "HasFeedback";
            this.hasFeedbackCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.hasFeedbackCheckBox.Dictionary = null;
            this.hasFeedbackCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.hasFeedbackCheckBox.Location = new System.Drawing.Point(16, 24);
            this.hasFeedbackCheckBox.Name = "hasFeedbackCheckBox";
            this.hasFeedbackCheckBox.PhraseID = "10019";
            this.hasFeedbackCheckBox.Size = new System.Drawing.Size(128, 20);
            this.hasFeedbackCheckBox.TabIndex = 0;
            this.hasFeedbackCheckBox.Text = "Enable inputs";
            this.hasFeedbackCheckBox.CheckStateChanged += new EventHandler(this.hasFeedbackCheckBox_CheckStateChanged);
            //
// statesTabPage
//
            this.statesTabPage.AutoScroll = true;
            this.statesTabPage.AutoScrollMargin = new System.Drawing.Size(16, 16);
            this.statesTabPage.BackColor = System.Drawing.SystemColors.Window;
            this.statesTabPage.CausesValidation = false;
            this.statesTabPage.Controls.Add(this.enableStateTransitionLockIcon);
            this.statesTabPage.Controls.Add(this.enableStateActive2LockIcon);
            this.statesTabPage.Controls.Add(this.enableStateTransitionCheckBox);
            this.statesTabPage.Controls.Add(this.stateNameGroupBox);
            this.statesTabPage.Controls.Add(this.enableStateActive2CheckBox);
            this.statesTabPage.Dictionary = null;
            this.statesTabPage.Location = new System.Drawing.Point(4, 22);
            this.statesTabPage.Name = "statesTabPage";
            this.statesTabPage.PhraseID = "10023";
            this.statesTabPage.Size = new System.Drawing.Size(616, 558);
            this.statesTabPage.TabIndex = 1;
            this.statesTabPage.Text = "States";
            //
// enableStateTransitionLockIcon
//
            this.enableStateTransitionLockIcon.Attribute = "EnableStateInTransition";
            this.enableStateTransitionLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.enableStateTransitionLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.enableStateTransitionLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("enableStateTransitionLockIcon.Image")));
            this.enableStateTransitionLockIcon.Location = new System.Drawing.Point(184, 48);
            this.enableStateTransitionLockIcon.Name = "enableStateTransitionLockIcon";
            this.enableStateTransitionLockIcon.Size = new System.Drawing.Size(20, 20);
            this.enableStateTransitionLockIcon.TabIndex = 4;
            this.enableStateTransitionLockIcon.TabStop = false;
            this.enableStateTransitionLockIcon.DataChanged += new DataChangedEventHandler(this.enableStateTransitionLockIcon_DataChanged);
            //
// enableStateActive2LockIcon
//
            this.enableStateActive2LockIcon.Attribute = "EnableStateActive2";
            this.enableStateActive2LockIcon.BackColor = System.Drawing.Color.Transparent;
            this.enableStateActive2LockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.enableStateActive2LockIcon.Image = ((System.Drawing.Image)(resources.GetObject("enableStateActive2LockIcon.Image")));
            this.enableStateActive2LockIcon.Location = new System.Drawing.Point(184, 24);
            this.enableStateActive2LockIcon.Name = "enableStateActive2LockIcon";
            this.enableStateActive2LockIcon.Size = new System.Drawing.Size(20, 20);
            this.enableStateActive2LockIcon.TabIndex = 3;
            this.enableStateActive2LockIcon.TabStop = false;
            this.enableStateActive2LockIcon.DataChanged += new DataChangedEventHandler(this.enableStateActive2LockIcon_DataChanged);
            //
// enableStateTransitionCheckBox
//
            this.enableStateTransitionCheckBox.Attribute = "EnableStateInTransition";
            this.enableStateTransitionCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.enableStateTransitionCheckBox.Dictionary = null;
            this.enableStateTransitionCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.enableStateTransitionCheckBox.Location = new System.Drawing.Point(16, 48);
            this.enableStateTransitionCheckBox.Name = "enableStateTransitionCheckBox";
            this.enableStateTransitionCheckBox.PhraseID = "10105";
            this.enableStateTransitionCheckBox.Size = new System.Drawing.Size(160, 20);
            this.enableStateTransitionCheckBox.TabIndex = 1;
            this.enableStateTransitionCheckBox.Text = "Enable transition state";
            this.enableStateTransitionCheckBox.CheckStateChanged += new EventHandler(this.enableTransitionStateCheckBox_CheckStateChanged);
            //
// stateNameGroupBox
//
            this.stateNameGroupBox.Attribute = null;
            this.stateNameGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.stateNameGroupBox.Controls.Add(this.firstActiveStateLabel);
            this.stateNameGroupBox.Controls.Add(this.firstActiveStateTextBox);
            this.stateNameGroupBox.Controls.Add(this.secondActiveStatePanel);
            this.stateNameGroupBox.Controls.Add(this.faultStateTextBox);
            this.stateNameGroupBox.Controls.Add(this.faultStateLabel);
            this.stateNameGroupBox.Controls.Add(this.passiveStateLockIcon);
            this.stateNameGroupBox.Controls.Add(this.passiveStateTextBox);
            this.stateNameGroupBox.Controls.Add(this.passiveStateLabel);
            this.stateNameGroupBox.Controls.Add(this.transitionStatePanel);
            this.stateNameGroupBox.Dictionary = null;
            this.stateNameGroupBox.Location = new System.Drawing.Point(16, 72);
            this.stateNameGroupBox.Name = "stateNameGroupBox";
            this.stateNameGroupBox.PhraseID = "10026";
            this.stateNameGroupBox.Size = new System.Drawing.Size(312, 144);
            this.stateNameGroupBox.TabIndex = 2;
            this.stateNameGroupBox.TabStop = false;
            this.stateNameGroupBox.Text = "State names";
            //
// firstActiveStateLabel
//
            this.firstActiveStateLabel.Attribute = "StateNames[2]";
            this.firstActiveStateLabel.BackColor = System.Drawing.Color.Transparent;
            this.firstActiveStateLabel.Dictionary = null;
            this.firstActiveStateLabel.Location = new System.Drawing.Point(8, 40);
            this.firstActiveStateLabel.Name = "firstActiveStateLabel";
            this.firstActiveStateLabel.PhraseID = "10028";
            this.firstActiveStateLabel.Size = new System.Drawing.Size(136, 20);
            this.firstActiveStateLabel.TabIndex = 2;
            this.firstActiveStateLabel.Text = "First active state:";
            this.firstActiveStateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
// firstActiveStateTextBox
//
            this.firstActiveStateTextBox.Attribute = "StateNames[2]";
            this.firstActiveStateTextBox.BackColor = System.Drawing.Color.Transparent;
            this.firstActiveStateTextBox.Location = new System.Drawing.Point(144, 40);
            this.firstActiveStateTextBox.MaxLength = 0;
            this.firstActiveStateTextBox.Name = "firstActiveStateTextBox";
            this.firstActiveStateTextBox.Size = new System.Drawing.Size(152, 21);
            this.firstActiveStateTextBox.TabIndex = 3;
            this.firstActiveStateTextBox.Text = "";
            //
// secondActiveStatePanel
//
            this.secondActiveStatePanel.Controls.Add(this.secondActiveStateLabel);
            this.secondActiveStatePanel.Controls.Add(this.secondActiveStateTextBox);
            this.secondActiveStatePanel.Enabled = false;
            this.secondActiveStatePanel.Location = new System.Drawing.Point(8, 64);
            this.secondActiveStatePanel.Name = "secondActiveStatePanel";
            this.secondActiveStatePanel.Size = new System.Drawing.Size(296, 24);
            this.secondActiveStatePanel.TabIndex = 4;
            //
// secondActiveStateLabel
//
            this.secondActiveStateLabel.Attribute = "StateNames[3]";
            this.secondActiveStateLabel.BackColor = System.Drawing.Color.Transparent;
            this.secondActiveStateLabel.Dictionary = null;
            this.secondActiveStateLabel.Location = new System.Drawing.Point(0, 0);
            this.secondActiveStateLabel.Name = "secondActiveStateLabel";
            this.secondActiveStateLabel.PhraseID = "10029";
            this.secondActiveStateLabel.Size = new System.Drawing.Size(136, 20);
            this.secondActiveStateLabel.TabIndex = 0;
            this.secondActiveStateLabel.Text = "Second active state:";
            this.secondActiveStateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
// secondActiveStateTextBox
//
            this.secondActiveStateTextBox.Attribute = "StateNames[3]";
            this.secondActiveStateTextBox.BackColor = System.Drawing.Color.Transparent;
            this.secondActiveStateTextBox.Location = new System.Drawing.Point(136, 0);
            this.secondActiveStateTextBox.MaxLength = 0;
            this.secondActiveStateTextBox.Name = "secondActiveStateTextBox";
            this.secondActiveStateTextBox.Size = new System.Drawing.Size(152, 21);
            this.secondActiveStateTextBox.TabIndex = 1;
            this.secondActiveStateTextBox.Text = "";
            //
// faultStateTextBox
//
            this.faultStateTextBox.Attribute = "StateNames[5]";
            this.faultStateTextBox.BackColor = System.Drawing.Color.Transparent;
            this.faultStateTextBox.Location = new System.Drawing.Point(144, 112);
            this.faultStateTextBox.MaxLength = 0;
            this.faultStateTextBox.Name = "faultStateTextBox";
            this.faultStateTextBox.Size = new System.Drawing.Size(152, 21);
            this.faultStateTextBox.TabIndex = 7;
            this.faultStateTextBox.Text = "";
            //
// faultStateLabel
//
            this.faultStateLabel.Attribute = "StateNames[5]";
            this.faultStateLabel.BackColor = System.Drawing.Color.Transparent;
            this.faultStateLabel.Dictionary = null;
            this.faultStateLabel.Location = new System.Drawing.Point(8, 112);
            this.faultStateLabel.Name = "faultStateLabel";
            this.faultStateLabel.PhraseID = "10031";
            this.faultStateLabel.Size = new System.Drawing.Size(136, 20);
            this.faultStateLabel.TabIndex = 6;
            this.faultStateLabel.Text = "Fault state:";
            this.faultStateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
// passiveStateLockIcon
//
            this.passiveStateLockIcon.Attribute = "StateNames";
            this.passiveStateLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.passiveStateLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.passiveStateLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("passiveStateLockIcon.Image")));
            this.passiveStateLockIcon.Location = new System.Drawing.Point(70, -3);
            this.passiveStateLockIcon.Name = "passiveStateLockIcon";
            this.passiveStateLockIcon.Size = new System.Drawing.Size(20, 20);
            this.passiveStateLockIcon.TabIndex = 3;
            this.passiveStateLockIcon.TabStop = false;
            //
// passiveStateTextBox
//
            this.passiveStateTextBox.Attribute = "StateNames[1]";
            this.passiveStateTextBox.BackColor = System.Drawing.Color.Transparent;
            this.passiveStateTextBox.Location = new System.Drawing.Point(144, 16);
            this.passiveStateTextBox.MaxLength = 0;
            this.passiveStateTextBox.Name = "passiveStateTextBox";
            this.passiveStateTextBox.Size = new System.Drawing.Size(152, 21);
            this.passiveStateTextBox.TabIndex = 1;
            this.passiveStateTextBox.Text = "";
            this.passiveStateTextBox.DataChanged += new DataChangedEventHandler(this.OnStateNameChanged);
            //
// passiveStateLabel
//
            this.passiveStateLabel.Attribute = "StateNames[1]";
            this.passiveStateLabel.BackColor = System.Drawing.Color.Transparent;
            this.passiveStateLabel.Dictionary = null;
            this.passiveStateLabel.Location = new System.Drawing.Point(8, 16);
            this.passiveStateLabel.Name = "passiveStateLabel";
            this.passiveStateLabel.PhraseID = "10027";
            this.passiveStateLabel.Size = new System.Drawing.Size(136, 20);
            this.passiveStateLabel.TabIndex = 0;
            this.passiveStateLabel.Text = "Passave state:";
            this.passiveStateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
// transitionStatePanel
//
            this.transitionStatePanel.Controls.Add(this.transitionStateLabel);
            this.transitionStatePanel.Controls.Add(this.transitionStateTextBox);
            this.transitionStatePanel.Enabled = false;
            this.transitionStatePanel.Location = new System.Drawing.Point(8, 88);
            this.transitionStatePanel.Name = "transitionStatePanel";
            this.transitionStatePanel.Size = new System.Drawing.Size(296, 24);
            this.transitionStatePanel.TabIndex = 5;
            //
// transitionStateLabel
//
            this.transitionStateLabel.Attribute = "StateNames[4]";
            this.transitionStateLabel.BackColor = System.Drawing.Color.Transparent;
            this.transitionStateLabel.Dictionary = null;
            this.transitionStateLabel.Location = new System.Drawing.Point(0, 0);
            this.transitionStateLabel.Name = "transitionStateLabel";
            this.transitionStateLabel.PhraseID = "10030";
            this.transitionStateLabel.Size = new System.Drawing.Size(136, 20);
            this.transitionStateLabel.TabIndex = 0;
            this.transitionStateLabel.Text = "Transition state:";
            this.transitionStateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
// transitionStateTextBox
//
            this.transitionStateTextBox.Attribute = "StateNames[4]";
            this.transitionStateTextBox.BackColor = System.Drawing.Color.Transparent;
            this.transitionStateTextBox.Location = new System.Drawing.Point(136, 0);
            this.transitionStateTextBox.MaxLength = 0;
            this.transitionStateTextBox.Name = "transitionStateTextBox";
            this.transitionStateTextBox.Size = new System.Drawing.Size(152, 21);
            this.transitionStateTextBox.TabIndex = 1;
            this.transitionStateTextBox.Text = "";
            //
// enableStateActive2CheckBox
//
            this.enableStateActive2CheckBox.Attribute = "EnableStateActive2";
            this.enableStateActive2CheckBox.BackColor = System.Drawing.Color.Transparent;
            this.enableStateActive2CheckBox.Dictionary = null;
            this.enableStateActive2CheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.enableStateActive2CheckBox.Location = new System.Drawing.Point(16, 24);
            this.enableStateActive2CheckBox.Name = "enableStateActive2CheckBox";
            this.enableStateActive2CheckBox.PhraseID = "10025";
            this.enableStateActive2CheckBox.Size = new System.Drawing.Size(160, 20);
            this.enableStateActive2CheckBox.TabIndex = 0;
            this.enableStateActive2CheckBox.Text = "Enable second active state";
            this.enableStateActive2CheckBox.DataChanged += new DataChangedEventHandler(this.enableStateActive2CheckBox_DataChanged);
            //
// inputsTabPage
//
            this.inputsTabPage.AutoScroll = true;
            this.inputsTabPage.AutoScrollMargin = new System.Drawing.Size(16, 16);
            this.inputsTabPage.BackColor = System.Drawing.SystemColors.Window;
            this.inputsTabPage.CausesValidation = false;
            this.inputsTabPage.Controls.Add(this.PVOverrideGroupBox);
            this.inputsTabPage.Controls.Add(this.inputsGroupBox);
            this.inputsTabPage.Dictionary = null;
            this.inputsTabPage.Location = new System.Drawing.Point(4, 22);
            this.inputsTabPage.Name = "inputsTabPage";
            this.inputsTabPage.PhraseID = "10032";
            this.inputsTabPage.Size = new System.Drawing.Size(616, 558);
            this.inputsTabPage.TabIndex = 2;
            this.inputsTabPage.Text = "Inputs";
            //
// PVOverrideGroupBox
//
            this.PVOverrideGroupBox.Attribute = null;
            this.PVOverrideGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.PVOverrideGroupBox.Controls.Add(this.PVOverrideEnabledCheckBox);
            this.PVOverrideGroupBox.Controls.Add(this.aaLockGroupIcon1);
            this.PVOverrideGroupBox.Controls.Add(this.aaLockIcon1);
            this.PVOverrideGroupBox.Controls.Add(this.PVModePanel);
            this.PVOverrideGroupBox.Dictionary = null;
            this.PVOverrideGroupBox.Enabled = false;
            this.PVOverrideGroupBox.Location = new System.Drawing.Point(16, 656);
            this.PVOverrideGroupBox.Name = "PVOverrideGroupBox";
            this.PVOverrideGroupBox.PhraseID = "10036";
            this.PVOverrideGroupBox.Size = new System.Drawing.Size(536, 72);
            this.PVOverrideGroupBox.TabIndex = 1;
            this.PVOverrideGroupBox.TabStop = false;
            this.PVOverrideGroupBox.Text = "PV override";
            //
// PVOverrideEnabledCheckBox
//
            this.PVOverrideEnabledCheckBox.Attribute = "PVOverrideEnabled";
            this.PVOverrideEnabledCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.PVOverrideEnabledCheckBox.Dictionary = null;
            this.PVOverrideEnabledCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.PVOverrideEnabledCheckBox.Location = new System.Drawing.Point(8, 16);
            this.PVOverrideEnabledCheckBox.Name = "PVOverrideEnabledCheckBox";
            this.PVOverrideEnabledCheckBox.PhraseID = "10037";
            this.PVOverrideEnabledCheckBox.Size = new System.Drawing.Size(192, 20);
            this.PVOverrideEnabledCheckBox.TabIndex = 0;
            this.PVOverrideEnabledCheckBox.Text = "Allow manual or simulate PV modes";
            this.PVOverrideEnabledCheckBox.CheckStateChanged += new EventHandler(this.PVOverrideEnabledCheckBox_CheckStateChanged);
            //
// aaLockGroupIcon1
//
            this.aaLockGroupIcon1.BackColor = System.Drawing.Color.Transparent;
            this.aaLockGroupIcon1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockGroupIcon1.Image = ((System.Drawing.Image)(resources.GetObject("aaLockGroupIcon1.Image")));
            this.aaLockGroupIcon1.Location = new System.Drawing.Point(67, -1);
            this.aaLockGroupIcon1.Name = "aaLockGroupIcon1";
            this.aaLockGroupIcon1.Size = new System.Drawing.Size(20, 20);
            this.aaLockGroupIcon1.TabIndex = 3;
            this.aaLockGroupIcon1.TabStop = false;
            //
// aaLockIcon1
//
            this.aaLockIcon1.Attribute = "PVOverrideEnabled";
            this.aaLockIcon1.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon1.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon1.Image")));
            this.aaLockIcon1.Location = new System.Drawing.Point(248, 17);
            this.aaLockIcon1.Name = "aaLockIcon1";
            this.aaLockIcon1.Size = new System.Drawing.Size(20, 20);
            this.aaLockIcon1.TabIndex = 2;
            this.aaLockIcon1.TabStop = false;
            //
// PVModePanel
//
            this.PVModePanel.Controls.Add(this.aaSecurityClassificationIcon1);
            this.PVModePanel.Controls.Add(this.aaLockIcon2);
            this.PVModePanel.Controls.Add(this.PVModeComboBox);
            this.PVModePanel.Controls.Add(this.PVModeLabel);
            this.PVModePanel.Enabled = false;
            this.PVModePanel.Location = new System.Drawing.Point(8, 32);
            this.PVModePanel.Name = "PVModePanel";
            this.PVModePanel.Size = new System.Drawing.Size(296, 32);
            this.PVModePanel.TabIndex = 1;
            //
// aaSecurityClassificationIcon1
//
            this.aaSecurityClassificationIcon1.Attribute = "PVMode";
            this.aaSecurityClassificationIcon1.BackColor = System.Drawing.Color.Transparent;
            this.aaSecurityClassificationIcon1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaSecurityClassificationIcon1.Image = ((System.Drawing.Image)(resources.GetObject("aaSecurityClassificationIcon1.Image")));
            this.aaSecurityClassificationIcon1.Location = new System.Drawing.Point(272, 8);
            this.aaSecurityClassificationIcon1.Name = "aaSecurityClassificationIcon1";
            this.aaSecurityClassificationIcon1.Size = new System.Drawing.Size(20, 20);
            this.aaSecurityClassificationIcon1.TabIndex = 6;
            this.aaSecurityClassificationIcon1.TabStop = false;
            //
// aaLockIcon2
//
            this.aaLockIcon2.Attribute = "PVMode";
            this.aaLockIcon2.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon2.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon2.Image")));
            this.aaLockIcon2.Location = new System.Drawing.Point(240, 8);
            this.aaLockIcon2.Name = "aaLockIcon2";
            this.aaLockIcon2.Size = new System.Drawing.Size(20, 20);
            this.aaLockIcon2.TabIndex = 5;
            this.aaLockIcon2.TabStop = false;
            //
// PVModeComboBox
//
            this.PVModeComboBox.Attribute = "PVMode";
            this.PVModeComboBox.BackColor = System.Drawing.Color.Transparent;
            this.PVModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PVModeComboBox.Location = new System.Drawing.Point(104, 8);
            this.PVModeComboBox.Name = "PVModeComboBox";
            this.PVModeComboBox.TabIndex = 1;
            //
// PVModeLabel
//
            this.PVModeLabel.Attribute = "PVMode";
            this.PVModeLabel.BackColor = System.Drawing.Color.Transparent;
            this.PVModeLabel.Dictionary = null;
            this.PVModeLabel.Location = new System.Drawing.Point(16, 8);
            this.PVModeLabel.Name = "PVModeLabel";
            this.PVModeLabel.PhraseID = "10038";
            this.PVModeLabel.Size = new System.Drawing.Size(88, 21);
            this.PVModeLabel.TabIndex = 0;
            this.PVModeLabel.Text = "Initial PV mode:";
            this.PVModeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
// inputsGroupBox
//
            this.inputsGroupBox.Attribute = null;
            this.inputsGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.inputsGroupBox.Controls.Add(this.combinationsLabel);
            this.inputsGroupBox.Controls.Add(this.inputCombinationsHeaderLabelPanel);
            this.inputsGroupBox.Controls.Add(this.inputCntNumericUpDown);
            this.inputsGroupBox.Controls.Add(this.inputCntLockIcon);
            this.inputsGroupBox.Controls.Add(this.inputCombinationsHeaderPanel);
            this.inputsGroupBox.Controls.Add(this.inputCombinationsPanel);
            this.inputsGroupBox.Controls.Add(this.inputGroupLockGroupIcon);
            this.inputsGroupBox.Controls.Add(this.inputCntLabel);
            this.inputsGroupBox.Dictionary = null;
            this.inputsGroupBox.Enabled = false;
            this.inputsGroupBox.Location = new System.Drawing.Point(16, 24);
            this.inputsGroupBox.Name = "inputsGroupBox";
            this.inputsGroupBox.PhraseID = "10032";
            this.inputsGroupBox.Size = new System.Drawing.Size(536, 624);
            this.inputsGroupBox.TabIndex = 0;
            this.inputsGroupBox.TabStop = false;
            this.inputsGroupBox.Text = "Inputs";
            //
// combinationsLabel
//
            this.combinationsLabel.Attribute = null;
            this.combinationsLabel.BackColor = System.Drawing.Color.Transparent;
            this.combinationsLabel.Dictionary = null;
            this.combinationsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.combinationsLabel.Location = new System.Drawing.Point(8, 40);
            this.combinationsLabel.Name = "combinationsLabel";
            this.combinationsLabel.PhraseID = "10069";
            this.combinationsLabel.Size = new System.Drawing.Size(76, 16);
            this.combinationsLabel.TabIndex = 2;
            this.combinationsLabel.Text = "Combinations:";
            this.combinationsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
// inputCombinationsHeaderLabelPanel
//
            this.inputCombinationsHeaderLabelPanel.Controls.Add(this.inputNamesLockIcon);
            this.inputCombinationsHeaderLabelPanel.Controls.Add(this.inputNameLabel);
            this.inputCombinationsHeaderLabelPanel.Controls.Add(this.inputSourceReferenceLabel);
            this.inputCombinationsHeaderLabelPanel.Location = new System.Drawing.Point(8, 48);
            this.inputCombinationsHeaderLabelPanel.Name = "inputCombinationsHeaderLabelPanel";
            this.inputCombinationsHeaderLabelPanel.Size = new System.Drawing.Size(512, 26);
            this.inputCombinationsHeaderLabelPanel.TabIndex = 3;
            //
// inputNamesLockIcon
//
            this.inputNamesLockIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.inputNamesLockIcon.Attribute = "InputNames";
            this.inputNamesLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.inputNamesLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.inputNamesLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("inputNamesLockIcon.Image")));
            this.inputNamesLockIcon.Location = new System.Drawing.Point(224, 3);
            this.inputNamesLockIcon.Name = "inputNamesLockIcon";
            this.inputNamesLockIcon.Size = new System.Drawing.Size(20, 20);
            this.inputNamesLockIcon.TabIndex = 93;
            this.inputNamesLockIcon.TabStop = false;
            this.inputNamesLockIcon.DataChanged += new DataChangedEventHandler(this.inputNamesLockIcon_DataChanged);
            //
// inputNameLabel
//
            this.inputNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.inputNameLabel.Attribute = null;
            this.inputNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.inputNameLabel.Dictionary = null;
            this.inputNameLabel.Location = new System.Drawing.Point(160, 3);
            this.inputNameLabel.Name = "inputNameLabel";
            this.inputNameLabel.PhraseID = "10077";
            this.inputNameLabel.Size = new System.Drawing.Size(64, 20);
            this.inputNameLabel.TabIndex = 0;
            this.inputNameLabel.Text = "Input Name";
            this.inputNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
// inputSourceReferenceLabel
//
            this.inputSourceReferenceLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.inputSourceReferenceLabel.Attribute = null;
            this.inputSourceReferenceLabel.BackColor = System.Drawing.Color.Transparent;
            this.inputSourceReferenceLabel.Dictionary = null;
            this.inputSourceReferenceLabel.Location = new System.Drawing.Point(296, 3);
            this.inputSourceReferenceLabel.Name = "inputSourceReferenceLabel";
            this.inputSourceReferenceLabel.PhraseID = "10078";
            this.inputSourceReferenceLabel.Size = new System.Drawing.Size(168, 20);
            this.inputSourceReferenceLabel.TabIndex = 1;
            this.inputSourceReferenceLabel.Text = "Input Source Reference";
            this.inputSourceReferenceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
// inputCntNumericUpDown
//
            this.inputCntNumericUpDown.Attribute = "InputCnt";
            this.inputCntNumericUpDown.Increment = new System.Decimal(new int[] {
                                                                                    1,
                                                                                    0,
                                                                                    0,
                                                                                    0});
            this.inputCntNumericUpDown.Location = new System.Drawing.Point(120, 16);
            this.inputCntNumericUpDown.Maximum = new System.Decimal(new int[] {
                                                                                  4,
                                                                                  0,
                                                                                  0,
                                                                                  0});
            this.inputCntNumericUpDown.Minimum = new System.Decimal(new int[] {
                                                                                  1,
                                                                                  0,
                                                                                  0,
                                                                                  0});
            this.inputCntNumericUpDown.Name = "inputCntNumericUpDown";
            this.inputCntNumericUpDown.Size = new System.Drawing.Size(56, 21);
            this.inputCntNumericUpDown.TabIndex = 1;
            this.inputCntNumericUpDown.TabStop = false;
            this.inputCntNumericUpDown.Value = new System.Decimal(new int[] {
                                                                                0,
                                                                                0,
                                                                                0,
                                                                                0});
            this.inputCntNumericUpDown.DataChanged += new DataChangedEventHandler(this.inputCntNumericUpDown_DataChanged);
            //
// inputCntLockIcon
//
            this.inputCntLockIcon.Attribute = "InputCnt";
            this.inputCntLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.inputCntLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.inputCntLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.inputCntLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("inputCntLockIcon.Image")));
            this.inputCntLockIcon.Location = new System.Drawing.Point(184, 16);
            this.inputCntLockIcon.Name = "inputCntLockIcon";
            this.inputCntLockIcon.Size = new System.Drawing.Size(20, 20);
            this.inputCntLockIcon.TabIndex = 8;
            this.inputCntLockIcon.TabStop = false;
            this.inputCntLockIcon.DataChanged += new DataChangedEventHandler(this.inputCntLockIcon_DataChanged);
            //
// inputCombinationsHeaderPanel
//
            this.inputCombinationsHeaderPanel.BackColor = System.Drawing.Color.Transparent;
            this.inputCombinationsHeaderPanel.Controls.Add(this.InputToPVMapLabel);
            this.inputCombinationsHeaderPanel.Controls.Add(this.input1VerticalPanel);
            this.inputCombinationsHeaderPanel.Controls.Add(this.input2VerticalPanel);
            this.inputCombinationsHeaderPanel.Controls.Add(this.input3VerticalPanel);
            this.inputCombinationsHeaderPanel.Controls.Add(this.input4VerticalPanel);
            this.inputCombinationsHeaderPanel.Controls.Add(this.input1HorizontalPanel);
            this.inputCombinationsHeaderPanel.Controls.Add(this.input2HorizontalPanel);
            this.inputCombinationsHeaderPanel.Controls.Add(this.input3HorizontalPanel);
            this.inputCombinationsHeaderPanel.Controls.Add(this.input4HorizontalPanel);
            this.inputCombinationsHeaderPanel.Controls.Add(this.fieldInputToPVMapLockIcon);
            this.inputCombinationsHeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.inputCombinationsHeaderPanel.Location = new System.Drawing.Point(8, 64);
            this.inputCombinationsHeaderPanel.Name = "inputCombinationsHeaderPanel";
            this.inputCombinationsHeaderPanel.Size = new System.Drawing.Size(520, 160);
            this.inputCombinationsHeaderPanel.TabIndex = 4;
            //
// InputToPVMapLabel
//
            this.InputToPVMapLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.InputToPVMapLabel.Attribute = null;
            this.InputToPVMapLabel.BackColor = System.Drawing.Color.Transparent;
            this.InputToPVMapLabel.Dictionary = null;
            this.InputToPVMapLabel.Location = new System.Drawing.Point(160, 144);
            this.InputToPVMapLabel.Name = "InputToPVMapLabel";
            this.InputToPVMapLabel.PhraseID = "10104";
            this.InputToPVMapLabel.Size = new System.Drawing.Size(88, 20);
            this.InputToPVMapLabel.TabIndex = 21;
            this.InputToPVMapLabel.Text = "Input to PV map";
            this.InputToPVMapLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
// input1VerticalPanel
//
            this.input1VerticalPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.input1VerticalPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.input1VerticalPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.input1VerticalPanel.Location = new System.Drawing.Point(72, 136);
            this.input1VerticalPanel.Name = "input1VerticalPanel";
            this.input1VerticalPanel.Size = new System.Drawing.Size(24, 24);
            this.input1VerticalPanel.TabIndex = 7;
            //
// input2VerticalPanel
//
            this.input2VerticalPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.input2VerticalPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.input2VerticalPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.input2VerticalPanel.Location = new System.Drawing.Point(48, 104);
            this.input2VerticalPanel.Name = "input2VerticalPanel";
            this.input2VerticalPanel.Size = new System.Drawing.Size(24, 56);
            this.input2VerticalPanel.TabIndex = 6;
            //
// input3VerticalPanel
//
            this.input3VerticalPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.input3VerticalPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.input3VerticalPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.input3VerticalPanel.Location = new System.Drawing.Point(24, 72);
            this.input3VerticalPanel.Name = "input3VerticalPanel";
            this.input3VerticalPanel.Size = new System.Drawing.Size(24, 88);
            this.input3VerticalPanel.TabIndex = 5;
            //
// input4VerticalPanel
//
            this.input4VerticalPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.input4VerticalPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.input4VerticalPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.input4VerticalPanel.Location = new System.Drawing.Point(0, 40);
            this.input4VerticalPanel.Name = "input4VerticalPanel";
            this.input4VerticalPanel.Size = new System.Drawing.Size(24, 120);
            this.input4VerticalPanel.TabIndex = 4;
            //
// input1HorizontalPanel
//
            this.input1HorizontalPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.input1HorizontalPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.input1HorizontalPanel.Controls.Add(this.input1InputSourceSecurityClassificationIcon);
            this.input1HorizontalPanel.Controls.Add(this.input1InputSourceLockIcon);
            this.input1HorizontalPanel.Controls.Add(this.input1InputSourceTextBox);
            this.input1HorizontalPanel.Controls.Add(this.input1Label);
            this.input1HorizontalPanel.Controls.Add(this.Input1NameTextBox);
            this.input1HorizontalPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.input1HorizontalPanel.Location = new System.Drawing.Point(72, 104);
            this.input1HorizontalPanel.Name = "input1HorizontalPanel";
            this.input1HorizontalPanel.Size = new System.Drawing.Size(440, 32);
            this.input1HorizontalPanel.TabIndex = 3;
            //
// input1InputSourceSecurityClassificationIcon
//
            this.input1InputSourceSecurityClassificationIcon.Attribute = null;
            this.input1InputSourceSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.input1InputSourceSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.input1InputSourceSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("input1InputSourceSecurityClassificationIcon.Image")));
            this.input1InputSourceSecurityClassificationIcon.Location = new System.Drawing.Point(416, 7);
            this.input1InputSourceSecurityClassificationIcon.Name = "input1InputSourceSecurityClassificationIcon";
            this.input1InputSourceSecurityClassificationIcon.Size = new System.Drawing.Size(20, 20);
            this.input1InputSourceSecurityClassificationIcon.TabIndex = 11;
            this.input1InputSourceSecurityClassificationIcon.TabStop = false;
            //
// input1InputSourceLockIcon
//
            this.input1InputSourceLockIcon.Attribute = null;
            this.input1InputSourceLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.input1InputSourceLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.input1InputSourceLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("input1InputSourceLockIcon.Image")));
            this.input1InputSourceLockIcon.Location = new System.Drawing.Point(392, 5);
            this.input1InputSourceLockIcon.Name = "input1InputSourceLockIcon";
            this.input1InputSourceLockIcon.Size = new System.Drawing.Size(20, 20);
            this.input1InputSourceLockIcon.TabIndex = 10;
            this.input1InputSourceLockIcon.TabStop = false;
            //
// input1InputSourceTextBox
//
            this.input1InputSourceTextBox.Attribute = null;
            this.input1InputSourceTextBox.BackColor = System.Drawing.Color.Transparent;
            this.input1InputSourceTextBox.Dictionary = null;
            this.input1InputSourceTextBox.FilterNamePhraseID = null;
            this.input1InputSourceTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.input1InputSourceTextBox.Location = new System.Drawing.Point(224, 5);
            this.input1InputSourceTextBox.Name = "input1InputSourceTextBox";
            this.input1InputSourceTextBox.Size = new System.Drawing.Size(160, 21);
            this.input1InputSourceTextBox.TabIndex = 2;
            this.input1InputSourceTextBox.TabStop = false;
            //
// input1Label
//
            this.input1Label.Attribute = null;
            this.input1Label.BackColor = System.Drawing.Color.Transparent;
            this.input1Label.Dictionary = null;
            this.input1Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.input1Label.Location = new System.Drawing.Point(32, 6);
            this.input1Label.Name = "input1Label";
            this.input1Label.PhraseID = "10079";
            this.input1Label.Size = new System.Drawing.Size(48, 20);
            this.input1Label.TabIndex = 0;
            this.input1Label.Text = "Input 1:";
            this.input1Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
// Input1NameTextBox
//
            this.Input1NameTextBox.Attribute = "InputNames[1]";
            this.Input1NameTextBox.BackColor = System.Drawing.Color.Transparent;
            this.Input1NameTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Input1NameTextBox.Location = new System.Drawing.Point(88, 5);
            this.Input1NameTextBox.MaxLength = 0;
            this.Input1NameTextBox.Name = "Input1NameTextBox";
            this.Input1NameTextBox.Size = new System.Drawing.Size(121, 20);
            this.Input1NameTextBox.TabIndex = 1;
            this.Input1NameTextBox.Text = "";
            this.Input1NameTextBox.DataChanged += new DataChangedEventHandler(this.Input1NameTextBox_DataChanged);
            //
// input2HorizontalPanel
//
            this.input2HorizontalPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.input2HorizontalPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.input2HorizontalPanel.Controls.Add(this.input2InputSourceSecurityClassificationIcon);
            this.input2HorizontalPanel.Controls.Add(this.input2InputSourceLockIcon);
            this.input2HorizontalPanel.Controls.Add(this.input2InputSourceTextBox);
            this.input2HorizontalPanel.Controls.Add(this.input2Label);
            this.input2HorizontalPanel.Controls.Add(this.Input2NameTextBox);
            this.input2HorizontalPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.input2HorizontalPanel.Location = new System.Drawing.Point(48, 72);
            this.input2HorizontalPanel.Name = "input2HorizontalPanel";
            this.input2HorizontalPanel.Size = new System.Drawing.Size(464, 32);
            this.input2HorizontalPanel.TabIndex = 2;
            //
// input2InputSourceSecurityClassificationIcon
//
            this.input2InputSourceSecurityClassificationIcon.Attribute = null;
            this.input2InputSourceSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.input2InputSourceSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.input2InputSourceSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("input2InputSourceSecurityClassificationIcon.Image")));
            this.input2InputSourceSecurityClassificationIcon.Location = new System.Drawing.Point(440, 7);
            this.input2InputSourceSecurityClassificationIcon.Name = "input2InputSourceSecurityClassificationIcon";
            this.input2InputSourceSecurityClassificationIcon.Size = new System.Drawing.Size(20, 20);
            this.input2InputSourceSecurityClassificationIcon.TabIndex = 11;
            this.input2InputSourceSecurityClassificationIcon.TabStop = false;
            //
// input2InputSourceLockIcon
//
            this.input2InputSourceLockIcon.Attribute = null;
            this.input2InputSourceLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.input2InputSourceLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.input2InputSourceLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("input2InputSourceLockIcon.Image")));
            this.input2InputSourceLockIcon.Location = new System.Drawing.Point(416, 5);
            this.input2InputSourceLockIcon.Name = "input2InputSourceLockIcon";
            this.input2InputSourceLockIcon.Size = new System.Drawing.Size(20, 20);
            this.input2InputSourceLockIcon.TabIndex = 10;
            this.input2InputSourceLockIcon.TabStop = false;
            //
// input2InputSourceTextBox
//
            this.input2InputSourceTextBox.Attribute = null;
            this.input2InputSourceTextBox.BackColor = System.Drawing.Color.Transparent;
            this.input2InputSourceTextBox.Dictionary = null;
            this.input2InputSourceTextBox.FilterNamePhraseID = null;
            this.input2InputSourceTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.input2InputSourceTextBox.Location = new System.Drawing.Point(248, 5);
            this.input2InputSourceTextBox.Name = "input2InputSourceTextBox";
            this.input2InputSourceTextBox.Size = new System.Drawing.Size(160, 21);
            this.input2InputSourceTextBox.TabIndex = 2;
            this.input2InputSourceTextBox.TabStop = false;
            //
// input2Label
//
            this.input2Label.Attribute = null;
            this.input2Label.BackColor = System.Drawing.Color.Transparent;
            this.input2Label.Dictionary = null;
            this.input2Label.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.input2Label.Location = new System.Drawing.Point(56, 6);
            this.input2Label.Name = "input2Label";
            this.input2Label.PhraseID = "10080";
            this.input2Label.Size = new System.Drawing.Size(48, 20);
            this.input2Label.TabIndex = 0;
            this.input2Label.Text = "Input 2:";
            this.input2Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
// Input2NameTextBox
//
            this.Input2NameTextBox.Attribute = "InputNames[2]";
            this.Input2NameTextBox.BackColor = System.Drawing.Color.Transparent;
            this.Input2NameTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Input2NameTextBox.Location = new System.Drawing.Point(112, 5);
            this.Input2NameTextBox.MaxLength = 0;
            this.Input2NameTextBox.Name = "Input2NameTextBox";
            this.Input2NameTextBox.Size = new System.Drawing.Size(121, 20);
            this.Input2NameTextBox.TabIndex = 1;
            this.Input2NameTextBox.Text = "";
            this.Input2NameTextBox.DataChanged += new DataChangedEventHandler(this.Input2NameTextBox_DataChanged);
            //
// input3HorizontalPanel
//
            this.input3HorizontalPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.input3HorizontalPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.input3HorizontalPanel.Controls.Add(this.input3InputSourceSecurityClassificationIcon);
            this.input3HorizontalPanel.Controls.Add(this.input3InputSourceLockIcon);
            this.input3HorizontalPanel.Controls.Add(this.input3InputSourceTextBox);
            this.input3HorizontalPanel.Controls.Add(this.input3Label);
            this.input3HorizontalPanel.Controls.Add(this.Input3NameTextBox);
            this.input3HorizontalPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.input3HorizontalPanel.Location = new System.Drawing.Point(24, 40);
            this.input3HorizontalPanel.Name = "input3HorizontalPanel";
            this.input3HorizontalPanel.Size = new System.Drawing.Size(488, 32);
            this.input3HorizontalPanel.TabIndex = 1;
            //
// input3InputSourceSecurityClassificationIcon
//
            this.input3InputSourceSecurityClassificationIcon.Attribute = null;
            this.input3InputSourceSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.input3InputSourceSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.input3InputSourceSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("input3InputSourceSecurityClassificationIcon.Image")));
            this.input3InputSourceSecurityClassificationIcon.Location = new System.Drawing.Point(464, 7);
            this.input3InputSourceSecurityClassificationIcon.Name = "input3InputSourceSecurityClassificationIcon";
            this.input3InputSourceSecurityClassificationIcon.Size = new System.Drawing.Size(20, 20);
            this.input3InputSourceSecurityClassificationIcon.TabIndex = 11;
            this.input3InputSourceSecurityClassificationIcon.TabStop = false;
            //
// input3InputSourceLockIcon
//
            this.input3InputSourceLockIcon.Attribute = null;
            this.input3InputSourceLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.input3InputSourceLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.input3InputSourceLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("input3InputSourceLockIcon.Image")));
            this.input3InputSourceLockIcon.Location = new System.Drawing.Point(440, 5);
            this.input3InputSourceLockIcon.Name = "input3InputSourceLockIcon";
            this.input3InputSourceLockIcon.Size = new System.Drawing.Size(20, 20);
            this.input3InputSourceLockIcon.TabIndex = 10;
            this.input3InputSourceLockIcon.TabStop = false;
            //
// input3InputSourceTextBox
//
            this.input3InputSourceTextBox.Attribute = null;
            this.input3InputSourceTextBox.BackColor = System.Drawing.Color.Transparent;
            this.input3InputSourceTextBox.Dictionary = null;
            this.input3InputSourceTextBox.FilterNamePhraseID = null;
            this.input3InputSourceTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.input3InputSourceTextBox.Location = new System.Drawing.Point(272, 5);
            this.input3InputSourceTextBox.Name = "input3InputSourceTextBox";
            this.input3InputSourceTextBox.Size = new System.Drawing.Size(160, 21);
            this.input3InputSourceTextBox.TabIndex = 2;
            this.input3InputSourceTextBox.TabStop = false;
            //
// input3Label
//
            this.input3Label.Attribute = null;
            this.input3Label.BackColor = System.Drawing.Color.Transparent;
            this.input3Label.Dictionary = null;
            this.input3Label.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.input3Label.Location = new System.Drawing.Point(80, 6);
            this.input3Label.Name = "input3Label";
            this.input3Label.PhraseID = "10081";
            this.input3Label.Size = new System.Drawing.Size(48, 20);
            this.input3Label.TabIndex = 0;
            this.input3Label.Text = "Input 3:";
            this.input3Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
// Input3NameTextBox
//
            this.Input3NameTextBox.Attribute = "InputNames[3]";
            this.Input3NameTextBox.BackColor = System.Drawing.Color.Transparent;
        }
    }
}
