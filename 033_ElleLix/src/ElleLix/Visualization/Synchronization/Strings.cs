using System.Reflection;
using System.Resources;


using ElleLix.Diagnostics ;

namespace ElleLix.Visualization.Synchronization
{
	//The different states in which the FolderSyncOp can be.
	public enum ESyncOperationStatus
	{
		/// <summary>
		/// The order is the normal job life cycle, idle to complete. eSyncUndefined is returned
		/// only for an invalid moniker.
		/// </summary>
		eSyncIdle,
		eSyncTransferring,			
		eSyncMerging,
		eSyncComplete,
		eSyncUndefined,
		// The names 028 uses.
		SyncOperationNotInProgress = eSyncIdle,
		SyncOperationCompletedSuccessfully = eSyncComplete
	}

	//The different states in which a FolderSyncOp can be w.r.t User Cancellation
	internal enum ESyncOpCancelStatus
	{
		//User has not cancelled a folder synchornization operation
		eSyncOpNotCancelled,
		//User requested for cancellation. This State Flag is a trigger to make sync operations cancel
		eSyncOpCancelRequested,			
		//The running sync operation has cancelled succesfully. Folder contents are indeterminate.
		eSyncOpCancelComplete
	}

	//This class host functionality used to determine the current state of a folder synchronization operation.
	internal class SyncOperationInfo
	{
		private		ESyncOpCancelStatus	m_eSyncOpCancelStatus;
		private		ESyncOperationStatus	m_eSyncOperationStatus;
		private		string				m_strLastError = string.Empty;

		//DEFAULT CTOR
		internal SyncOperationInfo()
		{
		}

		//CTOR: requires OperationStatus
		internal SyncOperationInfo(ESyncOperationStatus eOpStatus)
		{
			m_eSyncOperationStatus = eOpStatus;
		}

		internal ESyncOperationStatus OperationStatus
		{
			get {return m_eSyncOperationStatus;}
			set {m_eSyncOperationStatus = value;}
		}

		internal string LastError
		{
			get {return m_strLastError;}
			set {m_strLastError = value;}
		}

		internal ESyncOpCancelStatus OperationCancelStatus
		{
			get {return m_eSyncOpCancelStatus;}
			set {m_eSyncOpCancelStatus = value;}
		}

		/// <summary>
		/// This resets the object to the same state as a new idle instance.
		/// </summary>
		internal void ClearOperationInfo()
		{
			m_eSyncOpCancelStatus = ESyncOpCancelStatus.eSyncOpNotCancelled;
			m_eSyncOperationStatus= ESyncOperationStatus.eSyncIdle;	 
			m_strLastError = string.Empty;
		}
	}

	//Helper class serving the ResourceManager for the Strings.
	internal sealed class Strings
	{
		//Resources manager
		private static ResourceManager m_resources = new ResourceManager("ElleLix.Visualization.Synchronization.Strings",
			Assembly.GetExecutingAssembly());

		internal Strings(){}

		//Gets the string corresponding to the passed in key.
		internal static string GetString(string str)
		{
			// A key that is not found returns null, so callers can receive null as an error
			// message.
			return m_resources.GetString(str);
		}

		//Checks the validity of the string.
		internal static bool IsValidString(string str)
		{
			// Null and empty strings are both rejected. A string of only spaces still passes.
			return (str != null && str != string.Empty);
		}
	}
}
