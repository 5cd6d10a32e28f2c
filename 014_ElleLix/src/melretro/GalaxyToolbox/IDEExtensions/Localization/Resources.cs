/*
 * Gives typed access to the snap-in's label strings: each property passes its own key to Get,
 * which asks a lazily created ResourceManager for that string in Culture.
 */
using System.Globalization;
using System.Resources;

namespace melretro.GalaxyToolbox.IDEExtensions.Localization {
    /// <summary>
    /// The snap-in's strings, read from Resources.resx for the current UI culture.
    /// </summary>
    public static class Resources {
        private static ResourceManager resourceMan;

        public static ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    // Created on first use and kept for every later lookup; the base name has to
                    // match the embedded resource's name, or lookups throw
                    // MissingManifestResourceException.
                    resourceMan = new ResourceManager("melretro.GalaxyToolbox.IDEExtensions.Localization.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Null leaves the choice to the thread's current UI culture; a value set here applies to
        /// every property below.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// Each property read looks its key up again; a key missing from the resources gives null
        /// rather than an exception.
        /// </summary>
        private static string Get(string key) => ResourceManager.GetString(key, Culture);

        public static string lblContext => Get("lblContext");
        public static string lblStatusFilter => Get("lblStatusFilter");
        public static string lblVersion => Get("lblVersion");
        public static string lblwarningBeta => Get("lblwarningBeta");
        public static string lblMaxDisplayed => Get("lblMaxDisplayed");
        public static string lblComponentDisabled => Get("lblComponentDisabled");
        public static string lblAutomation => Get("lblAutomation");
        public static string lblGraphicToolbox => Get("lblGraphicToolbox");
        public static string lblCheckedOut => Get("lblCheckedOut");
        public static string lblHasWarning => Get("lblHasWarning");
        public static string lblHasError => Get("lblHasError");
        public static string lblUndeployed => Get("lblUndeployed");
        public static string lblPendingChanges => Get("lblPendingChanges");
    }
}
