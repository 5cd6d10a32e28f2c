/*
 * Represents one group node in a public or private group tree stored in the server's database.
 * Each public operation takes the server's ConnectionLock, builds a T-SQL batch that calls the
 * public or private stored procedure chosen by m_nameSpace, and runs it through the server's
 * NoLock helpers while the lock is held. Execution errors are logged and swallowed, and a result
 * of zero rows is then turned into an ApplicationException with a localized message. The
 * permission properties guard Rename, Delete and AddTag. Delete walks the subtree depth-first,
 * removing children before their parent.
 */
using System;
using System.Collections;
using System.Diagnostics;
using ElleLix.Diagnostics;
using ElleLix.HistClient.Util;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Runtime.InteropServices;

namespace ElleLix.HistClient.Database {
	/// <summary>
	/// Summary description for aaGroup.
	/// </summary>
	[Guid("6EC468B4-35B1-4f18-9DD0-D0C228A8C2C1")]
	[ComVisible(true)]
	[ComDefaultInterface(typeof (IGroupManage))]
	public class aaGroup : IGroupManage, IGroup, IDisposable {

		#region Constructor

		/// <summary>
		/// Only stores the identity values and does no database work; a parent key of 0 marks a
		/// root node in the permission properties.
		/// </summary>
		internal aaGroup(aaServer server,string name,int nameKey,
			aaGroupNameSpace nameSpace,int parentNameKey,int userKey, int objtype) {
			m_server=server;
			m_name=name;
			m_nameKey=nameKey;
			m_nameSpace=nameSpace;
			m_parentNameKey=parentNameKey;
			m_userKey=userKey;
			m_ObjType = objtype;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Only drops the server reference; nothing changes in the database, and later calls that
		/// use m_server then reach a null reference.
		/// </summary>
		void IDisposable.Dispose() {
			m_server = null;
		}

		public string Name {
			get { return m_name; }
		}
		

		/// <summary>
		/// The server fills the list with the child groups of this name key in this namespace;
		/// ToArray copies them into an aaGroup array, so each entry must be an aaGroup or CopyTo
		/// throws InvalidCastException.
		/// </summary>
		public IGroup [] GetGroups() {
			ArrayList groups=new ArrayList();
			m_server.AppendGroups(groups,m_nameSpace,m_nameKey);

			return ToArray(groups);
		}

        /// <summary>
        /// Return the server object
        /// </summary>
        public IServerInterface GetServer()
        {
            // The "as" cast yields null instead of throwing when the server does not implement
            // IServerInterface.
            return m_server as IServerInterface;
        }

		
		/// <summary>
		/// Tells if pasting groups to this group is allowed.
		/// </summary>
		public bool PasteAllowed {
			get {
				/* Default groups cannot be edited. */
				if (DefaultGroup()) {
					return false;
				}
				/* Root nodes cannot be copied or pasted to. */
				return  0!=m_parentNameKey;
			}
		}

		/// <summary>
		/// Tells if renaming the group is allowed.
		/// </summary>
		public bool RenamingAllowed {
			get {
				/* Default groups cannot be edited. */
				if (DefaultGroup()) {
					return false;
				}
				/* Root nodes cannot be renamed. */
				return  0!=m_parentNameKey;
			}
		}
		
		
		/// <summary>
		/// Tells if deleting the group is allowed.
		/// </summary>
		public bool DeletionAllowed {
			get {
				/* Default groups cannot be deleted. */
				if (DefaultGroup()) {
					return false;
				}
				/* Root nodes cannot be deleted. */
				return  0 != m_parentNameKey;
			}
		}
		

		/// <summary>
		/// Tells if adding new tags is allowed.
		/// </summary>
		public bool TagAdditionAllowed {
			// Example: a private root (parent key 0) gives false, while a public root and any
			// non-root group give true.
			get {
				/* Root nodes cannot accept new tags, but there is no Common root node.*/
				return !(IsPrivate && 0==m_parentNameKey);
			}
		}
		

		/// <summary>
		/// Tells if adding new groups is allowed.
		/// </summary>
		public bool GroupAdditionAllowed {
			// Unconditionally true, so the guard in AddGroup passes for every group.
			get { return true; }
		}
		

		public override string ToString() {
			return m_name;
		}
		
		
		/// <summary>
		/// Rename the group.
		/// </summary>
		/// <param name="newName">The new group name. </param>
		public void Rename(string newName) {
			string sqlString;
			int count;
			/* Group won't be renamed to the same name. */
			if (!m_name.Equals(newName)) {
				if (!RenamingAllowed) {
					throw new ApplicationException(s_localizer.
						Format("aaGroup_RenameForbidden",m_name));
				}
				bool lockTaken = false;
				object objLock = null;
				try
				{
					// Assigning the lock object to objLock inside the Enter call makes the finally
					// block exit exactly the object that was entered, and only when lockTaken
					// confirms it was taken.
					Monitor.Enter(objLock = m_server.ConnectionLock, ref lockTaken);
					// For a public group with key 42 this yields "EXECUTE ww_PublicNSUpdateGroup
					// 42," followed by newName passed through SingleQuote and then ",2000001".
					sqlString=
						"EXECUTE "
						+ (aaGroupNameSpace.PublicNameSpace==m_nameSpace
						   ?"ww_PublicNSUpdateGroup "
						   :"ww_PrivateNSUpdateGroup ")
						+ m_nameKey+","+aaSqlTools.SingleQuote(newName)
						+",2000001";
					count=0;
					// The caught exception is logged but not rethrown, so count stays 0 and the
					// caller sees only the localized CantRename message.
					try {
						count=m_server.ExecuteNonQueryNoLock(sqlString);
					} catch (Exception ex) {
                        Logger.LogError("Error in renaming group: " + ex.ToString());
					}
					if (count==0) {
						throw new ApplicationException(s_localizer.
							Format("aaGroup_CantRename",m_name,newName));
					}
					// The cached name changes only after the database reports affected rows, and
					// the lock is still held at that point.
					m_name = newName;
				}
				finally
				{
					if (lockTaken) Monitor.Exit(objLock);
				}
			}
		}


		/// <summary>
		/// Creates a child of this group but returns nothing; callers get the new group through
		/// FindGroup or GetGroups.
		/// </summary>
		public void AddGroup(string newName) {
			if (!GroupAdditionAllowed) {
				throw new ApplicationException(s_localizer.
					Format("aaGroup_GroupAdditionForbidden",m_name));
			}
			string sqlString;
			int count;

			bool lockTaken = false;
			object objLock = null;
			try
			{
				Monitor.Enter(objLock = m_server.ConnectionLock, ref lockTaken);
				// The argument order differs from the rename call: the quoted new name comes
				// first, then this group's key as the parent.
				sqlString="EXECUTE "
					+ (aaGroupNameSpace.PublicNameSpace==m_nameSpace
					   ?"ww_PublicNSAddGroup "
					   :"ww_PrivateNSAddGroup ")
					+aaSqlTools.SingleQuote(newName)+","
					+m_nameKey+",2000001";
				count=0;
				try {
					count=m_server.ExecuteNonQueryNoLock(sqlString);
				} catch (Exception ex) {
                    Logger.LogError("Error adding group: " + ex.ToString());
				}
				if (count==0) {
					throw new ApplicationException(s_localizer.
						Format("aaGroup_CantAdd",newName));
				}
			}
			finally
			{
				if (lockTaken) Monitor.Exit(objLock);
			}
		}


		/// <summary>
		/// Searches only the direct children of this group for an exact name match and returns null
		/// when none exists. The returned group inherits this group's namespace, user key and
		/// object type, and its parent key is this group's key.
		/// </summary>
		public IGroupManage FindGroup(string name) {
			aaGroup group;
			bool lockTaken = false;
			object objLock = null;
			try
			{
				Monitor.Enter(objLock = m_server.ConnectionLock, ref lockTaken);
				group=null;
				DataView dataView=m_server.CreateDataViewNoLock
					("SELECT NameKey "
					 +"FROM "+GroupNameSpaceTable
					 +" WHERE Name="+aaSqlTools.SingleQuote(name)
					 +" AND ParentKey="+m_nameKey+UserKeyWhere());
				if (dataView.Count>0) {
					group=new aaGroup(m_server,name,
						(int) dataView[0].Row[0],m_nameSpace,m_nameKey,m_userKey,m_ObjType);
					// A duplicate child name only raises a trace assertion; the first row returned
					// is the one used.
					Trace.Assert(dataView.Count==1,
						"Group "+m_name+" contains more than one group named "
						+name,"Groups after the first are ignored.");
				}
				return group;
			}
			finally
			{
				if (lockTaken) Monitor.Exit(objLock);
			}
		}

		/// <summary>
		/// Delete the group and all its child groups and tags.
		/// </summary>
		public void Delete() {
			if (!DeletionAllowed) {
				throw new ApplicationException(s_localizer.
					Format("aaGroup_DeletionForbidden",m_name));
			}

			bool lockTaken = false;
			object objLock = null;
			try
			{
				Monitor.Enter(objLock = m_server.ConnectionLock, ref lockTaken);				
				// The whole subtree is deleted under a single hold of the lock, but each group is
				// removed by its own batch, so a failure partway leaves the descendants already
				// deleted gone.
				DeleteGroupNoLock(m_nameKey,true);
			}
			finally
			{
				if (lockTaken) Monitor.Exit(objLock);
			}
		}
		
		
		/// <summary>
		/// Add tag.
		/// </summary>
		/// <param name="name">The tag's name.</param>
		public void AddTag(string name) {
			if (!TagAdditionAllowed) {
				throw new ApplicationException(s_localizer.
					Format("aaGroup_TagAdditionForbidden",m_name));
			}

			bool lockTaken = false;
			object objLock = null;
			try
			{
				Monitor.Enter(objLock = m_server.ConnectionLock, ref lockTaken);
				string sqlString;
				int count;
				// The batch resolves the tag name to its keys in TagRef and passes them, with this
				// group's key, to the AddLeaf procedure. Any zero-row result, whatever its cause,
				// is reported with the DuplicateTag message.
				sqlString="DECLARE @wwTagKey int "
					+"DECLARE @serverKey int "
					+"SELECT @wwTagKey=TagRef.wwTagKey, @serverKey=TagRef.ServerKey FROM TagRef WHERE TagName="
					+aaSqlTools.SingleQuote(name)
					+" EXECUTE "
					+((aaGroupNameSpace.PublicNameSpace==m_nameSpace)
					? "ww_PublicNSAddLeaf "
					: "ww_PrivateNSAddLeaf ")
					+" @wwTagKey,"
					+m_nameKey
					+", @serverKey";
				count=0;
				try {
					count = m_server.ExecuteNonQueryNoLock(sqlString);
				} catch (Exception ex) {
                    Logger.LogError("Error adding group: " + ex.ToString());
				}
				if (count==0) {
						throw new ApplicationException
							(s_localizer.Format("aaGroup_DuplicateTag",name));
				}
			}
			finally
			{
				if (lockTaken) Monitor.Exit(objLock);
			}
		}
		
		
		/// <summary>
		/// Remove tag.
		/// </summary>
		/// <param name="name">The tag's name.</param>
		public void RemoveTag(string name) {
			bool lockTaken = false;
			object objLock = null;
			try
			{
				Monitor.Enter(objLock = m_server.ConnectionLock, ref lockTaken);
				/* Delete the tag from the group. */
				string sqlString;
				int count;
				// Works like AddTag, except that only the tag key is looked up, and it is passed
				// after the group key.
				sqlString="DECLARE @wwTagKey int "
					+"SELECT @wwTagKey=TagRef.wwTagKey FROM TagRef WHERE TagName="
					+aaSqlTools.SingleQuote(name)
					+" EXECUTE "
					+((aaGroupNameSpace.PublicNameSpace==m_nameSpace)
					  ? "ww_PublicNSDeleteLeaf "
					  : "ww_PrivateNSDeleteLeaf ")
					+m_nameKey+",@wwTagKey";
				count = 0;
				try {
					count = m_server.ExecuteNonQueryNoLock(sqlString);
				} catch (Exception ex) {
                    Logger.LogError("Error removing tag: " + ex.ToString());
				}
				if (count==0) {
					throw new ApplicationException
						(s_localizer.Format("aaGroup_CantRemoveTag",name));
				}
			}
			finally
			{
				if (lockTaken) Monitor.Exit(objLock);
			}
		}
		
		
		/// <summary>
		/// Find tag.
		/// </summary>
		/// <param name="name">The tag's name.</param>
		/// <returns>The tag.</returns>
		public aaTag FindTag(string name) {
			/* If the tag doesn't exist in the group, return null. */
			bool lockTaken = false;
			object objLock = null;
			try
			{
				Monitor.Enter(objLock = m_server.ConnectionLock, ref lockTaken);
				aaTag tag=null;
				// SQLString joins TagRef and this group's tag table, so only tags linked to this
				// group can match the name.
				DataView dataView=m_server.CreateDataViewNoLock
					("SELECT " + aaTag.BasicQuery+SQLString
					 +" WHERE Tag.TagName="+aaSqlTools.SingleQuote(name));

				if (dataView.Count>0) {
					tag=new aaTag(name,(IServerBase)m_server);
					// The fields are read from the first row starting at column 0; any later rows
					// are only reported by the assertion.
					tag.ReadFields(dataView[0],0);
					Trace.Assert(dataView.Count==1,
						"Group "+m_name+" contains more than one tag named "+name,
						"Tags after the first are ignored.");
				}
				return tag;
			}
			finally
			{
				if (lockTaken) Monitor.Exit(objLock);
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// The enum's name is used as the table name, giving "PublicNameSpace" or
		/// "PrivateNameSpace".
		/// </summary>
		public string GroupNameSpaceTable {
			get {return ((aaGroupNameSpace)m_nameSpace).ToString();}
		}
		
		public string GroupTagTable {
			get {
				return ToGroupTagTable(m_nameSpace);
			}
		}


		public string SQLString {
			get {
				// Built once and cached; this is sound because m_nameKey and m_nameSpace are never
				// reassigned after construction. The fragment ends with a space so that a WHERE
				// clause can follow it.
				if (m_sqlString==null) {
					m_sqlString="JOIN TagRef "
						+"ON Tag.TagName = TagRef.TagName "
						+"JOIN "+GroupTagTable+" gt "
						+"ON TagRef.wwDomainTagKey = gt.wwDomainTagKey AND gt.NameKey = "
						+m_nameKey+" ";
				}
				return m_sqlString;
			}
		}
		
		private bool IsPrivate {
			get {return aaGroupNameSpace.PrivateNameSpace == m_nameSpace;}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Example: public gives an empty string, while private with user key 7 gives " AND UserKey
		/// IN (0,7)", which admits both shared rows and the user's own rows, unlike the instance
		/// overload.
		/// </summary>
		internal static string UserKeyWhere(aaGroupNameSpace nameSpace
											,int userKey) {

			return (aaGroupNameSpace.PublicNameSpace==nameSpace)?
				"":" AND UserKey IN (0,"+userKey+")";
		}

		internal static aaGroup [] ToArray(ArrayList groups) {
			aaGroup [] retGroups=new aaGroup[groups.Count];
			groups.CopyTo(retGroups,0);

			return retGroups;
		}
		
		/// <summary>
		/// Counts tag links whose NameKey has no matching group row, because the LEFT JOIN leaves
		/// Name NULL for them. COUNT(*) always returns exactly one row, so reading row 0 is safe.
		/// </summary>
		internal static int CountMaroonedTags(aaServer server
											  ,aaGroupNameSpace nameSpace) {
			bool lockTaken = false;
			object objLock = null;
			try
			{
				Monitor.Enter(objLock = server.ConnectionLock, ref lockTaken);
					DataView dataView=server.CreateDataViewNoLock
					("SELECT COUNT(*) AS MaroonedTags FROM "
					 +ToGroupTagTable(nameSpace)+" gt "
					 +"LEFT JOIN "+((aaGroupNameSpace)nameSpace).ToString()+" ns "
					 +"ON gt.NameKey = ns.NameKey "
					 +"WHERE Name IS NULL");
				return (int)dataView[0][0];
			}
			finally
			{
				if (lockTaken) Monitor.Exit(objLock);
			}
		}
		
		
		/// <summary>
		/// The caller must already hold ConnectionLock. Children are deleted first, then the
		/// procedure runs and the same batch counts the rows still holding nameKey; only a count of
		/// 0 means the delete succeeded. The error message always uses this group's name, even when
		/// a descendant's key failed.
		/// </summary>
		private void DeleteGroupNoLock(int nameKey,bool bRecursive) {
			/* Delete all its child nodes. */
			if (bRecursive) {
				// The children query applies the instance UserKeyWhere, so in the private
				// namespace only this user's child groups are visited.
				ArrayList groups=GetAllChildrenNoLock(nameKey);
				foreach (int childNameKey in groups) {
					DeleteGroupNoLock(childNameKey,true);
				}
			}
			
			/* Call the delete group stored procedure. It won't succeed for the root node. */
			string sqlString;
			sqlString="EXECUTE "
				+((aaGroupNameSpace.PublicNameSpace==m_nameSpace)
				  ? "ww_PublicNSDeleteGroup "
				  : "ww_PrivateNSDeleteGroup ")+nameKey+" "
				+"SELECT x=COUNT(*) FROM "+GroupNameSpaceTable
				+" WHERE NameKey ="+nameKey;
			bool deleted=false;
			try {
				DataView dataView=m_server.CreateDataViewNoLock(sqlString);
				if (dataView.Count>0) {
					deleted=0==(int) dataView[0][0];
				}
			} catch (Exception ex) {
                Logger.LogError("Error deleting group: " + ex.ToString());
			}
			if( !deleted) {
				throw new ApplicationException(s_localizer.
					Format("aaGroup_DeletionForbidden",m_name));
			}

			/* Remove all the tags. */
			try {
				// Failures while unlinking tags are only logged, so the group still counts as
				// deleted.
				RemoveAllTagsNoLock(nameKey);
			} catch (Exception ex) {
                Logger.LogError("Error deleting group: " + ex.ToString());
			}
		}

		
		/// <summary>
		/// Returns only the direct children; DeleteGroupNoLock recurses to reach deeper levels.
		/// </summary>
		private ArrayList GetAllChildrenNoLock(int parentKey) {
			/* Create the variables. */
			ArrayList groups=new ArrayList();
			string sqlString;

			/* Get all the children node nameKeys. */
			sqlString="SELECT NameKey FROM "+GroupNameSpaceTable
				+" WHERE ParentKey="+parentKey+UserKeyWhere();
			DataView dataView=m_server.CreateDataViewNoLock(sqlString);
			for (int i=0; i<dataView.Count; i++) {
				groups.Add((int) dataView[i].Row[0]);
			}
			return groups;
		}
		
		
		private void RemoveAllTagsNoLock(int nameKey) {
			string sqlString;
			// Each pass of the T-SQL loop takes one tag still linked to the group and deletes that
			// link, and the loop stops when @@ROWCOUNT is 0 after the EXECUTE, all in one round
			// trip.
			sqlString="DECLARE @wwTagKey int "
				+"WHILE(1=1) "
				+"BEGIN "
				+"SELECT TOP 1 @wwTagKey=TagRef.wwTagKey FROM TagRef "
				+"JOIN "+GroupTagTable+" ON "
				+GroupTagTable+".wwDomainTagKey = TagRef.wwDomainTagKey "
				+"WHERE "+GroupTagTable+".NameKey = "+nameKey+" "
				+"EXECUTE "+((aaGroupNameSpace.PublicNameSpace==m_nameSpace)
				  ? "ww_PublicNSDeleteLeaf "
				  : "ww_PrivateNSDeleteLeaf ")
				+nameKey+",@wwTagKey "
				+"IF @@ROWCOUNT=0 BREAK "
				+"END";
			m_server.ExecuteNonQueryNoLock(sqlString);
		}
		
		
		/// <summary>
		/// The caller must hold ConnectionLock; the tag name is matched through its domain tag key,
		/// which TagNameWhere resolves.
		/// </summary>
		private bool TagExistsNoLock(string name) {
			bool tagExists=false;
			string sqlString=
			      "SELECT NameKey "
				+"FROM "+GroupTagTable
				+" WHERE NameKey="+m_nameKey
				+TagNameWhere(name)
				+UserKeyWhere();

			DataView dataView=m_server.CreateDataViewNoLock(sqlString);
			if (dataView.Count>0) {
				tagExists=true;
				Trace.Assert(dataView.Count==1,
					"Group "+m_name+" contains more than one tag named "+name);
			}
			return tagExists;
		}


		/// <summary>
		/// Requires an exact user key match, so private user key 7 gives " AND UserKey=7"; unlike
		/// the static overload, this excludes shared rows with key 0.
		/// </summary>
		private string UserKeyWhere() {
			return IsPrivate? " AND UserKey="+m_userKey: "";
				
		}

		/// <summary>
		/// The subquery turns the tag name into its domain tag key, so the comparison runs on keys
		/// rather than names.
		/// </summary>
		private string TagNameWhere(string name) {
			return " AND "+GroupTagTable+".wwDomainTagKey=(SELECT TagRef.wwDomainTagKey "
				+"FROM TagRef WHERE TagRef.TagName="
				+aaSqlTools.SingleQuote(name)+") ";
		}

		private static string ToGroupTagTable(aaGroupNameSpace nameSpace) {
			return ((aaGroupTagTable)nameSpace).ToString();
		}


		/// <summary>
		/// A group counts as default when its name exactly matches a built-in name or its parent
		/// key is 20. Either case makes every edit permission return false.
		/// </summary>
		private bool DefaultGroup() {
			for(int i=0; i < m_defaultGroupNames.Length; i++)
			if (m_defaultGroupNames[i].Equals(m_name)) {
				return true;
			}
			if (m_parentNameKey == 20) {
                return true;
            }
            return false;
		}

		#endregion

		#region IGroup Members

	    /// <summary>
	    /// Passed in through the constructor and carried over to the groups that FindGroup returns.
	    /// </summary>
	    public int ObjectType
	    {
	        get { return m_ObjType; }
	    }

	    #endregion

		#region Private Fields

		private aaServer m_server;
		private string m_name;
		private int m_nameKey;
		private aaGroupNameSpace m_nameSpace;
		private int m_parentNameKey;
	    private int m_ObjType;
		private string m_sqlString;
		private int m_userKey;
		/// <summary>
		/// Shared by all instances; it formats the exception messages from keys such as
		/// aaGroup_CantRename.
		/// </summary>
		private static aaLocalizer s_localizer= aaLocalizer.GetLocalizer(
													"ElleLix.HistClient.Database.Localization");

		/// <summary>
		/// Compared with ordinal Equals, so the names must match in case as well.
		/// </summary>
		private string[] m_defaultGroupNames={"All Analog Tags", "All Discrete Tags",
			"All Event Tags", "All String Tags", "InTouch Nodes",
			"System Status Tags", "Date", "Error", "Event System", "I/O Stats", "Others",
			"Performance Monitoring", "Space", "System Monitoring", "Time",
			"All Analog Summary Tags", "All State Summary Tags", "Replication Sources",
			"Replication" };

		#endregion
	}

	/// <summary>
	/// The numeric values must stay the same in both enums, because ToGroupTagTable casts one to
	/// the other and their names are used as table names.
	/// </summary>
	internal enum aaGroupNameSpace {
		PublicNameSpace = 0
		, PrivateNameSpace = 1
	};
	internal enum aaGroupTagTable {
		PublicGroupTag = 0
		, PrivateGroupTag = 1
	};

}
