namespace Archestra.Editors.ViewEngineEditor {
    /// <summary>
    /// Host Editor for the ArchestrA.ViewEngine.3
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    [System.Runtime.InteropServices.ProgId("ArchestrA.ViewEngine.3")]
    [System.Runtime.InteropServices.Guid("7CBF8010-78EE-4511-AC79-1D76073E20AE")]
    public class ViewEngineEditor : ArchestraEditorFramework.aaBaseEditorForm {
        private ArchestraEditorFramework.aaTabPage alarmsTabPage;
        private ArchestraEditorFramework.aaTabPage engineHistory;
        private ArchestraEditorFramework.aaTabPage schedulerHistoryTabPage;
        private ArchestraEditorFramework.aaTabPage generalTabPage;
        private ArchestraEditorFramework.aaLockIcon engineFoldingPriorityLockIcon;
        private ArchestraEditorFramework.aaTextBox engineFoldingPriorityTextBox;
        private ArchestraEditorFramework.aaLabel engineFoldingPriorityLabel;
        private ArchestraEditorFramework.aaCheckBox engineFoldingAlarmedCheckBox;
        private ArchestraEditorFramework.aaLockIcon engineCheckPointFailedPriorityLockIcon;
        private ArchestraEditorFramework.aaTextBox engineCheckPointFailedPriorityTextBox;
        private ArchestraEditorFramework.aaCheckBox engineCheckPointFailedAlarmAlarmedCheckBox;
        private ArchestraEditorFramework.aaLockIcon engineObjectQuarantinedPriorityLockIcon;
        private ArchestraEditorFramework.aaTextBox engineObjectQuarantinedPriorityTextBox;
        private ArchestraEditorFramework.aaLabel engineObjectQuarantinedPriorityLabel;
        private ArchestraEditorFramework.aaCheckBox engineObjectQuarantinedAlarmedCheckBox;
        private ArchestraEditorFramework.aaLabel engineCheckPointFailedPriorityLabel;
        private Archestra.Editors.CustomControls.aaScheduleHistoryConfiguration aaScheduleHistoryConfiguration1;
        private Archestra.Editors.CustomControls.aaEngineHistoryConfiguration aaEngineHistoryConfiguration1;
        private ArchestraEditorFramework.aaGroupBox scanAlarmaGroupBox;
        private ArchestraEditorFramework.aaCheckBox schedulerScanOverrunAlarmedCheckBox;
        private ArchestraEditorFramework.aaLockGroupIcon scanAlarmLockGroupIcon;
        private System.Windows.Forms.Panel schedulerScanOverrunPanel;
        private ArchestraEditorFramework.aaLockIcon schedulerScanOverrunPriorityLockIcon;
        private ArchestraEditorFramework.aaTextBox schedulerScanOverrunPriorityTextBox;
        private ArchestraEditorFramework.aaLabel schedulerScanOverrunPriorityLabel;        
        private ArchestraEditorFramework.aaSecurityClassificationIcon schedulerScanOverrunHiLimitSecurityClassificationIcon;
        private ArchestraEditorFramework.aaLockIcon schedulerScanOverrunHiLimitLockIcon;
        private ArchestraEditorFramework.aaTextBox schedulerScanOverrunHiLimitTextBox;
        private ArchestraEditorFramework.aaLabel schedulerScanOverrunHiLimitLabel;
        private Archestra.Editors.CustomControls.aaEngineConfiguration aaEngineConfiguration1;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Constructor for use with Object Toolkit
        /// </summary>
        public ViewEngineEditor() {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for the Object Toolkit. 
        /// Contents can be modified with the Object Toolkit Form Editor
        /// </summary>
        private void InitializeComponent() {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewEngineEditor));
          this.generalTabPage = new ArchestraEditorFramework.aaTabPage();
          this.aaEngineConfiguration1 = new Archestra.Editors.CustomControls.aaEngineConfiguration();
          this.alarmsTabPage = new ArchestraEditorFramework.aaTabPage();
          this.scanAlarmaGroupBox = new ArchestraEditorFramework.aaGroupBox();
          this.schedulerScanOverrunAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
          this.scanAlarmLockGroupIcon = new ArchestraEditorFramework.aaLockGroupIcon();
          this.schedulerScanOverrunPanel = new System.Windows.Forms.Panel();
          this.schedulerScanOverrunPriorityLockIcon = new ArchestraEditorFramework.aaLockIcon();
          this.schedulerScanOverrunPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
          this.schedulerScanOverrunPriorityLabel = new ArchestraEditorFramework.aaLabel();
          this.schedulerScanOverrunHiLimitSecurityClassificationIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
          this.schedulerScanOverrunHiLimitLockIcon = new ArchestraEditorFramework.aaLockIcon();
          this.schedulerScanOverrunHiLimitTextBox = new ArchestraEditorFramework.aaTextBox();
          this.schedulerScanOverrunHiLimitLabel = new ArchestraEditorFramework.aaLabel();
          this.engineObjectQuarantinedAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
          this.engineFoldingAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
          this.engineCheckPointFailedAlarmAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
          this.engineCheckPointFailedPriorityLabel = new ArchestraEditorFramework.aaLabel();
          this.engineCheckPointFailedPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
          this.engineCheckPointFailedPriorityLockIcon = new ArchestraEditorFramework.aaLockIcon();
          this.engineObjectQuarantinedPriorityLabel = new ArchestraEditorFramework.aaLabel();
          this.engineObjectQuarantinedPriorityLockIcon = new ArchestraEditorFramework.aaLockIcon();
          this.engineObjectQuarantinedPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
          this.engineFoldingPriorityLockIcon = new ArchestraEditorFramework.aaLockIcon();
          this.engineFoldingPriorityLabel = new ArchestraEditorFramework.aaLabel();
          this.engineFoldingPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
          this.engineHistory = new ArchestraEditorFramework.aaTabPage();
          this.aaEngineHistoryConfiguration1 = new Archestra.Editors.CustomControls.aaEngineHistoryConfiguration();
          this.schedulerHistoryTabPage = new ArchestraEditorFramework.aaTabPage();
          this.aaScheduleHistoryConfiguration1 = new Archestra.Editors.CustomControls.aaScheduleHistoryConfiguration();
          this.MainTabControl.SuspendLayout();
          this.generalTabPage.SuspendLayout();
          this.alarmsTabPage.SuspendLayout();
          this.scanAlarmaGroupBox.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.scanAlarmLockGroupIcon)).BeginInit();
          this.schedulerScanOverrunPanel.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.schedulerScanOverrunPriorityLockIcon)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.schedulerScanOverrunHiLimitSecurityClassificationIcon)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.schedulerScanOverrunHiLimitLockIcon)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.engineCheckPointFailedPriorityLockIcon)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.engineObjectQuarantinedPriorityLockIcon)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.engineFoldingPriorityLockIcon)).BeginInit();
          this.engineHistory.SuspendLayout();
          this.schedulerHistoryTabPage.SuspendLayout();
          this.SuspendLayout();
          // 
          // MainTabControl
          // 
          this.MainTabControl.Controls.Add(this.generalTabPage);
          this.MainTabControl.Controls.Add(this.alarmsTabPage);
          this.MainTabControl.Controls.Add(this.schedulerHistoryTabPage);
          this.MainTabControl.Controls.Add(this.engineHistory);
          this.MainTabControl.Size = new System.Drawing.Size(634, 596);
          // 
          // generalTabPage
          // 
          this.generalTabPage.AutoScroll = true;
          this.generalTabPage.AutoScrollMargin = new System.Drawing.Size(16, 16);
          this.generalTabPage.BackColor = System.Drawing.SystemColors.Window;
          this.generalTabPage.CausesValidation = false;
          this.generalTabPage.Controls.Add(this.aaEngineConfiguration1);
          this.generalTabPage.Dictionary = null;
          this.generalTabPage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.generalTabPage.Location = new System.Drawing.Point(4, 22);
          this.generalTabPage.Name = "generalTabPage";
          this.generalTabPage.PhraseID = "100";
          this.generalTabPage.Size = new System.Drawing.Size(630, 570);
          this.generalTabPage.TabIndex = 0;
          this.generalTabPage.Text = "General";
            // 
            // aaEngineConfiguration1
            // 
            this.aaEngineConfiguration1.BackColor = System.Drawing.Color.Transparent;
            this.aaEngineConfiguration1.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aaEngineConfiguration1.Location = new System.Drawing.Point(8, 16);
            this.aaEngineConfiguration1.Name = "aaEngineConfiguration1";
            this.aaEngineConfiguration1.Size = new System.Drawing.Size(504, 780);
            this.aaEngineConfiguration1.TabIndex = 0;
          // 
          // alarmsTabPage
          // 
          this.alarmsTabPage.AutoScroll = true;
          this.alarmsTabPage.AutoScrollMargin = new System.Drawing.Size(16, 16);
          this.alarmsTabPage.BackColor = System.Drawing.SystemColors.Window;
          this.alarmsTabPage.CausesValidation = false;
          this.alarmsTabPage.Controls.Add(this.scanAlarmaGroupBox);
          this.alarmsTabPage.Controls.Add(this.engineObjectQuarantinedAlarmedCheckBox);
          this.alarmsTabPage.Controls.Add(this.engineFoldingAlarmedCheckBox);
          this.alarmsTabPage.Controls.Add(this.engineCheckPointFailedAlarmAlarmedCheckBox);
          this.alarmsTabPage.Controls.Add(this.engineCheckPointFailedPriorityLabel);
          this.alarmsTabPage.Controls.Add(this.engineCheckPointFailedPriorityTextBox);
          this.alarmsTabPage.Controls.Add(this.engineCheckPointFailedPriorityLockIcon);
          this.alarmsTabPage.Controls.Add(this.engineObjectQuarantinedPriorityLabel);
          this.alarmsTabPage.Controls.Add(this.engineObjectQuarantinedPriorityLockIcon);
          this.alarmsTabPage.Controls.Add(this.engineObjectQuarantinedPriorityTextBox);
          this.alarmsTabPage.Controls.Add(this.engineFoldingPriorityLockIcon);
          this.alarmsTabPage.Controls.Add(this.engineFoldingPriorityLabel);
          this.alarmsTabPage.Controls.Add(this.engineFoldingPriorityTextBox);
          this.alarmsTabPage.Dictionary = null;
          this.alarmsTabPage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.alarmsTabPage.Location = new System.Drawing.Point(4, 22);
          this.alarmsTabPage.Name = "alarmsTabPage";
          this.alarmsTabPage.PhraseID = "111";
          this.alarmsTabPage.Size = new System.Drawing.Size(624, 570);
          this.alarmsTabPage.TabIndex = 1;
          this.alarmsTabPage.Text = "Alarms";
          // 
          // scanAlarmaGroupBox
          // 
          this.scanAlarmaGroupBox.Attribute = null;
          this.scanAlarmaGroupBox.BackColor = System.Drawing.Color.Transparent;
          this.scanAlarmaGroupBox.Controls.Add(this.schedulerScanOverrunAlarmedCheckBox);
          this.scanAlarmaGroupBox.Controls.Add(this.scanAlarmLockGroupIcon);
          this.scanAlarmaGroupBox.Controls.Add(this.schedulerScanOverrunPanel);
          this.scanAlarmaGroupBox.Dictionary = "Archestra:NTPlatformPrimitive8.aaDCT";
          this.scanAlarmaGroupBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.scanAlarmaGroupBox.Location = new System.Drawing.Point(16, 192);
          this.scanAlarmaGroupBox.Name = "scanAlarmaGroupBox";
          this.scanAlarmaGroupBox.PhraseID = "188";
          this.scanAlarmaGroupBox.Size = new System.Drawing.Size(504, 80);
          this.scanAlarmaGroupBox.TabIndex = 114;
          this.scanAlarmaGroupBox.TabStop = false;
          this.scanAlarmaGroupBox.Text = "Scheduler";
          // 
          // schedulerScanOverrunAlarmedCheckBox
          // 
          this.schedulerScanOverrunAlarmedCheckBox.Attribute = "Scheduler.ScanOverrun.Alarmed";
          this.schedulerScanOverrunAlarmedCheckBox.BackColor = System.Drawing.Color.Transparent;
          this.schedulerScanOverrunAlarmedCheckBox.Dictionary = "Archestra:NTPlatformPrimitive8.aaDCT";
          this.schedulerScanOverrunAlarmedCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.schedulerScanOverrunAlarmedCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.schedulerScanOverrunAlarmedCheckBox.Location = new System.Drawing.Point(8, 16);
          this.schedulerScanOverrunAlarmedCheckBox.Name = "schedulerScanOverrunAlarmedCheckBox";
          this.schedulerScanOverrunAlarmedCheckBox.PhraseID = "126";
          this.schedulerScanOverrunAlarmedCheckBox.Size = new System.Drawing.Size(272, 20);
          this.schedulerScanOverrunAlarmedCheckBox.TabIndex = 0;
          this.schedulerScanOverrunAlarmedCheckBox.Text = "Report scan overrun condition";
          this.schedulerScanOverrunAlarmedCheckBox.UseVisualStyleBackColor = false;
          this.schedulerScanOverrunAlarmedCheckBox.CheckedChanged += new System.EventHandler(this.schedulerScanOverrunAlarmedCheckBox_CheckedChanged);
          // 
          // scanAlarmLockGroupIcon
          // 
          this.scanAlarmLockGroupIcon.BackColor = System.Drawing.Color.Transparent;
          this.scanAlarmLockGroupIcon.Cursor = System.Windows.Forms.Cursors.Hand;
          this.scanAlarmLockGroupIcon.Image = ((System.Drawing.Image)(resources.GetObject("scanAlarmLockGroupIcon.Image")));
          this.scanAlarmLockGroupIcon.Location = new System.Drawing.Point(64, -3);
          this.scanAlarmLockGroupIcon.Name = "scanAlarmLockGroupIcon";
          this.scanAlarmLockGroupIcon.Size = new System.Drawing.Size(20, 20);
          this.scanAlarmLockGroupIcon.TabIndex = 113;
          this.scanAlarmLockGroupIcon.TabStop = false;
          // 
          // schedulerScanOverrunPanel
          // 
          this.schedulerScanOverrunPanel.BackColor = System.Drawing.Color.Transparent;
          this.schedulerScanOverrunPanel.Controls.Add(this.schedulerScanOverrunPriorityLockIcon);
          this.schedulerScanOverrunPanel.Controls.Add(this.schedulerScanOverrunPriorityTextBox);
          this.schedulerScanOverrunPanel.Controls.Add(this.schedulerScanOverrunPriorityLabel);
          this.schedulerScanOverrunPanel.Controls.Add(this.schedulerScanOverrunHiLimitSecurityClassificationIcon);
          this.schedulerScanOverrunPanel.Controls.Add(this.schedulerScanOverrunHiLimitLockIcon);
          this.schedulerScanOverrunPanel.Controls.Add(this.schedulerScanOverrunHiLimitTextBox);
          this.schedulerScanOverrunPanel.Controls.Add(this.schedulerScanOverrunHiLimitLabel);
          this.schedulerScanOverrunPanel.Enabled = false;
          this.schedulerScanOverrunPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.schedulerScanOverrunPanel.Location = new System.Drawing.Point(8, 32);
          this.schedulerScanOverrunPanel.Name = "schedulerScanOverrunPanel";
          this.schedulerScanOverrunPanel.Size = new System.Drawing.Size(480, 34);
          this.schedulerScanOverrunPanel.TabIndex = 1;
          // 
          // schedulerScanOverrunPriorityLockIcon
          // 
          this.schedulerScanOverrunPriorityLockIcon.Attribute = "Scheduler.ScanOverrun.Priority";
          this.schedulerScanOverrunPriorityLockIcon.BackColor = System.Drawing.Color.Transparent;
          this.schedulerScanOverrunPriorityLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
          this.schedulerScanOverrunPriorityLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("schedulerScanOverrunPriorityLockIcon.Image")));
          this.schedulerScanOverrunPriorityLockIcon.Location = new System.Drawing.Point(448, 8);
          this.schedulerScanOverrunPriorityLockIcon.Name = "schedulerScanOverrunPriorityLockIcon";
          this.schedulerScanOverrunPriorityLockIcon.Size = new System.Drawing.Size(24, 24);
          this.schedulerScanOverrunPriorityLockIcon.TabIndex = 113;
          this.schedulerScanOverrunPriorityLockIcon.TabStop = false;
          // 
          // schedulerScanOverrunPriorityTextBox
          // 
          this.schedulerScanOverrunPriorityTextBox.Attribute = "Scheduler.ScanOverrun.Priority";
          this.schedulerScanOverrunPriorityTextBox.BackColor = System.Drawing.Color.Transparent;
          this.schedulerScanOverrunPriorityTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.schedulerScanOverrunPriorityTextBox.Location = new System.Drawing.Point(368, 7);
          this.schedulerScanOverrunPriorityTextBox.MaxLength = 0;
          this.schedulerScanOverrunPriorityTextBox.Name = "schedulerScanOverrunPriorityTextBox";
          this.schedulerScanOverrunPriorityTextBox.Size = new System.Drawing.Size(72, 21);
          this.schedulerScanOverrunPriorityTextBox.TabIndex = 3;
          // 
          // schedulerScanOverrunPriorityLabel
          // 
          this.schedulerScanOverrunPriorityLabel.AccessibleDescription = "";
          this.schedulerScanOverrunPriorityLabel.Attribute = "Scheduler.ScanOverrun.Priority";
          this.schedulerScanOverrunPriorityLabel.BackColor = System.Drawing.Color.Transparent;
          this.schedulerScanOverrunPriorityLabel.Dictionary = "Archestra:NTPlatformPrimitive8.aaDCT";
          this.schedulerScanOverrunPriorityLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.schedulerScanOverrunPriorityLabel.Location = new System.Drawing.Point(320, 8);
          this.schedulerScanOverrunPriorityLabel.Name = "schedulerScanOverrunPriorityLabel";
          this.schedulerScanOverrunPriorityLabel.PhraseID = "116";
          this.schedulerScanOverrunPriorityLabel.Size = new System.Drawing.Size(48, 20);
          this.schedulerScanOverrunPriorityLabel.TabIndex = 2;
          this.schedulerScanOverrunPriorityLabel.Text = "Priority:";
          this.schedulerScanOverrunPriorityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // schedulerScanOverrunHiLimitSecurityClassificationIcon
          // 
          this.schedulerScanOverrunHiLimitSecurityClassificationIcon.Attribute = "Scheduler.ScanOverrun.HiLimit";
          this.schedulerScanOverrunHiLimitSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
          this.schedulerScanOverrunHiLimitSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
          this.schedulerScanOverrunHiLimitSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("schedulerScanOverrunHiLimitSecurityClassificationIcon.Image")));
          this.schedulerScanOverrunHiLimitSecurityClassificationIcon.Location = new System.Drawing.Point(288, 8);
          this.schedulerScanOverrunHiLimitSecurityClassificationIcon.Name = "schedulerScanOverrunHiLimitSecurityClassificationIcon";
          this.schedulerScanOverrunHiLimitSecurityClassificationIcon.Size = new System.Drawing.Size(20, 20);
          this.schedulerScanOverrunHiLimitSecurityClassificationIcon.TabIndex = 110;
          this.schedulerScanOverrunHiLimitSecurityClassificationIcon.TabStop = false;
          // 
          // schedulerScanOverrunHiLimitLockIcon
          // 
          this.schedulerScanOverrunHiLimitLockIcon.Attribute = "Scheduler.ScanOverrun.HiLimit";
          this.schedulerScanOverrunHiLimitLockIcon.BackColor = System.Drawing.Color.Transparent;
          this.schedulerScanOverrunHiLimitLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
          this.schedulerScanOverrunHiLimitLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("schedulerScanOverrunHiLimitLockIcon.Image")));
          this.schedulerScanOverrunHiLimitLockIcon.Location = new System.Drawing.Point(264, 8);
          this.schedulerScanOverrunHiLimitLockIcon.Name = "schedulerScanOverrunHiLimitLockIcon";
          this.schedulerScanOverrunHiLimitLockIcon.Size = new System.Drawing.Size(24, 24);
          this.schedulerScanOverrunHiLimitLockIcon.TabIndex = 109;
          this.schedulerScanOverrunHiLimitLockIcon.TabStop = false;
          // 
          // schedulerScanOverrunHiLimitTextBox
          // 
          this.schedulerScanOverrunHiLimitTextBox.Attribute = "Scheduler.ScanOverrun.HiLimit";
          this.schedulerScanOverrunHiLimitTextBox.BackColor = System.Drawing.Color.Transparent;
          this.schedulerScanOverrunHiLimitTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.schedulerScanOverrunHiLimitTextBox.Location = new System.Drawing.Point(184, 7);
          this.schedulerScanOverrunHiLimitTextBox.MaxLength = 0;
          this.schedulerScanOverrunHiLimitTextBox.Name = "schedulerScanOverrunHiLimitTextBox";
          this.schedulerScanOverrunHiLimitTextBox.Size = new System.Drawing.Size(72, 21);
          this.schedulerScanOverrunHiLimitTextBox.TabIndex = 1;
          // 
          // schedulerScanOverrunHiLimitLabel
          // 
          this.schedulerScanOverrunHiLimitLabel.AccessibleDescription = "";
          this.schedulerScanOverrunHiLimitLabel.Attribute = "Scheduler.ScanOverrun.HiLimit";
          this.schedulerScanOverrunHiLimitLabel.BackColor = System.Drawing.Color.Transparent;
          this.schedulerScanOverrunHiLimitLabel.Dictionary = "Archestra:NTPlatformPrimitive8.aaDCT";
          this.schedulerScanOverrunHiLimitLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.schedulerScanOverrunHiLimitLabel.Location = new System.Drawing.Point(16, 8);
          this.schedulerScanOverrunHiLimitLabel.Name = "schedulerScanOverrunHiLimitLabel";
          this.schedulerScanOverrunHiLimitLabel.PhraseID = "189";
          this.schedulerScanOverrunHiLimitLabel.Size = new System.Drawing.Size(168, 20);
          this.schedulerScanOverrunHiLimitLabel.TabIndex = 0;
          this.schedulerScanOverrunHiLimitLabel.Text = "Consecutive scan overrun limit:";
          this.schedulerScanOverrunHiLimitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // engineObjectQuarantinedAlarmedCheckBox
          // 
          this.engineObjectQuarantinedAlarmedCheckBox.Attribute = "Engine.ObjectQuarantined.Alarmed";
          this.engineObjectQuarantinedAlarmedCheckBox.BackColor = System.Drawing.Color.Transparent;
          this.engineObjectQuarantinedAlarmedCheckBox.Dictionary = null;
          this.engineObjectQuarantinedAlarmedCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.engineObjectQuarantinedAlarmedCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.engineObjectQuarantinedAlarmedCheckBox.Location = new System.Drawing.Point(16, 80);
          this.engineObjectQuarantinedAlarmedCheckBox.Name = "engineObjectQuarantinedAlarmedCheckBox";
          this.engineObjectQuarantinedAlarmedCheckBox.PhraseID = "186";
          this.engineObjectQuarantinedAlarmedCheckBox.Size = new System.Drawing.Size(280, 21);
          this.engineObjectQuarantinedAlarmedCheckBox.TabIndex = 23;
          this.engineObjectQuarantinedAlarmedCheckBox.Text = "Report object quarantined condition";
          this.engineObjectQuarantinedAlarmedCheckBox.UseVisualStyleBackColor = false;
          // 
          // engineFoldingAlarmedCheckBox
          // 
          this.engineFoldingAlarmedCheckBox.Attribute = "Engine.Folding.Alarmed";
          this.engineFoldingAlarmedCheckBox.BackColor = System.Drawing.Color.Transparent;
          this.engineFoldingAlarmedCheckBox.Dictionary = null;
          this.engineFoldingAlarmedCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.engineFoldingAlarmedCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.engineFoldingAlarmedCheckBox.Location = new System.Drawing.Point(16, 136);
          this.engineFoldingAlarmedCheckBox.Name = "engineFoldingAlarmedCheckBox";
          this.engineFoldingAlarmedCheckBox.PhraseID = "187";
          this.engineFoldingAlarmedCheckBox.Size = new System.Drawing.Size(280, 21);
          this.engineFoldingAlarmedCheckBox.TabIndex = 25;
          this.engineFoldingAlarmedCheckBox.Text = "Report subscription folding condition";
          this.engineFoldingAlarmedCheckBox.UseVisualStyleBackColor = false;
          // 
          // engineCheckPointFailedAlarmAlarmedCheckBox
          // 
          this.engineCheckPointFailedAlarmAlarmedCheckBox.Attribute = "Engine.CheckPointFailed.Alarmed";
          this.engineCheckPointFailedAlarmAlarmedCheckBox.BackColor = System.Drawing.Color.Transparent;
          this.engineCheckPointFailedAlarmAlarmedCheckBox.Dictionary = null;
          this.engineCheckPointFailedAlarmAlarmedCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
          this.engineCheckPointFailedAlarmAlarmedCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.engineCheckPointFailedAlarmAlarmedCheckBox.Location = new System.Drawing.Point(16, 24);
          this.engineCheckPointFailedAlarmAlarmedCheckBox.Name = "engineCheckPointFailedAlarmAlarmedCheckBox";
          this.engineCheckPointFailedAlarmAlarmedCheckBox.PhraseID = "124";
          this.engineCheckPointFailedAlarmAlarmedCheckBox.Size = new System.Drawing.Size(280, 21);
          this.engineCheckPointFailedAlarmAlarmedCheckBox.TabIndex = 21;
          this.engineCheckPointFailedAlarmAlarmedCheckBox.Text = "Report checkpoint failure alarm";
          this.engineCheckPointFailedAlarmAlarmedCheckBox.UseVisualStyleBackColor = false;
          // 
          // engineCheckPointFailedPriorityLabel
          // 
          this.engineCheckPointFailedPriorityLabel.Attribute = "Engine.CheckPointFailed.Priority";
          this.engineCheckPointFailedPriorityLabel.BackColor = System.Drawing.Color.Transparent;
          this.engineCheckPointFailedPriorityLabel.Dictionary = null;
          this.engineCheckPointFailedPriorityLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.engineCheckPointFailedPriorityLabel.Location = new System.Drawing.Point(32, 48);
          this.engineCheckPointFailedPriorityLabel.Name = "engineCheckPointFailedPriorityLabel";
          this.engineCheckPointFailedPriorityLabel.PhraseID = "116";
          this.engineCheckPointFailedPriorityLabel.Size = new System.Drawing.Size(56, 21);
          this.engineCheckPointFailedPriorityLabel.TabIndex = 111;
          this.engineCheckPointFailedPriorityLabel.Text = "Priority:";
          this.engineCheckPointFailedPriorityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // engineCheckPointFailedPriorityTextBox
          // 
          this.engineCheckPointFailedPriorityTextBox.Attribute = "Engine.CheckPointFailed.Priority";
          this.engineCheckPointFailedPriorityTextBox.BackColor = System.Drawing.Color.Transparent;
          this.engineCheckPointFailedPriorityTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.engineCheckPointFailedPriorityTextBox.Location = new System.Drawing.Point(88, 48);
          this.engineCheckPointFailedPriorityTextBox.MaxLength = 0;
          this.engineCheckPointFailedPriorityTextBox.Name = "engineCheckPointFailedPriorityTextBox";
          this.engineCheckPointFailedPriorityTextBox.Size = new System.Drawing.Size(72, 21);
          this.engineCheckPointFailedPriorityTextBox.TabIndex = 22;
          // 
          // engineCheckPointFailedPriorityLockIcon
          // 
          this.engineCheckPointFailedPriorityLockIcon.Attribute = "Engine.CheckPointFailed.Priority";
          this.engineCheckPointFailedPriorityLockIcon.BackColor = System.Drawing.Color.Transparent;
          this.engineCheckPointFailedPriorityLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
          this.engineCheckPointFailedPriorityLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("engineCheckPointFailedPriorityLockIcon.Image")));
          this.engineCheckPointFailedPriorityLockIcon.Location = new System.Drawing.Point(168, 48);
          this.engineCheckPointFailedPriorityLockIcon.Name = "engineCheckPointFailedPriorityLockIcon";
          this.engineCheckPointFailedPriorityLockIcon.Size = new System.Drawing.Size(24, 24);
          this.engineCheckPointFailedPriorityLockIcon.TabIndex = 113;
          this.engineCheckPointFailedPriorityLockIcon.TabStop = false;
          // 
          // engineObjectQuarantinedPriorityLabel
          // 
          this.engineObjectQuarantinedPriorityLabel.Attribute = "Engine.ObjectQuarantined.Priority";
          this.engineObjectQuarantinedPriorityLabel.BackColor = System.Drawing.Color.Transparent;
          this.engineObjectQuarantinedPriorityLabel.Dictionary = null;
          this.engineObjectQuarantinedPriorityLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.engineObjectQuarantinedPriorityLabel.Location = new System.Drawing.Point(32, 104);
          this.engineObjectQuarantinedPriorityLabel.Name = "engineObjectQuarantinedPriorityLabel";
          this.engineObjectQuarantinedPriorityLabel.PhraseID = "116";
          this.engineObjectQuarantinedPriorityLabel.Size = new System.Drawing.Size(56, 21);
          this.engineObjectQuarantinedPriorityLabel.TabIndex = 111;
          this.engineObjectQuarantinedPriorityLabel.Text = "Priority:";
          this.engineObjectQuarantinedPriorityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // engineObjectQuarantinedPriorityLockIcon
          // 
          this.engineObjectQuarantinedPriorityLockIcon.Attribute = "Engine.ObjectQuarantined.Priority";
          this.engineObjectQuarantinedPriorityLockIcon.BackColor = System.Drawing.Color.Transparent;
          this.engineObjectQuarantinedPriorityLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
          this.engineObjectQuarantinedPriorityLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("engineObjectQuarantinedPriorityLockIcon.Image")));
          this.engineObjectQuarantinedPriorityLockIcon.Location = new System.Drawing.Point(168, 104);
          this.engineObjectQuarantinedPriorityLockIcon.Name = "engineObjectQuarantinedPriorityLockIcon";
          this.engineObjectQuarantinedPriorityLockIcon.Size = new System.Drawing.Size(24, 24);
          this.engineObjectQuarantinedPriorityLockIcon.TabIndex = 113;
          this.engineObjectQuarantinedPriorityLockIcon.TabStop = false;
          // 
          // engineObjectQuarantinedPriorityTextBox
          // 
          this.engineObjectQuarantinedPriorityTextBox.Attribute = "Engine.ObjectQuarantined.Priority";
          this.engineObjectQuarantinedPriorityTextBox.BackColor = System.Drawing.Color.Transparent;
          this.engineObjectQuarantinedPriorityTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.engineObjectQuarantinedPriorityTextBox.Location = new System.Drawing.Point(88, 104);
          this.engineObjectQuarantinedPriorityTextBox.MaxLength = 0;
          this.engineObjectQuarantinedPriorityTextBox.Name = "engineObjectQuarantinedPriorityTextBox";
          this.engineObjectQuarantinedPriorityTextBox.Size = new System.Drawing.Size(72, 21);
          this.engineObjectQuarantinedPriorityTextBox.TabIndex = 24;
          // 
          // engineFoldingPriorityLockIcon
          // 
          this.engineFoldingPriorityLockIcon.Attribute = "Engine.Folding.Priority";
          this.engineFoldingPriorityLockIcon.BackColor = System.Drawing.Color.Transparent;
          this.engineFoldingPriorityLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
          this.engineFoldingPriorityLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("engineFoldingPriorityLockIcon.Image")));
          this.engineFoldingPriorityLockIcon.Location = new System.Drawing.Point(168, 160);
          this.engineFoldingPriorityLockIcon.Name = "engineFoldingPriorityLockIcon";
          this.engineFoldingPriorityLockIcon.Size = new System.Drawing.Size(24, 24);
          this.engineFoldingPriorityLockIcon.TabIndex = 113;
          this.engineFoldingPriorityLockIcon.TabStop = false;
          // 
          // engineFoldingPriorityLabel
          // 
          this.engineFoldingPriorityLabel.Attribute = "Engine.Folding.Priority";
          this.engineFoldingPriorityLabel.BackColor = System.Drawing.Color.Transparent;
          this.engineFoldingPriorityLabel.Dictionary = null;
          this.engineFoldingPriorityLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.engineFoldingPriorityLabel.Location = new System.Drawing.Point(32, 160);
          this.engineFoldingPriorityLabel.Name = "engineFoldingPriorityLabel";
          this.engineFoldingPriorityLabel.PhraseID = "116";
          this.engineFoldingPriorityLabel.Size = new System.Drawing.Size(56, 21);
          this.engineFoldingPriorityLabel.TabIndex = 111;
          this.engineFoldingPriorityLabel.Text = "Priority:";
          this.engineFoldingPriorityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // engineFoldingPriorityTextBox
          // 
          this.engineFoldingPriorityTextBox.Attribute = "Engine.Folding.Priority";
          this.engineFoldingPriorityTextBox.BackColor = System.Drawing.Color.Transparent;
          this.engineFoldingPriorityTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.engineFoldingPriorityTextBox.Location = new System.Drawing.Point(88, 160);
          this.engineFoldingPriorityTextBox.MaxLength = 0;
          this.engineFoldingPriorityTextBox.Name = "engineFoldingPriorityTextBox";
          this.engineFoldingPriorityTextBox.Size = new System.Drawing.Size(72, 21);
          this.engineFoldingPriorityTextBox.TabIndex = 26;
          // 
          // engineHistory
          // 
          this.engineHistory.AutoScroll = true;
          this.engineHistory.AutoScrollMargin = new System.Drawing.Size(16, 16);
          this.engineHistory.BackColor = System.Drawing.SystemColors.Window;
          this.engineHistory.CausesValidation = false;
          this.engineHistory.Controls.Add(this.aaEngineHistoryConfiguration1);
          this.engineHistory.Dictionary = null;
          this.engineHistory.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.engineHistory.Location = new System.Drawing.Point(4, 22);
          this.engineHistory.Name = "engineHistory";
          this.engineHistory.PhraseID = "166";
          this.engineHistory.Size = new System.Drawing.Size(624, 570);
          this.engineHistory.TabIndex = 2;
          this.engineHistory.Text = "Engine History";
          // 
          // aaEngineHistoryConfiguration1
          // 
          this.aaEngineHistoryConfiguration1.BackColor = System.Drawing.Color.Transparent;
          this.aaEngineHistoryConfiguration1.Font = new System.Drawing.Font("Tahoma", 8.25F);
          this.aaEngineHistoryConfiguration1.Location = new System.Drawing.Point(16, 24);
          this.aaEngineHistoryConfiguration1.Name = "aaEngineHistoryConfiguration1";
          this.aaEngineHistoryConfiguration1.Size = new System.Drawing.Size(550, 1608);
          this.aaEngineHistoryConfiguration1.TabIndex = 1;
          this.aaEngineHistoryConfiguration1.TabStop = false;
          // 
          // schedulerHistoryTabPage
          // 
          this.schedulerHistoryTabPage.AutoScroll = true;
          this.schedulerHistoryTabPage.AutoScrollMargin = new System.Drawing.Size(16, 16);
          this.schedulerHistoryTabPage.BackColor = System.Drawing.SystemColors.Window;
          this.schedulerHistoryTabPage.CausesValidation = false;
          this.schedulerHistoryTabPage.Controls.Add(this.aaScheduleHistoryConfiguration1);
          this.schedulerHistoryTabPage.Dictionary = null;
          this.schedulerHistoryTabPage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.schedulerHistoryTabPage.Location = new System.Drawing.Point(4, 22);
          this.schedulerHistoryTabPage.Name = "schedulerHistoryTabPage";
          this.schedulerHistoryTabPage.PhraseID = "140";
          this.schedulerHistoryTabPage.Size = new System.Drawing.Size(616, 570);
          this.schedulerHistoryTabPage.TabIndex = 3;
          this.schedulerHistoryTabPage.Text = "Scheduler History";
          // 
          // aaScheduleHistoryConfiguration1
          // 
          this.aaScheduleHistoryConfiguration1.BackColor = System.Drawing.Color.Transparent;
          this.aaScheduleHistoryConfiguration1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.aaScheduleHistoryConfiguration1.Location = new System.Drawing.Point(16, 24);
          this.aaScheduleHistoryConfiguration1.Name = "aaScheduleHistoryConfiguration1";
          this.aaScheduleHistoryConfiguration1.Size = new System.Drawing.Size(520, 1808);
          this.aaScheduleHistoryConfiguration1.TabIndex = 1;
          this.aaScheduleHistoryConfiguration1.TabStop = false;
          // 
          // ViewEngineEditor
          // 
          this.AutoScrollMargin = new System.Drawing.Size(16, 16);
          this.Dictionary = "Archestra:NTPlatformPrimitive8.aaDCT";
          this.Name = "ViewEngineEditor";
          this.Size = new System.Drawing.Size(640, 648);
          this.MainTabControl.ResumeLayout(false);
          this.generalTabPage.ResumeLayout(false);
          this.alarmsTabPage.ResumeLayout(false);
          this.alarmsTabPage.PerformLayout();
          this.scanAlarmaGroupBox.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.scanAlarmLockGroupIcon)).EndInit();
          this.schedulerScanOverrunPanel.ResumeLayout(false);
          this.schedulerScanOverrunPanel.PerformLayout();
          ((System.ComponentModel.ISupportInitialize)(this.schedulerScanOverrunPriorityLockIcon)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.schedulerScanOverrunHiLimitSecurityClassificationIcon)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.schedulerScanOverrunHiLimitLockIcon)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.engineCheckPointFailedPriorityLockIcon)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.engineObjectQuarantinedPriorityLockIcon)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.engineFoldingPriorityLockIcon)).EndInit();
          this.engineHistory.ResumeLayout(false);
          this.schedulerHistoryTabPage.ResumeLayout(false);
          this.ResumeLayout(false);

        }
        #endregion

        private void schedulerScanOverrunAlarmedCheckBox_CheckedChanged(object sender, System.EventArgs e) {
            this.schedulerScanOverrunPanel.Enabled = this.schedulerScanOverrunAlarmedCheckBox.CheckState == System.Windows.Forms.CheckState.Checked ? true : false;
        }

    }
}
