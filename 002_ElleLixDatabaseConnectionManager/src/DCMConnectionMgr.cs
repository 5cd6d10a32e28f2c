/*
 * Runs database work for many connections through one process-wide manager. Callers queue a
 * command or a transaction on a connection, and a single thread-pool worker per connection drains
 * that connection's queue in first-in order. The worker opens the connection for each item and
 * closes it once the queue is empty. AddToWorkItemQueues and RunQueue share m_workItemQueues and
 * m_running under lock(this), which is what keeps one worker per connection. Synchronous callers
 * block on an event the worker sets, while asynchronous ones get a completion event through their
 * AsyncOperation. Every queue step also updates counters and durations on both the connection and
 * the manager, and these can be read as DataSets or reset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Threading;
using ElleLix.Diagnostics;

namespace ElleLix.Database.ConnectionManager
{
    /// <summary>
    /// The DCM: creates connections, queues their commands and transactions and runs each
    /// connection's queue in order on a thread-pool thread, and keeps the overall diagnostics.
    /// </summary>
    public class DCMConnectionMgr
    {
        /// <summary>
        /// Created on the first Instance call and kept for the life of the process; read and
        /// written only under s_instanceLock.
        /// </summary>
        private static DCMConnectionMgr s_instance;
        private static readonly object s_instanceLock = new object();

        /// <summary>
        /// Enumerated under its own lock by GetAllDiagnostics and ResetAllDiagnostics.
        /// </summary>
        internal DCMConnectionCollection m_connections;
        /// <summary>
        /// Also serves as the lock for queue and duration updates, including those made to a
        /// connection's own diagnostics from AddToWorkItemQueues and RunWorkItem.
        /// </summary>
        internal DCMDiagnosticCollection m_diagnostics;
        /// <summary>
        /// Each field holds the index Add returned for that entry in m_diagnostics; the constructor
        /// fills them in the order the rows later appear in the diagnostics table.
        /// </summary>
        internal DCMConnectionMgrDiagIDs m_diagIDs;
        /// <summary>
        /// Taken once at construction and used both as the DCMStartTime value and as the starting
        /// value of the two last-execute-time entries.
        /// </summary>
        internal DateTime m_dcmStartTime;
        /// <summary>
        /// Guarded by lock(this). A connection has an entry only from its first queued item until
        /// its worker finds the queue empty and removes it.
        /// </summary>
        internal Dictionary<DCMConnection, Queue<DCMWorkItem>> m_workItemQueues;

        /// <summary>
        /// Connections that have a RunQueue worker queued or running. It is guarded by lock(this)
        /// together with m_workItemQueues, so a second worker is never started for the same
        /// connection.
        /// </summary>
        private HashSet<DCMConnection> m_running = new HashSet<DCMConnection>();
        /// <summary>
        /// Bumped atomically; since it starts at 0, the first ID handed out is 1.
        /// </summary>
        private int m_lastDiagID;
        private int m_customFlag;
        /// <summary>
        /// Overwritten by each failure and never cleared, so it may come from any earlier call.
        /// </summary>
        private Exception m_lastException;

        #region Diagnostic IDs

        /// <summary>
        /// Indexes of the manager's diagnostics: the connection's counters summed over all
        /// connections, plus the manager's own entries.
        /// </summary>
        internal struct DCMConnectionMgrDiagIDs
        {
            internal int DCMStartTime;
            internal int DCMVersion;
            internal int ConnectionCurrentActiveCount;
            internal int ConnectionCount;
            internal int ConnectionCountSuccess;
            internal int ConnectionCountFail;
            internal int ConnectionAvgDuration;
            internal int ConnectionMaxDuration;
            internal int CmdQueryCount;
            internal int CmdQueryCountSuccess;
            internal int CmdQueryCountFail;
            internal int CmdNonQueryCount;
            internal int CmdNonQueryCountSuccess;
            internal int CmdNonQueryCountFail;
            internal int CmdDataSetUpdateCount;
            internal int CmdDataSetUpdateCountSuccess;
            internal int CmdDataSetUpdateCountFail;
            internal int CmdQueuedAvgDuration;
            internal int CmdQueuedMaxDuration;
            internal int CmdQueuedLastDuration;
            internal int CmdExecuteAvgDuration;
            internal int CmdExecuteMaxDuration;
            internal int CmdExecuteLastDuration;
            internal int CmdExecuteLastTime;
            internal int TransCount;
            internal int TransCountSuccess;
            internal int TransCountFail;
            internal int TransQueuedAvgDuration;
            internal int TransQueuedMaxDuration;
            internal int TransQueuedLastDuration;
            internal int TransExecuteAvgDuration;
            internal int TransExecuteMaxDuration;
            internal int TransExecuteLastDuration;
            internal int TransExecuteLastTime;
            internal int QueueCurCount;
            internal int QueueMaxCount;
        }

        #endregion Diagnostic IDs

        /// <summary>
        /// Private so that Instance is the only way to get a manager.
        /// </summary>
        private DCMConnectionMgr()
        {
            m_dcmStartTime = DateTime.Now;
            m_connections = new DCMConnectionCollection();
            m_workItemQueues = new Dictionary<DCMConnection, Queue<DCMWorkItem>>();
            // Registered once per manager; LogCustomDCMConnection writes under this flag.
            m_customFlag = Logger.LogRegisterCustomFlag("DCMConnection");
            m_diagnostics = new DCMDiagnosticCollection();

            // Entries marked CanReset = false describe present state (start time, version, open
            // connections, last completion times, queued entries) and keep their values through
            // ResetAllDiagnostics.
            m_diagIDs.DCMStartTime = m_diagnostics.Add(new DCMDiagnosticAbsoluteTime(m_dcmStartTime, "DCMStartTime", "Absolute time when the DCM started", ""));
            m_diagnostics[m_diagIDs.DCMStartTime].CanReset = false;
            // Reports the version of the assembly that holds this class.
            m_diagIDs.DCMVersion = m_diagnostics.Add(new DCMDiagnosticString(typeof(DCMConnectionMgr).Assembly.GetName().Version.ToString(), "DCMVersion", "Version of the DCM", ""));
            m_diagnostics[m_diagIDs.DCMVersion].CanReset = false;
            m_diagIDs.ConnectionCurrentActiveCount = m_diagnostics.Add(new DCMDiagnosticCounter("ConnectionCurrentActiveCount", "Number of connections open now", "Connections"));
            m_diagnostics[m_diagIDs.ConnectionCurrentActiveCount].CanReset = false;
            m_diagIDs.ConnectionCount = m_diagnostics.Add(new DCMDiagnosticCounter("ConnectionCount", "Total number of connections since last reset", "Connections"));
            m_diagIDs.ConnectionCountSuccess = m_diagnostics.Add(new DCMDiagnosticCounter("ConnectionCountSuccess", "Total number of successful connections since last reset", "Connections"));
            m_diagIDs.ConnectionCountFail = m_diagnostics.Add(new DCMDiagnosticCounter("ConnectionCountFail", "Total number of failed connections since last reset", "Connections"));
            m_diagIDs.ConnectionAvgDuration = m_diagnostics.Add(new DCMDiagnosticDurationAvg("ConnectionAvgDuration", "Average length of time a connection is open", "msecs"));
            m_diagIDs.ConnectionMaxDuration = m_diagnostics.Add(new DCMDiagnosticDurationMax("ConnectionMaxDuration", "Max length of time a connection is open", "msecs"));
            m_diagIDs.CmdQueryCount = m_diagnostics.Add(new DCMDiagnosticCounter("CmdQueryCount", "Number of query commands executed since last reset", "Commands"));
            m_diagIDs.CmdQueryCountSuccess = m_diagnostics.Add(new DCMDiagnosticCounter("CmdQueryCountSuccess", "Number of successful query commands executed since last reset", "Commands"));
            m_diagIDs.CmdQueryCountFail = m_diagnostics.Add(new DCMDiagnosticCounter("CmdQueryCountFail", "Number of failed query commands executed since last reset", "Commands"));
            m_diagIDs.CmdNonQueryCount = m_diagnostics.Add(new DCMDiagnosticCounter("CmdNonQueryCount", "Number of non-query commands executed since last reset", "Commands"));
            m_diagIDs.CmdNonQueryCountSuccess = m_diagnostics.Add(new DCMDiagnosticCounter("CmdNonQueryCountSuccess", "Number of successful non-query commands executed since last reset", "Commands"));
            m_diagIDs.CmdNonQueryCountFail = m_diagnostics.Add(new DCMDiagnosticCounter("CmdNonQueryCountFail", "Number of failed non-query commands executed since last reset", "Commands"));
            m_diagIDs.CmdDataSetUpdateCount = m_diagnostics.Add(new DCMDiagnosticCounter("CmdDataSetUpdateCount", "Number of DataSet Updates executed since last reset", "Commands"));
            m_diagIDs.CmdDataSetUpdateCountSuccess = m_diagnostics.Add(new DCMDiagnosticCounter("CmdDataSetUpdateCountSuccess", "Number of successful DataSet Updates executed since last reset", "Commands"));
            m_diagIDs.CmdDataSetUpdateCountFail = m_diagnostics.Add(new DCMDiagnosticCounter("CmdDataSetUpdateCountFail", "Number of failed DataSet Updates executed since last reset", "Commands"));
            m_diagIDs.CmdQueuedAvgDuration = m_diagnostics.Add(new DCMDiagnosticDurationAvg("CmdQueuedAvgDuration", "Average length of time a command spent in the DCM queue", "msecs"));
            m_diagIDs.CmdQueuedMaxDuration = m_diagnostics.Add(new DCMDiagnosticDurationMax("CmdQueuedMaxDuration", "Max length of time a command spends in the DCM queue", "msecs"));
            m_diagIDs.CmdQueuedLastDuration = m_diagnostics.Add(new DCMDiagnosticDuration("CmdQueuedLastDuration", "Length of time the last command spent in the DCM queue", "msecs"));
            m_diagIDs.CmdExecuteAvgDuration = m_diagnostics.Add(new DCMDiagnosticDurationAvg("CmdExecuteAvgDuration", "Average length of time a command takes to execute after being dequeued", "msecs"));
            m_diagIDs.CmdExecuteMaxDuration = m_diagnostics.Add(new DCMDiagnosticDurationMax("CmdExecuteMaxDuration", "Max length of time a command takes to execute after being dequeued", "msecs"));
            m_diagIDs.CmdExecuteLastDuration = m_diagnostics.Add(new DCMDiagnosticDuration("CmdExecuteLastDuration", "Length of time it took for the last command to be executed by the DCM after being dequeued", "msecs"));
            // Starts at the DCM start time rather than at an empty time.
            m_diagIDs.CmdExecuteLastTime = m_diagnostics.Add(new DCMDiagnosticAbsoluteTime(m_dcmStartTime, "CmdExecuteLastTime", "Absolute time when the last command completed execution", ""));
            m_diagnostics[m_diagIDs.CmdExecuteLastTime].CanReset = false;
            m_diagIDs.TransCount = m_diagnostics.Add(new DCMDiagnosticCounter("TransCount", "Number of transactions executed since last reset", "Transactions"));
            m_diagIDs.TransCountSuccess = m_diagnostics.Add(new DCMDiagnosticCounter("TransCountSuccess", "Number of successful transactions executed since last reset", "Transactions"));
            m_diagIDs.TransCountFail = m_diagnostics.Add(new DCMDiagnosticCounter("TransCountFail", "Number of failed transactions executed since last reset", "Transactions"));
            m_diagIDs.TransQueuedAvgDuration = m_diagnostics.Add(new DCMDiagnosticDurationAvg("TransQueuedAvgDuration", "Average length of time a transaction spent in the DCM queue since last reset", "msecs"));
            m_diagIDs.TransQueuedMaxDuration = m_diagnostics.Add(new DCMDiagnosticDurationMax("TransQueuedMaxDuration", "Max length of time a transaction spends in the DCM queue", "msecs"));
            m_diagIDs.TransQueuedLastDuration = m_diagnostics.Add(new DCMDiagnosticDuration("TransQueuedLastDuration", "Length of time the last transaction spent in the DCM queue", "msecs"));
            m_diagIDs.TransExecuteAvgDuration = m_diagnostics.Add(new DCMDiagnosticDurationAvg("TransExecuteAvgDuration", "Average length of time a transaction takes to execute after being dequeued", "msecs"));
            m_diagIDs.TransExecuteMaxDuration = m_diagnostics.Add(new DCMDiagnosticDurationMax("TransExecuteMaxDuration", "Max length of time a transaction takes to execute after being dequeued", "msecs"));
            m_diagIDs.TransExecuteLastDuration = m_diagnostics.Add(new DCMDiagnosticDuration("TransExecuteLastDuration", "Length of time it took for the last transaction to be executed by the DCM after being dequeued", "msecs"));
            m_diagIDs.TransExecuteLastTime = m_diagnostics.Add(new DCMDiagnosticAbsoluteTime(m_dcmStartTime, "TransExecuteLastTime", "Absolute time when the last transaction completed execution", ""));
            m_diagnostics[m_diagIDs.TransExecuteLastTime].CanReset = false;
            // Tracks entries still in queues: AddToWorkItemQueues increments it and RunWorkItem
            // decrements it, so it is kept out of resets.
            m_diagIDs.QueueCurCount = m_diagnostics.Add(new DCMDiagnosticCounter("QueueCurCount", "Current number of entries in all queues", "Entries"));
            m_diagnostics[m_diagIDs.QueueCurCount].CanReset = false;
            // Moved at the same points as QueueCurCount, but being a DCMDiagnosticCounterMax it is
            // left resettable.
            m_diagIDs.QueueMaxCount = m_diagnostics.Add(new DCMDiagnosticCounterMax("QueueMaxCount", "Max number of entries in all queues since last reset", "Entries"));
        }

        /// <summary>The one manager of this process.</summary>
        public static DCMConnectionMgr Instance()
        {
            // The lock makes the null check and the creation one step, so two threads calling at
            // once still get the same manager.
            lock (s_instanceLock)
            {
                if (s_instance == null)
                    s_instance = new DCMConnectionMgr();
                return s_instance;
            }
        }

        /// <summary>The last error the manager met creating a connection or running a work item.</summary>
        public Exception LastException
        {
            get { return m_lastException; }
        }

        /// <summary>
        /// Creates a connection over the ADO.NET provider of the given type. Returns null and sets
        /// LastException when the provider cannot be had.
        /// </summary>
        public DCMConnection CreateConnection(DCMProviderType providerType, string connectionString)
        {
            string providerName;
            // OracleClient and Oledb map to their invariant provider names; every other value,
            // including one outside the enum, uses SqlClient.
            switch (providerType)
            {
                case DCMProviderType.OracleClient: providerName = "System.Data.OracleClient"; break;
                case DCMProviderType.Oledb: providerName = "System.Data.OleDb"; break;
                default: providerName = "System.Data.SqlClient"; break;
            }
            try
            {
                // GetFactory throws when the named provider is not registered in the ADO.NET
                // provider configuration, and that exception lands in the catch below.
                DbProviderFactory factory = DbProviderFactories.GetFactory(providerName);
                DCMConnection connection = new DCMConnection(providerName, factory.CreateConnection());
                // Stores the type as passed, so an unmapped value is kept even though the
                // SqlClient provider was chosen.
                connection.m_dbProviderType = providerType;
                connection.ConnectionString = connectionString;
                return connection;
            }
            catch (Exception ex)
            {
                Logger.LogWarning(String.Format("CreateConnection() of DCMConnectionMgr failed: '{0}'", ex.Message));
                // The caller sees only null, so LastException is where the reason can be read.
                m_lastException = ex;
                return null;
            }
        }

        /// <summary>The manager's own diagnostics, in one table.</summary>
        public DataSet GetDiagnostics()
        {
            DataSet ds = new DataSet();
            // Locked so the table is not built while a worker is changing counters.
            lock (m_diagnostics)
            {
                ds.Tables.Add(m_diagnostics.CreateDataTable("DCM"));
            }
            return ds;
        }

        /// <summary>The manager's diagnostics in table 0, then one table per connection.</summary>
        public DataSet GetAllDiagnostics()
        {
            DataSet ds = GetDiagnostics();
            // Holds the connection list still while it is enumerated; connections without
            // diagnostics add no table.
            lock (m_connections)
            {
                foreach (DCMConnection connection in m_connections)
                    if (connection.m_diagnostics != null)
                        ds.Tables.Add(connection.CreateDiagnosticTable());
            }
            return ds;
        }

        /// <summary>Resets the manager's diagnostics and those of every connection.</summary>
        public void ResetAllDiagnostics()
        {
            // Takes m_connections and then m_diagnostics, the same order as GetAllDiagnostics
            // followed by its inner lock. Holding m_diagnostics also keeps workers from updating
            // any connection's queue counters during the reset.
            lock (m_connections)
            {
                lock (m_diagnostics)
                {
                    m_diagnostics.Reset();
                    foreach (DCMConnection connection in m_connections)
                        if (connection.m_diagnostics != null)
                            connection.m_diagnostics.Reset();
                }
            }
        }

        internal int GetUniqueDiagnosticID()
        {
            // Thread-safe without taking a lock.
            return Interlocked.Increment(ref m_lastDiagID);
        }

        internal void LogCustomDCMConnection(string message)
        {
            Logger.LogCustom(m_customFlag, message);
        }

        /// <summary>Raises the thread pool's maximum to at least the given number of threads.</summary>
        internal void AdjustThreadPoolThreads(int maxThreads)
        {
            // Only ever raises the worker maximum; the completion-port maximum is passed back
            // unchanged.
            int workers, ports;
            ThreadPool.GetMaxThreads(out workers, out ports);
            if (workers < maxThreads)
                ThreadPool.SetMaxThreads(maxThreads, ports);
        }

        /// <summary>
        /// Queues a command or transaction on its connection. A synchronous item blocks until the
        /// worker has run it; an asynchronous one reports through its ExecuteCompleted event.
        /// </summary>
        internal void AddToWorkItemQueues(DCMConnection connection, DCMWorkItem workItem)
        {
            // RunWorkItem reads the connection from the item, so it must be set before the item is
            // queued.
            workItem.m_connection = connection;
            // Created on the calling thread so the completion event is later raised through that
            // thread's synchronization context, if it has one; an operation supplied beforehand is
            // kept.
            if (workItem.m_isAsyncCall && workItem.m_operation == null)
                workItem.m_operation = AsyncOperationManager.CreateOperation(null);
            AutoResetEvent syncEvent = null;
            if (!workItem.m_isAsyncCall)
            {
                // Created before the item is queued so the worker can set it even if it finishes
                // before this thread starts waiting; an AutoResetEvent stays set until a wait
                // consumes it.
                syncEvent = new AutoResetEvent(false);
                workItem.SyncEvent = syncEvent;
            }

            lock (this)
            {
                // An item is expected to carry either a command or a transaction; when there is no
                // command, the transaction is used without a null check.
                if (workItem.m_command != null)
                    workItem.m_command.m_CommandStatus = DCMCommandStatus.Queued;
                else
                    workItem.m_transaction.m_TransactionStatus = DCMTransactionStatus.Queued;

                Queue<DCMWorkItem> queue;
                if (!m_workItemQueues.TryGetValue(connection, out queue))
                {
                    queue = new Queue<DCMWorkItem>();
                    m_workItemQueues[connection] = queue;
                }
                // The timer starts before the enqueue and is stopped by RunWorkItem on dequeue, so
                // it covers the whole wait.
                workItem.m_queuedDuration.Start();
                queue.Enqueue(workItem);
                // The connection's and the manager's queue counts move together here and are moved
                // back together in RunWorkItem.
                lock (m_diagnostics)
                {
                    connection.m_diagnostics[connection.m_diagIDs.QueueCurCount].Increment();
                    connection.m_diagnostics[connection.m_diagIDs.QueueMaxCount].Increment();
                    m_diagnostics[m_diagIDs.QueueCurCount].Increment();
                    m_diagnostics[m_diagIDs.QueueMaxCount].Increment();
                }

                // Checked and set under the same lock RunQueue uses to clear it. Either the
                // running worker will see this item or a new worker is started, never both.
                if (!m_running.Contains(connection))
                {
                    m_running.Add(connection);
                    // Marks the connection as having a worker until RunQueue sets this event again
                    // on exit.
                    connection.m_workerThreadCompleteEvent.Reset();
                    ThreadPool.QueueUserWorkItem(RunQueue, connection);
                }
            }

            // The wait happens after the lock is released. Waiting inside it would block RunQueue,
            // which needs the same lock to dequeue, so the call would never return.
            if (syncEvent != null)
            {
                syncEvent.WaitOne();
                // Closed here because the worker sets each item's event exactly once and does not
                // touch it afterward.
                syncEvent.Close();
            }
        }

        /// <summary>Runs a connection's queue in order until it is empty, then closes the connection.</summary>
        private void RunQueue(object state)
        {
            DCMConnection connection = (DCMConnection)state;
            // A synchronous caller is woken only once the queue has been looked at again, so its next
            // command never finds the connection still open from this one (e.g. after a USE).
            AutoResetEvent done = null;
            // Example: items A and B are queued on one connection. The worker dequeues and runs A,
            // then dequeues B and only then sets A's event. After B it finds the queue empty,
            // closes the connection and sets B's event, so B's caller resumes with the connection
            // already closed.
            while (true)
            {
                DCMWorkItem workItem;
                lock (this)
                {
                    Queue<DCMWorkItem> queue;
                    if (!m_workItemQueues.TryGetValue(connection, out queue) || queue.Count == 0)
                    {
                        // Removing the queue and the running mark together under the lock lets the
                        // next AddToWorkItemQueues start a fresh worker.
                        m_workItemQueues.Remove(connection);
                        m_running.Remove(connection);
                        try
                        {
                            // Closed while still holding the lock, so an item queued meanwhile
                            // waits, and its new worker opens the connection only after this close
                            // has finished.
                            connection.CloseInternal();
                        }
                        catch (Exception ex)
                        {
                            // Only logged, so the exit steps below still run and the waiting
                            // caller is still woken.
                            Logger.LogWarning(String.Format("Closing DCMConnection failed: '{0}'", ex.Message));
                        }
                        connection.m_workerThreadCompleteEvent.Set();
                        if (done != null)
                            done.Set();
                        return;
                    }
                    workItem = queue.Dequeue();
                }
                if (done != null)
                    done.Set();
                // Run outside the lock so other threads can keep queuing on this and other
                // connections meanwhile.
                RunWorkItem(workItem);
                // Null for an asynchronous item, whose caller is not waiting.
                done = workItem.SyncEvent;
            }
        }

        private void RunWorkItem(DCMWorkItem workItem)
        {
            DCMConnection connection = workItem.m_connection;
            DCMCommand command = workItem.m_command;
            DCMTransaction transaction = workItem.m_transaction;

            // Stopped first so the queued duration ends at dequeue, not after execution.
            workItem.m_queuedDuration.Stop();
            lock (m_diagnostics)
            {
                connection.m_diagnostics[connection.m_diagIDs.QueueCurCount].Decrement();
                connection.m_diagnostics[connection.m_diagIDs.QueueMaxCount].Decrement();
                m_diagnostics[m_diagIDs.QueueCurCount].Decrement();
                m_diagnostics[m_diagIDs.QueueMaxCount].Decrement();
                // Queued time goes to the command entries or the transaction entries, on both the
                // connection and the manager.
                if (command != null)
                {
                    connection.m_diagnostics[connection.m_diagIDs.CmdQueuedAvgDuration].Add(workItem.m_queuedDuration);
                    connection.m_diagnostics[connection.m_diagIDs.CmdQueuedMaxDuration].Add(workItem.m_queuedDuration);
                    connection.m_diagnostics[connection.m_diagIDs.CmdQueuedLastDuration].Add(workItem.m_queuedDuration);
                    m_diagnostics[m_diagIDs.CmdQueuedAvgDuration].Add(workItem.m_queuedDuration);
                    m_diagnostics[m_diagIDs.CmdQueuedMaxDuration].Add(workItem.m_queuedDuration);
                    m_diagnostics[m_diagIDs.CmdQueuedLastDuration].Add(workItem.m_queuedDuration);
                }
                else
                {
                    connection.m_diagnostics[connection.m_diagIDs.TransQueuedAvgDuration].Add(workItem.m_queuedDuration);
                    connection.m_diagnostics[connection.m_diagIDs.TransQueuedMaxDuration].Add(workItem.m_queuedDuration);
                    connection.m_diagnostics[connection.m_diagIDs.TransQueuedLastDuration].Add(workItem.m_queuedDuration);
                    m_diagnostics[m_diagIDs.TransQueuedAvgDuration].Add(workItem.m_queuedDuration);
                    m_diagnostics[m_diagIDs.TransQueuedMaxDuration].Add(workItem.m_queuedDuration);
                    m_diagnostics[m_diagIDs.TransQueuedLastDuration].Add(workItem.m_queuedDuration);
                }
            }

            try
            {
                // An aborted item never opens the connection, but if it is asynchronous its
                // completion event is still raised below.
                if (workItem.m_bCancel)
                {
                    // the connection is being disposed: the item is dropped unrun
                    if (command != null)
                        command.m_CommandStatus = DCMCommandStatus.Aborted;
                    else
                        transaction.m_TransactionStatus = DCMTransactionStatus.Aborted;
                }
                else
                {
                    // Called for each item; the connection is closed only by RunQueue once the
                    // queue is empty.
                    connection.OpenInternal();
                    // A failed open is reported on the item with the connection's own exception
                    // instead of throwing.
                    if (connection.m_ConnectionStatus != DCMConnectionStatus.Connected)
                    {
                        if (command != null)
                        {
                            command.m_CommandStatus = DCMCommandStatus.Failed;
                            command.m_CommandException = connection.m_ConnectionException;
                        }
                        else
                        {
                            transaction.m_TransactionStatus = DCMTransactionStatus.Failed;
                            transaction.m_TransactionException = connection.m_ConnectionException;
                        }
                    }
                    else if (command != null)
                    {
                        command.SetParameters();
                        // Any execute type other than NonQuery and DataSetUpdate runs as a query.
                        switch (command.m_ExecuteType)
                        {
                            case DCMExecuteType.NonQuery: command.ExecuteNonQuery(null); break;
                            case DCMExecuteType.DataSetUpdate: command.ExecuteDataSetUpdate(null); break;
                            default: command.ExecuteQuery(null); break;
                        }
                    }
                    else
                        transaction.ExecuteTransaction();
                }
            }
            catch (Exception ex)
            {
                Logger.LogWarning(String.Format("DCMConnectionMgr work item failed: '{0}'", ex.Message));
                // Any exception from opening or executing marks the item Failed and is kept as
                // LastException.
                m_lastException = ex;
                if (command != null)
                {
                    command.m_CommandStatus = DCMCommandStatus.Failed;
                    command.m_CommandException = ex;
                }
                else
                {
                    transaction.m_TransactionStatus = DCMTransactionStatus.Failed;
                    transaction.m_TransactionException = ex;
                }
            }

            // A separate try keeps a failing completion handler from escaping into RunQueue. Such
            // an exception would stop the queue draining without clearing m_running or closing the
            // connection.
            try
            {
                // Only asynchronous items are signalled here; a synchronous caller is woken by
                // RunQueue through SyncEvent.
                if (workItem.m_isAsyncCall)
                {
                    if (command != null)
                        command.RaiseCommandExecuteCompletedEvent(workItem.m_operation);
                    else
                        transaction.RaiseTransactionExecuteCompletedEvent(workItem.m_operation);
                }
            }
            catch (Exception ex)
            {
                Logger.LogWarning(String.Format("DCMConnectionMgr completion failed: '{0}'", ex.Message));
                m_lastException = ex;
            }
        }
    }
}
