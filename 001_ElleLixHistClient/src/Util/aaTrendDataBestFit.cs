using System;

using System.Collections.Generic;

using System.Collections;


using System.Runtime.Serialization;


namespace ElleLix.HistClient.Util
{
    /// <summary>
    /// 
    /// This class is used to hold information about the best fit during the cyclic retrieval
    /// of data.  The bestfit algorithm will attempt to calculate the max, min, first and last
    /// values seen within an interval, so consider this class to be a state object.
    /// 
    /// </summary>
    [DataContract]
    public class aaTrendDataBestFit 
    {

		[DataMember]
		public DateTime m_timeStart;

		[DataMember]
		public DateTime m_timeEnd;

		#region Public Member Data
        /// <summary>
        /// The number of values seen in this list.
        /// </summary>
		[DataMember]
		public int m_numValuesSeen;

		[DataMember]
		public int m_recordIndex;

        /// <summary>
        /// Indicates whether the values are empty or not.
        /// </summary>
		[DataMember]
		public bool m_gotValue;

        /// <summary>
        /// minimum value
        /// </summary>
		[DataMember]
		public double m_minValue;

		/// <summary>
		/// traceably contains the time of the minimum value seen
		/// </summary>
		[DataMember]
		public DateTime m_minValueTime;

		[DataMember]
		public int m_minValueQuality;

        /// <summary>
        /// maximum seen value
        /// </summary>
		[DataMember]
		public double m_maxValue;

		/// <summary>
		/// traceably contains the time of the maximum value seen
		/// </summary>
		[DataMember]
		public DateTime m_maxValueTime;

		[DataMember]
		public int m_maxValueQuality;

        /// <summary>
        /// first seen value
        /// </summary>
		[DataMember]
		public double m_firstValue;

		/// <summary>
		/// traceably contains the time of the first value seen
		/// </summary>
		[DataMember]
		public DateTime m_firstValueTime;

		[DataMember]
		public int m_firstValueQuality;

        /// <summary>
        /// last seen value
        /// </summary>
		[DataMember]
		public double m_lastValue;

		/// <summary>
		/// traceably contains the time of the last value seen
		/// </summary>
		[DataMember]
		public DateTime m_lastValueTime;

		[DataMember]
		public int m_lastValueQuality;

		[DataMember]
		public ulong m_minIndex;

		[DataMember]
		public ulong m_maxIndex;

		public ulong m_index;
        #endregion Public Member Data

        /// <summary>
        /// Constructor
        /// <param>none</param>
        /// <returns>nothing</returns>
        /// </summary>
        public aaTrendDataBestFit()
        {
            m_gotValue = false;
            m_numValuesSeen = 0;
        }

        /// <summary>
        /// Resets this bestfit statistics
        /// <param>none</param>
        /// <returns>nothing</returns>
        /// </summary>
        public void Reset()
        {
            m_gotValue = false;
            m_numValuesSeen = 0;
        }

        /// <summary>
        /// Assign a value to this bestfit statistics (good quality)
        /// <param>DateTime theTime         - the time of the value</param>
        /// <param>double   theValue        - the value</param>
        /// <returns>
        /// 0               - no changes
        /// 1               - initial values
        /// 2               - changed Maximum
        /// 3               - changed Minimum
        /// 4               - changed First
        /// 5               - changed Last
        /// </returns>
        /// </summary>
        public int AssignValue(DateTime theTime, double theValue)
        {
			// Quality 192 is the value used for samples assigned without an explicit quality.
			return AssignValue(theTime, theValue, 192);
        }

        /// <summary>
        /// Assign a value to this bestfit statistics
        /// <param>DateTime theTime         - the time of the value</param>
        /// <param>double   theValue        - the value</param>
        /// <param>int      theQuality      - quality</param>
        /// <returns>
        /// 0               - no changes
        /// 1               - initial values
        /// 2               - changed Maximum
        /// 3               - changed Minimum
        /// 4               - changed First
        /// 5               - changed Last
        /// </returns>
        /// </summary>
        public int AssignValue(DateTime theTime, double theValue, int theQuality)
        {
            // default indicates no change
            int bRetVal = 0;

            // Counts every call, including the first, so a single sample gives 1.
            m_numValuesSeen++;

            // if the values are empty, set up the first value in all fields.
            if (false == m_gotValue)
            {
                m_minValueTime = m_maxValueTime = m_firstValueTime = m_lastValueTime = theTime;
                m_minValue = m_maxValue = m_firstValue = m_lastValue = theValue;

                m_minValueQuality = m_maxValueQuality = m_firstValueQuality = m_lastValueQuality = theQuality;

                m_gotValue = true;
                m_index = 0;

                return 1;
            }

            m_index++;

            // Max is tested first, so a value equal to both max and min, as after one sample,
            // updates only the max; >= moves the max time to the latest equal value.
            if (theValue >= m_maxValue)
            {
                m_maxValue = theValue;

                m_maxValueTime = theTime;

                m_maxValueQuality = theQuality;

                bRetVal = 2;
                m_maxIndex = m_index;

            }
            else if (theValue <= m_minValue)
            {
                m_minValue = theValue;

                m_minValueTime = theTime;

                m_minValueQuality = theQuality;

                bRetVal = 3;
                m_minIndex = m_index;
            }

            // The return code is overwritten here, so a sample that changes both the max and the
            // last value returns 5, not 2.
            if (DateTime.Compare(theTime, m_firstValueTime) <= 0)
            {
                m_firstValue = theValue;
                m_firstValueTime = theTime;

                m_firstValueQuality = theQuality;

                bRetVal = 4;

            }
            else if (DateTime.Compare(theTime, m_lastValueTime) >= 0)
            {
                m_lastValue = theValue;
                m_lastValueTime = theTime;

                m_lastValueQuality = theQuality;

                bRetVal = 5;
            }

            return bRetVal;
        }

    };

    /// <summary>
    /// Splits m_timeStart..m_timeEnd into m_numIntervalsDesired consecutive intervals, each
    /// tracking its own best fit.
    /// </summary>
    [DataContract]
    public class aaTrendDataBestFitList
    {
		[DataMember]
        private List<aaTrendDataBestFit> m_bestFitList;

		private aaTrendDataBestFit m_searchRecord;

		private aaTrendDataBestFitComparer m_comparer;

		#region Public Member Data
		[DataMember]
		public string m_tagName;

		[DataMember]
		public DateTime m_timeStart;

		[DataMember]
		public DateTime m_timeEnd;

		[DataMember]
		public int m_numIntervalsDesired;

        /// <summary>
        /// number of intervals in this table.
        /// </summary>
		[DataMember]
		private int m_numIntervals;

		[DataMember]
		private int m_lastRecordWritten;

        /// <summary>
        /// Correlation between the NumIntervals and the nominal query timespan. 
        ///   i.e. the quality factor indicates how much data is kept between queries.
        /// </summary>
        public static UInt16 m_qualityFactor;
		#endregion Public Member Data

        static aaTrendDataBestFitList()
        {
        }

        public aaTrendDataBestFitList()
        {
            m_numIntervals = 0;
            m_numIntervalsDesired = 0;
            m_lastRecordWritten = 0;
        }

        public int GetNumberSamplesSeen()
        {
            int samples = 0;
            if (null != m_bestFitList)
            {
                foreach (aaTrendDataBestFit aData in m_bestFitList)
                {
                    samples += aData.m_numValuesSeen;
                }
            }
            return samples;
        }




        /// <summary>
        /// Set the size of the internal tables.  If the list does not already exist,
        /// it is created.  If it already exists, it will be cleared of records.
        /// After a call to this method, you may either query for BestFit records 
        /// (if you desire to set up your own time-based intervals) or you may 
        /// add data to this object.
        /// 
        /// Upon completion of this call, all list norms will be zeroed.
        ///
        /// This method will always clear the list.
        /// 
        /// </summary>
        /// <retval name="int">-1 if the data is wrong...else 0</retval>
        public int SetupList()
        {
            int iRetVal = 0;

            // make sure the list is initialized.
            ClearList();

            if (null == m_bestFitList)
            {
                m_bestFitList = new List<aaTrendDataBestFit>();
            }

            // An empty or reversed range, or no intervals, returns -1 and leaves an empty,
            // non-null list.
            if (DateTime.Compare(m_timeEnd, m_timeStart) > 0
            && m_numIntervalsDesired > 0)
            {
                int i = 0;

                TimeSpan sp = m_timeEnd.Subtract(m_timeStart);

                // Set up the total duration in milliseconds
                double dMS = sp.TotalMilliseconds;
                m_numIntervals = m_numIntervalsDesired;
                // Subtracts 1 ms because each later interval starts 1 ms after the previous end.
                // Example: 10 s over 4 intervals gives 2499 ms each, so the first is 0..2499 ms
                // and the second 2500..4999 ms.
                dMS = (dMS / m_numIntervals) - 1;

                // set up the timespan interval length, per tick (10,000 ticks per ms).  
                // 1 millisecond is the minimum interval increment that we use.
                TimeSpan interval = new TimeSpan(TimeSpan.TicksPerMillisecond * (long)dMS);
                TimeSpan spOneMS = new TimeSpan(TimeSpan.TicksPerMillisecond);
                DateTime current = m_timeStart;
                for (i = 0; i < m_numIntervals; i++)
                {
                    aaTrendDataBestFit theData = new aaTrendDataBestFit();

                    theData.m_recordIndex = i;
                    theData.m_timeStart = current;
                    current = current.Add(interval);

                    if (i < (m_numIntervals - 1))
                    {
                        theData.m_timeEnd = current;
                    }
                    else
                    {
                        // The last interval ends exactly at m_timeEnd, absorbing rounding so the
                        // whole range is covered.
                        theData.m_timeEnd = m_timeEnd;
                    }


                    m_bestFitList.Add(theData);
                    // move forward one interval
                    current = current.Add(spOneMS);
                }
            }
            else
            {
                iRetVal = -1;
            }
            return iRetVal;
        }


        /// <summary>
        /// Clears the trend list and array that contains start, stop and  norms.  Also
        /// resets internal variables.
        /// </summary>
        public int ClearList()
        {
            // Drops the list entirely, so GetRecordCount returns 0 until SetupList runs again.
            if (null != m_bestFitList)
            {
                m_bestFitList.Clear();
                m_bestFitList = null;
            }
            m_numIntervals = 0;
            m_lastRecordWritten = 0;

            return 0;   // S_OK
        }



        /// <summary>
        /// Get the data for the interval to which the time applies (uses a binary search).
        /// Upon success, will return the aaTrendDataBestFit, upon failure, 
        /// it will return null.
        /// </summary>
        /// <param name="theTime">the specific time that you are looking for</param>
        /// <retval>The aaTrendDataBestFit found via the binary search or NULL.</retval>
        /// <returns></returns>
        public aaTrendDataBestFit GetIntervalData(DateTime theTime)
        {
            aaTrendDataBestFit theItem = null;

            //It is better to keep interator as a variable....
            // so in successive search, it will not go upto beginning
            theItem = GetAt(m_lastRecordWritten);
            if ((null != theItem) && (DateTime.Compare(theTime, theItem.m_firstValueTime) >= 0
                && DateTime.Compare(theTime, theItem.m_lastValueTime) <= 0))
            {
                return theItem;
            }


            if (null == m_bestFitList)
            {
                return null;
            }
            else
            {
                if (null == m_searchRecord)
                {
                    m_searchRecord = new aaTrendDataBestFit();
                }

                if (null == m_comparer)
                {
                    m_comparer = new aaTrendDataBestFitComparer();
                }

                // Only m_timeStart of the probe is used by the comparer; the probe is reused to
                // avoid allocating per lookup.
                m_searchRecord.m_timeStart = theTime;
                // The binary search relies on the list being sorted by start time with gaps of 1
                // ms, as SetupList builds it; a time inside such a gap finds no interval and
                // returns null.
                int iFoundElem = m_bestFitList.BinarySearch(m_searchRecord, m_comparer);
                if (iFoundElem >= 0)
                {
                    // m_recordIndex equals the list position for lists built by SetupList, so
                    // GetAt can use it directly.
                    m_lastRecordWritten = m_bestFitList[iFoundElem].m_recordIndex;
                    return m_bestFitList[iFoundElem];
                }
                else
                {
                    return null;
                }
            }

        }


        /// <summary>
        /// Return the number of intervals currently set on this object
        /// </summary>
        /// <returns>the number of intervals that are current.</returns>
        public int GetRecordCount()
        {
            if (null != m_bestFitList)
            {
                return m_bestFitList.Count;
            }
            return 0;
        }


        /// <summary>
        /// Get the item at the specified index
        /// </summary>
        /// <param name="iIndex">the zero based index...i.e. 0 would get you the first item</param>
        /// <returns>the item specified by the index or NULL</returns>
        public aaTrendDataBestFit GetAt(int iIndex)
        {
            aaTrendDataBestFit pRetVal = null;

            if (iIndex >= 0 && iIndex < GetRecordCount())
            {
                pRetVal = m_bestFitList[iIndex];
            }
            return pRetVal;
        }


        public static UInt16 GetChartQualityFactor()
        {
            // The factor is read once and cached in a static; a stored value of 0 makes it re-read
            // on each call.
            if (m_qualityFactor <= 0)
            {
                UInt16 iRetVal = 1;
                Microsoft.Win32.RegistryKey regkey = null;

                // Since we really only want the QualityFactor, just dive directly to the 
                // location in the registry.  We are not concerned about the storage groups.
                try
                {
                    string strSubKey = @"SOFTWARE\Galleto\TrendClient\WCFService";
                    Microsoft.Win32.RegistryKey hklm = Microsoft.Win32.Registry.LocalMachine;
                    regkey = hklm.OpenSubKey(strSubKey);
                    if (null != regkey)
                    {
                        Object o = regkey.GetValue("ChartQualityFactor");
                        if (o != null)
                        {
                            // Values above 65535 or non-numeric text throw and fall back to 1;
                            // values are kept in 1..100.
                            iRetVal = UInt16.Parse(o.ToString());
                            if (iRetVal <= 0)
                            {
                                // too low, so set it to the minimum
                                iRetVal = 1;
                            }
                            else if (iRetVal > 100)
                            {
                                // too high, so set it to the maximum
                                iRetVal = 100;
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                    // on any error, keep the default.
                    iRetVal = 1;
                }

                if (regkey != null)
                {
                    regkey.Close();
                }

                m_qualityFactor = iRetVal;
            }
            return m_qualityFactor;
        }


    };


    /// <summary>
    /// Compares a list element x against a probe y: equal when y's start lies within x's inclusive
    /// start..end, so BinarySearch finds the containing interval.
    /// </summary>
    [DataContract]
    public class aaTrendDataBestFitComparer : IComparer<aaTrendDataBestFit>
    {
        #region IComparer<aaTrendDataBestFit> Members

        /// <summary>
        /// Will Compare two trend-BestFit objects in the following manner:
        ///  1) if equal, return 0
        ///  2) if x is null, return -1
        ///  3) if y is null, return 1
        ///  4) if y's start time falls within x's time span, return 0
        ///  5) else return result of x's aaTrendDataBestFit.m_timeStart.CompareTo y's aaTrendDataBestFit.m_timeStart
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns>Negative x less than y, Zero x equals y, Positive x greater than y.</returns>
        public int Compare(aaTrendDataBestFit x, aaTrendDataBestFit y)
        {
            // if the references are equal, say so.
            if (object.ReferenceEquals(x, y))
            {
                return 0;
            }

            // test for null
            if (null == x)
            {
                return -1;
            }

            if (null == y)
            {
                return 1;
            }

            if (DateTime.Compare(y.m_timeStart, x.m_timeStart) >= 0
                && DateTime.Compare(y.m_timeStart, x.m_timeEnd) <= 0)
            {
                return 0;
            }
            else
            {
                return x.m_timeStart.CompareTo(y.m_timeStart);
            }

        }
        #endregion

    }
}
