/*
 * Notification header followed by the list-view item it refers to.
 */
namespace ElleLix.HistClient.Util
{
    internal struct LVDISPINFO
    {
        public NMHDR hdr;
        public LVITEM item;
    }
}
