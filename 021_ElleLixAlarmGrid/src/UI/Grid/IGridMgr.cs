/*
 * Declares the commands an external caller issues to an alarm grid: acknowledge, select, hide or
 * toggle alarms by row, selection, visibility, provider and group, tag or priority range; apply
 * queries, filters and sorts; manage favorites, connection and time display. The interface holds
 * no state itself, so each member's effect, and any order of calls it needs, depend on the
 * implementing class.
 */
namespace ElleLix.AlarmGrid.UI.Grid
{
    /// <summary>
    /// Interface defined the interaction with external interface
    /// </summary>
    public interface IGridMgr
    {
        void AboutBox();

        void AckAll(string comments);
        void AckGroup(string providerName, string groupName, string comment);
        /// <summary>
        /// Priority limits arrive as a from/to int pair, and the Select, Hide and Ack members for
        /// priority and tag take the same pair.
        /// </summary>
        void AckPriority(string providerName, string groupName, string comment, int fromPiority, int toPiority);
        void AckSelected(string comment);
        void AckSelectedGroup(string comment);
        void AckSelectedPriority(string comment);
        void AckSelectedTag(string comment);
        /// <summary>
        /// Here the comment comes after the priority pair, while AckPriority takes it before them,
        /// so positional calls must follow each signature.
        /// </summary>
        void AckTag(string providerName, string groupName, string tag, int fromPiority, int toPiority, string comment);
        void AckVisible(string comment);
        void ApplyDefaultQuery();
        /// <summary>
        /// Alarm state and query type travel as plain strings rather than typed values.
        /// </summary>
        void ApplyQuery(string AlarmQuery, int FromPriority, int ToPriority, string AlarmState, string QueryType);
        void FreezeDisplay(bool isFreeze);
        string GetItem(int rowNumber, string ColumnName);
        /// <summary>
        /// Moves the window to Top, Bottom, Left, Right, TopLeft, TopRight, BottomLeft, BottomRight
        /// </summary>
        /// <param name="option">Top, Bottom, Left, Right, TopLeft, TopRight, BottomLeft, BottomRight</param>
        void MoveWindow(string option, int repeat);
        void Requery();
        void SelectAll();
        void SelectGroup(string providerName, string groupName);
        void SelectItem(int rowNumber);
        void SelectPriority(string providerName, string groupName, int fromPiority, int toPiority);
        void SelectTag(string providerName, string groupName, string tag, int fromPiority, int toPiority);
        void SetSort(int ColumnIndex);
        void ShowContext();
        void ShowQueryFavorites();
        void ShowSort();
        void ShowStatistics();
        void ShowHidden();
        void HideAll();
        void HideGroup(string providerName, string groupName);
        void HidePriority(string providerName, string groupName, int fromPiority, int toPiority);
        void HideSelected();
        void HideSelectedGroup();
        void HideSelectedPriority();
        void HideSelectedTag();
        void HideTag(string providerName, string groupName, string tag, int fromPiority, int toPiority);
        void HideVisible();
        void UnSelectAll();
        void UnHideAll();
        void Connect();
        void Disconnect();
        string GetLastError();
        string GetSelectedItem(string columnName);
        void Reset();
        void SelectFilter(string filtername);
        void SelectDefaultFilter();
        void SortOnCol(string columnName, int sortOrder);
        void ImportFavorites(string FilePath, string FileName, string ImportType);
        void ExportFavorites(string FilePath, string FileName);
        /// <summary>
        /// Both strings are ref parameters, so a caller must pass assigned variables, and the
        /// implementation may overwrite them with the start and end times.
        /// </summary>
        void GetStartAndEndTimes(ref string StartTime, ref string EndTime);
        void RefreshTimes(bool refreshTimes);
        void ToggleAll();
        void ToggleItem(int rowNumber);
        string GetTimeFormat();
        void SetTimeFormat(string timeformat);
        bool GetTimeType();
        void SetTimeType(bool timetype);
    }
}
