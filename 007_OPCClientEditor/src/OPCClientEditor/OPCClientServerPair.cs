/*
 * Describes OPC servers: a ServerType enum with one fixed GUID per type in Category, ServerInfo
 * for naming one server as \\host\ProgID or as an opcda URL, and ServerList, which wraps the COM
 * object registered as OPC.ServerList.1. A ServerList is created locally, for a host, or around an
 * existing COM object. EnumServers then yields CLSIDs for a set of category GUIDs, and
 * GetClassDetails and CLSIDFromProgID translate between CLSIDs and ProgIDs. Release frees the COM
 * reference when done.
 */
using System;

namespace OPCClientEditor
{
	public enum ServerType 
	{
		Unspecified = 0,
		COM_DA_20   = 1,
		COM_DA_30   = 2,
		XML_DA_10   = 3,
		COM_DX_10   = 4,
	}

	/// <summary>
	/// Each ServerType except Unspecified has one fixed GUID here. The two private Get overloads
	/// convert in both directions, mapping anything unknown to Guid.Empty or Unspecified.
	/// </summary>
	public class Category
	{
		static public readonly Guid COM_DA_20 = new Guid("63D5F432-CFE4-11d1-B2C8-0060083BA1FB");
		static public readonly Guid COM_DA_30 = new Guid("CC603642-66D7-48f1-B69A-B625E73652D7");
		static public readonly Guid XML_DA_10 = new Guid("3098EDA4-A006-48b2-A27F-247453959408");
		static public readonly Guid COM_DX_10 = new Guid("A0C85BB8-4161-4fd6-8655-BB584601C9E0");

        private Guid Get(ServerType serverType)
        {
            switch (serverType)
            {
                case ServerType.COM_DA_20 : return COM_DA_20;
                case ServerType.COM_DA_30 : return COM_DA_30;
                case ServerType.XML_DA_10 : return XML_DA_10;
                case ServerType.COM_DX_10 : return COM_DX_10;
                default                   : return Guid.Empty;
            }
        }

        private ServerType Get(Guid category)
        {       
            if (category == COM_DA_20) return ServerType.COM_DA_20; 
            if (category == COM_DA_30) return ServerType.COM_DA_30; 
            if (category == XML_DA_10) return ServerType.XML_DA_10; 
            if (category == COM_DX_10) return ServerType.COM_DX_10; 
            return ServerType.Unspecified;
        }
    }

    public class ServerInfo
    {
        public string HostName    = null;
        public string ProgID      = null;
        public string VerIndProgID= null;
        public string Description = null;
        public Guid   Clsid       = Guid.Empty;
        public object Instance    = null;

        public ServerInfo()
        {   
        }

        /// <summary>
        /// Splits \\host\ProgID at the last backslash: \\plant1\Srv.1 gives HostName plant1 and
        /// ProgID Srv.1. A name without the leading \\ is a local ProgID. A \\ name with no further
        /// backslash, such as \\Srv.1, returns an object with both fields null. Null input returns
        /// null.
        /// </summary>
        static public ServerInfo ParseName(string serverName)
        {
            if (serverName == null) return null;

            ServerInfo server = new ServerInfo();

            if (!serverName.StartsWith(@"\\"))
            {
                server.HostName = null;
                server.ProgID = serverName;
            }
            else
            {
                int delimit = serverName.LastIndexOf(@"\");
                if (delimit > 1)
                {
                    server.HostName = serverName.Substring(2, delimit-2);
                    server.ProgID = serverName.Substring(delimit+1);
                }
            }
            
            return server;
        }

        static public ServerInfo ParseUrl(string serverUrl)
        {
            if (serverUrl == null) return null;

            ServerInfo server = new ServerInfo();
            string url = serverUrl;

            int delimit = url.LastIndexOf(@"/");
            if (delimit == -1) return null;

            string clsid = url.Substring(delimit+1);
            url = url.Substring(2, delimit-2);

            try
            {
                server.Clsid = new Guid(clsid);
            }
            catch
            {
                return null;
            }

            delimit = url.LastIndexOf(@"/");
            if (delimit == -1) return null;

            server.ProgID = url.Substring(delimit+1);
            url = url.Substring(2, delimit-2);

            delimit = url.LastIndexOf(@"/");
            if (delimit == -1) return null;

            server.HostName = url.Substring(delimit+1);

            return server;
        }

        public string ToUrl()
        {
            return "opcda://" + ((HostName == null || HostName == "")? "localhost":HostName) + "/" + ProgID + "/{" + Clsid.ToString() + "}";
        }

        public override string ToString()
        {
            // Equality and hashing both rest on this text, so two instances match when host and
            // ProgID agree case-sensitively, whatever their Clsid, Description or Instance.
            if (HostName == null || HostName == "")
            {
                return ProgID;
            }

            return @"\\" + HostName + @"\" + ProgID;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override bool Equals(object server)
        {
            // The exact type check means instances of derived types never compare equal.
            if (server == null || server.GetType() != typeof(ServerInfo))
            {
                return false;
            }

            return ToString() == server.ToString();
        }
    }
    
    public class ServerList
    {    
        private OpcEnumLibInterop.IOPCServerList m_server;

        /// <summary>
        /// GetTypeFromProgID with throwOnError set to true throws when the ProgID is not
        /// registered.
        /// </summary>
        public ServerList()
        {
            Type type = Type.GetTypeFromProgID("OPC.ServerList.1", true);
            m_server = Activator.CreateInstance(type) as OpcEnumLibInterop.IOPCServerList;
        }

        public ServerList(Host host)
        {        
            // Looks up the ProgID on the given host, or locally when host is null, and creates the
            // instance through ComApi.CreateInstance with that type's GUID.
            Type type = Type.GetTypeFromProgID("OPC.ServerList.1", (host!=null)?host.HostName:null, true);
            m_server = ComApi.CreateInstance(type.GUID, host) as OpcEnumLibInterop.IOPCServerList;
        }

        /// <summary>
        /// Wraps an existing COM object; the cast throws if the object does not implement
        /// IOPCServerList.
        /// </summary>
        public ServerList(object server)
        {
            m_server = (OpcEnumLibInterop.IOPCServerList)server;
        }
        
        public void Release()
        {
            if (m_server != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_server);
            }
        }

        public object GetServer()
        {
            return m_server;
        }
        
        public OpcEnumLibInterop.IEnumGUID EnumServers(Guid[] categories)
        {		
            OpcEnumLibInterop.IEnumGUID enumInterface = null;        
        
            // The same category array is passed as both the implemented and the required list, in
            // COM array form: a count plus the first element by reference. An empty array throws
            // IndexOutOfRangeException at categories[0] before the call is made.
            m_server.EnumClassesOfCategories(
                Convert.ToUInt32(categories.Length),
                ref categories[0],
                Convert.ToUInt32(categories.Length),
                ref categories[0],
                out enumInterface);

            return enumInterface;
        }

        public void GetClassDetails(Guid clsid, out string progID, out string usertype)
        {
            // Any COM failure is swallowed and reported as two empty strings.
            try
            {
                m_server.GetClassDetails(
                    ref clsid,
                    out progID,
                    out usertype);
            }
            catch
            {
                progID = string.Empty;
                usertype = string.Empty;
            }
        }

        public Guid CLSIDFromProgID(string progID)
        {
            Guid clsid = Guid.Empty;

            // Unlike GetClassDetails, this method does not catch failures, so they reach the
            // caller.
            m_server.CLSIDFromProgID(
                progID,
                out clsid);
            
            return clsid;            
        }
    }
}
