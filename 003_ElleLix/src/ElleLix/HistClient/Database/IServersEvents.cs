/*
 * Declares a dispatch-only COM event interface that tells a listener, through fixed dispatch IDs
 * one to four, when a server is added, updated or removed, or changes state.
 */
using System;
using System.Runtime.InteropServices;

namespace ElleLix.HistClient.Database
{
	// The IServerEvents Interface
	[ComVisible(true)]
	[Guid("EE0A7E6B-189F-49e0-A1FE-09F833760318")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IServersEvents
	{
		[DispId(1)]
		void OnServerAdded
			(Object source, aaServerListChangeArgs args);
		[DispId(2)]
		void OnServerUpdated
			(Object source, aaServerListChangeArgs args);
		[DispId(3)]
		void OnServerRemoved
			(Object source, aaServerListChangeArgs args);
	    [DispId(4)] void OnServerStateChange(Object source, aaServerStateChangeArgs args);
	}
}
