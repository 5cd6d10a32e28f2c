/*
 * Holds a custom message string. The getter turns null into an empty string, so callers never
 * receive null, and Dispose does nothing.
 */
using System;
using ElleLix.AlarmGrid.UI.Action;
namespace ElleLix.AlarmGrid.UI.Grid.Properties
{
    public class ShowMessage : IDisposable
    {
        public string CustomMessage
        {
            get { return (m_CustomMessage == null) ? ("") : m_CustomMessage; }
            set { m_CustomMessage = value; }
        }

        #region Private Variable
        private string m_CustomMessage = "";
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // do nothing
        }
        #endregion
    }
}
