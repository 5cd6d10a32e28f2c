/*
 * Holds the component's fixed name and version strings as constants, with no state or behavior.
 */
namespace CymeTix
{
    public sealed class ComponentVersioning
    {
        public const string ComponentVersion = "0029";
        public const string ComponentMaintenanceVersion = "0000";
        public const string ComponentName = "DDESuiteLinkClientEditor";

        /// <summary>
        /// A private constructor means callers cannot create instances and read the constants
        /// through the type name.
        /// </summary>
        private ComponentVersioning()
        {
        }

    }

}
