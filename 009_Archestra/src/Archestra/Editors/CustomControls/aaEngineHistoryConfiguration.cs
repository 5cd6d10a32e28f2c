/*
 * Declares the history section of the engine editor as a Windows Forms user control derived from
 * aaControl. It holds one field per child control and has little behaviour of its own. The fields
 * fall into repeated groups, one per engine counter. Each group is headed by an aaCheckBox and a
 * Panel, and most groups go on to declare force storage period, value deadband, trend high and
 * low, interpolation type, rollover value, swinging door and rate deadband controls. Construction
 * runs InitializeComponent once, and Dispose releases the components container before passing
 * control to the base class.
 */
namespace Archestra.Editors.CustomControls
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using ArchestraEditorFramework;
   using ArchestraEditorFramework.Configuration.ConfigurationBlocks;
    using Archestra.Editors.Configurator;
    using ArchestraEditorFramework.Common;
    using ArchestraEditorFramework.Common.Configuration;
    
    /// <summary>
    /// User Control that makes up the history configuration section of
    /// the Engine Editor.
    /// </summary>
    public partial class aaEngineHistoryConfiguration : aaControl
    {
      

      #region Private GUI Variables
      /// <summary>
      /// Container that the Dispose override releases. It may never have been assigned, which is
      /// why Dispose checks it for null before using it.
      /// </summary>
      private System.ComponentModel.IContainer components;
      /// <summary>
      /// Outer group box for the whole section. aaLockGroupIcon1 is the only aaLockGroupIcon
      /// declared here, while the individual settings in the groups below are each paired with
      /// their own aaLockIcon field.
      /// </summary>
      private aaGroupBox engineHistoryGroupBox;
      private aaLockGroupIcon aaLockGroupIcon1;
      /// <summary>
      /// First counter group. The checkbox and extRefCountGroupPanel head it, and the fields down
      /// to extRefCountRateDeadBandLockIcon form one full set of history settings. Each typed or
      /// picked setting comes with an aaLabel and an aaLockIcon, and only the force storage period
      /// and the rate deadband also get a separate units label.
      /// </summary>
      private aaCheckBox engineExtRefCountHistorizeCheckBox;
      /// <summary>
      /// Panel for this group's settings, declared apart from the headed checkbox above it, so the
      /// checkbox and the panel are separate controls.
      /// </summary>
      private Panel extRefCountGroupPanel;
      private aaLockIcon extRefCountFSTLock;
      /// <summary>
      /// Force storage period is entered as text in an aaTextBox, not picked from a list. Its units
      /// are shown by extRefCountForceStoragePeriodUnitsLabel rather than being part of the entered
      /// value.
      /// </summary>
      private aaTextBox extRefCountForceStoragePeriodTextBox;
      private aaLabel extRefCountForceStoragePeriodLabel;
      private aaLabel extRefCountValueDeadBandLabel;
      private aaLabel extRefCountTrendLoLabel;
      private aaLabel extRefCountTrendHiLabel;
      private aaLockIcon extRefCountValueDeadbandLock;
      private aaLockIcon extRefCountTrendHiLock;
      private aaLockIcon extRefCountTrendLowLock;
      private aaLabel extRefCountForceStoragePeriodUnitsLabel;
      /// <summary>
      /// Value deadband, trend low and trend high are plain aaTextBox fields with a label and a
      /// lock each. No units label is declared for any of the three.
      /// </summary>
      private aaTextBox extRefCountValueDeadBandTextBox;
      private aaTextBox extRefCountTrendLoTextBox;
      private aaTextBox extRefCountTrendHiTextBox;
      private aaLabel extRefCountInterpolationTypeLabel;
      /// <summary>
      /// Interpolation type is the only setting in each group that is picked from an aaComboBox
      /// instead of typed into an aaTextBox.
      /// </summary>
      private aaComboBox extRefCountInterpolationTypeComboBox;
      private aaLockIcon extRefCountInterpolationTypeLockIcon;
      private aaLabel extRefCountRolloverValueLabel;
      /// <summary>
      /// Rollover value is another typed setting with its own label and lock, following the same
      /// three-field pattern as the deadband and trend settings.
      /// </summary>
      private aaTextBox extRefCountRolloverValueTextBox;
      private aaLockIcon extRefCountRolloverValueLockIcon;
      /// <summary>
      /// The swinging door setting is an aaCheckBox with a lock, and it sits outside
      /// extRefCountRateDeadBandPanel. The rate deadband label, text box, units label and lock get
      /// a Panel of their own, so that subset can be hidden, shown or enabled as one block apart
      /// from the rest of the group.
      /// </summary>
      private aaCheckBox extRefCountEnableSwingingDoorCheckBox;
      private aaLockIcon extRefCountEnableSwingingDoorLockIcon;
      private Panel extRefCountRateDeadBandPanel;
      private aaLabel extRefCountRateDeadBandLabel;
      private aaTextBox extRefCountRateDeadBandTextBox;
      private aaLabel extRefCountRateDeadBandUnitsLabel;
      private aaLockIcon extRefCountRateDeadBandLockIcon;
      /// <summary>
      /// Same layout repeated for the unbound count, with its own checkbox, panel and nested rate
      /// deadband panel. No fields are shared between groups, so a setting added to one group is
      /// not picked up by the others.
      /// </summary>
      private aaCheckBox engineExternalReferenceCntUnboundHistorizedCheckBox;
      private Panel extRefCountUnboundGroupPanel;
      private aaLockIcon extRefCountUnboundFSTLock;
      private aaTextBox extRefCountUnboundFSTTextbox;
      private aaLabel extRefCountUnboundFSTLabel;
      private aaLabel extRefCountUnboundValueDeadbandLabel;
      private aaLabel extRefCountUnboundTrendLoLabel;
      private aaLabel extRefCountUnboundTrendHiLabel;
      private aaTextBox extRefCountUnboundValueDeadBandTextBox;
      private aaTextBox extRefCountUnboundTrendHiTextBox;
      private aaLockIcon extRefCountUnboundValueDeadbandLock;
      private aaLockIcon extRefCountUnboundTrendHiLock;
      private aaLockIcon extRefCountUnboundTrendLoLock;
      private aaLabel extRefCountUnboundFSTUnitsLabel;
      private aaTextBox extRefCountUnboundTrendLoTextBox;
      private aaLabel extRefCountUnboundInterpolationTypeLabel;
      private aaComboBox extRefCountUnboundInterpolationTypeComboBox;
      private aaLockIcon extRefCountUnboundInterpolationTypeLockIcon;
      private aaLabel extRefCountUnboundRolloverValueLabel;
      private aaTextBox extRefCountUnboundRolloverValueTextBox;
      private aaLockIcon extRefCountUnboundRolloverValueLockIcon;
      private aaCheckBox extRefCountUnboundEnableSwingingDoorCheckBox;
      private aaLockIcon extRefCountUnboundEnableSwingingDoorLockIcon;
      private Panel extRefCountUnboundRateDeadBandPanel;
      private aaLabel extRefCountUnboundRateDeadBandLabel;
      private aaTextBox extRefCountUnboundRateDeadBandTextBox;
      private aaLabel extRefCountUnboundRateDeadBandUnitsLabel;
      private aaLockIcon extRefCountUnboundRateDeadBandLockIcon;
      /// <summary>
      /// Group for issued external gets. Its field names mix the issuedExtGetsCount and
      /// extGetsCount prefixes, but all of them are declared together after extGetsCountGroupPanel,
      /// in the same pattern as the groups above.
      /// </summary>
      private aaCheckBox engineIssuedExtGetsCountCheckBox;
      private Panel extGetsCountGroupPanel;
      private aaLockIcon issuedExtGetsCountFSTLock;
      private aaTextBox issuedExtGetsCountFSTTextBox;
      private aaLabel issuedExtGetsCountFSTLabel;
      private aaLabel issuedExtGetsCountFSTUnitsLabel;
      private aaLabel issuedExtGetsCountValueDeadBandLabel;
      private aaLabel issuedExtGetsCountTrendLoLabel;
      private aaLabel issuedExtGetsCountTrendHiLabel;
      private aaTextBox issuedExtGetsCountValueDeadbandTextBox;
      private aaTextBox issuedExtGetsCountTrendLoTextBox;
      private aaTextBox issuedExtGetsCountTrendHiTextBox;
      private aaLockIcon issuedExtGetsCountValueDeadbandLock;
      private aaLockIcon issuedExtGetsCountTrendHiLock;
      private aaLockIcon issuedExtGetsCountTrendLoLock;
      private aaLabel extGetsCountInterpolationTypeLabel;
      private aaComboBox extGetsCountInterpolationTypeComboBox;
      private aaLockIcon extGetsCountInterpolationTypeLockIcon;
      private aaLabel extGetsCountRolloverValueLabel;
      private aaTextBox extGetsCountRolloverValueTextBox;
      private aaLockIcon extGetsCountRolloverValueLockIcon;
      private aaCheckBox extGetsCountEnableSwingingDoorCheckBox;
      private aaLockIcon extGetsCountEnableSwingingDoorLockIcon;
      private Panel extGetsCountRateDeadBandPanel;
      private aaLabel extGetsCountRateDeadBandLabel;
      private aaTextBox extGetsCountRateDeadBandTextBox;
      private aaLabel extGetsCountRateDeadBandUnitsLabel;
      private aaLockIcon extGetsCountRateDeadBandLockIcon;
      /// <summary>
      /// Group for issued external sets. Besides the named interpolation, rollover, swinging door
      /// and rate deadband fields, it declares generically numbered fields (aaLabel3 to aaLabel5,
      /// aaTextBox4 to aaTextBox7, aaLockIcon1 to aaLockIcon4, and aaLabel28) in the positions
      /// where the other groups declare their force storage, trend and deadband controls.
      /// </summary>
      private aaCheckBox engineIssuedExternalSetsCntHistorizedCheckBox;
      private Panel extSetsCountGroupPanel;
      private aaLabel engineIssuedExternalSetsCntForceStoragePeriodLabel;
      private aaLabel aaLabel28;
      private aaLockIcon aaLockIcon1;
      private aaTextBox aaTextBox4;
      private aaLabel aaLabel3;
      private aaLabel aaLabel4;
      private aaLabel aaLabel5;
      private aaTextBox aaTextBox5;
      private aaTextBox aaTextBox6;
      private aaTextBox aaTextBox7;
      private aaLockIcon aaLockIcon2;
      private aaLockIcon aaLockIcon3;
      private aaLockIcon aaLockIcon4;
      private aaLabel extSetsCountInterpolationTypeLabel;
      private aaComboBox extSetsCountInterpolationTypeComboBox;
      private aaLockIcon extSetsCountInterpolationTypeLockIcon;
      private aaLabel extSetsCountRolloverValueLabel;
      private aaTextBox extSetsCountRolloverValueTextBox;
      private aaLockIcon extSetsCountRolloverValueLockIcon;
      private aaCheckBox extSetsCountEnableSwingingDoorCheckBox;
      private aaLockIcon extSetsCountEnableSwingingDoorLockIcon;
      private Panel extSetsCountRateDeadBandPanel;
      private aaLabel extSetsCountRateDeadBandLabel;
      private aaTextBox extSetsCountRateDeadBandTextBox;
      private aaLabel extSetsCountRateDeadBandUnitsLabel;
      private aaLockIcon extSetsCountRateDeadBandLockIcon;
      /// <summary>
      /// Group for issued internal gets, headed by engineIssuedInternalGetsCntHistorizedCheckBox
      /// and issuedInternalGetsCountGroupPanel, with the same full set of settings as the first
      /// group.
      /// </summary>
      private aaCheckBox engineIssuedInternalGetsCntHistorizedCheckBox;
      private Panel issuedInternalGetsCountGroupPanel;
      /// <summary>
      /// The force storage period units label, text box and lock named for issued external sets are
      /// declared here, after issuedInternalGetsCountGroupPanel. Their matching label sits further
      /// up in the external sets block. Field declaration order has no effect on which container a
      /// control is placed in.
      /// </summary>
      private aaLabel engineIssuedExternalSetsCntForceStoragePeriodUnitsLabel;
      private aaTextBox engineIssuedExternalSetsCntForceStoragePeriodTextBox;
      private aaLockIcon engineIssuedExternalSetsCntForceStoragePeriodLockIcon;
      private aaLabel engineIssuedInternalGetsCntValueDeadbandLabel;
      private aaLabel engineIssuedInternalGetsCntTrendLoLabel;
      private aaLabel engineIssuedInternalGetsCntTrendHiLabel;
      private aaTextBox engineIssuedInternalGetsCntValueDeadbandTextBox;
      private aaTextBox engineIssuedInternalGetsCntTrendLoTextBox;
      private aaTextBox engineIssuedInternalGetsCntTrendHiTextBox;
      private aaLockIcon engineIssuedInternalGetsCntValueDeadbandLockIcon;
      private aaLockIcon engineIssuedInternalGetsCntTrendHiLockIcon;
      private aaLockIcon engineIssuedInternalGetsCntTrendLoLockIcon;
      /// <summary>
      /// aaLabel6 is declared among the internal gets fields without a descriptive name.
      /// </summary>
      private aaLabel aaLabel6;
      private aaLabel engineIssuedInternalGetsCntInterpolationTypeLabel;
      private aaComboBox engineIssuedInternalGetsCntInterpolationTypeComboBox;
      private aaLockIcon engineIssuedInternalGetsCntInterpolationTypeLockIcon;
      private aaLabel engineIssuedInternalGetsCntRolloverValueLabel;
      private aaTextBox engineIssuedInternalGetsCntRolloverValueTextBox;
      private aaLockIcon engineIssuedInternalGetsCntRolloverValueLockIcon;
      private aaCheckBox engineIssuedInternalGetsCntEnableSwingingDoorCheckBox;
      private aaLockIcon engineIssuedInternalGetsCntEnableSwingingDoorLockIcon;
      private Panel engineIssuedInternalGetsCntRateDeadBandPanel;
      private aaLabel engineIssuedInternalGetsCntRateDeadBandLabel;
      private aaTextBox engineIssuedInternalGetsCntRateDeadBandTextBox;
      private aaLabel engineIssuedInternalGetsCntRateDeadBandUnitsLabel;
      private aaLockIcon engineIssuedInternalGetsCntRateDeadBandLockIcon;
      /// <summary>
      /// Group for issued internal sets. It declares every setting of the full layout, including
      /// its own force storage period text box, units label and lock.
      /// </summary>
      private aaCheckBox engineIssuedInternalSetsCntHistorizedCheckBox;
      private Panel issuedInternalSetsCountGroupPanel;
      private aaLabel engineIssuedInternalSetsCntForceStoragePeriodUnitsLabel;
      private aaLockIcon engineIssuedInternalSetsCntForceStoragePeriodLockIcon;
      private aaTextBox engineIssuedInternalSetsCntForceStoragePeriodTextBox;
      private aaLabel engineIssuedInternalSetsCntForceStoragePeriodLabel;
      private aaLabel engineIssuedInternalSetsCntValueDeadbandLabel;
      private aaLabel engineIssuedInternalSetsCntTrendLoLabel;
      private aaLabel engineIssuedInternalSetsCntTrendHiLabel;
      private aaTextBox engineIssuedInternalSetsCntValueDeadbandTextBox;
      private aaTextBox engineIssuedInternalSetsCntTrendLoTextBox;
      private aaTextBox engineIssuedInternalSetsCntTrendHiTextBox;
      private aaLockIcon engineIssuedInternalSetsCntValueDeadbandLockIcon;
      private aaLockIcon engineIssuedInternalSetsCntTrendHiLockIcon;
      private aaLockIcon engineIssuedInternalSetsCntTrendLoLockIcon;
      private aaLabel engineIssuedInternalSetsCntInterpolationTypeLabel;
      private aaComboBox engineIssuedInternalSetsCntInterpolationTypeComboBox;
      private aaLockIcon engineIssuedInternalSetsCntInterpolationTypeLockIcon;
      private aaLabel engineIssuedInternalSetsCntRolloverValueLabel;
      private aaTextBox engineIssuedInternalSetsCntRolloverValueTextBox;
      private aaLockIcon engineIssuedInternalSetsCntRolloverValueLockIcon;
      private aaCheckBox engineIssuedInternalSetsCntEnableSwingingDoorCheckBox;
      private aaLockIcon engineIssuedInternalSetsCntEnableSwingingDoorLockIcon;
      private Panel engineIssuedInternalSetsCntRateDeadBandPanel;
      private aaLabel engineIssuedInternalSetsCntRateDeadBandLabel;
      private aaTextBox engineIssuedInternalSetsCntRateDeadBandTextBox;
      private aaLabel engineIssuedInternalSetsCntRateDeadBandUnitsLabel;
      private aaLockIcon engineIssuedInternalSetsCntRateDeadBandLockIcon;
      /// <summary>
      /// Group for received external gets, declared in the same order as the issued internal sets
      /// block: force storage period first, then deadband and trends, interpolation, rollover,
      /// swinging door and a nested rate deadband panel.
      /// </summary>
      private aaCheckBox engineRcvdExternalGetsCntHistorizedCheckBox;
      private Panel receivedExternalGetsCountGroupPanel;
      private aaLabel engineRcvdExternalGetsCntForceStoragePeriodUnitsLabel;
      private aaLockIcon engineRcvdExternalGetsCntForceStoragePeriodLockIcon;
      private aaTextBox engineRcvdExternalGetsCntForceStoragePeriodTextBox;
      private aaLabel engineRcvdExternalGetsCntForceStoragePeriodLabel;
      private aaLabel engineRcvdExternalGetsCntValueDeadbandLabel;
      private aaLabel engineRcvdExternalGetsCntTrendLoLabel;
      private aaLabel engineRcvdExternalGetsCntTrendHiLabel;
      private aaTextBox engineRcvdExternalGetsCntValueDeadbandTextBox;
      private aaTextBox engineRcvdExternalGetsCntTrendLoTextBox;
      private aaTextBox engineRcvdExternalGetsCntTrendHiTextBox;
      private aaLockIcon engineRcvdExternalGetsCntValueDeadbandLockIcon;
      private aaLockIcon engineRcvdExternalGetsCntTrendHiLockIcon;
      private aaLockIcon engineRcvdExternalGetsCntTrendLoLockIcon;
      private aaLabel engineRcvdExternalGetsCntInterpolationTypeLabel;
      private aaComboBox engineRcvdExternalGetsCntInterpolationTypeComboBox;
      private aaLockIcon engineRcvdExternalGetsCntInterpolationTypeLockIcon;
      private aaLabel engineRcvdExternalGetsCntRolloverValueLabel;
      private aaTextBox engineRcvdExternalGetsCntRolloverValueTextBox;
      private aaLockIcon engineRcvdExternalGetsCntRolloverValueLockIcon;
      private aaCheckBox engineRcvdExternalGetsCntEnableSwingingDoorCheckBox;
      private aaLockIcon engineRcvdExternalGetsCntEnableSwingingDoorLockIcon;
      private Panel engineRcvdExternalGetsCntRateDeadBandPanel;
      private aaLabel engineRcvdExternalGetsCntRateDeadBandLabel;
      private aaTextBox engineRcvdExternalGetsCntRateDeadBandTextBox;
      private aaLabel engineRcvdExternalGetsCntRateDeadBandUnitsLabel;
      private aaLockIcon engineRcvdExternalGetsCntRateDeadBandLockIcon;
      /// <summary>
      /// Group for received external sets. It follows the received external gets block field for
      /// field, with the same nested rate deadband panel.
      /// </summary>
      private aaCheckBox engineRcvdExternalSetsCntHistorizedCheckBox;
      private Panel receivedExternalSetsCountGroupPanel;
      private aaLabel engineRcvdExternalSetsCntForceStoragePeriodUnitsLabel;
      private aaLockIcon engineRcvdExternalSetsCntForceStoragePeriodLockIcon;
      private aaTextBox engineRcvdExternalSetsCntForceStoragePeriodTextBox;
      private aaLabel engineRcvdExternalSetsCntForceStoragePeriodLabel;
      private aaLabel engineRcvdExternalSetsCntValueDeadbandLabel;
      private aaLabel engineRcvdExternalSetsCntTrendLoLabel;
      private aaLabel engineRcvdExternalSetsCntTrendHiLabel;
      private aaTextBox engineRcvdExternalSetsCntValueDeadbandTextBox;
      private aaTextBox engineRcvdExternalSetsCntTrendLoTextBox;
      private aaTextBox engineRcvdExternalSetsCntTrendHiTextBox;
      private aaLockIcon engineRcvdExternalSetsCntValueDeadbandLockIcon;
      private aaLockIcon engineRcvdExternalSetsCntTrendHiLockIcon;
      private aaLockIcon engineRcvdExternalSetsCntTrendLoLockIcon;
      private aaLabel engineRcvdExternalSetsCntInterpolationTypeLabel;
      private aaComboBox engineRcvdExternalSetsCntInterpolationTypeComboBox;
      private aaLockIcon engineRcvdExternalSetsCntInterpolationTypeLockIcon;
      private aaLabel engineRcvdExternalSetsCntRolloverValueLabel;
      private aaTextBox engineRcvdExternalSetsCntRolloverValueTextBox;
      private aaLockIcon engineRcvdExternalSetsCntRolloverValueLockIcon;
      private aaCheckBox engineRcvdExternalSetsCntEnableSwingingDoorCheckBox;
      private aaLockIcon engineRcvdExternalSetsCntEnableSwingingDoorLockIcon;
      private Panel engineRcvdExternalSetsCntRateDeadBandPanel;
      private aaLabel engineRcvdExternalSetsCntRateDeadBandLabel;
      private aaTextBox engineRcvdExternalSetsCntRateDeadBandTextBox;
      private aaLabel engineRcvdExternalSetsCntRateDeadBandUnitsLabel;
      private aaLockIcon engineRcvdExternalSetsCntRateDeadBandLockIcon;
      /// <summary>
      /// The alarms throttled group is smaller than the rest. Its panel has only a force storage
      /// period label, text box, units label and lock, with no deadband, trend, interpolation,
      /// rollover, swinging door or rate deadband fields.
      /// </summary>
      private aaCheckBox engineAlarmsThrottledHistorizedCheckBox;
      private Panel alarmsThrottledGroupPanel;
      private aaLabel engineAlarmsThrottledForceStoragePeriodUnitsLabel;
      private aaLockIcon engineAlarmsThrottledForceStoragePeriodLockIcon;
      private aaTextBox engineAlarmsThrottledForceStoragePeriodTextBox;
      private aaLabel engineAlarmsThrottledForceStoragePeriodLabel;
      /// <summary>
      /// The publish packet groups name their panels with a HistorizedPanel suffix instead of
      /// GroupPanel, yet declare the full set of settings. Each label is declared directly before
      /// its text box or combo box and its lock.
      /// </summary>
      private aaCheckBox enginePublishPacketsRcvdCntHistorizedCheckBox;
      private Panel enginePublishPacketsRcvdCntHistorizedPanel;
      private aaLabel enginePublishPacketsRcvdCntForceStoragePeriodUnitsLabel;
      private aaLockIcon enginePublishPacketsRcvdCntForceStoragePeriodLockIcon;
      private aaTextBox enginePublishPacketsRcvdCntForceStoragePeriodTextBox;
      private aaLabel enginePublishPacketsRcvdCntForceStoragePeriodLabel;
      private aaLabel enginePublishPacketsRcvdCntValueDeadbandLabel;
      private aaTextBox enginePublishPacketsRcvdCntValueDeadbandTextBox;
      private aaLockIcon enginePublishPacketsRcvdCntValueDeadbandLockIcon;
      private aaLabel enginePublishPacketsRcvdCntTrendHiLabel;
      private aaTextBox enginePublishPacketsRcvdCntTrendHiTextBox;
      private aaLockIcon enginePublishPacketsRcvdCntTrendHiLockIcon;
      private aaLabel enginePublishPacketsRcvdCntTrendLoLabel;
      private aaTextBox enginePublishPacketsRcvdCntTrendLoTextBox;
      private aaLockIcon enginePublishPacketsRcvdCntTrendLoLockIcon;
      private aaLabel enginePublishPacketsRcvdCntInterpolationTypeLabel;
      private aaComboBox enginePublishPacketsRcvdCntInterpolationTypeComboBox;
      private aaLockIcon enginePublishPacketsRcvdCntInterpolationTypeLockIcon;
      private aaLabel enginePublishPacketsRcvdCntRolloverValueLabel;
      private aaTextBox enginePublishPacketsRcvdCntRolloverValueTextBox;
      private aaLockIcon enginePublishPacketsRcvdCntRolloverValueLockIcon;
      private aaCheckBox enginePublishPacketsRcvdCntEnableSwingingDoorCheckBox;
      private aaLockIcon enginePublishPacketsRcvdCntEnableSwingingDoorLockIcon;
      private Panel enginePublishPacketsRcvdCntRateDeadBandPanel;
      private aaLabel enginePublishPacketsRcvdCntRateDeadBandLabel;
      private aaTextBox enginePublishPacketsRcvdCntRateDeadBandTextBox;
      private aaLabel enginePublishPacketsRcvdCntRateDeadBandUnitsLabel;
      private aaLockIcon enginePublishPacketsRcvdCntRateDeadBandLockIcon;
      /// <summary>
      /// The sent packets group mirrors the received packets group above, field for field,
      /// including its nested rate deadband panel.
      /// </summary>
      private aaCheckBox enginePublishPacketsSentCntHistorizedCheckBox;
      private Panel enginePublishPacketsSentCntHistorizedPanel;
      private aaLabel enginePublishPacketsSentCntForceStoragePeriodUnitsLabel;
      private aaLockIcon enginePublishPacketsSentCntForceStoragePeriodLockIcon;
      private aaTextBox enginePublishPacketsSentCntForceStoragePeriodTextBox;
      private aaLabel enginePublishPacketsSentCntForceStoragePeriodLabel;
      private aaLabel enginePublishPacketsSentCntValueDeadbandLabel;
      private aaTextBox enginePublishPacketsSentCntValueDeadbandTextBox;
      private aaLockIcon enginePublishPacketsSentCntValueDeadbandLockIcon;
      private aaLabel enginePublishPacketsSentCntTrendHiLabel;
      private aaTextBox enginePublishPacketsSentCntTrendHiTextBox;
      private aaLockIcon enginePublishPacketsSentCntTrendHiLockIcon;
      private aaLabel enginePublishPacketsSentCntTrendLoLabel;
      private aaTextBox enginePublishPacketsSentCntTrendLoTextBox;
      private aaLockIcon enginePublishPacketsSentCntTrendLoLockIcon;
      private aaLabel enginePublishPacketsSentCntInterpolationTypeLabel;
      private aaComboBox enginePublishPacketsSentCntInterpolationTypeComboBox;
      private aaLockIcon enginePublishPacketsSentCntInterpolationTypeLockIcon;
      private aaLabel enginePublishPacketsSentCntRolloverValueLabel;
      private aaTextBox enginePublishPacketsSentCntRolloverValueTextBox;
      private aaLockIcon enginePublishPacketsSentCntRolloverValueLockIcon;
      private aaCheckBox enginePublishPacketsSentCntEnableSwingingDoorCheckBox;
      private aaLockIcon enginePublishPacketsSentCntEnableSwingingDoorLockIcon;
      private Panel enginePublishPacketsSentCntRateDeadBandPanel;
      private aaLabel enginePublishPacketsSentCntRateDeadBandLabel;
      private aaTextBox enginePublishPacketsSentCntRateDeadBandTextBox;
      private aaLabel enginePublishPacketsSentCntRateDeadBandUnitsLabel;
      private aaLockIcon enginePublishPacketsSentCntRateDeadBandLockIcon;
      #endregion
      
        #region Constructors and Destructors
        /// <summary>
        /// Builds the control tree by calling InitializeComponent. None of the GUI fields above has
        /// an initializer, so each one holds null until it is assigned, and nothing may use them
        /// before that point.
        /// </summary>
        public aaEngineHistoryConfiguration()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Standard dispose pattern. disposing is true on an explicit Dispose call and false when
        /// the call comes from a finalizer, where managed objects such as the container must not be
        /// touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Both checks are needed. On the finalizer path the managed cleanup is skipped, and
            // when components was never assigned, calling Dispose on it would throw a
            // NullReferenceException.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs on both paths, after the container has been released, so that aaControl and the
            // Windows Forms base chain still free their own resources even when disposing is
            // false.
            base.Dispose(disposing);
        }
        #endregion
    }
}
