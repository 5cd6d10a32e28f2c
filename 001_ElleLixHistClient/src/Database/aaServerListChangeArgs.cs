/*
 * An event argument, visible to COM under a fixed GUID and ProgId, that carries one server
 * reference for a server-list change. The constructor sets the reference and it is read-only after
 * that.
 */
using System;
using System.Runtime.InteropServices;


namespace ElleLix.HistClient.Database
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients reach this object only through
    /// IServerListChangeArgsInterface.
    /// </summary>
    [ComVisible(true), ProgId(@"ElleLix.HistClient.Database.aaServerListChangeArgs")]
    [Guid("C28632C6-A046-4ed2-9979-9BE733D06EAB")]
    [ClassInterface(ClassInterfaceType.None)]
    public class aaServerListChangeArgs : EventArgs, IServerListChangeArgsInterface
    {
        private IServerInterface m_server;
        public IServerInterface Server { get { return m_server; } }

        public aaServerListChangeArgs(IServerInterface s)
        {
            m_server = s;
        }
    }
}
