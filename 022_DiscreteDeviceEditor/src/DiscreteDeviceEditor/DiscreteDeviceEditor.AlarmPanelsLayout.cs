using System;
using System.Drawing;
using System.Windows.Forms;

namespace DiscreteDeviceEditor 
{
	public partial class DiscreteDeviceEditor : ArchestraEditorFramework.aaBaseEditorForm
   	{
		private void InitializeComponentPart7()
      	{
			System.Resources.ResourceManager objResourceManager = new System.Resources.ResourceManager(typeof(DiscreteDeviceEditor));
					
			this.cmdTimeoutAlarmLimitTextBox.Text = string.Empty;
			this.cmdTimeoutAlarmLimitLabel.Attribute = null;
			this.cmdTimeoutAlarmLimitLabel.BackColor = Color.Transparent;
			this.cmdTimeoutAlarmLimitLabel.Dictionary = null;
			this.cmdTimeoutAlarmLimitLabel.Location = new Point(16, 32);
			this.cmdTimeoutAlarmLimitLabel.Name = "cmdTimeoutAlarmLimitLabel";
			this.cmdTimeoutAlarmLimitLabel.PhraseID = "10062";
			this.cmdTimeoutAlarmLimitLabel.Size = new Size(32, 20);
			this.cmdTimeoutAlarmLimitLabel.TabIndex = 4;
			this.cmdTimeoutAlarmLimitLabel.Text = "Limit:";
			this.cmdTimeoutAlarmLimitLabel.TextAlign = ContentAlignment.MiddleLeft;
					
			this.cmdTimeoutAlarmPriorityLockIcon.Attribute = "CmdTimeoutAlarm.Priority";
			this.cmdTimeoutAlarmPriorityLockIcon.BackColor = Color.Transparent;
			this.cmdTimeoutAlarmPriorityLockIcon.Cursor = Cursors.Hand;
			this.cmdTimeoutAlarmPriorityLockIcon.Image = (Image)objResourceManager.GetObject("cmdTimeoutAlarmPriorityLockIcon.Image");
			this.cmdTimeoutAlarmPriorityLockIcon.Location = new Point(176, 8);
			this.cmdTimeoutAlarmPriorityLockIcon.Name = "cmdTimeoutAlarmPriorityLockIcon";
			this.cmdTimeoutAlarmPriorityLockIcon.Size = new Size(20, 20);
			this.cmdTimeoutAlarmPriorityLockIcon.TabIndex = 5;
			this.cmdTimeoutAlarmPriorityLockIcon.TabStop = false;
					
			this.cmdTimeoutAlarmPriorityTextBox.Attribute = "CmdTimeoutAlarm.Priority";
			this.cmdTimeoutAlarmPriorityTextBox.BackColor = Color.Transparent;
			this.cmdTimeoutAlarmPriorityTextBox.Location = new Point(64, 8);
			this.cmdTimeoutAlarmPriorityTextBox.MaxLength = 0;
			this.cmdTimeoutAlarmPriorityTextBox.Name = "cmdTimeoutAlarmPriorityTextBox";
			this.cmdTimeoutAlarmPriorityTextBox.Size = new Size(104, 21);
			this.cmdTimeoutAlarmPriorityTextBox.TabIndex = 1;
			this.cmdTimeoutAlarmPriorityTextBox.Text = string.Empty;
					
			this.cmdTimeoutAlarmPriorityLabel.Attribute = null;
			this.cmdTimeoutAlarmPriorityLabel.BackColor = Color.Transparent;
			this.cmdTimeoutAlarmPriorityLabel.Dictionary = null;
			this.cmdTimeoutAlarmPriorityLabel.Location = new Point(16, 8);
			this.cmdTimeoutAlarmPriorityLabel.Name = "cmdTimeoutAlarmPriorityLabel";
			this.cmdTimeoutAlarmPriorityLabel.PhraseID = "10070";
			this.cmdTimeoutAlarmPriorityLabel.Size = new Size(56, 20);
			this.cmdTimeoutAlarmPriorityLabel.TabIndex = 0;
			this.cmdTimeoutAlarmPriorityLabel.Text = "Priority:";
			this.cmdTimeoutAlarmPriorityLabel.TextAlign = ContentAlignment.MiddleLeft;
					
			this.diagnosticAlarmsGroupLockGroupIcon.BackColor = Color.Transparent;
			this.diagnosticAlarmsGroupLockGroupIcon.Cursor = Cursors.Hand;
			this.diagnosticAlarmsGroupLockGroupIcon.Image = (Image)objResourceManager.GetObject("diagnosticAlarmsGroupLockGroupIcon.Image");
			this.diagnosticAlarmsGroupLockGroupIcon.Location = new Point(96, -4);
			this.diagnosticAlarmsGroupLockGroupIcon.Name = "diagnosticAlarmsGroupLockGroupIcon";
			this.diagnosticAlarmsGroupLockGroupIcon.Size = new Size(20, 20);
			this.diagnosticAlarmsGroupLockGroupIcon.TabIndex = 2;
			this.diagnosticAlarmsGroupLockGroupIcon.TabStop = false;
					
			this.uncommandedChangeAlarmAlarmedPanel.Controls.Add(this.aaLabel1);
			this.uncommandedChangeAlarmAlarmedPanel.Controls.Add(this.aaLockIcon3);				
			this.uncommandedChangeAlarmAlarmedPanel.Controls.Add(this.aaTextBoxMxReference2);
			this.uncommandedChangeAlarmAlarmedPanel.Controls.Add(this.uncommandedChangeAlarmPriorityLockIcon);
			this.uncommandedChangeAlarmAlarmedPanel.Controls.Add(this.uncommandedChangeAlarmPriorityTextBox);
			this.uncommandedChangeAlarmAlarmedPanel.Controls.Add(this.uncommandedChangeAlarmPriorityLabel);
			this.uncommandedChangeAlarmAlarmedPanel.Enabled = false;
			this.uncommandedChangeAlarmAlarmedPanel.Location = new Point(8, 32);
			this.uncommandedChangeAlarmAlarmedPanel.Name = "uncommandedChangeAlarmAlarmedPanel";
			this.uncommandedChangeAlarmAlarmedPanel.Size = new Size(512, 32);
			this.uncommandedChangeAlarmAlarmedPanel.TabIndex = 1;
					
			this.aaLabel1.Attribute = "UncommandedChangeAlarm.DescAttrName";
			this.aaLabel1.BackColor = Color.Transparent;
			this.aaLabel1.Dictionary = null;
			this.aaLabel1.Location = new Point(216, 8);

			this.aaLabel1.Name = "aaLabel1";
			this.aaLabel1.PhraseID = "10111";
			this.aaLabel1.Size = new Size(96, 21);
			this.aaLabel1.TabIndex = 2;
			this.aaLabel1.Text = "Alarm message:";
			this.aaLabel1.TextAlign = ContentAlignment.MiddleLeft;					
					
			this.aaLockIcon3.Attribute = "UncommandedChangeAlarm.DescAttrName";
			this.aaLockIcon3.BackColor = Color.Transparent;
			this.aaLockIcon3.Cursor = Cursors.Hand;
			this.aaLockIcon3.Image = (Image)objResourceManager.GetObject("aaLockIcon3.Image");
			this.aaLockIcon3.Location = new Point(480, 6);
			this.aaLockIcon3.Name = "aaLockIcon3";
			this.aaLockIcon3.Size = new Size(20, 20);
			this.aaLockIcon3.TabIndex = 73;
			this.aaLockIcon3.TabStop = false;
					
			this.aaTextBoxMxReference2.Attribute = "UncommandedChangeAlarm.DescAttrName";
			this.aaTextBoxMxReference2.BackColor = Color.Transparent;
			this.aaTextBoxMxReference2.BrowserMode = ArchestraEditorFramework.ArchestrABrowserMode.WriteOnly;
			this.aaTextBoxMxReference2.Dictionary = null;
			this.aaTextBoxMxReference2.FilterNamePhraseID = "AttrBrowserLocalStringsFilterName";
			this.aaTextBoxMxReference2.Location = new Point(312, 6);
			this.aaTextBoxMxReference2.Name = "aaTextBoxMxReference2";
			this.aaTextBoxMxReference2.ObjectType = ArchestraEditorFramework.ArchestrAMxDataType.MxSelectReference;
			this.aaTextBoxMxReference2.Size = new Size(160, 21);
			this.aaTextBoxMxReference2.TabIndex = 3;
			this.aaTextBoxMxReference2.TabStop = false;
					
			this.uncommandedChangeAlarmPriorityLockIcon.Attribute = "UncommandedChangeAlarm.Priority";
			this.uncommandedChangeAlarmPriorityLockIcon.BackColor = Color.Transparent;
			this.uncommandedChangeAlarmPriorityLockIcon.Cursor = Cursors.Hand;
			this.uncommandedChangeAlarmPriorityLockIcon.Image = (Image)objResourceManager.GetObject("uncommandedChangeAlarmPriorityLockIcon.Image");
			this.uncommandedChangeAlarmPriorityLockIcon.Location = new Point(176, 8);
			this.uncommandedChangeAlarmPriorityLockIcon.Name = "uncommandedChangeAlarmPriorityLockIcon";
			this.uncommandedChangeAlarmPriorityLockIcon.Size = new Size(20, 20);
			this.uncommandedChangeAlarmPriorityLockIcon.TabIndex = 5;
			this.uncommandedChangeAlarmPriorityLockIcon.TabStop = false;
					
			this.uncommandedChangeAlarmPriorityTextBox.Attribute = "UncommandedChangeAlarm.Priority";
			this.uncommandedChangeAlarmPriorityTextBox.BackColor = Color.Transparent;
			this.uncommandedChangeAlarmPriorityTextBox.Location = new Point(64, 8);
			this.uncommandedChangeAlarmPriorityTextBox.MaxLength = 0;
			this.uncommandedChangeAlarmPriorityTextBox.Name = "uncommandedChangeAlarmPriorityTextBox";
			this.uncommandedChangeAlarmPriorityTextBox.Size = new Size(104, 21);
			this.uncommandedChangeAlarmPriorityTextBox.TabIndex = 1;
			this.uncommandedChangeAlarmPriorityTextBox.Text = string.Empty;
					
			this.uncommandedChangeAlarmPriorityLabel.Attribute = null;
			this.uncommandedChangeAlarmPriorityLabel.BackColor = Color.Transparent;
			this.uncommandedChangeAlarmPriorityLabel.Dictionary = null;
			this.uncommandedChangeAlarmPriorityLabel.Location = new Point(16, 8);
			this.uncommandedChangeAlarmPriorityLabel.Name = "uncommandedChangeAlarmPriorityLabel";
			this.uncommandedChangeAlarmPriorityLabel.PhraseID = "10070";
			this.uncommandedChangeAlarmPriorityLabel.Size = new Size(56, 20);
			this.uncommandedChangeAlarmPriorityLabel.TabIndex = 0;
			this.uncommandedChangeAlarmPriorityLabel.Text = "Priority:";
			this.uncommandedChangeAlarmPriorityLabel.TextAlign = ContentAlignment.MiddleLeft;

			//
			// DiscreteDeviceEditor
			//
			this.AutoScroll = true;
			this.Dictionary = "Archestra:DiscreteDevice3.aadct";
			this.Name = "DiscreteDeviceEditor";

			this.Initialized += new ArchestraEditorFramework.InitializedEventHandler(this.DiscreteDeviceEditor_Initialized);
			this.EditorLoaded += new ArchestraEditorFramework.EditorLoadedEventHandler(this.DiscreteDeviceEditor_EditorLoaded);

			// Resume layout logic
			this.MainTabControl.ResumeLayout(false);
			this.generalTabPage.ResumeLayout(false);
			this.cmdGroupBox.ResumeLayout(false);
			this.historizeCommandPanel.ResumeLayout(false);
			this.PVHistoryGroupBox.ResumeLayout(false);
			this.PVHistorizedPanel.ResumeLayout(false);
			this.statesTabPage.ResumeLayout(false);
			this.stateNameGroupBox.ResumeLayout(false);
			this.secondActiveStatePanel.ResumeLayout(false);
			this.transitionStatePanel.ResumeLayout(false);
			this.inputsTabPage.ResumeLayout(false);
			this.PVOverrideGroupBox.ResumeLayout(false);
			this.PVModePanel.ResumeLayout(false);
			this.inputsGroupBox.ResumeLayout(false);
			this.inputCombinationsHeaderLabelPanel.ResumeLayout(false);
			this.inputCombinationsHeaderPanel.ResumeLayout(false);
			this.input1HorizontalPanel.ResumeLayout(false);
			this.input2HorizontalPanel.ResumeLayout(false);
			this.input3HorizontalPanel.ResumeLayout(false);
			this.input4HorizontalPanel.ResumeLayout(false);
			this.inputCombinationsPanel.ResumeLayout(false);
			this.input1VerticalBottomPanel.ResumeLayout(false);
			this.input2VerticalBottomPanel.ResumeLayout(false);
			this.input3VerticalBottomPanel.ResumeLayout(false);
			this.input4VerticalBottomPanel.ResumeLayout(false);
			this.outputsTabPage.ResumeLayout(false);
			this.controlTrackingGroupBox.ResumeLayout(false);
			this.controlModeGroupBox.ResumeLayout(false);
			this.outputsGroupBox.ResumeLayout(false);
			this.outputCombinationsHeaderLabelPanel.ResumeLayout(false);
			this.outputCombinationsLabelsPanel.ResumeLayout(false);
			this.outputCombinationsPanel.ResumeLayout(false);
			this.output3VerticalBottomPanel.ResumeLayout(false);
			this.output4VerticalBottomPanel.ResumeLayout(false);
			this.output5VerticalBottomPanel.ResumeLayout(false);
			this.output2VerticalBottomPanel.ResumeLayout(false);
			this.output6VerticalBottomPanel.ResumeLayout(false);
			this.output1VerticalBottomPanel.ResumeLayout(false);
			this.outputCombinationsHeaderPanel.ResumeLayout(false);
			this.output6HorizontalPanel.ResumeLayout(false);
			this.output5HorizontalPanel.ResumeLayout(false);
			this.output1HorizontalPanel.ResumeLayout(false);
			this.output2HorizontalPanel.ResumeLayout(false);
			this.output3HorizontalPanel.ResumeLayout(false);
			this.output4HorizontalPanel.ResumeLayout(false);
			this.alarmsTabPage.ResumeLayout(false);
			this.diagnosticAlarmsGroupBox.ResumeLayout(false);
			this.statsActive2DurationAlarmAlarmedPanel.ResumeLayout(false);
			this.statsActive1DurationAlarmAlarmedPanel.ResumeLayout(false);
			this.PVIsNullAlarmedPanel.ResumeLayout(false);		
			this.PVIsActive2AlarmedPanel.ResumeLayout(false);
			this.PVIsActive1AlarmedPanel.ResumeLayout(false);
			this.cmdTimeoutAlarmAlarmedPanel.ResumeLayout(false);
			this.uncommandedChangeAlarmAlarmedPanel.ResumeLayout(false);		
			this.ResumeLayout(false);
		}
	}
}
