/*
 * Holds constants that name this component and give its version strings for the assembly
 * attributes.
 */
namespace CymeTix
{
    #region ComponentVersioning class

    public sealed class ComponentVersioning
    {
        public const string ComponentVersion = "0063";
        public const string ComponentMaintenanceVersion = "0000";
        public const string ComponentName = "AnalogDevicePrimitive";

        /// <summary>
        /// The private constructor blocks instances, so the class only groups constants.
        /// </summary>
        private ComponentVersioning()
        {
        }
    }
    #endregion
}
