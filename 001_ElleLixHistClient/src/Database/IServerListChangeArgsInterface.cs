/*
 * Declares a COM-visible dual interface with one read-only member, Server, returning an
 * IServerInterface.
 */
using System;
using System.Runtime.InteropServices;
 
namespace ElleLix.HistClient.Database
{
    [Guid("33BA0441-7143-4ff7-B7AE-BDAD11143DE4")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IServerListChangeArgsInterface
    {
        IServerInterface Server { get; }
    }
}
