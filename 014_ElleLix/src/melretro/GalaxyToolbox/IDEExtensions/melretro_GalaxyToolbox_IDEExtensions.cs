/*
 * Gives typed access to two bitmaps embedded in the IDE extensions' resources, each fetched by
 * name through a ResourceManager that is created on first use and then reused.
 */
using System.Drawing;
using System.Resources;

namespace melretro.GalaxyToolbox.IDEExtensions {
    /// <summary>
    /// The images of the IDE extensions, read from melretro_GalaxyToolbox_IDEExtensions.resx.
    /// </summary>
    internal static class melretro_GalaxyToolbox_IDEExtensions {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new ResourceManager("melretro.GalaxyToolbox.IDEExtensions.melretro_GalaxyToolbox_IDEExtensions", typeof(melretro_GalaxyToolbox_IDEExtensions).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// The object is cast to Bitmap; a name missing from the resources gives null.
        /// </summary>
        internal static Bitmap melretro_16x16 => (Bitmap)ResourceManager.GetObject("melretro_16x16");

        internal static Bitmap unlock_28x28 => (Bitmap)ResourceManager.GetObject("unlock_28x28");
    }
}
