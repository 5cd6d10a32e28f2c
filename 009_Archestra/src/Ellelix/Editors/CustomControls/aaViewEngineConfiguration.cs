/*
 * A WinForms user control that lays out editing controls for engine, scheduler, historian and
 * script settings. Each setting's controls share one Attribute string. A setting usually has a
 * caption label, an input control, a lock icon, a security classification icon and sometimes a
 * units label. Captions also carry a Dictionary and PhraseID. The constructor builds the whole
 * layout through InitializeComponent. The only behaviour of its own is the "..." button, which
 * asks for a computer name and writes it into the historian text box.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Ellelix.Editors.CustomControls
{
    /// <summary>
    /// Provides the "Engine" view for configuring Engine Configuration properties.
    /// </summary>
    public class aaViewEngineConfiguration : EllelixEditorFramework.aaControl
    {
        private EllelixEditorFramework.aaLabel schedulerStatsAvgPeriodUnitsLabel;
        private EllelixEditorFramework.aaSecurityClassificationIcon schedulerStatsAvgPeriodSecurityClassificationIcon;
        private EllelixEditorFramework.aaLockIcon schedulerInputQueueSizeMaxAllowedLockIcon;
        private EllelixEditorFramework.aaTextBox schedulerInputQueueSizeMaxAllowedTextBox;
        private EllelixEditorFramework.aaLabel schedulerInputQueueSizeMaxAllowedLabel;
        private EllelixEditorFramework.aaLockIcon schedulerStatsAvgPeriodLockIcon;
        private EllelixEditorFramework.aaTextBox schedulerStatsAvgPeriodTextBox;
        private EllelixEditorFramework.aaLabel schedulerStatsAvgPeriodLabel;
        private EllelixEditorFramework.aaSecurityClassificationIcon engineAlarmThrottleLimitSecurityClassificationIcon;
        private EllelixEditorFramework.aaLockIcon engineAlarmThrottleLimitLockIcon;
        private EllelixEditorFramework.aaTextBox engineAlarmThrottleLimitTextBox;
        private EllelixEditorFramework.aaLabel engineAlarmThrottleLimitLabel;
        private EllelixEditorFramework.aaLabel schedulerCheckpointPeriodUnitsLabel;
        private EllelixEditorFramework.aaSecurityClassificationIcon schedulerCheckpointPeriodSecurityClassificationIcon;
        private EllelixEditorFramework.aaLockIcon schedulerCheckpointPeriodLockIcon;
        private EllelixEditorFramework.aaTextBox schedulerCheckpointPeriodTextBox;
        private EllelixEditorFramework.aaLabel schedulerCheckpointPeriodLabel;
        private EllelixEditorFramework.aaLockIcon engineAsynchScriptThreadMaxLockIcon;
        private EllelixEditorFramework.aaTextBox engineAsynchScriptThreadMaxTextBox;
        private EllelixEditorFramework.aaLabel engineAsynchScriptThreadMaxLabel;
        private EllelixEditorFramework.aaSecurityClassificationIcon engineScriptExecutionTimeoutLimitSecurityClassificationIcon;
        private EllelixEditorFramework.aaLockIcon engineScriptExecutionTimeoutLimitLockIcon;
        private EllelixEditorFramework.aaTextBox engineScriptExecutionTimeoutLimitTextBox;
        private EllelixEditorFramework.aaLabel engineScriptExecutionTimeoutLimitLabel;
        /// <summary>
        /// Controls added to this group box are placed relative to the box, not to this control, so
        /// their Location values overlap those of top-level controls.
        /// </summary>
        private EllelixEditorFramework.aaGroupBox HistoryGroupBox;
        private EllelixEditorFramework.aaLockGroupIcon HistoryLockGroupIcon;
        private EllelixEditorFramework.aaLabel engineHistorianStoreFwdDeletionThresholdUnitsLabel;
        private EllelixEditorFramework.aaLockIcon engineHistorianStoreFwdDeletionThresholdLockIcon;
        private EllelixEditorFramework.aaTextBox engineHistorianStoreFwdDeletionThresholdTextBox;
        private EllelixEditorFramework.aaLabel engineHistorianStoreFwdDeletionThresholdLabel;
        private EllelixEditorFramework.aaSecurityClassificationIcon engineHistorianSecurityClassificationIcon;
        private EllelixEditorFramework.aaLockIcon engineHistorianLockIcon;
        private EllelixEditorFramework.aaTextBox engineHistorianTextBox;
        private EllelixEditorFramework.aaLabel engineHistorianLabel;
        private EllelixEditorFramework.aaLabel schedulerScanPeriodUnitsLabel;
        private EllelixEditorFramework.aaSecurityClassificationIcon schedulerScanPeriodSecurityClassificationIcon;
        private EllelixEditorFramework.aaLockIcon schedulerScanPeriodLockIcon;
        private EllelixEditorFramework.aaTextBox schedulerScanPeriodTextBox;
        private EllelixEditorFramework.aaLabel schedulerScanPeriodLabel;
        /// <summary>
        /// The check box and this lock icon are both bound to Engine.Historian.Enabled; neither has
        /// a security classification icon.
        /// </summary>
        private EllelixEditorFramework.aaCheckBox aaCheckBox1;
        private EllelixEditorFramework.aaLockIcon aaLockIcon1;
        /// <summary>
        /// DropDownList style means the startup type can only be one of the items the combo box
        /// lists, never free text.
        /// </summary>
        private aaEngineTypeComboBox engineStartupTypeComboBox;
        private EllelixEditorFramework.aaSecurityClassificationIcon engineStartupTypeSecurityClassificationIcon;
        private EllelixEditorFramework.aaLockIcon engineStartupTypeLockIcon;
        private EllelixEditorFramework.aaLabel engineStartupTypeLabel;
        /// <summary>
        /// These numbered labels are units captions for other settings: aaLabel1 for the script
        /// timeout, aaLabel2 for the alarm throttle limit, aaLabel3 for the thread count and
        /// aaLabel4 for the input queue size.
        /// </summary>
        private EllelixEditorFramework.aaLabel aaLabel1;
        private EllelixEditorFramework.aaLabel aaLabel2;
        private EllelixEditorFramework.aaLabel aaLabel3;
        private EllelixEditorFramework.aaLabel aaLabel4;
        /// <summary>
        /// The "Scripts" group holding the script timeout and asynchronous thread count controls.
        /// </summary>
        private EllelixEditorFramework.aaGroupBox aaGroupBox2;
        private EllelixEditorFramework.aaLockGroupIcon aaLockGroupIcon2;
        /// <summary>
        /// Bound to Engine.Historian.Connection, the same attribute as engineHistorianTextBox,
        /// which its click handler fills.
        /// </summary>
        private EllelixEditorFramework.aaButton nodeBrowserButton;
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public aaViewEngineConfiguration()
        {
            // Every control field is null until this call creates and lays it out.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal; a finalizer call with disposing
            // false goes straight to the base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on both group boxes and on the control itself while properties are
        /// set. It is resumed with false afterwards, so no layout pass runs per assignment. Icon
        /// images are loaded from resources keyed "&lt;control name&gt;.Image", so renaming a
        /// control also requires renaming its resource entry.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(aaViewEngineConfiguration));
            this.schedulerStatsAvgPeriodUnitsLabel = new EllelixEditorFramework.aaLabel();
            this.schedulerStatsAvgPeriodSecurityClassificationIcon = new EllelixEditorFramework.aaSecurityClassificationIcon();
            this.schedulerInputQueueSizeMaxAllowedLockIcon = new EllelixEditorFramework.aaLockIcon();
            this.schedulerInputQueueSizeMaxAllowedTextBox = new EllelixEditorFramework.aaTextBox();
            this.schedulerInputQueueSizeMaxAllowedLabel = new EllelixEditorFramework.aaLabel();
            this.schedulerStatsAvgPeriodLockIcon = new EllelixEditorFramework.aaLockIcon();
            this.schedulerStatsAvgPeriodTextBox = new EllelixEditorFramework.aaTextBox();
            this.schedulerStatsAvgPeriodLabel = new EllelixEditorFramework.aaLabel();
            this.engineAlarmThrottleLimitSecurityClassificationIcon = new EllelixEditorFramework.aaSecurityClassificationIcon();
            this.engineAlarmThrottleLimitLockIcon = new EllelixEditorFramework.aaLockIcon();
            this.engineAlarmThrottleLimitTextBox = new EllelixEditorFramework.aaTextBox();
            this.engineAlarmThrottleLimitLabel = new EllelixEditorFramework.aaLabel();
            this.schedulerCheckpointPeriodUnitsLabel = new EllelixEditorFramework.aaLabel();
            this.schedulerCheckpointPeriodSecurityClassificationIcon = new EllelixEditorFramework.aaSecurityClassificationIcon();
            this.schedulerCheckpointPeriodLockIcon = new EllelixEditorFramework.aaLockIcon();
            this.schedulerCheckpointPeriodTextBox = new EllelixEditorFramework.aaTextBox();
            this.schedulerCheckpointPeriodLabel = new EllelixEditorFramework.aaLabel();
            this.engineAsynchScriptThreadMaxLockIcon = new EllelixEditorFramework.aaLockIcon();
            this.engineAsynchScriptThreadMaxTextBox = new EllelixEditorFramework.aaTextBox();
            this.engineAsynchScriptThreadMaxLabel = new EllelixEditorFramework.aaLabel();
            this.engineScriptExecutionTimeoutLimitSecurityClassificationIcon = new EllelixEditorFramework.aaSecurityClassificationIcon();
            this.engineScriptExecutionTimeoutLimitLockIcon = new EllelixEditorFramework.aaLockIcon();
            this.engineScriptExecutionTimeoutLimitTextBox = new EllelixEditorFramework.aaTextBox();
            this.engineScriptExecutionTimeoutLimitLabel = new EllelixEditorFramework.aaLabel();
            this.HistoryGroupBox = new EllelixEditorFramework.aaGroupBox();
            this.nodeBrowserButton = new EllelixEditorFramework.aaButton();
            this.aaLockIcon1 = new EllelixEditorFramework.aaLockIcon();
            this.aaCheckBox1 = new EllelixEditorFramework.aaCheckBox();
            this.HistoryLockGroupIcon = new EllelixEditorFramework.aaLockGroupIcon();
            this.engineHistorianStoreFwdDeletionThresholdUnitsLabel = new EllelixEditorFramework.aaLabel();
            this.engineHistorianStoreFwdDeletionThresholdLockIcon = new EllelixEditorFramework.aaLockIcon();
            this.engineHistorianStoreFwdDeletionThresholdTextBox = new EllelixEditorFramework.aaTextBox();
            this.engineHistorianStoreFwdDeletionThresholdLabel = new EllelixEditorFramework.aaLabel();
            this.engineHistorianSecurityClassificationIcon = new EllelixEditorFramework.aaSecurityClassificationIcon();
            this.engineHistorianLockIcon = new EllelixEditorFramework.aaLockIcon();
            this.engineHistorianTextBox = new EllelixEditorFramework.aaTextBox();
            this.engineHistorianLabel = new EllelixEditorFramework.aaLabel();
            this.schedulerScanPeriodUnitsLabel = new EllelixEditorFramework.aaLabel();
            this.schedulerScanPeriodSecurityClassificationIcon = new EllelixEditorFramework.aaSecurityClassificationIcon();
            this.schedulerScanPeriodLockIcon = new EllelixEditorFramework.aaLockIcon();
            this.schedulerScanPeriodTextBox = new EllelixEditorFramework.aaTextBox();
            this.schedulerScanPeriodLabel = new EllelixEditorFramework.aaLabel();
            this.engineStartupTypeComboBox = new aaEngineTypeComboBox();
            this.engineStartupTypeSecurityClassificationIcon = new EllelixEditorFramework.aaSecurityClassificationIcon();
            this.engineStartupTypeLockIcon = new EllelixEditorFramework.aaLockIcon();
            this.engineStartupTypeLabel = new EllelixEditorFramework.aaLabel();
            this.aaLabel1 = new EllelixEditorFramework.aaLabel();
            this.aaLabel2 = new EllelixEditorFramework.aaLabel();
            this.aaLabel3 = new EllelixEditorFramework.aaLabel();
            this.aaLabel4 = new EllelixEditorFramework.aaLabel();
            this.aaGroupBox2 = new EllelixEditorFramework.aaGroupBox();
            this.aaLockGroupIcon2 = new EllelixEditorFramework.aaLockGroupIcon();
            this.HistoryGroupBox.SuspendLayout();
            this.aaGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // schedulerStatsAvgPeriodUnitsLabel
            // 
            this.schedulerStatsAvgPeriodUnitsLabel.Attribute = "Scheduler.StatsAvgPeriod";
            this.schedulerStatsAvgPeriodUnitsLabel.BackColor = Color.Transparent;
            this.schedulerStatsAvgPeriodUnitsLabel.Dictionary = "Ellelix:NTPlatformPrimitive9.aaDCT";
            this.schedulerStatsAvgPeriodUnitsLabel.Location = new Point(336, 330);
            this.schedulerStatsAvgPeriodUnitsLabel.Name = "schedulerStatsAvgPeriodUnitsLabel";
            this.schedulerStatsAvgPeriodUnitsLabel.PhraseID = "106";
            this.schedulerStatsAvgPeriodUnitsLabel.Size = new Size(24, 20);
            this.schedulerStatsAvgPeriodUnitsLabel.TabIndex = 17;
            this.schedulerStatsAvgPeriodUnitsLabel.Text = "ms";
            this.schedulerStatsAvgPeriodUnitsLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // schedulerStatsAvgPeriodSecurityClassificationIcon
            // 
            this.schedulerStatsAvgPeriodSecurityClassificationIcon.Attribute = "Scheduler.StatsAvgPeriod";
            this.schedulerStatsAvgPeriodSecurityClassificationIcon.BackColor = Color.Transparent;
            this.schedulerStatsAvgPeriodSecurityClassificationIcon.Cursor = Cursors.Hand;
            this.schedulerStatsAvgPeriodSecurityClassificationIcon.Image = ((Image)(resources.GetObject("schedulerStatsAvgPeriodSecurityClassificationIcon.Image")));
            this.schedulerStatsAvgPeriodSecurityClassificationIcon.Location = new Point(440, 330);
            this.schedulerStatsAvgPeriodSecurityClassificationIcon.Name = "schedulerStatsAvgPeriodSecurityClassificationIcon";
            this.schedulerStatsAvgPeriodSecurityClassificationIcon.Size = new Size(16, 20);
            this.schedulerStatsAvgPeriodSecurityClassificationIcon.TabIndex = 273;
            this.schedulerStatsAvgPeriodSecurityClassificationIcon.TabStop = false;
            // 
            // schedulerInputQueueSizeMaxAllowedLockIcon
            // 
            this.schedulerInputQueueSizeMaxAllowedLockIcon.Attribute = "Scheduler.InputQueueSizeMaxAllowed";
            this.schedulerInputQueueSizeMaxAllowedLockIcon.BackColor = Color.Transparent;
            this.schedulerInputQueueSizeMaxAllowedLockIcon.Cursor = Cursors.Hand;
            this.schedulerInputQueueSizeMaxAllowedLockIcon.Image = ((Image)(resources.GetObject("schedulerInputQueueSizeMaxAllowedLockIcon.Image")));
            this.schedulerInputQueueSizeMaxAllowedLockIcon.Location = new Point(416, 362);
            this.schedulerInputQueueSizeMaxAllowedLockIcon.Name = "schedulerInputQueueSizeMaxAllowedLockIcon";
            this.schedulerInputQueueSizeMaxAllowedLockIcon.Size = new Size(24, 24);
            this.schedulerInputQueueSizeMaxAllowedLockIcon.TabIndex = 272;
            this.schedulerInputQueueSizeMaxAllowedLockIcon.TabStop = false;
            // 
            // schedulerInputQueueSizeMaxAllowedTextBox
            // 
            this.schedulerInputQueueSizeMaxAllowedTextBox.Attribute = "Scheduler.InputQueueSizeMaxAllowed";
            this.schedulerInputQueueSizeMaxAllowedTextBox.BackColor = Color.Transparent;
            this.schedulerInputQueueSizeMaxAllowedTextBox.Location = new Point(240, 362);
            this.schedulerInputQueueSizeMaxAllowedTextBox.MaxLength = 0;
            this.schedulerInputQueueSizeMaxAllowedTextBox.Name = "schedulerInputQueueSizeMaxAllowedTextBox";
            this.schedulerInputQueueSizeMaxAllowedTextBox.Size = new Size(88, 21);
            this.schedulerInputQueueSizeMaxAllowedTextBox.TabIndex = 19;
            this.schedulerInputQueueSizeMaxAllowedTextBox.Text = "";
            // 
            // schedulerInputQueueSizeMaxAllowedLabel
            // 
            this.schedulerInputQueueSizeMaxAllowedLabel.AccessibleDescription = "";
            this.schedulerInputQueueSizeMaxAllowedLabel.Attribute = "Scheduler.InputQueueSizeMaxAllowed";
            this.schedulerInputQueueSizeMaxAllowedLabel.BackColor = Color.Transparent;
            this.schedulerInputQueueSizeMaxAllowedLabel.Dictionary = "Ellelix:NTPlatformPrimitive9.aaDCT";
            this.schedulerInputQueueSizeMaxAllowedLabel.Location = new Point(8, 362);
            this.schedulerInputQueueSizeMaxAllowedLabel.Name = "schedulerInputQueueSizeMaxAllowedLabel";
            this.schedulerInputQueueSizeMaxAllowedLabel.PhraseID = "164";
            this.schedulerInputQueueSizeMaxAllowedLabel.Size = new Size(200, 20);
            this.schedulerInputQueueSizeMaxAllowedLabel.TabIndex = 18;
            this.schedulerInputQueueSizeMaxAllowedLabel.Text = "Maximum input queue size:";
            this.schedulerInputQueueSizeMaxAllowedLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // schedulerStatsAvgPeriodLockIcon
            // 
            this.schedulerStatsAvgPeriodLockIcon.Attribute = "Scheduler.StatsAvgPeriod";
            this.schedulerStatsAvgPeriodLockIcon.BackColor = Color.Transparent;
            this.schedulerStatsAvgPeriodLockIcon.Cursor = Cursors.Hand;
            this.schedulerStatsAvgPeriodLockIcon.Image = ((Image)(resources.GetObject("schedulerStatsAvgPeriodLockIcon.Image")));
            this.schedulerStatsAvgPeriodLockIcon.Location = new Point(416, 330);
            this.schedulerStatsAvgPeriodLockIcon.Name = "schedulerStatsAvgPeriodLockIcon";
            this.schedulerStatsAvgPeriodLockIcon.Size = new Size(24, 24);
            this.schedulerStatsAvgPeriodLockIcon.TabIndex = 271;
            this.schedulerStatsAvgPeriodLockIcon.TabStop = false;
            // 
            // schedulerStatsAvgPeriodTextBox
            // 
            this.schedulerStatsAvgPeriodTextBox.Attribute = "Scheduler.StatsAvgPeriod";
            this.schedulerStatsAvgPeriodTextBox.BackColor = Color.Transparent;
            this.schedulerStatsAvgPeriodTextBox.Location = new Point(240, 330);
            this.schedulerStatsAvgPeriodTextBox.MaxLength = 0;
            this.schedulerStatsAvgPeriodTextBox.Name = "schedulerStatsAvgPeriodTextBox";
            this.schedulerStatsAvgPeriodTextBox.Size = new Size(88, 21);
            this.schedulerStatsAvgPeriodTextBox.TabIndex = 16;
            this.schedulerStatsAvgPeriodTextBox.Text = "";
            // 
            // schedulerStatsAvgPeriodLabel
            // 
            this.schedulerStatsAvgPeriodLabel.AccessibleDescription = "";
            this.schedulerStatsAvgPeriodLabel.Attribute = "Scheduler.StatsAvgPeriod";
            this.schedulerStatsAvgPeriodLabel.BackColor = Color.Transparent;
            this.schedulerStatsAvgPeriodLabel.Dictionary = "Ellelix:NTPlatformPrimitive9.aaDCT";
            this.schedulerStatsAvgPeriodLabel.Location = new Point(8, 330);
            this.schedulerStatsAvgPeriodLabel.Name = "schedulerStatsAvgPeriodLabel";
            this.schedulerStatsAvgPeriodLabel.PhraseID = "107";
            this.schedulerStatsAvgPeriodLabel.Size = new Size(200, 20);
            this.schedulerStatsAvgPeriodLabel.TabIndex = 15;
            this.schedulerStatsAvgPeriodLabel.Text = "Statistics average period:";
            this.schedulerStatsAvgPeriodLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // engineAlarmThrottleLimitSecurityClassificationIcon
            // 
            this.engineAlarmThrottleLimitSecurityClassificationIcon.Attribute = "Engine.AlarmThrottleLimit";
            this.engineAlarmThrottleLimitSecurityClassificationIcon.BackColor = Color.Transparent;
            this.engineAlarmThrottleLimitSecurityClassificationIcon.Cursor = Cursors.Hand;
            this.engineAlarmThrottleLimitSecurityClassificationIcon.Image = ((Image)(resources.GetObject("engineAlarmThrottleLimitSecurityClassificationIcon.Image")));
            this.engineAlarmThrottleLimitSecurityClassificationIcon.Location = new Point(440, 298);
            this.engineAlarmThrottleLimitSecurityClassificationIcon.Name = "engineAlarmThrottleLimitSecurityClassificationIcon";
            this.engineAlarmThrottleLimitSecurityClassificationIcon.Size = new Size(16, 20);
            this.engineAlarmThrottleLimitSecurityClassificationIcon.TabIndex = 270;
            this.engineAlarmThrottleLimitSecurityClassificationIcon.TabStop = false;
            // 
            // engineAlarmThrottleLimitLockIcon
            // 
            this.engineAlarmThrottleLimitLockIcon.Attribute = "Engine.AlarmThrottleLimit";
            this.engineAlarmThrottleLimitLockIcon.BackColor = Color.Transparent;
            this.engineAlarmThrottleLimitLockIcon.Cursor = Cursors.Hand;
            this.engineAlarmThrottleLimitLockIcon.Image = ((Image)(resources.GetObject("engineAlarmThrottleLimitLockIcon.Image")));
            this.engineAlarmThrottleLimitLockIcon.Location = new Point(416, 298);
            this.engineAlarmThrottleLimitLockIcon.Name = "engineAlarmThrottleLimitLockIcon";
            this.engineAlarmThrottleLimitLockIcon.Size = new Size(24, 24);
            this.engineAlarmThrottleLimitLockIcon.TabIndex = 269;
            this.engineAlarmThrottleLimitLockIcon.TabStop = false;
            // 
            // engineAlarmThrottleLimitTextBox
            // 
            this.engineAlarmThrottleLimitTextBox.Attribute = "Engine.AlarmThrottleLimit";
            this.engineAlarmThrottleLimitTextBox.BackColor = Color.Transparent;
            this.engineAlarmThrottleLimitTextBox.Location = new Point(240, 298);
            this.engineAlarmThrottleLimitTextBox.MaxLength = 0;
            this.engineAlarmThrottleLimitTextBox.Name = "engineAlarmThrottleLimitTextBox";
            this.engineAlarmThrottleLimitTextBox.Size = new Size(88, 21);
            this.engineAlarmThrottleLimitTextBox.TabIndex = 13;
            this.engineAlarmThrottleLimitTextBox.Text = "";
            // 
            // engineAlarmThrottleLimitLabel
            // 
            this.engineAlarmThrottleLimitLabel.AccessibleDescription = "";
            this.engineAlarmThrottleLimitLabel.Attribute = "Engine.AlarmThrottleLimit";
            this.engineAlarmThrottleLimitLabel.BackColor = Color.Transparent;
            this.engineAlarmThrottleLimitLabel.Dictionary = "Ellelix:NTPlatformPrimitive9.aaDCT";
            this.engineAlarmThrottleLimitLabel.Location = new Point(8, 298);
            this.engineAlarmThrottleLimitLabel.Name = "engineAlarmThrottleLimitLabel";
            this.engineAlarmThrottleLimitLabel.PhraseID = "155";
            this.engineAlarmThrottleLimitLabel.Size = new Size(200, 20);
            this.engineAlarmThrottleLimitLabel.TabIndex = 12;
            this.engineAlarmThrottleLimitLabel.Text = "Alarm throttle limit:";
            this.engineAlarmThrottleLimitLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // schedulerCheckpointPeriodUnitsLabel
            // 
            this.schedulerCheckpointPeriodUnitsLabel.Attribute = "Scheduler.CheckpointPeriod";
            this.schedulerCheckpointPeriodUnitsLabel.BackColor = Color.Transparent;
            this.schedulerCheckpointPeriodUnitsLabel.Dictionary = "Ellelix:NTPlatformPrimitive9.aaDCT";
            this.schedulerCheckpointPeriodUnitsLabel.Location = new Point(336, 266);
            this.schedulerCheckpointPeriodUnitsLabel.Name = "schedulerCheckpointPeriodUnitsLabel";
            this.schedulerCheckpointPeriodUnitsLabel.PhraseID = "106";
            this.schedulerCheckpointPeriodUnitsLabel.Size = new Size(24, 20);
            this.schedulerCheckpointPeriodUnitsLabel.TabIndex = 11;
            this.schedulerCheckpointPeriodUnitsLabel.Text = "ms";
            this.schedulerCheckpointPeriodUnitsLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // schedulerCheckpointPeriodSecurityClassificationIcon
            // 
            this.schedulerCheckpointPeriodSecurityClassificationIcon.Attribute = "Scheduler.CheckpointPeriod";
            this.schedulerCheckpointPeriodSecurityClassificationIcon.BackColor = Color.Transparent;
            this.schedulerCheckpointPeriodSecurityClassificationIcon.Cursor = Cursors.Hand;
            this.schedulerCheckpointPeriodSecurityClassificationIcon.Image = ((Image)(resources.GetObject("schedulerCheckpointPeriodSecurityClassificationIcon.Image")));
            this.schedulerCheckpointPeriodSecurityClassificationIcon.Location = new Point(440, 266);
            this.schedulerCheckpointPeriodSecurityClassificationIcon.Name = "schedulerCheckpointPeriodSecurityClassificationIcon";
            this.schedulerCheckpointPeriodSecurityClassificationIcon.Size = new Size(16, 20);
            this.schedulerCheckpointPeriodSecurityClassificationIcon.TabIndex = 268;
            this.schedulerCheckpointPeriodSecurityClassificationIcon.TabStop = false;
            // 
            // schedulerCheckpointPeriodLockIcon
            // 
            this.schedulerCheckpointPeriodLockIcon.Attribute = "Scheduler.CheckpointPeriod";
            this.schedulerCheckpointPeriodLockIcon.BackColor = Color.Transparent;
            this.schedulerCheckpointPeriodLockIcon.Cursor = Cursors.Hand;
            this.schedulerCheckpointPeriodLockIcon.Image = ((Image)(resources.GetObject("schedulerCheckpointPeriodLockIcon.Image")));
            this.schedulerCheckpointPeriodLockIcon.Location = new Point(416, 266);
            this.schedulerCheckpointPeriodLockIcon.Name = "schedulerCheckpointPeriodLockIcon";
            this.schedulerCheckpointPeriodLockIcon.Size = new Size(24, 24);
            this.schedulerCheckpointPeriodLockIcon.TabIndex = 267;
            this.schedulerCheckpointPeriodLockIcon.TabStop = false;
            // 
            // schedulerCheckpointPeriodTextBox
            // 
            this.schedulerCheckpointPeriodTextBox.Attribute = "Scheduler.CheckpointPeriod";
            this.schedulerCheckpointPeriodTextBox.BackColor = Color.Transparent;
            this.schedulerCheckpointPeriodTextBox.Location = new Point(240, 266);
            this.schedulerCheckpointPeriodTextBox.MaxLength = 0;
            this.schedulerCheckpointPeriodTextBox.Name = "schedulerCheckpointPeriodTextBox";
            this.schedulerCheckpointPeriodTextBox.Size = new Size(88, 21);
            this.schedulerCheckpointPeriodTextBox.TabIndex = 10;
            this.schedulerCheckpointPeriodTextBox.Text = "";
            // 
            // schedulerCheckpointPeriodLabel
            // 
            this.schedulerCheckpointPeriodLabel.AccessibleDescription = "";
            this.schedulerCheckpointPeriodLabel.Attribute = "Scheduler.CheckpointPeriod";
            this.schedulerCheckpointPeriodLabel.BackColor = Color.Transparent;
            this.schedulerCheckpointPeriodLabel.Dictionary = "Ellelix:NTPlatformPrimitive9.aaDCT";
            this.schedulerCheckpointPeriodLabel.Location = new Point(8, 266);
            this.schedulerCheckpointPeriodLabel.Name = "schedulerCheckpointPeriodLabel";
            this.schedulerCheckpointPeriodLabel.PhraseID = "191";
            this.schedulerCheckpointPeriodLabel.Size = new Size(200, 20);
            this.schedulerCheckpointPeriodLabel.TabIndex = 9;
            this.schedulerCheckpointPeriodLabel.Text = "Checkpoint period:";
            this.schedulerCheckpointPeriodLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // engineAsynchScriptThreadMaxLockIcon
            // 
            this.engineAsynchScriptThreadMaxLockIcon.Attribute = "Engine.AsyncScriptThreadMax";
            this.engineAsynchScriptThreadMaxLockIcon.BackColor = Color.Transparent;
            this.engineAsynchScriptThreadMaxLockIcon.Cursor = Cursors.Hand;
            this.engineAsynchScriptThreadMaxLockIcon.Image = ((Image)(resources.GetObject("engineAsynchScriptThreadMaxLockIcon.Image")));
            this.engineAsynchScriptThreadMaxLockIcon.Location = new Point(408, 40);
            this.engineAsynchScriptThreadMaxLockIcon.Name = "engineAsynchScriptThreadMaxLockIcon";
            this.engineAsynchScriptThreadMaxLockIcon.Size = new Size(24, 24);
            this.engineAsynchScriptThreadMaxLockIcon.TabIndex = 266;
            this.engineAsynchScriptThreadMaxLockIcon.TabStop = false;
            // 
            // engineAsynchScriptThreadMaxTextBox
            // 
            this.engineAsynchScriptThreadMaxTextBox.Attribute = "Engine.AsyncScriptThreadMax";
            this.engineAsynchScriptThreadMaxTextBox.BackColor = Color.Transparent;
            this.engineAsynchScriptThreadMaxTextBox.Location = new Point(232, 40);
            this.engineAsynchScriptThreadMaxTextBox.MaxLength = 0;
            this.engineAsynchScriptThreadMaxTextBox.Name = "engineAsynchScriptThreadMaxTextBox";
            this.engineAsynchScriptThreadMaxTextBox.Size = new Size(88, 21);
            this.engineAsynchScriptThreadMaxTextBox.TabIndex = 10;
            this.engineAsynchScriptThreadMaxTextBox.Text = "";
            // 
            // engineAsynchScriptThreadMaxLabel
            // 
            this.engineAsynchScriptThreadMaxLabel.AccessibleDescription = "";
            this.engineAsynchScriptThreadMaxLabel.Attribute = "Engine.AsyncScriptThreadMax";
            this.engineAsynchScriptThreadMaxLabel.BackColor = Color.Transparent;
            this.engineAsynchScriptThreadMaxLabel.Dictionary = "Ellelix:NTPlatformPrimitive9.aaDCT";
            this.engineAsynchScriptThreadMaxLabel.Location = new Point(16, 40);
            this.engineAsynchScriptThreadMaxLabel.Name = "engineAsynchScriptThreadMaxLabel";
            this.engineAsynchScriptThreadMaxLabel.PhraseID = "190";
            this.engineAsynchScriptThreadMaxLabel.Size = new Size(208, 20);
            this.engineAsynchScriptThreadMaxLabel.TabIndex = 9;
            this.engineAsynchScriptThreadMaxLabel.Text = "Maximum asynchronous thread count:";
            this.engineAsynchScriptThreadMaxLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // engineScriptExecutionTimeoutLimitSecurityClassificationIcon
            // 
            this.engineScriptExecutionTimeoutLimitSecurityClassificationIcon.Attribute = "Engine.ScriptExecuteTimeout.Limit";
            this.engineScriptExecutionTimeoutLimitSecurityClassificationIcon.BackColor = Color.Transparent;
            this.engineScriptExecutionTimeoutLimitSecurityClassificationIcon.Cursor = Cursors.Hand;
            this.engineScriptExecutionTimeoutLimitSecurityClassificationIcon.Image = ((Image)(resources.GetObject("engineScriptExecutionTimeoutLimitSecurityClassificationIcon.Image")));
            this.engineScriptExecutionTimeoutLimitSecurityClassificationIcon.Location = new Point(432, 16);
            this.engineScriptExecutionTimeoutLimitSecurityClassificationIcon.Name = "engineScriptExecutionTimeoutLimitSecurityClassificationIcon";
            this.engineScriptExecutionTimeoutLimitSecurityClassificationIcon.Size = new Size(20, 20);
            this.engineScriptExecutionTimeoutLimitSecurityClassificationIcon.TabIndex = 265;
            this.engineScriptExecutionTimeoutLimitSecurityClassificationIcon.TabStop = false;
            // 
            // engineScriptExecutionTimeoutLimitLockIcon
            // 
            this.engineScriptExecutionTimeoutLimitLockIcon.Attribute = "Engine.ScriptExecuteTimeout.Limit";
            this.engineScriptExecutionTimeoutLimitLockIcon.BackColor = Color.Transparent;
            this.engineScriptExecutionTimeoutLimitLockIcon.Cursor = Cursors.Hand;
            this.engineScriptExecutionTimeoutLimitLockIcon.Image = ((Image)(resources.GetObject("engineScriptExecutionTimeoutLimitLockIcon.Image")));
            this.engineScriptExecutionTimeoutLimitLockIcon.Location = new Point(408, 16);
            this.engineScriptExecutionTimeoutLimitLockIcon.Name = "engineScriptExecutionTimeoutLimitLockIcon";
            this.engineScriptExecutionTimeoutLimitLockIcon.Size = new Size(24, 24);
            this.engineScriptExecutionTimeoutLimitLockIcon.TabIndex = 264;
            this.engineScriptExecutionTimeoutLimitLockIcon.TabStop = false;
            // 
            // engineScriptExecutionTimeoutLimitTextBox
            // 
            this.engineScriptExecutionTimeoutLimitTextBox.Attribute = "Engine.ScriptExecuteTimeout.Limit";
            this.engineScriptExecutionTimeoutLimitTextBox.BackColor = Color.Transparent;
            this.engineScriptExecutionTimeoutLimitTextBox.Location = new Point(232, 16);
            this.engineScriptExecutionTimeoutLimitTextBox.MaxLength = 0;
            this.engineScriptExecutionTimeoutLimitTextBox.Name = "engineScriptExecutionTimeoutLimitTextBox";
            this.engineScriptExecutionTimeoutLimitTextBox.Size = new Size(88, 21);
            this.engineScriptExecutionTimeoutLimitTextBox.TabIndex = 1;
            this.engineScriptExecutionTimeoutLimitTextBox.Text = "";
            // 
            // engineScriptExecutionTimeoutLimitLabel
            // 
            this.engineScriptExecutionTimeoutLimitLabel.AccessibleDescription = "";
            this.engineScriptExecutionTimeoutLimitLabel.Attribute = "Engine.ScriptExecuteTimeout.Limit";
            this.engineScriptExecutionTimeoutLimitLabel.BackColor = Color.Transparent;
            this.engineScriptExecutionTimeoutLimitLabel.Dictionary = "Ellelix:NTPlatformPrimitive9.aaDCT";
            this.engineScriptExecutionTimeoutLimitLabel.Location = new Point(16, 16);
            this.engineScriptExecutionTimeoutLimitLabel.Name = "engineScriptExecutionTimeoutLimitLabel";
            this.engineScriptExecutionTimeoutLimitLabel.PhraseID = "159";
            this.engineScriptExecutionTimeoutLimitLabel.Size = new Size(200, 20);
            this.engineScriptExecutionTimeoutLimitLabel.TabIndex = 0;
            this.engineScriptExecutionTimeoutLimitLabel.Text = "Maximum time for scripts to execute:";
            this.engineScriptExecutionTimeoutLimitLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // HistoryGroupBox
            // 
            this.HistoryGroupBox.Attribute = null;
            this.HistoryGroupBox.BackColor = Color.Transparent;
            this.HistoryGroupBox.Controls.Add(this.nodeBrowserButton);
            this.HistoryGroupBox.Controls.Add(this.aaLockIcon1);
            this.HistoryGroupBox.Controls.Add(this.aaCheckBox1);
            this.HistoryGroupBox.Controls.Add(this.HistoryLockGroupIcon);
            this.HistoryGroupBox.Controls.Add(this.engineHistorianStoreFwdDeletionThresholdUnitsLabel);
            this.HistoryGroupBox.Controls.Add(this.engineHistorianStoreFwdDeletionThresholdLockIcon);
            this.HistoryGroupBox.Controls.Add(this.engineHistorianStoreFwdDeletionThresholdTextBox);
            this.HistoryGroupBox.Controls.Add(this.engineHistorianStoreFwdDeletionThresholdLabel);
            this.HistoryGroupBox.Controls.Add(this.engineHistorianSecurityClassificationIcon);
            this.HistoryGroupBox.Controls.Add(this.engineHistorianLockIcon);
            this.HistoryGroupBox.Controls.Add(this.engineHistorianTextBox);
            this.HistoryGroupBox.Controls.Add(this.engineHistorianLabel);
            this.HistoryGroupBox.Dictionary = "Ellelix:NTPlatformPrimitive9.aaDCT";
            this.HistoryGroupBox.Location = new Point(4, 74);
            this.HistoryGroupBox.Name = "HistoryGroupBox";
            this.HistoryGroupBox.PhraseID = "165";
            this.HistoryGroupBox.Size = new Size(501, 104);
            this.HistoryGroupBox.TabIndex = 7;
            this.HistoryGroupBox.TabStop = false;
            this.HistoryGroupBox.Text = "History";
            // 
            // nodeBrowserButton
            // 
            this.nodeBrowserButton.Attribute = "Engine.Historian.Connection";
            this.nodeBrowserButton.BackColor = SystemColors.Control;
            this.nodeBrowserButton.Dictionary = null;
            this.nodeBrowserButton.Location = new Point(376, 40);
            this.nodeBrowserButton.Name = "nodeBrowserButton";
            this.nodeBrowserButton.PhraseID = null;
            this.nodeBrowserButton.Size = new Size(24, 21);
            this.nodeBrowserButton.TabIndex = 3;
            this.nodeBrowserButton.Text = "...";
            this.nodeBrowserButton.Click += new System.EventHandler(this.nodeBrowserButton_Click);
            // 
            // aaLockIcon1
            // 
            this.aaLockIcon1.Attribute = "Engine.Historian.Enabled";
            this.aaLockIcon1.BackColor = Color.Transparent;
            this.aaLockIcon1.Cursor = Cursors.Hand;
            this.aaLockIcon1.Image = ((Image)(resources.GetObject("aaLockIcon1.Image")));
            this.aaLockIcon1.Location = new Point(408, 16);
            this.aaLockIcon1.Name = "aaLockIcon1";
            this.aaLockIcon1.Size = new Size(20, 20);
            this.aaLockIcon1.TabIndex = 127;
            this.aaLockIcon1.TabStop = false;
            // 
            // aaCheckBox1
            // 
            this.aaCheckBox1.Attribute = "Engine.Historian.Enabled";
            this.aaCheckBox1.BackColor = Color.Transparent;
            this.aaCheckBox1.Dictionary = null;
            this.aaCheckBox1.FlatStyle = FlatStyle.System;
            this.aaCheckBox1.Location = new Point(8, 16);
            this.aaCheckBox1.Name = "aaCheckBox1";
            this.aaCheckBox1.PhraseID = null;
            this.aaCheckBox1.Size = new Size(160, 20);
            this.aaCheckBox1.TabIndex = 0;
            this.aaCheckBox1.Text = "Enable storage to historian";
            // 
            // HistoryLockGroupIcon
            // 
            this.HistoryLockGroupIcon.BackColor = Color.Transparent;
            this.HistoryLockGroupIcon.Cursor = Cursors.Hand;
            this.HistoryLockGroupIcon.Image = ((Image)(resources.GetObject("HistoryLockGroupIcon.Image")));
            this.HistoryLockGroupIcon.Location = new Point(43, -3);
            this.HistoryLockGroupIcon.Name = "HistoryLockGroupIcon";
            this.HistoryLockGroupIcon.Size = new Size(20, 20);
            this.HistoryLockGroupIcon.TabIndex = 125;
            this.HistoryLockGroupIcon.TabStop = false;
            // 
            // engineHistorianStoreFwdDeletionThresholdUnitsLabel
            // 
            this.engineHistorianStoreFwdDeletionThresholdUnitsLabel.Attribute = "Engine.Historian.StoreFwdDeletionThreshold";
            this.engineHistorianStoreFwdDeletionThresholdUnitsLabel.BackColor = Color.Transparent;
            this.engineHistorianStoreFwdDeletionThresholdUnitsLabel.Dictionary = "Ellelix:NTPlatformPrimitive9.aaDCT";
            this.engineHistorianStoreFwdDeletionThresholdUnitsLabel.Location = new Point(376, 72);
            this.engineHistorianStoreFwdDeletionThresholdUnitsLabel.Name = "engineHistorianStoreFwdDeletionThresholdUnitsLabel";
            this.engineHistorianStoreFwdDeletionThresholdUnitsLabel.PhraseID = "104";
            this.engineHistorianStoreFwdDeletionThresholdUnitsLabel.Size = new Size(24, 20);
            this.engineHistorianStoreFwdDeletionThresholdUnitsLabel.TabIndex = 8;
            this.engineHistorianStoreFwdDeletionThresholdUnitsLabel.Text = "MB";
            this.engineHistorianStoreFwdDeletionThresholdUnitsLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // engineHistorianStoreFwdDeletionThresholdLockIcon
            // 
            this.engineHistorianStoreFwdDeletionThresholdLockIcon.Attribute = "Engine.Historian.StoreFwdDeletionThreshold";
            this.engineHistorianStoreFwdDeletionThresholdLockIcon.BackColor = Color.Transparent;
            this.engineHistorianStoreFwdDeletionThresholdLockIcon.Cursor = Cursors.Hand;
            this.engineHistorianStoreFwdDeletionThresholdLockIcon.Image = ((Image)(resources.GetObject("engineHistorianStoreFwdDeletionThresholdLockIcon.Image")));
            this.engineHistorianStoreFwdDeletionThresholdLockIcon.Location = new Point(408, 72);
            this.engineHistorianStoreFwdDeletionThresholdLockIcon.Name = "engineHistorianStoreFwdDeletionThresholdLockIcon";
            this.engineHistorianStoreFwdDeletionThresholdLockIcon.Size = new Size(24, 24);
            this.engineHistorianStoreFwdDeletionThresholdLockIcon.TabIndex = 123;
            this.engineHistorianStoreFwdDeletionThresholdLockIcon.TabStop = false;
            // 
            // engineHistorianStoreFwdDeletionThresholdTextBox
            // 
            this.engineHistorianStoreFwdDeletionThresholdTextBox.Attribute = "Engine.Historian.StoreFwdDeletionThreshold";
            this.engineHistorianStoreFwdDeletionThresholdTextBox.BackColor = Color.Transparent;
            this.engineHistorianStoreFwdDeletionThresholdTextBox.Location = new Point(232, 72);
            this.engineHistorianStoreFwdDeletionThresholdTextBox.MaxLength = 0;
            this.engineHistorianStoreFwdDeletionThresholdTextBox.Name = "engineHistorianStoreFwdDeletionThresholdTextBox";
            this.engineHistorianStoreFwdDeletionThresholdTextBox.Size = new Size(136, 21);
            this.engineHistorianStoreFwdDeletionThresholdTextBox.TabIndex = 7;
            this.engineHistorianStoreFwdDeletionThresholdTextBox.Text = "";
            // 
            // engineHistorianStoreFwdDeletionThresholdLabel
            // 
            this.engineHistorianStoreFwdDeletionThresholdLabel.AccessibleDescription = "";
            this.engineHistorianStoreFwdDeletionThresholdLabel.Attribute = "Engine.Historian.StoreFwdDeletionThreshold";
            this.engineHistorianStoreFwdDeletionThresholdLabel.BackColor = Color.Transparent;
            this.engineHistorianStoreFwdDeletionThresholdLabel.Dictionary = "Ellelix:NTPlatformPrimitive9.aaDCT";
            this.engineHistorianStoreFwdDeletionThresholdLabel.Location = new Point(24, 72);
            this.engineHistorianStoreFwdDeletionThresholdLabel.Name = "engineHistorianStoreFwdDeletionThresholdLabel";
            this.engineHistorianStoreFwdDeletionThresholdLabel.PhraseID = "185";
            this.engineHistorianStoreFwdDeletionThresholdLabel.Size = new Size(208, 20);
            this.engineHistorianStoreFwdDeletionThresholdLabel.TabIndex = 6;
            this.engineHistorianStoreFwdDeletionThresholdLabel.Text = "Store forward deletion threshold:";
            this.engineHistorianStoreFwdDeletionThresholdLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // engineHistorianSecurityClassificationIcon
            // 
            this.engineHistorianSecurityClassificationIcon.Attribute = "Engine.Historian.Connection";
            this.engineHistorianSecurityClassificationIcon.BackColor = Color.Transparent;
            this.engineHistorianSecurityClassificationIcon.Cursor = Cursors.Hand;
            this.engineHistorianSecurityClassificationIcon.Image = ((Image)(resources.GetObject("engineHistorianSecurityClassificationIcon.Image")));
            this.engineHistorianSecurityClassificationIcon.Location = new Point(432, 40);
            this.engineHistorianSecurityClassificationIcon.Name = "engineHistorianSecurityClassificationIcon";
            this.engineHistorianSecurityClassificationIcon.Size = new Size(20, 20);
            this.engineHistorianSecurityClassificationIcon.TabIndex = 117;
            this.engineHistorianSecurityClassificationIcon.TabStop = false;
            // 
            // engineHistorianLockIcon
            // 
            this.engineHistorianLockIcon.Attribute = "Engine.Historian.Connection";
            this.engineHistorianLockIcon.BackColor = Color.Transparent;
            this.engineHistorianLockIcon.Cursor = Cursors.Hand;
            this.engineHistorianLockIcon.Image = ((Image)(resources.GetObject("engineHistorianLockIcon.Image")));
            this.engineHistorianLockIcon.Location = new Point(408, 40);
            this.engineHistorianLockIcon.Name = "engineHistorianLockIcon";
            this.engineHistorianLockIcon.Size = new Size(24, 24);
            this.engineHistorianLockIcon.TabIndex = 116;
            this.engineHistorianLockIcon.TabStop = false;
            // 
            // engineHistorianTextBox
            // 
            this.engineHistorianTextBox.Attribute = "Engine.Historian.Connection";
            this.engineHistorianTextBox.BackColor = Color.Transparent;
            this.engineHistorianTextBox.Location = new Point(232, 40);
            this.engineHistorianTextBox.MaxLength = 0;
            this.engineHistorianTextBox.Name = "engineHistorianTextBox";
            this.engineHistorianTextBox.Size = new Size(136, 21);
            this.engineHistorianTextBox.TabIndex = 2;
            this.engineHistorianTextBox.Text = "";
            // 
            // engineHistorianLabel
            // 
            this.engineHistorianLabel.AccessibleDescription = "";
            this.engineHistorianLabel.Attribute = "Engine.Historian.Connection";
            this.engineHistorianLabel.BackColor = Color.Transparent;
            this.engineHistorianLabel.Dictionary = "Ellelix:NTPlatformPrimitive9.aaDCT";
            this.engineHistorianLabel.Location = new Point(24, 40);
            this.engineHistorianLabel.Name = "engineHistorianLabel";
            this.engineHistorianLabel.PhraseID = "182";
            this.engineHistorianLabel.Size = new Size(208, 20);
            this.engineHistorianLabel.TabIndex = 1;
            this.engineHistorianLabel.Text = "Historian:";
            this.engineHistorianLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // schedulerScanPeriodUnitsLabel
            // 
            this.schedulerScanPeriodUnitsLabel.Attribute = "Scheduler.ScanPeriod";
            this.schedulerScanPeriodUnitsLabel.BackColor = Color.Transparent;
            this.schedulerScanPeriodUnitsLabel.Dictionary = "Ellelix:NTPlatformPrimitive9.aaDCT";
            this.schedulerScanPeriodUnitsLabel.Location = new Point(232, 42);
            this.schedulerScanPeriodUnitsLabel.Name = "schedulerScanPeriodUnitsLabel";
            this.schedulerScanPeriodUnitsLabel.PhraseID = "106";
            this.schedulerScanPeriodUnitsLabel.Size = new Size(24, 20);
            this.schedulerScanPeriodUnitsLabel.TabIndex = 5;
            this.schedulerScanPeriodUnitsLabel.Text = "ms";
            this.schedulerScanPeriodUnitsLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // schedulerScanPeriodSecurityClassificationIcon
            // 
            this.schedulerScanPeriodSecurityClassificationIcon.Attribute = "Scheduler.ScanPeriod";
            this.schedulerScanPeriodSecurityClassificationIcon.BackColor = Color.Transparent;
            this.schedulerScanPeriodSecurityClassificationIcon.Cursor = Cursors.Hand;
            this.schedulerScanPeriodSecurityClassificationIcon.Image = ((Image)(resources.GetObject("schedulerScanPeriodSecurityClassificationIcon.Image")));
            this.schedulerScanPeriodSecurityClassificationIcon.Location = new Point(304, 42);
            this.schedulerScanPeriodSecurityClassificationIcon.Name = "schedulerScanPeriodSecurityClassificationIcon";
            this.schedulerScanPeriodSecurityClassificationIcon.Size = new Size(20, 20);
            this.schedulerScanPeriodSecurityClassificationIcon.TabIndex = 259;
            this.schedulerScanPeriodSecurityClassificationIcon.TabStop = false;
            // 
            // schedulerScanPeriodLockIcon
            // 
            this.schedulerScanPeriodLockIcon.Attribute = "Scheduler.ScanPeriod";
            this.schedulerScanPeriodLockIcon.BackColor = Color.Transparent;
            this.schedulerScanPeriodLockIcon.Cursor = Cursors.Hand;
            this.schedulerScanPeriodLockIcon.Image = ((Image)(resources.GetObject("schedulerScanPeriodLockIcon.Image")));
            this.schedulerScanPeriodLockIcon.Location = new Point(280, 42);
            this.schedulerScanPeriodLockIcon.Name = "schedulerScanPeriodLockIcon";
            this.schedulerScanPeriodLockIcon.Size = new Size(20, 20);
            this.schedulerScanPeriodLockIcon.TabIndex = 258;
            this.schedulerScanPeriodLockIcon.TabStop = false;
            // 
            // schedulerScanPeriodTextBox
            // 
            this.schedulerScanPeriodTextBox.Attribute = "Scheduler.ScanPeriod";
            this.schedulerScanPeriodTextBox.BackColor = Color.Transparent;
            this.schedulerScanPeriodTextBox.Location = new Point(128, 42);
            this.schedulerScanPeriodTextBox.MaxLength = 0;
            this.schedulerScanPeriodTextBox.Name = "schedulerScanPeriodTextBox";
            this.schedulerScanPeriodTextBox.Size = new Size(96, 21);
            this.schedulerScanPeriodTextBox.TabIndex = 4;
            this.schedulerScanPeriodTextBox.Text = "";
            // 
            // schedulerScanPeriodLabel
            // 
            this.schedulerScanPeriodLabel.Attribute = "Scheduler.ScanPeriod";
            this.schedulerScanPeriodLabel.BackColor = Color.Transparent;
            this.schedulerScanPeriodLabel.Dictionary = "Ellelix:NTPlatformPrimitive9.aaDCT";
            this.schedulerScanPeriodLabel.Location = new Point(8, 42);
            this.schedulerScanPeriodLabel.Name = "schedulerScanPeriodLabel";
            this.schedulerScanPeriodLabel.PhraseID = "163";
            this.schedulerScanPeriodLabel.Size = new Size(100, 20);
            this.schedulerScanPeriodLabel.TabIndex = 3;
            this.schedulerScanPeriodLabel.Text = "Scan period:";
            this.schedulerScanPeriodLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // engineStartupTypeComboBox
            // 
            this.engineStartupTypeComboBox.Attribute = "Engine.StartupType";
            this.engineStartupTypeComboBox.BackColor = Color.Transparent;
            this.engineStartupTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.engineStartupTypeComboBox.Location = new Point(128, 8);
            this.engineStartupTypeComboBox.Name = "engineStartupTypeComboBox";
            this.engineStartupTypeComboBox.Size = new Size(100, 21);
            this.engineStartupTypeComboBox.TabIndex = 1;
            // 
            // engineStartupTypeSecurityClassificationIcon
            // 
            this.engineStartupTypeSecurityClassificationIcon.Attribute = "Engine.StartupType";
            this.engineStartupTypeSecurityClassificationIcon.BackColor = Color.Transparent;
            this.engineStartupTypeSecurityClassificationIcon.Cursor = Cursors.Hand;
            this.engineStartupTypeSecurityClassificationIcon.Image = ((Image)(resources.GetObject("engineStartupTypeSecurityClassificationIcon.Image")));
            this.engineStartupTypeSecurityClassificationIcon.Location = new Point(304, 8);
            this.engineStartupTypeSecurityClassificationIcon.Name = "engineStartupTypeSecurityClassificationIcon";
            this.engineStartupTypeSecurityClassificationIcon.Size = new Size(20, 20);
            this.engineStartupTypeSecurityClassificationIcon.TabIndex = 280;
            this.engineStartupTypeSecurityClassificationIcon.TabStop = false;
            // 
            // engineStartupTypeLockIcon
            // 
            this.engineStartupTypeLockIcon.Attribute = "Engine.StartupType";
            this.engineStartupTypeLockIcon.BackColor = Color.Transparent;
            this.engineStartupTypeLockIcon.Cursor = Cursors.Hand;
            this.engineStartupTypeLockIcon.Image = ((Image)(resources.GetObject("engineStartupTypeLockIcon.Image")));
            this.engineStartupTypeLockIcon.Location = new Point(280, 8);
            this.engineStartupTypeLockIcon.Name = "engineStartupTypeLockIcon";
            this.engineStartupTypeLockIcon.Size = new Size(20, 20);
            this.engineStartupTypeLockIcon.TabIndex = 279;
            this.engineStartupTypeLockIcon.TabStop = false;
            // 
            // engineStartupTypeLabel
            // 
            this.engineStartupTypeLabel.Attribute = "Engine.StartupType";
            this.engineStartupTypeLabel.BackColor = Color.Transparent;
            this.engineStartupTypeLabel.Dictionary = "Ellelix:NTPlatformPrimitive9.aaDCT";
            this.engineStartupTypeLabel.Location = new Point(8, 8);
            this.engineStartupTypeLabel.Name = "engineStartupTypeLabel";
            this.engineStartupTypeLabel.PhraseID = "156";
            this.engineStartupTypeLabel.Size = new Size(112, 20);
            this.engineStartupTypeLabel.TabIndex = 0;
            this.engineStartupTypeLabel.Text = "Engine startup type:";
            this.engineStartupTypeLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // aaLabel1
            // 
            this.aaLabel1.Attribute = "Engine.ScriptExecuteTimeout.Limit";
            this.aaLabel1.BackColor = Color.Transparent;
            this.aaLabel1.Dictionary = "Ellelix:NTPlatformPrimitive9.aaDCT";
            this.aaLabel1.Location = new Point(328, 16);
            this.aaLabel1.Name = "aaLabel1";
            this.aaLabel1.PhraseID = "106";
            this.aaLabel1.Size = new Size(24, 20);
            this.aaLabel1.TabIndex = 2;
            this.aaLabel1.Text = "ms";
            this.aaLabel1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // aaLabel2
            // 
            this.aaLabel2.Attribute = "Engine.AlarmThrottleLimit";
            this.aaLabel2.BackColor = Color.Transparent;
            this.aaLabel2.Dictionary = "Ellelix:NTPlatformPrimitive9.aaDCT";
            this.aaLabel2.Location = new Point(336, 298);
            this.aaLabel2.Name = "aaLabel2";
            this.aaLabel2.PhraseID = "193";
            this.aaLabel2.Size = new Size(48, 20);
            this.aaLabel2.TabIndex = 14;
            this.aaLabel2.Text = "alarms/s";
            this.aaLabel2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // aaLabel3
            // 
            this.aaLabel3.Attribute = "Engine.AsyncScriptThreadMax";
            this.aaLabel3.BackColor = Color.Transparent;
            this.aaLabel3.Dictionary = "Ellelix:NTPlatformPrimitive9.aaDCT";
            this.aaLabel3.Location = new Point(328, 40);
            this.aaLabel3.Name = "aaLabel3";
            this.aaLabel3.PhraseID = "192";
            this.aaLabel3.Size = new Size(48, 20);
            this.aaLabel3.TabIndex = 11;
            this.aaLabel3.Text = "threads";
            this.aaLabel3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // aaLabel4
            // 
            this.aaLabel4.Attribute = "Scheduler.InputQueueSizeMaxAllowed";
            this.aaLabel4.BackColor = Color.Transparent;
            this.aaLabel4.Dictionary = "Ellelix:NTPlatformPrimitive9.aaDCT";
            this.aaLabel4.Location = new Point(336, 362);
            this.aaLabel4.Name = "aaLabel4";
            this.aaLabel4.PhraseID = "104";
            this.aaLabel4.Size = new Size(24, 20);
            this.aaLabel4.TabIndex = 20;
            this.aaLabel4.Text = "MB";
            this.aaLabel4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // aaGroupBox2
            // 
            this.aaGroupBox2.Attribute = null;
            this.aaGroupBox2.BackColor = Color.Transparent;
            this.aaGroupBox2.Controls.Add(this.aaLockGroupIcon2);
            this.aaGroupBox2.Controls.Add(this.aaLabel1);
            this.aaGroupBox2.Controls.Add(this.engineAsynchScriptThreadMaxLockIcon);
            this.aaGroupBox2.Controls.Add(this.engineAsynchScriptThreadMaxTextBox);
            this.aaGroupBox2.Controls.Add(this.aaLabel3);
            this.aaGroupBox2.Controls.Add(this.engineScriptExecutionTimeoutLimitLabel);
            this.aaGroupBox2.Controls.Add(this.engineScriptExecutionTimeoutLimitSecurityClassificationIcon);
            this.aaGroupBox2.Controls.Add(this.engineScriptExecutionTimeoutLimitLockIcon);
            this.aaGroupBox2.Controls.Add(this.engineAsynchScriptThreadMaxLabel);
            this.aaGroupBox2.Controls.Add(this.engineScriptExecutionTimeoutLimitTextBox);
            this.aaGroupBox2.Dictionary = "Ellelix:NTPlatformPrimitive9.aaDCT";
            this.aaGroupBox2.Location = new Point(8, 186);
            this.aaGroupBox2.Name = "aaGroupBox2";
            this.aaGroupBox2.PhraseID = "158";
            this.aaGroupBox2.Size = new Size(496, 72);
            this.aaGroupBox2.TabIndex = 8;
            this.aaGroupBox2.TabStop = false;
            this.aaGroupBox2.Text = "Scripts";
            // 
            // aaLockGroupIcon2
            // 
            this.aaLockGroupIcon2.BackColor = Color.Transparent;
            this.aaLockGroupIcon2.Cursor = Cursors.Hand;
            this.aaLockGroupIcon2.Image = ((Image)(resources.GetObject("aaLockGroupIcon2.Image")));
            this.aaLockGroupIcon2.Location = new Point(43, -3);
            this.aaLockGroupIcon2.Name = "aaLockGroupIcon2";
            this.aaLockGroupIcon2.Size = new Size(20, 20);
            this.aaLockGroupIcon2.TabIndex = 125;
            this.aaLockGroupIcon2.TabStop = false;
            // 
            // aaViewEngineConfiguration
            // 
            this.Controls.Add(this.aaGroupBox2);
            this.Controls.Add(this.aaLabel4);
            this.Controls.Add(this.aaLabel2);
            this.Controls.Add(this.engineStartupTypeComboBox);
            this.Controls.Add(this.engineStartupTypeSecurityClassificationIcon);
            this.Controls.Add(this.engineStartupTypeLockIcon);
            this.Controls.Add(this.engineStartupTypeLabel);
            this.Controls.Add(this.schedulerStatsAvgPeriodUnitsLabel);
            this.Controls.Add(this.schedulerStatsAvgPeriodSecurityClassificationIcon);
            this.Controls.Add(this.schedulerInputQueueSizeMaxAllowedLockIcon);
            this.Controls.Add(this.schedulerInputQueueSizeMaxAllowedTextBox);
            this.Controls.Add(this.schedulerInputQueueSizeMaxAllowedLabel);
            this.Controls.Add(this.schedulerStatsAvgPeriodLockIcon);
            this.Controls.Add(this.schedulerStatsAvgPeriodTextBox);
            this.Controls.Add(this.schedulerStatsAvgPeriodLabel);
            this.Controls.Add(this.engineAlarmThrottleLimitSecurityClassificationIcon);
            this.Controls.Add(this.engineAlarmThrottleLimitLockIcon);
            this.Controls.Add(this.engineAlarmThrottleLimitTextBox);
            this.Controls.Add(this.engineAlarmThrottleLimitLabel);
            this.Controls.Add(this.schedulerCheckpointPeriodUnitsLabel);
            this.Controls.Add(this.schedulerCheckpointPeriodSecurityClassificationIcon);
            this.Controls.Add(this.schedulerCheckpointPeriodLockIcon);
            this.Controls.Add(this.schedulerCheckpointPeriodTextBox);
            this.Controls.Add(this.schedulerCheckpointPeriodLabel);
            this.Controls.Add(this.HistoryGroupBox);
            this.Controls.Add(this.schedulerScanPeriodUnitsLabel);
            this.Controls.Add(this.schedulerScanPeriodSecurityClassificationIcon);
            this.Controls.Add(this.schedulerScanPeriodLockIcon);
            this.Controls.Add(this.schedulerScanPeriodTextBox);
            this.Controls.Add(this.schedulerScanPeriodLabel);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "aaViewEngineConfiguration";
            this.Size = new Size(624, 512);
            this.HistoryGroupBox.ResumeLayout(false);
            this.aaGroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void nodeBrowserButton_Click(object sender, System.EventArgs e)
        {
            // A fresh browser is created on each click; nothing is kept between clicks.
            EllelixEditorFramework.aaComputerBrowserControl browser = new EllelixEditorFramework.aaComputerBrowserControl();
            // m_ParentForm is passed to the browser, and the chosen computer name comes back as a
            // string.
            string node = browser.GetComputer(m_ParentForm);
            // An empty result leaves the historian text box holding its previous value.
            if (node != "")
                engineHistorianTextBox.Text = node;
        }
    }
}
