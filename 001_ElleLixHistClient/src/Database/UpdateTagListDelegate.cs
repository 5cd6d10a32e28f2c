/*
 * COM-visible delegate taking a primary server and a connected server name.
 */
using System.Runtime.InteropServices;
 
namespace ElleLix.HistClient.Database
{
    [ComVisible(true)]
    public delegate void UpdateTagList(IServerInterface primaryServer, string connectedServerName);
}
