using System;
using System.Security.Permissions;
using System.Runtime.InteropServices;

namespace ElleLix.HistClient.Util
{
    /// <summary>
    /// The IDispose interface implementation for the 
    /// 
    ///       aahHistClient [Ctrl]
    /// 
    /// Declared as IUnknown-based so the caller site has no problem
    /// casting onto this interface in effort to call the IDispose methods.
    ///         
    /// </summary>
    [ComVisible(true)]
    [Guid("B4012CEA-0A9C-4378-8BC4-4C728B8B0313")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICOMDisposable
    {
        void COMDispose();
    }
}
