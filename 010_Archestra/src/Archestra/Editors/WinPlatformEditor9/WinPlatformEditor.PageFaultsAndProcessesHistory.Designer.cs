namespace Archestra.Editors.WinPlatformEditor9 {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Printing;
    using ArchestraEditorFramework;
    using Archestra.Editors.CustomControls3;

    public partial class WinPlatformEditor : aaBaseEditorForm {

        private void InitializeComponentPart8() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WinPlatformEditor));
            this.aaLockIcon38.TabIndex = 2;
            this.aaLockIcon38.TabStop = false;
            // aaTextBox41
            this.aaTextBox41.Attribute = "PageFaultsAvg.ForceStoragePeriod";
            this.aaTextBox41.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBox41.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaTextBox41.Location = new System.Drawing.Point(136, 17);
            this.aaTextBox41.MaxLength = 0;
            this.aaTextBox41.Name = "aaTextBox41";
            this.aaTextBox41.Size = new System.Drawing.Size(64, 21);
            this.aaTextBox41.TabIndex = 1;
            // aaLabel40
            this.aaLabel40.Attribute = null;
            this.aaLabel40.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel40.Dictionary = null;
            this.aaLabel40.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaLabel40.Location = new System.Drawing.Point(16, 17);
            this.aaLabel40.Name = "aaLabel40";
            this.aaLabel40.PhraseID = "130";
            this.aaLabel40.Size = new System.Drawing.Size(120, 20);
            this.aaLabel40.TabIndex = 0;
            this.aaLabel40.Text = "Force storage period:";
            this.aaLabel40.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // aaLabel41
            this.aaLabel41.Attribute = null;
            this.aaLabel41.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel41.Dictionary = null;
            this.aaLabel41.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaLabel41.Location = new System.Drawing.Point(16, 41);
            this.aaLabel41.Name = "aaLabel41";
            this.aaLabel41.PhraseID = "117";
            this.aaLabel41.Size = new System.Drawing.Size(120, 20);
            this.aaLabel41.TabIndex = 4;
            this.aaLabel41.Text = "Value deadband:";
            this.aaLabel41.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // aaLabel42
            this.aaLabel42.Attribute = null;
            this.aaLabel42.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel42.Dictionary = null;
            this.aaLabel42.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaLabel42.Location = new System.Drawing.Point(272, 41);
            this.aaLabel42.Name = "aaLabel42";
            this.aaLabel42.PhraseID = "132";
            this.aaLabel42.Size = new System.Drawing.Size(88, 20);
            this.aaLabel42.TabIndex = 6;
            this.aaLabel42.Text = "Trend Low:";
            this.aaLabel42.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // aaLabel43
            this.aaLabel43.Attribute = null;
            this.aaLabel43.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel43.Dictionary = null;
            this.aaLabel43.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaLabel43.Location = new System.Drawing.Point(272, 17);
            this.aaLabel43.Name = "aaLabel43";
            this.aaLabel43.PhraseID = "131";
            this.aaLabel43.Size = new System.Drawing.Size(88, 20);
            this.aaLabel43.TabIndex = 2;
            this.aaLabel43.Text = "Trend Hi:";
            this.aaLabel43.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // aaTextBox42
            this.aaTextBox42.Attribute = "PageFaultsAvg.ValueDeadband";
            this.aaTextBox42.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBox42.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaTextBox42.Location = new System.Drawing.Point(136, 41);
            this.aaTextBox42.MaxLength = 0;
            this.aaTextBox42.Name = "aaTextBox42";
            this.aaTextBox42.Size = new System.Drawing.Size(64, 21);
            this.aaTextBox42.TabIndex = 5;
            // aaTextBox43
            this.aaTextBox43.Attribute = "PageFaultsAvg.TrendLo";
            this.aaTextBox43.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBox43.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaTextBox43.Location = new System.Drawing.Point(360, 41);
            this.aaTextBox43.MaxLength = 0;
            this.aaTextBox43.Name = "aaTextBox43";
            this.aaTextBox43.Size = new System.Drawing.Size(64, 21);
            this.aaTextBox43.TabIndex = 7;
            // aaTextBox44
            this.aaTextBox44.Attribute = "PageFaultsAvg.TrendHi";
            this.aaTextBox44.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBox44.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaTextBox44.Location = new System.Drawing.Point(360, 17);
            this.aaTextBox44.MaxLength = 0;
            this.aaTextBox44.Name = "aaTextBox44";
            this.aaTextBox44.Size = new System.Drawing.Size(64, 21);
            this.aaTextBox44.TabIndex = 3;
            // aaLockIcon39
            this.aaLockIcon39.Attribute = "PageFaultsAvg.ValueDeadband";
            this.aaLockIcon39.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon39.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon39.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaLockIcon39.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon39.Image")));
            this.aaLockIcon39.Location = new System.Drawing.Point(240, 41);
            this.aaLockIcon39.Name = "aaLockIcon39";
            this.aaLockIcon39.Size = new System.Drawing.Size(20, 20);
            this.aaLockIcon39.TabIndex = 2;
            this.aaLockIcon39.TabStop = false;
            // aaLockIcon40
            this.aaLockIcon40.Attribute = "PageFaultsAvg.TrendHi";
            this.aaLockIcon40.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon40.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon40.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaLockIcon40.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon40.Image")));
            this.aaLockIcon40.Location = new System.Drawing.Point(464, 17);
            this.aaLockIcon40.Name = "aaLockIcon40";
            this.aaLockIcon40.Size = new System.Drawing.Size(20, 20);
            this.aaLockIcon40.TabIndex = 2;
            this.aaLockIcon40.TabStop = false;
            // aaLockIcon41
            this.aaLockIcon41.Attribute = "PageFaultsAvg.TrendLo";
            this.aaLockIcon41.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon41.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon41.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaLockIcon41.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon41.Image")));
            this.aaLockIcon41.Location = new System.Drawing.Point(464, 41);
            this.aaLockIcon41.Name = "aaLockIcon41";
            this.aaLockIcon41.Size = new System.Drawing.Size(20, 20);
            this.aaLockIcon41.TabIndex = 2;
            this.aaLockIcon41.TabStop = false;
            // aaLabel19
            this.aaLabel19.Attribute = null;
            this.aaLabel19.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel19.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaLabel19.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaLabel19.Location = new System.Drawing.Point(208, 17);
            this.aaLabel19.Name = "aaLabel19";
            this.aaLabel19.PhraseID = "106";
            this.aaLabel19.Size = new System.Drawing.Size(32, 20);
            this.aaLabel19.TabIndex = 123;
            this.aaLabel19.Text = "ms";
            this.aaLabel19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // platformPageFaultsAvgHistInterpolationTypeLabel
            this.platformPageFaultsAvgHistInterpolationTypeLabel.Attribute = "PageFaultsAvg.InterpolationType";
            this.platformPageFaultsAvgHistInterpolationTypeLabel.BackColor = System.Drawing.Color.Transparent;
            this.platformPageFaultsAvgHistInterpolationTypeLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.platformPageFaultsAvgHistInterpolationTypeLabel.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.platformPageFaultsAvgHistInterpolationTypeLabel.Location = new System.Drawing.Point(16, 65);
            this.platformPageFaultsAvgHistInterpolationTypeLabel.Name = "platformPageFaultsAvgHistInterpolationTypeLabel";
            this.platformPageFaultsAvgHistInterpolationTypeLabel.PhraseID = "218";
            this.platformPageFaultsAvgHistInterpolationTypeLabel.Size = new System.Drawing.Size(120, 25);
            this.platformPageFaultsAvgHistInterpolationTypeLabel.TabIndex = 2;
            this.platformPageFaultsAvgHistInterpolationTypeLabel.Text = "Interpolation Type:";
            this.platformPageFaultsAvgHistInterpolationTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // platformPageFaultsAvgHistInterpolationTypeComboBox
            this.platformPageFaultsAvgHistInterpolationTypeComboBox.Attribute = "PageFaultsAvg.InterpolationType";
            this.platformPageFaultsAvgHistInterpolationTypeComboBox.BackColor = System.Drawing.Color.Transparent;
            this.platformPageFaultsAvgHistInterpolationTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.platformPageFaultsAvgHistInterpolationTypeComboBox.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.platformPageFaultsAvgHistInterpolationTypeComboBox.Location = new System.Drawing.Point(136, 65);
            this.platformPageFaultsAvgHistInterpolationTypeComboBox.Name = "platformPageFaultsAvgHistInterpolationTypeComboBox";
            this.platformPageFaultsAvgHistInterpolationTypeComboBox.Size = new System.Drawing.Size(95, 21);
            this.platformPageFaultsAvgHistInterpolationTypeComboBox.TabIndex = 9;
            // platformPageFaultsAvgHistInterpolationTypeLockIcon
            this.platformPageFaultsAvgHistInterpolationTypeLockIcon.Attribute = "PageFaultsAvg.InterpolationType";
            this.platformPageFaultsAvgHistInterpolationTypeLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.platformPageFaultsAvgHistInterpolationTypeLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.platformPageFaultsAvgHistInterpolationTypeLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.platformPageFaultsAvgHistInterpolationTypeLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformPageFaultsAvgHistInterpolationTypeLockIcon.Image")));
            this.platformPageFaultsAvgHistInterpolationTypeLockIcon.Location = new System.Drawing.Point(240, 65);
            this.platformPageFaultsAvgHistInterpolationTypeLockIcon.Name = "platformPageFaultsAvgHistInterpolationTypeLockIcon";
            this.platformPageFaultsAvgHistInterpolationTypeLockIcon.Size = new System.Drawing.Size(20, 20);
            this.platformPageFaultsAvgHistInterpolationTypeLockIcon.TabIndex = 2;
            this.platformPageFaultsAvgHistInterpolationTypeLockIcon.TabStop = false;
            // platformPageFaultsAvgHistRolloverValueLabel
            this.platformPageFaultsAvgHistRolloverValueLabel.Attribute = "PageFaultsAvg.RolloverValue";
            this.platformPageFaultsAvgHistRolloverValueLabel.BackColor = System.Drawing.Color.Transparent;
            this.platformPageFaultsAvgHistRolloverValueLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.platformPageFaultsAvgHistRolloverValueLabel.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.platformPageFaultsAvgHistRolloverValueLabel.Location = new System.Drawing.Point(16, 89);
            this.platformPageFaultsAvgHistRolloverValueLabel.Name = "platformPageFaultsAvgHistRolloverValueLabel";
            this.platformPageFaultsAvgHistRolloverValueLabel.PhraseID = "220";
            this.platformPageFaultsAvgHistRolloverValueLabel.Size = new System.Drawing.Size(88, 20);
            this.platformPageFaultsAvgHistRolloverValueLabel.TabIndex = 2;
            this.platformPageFaultsAvgHistRolloverValueLabel.Text = "Rollover Value:";
            this.platformPageFaultsAvgHistRolloverValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // platformPageFaultsAvgHistRolloverValueTextBox
            this.platformPageFaultsAvgHistRolloverValueTextBox.Attribute = "PageFaultsAvg.RolloverValue";
            this.platformPageFaultsAvgHistRolloverValueTextBox.BackColor = System.Drawing.Color.Transparent;
            this.platformPageFaultsAvgHistRolloverValueTextBox.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.platformPageFaultsAvgHistRolloverValueTextBox.Location = new System.Drawing.Point(136, 89);
            this.platformPageFaultsAvgHistRolloverValueTextBox.MaxLength = 0;
            this.platformPageFaultsAvgHistRolloverValueTextBox.Name = "platformPageFaultsAvgHistRolloverValueTextBox";
            this.platformPageFaultsAvgHistRolloverValueTextBox.Size = new System.Drawing.Size(64, 21);
            this.platformPageFaultsAvgHistRolloverValueTextBox.TabIndex = 13;
            // platformPageFaultsAvgHistRolloverValueLockIcon
            this.platformPageFaultsAvgHistRolloverValueLockIcon.Attribute = "PageFaultsAvg.RolloverValue";
            this.platformPageFaultsAvgHistRolloverValueLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.platformPageFaultsAvgHistRolloverValueLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.platformPageFaultsAvgHistRolloverValueLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.platformPageFaultsAvgHistRolloverValueLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformPageFaultsAvgHistRolloverValueLockIcon.Image")));
            this.platformPageFaultsAvgHistRolloverValueLockIcon.Location = new System.Drawing.Point(240, 89);
            this.platformPageFaultsAvgHistRolloverValueLockIcon.Name = "platformPageFaultsAvgHistRolloverValueLockIcon";
            this.platformPageFaultsAvgHistRolloverValueLockIcon.Size = new System.Drawing.Size(20, 20);
            this.platformPageFaultsAvgHistRolloverValueLockIcon.TabIndex = 2;
            this.platformPageFaultsAvgHistRolloverValueLockIcon.TabStop = false;
            // platformPageFaultsAvgHistEnableSwingingDoorCheckBox
            this.platformPageFaultsAvgHistEnableSwingingDoorCheckBox.Attribute = "PageFaultsAvg.EnableSwingingDoor";
            this.platformPageFaultsAvgHistEnableSwingingDoorCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.platformPageFaultsAvgHistEnableSwingingDoorCheckBox.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.platformPageFaultsAvgHistEnableSwingingDoorCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.platformPageFaultsAvgHistEnableSwingingDoorCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.platformPageFaultsAvgHistEnableSwingingDoorCheckBox.Location = new System.Drawing.Point(272, 89);
            this.platformPageFaultsAvgHistEnableSwingingDoorCheckBox.Name = "platformPageFaultsAvgHistEnableSwingingDoorCheckBox";
            this.platformPageFaultsAvgHistEnableSwingingDoorCheckBox.PhraseID = "221";
            this.platformPageFaultsAvgHistEnableSwingingDoorCheckBox.Size = new System.Drawing.Size(150, 20);
            this.platformPageFaultsAvgHistEnableSwingingDoorCheckBox.TabIndex = 15;
            this.platformPageFaultsAvgHistEnableSwingingDoorCheckBox.Text = "Enable Swinging Door";
            this.platformPageFaultsAvgHistEnableSwingingDoorCheckBox.UseVisualStyleBackColor = false;
            this.platformPageFaultsAvgHistEnableSwingingDoorCheckBox.DataChanged += new ArchestraEditorFramework.DataChangedEventHandler(this.platformPageFaultsAvgHistEnableSwingingDoorCheckBox_DataChanged);
            // platformPageFaultsAvgHistEnableSwingingDoorLockIcon
            this.platformPageFaultsAvgHistEnableSwingingDoorLockIcon.Attribute = "PageFaultsAvg.EnableSwingingDoor";
            this.platformPageFaultsAvgHistEnableSwingingDoorLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.platformPageFaultsAvgHistEnableSwingingDoorLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.platformPageFaultsAvgHistEnableSwingingDoorLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.platformPageFaultsAvgHistEnableSwingingDoorLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformPageFaultsAvgHistEnableSwingingDoorLockIcon.Image")));
            this.platformPageFaultsAvgHistEnableSwingingDoorLockIcon.Location = new System.Drawing.Point(464, 89);
            this.platformPageFaultsAvgHistEnableSwingingDoorLockIcon.Name = "platformPageFaultsAvgHistEnableSwingingDoorLockIcon";
            this.platformPageFaultsAvgHistEnableSwingingDoorLockIcon.Size = new System.Drawing.Size(20, 20);
            this.platformPageFaultsAvgHistEnableSwingingDoorLockIcon.TabIndex = 2;
            this.platformPageFaultsAvgHistEnableSwingingDoorLockIcon.TabStop = false;
            // platformPageFaultsAvgHistRateDeadBandPanel
            this.platformPageFaultsAvgHistRateDeadBandPanel.BackColor = System.Drawing.Color.Transparent;
            this.platformPageFaultsAvgHistRateDeadBandPanel.Controls.Add(this.platformPageFaultsAvgHistRateDeadBandLabel);
            this.platformPageFaultsAvgHistRateDeadBandPanel.Controls.Add(this.platformPageFaultsAvgHistRateDeadBandTextBox);
            this.platformPageFaultsAvgHistRateDeadBandPanel.Controls.Add(this.platformPageFaultsAvgHistRateDeadBandUnitsLabel);
            this.platformPageFaultsAvgHistRateDeadBandPanel.Controls.Add(this.platformPageFaultsAvgHistRateDeadBandLockIcon);
            this.platformPageFaultsAvgHistRateDeadBandPanel.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.platformPageFaultsAvgHistRateDeadBandPanel.Location = new System.Drawing.Point(272, 113);
            this.platformPageFaultsAvgHistRateDeadBandPanel.Name = "platformPageFaultsAvgHistRateDeadBandPanel";
            this.platformPageFaultsAvgHistRateDeadBandPanel.Size = new System.Drawing.Size(217, 22);
            this.platformPageFaultsAvgHistRateDeadBandPanel.TabIndex = 17;
            // platformPageFaultsAvgHistRateDeadBandLabel
            this.platformPageFaultsAvgHistRateDeadBandLabel.Attribute = "PageFaultsAvg.RateDeadBand";
            this.platformPageFaultsAvgHistRateDeadBandLabel.BackColor = System.Drawing.Color.Transparent;
            this.platformPageFaultsAvgHistRateDeadBandLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.platformPageFaultsAvgHistRateDeadBandLabel.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.platformPageFaultsAvgHistRateDeadBandLabel.Location = new System.Drawing.Point(0, 0);
            this.platformPageFaultsAvgHistRateDeadBandLabel.Name = "platformPageFaultsAvgHistRateDeadBandLabel";
            this.platformPageFaultsAvgHistRateDeadBandLabel.PhraseID = "222";
            this.platformPageFaultsAvgHistRateDeadBandLabel.Size = new System.Drawing.Size(88, 20);
            this.platformPageFaultsAvgHistRateDeadBandLabel.TabIndex = 2;
            this.platformPageFaultsAvgHistRateDeadBandLabel.Text = "Rate DeadBand:";
            this.platformPageFaultsAvgHistRateDeadBandLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // platformPageFaultsAvgHistRateDeadBandTextBox
            this.platformPageFaultsAvgHistRateDeadBandTextBox.Attribute = "PageFaultsAvg.RateDeadBand";
            this.platformPageFaultsAvgHistRateDeadBandTextBox.BackColor = System.Drawing.Color.Transparent;
            this.platformPageFaultsAvgHistRateDeadBandTextBox.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.platformPageFaultsAvgHistRateDeadBandTextBox.Location = new System.Drawing.Point(88, 0);
            this.platformPageFaultsAvgHistRateDeadBandTextBox.MaxLength = 0;
            this.platformPageFaultsAvgHistRateDeadBandTextBox.Name = "platformPageFaultsAvgHistRateDeadBandTextBox";
            this.platformPageFaultsAvgHistRateDeadBandTextBox.Size = new System.Drawing.Size(64, 21);
            this.platformPageFaultsAvgHistRateDeadBandTextBox.TabIndex = 19;
            // platformPageFaultsAvgHistRateDeadBandUnitsLabel
            this.platformPageFaultsAvgHistRateDeadBandUnitsLabel.Attribute = "PageFaultsAvg.RateDeadBand";
            this.platformPageFaultsAvgHistRateDeadBandUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.platformPageFaultsAvgHistRateDeadBandUnitsLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.platformPageFaultsAvgHistRateDeadBandUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.platformPageFaultsAvgHistRateDeadBandUnitsLabel.Location = new System.Drawing.Point(160, 0);
            this.platformPageFaultsAvgHistRateDeadBandUnitsLabel.Name = "platformPageFaultsAvgHistRateDeadBandUnitsLabel";
            this.platformPageFaultsAvgHistRateDeadBandUnitsLabel.PhraseID = "205";
            this.platformPageFaultsAvgHistRateDeadBandUnitsLabel.Size = new System.Drawing.Size(16, 16);
            this.platformPageFaultsAvgHistRateDeadBandUnitsLabel.TabIndex = 2;
            this.platformPageFaultsAvgHistRateDeadBandUnitsLabel.Text = "%";
            this.platformPageFaultsAvgHistRateDeadBandUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // platformPageFaultsAvgHistRateDeadBandLockIcon
            this.platformPageFaultsAvgHistRateDeadBandLockIcon.Attribute = "PageFaultsAvg.RateDeadBand";
            this.platformPageFaultsAvgHistRateDeadBandLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.platformPageFaultsAvgHistRateDeadBandLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.platformPageFaultsAvgHistRateDeadBandLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.platformPageFaultsAvgHistRateDeadBandLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformPageFaultsAvgHistRateDeadBandLockIcon.Image")));
            this.platformPageFaultsAvgHistRateDeadBandLockIcon.Location = new System.Drawing.Point(192, 1);
            this.platformPageFaultsAvgHistRateDeadBandLockIcon.Name = "platformPageFaultsAvgHistRateDeadBandLockIcon";
            this.platformPageFaultsAvgHistRateDeadBandLockIcon.Size = new System.Drawing.Size(20, 20);
            this.platformPageFaultsAvgHistRateDeadBandLockIcon.TabIndex = 2;
            this.platformPageFaultsAvgHistRateDeadBandLockIcon.TabStop = false;
            // avgProcessCntGroupPanel
            this.avgProcessCntGroupPanel.BackColor = System.Drawing.Color.Transparent;
            this.avgProcessCntGroupPanel.Controls.Add(this.aaLockIcon42);
            this.avgProcessCntGroupPanel.Controls.Add(this.aaTextBox45);
            this.avgProcessCntGroupPanel.Controls.Add(this.aaLabel44);
            this.avgProcessCntGroupPanel.Controls.Add(this.aaLabel45);
            this.avgProcessCntGroupPanel.Controls.Add(this.aaLabel46);
            this.avgProcessCntGroupPanel.Controls.Add(this.aaLabel47);
            this.avgProcessCntGroupPanel.Controls.Add(this.aaTextBox46);
            this.avgProcessCntGroupPanel.Controls.Add(this.aaTextBox47);
            this.avgProcessCntGroupPanel.Controls.Add(this.aaTextBox48);
            this.avgProcessCntGroupPanel.Controls.Add(this.aaLockIcon43);
            this.avgProcessCntGroupPanel.Controls.Add(this.aaLockIcon44);
            this.avgProcessCntGroupPanel.Controls.Add(this.aaLockIcon45);
            this.avgProcessCntGroupPanel.Controls.Add(this.aaLabel20);
            this.avgProcessCntGroupPanel.Controls.Add(this.platformProcessCntHistInterpolationTypeLabel);
            this.avgProcessCntGroupPanel.Controls.Add(this.platformProcessCntHistInterpolationTypeComboBox);
            this.avgProcessCntGroupPanel.Controls.Add(this.platformProcessCntHistInterpolationTypeLockIcon);
            this.avgProcessCntGroupPanel.Controls.Add(this.platformProcessCntHistRolloverValueLabel);
            this.avgProcessCntGroupPanel.Controls.Add(this.platformProcessCntHistRolloverValueTextBox);
            this.avgProcessCntGroupPanel.Controls.Add(this.platformProcessCntHistRolloverValueLockIcon);
            this.avgProcessCntGroupPanel.Controls.Add(this.platformProcessCntHistEnableSwingingDoorCheckBox);
            this.avgProcessCntGroupPanel.Controls.Add(this.platformProcessCntHistEnableSwingingDoorLockIcon);
            this.avgProcessCntGroupPanel.Controls.Add(this.platformProcessCntHistRateDeadBandPanel);
            this.avgProcessCntGroupPanel.Enabled = false;
            this.avgProcessCntGroupPanel.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.avgProcessCntGroupPanel.Location = new System.Drawing.Point(8, 720);
            this.avgProcessCntGroupPanel.Name = "avgProcessCntGroupPanel";
            this.avgProcessCntGroupPanel.Size = new System.Drawing.Size(496, 136);
            this.avgProcessCntGroupPanel.TabIndex = 11;
            // aaLockIcon42
            this.aaLockIcon42.Attribute = "ProcessCnt.ForceStoragePeriod";
            this.aaLockIcon42.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon42.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon42.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaLockIcon42.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon42.Image")));
            this.aaLockIcon42.Location = new System.Drawing.Point(240, 8);
            this.aaLockIcon42.Name = "aaLockIcon42";
            this.aaLockIcon42.Size = new System.Drawing.Size(20, 20);
            this.aaLockIcon42.TabIndex = 2;
            this.aaLockIcon42.TabStop = false;
            // aaTextBox45
            this.aaTextBox45.Attribute = "ProcessCnt.ForceStoragePeriod";
            this.aaTextBox45.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBox45.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaTextBox45.Location = new System.Drawing.Point(136, 8);
            this.aaTextBox45.MaxLength = 0;
            this.aaTextBox45.Name = "aaTextBox45";
            this.aaTextBox45.Size = new System.Drawing.Size(64, 21);
            this.aaTextBox45.TabIndex = 1;
            // aaLabel44
            this.aaLabel44.Attribute = null;
            this.aaLabel44.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel44.Dictionary = null;
            this.aaLabel44.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaLabel44.Location = new System.Drawing.Point(16, 8);
            this.aaLabel44.Name = "aaLabel44";
            this.aaLabel44.PhraseID = "130";
            this.aaLabel44.Size = new System.Drawing.Size(120, 20);
            this.aaLabel44.TabIndex = 0;
            this.aaLabel44.Text = "Force storage period:";
            this.aaLabel44.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // aaLabel45
            this.aaLabel45.Attribute = null;
            this.aaLabel45.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel45.Dictionary = null;
            this.aaLabel45.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaLabel45.Location = new System.Drawing.Point(16, 32);
            this.aaLabel45.Name = "aaLabel45";
            this.aaLabel45.PhraseID = "117";
            this.aaLabel45.Size = new System.Drawing.Size(120, 20);
            this.aaLabel45.TabIndex = 4;
            this.aaLabel45.Text = "Value deadband:";
            this.aaLabel45.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // aaLabel46
            this.aaLabel46.Attribute = null;
            this.aaLabel46.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel46.Dictionary = null;
            this.aaLabel46.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaLabel46.Location = new System.Drawing.Point(272, 32);
            this.aaLabel46.Name = "aaLabel46";
            this.aaLabel46.PhraseID = "132";
            this.aaLabel46.Size = new System.Drawing.Size(88, 20);
            this.aaLabel46.TabIndex = 6;
            this.aaLabel46.Text = "Trend Low:";
            this.aaLabel46.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // aaLabel47
            this.aaLabel47.Attribute = null;
            this.aaLabel47.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel47.Dictionary = null;
            this.aaLabel47.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaLabel47.Location = new System.Drawing.Point(272, 8);
            this.aaLabel47.Name = "aaLabel47";
            this.aaLabel47.PhraseID = "131";
            this.aaLabel47.Size = new System.Drawing.Size(88, 20);
            this.aaLabel47.TabIndex = 2;
            this.aaLabel47.Text = "Trend Hi:";
            this.aaLabel47.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // aaTextBox46
            this.aaTextBox46.Attribute = "ProcessCnt.ValueDeadband";
            this.aaTextBox46.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBox46.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaTextBox46.Location = new System.Drawing.Point(136, 32);
            this.aaTextBox46.MaxLength = 0;
            this.aaTextBox46.Name = "aaTextBox46";
            this.aaTextBox46.Size = new System.Drawing.Size(64, 21);
            this.aaTextBox46.TabIndex = 5;
            // aaTextBox47
            this.aaTextBox47.Attribute = "ProcessCnt.TrendLo";
            this.aaTextBox47.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBox47.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaTextBox47.Location = new System.Drawing.Point(360, 32);
            this.aaTextBox47.MaxLength = 0;
            this.aaTextBox47.Name = "aaTextBox47";
            this.aaTextBox47.Size = new System.Drawing.Size(64, 21);
            this.aaTextBox47.TabIndex = 7;
            // aaTextBox48
            this.aaTextBox48.Attribute = "ProcessCnt.TrendHi";
            this.aaTextBox48.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBox48.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaTextBox48.Location = new System.Drawing.Point(360, 8);
            this.aaTextBox48.MaxLength = 0;
            this.aaTextBox48.Name = "aaTextBox48";
            this.aaTextBox48.Size = new System.Drawing.Size(64, 21);
            this.aaTextBox48.TabIndex = 3;
            // aaLockIcon43
            this.aaLockIcon43.Attribute = "ProcessCnt.ValueDeadband";
            this.aaLockIcon43.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon43.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon43.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaLockIcon43.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon43.Image")));
            this.aaLockIcon43.Location = new System.Drawing.Point(240, 32);
            this.aaLockIcon43.Name = "aaLockIcon43";
            this.aaLockIcon43.Size = new System.Drawing.Size(20, 20);
            this.aaLockIcon43.TabIndex = 2;
            this.aaLockIcon43.TabStop = false;
            // aaLockIcon44
            this.aaLockIcon44.Attribute = "ProcessCnt.TrendHi";
            this.aaLockIcon44.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon44.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon44.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaLockIcon44.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon44.Image")));
            this.aaLockIcon44.Location = new System.Drawing.Point(464, 8);
            this.aaLockIcon44.Name = "aaLockIcon44";
            this.aaLockIcon44.Size = new System.Drawing.Size(20, 20);
            this.aaLockIcon44.TabIndex = 2;
            this.aaLockIcon44.TabStop = false;
            // aaLockIcon45
            this.aaLockIcon45.Attribute = "ProcessCnt.TrendLo";
            this.aaLockIcon45.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon45.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon45.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaLockIcon45.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon45.Image")));
            this.aaLockIcon45.Location = new System.Drawing.Point(464, 32);
            this.aaLockIcon45.Name = "aaLockIcon45";
            this.aaLockIcon45.Size = new System.Drawing.Size(20, 20);
            this.aaLockIcon45.TabIndex = 2;
            this.aaLockIcon45.TabStop = false;
            // aaLabel20
            this.aaLabel20.Attribute = null;
            this.aaLabel20.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel20.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaLabel20.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaLabel20.Location = new System.Drawing.Point(208, 8);
            this.aaLabel20.Name = "aaLabel20";
            this.aaLabel20.PhraseID = "106";
            this.aaLabel20.Size = new System.Drawing.Size(32, 20);
            this.aaLabel20.TabIndex = 123;
            this.aaLabel20.Text = "ms";
            this.aaLabel20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // platformProcessCntHistInterpolationTypeLabel
            this.platformProcessCntHistInterpolationTypeLabel.Attribute = "ProcessCnt.InterpolationType";
            this.platformProcessCntHistInterpolationTypeLabel.BackColor = System.Drawing.Color.Transparent;
            this.platformProcessCntHistInterpolationTypeLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.platformProcessCntHistInterpolationTypeLabel.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.platformProcessCntHistInterpolationTypeLabel.Location = new System.Drawing.Point(16, 56);
            this.platformProcessCntHistInterpolationTypeLabel.Name = "platformProcessCntHistInterpolationTypeLabel";
            this.platformProcessCntHistInterpolationTypeLabel.PhraseID = "218";
            this.platformProcessCntHistInterpolationTypeLabel.Size = new System.Drawing.Size(120, 25);
            this.platformProcessCntHistInterpolationTypeLabel.TabIndex = 2;
            this.platformProcessCntHistInterpolationTypeLabel.Text = "Interpolation Type:";
            this.platformProcessCntHistInterpolationTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // platformProcessCntHistInterpolationTypeComboBox
            this.platformProcessCntHistInterpolationTypeComboBox.Attribute = "ProcessCnt.InterpolationType";
            this.platformProcessCntHistInterpolationTypeComboBox.BackColor = System.Drawing.Color.Transparent;
            this.platformProcessCntHistInterpolationTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.platformProcessCntHistInterpolationTypeComboBox.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.platformProcessCntHistInterpolationTypeComboBox.Location = new System.Drawing.Point(136, 56);
            this.platformProcessCntHistInterpolationTypeComboBox.Name = "platformProcessCntHistInterpolationTypeComboBox";
            this.platformProcessCntHistInterpolationTypeComboBox.Size = new System.Drawing.Size(95, 21);
            this.platformProcessCntHistInterpolationTypeComboBox.TabIndex = 9;
            // platformProcessCntHistInterpolationTypeLockIcon
            this.platformProcessCntHistInterpolationTypeLockIcon.Attribute = "ProcessCnt.InterpolationType";
            this.platformProcessCntHistInterpolationTypeLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.platformProcessCntHistInterpolationTypeLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.platformProcessCntHistInterpolationTypeLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.platformProcessCntHistInterpolationTypeLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformProcessCntHistInterpolationTypeLockIcon.Image")));
            this.platformProcessCntHistInterpolationTypeLockIcon.Location = new System.Drawing.Point(240, 56);
            this.platformProcessCntHistInterpolationTypeLockIcon.Name = "platformProcessCntHistInterpolationTypeLockIcon";
            this.platformProcessCntHistInterpolationTypeLockIcon.Size = new System.Drawing.Size(20, 20);
            this.platformProcessCntHistInterpolationTypeLockIcon.TabIndex = 2;
            this.platformProcessCntHistInterpolationTypeLockIcon.TabStop = false;
            // platformProcessCntHistRolloverValueLabel
            this.platformProcessCntHistRolloverValueLabel.Attribute = "ProcessCnt.RolloverValue";
            this.platformProcessCntHistRolloverValueLabel.BackColor = System.Drawing.Color.Transparent;
            this.platformProcessCntHistRolloverValueLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.platformProcessCntHistRolloverValueLabel.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.platformProcessCntHistRolloverValueLabel.Location = new System.Drawing.Point(16, 80);
            this.platformProcessCntHistRolloverValueLabel.Name = "platformProcessCntHistRolloverValueLabel";
            this.platformProcessCntHistRolloverValueLabel.PhraseID = "220";
            this.platformProcessCntHistRolloverValueLabel.Size = new System.Drawing.Size(88, 20);
            this.platformProcessCntHistRolloverValueLabel.TabIndex = 2;
            this.platformProcessCntHistRolloverValueLabel.Text = "Rollover Value:";
            this.platformProcessCntHistRolloverValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // platformProcessCntHistRolloverValueTextBox
            this.platformProcessCntHistRolloverValueTextBox.Attribute = "ProcessCnt.RolloverValue";
            this.platformProcessCntHistRolloverValueTextBox.BackColor = System.Drawing.Color.Transparent;
            this.platformProcessCntHistRolloverValueTextBox.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.platformProcessCntHistRolloverValueTextBox.Location = new System.Drawing.Point(136, 80);
            this.platformProcessCntHistRolloverValueTextBox.MaxLength = 0;
            this.platformProcessCntHistRolloverValueTextBox.Name = "platformProcessCntHistRolloverValueTextBox";
            this.platformProcessCntHistRolloverValueTextBox.Size = new System.Drawing.Size(64, 21);
            this.platformProcessCntHistRolloverValueTextBox.TabIndex = 13;
            // platformProcessCntHistRolloverValueLockIcon
            this.platformProcessCntHistRolloverValueLockIcon.Attribute = "ProcessCnt.RolloverValue";
            this.platformProcessCntHistRolloverValueLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.platformProcessCntHistRolloverValueLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.platformProcessCntHistRolloverValueLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.platformProcessCntHistRolloverValueLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformProcessCntHistRolloverValueLockIcon.Image")));
            this.platformProcessCntHistRolloverValueLockIcon.Location = new System.Drawing.Point(240, 80);
            this.platformProcessCntHistRolloverValueLockIcon.Name = "platformProcessCntHistRolloverValueLockIcon";
            this.platformProcessCntHistRolloverValueLockIcon.Size = new System.Drawing.Size(20, 20);
            this.platformProcessCntHistRolloverValueLockIcon.TabIndex = 2;
            this.platformProcessCntHistRolloverValueLockIcon.TabStop = false;
            // platformProcessCntHistEnableSwingingDoorCheckBox
            this.platformProcessCntHistEnableSwingingDoorCheckBox.Attribute = "ProcessCnt.EnableSwingingDoor";
            this.platformProcessCntHistEnableSwingingDoorCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.platformProcessCntHistEnableSwingingDoorCheckBox.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.platformProcessCntHistEnableSwingingDoorCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.platformProcessCntHistEnableSwingingDoorCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.platformProcessCntHistEnableSwingingDoorCheckBox.Location = new System.Drawing.Point(272, 80);
            this.platformProcessCntHistEnableSwingingDoorCheckBox.Name = "platformProcessCntHistEnableSwingingDoorCheckBox";
            this.platformProcessCntHistEnableSwingingDoorCheckBox.PhraseID = "221";
            this.platformProcessCntHistEnableSwingingDoorCheckBox.Size = new System.Drawing.Size(150, 20);
            this.platformProcessCntHistEnableSwingingDoorCheckBox.TabIndex = 15;
            this.platformProcessCntHistEnableSwingingDoorCheckBox.Text = "Enable Swinging Door";
            this.platformProcessCntHistEnableSwingingDoorCheckBox.UseVisualStyleBackColor = false;
            this.platformProcessCntHistEnableSwingingDoorCheckBox.DataChanged += new ArchestraEditorFramework.DataChangedEventHandler(this.platformProcessCntHistEnableSwingingDoorCheckBox_DataChanged);
            // platformProcessCntHistEnableSwingingDoorLockIcon
            this.platformProcessCntHistEnableSwingingDoorLockIcon.Attribute = "ProcessCnt.EnableSwingingDoor";
            this.platformProcessCntHistEnableSwingingDoorLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.platformProcessCntHistEnableSwingingDoorLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.platformProcessCntHistEnableSwingingDoorLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.platformProcessCntHistEnableSwingingDoorLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformProcessCntHistEnableSwingingDoorLockIcon.Image")));
            this.platformProcessCntHistEnableSwingingDoorLockIcon.Location = new System.Drawing.Point(464, 80);
            this.platformProcessCntHistEnableSwingingDoorLockIcon.Name = "platformProcessCntHistEnableSwingingDoorLockIcon";
            this.platformProcessCntHistEnableSwingingDoorLockIcon.Size = new System.Drawing.Size(20, 20);
            this.platformProcessCntHistEnableSwingingDoorLockIcon.TabIndex = 2;
            this.platformProcessCntHistEnableSwingingDoorLockIcon.TabStop = false;
            // platformProcessCntHistRateDeadBandPanel
            this.platformProcessCntHistRateDeadBandPanel.BackColor = System.Drawing.Color.Transparent;
            this.platformProcessCntHistRateDeadBandPanel.Controls.Add(this.platformProcessCntHistRateDeadBandLabel);
            this.platformProcessCntHistRateDeadBandPanel.Controls.Add(this.platformProcessCntHistRateDeadBandTextBox);
            this.platformProcessCntHistRateDeadBandPanel.Controls.Add(this.platformProcessCntHistRateDeadBandUnitsLabel);
            this.platformProcessCntHistRateDeadBandPanel.Controls.Add(this.platformProcessCntHistRateDeadBandLockIcon);
            this.platformProcessCntHistRateDeadBandPanel.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.platformProcessCntHistRateDeadBandPanel.Location = new System.Drawing.Point(272, 104);
            this.platformProcessCntHistRateDeadBandPanel.Name = "platformProcessCntHistRateDeadBandPanel";
            this.platformProcessCntHistRateDeadBandPanel.Size = new System.Drawing.Size(217, 22);
            this.platformProcessCntHistRateDeadBandPanel.TabIndex = 17;
            // platformProcessCntHistRateDeadBandLabel
            this.platformProcessCntHistRateDeadBandLabel.Attribute = "ProcessCnt.RateDeadBand";
            this.platformProcessCntHistRateDeadBandLabel.BackColor = System.Drawing.Color.Transparent;
            this.platformProcessCntHistRateDeadBandLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.platformProcessCntHistRateDeadBandLabel.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.platformProcessCntHistRateDeadBandLabel.Location = new System.Drawing.Point(0, 0);
            this.platformProcessCntHistRateDeadBandLabel.Name = "platformProcessCntHistRateDeadBandLabel";
            this.platformProcessCntHistRateDeadBandLabel.PhraseID = "222";
            this.platformProcessCntHistRateDeadBandLabel.Size = new System.Drawing.Size(88, 20);
            this.platformProcessCntHistRateDeadBandLabel.TabIndex = 2;
            this.platformProcessCntHistRateDeadBandLabel.Text = "Rate DeadBand:";
            this.platformProcessCntHistRateDeadBandLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // platformProcessCntHistRateDeadBandTextBox
            this.platformProcessCntHistRateDeadBandTextBox.Attribute = "ProcessCnt.RateDeadBand";
            this.platformProcessCntHistRateDeadBandTextBox.BackColor = System.Drawing.Color.Transparent;
            this.platformProcessCntHistRateDeadBandTextBox.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.platformProcessCntHistRateDeadBandTextBox.Location = new System.Drawing.Point(88, 0);
            this.platformProcessCntHistRateDeadBandTextBox.MaxLength = 0;
            this.platformProcessCntHistRateDeadBandTextBox.Name = "platformProcessCntHistRateDeadBandTextBox";
            this.platformProcessCntHistRateDeadBandTextBox.Size = new System.Drawing.Size(64, 21);
            this.platformProcessCntHistRateDeadBandTextBox.TabIndex = 19;
            // platformProcessCntHistRateDeadBandUnitsLabel
            this.platformProcessCntHistRateDeadBandUnitsLabel.Attribute = "ProcessCnt.RateDeadBand";
            this.platformProcessCntHistRateDeadBandUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.platformProcessCntHistRateDeadBandUnitsLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
        }
    }
}
