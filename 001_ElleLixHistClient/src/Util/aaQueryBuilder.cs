using System;
using System.Collections;
using System.Globalization;
using System.Security;
using System.Text;
using System.Runtime.InteropServices;

namespace ElleLix.HistClient.Util
{
	/// <summary>
	/// Database-independent way to construct verbose SQL queries.
	/// </summary>
	///
	/// Add methods for each plain ANSI SQL construct you find the
	/// need for.  If there's a vendor-specific construct, decorate
	/// from outside this object.  That keeps most database code
	/// in your product's database access tier independent of the
	/// particular DBMS used at any given customer site.
	public class aaQueryBuilder
	{
	    /// <summary>
	    /// The builder writes into one StringBuilder, which each ProduceSQLText call clears
	    /// before writing the query.
	    /// </summary>
	    const string				s_eol = "\r\n";

	    private System.Text.StringBuilder m_sb;

	    private string				m_openQuery;

	    private ArrayList			m_columns;
	    private ArrayList			m_tables;
	    private ArrayList			m_joinedTables;
	    private ArrayList			m_joins;
	    private ArrayList			m_where;

	    private string				m_inColumn;
	    private ICollection		m_ins;

	    private ArrayList			m_groupBy;

	    private ArrayList			m_orderBy;
	    private bool				m_bDescending;
	    private bool				m_bNonDefaultOrder;

	    private ArrayList			m_leadingLines;
	    private ArrayList			m_trailingLines;
	    private ArrayList			m_trailingPhantomLines;
	    private ArrayList			m_linesAfterSelect;

	    private bool				m_bDistinct;

	    private int					m_iRowLimit;

	    /// <summary>
	    /// This is read once per process from the [HistClient] section of the Windows profile; a
	    /// change takes effect only after a restart.
	    /// </summary>
	    private static readonly int	s_UseNQuote = GetProfileInt( "HistClient", "UseNQuote", 0 );

	    [ DllImport("kernel32.dll", EntryPoint = "GetProfileInt"), SuppressUnmanagedCodeSecurity() ]
	    static extern private int GetProfileIntNative(
			string lpAppName,	// pointer to section name
			string lpKeyName,	// pointer to key name
			int    nDefault 	// default value if app name not found
			);

	    /// <summary>
	    /// Where kernel32 is not there (Mono), the stand-in reads the same win.ini section.
	    /// </summary>
	    static private int GetProfileInt(string lpAppName, string lpKeyName, int nDefault)
	    {
	        try
	        {
	            return GetProfileIntNative(lpAppName, lpKeyName, nDefault);
	        }
	        catch (DllNotFoundException)
	        {
	        }
	        catch (EntryPointNotFoundException)
	        {
	        }
	        return WindowsApi.Kernel32.GetProfileInt(lpAppName, lpKeyName, nDefault);
	    }

    	public aaQueryBuilder()
    	{
    		m_sb					= new System.Text.StringBuilder();

    		m_columns				= new ArrayList();
    		m_tables				= new ArrayList();
    		m_joinedTables			= new ArrayList();
    		m_joins					= new ArrayList();
    		m_where					= new ArrayList();

    		m_groupBy				= new ArrayList();
    		m_orderBy				= new ArrayList();

    		m_leadingLines			= new ArrayList();
    		m_trailingLines			= new ArrayList();
    		m_trailingPhantomLines	= new ArrayList();
    		m_linesAfterSelect		= new ArrayList();

            m_iRowLimit             = 0;
        }

	//
	// Properties
	//

	    /// <summary>
	    /// Surround the body of the query with OPENQUERY(INSQL, xxx), and include the given inner query text.
	    /// </summary>
	    public string OpenQuery
	    {
	    	set
	    	{
	    		m_openQuery = value;
	    	}
	    	get
	    	{
	    		return m_openQuery;
	    	}
	    }

	    /// <summary>
	    /// Set the SELECT DISTINCT option to true.
	    /// </summary>
	    public bool Distinct
	    {
	    	set
	    	{
	    		m_bDistinct = value;
	    	}
	    	get
	    	{
	    		return m_bDistinct;
	    	}
	    }

	    /// <summary>
	    /// When fetching more rows than the user really wants to see, add a safety row limit.
	    /// </summary>
	    public int RowLimit
	    {
	    	set
	    	{
                // Negative values are ignored, and 0 means there is no TOP limit.
                if (value >= 0)
                    this.m_iRowLimit = value;
	    	}
	    	get
	    	{
	    		return m_iRowLimit;
	    	}
	    }

	    /// <summary>
	    /// Not inside this class, but we need to expose it to the outside world.
	    /// </summary>
	    public ArrayList Columns
	    {
	    	get
	    	{
	    		return m_columns;
	    	}
	    }

	    /// <summary>
	    /// The joins and their table names are used by the visual SQL query builder to edit the filtering joins.
	    /// </summary>
	    public ArrayList Joins
	    {
	    	get
	    	{
	    		return m_joins;
	    	}
	    }

     	/// <summary>
     	/// The order of clauses is fixed here: leading lines, SELECT, FROM, joins, WHERE, phantom
     	/// lines, GROUP BY, ORDER BY, trailing lines, then the after-select lines.
     	/// </summary>
     	public string ProduceSQLText( bool excludeLinesAfterSelect )
    	{
    		m_sb.Length = 0;

    		if ( null != m_openQuery )
    			m_sb.Append( "SET QUOTED_IDENTIFIER OFF" ).Append( s_eol );

    		foreach ( string s in m_leadingLines )
    			m_sb.Append( s ).Append( s_eol );

    		StringBuilder sb = new StringBuilder( "SELECT " );
    		if ( m_bDistinct )
    			sb.Append( "DISTINCT " );

			// TOP is left out whenever phantom lines exist, so those lines can apply their own
			// limit.
			if ( 0 < this.RowLimit && 0 >= m_trailingPhantomLines.Count )
			{
				string strTop	= "TOP " + this.RowLimit.ToString( CultureInfo.InvariantCulture ) + " ";
                sb.Append(strTop);
		   }
			
            if (m_columns.Count > 0)
            {
                // AppendList writes the SELECT prefix ahead of the first column; with no columns
                // the prefix is written directly, followed by *.
                AppendList(sb.ToString(), m_columns);
                m_sb.Append(s_eol);
            }
            else
            {
                m_sb.Append(sb).Append('*');
            }

            AppendList(" FROM ", m_tables);
           
            if ( null != m_openQuery )
            {
            	if ( 0 < m_tables.Count )
            		m_sb.Append( ", " );
            	else
            		m_sb.Append( " FROM " );
            	
            	m_sb.Append( "OPENQUERY(INSQL, \"" ).Append( m_openQuery ).Append( "\")" );
            }
            foreach (string s in m_joins)
                m_sb.Append(s_eol).Append(s);

            int				num_ands = 0;   	//number of "and" statements

	    	// The IN list, when present, opens the WHERE clause, and every And predicate then
	    	// follows it with AND.
	    	if ( null != m_ins && 0 < m_ins.Count )
	    	{
	    		num_ands++;
	    		
	    		m_sb.Append( s_eol );

	    		AppendList( " WHERE " + m_inColumn + " IN (", m_ins );

	    		m_sb.Append( ")" );
	    	}

	    	if ( 0 < m_where.Count )
	    	{
	    		if ( 0 == num_ands )
	    			m_sb.Append( s_eol ).Append( " WHERE " );

	    		foreach ( string s in m_where )
                {
                    // The count carries on from the IN clause, so the first predicate gets AND
                    // after an IN but none when it opens WHERE itself.
                    if (++num_ands > 1)
	    				m_sb.Append( s_eol ).Append( " AND " );
	    			
	    			m_sb.Append( s );
	    		}
	    	}

	    	foreach ( string s in m_trailingPhantomLines )
    			m_sb.Append( s );

    		if ( 0 < m_groupBy.Count )
    		{
    			m_sb.Append( s_eol );
    			AppendList( "GROUP BY ", m_groupBy );
    		}

    		if ( 0 < m_orderBy.Count )
    		{
    			m_sb.Append( s_eol );
    			// With the default order no suffix is added; otherwise every column gets DESC or
    			// ASC.
    			AppendListWithSuffix( "ORDER BY ", m_orderBy, m_bNonDefaultOrder ? m_bDescending ? " DESC" : " ASC" : "" );
    		}

    		foreach ( string s in m_trailingLines )
    			m_sb.Append( s_eol ).Append( s );

    		if ( !excludeLinesAfterSelect )
    			foreach ( string s in m_linesAfterSelect )
    				m_sb.Append( s_eol ).Append( s );

    		return m_sb.ToString();
    	}

   	public aaQueryBuilder LeadingLine( string line )
   	{
   		m_leadingLines.Add( line );
   		return this;
   	}

	    /// <summary>
	    /// Add a line after the ORDER BY clause.  Lines that are null or only whitespace are ignored.
	    /// </summary>
    	public aaQueryBuilder TrailingLine( string line )
    	{
   			if ( null != line && 0 < line.Trim().Length )
   				m_trailingLines.Add( line );
    		return this;
    	}

    	public aaQueryBuilder TrailingPhantomLine( string line )
    	{
   			if ( null != line && 0 < line.Trim().Length )
   				m_trailingPhantomLines.Add( line );
    		return this;
    	}

    	public aaQueryBuilder AfterSelect( string line )
    	{
   			if ( null != line && 0 < line.Trim().Length )
   				m_linesAfterSelect.Add( line );
    		return this;
    	}

	    public aaQueryBuilder AddTable( string name )
	    {
	    	// A table that is already listed or joined is not added again, so a table that was
	    	// joined stays out of FROM.
	    	if ( !IsTable( name ) )
		    	m_tables.Add( name );
	    	return this;
	    }

	    public bool IsTable( string name )
	    {
	    	return m_tables.Contains( name ) || m_joinedTables.Contains( name );
	    }

 	    private aaQueryBuilder AddJoin( string table, string predicate, string joinType )
  		{
   			m_joinedTables.Add( table );
   			m_joins.Add( joinType + " JOIN " + table + " ON " + predicate );
   			return this;
  		}

	    /// <summary>
	    /// Produce a regular inner join, which restricts the target rows to those with any matching joined row.
	    /// </summary>
	    public aaQueryBuilder AddInnerJoin( string table, string predicate )
   		{
   			return AddJoin( table, predicate, "INNER" );
		}

	    /// <summary>
	    /// Produce a regular left join, which returns all target rows, even those without any matching joined row.
	    /// </summary>
	    public aaQueryBuilder AddLeftJoin( string table, string predicate )
   		{
   			return AddJoin( table, predicate, "LEFT" );
		}

	    public aaQueryBuilder AddColumn( string name )
	    {
	    	m_columns.Add( name );
	    	return this;
	    }

		public aaQueryBuilder AddColumn( ICollection columns )
		{
			m_columns.AddRange( columns );
			return this;
		}

	    public aaQueryBuilder AddColumn( bool column, string name )
	    {
	    	if ( column )
		    	m_columns.Add( name );
	    	return this;
	    }

	    /// <summary>
	    /// ACCESS doesn't allow us to give an alias name to the count(*) column, but looking ahead
	    /// there are other aggregate functions we can rely on for our specific purposes.
	    /// But for now let's lie about it, as the receiving code doesn't care:  It doesn't have
	    /// to refer to the returned column positions by index.
	    /// </summary>
	    public aaQueryBuilder AddColumn( string alias, string column )
	    {
	    	if ( null == alias )
                throw new ArgumentNullException( "alias" );
	    	if ( null == column )
                throw new ArgumentNullException( "column" );
	    	if ( alias.Equals( column ) )
	    		return AddColumn( column );
	    	
	    	// This gives SQL Server's "alias = expression" column form; an alias equal to the
	    	// column is left off.
	    	return AddColumn( alias + " = " + column );
	    }

	    public aaQueryBuilder AddColumn( bool addcolumn, string alias, string column )
	    {
	    	if ( null == alias )
                throw new ArgumentNullException( "alias" );
	    	if ( null == column )
                throw new ArgumentNullException( "column" );
	    	if ( addcolumn )
	    	{
	    		if ( alias.Equals( column ) )
	    			return AddColumn( column );
		    	
		    	return AddColumn( alias + " = " + column );
	    	}
	    	return this;
	    }

	    public aaQueryBuilder AddColumn( string alias, string table, string column )
	    {
	    	AddTable( table );
	    	return AddColumn( alias, table + "." + column );
	    }

	    /// <summary>
	    /// Now we can use the argument to add or not add a column based on its value.
	    /// Too bad it's too late to fix the previous version with the different argument order.
	    /// </summary>
	    public aaQueryBuilder AddColumn( bool column, string alias, string table, string columnName )
	    {
	    	if ( column )
	    	{
	    		AddTable( table );
	    		return AddColumn( alias, table + "." + columnName );
	    	}
	    	return this;
	    }

	    public aaQueryBuilder And( string predicate )
	    {
	    	m_where.Add( predicate );
	    	return this;
	    }

	    public aaQueryBuilder And( string column, string op, string argument )
	    {
	    	// String arguments are quoted and their single quotes doubled; column and op are
	    	// inserted as given.
	    	return And( column + " " + op + " " + SingleQuote( argument ) );
	    }

	    public aaQueryBuilder And( string column, string op, int argument )
	    {
	    	return And( column + " " + op + " " + argument );
	    }

	    public aaQueryBuilder And( string column, string op, double argument )
	    {
	    	// Invariant culture keeps the decimal point a '.' whatever the locale.
	    	return And( column + " " + op + " " + argument.ToString( CultureInfo.InvariantCulture ) );
	    }

	    public aaQueryBuilder AndEq( string column, string argument )
	    {
	    	return And( column, "=", argument );
	    }

	    public aaQueryBuilder AndEq( string column, int argument )
	    {
	    	return And( column, "=", argument );
	    }

	    public aaQueryBuilder AndEq( string column, double argument )
	    {
	    	return And( column, "=", argument );
	    }

	    /// <summary>
	    /// Only use the AND LIKE clause if the argument is not null or empty or whitespace.
	    /// </summary>
	    public aaQueryBuilder AndLike( string column, string argument )
	    {
	    	if ( null != argument )
	    	{
	    		argument = argument.Trim();
	    		if ( 0 < argument.Length )
	    			return And( column, "LIKE", argument );
	    	}

	    	return this;
	    }

	    public aaQueryBuilder SetIns( string column, ICollection list )
	    {
	    	m_inColumn	= column;
	    	// The list is kept by reference and its values are used unquoted, so the caller must
	    	// quote strings or use SetInsAddQuotes.
	    	m_ins		= list;
	    	return this;
	    }

	    public aaQueryBuilder SetInsAddQuotes( string column, ICollection list )
	    {
	    	if ( null == column )
	    		throw new ArgumentNullException( "column" );

	    	if ( null == list )
	    		throw new ArgumentNullException( "list" );
    	
	    	m_inColumn	= column;

	    	ArrayList result = new ArrayList( list.Count );
	    	
	    	// Every element must be a string, or the cast throws; null elements throw from
	    	// PlainSingleQuote.
	    	foreach ( string s in list )
	    		result.Add( SingleQuote( s ) );

	    	m_ins		= result;

	    	return this;
	    }

	    public aaQueryBuilder AddGroupBy( string column )
	    {
	    	m_groupBy.Add( column );
	    	return this;
	    }

	    public aaQueryBuilder AddOrderBy( string column )
	    {
	    	m_orderBy.Add( column );
	    	return this;
	    }

		/// <summary>
		/// Use this interface for DISTINCT queries.
		/// </summary>
		public aaQueryBuilder AddOrderBy( ICollection columns )
		{
			m_orderBy.AddRange( columns );
			return this;
		}

	    public aaQueryBuilder SetOrder( bool nonDefaultOrder, bool descending )
	    {
	    	m_bNonDefaultOrder = nonDefaultOrder;
	    	m_bDescending = descending;
	    	return this;
	    }

    //
    //	Private stuff
    //

	    private void AppendList( string clauseName, ICollection list )
	    {
	    	int i = 0;
	    	foreach ( string s in list )
	    	{
	    		if ( ++i > 1 )
	    			m_sb.Append( ", ");
	    		else
	    			m_sb.Append( clauseName );
	    		
	    		m_sb.Append( s );
	    	}
	    }

	    private void AppendListWithSuffix( string clauseName, ICollection list, string suffix )
	    {
	    	int i = 0;
	    	foreach ( string s in list )
	    	{
	    		if ( ++i > 1 )
	    			m_sb.Append( ", ");
	    		else
	    			m_sb.Append( clauseName );
	    		
	    		m_sb.Append( s ).Append( suffix );
	    	}
	    }

	    public static string SingleQuote( string source )
	    {
	    	// The mode is 1 for N' only on non-ASCII text, 2 for N' always, and any other value
	    	// for plain quotes.
	    	switch(s_UseNQuote)
	    	{
	    		// If [HistClient] UseNQuote = 1,
	    		// use N' only if the string has unicode characters in it
	    		case 1:
	    			if (ContainsUnicodeCharacters(source))
	    				return NSingleQuote( source );
	    			else
	    				return PlainSingleQuote( source );
	    		// If [HistClient] UseNQuote = 2,
	    		// always use N'
	    		case 2:
	    			return NSingleQuote( source );
	    		// Use the regular ' by default
	    		default:
	    			return PlainSingleQuote( source );
	    	}
	    }

	    public static string NSingleQuote( string source )
	    {
	    	return "N" + PlainSingleQuote( source );
	    }

	    public static string PlainSingleQuote( string source )
	    {
	    	if ( null == source )
	    		throw new ArgumentNullException( "source" );
	    		
	    	// For example, O'Brien becomes 'O''Brien'.
	    	return "'" + source.Replace( "'", "''" ) + "'";
	    }

	    public static string RemoveSingleQuote( string source )
	    {
	    	if ( null == source )
	    		throw new ArgumentNullException( "source" );
	    		
	    	// This strips a 'x' or N'x' wrapper and undoes the doubled quotes; any other text
	    	// comes back unchanged.
	    	if ( source.EndsWith( "'", StringComparison.OrdinalIgnoreCase ) )
	    		if ( source.Length >= 3 && source.StartsWith( "N'", StringComparison.OrdinalIgnoreCase ) )
	    			return source.Substring( 2, source.Length - 3 ).Replace( "''", "'" );
	    		else if ( source.Length >= 2 && source.StartsWith( "'", StringComparison.OrdinalIgnoreCase ) )
	    			return source.Substring( 1, source.Length - 2 ).Replace( "''", "'" );
	    	
	    	return source;
	    }

	    /// <summary>
	    /// Determine whether to use the N' single string wrapper.
	    /// </summary>
	    private static bool ContainsUnicodeCharacters(string s)
	    {
	    	char c;
	    	const  int MAX_ANSI_CHAR_CODE = 127;

	    	try
	    	{
	    		for (int i = 0; i < s.Length; i++)
			    {
		    		c = s[i];
		    		if (c > MAX_ANSI_CHAR_CODE)
		    			return true;
			    }
		    	return false;
	    	}
	    	catch( Exception )
	    	{
	    		// A null string lands here and counts as Unicode; NSingleQuote then throws
	    		// ArgumentNullException for it.
	    		return true;
	    	}
	    }

		/// <summary>
		/// Add an AND clause that restricts the column to the given list of string values.
		/// </summary>
		/// <param name="column">Column name.</param>
		/// <param name="list">An array of string whose values should be
		/// in the "in" clause.</param>
		public aaQueryBuilder AndIn(string column, string[] list)
		{
			if (string.IsNullOrEmpty(column))
				throw new ArgumentNullException("column");

			if (null == list || list.Length < 1)
				throw new ArgumentNullException("list");
			
			string[] escaped = new string[list.Length];
			// Null entries stay null, and string.Join writes them as empty strings, which gives
			// ''.
			for (int i = 0; i < list.Length; i++)
				escaped[i] = null == list[i] ? null : list[i].Replace("'", "''");

			// For example, {a, b'c} produces col IN ('a','b''c'); this path always uses plain
			// quotes and never N'.
			string newStr = string.Join("','", escaped);
			
			newStr = column + " IN ('" + newStr + "')";

			return And(newStr);
		}

	}
}
