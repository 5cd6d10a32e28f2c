/*
 * COM-visible event delegate taking a source object and aaServerStateChangeArgs.
 */
using System.Runtime.InteropServices;
 
namespace ElleLix.HistClient.Database
{
    [ComVisible(true)]
    public delegate void ServerStateChangeDelegate(object source, aaServerStateChangeArgs args);
}
