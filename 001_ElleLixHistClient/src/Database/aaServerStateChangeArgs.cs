/*
 * An immutable event argument, visible to COM, that bundles a server with a state value, a
 * timestamp and a message. The constructor sets all four, and the getters only read them back.
 */
using System;
using System.Runtime.InteropServices;


namespace ElleLix.HistClient.Database
{
    [ComVisible(true), ProgId(@"ElleLix.HistClient.Database.aaServerStateChangeArgs")]
    [Guid("AE598561-8D41-4b70-96E9-C4D34F2923D9")]
    [ClassInterface(ClassInterfaceType.None)]
    public class aaServerStateChangeArgs : EventArgs, IServerStateChangeArgsInterface
    {
        private IServerInterface m_server;
        private aaServerState m_state;
        private DateTime m_when;
        private String m_message;

        public IServerInterface Server { get { return m_server; } }
        public aaServerState State { get { return m_state; } }
        public DateTime When { get { return m_when; } }
        public String Message { get { return m_message; } }

        public aaServerStateChangeArgs(IServerInterface s, aaServerState state, DateTime when, String message)
        {
            m_server = s;
            m_state = state;
            m_when = when;
            m_message = message;
        }
    }
}
