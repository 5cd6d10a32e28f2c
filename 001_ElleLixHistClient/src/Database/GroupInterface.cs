using System;
using System.Runtime.InteropServices;

namespace ElleLix.HistClient.Database
{
	#region Public interfaces defn
    /// <summary>
    /// A node in the group tree. Its Allowed flags tell callers which edit operations the node
    /// accepts.
    /// </summary>
    [Guid("B493B82E-3755-4e95-8C18-E4640BB5C45D")]
    [ComVisible(true)]
    public interface IGroup
    {
        string Name { get;}
        IGroup[] GetGroups();
        IServerInterface GetServer();
        bool PasteAllowed {get;}
        bool RenamingAllowed { get;}
        bool DeletionAllowed { get;}
        bool TagAdditionAllowed { get;}
        bool GroupAdditionAllowed { get;}
        string SQLString { get;}
    }

    /// <summary>
    /// The editable form of a group. The table names it reports depend on whether it is a system
    /// group or a namespace group.
    /// </summary>
    [Guid("B2CA778D-F0D7-4cd5-B013-24A76D457376"),ComVisible(true)]
    public interface IGroupManage : IGroup
    {
        /// <summary>
        /// Gets the Group Object Type (GROUP or TAG) as integer
        /// </summary>
        int ObjectType { get; }
        /// <summary>
        /// Rename Namespace group.
        /// </summary>
        void Rename(string newName);
        /// <summary>
        /// Add a Tag to system/Namespace group
        /// </summary>
        void AddTag(string name);
        /// <summary>
        /// Find a IGroup interface with the given name, searching all children
        /// recursively.
        /// </summary>
        IGroupManage FindGroup(string name);
        /// <summary>
        /// Add new Namespace group to the Server.
        /// </summary>
        void AddGroup(string newName);
        /// <summary>
        /// Remove a Tag from server IONamespacetToObject/IONamespacetToGroup table.
        /// </summary>
        void RemoveTag(string name);
        /// <summary>
        /// Remove/Delete Namespace group from view
        /// </summary>
        void Delete();
        /// <summary>
        /// Gets Group Tag table (GroupToTag or IOServerTable) depending on context.
        /// </summary>
        string GroupTagTable { get; }
        /// <summary>
        /// Gets Group Namespace table (IONamespaceToGroup or IONamespaceToObject) depending on context.
        /// </summary>
        string GroupNameSpaceTable { get; }
    }
	#endregion //interface definitions
}
