// Stand-in for the configuration repository (the "galaxy repository" host program and its package
// manager / login server COM classes, ArchestrA.Configuration*). The real repository is a database
// service behind COM; here each galaxy is a folder of plain files:
//
//   <root>/<galaxy>/objects/<id>.xml   one object or symbol: <object id= tagname= namespace= category=
//                                      derivedFrom= folderId= checkedOut=> with <attribute name= type= >
//   <root>/<galaxy>/folders-<type>.txt one folder path a line, its id is the line number
//
// <root> is the GALAXY_REPOSITORY environment variable, else <temp>/GalaxyRepository. Any node name is
// this machine. The licence check (AcquireLicense) always refuses: there is no licence server here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ArchestrA.Configuration.GalaxyGraphics;
using ArchestrA.Core;
using ArchestrA.Security;

namespace ArchestrA.Configuration
{
    public enum Namespace { aaNAMESPACE_TEMPLATE = 1, aaNAMESPACE_INSTANCE = 2, AsbSymbolTreeless = 7 }

    public enum EACTION { CREATE = 1, DERIVE = 2 }

    public enum EDIT_OBJECT_RESULT { RESULT_SUCCESS = 0, RESULT_ALREADY_EXISTS = 1, RESULT_FAILED = 2 }

    /// <summary>Categories below aaCNT_DOI_RESERVED_CATEGORIES are the platform's own object types.</summary>
    public enum EArchestrACategory { aaCNT_PRIMITIVE = 1, aaCNT_DOI_RESERVED_CATEGORIES = 10, aaCNT_USER_DEFINED = 13, aaCNT_SYMBOL = 24 }

    public enum FolderType { SymbolFolderType = 1, GObjectFolderType = 2 }

    public enum EPackageOperationModes { DisablePackageManager = 1 }


    public enum VisualElementUsageStatus { Unused = 0, Used = 1 }

    /// <summary>One object (template, instance or symbol) of the repository.</summary>
    public interface IGObjectInfo
    {
        int Id { get; }
        string TagName { get; }
        int FolderId { get; }
        int DerivedFromObjectID { get; }
        bool IsCheckedOut { get; }
        EArchestrACategory CategoryId { get; }
        string CategoryDisplayName { get; }
    }

    public interface IFolderTree
    {
        int GetFolderId(string path, out ERRORCODE status, out string message);
        void AddPath(string path, out string message);
        string GetPath(int folderId);
    }

    public interface IObjectCache
    {
        void GetCachedObject(string name, out object cached);
        void RemoveCachedObject(string name);
    }

    public interface IExternalBrowser
    {
        void UnInitialize();
    }

    public interface IBrowserSupport
    {
        object GetGalaxyGraphics();
    }

    public interface IGalaxyConfiguration
    {
        IGObjectInfo GetGObjectInfoFromName(string tagname, Namespace objectNamespace);
        IGObjectInfo GetGObjectInfoFromID(ref int id);
        int GetIDFromObjectName(Namespace objectNamespace, string tagname);
        int EditCategoryObject(string folderName, string tagname, string category, EACTION action, MxValueClass attributes, out string output);
        void DeleteObjects(int[] ids, int options, OperationStatus status);
        void ValidateObjects(int[] ids, int options, OperationStatus status);
        object GetGalaxyGraphics();
        object GetGalaxyProxy();
    }

    /// <summary>The outcome of a repository operation.</summary>
    public class OperationStatus
    {
        public ERRORCODE ErrorCode { get; set; } = ERRORCODE.SUCCESS;
        public string ErrorMessage { get; set; } = string.Empty;
        public ArchestrA.Configuration.Internal.EPACKAGEOPERATIONSTATUS Status { get; set; }
    }

    /// <summary>An operation status that a host would show as progress.</summary>
    public class OperationStatusNotify : OperationStatus
    {
        public string Name { get; set; }
        public string ProgressString { get; set; }
        public string FailureString { get; set; }
        public string CompleteString { get; set; }
        public object Services { get; set; }
        public bool ShowProgress { get; set; }
    }

    public class CallbackArgs : EventArgs
    {
        public int Id { get; set; }
    }

    /// <summary>The galaxies of this machine: folders under the repository root.</summary>
    public static class RepositoryStore
    {
        public static string Root
        {
            get
            {
                var root = Environment.GetEnvironmentVariable("GALAXY_REPOSITORY");
                return string.IsNullOrEmpty(root) ? Path.Combine(Path.GetTempPath(), "GalaxyRepository") : root;
            }
        }

        public static string[] ListGalaxies()
        {
            return Directory.Exists(Root) ? Directory.GetDirectories(Root).Select(Path.GetFileName).OrderBy(n => n).ToArray() : new string[0];
        }
    }

    /// <summary>One object file of a galaxy.</summary>
    public class GObjectInfo : IGObjectInfo
    {
        internal GObjectInfo(GalaxyStore store, XElement element)
        {
            Store = store;
            Element = element;
        }

        internal GalaxyStore Store { get; }
        internal XElement Element { get; }
        public int Id => (int)Element.Attribute("id");
        public string TagName => (string)Element.Attribute("tagname");
        public Namespace Namespace => (Namespace)Enum.Parse(typeof(Namespace), (string)Element.Attribute("namespace"));
        public string Category => (string)Element.Attribute("category") ?? string.Empty;
        public int FolderId => (int?)Element.Attribute("folderId") ?? 0;
        public int DerivedFromObjectID => (int?)Element.Attribute("derivedFrom") ?? 0;
        public bool IsCheckedOut => (bool?)Element.Attribute("checkedOut") ?? false;
        public EArchestrACategory CategoryId => Category.StartsWith("$") && !Store.Exists(Category) ? EArchestrACategory.aaCNT_PRIMITIVE
            : Namespace == Namespace.AsbSymbolTreeless ? EArchestrACategory.aaCNT_SYMBOL : EArchestrACategory.aaCNT_USER_DEFINED;
        public string CategoryDisplayName => CategoryId.ToString();
    }

    /// <summary>The files of one galaxy.</summary>
    public class GalaxyStore
    {
        public GalaxyStore(string folder)
        {
            Folder = folder;
            Directory.CreateDirectory(ObjectsFolder);
        }

        public string Folder { get; }
        string ObjectsFolder => Path.Combine(Folder, "objects");

        public IEnumerable<GObjectInfo> Objects =>
            Directory.GetFiles(ObjectsFolder, "*.xml").Select(f => new GObjectInfo(this, XDocument.Load(f).Root));

        public GObjectInfo Find(string tagname, Namespace objectNamespace) =>
            tagname == null ? null : Objects.FirstOrDefault(o => o.Namespace == objectNamespace && string.Equals(o.TagName, tagname, StringComparison.OrdinalIgnoreCase));

        public bool Exists(string tagname) => Objects.Any(o => string.Equals(o.TagName, tagname, StringComparison.OrdinalIgnoreCase));

        public GObjectInfo Find(int id)
        {
            var file = Path.Combine(ObjectsFolder, id.ToString(CultureInfo.InvariantCulture) + ".xml");
            return File.Exists(file) ? new GObjectInfo(this, XDocument.Load(file).Root) : null;
        }

        public GObjectInfo Add(string tagname, Namespace objectNamespace, string category, int derivedFrom, int folderId)
        {
            var id = Objects.Select(o => o.Id).DefaultIfEmpty(0).Max() + 1;
            var element = new XElement("object", new XAttribute("id", id), new XAttribute("tagname", tagname),
                new XAttribute("namespace", objectNamespace), new XAttribute("category", category ?? string.Empty),
                new XAttribute("derivedFrom", derivedFrom), new XAttribute("folderId", folderId), new XAttribute("checkedOut", false));
            var info = new GObjectInfo(this, element);
            Save(info);
            return info;
        }

        public void Save(GObjectInfo info) => info.Element.Save(Path.Combine(ObjectsFolder, info.Id.ToString(CultureInfo.InvariantCulture) + ".xml"));

        public void Delete(int id) => File.Delete(Path.Combine(ObjectsFolder, id.ToString(CultureInfo.InvariantCulture) + ".xml"));

        /// <summary>An attribute value of an object (string, number, bool, byte[] or string[]), null when absent.</summary>
        public static object GetAttribute(GObjectInfo info, string name)
        {
            var a = info.Element.Elements("attribute").FirstOrDefault(e => string.Equals((string)e.Attribute("name"), name, StringComparison.OrdinalIgnoreCase));
            if (a == null)
                return null;
            switch ((string)a.Attribute("type"))
            {
                case "bytes": return Convert.FromBase64String(a.Value);
                case "array": return a.Elements("item").Select(i => i.Value).ToArray();
                case "int": return int.Parse(a.Value, CultureInfo.InvariantCulture);
                case "double": return double.Parse(a.Value, CultureInfo.InvariantCulture);
                case "bool": return bool.Parse(a.Value);
                default: return a.Value;
            }
        }

        public static void SetAttribute(GObjectInfo info, string name, object value)
        {
            info.Element.Elements("attribute").Where(e => string.Equals((string)e.Attribute("name"), name, StringComparison.OrdinalIgnoreCase)).Remove();
            var a = new XElement("attribute", new XAttribute("name", name));
            switch (value)
            {
                case byte[] bytes: a.Add(new XAttribute("type", "bytes"), Convert.ToBase64String(bytes)); break;
                case Array array: a.Add(new XAttribute("type", "array"), array.Cast<object>().Select(i => new XElement("item", Convert.ToString(i, CultureInfo.InvariantCulture)))); break;
                case int i: a.Add(new XAttribute("type", "int"), i); break;
                case double d: a.Add(new XAttribute("type", "double"), d); break;
                case bool b: a.Add(new XAttribute("type", "bool"), b); break;
                default: a.Add(new XAttribute("type", "string"), Convert.ToString(value, CultureInfo.InvariantCulture)); break;
            }
            info.Element.Add(a);
        }
    }

    /// <summary>A folder tree of a galaxy: one path a line, ids are line numbers (1-based).</summary>
    public class FolderTree : IFolderTree, IDisposable
    {
        private readonly string m_File;

        public FolderTree(string file)
        {
            m_File = file;
        }

        List<string> Paths => File.Exists(m_File) ? File.ReadAllLines(m_File).ToList() : new List<string>();

        public int GetFolderId(string path, out ERRORCODE status, out string message)
        {
            var index = Paths.FindIndex(p => string.Equals(p, path, StringComparison.OrdinalIgnoreCase));
            status = index < 0 ? ERRORCODE.FAILURE : ERRORCODE.SUCCESS;
            message = index < 0 ? "Folder not found: " + path : string.Empty;
            return index + 1;
        }

        /// <summary>Adds the path and each of its parents ("A\B\C" adds A, A\B and A\B\C).</summary>
        public void AddPath(string path, out string message)
        {
            var paths = Paths;
            var parts = path.Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
            for (var i = 1; i <= parts.Length; i++)
            {
                var sub = string.Join("\\", parts, 0, i);
                if (!paths.Any(p => string.Equals(p, sub, StringComparison.OrdinalIgnoreCase)))
                    paths.Add(sub);
            }
            File.WriteAllLines(m_File, paths);
            message = string.Empty;
        }

        public string GetPath(int folderId)
        {
            var paths = Paths;
            return folderId > 0 && folderId <= paths.Count ? paths[folderId - 1] : string.Empty;
        }

        public void Dispose()
        {
        }
    }
}

namespace ArchestrA.Configuration.Internal
{
    public enum EPACKAGEOPERATIONSTATUS { EPACKAGEOPERATIONSTATUS_Succeeded = 0, EPACKAGEOPERATIONSTATUS_Failed = 1 }

    public interface IGalaxyManager
    {
        void ConnectToGRNode(string nodeName, out EPACKAGEOPERATIONSTATUS status, out string message);
        string[] ListGalaxies();
    }

    /// <summary>Sets the locale the repository calls run under.</summary>
    public class ProcessLocaleClass
    {
        public int Locale { get; private set; }

        public void SetDefaultLocale(int lcid)
        {
            Locale = lcid;
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo(lcid);
        }
    }

    /// <summary>The repository's package manager over the folder store (see the top of this file).</summary>
    public class PackageManagerClass : IGalaxyConfiguration, IGalaxyManager, IObjectCache, IBrowserSupport
    {
        private GalaxyStore m_Store;
        private string m_Node;
        private readonly Dictionary<string, object> m_Cache = new Dictionary<string, object>();
        private GalaxyGraphicsStore m_Graphics;

        public event EventHandler<CallbackArgs> ConfigSystemEvent;

        /// <summary>The licence check: there is no licence server here, so it always refuses.</summary>
        public void AcquireLicense(out ERRORCODE result, out string message)
        {
            result = ERRORCODE.LICENSE_EXPIRED;
            message = "No licence is available for the configuration repository on this machine.";
        }

        public void ConnectToGRNode(string nodeName, out EPACKAGEOPERATIONSTATUS status, out string message)
        {
            m_Node = nodeName;
            status = EPACKAGEOPERATIONSTATUS.EPACKAGEOPERATIONSTATUS_Succeeded;
            message = string.Empty;
        }

        public string[] ListGalaxies() => RepositoryStore.ListGalaxies();

        /// <summary>Opens the galaxy's folder; the token must come from LoginServerClass.DoLogin for it.</summary>
        public void Login(string galaxyName, string nodeName, ISecurityToken token, EPackageOperationModes mode)
        {
            if (!(token is SecurityToken t) || !string.Equals(t.GalaxyName, galaxyName, StringComparison.OrdinalIgnoreCase))
                throw new UnauthorizedAccessException("Not logged in to galaxy " + galaxyName);
            m_Node = nodeName;
            m_Store = new GalaxyStore(Path.Combine(RepositoryStore.Root, galaxyName));
            m_Graphics = new GalaxyGraphicsStore(m_Store);
        }

        public GalaxyStore Store => m_Store ?? throw new InvalidOperationException("Not logged in.");

        public object GetBrowserSupport() => m_Store == null ? null : this;

        public object GetGalaxyGraphics() => m_Graphics;

        public IFolderTree GetFolderTree(FolderType type, out ERRORCODE result, out string message)
        {
            result = ERRORCODE.SUCCESS;
            message = string.Empty;
            return new FolderTree(Path.Combine(Store.Folder, "folders-" + type + ".txt"));
        }

        public IGObjectInfo GetGObjectInfoFromName(string tagname, Namespace objectNamespace) => Store.Find(tagname, objectNamespace);

        public IGObjectInfo GetGObjectInfoFromID(ref int id) => Store.Find(id);

        public int GetIDFromObjectName(Namespace objectNamespace, string tagname) => Store.Find(tagname, objectNamespace)?.Id ?? 0;

        /// <summary>
        /// Creates a symbol or an object (CREATE from a category or a template, DERIVE a template from a
        /// template). A name ending in "." asks for a unique name: the repository appends a number.
        /// Any other name that exists answers RESULT_ALREADY_EXISTS.
        /// </summary>
        public int EditCategoryObject(string folderName, string tagname, string category, EACTION action, MxValueClass attributes, out string output)
        {
            output = tagname;
            if (string.IsNullOrEmpty(tagname))
                return (int)EDIT_OBJECT_RESULT.RESULT_FAILED;
            var symbol = !string.IsNullOrEmpty(category) && !category.StartsWith("$");
            var ns = symbol ? Namespace.AsbSymbolTreeless : Namespace.aaNAMESPACE_TEMPLATE;
            if (action == EACTION.DERIVE && !tagname.StartsWith("$"))
                tagname = "$" + tagname;
            if (tagname.EndsWith("."))
            {
                var stem = tagname.TrimEnd('.');
                if (Store.Find(stem, ns) == null)
                    tagname = stem;
                else
                {
                    var n = 1;
                    while (Store.Find(stem + "_" + n.ToString(CultureInfo.InvariantCulture), ns) != null)
                        n++;
                    tagname = stem + "_" + n.ToString(CultureInfo.InvariantCulture);
                }
            }
            output = tagname;
            var existing = Store.Find(tagname, ns);
            if (existing != null)
                return (int)EDIT_OBJECT_RESULT.RESULT_ALREADY_EXISTS;
            var parent = symbol ? null : Store.Find(category, Namespace.aaNAMESPACE_TEMPLATE);
            var folderId = 0;
            if (!string.IsNullOrEmpty(folderName))
                folderId = GetFolderTree(symbol ? FolderType.SymbolFolderType : FolderType.GObjectFolderType, out _, out _).GetFolderId(folderName, out _, out _);
            var created = Store.Add(tagname, ns, category, parent?.Id ?? 0, folderId);
            ConfigSystemEvent?.Invoke(this, new CallbackArgs { Id = created.Id });
            return (int)EDIT_OBJECT_RESULT.RESULT_SUCCESS;
        }

        public void DeleteObjects(int[] ids, int options, OperationStatus status)
        {
            foreach (var id in ids)
            {
                if (Store.Find(id) == null)
                {
                    status.ErrorCode = ERRORCODE.FAILURE;
                    status.ErrorMessage = "No object with id " + id;
                    continue;
                }
                Store.Delete(id);
            }
        }

        public void ValidateObjects(int[] ids, int options, OperationStatus status)
        {
            foreach (var id in ids)
                if (Store.Find(id) == null)
                {
                    status.ErrorCode = ERRORCODE.FAILURE;
                    status.ErrorMessage = "No object with id " + id;
                }
        }

        /// <summary>The galaxy's own object ("$Galaxy" proxy), created with the galaxy.</summary>
        public object GetGalaxyProxy()
        {
            var proxy = Store.Find("$Galaxy", Namespace.aaNAMESPACE_TEMPLATE);
            return proxy ?? Store.Add("$Galaxy", Namespace.aaNAMESPACE_TEMPLATE, "$Galaxy", 0, 0);
        }

        public void GetCachedObject(string name, out object cached) => m_Cache.TryGetValue(name, out cached);

        public void RemoveCachedObject(string name) => m_Cache.Remove(name);

        public void DisconnectFromRepository()
        {
            m_Store = null;
            m_Graphics = null;
        }
    }

    /// <summary>Check-out and check-in of objects: a flag in the object file.</summary>
    public static class IdeBusinessLogic
    {
        public static void SynchronousCheckOut(IGalaxyConfiguration configuration, IGObjectInfo info, OperationStatus status) => SetCheckedOut(info, true, status);

        public static void SynchronousCheckIn(IGalaxyConfiguration configuration, IGObjectInfo info, OperationStatus status) => SetCheckedOut(info, false, status);

        static void SetCheckedOut(IGObjectInfo info, bool checkedOut, OperationStatus status)
        {
            var o = info as GObjectInfo;
            if (o == null || o.Store.Find(o.Id) == null)
            {
                status.ErrorCode = ERRORCODE.FAILURE;
                status.ErrorMessage = "Object not found";
                return;
            }
            var current = o.Store.Find(o.Id);
            current.Element.SetAttributeValue("checkedOut", checkedOut);
            o.Store.Save(current);
            o.Element.SetAttributeValue("checkedOut", checkedOut);
            status.ErrorCode = ERRORCODE.SUCCESS;
        }

        public static string GetDisplayName(IGObjectInfo info) => info.TagName;
    }
}

namespace ArchestrA.Security
{
    public interface ISecurityToken
    {
        void GetUserId(ref Guid userId);
        void GetUserName(ref string userName);
    }

    public class SecurityToken : ISecurityToken
    {
        internal SecurityToken(string galaxyName, string user)
        {
            GalaxyName = galaxyName;
            User = user;
        }

        public string GalaxyName { get; }
        public string User { get; }

        public void GetUserId(ref Guid userId)
        {
            var bytes = new byte[16];
            var text = System.Text.Encoding.UTF8.GetBytes(User.ToLowerInvariant());
            for (var i = 0; i < text.Length; i++)
                bytes[i % 16] ^= text[i];
            userId = new Guid(bytes);
        }

        public void GetUserName(ref string userName) => userName = User;
    }

    /// <summary>The login server: galaxies without security; the token names the galaxy when it exists.</summary>
    public class LoginServerClass
    {
        public void DoLogin(string client, string nodeName, string galaxyName, string userId, string password, out ISecurityToken token)
        {
            token = null;
            if (!string.IsNullOrEmpty(galaxyName) && Directory.Exists(Path.Combine(ArchestrA.Configuration.RepositoryStore.Root, galaxyName)))
                token = new SecurityToken(galaxyName, string.IsNullOrEmpty(userId) ? "DefaultUser" : userId);
        }
    }
}
