namespace CymeTix
{
	internal sealed class Versioning
	{
		public const string Company			    = @"Ixvoto Systems, Inc.";
		public const string Product			    = @"Historian Client";
		public const string Copyright		    = @"(c) 2013 Ixvoto Systems, Inc.";
		public const string Trademark           = @"Galleto and ElleLix are trademarks of Ixvoto Systems, Inc.";
        public const string Configuration       = @"Release";
        public const string BuildNumber         = @"0830";
        public const string BuildMaintenanceNumber = @"0";
	
		/// <summary>
		/// The private constructor stops instances from being created.
		/// </summary>
		private Versioning(){}
	}
}
