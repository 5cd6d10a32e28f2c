/*
 * Wraps a provider DbCommand for one DCMConnection and adds itself to that connection's m_commands
 * list when it is built. Execute and ExecuteAsync run no SQL themselves: they check the command's
 * state, clear the cancel flag and hand a DCMWorkItem to the DCMConnectionMgr singleton's queues.
 * The actual work is done by ExecuteQuery, ExecuteNonQuery or ExecuteDataSetUpdate. These take an
 * optional DbTransaction, store the outcome in m_CommandStatus and m_CommandException instead of
 * throwing, and update counters on both the connection and the manager under the manager's
 * diagnostics lock. Async completion is posted through an AsyncOperation to
 * ExecuteCallBackFunction, and three fields together reject overlapping runs while a callback is
 * pending. Dispose cancels the command, waits up to 15 seconds for a running execution, then
 * detaches it from its connection or transaction.
 */
using System;
using System.Data;
using System.Data.Common;
using ElleLix.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace ElleLix.Database.ConnectionManager
{
    /// <summary>
    /// Holds both a public Dispose and a finalizer; the finalizer only marks the object disposed,
    /// so the cleanup of the provider command, the lists and the data set happens only through
    /// Dispose().
    /// </summary>
    public class DCMCommand : IDisposable
    {
        /// <summary>
        /// The wrapped provider command; Dispose disposes it and sets the field to null, which is
        /// why every public member checks m_disposed first.
        /// </summary>
        internal DbCommand m_DbCommand;
        /// <summary>
        /// The owning connection; its m_commands list holds this command, its counters are updated
        /// on each run, and its DbProviderName selects the provider factory for the data adapter.
        /// </summary>
        internal DCMConnection m_Connection;
        /// <summary>
        /// While set, Execute and ExecuteAsync refuse to run, and Dispose() returns without
        /// disposing if the transaction is Queued or Executing.
        /// </summary>
        internal DCMTransaction m_Transaction;
        /// <summary>
        /// Set by CancelInternal. Execute and ExecuteAsync reset it before queuing, so a Cancel
        /// issued before a run starts has no effect on that run. The execute methods test it before
        /// running and again afterwards.
        /// </summary>
        internal bool m_bCancel;
        /// <summary>
        /// Starts at Idle; the execute methods move it to Executing and then to Success, Aborted or
        /// Failed. Execute and ExecuteAsync refuse while it reads Queued or Executing, and Dispose
        /// polls it.
        /// </summary>
        internal DCMCommandStatus m_CommandStatus;
        /// <summary>
        /// Receives any failure from a run or from the CommandType setter instead of it being
        /// thrown; a successful run clears it, as does a run that is aborted mid-way.
        /// </summary>
        internal Exception m_CommandException;
        internal DCMExecuteType m_ExecuteType;
        internal DCMCommandType m_CommandType;
        internal string m_CommandText;

        private Dictionary<string, DCMParameter> m_DCMParameters;
        /// <summary>
        /// The parameter set that SetParameters copies into the provider command and that
        /// UpdateParameterValues fills back afterwards. The Parameters setter can swap it.
        /// UpdateParameterValues tolerates null, but SetParameters needs a non-null value.
        /// </summary>
        private DCMParameters m_DCMParams;
        /// <summary>
        /// Reset to 0 at the start of each ExecuteNonQuery, so it stays 0 after an aborted or
        /// failed run rather than keeping the previous count.
        /// </summary>
        private int m_RowsAffected;
        /// <summary>
        /// ExecuteQuery fills it with result rows, and ExecuteDataSetUpdate reads its pending
        /// changes and writes them back.
        /// </summary>
        private DataSet m_CommandDataSet;
        private object m_Tag;
        private bool m_disposed;
        /// <summary>
        /// Counts ExecuteAsync calls made from inside a running ExecuteCompleted handler. Each
        /// finished callback decrements it instead of releasing the pending-callback state, until
        /// the count is 0.
        /// </summary>
        private int m_iAllowedAsyncCount;

        /// <summary>
        /// False from an ExecuteAsync that has handlers attached until a callback finishes with
        /// m_iAllowedAsyncCount at 0. While false, Execute and ExecuteAsync from any other thread
        /// throw.
        /// </summary>
        private bool m_bClientConsumedCallBack = true;
        /// <summary>
        /// The thread currently running the ExecuteCompleted handler, or -1 when none; managed
        /// thread ids are positive, so -1 never matches a caller.
        /// </summary>
        private int m_iAsyncCallThreadId = -1;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <returns>returns none</returns>
        /// <param name="cmd">underlying ADO.NET command which the DCMCommand wraps</param>
        /// <param name="connection">DCMConnection object to which the DCMCommand is attached to</param>
        /// <remarks>
        /// </remarks>
        internal DCMCommand(DbCommand cmd, DCMConnection connection)
        {
            m_DbCommand = cmd;
            m_Connection = connection;
            m_Transaction = null;
            m_CommandStatus = DCMCommandStatus.Idle;
            m_CommandException = null;
            m_ExecuteType = DCMExecuteType.Query;
            m_CommandType = DCMCommandType.Text;
            m_CommandText = "";
            m_RowsAffected = 0;
            m_CommandDataSet = new DataSet();
            m_bCancel = false;
            m_DCMParameters = new Dictionary<string, DCMParameter>();
            m_DCMParams = new DCMParameters();
            // The list is shared with Dispose, which removes the command under the same lock, so
            // additions and removals from different threads do not interleave.
            lock (connection.m_commands)
            {
                connection.m_commands.Add(this);
            }
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~DCMCommand()
        {
            // Reached only when Dispose() was never called, because Dispose() suppresses
            // finalization; Dispose(false) sets the disposed flag and skips every managed cleanup
            // step.
            Logger.LogCtorDtor(String.Format("~DCMCommand() - Dispose method for DCMCommand was not called"));
            Dispose(false);
        }

        #region Properties

        /// <summary>
        /// Read Only property of the status of the execution of the DCMCommand
        /// </summary>
        /// <value>Represents command execution status</value>
        /// <exception cref="ObjectDisposedException">The command has been dispose.</exception>
        /// <remarks>
        /// </remarks>
        public DCMCommandStatus CommandStatus
        {
            get
            {
                // Every accessor except isValid follows this pattern and throws once Dispose has
                // set m_disposed.
                if (m_disposed)
                    throw new ObjectDisposedException("DCMCommand");
                return m_CommandStatus;
            }
        }

        /// <summary>
        /// Indicator of the validity of the DCMCommand.
        /// Will be false once the command has called Dispose.
        /// </summary>
        public bool isValid
        {
            // The only member that can be read after disposal without throwing, so callers can
            // test it before touching anything else.
            get
            { return !m_disposed; }
        }

        /// <summary>
        /// Error occured while attempting a command execution is stored in this member variable and can be queried through this property
        /// </summary>
        /// <value>the error thrown by ADO.NET while attempting a command execution</value>
        /// <exception cref="ObjectDisposedException">The command has been dispose.</exception>
        /// <remarks>
        /// </remarks>
        public Exception CommandException
        {
            get
            {
                if (m_disposed)
                    throw new ObjectDisposedException("DCMCommand");
                return m_CommandException;
            }
        }

        /// <summary>
        /// Execute type of the command
        /// </summary>
        /// <value>Execution type of the command</value>
        /// <exception cref="ObjectDisposedException">The command has been dispose.</exception>
        /// <remarks>
        /// </remarks>
        public DCMExecuteType ExecuteType
        {
            get
            {
                if (m_disposed)
                    throw new ObjectDisposedException("DCMCommand");
                return m_ExecuteType;
            }
            set
            {
                if (m_disposed)
                    throw new ObjectDisposedException("DCMCommand");
                m_ExecuteType = value;
            }
        }

        /// <summary>
        /// Command type of the command
        /// </summary>
        /// <value>Command type of the command</value>
        /// <exception cref="ObjectDisposedException">The command has been dispose.</exception>
        /// <remarks>
        /// </remarks>
        public DCMCommandType CommandType
        {
            get
            {
                if (m_disposed)
                    throw new ObjectDisposedException("DCMCommand");
                return m_CommandType;
            }
            set
            {
                if (m_disposed)
                    throw new ObjectDisposedException("DCMCommand");

                // The new value is stored before it is mapped, so CommandType reports it even if
                // the provider rejected it; a provider exception is not thrown but saved in
                // m_CommandException, so callers must check CommandException after setting this.
                try
                {
                    m_CommandType = value;
                    if (value == DCMCommandType.Text)
                        m_DbCommand.CommandType = System.Data.CommandType.Text;
                    else if (value == DCMCommandType.StoredProcedure)
                        m_DbCommand.CommandType = System.Data.CommandType.StoredProcedure;
                    else if (value == DCMCommandType.TableDirect)
                        m_DbCommand.CommandType = System.Data.CommandType.TableDirect;
                }
                catch (DbException excep)
                {
                    m_CommandException = excep;
                }
                catch (Exception excep)
                {
                    m_CommandException = excep;
                }
            }
        }

        /// <summary>
        /// CommandText to be used while executing the command
        /// </summary>
        /// <value>(string) text of the command</value>
        /// <exception cref="ObjectDisposedException">The command has been dispose.</exception>
        /// <remarks>
        /// </remarks>
        public string CommandText
        {
            get
            {
                if (m_disposed)
                    throw new ObjectDisposedException("DCMCommand");
                return m_CommandText;
            }
            set
            {
                if (m_disposed)
                    throw new ObjectDisposedException("DCMCommand");
                m_CommandText = value;
                // Text is pushed to the provider command at once, unlike parameters, which reach
                // it only when SetParameters runs.
                m_DbCommand.CommandText = m_CommandText;


            }
        }

        /// <summary>
        /// Represents the Timeout time of the command.
        /// </summary>
        /// <value>Timeout value in seconds</value>
        /// <exception cref="ObjectDisposedException">The command has been dispose.</exception>
        /// <remarks>
        /// </remarks>
        public int CommandTimeout
        {
            get
            {
                if (m_disposed)
                    throw new ObjectDisposedException("DCMCommand");
                // Not cached here; the timeout lives only on the wrapped provider command.
                return m_DbCommand.CommandTimeout;
            }
            set
            {
                if (m_disposed)
                    throw new ObjectDisposedException("DCMCommand");
                m_DbCommand.CommandTimeout = value;
            }
        }

        /// <summary>
        /// Represents a DCMParameters object which contains a collection of associated DCMParameter objects
        /// </summary>
        /// <value>DCMParameters object associated with the DCMCommand object</value>
        /// <exception cref="ObjectDisposedException">The command has been dispose.</exception>
        /// <remarks>
        /// </remarks>
        public DCMParameters Parameters
        {
            get
            {
                if (m_disposed)
                    throw new ObjectDisposedException("DCMCommand");
                return m_DCMParams;
            }
            set
            {
                if (m_disposed)
                    throw new ObjectDisposedException("DCMCommand");
                // Replaces the whole collection; SetParameters and UpdateParameterValues use
                // whichever object is held when they run.
                m_DCMParams = value;
            }
        }

        /// <summary>
        /// Represents the number of rows affected by the execution of the command.
        /// </summary>
        /// <value>Number of rows affected by the execution of the run</value>
        /// <exception cref="ObjectDisposedException">The command has been dispose.</exception>
        /// <remarks>
        /// </remarks>
        public int RowsAffected
        {
            get
            {
                if (m_disposed)
                    throw new ObjectDisposedException("DCMCommand");
                return m_RowsAffected;
            }
        }

        /// <summary>
        /// result of the execution of the command in the form of a System.Data.DataSet
        /// </summary>
        /// <value>System.Data.DataSet object stored with the result of the execution of the command</value>
        /// <exception cref="ObjectDisposedException">The command has been dispose.</exception>
        /// <remarks>
        /// </remarks>
        public DataSet CommandDataSet
        {
            get
            {
                if (m_disposed)
                    throw new ObjectDisposedException("DCMCommand");
                return m_CommandDataSet;
            }
            set
            {
                if (m_disposed)
                    throw new ObjectDisposedException("DCMCommand");
                // A data set supplied here becomes the target of ExecuteQuery's Fill and the
                // source of ExecuteDataSetUpdate's changes, and Dispose clears and disposes it.
                m_CommandDataSet = value;
            }
        }

        /// <summary>
        /// available for the user to store additional information about the command
        /// </summary>
        /// <value>user defined object</value>
        /// <exception cref="ObjectDisposedException">The command has been dispose.</exception>
        /// <remarks>
        /// </remarks>
        public object Tag
        {
            get
            {
                if (m_disposed)
                    throw new ObjectDisposedException("DCMCommand");
                return m_Tag;
            }
            set
            {
                if (m_disposed)
                    throw new ObjectDisposedException("DCMCommand");
                m_Tag = value;
            }
        }

        /// <summary>
        /// DCMConnection object to which the DCMCommand is attached to
        /// </summary>
        /// <value>DCMConnection object to which the DCMCommand is attached to</value>
        /// <exception cref="ObjectDisposedException">The command has been dispose.</exception>
        /// <remarks>
        /// </remarks>
        public DCMConnection Connection
        {
            get
            {
                if (m_disposed)
                    throw new ObjectDisposedException("DCMCommand");
                return m_Connection;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A new instance of a DCMParameter.
        /// </summary>
        /// <returns>a DCMParameter object</returns>
        /// <exception cref="ObjectDisposedException">The command has been dispose.</exception>
        public DCMParameter CreateParameter()
        {
            if (m_disposed)
            {
                throw new ObjectDisposedException("DCMCommand");
            }

            // The provider creates the inner DbParameter so its type matches the provider; the
            // wrapper is not added to Parameters or to the provider command, so the caller must
            // add it.
            DbParameter parameter = m_DbCommand.CreateParameter();
            DCMParameter dcmParam = new DCMParameter(parameter);
            return dcmParam;
        }

        /// <summary>
        /// Method to synchronously execute a DCMCommand.
        /// </summary>
        /// <exception cref="ObjectDisposedException">The command has been dispose.</exception>
        /// <remarks>
        /// </remarks>
        public void Execute()
        {
            if (m_disposed)
            {
                throw new ObjectDisposedException("DCMCommand");
            }

            // A command enrolled in a transaction cannot be run on its own.
            if (m_Transaction != null)
            {
                throw new InvalidOperationException("Invalid request, Command part of a transaction");
            }

            // Three refusals: the command is already Queued or Executing, or a callback is still
            // pending and the caller is not the thread running it. Example: ExecuteAsync with a
            // handler sets m_bClientConsumedCallBack to false while m_iAsyncCallThreadId is still
            // -1, so any Execute before the callback fires fails here.
            if (CommandStatus == DCMCommandStatus.Queued ||
                CommandStatus == DCMCommandStatus.Executing ||
                    (Thread.CurrentThread.ManagedThreadId != m_iAsyncCallThreadId && m_bClientConsumedCallBack == false))
            {
                Logger.LogWarning(String.Format("Invalid request, previous call to " +
                                "DCMCommand::ExecuteAsync is still in progress."));
                throw new InvalidOperationException("Invalid request, previous call " +
                    "to DCMCommand::ExecuteAsync is still in progress.");
            }

            // Reaching this with the flag still false means the caller is the callback thread,
            // i.e. Execute was called inside an ExecuteCompleted handler; only ExecuteAsync is
            // accepted there.
            if (m_bClientConsumedCallBack == false)
            {
                Logger.LogWarning(String.Format("Invalid request, calling " +
                                "DCMCommand::Execute from within an ExecuteComplete callback is not allowed."));
                throw new InvalidOperationException("Invalid request, calling " +
                    "DCMCommand::Execute from within an ExecuteComplete callback is not allowed.");
            }

            // Clears a cancel left over from an earlier run so it does not abort this one.
            m_bCancel = false;
            DCMConnectionMgr connMgr = DCMConnectionMgr.Instance();
            // Differs from the work item that ExecuteAsync builds only in the fourth argument,
            // false here and true there.
            DCMWorkItem workItem = new DCMWorkItem(this, null, null, false, null);
            // If Instance returns null, nothing is queued and the call returns quietly with the
            // status unchanged.
            if (connMgr != null)
                connMgr.AddToWorkItemQueues(m_Connection, workItem);
        }

        /// <summary>
        /// Method to asynchronously execute a DCMCommand.
        /// </summary>
        /// <exception cref="ObjectDisposedException">The command has been dispose.</exception>
        /// <remarks>
        /// </remarks>
        public void ExecuteAsync()
        {
            if (m_disposed)
            {
                throw new ObjectDisposedException("DCMCommand");
            }

            if (m_Transaction != null)
            {
                throw new InvalidOperationException("Invalid request, Command part of a transaction");
            }

            // Same refusal rules as Execute; a call from inside the handler on the callback thread
            // passes as long as the status is not Queued or Executing.
            if (CommandStatus == DCMCommandStatus.Queued ||
                CommandStatus == DCMCommandStatus.Executing ||
                    (Thread.CurrentThread.ManagedThreadId != m_iAsyncCallThreadId && m_bClientConsumedCallBack == false))
            {
                Logger.LogWarning(String.Format("Invalid request, previous call to " +
                                "DCMCommand::ExecuteAsync is still in progress"));
                throw new InvalidOperationException("Invalid request, previous call " +
                                "to DCMCommand::ExecuteAsync is still in progress");
            }

            // The pending-callback guard is armed only when a handler is attached; with no
            // handler, m_bClientConsumedCallBack stays true and later calls are not blocked by it.
            if (ExecuteCompleted != null)
            {
                // A re-entrant call from the handler raises the counter so the callback now
                // running does not release the guard. Trace: the handler for run 1 calls
                // ExecuteAsync, so the count is 1. When run 1's callback ends, it drops the count
                // to 0 and the guard stays set. When run 2's callback ends with the count at 0,
                // the flag becomes true.
                if (Thread.CurrentThread.ManagedThreadId == m_iAsyncCallThreadId && m_bClientConsumedCallBack == false)
                    m_iAllowedAsyncCount++;
                
                m_bClientConsumedCallBack = false;
            }
            m_bCancel = false;
            DCMConnectionMgr connMgr = DCMConnectionMgr.Instance();
            // The work item carries this command; the manager's queue decides when it runs.
            DCMWorkItem workItem = new DCMWorkItem(this, null, null, true, null);
            if (connMgr != null)
                connMgr.AddToWorkItemQueues(m_Connection, workItem);
        }

        /// <summary>
        /// Method to cancel a DCMCommand.
        /// </summary>
        /// <exception cref="ObjectDisposedException">The command has been dispose.</exception>
        /// <remarks>
        /// </remarks>
        public void Cancel()
        {
            if (m_disposed)
            {
                throw new ObjectDisposedException("DCMCommand");
            }
            CancelInternal();
        }
        #endregion

        #region Internal methods

        /// <summary>
        /// Method to cancel a command by flagging it as canceled and canceling the underlying ADO.NET command.
        /// </summary>
        /// <returns>returns none</returns>
        /// <remarks>
        /// </remarks>
        internal void CancelInternal()
        {
            // The flag is set before the provider cancel so that an exception raised by the
            // cancelled statement is already classified as an abort when the execute method
            // catches it; if the run has not started, the flag alone makes it skip execution.
            m_bCancel = true;
            m_DbCommand.Cancel();
        }

        /// <summary>
        /// Method to execute a command. This is invoked by DCMCommand::Execute()
        /// and DCMCommand::ExecuteAsync().
        /// </summary>
        internal void ExecuteQuery(DbTransaction dbTran)
        {
            Logger.LogEntryExit("Entered DCMCommand::ExecuteQuery()");
            DCMConnectionMgr connMgr = DCMConnectionMgr.Instance();
            try
            {
                Logger.LogTrace(String.Format("Executing Query DCMCommand"));

                // One lock, the manager's diagnostics object, guards both the connection's and the
                // manager's counters; the three duration timers started here are stopped in
                // finally.
                lock (connMgr.m_diagnostics)
                {
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdQueryCount].Increment();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteLastDuration].Start();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteAvgDuration].Start();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteMaxDuration].Start();
                    connMgr.m_diagnostics[connMgr.m_diagIDs.CmdQueryCount].Increment();
                }
                // Clear removes the rows of the previous run so Fill does not merge new rows into
                // old ones; the table definitions stay.
                m_CommandDataSet.Clear();
                string dbProviderName = m_Connection.DbProviderName;
                // The factory is resolved from the connection's provider name on every run; an
                // unregistered name throws, and the general catch reports Failed.
                DbProviderFactory dbProvFac = DbProviderFactories.GetFactory(dbProviderName);

                DbDataAdapter da = dbProvFac.CreateDataAdapter();
                da.SelectCommand = m_DbCommand;
                if (dbTran != null)
                {
                    da.SelectCommand.Transaction = dbTran;
                }

                // Cancelled before starting: the status becomes Aborted and nothing runs. This
                // path increments neither the success nor the fail counter and leaves
                // m_CommandException as it was.
                if (m_bCancel)
                {
                    Logger.LogTrace(String.Format("DCMCommand canceled"));
                    m_CommandStatus = DCMCommandStatus.Aborted;
                }
                else
                {
                    try
                    {
                        m_CommandStatus = DCMCommandStatus.Executing;
                        // Each result set of the select becomes a table in m_CommandDataSet.
                        da.Fill(m_CommandDataSet);
                    }
                    catch (DbException excep)
                    {
                        // A DbException while the cancel flag is set is taken as the effect of the
                        // cancel; any other DbException goes to the outer catch and ends as
                        // Failed.
                        if (m_bCancel == true)
                        {
                            Logger.LogTrace(String.Format("DCMCommand canceled with exception while executing"));
                            m_CommandStatus = DCMCommandStatus.Aborted;
                            m_CommandException = null;
                        }
                        else
                            throw excep;
                    }
                    // Catches a cancel that arrived while Fill was running but raised no
                    // exception. Output parameter values are copied back only when the run
                    // completed.
                    if (m_bCancel)
                    {
                        Logger.LogTrace(String.Format("DCMCommand canceled while executing"));
                        m_CommandStatus = DCMCommandStatus.Aborted;
                        m_CommandException = null;
                    }
                    else
                    {
                        m_CommandStatus = DCMCommandStatus.Success;
                        UpdateParameterValues();
                        m_CommandException = null;
                    }

                    // Reached by both completed and mid-run-aborted executions, so the success
                    // counter includes aborts.
                    lock (connMgr.m_diagnostics)
                    {
                        connMgr.m_diagnostics[connMgr.m_diagIDs.CmdQueryCountSuccess].Increment();
                        m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdQueryCountSuccess].Increment();
                    }
                }
            }
            catch (DbException excep)
            {
                lock (connMgr.m_diagnostics)
                {
                    connMgr.m_diagnostics[connMgr.m_diagIDs.CmdQueryCountFail].Increment();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdQueryCountFail].Increment();
                }
                Logger.LogWarning(String.Format("ExecuteQuery() in DCMCommand failed: '{0}'", excep.Message));
                m_CommandStatus = DCMCommandStatus.Failed;
                m_CommandException = excep;
            }
            catch (Exception excep)
            {
                lock (connMgr.m_diagnostics)
                {
                    connMgr.m_diagnostics[connMgr.m_diagIDs.CmdQueryCountFail].Increment();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdQueryCountFail].Increment();
                }
                Logger.LogWarning(String.Format("ExecuteQuery() in DCMCommand failed: '{0}'", excep.Message));
                m_CommandStatus = DCMCommandStatus.Failed;
                m_CommandException = excep;
            }
            finally
            {
                // Stops the connection's timers and feeds the manager's counters from them.
                // Example: if the connection's last-duration counter reads 0.25 after Stop, 0.25
                // is given to both the manager's last and average counters, and the connection's
                // max value is given to the manager's max.
                lock (connMgr.m_diagnostics)
                {
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteLastTime].Start();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteLastDuration].Stop();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteAvgDuration].Stop();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteMaxDuration].Stop();

                    connMgr.m_diagnostics[connMgr.m_diagIDs.CmdExecuteLastTime].Start();
                    double lastExecDur = (double)m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteLastDuration].Value;
                    connMgr.m_diagnostics[connMgr.m_diagIDs.CmdExecuteLastDuration].SetCalculatedValue = lastExecDur;
                    connMgr.m_diagnostics[connMgr.m_diagIDs.CmdExecuteAvgDuration].SetCalculatedValue = lastExecDur;
                    double maxDur = (double)m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteMaxDuration].Value;
                    connMgr.m_diagnostics[connMgr.m_diagIDs.CmdExecuteMaxDuration].SetCalculatedValue = maxDur;
                }
            }
            Logger.LogEntryExit("Exited DCMCommand::ExecuteQuery()");
        }

        /// <summary>
        /// Method to execute a command. This is invoked by DCMCommand::Execute()
        /// and DCMCommand::ExecuteAsync().
        /// </summary>
        internal void ExecuteNonQuery(DbTransaction dbTran)
        {
            Logger.LogEntryExit("Entered DCMCommand::ExecuteNonQuery()");
            DCMConnectionMgr connMgr = DCMConnectionMgr.Instance();
            try
            {
                Logger.LogTrace(String.Format("Executing NonQuery DCMCommand"));

                lock (connMgr.m_diagnostics)
                {
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdNonQueryCount].Increment();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteLastDuration].Start();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteAvgDuration].Start();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteMaxDuration].Start();
                    connMgr.m_diagnostics[connMgr.m_diagIDs.CmdNonQueryCount].Increment();
                }
                // Cleared before anything can fail, so RowsAffected never shows a count from an
                // earlier run after an abort or error.
                m_RowsAffected = 0;

                if (dbTran != null)
                {
                    // The transaction is attached to the wrapped command itself, not to a copy.
                    m_DbCommand.Transaction = dbTran;
                }

                if (m_bCancel)
                {
                    Logger.LogTrace(String.Format("DCMCommand canceled"));
                    m_CommandStatus = DCMCommandStatus.Aborted;
                }
                else
                {
                    try
                    {
                        m_CommandStatus = DCMCommandStatus.Executing;
                        // By ADO.NET convention, statements other than insert, update and delete
                        // return -1 here.
                        m_RowsAffected = m_DbCommand.ExecuteNonQuery();
                    }
                    catch (DbException excep)
                    {
                        // Same classification as in ExecuteQuery: an exception with the cancel
                        // flag set counts as Aborted, and anything else is rethrown to the outer
                        // catch.
                        if (m_bCancel == true)
                        {
                            Logger.LogTrace(String.Format("DCMCommand canceled with exception while executing"));
                            m_CommandStatus = DCMCommandStatus.Aborted;
                            m_CommandException = null;
                        }
                        else
                        {
                            throw excep;
                        }
                    }

                    // A cancel that raised no exception still turns the finished run into Aborted,
                    // and output values are then not copied back.
                    if (m_bCancel)
                    {
                        Logger.LogTrace(String.Format("DCMCommand canceled while executing"));
                        m_CommandStatus = DCMCommandStatus.Aborted;
                        m_CommandException = null;
                    }
                    else
                    {   
                        m_CommandStatus = DCMCommandStatus.Success;
                        UpdateParameterValues();
                        m_CommandException = null;
                    }

                    // As in ExecuteQuery, aborted runs are counted as successes too.
                    lock (connMgr.m_diagnostics)
                    {
                        connMgr.m_diagnostics[connMgr.m_diagIDs.CmdNonQueryCountSuccess].Increment();
                        m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdNonQueryCountSuccess].Increment();
                    }
                }
            }
            catch (DbException excep)
            {
                lock (connMgr.m_diagnostics)
                {
                    connMgr.m_diagnostics[connMgr.m_diagIDs.CmdNonQueryCountFail].Increment();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdNonQueryCountFail].Increment();
                }
                Logger.LogWarning(String.Format("ExecuteNonQuery() of DCMCommand failed: '{0}'", excep.Message));
                m_CommandStatus = DCMCommandStatus.Failed;
                m_CommandException = excep;
            }
            catch (Exception excep)
            {
                lock (connMgr.m_diagnostics)
                {
                    connMgr.m_diagnostics[connMgr.m_diagIDs.CmdNonQueryCountFail].Increment();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdNonQueryCountFail].Increment();
                }
                Logger.LogWarning(String.Format("ExecuteNonQuery() in DCMCommand failed: '{0}'", excep.Message));
                m_CommandStatus = DCMCommandStatus.Failed;
                m_CommandException = excep;
            }
            finally
            {
                // Same timer handling as ExecuteQuery, so query, non-query and update runs all
                // feed the same duration counters.
                lock (connMgr.m_diagnostics)
                {
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteLastTime].Start();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteLastDuration].Stop();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteAvgDuration].Stop();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteMaxDuration].Stop();

                    connMgr.m_diagnostics[connMgr.m_diagIDs.CmdExecuteLastTime].Start();
                    double lastExecDur = (double)m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteLastDuration].Value;
                    connMgr.m_diagnostics[connMgr.m_diagIDs.CmdExecuteLastDuration].SetCalculatedValue = lastExecDur;
                    connMgr.m_diagnostics[connMgr.m_diagIDs.CmdExecuteAvgDuration].SetCalculatedValue = lastExecDur;
                    double maxDur = (double)m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteMaxDuration].Value;
                    connMgr.m_diagnostics[connMgr.m_diagIDs.CmdExecuteMaxDuration].SetCalculatedValue = maxDur;
                }
            }
            Logger.LogEntryExit("Exited DCMCommand::ExecuteNonQuery()");
        }


        /// <summary>
        /// Method to execute a command. This is invoked by DCMCommand::Execute()
        /// and DCMCommand::ExecuteAsync().
        /// </summary>
        internal void ExecuteDataSetUpdate(DbTransaction dbTran)
        {
            Logger.LogEntryExit("Entered DCMCommand::ExecuteDataSetUpdate()");
            DCMConnectionMgr connMgr = DCMConnectionMgr.Instance();
            try
            {
                Logger.LogTrace(String.Format("Executing DataSetUpdate DCMCommand"));

                lock (connMgr.m_diagnostics)
                {
                    // Counted as a data-set update on both the connection and the manager before
                    // any change is sent.
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdDataSetUpdateCount].Increment();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteLastDuration].Start();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteAvgDuration].Start();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteMaxDuration].Start();
                    connMgr.m_diagnostics[connMgr.m_diagIDs.CmdDataSetUpdateCount].Increment();
                }
                string dbProviderName = m_Connection.DbProviderName;
                DbProviderFactory dbProvFac = DbProviderFactories.GetFactory(dbProviderName);

                DbDataAdapter da = dbProvFac.CreateDataAdapter();
                // The select command is required because DbCommandBuilder derives the delete,
                // update and insert commands from it.
                da.SelectCommand = m_DbCommand;

                // GetChanges returns null when no row is added, modified or deleted; nothing is
                // then sent and the run ends as Success.
                DataSet mods = m_CommandDataSet.GetChanges();
                if (dbTran != null)
                {
                    m_DbCommand.Transaction = dbTran;
                }

                bool bCommandCanceled = false;
                if (mods != null)
                {
                    DbCommandBuilder builder = dbProvFac.CreateCommandBuilder();
                    builder.DataAdapter = da;
                    // Builder commands are generated only for the kinds of change actually
                    // present, so the builder is not asked for commands that are not needed.
                    if (mods.HasChanges(DataRowState.Deleted))
                        da.DeleteCommand = builder.GetDeleteCommand();
                    if (mods.HasChanges(DataRowState.Modified))
                        da.UpdateCommand = builder.GetUpdateCommand();
                    if (mods.HasChanges(DataRowState.Added))
                        da.InsertCommand = builder.GetInsertCommand();

                    // The generated commands carry the transaction too; the select command already
                    // received it above.
                    if (dbTran != null)
                    {
                        if (da.DeleteCommand != null)
                            da.DeleteCommand.Transaction = dbTran;
                        if (da.InsertCommand != null)
                            da.InsertCommand.Transaction = dbTran;
                        if (da.UpdateCommand != null)
                            da.UpdateCommand.Transaction = dbTran;
                    }

                    // Only the table at index 0 of the change set is written, and it is located by
                    // name in both the copy and m_CommandDataSet.
                    string tableName = mods.Tables[0].TableName;
                    try
                    {
                        m_CommandStatus = DCMCommandStatus.Executing;
                        // The existing comment says where AcceptChanges applies; it must go on
                        // m_CommandDataSet because mods is a separate copy, and without it the
                        // same rows would stay pending and be sent again on the next update.
                        da.Update(mods, tableName);
                        // AcceptChanges is applied to the written table of the command's data
                        // set, after Update has written it.
                        m_CommandDataSet.Tables[tableName].AcceptChanges();
                    }
                    catch (DbException excep)
                    {
                        // Unlike the other execute methods, m_CommandException is not cleared
                        // here, and a cancel that raises no exception leaves the run as Success.
                        if (m_bCancel)
                        {
                            m_CommandStatus = DCMCommandStatus.Aborted;
                            bCommandCanceled = true;
                        }
                        else
                            throw excep;
                    }
                }
                // Only an abort caught above suppresses Success; the success counters below are
                // incremented in either case.
                if (!bCommandCanceled)
                {
                    m_CommandStatus = DCMCommandStatus.Success;
                    m_CommandException = null;
                }

                lock (connMgr.m_diagnostics)
                {
                    connMgr.m_diagnostics[connMgr.m_diagIDs.CmdDataSetUpdateCountSuccess].Increment();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdDataSetUpdateCountSuccess].Increment();
                }
            }
            catch (DbException excep)
            {
                // The two catches mirror the other execute methods: failure counters, a warning,
                // status Failed and the stored exception.
                lock (connMgr.m_diagnostics)
                {
                    connMgr.m_diagnostics[connMgr.m_diagIDs.CmdDataSetUpdateCountFail].Increment();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdDataSetUpdateCountFail].Increment();
                }
                Logger.LogWarning(String.Format("ExecuteDataSetUpdate() of DCMCommand failed: '{0}'", excep.Message));
                m_CommandStatus = DCMCommandStatus.Failed;
                m_CommandException = excep;
            }
            catch (Exception excep)
            {
                lock (connMgr.m_diagnostics)
                {
                    connMgr.m_diagnostics[connMgr.m_diagIDs.CmdDataSetUpdateCountFail].Increment();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdDataSetUpdateCountFail].Increment();
                }
                Logger.LogWarning(String.Format("ExecuteDataSetUpdate() in DCMCommand failed: '{0}'", excep.Message));
                m_CommandStatus = DCMCommandStatus.Failed;
                m_CommandException = excep;
            }
            finally
            {
                lock (connMgr.m_diagnostics)
                {
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteLastTime].Start();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteLastDuration].Stop();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteAvgDuration].Stop();
                    m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteMaxDuration].Stop();

                    connMgr.m_diagnostics[connMgr.m_diagIDs.CmdExecuteLastTime].Start();
                    double lastExecDur = (double)m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteLastDuration].Value;
                    connMgr.m_diagnostics[connMgr.m_diagIDs.CmdExecuteLastDuration].SetCalculatedValue = lastExecDur;
                    connMgr.m_diagnostics[connMgr.m_diagIDs.CmdExecuteAvgDuration].SetCalculatedValue = lastExecDur;
                    double maxDur = (double)m_Connection.m_diagnostics[m_Connection.m_diagIDs.CmdExecuteMaxDuration].Value;
                    connMgr.m_diagnostics[connMgr.m_diagIDs.CmdExecuteMaxDuration].SetCalculatedValue = maxDur;
                }
            }
            Logger.LogEntryExit("Exited DCMCommand::ExecuteDataSetUpdate()");
        }

        /// <summary>
        /// This method will be invoked when there is a need to update the parameters associated with the created command.
        /// This method will be called at the end of Execute* method of the DCMCommand.
        /// </summary>
        /// <returns>returns none</returns>
        /// <remarks>
        /// </remarks>
        internal void UpdateParameterValues()
        {
            Logger.LogEntryExit("Entered DCMCommand::UpdateParameterValues()");
            if (m_DCMParams != null)
            {
                // Values are copied back by position, then again by name. This relies on
                // SetParameters having filled the provider collection in the same order; if the
                // provider collection is shorter, the indexer throws and the calling execute
                // method replaces its Success status with Failed.
                for (int i = 0; i < m_DCMParams.Length; i++)
                {
                    this.m_DCMParams[i].Value = m_DbCommand.Parameters[i].Value;
                    string key = m_DbCommand.Parameters[i].ParameterName;

                    // The name lookup uses DCMParameters' string indexer; when it yields null for
                    // a name, only the positional copy above applies.
                    if (m_DCMParams[key] != null)
                    {
                        m_DCMParams[key].Value = m_DbCommand.Parameters[i].Value;
                    }
                }
            }
            Logger.LogEntryExit("Exited DCMCommand::UpdateParameterValues()");
        }

        /// <summary>
        /// Function invoked internall by the DCMConnectionPool to raise an event to indicate end of an Asynchronous command.
        /// </summary>
        /// <returns>returns none</returns>
        /// <remarks>
        /// </remarks>
        internal void RaiseCommandExecuteCompletedEvent(AsyncOperation operation)
        {
            Exception commExcep = null;
            // The connection's exception takes precedence; if both the connection and the command
            // hold one, the event arguments carry the connection's.
            if (m_Connection.m_ConnectionException != null)
                commExcep = m_Connection.m_ConnectionException;
            else if (this.m_CommandException != null)
                commExcep = m_CommandException;

            // The event arguments also carry the cancel flag as it stands when the event is
            // raised.
            DCMCommandExecuteCompletedEventArgs eventArgs = new DCMCommandExecuteCompletedEventArgs(commExcep, m_bCancel, this);

            // AsyncOperation.Post runs the delegate on the synchronization context the operation
            // captured, so handlers run there rather than on the worker thread that finished the
            // command.
            operation.Post(new System.Threading.SendOrPostCallback(
                                delegate(object state)
                                {
                                    this.ExecuteCallBackFunction(this, (DCMCommandExecuteCompletedEventArgs)state);
                                }
                            ),
                            eventArgs);
        }

        private void ExecuteCallBackFunction(object sender, DCMCommandExecuteCompletedEventArgs e)
        {
            if (ExecuteCompleted != null)
            {
                // Recording the handler's thread lets Execute and ExecuteAsync recognise calls
                // made from inside the handler.
                m_iAsyncCallThreadId = Thread.CurrentThread.ManagedThreadId;
                ExecuteCompleted(this, e);
            }

            // The number of callback routines allowed is not zero, the user has created more DCMCommands in the callback 
            // but not disposed them all. We still allow the callback routine to be called.
            if (m_iAllowedAsyncCount == 0)
            {
                // With no re-entrant runs outstanding, the guard is released and later calls from
                // any thread are accepted again; otherwise the decrement below keeps the guard in
                // place for the next callback.
                m_bClientConsumedCallBack = true;
                m_iAsyncCallThreadId = -1;
            }
            else if (m_iAllowedAsyncCount > 0)
                m_iAllowedAsyncCount--;
        }
        #endregion

        /// <summary>
        /// Method which adds all of the DCMParameters associated with the DCMCommand to the underlying ADO.NET command
        /// </summary>
        /// <returns>returns none</returns>
        /// <remarks>
        /// </remarks>
        internal void SetParameters()
        {
            // Clearing first means repeated calls before each run do not stack duplicate provider
            // parameters.
            m_DbCommand.Parameters.Clear();
            for (int i = 0; i < m_DCMParams.Length; i++)
            {
                // Adds each wrapper's own provider parameter in index order, the order that
                // UpdateParameterValues later assumes.
                this.m_DbCommand.Parameters.Add(m_DCMParams[i].m_DbParameter);
            }
        }

        #region Events

        /// <summary>
        /// Event which is raided on completion of an execution of  command.
        /// This event will not be raised if the command is executed synchronously i.e. Execute();
        /// </summary>
        public event DCMCommandExecuteCompletedEventHandler ExecuteCompleted;

        #endregion Events

        #region IDisposable Interface

        public void Dispose()
        {
            // While the owning transaction is Queued or Executing, the call only logs and returns.
            // The command stays usable and finalizable, so Dispose must be called again later.
            if (m_Transaction != null)
            {
                if (m_Transaction.m_TransactionStatus == DCMTransactionStatus.Executing ||
                    m_Transaction.m_TransactionStatus == DCMTransactionStatus.Queued)
                {
                    Logger.LogWarning(String.Format("Cannot dispose a command which is part of a transaction currently under Execution"));
                    return;
                }
            }

            Dispose(true);
            // Finalization is suppressed only after a real dispose, never on the early return
            // above.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Dispose

        protected virtual void Dispose(bool disposing)
        {
            // The test-and-set under lock ensures that concurrent Dispose calls, or a Dispose
            // racing the finalizer, run cleanup only once.
            lock (this)
            {
                if (m_disposed)
                    return;
                m_disposed = true;
            }

            // The finalizer passes false and stops here, touching no other managed object.
            if (disposing)
            {
                // The cancel is issued before the wait so a running statement can end early and
                // its execute method can leave Executing.
                CancelInternal();
                if (m_CommandStatus == DCMCommandStatus.Executing)
                {
                    // Polls about every millisecond for up to 15 seconds. Example: if the worker
                    // sets Aborted after 200 ms, the loop exits then; after 15 seconds, cleanup
                    // continues even if the command is still Executing.
                    DateTime startTime = DateTime.Now;
                    DateTime currentTime = DateTime.Now;
                    TimeSpan timeSpan = new TimeSpan(0, 0, 15);
                    while (m_CommandStatus == DCMCommandStatus.Executing && (currentTime - startTime) < timeSpan)
                    {
                        Thread.Sleep(1);
                        currentTime = DateTime.Now;
                    }
                }

                if (m_DbCommand != null)
                {
                    // Disposed only after the wait, so a run that ends within the timeout does not
                    // lose its provider command mid-execution.
                    m_DbCommand.Dispose();
                    m_DbCommand = null;
                }

                if (m_Connection != null)
                {
                    lock (m_Connection.m_commands)
                    {
                        // Only a command outside a transaction leaves the connection's list here.
                        // This must run before the transaction block below, which sets
                        // m_Transaction to null.
                        if (m_Transaction == null)
                            m_Connection.m_commands.Remove(this);
                    }
                }

                if (m_Transaction != null)
                {
                    // if its part of transaction, remove it from the transaction
                    lock (m_Transaction.m_Commands)
                    {
                        // A transaction command is taken out of the transaction's list instead,
                        // under that list's lock.
                        m_Transaction.m_Commands.Remove(this);
                        m_Transaction = null;
                    }
                }
                if (m_CommandDataSet != null)
                {
                    // Whatever data set is held, including one the caller assigned, is cleared and
                    // disposed here.
                    m_CommandDataSet.Clear();
                    m_CommandDataSet.Dispose();
                }

                if (m_DCMParameters != null)
                {
                    // The dictionary is emptied and released along with the rest of the command's
                    // state.
                    m_DCMParameters.Clear();
                    m_DCMParameters = null;
                }
            }
        }

        #endregion

    }
}
