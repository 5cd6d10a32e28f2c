/*
 * Fills the alarm grid's status bar with row ranges, counts, freeze state, query name, connection
 * status and time zone, all read from the owning AlarmClient. SetStatusBarData chooses between a
 * database fill for the three historical modes and a current-alarm fill for every other mode, then
 * calls BindData. Every method that touches the bar fetches it from the grid while the cached
 * field is still null, and does nothing if it is unavailable. The row-range helpers return 1-based
 * indexes, either from the active scroll region or from GridControl.m_currentposition plus a count
 * of data rows. SetDisconnectInfo and SetInprogressInfo clear the counters, set a fixed connection
 * status and bind at once.
 */
using System;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Entity.Configuration;
using ElleLix.HistClient.Database;
using Infragistics.Win.UltraWinGrid;

namespace ElleLix.AlarmGrid.UI.Grid.GridManager
{
   public class AlarmStatusManager : BaseManager
   {
       /// <summary>
       /// Cached status bar, null until GetStatusBar first returns one; because each entry point
       /// retries while it is null, a bar that becomes available later is still picked up.
       /// </summary>
       private AlarmStatusBar m_statusBar = null;
       
      /// <summary>
      /// default constructer
      /// </summary>
      private AlarmStatusManager()
      {
      }
      /// <summary>
      /// initialize the class data
      /// </summary>
      /// <param name="controlGrid"></param>
      public AlarmStatusManager(AlarmClient controlGrid)
      {
         // Every other member reads from GridControl, so this is the only usable constructor; the
         // private parameterless one cannot be called from outside.
         GridControl = controlGrid;
      }

      public void SetStatusBarData()
      {
          if (m_statusBar == null)
              m_statusBar = GridControl.GetStatusBar();

          if (m_statusBar != null)
          {
              // The same cast of ClientMode selects the bar's layout here and which fill method
              // runs below.
              m_statusBar.SetStatusBarType((AlarmControlType)GridControl.ClientMode);
              m_statusBar.SetDesignTimeMode(GridControl.DesignTimeMode);
              switch ((AlarmControlType)GridControl.ClientMode)
              {
                  case AlarmControlType.HistoricalAlarms:
                  case AlarmControlType.HistoricalEvents:
                  case AlarmControlType.HistoricalAlarmsAndEvents:
                      SetDBAlarmsData();
                      break;
                  default:
                      SetCurrentAlarmsData();
                      break;
              }
              // The fill methods only assign properties, so the bar shows the new values only
              // after this call.
              m_statusBar.BindData();
          }
      }

      
      /// <summary>
      /// Timer to set status bar percent data
      /// </summary>
      public void SetPercentData()
      {
            if (m_statusBar == null)
                m_statusBar = GridControl.GetStatusBar();

            if (m_statusBar != null)
            {
                // Only the progress value is refreshed here, through a new QueryStatisticsManager
                // each call; all other bar fields keep their last values.
                m_statusBar.QueryProgress = new QueryStatisticsManager(GridControl).GetQueryPerc();
                m_statusBar.BindData();
            }

       }
      /// <summary>
      /// /check the Frozen alarms.
      /// </summary>
      /// <returns></returns>
      public bool IsFrozen()
      {
         // A missing entry or any value that is not a boolean true counts as not frozen.
         object val = GridControl.UIContext.GetParameter(ContextKey.IsFreeze.ToString());
         if (val == null)
         {
            return false;
         }

         return (val is bool && (bool)val == true);
      }

      private VisibleRowsCollection GetVisibleRows()
      {
          // Used only by GetIndexOfLastVisibleRow, whose historical branch adds this collection's
          // count to the first visible index.
          VisibleRowsCollection visibleRows = GridControl.GetGridFENTEVEX().ActiveRowScrollRegion.VisibleRows;
          return visibleRows;
      }
      /// <summary>
      /// //get the first row index (oder number) of all static loaded rows
      /// </summary>
      /// <returns></returns>
      public int GetIndexOfFirstBindRow()
      {
          // m_currentposition is the 0-based position of the first loaded row, and the result is
          // 1-based; zero is returned when no data rows are bound or the position is negative.
          int rowCount = GetGridRowCount(GridControl.GetGridFENTEVEX().Rows);
          
          //nothing bound
          if (rowCount <= 0)
          {
              return 0;
          }

          //no first row
          if (GridControl.m_currentposition < 0)
          {
              return 0;
          }

          // Example: m_currentposition 99 gives a first row of 100.
          return GridControl.m_currentposition + 1;
      }

      /// <summary>
      /// get the last row index (oder number) of all static loaded rows
      /// </summary>
      /// <returns></returns>
      public int GetIndexOfLastBindRow()
      {
          int rowCount = GetGridRowCount(GridControl.GetGridFENTEVEX().Rows);
          
          //nothing bound
          if (rowCount <= 0)
          {
              return 0;
          }

          //no first row
          if (GridControl.m_currentposition < 0)
          {
              return 0;
          }

          // Example: m_currentposition 99 and 50 counted data rows give 149, so the bar reads 100
          // to 149, which is 50 rows.
          return GridControl.m_currentposition + rowCount;
         
      }

       /// <summary>
       /// //Build a recursive function to count the number of datarows (Root problem for hierarhical row count)
       /// </summary>
       /// <param name="gridrowlist"></param>
       /// <returns></returns>
      private int GetGridRowCount(RowsCollection gridrowlist)
      {
           // A null collection counts as zero rows.
           if (gridrowlist == null)
           {
              return 0;
           }

           int rowcount = 0;

          foreach (UltraGridRow gridrow in gridrowlist)
          {

             // Group-by rows are not counted themselves; their child rows are counted recursively.
             // Example: two group rows holding 3 and 4 data rows give 7. The exact type comparison
             // means only UltraGridGroupByRow itself recurses.
             if (gridrow.GetType() == typeof(UltraGridGroupByRow))
              {
                  rowcount += GetGridRowCount(((UltraGridGroupByRow)gridrow).Rows);
              }
             else if (gridrow.IsDataRow)
              {
                  rowcount++;
              }

          }
          return rowcount;
      }

      /// <summary>
      /// get the first row index (oder number) of all displayed rows
      /// </summary>
      /// <returns></returns>
      public int GetIndexOfFirstVisibleRow()
      {
         // With no first row in the scroll region the result is 0; otherwise the row's 0-based
         // Index is shifted to 1-based.
         if (GridControl.GetGridFENTEVEX().ActiveRowScrollRegion.FirstRow == null)
         {
            return 0;
         }
         // adjust the index to be 1 based
         return GridControl.GetGridFENTEVEX().ActiveRowScrollRegion.FirstRow.Index + 1;
      }

      /// <summary>
      /// get the last row index (oder number) of all displayed rows
      /// </summary>
      /// <returns></returns>
      public int GetIndexOfLastVisibleRow()
      {
         int index;
         // Estimated number of further rows that fit below the first visible row; it stays 0 if
         // the row height is zero.
         int x = 0;

         UltraGrid grid = GridControl.GetGridFENTEVEX();

         VisibleRowsCollection visibleRows = GetVisibleRows();
         if (visibleRows == null)
         {
            return 0;
         }

         if (grid.ActiveRowScrollRegion.FirstRow == null)
         {
            return 0;
         }
         //Adjust the index to be 1 based (or not 0)
         index = grid.ActiveRowScrollRegion.FirstRow.Index + 1;

         // For historical modes the last index is the first index plus the visible-row count minus
         // one. Example: first row 10 with 20 visible rows gives 29.
         switch ((AlarmControlType)GridControl.ClientMode)
         {
             case AlarmControlType.HistoricalAlarms:
             case AlarmControlType.HistoricalEvents:
             case AlarmControlType.HistoricalAlarmsAndEvents:
                 index = index + visibleRows.Count - 1;
                 break;

             default:
                // Current-alarm modes estimate by height instead: the region height, less 42
                // pixels with headings or 17 without, is divided by the first row's height with
                // integer division. Example: height 300 with headings gives 258, and 258/20 is 12,
                // so a first index of 5 becomes 17.
                int height;
                if (GridControl.ShowHeading) 
                {
                    height = grid.ActiveRowScrollRegion.Height - 42;
                }
                else
               {
                   height = grid.ActiveRowScrollRegion.Height - 17;
               }
               
                // A zero row height would divide by zero, so x stays 0 and the index stays at the
                // first visible row.
                if (grid.ActiveRowScrollRegion.FirstRow.Height != 0)
                {
                    x = height/grid.ActiveRowScrollRegion.FirstRow.Height;
                }

                index = index + x;
                break;
         }
         // Clamps the estimate to the top-level row count. Example: an estimate of 17 with 15 rows
         // returns 15.
         if (grid.Rows.Count < index)
         {
            index = grid.Rows.Count;
         }

         return index;
      }

      /// <summary>
      /// set all data for current alarm grid
      /// </summary>
       private void SetCurrentAlarmsData()
       {
           if (m_statusBar == null)
               m_statusBar = GridControl.GetStatusBar();

           if (m_statusBar != null)
           {
               // In design mode, placeholder zeros and an empty query name are shown, but the time
               // zone is still resolved.
               if (!GridControl.DesignTimeMode)
               {

                   m_statusBar.UnackedAlarms = GridControl.UnackAlarms;

                   m_statusBar.Frozen = IsFrozen();

                   m_statusBar.SuppressedAlarms = GridControl.HiddenAlarms;

                   // Distributed alarms report positions of the displayed rows; otherwise the
                   // range of loaded rows is based on m_currentposition.
                   if (GridControl.IsDistributeAlarm())
                   {
                       m_statusBar.DisplayItemFrom = GetIndexOfFirstVisibleRow();

                       m_statusBar.DisplayItemTo = GetIndexOfLastVisibleRow();
                   }
                   else
                   {
                       m_statusBar.DisplayItemFrom = GetIndexOfFirstBindRow();
                        
                       m_statusBar.DisplayItemTo = GetIndexOfLastBindRow();
                   }
                   m_statusBar.DisplayItemAll = GridControl.TotalRowCount;

                   // The query name comes from the filter named by FavoritesName, or from
                   // DefaultFilter when no filter has that name.
                   Filter filter = GridControl.QueryFilters.GetFilterByName(GridControl.FavoritesName);

                   if (filter == null)
                   {
                       filter = GridControl.QueryFilters.DefaultFilter;
                   }

                   m_statusBar.QueryName = filter.DisplayName;

                   // A new aaServers instance is passed to GetTimeZone on each update.
                   m_statusBar.TimeZone = GridControl.TimeFormatManager.GetTimeZone(new aaServers(), GridControl.TimeZone.m_TimeZone);

                   m_statusBar.QueryProgress = new QueryStatisticsManager(GridControl).GetQueryPerc();
               }
               else
               {
                   m_statusBar.UnackedAlarms = 0;

                   m_statusBar.Frozen = false;

                   m_statusBar.SuppressedAlarms = 0;

                   m_statusBar.DisplayItemFrom = 0;

                   m_statusBar.DisplayItemTo = 0;

                   m_statusBar.DisplayItemAll = 0;

                   m_statusBar.QueryName = "";

                   m_statusBar.QueryProgress = 0;

                   m_statusBar.TimeZone = GridControl.TimeFormatManager.GetTimeZone(new aaServers(), GridControl.TimeZone.m_TimeZone);
               }
           }
       }

      /// <summary>
      /// set status bar for disconnecting db
      /// </summary>
       public void SetDisconnectInfo()
      {
            // Shows the server and database names with a NotConnected status and zero counts, and
            // binds right away instead of waiting for SetStatusBarData.
            if (m_statusBar == null)
                m_statusBar = GridControl.GetStatusBar();

            if (m_statusBar != null)
            {
                //client server name
                if (GridControl.HistorianServerNode == FENTEVEXConfiguration.HistorianNode.Partner)
                {
                    m_statusBar.ServerName = GridControl.ConnectedServer;
                }
                else
                {
                    m_statusBar.ServerName = GridControl.Database.ServerName;
                }

                m_statusBar.DBName = GridControl.Database.Name;

                m_statusBar.ServerConnectionStatus = ConnectStatus.NotConnected.ToString();

                m_statusBar.TimeZone = GridControl.TimeFormatManager.GetTimeZone(new aaServers(), GridControl.TimeZone.m_TimeZone);

                m_statusBar.UnackedAlarms = 0;

                m_statusBar.Frozen = false;

                m_statusBar.SuppressedAlarms = 0;

                m_statusBar.DisplayItemFrom = 0;

                m_statusBar.DisplayItemTo = 0;

                m_statusBar.DisplayItemAll = 0;

                m_statusBar.QueryName = "";

                m_statusBar.QueryProgress = 0;

                m_statusBar.BindData();
            }
       }

       /// <summary>
       /// Set visible and total number of DB connection is inprogress, StartDateTime, EndDateTime
       /// </summary>
       public void SetInprogressInfo()
       {
           // Same as SetDisconnectInfo except that the status text is InProgress.
           if (m_statusBar == null)
               m_statusBar = GridControl.GetStatusBar();

           if (m_statusBar != null)
           {
               //client server name
               if (GridControl.HistorianServerNode == FENTEVEXConfiguration.HistorianNode.Partner)
               {
                   m_statusBar.ServerName = GridControl.ConnectedServer;
               }
               else
               {
                   m_statusBar.ServerName = GridControl.Database.ServerName;
               }

               m_statusBar.DBName = GridControl.Database.Name;

               m_statusBar.ServerConnectionStatus = ConnectStatus.InProgress.ToString();

               m_statusBar.TimeZone = GridControl.TimeFormatManager.GetTimeZone(new aaServers(), GridControl.TimeZone.m_TimeZone);

               m_statusBar.UnackedAlarms = 0;

               m_statusBar.Frozen = false;

               m_statusBar.SuppressedAlarms = 0;

               m_statusBar.DisplayItemFrom = 0;

               m_statusBar.DisplayItemTo = 0;

               m_statusBar.DisplayItemAll = 0;

               m_statusBar.QueryName = "";

               m_statusBar.QueryProgress = 0;

               m_statusBar.BindData();
           }
       }

       /// <summary>
       /// Set visible and total number of records as well as connection status of DB alarms page.
       /// </summary>
       private void SetDBAlarmsData()
       {
           // Reached only through SetStatusBarData for the historical modes, which calls BindData
           // afterward.
           if (m_statusBar == null)
               m_statusBar = GridControl.GetStatusBar();

           if (m_statusBar != null)
           {
               if (!GridControl.DesignTimeMode)
               {
                   //client server name
                   if (GridControl.HistorianServerNode == FENTEVEXConfiguration.HistorianNode.Partner)
                   {
                       m_statusBar.ServerName = GridControl.ConnectedServer;
                   }
                   else
                   {
                       m_statusBar.ServerName = GridControl.Database.ServerName;
                   }
                   m_statusBar.DBName = GridControl.Database.Name;

                   // ConnectStatus is held as text and compared to the enum member names; row
                   // ranges and the total are shown only when it equals Connected, and any text
                   // other than Connected or InProgress is shown as NotConnected.
                   if (GridControl.ConnectStatus.Equals(ConnectStatus.Connected.ToString()))
                   {
                       m_statusBar.DisplayItemFrom = GetIndexOfFirstBindRow();

                       m_statusBar.DisplayItemTo = GetIndexOfLastBindRow();

                       m_statusBar.DisplayItemAll = GridControl.TotalRowCount;

                       m_statusBar.ServerConnectionStatus = ConnectStatus.Connected.ToString();
                   }
                   else if (GridControl.ConnectStatus.Equals(ConnectStatus.InProgress.ToString()))
                   {
                       m_statusBar.DisplayItemFrom = 0;

                       m_statusBar.DisplayItemTo = 0;

                       m_statusBar.DisplayItemAll = 0;

                       m_statusBar.ServerConnectionStatus = ConnectStatus.InProgress.ToString();
                   }
                   else
                   {
                       m_statusBar.DisplayItemFrom = 0;

                       m_statusBar.DisplayItemTo = 0;

                       m_statusBar.DisplayItemAll = 0;

                       m_statusBar.ServerConnectionStatus = ConnectStatus.NotConnected.ToString();
                   }

                   m_statusBar.TimeZone = GridControl.TimeFormatManager.GetTimeZone(new aaServers(), GridControl.TimeZone.m_TimeZone);
               }
               else
               {
                   // In design mode, the names and status are blanked, so no database values
                   // appear.
                   m_statusBar.ServerName = "";
                   m_statusBar.DBName = "";
                   m_statusBar.DisplayItemFrom = 0;
                   m_statusBar.DisplayItemTo = 0;
                   m_statusBar.DisplayItemAll = 0;
                   m_statusBar.ServerConnectionStatus = "";
                   m_statusBar.TimeZone = GridControl.TimeFormatManager.GetTimeZone(new aaServers(), GridControl.TimeZone.m_TimeZone);
               }
           }
       }
   }
}
