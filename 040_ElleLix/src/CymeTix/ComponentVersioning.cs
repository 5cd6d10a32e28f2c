namespace CymeTix {
    using System;

    /// <summary>
    /// Version information for the data grid user control.
    /// </summary>
    public sealed class ComponentVersioning {

        /// <summary>
        /// This is the current version of the data grid user control.
        /// </summary>
        public const string ComponentVersion = "0071";

        /// <summary>
        /// This is the current maintenance version of the data grid user control.
        /// </summary>
        public const string ComponentMaintenanceVersion = "0000";

        /// <summary>
        /// This is the name of the data grid user control.
        /// </summary>
        public const string ComponentName = "SQLDataGrid";

        /// <summary>
        /// Private constructor keeps this sealed holder of constants from being instantiated;
        /// callers read the values through the class name only.
        /// </summary>
        private ComponentVersioning() {
        }
    }
}
