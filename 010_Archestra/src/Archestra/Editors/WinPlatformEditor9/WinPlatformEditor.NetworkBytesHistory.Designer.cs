using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using ArchestraEditorFramework;

namespace Archestra.Editors.WinPlatformEditor9
{
	public partial class WinPlatformEditor : aaBaseEditorForm {

		/// <summary>
		/// Lays out history controls; sent and page-fault groups start disabled.
		/// </summary>
		private void InitializeComponentPart7()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WinPlatformEditor));
			//////////////////////////////////////////////////////////
			// 
			// aaLockIcon33
			// 
			this.aaLockIcon33.Name = "aaLockIcon33";
			this.aaLockIcon33.Size = new System.Drawing.Size(20, 20);
			this.aaLockIcon33.TabIndex = 2;
			this.aaLockIcon33.TabStop = false;
			//////////////////////////////////////////////////////////
			// 
			// aaLabel15
			// 
			this.aaLabel15.Attribute = null;
			this.aaLabel15.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel15.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.aaLabel15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLabel15.Location = new System.Drawing.Point(208, 18);
			this.aaLabel15.Name = "aaLabel15";
			this.aaLabel15.PhraseID = "106";
			this.aaLabel15.Size = new System.Drawing.Size(32, 20);
			this.aaLabel15.TabIndex = 123;
			this.aaLabel15.Text = "ms";
			this.aaLabel15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//////////////////////////////////////////////////////////
			// 
			// platformBytesRcvdAvgHistInterpolationTypeLabel
			// 
			this.platformBytesRcvdAvgHistInterpolationTypeLabel.Attribute = "NetNMXBytesRcvdAvg.InterpolationType";
			this.platformBytesRcvdAvgHistInterpolationTypeLabel.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesRcvdAvgHistInterpolationTypeLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.platformBytesRcvdAvgHistInterpolationTypeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesRcvdAvgHistInterpolationTypeLabel.Location = new System.Drawing.Point(16, 66);
			this.platformBytesRcvdAvgHistInterpolationTypeLabel.Name = "platformBytesRcvdAvgHistInterpolationTypeLabel";
			this.platformBytesRcvdAvgHistInterpolationTypeLabel.PhraseID = "218";
			this.platformBytesRcvdAvgHistInterpolationTypeLabel.Size = new System.Drawing.Size(120, 25);
			this.platformBytesRcvdAvgHistInterpolationTypeLabel.TabIndex = 2;
			this.platformBytesRcvdAvgHistInterpolationTypeLabel.Text = "Interpolation Type:";
			this.platformBytesRcvdAvgHistInterpolationTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//////////////////////////////////////////////////////////
			// 
			// platformBytesRcvdAvgHistInterpolationTypeComboBox
			// 
			this.platformBytesRcvdAvgHistInterpolationTypeComboBox.Attribute = "NetNMXBytesRcvdAvg.InterpolationType";
			this.platformBytesRcvdAvgHistInterpolationTypeComboBox.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesRcvdAvgHistInterpolationTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.platformBytesRcvdAvgHistInterpolationTypeComboBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesRcvdAvgHistInterpolationTypeComboBox.Location = new System.Drawing.Point(136, 66);
			this.platformBytesRcvdAvgHistInterpolationTypeComboBox.Name = "platformBytesRcvdAvgHistInterpolationTypeComboBox";
			this.platformBytesRcvdAvgHistInterpolationTypeComboBox.Size = new System.Drawing.Size(95, 21);
			this.platformBytesRcvdAvgHistInterpolationTypeComboBox.TabIndex = 9;
			//////////////////////////////////////////////////////////
			// 
			// platformBytesRcvdAvgHistInterpolationTypeLockIcon
			// 
			this.platformBytesRcvdAvgHistInterpolationTypeLockIcon.Attribute = "NetNMXBytesRcvdAvg.InterpolationType";
			this.platformBytesRcvdAvgHistInterpolationTypeLockIcon.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesRcvdAvgHistInterpolationTypeLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.platformBytesRcvdAvgHistInterpolationTypeLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesRcvdAvgHistInterpolationTypeLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformBytesRcvdAvgHistInterpolationTypeLockIcon.Image")));
			this.platformBytesRcvdAvgHistInterpolationTypeLockIcon.Location = new System.Drawing.Point(240, 66);
			this.platformBytesRcvdAvgHistInterpolationTypeLockIcon.Name = "platformBytesRcvdAvgHistInterpolationTypeLockIcon";
			this.platformBytesRcvdAvgHistInterpolationTypeLockIcon.Size = new System.Drawing.Size(20, 20);
			this.platformBytesRcvdAvgHistInterpolationTypeLockIcon.TabIndex = 2;
			this.platformBytesRcvdAvgHistInterpolationTypeLockIcon.TabStop = false;
			//////////////////////////////////////////////////////////
			// 
			// platformBytesRcvdAvgHistRolloverValueLabel
			// 
			this.platformBytesRcvdAvgHistRolloverValueLabel.Attribute = "NetNMXBytesRcvdAvg.RolloverValue";
			this.platformBytesRcvdAvgHistRolloverValueLabel.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesRcvdAvgHistRolloverValueLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.platformBytesRcvdAvgHistRolloverValueLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesRcvdAvgHistRolloverValueLabel.Location = new System.Drawing.Point(16, 90);
			this.platformBytesRcvdAvgHistRolloverValueLabel.Name = "platformBytesRcvdAvgHistRolloverValueLabel";
			this.platformBytesRcvdAvgHistRolloverValueLabel.PhraseID = "220";
			this.platformBytesRcvdAvgHistRolloverValueLabel.Size = new System.Drawing.Size(88, 20);
			this.platformBytesRcvdAvgHistRolloverValueLabel.TabIndex = 2;
			this.platformBytesRcvdAvgHistRolloverValueLabel.Text = "Rollover Value:";
			this.platformBytesRcvdAvgHistRolloverValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//////////////////////////////////////////////////////////
			// 
			// platformBytesRcvdAvgHistRolloverValueTextBox
			// 
			this.platformBytesRcvdAvgHistRolloverValueTextBox.Attribute = "NetNMXBytesRcvdAvg.RolloverValue";
			this.platformBytesRcvdAvgHistRolloverValueTextBox.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesRcvdAvgHistRolloverValueTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesRcvdAvgHistRolloverValueTextBox.Location = new System.Drawing.Point(136, 90);
			this.platformBytesRcvdAvgHistRolloverValueTextBox.MaxLength = 0;
			this.platformBytesRcvdAvgHistRolloverValueTextBox.Name = "platformBytesRcvdAvgHistRolloverValueTextBox";
			this.platformBytesRcvdAvgHistRolloverValueTextBox.Size = new System.Drawing.Size(64, 21);
			this.platformBytesRcvdAvgHistRolloverValueTextBox.TabIndex = 13;
			//////////////////////////////////////////////////////////
			// 
			// platformBytesRcvdAvgHistRolloverValueLockIcon
			// 
			this.platformBytesRcvdAvgHistRolloverValueLockIcon.Attribute = "NetNMXBytesRcvdAvg.RolloverValue";
			this.platformBytesRcvdAvgHistRolloverValueLockIcon.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesRcvdAvgHistRolloverValueLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.platformBytesRcvdAvgHistRolloverValueLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesRcvdAvgHistRolloverValueLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformBytesRcvdAvgHistRolloverValueLockIcon.Image")));
			this.platformBytesRcvdAvgHistRolloverValueLockIcon.Location = new System.Drawing.Point(240, 90);
			this.platformBytesRcvdAvgHistRolloverValueLockIcon.Name = "platformBytesRcvdAvgHistRolloverValueLockIcon";
			this.platformBytesRcvdAvgHistRolloverValueLockIcon.Size = new System.Drawing.Size(20, 20);
			this.platformBytesRcvdAvgHistRolloverValueLockIcon.TabIndex = 2;
			this.platformBytesRcvdAvgHistRolloverValueLockIcon.TabStop = false;
			//////////////////////////////////////////////////////////
			// 
			// platformBytesRcvdAvgHistEnableSwingingDoorCheckBox
			// 
			this.platformBytesRcvdAvgHistEnableSwingingDoorCheckBox.Attribute = "NetNMXBytesRcvdAvg.EnableSwingingDoor";
			this.platformBytesRcvdAvgHistEnableSwingingDoorCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesRcvdAvgHistEnableSwingingDoorCheckBox.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.platformBytesRcvdAvgHistEnableSwingingDoorCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.platformBytesRcvdAvgHistEnableSwingingDoorCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesRcvdAvgHistEnableSwingingDoorCheckBox.Location = new System.Drawing.Point(272, 90);
			this.platformBytesRcvdAvgHistEnableSwingingDoorCheckBox.Name = "platformBytesRcvdAvgHistEnableSwingingDoorCheckBox";
			this.platformBytesRcvdAvgHistEnableSwingingDoorCheckBox.PhraseID = "221";
			this.platformBytesRcvdAvgHistEnableSwingingDoorCheckBox.Size = new System.Drawing.Size(150, 20);
			this.platformBytesRcvdAvgHistEnableSwingingDoorCheckBox.TabIndex = 15;
			this.platformBytesRcvdAvgHistEnableSwingingDoorCheckBox.Text = "Enable Swinging Door";
			this.platformBytesRcvdAvgHistEnableSwingingDoorCheckBox.UseVisualStyleBackColor = false;
			this.platformBytesRcvdAvgHistEnableSwingingDoorCheckBox.DataChanged += new ArchestraEditorFramework.DataChangedEventHandler(this.platformBytesRcvdAvgHistEnableSwingingDoorCheckBox_DataChanged);
			//////////////////////////////////////////////////////////
			// 
			// platformBytesRcvdAvgHistEnableSwingingDoorLockIcon
			// 
			this.platformBytesRcvdAvgHistEnableSwingingDoorLockIcon.Attribute = "NetNMXBytesRcvdAvg.EnableSwingingDoor";
			this.platformBytesRcvdAvgHistEnableSwingingDoorLockIcon.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesRcvdAvgHistEnableSwingingDoorLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.platformBytesRcvdAvgHistEnableSwingingDoorLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesRcvdAvgHistEnableSwingingDoorLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformBytesRcvdAvgHistEnableSwingingDoorLockIcon.Image")));
			this.platformBytesRcvdAvgHistEnableSwingingDoorLockIcon.Location = new System.Drawing.Point(464, 90);
			this.platformBytesRcvdAvgHistEnableSwingingDoorLockIcon.Name = "platformBytesRcvdAvgHistEnableSwingingDoorLockIcon";
			this.platformBytesRcvdAvgHistEnableSwingingDoorLockIcon.Size = new System.Drawing.Size(20, 20);
			this.platformBytesRcvdAvgHistEnableSwingingDoorLockIcon.TabIndex = 2;
			this.platformBytesRcvdAvgHistEnableSwingingDoorLockIcon.TabStop = false;
			//////////////////////////////////////////////////////////
			// 
			// platformBytesRcvdAvgHistRateDeadBandPanel
			// 
			this.platformBytesRcvdAvgHistRateDeadBandPanel.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesRcvdAvgHistRateDeadBandPanel.Controls.Add(this.platformBytesRcvdAvgHistRateDeadBandLabel);
			this.platformBytesRcvdAvgHistRateDeadBandPanel.Controls.Add(this.platformBytesRcvdAvgHistRateDeadBandTextBox);
			this.platformBytesRcvdAvgHistRateDeadBandPanel.Controls.Add(this.platformBytesRcvdAvgHistRateDeadBandUnitsLabel);
			this.platformBytesRcvdAvgHistRateDeadBandPanel.Controls.Add(this.platformBytesRcvdAvgHistRateDeadBandLockIcon);
			this.platformBytesRcvdAvgHistRateDeadBandPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesRcvdAvgHistRateDeadBandPanel.Location = new System.Drawing.Point(272, 114);
			this.platformBytesRcvdAvgHistRateDeadBandPanel.Name = "platformBytesRcvdAvgHistRateDeadBandPanel";
			this.platformBytesRcvdAvgHistRateDeadBandPanel.Size = new System.Drawing.Size(217, 22);
			this.platformBytesRcvdAvgHistRateDeadBandPanel.TabIndex = 17;
			//////////////////////////////////////////////////////////
			// 
			// platformBytesRcvdAvgHistRateDeadBandLabel
			// 
			this.platformBytesRcvdAvgHistRateDeadBandLabel.Attribute = "NetNMXBytesRcvdAvg.RateDeadBand";
			this.platformBytesRcvdAvgHistRateDeadBandLabel.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesRcvdAvgHistRateDeadBandLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.platformBytesRcvdAvgHistRateDeadBandLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesRcvdAvgHistRateDeadBandLabel.Location = new System.Drawing.Point(0, 0);
			this.platformBytesRcvdAvgHistRateDeadBandLabel.Name = "platformBytesRcvdAvgHistRateDeadBandLabel";
			this.platformBytesRcvdAvgHistRateDeadBandLabel.PhraseID = "222";
			this.platformBytesRcvdAvgHistRateDeadBandLabel.Size = new System.Drawing.Size(88, 20);
			this.platformBytesRcvdAvgHistRateDeadBandLabel.TabIndex = 2;
			this.platformBytesRcvdAvgHistRateDeadBandLabel.Text = "Rate DeadBand:";
			this.platformBytesRcvdAvgHistRateDeadBandLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//////////////////////////////////////////////////////////
			// 
			// platformBytesRcvdAvgHistRateDeadBandTextBox
			// 
			this.platformBytesRcvdAvgHistRateDeadBandTextBox.Attribute = "NetNMXBytesRcvdAvg.RateDeadBand";
			this.platformBytesRcvdAvgHistRateDeadBandTextBox.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesRcvdAvgHistRateDeadBandTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesRcvdAvgHistRateDeadBandTextBox.Location = new System.Drawing.Point(88, 0);
			this.platformBytesRcvdAvgHistRateDeadBandTextBox.MaxLength = 0;
			this.platformBytesRcvdAvgHistRateDeadBandTextBox.Name = "platformBytesRcvdAvgHistRateDeadBandTextBox";
			this.platformBytesRcvdAvgHistRateDeadBandTextBox.Size = new System.Drawing.Size(64, 21);
			this.platformBytesRcvdAvgHistRateDeadBandTextBox.TabIndex = 19;
			//////////////////////////////////////////////////////////
			// 
			// platformBytesRcvdAvgHistRateDeadBandUnitsLabel
			// 
			this.platformBytesRcvdAvgHistRateDeadBandUnitsLabel.Attribute = "NetNMXBytesRcvdAvg.RateDeadBand";
			this.platformBytesRcvdAvgHistRateDeadBandUnitsLabel.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesRcvdAvgHistRateDeadBandUnitsLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.platformBytesRcvdAvgHistRateDeadBandUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesRcvdAvgHistRateDeadBandUnitsLabel.Location = new System.Drawing.Point(160, 0);
			this.platformBytesRcvdAvgHistRateDeadBandUnitsLabel.Name = "platformBytesRcvdAvgHistRateDeadBandUnitsLabel";
			this.platformBytesRcvdAvgHistRateDeadBandUnitsLabel.PhraseID = "205";
			this.platformBytesRcvdAvgHistRateDeadBandUnitsLabel.Size = new System.Drawing.Size(16, 16);
			this.platformBytesRcvdAvgHistRateDeadBandUnitsLabel.TabIndex = 2;
			this.platformBytesRcvdAvgHistRateDeadBandUnitsLabel.Text = "%";
			this.platformBytesRcvdAvgHistRateDeadBandUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//////////////////////////////////////////////////////////
			// 
			// platformBytesRcvdAvgHistRateDeadBandLockIcon
			// 
			this.platformBytesRcvdAvgHistRateDeadBandLockIcon.Attribute = "NetNMXBytesRcvdAvg.RateDeadBand";
			this.platformBytesRcvdAvgHistRateDeadBandLockIcon.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesRcvdAvgHistRateDeadBandLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.platformBytesRcvdAvgHistRateDeadBandLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesRcvdAvgHistRateDeadBandLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformBytesRcvdAvgHistRateDeadBandLockIcon.Image")));
			this.platformBytesRcvdAvgHistRateDeadBandLockIcon.Location = new System.Drawing.Point(192, 0);
			this.platformBytesRcvdAvgHistRateDeadBandLockIcon.Name = "platformBytesRcvdAvgHistRateDeadBandLockIcon";
			this.platformBytesRcvdAvgHistRateDeadBandLockIcon.Size = new System.Drawing.Size(20, 20);
			this.platformBytesRcvdAvgHistRateDeadBandLockIcon.TabIndex = 2;
			this.platformBytesRcvdAvgHistRateDeadBandLockIcon.TabStop = false;
			//////////////////////////////////////////////////////////
			// 
			// avgBytesSentGroupPanel
			// 
			this.avgBytesSentGroupPanel.BackColor = System.Drawing.Color.Transparent;
			this.avgBytesSentGroupPanel.Controls.Add(this.aaLabel17);
			this.avgBytesSentGroupPanel.Controls.Add(this.aaLabel14);
			this.avgBytesSentGroupPanel.Controls.Add(this.aaLabel13);
			this.avgBytesSentGroupPanel.Controls.Add(this.aaLockIcon34);
			this.avgBytesSentGroupPanel.Controls.Add(this.aaTextBox37);
			this.avgBytesSentGroupPanel.Controls.Add(this.aaLabel36);
			this.avgBytesSentGroupPanel.Controls.Add(this.aaLabel37);
			this.avgBytesSentGroupPanel.Controls.Add(this.aaLabel38);
			this.avgBytesSentGroupPanel.Controls.Add(this.aaLabel39);
			this.avgBytesSentGroupPanel.Controls.Add(this.aaTextBox38);
			this.avgBytesSentGroupPanel.Controls.Add(this.aaTextBox39);
			this.avgBytesSentGroupPanel.Controls.Add(this.aaTextBox40);
			this.avgBytesSentGroupPanel.Controls.Add(this.aaLockIcon35);
			this.avgBytesSentGroupPanel.Controls.Add(this.aaLockIcon36);
			this.avgBytesSentGroupPanel.Controls.Add(this.aaLockIcon37);
			this.avgBytesSentGroupPanel.Controls.Add(this.aaLabel16);
			this.avgBytesSentGroupPanel.Controls.Add(this.platformBytesSentAvgHistInterpolationTypeLabel);
			this.avgBytesSentGroupPanel.Controls.Add(this.platformBytesSentAvgHistInterpolationTypeComboBox);
			this.avgBytesSentGroupPanel.Controls.Add(this.platformBytesSentAvgHistInterpolationTypeLockIcon);
			this.avgBytesSentGroupPanel.Controls.Add(this.platformBytesSentAvgHistRolloverValueLabel);
			this.avgBytesSentGroupPanel.Controls.Add(this.platformBytesSentAvgHistRolloverValueTextBox);
			this.avgBytesSentGroupPanel.Controls.Add(this.platformBytesSentAvgHistRolloverValueLockIcon);
			this.avgBytesSentGroupPanel.Controls.Add(this.platformBytesSentAvgHistEnableSwingingDoorCheckBox);
			this.avgBytesSentGroupPanel.Controls.Add(this.platformBytesSentAvgHistEnableSwingingDoorLockIcon);
			this.avgBytesSentGroupPanel.Controls.Add(this.platformBytesSentAvgHistRateDeadBandPanel);
			this.avgBytesSentGroupPanel.Enabled = false;
			this.avgBytesSentGroupPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.avgBytesSentGroupPanel.Location = new System.Drawing.Point(8, 448);
			this.avgBytesSentGroupPanel.Name = "avgBytesSentGroupPanel";
			this.avgBytesSentGroupPanel.Size = new System.Drawing.Size(496, 136);
			this.avgBytesSentGroupPanel.TabIndex = 7;
			//////////////////////////////////////////////////////////
			// 
			// aaLabel17
			// 
			this.aaLabel17.Attribute = null;
			this.aaLabel17.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel17.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.aaLabel17.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLabel17.Location = new System.Drawing.Point(432, 32);
			this.aaLabel17.Name = "aaLabel17";
			this.aaLabel17.PhraseID = "196";
			this.aaLabel17.Size = new System.Drawing.Size(32, 20);
			this.aaLabel17.TabIndex = 126;
			this.aaLabel17.Text = "bytes";
			this.aaLabel17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//////////////////////////////////////////////////////////
			// 
			// aaLabel14
			// 
			this.aaLabel14.Attribute = null;
			this.aaLabel14.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel14.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.aaLabel14.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLabel14.Location = new System.Drawing.Point(432, 8);
			this.aaLabel14.Name = "aaLabel14";
			this.aaLabel14.PhraseID = "196";
			this.aaLabel14.Size = new System.Drawing.Size(32, 20);
			this.aaLabel14.TabIndex = 125;
			this.aaLabel14.Text = "bytes";
			this.aaLabel14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//////////////////////////////////////////////////////////
			// 
			// aaLabel13
			// 
			this.aaLabel13.Attribute = null;
			this.aaLabel13.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel13.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.aaLabel13.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLabel13.Location = new System.Drawing.Point(208, 32);
			this.aaLabel13.Name = "aaLabel13";
			this.aaLabel13.PhraseID = "196";
			this.aaLabel13.Size = new System.Drawing.Size(32, 20);
			this.aaLabel13.TabIndex = 124;
			this.aaLabel13.Text = "bytes";
			this.aaLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//////////////////////////////////////////////////////////
			// 
			// aaLockIcon34
			// 
			this.aaLockIcon34.Attribute = "NetNMXBytesSentAvg.ForceStoragePeriod";
			this.aaLockIcon34.BackColor = System.Drawing.Color.Transparent;
			this.aaLockIcon34.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaLockIcon34.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLockIcon34.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon34.Image")));
			this.aaLockIcon34.Location = new System.Drawing.Point(240, 8);
			this.aaLockIcon34.Name = "aaLockIcon34";
			this.aaLockIcon34.Size = new System.Drawing.Size(20, 20);
			this.aaLockIcon34.TabIndex = 2;
			this.aaLockIcon34.TabStop = false;
			//////////////////////////////////////////////////////////
			// 
			// aaTextBox37
			// 
			this.aaTextBox37.Attribute = "NetNMXBytesSentAvg.ForceStoragePeriod";
			this.aaTextBox37.BackColor = System.Drawing.Color.Transparent;
			this.aaTextBox37.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaTextBox37.Location = new System.Drawing.Point(136, 8);
			this.aaTextBox37.MaxLength = 0;
			this.aaTextBox37.Name = "aaTextBox37";
			this.aaTextBox37.Size = new System.Drawing.Size(64, 21);
			this.aaTextBox37.TabIndex = 1;
			//////////////////////////////////////////////////////////
			// 
			// aaLabel36
			// 
			this.aaLabel36.Attribute = null;
			this.aaLabel36.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel36.Dictionary = null;
			this.aaLabel36.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLabel36.Location = new System.Drawing.Point(16, 8);
			this.aaLabel36.Name = "aaLabel36";
			this.aaLabel36.PhraseID = "130";
			this.aaLabel36.Size = new System.Drawing.Size(120, 20);
			this.aaLabel36.TabIndex = 0;
			this.aaLabel36.Text = "Force storage period:";
			this.aaLabel36.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//////////////////////////////////////////////////////////
			// 
			// aaLabel37
			// 
			this.aaLabel37.Attribute = null;
			this.aaLabel37.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel37.Dictionary = null;
			this.aaLabel37.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLabel37.Location = new System.Drawing.Point(16, 32);
			this.aaLabel37.Name = "aaLabel37";
			this.aaLabel37.PhraseID = "117";
			this.aaLabel37.Size = new System.Drawing.Size(120, 20);
			this.aaLabel37.TabIndex = 4;
			this.aaLabel37.Text = "Value deadband:";
			this.aaLabel37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//////////////////////////////////////////////////////////
			// 
			// aaLabel38
			// 
			this.aaLabel38.Attribute = null;
			this.aaLabel38.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel38.Dictionary = null;
			this.aaLabel38.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLabel38.Location = new System.Drawing.Point(272, 32);
			this.aaLabel38.Name = "aaLabel38";
			this.aaLabel38.PhraseID = "132";
			this.aaLabel38.Size = new System.Drawing.Size(88, 20);
			this.aaLabel38.TabIndex = 6;
			this.aaLabel38.Text = "Trend Low:";
			this.aaLabel38.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//////////////////////////////////////////////////////////
			// 
			// aaLabel39
			// 
			this.aaLabel39.Attribute = null;
			this.aaLabel39.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel39.Dictionary = null;
			this.aaLabel39.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLabel39.Location = new System.Drawing.Point(272, 8);
			this.aaLabel39.Name = "aaLabel39";
			this.aaLabel39.PhraseID = "131";
			this.aaLabel39.Size = new System.Drawing.Size(88, 20);
			this.aaLabel39.TabIndex = 2;
			this.aaLabel39.Text = "Trend Hi:";
			this.aaLabel39.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//////////////////////////////////////////////////////////
			// 
			// aaTextBox38
			// 
			this.aaTextBox38.Attribute = "NetNMXBytesSentAvg.ValueDeadband";
			this.aaTextBox38.BackColor = System.Drawing.Color.Transparent;
			this.aaTextBox38.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaTextBox38.Location = new System.Drawing.Point(136, 32);
			this.aaTextBox38.MaxLength = 0;
			this.aaTextBox38.Name = "aaTextBox38";
			this.aaTextBox38.Size = new System.Drawing.Size(64, 21);
			this.aaTextBox38.TabIndex = 5;
			//////////////////////////////////////////////////////////
			// 
			// aaTextBox39
			// 
			this.aaTextBox39.Attribute = "NetNMXBytesSentAvg.TrendLo";
			this.aaTextBox39.BackColor = System.Drawing.Color.Transparent;
			this.aaTextBox39.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaTextBox39.Location = new System.Drawing.Point(360, 32);
			this.aaTextBox39.MaxLength = 0;
			this.aaTextBox39.Name = "aaTextBox39";
			this.aaTextBox39.Size = new System.Drawing.Size(64, 21);
			this.aaTextBox39.TabIndex = 7;
			//////////////////////////////////////////////////////////
			// 
			// aaTextBox40
			// 
			this.aaTextBox40.Attribute = "NetNMXBytesSentAvg.TrendHi";
			this.aaTextBox40.BackColor = System.Drawing.Color.Transparent;
			this.aaTextBox40.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaTextBox40.Location = new System.Drawing.Point(360, 8);
			this.aaTextBox40.MaxLength = 0;
			this.aaTextBox40.Name = "aaTextBox40";
			this.aaTextBox40.Size = new System.Drawing.Size(64, 21);
			this.aaTextBox40.TabIndex = 3;
			//////////////////////////////////////////////////////////
			// 
			// aaLockIcon35
			// 
			this.aaLockIcon35.Attribute = "NetNMXBytesSentAvg.ValueDeadband";
			this.aaLockIcon35.BackColor = System.Drawing.Color.Transparent;
			this.aaLockIcon35.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaLockIcon35.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLockIcon35.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon35.Image")));
			this.aaLockIcon35.Location = new System.Drawing.Point(240, 32);
			this.aaLockIcon35.Name = "aaLockIcon35";
			this.aaLockIcon35.Size = new System.Drawing.Size(20, 20);
			this.aaLockIcon35.TabIndex = 2;
			this.aaLockIcon35.TabStop = false;
			//////////////////////////////////////////////////////////
			// 
			// aaLockIcon36
			// 
			this.aaLockIcon36.Attribute = "NetNMXBytesSentAvg.TrendHi";
			this.aaLockIcon36.BackColor = System.Drawing.Color.Transparent;
			this.aaLockIcon36.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaLockIcon36.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLockIcon36.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon36.Image")));
			this.aaLockIcon36.Location = new System.Drawing.Point(464, 8);
			this.aaLockIcon36.Name = "aaLockIcon36";
			this.aaLockIcon36.Size = new System.Drawing.Size(20, 20);
			this.aaLockIcon36.TabIndex = 2;
			this.aaLockIcon36.TabStop = false;
			//////////////////////////////////////////////////////////
			// 
			// aaLockIcon37
			// 
			this.aaLockIcon37.Attribute = "NetNMXBytesSentAvg.TrendLo";
			this.aaLockIcon37.BackColor = System.Drawing.Color.Transparent;
			this.aaLockIcon37.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaLockIcon37.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLockIcon37.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon37.Image")));
			this.aaLockIcon37.Location = new System.Drawing.Point(464, 32);
			this.aaLockIcon37.Name = "aaLockIcon37";
			this.aaLockIcon37.Size = new System.Drawing.Size(20, 20);
			this.aaLockIcon37.TabIndex = 2;
			this.aaLockIcon37.TabStop = false;
			//////////////////////////////////////////////////////////
			// 
			// aaLabel16
			// 
			this.aaLabel16.Attribute = null;
			this.aaLabel16.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel16.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.aaLabel16.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLabel16.Location = new System.Drawing.Point(208, 8);
			this.aaLabel16.Name = "aaLabel16";
			this.aaLabel16.PhraseID = "106";
			this.aaLabel16.Size = new System.Drawing.Size(32, 20);
			this.aaLabel16.TabIndex = 123;
			this.aaLabel16.Text = "ms";
			this.aaLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//////////////////////////////////////////////////////////
			// 
			// platformBytesSentAvgHistInterpolationTypeLabel
			// 
			this.platformBytesSentAvgHistInterpolationTypeLabel.Attribute = "NetNMXBytesSentAvg.InterpolationType";
			this.platformBytesSentAvgHistInterpolationTypeLabel.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesSentAvgHistInterpolationTypeLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.platformBytesSentAvgHistInterpolationTypeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesSentAvgHistInterpolationTypeLabel.Location = new System.Drawing.Point(16, 56);
			this.platformBytesSentAvgHistInterpolationTypeLabel.Name = "platformBytesSentAvgHistInterpolationTypeLabel";
			this.platformBytesSentAvgHistInterpolationTypeLabel.PhraseID = "218";
			this.platformBytesSentAvgHistInterpolationTypeLabel.Size = new System.Drawing.Size(120, 25);
			this.platformBytesSentAvgHistInterpolationTypeLabel.TabIndex = 2;
			this.platformBytesSentAvgHistInterpolationTypeLabel.Text = "Interpolation Type:";
			this.platformBytesSentAvgHistInterpolationTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//////////////////////////////////////////////////////////
			// 
			// platformBytesSentAvgHistInterpolationTypeComboBox
			// 
			this.platformBytesSentAvgHistInterpolationTypeComboBox.Attribute = "NetNMXBytesSentAvg.InterpolationType";
			this.platformBytesSentAvgHistInterpolationTypeComboBox.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesSentAvgHistInterpolationTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.platformBytesSentAvgHistInterpolationTypeComboBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesSentAvgHistInterpolationTypeComboBox.Location = new System.Drawing.Point(136, 56);
			this.platformBytesSentAvgHistInterpolationTypeComboBox.Name = "platformBytesSentAvgHistInterpolationTypeComboBox";
			this.platformBytesSentAvgHistInterpolationTypeComboBox.Size = new System.Drawing.Size(95, 21);
			this.platformBytesSentAvgHistInterpolationTypeComboBox.TabIndex = 9;
			//////////////////////////////////////////////////////////
			// 
			// platformBytesSentAvgHistInterpolationTypeLockIcon
			// 
			this.platformBytesSentAvgHistInterpolationTypeLockIcon.Attribute = "NetNMXBytesSentAvg.InterpolationType";
			this.platformBytesSentAvgHistInterpolationTypeLockIcon.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesSentAvgHistInterpolationTypeLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.platformBytesSentAvgHistInterpolationTypeLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesSentAvgHistInterpolationTypeLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformBytesSentAvgHistInterpolationTypeLockIcon.Image")));
			this.platformBytesSentAvgHistInterpolationTypeLockIcon.Location = new System.Drawing.Point(240, 56);
			this.platformBytesSentAvgHistInterpolationTypeLockIcon.Name = "platformBytesSentAvgHistInterpolationTypeLockIcon";
			this.platformBytesSentAvgHistInterpolationTypeLockIcon.Size = new System.Drawing.Size(20, 20);
			this.platformBytesSentAvgHistInterpolationTypeLockIcon.TabIndex = 2;
			this.platformBytesSentAvgHistInterpolationTypeLockIcon.TabStop = false;
			//////////////////////////////////////////////////////////
			// 
			// platformBytesSentAvgHistRolloverValueLabel
			// 
			this.platformBytesSentAvgHistRolloverValueLabel.Attribute = "NetNMXBytesSentAvg.RolloverValue";
			this.platformBytesSentAvgHistRolloverValueLabel.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesSentAvgHistRolloverValueLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.platformBytesSentAvgHistRolloverValueLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesSentAvgHistRolloverValueLabel.Location = new System.Drawing.Point(16, 80);
			this.platformBytesSentAvgHistRolloverValueLabel.Name = "platformBytesSentAvgHistRolloverValueLabel";
			this.platformBytesSentAvgHistRolloverValueLabel.PhraseID = "220";
			this.platformBytesSentAvgHistRolloverValueLabel.Size = new System.Drawing.Size(88, 20);
			this.platformBytesSentAvgHistRolloverValueLabel.TabIndex = 2;
			this.platformBytesSentAvgHistRolloverValueLabel.Text = "Rollover Value:";
			this.platformBytesSentAvgHistRolloverValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//////////////////////////////////////////////////////////
			// 
			// platformBytesSentAvgHistRolloverValueTextBox
			// 
			this.platformBytesSentAvgHistRolloverValueTextBox.Attribute = "NetNMXBytesSentAvg.RolloverValue";
			this.platformBytesSentAvgHistRolloverValueTextBox.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesSentAvgHistRolloverValueTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesSentAvgHistRolloverValueTextBox.Location = new System.Drawing.Point(136, 80);
			this.platformBytesSentAvgHistRolloverValueTextBox.MaxLength = 0;
			this.platformBytesSentAvgHistRolloverValueTextBox.Name = "platformBytesSentAvgHistRolloverValueTextBox";
			this.platformBytesSentAvgHistRolloverValueTextBox.Size = new System.Drawing.Size(64, 21);
			this.platformBytesSentAvgHistRolloverValueTextBox.TabIndex = 13;
			//////////////////////////////////////////////////////////
			// 
			// platformBytesSentAvgHistRolloverValueLockIcon
			// 
			this.platformBytesSentAvgHistRolloverValueLockIcon.Attribute = "NetNMXBytesSentAvg.RolloverValue";
			this.platformBytesSentAvgHistRolloverValueLockIcon.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesSentAvgHistRolloverValueLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.platformBytesSentAvgHistRolloverValueLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesSentAvgHistRolloverValueLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformBytesSentAvgHistRolloverValueLockIcon.Image")));
			this.platformBytesSentAvgHistRolloverValueLockIcon.Location = new System.Drawing.Point(240, 80);
			this.platformBytesSentAvgHistRolloverValueLockIcon.Name = "platformBytesSentAvgHistRolloverValueLockIcon";
			this.platformBytesSentAvgHistRolloverValueLockIcon.Size = new System.Drawing.Size(20, 20);
			this.platformBytesSentAvgHistRolloverValueLockIcon.TabIndex = 2;
			this.platformBytesSentAvgHistRolloverValueLockIcon.TabStop = false;
			//////////////////////////////////////////////////////////
			// 
			// platformBytesSentAvgHistEnableSwingingDoorCheckBox
			// 
			this.platformBytesSentAvgHistEnableSwingingDoorCheckBox.Attribute = "NetNMXBytesSentAvg.EnableSwingingDoor";
			this.platformBytesSentAvgHistEnableSwingingDoorCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesSentAvgHistEnableSwingingDoorCheckBox.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.platformBytesSentAvgHistEnableSwingingDoorCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.platformBytesSentAvgHistEnableSwingingDoorCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesSentAvgHistEnableSwingingDoorCheckBox.Location = new System.Drawing.Point(272, 80);
			this.platformBytesSentAvgHistEnableSwingingDoorCheckBox.Name = "platformBytesSentAvgHistEnableSwingingDoorCheckBox";
			this.platformBytesSentAvgHistEnableSwingingDoorCheckBox.PhraseID = "221";
			this.platformBytesSentAvgHistEnableSwingingDoorCheckBox.Size = new System.Drawing.Size(150, 20);
			this.platformBytesSentAvgHistEnableSwingingDoorCheckBox.TabIndex = 15;
			this.platformBytesSentAvgHistEnableSwingingDoorCheckBox.Text = "Enable Swinging Door";
			this.platformBytesSentAvgHistEnableSwingingDoorCheckBox.UseVisualStyleBackColor = false;
			this.platformBytesSentAvgHistEnableSwingingDoorCheckBox.DataChanged += new ArchestraEditorFramework.DataChangedEventHandler(this.platformBytesSentAvgHistEnableSwingingDoorCheckBox_DataChanged);
			//////////////////////////////////////////////////////////
			// 
			// platformBytesSentAvgHistEnableSwingingDoorLockIcon
			// 
			this.platformBytesSentAvgHistEnableSwingingDoorLockIcon.Attribute = "NetNMXBytesSentAvg.EnableSwingingDoor";
			this.platformBytesSentAvgHistEnableSwingingDoorLockIcon.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesSentAvgHistEnableSwingingDoorLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.platformBytesSentAvgHistEnableSwingingDoorLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesSentAvgHistEnableSwingingDoorLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformBytesSentAvgHistEnableSwingingDoorLockIcon.Image")));
			this.platformBytesSentAvgHistEnableSwingingDoorLockIcon.Location = new System.Drawing.Point(464, 80);
			this.platformBytesSentAvgHistEnableSwingingDoorLockIcon.Name = "platformBytesSentAvgHistEnableSwingingDoorLockIcon";
			this.platformBytesSentAvgHistEnableSwingingDoorLockIcon.Size = new System.Drawing.Size(20, 20);
			this.platformBytesSentAvgHistEnableSwingingDoorLockIcon.TabIndex = 2;
			this.platformBytesSentAvgHistEnableSwingingDoorLockIcon.TabStop = false;
			//////////////////////////////////////////////////////////
			// 
			// platformBytesSentAvgHistRateDeadBandPanel
			// 
			this.platformBytesSentAvgHistRateDeadBandPanel.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesSentAvgHistRateDeadBandPanel.Controls.Add(this.platformBytesSentAvgHistRateDeadBandLabel);
			this.platformBytesSentAvgHistRateDeadBandPanel.Controls.Add(this.platformBytesSentAvgHistRateDeadBandTextBox);
			this.platformBytesSentAvgHistRateDeadBandPanel.Controls.Add(this.platformBytesSentAvgHistRateDeadBandUnitsLabel);
			this.platformBytesSentAvgHistRateDeadBandPanel.Controls.Add(this.platformBytesSentAvgHistRateDeadBandLockIcon);
			this.platformBytesSentAvgHistRateDeadBandPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesSentAvgHistRateDeadBandPanel.Location = new System.Drawing.Point(272, 104);
			this.platformBytesSentAvgHistRateDeadBandPanel.Name = "platformBytesSentAvgHistRateDeadBandPanel";
			this.platformBytesSentAvgHistRateDeadBandPanel.Size = new System.Drawing.Size(217, 22);
			this.platformBytesSentAvgHistRateDeadBandPanel.TabIndex = 17;
			//////////////////////////////////////////////////////////
			// 
			// platformBytesSentAvgHistRateDeadBandLabel
			// 
			this.platformBytesSentAvgHistRateDeadBandLabel.Attribute = "NetNMXBytesSentAvg.RateDeadBand";
			this.platformBytesSentAvgHistRateDeadBandLabel.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesSentAvgHistRateDeadBandLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.platformBytesSentAvgHistRateDeadBandLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesSentAvgHistRateDeadBandLabel.Location = new System.Drawing.Point(0, 0);
			this.platformBytesSentAvgHistRateDeadBandLabel.Name = "platformBytesSentAvgHistRateDeadBandLabel";
			this.platformBytesSentAvgHistRateDeadBandLabel.PhraseID = "222";
			this.platformBytesSentAvgHistRateDeadBandLabel.Size = new System.Drawing.Size(88, 20);
			this.platformBytesSentAvgHistRateDeadBandLabel.TabIndex = 2;
			this.platformBytesSentAvgHistRateDeadBandLabel.Text = "Rate DeadBand:";
			this.platformBytesSentAvgHistRateDeadBandLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//////////////////////////////////////////////////////////
			// 
			// platformBytesSentAvgHistRateDeadBandTextBox
			// 
			this.platformBytesSentAvgHistRateDeadBandTextBox.Attribute = "NetNMXBytesSentAvg.RateDeadBand";
			this.platformBytesSentAvgHistRateDeadBandTextBox.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesSentAvgHistRateDeadBandTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesSentAvgHistRateDeadBandTextBox.Location = new System.Drawing.Point(88, 0);
			this.platformBytesSentAvgHistRateDeadBandTextBox.MaxLength = 0;
			this.platformBytesSentAvgHistRateDeadBandTextBox.Name = "platformBytesSentAvgHistRateDeadBandTextBox";
			this.platformBytesSentAvgHistRateDeadBandTextBox.Size = new System.Drawing.Size(64, 21);
			this.platformBytesSentAvgHistRateDeadBandTextBox.TabIndex = 19;
			//////////////////////////////////////////////////////////
			// 
			// platformBytesSentAvgHistRateDeadBandUnitsLabel
			// 
			this.platformBytesSentAvgHistRateDeadBandUnitsLabel.Attribute = "NetNMXBytesSentAvg.RateDeadBand";
			this.platformBytesSentAvgHistRateDeadBandUnitsLabel.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesSentAvgHistRateDeadBandUnitsLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.platformBytesSentAvgHistRateDeadBandUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesSentAvgHistRateDeadBandUnitsLabel.Location = new System.Drawing.Point(160, 0);
			this.platformBytesSentAvgHistRateDeadBandUnitsLabel.Name = "platformBytesSentAvgHistRateDeadBandUnitsLabel";
			this.platformBytesSentAvgHistRateDeadBandUnitsLabel.PhraseID = "205";
			this.platformBytesSentAvgHistRateDeadBandUnitsLabel.Size = new System.Drawing.Size(16, 16);
			this.platformBytesSentAvgHistRateDeadBandUnitsLabel.TabIndex = 2;
			this.platformBytesSentAvgHistRateDeadBandUnitsLabel.Text = "%";
			this.platformBytesSentAvgHistRateDeadBandUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//////////////////////////////////////////////////////////
			// 
			// platformBytesSentAvgHistRateDeadBandLockIcon
			// 
			this.platformBytesSentAvgHistRateDeadBandLockIcon.Attribute = "NetNMXBytesSentAvg.RateDeadBand";
			this.platformBytesSentAvgHistRateDeadBandLockIcon.BackColor = System.Drawing.Color.Transparent;
			this.platformBytesSentAvgHistRateDeadBandLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.platformBytesSentAvgHistRateDeadBandLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformBytesSentAvgHistRateDeadBandLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformBytesSentAvgHistRateDeadBandLockIcon.Image")));
			this.platformBytesSentAvgHistRateDeadBandLockIcon.Location = new System.Drawing.Point(192, 0);
			this.platformBytesSentAvgHistRateDeadBandLockIcon.Name = "platformBytesSentAvgHistRateDeadBandLockIcon";
			this.platformBytesSentAvgHistRateDeadBandLockIcon.Size = new System.Drawing.Size(20, 20);
			this.platformBytesSentAvgHistRateDeadBandLockIcon.TabIndex = 2;
			this.platformBytesSentAvgHistRateDeadBandLockIcon.TabStop = false;
			//////////////////////////////////////////////////////////
			// 
			// avgOageFaultsGroupPanel
			// 
			this.avgOageFaultsGroupPanel.BackColor = System.Drawing.Color.Transparent;
			this.avgOageFaultsGroupPanel.Controls.Add(this.aaLockIcon38);
			this.avgOageFaultsGroupPanel.Controls.Add(this.aaTextBox41);
			this.avgOageFaultsGroupPanel.Controls.Add(this.aaLabel40);
			this.avgOageFaultsGroupPanel.Controls.Add(this.aaLabel41);
			this.avgOageFaultsGroupPanel.Controls.Add(this.aaLabel42);
			this.avgOageFaultsGroupPanel.Controls.Add(this.aaLabel43);
			this.avgOageFaultsGroupPanel.Controls.Add(this.aaTextBox42);
			this.avgOageFaultsGroupPanel.Controls.Add(this.aaTextBox43);
			this.avgOageFaultsGroupPanel.Controls.Add(this.aaTextBox44);
			this.avgOageFaultsGroupPanel.Controls.Add(this.aaLockIcon39);
			this.avgOageFaultsGroupPanel.Controls.Add(this.aaLockIcon40);
			this.avgOageFaultsGroupPanel.Controls.Add(this.aaLockIcon41);
			this.avgOageFaultsGroupPanel.Controls.Add(this.aaLabel19);
			this.avgOageFaultsGroupPanel.Controls.Add(this.platformPageFaultsAvgHistInterpolationTypeLabel);
			this.avgOageFaultsGroupPanel.Controls.Add(this.platformPageFaultsAvgHistInterpolationTypeComboBox);
			this.avgOageFaultsGroupPanel.Controls.Add(this.platformPageFaultsAvgHistInterpolationTypeLockIcon);
			this.avgOageFaultsGroupPanel.Controls.Add(this.platformPageFaultsAvgHistRolloverValueLabel);
			this.avgOageFaultsGroupPanel.Controls.Add(this.platformPageFaultsAvgHistRolloverValueTextBox);
			this.avgOageFaultsGroupPanel.Controls.Add(this.platformPageFaultsAvgHistRolloverValueLockIcon);
			this.avgOageFaultsGroupPanel.Controls.Add(this.platformPageFaultsAvgHistEnableSwingingDoorCheckBox);
			this.avgOageFaultsGroupPanel.Controls.Add(this.platformPageFaultsAvgHistEnableSwingingDoorLockIcon);
			this.avgOageFaultsGroupPanel.Controls.Add(this.platformPageFaultsAvgHistRateDeadBandPanel);
			this.avgOageFaultsGroupPanel.Enabled = false;
			this.avgOageFaultsGroupPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.avgOageFaultsGroupPanel.Location = new System.Drawing.Point(8, 574);
			this.avgOageFaultsGroupPanel.Name = "avgOageFaultsGroupPanel";
			this.avgOageFaultsGroupPanel.Size = new System.Drawing.Size(496, 136);
			this.avgOageFaultsGroupPanel.TabIndex = 9;
			//////////////////////////////////////////////////////////
			// 
			// aaLockIcon38
			// 
			this.aaLockIcon38.Attribute = "PageFaultsAvg.ForceStoragePeriod";
			this.aaLockIcon38.BackColor = System.Drawing.Color.Transparent;
			this.aaLockIcon38.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaLockIcon38.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLockIcon38.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon38.Image")));
			this.aaLockIcon38.Location = new System.Drawing.Point(240, 17);
			this.aaLockIcon38.Name = "aaLockIcon38";
			this.aaLockIcon38.Size = new System.Drawing.Size(20, 20);
		}
	}
}
