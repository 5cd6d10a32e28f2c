namespace CymeTix
{
	///------------------------------------------------------
	/// <summary>
	/// This component version file defines the Major.Minor version (in ascii).
	/// </summary>
	///------------------------------------------------------
    public sealed class ComponentVersioning
    {
        /// <summary>
        /// Const strings are copied into referencing assemblies at compile time, so changing them
        /// requires rebuilding those callers.
        /// </summary>
        public const string ComponentVersion = "0017";
        public const string ComponentMaintenanceVersion = "0000";
        public const string ComponentName = "InTouchProxyEditor";
        
        /// <summary>
        /// Private constructor blocks instances; the class only carries constants.
        /// </summary>
        private ComponentVersioning() {}
    } //class
}; //namespace
