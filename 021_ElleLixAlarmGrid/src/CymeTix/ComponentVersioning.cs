using System;

namespace CymeTix
{
	/// <summary>
	/// Software version number details
	/// </summary>
    internal sealed class ComponentVersioning
	{
        #region Public Constants

		/// <summary>
		/// Software Component Version
		/// </summary>
        public const string ComponentVersion = "0154";

		/// <summary>
        /// Software Component Maintenance Version
		/// </summary>
        public const string ComponentMaintenanceVersion = "0000";

		/// <summary>
		/// Software Component Name
		/// </summary>
        public const string ComponentName = "FENTEVEX";

        #endregion

        #region Construction

        /// <summary>
        /// Hide Constructor
        /// </summary>
		ComponentVersioning() {}
        #endregion
    }
}
