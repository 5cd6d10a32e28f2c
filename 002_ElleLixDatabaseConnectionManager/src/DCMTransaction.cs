using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.ComponentModel;
using System.Threading;

using ElleLix.Diagnostics;

namespace ElleLix.Database.ConnectionManager
{
    /// <summary>
    /// An instance of this class encapsulates all the functionality associated with a database transaction processing.
    /// Transactions are associated with a database connection. A DCMTransaction can have one or more database commands
    /// executed on a single connection. The statements executed as part of transactions will result in an atomic operation.
    /// </summary>
    public class DCMTransaction : IDisposable
    {		
        /// <summary>
        /// Defines the property whether the outcome of transaction is caller specific or not.true if the caller wants
        /// the callback to be done whenever the transaction is completed irrespective of whoever initiated the transaction.
        /// false if the caller wants the callback to be done only if initiated by the client consuming this API.
        /// </summary>
        private bool m_bClientConsumedCallBack = true;

        /// <summary>
        /// Defines the id of the thread on which the ExecuteCompleted callback of this transaction object runs.
        /// </summary>
        private int m_iAsyncCallThreadId = -1;

        /// <summary>
        /// Defines the provider name for the database owning this transaction.
        /// </summary>
        string m_dbProviderName;

        /// <summary>
        /// The database connection object associated with the transaction.
        /// </summary>
        DbConnection m_DbConnection = null;

        /// <summary>
        /// Defines the database transaction object.
        /// </summary>
        DbTransaction m_dbTransaction = null;

        /// <summary>
        /// Defines the transaction status.
        /// </summary>
        internal DCMTransactionStatus m_TransactionStatus;

        /// <summary>
        /// Defines the transaction exception.
        /// </summary>
        internal Exception m_TransactionException;

        /// <summary>
        /// Defines the commands contained in the transactions.
        /// </summary>
        internal List<DCMCommand> m_Commands;

        /// <summary>
        /// Defines the connection object to which this transaction is linked to.
        /// </summary>
        internal DCMConnection m_Connection;

        /// <summary>
        /// Defines the cancelled flag of this transaction.
        /// </summary>
        internal bool m_bCancel;

        /// <summary>
        /// Stores the client tag associated with this transaction object.
        /// </summary>
        private Object m_Tag;

        /// <summary>
        /// Defines the disposed flag of this transaction.
        /// </summary>
        private bool m_disposed = false;

        /// <summary>
        /// Defines the count of how many times the consumer of this library called ExecuteAsync from within an ExecuteCompleted callback. 
        /// </summary>
        private int m_iAllowedAsyncCount = 0;
			
		/// <summary>
		/// Property defines whether the transaction is cancelled.
		/// </summary>
		public bool IsCanceled
		{
			get
			{
				// This has no disposed check, so it stays readable after Dispose. Setting true
				// only raises the flag. Unlike Cancel, it does not interrupt a command that is
				// executing.
				return m_bCancel;
			}
			set
			{
                m_bCancel = value;
			}
		}
		
		/// <summary>
		/// Property to retrieve status of transaction object. Invoking Execute() or ExecuteAsync() on
		/// transaction object will update the status to allow applications to track the asynchronous
		/// invocations.
		/// </summary>
		public DCMTransactionStatus TransactionStatus
		{
			get
			{
                if (this.m_disposed)
                    throw new ObjectDisposedException(nameof(DCMTransaction));
                else
                    return m_TransactionStatus;
			}
		}
				
		/// <summary>
		/// Property to retrieve an exception generated during query execute.
		/// </summary>
		public Exception TransactionException
		{
			get
			{
                if (this.m_disposed)
                    throw new ObjectDisposedException(nameof(DCMTransaction));
                else
                    return m_TransactionException;
			}
		}

        /// <summary>
        /// Property to retrieve the commands linked to this transaction.
        /// </summary>
        public DCMCommandCollection Commands
        {
            get
            {
                if (this.m_disposed)
                    throw new ObjectDisposedException(nameof(DCMTransaction));
                else
                {
                    // Returns a fresh copy. Adding to or removing from it does not change the
                    // commands this transaction runs.
                    DCMCommandCollection myCommands = new DCMCommandCollection();
                    foreach (DCMCommand command in this.m_Commands)
                    {
                        myCommands.Add(command);
                    }
                    return myCommands;
                }
            }
        }

        /// <summary>
        /// Property to retrieve client stored tag object.
        /// </summary>
        public Object Tag
        {
            get
            {
                if (this.m_disposed)
                    throw new ObjectDisposedException(nameof(DCMTransaction));
                else
                    return m_Tag;
            }
            set
            {
                if (this.m_disposed)
                    throw new ObjectDisposedException(nameof(DCMTransaction));
                else
                    m_Tag = value;
            }
        }

        /// <summary>
        /// Property to retrieve DCMConnection attached to this transaction.
        /// </summary>
        public DCMConnection Connection
        {
            get
            {
                if (this.m_disposed)
                    throw new ObjectDisposedException(nameof(DCMTransaction));
                else
                    return m_Connection;
            }
        }

        /// <summary>
        /// Property defines whether the object is disposed or exists.
        /// </summary>
        public bool isValid
        {
            get
            {
                // Readable after Dispose, unlike the other members, so callers can test it safely.
                return !this.m_disposed;
            }
        }

        /// <summary>
        /// Specifies a handler for the ExecuteCompleted event.
        /// </summary>               
        public event DCMTransactionExecuteCompletedEventHandler ExecuteCompleted;

		//------------------------------- METHODS -------------------------------//		

        /// <summary>
        /// Constructor of the class initiates the transaction object.
        /// </summary>
        internal DCMTransaction(String dbProviderName, DCMConnection connection)
        {
            // Storing database provider name
            this.m_dbProviderName = dbProviderName;

            // Storing connection object
            this.m_Connection = connection;

            // Obtaining database connection object
            this.m_DbConnection = connection.ADODbConnection;
            
            // A new transaction starts Idle, so the first Execute or ExecuteAsync passes the
            // Queued/Executing guard.
            m_TransactionStatus = DCMTransactionStatus.Idle;
            m_TransactionException = null;

            m_Commands = new List<DCMCommand>();

            m_bCancel = false;

            // Make entry of transaction object in the connection's transaction collection
            lock (connection.m_transactions)
            {
                // Registered under a lock on the list; Dispose removes it under the same lock.
                connection.m_transactions.Add(this);
            }
        }

       
        /// <summary>
        /// Destructor of the class initiates the clean-up of transaction
        /// object.
        /// </summary>
        ~DCMTransaction()
        {
            // Add to the Logger - for debugging purposes
            Logger.LogCtorDtor(String.Format("~DCMTransaction() - Dispose method for DCMTransaction was not called"));

            // Check whether the object is already disposed
            Dispose(false);
        }

        /// <summary>
        /// Creates a command object bound to the current Transaction.
        /// </summary>
        /// <param name="executeType">Indicates the execution type for the new command.</param>
        /// <returns>A new DCMCommand object.</returns>
        public DCMCommand CreateCommand(DCMExecuteType executeType)
        {
            if (this.m_disposed)
                throw new ObjectDisposedException(nameof(DCMTransaction));

            // Creating command object
            DCMCommand newCommand = null;
            // Without an ADO connection, this returns null and registers nothing.
            if (this.m_DbConnection != null)
            {
                newCommand = m_Connection.CreateCommand(executeType);

                if (newCommand != null)
                {
                    // Storing command object in transaction command collection
                    lock (m_Commands)
                    {
                        // Commands run in the order they were created here.
                        m_Commands.Add(newCommand);
                    }

                    // The back-reference links the command to this transaction.
                    newCommand.m_Transaction = this;
                }

                // Removing the command from the connection
                lock (m_Connection.m_commands)
                {
                    // Taken off the connection's own list, so only this transaction holds and
                    // disposes the command.
                    m_Connection.m_commands.Remove(newCommand);
                }
            }
            
            // Returning newly created command
            return newCommand;
        }

        /// <summary>
        /// Executes all the commands in the transactions synchronously
        /// </summary>
        public void Execute()
        {
            if (this.m_disposed)
                throw new ObjectDisposedException(nameof(DCMTransaction));

            // Refuses a second run while one is Queued or Executing. It also refuses any call from
            // a thread other than the one running ExecuteCompleted while an ExecuteAsync callback
            // is still owed.
            if (((m_TransactionStatus == DCMTransactionStatus.Queued) || (m_TransactionStatus == DCMTransactionStatus.Executing))
                ||
                (Thread.CurrentThread.ManagedThreadId != m_iAsyncCallThreadId && !m_bClientConsumedCallBack))
            {
                Logger.LogWarning(String.Format("Invalid request, previous call to {0} is still in progress.", "DCMTransaction::ExecuteAsync"));
                throw new InvalidOperationException(String.Format("Invalid request, previous call to {0} is still in progress.", "DCMTransaction::ExecuteAsync"));
            }

            // Only the callback thread gets past the check above while a callback is owed. Calling
            // Execute from inside ExecuteCompleted is refused there, although ExecuteAsync is
            // allowed.
            if (!m_bClientConsumedCallBack)
            {
                Logger.LogWarning(String.Format("Invalid request, calling {0} from within an ExecuteComplete callback is not allowed.", "DCMTransaction::Execute"));
                throw new InvalidOperationException(String.Format("Invalid request, calling {0} from within an ExecuteComplete callback is not allowed.", "DCMTransaction::Execute"));
            }

            // Resetting cancel flag.
            m_bCancel = false;

            DCMConnectionMgr me = DCMConnectionMgr.Instance();

            // The only difference from ExecuteAsync is the false flag handed to the work item.
            // This path leaves the callback bookkeeping untouched.
            DCMWorkItem workItem = new DCMWorkItem(null, this, null, false, null);
            // When no manager instance is returned, nothing is queued, no error is raised and the
            // status stays as it was.
            if (me != null)
                me.AddToWorkItemQueues(m_Connection, workItem);
        }

        /// <summary>
        /// Executes all the commands in the transactions Asynchronously
        /// </summary>
        public void ExecuteAsync()
        {
            if (this.m_disposed)
                throw new ObjectDisposedException(nameof(DCMTransaction));

            if (((m_TransactionStatus == DCMTransactionStatus.Queued) || (m_TransactionStatus == DCMTransactionStatus.Executing))
              || 
               (Thread.CurrentThread.ManagedThreadId != m_iAsyncCallThreadId && !m_bClientConsumedCallBack))
            {
                Logger.LogWarning(String.Format("Invalid request, previous call to {0} is still in progress.", "DCMTransaction::ExecuteAsync"));
                throw new InvalidOperationException(String.Format("Invalid request, previous call to {0} is still in progress.", "DCMTransaction::ExecuteAsync"));
            }

            // Callback bookkeeping happens only when a handler is attached at call time. Without
            // one, no callback is counted as owed.
            if (this.ExecuteCompleted != null)
            {
                //As long as  we are in same thread between consecuetive calls to "ExecuteAsync"  we keep track of how many times its getting called. 
                if (Thread.CurrentThread.ManagedThreadId == m_iAsyncCallThreadId && !m_bClientConsumedCallBack)
                {
                    // A same-thread call while the flag is false means we are inside
                    // ExecuteCompleted. Each nested call adds one more callback that must run
                    // before the flag is released. For example, one nested call sets the count to
                    // 1; the current callback drops it to 0 and the nested call's callback
                    // releases the flag.
                    m_iAllowedAsyncCount = m_iAllowedAsyncCount + 1;
                }
                // Marks a callback as owed. Until ExecuteCallBackFunction releases it, calls from
                // other threads are refused by the guard above.
                m_bClientConsumedCallBack = false;
            }

            // Resetting cancel flag.
            m_bCancel = false;

            DCMConnectionMgr me = DCMConnectionMgr.Instance();

            // true marks the work item as asynchronous; otherwise this matches Execute.
            DCMWorkItem workItem = new DCMWorkItem(null, this, null, true, null);
            if (me != null)
                me.AddToWorkItemQueues(m_Connection, workItem);
        }

        /// <summary>
        /// Cancels execution of query.
        /// </summary>
        public void Cancel()
        {
            if (this.m_disposed)
                throw new ObjectDisposedException(nameof(DCMTransaction));

            CancelInternal();
        }

        /// <summary>
        /// Cancels execution of query.
        /// </summary>
        internal void CancelInternal()
        {
            // The flag is set first, so ExecuteTransaction stops before its next command even if
            // no command is running at this moment.
            m_bCancel = true;

            // Cancelling all commands of the transactions
            for (int i = 0; i < m_Commands.Count; i++)
            {
                // Only a command that is currently executing is interrupted. Commands not yet
                // started are skipped through the flag check in ExecuteTransaction.
                if(m_Commands[i].m_CommandStatus == DCMCommandStatus.Executing)
                    m_Commands[i].CancelInternal();
            }
        }
        
        /// <summary>
        /// Executes the transactions.
        /// </summary>
        internal void ExecuteTransaction()
        {
            DCMConnectionMgr me = DCMConnectionMgr.Instance();

            // Flag indicating whether transaction failed
            Boolean bRollback = false;
                        
            try
            {
                // Timers start before BeginTransaction, so the measured duration covers begin, all
                // commands and commit. It excludes rollback, which runs after the timers stop in
                // finally.
                lock (me.m_diagnostics)
                {
                    // Incrementing transaction count at connection level
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.TransCount].Increment();

                    // Statistics for query/transaction execution time
                    // Transaction at connection level
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.TransExecuteLastDuration].Start();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.TransExecuteAvgDuration].Start();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.TransExecuteMaxDuration].Start();

                    me.m_diagnostics[me.m_diagIDs.TransCount].Increment();
                }

                // Create a new transaction for Transaction
                m_dbTransaction = m_DbConnection.BeginTransaction();

                // Boolean flag to track whether to skip rest of transactions.
                // Flag is set to true when query execution fails.
                bool bCommandFailed = false;

                // Update transaction state.
                m_TransactionStatus = DCMTransactionStatus.Executing;

                // Resetting Transaction exception before executing commands.
                m_TransactionException = null;

                // Executing the commands of the transaction
                for (int i = 0; i < m_Commands.Count; i++)
                {
                    // Checked before each command, so cancelling takes effect only at command
                    // boundaries. The command in hand is marked Aborted and later ones keep their
                    // status.
                    if (m_bCancel)
                    {
                        bCommandFailed = true;
                        m_Commands[i].m_CommandStatus = DCMCommandStatus.Aborted;
                        break;
                    }

                    // Binding parameters
                    m_Commands[i].SetParameters();

                    // Executes the commands
                    if (m_Commands[i].m_ExecuteType == DCMExecuteType.Update)
                    {
                        // Executing update command synchronously
                        m_Commands[i].ExecuteNonQuery(m_dbTransaction);
                    }
                    else if (m_Commands[i].m_ExecuteType == DCMExecuteType.Query)
                    {
                        // Executing query command synchronously
                        m_Commands[i].ExecuteQuery(m_dbTransaction);
                    }
                    else if (m_Commands[i].m_ExecuteType == DCMExecuteType.DataSetUpdate)
                    {
                        // Executing data set update command synchronously
                        m_Commands[i].ExecuteDataSetUpdate(m_dbTransaction);
                    }

                    // Checking command status                    
                    if (m_Commands[i].CommandStatus != DCMCommandStatus.Success)
                    {
                        // Any status other than Success counts as failure. A command whose execute
                        // type matches none of the three branches above runs nothing and is judged
                        // only by its existing status.
                        bCommandFailed = true;

                        // Exiting if command failed to execute.
                        if (m_Commands[i].m_CommandException != null)
                        {
                            // Update transaction exception
                            m_TransactionException = m_Commands[i].m_CommandException;
                        }

                        // Later commands are not run once one fails. Only the failing command's
                        // exception is carried over to the transaction.
                        break;
                    }
                }

                if (!bCommandFailed)
                {
                    // Success counters are incremented before Commit. If Commit throws, a catch
                    // below also counts a failure, so that run appears in both totals.
                    lock (me.m_diagnostics)
                    {
                        // Increment count of successful transactions
                        me.m_diagnostics[me.m_diagIDs.TransCountSuccess].Increment();

                        m_Connection.m_diagnostics[m_Connection.m_diagIDs.TransCountSuccess].Increment();
                    }

                    Logger.LogTrace(String.Format("Commit DCMTransaction"));
                    m_dbTransaction.Commit();

                    // Update transaction state.
                    m_TransactionStatus = DCMTransactionStatus.Success;
                    m_TransactionException = null;                    
                }
                else
                {
                    lock (me.m_diagnostics)
                    {
                        // Increment count of failed transactions
                        me.m_diagnostics[me.m_diagIDs.TransCountFail].Increment();

                        m_Connection.m_diagnostics[m_Connection.m_diagIDs.TransCountFail].Increment();
                    }

                    // The rollback itself is deferred to finally, so it runs after the timers are
                    // stopped.
                    if (m_DbConnection != null)
                        bRollback = true;

                    // Update transaction state.
                    if (m_bCancel == true)
                    {
                        // Cancellation takes precedence over a command error: the status becomes
                        // Aborted and any captured exception is cleared.
                        m_TransactionStatus = DCMTransactionStatus.Aborted;
                        m_TransactionException = null;
                    }
                    else
                    {
                        m_TransactionStatus = DCMTransactionStatus.Failed;
                    }
                }
            }
            catch (DbException dbEx)
            {
                lock (me.m_diagnostics)
                {
                    // Increment count of failed transactions
                    me.m_diagnostics[me.m_diagIDs.TransCountFail].Increment();

                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.TransCountFail].Increment();
                }

                Logger.LogWarning(String.Format("{0}{1}", "ExecuteTransaction() of DCMTransaction failed: ", "'" + dbEx.Message + "'"));
                m_TransactionStatus = DCMTransactionStatus.Failed;
                // The first error wins. An exception already taken from a command is not replaced
                // by the one that ended the run.
                if (m_TransactionException == null)
                    m_TransactionException = dbEx;
                bRollback = true;
            }
            catch (InvalidOperationException ioEx)
            {
                lock (me.m_diagnostics)
                {
                    // Increment count of failed connections
                    me.m_diagnostics[me.m_diagIDs.TransCountFail].Increment();

                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.TransCountFail].Increment();
                }

                Logger.LogWarning(String.Format("ExecuteTransaction() at DCMTransaction failed ({0}): '{1}'", ioEx.GetType().ToString(),ioEx.Message));
                m_TransactionStatus = DCMTransactionStatus.Failed;
                if (m_TransactionException == null)
                    m_TransactionException = ioEx;                
                bRollback = true;
            }
            catch (Exception ex)
            {
                lock (me.m_diagnostics)
                {
                    // Increment count of failed connections
                    me.m_diagnostics[me.m_diagIDs.TransCountFail].Increment();

                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.TransCountFail].Increment();
                }

                Logger.LogWarning(String.Format("ExecuteTransaction() in DCMTransaction failed ({0}): '{1}'", ex.GetType().ToString(), ex.Message));
                m_TransactionStatus = DCMTransactionStatus.Failed;
                if (m_TransactionException == null)
                    m_TransactionException = ex;
                bRollback = true;
            }
            finally
            {
                // Runs on every path, success included, so the timers started above are always
                // stopped.
                lock (me.m_diagnostics)
                {
                    // Update Last Execute Time DMO
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.TransExecuteLastTime].Start();                    

                    // Statistics for query/transaction execution time
                    // Transaction at connection level
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.TransExecuteLastDuration].Stop();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.TransExecuteAvgDuration].Stop();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.TransExecuteMaxDuration].Stop();

                    // Transaction at Global level
                    me.m_diagnostics[me.m_diagIDs.TransExecuteLastTime].Start();

                    // The global last and average durations both receive this connection's last
                    // duration. The global maximum is copied from this connection's maximum, not
                    // compared. For example, connection maxima of 900 then 200 leave the global
                    // maximum at 200.
                    double lastexecdur = (double)m_Connection.m_diagnostics[m_Connection.m_diagIDs.TransExecuteLastDuration].Value;
                    me.m_diagnostics[me.m_diagIDs.TransExecuteLastDuration].SetCalculatedValue = lastexecdur;
                    me.m_diagnostics[me.m_diagIDs.TransExecuteAvgDuration].SetCalculatedValue = lastexecdur;
                    double maxexecdur = (double)m_Connection.m_diagnostics[m_Connection.m_diagIDs.TransExecuteMaxDuration].Value;
                    me.m_diagnostics[me.m_diagIDs.TransExecuteMaxDuration].SetCalculatedValue = maxexecdur;
                }

                // Rollback errors are logged and recorded, never rethrown. Any of them turns the
                // status into Failed, even after a cancel set it to Aborted.
                if (bRollback)
                {
                    // Rolling back the transaction
                    try
                    {
                        if (m_DbConnection != null)
                        {
                            Logger.LogTrace(String.Format("Rollback DCMTransaction"));
                            m_dbTransaction.Rollback();
                        }
                    }
                    catch (DbException dbEx)
                    {
                        Logger.LogWarning(String.Format("ExecuteTransaction() rolling back DCMTransaction failed ({0}): '{1}'", dbEx.GetType().ToString(), dbEx.Message));
                        
                        m_TransactionStatus = DCMTransactionStatus.Failed;
                        if (m_TransactionException == null)
                            m_TransactionException = dbEx;
                    }
                    catch (InvalidOperationException ioEx)
                    {
                        Logger.LogWarning(String.Format("ExecuteTransaction() rolling back DCMTransaction failed ({0}): '{1}'", ioEx.GetType().ToString(),ioEx.Message));
                        m_TransactionStatus = DCMTransactionStatus.Failed;
                        if (m_TransactionException == null)
                            m_TransactionException = ioEx;
                    }
                    catch (Exception ex)
                    {
                        Logger.LogWarning(String.Format("ExecuteTransaction() rolling back DCMTransaction failed ({0}): '{1}'", ex.GetType().ToString(), ex.Message));
                        m_TransactionStatus = DCMTransactionStatus.Failed;
                        if (m_TransactionException == null)
                            m_TransactionException = ex;
                    }
                    
                }
            }
        }

        /// <summary>
        /// Raises the ExecuteCompleted event.
        /// </summary>
        internal void RaiseTransactionExecuteCompletedEvent(AsyncOperation operation)
        {
            // Creating event args
            System.Exception e = null;
            // A connection exception takes precedence over the transaction's own exception.
            if (m_Connection.m_ConnectionException != null)
            {
                e = m_Connection.m_ConnectionException;
            }

            else if (m_TransactionException != null)
            {
                e = m_TransactionException;
            }

            // The exception and cancel flag are captured here, at post time, not when the handler
            // runs.
            DCMTransactionExecuteCompletedEventArgs args = new DCMTransactionExecuteCompletedEventArgs(e, m_bCancel, this);

            // Raising event
            operation.Post(new SendOrPostCallback
            (
                (object state) =>
                {
                    // AsyncOperation.Post delivers this on the synchronization context captured
                    // when the operation was created.
                    ExecuteCallBackFunction(this, args);
                }
            ), null);
        }

        private void ExecuteCallBackFunction(object sender, DCMTransactionExecuteCompletedEventArgs e)
        {
            if (this.ExecuteCompleted != null)
            {
                // The thread id is recorded before the handler runs, so ExecuteAsync calls made
                // inside the handler are recognised as nested.
                m_iAsyncCallThreadId = Thread.CurrentThread.ManagedThreadId;

                this.ExecuteCompleted(this, e);
            }

            // The flag is released only once every nested ExecuteAsync has had its callback. A
            // positive count is only decremented here.
            if (m_iAllowedAsyncCount == 0)
            {
                m_bClientConsumedCallBack = true;
                m_iAsyncCallThreadId = -1;
            }
            else if (m_iAllowedAsyncCount > 0)
            {
                m_iAllowedAsyncCount = m_iAllowedAsyncCount - 1;
            }
        }

        /// <summary>
        /// Disposes object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            // Take this object off Finalization Queue and prevent finalization
            // code for this object from executing a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes this transaction object. Disposing is a thread safe operation.
        /// </summary>
        /// <param name="disposing">True if called from managed context. False otherwise.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Check whether the object is already disposed
            if (this.m_disposed == true)
            {
                return;
            }

            // When called from the finalizer, this only marks the object disposed. Commands, the
            // DbTransaction and the connection's list entry are left alone.
            if (disposing)
            {
                // Waiting for transaction to finish.
                m_bCancel = true;

                DateTime startTime;
                DateTime currentTime;
                TimeSpan timeAllowed;
                // Only Executing is waited for. A Queued transaction is disposed without waiting.
                if (m_TransactionStatus == DCMTransactionStatus.Executing)
                {
                    startTime = System.DateTime.Now;

                    // Wait maximum of 15 secs to allow pending transactions to finish
                    currentTime = System.DateTime.Now;
                    timeAllowed = new TimeSpan(0, 0, 15);

                    // Polls about every millisecond for at most 15 seconds. After that, cleanup
                    // continues whatever the status.
                    while ((m_TransactionStatus == DCMTransactionStatus.Executing) && 
                            (currentTime - startTime < timeAllowed))
                    {
                        Thread.Sleep(1);
                        currentTime = System.DateTime.Now;
                    }
                }

                // Remove this transaction object from the connection's collection
                if(m_Connection != null)
                {
                    lock (m_Connection.m_transactions)
                    {
                        // Removed under the same lock the constructor used to add it.
                        m_Connection.m_transactions.Remove(this);
                    }
                }

                // Disposing commands
                if (m_Commands != null)
                {
                    // Disposing pending commands.
                    for (int i = 0; i < m_Commands.Count; i++)
                    {
                        if (m_Commands[i] != null)
                        {
                            m_Commands[i].Dispose();
                        }
                    }

                    m_Commands.Clear();
                    // Later calls return early on m_disposed, which is set below, so the null list
                    // is never touched again.
                    m_Commands = null;
                }

                // Closing transaction
                if (m_dbTransaction != null)
                {
                    m_dbTransaction.Dispose();
                    m_dbTransaction = null;
                }
            }

            // Note disposing has been done.
            m_disposed = true;
        }
    }
}
