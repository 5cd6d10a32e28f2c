/*
 * Holds build and component identification strings as compile-time constants in two sealed classes
 * whose implicitly private constructors stop outside code from creating instances, so callers read
 * the values through the class names.
 */
namespace CymeTix
{
    public sealed class Versioning
    {
        public const string Company = "Ixvoto Systems, Inc.";
        public const string Product = "";
        public const string Copyright = "(c) 2013 Ixvoto Systems, Inc.";
        public const string Trademark = "Galleto and ArchestrA are trademarks of Ixvoto Systems, Inc.";
        public const string Configuration = "Release";
        public const string BuildNumber = "1978";
        public const string BuildMaintenanceNumber = "0";

        // never called - file only includes constants
        Versioning() { }

    }

    /// <summary>
    /// Component-level identifiers kept apart from the build-wide values in Versioning; because
    /// they are const, their values are copied into any assembly that references them at the time
    /// it compiles.
    /// </summary>
    public sealed class ComponentVersioning
    {
        public const string ComponentVersion = "0050";
        public const string ComponentMaintenanceVersion = "0000";
        public const string ComponentName = "SwitchPrimitive";

        // never called - file only includes constants
        ComponentVersioning() { }
    }
}
