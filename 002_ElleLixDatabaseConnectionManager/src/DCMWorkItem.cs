using System;
using System.ComponentModel;
using System.Threading;

namespace ElleLix.Database.ConnectionManager
{
    /// Class is used to hold and pass the relevant information when scheduling a workitem to the 
    /// execution queue.
    internal class DCMWorkItem
    {
        /// <summary>
        /// DCMWorkItem constructor. This constructor takes the following parameters.
        /// </summary>
        /// <param name="cmd">DCMCommand object to be used for executing the workitem</param>
        /// <param name="trans">DCMTransaction object to be used for executing the workitem</param>
        /// <param name="conn">DCMConnection object used for executing the workitem</param>
        /// <param name="isAsyncCall">Bool to indicate an asynchronous operation</param>
        /// <param name="operation">AsyncOperation type object to indicate an asynchronous operation</param>
        public DCMWorkItem(DCMCommand cmd, DCMTransaction trans, DCMConnection conn, bool isAsyncCall, AsyncOperation operation)
        {
            // Command, transaction and connection are held by reference, so the worker thread runs
            // against the caller's objects, not copies.
            m_command = cmd;
            m_transaction = trans;                        
            m_connection = conn;
            m_isAsyncCall = isAsyncCall;
            // The operation is stored as passed, alongside isAsyncCall; nothing in this
            // constructor checks that the two agree.
            m_operation = operation;

            // A new DCMDiagnosticDuration is created for every work item, so each queued item
            // times its own wait and no timing is shared between items.
            m_queuedDuration = new DCMDiagnosticDuration();
            // Cancel starts cleared; setting it later asks the DCM to stop an execution that is
            // already running, not to drop the item from the queue.
            m_bCancel = false;
            // SyncEvent starts as null; the queuing thread sets it only when it intends to block
            // until the worker finishes, so code signalling completion has to allow for null.
            m_SyncEvent = null;   
        }

        /// <summary>
        /// SyncEvent getter. This object is used when there is a need to flag the main thread that 
        /// the worker thread is done. Some short lived command use this facility. This is possible since
        /// for those commands, the main thread itself may be waiting for the worker thread to get over
        /// with its job.
        /// </summary>
        public AutoResetEvent SyncEvent { get { return m_SyncEvent; } set { m_SyncEvent = value; } }

        /// <summary>
        /// Command object associated with the workitem.
        /// </summary>
        internal DCMCommand m_command;

        /// <summary>
        /// Transaction object associated with the workitem.
        /// </summary>
        internal DCMTransaction m_transaction;

        /// <summary>
        /// Connection object associated with the workitem.
        /// </summary>
        internal DCMConnection m_connection;

        /// <summary>
        /// Indicates whether the call is an async call.
        /// </summary>
        internal bool m_isAsyncCall;

        /// <summary>
        /// Object to indicate the original thread that triggered the call.
        /// </summary>
        internal AsyncOperation m_operation;

        /// <summary>
        /// Diagnostic object to indicate how long the workitem was queued.
        /// </summary>
        internal DCMDiagnosticDuration m_queuedDuration;

        /// <summary>
        /// Flag to indicate whether the DCM should cancel the execution that's currently taking place.
        /// </summary>
        internal bool m_bCancel;

        /// <summary>
        /// Object to let main thread (thread that queues the workitem) know that any command that it is 
        /// waiting for has been processed by the worker thread.
        /// </summary>
        internal AutoResetEvent m_SyncEvent;
    }
}
