namespace CymeTix
{
    //  Generated from Build Configuration XML file


    //  Type declaration

    internal sealed class ComponentVersioning
    {
        /// <summary>
        /// Version strings are kept as fixed-width zero-padded text, not numbers.
        /// </summary>
        public const string ComponentVersion = "0029";

        //  Public const declarations

        public const string ComponentMaintenanceVersion = "0000";
        public const string ComponentName                = "ScriptPrimitive";

        /// <summary>
        /// Private constructor so the class only serves as a holder for constants and is never
        /// instantiated.
        /// </summary>
        private ComponentVersioning()
        {
        }
    };  //  Class ComponentVersioning

}   //  Namespace CymeTix
