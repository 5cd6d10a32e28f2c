// Stand-in for the platform SDK types that the view engine's runtime objects (011, 028) use:
// the hosted automation objects and their deployment, the access manager, scheduler and
// checkpointer interfaces, security, the platform registry and the watchdog. The platform itself
// is not rebuilt: ViewEnginePlatform*.cs keep its state in memory. Like Runtime.cs, the types
// stand once in ElleLix.Core; "using ArchestrA.MessageExchange.Internal / ArchestrA.Security"
// resolve through the anchors below.
using System;
using ElleLix.Core.Values;

namespace ArchestrA.MessageExchange.Internal
{
    internal static class ViewEngineNamespaceAnchor { }
}

namespace ArchestrA.Security
{
    internal static class ViewEngineNamespaceAnchor { }
}

namespace ElleLix.Security
{
    public enum EPERMISSION_ACCESS
    {
        ePERMISSION_DENIED = 0,
        ePERMISSION_GRANTED = 1,
    }
}

namespace ElleLix
{
    public enum MxAccessStatusDetail
    {
        mxErrStatusWriteFailBadType = 1005,
    }
}

namespace ElleLix.Core
{
    /// <summary>A primitive whose attribute definitions are in a .NET resource.</summary>
    public interface IPrimitiveDeployment2
    {
        void GetPrimitiveInfo2(out string fileName, out string resourceName);
    }

    /// <summary>A custom structure value: a type tag and its bytes.</summary>
    public partial interface IMxValue
    {
        void GetCustomStructVB(out int guid, ref byte[] data);
        void PutCustomStructVB(int guid, ref byte[] data);
    }
}

namespace ElleLix.Core.Values
{
    public partial class MxValue
    {
        private sealed class CustomStruct
        {
            public int Guid;
            public byte[] Data;
            public override string ToString() => "struct " + Guid + " (" + Data.Length + " bytes)";
        }

        public void GetCustomStructVB(out int guid, ref byte[] data)
        {
            var s = value as CustomStruct;
            if (s == null)
            {
                throw new InvalidCastException("the value is not a custom structure");
            }
            guid = s.Guid;
            data = (byte[])s.Data.Clone();
        }

        public void PutCustomStructVB(int guid, ref byte[] data)
        {
            Set(MxDataType.MxQualifiedStruct, new CustomStruct { Guid = guid, Data = (byte[])(data ?? new byte[0]).Clone() });
        }
    }
}

namespace ElleLix.Core
{
    /// <summary>A property of an attribute of a hosted automation object.</summary>
    public struct MxAttributeHandle
    {
        public short primitiveId;
        public short attributeId;
        public short propertyId;
        public short index1;
        public int signature;
    }

    public enum MxOperationContext
    {
        ExecutionActionContext = 0,
        SupervisoryContext = 1,
    }

    public enum ObjectStateEnum
    {
        Undefined = 0,
        Operational = 1,
        ShutDown = 2,
    }

    /// <summary>The per-object result codes of deploy and undeploy.</summary>
    public enum ERRORCODE
    {
        SUCCESS = 0,
        CANNOT_CREATE_OBJECT,
        VIEWENGINE_ERROR,
        SHUTDOWN_ERROR,
        OBJECT_ALREADY_EXISTS,
        DEPLOY_ID_MISMATCH_DETECTED,
        DEPLOY_SIGNATURE_MISMATCH,
        OBJECT_NOT_FOUND,
    }

    public enum MxSuccessFail
    {
        FAIL = 0,
        SUCCESS = -1,
    }

    public enum MxCOMPlatformError
    {
        mxNoDetailedError = 0,
    }

    public enum MxErrorStatus
    {
        mxErrStatusCancelDeployViewInUseMxStatusDetail = 8010,
    }

    public enum MxSecurityClassification
    {
        MxSecurityFreeAccess = 0,
        MxSecurityOperate = 1,
        MxSecuritySecuredWrite = 2,
        MxSecurityVerifiedWrite = 3,
        MxSecurityTune = 4,
        MxSecurityConfigure = 5,
        MxSecurityViewOnly = 6,
    }

    /// <summary>The VB form of a GUID.</summary>
    public struct VBGUID
    {
        public int Data1;
        public short Data2;
        public short Data3;
        public byte[] Data4;
    }

    public struct tagPlatformRegistrationInformation
    {
        public string platformName;
        public string nodeName;
    }

    public struct tagClusterRegistrationInformation
    {
        public string clusterName;
    }

    public interface IAutomationObject
    {
        void Initialize(string name, int objectId, IAccessManagerHost accessManagerHost, IScheduler scheduler,
            ICheckpointer checkpointer, IAutomationObjectCheckpoint checkpoint, object reserved,
            ISecurityChecker securityChecker, IUserAuthenticator userAuthenticator, IEventPublisher eventPublisher, object reserved2);
        void Startup(ESTARTUPCONTEXT context);
        void Shutdown();
        void SetState(ObjectStateEnum state);
        void OnHostScanStateChange(bool onScan);
        void GetAttribute(MxOperationContext context, ref MxAttributeHandle handle, IMxValue value, ref short quality, ref MxStatus status);
        void SystemSetAttribute(ref MxAttributeHandle handle, IMxValue value, IMxValue valueOut, ref MxStatus status);
        void UserSetAttribute(ref MxAttributeHandle handle, IMxValue value, ref Guid userId, ref Guid verifierId, bool verified, string source, ref MxStatus status);
        void GetStatusDescription(ref MxAttributeHandle handle, ref MxStatus status, ref string description);
    }

    public interface IAutomationObject2 : IAutomationObject
    {
    }

    public interface IObjectDeployment
    {
        void InitializeShape(IMxValue primitives);
        void DeployComplete();
        void GetMessages(IMxValue messages);
    }

    public interface IAccessManagerHost
    {
    }

    public interface IAccessManagerProvider
    {
        void RegisterAutomationObject(IAutomationObject automationObject, int objectId, string name, int signature);
        void UnregisterAutomationObjectNoUpdate(int objectId);
        void ObjectRestored(IAutomationObject automationObject, int objectId);
        void UpdateObjectsAttribute();
    }

    public interface IInternalAccessManagerHost
    {
        /// <summary>Throws when no object has that ID.</summary>
        IAutomationObject GetAutomationObject(int objectId);
        /// <summary>Throws when no object has that name.</summary>
        void GetAutomationObjectIdByName(string name, ref int objectId);
        void GetMxStatusDescription(MxStatus status, ref string description);
    }

    public interface IScheduler
    {
        void CheckpointObjects();
    }

    public interface IAttributeCheckpoint
    {
        /// <summary>Throws when the property has no checkpoint yet.</summary>
        void SetPropertyCheckpointValue(short propertyId, IMxValue value);
        void CreatePropertyCheckpoint(short propertyId, short index, IMxValue value);
    }

    public interface IPrimitiveCheckpoint
    {
        IAttributeCheckpoint GetAttributeCheckpoint(short attributeId);
        void CreateAttributeCheckpoint(short attributeId, ref IAttributeCheckpoint checkpoint);
    }

    public interface IAutomationObjectCheckpoint
    {
        int Id { get; }
        Guid AutomationObjectCLSID { get; }
        string AutomationObjectName { get; }
        int AutomationObjectSignature { get; }
        byte[] GetCheckpointData();
        IPrimitiveCheckpoint GetPrimitiveCheckpoint(short primitiveId);
        IPrimitiveCheckpoint CreatePrimitiveCheckpoint(short primitiveId, int signature, ref byte flags);
    }

    public interface ICheckpointer
    {
        /// <summary>Throws when there is no checkpoint for that object.</summary>
        IAutomationObjectCheckpoint GetAutomationObjectCheckpoint(int objectId);
        IAutomationObjectCheckpoint CreateAutomationObjectCheckpoint(int objectId, string name, Guid clsid, int signature);
        void DeleteCheckpoint(int objectId);
        void DeleteCheckpoints(int count, ref int firstObjectId);
        void RegisterAutomationObject(int objectId);
        void UnRegisterAutomationObject(int objectId);
        void RestoreAutomationObject(IInternalAccessManagerHost host, int objectId);
        void PersistDeployedCheckpoints();
    }

    public interface ICheckpointer2 : ICheckpointer
    {
    }

    public interface ISecurityChecker
    {
        void CheckOperationPermission(Guid user, string securityGroup, MxSecurityClassification classification, out ElleLix.Security.EPERMISSION_ACCESS result);
    }

    public interface IUserAuthenticator
    {
    }

    public interface IEventPublisher
    {
        void PublishEvent(string source, string message);
    }

    /// <summary>Calls back the result of a system connection write.</summary>
    public interface IMxCallback
    {
        void OnDataChange(int userData);
        void OnSetAttributeResult(int referenceHandle, ref MxStatus status, string statusDescription, IMxValue valueOut);
    }

    /// <summary>The platform's connection for writes to other objects that answer later.</summary>
    public interface IMxSystemConnection
    {
        int SystemRegisterReference(string reference);
        void SystemUnregisterReference(int referenceHandle);
        void SystemSetAttribute(int referenceHandle, IMxValue value, IMxCallback callback);
    }

    /// <summary>The engine services a primitive of the view engine reaches beyond its attributes.</summary>
    public interface IInternalPrimitiveRuntimeSite
    {
        /// <summary>The value a SetHandler hands back to the client that wrote.</summary>
        IMxValue GetSystemSetOutMxValue();
        void GetAccessManagerHost(ref IAccessManagerHost host);
        IScheduler GetScheduler();
        void GetCheckpointer(ref ICheckpointer checkpointer);
        ISecurityChecker GetSecurityChecker();
        IUserAuthenticator GetUserAuthenticator();
        IMxSystemConnection GetMxSystemConnection();
        void GetPlatformInformation(out tagPlatformRegistrationInformation platform, out tagClusterRegistrationInformation cluster);
    }

    public static class PrimitiveRuntimeSiteExtensions
    {
        /// <summary>The engine's event publisher (IPrimitiveRuntimeSite.GetEventPublisher).</summary>
        public static void GetEventPublisher(this IPrimitiveRuntimeSite site, out IEventPublisher publisher)
        {
            publisher = ArchestrA.Engine.ViewEnginePlatform.Of(site);
        }
    }

    /// <summary>Reads the OPC quality word.</summary>
    public class aaMxDataQuality
    {
        private readonly short quality;

        public aaMxDataQuality(short quality)
        {
            this.quality = quality;
        }

        public bool IsGood() => (quality & 0xC0) == 0xC0;
    }

    /// <summary>Where this platform keeps its settings under HKEY_LOCAL_MACHINE.</summary>
    public interface IPlatformRegistryAccess
    {
        void GetRootKey(ref string rootKey);
    }

    public interface PlatformRegistryAccessObject : IPlatformRegistryAccess
    {
    }

    public class PlatformRegistryAccessObjectClass : PlatformRegistryAccessObject
    {
        public void GetRootKey(ref string rootKey)
        {
            rootKey = @"SOFTWARE\ArchestrA\Framework\";
        }
    }

    /// <summary>The platform's watchdog: a long job resets it to show that it is still alive.</summary>
    public interface IWatchdog
    {
        void ResetWatchdog();
    }

    public interface WatchdogObject : IWatchdog
    {
    }

    public class WatchdogObjectClass : WatchdogObject
    {
        /// <summary>The last time any job reset the watchdog.</summary>
        public static DateTime LastReset { get; private set; }
        public static int Resets { get; private set; }

        public void ResetWatchdog()
        {
            LastReset = DateTime.UtcNow;
            Resets++;
        }
    }
}
