/*
 * String constants that describe the build, its owner and its legal notices; the private
 * constructor keeps the class from being instantiated, so the values are reached only through the
 * constants.
 */
namespace CymeTix
{
    /// <summary>
    /// AssemblyVersioning contains values used to provide versioning for .NET builds.
    /// </summary>
    internal sealed class Versioning
    {
        public const string Company = "Ixvoto Systems, Inc.";
        public const string Product = "Galleto Information Server";
        public const string Copyright = "(c) 2006 Ixvoto Systems, Inc.";
        public const string Trademark = "Galleto and ArchestrA are trademarks of Ixvoto Systems, Inc.";
        public const string Configuration = "Release";
        public const string BuildNumber = "0107";
        public const string BuildMaintenanceNumber = "0";
        private Versioning() { }
    }
}
