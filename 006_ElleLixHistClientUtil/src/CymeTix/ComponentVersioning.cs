namespace CymeTix {

    /// <summary>
    /// Holds only constants. The values are strings so leading zeros such as "0068" are kept.
    /// </summary>
    sealed class ComponentVersioning {
        /// <summary>
        /// Component code version number
        /// </summary>
        public const string ComponentVersion = "0068";

        /// <summary>
        /// Component maintenance version number
        /// </summary>
        public const string ComponentMaintenanceVersion = "0000";

        /// <summary>
        /// Component name
        /// </summary>
        public const string ComponentName = "Util";

        /// <summary>
        /// Private constructor to prevent instances of this class.
        /// </summary>
        private ComponentVersioning() {}
    }
}
