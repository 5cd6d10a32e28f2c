// Stand-in for the platform SDK types that runtime objects (primitives) use to talk to the
// runtime engine: the primitive interfaces, the engine's site interfaces, attribute handles,
// status and data-type enums. The engine itself is not rebuilt: ArchestrA.Engine (Engine*.cs)
// is a plain stand-in that implements these sites.
//
// The product's code names these types under two namespaces (ArchestrA.Core and ElleLix.Core)
// and mixes them in one signature, which needs type identity: the types are defined once here,
// in ElleLix.Core, and a project that writes "using ArchestrA.Core" adds
// "global using ElleLix.Core;" (a <Using Include="ElleLix.Core" /> item) so both names reach them
// (and ElleLix.Core.Values for MxValue: see RuntimeMxValue.cs).
using System;

namespace ArchestrA.Core
{
    // Namespace kept so that "using ArchestrA.Core;" resolves (see the comment above).
    internal static class RuntimeNamespaceAnchor { }
}

namespace ArchestrA.EngineGatewayAPI
{
    internal static class RuntimeNamespaceAnchor { }
}

namespace ArchestrA.GRAccess
{
    internal static class RuntimeNamespaceAnchor { }
}

namespace ArchestrA.MessageExchange
{
    internal static class RuntimeNamespaceAnchor { }
}

namespace ElleLix.MessageExchange
{
    /// <summary>The engine's site hands out the object's supervisory connection through this.</summary>
    public interface IMxConnectionAccess
    {
        void GetMxConnection(out object connection);
    }
}

namespace ElleLix.Core
{
    /// <summary>Addresses one property of one attribute of one primitive of the object.</summary>
    public struct AttributeHandle
    {
        public short shPrimitiveId;
        public short shAttributeId;
        /// <summary>10 value, 13 quality, 4 data type.</summary>
        public short shPropertyId;
        /// <summary>1-based array index; 0 addresses the whole attribute.</summary>
        public short shIndex1;
    }

    /// <summary>Why the engine calls a set handler.</summary>
    public enum ECALLCONTEXTFLAG
    {
        aaCALLCONTEXT_NONE = 0,
        aaCALLCONTEXT_ACTION = 1,
        MXMSG_SECURITY_TEST = 2,
    }

    public struct SetInfo
    {
        public ECALLCONTEXTFLAG callContext;
        /// <summary>Quoted back in IPrimitiveRuntimeSiteEx.MxConnectionSetResponse when the
        /// handler answered Pending.</summary>
        public int responseId;
    }

    // ESTARTUPCONTEXT (the startup context) is defined in Script.cs.

    public struct StartupInfo
    {
        public ESTARTUPCONTEXT startupContext;
    }

    public enum MxStatusCategory
    {
        MxCategoryOk = 0,
        MxCategoryOK = MxCategoryOk,
        MxCategoryPending = 1,
        MxCategoryWarning = 2,
        MxCategoryConfigurationError = 3,
        MxCategoryOperationalError = 4,
        MxCategorySoftwareError = 5,
        MxCategoryNotInitialized = 6,
        MxCategoryNotWritable = 7,
    }

    public enum MxStatusSource
    {
        MxSourceUnknown = 0,
        MxSourceRespondingAutomationObject = 1,
        MxSourceEngine = 2,
    }

    /// <summary>The result of a get or set: success is -1 (true) or 0 (false).</summary>
    public struct MxStatus
    {
        public short success;
        public MxStatusCategory Category;
        public MxStatusSource detectedBy;
        public short detail;
    }

    public enum MxDataType
    {
        MxDataTypeUnknown = -1,
        MxNoData = 0,
        MxBoolean,
        MxInteger,
        MxFloat,
        MxDouble,
        MxString,
        MxTime,
        MxElapsedTime,
        MxReferenceType,
        MxStatusType,
        MxDataTypeEnum,
        MxSecurityClassificationEnum,
        MxDataQualityType,
        MxQualifiedEnum,
        MxQualifiedStruct,
        MxInternationalizedString,
        MxBigString,
        MxEncodedString,
        MxEnumeration,
        MxEmpty,
        MxStatus,
        MxQuality,
        MxDataTypeEND,
    }

    /// <summary>Category of an attribute added at runtime (AddAttribute).</summary>
    public enum MxAttributeCategory
    {
        MxCategoryCalculated = 0,
        MxCategoryWriteable_USC = 1,
    }

    /// <summary>Coarse data quality; the OPC quality word for each is in Engine's store.</summary>
    public enum DataQuality
    {
        Bad = 0,
        Uncertain = 1,
        Initializing = 2,
        Good = 3,
        Unknown = 4,
    }

    /// <summary>A FILETIME split in two halves (100 ns since 1601).</summary>
    public struct VBFILETIME
    {
        public int LowDateTime;
        public int HighDateTime;
    }

    /// <summary>A 64-bit count split in two halves.</summary>
    public struct VB_LARGE_INTEGER
    {
        public int LowPart;
        public int HighPart;
    }

    public interface IPrimitiveRuntimeSite
    {
        void GetAttribute(ref AttributeHandle handle, IMxValue value);
        void SetAttribute(ref AttributeHandle handle, IMxValue value);
        /// <summary>Adds a dynamic attribute to the calling primitive and returns its ID.</summary>
        short AddAttribute(string name, MxAttributeCategory category, bool hasSetHandler);
    }

    /// <summary>Typed access to the calling primitive's own attributes by ID.</summary>
    public interface IPrimitiveRuntimeSite2
    {
        bool GetBoolean(short attributeId);
        void PutBoolean(short attributeId, bool value);
        int GetInteger(short attributeId);
        void PutInteger(short attributeId, int value);
        float GetFloat(short attributeId);
        void PutFloat(short attributeId, float value);
        double GetDouble(short attributeId);
        void PutDouble(short attributeId, double value);
        string GetString(short attributeId);
        void PutString(short attributeId, string value);
        VB_LARGE_INTEGER GetElapsedTime(short attributeId);
        void PutElapsedTime(short attributeId, ref VB_LARGE_INTEGER value);
        short GetCustomEnum(short attributeId);
        void SetNumElements(short attributeId, int count);
        MxStatus GetMxStatusArrayItem(short attributeId, int index);
        void PutMxStatusArrayItem(short attributeId, int index, MxStatus value);
        void PutStringArrayItem(short attributeId, int index, string value);
        /// <summary>The site of another primitive of the same object (2 is the common primitive).</summary>
        void GetPrimitiveAttributeSite(short primitiveId, ref IPrimitiveRuntimeSite2 site);
    }

    public interface IPrimitiveRuntimeSiteEx
    {
        /// <summary>Completes a set that the handler answered with MxCategoryPending.</summary>
        void MxConnectionSetResponse(ECALLCONTEXTFLAG callContext, int responseId, ref MxStatus status);
    }

    public interface IPrimitiveRuntime
    {
        void Initialize(short primitiveId, IPrimitiveRuntimeSite site);
        void Startup(ref StartupInfo startupInfo);
        void SetScanState(bool onScan);
        void Execute();
        void SetHandler(ref AttributeHandle handle, ref SetInfo setInfo, IMxValue value, ref MxStatus status);
        string GetStatusDescription(short detail);
        void Shutdown();
    }

    public interface IPrimitiveDeployment
    {
        void GetPrimitiveInfo(ref string fileName, ref int resourceId);
    }

    /// <summary>A reference to another object's attribute ("Object.Attribute"); Context is the
    /// tagname that "me" stands for.</summary>
    public class MxReference
    {
        public string FullReferenceString { get; set; }
        public string Context { get; set; }
    }

    /// <summary>Reads and writes other objects' attributes by registered reference.</summary>
    public interface IMxSupervisoryConnection
    {
        int SupervisoryRegisterReference(MxReference reference, bool lockReference, bool activate, string statusReference);
        void SupervisoryUnregisterReference(int referenceId);
        IMxValue SupervisoryGetAttribute(int referenceId, out short quality, out MxStatus status);
        void SupervisorySetAttribute(int referenceId, IMxValue value, out MxStatus status);
    }
}
