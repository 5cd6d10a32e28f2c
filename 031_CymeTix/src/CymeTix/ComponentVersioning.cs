namespace CymeTix
{
    /// <summary>
    /// Versioning management class ComponentVersioning.  This can used to manage AssemblyInfo files.  
    /// </summary>
    public sealed class ComponentVersioning
    {

        #region Constants

        /// <summary>
        /// Represents the component version number. 
        /// <remarks>1) Do not make this field static.
        /// 2) Do not set this to be private or protected!
        /// </remarks>
        /// </summary>
        public const string ComponentVersion = "0048";

        /// <summary>
        /// Represents the component maintenance version number.
        /// <remarks>1) Do not make this field static.
        /// 2) Do not set this to be private or protected!
        /// </remarks>
        /// </summary>
        public const string ComponentMaintenanceVersion = "0000";

        /// <summary>
        /// Represents the component name.
        /// <remarks>1) Do not make this field static.
        /// 2) Do not set this to be private or protected!
        /// </remarks>
        /// </summary>
        public const string ComponentName = "FieldReferencePrimitive";

        #endregion

        #region Constructors

        /// <summary>
        /// Private constructor so the ComponentVersioning class can't be instanced                
        /// </summary>
        private ComponentVersioning()
        {
        }

        #endregion
    }
}
