/*
 * Holds compile-time string constants that describe the product and its build, and its private
 * constructor means no instances are made, so the values are read only through the class name.
 */
namespace CymeTix
{
    public sealed class Versioning
    {
        // misc description strings
        public const string Company = "Example Industrial Software Ltd.";
        public const string Product = "ArchestrA Common";
        public const string Copyright = "(c) 2013 Example Industrial Software Ltd.";
        public const string Trademark = "ExampleWare and ArchestrA are trademarks of Example Industrial Software Ltd.";

        // revision control strings
        public const string Configuration = "Release";
        /// <summary>
        /// Being const, these build strings are compiled into every assembly that reads them.
        /// </summary>
        public const string BuildNumber = "1947";
        public const string BuildMaintenanceNumber = "0";

        private Versioning()
        {
        }
    }
}
