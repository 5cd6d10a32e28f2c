/*
 * Holds build and branding constants as compile-time strings. The class is sealed and its
 * constructor is private, so no instance or subclass can be made, and the values are read through
 * the type name.
 */
namespace CymeTix
{
    internal sealed class Versioning
    {
        public const string Company = "Ixvoto Systems, Inc.";
        public const string Product = "";
		public const string Copyright = "(c) 2007 Ixvoto Systems, Inc.";
        public const string Trademark = "Galleto and ArchestrA are trademarks of Ixvoto Systems, Inc.";
		public const string Configuration = "Release";
        public const string BuildNumber = "0200";
		public const string BuildMaintenanceNumber = "0";

        private Versioning()
        {
        }
    }
}
