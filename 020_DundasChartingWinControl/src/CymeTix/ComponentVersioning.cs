/*
 * Holds compile-time constant strings naming the component and its version, in a class that cannot
 * be instantiated.
 */
namespace CymeTix
{
    internal sealed class ComponentVersioning
    {
        /// <summary>
        /// Const values are copied into referencing assemblies at compile time, so callers must be
        /// rebuilt to see changes.
        /// </summary>
        public const string ComponentVersion = "0030";
        public const string ComponentMaintenanceVersion = "0000";
        public const string ComponentName = "DundasWinChart";

        /// <summary>
        /// The private constructor stops instances from being created outside the class, so the
        /// constants are read through the type name.
        /// </summary>
        private ComponentVersioning()
        {
        }
    }
}
