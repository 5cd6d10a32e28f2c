using System.Windows.Forms;

namespace Archestra.Editors.CustomControls {
	partial class aaScheduleHistoryConfiguration {

		private void scheduleCheckpointPeriodAvgHistorizedCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e) {
			if(this.scheduleCheckpointPeriodAvgHistorizedCheckBox.Checked == false) {
				this.scheduleCheckpointPeriodAvgInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}


		private void schedulerExecutionTimeAvgHistorizedCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e) {
			if(this.schedulerExecutionTimeAvgHistorizedCheckBox.Checked == false) {
				this.schedulerExecutionTimeAvgInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}


		private void schedulerHousekeepingTimeAvgHistorizedCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e) {
			if(this.schedulerHousekeepingTimeAvgHistorizedCheckBox.Checked == false) {
				this.schedulerHousekeepingTimeAvgInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}


		private void schedulerIdleTimeAvgHistorizedCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e) {
			if(this.schedulerIdleTimeAvgHistorizedCheckBox.Checked == false) {
				this.schedulerIdleTimeAvgInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}


		private void schedulerInputMsgSizeAvgHistorizedCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e) {
			if(this.schedulerInputMsgSizeAvgHistorizedCheckBox.Checked == false) {
				this.schedulerInputMsgSizeAvgInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}


		private void schedulerInputMsgsProcessedAvgHistorizedCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e) {
			if(this.schedulerInputMsgsProcessedAvgHistorizedCheckBox.Checked == false) {
				this.schedulerInputMsgsProcessedAvgInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}


		private void schedulerInputMsgsQueuedAvgHistorizedCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e) {
			if(this.schedulerInputMsgsQueuedAvgHistorizedCheckBox.Checked == false) {
				this.schedulerInputMsgsQueuedAvgInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}


		private void schedulerInputQueueSizeAvgHistorizedCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e) {
			if(this.schedulerInputQueueSizeAvgHistorizedCheckBox.Checked == false) {
				this.schedulerInputQueueSizeAvgInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}


		private void schedulerInputTimeAvgHistorizedCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e) {
			if(this.schedulerInputTimeAvgHistorizedCheckBox.Checked == false) {
				this.schedulerInputTimeAvgInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}


		private void schedulerOutputTimeAvgHistorizedCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e) {
			if(this.schedulerOutputTimeAvgHistorizedCheckBox.Checked == false) {
				this.schedulerOutputTimeAvgInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}


		private void schedulerScanOverrunsCntHistorizedCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e) {
			if(this.schedulerScanOverrunsCntHistorizedCheckBox.Checked == false) {
				this.schedulerScanOverrunsCntInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}


		private void schedulerExecInterruptsTimeAvgHistorizedCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e) {
			if(this.schedulerExecInterruptsTimeAvgHistorizedCheckBox.Checked == false) {
				this.schedulerExecInterruptsTimeAvgInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}


		private void scheduleCheckpointPeriodAvgEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e) {
			this.scheduleCheckpointPeriodAvgRateDeadBandPanel.Enabled = (this.scheduleCheckpointPeriodAvgEnableSwingingDoorCheckBox.CheckState == CheckState.Checked ? true : false);
		}

		private void schedulerExecutionTimeAvgEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e) {
			this.schedulerExecutionTimeAvgRateDeadBandPanel.Enabled = (this.schedulerExecutionTimeAvgEnableSwingingDoorCheckBox.CheckState == CheckState.Checked ? true : false);
		}

		private void schedulerHousekeepingTimeAvgEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e) {
			this.schedulerHousekeepingTimeAvgRateDeadBandPanel.Enabled = (this.schedulerHousekeepingTimeAvgEnableSwingingDoorCheckBox.CheckState == CheckState.Checked ? true : false);
		}

		private void schedulerIdleTimeAvgEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e) {
			this.schedulerIdleTimeAvgRateDeadBandPanel.Enabled = (this.schedulerIdleTimeAvgEnableSwingingDoorCheckBox.CheckState == CheckState.Checked ? true : false);
		}

		private void schedulerInputMsgSizeAvgEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e) {
			this.schedulerInputMsgSizeAvgRateDeadBandPanel.Enabled = (this.schedulerInputMsgSizeAvgEnableSwingingDoorCheckBox.CheckState == CheckState.Checked ? true : false);
		}

		private void schedulerInputMsgsProcessedAvgEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e) {
			this.schedulerInputMsgsProcessedAvgRateDeadBandPanel.Enabled = (this.schedulerInputMsgsProcessedAvgEnableSwingingDoorCheckBox.CheckState == CheckState.Checked ? true : false);
		}

		private void schedulerInputMsgsQueuedAvgEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e) {
			this.schedulerInputMsgsQueuedAvgRateDeadBandPanel.Enabled = (this.schedulerInputMsgsQueuedAvgEnableSwingingDoorCheckBox.CheckState == CheckState.Checked ? true : false);
		}

		private void schedulerInputQueueSizeAvgEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e) {
			this.schedulerInputQueueSizeAvgRateDeadBandPanel.Enabled = (this.schedulerInputQueueSizeAvgEnableSwingingDoorCheckBox.CheckState == CheckState.Checked ? true : false);
		}

		private void schedulerInputTimeAvgEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e) {
			this.schedulerInputTimeAvgRateDeadBandPanel.Enabled = (this.schedulerInputTimeAvgEnableSwingingDoorCheckBox.CheckState == CheckState.Checked ? true : false);
		}

		private void schedulerOutputTimeAvgEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e) {
			this.schedulerOutputTimeAvgRateDeadBandPanel.Enabled = (this.schedulerOutputTimeAvgEnableSwingingDoorCheckBox.CheckState == CheckState.Checked ? true : false);
		}

		private void schedulerScanOverrunsCntEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e) {
			this.schedulerScanOverrunsCntRateDeadBandPanel.Enabled = (this.schedulerScanOverrunsCntEnableSwingingDoorCheckBox.CheckState == CheckState.Checked ? true : false);
		}

		private void schedulerExecInterruptsTimeAvgEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e) {
			this.schedulerExecInterruptsTimeAvgRateDeadBandPanel.Enabled = (this.schedulerExecInterruptsTimeAvgEnableSwingingDoorCheckBox.CheckState == CheckState.Checked ? true : false);
		}
	}
}
