/*
 * Lays out the output grid: per-output state checkboxes plus staggered name rows, each tagged with
 * an indexed attribute.
 */
namespace DiscreteDeviceEditor
{
    using ArchestraEditorFramework;
    using System;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    public partial class DiscreteDeviceEditor : aaBaseEditorForm
    {
        /// <summary>
        /// Output columns step 24 pixels: output 6 at x=0 through output 1 at x=120.
        /// </summary>
        private void InitializeComponentPart5()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DiscreteDeviceEditor));
            //
            // passiveStateOutpu3tCheckBox
            //
            this.passiveStateOutpu3tCheckBox.TabIndex = 0;
            this.output4VerticalBottomPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.output4VerticalBottomPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.output4VerticalBottomPanel.Controls.Add(this.active2StateOutput4CheckBox);
            this.output4VerticalBottomPanel.Controls.Add(this.active1StateOutput4CheckBox);
            this.output4VerticalBottomPanel.Controls.Add(this.passiveStateOutpu4tCheckBox);
            this.output4VerticalBottomPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.output4VerticalBottomPanel.Location = new System.Drawing.Point(48, 0);
            this.output4VerticalBottomPanel.Name = "output4VerticalBottomPanel";
            this.output4VerticalBottomPanel.Size = new System.Drawing.Size(24, 80);
            this.output4VerticalBottomPanel.TabIndex = 2;
            this.output4VerticalBottomPanel.TabStop = true;
            //
            // active2StateOutput4CheckBox
            //
            this.active2StateOutput4CheckBox.Attribute = "Active2StateOutputs[4]";
            this.active2StateOutput4CheckBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.active2StateOutput4CheckBox.Dictionary = null;
            this.active2StateOutput4CheckBox.Enabled = false;
            this.active2StateOutput4CheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.active2StateOutput4CheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.active2StateOutput4CheckBox.Location = new System.Drawing.Point(5, 53);
            this.active2StateOutput4CheckBox.Name = "active2StateOutput4CheckBox";
            this.active2StateOutput4CheckBox.PhraseID = null;
            this.active2StateOutput4CheckBox.Size = new System.Drawing.Size(16, 24);
            this.active2StateOutput4CheckBox.TabIndex = 2;
            //
            // active1StateOutput4CheckBox
            //
            this.active1StateOutput4CheckBox.Attribute = "Active1StateOutputs[4]";
            this.active1StateOutput4CheckBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.active1StateOutput4CheckBox.Dictionary = null;
            this.active1StateOutput4CheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.active1StateOutput4CheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.active1StateOutput4CheckBox.Location = new System.Drawing.Point(5, 29);
            this.active1StateOutput4CheckBox.Name = "active1StateOutput4CheckBox";
            this.active1StateOutput4CheckBox.PhraseID = null;
            this.active1StateOutput4CheckBox.Size = new System.Drawing.Size(16, 24);
            this.active1StateOutput4CheckBox.TabIndex = 1;
            //
            // passiveStateOutpu4tCheckBox
            //
            this.passiveStateOutpu4tCheckBox.Attribute = "PassiveStateOutputs[4]";
            this.passiveStateOutpu4tCheckBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.passiveStateOutpu4tCheckBox.Dictionary = null;
            this.passiveStateOutpu4tCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.passiveStateOutpu4tCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.passiveStateOutpu4tCheckBox.Location = new System.Drawing.Point(5, 5);
            this.passiveStateOutpu4tCheckBox.Name = "passiveStateOutpu4tCheckBox";
            this.passiveStateOutpu4tCheckBox.PhraseID = null;
            this.passiveStateOutpu4tCheckBox.Size = new System.Drawing.Size(16, 24);
            this.passiveStateOutpu4tCheckBox.TabIndex = 0;
            //
            // output5VerticalBottomPanel
            //
            this.output5VerticalBottomPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.output5VerticalBottomPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.output5VerticalBottomPanel.Controls.Add(this.active2StateOutput5CheckBox);
            this.output5VerticalBottomPanel.Controls.Add(this.active1StateOutput5CheckBox);
            this.output5VerticalBottomPanel.Controls.Add(this.passiveStateOutpu5tCheckBox);
            this.output5VerticalBottomPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.output5VerticalBottomPanel.Location = new System.Drawing.Point(24, 0);
            this.output5VerticalBottomPanel.Name = "output5VerticalBottomPanel";
            this.output5VerticalBottomPanel.Size = new System.Drawing.Size(24, 80);
            this.output5VerticalBottomPanel.TabIndex = 1;
            this.output5VerticalBottomPanel.TabStop = true;
            //
            // active2StateOutput5CheckBox
            //
            this.active2StateOutput5CheckBox.Attribute = "Active2StateOutputs[5]";
            this.active2StateOutput5CheckBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.active2StateOutput5CheckBox.Dictionary = null;
            this.active2StateOutput5CheckBox.Enabled = false;
            this.active2StateOutput5CheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.active2StateOutput5CheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.active2StateOutput5CheckBox.Location = new System.Drawing.Point(5, 53);
            this.active2StateOutput5CheckBox.Name = "active2StateOutput5CheckBox";
            this.active2StateOutput5CheckBox.PhraseID = null;
            this.active2StateOutput5CheckBox.Size = new System.Drawing.Size(16, 24);
            this.active2StateOutput5CheckBox.TabIndex = 2;
            //
            // active1StateOutput5CheckBox
            //
            this.active1StateOutput5CheckBox.Attribute = "Active1StateOutputs[5]";
            this.active1StateOutput5CheckBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.active1StateOutput5CheckBox.Dictionary = null;
            this.active1StateOutput5CheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.active1StateOutput5CheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.active1StateOutput5CheckBox.Location = new System.Drawing.Point(5, 29);
            this.active1StateOutput5CheckBox.Name = "active1StateOutput5CheckBox";
            this.active1StateOutput5CheckBox.PhraseID = null;
            this.active1StateOutput5CheckBox.Size = new System.Drawing.Size(16, 24);
            this.active1StateOutput5CheckBox.TabIndex = 1;
            //
            // passiveStateOutpu5tCheckBox
            //
            this.passiveStateOutpu5tCheckBox.Attribute = "PassiveStateOutputs[5]";
            this.passiveStateOutpu5tCheckBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.passiveStateOutpu5tCheckBox.Dictionary = null;
            this.passiveStateOutpu5tCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.passiveStateOutpu5tCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.passiveStateOutpu5tCheckBox.Location = new System.Drawing.Point(5, 5);
            this.passiveStateOutpu5tCheckBox.Name = "passiveStateOutpu5tCheckBox";
            this.passiveStateOutpu5tCheckBox.PhraseID = null;
            this.passiveStateOutpu5tCheckBox.Size = new System.Drawing.Size(16, 24);
            this.passiveStateOutpu5tCheckBox.TabIndex = 0;
            //
            // output2VerticalBottomPanel
            //
            this.output2VerticalBottomPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.output2VerticalBottomPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.output2VerticalBottomPanel.Controls.Add(this.active2StateOutput2CheckBox);
            this.output2VerticalBottomPanel.Controls.Add(this.active1StateOutput2CheckBox);
            this.output2VerticalBottomPanel.Controls.Add(this.passiveStateOutpu2tCheckBox);
            this.output2VerticalBottomPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.output2VerticalBottomPanel.Location = new System.Drawing.Point(96, 0);
            this.output2VerticalBottomPanel.Name = "output2VerticalBottomPanel";
            this.output2VerticalBottomPanel.Size = new System.Drawing.Size(24, 80);
            this.output2VerticalBottomPanel.TabIndex = 4;
            this.output2VerticalBottomPanel.TabStop = true;
            //
            // active2StateOutput2CheckBox
            //
            this.active2StateOutput2CheckBox.Attribute = "Active2StateOutputs[2]";
            this.active2StateOutput2CheckBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.active2StateOutput2CheckBox.Dictionary = null;
            this.active2StateOutput2CheckBox.Enabled = false;
            this.active2StateOutput2CheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.active2StateOutput2CheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.active2StateOutput2CheckBox.Location = new System.Drawing.Point(5, 53);
            this.active2StateOutput2CheckBox.Name = "active2StateOutput2CheckBox";
            this.active2StateOutput2CheckBox.PhraseID = null;
            this.active2StateOutput2CheckBox.Size = new System.Drawing.Size(16, 24);
            this.active2StateOutput2CheckBox.TabIndex = 2;
            //
            // active1StateOutput2CheckBox
            //
            this.active1StateOutput2CheckBox.Attribute = "Active1StateOutputs[2]";
            this.active1StateOutput2CheckBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.active1StateOutput2CheckBox.Dictionary = null;
            this.active1StateOutput2CheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.active1StateOutput2CheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.active1StateOutput2CheckBox.Location = new System.Drawing.Point(5, 29);
            this.active1StateOutput2CheckBox.Name = "active1StateOutput2CheckBox";
            this.active1StateOutput2CheckBox.PhraseID = null;
            this.active1StateOutput2CheckBox.Size = new System.Drawing.Size(16, 24);
            this.active1StateOutput2CheckBox.TabIndex = 1;
            //
            // passiveStateOutpu2tCheckBox
            //
            this.passiveStateOutpu2tCheckBox.Attribute = "PassiveStateOutputs[2]";
            this.passiveStateOutpu2tCheckBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.passiveStateOutpu2tCheckBox.Dictionary = null;
            this.passiveStateOutpu2tCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.passiveStateOutpu2tCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.passiveStateOutpu2tCheckBox.Location = new System.Drawing.Point(5, 5);
            this.passiveStateOutpu2tCheckBox.Name = "passiveStateOutpu2tCheckBox";
            this.passiveStateOutpu2tCheckBox.PhraseID = null;
            this.passiveStateOutpu2tCheckBox.Size = new System.Drawing.Size(16, 24);
            this.passiveStateOutpu2tCheckBox.TabIndex = 0;
            //
            // output6VerticalBottomPanel
            //
            this.output6VerticalBottomPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.output6VerticalBottomPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.output6VerticalBottomPanel.Controls.Add(this.active2StateOutput6CheckBox);
            this.output6VerticalBottomPanel.Controls.Add(this.active1StateOutput6CheckBox);
            this.output6VerticalBottomPanel.Controls.Add(this.passiveStateOutpu6tCheckBox);
            this.output6VerticalBottomPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.output6VerticalBottomPanel.Location = new System.Drawing.Point(0, 0);
            this.output6VerticalBottomPanel.Name = "output6VerticalBottomPanel";
            this.output6VerticalBottomPanel.Size = new System.Drawing.Size(24, 80);
            this.output6VerticalBottomPanel.TabIndex = 0;
            this.output6VerticalBottomPanel.TabStop = true;
            //
            // active2StateOutput6CheckBox
            //
            this.active2StateOutput6CheckBox.Attribute = "Active2StateOutputs[6]";
            this.active2StateOutput6CheckBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.active2StateOutput6CheckBox.Dictionary = null;
            this.active2StateOutput6CheckBox.Enabled = false;
            this.active2StateOutput6CheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.active2StateOutput6CheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.active2StateOutput6CheckBox.Location = new System.Drawing.Point(5, 53);
            this.active2StateOutput6CheckBox.Name = "active2StateOutput6CheckBox";
            this.active2StateOutput6CheckBox.PhraseID = null;
            this.active2StateOutput6CheckBox.Size = new System.Drawing.Size(16, 24);
            this.active2StateOutput6CheckBox.TabIndex = 2;
            //
            // active1StateOutput6CheckBox
            //
            this.active1StateOutput6CheckBox.Attribute = "Active1StateOutputs[6]";
            this.active1StateOutput6CheckBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.active1StateOutput6CheckBox.Dictionary = null;
            this.active1StateOutput6CheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.active1StateOutput6CheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.active1StateOutput6CheckBox.Location = new System.Drawing.Point(5, 29);
            this.active1StateOutput6CheckBox.Name = "active1StateOutput6CheckBox";
            this.active1StateOutput6CheckBox.PhraseID = null;
            this.active1StateOutput6CheckBox.Size = new System.Drawing.Size(16, 24);
            this.active1StateOutput6CheckBox.TabIndex = 1;
            //
            // passiveStateOutpu6tCheckBox
            //
            this.passiveStateOutpu6tCheckBox.Attribute = "PassiveStateOutputs[6]";
            this.passiveStateOutpu6tCheckBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.passiveStateOutpu6tCheckBox.Dictionary = null;
            this.passiveStateOutpu6tCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.passiveStateOutpu6tCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.passiveStateOutpu6tCheckBox.Location = new System.Drawing.Point(5, 5);
            this.passiveStateOutpu6tCheckBox.Name = "passiveStateOutpu6tCheckBox";
            this.passiveStateOutpu6tCheckBox.PhraseID = null;
            this.passiveStateOutpu6tCheckBox.Size = new System.Drawing.Size(14, 24);
            this.passiveStateOutpu6tCheckBox.TabIndex = 0;
            //
            // output1VerticalBottomPanel
            //
            this.output1VerticalBottomPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.output1VerticalBottomPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.output1VerticalBottomPanel.Controls.Add(this.active2StateOutput1CheckBox);
            this.output1VerticalBottomPanel.Controls.Add(this.active1StateOutput1CheckBox);
            this.output1VerticalBottomPanel.Controls.Add(this.passiveStateOutpu1tCheckBox);
            this.output1VerticalBottomPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.output1VerticalBottomPanel.Location = new System.Drawing.Point(120, 0);
            this.output1VerticalBottomPanel.Name = "output1VerticalBottomPanel";
            this.output1VerticalBottomPanel.Size = new System.Drawing.Size(24, 80);
            this.output1VerticalBottomPanel.TabIndex = 5;
            this.output1VerticalBottomPanel.TabStop = true;
            //
            // active2StateOutput1CheckBox
            //
            this.active2StateOutput1CheckBox.Attribute = "Active2StateOutputs[1]";
            this.active2StateOutput1CheckBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.active2StateOutput1CheckBox.Dictionary = null;
            this.active2StateOutput1CheckBox.Enabled = false;
            this.active2StateOutput1CheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.active2StateOutput1CheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.active2StateOutput1CheckBox.Location = new System.Drawing.Point(5, 53);
            this.active2StateOutput1CheckBox.Name = "active2StateOutput1CheckBox";
            this.active2StateOutput1CheckBox.PhraseID = null;
            this.active2StateOutput1CheckBox.Size = new System.Drawing.Size(16, 24);
            this.active2StateOutput1CheckBox.TabIndex = 2;
            //
            // active1StateOutput1CheckBox
            //
            this.active1StateOutput1CheckBox.Attribute = "Active1StateOutputs[1]";
            this.active1StateOutput1CheckBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.active1StateOutput1CheckBox.Dictionary = null;
            this.active1StateOutput1CheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.active1StateOutput1CheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.active1StateOutput1CheckBox.Location = new System.Drawing.Point(5, 29);
            this.active1StateOutput1CheckBox.Name = "active1StateOutput1CheckBox";
            this.active1StateOutput1CheckBox.PhraseID = null;
            this.active1StateOutput1CheckBox.Size = new System.Drawing.Size(16, 24);
            this.active1StateOutput1CheckBox.TabIndex = 1;
            //
            // passiveStateOutpu1tCheckBox
            //
            this.passiveStateOutpu1tCheckBox.Attribute = "PassiveStateOutputs[1]";
            this.passiveStateOutpu1tCheckBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.passiveStateOutpu1tCheckBox.Dictionary = null;
            this.passiveStateOutpu1tCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.passiveStateOutpu1tCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.passiveStateOutpu1tCheckBox.Location = new System.Drawing.Point(5, 5);
            this.passiveStateOutpu1tCheckBox.Name = "passiveStateOutpu1tCheckBox";
            this.passiveStateOutpu1tCheckBox.PhraseID = null;
            this.passiveStateOutpu1tCheckBox.Size = new System.Drawing.Size(16, 24);
            this.passiveStateOutpu1tCheckBox.TabIndex = 0;
            //
            // outputCntLockIcon
            //
            this.outputCntLockIcon.Attribute = "OutputCnt";
            this.outputCntLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.outputCntLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.outputCntLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.outputCntLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("outputCntLockIcon.Image")));
            this.outputCntLockIcon.Location = new System.Drawing.Point(184, 16);
            this.outputCntLockIcon.Name = "outputCntLockIcon";
            this.outputCntLockIcon.Size = new System.Drawing.Size(20, 20);
            this.outputCntLockIcon.TabIndex = 8;
            this.outputCntLockIcon.TabStop = false;
            this.outputCntLockIcon.DataChanged += new ArchestraEditorFramework.DataChangedEventHandler(this.outputCntLockIcon_DataChanged);
            //
            // outputCombinationsHeaderPanel
            //
            this.outputCombinationsHeaderPanel.BackColor = System.Drawing.Color.Transparent;
            this.outputCombinationsHeaderPanel.Controls.Add(this.output6VerticalPanel);
            this.outputCombinationsHeaderPanel.Controls.Add(this.output6HorizontalPanel);
            this.outputCombinationsHeaderPanel.Controls.Add(this.output5VerticalPanel);
            this.outputCombinationsHeaderPanel.Controls.Add(this.output5HorizontalPanel);
            this.outputCombinationsHeaderPanel.Controls.Add(this.output1VerticalPanel);
            this.outputCombinationsHeaderPanel.Controls.Add(this.output2VerticalPanel);
            this.outputCombinationsHeaderPanel.Controls.Add(this.output3VerticalPanel);
            this.outputCombinationsHeaderPanel.Controls.Add(this.output4VerticalPanel);
            this.outputCombinationsHeaderPanel.Controls.Add(this.output1HorizontalPanel);
            this.outputCombinationsHeaderPanel.Controls.Add(this.output2HorizontalPanel);
            this.outputCombinationsHeaderPanel.Controls.Add(this.output3HorizontalPanel);
            this.outputCombinationsHeaderPanel.Controls.Add(this.output4HorizontalPanel);
            this.outputCombinationsHeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.outputCombinationsHeaderPanel.Location = new System.Drawing.Point(88, 80);
            this.outputCombinationsHeaderPanel.Name = "outputCombinationsHeaderPanel";
            this.outputCombinationsHeaderPanel.Size = new System.Drawing.Size(496, 216);
            this.outputCombinationsHeaderPanel.TabIndex = 4;
            this.outputCombinationsHeaderPanel.TabStop = true;
            //
            // output6VerticalPanel
            //
            this.output6VerticalPanel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.output6VerticalPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.output6VerticalPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.output6VerticalPanel.Location = new System.Drawing.Point(0, 32);
            this.output6VerticalPanel.Name = "output6VerticalPanel";
            this.output6VerticalPanel.Size = new System.Drawing.Size(24, 184);
            this.output6VerticalPanel.TabIndex = 6;
            //
            // output6HorizontalPanel
            //
            this.output6HorizontalPanel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.output6HorizontalPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.output6HorizontalPanel.Controls.Add(this.Output6OutputDestSecurityClassificationIcon);
            this.output6HorizontalPanel.Controls.Add(this.Output6OutputDestLockIcon);
            this.output6HorizontalPanel.Controls.Add(this.Output6OutputDestTextBox);
            this.output6HorizontalPanel.Controls.Add(this.outputName6Label);
            this.output6HorizontalPanel.Controls.Add(this.OutputName6TextBox);
            this.output6HorizontalPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.output6HorizontalPanel.Location = new System.Drawing.Point(0, 0);
            this.output6HorizontalPanel.Name = "output6HorizontalPanel";
            this.output6HorizontalPanel.Size = new System.Drawing.Size(496, 32);
            this.output6HorizontalPanel.TabIndex = 0;
            //
            // Output6OutputDestSecurityClassificationIcon
            //
            this.Output6OutputDestSecurityClassificationIcon.Attribute = null;
            this.Output6OutputDestSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.Output6OutputDestSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Output6OutputDestSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("Output6OutputDestSecurityClassificationIcon.Image")));
            this.Output6OutputDestSecurityClassificationIcon.Location = new System.Drawing.Point(472, 8);
            this.Output6OutputDestSecurityClassificationIcon.Name = "Output6OutputDestSecurityClassificationIcon";
            this.Output6OutputDestSecurityClassificationIcon.Size = new System.Drawing.Size(20, 20);
            this.Output6OutputDestSecurityClassificationIcon.TabIndex = 5;
            this.Output6OutputDestSecurityClassificationIcon.TabStop = false;
            //
            // Output6OutputDestLockIcon
            //
            this.Output6OutputDestLockIcon.Attribute = null;
            this.Output6OutputDestLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.Output6OutputDestLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Output6OutputDestLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("Output6OutputDestLockIcon.Image")));
            this.Output6OutputDestLockIcon.Location = new System.Drawing.Point(448, 6);
            this.Output6OutputDestLockIcon.Name = "Output6OutputDestLockIcon";
            this.Output6OutputDestLockIcon.Size = new System.Drawing.Size(20, 20);
            this.Output6OutputDestLockIcon.TabIndex = 4;
            this.Output6OutputDestLockIcon.TabStop = false;
            //
            // Output6OutputDestTextBox
            //
            this.Output6OutputDestTextBox.Attribute = null;
            this.Output6OutputDestTextBox.BackColor = System.Drawing.Color.Transparent;
            this.Output6OutputDestTextBox.Dictionary = null;
            this.Output6OutputDestTextBox.FilterNamePhraseID = null;
            this.Output6OutputDestTextBox.Location = new System.Drawing.Point(312, 6);
            this.Output6OutputDestTextBox.Name = "Output6OutputDestTextBox";
            this.Output6OutputDestTextBox.Size = new System.Drawing.Size(128, 21);
            this.Output6OutputDestTextBox.TabIndex = 2;
            this.Output6OutputDestTextBox.TabStop = false;
            //
            // outputName6Label
            //
            this.outputName6Label.Attribute = null;
            this.outputName6Label.BackColor = System.Drawing.Color.Transparent;
            this.outputName6Label.Dictionary = null;
            this.outputName6Label.Location = new System.Drawing.Point(128, 7);
            this.outputName6Label.Name = "outputName6Label";
            this.outputName6Label.PhraseID = "10092";
            this.outputName6Label.Size = new System.Drawing.Size(56, 20);
            this.outputName6Label.TabIndex = 0;
            this.outputName6Label.Text = "Output 6:";
            this.outputName6Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // OutputName6TextBox
            //
            this.OutputName6TextBox.Attribute = "OutputNames[6]";
            this.OutputName6TextBox.BackColor = System.Drawing.Color.Transparent;
            this.OutputName6TextBox.Location = new System.Drawing.Point(192, 6);
            this.OutputName6TextBox.MaxLength = 0;
            this.OutputName6TextBox.Name = "OutputName6TextBox";
            this.OutputName6TextBox.Size = new System.Drawing.Size(104, 21);
            this.OutputName6TextBox.TabIndex = 1;
            this.OutputName6TextBox.Text = "";
            this.OutputName6TextBox.DataChanged += new ArchestraEditorFramework.DataChangedEventHandler(this.OutputName6TextBox_DataChanged);
            //
            // output5VerticalPanel
            //
            this.output5VerticalPanel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.output5VerticalPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.output5VerticalPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.output5VerticalPanel.Location = new System.Drawing.Point(24, 64);
            this.output5VerticalPanel.Name = "output5VerticalPanel";
            this.output5VerticalPanel.Size = new System.Drawing.Size(24, 152);
            this.output5VerticalPanel.TabIndex = 7;
            //
            // output5HorizontalPanel
            //
            this.output5HorizontalPanel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.output5HorizontalPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.output5HorizontalPanel.Controls.Add(this.Output5OutputDestSecurityClassificationIcon);
            this.output5HorizontalPanel.Controls.Add(this.Output5OutputDestLockIcon);
            this.output5HorizontalPanel.Controls.Add(this.Output5OutputDestTextBox);
            this.output5HorizontalPanel.Controls.Add(this.outputName5Label);
            this.output5HorizontalPanel.Controls.Add(this.OutputName5TextBox);
            this.output5HorizontalPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.output5HorizontalPanel.Location = new System.Drawing.Point(24, 32);
            this.output5HorizontalPanel.Name = "output5HorizontalPanel";
            this.output5HorizontalPanel.Size = new System.Drawing.Size(472, 32);
            this.output5HorizontalPanel.TabIndex = 1;
            //
            // Output5OutputDestSecurityClassificationIcon
            //
            this.Output5OutputDestSecurityClassificationIcon.Attribute = null;
            this.Output5OutputDestSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.Output5OutputDestSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Output5OutputDestSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("Output5OutputDestSecurityClassificationIcon.Image")));
            this.Output5OutputDestSecurityClassificationIcon.Location = new System.Drawing.Point(448, 7);
            this.Output5OutputDestSecurityClassificationIcon.Name = "Output5OutputDestSecurityClassificationIcon";
            this.Output5OutputDestSecurityClassificationIcon.Size = new System.Drawing.Size(20, 20);
            this.Output5OutputDestSecurityClassificationIcon.TabIndex = 7;
            this.Output5OutputDestSecurityClassificationIcon.TabStop = false;
            //
            // Output5OutputDestLockIcon
            //
            this.Output5OutputDestLockIcon.Attribute = null;
            this.Output5OutputDestLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.Output5OutputDestLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Output5OutputDestLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("Output5OutputDestLockIcon.Image")));
            this.Output5OutputDestLockIcon.Location = new System.Drawing.Point(424, 5);
            this.Output5OutputDestLockIcon.Name = "Output5OutputDestLockIcon";
            this.Output5OutputDestLockIcon.Size = new System.Drawing.Size(20, 20);
            this.Output5OutputDestLockIcon.TabIndex = 6;
            this.Output5OutputDestLockIcon.TabStop = false;
            //
            // Output5OutputDestTextBox
            //
            this.Output5OutputDestTextBox.Attribute = null;
            this.Output5OutputDestTextBox.BackColor = System.Drawing.Color.Transparent;
            this.Output5OutputDestTextBox.Dictionary = null;
            this.Output5OutputDestTextBox.FilterNamePhraseID = null;
            this.Output5OutputDestTextBox.Location = new System.Drawing.Point(288, 6);
            this.Output5OutputDestTextBox.Name = "Output5OutputDestTextBox";
            this.Output5OutputDestTextBox.Size = new System.Drawing.Size(128, 21);
            this.Output5OutputDestTextBox.TabIndex = 2;
            this.Output5OutputDestTextBox.TabStop = false;
            //
            // outputName5Label
            //
            this.outputName5Label.Attribute = null;
            this.outputName5Label.BackColor = System.Drawing.Color.Transparent;
            this.outputName5Label.Dictionary = null;
            this.outputName5Label.Location = new System.Drawing.Point(104, 7);
            this.outputName5Label.Name = "outputName5Label";
            this.outputName5Label.PhraseID = "10091";
            this.outputName5Label.Size = new System.Drawing.Size(56, 20);
            this.outputName5Label.TabIndex = 0;
            this.outputName5Label.Text = "Output 5:";
            this.outputName5Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // OutputName5TextBox
            //
            this.OutputName5TextBox.Attribute = "OutputNames[5]";
            this.OutputName5TextBox.BackColor = System.Drawing.Color.Transparent;
            this.OutputName5TextBox.Location = new System.Drawing.Point(168, 6);
            this.OutputName5TextBox.MaxLength = 0;
            this.OutputName5TextBox.Name = "OutputName5TextBox";
            this.OutputName5TextBox.Size = new System.Drawing.Size(104, 21);
            this.OutputName5TextBox.TabIndex = 1;
            this.OutputName5TextBox.Text = "";
            this.OutputName5TextBox.DataChanged += new ArchestraEditorFramework.DataChangedEventHandler(this.OutputName5TextBox_DataChanged);
            //
            // output1VerticalPanel
            //
            this.output1VerticalPanel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.output1VerticalPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.output1VerticalPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.output1VerticalPanel.Location = new System.Drawing.Point(120, 192);
            this.output1VerticalPanel.Name = "output1VerticalPanel";
            this.output1VerticalPanel.Size = new System.Drawing.Size(24, 24);
            this.output1VerticalPanel.TabIndex = 12;
            //
            // output2VerticalPanel
            //
            this.output2VerticalPanel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.output2VerticalPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.output2VerticalPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.output2VerticalPanel.Location = new System.Drawing.Point(96, 160);
            this.output2VerticalPanel.Name = "output2VerticalPanel";
            this.output2VerticalPanel.Size = new System.Drawing.Size(24, 56);
            this.output2VerticalPanel.TabIndex = 11;
            //
            // output3VerticalPanel
            //
            this.output3VerticalPanel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.output3VerticalPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.output3VerticalPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.output3VerticalPanel.Location = new System.Drawing.Point(72, 128);
            this.output3VerticalPanel.Name = "output3VerticalPanel";
            this.output3VerticalPanel.Size = new System.Drawing.Size(24, 88);
            this.output3VerticalPanel.TabIndex = 10;
            //
            // output4VerticalPanel
            //
            this.output4VerticalPanel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.output4VerticalPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.output4VerticalPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.output4VerticalPanel.Location = new System.Drawing.Point(48, 96);
            this.output4VerticalPanel.Name = "output4VerticalPanel";
            this.output4VerticalPanel.Size = new System.Drawing.Size(24, 120);
            this.output4VerticalPanel.TabIndex = 8;
            //
            // output1HorizontalPanel
            //
            this.output1HorizontalPanel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.output1HorizontalPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.output1HorizontalPanel.Controls.Add(this.Output1OutputDestSecurityClassificationIcon);
            this.output1HorizontalPanel.Controls.Add(this.Output1OutputDestLockIcon);
            this.output1HorizontalPanel.Controls.Add(this.outputName1Label);
            this.output1HorizontalPanel.Controls.Add(this.Output1OutputDestTextBox);
            this.output1HorizontalPanel.Controls.Add(this.OutputName1TextBox);
            this.output1HorizontalPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.output1HorizontalPanel.Location = new System.Drawing.Point(120, 160);
            this.output1HorizontalPanel.Name = "output1HorizontalPanel";
            this.output1HorizontalPanel.Size = new System.Drawing.Size(376, 32);
            this.output1HorizontalPanel.TabIndex = 5;
            //
            // Output1OutputDestSecurityClassificationIcon
            //
            this.Output1OutputDestSecurityClassificationIcon.Attribute = null;
            this.Output1OutputDestSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.Output1OutputDestSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Output1OutputDestSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("Output1OutputDestSecurityClassificationIcon.Image")));
            this.Output1OutputDestSecurityClassificationIcon.Location = new System.Drawing.Point(352, 7);
            this.Output1OutputDestSecurityClassificationIcon.Name = "Output1OutputDestSecurityClassificationIcon";
            this.Output1OutputDestSecurityClassificationIcon.Size = new System.Drawing.Size(20, 20);
            this.Output1OutputDestSecurityClassificationIcon.TabIndex = 7;
            this.Output1OutputDestSecurityClassificationIcon.TabStop = false;
            //
            // Output1OutputDestLockIcon
            //
            this.Output1OutputDestLockIcon.Attribute = null;
            this.Output1OutputDestLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.Output1OutputDestLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Output1OutputDestLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("Output1OutputDestLockIcon.Image")));
            this.Output1OutputDestLockIcon.Location = new System.Drawing.Point(328, 5);
            this.Output1OutputDestLockIcon.Name = "Output1OutputDestLockIcon";
            this.Output1OutputDestLockIcon.Size = new System.Drawing.Size(20, 20);
            this.Output1OutputDestLockIcon.TabIndex = 6;
            this.Output1OutputDestLockIcon.TabStop = false;
            //
            // outputName1Label
            //
            this.outputName1Label.Attribute = null;
            this.outputName1Label.BackColor = System.Drawing.Color.Transparent;
            this.outputName1Label.Dictionary = null;
            this.outputName1Label.Location = new System.Drawing.Point(8, 8);
            this.outputName1Label.Name = "outputName1Label";
            this.outputName1Label.PhraseID = "10087";
            this.outputName1Label.Size = new System.Drawing.Size(56, 20);
            this.outputName1Label.TabIndex = 0;
            this.outputName1Label.Text = "Output 1:";
            this.outputName1Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // Output1OutputDestTextBox
            //
            this.Output1OutputDestTextBox.Attribute = null;
            this.Output1OutputDestTextBox.BackColor = System.Drawing.Color.Transparent;
            this.Output1OutputDestTextBox.Dictionary = null;
            this.Output1OutputDestTextBox.FilterNamePhraseID = null;
            this.Output1OutputDestTextBox.Location = new System.Drawing.Point(192, 5);
            this.Output1OutputDestTextBox.Name = "Output1OutputDestTextBox";
            this.Output1OutputDestTextBox.Size = new System.Drawing.Size(128, 21);
            this.Output1OutputDestTextBox.TabIndex = 2;
            this.Output1OutputDestTextBox.TabStop = false;
            //
            // OutputName1TextBox
            //
            this.OutputName1TextBox.Attribute = "OutputNames[1]";
            this.OutputName1TextBox.BackColor = System.Drawing.Color.Transparent;
            this.OutputName1TextBox.Location = new System.Drawing.Point(72, 5);
            this.OutputName1TextBox.MaxLength = 0;
            this.OutputName1TextBox.Name = "OutputName1TextBox";
            this.OutputName1TextBox.Size = new System.Drawing.Size(104, 21);
            this.OutputName1TextBox.TabIndex = 1;
            this.OutputName1TextBox.Text = "";
            this.OutputName1TextBox.DataChanged += new ArchestraEditorFramework.DataChangedEventHandler(this.OutputName1TextBox_DataChanged);
            //
            // output2HorizontalPanel
            //
            this.output2HorizontalPanel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.output2HorizontalPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.output2HorizontalPanel.Controls.Add(this.Output2OutputDestSecurityClassificationIcon);
            this.output2HorizontalPanel.Controls.Add(this.Output2OutputDestLockIcon);
            this.output2HorizontalPanel.Controls.Add(this.Output2OutputDestTextBox);
            this.output2HorizontalPanel.Controls.Add(this.outputName2Label);
            this.output2HorizontalPanel.Controls.Add(this.OutputName2TextBox);
            this.output2HorizontalPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.output2HorizontalPanel.Location = new System.Drawing.Point(96, 128);
            this.output2HorizontalPanel.Name = "output2HorizontalPanel";
            this.output2HorizontalPanel.Size = new System.Drawing.Size(400, 32);
            this.output2HorizontalPanel.TabIndex = 4;
            //
            // Output2OutputDestSecurityClassificationIcon
            //
            this.Output2OutputDestSecurityClassificationIcon.Attribute = null;
            this.Output2OutputDestSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.Output2OutputDestSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Output2OutputDestSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("Output2OutputDestSecurityClassificationIcon.Image")));
            this.Output2OutputDestSecurityClassificationIcon.Location = new System.Drawing.Point(376, 7);
            this.Output2OutputDestSecurityClassificationIcon.Name = "Output2OutputDestSecurityClassificationIcon";
            this.Output2OutputDestSecurityClassificationIcon.Size = new System.Drawing.Size(20, 20);
            this.Output2OutputDestSecurityClassificationIcon.TabIndex = 7;
            this.Output2OutputDestSecurityClassificationIcon.TabStop = false;
            //
            // Output2OutputDestLockIcon
            //
            this.Output2OutputDestLockIcon.Attribute = null;
            this.Output2OutputDestLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.Output2OutputDestLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Output2OutputDestLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("Output2OutputDestLockIcon.Image")));
            this.Output2OutputDestLockIcon.Location = new System.Drawing.Point(352, 5);
            this.Output2OutputDestLockIcon.Name = "Output2OutputDestLockIcon";
            this.Output2OutputDestLockIcon.Size = new System.Drawing.Size(20, 20);
            this.Output2OutputDestLockIcon.TabIndex = 6;
            this.Output2OutputDestLockIcon.TabStop = false;
            //
            // Output2OutputDestTextBox
            //
            this.Output2OutputDestTextBox.Attribute = null;
            this.Output2OutputDestTextBox.BackColor = System.Drawing.Color.Transparent;
            this.Output2OutputDestTextBox.Dictionary = null;
            this.Output2OutputDestTextBox.FilterNamePhraseID = null;
            this.Output2OutputDestTextBox.Location = new System.Drawing.Point(216, 5);
            this.Output2OutputDestTextBox.Name = "Output2OutputDestTextBox";
            this.Output2OutputDestTextBox.Size = new System.Drawing.Size(128, 21);
            this.Output2OutputDestTextBox.TabIndex = 2;
            this.Output2OutputDestTextBox.TabStop = false;
            //
            // outputName2Label
            //
            this.outputName2Label.Attribute = null;
            this.outputName2Label.BackColor = System.Drawing.Color.Transparent;
            this.outputName2Label.Dictionary = null;
            this.outputName2Label.Location = new System.Drawing.Point(32, 6);
            this.outputName2Label.Name = "outputName2Label";
            this.outputName2Label.PhraseID = "10088";
            this.outputName2Label.Size = new System.Drawing.Size(56, 20);
            this.outputName2Label.TabIndex = 0;
            this.outputName2Label.Text = "Output 2:";
            this.outputName2Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // OutputName2TextBox
            //
            this.OutputName2TextBox.Attribute = "OutputNames[2]";
            this.OutputName2TextBox.BackColor = System.Drawing.Color.Transparent;
            this.OutputName2TextBox.Location = new System.Drawing.Point(96, 5);
            this.OutputName2TextBox.MaxLength = 0;
            this.OutputName2TextBox.Name = "OutputName2TextBox";
            this.OutputName2TextBox.Size = new System.Drawing.Size(104, 21);
            this.OutputName2TextBox.TabIndex = 1;
            this.OutputName2TextBox.Text = "";
            this.OutputName2TextBox.DataChanged += new ArchestraEditorFramework.DataChangedEventHandler(this.OutputName2TextBox_DataChanged);
            //
            // output3HorizontalPanel
            //
            this.output3HorizontalPanel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.output3HorizontalPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.output3HorizontalPanel.Controls.Add(this.Output3OutputDestSecurityClassificationIcon);
            this.output3HorizontalPanel.Controls.Add(this.Output3OutputDestLockIcon);
            this.output3HorizontalPanel.Controls.Add(this.Output3OutputDestTextBox);
            this.output3HorizontalPanel.Controls.Add(this.outputName3Label);
            this.output3HorizontalPanel.Controls.Add(this.OutputName3TextBox);
            this.output3HorizontalPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.output3HorizontalPanel.Location = new System.Drawing.Point(72, 96);
            this.output3HorizontalPanel.Name = "output3HorizontalPanel";
            this.output3HorizontalPanel.Size = new System.Drawing.Size(424, 32);
            this.output3HorizontalPanel.TabIndex = 3;
            //
            // Output3OutputDestSecurityClassificationIcon
            //
            this.Output3OutputDestSecurityClassificationIcon.Attribute = null;
            this.Output3OutputDestSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.Output3OutputDestSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Output3OutputDestSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("Output3OutputDestSecurityClassificationIcon.Image")));
            this.Output3OutputDestSecurityClassificationIcon.Location = new System.Drawing.Point(400, 7);
            this.Output3OutputDestSecurityClassificationIcon.Name = "Output3OutputDestSecurityClassificationIcon";
            this.Output3OutputDestSecurityClassificationIcon.Size = new System.Drawing.Size(20, 20);
            this.Output3OutputDestSecurityClassificationIcon.TabIndex = 7;
            this.Output3OutputDestSecurityClassificationIcon.TabStop = false;
            //
            // Output3OutputDestLockIcon
            //
            this.Output3OutputDestLockIcon.Attribute = null;
            this.Output3OutputDestLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.Output3OutputDestLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Output3OutputDestLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("Output3OutputDestLockIcon.Image")));
            this.Output3OutputDestLockIcon.Location = new System.Drawing.Point(376, 5);
            this.Output3OutputDestLockIcon.Name = "Output3OutputDestLockIcon";
            this.Output3OutputDestLockIcon.Size = new System.Drawing.Size(20, 20);
            this.Output3OutputDestLockIcon.TabIndex = 6;
            this.Output3OutputDestLockIcon.TabStop = false;
            //
            // Output3OutputDestTextBox
            //
            this.Output3OutputDestTextBox.Attribute = null;
            this.Output3OutputDestTextBox.BackColor = System.Drawing.Color.Transparent;
            this.Output3OutputDestTextBox.Dictionary = null;
            this.Output3OutputDestTextBox.FilterNamePhraseID = null;
            this.Output3OutputDestTextBox.Location = new System.Drawing.Point(240, 5);
            this.Output3OutputDestTextBox.Name = "Output3OutputDestTextBox";
            this.Output3OutputDestTextBox.Size = new System.Drawing.Size(128, 21);
            this.Output3OutputDestTextBox.TabIndex = 2;
            this.Output3OutputDestTextBox.TabStop = false;
            //
            // outputName3Label
            //
            this.outputName3Label.Attribute = null;
            this.outputName3Label.BackColor = System.Drawing.Color.Transparent;
            this.outputName3Label.Dictionary = null;
            this.outputName3Label.Location = new System.Drawing.Point(56, 6);
            this.outputName3Label.Name = "outputName3Label";
            this.outputName3Label.PhraseID = "10089";
            this.outputName3Label.Size = new System.Drawing.Size(56, 20);
            this.outputName3Label.TabIndex = 0;
            this.outputName3Label.Text = "Output 3:";
            this.outputName3Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // OutputName3TextBox
            //
            this.OutputName3TextBox.Attribute = "OutputNames[3]";
            this.OutputName3TextBox.BackColor = System.Drawing.Color.Transparent;
            this.OutputName3TextBox.Location = new System.Drawing.Point(120, 5);
            this.OutputName3TextBox.MaxLength = 0;
            this.OutputName3TextBox.Name = "OutputName3TextBox";
            this.OutputName3TextBox.Size = new System.Drawing.Size(104, 21);
            this.OutputName3TextBox.TabIndex = 1;
            this.OutputName3TextBox.Text = "";
            this.OutputName3TextBox.DataChanged += new ArchestraEditorFramework.DataChangedEventHandler(this.OutputName3TextBox_DataChanged);
            //
            // output4HorizontalPanel
            //
            this.output4HorizontalPanel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.output4HorizontalPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.output4HorizontalPanel.Controls.Add(this.Output4OutputDestSecurityClassificationIcon);
            this.output4HorizontalPanel.Controls.Add(this.Output4OutputDestLockIcon);
            this.output4HorizontalPanel.Controls.Add(this.Output4OutputDestTextBox);
            this.output4HorizontalPanel.Controls.Add(this.outputName4Label);
            this.output4HorizontalPanel.Controls.Add(this.OutputName4TextBox);
            this.output4HorizontalPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.output4HorizontalPanel.Location = new System.Drawing.Point(48, 64);
            this.output4HorizontalPanel.Name = "output4HorizontalPanel";
            this.output4HorizontalPanel.Size = new System.Drawing.Size(448, 32);
            this.output4HorizontalPanel.TabIndex = 2;
            //
            // Output4OutputDestSecurityClassificationIcon
            //
            this.Output4OutputDestSecurityClassificationIcon.Attribute = null;
            this.Output4OutputDestSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.Output4OutputDestSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Output4OutputDestSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("Output4OutputDestSecurityClassificationIcon.Image")));
            this.Output4OutputDestSecurityClassificationIcon.Location = new System.Drawing.Point(424, 7);
            this.Output4OutputDestSecurityClassificationIcon.Name = "Output4OutputDestSecurityClassificationIcon";
            this.Output4OutputDestSecurityClassificationIcon.Size = new System.Drawing.Size(20, 20);
            this.Output4OutputDestSecurityClassificationIcon.TabIndex = 7;
            this.Output4OutputDestSecurityClassificationIcon.TabStop = false;
            //
            // Output4OutputDestLockIcon
            //
            this.Output4OutputDestLockIcon.Attribute = null;
            this.Output4OutputDestLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.Output4OutputDestLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Output4OutputDestLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("Output4OutputDestLockIcon.Image")));
            this.Output4OutputDestLockIcon.Location = new System.Drawing.Point(400, 5);
            this.Output4OutputDestLockIcon.Name = "Output4OutputDestLockIcon";
            this.Output4OutputDestLockIcon.Size = new System.Drawing.Size(20, 20);
            this.Output4OutputDestLockIcon.TabIndex = 6;
            this.Output4OutputDestLockIcon.TabStop = false;
            //
            // Output4OutputDestTextBox
            //
            this.Output4OutputDestTextBox.Attribute = null;
            this.Output4OutputDestTextBox.BackColor = System.Drawing.Color.Transparent;
            this.Output4OutputDestTextBox.Dictionary = null;
            this.Output4OutputDestTextBox.FilterNamePhraseID = null;
            this.Output4OutputDestTextBox.Location = new System.Drawing.Point(264, 6);
            this.Output4OutputDestTextBox.Name = "Output4OutputDestTextBox";
            this.Output4OutputDestTextBox.Size = new System.Drawing.Size(128, 21);
            this.Output4OutputDestTextBox.TabIndex = 2;
            this.Output4OutputDestTextBox.TabStop = false;
            //
            // outputName4Label
            //
            this.outputName4Label.Attribute = null;
        }
    }
}
