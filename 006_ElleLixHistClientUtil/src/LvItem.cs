/*
 * Managed layout of the Win32 list-view item record. Sequential layout and Unicode charset keep
 * field order and text width matching what the native control reads and writes through the pointer
 * fields.
 */
using System.Runtime.InteropServices;

namespace ElleLix.HistClient.Util
{
    [StructLayout ( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
    internal struct LVITEM
    {
        public uint mask;
        public int iItem;
        public int iSubItem;
        public uint state;
        public uint stateMask;
        public System.IntPtr pszText;
        public int cchTextMax;
        public int iImage;
        public System.IntPtr lParam;
        public int iIndent;
        public int iGroupId;
        public uint cColumns; // tile view columns
        public System.IntPtr puColumns;
    }
}
