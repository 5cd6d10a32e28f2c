using System;
using System.IO;
using System.Linq;
using melretro.GraphicsBulkImport.ViewModels;
using Xunit;

namespace ElleLix.Tests.Gbi
{
    // 016: the wizard finds its plug-ins beside it by their attributes (the plug-ins themselves
    // are WPF classes and are not created here).
    public class PluginCatalogTests
    {
        private static readonly Guid XamlPlugin = new Guid("CCECB175-387E-4634-8D10-ADF767088A88");
        private static readonly Guid WmfPlugin = new Guid("96A92ED7-6BC6-4C5D-A55B-6A3F6E1F2B55");

        [Fact]
        public void PluginsAreFoundByTheirAttributesInMarkedAssemblies()
        {
            var folder = Path.GetDirectoryName(new Uri(typeof(PluginCatalogTests).Assembly.CodeBase).LocalPath);
            var assemblies = PluginCatalog.LoadPluginAssemblies(folder).ToList();

            Assert.Contains(assemblies, a => a.GetName().Name == "melretro.XamlPlugin");
            Assert.Contains(assemblies, a => a.GetName().Name == "melretro.WMFPlugin");
            Assert.DoesNotContain(assemblies, a => a.GetName().Name == "melretro.GBI.Common");

            // One assembly at a time, the base plug-in's first: under Mono (no WPF) a class whose
            // base class failed to load is left out of the later assembly's types.
            var xaml = PluginCatalog.FindPluginTypes(assemblies.Where(a => a.GetName().Name == "melretro.XamlPlugin"));
            var wmf = PluginCatalog.FindPluginTypes(assemblies.Where(a => a.GetName().Name == "melretro.WMFPlugin"));
            Assert.Equal("melretro.XamlPlugin.Models.XamlPlugin", xaml[XamlPlugin].FullName);
            Assert.Equal("melretro.WMFPlugin.Models.WMFPlugin", Assert.Single(wmf).Value.FullName);
            Assert.Equal(WmfPlugin, wmf.Keys.Single());
        }

        [Fact]
        public void UnmarkedAssembliesAndFilesThatAreNotAssembliesAreSkipped()
        {
            var folder = Path.Combine(Path.GetTempPath(), "gbi-catalog-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                File.WriteAllText(Path.Combine(folder, "notes.dll"), "not an assembly");
                File.Copy(Path.Combine(Path.GetDirectoryName(new Uri(typeof(PluginCatalogTests).Assembly.CodeBase).LocalPath), "ElleLix.Diagnostics.dll"), Path.Combine(folder, "unmarked.dll"));
                Assert.Empty(PluginCatalog.LoadPluginAssemblies(folder));
                Assert.Empty(PluginCatalog.FindPluginTypes(new[] { typeof(PluginCatalogTests).Assembly }));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
