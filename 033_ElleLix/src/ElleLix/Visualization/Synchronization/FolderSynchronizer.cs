using System;
using System.IO;
using System.Windows.Forms ;
using System.Collections ;
using ElleLix.Diagnostics;
using System.Reflection;

namespace ElleLix.Visualization.Synchronization
{
	//These error codes only have significance for the Interface that an Integrator will be using.
	public enum ESyncErrorCode
	{
		eNoError,
		eSyncOperationNotStarted,
		eSyncTransferNotCompleted,
		eSyncOperationAlreadyCancelled,
		eSyncOperationInvalidParams,
		eSyncOperationFailed,
		eUndefined,
		// The name 028 uses.
		NoSyncErrorSeen = eNoError
	}

	//These error codes have have significance for the Implementors of the ISyncFolder interface.
	internal interface ISyncFolderInternal
	{
		ESyncErrorCode	StartSyncOperation(out string strErrorMessage);
		ESyncErrorCode	CancelSyncOperation(out string strErrorMessage);
		ESyncOperationStatus GetSyncOperationStatus(out string strErrorMessage);
		//Wait period, in milliseconds, between retries of a failed step.
		int				RetryWaitPeriod {get; set;}
	}

	//The internal implementation of the folder synchronization algorithm.
	internal class FolderSynchronizer : ISyncFolderInternal
	{
		private int							m_iRetryWaitPeriod = FolderSyncMgr.WAIT_PERIOD;
		private string						m_strMoniker = string.Empty;
		private string						m_strSrcFolderPath = string.Empty;
		private string						m_strDestFolderPath = string.Empty;
		private string						m_strTempFolderPath = string.Empty;
		private string[]					m_astrExcludedFiles;
		private FolderDiff					m_FolderDiff;
		private SyncOperationInfo			m_SyncOperationInfo;

		//Internal constructor
		internal FolderSynchronizer(	string strMoniker,
			string strSrcPath, 
			string strDestPath,
			string[] astrExcludedFiles)
		{
			m_strMoniker = strMoniker;
			// Excluded names are upper-cased so that later comparisons ignore case, as Windows file
			// names do. Paths keep their case: a case-sensitive file system finds them only so.
			m_strSrcFolderPath = strSrcPath;
			m_strDestFolderPath = strDestPath;
			m_astrExcludedFiles = ToUpperStringArray(astrExcludedFiles);
			// The temp folder is named after the moniker, so two jobs with the same moniker share
			// one staging folder.
			m_strTempFolderPath = Path.Combine (Path.GetTempPath(), m_strMoniker) ;
			m_SyncOperationInfo = new SyncOperationInfo(ESyncOperationStatus.eSyncIdle)	;
			m_FolderDiff = new FolderDiff (m_strSrcFolderPath, m_strDestFolderPath, m_astrExcludedFiles);
		}

		//Constructor that also sets the retry wait period.
		internal FolderSynchronizer(string strMoniker,
			string strSrcPath, 
			string strDestPath,
			string[] astrExcludedFiles,
			int iRetryWaitPeriod) : this (strMoniker, strSrcPath, strDestPath, astrExcludedFiles)
		{
			m_iRetryWaitPeriod = iRetryWaitPeriod;
		}

		//IMPLEMENTATION
		ESyncErrorCode ISyncFolderInternal.StartSyncOperation(out string strErrorMessage)
		{
			Logger.LogTrace("Enter ISyncFolderInternal.StartSyncOperation") ;

			ESyncErrorCode eErrorCode = ESyncErrorCode.eNoError;
			strErrorMessage = string.Empty;

			//Start the operation using a delegate in another thread.
			MethodInvoker starter = new MethodInvoker(SynchronizeFolders);
			// The callback receives the invoker as its state so that it can call EndInvoke on the
			// same delegate.
			starter.BeginInvoke(new AsyncCallback(FolderSyncCompleteCallBack),starter) ;
			Logger.LogTrace("Exit ISyncFolderInternal.StartSyncOperation") ;
			// This always returns eNoError. A failure inside the sync shows up only through the
			// status and LastError.
			return eErrorCode;
		}
		//IMPLEMENTATION
		ESyncErrorCode ISyncFolderInternal.CancelSyncOperation (out string strErrorMessage)
		{
			Logger.LogTrace("Enter ISyncFolderInternal.CancelSyncOperation") ;
			ESyncErrorCode eErrorCode = ESyncErrorCode.eNoError;
			strErrorMessage = string.Empty;

			try
			{
				switch(OperationStatus)
				{
					case ESyncOperationStatus.eSyncTransferring:
					case ESyncOperationStatus.eSyncMerging:
						// Setting the request also sets the cancel flag on the diff, through the
						// OperationCancelStatus setter.
						OperationCancelStatus = ESyncOpCancelStatus.eSyncOpCancelRequested;
						//Make sure that the operation has been cancelled
						while( (OperationCancelStatus != ESyncOpCancelStatus.eSyncOpCancelComplete) 
							&& (OperationStatus != ESyncOperationStatus.eSyncComplete) && (OperationStatus != ESyncOperationStatus.eSyncIdle))
						{
							System.Threading.Thread.Sleep(m_iRetryWaitPeriod);
							Logger.LogTrace("Waiting for folder synchronization cancellation");
						}

						// The state is reset to idle only after the worker has stopped, so a new
						// start cannot overlap with the cancelled run.
						DeleteTempFolder();
						OperationCancelStatus = ESyncOpCancelStatus.eSyncOpNotCancelled;
						OperationStatus = ESyncOperationStatus.eSyncIdle;
						Logger.LogTrace("Folder synchronization cancelled sucessfully");
						break;
					// A finished job has nothing to cancel, so eNoError is returned and the caller
					// drops the job.
					case ESyncOperationStatus.eSyncComplete:
						break;
					default:
						eErrorCode = ESyncErrorCode.eSyncOperationNotStarted;
						strErrorMessage = Strings.GetString("IDS_SYNCOP_NOT_STARTED");
						break;
				}
			}
			catch (Exception exc)
			{
				//ErrorCode = eSyncOperationFailed if this method throws exception
				strErrorMessage = exc.Message + " : " + exc.StackTrace;
				Logger.LogError(strErrorMessage);
				eErrorCode = ESyncErrorCode.eSyncOperationFailed;
			}
 			Logger.LogTrace("Exit ISyncFolderInternal.CancelSyncOperation : " + strErrorMessage) ;
			return eErrorCode;
		}
		//IMPLEMENTATION
		ESyncOperationStatus ISyncFolderInternal.GetSyncOperationStatus(out string strErrorMessage)
		{
			return GetSyncOperationInfo(out strErrorMessage);
		}
		//IMPLEMENTATION
		int ISyncFolderInternal.RetryWaitPeriod
		{
			get {return m_iRetryWaitPeriod;}
			set {m_iRetryWaitPeriod = value;}
		}

		//Method to get the Sync operation status
		private ESyncOperationStatus GetSyncOperationInfo(out string strErrorMessage)
		{
			ESyncOperationStatus eOperationStatus = ESyncOperationStatus.eSyncIdle;
			// Locking on the info object keeps the status and error read as one consistent pair.
			lock (m_SyncOperationInfo)
			{
				eOperationStatus = m_SyncOperationInfo.OperationStatus;
				strErrorMessage = m_SyncOperationInfo.LastError;
			}
			return eOperationStatus;
		}

		//Method to set the Sync operation status
		private void SetSyncOperationInfo(ESyncOperationStatus eOpStatus, string strLastError)
		{
			lock (m_SyncOperationInfo)
			{
				m_SyncOperationInfo.OperationStatus = eOpStatus;
				// A null error is stored as an empty string, so callers never see null in the out
				// message.
				m_SyncOperationInfo.LastError = strLastError == null? string.Empty: strLastError;
			}
		}

		//Callback called when folder synchronization is complete
		private void FolderSyncCompleteCallBack(IAsyncResult asyncRes)
		{
			Logger.LogTrace("Enter FolderSyncCompleteCallBack") ;
			if (asyncRes != null)
			{
				try
				{
					MethodInvoker starter = (MethodInvoker)asyncRes.AsyncState;
					starter.EndInvoke(asyncRes);
					Logger.LogTrace("EndInvoke Called") ;
				}
				catch
				{
				}
			}
			Logger.LogTrace("Exit FolderSyncCompleteCallBack") ;
		}

		//Synchronizes destination folder with source folder
		private void SynchronizeFolders()
		{
			Logger.LogTrace("Enter SynchronizeFolders") ;
			try
			{
				//Set the start status
				SetSyncOperationInfo(ESyncOperationStatus.eSyncTransferring, string.Empty);
				//For the first time between the two folders this call is expensive.
				FindDiffgram();

				//Check if the operation is cancelled
				if (OperationCancelStatus == ESyncOpCancelStatus.eSyncOpCancelRequested)
				{
					OperationCancelStatus = ESyncOpCancelStatus.eSyncOpCancelComplete;
					return;
				}

				//Create temporary folder.
				//As subsequent calls to CopyModified files only consider those files that are not already present in the 
				//destination folder, it is imperative that we atleast copy the files that are in the source folder but not 
				//in the destination folder to the temporary folder.
				//This GUARANTEES that files which exist in destination folder but not in source folder will definitely be
				//deleted from the destination folder.
				CreateTempFolder();
				// The staging copy is taken from the source before the destination is touched. An
				// interruption here leaves the destination unchanged.
				SynchronizeTempFolder() ;
						
				//Check if the operation is cancelled
				if (OperationCancelStatus == ESyncOpCancelStatus.eSyncOpCancelRequested)
				{
					OperationCancelStatus = ESyncOpCancelStatus.eSyncOpCancelComplete;
					return;
				}

				//Update the state as we are almost ready to merge.
				SetSyncOperationInfo(ESyncOperationStatus.eSyncMerging, string.Empty);
				SynchronizeDestinationFolder();

				//Check if the operation is cancelled
				if (OperationCancelStatus == ESyncOpCancelStatus.eSyncOpCancelRequested)
				{
					OperationCancelStatus = ESyncOpCancelStatus.eSyncOpCancelComplete;
					return;
				}
				// If an exception is caught below, the status goes back to idle with the error
				// message in LastError, so the job can be started again.
				DeleteTempFolder();

				//Set completion status
				SetSyncOperationInfo(ESyncOperationStatus.eSyncComplete, string.Empty);
			}
			catch(Exception exc)
			{
				// The message is logged and the job goes back to idle, with the message kept in LastError.
				Logger.LogError("Exception caught in SynchronizeFolders method");
				Logger.LogError(exc.Message);
				SetSyncOperationInfo(ESyncOperationStatus.eSyncIdle, exc.Message);
			}
			Logger.LogTrace("Exit SynchronizeFolders") ;
		}

		//Converts to an upper string array
		private string[] ToUpperStringArray(string[] astr)
		{
			ArrayList arrStr = new ArrayList();
			if (astr != null)
			{
				foreach (string strTempStr in astr)
				{
					// Null and empty names are dropped. Example: {"a.txt", "", null} becomes
					// {"A.TXT"}.
					if (Strings.IsValidString(strTempStr))
					{
						arrStr.Add(strTempStr.ToUpper());
					}
				}
			}
			return  (string[]) arrStr.ToArray(typeof(string));
		}

		//Finds difference between source and destination folders.
		//This call is expensive the first time around.
		private void FindDiffgram()
		{
			bool bContinue = true;
			SetSyncOperationInfo(ESyncOperationStatus.eSyncTransferring, string.Empty);
			// This retries forever until the diff succeeds, waiting the retry period between
			// tries. The latest error stays visible through LastError. It does not check for
			// cancellation.
			while (bContinue)
			{
				try
				{
					DirectoryInfo srcDirInfo = new DirectoryInfo(m_strSrcFolderPath);
					DirectoryInfo destDirInfo = new DirectoryInfo(m_strDestFolderPath);
					//Diffgram is an internal class that analyzes the diff. between the two folders
					m_FolderDiff.FindDiffgram(srcDirInfo, destDirInfo);
					LastError = string.Empty;
					bContinue = false;
				}
				catch (Exception exc)
				{
					LastError = exc.Message;
				}
				if (bContinue)
				{
					System.Threading.Thread.Sleep(m_iRetryWaitPeriod);
				}
			}
		}

		//Creates temporary folder.
		//As subsequent calls to CopyModified files only consider those files that are not already present in the 
		//destination folder, it is imperative that we atleast copy the files that are in the source folder but not 
		//in the destination folder to the temporary folder.
		//This GUARANTEES that files which exist in destination folder but not in source folder will definitely be
		//deleted from the destination folder.
		private void CreateTempFolder()
		{
			try
			{
				// The folder is created only if missing. A leftover folder from an earlier run is
				// reused with its contents.
				if (Strings.IsValidString(m_strTempFolderPath) && !Directory.Exists(m_strTempFolderPath))
				{
					Directory.CreateDirectory(m_strTempFolderPath);
					Logger.LogTrace("Temporary folder created : " + m_strTempFolderPath);
				}
			}
			catch (Exception exc)
			{
				Logger.LogError("Exception caught when creating temporary folder : " + m_strTempFolderPath);
				Logger.LogError(exc.Message);
			}
		}

		//Deletes the temporary folder.
		private void DeleteTempFolder()
		{
			try
			{
				if (Strings.IsValidString(m_strTempFolderPath) && Directory.Exists(m_strTempFolderPath))
				{
					//first change the attributes of the directory. Otherwise the directory will not be deleted
					File.SetAttributes(m_strTempFolderPath,FileAttributes.Normal);
					DirectoryInfo dirInfo = new DirectoryInfo(m_strTempFolderPath);
					//Change the attributes of the files contained in this temp folder. Again to permit succesful deletion.
					foreach (FileInfo file in dirInfo.GetFiles())
					{
						// Only files at the top level have ReadOnly cleared. Files in subfolders
						// keep their attributes.
						file.Attributes &= ~FileAttributes.ReadOnly;
					}
					Directory.Delete(m_strTempFolderPath, true);
					Logger.LogTrace("Temporary folder deleted : " +  m_strTempFolderPath);
				}
			}
			catch (Exception exc)
			{
				// A failed cleanup is only a warning and does not stop the run.
				Logger.LogWarning("Exception caught when deleting temporary folder : " + m_strTempFolderPath);
				Logger.LogWarning(exc.Message);
			}
		}

		//Synchronizes temporary folder with source folder.
		//This MUST be done before synchronizing destination folder with temporary folder, else the app. could be
		//left in a bad state if the app. dies in the middle of this process.
		private void SynchronizeTempFolder()
		{
			CopyModifiedFiles(m_strSrcFolderPath, m_strTempFolderPath);
		}

		//Synchronizes destination folder with temporary folder.
		//This MUST be done only after synchronizing temporary folder with source folder, else the app. could be
		//left in a bad state if the app. dies in the middle of this process.
		private void SynchronizeDestinationFolder()
		{
			// Folders are synced before files, so each target folder exists before files are
			// copied into it.
			SyncUpFolders(m_strDestFolderPath);
			SyncUpFiles(m_strTempFolderPath, m_strDestFolderPath);
		}

		//Synchronizes folders in destination folders with folders in source folder.
		private void SyncUpFolders(string strDestFolderPath)
		{
			if (m_FolderDiff != null)
			{
				if (OperationCancelStatus == ESyncOpCancelStatus.eSyncOpNotCancelled)
				{
					// Deleting before creating lets a folder removed and then re-added start out
					// empty.
					DeleteFolders(strDestFolderPath);
					if (OperationCancelStatus == ESyncOpCancelStatus.eSyncOpNotCancelled)
					{
						CreateFolders(strDestFolderPath);
					}
				}
			}
		}

		//Synchronizes files in destination folders with files in source folder.
		private void SyncUpFiles(string strSrcFolderPath, string strDestFolderPath)
		{
			if (m_FolderDiff != null)
			{
				//Delete the files from destination folder
				if (OperationCancelStatus == ESyncOpCancelStatus.eSyncOpNotCancelled)
				{
					// Stale files are removed before the staged copies are brought in.
					DeleteFiles(strDestFolderPath);
					//Copy modified files
					if (OperationCancelStatus == ESyncOpCancelStatus.eSyncOpNotCancelled)
					{
						CopyModifiedFiles(strSrcFolderPath, strDestFolderPath);
					}
				}
			}
		}

		//Deletes all folders that do not exist in the source folder
		private void DeleteFolders(string strDestFolderPath)
		{
			if (m_FolderDiff != null)
			{
				int			iIndex = 0;
				string		strFolderPath;
				string[]	astrFolders = m_FolderDiff.DeletedFolders;
				// The index moves on only after a success. A path that keeps failing is retried
				// forever, waiting between tries, until a cancel is requested.
				while (iIndex < astrFolders.Length)
				{
					if (OperationCancelStatus != ESyncOpCancelStatus.eSyncOpNotCancelled)
					{
						return;
					}
					strFolderPath = astrFolders[iIndex];
					// The diff's folder entries are combined with the target root, so they are
					// treated as relative paths.
					bool bDeleted = DeleteFolder ( Path.Combine(strDestFolderPath, strFolderPath) );
					if (bDeleted)
					{
						iIndex += 1;
					}
					else
					{
						System.Threading.Thread.Sleep(m_iRetryWaitPeriod);
					}
				}
			}
		}

		//Creates all folders that do not exist in the destination folder
		private void CreateFolders(string strDestFolderPath)
		{
			if (m_FolderDiff != null)
			{
				int			iIndex = 0;
				string		strFolderPath;
				string[]	astrFolders = m_FolderDiff.CreatedFolders;
				while (iIndex < astrFolders.Length)
				{
					if (OperationCancelStatus != ESyncOpCancelStatus.eSyncOpNotCancelled)
					{
						return;
					}
					strFolderPath = astrFolders[iIndex];
					// CreateFolder deletes an existing folder first, so any content already in the
					// target folder is lost.
					bool bCreated = CreateFolder( Path.Combine(strDestFolderPath, strFolderPath) );
					if (bCreated)
					{
						iIndex += 1;
					}
					else
					{
						System.Threading.Thread.Sleep(m_iRetryWaitPeriod);
					}
				}
			}
		}

		//Deletes all files from the destination folder that do not exist in the source folder.
		private void DeleteFiles(string strDestFolderPath)
		{
			if (m_FolderDiff != null)
			{
				int			iIndex = 0;
				string		strFileName;
				string[]	astrFiles = m_FolderDiff.DeletedFiles;
				while (iIndex < astrFiles.Length)
				{
					if (OperationCancelStatus != ESyncOpCancelStatus.eSyncOpNotCancelled)
					{
						return;
					}
					strFileName = astrFiles[iIndex];
					bool bDeleted = DeleteFile( Path.Combine(strDestFolderPath, strFileName) );
					if (bDeleted)
					{
						iIndex += 1;
					}
					else
					{
						System.Threading.Thread.Sleep(m_iRetryWaitPeriod);
					}
				}
			}
		}

		//Copies the modified files from source folder to the destination folder.
		private void CopyModifiedFiles(string strSrcFolderPath, string strDestFolderPath)
		{
			if (m_FolderDiff != null)
			{
				int			iIndex = 0;
				string		strFileName;
				string		strSrcFileName;
				string		strDestFileName;
				// The same ModifiedFiles list is used both for source to temp and for temp to
				// destination, so each staged file goes out under the same relative name.
				string[]	astrFiles = m_FolderDiff.ModifiedFiles;
				while (iIndex < astrFiles.Length)
				{
					if (OperationCancelStatus != ESyncOpCancelStatus.eSyncOpNotCancelled)
					{
						return;
					}
					strFileName = astrFiles[iIndex];
					strSrcFileName = Path.Combine(strSrcFolderPath, strFileName);
					strDestFileName = Path.Combine(strDestFolderPath, strFileName);
					Logger.LogTrace("CopyModifiedFiles: Before copy file - Source - '" + strSrcFileName + "', Destination - '" + strDestFileName + "'");
					// A failed copy is retried without limit, like the other steps. Only a cancel
					// stops it.
					bool bCopied = CopyFile( strSrcFileName, strDestFileName) ;
					if (bCopied)
					{
						Logger.LogTrace("CopyModifiedFiles: After copy file - Source - '" + strSrcFileName + "', Destination - '" + strDestFileName + "'");
						iIndex += 1;
					}
					else
					{
						System.Threading.Thread.Sleep(m_iRetryWaitPeriod);
					}
				}
			}
		}

		//If the specified path exists deletes that folder else returns successfully
		private bool DeleteFolder(string strFolderPath)
		{
			bool bSuccess = false;
			try
			{
				if (Directory.Exists(strFolderPath))
				{
					//first change the attributes of the directory. Otherwise the directory will not be deleted
					File.SetAttributes(strFolderPath, FileAttributes.Normal);
					Directory.Delete(strFolderPath, true);
				}
				LastError = string.Empty;
				bSuccess = true;
			}
			catch (Exception exc)
			{
				LastError = exc.Message;
			}
			return bSuccess;
		}

		//If the specified path exists, deletes that folder and all the subfolders under it,
		//and then creates the folder. If it doesnt exist, bypasses the deletion and just creates the folder.
		private bool CreateFolder(string strFolderPath)
		{
			bool bSuccess = false;
			try
			{
				if (Directory.Exists(strFolderPath))
				{
					//first change the attributes of the directory. Otherwise the directory will not be deleted
					File.SetAttributes(strFolderPath, FileAttributes.Normal);
					Directory.Delete(strFolderPath, true);
				}
				Directory.CreateDirectory(strFolderPath);
				LastError = string.Empty;
				bSuccess = true;
			}
			catch (Exception exc)
			{
				LastError = exc.Message;
			}
			return bSuccess;
		}

		//If the file exists then deletes the file specified by the path.
		//If it doesnt, returns successfully.
		private bool DeleteFile(string strFileName)
		{
			bool bSuccess = false;
			try
			{
				if (File.Exists(strFileName))
				{
					//first change the attributes of the file. Otherwise the file will not be deleted
					File.SetAttributes(strFileName, FileAttributes.Normal);
					File.Delete(strFileName);
				}
				LastError = string.Empty;
				bSuccess = true;
			}
			catch (Exception exc)
			{
				LastError = exc.Message;
			}
			return bSuccess;
		}

		//If the destination file exists then copies the source file if the files are not identical.
		//Does not copy if the source does not exist or has invalid path.
		private bool CopyFile(string strSrcFileName, string strDestFileName)
		{
			bool bSuccess = false;
			try
			{
				FileInfo fi = new FileInfo(strDestFileName);
				//test if the destination folder exists. 
				if (!fi.Directory.Exists) 
				{
					//create the folder if it does not exist
					Directory.CreateDirectory(fi.Directory.FullName);
				}
				//now copy the files
				if (File.Exists(strDestFileName))
				{
					// An existing target is overwritten only when its content differs from the
					// source.
					if (!m_FolderDiff.AreFilesIdentical(strSrcFileName, strDestFileName))
					{
						//first change the attributes of the file. Otherwise a read-only file will not be overwritten
						File.SetAttributes(strDestFileName, FileAttributes.Normal);
						File.Copy (strSrcFileName,strDestFileName,true);
					}
				}
				else
				{
					File.Copy (strSrcFileName,strDestFileName);
				}
				LastError = string.Empty;
				bSuccess = true;
			}
			catch(Exception exc)
			{
				LastError = exc.Message;
			}
			return bSuccess;
		}
		//Helper property for lock synchronization
		private ESyncOperationStatus OperationStatus
		{
			get
			{
				ESyncOperationStatus eOperationStatus;
				lock (m_SyncOperationInfo)
				{
					eOperationStatus = m_SyncOperationInfo.OperationStatus;
				}
				return eOperationStatus;
			}
			set
			{
				lock (m_SyncOperationInfo)
				{
					m_SyncOperationInfo.OperationStatus = value;
				}
			}
		}

		//Helper property for lock synchronization
		private string LastError
		{
			get
			{
				string strLastError;
				lock (m_SyncOperationInfo)
				{
					strLastError = m_SyncOperationInfo.LastError;
				}
				return strLastError;
			}
			set
			{
				lock (m_SyncOperationInfo)
				{
					m_SyncOperationInfo.LastError = value;
				}
			}
		}

		//Helper property for lock synchronization
		private ESyncOpCancelStatus OperationCancelStatus
		{
			get
			{
				ESyncOpCancelStatus eOperationCancelStatus = ESyncOpCancelStatus.eSyncOpNotCancelled;
				lock (m_SyncOperationInfo)
				{
					eOperationCancelStatus = m_SyncOperationInfo.OperationCancelStatus;
				}
				return eOperationCancelStatus;
			}
			set
			{
				lock (m_SyncOperationInfo)
				{
					m_SyncOperationInfo.OperationCancelStatus = value;
					//Set the corresponding cancel flag on the diffgram as well
					m_FolderDiff.OperationCancelled = value != ESyncOpCancelStatus.eSyncOpNotCancelled ;
				}
			}
		}
	}
}
