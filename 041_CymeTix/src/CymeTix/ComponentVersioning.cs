namespace CymeTix
{
    /// <summary>
    /// This is a read-only static class that manages the major/minor versioning for this component.
    /// </summary>
    internal sealed class ComponentVersioning
    {
        // Project/Assembly specific values

        internal const string ComponentVersion = "0013";
        /// <summary>
        /// Together with ComponentVersion, this identifies the build of this component.
        /// </summary>
        internal const string ComponentMaintenanceVersion = "0000";
        internal const string ComponentName = @"SQLDataProvider";


        #region Constructor

        /// <summary>
        /// Prevents a default instance of the <see cref="ComponentVersioning"/> class from being created.  
        /// This is a static class.  All properties are static.
        /// </summary>
        private ComponentVersioning()
        {
        }

        #endregion
    }

}
