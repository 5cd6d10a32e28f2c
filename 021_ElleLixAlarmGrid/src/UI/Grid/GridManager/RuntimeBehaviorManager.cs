using System;
using System.Collections.Generic;
using System.Globalization;
using ElleLix.AlarmGrid.Common.Constants;
using ElleLix.AlarmGrid.Common.Util;
using ElleLix.AlarmGrid.Entity.Alarm;
using ElleLix.AlarmGrid.UI.Shared.Util;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace ElleLix.AlarmGrid.UI.Grid.GridManager
{
   public class RuntimeBehaviorManager : BaseManager
   {
      #region Data Members

      private NumberFormatInfo numberFormatInfoUS = CultureInfo.GetCultureInfo("en-us").NumberFormat;

      #endregion

      #region Initialization methods

      /// <summary>
      /// default constructer
      /// </summary>
      private RuntimeBehaviorManager()
      {
      }
      /// <summary>
      /// This method initialize the class's reference which is required for the operation
      /// This method create the reference of all the class required
      /// This method will be called on a GridControl object
      /// </summary>
      /// <param name="gridControl">AlarmClient object</param>
      public RuntimeBehaviorManager(AlarmClient gridControl)
      {
         GridControl = gridControl;
      }

      #endregion


      #region Changes of Grid.

      /// <summary>
      /// change basic appearance
      /// </summary>
      public void ChangeGridBasic(RuntimeBehaviorProperties runtimeBehaviorProp)
      {
         //UPDATE:20081031
         //The following operations are related with grid behavior.
         //They should be executed after setting datasource.
         if ((runtimeBehaviorProp == RuntimeBehaviorProperties.ShowHeading) ||
             (runtimeBehaviorProp == RuntimeBehaviorProperties.All))
         {
            GridControl.GetGridFENTEVEX().DisplayLayout.Bands[0].ColHeadersVisible = GridControl.ShowHeading;
            Appearance appearance1 = new Appearance();
            // CellAppearance is cast and changed in place, so the new grid colour applies to the
            // grid's own shared cell appearance; the Appearance created on the line above is
            // discarded at once.
            appearance1 = (Appearance)GridControl.GetGridFENTEVEX().DisplayLayout.Override.CellAppearance;
            appearance1.BorderColor = GridControl.GridColor;

            Appearance appearance2 = new Appearance();
            // Same as for cells: the row border colour is set on the grid's own RowAppearance
            // object, not on the fresh instance.
            appearance2 = (Appearance)GridControl.GetGridFENTEVEX().DisplayLayout.Override.RowAppearance;
            appearance2.BorderColor = GridControl.GridColor;
         }

         if ((runtimeBehaviorProp == RuntimeBehaviorProperties.ShowGrid) ||
              (runtimeBehaviorProp == RuntimeBehaviorProperties.All))
         {
            if (GridControl.ShowGrid)
            {
               GridControl.GetGridFENTEVEX().DisplayLayout.Bands[0].Override.BorderStyleCell = UIElementBorderStyle.Solid;
               GridControl.GetGridFENTEVEX().DisplayLayout.Bands[0].Override.BorderStyleRow = UIElementBorderStyle.Solid;
            }
            else
            {
               GridControl.GetGridFENTEVEX().DisplayLayout.Bands[0].Override.BorderStyleCell = UIElementBorderStyle.None;
               GridControl.GetGridFENTEVEX().DisplayLayout.Bands[0].Override.BorderStyleRow = UIElementBorderStyle.None;
            }
         }

         // Row selectors are turned off on every call, whatever property changed.
         GridControl.GetGridFENTEVEX().DisplayLayout.Bands[0].Override.RowSelectors = DefaultableBoolean.False;

         //Set ShowOnTreeStyle 
         if((runtimeBehaviorProp == RuntimeBehaviorProperties.ShowGroupByHeader) ||
            (runtimeBehaviorProp == RuntimeBehaviorProperties.All))
         {
            // For distributed alarms the view style is left untouched here.
            if(!GridControl.IsDistributeAlarm())
            {
               // An empty grid is always shown flat, even when the group-by header is requested,
               // so the group-by box only appears once there are rows.
               if (GridControl.RowCount > 0) // If grid is not empty, set grid based on showGroupByHeader property of client
               {
                  if (GridControl.ShowGroupByHeader)
                     GridControl.GetGridFENTEVEX().DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
                  else
                     GridControl.GetGridFENTEVEX().DisplayLayout.ViewStyleBand = ViewStyleBand.Horizontal;
               }
               else //if grid is empty, make it flat
               {
                  GridControl.GetGridFENTEVEX().DisplayLayout.ViewStyleBand = ViewStyleBand.Horizontal;                  
               }
            }               
         }

         // show sizing handler
         if ((runtimeBehaviorProp == RuntimeBehaviorProperties.AllowColumnResize) ||
              (runtimeBehaviorProp == RuntimeBehaviorProperties.All))
         {
            if (GridControl.AllowColumnResize)
            {
               GridControl.GetGridFENTEVEX().DisplayLayout.Bands[0].Override.AllowColSizing = AllowColSizing.Default;
            }
            else
            {
               GridControl.GetGridFENTEVEX().DisplayLayout.Bands[0].Override.AllowColSizing = AllowColSizing.None;
            }
         }

         // row selection
         if ((runtimeBehaviorProp == RuntimeBehaviorProperties.RowSelection) ||
              (runtimeBehaviorProp == RuntimeBehaviorProperties.All))
         {
            // Any value other than "No", "Single" or "Multiple" leaves SelectTypeRow as it was.
            if (GridControl.RowSelection != "No")
            {
               if (GridControl.RowSelection == "Single")
               {
                  GridControl.GetGridFENTEVEX().DisplayLayout.Override.SelectTypeRow = SelectType.Single;
               }
               if (GridControl.RowSelection == "Multiple")
               {
                  GridControl.GetGridFENTEVEX().DisplayLayout.Override.SelectTypeRow = SelectType.Default;
                  
               }
            }
            else
            {
               // With no active row the index stays 0, so row 0 is deselected when the grid has
               // rows.
               int index = 0;
               UltraGridRow activeRow = GridControl.GetGridFENTEVEX().ActiveRow;
               if (activeRow != null)
               {
                  index = activeRow.Index;
               }

               // The active row is cleared before deselecting, so nothing stays highlighted once
               // selection is set to "No".
               GridControl.GetGridFENTEVEX().ActiveRow = null;

               // The saved active row is deselected directly; otherwise row 0 of a non-empty grid
               // is deselected.
               if (activeRow != null)
               {
                  activeRow.Selected = false;
               }
               else if (index >= 0 && GridControl.GetGridFENTEVEX().Rows.Count > 0)
               {
                  GridControl.GetGridFENTEVEX().Rows[index].Selected = false;
               }
            }
         }
      }
      /// <summary>
      /// resume the frozen alarm view
      /// </summary>
      public void UnFreezeAlarms()
      {
         // The frozen flag is cleared first, so a status bar refresh below already reports the
         // view as not frozen.
         GridControl.UIContext.AddParameter(ContextKey.IsFreeze.ToString(), false);

         TimerManager timerMgr = new TimerManager(GridControl);
         // Stops the auto resume timer so it cannot resume the view a second time after this
         // manual resume.
         timerMgr.StopAutoResumeTimer();

         //resume to the current alarm view
         List<Alarm> visibleAlarms = GridControl.UIContext.GetParameter(ContextKey.VisibleAlarm.ToString()) as List<Alarm>;
         
         // With no stored visible alarm list there is nothing to rebind; the frozen flag stays
         // cleared and the timer stays stopped.
         if (null == visibleAlarms)
         {
            return;
         }
         
         // Rebind comes before the status bar and sorting, because both read the rows this
         // produces.
         GridControl.RebindUnFrozen();

         GridControl.AlarmStatusManager.SetStatusBarData();

         //5.7 sorting manager
         GridControl.SortingManager.SortColumns();
      }
      #endregion

      #region Show Error

      /// <summary>
      /// display and log error
      /// </summary>
      /// <param name="message"></param>
      public void DisplayErrorMessage(string message)
      {
         // In design mode the message is always shown and never recorded as the client's last
         // error.
         if (GridControl.DesignTimeMode)
         {
            MessageUtil.DisplayErrorMessage(message);
         }
         else
         {
            //set lastErrorMessage of client
            GridControl.UIContext.SetLastError(message);

            //control the visibility of message box
            if (GridControl.HideErrors)
            {
               //log into file
               MessageUtil.LogErrorMessage(message);
            }
            else
            {
               //show error message with messagebox
               MessageUtil.DisplayErrorMessage(message);
            }
         }
      }

      /// <summary>
      /// show error message
      /// </summary>
      /// <param name="message"></param>
      public void ShowErrorMessage(string message)
      {
         MessageUtil.ShowErrorMessage(message);
      }

      #endregion

      #region Refresh

      /// <summary>
      /// Refresh alarm control.
      /// </summary>
      public void RefreshAlarmControl()
      {
         // The order matters: the closing flag is set and the timer stopped before a new query
         // starts, so the old refresh cycle does not run alongside it.
         GridControl.SetIsClosing();
         GridControl.StopTimer();
         GridControl.StartQueryAlarms();

         // status bar
         GridControl.AlarmStatusManager.SetStatusBarData();
      }
      #endregion

      #region Other methods

      /// <summary>
      /// get the row collection of all displayed rows
      /// </summary>
      /// <returns></returns>
      public List<UltraGridRow> GetVisibleRows4CurrentAlarm()
      {
         // Returns null, not an empty list, when there is no scroll region or first row; callers
         // must check for null.
         if (GridControl.GetGridFENTEVEX().ActiveRowScrollRegion == null ||
             GridControl.GetGridFENTEVEX().ActiveRowScrollRegion.FirstRow == null)
         {
            return null;
         }

         List<UltraGridRow> list = new List<UltraGridRow>();

         VisibleRowsCollection visibleRows = GridControl.GetGridFENTEVEX().ActiveRowScrollRegion.VisibleRows;
         if (visibleRows == null)
         {
            return null;
         }
         foreach (VisibleRow row in visibleRows)
         {
            list.Add(row.Row);
         }

         return list;
      }

      /// <summary>
      /// Format decimal in local culture
      /// </summary>
      /// <param name="decimalValue"></param>
      /// <returns></returns>
      public string FormatDecimalInLocal(string decimalValue)
      {
         // Text that is not a decimal is returned unchanged.
         if (!StringUtil.IsDecimal(decimalValue))
         {
            return decimalValue;
         }

         try
         {
            // The input is always parsed with US number rules and then written with the current
            // culture, e.g. "1234.5" becomes "1234,5" under a culture using a comma separator.
            decimal dValue = Convert.ToDecimal(decimalValue, numberFormatInfoUS);
            NumberFormatInfo numberFormatInfo = CultureInfo.CurrentCulture.NumberFormat;
            return dValue.ToString(numberFormatInfo);
         }
         catch 
         {
            // Any conversion failure, such as a value out of decimal range, returns the input
            // unchanged.
            return decimalValue;
         }
      }

      /// <summary>
      /// Filter script can't exceed 8000 charactors since RealSuperQueryString.FilterScript is saved in the DB column of 8000 charactors.
      /// </summary>
      /// <returns></returns>
      public bool IsFilterExceedLimit()
      {
         string filterScript = GridControl.GetRuntimeFilter().FilterScript;

         if (string.IsNullOrEmpty(filterScript))
         {
            return false;
         }

         // The limit is exclusive: a script of exactly 8000 characters passes.
         if (filterScript.Length > 8000)
         {
            return true;
         }

         return false;
      }
      #endregion
   }
}
