// Stand-in for Infragistics.Win.UltraWinGrid: the grid's layout, action and event enums.
namespace Infragistics.Win.UltraWinGrid
{
    public enum ViewStyleBand { Horizontal, Vertical, OutlookGroupBy, Card }
    public enum ScrollStyle { Default, Immediate, Deferred }
    public enum ScrollBounds { ScrollToLastItem, ScrollToFill }
    public enum Scrollbars { Default, None, Horizontal, Vertical, Both, Automatic }
    public enum Scrollbar { Default, Show, ShowIfNeeded, Hide }
    public enum AllowAddNew { Default, No, Yes, TemplateOnBottom, TemplateOnTop, FixedAddRowOnTop, FixedAddRowOnBottom }
    public enum CellClickAction { Default, Edit, RowSelect, CellSelect, EditAndSelectText, ActivateOnly }
    public enum HeaderClickAction { Default, Select, SortSingle, SortMulti, ExternalSortSingle, ExternalSortMulti }
    public enum SelectType { Default, None, Single, Extended, SingleAutoDrag, ExtendedAutoDrag }
    public enum AllowColSizing { Default, None, Free, Synchronized }
    public enum SortIndicator { None, Ascending, Descending, Disabled }
    public enum RowScrollAction { LineUp, LineDown, PageUp, PageDown, First, Last, Top = First, Bottom = Last }
    public enum ColScrollAction { Left, Right, PageLeft, PageRight, First, Last }
    public enum UltraGridAction { AboveCell, BelowCell, NextRow, PrevRow, FirstRowInGrid, LastRowInGrid, Copy, Paste }
    public enum ColumnStyle { Default, Edit, DateTime, CheckBox, DropDown, DropDownList }
}
