using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Text;
using System.Security;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security.Permissions;
namespace ElleLix.HistClient.Database
{
    using ElleLix.HistClient.Util;
    /// <summary>
    /// aaServers superclass is the container to hold the collection of aaServer objects. Classes 
    /// that want to connect to the Network Server must do the following prior to connecting:
    /// <code>
    /// OLEDB: 
    ///   Dim serversObj as New aaServers
    ///   Dim server As aaServer
    ///   For Each server in serversObj.Items
    ///     server.LogOn 
    ///   Next
    /// </code>
    /// <code>
    /// C#: 
    ///   aaServers serversObj = new aaServers();
    ///   foreach (aaServer server in serversObj.Items)
    ///   {
    ///     OK = server.LogOn();
    ///   }
    /// </code>
    /// The default instantiation of aaServers will PersistToFile by default. All
    /// servers will written to the Historian Client directory in the users application
    /// data directory for SYSTEM as the user.
    /// You can change this directory by assigning the location to aaLocalSetup.ApplicationDataDirectory
    /// prior to using any of the methods and properties that HistClientServers has exposed.
    /// <code>
    /// Microsoft Visual Basic Example
    /// 
    ///   Dim serversObj as New aaServers
    ///   Dim server As aaServer
    ///   
    ///   aaLocalSetup.ApplicationDataDirectory = "D:\myapplication\settings"
    /// 
    ///   For Each server in serversObj.Items
    ///     server.LogOn 
    ///   Next
    /// </code>
    /// <code>
    /// C# Example
    /// 
    ///   aaServers serversObj = new aaServers();
    ///   aaLocalSetup.ApplicationDataDirectory = "D:\myapplication\settings";
    ///   foreach (aaServer server in serversObj.Items)
    ///   {
    ///     OK = server.LogOn();
    ///   }
    /// </code>
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComSourceInterfaces(typeof(IServersEvents))]
    [ComVisibleAttribute(true)]
    [ProgId("ArchestrA.HistClient.Database.aaServers")]
    [Guid("276C763D-E2C9-43bf-B97E-2FF18E41AEA6")]
    [Serializable]
    public class aaServers : IServersInterface, System.Collections.ICollection, IDisposable
    {
        /// <summary>
        /// Persists to the shared settings file under the unkeyed server list, with InTouch history
        /// servers skipped on load.
        /// </summary>
        public aaServers()
            : this(true)
        {
        }

        /// <summary>
        /// Lets the caller turn on loading of InTouch history servers. The list is read with no
        /// key, so it matches the serverList element that has no KEY attribute.
        /// </summary>
        public aaServers(bool bPersistToFile, bool enableInTouchHistory)
            : this(null, bPersistToFile, enableInTouchHistory)
        {
        }

        /// <summary>
        /// A non-null key picks the serverList element whose KEY attribute matches it, so several
        /// consumers can keep separate lists in one file.
        /// </summary>
        public aaServers(string persistenceKey)
            : this(persistenceKey, true)
        {
        }

        public aaServers(bool bPersistToFile)
            : this(null, bPersistToFile)
        {
        }

        private aaServers(string persistenceKey, bool bPersistToFile)
            : this(persistenceKey, bPersistToFile, false)
        {
        }

        /// <summary>
        /// Every public constructor ends here. When persistence is off, both the key and the file
        /// name stay null, so WriteListToFile becomes a no-op and nothing is read.
        /// </summary>
        private aaServers(string persistenceKey, bool bPersistToFile, bool enableInTouchHistory)
        {
            m_enableInTouchHistory = enableInTouchHistory;
            
            // The list is keyed by the trimmed, upper-cased server name, so lookups and duplicate
            // checks ignore case and surrounding spaces.
            m_servers = new SortedList();
            if (bPersistToFile)
            {
                // The key must be set before ReadListFromFile, because FindServerList uses it to
                // choose which serverList element to load.
                m_persistenceKey = persistenceKey;
                try
                {
                    // Any failure to resolve or read the file is swallowed, so construction always
                    // succeeds, possibly with an empty list; unless the file is malformed,
                    // persistence is then turned off so the stored list is kept.
                    m_persistenceFileName = aaXmlTools.ApplicationDataPath(null, "servers.xml");
                    // Servers loaded here go through AddServer; the file is not rewritten while
                    // loading.
                    ReadListFromFile();
                }
                catch (Exception ex)
                {
                    if (!(ex is XmlException))
                        m_persistenceFileName = null;
                }
            }
            else
            {
                m_persistenceKey = null;
                m_persistenceFileName = null;
            }
        }

        /// <summary>
        /// Reads the partner name straight from the file rather than from the in-memory servers.
        /// The name must match the NAME attribute exactly, including case. Returns null when there
        /// is no file, no serverLists element, no matching server or partner, or when any error
        /// occurs.
        /// </summary>
        internal string GetPartnerServerName(string primaryServerName)
        {
            Diagnostics.Logger.LogEntryExit("Server::GetPartnerServerName");

            string serverName = null;
            string fileName = aaXmlTools.ApplicationDataPath(null, "servers.xml");
            if (string.IsNullOrEmpty(fileName))
            {
                Diagnostics.Logger.LogTrace("Unable to find servers.xml file.");
                return null;
            }
            else
            {
                try
                {
                    SecureXmlDocument doc = new SecureXmlDocument();
                    new FileIOPermission(FileIOPermissionAccess.AllAccess, fileName).Assert();

                    doc.Load(fileName);

                    XmlElement serverLists = (XmlElement)doc.DocumentElement.SelectSingleNode("serverLists");
                    if (serverLists != null)
                    {
                        // The stored element may be wrapped, so it is unwrapped before its
                        // children are searched.
                        serverLists = aaXmlTools.UnwrapElement(doc, doc.DocumentElement, serverLists);

                        XmlElement serverList = FindServerList(serverLists);

                        XmlNodeList nodeList = serverList.SelectNodes("server");
                        // Iterates every child of serverList, not only the server nodes selected
                        // above. A child without a NAME attribute throws, and the outer catch then
                        // returns null.
                        foreach (XmlNode node in serverList)
                        {
                            // server found
                            if (string.Equals(node.Attributes["NAME"].Value, primaryServerName))
                            {
                                XmlNode node1 = node.SelectSingleNode("partner");
                                if (node1 != null)
                                {
                                    serverName = node1.Attributes["NAME"].Value;
                                    Diagnostics.Logger.LogInfo("Partner server name found : " + serverName);
                                    // Stops at the first matching server that has a partner. A
                                    // matching server without one lets the loop continue.
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        Diagnostics.Logger.LogWarning("Unknown format of servers.xml file.");
                    }
                }
                catch
                {
                    Diagnostics.Logger.LogTrace("Failed to get partner information.");
                }
            }

            return serverName;
        }

        /// <summary>
        /// Unlike GetPartnerServerName, this method does not catch exceptions, so a missing or
        /// malformed file reaches the caller. The primary server's name must match exactly.
        /// </summary>
        internal void UpdatePartner(string primaryServerName, string partnerServerName, bool isPersistPrimary)
        {
            Diagnostics.Logger.LogTrace("Update Partner : " + partnerServerName + " to the primary : " +
                primaryServerName);

            string fileName = aaXmlTools.ApplicationDataPath(null, "servers.xml");
            if (string.IsNullOrEmpty(fileName))
            {
                Diagnostics.Logger.LogTrace("Unable to find servers.xml file.");
                return;
            }

            SecureXmlDocument doc = new SecureXmlDocument();
            // The assert is never reverted in this method.
            new FileIOPermission(FileIOPermissionAccess.AllAccess, fileName).Assert();

            doc.Load(fileName);

            XmlElement serverLists = (XmlElement)doc.DocumentElement.SelectSingleNode("serverLists");
            if (serverLists == null)
            {
                Diagnostics.Logger.LogTrace("Unknown format of servers.xml file.");
                return;
            }
            // The unwrapped element is only edited in place. It is not wrapped again before the
            // save.
            serverLists = aaXmlTools.UnwrapElement(doc, doc.DocumentElement, serverLists);

            XmlElement serverList = FindServerList(serverLists);
            XmlNodeList nodeList = serverList.SelectNodes("server");
            foreach (XmlNode node in nodeList)
            {
                // server found
                if (string.Equals(node.Attributes["NAME"].Value, primaryServerName))
                {
                    if (isPersistPrimary)
                    {
                        // This assumes the matched server node already has a PERSIST_PRIMARY
                        // attribute; if it does not, the indexer returns null and this line
                        // throws.
                        node.Attributes["PERSIST_PRIMARY"].Value = "TRUE";
                    }
                    else
                    {
                        node.Attributes["PERSIST_PRIMARY"].Value = "FALSE";
                    }

                    // An existing partner element is renamed and a missing one is created, so each
                    // server keeps at most one partner element.
                    XmlNode node1 = node.SelectSingleNode("partner");
                    if (node1 != null)
                    {
                        node1.Attributes["NAME"].Value = partnerServerName;

                        doc.Save(fileName);
                    }
                    else
                    {
                        XmlElement elementPartner = doc.CreateElement("partner");
                        elementPartner.SetAttribute("NAME", partnerServerName);
                        node.AppendChild(elementPartner);
                        doc.Save(fileName);
                    }

                    // Only the first server node with the matching name is changed.
                    break;
                }
            }
        }

        // create/update 'serverlists' element inside servers.xml
        internal void AddPartner()
        {
            // Resets the persistence target to the shared file even when this instance was built
            // with persistence off, so the WriteListToFile below will write.
            m_persistenceFileName = aaXmlTools.ApplicationDataPath(null, "servers.xml");
            if (!string.IsNullOrEmpty(m_persistenceFileName) && !File.Exists(m_persistenceFileName))
            {
                // the 'servers.xml' doesn't exist then create one.
                XmlDocument doc = new XmlDocument();
                new FileIOPermission(FileIOPermissionAccess.AllAccess, m_persistenceFileName).Assert();

                doc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><root/>");
                doc.Save(m_persistenceFileName);
                CodeAccessPermission.RevertAssert();
            }

            WriteListToFile();
        }

        #region IDisposable

        /// <summary>
        /// Drops the list without logging servers off. Any later member that touches m_servers will
        /// fail; DisposeServersCollection handles logoff.
        /// </summary>
        void IDisposable.Dispose()
        {
            m_servers = null;
        }

        #endregion // IDisposable

        #region ICollection

        /// <summary>
        /// Returns whether the server list is synchronized.
        /// </summary>
        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the number of servers in the server list.
        /// </summary>
        public int Count
        {
            get
            {
                return m_servers.Count;
            }
        }

        /// <summary>
        /// Copy the server list to a one dimensional array.
        /// </summary>
        /// <param name="array">The array to receive the copy of the server list.</param>
        /// <param name="index">The base index of the server list where the copy is performed.</param>
        public void CopyTo(Array array, int index)
        {
            m_servers.CopyTo(array, index);
        }

        /// <summary>
        /// Returns the SyncRoot if the server list is synchronized.
        /// </summary>
        public object SyncRoot
        {
            get
            {
                // Although the list is locked internally, SyncRoot returns null, so callers cannot
                // synchronise on it.
                return null;
            }
        }

        /// <summary>
        /// Returns the enumerator for this server list
        /// </summary>
        /// <returns></returns>
        public System.Collections.IEnumerator GetEnumerator()
        {
            // SortedList enumerates DictionaryEntry pairs in key order, not the server objects
            // themselves; Items returns the servers.
            return m_servers.GetEnumerator();
        }

        #endregion // ICollection

        /// <summary>
        /// Used to indicate the consumer of the servers.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ApplicationName
        {
            get
            {
                if (m_applicationName == null)
                {
                    // Filled in lazily on first read. Assigning null makes the next read fetch the
                    // product name again.
                    m_applicationName = aaUtilities.GetProductName();
                }
                return m_applicationName;
            }
            set
            {
                m_applicationName = value;
            }
        }



        /// <summary>
        /// Returns an array of servers in the collection.
        /// </summary>
        public IServerInterface[] Items
        {
            get
            {
                IServerInterface[] serverInterfaceArray;

                // Gives callers a snapshot array, so they can iterate while servers are added or
                // removed.
                lock (m_servers)
                {
                    serverInterfaceArray = new aaServer[m_servers.Count];
                    m_servers.Values.CopyTo(serverInterfaceArray, 0);
                }

                return serverInterfaceArray;
            }
        }
        /// <summary>
        /// Get server set by an index into the list
        /// </summary>
        /// <param name="index">The server index</param>
        /// <returns>The server object</returns>
        public IServerInterface ItemByIndex(int index)
        {
            IServerInterface serverInterface;

            lock (m_servers)
            {
                // The index follows the sorted key order, which is alphabetical by upper-cased
                // name, not the order in which servers were added. An index out of range throws.
                serverInterface = m_servers.GetByIndex(index) as IServerInterface;
            }

            return serverInterface;
        }

        /// <summary>
        /// Returns a specific instrumented server.
        /// </summary>
        /// <param name="name">
        /// The name of the server in the form [node.]server.
        /// If the node value is not included this will assume local host.
        /// </param>
        public IServerInterface GetServer(string name)
        {
            if (name == null)
                throw new ArgumentNullException(s_localizer.GetString("aaServers_ServerNameCantBeNull"));

            IServerInterface serverInterface = null;

            if (m_servers == null)
            {
                Diagnostics.Logger.LogTrace("The member variable m_servers is null");
                return serverInterface;

            }

            lock (m_servers)
            {
                // For example, " node1.hist " and "NODE1.HIST" resolve to the same entry.
                serverInterface = (aaServer)m_servers[name.Trim().ToUpper(CultureInfo.InvariantCulture)];
            }

            return serverInterface;
        }

        /// <summary>
        /// Add a server 
        /// </summary>
        /// <param name="server">A server</param>
        public bool AddServer(IServerInterface server)
        {
            if (server == null)
                throw new ArgumentNullException(s_localizer.GetString("aaServers_ServerCantBeNull"));

            lock (m_servers)
            {
                // If the name is already present, returns false without replacing or rewriting
                // anything, and raises no event.
                if (m_servers[server.Name.Trim().ToUpper(CultureInfo.InvariantCulture)] != null)
                {
                    return false;
                }

                m_servers.Add(server.Name.Trim().ToUpper(CultureInfo.InvariantCulture), server);
                ((aaServer)server).SetServerList(this);
                // The file is rewritten while the lock is held, so writes never interleave. Events
                // are raised after the lock is released.
                WriteListToFile();
            }

            if (OnServerAdded != null)
            {
                OnServerAdded(this, new aaServerListChangeArgs(server));
            }

            return true;
        }

        /// <summary>
        /// Returns a specific instrumented server, creating it if it is not already known
        /// </summary>
        /// <param name="name">
        /// The name of the server in the form [node.]server.
        /// If the node value is not included this will assume local host.
        /// </param>
        public IServerInterface Add(string name)
        {
            if (name == null)
                throw new ArgumentNullException(s_localizer.GetString("aaServers_ServerNameCantBeNull"));

            aaServer serverInterface;
            lock (m_servers)
            {
                serverInterface = (aaServer)m_servers[name.Trim().ToUpper(CultureInfo.InvariantCulture)];

                // Already added so return existing
                if (serverInterface != null)
                {
                    return serverInterface;
                }

                // The server keeps the trimmed name with its original case; only the dictionary
                // key is upper-cased.
                serverInterface = new aaServer(name.Trim());

                m_servers.Add(serverInterface.Name.Trim().ToUpper(CultureInfo.InvariantCulture), serverInterface);
                serverInterface.SetServerList(this);

                WriteListToFile();
            }

            if (OnServerAdded != null)
            {
                OnServerAdded(this, new aaServerListChangeArgs(serverInterface));
            }

            return serverInterface;
        }

        /// <summary>
        /// Update a server 
        /// </summary>
        /// <param name="server">A server</param>
        public bool Update(IServerInterface server)
        {
            if (server == null)
                throw new ArgumentNullException(s_localizer.GetString("aaServers_ServerCantBeNull"));

            // The server is logged off before the check below. If the check fails, the method
            // returns false and leaves the server logged off.
            bool bLoggedOn = server.LoggedOn;
            server.LogOff();
            object savedServer;

            lock (m_servers)
            {
                savedServer = m_servers[server.Name.Trim().ToUpper(CultureInfo.InvariantCulture)];
                // Compares references, so only the instance actually stored in the list can be
                // updated.
                if (savedServer == null || savedServer != server)
                    return false;

                WriteListToFile();
            }

            if (OnServerUpdated != null)
            {
                OnServerUpdated(this, new aaServerListChangeArgs(server as aaServer));
            }

            if (bLoggedOn)
            {
                string s;
                // Logs back on only if the server was logged on before. A logon failure is
                // ignored, and the method still returns true.
                server.LogOn(out s);
            }

            return true;
        }

        /// <summary>
        /// Remove a server 
        /// </summary>
        /// <param name="server"></param>
        public bool Remove(IServerInterface server)
        {
            if (server == null)
                throw new ArgumentNullException(s_localizer.GetString("aaServers_ServerCantBeNull"));

            object savedServer;

            lock (m_servers)
            {
                savedServer = m_servers[server.Name.Trim().ToUpper(CultureInfo.InvariantCulture)];
                // As in Update, only the exact stored instance is removed; an equal-named
                // different object returns false.
                if (savedServer == null || savedServer != server)
                    return false;

                ((aaServer)server).SetServerList(null);

                // Logs off while the lock is held, so the server cannot be found in the list
                // during its logoff.
                server.LogOff();
                m_servers.Remove(server.Name.Trim().ToUpper(CultureInfo.InvariantCulture));

                WriteListToFile();
            }

            if (OnServerRemoved != null)
            {
                OnServerRemoved(this, new aaServerListChangeArgs(server as aaServer));
            }

            return true;
        }

        /// <summary>
        /// Logs on to all instrumented servers regardless of whether AutoConnect is enabled.
        /// </summary>
        public void QuickLogon()
        {
            aaServer svr;
            foreach (IServerInterface sv in Items)
            {
                svr = (aaServer)sv;
                try
                {
                    // One server's failure does not stop the others from logging on.
                    svr.QuickLogon();
                }
                catch
                {
                }
            }
        }

        // CreateTag optionally obeys auto-connect.
        public aaTag CreateTag(string serverName, string tagName, bool bObeyAutoConnect)
        {
            // A null serverName reaches GetServer, which throws ArgumentNullException.
            if (tagName == null)
                throw new ArgumentNullException(s_localizer.GetString("aaServers_TagNameCantBeNull"));

            aaServer server = GetServer(serverName) as aaServer;
            if (server == null)
                throw new ApplicationException(s_localizer.Format("aaServers_UnknownServerName", serverName));

            aaTag result = new aaTag(tagName, server);

            if (!server.LoggedOn)
            {
                // When asked to obey AutoConnect, a logged-off server with AutoConnect turned off
                // gets an unfilled tag and no logon attempt.
                if (bObeyAutoConnect && !server.AutoConnect)
                {
                    return result;
                }
                else
                {
                    string err;
                    if (!server.LogOn(out err))
                    {
                        Diagnostics.Logger.LogInfo(
                            s_localizer.Format("aaServers_FailedToConnect", serverName, err));
                        // A failed logon is only logged; the caller still gets an unfilled tag
                        // rather than an exception.
                        return result;
                    }
                }
            }

            // If it's a real server, we can fill in the fields.  Otherwise it's a pseudo-server,
            // we'll find out what it is (and thus the values of the fields) after we open it
            // as a tag.
            if (server.ServerType != aaServerType.Pseudo)
            {
                result.FillIn();
            }

            return result;
        }

        /// <summary>
        /// Gets the status of the servers
        /// </summary>
        /// <param name="loggedOn">number of loggedOn servers</param>
        /// <param name="loggedOff">number of loggedOff servers</param>
        /// <returns>overall status of the servers</returns>
        public aaServersStatus GetStatus(out int loggedOn, out int loggedOff)
        {
            loggedOn = 0;
            loggedOff = 0;

            IServerInterface[] serverInterfaceArray = Items;
            if (serverInterfaceArray.Length == 0)
            {
                return aaServersStatus.Off;
            }

            aaServer server;

            foreach (IServerInterface si in serverInterfaceArray)
            {
                server = (aaServer)si;
                if (server.LoggedOn)
                {
                    loggedOn++;
                }
            }

            // For example, 5 servers with 2 logged on gives loggedOff 3, which returns Mostly.
            loggedOff = serverInterfaceArray.Length - loggedOn;

            if (loggedOn == 0)
            {
                return aaServersStatus.No;
            }

            if (loggedOff == 0)
            {
                return aaServersStatus.Yes;
            }

            // Mostly means most servers are logged off. A tie, such as 2 on and 2 off, returns
            // Partially.
            if (loggedOff > loggedOn)
            {
                return aaServersStatus.Mostly;
            }
            else
            {
                return aaServersStatus.Partially;
            }
        }

        /// <summary>
        /// Returns the collection of time zone information for this aaServers
        /// collection.  The time zone information is held here because it applies
        /// to all of the servers in this collection, plus there is no place associated
        /// directly with any one server to store it.
        /// </summary>
        /// <remarks>
        /// CoCreate returns an IDispatch, but we still want to declare it as an
        /// aaTimeZoneList so that it can be passed into something else, e.g.
        /// aaHistData.TimeZones, that expects the native type.  Properties can declare
        /// they return native types, we just can't do it as readily for function returns.
        /// </remarks>
        public aaTimeZoneList TimeZones
        {
            get
            {
                if (m_timeZones == null)
                {
                    m_timeZones = new aaTimeZoneList();
                }
                return m_timeZones;
            }
        }

        /// <summary>
        /// This event is returned to the client when a server is added.
        /// </summary>
        public event ServerListChangeDelegate OnServerAdded;

        /// <summary>
        /// This event is returned to the client when a server is updated.
        /// </summary>
        public event ServerListChangeDelegate OnServerUpdated;

        /// <summary>
        /// This event is returned to the client when a server is removed.
        /// </summary>
        public event ServerListChangeDelegate OnServerRemoved;

        /// <summary>
        /// This event is returned to the client when the state of a server changes.
        /// </summary>
        public event ServerStateChangeDelegate OnServerStateChange;

        /// <summary>
        /// This event is returned to the client when a server wants to prompt user for input.
        /// </summary>
        public event NotifyUserDelegate OnNotifyUser;

        /// <summary>
        /// This event is returned to the client when the tag list on a server needs to be updated
        /// </summary>
        public event UpdateTagList OnUpdateTagList;

        /// <summary>
        /// Used internally to update the tag list on the server
        /// </summary>
        /// <param name="primaryServer">The server with the tag list to update</param>
        /// <param name="connectedServer">The currently connected server</param>
        internal void UpdateTagList(IServerInterface primaryServer, string connectedServer)
        {
            if (OnUpdateTagList != null)
            {
                OnUpdateTagList(primaryServer, connectedServer);
            }
        }

        /// <summary>
        /// Used internally to generate the OnServerStateChange event.
        /// </summary>
        /// <param name="s">The server</param>
        /// <param name="state">The state</param>
        /// <param name="when">Time of the event</param>
        /// <param name="message">Messages returned with the event</param>
        internal void ReportServerStateChange(aaServer s, aaServerState state, DateTime when, string message)
        {
            if (OnServerStateChange != null)
            {
                OnServerStateChange(this, new aaServerStateChangeArgs(s, state, when, message));
            }
        }

        /// <summary>
        /// Used internally to generate the OnNotifyUser event.
        /// </summary>
        /// <param name="s">The server</param>
        /// <param name="n">The notification type</param>
        /// <param name="message">Message returned with the event</param>
        /// <param name="data">Data used in communicating with the event handler</param>
        /// <returns>true if the event is supported, false if the notification should be processed internally</returns>
        internal bool NotifyUser(aaServer s, aaUserNotification n, string message, ref object data)
        {
            // The delegate is invoked only when someone subscribed. With a multicast delegate,
            // only the last handler's return value counts.
            return OnNotifyUser != null && OnNotifyUser(s, n, message, ref data);
        }

        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        private void WriteListToFile()
        {
            // A null file name means persistence is off.
            if (m_persistenceFileName == null || m_loadingList)
            {
                return;
            }

            SecureXmlDocument doc = new SecureXmlDocument();
            new FileIOPermission(FileIOPermissionAccess.AllAccess, m_persistenceFileName).Assert();
            try
            {
                try
                {
                    doc.Load(m_persistenceFileName);
                }
                catch
                {
                    // A missing or unreadable file is replaced by an empty root, so the first save
                    // creates the file.
                    doc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><root/>");
                }

                XmlElement serverLists = (XmlElement)doc.DocumentElement.SelectSingleNode("serverLists");
                if (serverLists == null)
                {
                    serverLists = doc.CreateElement("serverLists");
                    doc.DocumentElement.AppendChild(serverLists);
                }
                else
                {
                    serverLists = aaXmlTools.UnwrapElement(doc, doc.DocumentElement, serverLists);
                }

                // Now look for our particular key.
                XmlElement serverList = FindServerList(serverLists);
                if (serverList != null)
                {
                    // The matching list is detached and emptied, then appended again below. Lists
                    // under other keys in the same file are left untouched.
                    serverLists.RemoveChild(serverList);
                    serverList.RemoveAll();
                }
                else
                {
                    serverList = doc.CreateElement("serverList");
                }

                // If we have a key, put it in the "serverList" element that we store.
                if (m_persistenceKey != null)
                {
                    // RemoveAll also removed the KEY attribute, so it has to be set again here.
                    aaXmlTools tools = new aaXmlTools(doc, serverList);
                    tools.AddNewAttribute("KEY", m_persistenceKey);
                }

                // now store all the servers
                aaServer server;

                // Items takes the lock on m_servers, which the calling thread already holds when
                // called from Add or Remove; Monitor locks can be re-entered by the same thread.
                foreach (IServerInterface sv in Items)
                {
                    server = (aaServer)sv;
                    XmlElement serv = doc.CreateElement("server");
                    server.CreateXml(doc, serv);
                    serverList.AppendChild(serv);
                }

                serverLists.AppendChild(serverList);
                // Wraps serverLists back into its stored form before saving, as the reverse of
                // UnwrapElement.
                aaXmlTools.WrapElement(doc, serverLists);
                doc.Save(m_persistenceFileName);
            }
            finally
            {
                CodeAccessPermission.RevertAssert();
            }
        }

        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        private void ReadListFromFile()
        {
            new FileIOPermission(FileIOPermissionAccess.Read, m_persistenceFileName).Assert();
            m_loadingList = true;

            try
            {
                // A missing file leaves the list empty, and nothing is created.
                if (!File.Exists(m_persistenceFileName))
                {
                    return;
                }

                SecureXmlDocument doc = new SecureXmlDocument();

                doc.Load(m_persistenceFileName);

                XmlElement serverLists = (XmlElement)doc.DocumentElement.SelectSingleNode("serverLists");
                if (serverLists != null)
                {
                    serverLists = aaXmlTools.UnwrapElement(doc, doc.DocumentElement, serverLists);

                    XmlElement serverList = FindServerList(serverLists);

                    if (serverList != null)
                    {
                        XmlNodeList nodeList = serverList.SelectNodes("server");
                        foreach (XmlNode node in nodeList)
                        {
                            try
                            {
                                // InTouch history servers are skipped unless the constructor
                                // enabled them.
                                if (!m_enableInTouchHistory && aaServer.IsLGHTypeServer((XmlElement)node))
                                    continue;

                                // A bad server entry is skipped on its own, so the rest still
                                // load.
                                AddServer(aaServer.CreateServerFromXml((XmlElement)node));
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            finally
            {
                m_loadingList = false;
                CodeAccessPermission.RevertAssert();
            }
        }

        private XmlElement FindServerList(XmlElement serverLists)
        {
            StringBuilder sb = new StringBuilder("serverList[");
            // No key selects the list that has no KEY attribute, so keyed and unkeyed lists never
            // collide.
            if (m_persistenceKey == null)
            {
                sb.Append("not(@KEY)");
            }
            else
            {
                sb.Append("@KEY=").Append(ToXPathLiteral(m_persistenceKey));
            }
            sb.Append(']');
            return (XmlElement)serverLists.SelectSingleNode(sb.ToString());
        }

        /// <summary>
        /// Quotes a value as an XPath string literal. For example, a'b contains no double quote, so
        /// it becomes "a'b"; a value containing both kinds of quote is split with concat.
        /// </summary>
        private static string ToXPathLiteral(string value)
        {
            if (value.IndexOf('\'') < 0)
                return "'" + value + "'";
            if (value.IndexOf('"') < 0)
                return "\"" + value + "\"";
            return "concat('" + value.Replace("'", "', \"'\", '") + "')";
        }

        /// <summary>
        /// Constructor method for registration
        /// </summary>
        /// <param name="t">Type of class being registered</param>
        [ComRegisterFunction()]
        private static void ComRegister(Type t)
        {
            aaCOMInterop.ComRegister(t, false);
        }

        /// <summary>
        /// Destructor method for registration.
        /// </summary>
        /// <param name="t">Type of class being unregistered</param>
        [ComUnregisterFunction()]
        private static void ComUnregister(Type t)
        {
            aaCOMInterop.ComUnregister(t);
        }

        public void DisposeServersCollection()
        {
            Diagnostics.Logger.LogTrace("DisposeServersCollection...");
            if (m_servers != null)
            {                
                try
                {
                    aaServer server;
                    // Count is read on every pass; SetServerList(null) may change it if it touches
                    // this list.
                    for (int i = 0; i < m_servers.Count; i ++)
                    {
                        server = (aaServer)ItemByIndex(i);
                        // Servers that are already logged off are not detached; the Clear call
                        // below drops them.
                        if (server != null && server.LoggedOn)
                        {
                            Diagnostics.Logger.LogTrace("Logging off server: " + server.Name);
                            server.SetServerList(null);
                            server.LogOff();
                        }
                    }

                    m_servers.Clear();
                    m_servers = null;
                }
                catch (System.Data.SqlClient.SqlException sqe)
                {
                    // Only SQL errors are caught; any other exception propagates and leaves
                    // m_servers in place.
                    Diagnostics.Logger.LogWarning("DisposeServersCollection... unsuccessful. " + sqe.ToString());
                }
            }
        }

        private static aaLocalizer s_localizer =
            aaLocalizer.GetLocalizer("ElleLix.HistClient.Database.Localization");

        private SortedList m_servers;
        private string m_persistenceKey;
        private string m_persistenceFileName;
        [NonSerialized]
        private bool m_loadingList;
        private aaTimeZoneList m_timeZones;
        private string m_applicationName;
        /// <summary>
        /// Starts false, so InTouch history servers are filtered out unless the constructor turns
        /// them on.
        /// </summary>
        private bool m_enableInTouchHistory = false;
    }
}
