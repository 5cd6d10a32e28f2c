#pragma warning disable 1591

namespace DiscreteDeviceEditor
{
    public partial class DiscreteDeviceEditor : ArchestraEditorFramework.aaBaseEditorForm
    {
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            int rowOffset = 24;
            int groupOffset = rowOffset;
            int doubleRowOffset = 2 * rowOffset;
            int panelWidth = 576;
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DiscreteDeviceEditor));
            this.generalTabPage = new ArchestraEditorFramework.aaTabPage();
            this.statsEnabledLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.cmdGroupBox = new ArchestraEditorFramework.aaGroupBox();
            this.cmdHistorizedLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.cmdHistorizedCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.cmdHistoryLockGroupIcon = new ArchestraEditorFramework.aaLockGroupIcon();
            this.historizeCommandPanel = new System.Windows.Forms.Panel();
            this.cmdForceStoragePeriodSecurityClassificationIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.cmdForceStoragePeriodLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.cmdForceStoragePeriodUnitsLabel = new ArchestraEditorFramework.aaLabel();
            this.cmdForceStoragePeriodTextBox = new ArchestraEditorFramework.aaTextBox();
            this.cmdForceStoragePeriodLabel = new ArchestraEditorFramework.aaLabel();
            this.cmdSecurityClassificationIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.cmdLabel = new ArchestraEditorFramework.aaLabel();
            this.PVHistoryGroupBox = new ArchestraEditorFramework.aaGroupBox();
            this.PVHistorizedCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.PVHistorizedLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.PVHistoryLockGroupIcon = new ArchestraEditorFramework.aaLockGroupIcon();
            this.PVHistorizedPanel = new System.Windows.Forms.Panel();
            this.PVForceStoragePeriodSecurityClassificationIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.PVForceStoragePeriodLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.PVForceStoragePeriodUnitsLabel = new ArchestraEditorFramework.aaLabel();
            this.PVForceStoragePeriodTextBox = new ArchestraEditorFramework.aaTextBox();
            this.PVForceStoragePeriodLabel = new ArchestraEditorFramework.aaLabel();
            this.PVLogDataChangeEventLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.PVLogDataChangeEventCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.PVLogDataChangeEventSecurityClassificationIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.statsEnabledCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.hasCmdLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.hasCmdCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.hasFeedbackLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.hasFeedbackCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.statesTabPage = new ArchestraEditorFramework.aaTabPage();
            this.enableStateTransitionLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.enableStateActive2LockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.enableStateTransitionCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.stateNameGroupBox = new ArchestraEditorFramework.aaGroupBox();
            this.firstActiveStateLabel = new ArchestraEditorFramework.aaLabel();
            this.firstActiveStateTextBox = new ArchestraEditorFramework.aaTextBox();
            this.secondActiveStatePanel = new System.Windows.Forms.Panel();
            this.secondActiveStateLabel = new ArchestraEditorFramework.aaLabel();
            this.secondActiveStateTextBox = new ArchestraEditorFramework.aaTextBox();
            this.faultStateTextBox = new ArchestraEditorFramework.aaTextBox();
            this.faultStateLabel = new ArchestraEditorFramework.aaLabel();
            this.passiveStateLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.passiveStateTextBox = new ArchestraEditorFramework.aaTextBox();
            this.passiveStateLabel = new ArchestraEditorFramework.aaLabel();
            this.transitionStatePanel = new System.Windows.Forms.Panel();
            this.transitionStateLabel = new ArchestraEditorFramework.aaLabel();
            this.transitionStateTextBox = new ArchestraEditorFramework.aaTextBox();
            this.enableStateActive2CheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.inputsTabPage = new ArchestraEditorFramework.aaTabPage();
            this.PVOverrideGroupBox = new ArchestraEditorFramework.aaGroupBox();
            this.PVOverrideEnabledCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.aaLockGroupIcon1 = new ArchestraEditorFramework.aaLockGroupIcon();
            this.aaLockIcon1 = new ArchestraEditorFramework.aaLockIcon();
            this.PVModePanel = new System.Windows.Forms.Panel();
            this.aaSecurityClassificationIcon1 = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.aaLockIcon2 = new ArchestraEditorFramework.aaLockIcon();
            this.PVModeComboBox = new ArchestraEditorFramework.aaComboBox();
            this.PVModeLabel = new ArchestraEditorFramework.aaLabel();
            this.inputsGroupBox = new ArchestraEditorFramework.aaGroupBox();
            this.combinationsLabel = new ArchestraEditorFramework.aaLabel();
            this.inputCombinationsHeaderLabelPanel = new System.Windows.Forms.Panel();
            this.inputNamesLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.inputNameLabel = new ArchestraEditorFramework.aaLabel();
            this.inputSourceReferenceLabel = new ArchestraEditorFramework.aaLabel();
            this.inputCntNumericUpDown = new ArchestraEditorFramework.aaCustomUpDown();
            this.inputCntLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.inputCombinationsHeaderPanel = new System.Windows.Forms.Panel();
            this.InputToPVMapLabel = new ArchestraEditorFramework.aaLabel();
            this.input1VerticalPanel = new System.Windows.Forms.Panel();
            this.input2VerticalPanel = new System.Windows.Forms.Panel();
            this.input3VerticalPanel = new System.Windows.Forms.Panel();
            this.input4VerticalPanel = new System.Windows.Forms.Panel();
            this.input1HorizontalPanel = new System.Windows.Forms.Panel();
            this.input1InputSourceSecurityClassificationIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.input1InputSourceLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.input1InputSourceTextBox = new ArchestraEditorFramework.aaTextBoxMxReference();
            this.input1Label = new ArchestraEditorFramework.aaLabel();
            this.Input1NameTextBox = new ArchestraEditorFramework.aaTextBox();
            this.input2HorizontalPanel = new System.Windows.Forms.Panel();
            this.input2InputSourceSecurityClassificationIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.input2InputSourceLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.input2InputSourceTextBox = new ArchestraEditorFramework.aaTextBoxMxReference();
            this.input2Label = new ArchestraEditorFramework.aaLabel();
            this.Input2NameTextBox = new ArchestraEditorFramework.aaTextBox();
            this.input3HorizontalPanel = new System.Windows.Forms.Panel();
            this.input3InputSourceSecurityClassificationIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.input3InputSourceLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.input3InputSourceTextBox = new ArchestraEditorFramework.aaTextBoxMxReference();
            this.input3Label = new ArchestraEditorFramework.aaLabel();
            this.Input3NameTextBox = new ArchestraEditorFramework.aaTextBox();
            this.input4HorizontalPanel = new System.Windows.Forms.Panel();
            this.input4InputSourceSecurityClassificationIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.input4InputSourceLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.input4InputSourceTextBox = new ArchestraEditorFramework.aaTextBoxMxReference();
            this.input4Label = new ArchestraEditorFramework.aaLabel();
            this.Input4NameTextBox = new ArchestraEditorFramework.aaTextBox();
            this.fieldInputToPVMapLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.inputCombinationsPanel = new System.Windows.Forms.Panel();
            this.fieldInputToPVMap16ComboBox = new ArchestraEditorFramework.aaComboBox();
            this.fieldInputToPVMap15ComboBox = new ArchestraEditorFramework.aaComboBox();
            this.fieldInputToPVMap14ComboBox = new ArchestraEditorFramework.aaComboBox();
            this.fieldInputToPVMap13ComboBox = new ArchestraEditorFramework.aaComboBox();
            this.fieldInputToPVMap12ComboBox = new ArchestraEditorFramework.aaComboBox();
            this.fieldInputToPVMap11ComboBox = new ArchestraEditorFramework.aaComboBox();
            this.fieldInputToPVMap10ComboBox = new ArchestraEditorFramework.aaComboBox();
            this.fieldInputToPVMap9ComboBox = new ArchestraEditorFramework.aaComboBox();
            this.fieldInputToPVMap8ComboBox = new ArchestraEditorFramework.aaComboBox();
            this.fieldInputToPVMap7ComboBox = new ArchestraEditorFramework.aaComboBox();
            this.fieldInputToPVMap6ComboBox = new ArchestraEditorFramework.aaComboBox();
            this.fieldInputToPVMap5ComboBox = new ArchestraEditorFramework.aaComboBox();
            this.fieldInputToPVMap4ComboBox = new ArchestraEditorFramework.aaComboBox();
            this.fieldInputToPVMap3ComboBox = new ArchestraEditorFramework.aaComboBox();
            this.fieldInputToPVMap2ComboBox = new ArchestraEditorFramework.aaComboBox();
            this.fieldInputToPVMap1ComboBox = new ArchestraEditorFramework.aaComboBox();
            this.input1VerticalBottomPanel = new System.Windows.Forms.Panel();
            this.input1bit16label = new ArchestraEditorFramework.aaLabel();
            this.input1bit15label = new ArchestraEditorFramework.aaLabel();
            this.input1bit14label = new ArchestraEditorFramework.aaLabel();
            this.input1bit13label = new ArchestraEditorFramework.aaLabel();
            this.input1bit12label = new ArchestraEditorFramework.aaLabel();
            this.input1bit11label = new ArchestraEditorFramework.aaLabel();
            this.input1bit10label = new ArchestraEditorFramework.aaLabel();
            this.input1bit9label = new ArchestraEditorFramework.aaLabel();
            this.input1bit8label = new ArchestraEditorFramework.aaLabel();
            this.input1bit7label = new ArchestraEditorFramework.aaLabel();
            this.input1bit6label = new ArchestraEditorFramework.aaLabel();
            this.input1bit5label = new ArchestraEditorFramework.aaLabel();
            this.input1bit4label = new ArchestraEditorFramework.aaLabel();
            this.input1bit3label = new ArchestraEditorFramework.aaLabel();
            this.input1bit2label = new ArchestraEditorFramework.aaLabel();
            this.input1bit1label = new ArchestraEditorFramework.aaLabel();
            this.input2VerticalBottomPanel = new System.Windows.Forms.Panel();
            this.input2bit16label = new ArchestraEditorFramework.aaLabel();
            this.input2bit15label = new ArchestraEditorFramework.aaLabel();
            this.input2bit14label = new ArchestraEditorFramework.aaLabel();
            this.input2bit13label = new ArchestraEditorFramework.aaLabel();
            this.input2bit12label = new ArchestraEditorFramework.aaLabel();
            this.input2bit11label = new ArchestraEditorFramework.aaLabel();
            this.input2bit10label = new ArchestraEditorFramework.aaLabel();
            this.input2bit9label = new ArchestraEditorFramework.aaLabel();
            this.input2bit8label = new ArchestraEditorFramework.aaLabel();
            this.input2bit7label = new ArchestraEditorFramework.aaLabel();
            this.input2bit6label = new ArchestraEditorFramework.aaLabel();
            this.input2bit5label = new ArchestraEditorFramework.aaLabel();
            this.input2bit4label = new ArchestraEditorFramework.aaLabel();
            this.input2bit3label = new ArchestraEditorFramework.aaLabel();
            this.input2bit2label = new ArchestraEditorFramework.aaLabel();
            this.input2bit1label = new ArchestraEditorFramework.aaLabel();
            this.input3VerticalBottomPanel = new System.Windows.Forms.Panel();
            this.input3bit16label = new ArchestraEditorFramework.aaLabel();
            this.input3bit15label = new ArchestraEditorFramework.aaLabel();
            this.input3bit14label = new ArchestraEditorFramework.aaLabel();
            this.input3bit13label = new ArchestraEditorFramework.aaLabel();
            this.input3bit12label = new ArchestraEditorFramework.aaLabel();
            this.input3bit11label = new ArchestraEditorFramework.aaLabel();
            this.input3bit10label = new ArchestraEditorFramework.aaLabel();
            this.input3bit9label = new ArchestraEditorFramework.aaLabel();
            this.input3bit8label = new ArchestraEditorFramework.aaLabel();
            this.input3bit7label = new ArchestraEditorFramework.aaLabel();
            this.input3bit6label = new ArchestraEditorFramework.aaLabel();
            this.input3bit5label = new ArchestraEditorFramework.aaLabel();
            this.input3bit4label = new ArchestraEditorFramework.aaLabel();
            this.input3bit3label = new ArchestraEditorFramework.aaLabel();
            this.input3bit2label = new ArchestraEditorFramework.aaLabel();
            this.input3bit1label = new ArchestraEditorFramework.aaLabel();
            this.input4VerticalBottomPanel = new System.Windows.Forms.Panel();
            this.input4bit1label = new ArchestraEditorFramework.aaLabel();
            this.input4bit16label = new ArchestraEditorFramework.aaLabel();
            this.input4bit15label = new ArchestraEditorFramework.aaLabel();
            this.input4bit14label = new ArchestraEditorFramework.aaLabel();
            this.input4bit12label = new ArchestraEditorFramework.aaLabel();
            this.input4bit11label = new ArchestraEditorFramework.aaLabel();
            this.input4bit10label = new ArchestraEditorFramework.aaLabel();
            this.input4bit9label = new ArchestraEditorFramework.aaLabel();
            this.input4bit13label = new ArchestraEditorFramework.aaLabel();
            this.input4bit8label = new ArchestraEditorFramework.aaLabel();
            this.input4bit7label = new ArchestraEditorFramework.aaLabel();
            this.input4bit6label = new ArchestraEditorFramework.aaLabel();
            this.input4bit5label = new ArchestraEditorFramework.aaLabel();
            this.input4bit4label = new ArchestraEditorFramework.aaLabel();
            this.input4bit3label = new ArchestraEditorFramework.aaLabel();
            this.input4bit2label = new ArchestraEditorFramework.aaLabel();
            this.inputGroupLockGroupIcon = new ArchestraEditorFramework.aaLockGroupIcon();
            this.inputCntLabel = new ArchestraEditorFramework.aaLabel();
            this.outputsTabPage = new ArchestraEditorFramework.aaTabPage();
            this.controlTrackingGroupBox = new ArchestraEditorFramework.aaGroupBox();
            this.ctrlTrackInputSourceSecurityClassificationIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.ctrlTrackInputSourceLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.ctrlTrackEnabledLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.controlTrackingGroupLockGroupIcon = new ArchestraEditorFramework.aaLockGroupIcon();
            this.controlTrackInputSourceTextBox = new ArchestraEditorFramework.aaTextBoxMxReference();
            this.ctrlTrackEnabledCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.controlTrackInputSourceLabel = new ArchestraEditorFramework.aaLabel();
            this.controlModeGroupBox = new ArchestraEditorFramework.aaGroupBox();
            this.ctrlModeLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.ctrlModeLabel = new ArchestraEditorFramework.aaLabel();
            this.ctrlModeComboBox = new ArchestraEditorFramework.aaComboBox();
            this.outputsGroupBox = new ArchestraEditorFramework.aaGroupBox();
            this.outputCombinationsLabel = new ArchestraEditorFramework.aaLabel();
            this.outputCombinationsHeaderLabelPanel = new System.Windows.Forms.Panel();
            this.outputNamesLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.outputNameLabel = new ArchestraEditorFramework.aaLabel();
            this.outputDestinationReferenceLabel = new ArchestraEditorFramework.aaLabel();
            this.outputCombinationsLabelsPanel = new System.Windows.Forms.Panel();
            this.active2OutputLabel = new ArchestraEditorFramework.aaLabelSubscribeData();
            this.active1OutputLabel = new ArchestraEditorFramework.aaLabelSubscribeData();
            this.passiveOutputLabel = new ArchestraEditorFramework.aaLabelSubscribeData();
            this.outputCntNumericUpDown = new ArchestraEditorFramework.aaCustomUpDown();
            this.outputCombinationsPanel = new System.Windows.Forms.Panel();
            this.active2StateOutputsLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.active1StateOutputsLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.passiveStateOutputsLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.output3VerticalBottomPanel = new System.Windows.Forms.Panel();
            this.active2StateOutput3CheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.active1StateOutput3CheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.passiveStateOutpu3tCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.output4VerticalBottomPanel = new System.Windows.Forms.Panel();
            this.active2StateOutput4CheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.active1StateOutput4CheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.passiveStateOutpu4tCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.output5VerticalBottomPanel = new System.Windows.Forms.Panel();
            this.active2StateOutput5CheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.active1StateOutput5CheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.passiveStateOutpu5tCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.output2VerticalBottomPanel = new System.Windows.Forms.Panel();
            this.active2StateOutput2CheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.active1StateOutput2CheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.passiveStateOutpu2tCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.output6VerticalBottomPanel = new System.Windows.Forms.Panel();
            this.active2StateOutput6CheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.active1StateOutput6CheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.passiveStateOutpu6tCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.output1VerticalBottomPanel = new System.Windows.Forms.Panel();
            this.active2StateOutput1CheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.active1StateOutput1CheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.passiveStateOutpu1tCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.outputCntLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.outputCombinationsHeaderPanel = new System.Windows.Forms.Panel();
            this.output6VerticalPanel = new System.Windows.Forms.Panel();
            this.output6HorizontalPanel = new System.Windows.Forms.Panel();
            this.Output6OutputDestSecurityClassificationIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.Output6OutputDestLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.Output6OutputDestTextBox = new ArchestraEditorFramework.aaTextBoxMxReference();
            this.outputName6Label = new ArchestraEditorFramework.aaLabel();
            this.OutputName6TextBox = new ArchestraEditorFramework.aaTextBox();
            this.output5VerticalPanel = new System.Windows.Forms.Panel();
            this.output5HorizontalPanel = new System.Windows.Forms.Panel();
            this.Output5OutputDestSecurityClassificationIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.Output5OutputDestLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.Output5OutputDestTextBox = new ArchestraEditorFramework.aaTextBoxMxReference();
            this.outputName5Label = new ArchestraEditorFramework.aaLabel();
            this.OutputName5TextBox = new ArchestraEditorFramework.aaTextBox();
            this.output1VerticalPanel = new System.Windows.Forms.Panel();
            this.output2VerticalPanel = new System.Windows.Forms.Panel();
            this.output3VerticalPanel = new System.Windows.Forms.Panel();
            this.output4VerticalPanel = new System.Windows.Forms.Panel();
            this.output1HorizontalPanel = new System.Windows.Forms.Panel();
            this.Output1OutputDestSecurityClassificationIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.Output1OutputDestLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.outputName1Label = new ArchestraEditorFramework.aaLabel();
            this.Output1OutputDestTextBox = new ArchestraEditorFramework.aaTextBoxMxReference();
            this.OutputName1TextBox = new ArchestraEditorFramework.aaTextBox();
            this.output2HorizontalPanel = new System.Windows.Forms.Panel();
            this.Output2OutputDestSecurityClassificationIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.Output2OutputDestLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.Output2OutputDestTextBox = new ArchestraEditorFramework.aaTextBoxMxReference();
            this.outputName2Label = new ArchestraEditorFramework.aaLabel();
            this.OutputName2TextBox = new ArchestraEditorFramework.aaTextBox();
            this.output3HorizontalPanel = new System.Windows.Forms.Panel();
            this.Output3OutputDestSecurityClassificationIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.Output3OutputDestLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.Output3OutputDestTextBox = new ArchestraEditorFramework.aaTextBoxMxReference();
            this.outputName3Label = new ArchestraEditorFramework.aaLabel();
            this.OutputName3TextBox = new ArchestraEditorFramework.aaTextBox();
            this.output4HorizontalPanel = new System.Windows.Forms.Panel();
            this.Output4OutputDestSecurityClassificationIcon = new ArchestraEditorFramework.aaSecurityClassificationIcon();
            this.Output4OutputDestLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.Output4OutputDestTextBox = new ArchestraEditorFramework.aaTextBoxMxReference();
            this.outputName4Label = new ArchestraEditorFramework.aaLabel();
            this.OutputName4TextBox = new ArchestraEditorFramework.aaTextBox();
            this.outputsGroupLockGroupIcon = new ArchestraEditorFramework.aaLockGroupIcon();
            this.numberOfInputsLabel = new ArchestraEditorFramework.aaLabel();
            this.alarmsTabPage = new ArchestraEditorFramework.aaTabPage();
            this.diagnosticAlarmsGroupBox = new ArchestraEditorFramework.aaGroupBox();
            this.uncommandedChangeAlarmAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.statsActive2DurationAlarmAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.statsActive1DurationAlarmAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.PVIsNullAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.PVIsActive2AlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.PVIsActive1AlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.cmdTimeoutAlarmAlarmedCheckBox = new ArchestraEditorFramework.aaCheckBox();
            this.statsActive2DurationAlarmAlarmedPanel = new System.Windows.Forms.Panel();
            this.aaLabel5 = new ArchestraEditorFramework.aaLabel();
            this.aaLockIcon7 = new ArchestraEditorFramework.aaLockIcon();
            this.aaTextBoxMxReference6 = new ArchestraEditorFramework.aaTextBoxMxReference();
            this.statsActive2DurationAlarmLimitLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.statsActive2DurationAlarmLimitTextBox = new ArchestraEditorFramework.aaTextBox();
            this.statsActive2DurationAlarmLimitLabel = new ArchestraEditorFramework.aaLabel();
            this.statsActive2DurationPriorityLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.statsActive2DurationPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
            this.statsActive2DurationPriorityLabel = new ArchestraEditorFramework.aaLabel();
            this.statsActive1DurationAlarmAlarmedPanel = new System.Windows.Forms.Panel();
            this.aaLabel4 = new ArchestraEditorFramework.aaLabel();
            this.aaLockIcon6 = new ArchestraEditorFramework.aaLockIcon();
            this.aaTextBoxMxReference5 = new ArchestraEditorFramework.aaTextBoxMxReference();
            this.statsActive1DurationAlarmLimitLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.statsActive1DurationAlarmLimitTextBox = new ArchestraEditorFramework.aaTextBox();
            this.statsActive1DurationAlarmLimitLabel = new ArchestraEditorFramework.aaLabel();
            this.statsActive1DurationPriorityLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.statsActive1DurationPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
            this.statsActive1DurationPriorityLabel = new ArchestraEditorFramework.aaLabel();
            this.PVIsNullAlarmedPanel = new System.Windows.Forms.Panel();
            this.aaLabel6 = new ArchestraEditorFramework.aaLabel();
            this.aaLockIcon8 = new ArchestraEditorFramework.aaLockIcon();
            this.aaTextBoxMxReference7 = new ArchestraEditorFramework.aaTextBoxMxReference();
            this.PVIsNullPriorityLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.PVIsNullPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
            this.PVIsNullPriorityLabel = new ArchestraEditorFramework.aaLabel();
            this.PVIsActive2AlarmedPanel = new System.Windows.Forms.Panel();
            this.aaLabel3 = new ArchestraEditorFramework.aaLabel();
            this.aaLockIcon5 = new ArchestraEditorFramework.aaLockIcon();
            this.aaTextBoxMxReference4 = new ArchestraEditorFramework.aaTextBoxMxReference();
            this.PVIsActive2PriorityLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.PVIsActive2PriorityTextBox = new ArchestraEditorFramework.aaTextBox();
            this.PVIsActive2PriorityLabel = new ArchestraEditorFramework.aaLabel();
            this.PVIsActive1AlarmedPanel = new System.Windows.Forms.Panel();
            this.aaLabel2 = new ArchestraEditorFramework.aaLabel();
            this.aaLockIcon4 = new ArchestraEditorFramework.aaLockIcon();
            this.aaTextBoxMxReference3 = new ArchestraEditorFramework.aaTextBoxMxReference();
            this.PVIsActive1PriorityLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.PVIsActive1PriorityTextBox = new ArchestraEditorFramework.aaTextBox();
            this.PVIsActive1PriorityLabel = new ArchestraEditorFramework.aaLabel();
            this.cmdTimeoutAlarmAlarmedPanel = new System.Windows.Forms.Panel();
            this.aaLabel15 = new ArchestraEditorFramework.aaLabel();
            this.aaLockIcon39 = new ArchestraEditorFramework.aaLockIcon();
            this.aaTextBoxMxReference1 = new ArchestraEditorFramework.aaTextBoxMxReference();
            this.cmdTimeoutAlarmLimitLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.cmdTimeoutAlarmLimitTextBox = new ArchestraEditorFramework.aaTextBox();
            this.cmdTimeoutAlarmLimitLabel = new ArchestraEditorFramework.aaLabel();
            this.cmdTimeoutAlarmPriorityLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.cmdTimeoutAlarmPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
            this.cmdTimeoutAlarmPriorityLabel = new ArchestraEditorFramework.aaLabel();
            this.diagnosticAlarmsGroupLockGroupIcon = new ArchestraEditorFramework.aaLockGroupIcon();
            this.uncommandedChangeAlarmAlarmedPanel = new System.Windows.Forms.Panel();
            this.aaLabel1 = new ArchestraEditorFramework.aaLabel();
            this.aaLockIcon3 = new ArchestraEditorFramework.aaLockIcon();
            this.aaTextBoxMxReference2 = new ArchestraEditorFramework.aaTextBoxMxReference();
            this.uncommandedChangeAlarmPriorityLockIcon = new ArchestraEditorFramework.aaLockIcon();
            this.uncommandedChangeAlarmPriorityTextBox = new ArchestraEditorFramework.aaTextBox();
            this.uncommandedChangeAlarmPriorityLabel = new ArchestraEditorFramework.aaLabel();
            this.MainTabControl.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            this.cmdGroupBox.SuspendLayout();
            this.historizeCommandPanel.SuspendLayout();
            this.PVHistoryGroupBox.SuspendLayout();
            this.PVHistorizedPanel.SuspendLayout();
            this.statesTabPage.SuspendLayout();
            this.stateNameGroupBox.SuspendLayout();
            this.secondActiveStatePanel.SuspendLayout();
            this.transitionStatePanel.SuspendLayout();
            this.inputsTabPage.SuspendLayout();
            this.PVOverrideGroupBox.SuspendLayout();
            this.PVModePanel.SuspendLayout();
            this.inputsGroupBox.SuspendLayout();
            this.inputCombinationsHeaderLabelPanel.SuspendLayout();
            this.inputCombinationsHeaderPanel.SuspendLayout();
            this.input1HorizontalPanel.SuspendLayout();
            this.input2HorizontalPanel.SuspendLayout();
            this.input3HorizontalPanel.SuspendLayout();
            this.input4HorizontalPanel.SuspendLayout();
            this.inputCombinationsPanel.SuspendLayout();
            this.input1VerticalBottomPanel.SuspendLayout();
            this.input2VerticalBottomPanel.SuspendLayout();
            this.input3VerticalBottomPanel.SuspendLayout();
            this.input4VerticalBottomPanel.SuspendLayout();
            this.outputsTabPage.SuspendLayout();
            this.controlTrackingGroupBox.SuspendLayout();
            this.controlModeGroupBox.SuspendLayout();
            this.outputsGroupBox.SuspendLayout();
            this.outputCombinationsHeaderLabelPanel.SuspendLayout();
            this.outputCombinationsLabelsPanel.SuspendLayout();
            this.outputCombinationsPanel.SuspendLayout();
            this.output3VerticalBottomPanel.SuspendLayout();
            this.output4VerticalBottomPanel.SuspendLayout();
            this.output5VerticalBottomPanel.SuspendLayout();
            this.output2VerticalBottomPanel.SuspendLayout();
            this.output6VerticalBottomPanel.SuspendLayout();
            this.output1VerticalBottomPanel.SuspendLayout();
            this.outputCombinationsHeaderPanel.SuspendLayout();
            this.output6HorizontalPanel.SuspendLayout();
            this.output5HorizontalPanel.SuspendLayout();
            this.output1HorizontalPanel.SuspendLayout();
            this.output2HorizontalPanel.SuspendLayout();
            this.output3HorizontalPanel.SuspendLayout();
            this.output4HorizontalPanel.SuspendLayout();
            this.alarmsTabPage.SuspendLayout();
            this.diagnosticAlarmsGroupBox.SuspendLayout();
            this.statsActive2DurationAlarmAlarmedPanel.SuspendLayout();
            this.statsActive1DurationAlarmAlarmedPanel.SuspendLayout();
            this.PVIsNullAlarmedPanel.SuspendLayout();
            this.PVIsActive2AlarmedPanel.SuspendLayout();
            this.PVIsActive1AlarmedPanel.SuspendLayout();
            this.cmdTimeoutAlarmAlarmedPanel.SuspendLayout();
            this.uncommandedChangeAlarmAlarmedPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // CaptionPanel
            // 
            this.CaptionPanel.Name = "CaptionPanel";
            // 
            // MainTabControl
            // 
            this.MainTabControl.Controls.Add(this.generalTabPage);
            this.MainTabControl.Controls.Add(this.statesTabPage);
            this.MainTabControl.Controls.Add(this.inputsTabPage);
            this.MainTabControl.Controls.Add(this.outputsTabPage);
            this.MainTabControl.Controls.Add(this.alarmsTabPage);
            this.MainTabControl.Name = "MainTabControl";
            // 
            // generalTabPage
            // 
            this.generalTabPage.AutoScroll = true;
            this.generalTabPage.AutoScrollMargin = new System.Drawing.Size(16, 16);
            this.generalTabPage.BackColor = System.Drawing.SystemColors.Window;
            this.generalTabPage.CausesValidation = false;
            this.generalTabPage.Controls.Add(this.statsEnabledLockIcon);
            this.generalTabPage.Controls.Add(this.cmdGroupBox);
            this.generalTabPage.Controls.Add(this.PVHistoryGroupBox);
            this.generalTabPage.Controls.Add(this.statsEnabledCheckBox);
            this.generalTabPage.Controls.Add(this.hasCmdLockIcon);
            this.generalTabPage.Controls.Add(this.hasCmdCheckBox);
            this.generalTabPage.Controls.Add(this.hasFeedbackLockIcon);
            this.generalTabPage.Controls.Add(this.hasFeedbackCheckBox);
            this.generalTabPage.Dictionary = null;
            this.generalTabPage.Location = new System.Drawing.Point(4, 22);
            this.generalTabPage.Name = "generalTabPage";
            this.generalTabPage.PhraseID = "10017";
            this.generalTabPage.Size = new System.Drawing.Size(616, 558);
            this.generalTabPage.TabIndex = 0;
            this.generalTabPage.Text = "General";
            // 
            // statsEnabledLockIcon
            // 
            this.statsEnabledLockIcon.Attribute = "Stats.Enabled";
            this.statsEnabledLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.statsEnabledLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.statsEnabledLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("statsEnabledLockIcon.Image")));
            this.statsEnabledLockIcon.Location = new System.Drawing.Point(264, 240 + doubleRowOffset);
            this.statsEnabledLockIcon.Name = "statsEnabledLockIcon";
            this.statsEnabledLockIcon.Size = new System.Drawing.Size(20, 20);
            this.statsEnabledLockIcon.TabIndex = 22;
            this.statsEnabledLockIcon.TabStop = false;
            // 
            // cmdGroupBox
            // 
            this.cmdGroupBox.Attribute = null;
            this.cmdGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.cmdGroupBox.Controls.Add(this.cmdHistorizedLockIcon);
            this.cmdGroupBox.Controls.Add(this.cmdHistorizedCheckBox);
            this.cmdGroupBox.Controls.Add(this.cmdHistoryLockGroupIcon);
            this.cmdGroupBox.Controls.Add(this.historizeCommandPanel);
            this.cmdGroupBox.Controls.Add(this.cmdSecurityClassificationIcon);
            this.cmdGroupBox.Controls.Add(this.cmdLabel);
            this.cmdGroupBox.Dictionary = null;
            this.cmdGroupBox.Location = new System.Drawing.Point(16, 156 + groupOffset);
            this.cmdGroupBox.Name = "cmdGroupBox";
            this.cmdGroupBox.PhraseID = "10102";
            this.cmdGroupBox.Size = new System.Drawing.Size(24 + panelWidth, 76 + rowOffset);
            this.cmdGroupBox.TabIndex = 3;
            this.cmdGroupBox.TabStop = false;
            this.cmdGroupBox.Text = "Command";
            // 
            // cmdHistorizedLockIcon
            // 
            this.cmdHistorizedLockIcon.Attribute = "Cmd.Historized";
            this.cmdHistorizedLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.cmdHistorizedLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdHistorizedLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("cmdHistorizedLockIcon.Image")));
            this.cmdHistorizedLockIcon.Location = new System.Drawing.Point(248, 40);
            this.cmdHistorizedLockIcon.Name = "cmdHistorizedLockIcon";
            this.cmdHistorizedLockIcon.Size = new System.Drawing.Size(20, 20);
            this.cmdHistorizedLockIcon.TabIndex = 28;
            this.cmdHistorizedLockIcon.TabStop = false;
            // 
            // cmdHistorizedCheckBox
            // 
            this.cmdHistorizedCheckBox.Attribute = "Cmd.Historized";
            this.cmdHistorizedCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.cmdHistorizedCheckBox.Dictionary = null;
            this.cmdHistorizedCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdHistorizedCheckBox.Location = new System.Drawing.Point(8, 40);
            this.cmdHistorizedCheckBox.Name = "cmdHistorizedCheckBox";
            this.cmdHistorizedCheckBox.PhraseID = "10049";
            this.cmdHistorizedCheckBox.Size = new System.Drawing.Size(120, 20);
            this.cmdHistorizedCheckBox.TabIndex = 1;
            this.cmdHistorizedCheckBox.Text = "Historize command";
            // 
            // cmdHistoryLockGroupIcon
            // 
            this.cmdHistoryLockGroupIcon.BackColor = System.Drawing.Color.Transparent;
            this.cmdHistoryLockGroupIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdHistoryLockGroupIcon.Image = ((System.Drawing.Image)(resources.GetObject("cmdHistoryLockGroupIcon.Image")));
            this.cmdHistoryLockGroupIcon.Location = new System.Drawing.Point(59, -4);
            this.cmdHistoryLockGroupIcon.Name = "cmdHistoryLockGroupIcon";
            this.cmdHistoryLockGroupIcon.Size = new System.Drawing.Size(20, 20);
            this.cmdHistoryLockGroupIcon.TabIndex = 30;
            this.cmdHistoryLockGroupIcon.TabStop = false;
            // 
            // historizeCommandPanel
            // 
            this.historizeCommandPanel.Controls.Add(this.cmdForceStoragePeriodSecurityClassificationIcon);
            this.historizeCommandPanel.Controls.Add(this.cmdForceStoragePeriodLockIcon);
            this.historizeCommandPanel.Controls.Add(this.cmdForceStoragePeriodUnitsLabel);
            this.historizeCommandPanel.Controls.Add(this.cmdForceStoragePeriodTextBox);
            this.historizeCommandPanel.Controls.Add(this.cmdForceStoragePeriodLabel);
            this.historizeCommandPanel.Location = new System.Drawing.Point(8, 56);
            this.historizeCommandPanel.Name = "historizeCommandPanel";
            this.historizeCommandPanel.Size = new System.Drawing.Size(panelWidth, 32 + rowOffset);
            this.historizeCommandPanel.TabIndex = 2;
            // 
            // cmdForceStoragePeriodSecurityClassificationIcon
            // 
            this.cmdForceStoragePeriodSecurityClassificationIcon.Attribute = "Cmd.ForceStoragePeriod";
            this.cmdForceStoragePeriodSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.cmdForceStoragePeriodSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdForceStoragePeriodSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("cmdForceStoragePeriodSecurityClassificationIcon.Image")));
            this.cmdForceStoragePeriodSecurityClassificationIcon.Location = new System.Drawing.Point(264, 8);
            this.cmdForceStoragePeriodSecurityClassificationIcon.Name = "cmdForceStoragePeriodSecurityClassificationIcon";
            this.cmdForceStoragePeriodSecurityClassificationIcon.Size = new System.Drawing.Size(20, 20);
            this.cmdForceStoragePeriodSecurityClassificationIcon.TabIndex = 25;
            this.cmdForceStoragePeriodSecurityClassificationIcon.TabStop = false;
            // 
            // cmdForceStoragePeriodLockIcon
            // 
            this.cmdForceStoragePeriodLockIcon.Attribute = "Cmd.ForceStoragePeriod";
            this.cmdForceStoragePeriodLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.cmdForceStoragePeriodLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdForceStoragePeriodLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("cmdForceStoragePeriodLockIcon.Image")));
            this.cmdForceStoragePeriodLockIcon.Location = new System.Drawing.Point(240, 8);
            this.cmdForceStoragePeriodLockIcon.Name = "cmdForceStoragePeriodLockIcon";
            this.cmdForceStoragePeriodLockIcon.Size = new System.Drawing.Size(20, 20);
            this.cmdForceStoragePeriodLockIcon.TabIndex = 24;
            this.cmdForceStoragePeriodLockIcon.TabStop = false;
            // 
            // cmdForceStoragePeriodUnitsLabel
            // 
            this.cmdForceStoragePeriodUnitsLabel.Attribute = "Cmd.ForceStoragePeriod";
            this.cmdForceStoragePeriodUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.cmdForceStoragePeriodUnitsLabel.Dictionary = null;
            this.cmdForceStoragePeriodUnitsLabel.Location = new System.Drawing.Point(208, 8);
            this.cmdForceStoragePeriodUnitsLabel.Name = "cmdForceStoragePeriodUnitsLabel";
            this.cmdForceStoragePeriodUnitsLabel.PhraseID = "10103";
            this.cmdForceStoragePeriodUnitsLabel.Size = new System.Drawing.Size(24, 20);
            this.cmdForceStoragePeriodUnitsLabel.TabIndex = 2;
            this.cmdForceStoragePeriodUnitsLabel.Text = "ms";
            this.cmdForceStoragePeriodUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmdForceStoragePeriodTextBox
            // 
            this.cmdForceStoragePeriodTextBox.Attribute = "Cmd.ForceStoragePeriod";
            this.cmdForceStoragePeriodTextBox.BackColor = System.Drawing.Color.Transparent;
            this.cmdForceStoragePeriodTextBox.Location = new System.Drawing.Point(136, 8);
            this.cmdForceStoragePeriodTextBox.MaxLength = 0;
            this.cmdForceStoragePeriodTextBox.Name = "cmdForceStoragePeriodTextBox";
            this.cmdForceStoragePeriodTextBox.Size = new System.Drawing.Size(64, 21);
            this.cmdForceStoragePeriodTextBox.TabIndex = 1;
            this.cmdForceStoragePeriodTextBox.Text = "";
            // 
            // cmdForceStoragePeriodLabel
            // 
            this.cmdForceStoragePeriodLabel.Attribute = "Cmd.ForceStoragePeriod";
            this.cmdForceStoragePeriodLabel.BackColor = System.Drawing.Color.Transparent;
            this.cmdForceStoragePeriodLabel.Dictionary = null;
            this.cmdForceStoragePeriodLabel.Location = new System.Drawing.Point(16, 8);
            this.cmdForceStoragePeriodLabel.Name = "cmdForceStoragePeriodLabel";
            this.cmdForceStoragePeriodLabel.PhraseID = "10071";
            this.cmdForceStoragePeriodLabel.Size = new System.Drawing.Size(112, 20);
            this.cmdForceStoragePeriodLabel.TabIndex = 0;
            this.cmdForceStoragePeriodLabel.Text = "Force storage period:";
            this.cmdForceStoragePeriodLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmdSecurityClassificationIcon
            // 
            this.cmdSecurityClassificationIcon.Attribute = "Cmd";
            this.cmdSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.cmdSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("cmdSecurityClassificationIcon.Image")));
            this.cmdSecurityClassificationIcon.Location = new System.Drawing.Point(272, 16);
            this.cmdSecurityClassificationIcon.Name = "cmdSecurityClassificationIcon";
            this.cmdSecurityClassificationIcon.Size = new System.Drawing.Size(20, 20);
            this.cmdSecurityClassificationIcon.TabIndex = 26;
            this.cmdSecurityClassificationIcon.TabStop = false;
            // 
            // cmdLabel
            // 
            this.cmdLabel.Attribute = "Cmd";
            this.cmdLabel.BackColor = System.Drawing.Color.Transparent;
            this.cmdLabel.Dictionary = null;
            this.cmdLabel.Location = new System.Drawing.Point(8, 16);
            this.cmdLabel.Name = "cmdLabel";
            this.cmdLabel.PhraseID = "10022";
            this.cmdLabel.Size = new System.Drawing.Size(72, 20);
            this.cmdLabel.TabIndex = 0;
            this.cmdLabel.Text = "Command:";
            this.cmdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PVHistoryGroupBox
            // 
            this.PVHistoryGroupBox.Attribute = null;
            this.PVHistoryGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.PVHistoryGroupBox.Controls.Add(this.PVHistorizedCheckBox);
            this.PVHistoryGroupBox.Controls.Add(this.PVHistorizedLockIcon);
            this.PVHistoryGroupBox.Controls.Add(this.PVHistoryLockGroupIcon);
            this.PVHistoryGroupBox.Controls.Add(this.PVHistorizedPanel);
            this.PVHistoryGroupBox.Controls.Add(this.PVLogDataChangeEventLockIcon);
            this.PVHistoryGroupBox.Controls.Add(this.PVLogDataChangeEventCheckBox);
            this.PVHistoryGroupBox.Controls.Add(this.PVLogDataChangeEventSecurityClassificationIcon);
            this.PVHistoryGroupBox.Dictionary = null;
            this.PVHistoryGroupBox.Location = new System.Drawing.Point(16, 48);
            this.PVHistoryGroupBox.Name = "PVHistoryGroupBox";
            this.PVHistoryGroupBox.PhraseID = null;
            this.PVHistoryGroupBox.Size = new System.Drawing.Size(24 + panelWidth, 76 + rowOffset);
            this.PVHistoryGroupBox.TabIndex = 1;
            this.PVHistoryGroupBox.TabStop = false;
            this.PVHistoryGroupBox.Text = "PV";
            // 
            // PVHistorizedCheckBox
            // 
            this.PVHistorizedCheckBox.Attribute = "PV.Historized";
            this.PVHistorizedCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.PVHistorizedCheckBox.Dictionary = null;
            this.PVHistorizedCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.PVHistorizedCheckBox.Location = new System.Drawing.Point(8, 16);
            this.PVHistorizedCheckBox.Name = "PVHistorizedCheckBox";
            this.PVHistorizedCheckBox.PhraseID = "10050";
            this.PVHistorizedCheckBox.Size = new System.Drawing.Size(88, 20);
            this.PVHistorizedCheckBox.TabIndex = 0;
            this.PVHistorizedCheckBox.Text = "Historize PV";
            // 
            // PVHistorizedLockIcon
            // 
            this.PVHistorizedLockIcon.Attribute = "PV.Historized";
            this.PVHistorizedLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.PVHistorizedLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PVHistorizedLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("PVHistorizedLockIcon.Image")));
            this.PVHistorizedLockIcon.Location = new System.Drawing.Point(248, 16);
            this.PVHistorizedLockIcon.Name = "PVHistorizedLockIcon";
            this.PVHistorizedLockIcon.Size = new System.Drawing.Size(20, 20);
            this.PVHistorizedLockIcon.TabIndex = 24;
            this.PVHistorizedLockIcon.TabStop = false;
            // 
            // PVHistoryLockGroupIcon
            // 
            this.PVHistoryLockGroupIcon.BackColor = System.Drawing.Color.Transparent;
            this.PVHistoryLockGroupIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PVHistoryLockGroupIcon.Image = ((System.Drawing.Image)(resources.GetObject("PVHistoryLockGroupIcon.Image")));
            this.PVHistoryLockGroupIcon.Location = new System.Drawing.Point(21, -4);
            this.PVHistoryLockGroupIcon.Name = "PVHistoryLockGroupIcon";
            this.PVHistoryLockGroupIcon.Size = new System.Drawing.Size(20, 16);
            this.PVHistoryLockGroupIcon.TabIndex = 27;
            this.PVHistoryLockGroupIcon.TabStop = false;
            // 
            // PVHistorizedPanel
            // 
            this.PVHistorizedPanel.Controls.Add(this.PVForceStoragePeriodSecurityClassificationIcon);
            this.PVHistorizedPanel.Controls.Add(this.PVForceStoragePeriodLockIcon);
            this.PVHistorizedPanel.Controls.Add(this.PVForceStoragePeriodUnitsLabel);
            this.PVHistorizedPanel.Controls.Add(this.PVForceStoragePeriodTextBox);
            this.PVHistorizedPanel.Controls.Add(this.PVForceStoragePeriodLabel);
            this.PVHistorizedPanel.Location = new System.Drawing.Point(8, 32);
            this.PVHistorizedPanel.Name = "PVHistorizedPanel";
            this.PVHistorizedPanel.Size = new System.Drawing.Size(panelWidth, 28);
            this.PVHistorizedPanel.TabIndex = 1;
            // 
            // PVForceStoragePeriodSecurityClassificationIcon
            // 
            this.PVForceStoragePeriodSecurityClassificationIcon.Attribute = "PV.ForceStoragePeriod";
            this.PVForceStoragePeriodSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.PVForceStoragePeriodSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PVForceStoragePeriodSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("PVForceStoragePeriodSecurityClassificationIcon.Image")));
            this.PVForceStoragePeriodSecurityClassificationIcon.Location = new System.Drawing.Point(264, 6);
            this.PVForceStoragePeriodSecurityClassificationIcon.Name = "PVForceStoragePeriodSecurityClassificationIcon";
            this.PVForceStoragePeriodSecurityClassificationIcon.Size = new System.Drawing.Size(20, 20);
            this.PVForceStoragePeriodSecurityClassificationIcon.TabIndex = 14;
            this.PVForceStoragePeriodSecurityClassificationIcon.TabStop = false;
            // 
            // PVForceStoragePeriodLockIcon
            // 
            this.PVForceStoragePeriodLockIcon.Attribute = "PV.ForceStoragePeriod";
            this.PVForceStoragePeriodLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.PVForceStoragePeriodLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PVForceStoragePeriodLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("PVForceStoragePeriodLockIcon.Image")));
            this.PVForceStoragePeriodLockIcon.Location = new System.Drawing.Point(240, 6);
            this.PVForceStoragePeriodLockIcon.Name = "PVForceStoragePeriodLockIcon";
            this.PVForceStoragePeriodLockIcon.Size = new System.Drawing.Size(20, 20);
            this.PVForceStoragePeriodLockIcon.TabIndex = 13;
            this.PVForceStoragePeriodLockIcon.TabStop = false;
            // 
            // PVForceStoragePeriodUnitsLabel
            // 
            this.PVForceStoragePeriodUnitsLabel.Attribute = "PV.ForceStoragePeriod";
            this.PVForceStoragePeriodUnitsLabel.BackColor = System.Drawing.Color.Transparent;
            this.PVForceStoragePeriodUnitsLabel.Dictionary = null;
            this.PVForceStoragePeriodUnitsLabel.Location = new System.Drawing.Point(208, 6);
            this.PVForceStoragePeriodUnitsLabel.Name = "PVForceStoragePeriodUnitsLabel";
            this.PVForceStoragePeriodUnitsLabel.PhraseID = "10103";
            this.PVForceStoragePeriodUnitsLabel.Size = new System.Drawing.Size(24, 20);
            this.PVForceStoragePeriodUnitsLabel.TabIndex = 2;
            this.PVForceStoragePeriodUnitsLabel.Text = "ms";
            this.PVForceStoragePeriodUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PVForceStoragePeriodTextBox
            // 
            this.PVForceStoragePeriodTextBox.Attribute = "PV.ForceStoragePeriod";
            this.PVForceStoragePeriodTextBox.BackColor = System.Drawing.Color.Transparent;
            this.PVForceStoragePeriodTextBox.Location = new System.Drawing.Point(136, 6);
            this.PVForceStoragePeriodTextBox.MaxLength = 0;
            this.PVForceStoragePeriodTextBox.Name = "PVForceStoragePeriodTextBox";
            this.PVForceStoragePeriodTextBox.Size = new System.Drawing.Size(64, 21);
            this.PVForceStoragePeriodTextBox.TabIndex = 1;
            this.PVForceStoragePeriodTextBox.Text = "";
            // 
            // PVForceStoragePeriodLabel
            // 
            this.PVForceStoragePeriodLabel.Attribute = "PV.ForceStoragePeriod";
            this.PVForceStoragePeriodLabel.BackColor = System.Drawing.Color.Transparent;
            this.PVForceStoragePeriodLabel.Dictionary = null;
            this.PVForceStoragePeriodLabel.Location = new System.Drawing.Point(16, 7);
            this.PVForceStoragePeriodLabel.Name = "PVForceStoragePeriodLabel";
            this.PVForceStoragePeriodLabel.PhraseID = "10071";
            this.PVForceStoragePeriodLabel.Size = new System.Drawing.Size(112, 20);
            this.PVForceStoragePeriodLabel.TabIndex = 0;
            this.PVForceStoragePeriodLabel.Text = "Force storage period:";
            this.PVForceStoragePeriodLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PVLogDataChangeEventLockIcon
            // 
            this.PVLogDataChangeEventLockIcon.Attribute = "PV.LogDataChangeEvent";
            this.PVLogDataChangeEventLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.PVLogDataChangeEventLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PVLogDataChangeEventLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("PVLogDataChangeEventLockIcon.Image")));
            this.PVLogDataChangeEventLockIcon.Location = new System.Drawing.Point(248, 44 + rowOffset);
            this.PVLogDataChangeEventLockIcon.Name = "PVLogDataChangeEventLockIcon";
            this.PVLogDataChangeEventLockIcon.Size = new System.Drawing.Size(20, 20);
            this.PVLogDataChangeEventLockIcon.TabIndex = 29;
            this.PVLogDataChangeEventLockIcon.TabStop = false;
            // 
            // PVLogDataChangeEventCheckBox
            // 
            this.PVLogDataChangeEventCheckBox.Attribute = "PV.LogDataChangeEvent";
            this.PVLogDataChangeEventCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.PVLogDataChangeEventCheckBox.Dictionary = null;
            this.PVLogDataChangeEventCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.PVLogDataChangeEventCheckBox.Location = new System.Drawing.Point(8, 44 + rowOffset);
            this.PVLogDataChangeEventCheckBox.Name = "PVLogDataChangeEventCheckBox";
            this.PVLogDataChangeEventCheckBox.PhraseID = "10098";
            this.PVLogDataChangeEventCheckBox.Size = new System.Drawing.Size(192, 24);
            this.PVLogDataChangeEventCheckBox.TabIndex = 2;
            this.PVLogDataChangeEventCheckBox.Text = "Generate event upon PV change";
            // 
            // PVLogDataChangeEventSecurityClassificationIcon
            // 
            this.PVLogDataChangeEventSecurityClassificationIcon.Attribute = "PV.LogDataChangeEvent";
            this.PVLogDataChangeEventSecurityClassificationIcon.BackColor = System.Drawing.Color.Transparent;
            this.PVLogDataChangeEventSecurityClassificationIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PVLogDataChangeEventSecurityClassificationIcon.Image = ((System.Drawing.Image)(resources.GetObject("PVLogDataChangeEventSecurityClassificationIcon.Image")));
            this.PVLogDataChangeEventSecurityClassificationIcon.Location = new System.Drawing.Point(272, 44 + rowOffset);
            this.PVLogDataChangeEventSecurityClassificationIcon.Name = "PVLogDataChangeEventSecurityClassificationIcon";
            this.PVLogDataChangeEventSecurityClassificationIcon.Size = new System.Drawing.Size(20, 20);
            this.PVLogDataChangeEventSecurityClassificationIcon.TabIndex = 30;
            this.PVLogDataChangeEventSecurityClassificationIcon.TabStop = false;
            // 
            // statsEnabledCheckBox
            // 
            this.statsEnabledCheckBox.Attribute = "Stats.Enabled";
            this.statsEnabledCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.statsEnabledCheckBox.Dictionary = null;
            this.statsEnabledCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.statsEnabledCheckBox.Location = new System.Drawing.Point(16, 240 + doubleRowOffset);
            this.statsEnabledCheckBox.Name = "statsEnabledCheckBox";
            this.statsEnabledCheckBox.PhraseID = "10020";
            this.statsEnabledCheckBox.Size = new System.Drawing.Size(176, 20);
            this.statsEnabledCheckBox.TabIndex = 4;
            this.statsEnabledCheckBox.Text = "Enable statistics";
            this.statsEnabledCheckBox.CheckedChanged += new System.EventHandler(this.statsEnabledCheckBox_CheckedChanged);
            // 
            // hasCmdLockIcon
            // 
            this.hasCmdLockIcon.Attribute = "hasCmd";
            this.hasCmdLockIcon.BackColor = System.Drawing.Color.Transparent;
            this.hasCmdLockIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hasCmdLockIcon.Image = ((System.Drawing.Image)(resources.GetObject("hasCmdLockIcon.Image")));
            this.hasCmdLockIcon.Location = new System.Drawing.Point(264, 132 + rowOffset);
            this.hasCmdLockIcon.Name = "hasCmdLockIcon";
            this.hasCmdLockIcon.Size = new System.Drawing.Size(20, 20);
            this.hasCmdLockIcon.TabIndex = 11;
            this.hasCmdLockIcon.TabStop = false;
            // 
            // hasCmdCheckBox
            // 
            this.hasCmdCheckBox.Attribute = "hasCmd";
            this.hasCmdCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.hasCmdCheckBox.Dictionary = null;
            this.hasCmdCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.hasCmdCheckBox.Location = new System.Drawing.Point(16, 132 + rowOffset);
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
            this.InitializeComponentPart7();
        }
        #endregion
    }
}
