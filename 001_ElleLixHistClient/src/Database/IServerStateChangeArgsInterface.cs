/*
 * Declares a COM-visible dual interface exposing a server, its aaServerState, a DateTime and a
 * message, all read-only.
 */
using System;
using System.Runtime.InteropServices;
 
namespace ElleLix.HistClient.Database
{
    [Guid("F46BF38A-9D8C-4fab-AAF9-AF913FFA6F20")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IServerStateChangeArgsInterface
    {
        IServerInterface Server { get; }
        aaServerState State { get; }
        DateTime When { get; }
        string Message { get; }
    }
}
