namespace CymeTix
{
    /// <summary>
    /// ComponentVersioning contains values used to provide component versioning.
    /// </summary>
    public sealed class ComponentVersioning
    {
        /// <summary>
        /// Const values are copied into calling assemblies at compile time, so a change here needs
        /// those assemblies rebuilt.
        /// </summary>
        public const string ComponentVersion = "0140";
        public const string ComponentMaintenanceVersion = "0000";
        public const string ComponentName = "SQLDataPrimitive";
        private ComponentVersioning() { }
    }
}
