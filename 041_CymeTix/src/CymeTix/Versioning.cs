namespace CymeTix
{
    /// <summary>
    /// This is a read-only static class that manages the major/minor versioning for this component.
    /// </summary>
    internal sealed class Versioning
    {
        // Product specific constants
        internal const string Company = "Ixvoto Systems, Inc.";
        /// <summary>
        /// Product-wide constants shared by the component's build metadata.
        /// </summary>
        internal const string Product = "Historian Client";
        internal const string Copyright = "(c) 2013 Ixvoto Systems, Inc.";
        internal const string Trademark = "Galleto and ArchestrA are trademarks of Ixvoto Systems, Inc.";
        internal const string Configuration = "Release";
        /// <summary>
        /// The build number is kept as a zero-padded string, not a number.
        /// </summary>
        internal const string BuildNumber = "0830";
        internal const string BuildMaintenanceNumber = "0";


        #region Constructor

        /// <summary>
        /// Prevents a default instance of the <see cref="Versioning"/> class from being created.  
        /// This is a static class.  All properties are static.
        /// </summary>
        private Versioning()
        {
        }

        #endregion
    }
}
