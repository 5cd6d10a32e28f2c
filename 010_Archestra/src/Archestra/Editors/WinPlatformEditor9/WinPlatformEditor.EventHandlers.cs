/*
 * Keeps the editor's dependent controls in step with the check boxes that govern them, and reacts
 * to a few buttons and options. Most handlers make one assignment: a panel is enabled only while
 * its check box's CheckState equals Checked. The history handlers also clear the selection of a
 * matching interpolation combo box once their box is no longer Checked. The swinging-door handlers
 * run on the framework's DataChanged event rather than CheckStateChanged. The only shared state is
 * m_bEditorInitialized: it is set in the Load handler and read by the galaxy-name option handler,
 * so that handler shows messages only after the form has loaded.
 */
using System;
using System.Windows.Forms;

using ArchestraEditorFramework;

namespace Archestra.Editors.WinPlatformEditor9
{
	//##ModelId=3A60ED800143
	public partial class WinPlatformEditor : ArchestraEditorFramework.aaBaseEditorForm
	{
		#region IBaseEditorForm Implementors.

		//##ModelId=3A60ED8106EC
		private void reportExcessCPULoadCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// The panel tracks the box on every change in either direction, so the panel's state
			// never outlives the box's state.
			this.cpuLoadAlarmGroupPanel.Enabled = this.reportExcessCPULoadCheckBox.CheckState == CheckState.Checked;
		}

		//##ModelId=3A60ED8106FA
		private void diskSpaceFreeLoAlarmAlarmedCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// The test is CheckState == Checked, so any other CheckState value disables the panel.
			this.lowDiskSpaceAlarmGroupPanel.Enabled = this.diskSpaceFreeLoAlarmAlarmedCheckBox.CheckState == CheckState.Checked;
		}

		//##ModelId=3A60ED810708
		private void pageFaultsHiAlarmAlarmedCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// The panel's Enabled state is derived from the box each time and is never stored
			// separately.
			this.pageFaultsAlarmGroupPanel.Enabled = this.pageFaultsHiAlarmAlarmedCheckBox.CheckState == CheckState.Checked;
		}

		//##ModelId=3A60ED81070F
		private void ramAvailableLoAlarmAlarmedCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// The result depends only on the box's current CheckState, so repeated events with the
			// same state leave the panel unchanged.
			this.lowMemoryAlarmGroupPanel.Enabled = this.ramAvailableLoAlarmAlarmedCheckBox.CheckState == CheckState.Checked;
		}

		//##ModelId=3A60ED81071E
		private void engineFailureAlarmAlarmedCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Each alarm option pairs one check box with one panel, and the panel names do not
			// always echo the box names.
			this.engineFailureAlarmGroupPanel.Enabled = this.engineFailureAlarmAlarmedCheckBox.CheckState == CheckState.Checked;
		}

		//##ModelId=3A60ED81072D
		private void engineCheckPointFailedAlarmAlarmedCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// An event is needed to refresh the panel, so the panel stays as it was until this
			// handler runs.
			this.checkpointFailureAlarmGroupPanel.Enabled = this.engineCheckPointFailedAlarmAlarmedCheckBox.CheckState == CheckState.Checked;
		}

		//##ModelId=3A60ED810747
		private void engineObjectQuarantinedAlarmedCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// The quarantine box gates objectQuarantinedGroupPanel alone.
			this.objectQuarantinedGroupPanel.Enabled = this.engineObjectQuarantinedAlarmedCheckBox.CheckState == CheckState.Checked;
		}

		//##ModelId=3A60ED810755
		private void engineFoldingAlarmedCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// The folding box gates subscriptionFoldingConditionGroupPanel alone.
			this.subscriptionFoldingConditionGroupPanel.Enabled = this.engineFoldingAlarmedCheckBox.CheckState == CheckState.Checked;
		}

		//##ModelId=3A60ED81076A
		private void cpuLoadCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Enablement tests CheckState, while the clearing step below tests Checked, so the two
			// steps read different properties of the same box.
			cpuLoadGroupPanel.Enabled = cpuLoadCheckBox.CheckState == CheckState.Checked;

			// Clearing happens only when the box turns off; turning it back on does not restore a
			// selection, so the user must choose the interpolation type again.
			if(cpuLoadCheckBox.Checked == false)
			{
				// Setting SelectedIndex to -1 leaves the combo box with no selected item.
				platformCpuLoadAvgHistInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}

		//##ModelId=3A60ED810782
		private void averageInterruptsCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Same pattern as the CPU load handler: enable the group panel, then clear the
			// interpolation selection when the box is no longer Checked.
			averageInterruptsGroupPanel.Enabled = averageInterruptsCheckBox.CheckState == CheckState.Checked;

			if(averageInterruptsCheckBox.Checked == false)
			{
				// The interrupts history combo box loses its selection only on this path.
				platformInterruptsAvgHistInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}

		//##ModelId=3A60ED810796
		private void avgBytesReceivedCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// This box controls the bytes-received group and its interpolation combo box.
			avgBytesReceivedGroupPanel.Enabled = avgBytesReceivedCheckBox.CheckState == CheckState.Checked;

			if(avgBytesReceivedCheckBox.Checked == false)
			{
				// The selection is cleared even though the panel that contains the setting is also
				// being disabled.
				platformBytesRcvdAvgHistInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}

		//##ModelId=3A60ED8107A4
		private void avgBytesSentCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// This box controls the bytes-sent group and its interpolation combo box.
			avgBytesSentGroupPanel.Enabled = avgBytesSentCheckBox.CheckState == CheckState.Checked;

			if(avgBytesSentCheckBox.Checked == false)
			{
				platformBytesSentAvgHistInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}

		//##ModelId=3A60ED8107B6
		private void avgPageFaultsCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// The panel name avgOageFaultsGroupPanel must match the declared field exactly, even
			// though the box is avgPageFaultsCheckBox.
			avgOageFaultsGroupPanel.Enabled = avgPageFaultsCheckBox.CheckState == CheckState.Checked;

			if(avgPageFaultsCheckBox.Checked == false)
			{
				// The page-faults interpolation combo box is cleared when history is turned off.
				platformPageFaultsAvgHistInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}

		//##ModelId=3A60ED8107C9
		private void processCountCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// This handler drives avgProcessCntGroupPanel and
			// platformProcessCntHistInterpolationTypeComboBox.
			avgProcessCntGroupPanel.Enabled = processCountCheckBox.CheckState == CheckState.Checked;

			if(processCountCheckBox.Checked == false)
			{
				platformProcessCntHistInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}

		//##ModelId=3A60ED8107DC
		private void availableRamCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// This box controls the available-RAM group and its interpolation combo box.
			availableRamGroupPanel.Enabled = availableRamCheckBox.CheckState == CheckState.Checked;

			if(availableRamCheckBox.Checked == false)
			{
				platformRamAvailableAvgHistInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}

		//##ModelId=3A60ED8107E7
		private void numberOfThreadsCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// This handler drives threadsRunningGroupPanel from numberOfThreadsCheckBox.
			threadsRunningGroupPanel.Enabled = numberOfThreadsCheckBox.CheckState == CheckState.Checked;

			if(numberOfThreadsCheckBox.Checked == false)
			{
				platformThreadCntHistInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}

		//##ModelId=3A60ED8107F9
		private void messgesSentCountCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// The box name messgesSentCountCheckBox must be kept as it stands, because the handler
			// refers to that field.
			messagesSentGroupPanel.Enabled = messgesSentCountCheckBox.CheckState == CheckState.Checked;

			if(messgesSentCountCheckBox.Checked == false)
			{
				platformNetworkMsgSentCntHistInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}

		//##ModelId=3A60ED810807
		private void messagesReceivedCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// The messages-received box gates its panel and clears the received-count
			// interpolation selection.
			messagesReceivedGroupPanel.Enabled = messagesReceivedCheckBox.CheckState == CheckState.Checked;

			if(messagesReceivedCheckBox.Checked == false)
			{
				platformNetworkMsgRcvdCntHistInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}

		//##ModelId=3A60ED81081A
		private void messagesCountCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// messagesCountCheckBox controls the local-messages panel and
			// platformLocalMsgsCntHistInterpolationTypeComboBox.
			localMessagesGroupPanel.Enabled = messagesCountCheckBox.CheckState == CheckState.Checked;

			if(messagesCountCheckBox.Checked == false)
			{
				platformLocalMsgsCntHistInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}

		//##ModelId=3A60ED81082B
		private void platformCpuLoadAvgHistEnableSwingingDoorCheckBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			// The rate deadband panel is usable only while swinging door is Checked; the value it
			// holds is not cleared here.
			platformCpuLoadAvgHistRateDeadBandPanel.Enabled = platformCpuLoadAvgHistEnableSwingingDoorCheckBox.CheckState == CheckState.Checked;
		}

		//##ModelId=3A60ED81083F
		private void platformInterruptsAvgHistEnableSwingingDoorCheckBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			// Each swinging-door handler reads only its own box and sets only its own rate
			// deadband panel, so the eleven history items stay independent.
			platformInterruptsAvgHistRateDeadBandPanel.Enabled = platformInterruptsAvgHistEnableSwingingDoorCheckBox.CheckState == CheckState.Checked;
		}

		//##ModelId=3A60ED81084E
		private void platformBytesRcvdAvgHistEnableSwingingDoorCheckBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			// Runs on DataChanged, so the panel updates whenever the framework reports a data
			// change on this box.
			platformBytesRcvdAvgHistRateDeadBandPanel.Enabled = platformBytesRcvdAvgHistEnableSwingingDoorCheckBox.CheckState == CheckState.Checked;
		}

		//##ModelId=3A60ED81085D
		private void platformBytesSentAvgHistEnableSwingingDoorCheckBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			// The bytes-sent rate deadband panel follows its swinging-door box.
			platformBytesSentAvgHistRateDeadBandPanel.Enabled = platformBytesSentAvgHistEnableSwingingDoorCheckBox.CheckState == CheckState.Checked;
		}

		//##ModelId=3A60ED81086B
		private void platformPageFaultsAvgHistEnableSwingingDoorCheckBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			// The page-faults rate deadband panel follows its swinging-door box.
			platformPageFaultsAvgHistRateDeadBandPanel.Enabled = platformPageFaultsAvgHistEnableSwingingDoorCheckBox.CheckState == CheckState.Checked;
		}

		//##ModelId=3A60ED81087A
		private void platformProcessCntHistEnableSwingingDoorCheckBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			// The process-count rate deadband panel follows its swinging-door box.
			platformProcessCntHistRateDeadBandPanel.Enabled = platformProcessCntHistEnableSwingingDoorCheckBox.CheckState == CheckState.Checked;
		}

		//##ModelId=3A60ED810889
		private void platformRamAvailableAvgHistEnableSwingingDoorCheckBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			// The available-RAM rate deadband panel follows its swinging-door box.
			platformRamAvailableAvgHistRateDeadBandPanel.Enabled = platformRamAvailableAvgHistEnableSwingingDoorCheckBox.CheckState == CheckState.Checked;
		}

		//##ModelId=3A60ED810899
		private void platformThreadCntHistEnableSwingingDoorCheckBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			// The thread-count rate deadband panel follows its swinging-door box.
			platformThreadCntHistRateDeadBandPanel.Enabled = platformThreadCntHistEnableSwingingDoorCheckBox.CheckState == CheckState.Checked;
		}

		//##ModelId=3A60ED8108A8
		private void platformNetworkMsgSentCntHistEnableSwingingDoorCheckBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			// The sent-message-count rate deadband panel follows its swinging-door box.
			platformNetworkMsgSentCntHistRateDeadBandPanel.Enabled = platformNetworkMsgSentCntHistEnableSwingingDoorCheckBox.CheckState == CheckState.Checked;
		}

		//##ModelId=3A60ED8108B6
		private void platformNetworkMsgRcvdCntHistEnableSwingingDoorCheckBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			// The received-message-count rate deadband panel follows its swinging-door box.
			platformNetworkMsgRcvdCntHistRateDeadBandPanel.Enabled = platformNetworkMsgRcvdCntHistEnableSwingingDoorCheckBox.CheckState == CheckState.Checked;
		}

		//##ModelId=3A60ED8108C3
		private void platformLocalMsgsCntHistEnableSwingingDoorCheckBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			// The local-message-count rate deadband panel follows its swinging-door box.
			platformLocalMsgsCntHistRateDeadBandPanel.Enabled = platformLocalMsgsCntHistEnableSwingingDoorCheckBox.CheckState == CheckState.Checked;
		}

		//##ModelId=3A60ED8108D9
		private void nodeBrowserButton_Click(object sender, EventArgs e)
		{
			// Launch the computer browser control
			aaComputerBrowserControl tmpControl = new aaComputerBrowserControl();
			// The browser runs with this form passed as the argument, and the chosen name comes
			// back as a string.
			string computerName = tmpControl.GetComputer(this);

			// An empty result leaves the node name text box as it was, so backing out of the
			// browser keeps what was already typed.
			if (computerName != "")
			{
				// The text box receives the name only after the browser call returns.
				this.nodeNameTextBox.Text = computerName;
			}
		}

		//##ModelId=3A60ED8108E4
		private void schedulerScanOverrunAlarmedCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// The scan overrun panel is enabled only while its alarm box is Checked.
			schedulerScanOverrunPanel.Enabled = schedulerScanOverrunAlarmedCheckBox.CheckState == CheckState.Checked;		
		}

		//##ModelId=3A60ED8108F3
		private void inTouchAlarmProviderCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{			
		}

		//##ModelId=3A60ED8108FD
		private void intouchAlarmProviderLockIcon_Click(object sender, System.EventArgs e)
		{
		}

		//##ModelId=3A60ED810908
		private void aaRegisterITAlarmProviderUsingGalaxyName_CheckedChanged(object sender, System.EventArgs e)
		{
			// Changes that arrive before WinPlatformEditor_Load sets this flag show no message, so
			// setting the box while the form is being prepared stays silent.
			if(m_bEditorInitialized == true)
			{
				// Checking and unchecking the option each show a different localized message from
				// the Dictionary, and neither message changes the option.
				if(aaRegisterITAlarmProviderUsingGalaxyName.Checked == true)
				{
					// Issue warning message
					MessageBox.Show(Convert.ToString(GetLocalizedText("707",Dictionary)),  "ArchestrA IDE", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					// Issue warning message
					MessageBox.Show(Convert.ToString(GetLocalizedText("708",Dictionary)),  "ArchestrA IDE", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				
			}
		}


		//##ModelId=3A60ED810913
		private void WinPlatformEditor_Load(object sender, System.EventArgs e)
		{
			// This flag must be set here for the galaxy-name option to show its messages; before
			// Load it stays unset and the handler does nothing.
			m_bEditorInitialized = true;
		}
		#endregion
	}
}
