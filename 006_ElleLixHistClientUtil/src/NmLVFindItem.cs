/*
 * Find-item notification: header, starting index, then the search description.
 */
using System.Windows.Forms;

namespace ElleLix.HistClient.Util
{
	internal struct NMLVFINDITEM
	{
		public NMHDR			hdr;
		public int				iStart;
		public LVFINDINFO		lvfi;
	} 



}
