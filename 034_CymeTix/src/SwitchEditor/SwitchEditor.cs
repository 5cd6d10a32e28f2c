/*
 * A Windows Forms editor for one object, derived from aaBaseEditorForm and exposed to COM with a
 * dual class interface. InitializeComponent builds a single General tab whose controls each name
 * the attribute they show in their Attribute string. When the base form raises EditorLoaded, the
 * handler reads the template, based-on and read-only flags through m_CAS.get_Data, sets
 * m_Initialized, and then runs each enabling routine once. After that, the access-mode combo and
 * the three checkboxes re-run their routine whenever they change. m_isTemplate decides whether
 * those routines also switch the lock and security icons on and off.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ArchestraEditorFramework;

namespace SwitchEditor
{
	/// <summary>
	/// Summary description for SwitchEditor.
	/// </summary>

	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[System.Runtime.InteropServices.ProgId("Archestra.Switch.3")]
	[System.Runtime.InteropServices.Guid("FE992BA0-2245-4896-8FEB-BA1DD631615D")]

	public class SwitchEditor : aaBaseEditorForm
	{
		private ArchestraEditorFramework.aaTabPage GeneralTab;
		private ArchestraEditorFramework.aaCheckBox aaCheckBox4;
		private ArchestraEditorFramework.aaLockGroupIcon aaLockIcon6;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityPV;
		private ArchestraEditorFramework.aaLockIcon lockPV;
		private ArchestraEditorFramework.aaComboBox comboPV;
		private ArchestraEditorFramework.aaLabel labelPV;
		private ArchestraEditorFramework.aaLabel labelAccessMode;
		private ArchestraEditorFramework.aaComboBox comboAccessMode;
		private ArchestraEditorFramework.aaLockIcon lockAccessMode;
		private ArchestraEditorFramework.aaLockIcon lockPVAlarmStatePriority;
		private ArchestraEditorFramework.aaLabel labelPVAlarmStatePriority;
		private ArchestraEditorFramework.aaTextBox textPVAlarmStatePriority;
		private ArchestraEditorFramework.aaLockIcon lockAlarmStateAlarmed;
		private ArchestraEditorFramework.aaCheckBox checkAlarmStateAlarmed;
		private ArchestraEditorFramework.aaLabel labelPVForceStoragePeriod;
		private ArchestraEditorFramework.aaTextBox textPVForceStoragePeriod;
		private ArchestraEditorFramework.aaLockIcon lockPVForceStoragePeriod;
		private ArchestraEditorFramework.aaLockIcon lockPVHistorized;
		private ArchestraEditorFramework.aaCheckBox checkPVHistorized;
		private ArchestraEditorFramework.aaLockGroupIcon lockPVHistorizeSettings;
		/// <summary>
		/// Stays null because InitializeComponent never assigns it, so Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private ArchestraEditorFramework.aaTextBox textStateNames2;
		private ArchestraEditorFramework.aaTextBox textStateNames1;
		private ArchestraEditorFramework.aaLabel lableStateNames1;
		private ArchestraEditorFramework.aaLabel labelStateNames2;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityPVLogDataChangeEvent;
		private ArchestraEditorFramework.aaLockIcon lockPVLogDataChangeEvent;
		private ArchestraEditorFramework.aaCheckBox checkPVLogDataChangeEvent;
		private ArchestraEditorFramework.aaComboBox comboPVAlarmState;
		private ArchestraEditorFramework.aaLockIcon lockPVAlarmState;
		private ArchestraEditorFramework.aaLabel labelPVAlarmState;
		private ArchestraEditorFramework.aaGroupBox groupPVStateAlarm;
		private ArchestraEditorFramework.aaGroupBox groupPVHistorized;
		private ArchestraEditorFramework.aaGroupBox groupStateNames;
		private ArchestraEditorFramework.aaLockGroupIcon aaLockIcon1;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon2;
		private ArchestraEditorFramework.aaLockIcon lockDifferentOutputDest;
		private ArchestraEditorFramework.aaCheckBox checkDifferentOutputDest;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityPVInputInputSource;
		private ArchestraEditorFramework.aaLockIcon lockPVInputInputSource;
		private ArchestraEditorFramework.aaTextBoxMxReference textPVInputInputSource;
		private ArchestraEditorFramework.aaLabel labelPVInputInputSource;
		private ArchestraEditorFramework.aaGroupBox groupIO;
		private ArchestraEditorFramework.aaLabel labelPVOutputOutputDest;
		private ArchestraEditorFramework.aaTextBoxMxReference textPVOutputOutputDest;
		private ArchestraEditorFramework.aaLockIcon lockPVOutputOutputDest;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityPVOutputOutputDest;
		private ArchestraEditorFramework.aaLockGroupIcon aaLockIcon3;
		private ArchestraEditorFramework.aaSecurityClassificationGroupIcon aaSecurityClassificationIcon1;
		private ArchestraEditorFramework.aaLabel labelPVForceStoragePeriodUnits;
		private ArchestraEditorFramework.aaComboBox comboPVAlarmStateCategory;
		private ArchestraEditorFramework.aaLabel labelPVAlarmStateCategory;
		private ArchestraEditorFramework.aaLockIcon lockPVAlarmStateCategory;
		private ArchestraEditorFramework.aaSecurityClassificationIcon securityPVAlarmStateCategory;
		internal ArchestraEditorFramework.aaLabel aaLabel15;
		private ArchestraEditorFramework.aaLockIcon aaLockIcon39;
		private ArchestraEditorFramework.aaTextBoxMxReference aaTextBoxMxReference1;
		/// <summary>
		/// Stays false until EditorLoaded reads "_IsTemplate". While it is false, the routines
		/// below leave the Enabled state of the lock and security icons as it is.
		/// </summary>
		private bool m_isTemplate = false; 
		/// <summary>
		/// Set once in EditorLoaded. accessModeChanged and AlarmStateAlarmedChanged return at once
		/// while it is false, so a combo or checkbox change that arrives before loading is ignored.
		/// </summary>
		private bool m_Initialized = false;

		/// <summary>
		/// Only builds and wires the controls; no enabling logic runs until EditorLoaded.
		/// </summary>
		public SwitchEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a disposing call frees the container, and base.Dispose runs in both cases.
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            int _yoffsetAttributes = 24;
            int _yoffsetCheckboxes = 24;
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SwitchEditor));
			this.GeneralTab = new ArchestraEditorFramework.aaTabPage();
			this.labelPVInputInputSource = new ArchestraEditorFramework.aaLabel();
			this.groupIO = new ArchestraEditorFramework.aaGroupBox();
			this.labelPVOutputOutputDest = new ArchestraEditorFramework.aaLabel();
			this.textPVOutputOutputDest = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.lockPVOutputOutputDest = new ArchestraEditorFramework.aaLockIcon();
			this.securityPVOutputOutputDest = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.aaLockIcon3 = new ArchestraEditorFramework.aaLockGroupIcon();
			this.aaSecurityClassificationIcon1 = new ArchestraEditorFramework.aaSecurityClassificationGroupIcon();
			this.lockPVInputInputSource = new ArchestraEditorFramework.aaLockIcon();
			this.securityPVInputInputSource = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.lockDifferentOutputDest = new ArchestraEditorFramework.aaLockIcon();
			this.checkDifferentOutputDest = new ArchestraEditorFramework.aaCheckBox();
			this.textPVInputInputSource = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.groupPVHistorized = new ArchestraEditorFramework.aaGroupBox();
			this.labelPVForceStoragePeriodUnits = new ArchestraEditorFramework.aaLabel();
			this.labelPVForceStoragePeriod = new ArchestraEditorFramework.aaLabel();
			this.textPVForceStoragePeriod = new ArchestraEditorFramework.aaTextBox();
			this.lockPVForceStoragePeriod = new ArchestraEditorFramework.aaLockIcon();
			this.lockPVHistorized = new ArchestraEditorFramework.aaLockIcon();
			this.checkPVHistorized = new ArchestraEditorFramework.aaCheckBox();
			this.lockPVHistorizeSettings = new ArchestraEditorFramework.aaLockGroupIcon();
			this.groupStateNames = new ArchestraEditorFramework.aaGroupBox();
			this.textStateNames2 = new ArchestraEditorFramework.aaTextBox();
			this.textStateNames1 = new ArchestraEditorFramework.aaTextBox();
			this.lableStateNames1 = new ArchestraEditorFramework.aaLabel();
			this.labelStateNames2 = new ArchestraEditorFramework.aaLabel();
			this.aaLockIcon2 = new ArchestraEditorFramework.aaLockIcon();
			this.lockAlarmStateAlarmed = new ArchestraEditorFramework.aaLockIcon();
			this.checkAlarmStateAlarmed = new ArchestraEditorFramework.aaCheckBox();
			this.securityPVLogDataChangeEvent = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.lockPVLogDataChangeEvent = new ArchestraEditorFramework.aaLockIcon();
			this.checkPVLogDataChangeEvent = new ArchestraEditorFramework.aaCheckBox();
			this.securityPV = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.lockPV = new ArchestraEditorFramework.aaLockIcon();
			this.comboPV = new ArchestraEditorFramework.aaComboBox();
			this.labelPV = new ArchestraEditorFramework.aaLabel();
			this.labelAccessMode = new ArchestraEditorFramework.aaLabel();
			this.comboAccessMode = new ArchestraEditorFramework.aaComboBox();
			this.lockAccessMode = new ArchestraEditorFramework.aaLockIcon();
			this.groupPVStateAlarm = new ArchestraEditorFramework.aaGroupBox();
			this.aaLabel15 = new ArchestraEditorFramework.aaLabel();
			this.aaLockIcon39 = new ArchestraEditorFramework.aaLockIcon();
			this.aaTextBoxMxReference1 = new ArchestraEditorFramework.aaTextBoxMxReference();
			this.securityPVAlarmStateCategory = new ArchestraEditorFramework.aaSecurityClassificationIcon();
			this.lockPVAlarmStateCategory = new ArchestraEditorFramework.aaLockIcon();
			this.labelPVAlarmStateCategory = new ArchestraEditorFramework.aaLabel();
			this.comboPVAlarmStateCategory = new ArchestraEditorFramework.aaComboBox();
			this.labelPVAlarmState = new ArchestraEditorFramework.aaLabel();
			this.lockPVAlarmState = new ArchestraEditorFramework.aaLockIcon();
			this.comboPVAlarmState = new ArchestraEditorFramework.aaComboBox();
			this.aaLockIcon6 = new ArchestraEditorFramework.aaLockGroupIcon();
			this.aaCheckBox4 = new ArchestraEditorFramework.aaCheckBox();
			this.lockPVAlarmStatePriority = new ArchestraEditorFramework.aaLockIcon();
			this.labelPVAlarmStatePriority = new ArchestraEditorFramework.aaLabel();
			this.textPVAlarmStatePriority = new ArchestraEditorFramework.aaTextBox();
			this.aaLockIcon1 = new ArchestraEditorFramework.aaLockGroupIcon();
			this.MainTabControl.SuspendLayout();
			this.GeneralTab.SuspendLayout();
			this.groupIO.SuspendLayout();
			this.groupPVHistorized.SuspendLayout();
			this.groupStateNames.SuspendLayout();
			this.groupPVStateAlarm.SuspendLayout();
			this.SuspendLayout();
			// 
			// CaptionPanel
			// 
			this.CaptionPanel.Name = "CaptionPanel";
			// 
			// MainTabControl
			// 
			this.MainTabControl.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.GeneralTab});
			this.MainTabControl.Name = "MainTabControl";
			this.MainTabControl.Size = new System.Drawing.Size(624, 591);
			this.MainTabControl.TabIndex = 1;
			// 
			// GeneralTab
			// 
			
			this.GeneralTab.AutoScroll = true;
			this.GeneralTab.AutoScrollMargin = new System.Drawing.Size(16, 16);
			this.GeneralTab.BackColor = System.Drawing.SystemColors.Window;
			this.GeneralTab.CausesValidation = false;
			this.GeneralTab.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.labelPVInputInputSource,
																					 this.groupIO,
																					 this.groupPVHistorized,
																					 this.lockPVHistorized,
																					 this.checkPVHistorized,
																					 this.groupStateNames,
																					 this.lockAlarmStateAlarmed,
																					 this.checkAlarmStateAlarmed,
																					 this.securityPVLogDataChangeEvent,
																					 this.lockPVLogDataChangeEvent,
																					 this.checkPVLogDataChangeEvent,
																					 this.securityPV,
																					 this.lockPV,
																					 this.comboPV,
																					 this.labelPV,
																					 this.labelAccessMode,
																					 this.comboAccessMode,
																					 this.lockAccessMode,
																					 this.groupPVStateAlarm});
			this.GeneralTab.Dictionary = null;
			this.GeneralTab.Location = new System.Drawing.Point(4, 22);
			this.GeneralTab.Name = "GeneralTab";
			this.GeneralTab.PhraseID = null;
			this.GeneralTab.Size = new System.Drawing.Size(616, 565);
			this.GeneralTab.TabIndex = 0;
			this.GeneralTab.Text = "General";
			// 
			// labelPVInputInputSource
			// 
			this.labelPVInputInputSource.Attribute = "PV.Input.InputSource";
			this.labelPVInputInputSource.BackColor = System.Drawing.Color.Transparent;
			this.labelPVInputInputSource.Dictionary = "ArchestrA:Switch3.aadct";
			this.labelPVInputInputSource.Location = new System.Drawing.Point(24, 216);
			this.labelPVInputInputSource.Name = "labelPVInputInputSource";
			this.labelPVInputInputSource.PhraseID = "labelPVInputSource";
			this.labelPVInputInputSource.Size = new System.Drawing.Size(128, 20);
			this.labelPVInputInputSource.TabIndex = 7;
			this.labelPVInputInputSource.Text = "pv input source";
			this.labelPVInputInputSource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupIO
			// 
			this.groupIO.Attribute = null;
			this.groupIO.BackColor = System.Drawing.Color.Transparent;
			this.groupIO.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.labelPVOutputOutputDest,
																				  this.textPVOutputOutputDest,
																				  this.lockPVOutputOutputDest,
																				  this.securityPVOutputOutputDest,
																				  this.aaLockIcon3,
																				  this.aaSecurityClassificationIcon1,
																				  this.lockPVInputInputSource,
																				  this.securityPVInputInputSource,
																				  this.lockDifferentOutputDest,
																				  this.checkDifferentOutputDest,
																				  this.textPVInputInputSource});
			this.groupIO.Dictionary = "ArchestrA:Switch3.aadct";
			this.groupIO.Location = new System.Drawing.Point(16, 200);
			this.groupIO.Name = "groupIO";
			this.groupIO.PhraseID = "groupIO";
			this.groupIO.Size = new System.Drawing.Size(568, 96);
			this.groupIO.TabIndex = 6;
			this.groupIO.TabStop = false;
			this.groupIO.Text = "i/o";
			// 
			// labelPVOutputOutputDest
			// 
			this.labelPVOutputOutputDest.Attribute = "PV.Output.OutputDest";
			this.labelPVOutputOutputDest.BackColor = System.Drawing.Color.Transparent;
			this.labelPVOutputOutputDest.Dictionary = "ArchestrA:Switch3.aadct";
			this.labelPVOutputOutputDest.Location = new System.Drawing.Point(24, 64);
			this.labelPVOutputOutputDest.Name = "labelPVOutputOutputDest";
			this.labelPVOutputOutputDest.PhraseID = "labelPVOutputDest";
			this.labelPVOutputOutputDest.Size = new System.Drawing.Size(120, 23);
			this.labelPVOutputOutputDest.TabIndex = 2;
			this.labelPVOutputOutputDest.Text = "pv output destination";
			this.labelPVOutputOutputDest.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textPVOutputOutputDest
			// 
			this.textPVOutputOutputDest.Attribute = "PV.Output.OutputDest";
			this.textPVOutputOutputDest.BackColor = System.Drawing.Color.Transparent;
			this.textPVOutputOutputDest.Dictionary = null;
			this.textPVOutputOutputDest.FilterNamePhraseID = null;
			this.textPVOutputOutputDest.Location = new System.Drawing.Point(144, 64);
			this.textPVOutputOutputDest.Name = "textPVOutputOutputDest";
			this.textPVOutputOutputDest.Size = new System.Drawing.Size(232, 21);
			this.textPVOutputOutputDest.TabIndex = 3;
			this.textPVOutputOutputDest.TabStop = false;
			// 
			// lockPVOutputOutputDest
			// 
			this.lockPVOutputOutputDest.Attribute = "PV.Output.OutputDest";
			this.lockPVOutputOutputDest.BackColor = System.Drawing.Color.Transparent;
			this.lockPVOutputOutputDest.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lockPVOutputOutputDest.Image = ((System.Drawing.Image)(resources.GetObject("lockPVOutputOutputDest.Image")));
			this.lockPVOutputOutputDest.Location = new System.Drawing.Point(384, 64);
			this.lockPVOutputOutputDest.Name = "lockPVOutputOutputDest";
			this.lockPVOutputOutputDest.Size = new System.Drawing.Size(20, 20);
			this.lockPVOutputOutputDest.TabIndex = 40;
			this.lockPVOutputOutputDest.TabStop = false;
			// 
			// securityPVOutputOutputDest
			// 
			this.securityPVOutputOutputDest.Attribute = "PV.Output.OutputDest";
			this.securityPVOutputOutputDest.BackColor = System.Drawing.Color.Transparent;
			this.securityPVOutputOutputDest.Cursor = System.Windows.Forms.Cursors.Hand;
			this.securityPVOutputOutputDest.Image = ((System.Drawing.Image)(resources.GetObject("securityPVOutputOutputDest.Image")));
			this.securityPVOutputOutputDest.Location = new System.Drawing.Point(416, 64);
			this.securityPVOutputOutputDest.Name = "securityPVOutputOutputDest";
			this.securityPVOutputOutputDest.Size = new System.Drawing.Size(20, 20);
			this.securityPVOutputOutputDest.TabIndex = 41;
			this.securityPVOutputOutputDest.TabStop = false;
			// 
			// aaLockIcon3
			// 
			this.aaLockIcon3.BackColor = System.Drawing.Color.Transparent;
			this.aaLockIcon3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaLockIcon3.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon3.Image")));
			this.aaLockIcon3.Location = new System.Drawing.Point(25, -4);
			this.aaLockIcon3.Name = "aaLockIcon3";
			this.aaLockIcon3.Size = new System.Drawing.Size(20, 20);
			this.aaLockIcon3.TabIndex = 47;
			this.aaLockIcon3.TabStop = false;
			// 
			// aaSecurityClassificationIcon1
			// 
			this.aaSecurityClassificationIcon1.BackColor = System.Drawing.Color.Transparent;
			this.aaSecurityClassificationIcon1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaSecurityClassificationIcon1.Image = ((System.Drawing.Image)(resources.GetObject("aaSecurityClassificationIcon1.Image")));
			this.aaSecurityClassificationIcon1.Location = new System.Drawing.Point(48, -3);
			this.aaSecurityClassificationIcon1.Name = "aaSecurityClassificationIcon1";
			this.aaSecurityClassificationIcon1.Size = new System.Drawing.Size(20, 20);
			this.aaSecurityClassificationIcon1.TabIndex = 47;
			this.aaSecurityClassificationIcon1.TabStop = false;
			// 
			// lockPVInputInputSource
			// 
			this.lockPVInputInputSource.Attribute = "PV.Input.InputSource";
			this.lockPVInputInputSource.BackColor = System.Drawing.Color.Transparent;
			this.lockPVInputInputSource.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lockPVInputInputSource.Image = ((System.Drawing.Image)(resources.GetObject("lockPVInputInputSource.Image")));
			this.lockPVInputInputSource.Location = new System.Drawing.Point(384, 16);
			this.lockPVInputInputSource.Name = "lockPVInputInputSource";
			this.lockPVInputInputSource.Size = new System.Drawing.Size(20, 20);
			this.lockPVInputInputSource.TabIndex = 49;
			this.lockPVInputInputSource.TabStop = false;
			// 
			// securityPVInputInputSource
			// 
			this.securityPVInputInputSource.Attribute = "PV.Input.InputSource";
			this.securityPVInputInputSource.BackColor = System.Drawing.Color.Transparent;
			this.securityPVInputInputSource.Cursor = System.Windows.Forms.Cursors.Hand;
			this.securityPVInputInputSource.Image = ((System.Drawing.Image)(resources.GetObject("securityPVInputInputSource.Image")));
			this.securityPVInputInputSource.Location = new System.Drawing.Point(416, 16);
			this.securityPVInputInputSource.Name = "securityPVInputInputSource";
			this.securityPVInputInputSource.Size = new System.Drawing.Size(20, 20);
			this.securityPVInputInputSource.TabIndex = 50;
			this.securityPVInputInputSource.TabStop = false;
			// 
			// lockDifferentOutputDest
			// 
			this.lockDifferentOutputDest.Attribute = "DiffOutputDest";
			this.lockDifferentOutputDest.BackColor = System.Drawing.Color.Transparent;
			this.lockDifferentOutputDest.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lockDifferentOutputDest.Image = ((System.Drawing.Image)(resources.GetObject("lockDifferentOutputDest.Image")));
			this.lockDifferentOutputDest.Location = new System.Drawing.Point(384, 40);
			this.lockDifferentOutputDest.Name = "lockDifferentOutputDest";
			this.lockDifferentOutputDest.Size = new System.Drawing.Size(20, 20);
			this.lockDifferentOutputDest.TabIndex = 52;
			this.lockDifferentOutputDest.TabStop = false;
			// 
			// checkDifferentOutputDest
			// 
			this.checkDifferentOutputDest.Attribute = "DiffOutputDest";
			this.checkDifferentOutputDest.BackColor = System.Drawing.Color.Transparent;
			this.checkDifferentOutputDest.Dictionary = "ArchestrA:Switch3.aadct";
			this.checkDifferentOutputDest.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkDifferentOutputDest.Location = new System.Drawing.Point(8, 40);
			this.checkDifferentOutputDest.Name = "checkDifferentOutputDest";
			this.checkDifferentOutputDest.PhraseID = "checkDifferentOutputDest";
			this.checkDifferentOutputDest.Size = new System.Drawing.Size(232, 20);
			this.checkDifferentOutputDest.TabIndex = 1;
			this.checkDifferentOutputDest.Text = "output destination differs from input source";
			this.checkDifferentOutputDest.CheckedChanged += new System.EventHandler(this.checkDifferentOutputDest_CheckedChanged);
			// 
			// textPVInputInputSource
			// 
			this.textPVInputInputSource.Attribute = "PV.Input.InputSource";
			this.textPVInputInputSource.BackColor = System.Drawing.Color.Transparent;
			this.textPVInputInputSource.Dictionary = null;
			this.textPVInputInputSource.FilterNamePhraseID = null;
			this.textPVInputInputSource.Location = new System.Drawing.Point(144, 15);
			this.textPVInputInputSource.Name = "textPVInputInputSource";
			this.textPVInputInputSource.Size = new System.Drawing.Size(232, 21);
			this.textPVInputInputSource.TabIndex = 0;
			this.textPVInputInputSource.TabStop = false;
			// 
			// groupPVHistorized
			// 
			this.groupPVHistorized.Attribute = null;
			this.groupPVHistorized.BackColor = System.Drawing.Color.Transparent;
			this.groupPVHistorized.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.labelPVForceStoragePeriodUnits,
																							this.labelPVForceStoragePeriod,
																							this.textPVForceStoragePeriod,
																							this.lockPVForceStoragePeriod,
																							this.lockPVHistorizeSettings});
			this.groupPVHistorized.Dictionary = "ArchestrA:Switch3.aadct";
			this.groupPVHistorized.Location = new System.Drawing.Point(16, 328);
			this.groupPVHistorized.Name = "groupPVHistorized";
			this.groupPVHistorized.PhraseID = "groupPVHistorized";
			this.groupPVHistorized.Size = new System.Drawing.Size(568, 28 + _yoffsetAttributes);
			this.groupPVHistorized.TabIndex = 9;
			this.groupPVHistorized.TabStop = false;
			this.groupPVHistorized.Text = "pv history";
			// 
			// labelPVForceStoragePeriodUnits
			// 
			this.labelPVForceStoragePeriodUnits.Attribute = "PV.ForceStoragePeriod";
			this.labelPVForceStoragePeriodUnits.BackColor = System.Drawing.Color.Transparent;
			this.labelPVForceStoragePeriodUnits.Dictionary = "ArchestrA:Switch3.aadct";
			this.labelPVForceStoragePeriodUnits.Location = new System.Drawing.Point(352, 16);
			this.labelPVForceStoragePeriodUnits.Name = "labelPVForceStoragePeriodUnits";
			this.labelPVForceStoragePeriodUnits.PhraseID = "labelPVForceStoragePeriodUnits";
			this.labelPVForceStoragePeriodUnits.Size = new System.Drawing.Size(24, 20);
			this.labelPVForceStoragePeriodUnits.TabIndex = 2;
			this.labelPVForceStoragePeriodUnits.Text = "ms";
			this.labelPVForceStoragePeriodUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelPVForceStoragePeriod
			// 
			this.labelPVForceStoragePeriod.Attribute = "PV.ForceStoragePeriod";
			this.labelPVForceStoragePeriod.BackColor = System.Drawing.Color.Transparent;
			this.labelPVForceStoragePeriod.Dictionary = "ArchestrA:Switch3.aadct";
			this.labelPVForceStoragePeriod.Location = new System.Drawing.Point(8, 16);
			this.labelPVForceStoragePeriod.Name = "labelPVForceStoragePeriod";
			this.labelPVForceStoragePeriod.PhraseID = "labelPVForceStoragePeriod";
			this.labelPVForceStoragePeriod.Size = new System.Drawing.Size(120, 23);
			this.labelPVForceStoragePeriod.TabIndex = 0;
			this.labelPVForceStoragePeriod.Text = "force storage period";
			this.labelPVForceStoragePeriod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textPVForceStoragePeriod
			// 
			this.textPVForceStoragePeriod.Attribute = "PV.ForceStoragePeriod";
			this.textPVForceStoragePeriod.BackColor = System.Drawing.Color.Transparent;
			this.textPVForceStoragePeriod.Location = new System.Drawing.Point(136, 16);
			this.textPVForceStoragePeriod.MaxLength = 0;
			this.textPVForceStoragePeriod.Name = "textPVForceStoragePeriod";
			this.textPVForceStoragePeriod.Size = new System.Drawing.Size(208, 21);
			this.textPVForceStoragePeriod.TabIndex = 1;
			this.textPVForceStoragePeriod.Text = "aaTextBox5";
			// 
			// lockPVForceStoragePeriod
			// 
			this.lockPVForceStoragePeriod.Attribute = "PV.ForceStoragePeriod";
			this.lockPVForceStoragePeriod.BackColor = System.Drawing.Color.Transparent;
			this.lockPVForceStoragePeriod.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lockPVForceStoragePeriod.Image = ((System.Drawing.Image)(resources.GetObject("lockPVForceStoragePeriod.Image")));
			this.lockPVForceStoragePeriod.Location = new System.Drawing.Point(384, 16);
			this.lockPVForceStoragePeriod.Name = "lockPVForceStoragePeriod";
			this.lockPVForceStoragePeriod.Size = new System.Drawing.Size(20, 20);
			this.lockPVForceStoragePeriod.TabIndex = 33;
			this.lockPVForceStoragePeriod.TabStop = false;
			// 
			// lockPVHistorized
			// 
			this.lockPVHistorized.Attribute = "PV.Historized";
			this.lockPVHistorized.BackColor = System.Drawing.Color.Transparent;
			this.lockPVHistorized.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lockPVHistorized.Image = ((System.Drawing.Image)(resources.GetObject("lockPVHistorized.Image")));
			this.lockPVHistorized.Location = new System.Drawing.Point(400, 304);
			this.lockPVHistorized.Name = "lockPVHistorized";
			this.lockPVHistorized.Size = new System.Drawing.Size(20, 20);
			this.lockPVHistorized.TabIndex = 30;
			this.lockPVHistorized.TabStop = false;
			// 
			// checkPVHistorized
			// 
			this.checkPVHistorized.Attribute = "PV.Historized";
			this.checkPVHistorized.BackColor = System.Drawing.Color.Transparent;
			this.checkPVHistorized.Dictionary = "ArchestrA:Switch3.aadct";
			this.checkPVHistorized.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkPVHistorized.Location = new System.Drawing.Point(16, 304);
			this.checkPVHistorized.Name = "checkPVHistorized";
			this.checkPVHistorized.PhraseID = "checkPVHistorized";
			this.checkPVHistorized.Size = new System.Drawing.Size(168, 24);
			this.checkPVHistorized.TabIndex = 8;
			this.checkPVHistorized.Text = "historize pv (enumeration)";
			this.checkPVHistorized.CheckedChanged += new System.EventHandler(this.checkPVHistorized_CheckedChanged);
			// 
			// lockPVHistorizeSettings
			// 
			this.lockPVHistorizeSettings.BackColor = System.Drawing.Color.Transparent;
			this.lockPVHistorizeSettings.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lockPVHistorizeSettings.Image = ((System.Drawing.Image)(resources.GetObject("lockPVHistorizeSettings.Image")));
			this.lockPVHistorizeSettings.Location = new System.Drawing.Point(64, 0);
			this.lockPVHistorizeSettings.Name = "lockPVHistorizeSettings";
			this.lockPVHistorizeSettings.Size = new System.Drawing.Size(20, 20);
			this.lockPVHistorizeSettings.TabIndex = 81;
			this.lockPVHistorizeSettings.TabStop = false;
			// 
			// groupStateNames
			// 
			this.groupStateNames.Attribute = "StateNames";
			this.groupStateNames.BackColor = System.Drawing.Color.Transparent;
			this.groupStateNames.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.textStateNames2,
																						  this.textStateNames1,
																						  this.lableStateNames1,
																						  this.labelStateNames2,
																						  this.aaLockIcon2});
			this.groupStateNames.Dictionary = "ArchestrA:Switch3.aadct";
			this.groupStateNames.Location = new System.Drawing.Point(16, 80);
			this.groupStateNames.Name = "groupStateNames";
			this.groupStateNames.PhraseID = "groupStateNames";
			this.groupStateNames.Size = new System.Drawing.Size(568, 80);
			this.groupStateNames.TabIndex = 4;
			this.groupStateNames.TabStop = false;
			this.groupStateNames.Text = "state names";
			// 
			// textStateNames2
			// 
			this.textStateNames2.Attribute = "StateNames[2]";
			this.textStateNames2.BackColor = System.Drawing.Color.Transparent;
			this.textStateNames2.Location = new System.Drawing.Point(120, 48);
			this.textStateNames2.MaxLength = 0;
			this.textStateNames2.Name = "textStateNames2";
			this.textStateNames2.Size = new System.Drawing.Size(256, 21);
			this.textStateNames2.TabIndex = 3;
			this.textStateNames2.Text = "state1";
			this.textStateNames2.DataChanged += new DataChangedEventHandler(this.OnStateNameChanged);
			// 
			// textStateNames1
			// 
			this.textStateNames1.Attribute = "StateNames[1]";
			this.textStateNames1.BackColor = System.Drawing.Color.Transparent;
			this.textStateNames1.Location = new System.Drawing.Point(120, 24);
			this.textStateNames1.MaxLength = 0;
			this.textStateNames1.Name = "textStateNames1";
			this.textStateNames1.Size = new System.Drawing.Size(256, 21);
			this.textStateNames1.TabIndex = 1;
			this.textStateNames1.Text = "state0";
			this.textStateNames1.DataChanged += new DataChangedEventHandler(this.OnStateNameChanged);
			// 
			// lableStateNames1
			// 
			this.lableStateNames1.Attribute = "StateNames[1]";
			this.lableStateNames1.BackColor = System.Drawing.Color.Transparent;
			this.lableStateNames1.Dictionary = "ArchestrA:Switch3.aadct";
			this.lableStateNames1.Location = new System.Drawing.Point(8, 24);
			this.lableStateNames1.Name = "lableStateNames1";
			this.lableStateNames1.PhraseID = "labelState1";
			this.lableStateNames1.Size = new System.Drawing.Size(105, 20);
			this.lableStateNames1.TabIndex = 0;
			this.lableStateNames1.Text = "text for value of 0";
			this.lableStateNames1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelStateNames2
			// 
			this.labelStateNames2.Attribute = "StateNames[2]";
			this.labelStateNames2.BackColor = System.Drawing.Color.Transparent;
			this.labelStateNames2.Dictionary = "ArchestrA:Switch3.aadct";
			this.labelStateNames2.Location = new System.Drawing.Point(8, 48);
			this.labelStateNames2.Name = "labelStateNames2";
			this.labelStateNames2.PhraseID = "labelState2";
			this.labelStateNames2.Size = new System.Drawing.Size(105, 20);
			this.labelStateNames2.TabIndex = 2;
			this.labelStateNames2.Text = "text for value of 1";
			this.labelStateNames2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// aaLockIcon2
			// 
			this.aaLockIcon2.Attribute = "StateNames";
			this.aaLockIcon2.BackColor = System.Drawing.Color.Transparent;
			this.aaLockIcon2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaLockIcon2.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon2.Image")));
			this.aaLockIcon2.Location = new System.Drawing.Point(71, -4);
			this.aaLockIcon2.Name = "aaLockIcon2";
			this.aaLockIcon2.Size = new System.Drawing.Size(20, 20);
			this.aaLockIcon2.TabIndex = 47;
			this.aaLockIcon2.TabStop = false;
			// 
			// lockAlarmStateAlarmed
			// 
			this.lockAlarmStateAlarmed.Attribute = "PV.AlarmState.Alarmed";
			this.lockAlarmStateAlarmed.BackColor = System.Drawing.Color.Transparent;
			this.lockAlarmStateAlarmed.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lockAlarmStateAlarmed.Image = ((System.Drawing.Image)(resources.GetObject("lockAlarmStateAlarmed.Image")));
			this.lockAlarmStateAlarmed.Location = new System.Drawing.Point(400, 384);
			this.lockAlarmStateAlarmed.Name = "lockAlarmStateAlarmed";
			this.lockAlarmStateAlarmed.Size = new System.Drawing.Size(20, 20);
			this.lockAlarmStateAlarmed.TabIndex = 13;
			this.lockAlarmStateAlarmed.TabStop = false;
			// 
			// checkAlarmStateAlarmed
			// 
			this.checkAlarmStateAlarmed.Attribute = "PV.AlarmState.Alarmed";
			this.checkAlarmStateAlarmed.BackColor = System.Drawing.Color.Transparent;
			this.checkAlarmStateAlarmed.Dictionary = "ArchestrA:Switch3.aadct";
			this.checkAlarmStateAlarmed.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkAlarmStateAlarmed.Location = new System.Drawing.Point(16, 364 + _yoffsetCheckboxes);
			this.checkAlarmStateAlarmed.Name = "checkAlarmStateAlarmed";
			this.checkAlarmStateAlarmed.PhraseID = "checkPVAlarmStateAlarmed";
			this.checkAlarmStateAlarmed.Size = new System.Drawing.Size(96, 24);
			this.checkAlarmStateAlarmed.TabIndex = 10;
			this.checkAlarmStateAlarmed.Text = "detect alarm";
			this.checkAlarmStateAlarmed.CheckedChanged += new System.EventHandler(this.checkAlarmStateAlarmed_CheckedChanged);
			// 
			// securityPVLogDataChangeEvent
			// 
			this.securityPVLogDataChangeEvent.Attribute = "PV.LogDataChangeEvent";
			this.securityPVLogDataChangeEvent.BackColor = System.Drawing.Color.Transparent;
			this.securityPVLogDataChangeEvent.Cursor = System.Windows.Forms.Cursors.Hand;
			this.securityPVLogDataChangeEvent.Image = ((System.Drawing.Image)(resources.GetObject("securityPVLogDataChangeEvent.Image")));
			this.securityPVLogDataChangeEvent.Location = new System.Drawing.Point(432, 168);
			this.securityPVLogDataChangeEvent.Name = "securityPVLogDataChangeEvent";
			this.securityPVLogDataChangeEvent.Size = new System.Drawing.Size(20, 20);
			this.securityPVLogDataChangeEvent.TabIndex = 111;
			this.securityPVLogDataChangeEvent.TabStop = false;
			// 
			// lockPVLogDataChangeEvent
			// 
			this.lockPVLogDataChangeEvent.Attribute = "PV.LogDataChangeEvent";
			this.lockPVLogDataChangeEvent.BackColor = System.Drawing.Color.Transparent;
			this.lockPVLogDataChangeEvent.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lockPVLogDataChangeEvent.Image = ((System.Drawing.Image)(resources.GetObject("lockPVLogDataChangeEvent.Image")));
			this.lockPVLogDataChangeEvent.Location = new System.Drawing.Point(400, 168);
			this.lockPVLogDataChangeEvent.Name = "lockPVLogDataChangeEvent";
			this.lockPVLogDataChangeEvent.Size = new System.Drawing.Size(20, 20);
			this.lockPVLogDataChangeEvent.TabIndex = 110;
			this.lockPVLogDataChangeEvent.TabStop = false;
			// 
			// checkPVLogDataChangeEvent
			// 
			this.checkPVLogDataChangeEvent.Attribute = "PV.LogDataChangeEvent";
			this.checkPVLogDataChangeEvent.BackColor = System.Drawing.Color.Transparent;
			this.checkPVLogDataChangeEvent.Dictionary = "ArchestrA:Switch3.aadct";
			this.checkPVLogDataChangeEvent.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkPVLogDataChangeEvent.Location = new System.Drawing.Point(16, 168);
			this.checkPVLogDataChangeEvent.Name = "checkPVLogDataChangeEvent";
			this.checkPVLogDataChangeEvent.PhraseID = "checkPVLogDataChangeEvent";
			this.checkPVLogDataChangeEvent.Size = new System.Drawing.Size(304, 24);
			this.checkPVLogDataChangeEvent.TabIndex = 5;
			this.checkPVLogDataChangeEvent.Text = "generate event upon pv change";
			// 
			// securityPV
			// 
			this.securityPV.Attribute = "PV";
			this.securityPV.BackColor = System.Drawing.Color.Transparent;
			this.securityPV.Cursor = System.Windows.Forms.Cursors.Hand;
			this.securityPV.Image = ((System.Drawing.Image)(resources.GetObject("securityPV.Image")));
			this.securityPV.Location = new System.Drawing.Point(432, 56);
			this.securityPV.Name = "securityPV";
			this.securityPV.Size = new System.Drawing.Size(20, 20);
			this.securityPV.TabIndex = 8;
			this.securityPV.TabStop = false;
			// 
			// lockPV
			// 
			this.lockPV.Attribute = "PV";
			this.lockPV.BackColor = System.Drawing.Color.Transparent;
			this.lockPV.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lockPV.Image = ((System.Drawing.Image)(resources.GetObject("lockPV.Image")));
			this.lockPV.Location = new System.Drawing.Point(400, 56);
			this.lockPV.Name = "lockPV";
			this.lockPV.Size = new System.Drawing.Size(20, 20);
			this.lockPV.TabIndex = 7;
			this.lockPV.TabStop = false;
			// 
			// comboPV
			// 
			this.comboPV.Attribute = "PV";
			this.comboPV.BackColor = System.Drawing.Color.Transparent;
			this.comboPV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboPV.Location = new System.Drawing.Point(136, 56);
			this.comboPV.Name = "comboPV";
			this.comboPV.Size = new System.Drawing.Size(256, 21);
			this.comboPV.TabIndex = 3;
			// 
			// labelPV
			// 
			this.labelPV.Attribute = "PV";
			this.labelPV.BackColor = System.Drawing.Color.Transparent;
			this.labelPV.Dictionary = "ArchestrA:Switch3.aadct";
			this.labelPV.Location = new System.Drawing.Point(16, 56);
			this.labelPV.Name = "labelPV";
			this.labelPV.PhraseID = "labelPV";
			this.labelPV.Size = new System.Drawing.Size(112, 16);
			this.labelPV.TabIndex = 2;
			this.labelPV.Text = "pv";
			this.labelPV.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelAccessMode
			// 
			this.labelAccessMode.Attribute = "AccessMode";
			this.labelAccessMode.BackColor = System.Drawing.Color.Transparent;
			this.labelAccessMode.Dictionary = "ArchestrA:Switch3.aadct";
			this.labelAccessMode.Location = new System.Drawing.Point(16, 24);
			this.labelAccessMode.Name = "labelAccessMode";
			this.labelAccessMode.PhraseID = "labelAccessMode";
			this.labelAccessMode.Size = new System.Drawing.Size(112, 20);
			this.labelAccessMode.TabIndex = 0;
			this.labelAccessMode.Text = "access mode";
			this.labelAccessMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboAccessMode
			// 
			this.comboAccessMode.Attribute = "AccessMode";
			this.comboAccessMode.BackColor = System.Drawing.Color.Transparent;
			this.comboAccessMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboAccessMode.Location = new System.Drawing.Point(136, 24);
			this.comboAccessMode.Name = "comboAccessMode";
			this.comboAccessMode.Size = new System.Drawing.Size(256, 21);
			this.comboAccessMode.TabIndex = 1;
			this.comboAccessMode.SelectedIndexChanged += new System.EventHandler(this.comboAccessMode_SelectedIndexChanged);
			// 
			// lockAccessMode
			// 
			this.lockAccessMode.Attribute = "AccessMode";
			this.lockAccessMode.BackColor = System.Drawing.Color.Transparent;
			this.lockAccessMode.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lockAccessMode.Image = ((System.Drawing.Image)(resources.GetObject("lockAccessMode.Image")));
			this.lockAccessMode.Location = new System.Drawing.Point(400, 24);
			this.lockAccessMode.Name = "lockAccessMode";
			this.lockAccessMode.Size = new System.Drawing.Size(20, 20);
			this.lockAccessMode.TabIndex = 101;
			this.lockAccessMode.TabStop = false;
			// 
			// groupPVStateAlarm
			// 
			this.groupPVStateAlarm.Attribute = null;
			this.groupPVStateAlarm.BackColor = System.Drawing.Color.Transparent;
			this.groupPVStateAlarm.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.aaLabel15,
																							this.aaLockIcon39,
																							this.aaTextBoxMxReference1,
																							this.securityPVAlarmStateCategory,
																							this.lockPVAlarmStateCategory,
																							this.labelPVAlarmStateCategory,
																							this.comboPVAlarmStateCategory,
																							this.labelPVAlarmState,
																							this.lockPVAlarmState,
																							this.comboPVAlarmState,
																							this.aaLockIcon6,
																							this.aaCheckBox4,
																							this.lockPVAlarmStatePriority,
																							this.labelPVAlarmStatePriority,
																							this.textPVAlarmStatePriority,
																							this.aaLockIcon1});
			this.groupPVStateAlarm.Dictionary = "ArchestrA:Switch3.aadct";
			this.groupPVStateAlarm.Location = new System.Drawing.Point(16, 388 + _yoffsetCheckboxes);
			this.groupPVStateAlarm.Name = "groupPVStateAlarm";
			this.groupPVStateAlarm.PhraseID = "groupPVStateAlarm";
			this.groupPVStateAlarm.Size = new System.Drawing.Size(568, 72);
			this.groupPVStateAlarm.TabIndex = 11;
			this.groupPVStateAlarm.TabStop = false;
			this.groupPVStateAlarm.Text = "pv state alarm";
			// 
			// aaLabel15
			// 
			this.aaLabel15.Attribute = "PV.AlarmState.DescAttrName";
			this.aaLabel15.BackColor = System.Drawing.Color.Transparent;
			this.aaLabel15.Dictionary = "ArchestrA:Switch3.aadct";
			this.aaLabel15.Location = new System.Drawing.Point(288, 40);
			this.aaLabel15.Name = "aaLabel15";
			this.aaLabel15.PhraseID = "102";
			this.aaLabel15.Size = new System.Drawing.Size(88, 21);
			this.aaLabel15.TabIndex = 6;
			this.aaLabel15.Text = "alarm message:";
			this.aaLabel15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// aaLockIcon39
			// 
			this.aaLockIcon39.Attribute = "PV.AlarmState.DescAttrName";
			this.aaLockIcon39.BackColor = System.Drawing.Color.Transparent;
			this.aaLockIcon39.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaLockIcon39.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon39.Image")));
			this.aaLockIcon39.Location = new System.Drawing.Point(544, 40);
			this.aaLockIcon39.Name = "aaLockIcon39";
			this.aaLockIcon39.Size = new System.Drawing.Size(20, 20);
			this.aaLockIcon39.TabIndex = 131;
			this.aaLockIcon39.TabStop = false;
			// 
			// aaTextBoxMxReference1
			// 
			this.aaTextBoxMxReference1.Attribute = "PV.AlarmState.DescAttrName";
			this.aaTextBoxMxReference1.BackColor = System.Drawing.Color.Transparent;
			this.aaTextBoxMxReference1.BrowserMode = ((ArchestraEditorFramework.ArchestrABrowserMode)(1));
			this.aaTextBoxMxReference1.Dictionary = null;
			this.aaTextBoxMxReference1.FilterNamePhraseID = "AttrBrowserLocalStringsFilterName";
			this.aaTextBoxMxReference1.Location = new System.Drawing.Point(384, 40);
			this.aaTextBoxMxReference1.Name = "aaTextBoxMxReference1";
			this.aaTextBoxMxReference1.ObjectType = ((ArchestraEditorFramework.ArchestrAMxDataType)(8320));
			this.aaTextBoxMxReference1.Size = new System.Drawing.Size(152, 21);
			this.aaTextBoxMxReference1.TabIndex = 7;
			this.aaTextBoxMxReference1.TabStop = false;
			// 
			// securityPVAlarmStateCategory
			// 
			this.securityPVAlarmStateCategory.Attribute = "PV.AlarmState.Category";
			this.securityPVAlarmStateCategory.BackColor = System.Drawing.Color.Transparent;
			this.securityPVAlarmStateCategory.Cursor = System.Windows.Forms.Cursors.Hand;
			this.securityPVAlarmStateCategory.Image = ((System.Drawing.Image)(resources.GetObject("securityPVAlarmStateCategory.Image")));
			this.securityPVAlarmStateCategory.Location = new System.Drawing.Point(240, 40);
			this.securityPVAlarmStateCategory.Name = "securityPVAlarmStateCategory";
			this.securityPVAlarmStateCategory.Size = new System.Drawing.Size(20, 20);
			this.securityPVAlarmStateCategory.TabIndex = 126;
			this.securityPVAlarmStateCategory.TabStop = false;
			// 
			// lockPVAlarmStateCategory
			// 
			this.lockPVAlarmStateCategory.Attribute = "PV.AlarmState.Category";
			this.lockPVAlarmStateCategory.BackColor = System.Drawing.Color.Transparent;
			this.lockPVAlarmStateCategory.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lockPVAlarmStateCategory.Image = ((System.Drawing.Image)(resources.GetObject("lockPVAlarmStateCategory.Image")));
			this.lockPVAlarmStateCategory.Location = new System.Drawing.Point(208, 40);
			this.lockPVAlarmStateCategory.Name = "lockPVAlarmStateCategory";
			this.lockPVAlarmStateCategory.Size = new System.Drawing.Size(20, 20);
			this.lockPVAlarmStateCategory.TabIndex = 125;
			this.lockPVAlarmStateCategory.TabStop = false;
			// 
			// labelPVAlarmStateCategory
			// 
			this.labelPVAlarmStateCategory.Attribute = "PV.AlarmState.Category";
			this.labelPVAlarmStateCategory.BackColor = System.Drawing.Color.Transparent;
			this.labelPVAlarmStateCategory.Dictionary = "ArchestrA:Switch3.aadct";
			this.labelPVAlarmStateCategory.Location = new System.Drawing.Point(8, 40);
			this.labelPVAlarmStateCategory.Name = "labelPVAlarmStateCategory";
			this.labelPVAlarmStateCategory.PhraseID = "labelPVAlarmStateCategory";
			this.labelPVAlarmStateCategory.Size = new System.Drawing.Size(72, 20);
			this.labelPVAlarmStateCategory.TabIndex = 4;
			this.labelPVAlarmStateCategory.Text = "category";
			this.labelPVAlarmStateCategory.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboPVAlarmStateCategory
			// 
			this.comboPVAlarmStateCategory.Attribute = "PV.AlarmState.Category";
			this.comboPVAlarmStateCategory.BackColor = System.Drawing.Color.Transparent;
			this.comboPVAlarmStateCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboPVAlarmStateCategory.Location = new System.Drawing.Point(80, 40);
			this.comboPVAlarmStateCategory.Name = "comboPVAlarmStateCategory";
			this.comboPVAlarmStateCategory.Size = new System.Drawing.Size(120, 21);
			this.comboPVAlarmStateCategory.TabIndex = 5;
			// 
			// labelPVAlarmState
			// 
			this.labelPVAlarmState.Attribute = "PV.AlarmState";
			this.labelPVAlarmState.BackColor = System.Drawing.Color.Transparent;
			this.labelPVAlarmState.Dictionary = "ArchestrA:Switch3.aadct";
			this.labelPVAlarmState.Location = new System.Drawing.Point(8, 16);
			this.labelPVAlarmState.Name = "labelPVAlarmState";
			this.labelPVAlarmState.PhraseID = "labelPVAlarmState";
			this.labelPVAlarmState.Size = new System.Drawing.Size(72, 20);
			this.labelPVAlarmState.TabIndex = 0;
			this.labelPVAlarmState.Text = "alarm state";
			this.labelPVAlarmState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lockPVAlarmState
			// 
			this.lockPVAlarmState.Attribute = "PV.AlarmState";
			this.lockPVAlarmState.BackColor = System.Drawing.Color.Transparent;
			this.lockPVAlarmState.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lockPVAlarmState.Image = ((System.Drawing.Image)(resources.GetObject("lockPVAlarmState.Image")));
			this.lockPVAlarmState.Location = new System.Drawing.Point(208, 16);
			this.lockPVAlarmState.Name = "lockPVAlarmState";
			this.lockPVAlarmState.Size = new System.Drawing.Size(20, 20);
			this.lockPVAlarmState.TabIndex = 31;
			this.lockPVAlarmState.TabStop = false;
			// 
			// comboPVAlarmState
			// 
			this.comboPVAlarmState.Attribute = "PV.AlarmState";
			this.comboPVAlarmState.BackColor = System.Drawing.Color.Transparent;
			this.comboPVAlarmState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboPVAlarmState.Location = new System.Drawing.Point(80, 16);
			this.comboPVAlarmState.Name = "comboPVAlarmState";
			this.comboPVAlarmState.Size = new System.Drawing.Size(120, 21);
			this.comboPVAlarmState.TabIndex = 1;
			// 
			// aaLockIcon6
			// 
			this.aaLockIcon6.BackColor = System.Drawing.Color.Transparent;
			this.aaLockIcon6.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaLockIcon6.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon6.Image")));
			this.aaLockIcon6.Location = new System.Drawing.Point(432, -160);
			this.aaLockIcon6.Name = "aaLockIcon6";
			this.aaLockIcon6.Size = new System.Drawing.Size(20, 20);
			this.aaLockIcon6.TabIndex = 24;
			this.aaLockIcon6.TabStop = false;
			// 
			// aaCheckBox4
			// 
			this.aaCheckBox4.Attribute = null;
			this.aaCheckBox4.BackColor = System.Drawing.Color.Transparent;
			this.aaCheckBox4.Dictionary = null;
			this.aaCheckBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.aaCheckBox4.Location = new System.Drawing.Point(320, -144);
			this.aaCheckBox4.Name = "aaCheckBox4";
			this.aaCheckBox4.PhraseID = null;
			this.aaCheckBox4.TabIndex = 8;
			this.aaCheckBox4.TabStop = false;
			this.aaCheckBox4.Text = "pv.alarmstate";
			// 
			// lockPVAlarmStatePriority
			// 
			this.lockPVAlarmStatePriority.Attribute = "PV.AlarmState.Priority";
			this.lockPVAlarmStatePriority.BackColor = System.Drawing.Color.Transparent;
			this.lockPVAlarmStatePriority.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lockPVAlarmStatePriority.Image = ((System.Drawing.Image)(resources.GetObject("lockPVAlarmStatePriority.Image")));
			this.lockPVAlarmStatePriority.Location = new System.Drawing.Point(544, 16);
			this.lockPVAlarmStatePriority.Name = "lockPVAlarmStatePriority";
			this.lockPVAlarmStatePriority.Size = new System.Drawing.Size(20, 20);
			this.lockPVAlarmStatePriority.TabIndex = 24;
			this.lockPVAlarmStatePriority.TabStop = false;
			// 
			// labelPVAlarmStatePriority
			// 
			this.labelPVAlarmStatePriority.Attribute = "PV.AlarmState.Priority";
			this.labelPVAlarmStatePriority.BackColor = System.Drawing.Color.Transparent;
			this.labelPVAlarmStatePriority.Dictionary = "ArchestrA:Switch3.aadct";
			this.labelPVAlarmStatePriority.Location = new System.Drawing.Point(288, 16);
			this.labelPVAlarmStatePriority.Name = "labelPVAlarmStatePriority";
			this.labelPVAlarmStatePriority.PhraseID = "labelPVAlarmStatePriority";
			this.labelPVAlarmStatePriority.Size = new System.Drawing.Size(80, 24);
			this.labelPVAlarmStatePriority.TabIndex = 2;
			this.labelPVAlarmStatePriority.Text = "alarm priority";
			this.labelPVAlarmStatePriority.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textPVAlarmStatePriority
			// 
			this.textPVAlarmStatePriority.Attribute = "PV.AlarmState.Priority";
			this.textPVAlarmStatePriority.BackColor = System.Drawing.Color.Transparent;
			this.textPVAlarmStatePriority.Location = new System.Drawing.Point(384, 16);
			this.textPVAlarmStatePriority.MaxLength = 0;
			this.textPVAlarmStatePriority.Name = "textPVAlarmStatePriority";
			this.textPVAlarmStatePriority.Size = new System.Drawing.Size(56, 21);
			this.textPVAlarmStatePriority.TabIndex = 3;
			this.textPVAlarmStatePriority.Text = "aaTextBox3";
			// 
			// aaLockIcon1
			// 
			this.aaLockIcon1.BackColor = System.Drawing.Color.Transparent;
			this.aaLockIcon1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.aaLockIcon1.Image = ((System.Drawing.Image)(resources.GetObject("aaLockIcon1.Image")));
			this.aaLockIcon1.Location = new System.Drawing.Point(82, -4);
			this.aaLockIcon1.Name = "aaLockIcon1";
			this.aaLockIcon1.Size = new System.Drawing.Size(20, 20);
			this.aaLockIcon1.TabIndex = 47;
			this.aaLockIcon1.TabStop = false;
			// 
			// SwitchEditor
			// 
			this.Dictionary = "ArchestrA:Switch3.aaDCT";
			this.Name = "SwitchEditor";
			this.Size = new System.Drawing.Size(640, 640);
			this.EditorLoaded += new ArchestraEditorFramework.EditorLoadedEventHandler(this.aaBaseEditorForm1_EditorLoaded);
			this.MainTabControl.ResumeLayout(false);
			this.GeneralTab.ResumeLayout(false);
			this.groupIO.ResumeLayout(false);
			this.groupPVHistorized.ResumeLayout(false);
			this.groupStateNames.ResumeLayout(false);
			this.groupPVStateAlarm.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The order of steps matters here. m_isTemplate is read first because every routine
		/// branches on it, and m_Initialized is set before the routines because two of them would
		/// otherwise return without doing anything.
		/// </summary>
		private void aaBaseEditorForm1_EditorLoaded(object sender, System.EventArgs e)
		{
			//determine if we're a template
			Object data = m_CAS.get_Data("_IsTemplate", "value");
			if (data != null)
			{
				// If "_IsTemplate" returns null, the editor keeps treating the object as a
				// non-template.
				m_isTemplate = Convert.ToBoolean(data);
			}

			// Set flag signifying form is initialized
			m_Initialized = true;

			// Init the access mode dependant states
			accessModeChanged();	

			// Init alarm state settings
			AlarmStateAlarmedChanged();

			// Init pv history settings
			PVHistorizedChanged();
		
			// Init output dest settings
			DifferentOutputDestChanged();

			//if we're based on the template we're currently editing, then account for this being an unusual configuration
			data = m_CAS.get_Data("_BasedOn", "value");
			if (data != null)
			{
				// Both names are lowercased, so the match ignores case. For example, "Sw_A" and
				// "sw_a" compare equal.
				string m_basedOn = Convert.ToString(data).ToLower();
				data = m_CAS.get_Data("Tagname", "value");
				if (data != null)
				{
					string name = Convert.ToString(data).ToLower();
					// This runs after DifferentOutputDestChanged, so the checkbox keeps whatever
					// checked state it loaded with and can no longer be changed.
					if (name == m_basedOn)
					{
            // lock this and leave it checked
			lockDifferentOutputDest.Enabled = false;
			checkDifferentOutputDest.Enabled = false;
					}

				}

			}

			//if the object is readonly, then lock the states appropriately
			data = m_CAS.get_Data("ww:ObjectReadOnly", "value");
			if (data != null)
			{
				bool m_isReadOnly = Convert.ToBoolean(data);
				// This comes after accessModeChanged, so it overrides any enables that method set
				// on these four controls.
				if (m_isReadOnly == true)
				{
					// lock this and leave it checked
					lockDifferentOutputDest.Enabled = false;
					checkDifferentOutputDest.Enabled = false;
					
					// lock PV inputsource
					securityPVInputInputSource.Enabled = false;
					lockPVInputInputSource.Enabled = false;
				}
			}

		}

		/// <summary>
		/// Each new selection re-applies the whole access-mode layout.
		/// </summary>
		private void comboAccessMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Init the access mode dependant check boxes 
			accessModeChanged();	
		}
	
		private void accessModeChanged()
		{
			// Don't execute until all pointers have been set
			if (!m_Initialized)
				return;

			// Get the selected item (it will be "readwrite", "writeonly" or "readonly")
			string mode = comboAccessMode.Text.ToLower();

			// Text that matches none of the three cases leaves the I/O controls unchanged. The PV
			// trio below is still synced to comboPV.
			switch(mode)
			{
				case "readwrite":
					// The input label and box are editable unless the input lock icon reports
					// LockedDisabled.
					labelPVInputInputSource.Enabled = !(lockPVInputInputSource.GetLockState() == (ArchestraLockState)LockState.LockedDisabled);
					textPVInputInputSource.Enabled =  !(lockPVInputInputSource.GetLockState() == (ArchestraLockState)LockState.LockedDisabled);

					// Output controls are first disabled. DifferentOutputDestChanged below may
					// then enable them again from the checkbox.
					labelPVOutputOutputDest.Enabled = false;
					textPVOutputOutputDest.Enabled = false;

					checkDifferentOutputDest.Enabled = true;

					if (m_isTemplate)
					{
						lockPVInputInputSource.Enabled = true;
						securityPVInputInputSource.Enabled = true;

						lockDifferentOutputDest.Enabled = true;
					}

					// If SelectedIndex is 1, the output controls now follow
					// checkDifferentOutputDest. For example, when the box is checked and the
					// output lock is not LockedDisabled, the label and text become enabled again.
					DifferentOutputDestChanged();
					comboPV.Enabled = false;

					break;

				case "writeonly":

					// In write-only mode the input side and the "differs" checkbox are switched
					// off entirely.
					checkDifferentOutputDest.Enabled = false;
					textPVInputInputSource.Enabled = false;
					labelPVInputInputSource.Enabled = false;

					// The output label and box are enabled unless the output lock icon reports
					// LockedDisabled.
					labelPVOutputOutputDest.Enabled = !(lockPVOutputOutputDest.GetLockState() == (ArchestraLockState)LockState.LockedDisabled);
					textPVOutputOutputDest.Enabled = !(lockPVOutputOutputDest.GetLockState() == (ArchestraLockState)LockState.LockedDisabled);

					if (m_isTemplate)
					{
						lockPVOutputOutputDest.Enabled = true;
						securityPVOutputOutputDest.Enabled = true;
					}

					lockDifferentOutputDest.Enabled = false;

					// Write-only is the only mode that enables the PV combo.
					comboPV.Enabled = true;
					
					break;

				case "readonly":
					
					labelPVInputInputSource.Enabled = !(lockPVInputInputSource.GetLockState() == (ArchestraLockState)LockState.LockedDisabled);
					textPVInputInputSource.Enabled = !(lockPVInputInputSource.GetLockState() == (ArchestraLockState)LockState.LockedDisabled);

					checkDifferentOutputDest.Enabled = false;

					labelPVOutputOutputDest.Enabled = false;
					textPVOutputOutputDest.Enabled = false;

					if (m_isTemplate)
					{
						lockPVInputInputSource.Enabled = true;
						securityPVInputInputSource.Enabled = true;
						// Only templates touch the icons. Here the output icons are disabled,
						// while the input icons are enabled.
						lockPVOutputOutputDest.Enabled = false;
						securityPVOutputOutputDest.Enabled = false;
					}

					lockDifferentOutputDest.Enabled = false;

					comboPV.Enabled = false;

					break;

			}

			// These will always only be enabled when the combotag is
			lockPV.Enabled = comboPV.Enabled;
			// The security icon and the label follow comboPV in the same way as lockPV.
			securityPV.Enabled = comboPV.Enabled;
			labelPV.Enabled = comboPV.Enabled;
		}

		/// <summary>
		/// Re-applies the alarm layout whenever the checkbox toggles.
		/// </summary>
		private void checkAlarmStateAlarmed_CheckedChanged(object sender, System.EventArgs e)
		{
			AlarmStateAlarmedChanged();
		}

		private void AlarmStateAlarmedChanged()
		{
			// Don't execute until all pointers have been set
			if (!m_Initialized)
				return;
		
			// Both the group and each control inside it are set from the same Checked value.
			groupPVStateAlarm.Enabled = checkAlarmStateAlarmed.Checked;
			
			labelPVAlarmStatePriority.Enabled = checkAlarmStateAlarmed.Checked;
			textPVAlarmStatePriority.Enabled = checkAlarmStateAlarmed.Checked;

			labelPVAlarmState.Enabled = checkAlarmStateAlarmed.Checked;
			comboPVAlarmState.Enabled = checkAlarmStateAlarmed.Checked;

			// For non-templates the two lock icons keep their current state.
			if (m_isTemplate)
			{
				lockPVAlarmStatePriority.Enabled = checkAlarmStateAlarmed.Checked;
				lockPVAlarmState.Enabled = checkAlarmStateAlarmed.Checked;
			}
		}

		/// <summary>
		/// Enables the force-storage-period controls only while checkPVHistorized is checked.
		/// </summary>
		private void PVHistorizedChanged()
		{
			groupPVHistorized.Enabled = checkPVHistorized.Checked;

			labelPVForceStoragePeriod.Enabled = checkPVHistorized.Checked;
			textPVForceStoragePeriod.Enabled = checkPVHistorized.Checked;
		
			// The lock icon follows the checkbox only for templates.
			if (m_isTemplate)
				lockPVForceStoragePeriod.Enabled = checkPVHistorized.Checked;
		}

		/// <summary>
		/// Re-applies the history layout on each toggle.
		/// </summary>
		private void checkPVHistorized_CheckedChanged(object sender, System.EventArgs e)
		{
			PVHistorizedChanged();
		}

		/// <summary>
		/// Acts only when SelectedIndex is 1. Any other index leaves the output controls as they
		/// are, so this depends on the item order in comboAccessMode.
		/// </summary>
		private void DifferentOutputDestChanged()
		{			
			// Output dest attributes never apply for readOnly
			if (comboAccessMode.SelectedIndex == 1)
			{		
				// The output label and box are enabled only when the box is checked and the output
				// lock is not LockedDisabled.
				labelPVOutputOutputDest.Enabled = checkDifferentOutputDest.Checked && !(lockPVOutputOutputDest.GetLockState() == (ArchestraLockState)LockState.LockedDisabled);
				textPVOutputOutputDest.Enabled = checkDifferentOutputDest.Checked && !(lockPVOutputOutputDest.GetLockState() == (ArchestraLockState)LockState.LockedDisabled);

				if (m_isTemplate)
				{
					// For templates, the output lock and security icons follow the checkbox alone,
					// whatever the lock state.
					lockPVOutputOutputDest.Enabled = checkDifferentOutputDest.Checked;
					securityPVOutputOutputDest.Enabled = checkDifferentOutputDest.Checked;
				}
			}
		}

		/// <summary>
		/// Re-evaluates the output-destination controls on each toggle.
		/// </summary>
		private void checkDifferentOutputDest_CheckedChanged(object sender, System.EventArgs e)
		{
			DifferentOutputDestChanged();
		}

		/// <summary>
		/// Both state-name text boxes share this handler through DataChanged. Changes that arrive
		/// before loading are ignored.
		/// </summary>
		private void OnStateNameChanged(object sender, DataChangeEventArgs e)
		{
			if (m_Initialized)
			{
				// Update "PV" and "PV.AlarmState" because
				// the "text for state" property affects thier
				// tag combo.

				comboPV.Attribute = "PV";
				// The same attribute strings set in InitializeComponent are assigned again; the
				// names themselves do not change.
				comboPVAlarmState.Attribute = "PV.AlarmState";	
			}
		}

	}
}
