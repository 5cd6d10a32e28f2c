using System;
using System.Windows.Forms ;
using System.Collections ;
using System.Collections.Specialized ;

using ElleLix.Diagnostics;

namespace ElleLix.Visualization.Synchronization
{
	//This is the meat of the assembly. This defines the Synchronization operations that are available.
	public interface ISyncFolder
	{
		ESyncErrorCode StartSyncOperation(string strMoniker, string strSourcePath, string strTargetPath, 
			string[] astrExcludedFiles, out string strErrorMessage);
		ESyncErrorCode CancelSyncOperation(string strMoniker, out string strErrorMessage);
		ESyncErrorCode AcknowledgeSyncCompletion(string strMoniker, out string strErrorMessage);
		ESyncOperationStatus GetSyncOperationStatus(string strMoniker, out string strErrorMessage);
		//Wait period, in milliseconds, between retries of a failed step.
		int RetryWaitPeriod {get; set;}
	}

	//This is the class used to refer to create instances of different folder synchornization algorithms.
	public class FolderSyncMgr : ISyncFolder
	{
		/// <summary>
		/// This is the default retry wait, 1000 ms, for the manager and for new synchronizers.
		/// Changing the manager's period affects only jobs created later.
		/// </summary>
		internal static int WAIT_PERIOD = 1000;
		private int							m_iRetryWaitPeriod = WAIT_PERIOD;
		private HybridDictionary			m_mapFolderSynchronizers	;

		//DEFAULT CONSTRUCTOR
		public FolderSyncMgr()
		{
			m_mapFolderSynchronizers = new HybridDictionary();
		}

		//== BEGIN: IMPLEMENTATION
		//Start the folder synchronization operation
		ESyncErrorCode ISyncFolder.StartSyncOperation(string strMoniker, string strSourcePath, string strTargetPath,
			string[] astrExcludedFiles, out string strErrorMessage)
		{
			ESyncErrorCode	eErrorCode = ESyncErrorCode.eSyncOperationInvalidParams;
			strErrorMessage = Strings.GetString("IDS_SYNCOP_INVALID_PARAMS");

			try
			{
				ElleLix.Diagnostics.Logger.LogTrace("StartSyncOperation: SourcePath - '" + strSourcePath + "', TargetPath - '" + strTargetPath + "'");
				// Source and target must differ, ignoring case. Equal paths give
				// eSyncOperationInvalidParams.
				if (Strings.IsValidString(strMoniker) && Strings.IsValidString(strSourcePath) && Strings.IsValidString(strTargetPath) && 
					string.Compare(strSourcePath, strTargetPath, true) != 0)
				{
					eErrorCode = ESyncErrorCode.eNoError;
					strErrorMessage = string.Empty;

					//use clr implemented hash tables.
					ISyncFolderInternal folderSyncer = m_mapFolderSynchronizers[strMoniker.ToUpper()] as ISyncFolderInternal;
					if (folderSyncer == null)
					{
						//We have no record of such a synchronization operation
						ISyncFolderInternal folderSyncer1 = new FolderSynchronizer(strMoniker, strSourcePath, 
							strTargetPath, astrExcludedFiles, m_iRetryWaitPeriod);
						eErrorCode = folderSyncer1.StartSyncOperation(out strErrorMessage);
						ElleLix.Diagnostics.Logger.LogTrace("StartSyncOperation:  folderSyncer is NULL and StartSyncOperation with return eCode - " + eErrorCode.ToString() + ", strErrorMessage - " + strErrorMessage + "'");
						//Now that we are aware of the sync operation, lets put it in our Hashtable
						if (eErrorCode == ESyncErrorCode.eNoError)
						{
							// A job is registered only if it started, so a failed start leaves no
							// entry behind.
							m_mapFolderSynchronizers[strMoniker.ToUpper()]= folderSyncer1;
						}
					}

					else
					{
						ESyncOperationStatus eOpStatus = folderSyncer.GetSyncOperationStatus(out strErrorMessage);
						ElleLix.Diagnostics.Logger.LogTrace("StartSyncOperation : SyncOperationStatus - " + eOpStatus.ToString() + "'");
						// Only an idle job may be restarted. A finished job must be acknowledged
						// first, which removes it, before a new start creates a fresh
						// synchronizer.
						if (folderSyncer.GetSyncOperationStatus(out strErrorMessage) == ESyncOperationStatus.eSyncIdle)
						{
							//Kicking off a new sync operation. Return ErrorCode from this function as "SyncStarted"
							eErrorCode = folderSyncer.StartSyncOperation(out strErrorMessage);
							ElleLix.Diagnostics.Logger.LogTrace("StartSyncOperation: StartSyncOperation with return eCode - " + eErrorCode.ToString() + ", strErrorMessage - " + strErrorMessage + "'");
						}
						else
						{
							eErrorCode = ESyncErrorCode.eSyncTransferNotCompleted;
							strErrorMessage = Strings.GetString("IDS_SYNCOP_NOT_COMPLETED");
							ElleLix.Diagnostics.Logger.LogTrace("StartSyncOperation: If SyncTransferNotCompleted - " + eErrorCode.ToString() + ", strErrorMessage - " + strErrorMessage + "'");
						}
					}
				}
			}
			catch (Exception exc)
			{
 				//ErrorCode = eSyncOperationFailed if this method throws exception
				strErrorMessage = exc.Message;
				ElleLix.Diagnostics.Logger.LogError(strErrorMessage + " : " + exc.StackTrace);
				eErrorCode = ESyncErrorCode.eSyncOperationFailed;
			}
			return eErrorCode;
		}

		//Cancel an already in-progress folder synchronization operation
		ESyncErrorCode ISyncFolder.CancelSyncOperation(string strMoniker, out string strErrorMessage)
		{
			ESyncErrorCode	eErrorCode = ESyncErrorCode.eSyncOperationInvalidParams;
			strErrorMessage = Strings.GetString("IDS_SYNCOP_INVALID_PARAMS");

			try
			{
				if (Strings.IsValidString(strMoniker))
				{
					ISyncFolderInternal folderSyncer = m_mapFolderSynchronizers[strMoniker.ToUpper()] as ISyncFolderInternal;
					//We dont have a record of the sync operation
					if ((folderSyncer == null) || (folderSyncer.GetSyncOperationStatus(out strErrorMessage) ==	 ESyncOperationStatus.eSyncIdle))
					{
						eErrorCode = ESyncErrorCode.eSyncOperationNotStarted;
						strErrorMessage = Strings.GetString("IDS_SYNCOP_NOT_STARTED");
					}
					else
					{
						eErrorCode = folderSyncer.CancelSyncOperation(out strErrorMessage);
						if (eErrorCode == ESyncErrorCode.eNoError)
						{
							//Since we have successfully cancelled the operation, lets get rid of the sync folder
							m_mapFolderSynchronizers.Remove(strMoniker.ToUpper());
						}
					}
				}
			}
			catch (Exception exc)
			{
 				//ErrorCode = eSyncOperationFailed if this method throws exception
				strErrorMessage = exc.Message;
				Logger.LogError(strErrorMessage + " : " + exc.StackTrace);
				eErrorCode = ESyncErrorCode.eSyncOperationFailed;
			}
			return eErrorCode;
		}

		//Call this method to AKK a complete folder synchronization operation
		ESyncErrorCode ISyncFolder.AcknowledgeSyncCompletion(string strMoniker, out string strErrorMessage)
		{
			ESyncErrorCode	eErrorCode = ESyncErrorCode.eSyncOperationInvalidParams;
			strErrorMessage = Strings.GetString("IDS_SYNCOP_INVALID_PARAMS");

			try
			{
				if (Strings.IsValidString(strMoniker))
				{
					ISyncFolderInternal folderSyncer = m_mapFolderSynchronizers[strMoniker.ToUpper()] as ISyncFolderInternal;
					//We dont have a record of the sync operation
					if (folderSyncer == null)
					{
						eErrorCode = ESyncErrorCode.eSyncOperationNotStarted;
						strErrorMessage = Strings.GetString("IDS_SYNCOP_NOT_STARTED");
					}
					//Make sure that the operation is ackowledged only if it is complete.
					else if (folderSyncer.GetSyncOperationStatus(out strErrorMessage) == ESyncOperationStatus.eSyncComplete	)
					{
						m_mapFolderSynchronizers.Remove(strMoniker.ToUpper());
						eErrorCode = ESyncErrorCode.eNoError;
						strErrorMessage = string.Empty;
					}
					else
					{
						eErrorCode = ESyncErrorCode.eSyncTransferNotCompleted;
						strErrorMessage = Strings.GetString("IDS_SYNCOP_NOT_COMPLETED");
					}
				}
			}
			catch (Exception exc)
			{
 				//ErrorCode = eSyncOperationFailed if this method throws exception
				strErrorMessage = exc.Message;
				Logger.LogError(strErrorMessage + " : " + exc.StackTrace);
				eErrorCode = ESyncErrorCode.eSyncOperationFailed;
			}
			return eErrorCode;
		}

		//Method that allows you to find the Status of a Folder synchronization operation
		ESyncOperationStatus ISyncFolder.GetSyncOperationStatus(string strMoniker, out string strErrorMessage)
		{
			// An unknown moniker reports idle with a not-started message. Only a null or empty
			// moniker gives eSyncUndefined.
			ESyncOperationStatus eOpStatus = ESyncOperationStatus.eSyncIdle;
			strErrorMessage = Strings.GetString("IDS_SYNCOP_NOT_STARTED");

			if (Strings.IsValidString(strMoniker))
			{
				ISyncFolderInternal folderSyncer = m_mapFolderSynchronizers[strMoniker.ToUpper()] as ISyncFolderInternal;
				if (folderSyncer != null)
				{
					eOpStatus = folderSyncer.GetSyncOperationStatus(out strErrorMessage);
				}
			}
			else
			{
				//Invalid moniker. Ask the client to set it right.
				eOpStatus = ESyncOperationStatus.eSyncUndefined;
				strErrorMessage = Strings.GetString("IDS_SYNCOP_INVALID_PARAMS");
			}
			return eOpStatus;
		}

		//Wait period, in milliseconds, between retries of a failed step.
		int ISyncFolder.RetryWaitPeriod
		{
			get {return m_iRetryWaitPeriod;}
			set {m_iRetryWaitPeriod = value;}
		}
		//== END: IMPLEMENTATION
	}
}
