/*
 * Supplies build and component version details as compile-time string constants, grouped into two
 * sealed classes that cannot be instantiated.
 */
namespace CymeTix
{
	internal sealed class Versioning
	{
		public const string Company = "Example Controls Corp.";
		public const string Product = "";
		public const string Copyright = "(c) 2013 Example Controls Corp.";
		public const string Trademark = "Exampleware and ArchestrA are trademarks of Example Controls Corp.";

		public const string Configuration = "Release";
		public const string BuildNumber = "3804";
		public const string BuildMaintenanceNumber = "0";

		/// <summary>
		/// The private constructor blocks instances, so these constants are read only through the
		/// class name.
		/// </summary>
		private Versioning()
		{
		}
	}

	public sealed class ComponentVersioning
	{
		/// <summary>
		/// Versions are kept as zero-padded strings, not numbers.
		/// </summary>
		public const string ComponentVersion = "0037";
		public const string ComponentMaintenanceVersion = "0000";
		public const string ComponentName = "ViewEngine";

		private ComponentVersioning()
		{
		}
	}
}
