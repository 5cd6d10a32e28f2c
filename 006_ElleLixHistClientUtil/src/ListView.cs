using System;
using System.Windows.Forms;

namespace ElleLix.HistClient.Util
{
    internal enum ListViewMessages : int
    {
        /// <summary>
        /// Every list-view message is LVM_FIRST plus an offset. For example, 0x1000 + 43 = 0x102b
        /// for SETITEMSTATE.
        /// </summary>
        LVM_FIRST       = 0x1000,
        LVM_GETITEMCOUNT = 0x1004,
        LVM_SETCALLBACKMASK = 0x100b,
        LVM_ENSUREVISIBLE = 0x1013,
        LVM_GETNEXTITEM = 0x100c,
        LVM_GETCOUNTPERPAGE = 0x1028,
        LVM_SETITEMSTATE = 0x102b, // LVM_FIRST + 43;
        LVM_GETITEMSTATE = 0x102c, //    LVM_FIRST + 44;
        LVM_SETITEMCOUNT = 0x102f,
        LVM_GETSUBITEMRECT = 0x1038,
        LVM_GETCOLUMNORDERARRAY = 0x103b,
        LVM_SETCOLUMNORDERARRAY = 0x103a

    }

    /// <summary>
    /// List view item states.
    /// </summary>
    [Flags]
    internal enum ListViewCallBackMask : uint
    {
        LVIS_FOCUSED    = 0x0001,
        LVIS_SELECTED   = 0x0002,
        LVIS_CUT        = 0x0004,
        LVIS_DROPHILITED= 0x0008,
        LVIS_GLOW       = 0x0010, // The item is highlighted with a glow color when the mouse hovers over it. This value requires COMCTL32.DLL version 6.1.
        LVIS_ACTIVATING = 0x0020, // The item is being activated. This value requires COMCTL32.DLL version 6.1.
        /// <summary>
        /// The overlay-image and state-image masks cover several bits, so they are read by masking
        /// and shifting, not tested as single flags.
        /// </summary>
        LVIS_OVERLAYMASK = 0x0F00,
        LVIS_STATEIMAGEMASK = 0xF000
    }

    /// <summary>
    /// The underlying type is short, and these values still fit in it. Casting to uint is needed to
    /// set the mask.
    /// </summary>
    internal enum ListViewItemMask : short
    {
        LVIF_TEXT           = 0x0001,
        LVIF_IMAGE          = 0x0002,
        LVIF_PARAM          = 0x0004,
        LVIF_STATE          = 0x0008,
        LVIF_INDENT         = 0x0010,
        LVIF_NORECOMPUTE    = 0x0800,
        LVIF_GROUPID        = 0x0100, // The iGroupID member is valid
        LVIF_COLUMNS        = 0x0200,  //The puColumns member is valid
    }

    internal enum ListViewNotices : int
    {
        /// <summary>
        /// Notification codes count down from LVN_FIRST, so for example BEGINDRAG is FIRST - 9.
        /// </summary>
        LVN_FIRST = -100,
        LVN_LAST  = -199,

        LVN_BEGINDRAG = -109,
        LVN_BEGINRDRAG = -111,


        /// <summary>
        /// The A and W versions differ. Unicode controls send the W codes.
        /// </summary>
        LVN_GETDISPINFOA = -150,
        LVN_GETDISPINFOW = -177,
        LVN_SETDISPINFOA = -151,
        LVN_SETDISPINFOW = -178,

        LVN_ODCACHEHINT = -113,
        LVN_ODFINDITEM = -179,
    }


    /// <summary>
    /// The underlying type is short, which holds these values. Larger style bits would not fit.
    /// </summary>
    internal enum ListViewStyles : short
    {
        LVS_OWNERDATA = 0x1000,
        LVS_SORTASCENDING = 0x0010,
        LVS_SORTDESCENDING = 0x0020,
        LVS_SHAREIMAGELISTS = 0x0040,
        LVS_NOLABELWRAP = 0x0080,
        LVS_AUTOARRANGE = 0x0100,
    }

    internal enum ListViewStylesICF : uint
    {
        LVSICF_NOINVALIDATEALL = 0x00000001,
        LVSICF_NOSCROLL = 0x00000002
    }

    /// <summary>
    /// Flags for LVM_GETNEXTITEM. A state flag and a direction flag can be combined.
    /// </summary>
    internal enum LVNI : int
    {
        ALL             = 0, // Searches for an item (default value)
        FOCUSED         = 0x0001, // Searches for an item that has the focused state
        SELECTED        = 0x0002, // Searches for an item that has the selected state
        CUT             = 0x0004, // Searches for an item that is marked as cut
        DROPHILITED     = 0x0008,  // Searches for an item that has the drop-highlighted state
        ABOVE           = 0x0100, // Searches for an item above the specified item
        BELOW           = 0x0200, // Searches for an item below the specified item
        TOLEFT          = 0x0400, // Searches for an item to the left of the specified item
        TORIGHT         = 0x0800  // Searches for an item to the right of the specified item
    }
}
