using System.ComponentModel; 

namespace ElleLix.Database.ConnectionManager
{
    /// <summary>
    /// Carries the finished transaction to handlers of the asynchronous execute, together with any
    /// error or cancellation.
    /// </summary>
    public class DCMTransactionExecuteCompletedEventArgs : AsyncCompletedEventArgs
    {
        private DCMTransaction m_DCMTransaction; 

        /// <summary>
        /// userState is always null, so handlers identify the operation through Transaction.
        /// </summary>
        public DCMTransactionExecuteCompletedEventArgs(System.Exception exception, bool canceled, DCMTransaction tran) 
            : base(exception, canceled, null)
        {
            m_DCMTransaction = tran; 
        }

        public DCMTransaction Transaction
        {
            get
            {
                return m_DCMTransaction;
            }
        }


    }
}
