using System;
using System.Collections.Generic;
using ElleLix.HistClient.Common;
using ElleLix.HistClient.MDAPI;
using ElleLix.HistClient.Util;

namespace ElleLix
{
    /// <summary>
    /// The reading half of the service: samples of the history files, as best-fit buckets or raw records.
    /// </summary>
    public partial class aaInTouchHistoryDataFileReader
    {
        /// <summary>
        /// Best-fit data of one tag over dtStart..dtEnd in iIntervals buckets, from the named files in
        /// sFolder (all history files there when none are named). An empty or reversed range gives an
        /// empty list.
        /// </summary>
        public aaTrendDataBestFitList GetHistBestFitDataForTag(string sTagName, DateTime dtStart, DateTime dtEnd, int iIntervals, string sFolder, string[] aFileNames)
        {
            aaTrendDataBestFitList list = new aaTrendDataBestFitList();
            list.m_tagName = sTagName;
            list.m_timeStart = dtStart;
            list.m_timeEnd = dtEnd;
            list.m_numIntervalsDesired = iIntervals;
            if (list.SetupList() != 0)
            {
                return list;
            }

            List<HistorySample> samples = new List<HistorySample>();
            foreach (string file in HistoryFile.GetFiles(sFolder, aFileNames))
            {
                samples.AddRange(HistoryFile.Read(file, sTagName, dtStart, dtEnd));
            }
            samples.Sort((a, b) => a.Time.CompareTo(b.Time));

            foreach (HistorySample sample in samples)
            {
                aaTrendDataBestFit bucket = list.GetIntervalData(sample.Time);
                if (bucket != null)
                {
                    bucket.AssignValue(sample.Time, sample.Value);
                }
            }
            return list;
        }

        /// <summary>
        /// Raw records of one tag from the file sName in sPath, from dtStart on, in time order.
        /// </summary>
        public List<TrendDataRec> GetHistDataForTag(string sPath, string sName, string sTagName, DateTime dtStart)
        {
            List<TrendDataRec> records = new List<TrendDataRec>();
            foreach (string file in HistoryFile.GetFiles(sPath, new string[] { sName }))
            {
                foreach (HistorySample sample in HistoryFile.Read(file, sTagName, dtStart, DateTime.MaxValue))
                {
                    records.Add(new TrendDataRec(sample.TagName, sample.Value, sample.Time));
                }
            }
            records.Sort((a, b) => a.Time.CompareTo(b.Time));
            return records;
        }
    }
}
