/*
 * Carries a key and a boolean that handlers may change, so that subscribers to a shortcut event
 * can report a decision back to the code that raised it.
 */
using System.Windows.Forms;

namespace ElleLix.HistClient.UI
{
    // Summary: 
    //     implementation of the event args
    public partial class aaBoolChangedEventArgs : System.EventArgs
    {
        private bool m_flag;
        private System.Windows.Forms.Keys m_keyData;
        public aaBoolChangedEventArgs(bool flag, Keys keyData)
        {
            this.m_flag = flag;
            this.m_keyData = keyData;
        }

        /// <summary>
        /// The setter lets a handler change the value that the code raising the event reads back
        /// afterwards.
        /// </summary>
        public System.Boolean Flag
        {
            set
            {
                m_flag = value; 
            }
            get
            {
                return m_flag;
            }
           
        }

        public Keys KeyData
        {
            get
            {
                return m_keyData;
            }
        }
    }
}
