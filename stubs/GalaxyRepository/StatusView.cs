// Stand-in for the IDE's view plug-in API (ElleLix.IDE.Extensibility: the [aaPlugin] attribute, the
// IDE view, selection-source and window interfaces, the IDE's object handles and their events) and
// for the repository calls the IDE status view (014) makes: object statuses (warning, error,
// deployment, pending changes), the failover partner of a history-server runtime object, the list of
// objects and renaming one. The statuses are attributes of the object element in the folder store
// (see Repository.cs): configStatus="Good|Warning|Error", deployed="true|false",
// pendingChanges="true|false", failoverPartner="<id>".
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ArchestrA.Configuration;

namespace ElleLix.IDE.Extensibility
{
    /// <summary>Marks a class the IDE loads as a plug-in (view, editor extension) by its GUID.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class aaPluginAttribute : Attribute
    {
        public aaPluginAttribute(string guid)
        {
            Guid = new Guid(guid);
        }

        public Guid Guid { get; }
    }

    /// <summary>Any object the IDE shows or selects.</summary>
    public interface IaaObject
    {
        string Name { get; }
    }

    /// <summary>An object of the configuration repository, by its repository id.</summary>
    public interface IaaGalaxyObject : IaaObject
    {
        int Id { get; }
    }

    /// <summary>The IDE's handle of a repository object.</summary>
    public class aaGalaxyObject : IaaGalaxyObject
    {
        public aaGalaxyObject(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; }
        public string Name { get; }
    }

    public class SelectionEventArgs : EventArgs
    {
        public SelectionEventArgs(IaaObject[] objects)
        {
            Objects = objects ?? new IaaObject[0];
        }

        public IaaObject[] Objects { get; }
    }

    /// <summary>Raised by a view when objects join (Add), leave (Remove) or replace (Reset) its selection.</summary>
    public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);

    public class ObjectRenameEventArgs : EventArgs
    {
        public ObjectRenameEventArgs(IaaObject obj, string oldName, string newName)
        {
            Object = obj;
            OldName = oldName;
            NewName = newName;
        }

        public IaaObject Object { get; }
        public string OldName { get; }
        public string NewName { get; }
    }

    public delegate void ObjectRenameHandler(object sender, ObjectRenameEventArgs e);

    public interface IaaIDEView
    {
        void Initialize(IaaServiceProvider site);
        void Uninitialize();
        void OnActivated();
        void OnDeActivated();
    }

    public interface IaaSelectionSource
    {
        IaaObject[] SelectedObjects { get; }
        event SelectionEventHandler SelectionAdd;
        event SelectionEventHandler SelectionRemove;
        event SelectionEventHandler SelectionReset;
    }

    public interface IaaIDEWindow
    {
        bool BeginInPlaceRename(IaaObject obj, string nametext);
        bool CanInPlaceRename(IaaObject obj);
        bool EndInPlaceRename();
        void RefreshObjects();
        event ObjectRenameHandler RenameInPlaceEnd;
        bool SelectObject(IaaObject obj);
        void SelectObjects(IaaObject[] objects);
    }

    /// <summary>A view docked in the IDE: its life cycle, its selection and its window commands.</summary>
    public interface IaaIDEView2 : IaaIDEView, IaaSelectionSource, IaaIDEWindow
    {
    }
}

namespace ArchestrA.Configuration
{
    public enum ConfigurationStatus { Good = 0, Warning = 1, Error = 2 }

    public partial interface IGObjectInfo
    {
        Namespace Namespace { get; }
        ConfigurationStatus ConfigurationStatus { get; }
        bool IsDeployed { get; }
        bool HasPendingChanges { get; }
    }

    public partial interface IGalaxyConfiguration
    {
        /// <summary>The id of the failover partner of a history-server runtime object, 0 when it has none.</summary>
        int GetFailOverPartnerID(int id);

        /// <summary>Every object and symbol of the galaxy.</summary>
        IGObjectInfo[] QueryObjects();

        /// <summary>Renames an object; false with a message when the name is empty or taken in its namespace.</summary>
        bool RenameObject(int id, string newName, out string message);
    }

    public partial class GObjectInfo
    {
        public ConfigurationStatus ConfigurationStatus =>
            (ConfigurationStatus)Enum.Parse(typeof(ConfigurationStatus), (string)Element.Attribute("configStatus") ?? "Good", true);

        public bool IsDeployed => (bool?)Element.Attribute("deployed") ?? false;

        public bool HasPendingChanges => (bool?)Element.Attribute("pendingChanges") ?? false;
    }

}

namespace ArchestrA.Configuration.Internal
{
    public partial class PackageManagerClass
    {
        /// <summary>
        /// Loads a galaxy file (<c>&lt;galaxy name="..."&gt;</c> holding <c>&lt;object .../&gt;</c> elements as in
        /// the folder store) into the repository root, replacing that galaxy's objects, and logs in to it.
        /// </summary>
        public static PackageManagerClass OpenGalaxyFile(string file)
        {
            var galaxy = XDocument.Load(file).Root;
            var name = (string)galaxy.Attribute("name") ?? Path.GetFileNameWithoutExtension(file);
            var objects = Path.Combine(RepositoryStore.Root, name, "objects");
            if (Directory.Exists(objects))
                Directory.Delete(objects, true);
            Directory.CreateDirectory(objects);
            foreach (var o in galaxy.Elements("object"))
                new XElement(o).Save(Path.Combine(objects, (string)o.Attribute("id") + ".xml"));
            new ArchestrA.Security.LoginServerClass().DoLogin("IDE", Environment.MachineName, name, null, null, out var token);
            var manager = new PackageManagerClass();
            manager.Login(name, Environment.MachineName, token, EPackageOperationModes.DisablePackageManager);
            return manager;
        }

        public int GetFailOverPartnerID(int id) => (int?)Store.Find(id)?.Element.Attribute("failoverPartner") ?? 0;

        public IGObjectInfo[] QueryObjects() => Store.Objects.Cast<IGObjectInfo>().ToArray();

        public bool RenameObject(int id, string newName, out string message)
        {
            message = string.Empty;
            var info = Store.Find(id);
            if (info == null)
                message = "No object with id " + id;
            else if (string.IsNullOrWhiteSpace(newName))
                message = "The name is empty.";
            else if (Store.Find(newName, info.Namespace) is GObjectInfo other && other.Id != id)
                message = "An object named " + newName + " exists already.";
            if (message.Length > 0)
                return false;
            info.Element.SetAttributeValue("tagname", newName);
            Store.Save(info);
            return true;
        }
    }
}
