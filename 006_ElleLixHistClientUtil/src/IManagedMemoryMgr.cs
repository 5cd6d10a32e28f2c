/*
 * Internal dual COM interface with a fixed GUID that declares two parameterless collection calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Activation;

namespace ElleLix.HistClient.Util
{
    [ComVisible ( true )]
    [InterfaceType ( ComInterfaceType.InterfaceIsDual )]
    [Guid ( "3e4b11e4-b38a-11da-8473-0007e978b186" )]
    internal interface IManagedMemoryMgr
    {
        void CollectAll ();
        void CollectAndWaitForFinalize ();
    }
}
