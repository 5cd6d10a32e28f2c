/*
 * Turns tag search settings fixed at construction into SQL fragments over the Tag table: a WHERE
 * clause of TagType and LIKE tests, an ORDER BY clause, an optional computed Address column, and
 * the join text that the address or hierarchical name expressions need. Each internal fragment
 * property calls ProduceSqlStrings, which builds all fragments once and caches them, so whichever
 * is read first fills them all. WhereClauseFromReference then extends the cached WHERE clause with
 * a test that keeps only rows sorting after a given tag, using the same keys and direction as the
 * ORDER BY clause, so a query can resume after that tag.
 */
using System;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Text;

namespace ElleLix.HistClient.Database
{
    [Guid("DDB60A58-2B98-4182-A87C-6510DBC3D210"), ComVisible(false)]
    public class aaFilter
    {
        /// <summary>
        /// All adds no TagType test; any other value is compared as its integer, e.g. 7 for
        /// Summary.
        /// </summary>
        private aaFilterTagType m_tagType;
        private string m_name;
        private bool m_useHierarchicalName;
        /// <summary>
        /// Gates hierarchical names and the SourceTag and SourceServer sort keys; when false, those
        /// sorts fall back to the name alone.
        /// </summary>
        private bool m_server10AndAbove;
        private string m_description;
        private string m_address;
        /// <summary>
        /// When false, Like wraps each pattern in % so it matches anywhere in the column.
        /// </summary>
        private bool m_exactMatch;
        private aaSortColumn m_sortColumn;
        private aaSortDirection m_sortDirection;
        private string m_whereClause;
        /// <summary>
        /// The cached fragments stay null until ProduceSqlStrings runs; a non-null m_orderByClause
        /// marks the cache as built.
        /// </summary>
        private string m_orderByClause;
        /// <summary>
        /// Empty unless sorting by address, then ", Address=" plus the address expression, so it
        /// can follow other select items.
        /// </summary>
        private string m_ioAddressComputation;
        private string m_ioAddressJoins;
        private string m_hierarchicalNameJoins;
        /// <summary>
        /// Column and table names spliced into the generated SQL, e.g. Tag.TagName and
        /// Tag.Description.
        /// </summary>
        private string m_TagName = "TagName";
        private string m_HierarchicalName = "HierarchicalName";
        private string m_tableName = "Tag";
        private int _summaryTagType = -1;

        /// <summary>
        /// Leaves hierarchical names and the server flag false, so this form sorts SourceTag and
        /// SourceServer by name only.
        /// </summary>
        public aaFilter(aaFilterTagType tagType,
                    string name,
                    string description,
                    string address,
                    bool exactMatch,
                    aaSortColumn sortColumn,
                    aaSortDirection sortDirection)
        {
            m_tagType = tagType;
            m_name = name;
            m_description = description;
            m_address = address;
            m_exactMatch = exactMatch;
            m_sortColumn = sortColumn;
            m_sortDirection = sortDirection;
        }

        /// <summary>
        /// Hierarchical names take effect only if bServer10AndAbove is also true; see
        /// UseHierarchicalName.
        /// </summary>
        public aaFilter(aaFilterTagType tagType,
                    string name,
                    string description,
                    string address,
                    bool exactMatch,
                    aaSortColumn sortColumn,
                    aaSortDirection sortDirection,
                    bool bServer10AndAbove,
                    bool bUseHierarchicalName)
        {
            m_tagType = tagType;
            m_name = name;
            m_description = description;
            m_address = address;
            m_exactMatch = exactMatch;
            m_sortColumn = sortColumn;
            m_sortDirection = sortDirection;
            m_useHierarchicalName = bUseHierarchicalName;
            m_server10AndAbove = bServer10AndAbove;
        }


        /// <summary>
        /// Matches every tag with no text filters: the WHERE clause is empty and ORDER BY is
        /// Tag.TagName ascending.
        /// </summary>
        public aaFilter()
            : this(aaFilterTagType.All, null, null, null, false, aaSortColumn.ByName, aaSortDirection.Ascending)
        {
        }


        public int SummaryTagType
        {
            get { return _summaryTagType; }
            set { _summaryTagType = value; }
        }

        public aaFilterTagType TagType
        {
            get { return m_tagType; }
        }

        public string Name
        {
            get { return m_name; }
        }

        public bool UseHierarchicalName
        {
            // True only when both flags are set, e.g. requested but with an older server gives
            // false.
            get { return m_useHierarchicalName && m_server10AndAbove; }
        }

        public string Description
        {
            get { return m_description; }
        }

        public string Address
        {
            get { return m_address; }
        }

        public bool ExactMatch
        {
            get { return m_exactMatch; }
        }

        internal string WhereClause
        {
            get
            {
                // Reading any fragment property builds all of them on first use; later reads
                // return the cached text.
                ProduceSqlStrings();
                return m_whereClause;
            }
        }

        internal string OrderByClause
        {
            get
            {
                ProduceSqlStrings();
                return m_orderByClause;
            }
        }

        internal string IOAddressComputation
        {
            get
            {
                ProduceSqlStrings();
                return m_ioAddressComputation;
            }
        }

        internal string IOAddressJoins
        {
            get
            {
                ProduceSqlStrings();
                return m_ioAddressJoins;
            }
        }

        internal string HierarchicalNameJoin
        {
            get
            {
                ProduceSqlStrings();
                return m_hierarchicalNameJoins;
            }
        }

        /// <summary>
        /// Returns the cached WHERE clause extended with a test for rows that sort strictly after
        /// referenceTag under the current sort column and direction; a null reference returns the
        /// clause unchanged. It reads m_whereClause as stored and does not call ProduceSqlStrings
        /// itself.
        /// </summary>
        internal string WhereClauseFromReference(aaTag referenceTag)
        {
            if (referenceTag == null)
                return m_whereClause;

            StringBuilder sb = new StringBuilder(m_whereClause);
            // A non-empty cached clause already ends in a space, so the new test joins with AND;
            // otherwise it opens its own WHERE.
            if (sb.Length > 0)
                sb.Append("AND ");
            else
                sb.Append("WHERE ");

            // Ascending order needs rows greater than the reference and descending rows less than
            // it, matching the DESC that Desc adds to every ORDER BY key.
            char op = '>';
            if (aaSortDirection.Descending == m_sortDirection)
                op = '<';
            switch (m_sortColumn)
            {
                // Two keys: description beyond the reference, or equal description with name
                // beyond it. E.g. ascending with reference ('Pump', 'T1') keeps ('Valve', 'A0')
                // and ('Pump', 'T2') but drops ('Pump', 'T1') itself, since the test is strict.
                case aaSortColumn.ByDescription:
                    sb.Append('(');
                    Op(sb, m_tableName + ".Description", op, referenceTag.Description).Append(" OR (");
                    if (this.UseHierarchicalName)
                    {
                        Op(sb, aaTag.HierachicalNameComputation, op, referenceTag.HierarchicalName).Append(" AND ");
                    }
                    else
                    {
                        Op(sb, m_tableName + "." + m_TagName, op, referenceTag.Name).Append(" AND ");
                    }
                    Op(sb, m_tableName + ".Description", '=', referenceTag.Description);
                    sb.Append(")) ");
                    break;

                case aaSortColumn.ByAddress:
                    sb.Append('(');
                    // Same two-key pattern, with the computed IO address expression as the first
                    // key.
                    Op(sb, aaTag.IOAddressComputation, op, referenceTag.IOAddress).Append(" OR (");
                    if (this.UseHierarchicalName)
                    {
                        Op(sb, aaTag.HierachicalNameComputation, op, referenceTag.HierarchicalName).Append(" AND ");
                    }
                    else
                    {
                        Op(sb, m_tableName + "." + m_TagName, op, referenceTag.Name).Append(" AND ");
                    }
                    Op(sb, aaTag.IOAddressComputation, '=', referenceTag.IOAddress);
                    sb.Append(")) ");
                    break;

                // On older servers the ORDER BY for this column is the name alone and ascending,
                // so the test falls back to a plain name greater-than to match.
                case aaSortColumn.BySourceTag:
                    // Older servers sort by name only and always ascending.
                    if (!m_server10AndAbove)
                    {
                        op = '>';
                        goto default;
                    }
                    sb.Append('(');
                    // The CASE turns a null SourceTag into an empty string, so rows without one
                    // still compare.
                    Op(sb, "(case  when SourceTag is null then '' else SourceTag end) ", op, referenceTag.SourceTag).Append(" OR (");
                    if (this.UseHierarchicalName)
                        Op(sb, aaTag.HierachicalNameComputation, op, referenceTag.HierarchicalName).Append(" AND ");
                    else
                        Op(sb, m_tableName + "." + m_TagName, op, referenceTag.Name).Append(" AND ");
                    Op(sb, " (case when SourceTag is null then '' else SourceTag end) ", '=', referenceTag.SourceTag);
                    sb.Append(")) ");
                    break;
                // Mirrors the SourceTag case using SourceServer, with the same older-server
                // fallback.
                case aaSortColumn.BySourceServer:
                    if (!m_server10AndAbove)
                    {
                        op = '>';
                        goto default;
                    }
                    sb.Append('(');
                    Op(sb, "(case  when SourceServer is null then '' else SourceServer end) ", op, referenceTag.SourceServer).Append(" OR (");
                    if (this.UseHierarchicalName)
                        Op(sb, aaTag.HierachicalNameComputation, op, referenceTag.HierarchicalName).Append(" AND ");
                    else
                        Op(sb, m_tableName + "." + m_TagName, op, referenceTag.Name).Append(" AND ");
                    Op(sb, " (case when SourceServer is null then '' else SourceServer end) ", '=', referenceTag.SourceServer);
                    sb.Append(")) ");
                    break;

                // Sorting by name, and the older-server source sorts, compare the name alone:
                // hierarchical name when enabled, otherwise Tag.TagName.
                default:
                    if (this.UseHierarchicalName)
                        Op(sb, aaTag.HierachicalNameComputation, op, referenceTag.HierarchicalName);
                    else
                        Op(sb, m_tableName + "." + m_TagName, op, referenceTag.Name);
                    break;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds every fragment once; the early return works because m_orderByClause is assigned
        /// last, so when it is non-null all other fields are filled.
        /// </summary>
        private void ProduceSqlStrings()
        {
            if (m_orderByClause != null)
                return;

            // Joins start empty and are set only by filters or sorts whose expressions need them.
            m_ioAddressComputation = "";
            m_ioAddressJoins = "";
            m_hierarchicalNameJoins = "";
            StringBuilder sb = new StringBuilder();
            // Compares Tag.TagType with the quoted integer of the enum value, e.g. 5 for Event.
            if (m_tagType != aaFilterTagType.All)
            {
                if (m_tagType == aaFilterTagType.Summary)
                    Op(sb, m_tableName + ".TagType", '=', ((int)m_tagType).ToString(CultureInfo.InvariantCulture));
                else
                    Op(sb, m_tableName + ".TagType", '=', ((int)m_tagType).ToString(CultureInfo.InvariantCulture));
            }
            // A null filter adds nothing; And inserts AND only between conditions.
            if (m_name != null)
            {
                if (this.UseHierarchicalName)
                {
                    And(sb);
                    Like(sb, aaTag.HierachicalNameComputation, m_name);
                    m_hierarchicalNameJoins = aaTag.HierachicalNameJoins;
                }
                else
                {
                    And(sb);
                    Like(sb, m_tableName + "." + m_TagName, m_name);
                }
            }
            if (m_description != null)
            {
                And(sb);
                Like(sb, m_tableName + ".Description", m_description);
            }
            // The address filter uses the computed IO address expression, so its joins must go
            // into the query.
            if (m_address != null)
            {
                And(sb);
                Like(sb, aaTag.IOAddressComputation, m_address);
                m_ioAddressJoins = aaTag.IOAddressJoins;
            }

            // Conditions get a WHERE prefix and a trailing space, which WhereClauseFromReference
            // counts on when it appends AND. E.g. Analog with name Pump, not exact, gives a WHERE
            // testing TagType against 1 and TagName LIKE %Pump%.
            if (sb.Length > 0)
            {
                sb.Insert(0, "WHERE ");
                sb.Append(' ');
            }
            m_whereClause = sb.ToString();

            sb.Length = 0;
            sb.Append("ORDER BY ");
            switch (m_sortColumn)
            {
                case aaSortColumn.ByName:
                    // The bare HierarchicalName alias needs the hierarchical joins, so they are
                    // recorded here.
                    if (this.UseHierarchicalName)
                    {
                        sb.Append("HierarchicalName");
                        m_hierarchicalNameJoins = aaTag.HierachicalNameJoins;
                    }
                    else
                        sb.Append(m_tableName + ".TagName");
                    Desc(sb);
                    break;

                case aaSortColumn.ByDescription:
                    sb.Append(m_tableName + ".Description");
                    // Desc follows each key so both keys share one direction, matching the single
                    // operator in WhereClauseFromReference.
                    Desc(sb);
                    if (this.UseHierarchicalName)
                        sb.Append(", " + m_HierarchicalName);
                    else
                        sb.Append(", " + m_tableName + "." + m_TagName);
                    Desc(sb);
                    break;

                case aaSortColumn.ByAddress:
                    // Sorting by the Address alias needs the computed column and its joins, so
                    // both are recorded.
                    sb.Append("Address");
                    Desc(sb);
                    if (this.UseHierarchicalName)
                        sb.Append(", " + m_HierarchicalName);
                    else
                        sb.Append(", " + m_tableName + "." + m_TagName);
                    Desc(sb);
                    m_ioAddressComputation = ", Address=" + aaTag.IOAddressComputation;
                    m_ioAddressJoins = aaTag.IOAddressJoins;
                    break;

                case aaSortColumn.BySourceTag:
                    // Only servers at 10 or above sort by SourceTag first; older ones get the name
                    // with no DESC, always ascending. E.g. newer and descending gives SourceTag
                    // DESC, then the name DESC.
                    if (m_server10AndAbove)
                    {
                        sb.Append("SourceTag ");
                        Desc(sb);
                        sb.Append(" ,");
                    }
                    if (this.UseHierarchicalName)
                        sb.Append(m_HierarchicalName);
                    else
                        sb.Append(m_tableName + "." + m_TagName);
                    if (m_server10AndAbove)
                    {
                        Desc(sb);
                    }
                    break;

                // Same layout as the SourceTag case, keyed on SourceServer.
                case aaSortColumn.BySourceServer:
                    if (m_server10AndAbove)
                    {
                        sb.Append("SourceServer ");
                        Desc(sb);
                        sb.Append(" ,");
                    }
                    if (this.UseHierarchicalName)
                        sb.Append(m_HierarchicalName);
                    else
                        sb.Append(m_tableName + "." + m_TagName);
                    if (m_server10AndAbove)
                    {
                        Desc(sb);
                    }
                    break;

            }
            // Every sort order uses the HierarchicalName alias when hierarchical names are on.
            if (this.UseHierarchicalName)
                m_hierarchicalNameJoins = aaTag.HierachicalNameJoins;
            // Assigned last so the cache check at the top only sees a complete build.
            m_orderByClause = sb.ToString();
        }

        /// <summary>
        /// Adds DESC only for descending order; ascending relies on the SQL default.
        /// </summary>
        private void Desc(StringBuilder sb)
        {
            if (aaSortDirection.Descending == m_sortDirection)
                sb.Append(" DESC");
        }

        /// <summary>
        /// Appends name LIKE pattern, quoted through aaSqlTools.SingleQuote; non-exact wraps in %,
        /// so Pump becomes %Pump%, while exact leaves Pump as is.
        /// </summary>
        private void Like(StringBuilder sb, string name, string like)
        {
            sb.Append(name).Append(" LIKE ");
            StringBuilder sLike = new StringBuilder();
            if (!m_exactMatch)
                sLike.Append('%');
            sLike.Append(like);
            if (!m_exactMatch)
                sLike.Append('%');
            sb.Append(aaSqlTools.SingleQuote(sLike.ToString()));
        }

        /// <summary>
        /// Separates conditions; the first condition gets no prefix.
        /// </summary>
        private static void And(StringBuilder sb)
        {
            if (sb.Length > 0)
                sb.Append(" AND ");
        }

        /// <summary>
        /// Appends the name, a one-character operator, the quoted argument and a space, and returns
        /// the builder so calls can chain.
        /// </summary>
        private static StringBuilder Op(StringBuilder sb, string name, char op, string arg)
        {
            return sb.Append(name).Append(op).Append(aaSqlTools.SingleQuote(arg)).Append(' ');
        }
    }
}
