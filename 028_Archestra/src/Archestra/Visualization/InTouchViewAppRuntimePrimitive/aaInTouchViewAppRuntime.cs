/*
 * Keeps a local copy of an application folder in step with a folder on a repository share, reports
 * the progress of that copy through attributes, and decides whether the application may be
 * undeployed. Initialize stores the site. Startup then resolves the tag name, the share and
 * destination paths and the system connection, and adds the destination to a machine-wide app list
 * ini. SetHandler either arms a sync (attribute 105) or handles an undeploy request (attribute
 * 104). On each scan Execute starts an armed sync, publishes its status, marks a completed sync
 * and writes a completion notice to GR.FileTransferCompleted, whose result arrives in
 * OnSetAttributeResult. The fields m_FileSyncNeeded, m_FsmFileIsOld and m_GRNotificationState
 * carry this cycle across those calls.
 */
using System;
using System.Linq;
using System.Text;
using ArchestrA.Core;
using Microsoft.Win32;
using ArchestrA.MessageExchange;
using ArchestrA.Security;
using System.Resources;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Transactions;
using ElleLix.Diagnostics;
using ViewCommonRuntimeLib;
using ElleLix.Visualization.Synchronization;
using ArchestrA.MessageExchange.Internal;

namespace Archestra.Visualization.InTouchViewAppRuntimePrimitive
{
    /// <summary>
    /// AutoDual with the fixed ProgId and Guid exposes this class's public members to COM clients
    /// through a dual interface, so the hosting platform can create it by that ProgId.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("ArchestrA.InTouchViewAppRuntime.1")]
    [Guid("2D64A648-6F02-44F7-A8EC-0936C6D199DC")]

    // Instance C# class implementing the primitive
    public class aaInTouchViewAppRuntime
        : IDisposable, IPrimitiveRuntime, IPrimitiveDeployment2, IMxCallback
    {
        #region Constructors and Destructors

        /// <summary>
        /// Raw kernel32 import. The rest of the class calls the wrapper of the same name below,
        /// which falls back when this import cannot be resolved.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        static extern bool WritePrivateProfileStringNative(string Section, string KeyName, string Value, string FileName);

        /// <summary>
        /// Raw import that copies at most nSize minus one characters into lpReturnedString. It
        /// copies lpDefault when the key is absent.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        static extern uint GetPrivateProfileStringNative(string lpAppName, string lpKeyName, string lpDefault, System.Text.StringBuilder lpReturnedString, uint nSize, string lpFileName);

        // Where kernel32 is not there, the profile stand-in (stubs/WindowsApi) does its work.
        static bool WritePrivateProfileString(string Section, string KeyName, string Value, string FileName)
        {
            // Only DllNotFoundException and EntryPointNotFoundException switch the call to
            // WindowsApi.PrivateProfile with the same arguments. Any other exception from the
            // native call reaches the caller unchanged.
            try
            {
                return WritePrivateProfileStringNative(Section, KeyName, Value, FileName);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                return WindowsApi.PrivateProfile.WritePrivateProfileString(Section, KeyName, Value, FileName);
            }
        }

        /// <summary>
        /// Same rule as the writer: the read goes to WindowsApi.PrivateProfile only when kernel32
        /// or its entry point cannot be loaded.
        /// </summary>
        static uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, System.Text.StringBuilder lpReturnedString, uint nSize, string lpFileName)
        {
            try
            {
                return GetPrivateProfileStringNative(lpAppName, lpKeyName, lpDefault, lpReturnedString, nSize, lpFileName);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                return WindowsApi.PrivateProfile.GetPrivateProfileString(lpAppName, lpKeyName, lpDefault, lpReturnedString, nSize, lpFileName);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public aaInTouchViewAppRuntime()
            : base()
        {
            // The identity name is set before the first trace, so every log line from this
            // instance carries it.
            Logger.LogSetIdentityName("InTouchViewAppRuntimePrimitive");
            Logger.LogTrace("InTouchViewAppRuntime Contructor");
            
            // This COM object is held until Dispose, which releases it by driving its reference
            // count to zero.
            m_VEUtil = new ElleLix.Visualization.SystemInterop.ViewEngineUtilityClass();
            m_Site2 = null;
            m_Site = null;
            // The cookie returned here is what LogCustomMessage passes back to Logger.LogCustom.
            // m_bLogCustom starts true, and Execute turns it off once a completion notice has been
            // delivered, so the per-scan deploy-status lines stop after the first delivery.
            m_customLogCookie = Logger.LogRegisterCustomFlag("DeployStatus");
            m_bLogCustom = true;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        /// 
        ~aaInTouchViewAppRuntime()
        {
            // Runs only when Dispose was never called, because Dispose suppresses finalization.
            // Writing the warning is its only effect.
            Logger.LogWarning(GetType().FullName + " instance not properly disposed");
        }
        #endregion Constructors and Destructors

        #region Member Variables

        /// <summary>
        /// Primitive id used by GetProxyAttribute and SetProxyAttribute. The other helpers address
        /// primitive 100 or, for common attributes, primitive 2.
        /// </summary>
        private const int ProxyPrimitiveID = 101;
        /// <summary>
        /// Same site object as m_Site, but cast to the newer interface; it is null when the site
        /// does not implement that interface. Startup and OkToUndeploy cast this field to the
        /// internal site interface.
        /// </summary>
        private IPrimitiveRuntimeSite2 m_Site2;
        private IPrimitiveRuntimeSite m_Site;
        private ElleLix.Visualization.SystemInterop.IViewEngineUtility m_VEUtil;
        private tagPlatformRegistrationInformation m_platformInfo;
        private tagClusterRegistrationInformation m_clusterInfo;
        private short m_primitiveId;
        /// <summary>
        /// Equal to the tag name after Startup. It keys every folder synchronizer operation and
        /// forms the semaphore name tested in AssociatedViewIsRunning.
        /// </summary>
        private string m_SynchronizationMoniker;
        private string m_DestinationFolder;
        /// <summary>
        /// Created with the instance. Execute starts, queries and cancels operations on it,
        /// SetHandler cancels a running one before undeploy, and OnSetAttributeResult acknowledges
        /// completion on it.
        /// </summary>
        private ISyncFolder m_FolderSynchronizer = new FolderSyncMgr();
        /// <summary>
        /// Set by SetHandler when attribute 105 receives true in a security-test call. Execute
        /// clears it only after the share exists and a sync has been started, so a request made
        /// while the share is missing stays pending.
        /// </summary>
        private bool m_FileSyncNeeded;
        /// <summary>
        /// True only after a startup with context S_FRESH. The first completed sync writes it as
        /// "1" into the destination's ini file and then clears it, so later syncs write "0".
        /// </summary>
        private bool m_IsInitialDeployment;
        /// <summary>
        /// Set when a sync starts and cleared once the marker file and ini keys have been written.
        /// That work therefore happens once per started sync, even though Execute sees the
        /// completed status on many scans.
        /// </summary>
        private bool m_FsmFileIsOld;
        private string m_GRSharePath;
        private string m_Tagname;
        private IMxSystemConnection m_mxConnection;
        /// <summary>
        /// Handle returned by SystemRegisterReference in Startup. OnSetAttributeResult matches
        /// callbacks against it, and Shutdown unregisters it.
        /// </summary>
        private int m_GRFileTransferCompletedHandle;
        /// <summary>
        /// Starts one day in the past, so the first Execute with a pending sync passes the
        /// ten-second throttle at once.
        /// </summary>
        private DateTime m_LastTimeShareChecked = DateTime.Now - TimeSpan.FromDays(1);
        private ISecurityChecker m_securityChecker;
        /// <summary>
        /// Moves from Idle to InProgress when Execute writes the completion notice. It then returns
        /// to Idle on a failed write or becomes Delivered on success, and Execute writes only from
        /// Idle.
        /// </summary>
        private GRNotificationState m_GRNotificationState;
        private int m_customLogCookie;
        private bool m_bLogCustom;
        /// <summary>
        /// DateTime.MaxValue means no reconnect is scheduled. MonitorInTouchConnection reassigns it
        /// on every call.
        /// </summary>
        private DateTime NextReconnectionAttemptTime = DateTime.MaxValue;
        /// <summary>
        /// Whether the viewer was running on the previous scan, used to tell a viewer that has just
        /// started from one that was already running.
        /// </summary>
        private bool LastViewIsRunning;

        #endregion Member Variables

        #region InTouchProeproties

        /// <summary>
        /// Reads the RootPath value under HKLM SOFTWARE\Archestra\Framework and returns an empty
        /// string when the key is absent. If the key exists without that value, GetValue returns
        /// null and ToString throws NullReferenceException to the caller.
        /// </summary>
        private string RootPath
        {
            get
            {
                string rootPath = "";
                // With an empty root, Startup's Path.Combine yields ViewApps plus the tag name,
                // and GetFullPath then resolves that relative path against the process current
                // directory.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Archestra\Framework", true);
                if (key != null)
                {
                    rootPath = key.GetValue("RootPath").ToString();
                    key.Close();
                }
                return rootPath;
            }

        }

        #endregion InTouchProperties

        #region InTouch methods

        /// <summary>
        /// Allows undeploy only when no viewer for this tag is running. On the normal path it also
        /// publishes the allow or deny decision through the site's system set-out value before
        /// returning it. On any exception it returns false and fills pStatus with a software-error
        /// category and the view-in-use cancel detail.
        /// </summary>
        bool OkToUndeploy(ref MxStatus pStatus)
        {
            Logger.LogTrace("OkToUndeploy called");

            try
            {
                bool ItIsOkToUndeploy = !AssociatedViewIsRunning;

                Logger.LogTrace("AssociatedViewIsRunning = " + !ItIsOkToUndeploy);

                // supported in ArchestrA.Framework v1.1+
                IInternalPrimitiveRuntimeSite internalSite = (IInternalPrimitiveRuntimeSite)m_Site2;

                // The cast throws InvalidCastException when the site lacks the internal interface.
                // That lands in the catch below, which denies the undeploy.
                IMxValue mxValueOut = internalSite.GetSystemSetOutMxValue();

                Logger.LogTrace("GetSystemSetOutMxValue succeeded");

                byte[] tempArray = null;

                // Payload layout: a 4-byte little-endian response code followed by BinaryWriter's
                // length-prefixed empty string, which is a single zero byte. A deny therefore
                // becomes five bytes: the code's four bytes, then 0x00.
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms);

                if (ms != null && bw != null)
                {
                    ViewAppUndeployResponseType iReqResType = ItIsOkToUndeploy ? ViewAppUndeployResponseType.ViewAppUndeployResponseTypeAllow : ViewAppUndeployResponseType.ViewAppUndeployResponseTypeDeny;

                    bw.Write((Int32)iReqResType);
                    bw.Write("");
                }

                // ToArray is taken before either the stream or the writer is closed, so the
                // published buffer holds both writes.
                tempArray = ms.ToArray();

                // The buffer goes into the out value as a custom struct carrying the 255 tag byte.
                mxValueOut.PutCustomStructVB((byte)255, ref tempArray);

                ms.SetLength(0);
                ms.Close();
                ms = null;

                bw.Close();

                //
                //the undeploy has been rejected or not
                //
                return ItIsOkToUndeploy;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex.Source + ": " + ex.Message);
                pStatus.success = 0;
                pStatus.Category = MxStatusCategory.MxCategorySoftwareError;
                pStatus.detail = (int)MxErrorStatus.mxErrStatusCancelDeployViewInUseMxStatusDetail;
                return false;
            }
        }

        #endregion InTouch methods

        #region aaFSApps helper methods
        /// <summary>
        /// Reads the key "App" plus the index zero-padded to five digits; index 12 reads App00012.
        /// A missing key gives an empty string, and a value longer than 999 characters is cut to
        /// fit the 1000-character buffer.
        /// </summary>
        private static string ManagedAppPath(string AppListIniPath, int index)
        {
            StringBuilder temp = new StringBuilder(1000);
            string row = string.Concat("App", string.Format("{0:D5}",index));
            GetPrivateProfileString("InTouch", row, "", temp, 1000, AppListIniPath);
            return temp.ToString();
        }

        /// <summary>
        /// Reads AppCount with default "0", so a missing file or key yields 0. Text that is not an
        /// integer makes Convert.ToInt32 throw FormatException to the caller.
        /// </summary>
        private static int NumberOfManagedAppsInList()
        {
            string AppListIniPath = AppListPath();

            StringBuilder temp = new StringBuilder(100);
            GetPrivateProfileString("InTouch", "AppCount", "0", temp, 100, AppListIniPath);
            return Convert.ToInt32(temp.ToString());
        }

        /// <summary>
        /// The list lives under the machine-wide common application data folder, so every process
        /// on the node reads and writes the same file.
        /// </summary>
        private static string AppListPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Wonderware\InTouch\applist.ini";
        }

        /// <summary>
        /// Appends m_DestinationFolder as the new last entry unless an existing entry matches it.
        /// With AppCount 3, entries App00000 to App00002 exist, so the new one is written as
        /// App00003 and AppCount becomes 4. A duplicate leaves the file unchanged.
        /// </summary>
        private void AddFileToAppManagerList()
        {
            string AppListIniPath = AppListPath();
            int NumberOfManagedApps = NumberOfManagedAppsInList();

            bool AppIsAlreadyInList = false;
            for (int i = 0; i < NumberOfManagedApps; i++)
            {
                // Both sides are upper-cased, so paths that differ only in letter case count as
                // the same folder.
                if (ManagedAppPath(AppListIniPath, i).ToUpper() == m_DestinationFolder.ToUpper())
                {
                    AppIsAlreadyInList = true;
                    break;
                }
            }
            
            // add if not already in list
            if (!AppIsAlreadyInList)
            {
                // The new count is written first. The entry key uses the old count, which is the
                // first free zero-based slot.
                WritePrivateProfileString("InTouch", "AppCount", Convert.ToString(NumberOfManagedApps + 1), AppListIniPath);
                WritePrivateProfileString("InTouch", "App" + String.Format("{0:D5}", NumberOfManagedApps), m_DestinationFolder, AppListIniPath);
            }
        }

        /// <summary>
        /// Rewrites the list without any entry matching m_DestinationFolder (ignoring case) and
        /// compacts the rest to contiguous indexes. Entries A, B, C with B removed become App00000
        /// = A, App00001 = C and AppCount 2. Every match is dropped, not only the first.
        /// </summary>
        private void RemoveFileFromAppManagerList()
        {
            string AppListIniPath = AppListPath();
            int NumberOfManagedApps = NumberOfManagedAppsInList();
            // Sized to the old count, which bounds how many entries can be kept.
            string[] tempArray = new string[NumberOfManagedApps];

            // store all the list and place these in a temp array...
            // excluding the current app that needs to be removed.
            int ciNewNumManagedApps = 0;
            for (int i = 0; i < NumberOfManagedApps; i++)
            {
                string AppInIni = ManagedAppPath(AppListIniPath, i);
                if (AppInIni.ToUpper() != m_DestinationFolder.ToUpper())
                {
                    // ciNewNumManagedApps both counts the kept entries and indexes the next free
                    // slot, so kept entries keep their original relative order.
                    tempArray[ciNewNumManagedApps++] = AppInIni;
                }
            }
            // Now remove all the entries...
            RemoveAllFilesFromAppManagerList();
            // Then start again with just the relevant array inside...
            for (int i = 0; i < ciNewNumManagedApps; i++)
            {
                // Renumbering from zero keeps the indexes contiguous, and the readers here depend
                // on that because they scan 0 to AppCount minus one.
                WritePrivateProfileString("InTouch", "App" + String.Format("{0:D5}", i), tempArray[i], AppListIniPath);
            }
            // The count is written last, after the entries it describes.
            WritePrivateProfileString("InTouch", "AppCount", ciNewNumManagedApps.ToString(), AppListIniPath);
        }

        /// <summary>
        /// Deletes every key from App00000 up to AppCount minus one by writing a null value, which
        /// the profile API treats as deleting the key, then resets AppCount to 0. Keys beyond the
        /// stored count are left as they are.
        /// </summary>
        private void RemoveAllFilesFromAppManagerList()
        {
            string AppListIniPath = AppListPath();
            int NumberOfManagedApps = NumberOfManagedAppsInList();
            for (int i = 0; i < NumberOfManagedApps; i++)
            {
                WritePrivateProfileString("InTouch", "App" + String.Format("{0:D5}", i), null/*void string*/, AppListIniPath);
            }
            WritePrivateProfileString("InTouch", "AppCount", "0", AppListIniPath);
        }

        #endregion aaFSApps helper methods

        #region IPrimitiveRuntime Members

        /// <summary>
        /// Runs on every scan. It first serves a pending sync request, then publishes the
        /// synchronizer's status, handles a successful completion, and finally checks the viewer
        /// connection. Any exception is logged with its stack trace and ends the scan, so a pending
        /// request that had not yet started stays set and is tried again next scan.
        /// </summary>
        public void Execute()
        {
            try
            {
            // Intouch is always the source of file synchronization.  If one is going to be done
                // do it when the platform notifies us we are about to deploy the application
                if (m_FileSyncNeeded)
                {
                    Logger.LogTrace("synchronization Needed for ITViewApp");
                    // See if we're in the middle of a sync operation. If we are, cancel it.
                    ESyncOperationStatus syncOperationStatus = new ESyncOperationStatus();
                    string errorMessage;
                    // The status is fetched first so that a running operation under this moniker
                    // is cancelled before a new one starts. The error text is only logged here.
                    syncOperationStatus = m_FolderSynchronizer.GetSyncOperationStatus(m_SynchronizationMoniker, out errorMessage);
                    Logger.LogTrace("Execute:SyncOperationStatus - " + syncOperationStatus.ToString() + "'");
                    LogCustomMessage(string.Format("Execute:GetSyncOperationStatus when FileSync is needed: ErrorMessage = {0}", errorMessage));
                    if (syncOperationStatus != ESyncOperationStatus.SyncOperationNotInProgress)
                    {
                        m_FolderSynchronizer.CancelSyncOperation(m_SynchronizationMoniker, out errorMessage);
                        if (errorMessage != "")
                        {
                            Logger.LogWarning("CancelSyncOperation error: " + errorMessage);
                        }
                    }

                    // only if share checking time is required -- then we can check if need to begin sync
                    if (DateTime.Now - m_LastTimeShareChecked >= TimeSpan.FromSeconds(10))
                    {
                        // The timestamp is updated before the share test, so while the share is
                        // unreachable it is probed only once every ten seconds, and
                        // m_FileSyncNeeded stays true until a probe finds it.
                        m_LastTimeShareChecked = DateTime.Now;
                        if (System.IO.Directory.Exists(m_GRSharePath))
                        {
                            // The local destination is created on demand before the sync writes
                            // into it.
                            if (!System.IO.Directory.Exists(m_DestinationFolder))
                                System.IO.Directory.CreateDirectory(m_DestinationFolder);

                            // The share connection is added without an explicit user name or
                            // password. A non-zero result is only logged, and the sync is started
                            // anyway.
                            int iStatus = 0;
                            NetResource nr = new NetResource();
                            nr.dwType = 1;//RESOURCETYPE_DISK
                            nr.lpLocalName = string.Empty;
                            nr.lpRemoteName = m_GRSharePath;
                            nr.lpProvider = null;
                            string lpPassword = null;
                            string lpUsername = null;

                            iStatus = WNetWrapper.WNetAddConnection2(ref nr, lpPassword, lpUsername, 1);
                            if (iStatus == 0)
                            {
                                Logger.LogTrace("Added Connection to Share " + m_GRSharePath);
                            }
                            else
                            {
                                Logger.LogWarning("Add Connection to Share error {0} connecting to the specified share : " + iStatus + m_GRSharePath);
                            }
                            
                            //include extensions retentiv.[x,d,a,s,h,t], linkdefs.ini, tbox.ini, wm.ini, itocx.cfg, bk*, wvw, lgh, idx, log, lok
                            string[] includedExtensionsForSync = { "retentiv.x", "appchngd.fsm", "retentiv.d", "retentiv.a", "retentiv.s", "retentiv.h", "retentiv.t", "linkdefs.ini", "tbox.ini", "wm.ini", "itocx.cfg", "bk", "wvw", "lgh", "idx", "log", "lok", "fsm", "wbk", "cbk", "dbk", "gbk", "nbk", "SSD_", "MappingTable.aaBak" };
                            
                            // The list mixes full file names and name fragments; how each entry is
                            // matched is up to the synchronizer. The returned error text surfaces
                            // through the status query further down.
                            m_FolderSynchronizer.StartSyncOperation(m_SynchronizationMoniker, m_GRSharePath, m_DestinationFolder, includedExtensionsForSync, out errorMessage);
                            Logger.LogTrace("StartSyncOperation started");
                            // After a start, the notification state goes back to Idle so a fresh
                            // notice can be sent. m_FsmFileIsOld is set so the marker file is
                            // rewritten once, and the request is cleared.
                            m_GRNotificationState = GRNotificationState.Idle;
                            m_FsmFileIsOld = true;
                            m_FileSyncNeeded = false;
                        }
                    }
                }

                // Get the status of the last file synchronization operation
                // Use this status to update the appropriate attributes in the GR
                ESyncOperationStatus status = new ESyncOperationStatus();
                string statusErrorMessage;
                // This query runs every scan, whether or not a sync was started on this scan.
                status = m_FolderSynchronizer.GetSyncOperationStatus(m_SynchronizationMoniker, out statusErrorMessage);
                if (m_bLogCustom) LogCustomMessage(string.Format("Execute:GetSyncOperationStatus: ErrorMessage = {0}, SyncOperationStatus = {1}", statusErrorMessage, status.ToString()));
                // Attribute 106 receives the error text and attribute 102 the in-progress flag,
                // both on primitive 100, so these attributes follow the synchronizer's state scan
                // by scan.
                SetAttribute(106, statusErrorMessage);

                // Every status other than not-in-progress counts as in progress, including the
                // completed-successfully status.
                bool syncOpInProgess = !(status == ESyncOperationStatus.SyncOperationNotInProgress);
                SetAttribute(102, syncOpInProgess);
                if (syncOpInProgess) Logger.LogTrace("SyncOperationStatus: " + status.ToString());

                bool fileTransferCompleted = status == ESyncOperationStatus.SyncOperationCompletedSuccessfully;
                if (m_bLogCustom) LogCustomMessage(string.Format("Execute:Preparing for setting FileTransferCompleted to GR: TransferCompleted = {0}, GR Notification State = {1}", fileTransferCompleted.ToString(), m_GRNotificationState.ToString()));
                // Custom logging stops for good on the first scan that finds the notice delivered;
                // the lines for this scan have already been written above.
                if (m_bLogCustom && (m_GRNotificationState == GRNotificationState.Delivered))
                    m_bLogCustom = false;

                if (fileTransferCompleted)
                {
                    // Runs once per started sync. The marker file appchngd.fsm is deleted and
                    // recreated empty, and three keys in the destination folder's ini file record
                    // the managed flag, the master path and whether this is the first deployment
                    // since a fresh start.
                    if (m_FsmFileIsOld)
                    {
                        if (System.IO.File.Exists(System.IO.Path.Combine(m_DestinationFolder, "appchngd.fsm")))
                        {
                            System.IO.File.Delete(System.IO.Path.Combine(m_DestinationFolder, "appchngd.fsm"));
                        }

                        // The using block only creates and closes the file, so the marker is
                        // always zero bytes long.
                        using (System.IO.File.CreateText(System.IO.Path.Combine(m_DestinationFolder, "appchngd.fsm")))
                        {
                        }

                        WritePrivateProfileString("InTouch", "IdeManagedApp", "2", m_DestinationFolder + @"\INTOUCH.INI");
                        WritePrivateProfileString("InTouch", "IdeManagedAppMasterPath", m_DestinationFolder, m_DestinationFolder + @"\INTOUCH.INI");
                        WritePrivateProfileString("InTouch", "IdeManagedInitialDeployment", (m_IsInitialDeployment ? "1" : "0"), m_DestinationFolder + @"\INTOUCH.INI");
                        m_IsInitialDeployment = false;

                        m_FsmFileIsOld = false;
                    }
                    // Writes only from Idle. While a write is InProgress, or after it has been
                    // Delivered, nothing is sent; a failed write returns the state to Idle and is
                    // retried on the next scan that still sees a completed sync.
                    if (m_GRNotificationState == GRNotificationState.Idle)
                    {
                        // Only set the GR if our previous set has completed
                        IMxValue pMxValueIn = new MxValueClass();
                        // Element 1 receives the tag name and element 2 the platform name;
                        // tempValue is refilled with PutString before each PutElement call.
                        IMxValue tempValue = new MxValueClass();

                        tempValue.PutString(m_Tagname);
                        pMxValueIn.PutElement(1, tempValue);
                        tempValue.PutString(m_platformInfo.platformName);
                        pMxValueIn.PutElement(2, tempValue);

                        Logger.LogInfo("Writing to GR.FileTransferCompleted");
                        // The state becomes InProgress before the write is issued, so a result
                        // that OnSetAttributeResult reports during or after the call is not
                        // overwritten by this assignment.
                        m_GRNotificationState = GRNotificationState.InProgress;
                        // Passing this instance as the callback routes the write result to
                        // OnSetAttributeResult.
                        m_mxConnection.SystemSetAttribute(m_GRFileTransferCompletedHandle, pMxValueIn, (IMxCallback)this);
                    }

                    // so that the same share can be used no matter on which node it is...
                    #region Disconnect from the Share
                    int iStatus = 0;
                    NetResource nr = new NetResource();
                    string computerName = System.Environment.MachineName;
                    nr.dwType = 1;//RESOURCETYPE_DISK
                    nr.lpLocalName = string.Empty;
                    nr.lpRemoteName = m_GRSharePath;
                    nr.lpProvider = null;

                    Logger.LogTrace("RemoveShare for share" + m_GRSharePath);
                    // The share is disconnected on every scan that sees a completed sync. Because
                    // code 2250 is treated like success, repeats after the first disconnect log
                    // nothing.
                    iStatus = WNetWrapper.WNetCancelConnection2(nr.lpRemoteName, 1, false);
                    switch (iStatus)
                    {
                        case 0: //- The connection was successfully canceled.
                        case 2250:// ERROR_NOT_CONNECTED The specified connection does not exist
                            break;

                        default: // Unknown error code
                            Logger.LogTrace("Cancel Connection error " + iStatus + " disconnecting to the specified resource : " + nr.lpRemoteName);
                            break;

                    }
                    #endregion
                }

                // Connection monitoring runs on every scan after the sync handling, unless an
                // exception above has already ended the scan.
                MonitorInTouchConnection();
            }
            catch (Exception e)
            {
                Logger.LogError(e.Message);
                Logger.LogError(e.StackTrace);
            }

        }

        /// <summary>
        /// Reads attribute 104 of the proxy primitive and treats the value 2 as connected. When the
        /// viewer is not running, or is running and connected, nothing is scheduled. Otherwise,
        /// writing true to proxy attribute 108 requests a reconnect whenever the time test below
        /// passes.
        /// </summary>
        private void MonitorInTouchConnection()
        {
            // The cast needs a boxed int. GetProxyAttribute returns one for integer and
            // qualified-enum values, while a float, boolean or string value throws
            // InvalidCastException, which Execute logs.
            int connectionStatus = (int)GetProxyAttribute(104);
            bool RuntimeIsConnected = (connectionStatus == 2);
            bool AssociatedInTouchIsRunning = AssociatedViewIsRunning;
            
            if (!AssociatedInTouchIsRunning)
            {
                // When InTouch is shut down by the user, we no longer want to try to connect
                NextReconnectionAttemptTime = DateTime.MaxValue;
            }
            else if (RuntimeIsConnected)
            {
                // If we're already connected, don't worry about it
                NextReconnectionAttemptTime = DateTime.MaxValue;
            }
            else
            {
                TimeSpan retryPeriod = TimeSpan.FromSeconds(5);
                TimeSpan postSuccessMaxDelay = TimeSpan.FromSeconds(2);                

                // On the first scan after the viewer starts, the attempt time is set two seconds
                // ahead. The test below then fails, because now is before that time and two
                // seconds is not more than five, so no reconnect is requested on that scan. On a
                // later scan, with the viewer still running and disconnected, the time is set to
                // now, the first clause passes, and a reconnect is requested.
                if (!LastViewIsRunning)
                {
                    // If InTouch has just started running, schedule the next attempt shortly from now.
                    NextReconnectionAttemptTime = DateTime.UtcNow + postSuccessMaxDelay;
                }
                else
                {
                    // Otherwise, if we're not connected and it's time to try again, try again now
                    NextReconnectionAttemptTime = DateTime.UtcNow;
                }

                if (DateTime.UtcNow >= NextReconnectionAttemptTime || (NextReconnectionAttemptTime != DateTime.MaxValue &&
                                         NextReconnectionAttemptTime - DateTime.UtcNow > retryPeriod))
                {
                    Logger.LogTrace("Attempting to automatically reconnect to View");
                    SetProxyAttribute(108, true);
                    NextReconnectionAttemptTime = DateTime.UtcNow + retryPeriod;
                }
            }
            // Saved last, so the next call compares against this scan's viewer state.
            LastViewIsRunning = AssociatedInTouchIsRunning;
        }

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="primitiveId"></param>
        /// <param name="pSite"></param>
        public void Initialize(short primitiveId, IPrimitiveRuntimeSite pSite)
        {
            // Only stores the site. The as-cast leaves m_Site2 null when the site lacks the newer
            // interface, and the rest of the object's setup happens in Startup.
            try
            {
                Logger.LogTrace("Enter Initialize()");

                m_primitiveId = primitiveId;
                // Take advantage of any new IPrimitiveRuntimeSite2 services.
                m_Site2 = pSite as IPrimitiveRuntimeSite2;
                // In releases prior to Application Server v1.1, the Framework cannot yet hand off object references to platforms or engines due to COM Threading restrictions. You must call IPlatform::GetPlatformSite 
                // or the corresponding function on the engine fascade to retrieve a COM proxy, much as you use the primitive runtime site object to retrieve a COM proxy for platform and engine services that the Framework implements. 
                // In subsequent releases of Application Server, the Framework will be able to simply hand off the Site object directly without such additional handling.
                m_Site = pSite;
            }
            catch (Exception e)
            {
                Logger.LogError(e.Message);
            }
            Logger.LogTrace("Exit Initialize");
        }

        /// <summary>
        /// Startup: the object's identity, the folders it synchronizes, the platform services it uses
        /// </summary>
        public void Startup(ref StartupInfo startupInfo)
        {
            Logger.LogTrace("enter Startup");
            // Order matters here: the tag name is read first because it is both the sync moniker
            // and the last part of the destination path, and the system connection must exist
            // before the reference is registered. Any exception stops the sequence and is only
            // logged, which leaves the later fields unset.
            try
            {
                // Attribute 100 of the common primitive (id 2) supplies the tag name. The share
                // path below comes from attribute 100 of primitive 100, a different attribute with
                // the same id.
                m_Tagname = GetAttributeString(100, true);
                m_SynchronizationMoniker = m_Tagname;

                IInternalPrimitiveRuntimeSite internalSite = (IInternalPrimitiveRuntimeSite)m_Site2;
                // Throws InvalidCastException when the site lacks the internal interface, which
                // ends Startup at this point.
                internalSite.GetPlatformInformation(out m_platformInfo, out m_clusterInfo);
                m_securityChecker = internalSite.GetSecurityChecker();
                m_mxConnection = internalSite.GetMxSystemConnection();
                // Completion notices are written through this handle, and their results come back
                // in OnSetAttributeResult.
                m_GRFileTransferCompletedHandle = m_mxConnection.SystemRegisterReference("GR.FileTransferCompleted");

                // the application folder in the repository's file share, and its copy on this node
                m_GRSharePath = System.IO.Path.GetFullPath((string)GetAttribute(100));
                m_DestinationFolder = System.IO.Path.GetFullPath(System.IO.Path.Combine(RootPath, "ViewApps", m_Tagname));
                // The resolved destination is published to attribute 101 of primitive 100.
                SetAttributeString(m_DestinationFolder, 101, false);

                // Only a fresh startup context counts as an initial deployment; any other context
                // writes "0" into the ini file on completion.
                m_IsInitialDeployment = startupInfo.startupContext == ESTARTUPCONTEXT.S_FRESH;
                // Idle lets the first completed sync after startup send its notice.
                m_GRNotificationState = GRNotificationState.Idle;
                // The app list entry is the destination folder set just above, so this call must
                // come after it.
                AddFileToAppManagerList();
                Logger.LogTrace("Startup: " + m_Tagname + " synchronizes " + m_GRSharePath + " into " + m_DestinationFolder);
            }
            catch (Exception e)
            {
                Logger.LogError(e.Message);
            }
            Logger.LogTrace("exit Startup");
        }

        /// <summary>
        /// Only unregisters the reference taken in Startup; COM references are released in Dispose.
        /// It needs the connection that Startup obtained, and without it m_mxConnection is null and
        /// this throws NullReferenceException to the caller.
        /// </summary>
        public void Shutdown()
        {
            Logger.LogTrace("enter Shutdown1");
            m_mxConnection.SystemUnregisterReference(m_GRFileTransferCompletedHandle);
           
            Logger.LogTrace("exit Shutdown1");
        }

        // Varification of Attribute Value
        public void SetHandler(ref AttributeHandle pHandle, ref SetInfo pInfo, IMxValue pMxValue, ref MxStatus pStatus)
        {
            // pStatus starts as success, so writes to attribute ids other than 104 and 105 are
            // accepted with no action. The two handled cases change state only in the
            // security-test call context. An exception outside the inner try is logged, and
            // pStatus keeps whatever it held at that point.
            Logger.LogTrace("enter SetHandler");                                                                                                                                   
            bool iSyncInProgess = false;
            try
            {  
                pStatus.success = (int)MxSuccessFail.SUCCESS;
                pStatus.Category = MxStatusCategory.MxCategoryOk;
                pStatus.detail = (int)MxCOMPlatformError.mxNoDetailedError;
                Logger.LogTrace("shAttributeId = " + pHandle.shAttributeId);

                switch (pHandle.shAttributeId)
                {
                    case 105:   // Cannot define switch cases using the appropriate attribute's defined enumeration
                        // this is the custom attribute used as the trigger for file sync.
                        LogCustomMessage(string.Format("START: SetHandler on idx_StartSynchronization"));
                        // Before anything else, false is written to attribute 104 of primitive 2,
                        // in every call context and whatever value is being written to 105.
                        SetAttributeEx(104, 2, iSyncInProgess);
                        //this should be the after-change value
                        if (pInfo.callContext == ECALLCONTEXTFLAG.MXMSG_SECURITY_TEST)
                        {
                            if (pMxValue.GetDataType() == MxDataType.MxBoolean)
                            {
                                // Only true arms the sync. False leaves an already pending request
                                // in place rather than clearing it.
                                if (pMxValue.GetBoolean())
                                {
                                    m_FileSyncNeeded = true;
                                }
                            }
                            else
                            {
                                // Any non-boolean value is rejected with a configuration-error
                                // category and bad-type detail.
                                pStatus.success = (int)MxSuccessFail.FAIL;
                                pStatus.Category = MxStatusCategory.MxCategoryConfigurationError;
                                pStatus.detail = (int)ElleLix.MxAccessStatusDetail.mxErrStatusWriteFailBadType;
                            }
                        }
                        LogCustomMessage(string.Format("m_FileSyncNeeded = {0}", m_FileSyncNeeded.ToString()));
                        LogCustomMessage(string.Format("END: SetHandler on idx_StartSynchronization"));
                        break;

                    case 104:		// Cannot define switch cases using the appropriate attribute's defined enumeration
                        Logger.LogTrace("UndeployNotify attribute set");
                        
                        //this should be the after-change value
                        if (pInfo.callContext == ECALLCONTEXTFLAG.MXMSG_SECURITY_TEST)
                        {
                            // The value must be a string holding a GUID, the requester's security
                            // identity. Text that is not a GUID throws inside the try and is
                            // reported as a bad-type failure, and so is any other exception on the
                            // undeploy path, including a failure while deleting the folder.
                            if (pMxValue.GetDataType() == MxDataType.MxString)
                            {
                                try
                                {
                                    // get the requestor's security identity
                                    Guid identity = new Guid(pMxValue.GetString());

                                    // get the security classification
                                    string sSecurityClassification = GetAttributeString(106, true);

                                    // check the requestor's permission to undeploy
                                    ElleLix.Security.EPERMISSION_ACCESS eResult;
                                    // Permission is checked at the operate level against the
                                    // classification read from common attribute 106.
                                    m_securityChecker.CheckOperationPermission(identity, sSecurityClassification, MxSecurityClassification.MxSecurityOperate, out eResult);

                                    // Evaluation order matters: OkToUndeploy runs first, so its
                                    // allow or deny response is published even when the later
                                    // checks fail. All three conditions must hold: no viewer
                                    // running, common attribute 105 equal to 1, and permission
                                    // granted. A failed read of 105 yields 0, which denies.
                                    if (OkToUndeploy(ref pStatus) && GetAttributeInt(105, true) == 1 && (eResult == ElleLix.Security.EPERMISSION_ACCESS.ePERMISSION_GRANTED))
                                    {
                                        // for undeploy, we need to release our handles first, before the file is deleted.
                                        // make sure that we are not in the middle of a sync operation when we do this

                                        // If we're in the middle of a sync, cancel the sync operation
                                        ESyncOperationStatus syncOperationStatus = new ESyncOperationStatus();
                                        string errorMessage;
                                        // A running sync under this moniker is cancelled before
                                        // the folder is deleted, so the synchronizer is not
                                        // writing into a folder that is being removed.
                                        syncOperationStatus = m_FolderSynchronizer.GetSyncOperationStatus(m_SynchronizationMoniker, out errorMessage);
                                        if (syncOperationStatus != ESyncOperationStatus.SyncOperationNotInProgress)
                                        {
                                            m_FolderSynchronizer.CancelSyncOperation(m_SynchronizationMoniker, out errorMessage);
                                            if (errorMessage != "")
                                            {
                                                Logger.LogWarning("CancelSyncOperation error: " + errorMessage);
                                            }
                                        }

                                        // The app list entry is removed before the folder, and the
                                        // folder is then deleted recursively with all of its
                                        // contents.
                                        RemoveFileFromAppManagerList();
                                        //this line of code deletes the physical file
                                        if (System.IO.Directory.Exists(m_DestinationFolder))
                                            System.IO.Directory.Delete(m_DestinationFolder, true);
                                    }


                                } catch
                                {
                                    pStatus.success = (int)MxSuccessFail.FAIL;
                                    pStatus.Category = MxStatusCategory.MxCategoryConfigurationError;
                                    pStatus.detail = (int)ElleLix.MxAccessStatusDetail.mxErrStatusWriteFailBadType;
                                }
                            }
                            else
                            {
                                pStatus.success = (int)MxSuccessFail.FAIL;
                                pStatus.Category = MxStatusCategory.MxCategoryConfigurationError;
                                pStatus.detail = (int)ElleLix.MxAccessStatusDetail.mxErrStatusWriteFailBadType;
                            }
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                Logger.LogError(e.Message);
            }
            Logger.LogTrace("exit SetHandler()");
        }

        /// <summary>
        /// Returns null for every code.
        /// </summary>
        public string GetStatusDescription(short shDetailedErrorCode)
        {
            Logger.LogTrace("enter GetStatusDescription");
            Logger.LogTrace("exit GetStatusDescription");
            return null;
        }

        public void SetScanState(bool bOnScan)
        {
            // not much to do here except log the value to our standard TraceFile log
            Logger.LogTrace("enter SetScanState()");
            try
            {
                // Scan state is only traced; it does not affect Execute or the sync cycle.
                Logger.LogTrace("bOnScan = " + bOnScan);
            }
            catch (Exception e)
            {
                Logger.LogError(e.Message);
            }
            Logger.LogTrace("exit SetScanState");
        }

        #endregion IPrimitiveRuntime Members

        #region Dipose Members

        /// <summary>
        /// Drives each COM reference count to zero and then nulls the field, so a second Dispose
        /// skips it. An exception stops the remaining releases but is only logged, and finalization
        /// is still suppressed. After this, the attribute helpers that use m_Site throw
        /// NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            Logger.LogTrace("InTouchViewAppRuntime: enter dispose");
            try
            {
                if (m_VEUtil != null)
                {
                    Logger.LogTrace("InTouchViewAppRuntime: disposing m_VEUtil");
                    // ReleaseComObject returns the remaining count, so looping until zero drops
                    // every reference the wrapper holds rather than just one.
                    while (Marshal.ReleaseComObject(m_VEUtil) > 0) { }
                    m_VEUtil = null;
                }

                if( m_Site2 != null )
                {
                    Logger.LogTrace("InTouchViewAppRuntime: disposing m_Site2");
                    while(Marshal.ReleaseComObject( m_Site2 ) > 0) { }
                    m_Site2 = null;
                }

                if (m_Site != null)
                {
                    Logger.LogTrace("InTouchViewAppRuntime: disposing m_Site");
                    while (Marshal.ReleaseComObject(m_Site) > 0) { }
                    m_Site = null;
                }
            }
            catch (Exception exc)
            {
                 Logger.LogError(String.Format("Error: '{0}' failed for the following reason: '{1}'",GetType().FullName, exc.ToString()));
            }

            GC.SuppressFinalize(this);
            Logger.LogTrace("InTouchViewAppRuntime: Exit Dispose");
        }

        #endregion

        #region IPrimitiveDeployment

        /// <summary>
        /// Reports the file of the executing assembly and a fixed manifest resource name for the
        /// deployment framework.
        /// </summary>
        public void GetPrimitiveInfo2(out string pFilename, out string pResourceName)
        {
            Logger.LogTrace("enter GetPrimitiveInfo2");
            Assembly InTouchViewAppRuntimePrimitiveAssembly = Assembly.GetExecutingAssembly();
            pFilename = InTouchViewAppRuntimePrimitiveAssembly.Location;
        
            pResourceName = "InTouchViewAppRuntimeServer.Resource1.resources";
            Logger.LogTrace(InTouchViewAppRuntimePrimitiveAssembly.Location);
            Logger.LogTrace(pResourceName);

            Logger.LogTrace("exit GetPrimitiveInfo2");
        }

        #endregion

        #region Helper Methods

        private bool AssociatedViewIsRunning
        {
            get
            {
                // The viewer is detected by the existence of a global named semaphore built from
                // the lowercased moniker; tag Tank1 gives Global\Viewer:tank1. Before Startup sets
                // the moniker, ToLower on null throws NullReferenceException.
                return ProcessSemaphore.Exists("Global\\Viewer:" + m_SynchronizationMoniker.ToLower());
            }
        }

        /// <summary>
        /// Writes to primitive 100, property 10, index -1. An int, float, bool or string value goes
        /// to the matching Put call, and any other type throws; a null value throws
        /// NullReferenceException while the message is being built.
        /// </summary>
        private void SetAttribute(short AttributeID, object newValue)
        {
            MxValue pMxValue = new MxValueClass();
            AttributeHandle ah;
            ah = new AttributeHandle();
            ah.shAttributeId = AttributeID;
            ah.shPrimitiveId = 100;
            ah.shPropertyId= 10;
            ah.shIndex1 = -1;

            // make your selection here
            if (newValue is int)
                pMxValue.PutInteger((int)newValue);
            else if (newValue is float)
                pMxValue.PutFloat((float)newValue);
            else if (newValue is bool)
                pMxValue.PutBoolean((bool)newValue);
            else if (newValue is string)
                pMxValue.PutString((string)newValue);
            else
                throw new Exception("Unsupported type passed to InTouchViewAppRuntime.SetAttribute(): " + newValue.GetType().ToString());

            m_Site.SetAttribute(ref ah, pMxValue);
        }

        /// <summary>
        /// Same mapping as SetAttribute, but the caller chooses the primitive id. SetHandler uses
        /// it for primitive 2, and SetProxyAttribute uses it for the proxy primitive.
        /// </summary>
        private void SetAttributeEx(short AttributeID, short PrimitiveId, object newValue)
        {
            Logger.LogEntryExit("enter SetAttributeEx");
            MxValue pMxValue = new MxValueClass();
            AttributeHandle ah;
            ah = new AttributeHandle();
            ah.shAttributeId = AttributeID;
            ah.shPrimitiveId = PrimitiveId;
            ah.shPropertyId = 10;
            ah.shIndex1 = -1;

            // make your selection here
            if (newValue is int)
                pMxValue.PutInteger((int)newValue);
            else if (newValue is float)
                pMxValue.PutFloat((float)newValue);
            else if (newValue is bool)
                pMxValue.PutBoolean((bool)newValue);
            else if (newValue is string)
                pMxValue.PutString((string)newValue);
            else
                throw new Exception("Unsupported type passed to InTouchViewAppRuntime.SetAttribute(): " + newValue.GetType().ToString());

            m_Site.SetAttribute(ref ah, pMxValue);
            Logger.LogEntryExit("exit SetAttributeEx");
        }

        /// <summary>
        /// Reads from primitive 100 and returns the value boxed as int, float, bool or string
        /// according to its data type; any other data type throws.
        /// </summary>
        private object GetAttribute(short AttributeID)
        {
            MxValue pMxValue = new MxValueClass();
            AttributeHandle ah;
            ah = new AttributeHandle();
            ah.shAttributeId = AttributeID;
            ah.shPrimitiveId = 100;
            ah.shPropertyId = 10;
            ah.shIndex1 = -1;

            m_Site.GetAttribute(ref ah, pMxValue);
            switch (pMxValue.GetDataType())
            {
                case MxDataType.MxInteger:
                    return pMxValue.GetInteger();
                case MxDataType.MxFloat:
                    return pMxValue.GetFloat();
                case MxDataType.MxBoolean:
                    return pMxValue.GetBoolean();
                case MxDataType.MxString:
                    return pMxValue.GetString();
                default:
                    throw new Exception("Unsupported type passed to InTouchViewAppRuntime.SetAttribute(): " + pMxValue.GetType().ToString());
            }
        }

        /// <summary>
        /// Like GetAttribute but against the proxy primitive. Qualified-enum values are read as
        /// integers, which lets MonitorInTouchConnection cast the result to int.
        /// </summary>
        private object GetProxyAttribute(short AttributeID)
        {
            MxValue pMxValue = new MxValueClass();
            AttributeHandle ah;
            ah = new AttributeHandle();
            ah.shAttributeId = AttributeID;
            ah.shPrimitiveId = ProxyPrimitiveID;
            ah.shPropertyId = 10;
            ah.shIndex1 = -1;

            m_Site.GetAttribute(ref ah, pMxValue);
            switch (pMxValue.GetDataType())
            {
                case MxDataType.MxInteger:
                    return pMxValue.GetInteger();
                case MxDataType.MxFloat:
                    return pMxValue.GetFloat();
                case MxDataType.MxBoolean:
                    return pMxValue.GetBoolean();
                case MxDataType.MxString:
                    return pMxValue.GetString();
                case MxDataType.MxQualifiedEnum:
                    return pMxValue.GetInteger();
                default:
                    throw new Exception("Unsupported type passed to InTouchViewAppRuntime.SetAttribute(): " + pMxValue.GetType().ToString());
            }
        }

        /// <summary>
        /// Routes through SetAttributeEx with the proxy primitive id, so it inherits the same
        /// value-type rules.
        /// </summary>
        private void SetProxyAttribute(short AttributeID, object newValue)
        {
            SetAttributeEx(AttributeID, ProxyPrimitiveID, newValue);
        }

        /// <summary>
        /// bCommonAttribute selects primitive 2; otherwise primitive 100 is used. A failure is
        /// logged and yields an empty string instead of an exception, so Startup carries on with an
        /// empty tag name.
        /// </summary>
        private string GetAttributeString(short AttributeID, bool bCommonAttribute)
        {
            string strValue = string.Empty;
            try
            {
                MxValueClass pMxValue = new MxValueClass();
                MxValue pMxV = pMxValue as MxValue;
                AttributeHandle ah;
                ah = new AttributeHandle();
                ah.shAttributeId = AttributeID;
                if (bCommonAttribute)
                {
                    ah.shPrimitiveId = 2;
                }
                else
                {
                    ah.shPrimitiveId = 100;
                }
                ah.shPropertyId = 10;
                ah.shIndex1 = -1;
                m_Site.GetAttribute(ref ah, pMxValue);
                strValue = pMxValue.GetString();
                Marshal.ReleaseComObject(pMxV);
            }
            catch (Exception e)
            {
                Logger.LogError("GetAttributeString failed on attributeID " + AttributeID.ToString() + ": " + e.ToString());
            }
            return strValue;
        }

        /// <summary>
        /// Returns true once the site has accepted the write, and false after logging any
        /// exception; the same primitive selection applies as in GetAttributeString.
        /// </summary>
        private bool SetAttributeString(string sValue, short AttributeID, bool bCommonAttribute)
        {
            try
            {
                MxValueClass pMxValue = new MxValueClass();
                MxValue pMxV = pMxValue as MxValue;
                AttributeHandle ah;
                ah = new AttributeHandle();
                ah.shAttributeId = AttributeID;
                if (bCommonAttribute)
                {
                    ah.shPrimitiveId = 2;
                }
                else
                {
                    ah.shPrimitiveId = 100;
                }
                ah.shPropertyId = 10;
                ah.shIndex1 = -1;
                pMxV.PutString(sValue);
                m_Site.SetAttribute(ref ah, pMxV);
                return true;
            }
            catch (Exception e)
            {
                Logger.LogError("SetAttributeString failed on attributeID " + AttributeID.ToString() + ": " + e.ToString());
            }
            return false;
        }

        /// <summary>
        /// Returns 0 when the read fails, and callers cannot tell that apart from a stored 0.
        /// </summary>
        private int GetAttributeInt(short AttributeID, bool bCommonAttribute)
        {
            int intValue = 0;
            try
            {
                MxValueClass pMxValue = new MxValueClass();
                MxValue pMxV = pMxValue as MxValue;
                AttributeHandle ah;
                ah = new AttributeHandle();
                ah.shAttributeId = AttributeID;
                if (bCommonAttribute)
                {
                    ah.shPrimitiveId = 2;
                }
                else
                {
                    ah.shPrimitiveId = 100;
                }
                ah.shPropertyId = 10;
                ah.shIndex1 = -1;
                m_Site.GetAttribute(ref ah, pMxValue);
                intValue = pMxValue.GetInteger();
                Marshal.ReleaseComObject(pMxV);
            }
            catch (Exception e)
            {
                Logger.LogError("GetAttributeInt failed on attributeID " + AttributeID.ToString() + ": " + e.ToString());
            }
            return intValue;
        }   

        /// <summary>
        /// Every custom line goes under the DeployStatus flag registered in the constructor.
        /// </summary>
        private void LogCustomMessage(string CustomMessage)
        {
            Logger.LogCustom(m_customLogCookie, CustomMessage);
        }

        #endregion

        #region Mx Callbacks

        /// <summary>
        /// Tracks the completion notice so that at most one write is outstanding and none is
        /// repeated after delivery until a new sync resets the state to Idle.
        /// </summary>
        private enum GRNotificationState
        {
            Idle = 0,
            InProgress,
            Delivered
        }

        /// <summary>
        /// The callback interface requires this member; no data-change subscription here depends on
        /// it.
        /// </summary>
        public void OnDataChange(int userData)
        {
            // required but useless
        }

        /// <summary>
        /// Only results for the completion-notice handle are expected. A failure resets the state
        /// to Idle so Execute resends the notice; success sets Delivered and acknowledges the
        /// completion with the synchronizer under this moniker, logging any acknowledgement error.
        /// A result for any other handle throws back to the caller.
        /// </summary>
        public void OnSetAttributeResult(int hRef, ref MxStatus pMxStatus, string pStatusDescription, IMxValue pMxValueOut)
        {
            if (hRef == m_GRFileTransferCompletedHandle)
            {
                // Idle is set before the success test, so the failure path returns with the state
                // already ready for a retry on the next scan.
                m_GRNotificationState = GRNotificationState.Idle;
                if (pMxStatus.success == 0)
                {
                    Logger.LogInfo("Write to GR.FileTransferCompleted failed: Cat=" + pMxStatus.Category + " DetectedBy=" + pMxStatus.detectedBy + " Code=" + pMxStatus.detail);
                    return;
                }

                Logger.LogInfo("Write to GR.FileTransferCompleted was delivered successfully");
                m_GRNotificationState = GRNotificationState.Delivered;

                // Update the platform of the new file transfer completed timestamp
                string errorMessage;
                ESyncErrorCode syncAcknowledgeResult = m_FolderSynchronizer.AcknowledgeSyncCompletion(m_SynchronizationMoniker, out errorMessage);
                if (syncAcknowledgeResult != ESyncErrorCode.NoSyncErrorSeen)
                {
                    Logger.LogWarning(errorMessage);
                }
            }
            else
            {
                throw new Exception("Unexpected MxCallback received in InTouchViewAppRuntime");
            }
        }

        #endregion
    }
}
