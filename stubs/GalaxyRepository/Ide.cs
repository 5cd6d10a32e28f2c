// Stand-in for the IDE's extensibility, framework and galaxy-browser API (ElleLix.IDE.*) and the
// computer browser of ArchestrA.UI.CommonControls. The IDE is a host program and is not rebuilt:
// these are the service container, the editor-site interfaces and the browser's parameter types
// 012 fills in. The galaxy browser itself is the IDE's window; none is shown here.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ArchestrA.Configuration.GalaxyGraphics;
using ArchestrA.Core;

namespace ElleLix.IDE
{
    /// <summary>The IDE's global services (the container the IDE or a plug-in registers).</summary>
    public static class Services
    {
        public static ElleLix.IDE.Extensibility.IaaServiceProvider ServiceContainer { get; set; }
    }
}

namespace ElleLix.IDE.Extensibility
{
    public interface IaaServiceProvider : IServiceProvider
    {
        ServiceManager Services { get; }
    }

    /// <summary>A service container: services by type.</summary>
    public class ServiceManager : IaaServiceProvider
    {
        private readonly Dictionary<Type, object> m_Services = new Dictionary<Type, object>();

        public void RegisterService(Type type, object service) => m_Services[type] = service;

        public void UnregisterService(Type type) => m_Services.Remove(type);

        public object GetService(Type serviceType) => m_Services.TryGetValue(serviceType, out var s) ? s : null;

        public object this[Type serviceType] => GetService(serviceType);

        public ServiceManager Services => this;

        public void Uninitialize() => m_Services.Clear();

        public void Dispose() => m_Services.Clear();
    }

    public interface IaaGalaxyInfo
    {
        string GalaxyName { get; }
        string GalaxyRepositoryName { get; }
        string LastUsedFolder { get; set; }
        object LoginToken { get; }
        Guid UserId { get; }
        string UserName { get; }
    }

    public interface INamedColorProvider
    {
    }

    public interface IGraphicEditor
    {
    }

    /// <summary>What a graphic editor is handed by its host: the object's attributes and the IDE's services.</summary>
    public interface IGraphicEditorSite
    {
        DialogResult CommitChanges(IGraphicEditor graphicEditor);
        Form EditorForm { get; }
        void Execute(string action, object options);
        object GalaxyBrowser { get; }
        IGalaxyGraphics GalaxyGraphics { get; }
        object GetAttribute(string attribute, string property);
        object GetService(Type serviceType);
        INamedColorProvider NamedColorProvider { get; }
        bool ReadOnly { get; }
        void SetAttribute(string attribute, string property, object val);
        int ApplicationGObjectID { get; }
        string ShapeInfo { get; }
    }

    public interface IaaImageService
    {
    }

    /// <summary>The IDE's image service (image files shared by the graphics of a galaxy).</summary>
    public class aaImageService : IaaImageService, IDisposable
    {
        private aaImageService(IServiceProvider provider)
        {
            Provider = provider;
        }

        public IServiceProvider Provider { get; private set; }

        public static IaaImageService CreateInstance(IServiceProvider provider) => new aaImageService(provider);

        public void Dispose() => Provider = null;
    }

    /// <summary>Paths of the installation a galaxy knows ("PLATFORM_MODULES", "SYSTEM_INSTALL_ROOT").</summary>
    public interface IGalaxyInformation
    {
        string GetPath(string name);
    }
}

namespace ElleLix.IDE.Framework
{
    internal static class FrameworkNamespace { }
}

namespace ElleLix.IDE.GalaxyBrowser.Common
{
    public enum EBrowserExtensionMask { eNoExcludedExtensions = 0, eExcAllOtherExtensions = 1, eExcGAAttributeBrowser = 2 }
    public enum EViewType { Area = 1, Derivation = 2 }
    public enum EDefaultDisplayScope { eTemplateFirst = 1 }
    public enum EBrowseScope { eGalaxyOnly = 1, eBrowseTemplateDefinition = 2 }
    public enum VisualElementField { Category = 1, eCodeType = 2 }
    public enum ComparisonType { Equal = 1 }
    public enum VisualElementCategory { ProgrammaticType = 1 }
    public enum VisualElementType { GraphicContainer = 1 }

    public interface IaaReturnValues
    {
        object[] ReturnValues { get; }
    }

    public interface IGraphicItemReference
    {
        string Reference { get; }
    }

    public interface IVisualElementFilter
    {
        void AddCriteria(VisualElementField field, ComparisonType comparison, string value, bool orWithPrevious);
    }

    public class VisualElementFilters
    {
        public IVisualElementFilter VEFilter { get; set; }
    }

    public interface IGraphicInitializeParams
    {
        string InitialSelection { get; set; }
        bool WantMultiSelection { get; set; }
        int ViewsMask { get; set; }
        EViewType DefaultView { get; set; }
    }

    public class GraphicInitializeParams : IGraphicInitializeParams
    {
        public string InitialSelection { get; set; }
        public bool WantMultiSelection { get; set; }
        public int ViewsMask { get; set; }
        public EViewType DefaultView { get; set; }
    }

    public interface IAttributeInitializeParams
    {
        string InitialSelection { get; set; }
        bool WantMultiSelection { get; set; }
    }

    public class AttributeInitializeParams : IAttributeInitializeParams
    {
        public string InitialSelection { get; set; }
        public bool WantMultiSelection { get; set; }
    }

    public class GraphicCustomFilter
    {
        public VisualElementFilters VEFilters { get; set; }
    }

    public interface IObjectFilter
    {
        string ObjectName { get; set; }
        EDefaultDisplayScope DefaultDisplayScope { get; set; }
        EBrowseScope BrowseScope { get; set; }
    }

    public class ObjectFilter : IObjectFilter
    {
        public string ObjectName { get; set; }
        public EDefaultDisplayScope DefaultDisplayScope { get; set; }
        public EBrowseScope BrowseScope { get; set; }
    }

    public class FilterFields
    {
        public string[] Category { get; set; }
    }

    public interface IAttributeCustomFilter
    {
        string FilterName { get; set; }
        IObjectFilter ObjectFilter { get; set; }
        FilterFields AttrFilter { get; set; }
    }

    public class AttributeCustomFilter : IAttributeCustomFilter
    {
        public string FilterName { get; set; }
        public IObjectFilter ObjectFilter { get; set; }
        public FilterFields AttrFilter { get; set; }
    }

    public interface IBrowserExtensionInfo
    {
        Guid Guid { get; }
    }

    public class BrowserExtensionInfo : IBrowserExtensionInfo
    {
        public BrowserExtensionInfo(Guid guid, object initializeParams, object filter)
        {
            Guid = guid;
            InitializeParams = initializeParams;
            Filter = filter;
        }

        public Guid Guid { get; }
        public object InitializeParams { get; }
        public object Filter { get; }
        public string ExternalAssembly { get; set; }
    }

    public interface IBrowserInitialState
    {
        EBrowserExtensionMask BrowserExtensionMask { get; set; }
        IBrowserExtensionInfo[] IncludedExtensions { get; set; }
        IBrowserExtensionInfo[] ExcludedExtensions { get; set; }
        Guid DefaultExtension { get; set; }
    }

    public class BrowserInitialState : IBrowserInitialState
    {
        public BrowserInitialState()
        {
        }

        public BrowserInitialState(EBrowserExtensionMask mask, IBrowserExtensionInfo[] included, IBrowserExtensionInfo[] excluded, Guid defaultExtension)
        {
            BrowserExtensionMask = mask;
            IncludedExtensions = included;
            ExcludedExtensions = excluded;
            DefaultExtension = defaultExtension;
        }

        public EBrowserExtensionMask BrowserExtensionMask { get; set; }
        public IBrowserExtensionInfo[] IncludedExtensions { get; set; }
        public IBrowserExtensionInfo[] ExcludedExtensions { get; set; }
        public Guid DefaultExtension { get; set; }
    }
}

namespace ElleLix.IDE.GalaxyBrowser.Public
{
    using ElleLix.IDE.GalaxyBrowser.Common;

    /// <summary>The IDE's galaxy browser (a window of the IDE).</summary>
    public interface IGalaxyBrowser
    {
        Guid DefaultGraphicBrowserControlGuid { get; }
        Guid DefaultAttributeBrowserControlGuid { get; }
        IVisualElementFilter CreateVisualElementFilter(out ERRORCODE status, out string message);
        void BrowseGalaxy(IBrowserInitialState initialState, out IaaReturnValues returnValues);
    }

    public static class TagBrowserControl
    {
        public static readonly Guid GUID = new Guid("7d1b9f0e-2d0f-4d6e-9c55-1a0f3c7e8b01");
    }
}

namespace ArchestrA.UI.CommonControls
{
    /// <summary>Picks a computer of the network: here a box to type its name in.</summary>
    public class aaComputerBrowser : Form
    {
        private readonly TextBox m_Name = new TextBox { Dock = DockStyle.Top };

        public aaComputerBrowser()
        {
            Text = "Computer";
            m_Name.Text = Environment.MachineName;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(m_Name);
            Controls.Add(ok);
            AcceptButton = ok;
            ClientSize = new System.Drawing.Size(240, 60);
        }

        public string SelComputer => m_Name.Text;
    }
}
