namespace CymeTix
{
	/// <summary>
	/// Versioning management class Versioning.  This can used to manage AssemblyInfo files.  
	/// </summary>
	public sealed class Versioning
	{
		#region Constants
		/// <summary>
                /// Represents the software company.
                /// <remarks>1) Do not make this field static.
                /// 2) Do not set this to be private or protected!
                /// </remarks> 
                /// </summary>
                public const string Company = "Ixvoto Systems, Inc.";

                /// <summary>
		/// Represents the product.
                /// <remarks>1) Do not make this field static.
                /// 2) Do not set this to be private or protected!
                /// </remarks>
		/// </summary>
		public const string Product = "";

		/// <summary>
                /// Represents the copyright.
                /// <remarks>1) Do not make this field static.
                /// 2) Do not set this to be private or protected!
                /// </remarks>
		/// </summary>
		public const string Copyright = "(c) 2013 Ixvoto Systems, Inc.";

		/// <summary>
                /// Represents the trademark.
                /// <remarks>1) Do not make this field static.
                /// 2) Do not set this to be private or protected!
                /// </remarks>
		/// </summary>
		public const string Trademark = "Galleto and ArchestrA are trademarks of Ixvoto Systems, Inc.";

		/// <summary>
                /// Represents the Configuration type, i.e. debug, retail ...
                /// <remarks>1) Do not make this field static.
                /// 2) Do not set this to be private or protected!
                /// </remarks>
		/// </summary>
		public const string Configuration = "Release";

		/// <summary>
                /// Represents the build version number. 
                /// <remarks>1) Do not make this field static.
                /// 2) Do not set this to be private or protected!
                /// </remarks>
		/// </summary>
		public const string BuildNumber = "1978";

		/// <summary>
                /// Represents the maintenance build version number.
                /// <remarks>1) Do not make this field static.
                /// 2) Do not set this to be private or protected!
                /// </remarks>
		/// </summary>
        public const string BuildMaintenanceNumber = "0";

		#endregion

		#region Constructors
		/// <summary>
		/// Private constructor so the Versioning class can't be instanced                
		/// </summary>
		private Versioning()
		{
		}
		#endregion
	}
}
