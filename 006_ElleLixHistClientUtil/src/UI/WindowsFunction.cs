/*
 * Callback signatures through which a list-view owner supplies item text, image indexes, indents,
 * items, drag data, find results and cache hints, all by index.
 */
using System;

namespace ElleLix.HistClient.Util.UI
{
	public delegate void QueryItemTextHandler ( int item, int subitem, out string text );
	public delegate void QueryItemImageHandler ( int item, int subitem, out int imageIndex );
	public delegate void QueryItemIndentHandler ( int item, out int itemIndent );
	public delegate void QueryItemHandler ( int index, out System.Windows.Forms.ListViewItem item ); 
	public delegate void QueryDragItemsHandler ( int index, out Object draggedItems );
	public delegate int QueryFindItemDelegate ( int startIndex, string startsWith);
    public delegate void QueryCacheHintHandler(int from, int to);
}
