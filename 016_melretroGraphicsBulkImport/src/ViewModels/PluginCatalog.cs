using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using melretro.GBI.Common.Attributes;

namespace melretro.GraphicsBulkImport.ViewModels
{
    /// <summary>
    /// Finds the plug-ins: the classes marked [GBIPlugin] in the assemblies marked
    /// [assembly: GBIAssemblyPlugin] that lie in a folder (the wizard's own).
    /// </summary>
    public static class PluginCatalog
    {
        /// <summary>The plug-in assemblies of the folder; files that are not assemblies are skipped.</summary>
        public static IEnumerable<Assembly> LoadPluginAssemblies(string folder)
        {
            foreach (var file in Directory.GetFiles(folder, "*.dll").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
            {
                Assembly assembly;
                try
                {
                    assembly = Assembly.LoadFrom(file);
                }
                catch (BadImageFormatException)
                {
                    continue;
                }
                if (assembly.GetCustomAttributes(typeof(GBIAssemblyPluginAttribute), false).Length > 0)
                    yield return assembly;
            }
        }

        /// <summary>The concrete classes marked [GBIPlugin], by the Guid each is marked with.</summary>
        public static IDictionary<Guid, Type> FindPluginTypes(IEnumerable<Assembly> assemblies)
        {
            var result = new Dictionary<Guid, Type>();
            foreach (var assembly in assemblies)
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                foreach (var type in types.Where(t => t.IsClass && !t.IsAbstract))
                {
                    var attribute = (GBIPluginAttribute)type.GetCustomAttributes(typeof(GBIPluginAttribute), false).FirstOrDefault();
                    if (attribute != null && !result.ContainsKey(attribute.GuidType))
                        result.Add(attribute.GuidType, type);
                }
            }
            return result;
        }
    }
}
