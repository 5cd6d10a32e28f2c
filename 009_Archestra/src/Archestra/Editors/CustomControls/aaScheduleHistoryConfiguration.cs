/*
 * Declares the child controls of an aaControl-derived editor for history settings of twelve
 * scheduler statistics, with one aaGroupBox and one aaLockGroupIcon at the top. Below them the
 * fields repeat one block per statistic, each with the same name suffixes: a historized check box
 * and panel, text boxes for value deadband, trend high, trend low, force storage period and
 * rollover value, an interpolation-type combo box, a swinging-door check box, and a rate-deadband
 * panel. Most inputs are paired by name with a label and an aaLockIcon. None of the fields has an
 * initializer, so each one is null until something assigns it. The components container is set to
 * null explicitly.
 */
using System.ComponentModel;
using System.Windows.Forms;

using ArchestraEditorFramework;
using Archestra.Editors.CustomControls;

namespace Archestra.Editors.CustomControls
{
	public partial class aaScheduleHistoryConfiguration : aaControl
	{
		/// <summary>
		/// Apart from the numbered aaLabel fields, panel1 and components, this group box and the
		/// group lock icon on the next line are the only fields with no statistic prefix in their
		/// names. Every per-statistic block is declared after them.
		/// </summary>
		private aaGroupBox								scheduleHistoryGroupBox;
		/// <summary>
		/// This is the only aaLockGroupIcon. Every other lock field is an aaLockIcon whose name
		/// ties it to a single input in one block.
		/// </summary>
		private aaLockGroupIcon							aaLockGroupIcon1;
		/// <summary>
		/// The first block covers CheckpointPeriodAvg and runs for 31 fields, ending with the
		/// rate-deadband lock icon. Its names use two prefixes. The historized, interpolation,
		/// rollover, swinging-door and rate-deadband fields begin with "scheduleCheckpoint". The
		/// deadband, trend and force-storage fields begin with "schedulerCheckpoint". A search on
		/// either prefix alone finds only part of the block.
		/// </summary>
		private aaCheckBox								scheduleCheckpointPeriodAvgHistorizedCheckBox;
		/// <summary>
		/// This is a plain System.Windows.Forms.Panel, not an aa-prefixed type. Every block
		/// declares two panels: one directly after its historized check box and one that opens its
		/// rate-deadband group.
		/// </summary>
		private System.Windows.Forms.Panel				scheduleCheckpointPeriodAvgHistorizedPanel;
		/// <summary>
		/// The value deadband, trend low, trend high and force storage period settings are each
		/// declared as a triple in the order lock icon, text box, label. Every block keeps this
		/// order for these four settings, except the ExecInterruptsTimeAvg block, where the trend
		/// low and trend high labels are moved further down.
		/// </summary>
		private aaLockIcon								schedulerCheckpointPeriodAvgValueDeadbandLockIcon;
		private aaTextBox								schedulerCheckpointPeriodAvgValueDeadbandTextBox;
		private aaLabel									schedulerCheckpointPeriodAvgValueDeadbandLabel;
		private aaLockIcon								schedulerCheckpointPeriodAvgTrendLowLockIcon;
		private aaTextBox								schedulerCheckpointPeriodAvgTrendLowTextBox;
		private aaLabel									schedulerCheckpointPeriodAvgTrendLowLabel;
		private aaLockIcon								schedulerCheckpointPeriodAvgTrendHiLockIcon;
		private aaTextBox								schedulerCheckpointPeriodAvgTrendHiTextBox;
		private aaLabel									schedulerCheckpointPeriodAvgTrendHiLabel;
		private aaLockIcon								schedulerCheckpointPeriodAvgForceStoragePeriodLockIcon;
		private aaTextBox								schedulerCheckpointPeriodAvgForceStoragePeriodTextBox;
		private aaLabel									schedulerCheckpointPeriodAvgForceStoragePeriodLabel;
		/// <summary>
		/// The first of this block's four loose label slots has a descriptive name,
		/// schedulerScanPeriodUnitsLabel. The matching slots in the other blocks use only numbered
		/// aaLabel names.
		/// </summary>
		private aaLabel									schedulerScanPeriodUnitsLabel;
		private aaLabel									aaLabel4;
		private aaLabel									aaLabel22;
		private aaLabel									aaLabel23;
		/// <summary>
		/// Interpolation type and rollover value reverse the triple order used above. Each is
		/// declared label first, then its input, then its lock icon. The same reversed order
		/// appears in every block.
		/// </summary>
		private aaLabel									scheduleCheckpointPeriodAvgInterpolationTypeLabel;
		/// <summary>
		/// This combo box is the block's only aaComboBox. Every other typed setting in the block is
		/// an aaTextBox.
		/// </summary>
		private aaComboBox								scheduleCheckpointPeriodAvgInterpolationTypeComboBox;
		private aaLockIcon								scheduleCheckpointPeriodAvgInterpolationTypeLockIcon;
		private aaLabel									scheduleCheckpointPeriodAvgRolloverValueLabel;
		private aaTextBox								scheduleCheckpointPeriodAvgRolloverValueTextBox;
		private aaLockIcon								scheduleCheckpointPeriodAvgRolloverValueLockIcon;
		/// <summary>
		/// The swinging-door setting is a check box paired with a lock icon. It has no label field
		/// of its own, unlike the text and combo settings.
		/// </summary>
		private aaCheckBox								scheduleCheckpointPeriodAvgEnableSwingingDoorCheckBox;
		private aaLockIcon								scheduleCheckpointPeriodAvgEnableSwingingDoorLockIcon;
		/// <summary>
		/// The rate-deadband fields form a five-field group: panel, label, text box, a separate
		/// units label, and lock icon. Rate deadband is the only setting that carries its own units
		/// label. Every block ends with this group.
		/// </summary>
		private System.Windows.Forms.Panel				scheduleCheckpointPeriodAvgRateDeadBandPanel;
		private aaLabel									scheduleCheckpointPeriodAvgRateDeadBandLabel;
		private aaTextBox								scheduleCheckpointPeriodAvgRateDeadBandTextBox;
		private aaLabel									scheduleCheckpointPeriodAvgRateDeadBandUnitsLabel;
		private aaLockIcon								scheduleCheckpointPeriodAvgRateDeadBandLockIcon;
		/// <summary>
		/// The ExecutionTimeAvg block repeats the 31-field layout. It uses the "scheduler" prefix
		/// throughout and numbered labels aaLabel1, aaLabel12, aaLabel24 and aaLabel25 for its four
		/// loose label slots.
		/// </summary>
		private aaCheckBox								schedulerExecutionTimeAvgHistorizedCheckBox;
		/// <summary>
		/// This is the historized panel for ExecutionTimeAvg. Its name matches the check box above
		/// except for the final word.
		/// </summary>
		private System.Windows.Forms.Panel				schedulerExecutionTimeAvgHistorizedPanel;
		private aaLockIcon								schedulerExecutionTimeAvgValueDeadbandLockIcon;
		private aaTextBox								schedulerExecutionTimeAvgValueDeadbandTextBox;
		private aaLabel									schedulerExecutionTimeAvgValueDeadbandLabel;
		private aaLockIcon								schedulerExecutionTimeAvgTrendLowLockIcon;
		private aaTextBox								schedulerExecutionTimeAvgTrendLowTextBox;
		private aaLabel									schedulerExecutionTimeAvgTrendLowLabel;
		private aaLockIcon								schedulerExecutionTimeAvgTrendHiLockIcon;
		private aaTextBox								schedulerExecutionTimeAvgTrendHiTextBox;
		private aaLabel									schedulerExecutionTimeAvgTrendHiLabel;
		private aaLockIcon								schedulerExecutionTimeAvgForceStoragePeriodLockIcon;
		private aaTextBox								schedulerExecutionTimeAvgForceStoragePeriodTextBox;
		private aaLabel									schedulerExecutionTimeAvgForceStoragePeriodLabel;
		/// <summary>
		/// These four numbered labels sit where the first block has schedulerScanPeriodUnitsLabel
		/// and three numbered labels. Only their type and position are declared here.
		/// </summary>
		private aaLabel									aaLabel1;
		private aaLabel									aaLabel12;
		private aaLabel									aaLabel24;
		private aaLabel									aaLabel25;
		private aaLabel									schedulerExecutionTimeAvgInterpolationTypeLabel;
		/// <summary>
		/// This is the ExecutionTimeAvg interpolation-type combo box. Like every block's
		/// interpolation setting, it is declared between its label and its lock icon.
		/// </summary>
		private aaComboBox								schedulerExecutionTimeAvgInterpolationTypeComboBox;
		private aaLockIcon								schedulerExecutionTimeAvgInterpolationTypeLockIcon;
		private aaLabel									schedulerExecutionTimeAvgRolloverValueLabel;
		private aaTextBox								schedulerExecutionTimeAvgRolloverValueTextBox;
		private aaLockIcon								schedulerExecutionTimeAvgRolloverValueLockIcon;
		private aaCheckBox								schedulerExecutionTimeAvgEnableSwingingDoorCheckBox;
		private aaLockIcon								schedulerExecutionTimeAvgEnableSwingingDoorLockIcon;
		/// <summary>
		/// This opens the ExecutionTimeAvg rate-deadband group, again five fields ending with the
		/// lock icon.
		/// </summary>
		private System.Windows.Forms.Panel				schedulerExecutionTimeAvgRateDeadBandPanel;
		private aaLabel									schedulerExecutionTimeAvgRateDeadBandLabel;
		private aaTextBox								schedulerExecutionTimeAvgRateDeadBandTextBox;
		private aaLabel									schedulerExecutionTimeAvgRateDeadBandUnitsLabel;
		private aaLockIcon								schedulerExecutionTimeAvgRateDeadBandLockIcon;
		/// <summary>
		/// The HousekeepingTimeAvg block keeps the full 31-field layout. Its loose label slots are
		/// aaLabel2, aaLabel13, aaLabel26 and aaLabel27.
		/// </summary>
		private aaCheckBox								schedulerHousekeepingTimeAvgHistorizedCheckBox;
		private System.Windows.Forms.Panel				schedulerHousekeepingTimeAvgHistorizedPanel;
		private aaLockIcon								schedulerHousekeepingTimeAvgValueDeadbandLockIcon;
		private aaTextBox								schedulerHousekeepingTimeAvgValueDeadbandTextBox;
		private aaLabel									schedulerHousekeepingTimeAvgValueDeadbandLabel;
		private aaLockIcon								schedulerHousekeepingTimeAvgTrendLowLockIcon;
		private aaTextBox								schedulerHousekeepingTimeAvgTrendLowTextBox;
		private aaLabel									schedulerHousekeepingTimeAvgTrendLowLabel;
		private aaLockIcon								schedulerHousekeepingTimeAvgTrendHiLockIcon;
		private aaTextBox								schedulerHousekeepingTimeAvgTrendHiTextBox;
		private aaLabel									schedulerHousekeepingTimeAvgTrendHiLabel;
		private aaLockIcon								schedulerHousekeepingTimeAvgForceStoragePeriodLockIcon;
		private aaTextBox								schedulerHousekeepingTimeAvgForceStoragePeriodTextBox;
		private aaLabel									schedulerHousekeepingTimeAvgForceStoragePeriodLabel;
		/// <summary>
		/// The numbered labels in each block pair a single-digit or low number with higher ones:
		/// here 2 and 13, then 26 and 27. The numbers follow no per-block sequence that could be
		/// derived from the statistic name.
		/// </summary>
		private aaLabel									aaLabel2;
		private aaLabel									aaLabel13;
		private aaLabel									aaLabel26;
		private aaLabel									aaLabel27;
		private aaLabel									schedulerHousekeepingTimeAvgInterpolationTypeLabel;
		private aaComboBox								schedulerHousekeepingTimeAvgInterpolationTypeComboBox;
		private aaLockIcon								schedulerHousekeepingTimeAvgInterpolationTypeLockIcon;
		private aaLabel									schedulerHousekeepingTimeAvgRolloverValueLabel;
		private aaTextBox								schedulerHousekeepingTimeAvgRolloverValueTextBox;
		private aaLockIcon								schedulerHousekeepingTimeAvgRolloverValueLockIcon;
		private aaCheckBox								schedulerHousekeepingTimeAvgEnableSwingingDoorCheckBox;
		private aaLockIcon								schedulerHousekeepingTimeAvgEnableSwingingDoorLockIcon;
		/// <summary>
		/// This is the HousekeepingTimeAvg rate-deadband group, laid out the same as the first
		/// block's.
		/// </summary>
		private System.Windows.Forms.Panel				schedulerHousekeepingTimeAvgRateDeadBandPanel;
		private aaLabel									schedulerHousekeepingTimeAvgRateDeadBandLabel;
		private aaTextBox								schedulerHousekeepingTimeAvgRateDeadBandTextBox;
		private aaLabel									schedulerHousekeepingTimeAvgRateDeadBandUnitsLabel;
		private aaLockIcon								schedulerHousekeepingTimeAvgRateDeadBandLockIcon;
		/// <summary>
		/// The IdleTimeAvg block follows the same 31-field layout. Its loose labels are aaLabel3,
		/// aaLabel14, aaLabel28 and aaLabel29.
		/// </summary>
		private aaCheckBox								schedulerIdleTimeAvgHistorizedCheckBox;
		private System.Windows.Forms.Panel				schedulerIdleTimeAvgHistorizedPanel;
		private aaLockIcon								schedulerIdleTimeAvgValueDeadbandLockIcon;
		private aaTextBox								schedulerIdleTimeAvgValueDeadbandTextBox;
		private aaLabel									schedulerIdleTimeAvgValueDeadbandLabel;
		private aaLockIcon								schedulerIdleTimeAvgTrendLowLockIcon;
		private aaTextBox								schedulerIdleTimeAvgTrendLowTextBox;
		private aaLabel									schedulerIdleTimeAvgTrendLowLabel;
		private aaLockIcon								schedulerIdleTimeAvgTrendHiLockIcon;
		private aaTextBox								schedulerIdleTimeAvgTrendHiTextBox;
		private aaLabel									schedulerIdleTimeAvgTrendHiLabel;
		private aaLockIcon								schedulerIdleTimeAvgForceStoragePeriodLockIcon;
		private aaTextBox								schedulerIdleTimeAvgForceStoragePeriodTextBox;
		private aaLabel									schedulerIdleTimeAvgForceStoragePeriodLabel;
		private aaLabel									aaLabel3;
		private aaLabel									aaLabel14;
		private aaLabel									aaLabel28;
		private aaLabel									aaLabel29;
		private aaLabel									schedulerIdleTimeAvgInterpolationTypeLabel;
		/// <summary>
		/// This is the IdleTimeAvg interpolation-type combo box, paired by name with the label
		/// above and the lock icon below.
		/// </summary>
		private aaComboBox								schedulerIdleTimeAvgInterpolationTypeComboBox;
		private aaLockIcon								schedulerIdleTimeAvgInterpolationTypeLockIcon;
		private aaLabel									schedulerIdleTimeAvgRolloverValueLabel;
		private aaTextBox								schedulerIdleTimeAvgRolloverValueTextBox;
		private aaLockIcon								schedulerIdleTimeAvgRolloverValueLockIcon;
		private aaCheckBox								schedulerIdleTimeAvgEnableSwingingDoorCheckBox;
		private aaLockIcon								schedulerIdleTimeAvgEnableSwingingDoorLockIcon;
		/// <summary>
		/// This is the IdleTimeAvg rate-deadband group, five fields including its own units label.
		/// </summary>
		private System.Windows.Forms.Panel				schedulerIdleTimeAvgRateDeadBandPanel;
		private aaLabel									schedulerIdleTimeAvgRateDeadBandLabel;
		private aaTextBox								schedulerIdleTimeAvgRateDeadBandTextBox;
		private aaLabel									schedulerIdleTimeAvgRateDeadBandUnitsLabel;
		private aaLockIcon								schedulerIdleTimeAvgRateDeadBandLockIcon;
		/// <summary>
		/// The InputMsgSizeAvg block has 31 fields. Its loose labels are aaLabel5, aaLabel15,
		/// aaLabel30 and aaLabel31.
		/// </summary>
		private aaCheckBox								schedulerInputMsgSizeAvgHistorizedCheckBox;
		private System.Windows.Forms.Panel				schedulerInputMsgSizeAvgHistorizedPanel;
		private aaLockIcon								schedulerInputMsgSizeAvgValueDeadbandLockIcon;
		private aaTextBox								schedulerInputMsgSizeAvgValueDeadbandTextBox;
		private aaLabel									schedulerInputMsgSizeAvgValueDeadbandLabel;
		private aaLockIcon								schedulerInputMsgSizeAvgTrendLowLockIcon;
		private aaTextBox								schedulerInputMsgSizeAvgTrendLowTextBox;
		private aaLabel									schedulerInputMsgSizeAvgTrendLowLabel;
		private aaLockIcon								schedulerInputMsgSizeAvgTrendHiLockIcon;
		private aaTextBox								schedulerInputMsgSizeAvgTrendHiTextBox;
		private aaLabel									schedulerInputMsgSizeAvgTrendHiLabel;
		/// <summary>
		/// In this block the force-storage lock icon and text box are named ForceStorageLockIcon
		/// and ForceStorageTextBox, without the word "Period". Their label on the next-but-one line
		/// keeps "ForceStoragePeriod". The "ForceStoragePeriod" suffix used elsewhere will not
		/// match these two fields.
		/// </summary>
		private aaLockIcon								schedulerInputMsgSizeAvgForceStorageLockIcon;
		private aaTextBox								schedulerInputMsgSizeAvgForceStorageTextBox;
		private aaLabel									schedulerInputMsgSizeAvgForceStoragePeriodLabel;
		private aaLabel									aaLabel5;
		private aaLabel									aaLabel15;
		private aaLabel									aaLabel30;
		private aaLabel									aaLabel31;
		private aaLabel									schedulerInputMsgSizeAvgInterpolationTypeLabel;
		private aaComboBox								schedulerInputMsgSizeAvgInterpolationTypeComboBox;
		private aaLockIcon								schedulerInputMsgSizeAvgInterpolationTypeLockIcon;
		private aaLabel									schedulerInputMsgSizeAvgRolloverValueLabel;
		private aaTextBox								schedulerInputMsgSizeAvgRolloverValueTextBox;
		private aaLockIcon								schedulerInputMsgSizeAvgRolloverValueLockIcon;
		private aaCheckBox								schedulerInputMsgSizeAvgEnableSwingingDoorCheckBox;
		private aaLockIcon								schedulerInputMsgSizeAvgEnableSwingingDoorLockIcon;
		/// <summary>
		/// This is the InputMsgSizeAvg rate-deadband group, laid out like every other block's.
		/// </summary>
		private System.Windows.Forms.Panel				schedulerInputMsgSizeAvgRateDeadBandPanel;
		private aaLabel									schedulerInputMsgSizeAvgRateDeadBandLabel;
		private aaTextBox								schedulerInputMsgSizeAvgRateDeadBandTextBox;
		private aaLabel									schedulerInputMsgSizeAvgRateDeadBandUnitsLabel;
		private aaLockIcon								schedulerInputMsgSizeAvgRateDeadBandLockIcon;
		/// <summary>
		/// The InputMsgsProcessedAvg block has the full 31 fields. Its loose labels are aaLabel6,
		/// aaLabel16, aaLabel32 and aaLabel33. The name differs from the InputMsgSizeAvg block only
		/// in the middle word, so check the full prefix when editing either one.
		/// </summary>
		private aaCheckBox								schedulerInputMsgsProcessedAvgHistorizedCheckBox;
		private System.Windows.Forms.Panel				schedulerInputMsgsProcessedAvgHistorizedPanel;
		private aaLockIcon								schedulerInputMsgsProcessedAvgValueDeadbandLockIcon;
		private aaTextBox								schedulerInputMsgsProcessedAvgValueDeadbandTextBox;
		private aaLabel									schedulerInputMsgsProcessedAvgValueDeadbandLabel;
		private aaLockIcon								schedulerInputMsgsProcessedAvgTrendLowLockIcon;
		private aaTextBox								schedulerInputMsgsProcessedAvgTrendLowTextBox;
		private aaLabel									schedulerInputMsgsProcessedAvgTrendLowLabel;
		private aaLockIcon								schedulerInputMsgsProcessedAvgTrendHiLockIcon;
		private aaTextBox								schedulerInputMsgsProcessedAvgTrendHiTextBox;
		private aaLabel									schedulerInputMsgsProcessedAvgTrendHiLabel;
		private aaLockIcon								schedulerInputMsgsProcessedAvgForceStoragePeriodLockIcon;
		private aaTextBox								schedulerInputMsgsProcessedAvgForceStoragePeriodTextBox;
		private aaLabel									schedulerInputMsgsProcessedAvgForceStoragePeriodLabel;
		private aaLabel									aaLabel6;
		private aaLabel									aaLabel16;
		private aaLabel									aaLabel32;
		private aaLabel									aaLabel33;
		private aaLabel									schedulerInputMsgsProcessedAvgInterpolationTypeLabel;
		/// <summary>
		/// This is the InputMsgsProcessedAvg interpolation-type combo box.
		/// </summary>
		private aaComboBox								schedulerInputMsgsProcessedAvgInterpolationTypeComboBox;
		private aaLockIcon								schedulerInputMsgsProcessedAvgInterpolationTypeLockIcon;
		private aaLabel									schedulerInputMsgsProcessedAvgRolloverValueLabel;
		private aaTextBox								schedulerInputMsgsProcessedAvgRolloverValueTextBox;
		private aaLockIcon								schedulerInputMsgsProcessedAvgRolloverValueLockIcon;
		private aaCheckBox								schedulerInputMsgsProcessedAvgEnableSwingingDoorCheckBox;
		private aaLockIcon								schedulerInputMsgsProcessedAvgEnableSwingingDoorLockIcon;
		/// <summary>
		/// This is the InputMsgsProcessedAvg rate-deadband group.
		/// </summary>
		private System.Windows.Forms.Panel				schedulerInputMsgsProcessedAvgRateDeadBandPanel;
		private aaLabel									schedulerInputMsgsProcessedAvgRateDeadBandLabel;
		private aaTextBox								schedulerInputMsgsProcessedAvgRateDeadBandTextBox;
		private aaLabel									schedulerInputMsgsProcessedAvgRateDeadBandUnitsLabel;
		private aaLockIcon								schedulerInputMsgsProcessedAvgRateDeadBandLockIcon;
		/// <summary>
		/// The InputMsgsQueuedAvg block is one of two blocks with 28 fields instead of 31. It
		/// declares a single numbered label slot, aaLabel7, where the full blocks have four.
		/// </summary>
		private aaCheckBox								schedulerInputMsgsQueuedAvgHistorizedCheckBox;
		private System.Windows.Forms.Panel				schedulerInputMsgsQueuedAvgHistorizedPanel;
		private aaLockIcon								schedulerInputMsgsQueuedAvgValueDeadbandLockIcon;
		private aaTextBox								schedulerInputMsgsQueuedAvgValueDeadbandTextBox;
		private aaLabel									schedulerInputMsgsQueuedAvgValueDeadbandLabel;
		private aaLockIcon								schedulerInputMsgsQueuedAvgTrendLowLockIcon;
		private aaTextBox								schedulerInputMsgsQueuedAvgTrendLowTextBox;
		private aaLabel									schedulerInputMsgsQueuedAvgTrendLowLabel;
		private aaLockIcon								schedulerInputMsgsQueuedAvgTrendHiLockIcon;
		private aaTextBox								schedulerInputMsgsQueuedAvgTrendHiTextBox;
		private aaLabel									schedulerInputMsgsQueuedAvgTrendHiLabel;
		private aaLockIcon								schedulerInputMsgsQueuedAvgForceStoragePeriodLockIcon;
		private aaTextBox								schedulerInputMsgsQueuedAvgForceStoragePeriodTextBox;
		private aaLabel									schedulerInputMsgsQueuedAvgForceStoragePeriodLabel;
		/// <summary>
		/// This is the only loose numbered label in the InputMsgsQueuedAvg block. The
		/// interpolation-type label follows it directly.
		/// </summary>
		private aaLabel									aaLabel7;
		private aaLabel									schedulerInputMsgsQueuedAvgInterpolationTypeLabel;
		private aaComboBox								schedulerInputMsgsQueuedAvgInterpolationTypeComboBox;
		private aaLockIcon								schedulerInputMsgsQueuedAvgInterpolationTypeLockIcon;
		private aaLabel									schedulerInputMsgsQueuedAvgRolloverValueLabel;
		private aaTextBox								schedulerInputMsgsQueuedAvgRolloverValueTextBox;
		private aaLockIcon								schedulerInputMsgsQueuedAvgRolloverValueLockIcon;
		private aaCheckBox								schedulerInputMsgsQueuedAvgEnableSwingingDoorCheckBox;
		private aaLockIcon								schedulerInputMsgsQueuedAvgEnableSwingingDoorLockIcon;
		/// <summary>
		/// This is the InputMsgsQueuedAvg rate-deadband group. It is unchanged from the full
		/// blocks, so the three-field difference comes only from the loose labels.
		/// </summary>
		private System.Windows.Forms.Panel				schedulerInputMsgsQueuedAvgRateDeadBandPanel;
		private aaLabel									schedulerInputMsgsQueuedAvgRateDeadBandLabel;
		private aaTextBox								schedulerInputMsgsQueuedAvgRateDeadBandTextBox;
		private aaLabel									schedulerInputMsgsQueuedAvgRateDeadBandUnitsLabel;
		private aaLockIcon								schedulerInputMsgsQueuedAvgRateDeadBandLockIcon;
		/// <summary>
		/// The InputQueueSizeAvg block has the full 31 fields. Its loose labels are aaLabel8,
		/// aaLabel18, aaLabel36 and aaLabel37.
		/// </summary>
		private aaCheckBox								schedulerInputQueueSizeAvgHistorizedCheckBox;
		private System.Windows.Forms.Panel				schedulerInputQueueSizeAvgHistorizedPanel;
		private aaLockIcon								schedulerInputQueueSizeAvgValueDeadbandLockIcon;
		private aaTextBox								schedulerInputQueueSizeAvgValueDeadbandTextBox;
		private aaLabel									schedulerInputQueueSizeAvgValueDeadbandLabel;
		private aaLockIcon								schedulerInputQueueSizeAvgTrendLowLockIcon;
		private aaTextBox								schedulerInputQueueSizeAvgTrendLowTextBox;
		private aaLabel									schedulerInputQueueSizeAvgTrendLowLabel;
		private aaLockIcon								schedulerInputQueueSizeAvgTrendHiLockIcon;
		private aaTextBox								schedulerInputQueueSizeAvgTrendHiTextBox;
		private aaLabel									schedulerInputQueueSizeAvgTrendHiLabel;
		private aaLockIcon								schedulerInputQueueSizeAvgForceStoragePeriodLockIcon;
		private aaTextBox								schedulerInputQueueSizeAvgForceStoragePeriodTextBox;
		private aaLabel									schedulerInputQueueSizeAvgForceStoragePeriodLabel;
		private aaLabel									aaLabel8;
		private aaLabel									aaLabel18;
		private aaLabel									aaLabel36;
		private aaLabel									aaLabel37;
		private aaLabel									schedulerInputQueueSizeAvgInterpolationTypeLabel;
		/// <summary>
		/// This is the InputQueueSizeAvg interpolation-type combo box.
		/// </summary>
		private aaComboBox								schedulerInputQueueSizeAvgInterpolationTypeComboBox;
		private aaLockIcon								schedulerInputQueueSizeAvgInterpolationTypeLockIcon;
		private aaLabel									schedulerInputQueueSizeAvgRolloverValueLabel;
		private aaTextBox								schedulerInputQueueSizeAvgRolloverValueTextBox;
		private aaLockIcon								schedulerInputQueueSizeAvgRolloverValueLockIcon;
		private aaCheckBox								schedulerInputQueueSizeAvgEnableSwingingDoorCheckBox;
		private aaLockIcon								schedulerInputQueueSizeAvgEnableSwingingDoorLockIcon;
		/// <summary>
		/// This is the InputQueueSizeAvg rate-deadband group.
		/// </summary>
		private System.Windows.Forms.Panel				schedulerInputQueueSizeAvgRateDeadBandPanel;
		private aaLabel									schedulerInputQueueSizeAvgRateDeadBandLabel;
		private aaTextBox								schedulerInputQueueSizeAvgRateDeadBandTextBox;
		private aaLabel									schedulerInputQueueSizeAvgRateDeadBandUnitsLabel;
		private aaLockIcon								schedulerInputQueueSizeAvgRateDeadBandLockIcon;
		/// <summary>
		/// The InputTimeAvg block has 31 fields. Its loose labels are aaLabel9, aaLabel19,
		/// aaLabel38 and aaLabel39.
		/// </summary>
		private aaCheckBox								schedulerInputTimeAvgHistorizedCheckBox;
		private System.Windows.Forms.Panel				schedulerInputTimeAvgHistorizedPanel;
		private aaLockIcon								schedulerInputTimeAvgValueDeadbandLockIcon;
		private aaTextBox								schedulerInputTimeAvgValueDeadbandTextBox;
		private aaLabel									schedulerInputTimeAvgValueDeadbandLabel;
		private aaLockIcon								schedulerInputTimeAvgTrendLowLockIcon;
		private aaTextBox								schedulerInputTimeAvgTrendLowTextBox;
		private aaLabel									schedulerInputTimeAvgTrendLowLabel;
		private aaLockIcon								schedulerInputTimeAvgTrendHiLockIcon;
		private aaTextBox								schedulerInputTimeAvgTrendHiTextBox;
		private aaLabel									schedulerInputTimeAvgTrendHiLabel;
		private aaLockIcon								schedulerInputTimeAvgForceStoragePeriodLockIcon;
		private aaTextBox								schedulerInputTimeAvgForceStoragePeriodTextBox;
		private aaLabel									schedulerInputTimeAvgForceStoragePeriodLabel;
		private aaLabel									aaLabel9;
		private aaLabel									aaLabel19;
		private aaLabel									aaLabel38;
		private aaLabel									aaLabel39;
		private aaLabel									schedulerInputTimeAvgInterpolationTypeLabel;
		/// <summary>
		/// This is the InputTimeAvg interpolation-type combo box.
		/// </summary>
		private aaComboBox								schedulerInputTimeAvgInterpolationTypeComboBox;
		private aaLockIcon								schedulerInputTimeAvgInterpolationTypeLockIcon;
		private aaLabel									schedulerInputTimeAvgRolloverValueLabel;
		private aaTextBox								schedulerInputTimeAvgRolloverValueTextBox;
		private aaLockIcon								schedulerInputTimeAvgRolloverValueLockIcon;
		private aaCheckBox								schedulerInputTimeAvgEnableSwingingDoorCheckBox;
		private aaLockIcon								schedulerInputTimeAvgEnableSwingingDoorLockIcon;
		/// <summary>
		/// This is the InputTimeAvg rate-deadband group.
		/// </summary>
		private System.Windows.Forms.Panel				schedulerInputTimeAvgRateDeadBandPanel;
		private aaLabel									schedulerInputTimeAvgRateDeadBandLabel;
		private aaTextBox								schedulerInputTimeAvgRateDeadBandTextBox;
		private aaLabel									schedulerInputTimeAvgRateDeadBandUnitsLabel;
		private aaLockIcon								schedulerInputTimeAvgRateDeadBandLockIcon;
		/// <summary>
		/// The OutputTimeAvg block has 31 fields. Its loose labels are aaLabel10, aaLabel21,
		/// aaLabel40 and aaLabel41.
		/// </summary>
		private aaCheckBox								schedulerOutputTimeAvgHistorizedCheckBox;
		private System.Windows.Forms.Panel				schedulerOutputTimeAvgHistorizedPanel;
		private aaLockIcon								schedulerOutputTimeAvgValueDeadbandLockIcon;
		private aaTextBox								schedulerOutputTimeAvgValueDeadbandTextBox;
		private aaLabel									schedulerOutputTimeAvgValueDeadbandLabel;
		private aaLockIcon								schedulerOutputTimeAvgTrendLowLockIcon;
		private aaTextBox								schedulerOutputTimeAvgTrendLowTextBox;
		private aaLabel									schedulerOutputTimeAvgTrendLowLabel;
		private aaLockIcon								schedulerOutputTimeAvgTrendHiLockIcon;
		private aaTextBox								schedulerOutputTimeAvgTrendHiTextBox;
		private aaLabel									schedulerOutputTimeAvgTrendHiLabel;
		private aaLockIcon								schedulerOutputTimeAvgForceStoragePeriodLockIcon;
		private aaTextBox								schedulerOutputTimeAvgForceStoragePeriodTextBox;
		private aaLabel									schedulerOutputTimeAvgForceStoragePeriodLabel;
		private aaLabel									aaLabel10;
		private aaLabel									aaLabel21;
		private aaLabel									aaLabel40;
		private aaLabel									aaLabel41;
		private aaLabel									schedulerOutputTimeAvgInterpolationTypeLabel;
		/// <summary>
		/// This is the OutputTimeAvg interpolation-type combo box.
		/// </summary>
		private aaComboBox								schedulerOutputTimeAvgInterpolationTypeComboBox;
		private aaLockIcon								schedulerOutputTimeAvgInterpolationTypeLockIcon;
		private aaLabel									schedulerOutputTimeAvgRolloverValueLabel;
		private aaTextBox								schedulerOutputTimeAvgRolloverValueTextBox;
		private aaLockIcon								schedulerOutputTimeAvgRolloverValueLockIcon;
		private aaCheckBox								schedulerOutputTimeAvgEnableSwingingDoorCheckBox;
		private aaLockIcon								schedulerOutputTimeAvgEnableSwingingDoorLockIcon;
		/// <summary>
		/// This is the OutputTimeAvg rate-deadband group.
		/// </summary>
		private System.Windows.Forms.Panel				schedulerOutputTimeAvgRateDeadBandPanel;
		private aaLabel									schedulerOutputTimeAvgRateDeadBandLabel;
		private aaTextBox								schedulerOutputTimeAvgRateDeadBandTextBox;
		private aaLabel									schedulerOutputTimeAvgRateDeadBandUnitsLabel;
		private aaLockIcon								schedulerOutputTimeAvgRateDeadBandLockIcon;
		/// <summary>
		/// The ScanOverrunsCnt block is the other 28-field block. It ends in "Cnt" rather than
		/// "Avg" and has a single loose label, aaLabel11.
		/// </summary>
		private aaCheckBox								schedulerScanOverrunsCntHistorizedCheckBox;
		private System.Windows.Forms.Panel				schedulerScanOverrunsCntHistorizedPanel;
		private aaLockIcon								schedulerScanOverrunsCntValueDeadbandLockIcon;
		private aaTextBox								schedulerScanOverrunsCntValueDeadbandTextBox;
		private aaLabel									schedulerScanOverrunsCntValueDeadbandLabel;
		private aaLockIcon								schedulerScanOverrunsCntTrendLowLockIcon;
		private aaTextBox								schedulerScanOverrunsCntTrendLowTextBox;
		private aaLabel									schedulerScanOverrunsCntTrendLowLabel;
		private aaLockIcon								schedulerScanOverrunsCntTrendHiLockIcon;
		private aaTextBox								schedulerScanOverrunsCntTrendHiTextBox;
		private aaLabel									schedulerScanOverrunsCntTrendHiLabel;
		private aaLockIcon								schedulerScanOverrunsCntForceStoragePeriodLockIcon;
		private aaTextBox								schedulerScanOverrunsCntForceStoragePeriodTextBox;
		private aaLabel									schedulerScanOverrunsCntForceStoragePeriodLabel;
		/// <summary>
		/// This is the only numbered label in the ScanOverrunsCnt block, declared straight after
		/// the force-storage label as in the InputMsgsQueuedAvg block.
		/// </summary>
		private aaLabel									aaLabel11;
		private aaLabel									schedulerScanOverrunsCntInterpolationTypeLabel;
		private aaComboBox								schedulerScanOverrunsCntInterpolationTypeComboBox;
		private aaLockIcon								schedulerScanOverrunsCntInterpolationTypeLockIcon;
		private aaLabel									schedulerScanOverrunsCntRolloverValueLabel;
		private aaTextBox								schedulerScanOverrunsCntRolloverValueTextBox;
		private aaLockIcon								schedulerScanOverrunsCntRolloverValueLockIcon;
		private aaCheckBox								schedulerScanOverrunsCntEnableSwingingDoorCheckBox;
		private aaLockIcon								schedulerScanOverrunsCntEnableSwingingDoorLockIcon;
		/// <summary>
		/// This is the ScanOverrunsCnt rate-deadband group.
		/// </summary>
		private System.Windows.Forms.Panel				schedulerScanOverrunsCntRateDeadBandPanel;
		private aaLabel									schedulerScanOverrunsCntRateDeadBandLabel;
		private aaTextBox								schedulerScanOverrunsCntRateDeadBandTextBox;
		private aaLabel									schedulerScanOverrunsCntRateDeadBandUnitsLabel;
		private aaLockIcon								schedulerScanOverrunsCntRateDeadBandLockIcon;
		/// <summary>
		/// The ExecInterruptsTimeAvg block is the last one and has 31 fields. Its loose labels are
		/// aaLabel17, aaLabel43, aaLabel44 and aaLabel45.
		/// </summary>
		private aaCheckBox								schedulerExecInterruptsTimeAvgHistorizedCheckBox;
		/// <summary>
		/// This block's historized panel is named panel1 rather than following the
		/// "&lt;statistic&gt;HistorizedPanel" pattern. A search for ExecInterruptsTimeAvg will not
		/// find it.
		/// </summary>
		private System.Windows.Forms.Panel				panel1;
		private aaLockIcon								schedulerExecInterruptsTimeAvgValueDeadbandLockIcon;
		private aaTextBox								schedulerExecInterruptsTimeAvgValueDeadbandTextBox;
		private aaLabel									schedulerExecInterruptsTimeAvgValueDeadbandLabel;
		private aaLockIcon								schedulerExecInterruptsTimeAvgTrendLowLockIcon;
		/// <summary>
		/// In this block the trend low and trend high text boxes are not followed by their labels.
		/// Their lock icons and text boxes come first, and the two labels are declared after the
		/// force-storage label.
		/// </summary>
		private aaTextBox								schedulerExecInterruptsTimeAvgTrendLowTextBox;
		private aaLockIcon								schedulerExecInterruptsTimeAvgTrendHiLockIcon;
		private aaTextBox								schedulerExecInterruptsTimeAvgTrendHiTextBox;
		private aaLockIcon								schedulerExecInterruptsTimeAvgForceStoragePeriodLockIcon;
		private aaTextBox								schedulerExecInterruptsTimeAvgForceStoragePeriodTextBox;
		private aaLabel									schedulerExecInterruptsTimeAvgForceStoragePeriodLabel;
		/// <summary>
		/// These are the trend low and trend high labels for this block, declared out of the triple
		/// order the other blocks use.
		/// </summary>
		private aaLabel									schedulerExecInterruptsTimeAvgTrendLowLabel;
		private aaLabel									schedulerExecInterruptsTimeAvgTrendHiLabel;
		private aaLabel									aaLabel17;
		private aaLabel									aaLabel43;
		private aaLabel									aaLabel44;
		private aaLabel									aaLabel45;
		private aaLabel									schedulerExecInterruptsTimeAvgInterpolationTypeLabel;
		/// <summary>
		/// This is the ExecInterruptsTimeAvg interpolation-type combo box, in the same label,
		/// input, lock icon order as the other blocks.
		/// </summary>
		private aaComboBox								schedulerExecInterruptsTimeAvgInterpolationTypeComboBox;
		private aaLockIcon								schedulerExecInterruptsTimeAvgInterpolationTypeLockIcon;
		private aaLabel									schedulerExecInterruptsTimeAvgRolloverValueLabel;
		private aaTextBox								schedulerExecInterruptsTimeAvgRolloverValueTextBox;
		private aaLockIcon								schedulerExecInterruptsTimeAvgRolloverValueLockIcon;
		private aaCheckBox								schedulerExecInterruptsTimeAvgEnableSwingingDoorCheckBox;
		private aaLockIcon								schedulerExecInterruptsTimeAvgEnableSwingingDoorLockIcon;
		/// <summary>
		/// This is the last rate-deadband group, the same five-field layout as in every block
		/// above.
		/// </summary>
		private System.Windows.Forms.Panel				schedulerExecInterruptsTimeAvgRateDeadBandPanel;
		private aaLabel									schedulerExecInterruptsTimeAvgRateDeadBandLabel;
		private aaTextBox								schedulerExecInterruptsTimeAvgRateDeadBandTextBox;
		private aaLabel									schedulerExecInterruptsTimeAvgRateDeadBandUnitsLabel;
		private aaLockIcon								schedulerExecInterruptsTimeAvgRateDeadBandLockIcon;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
	}
}
