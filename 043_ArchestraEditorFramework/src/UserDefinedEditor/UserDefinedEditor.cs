/*
 * Deletes attributes and rebinds the editor's detail controls to whichever attribute is selected.
 * A delete sends a command string through m_CAS and refreshes the list. It then selects a
 * neighbouring row and calls UpdateUIControls for it. UpdateUIControls points each bound control's
 * Attribute at a reference built from the attribute name plus a sub-attribute suffix, picking the
 * boolean or analog control group by data type. It then applies the inherited, read-only, lock,
 * access-mode and checkbox rules that enable or disable controls and panels. It caches the last
 * name and type so reselecting the same attribute does nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using IaaEditorFormLib;
using ArchestraEditorFramework;

namespace UserDefinedEditor
{
    public abstract partial class UserDefinedEditor : aaBaseEditorForm
    {
        /// <summary>
        /// Creates an attribute through AddAttribute, passing false, and writes an end-of-handler
        /// trace entry once it returns.
        /// </summary>
        private void createAttributeButton_Click(object sender, EventArgs e)
        {
            AddAttribute(false);

            Logger.LogTrace("END createAttributeButton_Click");
        }

        /// <summary>
        /// Deletes the attribute named in attrNameTextBox after a Yes/No confirmation. It then
        /// selects a neighbouring row in the refreshed list and rebinds the detail controls to it,
        /// or blanks and disables the name and type controls when the list is left empty.
        /// </summary>
        private void DeleteAttributes()
        {
            // Both prompt texts come from m_CAS localized text lookups keyed to the
            // userdefined4.aadct resource; answering No returns before any flag or data is
            // touched.
            if (MessageBox.Show(m_CAS.get_LocalizedText("ConfirmMultDelete", "Archestra:userdefined4.aadct"),
                                m_CAS.get_LocalizedText("ArchestraIDE", "Archestra:userdefined4.aadct"),
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Exclamation) == DialogResult.No)
            {
                return;
            }

            // Held true from the delete command through the reselection below and cleared only on
            // the last line of the method.
            m_deletingAttribute = true;

            // Captured before the list is refreshed, because after the delete it serves as the row
            // position to reselect.
            int nTemp = GetLastSelectedAttributeIndex();

            string sCommand = "DELETE:";
            // The delete is requested by writing a command string to the "_command" data item,
            // e.g. an attribute named Level1 produces "DELETE:Level1". The name comes from
            // attrNameTextBox, not from the list selection.
            m_CAS.set_Data("_command", "", sCommand + attrNameTextBox.Text);

            // Must run before the bounds check below so that Items.Count already reflects the
            // removed row.
            UpdateListView();

            int nTemp2;
            // Keeps the same index when a later row has moved up into it, otherwise clamps to the
            // new last row. With five rows and index 1 deleted, Count becomes 4 and 1 < 3, so
            // index 1 (the row that followed the deleted one) is selected. With index 4 deleted, 4
            // < 3 fails and index 3 is selected. With the only row deleted, Count is 0 and the
            // result is -1.
            if (nTemp < attributeListView.Items.Count - 1)
            {
                nTemp2 = nTemp;
            }
            else
            {
                nTemp2 = attributeListView.Items.Count - 1;
            }

            // -1 means the list is now empty, which takes the else branch.
            if (nTemp2 > -1)
            {
                // Raised for the duration of the code-driven selection change below and lowered
                // once the controls have been rebound.
                bListBoxItemChanging = true;

                attributeListView.Items[nTemp2].Selected = true;
                attributeListView.Items[nTemp2].Focused = true;
                attributeListView.Items[nTemp2].EnsureVisible();

                // Rebinds the detail controls to the attribute named in the row's second column
                // (SubItems[1]), as not inherited, with its data type read from m_CAS. This also
                // sets attrNameTextBox to that name, which the next line relies on.
                UpdateUIControls(attributeListView.Items[nTemp2].SubItems[1].Text, false, Convert.ToInt32(m_CAS.get_Data(attributeListView.Items[nTemp2].SubItems[1].Text, "type")));

                // Reads the type of the attribute now named in attrNameTextBox, that is, the one
                // just selected.
                int nType = Convert.ToInt32(m_CAS.get_Data(attrNameTextBox.Text, "Type"));

                // Boolean attributes only switch the field type display; other types also position
                // typeComboBox.
                if (nType == Convert.ToInt32(MxDataType.ArchMxBoolType))
                {
                    UpdateFieldAttributeType(true);
                }
                else
                {
                    UpdateFieldAttributeType(false);
                    // The combo index is the data type value minus 2, so type 3 selects index 1
                    // and type 2 selects index 0. A value that lands outside the combo's item
                    // range makes the SelectedIndex setter throw.
                    typeComboBox.SelectedIndex = nType - 2;
                }

                bListBoxItemChanging = false;
            }
            else
            {
                // With no attribute left, the name is cleared and the name, category, field type
                // and boolean state controls are disabled, so nothing can be edited until an
                // attribute exists.
                attrNameTextBox.Text = "";
                attrNameTextBox.Enabled = false;
                categoryComboBox.Enabled = false;
                cBoxFieldAttrType.Enabled = false;
                cBoxBoolState.Enabled = false;
            }

            m_deletingAttribute = false;
        }

        /// <summary>
        /// Forwards straight to DeleteAttributes, which asks for confirmation itself.
        /// </summary>
        private void deleteAttributeButton_Click(object sender, EventArgs e)
        {
            DeleteAttributes();
        }

        private void historyEnableSwingingDoorCheckBox_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
        {
            // Only the Checked state enables the rate deadband panel; Unchecked and Indeterminate
            // both disable it.
            if (historyEnableSwingingDoorCheckBox.CheckState == CheckState.Checked)
            {
                historyRateDeadBandPanel.Enabled = true;
            }
            else
            {
                historyRateDeadBandPanel.Enabled = false;
            }
        }

        private void aaUserExtensionNames_DataChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
        {

        }

        /// <summary>
        /// Points the analog history controls at sub-attributes of name. Apart from Historized,
        /// which has only a checkbox, each setting binds an edit control, a lock icon and a
        /// security icon to the same reference, so all three follow one attribute. UpdateUIControls
        /// passes the selected name for non-boolean attributes and "__dummy" for boolean ones.
        /// </summary>
        private void UpdateHistoryControls(string name)
        {

            // Enable History
            historizeCheckBox.Attribute = name + ".Historized";

            // Force Storage Period
            historyForceStoragePeriodTextBox.Attribute = name + ".ForceStoragePeriod";
            lockForceStoragePeriod.Attribute = name + ".ForceStoragePeriod";
            securityHistoryForceStoragePeriod.Attribute = name + ".ForceStoragePeriod";

            // Trend High
            historyTrendHiTextBox.Attribute = name + ".TrendHi";
            lockHistoryThrendHi.Attribute = name + ".TrendHi";
            securityHistoryThrendHi.Attribute = name + ".TrendHi";

            // Value Deadband
            historyValueDeadbandTextBox.Attribute = name + ".ValueDeadband";
            lockHistoryValueDeadband.Attribute = name + ".ValueDeadband";
            securityHistoryValueDeadband.Attribute = name + ".ValueDeadband";

            // Trend Low
            historyTrendLoTextBox.Attribute = name + ".TrendLo";
            lockHistoryThrendLow.Attribute = name + ".TrendLo";
            securityHistoryThrendLow.Attribute = name + ".TrendLo";

            // History Interpolation Type
            historyInterpolationTypeComboBox.Attribute = name + ".InterpolationType";
            historyInterpolationTypeLockIcon.Attribute = name + ".InterpolationType";
            historyInterpolationTypeSecurity.Attribute = name + ".InterpolationType";

             // Rollover Value
            historyRolloverValueTextBox.Attribute = name + ".RolloverValue";
            historyRolloverValueLockIcon.Attribute = name + ".RolloverValue";
            historyRolloverValueSecurity.Attribute = name + ".RolloverValue";

            // Swinging Door Compression Active
            historyEnableSwingingDoorCheckBox.Attribute = name + ".EnableSwingingDoor";
            historyEnableSwingingDoorLockIcon.Attribute = name + ".EnableSwingingDoor";
            historyEnableSwingingDoorSecurity.Attribute = name + ".EnableSwingingDoor";
           
            // Rate Deadband
            historyRateDeadBandTextBox.Attribute = name + ".RateDeadBand";
            historyRateDeadBandLockIcon.Attribute = name + ".RateDeadBand";
            historyRateDeadBandSecurity.Attribute = name + ".RateDeadBand";
            
        }

        /// <summary>
        /// Boolean counterpart of UpdateHistoryControls, covering only Historized and
        /// ForceStoragePeriod. UpdateUIControls passes the selected name for boolean attributes and
        /// "__dummy" otherwise, so only one of the two history groups targets the selected
        /// attribute at a time.
        /// </summary>
        private void UpdateBoolHistoryControls(string name)
        {

            // Enable History
            historizeBoolCheckBox.Attribute = name + ".Historized";

            // Force Storage Period
            historyBoolForceStoragePeriodTextBox.Attribute = name + ".ForceStoragePeriod";
            lockBoolForceStoragePeriod.Attribute = name + ".ForceStoragePeriod";
            securityBoolHistoryForceStoragePeriod.Attribute = name + ".ForceStoragePeriod";

        }

        /// <summary>
        /// Rebinds the detail controls to attribute name, then derives each control's enabled
        /// state. The steps run in a fixed order: shared bindings, then the boolean or analog group
        /// by type, then attrNameTextBox, then the category and mode updates. After those come the
        /// inherited and read-only rules, the security icon rule, the access-mode rule, and finally
        /// the group and panel logic. A type equal to ArchMxBoolType takes the boolean path and
        /// higher types the analog path; lower types rebind neither group.
        /// </summary>
        private void UpdateUIControls(string name, bool inherited, int type)
        {
            // Returns when the same name and type are selected again, and an empty cached name
            // never matches. The inherited argument is not part of this check, so a repeat call
            // that differs only in inherited returns here.
            if ((m_lastAttributeName.Length > 0) &&
                    (m_lastAttributeName.CompareTo(name) == 0) &&
                    type == m_lastType)
            {
                return;
            }

            //**************************************
            m_lastAttributeName = name;
            // Together with the name stored above, this records the cache key before any binding,
            // so a later call with this name and type stops at the check above.
            m_lastType = type;

            if (!m_editorIsReadOnly)
            {
                // Writable editors get every panel re-enabled up front; the inherited and
                // read-only rules further down disable them again where needed.
                EnableAllPanels(true);
            }

            // Access Mode
            modeComboBox.Attribute = name + ".AccessMode";

            // Description
            descTextBox.Attribute = name + ".Desc";
            // Description pairs its text box with a lock icon only, without a security icon.
            descLockIcon.Attribute = name + ".Desc";

            // Input
            inputSourceTextBox.Attribute = name + ".Input.InputSource";
            // Input source follows the pattern used for most settings below: edit control, lock
            // icon and security icon share one reference.
            lockInputSource.Attribute = name + ".Input.InputSource";
            securityInputSource.Attribute = name + ".Input.InputSource";
            
            //**********************************

            // Output
            outputDestinationTextBox.Attribute = name + ".Output.OutputDest";
            lockOutputDestination.Attribute = name + ".Output.OutputDest";
            securityOutputDestination.Attribute = name + ".Output.OutputDest";
            // The output-differs checkbox and its lock bind to DiffAddr; whether they are enabled
            // is decided later by the access-mode check.
            checkOutputDiffers.Attribute = name + ".Output.DiffAddr";
            lockOutputDiffer.Attribute = name + ".Output.DiffAddr";

            // if the attribute is boolean
            if (type == (int)(MxDataType.ArchMxBoolType))
            {
                // Switches the field type display to boolean before the boolean controls are
                // bound.
                UpdateFieldAttributeType(true);

                // Security Classification Icon
                aaDiscreteValueSecurityClassificationIcon.Attribute = name;
                // Enabled here, but the attribute-category and lock check near the end of the
                // method can disable it again.
                aaDiscreteValueSecurityClassificationIcon.Enabled = true;

                // Discrete Value Lock Icon
                aaDiscreteValueLockIcon.Attribute = name;
                
                //Value
                aaValueTextBox.Attribute = "__dummy";
                // The boolean value goes to the checkbox while the text box is parked on
                // "__dummy"; the analog branch does the reverse, so only one value control tracks
                // the selected attribute.
                aaValueCheckBox.Attribute = name;
                //*************************************

                // Boolean Alarms

                // Priority Message
                textBoxBooleanAlarmMessage.Attribute = name + ".DescAttrName";
                // Boolean alarm message and priority each pair an edit control with a lock icon;
                // the category further down also gets a security icon.
                lockBooleanAlarmMessage.Attribute = name + ".DescAttrName";

                // Priority
                textBoxBooleanAlarmPriority.Attribute = name + ".Priority";
                lockBooleanAlarmPriority.Attribute = name + ".Priority";

                // Priority Message Category
                cbBoolAlarmCategory.Attribute = name + ".Category";
                lockBoolAlarmCategory.Attribute = name + ".Category";
                securityBoolAlarmCategory.Attribute = name + ".Category";

                //********************************

                // History
                UpdateHistoryControls("__dummy");
                // Analog history controls are parked on "__dummy" while the boolean history
                // controls take the selected name.
                UpdateBoolHistoryControls(name);

                //********************************

                // On/Off Message

                // Use On/Off Message
                checkEnableOnOffMsg.Attribute = name + ".UseOffOnMsg";

                offMsgTextBox.Attribute = name + ".OffMsg";
                onMsgTextBox.Attribute = name + ".OnMsg";

                lockOffMsg.Attribute = name + ".OffMsg";
                lockOnMsg.Attribute = name + ".OnMsg";

                // Calls the on/off message handler directly so its dependent state matches the
                // newly bound UseOffOnMsg value. Because it receives a null sender and null
                // arguments, that handler must not dereference them.
                checkEnableOnOffMsg_DataChanged(null,null);

                //**************************************
                //
                // Boolean Specification

                // Invert value checkbox
                checkBoolInvert.Attribute = name + ".InvertValue";
                lockInvert.Attribute = name + ".InvertValue";

                //**********************************

                // Boolean Alarm

                booleanAlarmCheckBox.Attribute = name + ".Alarmed";

                // The cast requires GetData to return a boxed bool for the Alarmed value; any
                // other value, null included, throws here.
                bool isBooleanAlarmed = (bool)GetData(booleanAlarmCheckBox.Attribute, "value");

                // The active alarm state combo is bound only while the boolean alarm is enabled,
                // otherwise its Attribute is cleared to null. Its lock icon below is bound in both
                // cases.
                if (isBooleanAlarmed)
                {
                    activeAlarmStateComboBox.Attribute = name + ".ActiveAlarmState";
                }
                else
                {
                    activeAlarmStateComboBox.Attribute = null;
                }
                lockBooleanActiveAlarmState.Attribute = name + ".ActiveAlarmState";

                // Boolean Bad Alarm

                booleanBadAlarmedCheckBox.Attribute = name + ".Bad.Alarmed";

                // Bad-value alarm priority and message each pair an edit control with a lock icon.
                booleanBadPriorityTextBox.Attribute = name + ".Bad.Priority";
                lockBoolBadPVAlarmPriority.Attribute = name + ".Bad.Priority";

                booleanBadDescAttrNameTextBoxMxReference.Attribute = name + ".Bad.DescAttrName";
                lockBoolBadPVAlarmDscr.Attribute = name + ".Bad.DescAttrName";

                // Security Properties
                booleanLogDataChangeEventCheckBox.Attribute = name + ".LogDataChangeEvent";
                lockBooleanLogDataChangeEvent.Attribute = name + ".LogDataChangeEvent";
                securityBooleanLogDataChangeEvent.Attribute = name + ".LogDataChangeEvent";

                // Boolean Statistics

                enableBoolStat.Attribute = name + ".HasStatistics";
                // Auto reset on bad input uses the edit, lock and security trio.
                enableBoolAutoReset.Attribute = name + ".Stats.AutoResetOnBadInput";
                lockBoolAutoResetOnBad.Attribute = name + ".Stats.AutoResetOnBadInput";
                securityBoolAutoResetOnBad.Attribute = name + ".Stats.AutoResetOnBadInput";

                // Stats.Reset binds to a security icon and a label rather than an editable
                // control.
                securityBoolReset.Attribute = name + ".Stats.Reset";
                lblResetBoolStat.Attribute = name + ".Stats.Reset";

                // Boolean alarm time deadband is the last binding of the boolean group.
                boolTimeDeadband.Attribute = name + ".BooleanAlarm.TimeDeadband";
                lockBoolTimeDeadband.Attribute = name + ".BooleanAlarm.TimeDeadband";
                securityBoolTimeDeadband.Attribute = name + ".BooleanAlarm.TimeDeadband";
            }
            // Else if the attribute is not boolean
            else if (type > (int)(MxDataType.ArchMxBoolType))
            {
                // Non-boolean path: switches the field type display away from boolean, then binds
                // the analog value, scaling, history, alarm, security and statistics controls.
                UpdateFieldAttributeType(false);

                // Lock String
                aaValueLockIcon.Attribute = name;

                // Security Icon
                aaValueSecurityClassificationIcon.Attribute = name;
                // As in the boolean branch, the category and lock check near the end revisits
                // this.
                aaValueSecurityClassificationIcon.Enabled = true;
                
                //Value
                aaValueCheckBox.Attribute = "__dummy";
                // Mirror of the boolean branch: the text box tracks the value and the checkbox is
                // parked on "__dummy".
                aaValueTextBox.Attribute = name;
                //*************************************
                
                // Analog Specification
                
                engUnitsTextBox.Attribute = name + ".EngUnits";
                // Engineering units get a lock icon only; the value deadband below uses the full
                // trio.
                lockEngUnits.Attribute = name + ".EngUnits";

                aaValueDeadband.Attribute = name + ".Deadband";
                lockValueDeadband.Attribute = name + ".Deadband";
                securityValueDeadband.Attribute = name + ".Deadband";

                // Scaled
                scaledCheckBox.Attribute = name + ".Scaled";

                //Conversion Mode
                conversionModeComboBox.Attribute = name + ".ConversionMode";
                lockConversionMode.Attribute = name + ".ConversionMode";

                // ClampEnabled
                clampEnabledCheckBox.Attribute = name + ".ClampEnabled";
                // Clamp, raw limits and engineering-unit scale and range limits each bind edit,
                // lock and security to their own sub-attribute.
                lockclampEnabled.Attribute = name + ".ClampEnabled";
                securityclampEnabled.Attribute = name + ".ClampEnabled";

                //Raw Minimum
                rawMinTextBox.Attribute = name + ".RawMin";
                lockRawMin.Attribute = name + ".RawMin";
                securityRawMin.Attribute = name + ".RawMin";

                //Raw Maximum
                rawMaxTextBox.Attribute = name + ".RawMax";
                lockRawMax.Attribute = name + ".RawMax";
                securityRawMax.Attribute = name + ".RawMax";

                // Engineering Units Scale Minimum
                EUMinTextBox.Attribute = name + ".EngUnitsMin";
                lockEUMin.Attribute = name + ".EngUnitsMin";
                securityEUMin.Attribute = name + ".EngUnitsMin";


                // Engineering Units Scale Maximum
                EUMaxTextBox.Attribute = name + ".EngUnitsMax";
                lockEUMax.Attribute = name + ".EngUnitsMax";
                securityEUMax.Attribute = name + ".EngUnitsMax";

                // Engineering Units Range Minimum
                EURangeMinTextBox.Attribute = name + ".EngUnitsRangeMin";
                lockEURangeMin.Attribute = name + ".EngUnitsRangeMin";
                securityEURangeMin.Attribute = name + ".EngUnitsRangeMin";

                // Engineering Units Range Maximum
                EURangeMaxTextBox.Attribute = name + ".EngUnitsRangeMax";
                lockEURangeMax.Attribute = name + ".EngUnitsRangeMax";
                securityEURangeMax.Attribute = name + ".EngUnitsRangeMax";

                //**********************************************
                // History

                // Enable Boolean History - Force it to disabled
                UpdateBoolHistoryControls("__dummy");
                // Enable Analog History
                UpdateHistoryControls(name);

                //**********************************************

                //Analog Alarms

                // Level Alarms

                // Analog level alarm enabled
                levelAlarmedCheckBox.Attribute = name + ".LevelAlarmed";

                // Enable Hi Hi
                hiHiAlarmedCheckBox.Attribute = name + ".HiHi.Alarmed";
                // Each of the four level alarms (HiHi, Hi, Lo, LoLo) gets an enable checkbox with
                // a lock; limits add a security icon, while priorities and messages carry only a
                // lock.
                lockhiHiAlarmed.Attribute = name + ".HiHi.Alarmed";

                // Enable Hi
                hiAlarmedCheckBox.Attribute = name + ".Hi.Alarmed";
                lockhiAlarmed.Attribute = name + ".Hi.Alarmed";

                // Enable Lo
                loAlarmedCheckBox.Attribute = name + ".Lo.Alarmed";
                lockLoAlarmed.Attribute = name + ".Lo.Alarmed";

                // Enable Lo Lo
                loLoAlarmedCheckBox.Attribute = name + ".LoLo.Alarmed";
                lockLoLoAlarmed.Attribute = name + ".LoLo.Alarmed";

                // Hi Hi Limit
                hiHiLimitTextBox.Attribute = name + ".HiHi.Limit";
                lockhiHiLimit.Attribute = name + ".HiHi.Limit";
                securityhiHiLimit.Attribute = name + ".HiHi.Limit";

                // Hi Limit
                hiLimitTextBox.Attribute = name + ".Hi.Limit";
                lockhiLimit.Attribute = name + ".Hi.Limit";
                securityhiLimit.Attribute = name + ".Hi.Limit";

                // Lo Limit
                loLimitTextBox.Attribute = name + ".Lo.Limit";
                lockloLimit.Attribute = name + ".Lo.Limit";
                securityloLimit.Attribute = name + ".Lo.Limit";

                // Lo Lo Limit
                loLoLimitTextBox.Attribute = name + ".LoLo.Limit";
                lockloLoLimit.Attribute = name + ".LoLo.Limit";
                securityloLoLimit.Attribute = name + ".LoLo.Limit";

                // Hi Hi Priority
                hiHiPriorityTextBox.Attribute = name + ".HiHi.Priority";
                lockhiHiPriority.Attribute = name + ".HiHi.Priority";

                // Hi Priority
                hiPriorityTextBox.Attribute = name + ".Hi.Priority";
                lockhiPriority.Attribute = name + ".Hi.Priority";

                // Lo Priority
                loPriorityTextBox.Attribute = name + ".Lo.Priority";
                lockloPriority.Attribute = name + ".Lo.Priority";

                // Lo Lo Priority
                loLoPriorityTextBox.Attribute = name + ".LoLo.Priority";
                lockloLoPriority.Attribute = name + ".LoLo.Priority";

                // Hi Hi Alarm Message
                hiHiDescAttrNameTextBoxMxReference.Attribute = name + ".HiHi.DescAttrName";
                lockhiHiDescAttrName.Attribute = name + ".HiHi.DescAttrName";

                //Hi Alarm Message
                hiDescAttrNameTextBoxMxReference.Attribute = name + ".Hi.DescAttrName";
                lockhiDescAttrName.Attribute = name + ".Hi.DescAttrName";

                // Lo Alarm Message
                loDescAttrNameTextBoxMxReference.Attribute = name + ".Lo.DescAttrName";
                lockloDescAttrName.Attribute = name + ".Lo.DescAttrName";

                // Lo Lo Alarm Message
                loLoDescAttrNameTextBoxMxReference.Attribute = name + ".LoLo.DescAttrName";
                lockloLoDescAttrName.Attribute = name + ".LoLo.DescAttrName";

                //##############################################

                // Value Deadband
                levelAlarmValueDeadbandTextBox.Attribute = name + ".LevelAlarm.ValueDeadband";
                // The value and time deadbands are shared by all four levels and bind to
                // LevelAlarm sub-attributes.
                locklevelAlarmValueDeadband.Attribute = name + ".LevelAlarm.ValueDeadband";
                securitylevelAlarmValueDeadband.Attribute = name + ".LevelAlarm.ValueDeadband";

                // Time Deadband
                levelTimeDeadband.Attribute = name + ".LevelAlarm.TimeDeadband";
                lockLevelTimDeadband.Attribute = name + ".LevelAlarm.TimeDeadband";
                securityLevelTimDeadband.Attribute = name + ".LevelAlarm.TimeDeadband";

                //*****************************************

                // Rate of Change Alarms

                // Enable ROC Alarm
                ROCAlarmedCheckBox.Attribute = name + ".ROCAlarmed";

                // Enable Hi Hi Alarm
                rocIncreasingHiAlarmedCheckBox.Attribute = name + ".ROC.IncreasingHi.Alarmed";
                // ROC alarms bind IncreasingHi and DecreasingHi settings under ROC; only the
                // limits and EvalPeriod carry security icons.
                lockrocIncreasingHiAlarmed.Attribute = name + ".ROC.IncreasingHi.Alarmed";

                // Enable Hi Alarm
                rocDecreasingHiAlarmedCheckBox.Attribute = name + ".ROC.DecreasingHi.Alarmed";
                lockrocDecreasingHiAlarmed.Attribute = name + ".ROC.DecreasingHi.Alarmed";

                // Increasing Hi Limit
                rocIncreasingHiLimitTextBox.Attribute = name + ".ROC.IncreasingHi.Limit";
                lockrocIncreasingHiLimit.Attribute = name + ".ROC.IncreasingHi.Limit";
                securityrocIncreasingHiLimit.Attribute = name + ".ROC.IncreasingHi.Limit";

                // Decreasing Hi Limit
                rocDecreasingHiLimitTextBox.Attribute = name + ".ROC.DecreasingHi.Limit";
                lockrocDecreasingHiLimit.Attribute = name + ".ROC.DecreasingHi.Limit";
                securityrocDecreasingHiLimit.Attribute = name + ".ROC.DecreasingHi.Limit";

                // Increasing Hi Priority
                rocIncreasingHiPriorityTextBox.Attribute = name + ".ROC.IncreasingHi.Priority";
                lockrocIncreasingHiPriority.Attribute = name + ".ROC.IncreasingHi.Priority";

                // Decreasing Hi Priority
                rocDecreasingHiPriorityTextBox.Attribute = name + ".ROC.DecreasingHi.Priority";
                lockrocDecreasingHiPriority.Attribute = name + ".ROC.DecreasingHi.Priority";

                // Increasing Hi Alarm Message
                rocIncreasingHiDescAttrNameTextBoxMxReference.Attribute = name + ".ROC.IncreasingHi.DescAttrName";
                lockrocIncreasingHiDescAttrName.Attribute = name + ".ROC.IncreasingHi.DescAttrName";

                // Decreasing Hi Alarm Message
                rocDecreasingHiDescAttrNameTextBoxMxReference.Attribute = name + ".ROC.DecreasingHi.DescAttrName";
                lockrocDecreasingHiDescAttrName.Attribute = name + ".ROC.DecreasingHi.DescAttrName";

                // Rate
                rocRateUnitsComboBox.Attribute = name + ".ROC.Rate.Units";
                lockrocRateUnits.Attribute = name + ".ROC.Rate.Units";

                // Evaluation Period
                rocEvalPeriodTextBox.Attribute = name + ".ROC.EvalPeriod";
                lockrocEvalPeriod.Attribute = name + ".ROC.EvalPeriod";
                securityrocEvalPeriod.Attribute = name + ".ROC.EvalPeriod";

                //*************************************
                //Analog Target Deviation Alarms

                // Target Deviation Alarm
                deviationAlarmedCheckBox.Attribute = name + ".DeviationAlarmed";

                // Dev Minor Alarm Level
                devMinorAlarmedCheckBox.Attribute = name + ".Dev.Minor.Alarmed";
                // Deviation alarms bind Minor and Major levels under Dev; the limit text boxes map
                // to the Tolerance sub-attributes.
                lockdevMinorAlarmed.Attribute = name + ".Dev.Minor.Alarmed";

                // Dev Major Alarm Level
                devMajorAlarmedCheckBox.Attribute = name + ".Dev.Major.Alarmed";
                lockdevMajorAlarmed.Attribute = name + ".Dev.Major.Alarmed";

                // Deviation Minor Limit
                devMinorLimitTextBox.Attribute = name + ".Dev.Minor.Tolerance";
                lockdevMinorLimit.Attribute = name + ".Dev.Minor.Tolerance";
                securitydevMinorLimit.Attribute = name + ".Dev.Minor.Tolerance";

                // Deviation Major Limit
                devMajorLimitTextBox.Attribute = name + ".Dev.Major.Tolerance";
                lockdevMajorLimit.Attribute = name + ".Dev.Major.Tolerance";
                securitydevMajorLimit.Attribute = name + ".Dev.Major.Tolerance";

                // Deviation Minor Priority
                devMinorPriorityTextBox.Attribute = name + ".Dev.Minor.Priority";
                lockdevMinorPriority.Attribute = name + ".Dev.Minor.Priority";

                // Deviation Major Priority
                devMajorPriorityTextBox.Attribute = name + ".Dev.Major.Priority";
                lockdevMajorPriority.Attribute = name + ".Dev.Major.Priority";

                // Deviation Minor Alarm Message
                devMinorDescAttrNameTextBoxMxReference.Attribute = name + ".Dev.Minor.DescAttrName";
                lockdevMinorDescAttrName.Attribute = name + ".Dev.Minor.DescAttrName";


                // Deviation Major Alarm Message
                devMajorDescAttrNameTextBoxMxReference.Attribute = name + ".Dev.Major.DescAttrName";
                lockdevMajorDescAttrName.Attribute = name + ".Dev.Major.DescAttrName";

                // Deviation Target
                devTargetTextBox.Attribute = name + ".Dev.Target";
                // Target, deadband and settling period use the edit, lock and security trio.
                lockdevTarget.Attribute = name + ".Dev.Target";
                securitydevTarget.Attribute = name + ".Dev.Target";

                // Deviation Deadband
                devDeadbandTextBox.Attribute = name + ".Dev.Deadband";
                lockdevDeadband.Attribute = name + ".Dev.Deadband";
                securitydevDeadband.Attribute = name + ".Dev.Deadband";

                // Deviation Settling Period
                devSettlingPeriodTextBox.Attribute = name + ".Dev.SettlingPeriod";
                lockdevSettlingPeriod.Attribute = name + ".Dev.SettlingPeriod";
                securitydevSettlingPeriod.Attribute = name + ".Dev.SettlingPeriod";

                //**************************************

                // Analog Bad Alarm

                analogBadAlarmedCheckBox.Attribute = name + ".Bad.Alarmed";

                // Analog bad-value alarm priority and message each pair an edit control with a
                // lock icon.
                analogBadPriorityTextBox.Attribute = name + ".Bad.Priority";
                lockanalogBadPriority.Attribute = name + ".Bad.Priority";

                analogBadDescAttrNameTextBoxMxReference.Attribute = name + ".Bad.DescAttrName";
                lockanalogBadDescAttrName.Attribute = name + ".Bad.DescAttrName";


                // Security Properties
                LogDataChangeEventCheckBox.Attribute = name + ".LogDataChangeEvent";
                lockLogDataChangeEvent.Attribute = name + ".LogDataChangeEvent";
                securityLogDataChangeEvent.Attribute = name + ".LogDataChangeEvent";

                //**************************************

                // Analog Statistics

                statisticsCheckBox.Attribute = name + ".HasStatistics";
                // Analog statistics bind the same auto-reset and reset references as the boolean
                // set, plus SampleSize.
                autoResetOnBadInputCheckBox.Attribute = name + ".Stats.AutoResetOnBadInput";
                lockAutoReset.Attribute = name + ".Stats.AutoResetOnBadInput";
                securityAutoReset.Attribute = name + ".Stats.AutoResetOnBadInput";

                sampleSizeTextBox.Attribute = name + ".Stats.SampleSize";
                lockSampleSize.Attribute = name + ".Stats.SampleSize";
                securitySampleSize.Attribute = name + ".Stats.SampleSize";

                securityAnalogReset.Attribute = name + ".Stats.Reset";
                lblResetAnalogStat.Attribute = name + ".Stats.Reset";

            }

            // Update value label.
            attrNameTextBox.Text = name;

            // Enabled only when the output-differs checkbox is checked and m_lastAccessMode is not
            // read-only. Both are read as they stand at this point, before the mode handler and
            // the access-mode check below run.
            outputDestinationTextBox.Enabled = (checkOutputDiffers.Checked && (m_lastAccessMode != (int)eAccessMode.eAccessRO));

            //*********************

            UpdateAttributeCategorySelect();    // Select attribute's category in combo box
            modeComboBox_DataChanged(null, null);    //Update controls according the mode

            // Set class wide flag.  This determines whether some controls are enabled at all.
            m_selectedAttributeIsInherited = inherited;

            // If the attribute is inherited or m_editorIsReadOnly==true, disable ALL UI Controls
            if (m_selectedAttributeIsInherited || m_editorIsReadOnly)
            {
                // Inherited or read-only attributes get every panel disabled and lose the category
                // combo.
                EnableAllPanels(false);

                categoryComboBox.Enabled = false;

                // Read-only also disables the name, type, buffered, input source, value and lock
                // controls. These assignments follow DoModeEnableDisableLogic, so they override
                // what it set at this point; it runs again near the end of the method.
                if (m_editorIsReadOnly)
                {
                    attrNameTextBox.Enabled = false;
                    typeComboBox.Enabled = false;
                    bufferedCheckBox.Enabled = false;
                    inputSourceTextBox.Enabled = false;

                    DoModeEnableDisableLogic();

                    aaValueDeadband.Enabled = false;
                    aaValueTextBox.Enabled = false;
                    aaValueCheckBox.Enabled = false;

                    aaValueLockIcon.Enabled = false;
                    aaDiscreteValueLockIcon.Enabled = false;
                }

                else if (aaValueLockIcon.GetLockState() == (int)MxLockState.MxLockedMultipleTimes)
                {
                    // An inherited attribute in a writable editor whose value lock state is
                    // MxLockedMultipleTimes keeps its value text box editable even though the
                    // panels were disabled.
                    aaValueTextBox.Enabled = true;
                }
            }

            // Else if the attribute is not inherited AND m_editorIsReadOnly==false, enable (some) UI Controls
            else
            {
                // Writable, non-inherited attributes get the category combo back; their panels
                // were already enabled at the top.
                categoryComboBox.Enabled = true;
            }

            // If attribute has security properties, activate UI icons
            if (Convert.ToInt32(m_CAS.get_Data(name, "attributecategory")) == Convert.ToInt32(MxAttributeCategory.aaAttrPrimaryParameter))
            {
                if ((Convert.ToString(m_CAS.get_Data(name, "lock")).CompareTo("MxUnLocked")==0) ||
                (Convert.ToString(m_CAS.get_Data(name, "lock")).CompareTo("MxLockedInMe")==0))
                {
                    if (!m_editorIsReadOnly)
                    {
                        aaDiscreteValueSecurityClassificationIcon.Enabled = true;
                        aaValueSecurityClassificationIcon.Enabled = true;
                    }
                    else
                    {
                        aaDiscreteValueSecurityClassificationIcon.Enabled = false;
                        aaValueSecurityClassificationIcon.Enabled = false;
                    }
                }
                else
                {
                    aaDiscreteValueSecurityClassificationIcon.Enabled = false;
                    aaValueSecurityClassificationIcon.Enabled = false;
                }
            }
            else
            {
                aaDiscreteValueSecurityClassificationIcon.Enabled = false;
                aaValueSecurityClassificationIcon.Enabled = false;
            }

            if (inherited != m_lastSelectdedWasInherited)
            {
                // Records whether this selection was inherited; assigning only on change gives the
                // same result as assigning every time.
                m_lastSelectdedWasInherited = inherited;
            }

            // Any access mode other than read-write, read from the AccessMode value through
            // GetAccessModeValueFromName, clears and disables the output-differs checkbox. Its
            // lock icon then mirrors the checkbox's enabled state.
            if (GetAccessModeValueFromName(Convert.ToString(
                m_CAS.get_Data(attrNameTextBox.Text + ".AccessMode", "value"))) != (int)eAccessMode.eAccessRW)
            {
                checkOutputDiffers.Checked = false;
                checkOutputDiffers.Enabled = false;
            }
            else
            {
                checkOutputDiffers.Enabled = true;
            }
            lockOutputDiffer.Enabled = checkOutputDiffers.Enabled;


            // Mode logic runs again after the inherited, read-only and access-mode rules, followed
            // by the type-specific group logic. Types below ArchMxBoolType take the discrete path
            // here.
            DoModeEnableDisableLogic();

            if (type > (int)(MxDataType.ArchMxBoolType))    //if the attribute is not boolean
            {
                DoScalingEnableDisableLogic();
                DoAnalogGroupEnableDisableLogic();
            }
            else
            {
                DoDiscreteGroupEnableDisableLogic();
            }

            // Once the editor is initialized, panel enablement follows the checkboxes' Checked
            // state. Before that, it reads each bound value with GetData, which requires every one
            // to be a boxed bool. Types below ArchMxBoolType match neither inner branch and leave
            // the panels as they were.
            if (m_bEditorInitialized)
            {
                if (type > (int)(MxDataType.ArchMxBoolType))    //if the attribute is not boolean
                {
                    panelAnalogLevelAlarm.Enabled = levelAlarmedCheckBox.Checked;

                    scalingPanel.Enabled = scaledCheckBox.Checked;

                    historyPanel.Enabled = historizeCheckBox.Checked;

                    panelAnalogROCAlarm.Enabled = ROCAlarmedCheckBox.Checked;
                    panelAnalogTDAlarm.Enabled = deviationAlarmedCheckBox.Checked;

                    analogAlarmsPanel.Enabled = analogBadAlarmedCheckBox.Checked;

                    panelAnalogStat.Enabled = statisticsCheckBox.Checked;

                }
                else if (type == (int)(MxDataType.ArchMxBoolType))
                {
                    // For boolean attributes five panels track their checkboxes: history, on/off
                    // message, alarm, bad alarm and statistics.
                    panelBoolHistory.Enabled = historizeBoolCheckBox.Checked;
                    panelBoolMsg.Enabled = checkEnableOnOffMsg.Checked;

                    booleanAlarmsPanel.Enabled = booleanAlarmCheckBox.Checked;
                    panelBoolBadAlarm.Enabled = booleanBadAlarmedCheckBox.Checked;

                    panelBoolStat.Enabled = enableBoolStat.Checked;

                }

            }

            else    // Initial UI set this way for performance
            {


                if (type > (int)(MxDataType.ArchMxBoolType))    //if the attribute is not boolean
                {
                    panelAnalogLevelAlarm.Enabled = (bool)GetData(levelAlarmedCheckBox.Attribute, "value");

                    scalingPanel.Enabled = (bool)GetData(scaledCheckBox.Attribute, "value");

                    historyPanel.Enabled = (bool)GetData(historizeCheckBox.Attribute, "value");

                    panelAnalogROCAlarm.Enabled = (bool)GetData(ROCAlarmedCheckBox.Attribute, "value");
                    panelAnalogTDAlarm.Enabled = (bool)GetData(deviationAlarmedCheckBox.Attribute, "value");

                    analogAlarmsPanel.Enabled = (bool)GetData(analogBadAlarmedCheckBox.Attribute, "value");

                    panelAnalogStat.Enabled = (bool)GetData(statisticsCheckBox.Attribute, "value");

                }
                else if (type == (int)(MxDataType.ArchMxBoolType))
                {
                    panelBoolHistory.Enabled = (bool)GetData(historizeBoolCheckBox.Attribute, "value");
                    panelBoolMsg.Enabled = (bool)GetData(checkEnableOnOffMsg.Attribute, "value");

                    booleanAlarmsPanel.Enabled = (bool)GetData(booleanAlarmCheckBox.Attribute, "value");
                    panelBoolBadAlarm.Enabled = (bool)GetData(booleanBadAlarmedCheckBox.Attribute, "value");

                    panelBoolStat.Enabled = (bool)GetData(enableBoolStat.Attribute, "value");

                }

            }

            // Buffered
            bufferedCheckBox.Checked = (bool)GetData(attrNameTextBox.Text, "hasbuffer");
        }
    }
}
