// Stand-in for the IDE's symbol container (ElleLix.Visualization.GraphicLibrary.aaSymbolGraphicContainer)
// and the services around it (container host, package support, expression compiler, wizard options).
// The container records the Add* calls as elements; Save writes them as XML, Load reads the names back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ElleLix.Visualization.GraphicLibrary;

namespace ElleLix.Visualization.GraphicLibrary
{
    using ElleLix.Visualization.GraphicLibraryInternal;

    public class aaSymbolInfo
    {
        public string OwningAutomationObjectName { get; set; }
        public string Tagname { get; set; }
        public string HierarchicalName { get; set; }
        public string ContainedName { get; set; }
    }

    public class aaVisualElementReference
    {
        public aaVisualElementReference(string reference, string owner)
        {
            Reference = reference;
            Owner = owner;
        }

        public string Reference { get; }
        public string Owner { get; }
    }

    public class aaSharedAmbientData : IDisposable
    {
        public int DefaultLocaleId { get; } = CultureInfo.CurrentUICulture.LCID;
        public int CurrentLocaleId { get; set; }
        public void Dispose() { }
    }

    /// <summary>Compiles a symbol's scripts and expressions (nothing to compile in what the importer adds).</summary>
    public class aaExpressionClientScriptCompiler : IDisposable
    {
        public aaExpressionClientScriptCompiler(string releasePath, string debugPath, string resourcePath)
        {
            ReleasePath = releasePath;
            DebugPath = debugPath;
            ResourcePath = resourcePath;
        }

        public string ReleasePath { get; }
        public string DebugPath { get; }
        public string ResourcePath { get; }
        public void Dispose() { }
    }

    /// <summary>What compiling a symbol yields: referenced attributes, libraries, errors, animations.</summary>
    public class aaCompiledData
    {
        public aaCompiledData(bool collect) { }
        public ArrayList Attributes { get; } = new ArrayList();
        public ArrayList Libraries { get; } = new ArrayList();
        public ArrayList Errors { get; } = new ArrayList();
        public ArrayList ShowDisplayAnimations { get; } = new ArrayList();
        public ArrayList ShowSymbolAnimations { get; } = new ArrayList();
    }

    public static class aaPackageSupport
    {
        public const string SymbolTypeName = "Symbol";
        public const string DisplayTypeName = "Display";
        public static bool IsRelativeVisualElementReference(string reference) => reference != null && reference.StartsWith("me.", StringComparison.OrdinalIgnoreCase);
        public static bool IsRelativeReference(string reference) => reference != null && reference.StartsWith("me.", StringComparison.OrdinalIgnoreCase);
    }

    public static class aaGlobalGraphicData
    {
        public static IDisposable NamedStyleCollectionInfo { get; set; }
        public static IDisposable QualityStatusInfo { get; set; }
    }

    /// <summary>The container of one symbol.</summary>
    public class aaSymbolGraphicContainer : aaGraphicContainer
    {
        public bool m_bCheckCpNumicScopeName = true;

        public aaSymbolGraphicContainer(aaGraphicContainerHost host, object parent, aaDesignMode designMode, aaInitializationMode mode, aaSharedAmbientData sharedAmbientData)
            : base("symbol")
        {
            GraphicContainerHost = host;
            SharedAmbientData = sharedAmbientData;
            LocaleID = sharedAmbientData?.CurrentLocaleId ?? 0;
            PrimaryLocaleID = sharedAmbientData?.DefaultLocaleId ?? 0;
        }

        public aaGraphicContainerHost GraphicContainerHost { get; }
        public aaSharedAmbientData SharedAmbientData { get; }
        public aaHostingAssembly HostingAssembly { get; set; }
        public string OwningObjectTagname { get; set; }
        public string VisualElementReference { get; set; }
        public string HierarchicalName => SymbolInfo?.HierarchicalName;
        public aaSymbolInfo SymbolInfo { get; set; }
        public aaVisualElementReference[] EmbeddedVisualElementsIdMap { get; set; }
        public List<int> Locales { get; } = new List<int>();
        public int LocaleID { get; set; }
        public int PrimaryLocaleID { get; }
        public aaExpressionClientScriptCompiler ExpressionClientScriptCompiler { get; set; }
        public ArrayList RelativeVisualElementReferences { get; set; }
        public ArrayList RelativeAttributeReferences { get; set; }
        public bool IsModified { get; set; }
        public PointF AbsoluteAnchor { get; set; }

        T Added<T>(T element) where T : aaGraphicElement
        {
            IsModified = true;
            return Add(element);
        }

        public aaLine AddLine(PointF start, PointF end) => Added(new aaLine(start, end));
        public aaLine AddHVLine(PointF start, PointF end) => Added(new aaLine(start, end));
        public aaPolyLine AddPolyLine(PointF[] points) => Added(new aaPolyLine("polyline", points));
        public aaPolyLine AddPolyLine(IEnumerable<PointF> points) => Added(new aaPolyLine("polyline", points.ToArray()));
        public aaPolygon AddPolygon(PointF[] points) => Added(new aaPolygon(points));

        public aaPath AddPath(IEnumerable<aaGraphicElement> parts)
        {
            var list = parts.ToList();
            foreach (var p in list)
                RemoveGraphicElement(p);
            return Added(new aaPath(list));
        }

        public aaText AddText(float x, float y, float width, float height) => Added(new aaText { X = x, Y = y, Width = width, Height = height });
        public aaGraphicElement AddRectangle(float x, float y, float width, float height) => Added(new aaGraphicElement("rectangle") { X = x, Y = y, Width = width, Height = height });
        public aaGraphicElement AddEllipse(float x, float y, float width, float height) => Added(new aaGraphicElement("ellipse") { X = x, Y = y, Width = width, Height = height });
        public aaImage AddImage(float x, float y, float width, float height, Image image) => Added(new aaImage(image) { X = x, Y = y, Width = width, Height = height });
        public aaEmbeddedSymbol AddEmbeddedSymbol(float x, float y, string symbol) => Added(new aaEmbeddedSymbol(symbol) { X = x, Y = y });

        /// <summary>Moves the given elements into a new group; bounds are the union of theirs.</summary>
        public aaGroup AddGroup(IEnumerable<aaGraphicElement> elements, int index)
        {
            var list = elements.ToList();
            var group = Added(new aaGroup());
            foreach (var e in list)
            {
                RemoveGraphicElement(e);
                e.ParentContainer = group;
                group.Take(e);
            }
            if (list.Count > 0)
            {
                group.X = list.Min(e => e.X);
                group.Y = list.Min(e => e.Y);
                group.Width = list.Max(e => e.X + e.Width) - group.X;
                group.Height = list.Max(e => e.Y + e.Height) - group.Y;
            }
            return group;
        }

        /// <summary>Moves an element (a group: its elements) out of the group it is in, to the top of the symbol.</summary>
        public void AddElementsFromOtherContainer(aaGraphicElement other, string name)
        {
            var moved = other is aaGroup g ? g.ToList() : new List<aaGraphicElement> { other };
            RemoveGraphicElement(other);
            foreach (var e in moved)
            {
                e.ParentContainer = this;
                m_Elements.Add(e);
            }
        }

        public void GetEmbeddedVisualElements(ArrayList elements)
        {
            foreach (var e in AllElements().Where(e => e is aaEmbeddedSymbol || e is aaEmbeddedClientControl))
                elements.Add(e);
        }

        public void CompileAll(aaExpressionClientScriptCompiler compiler, string name, aaCompiledData data)
        {
            foreach (var a in AllElements().SelectMany(e => e.Animations).OfType<aaValueDisplayAnimation>())
                foreach (var x in a.Expressions.Where(x => !string.IsNullOrEmpty(x.Expression)))
                    if (!CustomProperties.Contains(x.Expression))
                        data.Attributes.Add(x.Expression);
        }

        /// <summary>The record of the symbol as XML.</summary>
        public void Save(Stream stream)
        {
            var root = ToXml();
            root.Save(stream);
            IsModified = false;
        }

        /// <summary>Reads a saved record: the element names and kinds come back as plain elements.</summary>
        public void Load(Stream stream)
        {
            var root = XDocument.Load(stream).Root;
            foreach (var e in root.Elements().Where(e => e.Attribute("name") != null))
            {
                var element = new aaGraphicElement(e.Name.LocalName)
                {
                    X = (float?)e.Attribute("x") ?? 0, Y = (float?)e.Attribute("y") ?? 0,
                    Width = (float?)e.Attribute("width") ?? 0, Height = (float?)e.Attribute("height") ?? 0
                };
                element.ParentContainer = this;
                element.Name = (string)e.Attribute("name");
                m_Elements.Add(element);
            }
            foreach (var p in root.Elements("property"))
                CustomProperties.Add(new aaGraphicAttribute(GraphicAttributeMgr) { Name = (string)p.Attribute("name") });
        }

        /// <summary>A small PNG of the element bounds.</summary>
        public byte[] GetThumbnail()
        {
            using (var bmp = new Bitmap(64, 64))
            {
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    var all = AllElements().ToList();
                    if (all.Count > 0)
                    {
                        var w = Math.Max(1f, all.Max(e => e.X + e.Width));
                        var h = Math.Max(1f, all.Max(e => e.Y + e.Height));
                        var s = 63f / Math.Max(w, h);
                        foreach (var e in all)
                            g.DrawRectangle(Pens.Black, e.X * s, e.Y * s, Math.Max(1f, e.Width * s), Math.Max(1f, e.Height * s));
                    }
                }
                using (var ms = new MemoryStream())
                {
                    bmp.Save(ms, ImageFormat.Png);
                    return ms.ToArray();
                }
            }
        }
    }
}

namespace ElleLix.Visualization.GraphicLibrary
{
    public partial class aaGroup
    {
        internal void Take(aaGraphicElement element) => m_Elements.Add(element);
    }
}

namespace ElleLix.Visualization.GraphicLibraryInternal
{
    using ElleLix.IDE.Extensibility;

    /// <summary>The services of one open symbol, by type.</summary>
    public class aaServiceManager : IDisposable
    {
        private readonly ServiceManager m_Services = new ServiceManager();
        public aaServiceManager Services => this;
        public object this[Type serviceType] => m_Services.GetService(serviceType);
        public void RegisterService(Type type, object service) => m_Services.RegisterService(type, service);
        public void UnregisterService(Type type) => m_Services.UnregisterService(type);
        public void Dispose() => m_Services.Uninitialize();
    }

    /// <summary>Hosts a symbol container: the services its elements reach.</summary>
    public class aaGraphicContainerHost : IDisposable
    {
        public aaGraphicContainerHost(aaServiceManager services)
        {
            Services = services;
        }

        public aaServiceManager Services { get; private set; }
        public aaVisualElementReference[] EmbeddedElements { get; private set; }
        public void Initialize(aaVisualElementReference[] embedded, bool design) => EmbeddedElements = embedded;
        public object GetNamedStyleCollectionTable() => null;
        public void Dispose() => Services = null;
    }

    public interface IaaGalaxyConfiguration { }
    public interface IaaGalaxyGraphics { }

    public class aaArchestrAConfigurationProxy : IaaGalaxyConfiguration
    {
        public aaArchestrAConfigurationProxy(ArchestrA.Configuration.IGalaxyConfiguration configuration)
        {
            Configuration = configuration;
        }

        public ArchestrA.Configuration.IGalaxyConfiguration Configuration { get; }
    }

    public class aaArchestrAGalaxyGraphicsProxy : IaaGalaxyGraphics
    {
        public aaArchestrAGalaxyGraphicsProxy(ArchestrA.Configuration.GalaxyGraphics.IGalaxyGraphics graphics)
        {
            Graphics = graphics;
        }

        public ArchestrA.Configuration.GalaxyGraphics.IGalaxyGraphics Graphics { get; }
    }
}

namespace ElleLix.Visualization.WizardOptions
{
    /// <summary>A wizard option of a symbol (a choice or a True/False option).</summary>
    public class aaWizardOption
    {
        public string Name { get; set; }
        public string HierarchicalName { get; set; }
        public bool DefaultValueForOption { get; set; }
        public aaWizardOption DefaultValueForChoiceGroup { get; set; }
        public List<aaWizardOption> ChildNodes { get; } = new List<aaWizardOption>();
        public bool HasChildNodes => ChildNodes.Count > 0;
    }

    public class aaWizardOptionProperties : Dictionary<string, string>
    {
        public bool IsEmpty => Count == 0;
    }

    public class aaGraphicWizardManager
    {
        public List<aaWizardOption> WizardOptionsList { get; } = new List<aaWizardOption>();
        public aaWizardOptionProperties WizardOptionProperties { get; } = new aaWizardOptionProperties();
    }
}

namespace ElleLix.Visualization.GraphicEditor
{
    internal static class GraphicEditorNamespace { }
}

namespace ElleLix.Visualization.GalaxyProxy
{
    /// <summary>What the attribute browser of a symbol is started with.</summary>
    public class aaElementBrowserControlInitialization
    {
        public aaElementBrowserControlInitialization(ElleLix.Visualization.GraphicLibrary.aaSymbolGraphicContainer container, string reference, string filter,
            ElleLix.Visualization.GraphicLibrary.aaCompileContext context, ElleLix.Visualization.GraphicLibrary.aaElementBrowserDisplayType displayType, bool multiSelect)
        {
            Container = container;
            Reference = reference;
        }

        public ElleLix.Visualization.GraphicLibrary.aaSymbolGraphicContainer Container { get; }
        public string Reference { get; }
    }

    public static class aaElementBrowserControl
    {
        public static readonly Guid GUID = new Guid("0f1d6a52-3c0e-4b9f-8a55-2b7c1e9d4a02");
    }

    public class aaGalaxyBrowserInitialization
    {
    }
}

namespace ElleLix.Visualization.AnimationEditor
{
    internal static class AnimationEditorNamespace { }
}
