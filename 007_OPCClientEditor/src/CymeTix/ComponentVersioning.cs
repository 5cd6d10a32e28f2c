using System;


namespace CymeTix
{
    /// <summary>
    /// A class that holds the overall component build version
    /// </summary>
    public sealed class ComponentVersioning
    {
        /// <summary>
		/// Major.Minor Version
		/// </summary>
		public const string ComponentVersion = "0036";

		/// <summary>
		/// Maintenance Version
		/// </summary>
        public const string ComponentMaintenanceVersion = "0000";

		/// <summary>
		/// Component Name.
		/// </summary>
		public const string ComponentName = "OPCClientEditor";

        /// <summary>
		/// No public constructor.
		/// </summary>
		private ComponentVersioning()
		{}
    }
}
