/*
 * WCF contract for reading tag history: one operation returns a best-fit trend list over a time
 * range split into intervals, the other returns raw records for a tag from a start time.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using ElleLix.HistClient.Util;

namespace ElleLix
{
    [ServiceContract]
    public interface IInTouchHistoryDataFileReader
    {
        [OperationContract]
        aaTrendDataBestFitList GetHistBestFitDataForTag(string sTagName, DateTime dtStart, DateTime dtEnd, int iIntervals, string sFolder, string[] aFileNames);
        [OperationContract]
        List<TrendDataRec> GetHistDataForTag(string sPath, string sName, string sTagName, DateTime dtStart);
     }
}
