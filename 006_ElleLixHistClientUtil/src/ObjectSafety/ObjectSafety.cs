/*
 * Imports the COM IObjectSafety interface. PreserveSig makes its methods return HRESULT codes as
 * ints instead of throwing. Its constants give S_OK and the untrusted-caller and untrusted-data
 * option bits.
 */
using System;
using System.Runtime.InteropServices;

namespace ElleLix.HistClient.Util.ObjectSafety
{
    [ComImport]
    [Guid ( "CB5BDC81-93C1-11CF-8F20-00805F2CD064" )]
    [InterfaceType ( ComInterfaceType.InterfaceIsIUnknown )]
    public interface IObjectSafety
    {
        [ PreserveSig ]
        int GetInterfaceSafetyOptions ( ref Guid riid, out int pdwSupportedOptions, out int pdwEnabledOptions );

        [ PreserveSig ]
        int SetInterfaceSafetyOptions ( ref Guid riid, int dwOptionSetMask, int dwEnabledOptions );
    }

    public struct ObjectSafetyConstants
    {
        public const int S_OK = 0;
        public const int INTERFACESAFE_FOR_UNTRUSTED_CALLER = 0x00000001;
        public const int INTERFACESAFE_FOR_UNTRUSTED_DATA = 0x00000002;
    }

}
