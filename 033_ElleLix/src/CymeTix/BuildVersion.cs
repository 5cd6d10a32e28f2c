/*
 * Holds build and component version details as compile-time string constants in two classes that
 * code outside them cannot instantiate.
 */
namespace CymeTix
{
    internal sealed class Versioning
    {
        public const string Company = "Ixvoto Systems, Inc.";
        public const string Product = "";
        public const string Copyright = "(c) 2013 Ixvoto Systems, Inc.";
        public const string Trademark = "Galleto and ElleLix are trademarks of Ixvoto Systems, Inc.";

        public const string Configuration = "Release";

        public const string BuildNumber = "3804";
        public const string BuildMaintenanceNumber = "0";

        /// <summary>
        /// Const values are copied into referencing code at compile time, so changing one means
        /// rebuilding every assembly that uses it.
        /// </summary>
        private Versioning() { }
    }

    internal sealed class ComponentVersioning 
    {
	    public const string ComponentVersion		= "0035";
	    public const string ComponentMaintenanceVersion	= "0000";
	    public const string ComponentName		= "InTouchViewAppPrimitive";
	
	    private ComponentVersioning() {}
    }
}
