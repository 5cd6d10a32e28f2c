namespace melretro.XamlPlugin.Resources
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// The plug-in's images (Images.resx beside this file; XamlSource.png is a blank placeholder).
    /// </summary>
    internal class Images
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new ResourceManager("melretro.XamlPlugin.Resources.Images", typeof(Images).Assembly)); }
        }

        internal static Bitmap XamlSource => (Bitmap)ResourceManager.GetObject("XamlSource");
    }
}
