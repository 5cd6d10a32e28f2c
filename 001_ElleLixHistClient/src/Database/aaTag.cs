using System;
using System.Data;
using System.Collections;
using System.Collections.ObjectModel;
using System.Text;

namespace ElleLix.HistClient.Database
{
	/// <summary>
	/// Defintion of the Tag structure.
	/// This could be an analog, discrete, string, or "Any" type tag.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible( true ),
	System.Runtime.InteropServices.Guid( "642B9EB3-A53C-4bdb-90A4-C40368C41443" ),
	System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.None ),
	System.Runtime.InteropServices.ProgId( "ElleLix.HistClient.Database.aaTag" )]
    public class aaTag : ITagInterface, IComparable, IDisposable
    {
        #region Membber variables and attributes
        /// <summary>
        /// These fields are filled by ReadFields, and before a successful FillIn they hold their
        /// defaults.
        /// </summary>
        private String m_name;
        private String m_hierarachicalName;
        private IServerBase m_server;
        private aaTagType m_type;
        private String m_description;
        private String m_units;
        private String m_ioAddress;
        private double m_minRaw;
        private double m_maxRaw;
        private double m_minEU;
        private double m_maxEU;
        private aaStorageType m_mode;
        private DateTime m_dateCreated;
        private String m_message0;
        private String m_message1;
        private int m_rawType;
        private bool m_isReplicatedDataCached = false;
        aaServerType m_ServerType = aaServerType.Regular;

        /// <summary>
        /// Interpolation type for performing enhanced trending.
        /// </summary>
        private aaInterpolationType m_InterpolationType;

        //----------------------------------------------------------------------
        // Localized Attributes
        //----------------------------------------------------------------------

        /// <summary>
        /// Localizer object used to retrieve localized strings from the database.
        /// </summary>
        private static ElleLix.HistClient.Util.aaLocalizer s_localizer
           = ElleLix.HistClient.Util.aaLocalizer.GetLocalizer( "ElleLix.HistClient.CommonTypes.LocalizationDB" );

        // Don't localize
        internal static readonly string IOAddressComputation = "isnull(rtrim('\\\\'" +
                " + IOServer.ComputerName + '\\' + IOServer.ApplicationName + '|'" +
                " + Topic.Name + '!' + Tag.ItemName),'')";

        /// <summary>
        /// table join statement needed for determining the
        /// I/O address of a Tag.
        /// </summary>
        public static readonly String IOAddressJoins =
                "LEFT JOIN IOServer ON Tag.IOServerKey=IOServer.IOServerKey" +
                " AND Tag.StorageNodeKey=IOServer.StorageNodeKey " +
                "LEFT JOIN Topic ON Tag.TopicKey=Topic.TopicKey AND Tag.IOServerKey=Topic.IOServerKey" +
                " AND Tag.StorageNodeKey=Topic.StorageNodeKey ";

        /// <summary>
        /// Basic SQL query to return base Tag information
        /// for 10.0 servers.
        /// </summary>
        public static readonly String BasicQuery =
                "Tag.TagType, Tag.DateCreated, ISNULL(Tag.Description, ' ') as Description, Tag.StorageType, EU=isnull(EngineeringUnit.Unit,CASE Tag.TagType " +
                "WHEN 2 THEN isnull(Message0,'OFF') + '|' + isnull(Message1,'ON') " +
                "ELSE '' END), AnalogMinRaw=isnull(AnalogTag.MinRaw,0), AnalogMaxRaw=isnull(AnalogTag.MaxRaw,0), " +
                "AnalogMinEU=isnull(AnalogTag.MinEU,0), AnalogMaxEU=isnull(AnalogTag.MaxEU,0), Address=" + IOAddressComputation + ", " +
                "Msg0=isnull(Message0,'OFF'), Msg1=isnull(Message1,'ON'), AnalogRawType=isnull(AnalogTag.RawType,3) FROM Tag " +
                IOAddressJoins +
                "LEFT JOIN AnalogTag ON Tag.TagName=AnalogTag.TagName " +
                "LEFT JOIN EngineeringUnit ON AnalogTag.EUKey=EngineeringUnit.EUKey " +
                "LEFT JOIN DiscreteTag ON Tag.TagName=DiscreteTag.TagName " +
                "LEFT JOIN Message ON DiscreteTag.MessageKey=Message.MessageKey ";

        /// <summary>
        /// Basic SQL query to return base Tag information
        /// for 10.2 servers.
        /// </summary>
        public static readonly String Basic10pt2Query =
                "Tag.TagType, Tag.DateCreated, ISNULL(Tag.Description, ' ') as Description, Tag.StorageType, EU=isnull(EngineeringUnit.Unit,CASE Tag.TagType " +
                "WHEN 2 THEN isnull(Message0,'OFF') + '|' + isnull(Message1,'ON') " +
                "WHEN 7 THEN isnull(Message0,'0') + '|' + isnull(Message1,'1')" +
                "ELSE '' END), AnalogMinRaw=isnull(AnalogTag.MinRaw,0), AnalogMaxRaw=isnull(AnalogTag.MaxRaw,0), " +
                "AnalogMinEU=isnull(AnalogTag.MinEU,CASE Tag.TagType " +
                "WHEN 7 THEN isnull(AnalogSummaryTag.MinEU,0) " +
				"ELSE 0 END)," +
                "AnalogMaxEU=isnull(AnalogTag.MaxEU,CASE Tag.TagType " +
                "WHEN 7 THEN isnull(AnalogSummaryTag.MaxEU,0) " +
				"ELSE 0 END),Address=" + IOAddressComputation + ", " +
                "Msg0=isnull(Message0,'OFF'), Msg1=isnull(Message1,'ON'), AnalogRawType=isnull(AnalogTag.RawType,3), ISNULL(SourceTag, '') AS SourceTag, ISNULL(SourceServer, '') AS SourceServer FROM Tag " +
                IOAddressJoins +
                "LEFT JOIN AnalogSummaryTag ON Tag.TagName=AnalogSummaryTag.TagName " +
                "LEFT JOIN AnalogTag ON Tag.TagName=AnalogTag.TagName " +
                "LEFT JOIN EngineeringUnit ON AnalogTag.EUKey=EngineeringUnit.EUKey or AnalogSummaryTag.EUKey=EngineeringUnit.EUKey " +
                "LEFT JOIN DiscreteTag ON Tag.TagName=DiscreteTag.TagName " +
                "LEFT JOIN Message ON DiscreteTag.MessageKey=Message.MessageKey " +
                "LEFT JOIN ReplicationTag ON Tag.TagName=ReplicationTag.TagName ";

        /// <summary>
        /// Basic SQL query to return base Tag information
        /// for 10.0 servers with hierarchial tag names.
        /// </summary>
        private static readonly String BasicQueryWithHierarchicalName =
                "Select Tag.TagName, HierarchicalName, Tag.TagType, Tag.DateCreated, ISNULL(Tag.Description, ' ') as Description, Tag.StorageType, EU=isnull(EngineeringUnit.Unit,CASE Tag.TagType " +
                "WHEN 2 THEN isnull(Message0,'OFF') + '|' + isnull(Message1,'ON') " +
                "WHEN 7 THEN isnull(Message0,'0') + '|' + isnull(Message1,'1')" +
                "ELSE '' END), AnalogMinRaw=isnull(AnalogTag.MinRaw,0), AnalogMaxRaw=isnull(AnalogTag.MaxRaw,0), " +
                "AnalogMinEU=isnull(AnalogTag.MinEU,CASE Tag.TagType " +
                "WHEN 7 THEN isnull(AnalogSummaryTag.MinEU,0) " +
                "ELSE 0 END)," +
                "AnalogMaxEU=isnull(AnalogTag.MaxEU,CASE Tag.TagType " +
                "WHEN 7 THEN isnull(AnalogSummaryTag.MaxEU,0) " +
                "ELSE 0 END),Address, " +
                "Msg0=isnull(Message0,'OFF'), Msg1=isnull(Message1,'ON'), AnalogRawType=isnull(AnalogTag.RawType,3), SourceTag, SourceServer FROM {0} Tag " +
                " LEFT JOIN AnalogSummaryTag ON Tag.TagName=AnalogSummaryTag.TagName " +
                "LEFT JOIN AnalogTag ON Tag.TagName=AnalogTag.TagName " +
                "LEFT JOIN EngineeringUnit ON AnalogTag.EUKey=EngineeringUnit.EUKey or AnalogSummaryTag.EUKey=EngineeringUnit.EUKey " +
                "LEFT JOIN DiscreteTag ON Tag.TagName=DiscreteTag.TagName " +
                "LEFT JOIN Message ON DiscreteTag.MessageKey=Message.MessageKey  {1}" ;

        /// <summary>
        /// Basic SQL query to return base Tag information
        /// for the SummaryTags
        /// </summary>
        public static readonly String SummaryBasicQuery =
                "Tag.TagType, Tag.DateCreated, ISNULL(Tag.Description, ' ') as Description, Tag.StorageType, EU=isnull(EngineeringUnit.Unit,CASE Tag.TagType " +
                "WHEN 2 THEN isnull(Message0,'OFF') + '|' + isnull(Message1,'ON') " +
                "WHEN 7 THEN isnull(Message0,'0') + '|' + isnull(Message1,'1') ELSE " +
                "'' END), AnalogMinRaw=isnull(AnalogSummaryTag.MinRaw,0), AnalogMaxRaw=isnull(AnalogSummaryTag.MaxRaw,0), " +
                "AnalogMinEU=isnull(AnalogSummaryTag.MinEU,0), AnalogMaxEU=isnull(AnalogSummaryTag.MaxEU,0), Address=" + IOAddressComputation + ", Msg0=isnull(Message0,'OFF'), " +
                "Msg1=isnull(Message1,'ON'), AnalogRawType=isnull(AnalogTag.RawType,3), ISNULL(SourceTag, '') AS SourceTag, ISNULL(SourceServer, '') AS SourceServer FROM Tag " +
                IOAddressJoins +
                "LEFT JOIN AnalogTag ON Tag.TagName=AnalogTag.TagName " +
                "LEFT JOIN AnalogSummaryTag ON Tag.TagName=AnalogSummaryTag.TagName " +
                "LEFT JOIN EngineeringUnit ON AnalogSummaryTag.EUKey=EngineeringUnit.EUKey " +
                "LEFT JOIN DiscreteTag ON Tag.TagName=DiscreteTag.TagName " +
                "LEFT JOIN Message ON DiscreteTag.MessageKey=Message.MessageKey " +
                "LEFT JOIN ReplicationTag ON Tag.TagName=ReplicationTag.TagName ";

        /// <summary>
        /// SQL query to return additional Tag information
        /// </summary>
        internal static readonly string AdditionalBasicQuery =
                "SELECT AnalogInterpolationType = isnull(InterpolationType, 254)\n"+
                "  FROM AnalogTag";
        
        /// <summary>
        /// SQL query to return additional Tag information
        /// </summary>
        internal static readonly string AdditionalQueryForRequest =
                           " TagName, AnalogInterpolationType = isnull(InterpolationType, 254)\n" +
                           "  FROM AnalogTag";

        /// <summary>
        /// SQL join needed to list the tags of a summary query.
        /// </summary>
        internal static readonly String SummaryQuery = "JOIN TagRef ON Tag.TagName = TagRef.TagName " +
            "JOIN PublicGroupTag gt ON TagRef.wwDomainTagKey = gt.wwDomainTagKey AND gt.NameKey = ";

        // Join with table that contains the structure tags
        internal const string structureTagJoins =
            " JOIN StructureTag st " +
            " ON TagRef.TagName = st.TagName " +
            " JOIN StructureType stp " +
            " ON st.StructureId = stp.StructureId ";

        /// <summary>
        /// This is a fixed identifier that must stay exactly as written.
        /// </summary>
        internal const string idForStateSummaryTags = "05A87510-0594-42CB-B7E8-6567037A8DFC";

        //
        // C2016 changes to get Hieararchial Name of tag. 
        // The utility functions are used to construct the query to retrieve 
        // HierarchicalAttribute information from aaAttributeData table.
        // For 10.1, this is not present in gatewaydb, hence the query is constructed 
        // to query the Gateway db.
        //

        /// <summary>
        /// The HierachicalName of Tag select clause.
        /// The attribute  data tables should be referenced from Gateway db.
        /// </summary>
        /// <returns></returns>
        internal static string HierachicalNameSelectQuery
        {
            get
            {
                // If a tag has no hierarchical attribute, its plain TagName is used instead, so
                // HierarchicalName is never NULL.
                string retQuery = " ISNULL(dbo.aaAttributeData.HierarchicalAttributeName,Tag.TagName ) as HierarchicalName ";

                // For servers at version 10 and below 10.5, the data is read from the temporary
                // table #aaAttributeData. The static flag applies to every query built afterwards,
                // so it must be set before any query is built.
                if(IsServerGreaterOrEqual10AndLowerThan10Pt5)
                {
                    retQuery = retQuery.Replace("aaAttributeData", "#aaAttributeData");
                }
                return retQuery;
            }
        }

        /// <summary>
        /// The HierachicalName of Tag computation clause.
        /// The attribute  data tables should be referenced from Gateway db.
        /// </summary>
        /// <returns></returns>
        internal static string HierachicalNameComputation
        {
            get
            {
                string retComputation = " ISNULL(dbo.aaAttributeData.HierarchicalAttributeName,Tag.TagName ) ";

                // This must make the same replacement as the select and join clauses, so that
                // every reference names the same table.
                if(IsServerGreaterOrEqual10AndLowerThan10Pt5)
                {
                    retComputation = retComputation.Replace("aaAttributeData", "#aaAttributeData");
                }
                return retComputation;
            }
        }

        /// <summary>
        /// The HierachicalName of Tag join clause.
        /// This also has a direct reference to aaAttributeData table, so it is sufficient to call
        /// join clause before performing a select on the HierachicalName of Tag.
        /// The attribute  data tables should be referenced from Gateway db.
        /// </summary>
        /// <returns></returns>
        internal static string HierachicalNameJoins
        {
            get
            {
                string joinClause = "LEFT JOIN dbo.aaAttributeData on Tag.TagName = dbo.aaAttributeData.AttributeName ";
                // The join brings in dbo.aaAttributeData, or its temporary copy, which the select
                // and computation clauses refer to. It must come before any clause that uses them.
                if(IsServerGreaterOrEqual10AndLowerThan10Pt5)
                {
                    joinClause = joinClause.Replace("aaAttributeData", "#aaAttributeData");
                }
                return joinClause;
            }
        }

        /// <summary>
        /// This join is added only when a filter or sort mentions SourceTag or SourceServer.
        /// </summary>
        internal const string ReplicationJoins =
            " LEFT JOIN ReplicationTag ON Tag.TagName=ReplicationTag.TagName ";

        // Inner query part of tag information
        private static string InnerQuery
        {
            get
            {
                // The slots are {0} TOP n, {1} the summary or group join, {2} WHERE and {3} the
                // inner ORDER BY. This property is read each time, so the version flag applies.
                return "select {0} Tag.TagName,Tag.Description,Tag.TagType,Tag.DateCreated,Tag.StorageType,Tag.ItemName,Tag.IOServerKey,Tag.StorageNodeKey, Tag.TopicKey, Address = " +

                    IOAddressComputation + ", " + HierachicalNameSelectQuery + ", ISNULL(SourceTag, '') AS SourceTag, ISNULL(SourceServer, '') AS SourceServer FROM Tag " +
                    IOAddressJoins + HierachicalNameJoins + " LEFT JOIN ReplicationTag ON Tag.TagName=ReplicationTag.TagName " + " {1} {2} {3}";
            }
        }

        /// <summary>
        /// 10.2 requirement: Replication Tags details along with server.
        /// </summary>
        private Collection<ReplicationTags> m_replicationTagsList = new Collection<ReplicationTags>();
        #endregion

        #region Constructor/Destructors
        /// <summary>
        /// aaTag constructor
        /// </summary>
        /// <param name="name">the name of the tag</param>
        /// <param name="server">the IServer object to which the tag belongs.</param>
        public aaTag( String name, IServerBase server )
        {
            m_name = name;
            m_server = server;
        }

        /// <summary>
        /// Constructor for the Tag
        /// </summary>
        public aaTag()
        {
        }

        void System.IDisposable.Dispose()
        {
            // Dispose only drops the reference to the server. The server object itself is not
            // disposed.
            m_server = null;
        }

        /// <summary>
        /// aaTag object's implementation of the IComparable interface.
        /// </summary>
        /// <param name="obj">the other object to compare to.</param>
        /// <returns>-1 if less, 0 if equal and 1 if greater than obj.</returns>
        public int CompareTo( object obj )
        {
            // Is this an aaTag?
            if ( obj is aaTag )
            {
                // The servers are compared first and the tag names second. This requires m_server
                // to implement IComparable, otherwise the cast throws.
                aaTag other = ( aaTag )obj;

                // Start by comparing the names of the servers
                int answer = ( ( IComparable )m_server ).CompareTo( other.m_server );

                if ( answer == 0 )
                {
                    // Servers are the same so go by name
                    return m_name.CompareTo( other.m_name );
                }
                else
                {
                    // Different servers!
                    return answer;
                }
            }
            // Not an aaTag object, error
            throw new ArgumentException( s_localizer.GetString( "aaTag_CompareTo" ) );
        }
        #endregion
        #region Public Properties
        
        /// <summary>
        /// Gets or sets whether the server version is at least 10.0
        /// and lower than 10.5, in which case the attribute data is
        /// read from a temporary table.
        /// </summary>
        internal static bool IsServerGreaterOrEqual10AndLowerThan10Pt5 { get; set; }

        /// <summary>
        /// Get or set the name of this tag
        /// </summary>
        public String Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        /// <summary>
        /// Gets or sets the Hierarchical Name of the tag.
        /// If the tag has no associated Hiererchical Name, this is 
        /// <see cref="Name"/>
        /// </summary>
        public String HierarchicalName
        {
            get
            {
                 return m_hierarachicalName;
            }
            set
            {
                // A null value is rejected and any other value is trimmed. ReadFields sets the
                // field directly, so values it reads are not trimmed.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                m_hierarachicalName = value.Trim();
            }
        }

        /// <summary>
        /// return the IServer object to which this tag belongs.
        /// </summary>
        public IServerBase Server
        {
            get
            {
                return m_server;
            }
        }

        #region ServerType
        /// <summary>
        /// Get the ServerType property
        /// </summary>
        public aaServerType ServerType
        {
            get
            {
                return m_ServerType;
            }
            set
            {
                m_ServerType = value;
            }
        }
        #endregion

        /// <summary>
        /// Return the type of the tag as an aaTagType enum.
        /// </summary>
        public aaTagType TypeAsTagType
        {
            get
            {
                return m_type;
            }
            set
            {
                m_type = value;
            }
        }

        /// <summary>
        /// Return a textal description of the tag type.
        /// If the tag type is an any tag, "Unknown", a
        /// localized text is returned.
        /// </summary>
        public String Type
        {
            get
            {
                // The localization key is "aaTag_" followed by the enum name, so renaming an enum
                // member breaks this lookup.
                return s_localizer.GetString( ( "aaTag_" + m_type ) );
            }
        }

        /// <summary>
        /// Get or set the description of this tag.
        /// </summary>
        public String Description
        {
            get
            {
                return m_description;
            }
            set
            {
                m_description = value;
            }
        }

        /// <summary>
        /// Get or set the units or the unit index for discretes.
        /// </summary>
        public String Units
        {
            get
            {
                return m_units;
            }
            set
            {
                m_units = value;
            }
        }

        /// <summary>
        /// Get the I/O Address of this tag.
        /// If the tag has no I/O address, an empty
        /// string is returned.
        /// </summary>
        public String IOAddress
        {
            get
            {
                return m_ioAddress;
            }
        }

        /// <summary>
        /// Return the minimum raw value.
        /// 0.0  is returned if the tag is not an
        /// analog tag.
        /// </summary>
        public double MinRaw
        {
            get
            {
                return m_minRaw;
            }
        }

        /// <summary>
        /// Return the maximum raw value.
        /// 0.0 is returned if the tag is not an
        /// analog tag.
        /// </summary>
        public double MaxRaw
        {
            get
            {
                return m_maxRaw;
            }
        }

        /// <summary>
        /// Get or set the minimum engineering unit value.
        /// 0.0 is returned if the tag is not an
        /// analog tag.
        /// </summary>
        public double MinEU
        {
            get
            {
                return m_minEU;
            }
            set
            {
                m_minEU = value;
            }
        }

        /// <summary>
        /// Get or set the maximum engineering unit value.
        /// 0.0 is returned if the tag is not an
        /// analog tag.
        /// </summary>
        public double MaxEU
        {
            get
            {
                return m_maxEU;
            }
            set
            {
                m_maxEU = value;
            }
        }
        /// <summary>
        /// Return the data storage mode as a localized
        /// string. The storage modes are:
        /// _regular_ : only scans not in detect mode are stored.
        /// _delta_ : only scans that meet deadband criteria are stored.
        /// _forced_ : all scans are stored.
        /// _rolling_: strored per storage file size and quota
        /// </summary>
        public String Mode
        {
            get
            {
                // This uses the same "aaTag_" key pattern, with the storage type's enum name.
                return s_localizer.GetString( ( "aaTag_" + m_mode ) );
            }
        }

        /// <summary>
        /// return the storage mode for the tag as
        /// a aaDataStorageMode enum.
        /// </summary>
        public aaStorageType StorageType
        {
            get
            {
                return ( m_mode );
            }
        }

        /// <summary>
        /// Return the creation date as a String
        /// </summary>
        public String DateCreated
        {
            get
            {
                // The date and time are formatted in the current culture. Before FillIn runs, this
                // shows DateTime.MinValue.
                return m_dateCreated.ToShortDateString() + " " + m_dateCreated.ToLongTimeString();
            }
        }

        /// <summary>
        /// Return the false message associated with this discrete
        /// tag. Defaults to "OFF".
        /// </summary>
        public String Message0
        {
            get
            {
                return m_message0;
            }
        }

        /// <summary>
        /// Return the true message associated with this discrete tag.
        /// Defaults to "ON".
        /// </summary>
        public String Message1
        {
            get
            {
                return m_message1;
            }
        }

        /// <summary>
        /// Return the raw type of an anlog tag.
        /// Returns 3 for non-analog tags.
        /// </summary>
        public int RawType
        {
            get
            {
                return m_rawType;
            }
        }

        /// <summary>
        /// Get the Tag's recommended interpolation type.
        /// </summary>
        public aaInterpolationType InterpolationType
        {
            get
            {
                return m_InterpolationType;
            }
        }

        /// <summary>
        /// Gets or sets source tag name.
        /// </summary>
        public string SourceTag { get; set; }

        /// <summary>
        /// Gets or sets source server name.
        /// </summary>
        public string SourceServer { get; set; }

        /// <summary>
        /// Property to check whether a tag is source / destination / not at all a replicated tag.
        /// </summary>
        public Replication TagCategory { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Gets a list of limits that are configured to the tag.
        /// </summary>
        /// <returns>A Hashtable with a scting and a aaTrendLimitValue object </returns>
        public Hashtable GetLimits()
        {
            // Limits are read only while the server is logged on. Otherwise the method returns
            // null, and a caller cannot tell that apart from a failed read.
            if( m_server.LoggedOn )
            {
                DataView dv = null;
                IServerInterface server = m_server as IServerInterface;
                
                try
                {
                    if( server != null)
                    {
                        dv = server.CreateDataView(
                            "SELECT Name, Value FROM Limit l JOIN LimitName ln ON l.LimitNameKey=ln.LimitNameKey" +
                            " WHERE ContextKey=1 AND TagName=" +
                            aaSqlTools.SingleQuote( m_name ) +
                            " AND Checked=1"
                            );
                    }
                    else
                    {
                        IServerDCM dcmServer = m_server as IServerDCM;

                        if( dcmServer != null)
                        {
                            DataSet ds = dcmServer.GetDataSet( "SELECT Name, Value FROM Limit l JOIN LimitName ln ON l.LimitNameKey=ln.LimitNameKey" +
                            " WHERE ContextKey=1 AND TagName=" +
                            aaSqlTools.SingleQuote( m_name ) +
                            " AND Checked=1"
                            );
                            dv = ds.Tables[0].DefaultView;
                        }
                    }

                    Hashtable limits = new Hashtable(); 
                    // If the server is neither interface, dv is null and this loop throws. The
                    // exception is caught below and logged.
                    foreach( DataRowView row in dv )
                    {
                        string name = row["Name"].ToString();
                        // A later row with the same limit Name replaces the earlier one. Value is
                        // unboxed as a double, so the column must be a float.
                        limits[name] = new aaTrendLimitValue(name, (double) row["Value"]);
                    }
                  
                    return limits;
                }
                catch( Exception ex )
                {
                    // Any failure logs the error and logs off an IServerInterface server, then the
                    // method falls through and returns null.
                    ElleLix.Diagnostics.Logger.LogError( m_server.Name + " logged off due to error: " + ex.ToString() );
                    if( server != null)
                    {
                        server.LogOff();
                    }
                }
            }
            return null;

        }
        /// <summary>
        /// Performs the additional fill in by contacting the 
        /// server to provide the additional information.
        /// </summary>
        private void AdditionalFillIn()
        {
            IServerInterface  server = m_server as IServerInterface; 
            // Additional data is fetched only from a logged-on server at version 9 or higher. In
            // every other case the interpolation type keeps its last value.
            if( m_server.LoggedOn && m_server.IsVersion9OrHigher)
            {
                if( server != null )
                {
                    bool lockTaken = false;
                    object connLock = null;
                    try
                    {
                        // lock before using the shared connection object
                        System.Threading.Monitor.Enter(connLock = server.ConnectionLock, ref lockTaken);
                 

                    DataView results = server.CreateDataViewNoLock(
                        AdditionalBasicQuery + 
                        "\n    WHERE TagName = " + 
                        ElleLix.HistClient.Util.aaQueryBuilder.SingleQuote(m_name));
                    if (results.Count > 0)
                    {
                        // With the single-tag query, the interpolation type is the only column, so
                        // it is read at index 0.
                        AdditionalReadFields(results[0], 0);
                    }
                }
                finally
                    {
                        if (lockTaken)
                        {
                            System.Threading.Monitor.Exit(connLock);
                        }
                    }
            }
                else
                {

                    IServerDCM serverDCM = m_server as IServerDCM;

                    if( serverDCM != null )
                    {
                        DataSet ds = serverDCM.GetDataSet(
                        AdditionalBasicQuery + 
                        "\n    WHERE TagName = " + 
                        ElleLix.HistClient.Util.aaQueryBuilder.SingleQuote(m_name));
                // This assumes the DataSet holds at least one table. If it has none, the error is
                // caught and logged by the caller.
                DataView results = ds.Tables[0].DefaultView;
                    if (results.Count > 0)
                    {
                        AdditionalReadFields(results[0], 0);
                    }
                }
            }


               
            }
        }

        /// <summary>
        /// Performs the additional fill in by contacting the 
        /// server to provide the additional information.
        /// </summary>
        /// <param name="server">The server to contact</param>
        /// <param name="tags">The tags for which information
        /// is needed.</param>
        private static void AdditionalFillIn(IServerBase server, 
            SortedList tags)
        {
            // Every tag name is quoted and put into a single IN list, so the statement grows with
            // the number of tags for this server.
            if (server.LoggedOn && server.IsVersion9OrHigher)
            {

                StringBuilder tagsToAsk = new StringBuilder();
                for ( int i = 0; i < tags.Count; i++ )
                {
                    if (tagsToAsk.Length > 0)
                    {
                        tagsToAsk.Append(',');
                    }
                    tagsToAsk.Append(ElleLix.HistClient.Util.aaQueryBuilder.
                        SingleQuote(
                            ((aaTag)tags.GetByIndex(i)).Name)
                    );
                }
                IServerInterface serverInterface = server as IServerInterface;
                if( serverInterface != null )
                {
                    bool lockTaken = false;
                    object connLock = null;
                    try
                    {
                        // lock before using the shared connection object
                        System.Threading.Monitor.Enter(connLock = serverInterface.ConnectionLock, ref lockTaken);
                    DataView results = serverInterface.CreateDataViewNoLock(
                        "SELECT" + AdditionalQueryForRequest +
                        "\n    WHERE TagName IN (" + tagsToAsk + ")");
                    foreach(DataRowView row in results)
                    {
                        // row[0] is TagName, which AdditionalQueryForRequest selects first, so the
                        // lookup uses the tag name as the key and the interpolation type is read
                        // from index 1.
                        aaTag matchingTag = (aaTag)tags[row[0]];
                        if( matchingTag != null )
                        {
                            matchingTag.AdditionalReadFields(row, 1);
                        }
                    }
                }
                    finally
                    {
                        if (lockTaken)
                        {
                            System.Threading.Monitor.Exit(connLock);
                        }
                    }
                }
                else
                {
                    // A server that is neither IServerInterface nor IServerDCM is skipped without
                    // any notice.
                    IServerDCM serverDCM = server as IServerDCM;
                    if( serverDCM != null)
                    {
                        DataSet ds = serverDCM.GetDataSet(
                        "SELECT" + AdditionalQueryForRequest +
                        "\n    WHERE TagName IN (" + tagsToAsk + ")");
                DataView results = ds.Tables[0].DefaultView;
                    foreach(DataRowView row in results)
                    {
                        aaTag matchingTag = (aaTag)tags[row[0]];
                        if( matchingTag != null )
                        {
                            matchingTag.AdditionalReadFields(row, 1);
                        }
                    }
                }

            }





            }

        }

        /// <summary>
        /// Performs the additional fill in by contacting the 
        /// server to provide the additional information.
        /// </summary>
        /// <param name="tags">The tags for which information
        /// is needed.</param>
        private static void AdditionalFillIn(aaTag[] tags)
        {
            // Separate the tags per server
            Hashtable tagsPerServer = SeparateTagsByServer(tags);
            // Ask all tags at once for all their additional
            // information.
            {
                // Each server gets one batched call. Tags on different servers never share a
                // query.
                IDictionaryEnumerator enumerator = tagsPerServer.
                    GetEnumerator();
                while(enumerator.MoveNext())
                {
                     AdditionalFillIn((IServerBase)enumerator.Key, (SortedList)enumerator.Value);
                }
            }
        }

        /// <summary>
        ///  Get additional information about 
        ///  the Tag from its server.
        /// </summary>
        public void FillIn()
        {
            object lockingObject = null;
            try
            {
            String sql = String.Empty;

            // Hierarchical tags always supported in the server > 10.0
            if (m_server.IsVersion10Pt2OrHigher)
            {
                sql = GetBasicTagInformationQuery("WHERE Tag.TagName = " + ElleLix.HistClient.Util.aaQueryBuilder.SingleQuote(m_name));
            }
            else
            {
                // The single-tag form has no TagName column, because the row is known to belong to
                // this tag.
                sql = "SELECT " + BasicQuery + "WHERE Tag.TagName = " + ElleLix.HistClient.Util.aaQueryBuilder.SingleQuote(m_name);
            }

            IServerInterface serverInterface = m_server as IServerInterface;
            if( serverInterface != null )
            {
                bool lockTaken = false;
                try
                {
                    // lock before using the shared connection object
                    System.Threading.Monitor.Enter(lockingObject = serverInterface.ConnectionLock, ref lockTaken);

                    DataView results = serverInterface.CreateDataViewNoLock(sql);
                    // Start by clearing the type so if we can't get to the
                    // server, or do not find the tag, the type is still
                    // the default "unknown".
                    m_type = aaTagType.UnknownTag;
                    if (results.Count > 0)
                    {
                        ReadFields(results[0]);
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(lockingObject);
                    }
                }
            }
            else
            {
                IServerDCM serverDCM = m_server as IServerDCM;
                if( serverDCM != null )
                {
                    DataSet ds = serverDCM.GetDataSet(sql);

                    DataView results = ds.Tables[0].DefaultView;

                    // The same reset is done on the DCM path, so a missing row leaves the type
                    // unknown there as well.
                    m_type = aaTagType.UnknownTag;
                    if (results.Count > 0)
                    {
                        ReadFields(results[0]);
                    }

                }
            }

            // Ask for additional information:
            AdditionalFillIn();
            }
            catch (Exception ex)
            {
                ElleLix.Diagnostics.Logger.LogError("Error filling addition information of tag. Error: " + ex.ToString());
            }
        }

        /// <summary>
        /// Fills in the attribute values for the given
        /// tags. This should be faster than filling in
        /// the tags one at a time (i.e. individual calls to
        /// FillIn).
        /// </summary>
        /// <param name="tags">The tags that should have
        /// their attributes filled in.</param>
        public static void FillIn(aaTag[] tags)
        {
            // Separate the tags per server
            Hashtable tagsPerServer = SeparateTagsByServer(tags);
            // Ask all tags at once for all their attributes.
            
            {
                IDictionaryEnumerator enumerator = tagsPerServer.
                    GetEnumerator();
                while(enumerator.MoveNext())
                {
                    // The basic fields are filled for every server before any additional fields,
                    // which keeps the order ReadFields and then AdditionalReadFields.
                    FillIn((IServerBase)enumerator.Key, (SortedList)enumerator.Value);
                }
            }
            // Now get their additional information.
            AdditionalFillIn(tags);
        }

        /// <summary>
        /// Seperates the tags by their server.
        /// </summary>
        /// <param name="tags">The tags to seperate.</param>
        /// <returns>A hash table with the server as key and a
        /// SortedList of tags.</returns>
        public static Hashtable SeparateTagsByServer(aaTag[] tags)
        {
            // A null array is rejected here. A null element in the array throws a
            // NullReferenceException at tag.Server.
            if( tags == null )
            {
                throw new ArgumentNullException("tags");
            }
            Hashtable tagsPerServer = new Hashtable();

            SortedList listForServer;
            
            // Separate the tags per server
            foreach(aaTag tag in tags)
            {
                // See if there is a list already:
                listForServer = ((SortedList)tagsPerServer[tag.Server]);
                if( listForServer == null)
                {
                    // No, create one and add it to the hash table:
                    listForServer = new SortedList();
                    tagsPerServer.Add(tag.Server, listForServer);
                }
                // SortedList.Add throws ArgumentException when two tags on the same server have
                // the same name, so names must be unique for each server.
                listForServer.Add(tag.Name, tag);
            }
            return tagsPerServer;
        }


        /// <summary>
        /// Return a localized description of the given mode.
        /// </summary>
        /// <param name="mode">A value of the aaRetrievalMode 
        /// pseudo-enum.</param>
        /// <returns>The localized description of the mode.</returns>
        public static String LocalizeRetrievalMode( aaRetrievalMode mode )
        {
            return s_localizer.GetString("aaRetrievalMode." + mode);
        }

        /// <summary>
        /// Perform a "live" fill in from all
        /// attribtues available in the TAG table
        /// for the given tags with the given server.
        /// </summary>
        /// <param name="server">The server that
        /// has the tags.</param>
        /// <param name="tags">The tags to get
        /// the information for.</param>
        internal static void FillIn(IServerBase server, SortedList tags)
        {
            try
            {

                {
                    StringBuilder tagsToAsk = new StringBuilder();
                    for (int i = 0; i < tags.Count; i++)
                    {
                        if (tagsToAsk.Length > 0)
                        {
                            tagsToAsk.Append(',');
                        }
                        tagsToAsk.Append(ElleLix.HistClient.Util.aaQueryBuilder.
                            SingleQuote(
                                ((aaTag)tags.GetByIndex(i)).Name)
                        );
                    }

                    IServerInterface serverInterface = server as IServerInterface;

                    string sql = string.Empty;
                    // For servers older than 10.2, TagName is put first so that each result row
                    // can be matched back to its tag.
                    if (server != null && server.IsVersion10Pt2OrHigher)
                    {
                        // The 10.2 query selects TagName first and then HierarchicalName, which
                        // matches the lookup by row[0] below.
                        sql = GetBasicTagInformationQuery("WHERE Tag.TagName IN (" + tagsToAsk + ")");
                    }
                    else
                    {
                        sql = "SELECT Tag.TagName, " + BasicQuery +
                            "WHERE Tag.TagName IN (" + tagsToAsk + ")";
                    }

                    if (serverInterface != null)
                    {
                        bool lockTaken = false;
                        object connLock = null;
                        try
                        {
                            // lock before using the shared connection object
                            System.Threading.Monitor.Enter(connLock = serverInterface.ConnectionLock, ref lockTaken);

                            DataView results = serverInterface.CreateDataViewNoLock(sql);

                            foreach (DataRowView row in results)
                            {
                                // The first column is Tag.TagName, the key of the SortedList. A
                                // name that comes back from the server with different case or
                                // spacing finds no entry, and that row is skipped.
                                aaTag matchingTag = (aaTag)tags[row[0]];
                                if (matchingTag != null)
                                {
                                    matchingTag.ReadFields(row);
                                }
                            }
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                System.Threading.Monitor.Exit(connLock);
                            }
                        }
                    }
                    else
                    {
                        IServerDCM serverDCM = server as IServerDCM;
                        if( serverDCM != null)
                        {
                            DataSet ds = serverDCM.GetDataSet(sql);

                            DataView results = ds.Tables[0].DefaultView;
                            foreach (DataRowView row in results)
                            {
                                aaTag matchingTag = (aaTag)tags[row[0]];
                                if (matchingTag != null)
                                {
                                    matchingTag.ReadFields(row);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not thrown, so some tags in the list may be left unfilled.
                ElleLix.Diagnostics.Logger.LogError("Error filling tag's other information. Error: " + ex.ToString());
            }
 }


        /// <summary>
        /// Return tags in an array.
        /// </summary>
        /// <param name="tags">An ArratList of tags.</param>
        internal static aaTag[] ToArray(ArrayList tags)
        {
            // Create an array with as many elements as in
            // ArrayList with name lists.
            aaTag[] arrayOfTags = new aaTag[tags.Count];
            // Fill the array:
            tags.CopyTo(arrayOfTags, 0);
            // Return just the items:
            return arrayOfTags;
        }


        /// <summary>
        /// Fill in the the fields that are common between the
        /// 8.1 and 9.0 API from the given DataViewRow.
        /// version API's tag tables.
        /// </summary>
        /// <param name="row">The row from the "Tag" table.</param>
        /// <param name="index">The starting index of the fields
        /// to be filled.</param>
        public void ReadFields ( DataRowView row, int index)
        {
            // The index is ignored. Fields are read by column name, so the column's position does
            // not matter.
            ReadFields(row);
        }

        /// <summary>
        /// Fill in the the fields that are common between the
        /// 8.1 and 9.0 API from the given DataViewRow.
        /// version API's tag tables.
        /// </summary>
        /// <param name="row">The row from the "Tag" table.</param>
        public void ReadFields ( DataRowView row)
        {
            try
            {
                // If the row is null or its view is empty, only a trace is logged and every field
                // keeps its previous value.
                if( row != null && row.DataView.Count > 0 )
                {
                    if (m_server.IsVersion10Pt2OrHigher)
                    {
                        // Only the 10.2-or-higher query returns a HierarchicalName column, so the
                        // same version check must decide both the query and this read. If they
                        // disagree, the read throws, the exception is logged, and every field
                        // after this point keeps its old value.
                        m_hierarachicalName = (string)row["HierarchicalName"];
                    }
                    // These casts unbox the values, so each column's database type must match
                    // exactly: int for TagType, short for StorageType, double for the analog
                    // fields. Any mismatch throws an exception, which is caught and logged below,
                    // and leaves the tag partly filled.
                    m_type = ( aaTagType ) ( int ) row["TagType"];
                    m_dateCreated = ( DateTime ) row["DateCreated"];
                    m_description = ( String ) row["Description"];
                    m_mode = ( aaStorageType ) ( short ) row["StorageType"];
                    m_units = ( String ) row["EU"];
                    m_minRaw = ( double ) row["AnalogMinRaw"];
                    m_maxRaw = ( double ) row["AnalogMaxRaw"];
                    m_minEU = ( double ) row["AnalogMinEU"];
                    m_maxEU = ( double ) row["AnalogMaxEU"];
                    m_ioAddress = ( String ) row["Address"];
                    m_message0 = ( String ) row["Msg0"];
                    m_message1 = ( String ) row["Msg1"];
                    m_rawType = (int ) row["AnalogRawType"];
                    // The interpolation type is reset to the server default here. AdditionalFillIn
                    // then overwrites it with the AnalogTag value, so it must run after this
                    // method.
                    m_InterpolationType = aaInterpolationType.ServerDefault;
                    // Additional information for 10.2:
                    if (m_server.IsVersion10Pt2OrHigher)
                    {
                        this.SourceTag = (string)row["SourceTag"];
                        this.SourceServer = (string)row["SourceServer"];
                        // A non-empty SourceTag marks this tag as replicated. The query turns a
                        // NULL source into '', so a tag without a source gets Replication.None.
                        if (!String.IsNullOrEmpty(this.SourceTag))
                        {
                            this.TagCategory = Replication.ReplicatedTag;
                        }
                        else
                        {
                            this.TagCategory = Replication.None;
                        }

                    }
                }
                else
                {
                    ElleLix.Diagnostics.Logger.LogTrace("No records to read in ReadFields of aaTag");
                }
            }
            catch (Exception ex)
            {
                ElleLix.Diagnostics.Logger.LogError("Error reading fields. Error: " + ex.ToString());
            }
        }

        /// <summary>
        /// Fill in additional information for the tag from the
        /// DataViewRow of the AnalogTag table.
        /// </summary>
        /// <param name="row">The row from the "AnalogTag" table.</param>
        /// <param name="fieldIndex">The field index in each row, where the
        /// interpolation type is read.</param>
        internal void AdditionalReadFields( DataRowView row,
            int fieldIndex )
        {
            // The column is cast through a byte, so InterpolationType must come back as tinyint.
            // The query puts 254 in place of NULL, so a row that exists never throws on a null
            // here. The increment of fieldIndex has no effect after this line.
            m_InterpolationType =
                (aaInterpolationType) ( byte )row[ fieldIndex++ ];
        }

        /// <summary>
        /// Retrieves the Replicated tag details of a tag.
        /// </summary>
        public Collection<ReplicationTags> ReplicationTagsList
        {
            get
            {
                // Every read goes through the one-time load, and the same collection instance is
                // returned each time.
                GetReplicatedTagDetails();
                return m_replicationTagsList;
            }
        }

        /// <summary>
        /// This methods constructs a query for getting the list of tags along with selecting Hierarchical name.
        /// If server version is 10.0, a special path is taken to make the query builder to reference "Gateway" database
        /// when calling the attribute display utility method. 
        /// The tags selected can be filtered and sorted using the parameters.
        /// This utility method should be used to consolidate all the queries of tag retreival, that is not performance centric.
        /// </summary>
        /// <param name="whereClause">The string for WHERE clause</param>
        /// <param name="orderByClause">The string for the ORDER BY clause</param>
        /// <param name="noOfRowToSelect">But if orderByClause contains all the fields, the number of 
        /// rows to be selected must be specified in this parameter since a TOP(n) is generated.</param>
        /// <param name="summaryQueryJoinOrPublicGroupJoin">Summary Query JOIN or public group query join</param>
        /// <returns>A query returning tags list.</returns>
        internal static string GetBasicTagInformationQuery(string whereClause = "", string orderByClause = "", int noOfRowToSelect = 0, string summaryQueryJoinOrPublicGroupJoin = "")
        {
            string noOfRowToSelectQueryString = string.Empty;
            string orderByQueryInInnerQueryString = string.Empty;
            string orderByQueryInOuterQueryString = string.Empty;
            // An ORDER BY can stand inside a derived table only next to TOP, so it moves inward
            // only when a row count is given. Otherwise it goes on the outer query. A count of
            // zero or less means no TOP at all.
            if (noOfRowToSelect > 0)
            {
                noOfRowToSelectQueryString = " top " + noOfRowToSelect.ToString();
                orderByQueryInInnerQueryString = orderByClause;
            }
            else
            {
                orderByQueryInOuterQueryString = orderByClause;
            }


            // The inner query fills in TOP, the extra join, the WHERE and the inner ORDER BY, and
            // is wrapped in parentheses so that it becomes the derived table "Tag" in the outer
            // query. The outer query's {1} takes the ORDER BY only when no row limit is given. For
            // example, noOfRowToSelect = 50 with "ORDER BY Tag.TagName" gives "select top 50 ...
            // ORDER BY Tag.TagName" inside the parentheses and nothing after the outer joins.
            string resultQuery = String.Format(BasicQueryWithHierarchicalName, "( " + String.Format(InnerQuery, noOfRowToSelectQueryString, summaryQueryJoinOrPublicGroupJoin, whereClause, orderByQueryInInnerQueryString) + " )", orderByQueryInOuterQueryString);
            return resultQuery;
        }

        /// <summary>
        /// This methods constructs a query for getting the list of tags to be used as a cursor.
        /// The cursor is used to pump the list of tags to the server.
        /// Normally, if Hierarchial name is to be sorted on, then select output of this query is included in the 
        /// join clause of the string returned from GetBasicTagInformationQuery
        /// </summary>
        /// <param name="whereClause">The string for WHERE clause to filter the tags</param>
        /// <param name="orderByClause">The string for the ORDER BY clause</param>
        /// <param name="summaryQueryJoinOrPublicGroupJoin">Summary Query JOIN or public group query join</param>
        /// <returns>A query returning tags list.</returns>
        internal static string GetCursorQuery(string whereClause = "", string orderByClause = "", string summaryQueryJoinOrPublicGroupJoin = "")
        {
            // The slots are {0} extra select columns, {1} joins, {2} the summary or public group
            // join, {3} WHERE and {4} ORDER BY. Each clause must carry its own keyword.
            string partialQuery = "select Tag.TagName {0} FROM Tag {1} {2} {3} {4}";
            string joins = string.Empty;
            string selectPartOfQuery = string.Empty;

            // The Address column and its joins are added when the filter uses the address
            // expression or the sort names Address. The else branch after this one can never be
            // reached, because its condition is already part of this test.
            if (whereClause.Contains(IOAddressComputation) || orderByClause.Contains("Address"))
            {
                joins += IOAddressJoins;
                selectPartOfQuery += ", Address = " + IOAddressComputation;
            }
            else if (whereClause.Contains(IOAddressComputation))
            {
                joins += IOAddressJoins;
            }

            // Hierarchical tags supported for 10.0 and above
            if (orderByClause.Contains("HierarchicalName"))
            {
                selectPartOfQuery += ", " + HierachicalNameSelectQuery;
                joins += HierachicalNameJoins;
            }
            else if (whereClause.Contains(HierachicalNameComputation))
            {
                joins += HierachicalNameJoins;
            }

            // Replication tags supported for 10.2 and above
            if (whereClause.Contains("SourceTag") || whereClause.Contains("SourceServer") || orderByClause.Contains("SourceTag") || orderByClause.Contains("SourceServer"))
            {
                joins += ReplicationJoins;
            }

            if (orderByClause.Contains("SourceTag"))
            {
                selectPartOfQuery += ", ISNULL(SourceTag, '') AS SourceTag";
            }

            if (orderByClause.Contains("SourceServer"))
            {
                selectPartOfQuery += ", ISNULL(SourceServer, '') AS SourceServer";
            }

            partialQuery = string.Format(partialQuery, selectPartOfQuery, joins, summaryQueryJoinOrPublicGroupJoin, whereClause, orderByClause);
            return partialQuery;

        }
        /// <summary>
        /// To get the Replicated Tag Details for a particular tag.
        /// </summary>
        private void GetReplicatedTagDetails()
        {
            // Details are loaded once for each instance. After the first call the list is never
            // refreshed, even if the query found nothing or the server did not qualify.
            if (!m_isReplicatedDataCached)
            {
                IServerInterface server = Server as IServerInterface;

                // The DCM server (bare-bones server) is not capable of supporting this query.
                if (server != null && server.IsVersion10Pt2OrHigher)
                {
                    // For the tags having SourceTags, getting the Replicated tag details using Local tag.
                    DataView queryResult;
                    // lock before using the shared connection object
                    lock (server.ConnectionLock)
                    {
                    queryResult = server.CreateDataViewNoLock("SELECT ReplicationTagEntity.SourceTagName, ReplicationTagEntity.DestinationTagName, ReplicationServer.ReplicationServerName from ReplicationTagEntity LEFT JOIN ReplicationServer ON ReplicationTagEntity.ReplicationServerKey=ReplicationServer.ReplicationServerKey " +
                        "WHERE ReplicationTagEntity.SourceTagName IN (" + ElleLix.HistClient.Util.aaQueryBuilder.SingleQuote(this.Name) + ") order by ReplicationServer.ReplicationServerName,ReplicationTagEntity.DestinationTagName");
                    }
                    foreach (DataRowView row in queryResult)
                    {
                        ReplicationTags replicationTags = new ReplicationTags();
                        replicationTags.DestinationTagName = row[1].ToString();

                        // The server name "Local Replication" is replaced by this tag's own server
                        // name, compared case-insensitively under the current culture.
                        if (row[2].ToString().Equals("Local Replication", StringComparison.CurrentCultureIgnoreCase))
                        {
                            replicationTags.ReplicationServerName = Server.Name;
                        }
                        else
                        {
                            replicationTags.ReplicationServerName = row[2].ToString();
                        }

                        m_replicationTagsList.Add(replicationTags);
                    }
                    
                }

                m_isReplicatedDataCached = true;
            }
        }
        #endregion
    }
}
