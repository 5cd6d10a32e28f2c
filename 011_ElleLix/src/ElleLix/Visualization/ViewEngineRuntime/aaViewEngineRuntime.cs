/*
 * Hosts view-application automation objects inside a platform engine as a COM-visible runtime
 * primitive. The platform first calls Initialize with a site, then Startup, which pulls the access
 * manager host, scheduler, checkpointer, security checker, authenticator and event publisher from
 * that site and opens a TCP remoting channel. After that, SetHandler routes writes to property 10
 * attributes, by attribute id, to deploy, undeploy, restore, stop or query view apps, to manage
 * Start-menu shortcuts, to forward session requests to the session manager, or to ask running
 * viewers for lockout mode. The id-to-name table m_HTable is filled by create and restore, emptied
 * by delete and stop, and walked by scan-state changes. Checkpoint 0 stores the hosted id list
 * that StartHostedObjects uses to rebuild the objects.
 */
#region Using directives

using System;
using System.IO;
using System.Runtime.Serialization.Formatters;
using System.Runtime.InteropServices;
using System.Collections;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Diagnostics;

using Microsoft.Win32;

using ElleLix;
using ArchestrA.Core;
using ElleLix.Diagnostics;
using ArchestrA.MessageExchange;
using ArchestrA.MessageExchange.Internal;
using ArchestrA.Security;
using ElleLix.Visualization.UserSessionManager;

using ElleLix.Visualization.SystemInterop;
using ViewCommonRuntimeLib;

#endregion

namespace ElleLix.Visualization.ViewEngineRuntime
{
	/// <summary>
	/// COM clients bind to this class through the fixed ProgId and Guid, and the auto-dual
	/// interface exposes its public members by dispatch. Changing either identifier breaks existing
	/// registrations.
	/// </summary>
	[ProgId("ArchestrA.ViewEngineRuntime.3"),
	Guid("991CEFC0-2E35-4770-9AA7-88E505778F95"),
	ClassInterface(ClassInterfaceType.AutoDual)]
	public class aaViewEngineRuntime : IPrimitiveDeployment2, IDisposable, IPrimitiveRuntime
	{
		#region Constants

		/// <summary>
		/// Registry path under HKEY_LOCAL_MACHINE. GetShellLinkPath reads its "Common Programs"
		/// value to get the folder that shortcuts are built under.
		/// </summary>
		private const string sShellFolderPath = @"SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders";
		/// <summary>
		/// Registry path under HKEY_LOCAL_MACHINE. GetTargetPath reads its "RootPath" value to get
		/// the base folder for shortcut targets.
		/// </summary>
		private const string sFrameworkPath = @"SOFTWARE\\ArchestrA\\Framework";

		#endregion

		#region Instance variables

		/// <summary>
		/// Handles the session requests for attributes 104 to 106. Shutdown deletes all of its
		/// sessions and Dispose disposes it.
		/// </summary>
		private aaUserSessionManager				m_SessionManager;
		/// <summary>
		/// Maps each hosted object id (boxed int) to its name. Hashtable.Add throws on a duplicate
		/// id, and enumeration order is unspecified, so anything that walks the table sees the
		/// objects in no fixed order.
		/// </summary>
		private System.Collections.Hashtable		m_HTable;
		/// <summary>
		/// Sets how many objects StopHostedObjects shuts down between watchdog resets. It starts at
		/// 100 in the constructor, and Initialize may replace it from the registry.
		/// </summary>
		private long								m_ShutdownObjectsPerHeartbeat;
		/// <summary>
		/// Parses deploy and undeploy packages and builds reply values. It keeps per-call state
		/// (the loaded package, a message list and cursors over attributes and objects), so its
		/// methods must be called in the order CreateViewApp and DeleteViewApp use.
		/// </summary>
		private ViewEngineUtilityClass				m_VEUtil;
		private EnumWindows							m_EnumWindows;
		/// <summary>
		/// Window message id returned by RegisterWindowMessage. Zero means registration failed.
		/// GetViewerLockoutMode sends this id to viewer windows.
		/// </summary>
		private int									m_nViewappLockoutMsg;

		// The platform will set these when this object is initialized.
		private IPrimitiveRuntimeSite					m_Site;
		/// <summary>
		/// Holds the same site object as m_Site, cast to the interface that offers
		/// PutStringArrayItem. Initialize sets both.
		/// </summary>
		private IPrimitiveRuntimeSite2					m_Site2;
		/// <summary>
		/// The three access-manager fields are filled in Startup from one object cast to three
		/// interfaces, so they always refer to the same host.
		/// </summary>
		private IAccessManagerHost						m_AccessManagerHost;
		private IAccessManagerProvider					m_AccessManagerProvider;
		private IInternalAccessManagerHost				m_InternalAccessManagerHost;
		private IScheduler								m_Scheduler;
		private ICheckpointer2							m_Checkpointer;
		private	ISecurityChecker						m_SecurityChecker;		
		private IUserAuthenticator						m_UserAuthenticator;
		private IEventPublisher							m_EventPublisher;

		/// <summary>
		/// Copied in Startup. RestoreViewApp passes its startupContext to each restored object's
		/// Startup.
		/// </summary>
		private StartupInfo								m_startupInfo;

		#endregion //Instance variables

		#region Constructors

		/// <summary>
		/// Creates the helpers in sequence. Any creation failure logs and returns early, leaving
		/// the later fields null, and exceptions are caught and logged, so construction never
		/// throws.
		/// </summary>
		public aaViewEngineRuntime()
		{
			Logger.LogSetIdentityName("ViewEngineRuntime");
			Logger.LogTrace("Enter ViewEngineRuntime()");
			try
			{
				// Default used until Initialize reads or writes the registry value.
				m_ShutdownObjectsPerHeartbeat = 100;
            
				m_SessionManager = new aaUserSessionManager();
			
				if (m_SessionManager == null)
				{
					Logger.LogError("Cannot create m_SessionManager");
					return;
				}

				m_HTable = new System.Collections.Hashtable();

				if (m_HTable == null)
				{
					Logger.LogError("Cannot create m_HTable");
					return;
				}
			
				m_VEUtil = new ViewEngineUtilityClass();

				if (m_VEUtil == null)
				{
					Logger.LogError("Cannot create m_VEUtil");
					return;
				}
				m_EnumWindows = new EnumWindows();
				if (m_EnumWindows == null)
				{
					Logger.LogError("Cannot create m_EnumWindows");
					return;
				}
				// RegisterWindowMessage returns the same id in every process for the same string,
				// so viewers that register this name recognise the message.
				m_nViewappLockoutMsg = m_EnumWindows.RegisterWindowMessage("VIEWAPP_LOCKOUT_MSG");
				if (m_nViewappLockoutMsg == 0)
				{
					Logger.LogError("Could not register viewapp lockout message");
					return;
				}

				Logger.LogTrace("Create ViewEngineUtilityClass succeeded");
				Logger.LogTrace("Create DictionaryClass succeeded");
			}
			catch (Exception ex)
			{
				Logger.LogError(ex.Source + ": " + ex.Message);
			}
			Logger.LogTrace("Exit ViewEngineRuntime()");
		}

		/// <summary>
		/// Only logs. It can only run when Dispose was skipped, because Dispose suppresses
		/// finalization.
		/// </summary>
		~aaViewEngineRuntime()
		{
			Logger.LogWarning(GetType().FullName + " instance not properly disposed");
		}
		
		#endregion //Constructors

		#region Public member functions

		/// <summary>
		/// Releases the session manager and the id table and drops the service references. It does
		/// not shut down hosted objects; that happens through attribute 103. The null checks make a
		/// second call harmless.
		/// </summary>
		public void Dispose()
		{
			Logger.LogTrace("Enter Dispose");
			if (m_SessionManager != null)
			{
				m_SessionManager.Dispose();
				m_SessionManager = null;
			}
			if (m_HTable != null)
			{
				m_HTable.Clear();
				m_HTable = null;
			}
			m_VEUtil = null;
			m_Site = null;
			m_Site2 = null;
			m_AccessManagerHost = null;
			m_AccessManagerProvider = null;
			m_InternalAccessManagerHost = null;
			m_Scheduler = null;
			m_Checkpointer = null;
			m_SecurityChecker = null;
			m_UserAuthenticator = null;
			m_EventPublisher = null;

            GC.SuppressFinalize(this);
			Logger.LogTrace("Exit Dispose");
		}
		#endregion //Public member functions

		#region Private member functions

		/// <summary>
		/// Deploys view apps from a one-dimensional array of custom-struct packages. For each
		/// 1-based element it loads the package, rejects it if the id or name is already known, and
		/// otherwise creates, checkpoints, configures, registers and starts a new automation
		/// object. Each element gets one reply element at the same index in the system-set out
		/// value. After the loop all objects are checkpointed and deployed checkpoints are
		/// persisted.
		/// </summary>
		private void CreateViewApp(
			IMxValue pMxValue,
			ref MxStatus pStatus)
		{
			Logger.LogTrace("Enter CreateViewApp");
			
			short shNumDim;
			int nSize;

			try
			{
				pMxValue.GetDimensionCount(out shNumDim);
				// A scalar or multi-dimensional value is rejected as a configuration error with
				// detail 14, and nothing is deployed.
				if (shNumDim != 1)
				{
					pStatus.success = 0;
					pStatus.Category = MxStatusCategory.MxCategoryConfigurationError;
					pStatus.detail = 14;
				}
				else
				{
					pMxValue.GetDimensionSize(out nSize);
					Logger.LogTrace("nSize = " + nSize.ToString());

					// The out value fetched from the internal site is the reply returned to the
					// writer. It receives one element per input index.
					IInternalPrimitiveRuntimeSite pInternalSite = (IInternalPrimitiveRuntimeSite)m_Site;
					IMxValue pDataOut = pInternalSite.GetSystemSetOutMxValue();

					IMxValue mxValue = new MxValueClass();
					if (mxValue == null)
					{
						Logger.LogError("Cannot create mesg");
						return;
					}

					int idx;
					// MX arrays are 1-based here. For three packages, idx runs 1, 2, 3, and so
					// does the reply index.
					for (idx = 1; idx <= nSize; idx ++)
					{
						byte[] data;
						int guid;

						ERRORCODE errorCode = ERRORCODE.SUCCESS;
						IViewEngineUtility viewEngineUtility = this.m_VEUtil;

						IMxValue element = new MxValueClass();
						if (element == null)
						{
							Logger.LogError("Cannot create element");
							return;
						}

						int objectId = 0;
						// The message list and mxValue are reset for every element, so warnings
						// from one view app do not leak into the next reply.
						viewEngineUtility.EmptyMessageList();

						mxValue.Empty();
						try
						{
							pMxValue.GetElement(idx, element);

							data = null;
							element.GetCustomStructVB(out guid, ref data);
							Logger.LogTrace("GetCustomStructVB: data length = " + data.Length.ToString());

							// Loads the package into the utility. GetObjectInfo,
							// GetDynamicAttributes and GetNextCfgAttribute then read from it in
							// that order, and UnInitializeObjectData releases it.
							viewEngineUtility.InitializeDeployedObject(data);
							Logger.LogTrace("InitializeDeployedObject succeeded");

							// element is emptied and refilled by GetObjectInfo. That content is
							// later checkpointed under primitive 1, attribute 100, property 10 and
							// passed to InitializeViewAppShape.
							element.Empty();
							viewEngineUtility.GetObjectInfo(
								out objectId,
								out string objectName,
								ref element,
								out int cfgAttributeCnt,
								out int dynAttributeCnt,
								out bool onScan,
								out Guid userId);


							Logger.LogTrace("GetObjectInfo: objectId = " + objectId.ToString());
							Logger.LogTrace("GetObjectInfo: objectName = " + objectName);
							Logger.LogTrace("GetObjectInfo: dynAttributeCnt = " + dynAttributeCnt.ToString());
							Logger.LogTrace("GetObjectInfo: cfgAttributeCnt = " + cfgAttributeCnt.ToString());
							Logger.LogTrace("GetObjectInfo: bOnScan = " + onScan.ToString());
							Logger.LogTrace("GetObjectInfo: userId = " + userId.ToString());

							// When the id or name already exists, no object is created. The
							// explanation goes into the message list, and errorCode from
							// IsViewAppExists goes into the reply.
							if (IsViewAppExists(
									true,
									objectId,
									objectName,
									out string errorMessage,
									out errorCode) == true)
							{
								viewEngineUtility.AddMessageToList(errorMessage);
							}
							else
							{
								CoBaseRuntimeObjectClass com = new CoBaseRuntimeObjectClass();
								if (com == null)
								{
									Logger.LogError("Cannot create broCls");
									return;
								}

								IAutomationObject2 automationObject2 = com as IAutomationObject2;
								Logger.LogTrace("Create automationobject through BRO succeeded");
						
								// Removes any leftover checkpoint for this id so that the new
								// checkpoint starts empty.
								DeleteCheckpoint(m_Checkpointer, objectId);
								// This value is stored as the checkpoint's class id.
								// StartHostedObjects later reads it as AutomationObjectCLSID, and
								// RestoreViewApp uses it to recreate the object.
								Guid guidNULL = viewEngineUtility.GetBROUUID();
								IAutomationObjectCheckpoint checkPoint = m_Checkpointer.CreateAutomationObjectCheckpoint(
									objectId,
									objectName,
									guidNULL,
									0);
								Logger.LogTrace("CreateAutomationObjectCheckpoint succeeded");
								// The object must be initialized with the platform services and
								// its new checkpoint before any attribute is checkpointed or set
								// on it.
								automationObject2.Initialize(
									objectName,
									objectId,
									m_AccessManagerHost,
									m_Scheduler,
									m_Checkpointer,
									checkPoint,
									null,
									m_SecurityChecker,
									m_UserAuthenticator,
									m_EventPublisher,
									null);
								Logger.LogTrace("Initialize the automationobject succeeded");

								// Checkpoints the package content that GetObjectInfo returned,
								// using the handle primitive 1, attribute 100, property 10.
								MxAttributeHandle mxAttributeHandle = new MxAttributeHandle();
								mxAttributeHandle.propertyId = 10;
								mxAttributeHandle.attributeId = 100;
								mxAttributeHandle.primitiveId = 1;
								CheckpointAttribute(
									checkPoint,
									mxAttributeHandle,
									element);
								Logger.LogTrace("CheckpointAttribute on idxBROPrimitiveList succeeded");

								IObjectDeployment objectDeployment = (IObjectDeployment) com;
								if (objectDeployment == null)
								{
									Logger.LogError("Cannot get interface IObjectDeployment from CoBaseRuntimeObjectClass broCls");
									return;
								}

								// The shape must be initialized before the dynamic attributes are
								// fetched and before the configuration attributes are set, which
								// keeps the utility's read order.
								InitializeViewAppShape(
									objectDeployment,
									element);
								Logger.LogTrace("InitializeShape succeeded");

								viewEngineUtility.GetDynamicAttributes(ref element);
								Logger.LogTrace("GetDynamicAttributes succeeded");

								MxStatus status = new MxStatus();
								string message = null;
								int cfgAttrInfo;
								// Runs cfgAttributeCnt times. GetNextCfgAttribute advances the
								// utility's cursor on each pass, and each attribute is pushed
								// through SystemSetAttribute.
								for (cfgAttrInfo = 0; cfgAttrInfo < cfgAttributeCnt; cfgAttrInfo++)
								{
									MxValue attrMxValue = new MxValueClass();
									if (attrMxValue == null)
									{
										Logger.LogError("Cannot create pDataOut");
										return;
									}

									element.Empty();

									MxAttributeHandle attributeHandle;
									viewEngineUtility.GetNextCfgAttribute(
										out attributeHandle,
										ref element);
									Logger.LogTrace("attribute name = " + element.GetString());

									Logger.LogTrace(
										"count=" + cfgAttrInfo.ToString() +
										", attributeHandle={" +
										attributeHandle.primitiveId + "," +
										attributeHandle.attributeId + "," +
										attributeHandle.propertyId + "," +
										attributeHandle.signature + "," +
										attributeHandle.index1 + "}");

									automationObject2.SystemSetAttribute(
										ref attributeHandle,
										element,
										attrMxValue,
										ref status);

									// A success of -1 means the set worked. Any other value adds a
									// formatted IDS_FailToSetAttribute message and sets
									// CANNOT_CREATE_OBJECT, but the loop and the deployment
									// continue.
									if (status.success != -1)
									{
										automationObject2.GetStatusDescription(
											ref attributeHandle,
											ref status,
											ref message);

										errorCode = ERRORCODE.CANNOT_CREATE_OBJECT;
										string errorMesg = aaViewEngineRuntimeResource.GetString("IDS_FailToSetAttribute");
										errorMessage = string.Format(
											errorMesg,
											objectName,
											objectId,
											attributeHandle.attributeId,
											message,
											status.Category);

										viewEngineUtility.AddMessageToList(errorMessage);
									}
									else
									{
										Logger.LogTrace("SystemSetAttribute succeeded");
									}
								}

								// Releases the loaded package before DeployComplete. Nothing later
								// in this element reads from the utility's package.
								viewEngineUtility.UnInitializeObjectData();
								Logger.LogTrace("UnInitializeObjectData succeeded");
						
								objectDeployment.DeployComplete();
								Logger.LogTrace("DeployComplete succeeded");

								// After DeployComplete, attribute 101 of primitive 1 is
								// checkpointed as true alongside the earlier attribute 100 entry.
								MxAttributeHandle idxBRODeployComplete = new MxAttributeHandle();
								idxBRODeployComplete.propertyId = 10;
								idxBRODeployComplete.attributeId = 101;
								idxBRODeployComplete.primitiveId = 1;
								MxValue mxVal = new MxValueClass();
								if (mxVal == null)
								{
									Logger.LogError("Cannot create mxVal");
									return;
								}
								mxVal.PutBoolean(true);
								CheckpointAttribute(
									checkPoint,
									idxBRODeployComplete,
									mxVal);
								Logger.LogTrace("CheckpointAttribute on idxBRODeployComplete succeeded");
						
								// Registered with signature 0, then added to m_HTable. Table
								// membership is what StopHostedObjects and SetScanState iterate.
								m_AccessManagerProvider.RegisterAutomationObject(
									(IAutomationObject) automationObject2,
									objectId,
									objectName,
									0);
								Logger.LogTrace("RegisterAutomationObject succeeded");

								AddViewAppToList(
									objectId,
									objectName);

								// The object is marked operational and reported restored before
								// Startup runs on scan. The checkpointer registration comes after
								// Startup.
								automationObject2.SetState(ObjectStateEnum.Operational);
								m_AccessManagerProvider.ObjectRestored((IAutomationObject) automationObject2, objectId);
								Logger.LogTrace("ObjectRestored succeeded");
						
								automationObject2.Startup(ESTARTUPCONTEXT.aaSTARTUPCONTEXT_ONSCAN);
								Logger.LogTrace("Call ViewApp Startup succeeded");
						
								m_Checkpointer.RegisterAutomationObject(objectId);

								// Deployment warnings come back as a 1-based array. Each one is
								// appended to the message list that ends up in this element's
								// reply.
								objectDeployment.GetMessages(mxValue);

								int nWarningSize;
								mxValue.GetDimensionSize(out nWarningSize);

								MxValue warningMesg = new MxValueClass();
								if (warningMesg == null)
								{
									Logger.LogError("Cannot create warningMesg");
									return;
								}

								int warn;
								for (warn = 1; warn <= nWarningSize; warn ++)
								{
									mxValue.GetElement(warn, warningMesg);

									viewEngineUtility.AddMessageToList(warningMesg.GetString());
								}
							}
						}
						catch (Exception ex)
						{
							// Rolls back a partially created object. objectId is still 0 when the
							// failure happened before GetObjectInfo. If any of the three calls
							// throws, the rest of that block is skipped, but the checkpoint is
							// still deleted.
							if (objectId > 0)
							{
								try
								{
									m_InternalAccessManagerHost.GetAutomationObject(objectId);
									m_AccessManagerProvider.UnregisterAutomationObjectNoUpdate(objectId);
									this.RemoveViewAppFromList(objectId);
								}
								catch
								{
								}
								DeleteCheckpoint(m_Checkpointer, objectId);
							}
							errorCode = ERRORCODE.CANNOT_CREATE_OBJECT;
							viewEngineUtility.AddMessageToList(ex.Message);
							Logger.LogError(ex.Source + ": " + ex.Message);
						}
					
						// Runs for every element, whether it succeeded, was rejected or failed, so
						// the reply array always has an entry at each index.
						viewEngineUtility.InitializeDeployedObjectMxValue(errorCode, mxValue, ref element);
						pDataOut.PutElement(idx, element);
					}

					// Runs once after all elements, so checkpoints for every newly deployed object
					// are written together.
					m_Scheduler.CheckpointObjects();
					Logger.LogTrace("CheckpointObjects succeeded");
					m_Checkpointer.PersistDeployedCheckpoints();
					Logger.LogTrace("PersistDeployedCheckpoints succeeded");
				}
			}
			catch (Exception ex)
			{
				// An outer failure reports a software error with detail 1009. Reply elements
				// already written stay in place.
				Logger.LogError(ex.Source + ": " + ex.Message);
				pStatus.success = 0;
				pStatus.Category = MxStatusCategory.MxCategorySoftwareError;
				pStatus.detail = 1009;
			}
			Logger.LogTrace("Exit CreateViewApp");
		}

		/// <summary>
		/// Recreates one view app from checkpointed info when the host starts. Unlike
		/// CreateViewApp, it initializes without a checkpoint, registers with the stored signature,
		/// restores state from the checkpointer, starts with the host's startup context and
		/// re-applies the saved scan state. Exceptions are logged, so a failure can leave the
		/// object partly registered and in m_HTable.
		/// </summary>
		private void RestoreViewApp(ObjectInfo objectinfo)
		{
			Logger.LogTrace("Enter RestoreViewApp");

			try
			{
				m_VEUtil.CoCreateAutomationObject(
					objectinfo.clsid,
					out IAutomationObject automationObject);
				Logger.LogTrace("Create automationobject succeeded");

				automationObject.Initialize(
					objectinfo.name,
					objectinfo.objectid,
					m_AccessManagerHost,
					m_Scheduler,
					m_Checkpointer,
					null,
					null,
					m_SecurityChecker,
					m_UserAuthenticator,
					m_EventPublisher,
					null);
				Logger.LogTrace("Initialize automationobject succeeded");

				m_AccessManagerProvider.RegisterAutomationObject(
					automationObject,
					objectinfo.objectid,
					objectinfo.name,
					objectinfo.signature);
				Logger.LogTrace("Register automationobject succeeded");

				AddViewAppToList(
					objectinfo.objectid,
					objectinfo.name);

				// State is restored only after the object is registered with the access manager
				// and added to m_HTable, and before ObjectRestored and Startup.
				m_Checkpointer.RestoreAutomationObject(
					m_InternalAccessManagerHost,
					objectinfo.objectid);

				m_AccessManagerProvider.ObjectRestored(
					automationObject,
					objectinfo.objectid);

				Logger.LogTrace("RestoreAutomationObject succeeded");

				automationObject.Startup(m_startupInfo.startupContext);

				Logger.LogTrace("Startup automationobject succeeded");

				m_Checkpointer.RegisterAutomationObject(objectinfo.objectid);
				Logger.LogTrace("Register automationobject succeeded");

				// Must come after Startup so that the object accepts the system set of its scan
				// state.
				RestoreObjectScanState(automationObject);
				Logger.LogTrace("Restore ObjectScanState succeeded");
			}
			catch (Exception ex)
			{
				Logger.LogError(ex.Source + ": " + ex.Message);
			}
			Logger.LogTrace("Exit RestoreViewApp");
		}

		/// <summary>
		/// Undeploys the view apps described in one custom-struct package. For each object it
		/// checks existence, refuses an object that is on scan unless forceOffscan is set, and
		/// otherwise takes it off scan if needed and removes it. Each object gets one reply
		/// element. Removed ids are collected so that checkpointer cleanup and a single
		/// access-manager update happen after the loop.
		/// </summary>
		private void DeleteViewApp(
			IMxValue pMxValue,
			ref MxStatus pStatus)
		{
			Logger.LogTrace("Enter DeleteViewApp");

			try
			{
				byte[] data = null;
				pMxValue.GetCustomStructVB(out int nSize, ref data);

				IInternalPrimitiveRuntimeSite pInternalSite = (IInternalPrimitiveRuntimeSite)m_Site;
				IMxValue pDataOut = pInternalSite.GetSystemSetOutMxValue();

				IViewEngineUtility viewEngineUtility = m_VEUtil;
				viewEngineUtility.InitializeUnDeployedObject(data);
				Logger.LogTrace("InitializeUnDeployedObject succeeded");

				bool bDeleted = false;

				ArrayList objectIds = new ArrayList();
				if (objectIds == null)
				{
					Logger.LogError("Cannot create objectIds");
					return;
				}

				// objectCount sets the loop bound. userId and forceOffscan apply to every object
				// in this package.
				viewEngineUtility.GetUndeploymentInfo(
					out int objectCount,
					out Guid userId,
					out bool forceOffscan);

				Logger.LogTrace("objectCount=" + objectCount.ToString() + ", forceOffscan=" + forceOffscan);

				// Delete the viewapps.
				int idx;
				for (idx = 1; idx <= objectCount; idx ++)
				{
					ERRORCODE errorCode = ERRORCODE.SUCCESS;

					StringBuilder errorMessage = new StringBuilder();
					if (errorMessage == null)
					{
						Logger.LogError("Cannot create description");
						return;
					}

					try
					{
						viewEngineUtility.GetNextUndeployedObject(
							out int objectId,
							out string objectName);

						Logger.LogTrace("objectId=" + objectId.ToString() + ", objectName=" + objectName.ToString());

						// With bCreate false, the method returns true only when the id and the
						// name both resolve to the same object. Any other case skips the object
						// and replies with the mismatch or not-found message.
						if (IsViewAppExists(
								false,
								objectId,
								objectName,
								out string errorMesg,
								out errorCode) == false)
						{
							errorMessage.Append(errorMesg);
						}
						else
						{
							IAutomationObject automationObject = m_InternalAccessManagerHost.GetAutomationObject(objectId);

							// With bIsRestore false, attribute 105 is read. The returned handle is
							// reset to attribute 104, so the later UserSetAttribute writes to 104.
							GetObjectScanState(
								automationObject,
								false,
								out MxAttributeHandle	onScanHandle,
								out MxValue				onScanValue,
								out short				onScanQuality,
								out MxStatus			onScanStatus);

							Logger.LogTrace("ViewApp ScanState = " + onScanValue.GetBoolean());

							aaMxDataQuality qualityCls = new aaMxDataQuality(onScanQuality);
							if (qualityCls == null)
							{
								Logger.LogError("Cannot create qualityCls");
								return;
							}

							// An object counts as on scan only when the quality is good and the
							// value is true. A bad quality or a false value removes the object
							// directly.
							if (qualityCls.IsGood() == true && onScanValue.GetBoolean() == true)
							{
								if (forceOffscan == true)
								{
									Guid guidNULL = viewEngineUtility.GetGUIDNULL();
									string userName = viewEngineUtility.GetSourceName(false);

									onScanValue.PutBoolean(false);

									// Writes false through the user-set path, using the package's
									// userId and the utility's source name. The object is removed
									// only if that write reports success (-1).
									automationObject.UserSetAttribute(
										ref onScanHandle,
										onScanValue,
										ref userId,
										ref guidNULL,
										false,
										userName,
										ref onScanStatus);

									if (onScanStatus.success == -1)
									{
										RemoveObject(objectId, ref objectIds);
										Logger.LogTrace("RemoveObject succeeded");
										bDeleted = true;
									}
									else
									{
										errorCode = ERRORCODE.VIEWENGINE_ERROR;

										string errorMessage1 = aaViewEngineRuntimeResource.GetString("IDS_SetOffScanError");
										errorMessage.Append(errorMessage1);

										string errStr = null;
										// A detail of 8000 or more is treated as object-defined
										// and described by the object itself. Smaller details are
										// described by the access manager host.
										if (onScanStatus.detail >= 8000)
										{
											//check for Object defined error
											automationObject.GetStatusDescription(
												ref onScanHandle,
												ref onScanStatus,
												ref errStr);
										}
										else
										{
											m_InternalAccessManagerHost.GetMxStatusDescription(onScanStatus, ref errStr);
										}
										errorMessage.Append(errStr);
									}
								}
								else
								{
									// The object is on scan but the package does not allow forcing
									// it off, so it stays deployed and both resource messages are
									// concatenated into the reply.
									errorCode = ERRORCODE.VIEWENGINE_ERROR;
									string errorMessage1 = aaViewEngineRuntimeResource.GetString("IDS_SetOffScanError");
									errorMessage.Append(errorMessage1);
									string errorMessage2 = aaViewEngineRuntimeResource.GetString("IDS_ForceOffScanDisabled");
									errorMessage.Append(errorMessage2);
								}
							}
							else
							{
								RemoveObject(objectId, ref objectIds);
								Logger.LogTrace("RemoveObject succeeded");
								bDeleted = true;
							}
						}
					}
					catch (Exception ex)
					{
						// A failure for one object sets SHUTDOWN_ERROR in its reply, and the loop
						// moves on to the next object.
						Logger.LogError(ex.Source + ": " + ex.Message);
						errorCode = ERRORCODE.SHUTDOWN_ERROR;
						errorMessage.Append(ex.Message);
					}

					IMxValue idxMxValue = new MxValueClass();
					if (idxMxValue == null)
					{
						Logger.LogError("Cannot create MxValCls");
						return;
					}
					viewEngineUtility.InitializeUndeployedObjectMxValue(ref idxMxValue, errorCode, errorMessage.ToString());
					pDataOut.PutElement(idx, idxMxValue);
				}

				// Releases the undeploy package before any checkpointer cleanup.
				viewEngineUtility.UnInitializeObjectData();
				Logger.LogTrace("UnInitializeObjectData succeeded");

				int i;
				for (i = 0; i < objectIds.Count; i++)
				{
					m_Checkpointer.UnRegisterAutomationObject((int) objectIds[i]);
					Logger.LogTrace("Unregister ViewApp object, objectId = " + objectIds[i].ToString());
				}

				// CheckpointObjects runs before the checkpoints of the removed ids are deleted,
				// one id per DeleteCheckpoints call with a count of 1.
				if (objectIds.Count > 0)
				{
					m_Scheduler.CheckpointObjects();
					foreach (int objId in objectIds)
					{
						int id = objId;
						m_Checkpointer.DeleteCheckpoints(1, ref id);
					}

					Logger.LogTrace("DeleteCheckpoints succeeded");
				}

				// update view manager if we removed the viewapp
				if (bDeleted == true)
				{
					// update view manager
					m_AccessManagerProvider.UpdateObjectsAttribute();

					Logger.LogTrace("UpdateObjectsAttribute succeeded");
				}
			}
			catch (Exception ex)
			{
				Logger.LogError(ex.Source + ": " + ex.Message);
				pStatus.success = 0;
				pStatus.Category = MxStatusCategory.MxCategorySoftwareError;
				pStatus.detail = 1009;
			}

			Logger.LogTrace("Exit DeleteViewApp");
		}

		/// <summary>
		/// Throws ArgumentException if the id is already in the table.
		/// </summary>
		private void AddViewAppToList(int objectId, string objectName)
		{
			m_HTable.Add(objectId, objectName);
		}

		/// <summary>
		/// Does nothing if the id is not in the table.
		/// </summary>
		private void RemoveViewAppFromList(int objectId)
		{
			m_HTable.Remove(objectId);
		}

		/// <summary>
		/// Answers a query packed as a boolean reconnect flag, a length-prefixed string name and an
		/// Int32 id. The id and the name are looked up independently, and a failed lookup just
		/// leaves its flag false. Example: reconnect with id 42 registered while the name maps to
		/// 57 replies with object 42's tag name; with id 42 unknown it replies "57". In
		/// non-reconnect mode a matching id and name reply with the on-scan boolean.
		/// </summary>
		private void GetViewApp(
			IMxValue pMxValue,
			ref MxStatus pStatus)
		{
			Logger.LogTrace("Enter GetViewApp");

			BinaryReader bRead = null;
			try
			{
				IInternalPrimitiveRuntimeSite pInternalSite = (IInternalPrimitiveRuntimeSite)m_Site;

				IMxValue pDataOut = pInternalSite.GetSystemSetOutMxValue();
				Logger.LogTrace("GetSystemSetOutMxValue succeeded");

				int guid;
				byte[] data = null;

				pMxValue.GetCustomStructVB(out guid, ref data);
				// The guid is only logged. The bytes are parsed with BinaryReader, so the field
				// order and encoding must match whatever wrote the package.
				Logger.LogTrace("GetCustomStructVB: guid = " + guid.ToString() + ", data lenght = " + data.Length);

				MemoryStream memStream = new MemoryStream(data, 0, data.Length);
				if (memStream == null)
				{
					Logger.LogError("Cannot create memStream");
					return;
				}

				bRead = new BinaryReader(memStream);
				if (bRead == null)
				{
					Logger.LogError("Cannot create bReader");
					return;
				}
				Logger.LogTrace("Create MemoryStream and BinaryReader succeeded");

				bool bReconnect = bRead.ReadBoolean();
				Logger.LogTrace("Reconnecting ViewApp = " + bReconnect);

				string objectNameIPC = bRead.ReadString();
				Logger.LogTrace("ViewApp Name = " + objectNameIPC);

				int objectId = bRead.ReadInt32();
				Logger.LogTrace("ViewApp Id = " + objectId.ToString());

				IAutomationObject	automationObject = null;
				bool				bValidId = false;
				string				format;

				try
				{
					automationObject = m_InternalAccessManagerHost.GetAutomationObject(objectId);
					bValidId = true;
					format = "GetAutomationObject from ViewApp Id = {0} succeeded";
					string message = String.Format(format, objectId);
					Logger.LogTrace(message);
				}
				catch
				{
				}

				bool bValidName = false;
				int idFromName = 0;
				try
				{
					m_InternalAccessManagerHost.GetAutomationObjectIdByName(objectNameIPC, ref idFromName);
					bValidName = true;
					Logger.LogTrace("idFromName = " + idFromName.ToString());
				}
				catch
				{
				}

				if (bReconnect == true)
				{
					// ViewEngineObject is calling GetViewApp to reconnect objectId to objectName
					if (bValidId == true)
					{
						// Replies with the name of the object that owns the id when the name
						// resolves to a different id. An empty string means the two already agree.
						if (objectId != idFromName)
						{
							string objectNameFromId;
							GetTagName(
								out objectNameFromId,
								automationObject);
							pDataOut.PutString(objectNameFromId);
							Logger.LogTrace("objectNameFromId = " + objectNameFromId);
						}
						else
						{
							pDataOut.PutString("");
						}
					}
					else if (bValidName == true)
					{
						// ViewEngineObject has not reconnected to ViewApp yet, so get id from name
						pDataOut.PutString(idFromName.ToString());
						Logger.LogTrace("idFromName = " + idFromName);
					}
					else
					{
						// Neither the id nor the name resolved, so the write fails with detail 8.
						pStatus.success = 0;
						pStatus.Category = MxStatusCategory.MxCategorySoftwareError;
						pStatus.detail = 8;
					}
				}
				else if (bValidId == true && bValidName != false && objectId == idFromName)
				{
					// ViewEngineObject OnScan
					GetObjectScanState(
						automationObject,
						false,
						out MxAttributeHandle onScanHandle,
						out MxValue		onScanValue,
						out short		onScanQuality,
						out pStatus);
					bool bOnScan = onScanValue.GetBoolean();
					Logger.LogTrace("ViewApp scanstate = " + bOnScan);
					aaMxDataQuality qualityCls = new aaMxDataQuality(onScanQuality);

					if (qualityCls == null)
					{
						Logger.LogError("Cannot create qualityCls");
						return;
					}

					// Nothing is written to the reply when the read failed or the quality is not
					// good.
					if (pStatus.success == -1 && qualityCls.IsGood())
					{
						pDataOut.PutBoolean(bOnScan);
					}
				}
				else
				{
					pStatus.success = 0;
					pStatus.Category = MxStatusCategory.MxCategorySoftwareError;
					pStatus.detail = 8;
				}
			}
			catch (Exception ex)
			{
				Logger.LogError(ex.Source + ": " + ex.Message);
				pStatus.success = 0;
				pStatus.Category = MxStatusCategory.MxCategorySoftwareError;
				// An unexpected exception reports detail 8000, unlike the detail 8 used for lookup
				// failures.
				pStatus.detail = 8000;
			}
			finally
			{
				if (bRead != null)
				{
					bRead.Close();
				}
			}

			Logger.LogTrace("Exit GetViewApp");
		}

		/// <summary>
		/// Writes each hosted name into string-array attribute 109 at indices 1, 2, and so on. The
		/// order follows Hashtable enumeration, so it is not stable across runs.
		/// </summary>
		private void SetViewAppList()
		{
			int i = 1;
			IDictionaryEnumerator it = m_HTable.GetEnumerator();
			while (it.MoveNext())
			{
				string val = (string) it.Value;
				m_Site2.PutStringArrayItem(
					109,
					i,
					val);
				i++;
			}
		}

		/// <summary>
		/// Rebuilds hosted view apps at startup. Checkpoint 0 holds an Int32 count followed by that
		/// many Int32 ids. Empty checkpoint data means zero objects. Each id's own checkpoint
		/// supplies the class id, name and signature for RestoreViewApp. A failure to read any
		/// checkpoint stops the loop and skips the remaining ids.
		/// </summary>
		private void StartHostedObjects()
		{
			Logger.LogTrace("Enter StartHostedObjects");
			BinaryReader bRead = null;

			try
			{
				IAutomationObjectCheckpoint viewEngineCheckpoint = m_Checkpointer.GetAutomationObjectCheckpoint(0);
				Logger.LogTrace("GetAutomationObjectCheckpoint for ViewEngine succeeded");

				byte[] checkpointData = viewEngineCheckpoint.GetCheckpointData();
				Logger.LogTrace("checkpointData length = " + checkpointData.Length);

				int numObjects = 0;
				// bRead stays null when the data is empty, which is safe because numObjects then
				// stays 0 and the loop never reads.
				if (checkpointData.Length > 0)
				{
					MemoryStream memStream = new MemoryStream(checkpointData, 0, checkpointData.Length);
					if (memStream == null)
					{
						Logger.LogError("Cannot create memStream");
						return;
					}
					bRead = new BinaryReader(memStream);
					if (bRead == null)
					{
						Logger.LogError("Cannot create bReader");
						return;
					}
					numObjects = bRead.ReadInt32();
				}
				Logger.LogTrace("numObjects = " + numObjects.ToString());

				int idx;
				for (idx = 0; idx < numObjects; idx++)
				{
					int objectID = bRead.ReadInt32();
					Logger.LogTrace("objectId = " + objectID);

					IAutomationObjectCheckpoint aoCheckpoint = m_Checkpointer.GetAutomationObjectCheckpoint(objectID);
					Logger.LogTrace("GetAutomationObjectCheckpoint for ViewApp succeeded");

					ObjectInfo objInfo;

					objInfo.objectid = aoCheckpoint.Id;
					objInfo.clsid = aoCheckpoint.AutomationObjectCLSID;
					objInfo.name = aoCheckpoint.AutomationObjectName;
					objInfo.signature = aoCheckpoint.AutomationObjectSignature;

					Logger.LogTrace("objectid = " + objInfo.objectid);
					Logger.LogTrace("clsid = " + objInfo.clsid.ToString());
					Logger.LogTrace("name = " + objInfo.name);
					Logger.LogTrace("signature = " + objInfo.signature);

					RestoreViewApp(objInfo);
				}
			}
			catch (Exception ex)
			{

				Logger.LogError(ex.Source + ": " + ex.Message);
			}
			finally
			{
				if (bRead != null)
				{
					bRead.Close();
				}
			}

			Logger.LogTrace("Exit StartHostedObjects");
		}

		/// <summary>
		/// Shuts down every object in m_HTable and then empties the table. The watchdog is reset
		/// periodically so that a long shutdown is not seen as a hang. An exception stops the loop,
		/// and the table is then not cleared.
		/// </summary>
		private void StopHostedObjects()
		{
			Logger.LogTrace("Enter StopHostedObjects");
			try
			{
				WatchdogObject watchdogCls = new WatchdogObjectClass();
				if (watchdogCls == null)
				{
					Logger.LogError("Cannot create watchdogcls");
					return;
				}
				IWatchdog watchdog = (IWatchdog) watchdogCls;
				Logger.LogTrace("Create WatchdogObjectClass succeeded");

				// With 100 per heartbeat, count hits 1 at objects 1, 101, 201, and so on. At each
				// of those the watchdog is reset and count is reloaded, while every other object
				// decrements it. With a setting of 1, the reset happens before every object.
				long count = 1;
				IDictionaryEnumerator it = m_HTable.GetEnumerator();
				while (it.MoveNext())
				{
					if (count == 1)
					{
						watchdog.ResetWatchdog();
						count = m_ShutdownObjectsPerHeartbeat;
					}
					else
					{
						count--;
					}

					int objectId = (int) it.Key;
					Logger.LogTrace("objectId = " + objectId);

					IAutomationObject automationObject = m_InternalAccessManagerHost.GetAutomationObject(objectId);
					Logger.LogTrace("GetAutomationObject succeeded");

					automationObject.Shutdown();
					Logger.LogTrace("Shutdown succeeded");
				}

				m_HTable.Clear();
			}
			catch (Exception ex)
			{

				Logger.LogError(ex.Source + ": " + ex.Message);
			}
			Logger.LogTrace("Exit StopHostedObjects");
		}


		/// <summary>
		/// The utility takes the target first and the link second, the reverse of this method's
		/// parameter order. Errors are logged and not rethrown.
		/// </summary>
		private void CreateShortCutMenu(string sLinkPath, string sTargetPath, string sDescription)
		{
			Logger.LogTrace("Enter CreateShortCutMenu");

			Logger.LogTrace("sLinkPath = " + sLinkPath);
			Logger.LogTrace("sTargetPath = " + sTargetPath);
			Logger.LogTrace("sDescription = " + sDescription);

			try
			{
				IViewEngineUtility viewEngineUtility = this.m_VEUtil;
				viewEngineUtility.CreateShortCut(sTargetPath, sLinkPath, sDescription);
			}
			catch (Exception ex)
			{
				Logger.LogError(ex.Message);
			}

			Logger.LogTrace("Exit CreateShortCutMenu");
		}

		private void DeleteShortCutMenu(string sLinkPath)
		{
			Logger.LogTrace("Enter DeleteShortCutMenu");

			Logger.LogTrace("sLinkPath = " + sLinkPath);
			
			// FileInfo.Exists is false for a directory. When GetShellLinkPath returns only the
			// folder path, nothing is deleted. Exceptions from Delete propagate to SetHandler.
			FileInfo fInfo = new FileInfo(sLinkPath);
			if (fInfo == null)
			{
				Logger.LogError("Cannot create fInfo");
				return;
			}
			if (fInfo.Exists)
			{
				fInfo.Delete();
			}

			Logger.LogTrace("Exit DeleteShortCutMenu");
		}

		/// <summary>
		/// Writes one property value into a checkpoint, creating the primitive and attribute levels
		/// as needed. A lookup that throws or returns null leads to creation. A property that
		/// cannot be set is created with the handle's index1. Exceptions from the create calls
		/// propagate.
		/// </summary>
		private void CheckpointAttribute(
			IAutomationObjectCheckpoint checkpoint,
			MxAttributeHandle			attribute,
			IMxValue					pMxValue)
		{
			// Get primitive checkpoint.

			IPrimitiveCheckpoint foundPrimitiveCheckpoint = null;
			bool bPrimCheckpointFound = false;
			try
			{
				foundPrimitiveCheckpoint = checkpoint.GetPrimitiveCheckpoint(attribute.primitiveId);
				
				if (foundPrimitiveCheckpoint != null)
				{
					bPrimCheckpointFound = true;
				}
			}
			catch
			{
				// Failed to get primitive checkpoint object. A new one will be created.
			}

			if (bPrimCheckpointFound == false)
			{
				// Zero flags are passed by reference to the creation call.
				byte primitiveFlags = 0;
				foundPrimitiveCheckpoint = checkpoint.CreatePrimitiveCheckpoint(attribute.primitiveId, 0, ref primitiveFlags);
			}

			// Get attribute checkpoint

			bool bAttributeCheckpointFound = false;
			IAttributeCheckpoint foundAttributeCheckpoint = null;
			try 
			{
				foundAttributeCheckpoint = foundPrimitiveCheckpoint.GetAttributeCheckpoint(attribute.attributeId);

				if (foundAttributeCheckpoint != null)
				{
					bAttributeCheckpointFound = true;
				}
			}
			catch
			{
				// Failed to get attribute checkpoint object. A new one will be created.
			}
			
			if (bAttributeCheckpointFound == false)
			{
				foundPrimitiveCheckpoint.CreateAttributeCheckpoint(attribute.attributeId, ref foundAttributeCheckpoint);
			}

			// Set the attribute value on the point.

			try 
			{
				foundAttributeCheckpoint.SetPropertyCheckpointValue(attribute.propertyId, pMxValue);					
			}
			catch
			{
				// Failed to set the value since it does not exist.  Add new checkpoints.
				foundAttributeCheckpoint.CreatePropertyCheckpoint(attribute.propertyId, attribute.index1, pMxValue);				
			}
		} //CheckpointAttribute

		/// <summary>
		/// Passes the shape to the deployment object. For a non-empty array, each 1-based custom
		/// struct is copied into a new qualified-struct array, keeping its bytes but retagging it
		/// with 255 as the struct id. Example: two elements produce data[1] and data[2] with the
		/// same bytes and tag 255. An empty array is passed through unchanged.
		/// </summary>
		private void InitializeViewAppShape(
			IObjectDeployment		objectDeployment,
			IMxValue				element)
		{
			int	size;

			element.GetDimensionSize(out size);
			if (size > 0)
			{
				int j;
				MxValue data = new MxValueClass();
				if (data == null)
				{
					Logger.LogError("Cannot create NewElement");
					return;
				}
				data.PutMxDataType(MxDataType.MxQualifiedStruct);
				for (j = 0; j < size; j ++)
				{
					int guid;
					byte[] buf = null;
					MxValue oldValue = new MxValueClass();
					if (oldValue == null)
					{
						Logger.LogError("Cannot create OldValue");
						return;
					}
					MxValue newValue = new MxValueClass();
					if (newValue == null)
					{
						Logger.LogError("Cannot create NewValue");
						return;
					}
					element.GetElement(j + 1, oldValue);
					oldValue.GetCustomStructVB(out guid, ref buf);
					newValue.PutCustomStructVB(255, ref buf);
					data.PutElement(j + 1, newValue);

					oldValue = null;
					newValue = null;
				}
				objectDeployment.InitializeShape(data);
			}
			else
			{
				objectDeployment.InitializeShape(element);
			}
		}

		/// <summary>
		/// Uses the no-update unregister so that DeleteViewApp can send one UpdateObjectsAttribute
		/// after all removals. The id is recorded for checkpointer cleanup and dropped from
		/// m_HTable.
		/// </summary>
		private void RemoveObject(int id, ref System.Collections.ArrayList objectIds)
		{
			// update viewmanager
			m_AccessManagerProvider.UnregisterAutomationObjectNoUpdate(id);

			// keep list of unregistered viewapps
			objectIds.Add(id);

			// remove viewapp from list
			RemoveViewAppFromList(id);
		}

		/// <summary>
		/// Deletes only when a checkpoint lookup returns non-null. Every error is swallowed, so a
		/// missing checkpoint is not an error.
		/// </summary>
		private void DeleteCheckpoint(ICheckpointer pCheckpointer, int objectId)
		{
			try 
			{			
				IAutomationObjectCheckpoint viewCheckpoint = pCheckpointer.GetAutomationObjectCheckpoint(objectId);
				if (viewCheckpoint != null ) 
				{
					pCheckpointer.DeleteCheckpoint(objectId);
				}
			}
			catch 
			{
			}
		}
		
		/// <summary>
		/// Resolves the id and the name separately and classifies the pair. On create (bCreate
		/// true), true means "conflict, do not deploy": id and name agree gives
		/// OBJECT_ALREADY_EXISTS, a differing id gives an id mismatch, and a known id with an
		/// unknown name gives a signature mismatch. On delete, true means "safe to remove" and
		/// requires both to resolve to the same id. Example: delete id 42, "A" whose name maps to
		/// 57 returns false with DEPLOY_ID_MISMATCH_DETECTED formatted with 57 and 42.
		/// </summary>
		private bool IsViewAppExists(
			bool			bCreate,
			int				objectId,
			string			objectName,
			out string		errMesg,
			out ERRORCODE	errCode)
		{
			errCode = ERRORCODE.SUCCESS;

			IAutomationObject automationObject = null;
			bool bValidId = false;
			try
			{
				automationObject = m_InternalAccessManagerHost.GetAutomationObject(objectId);
				bValidId = true;
			}
			catch
			{
			}

			bool bValidName = false;
			int idFromName = 0;
			try
			{
				m_InternalAccessManagerHost.GetAutomationObjectIdByName(objectName, ref idFromName);
				bValidName = true;
			}
			catch
			{
			}

			errMesg = "";
			string format;

			bool bExists;
			if (bCreate == true)
			{
				bExists = false;

				// Case 1
				if (bValidId == true)
				{
					bExists = true;
					if (bValidName == true)
					{
						errMesg = "";
						if (objectId == idFromName)
						{
							errCode = ERRORCODE.OBJECT_ALREADY_EXISTS;

							format = aaViewEngineRuntimeResource.GetString("IDS_ObjectAlreadyDeployed");
							errMesg = String.Format(format, objectName, objectId);
						}
						else
						{
							errCode = ERRORCODE.DEPLOY_ID_MISMATCH_DETECTED;

							format = aaViewEngineRuntimeResource.GetString("IDS_DeployObjectIdMismatchDetected");
							errMesg = String.Format(format, idFromName, objectId);
						}
					}
					else
					{
						string tagName;
						// If the tag name cannot be read, the result still counts as existing, but
						// errCode stays SUCCESS and errMesg stays empty.
						if (GetTagName(out tagName, automationObject) == true)
						{
							errCode = ERRORCODE.DEPLOY_SIGNATURE_MISMATCH;

							format = aaViewEngineRuntimeResource.GetString("IDS_DeploySignatureMismatch");
							errMesg = String.Format(format, tagName, objectId);
						}
					}
				}
				else if (bValidName == true)
				{
					bExists = true;
					errCode = ERRORCODE.DEPLOY_ID_MISMATCH_DETECTED;

					format = aaViewEngineRuntimeResource.GetString("IDS_DeployObjectIdMismatchDetected");
					errMesg = String.Format(format, idFromName, objectId);
				}
			}
			else
			{
				bExists = true;

				// Case 1
				if (bValidId == false)
				{
					// Delete case: the id is unknown. An unknown name gives OBJECT_NOT_FOUND, and
					// a known name that maps elsewhere gives the undeploy id mismatch.
					bExists = false;
					if (bValidName == false)
					{
						errCode = ERRORCODE.OBJECT_NOT_FOUND;

						format = aaViewEngineRuntimeResource.GetString("IDS_ObjectDoesNotExist");
						errMesg = String.Format(format, objectName, objectId);
					}
					else
					{
						errCode = ERRORCODE.DEPLOY_ID_MISMATCH_DETECTED;

						format = aaViewEngineRuntimeResource.GetString("IDS_UnDeployObjectIdMismatchDetected");
						errMesg = String.Format(format, idFromName, objectId);
					}
				}
				else if (bValidName == false)
				{
					// Case 2
					bExists = false;
					string tagName;
					if (GetTagName(out tagName, automationObject) == true)
					{
						errCode = ERRORCODE.DEPLOY_SIGNATURE_MISMATCH;

						format = aaViewEngineRuntimeResource.GetString("IDS_UnDeploySignatureMismatch");
						errMesg = String.Format(format, tagName, objectId);
					}
				}
				else if (objectId != idFromName)
				{
					bExists = false;
					errCode = ERRORCODE.DEPLOY_ID_MISMATCH_DETECTED;

					format = aaViewEngineRuntimeResource.GetString("IDS_UnDeployObjectIdMismatchDetected");
					errMesg = String.Format(format,	idFromName, objectId);
				}
			}
			return bExists;
		}
		
		/// <summary>
		/// Reads the string at primitive 2, attribute 100, property 10. It returns false only when
		/// an exception occurs. The read status is not checked, so a failed read that does not
		/// throw still returns true.
		/// </summary>
		private bool GetTagName(
			out string tagName, IAutomationObject pAutomationObject)
		{
			bool bRc = true;
			tagName = "";
			MxAttributeHandle idxATopName;
			MxValueClass	valueCls;
			MxValue pDataOut;
			MxStatus pStatus = new MxStatus();
			short hqs = 0;

			try
			{
				idxATopName = new MxAttributeHandle();
				idxATopName.primitiveId = 2;
				idxATopName.propertyId = 10;
				idxATopName.attributeId = 100;
				idxATopName.index1 = 0;
				idxATopName.signature = 0;
				
				valueCls = new MxValueClass();
				if (valueCls == null)
				{
					Logger.LogError("Cannot create valueCls");
					return false;
				}
				pDataOut = valueCls;
				pAutomationObject.GetAttribute(
					MxOperationContext.ExecutionActionContext,
					ref idxATopName,
					pDataOut,
					ref hqs,
					ref pStatus);
			
				tagName = pDataOut.GetString();
			}
			catch
			{
				bRc = false;
			}
			return bRc;
		}
		
		/// <summary>
		/// Reads the scan state with a good-or-bad quality and a status. bIsRestore selects
		/// attribute 104 (true) or 105 (false). Afterwards the handle always points at 104, so a
		/// caller that writes through it targets 104 whichever attribute was read.
		/// </summary>
		private void GetObjectScanState(
			IAutomationObject	pAutomationObject,
			bool				bIsRestore,
			out MxAttributeHandle	handle,
			out MxValue				objectScanState,
			out short				quality,
			out MxStatus			status)
		{
			handle = new MxAttributeHandle();
			handle.primitiveId = 2;
			handle.propertyId = 10;
			if (bIsRestore == true)
				handle.attributeId = 104;
			else
				handle.attributeId = 105;
			handle.index1 = 0;
			handle.signature = 0;
			
			quality = 0;
			status = new MxStatus();
			objectScanState = new MxValueClass();
			pAutomationObject.GetAttribute(
				MxOperationContext.ExecutionActionContext,
				ref handle,
				objectScanState,
				ref quality,
				ref status);
			handle.attributeId = 104;
		}

		//
		// this function is to restore the scan state for viewapp after host startup
		//
		private void RestoreObjectScanState(IAutomationObject pAutomationObject)
		{
			MxAttributeHandle handle;
			MxValue objectScanState;
			short quality;
			MxStatus status;

			GetObjectScanState(pAutomationObject, true,  out handle, out objectScanState, out quality, out status);

			aaMxDataQuality qualityCls = new aaMxDataQuality(quality);

			if (qualityCls == null)
			{
				Logger.LogError("Cannot create qualityCls");
				return;
			}

			Logger.LogTrace("objectScanState = " + objectScanState.GetBoolean());
			Logger.LogTrace("quality.IsGood() = " + qualityCls.IsGood());
			Logger.LogTrace("status.success = " + status.success);

			if (status.success == -1 && qualityCls.IsGood())
			{
				MxValueClass outDataCls = new MxValueClass();
				if (outDataCls == null)
				{
					Logger.LogError("Cannot create outDataCls");
					return;
				}
				MxValue outData=outDataCls;

				pAutomationObject.SystemSetAttribute(
					ref handle,
					objectScanState,
					outData,
					ref status);

				Logger.LogTrace("Set ObjectScanState status.success = " + status.success);
			}
		}

		/// <summary>
		/// The info string's fields are separated by '|'. With "Tools|MyApp|Desc|app.exe" the
		/// result is "&lt;Common Programs&gt;\Tools\MyApp.lnk". If the value is not one-dimensional
		/// or has fewer than two fields, only the folder path is returned. A missing registry key
		/// throws.
		/// </summary>
		private string GetShellLinkPath(IMxValue pMxValue)
		{
			RegistryKey localmachine = Registry.LocalMachine;
			RegistryKey key = localmachine.OpenSubKey(sShellFolderPath);
			string sCommProgsPath = key.GetValue("Common Programs").ToString();
			Logger.LogTrace("sCommProgsPath = " + sCommProgsPath);
			key.Close();

			StringBuilder sbFileName = new StringBuilder(sCommProgsPath);
			if (sbFileName == null)
			{
				Logger.LogError("Cannot create sb");
				return null;
			}

			// "ShortCutMenuName|FileName|Description|..."	
			short shNumDim;
			pMxValue.GetDimensionCount(out shNumDim);
			
			if (shNumDim == 1)
			{
				MxValueClass infoCls=new MxValueClass();
				if (infoCls == null)
				{
					Logger.LogError("Cannot create MxValCls");
					return null;
				}
				MxValue pInfo=infoCls;

				pMxValue.GetElement(1, pInfo);
				
				string sInfo;
				sInfo = pInfo.GetString();
				Logger.LogTrace("sInfo = " + sInfo);

				char[] sep={'|'};
				string[] sArray = sInfo.Split(sep);

				if (sArray.Length > 1)  
				{
					sbFileName.Append(Path.DirectorySeparatorChar);
					sbFileName.Append(sArray[0]);
					sbFileName.Append(Path.DirectorySeparatorChar);
					sbFileName.Append(sArray[1]);
					sbFileName.Append(".lnk");
				}
			}
			return sbFileName.ToString();
		}

		/// <summary>
		/// Appends field 3 to RootPath when there are more than three fields.
		/// "Tools|MyApp|Desc|app.exe" gives "&lt;RootPath&gt;\app.exe". Otherwise RootPath alone is
		/// returned.
		/// </summary>
		private string GetTargetPath(IMxValue pMxValue)
		{
			RegistryKey localmachine = Registry.LocalMachine;
			RegistryKey key = localmachine.OpenSubKey(sFrameworkPath);
			string sFwPath = key.GetValue("RootPath").ToString();
			key.Close();

			StringBuilder sbTargetPath = new StringBuilder(sFwPath);
			if (sbTargetPath == null)
			{
				Logger.LogError("Cannot create sb");
				return null;
			}

			// "ShortCutMenuName|FileName|Description|TypicalFileName|...."
			short shNumDim;
			pMxValue.GetDimensionCount(out shNumDim);
			if (shNumDim == 1)
			{
				MxValueClass infoCls=new MxValueClass();
				if (infoCls == null)
				{
					Logger.LogError("Cannot create MxValCls");
					return null;
				}
				MxValue pInfo=infoCls;
				pMxValue.GetElement(1, pInfo);
				string sInfo;
				sInfo = pInfo.GetString();
				char[] sep={'|'};
				string[] sArray = sInfo.Split(sep);
				if (sArray.Length > 3)
				{
					sbTargetPath.Append(Path.DirectorySeparatorChar);
					sbTargetPath.Append(sArray[3]);
				}
			}
			return sbTargetPath.ToString();
		}

		/// <summary>
		/// Returns field 2 of the '|' list, or "" when the value is not one-dimensional or has
		/// three or fewer fields.
		/// </summary>
		private string GetDescription(IMxValue pMxValue)
		{
			// "ShortCutMenuName|FileName|Description|...."
			short shNumDim;
			pMxValue.GetDimensionCount(out shNumDim);

			string sDescription = "";
			if (shNumDim == 1)
			{
				MxValueClass infoCls=new MxValueClass();
				if (infoCls == null)
				{
					Logger.LogError("Cannot create MxValCls");
					return null;
				}
				MxValue pInfo=infoCls;
				pMxValue.GetElement(1, pInfo);
				string sInfo;
				sInfo = pInfo.GetString();
				char[] sep={'|'};
				string[] sArray = sInfo.Split(sep);
				if (sArray.Length > 2)
				{
					sDescription = sArray[2];
				}
			} 
			return sDescription;
		}

		/// <summary>
		/// Sends the registered lockout message to the main window of each process named "Viewer"
		/// and returns true at the first non-zero reply. It returns false when no such process
		/// exists or every reply is 0.
		/// </summary>
		private bool GetViewerLockoutMode()
		{
			Process[] runningProcesses = Process.GetProcessesByName("Viewer");
			foreach (Process proc in runningProcesses)
			{
				Logger.LogTrace("About to send lockout message request " + m_nViewappLockoutMsg + " to window: " + proc.MainWindowTitle);
				EnumWindowsItem item = new EnumWindowsItem(proc.MainWindowHandle);
				int nresponse = item.SendMessage(m_nViewappLockoutMsg);
				Logger.LogTrace("The viewer responded to the lockout mode request with: " + nresponse);
				item = null;
				if (nresponse != 0)
					return true;
			}
			Logger.LogTrace("There are no running viewers in lockout mode");
			return false;
		}
		#endregion //Private member functions

		#region Public member functions

		/// <summary>
		/// Reports this assembly's file path and the name of its embedded resource set to the
		/// platform.
		/// </summary>
		public void GetPrimitiveInfo2(
			out string pFilename,
			out string pResourceName)
		{
			Logger.LogTrace("Enter GetPrimitiveInfo2");

			// Get the current directory
			Assembly assemb = Assembly.GetExecutingAssembly();
			pFilename = assemb.Location;
			pResourceName = "ViewEngineRuntimeServer.Resource1.resources";
			
			Logger.LogTrace("Assembly location = " + assemb.Location);
			Logger.LogTrace("Resource name = " + pResourceName);

			Logger.LogTrace("Exit GetPrimitiveInfo2");
		}

		/// <summary>
		/// Does no per-cycle work. All work in this primitive is driven by SetHandler.
		/// </summary>
		public void Execute()
		{
		}

		/// <summary>
		/// Stores the site and reads the shutdown batch size from the platform's bootstrap registry
		/// key. The site fields are set before any registry access, so they survive a registry
		/// failure. A non-numeric value makes int.Parse throw, which is logged, and the default
		/// stays.
		/// </summary>
		public void Initialize(
			short primitiveId,
			IPrimitiveRuntimeSite pSite)
		{

			Logger.LogTrace("Enter Initialize");

			try 
			{
				// store the site
				m_Site2 = (IPrimitiveRuntimeSite2) pSite;
				m_Site = pSite;
			
				PlatformRegistryAccessObject platformRegAccessCls = new PlatformRegistryAccessObjectClass();
				if (platformRegAccessCls == null)
				{
					Logger.LogError("Cannot create platformRegAccessCls");
					return;
				}
				IPlatformRegistryAccess platformRegAccess = platformRegAccessCls;

				string rootRegKey = null;
				platformRegAccess.GetRootKey(ref rootRegKey);
				
				// "Bootstrap" is appended without a separator, so the root key returned by the
				// platform must already end with one.
				rootRegKey = rootRegKey + "Bootstrap";
				
				RegistryKey localmachine = Registry.LocalMachine;
				RegistryKey subKey = localmachine.OpenSubKey(rootRegKey, true);

				Logger.LogTrace("Bootstrap registry path = " + rootRegKey);

				object value = subKey.GetValue("ViewEngine_ShutdownObjectsPerHeartbeat");
				if (value != null)
				{
					m_ShutdownObjectsPerHeartbeat = int.Parse(value.ToString());
				}
				else
				{
					// A missing value is written back with the current default, which creates the
					// setting on first run. This is why the key is opened writable.
					subKey.SetValue("ViewEngine_ShutdownObjectsPerHeartbeat", m_ShutdownObjectsPerHeartbeat);
				}
				
				Logger.LogTrace("ViewEngine_ShutdownObjectsPerHeartbeat = " + m_ShutdownObjectsPerHeartbeat);

			}
			catch(Exception ex)
			{
				Logger.LogError(ex.Source + ": " + ex.Message);
			}
			Logger.LogTrace("Exit Initialize");
		}

		/// <summary>
		/// Only clears user sessions. Hosted objects are shut down separately through attribute
		/// 103.
		/// </summary>
		public void Shutdown()
		{
			Logger.LogTrace("Enter Shutdown");
			try
			{
				m_SessionManager.DeleteAllSessions();
				Logger.LogTrace("DeleteAllSessions succeeded");
			}
			catch (Exception ex)
			{
				Logger.LogError(ex.Source + ": " + ex.Message);
			}
			Logger.LogTrace("Exit Shutdown");
		}

		/// <summary>
		/// Collects the platform services that CreateViewApp, RestoreViewApp and the other handlers
		/// rely on, so it must run before SetHandler does any real work. It then registers a TCP
		/// remoting channel on the first free port from 8086 to 8105.
		/// </summary>
		public void Startup(ref StartupInfo startInfo)
		{
			int PORT_NO = 8086;

			Logger.LogTrace("Enter StartUp");

			try
			{
				m_startupInfo = startInfo;

				IInternalPrimitiveRuntimeSite pInternalSite = (IInternalPrimitiveRuntimeSite) m_Site2;

				// get the access manager host 
				IAccessManagerHost accessManagerHostLocal = null;
				pInternalSite.GetAccessManagerHost(ref accessManagerHostLocal);
				m_AccessManagerHost = accessManagerHostLocal;

				m_AccessManagerProvider = (IAccessManagerProvider) m_AccessManagerHost;
				m_InternalAccessManagerHost = (IInternalAccessManagerHost) m_AccessManagerHost;
				
				// get the scheduler
				m_Scheduler = pInternalSite.GetScheduler();

				// get the checkpointer
				ICheckpointer checkpointerLocal = null;
				pInternalSite.GetCheckpointer(ref checkpointerLocal);
				m_Checkpointer = (ICheckpointer2) checkpointerLocal;

				m_SecurityChecker = pInternalSite.GetSecurityChecker();	
				m_UserAuthenticator = pInternalSite.GetUserAuthenticator();

				m_Site.GetEventPublisher(out m_EventPublisher);

				// Try successive port numbers until a channel can be registered.
				bool bContinue = false;
				int i = 0;
				// Stops at the first successful registration. For example, if 8086 and 8087 fail,
				// i reaches 2 and port 8088 is used. If all 20 ports fail, no channel exists and
				// only warnings are logged.
				while ((i < 20) && (bContinue == false))
				{
					try
					{
						Logger.LogTrace("Try to register channel " + (PORT_NO + i));

						IDictionary properties = new Hashtable();
							properties["port"] = PORT_NO + i;

						var serverProvider = new BinaryServerFormatterSinkProvider ();
						// The Low filter level limits remoting deserialization to the basic set of
						// types.
						serverProvider.TypeFilterLevel = TypeFilterLevel.Low;
						TcpChannel channel = new TcpChannel(
							properties,
							new BinaryClientFormatterSinkProvider(),
							serverProvider);

						ChannelServices.RegisterChannel(channel);

						bContinue = true;

						//
						// Write the port number to the remoting port attribute
						//

						AttributeHandle attribute = new AttributeHandle();

						// Publishes the chosen port to attribute 112 of primitive 100. A failure
						// here is logged and does not undo the channel registration.
						attribute.shPrimitiveId = 100;
						attribute.shPropertyId = 10;
						attribute.shAttributeId = 112;
						attribute.shIndex1 = -1;
						IMxValue pPortMxValue = new MxValueClass();

						if (pPortMxValue == null)
						{
							Logger.LogError("Cannot create port MxValue");
							return;
						}

						try
						{
							pPortMxValue.PutInteger(PORT_NO + i);								
							m_Site.SetAttribute(ref attribute, pPortMxValue);
						}
						catch (Exception ex)
						{
							Logger.LogError("Failed to SetAttribute, _RemotingPort: " + ex.Message);
						}
					
						Logger.LogTrace("Register channel " +((PORT_NO + i)).ToString() + " succeeded.");
					}
					catch(SocketException)
					{
						// We must have failed to get a good port number.  Try again
						i++;
					}
					catch(Exception ex)
					{
						// We must have failed to get a good port number.  Try again
						i++;
						Logger.LogWarning(ex.Message);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.LogError(ex.Source + ": " + ex.Message);
			}

			Logger.LogTrace("Exit StartUp");
		}

		/// <summary>
		/// Presets success, ignores every property except 10, and dispatches on the attribute id.
		/// Most operations run only in the action call context, but 110, 111 and 113 run in any
		/// context. An unknown attribute id leaves the preset success untouched.
		/// </summary>
		public void SetHandler(
			ref AttributeHandle pHandle,
			ref SetInfo pInfo,
			IMxValue pMxValue,
			ref MxStatus pStatus)
		{
			Logger.LogTrace("Enter SetHandler");

			pStatus.success = -1;
			pStatus.Category = MxStatusCategory.MxCategoryOk;
			pStatus.detail = 0;
			pStatus.detectedBy = MxStatusSource.MxSourceRespondingAutomationObject;

			Logger.LogTrace("shAttributeId = " + pHandle.shAttributeId);

			if (pHandle.shPropertyId != 10)
			{
				return;
			}

			switch(pHandle.shAttributeId)
			{
				case 100:

					if (pInfo.callContext == (ECALLCONTEXTFLAG.aaCALLCONTEXT_ACTION))
					{
						CreateViewApp(pMxValue, ref pStatus);
					}
					break;

				case 113:
					IInternalPrimitiveRuntimeSite pInternalSite = (IInternalPrimitiveRuntimeSite) m_Site;
					IMxValue pDataOut = pInternalSite.GetSystemSetOutMxValue();
					bool bLockoutMode = false;
					bLockoutMode = GetViewerLockoutMode();
					pDataOut.PutBoolean(bLockoutMode);
					break;

				case 101:

					if (pInfo.callContext == (ECALLCONTEXTFLAG.aaCALLCONTEXT_ACTION))
					{
						DeleteViewApp(pMxValue, ref pStatus);
					}
					break;

				case 102:
					// Only a boolean is accepted. True starts the hosted objects, false is a
					// no-op, and any other type fails with detail 1005. Attribute 103 below
					// follows the same rule for stopping.
					if (pInfo.callContext == (ECALLCONTEXTFLAG.aaCALLCONTEXT_ACTION))
					{
						if (pMxValue.GetDataType() == MxDataType.MxBoolean)
						{
							if (pMxValue.GetBoolean())
							{
								StartHostedObjects();
							}
						}
						else
						{
							pStatus.success = 0;
							pStatus.Category = MxStatusCategory.MxCategoryConfigurationError;
							pStatus.detail = 1005;
						}
					}
					break;

				case 103:
					if (pInfo.callContext == (ECALLCONTEXTFLAG.aaCALLCONTEXT_ACTION))
					{
						if (pMxValue.GetDataType() == MxDataType.MxBoolean)
						{
							if (pMxValue.GetBoolean())
							{
								StopHostedObjects();
							}
						}
						else
						{
							pStatus.success = 0;
							pStatus.Category = MxStatusCategory.MxCategoryConfigurationError;
							pStatus.detail = 1005;
						}
					}
					break;

				// Creates the shortcut from the same '|'-separated info value parsed three times,
				// once each for the link, target and description.
				case 110:
					string sShellLinkPath;
					sShellLinkPath = GetShellLinkPath(pMxValue);

					string sTargetPath;
					sTargetPath = GetTargetPath(pMxValue);

					string sDescription;
					sDescription = GetDescription(pMxValue);
					
					CreateShortCutMenu(sShellLinkPath, sTargetPath, sDescription);

					break;

				case 111:

					string sShellLinkPath2;
					sShellLinkPath2 = GetShellLinkPath(pMxValue);

					DeleteShortCutMenu(sShellLinkPath2);

					break;

				case 104:
				
					if (pInfo.callContext == (ECALLCONTEXTFLAG.aaCALLCONTEXT_ACTION))
					{
						m_SessionManager.CreateSession(
							pMxValue,
							m_Site,
							ref pStatus);
					}
					break;

				case 105:
				
					if (pInfo.callContext == (ECALLCONTEXTFLAG.aaCALLCONTEXT_ACTION))
					{
						m_SessionManager.DeleteSession(
							pMxValue,
							ref pStatus);
					}
					break;

				case 106:

					if (pInfo.callContext == (ECALLCONTEXTFLAG.aaCALLCONTEXT_ACTION))
					{
						m_SessionManager.SessionLogonUser(
							pMxValue,
							m_Site,
							ref pStatus);
					}
					break;
				case 108:
				
					if (pInfo.callContext == (ECALLCONTEXTFLAG.aaCALLCONTEXT_ACTION))
					{
						GetViewApp(pMxValue, ref pStatus);
					}
					break;

			}

			Logger.LogTrace("Exit SetHandler");
		}

		/// <summary>
		/// Returns null for every detailed error code.
		/// </summary>
		public string GetStatusDescription(
			short					shDetailedErrorCode)
		{
			return null;
		}

		/// <summary>
		/// Forwards the host's scan-state change to every object in m_HTable. The first failure
		/// stops the loop, so the remaining objects are not told.
		/// </summary>
		public void SetScanState(
			bool		bOnScan)
		{
			Logger.LogTrace("Enter SetScanState");
			Logger.LogTrace("bOnScan = " + bOnScan);
			
			try
			{
				IDictionaryEnumerator it = m_HTable.GetEnumerator();
				while (it.MoveNext())
				{
					int objectId = (int) it.Key;
					Logger.LogTrace("objectId = " + objectId);

					IAutomationObject automationObject = m_InternalAccessManagerHost.GetAutomationObject(objectId);
					Logger.LogTrace("GetAutomationObject succeeded");

					automationObject.OnHostScanStateChange(bOnScan);
					Logger.LogTrace("OnHostScanStateChange succeeded");
				}
			}
			catch (Exception ex)
			{

				Logger.LogError(ex.Source + ": " + ex.Message);
			}
			Logger.LogTrace("Exit SetScanState");
		}


		#endregion // Publics

		/// <summary>
		/// Filled from an object's checkpoint in StartHostedObjects and consumed by RestoreViewApp.
		/// </summary>
		private struct ObjectInfo
		{
			public Guid clsid;
			public int objectid;
			public string name;
			public int signature;
		}
	}
}
