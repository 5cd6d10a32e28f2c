using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace ElleLix.HistClient.Database
{
	#region Public interface defn
	/// <summary>
	///  Interface for various server type IServerSomething interfaces
	/// </summary>
    [Guid("103a3e85-8d4e-11dc-9cdf-001372310503")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IServerBase
	{
		#region properties

        #region standard server properties

        /// <summary>
        /// Gets or sets the number of seconds the server object will wait while
        /// trying to establish a valid connection before timing out.
        /// <para>
        /// If QAS Server: This is a time out param used in DAS Server. Unused on QAS sever side. </para>
        /// </summary>
        [DispId(0x60020006)]
        int LoginTimeout { get;set;}

        /// <summary>
        /// Gets the name of the computer where the server exists.
        /// </summary>
        [DispId(0x60020008)]
        string MachineName {get;}

        /// <summary>
        /// Gets the name for the server object.
        /// </summary>
        [DispId(0x60020009)]
        string Name {get;}

        /// <summary>
        /// On logon, this is true if Password has been loaded and handled.
        /// QAS servers will always have this property to false, server handles password.
        /// </summary>
        [DispId(0x60020010)]
        bool RetainPassword {get;set;}

        /// <summary>
        /// Indicates that the server uses Microsoft Windows authentication to log on 
        /// to SQL Server. This NT logon value is true only when the user's credentials are 
        /// validated by the operating system on a domain controller and the user has applied
        /// this credential to SQL Server logon record.
        /// <para>If QAS Server: Unused on QAS sever side.</para>
        /// </summary>
        [DispId(0x60020015)]
        bool TrustedConnection { get;set;}

        /// <summary>
        /// Gets or sets the account logon id; only use for SQL Server security access.
        /// </summary>
        [DispId(0x60020004)]
        string LoginID { get;set;}

        /// <summary>
        /// Gets or sets the password associated with the account logon id.
        /// NOTE: This property cannot be read; it's calling is simply to facilitate
        /// setting the value to be passed to the server during the non-secure or SQL Server
        /// logon.
        /// </summary>
        [DispId(0x6002000b)]
        string Password { get;set;}
        #endregion  

        #region Access-Related Properties
        /// <summary>
        /// Nt domain (used when forming connection string).
        /// </summary>
        [DispId(0x60020017)]
        string Domain { get; set;}


        /// <summary>
        /// Use the http to connect tyo historian
        /// </summary>
        [DispId(0x60020019)]
        bool UseHttp { get; set;}
   
        /// <summary>
        /// Server URL. Can be null.
        /// </summary>
        [DispId(0x6002001b)]
        string BaseURLAddress { get; set; }
      	#endregion    

        #region version properties

        /// <summary>
        /// Gets or sets the count of seconds used when waiting for query to execute,
        ///  a value of 0 indicates no limit.
        /// </summary>
        [DispId(0x6002000e)]
        int QueryTimeout { get;set;}

        /// <summary>
        /// Gets the version of the revision number for the API.
        /// </summary>
        [DispId(0x60020012)]
        string RevisionNumber { get;}
        
        /// <summary>
        /// Gets the version of the build for the API.
        /// </summary>
        [DispId(0x60020002)]
        string Build { get;}

        /// <summary>
        /// Returns result of xp_msver call, patch level part with any leading
        /// white space removed.
        /// </summary>
        [DispId(0x6002000d)]
        string PatchLevel {get;}

        /// <summary>
        /// Gets the version of the API schema used by the server. If met at least
        /// once, will be number after the colon in sp_PatchLevel, with any whitespace before
        /// or after removed.
        /// </summary>
        [DispId(0x60020013)]
        string SchemaVersion {get;}

        #endregion //version properties

        #region login functions
        /// <summary>
        /// Returns a bool indicating current state of the configuration object. false = loggedoff, true = loggedon
        /// </summary>
        [DispId(0x60020003)]
        bool LoggedOn {get;}
        #endregion //login functions

		#region Database
		/// <summary>
		/// Gets/sets the current database used by this object.
		/// </summary>
		[DispId(0x6002003f)]
		string Database {get;set;}
		#endregion // Database

        #region AccessMethod

        /// <summary>
        /// Text describing how the connection authenticates.
        /// </summary>
        [DispId(0x60080002)]
        string AuthenticationMethod { get; }

        /// <summary>
        /// Text describing how the server is reached, which is separate from UseHttp.
        /// </summary>
        [DispId(0x6002002b)]
        string AccessMethod { get; }

        #endregion // AccessMethod

        #region connection properties

        /// <summary>
        /// This DispId is shared with the matching member on IServerInterface, so COM callers reach
        /// the same slot.
        /// </summary>
        [DispId(0x60020026)]
	    bool QuotedIdentifier {get;set;}
        
        // even is server is case sesitive?
        [DispId(0x60020034)]
        bool IsCaseSensitive { get;}

        #endregion //connection properties


        #endregion // properties

        #region Common Methods

            /// <summary>
            /// The server clock as last read. RefreshServerTime reads it again.
            /// </summary>
            [DispId(0x60020023)]
            DateTime ServerTime { get;}

            [DispId(0x60020050)]
            void RefreshServerTime();

            // does server version indicate it is 9.0 or higher?
            [DispId(0x60020025)]
            bool IsVersion9OrHigher { get;}


            #region Sql Methods
            /// <summary>
            /// Returns the number of rows the command changed.
            /// </summary>
            [DispId(0x60020022)]
            int ExecuteNonQuery(string commandText);

            // get server version. Some backward compatibility used on Ellelix data server side was causing metadata problem.
            [DispId(0x60020028)]
            string SystemVersion { get; }

            /// <summary>
            /// The default interpolation the server uses for integer analog tags. It can be
            /// ServerDefault (0xFE).
            /// </summary>
            [DispId(0x60020048)]
            aaInterpolationType InterpolationTypeInteger { get;}

            [DispId(0x60020049)]
            aaInterpolationType InterpolationTypeReal { get;}
            
            /// <summary>
            /// The list is passed by reference, and the method fills it with ranges covering
            /// startTime to endTime.
            /// </summary>
            [DispId(0x6002004a)]
            void BuildTimeRanges(ref ArrayList timeRanges, DateTime startTime, DateTime endTime);
			
			/// <summary>
            /// Updates the annotation with the specified key
            /// </summary>
            /// <param name="key">The ID of the annotations to update</param>
            /// <param name="startTime">The startTime of the annotation</param>
            /// <param name="tag">The tag associated with the annotation</param>
            /// <param name="publicUser">The flag to indicate whether this is a private annotaion or not</param>
            /// <param name="content">The textual content of the annotaion</param>
            [DispId(0x6002004d)]
			void UpdateAnnotation(int key, aaTag tag, DateTime startTime, bool publicUser, string content);
			
			/// <summary>
            /// Removes the annotaion with the specified key
            /// </summary>
            /// <param name="key">The annotation to be removed</param>
            [DispId(0x6002004e)]
			void RemoveAnnotation(int key);
			
			/// <summary>
            /// Adds an annotation for the tag provided at the start time and with the specified contents
            /// </summary>
            /// <param name="tag">The tag for which the annotation is being specified</param>
            /// <param name="startTime">The start time for the purpose of placing the annotation</param>
            /// <param name="publicUser">The flag to indicate whether this is a private annotaion or not</param>
            /// <param name="content">The content of the annotation</param>
            [DispId(0x6002004f)]
			int AddAnnotation(aaTag tag, DateTime startTime, bool publicUser, string content);

            /// <summary>
            /// Tells whether summary data for the tag at the given frequency covers the period, so
            /// callers can choose between summary and raw retrieval.
            /// </summary>
            [DispId(0x60020051)]
            bool SummaryDataAvailable(DateTime startTime, DateTime endTime, string tagName, int summaryFrequency);

            // is server version 10.2 or higher
            [DispId(0x60020052)]
            bool IsVersion10Pt2OrHigher { get; }
            #endregion //SQL Methods
        #endregion //Common Methods
	}
	#endregion //interace definitions
}
