/*
 * Builds a Windows Forms user control for editing engine and scheduler settings: startup type and
 * scan period at the top, then a History group, a Scripts group and a panel of further engine and
 * scheduler values. Each input is paired with a label, an optional units label, a lock icon and a
 * security classification icon, and the only link between them is a shared Attribute string. The
 * History group contains a collapsible advanced section with Connection, Bandwidth Optimization
 * and Data Management boxes. Two chevron pictures share one click handler that shows or hides that
 * section, resizes the group and moves everything below it. A constructor flag decides whether the
 * late-data controls are shown, and the browse button fills the historian name from a computer
 * picker.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Principal;

using ArchestraEditorFramework;


namespace Archestra.Editors.CustomControls {
    /// <summary>
    /// Most positions are absolute pixels, but many are computed from a neighbour's Location and
    /// Height as InitializeComponent runs, so moving or resizing one control there also shifts
    /// every control placed relative to it.
    /// </summary>
    public class aaEngineConfiguration : aaControl {
        
       #region Global Scope

        /// <summary>
        /// Controls for one setting share an Attribute string, for example all five
        /// Scheduler.StatsAvgPeriod controls; keep that string identical when adding or renaming a
        /// control for a setting.
        /// </summary>
        aaLabel schedulerStatsAvgPeriodUnitsLabel;
        aaSecurityClassificationIcon schedulerStatsAvgPeriodSecurityClassificationIcon;
        aaLockIcon schedulerInputQueueSizeMaxAllowedLockIcon;
        aaTextBox schedulerInputQueueSizeMaxAllowedTextBox;
        aaLabel schedulerInputQueueSizeMaxAllowedLabel;
        aaLockIcon schedulerStatsAvgPeriodLockIcon;
        aaTextBox schedulerStatsAvgPeriodTextBox;
        aaLabel schedulerStatsAvgPeriodLabel;
        aaSecurityClassificationIcon engineAlarmThrottleLimitSecurityClassificationIcon;
        aaLockIcon engineAlarmThrottleLimitLockIcon;
        aaTextBox engineAlarmThrottleLimitTextBox;
        aaLabel engineAlarmThrottleLimitLabel;
        aaLabel schedulerCheckpointPeriodUnitsLabel;
        aaSecurityClassificationIcon schedulerCheckpointPeriodSecurityClassificationIcon;
        aaLockIcon schedulerCheckpointPeriodLockIcon;
        aaTextBox schedulerCheckpointPeriodTextBox;
        aaLabel schedulerCheckpointPeriodLabel;
        aaLockIcon engineAsynchScriptThreadMaxLockIcon;
        aaTextBox engineAsynchScriptThreadMaxTextBox;
        aaLabel engineAsynchScriptThreadMaxLabel;
        aaSecurityClassificationIcon engineScriptExecutionTimeoutLimitSecurityClassificationIcon;
        aaLockIcon engineScriptExecutionTimeoutLimitLockIcon;
        aaTextBox engineScriptExecutionTimeoutLimitTextBox;
        aaLabel engineScriptExecutionTimeoutLimitLabel;
        /// <summary>
        /// The advanced-section toggle changes this group's Height at run time. It starts at 130
        /// pixels, and the Scripts group and misc panel are placed from its bottom edge.
        /// </summary>
        aaGroupBox HistoryGroupBox;
        aaLockGroupIcon HistoryLockGroupIcon;
        aaSecurityClassificationIcon engineHistorianSecurityClassificationIcon;
        aaLockIcon engineHistorianLockIcon;
        aaTextBox engineHistorianTextBox;
        aaLabel engineHistorianLabel;
        aaLabel schedulerScanPeriodUnitsLabel;
        aaSecurityClassificationIcon schedulerScanPeriodSecurityClassificationIcon;
        aaLockIcon schedulerScanPeriodLockIcon;
        aaTextBox schedulerScanPeriodTextBox;
        aaLabel schedulerScanPeriodLabel;
        /// <summary>
        /// Bound to Engine.Historian.Enabled; aaCheckBox2 below is bound to
        /// Engine.Historian.EnableTagHierarchy.
        /// </summary>
        aaCheckBox aaCheckBox1;
        aaLockIcon aaLockIcon1;
        aaEngineTypeComboBox engineStartupTypeComboBox;
        aaSecurityClassificationIcon engineStartupTypeSecurityClassificationIcon;
        aaLockIcon engineStartupTypeLockIcon;
        aaLabel engineStartupTypeLabel;
        aaLabel aaLabel1; // This is the 'ms' label for 'Maximum time for scripts to execute :'
        aaLabel aaLabel2; // This is the 'alarms/s' label for 'Alarm throttle limit' textbox 
        aaLabel aaLabel3; // This is the 'threads' label for 'Maximum asynchronous thread count' textbox
        aaLabel aaLabel4; // This is the 'MB' label for 'maximum input queue size' textbox
        /// <summary>
        /// The "Scripts" group; its Y position follows the History group's bottom plus 5 and is
        /// recomputed on every toggle.
        /// </summary>
        aaGroupBox aaGroupBox2;
        aaLockGroupIcon aaLockGroupIcon2;
        /// <summary>
        /// Its Click opens the computer browser and writes the chosen name into
        /// engineHistorianTextBox.
        /// </summary>
        aaButton nodeBrowserButton;
        aaLabel aaEngineFailoverTimeoutUnitsLabel;
        aaSecurityClassificationIcon aaEngineFailureTimeoutSecurityClassificationIcon;
        aaLockIcon aaEngineFailureTimeoutLockIcon;
        aaTextBox aaEngineFailureTimeoutTextBox;
        aaLabel aaEngineFailureTimeoutLabel;
        aaLockIcon engineCheckpointPathLockIcon;
        aaTextBox engineCheckpointPathTextBox;
        aaLabel engineCheckpointPathLabel;
        aaLabel aaEngineDataNotifyFailureConsecMaxLabel;
        aaTextBox aaEngineDataNotifyFailureConsecMaxTextBox;
        aaLockIcon aaEngineDataNotifyFailureConsecMaxLockIcon;
        aaSecurityClassificationIcon aaEngineDataNotifyFailureConsecMaxSecurityClassificationIcon;
        aaCheckBox aaCheckBox2;
        aaLockIcon aaLockIcon2;
        aaSecurityClassificationIcon EngineEnableTagHierarchySecurityClassificationIcon;
        /// <summary>
        /// Grey strip below the historian row; it holds the "Advanced Settings" label, both
        /// chevrons and the container, and the toggle grows or shrinks it together with
        /// HistoryGroupBox.
        /// </summary>
        private Panel panelEngineHistorianAdvancedSettings;
        private Panel panelEngineHistorianAdvancedSettingsContainer;
        private aaLabel aaLabelEngineHistorianAdvancedSettings;
        /// <summary>
        /// The chevron pictures sit at the same spot and run the same click handler; exactly one is
        /// visible, with the down chevron shown while the section is collapsed.
        /// </summary>
        private PictureBox btnEngineHistorianAdvancedSettingsDisabled;
        private PictureBox btnEngineHistorianAdvancedSettingsEnabled;
        private aaGroupBox aaGroupBoxConnection; //This group box contains
        private aaGroupBox aaGroupBoxBandwidthOptimization; // The Engine's historian sub section controls to handle networking issues
        private aaGroupBox aaGroupBoxDataManagement;   //These are the groupboxes initial declartion
        private aaCheckBox aaCheckBoxEngineHistorianLateDataEnabled; //any control with this naming convention is
        private aaLockIcon aaLockIconEngineHistorianLateDataEnabled; // part of the EngineHistorian section
        private aaSecurityClassificationIcon aaSecurityClassificationIconEngineHistorianLateDataEnabled;//along with the groupboxes they are in
        private Panel engineMiscSettingsPanel; //This is the panel that will house the main body of the controls
        private aaLockIcon aaLockIconEngineHistorianTcpPort;
        private aaTextBox aaTextBoxEngineHistorianTcpPort;
        private aaLabel aaLabelEngineHistorianTcpPort; //These are the controls in the Engine Historian's Connection 
        private aaLockIcon aaLockIconEngineHistorianCompressionEnable; //Here on out are the controls that are in the
        private aaCheckBox aaCheckBoxEngineHistorianCompressionEnable; //Engine historian's Bandwidth Optimization
        private aaLabel aaLabelEngineHistorianThrottlingNetworkBandwidth; //Groupbox. The name conventions still 
        private aaTextBox aaTextBoxEngineHistorianThrottlingNetworkBandwidth; //remain the same
        private aaLockIcon aaLockIconEngineHistorianThrottlingNetworkBandwidth;
        private aaSecurityClassificationIcon aaSecurityClassificationIconEngineHistorianThrottlingNetworkBandwidth;
        private aaLabel aaLabelEngineHistorianThrottlingNetworkBandwidthUnits;
        private aaLabel aaLabelEngineHistorianWaitToSendIncompletePackets;
        private aaTextBox aaTextBoxEngineHistorianWaitToSendIncompletePackets;
        private aaLabel aaLabelEngineHistorianWaitToSendIncompletePacketsUnits;
        private aaLockIcon aaLockIconEngineHistorianWaitToSendIncompletePackets;  
        private aaSecurityClassificationIcon aaSecurityClassificationIconEngineHistorianWaitToSendIncompletePackets;
        private aaLabel aaLabelEngineHistorianPreprocessingBufferSize;
        private aaTextBox aaTextBoxEngineHistorianPreprocessingBufferSize;
        private aaLabel aaLabelEngineHistorianPreprocessingBufferSizeUnits;
        private aaLockIcon aaLockIconEngineHistorianPreprocessingBufferSize;
        private aaSecurityClassificationIcon aaSecurityClassificationIconEngineHistorianPreprocessingBufferSize;
        private aaLabel aaLabelEngineHistorianStoreforwardThreshold; //And here are the data Management groupboxes
        private aaTextBox aaTextBoxEngineHistorianStoreforwardThreshold; //controls
        private aaLabel aaLabelEngineHistorianStoreforwardThresholdUnits;
        private aaLockIcon aaLockIconEngineHistorianStoreforwardThreshold;
        private aaLabel aaLabelEngineHistorianStoreforwardMinimumDuration;
        private aaTextBox aaTextBoxEngineHistorianStoreforwardMinimumDuration;
        private aaLabel aaLabelEngineHistorianStoreforwardMinimumDurationUnits;
        private aaLockIcon aaLockIconEngineHistorianStoreforwardMinimumDuration;
        /// <summary>
        /// InitializeComponent reads this to show or hide the late-data controls and to shorten the
        /// Data Management box, so it must be set before that call.
        /// </summary>
        private Boolean m_bIsAppEngine; //Used to check if the Engine that is configuring is the AppEngine
        /// <summary>
        /// Starts false, matching the collapsed state InitializeComponent builds (hidden container,
        /// up chevron hidden); the toggle flips it after each click.
        /// </summary>
        private bool m_bIsEnabled; //This will track if the configuration window is enabled or not
        private System.ComponentModel.Container components = null;
        
        /// <summary>
        /// Leaves m_bIsAppEngine false, so the late-data checkbox and its icons are hidden and
        /// disabled and the Data Management box is shortened.
        /// </summary>
        public aaEngineConfiguration() {
            //
            // This call is required by the Windows.Forms Designer.
            //
            InitializeComponent();
        }
        
        public aaEngineConfiguration(Boolean bIsAppEngine) {
            // Assigned before InitializeComponent because the layout code reads it there; setting
            // it afterward would not change the controls already built.
            m_bIsAppEngine = bIsAppEngine;
            
            //
            // This call is required by the Windows.Forms Designer.
            //
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // When no component container exists the guard skips it; base.Dispose still disposes
            // the child controls.
            if( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Control Framework Events


        #region nodeBrowserButton_Click
        /// <summary>
        /// If the user wants to browse for a node, this will invoke the computer browser control and
        /// then assign the computer chosen to the Engine Configuration
        /// </summary>
        private void nodeBrowserButton_Click(object sender, System.EventArgs e) {
            // A new browser is created on each click and passed m_ParentForm.
            aaComputerBrowserControl aaComputerBrowserControl = new aaComputerBrowserControl();
            string strNodeName = aaComputerBrowserControl.GetComputer(m_ParentForm);
            // An empty result means nothing was chosen, and the current historian text is kept.
            if (strNodeName != "") {
                engineHistorianTextBox.Text = strNodeName;
            }
        }
        #endregion nodeBrowserButton_Click

        #endregion

        /// <summary>
        /// Wired to the Click of the consecutive-data-notification-failure security classification
        /// icon.
        /// </summary>
        private void aaSecurityClassificationIcon1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shared by both chevrons and toggles on m_bIsEnabled. Both branches move the same amount,
        /// the three advanced group heights plus 15, so collapsing exactly undoes expanding as long
        /// as those heights do not change in between.
        /// </summary>
        private void btnEngineHistorianAdvancedSettings_Click(object sender, EventArgs e)
        {
            if (m_bIsEnabled) // If the advanced settings history control is enabled
            {
                // Collapse: hide the three boxes and the container, then swap the chevron back to
                // the down arrow.
                aaGroupBoxConnection.Visible = false;
                aaGroupBoxBandwidthOptimization.Visible = false;
                aaGroupBoxDataManagement.Visible = false; // Get back to the way it was before. Hide the other objects
                btnEngineHistorianAdvancedSettingsEnabled.Visible = false;
                btnEngineHistorianAdvancedSettingsDisabled.Visible = true; // Show the button that expands the section again
                panelEngineHistorianAdvancedSettingsContainer.Visible = false;
                // With the app-engine heights 55 + 103 + 128 + 15 = 301, the strip and the History
                // group each shrink by 301, and the History group returns from 431 to 130.
                panelEngineHistorianAdvancedSettings.Height -= (aaGroupBoxConnection.Height + aaGroupBoxBandwidthOptimization.Height + aaGroupBoxDataManagement.Height + 15);
                HistoryGroupBox.Height -= (aaGroupBoxConnection.Height + aaGroupBoxBandwidthOptimization.Height + aaGroupBoxDataManagement.Height + 15);
                // Resize the history control to fit with just the regular stuff in this control.
                aaGroupBox2.Location = new Point(8, HistoryGroupBox.Size.Height + HistoryGroupBox.Location.Y + 5);
                // Misc panel sits 5 below the Scripts group. When collapsed, the Scripts group is
                // at 130 + 67 + 5 = 202 and the panel at 202 + 72 + 5 = 279.
                engineMiscSettingsPanel.Location = new Point(0, aaGroupBox2.Location.Y + aaGroupBox2.Height + 5);
                // Move the bottom groupbox, and the miscsettings panel up so it doesn't
                // float in the air.
                m_bIsEnabled = false;
            }
            else // If the advanced settings history control is not visible
            {
                // Resize the control to fit all of the advanced controls, if the user wishes to view them.
                aaGroupBoxConnection.Visible = true;
                // Expand: show the three boxes and the container, then swap to the up chevron.
                aaGroupBoxBandwidthOptimization.Visible = true;
                aaGroupBoxDataManagement.Visible = true;
                btnEngineHistorianAdvancedSettingsEnabled.Visible = true;
                btnEngineHistorianAdvancedSettingsDisabled.Visible = false;
                panelEngineHistorianAdvancedSettingsContainer.Visible = true;
                // Adds the same total subtracted on collapse. For an app engine that is 301, so
                // the History group grows from 130 to 431.
                panelEngineHistorianAdvancedSettings.Height += (aaGroupBoxConnection.Height + aaGroupBoxBandwidthOptimization.Height + aaGroupBoxDataManagement.Height + 15);
                HistoryGroupBox.Height += (aaGroupBoxConnection.Height + aaGroupBoxBandwidthOptimization.Height + aaGroupBoxDataManagement.Height + 15);
                // Move the bottom groupbox, and the miscsettings panel down so it doesn't
                // slam into the extra controls.
                aaGroupBox2.Location = new Point(8, HistoryGroupBox.Size.Height + HistoryGroupBox.Location.Y + 5);
                // When expanded, the Scripts group moves to 431 + 67 + 5 = 503 and the misc panel
                // to 503 + 72 + 5 = 580, keeping the 5-pixel gaps.
                engineMiscSettingsPanel.Location = new Point(0, aaGroupBox2.Location.Y + aaGroupBox2.Height + 5);
                // Records the expanded state so the next click from either chevron takes the
                // collapse branch.
                m_bIsEnabled = true;
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(aaEngineConfiguration));
            this.schedulerStatsAvgPeriodUnitsLabel = new aaLabel();
            this.schedulerStatsAvgPeriodSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.schedulerInputQueueSizeMaxAllowedLockIcon = new aaLockIcon();
            this.schedulerInputQueueSizeMaxAllowedTextBox = new aaTextBox();
            this.schedulerInputQueueSizeMaxAllowedLabel = new aaLabel();
            this.schedulerStatsAvgPeriodLockIcon = new aaLockIcon();
            this.schedulerStatsAvgPeriodTextBox = new aaTextBox();
            this.schedulerStatsAvgPeriodLabel = new aaLabel();
            this.engineAlarmThrottleLimitSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.engineAlarmThrottleLimitLockIcon = new aaLockIcon();
            this.engineAlarmThrottleLimitTextBox = new aaTextBox();
            this.engineAlarmThrottleLimitLabel = new aaLabel();
            this.schedulerCheckpointPeriodUnitsLabel = new aaLabel();
            this.schedulerCheckpointPeriodSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.schedulerCheckpointPeriodLockIcon = new aaLockIcon();
            this.schedulerCheckpointPeriodTextBox = new aaTextBox();
            this.schedulerCheckpointPeriodLabel = new aaLabel();
            this.engineAsynchScriptThreadMaxLockIcon = new aaLockIcon();
            this.engineAsynchScriptThreadMaxTextBox = new aaTextBox();
            this.engineAsynchScriptThreadMaxLabel = new aaLabel();
            this.engineScriptExecutionTimeoutLimitSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.engineScriptExecutionTimeoutLimitLockIcon = new aaLockIcon();
            this.engineScriptExecutionTimeoutLimitTextBox = new aaTextBox();
            this.engineScriptExecutionTimeoutLimitLabel = new aaLabel();
            this.HistoryGroupBox = new aaGroupBox();
            this.panelEngineHistorianAdvancedSettings = new Panel();
            this.aaLabelEngineHistorianAdvancedSettings = new aaLabel();
            this.panelEngineHistorianAdvancedSettingsContainer = new Panel();
            this.btnEngineHistorianAdvancedSettingsEnabled = new PictureBox();
            this.btnEngineHistorianAdvancedSettingsDisabled = new PictureBox();
            this.aaGroupBoxConnection = new aaGroupBox();
            this.aaGroupBoxBandwidthOptimization = new aaGroupBox();
            this.aaGroupBoxDataManagement = new aaGroupBox();
            this.aaLockIconEngineHistorianTcpPort = new aaLockIcon();
            this.aaTextBoxEngineHistorianTcpPort = new aaTextBox();
            this.aaLabelEngineHistorianTcpPort = new aaLabel();
            this.aaLockIconEngineHistorianCompressionEnable = new aaLockIcon();
            this.aaCheckBoxEngineHistorianCompressionEnable = new aaCheckBox();
            this.aaLabelEngineHistorianThrottlingNetworkBandwidth = new aaLabel();
            this.aaTextBoxEngineHistorianThrottlingNetworkBandwidth = new aaTextBox();
            this.aaLockIconEngineHistorianThrottlingNetworkBandwidth = new aaLockIcon();
            this.aaLabelEngineHistorianThrottlingNetworkBandwidthUnits = new aaLabel();
            this.aaSecurityClassificationIconEngineHistorianThrottlingNetworkBandwidth = new aaSecurityClassificationIcon();                
            this.aaLabelEngineHistorianWaitToSendIncompletePackets  = new aaLabel();
            this.aaTextBoxEngineHistorianWaitToSendIncompletePackets = new aaTextBox();
            this.aaLockIconEngineHistorianWaitToSendIncompletePackets = new aaLockIcon();
            this.aaSecurityClassificationIconEngineHistorianWaitToSendIncompletePackets = new aaSecurityClassificationIcon();
            this.aaLabelEngineHistorianWaitToSendIncompletePacketsUnits = new aaLabel();
            this.aaLabelEngineHistorianPreprocessingBufferSize = new aaLabel();
            this.aaTextBoxEngineHistorianPreprocessingBufferSize = new aaTextBox();
            this.aaLabelEngineHistorianPreprocessingBufferSizeUnits = new aaLabel();
            this.aaLockIconEngineHistorianPreprocessingBufferSize = new aaLockIcon();
            this.aaSecurityClassificationIconEngineHistorianPreprocessingBufferSize = new aaSecurityClassificationIcon();
            this.aaLabelEngineHistorianStoreforwardThreshold = new aaLabel();
            this.aaTextBoxEngineHistorianStoreforwardThreshold = new aaTextBox();
            this.aaLabelEngineHistorianStoreforwardThresholdUnits = new aaLabel();
            this.aaLockIconEngineHistorianStoreforwardThreshold = new aaLockIcon();
            this.aaLabelEngineHistorianStoreforwardMinimumDuration = new aaLabel();
            this.aaTextBoxEngineHistorianStoreforwardMinimumDuration = new aaTextBox();
            this.aaLabelEngineHistorianStoreforwardMinimumDurationUnits = new aaLabel();
            this.aaLockIconEngineHistorianStoreforwardMinimumDuration = new aaLockIcon();            
            this.aaLockIcon2 = new aaLockIcon();
            this.aaCheckBox2 = new aaCheckBox();
            this.nodeBrowserButton = new aaButton();
            this.aaLockIcon1 = new aaLockIcon();
            this.aaCheckBox1 = new aaCheckBox();
            this.HistoryLockGroupIcon = new aaLockGroupIcon();
            this.engineStartupTypeComboBox = new aaEngineTypeComboBox();
            this.engineHistorianSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.engineHistorianLockIcon = new aaLockIcon();
            this.engineHistorianTextBox = new aaTextBox();
            this.engineHistorianLabel = new aaLabel();
            this.EngineEnableTagHierarchySecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.aaLockIconEngineHistorianLateDataEnabled = new aaLockIcon();
            this.aaCheckBoxEngineHistorianLateDataEnabled = new aaCheckBox();
            this.aaSecurityClassificationIconEngineHistorianLateDataEnabled = new aaSecurityClassificationIcon();            
            this.schedulerScanPeriodUnitsLabel = new aaLabel();
            this.schedulerScanPeriodSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.schedulerScanPeriodLockIcon = new aaLockIcon();
            this.schedulerScanPeriodTextBox = new aaTextBox();
            this.schedulerScanPeriodLabel = new aaLabel();
            this.engineStartupTypeSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.engineStartupTypeLockIcon = new aaLockIcon();
            this.engineStartupTypeLabel = new aaLabel();
            this.aaLabel1 = new aaLabel();
            this.aaLabel2 = new aaLabel();
            this.aaLabel3 = new aaLabel();
            this.aaLabel4 = new aaLabel();
            this.aaGroupBox2 = new aaGroupBox();
            this.aaLockGroupIcon2 = new aaLockGroupIcon();
            this.aaEngineFailoverTimeoutUnitsLabel = new aaLabel();
            this.aaEngineFailureTimeoutSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.aaEngineFailureTimeoutLockIcon = new aaLockIcon();
            this.aaEngineFailureTimeoutTextBox = new aaTextBox();
            this.aaEngineFailureTimeoutLabel = new aaLabel();
            this.engineCheckpointPathLockIcon = new aaLockIcon();
            this.engineCheckpointPathTextBox = new aaTextBox();
            this.engineCheckpointPathLabel = new aaLabel();
            this.aaEngineDataNotifyFailureConsecMaxLabel = new aaLabel();
            this.aaEngineDataNotifyFailureConsecMaxTextBox = new aaTextBox();
            this.aaEngineDataNotifyFailureConsecMaxLockIcon = new aaLockIcon();
            this.aaEngineDataNotifyFailureConsecMaxSecurityClassificationIcon = new aaSecurityClassificationIcon();
            this.engineMiscSettingsPanel = new Panel();
            this.HistoryGroupBox.SuspendLayout();
            this.aaGroupBox2.SuspendLayout();
            this.engineMiscSettingsPanel.SuspendLayout();
            this.btnEngineHistorianAdvancedSettingsEnabled.SuspendLayout();
            this.btnEngineHistorianAdvancedSettingsDisabled.SuspendLayout();
            this.panelEngineHistorianAdvancedSettingsContainer.SuspendLayout();
            this.aaLabelEngineHistorianAdvancedSettings.SuspendLayout();
            this.panelEngineHistorianAdvancedSettings.SuspendLayout();
            this.aaGroupBoxConnection.SuspendLayout();
            this.aaGroupBoxBandwidthOptimization.SuspendLayout();
            this.aaGroupBoxDataManagement.SuspendLayout();
            this.SuspendLayout();
            // 
            // aaLabel1
            // 
            this.aaLabel1.Attribute = "Engine.ScriptExecuteTimeout.Limit";
            this.aaLabel1.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel1.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaLabel1.Location = new System.Drawing.Point( 328, 16 );
            this.aaLabel1.Name = "aaLabel1";
            this.aaLabel1.PhraseID = "106";
            this.aaLabel1.Size = new System.Drawing.Size( 24, 20 );
            this.aaLabel1.TabIndex = 2;
            this.aaLabel1.Text = "ms";
            this.aaLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaLabel3
            // 
            this.aaLabel3.Attribute = "Engine.AsyncScriptThreadMax";
            this.aaLabel3.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel3.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaLabel3.Location = new System.Drawing.Point( 328, 40 );
            this.aaLabel3.Name = "aaLabel3";
            this.aaLabel3.PhraseID = "192";
            this.aaLabel3.Size = new System.Drawing.Size( 48, 20 );
            this.aaLabel3.TabIndex = 11;
            this.aaLabel3.Text = "threads";
            this.aaLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // engineAsynchScriptThreadMaxLockIcon
            // 
            this.engineAsynchScriptThreadMaxLockIcon.Attribute = "Engine.AsyncScriptThreadMax";
            this.engineAsynchScriptThreadMaxLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.engineAsynchScriptThreadMaxLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.engineAsynchScriptThreadMaxLockIcon.Image = ((System.Drawing.Image)(resources.GetObject( "engineAsynchScriptThreadMaxLockIcon.Image" )));
            this.engineAsynchScriptThreadMaxLockIcon.Location = new System.Drawing.Point( 408, 40 );
            this.engineAsynchScriptThreadMaxLockIcon.Name = "engineAsynchScriptThreadMaxLockIcon";
            this.engineAsynchScriptThreadMaxLockIcon.Size = new System.Drawing.Size( 24, 24 );
            this.engineAsynchScriptThreadMaxLockIcon.TabIndex = 266;
            this.engineAsynchScriptThreadMaxLockIcon.TabStop = false;
            // 
            // engineAsynchScriptThreadMaxTextBox
            // 
            this.engineAsynchScriptThreadMaxTextBox.Attribute = "Engine.AsyncScriptThreadMax";
            this.engineAsynchScriptThreadMaxTextBox.BackColor = System.Drawing.Color.Transparent;
            this.engineAsynchScriptThreadMaxTextBox.Location = new System.Drawing.Point( 232, 40 );
            this.engineAsynchScriptThreadMaxTextBox.MaxLength = 0;
            this.engineAsynchScriptThreadMaxTextBox.Name = "engineAsynchScriptThreadMaxTextBox";
            this.engineAsynchScriptThreadMaxTextBox.Size = new System.Drawing.Size( 88, 21 );
            this.engineAsynchScriptThreadMaxTextBox.TabIndex = 10;
            this.engineAsynchScriptThreadMaxTextBox.Text = "";
            // 
            // engineAsynchScriptThreadMaxLabel
            // 
            this.engineAsynchScriptThreadMaxLabel.AccessibleDescription = "";
            this.engineAsynchScriptThreadMaxLabel.Attribute = "Engine.AsyncScriptThreadMax";
            this.engineAsynchScriptThreadMaxLabel.BackColor = System.Drawing.Color.Transparent;
            this.engineAsynchScriptThreadMaxLabel.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.engineAsynchScriptThreadMaxLabel.Location = new System.Drawing.Point( 16, 40 );
            this.engineAsynchScriptThreadMaxLabel.Name = "engineAsynchScriptThreadMaxLabel";
            this.engineAsynchScriptThreadMaxLabel.PhraseID = "190";
            this.engineAsynchScriptThreadMaxLabel.Size = new System.Drawing.Size( 208, 20 );
            this.engineAsynchScriptThreadMaxLabel.TabIndex = 9;
            this.engineAsynchScriptThreadMaxLabel.Text = "Maximum asynchronous thread count:";
            this.engineAsynchScriptThreadMaxLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // engineScriptExecutionTimeoutLimitSecurityClassificationIcon
            // 
            this.engineScriptExecutionTimeoutLimitSecurityClassificationIcon.Attribute = "Engine.ScriptExecuteTimeout.Limit";
            this.engineScriptExecutionTimeoutLimitSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.engineScriptExecutionTimeoutLimitSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.engineScriptExecutionTimeoutLimitSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject( "engineScriptExecutionTimeoutLimitSecurityClassificationIcon.Image" )));
            this.engineScriptExecutionTimeoutLimitSecurityClassificationIcon.Location = new System.Drawing.Point( 432, 16 );
            this.engineScriptExecutionTimeoutLimitSecurityClassificationIcon.Name = "engineScriptExecutionTimeoutLimitSecurityClassificationIcon";
            this.engineScriptExecutionTimeoutLimitSecurityClassificationIcon.Size = new System.Drawing.Size( 20, 20 );
            this.engineScriptExecutionTimeoutLimitSecurityClassificationIcon.TabIndex = 265;
            this.engineScriptExecutionTimeoutLimitSecurityClassificationIcon.TabStop = false;
            // 
            // engineScriptExecutionTimeoutLimitLockIcon
            // 
            this.engineScriptExecutionTimeoutLimitLockIcon.Attribute = "Engine.ScriptExecuteTimeout.Limit";
            this.engineScriptExecutionTimeoutLimitLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.engineScriptExecutionTimeoutLimitLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.engineScriptExecutionTimeoutLimitLockIcon.Image = ((System.Drawing.Image)(resources.GetObject( "engineScriptExecutionTimeoutLimitLockIcon.Image" )));
            this.engineScriptExecutionTimeoutLimitLockIcon.Location = new System.Drawing.Point( 408, 16 );
            this.engineScriptExecutionTimeoutLimitLockIcon.Name = "engineScriptExecutionTimeoutLimitLockIcon";
            this.engineScriptExecutionTimeoutLimitLockIcon.Size = new System.Drawing.Size( 24, 24 );
            this.engineScriptExecutionTimeoutLimitLockIcon.TabIndex = 264;
            this.engineScriptExecutionTimeoutLimitLockIcon.TabStop = false;
            // 
            // engineScriptExecutionTimeoutLimitTextBox
            // 
            this.engineScriptExecutionTimeoutLimitTextBox.Attribute = "Engine.ScriptExecuteTimeout.Limit";
            this.engineScriptExecutionTimeoutLimitTextBox.BackColor = System.Drawing.Color.Transparent;
            this.engineScriptExecutionTimeoutLimitTextBox.Location = new System.Drawing.Point( 232, 16 );
            this.engineScriptExecutionTimeoutLimitTextBox.MaxLength = 0;
            this.engineScriptExecutionTimeoutLimitTextBox.Name = "engineScriptExecutionTimeoutLimitTextBox";
            this.engineScriptExecutionTimeoutLimitTextBox.Size = new System.Drawing.Size( 88, 21 );
            this.engineScriptExecutionTimeoutLimitTextBox.TabIndex = 1;
            this.engineScriptExecutionTimeoutLimitTextBox.Text = "";
            // 
            // engineScriptExecutionTimeoutLimitLabel
            // 
            this.engineScriptExecutionTimeoutLimitLabel.AccessibleDescription = "";
            this.engineScriptExecutionTimeoutLimitLabel.Attribute = "Engine.ScriptExecuteTimeout.Limit";
            this.engineScriptExecutionTimeoutLimitLabel.BackColor = System.Drawing.Color.Transparent;
            this.engineScriptExecutionTimeoutLimitLabel.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.engineScriptExecutionTimeoutLimitLabel.Location = new System.Drawing.Point( 16, 16 );
            this.engineScriptExecutionTimeoutLimitLabel.Name = "engineScriptExecutionTimeoutLimitLabel";
            this.engineScriptExecutionTimeoutLimitLabel.PhraseID = "159";
            this.engineScriptExecutionTimeoutLimitLabel.Size = new System.Drawing.Size( 200, 20 );
            this.engineScriptExecutionTimeoutLimitLabel.TabIndex = 0;
            this.engineScriptExecutionTimeoutLimitLabel.Text = "Maximum time for scripts to execute:";
            this.engineScriptExecutionTimeoutLimitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // HistoryGroupBox
            // 
            this.HistoryGroupBox.Attribute = null;
            this.HistoryGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.HistoryGroupBox.Controls.Add( this.EngineEnableTagHierarchySecurityClassificationIcon );
            this.HistoryGroupBox.Controls.Add( this.aaLockIcon2 );
            this.HistoryGroupBox.Controls.Add( this.aaCheckBox2 );
            this.HistoryGroupBox.Controls.Add( this.nodeBrowserButton );
            this.HistoryGroupBox.Controls.Add( this.aaLockIcon1 );
            this.HistoryGroupBox.Controls.Add( this.aaCheckBox1 );
            this.HistoryGroupBox.Controls.Add( this.HistoryLockGroupIcon );
            this.HistoryGroupBox.Controls.Add( this.engineHistorianSecurityClassificationIcon );
            this.HistoryGroupBox.Controls.Add( this.engineHistorianLockIcon );
            this.HistoryGroupBox.Controls.Add( this.engineHistorianTextBox );
            this.HistoryGroupBox.Controls.Add( this.engineHistorianLabel );
            this.HistoryGroupBox.Controls.Add(this.panelEngineHistorianAdvancedSettings);
            this.HistoryGroupBox.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.HistoryGroupBox.Location = new System.Drawing.Point( 8, 67 );
            this.HistoryGroupBox.Name = "HistoryGroupBox";
            this.HistoryGroupBox.PhraseID = "165";
            this.HistoryGroupBox.Size = new System.Drawing.Size( 501, 130 );
            this.HistoryGroupBox.TabIndex = 6;
            this.HistoryGroupBox.TabStop = false;
            this.HistoryGroupBox.Text = "History";
            // 
            // aaLockIcon2
            // 
            this.aaLockIcon2.Attribute = "Engine.Historian.EnableTagHierarchy";
            this.aaLockIcon2.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon2.Image = ((System.Drawing.Image)(resources.GetObject( "aaLockIcon2.Image" )));
            this.aaLockIcon2.Location = new System.Drawing.Point( 424, 40 );
            this.aaLockIcon2.Name = "aaLockIcon2";
            this.aaLockIcon2.Size = new System.Drawing.Size( 20, 20 );
            this.aaLockIcon2.TabIndex = 141;
            this.aaLockIcon2.TabStop = false;
            // 
            // aaCheckBox2
            // 
            this.aaCheckBox2.Attribute = "Engine.Historian.EnableTagHierarchy";
            this.aaCheckBox2.BackColor = System.Drawing.Color.Transparent;
            this.aaCheckBox2.Dictionary = @"Archestra:NTPlatformPrimitive32.aaDCT";
            this.aaCheckBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.aaCheckBox2.Location = new System.Drawing.Point( 24, 40 );
            this.aaCheckBox2.Name = "aaCheckBox2";
            this.aaCheckBox2.PhraseID = "601";
            this.aaCheckBox2.Size = new System.Drawing.Size( 160, 20 );
            this.aaCheckBox2.TabIndex = 1;
            this.aaCheckBox2.Text = "Enable Tag Hierarchy";
            // 
            // nodeBrowserButton
            // 
            this.nodeBrowserButton.Attribute = "Engine.Historian.Connection";
            this.nodeBrowserButton.BackColor = System.Drawing.SystemColors.Control;
            this.nodeBrowserButton.Dictionary = null;
            this.nodeBrowserButton.Location = new System.Drawing.Point( 376, 64 );
            this.nodeBrowserButton.Name = "nodeBrowserButton";
            this.nodeBrowserButton.PhraseID = null;
            this.nodeBrowserButton.Size = new System.Drawing.Size( 24, 21 );
            this.nodeBrowserButton.TabIndex = 3;
            this.nodeBrowserButton.Text = "...";
            this.nodeBrowserButton.Click += new System.EventHandler( this.nodeBrowserButton_Click );
            // 
            // aaLockIcon1
            // 
            this.aaLockIcon1.Attribute = "Engine.Historian.Enabled";
            this.aaLockIcon1.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIcon1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIcon1.Image = ((System.Drawing.Image)(resources.GetObject( "aaLockIcon1.Image" )));
            this.aaLockIcon1.Location = new System.Drawing.Point( 424, 16 );
            this.aaLockIcon1.Name = "aaLockIcon1";
            this.aaLockIcon1.Size = new System.Drawing.Size( 20, 20 );
            this.aaLockIcon1.TabIndex = 127;
            this.aaLockIcon1.TabStop = false;
            // 
            // aaCheckBox1
            // 
            this.aaCheckBox1.Attribute = "Engine.Historian.Enabled";
            this.aaCheckBox1.BackColor = System.Drawing.Color.Transparent;
            this.aaCheckBox1.Dictionary = null;
            this.aaCheckBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.aaCheckBox1.Location = new System.Drawing.Point( 8, 16 );
            this.aaCheckBox1.Name = "aaCheckBox1";
            this.aaCheckBox1.PhraseID = null;
            this.aaCheckBox1.Size = new System.Drawing.Size( 160, 20 );
            this.aaCheckBox1.TabIndex = 0;
            this.aaCheckBox1.Text = "Enable storage to historian";
            // 
            // HistoryLockGroupIcon
            // 
            this.HistoryLockGroupIcon.BackColor = System.Drawing.Color.Transparent;
            this.HistoryLockGroupIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HistoryLockGroupIcon.Image = ((System.Drawing.Image)(resources.GetObject( "HistoryLockGroupIcon.Image" )));
            this.HistoryLockGroupIcon.Location = new System.Drawing.Point( 43, -3 );
            this.HistoryLockGroupIcon.Name = "HistoryLockGroupIcon";
            this.HistoryLockGroupIcon.Size = new System.Drawing.Size( 20, 20 );
            this.HistoryLockGroupIcon.TabIndex = 125;
            this.HistoryLockGroupIcon.TabStop = false;
            // 
            // engineHistorianSecurityClassificationIcon
            // 
            this.engineHistorianSecurityClassificationIcon.Attribute = "Engine.Historian.Connection";
            this.engineHistorianSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.engineHistorianSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.engineHistorianSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject( "engineHistorianSecurityClassificationIcon.Image" )));
            this.engineHistorianSecurityClassificationIcon.Location = new System.Drawing.Point( 456, 64 );
            this.engineHistorianSecurityClassificationIcon.Name = "engineHistorianSecurityClassificationIcon";
            this.engineHistorianSecurityClassificationIcon.Size = new System.Drawing.Size( 20, 20 );
            this.engineHistorianSecurityClassificationIcon.TabIndex = 117;
            this.engineHistorianSecurityClassificationIcon.TabStop = false;
            // 
            // engineHistorianLockIcon
            // 
            this.engineHistorianLockIcon.Attribute = "Engine.Historian.Connection";
            this.engineHistorianLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.engineHistorianLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.engineHistorianLockIcon.Image = ((System.Drawing.Image)(resources.GetObject( "engineHistorianLockIcon.Image" )));
            this.engineHistorianLockIcon.Location = new System.Drawing.Point( 424, 64 );
            this.engineHistorianLockIcon.Name = "engineHistorianLockIcon";
            this.engineHistorianLockIcon.Size = new System.Drawing.Size( 24, 24 );
            this.engineHistorianLockIcon.TabIndex = 116;
            this.engineHistorianLockIcon.TabStop = false;
            // 
            // engineHistorianTextBox
            // 
            this.engineHistorianTextBox.Attribute = "Engine.Historian.Connection";
            this.engineHistorianTextBox.BackColor = System.Drawing.Color.Transparent;
            this.engineHistorianTextBox.Location = new System.Drawing.Point( 232, 64 );
            this.engineHistorianTextBox.MaxLength = 0;
            this.engineHistorianTextBox.Name = "engineHistorianTextBox";
            this.engineHistorianTextBox.Size = new System.Drawing.Size( 136, 21 );
            this.engineHistorianTextBox.TabIndex = 2;
            this.engineHistorianTextBox.Text = "";
            // 
            // engineHistorianLabel
            // 
            this.engineHistorianLabel.AccessibleDescription = "";
            this.engineHistorianLabel.Attribute = "Engine.Historian.Connection";
            this.engineHistorianLabel.BackColor = System.Drawing.Color.Transparent;
            this.engineHistorianLabel.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.engineHistorianLabel.Location = new System.Drawing.Point( 24, 64 );
            this.engineHistorianLabel.Name = "engineHistorianLabel";
            this.engineHistorianLabel.PhraseID = "182";
            this.engineHistorianLabel.Size = new System.Drawing.Size( 208, 20 );
            this.engineHistorianLabel.TabIndex = 2;
            this.engineHistorianLabel.Text = "Historian:";
            this.engineHistorianLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelEngineHistorianAdvancedSettings
            // 
            this.panelEngineHistorianAdvancedSettings.BackColor = SystemColors.ControlLight;
            this.panelEngineHistorianAdvancedSettings.Location = new Point(4, this.engineHistorianLabel.Height + this.engineHistorianLabel.Location.Y + 10);
            this.panelEngineHistorianAdvancedSettings.Name = "panelEngineHistorianAdvancedSettings";
            this.panelEngineHistorianAdvancedSettings.Size = new System.Drawing.Size(493, 24);
            this.panelEngineHistorianAdvancedSettings.Controls.Add(this.aaLabelEngineHistorianAdvancedSettings);
            this.panelEngineHistorianAdvancedSettings.Controls.Add(this.btnEngineHistorianAdvancedSettingsEnabled);
            this.panelEngineHistorianAdvancedSettings.Controls.Add(this.btnEngineHistorianAdvancedSettingsDisabled);
            this.panelEngineHistorianAdvancedSettings.Controls.Add(this.panelEngineHistorianAdvancedSettingsContainer);

            this.aaLabelEngineHistorianAdvancedSettings.AccessibleDescription = "";
            this.aaLabelEngineHistorianAdvancedSettings.Attribute = "Engine.Historian.AdvancedSettings";
            this.aaLabelEngineHistorianAdvancedSettings.BackColor = System.Drawing.Color.Transparent;
            this.aaLabelEngineHistorianAdvancedSettings.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaLabelEngineHistorianAdvancedSettings.Location = new System.Drawing.Point(5, 1);
            this.aaLabelEngineHistorianAdvancedSettings.Name = "aaLabelEngineHistorianAdvancedSettings";
            this.aaLabelEngineHistorianAdvancedSettings.PhraseID = "727";
            this.aaLabelEngineHistorianAdvancedSettings.Size = new System.Drawing.Size(208, 20);
            this.aaLabelEngineHistorianAdvancedSettings.Text = "Advanced Settings";
            this.aaLabelEngineHistorianAdvancedSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.aaLabelEngineHistorianAdvancedSettings.Visible = true;

            this.btnEngineHistorianAdvancedSettingsDisabled.Location = new System.Drawing.Point(464, 2);
            this.btnEngineHistorianAdvancedSettingsDisabled.Name = "btnEngineHistorianAdvancedSettingsDisabled";
            this.btnEngineHistorianAdvancedSettingsDisabled.Size = new System.Drawing.Size(16, 16);
            this.btnEngineHistorianAdvancedSettingsDisabled.Image = ((System.Drawing.Image)(resources.GetObject("btnChevronDown.Image")));
            this.btnEngineHistorianAdvancedSettingsDisabled.TabIndex = 1;
            this.btnEngineHistorianAdvancedSettingsDisabled.TabStop = false;
            this.btnEngineHistorianAdvancedSettingsDisabled.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnEngineHistorianAdvancedSettingsDisabled.Click += new EventHandler(this.btnEngineHistorianAdvancedSettings_Click);

            this.btnEngineHistorianAdvancedSettingsEnabled.Location = new System.Drawing.Point(464, 2);
            this.btnEngineHistorianAdvancedSettingsEnabled.Name = "btnEngineHistorianAdvancedSettingsEnabled";
            this.btnEngineHistorianAdvancedSettingsEnabled.Size = new System.Drawing.Size(16, 16);
            this.btnEngineHistorianAdvancedSettingsEnabled.Image = ((System.Drawing.Image)(resources.GetObject("btnChevronUp.Image")));
            this.btnEngineHistorianAdvancedSettingsEnabled.TabIndex = 1;
            this.btnEngineHistorianAdvancedSettingsEnabled.TabStop = false;
            this.btnEngineHistorianAdvancedSettingsEnabled.Visible = false;
            this.btnEngineHistorianAdvancedSettingsEnabled.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnEngineHistorianAdvancedSettingsEnabled.Click += new EventHandler(this.btnEngineHistorianAdvancedSettings_Click);
            // 
            //AaGroupBoxConnection 
            //this Groupbox contains the History Engine's Advanced Settings Connection Section
            // 
            this.aaGroupBoxConnection.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaGroupBoxConnection.Location = new System.Drawing.Point(1, 1);
            this.aaGroupBoxConnection.Name = "aaGroupBoxConnection";
            this.aaGroupBoxConnection.PhraseID = "709";
            this.aaGroupBoxConnection.Size = new System.Drawing.Size(484, 55);
            this.aaGroupBoxConnection.TabStop = false;
            this.aaGroupBoxConnection.Text = "Connection";
            this.aaGroupBoxConnection.Controls.Add(this.aaLabelEngineHistorianTcpPort);
            this.aaGroupBoxConnection.Controls.Add(this.aaTextBoxEngineHistorianTcpPort);
            this.aaGroupBoxConnection.Controls.Add(this.aaLockIconEngineHistorianTcpPort);
            //
            //aaGroupBoxBandwidthOptimization
            //This groupbox contains the History Engine's Advanced Settings bandwidth Optimization section
            this.aaGroupBoxBandwidthOptimization.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaGroupBoxBandwidthOptimization.Location = new System.Drawing.Point(1, this.aaGroupBoxConnection.Height + this.aaGroupBoxConnection.Location.Y + 3);
            this.aaGroupBoxBandwidthOptimization.Name = "aaGroupBoxBandwidthOptimization";
            this.aaGroupBoxBandwidthOptimization.PhraseID = "710";
            this.aaGroupBoxBandwidthOptimization.Size = new System.Drawing.Size(484, 103);
            this.aaGroupBoxBandwidthOptimization.TabStop = false;
            this.aaGroupBoxBandwidthOptimization.Text = "Bandwidth Optimization";
            this.aaGroupBoxBandwidthOptimization.Controls.Add(this.aaLockIconEngineHistorianCompressionEnable);
            this.aaGroupBoxBandwidthOptimization.Controls.Add(this.aaCheckBoxEngineHistorianCompressionEnable);
            this.aaGroupBoxBandwidthOptimization.Controls.Add(this.aaLabelEngineHistorianThrottlingNetworkBandwidth);
            this.aaGroupBoxBandwidthOptimization.Controls.Add(this.aaTextBoxEngineHistorianThrottlingNetworkBandwidth);
            this.aaGroupBoxBandwidthOptimization.Controls.Add(this.aaLockIconEngineHistorianThrottlingNetworkBandwidth);
            this.aaGroupBoxBandwidthOptimization.Controls.Add(this.aaLabelEngineHistorianThrottlingNetworkBandwidthUnits);
            this.aaGroupBoxBandwidthOptimization.Controls.Add(this.aaSecurityClassificationIconEngineHistorianThrottlingNetworkBandwidth);
            this.aaGroupBoxBandwidthOptimization.Controls.Add(this.aaLabelEngineHistorianWaitToSendIncompletePackets);
            this.aaGroupBoxBandwidthOptimization.Controls.Add(this.aaTextBoxEngineHistorianWaitToSendIncompletePackets);
            this.aaGroupBoxBandwidthOptimization.Controls.Add(this.aaLabelEngineHistorianWaitToSendIncompletePacketsUnits);
            this.aaGroupBoxBandwidthOptimization.Controls.Add(this.aaLockIconEngineHistorianWaitToSendIncompletePackets);            
            this.aaGroupBoxBandwidthOptimization.Controls.Add(this.aaSecurityClassificationIconEngineHistorianWaitToSendIncompletePackets);
            //
            //aaGroupBoxDataManagement
            //This groupbox contains the History Engine's Advanced Settings Data Management Section
            this.aaGroupBoxDataManagement.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaGroupBoxDataManagement.Location = new System.Drawing.Point(1, this.aaGroupBoxBandwidthOptimization.Height + this.aaGroupBoxBandwidthOptimization.Location.Y + 3);
            this.aaGroupBoxDataManagement.Name = "aaGroupBoxDataManagement";
            this.aaGroupBoxDataManagement.PhraseID = "711";
            this.aaGroupBoxDataManagement.Size = new System.Drawing.Size(484, 128);
            this.aaGroupBoxDataManagement.TabStop = false;
            this.aaGroupBoxDataManagement.Text = "Data Management";
            if (!m_bIsAppEngine)
            {
                this.aaGroupBoxDataManagement.Height -= aaCheckBoxEngineHistorianLateDataEnabled.Height;
            }
            this.aaGroupBoxDataManagement.Controls.Add(this.aaLabelEngineHistorianPreprocessingBufferSize);
            this.aaGroupBoxDataManagement.Controls.Add(this.aaTextBoxEngineHistorianPreprocessingBufferSize);
            this.aaGroupBoxDataManagement.Controls.Add(this.aaLabelEngineHistorianPreprocessingBufferSizeUnits);
            this.aaGroupBoxDataManagement.Controls.Add(this.aaLockIconEngineHistorianPreprocessingBufferSize);            
            this.aaGroupBoxDataManagement.Controls.Add(this.aaSecurityClassificationIconEngineHistorianPreprocessingBufferSize);
            this.aaGroupBoxDataManagement.Controls.Add(this.aaLabelEngineHistorianStoreforwardThreshold);
            this.aaGroupBoxDataManagement.Controls.Add(this.aaTextBoxEngineHistorianStoreforwardThreshold);
            this.aaGroupBoxDataManagement.Controls.Add(this.aaLabelEngineHistorianStoreforwardThresholdUnits);
            this.aaGroupBoxDataManagement.Controls.Add(this.aaLockIconEngineHistorianStoreforwardThreshold);
            this.aaGroupBoxDataManagement.Controls.Add(this.aaLabelEngineHistorianStoreforwardMinimumDuration);
            this.aaGroupBoxDataManagement.Controls.Add(this.aaTextBoxEngineHistorianStoreforwardMinimumDuration);
            this.aaGroupBoxDataManagement.Controls.Add(this.aaLabelEngineHistorianStoreforwardMinimumDurationUnits);
            this.aaGroupBoxDataManagement.Controls.Add(this.aaLockIconEngineHistorianStoreforwardMinimumDuration);
            this.aaGroupBoxDataManagement.Controls.Add(this.aaLockIconEngineHistorianLateDataEnabled);
            this.aaGroupBoxDataManagement.Controls.Add(this.aaCheckBoxEngineHistorianLateDataEnabled);
            this.aaGroupBoxDataManagement.Controls.Add(this.aaSecurityClassificationIconEngineHistorianLateDataEnabled);
            //
            //panelEngineHistorianAdvancedSettingsContainer
            //This panel is the container for the history engine's connection, bandwidth optimization
            //and data management controls, only the main label
            //and advanced settings button are outside of it
            this.panelEngineHistorianAdvancedSettingsContainer.BackColor = System.Drawing.SystemColors.Window;
            this.panelEngineHistorianAdvancedSettingsContainer.Location = new Point(3, this.aaLabelEngineHistorianAdvancedSettings.Location.Y + this.aaLabelEngineHistorianAdvancedSettings.Height + 4);
            this.panelEngineHistorianAdvancedSettingsContainer.Name = "panelEngineHistorianAdvancedSettingsContainer";
            this.panelEngineHistorianAdvancedSettingsContainer.Size = new Size(this.aaGroupBoxConnection.Width + 2, this.aaGroupBoxConnection.Height + this.aaGroupBoxBandwidthOptimization.Height + this.aaGroupBoxDataManagement.Height + 8);
            this.panelEngineHistorianAdvancedSettingsContainer.Visible = false;
            this.panelEngineHistorianAdvancedSettingsContainer.Controls.Add(this.aaGroupBoxConnection);
            this.panelEngineHistorianAdvancedSettingsContainer.Controls.Add(this.aaGroupBoxBandwidthOptimization);
            this.panelEngineHistorianAdvancedSettingsContainer.Controls.Add(this.aaGroupBoxDataManagement);
            //
            //aaLabelEngineHistorianTcpPort
            //this label denotes the textbox for TCP port configuration within the Connection section
            this.aaLabelEngineHistorianTcpPort.AccessibleDescription = "";
            this.aaLabelEngineHistorianTcpPort.Attribute = "Engine.Historian.ConnectionTCPPort";
            this.aaLabelEngineHistorianTcpPort.BackColor = System.Drawing.Color.Transparent;
            this.aaLabelEngineHistorianTcpPort.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaLabelEngineHistorianTcpPort.Location = new System.Drawing.Point(this.engineHistorianLabel.Location.X - this.aaGroupBoxConnection.Location.X - this.aaGroupBoxConnection.Location.X, 20);
            this.aaLabelEngineHistorianTcpPort.TabIndex = 3;
            this.aaLabelEngineHistorianTcpPort.Text = "TCP port:";
            this.aaLabelEngineHistorianTcpPort.PhraseID = "712";
            this.aaLabelEngineHistorianTcpPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            //aaTextBoxEngineHistorianTcpPort
            //this text box holds the history engine's configured TCP port
            this.aaTextBoxEngineHistorianTcpPort.Attribute = "Engine.Historian.ConnectionTCPPort";
            this.aaTextBoxEngineHistorianTcpPort.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBoxEngineHistorianTcpPort.Location = new System.Drawing.Point(this.engineHistorianTextBox.Location.X - this.aaGroupBoxConnection.Location.X, 20);
            this.aaTextBoxEngineHistorianTcpPort.MaxLength = 0;
            this.aaTextBoxEngineHistorianTcpPort.Name = "aaTextBoxEngineHistorianTcpPort";
            this.aaTextBoxEngineHistorianTcpPort.Size = new System.Drawing.Size(136, 21);
            this.aaTextBoxEngineHistorianTcpPort.TabIndex = 3;
            this.aaTextBoxEngineHistorianTcpPort.Text = "";
            //
            //aaLockIconEngineHistorianTcpPort
            //this label icon denotes the history engine tcp port, that it is or isn't locked
            this.aaLockIconEngineHistorianTcpPort.Attribute = "Engine.Historian.ConnectionTCPPort";
            this.aaLockIconEngineHistorianTcpPort.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIconEngineHistorianTcpPort.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIconEngineHistorianTcpPort.Image = ((System.Drawing.Image)(resources.GetObject("engineHistorianLockIcon.Image")));
            this.aaLockIconEngineHistorianTcpPort.Location = new System.Drawing.Point(this.engineHistorianLockIcon.Location.X - this.aaGroupBoxConnection.Location.X, 20);
            this.aaLockIconEngineHistorianTcpPort.Name = "aaLockIconEngineHistorianTcpPort";
            this.aaLockIconEngineHistorianTcpPort.Size = new System.Drawing.Size(24, 24);
            this.aaLockIconEngineHistorianTcpPort.TabIndex = 216;
            this.aaLockIconEngineHistorianTcpPort.TabStop = false;
            //
            //aaLockIconEngineHistorianCompressionEnable
            //this label icon denotes the history engine compression setting, that it is or isn't locked
            this.aaLockIconEngineHistorianCompressionEnable.Attribute = "Engine.Historian.CompressionEnable";
            this.aaLockIconEngineHistorianCompressionEnable.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIconEngineHistorianCompressionEnable.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIconEngineHistorianCompressionEnable.Image = ((System.Drawing.Image)(resources.GetObject("engineHistorianLockIcon.Image")));
            this.aaLockIconEngineHistorianCompressionEnable.Location = new System.Drawing.Point(this.aaLockIconEngineHistorianTcpPort.Location.X, 20);
            this.aaLockIconEngineHistorianCompressionEnable.Name = "aaLockIconEngineHistorianCompressionEnable";
            this.aaLockIconEngineHistorianCompressionEnable.Size = new System.Drawing.Size(24, 24);
            this.aaLockIconEngineHistorianCompressionEnable.TabIndex = 217;
            this.aaLockIconEngineHistorianCompressionEnable.TabStop = false;
            //
            //aaCheckBoxEngineHistorianCompressionEnable
            //This checkbox enables or disables compression
            this.aaCheckBoxEngineHistorianCompressionEnable.Attribute = "Engine.Historian.CompressionEnable";
            this.aaCheckBoxEngineHistorianCompressionEnable.BackColor = System.Drawing.Color.Transparent;
            this.aaCheckBoxEngineHistorianCompressionEnable.Dictionary = null;
            this.aaCheckBoxEngineHistorianCompressionEnable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.aaCheckBoxEngineHistorianCompressionEnable.Location = new System.Drawing.Point(this.aaLabelEngineHistorianTcpPort.Location.X, 20);
            this.aaCheckBoxEngineHistorianCompressionEnable.Name = "aaCheckBoxEngineHistorianCompressionEnable";
            this.aaCheckBoxEngineHistorianCompressionEnable.PhraseID = null;
            this.aaCheckBoxEngineHistorianCompressionEnable.Size = new System.Drawing.Size(160, 20);
            this.aaCheckBoxEngineHistorianCompressionEnable.TabIndex = 4;
            this.aaCheckBoxEngineHistorianCompressionEnable.Text = "Enable compression";
            this.aaCheckBoxEngineHistorianCompressionEnable.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaCheckBoxEngineHistorianCompressionEnable.PhraseID = "714";
            //
            //aaLabelEngineHistorianThrottlingNetworkBandwidth
            //This label denotes the history engine's throttling network bandwidth
            this.aaLabelEngineHistorianThrottlingNetworkBandwidth.AccessibleDescription = "";
            this.aaLabelEngineHistorianThrottlingNetworkBandwidth.Attribute = "Engine.Historian.BandwidthLimit";
            this.aaLabelEngineHistorianThrottlingNetworkBandwidth.BackColor = System.Drawing.Color.Transparent;
            this.aaLabelEngineHistorianThrottlingNetworkBandwidth.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaLabelEngineHistorianThrottlingNetworkBandwidth.Location = new System.Drawing.Point(this.aaLabelEngineHistorianTcpPort.Location.X, this.aaCheckBoxEngineHistorianCompressionEnable.Location.Y + this.aaCheckBoxEngineHistorianCompressionEnable.Height + 8);
            this.aaLabelEngineHistorianThrottlingNetworkBandwidth.TabIndex = 5;
            this.aaLabelEngineHistorianThrottlingNetworkBandwidth.Text = "Throttling Network Bandwidth:";
            this.aaLabelEngineHistorianThrottlingNetworkBandwidth.PhraseID = "715";
            this.aaLabelEngineHistorianThrottlingNetworkBandwidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.aaLabelEngineHistorianThrottlingNetworkBandwidth.AutoSize = true;
            //
            //aaTextBoxEngineHistorianThrottlingNetworkBandwidth
            //This text box holds the history engine's bandwidth limit
            this.aaTextBoxEngineHistorianThrottlingNetworkBandwidth.Attribute = "Engine.Historian.BandwidthLimit";
            this.aaTextBoxEngineHistorianThrottlingNetworkBandwidth.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBoxEngineHistorianThrottlingNetworkBandwidth.Location = new System.Drawing.Point(this.aaTextBoxEngineHistorianTcpPort.Location.X, this.aaCheckBoxEngineHistorianCompressionEnable.Location.Y + this.aaCheckBoxEngineHistorianCompressionEnable.Height + 8);
            this.aaTextBoxEngineHistorianThrottlingNetworkBandwidth.MaxLength = 0;
            this.aaTextBoxEngineHistorianThrottlingNetworkBandwidth.Name = "aaTextBoxEngineHistorianThrottlingNetworkBandwidth";
            this.aaTextBoxEngineHistorianThrottlingNetworkBandwidth.Size = new System.Drawing.Size(136, 21);
            this.aaTextBoxEngineHistorianThrottlingNetworkBandwidth.TabIndex = 5;
            this.aaTextBoxEngineHistorianThrottlingNetworkBandwidth.Text = "";
            //
            //aaLockIconEngineHistorianThrottlingNetworkBandwidth
            //This lock icon denotes the listed configuration option that it is or isn't locked
            this.aaLockIconEngineHistorianThrottlingNetworkBandwidth.Attribute = "Engine.Historian.BandwidthLimit";
            this.aaLockIconEngineHistorianThrottlingNetworkBandwidth.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIconEngineHistorianThrottlingNetworkBandwidth.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIconEngineHistorianThrottlingNetworkBandwidth.Image = ((System.Drawing.Image)(resources.GetObject("engineHistorianLockIcon.Image")));
            this.aaLockIconEngineHistorianThrottlingNetworkBandwidth.Location = new System.Drawing.Point(this.aaLockIconEngineHistorianTcpPort.Location.X, this.aaCheckBoxEngineHistorianCompressionEnable.Location.Y + this.aaCheckBoxEngineHistorianCompressionEnable.Height + 8);
            this.aaLockIconEngineHistorianThrottlingNetworkBandwidth.Name = "aaLockIconEngineHistorianThrottlingNetworkBandwidth";
            this.aaLockIconEngineHistorianThrottlingNetworkBandwidth.Size = new System.Drawing.Size(24, 24);
            this.aaLockIconEngineHistorianThrottlingNetworkBandwidth.TabIndex = 200;
            this.aaLockIconEngineHistorianThrottlingNetworkBandwidth.TabStop = false;
            //
            //aaLabelEngineHistorianThrottlingNetworkBandwidthUnits
            //This labels denotes the units of what wehat the user is configuring (kbps)
            this.aaLabelEngineHistorianThrottlingNetworkBandwidthUnits.Attribute = "Engine.Historian.BandwidthLimit";
            this.aaLabelEngineHistorianThrottlingNetworkBandwidthUnits.BackColor = System.Drawing.Color.Transparent;
            this.aaLabelEngineHistorianThrottlingNetworkBandwidthUnits.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaLabelEngineHistorianThrottlingNetworkBandwidthUnits.Location = new System.Drawing.Point(this.aaTextBoxEngineHistorianThrottlingNetworkBandwidth.Location.X + this.aaTextBoxEngineHistorianThrottlingNetworkBandwidth.Width + 8, this.aaCheckBoxEngineHistorianCompressionEnable.Location.Y + this.aaCheckBoxEngineHistorianCompressionEnable.Height + 8);
            this.aaLabelEngineHistorianThrottlingNetworkBandwidthUnits.Name = "aaLabelEngineHistorianThrottlingNetworkBandwidthUnits";
            this.aaLabelEngineHistorianThrottlingNetworkBandwidthUnits.PhraseID = "";
            this.aaLabelEngineHistorianThrottlingNetworkBandwidthUnits.Size = new System.Drawing.Size(48, 20);
            this.aaLabelEngineHistorianThrottlingNetworkBandwidthUnits.TabIndex = 6;
            this.aaLabelEngineHistorianThrottlingNetworkBandwidthUnits.Text = "kbps";
            this.aaLabelEngineHistorianThrottlingNetworkBandwidthUnits.PhraseID = "716";
            this.aaLabelEngineHistorianThrottlingNetworkBandwidthUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.aaLabelEngineHistorianThrottlingNetworkBandwidthUnits.AutoSize = true;
            //
            //aaSecurityClassificationIconEngineHistorianThrottlingNetworkBandwidth
            //This icon denotes the security classification of the history engine's bandwidth limit
            this.aaSecurityClassificationIconEngineHistorianThrottlingNetworkBandwidth.Attribute = "Engine.Historian.BandwidthLimit";
            this.aaSecurityClassificationIconEngineHistorianThrottlingNetworkBandwidth.BackColor = System.Drawing.Color.Transparent;
            this.aaSecurityClassificationIconEngineHistorianThrottlingNetworkBandwidth.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaSecurityClassificationIconEngineHistorianThrottlingNetworkBandwidth.Image = ((System.Drawing.Image)(resources.GetObject("engineHistorianSecurityClassificationIcon.Image")));
            this.aaSecurityClassificationIconEngineHistorianThrottlingNetworkBandwidth.Location = new System.Drawing.Point(this.engineHistorianSecurityClassificationIcon.Location.X - this.aaGroupBoxConnection.Location.X, this.aaCheckBoxEngineHistorianCompressionEnable.Location.Y + this.aaCheckBoxEngineHistorianCompressionEnable.Height + 8);
            this.aaSecurityClassificationIconEngineHistorianThrottlingNetworkBandwidth.Name = "aaSecurityClassificationIconEngineHistorianThrottlingNetworkBandwidth";
            this.aaSecurityClassificationIconEngineHistorianThrottlingNetworkBandwidth.Size = new System.Drawing.Size(20, 20);
            this.aaSecurityClassificationIconEngineHistorianThrottlingNetworkBandwidth.TabIndex = 150;
            this.aaSecurityClassificationIconEngineHistorianThrottlingNetworkBandwidth.TabStop = false;
            //
            //aaLabelEngineHistorianWaitToSendIncompletePackets
            //This label denotes the buffer age limit that the History Engine recommends is configured for
            //optimization
            this.aaLabelEngineHistorianWaitToSendIncompletePackets.AccessibleDescription = "";
            this.aaLabelEngineHistorianWaitToSendIncompletePackets.Attribute = "Engine.Historian.BufferAgeLimit";
            this.aaLabelEngineHistorianWaitToSendIncompletePackets.BackColor = System.Drawing.Color.Transparent;
            this.aaLabelEngineHistorianWaitToSendIncompletePackets.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaLabelEngineHistorianWaitToSendIncompletePackets.PhraseID = "717";
            this.aaLabelEngineHistorianWaitToSendIncompletePackets.Location = new System.Drawing.Point(this.aaLabelEngineHistorianTcpPort.Location.X, this.aaLabelEngineHistorianThrottlingNetworkBandwidth.Location.Y + this.aaLabelEngineHistorianThrottlingNetworkBandwidth.Height + 5);
            this.aaLabelEngineHistorianWaitToSendIncompletePackets.TabIndex = 6;
            this.aaLabelEngineHistorianWaitToSendIncompletePackets.Text = "Wait To Send Incomplete Packets:";
            this.aaLabelEngineHistorianWaitToSendIncompletePackets.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.aaLabelEngineHistorianWaitToSendIncompletePackets.AutoSize = true;
            //
            //aaTextBoxEngineHistorianWaitToSendIncompletePackets
            //This text box holds the history engine's value for the buffer age limit
            this.aaTextBoxEngineHistorianWaitToSendIncompletePackets.Attribute = "Engine.Historian.BufferAgeLimit";
            this.aaTextBoxEngineHistorianWaitToSendIncompletePackets.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBoxEngineHistorianWaitToSendIncompletePackets.Location = new System.Drawing.Point(this.aaTextBoxEngineHistorianTcpPort.Location.X, this.aaTextBoxEngineHistorianThrottlingNetworkBandwidth.Location.Y + this.aaTextBoxEngineHistorianThrottlingNetworkBandwidth.Height + 5);
            this.aaTextBoxEngineHistorianWaitToSendIncompletePackets.MaxLength = 0;
            this.aaTextBoxEngineHistorianWaitToSendIncompletePackets.Name = "aaTextBoxEngineHistorianWaitToSendIncompletePackets";
            this.aaTextBoxEngineHistorianWaitToSendIncompletePackets.Size = new System.Drawing.Size(136, 21);
            this.aaTextBoxEngineHistorianWaitToSendIncompletePackets.TabIndex = 7;
            this.aaTextBoxEngineHistorianWaitToSendIncompletePackets.Text = "";
            //
            //aaLabelEngineHistorianWaitToSendIncompletePacketsUnits
            //This labels denotes the units of what wehat the user is configuring (msec)
            this.aaLabelEngineHistorianWaitToSendIncompletePacketsUnits.Attribute = "Engine.Historian.BufferAgeLimit";
            this.aaLabelEngineHistorianWaitToSendIncompletePacketsUnits.BackColor = System.Drawing.Color.Transparent;
            this.aaLabelEngineHistorianWaitToSendIncompletePacketsUnits.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaLabelEngineHistorianWaitToSendIncompletePacketsUnits.Location = new System.Drawing.Point(this.aaTextBoxEngineHistorianWaitToSendIncompletePackets.Location.X + this.aaTextBoxEngineHistorianWaitToSendIncompletePackets.Width + 8, this.aaTextBoxEngineHistorianThrottlingNetworkBandwidth.Location.Y + this.aaTextBoxEngineHistorianThrottlingNetworkBandwidth.Height + 5);
            this.aaLabelEngineHistorianWaitToSendIncompletePacketsUnits.Name = "aaLabelEngineHistorianWaitToSendIncompletePacketsUnits";
            this.aaLabelEngineHistorianWaitToSendIncompletePacketsUnits.PhraseID = "";
            this.aaLabelEngineHistorianWaitToSendIncompletePacketsUnits.Size = new System.Drawing.Size(48, 20);
            this.aaLabelEngineHistorianWaitToSendIncompletePacketsUnits.TabIndex = 8;
            this.aaLabelEngineHistorianWaitToSendIncompletePacketsUnits.Text = "msec";
            this.aaLabelEngineHistorianWaitToSendIncompletePacketsUnits.PhraseID = "718";
            this.aaLabelEngineHistorianWaitToSendIncompletePacketsUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.aaLabelEngineHistorianWaitToSendIncompletePacketsUnits.AutoSize = true;
            //
            //aaLockIconEngineHistorianWaitToSendIncompletePackets
            //This lock icon denotes the listed configuration option that it is or isn't locked
            this.aaLockIconEngineHistorianWaitToSendIncompletePackets.Attribute = "Engine.Historian.BufferAgeLimit";
            this.aaLockIconEngineHistorianWaitToSendIncompletePackets.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIconEngineHistorianWaitToSendIncompletePackets.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIconEngineHistorianWaitToSendIncompletePackets.Image = ((System.Drawing.Image)(resources.GetObject("engineHistorianLockIcon.Image")));
            this.aaLockIconEngineHistorianWaitToSendIncompletePackets.Location = new System.Drawing.Point(this.aaLockIconEngineHistorianTcpPort.Location.X, this.aaLockIconEngineHistorianThrottlingNetworkBandwidth.Location.Y + this.aaLockIconEngineHistorianThrottlingNetworkBandwidth.Height + 5);
            this.aaLockIconEngineHistorianWaitToSendIncompletePackets.Name = "aaLockIconEngineHistorianWaitToSendIncompletePackets";
            this.aaLockIconEngineHistorianWaitToSendIncompletePackets.Size = new System.Drawing.Size(24, 24);
            this.aaLockIconEngineHistorianWaitToSendIncompletePackets.TabIndex = 226;
            this.aaLockIconEngineHistorianWaitToSendIncompletePackets.TabStop = false;
            //
            //aaSecurityClassificationIconEngineHistorianWaitToSendIncompletePackets
            //This icon denotes the security classification of the buffer age limit
            this.aaSecurityClassificationIconEngineHistorianWaitToSendIncompletePackets.Attribute = "Engine.Historian.BufferAgeLimit";
            this.aaSecurityClassificationIconEngineHistorianWaitToSendIncompletePackets.BackColor = System.Drawing.Color.Transparent;
            this.aaSecurityClassificationIconEngineHistorianWaitToSendIncompletePackets.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaSecurityClassificationIconEngineHistorianWaitToSendIncompletePackets.Image = ((System.Drawing.Image)(resources.GetObject("engineHistorianSecurityClassificationIcon.Image")));
            this.aaSecurityClassificationIconEngineHistorianWaitToSendIncompletePackets.Location = new System.Drawing.Point(this.engineHistorianSecurityClassificationIcon.Location.X - this.aaGroupBoxConnection.Location.X, this.aaSecurityClassificationIconEngineHistorianThrottlingNetworkBandwidth.Location.Y + this.aaSecurityClassificationIconEngineHistorianThrottlingNetworkBandwidth.Height + 5);
            this.aaSecurityClassificationIconEngineHistorianWaitToSendIncompletePackets.Name = "aaSecurityClassificationIconEngineHistorianWaitToSendIncompletePackets";
            this.aaSecurityClassificationIconEngineHistorianWaitToSendIncompletePackets.Size = new System.Drawing.Size(20, 20);
            this.aaSecurityClassificationIconEngineHistorianWaitToSendIncompletePackets.TabIndex = 170;
            this.aaSecurityClassificationIconEngineHistorianWaitToSendIncompletePackets.TabStop = false;
            //
            //aaLabelEngineHistorianPreprocessingBufferSize
            //This label denotes the buffer size of the History Engines preprocessesing buffer
            this.aaLabelEngineHistorianPreprocessingBufferSize.AccessibleDescription = "";
            this.aaLabelEngineHistorianPreprocessingBufferSize.Attribute = "Engine.Historian.BufferSize";
            this.aaLabelEngineHistorianPreprocessingBufferSize.BackColor = System.Drawing.Color.Transparent;
            this.aaLabelEngineHistorianPreprocessingBufferSize.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaLabelEngineHistorianPreprocessingBufferSize.PhraseID = "719";
            this.aaLabelEngineHistorianPreprocessingBufferSize.Location = new System.Drawing.Point(this.engineHistorianLabel.Location.X - this.aaGroupBoxConnection.Location.X, 20);
            this.aaLabelEngineHistorianPreprocessingBufferSize.TabIndex = 9;
            this.aaLabelEngineHistorianPreprocessingBufferSize.Text = "Pre-processing Buffer Size:";
            this.aaLabelEngineHistorianPreprocessingBufferSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.aaLabelEngineHistorianPreprocessingBufferSize.AutoSize = true;
            //
            //aaTextBoxEngineHistorianPreprocessingBufferSize
            //This text box holds the history engine's value for the size of it buffer 
            this.aaTextBoxEngineHistorianPreprocessingBufferSize.Attribute = "Engine.Historian.BufferSize";
            this.aaTextBoxEngineHistorianPreprocessingBufferSize.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBoxEngineHistorianPreprocessingBufferSize.Location = new System.Drawing.Point(this.aaTextBoxEngineHistorianTcpPort.Location.X, 20);
            this.aaTextBoxEngineHistorianPreprocessingBufferSize.MaxLength = 0;
            this.aaTextBoxEngineHistorianPreprocessingBufferSize.Name = "aaTextBoxEngineHistorianPreprocessingBufferSize";
            this.aaTextBoxEngineHistorianPreprocessingBufferSize.Size = new System.Drawing.Size(136, 21);
            this.aaTextBoxEngineHistorianPreprocessingBufferSize.TabIndex = 9;
            this.aaTextBoxEngineHistorianPreprocessingBufferSize.Text = "";
            //
            //aaLabelEngineHistorianPreprocessingBufferSizeUnits
            //This labels denotes the units of what the history engien is configured for (MB)
            this.aaLabelEngineHistorianPreprocessingBufferSizeUnits.Attribute = "Engine.Historian.BufferSize";
            this.aaLabelEngineHistorianPreprocessingBufferSizeUnits.BackColor = System.Drawing.Color.Transparent;
            this.aaLabelEngineHistorianPreprocessingBufferSizeUnits.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaLabelEngineHistorianPreprocessingBufferSizeUnits.Location = new System.Drawing.Point(this.aaLabelEngineHistorianWaitToSendIncompletePacketsUnits.Location.X, 20);
            this.aaLabelEngineHistorianPreprocessingBufferSizeUnits.Name = "aaLabelEngineHistorianPreprocessingBufferSizeUnits";
            this.aaLabelEngineHistorianPreprocessingBufferSizeUnits.PhraseID = "720";
            this.aaLabelEngineHistorianPreprocessingBufferSizeUnits.Size = new System.Drawing.Size(48, 20);
            this.aaLabelEngineHistorianPreprocessingBufferSizeUnits.TabIndex = 10;
            this.aaLabelEngineHistorianPreprocessingBufferSizeUnits.Text = "MB";
            this.aaLabelEngineHistorianPreprocessingBufferSizeUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.aaLabelEngineHistorianPreprocessingBufferSizeUnits.AutoSize = true;
            //
            //aaLockIconEngineHistorianPreprocessingBufferSize
            //This lock icon denotes the listed configuration option that it is or isn't locked
            this.aaLockIconEngineHistorianPreprocessingBufferSize.Attribute = "Engine.Historian.BufferSize";
            this.aaLockIconEngineHistorianPreprocessingBufferSize.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIconEngineHistorianPreprocessingBufferSize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIconEngineHistorianPreprocessingBufferSize.Image = ((System.Drawing.Image)(resources.GetObject("engineHistorianLockIcon.Image")));
            this.aaLockIconEngineHistorianPreprocessingBufferSize.Location = new System.Drawing.Point(this.aaLockIconEngineHistorianWaitToSendIncompletePackets.Location.X, 20);
            this.aaLockIconEngineHistorianPreprocessingBufferSize.Name = "aaLockIconEngineHistorianPreprocessingBufferSize";
            this.aaLockIconEngineHistorianPreprocessingBufferSize.Size = new System.Drawing.Size(24, 24);
            this.aaLockIconEngineHistorianPreprocessingBufferSize.TabIndex = 180;
            this.aaLockIconEngineHistorianPreprocessingBufferSize.TabStop = false;
            //
            //aaSecurityClassificationIconEngineHistorianPreprocessingBufferSize
            //This icon denotes the security classification of the History Engines preprocessesing buffer size
            this.aaSecurityClassificationIconEngineHistorianPreprocessingBufferSize.Attribute = "Engine.Historian.BufferSize";
            this.aaSecurityClassificationIconEngineHistorianPreprocessingBufferSize.BackColor = System.Drawing.Color.Transparent;
            this.aaSecurityClassificationIconEngineHistorianPreprocessingBufferSize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaSecurityClassificationIconEngineHistorianPreprocessingBufferSize.Image = ((System.Drawing.Image)(resources.GetObject("engineHistorianSecurityClassificationIcon.Image")));
            this.aaSecurityClassificationIconEngineHistorianPreprocessingBufferSize.Location = new System.Drawing.Point(this.aaSecurityClassificationIconEngineHistorianWaitToSendIncompletePackets.Location.X, 20);
            this.aaSecurityClassificationIconEngineHistorianPreprocessingBufferSize.Name = "aaSecurityClassificationIconEngineHistorianPreprocessingBufferSize";
            this.aaSecurityClassificationIconEngineHistorianPreprocessingBufferSize.Size = new System.Drawing.Size(20, 20);
            this.aaSecurityClassificationIconEngineHistorianPreprocessingBufferSize.TabIndex = 181;
            this.aaSecurityClassificationIconEngineHistorianPreprocessingBufferSize.TabStop = false;
            //
            //aaLabelEngineHistorianStoreforwardThreshold
            //This label denotes the history engine's store forward threshold
            this.aaLabelEngineHistorianStoreforwardThreshold.AccessibleDescription = "";
            this.aaLabelEngineHistorianStoreforwardThreshold.Attribute = "Engine.Historian.StoreForwardDeletionThreshold";
            this.aaLabelEngineHistorianStoreforwardThreshold.BackColor = System.Drawing.Color.Transparent;
            this.aaLabelEngineHistorianStoreforwardThreshold.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaLabelEngineHistorianStoreforwardThreshold.Location = new System.Drawing.Point(this.aaLabelEngineHistorianPreprocessingBufferSize.Location.X, this.aaTextBoxEngineHistorianPreprocessingBufferSize.Location.Y + this.aaTextBoxEngineHistorianPreprocessingBufferSize.Height + 5);
            this.aaLabelEngineHistorianStoreforwardThreshold.TabIndex = 11;
            this.aaLabelEngineHistorianStoreforwardThreshold.Text = "Store forward Threshold:";
            this.aaLabelEngineHistorianStoreforwardThreshold.PhraseID = "721";
            this.aaLabelEngineHistorianStoreforwardThreshold.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.aaLabelEngineHistorianStoreforwardThreshold.AutoSize = true;
            //
            //aaTextBoxEngineHistorianStoreforwardThreshold
            //This text box holds the history engine's value for the store forward threshold 
            this.aaTextBoxEngineHistorianStoreforwardThreshold.Attribute = "Engine.Historian.StoreForwardDeletionThreshold";
            this.aaTextBoxEngineHistorianStoreforwardThreshold.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBoxEngineHistorianStoreforwardThreshold.Location = new System.Drawing.Point(this.aaTextBoxEngineHistorianPreprocessingBufferSize.Location.X, this.aaTextBoxEngineHistorianPreprocessingBufferSize.Location.Y + this.aaTextBoxEngineHistorianPreprocessingBufferSize.Height + 5);
            this.aaTextBoxEngineHistorianStoreforwardThreshold.MaxLength = 0;
            this.aaTextBoxEngineHistorianStoreforwardThreshold.Name = "aaTextBoxEngineHistorianStoreforwardThreshold";
            this.aaTextBoxEngineHistorianStoreforwardThreshold.Size = new System.Drawing.Size(136, 21);
            this.aaTextBoxEngineHistorianStoreforwardThreshold.TabIndex = 12;
            this.aaTextBoxEngineHistorianStoreforwardThreshold.Text = "";
            //
            //aaLabelEngineHistorianStoreforwardThresholdUnits
            //This labels denotes the units of what the hisotry engine's store forward threshold setting 
            //is configured for (MB)
            this.aaLabelEngineHistorianStoreforwardThresholdUnits.Attribute = "Engine.Historian.StoreForwardDeletionThreshold";
            this.aaLabelEngineHistorianStoreforwardThresholdUnits.BackColor = System.Drawing.Color.Transparent;
            this.aaLabelEngineHistorianStoreforwardThresholdUnits.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaLabelEngineHistorianStoreforwardThresholdUnits.Location = new System.Drawing.Point(this.aaLabelEngineHistorianPreprocessingBufferSizeUnits.Location.X, this.aaTextBoxEngineHistorianPreprocessingBufferSize.Location.Y + this.aaTextBoxEngineHistorianPreprocessingBufferSize.Height + 5);
            this.aaLabelEngineHistorianStoreforwardThresholdUnits.Name = "aaLabelEngineHistorianStoreforwardThresholdUnits";
            this.aaLabelEngineHistorianStoreforwardThresholdUnits.PhraseID = "";
            this.aaLabelEngineHistorianStoreforwardThresholdUnits.Size = new System.Drawing.Size(48, 20);
            this.aaLabelEngineHistorianStoreforwardThresholdUnits.TabIndex = 13;
            this.aaLabelEngineHistorianStoreforwardThresholdUnits.Text = "MB";
            this.aaLabelEngineHistorianStoreforwardThresholdUnits.PhraseID = "722";
            this.aaLabelEngineHistorianStoreforwardThresholdUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.aaLabelEngineHistorianStoreforwardThresholdUnits.AutoSize = true;
            //
            //aaLockIconEngineHistorianStoreforwardThreshold
            //This lock icon denotes the listed configuration option that it is or isn't locked
            this.aaLockIconEngineHistorianStoreforwardThreshold.Attribute = "Engine.Historian.StoreForwardDeletionThreshold";
            this.aaLockIconEngineHistorianStoreforwardThreshold.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIconEngineHistorianStoreforwardThreshold.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIconEngineHistorianStoreforwardThreshold.Image = ((System.Drawing.Image)(resources.GetObject("engineHistorianLockIcon.Image")));
            this.aaLockIconEngineHistorianStoreforwardThreshold.Location = new System.Drawing.Point(this.aaLockIconEngineHistorianPreprocessingBufferSize.Location.X, this.aaLockIconEngineHistorianPreprocessingBufferSize.Location.Y + this.aaLockIconEngineHistorianPreprocessingBufferSize.Height + 5);
            this.aaLockIconEngineHistorianStoreforwardThreshold.Name = "aaLockIconEngineHistorianStoreforwardThreshold";
            this.aaLockIconEngineHistorianStoreforwardThreshold.Size = new System.Drawing.Size(24, 24);
            this.aaLockIconEngineHistorianStoreforwardThreshold.TabIndex = 186;
            this.aaLockIconEngineHistorianStoreforwardThreshold.TabStop = false;
            //
            //aaLabelEngineHistorianStoreforwardMinimumDuration
            //This label denotes the history engine's store forward minimum duration
            this.aaLabelEngineHistorianStoreforwardMinimumDuration.AccessibleDescription = "";
            this.aaLabelEngineHistorianStoreforwardMinimumDuration.Attribute = "Engine.Historian.StoreForwardMinDuration";
            this.aaLabelEngineHistorianStoreforwardMinimumDuration.BackColor = System.Drawing.Color.Transparent;
            this.aaLabelEngineHistorianStoreforwardMinimumDuration.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaLabelEngineHistorianStoreforwardMinimumDuration.Location = new System.Drawing.Point(this.aaLabelEngineHistorianStoreforwardThreshold.Location.X, this.aaTextBoxEngineHistorianStoreforwardThreshold.Location.Y + this.aaTextBoxEngineHistorianStoreforwardThreshold.Height + 5);
            this.aaLabelEngineHistorianStoreforwardMinimumDuration.TabIndex = 14;
            this.aaLabelEngineHistorianStoreforwardMinimumDuration.Text = "Store forward minimum duration:";
            this.aaLabelEngineHistorianStoreforwardMinimumDuration.PhraseID = "723";
            this.aaLabelEngineHistorianStoreforwardMinimumDuration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.aaLabelEngineHistorianStoreforwardMinimumDuration.AutoSize = true;
            //
            //aaTextBoxEngineHistorianStoreforwardMinimumDuration
            //This text box holds the history engine's value for the store forward minimum duration setting
            this.aaTextBoxEngineHistorianStoreforwardMinimumDuration.Attribute = "Engine.Historian.StoreForwardMinDuration";
            this.aaTextBoxEngineHistorianStoreforwardMinimumDuration.BackColor = System.Drawing.Color.Transparent;
            this.aaTextBoxEngineHistorianStoreforwardMinimumDuration.Location = new System.Drawing.Point(this.aaTextBoxEngineHistorianStoreforwardThreshold.Location.X, this.aaTextBoxEngineHistorianStoreforwardThreshold.Location.Y + this.aaTextBoxEngineHistorianStoreforwardThreshold.Height + 5);
            this.aaTextBoxEngineHistorianStoreforwardMinimumDuration.MaxLength = 0;
            this.aaTextBoxEngineHistorianStoreforwardMinimumDuration.Name = "aaTextBoxEngineHistorianStoreforwardMinimumDuration";
            this.aaTextBoxEngineHistorianStoreforwardMinimumDuration.Size = new System.Drawing.Size(136, 21);
            this.aaTextBoxEngineHistorianStoreforwardMinimumDuration.TabIndex = 15;
            this.aaTextBoxEngineHistorianStoreforwardMinimumDuration.Text = "";
            //
            //aaLabelEngineHistorianStoreforwardMinimumDurationUnits
            //This labels denotes the units of what the hisotry engine's store forward minimum duration setting 
            //is configured for (s)
            this.aaLabelEngineHistorianStoreforwardMinimumDurationUnits.Attribute = "Engine.Historian.StoreForwardMinDuration";
            this.aaLabelEngineHistorianStoreforwardMinimumDurationUnits.BackColor = System.Drawing.Color.Transparent;
            this.aaLabelEngineHistorianStoreforwardMinimumDurationUnits.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaLabelEngineHistorianStoreforwardMinimumDurationUnits.Location = new System.Drawing.Point(this.aaLabelEngineHistorianStoreforwardThresholdUnits.Location.X, this.aaTextBoxEngineHistorianStoreforwardThreshold.Location.Y + this.aaTextBoxEngineHistorianStoreforwardThreshold.Height + 5);
            this.aaLabelEngineHistorianStoreforwardMinimumDurationUnits.Name = "aaLabelEngineHistorianStoreforwardMinimumDurationUnits";
            this.aaLabelEngineHistorianStoreforwardMinimumDurationUnits.PhraseID = "";
            this.aaLabelEngineHistorianStoreforwardMinimumDurationUnits.Size = new System.Drawing.Size(48, 20);
            this.aaLabelEngineHistorianStoreforwardMinimumDurationUnits.TabIndex = 16;
            this.aaLabelEngineHistorianStoreforwardMinimumDurationUnits.Text = "s";
            this.aaLabelEngineHistorianStoreforwardMinimumDurationUnits.PhraseID = "724";
            this.aaLabelEngineHistorianStoreforwardMinimumDurationUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.aaLabelEngineHistorianStoreforwardMinimumDurationUnits.AutoSize = true;
            //
            //aaLockIconEngineHistorianStoreforwardMinimumDuration
            //This lock icon denotes the listed configuration option that it is or isn't locked
            this.aaLockIconEngineHistorianStoreforwardMinimumDuration.Attribute = "Engine.Historian.StoreForwardMinDuration";
            this.aaLockIconEngineHistorianStoreforwardMinimumDuration.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIconEngineHistorianStoreforwardMinimumDuration.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIconEngineHistorianStoreforwardMinimumDuration.Image = ((System.Drawing.Image)(resources.GetObject("engineHistorianLockIcon.Image")));
            this.aaLockIconEngineHistorianStoreforwardMinimumDuration.Location = new System.Drawing.Point(this.aaLockIconEngineHistorianStoreforwardThreshold.Location.X, this.aaTextBoxEngineHistorianStoreforwardThreshold.Location.Y + this.aaTextBoxEngineHistorianStoreforwardThreshold.Height + 5);
            this.aaLockIconEngineHistorianStoreforwardMinimumDuration.Name = "aaLockIconEngineHistorianStoreforwardMinimumDuration";
            this.aaLockIconEngineHistorianStoreforwardMinimumDuration.Size = new System.Drawing.Size(24, 24);
            this.aaLockIconEngineHistorianStoreforwardMinimumDuration.TabIndex = 185;
            this.aaLockIconEngineHistorianStoreforwardMinimumDuration.TabStop = false;
            //
            //aaLockIconEngineHistorianLateDataEnabled
            //This lock icon denotes the late data check button, that it is or isn't locked
            this.aaLockIconEngineHistorianLateDataEnabled.Attribute = "Engine.Historian.LateDataEnabled";
            this.aaLockIconEngineHistorianLateDataEnabled.BackColor = System.Drawing.Color.Transparent;
            this.aaLockIconEngineHistorianLateDataEnabled.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockIconEngineHistorianLateDataEnabled.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIconEngineHistorianLateDataEnabled.Image")));
            this.aaLockIconEngineHistorianLateDataEnabled.Location = new System.Drawing.Point(this.aaLockIconEngineHistorianStoreforwardMinimumDuration.Location.X, this.aaLockIconEngineHistorianStoreforwardMinimumDuration.Location.Y + this.aaLockIconEngineHistorianStoreforwardMinimumDuration.Height + 5);
            this.aaLockIconEngineHistorianLateDataEnabled.Name = "aaLockIconEngineHistorianLateDataEnabled";
            this.aaLockIconEngineHistorianLateDataEnabled.Size = new System.Drawing.Size(20, 20);
            this.aaLockIconEngineHistorianLateDataEnabled.TabIndex = 17;
            this.aaLockIconEngineHistorianLateDataEnabled.TabStop = false;
            this.aaLockIconEngineHistorianLateDataEnabled.Visible = m_bIsAppEngine;
            this.aaLockIconEngineHistorianLateDataEnabled.Enabled = m_bIsAppEngine;
            //
            //aaCheckBoxEngineHistorianLateDataEnabled
            //This checkbox check button enables or disables late data for the history engine
            this.aaCheckBoxEngineHistorianLateDataEnabled.Attribute = "Engine.Historian.LateDataEnabled";
            this.aaCheckBoxEngineHistorianLateDataEnabled.BackColor = System.Drawing.Color.Transparent;
            this.aaCheckBoxEngineHistorianLateDataEnabled.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaCheckBoxEngineHistorianLateDataEnabled.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.aaCheckBoxEngineHistorianLateDataEnabled.Location = new System.Drawing.Point(this.aaLabelEngineHistorianStoreforwardMinimumDuration.Location.X, this.aaTextBoxEngineHistorianStoreforwardMinimumDuration.Location.Y + this.aaTextBoxEngineHistorianStoreforwardMinimumDuration.Height + 5);
            this.aaCheckBoxEngineHistorianLateDataEnabled.Name = "aaCheckBoxEngineHistorianLateDataEnabled";
            this.aaCheckBoxEngineHistorianLateDataEnabled.PhraseID = "701";
            this.aaCheckBoxEngineHistorianLateDataEnabled.Size = new System.Drawing.Size(400, 22);
            this.aaCheckBoxEngineHistorianLateDataEnabled.TabIndex = 188;
            this.aaCheckBoxEngineHistorianLateDataEnabled.Text = "Reconnect as soon as possible && do not mark disconnects:";
            this.aaCheckBoxEngineHistorianLateDataEnabled.Enabled = m_bIsAppEngine;
            this.aaCheckBoxEngineHistorianLateDataEnabled.Visible = m_bIsAppEngine;
            //
            //aaSecurityClassificationIconEngineHistorianLateDataEnabled
            //This icon denotes the security classification of the history engine's late data check button
            this.aaSecurityClassificationIconEngineHistorianLateDataEnabled.Attribute = "Engine.Historian.LateDataEnabled";
            this.aaSecurityClassificationIconEngineHistorianLateDataEnabled.BackColor = System.Drawing.Color.Transparent;
            this.aaSecurityClassificationIconEngineHistorianLateDataEnabled.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaSecurityClassificationIconEngineHistorianLateDataEnabled.Image = ((System.Drawing.Image)(resources.GetObject("aaSecurityClassificationIconEngineHistorianLateDataEnabled.Image")));
            this.aaSecurityClassificationIconEngineHistorianLateDataEnabled.Location = new System.Drawing.Point(this.aaSecurityClassificationIconEngineHistorianPreprocessingBufferSize.Location.X, this.aaTextBoxEngineHistorianStoreforwardMinimumDuration.Location.Y + this.aaTextBoxEngineHistorianStoreforwardMinimumDuration.Height + 5);
            this.aaSecurityClassificationIconEngineHistorianLateDataEnabled.Name = "aaSecurityClassificationIconEngineHistorianLateDataEnabled";
            this.aaSecurityClassificationIconEngineHistorianLateDataEnabled.Size = new System.Drawing.Size(20, 20);
            this.aaSecurityClassificationIconEngineHistorianLateDataEnabled.TabIndex = 189;
            this.aaSecurityClassificationIconEngineHistorianLateDataEnabled.TabStop = false;
            this.aaSecurityClassificationIconEngineHistorianLateDataEnabled.Enabled = m_bIsAppEngine;
            this.aaSecurityClassificationIconEngineHistorianLateDataEnabled.Visible = m_bIsAppEngine;
            // 
            // schedulerScanPeriodUnitsLabel
            // 
            this.schedulerScanPeriodUnitsLabel.Attribute = "Scheduler.ScanPeriod";
            this.schedulerScanPeriodUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.schedulerScanPeriodUnitsLabel.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.schedulerScanPeriodUnitsLabel.Location = new System.Drawing.Point( 232, 40 );
            this.schedulerScanPeriodUnitsLabel.Name = "schedulerScanPeriodUnitsLabel";
            this.schedulerScanPeriodUnitsLabel.PhraseID = "106";
            this.schedulerScanPeriodUnitsLabel.Size = new System.Drawing.Size( 24, 20 );
            this.schedulerScanPeriodUnitsLabel.TabIndex = 5;
            this.schedulerScanPeriodUnitsLabel.Text = "ms";
            this.schedulerScanPeriodUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // schedulerScanPeriodSecurityClassificationIcon
            // 
            this.schedulerScanPeriodSecurityClassificationIcon.Attribute = "Scheduler.ScanPeriod";
            this.schedulerScanPeriodSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.schedulerScanPeriodSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.schedulerScanPeriodSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject( "schedulerScanPeriodSecurityClassificationIcon.Image" )));
            this.schedulerScanPeriodSecurityClassificationIcon.Location = new System.Drawing.Point( 304, 40 );
            this.schedulerScanPeriodSecurityClassificationIcon.Name = "schedulerScanPeriodSecurityClassificationIcon";
            this.schedulerScanPeriodSecurityClassificationIcon.Size = new System.Drawing.Size( 20, 20 );
            this.schedulerScanPeriodSecurityClassificationIcon.TabIndex = 259;
            this.schedulerScanPeriodSecurityClassificationIcon.TabStop = false;
            // 
            // schedulerScanPeriodLockIcon
            // 
            this.schedulerScanPeriodLockIcon.Attribute = "Scheduler.ScanPeriod";
            this.schedulerScanPeriodLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.schedulerScanPeriodLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.schedulerScanPeriodLockIcon.Image = ((System.Drawing.Image)(resources.GetObject( "schedulerScanPeriodLockIcon.Image" )));
            this.schedulerScanPeriodLockIcon.Location = new System.Drawing.Point( 280, 40 );
            this.schedulerScanPeriodLockIcon.Name = "schedulerScanPeriodLockIcon";
            this.schedulerScanPeriodLockIcon.Size = new System.Drawing.Size( 20, 20 );
            this.schedulerScanPeriodLockIcon.TabIndex = 258;
            this.schedulerScanPeriodLockIcon.TabStop = false;
            // 
            // schedulerScanPeriodTextBox
            // 
            this.schedulerScanPeriodTextBox.Attribute = "Scheduler.ScanPeriod";
            this.schedulerScanPeriodTextBox.BackColor = System.Drawing.Color.Transparent;
            this.schedulerScanPeriodTextBox.Location = new System.Drawing.Point( 128, 40 );
            this.schedulerScanPeriodTextBox.MaxLength = 0;
            this.schedulerScanPeriodTextBox.Name = "schedulerScanPeriodTextBox";
            this.schedulerScanPeriodTextBox.Size = new System.Drawing.Size( 96, 21 );
            this.schedulerScanPeriodTextBox.TabIndex = 4;
            this.schedulerScanPeriodTextBox.Text = "";
            // 
            // schedulerScanPeriodLabel
            // 
            this.schedulerScanPeriodLabel.Attribute = "Scheduler.ScanPeriod";
            this.schedulerScanPeriodLabel.BackColor = System.Drawing.Color.Transparent;
            this.schedulerScanPeriodLabel.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.schedulerScanPeriodLabel.Location = new System.Drawing.Point( 8, 40 );
            this.schedulerScanPeriodLabel.Name = "schedulerScanPeriodLabel";
            this.schedulerScanPeriodLabel.PhraseID = "163";
            this.schedulerScanPeriodLabel.Size = new System.Drawing.Size( 100, 20 );
            this.schedulerScanPeriodLabel.TabIndex = 3;
            this.schedulerScanPeriodLabel.Text = "Scan period:";
            this.schedulerScanPeriodLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // engineStartupTypeComboBox
            // 
            this.engineStartupTypeComboBox.Attribute = "Engine.StartupType";
            this.engineStartupTypeComboBox.BackColor = System.Drawing.Color.Transparent;
            this.engineStartupTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.engineStartupTypeComboBox.Location = new System.Drawing.Point( 128, 8 );
            this.engineStartupTypeComboBox.Name = "engineStartupTypeComboBox";
            this.engineStartupTypeComboBox.Size = new System.Drawing.Size( 100, 21 );
            this.engineStartupTypeComboBox.TabIndex = 1;
            // 
            // engineStartupTypeSecurityClassificationIcon
            // 
            this.engineStartupTypeSecurityClassificationIcon.Attribute = "Engine.StartupType";
            this.engineStartupTypeSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.engineStartupTypeSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.engineStartupTypeSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject( "engineStartupTypeSecurityClassificationIcon.Image" )));
            this.engineStartupTypeSecurityClassificationIcon.Location = new System.Drawing.Point( 304, 8 );
            this.engineStartupTypeSecurityClassificationIcon.Name = "engineStartupTypeSecurityClassificationIcon";
            this.engineStartupTypeSecurityClassificationIcon.Size = new System.Drawing.Size( 20, 20 );
            this.engineStartupTypeSecurityClassificationIcon.TabIndex = 280;
            this.engineStartupTypeSecurityClassificationIcon.TabStop = false;
            // 
            // engineStartupTypeLockIcon
            // 
            this.engineStartupTypeLockIcon.Attribute = "Engine.StartupType";
            this.engineStartupTypeLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.engineStartupTypeLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.engineStartupTypeLockIcon.Image = ((System.Drawing.Image)(resources.GetObject( "engineStartupTypeLockIcon.Image" )));
            this.engineStartupTypeLockIcon.Location = new System.Drawing.Point( 280, 8 );
            this.engineStartupTypeLockIcon.Name = "engineStartupTypeLockIcon";
            this.engineStartupTypeLockIcon.Size = new System.Drawing.Size( 20, 20 );
            this.engineStartupTypeLockIcon.TabIndex = 279;
            this.engineStartupTypeLockIcon.TabStop = false;
            // 
            // engineStartupTypeLabel
            // 
            this.engineStartupTypeLabel.Attribute = "Engine.StartupType";
            this.engineStartupTypeLabel.BackColor = System.Drawing.Color.Transparent;
            this.engineStartupTypeLabel.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.engineStartupTypeLabel.Location = new System.Drawing.Point( 8, 8 );
            this.engineStartupTypeLabel.Name = "engineStartupTypeLabel";
            this.engineStartupTypeLabel.PhraseID = "156";
            this.engineStartupTypeLabel.Size = new System.Drawing.Size( 112, 20 );
            this.engineStartupTypeLabel.TabIndex = 1;
            this.engineStartupTypeLabel.Text = "Engine startup type:";
            this.engineStartupTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaGroupBox2
            // 
            this.aaGroupBox2.Attribute = null;
            this.aaGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.aaGroupBox2.Controls.Add( this.aaLockGroupIcon2 );
            this.aaGroupBox2.Controls.Add( this.aaLabel1 );
            this.aaGroupBox2.Controls.Add( this.engineAsynchScriptThreadMaxLockIcon );
            this.aaGroupBox2.Controls.Add( this.engineAsynchScriptThreadMaxTextBox );
            this.aaGroupBox2.Controls.Add( this.aaLabel3 );
            this.aaGroupBox2.Controls.Add( this.engineScriptExecutionTimeoutLimitLabel );
            this.aaGroupBox2.Controls.Add( this.engineScriptExecutionTimeoutLimitSecurityClassificationIcon );
            this.aaGroupBox2.Controls.Add( this.engineScriptExecutionTimeoutLimitLockIcon );
            this.aaGroupBox2.Controls.Add( this.engineAsynchScriptThreadMaxLabel );
            this.aaGroupBox2.Controls.Add( this.engineScriptExecutionTimeoutLimitTextBox );
            this.aaGroupBox2.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaGroupBox2.Location = new System.Drawing.Point( 8, this.HistoryGroupBox.Size.Height + this.HistoryGroupBox.Location.Y + 5 );
            this.aaGroupBox2.Name = "aaGroupBox2";
            this.aaGroupBox2.PhraseID = "158";
            this.aaGroupBox2.Size = new System.Drawing.Size( 501, 72 );
            this.aaGroupBox2.TabIndex = 7;
            this.aaGroupBox2.TabStop = false;
            this.aaGroupBox2.Text = "Scripts";
            // 
            // aaLockGroupIcon2
            // 
            this.aaLockGroupIcon2.BackColor = System.Drawing.Color.Transparent;
            this.aaLockGroupIcon2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaLockGroupIcon2.Image = ((System.Drawing.Image)(resources.GetObject( "aaLockGroupIcon2.Image" )));
            this.aaLockGroupIcon2.Location = new System.Drawing.Point( 43, -3 );
            this.aaLockGroupIcon2.Name = "aaLockGroupIcon2";
            this.aaLockGroupIcon2.Size = new System.Drawing.Size( 20, 20 );
            this.aaLockGroupIcon2.TabIndex = 125;
            this.aaLockGroupIcon2.TabStop = false;
            // 
            // engineMiscSettingsPanel
            // 
            this.engineMiscSettingsPanel.BackColor = System.Drawing.Color.Transparent;
            this.engineMiscSettingsPanel.Controls.AddRange( new System.Windows.Forms.Control[] {
                                                                                                this.aaEngineDataNotifyFailureConsecMaxSecurityClassificationIcon,
                                                                                                this.aaEngineDataNotifyFailureConsecMaxLockIcon,
                                                                                                this.aaEngineDataNotifyFailureConsecMaxTextBox,
                                                                                                this.aaEngineDataNotifyFailureConsecMaxLabel,
                                                                                                this.aaEngineFailureTimeoutSecurityClassificationIcon,
                                                                                                this.aaEngineFailureTimeoutLockIcon,
                                                                                                this.aaEngineFailoverTimeoutUnitsLabel,
                                                                                                this.aaEngineFailureTimeoutTextBox,
                                                                                                this.aaEngineFailureTimeoutLabel,
                                                                                                this.schedulerInputQueueSizeMaxAllowedLockIcon,
                                                                                                this.aaLabel4,
                                                                                                this.schedulerInputQueueSizeMaxAllowedTextBox,
                                                                                                this.schedulerInputQueueSizeMaxAllowedLabel,
                                                                                                this.schedulerStatsAvgPeriodSecurityClassificationIcon,
                                                                                                this.schedulerStatsAvgPeriodLockIcon,
                                                                                                this.schedulerStatsAvgPeriodUnitsLabel,
                                                                                                this.schedulerStatsAvgPeriodTextBox,
                                                                                                this.schedulerStatsAvgPeriodLabel,
                                                                                                this.engineAlarmThrottleLimitSecurityClassificationIcon,
                                                                                                this.engineAlarmThrottleLimitLockIcon,
                                                                                                this.aaLabel2,
                                                                                                this.engineAlarmThrottleLimitTextBox,
                                                                                                this.engineAlarmThrottleLimitLabel,
                                                                                                this.engineCheckpointPathLockIcon,
                                                                                                this.engineCheckpointPathTextBox,
                                                                                                this.engineCheckpointPathLabel,
                                                                                                this.schedulerCheckpointPeriodSecurityClassificationIcon,
                                                                                                this.schedulerCheckpointPeriodLockIcon,
                                                                                                this.schedulerCheckpointPeriodUnitsLabel,
                                                                                                this.schedulerCheckpointPeriodTextBox,
                                                                                                this.schedulerCheckpointPeriodLabel} );
            this.engineMiscSettingsPanel.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte)( 0 ) ) );
            this.engineMiscSettingsPanel.Location = new System.Drawing.Point( 0, this.aaGroupBox2.Location.Y + this.aaGroupBox2.Height + 5 );
            this.engineMiscSettingsPanel.Name = "engineMiscSettingsPanel";
            this.engineMiscSettingsPanel.Size = new System.Drawing.Size( 496, 240 );
            this.engineMiscSettingsPanel.TabIndex = 150;
            this.engineMiscSettingsPanel.Enabled = true;
            this.engineMiscSettingsPanel.Visible = true;
            // 
            // schedulerCheckpointPeriodUnitsLabel
            // 
            this.schedulerCheckpointPeriodUnitsLabel.Attribute = "Scheduler.CheckpointPeriod";
            this.schedulerCheckpointPeriodUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.schedulerCheckpointPeriodUnitsLabel.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.schedulerCheckpointPeriodUnitsLabel.Location = new System.Drawing.Point( 336, 8 );
            this.schedulerCheckpointPeriodUnitsLabel.Name = "schedulerCheckpointPeriodUnitsLabel";
            this.schedulerCheckpointPeriodUnitsLabel.PhraseID = "106";
            this.schedulerCheckpointPeriodUnitsLabel.Size = new System.Drawing.Size( 24, 20 );
            this.schedulerCheckpointPeriodUnitsLabel.TabIndex = 10;
            this.schedulerCheckpointPeriodUnitsLabel.Text = "ms";
            this.schedulerCheckpointPeriodUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // schedulerCheckpointPeriodSecurityClassificationIcon
            // 
            this.schedulerCheckpointPeriodSecurityClassificationIcon.Attribute = "Scheduler.CheckpointPeriod";
            this.schedulerCheckpointPeriodSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.schedulerCheckpointPeriodSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.schedulerCheckpointPeriodSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject( "schedulerCheckpointPeriodSecurityClassificationIcon.Image" )));
            this.schedulerCheckpointPeriodSecurityClassificationIcon.Location = new System.Drawing.Point( 440, 8 );
            this.schedulerCheckpointPeriodSecurityClassificationIcon.Name = "schedulerCheckpointPeriodSecurityClassificationIcon";
            this.schedulerCheckpointPeriodSecurityClassificationIcon.Size = new System.Drawing.Size( 16, 20 );
            this.schedulerCheckpointPeriodSecurityClassificationIcon.TabIndex = 268;
            this.schedulerCheckpointPeriodSecurityClassificationIcon.TabStop = false;
            // 
            // schedulerCheckpointPeriodLockIcon
            // 
            this.schedulerCheckpointPeriodLockIcon.Attribute = "Scheduler.CheckpointPeriod";
            this.schedulerCheckpointPeriodLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.schedulerCheckpointPeriodLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.schedulerCheckpointPeriodLockIcon.Image = ((System.Drawing.Image)(resources.GetObject( "schedulerCheckpointPeriodLockIcon.Image" )));
            this.schedulerCheckpointPeriodLockIcon.Location = new System.Drawing.Point( 416, 8 );
            this.schedulerCheckpointPeriodLockIcon.Name = "schedulerCheckpointPeriodLockIcon";
            this.schedulerCheckpointPeriodLockIcon.Size = new System.Drawing.Size( 24, 24 );
            this.schedulerCheckpointPeriodLockIcon.TabIndex = 267;
            this.schedulerCheckpointPeriodLockIcon.TabStop = false;
            // 
            // schedulerCheckpointPeriodTextBox
            // 
            this.schedulerCheckpointPeriodTextBox.Attribute = "Scheduler.CheckpointPeriod";
            this.schedulerCheckpointPeriodTextBox.BackColor = System.Drawing.Color.Transparent;
            this.schedulerCheckpointPeriodTextBox.Location = new System.Drawing.Point( 240, 8 );
            this.schedulerCheckpointPeriodTextBox.MaxLength = 0;
            this.schedulerCheckpointPeriodTextBox.Name = "schedulerCheckpointPeriodTextBox";
            this.schedulerCheckpointPeriodTextBox.Size = new System.Drawing.Size( 88, 21 );
            this.schedulerCheckpointPeriodTextBox.TabIndex = 9;
            this.schedulerCheckpointPeriodTextBox.Text = "";
            // 
            // schedulerCheckpointPeriodLabel
            // 
            this.schedulerCheckpointPeriodLabel.AccessibleDescription = "";
            this.schedulerCheckpointPeriodLabel.Attribute = "Scheduler.CheckpointPeriod";
            this.schedulerCheckpointPeriodLabel.BackColor = System.Drawing.Color.Transparent;
            this.schedulerCheckpointPeriodLabel.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.schedulerCheckpointPeriodLabel.Location = new System.Drawing.Point( 8, 8 );
            this.schedulerCheckpointPeriodLabel.Name = "schedulerCheckpointPeriodLabel";
            this.schedulerCheckpointPeriodLabel.PhraseID = "191";
            this.schedulerCheckpointPeriodLabel.Size = new System.Drawing.Size( 200, 20 );
            this.schedulerCheckpointPeriodLabel.TabIndex = 8;
            this.schedulerCheckpointPeriodLabel.Text = "Checkpoint period:";
            this.schedulerCheckpointPeriodLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // engineCheckpointPathLockIcon
            // 
            this.engineCheckpointPathLockIcon.Attribute = "Engine.CheckpointPath";
            this.engineCheckpointPathLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.engineCheckpointPathLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.engineCheckpointPathLockIcon.Image = ((System.Drawing.Image)(resources.GetObject( "engineCheckpointPathLockIcon.Image" )));
            this.engineCheckpointPathLockIcon.Location = new System.Drawing.Point( 416, this.schedulerCheckpointPeriodLockIcon.Location.Y + this.schedulerCheckpointPeriodLockIcon.Height + 5 );
            this.engineCheckpointPathLockIcon.Name = "engineCheckpointPathLockIcon";
            this.engineCheckpointPathLockIcon.Size = new System.Drawing.Size( 24, 24 );
            this.engineCheckpointPathLockIcon.TabIndex = 290;
            this.engineCheckpointPathLockIcon.TabStop = false;
            // 
            // engineCheckpointPathTextBox
            // 
            this.engineCheckpointPathTextBox.Attribute = "Engine.CheckpointPath";
            this.engineCheckpointPathTextBox.BackColor = System.Drawing.Color.Transparent;
            this.engineCheckpointPathTextBox.Location = new System.Drawing.Point( 240, this.schedulerCheckpointPeriodTextBox.Location.Y + this.schedulerCheckpointPeriodTextBox.Height + 8 );
            this.engineCheckpointPathTextBox.MaxLength = 0;
            this.engineCheckpointPathTextBox.Name = "engineCheckpointPathTextBox";
            this.engineCheckpointPathTextBox.Size = new System.Drawing.Size( 168, 21 );
            this.engineCheckpointPathTextBox.TabIndex = 12;
            this.engineCheckpointPathTextBox.Text = "";
            // 
            // engineCheckpointPathLabel
            // 
            this.engineCheckpointPathLabel.AccessibleDescription = "";
            this.engineCheckpointPathLabel.Attribute = "Engine.CheckpointPath";
            this.engineCheckpointPathLabel.BackColor = System.Drawing.Color.Transparent;
            this.engineCheckpointPathLabel.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.engineCheckpointPathLabel.Location = new System.Drawing.Point( 8, this.schedulerCheckpointPeriodLabel.Location.Y + this.schedulerCheckpointPeriodLabel.Height + 8 );
            this.engineCheckpointPathLabel.Name = "engineCheckpointPathLabel";
            this.engineCheckpointPathLabel.PhraseID = "204";
            this.engineCheckpointPathLabel.Size = new System.Drawing.Size( 200, 20 );
            this.engineCheckpointPathLabel.TabIndex = 11;
            this.engineCheckpointPathLabel.Text = "Checkpoint directory location:";
            this.engineCheckpointPathLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaLabel2
            // 
            this.aaLabel2.Attribute = "Engine.AlarmThrottleLimit";
            this.aaLabel2.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel2.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaLabel2.Location = new System.Drawing.Point( 336, this.engineCheckpointPathLockIcon.Location.Y + this.engineCheckpointPathLockIcon.Height + 5 );
            this.aaLabel2.Name = "aaLabel2";
            this.aaLabel2.PhraseID = "193";
            this.aaLabel2.Size = new System.Drawing.Size( 48, 20 );
            this.aaLabel2.TabIndex = 15;
            this.aaLabel2.Text = "alarms/s";
            this.aaLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // engineAlarmThrottleLimitSecurityClassificationIcon
            // 
            this.engineAlarmThrottleLimitSecurityClassificationIcon.Attribute = "Engine.AlarmThrottleLimit";
            this.engineAlarmThrottleLimitSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.engineAlarmThrottleLimitSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.engineAlarmThrottleLimitSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject( "engineAlarmThrottleLimitSecurityClassificationIcon.Image" )));
            this.engineAlarmThrottleLimitSecurityClassificationIcon.Location = new System.Drawing.Point( 440, this.engineCheckpointPathLockIcon.Location.Y + this.engineCheckpointPathLockIcon.Height + 5 );
            this.engineAlarmThrottleLimitSecurityClassificationIcon.Name = "engineAlarmThrottleLimitSecurityClassificationIcon";
            this.engineAlarmThrottleLimitSecurityClassificationIcon.Size = new System.Drawing.Size( 16, 20 );
            this.engineAlarmThrottleLimitSecurityClassificationIcon.TabIndex = 270;
            this.engineAlarmThrottleLimitSecurityClassificationIcon.TabStop = false;
            // 
            // engineAlarmThrottleLimitLockIcon
            // 
            this.engineAlarmThrottleLimitLockIcon.Attribute = "Engine.AlarmThrottleLimit";
            this.engineAlarmThrottleLimitLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.engineAlarmThrottleLimitLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.engineAlarmThrottleLimitLockIcon.Image = ((System.Drawing.Image)(resources.GetObject( "engineAlarmThrottleLimitLockIcon.Image" )));
            this.engineAlarmThrottleLimitLockIcon.Location = new System.Drawing.Point( 416, this.engineCheckpointPathLockIcon.Location.Y + this.engineCheckpointPathLockIcon.Height + 5 );
            this.engineAlarmThrottleLimitLockIcon.Name = "engineAlarmThrottleLimitLockIcon";
            this.engineAlarmThrottleLimitLockIcon.Size = new System.Drawing.Size( 24, 24 );
            this.engineAlarmThrottleLimitLockIcon.TabIndex = 269;
            this.engineAlarmThrottleLimitLockIcon.TabStop = false;
            // 
            // engineAlarmThrottleLimitTextBox
            // 
            this.engineAlarmThrottleLimitTextBox.Attribute = "Engine.AlarmThrottleLimit";
            this.engineAlarmThrottleLimitTextBox.BackColor = System.Drawing.Color.Transparent;
            this.engineAlarmThrottleLimitTextBox.Location = new System.Drawing.Point( 240, this.engineCheckpointPathTextBox.Location.Y + this.engineCheckpointPathTextBox.Height + 8 );
            this.engineAlarmThrottleLimitTextBox.MaxLength = 0;
            this.engineAlarmThrottleLimitTextBox.Name = "engineAlarmThrottleLimitTextBox";
            this.engineAlarmThrottleLimitTextBox.Size = new System.Drawing.Size( 88, 21 );
            this.engineAlarmThrottleLimitTextBox.TabIndex = 14;
            this.engineAlarmThrottleLimitTextBox.Text = "";
            // 
            // engineAlarmThrottleLimitLabel
            // 
            this.engineAlarmThrottleLimitLabel.AccessibleDescription = "";
            this.engineAlarmThrottleLimitLabel.Attribute = "Engine.AlarmThrottleLimit";
            this.engineAlarmThrottleLimitLabel.BackColor = System.Drawing.Color.Transparent;
            this.engineAlarmThrottleLimitLabel.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.engineAlarmThrottleLimitLabel.Location = new System.Drawing.Point( 8, this.engineCheckpointPathLabel.Location.Y + this.engineCheckpointPathLabel.Height + 8 );
            this.engineAlarmThrottleLimitLabel.Name = "engineAlarmThrottleLimitLabel";
            this.engineAlarmThrottleLimitLabel.PhraseID = "155";
            this.engineAlarmThrottleLimitLabel.Size = new System.Drawing.Size( 200, 20 );
            this.engineAlarmThrottleLimitLabel.TabIndex = 13;
            this.engineAlarmThrottleLimitLabel.Text = "Alarm throttle limit:";
            this.engineAlarmThrottleLimitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // schedulerStatsAvgPeriodLockIcon
            // 
            this.schedulerStatsAvgPeriodLockIcon.Attribute = "Scheduler.StatsAvgPeriod";
            this.schedulerStatsAvgPeriodLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.schedulerStatsAvgPeriodLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.schedulerStatsAvgPeriodLockIcon.Image = ((System.Drawing.Image)(resources.GetObject( "schedulerStatsAvgPeriodLockIcon.Image" )));
            this.schedulerStatsAvgPeriodLockIcon.Location = new System.Drawing.Point( 416, this.engineAlarmThrottleLimitLockIcon.Location.Y + this.engineAlarmThrottleLimitLockIcon.Height + 5 );
            this.schedulerStatsAvgPeriodLockIcon.Name = "schedulerStatsAvgPeriodLockIcon";
            this.schedulerStatsAvgPeriodLockIcon.Size = new System.Drawing.Size( 24, 24 );
            this.schedulerStatsAvgPeriodLockIcon.TabIndex = 271;
            this.schedulerStatsAvgPeriodLockIcon.TabStop = false;
            // 
            // schedulerStatsAvgPeriodTextBox
            // 
            this.schedulerStatsAvgPeriodTextBox.Attribute = "Scheduler.StatsAvgPeriod";
            this.schedulerStatsAvgPeriodTextBox.BackColor = System.Drawing.Color.Transparent;
            this.schedulerStatsAvgPeriodTextBox.Location = new System.Drawing.Point( 240, this.engineAlarmThrottleLimitTextBox.Location.Y + this.engineAlarmThrottleLimitTextBox.Height + 8 );
            this.schedulerStatsAvgPeriodTextBox.MaxLength = 0;
            this.schedulerStatsAvgPeriodTextBox.Name = "schedulerStatsAvgPeriodTextBox";
            this.schedulerStatsAvgPeriodTextBox.Size = new System.Drawing.Size( 88, 21 );
            this.schedulerStatsAvgPeriodTextBox.TabIndex = 17;
            this.schedulerStatsAvgPeriodTextBox.Text = "";
            // 
            // schedulerStatsAvgPeriodLabel
            // 
            this.schedulerStatsAvgPeriodLabel.AccessibleDescription = "";
            this.schedulerStatsAvgPeriodLabel.Attribute = "Scheduler.StatsAvgPeriod";
            this.schedulerStatsAvgPeriodLabel.BackColor = System.Drawing.Color.Transparent;
            this.schedulerStatsAvgPeriodLabel.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.schedulerStatsAvgPeriodLabel.Location = new System.Drawing.Point( 8, this.engineAlarmThrottleLimitLabel.Location.Y + this.engineAlarmThrottleLimitLabel.Height + 8 );
            this.schedulerStatsAvgPeriodLabel.Name = "schedulerStatsAvgPeriodLabel";
            this.schedulerStatsAvgPeriodLabel.PhraseID = "107";
            this.schedulerStatsAvgPeriodLabel.Size = new System.Drawing.Size( 200, 20 );
            this.schedulerStatsAvgPeriodLabel.TabIndex = 16;
            this.schedulerStatsAvgPeriodLabel.Text = "Statistics average period:";
            this.schedulerStatsAvgPeriodLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // schedulerStatsAvgPeriodUnitsLabel
            // 
            this.schedulerStatsAvgPeriodUnitsLabel.Attribute = "Scheduler.StatsAvgPeriod";
            this.schedulerStatsAvgPeriodUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.schedulerStatsAvgPeriodUnitsLabel.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.schedulerStatsAvgPeriodUnitsLabel.Location = new System.Drawing.Point( 336, this.aaLabel2.Location.Y + this.aaLabel2.Height + 10 );
            this.schedulerStatsAvgPeriodUnitsLabel.Name = "schedulerStatsAvgPeriodUnitsLabel";
            this.schedulerStatsAvgPeriodUnitsLabel.PhraseID = "106";
            this.schedulerStatsAvgPeriodUnitsLabel.Size = new System.Drawing.Size( 24, 20 );
            this.schedulerStatsAvgPeriodUnitsLabel.TabIndex = 18;
            this.schedulerStatsAvgPeriodUnitsLabel.Text = "ms";
            this.schedulerStatsAvgPeriodUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // schedulerStatsAvgPeriodSecurityClassificationIcon
            // 
            this.schedulerStatsAvgPeriodSecurityClassificationIcon.Attribute = "Scheduler.StatsAvgPeriod";
            this.schedulerStatsAvgPeriodSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.schedulerStatsAvgPeriodSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.schedulerStatsAvgPeriodSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject( "schedulerStatsAvgPeriodSecurityClassificationIcon.Image" )));
            this.schedulerStatsAvgPeriodSecurityClassificationIcon.Location = new System.Drawing.Point( 440, this.engineAlarmThrottleLimitLockIcon.Location.Y + this.engineAlarmThrottleLimitLockIcon.Height + 5 );
            this.schedulerStatsAvgPeriodSecurityClassificationIcon.Name = "schedulerStatsAvgPeriodSecurityClassificationIcon";
            this.schedulerStatsAvgPeriodSecurityClassificationIcon.Size = new System.Drawing.Size( 16, 20 );
            this.schedulerStatsAvgPeriodSecurityClassificationIcon.TabIndex = 273;
            this.schedulerStatsAvgPeriodSecurityClassificationIcon.TabStop = false;
            // 
            // aaLabel4
            // 
            this.aaLabel4.Attribute = "Scheduler.InputQueueSizeMaxAllowed";
            this.aaLabel4.BackColor = System.Drawing.Color.Transparent;
            this.aaLabel4.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaLabel4.Location = new System.Drawing.Point( 336, this.schedulerStatsAvgPeriodUnitsLabel.Location.Y + this.schedulerStatsAvgPeriodUnitsLabel.Height + 10 );
            this.aaLabel4.Name = "aaLabel4";
            this.aaLabel4.PhraseID = "104";
            this.aaLabel4.Size = new System.Drawing.Size( 24, 20 );
            this.aaLabel4.TabIndex = 21;
            this.aaLabel4.Text = "MB";
            this.aaLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // schedulerInputQueueSizeMaxAllowedLockIcon
            // 
            this.schedulerInputQueueSizeMaxAllowedLockIcon.Attribute = "Scheduler.InputQueueSizeMaxAllowed";
            this.schedulerInputQueueSizeMaxAllowedLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.schedulerInputQueueSizeMaxAllowedLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.schedulerInputQueueSizeMaxAllowedLockIcon.Image = ((System.Drawing.Image)(resources.GetObject( "schedulerInputQueueSizeMaxAllowedLockIcon.Image" )));
            this.schedulerInputQueueSizeMaxAllowedLockIcon.Location = new System.Drawing.Point( 416, this.schedulerStatsAvgPeriodLockIcon.Location.Y + this.schedulerStatsAvgPeriodLockIcon.Height + 5 );
            this.schedulerInputQueueSizeMaxAllowedLockIcon.Name = "schedulerInputQueueSizeMaxAllowedLockIcon";
            this.schedulerInputQueueSizeMaxAllowedLockIcon.Size = new System.Drawing.Size( 24, 24 );
            this.schedulerInputQueueSizeMaxAllowedLockIcon.TabIndex = 272;
            this.schedulerInputQueueSizeMaxAllowedLockIcon.TabStop = false;
            // 
            // schedulerInputQueueSizeMaxAllowedTextBox
            // 
            this.schedulerInputQueueSizeMaxAllowedTextBox.Attribute = "Scheduler.InputQueueSizeMaxAllowed";
            this.schedulerInputQueueSizeMaxAllowedTextBox.BackColor = System.Drawing.Color.Transparent;
            this.schedulerInputQueueSizeMaxAllowedTextBox.Location = new System.Drawing.Point( 240, this.schedulerStatsAvgPeriodTextBox.Location.Y + this.schedulerStatsAvgPeriodTextBox.Height + 8 );
            this.schedulerInputQueueSizeMaxAllowedTextBox.MaxLength = 0;
            this.schedulerInputQueueSizeMaxAllowedTextBox.Name = "schedulerInputQueueSizeMaxAllowedTextBox";
            this.schedulerInputQueueSizeMaxAllowedTextBox.Size = new System.Drawing.Size( 88, 21 );
            this.schedulerInputQueueSizeMaxAllowedTextBox.TabIndex = 20;
            this.schedulerInputQueueSizeMaxAllowedTextBox.Text = "";
            // 
            // schedulerInputQueueSizeMaxAllowedLabel
            // 
            this.schedulerInputQueueSizeMaxAllowedLabel.AccessibleDescription = "";
            this.schedulerInputQueueSizeMaxAllowedLabel.Attribute = "Scheduler.InputQueueSizeMaxAllowed";
            this.schedulerInputQueueSizeMaxAllowedLabel.BackColor = System.Drawing.Color.Transparent;
            this.schedulerInputQueueSizeMaxAllowedLabel.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.schedulerInputQueueSizeMaxAllowedLabel.Location = new System.Drawing.Point( 8, this.schedulerStatsAvgPeriodLabel.Location.Y + this.schedulerStatsAvgPeriodLabel.Height + 8 );
            this.schedulerInputQueueSizeMaxAllowedLabel.Name = "schedulerInputQueueSizeMaxAllowedLabel";
            this.schedulerInputQueueSizeMaxAllowedLabel.PhraseID = "164";
            this.schedulerInputQueueSizeMaxAllowedLabel.Size = new System.Drawing.Size( 200, 20 );
            this.schedulerInputQueueSizeMaxAllowedLabel.TabIndex = 19;
            this.schedulerInputQueueSizeMaxAllowedLabel.Text = "Maximum input queue size:";
            this.schedulerInputQueueSizeMaxAllowedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaEngineFailoverTimeoutUnitsLabel
            // 
            this.aaEngineFailoverTimeoutUnitsLabel.Attribute = "Engine.EngineFailureTimeout";
            this.aaEngineFailoverTimeoutUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.aaEngineFailoverTimeoutUnitsLabel.Dictionary = @"Archestra:NTPlatformPrimitive9.aaDCT";
            this.aaEngineFailoverTimeoutUnitsLabel.Location = new System.Drawing.Point( 336, this.aaLabel4.Location.Y + this.aaLabel4.Height + 18 );
            this.aaEngineFailoverTimeoutUnitsLabel.Name = "aaEngineFailoverTimeoutUnitsLabel";
            this.aaEngineFailoverTimeoutUnitsLabel.PhraseID = "106";
            this.aaEngineFailoverTimeoutUnitsLabel.Size = new System.Drawing.Size( 24, 20 );
            this.aaEngineFailoverTimeoutUnitsLabel.TabIndex = 0;
            this.aaEngineFailoverTimeoutUnitsLabel.Text = "ms";
            this.aaEngineFailoverTimeoutUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaEngineFailureTimeoutSecurityClassificationIcon
            // 
            this.aaEngineFailureTimeoutSecurityClassificationIcon.Attribute = "Engine.EngineFailureTimeout";
            this.aaEngineFailureTimeoutSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.aaEngineFailureTimeoutSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaEngineFailureTimeoutSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject( "aaEngineFailureTimeoutSecurityClassificationIcon.Image" )));
            this.aaEngineFailureTimeoutSecurityClassificationIcon.Location = new System.Drawing.Point( 440, this.schedulerInputQueueSizeMaxAllowedLockIcon.Location.Y + this.schedulerInputQueueSizeMaxAllowedLockIcon.Height + 13 );
            this.aaEngineFailureTimeoutSecurityClassificationIcon.Name = "aaEngineFailureTimeoutSecurityClassificationIcon";
            this.aaEngineFailureTimeoutSecurityClassificationIcon.Size = new System.Drawing.Size( 16, 20 );
            this.aaEngineFailureTimeoutSecurityClassificationIcon.TabIndex = 287;
            this.aaEngineFailureTimeoutSecurityClassificationIcon.TabStop = false;
            // 
            // aaEngineFailureTimeoutLockIcon
            // 
            this.aaEngineFailureTimeoutLockIcon.Attribute = "Engine.EngineFailureTimeout";
            this.aaEngineFailureTimeoutLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.aaEngineFailureTimeoutLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaEngineFailureTimeoutLockIcon.Image = ((System.Drawing.Image)(resources.GetObject( "aaEngineFailureTimeoutLockIcon.Image" )));
            this.aaEngineFailureTimeoutLockIcon.Location = new System.Drawing.Point( 416, this.schedulerInputQueueSizeMaxAllowedLockIcon.Location.Y + this.schedulerInputQueueSizeMaxAllowedLockIcon.Height + 13 );
            this.aaEngineFailureTimeoutLockIcon.Name = "aaEngineFailureTimeoutLockIcon";
            this.aaEngineFailureTimeoutLockIcon.Size = new System.Drawing.Size( 24, 24 );
            this.aaEngineFailureTimeoutLockIcon.TabIndex = 286;
            this.aaEngineFailureTimeoutLockIcon.TabStop = false;
            // 
            // aaEngineFailureTimeoutTextBox
            // 
            this.aaEngineFailureTimeoutTextBox.Attribute = "Engine.EngineFailureTimeout";
            this.aaEngineFailureTimeoutTextBox.BackColor = System.Drawing.Color.Transparent;
            this.aaEngineFailureTimeoutTextBox.Location = new System.Drawing.Point( 240, this.schedulerInputQueueSizeMaxAllowedTextBox.Location.Y + this.schedulerInputQueueSizeMaxAllowedTextBox.Height + 16 );
            this.aaEngineFailureTimeoutTextBox.MaxLength = 0;
            this.aaEngineFailureTimeoutTextBox.Name = "aaEngineFailureTimeoutTextBox";
            this.aaEngineFailureTimeoutTextBox.Size = new System.Drawing.Size( 88, 21 );
            this.aaEngineFailureTimeoutTextBox.TabIndex = 23;
            this.aaEngineFailureTimeoutTextBox.Text = "";
            // 
            // aaEngineFailureTimeoutLabel
            // 
            this.aaEngineFailureTimeoutLabel.AccessibleDescription = "";
            this.aaEngineFailureTimeoutLabel.Attribute = "Engine.EngineFailureTimeout";
            this.aaEngineFailureTimeoutLabel.BackColor = System.Drawing.Color.Transparent;
            this.aaEngineFailureTimeoutLabel.Dictionary = null;
            this.aaEngineFailureTimeoutLabel.Location = new System.Drawing.Point( 8, this.schedulerInputQueueSizeMaxAllowedLabel.Location.Y + this.schedulerInputQueueSizeMaxAllowedLabel.Height + 18 );
            this.aaEngineFailureTimeoutLabel.Name = "aaEngineFailureTimeoutLabel";
            this.aaEngineFailureTimeoutLabel.PhraseID = null;
            this.aaEngineFailureTimeoutLabel.Size = new System.Drawing.Size( 200, 20 );
            this.aaEngineFailureTimeoutLabel.TabIndex = 22;
            this.aaEngineFailureTimeoutLabel.Text = "Engine failure timeout:";
            this.aaEngineFailureTimeoutLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaEngineDataNotifyFailureConsecMaxLabel
            // 
            this.aaEngineDataNotifyFailureConsecMaxLabel.AccessibleDescription = "";
            this.aaEngineDataNotifyFailureConsecMaxLabel.Attribute = "Engine.DataNotifyFailureConsecMax";
            this.aaEngineDataNotifyFailureConsecMaxLabel.BackColor = System.Drawing.Color.Transparent;
            this.aaEngineDataNotifyFailureConsecMaxLabel.Dictionary = null;
            this.aaEngineDataNotifyFailureConsecMaxLabel.Location = new System.Drawing.Point( 8, this.aaEngineFailureTimeoutLabel.Location.Y + this.aaEngineFailureTimeoutLabel.Height + 8 );
            this.aaEngineDataNotifyFailureConsecMaxLabel.Name = "aaEngineDataNotifyFailureConsecMaxLabel";
            this.aaEngineDataNotifyFailureConsecMaxLabel.PhraseID = null;
            this.aaEngineDataNotifyFailureConsecMaxLabel.Size = new System.Drawing.Size( 216, 24 );
            this.aaEngineDataNotifyFailureConsecMaxLabel.TabIndex = 291;
            this.aaEngineDataNotifyFailureConsecMaxLabel.Text = "Maximum number of consecutive data notification failures allowed:";
            this.aaEngineDataNotifyFailureConsecMaxLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // aaEngineDataNotifyFailureConsecMaxTextBox
            // 
            this.aaEngineDataNotifyFailureConsecMaxTextBox.Attribute = "Engine.DataNotifyFailureConsecMax";
            this.aaEngineDataNotifyFailureConsecMaxTextBox.BackColor = System.Drawing.Color.Transparent;
            this.aaEngineDataNotifyFailureConsecMaxTextBox.Location = new System.Drawing.Point( 240, this.aaEngineFailureTimeoutTextBox.Location.Y + this.aaEngineFailureTimeoutTextBox.Height + 8 );
            this.aaEngineDataNotifyFailureConsecMaxTextBox.MaxLength = 0;
            this.aaEngineDataNotifyFailureConsecMaxTextBox.Name = "aaEngineDataNotifyFailureConsecMaxTextBox";
            this.aaEngineDataNotifyFailureConsecMaxTextBox.Size = new System.Drawing.Size( 88, 21 );
            this.aaEngineDataNotifyFailureConsecMaxTextBox.TabIndex = 292;
            this.aaEngineDataNotifyFailureConsecMaxTextBox.Text = "";
            // 
            // aaEngineDataNotifyFailureConsecMaxLockIcon
            // 
            this.aaEngineDataNotifyFailureConsecMaxLockIcon.Attribute = "Engine.DataNotifyFailureConsecMax";
            this.aaEngineDataNotifyFailureConsecMaxLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.aaEngineDataNotifyFailureConsecMaxLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaEngineDataNotifyFailureConsecMaxLockIcon.Image = ((System.Drawing.Image)(resources.GetObject( "aaEngineDataNotifyFailureConsecMaxLockIcon.Image" )));
            this.aaEngineDataNotifyFailureConsecMaxLockIcon.Location = new System.Drawing.Point( 416, this.aaEngineFailureTimeoutLockIcon.Location.Y + this.aaEngineFailureTimeoutLockIcon.Height + 5 );
            this.aaEngineDataNotifyFailureConsecMaxLockIcon.Name = "aaEngineDataNotifyFailureConsecMaxLockIcon";
            this.aaEngineDataNotifyFailureConsecMaxLockIcon.Size = new System.Drawing.Size( 24, 24 );
            this.aaEngineDataNotifyFailureConsecMaxLockIcon.TabIndex = 293;
            this.aaEngineDataNotifyFailureConsecMaxLockIcon.TabStop = false;
            // 
            // aaEngineDataNotifyFailureConsecMaxSecurityClassificationIcon
            // 
            this.aaEngineDataNotifyFailureConsecMaxSecurityClassificationIcon.Attribute = "Engine.DataNotifyFailureConsecMax";
            this.aaEngineDataNotifyFailureConsecMaxSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.aaEngineDataNotifyFailureConsecMaxSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.aaEngineDataNotifyFailureConsecMaxSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject( "aaEngineDataNotifyFailureConsecMaxSecurityClassificationIcon.Image" )));
            this.aaEngineDataNotifyFailureConsecMaxSecurityClassificationIcon.Location = new System.Drawing.Point( 440, this.aaEngineFailureTimeoutSecurityClassificationIcon.Location.Y + this.aaEngineFailureTimeoutSecurityClassificationIcon.Height + 8 );
            this.aaEngineDataNotifyFailureConsecMaxSecurityClassificationIcon.Name = "aaEngineDataNotifyFailureConsecMaxSecurityClassificationIcon";
            this.aaEngineDataNotifyFailureConsecMaxSecurityClassificationIcon.Size = new System.Drawing.Size( 16, 20 );
            this.aaEngineDataNotifyFailureConsecMaxSecurityClassificationIcon.TabIndex = 294;
            this.aaEngineDataNotifyFailureConsecMaxSecurityClassificationIcon.TabStop = false;
            this.aaEngineDataNotifyFailureConsecMaxSecurityClassificationIcon.Click += new System.EventHandler( this.aaSecurityClassificationIcon1_Click );
            // 
            // EngineEnableTagHierarchySecurityClassificationIcon
            // 
            this.EngineEnableTagHierarchySecurityClassificationIcon.Attribute = "Engine.Historian.EnableTagHierarchy";
            this.EngineEnableTagHierarchySecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.EngineEnableTagHierarchySecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.EngineEnableTagHierarchySecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject( "EngineEnableTagHierarchySecurityClassificationIcon.Image" )));
            this.EngineEnableTagHierarchySecurityClassificationIcon.Location = new System.Drawing.Point( 456, 40 );
            this.EngineEnableTagHierarchySecurityClassificationIcon.Name = "EngineEnableTagHierarchySecurityClassificationIcon";
            this.EngineEnableTagHierarchySecurityClassificationIcon.Size = new System.Drawing.Size( 20, 20 );
            this.EngineEnableTagHierarchySecurityClassificationIcon.TabIndex = 142;
            this.EngineEnableTagHierarchySecurityClassificationIcon.TabStop = false;
            // 
            // aaEngineConfiguration
            // 
            this.Controls.Add( this.aaGroupBox2 );
            this.Controls.Add( this.HistoryGroupBox );
            this.Controls.Add( this.engineStartupTypeComboBox );
            this.Controls.Add( this.engineStartupTypeSecurityClassificationIcon );
            this.Controls.Add( this.engineStartupTypeLockIcon );
            this.Controls.Add( this.engineStartupTypeLabel );
            this.Controls.Add( this.schedulerScanPeriodUnitsLabel );
            this.Controls.Add( this.schedulerScanPeriodSecurityClassificationIcon );
            this.Controls.Add( this.schedulerScanPeriodLockIcon );
            this.Controls.Add( this.schedulerScanPeriodTextBox );
            this.Controls.Add( this.schedulerScanPeriodLabel );
            this.Controls.Add( this.engineMiscSettingsPanel );
            this.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (Byte)( 0 ) ) );
            this.Name = "aaEngineConfiguration";
            this.Size = new System.Drawing.Size( 550, 720 );
            this.HistoryGroupBox.ResumeLayout( false );
            this.panelEngineHistorianAdvancedSettings.ResumeLayout(false);
            this.btnEngineHistorianAdvancedSettingsDisabled.ResumeLayout(false);
            this.aaLabelEngineHistorianAdvancedSettings.ResumeLayout(false);
            this.btnEngineHistorianAdvancedSettingsEnabled.ResumeLayout(false);
            this.panelEngineHistorianAdvancedSettingsContainer.ResumeLayout(false);
            this.aaGroupBox2.ResumeLayout( false );
            this.engineMiscSettingsPanel.ResumeLayout( false );
            this.aaGroupBoxConnection.ResumeLayout(false);
            this.aaGroupBoxBandwidthOptimization.ResumeLayout(false);
            this.aaGroupBoxDataManagement.ResumeLayout(false);
            this.ResumeLayout( false );
        }
        #endregion
    }
}
