using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

using CymeTix;


// ***** Information about custom application attributes *****

//
// General Information
//
[assembly: AssemblyCompany(Versioning.Company)]
[assembly: AssemblyProduct(ComponentVersioning.ComponentName)]
[assembly: AssemblyCopyright(Versioning.Copyright)]
[assembly: AssemblyTrademark(Versioning.Trademark)]

//
// Version Information
//
[assembly: AssemblyVersion("3.0.0.0")]
[assembly: AssemblyFileVersion("3.0.0.0")]


namespace CymeTix
{
    #region Versioning class

    public sealed class Versioning
    {
        public const string Company = "Contoso Industrial Corp.";
        public const string Product = "";
        public const string Copyright = "(c) 2013 Contoso Industrial Corp.";
        public const string Trademark = "Fabrikam and ArchestrA are trademarks of Contoso Industrial Corp.";
        public const string Configuration = "Release"; // Debug or "Release"
        public const string BuildNumber = "1978";
        public const string BuildMaintenanceNumber = "0";

        /// <summary>
        /// The private constructor blocks instances, so the class only serves as a holder for the
        /// constants above.
        /// </summary>
        private Versioning()
        {
        }
    }
    #endregion
}
