/*
 * A COM-visible editor form for an engine object: the constructor builds a fixed set of tab pages
 * (General, Redundancy, R/W Interrupts, Alarms, Scheduler History, Engine History) inside the
 * inherited MainTabControl, then hooks one data-change handler. Most controls carry an Attribute
 * path such as "Redundancy.ForcedFailoverTimeout" that ties each label, text box, check box, lock
 * icon and security icon to the same engine attribute. The remaining handlers keep dependent
 * controls in step: an alarm check box enables or disables the panel holding that alarm's priority
 * (and limit) fields, and the standard-interrupts check box gates the full-interrupts one.
 */
using System.Windows.Forms;

using System;
using System.Drawing;
using System.ComponentModel;
using ArchestraEditorFramework;
using System.Runtime.InteropServices;
using Archestra;


namespace Archestra.Editors.ApplicationEngineEditor6
{
	/// <summary>
	/// ApplicationEngineEditor Editor
	/// </summary>
	[Guid("C51DBD95-9FB3-4B7E-8AFB-DCE6079133B7")]
	[ProgId("Archestra.AppEngine.6")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class ApplicationEngineEditor : ArchestraEditorFramework.aaBaseEditorForm 
	{
		/// <summary>
		/// Tab pages are created and filled in InitializeComponent; the order of the
		/// MainTabControl.Controls.Add calls there, not the order declared here, decides where each
		/// tab appears.
		/// </summary>
		ArchestraEditorFramework.aaTabPage alarmsTabPage;
		ArchestraEditorFramework.aaTabPage redundancyTabPage;
		ArchestraEditorFramework.aaTabPage invokeTabPage;
		ArchestraEditorFramework.aaTabPage engineHistory;
		ArchestraEditorFramework.aaTabPage schedulerHistoryTabPage;
		ArchestraEditorFramework.aaTabPage generalTabPage;
		/// <summary>
		/// Composite controls that fill the General, Scheduler History and Engine History tabs on
		/// their own; this class sets only their layout.
		/// </summary>
		Archestra.Editors.CustomControls.aaEngineConfiguration aaEngineConfiguration1;
		Archestra.Editors.CustomControls.aaScheduleHistoryConfiguration aaScheduleHistoryConfiguration1;
		Archestra.Editors.CustomControls.aaEngineHistoryConfiguration aaEngineHistoryConfiguration1;
		private ArchestraEditorFramework.aaCheckBox aaCheckBox1;
		private ArchestraEditorFramework.aaTextBox aaTextBox1;
		private ArchestraEditorFramework.aaLabel aaLabel1;
		private ArchestraEditorFramework.aaTextBox aaTextBox2;
		private ArchestraEditorFramework.aaTextBox aaTextBox3;
		private ArchestraEditorFramework.aaTextBox aaTextBox4;
		private ArchestraEditorFramework.aaLabel aaLabel2;
		private ArchestraEditorFramework.aaLabel aaLabel4;
		private ArchestraEditorFramework.aaLabel aaLabel5;
		private ArchestraEditorFramework.aaLabel aaLabel6;
		private ArchestraEditorFramework.aaLabel aaLabel3;
		private ArchestraEditorFramework.aaLabel aaLabel7;
		private ArchestraEditorFramework.aaTextBox aaTextBox5;
		private ArchestraEditorFramework.aaTextBox aaTextBox6;
		private ArchestraEditorFramework.aaTextBox aaTextBox7;
		private ArchestraEditorFramework.aaLabel aaLabel8;
		private ArchestraEditorFramework.aaTextBox aaTextBox8;
		private ArchestraEditorFramework.aaLabel aaLabel10;
		private ArchestraEditorFramework.aaLabel aaLabel14;
		private ArchestraEditorFramework.aaLabel aaLabel16;
		private ArchestraEditorFramework.aaLabel aaLabel17;
		private ArchestraEditorFramework.aaLabel aaLabel18;
		private ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon1;
		private ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon2;
		private ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon3;
		private ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon4;
		private ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon5;
		private ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon6;
		private ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon7;
		private ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon8;
		private ArchestraEditorFramework.aaGroupBox scanAlarmaGroupBox;
		private ArchestraEditorFramework.aaCheckBox schedulerScanOverrunAlarmedCheckBox;
		private ArchestraEditorFramework.aaLockGroupIcon scanAlarmLockGroupIcon;
		/// <summary>
		/// Starts with Enabled set to false in InitializeComponent; only
		/// schedulerScanOverrunAlarmedCheckBox_CheckStateChanged turns it on, taking the limit and
		/// priority controls inside with it.
		/// </summary>
		private System.Windows.Forms.Panel schedulerScanOverrunPanel;
		private ArchestraEditorFramework.aaLockIcon schedulerScanOverrunPriorityLockIcon;
		private ArchestraEditorFramework.aaTextBox schedulerScanOverrunPriorityTextBox;
		private ArchestraEditorFramework.aaLabel schedulerScanOverrunPriorityLabel;
		private ArchestraEditorFramework.aaSecurityClassificationIcon schedulerScanOverrunHiLimitSecurityClassificationIcon;
		private ArchestraEditorFramework.aaLockIcon schedulerScanOverrunHiLimitLockIcon;
		private ArchestraEditorFramework.aaTextBox schedulerScanOverrunHiLimitTextBox;
		private ArchestraEditorFramework.aaLabel schedulerScanOverrunHiLimitLabel;
		private ArchestraEditorFramework.aaGroupBox engineGroupBox;
		private ArchestraEditorFramework.aaLockGroupIcon engineAlarmsGroupLockIcon;
		/// <summary>
		/// Unlike the checkpoint and quarantine panels, InitializeComponent never disables this
		/// one, so it starts enabled until its check box's CheckStateChanged first fires.
		/// </summary>
		private System.Windows.Forms.Panel subscriptionFoldingConditionGroupPanel;
		private ArchestraEditorFramework.aaLockIcon engineFoldingPriorityLockIcon;
		private ArchestraEditorFramework.aaTextBox engineFoldingPriorityTextBox;
		private ArchestraEditorFramework.aaLabel engineFoldingPriorityLabel;
		private System.Windows.Forms.Panel objectQuarantinedGroupPanel;
		private ArchestraEditorFramework.aaLockIcon engineObjectQuarantinedPriorityLockIcon;
		private ArchestraEditorFramework.aaTextBox engineObjectQuarantinedPriorityTextBox;
		private ArchestraEditorFramework.aaLabel engineObjectQuarantinedPriorityLabel;
		private System.Windows.Forms.Panel checkpointFailureAlarmGroupPanel;
		private ArchestraEditorFramework.aaLockIcon engineCheckPointFailedPriorityLockIcon;
		private ArchestraEditorFramework.aaTextBox engineCheckPointFailedPriorityTextBox;
		private ArchestraEditorFramework.aaLabel aaLabel15;
		private ArchestraEditorFramework.aaCheckBox engineFoldingAlarmedCheckBox;
		private ArchestraEditorFramework.aaCheckBox engineObjectQuarantinedAlarmedCheckBox;
		private ArchestraEditorFramework.aaCheckBox engineCheckPointFailedAlarmAlarmedCheckBox;
		private ArchestraEditorFramework.aaGroupBox RedundancyGroupBox;
		private ArchestraEditorFramework.aaLockGroupIcon RedundancyLockGroupIcon1;
		private ArchestraEditorFramework.aaLabel aaLabel13;
		private ArchestraEditorFramework.aaLabel aaLabel9;
		private ArchestraEditorFramework.aaTextBox aaTextBox12;
		private ArchestraEditorFramework.aaTextBox aaTextBox11;
		private ArchestraEditorFramework.aaCheckBox aaCheckBox4;
		private ArchestraEditorFramework.aaCheckBox aaCheckBox2;
		private ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIcon9;
		private ArchestraEditorFramework.aaTextBox aaTextBox9;
		private ArchestraEditorFramework.aaLabel aaLabel11;
		/// <summary>
		/// The force-failover command gets only a label and a security icon here; no text box or
		/// lock icon is tied to "Redundancy.ForceFailoverCmd".
		/// </summary>
		private ArchestraEditorFramework.aaSecurityClassificationIcon aaSecurityClassificationIconForceFailoverCmd;
		private ArchestraEditorFramework.aaLabel aaLabelForceFailoverCmd;
		private ArchestraEditorFramework.aaLabel aaRedundancyStanbyNotReadyPriorityLabel;
		private ArchestraEditorFramework.aaTextBox aaRedundancyStanbyNotReadyPriorityTextBox;
		private ArchestraEditorFramework.aaCheckBox aaRedundancyStanbyNotReadyAlarmedCheckBox;
		/// <summary>
		/// Set invisible in InitializeComponent, so it sits in the Execution Phase group without
		/// being shown.
		/// </summary>
		private ArchestraEditorFramework.aaCheckBox aaEnableInterruptsCheckBox;
		private ArchestraEditorFramework.aaLockIcon aaExecInterruptsLockIcon;
		private ArchestraEditorFramework.aaSecurityClassificationIcon aaExecInterruptsSecurityClassificationIcon;
		private ArchestraEditorFramework.aaTextBox aaExecInterruptsTextBox;
		/// <summary>
		/// Its Enabled flag follows the value of aaExecInterruptsStandardEnableCheckBox through the
		/// DataChanged handler below.
		/// </summary>
		private ArchestraEditorFramework.aaCheckBox aaExecInterruptsFullEnableCheckBox;
		private ArchestraEditorFramework.aaCheckBox aaExecInterruptsStandardEnableCheckBox;
		private ArchestraEditorFramework.aaLockIcon aaExecInterruptsStandardEnableLockIcon;
		private ArchestraEditorFramework.aaLockIcon aaExecInterruptsFullEnableLockIcon;
		private ArchestraEditorFramework.aaSecurityClassificationIcon aaExecInterruptsStandardEnableSecurityClassificationIcon;
		private ArchestraEditorFramework.aaSecurityClassificationIcon aaExecInterruptsFullEnableSecurityClassificationIcon;
		private ArchestraEditorFramework.aaGroupBox aaGroupBox1;
		private ArchestraEditorFramework.aaLabel aaExecInterruptsLabel;
		/// <summary>
		/// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent has to run first: it creates the check box the handler is attached
		/// to, and subscribing before that would throw a NullReferenceException.
		/// </summary>
		public ApplicationEngineEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Add handlers
            aaExecInterruptsStandardEnableCheckBox.DataChanged += new DataChangedEventHandler(aaExecInterruptsStandardEnableCheckBox_DataChanged);
		}


		/// <summary>
		/// Public so the framework can reach it through the AutoDual class interface; it keeps
		/// "Enable Full Interrupts" usable only while "Enable Standard Interrupts" holds true.
		/// </summary>
		public void aaExecInterruptsStandardEnableCheckBox_DataChanged(object val, DataChangeEventArgs args)
		{
			// DataChanged may report other sub-items of the attribute; only a change to "value"
			// affects the dependent check box.
			if( args.SubItem.Equals("value") )
			{
				// The value is unboxed straight to bool, so a non-boolean payload throws
				// InvalidCastException; for example a value of false disables the full-interrupts
				// check box but leaves its checked state as it was.
				aaExecInterruptsFullEnableCheckBox.Enabled = (bool)args.Value;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not when called from a
			// finalizer.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			// Always reached, so the base form releases its own controls whether or not this class
			// had anything to free.
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ApplicationEngineEditor));
			this.generalTabPage = new ArchestraEditorFramework.aaTabPage();
			this.aaEngineConfiguration1 = new Archestra.Editors.CustomControls.aaEngineConfiguration(true);
			this.aaEngineHistoryConfiguration1 = new Archestra.Editors.CustomControls.aaEngineHistoryConfiguration();
			this.aaScheduleHistoryConfiguration1 = new Archestra.Editors.CustomControls.aaScheduleHistoryConfiguration();
			this.alarmsTabPage = new ArchestraEditorFramework.aaTabPage();
			this.RedundancyGroupBox = new ArchestraEditorFramework.aaGroupBox();
			this.aaRedundancyStanbyNotReadyPriorityLabel = new ArchestraEditorFramework.aaLabel();
			this.aaRedundancyStanbyNotReadyPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
			this.aaRedundancyStanbyNotReadyAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.aaLabel13 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel9 = new ArchestraEditorFramework.aaLabel();
			this.aaTextBox12 = new ArchestraEditorFramework.aaTextBox();
			this.aaTextBox11 = new ArchestraEditorFramework.aaTextBox();
			this.aaCheckBox4 = new ArchestraEditorFramework.aaCheckBox();
			this.aaCheckBox2 = new ArchestraEditorFramework.aaCheckBox();
			this.RedundancyLockGroupIcon1 = new ArchestraEditorFramework.aaLockGroupIcon();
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
			this.engineGroupBox = new ArchestraEditorFramework.aaGroupBox();
			this.engineAlarmsGroupLockIcon = new ArchestraEditorFramework.aaLockGroupIcon();
			this.subscriptionFoldingConditionGroupPanel = new System.Windows.Forms.Panel();
			this.engineFoldingPriorityLockIcon = new ArchestraEditorFramework.aaLockIcon();
			this.engineFoldingPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
			this.engineFoldingPriorityLabel = new ArchestraEditorFramework.aaLabel();
			this.objectQuarantinedGroupPanel = new System.Windows.Forms.Panel();
			this.engineObjectQuarantinedPriorityLockIcon = new ArchestraEditorFramework.aaLockIcon();
			this.engineObjectQuarantinedPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
			this.engineObjectQuarantinedPriorityLabel = new ArchestraEditorFramework.aaLabel();
			this.checkpointFailureAlarmGroupPanel = new System.Windows.Forms.Panel();
			this.engineCheckPointFailedPriorityLockIcon = new ArchestraEditorFramework.aaLockIcon();
			this.engineCheckPointFailedPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
			this.aaLabel15 = new ArchestraEditorFramework.aaLabel();
			this.engineFoldingAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.engineObjectQuarantinedAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.engineCheckPointFailedAlarmAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.redundancyTabPage = new ArchestraEditorFramework.aaTabPage();
			this.aaLabelForceFailoverCmd = new ArchestraEditorFramework.aaLabel();
			this.aaSecurityClassificationIconForceFailoverCmd = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaSecurityClassificationIcon9 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaTextBox9 = new ArchestraEditorFramework.aaTextBox();
			this.aaLabel11 = new ArchestraEditorFramework.aaLabel();
			this.aaSecurityClassificationIcon8 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaSecurityClassificationIcon7 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaSecurityClassificationIcon6 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaSecurityClassificationIcon5 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaSecurityClassificationIcon4 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaSecurityClassificationIcon3 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaSecurityClassificationIcon2 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaSecurityClassificationIcon1 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaLabel18 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel17 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel16 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel14 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel10 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel8 = new ArchestraEditorFramework.aaLabel();
			this.aaTextBox8 = new ArchestraEditorFramework.aaTextBox();
			this.aaTextBox7 = new ArchestraEditorFramework.aaTextBox();
			this.aaTextBox6 = new ArchestraEditorFramework.aaTextBox();
			this.aaTextBox5 = new ArchestraEditorFramework.aaTextBox();
			this.aaLabel7 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel3 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel6 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel5 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel4 = new ArchestraEditorFramework.aaLabel();
			this.aaLabel2 = new ArchestraEditorFramework.aaLabel();
			this.aaTextBox4 = new ArchestraEditorFramework.aaTextBox();
			this.aaTextBox3 = new ArchestraEditorFramework.aaTextBox();
			this.aaTextBox2 = new ArchestraEditorFramework.aaTextBox();
			this.aaLabel1 = new ArchestraEditorFramework.aaLabel();
			this.aaTextBox1 = new ArchestraEditorFramework.aaTextBox();
			this.aaCheckBox1 = new ArchestraEditorFramework.aaCheckBox();
			this.invokeTabPage = new ArchestraEditorFramework.aaTabPage();
			this.aaEnableInterruptsCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.aaExecInterruptsFullEnableCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.aaExecInterruptsStandardEnableCheckBox = new ArchestraEditorFramework.aaCheckBox();
			this.aaExecInterruptsLockIcon = new ArchestraEditorFramework.aaLockIcon();
			this.aaExecInterruptsSecurityClassificationIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaExecInterruptsStandardEnableLockIcon = new ArchestraEditorFramework.aaLockIcon();
			this.aaExecInterruptsFullEnableLockIcon = new ArchestraEditorFramework.aaLockIcon();
			this.aaExecInterruptsTextBox = new ArchestraEditorFramework.aaTextBox();
			this.aaExecInterruptsStandardEnableSecurityClassificationIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaExecInterruptsFullEnableSecurityClassificationIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.engineHistory = new ArchestraEditorFramework.aaTabPage();
			this.schedulerHistoryTabPage = new ArchestraEditorFramework.aaTabPage();
			this.aaGroupBox1 = new ArchestraEditorFramework.aaGroupBox();
			this.aaExecInterruptsLabel = new ArchestraEditorFramework.aaLabel();
			this.MainTabControl.SuspendLayout();
			this.generalTabPage.SuspendLayout();
			this.alarmsTabPage.SuspendLayout();
			this.RedundancyGroupBox.SuspendLayout();
			this.scanAlarmaGroupBox.SuspendLayout();
			this.schedulerScanOverrunPanel.SuspendLayout();
			this.engineGroupBox.SuspendLayout();
			this.subscriptionFoldingConditionGroupPanel.SuspendLayout();
			this.objectQuarantinedGroupPanel.SuspendLayout();
			this.checkpointFailureAlarmGroupPanel.SuspendLayout();
			this.redundancyTabPage.SuspendLayout();
			this.invokeTabPage.SuspendLayout();
			this.engineHistory.SuspendLayout();
			this.schedulerHistoryTabPage.SuspendLayout();
			this.aaGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// CaptionPanel
			// 
			this.CaptionPanel.Name = "CaptionPanel";
			// 
			// MainTabControl
			// 
			this.MainTabControl.Controls.Add(this.generalTabPage);
			this.MainTabControl.Controls.Add(this.redundancyTabPage);
			this.MainTabControl.Controls.Add(this.invokeTabPage);
			this.MainTabControl.Controls.Add(this.alarmsTabPage);
			this.MainTabControl.Controls.Add(this.schedulerHistoryTabPage);
			this.MainTabControl.Controls.Add(this.engineHistory);
			this.MainTabControl.Name = "MainTabControl";
			this.MainTabControl.Size = new System.Drawing.Size(624, 1104);
			this.MainTabControl.TabIndex = 0;
			// 
			// generalTabPage
			// 
			this.generalTabPage.AutoScroll = true;
			this.generalTabPage.AutoScrollMargin = new System.Drawing.Size(16, 16);
			this.generalTabPage.BackColor = System.Drawing.SystemColors.Window;
			this.generalTabPage.CausesValidation = false;
			this.generalTabPage.Controls.Add(this.aaEngineConfiguration1);
			this.generalTabPage.Dictionary = null;
			this.generalTabPage.Location = new System.Drawing.Point(4, 22);
			this.generalTabPage.Name = "generalTabPage";
			this.generalTabPage.PhraseID = "100";
			this.generalTabPage.Size = new System.Drawing.Size(624, 1078);
			this.generalTabPage.TabIndex = 0;
			this.generalTabPage.Text = "General";
			// 
			// aaEngineConfiguration1
			// 
			this.aaEngineConfiguration1.BackColor = System.Drawing.Color.Transparent;
			this.aaEngineConfiguration1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaEngineConfiguration1.Location = new System.Drawing.Point(8, 16);
			this.aaEngineConfiguration1.Name = "aaEngineConfiguration1";
			this.aaEngineConfiguration1.Size = new System.Drawing.Size(550, 1008);
			this.aaEngineConfiguration1.TabIndex = 0;
			this.aaEngineConfiguration1.TabStop = false;
			// 
			// aaEngineHistoryConfiguration1
			// 
			this.aaEngineHistoryConfiguration1.BackColor = System.Drawing.Color.Transparent;
			this.aaEngineHistoryConfiguration1.Location = new System.Drawing.Point(16, 24);
			this.aaEngineHistoryConfiguration1.Name = "aaEngineHistoryConfiguration1";
			this.aaEngineHistoryConfiguration1.Size = new System.Drawing.Size(520, 1608);
			this.aaEngineHistoryConfiguration1.TabIndex = 4;
			this.aaEngineHistoryConfiguration1.TabStop = false;
			// 
			// aaScheduleHistoryConfiguration1
			// 
			this.aaScheduleHistoryConfiguration1.BackColor = System.Drawing.Color.Transparent;
			this.aaScheduleHistoryConfiguration1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.aaScheduleHistoryConfiguration1.Location = new System.Drawing.Point(16, 24);
			this.aaScheduleHistoryConfiguration1.Name = "aaScheduleHistoryConfiguration1";
			this.aaScheduleHistoryConfiguration1.Size = new System.Drawing.Size(520, 1808);
			this.aaScheduleHistoryConfiguration1.TabIndex = 3;
			this.aaScheduleHistoryConfiguration1.TabStop = false;
			// 
			// alarmsTabPage
			// 
			this.alarmsTabPage.AutoScroll = true;
			this.alarmsTabPage.AutoScrollMargin = new System.Drawing.Size(16, 16);
			this.alarmsTabPage.BackColor = System.Drawing.SystemColors.Window;
			this.alarmsTabPage.CausesValidation = false;
			this.alarmsTabPage.Controls.Add(this.RedundancyGroupBox);
			this.alarmsTabPage.Controls.Add(this.scanAlarmaGroupBox);
			this.alarmsTabPage.Controls.Add(this.engineGroupBox);
			this.alarmsTabPage.Dictionary = null;
			this.alarmsTabPage.Location = new System.Drawing.Point(4, 22);
			this.alarmsTabPage.Name = "alarmsTabPage";
			this.alarmsTabPage.PhraseID = "111";
			this.alarmsTabPage.Size = new System.Drawing.Size(616, 1078);
			this.alarmsTabPage.TabIndex = 2;
			this.alarmsTabPage.Text = "Alarms";
			// 
			// RedundancyGroupBox
			// 
			this.RedundancyGroupBox.Attribute = null;
			this.RedundancyGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.RedundancyGroupBox.Controls.Add(this.aaRedundancyStanbyNotReadyPriorityLabel);
			this.RedundancyGroupBox.Controls.Add(this.aaRedundancyStanbyNotReadyPriorityTextBox);
			this.RedundancyGroupBox.Controls.Add(this.aaRedundancyStanbyNotReadyAlarmedCheckBox);
			this.RedundancyGroupBox.Controls.Add(this.aaLabel13);
			this.RedundancyGroupBox.Controls.Add(this.aaLabel9);
			this.RedundancyGroupBox.Controls.Add(this.aaTextBox12);
			this.RedundancyGroupBox.Controls.Add(this.aaTextBox11);
			this.RedundancyGroupBox.Controls.Add(this.aaCheckBox4);
			this.RedundancyGroupBox.Controls.Add(this.aaCheckBox2);
			this.RedundancyGroupBox.Controls.Add(this.RedundancyLockGroupIcon1);
			this.RedundancyGroupBox.Dictionary = null;
			this.RedundancyGroupBox.Location = new System.Drawing.Point(16, 368);
			this.RedundancyGroupBox.Name = "RedundancyGroupBox";
			this.RedundancyGroupBox.PhraseID = null;
			this.RedundancyGroupBox.Size = new System.Drawing.Size(504, 200);
			this.RedundancyGroupBox.TabIndex = 10;
			this.RedundancyGroupBox.TabStop = false;
			this.RedundancyGroupBox.Text = "Redundancy";
			// 
			// aaRedundancyStanbyNotReadyPriorityLabel
			// 
			this.aaRedundancyStanbyNotReadyPriorityLabel.Attribute = "Redundancy.StandbyUnavailable.Priority";
			this.aaRedundancyStanbyNotReadyPriorityLabel.BackColor = System.Drawing.Color.Transparent;
			this.aaRedundancyStanbyNotReadyPriorityLabel.Dictionary = null;
			this.aaRedundancyStanbyNotReadyPriorityLabel.Location = new System.Drawing.Point(23, 152);
			this.aaRedundancyStanbyNotReadyPriorityLabel.Name = "aaRedundancyStanbyNotReadyPriorityLabel";
			this.aaRedundancyStanbyNotReadyPriorityLabel.PhraseID = null;
			this.aaRedundancyStanbyNotReadyPriorityLabel.Size = new System.Drawing.Size(48, 20);
			this.aaRedundancyStanbyNotReadyPriorityLabel.TabIndex = 121;
			this.aaRedundancyStanbyNotReadyPriorityLabel.Text = "Priority:";
			this.aaRedundancyStanbyNotReadyPriorityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// aaRedundancyStanbyNotReadyPriorityTextBox
			// 
			this.aaRedundancyStanbyNotReadyPriorityTextBox.Attribute = "Redundancy.StandbyNotReady.Priority";
			this.aaRedundancyStanbyNotReadyPriorityTextBox.BackColor = System.Drawing.Color.Transparent;
			this.aaRedundancyStanbyNotReadyPriorityTextBox.Location = new System.Drawing.Point(79, 152);
			this.aaRedundancyStanbyNotReadyPriorityTextBox.MaxLength = 0;
			this.aaRedundancyStanbyNotReadyPriorityTextBox.Name = "aaRedundancyStanbyNotReadyPriorityTextBox";
			this.aaRedundancyStanbyNotReadyPriorityTextBox.Size = new System.Drawing.Size(104, 21);
			this.aaRedundancyStanbyNotReadyPriorityTextBox.TabIndex = 122;
			this.aaRedundancyStanbyNotReadyPriorityTextBox.Text = "";
			// 
			// aaRedundancyStanbyNotReadyAlarmedCheckBox
			// 
			this.aaRedundancyStanbyNotReadyAlarmedCheckBox.Attribute = "Redundancy.StandbyNotReady.Alarmed";
			this.aaRedundancyStanbyNotReadyAlarmedCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.aaRedundancyStanbyNotReadyAlarmedCheckBox.Dictionary = null;
			this.aaRedundancyStanbyNotReadyAlarmedCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.aaRedundancyStanbyNotReadyAlarmedCheckBox.Location = new System.Drawing.Point(7, 128);
			this.aaRedundancyStanbyNotReadyAlarmedCheckBox.Name = "aaRedundancyStanbyNotReadyAlarmedCheckBox";
			this.aaRedundancyStanbyNotReadyAlarmedCheckBox.PhraseID = null;
			this.aaRedundancyStanbyNotReadyAlarmedCheckBox.Size = new System.Drawing.Size(312, 24);
			this.aaRedundancyStanbyNotReadyAlarmedCheckBox.TabIndex = 120;
			this.aaRedundancyStanbyNotReadyAlarmedCheckBox.Text = "Report alarm when Standby becomes not ready";
			// 
			// aaLabel13
			// 
			this.aaLabel13.Attribute = "Redundancy.StandbyUnavailable.Priority";
			this.aaLabel13.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel13.Dictionary = null;
			this.aaLabel13.Location = new System.Drawing.Point(23, 95);
			this.aaLabel13.Name = "aaLabel13";
			this.aaLabel13.PhraseID = null;
			this.aaLabel13.Size = new System.Drawing.Size(48, 20);
			this.aaLabel13.TabIndex = 118;
			this.aaLabel13.Text = "Priority:";
			this.aaLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// aaLabel9
			// 
			this.aaLabel9.Attribute = "Redundancy.FailoverOccured.Priority";
			this.aaLabel9.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel9.Dictionary = null;
			this.aaLabel9.Location = new System.Drawing.Point(23, 39);
			this.aaLabel9.Name = "aaLabel9";
			this.aaLabel9.PhraseID = null;
			this.aaLabel9.Size = new System.Drawing.Size(48, 20);
			this.aaLabel9.TabIndex = 115;
			this.aaLabel9.Text = "Priority:";
			this.aaLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// aaTextBox12
			// 
			this.aaTextBox12.Attribute = "Redundancy.FailoverOccurred.Priority";
			this.aaTextBox12.BackColor = System.Drawing.Color.Transparent;
			this.aaTextBox12.Location = new System.Drawing.Point(79, 39);
			this.aaTextBox12.MaxLength = 0;
			this.aaTextBox12.Name = "aaTextBox12";
			this.aaTextBox12.Size = new System.Drawing.Size(104, 21);
			this.aaTextBox12.TabIndex = 116;
			this.aaTextBox12.Text = "";
			// 
			// aaTextBox11
			// 
			this.aaTextBox11.Attribute = "Redundancy.StandbyUnavailable.Priority";
			this.aaTextBox11.BackColor = System.Drawing.Color.Transparent;
			this.aaTextBox11.Location = new System.Drawing.Point(79, 95);
			this.aaTextBox11.MaxLength = 0;
			this.aaTextBox11.Name = "aaTextBox11";
			this.aaTextBox11.Size = new System.Drawing.Size(104, 21);
			this.aaTextBox11.TabIndex = 119;
			this.aaTextBox11.Text = "";
			// 
			// aaCheckBox4
			// 
			this.aaCheckBox4.Attribute = "Redundancy.StandbyUnavailable.Alarmed";
			this.aaCheckBox4.BackColor = System.Drawing.Color.Transparent;
			this.aaCheckBox4.Dictionary = null;
			this.aaCheckBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.aaCheckBox4.Location = new System.Drawing.Point(7, 71);
			this.aaCheckBox4.Name = "aaCheckBox4";
			this.aaCheckBox4.PhraseID = null;
			this.aaCheckBox4.Size = new System.Drawing.Size(312, 24);
			this.aaCheckBox4.TabIndex = 117;
			this.aaCheckBox4.Text = "Report alarm when Standby becomes unavailable";
			// 
			// aaCheckBox2
			// 
			this.aaCheckBox2.Attribute = "Redundancy.FailoverOccurred.Alarmed";
			this.aaCheckBox2.BackColor = System.Drawing.Color.Transparent;
			this.aaCheckBox2.Dictionary = null;
			this.aaCheckBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.aaCheckBox2.Location = new System.Drawing.Point(7, 15);
			this.aaCheckBox2.Name = "aaCheckBox2";
			this.aaCheckBox2.PhraseID = null;
			this.aaCheckBox2.Size = new System.Drawing.Size(216, 24);
			this.aaCheckBox2.TabIndex = 114;
			this.aaCheckBox2.Text = "Report alarm when a failover occurs";
			// 
			// RedundancyLockGroupIcon1
			// 
			this.RedundancyLockGroupIcon1.BackColor = System.Drawing.Color.Transparent;
			this.RedundancyLockGroupIcon1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.RedundancyLockGroupIcon1.Image = ((System.Drawing.Image)(resources.GetObject("RedundancyLockGroupIcon1.Image")));
			this.RedundancyLockGroupIcon1.Location = new System.Drawing.Point(75, -3);
			this.RedundancyLockGroupIcon1.Name = "RedundancyLockGroupIcon1";
			this.RedundancyLockGroupIcon1.Size = new System.Drawing.Size(20, 20);
			this.RedundancyLockGroupIcon1.TabIndex = 113;
			this.RedundancyLockGroupIcon1.TabStop = false;
			// 
			// scanAlarmaGroupBox
			// 
			this.scanAlarmaGroupBox.Attribute = null;
			this.scanAlarmaGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.scanAlarmaGroupBox.Controls.Add(this.schedulerScanOverrunAlarmedCheckBox);
			this.scanAlarmaGroupBox.Controls.Add(this.scanAlarmLockGroupIcon);
			this.scanAlarmaGroupBox.Controls.Add(this.schedulerScanOverrunPanel);
			this.scanAlarmaGroupBox.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.scanAlarmaGroupBox.Location = new System.Drawing.Point(16, 272);
			this.scanAlarmaGroupBox.Name = "scanAlarmaGroupBox";
			this.scanAlarmaGroupBox.PhraseID = "188";
			this.scanAlarmaGroupBox.Size = new System.Drawing.Size(504, 80);
			this.scanAlarmaGroupBox.TabIndex = 9;
			this.scanAlarmaGroupBox.TabStop = false;
			this.scanAlarmaGroupBox.Text = "Scheduler";
			// 
			// schedulerScanOverrunAlarmedCheckBox
			// 
			this.schedulerScanOverrunAlarmedCheckBox.Attribute = "Scheduler.ScanOverrun.Alarmed";
			this.schedulerScanOverrunAlarmedCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.schedulerScanOverrunAlarmedCheckBox.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.schedulerScanOverrunAlarmedCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.schedulerScanOverrunAlarmedCheckBox.Location = new System.Drawing.Point(8, 16);
			this.schedulerScanOverrunAlarmedCheckBox.Name = "schedulerScanOverrunAlarmedCheckBox";
			this.schedulerScanOverrunAlarmedCheckBox.PhraseID = "126";
			this.schedulerScanOverrunAlarmedCheckBox.Size = new System.Drawing.Size(272, 20);
			this.schedulerScanOverrunAlarmedCheckBox.TabIndex = 0;
			this.schedulerScanOverrunAlarmedCheckBox.Text = "Report scan overrun condition";
			this.schedulerScanOverrunAlarmedCheckBox.CheckStateChanged += new System.EventHandler(this.schedulerScanOverrunAlarmedCheckBox_CheckStateChanged);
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
			this.schedulerScanOverrunPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			this.schedulerScanOverrunPriorityTextBox.Location = new System.Drawing.Point(368, 7);
			this.schedulerScanOverrunPriorityTextBox.MaxLength = 0;
			this.schedulerScanOverrunPriorityTextBox.Name = "schedulerScanOverrunPriorityTextBox";
			this.schedulerScanOverrunPriorityTextBox.Size = new System.Drawing.Size(72, 21);
			this.schedulerScanOverrunPriorityTextBox.TabIndex = 3;
			this.schedulerScanOverrunPriorityTextBox.Text = "";
			// 
			// schedulerScanOverrunPriorityLabel
			// 
			this.schedulerScanOverrunPriorityLabel.AccessibleDescription = "";
			this.schedulerScanOverrunPriorityLabel.Attribute = "Scheduler.ScanOverrun.Priority";
			this.schedulerScanOverrunPriorityLabel.BackColor = System.Drawing.Color.Transparent;
			this.schedulerScanOverrunPriorityLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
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
			this.schedulerScanOverrunHiLimitTextBox.Location = new System.Drawing.Point(184, 7);
			this.schedulerScanOverrunHiLimitTextBox.MaxLength = 0;
			this.schedulerScanOverrunHiLimitTextBox.Name = "schedulerScanOverrunHiLimitTextBox";
			this.schedulerScanOverrunHiLimitTextBox.Size = new System.Drawing.Size(72, 21);
			this.schedulerScanOverrunHiLimitTextBox.TabIndex = 1;
			this.schedulerScanOverrunHiLimitTextBox.Text = "";
			// 
			// schedulerScanOverrunHiLimitLabel
			// 
			this.schedulerScanOverrunHiLimitLabel.AccessibleDescription = "";
			this.schedulerScanOverrunHiLimitLabel.Attribute = "Scheduler.ScanOverrun.HiLimit";
			this.schedulerScanOverrunHiLimitLabel.BackColor = System.Drawing.Color.Transparent;
			this.schedulerScanOverrunHiLimitLabel.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.schedulerScanOverrunHiLimitLabel.Location = new System.Drawing.Point(16, 8);
			this.schedulerScanOverrunHiLimitLabel.Name = "schedulerScanOverrunHiLimitLabel";
			this.schedulerScanOverrunHiLimitLabel.PhraseID = "189";
			this.schedulerScanOverrunHiLimitLabel.Size = new System.Drawing.Size(168, 20);
			this.schedulerScanOverrunHiLimitLabel.TabIndex = 0;
			this.schedulerScanOverrunHiLimitLabel.Text = "Consecutive scan overrun limit:";
			this.schedulerScanOverrunHiLimitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// engineGroupBox
			// 
			this.engineGroupBox.Attribute = null;
			this.engineGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.engineGroupBox.Controls.Add(this.engineAlarmsGroupLockIcon);
			this.engineGroupBox.Controls.Add(this.subscriptionFoldingConditionGroupPanel);
			this.engineGroupBox.Controls.Add(this.objectQuarantinedGroupPanel);
			this.engineGroupBox.Controls.Add(this.checkpointFailureAlarmGroupPanel);
			this.engineGroupBox.Controls.Add(this.engineFoldingAlarmedCheckBox);
			this.engineGroupBox.Controls.Add(this.engineObjectQuarantinedAlarmedCheckBox);
			this.engineGroupBox.Controls.Add(this.engineCheckPointFailedAlarmAlarmedCheckBox);
			this.engineGroupBox.Dictionary = null;
			this.engineGroupBox.Location = new System.Drawing.Point(16, 24);
			this.engineGroupBox.Name = "engineGroupBox";
			this.engineGroupBox.PhraseID = "123";
			this.engineGroupBox.Size = new System.Drawing.Size(504, 232);
			this.engineGroupBox.TabIndex = 8;
			this.engineGroupBox.TabStop = false;
			this.engineGroupBox.Text = "Engine";
			// 
			// engineAlarmsGroupLockIcon
			// 
			this.engineAlarmsGroupLockIcon.BackColor = System.Drawing.Color.Transparent;
			this.engineAlarmsGroupLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.engineAlarmsGroupLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("engineAlarmsGroupLockIcon.Image")));
			this.engineAlarmsGroupLockIcon.Location = new System.Drawing.Point(41, -3);
			this.engineAlarmsGroupLockIcon.Name = "engineAlarmsGroupLockIcon";
			this.engineAlarmsGroupLockIcon.Size = new System.Drawing.Size(20, 20);
			this.engineAlarmsGroupLockIcon.TabIndex = 119;
			this.engineAlarmsGroupLockIcon.TabStop = false;
			// 
			// subscriptionFoldingConditionGroupPanel
			// 
			this.subscriptionFoldingConditionGroupPanel.Controls.Add(this.engineFoldingPriorityLockIcon);
			this.subscriptionFoldingConditionGroupPanel.Controls.Add(this.engineFoldingPriorityTextBox);
			this.subscriptionFoldingConditionGroupPanel.Controls.Add(this.engineFoldingPriorityLabel);
			this.subscriptionFoldingConditionGroupPanel.Location = new System.Drawing.Point(8, 168);
			this.subscriptionFoldingConditionGroupPanel.Name = "subscriptionFoldingConditionGroupPanel";
			this.subscriptionFoldingConditionGroupPanel.Size = new System.Drawing.Size(488, 40);
			this.subscriptionFoldingConditionGroupPanel.TabIndex = 5;
			// 
			// engineFoldingPriorityLockIcon
			// 
			this.engineFoldingPriorityLockIcon.Attribute = "Engine.Folding.Priority";
			this.engineFoldingPriorityLockIcon.BackColor = System.Drawing.Color.Transparent;
			this.engineFoldingPriorityLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.engineFoldingPriorityLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("engineFoldingPriorityLockIcon.Image")));
			this.engineFoldingPriorityLockIcon.Location = new System.Drawing.Point(200, 8);
			this.engineFoldingPriorityLockIcon.Name = "engineFoldingPriorityLockIcon";
			this.engineFoldingPriorityLockIcon.Size = new System.Drawing.Size(20, 20);
			this.engineFoldingPriorityLockIcon.TabIndex = 116;
			this.engineFoldingPriorityLockIcon.TabStop = false;
			// 
			// engineFoldingPriorityTextBox
			// 
			this.engineFoldingPriorityTextBox.Attribute = "Engine.Folding.Priority";
			this.engineFoldingPriorityTextBox.BackColor = System.Drawing.Color.Transparent;
			this.engineFoldingPriorityTextBox.Location = new System.Drawing.Point(120, 7);
			this.engineFoldingPriorityTextBox.MaxLength = 0;
			this.engineFoldingPriorityTextBox.Name = "engineFoldingPriorityTextBox";
			this.engineFoldingPriorityTextBox.Size = new System.Drawing.Size(72, 21);
			this.engineFoldingPriorityTextBox.TabIndex = 1;
			this.engineFoldingPriorityTextBox.Text = "";
			// 
			// engineFoldingPriorityLabel
			// 
			this.engineFoldingPriorityLabel.Attribute = null;
			this.engineFoldingPriorityLabel.BackColor = System.Drawing.Color.Transparent;
			this.engineFoldingPriorityLabel.Dictionary = null;
			this.engineFoldingPriorityLabel.Location = new System.Drawing.Point(16, 8);
			this.engineFoldingPriorityLabel.Name = "engineFoldingPriorityLabel";
			this.engineFoldingPriorityLabel.PhraseID = "116";
			this.engineFoldingPriorityLabel.Size = new System.Drawing.Size(69, 20);
			this.engineFoldingPriorityLabel.TabIndex = 0;
			this.engineFoldingPriorityLabel.Text = "Priority:";
			this.engineFoldingPriorityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// objectQuarantinedGroupPanel
			// 
			this.objectQuarantinedGroupPanel.Controls.Add(this.engineObjectQuarantinedPriorityLockIcon);
			this.objectQuarantinedGroupPanel.Controls.Add(this.engineObjectQuarantinedPriorityTextBox);
			this.objectQuarantinedGroupPanel.Controls.Add(this.engineObjectQuarantinedPriorityLabel);
			this.objectQuarantinedGroupPanel.Enabled = false;
			this.objectQuarantinedGroupPanel.Location = new System.Drawing.Point(8, 104);
			this.objectQuarantinedGroupPanel.Name = "objectQuarantinedGroupPanel";
			this.objectQuarantinedGroupPanel.Size = new System.Drawing.Size(488, 40);
			this.objectQuarantinedGroupPanel.TabIndex = 3;
			// 
			// engineObjectQuarantinedPriorityLockIcon
			// 
			this.engineObjectQuarantinedPriorityLockIcon.Attribute = "Engine.ObjectQuarantined.Priority";
			this.engineObjectQuarantinedPriorityLockIcon.BackColor = System.Drawing.Color.Transparent;
			this.engineObjectQuarantinedPriorityLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.engineObjectQuarantinedPriorityLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("engineObjectQuarantinedPriorityLockIcon.Image")));
			this.engineObjectQuarantinedPriorityLockIcon.Location = new System.Drawing.Point(200, 4);
			this.engineObjectQuarantinedPriorityLockIcon.Name = "engineObjectQuarantinedPriorityLockIcon";
			this.engineObjectQuarantinedPriorityLockIcon.Size = new System.Drawing.Size(20, 20);
			this.engineObjectQuarantinedPriorityLockIcon.TabIndex = 116;
			this.engineObjectQuarantinedPriorityLockIcon.TabStop = false;
			// 
			// engineObjectQuarantinedPriorityTextBox
			// 
			this.engineObjectQuarantinedPriorityTextBox.Attribute = "Engine.ObjectQuarantined.Priority";
			this.engineObjectQuarantinedPriorityTextBox.BackColor = System.Drawing.Color.Transparent;
			this.engineObjectQuarantinedPriorityTextBox.Location = new System.Drawing.Point(120, 7);
			this.engineObjectQuarantinedPriorityTextBox.MaxLength = 0;
			this.engineObjectQuarantinedPriorityTextBox.Name = "engineObjectQuarantinedPriorityTextBox";
			this.engineObjectQuarantinedPriorityTextBox.Size = new System.Drawing.Size(72, 21);
			this.engineObjectQuarantinedPriorityTextBox.TabIndex = 1;
			this.engineObjectQuarantinedPriorityTextBox.Text = "";
			// 
			// engineObjectQuarantinedPriorityLabel
			// 
			this.engineObjectQuarantinedPriorityLabel.Attribute = null;
			this.engineObjectQuarantinedPriorityLabel.BackColor = System.Drawing.Color.Transparent;
			this.engineObjectQuarantinedPriorityLabel.Dictionary = null;
			this.engineObjectQuarantinedPriorityLabel.Location = new System.Drawing.Point(16, 8);
			this.engineObjectQuarantinedPriorityLabel.Name = "engineObjectQuarantinedPriorityLabel";
			this.engineObjectQuarantinedPriorityLabel.PhraseID = "116";
			this.engineObjectQuarantinedPriorityLabel.Size = new System.Drawing.Size(69, 20);
			this.engineObjectQuarantinedPriorityLabel.TabIndex = 0;
			this.engineObjectQuarantinedPriorityLabel.Text = "Priority:";
			this.engineObjectQuarantinedPriorityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkpointFailureAlarmGroupPanel
			// 
			this.checkpointFailureAlarmGroupPanel.Controls.Add(this.engineCheckPointFailedPriorityLockIcon);
			this.checkpointFailureAlarmGroupPanel.Controls.Add(this.engineCheckPointFailedPriorityTextBox);
			this.checkpointFailureAlarmGroupPanel.Controls.Add(this.aaLabel15);
			this.checkpointFailureAlarmGroupPanel.Enabled = false;
			this.checkpointFailureAlarmGroupPanel.Location = new System.Drawing.Point(8, 40);
			this.checkpointFailureAlarmGroupPanel.Name = "checkpointFailureAlarmGroupPanel";
			this.checkpointFailureAlarmGroupPanel.Size = new System.Drawing.Size(488, 40);
			this.checkpointFailureAlarmGroupPanel.TabIndex = 1;
			// 
			// engineCheckPointFailedPriorityLockIcon
			// 
			this.engineCheckPointFailedPriorityLockIcon.Attribute = "Engine.CheckPointFailed.Priority";
			this.engineCheckPointFailedPriorityLockIcon.BackColor = System.Drawing.Color.Transparent;
			this.engineCheckPointFailedPriorityLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.engineCheckPointFailedPriorityLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("engineCheckPointFailedPriorityLockIcon.Image")));
			this.engineCheckPointFailedPriorityLockIcon.Location = new System.Drawing.Point(200, 8);
			this.engineCheckPointFailedPriorityLockIcon.Name = "engineCheckPointFailedPriorityLockIcon";
			this.engineCheckPointFailedPriorityLockIcon.Size = new System.Drawing.Size(20, 20);
			this.engineCheckPointFailedPriorityLockIcon.TabIndex = 116;
			this.engineCheckPointFailedPriorityLockIcon.TabStop = false;
			// 
			// engineCheckPointFailedPriorityTextBox
			// 
			this.engineCheckPointFailedPriorityTextBox.Attribute = "Engine.CheckPointFailed.Priority";
			this.engineCheckPointFailedPriorityTextBox.BackColor = System.Drawing.Color.Transparent;
			this.engineCheckPointFailedPriorityTextBox.Location = new System.Drawing.Point(120, 7);
			this.engineCheckPointFailedPriorityTextBox.MaxLength = 0;
			this.engineCheckPointFailedPriorityTextBox.Name = "engineCheckPointFailedPriorityTextBox";
			this.engineCheckPointFailedPriorityTextBox.Size = new System.Drawing.Size(72, 21);
			this.engineCheckPointFailedPriorityTextBox.TabIndex = 1;
			this.engineCheckPointFailedPriorityTextBox.Text = "";
			// 
			// aaLabel15
			// 
			this.aaLabel15.Attribute = null;
			this.aaLabel15.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel15.Dictionary = null;
			this.aaLabel15.Location = new System.Drawing.Point(16, 8);
			this.aaLabel15.Name = "aaLabel15";
			this.aaLabel15.PhraseID = "116";
			this.aaLabel15.Size = new System.Drawing.Size(69, 20);
			this.aaLabel15.TabIndex = 0;
			this.aaLabel15.Text = "Priority:";
			this.aaLabel15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// engineFoldingAlarmedCheckBox
			// 
			this.engineFoldingAlarmedCheckBox.Attribute = "Engine.Folding.Alarmed";
			this.engineFoldingAlarmedCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.engineFoldingAlarmedCheckBox.Dictionary = null;
			this.engineFoldingAlarmedCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.engineFoldingAlarmedCheckBox.Location = new System.Drawing.Point(8, 152);
			this.engineFoldingAlarmedCheckBox.Name = "engineFoldingAlarmedCheckBox";
			this.engineFoldingAlarmedCheckBox.PhraseID = "187";
			this.engineFoldingAlarmedCheckBox.Size = new System.Drawing.Size(280, 16);
			this.engineFoldingAlarmedCheckBox.TabIndex = 4;
			this.engineFoldingAlarmedCheckBox.Text = "Report subscription folding condition";
			this.engineFoldingAlarmedCheckBox.CheckStateChanged += new System.EventHandler(this.engineFoldingAlarmedCheckBox_CheckStateChanged);
			// 
			// engineObjectQuarantinedAlarmedCheckBox
			// 
			this.engineObjectQuarantinedAlarmedCheckBox.Attribute = "Engine.ObjectQuarantined.Alarmed";
			this.engineObjectQuarantinedAlarmedCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.engineObjectQuarantinedAlarmedCheckBox.Dictionary = null;
			this.engineObjectQuarantinedAlarmedCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.engineObjectQuarantinedAlarmedCheckBox.Location = new System.Drawing.Point(8, 88);
			this.engineObjectQuarantinedAlarmedCheckBox.Name = "engineObjectQuarantinedAlarmedCheckBox";
			this.engineObjectQuarantinedAlarmedCheckBox.PhraseID = "186";
			this.engineObjectQuarantinedAlarmedCheckBox.Size = new System.Drawing.Size(280, 16);
			this.engineObjectQuarantinedAlarmedCheckBox.TabIndex = 2;
			this.engineObjectQuarantinedAlarmedCheckBox.Text = "Report object quarantined condition";
			this.engineObjectQuarantinedAlarmedCheckBox.CheckStateChanged += new System.EventHandler(this.engineObjectQuarantinedAlarmedCheckBox_CheckStateChanged);
			// 
			// engineCheckPointFailedAlarmAlarmedCheckBox
			// 
			this.engineCheckPointFailedAlarmAlarmedCheckBox.Attribute = "Engine.CheckPointFailed.Alarmed";
			this.engineCheckPointFailedAlarmAlarmedCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.engineCheckPointFailedAlarmAlarmedCheckBox.Dictionary = null;
			this.engineCheckPointFailedAlarmAlarmedCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.engineCheckPointFailedAlarmAlarmedCheckBox.Location = new System.Drawing.Point(8, 24);
			this.engineCheckPointFailedAlarmAlarmedCheckBox.Name = "engineCheckPointFailedAlarmAlarmedCheckBox";
			this.engineCheckPointFailedAlarmAlarmedCheckBox.PhraseID = "124";
			this.engineCheckPointFailedAlarmAlarmedCheckBox.Size = new System.Drawing.Size(280, 16);
			this.engineCheckPointFailedAlarmAlarmedCheckBox.TabIndex = 0;
			this.engineCheckPointFailedAlarmAlarmedCheckBox.Text = "Report checkpoint failure alarm";
			this.engineCheckPointFailedAlarmAlarmedCheckBox.CheckStateChanged += new System.EventHandler(this.engineCheckPointFailedAlarmAlarmedCheckBox_CheckStateChanged);
			// 
			// redundancyTabPage
			// 
			this.redundancyTabPage.AutoScroll = true;
			this.redundancyTabPage.AutoScrollMargin = new System.Drawing.Size(16, 16);
			this.redundancyTabPage.BackColor = System.Drawing.SystemColors.Window;
			this.redundancyTabPage.CausesValidation = false;
			this.redundancyTabPage.Controls.Add(this.aaLabelForceFailoverCmd);
			this.redundancyTabPage.Controls.Add(this.aaSecurityClassificationIconForceFailoverCmd);
			this.redundancyTabPage.Controls.Add(this.aaSecurityClassificationIcon9);
			this.redundancyTabPage.Controls.Add(this.aaTextBox9);
			this.redundancyTabPage.Controls.Add(this.aaLabel11);
			this.redundancyTabPage.Controls.Add(this.aaSecurityClassificationIcon8);
			this.redundancyTabPage.Controls.Add(this.aaSecurityClassificationIcon7);
			this.redundancyTabPage.Controls.Add(this.aaSecurityClassificationIcon6);
			this.redundancyTabPage.Controls.Add(this.aaSecurityClassificationIcon5);
			this.redundancyTabPage.Controls.Add(this.aaSecurityClassificationIcon4);
			this.redundancyTabPage.Controls.Add(this.aaSecurityClassificationIcon3);
			this.redundancyTabPage.Controls.Add(this.aaSecurityClassificationIcon2);
			this.redundancyTabPage.Controls.Add(this.aaSecurityClassificationIcon1);
			this.redundancyTabPage.Controls.Add(this.aaLabel18);
			this.redundancyTabPage.Controls.Add(this.aaLabel17);
			this.redundancyTabPage.Controls.Add(this.aaLabel16);
			this.redundancyTabPage.Controls.Add(this.aaLabel14);
			this.redundancyTabPage.Controls.Add(this.aaLabel10);
			this.redundancyTabPage.Controls.Add(this.aaLabel8);
			this.redundancyTabPage.Controls.Add(this.aaTextBox8);
			this.redundancyTabPage.Controls.Add(this.aaTextBox7);
			this.redundancyTabPage.Controls.Add(this.aaTextBox6);
			this.redundancyTabPage.Controls.Add(this.aaTextBox5);
			this.redundancyTabPage.Controls.Add(this.aaLabel7);
			this.redundancyTabPage.Controls.Add(this.aaLabel3);
			this.redundancyTabPage.Controls.Add(this.aaLabel6);
			this.redundancyTabPage.Controls.Add(this.aaLabel5);
			this.redundancyTabPage.Controls.Add(this.aaLabel4);
			this.redundancyTabPage.Controls.Add(this.aaLabel2);
			this.redundancyTabPage.Controls.Add(this.aaTextBox4);
			this.redundancyTabPage.Controls.Add(this.aaTextBox3);
			this.redundancyTabPage.Controls.Add(this.aaTextBox2);
			this.redundancyTabPage.Controls.Add(this.aaLabel1);
			this.redundancyTabPage.Controls.Add(this.aaTextBox1);
			this.redundancyTabPage.Controls.Add(this.aaCheckBox1);
			this.redundancyTabPage.Dictionary = null;
			this.redundancyTabPage.Location = new System.Drawing.Point(4, 22);
			this.redundancyTabPage.Name = "redundancyTabPage";
			this.redundancyTabPage.PhraseID = null;
			this.redundancyTabPage.Size = new System.Drawing.Size(624, 570);
			this.redundancyTabPage.TabIndex = 1;
			this.redundancyTabPage.Text = "Redundancy";
			// 
			// aaLabelForceFailoverCmd
			// 
			this.aaLabelForceFailoverCmd.Attribute = "Redundancy.ForceFailoverCmd";
			this.aaLabelForceFailoverCmd.BackColor = System.Drawing.Color.Transparent;
			this.aaLabelForceFailoverCmd.Dictionary = "Archestra:NTPlatformPrimitive32.aaDCT";
			this.aaLabelForceFailoverCmd.Location = new System.Drawing.Point(16, 368);
			this.aaLabelForceFailoverCmd.Name = "aaLabelForceFailoverCmd";
			this.aaLabelForceFailoverCmd.PhraseID = "617";
			this.aaLabelForceFailoverCmd.Size = new System.Drawing.Size(168, 20);
			this.aaLabelForceFailoverCmd.TabIndex = 69;
			this.aaLabelForceFailoverCmd.Text = "Force failover command:";
			this.aaLabelForceFailoverCmd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// aaSecurityClassificationIconForceFailoverCmd
			// 
			this.aaSecurityClassificationIconForceFailoverCmd.Attribute = "Redundancy.ForceFailoverCmd";
			this.aaSecurityClassificationIconForceFailoverCmd.BackColor = System.Drawing.Color.Transparent;
			this.aaSecurityClassificationIconForceFailoverCmd.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaSecurityClassificationIconForceFailoverCmd.Image = ((System.Drawing.Image)(resources.GetObject("aaSecurityClassificationIconForceFailoverCmd.Image")));
			this.aaSecurityClassificationIconForceFailoverCmd.Location = new System.Drawing.Point(528, 368);
			this.aaSecurityClassificationIconForceFailoverCmd.Name = "aaSecurityClassificationIconForceFailoverCmd";
			this.aaSecurityClassificationIconForceFailoverCmd.Size = new System.Drawing.Size(20, 20);
			this.aaSecurityClassificationIconForceFailoverCmd.TabIndex = 68;
			this.aaSecurityClassificationIconForceFailoverCmd.TabStop = false;
			// 
			// aaSecurityClassificationIcon9
			// 
			this.aaSecurityClassificationIcon9.Attribute = "Redundancy.StandbyHeartbeatsMissedConsecMax";
			this.aaSecurityClassificationIcon9.BackColor = System.Drawing.Color.Transparent;
			this.aaSecurityClassificationIcon9.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaSecurityClassificationIcon9.Image = ((System.Drawing.Image)(resources.GetObject("aaSecurityClassificationIcon9.Image")));
			this.aaSecurityClassificationIcon9.Location = new System.Drawing.Point(528, 272);
			this.aaSecurityClassificationIcon9.Name = "aaSecurityClassificationIcon9";
			this.aaSecurityClassificationIcon9.Size = new System.Drawing.Size(20, 20);
			this.aaSecurityClassificationIcon9.TabIndex = 66;
			this.aaSecurityClassificationIcon9.TabStop = false;
			// 
			// aaTextBox9
			// 
			this.aaTextBox9.Attribute = "Redundancy.StandbyHeartbeatsMissedConsecMax";
			this.aaTextBox9.BackColor = System.Drawing.Color.Transparent;
			this.aaTextBox9.Location = new System.Drawing.Point(344, 272);
			this.aaTextBox9.MaxLength = 0;
			this.aaTextBox9.Name = "aaTextBox9";
			this.aaTextBox9.Size = new System.Drawing.Size(104, 21);
			this.aaTextBox9.TabIndex = 15;
			this.aaTextBox9.Text = "";
			// 
			// aaLabel11
			// 
			this.aaLabel11.Attribute = "Redundancy.StandbyHeartbeatsMissedConsecMax";
			this.aaLabel11.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel11.Dictionary = "Archestra:NTPlatformPrimitive32.aaDCT";
			this.aaLabel11.Location = new System.Drawing.Point(16, 272);
			this.aaLabel11.Name = "aaLabel11";
			this.aaLabel11.PhraseID = "614";
			this.aaLabel11.Size = new System.Drawing.Size(328, 20);
			this.aaLabel11.TabIndex = 20;
			this.aaLabel11.Text = "Maximum consecutive heartbeats missed from Standby engine:";
			this.aaLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// aaSecurityClassificationIcon8
			// 
			this.aaSecurityClassificationIcon8.Attribute = "Redundancy.PartnerConnectTimeout";
			this.aaSecurityClassificationIcon8.BackColor = System.Drawing.Color.Transparent;
			this.aaSecurityClassificationIcon8.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaSecurityClassificationIcon8.Image = ((System.Drawing.Image)(resources.GetObject("aaSecurityClassificationIcon8.Image")));
			this.aaSecurityClassificationIcon8.Location = new System.Drawing.Point(528, 336);
			this.aaSecurityClassificationIcon8.Name = "aaSecurityClassificationIcon8";
			this.aaSecurityClassificationIcon8.Size = new System.Drawing.Size(20, 20);
			this.aaSecurityClassificationIcon8.TabIndex = 62;
			this.aaSecurityClassificationIcon8.TabStop = false;
			// 
			// aaSecurityClassificationIcon7
			// 
			this.aaSecurityClassificationIcon7.Attribute = "Redundancy.CheckpointDeltasBufferedMax";
			this.aaSecurityClassificationIcon7.BackColor = System.Drawing.Color.Transparent;
			this.aaSecurityClassificationIcon7.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaSecurityClassificationIcon7.Image = ((System.Drawing.Image)(resources.GetObject("aaSecurityClassificationIcon7.Image")));
			this.aaSecurityClassificationIcon7.Location = new System.Drawing.Point(528, 112);
			this.aaSecurityClassificationIcon7.Name = "aaSecurityClassificationIcon7";
			this.aaSecurityClassificationIcon7.Size = new System.Drawing.Size(20, 20);
			this.aaSecurityClassificationIcon7.TabIndex = 60;
			this.aaSecurityClassificationIcon7.TabStop = false;
			// 
			// aaSecurityClassificationIcon6
			// 
			this.aaSecurityClassificationIcon6.Attribute = "Redundancy.AlarmStateChangesBufferedMax";
			this.aaSecurityClassificationIcon6.BackColor = System.Drawing.Color.Transparent;
			this.aaSecurityClassificationIcon6.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaSecurityClassificationIcon6.Image = ((System.Drawing.Image)(resources.GetObject("aaSecurityClassificationIcon6.Image")));
			this.aaSecurityClassificationIcon6.Location = new System.Drawing.Point(528, 144);
			this.aaSecurityClassificationIcon6.Name = "aaSecurityClassificationIcon6";
			this.aaSecurityClassificationIcon6.Size = new System.Drawing.Size(20, 20);
			this.aaSecurityClassificationIcon6.TabIndex = 58;
			this.aaSecurityClassificationIcon6.TabStop = false;
			// 
			// aaSecurityClassificationIcon5
			// 
			this.aaSecurityClassificationIcon5.Attribute = "Redundancy.StandbyHeartbeatPeriod";
			this.aaSecurityClassificationIcon5.BackColor = System.Drawing.Color.Transparent;
			this.aaSecurityClassificationIcon5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaSecurityClassificationIcon5.Image = ((System.Drawing.Image)(resources.GetObject("aaSecurityClassificationIcon5.Image")));
			this.aaSecurityClassificationIcon5.Location = new System.Drawing.Point(528, 176);
			this.aaSecurityClassificationIcon5.Name = "aaSecurityClassificationIcon5";
			this.aaSecurityClassificationIcon5.Size = new System.Drawing.Size(20, 20);
			this.aaSecurityClassificationIcon5.TabIndex = 56;
			this.aaSecurityClassificationIcon5.TabStop = false;
			// 
			// aaSecurityClassificationIcon4
			// 
			this.aaSecurityClassificationIcon4.Attribute = "Redundancy.ActiveHeartbeatPeriod";
			this.aaSecurityClassificationIcon4.BackColor = System.Drawing.Color.Transparent;
			this.aaSecurityClassificationIcon4.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaSecurityClassificationIcon4.Image = ((System.Drawing.Image)(resources.GetObject("aaSecurityClassificationIcon4.Image")));
			this.aaSecurityClassificationIcon4.Location = new System.Drawing.Point(528, 208);
			this.aaSecurityClassificationIcon4.Name = "aaSecurityClassificationIcon4";
			this.aaSecurityClassificationIcon4.Size = new System.Drawing.Size(20, 20);
			this.aaSecurityClassificationIcon4.TabIndex = 54;
			this.aaSecurityClassificationIcon4.TabStop = false;
			// 
			// aaSecurityClassificationIcon3
			// 
			this.aaSecurityClassificationIcon3.Attribute = "Redundancy.ActiveHeartbeatsMissedConsecMax";
			this.aaSecurityClassificationIcon3.BackColor = System.Drawing.Color.Transparent;
			this.aaSecurityClassificationIcon3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaSecurityClassificationIcon3.Image = ((System.Drawing.Image)(resources.GetObject("aaSecurityClassificationIcon3.Image")));
			this.aaSecurityClassificationIcon3.Location = new System.Drawing.Point(528, 240);
			this.aaSecurityClassificationIcon3.Name = "aaSecurityClassificationIcon3";
			this.aaSecurityClassificationIcon3.Size = new System.Drawing.Size(20, 20);
			this.aaSecurityClassificationIcon3.TabIndex = 52;
			this.aaSecurityClassificationIcon3.TabStop = false;
			// 
			// aaSecurityClassificationIcon2
			// 
			this.aaSecurityClassificationIcon2.Attribute = "Redundancy.StandbyActivateTimeout";
			this.aaSecurityClassificationIcon2.BackColor = System.Drawing.Color.Transparent;
			this.aaSecurityClassificationIcon2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaSecurityClassificationIcon2.Image = ((System.Drawing.Image)(resources.GetObject("aaSecurityClassificationIcon2.Image")));
			this.aaSecurityClassificationIcon2.Location = new System.Drawing.Point(528, 304);
			this.aaSecurityClassificationIcon2.Name = "aaSecurityClassificationIcon2";
			this.aaSecurityClassificationIcon2.Size = new System.Drawing.Size(20, 20);
			this.aaSecurityClassificationIcon2.TabIndex = 50;
			this.aaSecurityClassificationIcon2.TabStop = false;
			// 
			// aaSecurityClassificationIcon1
			// 
			this.aaSecurityClassificationIcon1.Attribute = "Redundancy.ForcedFailoverTimeout";
			this.aaSecurityClassificationIcon1.BackColor = System.Drawing.Color.Transparent;
			this.aaSecurityClassificationIcon1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaSecurityClassificationIcon1.Image = ((System.Drawing.Image)(resources.GetObject("aaSecurityClassificationIcon1.Image")));
			this.aaSecurityClassificationIcon1.Location = new System.Drawing.Point(528, 80);
			this.aaSecurityClassificationIcon1.Name = "aaSecurityClassificationIcon1";
			this.aaSecurityClassificationIcon1.Size = new System.Drawing.Size(20, 20);
			this.aaSecurityClassificationIcon1.TabIndex = 48;
			this.aaSecurityClassificationIcon1.TabStop = false;
			// 
			// aaLabel18
			// 
			this.aaLabel18.Attribute = "Redundancy.StandbyHeartbeatPeriod";
			this.aaLabel18.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel18.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.aaLabel18.Location = new System.Drawing.Point(456, 182);
			this.aaLabel18.Name = "aaLabel18";
			this.aaLabel18.PhraseID = "106";
			this.aaLabel18.Size = new System.Drawing.Size(24, 8);
			this.aaLabel18.TabIndex = 47;
			this.aaLabel18.Text = "ms";
			this.aaLabel18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// aaLabel17
			// 
			this.aaLabel17.Attribute = "Redundancy.ActiveHeartbeatPeriod";
			this.aaLabel17.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel17.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.aaLabel17.Location = new System.Drawing.Point(456, 214);
			this.aaLabel17.Name = "aaLabel17";
			this.aaLabel17.PhraseID = "106";
			this.aaLabel17.Size = new System.Drawing.Size(24, 8);
			this.aaLabel17.TabIndex = 46;
			this.aaLabel17.Text = "ms";
			this.aaLabel17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// aaLabel16
			// 
			this.aaLabel16.Attribute = "Redundancy.StandbyActivateTimeout";
			this.aaLabel16.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel16.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.aaLabel16.Location = new System.Drawing.Point(456, 312);
			this.aaLabel16.Name = "aaLabel16";
			this.aaLabel16.PhraseID = "106";
			this.aaLabel16.Size = new System.Drawing.Size(24, 8);
			this.aaLabel16.TabIndex = 45;
			this.aaLabel16.Text = "ms";
			this.aaLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// aaLabel14
			// 
			this.aaLabel14.Attribute = "Redundancy.PartnerConnectTimeout";
			this.aaLabel14.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel14.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.aaLabel14.Location = new System.Drawing.Point(456, 344);
			this.aaLabel14.Name = "aaLabel14";
			this.aaLabel14.PhraseID = "106";
			this.aaLabel14.Size = new System.Drawing.Size(24, 8);
			this.aaLabel14.TabIndex = 43;
			this.aaLabel14.Text = "ms";
			this.aaLabel14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// aaLabel10
			// 
			this.aaLabel10.Attribute = "Redundancy.ForcedFailoverTimeout";
			this.aaLabel10.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel10.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.aaLabel10.Location = new System.Drawing.Point(456, 88);
			this.aaLabel10.Name = "aaLabel10";
			this.aaLabel10.PhraseID = "106";
			this.aaLabel10.Size = new System.Drawing.Size(24, 8);
			this.aaLabel10.TabIndex = 3;
			this.aaLabel10.Text = "ms";
			this.aaLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// aaLabel8
			// 
			this.aaLabel8.Attribute = "Redundancy.ActiveHeartbeatPeriod";
			this.aaLabel8.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel8.Dictionary = "Archestra:NTPlatformPrimitive32.aaDCT";
			this.aaLabel8.Location = new System.Drawing.Point(16, 208);
			this.aaLabel8.Name = "aaLabel8";
			this.aaLabel8.PhraseID = "612";
			this.aaLabel8.Size = new System.Drawing.Size(168, 20);
			this.aaLabel8.TabIndex = 10;
			this.aaLabel8.Text = "Active engine heartbeat period:";
			this.aaLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// aaTextBox8
			// 
			this.aaTextBox8.Attribute = "Redundancy.ActiveHeartbeatPeriod";
			this.aaTextBox8.BackColor = System.Drawing.Color.Transparent;
			this.aaTextBox8.Location = new System.Drawing.Point(344, 208);
			this.aaTextBox8.MaxLength = 0;
			this.aaTextBox8.Name = "aaTextBox8";
			this.aaTextBox8.Size = new System.Drawing.Size(104, 21);
			this.aaTextBox8.TabIndex = 11;
			this.aaTextBox8.Text = "";
			// 
			// aaTextBox7
			// 
			this.aaTextBox7.Attribute = "Redundancy.ActiveHeartbeatsMissedConsecMax";
			this.aaTextBox7.BackColor = System.Drawing.Color.Transparent;
			this.aaTextBox7.Location = new System.Drawing.Point(344, 240);
			this.aaTextBox7.MaxLength = 0;
			this.aaTextBox7.Name = "aaTextBox7";
			this.aaTextBox7.Size = new System.Drawing.Size(104, 21);
			this.aaTextBox7.TabIndex = 13;
			this.aaTextBox7.Text = "";
			// 
			// aaTextBox6
			// 
			this.aaTextBox6.Attribute = "Redundancy.StandbyActivateTimeout";
			this.aaTextBox6.BackColor = System.Drawing.Color.Transparent;
			this.aaTextBox6.Location = new System.Drawing.Point(344, 304);
			this.aaTextBox6.MaxLength = 0;
			this.aaTextBox6.Name = "aaTextBox6";
			this.aaTextBox6.Size = new System.Drawing.Size(104, 21);
			this.aaTextBox6.TabIndex = 17;
			this.aaTextBox6.Text = "";
			// 
			// aaTextBox5
			// 
			this.aaTextBox5.Attribute = "Redundancy.PartnerConnectTimeout";
			this.aaTextBox5.BackColor = System.Drawing.Color.Transparent;
			this.aaTextBox5.Location = new System.Drawing.Point(344, 336);
			this.aaTextBox5.MaxLength = 0;
			this.aaTextBox5.Name = "aaTextBox5";
			this.aaTextBox5.Size = new System.Drawing.Size(104, 21);
			this.aaTextBox5.TabIndex = 19;
			this.aaTextBox5.Text = "";
			// 
			// aaLabel7
			// 
			this.aaLabel7.Attribute = "Redundancy.PartnerConnectTimeout";
			this.aaLabel7.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel7.Dictionary = "Archestra:NTPlatformPrimitive32.aaDCT";
			this.aaLabel7.Location = new System.Drawing.Point(16, 336);
			this.aaLabel7.Name = "aaLabel7";
			this.aaLabel7.PhraseID = "616";
			this.aaLabel7.Size = new System.Drawing.Size(280, 20);
			this.aaLabel7.TabIndex = 18;
			this.aaLabel7.Text = "Maximum time to discover partner:";
			this.aaLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// aaLabel3
			// 
			this.aaLabel3.Attribute = "Redundancy.StandbyActivateTimeout";
			this.aaLabel3.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel3.Dictionary = "Archestra:NTPlatformPrimitive32.aaDCT";
			this.aaLabel3.Location = new System.Drawing.Point(16, 304);
			this.aaLabel3.Name = "aaLabel3";
			this.aaLabel3.PhraseID = "615";
			this.aaLabel3.Size = new System.Drawing.Size(288, 20);
			this.aaLabel3.TabIndex = 16;
			this.aaLabel3.Text = "Maximum time to maintain good quality after failure:";
			this.aaLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
            // aaLabel6
            // 
            this.aaLabel6.Attribute = "Redundancy.ActiveHeartbeatsMissedConsecMax";
			this.aaLabel6.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel6.Dictionary = "Archestra:NTPlatformPrimitive32.aaDCT";
			this.aaLabel6.Location = new System.Drawing.Point(16, 240);
			this.aaLabel6.Name = "aaLabel6";
			this.aaLabel6.PhraseID = "613";
			this.aaLabel6.Size = new System.Drawing.Size(312, 20);
			this.aaLabel6.TabIndex = 12;
			this.aaLabel6.Text = "Maximum consecutive heartbeats missed from Active engine:";
			this.aaLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// aaLabel5
			// 
			this.aaLabel5.Attribute = "Redundancy.StandbyHeartbeatPeriod";
			this.aaLabel5.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel5.Dictionary = "Archestra:NTPlatformPrimitive32.aaDCT";
			this.aaLabel5.Location = new System.Drawing.Point(16, 176);
			this.aaLabel5.Name = "aaLabel5";
			this.aaLabel5.PhraseID = "611";
			this.aaLabel5.Size = new System.Drawing.Size(248, 20);
			this.aaLabel5.TabIndex = 8;
			this.aaLabel5.Text = "Standby engine heartbeat period:";
			this.aaLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// aaLabel4
			// 
			this.aaLabel4.Attribute = "Redundancy.AlarmStateChangesBufferedMax";
			this.aaLabel4.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel4.Dictionary = "Archestra:NTPlatformPrimitive32.aaDCT";
			this.aaLabel4.Location = new System.Drawing.Point(16, 144);
			this.aaLabel4.Name = "aaLabel4";
			this.aaLabel4.PhraseID = "610";
			this.aaLabel4.Size = new System.Drawing.Size(248, 20);
			this.aaLabel4.TabIndex = 0;
			this.aaLabel4.Text = "Maximum alarm state changes buffered:";
			this.aaLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// aaLabel2
			// 
			this.aaLabel2.Attribute = "Redundancy.CheckpointDeltasBufferedMax";
			this.aaLabel2.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel2.Dictionary = "Archestra:NTPlatformPrimitive32.aaDCT";
			this.aaLabel2.Location = new System.Drawing.Point(16, 112);
			this.aaLabel2.Name = "aaLabel2";
			this.aaLabel2.PhraseID = "609";
			this.aaLabel2.Size = new System.Drawing.Size(232, 20);
			this.aaLabel2.TabIndex = 4;
			this.aaLabel2.Text = "Maximum checkpoint deltas buffered:";
			this.aaLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// aaTextBox4
			// 
			this.aaTextBox4.Attribute = "Redundancy.CheckpointDeltasBufferedMax";
			this.aaTextBox4.BackColor = System.Drawing.Color.Transparent;
			this.aaTextBox4.Location = new System.Drawing.Point(344, 112);
			this.aaTextBox4.MaxLength = 0;
			this.aaTextBox4.Name = "aaTextBox4";
			this.aaTextBox4.Size = new System.Drawing.Size(104, 21);
			this.aaTextBox4.TabIndex = 5;
			this.aaTextBox4.Text = "";
			// 
			// aaTextBox3
			// 
			this.aaTextBox3.Attribute = "Redundancy.StandbyHeartbeatPeriod";
			this.aaTextBox3.BackColor = System.Drawing.Color.Transparent;
			this.aaTextBox3.Location = new System.Drawing.Point(344, 176);
			this.aaTextBox3.MaxLength = 0;
			this.aaTextBox3.Name = "aaTextBox3";
			this.aaTextBox3.Size = new System.Drawing.Size(104, 21);
			this.aaTextBox3.TabIndex = 9;
			this.aaTextBox3.Text = "";
			// 
			// aaTextBox2
			// 
			this.aaTextBox2.Attribute = "Redundancy.AlarmStateChangesBufferedMax";
			this.aaTextBox2.BackColor = System.Drawing.Color.Transparent;
			this.aaTextBox2.Location = new System.Drawing.Point(344, 144);
			this.aaTextBox2.MaxLength = 0;
			this.aaTextBox2.Name = "aaTextBox2";
			this.aaTextBox2.Size = new System.Drawing.Size(104, 21);
			this.aaTextBox2.TabIndex = 7;
			this.aaTextBox2.Text = "";
			// 
			// aaLabel1
			// 
			this.aaLabel1.Attribute = "Redundancy.ForcedFailoverTimeout";
			this.aaLabel1.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel1.Dictionary = "Archestra:NTPlatformPrimitive32.aaDCT";
			this.aaLabel1.Location = new System.Drawing.Point(16, 80);
			this.aaLabel1.Name = "aaLabel1";
			this.aaLabel1.PhraseID = "608";
			this.aaLabel1.Size = new System.Drawing.Size(184, 24);
			this.aaLabel1.TabIndex = 1;
			this.aaLabel1.Text = "Forced failover timeout:";
			this.aaLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// aaTextBox1
			// 
			this.aaTextBox1.Attribute = "Redundancy.ForcedFailoverTimeout";
			this.aaTextBox1.BackColor = System.Drawing.Color.Transparent;
			this.aaTextBox1.Location = new System.Drawing.Point(344, 80);
			this.aaTextBox1.MaxLength = 0;
			this.aaTextBox1.Name = "aaTextBox1";
			this.aaTextBox1.Size = new System.Drawing.Size(104, 21);
			this.aaTextBox1.TabIndex = 2;
			this.aaTextBox1.Text = "";
			// 
			// aaCheckBox1
			// 
			this.aaCheckBox1.Attribute = "Redundancy.Enabled";
			this.aaCheckBox1.BackColor = System.Drawing.Color.Transparent;
			this.aaCheckBox1.Dictionary = "Archestra:NTPlatformPrimitive32.aaDCT";
			this.aaCheckBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.aaCheckBox1.Location = new System.Drawing.Point(16, 32);
			this.aaCheckBox1.Name = "aaCheckBox1";
			this.aaCheckBox1.PhraseID = "607";
			this.aaCheckBox1.Size = new System.Drawing.Size(160, 24);
			this.aaCheckBox1.TabIndex = 0;
			this.aaCheckBox1.Text = "Enable redundancy";
			// 
			// invokeTabPage
			// 
			this.invokeTabPage.AutoScroll = true;
			this.invokeTabPage.AutoScrollMargin = new System.Drawing.Size(16, 16);
			this.invokeTabPage.BackColor = System.Drawing.SystemColors.Window;
			this.invokeTabPage.CausesValidation = false;
			this.invokeTabPage.Controls.Add(this.aaGroupBox1);
			this.invokeTabPage.Dictionary = "Archestra:NTPlatformPrimitive32.aaDCT";
			this.invokeTabPage.Location = new System.Drawing.Point(4, 22);
			this.invokeTabPage.Name = "invokeTabPage";
			this.invokeTabPage.PhraseID = "604";
			this.invokeTabPage.Size = new System.Drawing.Size(616, 1078);
			this.invokeTabPage.TabIndex = 6;
			this.invokeTabPage.Text = "R/W Interrupts";
			// 
			// aaEnableInterruptsCheckBox
			// 
			this.aaEnableInterruptsCheckBox.Attribute = "Scheduler._EnableInterrupts";
			this.aaEnableInterruptsCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.aaEnableInterruptsCheckBox.Dictionary = "Archestra:NTPlatformPrimitive32.aaDCT";
			this.aaEnableInterruptsCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.aaEnableInterruptsCheckBox.Location = new System.Drawing.Point(16, 115);
			this.aaEnableInterruptsCheckBox.Name = "aaEnableInterruptsCheckBox";
			this.aaEnableInterruptsCheckBox.PhraseID = "606";
			this.aaEnableInterruptsCheckBox.Size = new System.Drawing.Size(160, 24);
			this.aaEnableInterruptsCheckBox.TabIndex = 315;
			this.aaEnableInterruptsCheckBox.Text = "Enable Interrupts";
			this.aaEnableInterruptsCheckBox.Visible = false;
			// 
			// aaExecInterruptsFullEnableCheckBox
			// 
			this.aaExecInterruptsFullEnableCheckBox.Attribute = "Scheduler.ExecInterruptsFullEnable";
			this.aaExecInterruptsFullEnableCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.aaExecInterruptsFullEnableCheckBox.Dictionary = "Archestra:NTPlatformPrimitive32.aaDCT";
			this.aaExecInterruptsFullEnableCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.aaExecInterruptsFullEnableCheckBox.Location = new System.Drawing.Point(16, 87);
			this.aaExecInterruptsFullEnableCheckBox.Name = "aaExecInterruptsFullEnableCheckBox";
			this.aaExecInterruptsFullEnableCheckBox.PhraseID = "603";
			this.aaExecInterruptsFullEnableCheckBox.Size = new System.Drawing.Size(351, 20);
			this.aaExecInterruptsFullEnableCheckBox.TabIndex = 312;
			this.aaExecInterruptsFullEnableCheckBox.Text = "Enable Full Interrupts";
			// 
			// aaExecInterruptsStandardEnableCheckBox
			// 
			this.aaExecInterruptsStandardEnableCheckBox.Attribute = "Scheduler.ExecInterruptsStandardEnable";
			this.aaExecInterruptsStandardEnableCheckBox.BackColor = System.Drawing.Color.Transparent;
			this.aaExecInterruptsStandardEnableCheckBox.Dictionary = "Archestra:NTPlatformPrimitive32.aaDCT";
			this.aaExecInterruptsStandardEnableCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.aaExecInterruptsStandardEnableCheckBox.Location = new System.Drawing.Point(16, 60);
			this.aaExecInterruptsStandardEnableCheckBox.Name = "aaExecInterruptsStandardEnableCheckBox";
			this.aaExecInterruptsStandardEnableCheckBox.PhraseID = "602";
			this.aaExecInterruptsStandardEnableCheckBox.Size = new System.Drawing.Size(349, 20);
			this.aaExecInterruptsStandardEnableCheckBox.TabIndex = 309;
			this.aaExecInterruptsStandardEnableCheckBox.Text = "Enable Standard Interrupts";
			// 
			// aaExecInterruptsLockIcon
			// 
			this.aaExecInterruptsLockIcon.Attribute = "Scheduler.ExecInterrupts";
			this.aaExecInterruptsLockIcon.BackColor = System.Drawing.Color.Transparent;
			this.aaExecInterruptsLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaExecInterruptsLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("aaExecInterruptsLockIcon.Image")));
			this.aaExecInterruptsLockIcon.Location = new System.Drawing.Point(413, 28);
			this.aaExecInterruptsLockIcon.Name = "aaExecInterruptsLockIcon";
			this.aaExecInterruptsLockIcon.Size = new System.Drawing.Size(24, 24);
			this.aaExecInterruptsLockIcon.TabIndex = 305;
			this.aaExecInterruptsLockIcon.TabStop = false;
			// 
			// aaExecInterruptsSecurityClassificationIcon
			// 
			this.aaExecInterruptsSecurityClassificationIcon.Attribute = "Scheduler.ExecInterrupts";
			this.aaExecInterruptsSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
			this.aaExecInterruptsSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaExecInterruptsSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("aaExecInterruptsSecurityClassificationIcon.Image")));
			this.aaExecInterruptsSecurityClassificationIcon.Location = new System.Drawing.Point(438, 29);
			this.aaExecInterruptsSecurityClassificationIcon.Name = "aaExecInterruptsSecurityClassificationIcon";
			this.aaExecInterruptsSecurityClassificationIcon.Size = new System.Drawing.Size(24, 20);
			this.aaExecInterruptsSecurityClassificationIcon.TabIndex = 306;
			this.aaExecInterruptsSecurityClassificationIcon.TabStop = false;
			// 
			// aaExecInterruptsStandardEnableLockIcon
			// 
			this.aaExecInterruptsStandardEnableLockIcon.Attribute = "Scheduler.ExecInterruptsStandardEnable";
			this.aaExecInterruptsStandardEnableLockIcon.BackColor = System.Drawing.Color.Transparent;
			this.aaExecInterruptsStandardEnableLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaExecInterruptsStandardEnableLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("aaExecInterruptsStandardEnableLockIcon.Image")));
			this.aaExecInterruptsStandardEnableLockIcon.Location = new System.Drawing.Point(413, 57);
			this.aaExecInterruptsStandardEnableLockIcon.Name = "aaExecInterruptsStandardEnableLockIcon";
			this.aaExecInterruptsStandardEnableLockIcon.Size = new System.Drawing.Size(24, 24);
			this.aaExecInterruptsStandardEnableLockIcon.TabIndex = 307;
			this.aaExecInterruptsStandardEnableLockIcon.TabStop = false;
			// 
			// aaExecInterruptsFullEnableLockIcon
			// 
			this.aaExecInterruptsFullEnableLockIcon.Attribute = "Scheduler.ExecInterruptsFullEnable";
			this.aaExecInterruptsFullEnableLockIcon.BackColor = System.Drawing.Color.Transparent;
			this.aaExecInterruptsFullEnableLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaExecInterruptsFullEnableLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("aaExecInterruptsFullEnableLockIcon.Image")));
			this.aaExecInterruptsFullEnableLockIcon.Location = new System.Drawing.Point(413, 86);
			this.aaExecInterruptsFullEnableLockIcon.Name = "aaExecInterruptsFullEnableLockIcon";
			this.aaExecInterruptsFullEnableLockIcon.Size = new System.Drawing.Size(24, 24);
			this.aaExecInterruptsFullEnableLockIcon.TabIndex = 310;
			this.aaExecInterruptsFullEnableLockIcon.TabStop = false;
			// 
			// aaExecInterruptsTextBox
			// 
			this.aaExecInterruptsTextBox.Attribute = "Scheduler.ExecInterrupts";
			this.aaExecInterruptsTextBox.BackColor = System.Drawing.Color.Transparent;
			this.aaExecInterruptsTextBox.Location = new System.Drawing.Point(216, 28);
			this.aaExecInterruptsTextBox.MaxLength = 0;
			this.aaExecInterruptsTextBox.Name = "aaExecInterruptsTextBox";
			this.aaExecInterruptsTextBox.Size = new System.Drawing.Size(88, 21);
			this.aaExecInterruptsTextBox.TabIndex = 308;
			this.aaExecInterruptsTextBox.Text = "";
			// 
			// aaExecInterruptsStandardEnableSecurityClassificationIcon
			// 
			this.aaExecInterruptsStandardEnableSecurityClassificationIcon.Attribute = "Scheduler.ExecInterruptsStandardEnable";
			this.aaExecInterruptsStandardEnableSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
			this.aaExecInterruptsStandardEnableSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaExecInterruptsStandardEnableSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("aaExecInterruptsStandardEnableSecurityClassificationIcon.Image")));
			this.aaExecInterruptsStandardEnableSecurityClassificationIcon.Location = new System.Drawing.Point(438, 58);
			this.aaExecInterruptsStandardEnableSecurityClassificationIcon.Name = "aaExecInterruptsStandardEnableSecurityClassificationIcon";
			this.aaExecInterruptsStandardEnableSecurityClassificationIcon.Size = new System.Drawing.Size(24, 20);
			this.aaExecInterruptsStandardEnableSecurityClassificationIcon.TabIndex = 313;
			this.aaExecInterruptsStandardEnableSecurityClassificationIcon.TabStop = false;
			// 
			// aaExecInterruptsFullEnableSecurityClassificationIcon
			// 
			this.aaExecInterruptsFullEnableSecurityClassificationIcon.Attribute = "Scheduler.ExecInterruptsFullEnable";
			this.aaExecInterruptsFullEnableSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
			this.aaExecInterruptsFullEnableSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaExecInterruptsFullEnableSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("aaExecInterruptsFullEnableSecurityClassificationIcon.Image")));
			this.aaExecInterruptsFullEnableSecurityClassificationIcon.Location = new System.Drawing.Point(438, 87);
			this.aaExecInterruptsFullEnableSecurityClassificationIcon.Name = "aaExecInterruptsFullEnableSecurityClassificationIcon";
			this.aaExecInterruptsFullEnableSecurityClassificationIcon.Size = new System.Drawing.Size(24, 20);
			this.aaExecInterruptsFullEnableSecurityClassificationIcon.TabIndex = 314;
			this.aaExecInterruptsFullEnableSecurityClassificationIcon.TabStop = false;
			// 
			// engineHistory
			// 
			this.engineHistory.AutoScroll = true;
			this.engineHistory.AutoScrollMargin = new System.Drawing.Size(16, 16);
			this.engineHistory.BackColor = System.Drawing.SystemColors.Window;
			this.engineHistory.CausesValidation = false;
			this.engineHistory.Controls.Add(this.aaEngineHistoryConfiguration1);
			this.engineHistory.Dictionary = null;
			this.engineHistory.Location = new System.Drawing.Point(4, 22);
			this.engineHistory.Name = "engineHistory";
			this.engineHistory.PhraseID = "166";
			this.engineHistory.Size = new System.Drawing.Size(624, 570);
			this.engineHistory.TabIndex = 3;
			this.engineHistory.Text = "Engine History";
			// 
			// schedulerHistoryTabPage
			// 
			this.schedulerHistoryTabPage.AutoScroll = true;
			this.schedulerHistoryTabPage.AutoScrollMargin = new System.Drawing.Size(16, 16);
			this.schedulerHistoryTabPage.BackColor = System.Drawing.SystemColors.Window;
			this.schedulerHistoryTabPage.CausesValidation = false;
			this.schedulerHistoryTabPage.Controls.Add(this.aaScheduleHistoryConfiguration1);
			this.schedulerHistoryTabPage.Dictionary = null;
			this.schedulerHistoryTabPage.Location = new System.Drawing.Point(4, 22);
			this.schedulerHistoryTabPage.Name = "schedulerHistoryTabPage";
			this.schedulerHistoryTabPage.PhraseID = "140";
			this.schedulerHistoryTabPage.Size = new System.Drawing.Size(616, 1078);
			this.schedulerHistoryTabPage.TabIndex = 4;
			this.schedulerHistoryTabPage.Text = "Scheduler History";
			// 
			// aaGroupBox1
			// 
			this.aaGroupBox1.Attribute = null;
			this.aaGroupBox1.BackColor = System.Drawing.Color.Transparent;
			this.aaGroupBox1.Controls.Add(this.aaExecInterruptsLabel);
			this.aaGroupBox1.Controls.Add(this.aaExecInterruptsTextBox);
			this.aaGroupBox1.Controls.Add(this.aaEnableInterruptsCheckBox);
			this.aaGroupBox1.Controls.Add(this.aaExecInterruptsFullEnableCheckBox);
			this.aaGroupBox1.Controls.Add(this.aaExecInterruptsStandardEnableCheckBox);
			this.aaGroupBox1.Controls.Add(this.aaExecInterruptsLockIcon);
			this.aaGroupBox1.Controls.Add(this.aaExecInterruptsSecurityClassificationIcon);
			this.aaGroupBox1.Controls.Add(this.aaExecInterruptsStandardEnableLockIcon);
			this.aaGroupBox1.Controls.Add(this.aaExecInterruptsFullEnableLockIcon);
			this.aaGroupBox1.Controls.Add(this.aaExecInterruptsStandardEnableSecurityClassificationIcon);
			this.aaGroupBox1.Controls.Add(this.aaExecInterruptsFullEnableSecurityClassificationIcon);
			this.aaGroupBox1.Dictionary = "Archestra:NTPlatformPrimitive32.aaDCT";
			this.aaGroupBox1.Location = new System.Drawing.Point(16, 24);
			this.aaGroupBox1.Name = "aaGroupBox1";
			this.aaGroupBox1.PhraseID = "619";
			this.aaGroupBox1.Size = new System.Drawing.Size(504, 144);
			this.aaGroupBox1.TabIndex = 316;
			this.aaGroupBox1.TabStop = false;
			this.aaGroupBox1.Text = "Execution Phase";
			// 
			// aaExecInterruptsLabel
			// 
			this.aaExecInterruptsLabel.AccessibleDescription = "";
			this.aaExecInterruptsLabel.Attribute = "Scheduler.ExecInterrupts";
			this.aaExecInterruptsLabel.BackColor = System.Drawing.Color.Transparent;
			this.aaExecInterruptsLabel.Dictionary = "Archestra:NTPlatformPrimitive32.aaDCT";
			this.aaExecInterruptsLabel.Location = new System.Drawing.Point(16, 26);
			this.aaExecInterruptsLabel.Name = "aaExecInterruptsLabel";
			this.aaExecInterruptsLabel.PhraseID = "618";
			this.aaExecInterruptsLabel.Size = new System.Drawing.Size(191, 24);
			this.aaExecInterruptsLabel.TabIndex = 312;
			this.aaExecInterruptsLabel.Text = "Number of Read/Write Interrupts:";
			this.aaExecInterruptsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ApplicationEngineEditor
			// 
			this.AutoScrollMargin = new System.Drawing.Size(16, 16);
			this.Dictionary = "Archestra:NTPlatformPrimitive9.aaDCT";
			this.Name = "ApplicationEngineEditor";
			this.Size = new System.Drawing.Size(640, 688);
			this.Watermark = ((System.Drawing.Image)(resources.GetObject("$this.Watermark")));
			this.MainTabControl.ResumeLayout(false);
			this.generalTabPage.ResumeLayout(false);
			this.alarmsTabPage.ResumeLayout(false);
			this.RedundancyGroupBox.ResumeLayout(false);
			this.scanAlarmaGroupBox.ResumeLayout(false);
			this.schedulerScanOverrunPanel.ResumeLayout(false);
			this.engineGroupBox.ResumeLayout(false);
			this.subscriptionFoldingConditionGroupPanel.ResumeLayout(false);
			this.objectQuarantinedGroupPanel.ResumeLayout(false);
			this.checkpointFailureAlarmGroupPanel.ResumeLayout(false);
			this.redundancyTabPage.ResumeLayout(false);
			this.invokeTabPage.ResumeLayout(false);
			this.engineHistory.ResumeLayout(false);
			this.schedulerHistoryTabPage.ResumeLayout(false);
			this.aaGroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Wired in InitializeComponent to the scan-overrun check box.
		/// </summary>
		private void schedulerScanOverrunAlarmedCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Only CheckState.Checked enables the panel; Unchecked and Indeterminate both disable
			// it, so a three-state box left indeterminate keeps the limit and priority fields
			// locked.
			schedulerScanOverrunPanel.Enabled = ( schedulerScanOverrunAlarmedCheckBox.CheckState == System.Windows.Forms.CheckState.Checked );
		}

		/// <summary>
		/// Same rule as the scan-overrun handler, applied to the checkpoint-failure priority panel,
		/// which also starts disabled.
		/// </summary>
		private void engineCheckPointFailedAlarmAlarmedCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			this.checkpointFailureAlarmGroupPanel.Enabled = ( engineCheckPointFailedAlarmAlarmedCheckBox.CheckState == System.Windows.Forms.CheckState.Checked );
		}

		/// <summary>
		/// Enables the object-quarantined priority panel only while its check box is fully checked;
		/// the panel starts disabled.
		/// </summary>
		private void engineObjectQuarantinedAlarmedCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			this.objectQuarantinedGroupPanel.Enabled = ( engineObjectQuarantinedAlarmedCheckBox.CheckState == System.Windows.Forms.CheckState.Checked );
		}

		/// <summary>
		/// This handler is the only place the folding panel's Enabled state changes, since the
		/// designer code leaves it at the default.
		/// </summary>
		private void engineFoldingAlarmedCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Like the other three handlers, it runs only when the check state actually changes,
			// so a check box that stays checked at load never re-enables a panel that started
			// disabled.
			this.subscriptionFoldingConditionGroupPanel.Enabled = ( engineFoldingAlarmedCheckBox.CheckState == System.Windows.Forms.CheckState.Checked );
		}

	}
}
