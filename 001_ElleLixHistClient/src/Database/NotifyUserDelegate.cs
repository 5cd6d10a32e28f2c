/*
 * COM-visible delegate returning bool; its data argument is passed by reference.
 */
using System.Runtime.InteropServices;
 
namespace ElleLix.HistClient.Database
{
    [ComVisible(true)]
    public delegate bool NotifyUserDelegate(IServerInterface server, aaUserNotification notice, string message, ref object data);
}
