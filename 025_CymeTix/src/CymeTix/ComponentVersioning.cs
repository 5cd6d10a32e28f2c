/*
 * Holds constant version and name strings; the assembly's informational version joins two of them
 * with a dot.
 */
namespace CymeTix
{
	/// <summary>
	/// Summary description for ComponentVersioning.
	/// </summary>
	public sealed class ComponentVersioning
	{
        public const string ComponentVersion = "0007";
        public const string ComponentMaintenanceVersion = "0000";
        public const string ComponentName = "ScanGroupControl";
	
		private ComponentVersioning()
		{
		}
	}
}
