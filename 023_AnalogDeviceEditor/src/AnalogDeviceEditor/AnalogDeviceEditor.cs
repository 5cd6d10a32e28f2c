/*
 * Keeps the enabled state of this editor's panels and group boxes in step with the values of its
 * check boxes and combo boxes. Most handlers act only when the changed sub-item is "value",
 * matched case-insensitively. They convert the new value to a bool and copy it to one panel's
 * Enabled flag. Some results also depend on stored attributes read through GetData, so a panel can
 * depend on more than one setting. pvOutputDestPanel is written by three handlers, and whichever
 * ran last sets its state. At initialization only the HiHi alarm panel is synced from stored data.
 */
using System;
using System.Runtime.InteropServices;
using ArchestraEditorFramework;
namespace AnalogDeviceEditor
{
	public partial class AnalogDeviceEditor : aaBaseEditorForm
	{
	#region Event Handlers

		private void cpuLoadCheckBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			// The handler reads the control's own Checked state rather than the event value, and
			// has no sub-item filter, so any data change on this check box re-syncs the panel.
			pvHistorizeGroupPanel.Enabled = cpuLoadCheckBox.Checked;
			if (!cpuLoadCheckBox.Checked)
			{
				// clear the interpolation selection since we are turning off the groupbox
				pvHistorizeInterpolationTypeComboBox.SelectedIndex = -1; 
			}
		}
		private void aaCheckBox7_DataChanged(object sender, DataChangeEventArgs e)
		{
			// This is the same pattern as the PV historize handler, applied to the SP historize
			// group and its interpolation combo box.
			spHistorizeGroupPanel.Enabled = aaCheckBox7.Checked;
			if (!aaCheckBox7.Checked)
			{
				// clear the interpolation selection since we are turning off the groupbox
				spHistorizeInterpolationTypeComboBox.SelectedIndex = -1; 
			}
		}
		/// <summary>
		/// Unlike the PV and SP handlers, nothing inside this panel is cleared when it is turned
		/// off.
		/// </summary>
		private void aaCheckBox6_DataChanged(object sender, DataChangeEventArgs e)
		{
			pvModeHistorizeGroupPanel.Enabled = aaCheckBox6.Checked;
		}
		private void aaCheckBox8_DataChanged(object sender, DataChangeEventArgs e)
		{
			ctrlModeHistorizeGroupPanel.Enabled = aaCheckBox8.Checked;
		}
		private void aaCheckBox9_DataChanged(object sender, DataChangeEventArgs e)
		{
			ctrlTrackHistorizeGroupPanel.Enabled = aaCheckBox9.Checked;
		}
		private void pvHistorizeEnableSwingingDoorCheckBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			// Comparing CheckState to Checked means only a fully checked box enables the rate
			// deadband panel, and an indeterminate state leaves it disabled.
			pvHistorizeRateDeadBandPanel.Enabled 
				= ( pvHistorizeEnableSwingingDoorCheckBox.CheckState == System.Windows.Forms.CheckState.Checked );
		}
		private void spHistorizeEnableSwingingDoorCheckBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			spHistorizeRateDeadBandPanel.Enabled 
				= ( spHistorizeEnableSwingingDoorCheckBox.CheckState == System.Windows.Forms.CheckState.Checked );
		}
		private void aaTextBox1_TextChanged(object sender, System.EventArgs e)
		{

		}
		private void pvScaledCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			// Changes to other sub-items of the same control are ignored. Convert.ToBoolean of a
			// null value gives false, which disables the group.
			if ( e.SubItem.ToString().ToLower() == "value" )
			{
				pvScaledGroupBox.Enabled = Convert.ToBoolean(e.Value);
			}
		}
		private void analogTypeComboBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			if ( e.SubItem.ToString().ToLower()  == "value" )
			{
				// The two panels cannot both be enabled. For example, "Analog Regulator"
				// lowercases to "analog regulator", which enables srPanel and disables
				// analogOutputEnabledPanel, and any other type disables both.
				analogOutputEnabledPanel.Enabled = e.Value.ToString().ToLower() == "analog";
				srPanel.Enabled = e.Value.ToString().ToLower() == "analog regulator";
				// The setpoint panels copy the Enabled flags just assigned above, so they must be
				// set after them.
				setPointPanel.Enabled = analogOutputEnabledPanel.Enabled;
				controlSetpointPanel.Enabled = srPanel.Enabled;

				// The pv group box can be enabled depending on the addresses being different
				// i.e AnalogOutput.DiffAddr
				if( e.Value.ToString().ToLower() == "analog" 
				&&  Convert.ToBoolean(GetData("AnalogOutputEnabled")) )
				{
					outputDestDiffersPanel.Enabled = true;
					// In this branch the destination panel is only ever switched on. For example,
					// with type "Analog", output enabled and DiffAddr false, the differs panel
					// turns on and pvOutputDestPanel keeps whatever state it had.
					if ( Convert.ToBoolean(GetData("AnalogOutput.DiffAddr")) )
					{
						pvOutputDestPanel.Enabled = true;
					}
				}
				else
				{
					// Any type other than "analog", or a false AnalogOutputEnabled attribute,
					// turns off both output-destination panels.
					outputDestDiffersPanel.Enabled = false;
					pvOutputDestPanel.Enabled = false;
				}
			}
		}
		private void pvOverrideEnabledCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			if ( e.SubItem.ToString().ToLower() == "value" )
			{
				initialPVModePanel.Enabled = Convert.ToBoolean(e.Value);
			}
		}
		private void pvModeComboBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			if ( e.SubItem.ToString().ToLower() == "value" )
			{
				// Only the "manual" mode, matched in any case, enables the default value panel,
				// and every other mode disables it.
				defaultValuePanel.Enabled = ( e.Value.ToString().ToLower() == "manual" );
			}
		}
		private void analogOutputEnabledCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			if ( e.SubItem.ToString().ToLower() == "value" )
			{
				outputDestDiffersPanel.Enabled = Convert.ToBoolean(e.Value);
				// DiffAddr comes from the stored attribute, not from a control. For example, a
				// value of true with DiffAddr false enables the differs panel but leaves the
				// destination panel off.
				bool diffAddr = Convert.ToBoolean(GetData("AnalogOutput.DiffAddr"));
				pvOutputDestPanel.Enabled = Convert.ToBoolean(e.Value) && diffAddr;
			}
		}
		private void spFeedbackAddressDiffers_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			if ( e.SubItem.ToString().ToLower() == "value" )
			{
				spFeedbackSourcePanel.Enabled = Convert.ToBoolean(e.Value);
			}
		}
		private void useObjectDescCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			if ( e.SubItem.ToString().ToLower() == "value" )
			{
			}
		}
		private void badPVCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			if ( e.SubItem.ToString().ToLower() == "value" )
			{
				// The bad PV priority panel is editable only while bad PV detection is on.
				badPVPriorityPanel.Enabled = Convert.ToBoolean(e.Value);
			}
		}
		private void detectPVDevAlarmsCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			if ( e.SubItem.ToString().ToLower() == "value" )
			{
				// Each detection check box below gates a whole alarm group box, and the individual
				// limit panels inside it have their own handlers.
				devAlarmsGroupBox.Enabled = Convert.ToBoolean(e.Value);
			}
		}
		private void detectPVROCAlarmsCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			if ( e.SubItem.ToString().ToLower() == "value" )
			{
				rocAlarmsGroupBox.Enabled = Convert.ToBoolean(e.Value);
			}
		}
		private void detectPVLevelAlarmsCheckbox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			if ( e.SubItem.ToString().ToLower() == "value" )
			{
				levelAlarmsGroupBox.Enabled = Convert.ToBoolean(e.Value);
			}
		}
		private void outputDestDiffersCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			if ( e.SubItem.ToString().ToLower() == "value" )
			{
				// This sets the destination panel from its own value without checking
				// AnalogOutputEnabled or the analog type.
				pvOutputDestPanel.Enabled = Convert.ToBoolean(e.Value);
			}
		}
		private void controlTrackingEnabledCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			if ( e.SubItem.ToString().ToLower() == "value" )
			{
				controlTrackInputSourcePanel.Enabled = Convert.ToBoolean(e.Value);
			}
		}
		/// <summary>
		/// Each alarm handler from here on ties one limit's panel to its check box value, using the
		/// same value filter and boolean conversion as above.
		/// </summary>
		private void hihiCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			if ( e.SubItem.ToString().ToLower() == "value" )
			{
				hihiAlarmPanel.Enabled = Convert.ToBoolean(e.Value);
			}
		}
		private void hiCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			if ( e.SubItem.ToString().ToLower() == "value" )
			{
				hiAlarmPanel.Enabled = Convert.ToBoolean(e.Value);
			}
		}
		private void loCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			if ( e.SubItem.ToString().ToLower() == "value" )
			{
				loAlarmPanel.Enabled = Convert.ToBoolean(e.Value);
			}
		}
		private void loloCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			if ( e.SubItem.ToString().ToLower() == "value" )
			{
				loloAlarmPanel.Enabled = Convert.ToBoolean(e.Value);
			}
		}
		private void upAlarmCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			if ( e.SubItem.ToString().ToLower() == "value" )
			{
				upAlarmPanel.Enabled = Convert.ToBoolean(e.Value);
			}
		}
		private void downAlarmCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			if ( e.SubItem.ToString().ToLower() == "value" )
			{
				downAlarmPanel.Enabled = Convert.ToBoolean(e.Value);
			}
		}
		private void minorDevCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			if ( e.SubItem.ToString().ToLower() == "value" )
			{
				minorAlarmPanel.Enabled = Convert.ToBoolean(e.Value);
			}
		}
		private void majorDevCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			if ( e.SubItem.ToString().ToLower() == "value" )
			{
				majorAlarmPanel.Enabled = Convert.ToBoolean(e.Value);
			}
		}
		private void AnalogDeviceEditor_Initialized(object sender, System.EventArgs e)
		{
			// Only the HiHi panel is set from stored data here, and the other panels take their
			// state from their DataChanged handlers.
			hihiAlarmPanel.Enabled = Convert.ToBoolean(GetData("HiHi.Alarmed"));
		}
		private void aaLockIcon31_Click(object sender, System.EventArgs e)
		{

		}
		private void aaComboBox3_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}
		private void aaLabel8_Click(object sender, System.EventArgs e)
		{

		}
		private void aaCheckBox4_CheckedChanged(object sender, System.EventArgs e)
		{

		}
		private void aaLockIcon28_Click(object sender, System.EventArgs e)
		{

		}
		private void aaSecurityClassificationIcon26_Click(object sender, System.EventArgs e)
		{

		}

	#endregion
	}
}
