/*
 * Marker attribute that carries no data and can be applied only to assemblies.
 */
using System;

namespace melretro.GBI.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class GBIAssemblyPluginAttribute : Attribute
    {
        public GBIAssemblyPluginAttribute() { }
    }
}
