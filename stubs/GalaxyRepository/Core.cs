// Stand-in for the platform types the repository calls use (ArchestrA.Core: error codes and the
// attribute value bag handed to object creation) and for the repository's graphics interfaces
// (ArchestrA.Configuration.GalaxyGraphics): visual element references over the folder store.
using System;
using System.Collections.Generic;
using System.Linq;
using ArchestrA.Configuration;

namespace ArchestrA.Core
{
    public enum ERRORCODE { SUCCESS = 0, FAILURE = 1, LICENSE_EXPIRED = 2, LICENSE_NOT_FOUND = 3 }

    /// <summary>A bag of named values handed to the repository with an object edit.</summary>
    public class MxValueClass
    {
        private readonly Dictionary<string, object> m_Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public void PutAttributeString(string name, string value) => m_Values[name] = value;

        public bool Has(string name) => m_Values.ContainsKey(name);
    }
}

namespace ArchestrA.Configuration.GalaxyGraphics
{
    using ArchestrA.Core;

    public interface IVisualElementReference
    {
        string Type { get; set; }
        string Name { get; set; }
        string ContextObject { get; set; }
    }

    public interface IVisualElementData
    {
        byte[] GetThumbnail();
    }

    public interface IGalaxyGraphics : IDisposable
    {
        IVisualElementReference CreateVisualElementReference();
        IVisualElementData[] GetVisualElementData(IVisualElementReference[] references, bool a, bool b, bool c, out ERRORCODE status, out string message);
        VisualElementUsageStatus IsVisualElementBeingReferenced(IVisualElementReference reference);
    }

    public class VisualElementReference : IVisualElementReference
    {
        public string Type { get; set; }
        public string Name { get; set; }
        public string ContextObject { get; set; }
    }

    public class VisualElementData : IVisualElementData
    {
        private readonly byte[] m_Thumbnail;

        public VisualElementData(byte[] thumbnail)
        {
            m_Thumbnail = thumbnail;
        }

        public byte[] GetThumbnail() => m_Thumbnail;
    }

    /// <summary>
    /// The galaxy's graphics: standalone symbols by name, or a template's graphics ("ContextObject"
    /// the template, "Name" its graphic) kept in the template's "Graphics" list attribute.
    /// </summary>
    public class GalaxyGraphicsStore : IGalaxyGraphics
    {
        private readonly GalaxyStore m_Store;

        public GalaxyGraphicsStore(GalaxyStore store)
        {
            m_Store = store;
        }

        public IVisualElementReference CreateVisualElementReference() => new VisualElementReference();

        GObjectInfo Resolve(IVisualElementReference reference)
        {
            if (string.IsNullOrEmpty(reference.ContextObject))
                return m_Store.Find(reference.Name, Namespace.AsbSymbolTreeless);
            return m_Store.Find(reference.ContextObject, Namespace.aaNAMESPACE_TEMPLATE);
        }

        public IVisualElementData[] GetVisualElementData(IVisualElementReference[] references, bool a, bool b, bool c, out ERRORCODE status, out string message)
        {
            status = ERRORCODE.SUCCESS;
            message = string.Empty;
            return references.Select(Resolve).Where(o => o != null)
                .Select(o => (IVisualElementData)new VisualElementData(GalaxyStore.GetAttribute(o, "Thumbnail") as byte[])).ToArray();
        }

        public VisualElementUsageStatus IsVisualElementBeingReferenced(IVisualElementReference reference)
        {
            var owner = Resolve(reference);
            if (owner == null)
                return VisualElementUsageStatus.Unused;
            if (string.IsNullOrEmpty(reference.ContextObject))
                return VisualElementUsageStatus.Used;
            var name = reference.Name ?? string.Empty;
            var graphic = name.StartsWith(owner.TagName + ".", StringComparison.OrdinalIgnoreCase) ? name.Substring(owner.TagName.Length + 1) : name;
            var graphics = GalaxyStore.GetAttribute(owner, "Graphics") as string[] ?? new string[0];
            return graphics.Contains(graphic, StringComparer.OrdinalIgnoreCase) ? VisualElementUsageStatus.Used : VisualElementUsageStatus.Unused;
        }

        public void Dispose()
        {
        }
    }
}
