/*
 * Keeps the discrete device editor form in step with its data. Check boxes enable the panels they
 * control, and the input and output counts resize and re-stack the combination grids. The
 * second-active-state and transition-state flags add or strip those state names in the sixteen
 * field-input-to-PV-map combo boxes. DiscreteDeviceEditor_Initialized gathers those combo boxes
 * into m_FieldInputToPVMapComboBoxsArray and reads isTemplate. DiscreteDeviceEditor_EditorLoaded
 * then sets m_bInitialized, which opens the guarded handlers that rebind input and output
 * reference controls and sync related lock icons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ArchestraEditorFramework;

namespace DiscreteDeviceEditor
{
	public partial class DiscreteDeviceEditor : aaBaseEditorForm
	{
		private void DiscreteDeviceEditor_EditorLoaded(object sender, System.EventArgs e)
		{
			// Set first so the guarded DataChanged handlers and SyncInputCountLock run from here
			// on; before this point they return without doing anything.
			m_bInitialized = true;

			// Run once at load so the second-active-state controls and the combo box options match
			// the loaded enable flag, because the guarded data-change handler skipped any earlier
			// change.
			Active2StateChanged();

			// Bind every input's and output's reference controls to the names loaded into the name
			// boxes; later edits rebind them one at a time through the name-box handlers.
			SetInput1ReferenceAttribute();
			SetInput2ReferenceAttribute();
			SetInput3ReferenceAttribute();
			SetInput4ReferenceAttribute();

			SetOutput1ReferenceAttribute();
			SetOutput2ReferenceAttribute();
			SetOutput3ReferenceAttribute();
			SetOutput4ReferenceAttribute();
			SetOutput5ReferenceAttribute();
			SetOutput6ReferenceAttribute();
		}

		private void enableTransitionStateCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Only CheckState.Checked counts as enabled, so an indeterminate check box disables
			// the transition panel and strips the transition option.
			bool enableTransition = (enableStateTransitionCheckBox.CheckState == CheckState.Checked);
			transitionStatePanel.Enabled = enableTransition;
			if (enableTransition) {
				RestoreTransitionOptionInInputCombinations();
			} else {
				RemoveTransitionOptionFromInputCombinations();
			}
			
		}

		private void hasFeedbackCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Feedback governs the inputs grid and PV override group together; Active2StateChanged
			// is re-run here without an m_bInitialized check.
			inputsGroupBox.Enabled = (hasFeedbackCheckBox.CheckState == CheckState.Checked);
			PVOverrideGroupBox.Enabled = (hasFeedbackCheckBox.CheckState == CheckState.Checked);
			Active2StateChanged();
		}

		private void hasCmdCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Command capability governs the outputs grid and both control group boxes;
			// Active2StateChanged is re-run here as well.
			outputsGroupBox.Enabled = (hasCmdCheckBox.CheckState == CheckState.Checked);
			controlModeGroupBox.Enabled = (hasCmdCheckBox.CheckState == CheckState.Checked);
			controlTrackingGroupBox.Enabled = (hasCmdCheckBox.CheckState == CheckState.Checked);
			Active2StateChanged();
		}

		private void uncommandedChangeAlarmAlarmedCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			uncommandedChangeAlarmAlarmedPanel.Enabled = (uncommandedChangeAlarmAlarmedCheckBox.CheckState == CheckState.Checked);
		}

		private void cmdTimeoutAlarmAlarmedCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			cmdTimeoutAlarmAlarmedPanel.Enabled = (cmdTimeoutAlarmAlarmedCheckBox.CheckState == CheckState.Checked);
		}

		private void PVIsActive1AlarmedCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			PVIsActive1AlarmedPanel.Enabled = (PVIsActive1AlarmedCheckBox.CheckState == CheckState.Checked);
		}

		private void PVIsActive2AlarmedCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			PVIsActive2AlarmedPanel.Enabled = (PVIsActive2AlarmedCheckBox.CheckState == CheckState.Checked);
		}

		private void PVIsNullAlarmedCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			PVIsNullAlarmedPanel.Enabled = (PVIsNullAlarmedCheckBox.CheckState == CheckState.Checked);
		}

		private void statsActive1DurationAlarmAlarmedCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			statsActive1DurationAlarmAlarmedPanel.Enabled = (statsActive1DurationAlarmAlarmedCheckBox.CheckState == CheckState.Checked);
		}

		private void statsActive2DurationAlarmAlarmedCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			statsActive2DurationAlarmAlarmedPanel.Enabled = (statsActive2DurationAlarmAlarmedCheckBox.CheckState == CheckState.Checked);
		}

		private void PVOverrideEnabledCheckBox_CheckStateChanged(object sender, System.EventArgs e)
		{
			PVModePanel.Enabled = (PVOverrideEnabledCheckBox.CheckState == CheckState.Checked);
		}


		/// <summary>
		/// Shrinks the input combination grid to the current input count. The header loses one
		/// column width and one row height per unused input out of four. The combination panel
		/// keeps one combo box row per enabled combination, then the group box and the PV override
		/// box below are re-stacked.
		/// </summary>
		private void SetVisibleInputCombinations()
		{
			int inputCnt;
			object inputCountObj;
			try
			{
				// A null InputCnt is treated as one input; if the value can't be read or
				// converted, the method returns and the layout stays as it was.
				inputCountObj = GetData("InputCnt");
				if (inputCountObj != null)
				{
					inputCnt = Convert.ToInt32(inputCountObj);
				}
				else
				{
					inputCnt = 1;
				}
			}
			catch (Exception)
			{
				return;
			}
			// Despite its name, this is the number of unused inputs, so 4 - 3 = 1 column and row
			// are removed for three inputs.
			int numOfVisibleInputCombinations = 4 - inputCnt;

			int deltaWidth = -((input1VerticalPanel.Size.Width) * numOfVisibleInputCombinations);
			int deltaHeight = -((input1HorizontalPanel.Size.Height) * numOfVisibleInputCombinations);

			// Sizes come from the initial header size, not the current one, so repeated calls with
			// the same count give the same layout instead of shrinking further each time.
			int newWidth = initialInputCombinationsHeaderPanelSize.Width + deltaWidth;
			int newHeight = initialInputCombinationsHeaderPanelSize.Height + deltaHeight;
			inputCombinationsHeaderPanel.Size = new Size(newWidth, newHeight);
			newWidth = inputCombinationsHeaderPanel.Size.Width;
			newHeight = inputCombinationsHeaderLabelPanel.Height;
			inputCombinationsHeaderLabelPanel.Size = new Size(newWidth, newHeight);



			int newLocX = inputCombinationsHeaderPanel.Location.X;
			// The combination panel must be placed after the header is resized because its Y
			// position is the header's new bottom edge.
			int newLocY = inputCombinationsHeaderPanel.Location.Y + inputCombinationsHeaderPanel.Size.Height;
			inputCombinationsPanel.Location = new Point(newLocX, newLocY);



			// Each count n keeps 2^n of the 16 combo box rows, so the rows removed are 16 - 2^n.
			// For example, two inputs keep 4 rows and remove 12 heights, and three inputs keep 8
			// rows and remove 8.
			switch (inputCnt)
			{
				case 1:
					deltaHeight = -((initialFieldInputToPVMapComboBoxHeight) * 14);
					break;

				case 2:
					deltaHeight = -((initialFieldInputToPVMapComboBoxHeight) * 12);
					break;

				case 3:
					deltaHeight = -((initialFieldInputToPVMapComboBoxHeight) * 8);
					break;

				case 4:
					deltaHeight = 0;
					break;
			}

			newWidth = inputCombinationsHeaderPanel.Size.Width;
			newHeight = initialInputCombinationsPanelSize.Height + deltaHeight;
			inputCombinationsPanel.Size = new Size(newWidth, newHeight);

			newWidth = inputsGroupBox.Size.Width;
			// The group box height is the sum of the two resized panels plus the fixed padding, so
			// both panels must be sized before this line.
			newHeight = inputCombinationsHeaderPanel.Size.Height + inputCombinationsPanel.Size.Height + initialInputsGroupBoxVerticalPadding;
			inputsGroupBox.Size = new Size(newWidth, newHeight);

			newLocX = PVOverrideGroupBox.Location.X;
			// The PV override box is kept 5 pixels below the resized inputs group box.
			newLocY = inputsGroupBox.Location.Y + inputsGroupBox.Size.Height + 5;
			PVOverrideGroupBox.Location = new Point(newLocX, newLocY);

			// These flags mirror the row counts above. Input 2 enables combo boxes 3–4, input 3
			// enables 5–8, and input 4 enables 9–16, so combo boxes 1 and 2 are never disabled
			// here.
			bool input4Enabled = (inputCnt > 3);
			bool input3Enabled = (inputCnt > 2);
			bool input2Enabled = (inputCnt > 1);

			input4HorizontalPanel.Enabled = input4Enabled;
			input3HorizontalPanel.Enabled = input3Enabled;
			input2HorizontalPanel.Enabled = input2Enabled;

			fieldInputToPVMap3ComboBox.Enabled = input2Enabled;
			fieldInputToPVMap4ComboBox.Enabled = input2Enabled;
			fieldInputToPVMap5ComboBox.Enabled = input3Enabled;
			fieldInputToPVMap6ComboBox.Enabled = input3Enabled;
			fieldInputToPVMap7ComboBox.Enabled = input3Enabled;
			fieldInputToPVMap8ComboBox.Enabled = input3Enabled;
			fieldInputToPVMap9ComboBox.Enabled = input4Enabled;
			fieldInputToPVMap10ComboBox.Enabled = input4Enabled;
			fieldInputToPVMap11ComboBox.Enabled = input4Enabled;
			fieldInputToPVMap12ComboBox.Enabled = input4Enabled;
			fieldInputToPVMap13ComboBox.Enabled = input4Enabled;
			fieldInputToPVMap14ComboBox.Enabled = input4Enabled;
			fieldInputToPVMap15ComboBox.Enabled = input4Enabled;
			fieldInputToPVMap16ComboBox.Enabled = input4Enabled;
		}

		/// <summary>
		/// Does for the six outputs what SetVisibleInputCombinations does for the inputs, except
		/// that a read failure is logged before returning. It also re-stacks the control mode and
		/// control tracking group boxes under the outputs group box.
		/// </summary>
		private void SetVisibleOutputCombinations()
		{
			int outputCnt;
			try
			{
				object outputCountObj;
				outputCountObj = GetData("OutputCnt");
				if (outputCountObj != null)
				{
					outputCnt = Convert.ToInt32(outputCountObj);
				}
				else
				{
					outputCnt = 1;
				}
			}
			catch (Exception err)
			{
				LogException(err);
				return;
			}
			// The number of unused outputs out of six; for example, four outputs removes two
			// column widths and two row heights from the initial header size.
			int numOfVisibleOutputCombinations = 6 - outputCnt;


			int deltaWidth = -((output6VerticalPanel.Size.Width) * numOfVisibleOutputCombinations);
			int deltaHeight = -((output6HorizontalPanel.Size.Height) * numOfVisibleOutputCombinations);

			int newWidth = initialOutputCombinationsHeaderPanelSize.Width + deltaWidth;
			int newHeight = initialOutputCombinationsHeaderPanelSize.Height + deltaHeight;
			outputCombinationsHeaderPanel.Size = new Size(newWidth, newHeight);

			newWidth = outputCombinationsHeaderPanel.Size.Width;
			newHeight = outputCombinationsHeaderLabelPanel.Height;
			outputCombinationsHeaderLabelPanel.Size = new Size(newWidth, newHeight);

			// Width is one bottom-panel column per output plus one more, so three outputs give
			// four column widths; the height is left as it is.
			newWidth = output1VerticalBottomPanel.Size.Width * (outputCnt + 1);
			newHeight = outputCombinationsPanel.Height;
			outputCombinationsPanel.Size = new Size(newWidth, newHeight);


			int newLocX = outputCombinationsHeaderPanel.Location.X;
			int newLocY = outputCombinationsHeaderPanel.Location.Y + outputCombinationsHeaderPanel.Size.Height;
			outputCombinationsPanel.Location = new Point(newLocX, newLocY);

			// The labels panel keeps its own X position but moves to the same Y as the combination
			// panel.
			newLocX = outputCombinationsLabelsPanel.Location.X;
			outputCombinationsLabelsPanel.Location = new Point(newLocX, newLocY);


			newWidth = outputsGroupBox.Size.Width;
			newHeight = outputCombinationsHeaderPanel.Size.Height + outputCombinationsPanel.Size.Height + initialOutputsGroupBoxVerticalPadding;
			outputsGroupBox.Size = new Size(newWidth, newHeight);

			newLocX = controlModeGroupBox.Location.X;
			newLocY = outputsGroupBox.Location.Y + outputsGroupBox.Size.Height + 5;
			controlModeGroupBox.Location = new Point(newLocX, newLocY);

			// Stacking is sequential: the control mode box is moved first, and the tracking box is
			// then placed 5 pixels below the mode box's new position.
			newLocX = controlTrackingGroupBox.Location.X;
			newLocY = controlModeGroupBox.Location.Y + controlModeGroupBox.Size.Height + 5;
			controlTrackingGroupBox.Location = new Point(newLocX, newLocY);

			// Output rows and bottom columns up to outputCnt are enabled, and the rest are
			// disabled.
			output6HorizontalPanel.Enabled = outputCnt > 5;
			output5HorizontalPanel.Enabled = outputCnt > 4;
			output4HorizontalPanel.Enabled = outputCnt > 3;
			output3HorizontalPanel.Enabled = outputCnt > 2;
			output2HorizontalPanel.Enabled = outputCnt > 1;
			output1HorizontalPanel.Enabled = outputCnt > 0;

			output6VerticalBottomPanel.Enabled = outputCnt > 5;
			output5VerticalBottomPanel.Enabled = outputCnt > 4;
			output4VerticalBottomPanel.Enabled = outputCnt > 3;
			output3VerticalBottomPanel.Enabled = outputCnt > 2;
			output2VerticalBottomPanel.Enabled = outputCnt > 1;
			output1VerticalBottomPanel.Enabled = outputCnt > 0;
		}

		private void inputCntNumericUpDown_DataChanged(object sender, DataChangeEventArgs e)
		{
			SetVisibleInputCombinations();
		}

		private void outputCntNumericUpDown_DataChanged(object sender, DataChangeEventArgs e)
		{
			SetVisibleOutputCombinations();
		}



		/// <summary>
		/// Fills the combo box list in order 1 to 16; the Remove/Restore methods walk this list,
		/// and the enabled ranges in SetVisibleInputCombinations follow the same numbering.
		/// </summary>
		private void DiscreteDeviceEditor_Initialized(object sender, System.EventArgs e)
		{
			m_FieldInputToPVMapComboBoxsArray.Add(fieldInputToPVMap1ComboBox);
			m_FieldInputToPVMapComboBoxsArray.Add(fieldInputToPVMap2ComboBox);
			m_FieldInputToPVMapComboBoxsArray.Add(fieldInputToPVMap3ComboBox);
			m_FieldInputToPVMapComboBoxsArray.Add(fieldInputToPVMap4ComboBox);
			m_FieldInputToPVMapComboBoxsArray.Add(fieldInputToPVMap5ComboBox);
			m_FieldInputToPVMapComboBoxsArray.Add(fieldInputToPVMap6ComboBox);
			m_FieldInputToPVMapComboBoxsArray.Add(fieldInputToPVMap7ComboBox);
			m_FieldInputToPVMapComboBoxsArray.Add(fieldInputToPVMap8ComboBox);
			m_FieldInputToPVMapComboBoxsArray.Add(fieldInputToPVMap9ComboBox);
			m_FieldInputToPVMapComboBoxsArray.Add(fieldInputToPVMap10ComboBox);
			m_FieldInputToPVMapComboBoxsArray.Add(fieldInputToPVMap11ComboBox);
			m_FieldInputToPVMapComboBoxsArray.Add(fieldInputToPVMap12ComboBox);
			m_FieldInputToPVMapComboBoxsArray.Add(fieldInputToPVMap13ComboBox);
			m_FieldInputToPVMapComboBoxsArray.Add(fieldInputToPVMap14ComboBox);
			m_FieldInputToPVMapComboBoxsArray.Add(fieldInputToPVMap15ComboBox);
			m_FieldInputToPVMapComboBoxsArray.Add(fieldInputToPVMap16ComboBox);

			// Convert.ToBoolean returns false for a null value, so a missing _isTemplate is
			// treated as an instance, not a template.
			isTemplate = Convert.ToBoolean(GetData("_isTemplate"));
		}

		/// <summary>
		/// Removes the state name held in StateNames[4] from every combo box in the list that
		/// contains it.
		/// </summary>
		private void RemoveTransitionOptionFromInputCombinations()
		{
			int totalComboBoxs = m_FieldInputToPVMapComboBoxsArray.Count;
			aaComboBox aaComboBoxObj;
			string stateName = Convert.ToString(GetData("StateNames[4]"));
			for (int i = 0; i < totalComboBoxs; i++)
			{
				aaComboBoxObj = (aaComboBox)m_FieldInputToPVMapComboBoxsArray[i];
				// IndexOf gives -1 when the name is absent, and the > 0 test also skips that case,
				// so boxes without the option are left untouched.
				int stateNum = aaComboBoxObj.Items.IndexOf(stateName);
				if (stateNum > 0)
				{
					//index 0 is not used and shouldn't be removed
					aaComboBoxObj.Items.RemoveAt(stateNum);
					// Removing the selected item leaves no selection, so the last remaining item
					// is selected instead of leaving the box empty.
					if (aaComboBoxObj.SelectedIndex == -1)
					{
						//do this if you are removing the option that was selected
						aaComboBoxObj.SelectedIndex = aaComboBoxObj.Items.Count - 1;
					}
				}
			}
		}

		/// <summary>
		/// Puts the StateNames[4] option back into each non-empty combo box that lacks it, keeping
		/// each box's current selection by text.
		/// </summary>
		private void RestoreTransitionOptionInInputCombinations()
		{
			int totalComboBoxs = m_FieldInputToPVMapComboBoxsArray.Count;
			aaComboBox aaComboBoxObj;
			string preceedingState = Convert.ToString(GetData("StateNames[3]")); //the transition state goes after the active2 state when that one is present
			string stateName = Convert.ToString(GetData("StateNames[4]"));
			for (int i = 0; i < totalComboBoxs; i++)
			{
				aaComboBoxObj = (aaComboBox)m_FieldInputToPVMapComboBoxsArray[i];
				if (aaComboBoxObj.Items.IndexOf(stateName) == -1)
				{
					// Combo boxes with no items yet are skipped; their list is filtered when it is
					// loaded, in the enumstringarray branch of the combo box DataChanged handler.
					if (aaComboBoxObj.Items.Count > 0)
					{
						// The selection is saved by text because inserting shifts indices; an item
						// that was at index 2 moves to index 3 after the insert.
						string selItem = aaComboBoxObj.Text;

						// Insert at index 2 when the StateNames[3] option is absent, otherwise at
						// 3, so the transition option always comes right after that option.
						if (aaComboBoxObj.Items.IndexOf(preceedingState) == -1)
						{
							aaComboBoxObj.Items.Insert(2, stateName); //add a transition option
						}
						else
						{
							aaComboBoxObj.Items.Insert(3, stateName); //add a transition option
						}

						int selIndex = aaComboBoxObj.Items.IndexOf(selItem);
						if ((selIndex >= 0) && (selIndex != aaComboBoxObj.SelectedIndex))
						{
							aaComboBoxObj.SelectedIndex = selIndex;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same removal pattern as RemoveTransitionOptionFromInputCombinations, applied to the
		/// StateNames[3] option.
		/// </summary>
		private void RemoveActive2OptionFromInputCombinations()
		{
			int totalComboBoxs = m_FieldInputToPVMapComboBoxsArray.Count;
			aaComboBox aaComboBoxObj;
			string stateName = Convert.ToString(GetData("StateNames[3]"));
			for (int i = 0; i < totalComboBoxs; i++)
			{
				aaComboBoxObj = (aaComboBox)m_FieldInputToPVMapComboBoxsArray[i];
				int stateNum = aaComboBoxObj.Items.IndexOf(stateName);
				if (stateNum > 0)
				{
					//index 0 is not used and shouldn't be removed
					aaComboBoxObj.Items.RemoveAt(stateNum);
					if (aaComboBoxObj.SelectedIndex == -1)
					{
						//do this if you are removing the option that was selected
						aaComboBoxObj.SelectedIndex = aaComboBoxObj.Items.Count - 1;
					}
				}
			}
		}

		/// <summary>
		/// Re-adds the StateNames[3] option at index 2 in each non-empty combo box that lacks it.
		/// If the transition option was already at index 2, it is pushed to 3, keeping the required
		/// order.
		/// </summary>
		private void RestoreActive2OptionInInputCombinations()
		{
			int totalComboBoxs = m_FieldInputToPVMapComboBoxsArray.Count;
			aaComboBox aaComboBoxObj;
			string stateName = Convert.ToString(GetData("StateNames[3]"));
			for (int i = 0; i < totalComboBoxs; i++)
			{
				aaComboBoxObj = (aaComboBox)m_FieldInputToPVMapComboBoxsArray[i];
				if (aaComboBoxObj.Items.IndexOf(stateName) == -1)
				{
					if (aaComboBoxObj.Items.Count > 0)
					{
						// The selected text is captured before the insert and looked up again
						// afterwards, because the insert can move the selected item down by one.
						string selItem = aaComboBoxObj.Text;
						aaComboBoxObj.Items.Insert(2, stateName);//add an active2 option
						int selIndex = aaComboBoxObj.Items.IndexOf(selItem);
						if ((selIndex >= 0) && (selIndex != aaComboBoxObj.SelectedIndex))
						{
							aaComboBoxObj.SelectedIndex = selIndex;
						}
					}
				}
			}
		}

		/// <summary>
		/// Handles the combo boxes' data changes; the sender is cast to aaComboBox and used
		/// directly, so it applies to whichever box raised the event.
		/// </summary>
		private void fieldInputToPVMap1ComboBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			aaComboBox senderControl = sender as aaComboBox;
			string subItem = Convert.ToString(e.SubItem).ToLower();
			switch (subItem)
			{
				case "value":
					string selectedItem = Convert.ToString(e.Value);
					break;

				// When a box's item list is reloaded, options for states whose enable check box
				// isn't checked are stripped again. Index 0 is kept in both cases.
				case "enumstringarray":

					if (enableStateActive2CheckBox.CheckState != CheckState.Checked)
					{
						string stateName = Convert.ToString(GetData("StateNames[3]"));
						int stateNum = senderControl.Items.IndexOf(stateName);
						if (stateNum > 0)
						{
							//index 0 is not used and shouldn't be removed
							senderControl.Items.RemoveAt(stateNum);
						}
					}

					if (enableStateTransitionCheckBox.CheckState != CheckState.Checked)
					{
						string stateName = Convert.ToString(GetData("StateNames[4]"));
						int stateNum = senderControl.Items.IndexOf(stateName);
						if (stateNum > 0)
						{
							//index 0 is not used and shouldn't be removed
							senderControl.Items.RemoveAt(stateNum);
						}
					}
					//select the last item if none is selected
					if (senderControl.SelectedIndex == -1)
					{
						// Runs once after both removals; if no item is selected, the last item is
						// chosen.
						senderControl.SelectedIndex = senderControl.Items.Count - 1;
					}

					break;
			}
		}

		private void enableStateActive2CheckBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			// Changes raised before EditorLoaded are ignored; EditorLoaded calls
			// Active2StateChanged itself once loading is done.
			if (m_bInitialized)
			{
				Active2StateChanged();
			}
		}

		/// <summary>
		/// Applies the second active state's enable flag to every control that depends on it, then
		/// adds or removes its option in the input combination combo boxes.
		/// </summary>
		private void Active2StateChanged()
		{
			bool active2Enabled = (enableStateActive2CheckBox.CheckState == CheckState.Checked);
			bool enableStats = (statsEnabledCheckBox.CheckState == CheckState.Checked);
			// The duration alarm check box needs both the second active state and statistics
			// enabled. Its panel also needs the check box itself checked, so all three must be on.
			statsActive2DurationAlarmAlarmedCheckBox.Enabled = (active2Enabled && enableStats);

			PVIsActive2AlarmedCheckBox.Enabled = active2Enabled;
			secondActiveStatePanel.Enabled = active2Enabled;
			statsActive2DurationAlarmAlarmedPanel.Enabled = ((statsActive2DurationAlarmAlarmedCheckBox.CheckState == CheckState.Checked)
												  && (active2Enabled)
												  && (enableStats));
			active2OutputLabel.Enabled = active2Enabled;
			// The output check boxes follow the enable flag, but stay disabled whenever the lock
			// icon reports state 3.
			bool active2StateOutputsEnable = (active2Enabled && (active2StateOutputsLockIcon.GetLockState() != 3));
			active2StateOutput1CheckBox.Enabled = active2StateOutputsEnable;
			active2StateOutput2CheckBox.Enabled = active2StateOutputsEnable;
			active2StateOutput3CheckBox.Enabled = active2StateOutputsEnable;
			active2StateOutput4CheckBox.Enabled = active2StateOutputsEnable;
			active2StateOutput5CheckBox.Enabled = active2StateOutputsEnable;
			active2StateOutput6CheckBox.Enabled = active2StateOutputsEnable;
			// The lock icon can only be used when editing a template and the second active state
			// is enabled.
			active2StateOutputsLockIcon.Enabled = (isTemplate && active2Enabled);

			if (active2Enabled)
			{
				RestoreActive2OptionInInputCombinations();
			}
			else
			{
				RemoveActive2OptionFromInputCombinations();
			}
		}

		/// <summary>
		/// The name-box handlers only rebind after load; before that, EditorLoaded binds all ten at
		/// once.
		/// </summary>
		private void Input4NameTextBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			if (m_bInitialized)
			{
				SetInput4ReferenceAttribute();
			}
		}

		private void Input3NameTextBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			if (m_bInitialized)
			{
				SetInput3ReferenceAttribute();
			}

		}

		private void Input2NameTextBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			if (m_bInitialized)
			{
				SetInput2ReferenceAttribute();
			}
		}

		private void Input1NameTextBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			if (m_bInitialized)
			{
				SetInput1ReferenceAttribute();
			}
		}

		private void OutputName6TextBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			if (m_bInitialized)
			{
				SetOutput6ReferenceAttribute();
			}
		}

		private void OutputName5TextBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			if (m_bInitialized)
			{
				SetOutput5ReferenceAttribute();
			}
		}

		private void OutputName4TextBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			if (m_bInitialized)
			{
				SetOutput4ReferenceAttribute();
			}
		}

		private void OutputName3TextBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			if (m_bInitialized)
			{
				SetOutput3ReferenceAttribute();
			}
		}

		private void OutputName2TextBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			if (m_bInitialized)
			{
				SetOutput2ReferenceAttribute();
			}
		}

		private void OutputName1TextBox_DataChanged(object sender, DataChangeEventArgs e)
		{
			if (m_bInitialized)
			{
				SetOutput1ReferenceAttribute();
			}
		}

		/// <summary>
		/// Binds the text box, lock icon and security icon to the attribute "&lt;input
		/// name&gt;.InputSource"; a name Valve gives Valve.InputSource. An empty name returns early
		/// and keeps the previous binding.
		/// </summary>
		private void SetInput4ReferenceAttribute()
		{
			if (Input4NameTextBox.Text.Length == 0)
			{
				return;
			}

			string inputSourceAttrib = Input4NameTextBox.Text + ".InputSource";
			input4InputSourceTextBox.Attribute = inputSourceAttrib;
			input4InputSourceLockIcon.Attribute = inputSourceAttrib;
			input4InputSourceSecurityClassificationIcon.Attribute = inputSourceAttrib;
		}

		private void SetInput3ReferenceAttribute()
		{
			if (Input3NameTextBox.Text.Length == 0)
			{
				return;
			}

			string inputSourceAttrib = Input3NameTextBox.Text + ".InputSource";
			input3InputSourceTextBox.Attribute = inputSourceAttrib;
			input3InputSourceLockIcon.Attribute = inputSourceAttrib;
			input3InputSourceSecurityClassificationIcon.Attribute = inputSourceAttrib;
		}

		private void SetInput2ReferenceAttribute()
		{
			if (Input2NameTextBox.Text.Length == 0)
			{
				return;
			}

			string inputSourceAttrib = Input2NameTextBox.Text + ".InputSource";
			input2InputSourceTextBox.Attribute = inputSourceAttrib;
			input2InputSourceLockIcon.Attribute = inputSourceAttrib;
			input2InputSourceSecurityClassificationIcon.Attribute = inputSourceAttrib;
		}

		private void SetInput1ReferenceAttribute()
		{
			if (Input1NameTextBox.Text.Length == 0)
			{
				return;
			}

			string inputSourceAttrib = Input1NameTextBox.Text + ".InputSource";
			input1InputSourceTextBox.Attribute = inputSourceAttrib;
			input1InputSourceLockIcon.Attribute = inputSourceAttrib;
			input1InputSourceSecurityClassificationIcon.Attribute = inputSourceAttrib;
		}

		/// <summary>
		/// Same pattern for outputs, using "&lt;output name&gt;.OutputDest"; an empty name leaves
		/// the current binding in place.
		/// </summary>
		private void SetOutput6ReferenceAttribute()
		{
			if (OutputName6TextBox.Text.Length == 0)
			{
				return;
			}

			string outputDestAttrib = OutputName6TextBox.Text + ".OutputDest";
			Output6OutputDestTextBox.Attribute = outputDestAttrib;
			Output6OutputDestLockIcon.Attribute = outputDestAttrib;
			Output6OutputDestSecurityClassificationIcon.Attribute = outputDestAttrib;
		}

		private void SetOutput5ReferenceAttribute()
		{
			if (OutputName5TextBox.Text.Length == 0)
			{
				return;
			}

			string outputDestAttrib = OutputName5TextBox.Text + ".OutputDest";
			Output5OutputDestTextBox.Attribute = outputDestAttrib;
			Output5OutputDestLockIcon.Attribute = outputDestAttrib;
			Output5OutputDestSecurityClassificationIcon.Attribute = outputDestAttrib;
		}

		private void SetOutput4ReferenceAttribute()
		{
			if (OutputName4TextBox.Text.Length == 0)
			{
				return;
			}

			string outputDestAttrib = OutputName4TextBox.Text + ".OutputDest";
			Output4OutputDestTextBox.Attribute = outputDestAttrib;
			Output4OutputDestLockIcon.Attribute = outputDestAttrib;
			Output4OutputDestSecurityClassificationIcon.Attribute = outputDestAttrib;
		}

		private void SetOutput3ReferenceAttribute()
		{
			if (OutputName3TextBox.Text.Length == 0)
			{
				return;
			}

			string outputDestAttrib = OutputName3TextBox.Text + ".OutputDest";
			Output3OutputDestTextBox.Attribute = outputDestAttrib;
			Output3OutputDestLockIcon.Attribute = outputDestAttrib;
			Output3OutputDestSecurityClassificationIcon.Attribute = outputDestAttrib;
		}

		private void SetOutput2ReferenceAttribute()
		{
			if (OutputName2TextBox.Text.Length == 0)
			{
				return;
			}

			string outputDestAttrib = OutputName2TextBox.Text + ".OutputDest";
			Output2OutputDestTextBox.Attribute = outputDestAttrib;
			Output2OutputDestLockIcon.Attribute = outputDestAttrib;
			Output2OutputDestSecurityClassificationIcon.Attribute = outputDestAttrib;
		}

		private void SetOutput1ReferenceAttribute()
		{
			if (OutputName1TextBox.Text.Length == 0)
			{
				return;
			}

			string outputDestAttrib = OutputName1TextBox.Text + ".OutputDest";
			Output1OutputDestTextBox.Attribute = outputDestAttrib;
			Output1OutputDestLockIcon.Attribute = outputDestAttrib;
			Output1OutputDestSecurityClassificationIcon.Attribute = outputDestAttrib;
		}

		/// <summary>
		/// Each lock-icon handler passes the change on to the Sync methods that keep dependent
		/// locks consistent with it.
		/// </summary>
		private void inputCntLockIcon_DataChanged(object sender, DataChangeEventArgs e)
		{
			SyncInputNamesAndInputCombinationsLocks();
		}

		/// <summary>
		/// The PV map lock affects both the input count lock and the locks on the active2 and
		/// transition enable flags.
		/// </summary>
		private void fieldInputToPVMapLockIcon_DataChanged(object sender, DataChangeEventArgs e)
		{
			SyncInputCountLock();
			SyncEnableActive2AndTransitionStateLocks();
		}

		private void inputNamesLockIcon_DataChanged(object sender, DataChangeEventArgs e)
		{
			SyncInputCountLock();
		}

		private void outputCntLockIcon_DataChanged(object sender, DataChangeEventArgs e)
		{
			SyncOutputNamesAndOutputStateLocks();
		}

		private void outputNamesLockIcon_DataChanged(object sender, DataChangeEventArgs e)
		{
			SyncOutputCountLock();
		}

		private void passiveStateOutputsLockIcon_DataChanged(object sender, DataChangeEventArgs e)
		{
			SyncOutputCountLock();
		}

		private void active1StateOutputsLockIcon_DataChanged(object sender, DataChangeEventArgs e)
		{
			SyncOutputCountLock();
		}

		/// <summary>
		/// The second-active-state outputs lock feeds both the output count lock and the
		/// enable-active2 lock.
		/// </summary>
		private void active2StateOutputsLockIcon_DataChanged(object sender, DataChangeEventArgs e)
		{
			SyncOutputCountLock();
			SyncEnableActive2StateLock();
		}

		private void enableStateActive2LockIcon_DataChanged(object sender, DataChangeEventArgs e)
		{
			SyncActive2ArrayLock();
			SyncInputCombinationsLocks();
		}

		private void enableStateTransitionLockIcon_DataChanged(object sender, DataChangeEventArgs e)
		{
			SyncInputCombinationsLocks();
		}

		/// <summary>
		/// For templates only: if the input names lock or the PV map lock is in state 1 while the
		/// input count lock is in state 2, the count lock is set to 1 as well. Nothing happens
		/// before load or while m_InputCountUnlockChangeInProgress is set.
		/// </summary>
		private void SyncInputCountLock()
		{
			if (!m_bInitialized)
			{
				return;
			}

			if (m_InputCountUnlockChangeInProgress)
			{
				return;
			}

			if (isTemplate)
			{
				if (inputNamesLockIcon.GetLockState() == 1 || fieldInputToPVMapLockIcon.GetLockState() == 1)
				{
					if (inputCntLockIcon.GetLockState() == 2)
					{
						inputCntLockIcon.SetLockState(1);
					}
				}
			}

		}
	}
}
