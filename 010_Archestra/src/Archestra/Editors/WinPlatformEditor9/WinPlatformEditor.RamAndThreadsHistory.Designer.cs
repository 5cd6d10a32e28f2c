namespace Archestra.Editors.WinPlatformEditor9
{
	using ArchestraEditorFramework;
	using System;
	using System.ComponentModel;
    using System.Drawing;
	using System.Windows.Forms;
	
	// ---------------------------------------------------
    // aaWinPlatformEditor Object
    // ---------------------------------------------------
    public partial class WinPlatformEditor : aaBaseEditorForm
    {
		private void InitializeComponentPart9()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WinPlatformEditor));
			this.platformProcessCntHistRateDeadBandUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformProcessCntHistRateDeadBandUnitsLabel.Location = new System.Drawing.Point(160, 0);
			this.platformProcessCntHistRateDeadBandUnitsLabel.Name = "platformProcessCntHistRateDeadBandUnitsLabel";
			this.platformProcessCntHistRateDeadBandUnitsLabel.PhraseID = "205";
			this.platformProcessCntHistRateDeadBandUnitsLabel.Size = new System.Drawing.Size(16, 16);
			this.platformProcessCntHistRateDeadBandUnitsLabel.TabIndex = 2;
			this.platformProcessCntHistRateDeadBandUnitsLabel.Text = "%";
			this.platformProcessCntHistRateDeadBandUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;			
			this.platformProcessCntHistRateDeadBandLockIcon.Attribute = "ProcessCnt.RateDeadBand";
			this.platformProcessCntHistRateDeadBandLockIcon.BackColor = System.Drawing.Color.Transparent;
			this.platformProcessCntHistRateDeadBandLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.platformProcessCntHistRateDeadBandLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.platformProcessCntHistRateDeadBandLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformProcessCntHistRateDeadBandLockIcon.Image")));
			this.platformProcessCntHistRateDeadBandLockIcon.Location = new System.Drawing.Point(192, 0);
			this.platformProcessCntHistRateDeadBandLockIcon.Name = "platformProcessCntHistRateDeadBandLockIcon";
			this.platformProcessCntHistRateDeadBandLockIcon.Size = new System.Drawing.Size(20, 20);
			this.platformProcessCntHistRateDeadBandLockIcon.TabIndex = 2;
			this.platformProcessCntHistRateDeadBandLockIcon.TabStop = false;
	
			//
            // availableRamGroupPanel
            //
			this.availableRamGroupPanel.BackColor = System.Drawing.Color.Transparent;
			this.availableRamGroupPanel.Controls.Add(this.aaLockIcon46);
			this.availableRamGroupPanel.Controls.Add(this.aaTextBox49);
			this.availableRamGroupPanel.Controls.Add(this.aaLabel48);
			this.availableRamGroupPanel.Controls.Add(this.aaLabel49);
			this.availableRamGroupPanel.Controls.Add(this.aaLabel50);
			this.availableRamGroupPanel.Controls.Add(this.aaLabel51);
			this.availableRamGroupPanel.Controls.Add(this.aaTextBox50);
			this.availableRamGroupPanel.Controls.Add(this.aaTextBox51);
			this.availableRamGroupPanel.Controls.Add(this.aaTextBox52);
			this.availableRamGroupPanel.Controls.Add(this.aaLockIcon47);
			this.availableRamGroupPanel.Controls.Add(this.aaLockIcon48);
			this.availableRamGroupPanel.Controls.Add(this.aaLockIcon49);
			this.availableRamGroupPanel.Controls.Add(this.aaLabel22);
			this.availableRamGroupPanel.Controls.Add(this.aaLabel23);
			this.availableRamGroupPanel.Controls.Add(this.aaLabel80);
			this.availableRamGroupPanel.Controls.Add(this.aaLabel81);
			this.availableRamGroupPanel.Controls.Add(this.platformRamAvailableAvgHistInterpolationTypeLabel);
			this.availableRamGroupPanel.Controls.Add(this.platformRamAvailableAvgHistInterpolationTypeComboBox);
			this.availableRamGroupPanel.Controls.Add(this.platformRamAvailableAvgHistInterpolationTypeLockIcon);
			this.availableRamGroupPanel.Controls.Add(this.platformRamAvailableAvgHistRolloverValueLabel);
			this.availableRamGroupPanel.Controls.Add(this.platformRamAvailableAvgHistRolloverValueTextBox);
			this.availableRamGroupPanel.Controls.Add(this.platformRamAvailableAvgHistRolloverValueLockIcon);
			this.availableRamGroupPanel.Controls.Add(this.platformRamAvailableAvgHistEnableSwingingDoorCheckBox);
			this.availableRamGroupPanel.Controls.Add(this.platformRamAvailableAvgHistEnableSwingingDoorLockIcon);
			this.availableRamGroupPanel.Controls.Add(this.platformRamAvailableAvgHistRateDeadBandPanel);
			this.availableRamGroupPanel.Enabled = false;
			this.availableRamGroupPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.availableRamGroupPanel.Location = new System.Drawing.Point(8, 856);
			this.availableRamGroupPanel.Name = "availableRamGroupPanel";
			this.availableRamGroupPanel.Size = new System.Drawing.Size(496, 136);
			this.availableRamGroupPanel.TabIndex = 13;
			//
            // aaLockIcon46
            //
			this.aaLockIcon46.Attribute = "RamAvailableAvg.ForceStoragePeriod";
			this.aaLockIcon46.BackColor = System.Drawing.Color.Transparent;
			this.aaLockIcon46.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaLockIcon46.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLockIcon46.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon46.Image")));
			this.aaLockIcon46.Location = new System.Drawing.Point(240, 8);
			this.aaLockIcon46.Name = "aaLockIcon46";
			this.aaLockIcon46.Size = new System.Drawing.Size(20, 20);
			this.aaLockIcon46.TabIndex = 2;
			this.aaLockIcon46.TabStop = false;	
			//
            // aaTextBox49
            //
			this.aaTextBox49.Attribute = "RamAvailableAvg.ForceStoragePeriod";
			this.aaTextBox49.BackColor = System.Drawing.Color.Transparent;
			this.aaTextBox49.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaTextBox49.Location = new System.Drawing.Point(136, 8);
			this.aaTextBox49.MaxLength = 0;
			this.aaTextBox49.Name = "aaTextBox49";
			this.aaTextBox49.Size = new System.Drawing.Size(64, 21);
			this.aaTextBox49.TabIndex = 1;
			//
            // aaLabel48
            //
			this.aaLabel48.Attribute = null;
			this.aaLabel48.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel48.Dictionary = null;
			this.aaLabel48.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLabel48.Location = new System.Drawing.Point(16, 8);
			this.aaLabel48.Name = "aaLabel48";
			this.aaLabel48.PhraseID = "130";
			this.aaLabel48.Size = new System.Drawing.Size(120, 20);
			this.aaLabel48.TabIndex = 0;
			this.aaLabel48.Text = "Force storage period:";
			this.aaLabel48.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
            // aaLabel49
            //
			this.aaLabel49.Attribute = null;
			this.aaLabel49.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel49.Dictionary = null;
			this.aaLabel49.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLabel49.Location = new System.Drawing.Point(16, 32);
			this.aaLabel49.Name = "aaLabel49";
			this.aaLabel49.PhraseID = "117";
			this.aaLabel49.Size = new System.Drawing.Size(120, 20);
			this.aaLabel49.TabIndex = 4;
			this.aaLabel49.Text = "Value deadband:";
			this.aaLabel49.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
            // aaLabel50
            //
			this.aaLabel50.Attribute = null;
			this.aaLabel50.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel50.Dictionary = null;
			this.aaLabel50.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLabel50.Location = new System.Drawing.Point(272, 32);
			this.aaLabel50.Name = "aaLabel50";
			this.aaLabel50.PhraseID = "132";
			this.aaLabel50.Size = new System.Drawing.Size(88, 20);
			this.aaLabel50.TabIndex = 6;
			this.aaLabel50.Text = "Trend Low:";
			this.aaLabel50.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
            // aaLabel51
            //
			this.aaLabel51.Attribute = null;
			this.aaLabel51.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel51.Dictionary = null;
			this.aaLabel51.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLabel51.Location = new System.Drawing.Point(272, 8);
			this.aaLabel51.Name = "aaLabel51";
			this.aaLabel51.PhraseID = "131";
			this.aaLabel51.Size = new System.Drawing.Size(88, 20);
			this.aaLabel51.TabIndex = 2;
			this.aaLabel51.Text = "Trend Hi:";
			this.aaLabel51.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
            // aaTextBox50
            //
			this.aaTextBox50.Attribute = "RamAvailableAvg.ValueDeadband";
			this.aaTextBox50.BackColor = System.Drawing.Color.Transparent;
			this.aaTextBox50.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaTextBox50.Location = new System.Drawing.Point(136, 32);
			this.aaTextBox50.MaxLength = 0;
			this.aaTextBox50.Name = "aaTextBox50";
			this.aaTextBox50.Size = new System.Drawing.Size(64, 21);
			this.aaTextBox50.TabIndex = 5;
			//
            // aaTextBox51
            //
			this.aaTextBox51.Attribute = "RamAvailableAvg.TrendLo";
			this.aaTextBox51.BackColor = System.Drawing.Color.Transparent;
			this.aaTextBox51.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaTextBox51.Location = new System.Drawing.Point(360, 32);
			this.aaTextBox51.MaxLength = 0;
			this.aaTextBox51.Name = "aaTextBox51";
			this.aaTextBox51.Size = new System.Drawing.Size(64, 21);
			this.aaTextBox51.TabIndex = 7;
			//
            // aaTextBox52
            //
			this.aaTextBox52.Attribute = "RamAvailableAvg.TrendHi";
			this.aaTextBox52.BackColor = System.Drawing.Color.Transparent;
			this.aaTextBox52.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaTextBox52.Location = new System.Drawing.Point(360, 8);
			this.aaTextBox52.MaxLength = 0;
			this.aaTextBox52.Name = "aaTextBox52";
			this.aaTextBox52.Size = new System.Drawing.Size(64, 21);
			this.aaTextBox52.TabIndex = 3;
			//
            // aaLockIcon47
            //
			this.aaLockIcon47.Attribute = "RamAvailableAvg.ValueDeadband";
			this.aaLockIcon47.BackColor = System.Drawing.Color.Transparent;
			this.aaLockIcon47.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaLockIcon47.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLockIcon47.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon47.Image")));
			this.aaLockIcon47.Location = new System.Drawing.Point(240, 32);
			this.aaLockIcon47.Name = "aaLockIcon47";
			this.aaLockIcon47.Size = new System.Drawing.Size(20, 20);
			this.aaLockIcon47.TabIndex = 2;
			this.aaLockIcon47.TabStop = false;
			//
            // aaLockIcon48
            //
			this.aaLockIcon48.Attribute = "RamAvailableAvg.TrendHi";
			this.aaLockIcon48.BackColor = System.Drawing.Color.Transparent;
			this.aaLockIcon48.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaLockIcon48.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLockIcon48.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon48.Image")));
			this.aaLockIcon48.Location = new System.Drawing.Point(464, 8);
			this.aaLockIcon48.Name = "aaLockIcon48";
			this.aaLockIcon48.Size = new System.Drawing.Size(20, 20);
			this.aaLockIcon48.TabIndex = 2;
			this.aaLockIcon48.TabStop = false;
			//
            // aaLockIcon49
            //
			this.aaLockIcon49.Attribute = "RamAvailableAvg.TrendLo";
			this.aaLockIcon49.BackColor = System.Drawing.Color.Transparent;
			this.aaLockIcon49.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaLockIcon49.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLockIcon49.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon49.Image")));
			this.aaLockIcon49.Location = new System.Drawing.Point(464, 32);
			this.aaLockIcon49.Name = "aaLockIcon49";
			this.aaLockIcon49.Size = new System.Drawing.Size(20, 20);
			this.aaLockIcon49.TabIndex = 2;
			this.aaLockIcon49.TabStop = false;
			//
            // aaLabel22
            //
			this.aaLabel22.Attribute = null;
			this.aaLabel22.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel22.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.aaLabel22.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLabel22.Location = new System.Drawing.Point(208, 32);
			this.aaLabel22.Name = "aaLabel22";
			this.aaLabel22.PhraseID = "104";
			this.aaLabel22.Size = new System.Drawing.Size(32, 20);
			this.aaLabel22.TabIndex = 124;
			this.aaLabel22.Text = "MB";
			this.aaLabel22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
            // aaLabel23
            //
			this.aaLabel23.Attribute = null;
			this.aaLabel23.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel23.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.aaLabel23.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLabel23.Location = new System.Drawing.Point(208, 8);
			this.aaLabel23.Name = "aaLabel23";
			this.aaLabel23.PhraseID = "106";
			this.aaLabel23.Size = new System.Drawing.Size(32, 20);
			this.aaLabel23.TabIndex = 123;
			this.aaLabel23.Text = "ms";
			this.aaLabel23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
            // aaLabel80
            //
			this.aaLabel80.Attribute = null;
			this.aaLabel80.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel80.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.aaLabel80.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLabel80.Location = new System.Drawing.Point(432, 32);
			this.aaLabel80.Name = "aaLabel80";
			this.aaLabel80.PhraseID = "104";
			this.aaLabel80.Size = new System.Drawing.Size(32, 20);
			this.aaLabel80.TabIndex = 124;
			this.aaLabel80.Text = "MB";
			this.aaLabel80.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
            // aaLabel81
            //
			this.aaLabel81.Attribute = null;
			this.aaLabel81.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel81.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.aaLabel81.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLabel81.Location = new System.Drawing.Point(432, 8);
			this.aaLabel81.Name = "aaLabel81";
			this.aaLabel81.PhraseID = "104";
			this.aaLabel81.Size = new System.Drawing.Size(32, 20);
			this.aaLabel81.TabIndex = 124;
			this.aaLabel81.Text = "MB";
			this.aaLabel81.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;	
			//
            // platformRamAvailableAvgHistInterpolationTypeLabel
            //
			this.platformRamAvailableAvgHistInterpolationTypeLabel.Attribute = "RamAvailableAvg.InterpolationType";
			this.platformRamAvailableAvgHistInterpolationTypeLabel.BackColor = System.Drawing.Color.Transparent;
			this.platformRamAvailableAvgHistInterpolationTypeLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.platformRamAvailableAvgHistInterpolationTypeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformRamAvailableAvgHistInterpolationTypeLabel.Location = new System.Drawing.Point(16, 56);
			this.platformRamAvailableAvgHistInterpolationTypeLabel.Name = "platformRamAvailableAvgHistInterpolationTypeLabel";
			this.platformRamAvailableAvgHistInterpolationTypeLabel.PhraseID = "218";
			this.platformRamAvailableAvgHistInterpolationTypeLabel.Size = new System.Drawing.Size(120, 25);
			this.platformRamAvailableAvgHistInterpolationTypeLabel.TabIndex = 2;
			this.platformRamAvailableAvgHistInterpolationTypeLabel.Text = "Interpolation Type:";
			this.platformRamAvailableAvgHistInterpolationTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;			
			//
            // platformRamAvailableAvgHistInterpolationTypeComboBox
            //
			this.platformRamAvailableAvgHistInterpolationTypeComboBox.Attribute = "RamAvailableAvg.InterpolationType";
			this.platformRamAvailableAvgHistInterpolationTypeComboBox.BackColor = System.Drawing.Color.Transparent;
			this.platformRamAvailableAvgHistInterpolationTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.platformRamAvailableAvgHistInterpolationTypeComboBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformRamAvailableAvgHistInterpolationTypeComboBox.Location = new System.Drawing.Point(136, 56);
			this.platformRamAvailableAvgHistInterpolationTypeComboBox.Name = "platformRamAvailableAvgHistInterpolationTypeComboBox";
			this.platformRamAvailableAvgHistInterpolationTypeComboBox.Size = new System.Drawing.Size(95, 21);
			this.platformRamAvailableAvgHistInterpolationTypeComboBox.TabIndex = 9;
			//
            // platformRamAvailableAvgHistInterpolationTypeLockIcon
            //
			this.platformRamAvailableAvgHistInterpolationTypeLockIcon.Attribute = "RamAvailableAvg.InterpolationType";
			this.platformRamAvailableAvgHistInterpolationTypeLockIcon.BackColor = System.Drawing.Color.Transparent;
			this.platformRamAvailableAvgHistInterpolationTypeLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.platformRamAvailableAvgHistInterpolationTypeLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.platformRamAvailableAvgHistInterpolationTypeLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformRamAvailableAvgHistInterpolationTypeLockIcon.Image")));
			this.platformRamAvailableAvgHistInterpolationTypeLockIcon.Location = new System.Drawing.Point(240, 56);
			this.platformRamAvailableAvgHistInterpolationTypeLockIcon.Name = "platformRamAvailableAvgHistInterpolationTypeLockIcon";
			this.platformRamAvailableAvgHistInterpolationTypeLockIcon.Size = new System.Drawing.Size(20, 20);
			this.platformRamAvailableAvgHistInterpolationTypeLockIcon.TabIndex = 2;
			this.platformRamAvailableAvgHistInterpolationTypeLockIcon.TabStop = false;
			//
            // platformRamAvailableAvgHistRolloverValueLabel
            //
			this.platformRamAvailableAvgHistRolloverValueLabel.Attribute = "RamAvailableAvg.RolloverValue";
			this.platformRamAvailableAvgHistRolloverValueLabel.BackColor = System.Drawing.Color.Transparent;
			this.platformRamAvailableAvgHistRolloverValueLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.platformRamAvailableAvgHistRolloverValueLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformRamAvailableAvgHistRolloverValueLabel.Location = new System.Drawing.Point(16, 80);
			this.platformRamAvailableAvgHistRolloverValueLabel.Name = "platformRamAvailableAvgHistRolloverValueLabel";
			this.platformRamAvailableAvgHistRolloverValueLabel.PhraseID = "220";
			this.platformRamAvailableAvgHistRolloverValueLabel.Size = new System.Drawing.Size(88, 20);
			this.platformRamAvailableAvgHistRolloverValueLabel.TabIndex = 2;
			this.platformRamAvailableAvgHistRolloverValueLabel.Text = "Rollover Value:";
			this.platformRamAvailableAvgHistRolloverValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;		
			//
            // platformRamAvailableAvgHistRolloverValueTextBox
            //
			this.platformRamAvailableAvgHistRolloverValueTextBox.Attribute = "RamAvailableAvg.RolloverValue";
			this.platformRamAvailableAvgHistRolloverValueTextBox.BackColor = System.Drawing.Color.Transparent;
			this.platformRamAvailableAvgHistRolloverValueTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformRamAvailableAvgHistRolloverValueTextBox.Location = new System.Drawing.Point(136, 80);
			this.platformRamAvailableAvgHistRolloverValueTextBox.MaxLength = 0;
			this.platformRamAvailableAvgHistRolloverValueTextBox.Name = "platformRamAvailableAvgHistRolloverValueTextBox";
			this.platformRamAvailableAvgHistRolloverValueTextBox.Size = new System.Drawing.Size(64, 21);
			this.platformRamAvailableAvgHistRolloverValueTextBox.TabIndex = 13;
			//
            // platformRamAvailableAvgHistRolloverValueLockIcon
            //
			this.platformRamAvailableAvgHistRolloverValueLockIcon.Attribute = "RamAvailableAvg.RolloverValue";
			this.platformRamAvailableAvgHistRolloverValueLockIcon.BackColor = System.Drawing.Color.Transparent;
			this.platformRamAvailableAvgHistRolloverValueLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.platformRamAvailableAvgHistRolloverValueLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.platformRamAvailableAvgHistRolloverValueLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformRamAvailableAvgHistRolloverValueLockIcon.Image")));
			this.platformRamAvailableAvgHistRolloverValueLockIcon.Location = new System.Drawing.Point(240, 80);
			this.platformRamAvailableAvgHistRolloverValueLockIcon.Name = "platformRamAvailableAvgHistRolloverValueLockIcon";
			this.platformRamAvailableAvgHistRolloverValueLockIcon.Size = new System.Drawing.Size(20, 20);
			this.platformRamAvailableAvgHistRolloverValueLockIcon.TabIndex = 2;
			this.platformRamAvailableAvgHistRolloverValueLockIcon.TabStop = false;
			//
            // platformRamAvailableAvgHistEnableSwingingDoorCheckBox
            //
			this.platformRamAvailableAvgHistEnableSwingingDoorCheckBox.Attribute = "RamAvailableAvg.EnableSwingingDoor";
			this.platformRamAvailableAvgHistEnableSwingingDoorCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.platformRamAvailableAvgHistEnableSwingingDoorCheckBox.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.platformRamAvailableAvgHistEnableSwingingDoorCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.platformRamAvailableAvgHistEnableSwingingDoorCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformRamAvailableAvgHistEnableSwingingDoorCheckBox.Location = new System.Drawing.Point(272, 80);
			this.platformRamAvailableAvgHistEnableSwingingDoorCheckBox.Name = "platformRamAvailableAvgHistEnableSwingingDoorCheckBox";
			this.platformRamAvailableAvgHistEnableSwingingDoorCheckBox.PhraseID = "221";
			this.platformRamAvailableAvgHistEnableSwingingDoorCheckBox.Size = new System.Drawing.Size(150, 20);
			this.platformRamAvailableAvgHistEnableSwingingDoorCheckBox.TabIndex = 15;
			this.platformRamAvailableAvgHistEnableSwingingDoorCheckBox.Text = "Enable Swinging Door";
			this.platformRamAvailableAvgHistEnableSwingingDoorCheckBox.UseVisualStyleBackColor = false;			
			this.platformRamAvailableAvgHistEnableSwingingDoorCheckBox.DataChanged += new DataChangedEventHandler(platformRamAvailableAvgHistEnableSwingingDoorCheckBox_DataChanged);
			//
            // platformRamAvailableAvgHistEnableSwingingDoorLockIcon
            //
			this.platformRamAvailableAvgHistEnableSwingingDoorLockIcon.Attribute = "RamAvailableAvg.EnableSwingingDoor";
			this.platformRamAvailableAvgHistEnableSwingingDoorLockIcon.BackColor = System.Drawing.Color.Transparent;
			this.platformRamAvailableAvgHistEnableSwingingDoorLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.platformRamAvailableAvgHistEnableSwingingDoorLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.platformRamAvailableAvgHistEnableSwingingDoorLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformRamAvailableAvgHistEnableSwingingDoorLockIcon.Image")));
			this.platformRamAvailableAvgHistEnableSwingingDoorLockIcon.Location = new System.Drawing.Point(464, 80);
			this.platformRamAvailableAvgHistEnableSwingingDoorLockIcon.Name = "platformRamAvailableAvgHistEnableSwingingDoorLockIcon";
			this.platformRamAvailableAvgHistEnableSwingingDoorLockIcon.Size = new System.Drawing.Size(20, 20);
			this.platformRamAvailableAvgHistEnableSwingingDoorLockIcon.TabIndex = 2;
			this.platformRamAvailableAvgHistEnableSwingingDoorLockIcon.TabStop = false;	
			//
            // platformRamAvailableAvgHistRateDeadBandPanel
            //
			this.platformRamAvailableAvgHistRateDeadBandPanel.BackColor = System.Drawing.Color.Transparent;
			this.platformRamAvailableAvgHistRateDeadBandPanel.Controls.Add(this.platformRamAvailableAvgHistRateDeadBandLabel);
			this.platformRamAvailableAvgHistRateDeadBandPanel.Controls.Add(this.platformRamAvailableAvgHistRateDeadBandTextBox);
			this.platformRamAvailableAvgHistRateDeadBandPanel.Controls.Add(this.platformRamAvailableAvgHistRateDeadBandUnitsLabel);
			this.platformRamAvailableAvgHistRateDeadBandPanel.Controls.Add(this.platformRamAvailableAvgHistRateDeadBandLockIcon);
			this.platformRamAvailableAvgHistRateDeadBandPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformRamAvailableAvgHistRateDeadBandPanel.Location = new System.Drawing.Point(272, 104);
			this.platformRamAvailableAvgHistRateDeadBandPanel.Name = "platformRamAvailableAvgHistRateDeadBandPanel";
			this.platformRamAvailableAvgHistRateDeadBandPanel.Size = new System.Drawing.Size(217, 22);
			this.platformRamAvailableAvgHistRateDeadBandPanel.TabIndex = 17;
			//
            // platformRamAvailableAvgHistRateDeadBandLabel
            //
			this.platformRamAvailableAvgHistRateDeadBandLabel.Attribute = "RamAvailableAvg.RateDeadBand";
			this.platformRamAvailableAvgHistRateDeadBandLabel.BackColor = System.Drawing.Color.Transparent;
			this.platformRamAvailableAvgHistRateDeadBandLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.platformRamAvailableAvgHistRateDeadBandLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformRamAvailableAvgHistRateDeadBandLabel.Location = new System.Drawing.Point(0, 0);
			this.platformRamAvailableAvgHistRateDeadBandLabel.Name = "platformRamAvailableAvgHistRateDeadBandLabel";
			this.platformRamAvailableAvgHistRateDeadBandLabel.PhraseID = "222";
			this.platformRamAvailableAvgHistRateDeadBandLabel.Size = new System.Drawing.Size(88, 20);
			this.platformRamAvailableAvgHistRateDeadBandLabel.TabIndex = 2;
			this.platformRamAvailableAvgHistRateDeadBandLabel.Text = "Rate DeadBand:";
			this.platformRamAvailableAvgHistRateDeadBandLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;			
			//
            // platformRamAvailableAvgHistRateDeadBandTextBox
            //
			this.platformRamAvailableAvgHistRateDeadBandTextBox.Attribute = "RamAvailableAvg.RateDeadBand";
			this.platformRamAvailableAvgHistRateDeadBandTextBox.BackColor = System.Drawing.Color.Transparent;
			this.platformRamAvailableAvgHistRateDeadBandTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformRamAvailableAvgHistRateDeadBandTextBox.Location = new System.Drawing.Point(88, 0);
			this.platformRamAvailableAvgHistRateDeadBandTextBox.MaxLength = 0;
			this.platformRamAvailableAvgHistRateDeadBandTextBox.Name = "platformRamAvailableAvgHistRateDeadBandTextBox";
			this.platformRamAvailableAvgHistRateDeadBandTextBox.Size = new System.Drawing.Size(64, 21);
			this.platformRamAvailableAvgHistRateDeadBandTextBox.TabIndex = 19;			
			//
            // platformRamAvailableAvgHistRateDeadBandUnitsLabel
            //
			this.platformRamAvailableAvgHistRateDeadBandUnitsLabel.Attribute = "RamAvailableAvg.RateDeadBand";
			this.platformRamAvailableAvgHistRateDeadBandUnitsLabel.BackColor = System.Drawing.Color.Transparent;
			this.platformRamAvailableAvgHistRateDeadBandUnitsLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.platformRamAvailableAvgHistRateDeadBandUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformRamAvailableAvgHistRateDeadBandUnitsLabel.Location = new System.Drawing.Point(160, 0);
			this.platformRamAvailableAvgHistRateDeadBandUnitsLabel.Name = "platformRamAvailableAvgHistRateDeadBandUnitsLabel";
			this.platformRamAvailableAvgHistRateDeadBandUnitsLabel.PhraseID = "205";
			this.platformRamAvailableAvgHistRateDeadBandUnitsLabel.Size = new System.Drawing.Size(16, 16);
			this.platformRamAvailableAvgHistRateDeadBandUnitsLabel.TabIndex = 2;
			this.platformRamAvailableAvgHistRateDeadBandUnitsLabel.Text = "%";
			this.platformRamAvailableAvgHistRateDeadBandUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;			
			//
            // platformRamAvailableAvgHistRateDeadBandLockIcon
            //
			this.platformRamAvailableAvgHistRateDeadBandLockIcon.Attribute = "RamAvailableAvg.RateDeadBand";
			this.platformRamAvailableAvgHistRateDeadBandLockIcon.BackColor = System.Drawing.Color.Transparent;
			this.platformRamAvailableAvgHistRateDeadBandLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.platformRamAvailableAvgHistRateDeadBandLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.platformRamAvailableAvgHistRateDeadBandLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformRamAvailableAvgHistRateDeadBandLockIcon.Image")));
			this.platformRamAvailableAvgHistRateDeadBandLockIcon.Location = new System.Drawing.Point(192, 0);
			this.platformRamAvailableAvgHistRateDeadBandLockIcon.Name = "platformRamAvailableAvgHistRateDeadBandLockIcon";
			this.platformRamAvailableAvgHistRateDeadBandLockIcon.Size = new System.Drawing.Size(20, 20);
			this.platformRamAvailableAvgHistRateDeadBandLockIcon.TabIndex = 2;
			this.platformRamAvailableAvgHistRateDeadBandLockIcon.TabStop = false;	
			//
            // threadsRunningGroupPanel
            //
			this.threadsRunningGroupPanel.BackColor = System.Drawing.Color.Transparent;
			this.threadsRunningGroupPanel.Controls.Add(this.aaLockIcon50);
			this.threadsRunningGroupPanel.Controls.Add(this.aaTextBox53);
			this.threadsRunningGroupPanel.Controls.Add(this.aaLabel52);
			this.threadsRunningGroupPanel.Controls.Add(this.aaLabel53);
			this.threadsRunningGroupPanel.Controls.Add(this.aaLabel54);
			this.threadsRunningGroupPanel.Controls.Add(this.aaLabel55);
			this.threadsRunningGroupPanel.Controls.Add(this.aaTextBox54);
			this.threadsRunningGroupPanel.Controls.Add(this.aaTextBox55);
			this.threadsRunningGroupPanel.Controls.Add(this.aaTextBox56);
			this.threadsRunningGroupPanel.Controls.Add(this.aaLockIcon51);
			this.threadsRunningGroupPanel.Controls.Add(this.aaLockIcon52);
			this.threadsRunningGroupPanel.Controls.Add(this.aaLockIcon53);
			this.threadsRunningGroupPanel.Controls.Add(this.aaLabel69);
			this.threadsRunningGroupPanel.Controls.Add(this.platformThreadCntHistInterpolationTypeLabel);
			this.threadsRunningGroupPanel.Controls.Add(this.platformThreadCntHistInterpolationTypeComboBox);
			this.threadsRunningGroupPanel.Controls.Add(this.platformThreadCntHistInterpolationTypeLockIcon);
			this.threadsRunningGroupPanel.Controls.Add(this.platformThreadCntHistRolloverValueLabel);
			this.threadsRunningGroupPanel.Controls.Add(this.platformThreadCntHistRolloverValueTextBox);
			this.threadsRunningGroupPanel.Controls.Add(this.platformThreadCntHistRolloverValueLockIcon);
			this.threadsRunningGroupPanel.Controls.Add(this.platformThreadCntHistEnableSwingingDoorCheckBox);
			this.threadsRunningGroupPanel.Controls.Add(this.platformThreadCntHistEnableSwingingDoorLockIcon);
			this.threadsRunningGroupPanel.Controls.Add(this.platformThreadCntHistRateDeadBandPanel);
			this.threadsRunningGroupPanel.Enabled = false;
			this.threadsRunningGroupPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.threadsRunningGroupPanel.Location = new System.Drawing.Point(8, 982);
			this.threadsRunningGroupPanel.Name = "threadsRunningGroupPanel";
			this.threadsRunningGroupPanel.Size = new System.Drawing.Size(496, 136);
			this.threadsRunningGroupPanel.TabIndex = 15;
			//
            // aaLockIcon50
            //
			this.aaLockIcon50.Attribute = "ThreadCnt.ForceStoragePeriod";
			this.aaLockIcon50.BackColor = System.Drawing.Color.Transparent;
			this.aaLockIcon50.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaLockIcon50.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLockIcon50.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon50.Image")));
			this.aaLockIcon50.Location = new System.Drawing.Point(240, 18);
			this.aaLockIcon50.Name = "aaLockIcon50";
			this.aaLockIcon50.Size = new System.Drawing.Size(20, 20);
			this.aaLockIcon50.TabIndex = 2;
			this.aaLockIcon50.TabStop = false;	
			//
            // aaTextBox53
            //
			this.aaTextBox53.Attribute = "ThreadCnt.ForceStoragePeriod";
			this.aaTextBox53.BackColor = System.Drawing.Color.Transparent;
			this.aaTextBox53.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaTextBox53.Location = new System.Drawing.Point(136, 18);
			this.aaTextBox53.MaxLength = 0;
			this.aaTextBox53.Name = "aaTextBox53";
			this.aaTextBox53.Size = new System.Drawing.Size(64, 21);
			this.aaTextBox53.TabIndex = 1;
			//
            // aaLabel52
            //
			this.aaLabel52.Attribute = null;
			this.aaLabel52.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel52.Dictionary = null;
			this.aaLabel52.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLabel52.Location = new System.Drawing.Point(16, 18);
			this.aaLabel52.Name = "aaLabel52";
			this.aaLabel52.PhraseID = "130";
			this.aaLabel52.Size = new System.Drawing.Size(120, 20);
			this.aaLabel52.TabIndex = 0;
			this.aaLabel52.Text = "Force storage period:";
			this.aaLabel52.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
            // aaLabel53
            //
			this.aaLabel53.Attribute = null;
			this.aaLabel53.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel53.Dictionary = null;
			this.aaLabel53.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLabel53.Location = new System.Drawing.Point(16, 42);
			this.aaLabel53.Name = "aaLabel53";
			this.aaLabel53.PhraseID = "117";
			this.aaLabel53.Size = new System.Drawing.Size(120, 20);
			this.aaLabel53.TabIndex = 4;
			this.aaLabel53.Text = "Value deadband:";
			this.aaLabel53.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
            // aaLabel54
            //
			this.aaLabel54.Attribute = null;
			this.aaLabel54.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel54.Dictionary = null;
			this.aaLabel54.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLabel54.Location = new System.Drawing.Point(272, 42);
			this.aaLabel54.Name = "aaLabel54";
			this.aaLabel54.PhraseID = "132";
			this.aaLabel54.Size = new System.Drawing.Size(88, 20);
			this.aaLabel54.TabIndex = 6;
			this.aaLabel54.Text = "Trend Low:";
			this.aaLabel54.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
            // aaLabel55       
            //
			this.aaLabel55.Attribute = null;
			this.aaLabel55.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel55.Dictionary = null;
			this.aaLabel55.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLabel55.Location = new System.Drawing.Point(272, 18);
			this.aaLabel55.Name = "aaLabel55";
			this.aaLabel55.PhraseID = "131";
			this.aaLabel55.Size = new System.Drawing.Size(88, 20);
			this.aaLabel55.TabIndex = 2;
			this.aaLabel55.Text = "Trend Hi:";
			this.aaLabel55.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
            // aaTextBox54
            //
			this.aaTextBox54.Attribute = "ThreadCnt.ValueDeadband";
			this.aaTextBox54.BackColor = System.Drawing.Color.Transparent;
			this.aaTextBox54.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaTextBox54.Location = new System.Drawing.Point(136, 42);
			this.aaTextBox54.MaxLength = 0;
			this.aaTextBox54.Name = "aaTextBox54";
			this.aaTextBox54.Size = new System.Drawing.Size(64, 21);
			this.aaTextBox54.TabIndex = 5;
			//
            // aaTextBox55
            //
			this.aaTextBox55.Attribute = "ThreadCnt.TrendLo";
			this.aaTextBox55.BackColor = System.Drawing.Color.Transparent;
			this.aaTextBox55.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaTextBox55.Location = new System.Drawing.Point(360, 42);
			this.aaTextBox55.MaxLength = 0;
			this.aaTextBox55.Name = "aaTextBox55";
			this.aaTextBox55.Size = new System.Drawing.Size(64, 21);
			this.aaTextBox55.TabIndex = 7;
			//
            // aaTextBox56
            //
			this.aaTextBox56.Attribute = "ThreadCnt.TrendHi";
			this.aaTextBox56.BackColor = System.Drawing.Color.Transparent;
			this.aaTextBox56.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaTextBox56.Location = new System.Drawing.Point(360, 18);
			this.aaTextBox56.MaxLength = 0;
			this.aaTextBox56.Name = "aaTextBox56";
			this.aaTextBox56.Size = new System.Drawing.Size(64, 21);
			this.aaTextBox56.TabIndex = 3;
			//
            // aaLockIcon51
            //
			this.aaLockIcon51.Attribute = "ThreadCnt.ValueDeadband";
			this.aaLockIcon51.BackColor = System.Drawing.Color.Transparent;
			this.aaLockIcon51.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaLockIcon51.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLockIcon51.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon51.Image")));
			this.aaLockIcon51.Location = new System.Drawing.Point(240, 42);
			this.aaLockIcon51.Name = "aaLockIcon51";
			this.aaLockIcon51.Size = new System.Drawing.Size(20, 20);
			this.aaLockIcon51.TabIndex = 2;
			this.aaLockIcon51.TabStop = false;
			//
            // aaLockIcon52
            //
			this.aaLockIcon52.Attribute = "ThreadCnt.TrendHi";
			this.aaLockIcon52.BackColor = System.Drawing.Color.Transparent;
			this.aaLockIcon52.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaLockIcon52.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLockIcon52.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon52.Image")));
			this.aaLockIcon52.Location = new System.Drawing.Point(464, 18);
			this.aaLockIcon52.Name = "aaLockIcon52";
			this.aaLockIcon52.Size = new System.Drawing.Size(20, 20);
			this.aaLockIcon52.TabIndex = 2;
			this.aaLockIcon52.TabStop = false;
			//
            // aaLockIcon53
            //
			this.aaLockIcon53.Attribute = "ThreadCnt.TrendLo";
			this.aaLockIcon53.BackColor = System.Drawing.Color.Transparent;
			this.aaLockIcon53.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaLockIcon53.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.aaLockIcon53.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon53.Image")));
			this.aaLockIcon53.Location = new System.Drawing.Point(464, 42);
			this.aaLockIcon53.Name = "aaLockIcon53";
			this.aaLockIcon53.Size = new System.Drawing.Size(20, 20);
			this.aaLockIcon53.TabIndex = 2;
			this.aaLockIcon53.TabStop = false;
			//
            // aaLabel69
            //
			this.aaLabel69.Attribute = null;
			this.aaLabel69.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel69.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.aaLabel69.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaLabel69.Location = new System.Drawing.Point(208, 18);
			this.aaLabel69.Name = "aaLabel69";
			this.aaLabel69.PhraseID = "106";
			this.aaLabel69.Size = new System.Drawing.Size(32, 20);
			this.aaLabel69.TabIndex = 123;
			this.aaLabel69.Text = "ms";
			this.aaLabel69.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;			
			//
            // platformThreadCntHistInterpolationTypeLabel
            //
			this.platformThreadCntHistInterpolationTypeLabel.Attribute = "ThreadCnt.InterpolationType";
			this.platformThreadCntHistInterpolationTypeLabel.BackColor = System.Drawing.Color.Transparent;
			this.platformThreadCntHistInterpolationTypeLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.platformThreadCntHistInterpolationTypeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformThreadCntHistInterpolationTypeLabel.Location = new System.Drawing.Point(16, 66);
			this.platformThreadCntHistInterpolationTypeLabel.Name = "platformThreadCntHistInterpolationTypeLabel";
			this.platformThreadCntHistInterpolationTypeLabel.PhraseID = "218";
			this.platformThreadCntHistInterpolationTypeLabel.Size = new System.Drawing.Size(120, 25);
			this.platformThreadCntHistInterpolationTypeLabel.TabIndex = 2;
			this.platformThreadCntHistInterpolationTypeLabel.Text = "Interpolation Type:";
			this.platformThreadCntHistInterpolationTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;			
			//
            // platformThreadCntHistInterpolationTypeComboBox
            //
			this.platformThreadCntHistInterpolationTypeComboBox.Attribute = "ThreadCnt.InterpolationType";
			this.platformThreadCntHistInterpolationTypeComboBox.BackColor = System.Drawing.Color.Transparent;
			this.platformThreadCntHistInterpolationTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.platformThreadCntHistInterpolationTypeComboBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformThreadCntHistInterpolationTypeComboBox.Location = new System.Drawing.Point(136, 66);
			this.platformThreadCntHistInterpolationTypeComboBox.Name = "platformThreadCntHistInterpolationTypeComboBox";
			this.platformThreadCntHistInterpolationTypeComboBox.Size = new System.Drawing.Size(95, 21);
			this.platformThreadCntHistInterpolationTypeComboBox.TabIndex = 9;
			//
            // platformThreadCntHistInterpolationTypeLockIcon
            //
			this.platformThreadCntHistInterpolationTypeLockIcon.Attribute = "ThreadCnt.InterpolationType";
			this.platformThreadCntHistInterpolationTypeLockIcon.BackColor = System.Drawing.Color.Transparent;
			this.platformThreadCntHistInterpolationTypeLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.platformThreadCntHistInterpolationTypeLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.platformThreadCntHistInterpolationTypeLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("platformThreadCntHistInterpolationTypeLockIcon.Image")));
			this.platformThreadCntHistInterpolationTypeLockIcon.Location = new System.Drawing.Point(240, 66);
			this.platformThreadCntHistInterpolationTypeLockIcon.Name = "platformThreadCntHistInterpolationTypeLockIcon";
			this.platformThreadCntHistInterpolationTypeLockIcon.Size = new System.Drawing.Size(20, 20);
			this.platformThreadCntHistInterpolationTypeLockIcon.TabIndex = 2;
			this.platformThreadCntHistInterpolationTypeLockIcon.TabStop = false;		
			//
            // platformThreadCntHistRolloverValueLabel
            //
			this.platformThreadCntHistRolloverValueLabel.Attribute = "ThreadCnt.RolloverValue";
			this.platformThreadCntHistRolloverValueLabel.BackColor = System.Drawing.Color.Transparent;
			this.platformThreadCntHistRolloverValueLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.platformThreadCntHistRolloverValueLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.platformThreadCntHistRolloverValueLabel.Location = new System.Drawing.Point(16, 90);
			this.platformThreadCntHistRolloverValueLabel.Name = "platformThreadCntHistRolloverValueLabel";
			this.platformThreadCntHistRolloverValueLabel.PhraseID = "220";
			this.platformThreadCntHistRolloverValueLabel.Size = new System.Drawing.Size(88, 20);
			this.platformThreadCntHistRolloverValueLabel.TabIndex = 2;
			this.platformThreadCntHistRolloverValueLabel.Text = "Rollover Value:";
		}
	}
}
