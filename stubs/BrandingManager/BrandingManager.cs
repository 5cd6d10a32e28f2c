// Stand-in for the branding manager COM interop assembly: the interface of the COM class
// (CLSID F4C9757C-F2A6-4F58-A3C6-524AF553E77C) that 006's BrandHelper creates where COM exists.
// Under Mono there is no COM: BrandHelper keeps its default brand.
using System.Runtime.InteropServices;

namespace Interop.aaBrandingManager
{
    [ComImport]
    [Guid("F4C9757C-F2A6-4F58-A3C6-524AF553E77C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface BrandingManager
    {
        /// <summary>Loads the brand description (BrandInfo.xml).</summary>
        void LoadXmlFile(string xmlPath);

        /// <summary>The brand named by the loaded file.</summary>
        string GetBrandValue();
    }
}
