/*
 * Carries a change-type string and an untyped item to handlers of the delegate. Handlers must cast
 * Item to use it as a specific type.
 */
using System;

namespace ElleLix.HistClient.UI
{
    public delegate void ListChangedEventHandler(object sender, aaListChangedEventArgs e);

    public partial class aaListChangedEventArgs : EventArgs
    {

        public aaListChangedEventArgs(string strChangeType,object objItem)
        {
            this.ChangeType  = strChangeType;
            this.Item = objItem;      
        }


        public string ChangeType = string.Empty;

        public object Item = null;

    }
}
