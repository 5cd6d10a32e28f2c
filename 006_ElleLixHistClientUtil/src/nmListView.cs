using System;
using System.Windows.Forms;

namespace ElleLix.HistClient.Util
{
	/// <summary>
	/// NMLISTVIEW Windows data structure. Used in a listview notification message.
	/// http://msdn.microsoft.com/en-us/library/windows/desktop/bb774816(v=vs.85).aspx
	/// 
	/// </summary>
    internal struct NMLISTVIEW
	{
		public NMHDR    hdr;
		public int      iItem;
		public int      iSubItem;
		public uint     uNewState;
		public uint     uOldState;
		public uint     uChanged;
		public POINT    ptAction;
		public IntPtr   lParam;
    }
}
