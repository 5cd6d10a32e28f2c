/*
 * Keeps the engine history editor's dependent controls consistent with their check boxes. Each
 * historization check box, when cleared, blanks its paired interpolation-type combo box. Each
 * swinging-door check box switches its rate dead band panel on or off. The handlers hold no state
 * of their own and read only the check box they belong to, so they can fire in any order, and each
 * acts on a single pair of controls.
 */
namespace Archestra.Editors.CustomControls
{
    using System;

    using ArchestraEditorFramework;

    public partial class aaEngineHistoryConfiguration : aaControl
    {
        #region Event Handlers

        private void engineHistoryGroupBox_Enter(object sender, System.EventArgs e)
        {

        }

        private void aaLabel14_Click(object sender, System.EventArgs e)
        {

        }

        #region Actual Engine Count Historization Configuration

        #region External Reference Count
        /// <summary>
        /// Clearing the check box sets the interpolation combo to SelectedIndex -1, meaning no item
        /// is selected. Re-checking it does not restore the earlier choice, so the user must pick
        /// an interpolation type again; checking leaves the combo as it is.
        /// </summary>
        private void engineExtRefCountHistorizeCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
        {
            if(!this.engineExtRefCountHistorizeCheckBox.Checked)
            {
                this.extRefCountInterpolationTypeComboBox.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Same rule as the bound count above, applied to the unbound external reference count: an
        /// unchecked box leaves its interpolation combo with no selection.
        /// </summary>
        private void engineExternalReferenceCntUnboundHistorizedCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
        {
            if(!this.engineExternalReferenceCntUnboundHistorizedCheckBox.Checked)
            {
                this.extRefCountUnboundInterpolationTypeComboBox.SelectedIndex = -1;
            }
        }
        #endregion

        #region External Gets/Sets Counts
        /// <summary>
        /// External gets pair: unchecking blanks extGetsCountInterpolationTypeComboBox, and the
        /// sets handler below does the same for its own combo, so the two settings are cleared
        /// independently.
        /// </summary>
        private void engineIssuedExtGetsCountCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
        {
            if(!this.engineIssuedExtGetsCountCheckBox.Checked)
            {
                this.extGetsCountInterpolationTypeComboBox.SelectedIndex = -1;
            }
        }

        private void engineIssuedExternalSetsCntHistorizedCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
        {
            if(!this.engineIssuedExternalSetsCntHistorizedCheckBox.Checked)
            {
                this.extSetsCountInterpolationTypeComboBox.SelectedIndex = -1;
            }
        }
        #endregion

        #region Reconciler Attribute Gets/Sets Counts
        /// <summary>
        /// Reconciler gets and sets each have their own historize box and interpolation combo;
        /// clearing one box never touches the other pair's combo.
        /// </summary>
        private void engineIssuedInternalGetsCntHistorizedCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
        {
            if(!this.engineIssuedInternalGetsCntHistorizedCheckBox.Checked)
            {
                this.engineIssuedInternalGetsCntInterpolationTypeComboBox.SelectedIndex = -1;
            }
        }

        private void engineIssuedInternalSetsCntHistorizedCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
        {
            if(!this.engineIssuedInternalSetsCntHistorizedCheckBox.Checked)
            {
                this.engineIssuedInternalSetsCntInterpolationTypeComboBox.SelectedIndex = -1;
            }
        }
        #endregion

        #region Subscriber Gets/Sets Count
        /// <summary>
        /// Received gets and sets follow the same rule: only the false branch acts, and a checked
        /// box leaves whatever interpolation type is shown.
        /// </summary>
        private void engineRcvdExternalGetsCntHistorizedCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
        {
            if(!this.engineRcvdExternalGetsCntHistorizedCheckBox.Checked)
            {
                this.engineRcvdExternalGetsCntInterpolationTypeComboBox.SelectedIndex = -1;
            }
        }

        private void engineRcvdExternalSetsCntHistorizedCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
        {
            if(!this.engineRcvdExternalSetsCntHistorizedCheckBox.Checked)
            {
                this.engineRcvdExternalSetsCntInterpolationTypeComboBox.SelectedIndex = -1;
            }
        }
        #endregion

        #region Alarms Throttled Count
        private void engineAlarmsThrottledHistorizedCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
        {
        }
        #endregion

        #region Field Events Counts
        /// <summary>
        /// Publish packets received and sent: an unchecked historize box leaves the matching
        /// interpolation combo empty, with SelectedIndex -1.
        /// </summary>
        private void enginePublishPacketsRcvdCntHistorizedCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
        {
            if(!this.enginePublishPacketsRcvdCntHistorizedCheckBox.Checked)
            {
                this.enginePublishPacketsRcvdCntInterpolationTypeComboBox.SelectedIndex = -1;
            }
        }

        private void enginePublishPacketsSentCntHistorizedCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
        {
            if(!this.enginePublishPacketsSentCntHistorizedCheckBox.Checked)
            {
                this.enginePublishPacketsSentCntInterpolationTypeComboBox.SelectedIndex = -1;
            }
        }
        #endregion

        #endregion

        #region Rate Dead Band Configuration

        #region External Reference Counts
        /// <summary>
        /// The panel is enabled only when CheckState equals Checked, so Unchecked and Indeterminate
        /// both disable it and a box in the third state never exposes the rate dead band fields.
        /// The value is recomputed from the check box on every change rather than toggled, so
        /// repeated events can't leave the panel out of step.
        /// </summary>
        private void extRefCountEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
        {
            this.extRefCountRateDeadBandPanel.Enabled = this.extRefCountEnableSwingingDoorCheckBox.CheckState == System.Windows.Forms.CheckState.Checked;
        }

        /// <summary>
        /// Unbound counterpart: extRefCountUnboundRateDeadBandPanel follows only its own
        /// swinging-door box, independent of the bound panel above.
        /// </summary>
        private void extRefCountUnboundEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
        {
            this.extRefCountUnboundRateDeadBandPanel.Enabled = this.extRefCountUnboundEnableSwingingDoorCheckBox.CheckState == System.Windows.Forms.CheckState.Checked;
        }
        #endregion

        #region External Gets/Sets Counts
        /// <summary>
        /// Gets and sets panels are driven separately; enabling swinging door for gets leaves the
        /// sets panel as its own box dictates.
        /// </summary>
        private void extGetsCountEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
        {
            this.extGetsCountRateDeadBandPanel.Enabled = this.extGetsCountEnableSwingingDoorCheckBox.CheckState == System.Windows.Forms.CheckState.Checked;
        }

        private void extSetsCountEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
        {
            this.extSetsCountRateDeadBandPanel.Enabled = this.extSetsCountEnableSwingingDoorCheckBox.CheckState == System.Windows.Forms.CheckState.Checked;
        }
        #endregion

        #region Reconciler Attribute Gets/Sets Counts
        /// <summary>
        /// Reconciler internal gets: the panel's Enabled value is the boolean result of the
        /// CheckState comparison, e.g. Checked gives true and Indeterminate gives false.
        /// </summary>
        private void engineIssuedInternalGetsCntEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
        {
            this.engineIssuedInternalGetsCntRateDeadBandPanel.Enabled = this.engineIssuedInternalGetsCntEnableSwingingDoorCheckBox.CheckState == System.Windows.Forms.CheckState.Checked;
        }

        private void engineIssuedInternalSetsCntEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
        {
            this.engineIssuedInternalSetsCntRateDeadBandPanel.Enabled = this.engineIssuedInternalSetsCntEnableSwingingDoorCheckBox.CheckState == System.Windows.Forms.CheckState.Checked;
        }
        #endregion

        #region Subscriber Gets/Sets Count

        /// <summary>
        /// Subscriber received gets and sets each map their own swinging-door box onto their own
        /// rate dead band panel.
        /// </summary>
        private void engineRcvdExternalGetsCntEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
        {
            this.engineRcvdExternalGetsCntRateDeadBandPanel.Enabled = this.engineRcvdExternalGetsCntEnableSwingingDoorCheckBox.CheckState == System.Windows.Forms.CheckState.Checked;
        }

        private void engineRcvdExternalSetsCntEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
        {
            this.engineRcvdExternalSetsCntRateDeadBandPanel.Enabled = this.engineRcvdExternalSetsCntEnableSwingingDoorCheckBox.CheckState == System.Windows.Forms.CheckState.Checked;
        }
        #endregion

        #region Field Events Counts
        /// <summary>
        /// Publish packets received and sent panels use the same Checked-only test, so only a fully
        /// checked box enables the dead band fields.
        /// </summary>
        private void enginePublishPacketsRcvdCntEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
        {
            this.enginePublishPacketsRcvdCntRateDeadBandPanel.Enabled = this.enginePublishPacketsRcvdCntEnableSwingingDoorCheckBox.CheckState == System.Windows.Forms.CheckState.Checked;
        }

        private void enginePublishPacketsSentCntEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
        {
            this.enginePublishPacketsSentCntRateDeadBandPanel.Enabled = this.enginePublishPacketsSentCntEnableSwingingDoorCheckBox.CheckState == System.Windows.Forms.CheckState.Checked;
        }
        #endregion

        #endregion

        #endregion

    }
}
