/*
 * Holds constant version, maintenance-version and component-name strings; the private constructor
 * prevents creating instances.
 */
namespace CymeTix
{
	public sealed class ComponentVersioning
	{
		public const string ComponentVersion = "0045";

		public const string ComponentMaintenanceVersion = "0000";

		public const string ComponentName = "RedundantDIObjectEditor";

		private ComponentVersioning()
		{
		}
	}
}
