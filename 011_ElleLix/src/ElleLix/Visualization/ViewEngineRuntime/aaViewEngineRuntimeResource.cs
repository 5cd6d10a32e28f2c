namespace ElleLix.Visualization.ViewEngineRuntime
{
    using System.Resources;
    using System.Reflection;

    /// <summary>
    /// Static-only helper; the private constructor blocks instances.
    /// </summary>
    public class aaViewEngineRuntimeResource
    {
        //
        // Constructors
        private aaViewEngineRuntimeResource()
        {
            
        }
        //
        // Static methods
        public static string GetString(ResourceManager resourceManager, string id)
        {
            // Initialize
            string result = null;

            // Do anything if provided resource manager is not null
            if (resourceManager != null)
            {
                // Uses the current UI culture; a missing key returns null here.
                result = resourceManager.GetString(id);
            }

            // Return an empty string instead of null
            if (result == null)
            {
                // Callers always get a non-null string, even with no manager or key.
                result = string.Empty;
            }

            // Return the result
            return result;
        }

        public static string GetString(string id)
        {
            return GetString(GetStringResourceManager(), id);
        }

        public static ResourceManager GetStringResourceManager()
        {
            // Builds a new manager on every call, so each lookup pays the setup cost. The base
            // name must match the embedded table's name, or every lookup yields empty.
            return new ResourceManager("ViewEngineRuntimeServer.Strings", Assembly.GetExecutingAssembly());
        }
    }
}
