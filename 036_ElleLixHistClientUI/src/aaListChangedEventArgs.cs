using System;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// implementation of the event args
    /// </summary>
    public partial class aaListChangedEventArgs : EventArgs
    {
        /// <summary>
        /// row that has been changed
        /// </summary>
        private int	m_row;

        /// <summary>
        /// property exposes row that changed
        /// </summary>
        public int Row
        {
            get{return m_row;}
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="p_row"></param>
        public aaListChangedEventArgs(int	p_row)
        {
            // Row is the index the action applied to before the owner changed the list. ItemAdded
            // always passes 0.
            m_row = p_row;
        }
    }
}
