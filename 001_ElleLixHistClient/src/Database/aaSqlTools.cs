using System;
using System.Collections;
using System.Text;
using System.Globalization;
using System.Security.Permissions;
using ElleLix.HistClient.Util;

namespace ElleLix.HistClient.Database
{
    /// <summary>
    /// Demanded for every member, so each caller up the stack must hold the named Execution
    /// permission set.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "Execution")]
    public class aaSqlTools
    {
        /// <summary>
        /// This utility function surrounds the non-numeric
        /// string input
        /// </summary>
        /// <param name="statement">string to be converted into
        /// a SQL-readable string</param>
        /// <returns>The SQL string in single quotes</returns>
        public static string SingleQuote(string statement)
        {
            return aaQueryBuilder.SingleQuote(statement);
        }

        /// <summary>
        /// This utility function appends the tag names to the string builder
        /// used to form the queries
        /// </summary>
        /// <param name="sb">The string builder used to form the query</param>
        /// <param name="tags">The tags to be parsed for the tagname to append</param>
        static public void AppendTags(StringBuilder sb, IEnumerable tags)
        {
            // A null sequence appends nothing, which the caller reads as no tag filter.
            if (tags != null)
            {
                // Each element is cast to aaTag, so any other element type throws
                // InvalidCastException.
                foreach (aaTag tag in tags)
                {
                    aaSqlTools.AppendToList(sb, aaSqlTools.SingleQuote(tag.Name));
                }
            }
        }


        /// <summary>
        /// This utility function appends a comma separated list of strings to
        /// a query within the string builder
        /// </summary>
        /// <param name="sb">The string builder used to form the query</param>
        /// <param name="element">The string to be appended to the query</param>
        static public void AppendToList(StringBuilder sb, string element)
        {
            if (sb == null) { throw new ArgumentNullException("sb"); }

            // A comma goes in only when the builder already holds text, so the builder must start
            // empty or hold only list elements. For example, a, b and c give "a,b,c".
            if (sb.Length > 0)
            {
                sb.Append(',');
            }

            sb.Append(element);
        }

        /// <summary>
        /// Appends a clause in a AND list statement - string valued.
        /// </summary>
        /// <param name="sb">StringBuilder used to build the query</param>
        /// <param name="clauseName">name of the clause</param>
        /// <param name="clauseValue">string-valued, of the clause. (WILL BE SINGLE QUOTED HERE)</param>
        static public void AppendClause(StringBuilder sb, string clauseName, string clauseValue)
        {
            // The clause starts with " AND ", so the builder must already hold a condition for the
            // result to stay valid SQL.
            if (sb == null) { throw new ArgumentNullException("sb"); }

            // add the AND " colName = 'colValue'"
            sb.Append(" AND ").Append(clauseName).Append("=").Append(aaSqlTools.SingleQuote(clauseValue));
        }

        /// <summary>
        /// Appends a clause in a AND list statement - integer valued.
        /// </summary>
        /// <param name="sb">StringBuilder used to build the query</param>
        /// <param name="clauseName">name of the clause</param>
        /// <param name="clauseValue">integer, of the clause. (WILL NOT BE SINGLE QUOTED HERE)</param>
        static public void AppendClause(StringBuilder sb, string clauseName, int clauseValue)
        {
            if (sb == null) { throw new ArgumentNullException("sb"); }

            // add the AND " colName = colValue"
            sb.Append(" AND ").Append(clauseName).Append("=").Append(clauseValue);
        }

        /// <summary>
        /// Appends a clause in a AND list statement - floating point valued.
        /// </summary>
        /// <param name="sb">StringBuilder used to build the query</param>
        /// <param name="clauseName">name of the clause</param>
        /// <param name="clauseValue">double, of the clause. (WILL NOT BE SINGLE QUOTED HERE)</param>
        static public void AppendClause(StringBuilder sb, string clauseName, double clauseValue)
        {
            // The invariant culture keeps '.' as the decimal mark. Under a culture using ',' the
            // value 1.5 would become "1,5", which SQL reads as two values.
            if (sb == null) { throw new ArgumentNullException("sb"); }

            // add the AND " colName = colValue"
            sb.Append(" AND ").Append(clauseName).Append("=").Append(clauseValue.ToString(CultureInfo.InvariantCulture));
        }


        /// <summary>
        /// A DateTime is always created as a server local time (as best it can
        /// be by using the clock time).  Adjust the field for the given offset.
        /// </summary>
        /// <param name="offset">The GMT offset of the server on which the column was created</param>
        /// <param name="returnedColumnName">the created columnname as the server understands it, contains should be ok</param>
        /// <param name="columnName">The name of the column to adjust</param>
        /// <returns>Fully qualified columnname</returns>
        static public string UtcDateTimeColumn(int offset, string returnedColumnName, string columnName)
        {
            // Offset is in minutes and the result is a T-SQL alias=expression item. Subtracting
            // the offset turns a server-local time back into UTC. Offset 60 gives
            // "DateTime=Dateadd(mi, -60, DateTime)" and offset -300 gives "Dateadd(mi, 300, ...)".
            // Zero gives the plain "DateTime=DateTime".
            if (offset == 0) // do nothing case.
            {
                return returnedColumnName + "=" + columnName;
            }

            // build the UTC-adjusted datetime, based on which way offset is headed.
            return returnedColumnName + "=Dateadd(mi, " + (-offset) + ", " + columnName + ")";
        }

        /// <summary>
        /// Converts DateTime to an ODBC-formatted string
        /// </summary>
        /// <param name="dt">input time - used to be UTC/OA converted, but no longer is!</param>
        /// <returns>ODBC-formatted string, representing local time</returns>
        [System.Security.Permissions.SecurityPermissionAttribute(SecurityAction.Assert, ControlThread = true)]
        static public string DateTimeToString(System.DateTime dt)
        {
            // We are about to change CurrentCulture, and thus affect what .ToString() does,
            // so put back to original Culture before finishing and returning from this method.
            System.Threading.Thread t = System.Threading.Thread.CurrentThread;
            // Setting CurrentCulture needs ControlThread permission. The Assert on this method
            // stops the stack walk there, so callers without that permission can still call it.
            System.Globalization.CultureInfo ci = t.CurrentCulture;

            System.Globalization.CultureInfo cultureEn = new System.Globalization.CultureInfo("en-US");
            // Does not affect .ToString() call below.
            cultureEn.DateTimeFormat.TimeSeparator = ":";
            t.CurrentCulture = cultureEn;

            // The invariant culture fixes the ':' and '.' separators and the Gregorian digits
            // whatever the thread culture is. The result is always 21 characters with 3 fraction
            // digits. The Kind of dt is ignored and the value is written as given.
            string sResult = dt.ToString("yyyyMMdd HH:mm:ss.fff", CultureInfo.InvariantCulture);

            t.CurrentCulture = ci;            // Set it back to original Culture

            return sResult;
        }

        /// <summary>
        /// This utility function surrounds the tagname given
        /// in single quotes and puts it into an Array
        /// </summary>
        /// <param name="tags">a collection of input aaTags to process</param>
        /// <returns>All tagnames from the array msgs inside single quotes</returns>
        static public ArrayList SingleQuoteTagNames(ICollection tags)
        {
            // Unlike AppendTags, a null collection throws here.
            if (tags == null) { throw new ArgumentNullException("tags"); }

            ArrayList tagArray = new ArrayList();
            foreach (aaTag currentTag in tags)
            {
                tagArray.Add(aaSqlTools.SingleQuote(currentTag.Name));
            }

            return tagArray;
        }

        /// <summary>
        /// This utility function surrounds the tagname given
        /// in brackets and puts it into an Array
        /// </summary>
        /// <param name="tags">a collection of input aaTags to process</param>
        /// <returns>All tagnames from the array msgs inside brackets</returns>
        static public ArrayList BracketTagNames(ICollection tags)
        {
            if (tags == null) { throw new ArgumentNullException("tags"); }

            ArrayList tagArray = new ArrayList();
            foreach (aaTag currentTag in tags)
            {
                // A null name becomes "[]". Doubling ']' keeps it inside the T-SQL bracketed
                // identifier, so "a]b" becomes "[a]]b]".
                string name = currentTag.Name ?? string.Empty;
                tagArray.Add('[' + name.Replace("]", "]]") + ']');
            }

            return tagArray;
        }

        /// <summary>
        /// This utility function surrounds the tagname given
        /// in single quotes and joins them into a comma separated list
        /// </summary>
        /// <param name="tags">a collection of input aaTags to process</param>
        /// <returns>All tagnames inside single quotes, separated by commas</returns>
        static public string ListTagNames(ICollection tags)
        {
            if (tags == null) { throw new ArgumentNullException("tags"); }

            // The output matches AppendTags into a fresh builder, but a null collection throws.
            StringBuilder tagList = new StringBuilder();
            foreach (aaTag currentTag in tags)
            {
                if (tagList.Length > 0)
                {
                    tagList.Append(",");
                }

                tagList.Append(SingleQuote(currentTag.Name));
            }

            return tagList.ToString();
        }

        /// <summary>
        /// This function builds an Annotation Query
        /// This query is used by the methods in aaHistory and the
        /// aaDatabaseHelper code (if the client doesn't have a direct
        /// connection to the database!)
        /// </summary>
        /// <param name="server">The server that this annotation query to be built for</param>
        /// <param name="tags">Tags that will be used in the where clause of the
        ///     annotation filter process</param>
        /// <param name="ignoredTags">Tags that will not to be used in the where clause of the
        ///     annotation filter process</param>
        /// <param name="startTime">the start time of this filter - this will be adjusted by
        ///     the GMTOffset on the server connected to</param>
        /// <param name="endTime">the end time of this filter - this will be adjusted by 
        ///     the GMTOffset on the server connected to</param>
        /// <param name="publicUser">Is the user public (if so, get back only system or user annotations)</param>
        /// <param name="allUsers">Is the user allowed to get back all annotations from all users?</param>
        /// <param name="userKey">UserKey of this user</param>
        /// <returns>The preparared string for the annoation query, having the Annotation KEY
        ///     AnnotationKey, the UserKey, the UserName, the tagname, the dateCreated, Content
        ///     DateTime, and Value columns - and Unioned across all offsets</returns>
        static public string GetAnnotationsQueryString(
            IServerBase server, IEnumerable tags, IEnumerable ignoredTags,
            System.DateTime startTime, System.DateTime endTime,
            bool publicUser, bool allUsers, int userKey)
        {
            if (server == null)
            {
                throw new ArgumentNullException("server");
            }

            // With allUsers and publicUser there is no user filter. With allUsers alone, UserKey 0
            // is excluded. With publicUser alone, only key 0 and userKey are kept. With neither
            // flag, only userKey is kept. userKey is an int, so it goes in unquoted.
            string userKeyClause = "";
            if (allUsers)
            {
                if (!publicUser)
                {
                    userKeyClause = " AND a.UserKey<>0";
                }
            }
            else
            {
                if (publicUser)
                {
                    userKeyClause = " AND a.UserKey IN (0, " + userKey + ")";
                }
                else
                {
                    userKeyClause = " AND a.UserKey=" + userKey;
                }
            }

            StringBuilder query = new StringBuilder();

            // Prepare parameters for the query
            StringBuilder tagList = new StringBuilder();
            // Both lists are built once and reused in every per-range SELECT. An empty or null
            // list adds no TagName condition.
            aaSqlTools.AppendTags(tagList, tags);

            StringBuilder ignoredTagList = new StringBuilder();
            aaSqlTools.AppendTags(ignoredTagList, ignoredTags);

            ArrayList timeranges = null;
            // This fills timeranges with server-local ranges. The foreach below needs it non-null,
            // and an empty list yields an empty query string.
            server.BuildTimeRanges(ref timeranges, startTime, endTime);

            // Convert each UTC time to sesrver-local specific in the clientrequests
            // This allows the Union between time ranges (because a union must perform
            // the same type conversion across all ranges, at least MS SQL Server does)
            foreach (aaTimeZoneRange atzr in timeranges)
            {
                // UNION goes between ranges, never before the first. UNION also drops duplicate
                // rows across ranges.
                if (query.Length > 0)
                {
                    query.Append(" UNION ");
                }

                // Start and End are server-local (UTC plus Offset) to match the stored DateTime
                // column, while the selected times are shifted back by -Offset. The span is
                // half-open, >= Start and < End, so a row on a shared boundary falls in one range
                // only.
                query.Append("SELECT AnnotationKey, a.UserKey, ")
                    .Append("UserName, TagName, ")
                    .Append(aaSqlTools.UtcDateTimeColumn(atzr.Offset, "DateCreated", "DateCreated")).Append(", Content, ")
                    .Append(aaSqlTools.UtcDateTimeColumn(atzr.Offset, "DateTime", "DateTime")).Append(", Value FROM Annotation a ")
                    .Append("JOIN UserDetail ud ON ud.UserKey=a.UserKey ")
                     .Append(" WHERE DateTime>=").Append(aaSqlTools.SingleQuote(DateTimeToString(atzr.Start)))
                    .Append(" AND DateTime<").Append(aaSqlTools.SingleQuote(DateTimeToString(atzr.End)));

                if (tagList.Length > 0)
                {
                    query.Append(" AND TagName IN (").Append(tagList).Append(")");
                }

                if (ignoredTagList.Length > 0)
                {
                    query.Append(" AND TagName NOT IN (").Append(ignoredTagList).Append(")");
                }

                query.Append(userKeyClause);
            }

            return query.ToString();
        }
    }
}
