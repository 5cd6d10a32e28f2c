/*
 * Declares the operations on a trend's pens: adding, removing and selecting pens, scaling one pen
 * or all pens, reading a pen's value at X1, setting the duration and refreshing data. Every method
 * returns a bool except GetPenValAtX1, which returns a double.
 */
using System;

namespace ElleLix.HistClient.UI
{
   public interface IRTTrendScriptMethods
   {
      bool AddPen(string PenName, string Expression, string HistorySource, string HistoryTagName, int HistoryTagType);
      bool ClearPens();
      bool DeleteCurrentPen();
      double GetPenValAtX1(string PenName);
      bool MoveNextPen();
      bool MovePrevPen();
      bool RemovePen(string PenName);
      bool ScaleAllPens(double Min, double Max);
      bool ScaleAutoAllPens();
      bool ScaleAutoPen();
      bool ScaleDownAllPens();
      bool ScaleDownPen();
      bool ScaleMoveAllPensUp();
      bool ScaleMoveAllPensDown();
      bool ScaleMovePenDown();
      bool ScaleMovePenUp();
      bool ScalePen(double Min, double Max);
      bool ScaleUpAllPens();
      bool ScaleUpPen();
      bool SetCurrentPen(string PenName);
      bool SetDuration(DateTime Duration);
      bool RefreshData();
   }
}
