using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// Used to set sort glyphs on the Listview header items.
    /// </summary>
    public class Sortglyph
    {
        #region Dll Imports
        /// <summary>
        /// SendMessage declaration.
        /// </summary>
        /// <param name="hWnd">Handle to window</param>
        /// <param name="Msg">Message passed in</param>
        /// <param name="wParam">Additional message-specific information.</param>
        /// <param name="lParam">Additional message-specific information.</param>
        /// <returns>The return value specifies the result of the message processing; 
        ///          it depends on the message sent.</returns>

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Gets the item.
        /// </summary>
        /// <param name="Handle">Handle of the HeaderItem</param>
        /// <param name="msg">Message to send to the handler</param>
        /// <param name="wParam">Lower-order byte of an ItemIndex of the HeaderItem.</param>
        /// <param name="lParam">HDITEM Struct defined here.</param>
        /// <returns>handle value</returns>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        static extern IntPtr SendMessageITEM(System.IntPtr Handle, int msg, IntPtr wParam, ref HDITEM lParam);

        #endregion

        #region Structs for dll calls
        /// <summary>
        /// Used to identify formatting characteristics of a HeaderItem.
        /// </summary>
        private struct HDITEM
        {
            /// <summary>
            /// Unsigned integer that specifies members to retrieve or set
            /// </summary>
            public uint mask;

            /// <summary>
            /// Item Width
            /// </summary>
            public int cxy;
            
            /// <summary>
            /// Pointer to header text
            /// </summary>
            public IntPtr pszText;

            /// <summary>
            /// Bitmap
            /// </summary>
            public IntPtr hbm;

            /// <summary>
            /// Max size of header text
            /// </summary>
            public int cchTextMax;

            /// <summary>
            /// Format flag
            /// </summary>
            public int fmt;

            /// <summary>
            /// Param sent in by a user
            /// </summary>
            public IntPtr lParam;

            /// <summary>
            /// Index to image
            /// </summary>
            public int iImage;

            /// <summary>
            /// order
            /// </summary>
            public int iOrder;

            /// <summary>
            /// type of callback object
            /// </summary>
            public uint type;

            /// <summary>
            /// Filter
            /// </summary>
            public IntPtr pvFilter;
        };
        #endregion
                
        #region Constants
        /// <summary>
        /// HDI_FORMAT = The fmt member is valid.
        /// </summary>
        private const int HDI_FORMAT = 4;
        
        /// <summary>
        /// HDF_LEFT = Item contents are left-aligned.
        /// </summary>
        private const int HDF_LEFT = 0x0000;
        
        /// <summary>
        /// HDF_STRING = Item contains a string.
        /// </summary>
        private const int HDF_STRING = 0x4000;

        /// <summary>
        /// HDF_SORTUP =Draw a sort arrow that is used to sort integers and 
        /// alphabetical data in ascending order (A to Z, 1 to 10)
        /// </summary>
        private const int HDF_SORTUP = 0x0400;

        /// <summary>
        /// HDF_SORTDOWN = Draw a sort arrow that is used to sort integers and alphabetical 
        /// data in descending order (Z to A, 10 to 1)
        /// </summary>
        private const int HDF_SORTDOWN = 0x0200;

        /// <summary>
        /// LVM_FIRST = ListView messages
        /// </summary>
        private const int LVM_FIRST = 0x1000;

        /// <summary>
        /// LVM_GETHEADER = Retrieves the ListView control's header control.
        /// </summary>
        private const int LVM_GETHEADER = LVM_FIRST + 31;

        /// <summary>
        /// HDM_FIRST = Header control messages
        /// </summary>
        private const int HDM_FIRST = 0x1200;

        /// <summary>
        /// HDM_GETITEM = Retrieves information about an item in a header control
        /// </summary>
        private const int HDM_GETITEM = HDM_FIRST + 11;

        /// <summary>
        /// HDM_SETITEM = Set the attributes of the specified item
        /// </summary>
        private const int HDM_SETITEM = HDM_FIRST + 12;
       
        #endregion
        
        #region Public static Method

        /// <summary>
        /// Shows sort glyph
        /// </summary>
        /// <param name="columnToSort">column of the listview items to sort.</param>
        /// <param name="sender">ListView object</param>
        /// <param name="sortOrder">Order of the sorting</param>
        /// <param name="columnToReset">Column number to reset</param>
        public static void ShowSortGlyph(int columnToSort, object sender, SortOrder sortOrder, int columnToReset)
        {
            if (sender == null)
            {
                throw (new ArgumentNullException("sender", "ListView Object is null"));
            }

            // A sender that is not a ListView throws InvalidCastException. Reading Handle creates
            // the window handle if it does not exist yet.
            ListView lv = (ListView)sender;

            // Get the header handle
            IntPtr hHeader = SendMessage(lv.Handle, (uint)LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);

            // Column numbers are zero-based header item indexes, passed as wParam.
            IntPtr columnToResetIP = new System.IntPtr(columnToReset);
            IntPtr columnToSortIP = new System.IntPtr(columnToSort);

            // Only HDI_FORMAT is set, so HDM_GETITEM fills just fmt and HDM_SETITEM changes just
            // fmt, leaving the header text and width alone. hdItem is one static struct shared by
            // every call and every list view. The mask is set here, and fmt is read again from the
            // header before each write.
            hdItem.mask = HDI_FORMAT;

            // The old column is cleared before the new one is set, so when columnToReset equals
            // columnToSort the arrow for sortOrder is what remains. Pass -1 when there is no
            // column to clear.
            if (columnToReset != -1)
            {
                // Get the HDItem Struct for this subitem
                SendMessageITEM(hHeader, HDM_GETITEM, columnToResetIP, ref hdItem);
                // GetItemHandle edits the static hdItem and returns a copy of it, so this
                // assignment puts back the same values.
                hdItem = GetItemHandle(SortOrder.None);
                SendMessageITEM(hHeader, HDM_SETITEM, columnToResetIP, ref hdItem);
            }

            // Get the HDItem Struct for this subitem
            SendMessageITEM(hHeader, HDM_GETITEM, columnToSortIP, ref hdItem);
            // The item is read first so that only the sort bits change and the other format flags
            // survive. A left-aligned text header with fmt 0x4000 becomes 0x4400 for ascending or
            // 0x4200 for descending.
            hdItem = GetItemHandle(sortOrder);
            SendMessageITEM(hHeader, HDM_SETITEM, columnToSortIP, ref hdItem);

        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Gets the item handle.
        /// </summary>
        /// <param name="sortOrder">The sort order of the item.</param>
        /// <returns>Header Item with format options.</returns>
        private static HDITEM GetItemHandle(SortOrder sortOrder)
        {
            // The opposite arrow bit is cleared before the new one is set, so a header never
            // carries both HDF_SORTUP and HDF_SORTDOWN.
            switch (sortOrder)
            {
                case SortOrder.Ascending:
                    hdItem.fmt &= ~HDF_SORTDOWN;
                    hdItem.fmt |= HDF_SORTUP;
                    return hdItem;

                case SortOrder.Descending:
                    hdItem.fmt &= ~HDF_SORTUP;
                    hdItem.fmt |= HDF_SORTDOWN;
                    return hdItem;

                case SortOrder.None:
                default:
                    // Clears both arrow bits and keeps the rest, so 0x4400 becomes 0x4000. Any
                    // SortOrder value other than Ascending or Descending is treated like None.
                    hdItem.fmt &= ~HDF_SORTDOWN & ~HDF_SORTUP;
                    return hdItem;
            }
        }
        #endregion

        #region Privatei Vars

        /// <summary>
        ///The HDItem Struct to set/get the header info on the lv subitems. 
        ///It is a private static object since it is called from static method(s).
        /// </summary>
        static private HDITEM hdItem = new HDITEM();
       
        #endregion

    }
}
