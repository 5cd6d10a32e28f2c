namespace ElleLix.AlarmGrid.UI.CommonControl
{
    /// <summary>
    /// Position in the Z Order
    /// </summary>
    public enum ZOrderPos : int
    {
        /// <summary> Puts the window at the top of the Z order.
        /// </summary>
        HWND_TOP = 0,
        /// <summary> Puts the window at the bottom of the Z order.
        /// </summary>
        HWND_BOTTOM = 1,
        /// <summary> Puts the window above all non-topmost windows. The window maintains its topmost position even when it is deactivated. 
        /// </summary>
        HWND_TOPMOST = -1,
        /// <summary> Puts the window above all non-topmost windows (that is, behind all topmost windows) 
        /// </summary>
        HWND_NOTOPMOST = -2,

    }
}
