/*
 * Exposes the plug-in's icon bitmap, fetched by name from the embedded image resources.
 */
namespace melretro.AutoCadPlugin
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// The plug-in's images (Resources/Images.resx; AutodeskAutocadIcon.png is a blank placeholder).
    /// </summary>
    internal class Images
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            // The manager is built on first use and then reused, so later reads skip the
            // constructor.
            get { return resourceMan ?? (resourceMan = new ResourceManager("melretro.AutoCadPlugin.Resources.Images", typeof(Images).Assembly)); }
        }

        internal static Bitmap AutodeskAutocadIcon => (Bitmap)ResourceManager.GetObject("AutodeskAutocadIcon");
    }
}
