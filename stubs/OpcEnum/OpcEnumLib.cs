// Stand-in for the OPC server enumerator's interop assembly (OpcEnumLibInterop, type library
// OpcEnumLib): declarations of the COM interfaces OPCClientEditor's ServerList calls, in vtable
// order. The enumerator itself is a Windows COM server (OPC.ServerList.1) created through COM;
// these declarations only let a created instance be called.
using System;
using System.Runtime.InteropServices;

namespace OpcEnumLibInterop
{
    /// <summary>The enumerator's server list: classes of OPC categories, their ProgIDs.</summary>
    [ComImport, Guid("13486D50-4821-11D2-A494-3CB306C10000"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOPCServerList
    {
        void EnumClassesOfCategories(uint cImplemented, ref Guid rgcatidImpl, uint cRequired, ref Guid rgcatidReq, [MarshalAs(UnmanagedType.Interface)] out IEnumGUID ppenumClsid);

        void GetClassDetails(ref Guid clsid, [MarshalAs(UnmanagedType.LPWStr)] out string ppszProgID, [MarshalAs(UnmanagedType.LPWStr)] out string ppszUserType);

        void CLSIDFromProgID([MarshalAs(UnmanagedType.LPWStr)] string szProgId, out Guid clsid);
    }

    /// <summary>COM's GUID enumerator (Next is RemoteNext in the type library).</summary>
    [ComImport, Guid("0002E000-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumGUID
    {
        void RemoteNext(uint celt, out Guid rgelt, out uint pceltFetched);
    }
}

namespace OpcEnumLib4
{
    // The type library's own namespace, named by a using directive of the editor.
    internal static class NamespaceMarker
    {
    }
}
