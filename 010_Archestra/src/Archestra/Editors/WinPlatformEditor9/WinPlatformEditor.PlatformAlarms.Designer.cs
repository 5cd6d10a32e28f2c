using System;
using System.Drawing;
using System.Windows.Forms;
using ArchestraEditorFramework;
using Archestra.Editors.CustomControls;

namespace Archestra.Editors.WinPlatformEditor9
{
	public partial class WinPlatformEditor : aaBaseEditorForm 
	{
		private void InitializeComponentPart4()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WinPlatformEditor));
            this.lowMemoryAlarmGroupPanel.Controls.Add(this.ramAvailableLoAlarmDeadbandLabel);
            this.lowMemoryAlarmGroupPanel.Controls.Add(this.ramAvailableLoAlarmPrioritySecurityClassificationIcon);
            this.lowMemoryAlarmGroupPanel.Controls.Add(this.ramAvailableLoAlarmPriorityLockIcon);
            this.lowMemoryAlarmGroupPanel.Controls.Add(this.ramAvailableLoAlarmPriorityTextBox);
            this.lowMemoryAlarmGroupPanel.Controls.Add(this.ramAvailableLoAlarmPriorityLabel);
            this.lowMemoryAlarmGroupPanel.Controls.Add(this.ramAvailableLoAlarmLimitSecurityClassificationIcon);
            this.lowMemoryAlarmGroupPanel.Controls.Add(this.ramAvailableLoAlarmLimitLockIcon);
            this.lowMemoryAlarmGroupPanel.Controls.Add(this.ramAvailableLoAlarmLimitTextBox);
            this.lowMemoryAlarmGroupPanel.Controls.Add(this.ramAvailableLoAlarmLimitLabel);
            this.lowMemoryAlarmGroupPanel.Controls.Add(this.ramAvailableLoAlarmDeadbandSecurityIcon);
            this.lowMemoryAlarmGroupPanel.Enabled = false;
            this.lowMemoryAlarmGroupPanel.Location = new System.Drawing.Point(8, 280);
            this.lowMemoryAlarmGroupPanel.Name = "lowMemoryAlarmGroupPanel";
            this.lowMemoryAlarmGroupPanel.Size = new System.Drawing.Size(488, 64);
            this.lowMemoryAlarmGroupPanel.TabIndex = 7;
            // 
            // ramAvailableLoAlarmLimitUnitLabel
            // 
            this.ramAvailableLoAlarmLimitUnitLabel.Attribute = null;
            this.ramAvailableLoAlarmLimitUnitLabel.BackColor = System.Drawing.Color.Transparent;
            this.ramAvailableLoAlarmLimitUnitLabel.Dictionary = null;
            this.ramAvailableLoAlarmLimitUnitLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ramAvailableLoAlarmLimitUnitLabel.Location = new System.Drawing.Point(168, 12);
            this.ramAvailableLoAlarmLimitUnitLabel.Name = "ramAvailableLoAlarmLimitUnitLabel";
            this.ramAvailableLoAlarmLimitUnitLabel.PhraseID = "104";
            this.ramAvailableLoAlarmLimitUnitLabel.Size = new System.Drawing.Size(24, 16);
            this.ramAvailableLoAlarmLimitUnitLabel.TabIndex = 2;
            this.ramAvailableLoAlarmLimitUnitLabel.Text = "MB";
            this.ramAvailableLoAlarmLimitUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ramAvailableLoAlarmDeadbandLockIcon
            // 
            this.ramAvailableLoAlarmDeadbandLockIcon.Attribute = "RamAvailableLoAlarm.Deadband";
            this.ramAvailableLoAlarmDeadbandLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.ramAvailableLoAlarmDeadbandLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ramAvailableLoAlarmDeadbandLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("ramAvailableLoAlarmDeadbandLockIcon.Image")));
            this.ramAvailableLoAlarmDeadbandLockIcon.Location = new System.Drawing.Point(200, 32);
            this.ramAvailableLoAlarmDeadbandLockIcon.Name = "ramAvailableLoAlarmDeadbandLockIcon";
            this.ramAvailableLoAlarmDeadbandLockIcon.Size = new System.Drawing.Size(24, 24);
            this.ramAvailableLoAlarmDeadbandLockIcon.TabIndex = 135;
            this.ramAvailableLoAlarmDeadbandLockIcon.TabStop = false;
            // 
            // ramAvailableLoAlarmDeadbandTextBox
            // 
            this.ramAvailableLoAlarmDeadbandTextBox.Attribute = "RamAvailableLoAlarm.Deadband";
            this.ramAvailableLoAlarmDeadbandTextBox.BackColor = System.Drawing.Color.Transparent;
            this.ramAvailableLoAlarmDeadbandTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ramAvailableLoAlarmDeadbandTextBox.Location = new System.Drawing.Point(120, 32);
            this.ramAvailableLoAlarmDeadbandTextBox.MaxLength = 0;
            this.ramAvailableLoAlarmDeadbandTextBox.Name = "ramAvailableLoAlarmDeadbandTextBox";
            this.ramAvailableLoAlarmDeadbandTextBox.Size = new System.Drawing.Size(72, 21);
            this.ramAvailableLoAlarmDeadbandTextBox.TabIndex = 6;
            // 
            // ramAvailableLoAlarmDeadbandLabel
            // 
            this.ramAvailableLoAlarmDeadbandLabel.Attribute = null;
            this.ramAvailableLoAlarmDeadbandLabel.BackColor = System.Drawing.Color.Transparent;
            this.ramAvailableLoAlarmDeadbandLabel.Dictionary = null;
            this.ramAvailableLoAlarmDeadbandLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ramAvailableLoAlarmDeadbandLabel.Location = new System.Drawing.Point(16, 32);
            this.ramAvailableLoAlarmDeadbandLabel.Name = "ramAvailableLoAlarmDeadbandLabel";
            this.ramAvailableLoAlarmDeadbandLabel.PhraseID = "117";
            this.ramAvailableLoAlarmDeadbandLabel.Size = new System.Drawing.Size(96, 20);
            this.ramAvailableLoAlarmDeadbandLabel.TabIndex = 5;
            this.ramAvailableLoAlarmDeadbandLabel.Text = "Value Deadband:";
            this.ramAvailableLoAlarmDeadbandLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ramAvailableLoAlarmPrioritySecurityClassificationIcon
            // 
            this.ramAvailableLoAlarmPrioritySecurityClassificationIcon.Attribute = "RamAvailableLoAlarm.Priority";
            this.ramAvailableLoAlarmPrioritySecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.ramAvailableLoAlarmPrioritySecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ramAvailableLoAlarmPrioritySecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("ramAvailableLoAlarmPrioritySecurityClassificationIcon.Image")));
            this.ramAvailableLoAlarmPrioritySecurityClassificationIcon.Location = new System.Drawing.Point(424, 8);
            this.ramAvailableLoAlarmPrioritySecurityClassificationIcon.Name = "ramAvailableLoAlarmPrioritySecurityClassificationIcon";
            this.ramAvailableLoAlarmPrioritySecurityClassificationIcon.Size = new System.Drawing.Size(20, 20);
            this.ramAvailableLoAlarmPrioritySecurityClassificationIcon.TabIndex = 132;
            this.ramAvailableLoAlarmPrioritySecurityClassificationIcon.TabStop = false;
            // 
            // ramAvailableLoAlarmPriorityLockIcon
            // 
            this.ramAvailableLoAlarmPriorityLockIcon.Attribute = "RamAvailableLoAlarm.Priority";
            this.ramAvailableLoAlarmPriorityLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.ramAvailableLoAlarmPriorityLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ramAvailableLoAlarmPriorityLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("ramAvailableLoAlarmPriorityLockIcon.Image")));
            this.ramAvailableLoAlarmPriorityLockIcon.Location = new System.Drawing.Point(400, 8);
            this.ramAvailableLoAlarmPriorityLockIcon.Name = "ramAvailableLoAlarmPriorityLockIcon";
            this.ramAvailableLoAlarmPriorityLockIcon.Size = new System.Drawing.Size(20, 20);
            this.ramAvailableLoAlarmPriorityLockIcon.TabIndex = 131;
            this.ramAvailableLoAlarmPriorityLockIcon.TabStop = false;
            // 
            // ramAvailableLoAlarmPriorityTextBox
            // 
            this.ramAvailableLoAlarmPriorityTextBox.Attribute = "RamAvailableLoAlarm.Priority";
            this.ramAvailableLoAlarmPriorityTextBox.BackColor = System.Drawing.Color.Transparent;
            this.ramAvailableLoAlarmPriorityTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ramAvailableLoAlarmPriorityTextBox.Location = new System.Drawing.Point(320, 7);
            this.ramAvailableLoAlarmPriorityTextBox.MaxLength = 0;
            this.ramAvailableLoAlarmPriorityTextBox.Name = "ramAvailableLoAlarmPriorityTextBox";
            this.ramAvailableLoAlarmPriorityTextBox.Size = new System.Drawing.Size(72, 21);
            this.ramAvailableLoAlarmPriorityTextBox.TabIndex = 4;
            // 
            // ramAvailableLoAlarmPriorityLabel
            // 
            this.ramAvailableLoAlarmPriorityLabel.Attribute = null;
            this.ramAvailableLoAlarmPriorityLabel.BackColor = System.Drawing.Color.Transparent;
            this.ramAvailableLoAlarmPriorityLabel.Dictionary = null;
            this.ramAvailableLoAlarmPriorityLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ramAvailableLoAlarmPriorityLabel.Location = new System.Drawing.Point(256, 8);
            this.ramAvailableLoAlarmPriorityLabel.Name = "ramAvailableLoAlarmPriorityLabel";
            this.ramAvailableLoAlarmPriorityLabel.PhraseID = "116";
            this.ramAvailableLoAlarmPriorityLabel.Size = new System.Drawing.Size(69, 20);
            this.ramAvailableLoAlarmPriorityLabel.TabIndex = 3;
            this.ramAvailableLoAlarmPriorityLabel.Text = "Priority:";
            this.ramAvailableLoAlarmPriorityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ramAvailableLoAlarmLimitSecurityClassificationIcon
            // 
            this.ramAvailableLoAlarmLimitSecurityClassificationIcon.Attribute = "RamAvailableLoAlarm.Limit";
            this.ramAvailableLoAlarmLimitSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.ramAvailableLoAlarmLimitSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ramAvailableLoAlarmLimitSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("ramAvailableLoAlarmLimitSecurityClassificationIcon.Image")));
            this.ramAvailableLoAlarmLimitSecurityClassificationIcon.Location = new System.Drawing.Point(224, 8);
            this.ramAvailableLoAlarmLimitSecurityClassificationIcon.Name = "ramAvailableLoAlarmLimitSecurityClassificationIcon";
            this.ramAvailableLoAlarmLimitSecurityClassificationIcon.Size = new System.Drawing.Size(20, 20);
            this.ramAvailableLoAlarmLimitSecurityClassificationIcon.TabIndex = 128;
            this.ramAvailableLoAlarmLimitSecurityClassificationIcon.TabStop = false;
            // 
            // ramAvailableLoAlarmLimitLockIcon
            // 
            this.ramAvailableLoAlarmLimitLockIcon.Attribute = "RamAvailableLoAlarm.Limit";
            this.ramAvailableLoAlarmLimitLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.ramAvailableLoAlarmLimitLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ramAvailableLoAlarmLimitLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("ramAvailableLoAlarmLimitLockIcon.Image")));
            this.ramAvailableLoAlarmLimitLockIcon.Location = new System.Drawing.Point(200, 8);
            this.ramAvailableLoAlarmLimitLockIcon.Name = "ramAvailableLoAlarmLimitLockIcon";
            this.ramAvailableLoAlarmLimitLockIcon.Size = new System.Drawing.Size(20, 20);
            this.ramAvailableLoAlarmLimitLockIcon.TabIndex = 127;
            this.ramAvailableLoAlarmLimitLockIcon.TabStop = false;
            // 
            // ramAvailableLoAlarmLimitTextBox
            // 
            this.ramAvailableLoAlarmLimitTextBox.Attribute = "RamAvailableLoAlarm.Limit";
            this.ramAvailableLoAlarmLimitTextBox.BackColor = System.Drawing.Color.Transparent;
            this.ramAvailableLoAlarmLimitTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ramAvailableLoAlarmLimitTextBox.Location = new System.Drawing.Point(120, 7);
            this.ramAvailableLoAlarmLimitTextBox.MaxLength = 0;
            this.ramAvailableLoAlarmLimitTextBox.Name = "ramAvailableLoAlarmLimitTextBox";
            this.ramAvailableLoAlarmLimitTextBox.Size = new System.Drawing.Size(40, 21);
            this.ramAvailableLoAlarmLimitTextBox.TabIndex = 1;
            // 
            // ramAvailableLoAlarmLimitLabel
            // 
            this.ramAvailableLoAlarmLimitLabel.Attribute = null;
            this.ramAvailableLoAlarmLimitLabel.BackColor = System.Drawing.Color.Transparent;
            this.ramAvailableLoAlarmLimitLabel.Dictionary = null;
            this.ramAvailableLoAlarmLimitLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ramAvailableLoAlarmLimitLabel.Location = new System.Drawing.Point(16, 8);
            this.ramAvailableLoAlarmLimitLabel.Name = "ramAvailableLoAlarmLimitLabel";
            this.ramAvailableLoAlarmLimitLabel.PhraseID = "115";
            this.ramAvailableLoAlarmLimitLabel.Size = new System.Drawing.Size(88, 20);
            this.ramAvailableLoAlarmLimitLabel.TabIndex = 0;
            this.ramAvailableLoAlarmLimitLabel.Text = "Alarm Limit:";
            this.ramAvailableLoAlarmLimitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ramAvailableLoAlarmDeadbandSecurityIcon
            // 
            this.ramAvailableLoAlarmDeadbandSecurityIcon.Attribute = "RamAvailableLoAlarm.Deadband";
            this.ramAvailableLoAlarmDeadbandSecurityIcon.BackColor = System.Drawing.Color.Transparent;
            this.ramAvailableLoAlarmDeadbandSecurityIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ramAvailableLoAlarmDeadbandSecurityIcon.Image = ((System.Drawing.Image)(resources.GetObject("ramAvailableLoAlarmDeadbandSecurityIcon.Image")));
            this.ramAvailableLoAlarmDeadbandSecurityIcon.Location = new System.Drawing.Point(224, 32);
            this.ramAvailableLoAlarmDeadbandSecurityIcon.Name = "ramAvailableLoAlarmDeadbandSecurityIcon";
            this.ramAvailableLoAlarmDeadbandSecurityIcon.Size = new System.Drawing.Size(20, 20);
            this.ramAvailableLoAlarmDeadbandSecurityIcon.TabIndex = 128;
            this.ramAvailableLoAlarmDeadbandSecurityIcon.TabStop = false;
            // 
            // pageFaultsAlarmGroupPanel
            // 
            this.pageFaultsAlarmGroupPanel.Controls.Add(this.pageFaultsHiAlarmDeadbandLockIcon);
            this.pageFaultsAlarmGroupPanel.Controls.Add(this.pageFaultsHiAlarmDeadbandTextBox);
            this.pageFaultsAlarmGroupPanel.Controls.Add(this.pageFaultsHiAlarmDeadbandLabel);
            this.pageFaultsAlarmGroupPanel.Controls.Add(this.pageFaultsHiAlarmPriority);
            this.pageFaultsAlarmGroupPanel.Controls.Add(this.pageFaultsHiAlarmPriorityLockIcon);
            this.pageFaultsAlarmGroupPanel.Controls.Add(this.pageFaultsHiAlarmPrioritySecurityTextBox);
            this.pageFaultsAlarmGroupPanel.Controls.Add(this.pageFaultsHiAlarmPriorityLabel);
            this.pageFaultsAlarmGroupPanel.Controls.Add(this.pageFaultsHiAlarmLimitSecurityClassificationIcon);
            this.pageFaultsAlarmGroupPanel.Controls.Add(this.pageFaultsHiAlarmLimitLockIcon);
            this.pageFaultsAlarmGroupPanel.Controls.Add(this.pageFaultsHiAlarmLimitTextBox);
            this.pageFaultsAlarmGroupPanel.Controls.Add(this.aaLabel9);
            this.pageFaultsAlarmGroupPanel.Controls.Add(this.pageFaultsDeadbandSecurityClassificationIcon);
            this.pageFaultsAlarmGroupPanel.Enabled = false;
            this.pageFaultsAlarmGroupPanel.Location = new System.Drawing.Point(8, 192);
            this.pageFaultsAlarmGroupPanel.Name = "pageFaultsAlarmGroupPanel";
            this.pageFaultsAlarmGroupPanel.Size = new System.Drawing.Size(488, 64);
            this.pageFaultsAlarmGroupPanel.TabIndex = 5;
            // 
            // pageFaultsHiAlarmDeadbandLockIcon
            // 
            this.pageFaultsHiAlarmDeadbandLockIcon.Attribute = "PageFaultsHiAlarm.Deadband";
            this.pageFaultsHiAlarmDeadbandLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.pageFaultsHiAlarmDeadbandLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pageFaultsHiAlarmDeadbandLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("pageFaultsHiAlarmDeadbandLockIcon.Image")));
            this.pageFaultsHiAlarmDeadbandLockIcon.Location = new System.Drawing.Point(200, 32);
            this.pageFaultsHiAlarmDeadbandLockIcon.Name = "pageFaultsHiAlarmDeadbandLockIcon";
            this.pageFaultsHiAlarmDeadbandLockIcon.Size = new System.Drawing.Size(24, 24);
            this.pageFaultsHiAlarmDeadbandLockIcon.TabIndex = 128;
            this.pageFaultsHiAlarmDeadbandLockIcon.TabStop = false;
            // 
            // pageFaultsHiAlarmDeadbandTextBox
            // 
            this.pageFaultsHiAlarmDeadbandTextBox.Attribute = "PageFaultsHiAlarm.Deadband";
            this.pageFaultsHiAlarmDeadbandTextBox.BackColor = System.Drawing.Color.Transparent;
            this.pageFaultsHiAlarmDeadbandTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.pageFaultsHiAlarmDeadbandTextBox.Location = new System.Drawing.Point(120, 32);
            this.pageFaultsHiAlarmDeadbandTextBox.MaxLength = 0;
            this.pageFaultsHiAlarmDeadbandTextBox.Name = "pageFaultsHiAlarmDeadbandTextBox";
            this.pageFaultsHiAlarmDeadbandTextBox.Size = new System.Drawing.Size(72, 21);
            this.pageFaultsHiAlarmDeadbandTextBox.TabIndex = 5;
            // 
            // pageFaultsHiAlarmDeadbandLabel
            // 
            this.pageFaultsHiAlarmDeadbandLabel.Attribute = null;
            this.pageFaultsHiAlarmDeadbandLabel.BackColor = System.Drawing.Color.Transparent;
            this.pageFaultsHiAlarmDeadbandLabel.Dictionary = null;
            this.pageFaultsHiAlarmDeadbandLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.pageFaultsHiAlarmDeadbandLabel.Location = new System.Drawing.Point(16, 32);
            this.pageFaultsHiAlarmDeadbandLabel.Name = "pageFaultsHiAlarmDeadbandLabel";
            this.pageFaultsHiAlarmDeadbandLabel.PhraseID = "117";
            this.pageFaultsHiAlarmDeadbandLabel.Size = new System.Drawing.Size(96, 20);
            this.pageFaultsHiAlarmDeadbandLabel.TabIndex = 4;
            this.pageFaultsHiAlarmDeadbandLabel.Text = "Value deadband:";
            this.pageFaultsHiAlarmDeadbandLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pageFaultsHiAlarmPriority
            // 
            this.pageFaultsHiAlarmPriority.Attribute = "PageFaultsHiAlarm.Priority";
            this.pageFaultsHiAlarmPriority.BackColor = System.Drawing.Color.Transparent;
            this.pageFaultsHiAlarmPriority.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pageFaultsHiAlarmPriority.Image = ((System.Drawing.Image)(resources.GetObject("pageFaultsHiAlarmPriority.Image")));
            this.pageFaultsHiAlarmPriority.Location = new System.Drawing.Point(424, 8);
            this.pageFaultsHiAlarmPriority.Name = "pageFaultsHiAlarmPriority";
            this.pageFaultsHiAlarmPriority.Size = new System.Drawing.Size(20, 20);
            this.pageFaultsHiAlarmPriority.TabIndex = 125;
            this.pageFaultsHiAlarmPriority.TabStop = false;
            // 
            // pageFaultsHiAlarmPriorityLockIcon
            // 
            this.pageFaultsHiAlarmPriorityLockIcon.Attribute = "PageFaultsHiAlarm.Priority";
            this.pageFaultsHiAlarmPriorityLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.pageFaultsHiAlarmPriorityLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pageFaultsHiAlarmPriorityLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("pageFaultsHiAlarmPriorityLockIcon.Image")));
            this.pageFaultsHiAlarmPriorityLockIcon.Location = new System.Drawing.Point(400, 8);
            this.pageFaultsHiAlarmPriorityLockIcon.Name = "pageFaultsHiAlarmPriorityLockIcon";
            this.pageFaultsHiAlarmPriorityLockIcon.Size = new System.Drawing.Size(20, 20);
            this.pageFaultsHiAlarmPriorityLockIcon.TabIndex = 124;
            this.pageFaultsHiAlarmPriorityLockIcon.TabStop = false;
            // 
            // pageFaultsHiAlarmPrioritySecurityTextBox
            // 
            this.pageFaultsHiAlarmPrioritySecurityTextBox.Attribute = "PageFaultsHiAlarm.Priority";
            this.pageFaultsHiAlarmPrioritySecurityTextBox.BackColor = System.Drawing.Color.Transparent;
            this.pageFaultsHiAlarmPrioritySecurityTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.pageFaultsHiAlarmPrioritySecurityTextBox.Location = new System.Drawing.Point(320, 7);
            this.pageFaultsHiAlarmPrioritySecurityTextBox.MaxLength = 0;
            this.pageFaultsHiAlarmPrioritySecurityTextBox.Name = "pageFaultsHiAlarmPrioritySecurityTextBox";
            this.pageFaultsHiAlarmPrioritySecurityTextBox.Size = new System.Drawing.Size(72, 21);
            this.pageFaultsHiAlarmPrioritySecurityTextBox.TabIndex = 3;
            // 
            // pageFaultsHiAlarmPriorityLabel
            // 
            this.pageFaultsHiAlarmPriorityLabel.Attribute = null;
            this.pageFaultsHiAlarmPriorityLabel.BackColor = System.Drawing.Color.Transparent;
            this.pageFaultsHiAlarmPriorityLabel.Dictionary = null;
            this.pageFaultsHiAlarmPriorityLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.pageFaultsHiAlarmPriorityLabel.Location = new System.Drawing.Point(256, 15);
            this.pageFaultsHiAlarmPriorityLabel.Name = "pageFaultsHiAlarmPriorityLabel";
            this.pageFaultsHiAlarmPriorityLabel.PhraseID = "116";
            this.pageFaultsHiAlarmPriorityLabel.Size = new System.Drawing.Size(69, 13);
            this.pageFaultsHiAlarmPriorityLabel.TabIndex = 2;
            this.pageFaultsHiAlarmPriorityLabel.Text = "Priority:";
            this.pageFaultsHiAlarmPriorityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pageFaultsHiAlarmLimitSecurityClassificationIcon
            // 
            this.pageFaultsHiAlarmLimitSecurityClassificationIcon.Attribute = "PageFaultsHiAlarm.Limit";
            this.pageFaultsHiAlarmLimitSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.pageFaultsHiAlarmLimitSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pageFaultsHiAlarmLimitSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("pageFaultsHiAlarmLimitSecurityClassificationIcon.Image")));
            this.pageFaultsHiAlarmLimitSecurityClassificationIcon.Location = new System.Drawing.Point(224, 8);
            this.pageFaultsHiAlarmLimitSecurityClassificationIcon.Name = "pageFaultsHiAlarmLimitSecurityClassificationIcon";
            this.pageFaultsHiAlarmLimitSecurityClassificationIcon.Size = new System.Drawing.Size(20, 20);
            this.pageFaultsHiAlarmLimitSecurityClassificationIcon.TabIndex = 121;
            this.pageFaultsHiAlarmLimitSecurityClassificationIcon.TabStop = false;
            // 
            // pageFaultsHiAlarmLimitLockIcon
            // 
            this.pageFaultsHiAlarmLimitLockIcon.Attribute = "PageFaultsHiAlarm.Limit";
            this.pageFaultsHiAlarmLimitLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.pageFaultsHiAlarmLimitLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pageFaultsHiAlarmLimitLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("pageFaultsHiAlarmLimitLockIcon.Image")));
            this.pageFaultsHiAlarmLimitLockIcon.Location = new System.Drawing.Point(200, 8);
            this.pageFaultsHiAlarmLimitLockIcon.Name = "pageFaultsHiAlarmLimitLockIcon";
            this.pageFaultsHiAlarmLimitLockIcon.Size = new System.Drawing.Size(20, 20);
            this.pageFaultsHiAlarmLimitLockIcon.TabIndex = 120;
            this.pageFaultsHiAlarmLimitLockIcon.TabStop = false;
            // 
            // pageFaultsHiAlarmLimitTextBox
            // 
            this.pageFaultsHiAlarmLimitTextBox.Attribute = "PageFaultsHiAlarm.Limit";
            this.pageFaultsHiAlarmLimitTextBox.BackColor = System.Drawing.Color.Transparent;
            this.pageFaultsHiAlarmLimitTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.pageFaultsHiAlarmLimitTextBox.Location = new System.Drawing.Point(120, 7);
            this.pageFaultsHiAlarmLimitTextBox.MaxLength = 0;
            this.pageFaultsHiAlarmLimitTextBox.Name = "pageFaultsHiAlarmLimitTextBox";
            this.pageFaultsHiAlarmLimitTextBox.Size = new System.Drawing.Size(72, 21);
            this.pageFaultsHiAlarmLimitTextBox.TabIndex = 1;
            // 
            // aaLabel9
            // 
            this.aaLabel9.Attribute = null;
            this.aaLabel9.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel9.Dictionary = null;
            this.aaLabel9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.aaLabel9.Location = new System.Drawing.Point(16, 8);
            this.aaLabel9.Name = "aaLabel9";
            this.aaLabel9.PhraseID = "115";
            this.aaLabel9.Size = new System.Drawing.Size(88, 20);
            this.aaLabel9.TabIndex = 0;
            this.aaLabel9.Text = "Alarm limit:";
            this.aaLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pageFaultsDeadbandSecurityClassificationIcon
            // 
            this.pageFaultsDeadbandSecurityClassificationIcon.Attribute = "PageFaultsHiAlarm.Deadband";
            this.pageFaultsDeadbandSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.pageFaultsDeadbandSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pageFaultsDeadbandSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("pageFaultsDeadbandSecurityClassificationIcon.Image")));
            this.pageFaultsDeadbandSecurityClassificationIcon.Location = new System.Drawing.Point(224, 32);
            this.pageFaultsDeadbandSecurityClassificationIcon.Name = "pageFaultsDeadbandSecurityClassificationIcon";
            this.pageFaultsDeadbandSecurityClassificationIcon.Size = new System.Drawing.Size(20, 20);
            this.pageFaultsDeadbandSecurityClassificationIcon.TabIndex = 121;
            this.pageFaultsDeadbandSecurityClassificationIcon.TabStop = false;
            // 
            // lowDiskSpaceAlarmGroupPanel
            // 
            this.lowDiskSpaceAlarmGroupPanel.Controls.Add(this.diskSpaceFreeLoAlarmLimitUnitsLabel);
            this.lowDiskSpaceAlarmGroupPanel.Controls.Add(this.diskSpaceFreeLoAlarmPrioritySecurityClassificationIcon);
            this.lowDiskSpaceAlarmGroupPanel.Controls.Add(this.diskSpaceFreeLoAlarmPriorityLockIcon);
            this.lowDiskSpaceAlarmGroupPanel.Controls.Add(this.diskSpaceFreeLoAlarmPriorityTextBox);
            this.lowDiskSpaceAlarmGroupPanel.Controls.Add(this.diskSpaceFreeLoAlarmPriorityLabel);
            this.lowDiskSpaceAlarmGroupPanel.Controls.Add(this.diskSpaceFreeLoAlarmLimitSecurityClassificationIcon);
            this.lowDiskSpaceAlarmGroupPanel.Controls.Add(this.diskSpaceFreeLoAlarmLimitLockIcon);
            this.lowDiskSpaceAlarmGroupPanel.Controls.Add(this.diskSpaceFreeLoAlarmLimitTextBox);
            this.lowDiskSpaceAlarmGroupPanel.Controls.Add(this.diskSpaceFreeLoAlarmLimitLabel);
            this.lowDiskSpaceAlarmGroupPanel.Enabled = false;
            this.lowDiskSpaceAlarmGroupPanel.Location = new System.Drawing.Point(8, 128);
            this.lowDiskSpaceAlarmGroupPanel.Name = "lowDiskSpaceAlarmGroupPanel";
            this.lowDiskSpaceAlarmGroupPanel.Size = new System.Drawing.Size(488, 40);
            this.lowDiskSpaceAlarmGroupPanel.TabIndex = 3;
            // 
            // diskSpaceFreeLoAlarmLimitUnitsLabel
            // 
            this.diskSpaceFreeLoAlarmLimitUnitsLabel.Attribute = null;
            this.diskSpaceFreeLoAlarmLimitUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.diskSpaceFreeLoAlarmLimitUnitsLabel.Dictionary = null;
            this.diskSpaceFreeLoAlarmLimitUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.diskSpaceFreeLoAlarmLimitUnitsLabel.Location = new System.Drawing.Point(168, 8);
            this.diskSpaceFreeLoAlarmLimitUnitsLabel.Name = "diskSpaceFreeLoAlarmLimitUnitsLabel";
            this.diskSpaceFreeLoAlarmLimitUnitsLabel.PhraseID = "104";
            this.diskSpaceFreeLoAlarmLimitUnitsLabel.Size = new System.Drawing.Size(24, 20);
            this.diskSpaceFreeLoAlarmLimitUnitsLabel.TabIndex = 2;
            this.diskSpaceFreeLoAlarmLimitUnitsLabel.Text = "MB";
            this.diskSpaceFreeLoAlarmLimitUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // diskSpaceFreeLoAlarmPrioritySecurityClassificationIcon
            // 
            this.diskSpaceFreeLoAlarmPrioritySecurityClassificationIcon.Attribute = "DiskSpaceFreeLoAlarm.Priority";
            this.diskSpaceFreeLoAlarmPrioritySecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.diskSpaceFreeLoAlarmPrioritySecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.diskSpaceFreeLoAlarmPrioritySecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("diskSpaceFreeLoAlarmPrioritySecurityClassificationIcon.Image")));
            this.diskSpaceFreeLoAlarmPrioritySecurityClassificationIcon.Location = new System.Drawing.Point(424, 8);
            this.diskSpaceFreeLoAlarmPrioritySecurityClassificationIcon.Name = "diskSpaceFreeLoAlarmPrioritySecurityClassificationIcon";
            this.diskSpaceFreeLoAlarmPrioritySecurityClassificationIcon.Size = new System.Drawing.Size(20, 20);
            this.diskSpaceFreeLoAlarmPrioritySecurityClassificationIcon.TabIndex = 131;
            this.diskSpaceFreeLoAlarmPrioritySecurityClassificationIcon.TabStop = false;
            // 
            // diskSpaceFreeLoAlarmPriorityLockIcon
            // 
            this.diskSpaceFreeLoAlarmPriorityLockIcon.Attribute = "DiskSpaceFreeLoAlarm.Priority";
            this.diskSpaceFreeLoAlarmPriorityLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.diskSpaceFreeLoAlarmPriorityLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.diskSpaceFreeLoAlarmPriorityLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("diskSpaceFreeLoAlarmPriorityLockIcon.Image")));
            this.diskSpaceFreeLoAlarmPriorityLockIcon.Location = new System.Drawing.Point(400, 8);
            this.diskSpaceFreeLoAlarmPriorityLockIcon.Name = "diskSpaceFreeLoAlarmPriorityLockIcon";
            this.diskSpaceFreeLoAlarmPriorityLockIcon.Size = new System.Drawing.Size(20, 20);
            this.diskSpaceFreeLoAlarmPriorityLockIcon.TabIndex = 130;
            this.diskSpaceFreeLoAlarmPriorityLockIcon.TabStop = false;
            // 
            // diskSpaceFreeLoAlarmPriorityTextBox
            // 
            this.diskSpaceFreeLoAlarmPriorityTextBox.Attribute = "DiskSpaceFreeLoAlarm.Priority";
            this.diskSpaceFreeLoAlarmPriorityTextBox.BackColor = System.Drawing.Color.Transparent;
            this.diskSpaceFreeLoAlarmPriorityTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.diskSpaceFreeLoAlarmPriorityTextBox.Location = new System.Drawing.Point(320, 7);
            this.diskSpaceFreeLoAlarmPriorityTextBox.MaxLength = 0;
            this.diskSpaceFreeLoAlarmPriorityTextBox.Name = "diskSpaceFreeLoAlarmPriorityTextBox";
            this.diskSpaceFreeLoAlarmPriorityTextBox.Size = new System.Drawing.Size(72, 21);
            this.diskSpaceFreeLoAlarmPriorityTextBox.TabIndex = 4;
            // 
            // diskSpaceFreeLoAlarmPriorityLabel
            // 
            this.diskSpaceFreeLoAlarmPriorityLabel.Attribute = null;
            this.diskSpaceFreeLoAlarmPriorityLabel.BackColor = System.Drawing.Color.Transparent;
            this.diskSpaceFreeLoAlarmPriorityLabel.Dictionary = null;
            this.diskSpaceFreeLoAlarmPriorityLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.diskSpaceFreeLoAlarmPriorityLabel.Location = new System.Drawing.Point(256, 8);
            this.diskSpaceFreeLoAlarmPriorityLabel.Name = "diskSpaceFreeLoAlarmPriorityLabel";
            this.diskSpaceFreeLoAlarmPriorityLabel.PhraseID = "116";
            this.diskSpaceFreeLoAlarmPriorityLabel.Size = new System.Drawing.Size(61, 20);
            this.diskSpaceFreeLoAlarmPriorityLabel.TabIndex = 3;
            this.diskSpaceFreeLoAlarmPriorityLabel.Text = "Priority:";
            this.diskSpaceFreeLoAlarmPriorityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // diskSpaceFreeLoAlarmLimitSecurityClassificationIcon
            // 
            this.diskSpaceFreeLoAlarmLimitSecurityClassificationIcon.Attribute = "DiskSpaceFreeLoAlarm.Limit";
            this.diskSpaceFreeLoAlarmLimitSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.diskSpaceFreeLoAlarmLimitSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.diskSpaceFreeLoAlarmLimitSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("diskSpaceFreeLoAlarmLimitSecurityClassificationIcon.Image")));
            this.diskSpaceFreeLoAlarmLimitSecurityClassificationIcon.Location = new System.Drawing.Point(224, 8);
            this.diskSpaceFreeLoAlarmLimitSecurityClassificationIcon.Name = "diskSpaceFreeLoAlarmLimitSecurityClassificationIcon";
            this.diskSpaceFreeLoAlarmLimitSecurityClassificationIcon.Size = new System.Drawing.Size(20, 20);
            this.diskSpaceFreeLoAlarmLimitSecurityClassificationIcon.TabIndex = 127;
            this.diskSpaceFreeLoAlarmLimitSecurityClassificationIcon.TabStop = false;
            // 
            // diskSpaceFreeLoAlarmLimitLockIcon
            // 
            this.diskSpaceFreeLoAlarmLimitLockIcon.Attribute = "DiskSpaceFreeLoAlarm.Limit";
            this.diskSpaceFreeLoAlarmLimitLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.diskSpaceFreeLoAlarmLimitLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.diskSpaceFreeLoAlarmLimitLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("diskSpaceFreeLoAlarmLimitLockIcon.Image")));
            this.diskSpaceFreeLoAlarmLimitLockIcon.Location = new System.Drawing.Point(200, 8);
            this.diskSpaceFreeLoAlarmLimitLockIcon.Name = "diskSpaceFreeLoAlarmLimitLockIcon";
            this.diskSpaceFreeLoAlarmLimitLockIcon.Size = new System.Drawing.Size(20, 20);
            this.diskSpaceFreeLoAlarmLimitLockIcon.TabIndex = 126;
            this.diskSpaceFreeLoAlarmLimitLockIcon.TabStop = false;
            // 
            // diskSpaceFreeLoAlarmLimitTextBox
            // 
            this.diskSpaceFreeLoAlarmLimitTextBox.Attribute = "DiskSpaceFreeLoAlarm.Limit";
            this.diskSpaceFreeLoAlarmLimitTextBox.BackColor = System.Drawing.Color.Transparent;
            this.diskSpaceFreeLoAlarmLimitTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.diskSpaceFreeLoAlarmLimitTextBox.Location = new System.Drawing.Point(120, 7);
            this.diskSpaceFreeLoAlarmLimitTextBox.MaxLength = 0;
            this.diskSpaceFreeLoAlarmLimitTextBox.Name = "diskSpaceFreeLoAlarmLimitTextBox";
            this.diskSpaceFreeLoAlarmLimitTextBox.Size = new System.Drawing.Size(40, 21);
            this.diskSpaceFreeLoAlarmLimitTextBox.TabIndex = 1;
            // 
            // diskSpaceFreeLoAlarmLimitLabel
            // 
            this.diskSpaceFreeLoAlarmLimitLabel.Attribute = null;
            this.diskSpaceFreeLoAlarmLimitLabel.BackColor = System.Drawing.Color.Transparent;
            this.diskSpaceFreeLoAlarmLimitLabel.Dictionary = null;
            this.diskSpaceFreeLoAlarmLimitLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.diskSpaceFreeLoAlarmLimitLabel.Location = new System.Drawing.Point(16, 8);
            this.diskSpaceFreeLoAlarmLimitLabel.Name = "diskSpaceFreeLoAlarmLimitLabel";
            this.diskSpaceFreeLoAlarmLimitLabel.PhraseID = "115";
            this.diskSpaceFreeLoAlarmLimitLabel.Size = new System.Drawing.Size(88, 20);
            this.diskSpaceFreeLoAlarmLimitLabel.TabIndex = 0;
            this.diskSpaceFreeLoAlarmLimitLabel.Text = "Alarm limit:";
            this.diskSpaceFreeLoAlarmLimitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cpuLoadAlarmGroupPanel
            // 
            this.cpuLoadAlarmGroupPanel.Controls.Add(this.CPULoadHiAlarmDeadbandSecurityClassificationIcon);
            this.cpuLoadAlarmGroupPanel.Controls.Add(this.CPULoadHiAlarmDeadbandLockIcon);
            this.cpuLoadAlarmGroupPanel.Controls.Add(this.CPULoadHiAlarmDeadbandTextBox);
            this.cpuLoadAlarmGroupPanel.Controls.Add(this.CPULoadHiAlarmDeadbandLabel);
            this.cpuLoadAlarmGroupPanel.Controls.Add(this.CPULoadHiAlarmPrioritySecurityClassificationIcon);
            this.cpuLoadAlarmGroupPanel.Controls.Add(this.CPULoadHiAlarmPriorityLockIcon);
            this.cpuLoadAlarmGroupPanel.Controls.Add(this.CPULoadHiAlarmPriorityTextBox);
            this.cpuLoadAlarmGroupPanel.Controls.Add(this.CPULoadHiAlarmPriorityLabel);
            this.cpuLoadAlarmGroupPanel.Controls.Add(this.CPULoadHiAlarmLimitSecurityClassificationIcon);
            this.cpuLoadAlarmGroupPanel.Controls.Add(this.CPULoadHiAlarmLimitLockIcon);
            this.cpuLoadAlarmGroupPanel.Controls.Add(this.CPULoadHiAlarmLimitTextBox);
            this.cpuLoadAlarmGroupPanel.Controls.Add(this.CPULoadHiAlarmLimitLabel);
            this.cpuLoadAlarmGroupPanel.Enabled = false;
            this.cpuLoadAlarmGroupPanel.Location = new System.Drawing.Point(8, 40);
            this.cpuLoadAlarmGroupPanel.Name = "cpuLoadAlarmGroupPanel";
            this.cpuLoadAlarmGroupPanel.Size = new System.Drawing.Size(488, 64);
            this.cpuLoadAlarmGroupPanel.TabIndex = 1;
            // 
            // CPULoadHiAlarmDeadbandSecurityClassificationIcon
            // 
            this.CPULoadHiAlarmDeadbandSecurityClassificationIcon.Attribute = "CPULoadHiAlarm.Deadband";
            this.CPULoadHiAlarmDeadbandSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.CPULoadHiAlarmDeadbandSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CPULoadHiAlarmDeadbandSecurityClassificationIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.CPULoadHiAlarmDeadbandSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("CPULoadHiAlarmDeadbandSecurityClassificationIcon.Image")));
            this.CPULoadHiAlarmDeadbandSecurityClassificationIcon.Location = new System.Drawing.Point(224, 32);
            this.CPULoadHiAlarmDeadbandSecurityClassificationIcon.Name = "CPULoadHiAlarmDeadbandSecurityClassificationIcon";
            this.CPULoadHiAlarmDeadbandSecurityClassificationIcon.Size = new System.Drawing.Size(20, 20);
            this.CPULoadHiAlarmDeadbandSecurityClassificationIcon.TabIndex = 130;
            this.CPULoadHiAlarmDeadbandSecurityClassificationIcon.TabStop = false;
            // 
            // CPULoadHiAlarmDeadbandLockIcon
            // 
            this.CPULoadHiAlarmDeadbandLockIcon.Attribute = "CPULoadHiAlarm.Deadband";
            this.CPULoadHiAlarmDeadbandLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.CPULoadHiAlarmDeadbandLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CPULoadHiAlarmDeadbandLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.CPULoadHiAlarmDeadbandLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("CPULoadHiAlarmDeadbandLockIcon.Image")));
            this.CPULoadHiAlarmDeadbandLockIcon.Location = new System.Drawing.Point(200, 32);
            this.CPULoadHiAlarmDeadbandLockIcon.Name = "CPULoadHiAlarmDeadbandLockIcon";
            this.CPULoadHiAlarmDeadbandLockIcon.Size = new System.Drawing.Size(20, 20);
            this.CPULoadHiAlarmDeadbandLockIcon.TabIndex = 129;
            this.CPULoadHiAlarmDeadbandLockIcon.TabStop = false;
            // 
            // CPULoadHiAlarmDeadbandTextBox
            // 
            this.CPULoadHiAlarmDeadbandTextBox.Attribute = "CPULoadHiAlarm.Deadband";
            this.CPULoadHiAlarmDeadbandTextBox.BackColor = System.Drawing.Color.Transparent;
            this.CPULoadHiAlarmDeadbandTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.CPULoadHiAlarmDeadbandTextBox.Location = new System.Drawing.Point(120, 31);
            this.CPULoadHiAlarmDeadbandTextBox.MaxLength = 0;
            this.CPULoadHiAlarmDeadbandTextBox.Name = "CPULoadHiAlarmDeadbandTextBox";
            this.CPULoadHiAlarmDeadbandTextBox.Size = new System.Drawing.Size(72, 21);
            this.CPULoadHiAlarmDeadbandTextBox.TabIndex = 5;
            // 
            // CPULoadHiAlarmDeadbandLabel
            // 
            this.CPULoadHiAlarmDeadbandLabel.AccessibleDescription = "";
            this.CPULoadHiAlarmDeadbandLabel.Attribute = null;
            this.CPULoadHiAlarmDeadbandLabel.BackColor = System.Drawing.Color.Transparent;
            this.CPULoadHiAlarmDeadbandLabel.Dictionary = null;
            this.CPULoadHiAlarmDeadbandLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.CPULoadHiAlarmDeadbandLabel.Location = new System.Drawing.Point(16, 32);
            this.CPULoadHiAlarmDeadbandLabel.Name = "CPULoadHiAlarmDeadbandLabel";
            this.CPULoadHiAlarmDeadbandLabel.PhraseID = "117";
            this.CPULoadHiAlarmDeadbandLabel.Size = new System.Drawing.Size(96, 20);
            this.CPULoadHiAlarmDeadbandLabel.TabIndex = 4;
            this.CPULoadHiAlarmDeadbandLabel.Text = "Value deadband:";
            this.CPULoadHiAlarmDeadbandLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CPULoadHiAlarmPrioritySecurityClassificationIcon
            // 
            this.CPULoadHiAlarmPrioritySecurityClassificationIcon.Attribute = "CPULoadHiAlarm.Priority";
            this.CPULoadHiAlarmPrioritySecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.CPULoadHiAlarmPrioritySecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CPULoadHiAlarmPrioritySecurityClassificationIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.CPULoadHiAlarmPrioritySecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("CPULoadHiAlarmPrioritySecurityClassificationIcon.Image")));
            this.CPULoadHiAlarmPrioritySecurityClassificationIcon.Location = new System.Drawing.Point(424, 8);
            this.CPULoadHiAlarmPrioritySecurityClassificationIcon.Name = "CPULoadHiAlarmPrioritySecurityClassificationIcon";
            this.CPULoadHiAlarmPrioritySecurityClassificationIcon.Size = new System.Drawing.Size(20, 20);
            this.CPULoadHiAlarmPrioritySecurityClassificationIcon.TabIndex = 126;
            this.CPULoadHiAlarmPrioritySecurityClassificationIcon.TabStop = false;
            // 
            // CPULoadHiAlarmPriorityLockIcon
            // 
            this.CPULoadHiAlarmPriorityLockIcon.Attribute = "CPULoadHiAlarm.Priority";
            this.CPULoadHiAlarmPriorityLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.CPULoadHiAlarmPriorityLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CPULoadHiAlarmPriorityLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.CPULoadHiAlarmPriorityLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("CPULoadHiAlarmPriorityLockIcon.Image")));
            this.CPULoadHiAlarmPriorityLockIcon.Location = new System.Drawing.Point(400, 8);
            this.CPULoadHiAlarmPriorityLockIcon.Name = "CPULoadHiAlarmPriorityLockIcon";
            this.CPULoadHiAlarmPriorityLockIcon.Size = new System.Drawing.Size(20, 20);
            this.CPULoadHiAlarmPriorityLockIcon.TabIndex = 125;
            this.CPULoadHiAlarmPriorityLockIcon.TabStop = false;
            // 
            // CPULoadHiAlarmPriorityTextBox
            // 
            this.CPULoadHiAlarmPriorityTextBox.Attribute = "CPULoadHiAlarm.Priority";
            this.CPULoadHiAlarmPriorityTextBox.BackColor = System.Drawing.Color.Transparent;
            this.CPULoadHiAlarmPriorityTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.CPULoadHiAlarmPriorityTextBox.Location = new System.Drawing.Point(320, 7);
            this.CPULoadHiAlarmPriorityTextBox.MaxLength = 0;
            this.CPULoadHiAlarmPriorityTextBox.Name = "CPULoadHiAlarmPriorityTextBox";
            this.CPULoadHiAlarmPriorityTextBox.Size = new System.Drawing.Size(72, 21);
            this.CPULoadHiAlarmPriorityTextBox.TabIndex = 3;
            // 
            // CPULoadHiAlarmPriorityLabel
            // 
            this.CPULoadHiAlarmPriorityLabel.AccessibleDescription = "";
            this.CPULoadHiAlarmPriorityLabel.Attribute = null;
            this.CPULoadHiAlarmPriorityLabel.BackColor = System.Drawing.Color.Transparent;
            this.CPULoadHiAlarmPriorityLabel.Dictionary = null;
            this.CPULoadHiAlarmPriorityLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.CPULoadHiAlarmPriorityLabel.Location = new System.Drawing.Point(256, 8);
            this.CPULoadHiAlarmPriorityLabel.Name = "CPULoadHiAlarmPriorityLabel";
            this.CPULoadHiAlarmPriorityLabel.PhraseID = "116";
            this.CPULoadHiAlarmPriorityLabel.Size = new System.Drawing.Size(64, 20);
            this.CPULoadHiAlarmPriorityLabel.TabIndex = 2;
            this.CPULoadHiAlarmPriorityLabel.Text = "Priority:";
            this.CPULoadHiAlarmPriorityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CPULoadHiAlarmLimitSecurityClassificationIcon
            // 
            this.CPULoadHiAlarmLimitSecurityClassificationIcon.Attribute = "CPULoadHiAlarm.Limit";
            this.CPULoadHiAlarmLimitSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.CPULoadHiAlarmLimitSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CPULoadHiAlarmLimitSecurityClassificationIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.CPULoadHiAlarmLimitSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("CPULoadHiAlarmLimitSecurityClassificationIcon.Image")));
            this.CPULoadHiAlarmLimitSecurityClassificationIcon.Location = new System.Drawing.Point(224, 8);
            this.CPULoadHiAlarmLimitSecurityClassificationIcon.Name = "CPULoadHiAlarmLimitSecurityClassificationIcon";
            this.CPULoadHiAlarmLimitSecurityClassificationIcon.Size = new System.Drawing.Size(20, 20);
            this.CPULoadHiAlarmLimitSecurityClassificationIcon.TabIndex = 122;
            this.CPULoadHiAlarmLimitSecurityClassificationIcon.TabStop = false;
            // 
            // CPULoadHiAlarmLimitLockIcon
            // 
            this.CPULoadHiAlarmLimitLockIcon.Attribute = "CPULoadHiAlarm.Limit";
            this.CPULoadHiAlarmLimitLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.CPULoadHiAlarmLimitLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CPULoadHiAlarmLimitLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.CPULoadHiAlarmLimitLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("CPULoadHiAlarmLimitLockIcon.Image")));
            this.CPULoadHiAlarmLimitLockIcon.Location = new System.Drawing.Point(200, 8);
            this.CPULoadHiAlarmLimitLockIcon.Name = "CPULoadHiAlarmLimitLockIcon";
            this.CPULoadHiAlarmLimitLockIcon.Size = new System.Drawing.Size(20, 20);
            this.CPULoadHiAlarmLimitLockIcon.TabIndex = 121;
            this.CPULoadHiAlarmLimitLockIcon.TabStop = false;
            // 
            // CPULoadHiAlarmLimitTextBox
            // 
            this.CPULoadHiAlarmLimitTextBox.Attribute = "CPULoadHiAlarm.Limit";
            this.CPULoadHiAlarmLimitTextBox.BackColor = System.Drawing.Color.Transparent;
            this.CPULoadHiAlarmLimitTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.CPULoadHiAlarmLimitTextBox.Location = new System.Drawing.Point(120, 7);
            this.CPULoadHiAlarmLimitTextBox.MaxLength = 0;
            this.CPULoadHiAlarmLimitTextBox.Name = "CPULoadHiAlarmLimitTextBox";
            this.CPULoadHiAlarmLimitTextBox.Size = new System.Drawing.Size(72, 21);
            this.CPULoadHiAlarmLimitTextBox.TabIndex = 1;
            // 
            // CPULoadHiAlarmLimitLabel
            // 
            this.CPULoadHiAlarmLimitLabel.AccessibleDescription = "";
            this.CPULoadHiAlarmLimitLabel.Attribute = null;
            this.CPULoadHiAlarmLimitLabel.BackColor = System.Drawing.Color.Transparent;
            this.CPULoadHiAlarmLimitLabel.Dictionary = null;
            this.CPULoadHiAlarmLimitLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.CPULoadHiAlarmLimitLabel.Location = new System.Drawing.Point(16, 8);
            this.CPULoadHiAlarmLimitLabel.Name = "CPULoadHiAlarmLimitLabel";
            this.CPULoadHiAlarmLimitLabel.PhraseID = "115";
            this.CPULoadHiAlarmLimitLabel.Size = new System.Drawing.Size(88, 20);
            this.CPULoadHiAlarmLimitLabel.TabIndex = 0;
            this.CPULoadHiAlarmLimitLabel.Text = "Alarm limit:";
            this.CPULoadHiAlarmLimitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        }
	}
}
