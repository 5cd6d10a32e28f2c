using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using ArchestraEditorFramework;

namespace DiscreteDeviceEditor
{
	/// <summary>
	/// Editor form for the discrete device object.
	/// </summary>
	[ProgId("Archestra.DiscreteDevice.3")]
	[Guid("6CAED93B-990A-4415-BB32-11ADDE872F18")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public partial class DiscreteDeviceEditor : aaBaseEditorForm
	{
		/// <summary>
		/// Vertical gap between groups, held as a compile-time constant so its value is fixed into
		/// every place in the class that reads it.
		/// </summary>
		private const int defaultVerticalGroupSpacing = 5;

		/// <summary>
		/// Text used for the second active option; as a const, every use in the class shares this
		/// single literal rather than repeating the string.
		/// </summary>
		private const string Active2OptionString = "Active2";

		/// <summary>
		/// Header and combinations panel sizes exactly as the designer laid them out, captured once
		/// in the constructor so later changes to the live panels leave these baselines untouched.
		/// </summary>
		private Size initialInputCombinationsHeaderPanelSize;
		private Size initialInputCombinationsPanelSize;
		/// <summary>
		/// Height the inputs group box spends on everything except the header and combinations
		/// panels; for a 300 high box with a 40 high header and a 200 high panel this holds 60.
		/// </summary>
		private int initialInputsGroupBoxVerticalPadding;
		/// <summary>
		/// Row pitch between field input combo boxes, taken from the Y distance of the first two
		/// rows rather than a control height, so it includes the gap; rows at Y 30 and 54 give 24.
		/// </summary>
		private int initialFieldInputToPVMapComboBoxHeight;

		/// <summary>
		/// Output baselines mirror the input ones, but only the header size and the padding are
		/// kept; no separate size or row pitch is stored for the output combinations panel.
		/// </summary>
		private Size initialOutputCombinationsHeaderPanelSize;
		/// <summary>
		/// Outputs group box height minus its header and combinations panel heights, computed the
		/// same way as the input padding.
		/// </summary>
		private int initialOutputsGroupBoxVerticalPadding;

		/// <summary>
		/// Protected so derived editors can read or set it; as a bool field it starts false until
		/// something assigns it.
		/// </summary>
		protected bool isTemplate;

		/// <summary>
		/// Explicitly starts false; it is a plain field, so it stays false until a member of the
		/// class sets it.
		/// </summary>
		protected bool m_bInitialized = false;

		/// <summary>
		/// Five separate in-progress flags, each starting false; because they are independent
		/// fields, raising one for an input count change does not mark output or Active2 changes as
		/// in progress.
		/// </summary>
		protected bool m_InputCountUnlockChangeInProgress = false; 
		protected bool m_OutputCountUnlockChangeInProgress = false; 
		protected bool m_EnableActive2StateUnlockChangeInProgress = false;
		protected bool m_EnableActive2AndTransitionStateUnlockChangeInProgress = false;
		protected bool m_EnableActive2AndTransitionStateLockChangeInProgress = false;

		#region Components Declarations
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Tab pages that split the editor into general, states, inputs, alarms and, further down,
		/// outputs sections.
		/// </summary>
		private aaTabPage generalTabPage;
		private aaTabPage statesTabPage;
		private aaTabPage inputsTabPage;
		private aaTabPage alarmsTabPage;
		private aaCheckBox hasFeedbackCheckBox;
		private aaLockIcon hasFeedbackLockIcon;
		private aaCheckBox hasCmdCheckBox;
		private aaLockIcon hasCmdLockIcon;
		/// <summary>
		/// Group holding the names of the passive, first active, transition, fault and second
		/// active states.
		/// </summary>
		private aaGroupBox stateNameGroupBox;
		private aaLabel passiveStateLabel;
		private aaTextBox passiveStateTextBox;
		private aaLockIcon passiveStateLockIcon;
		private aaTextBox firstActiveStateTextBox;
		private aaLabel firstActiveStateLabel;
		private aaTextBox transitionStateTextBox;
		private aaLabel transitionStateLabel;
		private aaTextBox faultStateTextBox;
		private aaLabel faultStateLabel;
		/// <summary>
		/// The second active state controls sit in their own panel, so the whole row can be shown,
		/// hidden or moved as one unit.
		/// </summary>
		private Panel secondActiveStatePanel;
		private aaTextBox secondActiveStateTextBox;
		private aaLabel secondActiveStateLabel;
		private aaLockGroupIcon inputGroupLockGroupIcon;
		private aaLabel inputCntLabel;
		private Panel inputCombinationsHeaderPanel;
		private Panel inputCombinationsPanel;
		/// <summary>
		/// Sixteen combo boxes, one per combination row, declared from 16 down to 1; the
		/// constructor reads rows 1 and 2 to find the row pitch.
		/// </summary>
		private aaComboBox fieldInputToPVMap16ComboBox;
		private aaComboBox fieldInputToPVMap15ComboBox;
		private aaComboBox fieldInputToPVMap14ComboBox;
		private aaComboBox fieldInputToPVMap13ComboBox;
		private aaComboBox fieldInputToPVMap12ComboBox;
		private aaComboBox fieldInputToPVMap11ComboBox;
		private aaComboBox fieldInputToPVMap10ComboBox;
		private aaComboBox fieldInputToPVMap9ComboBox;
		private aaComboBox fieldInputToPVMap8ComboBox;
		private aaComboBox fieldInputToPVMap7ComboBox;
		private aaComboBox fieldInputToPVMap6ComboBox;
		private aaComboBox fieldInputToPVMap5ComboBox;
		private aaComboBox fieldInputToPVMap4ComboBox;
		private aaComboBox fieldInputToPVMap3ComboBox;
		private aaComboBox fieldInputToPVMap2ComboBox;
		private aaComboBox fieldInputToPVMap1ComboBox;
		/// <summary>
		/// Group for PV override, with a mode combo box inside its own panel and an enable check
		/// box.
		/// </summary>
		private aaGroupBox PVOverrideGroupBox;
		private Panel PVModePanel;
		private aaComboBox PVModeComboBox;
		private aaLabel PVModeLabel;
		private aaCheckBox PVOverrideEnabledCheckBox;
		private aaGroupBox inputsGroupBox;
		/// <summary>
		/// PV history controls: historized flag, force storage period text box with its units
		/// label, and lock and security classification icons per attribute.
		/// </summary>
		private aaGroupBox PVHistoryGroupBox;
		private Panel PVHistorizedPanel;
		private aaSecurityClassificationIcon PVForceStoragePeriodSecurityClassificationIcon;
		private aaLockIcon PVForceStoragePeriodLockIcon;
		private aaLabel PVForceStoragePeriodUnitsLabel;
        private aaTextBox PVForceStoragePeriodTextBox;
        private aaLabel PVForceStoragePeriodLabel;
		private aaCheckBox PVHistorizedCheckBox;
		private aaLockIcon PVHistorizedLockIcon;
		/// <summary>
		/// Command history mirrors the PV history controls, with a lock group icon on each history
		/// group.
		/// </summary>
		private Panel historizeCommandPanel;
		private aaSecurityClassificationIcon cmdForceStoragePeriodSecurityClassificationIcon;
		private aaLockIcon cmdForceStoragePeriodLockIcon;
		private aaLabel cmdForceStoragePeriodUnitsLabel;
        private aaTextBox cmdForceStoragePeriodTextBox;
        private aaLabel cmdForceStoragePeriodLabel;
		private aaLockIcon cmdHistorizedLockIcon;
		private aaCheckBox cmdHistorizedCheckBox;
		private aaSecurityClassificationIcon cmdSecurityClassificationIcon;
		private aaLabel cmdLabel;
		private aaLockGroupIcon PVHistoryLockGroupIcon;
		private aaLockGroupIcon cmdHistoryLockGroupIcon;
		private aaGroupBox cmdGroupBox;
		private aaLockIcon statsEnabledLockIcon;
		private aaCheckBox statsEnabledCheckBox;
		private aaLockIcon inputCntLockIcon;
		/// <summary>
		/// Each of the four inputs has a source reference box, a label and a name text box.
		/// </summary>
		private aaTextBoxMxReference input1InputSourceTextBox;
		private aaLabel input1Label;
		private aaTextBox Input1NameTextBox;
		private aaTextBoxMxReference input2InputSourceTextBox;
		private aaLabel input2Label;
		private aaTextBox Input2NameTextBox;
		private aaTextBoxMxReference input3InputSourceTextBox;
		private aaLabel input3Label;
		private aaTextBox Input3NameTextBox;
		private aaTextBoxMxReference input4InputSourceTextBox;
		private aaLabel input4Label;
		private aaTextBox Input4NameTextBox;
		/// <summary>
		/// Bit labels for the combination grid, sixteen for each of the four inputs, sixty-four in
		/// all; the fourth input's labels are declared out of numeric order, which has no effect on
		/// the fields themselves.
		/// </summary>
		private aaLabel input1bit16label;
		private aaLabel input1bit15label;
		private aaLabel input1bit14label;
		private aaLabel input1bit13label;
		private aaLabel input1bit12label;
		private aaLabel input1bit11label;
		private aaLabel input1bit10label;
		private aaLabel input1bit9label;
		private aaLabel input1bit8label;
		private aaLabel input1bit7label;
		private aaLabel input1bit6label;
		private aaLabel input1bit5label;
		private aaLabel input1bit4label;
		private aaLabel input1bit3label;
		private aaLabel input1bit2label;
		private aaLabel input1bit1label;
		private aaLabel input2bit16label;
		private aaLabel input2bit15label;
		private aaLabel input2bit14label;
		private aaLabel input2bit13label;
		private aaLabel input2bit12label;
		private aaLabel input2bit11label;
		private aaLabel input2bit10label;
		private aaLabel input2bit9label;
		private aaLabel input2bit8label;
		private aaLabel input2bit7label;
		private aaLabel input2bit6label;
		private aaLabel input2bit5label;
		private aaLabel input2bit4label;
		private aaLabel input2bit3label;
		private aaLabel input2bit2label;
		private aaLabel input2bit1label;
		private aaLabel input3bit16label;
		private aaLabel input3bit15label;
		private aaLabel input3bit14label;
		private aaLabel input3bit13label;
		private aaLabel input3bit12label;
		private aaLabel input3bit11label;
		private aaLabel input3bit10label;
		private aaLabel input3bit9label;
		private aaLabel input3bit8label;
		private aaLabel input3bit7label;
		private aaLabel input3bit6label;
		private aaLabel input3bit5label;
		private aaLabel input3bit4label;
		private aaLabel input3bit3label;
		private aaLabel input3bit2label;
		private aaLabel input3bit1label;
		private aaLabel input4bit1label;
		private aaLabel input4bit16label;
		private aaLabel input4bit15label;
		private aaLabel input4bit14label;
		private aaLabel input4bit12label;
		private aaLabel input4bit11label;
		private aaLabel input4bit10label;
		private aaLabel input4bit9label;
		private aaLabel input4bit13label;
		private aaLabel input4bit8label;
		private aaLabel input4bit7label;
		private aaLabel input4bit6label;
		private aaLabel input4bit5label;
		private aaLabel input4bit4label;
		private aaLabel input4bit3label;
		private aaLabel input4bit2label;
		/// <summary>
		/// Outputs group with its count up-down control; the input count uses the same
		/// aaCustomUpDown control type.
		/// </summary>
		private aaGroupBox outputsGroupBox;
		private aaCustomUpDown outputCntNumericUpDown;
		private aaGroupBox controlModeGroupBox;
		private aaComboBox ctrlModeComboBox;
		private aaGroupBox controlTrackingGroupBox;
		private aaLabel controlTrackInputSourceLabel;
		private aaTextBoxMxReference controlTrackInputSourceTextBox;
		private aaCustomUpDown inputCntNumericUpDown;
		/// <summary>
		/// Alarm settings for uncommanded change, command timeout, PV active and null states, and
		/// Active1 and Active2 duration; most pair an alarmed check box with a panel holding
		/// priority and limit boxes.
		/// </summary>
		private aaCheckBox uncommandedChangeAlarmAlarmedCheckBox;
		private Panel uncommandedChangeAlarmAlarmedPanel;
		private aaTextBox uncommandedChangeAlarmPriorityTextBox;
		private aaLabel uncommandedChangeAlarmPriorityLabel;
		private Panel cmdTimeoutAlarmAlarmedPanel;
		private aaLockIcon cmdTimeoutAlarmPriorityLockIcon;
		private aaTextBox cmdTimeoutAlarmPriorityTextBox;
		private aaLabel cmdTimeoutAlarmPriorityLabel;
		private aaCheckBox cmdTimeoutAlarmAlarmedCheckBox;
		private aaLockIcon cmdTimeoutAlarmLimitLockIcon;
		private aaTextBox cmdTimeoutAlarmLimitTextBox;
		private aaLabel cmdTimeoutAlarmLimitLabel;
		private aaCheckBox PVIsActive1AlarmedCheckBox;
		private Panel PVIsActive1AlarmedPanel;
		private aaLockIcon PVIsActive1PriorityLockIcon;
		private aaTextBox PVIsActive1PriorityTextBox;
		private aaLabel PVIsActive1PriorityLabel;
		private Panel PVIsActive2AlarmedPanel;
		private aaLockIcon PVIsActive2PriorityLockIcon;
		private aaTextBox PVIsActive2PriorityTextBox;
		private aaLabel PVIsActive2PriorityLabel;
		private aaCheckBox PVIsActive2AlarmedCheckBox;
		private Panel PVIsNullAlarmedPanel;
		private aaLockIcon PVIsNullPriorityLockIcon;
		private aaTextBox PVIsNullPriorityTextBox;
		private aaLabel PVIsNullPriorityLabel;
		private aaCheckBox PVIsNullAlarmedCheckBox;
		private aaCheckBox statsActive1DurationAlarmAlarmedCheckBox;
		private Panel statsActive1DurationAlarmAlarmedPanel;
		private aaLockIcon statsActive1DurationAlarmLimitLockIcon;
		private aaTextBox statsActive1DurationAlarmLimitTextBox;
		private aaLabel statsActive1DurationAlarmLimitLabel;
		private aaLockIcon statsActive1DurationPriorityLockIcon;
		private aaTextBox statsActive1DurationPriorityTextBox;
		private aaLabel statsActive1DurationPriorityLabel;
		private Panel statsActive2DurationAlarmAlarmedPanel;
		private aaLockIcon statsActive2DurationAlarmLimitLockIcon;
		private aaTextBox statsActive2DurationAlarmLimitTextBox;
		private aaLabel statsActive2DurationAlarmLimitLabel;
		private aaLockIcon statsActive2DurationPriorityLockIcon;
		private aaTextBox statsActive2DurationPriorityTextBox;
		private aaLabel statsActive2DurationPriorityLabel;
		private aaCheckBox statsActive2DurationAlarmAlarmedCheckBox;
		/// <summary>
		/// Per-input layout panels in horizontal, vertical and vertical bottom variants, four of
		/// each.
		/// </summary>
		private Panel input1HorizontalPanel;
		private Panel input2HorizontalPanel;
		private Panel input3HorizontalPanel;
		private Panel input4HorizontalPanel;
		private Panel input1VerticalPanel;
		private Panel input2VerticalPanel;
		private Panel input3VerticalPanel;
		private Panel input4VerticalPanel;
		private Panel input1VerticalBottomPanel;
		private Panel input2VerticalBottomPanel;
		private Panel input3VerticalBottomPanel;
		private Panel input4VerticalBottomPanel;
		/// <summary>
		/// Six outputs, each with horizontal, vertical and vertical bottom panels, a destination
		/// reference box and a name text box.
		/// </summary>
		private Panel output6VerticalBottomPanel;
		private Panel output5VerticalBottomPanel;
		private Panel output1VerticalBottomPanel;
		private Panel output2VerticalBottomPanel;
		private Panel output3VerticalBottomPanel;
		private Panel output4VerticalBottomPanel;
		private Panel output6VerticalPanel;
		private Panel output6HorizontalPanel;
		private aaTextBoxMxReference Output6OutputDestTextBox;
		private aaTextBox OutputName6TextBox;
		private Panel output5VerticalPanel;
		private Panel output5HorizontalPanel;
		private aaTextBoxMxReference Output5OutputDestTextBox;
		private aaTextBox OutputName5TextBox;
		private Panel output1VerticalPanel;
		private Panel output2VerticalPanel;
		private Panel output3VerticalPanel;
		private Panel output4VerticalPanel;
		private Panel output1HorizontalPanel;
		private aaTextBoxMxReference Output1OutputDestTextBox;
		private aaTextBox OutputName1TextBox;
		private Panel output2HorizontalPanel;
		private aaTextBoxMxReference Output2OutputDestTextBox;
		private aaTextBox OutputName2TextBox;
		private Panel output3HorizontalPanel;
		private aaTextBoxMxReference Output3OutputDestTextBox;
		private aaTextBox OutputName3TextBox;
		private Panel output4HorizontalPanel;
		private aaTextBoxMxReference Output4OutputDestTextBox;
		private aaTextBox OutputName4TextBox;
		private aaLockGroupIcon controlTrackingGroupLockGroupIcon;
		private aaCheckBox ctrlTrackEnabledCheckBox;
		private aaLabel ctrlModeLabel;
		private Panel outputCombinationsPanel;
		/// <summary>
		/// Eighteen check boxes: one per state (passive, first active, second active) for each of
		/// the six outputs.
		/// </summary>
		private aaCheckBox active2StateOutput6CheckBox;
		private aaCheckBox active1StateOutput6CheckBox;
		private aaCheckBox passiveStateOutpu6tCheckBox;
		private aaCheckBox active2StateOutput5CheckBox;
		private aaCheckBox active1StateOutput5CheckBox;
		private aaCheckBox passiveStateOutpu5tCheckBox;
		private aaCheckBox active2StateOutput1CheckBox;
		private aaCheckBox active1StateOutput1CheckBox;
		private aaCheckBox passiveStateOutpu1tCheckBox;
		private aaCheckBox active2StateOutput2CheckBox;
		private aaCheckBox active1StateOutput2CheckBox;
		private aaCheckBox passiveStateOutpu2tCheckBox;
		private aaCheckBox active2StateOutput3CheckBox;
		private aaCheckBox active1StateOutput3CheckBox;
		private aaCheckBox passiveStateOutpu3tCheckBox;
		private aaCheckBox active2StateOutput4CheckBox;
		private aaCheckBox active1StateOutput4CheckBox;
		private aaCheckBox passiveStateOutpu4tCheckBox;
		private aaLockIcon outputCntLockIcon;
		private Panel outputCombinationsHeaderPanel;
		private aaLabel outputName6Label;
		private aaLabel outputName5Label;
		private aaLabel outputName1Label;
		private aaLabel outputName2Label;
		private aaLabel outputName3Label;
		private aaLabel outputName4Label;
		private aaLockGroupIcon outputsGroupLockGroupIcon;
		private aaLabel numberOfInputsLabel;
		private aaGroupBox diagnosticAlarmsGroupBox;
		private aaLockGroupIcon diagnosticAlarmsGroupLockGroupIcon;
		private aaLockIcon uncommandedChangeAlarmPriorityLockIcon;
		private aaLabel outputNameLabel;
		private aaLabel outputDestinationReferenceLabel;
		private Panel outputCombinationsHeaderLabelPanel;
		private Panel inputCombinationsHeaderLabelPanel;
		private aaLabel inputNameLabel;
		private aaLabel inputSourceReferenceLabel;
		private aaLabel combinationsLabel;
		private aaTabPage outputsTabPage;
		/// <summary>
		/// Lock icons for individual attributes such as state outputs, control mode, tracking and
		/// the input and output names.
		/// </summary>
		private aaLockIcon passiveStateOutputsLockIcon;
		private aaLockIcon active1StateOutputsLockIcon;
		private aaLockIcon active2StateOutputsLockIcon;
		private aaLockIcon ctrlModeLockIcon;
		private aaLockIcon ctrlTrackEnabledLockIcon;
		private aaLockIcon ctrlTrackInputSourceLockIcon;
		private aaLockIcon fieldInputToPVMapLockIcon;
		private aaLockIcon outputNamesLockIcon;
		private aaLockIcon inputNamesLockIcon;
		private aaLockIcon aaLockIcon1;
		private aaLockIcon aaLockIcon2;
		private aaSecurityClassificationIcon aaSecurityClassificationIcon1;
		private aaLockGroupIcon aaLockGroupIcon1;
		private aaSecurityClassificationIcon PVLogDataChangeEventSecurityClassificationIcon;
		private aaLockIcon PVLogDataChangeEventLockIcon;
		private aaCheckBox PVLogDataChangeEventCheckBox;
		private aaLabel InputToPVMapLabel;
		private aaSecurityClassificationIcon input1InputSourceSecurityClassificationIcon;
		private aaLockIcon input1InputSourceLockIcon;
		private aaSecurityClassificationIcon input2InputSourceSecurityClassificationIcon;
		private aaLockIcon input2InputSourceLockIcon;
		private aaSecurityClassificationIcon input3InputSourceSecurityClassificationIcon;
		private aaLockIcon input3InputSourceLockIcon;
		private aaSecurityClassificationIcon input4InputSourceSecurityClassificationIcon;
		private aaLockIcon input4InputSourceLockIcon;
		private aaSecurityClassificationIcon Output6OutputDestSecurityClassificationIcon;
		private aaLockIcon Output6OutputDestLockIcon;
		private aaSecurityClassificationIcon Output5OutputDestSecurityClassificationIcon;
		private aaLockIcon Output5OutputDestLockIcon;
		private aaSecurityClassificationIcon Output1OutputDestSecurityClassificationIcon;
		private aaLockIcon Output1OutputDestLockIcon;
		private aaSecurityClassificationIcon Output2OutputDestSecurityClassificationIcon;
		private aaLockIcon Output2OutputDestLockIcon;
		private aaSecurityClassificationIcon Output3OutputDestSecurityClassificationIcon;
		private aaLockIcon Output3OutputDestLockIcon;
		private aaSecurityClassificationIcon Output4OutputDestSecurityClassificationIcon;
		private aaLockIcon Output4OutputDestLockIcon;
		private Panel outputCombinationsLabelsPanel;
		/// <summary>
		/// Output column headers use aaLabelSubscribeData rather than plain labels.
		/// </summary>
		private aaLabelSubscribeData active2OutputLabel;
		private aaLabelSubscribeData active1OutputLabel;
		private aaLabelSubscribeData passiveOutputLabel;
		private Panel transitionStatePanel;
		/// <summary>
		/// Check boxes for enabling the Active2 state and the transition state, each with its own
		/// lock icon.
		/// </summary>
		private aaCheckBox enableStateTransitionCheckBox;
		private aaCheckBox enableStateActive2CheckBox;
		private aaLockIcon enableStateActive2LockIcon;
		private aaLockIcon enableStateTransitionLockIcon;
        private aaSecurityClassificationIcon ctrlTrackInputSourceSecurityClassificationIcon;
        private aaLockIcon aaLockIcon39;
        private aaTextBoxMxReference aaTextBoxMxReference1;
        /// <summary>
        /// Declared internal rather than private, so any type in the same assembly can reach these
        /// labels directly.
        /// </summary>
        internal aaLabel aaLabel15;
        internal aaLabel aaLabel1;
        private aaLockIcon aaLockIcon3;
        private aaTextBoxMxReference aaTextBoxMxReference2;
        internal aaLabel aaLabel2;
        private aaLockIcon aaLockIcon4;
        private aaTextBoxMxReference aaTextBoxMxReference3;
        internal aaLabel aaLabel3;
        private aaLockIcon aaLockIcon5;
        private aaTextBoxMxReference aaTextBoxMxReference4;
        internal aaLabel aaLabel4;
        private aaLockIcon aaLockIcon6;
        private aaTextBoxMxReference aaTextBoxMxReference5;
        internal aaLabel aaLabel5;
        private aaLockIcon aaLockIcon7;
        private aaTextBoxMxReference aaTextBoxMxReference6;
        internal aaLabel aaLabel6;
        private aaLockIcon aaLockIcon8;
        private aaTextBoxMxReference aaTextBoxMxReference7;
        private aaLabel outputCombinationsLabel;
        #endregion

        #region Declare PV Override Array
        /// <summary>
        /// Capacity 16 only reserves room: the list starts with zero items and holds them as
        /// object, so each item read back needs a cast to aaComboBox.
        /// </summary>
        private ArrayList m_FieldInputToPVMapComboBoxsArray = new ArrayList(16);
        #endregion
		/// <summary>
		/// Builds the form, then takes layout measurements; the order matters because every
		/// measured control is created by InitializeComponent.
		/// </summary>
		public DiscreteDeviceEditor()
		{
			// Must run first: until it does, the panel, group box and combo box fields are null
			// and the measurements below would throw.
			InitializeComponent();

			// Size is a value type, so these copies stay fixed even when the live panels are
			// resized later.
			initialInputCombinationsHeaderPanelSize = new Size(inputCombinationsHeaderPanel.Size.Width, inputCombinationsHeaderPanel.Size.Height);
			initialInputCombinationsPanelSize = new Size(inputCombinationsPanel.Size.Width, inputCombinationsPanel.Size.Height);
			// Padding is whatever remains of the group box height after the header and
			// combinations panels; it comes from the designer layout and is not checked for a
			// negative result.
			initialInputsGroupBoxVerticalPadding = (inputsGroupBox.Size.Height - inputCombinationsHeaderPanel.Size.Height - inputCombinationsPanel.Size.Height);
			// Pitch taken as the Y of row 2 minus the Y of row 1, so it relies on the designer
			// placing row 2 below row 1 at the regular spacing.
			initialFieldInputToPVMapComboBoxHeight = fieldInputToPVMap2ComboBox.Location.Y - fieldInputToPVMap1ComboBox.Location.Y;

			// Output header size copied the same way as the input header size.
			initialOutputCombinationsHeaderPanelSize = new Size(outputCombinationsHeaderPanel.Size.Width, outputCombinationsHeaderPanel.Size.Height);
			// Same subtraction as for inputs, using the outputs group box and its header and
			// combinations panels.
			initialOutputsGroupBoxVerticalPadding = (outputsGroupBox.Size.Height - outputCombinationsHeaderPanel.Size.Height - outputCombinationsPanel.Size.Height);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose call; when disposing is
			// false, other managed objects must not be touched.
			if( disposing )
			{
                // The container field starts as null, so the check avoids a NullReferenceException
                // when no designer container was created.
                if (components != null)
                {
				    // Disposing the container disposes every component registered in it.
				    components.Dispose();
                }
			}
			// Runs whether disposing is true or false, so the base form always releases its own
			// resources.
			base.Dispose(disposing);
		}
	}
}
