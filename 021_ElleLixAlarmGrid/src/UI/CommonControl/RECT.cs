using System.Runtime.InteropServices;

namespace ElleLix.AlarmGrid.UI.CommonControl
{
    /// <summary>A Win32 rectangle (left, top, right, bottom).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
