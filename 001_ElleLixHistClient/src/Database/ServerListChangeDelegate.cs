/*
 * COM-visible event delegate taking a source object and aaServerListChangeArgs.
 */
using System.Runtime.InteropServices;
 
namespace ElleLix.HistClient.Database
{
    [ComVisible(true)]
    public delegate void ServerListChangeDelegate(object source, aaServerListChangeArgs args);
}
