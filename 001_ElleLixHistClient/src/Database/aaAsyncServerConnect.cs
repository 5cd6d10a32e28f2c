namespace ElleLix.HistClient.Database
{
	/// <summary>
	/// This holds a server and the result of its last logon, so the logon can run on another thread
	/// and the result be read afterwards.
	/// </summary>
	public class aaAsyncServerConnect
	{
		private	IServerInterface	m_Server;		/// Server object for which to perform
													/// an asynchronous connect
		private bool				m_bConnected;	/// Flag indicating if the server
													/// is connected

		public aaAsyncServerConnect()
		{
			m_Server		= null;
			m_bConnected	= false;
		}

		/// <summary>
		/// Perform a quick logon to the server
		/// </summary>
		public void QuickLogon()
		{
			// With no server set, nothing happens and Connected keeps its earlier value.
			if ( m_Server != null )
				m_bConnected	= m_Server.QuickLogon();
		}

		/// <summary>
		/// Perform a logon to the server
		/// </summary>
		public void Logon()
		{
			if ( m_Server != null )
			{
				string	sLogonMsg;
				// The logon message is discarded; only the success flag is kept.
				m_bConnected	= m_Server.LogOn( out sLogonMsg );
			}
		}

		#region Properties
		/// <summary>
		/// Gets or sets the server object created for this connection
		/// </summary>
		public IServerInterface Server { get{ return m_Server; } set{ m_Server = value; } }

		/// <summary>
		/// Gets a flag indicating if the server is successfully connected
		/// </summary>
		public bool Connected { get{ return m_bConnected; } }
		#endregion

	}
}
