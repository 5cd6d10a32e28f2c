/*
 * Turns the grid's three-level sort setting (GridControl.SortColumn_Internal with the matching
 * GridControl.SortOrder flags) into either a sort applied to band 0 of the Infragistics grid or an
 * ORDER BY-style text. SortColumns and its overload clear band 0's SortedColumns and re-add the
 * non-empty keys in First, Second, Third order, with GridControl.isBinding held true meanwhile and
 * reset in a finally block. SortOnCol and SortOnColDisplayName replace the whole sort with a
 * single column. IsValidSortColumn and Validate check keys against the grid's columns and against
 * each other. GetSortScript and GetDataSetSortScript emit comma-separated name/direction pairs and
 * differ only in how column names are mapped.
 */
using System;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.AlarmGrid.Common.Constants;
using Infragistics.Win.UltraWinGrid;
using ElleLix.AlarmGrid.UI.Shared.Util;
using ElleLix.AlarmGrid.Common.Util;


namespace ElleLix.AlarmGrid.UI.Grid.GridManager
{
    /// <summary>
    /// Every member reads its sort keys, columns and grid through GridControl. The manager keeps no
    /// copy of the sort, so a change to SortColumn_Internal or SortOrder shows in the grid only on
    /// the next SortColumns call.
    /// </summary>
    public class SortingManager : BaseManager
    {
        /// <summary>
        /// Resource key passed to StringUtil.GetErrorMessage, with the missing column name as its
        /// single format argument.
        /// </summary>
        private const string ERROR_SORT_COLUMN_COLUMN_NOT_FOUND = "Error_SortColumn_ColumnNotFound";


        #region Construction

        /// <summary>
        /// Private, so outside code must use the constructor that takes an AlarmClient and assigns
        /// GridControl.
        /// </summary>
        private SortingManager()
        {
        }

        #endregion


        #region Methods

        /// <summary>
        /// This function will only be called while process Scripts
        /// </summary>
        public void SortColumnsInScript()
        {
            // All three guards must pass. A null GridControl, design-time mode or a frozen alarm
            // status each leave the current sort untouched.
            if ( GridControl != null && !GridControl.DesignTimeMode &&
                 !GridControl.AlarmStatusManager.IsFrozen() )
            {
                // Don't sort while the grid is in "freeze" mode.
                // Sorting while frozen causes alarms to re-arrange while scrolling the grid with the
                // up/down arrow keys.
                SortColumns();
            }
        }

        /// <summary>
        /// Judges whether the specified column can be sort column.
        /// </summary>
        /// <param name="sortColumnIndex">Primary column,Secondary column or Third column.</param>
        /// <param name="columnName">Column's name.</param>
        /// <returns>IF the column can be set as a sort column return true,Else return false.</returns>
        public bool IsValidSortColumn( SortColumnIndex sortColumnIndex, string columnName )
        {
            string errorMessage = "";
            Boolean result = true;
            // Only the First key is mandatory. An empty Second or Third name is accepted at once,
            // before any column lookup.
            if ( sortColumnIndex != SortColumnIndex.First && String.IsNullOrEmpty( columnName ) )
            {
                return true;
            }
            // A name the ColumnsManager does not know fails validation, and the message shown
            // names that column.
            if ( !GridControl.ColumnsManager.HasColumn( columnName ) )
            {
                errorMessage = StringUtil.GetErrorMessage( ERROR_SORT_COLUMN_COLUMN_NOT_FOUND,
                                                           new object[] { columnName } );
                // At run time the error goes through the grid's RuntimeBehaviorManager. In the
                // designer it is shown with MessageUtil instead.
                if ( !GridControl.DesignTimeMode )
                {
                    GridControl.RuntimeBehaviorManager.DisplayErrorMessage( errorMessage );
                }
                else
                {
                    MessageUtil.DisplayErrorMessage( errorMessage );
                }
                return false;
            }
            else
            {
                result = true;
            }
            // The duplicate-key message is built once here and shared by the three branches below.
            errorMessage = StringUtil.GetErrorMessage( "Error_SortColumnCannotEqual", new object[ 0 ] );
            if ( sortColumnIndex == SortColumnIndex.First )
            {
                // Both sides are lower-cased before comparing. For example, a candidate "Name"
                // against a Second of "NAME" counts as a repeat and shows the shared message.
                if ( columnName.ToLower() == GridControl.SortColumn_Internal.Second.ToLower() ||
                     columnName.ToLower() == GridControl.SortColumn_Internal.Third.ToLower() )
                {
                    DisplayErrorMessage( errorMessage );
                }
            }
            else if ( sortColumnIndex == SortColumnIndex.Second )
            {
                if ( String.IsNullOrEmpty( columnName ) )
                {
                    return true;
                }
                if ( columnName.ToLower() == GridControl.SortColumn_Internal.First.ToLower() ||
                     columnName.ToLower() == GridControl.SortColumn_Internal.Third.ToLower() )
                {
                    DisplayErrorMessage( errorMessage );
                }
            }
            else if ( sortColumnIndex == SortColumnIndex.Third )
            {
                if ( String.IsNullOrEmpty( columnName ) )
                {
                    return true;
                }
                if ( columnName.ToLower() == GridControl.SortColumn_Internal.First.ToLower() ||
                     columnName.ToLower() == GridControl.SortColumn_Internal.Second.ToLower() )
                {
                    DisplayErrorMessage( errorMessage );
                }
            }
            return result;
        }

        /// <summary>
        /// Initializes a new instance of the SortingManager class.
        /// </summary>
        /// <param name="controlGrid">Indicate the Control.</param>
        public SortingManager( AlarmClient controlGrid )
        {
            // Stores the grid that every other member reads its sort keys, columns and
            // Infragistics grid from.
            GridControl = controlGrid;
        }

        /// <summary>
        /// Sorts the columns in the grid according to the SortColumn properties.
        /// </summary>
        public void SortColumns()
        {
            try
            {
                // isBinding stays true while SortedColumns is cleared and refilled. The finally
                // block resets it even if an Add throws, so the flag is not left set after a
                // failed sort.
                GridControl.isBinding = true;
                ( GridControl.GetGridFENTEVEX() ).DisplayLayout.Bands[ 0 ].SortedColumns.Clear();

                // Keys are added in priority order, so First becomes the primary sort. An empty
                // key is skipped without shifting the ones after it: First "Time", Second "",
                // Third "Name" sorts by Time, then Name.
                if ( !String.IsNullOrEmpty( GridControl.SortColumn_Internal.First ) )
                {
                    ( GridControl.GetGridFENTEVEX() ).DisplayLayout.Bands[ 0 ].SortedColumns.Add( GridControl.SortColumn_Internal.First, GridControl.SortOrder.First );
                }
                if ( !String.IsNullOrEmpty( GridControl.SortColumn_Internal.Second ) )
                {
                    ( GridControl.GetGridFENTEVEX() ).DisplayLayout.Bands[ 0 ].SortedColumns.Add( GridControl.SortColumn_Internal.Second, GridControl.SortOrder.Second );
                }
                if ( !String.IsNullOrEmpty( GridControl.SortColumn_Internal.Third ) )
                {
                    ( GridControl.GetGridFENTEVEX() ).DisplayLayout.Bands[ 0 ].SortedColumns.Add( GridControl.SortColumn_Internal.Third, GridControl.SortOrder.Third );
                }
            }
            catch ( Exception exception )
            {
                // A failure is only traced, not rethrown. Because Clear already ran, the grid can
                // be left unsorted or holding only the keys added before the error.
                MessageUtil.LogTraceMessage( "Sort Columns Error, the reason is:" + exception.Message );
            }
            finally
            {
                GridControl.isBinding = false;
            }
        }

        /// <summary>
        /// Applies only the first columnIndex keys of the three: 1 keeps First, 2 keeps First and
        /// Second, and 3 behaves like SortColumns(). Values outside 1 to 3 return before Clear, so
        /// the grid's current sort stays as it is.
        /// </summary>
        public void SortColumns( int columnIndex )
        {
            if ( columnIndex > 3 || columnIndex <= 0 )
            {
                return;
            }
            try
            {
                GridControl.isBinding = true;
                ( GridControl.GetGridFENTEVEX() ).DisplayLayout.Bands[ 0 ].SortedColumns.Clear();
                // Each branch repeats the empty-key skip, so columnIndex 2 with First "Time" and
                // Second "" sorts by Time alone.
                if ( columnIndex == 1 )
                {
                    if ( !String.IsNullOrEmpty( GridControl.SortColumn_Internal.First ) )
                    {
                        ( GridControl.GetGridFENTEVEX() ).DisplayLayout.Bands[ 0 ].SortedColumns.Add( GridControl.SortColumn_Internal.First, GridControl.SortOrder.First );
                    }
                }
                else if ( columnIndex == 2 )
                {
                    if ( !String.IsNullOrEmpty( GridControl.SortColumn_Internal.First ) )
                    {
                        ( GridControl.GetGridFENTEVEX() ).DisplayLayout.Bands[ 0 ].SortedColumns.Add( GridControl.SortColumn_Internal.First, GridControl.SortOrder.First );
                    }
                    if ( !String.IsNullOrEmpty( GridControl.SortColumn_Internal.Second ) )
                    {
                        ( GridControl.GetGridFENTEVEX() ).DisplayLayout.Bands[ 0 ].SortedColumns.Add( GridControl.SortColumn_Internal.Second, GridControl.SortOrder.Second );
                    }
                }
                else if ( columnIndex == 3 )
                {
                    if ( !String.IsNullOrEmpty( GridControl.SortColumn_Internal.First ) )
                    {
                        ( GridControl.GetGridFENTEVEX() ).DisplayLayout.Bands[ 0 ].SortedColumns.Add( GridControl.SortColumn_Internal.First, GridControl.SortOrder.First );
                    }
                    if ( !String.IsNullOrEmpty( GridControl.SortColumn_Internal.Second ) )
                    {
                        ( GridControl.GetGridFENTEVEX() ).DisplayLayout.Bands[ 0 ].SortedColumns.Add( GridControl.SortColumn_Internal.Second, GridControl.SortOrder.Second );
                    }
                    if ( !String.IsNullOrEmpty( GridControl.SortColumn_Internal.Third ) )
                    {
                        ( GridControl.GetGridFENTEVEX() ).DisplayLayout.Bands[ 0 ].SortedColumns.Add( GridControl.SortColumn_Internal.Third, GridControl.SortOrder.Third );
                    }
                }
            }
            catch ( Exception exception )
            {
                MessageUtil.LogTraceMessage( "Sort Columns Error, the reason is:" + exception.Message );
            }
            finally
            {
                GridControl.isBinding = false;
            }
        }

        /// <summary>
        /// Replaces the whole sort with one column, keyed by its grid column name. An empty name
        /// just clears the sort.
        /// </summary>
        public void SortOnCol( string columnName, Boolean asc )
        {
            try
            {
                ( GridControl.GetGridFENTEVEX() ).DisplayLayout.Bands[ 0 ].SortedColumns.Clear();
                if ( !String.IsNullOrEmpty( columnName ) )
                {
                    ( GridControl.GetGridFENTEVEX() ).DisplayLayout.Bands[ 0 ].SortedColumns.Add( columnName, asc );
                }
            }
            catch ( Exception exception )
            {
                MessageUtil.LogTraceMessage( "Sort Columns Error, the reason is:" + exception.Message );
            }
        }

        /// <summary>
        /// Looks the column up by its display caption and sorts on its real ColumnName. When no
        /// column matches, the sort has still been cleared and nothing is added.
        /// </summary>
        public void SortOnColDisplayName( String displayName, Boolean asc )
        {
            try
            {
                ( GridControl.GetGridFENTEVEX() ).DisplayLayout.Bands[ 0 ].SortedColumns.Clear();
                if ( !String.IsNullOrEmpty( displayName ) )
                {
                    Column column = GridControl.ColumnsManager.GetColumnByDisplay( displayName );
                    if ( column != null )
                    {
                        ( GridControl.GetGridFENTEVEX() ).DisplayLayout.Bands[ 0 ].SortedColumns.Add( column.ColumnName, asc );
                    }
                }
            }
            catch ( Exception exception )
            {
                MessageUtil.LogTraceMessage( "Sort Columns Error, the reason is:" + exception.Message );
            }
        }

        /// <summary>
        /// Builds a query ORDER BY list such as "tagname Desc,[Group] Asc". A true SortOrder flag
        /// maps to Desc. An empty First does not leave a leading comma.
        /// </summary>
        public string GetSortScript()
        {
            // Each set key adds "name Asc" or "name Desc", and a later key gets a comma only when
            // something is already written. For example, First "", Second "Group" (false), Third
            // "Name" (true) on a non-distributed grid gives "[Group] Asc,tagname Desc".
            String sortScript = "";
            if ( !String.IsNullOrEmpty( GridControl.SortColumn_Internal.First ) )
            {
                sortScript += GetScriptName( GridControl.SortColumn_Internal.First ) + " ";
                if ( GridControl.SortOrder.First )
                {
                    sortScript += "Desc";
                }
                else
                {
                    sortScript += "Asc";
                }
            }
            if ( !String.IsNullOrEmpty( GridControl.SortColumn_Internal.Second ) )
            {
                sortScript += ( sortScript.Length > 0 ? "," : "" ) + GetScriptName( GridControl.SortColumn_Internal.Second ) + " ";
                if ( GridControl.SortOrder.Second )
                {
                    sortScript += "Desc";
                }
                else
                {
                    sortScript += "Asc";
                }
            }
            if ( !String.IsNullOrEmpty( GridControl.SortColumn_Internal.Third ) )
            {
                sortScript += ( sortScript.Length > 0 ? "," : "" ) + GetScriptName( GridControl.SortColumn_Internal.Third ) + " ";
                if ( GridControl.SortOrder.Third )
                {
                    sortScript += "Desc";
                }
                else
                {
                    sortScript += "Asc";
                }
            }
            return sortScript.Trim();
        }

        /// <summary>
        /// Uses the same pairs and comma rule as GetSortScript, but names go through
        /// GetDataSetScriptName, so "Name" stays "Name" instead of becoming "tagname". For example,
        /// First "Name" (true) and Second "Group" (false) give "Name Desc,[Group] Asc".
        /// </summary>
        public string GetDataSetSortScript()
        {
            string sortScript = "";
            if ( !String.IsNullOrEmpty( GridControl.SortColumn_Internal.First ) )
            {
                sortScript += GetDataSetScriptName( GridControl.SortColumn_Internal.First ) + " ";
                if ( GridControl.SortOrder.First )
                {
                    sortScript += "Desc";
                }
                else
                {
                    sortScript += "Asc";
                }
            }
            if ( !String.IsNullOrEmpty( GridControl.SortColumn_Internal.Second ) )
            {
                sortScript += ( sortScript.Length > 0 ? "," : "" ) + GetDataSetScriptName( GridControl.SortColumn_Internal.Second ) + " ";
                if ( GridControl.SortOrder.Second )
                {
                    sortScript += "Desc";
                }
                else
                {
                    sortScript += "Asc";
                }
            }
            if ( !String.IsNullOrEmpty( GridControl.SortColumn_Internal.Third ) )
            {
                sortScript += ( sortScript.Length > 0 ? "," : "" ) + GetDataSetScriptName( GridControl.SortColumn_Internal.Third ) + " ";
                if ( GridControl.SortOrder.Third )
                {
                    sortScript += "Desc";
                }
                else
                {
                    sortScript += "Asc";
                }
            }
            return sortScript.Trim();
        }

        private string GetScriptName( string columnname )
        {
            // The name is trimmed and matched without regard to case. "group" in any casing comes
            // back bracketed with its own casing, e.g. " Group " gives "[Group]", so the reserved
            // word GROUP is read as an identifier.
            if ( columnname.Trim().ToLower() == "group" )
            {
                return "[" + columnname.Trim() + "]";
            }
            // "name" maps to tagname only when the grid is not a distributed alarm grid.
            // Otherwise, and for every other name, the trimmed name is returned.
            if ( !GridControl.IsDistributeAlarm() && columnname.Trim().ToLower() == "name" )
            {
                return "tagname";
            }
            return columnname.Trim();
        }

        private string GetDataSetScriptName( string columnname )
        {
            // Only the bracketing of "group" applies here; no name is mapped to another column.
            if ( columnname.Trim().ToLower() == "group" )
            {
                return "[" + columnname.Trim() + "]";
            }
            return columnname.Trim();
        }

        /// <summary>
        /// Validate if the AlarmGrid is in a valid state regarding sorting.
        /// </summary>
        /// <returns></returns>
        internal bool Validate()
        {
            //sort column can not be none and can not have the same value.
            if ( !String.IsNullOrEmpty( GridControl.SortColumn_Internal.First ) && !String.IsNullOrEmpty( GridControl.SortColumn_Internal.Second ) )
            {
                // The checks run only when First and Second are both set, so with an empty First
                // the method returns true whatever Second and Third hold. Unlike
                // IsValidSortColumn, names compare with exact case, so "Time" and "time" pass.
                if ( GridControl.SortColumn_Internal.First == GridControl.SortColumn_Internal.Second )
                {
                    return false;
                }
                // An empty Third needs no check. A set Third must differ from both other keys.
                if ( !String.IsNullOrEmpty( GridControl.SortColumn_Internal.Third ) )
                {
                    if ( GridControl.SortColumn_Internal.First == GridControl.SortColumn_Internal.Third ||
                         GridControl.SortColumn_Internal.Second == GridControl.SortColumn_Internal.Third )
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        #endregion
    }
}
