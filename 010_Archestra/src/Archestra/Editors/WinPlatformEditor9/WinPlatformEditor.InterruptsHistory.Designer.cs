using System;
using System.Drawing;
using System.Windows.Forms;
using ArchestraEditorFramework;

namespace Archestra.Editors.WinPlatformEditor9 {
    public partial class WinPlatformEditor : aaBaseEditorForm {
        // PLATFORM CPU LOAD AVERAGE HISTORY PROPERTIES ****************************************************
        private void InitializeComponentPart6() {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WinPlatformEditor));

            platformCpuLoadAvgHistRateDeadBandPanel.Controls.Add(this.platformCpuLoadAvgHistRateDeadBandLockIcon);
            platformCpuLoadAvgHistRateDeadBandPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            platformCpuLoadAvgHistRateDeadBandPanel.Location = new System.Drawing.Point(272, 104);
            platformCpuLoadAvgHistRateDeadBandPanel.Name = "platformCpuLoadAvgHistRateDeadBandPanel";
            platformCpuLoadAvgHistRateDeadBandPanel.Size = new System.Drawing.Size(217, 22);
            platformCpuLoadAvgHistRateDeadBandPanel.TabIndex = 17;
            // 
            // platformCpuLoadAvgHistRateDeadBandLabel
            // 
            this.platformCpuLoadAvgHistRateDeadBandLabel.Attribute = "CPULoadAvg.RateDeadBand";

            this.platformCpuLoadAvgHistRateDeadBandLabel.BackColor = System.Drawing.Color.Transparent;
            this.platformCpuLoadAvgHistRateDeadBandLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.platformCpuLoadAvgHistRateDeadBandLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.platformCpuLoadAvgHistRateDeadBandLabel.Location = new System.Drawing.Point(0, 0);
            this.platformCpuLoadAvgHistRateDeadBandLabel.Name = "platformCpuLoadAvgHistRateDeadBandLabel";
            this.platformCpuLoadAvgHistRateDeadBandLabel.PhraseID = "222";
            this.platformCpuLoadAvgHistRateDeadBandLabel.Size = new System.Drawing.Size(88, 20);
            this.platformCpuLoadAvgHistRateDeadBandLabel.TabIndex = 2;
            this.platformCpuLoadAvgHistRateDeadBandLabel.Text = "Rate DeadBand:";
            this.platformCpuLoadAvgHistRateDeadBandLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            platformCpuLoadAvgHistRateDeadBandTextBox.Attribute = "CPULoadAvg.RateDeadBand";

            platformCpuLoadAvgHistRateDeadBandTextBox.BackColor = System.Drawing.Color.Transparent;
            platformCpuLoadAvgHistRateDeadBandTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            platformCpuLoadAvgHistRateDeadBandTextBox.Location = new System.Drawing.Point(88, 0);
            platformCpuLoadAvgHistRateDeadBandTextBox.MaxLength = 0;
            platformCpuLoadAvgHistRateDeadBandTextBox.Name = "platformCpuLoadAvgHistRateDeadBandTextBox";
            platformCpuLoadAvgHistRateDeadBandTextBox.Size = new System.Drawing.Size(64, 21);
            platformCpuLoadAvgHistRateDeadBandTextBox.TabIndex = 19;
            // 
            // platformCpuLoadAvgHistRateDeadBandUnitsLabel
            // 
            this.platformCpuLoadAvgHistRateDeadBandUnitsLabel.Attribute = "CPULoadAvg.RateDeadBand";

            platformCpuLoadAvgHistRateDeadBandUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.platformCpuLoadAvgHistRateDeadBandUnitsLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            platformCpuLoadAvgHistRateDeadBandUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            platformCpuLoadAvgHistRateDeadBandUnitsLabel.Location = new System.Drawing.Point(160, 0);
            platformCpuLoadAvgHistRateDeadBandUnitsLabel.Name = "platformCpuLoadAvgHistRateDeadBandUnitsLabel";
            this.platformCpuLoadAvgHistRateDeadBandUnitsLabel.PhraseID = "205";
            platformCpuLoadAvgHistRateDeadBandUnitsLabel.Size = new System.Drawing.Size(16, 16);
            platformCpuLoadAvgHistRateDeadBandUnitsLabel.TabIndex = 2;
            platformCpuLoadAvgHistRateDeadBandUnitsLabel.Text = "%";
            platformCpuLoadAvgHistRateDeadBandUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            platformCpuLoadAvgHistRateDeadBandLockIcon.Attribute = "CPULoadAvg.RateDeadBand";

            platformCpuLoadAvgHistRateDeadBandLockIcon.BackColor = System.Drawing.Color.Transparent;
            platformCpuLoadAvgHistRateDeadBandLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            platformCpuLoadAvgHistRateDeadBandLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            platformCpuLoadAvgHistRateDeadBandLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformCpuLoadAvgHistRateDeadBandLockIcon.Image")));
            platformCpuLoadAvgHistRateDeadBandLockIcon.Location = new System.Drawing.Point(192, 0);
            platformCpuLoadAvgHistRateDeadBandLockIcon.Name = "platformCpuLoadAvgHistRateDeadBandLockIcon";
            platformCpuLoadAvgHistRateDeadBandLockIcon.Size = new System.Drawing.Size(20, 20);
            platformCpuLoadAvgHistRateDeadBandLockIcon.TabIndex = 2;
            platformCpuLoadAvgHistRateDeadBandLockIcon.TabStop = false;


            // 
            // averageInterruptsGroupPanel
            // 
            this.averageInterruptsGroupPanel.BackColor = System.Drawing.Color.Transparent;
            this.averageInterruptsGroupPanel.Controls.Add(this.aaLabel8);
            this.averageInterruptsGroupPanel.Controls.Add(this.aaLabel6);
            this.averageInterruptsGroupPanel.Controls.Add(this.aaLabel5);
            this.averageInterruptsGroupPanel.Controls.Add(this.aaLockIcon26);
            this.averageInterruptsGroupPanel.Controls.Add(this.aaTextBox29);
            this.averageInterruptsGroupPanel.Controls.Add(this.aaLabel28);
            this.averageInterruptsGroupPanel.Controls.Add(this.aaLabel29);
            this.averageInterruptsGroupPanel.Controls.Add(this.aaLabel30);
            this.averageInterruptsGroupPanel.Controls.Add(this.aaLabel31);
            this.averageInterruptsGroupPanel.Controls.Add(this.aaTextBox30);
            this.averageInterruptsGroupPanel.Controls.Add(this.aaTextBox31);
            this.averageInterruptsGroupPanel.Controls.Add(this.aaTextBox32);
            this.averageInterruptsGroupPanel.Controls.Add(this.aaLockIcon27);
            this.averageInterruptsGroupPanel.Controls.Add(this.aaLockIcon28);
            this.averageInterruptsGroupPanel.Controls.Add(this.aaLockIcon29);
            this.averageInterruptsGroupPanel.Controls.Add(this.aaLabel7);
            this.averageInterruptsGroupPanel.Controls.Add(this.platformInterruptsAvgHistInterpolationTypeLabel);
            this.averageInterruptsGroupPanel.Controls.Add(this.platformInterruptsAvgHistInterpolationTypeComboBox);
            this.averageInterruptsGroupPanel.Controls.Add(this.platformInterruptsAvgHistInterpolationTypeLockIcon);
            this.averageInterruptsGroupPanel.Controls.Add(this.platformInterruptsAvgHistRolloverValueLabel);
            this.averageInterruptsGroupPanel.Controls.Add(this.platformInterruptsAvgHistRolloverValueTextBox);
            this.averageInterruptsGroupPanel.Controls.Add(this.platformInterruptsAvgHistRolloverValueLockIcon);
            this.averageInterruptsGroupPanel.Controls.Add(this.platformInterruptsAvgHistEnableSwingingDoorCheckBox);
            this.averageInterruptsGroupPanel.Controls.Add(this.platformInterruptsAvgHistEnableSwingingDoorLockIcon);
            this.averageInterruptsGroupPanel.Controls.Add(this.platformInterruptsAvgHistRateDeadBandPanel);
            this.averageInterruptsGroupPanel.Enabled = false;
            this.averageInterruptsGroupPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.averageInterruptsGroupPanel.Location = new System.Drawing.Point(8, 176);
            this.averageInterruptsGroupPanel.Name = "averageInterruptsGroupPanel";
            this.averageInterruptsGroupPanel.Size = new System.Drawing.Size(496, 136);
            this.averageInterruptsGroupPanel.TabIndex = 3;
            // 
            // aaLabel8
            // 
            this.aaLabel8.Attribute = null;

            this.aaLabel8.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel8.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaLabel8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLabel8.Location = new System.Drawing.Point(432, 32);
            this.aaLabel8.Name = "aaLabel8";
            this.aaLabel8.PhraseID = "106";
            this.aaLabel8.Size = new System.Drawing.Size(32, 20);
            this.aaLabel8.TabIndex = 126;
            this.aaLabel8.Text = "ms";
            this.aaLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaLabel6
            // 
            this.aaLabel6.Attribute = null;

            this.aaLabel6.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel6.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaLabel6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLabel6.Location = new System.Drawing.Point(432, 8);
            this.aaLabel6.Name = "aaLabel6";
            this.aaLabel6.PhraseID = "106";
            this.aaLabel6.Size = new System.Drawing.Size(32, 20);
            this.aaLabel6.TabIndex = 125;
            this.aaLabel6.Text = "ms";
            this.aaLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaLabel5
            // 
            this.aaLabel5.Attribute = null;
            this.aaLabel5.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel5.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLabel5.Location = new System.Drawing.Point(208, 32);
            this.aaLabel5.Name = "aaLabel5";
            this.aaLabel5.PhraseID = "106";
            this.aaLabel5.Size = new System.Drawing.Size(32, 20);
            this.aaLabel5.TabIndex = 124;
            this.aaLabel5.Text = "ms";
            this.aaLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaLockIcon26
            // 
            this.aaLockIcon26.Attribute = "InterruptsAvg.ForceStoragePeriod";

            this.aaLockIcon26.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon26.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon26.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLockIcon26.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon26.Image")));
            this.aaLockIcon26.Location = new System.Drawing.Point(240, 8);
            this.aaLockIcon26.Name = "aaLockIcon26";
            this.aaLockIcon26.Size = new System.Drawing.Size(20, 20);
            this.aaLockIcon26.TabIndex = 2;
            this.aaLockIcon26.TabStop = false;
            // 
            // aaTextBox29
            // 
            this.aaTextBox29.Attribute = "InterruptsAvg.ForceStoragePeriod";

            this.aaTextBox29.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBox29.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaTextBox29.Location = new System.Drawing.Point(136, 8);
            this.aaTextBox29.MaxLength = 0;
            this.aaTextBox29.Name = "aaTextBox29";
            this.aaTextBox29.Size = new System.Drawing.Size(64, 21);
            this.aaTextBox29.TabIndex = 1;
            // 
            // aaLabel28
            // 
            this.aaLabel28.Attribute = null;

            this.aaLabel28.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel28.Dictionary = null;
            this.aaLabel28.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLabel28.Location = new System.Drawing.Point(16, 8);
            this.aaLabel28.Name = "aaLabel28";
            this.aaLabel28.PhraseID = "130";
            this.aaLabel28.Size = new System.Drawing.Size(120, 20);
            this.aaLabel28.TabIndex = 0;
            this.aaLabel28.Text = "Force storage period:";
            this.aaLabel28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaLabel29
            // 
            this.aaLabel29.Attribute = null;

            this.aaLabel29.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel29.Dictionary = null;
            this.aaLabel29.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLabel29.Location = new System.Drawing.Point(16, 32);
            this.aaLabel29.Name = "aaLabel29";
            this.aaLabel29.PhraseID = "117";
            this.aaLabel29.Size = new System.Drawing.Size(120, 20);
            this.aaLabel29.TabIndex = 4;
            this.aaLabel29.Text = "Value deadband:";
            this.aaLabel29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaLabel30
            // 
            this.aaLabel30.Attribute = null;
            this.aaLabel30.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel30.Dictionary = null;
            this.aaLabel30.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLabel30.Location = new System.Drawing.Point(272, 32);
            this.aaLabel30.Name = "aaLabel30";
            this.aaLabel30.PhraseID = "132";
            this.aaLabel30.Size = new System.Drawing.Size(88, 20);
            this.aaLabel30.TabIndex = 6;
            this.aaLabel30.Text = "Trend Low:";
            this.aaLabel30.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaLabel31
            // 
            this.aaLabel31.Attribute = null;
            this.aaLabel31.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel31.Dictionary = null;
            this.aaLabel31.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLabel31.Location = new System.Drawing.Point(272, 8);
            this.aaLabel31.Name = "aaLabel31";
            this.aaLabel31.PhraseID = "131";
            this.aaLabel31.Size = new System.Drawing.Size(88, 20);
            this.aaLabel31.TabIndex = 2;
            this.aaLabel31.Text = "Trend Hi:";
            this.aaLabel31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaTextBox30
            // 
            this.aaTextBox30.Attribute = "InterruptsAvg.ValueDeadband";

            this.aaTextBox30.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBox30.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaTextBox30.Location = new System.Drawing.Point(136, 32);
            this.aaTextBox30.MaxLength = 0;
            this.aaTextBox30.Name = "aaTextBox30";
            this.aaTextBox30.Size = new System.Drawing.Size(64, 21);
            this.aaTextBox30.TabIndex = 5;
            // 
            // aaTextBox31
            // 
            this.aaTextBox31.Attribute = "InterruptsAvg.TrendLo";

            this.aaTextBox31.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBox31.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaTextBox31.Location = new System.Drawing.Point(360, 32);
            this.aaTextBox31.MaxLength = 0;
            this.aaTextBox31.Name = "aaTextBox31";
            this.aaTextBox31.Size = new System.Drawing.Size(64, 21);
            this.aaTextBox31.TabIndex = 7;
            // 
            // aaTextBox32
            // 
            this.aaTextBox32.Attribute = "InterruptsAvg.TrendHi";

            this.aaTextBox32.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBox32.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaTextBox32.Location = new System.Drawing.Point(360, 8);
            this.aaTextBox32.MaxLength = 0;
            this.aaTextBox32.Name = "aaTextBox32";
            this.aaTextBox32.Size = new System.Drawing.Size(64, 21);
            this.aaTextBox32.TabIndex = 3;
            // 
            // aaLockIcon27
            // 
            this.aaLockIcon27.Attribute = "InterruptsAvg.ValueDeadband";

            this.aaLockIcon27.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon27.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon27.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLockIcon27.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon27.Image")));
            this.aaLockIcon27.Location = new System.Drawing.Point(240, 32);
            this.aaLockIcon27.Name = "aaLockIcon27";
            this.aaLockIcon27.Size = new System.Drawing.Size(20, 20);
            this.aaLockIcon27.TabIndex = 2;
            this.aaLockIcon27.TabStop = false;
            // 
            // aaLockIcon28
            // 
            this.aaLockIcon28.Attribute = "InterruptsAvg.TrendHi";

            this.aaLockIcon28.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon28.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon28.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLockIcon28.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon28.Image")));
            this.aaLockIcon28.Location = new System.Drawing.Point(464, 8);
            this.aaLockIcon28.Name = "aaLockIcon28";
            this.aaLockIcon28.Size = new System.Drawing.Size(20, 20);
            this.aaLockIcon28.TabIndex = 2;
            this.aaLockIcon28.TabStop = false;
            // 
            // aaLockIcon29
            // 
            this.aaLockIcon29.Attribute = "InterruptsAvg.TrendLo";

            this.aaLockIcon29.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon29.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon29.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLockIcon29.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon29.Image")));
            this.aaLockIcon29.Location = new System.Drawing.Point(464, 32);
            this.aaLockIcon29.Name = "aaLockIcon29";
            this.aaLockIcon29.Size = new System.Drawing.Size(20, 20);
            this.aaLockIcon29.TabIndex = 2;
            this.aaLockIcon29.TabStop = false;
            // 
            // aaLabel7
            // 
            this.aaLabel7.Attribute = null;

            this.aaLabel7.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel7.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaLabel7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLabel7.Location = new System.Drawing.Point(208, 8);
            this.aaLabel7.Name = "aaLabel7";
            this.aaLabel7.PhraseID = "106";
            this.aaLabel7.Size = new System.Drawing.Size(32, 20);
            this.aaLabel7.TabIndex = 123;
            this.aaLabel7.Text = "ms";
            this.aaLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // platformInterruptsAvgHistInterpolationTypeLabel
            // 
            this.platformInterruptsAvgHistInterpolationTypeLabel.Attribute = "InterruptsAvg.InterpolationType";

            this.platformInterruptsAvgHistInterpolationTypeLabel.BackColor = System.Drawing.Color.Transparent;
            this.platformInterruptsAvgHistInterpolationTypeLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.platformInterruptsAvgHistInterpolationTypeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.platformInterruptsAvgHistInterpolationTypeLabel.Location = new System.Drawing.Point(16, 56);
            this.platformInterruptsAvgHistInterpolationTypeLabel.Name = "platformInterruptsAvgHistInterpolationTypeLabel";
            this.platformInterruptsAvgHistInterpolationTypeLabel.PhraseID = "218";
            this.platformInterruptsAvgHistInterpolationTypeLabel.Size = new System.Drawing.Size(120, 25);
            this.platformInterruptsAvgHistInterpolationTypeLabel.TabIndex = 2;
            this.platformInterruptsAvgHistInterpolationTypeLabel.Text = "Interpolation Type:";
            this.platformInterruptsAvgHistInterpolationTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // platformInterruptsAvgHistInterpolationTypeComboBox
            // 
            this.platformInterruptsAvgHistInterpolationTypeComboBox.Attribute = "InterruptsAvg.InterpolationType";

            this.platformInterruptsAvgHistInterpolationTypeComboBox.BackColor = System.Drawing.Color.Transparent;
            this.platformInterruptsAvgHistInterpolationTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.platformInterruptsAvgHistInterpolationTypeComboBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.platformInterruptsAvgHistInterpolationTypeComboBox.Location = new System.Drawing.Point(136, 56);
            this.platformInterruptsAvgHistInterpolationTypeComboBox.Name = "platformInterruptsAvgHistInterpolationTypeComboBox";
            this.platformInterruptsAvgHistInterpolationTypeComboBox.Size = new System.Drawing.Size(95, 21);
            this.platformInterruptsAvgHistInterpolationTypeComboBox.TabIndex = 9;
            // 
            // platformInterruptsAvgHistInterpolationTypeLockIcon
            // 
            this.platformInterruptsAvgHistInterpolationTypeLockIcon.Attribute = "InterruptsAvg.InterpolationType";
            this.platformInterruptsAvgHistInterpolationTypeLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.platformInterruptsAvgHistInterpolationTypeLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.platformInterruptsAvgHistInterpolationTypeLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.platformInterruptsAvgHistInterpolationTypeLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformInterruptsAvgHistInterpolationTypeLockIcon.Image")));
            this.platformInterruptsAvgHistInterpolationTypeLockIcon.Location = new System.Drawing.Point(240, 56);
            this.platformInterruptsAvgHistInterpolationTypeLockIcon.Name = "platformInterruptsAvgHistInterpolationTypeLockIcon";
            this.platformInterruptsAvgHistInterpolationTypeLockIcon.Size = new System.Drawing.Size(20, 20);
            this.platformInterruptsAvgHistInterpolationTypeLockIcon.TabIndex = 2;
            this.platformInterruptsAvgHistInterpolationTypeLockIcon.TabStop = false;
            // 
            // platformInterruptsAvgHistRolloverValueLabel
            // 
            this.platformInterruptsAvgHistRolloverValueLabel.Attribute = "InterruptsAvg.RolloverValue";

            this.platformInterruptsAvgHistRolloverValueLabel.BackColor = System.Drawing.Color.Transparent;
            this.platformInterruptsAvgHistRolloverValueLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.platformInterruptsAvgHistRolloverValueLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.platformInterruptsAvgHistRolloverValueLabel.Location = new System.Drawing.Point(16, 80);
            this.platformInterruptsAvgHistRolloverValueLabel.Name = "platformInterruptsAvgHistRolloverValueLabel";
            this.platformInterruptsAvgHistRolloverValueLabel.PhraseID = "220";
            this.platformInterruptsAvgHistRolloverValueLabel.Size = new System.Drawing.Size(88, 20);
            this.platformInterruptsAvgHistRolloverValueLabel.TabIndex = 2;
            this.platformInterruptsAvgHistRolloverValueLabel.Text = "Rollover Value:";
            this.platformInterruptsAvgHistRolloverValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // platformInterruptsAvgHistRolloverValueTextBox
            // 
            this.platformInterruptsAvgHistRolloverValueTextBox.Attribute = "InterruptsAvg.RolloverValue";

            this.platformInterruptsAvgHistRolloverValueTextBox.BackColor = System.Drawing.Color.Transparent;
            this.platformInterruptsAvgHistRolloverValueTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.platformInterruptsAvgHistRolloverValueTextBox.Location = new System.Drawing.Point(136, 80);
            this.platformInterruptsAvgHistRolloverValueTextBox.MaxLength = 0;
            this.platformInterruptsAvgHistRolloverValueTextBox.Name = "platformInterruptsAvgHistRolloverValueTextBox";
            this.platformInterruptsAvgHistRolloverValueTextBox.Size = new System.Drawing.Size(64, 21);
            this.platformInterruptsAvgHistRolloverValueTextBox.TabIndex = 13;
            // 
            // platformInterruptsAvgHistRolloverValueLockIcon
            // 
            this.platformInterruptsAvgHistRolloverValueLockIcon.Attribute = "InterruptsAvg.RolloverValue";
            this.platformInterruptsAvgHistRolloverValueLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.platformInterruptsAvgHistRolloverValueLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.platformInterruptsAvgHistRolloverValueLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.platformInterruptsAvgHistRolloverValueLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformInterruptsAvgHistRolloverValueLockIcon.Image")));
            this.platformInterruptsAvgHistRolloverValueLockIcon.Location = new System.Drawing.Point(240, 80);
            this.platformInterruptsAvgHistRolloverValueLockIcon.Name = "platformInterruptsAvgHistRolloverValueLockIcon";
            this.platformInterruptsAvgHistRolloverValueLockIcon.Size = new System.Drawing.Size(20, 20);
            this.platformInterruptsAvgHistRolloverValueLockIcon.TabIndex = 2;
            this.platformInterruptsAvgHistRolloverValueLockIcon.TabStop = false;
            // 
            // platformInterruptsAvgHistEnableSwingingDoorCheckBox
            // 
            this.platformInterruptsAvgHistEnableSwingingDoorCheckBox.Attribute = "InterruptsAvg.EnableSwingingDoor";

            this.platformInterruptsAvgHistEnableSwingingDoorCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.platformInterruptsAvgHistEnableSwingingDoorCheckBox.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.platformInterruptsAvgHistEnableSwingingDoorCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.platformInterruptsAvgHistEnableSwingingDoorCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.platformInterruptsAvgHistEnableSwingingDoorCheckBox.Location = new System.Drawing.Point(272, 80);
            this.platformInterruptsAvgHistEnableSwingingDoorCheckBox.Name = "platformInterruptsAvgHistEnableSwingingDoorCheckBox";
            this.platformInterruptsAvgHistEnableSwingingDoorCheckBox.PhraseID = "221";
            this.platformInterruptsAvgHistEnableSwingingDoorCheckBox.Size = new System.Drawing.Size(150, 20);
            this.platformInterruptsAvgHistEnableSwingingDoorCheckBox.TabIndex = 15;
            this.platformInterruptsAvgHistEnableSwingingDoorCheckBox.Text = "Enable Swinging Door";
            this.platformInterruptsAvgHistEnableSwingingDoorCheckBox.UseVisualStyleBackColor = false;
            platformInterruptsAvgHistEnableSwingingDoorCheckBox.DataChanged += new DataChangedEventHandler(platformInterruptsAvgHistEnableSwingingDoorCheckBox_DataChanged);
            // 
            // platformInterruptsAvgHistEnableSwingingDoorLockIcon
            // 
            this.platformInterruptsAvgHistEnableSwingingDoorLockIcon.Attribute = "InterruptsAvg.EnableSwingingDoor";
            this.platformInterruptsAvgHistEnableSwingingDoorLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.platformInterruptsAvgHistEnableSwingingDoorLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.platformInterruptsAvgHistEnableSwingingDoorLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.platformInterruptsAvgHistEnableSwingingDoorLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformInterruptsAvgHistEnableSwingingDoorLockIcon.Image")));
            this.platformInterruptsAvgHistEnableSwingingDoorLockIcon.Location = new System.Drawing.Point(464, 80);
            this.platformInterruptsAvgHistEnableSwingingDoorLockIcon.Name = "platformInterruptsAvgHistEnableSwingingDoorLockIcon";
            this.platformInterruptsAvgHistEnableSwingingDoorLockIcon.Size = new System.Drawing.Size(20, 20);
            this.platformInterruptsAvgHistEnableSwingingDoorLockIcon.TabIndex = 2;
            this.platformInterruptsAvgHistEnableSwingingDoorLockIcon.TabStop = false;
            // 
            // platformInterruptsAvgHistRateDeadBandPanel
            // 
            this.platformInterruptsAvgHistRateDeadBandPanel.BackColor = System.Drawing.Color.Transparent;
            this.platformInterruptsAvgHistRateDeadBandPanel.Controls.Add(this.platformInterruptsAvgHistRateDeadBandLabel);
            this.platformInterruptsAvgHistRateDeadBandPanel.Controls.Add(this.platformInterruptsAvgHistRateDeadBandTextBox);
            this.platformInterruptsAvgHistRateDeadBandPanel.Controls.Add(this.platformInterruptsAvgHistRateDeadBandUnitsLabel);
            this.platformInterruptsAvgHistRateDeadBandPanel.Controls.Add(this.platformInterruptsAvgHistRateDeadBandLockIcon);
            this.platformInterruptsAvgHistRateDeadBandPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.platformInterruptsAvgHistRateDeadBandPanel.Location = new System.Drawing.Point(272, 104);
            this.platformInterruptsAvgHistRateDeadBandPanel.Name = "platformInterruptsAvgHistRateDeadBandPanel";
            this.platformInterruptsAvgHistRateDeadBandPanel.Size = new System.Drawing.Size(217, 22);
            this.platformInterruptsAvgHistRateDeadBandPanel.TabIndex = 17;
            // 
            // platformInterruptsAvgHistRateDeadBandLabel
            // 
            this.platformInterruptsAvgHistRateDeadBandLabel.Attribute = "InterruptsAvg.RateDeadBand";

            this.platformInterruptsAvgHistRateDeadBandLabel.BackColor = System.Drawing.Color.Transparent;
            this.platformInterruptsAvgHistRateDeadBandLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.platformInterruptsAvgHistRateDeadBandLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.platformInterruptsAvgHistRateDeadBandLabel.Location = new System.Drawing.Point(0, 0);
            this.platformInterruptsAvgHistRateDeadBandLabel.Name = "platformInterruptsAvgHistRateDeadBandLabel";
            this.platformInterruptsAvgHistRateDeadBandLabel.PhraseID = "222";
            this.platformInterruptsAvgHistRateDeadBandLabel.Size = new System.Drawing.Size(88, 20);
            this.platformInterruptsAvgHistRateDeadBandLabel.TabIndex = 2;
            this.platformInterruptsAvgHistRateDeadBandLabel.Text = "Rate DeadBand:";
            this.platformInterruptsAvgHistRateDeadBandLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // platformInterruptsAvgHistRateDeadBandTextBox
            // 
            this.platformInterruptsAvgHistRateDeadBandTextBox.Attribute = "InterruptsAvg.RateDeadBand";

            this.platformInterruptsAvgHistRateDeadBandTextBox.BackColor = System.Drawing.Color.Transparent;
            this.platformInterruptsAvgHistRateDeadBandTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.platformInterruptsAvgHistRateDeadBandTextBox.Location = new System.Drawing.Point(88, 0);
            this.platformInterruptsAvgHistRateDeadBandTextBox.MaxLength = 0;
            this.platformInterruptsAvgHistRateDeadBandTextBox.Name = "platformInterruptsAvgHistRateDeadBandTextBox";
            this.platformInterruptsAvgHistRateDeadBandTextBox.Size = new System.Drawing.Size(64, 21);
            this.platformInterruptsAvgHistRateDeadBandTextBox.TabIndex = 19;
            // 
            // platformInterruptsAvgHistRateDeadBandUnitsLabel
            // 
            this.platformInterruptsAvgHistRateDeadBandUnitsLabel.Attribute = "InterruptsAvg.RateDeadBand";

            this.platformInterruptsAvgHistRateDeadBandUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.platformInterruptsAvgHistRateDeadBandUnitsLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.platformInterruptsAvgHistRateDeadBandUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.platformInterruptsAvgHistRateDeadBandUnitsLabel.Location = new System.Drawing.Point(160, 0);
            this.platformInterruptsAvgHistRateDeadBandUnitsLabel.Name = "platformInterruptsAvgHistRateDeadBandUnitsLabel";
            this.platformInterruptsAvgHistRateDeadBandUnitsLabel.PhraseID = "205";
            this.platformInterruptsAvgHistRateDeadBandUnitsLabel.Size = new System.Drawing.Size(16, 16);
            this.platformInterruptsAvgHistRateDeadBandUnitsLabel.TabIndex = 2;
            this.platformInterruptsAvgHistRateDeadBandUnitsLabel.Text = "%";
            this.platformInterruptsAvgHistRateDeadBandUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // platformInterruptsAvgHistRateDeadBandLockIcon
            // 
            this.platformInterruptsAvgHistRateDeadBandLockIcon.Attribute = "InterruptsAvg.RateDeadBand";
            this.platformInterruptsAvgHistRateDeadBandLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.platformInterruptsAvgHistRateDeadBandLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.platformInterruptsAvgHistRateDeadBandLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.platformInterruptsAvgHistRateDeadBandLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformInterruptsAvgHistRateDeadBandLockIcon.Image")));
            this.platformInterruptsAvgHistRateDeadBandLockIcon.Location = new System.Drawing.Point(192, 0);
            this.platformInterruptsAvgHistRateDeadBandLockIcon.Name = "platformInterruptsAvgHistRateDeadBandLockIcon";
            this.platformInterruptsAvgHistRateDeadBandLockIcon.Size = new System.Drawing.Size(20, 20);
            this.platformInterruptsAvgHistRateDeadBandLockIcon.TabIndex = 2;
            this.platformInterruptsAvgHistRateDeadBandLockIcon.TabStop = false;

            // PLATFORM DATA RECEIVED PROPERTIES ***************************************************************
            // 
            // avgBytesReceivedGroupPanel
            // 
            this.avgBytesReceivedGroupPanel.BackColor = System.Drawing.Color.Transparent;
            this.avgBytesReceivedGroupPanel.Controls.Add(this.aaLabel12);
            this.avgBytesReceivedGroupPanel.Controls.Add(this.aaLabel11);
            this.avgBytesReceivedGroupPanel.Controls.Add(this.aaLabel10);
            this.avgBytesReceivedGroupPanel.Controls.Add(this.aaLockIcon30);
            this.avgBytesReceivedGroupPanel.Controls.Add(this.aaTextBox33);
            this.avgBytesReceivedGroupPanel.Controls.Add(this.aaLabel32);
            this.avgBytesReceivedGroupPanel.Controls.Add(this.aaLabel33);
            this.avgBytesReceivedGroupPanel.Controls.Add(this.aaLabel34);
            this.avgBytesReceivedGroupPanel.Controls.Add(this.aaLabel35);
            this.avgBytesReceivedGroupPanel.Controls.Add(this.aaTextBox34);
            this.avgBytesReceivedGroupPanel.Controls.Add(this.aaTextBox35);
            this.avgBytesReceivedGroupPanel.Controls.Add(this.aaTextBox36);
            this.avgBytesReceivedGroupPanel.Controls.Add(this.aaLockIcon31);
            this.avgBytesReceivedGroupPanel.Controls.Add(this.aaLockIcon32);
            this.avgBytesReceivedGroupPanel.Controls.Add(this.aaLockIcon33);
            this.avgBytesReceivedGroupPanel.Controls.Add(this.aaLabel15);
            this.avgBytesReceivedGroupPanel.Controls.Add(this.platformBytesRcvdAvgHistInterpolationTypeLabel);
            this.avgBytesReceivedGroupPanel.Controls.Add(this.platformBytesRcvdAvgHistInterpolationTypeComboBox);
            this.avgBytesReceivedGroupPanel.Controls.Add(this.platformBytesRcvdAvgHistInterpolationTypeLockIcon);
            this.avgBytesReceivedGroupPanel.Controls.Add(this.platformBytesRcvdAvgHistRolloverValueLabel);
            this.avgBytesReceivedGroupPanel.Controls.Add(this.platformBytesRcvdAvgHistRolloverValueTextBox);
            this.avgBytesReceivedGroupPanel.Controls.Add(this.platformBytesRcvdAvgHistRolloverValueLockIcon);
            this.avgBytesReceivedGroupPanel.Controls.Add(this.platformBytesRcvdAvgHistEnableSwingingDoorCheckBox);
            this.avgBytesReceivedGroupPanel.Controls.Add(this.platformBytesRcvdAvgHistEnableSwingingDoorLockIcon);
            this.avgBytesReceivedGroupPanel.Controls.Add(this.platformBytesRcvdAvgHistRateDeadBandPanel);
            this.avgBytesReceivedGroupPanel.Enabled = false;
            this.avgBytesReceivedGroupPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.avgBytesReceivedGroupPanel.Location = new System.Drawing.Point(8, 302);
            this.avgBytesReceivedGroupPanel.Name = "avgBytesReceivedGroupPanel";
            this.avgBytesReceivedGroupPanel.Size = new System.Drawing.Size(496, 136);
            this.avgBytesReceivedGroupPanel.TabIndex = 5;
            // 
            // aaLabel12
            // 
            this.aaLabel12.Attribute = null;

            this.aaLabel12.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel12.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaLabel12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLabel12.Location = new System.Drawing.Point(432, 42);
            this.aaLabel12.Name = "aaLabel12";
            this.aaLabel12.PhraseID = "196";
            this.aaLabel12.Size = new System.Drawing.Size(32, 20);
            this.aaLabel12.TabIndex = 126;
            this.aaLabel12.Text = "bytes";
            this.aaLabel12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaLabel11
            // 
            this.aaLabel11.Attribute = null;

            this.aaLabel11.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel11.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaLabel11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLabel11.Location = new System.Drawing.Point(432, 18);
            this.aaLabel11.Name = "aaLabel11";
            this.aaLabel11.PhraseID = "196";
            this.aaLabel11.Size = new System.Drawing.Size(32, 20);
            this.aaLabel11.TabIndex = 125;
            this.aaLabel11.Text = "bytes";
            this.aaLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaLabel10
            // 
            this.aaLabel10.Attribute = null;
            this.aaLabel10.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel10.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaLabel10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLabel10.Location = new System.Drawing.Point(208, 42);
            this.aaLabel10.Name = "aaLabel10";
            this.aaLabel10.PhraseID = "196";
            this.aaLabel10.Size = new System.Drawing.Size(32, 20);
            this.aaLabel10.TabIndex = 124;
            this.aaLabel10.Text = "bytes";
            this.aaLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaLockIcon30
            // 
            this.aaLockIcon30.Attribute = "NetNMXBytesRcvdAvg.ForceStoragePeriod";

            this.aaLockIcon30.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon30.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon30.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLockIcon30.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon30.Image")));
            this.aaLockIcon30.Location = new System.Drawing.Point(240, 18);
            this.aaLockIcon30.Name = "aaLockIcon30";
            this.aaLockIcon30.Size = new System.Drawing.Size(20, 20);
            this.aaLockIcon30.TabIndex = 2;
            this.aaLockIcon30.TabStop = false;
            // 
            // aaTextBox33
            // 
            this.aaTextBox33.Attribute = "NetNMXBytesRcvdAvg.ForceStoragePeriod";

            this.aaTextBox33.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBox33.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaTextBox33.Location = new System.Drawing.Point(136, 18);
            this.aaTextBox33.MaxLength = 0;
            this.aaTextBox33.Name = "aaTextBox33";
            this.aaTextBox33.Size = new System.Drawing.Size(64, 21);
            this.aaTextBox33.TabIndex = 1;
            // 
            // aaLabel32
            // 
            this.aaLabel32.Attribute = null;

            this.aaLabel32.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel32.Dictionary = null;
            this.aaLabel32.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLabel32.Location = new System.Drawing.Point(16, 18);
            this.aaLabel32.Name = "aaLabel32";
            this.aaLabel32.PhraseID = "130";
            this.aaLabel32.Size = new System.Drawing.Size(120, 20);
            this.aaLabel32.TabIndex = 0;
            this.aaLabel32.Text = "Force storage period:";
            this.aaLabel32.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaLabel33
            // 
            this.aaLabel33.Attribute = null;

            this.aaLabel33.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel33.Dictionary = null;
            this.aaLabel33.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLabel33.Location = new System.Drawing.Point(16, 42);
            this.aaLabel33.Name = "aaLabel33";
            this.aaLabel33.PhraseID = "117";
            this.aaLabel33.Size = new System.Drawing.Size(120, 20);
            this.aaLabel33.TabIndex = 4;
            this.aaLabel33.Text = "Value deadband:";
            this.aaLabel33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaLabel34
            // 
            this.aaLabel34.Attribute = null;
            this.aaLabel34.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel34.Dictionary = null;
            this.aaLabel34.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLabel34.Location = new System.Drawing.Point(272, 42);
            this.aaLabel34.Name = "aaLabel34";
            this.aaLabel34.PhraseID = "132";
            this.aaLabel34.Size = new System.Drawing.Size(88, 20);
            this.aaLabel34.TabIndex = 6;
            this.aaLabel34.Text = "Trend Low:";
            this.aaLabel34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaLabel35
            // 
            this.aaLabel35.Attribute = null;
            this.aaLabel35.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel35.Dictionary = null;
            this.aaLabel35.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLabel35.Location = new System.Drawing.Point(272, 18);
            this.aaLabel35.Name = "aaLabel35";
            this.aaLabel35.PhraseID = "131";
            this.aaLabel35.Size = new System.Drawing.Size(88, 20);
            this.aaLabel35.TabIndex = 2;
            this.aaLabel35.Text = "Trend Hi:";
            this.aaLabel35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaTextBox34
            // 
            this.aaTextBox34.Attribute = "NetNMXBytesRcvdAvg.ValueDeadband";

            this.aaTextBox34.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBox34.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaTextBox34.Location = new System.Drawing.Point(136, 42);
            this.aaTextBox34.MaxLength = 0;
            this.aaTextBox34.Name = "aaTextBox34";
            this.aaTextBox34.Size = new System.Drawing.Size(64, 21);
            this.aaTextBox34.TabIndex = 5;
            // 
            // aaTextBox35
            // 
            this.aaTextBox35.Attribute = "NetNMXBytesRcvdAvg.TrendLo";

            this.aaTextBox35.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBox35.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaTextBox35.Location = new System.Drawing.Point(360, 42);
            this.aaTextBox35.MaxLength = 0;
            this.aaTextBox35.Name = "aaTextBox35";
            this.aaTextBox35.Size = new System.Drawing.Size(64, 21);
            this.aaTextBox35.TabIndex = 7;
            // 
            // aaTextBox36
            // 
            this.aaTextBox36.Attribute = "NetNMXBytesRcvdAvg.TrendHi";

            this.aaTextBox36.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBox36.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaTextBox36.Location = new System.Drawing.Point(360, 18);
            this.aaTextBox36.MaxLength = 0;
            this.aaTextBox36.Name = "aaTextBox36";
            this.aaTextBox36.Size = new System.Drawing.Size(64, 21);
            this.aaTextBox36.TabIndex = 3;
            // 
            // aaLockIcon31
            // 
            this.aaLockIcon31.Attribute = "NetNMXBytesRcvdAvg.ValueDeadband";

            this.aaLockIcon31.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon31.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon31.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLockIcon31.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon31.Image")));
            this.aaLockIcon31.Location = new System.Drawing.Point(240, 42);
            this.aaLockIcon31.Name = "aaLockIcon31";
            this.aaLockIcon31.Size = new System.Drawing.Size(20, 20);
            this.aaLockIcon31.TabIndex = 2;
            this.aaLockIcon31.TabStop = false;
            // 
            // aaLockIcon32
            // 
            this.aaLockIcon32.Attribute = "NetNMXBytesRcvdAvg.TrendHi";

            this.aaLockIcon32.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon32.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon32.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLockIcon32.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon32.Image")));
            this.aaLockIcon32.Location = new System.Drawing.Point(464, 18);
            this.aaLockIcon32.Name = "aaLockIcon32";
            this.aaLockIcon32.Size = new System.Drawing.Size(20, 20);
            this.aaLockIcon32.TabIndex = 2;
            this.aaLockIcon32.TabStop = false;
            // 
            // aaLockIcon33
            // 
            this.aaLockIcon33.Attribute = "NetNMXBytesRcvdAvg.TrendLo";

            this.aaLockIcon33.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon33.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon33.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLockIcon33.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon33.Image")));
            this.aaLockIcon33.Location = new System.Drawing.Point(464, 42);
        }
    }
}
