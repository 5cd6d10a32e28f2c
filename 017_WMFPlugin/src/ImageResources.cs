using System.Drawing;
using System.Resources;

/// <summary>
/// The WMF plug-in's images (ImageResources.resx beside this file; WMFPlugin.png is a blank placeholder).
/// </summary>
internal partial class ImageResources
{
    internal static ResourceManager ResourceManager
    {
        get { return resourceMan ?? (resourceMan = new ResourceManager("ImageResources", typeof(ImageResources).Assembly)); }
    }

    /// <summary>The icon the wizard shows for the plug-in.</summary>
    internal static Bitmap GetPluginImage()
    {
        return (Bitmap)ResourceManager.GetObject("WMFPlugin", resourceCulture);
    }
}
