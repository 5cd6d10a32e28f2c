using System;
using System.Runtime.InteropServices;
using ElleLix.HistClient.Util;

namespace ElleLix.HistClient.Database
{
	/// <summary>
	/// The collection of historian servers. It raises events when a server is added, removed or
	/// updated, and when a server changes state.
	/// </summary>
	[Guid("672460C3-28C3-44c6-8B2C-6E9A9ABAC118")]
    [ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IServersInterface
	{
		// add a server
        [DispId(0x60020000)]
		IServerInterface Add(string name);
		
		// get by name
        [DispId(0x60020001)]
		IServerInterface GetServer(string name);

		// remove a server from the collection
        [DispId(0x60020002)]
		bool Remove(IServerInterface server);
		
		// update server object with client side contents
        [DispId(0x60020003)]
		bool Update(IServerInterface server);
	
		// get the server count
        [DispId(0x60020004)]
		int Count
		{
			get;
		}

		// get enumerator
        [DispId(0x60020005)]
		IServerInterface[] Items
		{
			get;
		}

		// get/set application name
        [DispId(0x60020006)]
		string ApplicationName
		{
			get;set;
		}

		// add a server object
        [DispId(0x60020008)]
		bool AddServer(IServerInterface server);

		// get timezones
        [DispId(0x60020009)]
		aaTimeZoneList TimeZones
		{
			get;
		}

		// add a server handler
		event ServerListChangeDelegate OnServerAdded;

		// remove a server handler
		event ServerListChangeDelegate OnServerRemoved;

		// update a server handler
		event ServerListChangeDelegate OnServerUpdated;

		// server state change
		event ServerStateChangeDelegate OnServerStateChange;

		// notification handler
		event NotifyUserDelegate OnNotifyUser;

		// resurect a tag from RDBMS
        [DispId(0x60020014)]
		aaTag CreateTag(string serverName, string tagName, bool bObeyAutoConnect);

        /// <summary>
        /// The counts of logged-on and logged-off servers are returned through the out parameters.
        /// </summary>
        [DispId(0x60020015)]
		aaServersStatus GetStatus(out int loggedOn, out int loggedOff);

        [DispId(0x60020016)]
		void QuickLogon();	
		
		/// <summary>
		/// return an indexed interface
		/// </summary>
        [DispId(0x60020018)]
		IServerInterface ItemByIndex(int index);

		/// <summary>
		/// dispose server object collection. 
		/// This should only be used when a application is shutting down because it will
		/// clean up server object. This method is for specific use only. Most application
		/// should not need to call this method.
		/// WARNING - AFTER this call, server collection will be in an undetermined state. 
		/// DO NOT use this object again.
		/// </summary>
        [DispId(0x60020020)]
		void DisposeServersCollection();

		/// <summary>
		/// Raised with the primary server and the name of the server it is connected to, so tag
		/// lists can be refreshed.
		/// </summary>
		event UpdateTagList OnUpdateTagList;

	}
}
