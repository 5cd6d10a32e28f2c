/*
 * Pages through the Historian tags selected by a group's SQL and a filter, giving access by index
 * to a result set that may be larger than memory. The constructor counts the matching tags and
 * loads the first prefetch batch into an index-keyed cache, whose size is bounded by an LRU list
 * of indices. GetTag answers from that cache, or from a batch read after the nearest lower cached
 * tag, or from a single positioned fetch. That fetch goes through a server cursor or a one-off
 * local cursor batch. FindTag scans cached tags on the client when the whole set fits in the
 * prefetch, and otherwise asks the server for the next matching name and turns it back into an
 * index by counting. GetTags and GetEmptyTags bypass the cache, and lookups run under the server's
 * connection lock.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;

using ElleLix.Diagnostics;
using ElleLix.HistClient.CommonTypes;
using ElleLix.HistClient.Util;

namespace ElleLix.HistClient.Database
{     //---------------------------------------------------------------------
    // class can be called by interop clients, should be synchronized
    // --------------------------------------------------------------------
    /// <summary>
    /// This class makes a request to the Historian to retrieve information 
    /// about tags meeting certain criteria.
    ///</summary>
    [Guid("0BA826F0-B3B1-40e3-84A3-F186DF7284AE")]
    [ComVisible(false)]
    public class aaRequest : IDisposable
    {
        /// <summary>
        /// Used only to format the trace message that GetTag logs for an index outside 0 to Count -
        /// 1.
        /// </summary>
        static aaLocalizer s_localizer = aaLocalizer.GetLocalizer(
            "ElleLix.HistClient.CommonTypes.LocalizationDB");

        /// <summary>
        /// Taken from the group once; its ConnectionLock serializes the lookups below, and the
        /// server methods named NoLock are only called here while that lock is held.
        /// </summary>
        IServerInterface m_server;

        IGroup m_group;
        aaFilter m_filter;

        // Private instance variables

        int m_maxCachedTags;
        /// <summary>
        /// Batch size for the initial load and for each run fetched after a cached reference tag;
        /// the constructor caps it at m_maxCachedTags.
        /// </summary>
        int m_prefetch;
        /// <summary>
        /// Set once by Open; it stays 0 if the count query fails, and then every GetTag returns
        /// null.
        /// </summary>
        int m_count;

        /// <summary>
        /// Maps a zero-based result index to its aaTag; its keys are kept equal to the entries of
        /// m_lru.
        /// </summary>
        Hashtable m_cache;
        /// <summary>
        /// Cached indices ordered from least to most recently used; TagInCache moves a hit to the
        /// end, and UpdateCache evicts from the front once the list reaches m_maxCachedTags.
        /// </summary>
        ArrayList m_lru;

        /// <summary>
        /// Name of the server cursor opened on demand by CursorName; null while none is open.
        /// </summary>
        string m_cursorName;

        /// <summary>
        /// Constructor for the Request class
        /// </summary>
        /// <param name="group">See description of group in aaGroup.cs</param>
        /// <param name="filter">See description of filter in aaFilter.cs</param>
        /// <param name="maxCachedTags">
        /// See description of Limit in aaGroup.cs.
        /// </param>
        /// <param name="prefetch">
        /// Used internally in aaGroup.cs.
        /// </param>
        public aaRequest(IGroup group, aaFilter filter, int maxCachedTags,
                         int prefetch)
        {
            // The server and its lock come from the group, so a null group is rejected before any
            // field is set.
            if (null == group)
            {
                throw new System.ArgumentNullException("group");
            }
            m_server = group.GetServer();
            m_group = group;
            m_filter = filter;
            m_maxCachedTags = maxCachedTags;
            // Example: prefetch 500 with maxCachedTags 200 gives 200, so the initial batch never
            // exceeds the cache.
            m_prefetch = Math.Min(prefetch, maxCachedTags);
            m_cache = new Hashtable();
            m_lru = new ArrayList(m_maxCachedTags);
            // The flag is static on aaTag, so each new request sets it for all tags from its own
            // server's version; it is set before Open builds any tag.
            aaTag.IsServerGreaterOrEqual10AndLowerThan10Pt5 = IsServerGreaterOrEqual10AndLowerThan10Pt5;
            // Open needs every field above: it counts the tags and fills the cache with the first
            // m_prefetch of them.
            Open();
        }

        /// <summary>
        /// Uses the cache size as the prefetch count, so the initial load may fill the whole cache.
        /// </summary>
        public aaRequest(IGroup group, aaFilter filter, int maxCachedTags) :
            this(group, filter, maxCachedTags, maxCachedTags)
        {
        }		


        // Implementation of IDisposable interface
        #region IDisposable interface
        void IDisposable.Dispose()
        {
            try
            {		
                // Dispose is reachable only through IDisposable, for example a using block; the
                // cursor is released on the server before the references below are dropped.
                Close();			
            }
            catch
            {
                // ignore exception, since Dispose can be called from a finalizer
            }

            // Once these are cleared the request cannot be used again, because every lookup
            // dereferences m_server or the cache.
            m_server = null;
    		
            m_group = null;
            m_filter = null;
            m_cache = null;
            m_lru = null;
        }
        #endregion IDisposable interface
		
        /// <summary>
        /// Count
        /// </summary>
        /// <returns>The number of tags that the request references.</returns>
        public int Count
        {
            // Valid GetTag indices run from 0 to Count - 1.
            get { return m_count; }
        }


        /// <summary>
        /// Gets aaFilter
        /// </summary>
        public aaFilter Filter
        {
            get { return m_filter; }
        }


        /// <summary>
        /// Gets aaGroup
        /// </summary>
        public IGroup Group
        {
            get { return m_group; }
        }


        /// <summary>
        /// Gets MaxCachedTags
        /// </summary>
        public int MaxCachedTags
        {
            get { return m_maxCachedTags; }
        }


        /// <summary>
        /// Gets Prefetch
        /// </summary>
        public int Prefetch
        {
            get { return m_prefetch; }
        }

        /// <summary>
        /// Closes and deallocates the server cursor, if one is open.
        /// </summary>
        public void Close()
        {
            // The name is cleared before the server calls, so if closing fails a later Close or
            // Dispose does not repeat them, and the next CursorName read opens a fresh cursor.
            if (null != m_cursorName)
            {
                string cursorName = m_cursorName;
                m_cursorName = null;

                m_server.CloseCursor(cursorName);
                m_server.DeallocateCursor(cursorName);
            }
        }

        /// <summary>
        /// Fetches and returns a tag within the results of the request. 
        /// null is returned if index is out of the requested range.
        /// </summary>
        /// <param name="index">Index of the tag to return.</param>
        /// <returns>
        /// A tag referenced by the results of this request, at the given 
        /// index.
        /// </returns>
        public aaTag GetTag(int index)
        {
            // The cache, the LRU list and the cursor position change below, so the whole lookup
            // holds the connection lock.
            lock(m_server.ConnectionLock)
            {
                aaTag result;

                if (index < 0 || index >= m_count)
                {
                    Logger.LogTrace(s_localizer.Format("aaRequest_InvalidIndex", index, m_count));

                    return null;
                }

                // A hit also marks the index as most recently used.
                result = TagInCache(index);
                if (null != result)
                {
                    return result;
                }

                // Try to get a tag from cache. Then update the latest cache position
                int iLocation = -1;
                // m_lru holds exactly the cached indices, so this finds the nearest cached index
                // below the requested one; -1 means there is none.
                foreach(int element in m_lru)
                {
                    if(element < index && element > iLocation)
                    {
                        iLocation = element;
                    }
                }

                // If there is a previously cached tag, just use that and fetch only m_prefetch - 1 tags. 
                // If an error occurred in fetching from the cache, default back to fetching from cursor.
                if (iLocation + m_prefetch > index)
                {
                    // Reached when index lies within prefetch - 1 positions after the cached tag.
                    // Example with prefetch 10: cached 20 and request 25 use tag 20 as reference,
                    // while request 30 falls through to the cursor. With iLocation -1 the lookup
                    // gives null, so the cursor is used as well.
                    result = (aaTag)m_cache[iLocation];
                }

                if (null == result)
                {
                    // Cursor positions are one-based, so index 25 is read at position 26; a failed
                    // fetch yields null, which GetTag returns.
                    result = FetchFromCursor(index + 1);
                    UpdateCache(index, result);
                }
                else
                {
                    ArrayList arTags = new ArrayList();
                    // Reads up to prefetch - 1 tags that follow the reference in the filter's
                    // order, continuing its run of consecutive indices.
                    GetTopTags(arTags, m_prefetch - 1, result, "");

                    foreach (aaTag item in arTags)
                    {
                        // Pre-increment puts the first tag at iLocation + 1; each insert may evict
                        // the least recently used entry.
                        UpdateCache(++iLocation, item);
                    }
                    // Read back through the cache, because the batch can be shorter than needed,
                    // and then this is null.
                    result = TagInCache(index);
                }

                return result;
            }
        }


        /// <summary>
        /// Returns the index of the first tag after startingIndex whose name 
        /// starts with startsWith, wrapping around to the beginning of the 
        /// result set; -1 if there is no such tag.
        /// </summary>
        public int FindTag(int startingIndex, string startsWith)
        {
            // Prefix search only; the three-argument overload adds exact matching. Example with
            // Count 100 and startingIndex 40: indices 41 to 99 are searched, then 0 to 40, so the
            // starting tag is checked last. An out-of-range start becomes -1, which gives one pass
            // over 0 to 99 and no wrap.
            lock (m_server.ConnectionLock)
            {
                int result;

                if (startingIndex < 0 || startingIndex >= m_count)
                {
                    startingIndex = -1;
                }

                result = FindTag(startingIndex + 1, m_count, startsWith, false);
                if (-1 != result)
                {
                    return result;
                }

                if (startingIndex > -1)
                {
                    return FindTag(0, startingIndex + 1, startsWith, false);
                }

                return -1;
            }
        }

        /// <summary>
        /// Returns the index of the first tag after startingIndex whose name 
        /// matches tagName (exactly, or as a prefix if exactMatch is false), 
        /// wrapping around to the beginning of the result set. If 
        /// startingIndex is out of range, the search starts at index 0. 
        /// -1 is returned if there is no such tag.
        /// </summary>
        public int FindTag(int startingIndex, string tagName, bool exactMatch)
        {
            // Same wrap-around as the prefix overload; a client-side scan re-enters this lock
            // through GetTag, which a C# lock allows on the same thread.
            lock(m_server.ConnectionLock)
            {
                int result;

                if (startingIndex < 0 || startingIndex >= m_count)
                {
                    startingIndex = -1;
                }

                result = FindTag(startingIndex + 1, m_count, tagName, exactMatch);
                if (-1 != result)
                {
                    return result;
                }

                if(startingIndex > -1)
                {
                    return FindTag(0, startingIndex + 1, tagName, exactMatch);
                }

                return -1;
            }
        }

        /// <summary>
        /// Fetches and returns all the tags in the request. 
        /// </summary>
        /// <returns>An array of the tags referenced by this query.</returns>
        public aaTag[] GetTags()
        {
            ArrayList resultList = new ArrayList();
            Hashtable resultHash;
            System.Text.StringBuilder analogTagNameString;

            // Failures are logged and the tags collected so far are returned, so callers get a
            // possibly partial array rather than an exception.
            try
            {
                resultHash = new Hashtable();
                analogTagNameString = new System.Text.StringBuilder();

                string selectStatement;
                selectStatement = string.Empty;

                lock(m_server.ConnectionLock)
                {
                    if (m_server.IsVersion10Pt2OrHigher)
                    {
                        // Reads the whole filtered set in one query, ignoring the cache and
                        // cursor, with 0 passed as the top count.
                        selectStatement = aaTag.GetBasicTagInformationQuery(m_filter.WhereClause, string.Empty, 0, m_group.SQLString) + m_filter.OrderByClause;
                    }
                    else
                    {
                        selectStatement = "SELECT Tag.TagName, " + aaTag.BasicQuery + m_group.SQLString + m_filter.WhereClause + m_filter.OrderByClause;
                    }

                    Logger.LogTrace("Query used in GetTags = " + selectStatement);                                              
                    // The NoLock variant is used because the connection lock is already held.
                    DataView dv = m_server.CreateDataViewNoLock(selectStatement);

                    foreach (DataRowView row in dv)
                    {
                        // Column 0 carries the tag name in both query forms.
                        aaTag tag = new aaTag((string)row[0], m_server);
                        tag.ReadFields(row);

                        resultList.Add(tag);
                        
                        // We only need to fetch the basic fields for tags which are not analog. This can be useful 
                        // in collecting performance data (GetTagFieldsById) for virtual tags and soft tags        
                        if (tag.TypeAsTagType == aaTagType.Analog)
                        {
                            // The hashtable lets rows of the second query, which come back in
                            // their own order, be matched to their tag by name.
                            resultHash[tag.Name] = tag;

                            if (analogTagNameString.Length > 0)
                            {
                                analogTagNameString.Append(", ");
                            }
                            // Names are quoted and joined with commas to form the IN list of the
                            // second query.
                            analogTagNameString.Append(aaQueryBuilder.SingleQuote(tag.Name));
                        }
                    }

                    // Additional fields are queried only on version 9 or later, and only when at
                    // least one analog tag was read.
                    if (m_server.IsVersion9OrHigher && analogTagNameString.Length > 0)
                    {
                        DataView additionalDataView = m_server.CreateDataViewNoLock("SELECT " + aaTag.AdditionalQueryForRequest 
                                            + "\n    WHERE TagName IN (" + analogTagNameString + ")");

                        foreach (DataRowView row in additionalDataView)
                        {
                            aaTag tag = (aaTag) resultHash[((string) row[0])];
                            if (null != tag)
                            {
                                // row[0] is the name used for the match, so reading starts at
                                // column 1.
                                tag.AdditionalReadFields(row, 1);
                            }
                        } 
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogError("Error getting tags: " + e.ToString());
            }

            return aaTag.ToArray(resultList);
        }

        /// <summary>
        /// Fetches and returns all the tags in the request. 
        /// All of the returned tags will be data tags, with only the Tagname, 
        /// and IOAddress set.
        /// </summary>
        /// <returns>An array of the data tags referenced by this query.</returns>
        public aaTag[] GetEmptyTags()
        {
            ArrayList result;
            string selectStatement;
            DataView dv;

            result = new ArrayList();

            // Unlike GetTags there is no try block here, so query errors reach the caller.
            lock(m_server.ConnectionLock)
            {
                if (m_server.IsVersion10Pt2OrHigher)
                {
                    selectStatement = aaTag.GetBasicTagInformationQuery(m_filter.WhereClause, string.Empty, 0, m_group.SQLString) + m_filter.OrderByClause;
                }
                else
                {
                    // Older servers get a query shaped by the filter's IO address computation and
                    // joins; from either form only column 0, the tag name, is read.
                    selectStatement = "SELECT Tag.TagName" +
                                    m_filter.IOAddressComputation +
                                    " FROM Tag "	+ 
                                    m_filter.IOAddressJoins +
                                    m_group.SQLString +
                                    m_filter.WhereClause +
                                    m_filter.OrderByClause;
                }
				
                dv = m_server.CreateDataViewNoLock(selectStatement);

                foreach (DataRowView row in dv)
                {
                    // Tags are built from the name alone, without ReadFields, so no other field is
                    // loaded here.
                    result.Add(new aaTag((string)row[0], m_server));
                }
            }

            return aaTag.ToArray(result);
        }

        #region Methods invoked by the constructor

        private bool IsServerGreaterOrEqual10AndLowerThan10Pt5
        {
            get
            {
                bool retVal = false;
                try
                {
                    if (null != m_server)
                    {
                        // Cache because Dispose() could theoretically be called from finalizer, which could release this.Server
                        //      before we finished the if statement logic that references it. Could result in a NullReferenceException
                        //      from the finalizer.
                        string systemVersion = m_server.SystemVersion;

                        // Need to replace "," with "."
                        Version version = new Version(systemVersion.Replace(",", "."));

                        if ((version >= new Version("10.0.0.0")) &&
                            (version < new Version("10.5.0.0")))
                        {
                            retVal = true;
                        }
                        else
                        {
                            retVal = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogWarning("Failed to get the version of the Historian. Error = " + ex.ToString());
                }
                return retVal;
            }
        }


        /// <summary>
        /// Counts the tags of the request and caches the first ones.
        /// </summary>
        void Open()
        {
            string selectStatement;
            ArrayList tagList;
            int index;

            lock(m_server.ConnectionLock)
            {
                // Errors are logged, not thrown, so construction succeeds even when the queries
                // fail; Count then stays 0, or the cache starts empty.
                try
                {
                    // First, get the tag count
                    selectStatement = " SELECT TagCount = COUNT(Tag.TagName) FROM Tag " +
                                      m_filter.IOAddressJoins;
                    // The hierarchical name joins are added only when the where clause uses that
                    // computed name, which the FROM part would otherwise lack.
                    if (m_filter.WhereClause.Contains(aaTag.HierachicalNameComputation))
                    {
                        selectStatement += aaTag.HierachicalNameJoins;
                    }
                    // Summary filters take their FROM part from SummaryQueryForPublicGroups
                    // instead of the plain group SQL, the same split GetTopTags uses for the rows.
                    if (m_filter.TagType == aaFilterTagType.Summary)
                    {
                        selectStatement += SummaryQueryForPublicGroups() + m_filter.WhereClause;
                    }
                    else
                    {
                        selectStatement += m_group.SQLString + m_filter.WhereClause;
                    }
                    m_count = m_server.ExecuteSingleIntValueCommandNoLock(selectStatement);

                    // Second, get the top few tags and cache them.
                    tagList = new ArrayList();
                    // No reference tag and no predicate, so this reads the first m_prefetch tags
                    // in the filter's order as indices 0 onward.
                    GetTopTags(tagList, m_prefetch, null, "");

                    for (index = 0; index < tagList.Count; index++)
                    {
                        // Added in index order, so tag 0 is the first to be evicted unless it is
                        // read again.
                        m_cache[index] = tagList[index];
                        m_lru.Add(index);
                    }
                }
                catch (Exception e)
                {
                    Logger.LogError("Error in getting tags. Error: " + e.ToString());
                }
            }
        }

        /// <summary>
        /// An empty group SQL uses SummaryQueryJoin; a positive SummaryTagType with a group uses
        /// the group SQL plus the structure joins narrowed by StructureId; otherwise the result is
        /// empty.
        /// </summary>
        private string SummaryQueryForPublicGroups()
        {
            string selectStatement = string.Empty;

            if (string.IsNullOrEmpty(m_group.SQLString))
            {
                selectStatement = SummaryQueryJoin();
            }
            else if (m_filter.SummaryTagType > 0)
            {
                selectStatement = m_group.SQLString + aaTag.structureTagJoins;

                switch (m_filter.SummaryTagType)
                {
                    case ((int)aaSummaryCategory.Aggregates):
                        // Aggregates keep only the structure id aaTag.idForStateSummaryTags and
                        // NonAggregates keep all others; any other positive value leaves the joins
                        // unnarrowed.
                        selectStatement += " and stp.StructureId = " +
                            aaQueryBuilder.PlainSingleQuote(aaTag.idForStateSummaryTags);
                        break;
                    case ((int)aaSummaryCategory.NonAggregates):
                        selectStatement += " and stp.StructureId != " +
                            aaQueryBuilder.PlainSingleQuote(aaTag.idForStateSummaryTags);
                        break;
                    default:
                        //used to make compiler happy on case statements
                        break;
                }
            }
            else
            {
                selectStatement = string.Empty;
            }

            return selectStatement;
        }

        #endregion Methods invoked by the constructor

        #region Cursor Methods
		
        /// <summary>
        /// Reading this can create and open a server cursor, but only when none is open, the result
        /// set is larger than the prefetch, and the connection is not HTTP. Otherwise it returns
        /// the current name or null, and callers take null as the cue to use the local cursor batch
        /// or a client-side scan.
        /// </summary>
        private string CursorName
        {
            get
            {
                if (null == m_cursorName &&
                    m_count > m_prefetch &&
                    !m_server.UseHttp)
                {
                    string cursorName;

                    // The name is stored only after the cursor opens, so on failure m_cursorName
                    // stays null and a later read tries again.
                    cursorName = m_server.CreateCursorNoLock(CursorSqlStatement);
                    m_server.OpenCursorNoLock(cursorName);
                    m_cursorName = cursorName;
                }

                return m_cursorName;
            }
        }

        /// <summary>
        /// On 10.2 or later the group SQL is added directly only for a negative SummaryTagType; a
        /// positive SummaryTagType gets its group SQL and structure joins from
        /// SummaryQueryForPublicGroups instead.
        /// </summary>
        private string CursorSqlStatement
        {
            get
            {
                string statement = string.Empty;

                if (m_server.IsVersion10Pt2OrHigher)
                {
                    string fromClause = string.Empty;

                    if (m_filter.SummaryTagType < 0)
                    {
                        fromClause += m_group.SQLString;
                    }

                    statement = aaTag.GetCursorQuery(m_filter.WhereClause, m_filter.OrderByClause, fromClause + SummaryQueryForPublicGroups());
                }
                else
                {
                    // Older servers use the same shape as GetTags, with the tag name in the first
                    // column.
                    statement = "SELECT Tag.TagName, " + aaTag.BasicQuery +
                                  m_group.SQLString +
                                  m_filter.WhereClause +
                                  m_filter.OrderByClause;
                }
                return statement;
            }
        }

        // This is low performance. Should only use to get complete list.
        private DataView FetchTagFromCursorNoLock(int position)
        {
            // A single batch declares a local scroll cursor over CursorSqlStatement, fetches the
            // tag name at one-based position {1} into @tName, closes and deallocates the cursor,
            // and selects the name. The whole query runs again on every call.
            const string workString = "DECLARE @tName as nvarchar(256) " +
                "DECLARE LOCAL_ACTIVEFACTORY_CURSOR CURSOR LOCAL SCROLL READ_ONLY FOR {0} " +
                "OPEN LOCAL_ACTIVEFACTORY_CURSOR  " +
                "FETCH ABSOLUTE {1} FROM LOCAL_ACTIVEFACTORY_CURSOR  INTO @tName CLOSE LOCAL_ACTIVEFACTORY_CURSOR  DEALLOCATE LOCAL_ACTIVEFACTORY_CURSOR  " +
                "SELECT t1=@tName ";
            return m_server.CreateDataViewNoLock(String.Format(workString, CursorSqlStatement, position));
        }

        private void GetTopTags(ArrayList a, int top, aaTag referenceTag, string predicate)
        {
            // The where clause comes from the filter and the optional reference tag; the predicate
            // is joined to it with AND, or starts its own WHERE when there is no clause.
            string whereClause = m_filter.WhereClauseFromReference(referenceTag);

            // We need to ensure that both this.WhereClause (containing predicates built 
            // from user filters) as well as the predicate passed in are applied for the 
            // subsequent query to work.

            if (whereClause.Length > 0)
            {
                if (predicate.Length > 0)
                {
                    whereClause += "AND " + predicate;
                }
            }
            else if (predicate.Length > 0)
            {
                whereClause = "WHERE " + predicate;
            }

            string selectStatement = string.Empty;
            // Errors are logged with the query text, leaving a holding whatever rows were added
            // before the failure.
            try
            {
                Hashtable resultHash;
                System.Text.StringBuilder analogTagNameString;

                resultHash = new Hashtable();
                analogTagNameString = new System.Text.StringBuilder();

                if (m_server.IsVersion10Pt2OrHigher)
                {
                    string basicQuery;

                    // Summary filters take the FROM part from SummaryQueryForPublicGroups and
                    // others from the group SQL, the same split Open uses for the count.
                    if (m_filter.TagType == aaFilterTagType.Summary)
                    {
                        basicQuery = aaTag.GetBasicTagInformationQuery(whereClause, m_filter.OrderByClause, top, SummaryQueryForPublicGroups());
                    }
                    else
                    {
                        basicQuery = aaTag.GetBasicTagInformationQuery(whereClause, m_filter.OrderByClause, top, m_group.SQLString);
                    }

                    selectStatement = basicQuery + m_filter.OrderByClause;
                }
                else
                {
#pragma warning disable 0618
                    // Older servers limit the batch with TOP, followed by the group SQL and the
                    // where clause.
                    selectStatement = "SELECT TOP " + top + " Tag.TagName, "+ aaTag.BasicQuery +
                                  m_group.SQLString +
                                  whereClause +
                                  m_filter.OrderByClause;

#pragma warning restore 0618
                }
                DataView dv = m_server.CreateDataViewNoLock(selectStatement);

                foreach (DataRowView row in dv)
                {
                    aaTag tag = new aaTag((string)row[0], m_server);
                    tag.ReadFields(row);

                    a.Add(tag);
                    
                    // We only need to fetch the basic fields for tags which are not analog. This can be useful 
                    // in collecting performance data (GetTagFieldsById) for virtual tags and soft tags 
                    if (tag.TypeAsTagType == aaTagType.Analog)
                    {
                        // Indexed by name so that rows of the second query can be matched back to
                        // their tag.
                        resultHash[tag.Name] = tag;

                        if (analogTagNameString.Length > 0)
                        {
                            analogTagNameString.Append(", ");
                        }
                        analogTagNameString.Append(aaQueryBuilder.SingleQuote(tag.Name));
                    }
                }
                
                
                // The same second pass as in GetTags: one query for all analog tags in the batch.
                if (m_server.IsVersion9OrHigher && analogTagNameString.Length > 0)
                {

                    DataView additionalDataView = m_server.CreateDataViewNoLock("SELECT " + aaTag.AdditionalQueryForRequest
                                            + "\n    WHERE TagName IN (" + analogTagNameString + ")");

                    foreach (DataRowView row in additionalDataView)
                    {
                        aaTag tag = (aaTag)resultHash[((string)row[0])];
                        if (null != tag)
                        {
                            tag.AdditionalReadFields(row, 1);
                        }
                    }                    
                }
            }
            catch (Exception e)
            {
                Logger.LogWarning("Exception in GetTopTags : " + e.ToString());
                Logger.LogInfo("Query used in GetTopTags : " + selectStatement);
            }
        }

        /// <summary>
        /// Appends a category-specific literal to aaTag.SummaryQuery; any SummaryTagType other than
        /// the two categories gives an empty string, so no summary join is added.
        /// </summary>
        private string SummaryQueryJoin()
        {
            string SummaryQuery = string.Empty;
            switch (m_filter.SummaryTagType)
            {
                case ((int)aaSummaryCategory.NonAggregates):
                    SummaryQuery = aaTag.SummaryQuery + "5 ";
                    break;
                case ((int)aaSummaryCategory.Aggregates):
                    SummaryQuery = aaTag.SummaryQuery + "19 ";
                    break;
                default:
                    //used to make compiler happy on case statements
                    break;
            }
            return SummaryQuery;
        }

        /// <summary>
        /// Turns a tag into its index by counting the tags its reference clause selects and
        /// subtracting that from the total. Example: with Count 100 and a count of 60, the index is
        /// 100 - 60 - 1 = 39. This holds when the clause matches exactly the tags ordered after the
        /// given one.
        /// </summary>
        private int GetTagIndex(aaTag tag)
        {
            string query = string.Empty;
            if (m_server.IsVersion10Pt2OrHigher)
            {
                string whereClause = m_filter.WhereClauseFromReference(tag);
                string from;
                string format = " SELECT TagCount = COUNT(Tag.TagName) FROM {0} Tag {1}";
                string subSelect = string.Empty;

                from = m_filter.IOAddressJoins + m_filter.HierarchicalNameJoin;

                if (m_filter.TagType == aaFilterTagType.Summary)
                {
                    from += SummaryQueryForPublicGroups();
                }
                else
                {
                    from += m_group.SQLString;
                }

                from += whereClause;

                // With a hierarchical name join the filtered tags are wrapped in a subselect, and
                // the Tag in the format becomes its alias; without one, that Tag is the table and
                // the joins and where clause follow it.
                if (!string.IsNullOrEmpty(m_filter.HierarchicalNameJoin))
                {
                    subSelect = "( Select Tag.TagName, " + aaTag.HierachicalNameSelectQuery + " from Tag " + from + " )";
                    query = string.Format(format, subSelect, string.Empty);
                }
                else
                {
                    query = string.Format(format, string.Empty, from);
                }

            }
            else
            {
#pragma warning disable 0618
                query = "SELECT TagCount=COUNT(*) FROM Tag "
                            + aaTag.IOAddressJoins
                            + m_group.SQLString
                            + m_filter.WhereClauseFromReference(tag);
#pragma warning restore 0618
            }

            // NoLock, because every caller already holds the connection lock.
            int tagCount = m_server.ExecuteSingleIntValueCommandNoLock(query);
            return m_count - tagCount - 1;
        }

        /// <summary>
        /// Position is one-based. Reading CursorName may itself open the server cursor; when it
        /// stays null, the local cursor batch is used.
        /// </summary>
        private aaTag FetchFromCursor(int position)
        {
            DataView dv;
            DataRowView row;
            aaTag aTag;

            try
            {
                dv = null;
                if (null != CursorName)
                {
                    dv = m_server.CreateDataViewNoLock("FETCH ABSOLUTE " + position + " FROM " + CursorName);
                }
                else
                {
                    dv = FetchTagFromCursorNoLock(position);
                }
                // An empty view, such as one for a position past the last tag, throws here, and
                // the catch turns that into a null result.
                row = dv[0];

                aTag = new aaTag((string)row[0], m_server);
                // Only the name comes from the cursor row; the rest of the tag is loaded by
                // FillIn, not from this row.
                aTag.FillIn();

                if (m_server.IsVersion9OrHigher &&
                    aTag.TypeAsTagType == aaTagType.Analog)
                {
                    System.Text.StringBuilder analogTagNameString;
                    analogTagNameString = new System.Text.StringBuilder();
                    // A one-name IN list reuses the same additional-fields query as the batch
                    // paths.
                    analogTagNameString.Append(aaQueryBuilder.SingleQuote(aTag.Name));

                    DataView additionalDataView =  
                        m_server.CreateDataViewNoLock("SELECT " + aaTag.AdditionalQueryForRequest
                             + "\n    WHERE TagName IN (" + analogTagNameString + ")");

                    if ( additionalDataView.Count > 0 )
                    {
                        row = additionalDataView[0];
                        aTag.AdditionalReadFields(row, 1);
                    }
                }

                return aTag;
            }
            catch (Exception e)
            {
                Logger.LogError("Error fetching data from Cursor. Error: " + e.ToString());
            }
            return null;
        }

        #endregion Cursor Methods

        /// <summary>
        /// Searches the half-open range startingIndex to endingIndex. The test reads CursorName,
        /// which may open the server cursor, so the client-side loop runs only when the whole set
        /// fits in the prefetch on a non-HTTP connection, and every other case goes to the server.
        /// </summary>
        private int FindTag(int startingIndex, int endingIndex, string startsWith, bool exactMatch)
        {
            int index;

            if (null == CursorName && !m_server.UseHttp)
            {
                // Make the search case-insensitive
                startsWith = startsWith.ToUpper(System.Globalization.CultureInfo.InvariantCulture);

                // If no cursor is being used fetch one tag at a time to do the comparison
                for (index = startingIndex; index < endingIndex; index++)
                {
                    // GetTag here normally hits the cache, since Count does not exceed m_prefetch
                    // and the initial load read every tag.
                    if (m_filter.UseHierarchicalName)
                    {
                        // Both sides are upper-cased invariantly, and the ordinal comparison
                        // ignoring case is used as well. exactMatch selects a whole-name match
                        // instead of a prefix match.
                        string hierName = GetTag(index).HierarchicalName.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
                        if (exactMatch ? hierName.Equals(startsWith, StringComparison.OrdinalIgnoreCase) :
                            hierName.StartsWith(startsWith, StringComparison.OrdinalIgnoreCase))
                        {
                            return index;
                        }
                    }
                    else
                    {
                        string tagName = GetTag(index).Name.ToUpper(System.Globalization.CultureInfo.InvariantCulture);
                        if (exactMatch ? tagName.Equals(startsWith, StringComparison.OrdinalIgnoreCase) :
                            tagName.StartsWith(startsWith, StringComparison.OrdinalIgnoreCase))
                        {
                            return index;
                        }
                    }
                }

                return -1;
            }
            else
            {
                aaTag result;

                // This is ugly.
                startingIndex -= 1;
                // The reference is the tag just before the search start, taken from the cache or
                // read at cursor position startingIndex + 1; when the search starts at 0 there is
                // none, and the server query begins at the first tag.
                result = TagInCache(startingIndex);
                if (null == result && startingIndex >= 0)
                {
                    result = this.FetchFromCursor(startingIndex + 1);          
                }

                ArrayList results = new ArrayList();
                // Do server side comparison

                if (m_filter.UseHierarchicalName)
                {
                    if (exactMatch)
                    {
                        // The server returns the first tag after the reference whose name matches
                        // the LIKE pattern; prefix searches append %, and exact ones use the text
                        // as given.
                        GetTopTags(results, 1, result, aaTag.HierachicalNameComputation + " LIKE " + aaSqlTools.SingleQuote(startsWith) + " ");
                    }
                    else
                    {
                        GetTopTags(results, 1, result, aaTag.HierachicalNameComputation + " LIKE " + aaSqlTools.SingleQuote(startsWith + "%") + " ");
                    }
                }
                else if (exactMatch)
                {
                    GetTopTags(results, 1, result, "Tag.TagName LIKE " + aaSqlTools.SingleQuote(startsWith) + " ");
                }
                else
                {
                    GetTopTags(results, 1, result, "Tag.TagName LIKE " + aaSqlTools.SingleQuote(startsWith + "%") + " ");  
                }

                if (results.Count > 0)
                {
                    // A match at or past endingIndex lies outside the requested range and yields
                    // -1.
                    index = GetTagIndex((aaTag)results[0]);
                    if (index < endingIndex)
                    {
                        return index;
                    }
                }    

                return -1;
            }
        }

        /// <summary>
        /// A null stored value counts as a miss and leaves the LRU order unchanged.
        /// </summary>
        private aaTag TagInCache(int index)
        {
            aaTag result;

            result = (aaTag)m_cache[index];
            if (null != result)
            {
                // Moving the index to the end marks it most recently used; Remove is a linear scan
                // of m_lru.
                m_lru.Remove(index);
                m_lru.Add(index);
            }

            return result;
        }

        private void UpdateCache(int index, aaTag t)
        {
            aaTag tag;

            // Evicts the least recently used entry before inserting. Example with capacity 3 and
            // m_lru [4, 7, 9]: adding 12 evicts 4 and leaves [7, 9, 12].
            if (m_lru.Count >= m_maxCachedTags)
            {
                int expired = (int)m_lru[0];
                m_lru.RemoveAt(0);
                m_cache.Remove(expired);
            }

	
            // TagInCache already refreshes the order on a hit, so the overwrite branch needs no
            // list change.
            tag = TagInCache(index);
            if (null == tag)
            {
                m_cache[index] = t;
                // Removing first keeps the index from appearing twice when a null was stored for
                // it, since TagInCache reports that case as a miss.
                m_lru.Remove(index);
                m_lru.Add(index);
            }
            else
            {
                m_cache[index] = t;
            }
        }
    }
}
