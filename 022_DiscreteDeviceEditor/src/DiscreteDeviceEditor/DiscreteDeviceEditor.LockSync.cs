using System;
using System.Windows.Forms;

using ArchestraEditorFramework;

namespace DiscreteDeviceEditor
{
	public partial class DiscreteDeviceEditor : aaBaseEditorForm
	{
		/// <summary>
		/// Only UNKNOWN (unlocked) and KNOWN (locked) are compared against; any other state
		/// returned by GetLockState matches neither branch.
		/// </summary>
		private const int SHARED_DEF_LOCKSTATE_UNKNOWN = 1;
		private const int SHARED_DEF_LOCKSTATE_KNOWN = 2;
		
		//
		// Synchronization of input count lock with input names and input combinations
		//
		private void SyncInputNamesAndInputCombinationsLocks()
		{
			// Lock-state sync only applies to templates; instances never reach the updates below.
			if (!m_bInitialized) return; // ignore if we are not fully initialized yet
			
			// Locking is one-way here: a locked count forces names and combinations locked, while
			// an unlocked count leaves them as they are.
			if ( isTemplate && inputCntLockIcon.GetLockState()==SHARED_DEF_LOCKSTATE_KNOWN )
			{
				//
				// If the count is locked, the arrays get locked too
				//	
				m_InputCountUnlockChangeInProgress = true;
				// The finally block clears the flag even if SetLockState throws, so later unlock
				// handling is not blocked.
				try
				{
					// Copy lock settings to input names
					if ( inputNamesLockIcon.GetLockState()!=SHARED_DEF_LOCKSTATE_KNOWN ) 
						inputNamesLockIcon.SetLockState(SHARED_DEF_LOCKSTATE_KNOWN);
				
					// Copy lock settings to input combinations
					if ( fieldInputToPVMapLockIcon.GetLockState()!=SHARED_DEF_LOCKSTATE_KNOWN ) 
						fieldInputToPVMapLockIcon.SetLockState(SHARED_DEF_LOCKSTATE_KNOWN);
				}
				finally
				{
					m_InputCountUnlockChangeInProgress = false;
				}
			}
		}
		
		//
		// Synchronization of output locking
		//
		private void SyncOutputCountLock()
		{
			if (!m_bInitialized) return; // ignore if we are not fully initialized yet
			// Set while SyncOutputNamesAndOutputStateLocks locks the output arrays; without this
			// check, the array lock-change events would re-enter here mid-update.
			if (m_OutputCountUnlockChangeInProgress) return;
			
			if ( isTemplate )
			{
				// The count may stay locked only while every output array is locked; one UNKNOWN
				// array is enough to release it.
				if ( outputNamesLockIcon.GetLockState()==SHARED_DEF_LOCKSTATE_UNKNOWN  ||
				     passiveStateOutputsLockIcon.GetLockState()==SHARED_DEF_LOCKSTATE_UNKNOWN  || 
				     active1StateOutputsLockIcon.GetLockState()==SHARED_DEF_LOCKSTATE_UNKNOWN  || 
				     active2StateOutputsLockIcon.GetLockState()==SHARED_DEF_LOCKSTATE_UNKNOWN )
				{
					// Unlock output count if any output array is unlocked
					if ( outputCntLockIcon.GetLockState()==SHARED_DEF_LOCKSTATE_KNOWN )
						outputCntLockIcon.SetLockState(SHARED_DEF_LOCKSTATE_UNKNOWN);
				}
			}
		}
		
		//
		// Synchronization of output count lock with all output arrays
		//
		private void SyncOutputNamesAndOutputStateLocks()
		{
			if (!m_bInitialized) return; // ignore if we are not fully initialized yet
			
			// Counterpart of SyncOutputCountLock: locking the count pushes the lock down to all
			// four output arrays.
			if ( isTemplate && outputCntLockIcon.GetLockState()==SHARED_DEF_LOCKSTATE_KNOWN )
			{
				//
				// If the count is locked, the arrays get locked too
				//	
				m_OutputCountUnlockChangeInProgress = true;
				try
				{
					// Copy lock settings to output names
					if ( outputNamesLockIcon.GetLockState()!=SHARED_DEF_LOCKSTATE_KNOWN ) 
						outputNamesLockIcon.SetLockState(SHARED_DEF_LOCKSTATE_KNOWN);
				
					// Copy lock settings to passive state outputs
					if ( passiveStateOutputsLockIcon.GetLockState()!=SHARED_DEF_LOCKSTATE_KNOWN ) 
						passiveStateOutputsLockIcon.SetLockState(SHARED_DEF_LOCKSTATE_KNOWN);
				
					// Copy lock settings to active state 1 outputs
					if ( active1StateOutputsLockIcon.GetLockState()!=SHARED_DEF_LOCKSTATE_KNOWN ) 
						active1StateOutputsLockIcon.SetLockState(SHARED_DEF_LOCKSTATE_KNOWN);

					// Copy lock settings to active state 2 outputs
					if ( active2StateOutputsLockIcon.GetLockState()!=SHARED_DEF_LOCKSTATE_KNOWN ) 
						active2StateOutputsLockIcon.SetLockState(SHARED_DEF_LOCKSTATE_KNOWN);
				}
				finally
				{
					m_OutputCountUnlockChangeInProgress = false;
				}
			}
		}
		
		//
		// Synchronization of the active state 2 enable lock with the active state 2 outputs
		//
		private void SyncEnableActive2StateLock()
		{
			if (!m_bInitialized) return; // ignore if we are not fully initialized yet
			// Set while SyncActive2ArrayLock locks the active state 2 outputs, so that change is
			// not taken as the outputs being released.
			if (m_EnableActive2StateUnlockChangeInProgress) return;
			
			// Active state 2 may stay enabled-locked only while its outputs are locked.
			if ( isTemplate && active2StateOutputsLockIcon.GetLockState()==SHARED_DEF_LOCKSTATE_UNKNOWN 
				 && enableStateActive2LockIcon.GetLockState()==SHARED_DEF_LOCKSTATE_KNOWN)
			{
				enableStateActive2LockIcon.SetLockState(SHARED_DEF_LOCKSTATE_UNKNOWN);
			}
		}
		
		/// <summary>
		/// Locking the active state 2 enable also locks the active state 2 outputs.
		/// </summary>
		private void SyncActive2ArrayLock()
		{
			if (!m_bInitialized) return; // ignore if we are not fully initialized yet
			
			if ( isTemplate && enableStateActive2LockIcon.GetLockState()==SHARED_DEF_LOCKSTATE_KNOWN )
			{
				m_EnableActive2StateUnlockChangeInProgress = true;
				try
				{
					if ( active2StateOutputsLockIcon.GetLockState()!=SHARED_DEF_LOCKSTATE_KNOWN ) 
						active2StateOutputsLockIcon.SetLockState(SHARED_DEF_LOCKSTATE_KNOWN);
				}
				finally
				{
					m_EnableActive2StateUnlockChangeInProgress = false;
				}
			}
		}
		
		//
		// Synchronization of the active state 2 and transition state enable locks
		//
		private void SyncEnableActive2AndTransitionStateLocks()
		{
			if (!m_bInitialized) return; // ignore if we are not fully initialized yet
			if (m_EnableActive2AndTransitionStateUnlockChangeInProgress) return;

			if ( isTemplate )
			{
				// This flag is set without try/finally, so an exception from SetLockState below
				// leaves it true and SyncInputCombinationsLocks keeps returning early.
				m_EnableActive2AndTransitionStateLockChangeInProgress = true;

				// Unlocking either the active state 2 outputs or the input combinations releases
				// both state enable locks.
				if ( active2StateOutputsLockIcon.GetLockState()==SHARED_DEF_LOCKSTATE_UNKNOWN ||
				     fieldInputToPVMapLockIcon.GetLockState()==SHARED_DEF_LOCKSTATE_UNKNOWN )
				{
					if( enableStateActive2LockIcon.GetLockState()==SHARED_DEF_LOCKSTATE_KNOWN)
						enableStateActive2LockIcon.SetLockState(SHARED_DEF_LOCKSTATE_UNKNOWN);
						
					if( enableStateTransitionLockIcon.GetLockState()==SHARED_DEF_LOCKSTATE_KNOWN)
						enableStateTransitionLockIcon.SetLockState(SHARED_DEF_LOCKSTATE_UNKNOWN);
				}
				m_EnableActive2AndTransitionStateLockChangeInProgress = false;
			}
		}

		private void SyncInputCombinationsLocks()
		{
			if (!m_bInitialized) return; // ignore if we are not fully initialized yet
			// Skipped while the enable locks are being released, so releasing them here cannot
			// trigger a re-lock of the input combinations.
			if (m_EnableActive2AndTransitionStateLockChangeInProgress) return;
			
			if ( isTemplate )
			{
				// If either state enable is locked, the input combinations must be locked too.
				if ( enableStateActive2LockIcon.GetLockState()==SHARED_DEF_LOCKSTATE_KNOWN ||
				     enableStateTransitionLockIcon.GetLockState()==SHARED_DEF_LOCKSTATE_KNOWN )
				{
					// Copy lock settings to input combinations
					if ( fieldInputToPVMapLockIcon.GetLockState()!=SHARED_DEF_LOCKSTATE_KNOWN ) 
						fieldInputToPVMapLockIcon.SetLockState(SHARED_DEF_LOCKSTATE_KNOWN);
				}
			}

		}

		private void statsEnabledCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			Active2StateChanged();
		}
		
		private void OnStateNameChanged(object sender, ArchestraEditorFramework.DataChangeEventArgs e)
		{
			// Changes raised before initialization are ignored, before the mapping combos are set
			// up.
			if (m_bInitialized)
			{
				// Reassigning Attribute on each mapping combo rebinds it, so its list reflects the
				// renamed states; all sixteen entries are rebound even if fewer inputs are in use.
				fieldInputToPVMap1ComboBox.Attribute = "FieldInputToPVMap[1]";
				fieldInputToPVMap2ComboBox.Attribute = "FieldInputToPVMap[2]";
				fieldInputToPVMap3ComboBox.Attribute = "FieldInputToPVMap[3]";
				fieldInputToPVMap4ComboBox.Attribute = "FieldInputToPVMap[4]";
				fieldInputToPVMap5ComboBox.Attribute = "FieldInputToPVMap[5]";
				fieldInputToPVMap6ComboBox.Attribute = "FieldInputToPVMap[6]";
				fieldInputToPVMap7ComboBox.Attribute = "FieldInputToPVMap[7]";
				fieldInputToPVMap8ComboBox.Attribute = "FieldInputToPVMap[8]";
				fieldInputToPVMap9ComboBox.Attribute = "FieldInputToPVMap[9]";
				fieldInputToPVMap10ComboBox.Attribute = "FieldInputToPVMap[10]";
				fieldInputToPVMap11ComboBox.Attribute = "FieldInputToPVMap[11]";
				fieldInputToPVMap12ComboBox.Attribute = "FieldInputToPVMap[12]";
				fieldInputToPVMap13ComboBox.Attribute = "FieldInputToPVMap[13]";
				fieldInputToPVMap14ComboBox.Attribute = "FieldInputToPVMap[14]";
				fieldInputToPVMap15ComboBox.Attribute = "FieldInputToPVMap[15]";
				fieldInputToPVMap16ComboBox.Attribute = "FieldInputToPVMap[16]";
			}
		}

	}
}
