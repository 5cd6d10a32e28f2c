/*
 * Collects Win32 list view and window message numbers as compile-time constants, so message and
 * notification handlers for an owner-data list view can use them as switch case labels.
 */
namespace ElleLix.HistClient.Util.UI
{
    /// <summary>
    /// The Win32 list view and window message constants the owner-data list view uses (const,
    /// since they label switch cases).
    /// </summary>
    internal static class NativeMethods
    {
        public const int WM_NOTIFY = 0x004E;
        public const int WM_REFLECT = 0x2000;

        public const int LVS_OWNERDATA = 0x1000;

        public const int LVIF_TEXT = 0x0001;
        public const int LVIF_IMAGE = 0x0002;
        public const int LVIF_STATE = 0x0008;
        public const int LVIF_INDENT = 0x0010;

        public const int LVIS_FOCUSED = 0x0001;
        public const int LVIS_SELECTED = 0x0002;

        /// <summary>
        /// List view messages count up from LVM_FIRST: LVM_SETITEMCOUNT is 0x1000 + 47.
        /// </summary>
        public const int LVM_FIRST = 0x1000;
        public const int LVM_ENSUREVISIBLE = LVM_FIRST + 19;
        public const int LVM_SETITEMSTATE = LVM_FIRST + 43;
        public const int LVM_SETITEMCOUNT = LVM_FIRST + 47;

        /// <summary>
        /// Notification codes count down from LVN_FIRST, so every one is negative: LVN_BEGINDRAG is
        /// -100 - 9 = -109.
        /// </summary>
        public const int LVN_FIRST = -100;
        public const int LVN_BEGINDRAG = LVN_FIRST - 9;
        public const int LVN_BEGINRDRAG = LVN_FIRST - 11;
        public const int LVN_ODCACHEHINT = LVN_FIRST - 13;
        public const int LVN_BEGINLABELEDIT = LVN_FIRST - 75;
        public const int LVN_ENDLABELEDIT = LVN_FIRST - 76;
    }
}
