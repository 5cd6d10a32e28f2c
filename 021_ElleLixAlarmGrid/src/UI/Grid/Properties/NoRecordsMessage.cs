/*
 * Holds whether a no-records message is enabled and what it says. It is disabled and empty by
 * default, and Dispose releases nothing.
 */
using System;
using ElleLix.AlarmGrid.Common;

namespace ElleLix.AlarmGrid.UI.Grid.Properties
{
    public class NoRecordsMessage : IDisposable{
        private bool m_Enabled = false;
        private string m_Message = "";

        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public string Message
        {
            get { return m_Message; }
            set { m_Message = value; }
        }

        public void Dispose()
        {
        }
    }
}
