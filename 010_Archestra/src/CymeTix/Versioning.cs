/*
 * Holds build and component identification as compile-time string constants in two classes whose
 * private constructors block instantiation, so the values are read only through the class names.
 */
namespace CymeTix
{
    internal sealed class Versioning
    {
        public const string Company = "Ixvoto Systems, Inc.";
        public const string Product = "";
        public const string Copyright = "(c) 2013 Ixvoto Systems, Inc.";
        public const string Trademark = "Galleto and ArchestrA are trademarks of Ixvoto Systems, Inc.";
        public const string Configuration = "Release";
        public const string BuildNumber = "3799";
        public const string BuildMaintenanceNumber = "0";

        private Versioning()
        {
        }
    }
    // Versioning for Component product
    public sealed class ComponentVersioning
    {
        /// <summary>
        /// These are const, so other assemblies copy the values in when they compile and must be
        /// rebuilt to pick up a change.
        /// </summary>
        public const string ComponentVersion            = "0022";
        public const string ComponentMaintenanceVersion = "0000";
        public const string ComponentName               = "DotNetObjectEditors";

        private ComponentVersioning()
        {
        }
    }
}
