using System;
using System.Windows.Forms;

namespace ElleLix.HistClient.Util
{
	internal struct LVFINDINFO
	{
		/// <summary>
		/// The flags decide which of the following fields are read.
		/// </summary>
		public uint flags;		// combo of the following values:
				//  LVFI_PARAM		0x0001
				//  LVFI_PARTIAL	0x0008	//  comparison is on the item label, not whole label
				//	LVFI_STRING		0x0002	//  string is zero terminated
				//  LVFI_WRAP		0x0020	//	wrap when reaching the end of the list
		public IntPtr psz;		
		public uint lParam;
		private POINT pt;		// used for  LVM_FINDITEM's positional search
		public uint vkDirection; // used only with LVM_FINDITEM's positional search; 
				// the virtual key giving the direction to search in


	}
}
