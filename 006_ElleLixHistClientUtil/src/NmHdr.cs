/*
 * Win32 notification header; each notification struct in this namespace begins with it.
 */
namespace ElleLix.HistClient.Util
{
    internal struct NMHDR
    {
        public System.IntPtr hwndFrom;
        public System.IntPtr idFrom;
        public int code;
    }
}
