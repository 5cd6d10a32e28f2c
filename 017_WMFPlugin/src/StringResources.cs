using System.Resources;

/// <summary>
/// The WMF plug-in's strings (StringResources.resx beside this file).
/// </summary>
internal partial class StringResources
{
    internal static ResourceManager ResourceManager
    {
        get { return resourceMan ?? (resourceMan = new ResourceManager("StringResources", typeof(StringResources).Assembly)); }
    }

    /// <summary>The open-file dialog's filter: Windows metafiles.</summary>
    internal static string OpenDialogFilter => ResourceManager.GetString("OpenDialogFilter", resourceCulture);

    /// <summary>The plug-in's key and name.</summary>
    internal static string GetKey()
    {
        return ResourceManager.GetString("Key", resourceCulture);
    }
}
