/*
 * Window and edit-control message numbers, as unsigned values, for matching or sending native
 * messages.
 */
namespace ElleLix.HistClient.Util
{
	public enum WindowsMessage : uint
	{
		WM_SETFOCUS     = 0x0007,
		WM_NOTIFY       = 0x4E,

		// WM_USER = 0x400
		// WM_REFLECT = (WM_USER + 0x1C00)
		WM_SETREDRAW    = 0x000B,
		WM_USER         = 0x400,
		WM_REFLECT      = 0x2000,
		EM_GETEVENTMASK = 0x043B,
		EM_SETEVENTMASK = 0x0445,
		WM_INITDIALOG   = 0x0110,
		WM_UNKNOWINIT   = 0x0127,
	}
}
