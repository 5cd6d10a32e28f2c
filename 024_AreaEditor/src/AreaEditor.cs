/*
 * Builds an editor form for an area object's alarm counter attributes and keeps a few dependent
 * controls consistent while the user edits. Three counter groups (active, unacknowledged, disabled
 * or silenced) each get a historize checkbox plus a history panel of deadband, trend,
 * interpolation, rollover and swinging-door fields. A single aggregate-alarms checkbox sits below
 * them. Every control carries an Attribute string that names the object attribute it shows, and
 * lock icons sit beside the fields. InitializeComponent wires DataChanged handlers: a historize
 * checkbox clears its group's interpolation selection when it is unchecked, and a swinging-door
 * checkbox enables or disables its group's rate deadband panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using ArchestraEditorFramework;

namespace AreaEditor
{
	/// <summary>
	/// This sample is for server attributes.  The default implementation is for OPC A&E Area Object alarm attributes.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
	[System.Runtime.InteropServices.Guid("9E39B994-9B2C-4c94-9F89-12ABCB26711B")]
	[System.Runtime.InteropServices.ProgId("Archestra.Area.2")]
	public class AreaEditor : aaBaseEditorForm
	{		 
		/// <summary>
		/// Dispose releases this container only when it has been set.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The single "General" tab holds all three counter groups and the aggregation panel. It
		/// scrolls once the visible area drops below 430 by 382.
		/// </summary>
		private ArchestraEditorFramework.aaTabPage tabPage1;
		/// <summary>
		/// The historize checkbox for the active counter sits at y 24. Its DataChanged handler
		/// clears the group's interpolation combo box when the box ends up unchecked.
		/// </summary>
		private ArchestraEditorFramework.aaCheckBox dbc_ActiveAlarms;
		private ArchestraEditorFramework.aaLockIcon dbc_ActiveAlarms_lock;
		/// <summary>
		/// Holds the group's 25 detail controls in a 480 by 136 area starting at y 44. There are
		/// two columns: a label, edit, units and lock at x 2, 120, 192 and 216, and a second set at
		/// x 250, 350, 424 and 448.
		/// </summary>
		private System.Windows.Forms.Panel dbc_ActiveAlarmsHistoryPanel;
		private ArchestraEditorFramework.aaLabel dbc_ActiveAlarmsForceStorageLabel;
		private ArchestraEditorFramework.aaTextBox dbc_ActiveAlarmsForceStorageEdit;
		private ArchestraEditorFramework.aaLockIcon dbc_ActiveAlarmsForceStorageLock;
		private ArchestraEditorFramework.aaLabel dbc_ActiveAlarmsForceStorageUnitsLabel;
		private ArchestraEditorFramework.aaLabel dbc_ActiveAlarmsTrendHiLabel;
		private ArchestraEditorFramework.aaTextBox dbc_ActiveAlarmsTrendHiEdit;
		private ArchestraEditorFramework.aaLockIcon dbc_ActiveAlarmsTrendHiLock;
		private ArchestraEditorFramework.aaLabel dbc_ActiveAlarmsTrendHiUnitsLabel;
		private ArchestraEditorFramework.aaLabel dbc_ActiveAlarmsTrendLoLabel;
		private ArchestraEditorFramework.aaLabel dbc_ActiveAlarmsValueLabel;
		private ArchestraEditorFramework.aaTextBox dbc_ActiveAlarmsValueEdit;
		private ArchestraEditorFramework.aaLockIcon dbc_ActiveAlarmsValueLock;
		private ArchestraEditorFramework.aaLabel dbc_ActiveAlarmsValueUnitsLabel;
		private ArchestraEditorFramework.aaTextBox dbc_ActiveAlarmsTrendLoEdit;
		private ArchestraEditorFramework.aaLockIcon dbc_ActiveAlarmsTrendLoLock;
		private ArchestraEditorFramework.aaLabel dbc_ActiveAlarmsTrendLoUnitsLabel;
		private ArchestraEditorFramework.aaLabel dbc_ActiveAlarmsInterpolationTypeLabel;
		private ArchestraEditorFramework.aaComboBox dbc_ActiveAlarmsInterpolationTypeComboBox;
		private ArchestraEditorFramework.aaLockIcon dbc_ActiveAlarmsInterpolationTypeLockIcon;
		private ArchestraEditorFramework.aaLabel dbc_ActiveAlarmsRolloverValueLabel;
		private ArchestraEditorFramework.aaTextBox dbc_ActiveAlarmsRolloverValueTextBox;
		private ArchestraEditorFramework.aaLockIcon dbc_ActiveAlarmsRolloverValueLockIcon;
		/// <summary>
		/// Its DataChanged handler enables or disables the rate deadband panel, so the two controls
		/// must stay paired.
		/// </summary>
		private ArchestraEditorFramework.aaCheckBox dbc_ActiveAlarmsEnableSwingingDoorCheckBox;
		private ArchestraEditorFramework.aaLockIcon dbc_ActiveAlarmsEnableSwingingDoorLockIcon;
		/// <summary>
		/// The panel sits at (250, 98) and is 448 - 250 + 25 = 223 wide. Its children are offset by
		/// the panel's x, at 350 - 250 = 100, 424 - 250 = 174 and 448 - 250 = 198. This makes them
		/// line up with the trend rows' edit, units and lock columns. Moving the panel means
		/// changing these offsets too.
		/// </summary>
		private System.Windows.Forms.Panel dbc_ActiveAlarmsRateDeadBandPanel;
		private ArchestraEditorFramework.aaLabel dbc_ActiveAlarmsRateDeadBandLabel;
		private ArchestraEditorFramework.aaTextBox dbc_ActiveAlarmsRateDeadBandTextBox;
		private ArchestraEditorFramework.aaLabel dbc_ActiveAlarmsRateDeadBandUnitsLabel;
		private ArchestraEditorFramework.aaLockIcon dbc_ActiveAlarmsRateDeadBandLockIcon;
		/// <summary>
		/// Each group starts 148 pixels below the previous one. The unacknowledged group has its
		/// checkbox at y 172 and its history panel at y 192, with the same inner layout as the
		/// active group.
		/// </summary>
		private ArchestraEditorFramework.aaCheckBox dbc_UnackedAlarms;
		private ArchestraEditorFramework.aaLockIcon dbc_UnackedAlarms_lock;
		private System.Windows.Forms.Panel dbc_UnackedAlarmsHistoryPanel;
		private ArchestraEditorFramework.aaLabel dbc_UnackedAlarmsForceStorageLabel;
		private ArchestraEditorFramework.aaTextBox dbc_UnackedAlarmsForceStorageEdit;
		private ArchestraEditorFramework.aaLockIcon dbc_UnackedAlarmsForceStorageLock;
		private ArchestraEditorFramework.aaLabel dbc_UnackedAlarmsForceStorageUnitsLabel;
		private ArchestraEditorFramework.aaLabel dbc_UnackedAlarmsTrendHiLabel;
		private ArchestraEditorFramework.aaTextBox dbc_UnackedAlarmsTrendHiEdit;
		private ArchestraEditorFramework.aaLockIcon dbc_UnackedAlarmsTrendHiLock;
		private ArchestraEditorFramework.aaLabel dbc_UnackedAlarmsTrendHiUnitsLabel;
		private ArchestraEditorFramework.aaLabel dbc_UnackedAlarmsTrendLoLabel;
		private ArchestraEditorFramework.aaLabel dbc_UnackedAlarmsValueLabel;
		private ArchestraEditorFramework.aaTextBox dbc_UnackedAlarmsValueEdit;
		private ArchestraEditorFramework.aaLockIcon dbc_UnackedAlarmsValueLock;
		private ArchestraEditorFramework.aaLabel dbc_UnackedAlarmsValueUnitsLabel;
		private ArchestraEditorFramework.aaTextBox dbc_UnackedAlarmsTrendLoEdit;
		private ArchestraEditorFramework.aaLockIcon dbc_UnackedAlarmsTrendLoLock;
		private ArchestraEditorFramework.aaLabel dbc_UnackedAlarmsTrendLoUnitsLabel;
		private ArchestraEditorFramework.aaLabel dbc_UnackedAlarmsInterpolationTypeLabel;
		private ArchestraEditorFramework.aaComboBox dbc_UnackedAlarmsInterpolationTypeComboBox;
		private ArchestraEditorFramework.aaLockIcon dbc_UnackedAlarmsInterpolationTypeLockIcon;
		private ArchestraEditorFramework.aaLabel dbc_UnackedAlarmsRolloverValueLabel;
		private ArchestraEditorFramework.aaTextBox dbc_UnackedAlarmsRolloverValueTextBox;
		private ArchestraEditorFramework.aaLockIcon dbc_UnackedAlarmsRolloverValueLockIcon;
		private ArchestraEditorFramework.aaCheckBox dbc_UnackedAlarmsEnableSwingingDoorCheckBox;
		private ArchestraEditorFramework.aaLockIcon dbc_UnackedAlarmsEnableSwingingDoorLockIcon;
		private System.Windows.Forms.Panel dbc_UnackedAlarmsRateDeadBandPanel;
		private ArchestraEditorFramework.aaLabel dbc_UnackedAlarmsRateDeadBandLabel;
		private ArchestraEditorFramework.aaTextBox dbc_UnackedAlarmsRateDeadBandTextBox;
		private ArchestraEditorFramework.aaLabel dbc_UnackedAlarmsRateDeadBandUnitsLabel;
		private ArchestraEditorFramework.aaLockIcon dbc_UnackedAlarmsRateDeadBandLockIcon;
		/// <summary>
		/// The disabled or silenced group continues the 148-pixel step, with its checkbox at y 320
		/// and its history panel at y 340.
		/// </summary>
		private ArchestraEditorFramework.aaCheckBox dbc_DSAlarms;
		private ArchestraEditorFramework.aaLockIcon dbc_DSAlarms_lock;
		private System.Windows.Forms.Panel dbc_DSAlarmsHistoryPanel;
		private ArchestraEditorFramework.aaLabel dbc_DSAlarmsForceStorageLabel;
		private ArchestraEditorFramework.aaTextBox dbc_DSAlarmsForceStorageEdit;
		private ArchestraEditorFramework.aaLockIcon dbc_DSAlarmsForceStorageLock;
		private ArchestraEditorFramework.aaLabel dbc_DSAlarmsForceStorageUnitsLabel;
		private ArchestraEditorFramework.aaLabel dbc_DSAlarmsTrendHiLabel;
		private ArchestraEditorFramework.aaTextBox dbc_DSAlarmsTrendHiEdit;
		private ArchestraEditorFramework.aaLockIcon dbc_DSAlarmsTrendHiLock;
		private ArchestraEditorFramework.aaLabel dbc_DSAlarmsTrendHiUnitsLabel;
		private ArchestraEditorFramework.aaLabel dbc_DSAlarmsTrendLoLabel;
		private ArchestraEditorFramework.aaLabel dbc_DSAlarmsValueLabel;
		private ArchestraEditorFramework.aaTextBox dbc_DSAlarmsValueEdit;
		private ArchestraEditorFramework.aaLockIcon dbc_DSAlarmsValueLock;
		private ArchestraEditorFramework.aaLabel dbc_DSAlarmsValueUnitsLabel;
		private ArchestraEditorFramework.aaTextBox dbc_DSAlarmsTrendLoEdit;
		private ArchestraEditorFramework.aaLockIcon dbc_DSAlarmsTrendLoLock;
		private ArchestraEditorFramework.aaLabel dbc_DSAlarmsTrendLoUnitsLabel;
		private ArchestraEditorFramework.aaLabel dbc_DSAlarmsInterpolationTypeLabel;
		private ArchestraEditorFramework.aaComboBox dbc_DSAlarmsInterpolationTypeComboBox;
		private ArchestraEditorFramework.aaLockIcon dbc_DSAlarmsInterpolationTypeLockIcon;
		private ArchestraEditorFramework.aaLabel dbc_DSAlarmsRolloverValueLabel;
		private ArchestraEditorFramework.aaTextBox dbc_DSAlarmsRolloverValueTextBox;
		private ArchestraEditorFramework.aaLockIcon dbc_DSAlarmsRolloverValueLockIcon;
		private ArchestraEditorFramework.aaCheckBox dbc_DSAlarmsEnableSwingingDoorCheckBox;
		private ArchestraEditorFramework.aaLockIcon dbc_DSAlarmsEnableSwingingDoorLockIcon;
		private System.Windows.Forms.Panel dbc_DSAlarmsRateDeadBandPanel;
		private ArchestraEditorFramework.aaLabel dbc_DSAlarmsRateDeadBandLabel;
		private ArchestraEditorFramework.aaTextBox dbc_DSAlarmsRateDeadBandTextBox;
		private ArchestraEditorFramework.aaLabel dbc_DSAlarmsRateDeadBandUnitsLabel;
		private ArchestraEditorFramework.aaLockIcon dbc_DSAlarmsRateDeadBandLockIcon;
		/// <summary>
		/// Placed at y 476, which is 340 + 136, directly under the last history panel, and reuses
		/// the 223-pixel width of the rate deadband panels.
		/// </summary>
		private System.Windows.Forms.Panel dbc_AlarmAggregationPanel;
		/// <summary>
		/// Bound to AlarmAggregationStateCmd with no DataChanged handler. Its lock icon sits at x
		/// 155, just past the checkbox's 150-pixel width.
		/// </summary>
		private ArchestraEditorFramework.aaCheckBox dbc_AlarmAggregationStateCheckBox;
		private ArchestraEditorFramework.aaLockIcon dbc_AlarmAggregationStateLock;
	
		public AreaEditor()
		{
			// Everything the form shows, including all handler wiring, is created here. No other
			// setup runs after it.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are disposed only on an explicit Dispose. A finalizer call
			// (disposing false) goes straight to the base class.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			// The base class runs in both cases so that the framework form's own resources are
			// released.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// This method is required for Windows.Forms Designer support - do not use the code editor to modify
		/// the contents of this method.
		/// </summary>
		private void InitializeComponent()
		{
            int col0 = 2;
            int editCol = 120;
            int lockCol = 216;
            int col2 = 250;
            int tickMarkRow = 50;
            int rolloverRow = 74;
            int swingDoorRow = 98;

            int units24 = 350;

            int lock24 = 424;

            int lock24_14 = 448;

            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AreaEditor));
            this.tabPage1 = new ArchestraEditorFramework.aaTabPage();
            this.dbc_ActiveAlarms = new ArchestraEditorFramework.aaCheckBox();
            this.dbc_ActiveAlarms_lock = new ArchestraEditorFramework.aaLockIcon();
            this.dbc_ActiveAlarmsHistoryPanel = new System.Windows.Forms.Panel();
            this.dbc_ActiveAlarmsForceStorageLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_ActiveAlarmsForceStorageEdit = new ArchestraEditorFramework.aaTextBox();
            this.dbc_ActiveAlarmsForceStorageLock = new ArchestraEditorFramework.aaLockIcon();
            this.dbc_ActiveAlarmsForceStorageUnitsLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_ActiveAlarmsTrendHiLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_ActiveAlarmsTrendHiEdit = new ArchestraEditorFramework.aaTextBox();
            this.dbc_ActiveAlarmsTrendHiLock = new ArchestraEditorFramework.aaLockIcon();
            this.dbc_ActiveAlarmsTrendHiUnitsLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_ActiveAlarmsTrendLoLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_ActiveAlarmsTrendLoEdit = new ArchestraEditorFramework.aaTextBox();
            this.dbc_ActiveAlarmsTrendLoLock = new ArchestraEditorFramework.aaLockIcon();
            this.dbc_ActiveAlarmsTrendLoUnitsLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_ActiveAlarmsValueLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_ActiveAlarmsValueEdit = new ArchestraEditorFramework.aaTextBox();
            this.dbc_ActiveAlarmsValueLock = new ArchestraEditorFramework.aaLockIcon();
            this.dbc_ActiveAlarmsValueUnitsLabel = new ArchestraEditorFramework.aaLabel();

            this.dbc_ActiveAlarmsInterpolationTypeLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_ActiveAlarmsInterpolationTypeComboBox = new ArchestraEditorFramework.aaComboBox();
            this.dbc_ActiveAlarmsInterpolationTypeLockIcon = new ArchestraEditorFramework.aaLockIcon();

            this.dbc_ActiveAlarmsRolloverValueLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_ActiveAlarmsRolloverValueTextBox = new ArchestraEditorFramework.aaTextBox();
            this.dbc_ActiveAlarmsRolloverValueLockIcon = new ArchestraEditorFramework.aaLockIcon();

            this.dbc_ActiveAlarmsEnableSwingingDoorCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.dbc_ActiveAlarmsEnableSwingingDoorLockIcon = new ArchestraEditorFramework.aaLockIcon();

            this.dbc_ActiveAlarmsRateDeadBandPanel = new System.Windows.Forms.Panel();
            this.dbc_ActiveAlarmsRateDeadBandLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_ActiveAlarmsRateDeadBandTextBox = new ArchestraEditorFramework.aaTextBox();
            this.dbc_ActiveAlarmsRateDeadBandUnitsLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_ActiveAlarmsRateDeadBandLockIcon = new ArchestraEditorFramework.aaLockIcon();

            this.dbc_UnackedAlarms = new ArchestraEditorFramework.aaCheckBox();
            this.dbc_UnackedAlarms_lock = new ArchestraEditorFramework.aaLockIcon();
            this.dbc_UnackedAlarmsHistoryPanel = new System.Windows.Forms.Panel();
            this.dbc_UnackedAlarmsForceStorageLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_UnackedAlarmsForceStorageEdit = new ArchestraEditorFramework.aaTextBox();
            this.dbc_UnackedAlarmsForceStorageLock = new ArchestraEditorFramework.aaLockIcon();
            this.dbc_UnackedAlarmsForceStorageUnitsLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_UnackedAlarmsTrendHiLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_UnackedAlarmsTrendHiEdit = new ArchestraEditorFramework.aaTextBox();
            this.dbc_UnackedAlarmsTrendHiLock = new ArchestraEditorFramework.aaLockIcon();
            this.dbc_UnackedAlarmsTrendHiUnitsLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_UnackedAlarmsTrendLoLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_UnackedAlarmsTrendLoEdit = new ArchestraEditorFramework.aaTextBox();
            this.dbc_UnackedAlarmsTrendLoLock = new ArchestraEditorFramework.aaLockIcon();
            this.dbc_UnackedAlarmsTrendLoUnitsLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_UnackedAlarmsValueLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_UnackedAlarmsValueEdit = new ArchestraEditorFramework.aaTextBox();
            this.dbc_UnackedAlarmsValueLock = new ArchestraEditorFramework.aaLockIcon();
            this.dbc_UnackedAlarmsValueUnitsLabel = new ArchestraEditorFramework.aaLabel();

            this.dbc_UnackedAlarmsInterpolationTypeLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_UnackedAlarmsInterpolationTypeComboBox = new ArchestraEditorFramework.aaComboBox();
            this.dbc_UnackedAlarmsInterpolationTypeLockIcon = new ArchestraEditorFramework.aaLockIcon();

            this.dbc_UnackedAlarmsRolloverValueLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_UnackedAlarmsRolloverValueTextBox = new ArchestraEditorFramework.aaTextBox();
            this.dbc_UnackedAlarmsRolloverValueLockIcon = new ArchestraEditorFramework.aaLockIcon();

            this.dbc_UnackedAlarmsEnableSwingingDoorCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.dbc_UnackedAlarmsEnableSwingingDoorLockIcon = new ArchestraEditorFramework.aaLockIcon();

            this.dbc_UnackedAlarmsRateDeadBandPanel = new System.Windows.Forms.Panel();
            this.dbc_UnackedAlarmsRateDeadBandLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_UnackedAlarmsRateDeadBandTextBox = new ArchestraEditorFramework.aaTextBox();
            this.dbc_UnackedAlarmsRateDeadBandUnitsLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_UnackedAlarmsRateDeadBandLockIcon = new ArchestraEditorFramework.aaLockIcon();
		
            this.dbc_DSAlarms = new ArchestraEditorFramework.aaCheckBox();
            this.dbc_DSAlarms_lock = new ArchestraEditorFramework.aaLockIcon();
            this.dbc_DSAlarmsHistoryPanel = new System.Windows.Forms.Panel();
            this.dbc_DSAlarmsForceStorageLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_DSAlarmsForceStorageEdit = new ArchestraEditorFramework.aaTextBox();
            this.dbc_DSAlarmsForceStorageLock = new ArchestraEditorFramework.aaLockIcon();
            this.dbc_DSAlarmsForceStorageUnitsLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_DSAlarmsTrendHiLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_DSAlarmsTrendHiEdit = new ArchestraEditorFramework.aaTextBox();
            this.dbc_DSAlarmsTrendHiLock = new ArchestraEditorFramework.aaLockIcon();
            this.dbc_DSAlarmsTrendHiUnitsLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_DSAlarmsTrendLoLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_DSAlarmsTrendLoEdit = new ArchestraEditorFramework.aaTextBox();
            this.dbc_DSAlarmsTrendLoLock = new ArchestraEditorFramework.aaLockIcon();
            this.dbc_DSAlarmsTrendLoUnitsLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_DSAlarmsValueLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_DSAlarmsValueEdit = new ArchestraEditorFramework.aaTextBox();
            this.dbc_DSAlarmsValueLock = new ArchestraEditorFramework.aaLockIcon();
            this.dbc_DSAlarmsValueUnitsLabel = new ArchestraEditorFramework.aaLabel();

            this.dbc_DSAlarmsInterpolationTypeLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_DSAlarmsInterpolationTypeComboBox = new ArchestraEditorFramework.aaComboBox();
            this.dbc_DSAlarmsInterpolationTypeLockIcon = new ArchestraEditorFramework.aaLockIcon();

            this.dbc_DSAlarmsRolloverValueLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_DSAlarmsRolloverValueTextBox = new ArchestraEditorFramework.aaTextBox();
            this.dbc_DSAlarmsRolloverValueLockIcon = new ArchestraEditorFramework.aaLockIcon();

            this.dbc_DSAlarmsEnableSwingingDoorCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.dbc_DSAlarmsEnableSwingingDoorLockIcon = new ArchestraEditorFramework.aaLockIcon();

            this.dbc_DSAlarmsRateDeadBandPanel = new System.Windows.Forms.Panel();
            this.dbc_DSAlarmsRateDeadBandLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_DSAlarmsRateDeadBandTextBox = new ArchestraEditorFramework.aaTextBox();
            this.dbc_DSAlarmsRateDeadBandUnitsLabel = new ArchestraEditorFramework.aaLabel();
            this.dbc_DSAlarmsRateDeadBandLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.dbc_AlarmAggregationPanel = new System.Windows.Forms.Panel();
            this.dbc_AlarmAggregationStateCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.dbc_AlarmAggregationStateLock = new ArchestraEditorFramework.aaLockIcon();

            this.CaptionPanel.SuspendLayout();
            this.MainTabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.dbc_ActiveAlarmsHistoryPanel.SuspendLayout();
            this.dbc_ActiveAlarmsRateDeadBandPanel.SuspendLayout();
            this.dbc_UnackedAlarmsHistoryPanel.SuspendLayout();
            this.dbc_UnackedAlarmsRateDeadBandPanel.SuspendLayout();
            this.dbc_DSAlarmsHistoryPanel.SuspendLayout();
            this.dbc_DSAlarmsRateDeadBandPanel.SuspendLayout();
            this.dbc_AlarmAggregationPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainTabControl
            // 
            this.MainTabControl.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.tabPage1});
            this.MainTabControl.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.AutoScroll = true;
            this.tabPage1.AutoScrollMargin = new System.Drawing.Size(16, 16);
            this.tabPage1.AutoScrollMinSize = new System.Drawing.Size(430, 382);
            this.tabPage1.BackColor = System.Drawing.SystemColors.Window;
            this.tabPage1.CausesValidation = false;
            this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.dbc_DSAlarms_lock,
            this.dbc_UnackedAlarms_lock,
            this.dbc_ActiveAlarms_lock,
            this.dbc_DSAlarms,
            this.dbc_UnackedAlarms,
            this.dbc_ActiveAlarms,
            this.dbc_DSAlarmsHistoryPanel,
            this.dbc_UnackedAlarmsHistoryPanel,
            this.dbc_ActiveAlarmsHistoryPanel,
            this.dbc_AlarmAggregationPanel});
            this.tabPage1.Dictionary = null;
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.PhraseID = "10000";
            this.tabPage1.Size = new System.Drawing.Size(616, 558);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "General";
            // 
            // dbc_ActiveAlarms
            // 
            this.dbc_ActiveAlarms.Attribute = "AlarmOnCntTotal.Historized";
            this.dbc_ActiveAlarms.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarms.Dictionary = null;
            this.dbc_ActiveAlarms.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.dbc_ActiveAlarms.Location = new System.Drawing.Point(16, 24);
            this.dbc_ActiveAlarms.Name = "dbc_ActiveAlarms";
            this.dbc_ActiveAlarms.PhraseID = "10002";
            this.dbc_ActiveAlarms.Size = new System.Drawing.Size(328, 20);
            this.dbc_ActiveAlarms.TabIndex = 1;
            this.dbc_ActiveAlarms.Text = "Historize active alarm counter";
            this.dbc_ActiveAlarms.DataChanged += new ArchestraEditorFramework.DataChangedEventHandler(this.dbc_ActiveAlarmsCheckBox_DataChanged);
            // 
            // dbc_ActiveAlarms_lock
            // 
            this.dbc_ActiveAlarms_lock.Attribute = "AlarmOnCntTotal.Historized";
            this.dbc_ActiveAlarms_lock.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarms_lock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_ActiveAlarms_lock.Image = ((System.Drawing.Image)(resources.GetObject("dbc_ActiveAlarms_lock.Image")));
            this.dbc_ActiveAlarms_lock.Location = new System.Drawing.Point(344, 24);
            this.dbc_ActiveAlarms_lock.Name = "dbc_ActiveAlarms_lock";
            this.dbc_ActiveAlarms_lock.Size = new System.Drawing.Size(20, 20);
            this.dbc_ActiveAlarms_lock.TabIndex = 16;
            this.dbc_ActiveAlarms_lock.TabStop = false;
            // 
            // dbc_ActiveAlarmsHistoryPanel
            // 
            this.dbc_ActiveAlarmsHistoryPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.dbc_ActiveAlarmsForceStorageLabel,
            this.dbc_ActiveAlarmsForceStorageEdit,
            this.dbc_ActiveAlarmsForceStorageLock,
            this.dbc_ActiveAlarmsForceStorageUnitsLabel,
            this.dbc_ActiveAlarmsValueLabel,
            this.dbc_ActiveAlarmsValueEdit,
            this.dbc_ActiveAlarmsValueLock,
            this.dbc_ActiveAlarmsValueUnitsLabel,
            this.dbc_ActiveAlarmsTrendHiLabel,
            this.dbc_ActiveAlarmsTrendHiEdit,
            this.dbc_ActiveAlarmsTrendHiLock,
            this.dbc_ActiveAlarmsTrendHiUnitsLabel,
            this.dbc_ActiveAlarmsTrendLoLabel,
            this.dbc_ActiveAlarmsTrendLoEdit,
            this.dbc_ActiveAlarmsTrendLoLock,
            this.dbc_ActiveAlarmsTrendLoUnitsLabel,
            this.dbc_ActiveAlarmsInterpolationTypeLabel,
            this.dbc_ActiveAlarmsInterpolationTypeComboBox,
            this.dbc_ActiveAlarmsInterpolationTypeLockIcon,
            this.dbc_ActiveAlarmsRolloverValueLabel,
            this.dbc_ActiveAlarmsRolloverValueTextBox,
            this.dbc_ActiveAlarmsRolloverValueLockIcon,
            this.dbc_ActiveAlarmsEnableSwingingDoorCheckBox,
            this.dbc_ActiveAlarmsEnableSwingingDoorLockIcon,
            this.dbc_ActiveAlarmsRateDeadBandPanel});
            this.dbc_ActiveAlarmsHistoryPanel.Location = new System.Drawing.Point(16, 44);
            this.dbc_ActiveAlarmsHistoryPanel.Name = "dbc_ActiveAlarmsHistoryPanel";
            this.dbc_ActiveAlarmsHistoryPanel.Size = new System.Drawing.Size(480, 136);
            this.dbc_ActiveAlarmsHistoryPanel.TabIndex = 1;
            // 
            // dbc_ActiveAlarmsForceStorageLabel
            // 
            this.dbc_ActiveAlarmsForceStorageLabel.Attribute = "AlarmOnCntTotal.ForceStoragePeriod";
            this.dbc_ActiveAlarmsForceStorageLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsForceStorageLabel.Dictionary = null;
            this.dbc_ActiveAlarmsForceStorageLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_ActiveAlarmsForceStorageLabel.Location = new System.Drawing.Point(2, 2);
            this.dbc_ActiveAlarmsForceStorageLabel.Name = "dbc_ActiveAlarmsForceStorageLabel";
            this.dbc_ActiveAlarmsForceStorageLabel.PhraseID = "10100";
            this.dbc_ActiveAlarmsForceStorageLabel.Size = new System.Drawing.Size(111, 20);
            this.dbc_ActiveAlarmsForceStorageLabel.TabIndex = 0;
            this.dbc_ActiveAlarmsForceStorageLabel.Text = "Force storage period:";
            this.dbc_ActiveAlarmsForceStorageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_ActiveAlarmsForceStorageEdit
            // 
            this.dbc_ActiveAlarmsForceStorageEdit.Attribute = "AlarmOnCntTotal.ForceStoragePeriod";
            this.dbc_ActiveAlarmsForceStorageEdit.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsForceStorageEdit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_ActiveAlarmsForceStorageEdit.Location = new System.Drawing.Point(120, 2);
            this.dbc_ActiveAlarmsForceStorageEdit.Name = "dbc_ActiveAlarmsForceStorageEdit";
            this.dbc_ActiveAlarmsForceStorageEdit.Size = new System.Drawing.Size(64, 21);
            this.dbc_ActiveAlarmsForceStorageEdit.TabIndex = 1;
            this.dbc_ActiveAlarmsForceStorageEdit.Text = "";
            // 
            // dbc_ActiveAlarmsForceStorageUnitsLabel
            // 
            this.dbc_ActiveAlarmsForceStorageUnitsLabel.Attribute = "AlarmOnCntTotal.ForceStoragePeriod";
            this.dbc_ActiveAlarmsForceStorageUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsForceStorageUnitsLabel.Dictionary = null;
            this.dbc_ActiveAlarmsForceStorageUnitsLabel.Location = new System.Drawing.Point(192, 2);
            this.dbc_ActiveAlarmsForceStorageUnitsLabel.Name = "dbc_ActiveAlarmsForceStorageUnitsLabel";
            this.dbc_ActiveAlarmsForceStorageUnitsLabel.PhraseID = "10101";
            this.dbc_ActiveAlarmsForceStorageUnitsLabel.Size = new System.Drawing.Size(20, 20);
            this.dbc_ActiveAlarmsForceStorageUnitsLabel.TabIndex = 2;
            this.dbc_ActiveAlarmsForceStorageUnitsLabel.Text = "ms";
            this.dbc_ActiveAlarmsForceStorageUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_ActiveAlarmsForceStorageLock
            // 
            this.dbc_ActiveAlarmsForceStorageLock.Attribute = "AlarmOnCntTotal.ForceStoragePeriod";
            this.dbc_ActiveAlarmsForceStorageLock.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsForceStorageLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_ActiveAlarmsForceStorageLock.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_ActiveAlarmsForceStorageLock.Image = ((System.Drawing.Image)(resources.GetObject("dbc_ActiveAlarmsForceStorageLock.Image")));
            this.dbc_ActiveAlarmsForceStorageLock.Location = new System.Drawing.Point(216, 2);
            this.dbc_ActiveAlarmsForceStorageLock.Name = "dbc_ActiveAlarmsForceStorageLock";
            this.dbc_ActiveAlarmsForceStorageLock.Size = new System.Drawing.Size(20, 20);
            this.dbc_ActiveAlarmsForceStorageLock.TabIndex = 2;
            this.dbc_ActiveAlarmsForceStorageLock.TabStop = false;
            // 
            // dbc_ActiveAlarmsValueLabel
            // 
            this.dbc_ActiveAlarmsValueLabel.Attribute = "AlarmOnCntTotal.ValueDeadband";
            this.dbc_ActiveAlarmsValueLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsValueLabel.Dictionary = null;
            this.dbc_ActiveAlarmsValueLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_ActiveAlarmsValueLabel.Location = new System.Drawing.Point(2, 26);
            this.dbc_ActiveAlarmsValueLabel.Name = "dbc_ActiveAlarmsValueLabel";
            this.dbc_ActiveAlarmsValueLabel.PhraseID = "10104";
            this.dbc_ActiveAlarmsValueLabel.Size = new System.Drawing.Size(111, 20);
            this.dbc_ActiveAlarmsValueLabel.TabIndex = 0;
            this.dbc_ActiveAlarmsValueLabel.Text = "Value deadband:";
            this.dbc_ActiveAlarmsValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_ActiveAlarmsValueEdit
            // 
            this.dbc_ActiveAlarmsValueEdit.Attribute = "AlarmOnCntTotal.ValueDeadband";
            this.dbc_ActiveAlarmsValueEdit.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsValueEdit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_ActiveAlarmsValueEdit.Location = new System.Drawing.Point(120, 26);
            this.dbc_ActiveAlarmsValueEdit.Name = "dbc_ActiveAlarmsValueEdit";
            this.dbc_ActiveAlarmsValueEdit.Size = new System.Drawing.Size(64, 21);
            this.dbc_ActiveAlarmsValueEdit.TabIndex = 5;
            this.dbc_ActiveAlarmsValueEdit.Text = "";
            // 
            // dbc_ActiveAlarmsValueUnitsLabel
            // 
            this.dbc_ActiveAlarmsValueUnitsLabel.Attribute = "AlarmOnCntTotal.ValueDeadband";
            this.dbc_ActiveAlarmsValueUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsValueUnitsLabel.Dictionary = null;
            this.dbc_ActiveAlarmsValueUnitsLabel.Location = new System.Drawing.Point(192, 26);
            this.dbc_ActiveAlarmsValueUnitsLabel.Name = "dbc_ActiveAlarmsValueUnitsLabel";
            this.dbc_ActiveAlarmsValueUnitsLabel.PhraseID = "10105";
            this.dbc_ActiveAlarmsValueUnitsLabel.Size = new System.Drawing.Size(20, 20);
            this.dbc_ActiveAlarmsValueUnitsLabel.TabIndex = 2;
            this.dbc_ActiveAlarmsValueUnitsLabel.Text = "EU";
            this.dbc_ActiveAlarmsValueUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_ActiveAlarmsValueLock
            // 
            this.dbc_ActiveAlarmsValueLock.Attribute = "AlarmOnCntTotal.ValueDeadband";
            this.dbc_ActiveAlarmsValueLock.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsValueLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_ActiveAlarmsValueLock.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_ActiveAlarmsValueLock.Image = ((System.Drawing.Image)(resources.GetObject("dbc_ActiveAlarmsValueLock.Image")));
            this.dbc_ActiveAlarmsValueLock.Location = new System.Drawing.Point(216, 26);
            this.dbc_ActiveAlarmsValueLock.Name = "dbc_ActiveAlarmsValueLock";
            this.dbc_ActiveAlarmsValueLock.Size = new System.Drawing.Size(20, 20);
            this.dbc_ActiveAlarmsValueLock.TabIndex = 2;
            this.dbc_ActiveAlarmsValueLock.TabStop = false;
            // 
            // dbc_ActiveAlarmsTrendHiLabel
            // 
            this.dbc_ActiveAlarmsTrendHiLabel.Attribute = "AlarmOnCntTotal.TrendHi";
            this.dbc_ActiveAlarmsTrendHiLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsTrendHiLabel.Dictionary = null;
            this.dbc_ActiveAlarmsTrendHiLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_ActiveAlarmsTrendHiLabel.Location = new System.Drawing.Point(250, 2);
            this.dbc_ActiveAlarmsTrendHiLabel.Name = "dbc_ActiveAlarmsTrendHiLabel";
            this.dbc_ActiveAlarmsTrendHiLabel.PhraseID = "10102";
            this.dbc_ActiveAlarmsTrendHiLabel.Size = new System.Drawing.Size(80, 20);
            this.dbc_ActiveAlarmsTrendHiLabel.TabIndex = 0;
            this.dbc_ActiveAlarmsTrendHiLabel.Text = "Trend High:";
            this.dbc_ActiveAlarmsTrendHiLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_ActiveAlarmsTrendHiEdit
            // 
            this.dbc_ActiveAlarmsTrendHiEdit.Attribute = "AlarmOnCntTotal.TrendHi";
            this.dbc_ActiveAlarmsTrendHiEdit.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsTrendHiEdit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_ActiveAlarmsTrendHiEdit.Location = new System.Drawing.Point(350, 2);
            this.dbc_ActiveAlarmsTrendHiEdit.Name = "dbc_ActiveAlarmsTrendHiEdit";
            this.dbc_ActiveAlarmsTrendHiEdit.Size = new System.Drawing.Size(64, 21);
            this.dbc_ActiveAlarmsTrendHiEdit.TabIndex = 3;
            this.dbc_ActiveAlarmsTrendHiEdit.Text = "";
            // 
            // dbc_ActiveAlarmsTrendHiUnitsLabel
            // 
            this.dbc_ActiveAlarmsTrendHiUnitsLabel.Attribute = "AlarmOnCntTotal.TrendHi";
            this.dbc_ActiveAlarmsTrendHiUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsTrendHiUnitsLabel.Dictionary = null;
            this.dbc_ActiveAlarmsTrendHiUnitsLabel.Location = new System.Drawing.Point(424, 2);
            this.dbc_ActiveAlarmsTrendHiUnitsLabel.Name = "dbc_ActiveAlarmsTrendHiUnitsLabel";
            this.dbc_ActiveAlarmsTrendHiUnitsLabel.PhraseID = "10103";
            this.dbc_ActiveAlarmsTrendHiUnitsLabel.Size = new System.Drawing.Size(20, 20);
            this.dbc_ActiveAlarmsTrendHiUnitsLabel.TabIndex = 2;
            this.dbc_ActiveAlarmsTrendHiUnitsLabel.Text = "EU";
            this.dbc_ActiveAlarmsTrendHiUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_ActiveAlarmsTrendHiLock
            // 
            this.dbc_ActiveAlarmsTrendHiLock.Attribute = "AlarmOnCntTotal.TrendHi";
            this.dbc_ActiveAlarmsTrendHiLock.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsTrendHiLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_ActiveAlarmsTrendHiLock.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_ActiveAlarmsTrendHiLock.Image = ((System.Drawing.Image)(resources.GetObject("dbc_ActiveAlarmsTrendHiLock.Image")));
            this.dbc_ActiveAlarmsTrendHiLock.Location = new System.Drawing.Point(448, 2);
            this.dbc_ActiveAlarmsTrendHiLock.Name = "dbc_ActiveAlarmsTrendHiLock";
            this.dbc_ActiveAlarmsTrendHiLock.Size = new System.Drawing.Size(20, 20);
            this.dbc_ActiveAlarmsTrendHiLock.TabIndex = 2;
            this.dbc_ActiveAlarmsTrendHiLock.TabStop = false;
            // 
            // dbc_ActiveAlarmsTrendLoLabel
            // 
            this.dbc_ActiveAlarmsTrendLoLabel.Attribute = "AlarmOnCntTotal.TrendLo";
            this.dbc_ActiveAlarmsTrendLoLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsTrendLoLabel.Dictionary = null;
            this.dbc_ActiveAlarmsTrendLoLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_ActiveAlarmsTrendLoLabel.Location = new System.Drawing.Point(250, 26);
            this.dbc_ActiveAlarmsTrendLoLabel.Name = "dbc_ActiveAlarmsTrendLoLabel";
            this.dbc_ActiveAlarmsTrendLoLabel.PhraseID = "10106";
            this.dbc_ActiveAlarmsTrendLoLabel.Size = new System.Drawing.Size(82, 20);
            this.dbc_ActiveAlarmsTrendLoLabel.TabIndex = 0;
            this.dbc_ActiveAlarmsTrendLoLabel.Text = "Trend Low:";
            this.dbc_ActiveAlarmsTrendLoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_ActiveAlarmsTrendLoEdit
            // 
            this.dbc_ActiveAlarmsTrendLoEdit.Attribute = "AlarmOnCntTotal.TrendLo";
            this.dbc_ActiveAlarmsTrendLoEdit.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsTrendLoEdit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_ActiveAlarmsTrendLoEdit.Location = new System.Drawing.Point(350, 26);
            this.dbc_ActiveAlarmsTrendLoEdit.Name = "dbc_ActiveAlarmsTrendLoEdit";
            this.dbc_ActiveAlarmsTrendLoEdit.Size = new System.Drawing.Size(64, 21);
            this.dbc_ActiveAlarmsTrendLoEdit.TabIndex = 7;
            this.dbc_ActiveAlarmsTrendLoEdit.Text = "";
            // 
            // dbc_ActiveAlarmsTrendLoUnitsLabel
            // 
            this.dbc_ActiveAlarmsTrendLoUnitsLabel.Attribute = "AlarmOnCntTotal.TrendLo";
            this.dbc_ActiveAlarmsTrendLoUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsTrendLoUnitsLabel.Dictionary = null;
            this.dbc_ActiveAlarmsTrendLoUnitsLabel.Location = new System.Drawing.Point(424, 26);
            this.dbc_ActiveAlarmsTrendLoUnitsLabel.Name = "dbc_ActiveAlarmsTrendLoUnitsLabel";
            this.dbc_ActiveAlarmsTrendLoUnitsLabel.PhraseID = "10107";
            this.dbc_ActiveAlarmsTrendLoUnitsLabel.Size = new System.Drawing.Size(20, 20);
            this.dbc_ActiveAlarmsTrendLoUnitsLabel.TabIndex = 2;
            this.dbc_ActiveAlarmsTrendLoUnitsLabel.Text = "EU";
            this.dbc_ActiveAlarmsTrendLoUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_ActiveAlarmsTrendLoLock
            // 
            this.dbc_ActiveAlarmsTrendLoLock.Attribute = "AlarmOnCntTotal.TrendLo";
            this.dbc_ActiveAlarmsTrendLoLock.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsTrendLoLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_ActiveAlarmsTrendLoLock.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_ActiveAlarmsTrendLoLock.Image = ((System.Drawing.Image)(resources.GetObject("dbc_ActiveAlarmsTrendLoLock.Image")));
            this.dbc_ActiveAlarmsTrendLoLock.Location = new System.Drawing.Point(448, 26);
            this.dbc_ActiveAlarmsTrendLoLock.Name = "dbc_ActiveAlarmsTrendLoLock";
            this.dbc_ActiveAlarmsTrendLoLock.Size = new System.Drawing.Size(20, 20);
            this.dbc_ActiveAlarmsTrendLoLock.TabIndex = 2;
            this.dbc_ActiveAlarmsTrendLoLock.TabStop = false;
            // 
            // dbc_ActiveAlarmsInterpolationTypeLabel
            // 
            this.dbc_ActiveAlarmsInterpolationTypeLabel.Attribute = "AlarmOnCntTotal.InterpolationType";
            this.dbc_ActiveAlarmsInterpolationTypeLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsInterpolationTypeLabel.Dictionary = null;
            this.dbc_ActiveAlarmsInterpolationTypeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_ActiveAlarmsInterpolationTypeLabel.Location = new System.Drawing.Point((int)col0, (int)tickMarkRow);
            this.dbc_ActiveAlarmsInterpolationTypeLabel.Name = "dbc_ActiveAlarmsInterpolationTypeLabel";
            this.dbc_ActiveAlarmsInterpolationTypeLabel.PhraseID = "10308";
            this.dbc_ActiveAlarmsInterpolationTypeLabel.Size = new System.Drawing.Size(115, 25);
            this.dbc_ActiveAlarmsInterpolationTypeLabel.TabIndex = 2;
            this.dbc_ActiveAlarmsInterpolationTypeLabel.Text = "Interpolation Type:";
            this.dbc_ActiveAlarmsInterpolationTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_ActiveAlarmsInterpolationTypeComboBox
            // 
            this.dbc_ActiveAlarmsInterpolationTypeComboBox.Attribute = "AlarmOnCntTotal.InterpolationType";
            this.dbc_ActiveAlarmsInterpolationTypeComboBox.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsInterpolationTypeComboBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_ActiveAlarmsInterpolationTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dbc_ActiveAlarmsInterpolationTypeComboBox.Location = new System.Drawing.Point((int)editCol, (int)tickMarkRow);
            this.dbc_ActiveAlarmsInterpolationTypeComboBox.Name = "dbc_ActiveAlarmsInterpolationTypeComboBox";
            this.dbc_ActiveAlarmsInterpolationTypeComboBox.Size = new System.Drawing.Size(95, 20);
            this.dbc_ActiveAlarmsInterpolationTypeComboBox.TabIndex = 9;
            // 
            // dbc_ActiveAlarmsInterpolationTypeLockIcon
            // 
            this.dbc_ActiveAlarmsInterpolationTypeLockIcon.Attribute = "AlarmOnCntTotal.InterpolationType";
            this.dbc_ActiveAlarmsInterpolationTypeLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsInterpolationTypeLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_ActiveAlarmsInterpolationTypeLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_ActiveAlarmsInterpolationTypeLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("dbc_ActiveAlarmsInterpolationTypeLockIcon.Image")));
            this.dbc_ActiveAlarmsInterpolationTypeLockIcon.Location = new System.Drawing.Point((int)lockCol, (int)tickMarkRow);
            this.dbc_ActiveAlarmsInterpolationTypeLockIcon.Name = "dbc_ActiveAlarmsInterpolationTypeLockIcon";
            this.dbc_ActiveAlarmsInterpolationTypeLockIcon.Size = new System.Drawing.Size(20, 20);
            this.dbc_ActiveAlarmsInterpolationTypeLockIcon.TabIndex = 2;
            this.dbc_ActiveAlarmsInterpolationTypeLockIcon.TabStop = false;
            // 
            // dbc_ActiveAlarmsRolloverValueLabel
            // 
            this.dbc_ActiveAlarmsRolloverValueLabel.Attribute = "AlarmOnCntTotal.RolloverValue";
            this.dbc_ActiveAlarmsRolloverValueLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsRolloverValueLabel.Dictionary = null;
            this.dbc_ActiveAlarmsRolloverValueLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_ActiveAlarmsRolloverValueLabel.Location = new System.Drawing.Point((int)col0, (int)rolloverRow);
            this.dbc_ActiveAlarmsRolloverValueLabel.Name = "dbc_ActiveAlarmsRolloverValueLabel";
            this.dbc_ActiveAlarmsRolloverValueLabel.PhraseID = "10310";
            this.dbc_ActiveAlarmsRolloverValueLabel.Size = new System.Drawing.Size(88, 20);
            this.dbc_ActiveAlarmsRolloverValueLabel.TabIndex = 2;
            this.dbc_ActiveAlarmsRolloverValueLabel.Text = "Rollover Value:";
            this.dbc_ActiveAlarmsRolloverValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_ActiveAlarmsRolloverValueTextBox
            // 
            this.dbc_ActiveAlarmsRolloverValueTextBox.Attribute = "AlarmOnCntTotal.RolloverValue";
            this.dbc_ActiveAlarmsRolloverValueTextBox.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsRolloverValueTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_ActiveAlarmsRolloverValueTextBox.Location = new System.Drawing.Point((int)editCol, (int)rolloverRow);
            this.dbc_ActiveAlarmsRolloverValueTextBox.MaxLength = 0;
            this.dbc_ActiveAlarmsRolloverValueTextBox.Name = "dbc_ActiveAlarmsRolloverValueTextBox";
            this.dbc_ActiveAlarmsRolloverValueTextBox.Size = new System.Drawing.Size(64, 21);
            this.dbc_ActiveAlarmsRolloverValueTextBox.TabIndex = 13;
            this.dbc_ActiveAlarmsRolloverValueTextBox.Text = "";
            // 
            // dbc_ActiveAlarmsRolloverValueLockIcon
            // 
            this.dbc_ActiveAlarmsRolloverValueLockIcon.Attribute = "AlarmOnCntTotal.RolloverValue";
            this.dbc_ActiveAlarmsRolloverValueLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsRolloverValueLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_ActiveAlarmsRolloverValueLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_ActiveAlarmsRolloverValueLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("dbc_ActiveAlarmsRolloverValueLockIcon.Image")));
            this.dbc_ActiveAlarmsRolloverValueLockIcon.Location = new System.Drawing.Point((int)lockCol, (int)rolloverRow);
            this.dbc_ActiveAlarmsRolloverValueLockIcon.Name = "dbc_ActiveAlarmsRolloverValueLockIcon";
            this.dbc_ActiveAlarmsRolloverValueLockIcon.Size = new System.Drawing.Size(20, 20);
            this.dbc_ActiveAlarmsRolloverValueLockIcon.TabIndex = 2;
            this.dbc_ActiveAlarmsRolloverValueLockIcon.TabStop = false;
            // 
            // dbc_ActiveAlarmsEnableSwingingDoorCheckBox
            // 
            this.dbc_ActiveAlarmsEnableSwingingDoorCheckBox.Attribute = "AlarmOnCntTotal.EnableSwingingDoor";
            this.dbc_ActiveAlarmsEnableSwingingDoorCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsEnableSwingingDoorCheckBox.Dictionary = null;
            this.dbc_ActiveAlarmsEnableSwingingDoorCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.dbc_ActiveAlarmsEnableSwingingDoorCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_ActiveAlarmsEnableSwingingDoorCheckBox.Location = new System.Drawing.Point(col2, (int)rolloverRow);
            this.dbc_ActiveAlarmsEnableSwingingDoorCheckBox.Name = "dbc_ActiveAlarmsEnableSwingingDoorCheckBox";
            this.dbc_ActiveAlarmsEnableSwingingDoorCheckBox.PhraseID = "10311";
            this.dbc_ActiveAlarmsEnableSwingingDoorCheckBox.Size = new System.Drawing.Size(150, 20);
            this.dbc_ActiveAlarmsEnableSwingingDoorCheckBox.TabIndex = 15;
            this.dbc_ActiveAlarmsEnableSwingingDoorCheckBox.Text = "Enable Swinging Door";
            this.dbc_ActiveAlarmsEnableSwingingDoorCheckBox.DataChanged += new ArchestraEditorFramework.DataChangedEventHandler(this.dbc_ActiveAlarmsEnableSwingingDoorCheckBox_DataChanged);
            // 
            // dbc_ActiveAlarmsEnableSwingingDoorLockIcon
            // 
            this.dbc_ActiveAlarmsEnableSwingingDoorLockIcon.Attribute = "AlarmOnCntTotal.EnableSwingingDoor";
            this.dbc_ActiveAlarmsEnableSwingingDoorLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsEnableSwingingDoorLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_ActiveAlarmsEnableSwingingDoorLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_ActiveAlarmsEnableSwingingDoorLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("dbc_ActiveAlarmsEnableSwingingDoorLockIcon.Image")));
            this.dbc_ActiveAlarmsEnableSwingingDoorLockIcon.Location = new System.Drawing.Point((int)(lock24_14), (int)rolloverRow);
            this.dbc_ActiveAlarmsEnableSwingingDoorLockIcon.Name = "dbc_ActiveAlarmsEnableSwingingDoorLockIcon";
            this.dbc_ActiveAlarmsEnableSwingingDoorLockIcon.Size = new System.Drawing.Size(20, 20);
            this.dbc_ActiveAlarmsEnableSwingingDoorLockIcon.TabIndex = 2;
            this.dbc_ActiveAlarmsEnableSwingingDoorLockIcon.TabStop = false;
            // 
            // dbc_ActiveAlarmsRateDeadBandPanel
            // 
            this.dbc_ActiveAlarmsRateDeadBandPanel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsRateDeadBandPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.dbc_ActiveAlarmsRateDeadBandLabel,
            this.dbc_ActiveAlarmsRateDeadBandTextBox,
            this.dbc_ActiveAlarmsRateDeadBandUnitsLabel,
            this.dbc_ActiveAlarmsRateDeadBandLockIcon});
            this.dbc_ActiveAlarmsRateDeadBandPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_ActiveAlarmsRateDeadBandPanel.Location = new System.Drawing.Point(col2, (int)swingDoorRow);
            this.dbc_ActiveAlarmsRateDeadBandPanel.Name = "dbc_ActiveAlarmsRateDeadBandPanel";
            this.dbc_ActiveAlarmsRateDeadBandPanel.Size = new System.Drawing.Size(lock24_14 - col2 + 25, 22);
            this.dbc_ActiveAlarmsRateDeadBandPanel.TabIndex = 17;
            // 
            // dbc_ActiveAlarmsRateDeadBandLabel
            // 
            this.dbc_ActiveAlarmsRateDeadBandLabel.Attribute = "AlarmOnCntTotal.RateDeadBand";
            this.dbc_ActiveAlarmsRateDeadBandLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsRateDeadBandLabel.Dictionary = null;
            this.dbc_ActiveAlarmsRateDeadBandLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_ActiveAlarmsRateDeadBandLabel.Location = new System.Drawing.Point(0, 0);
            this.dbc_ActiveAlarmsRateDeadBandLabel.Name = "dbc_ActiveAlarmsRateDeadBandLabel";
            this.dbc_ActiveAlarmsRateDeadBandLabel.PhraseID = "10312";
            this.dbc_ActiveAlarmsRateDeadBandLabel.Size = new System.Drawing.Size(88, 20);
            this.dbc_ActiveAlarmsRateDeadBandLabel.TabIndex = 2;
            this.dbc_ActiveAlarmsRateDeadBandLabel.Text = "Rate DeadBand:";
            this.dbc_ActiveAlarmsRateDeadBandLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_ActiveAlarmsRateDeadBandTextBox
            // 
            this.dbc_ActiveAlarmsRateDeadBandTextBox.Attribute = "AlarmOnCntTotal.RateDeadBand";
            this.dbc_ActiveAlarmsRateDeadBandTextBox.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsRateDeadBandTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_ActiveAlarmsRateDeadBandTextBox.Location = new System.Drawing.Point(units24 - col2, 0);
            this.dbc_ActiveAlarmsRateDeadBandTextBox.MaxLength = 0;
            this.dbc_ActiveAlarmsRateDeadBandTextBox.Name = "dbc_ActiveAlarmsRateDeadBandTextBox";
            this.dbc_ActiveAlarmsRateDeadBandTextBox.Size = new System.Drawing.Size(64, 21);
            this.dbc_ActiveAlarmsRateDeadBandTextBox.TabIndex = 19;
            this.dbc_ActiveAlarmsRateDeadBandTextBox.Text = "";
            // 
            // dbc_ActiveAlarmsRateDeadBandUnitsLabel
            // 
            this.dbc_ActiveAlarmsRateDeadBandUnitsLabel.Attribute = "AlarmOnCntTotal.RateDeadBand";
            this.dbc_ActiveAlarmsRateDeadBandUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsRateDeadBandUnitsLabel.Dictionary = null;
            this.dbc_ActiveAlarmsRateDeadBandUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_ActiveAlarmsRateDeadBandUnitsLabel.Location = new System.Drawing.Point(lock24 - col2, 0);
            this.dbc_ActiveAlarmsRateDeadBandUnitsLabel.Name = "dbc_ActiveAlarmsRateDeadBandUnitsLabel";
            this.dbc_ActiveAlarmsRateDeadBandUnitsLabel.PhraseID = "10313";
            this.dbc_ActiveAlarmsRateDeadBandUnitsLabel.Size = new System.Drawing.Size(16, 16);
            this.dbc_ActiveAlarmsRateDeadBandUnitsLabel.TabIndex = 2;
            this.dbc_ActiveAlarmsRateDeadBandUnitsLabel.Text = "%";
            this.dbc_ActiveAlarmsRateDeadBandUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_ActiveAlarmsRateDeadBandLockIcon
            // 
            this.dbc_ActiveAlarmsRateDeadBandLockIcon.Attribute = "AlarmOnCntTotal.RateDeadBand";
            this.dbc_ActiveAlarmsRateDeadBandLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.dbc_ActiveAlarmsRateDeadBandLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_ActiveAlarmsRateDeadBandLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_ActiveAlarmsRateDeadBandLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("dbc_ActiveAlarmsRateDeadBandLockIcon.Image")));
            this.dbc_ActiveAlarmsRateDeadBandLockIcon.Location = new System.Drawing.Point(lock24_14 - col2, 0);
            this.dbc_ActiveAlarmsRateDeadBandLockIcon.Name = "dbc_ActiveAlarmsRateDeadBandLockIcon";
            this.dbc_ActiveAlarmsRateDeadBandLockIcon.Size = new System.Drawing.Size(20, 20);
            this.dbc_ActiveAlarmsRateDeadBandLockIcon.TabIndex = 2;
            this.dbc_ActiveAlarmsRateDeadBandLockIcon.TabStop = false;
            // 
            // dbc_UnackedAlarms
            // 
            this.dbc_UnackedAlarms.Attribute = "AlarmUnAckedCntTotal.Historized";
            this.dbc_UnackedAlarms.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarms.Dictionary = null;
            this.dbc_UnackedAlarms.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.dbc_UnackedAlarms.Location = new System.Drawing.Point(16, 172);
            this.dbc_UnackedAlarms.Name = "dbc_UnackedAlarms";
            this.dbc_UnackedAlarms.PhraseID = "10003";
            this.dbc_UnackedAlarms.Size = new System.Drawing.Size(328, 20);
            this.dbc_UnackedAlarms.TabIndex = 2;
            this.dbc_UnackedAlarms.Text = "Historize unacknowledged alarm counter";
            this.dbc_UnackedAlarms.DataChanged += new ArchestraEditorFramework.DataChangedEventHandler(this.dbc_UnackedAlarmsCheckBox_DataChanged);
            // 
            // dbc_UnackedAlarms_lock
            // 
            this.dbc_UnackedAlarms_lock.Attribute = "AlarmUnAckedCntTotal.Historized";
            this.dbc_UnackedAlarms_lock.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarms_lock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_UnackedAlarms_lock.Image = ((System.Drawing.Image)(resources.GetObject("dbc_UnackedAlarms_lock.Image")));
            this.dbc_UnackedAlarms_lock.Location = new System.Drawing.Point(344, 172);
            this.dbc_UnackedAlarms_lock.Name = "dbc_UnackedAlarms_lock";
            this.dbc_UnackedAlarms_lock.Size = new System.Drawing.Size(20, 20);
            this.dbc_UnackedAlarms_lock.TabIndex = 27;
            this.dbc_UnackedAlarms_lock.TabStop = false;
            // 
            // dbc_AlarmAggregationPanel
            // 
            this.dbc_AlarmAggregationPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.dbc_AlarmAggregationStateCheckBox,
            this.dbc_AlarmAggregationStateLock});
            this.dbc_AlarmAggregationPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_AlarmAggregationPanel.Location = new System.Drawing.Point(16, 476);
            this.dbc_AlarmAggregationPanel.Name = "dbc_AlarmAggregationPanel";
            this.dbc_AlarmAggregationPanel.Size = new System.Drawing.Size(lock24_14 - col2 + 25, 22);
            this.dbc_AlarmAggregationPanel.TabIndex = 18;
            this.dbc_AlarmAggregationPanel.Enabled = true;

            // dbc_AlarmAggregationCheckBox
            // 
            this.dbc_AlarmAggregationStateCheckBox.Attribute = "AlarmAggregationStateCmd";
            this.dbc_AlarmAggregationStateCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.dbc_AlarmAggregationStateCheckBox.Dictionary = null;
            this.dbc_AlarmAggregationStateCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.dbc_AlarmAggregationStateCheckBox.Name = "dbc_AlarmAggregationStateCheckBox";
            this.dbc_AlarmAggregationStateCheckBox.Size = new System.Drawing.Size(150, 20);
            this.dbc_AlarmAggregationStateCheckBox.TabIndex = 4;
            this.dbc_AlarmAggregationStateCheckBox.Text = "Aggregate Alarms";
            this.dbc_AlarmAggregationStateCheckBox.Enabled = true;

            // dbc_AlarmAggregationStateLock
            // 
            this.dbc_AlarmAggregationStateLock.Attribute = "AlarmAggregationStateCmd";
            this.dbc_AlarmAggregationStateLock.BackColor = System.Drawing.Color.Transparent;
            this.dbc_AlarmAggregationStateLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_AlarmAggregationStateLock.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_AlarmAggregationStateLock.Image = ((System.Drawing.Image)(resources.GetObject("dbc_AlarmAggregationStateLock.Image")));
            this.dbc_AlarmAggregationStateLock.Name = "dbc_AlarmAggregationStateLock";
            this.dbc_AlarmAggregationStateLock.Location = new System.Drawing.Point(150 + 5, 2);
            this.dbc_AlarmAggregationStateLock.Size = new System.Drawing.Size(20, 20);
            this.dbc_AlarmAggregationStateLock.TabIndex = 2;
            this.dbc_AlarmAggregationStateLock.TabStop = false;
            // 
            // dbc_UnackedAlarmsHistoryPanel
            // 
            this.dbc_UnackedAlarmsHistoryPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.dbc_UnackedAlarmsForceStorageLabel,
            this.dbc_UnackedAlarmsForceStorageEdit,
            this.dbc_UnackedAlarmsForceStorageLock,
            this.dbc_UnackedAlarmsForceStorageUnitsLabel,
            this.dbc_UnackedAlarmsValueLabel,
            this.dbc_UnackedAlarmsValueEdit,
            this.dbc_UnackedAlarmsValueLock,
            this.dbc_UnackedAlarmsValueUnitsLabel,
            this.dbc_UnackedAlarmsTrendHiLabel,
            this.dbc_UnackedAlarmsTrendHiEdit,
            this.dbc_UnackedAlarmsTrendHiLock,
            this.dbc_UnackedAlarmsTrendHiUnitsLabel,
            this.dbc_UnackedAlarmsTrendLoLabel,
            this.dbc_UnackedAlarmsTrendLoEdit,
            this.dbc_UnackedAlarmsTrendLoLock,
            this.dbc_UnackedAlarmsTrendLoUnitsLabel,
            this.dbc_UnackedAlarmsInterpolationTypeLabel,
            this.dbc_UnackedAlarmsInterpolationTypeComboBox,
            this.dbc_UnackedAlarmsInterpolationTypeLockIcon,
            this.dbc_UnackedAlarmsRolloverValueLabel,
            this.dbc_UnackedAlarmsRolloverValueTextBox,
            this.dbc_UnackedAlarmsRolloverValueLockIcon,
            this.dbc_UnackedAlarmsEnableSwingingDoorCheckBox,
            this.dbc_UnackedAlarmsEnableSwingingDoorLockIcon,
            this.dbc_UnackedAlarmsRateDeadBandPanel});
            this.dbc_UnackedAlarmsHistoryPanel.Location = new System.Drawing.Point(16, 192);
            this.dbc_UnackedAlarmsHistoryPanel.Name = "dbc_UnackedAlarmsHistoryPanel";
            this.dbc_UnackedAlarmsHistoryPanel.Size = new System.Drawing.Size(480, 136);
            this.dbc_UnackedAlarmsHistoryPanel.TabIndex = 2;
            // 
            // dbc_UnackedAlarmsForceStorageLabel
            // 
            this.dbc_UnackedAlarmsForceStorageLabel.Attribute = "AlarmUnAckedCntTotal.ForceStoragePeriod";
            this.dbc_UnackedAlarmsForceStorageLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsForceStorageLabel.Dictionary = null;
            this.dbc_UnackedAlarmsForceStorageLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_UnackedAlarmsForceStorageLabel.Location = new System.Drawing.Point(2, 2);
            this.dbc_UnackedAlarmsForceStorageLabel.Name = "dbc_UnackedAlarmsForceStorageLabel";
            this.dbc_UnackedAlarmsForceStorageLabel.PhraseID = "10300";
            this.dbc_UnackedAlarmsForceStorageLabel.Size = new System.Drawing.Size(111, 20);
            this.dbc_UnackedAlarmsForceStorageLabel.TabIndex = 0;
            this.dbc_UnackedAlarmsForceStorageLabel.Text = "Force storage period:";
            this.dbc_UnackedAlarmsForceStorageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_UnackedAlarmsForceStorageEdit
            // 
            this.dbc_UnackedAlarmsForceStorageEdit.Attribute = "AlarmUnAckedCntTotal.ForceStoragePeriod";
            this.dbc_UnackedAlarmsForceStorageEdit.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsForceStorageEdit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_UnackedAlarmsForceStorageEdit.Location = new System.Drawing.Point(120, 2);
            this.dbc_UnackedAlarmsForceStorageEdit.Name = "dbc_UnackedAlarmsForceStorageEdit";
            this.dbc_UnackedAlarmsForceStorageEdit.Size = new System.Drawing.Size(64, 21);
            this.dbc_UnackedAlarmsForceStorageEdit.TabIndex = 1;
            this.dbc_UnackedAlarmsForceStorageEdit.Text = "";
            // 
            // dbc_UnackedAlarmsForceStorageUnitsLabel
            // 
            this.dbc_UnackedAlarmsForceStorageUnitsLabel.Attribute = "AlarmUnAckedCntTotal.ForceStoragePeriod";
            this.dbc_UnackedAlarmsForceStorageUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsForceStorageUnitsLabel.Dictionary = null;
            this.dbc_UnackedAlarmsForceStorageUnitsLabel.Location = new System.Drawing.Point(192, 2);
            this.dbc_UnackedAlarmsForceStorageUnitsLabel.Name = "dbc_UnackedAlarmsForceStorageUnitsLabel";
            this.dbc_UnackedAlarmsForceStorageUnitsLabel.PhraseID = "10301";
            this.dbc_UnackedAlarmsForceStorageUnitsLabel.Size = new System.Drawing.Size(20, 20);
            this.dbc_UnackedAlarmsForceStorageUnitsLabel.TabIndex = 2;
            this.dbc_UnackedAlarmsForceStorageUnitsLabel.Text = "ms";
            this.dbc_UnackedAlarmsForceStorageUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_UnackedAlarmsForceStorageLock
            // 
            this.dbc_UnackedAlarmsForceStorageLock.Attribute = "AlarmUnAckedCntTotal.ForceStoragePeriod";
            this.dbc_UnackedAlarmsForceStorageLock.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsForceStorageLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_UnackedAlarmsForceStorageLock.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_UnackedAlarmsForceStorageLock.Image = ((System.Drawing.Image)(resources.GetObject("dbc_UnackedAlarmsForceStorageLock.Image")));
            this.dbc_UnackedAlarmsForceStorageLock.Location = new System.Drawing.Point(216, 2);
            this.dbc_UnackedAlarmsForceStorageLock.Name = "dbc_UnackedAlarmsForceStorageLock";
            this.dbc_UnackedAlarmsForceStorageLock.Size = new System.Drawing.Size(20, 20);
            this.dbc_UnackedAlarmsForceStorageLock.TabIndex = 2;
            this.dbc_UnackedAlarmsForceStorageLock.TabStop = false;
            // 
            // dbc_UnackedAlarmsValueLabel
            // 
            this.dbc_UnackedAlarmsValueLabel.Attribute = "AlarmUnAckedCntTotal.ValueDeadband";
            this.dbc_UnackedAlarmsValueLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsValueLabel.Dictionary = null;
            this.dbc_UnackedAlarmsValueLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_UnackedAlarmsValueLabel.Location = new System.Drawing.Point(2, 26);
            this.dbc_UnackedAlarmsValueLabel.Name = "dbc_UnackedAlarmsValueLabel";
            this.dbc_UnackedAlarmsValueLabel.PhraseID = "10304";
            this.dbc_UnackedAlarmsValueLabel.Size = new System.Drawing.Size(111, 20);
            this.dbc_UnackedAlarmsValueLabel.TabIndex = 0;
            this.dbc_UnackedAlarmsValueLabel.Text = "Value deadband:";
            this.dbc_UnackedAlarmsValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_UnackedAlarmsValueEdit
            // 
            this.dbc_UnackedAlarmsValueEdit.Attribute = "AlarmUnAckedCntTotal.ValueDeadband";
            this.dbc_UnackedAlarmsValueEdit.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsValueEdit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_UnackedAlarmsValueEdit.Location = new System.Drawing.Point(120, 26);
            this.dbc_UnackedAlarmsValueEdit.Name = "dbc_UnackedAlarmsValueEdit";
            this.dbc_UnackedAlarmsValueEdit.Size = new System.Drawing.Size(64, 21);
            this.dbc_UnackedAlarmsValueEdit.TabIndex = 5;
            this.dbc_UnackedAlarmsValueEdit.Text = "";
            // 
            // dbc_UnackedAlarmsValueUnitsLabel
            // 
            this.dbc_UnackedAlarmsValueUnitsLabel.Attribute = "AlarmUnAckedCntTotal.ValueDeadband";
            this.dbc_UnackedAlarmsValueUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsValueUnitsLabel.Dictionary = null;
            this.dbc_UnackedAlarmsValueUnitsLabel.Location = new System.Drawing.Point(192, 26);
            this.dbc_UnackedAlarmsValueUnitsLabel.Name = "dbc_UnackedAlarmsValueUnitsLabel";
            this.dbc_UnackedAlarmsValueUnitsLabel.PhraseID = "10305";
            this.dbc_UnackedAlarmsValueUnitsLabel.Size = new System.Drawing.Size(20, 20);
            this.dbc_UnackedAlarmsValueUnitsLabel.TabIndex = 2;
            this.dbc_UnackedAlarmsValueUnitsLabel.Text = "EU";
            this.dbc_UnackedAlarmsValueUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_UnackedAlarmsValueLock
            // 
            this.dbc_UnackedAlarmsValueLock.Attribute = "AlarmUnAckedCntTotal.ValueDeadband";
            this.dbc_UnackedAlarmsValueLock.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsValueLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_UnackedAlarmsValueLock.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_UnackedAlarmsValueLock.Image = ((System.Drawing.Image)(resources.GetObject("dbc_UnackedAlarmsValueLock.Image")));
            this.dbc_UnackedAlarmsValueLock.Location = new System.Drawing.Point(216, 26);
            this.dbc_UnackedAlarmsValueLock.Name = "dbc_UnackedAlarmsValueLock";
            this.dbc_UnackedAlarmsValueLock.Size = new System.Drawing.Size(20, 20);
            this.dbc_UnackedAlarmsValueLock.TabIndex = 2;
            this.dbc_UnackedAlarmsValueLock.TabStop = false;
            // 
            // dbc_UnackedAlarmsTrendHiLabel
            // 
            this.dbc_UnackedAlarmsTrendHiLabel.Attribute = "AlarmUnAckedCntTotal.TrendHi";
            this.dbc_UnackedAlarmsTrendHiLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsTrendHiLabel.Dictionary = null;
            this.dbc_UnackedAlarmsTrendHiLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_UnackedAlarmsTrendHiLabel.Location = new System.Drawing.Point(250, 2);
            this.dbc_UnackedAlarmsTrendHiLabel.Name = "dbc_UnackedAlarmsTrendHiLabel";
            this.dbc_UnackedAlarmsTrendHiLabel.PhraseID = "10302";
            this.dbc_UnackedAlarmsTrendHiLabel.Size = new System.Drawing.Size(80, 20);
            this.dbc_UnackedAlarmsTrendHiLabel.TabIndex = 0;
            this.dbc_UnackedAlarmsTrendHiLabel.Text = "Trend High:";
            this.dbc_UnackedAlarmsTrendHiLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_UnackedAlarmsTrendHiEdit
            // 
            this.dbc_UnackedAlarmsTrendHiEdit.Attribute = "AlarmUnAckedCntTotal.TrendHi";
            this.dbc_UnackedAlarmsTrendHiEdit.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsTrendHiEdit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_UnackedAlarmsTrendHiEdit.Location = new System.Drawing.Point(350, 2);
            this.dbc_UnackedAlarmsTrendHiEdit.Name = "dbc_UnackedAlarmsTrendHiEdit";
            this.dbc_UnackedAlarmsTrendHiEdit.Size = new System.Drawing.Size(64, 21);
            this.dbc_UnackedAlarmsTrendHiEdit.TabIndex = 3;
            this.dbc_UnackedAlarmsTrendHiEdit.Text = "";
            // 
            // dbc_UnackedAlarmsTrendHiUnitsLabel
            // 
            this.dbc_UnackedAlarmsTrendHiUnitsLabel.Attribute = "AlarmUnAckedCntTotal.TrendHi";
            this.dbc_UnackedAlarmsTrendHiUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsTrendHiUnitsLabel.Dictionary = null;
            this.dbc_UnackedAlarmsTrendHiUnitsLabel.Location = new System.Drawing.Point(424, 2);
            this.dbc_UnackedAlarmsTrendHiUnitsLabel.Name = "dbc_UnackedAlarmsTrendHiUnitsLabel";
            this.dbc_UnackedAlarmsTrendHiUnitsLabel.PhraseID = "10303";
            this.dbc_UnackedAlarmsTrendHiUnitsLabel.Size = new System.Drawing.Size(20, 20);
            this.dbc_UnackedAlarmsTrendHiUnitsLabel.TabIndex = 2;
            this.dbc_UnackedAlarmsTrendHiUnitsLabel.Text = "EU";
            this.dbc_UnackedAlarmsTrendHiUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_UnackedAlarmsTrendHiLock
            // 
            this.dbc_UnackedAlarmsTrendHiLock.Attribute = "AlarmUnAckedCntTotal.TrendHi";
            this.dbc_UnackedAlarmsTrendHiLock.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsTrendHiLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_UnackedAlarmsTrendHiLock.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_UnackedAlarmsTrendHiLock.Image = ((System.Drawing.Image)(resources.GetObject("dbc_UnackedAlarmsTrendHiLock.Image")));
            this.dbc_UnackedAlarmsTrendHiLock.Location = new System.Drawing.Point(448, 2);
            this.dbc_UnackedAlarmsTrendHiLock.Name = "dbc_UnackedAlarmsTrendHiLock";
            this.dbc_UnackedAlarmsTrendHiLock.Size = new System.Drawing.Size(20, 20);
            this.dbc_UnackedAlarmsTrendHiLock.TabIndex = 2;
            this.dbc_UnackedAlarmsTrendHiLock.TabStop = false;
            // 
            // dbc_UnackedAlarmsTrendLoLabel
            // 
            this.dbc_UnackedAlarmsTrendLoLabel.Attribute = "AlarmUnAckedCntTotal.TrendLo";
            this.dbc_UnackedAlarmsTrendLoLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsTrendLoLabel.Dictionary = null;
            this.dbc_UnackedAlarmsTrendLoLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_UnackedAlarmsTrendLoLabel.Location = new System.Drawing.Point(250, 26);
            this.dbc_UnackedAlarmsTrendLoLabel.Name = "dbc_UnackedAlarmsTrendLoLabel";
            this.dbc_UnackedAlarmsTrendLoLabel.PhraseID = "10306";
            this.dbc_UnackedAlarmsTrendLoLabel.Size = new System.Drawing.Size(82, 20);
            this.dbc_UnackedAlarmsTrendLoLabel.TabIndex = 1;
            this.dbc_UnackedAlarmsTrendLoLabel.Text = "Trend Low:";
            this.dbc_UnackedAlarmsTrendLoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_UnackedAlarmsTrendLoEdit
            // 
            this.dbc_UnackedAlarmsTrendLoEdit.Attribute = "AlarmUnAckedCntTotal.TrendLo";
            this.dbc_UnackedAlarmsTrendLoEdit.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsTrendLoEdit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_UnackedAlarmsTrendLoEdit.Location = new System.Drawing.Point(350, 26);
            this.dbc_UnackedAlarmsTrendLoEdit.Name = "dbc_UnackedAlarmsTrendLoEdit";
            this.dbc_UnackedAlarmsTrendLoEdit.Size = new System.Drawing.Size(64, 21);
            this.dbc_UnackedAlarmsTrendLoEdit.TabIndex = 7;
            this.dbc_UnackedAlarmsTrendLoEdit.Text = "";
            // 
            // dbc_UnackedAlarmsTrendLoUnitsLabel
            // 
            this.dbc_UnackedAlarmsTrendLoUnitsLabel.Attribute = "AlarmUnAckedCntTotal.TrendLo";
            this.dbc_UnackedAlarmsTrendLoUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsTrendLoUnitsLabel.Dictionary = null;
            this.dbc_UnackedAlarmsTrendLoUnitsLabel.Location = new System.Drawing.Point(424, 26);
            this.dbc_UnackedAlarmsTrendLoUnitsLabel.Name = "dbc_UnackedAlarmsTrendLoUnitsLabel";
            this.dbc_UnackedAlarmsTrendLoUnitsLabel.PhraseID = "10307";
            this.dbc_UnackedAlarmsTrendLoUnitsLabel.Size = new System.Drawing.Size(20, 20);
            this.dbc_UnackedAlarmsTrendLoUnitsLabel.TabIndex = 0;
            this.dbc_UnackedAlarmsTrendLoUnitsLabel.Text = "EU";
            this.dbc_UnackedAlarmsTrendLoUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_UnackedAlarmsTrendLoLock
            // 
            this.dbc_UnackedAlarmsTrendLoLock.Attribute = "AlarmUnAckedCntTotal.TrendLo";
            this.dbc_UnackedAlarmsTrendLoLock.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsTrendLoLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_UnackedAlarmsTrendLoLock.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_UnackedAlarmsTrendLoLock.Image = ((System.Drawing.Image)(resources.GetObject("dbc_UnackedAlarmsTrendLoLock.Image")));
            this.dbc_UnackedAlarmsTrendLoLock.Location = new System.Drawing.Point(448, 26);
            this.dbc_UnackedAlarmsTrendLoLock.Name = "dbc_UnackedAlarmsTrendLoLock";
            this.dbc_UnackedAlarmsTrendLoLock.Size = new System.Drawing.Size(20, 20);
            this.dbc_UnackedAlarmsTrendLoLock.TabIndex = 2;
            this.dbc_UnackedAlarmsTrendLoLock.TabStop = false;
            // 
            // dbc_UnackedAlarmsInterpolationTypeLabel
            // 
            this.dbc_UnackedAlarmsInterpolationTypeLabel.Attribute = "AlarmUnAckedCntTotal.InterpolationType";
            this.dbc_UnackedAlarmsInterpolationTypeLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsInterpolationTypeLabel.Dictionary = null;
            this.dbc_UnackedAlarmsInterpolationTypeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_UnackedAlarmsInterpolationTypeLabel.Location = new System.Drawing.Point((int)col0, (int)tickMarkRow);
            this.dbc_UnackedAlarmsInterpolationTypeLabel.Name = "dbc_UnackedAlarmsInterpolationTypeLabel";
            this.dbc_UnackedAlarmsInterpolationTypeLabel.PhraseID = "10308";
            this.dbc_UnackedAlarmsInterpolationTypeLabel.Size = new System.Drawing.Size(115, 25);
            this.dbc_UnackedAlarmsInterpolationTypeLabel.TabIndex = 2;
            this.dbc_UnackedAlarmsInterpolationTypeLabel.Text = "Interpolation Type:";
            this.dbc_UnackedAlarmsInterpolationTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_UnackedAlarmsInterpolationTypeComboBox
            // 
            this.dbc_UnackedAlarmsInterpolationTypeComboBox.Attribute = "AlarmUnAckedCntTotal.InterpolationType";
            this.dbc_UnackedAlarmsInterpolationTypeComboBox.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsInterpolationTypeComboBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_UnackedAlarmsInterpolationTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dbc_UnackedAlarmsInterpolationTypeComboBox.Location = new System.Drawing.Point((int)editCol, (int)tickMarkRow);
            this.dbc_UnackedAlarmsInterpolationTypeComboBox.Name = "dbc_UnackedAlarmsInterpolationTypeComboBox";
            this.dbc_UnackedAlarmsInterpolationTypeComboBox.Size = new System.Drawing.Size(95, 20);
            this.dbc_UnackedAlarmsInterpolationTypeComboBox.TabIndex = 9;
            // 
            // dbc_UnackedAlarmsInterpolationTypeLockIcon
            // 
            this.dbc_UnackedAlarmsInterpolationTypeLockIcon.Attribute = "AlarmUnAckedCntTotal.InterpolationType";
            this.dbc_UnackedAlarmsInterpolationTypeLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsInterpolationTypeLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_UnackedAlarmsInterpolationTypeLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_UnackedAlarmsInterpolationTypeLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("dbc_UnackedAlarmsInterpolationTypeLockIcon.Image")));
            this.dbc_UnackedAlarmsInterpolationTypeLockIcon.Location = new System.Drawing.Point((int)lockCol, (int)tickMarkRow);
            this.dbc_UnackedAlarmsInterpolationTypeLockIcon.Name = "dbc_UnackedAlarmsInterpolationTypeLockIcon";
            this.dbc_UnackedAlarmsInterpolationTypeLockIcon.Size = new System.Drawing.Size(20, 20);
            this.dbc_UnackedAlarmsInterpolationTypeLockIcon.TabIndex = 2;
            this.dbc_UnackedAlarmsInterpolationTypeLockIcon.TabStop = false;
            // 
            // dbc_UnackedAlarmsRolloverValueLabel
            // 
            this.dbc_UnackedAlarmsRolloverValueLabel.Attribute = "AlarmUnAckedCntTotal.RolloverValue";
            this.dbc_UnackedAlarmsRolloverValueLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsRolloverValueLabel.Dictionary = null;
            this.dbc_UnackedAlarmsRolloverValueLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_UnackedAlarmsRolloverValueLabel.Location = new System.Drawing.Point((int)col0, (int)rolloverRow);
            this.dbc_UnackedAlarmsRolloverValueLabel.Name = "dbc_UnackedAlarmsRolloverValueLabel";
            this.dbc_UnackedAlarmsRolloverValueLabel.PhraseID = "10310";
            this.dbc_UnackedAlarmsRolloverValueLabel.Size = new System.Drawing.Size(88, 20);
            this.dbc_UnackedAlarmsRolloverValueLabel.TabIndex = 2;
            this.dbc_UnackedAlarmsRolloverValueLabel.Text = "Rollover Value:";
            this.dbc_UnackedAlarmsRolloverValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_UnackedAlarmsRolloverValueTextBox
            // 
            this.dbc_UnackedAlarmsRolloverValueTextBox.Attribute = "AlarmUnAckedCntTotal.RolloverValue";
            this.dbc_UnackedAlarmsRolloverValueTextBox.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsRolloverValueTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_UnackedAlarmsRolloverValueTextBox.Location = new System.Drawing.Point((int)editCol, (int)rolloverRow);
            this.dbc_UnackedAlarmsRolloverValueTextBox.MaxLength = 0;
            this.dbc_UnackedAlarmsRolloverValueTextBox.Name = "dbc_UnackedAlarmsRolloverValueTextBox";
            this.dbc_UnackedAlarmsRolloverValueTextBox.Size = new System.Drawing.Size(64, 21);
            this.dbc_UnackedAlarmsRolloverValueTextBox.TabIndex = 13;
            this.dbc_UnackedAlarmsRolloverValueTextBox.Text = "";
            // 
            // dbc_UnackedAlarmsRolloverValueLockIcon
            // 
            this.dbc_UnackedAlarmsRolloverValueLockIcon.Attribute = "AlarmUnAckedCntTotal.RolloverValue";
            this.dbc_UnackedAlarmsRolloverValueLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsRolloverValueLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_UnackedAlarmsRolloverValueLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_UnackedAlarmsRolloverValueLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("dbc_UnackedAlarmsRolloverValueLockIcon.Image")));
            this.dbc_UnackedAlarmsRolloverValueLockIcon.Location = new System.Drawing.Point((int)lockCol, (int)rolloverRow);
            this.dbc_UnackedAlarmsRolloverValueLockIcon.Name = "dbc_UnackedAlarmsRolloverValueLockIcon";
            this.dbc_UnackedAlarmsRolloverValueLockIcon.Size = new System.Drawing.Size(20, 20);
            this.dbc_UnackedAlarmsRolloverValueLockIcon.TabIndex = 2;
            this.dbc_UnackedAlarmsRolloverValueLockIcon.TabStop = false;
            // 
            // dbc_UnackedAlarmsEnableSwingingDoorCheckBox
            // 
            this.dbc_UnackedAlarmsEnableSwingingDoorCheckBox.Attribute = "AlarmUnAckedCntTotal.EnableSwingingDoor";
            this.dbc_UnackedAlarmsEnableSwingingDoorCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsEnableSwingingDoorCheckBox.Dictionary = null;
            this.dbc_UnackedAlarmsEnableSwingingDoorCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.dbc_UnackedAlarmsEnableSwingingDoorCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_UnackedAlarmsEnableSwingingDoorCheckBox.Location = new System.Drawing.Point(col2, (int)rolloverRow);
            this.dbc_UnackedAlarmsEnableSwingingDoorCheckBox.Name = "dbc_UnackedAlarmsEnableSwingingDoorCheckBox";
            this.dbc_UnackedAlarmsEnableSwingingDoorCheckBox.PhraseID = "10311";
            this.dbc_UnackedAlarmsEnableSwingingDoorCheckBox.Size = new System.Drawing.Size(150, 20);
            this.dbc_UnackedAlarmsEnableSwingingDoorCheckBox.TabIndex = 15;
            this.dbc_UnackedAlarmsEnableSwingingDoorCheckBox.Text = "Enable Swinging Door";
            this.dbc_UnackedAlarmsEnableSwingingDoorCheckBox.DataChanged += new ArchestraEditorFramework.DataChangedEventHandler(this.dbc_UnackedAlarmsEnableSwingingDoorCheckBox_DataChanged);
            // 
            // dbc_UnackedAlarmsEnableSwingingDoorLockIcon
            // 
            this.dbc_UnackedAlarmsEnableSwingingDoorLockIcon.Attribute = "AlarmUnAckedCntTotal.EnableSwingingDoor";
            this.dbc_UnackedAlarmsEnableSwingingDoorLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsEnableSwingingDoorLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_UnackedAlarmsEnableSwingingDoorLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_UnackedAlarmsEnableSwingingDoorLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("dbc_UnackedAlarmsEnableSwingingDoorLockIcon.Image")));
            this.dbc_UnackedAlarmsEnableSwingingDoorLockIcon.Location = new System.Drawing.Point((int)(lock24_14), (int)rolloverRow);
            this.dbc_UnackedAlarmsEnableSwingingDoorLockIcon.Name = "dbc_UnackedAlarmsEnableSwingingDoorLockIcon";
            this.dbc_UnackedAlarmsEnableSwingingDoorLockIcon.Size = new System.Drawing.Size(20, 20);
            this.dbc_UnackedAlarmsEnableSwingingDoorLockIcon.TabIndex = 2;
            this.dbc_UnackedAlarmsEnableSwingingDoorLockIcon.TabStop = false;
            // 
            // dbc_UnackedAlarmsRateDeadBandPanel
            // 
            this.dbc_UnackedAlarmsRateDeadBandPanel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsRateDeadBandPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.dbc_UnackedAlarmsRateDeadBandLabel,
            this.dbc_UnackedAlarmsRateDeadBandTextBox,
            this.dbc_UnackedAlarmsRateDeadBandUnitsLabel,
            this.dbc_UnackedAlarmsRateDeadBandLockIcon});
            this.dbc_UnackedAlarmsRateDeadBandPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_UnackedAlarmsRateDeadBandPanel.Location = new System.Drawing.Point(col2, (int)swingDoorRow);
            this.dbc_UnackedAlarmsRateDeadBandPanel.Name = "dbc_UnackedAlarmsRateDeadBandPanel";
            this.dbc_UnackedAlarmsRateDeadBandPanel.Size = new System.Drawing.Size(lock24_14 - col2 + 25, 22);
            this.dbc_UnackedAlarmsRateDeadBandPanel.TabIndex = 17;
            // 
            // dbc_UnackedAlarmsRateDeadBandLabel
            // 
            this.dbc_UnackedAlarmsRateDeadBandLabel.Attribute = "AlarmUnAckedCntTotal.RateDeadBand";
            this.dbc_UnackedAlarmsRateDeadBandLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsRateDeadBandLabel.Dictionary = null;
            this.dbc_UnackedAlarmsRateDeadBandLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_UnackedAlarmsRateDeadBandLabel.Location = new System.Drawing.Point(0, 0);
            this.dbc_UnackedAlarmsRateDeadBandLabel.Name = "dbc_UnackedAlarmsRateDeadBandLabel";
            this.dbc_UnackedAlarmsRateDeadBandLabel.PhraseID = "10312";
            this.dbc_UnackedAlarmsRateDeadBandLabel.Size = new System.Drawing.Size(88, 20);
            this.dbc_UnackedAlarmsRateDeadBandLabel.TabIndex = 2;
            this.dbc_UnackedAlarmsRateDeadBandLabel.Text = "Rate DeadBand:";
            this.dbc_UnackedAlarmsRateDeadBandLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_UnackedAlarmsRateDeadBandTextBox
            // 
            this.dbc_UnackedAlarmsRateDeadBandTextBox.Attribute = "AlarmUnAckedCntTotal.RateDeadBand";
            this.dbc_UnackedAlarmsRateDeadBandTextBox.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsRateDeadBandTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_UnackedAlarmsRateDeadBandTextBox.Location = new System.Drawing.Point(units24 - col2, 0);
            this.dbc_UnackedAlarmsRateDeadBandTextBox.MaxLength = 0;
            this.dbc_UnackedAlarmsRateDeadBandTextBox.Name = "dbc_UnackedAlarmsRateDeadBandTextBox";
            this.dbc_UnackedAlarmsRateDeadBandTextBox.Size = new System.Drawing.Size(64, 21);
            this.dbc_UnackedAlarmsRateDeadBandTextBox.TabIndex = 19;
            this.dbc_UnackedAlarmsRateDeadBandTextBox.Text = "";
            // 
            // dbc_UnackedAlarmsRateDeadBandUnitsLabel
            // 
            this.dbc_UnackedAlarmsRateDeadBandUnitsLabel.Attribute = "AlarmUnAckedCntTotal.RateDeadBand";
            this.dbc_UnackedAlarmsRateDeadBandUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsRateDeadBandUnitsLabel.Dictionary = null;
            this.dbc_UnackedAlarmsRateDeadBandUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_UnackedAlarmsRateDeadBandUnitsLabel.Location = new System.Drawing.Point(lock24 - col2, 0);
            this.dbc_UnackedAlarmsRateDeadBandUnitsLabel.Name = "dbc_UnackedAlarmsRateDeadBandUnitsLabel";
            this.dbc_UnackedAlarmsRateDeadBandUnitsLabel.PhraseID = "10313";
            this.dbc_UnackedAlarmsRateDeadBandUnitsLabel.Size = new System.Drawing.Size(16, 16);
            this.dbc_UnackedAlarmsRateDeadBandUnitsLabel.TabIndex = 2;
            this.dbc_UnackedAlarmsRateDeadBandUnitsLabel.Text = "%";
            this.dbc_UnackedAlarmsRateDeadBandUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_UnackedAlarmsRateDeadBandLockIcon
            // 
            this.dbc_UnackedAlarmsRateDeadBandLockIcon.Attribute = "AlarmUnAckedCntTotal.RateDeadBand";
            this.dbc_UnackedAlarmsRateDeadBandLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.dbc_UnackedAlarmsRateDeadBandLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_UnackedAlarmsRateDeadBandLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_UnackedAlarmsRateDeadBandLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("dbc_UnackedAlarmsRateDeadBandLockIcon.Image")));
            this.dbc_UnackedAlarmsRateDeadBandLockIcon.Location = new System.Drawing.Point(lock24_14 - col2, 0);
            this.dbc_UnackedAlarmsRateDeadBandLockIcon.Name = "dbc_UnackedAlarmsRateDeadBandLockIcon";
            this.dbc_UnackedAlarmsRateDeadBandLockIcon.Size = new System.Drawing.Size(20, 20);
            this.dbc_UnackedAlarmsRateDeadBandLockIcon.TabIndex = 2;
            this.dbc_UnackedAlarmsRateDeadBandLockIcon.TabStop = false;
            // 
            // dbc_DSAlarms
            // 
            this.dbc_DSAlarms.Attribute = "AlarmDSCntTotal.Historized";
            this.dbc_DSAlarms.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarms.Dictionary = null;
            this.dbc_DSAlarms.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.dbc_DSAlarms.Location = new System.Drawing.Point(16, 320);
            this.dbc_DSAlarms.Name = "dbc_DSAlarms";
            this.dbc_DSAlarms.PhraseID = "10004";
            this.dbc_DSAlarms.Size = new System.Drawing.Size(328, 20);
            this.dbc_DSAlarms.TabIndex = 3;
            this.dbc_DSAlarms.Text = "Historize disabled (or silenced) alarm counter";
            this.dbc_DSAlarms.DataChanged += new ArchestraEditorFramework.DataChangedEventHandler(this.dbc_DSAlarmsCheckBox_DataChanged);
            // 
            // dbc_DSAlarms_lock
            // 
            this.dbc_DSAlarms_lock.Attribute = "AlarmDSCntTotal.Historized";
            this.dbc_DSAlarms_lock.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarms_lock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_DSAlarms_lock.Image = ((System.Drawing.Image)(resources.GetObject("dbc_DSAlarms_lock.Image")));
            this.dbc_DSAlarms_lock.Location = new System.Drawing.Point(344, 320);
            this.dbc_DSAlarms_lock.Name = "dbc_DSAlarms_lock";
            this.dbc_DSAlarms_lock.Size = new System.Drawing.Size(20, 20);
            this.dbc_DSAlarms_lock.TabIndex = 37;
            this.dbc_DSAlarms_lock.TabStop = false;
            // 
            // dbc_DSAlarmsHistoryPanel
            // 
            this.dbc_DSAlarmsHistoryPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.dbc_DSAlarmsForceStorageLabel,
            this.dbc_DSAlarmsForceStorageEdit,
            this.dbc_DSAlarmsForceStorageLock,
            this.dbc_DSAlarmsForceStorageUnitsLabel,
            this.dbc_DSAlarmsValueLabel,
            this.dbc_DSAlarmsValueEdit,
            this.dbc_DSAlarmsValueLock,
            this.dbc_DSAlarmsValueUnitsLabel,
            this.dbc_DSAlarmsTrendHiLabel,
            this.dbc_DSAlarmsTrendHiEdit,
            this.dbc_DSAlarmsTrendHiLock,
            this.dbc_DSAlarmsTrendHiUnitsLabel,
            this.dbc_DSAlarmsTrendLoLabel,
            this.dbc_DSAlarmsTrendLoEdit,
            this.dbc_DSAlarmsTrendLoLock,
            this.dbc_DSAlarmsTrendLoUnitsLabel,
            this.dbc_DSAlarmsInterpolationTypeLabel,
            this.dbc_DSAlarmsInterpolationTypeComboBox,
            this.dbc_DSAlarmsInterpolationTypeLockIcon,
            this.dbc_DSAlarmsRolloverValueLabel,
            this.dbc_DSAlarmsRolloverValueTextBox,
            this.dbc_DSAlarmsRolloverValueLockIcon,
            this.dbc_DSAlarmsEnableSwingingDoorCheckBox,
            this.dbc_DSAlarmsEnableSwingingDoorLockIcon,
            this.dbc_DSAlarmsRateDeadBandPanel});
            this.dbc_DSAlarmsHistoryPanel.Location = new System.Drawing.Point(16, 340);
            this.dbc_DSAlarmsHistoryPanel.Name = "dbc_DSAlarmsHistoryPanel";
            this.dbc_DSAlarmsHistoryPanel.Size = new System.Drawing.Size(480, 136);
            this.dbc_DSAlarmsHistoryPanel.TabIndex = 3;
            // 
            // dbc_DSAlarmsForceStorageLabel
            // 
            this.dbc_DSAlarmsForceStorageLabel.Attribute = "AlarmDSCntTotal.ForceStoragePeriod";
            this.dbc_DSAlarmsForceStorageLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsForceStorageLabel.Dictionary = null;
            this.dbc_DSAlarmsForceStorageLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_DSAlarmsForceStorageLabel.Location = new System.Drawing.Point(2, 2);
            this.dbc_DSAlarmsForceStorageLabel.Name = "dbc_DSAlarmsForceStorageLabel";
            this.dbc_DSAlarmsForceStorageLabel.PhraseID = "10200";
            this.dbc_DSAlarmsForceStorageLabel.Size = new System.Drawing.Size(111, 20);
            this.dbc_DSAlarmsForceStorageLabel.TabIndex = 0;
            this.dbc_DSAlarmsForceStorageLabel.Text = "Force storage period:";
            this.dbc_DSAlarmsForceStorageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_DSAlarmsForceStorageEdit
            // 
            this.dbc_DSAlarmsForceStorageEdit.Attribute = "AlarmDSCntTotal.ForceStoragePeriod";
            this.dbc_DSAlarmsForceStorageEdit.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsForceStorageEdit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_DSAlarmsForceStorageEdit.Location = new System.Drawing.Point(120, 2);
            this.dbc_DSAlarmsForceStorageEdit.Name = "dbc_DSAlarmsForceStorageEdit";
            this.dbc_DSAlarmsForceStorageEdit.Size = new System.Drawing.Size(64, 21);
            this.dbc_DSAlarmsForceStorageEdit.TabIndex = 1;
            this.dbc_DSAlarmsForceStorageEdit.Text = "";
            // 
            // dbc_DSAlarmsForceStorageUnitsLabel
            // 
            this.dbc_DSAlarmsForceStorageUnitsLabel.Attribute = "AlarmDSCntTotal.ForceStoragePeriod";
            this.dbc_DSAlarmsForceStorageUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsForceStorageUnitsLabel.Dictionary = null;
            this.dbc_DSAlarmsForceStorageUnitsLabel.Location = new System.Drawing.Point(192, 2);
            this.dbc_DSAlarmsForceStorageUnitsLabel.Name = "dbc_DSAlarmsForceStorageUnitsLabel";
            this.dbc_DSAlarmsForceStorageUnitsLabel.PhraseID = "10201";
            this.dbc_DSAlarmsForceStorageUnitsLabel.Size = new System.Drawing.Size(20, 20);
            this.dbc_DSAlarmsForceStorageUnitsLabel.TabIndex = 2;
            this.dbc_DSAlarmsForceStorageUnitsLabel.Text = "ms";
            this.dbc_DSAlarmsForceStorageUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_DSAlarmsForceStorageLock
            // 
            this.dbc_DSAlarmsForceStorageLock.Attribute = "AlarmDSCntTotal.ForceStoragePeriod";
            this.dbc_DSAlarmsForceStorageLock.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsForceStorageLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_DSAlarmsForceStorageLock.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_DSAlarmsForceStorageLock.Image = ((System.Drawing.Image)(resources.GetObject("dbc_DSAlarmsForceStorageLock.Image")));
            this.dbc_DSAlarmsForceStorageLock.Location = new System.Drawing.Point(216, 2);
            this.dbc_DSAlarmsForceStorageLock.Name = "dbc_DSAlarmsForceStorageLock";
            this.dbc_DSAlarmsForceStorageLock.Size = new System.Drawing.Size(20, 20);
            this.dbc_DSAlarmsForceStorageLock.TabIndex = 2;
            this.dbc_DSAlarmsForceStorageLock.TabStop = false;
            // 
            // dbc_DSAlarmsValueLabel
            // 
            this.dbc_DSAlarmsValueLabel.Attribute = "AlarmDSCntTotal.ValueDeadband";
            this.dbc_DSAlarmsValueLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsValueLabel.Dictionary = null;
            this.dbc_DSAlarmsValueLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_DSAlarmsValueLabel.Location = new System.Drawing.Point(2, 26);
            this.dbc_DSAlarmsValueLabel.Name = "dbc_DSAlarmsValueLabel";
            this.dbc_DSAlarmsValueLabel.PhraseID = "10204";
            this.dbc_DSAlarmsValueLabel.Size = new System.Drawing.Size(111, 20);
            this.dbc_DSAlarmsValueLabel.TabIndex = 0;
            this.dbc_DSAlarmsValueLabel.Text = "Value deadband:";
            this.dbc_DSAlarmsValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_DSAlarmsValueEdit
            // 
            this.dbc_DSAlarmsValueEdit.Attribute = "AlarmDSCntTotal.ValueDeadband";
            this.dbc_DSAlarmsValueEdit.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsValueEdit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_DSAlarmsValueEdit.Location = new System.Drawing.Point(120, 26);
            this.dbc_DSAlarmsValueEdit.Name = "dbc_DSAlarmsValueEdit";
            this.dbc_DSAlarmsValueEdit.Size = new System.Drawing.Size(64, 21);
            this.dbc_DSAlarmsValueEdit.TabIndex = 5;
            this.dbc_DSAlarmsValueEdit.Text = "";
            // 
            // dbc_DSAlarmsValueUnitsLabel
            // 
            this.dbc_DSAlarmsValueUnitsLabel.Attribute = "AlarmDSCntTotal.ValueDeadband";
            this.dbc_DSAlarmsValueUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsValueUnitsLabel.Dictionary = null;
            this.dbc_DSAlarmsValueUnitsLabel.Location = new System.Drawing.Point(192, 27);
            this.dbc_DSAlarmsValueUnitsLabel.Name = "dbc_DSAlarmsValueUnitsLabel";
            this.dbc_DSAlarmsValueUnitsLabel.PhraseID = "10205";
            this.dbc_DSAlarmsValueUnitsLabel.Size = new System.Drawing.Size(20, 20);
            this.dbc_DSAlarmsValueUnitsLabel.TabIndex = 2;
            this.dbc_DSAlarmsValueUnitsLabel.Text = "EU";
            this.dbc_DSAlarmsValueUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_DSAlarmsValueLock
            // 
            this.dbc_DSAlarmsValueLock.Attribute = "AlarmDSCntTotal.ValueDeadband";
            this.dbc_DSAlarmsValueLock.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsValueLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_DSAlarmsValueLock.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_DSAlarmsValueLock.Image = ((System.Drawing.Image)(resources.GetObject("dbc_DSAlarmsValueLock.Image")));
            this.dbc_DSAlarmsValueLock.Location = new System.Drawing.Point(216, 26);
            this.dbc_DSAlarmsValueLock.Name = "dbc_DSAlarmsValueLock";
            this.dbc_DSAlarmsValueLock.Size = new System.Drawing.Size(20, 20);
            this.dbc_DSAlarmsValueLock.TabIndex = 2;
            this.dbc_DSAlarmsValueLock.TabStop = false;
            // 
            // dbc_DSAlarmsTrendHiLabel
            // 
            this.dbc_DSAlarmsTrendHiLabel.Attribute = "AlarmDSCntTotal.TrendHi";
            this.dbc_DSAlarmsTrendHiLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsTrendHiLabel.Dictionary = null;
            this.dbc_DSAlarmsTrendHiLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_DSAlarmsTrendHiLabel.Location = new System.Drawing.Point(250, 2);
            this.dbc_DSAlarmsTrendHiLabel.Name = "dbc_DSAlarmsTrendHiLabel";
            this.dbc_DSAlarmsTrendHiLabel.PhraseID = "10202";
            this.dbc_DSAlarmsTrendHiLabel.Size = new System.Drawing.Size(80, 20);
            this.dbc_DSAlarmsTrendHiLabel.TabIndex = 0;
            this.dbc_DSAlarmsTrendHiLabel.Text = "Trend High:";
            this.dbc_DSAlarmsTrendHiLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_DSAlarmsTrendHiEdit
            // 
            this.dbc_DSAlarmsTrendHiEdit.Attribute = "AlarmDSCntTotal.TrendHi";
            this.dbc_DSAlarmsTrendHiEdit.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsTrendHiEdit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_DSAlarmsTrendHiEdit.Location = new System.Drawing.Point(350, 2);
            this.dbc_DSAlarmsTrendHiEdit.Name = "dbc_DSAlarmsTrendHiEdit";
            this.dbc_DSAlarmsTrendHiEdit.Size = new System.Drawing.Size(64, 21);
            this.dbc_DSAlarmsTrendHiEdit.TabIndex = 3;
            this.dbc_DSAlarmsTrendHiEdit.Text = "";
            // 
            // dbc_DSAlarmsTrendHiUnitsLabel
            // 
            this.dbc_DSAlarmsTrendHiUnitsLabel.Attribute = "AlarmDSCntTotal.TrendHi";
            this.dbc_DSAlarmsTrendHiUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsTrendHiUnitsLabel.Dictionary = null;
            this.dbc_DSAlarmsTrendHiUnitsLabel.Location = new System.Drawing.Point(424, 2);
            this.dbc_DSAlarmsTrendHiUnitsLabel.Name = "dbc_DSAlarmsTrendHiUnitsLabel";
            this.dbc_DSAlarmsTrendHiUnitsLabel.PhraseID = "10203";
            this.dbc_DSAlarmsTrendHiUnitsLabel.Size = new System.Drawing.Size(20, 20);
            this.dbc_DSAlarmsTrendHiUnitsLabel.TabIndex = 2;
            this.dbc_DSAlarmsTrendHiUnitsLabel.Text = "EU";
            this.dbc_DSAlarmsTrendHiUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_DSAlarmsTrendHiLock
            // 
            this.dbc_DSAlarmsTrendHiLock.Attribute = "AlarmDSCntTotal.TrendHi";
            this.dbc_DSAlarmsTrendHiLock.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsTrendHiLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_DSAlarmsTrendHiLock.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_DSAlarmsTrendHiLock.Image = ((System.Drawing.Image)(resources.GetObject("dbc_DSAlarmsTrendHiLock.Image")));
            this.dbc_DSAlarmsTrendHiLock.Location = new System.Drawing.Point(448, 2);
            this.dbc_DSAlarmsTrendHiLock.Name = "dbc_DSAlarmsTrendHiLock";
            this.dbc_DSAlarmsTrendHiLock.Size = new System.Drawing.Size(20, 20);
            this.dbc_DSAlarmsTrendHiLock.TabIndex = 2;
            this.dbc_DSAlarmsTrendHiLock.TabStop = false;
            // 
            // dbc_DSAlarmsTrendLoLabel
            // 
            this.dbc_DSAlarmsTrendLoLabel.Attribute = "AlarmDSCntTotal.TrendLo";
            this.dbc_DSAlarmsTrendLoLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsTrendLoLabel.Dictionary = null;
            this.dbc_DSAlarmsTrendLoLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_DSAlarmsTrendLoLabel.Location = new System.Drawing.Point(250, 26);
            this.dbc_DSAlarmsTrendLoLabel.Name = "dbc_DSAlarmsTrendLoLabel";
            this.dbc_DSAlarmsTrendLoLabel.PhraseID = "10206";
            this.dbc_DSAlarmsTrendLoLabel.Size = new System.Drawing.Size(82, 20);
            this.dbc_DSAlarmsTrendLoLabel.TabIndex = 0;
            this.dbc_DSAlarmsTrendLoLabel.Text = "Trend Low:";
            this.dbc_DSAlarmsTrendLoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_DSAlarmsTrendLoEdit
            // 
            this.dbc_DSAlarmsTrendLoEdit.Attribute = "AlarmDSCntTotal.TrendLo";
            this.dbc_DSAlarmsTrendLoEdit.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsTrendLoEdit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_DSAlarmsTrendLoEdit.Location = new System.Drawing.Point(350, 26);
            this.dbc_DSAlarmsTrendLoEdit.Name = "dbc_DSAlarmsTrendLoEdit";
            this.dbc_DSAlarmsTrendLoEdit.Size = new System.Drawing.Size(64, 21);
            this.dbc_DSAlarmsTrendLoEdit.TabIndex = 7;
            this.dbc_DSAlarmsTrendLoEdit.Text = "";
            // 
            // dbc_DSAlarmsTrendLoUnitsLabel
            // 
            this.dbc_DSAlarmsTrendLoUnitsLabel.Attribute = "AlarmDSCntTotal.TrendLo";
            this.dbc_DSAlarmsTrendLoUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsTrendLoUnitsLabel.Dictionary = null;
            this.dbc_DSAlarmsTrendLoUnitsLabel.Location = new System.Drawing.Point(424, 26);
            this.dbc_DSAlarmsTrendLoUnitsLabel.Name = "dbc_DSAlarmsTrendLoUnitsLabel";
            this.dbc_DSAlarmsTrendLoUnitsLabel.PhraseID = "10207";
            this.dbc_DSAlarmsTrendLoUnitsLabel.Size = new System.Drawing.Size(20, 20);
            this.dbc_DSAlarmsTrendLoUnitsLabel.TabIndex = 2;
            this.dbc_DSAlarmsTrendLoUnitsLabel.Text = "EU";
            this.dbc_DSAlarmsTrendLoUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_DSAlarmsTrendLoLock
            // 
            this.dbc_DSAlarmsTrendLoLock.Attribute = "AlarmDSCntTotal.TrendLo";
            this.dbc_DSAlarmsTrendLoLock.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsTrendLoLock.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_DSAlarmsTrendLoLock.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_DSAlarmsTrendLoLock.Image = ((System.Drawing.Image)(resources.GetObject("dbc_DSAlarmsTrendLoLock.Image")));
            this.dbc_DSAlarmsTrendLoLock.Location = new System.Drawing.Point(448, 26);
            this.dbc_DSAlarmsTrendLoLock.Name = "dbc_DSAlarmsTrendLoLock";
            this.dbc_DSAlarmsTrendLoLock.Size = new System.Drawing.Size(20, 20);
            this.dbc_DSAlarmsTrendLoLock.TabIndex = 2;
            this.dbc_DSAlarmsTrendLoLock.TabStop = false;
            // 
            // dbc_DSAlarmsInterpolationTypeLabel
            // 
            this.dbc_DSAlarmsInterpolationTypeLabel.Attribute = "AlarmDSCntTotal.InterpolationType";
            this.dbc_DSAlarmsInterpolationTypeLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsInterpolationTypeLabel.Dictionary = null;
            this.dbc_DSAlarmsInterpolationTypeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_DSAlarmsInterpolationTypeLabel.Location = new System.Drawing.Point((int)col0, (int)tickMarkRow);
            this.dbc_DSAlarmsInterpolationTypeLabel.Name = "dbc_DSAlarmsInterpolationTypeLabel";
            this.dbc_DSAlarmsInterpolationTypeLabel.PhraseID = "10308";
            this.dbc_DSAlarmsInterpolationTypeLabel.Size = new System.Drawing.Size(115, 25);
            this.dbc_DSAlarmsInterpolationTypeLabel.TabIndex = 2;
            this.dbc_DSAlarmsInterpolationTypeLabel.Text = "Interpolation Type:";
            this.dbc_DSAlarmsInterpolationTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_DSAlarmsInterpolationTypeComboBox
            // 
            this.dbc_DSAlarmsInterpolationTypeComboBox.Attribute = "AlarmDSCntTotal.InterpolationType";
            this.dbc_DSAlarmsInterpolationTypeComboBox.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsInterpolationTypeComboBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_DSAlarmsInterpolationTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dbc_DSAlarmsInterpolationTypeComboBox.Location = new System.Drawing.Point((int)editCol, (int)tickMarkRow);
            this.dbc_DSAlarmsInterpolationTypeComboBox.Name = "dbc_DSAlarmsInterpolationTypeComboBox";
            this.dbc_DSAlarmsInterpolationTypeComboBox.Size = new System.Drawing.Size(95, 20);
            this.dbc_DSAlarmsInterpolationTypeComboBox.TabIndex = 9;
            // 
            // dbc_DSAlarmsInterpolationTypeLockIcon
            // 
            this.dbc_DSAlarmsInterpolationTypeLockIcon.Attribute = "AlarmDSCntTotal.InterpolationType";
            this.dbc_DSAlarmsInterpolationTypeLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsInterpolationTypeLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_DSAlarmsInterpolationTypeLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_DSAlarmsInterpolationTypeLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("dbc_DSAlarmsInterpolationTypeLockIcon.Image")));
            this.dbc_DSAlarmsInterpolationTypeLockIcon.Location = new System.Drawing.Point((int)lockCol, (int)tickMarkRow);
            this.dbc_DSAlarmsInterpolationTypeLockIcon.Name = "dbc_DSAlarmsInterpolationTypeLockIcon";
            this.dbc_DSAlarmsInterpolationTypeLockIcon.Size = new System.Drawing.Size(20, 20);
            this.dbc_DSAlarmsInterpolationTypeLockIcon.TabIndex = 2;
            this.dbc_DSAlarmsInterpolationTypeLockIcon.TabStop = false;
            // 
            // dbc_DSAlarmsRolloverValueLabel
            // 
            this.dbc_DSAlarmsRolloverValueLabel.Attribute = "AlarmDSCntTotal.RolloverValue";
            this.dbc_DSAlarmsRolloverValueLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsRolloverValueLabel.Dictionary = null;
            this.dbc_DSAlarmsRolloverValueLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_DSAlarmsRolloverValueLabel.Location = new System.Drawing.Point((int)col0, (int)rolloverRow);
            this.dbc_DSAlarmsRolloverValueLabel.Name = "dbc_DSAlarmsRolloverValueLabel";
            this.dbc_DSAlarmsRolloverValueLabel.PhraseID = "10310";
            this.dbc_DSAlarmsRolloverValueLabel.Size = new System.Drawing.Size(88, 20);
            this.dbc_DSAlarmsRolloverValueLabel.TabIndex = 2;
            this.dbc_DSAlarmsRolloverValueLabel.Text = "Rollover Value:";
            this.dbc_DSAlarmsRolloverValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_DSAlarmsRolloverValueTextBox
            // 
            this.dbc_DSAlarmsRolloverValueTextBox.Attribute = "AlarmDSCntTotal.RolloverValue";
            this.dbc_DSAlarmsRolloverValueTextBox.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsRolloverValueTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_DSAlarmsRolloverValueTextBox.Location = new System.Drawing.Point((int)editCol, (int)rolloverRow);
            this.dbc_DSAlarmsRolloverValueTextBox.MaxLength = 0;
            this.dbc_DSAlarmsRolloverValueTextBox.Name = "dbc_DSAlarmsRolloverValueTextBox";
            this.dbc_DSAlarmsRolloverValueTextBox.Size = new System.Drawing.Size(64, 21);
            this.dbc_DSAlarmsRolloverValueTextBox.TabIndex = 13;
            this.dbc_DSAlarmsRolloverValueTextBox.Text = "";
            // 
            // dbc_DSAlarmsRolloverValueLockIcon
            // 
            this.dbc_DSAlarmsRolloverValueLockIcon.Attribute = "AlarmDSCntTotal.RolloverValue";
            this.dbc_DSAlarmsRolloverValueLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsRolloverValueLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_DSAlarmsRolloverValueLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_DSAlarmsRolloverValueLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("dbc_DSAlarmsRolloverValueLockIcon.Image")));
            this.dbc_DSAlarmsRolloverValueLockIcon.Location = new System.Drawing.Point((int)lockCol, (int)rolloverRow);
            this.dbc_DSAlarmsRolloverValueLockIcon.Name = "dbc_DSAlarmsRolloverValueLockIcon";
            this.dbc_DSAlarmsRolloverValueLockIcon.Size = new System.Drawing.Size(20, 20);
            this.dbc_DSAlarmsRolloverValueLockIcon.TabIndex = 2;
            this.dbc_DSAlarmsRolloverValueLockIcon.TabStop = false;
            // 
            // dbc_DSAlarmsEnableSwingingDoorCheckBox
            // 
            this.dbc_DSAlarmsEnableSwingingDoorCheckBox.Attribute = "AlarmDSCntTotal.EnableSwingingDoor";
            this.dbc_DSAlarmsEnableSwingingDoorCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsEnableSwingingDoorCheckBox.Dictionary = null;
            this.dbc_DSAlarmsEnableSwingingDoorCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.dbc_DSAlarmsEnableSwingingDoorCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_DSAlarmsEnableSwingingDoorCheckBox.Location = new System.Drawing.Point(col2, (int)rolloverRow);
            this.dbc_DSAlarmsEnableSwingingDoorCheckBox.Name = "dbc_DSAlarmsEnableSwingingDoorCheckBox";
            this.dbc_DSAlarmsEnableSwingingDoorCheckBox.PhraseID = "10311";
            this.dbc_DSAlarmsEnableSwingingDoorCheckBox.Size = new System.Drawing.Size(150, 20);
            this.dbc_DSAlarmsEnableSwingingDoorCheckBox.TabIndex = 15;
            this.dbc_DSAlarmsEnableSwingingDoorCheckBox.Text = "Enable Swinging Door";
            this.dbc_DSAlarmsEnableSwingingDoorCheckBox.DataChanged += new ArchestraEditorFramework.DataChangedEventHandler(this.dbc_DSAlarmsEnableSwingingDoorCheckBox_DataChanged);
            // 
            // dbc_DSAlarmsEnableSwingingDoorLockIcon
            // 
            this.dbc_DSAlarmsEnableSwingingDoorLockIcon.Attribute = "AlarmDSCntTotal.EnableSwingingDoor";
            this.dbc_DSAlarmsEnableSwingingDoorLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsEnableSwingingDoorLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_DSAlarmsEnableSwingingDoorLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_DSAlarmsEnableSwingingDoorLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("dbc_DSAlarmsEnableSwingingDoorLockIcon.Image")));
            this.dbc_DSAlarmsEnableSwingingDoorLockIcon.Location = new System.Drawing.Point((int)(lock24_14), (int)rolloverRow);
            this.dbc_DSAlarmsEnableSwingingDoorLockIcon.Name = "dbc_DSAlarmsEnableSwingingDoorLockIcon";
            this.dbc_DSAlarmsEnableSwingingDoorLockIcon.Size = new System.Drawing.Size(20, 20);
            this.dbc_DSAlarmsEnableSwingingDoorLockIcon.TabIndex = 2;
            this.dbc_DSAlarmsEnableSwingingDoorLockIcon.TabStop = false;
            // 
            // dbc_DSAlarmsRateDeadBandPanel
            // 
            this.dbc_DSAlarmsRateDeadBandPanel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsRateDeadBandPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.dbc_DSAlarmsRateDeadBandLabel,
            this.dbc_DSAlarmsRateDeadBandTextBox,
            this.dbc_DSAlarmsRateDeadBandUnitsLabel,
            this.dbc_DSAlarmsRateDeadBandLockIcon});
            this.dbc_DSAlarmsRateDeadBandPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_DSAlarmsRateDeadBandPanel.Location = new System.Drawing.Point(col2, (int)swingDoorRow);
            this.dbc_DSAlarmsRateDeadBandPanel.Name = "dbc_DSAlarmsRateDeadBandPanel";
            this.dbc_DSAlarmsRateDeadBandPanel.Size = new System.Drawing.Size(lock24_14 - col2 + 25, 22);
            this.dbc_DSAlarmsRateDeadBandPanel.TabIndex = 17;
            // 
            // dbc_DSAlarmsRateDeadBandLabel
            // 
            this.dbc_DSAlarmsRateDeadBandLabel.Attribute = "AlarmDSCntTotal.RateDeadBand";
            this.dbc_DSAlarmsRateDeadBandLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsRateDeadBandLabel.Dictionary = null;
            this.dbc_DSAlarmsRateDeadBandLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_DSAlarmsRateDeadBandLabel.Location = new System.Drawing.Point(0, 0);
            this.dbc_DSAlarmsRateDeadBandLabel.Name = "dbc_DSAlarmsRateDeadBandLabel";
            this.dbc_DSAlarmsRateDeadBandLabel.PhraseID = "10312";
            this.dbc_DSAlarmsRateDeadBandLabel.Size = new System.Drawing.Size(88, 20);
            this.dbc_DSAlarmsRateDeadBandLabel.TabIndex = 2;
            this.dbc_DSAlarmsRateDeadBandLabel.Text = "Rate DeadBand:";
            this.dbc_DSAlarmsRateDeadBandLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_DSAlarmsRateDeadBandTextBox
            // 
            this.dbc_DSAlarmsRateDeadBandTextBox.Attribute = "AlarmDSCntTotal.RateDeadBand";
            this.dbc_DSAlarmsRateDeadBandTextBox.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsRateDeadBandTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_DSAlarmsRateDeadBandTextBox.Location = new System.Drawing.Point(units24 - col2, 0);
            this.dbc_DSAlarmsRateDeadBandTextBox.MaxLength = 0;
            this.dbc_DSAlarmsRateDeadBandTextBox.Name = "dbc_DSAlarmsRateDeadBandTextBox";
            this.dbc_DSAlarmsRateDeadBandTextBox.Size = new System.Drawing.Size(64, 21);
            this.dbc_DSAlarmsRateDeadBandTextBox.TabIndex = 19;
            this.dbc_DSAlarmsRateDeadBandTextBox.Text = "";
            // 
            // dbc_DSAlarmsRateDeadBandUnitsLabel
            // 
            this.dbc_DSAlarmsRateDeadBandUnitsLabel.Attribute = "AlarmDSCntTotal.RateDeadBand";
            this.dbc_DSAlarmsRateDeadBandUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsRateDeadBandUnitsLabel.Dictionary = null;
            this.dbc_DSAlarmsRateDeadBandUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_DSAlarmsRateDeadBandUnitsLabel.Location = new System.Drawing.Point(lock24 - col2, 0);
            this.dbc_DSAlarmsRateDeadBandUnitsLabel.Name = "dbc_DSAlarmsRateDeadBandUnitsLabel";
            this.dbc_DSAlarmsRateDeadBandUnitsLabel.PhraseID = "10313";
            this.dbc_DSAlarmsRateDeadBandUnitsLabel.Size = new System.Drawing.Size(16, 16);
            this.dbc_DSAlarmsRateDeadBandUnitsLabel.TabIndex = 2;
            this.dbc_DSAlarmsRateDeadBandUnitsLabel.Text = "%";
            this.dbc_DSAlarmsRateDeadBandUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dbc_DSAlarmsRateDeadBandLockIcon
            // 
            this.dbc_DSAlarmsRateDeadBandLockIcon.Attribute = "AlarmDSCntTotal.RateDeadBand";
            this.dbc_DSAlarmsRateDeadBandLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.dbc_DSAlarmsRateDeadBandLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dbc_DSAlarmsRateDeadBandLockIcon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dbc_DSAlarmsRateDeadBandLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("dbc_DSAlarmsRateDeadBandLockIcon.Image")));
            this.dbc_DSAlarmsRateDeadBandLockIcon.Location = new System.Drawing.Point(lock24_14 - col2, 0);
            this.dbc_DSAlarmsRateDeadBandLockIcon.Name = "dbc_DSAlarmsRateDeadBandLockIcon";
            this.dbc_DSAlarmsRateDeadBandLockIcon.Size = new System.Drawing.Size(20, 20);
            this.dbc_DSAlarmsRateDeadBandLockIcon.TabIndex = 2;
            this.dbc_DSAlarmsRateDeadBandLockIcon.TabStop = false;
            // 
            // AreaEditor
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.CaptionPanel,
            this.MainTabControl});
            this.Dictionary = "Archestra:area2.aadct";
            this.Icon = ((System.Drawing.Image)(resources.GetObject("$this.Icon")));
            this.Name = "AreaEditor";
            this.Size = new System.Drawing.Size(640, 624);
            this.Watermark = ((System.Drawing.Image)(resources.GetObject("$this.Watermark")));
            this.CaptionPanel.ResumeLayout(false);
            this.MainTabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.dbc_ActiveAlarmsHistoryPanel.ResumeLayout(false);
            this.dbc_ActiveAlarmsRateDeadBandPanel.ResumeLayout(false);
            this.dbc_UnackedAlarmsHistoryPanel.ResumeLayout(false);
            this.dbc_UnackedAlarmsRateDeadBandPanel.ResumeLayout(false);
            this.dbc_DSAlarmsHistoryPanel.ResumeLayout(false);
            this.dbc_DSAlarmsRateDeadBandPanel.ResumeLayout(false);
            this.dbc_AlarmAggregationPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs on DataChanged of the active-counter historize checkbox. It only acts on the
		/// unchecked state, so checking the box again leaves the combo box empty until a value is
		/// chosen.
		/// </summary>
		private void dbc_ActiveAlarmsCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			if (dbc_ActiveAlarms.Checked == false)
			{
				// An index of -1 leaves the drop-down list with no item selected.
				dbc_ActiveAlarmsInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}

		/// <summary>
		/// Does the same for the unacknowledged group: when historizing is off, its interpolation
		/// selection is cleared.
		/// </summary>
		private void dbc_UnackedAlarmsCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			if (dbc_UnackedAlarms.Checked == false)
			{
				dbc_UnackedAlarmsInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}

		/// <summary>
		/// Does the same for the disabled or silenced group.
		/// </summary>
		private void dbc_DSAlarmsCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			if (dbc_DSAlarms.Checked == false)
			{
				dbc_DSAlarmsInterpolationTypeComboBox.SelectedIndex = -1;
			}
		}

		/// <summary>
		/// Keeps the rate deadband panel usable only while swinging door is on. Disabling the panel
		/// also disables its label, text box and lock icon.
		/// </summary>
		private void dbc_ActiveAlarmsEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			// Compares against CheckState.Checked rather than reading Checked, so an Indeterminate
			// state also leaves the panel disabled.
			dbc_ActiveAlarmsRateDeadBandPanel.Enabled = (dbc_ActiveAlarmsEnableSwingingDoorCheckBox.CheckState == CheckState.Checked);
		}

		/// <summary>
		/// Does the same as the active group's handler, but for the unacknowledged counter's rate
		/// deadband panel.
		/// </summary>
		private void dbc_UnackedAlarmsEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			dbc_UnackedAlarmsRateDeadBandPanel.Enabled = (dbc_UnackedAlarmsEnableSwingingDoorCheckBox.CheckState == CheckState.Checked);
		}

		/// <summary>
		/// Does the same as the active group's handler, but for the disabled or silenced counter's
		/// rate deadband panel.
		/// </summary>
		private void dbc_DSAlarmsEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			dbc_DSAlarmsRateDeadBandPanel.Enabled = (dbc_DSAlarmsEnableSwingingDoorCheckBox.CheckState == CheckState.Checked);
		}

	}
}
