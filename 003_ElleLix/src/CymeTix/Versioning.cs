/*
 * Holds build and branding text as compile-time string constants; the private constructor means
 * the class is only used through its constants, never as an instance.
 */
using System.Security.Permissions;

namespace CymeTix
{
    internal sealed class Versioning
    {
        public const string Company = "Ixvoto Systems, Inc.";
        public const string Product = "Historian Client";
        public const string Copyright = "(c) 2013 Ixvoto Systems, Inc.";
        public const string Trademark = "Galleto and ArchestrA are trademarks of Ixvoto Systems, Inc.";
        public const string Configuration = "Release";
        /// <summary>
        /// Kept as a string rather than a number, so the leading zero stays part of the value.
        /// </summary>
        public const string BuildNumber = "0830";
        public const string BuildMaintenanceNumber = "0";

        private Versioning()
        {
        }
    }
}
