namespace CymeTix
{
    //  Generated from Build Configuration XML file


    //  Type declaration

    internal sealed class Versioning
    {
        //  Public const declarations

        public const string Company                = "Sample Automation Co.";
        /// <summary>
        /// Left empty here, unlike the other identification strings.
        /// </summary>
        public const string Product                = "";
        public const string Copyright              = "(c) 2013 Sample Automation Co.";
        public const string Trademark              = "Galleto and ArchestrA are trademarks of Sample Automation Co.";

        public const string Configuration          = "Release";
        public const string BuildNumber            = "3509";
        public const string BuildMaintenanceNumber = "0";

        /// <summary>
        /// Private constructor keeps this a constants-only class that nobody can create.
        /// </summary>
        private Versioning()
        {
        }
    };  //  Class Versioning
}   //  Namespace CymeTix
