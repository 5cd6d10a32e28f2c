namespace CymeTix
{
	// Represents the information about this assembly:
	internal sealed class Versioning
	{
		// company name
		public const string Company = "Ixvoto Systems, Inc.";
		
		// product name
		public const string Product = "";
		
		// copyright
		public const string Copyright = "(c) 2013 Ixvoto Systems, Inc.";
		
		// trademark of the product
		public const string Trademark = "Galleto and ElleLix are trademarks of Ixvoto Systems, Inc.";

		// build mode
		public const string Configuration = "Release";

		// build number
		public const string BuildNumber = @"3804";

		// build maintenance number
		public const string BuildMaintenanceNumber = @"0";

		/// <summary>
		/// Private constructor so nothing can create an instance; the class only holds compile-time
		/// constants, which attribute arguments such as AssemblyCompany require.
		/// </summary>
		private Versioning()
		{
		}
	}

	// Represents the information about the component
	public sealed class ComponentVersioning
	{
		// component version
		public const string ComponentVersion = @"0037";

		// component maintenance version
		public const string ComponentMaintenanceVersion = @"0000";

		// component name
		public const string ComponentName = @"ViewEngine";

		/// <summary>
		/// Private constructor blocks instances; members are const, so other assemblies copy their
		/// values at compile time and need rebuilding after a change.
		/// </summary>
		private ComponentVersioning()
		{
		}
	}
}
