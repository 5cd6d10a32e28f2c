/*
 * Carries a tag string and a boolean to handlers of the delegate above, as public fields that the
 * constructor sets.
 */
using System;

namespace ElleLix.HistClient.UI
{
    public delegate void aaBoolChangedEventHandler(object sender, aaBoolChangedEventArgs e);

    public partial class aaBoolChangedEventArgs : EventArgs
    {
      public aaBoolChangedEventArgs(string pItemTag, bool pItemValue)
      {
         this.Item        = pItemTag;
         this.Value       = pItemValue;
      }
      public string Item = string.Empty;
      public bool Value = false;


    }
}
