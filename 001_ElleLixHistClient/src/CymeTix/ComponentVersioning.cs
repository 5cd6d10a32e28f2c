/*
 * Exposes the component's name and version strings as compile-time constants on a class that
 * cannot be instantiated.
 */
namespace CymeTix
{
    internal sealed class ComponentVersioning
    {
        public const string ComponentVersion = "0058";
        public const string ComponentMaintenanceVersion = "0000";
        public const string ComponentName = "CommonTypes";

        
        /// <summary>
        /// The private constructor blocks creating instances, so the constants are reached only
        /// through the type.
        /// </summary>
        private ComponentVersioning()
        {
        }
    }
}
