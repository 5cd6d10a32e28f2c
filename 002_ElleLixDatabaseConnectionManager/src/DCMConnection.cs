using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Threading;
using System.Security.Principal;
using ElleLix.Diagnostics;
using System.Security;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace ElleLix.Database.ConnectionManager
{
   #region DCMConnection Public Class

   //=========================================================================
   /// <summary>
   /// DCM connection class.  Application clients may create a DCM Connection
   /// </summary>

   public class DCMConnection : IDisposable
   {
      #region Member Variables

      private DbConnection m_DbConnection;
      private string m_dbProviderName;
      internal DCMProviderType m_dbProviderType;
      internal DCMConnectionStatus m_ConnectionStatus;
      internal Exception m_ConnectionException;
      private Boolean m_bMaxConnections;
      private int m_MaxConnections;
      private Boolean m_bConnectionTimeout;
      private int m_ConnectionTimeout;
      internal string m_ConnectionName;
      private bool m_Impersonate;
      private string m_ImpersonateDomainName;
      private string m_ImpersonateUserName;
      private string m_ImpersonatePassword;
      private int m_ImpersonateToken;
      private Boolean m_bDoLogon;
      private Object m_Tag;
      internal Boolean m_bCancel;
      internal string m_ConnString;
      private WindowsImpersonationContext m_winImpContext;
      internal bool m_allocated;
      private bool m_disposed;
      internal ManualResetEvent m_workerThreadCompleteEvent;
      internal DCMCommandCollection m_commands;
      internal DCMTransactionCollection m_transactions;
      private int m_uniqueDiagID;
      internal DCMConnectionDiagIDs m_diagIDs;
      internal DCMDiagnosticCollection m_diagnostics;
      private DateTime m_connectionLastStart;

      #endregion Member Variables


      #region Diagnostic IDs

      /// <summary>
      /// Indexes of the diagnostic entries of this connection
      /// </summary>
      internal struct DCMConnectionDiagIDs
      {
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
         internal int ConnectionName;
      }

      #endregion Diagnostic IDs


      /// <summary>
      /// Constructor of DCMConnection object
      /// </summary>        
      internal DCMConnection(string dbProviderName, DbConnection connection)
      {
         // This connection must be added to the connection collection in the
         //  DCM so that the periodic status database update will include this
         //  connection in the update
         DCMConnectionMgr cm = DCMConnectionMgr.Instance();
         lock (cm.m_connections)
         {
            cm.m_connections.Add(this);
         }

         m_dbProviderName = dbProviderName;
         m_DbConnection = connection;
         m_ConnectionStatus = DCMConnectionStatus.Created;
         m_ConnectionException = null;
         m_Impersonate = false;
         m_ImpersonateDomainName = "";
         m_ImpersonateUserName = "";
         m_ImpersonatePassword = "";
         m_ImpersonateToken = 0;
         m_bConnectionTimeout = false;
         m_ConnectionTimeout = 15;  // default = 15 seconds
         m_bMaxConnections = false;
         // These defaults are reported by the getters but are written into the connection string
         // only once the matching setter has run.
         m_MaxConnections = 100;    // default = 100 connections
         m_bCancel = false;
         m_dbProviderType = DCMProviderType.SqlClient;
         m_ConnString = "";
         m_ConnectionName = "";
         m_commands = new DCMCommandCollection();
         m_transactions = new DCMTransactionCollection();
         // The event starts signaled, so Dispose does not block when no worker thread has ever run
         // for this connection.
         m_workerThreadCompleteEvent = new ManualResetEvent(true);

         // the DCM /should/ take care of setting the max thread pool threads for
         //  it's current set of active DCM connections.  However in case the DCM
         //  library version is newer than the DCM, try to set a default max
         //  processing thread count.  The DCM version will always default to
         //  400 here.
         cm.AdjustThreadPoolThreads(400);

         // initialize diagnostics
         m_uniqueDiagID = cm.GetUniqueDiagnosticID();
         m_diagnostics = new DCMDiagnosticCollection();
         // Each ID is the position of the entry added right after it. An ID assignment must stay
         // directly before its Add, or the indexes will point at the wrong entries.
         int idx = 0;
         m_diagIDs.CmdDataSetUpdateCount = idx++;
         m_diagnostics.Add(new DCMDiagnosticCounter(
            "CmdDataSetUpdateCount",
            "Number of DataSet Updates executed since last reset",
            "Commands"));
         m_diagIDs.CmdDataSetUpdateCountFail = idx++;
         m_diagnostics.Add(new DCMDiagnosticCounter(
            "CmdDataSetUpdateCountFail",
            "Number of failed DataSet Updates executed since last reset",
            "Commands"));
         m_diagIDs.CmdDataSetUpdateCountSuccess = idx++;
         m_diagnostics.Add(new DCMDiagnosticCounter(
            "CmdDataSetUpdateCountSuccess",
            "Number of successful DataSet Updates executed since last reset",
            "Commands"));
         m_diagIDs.CmdExecuteAvgDuration = idx++;
         m_diagnostics.Add(new DCMDiagnosticDurationAvg(
            "CmdExecuteAvgDuration",
            "Average length of time a command takes to execute after being dequeued",
            "msecs"));
         m_diagIDs.CmdExecuteLastDuration = idx++;
         m_diagnostics.Add(new DCMDiagnosticDuration(
            "CmdExecuteLastDuration",
            "Length of time it took for the last command to be executed by the DCM after being dequeued",
            "msecs"));
         m_diagIDs.CmdExecuteLastTime = idx++;
         m_diagnostics.Add(new DCMDiagnosticAbsoluteTime(
            cm.m_dcmStartTime,
            "CmdExecuteLastTime",
            "Absolute time when the last command completed execution",
            ""));
         // Absolute times, the connection name and the current queue count describe present state,
         // so Reset leaves them unchanged.
         m_diagnostics[m_diagIDs.CmdExecuteLastTime].CanReset = false;
         m_diagIDs.CmdExecuteMaxDuration = idx++;
         m_diagnostics.Add(new DCMDiagnosticDurationMax(
            "CmdExecuteMaxDuration",
            "Max length of time a command takes to execute after being dequeued",
            "msecs"));
         m_diagIDs.CmdNonQueryCount = idx++;
         m_diagnostics.Add(new DCMDiagnosticCounter(
             "CmdNonQueryCount",
             "Number of non-query commands executed since last reset",
             "Commands"));
         m_diagIDs.CmdNonQueryCountFail = idx++;
         m_diagnostics.Add(new DCMDiagnosticCounter(
             "CmdNonQueryCountFail",
             "Number of failed non-query commands executed since last reset",
             "Commands"));
         m_diagIDs.CmdNonQueryCountSuccess = idx++;
         m_diagnostics.Add(new DCMDiagnosticCounter(
             "CmdNonQueryCountSuccess",
             "Number of successful non-query commands executed since last reset",
             "Commands"));
         m_diagIDs.CmdQueryCount = idx++;
         m_diagnostics.Add(new DCMDiagnosticCounter(
             "CmdQueryCount",
             "Number of query commands executed since last reset",
             "Commands"));
         m_diagIDs.CmdQueryCountFail = idx++;
         m_diagnostics.Add(new DCMDiagnosticCounter(
             "CmdQueryCountFail",
             "Number of failed query commands executed since last reset",
             "Commands"));
         m_diagIDs.CmdQueryCountSuccess = idx++;
         m_diagnostics.Add(new DCMDiagnosticCounter(
             "CmdQueryCountSuccess",
             "Number of successful query commands executed since last reset",
             "Commands"));
         m_diagIDs.CmdQueuedAvgDuration = idx++;
         m_diagnostics.Add(new DCMDiagnosticDurationAvg(
             "CmdQueuedAvgDuration",
             "Average length of time a command spent in the DCM queue.",
             "msecs"));
         m_diagIDs.CmdQueuedLastDuration = idx++;
         m_diagnostics.Add(new DCMDiagnosticDuration(
             "CmdQueuedLastDuration",
             "Length of time the last command spent in the DCM queue",
             "msecs"));
         m_diagIDs.CmdQueuedMaxDuration = idx++;
         m_diagnostics.Add(new DCMDiagnosticDurationMax(
             "CmdQueuedMaxDuration",
             "Max length of time a command spends in the DCM queue",
             "msecs"));
         m_diagIDs.ConnectionAvgDuration = idx++;
         m_diagnostics.Add(new DCMDiagnosticDurationAvg(
             "ConnectionAvgDuration",
             "Average length of time a connection is open",
             "msecs"));
         m_diagIDs.ConnectionCount = idx++;
         m_diagnostics.Add(new DCMDiagnosticCounter(
             "ConnectionCount",
             "Total number of connections since last reset",
             "Connections"));
         m_diagIDs.ConnectionCountFail = idx++;
         m_diagnostics.Add(new DCMDiagnosticCounter(
             "ConnectionCountFail",
             "Total number of failed connections since last reset",
             "Connections"));
         m_diagIDs.ConnectionCountSuccess = idx++;
         m_diagnostics.Add(new DCMDiagnosticCounter(
             "ConnectionCountSuccess",
             "Total number of successful connections since last reset",
             "Connections"));
         m_diagIDs.ConnectionMaxDuration = idx++;
         m_diagnostics.Add(new DCMDiagnosticDurationMax(
             "ConnectionMaxDuration",
             "Max length of time a connection is open",
             "msecs"));
         m_diagIDs.ConnectionName = idx++;
         m_diagnostics.Add(new DCMDiagnosticString(
             "ConnectionName",
             "Client assigned connection name",
             ""));
         m_diagnostics[m_diagIDs.ConnectionName].CanReset = false;
         m_diagIDs.QueueCurCount = idx++;
         m_diagnostics.Add(new DCMDiagnosticCounter(
            "QueueCurCount",
            "Current number of entries in queue.",
            "Entries"));
         m_diagnostics[m_diagIDs.QueueCurCount].CanReset = false;
         m_diagIDs.QueueMaxCount = idx++;
         m_diagnostics.Add(new DCMDiagnosticCounterMax(
            "QueueMaxCount",
            "Max number of entries in the queue since last reset",
            "Entries"));
         m_diagIDs.TransCount = idx++;
         m_diagnostics.Add(new DCMDiagnosticCounter(
            "TransCount",
            "Number of transactions executed since last reset.",
            "Transactions"));
         m_diagIDs.TransCountFail = idx++;
         m_diagnostics.Add(new DCMDiagnosticCounter(
            "TransCountFail",
            "Number of failed transactions executed since last reset.",
            "Transactions"));
         m_diagIDs.TransCountSuccess = idx++;
         m_diagnostics.Add(new DCMDiagnosticCounter(
            "TransCountSuccess",
            "Number of successful transactions executed since last reset",
            "Transactions"));
         m_diagIDs.TransExecuteAvgDuration = idx++;
         m_diagnostics.Add(new DCMDiagnosticDurationAvg(
             "TransExecuteAvgDuration",
             "Average length of time a transaction takes to execute after being dequeued",
             "msecs"));
         m_diagIDs.TransExecuteLastDuration = idx++;
         m_diagnostics.Add(new DCMDiagnosticDuration(
             "TransExecuteLastDuration",
             "Length of time it took for the last command to be executed by the DCM after being dequeued",
             "msecs"));
         m_diagIDs.TransExecuteLastTime = idx++;
         m_diagnostics.Add(new DCMDiagnosticAbsoluteTime(
            cm.m_dcmStartTime,
            "TransExecuteLastTime",
             "Absolute time when the last transaction completed execution",
            ""));
         m_diagnostics[m_diagIDs.TransExecuteLastTime].CanReset = false;
         m_diagIDs.TransExecuteMaxDuration = idx++;
         m_diagnostics.Add(new DCMDiagnosticDurationMax(
             "TransExecuteMaxDuration",
             "Max length of time a transaction takes to execute after being dequeued.",
             "msecs"));
         m_diagIDs.TransQueuedAvgDuration = idx++;
         m_diagnostics.Add(new DCMDiagnosticDurationAvg(
             "TransQueuedAvgDuration",
             "Average length of time a transaction spent in the DCM queue since last reset",
             "msecs"));
         m_diagIDs.TransQueuedLastDuration = idx++;
         m_diagnostics.Add(new DCMDiagnosticDuration(
             "TransQueuedLastDuration",
             "Length of time the last transaction spent in the DCM queue",
             "msecs"));
         m_diagIDs.TransQueuedMaxDuration = idx++;
         m_diagnostics.Add(new DCMDiagnosticDurationMax(
             "TransQueuedMaxDuration",
             "Max length of time a transaction spends in the DCM queue",
             "msecs"));
      }


      /// <summary>
      /// Destructor of DCMConnection object
      /// </summary>
      ~DCMConnection()
      {
         // Log that the client did not call Dispose
         Logger.LogCtorDtor(String.Format("~DCMConnection() - Dispose method for DCMConnection was not called"));

         // If the user has not called Dispose() OR the finalize thread has called
         //  Dispose(), then release any resources created by this object
         Dispose(false);
      }


      #region DCMConnection Public Properties

      /// <summary>
      /// Is this particular DCMConnection valid
      /// </summary>
      public bool isValid
      {
         get
         {
            // Unlike the other members, this one does not throw after disposal, so callers can
            // check it first.
            return !m_disposed;
         }
      }


      /// <summary>
      /// Read only ADO .NET DbConnection object
      /// </summary>
      public DbConnection ADODbConnection
      {
         get
         {
            //This is a direct pass-thru to the ADO .NET DbConnection object
            if (m_disposed)
               throw new ObjectDisposedException("DCMConnection");

            return m_DbConnection;
         }
      }


      /// <summary>
      /// Read only ADO .NET ConnectionStatus object
      /// </summary>
      public DCMConnectionStatus ConnectionStatus
      {
         get
         {
            //Get the status of the DCM connection
            if (m_disposed)
               throw new ObjectDisposedException("DCMConnection");

            return m_ConnectionStatus;
         }
      }


      /// <summary>
      /// Read only ADO .NET Exception object
      /// </summary>
      public Exception ConnectionException
      {
         get
         {
            //Get the status of the DCM connection
            if (m_disposed)
               throw new ObjectDisposedException("DCMConnection");

            return m_ConnectionException;
         }
      }


      /// <summary>
      /// Name of client connection (if specified)
      /// </summary>
      public string ConnectionName
      {
         get
         {
            //Get the name of the DCM connection
            if (m_disposed)
               throw new ObjectDisposedException("DCMConnection");

            return m_ConnectionName;
         }
         set
         {
            if (m_disposed)
               throw new ObjectDisposedException("DCMConnection");

            m_ConnectionName = value;
            // The name is also copied into the diagnostic entry so that diagnostic tables show it.
            m_diagnostics[m_diagIDs.ConnectionName].Value = value;
         }
      }


      /// <summary>
      /// Connection Timeout in seconds
      /// </summary>
      public Int32 ConnectionTimeout
      {
         get
         {
            if (m_disposed)
               throw new ObjectDisposedException("DCMConnection");

            return m_ConnectionTimeout;
         }
         set
         {
            if (m_disposed)
               throw new ObjectDisposedException("DCMConnection");

            // The flag records that the client chose a value. Only then does RebuildConnectionStr
            // override the timeout in the connection string.
            m_bConnectionTimeout = true;
            m_ConnectionTimeout = value;
         }
      }


      /// <summary>
      /// ADO .NET Connection string object
      /// </summary>
      public String ConnectionString
      {
         get
         {
            //This is a direct pass-thru to the ADO .NET DbConnection object
            if (m_disposed)
               throw new ObjectDisposedException("DCMConnection");

            return m_ConnString;
         }
         set
         {
            if (m_disposed)
               throw new ObjectDisposedException("DCMConnection");

            m_ConnString = value;
         }
      }


      /// <summary>
      /// ADO .NET Impersonate Boolean object
      /// </summary>
      public bool Impersonate
      {
         get
         {
            //This is a direct pass-thru to the ADO .NET DbConnection object
            if (m_disposed)
               throw new ObjectDisposedException("DCMConnection");

            return m_Impersonate;
         }
         set
         {
            if (m_disposed)
               throw new ObjectDisposedException("DCMConnection");

            // A change to any impersonation setting forces a new logon on the next open. Setting
            // the same value again does not.
            if (m_Impersonate != value)
               m_bDoLogon = true;

            m_Impersonate = value;
         }
      }


      /// <summary>
      /// ADO .NET Impersonate Domain String object
      /// </summary>
      public string ImpersonateDomainName
      {
         get
         {
            //This is a direct pass-thru to the ADO .NET DbConnection object
            if (m_disposed)
               throw new ObjectDisposedException("DCMConnection");

            return m_ImpersonateDomainName;
         }
         set
         {
            if (m_disposed)
               throw new ObjectDisposedException("DCMConnection");

            if (m_ImpersonateDomainName != value)
               m_bDoLogon = true;

            m_ImpersonateDomainName = value;
         }
      }


      /// <summary>
      /// ADO .NET Impersonate UserName String object
      /// </summary>
      public string ImpersonateUserName
      {
         get
         {
            //This is a direct pass-thru to the ADO .NET DbConnection object
            if (m_disposed)
               throw new ObjectDisposedException("DCMConnection");

            return m_ImpersonateUserName;
         }
         set
         {
            if (m_disposed)
               throw new ObjectDisposedException("DCMConnection");

            if (m_ImpersonateUserName != value)
               m_bDoLogon = true;

            m_ImpersonateUserName = value;
         }
      }


      /// <summary>
      /// ADO .NET Impersonate Password String object
      /// </summary>
      public string ImpersonatePassword
      {
         get
         {
            //This is a direct pass-thru to the ADO .NET DbConnection object
            if (m_disposed)
               throw new ObjectDisposedException("DCMConnection");

            return m_ImpersonatePassword;
         }
         set
         {
            if (m_disposed)
               throw new ObjectDisposedException("DCMConnection");

            if (m_ImpersonatePassword != value)
               m_bDoLogon = true;

            m_ImpersonatePassword = value;
         }
      }


      /// <summary>
      /// ADO .NET Impersonate UserToken Int32 object
      /// </summary>
      public int ImpersonateToken
      {
         get
         {
            //This is a direct pass-thru to the ADO .NET DbConnection object
            if (m_disposed)
               throw new ObjectDisposedException("DCMConnection");

            return m_ImpersonateToken;
         }
         set
         {
            if (m_disposed)
               throw new ObjectDisposedException("DCMConnection");

            if (m_ImpersonateToken != value)
               m_bDoLogon = true;

            m_ImpersonateToken = value;
         }
      }


      /// <summary>
      /// Maximum connection count (pool size) for this connection
      /// </summary>
      public int MaxConnections
      {
         get
         {
            //Get the name of the DCM connection
            if (m_disposed)
               throw new ObjectDisposedException("DCMConnection");

            return m_MaxConnections;
         }

         set
         {
            if (m_disposed)
               throw new ObjectDisposedException("DCMConnection");

            // Like the timeout, the pool size is written into the connection string only after
            // this setter has been called.
            m_bMaxConnections = true;
            m_MaxConnections = value;
         }
      }


      /// <summary>
      /// Provider Name string used when constructing DbFactory object
      /// </summary>
      internal String DbProviderName
      {
         get
         {
            //This is a direct pass-thru to the ADO .NET DbConnection object
            return m_dbProviderName;
         }
      }


      /// <summary>
      /// Returns whether the DCM connection is OracleClient, SqlClient or a
      /// different type of data provider.
      /// </summary>
      public DCMProviderType ProviderType
      {
         get
         {
            //Get the name of the DCM connection
            if (m_disposed)
               throw new ObjectDisposedException("DCMConnection");

            return m_dbProviderType;
         }
      }


      /// <summary>
      /// Object for client to store context for this DCMConnection
      /// </summary>
      public object Tag
      {
         get
         {
            //This is a direct pass-thru to the ADO .NET DbConnection object
            if (m_disposed)
               throw new ObjectDisposedException("DCMConnection");

            return m_Tag;
         }
         set
         {
            if (m_disposed)
               throw new ObjectDisposedException("DCMConnection");

            m_Tag = value;
         }
      }


      #endregion DCMConnection Public Properties


      #region DCMConnection Public Methods

      /// <summary>
      /// Creates an ADO .NET DbCommand object/object and returns it to the client
      /// </summary>
      /// <returns>Returns an ADO .NET DbCommand object/object</returns>   
      public DCMCommand CreateCommand(DCMExecuteType executeType)
      {
         if (m_disposed)
            throw new ObjectDisposedException("DCMConnection");

         DbCommand dbCommand = m_DbConnection.CreateCommand();
         // The execute type is set on the new command before it is returned, so the caller always
         // gets a command with its execute type filled in.
         return new DCMCommand(dbCommand, this) { m_ExecuteType = executeType };

      }


      /// <summary>
      /// Create a DCM Transaction, allowing the client to queue a pool of
      /// commands which can be executed inside a transaction context.
      /// </summary>
      /// <returns></returns>
      public DCMTransaction CreateTransaction()
      {
         if (m_disposed)
            throw new ObjectDisposedException("DCMConnection");

         DCMTransaction trans = new DCMTransaction(m_dbProviderName, this);
         return trans;
      }


      /// <summary>
      /// Opens the ADO .NET DbConnection object if required
      /// </summary>
      internal void OpenInternal()
      {
         Logger.LogEntryExit("Entered DCMConnection::OpenInternal()");
         DCMConnectionMgr cm = DCMConnectionMgr.Instance();

         Logger.LogTrace(String.Format("Processing DCMConnection open"));

         // Only a Closed connection is opened. In any state other than Closed or Open, the status
         // and the counters are left untouched.
         if (m_DbConnection.State == ConnectionState.Closed)
         {
            // cm.m_diagnostics is the single lock for both the manager's and this connection's
            // diagnostics, so their counters are updated together.
            lock (cm.m_diagnostics)
            {
               // The attempt is counted before impersonation, so every attempt ends in exactly one
               // Success or Fail count. Impersonation failure and open failure both add to Fail.
               cm.m_diagnostics[cm.m_diagIDs.ConnectionCount].Increment();
               m_diagnostics[m_diagIDs.ConnectionCount].Increment();
            }

            m_ConnectionStatus = DCMConnectionStatus.Connecting;
            if (!Impersonating())
            {
               lock (cm.m_diagnostics)
               {
                  cm.m_diagnostics[cm.m_diagIDs.ConnectionCountFail].Increment();
                  m_diagnostics[m_diagIDs.ConnectionCountFail].Increment();
               }
               m_ConnectionStatus = DCMConnectionStatus.Disconnected;
               Exception ex = new Exception("Impersonating Failure.");
               m_ConnectionException = ex;
               cm.LogCustomDCMConnection(String.Format("Open() of DCMConnection failed: Impersonating Failure."));
               // The open is abandoned without throwing. Callers learn of the failure through
               // ConnectionStatus and ConnectionException.
               return;
            }

            // The connection string is rebuilt after impersonation and before each open, so
            // changes to the timeout, pool size or string take effect on the next open.
            RebuildConnectionStr();
            try
            {
               Logger.LogTrace(string.Format("Opening DCMConnection :  [{0}]  {1}", m_ConnectionName, HidePassword(m_DbConnection.ConnectionString)));
               // Open runs under any impersonation context set up above.
               m_DbConnection.Open();
               m_ConnectionException = null;
            }
            catch (DbException dbdb)
            {
               m_ConnectionStatus = DCMConnectionStatus.Disconnected;
               Logger.LogWarning(String.Format("Open() of DCMConnection failed: '{0}'", dbdb.Message));
               m_ConnectionException = dbdb;
            }
            catch (Exception ex)
            {
               m_ConnectionStatus = DCMConnectionStatus.Disconnected;
               Logger.LogWarning(String.Format("Open() in DCMConnection failed: '{0}'", ex.Message));
               m_ConnectionException = ex;
            }

            // Success is judged by the resulting State rather than by the absence of an exception,
            // and an exception only records the cause.
            if (m_DbConnection.State == ConnectionState.Open)
            {
               Logger.LogTrace(String.Format("Opening DCMConnection Success"));
               lock (cm.m_diagnostics)
               {
                  m_diagnostics[m_diagIDs.ConnectionCountSuccess].Increment();
                  m_diagnostics[m_diagIDs.ConnectionMaxDuration].Start();
                  m_diagnostics[m_diagIDs.ConnectionAvgDuration].Start();
                  // CloseInternal uses this start time to compute the duration it reports to the
                  // manager's average.
                  m_connectionLastStart = DateTime.Now;

                  // Increments the manager's active count. CloseInternal decrements it only when
                  // the status is Connected, which keeps the two in balance.
                  cm.m_diagnostics[cm.m_diagIDs.ConnectionCurrentActiveCount].Increment();
                  cm.m_diagnostics[cm.m_diagIDs.ConnectionCountSuccess].Increment();
               }
               m_ConnectionStatus = DCMConnectionStatus.Connected;
            }
            else
            {
               Logger.LogTrace(String.Format("Opening DCMConnection Failed"));
               lock (cm.m_diagnostics)
               {
                  cm.m_diagnostics[cm.m_diagIDs.ConnectionCountFail].Increment();
                  m_diagnostics[m_diagIDs.ConnectionCountFail].Increment();
               }
               m_ConnectionStatus = DCMConnectionStatus.Disconnected;
            }
         }
         else if (m_DbConnection.State == ConnectionState.Open)
         {
            Logger.LogTrace(String.Format("DCMConnection already open"));
            m_ConnectionStatus = DCMConnectionStatus.Connected;
         }
         Logger.LogEntryExit("Exited DCMConnection::OpenInternal()");
      }


      /// <summary>
      /// Rebuild the connection string after it's been modified by the DCM
      /// </summary>
      internal void RebuildConnectionStr()
      {
         DCMConnectionMgr cm = DCMConnectionMgr.Instance();
         DbConnectionStringBuilder conString = new DbConnectionStringBuilder();
         // m_ConnString is always the source, so each rebuild starts again from the client's
         // string and never from the one produced by a previous open.
         conString.ConnectionString = m_ConnString;

         //1. test for "Integrated Security"
         string integratedSecurity = "";
         // DbConnectionStringBuilder matches keys without regard to case, so "Integrated Security"
         // and "INTEGRATED SECURITY" are both found. "integrated security" is checked first and
         // wins when both keys are present.
         if (conString.ContainsKey("integrated security"))
         {
            integratedSecurity = conString["integrated security"].ToString().ToLower();
         }
         else if (conString.ContainsKey("trusted_connection"))
         {
            integratedSecurity = conString["trusted_connection"].ToString().ToLower();
         }

         // if integrated security is true, remove user id and password if they exist
         // also, standardize sql client for MS SQL
         if (integratedSecurity == "true" || integratedSecurity == "sspi" || integratedSecurity == "yes")
         {
            // Both spellings are removed and only "integrated security" is written back, so the
            // final string carries a single form of the setting.
            conString.Remove("trusted_connection");
            conString.Remove("integrated security");
            conString.Remove("password");
            conString.Remove("User ID");
            // The OleDb provider receives "sspi" and every other provider receives "true".
            if (m_dbProviderName == "System.Data.OleDb")
               conString["integrated security"] = "sspi";
            else
               conString["integrated security"] = "true";
         }



         // use the ConnectionTimeout property if it was set in DCM.
         // Note: provider oracle doesn't allow connection timeout


         if (m_bConnectionTimeout && !(m_DbConnection.GetType() == typeof(OracleConnection)))
         {
            // Both spellings are dropped before "connect timeout" is written, so a timeout already
            // in the string cannot conflict with the one set through the property.
            conString.Remove("connection timeout");
            conString.Remove("connect timeout");
            conString["connect timeout"] = m_ConnectionTimeout;
         }

         // Use the MaxConnections property if it was set in DCM
         if (m_bMaxConnections)
         {
            conString.Remove("max pool size");
            conString["max pool size"] = m_MaxConnections;
         }

         // always make sure the thread pool max threads is set to at least
         // match the number of max connections for this connection.
         object conPoolSize;
         // 100 is used when the string has no "max pool size" key, so the thread pool is still
         // sized for a default pool.
         Int32 maxPoolSize = 100;
         if (conString.TryGetValue("max pool size", out conPoolSize))
         {
            // The pool size is read back from the finished string, so it reflects either the value
            // written just above or one the caller put in the string. Convert.ToInt16 throws for
            // values outside -32768 to 32767, and a non-numeric value throws a FormatException.
            maxPoolSize = Convert.ToInt16(conPoolSize);
         }
         // Sizes the shared thread pool to at least this connection's pool size. For example, "Max
         // Pool Size=250" asks for 250 threads here.
         cm.AdjustThreadPoolThreads(maxPoolSize);

         // Pass the connection string into the ADO Connection object
         m_DbConnection.ConnectionString = conString.ConnectionString;      
      }


      /// <summary>
      /// Closes the ADO .NET DbConnection object if required
      /// </summary>
      internal void CloseInternal()
      {
         Logger.LogEntryExit("Entered DCMConnection::InternalClose()");
         DCMConnectionMgr cm = DCMConnectionMgr.Instance();

         // Durations are stopped only for a connection that reached Connected, which pairs each
         // Stop with the Start in OpenInternal.
         if (m_ConnectionStatus == DCMConnectionStatus.Connected)
         {
            Logger.LogTrace(String.Format("Closing DCMConnection..."));
            lock (cm.m_diagnostics)
            {
               m_diagnostics[m_diagIDs.ConnectionMaxDuration].Stop();
               m_diagnostics[m_diagIDs.ConnectionAvgDuration].Stop();

               cm.m_diagnostics[cm.m_diagIDs.ConnectionCurrentActiveCount].Decrement();

               TimeSpan elapsedTime = (DateTime.Now - m_connectionLastStart);
               double msecs = elapsedTime.TotalMilliseconds;
               // The manager's average receives this connection's latest open period. For example,
               // opening at 10:00:00.000 and closing at 10:00:02.500 adds 2500 ms.
               cm.m_diagnostics[cm.m_diagIDs.ConnectionAvgDuration].SetCalculatedValue = msecs;

               double diagMax = (double)m_diagnostics[m_diagIDs.ConnectionMaxDuration].Value;
               // The manager's maximum is fed with this connection's own maximum and not with the
               // latest period.
               cm.m_diagnostics[cm.m_diagIDs.ConnectionMaxDuration].SetCalculatedValue = diagMax;
            }
            // The status still says Connected while ADO.NET reports Closed or Broken, so the
            // database dropped the connection without a Close from here.
            if ((m_DbConnection.State == ConnectionState.Closed) || (m_DbConnection.State == ConnectionState.Broken))
            {
               Logger.LogWarning(String.Format("Detected abnormal disconnect with database, connection failed"));
               m_ConnectionStatus = DCMConnectionStatus.Disconnected;

            }
         }

         // Close is called only on an Open connection, so calling this again has no further
         // effect.
         if (m_DbConnection.State == ConnectionState.Open)
         {
            m_DbConnection.Close();
            Logger.LogTrace(String.Format("Closing DCMConnection :  [{0}]", m_ConnectionName));
            Logger.LogTrace(String.Format("Close DCMConnection success"));
         }
         Logger.LogEntryExit("Exited DCMConnection::InternalClose()");
      }


      /// <summary>
      /// Create a DataTable containing diagnostic information
      /// </summary>
      /// <returns>Returns a DataSet containing data table with performance counters</returns> 
      internal DataTable CreateDiagnosticTable()
      {
         DCMConnectionMgr cm = DCMConnectionMgr.Instance();
         // The unique ID keeps table names distinct when the tables of several connections are put
         // into one DataSet.
         string tableName = "Connection_" + m_uniqueDiagID.ToString();

         DataTable connTable;
         lock (cm.m_diagnostics)
         {
            connTable = m_diagnostics.CreateDataTable(tableName);
         }

         return connTable;
      }


      /// <summary>
      /// Get diagnostics information
      /// </summary>
      /// <returns>Returns a DataSet containing data table with diagnostic information</returns> 
      public DataSet GetDiagnostics()
      {
         if (m_disposed)
            throw new ObjectDisposedException("DCMConnection");

         DataSet ds = new DataSet();

         DataTable dt = CreateDiagnosticTable();
         ds.Tables.Add(dt);

         return ds;
      }


      /// <summary>
      /// Reset all the diagnostic information
      /// </summary>
      public void ResetDiagnostics()
      {
         DCMConnectionMgr cm = DCMConnectionMgr.Instance();
         if (m_disposed)
            throw new ObjectDisposedException("DCMConnection");

         lock (cm.m_diagnostics)
         {
            // Entries marked CanReset = false keep their values.
            m_diagnostics.Reset();
         }
      }


      /// <summary>
      /// Hide any passwords in the connection string so we don't login stuff them 
      /// in readable text in the file. 
      /// </summary>
      /// <param name="conString">DB connection string to hide passwords in</param>
      /// <returns>DB connection string with passwords hidden</returns> 
      private String HidePassword(String conString)
      {
         String modStr = conString;

         // The position comes from the upper-cased copy and is then used on the original string,
         // which relies on ToUpper keeping the length. "PWD" is searched for only when "PASSWORD"
         // is absent.
         int encrptIndex = modStr.ToUpper().IndexOf("PASSWORD");
         if (encrptIndex < 0)
            encrptIndex = modStr.ToUpper().IndexOf("PWD");

         if (encrptIndex >= 0)
         {
            int startNum = modStr.IndexOf(";", encrptIndex);
            // IndexOf returns -1 when no semicolon follows, meaning the password is the last pair.
            // The end of the string is then used as its end.
            if (startNum <= 0)  //last string, no semicolon
               startNum = modStr.Length;

            if (startNum > 0)
            {
               String subString = modStr.Substring(encrptIndex, startNum - encrptIndex);
               int pStart = subString.IndexOf("=");
               int pEnd = subString.Length;
               // pStart > 0 means an '=' must follow the key name. A key with no '=' leaves the
               // string unchanged.
               if (pStart > 0 && pEnd > 0)
               {
                  // Example: "Server=s;Password=abc;Db=d" gives the substring "Password=abc",
                  // where pStart is 8. hideString is "=abc", so the result is
                  // "Server=s;Password=***;Db=d".
                  String hideString = subString.Substring(pStart, pEnd - pStart);
                  String resultString = subString.Replace(hideString, "=***");

                  // Replace changes every occurrence of the substring in the whole string, not
                  // only the one found.
                  modStr = modStr.Replace(subString, resultString);
               }
            }
         }
         return modStr;
      }
      #endregion DCMConnection Public Methods

      #region Impersonation Helper Functions

      [DllImport("ADVAPI32.dll", SetLastError = true)]
      public static extern bool LogonUser(String lpszUsername, String lpszDomain, String lpszPassword, int dwLogonType, int dwLogonProvider, ref IntPtr phToken);

      [DllImport("KERNEL32.dll", SetLastError = true)]
      public static extern bool CloseHandle(IntPtr phToken);

      public enum SECURITY_IMPERSONATION_LEVEL
      {
         SecurityAnonymous = 0,
         SecurityIdentification = 1,
         SecurityImpersonation = 2,
         SecurityDelegation = 3
      }

      [DllImport("ADVAPI32.dll", SetLastError = true)]
      public static extern bool DuplicateToken(IntPtr ExistingTokenHandle, SECURITY_IMPERSONATION_LEVEL ImpersonationLevel, ref IntPtr DuplicateTokenHandle);

      private bool Impersonating()
      {
         Logger.LogEntryExit("Entered DCMConnection::Impersonating()");
         bool bSuccess = true;

         // When impersonation is off this method does nothing and reports success, so the
         // connection opens under the current identity.
         if (m_Impersonate)
         {
            Logger.LogTrace(String.Format("Processing Impersonate user"));

            // first, check if we need to do a logon
            if (m_bDoLogon)
            {
               // Before a new logon the previous duplicated token is closed, so changing the
               // credentials does not leak a handle.
               if (m_logonToken != IntPtr.Zero)
               {
                  Logger.LogTrace(String.Format("Releasing old logon token."));
                  CloseHandle(m_logonToken);
                  m_logonToken = IntPtr.Zero;
               }
               Logger.LogTrace(String.Format("ImpersonateFR..."));
               IntPtr hTokenDuplicate = IntPtr.Zero;
               try
               {
                  hTokenDuplicate = ImpersonateFR(m_ImpersonateUserName, m_ImpersonatePassword, m_ImpersonateDomainName, m_ImpersonateToken);
               }
               catch (DllNotFoundException ex)
               {
                  // LogonUser lives in ADVAPI32.dll, which only Windows has: no token, so the open fails.
                  Logger.LogWarning(String.Format("Unable to impersonate user '{0}\\{1}': {2}", m_ImpersonateDomainName, m_ImpersonateUserName, ex.Message));
               }
               Logger.LogTrace(String.Format("ImpersonateFR Done."));
               // m_bDoLogon is cleared only after a usable token is obtained. After a failed logon
               // the flag stays set, so the next open tries again.
               if (hTokenDuplicate.ToInt32() > 0)
               {
                  m_logonToken = hTokenDuplicate;
                  m_bDoLogon = false;
               }
            }

            Logger.LogTrace(String.Format("RevertToUser..."));
            // Any earlier impersonation is undone first so that contexts do not stack. The new
            // context stays active after this method returns, which makes the following Open run
            // under the impersonated identity.
            RevertToUser();
            Logger.LogTrace(String.Format("RevertToUser Done."));
            if (m_logonToken.ToInt32() > 0)
            {
               WindowsIdentity apworksIdentity = new WindowsIdentity(m_logonToken);
               try
               {
                  Logger.LogTrace(String.Format("Impersonating..."));
                  m_winImpContext = apworksIdentity.Impersonate();
                  Logger.LogTrace(String.Format("Impersonate Done"));
               }
               catch (System.Security.SecurityException secex)
               {
                  Logger.LogTrace(String.Format("Impersonate Failed"));
                  // if we failed to impersonate, set the m_bDoLogon flag, which will
                  // do a fresh logon call on the next OpenInternal                  
                  if (secex.DenySetInstance != null)
                  {
                     Logger.LogWarning(String.Format("Unable to impersonate user '{0}\\{1}': {2}", m_ImpersonateDomainName, m_ImpersonateUserName, secex.DenySetInstance.ToString()));
                  }
                  else
                  {
                     Logger.LogWarning(String.Format("Unable to impersonate user '{0}\\{1}': {2}", m_ImpersonateDomainName, m_ImpersonateUserName, secex.Message));
                  }

                  // Setting the flag makes the next OpenInternal perform a fresh logon instead of
                  // reusing a token that could not be impersonated.
                  m_bDoLogon = true;
                  bSuccess = false;
               }
            }
            else
            {
               Logger.LogTrace(String.Format("Impersonate Failed"));
               bSuccess = false;
            }
         }
         Logger.LogEntryExit("Exited DCMConnection::Impersonating()");
         return bSuccess;
      }

      private static IntPtr ImpersonateFR(String UserName, String Password, String Domain, int iToken)
      {
         IntPtr hToken = new IntPtr(0);
         IntPtr hTokenDuplicate = new IntPtr(0);
         hToken = IntPtr.Zero;
         hTokenDuplicate = IntPtr.Zero;
         bool res = true;
         int LogonType = 2;   // LOGON32_LOGON_INTERACTIVE
         bool iHaveToken = false;
         // && binds tighter than ||. A fresh logon is done when a password is given, or when no
         // token was supplied. Only a non-empty token with no password reuses the caller's token.
         if (Password != null && Password.Length > 0 || iToken == 0)
         {
            // Windows Vista and later use LOGON32_LOGON_BATCH
            OperatingSystem os = Environment.OSVersion;
            // Major version 6 or higher selects logon type 4 instead of the interactive type 2.
            if (os.Version.Major >= 6)
               LogonType = 4;
            Logger.LogTrace("LogonUser Network...");
            res = LogonUser(UserName, Domain, Password, LogonType, 0, ref hToken);
            Logger.LogTrace("LogonUser Network Done");
            if (!res)
            {
               // If that didn't work, retry with logon type 0
               Logger.LogTrace("LogonUser Default");
               // If the first logon fails, it is retried once with logon type 0. hToken is marked
               // as owned either way, so it is closed after duplication even when both attempts
               // failed.
               LogonType = 0;
               res = LogonUser(UserName, Domain, Password, LogonType, 0, ref hToken);
            }
            iHaveToken = true;
         }
         else
         {
            // A caller-supplied token belongs to the caller, so iHaveToken stays false and this
            // method never closes it.
            hToken = new IntPtr(iToken);
         }
         // The duplicate is the handle that is returned and later wrapped in a WindowsIdentity. If
         // duplication fails, zero is returned and the caller treats the logon as failed.
         bool retVal = DuplicateToken(hToken, SECURITY_IMPERSONATION_LEVEL.SecurityImpersonation, ref hTokenDuplicate);
         if (!retVal)
         {
            hTokenDuplicate = IntPtr.Zero;
         }

         if (iHaveToken == true)
         {
            // Only the logon handle created here is closed. The duplicate stays open and is owned
            // by the caller through m_logonToken.
            CloseHandle(hToken);
         }
         return hTokenDuplicate;
      }

      IntPtr m_logonToken = IntPtr.Zero;

      internal void RevertToUser()
      {
         if (m_winImpContext != null)
         {
            // Undo restores the previous identity on this thread. Dispose then releases the
            // context, and the field is set to null so a second call does nothing.
            m_winImpContext.Undo();
            // we need to dispose otherwise we will have to impersonate and undo 
            // everytime otherwise the security context will not be cleared
            m_winImpContext.Dispose();
            m_winImpContext = null;
         }
      }

      #endregion Impersonation Helpers

      #region IDisposable Members

      /// <summary>
      /// Public method to permit cleanup of unmanaged resources
      /// </summary>
      public void Dispose()
      {
         // This object will be cleaned up by the Dispose method.
         // Tell the GC to ignore finalizing.  This also prevents 
         //  the finalize thread from running! So we need to clean up
         //   any unmanaged resources in the call below 
         Dispose(true);
         // SuppressFinalize comes after the cleanup, so the finalizer still runs if Dispose(true)
         // throws.
         System.GC.SuppressFinalize(this);
      }

      /// <summary>
      /// Dispose of any outstanding resources, free any execution threads from
      /// pre-execution thread pool
      /// </summary>
      /// <param name="disposing"></param>
      protected virtual void Dispose(bool disposing)
      {
         // The actual Dispose method disposes managed objects. This method
         // is protected virtual so that a derived class could 
         // override this method to disposing managed objects
         // that it may have added.
         // 
         // The Dispose method will release any executing threads and 
         // return to the caller immediately.  This does not mean that
         // the connections will be released since the pre-execute thread
         // pool owns this connection as well (and will be blocked until
         // it completes processing.

         lock (this)
         {
            // The check and set happen under the lock, so only one caller ever runs the cleanup
            // below. With disposing false only the flag is set.
            if (m_disposed)
               return;
            m_disposed = true;
         }

         if (disposing)
         {
            // Dispose of any worker threads as quickly as possible
            DCMConnectionMgr cm = DCMConnectionMgr.Instance();
            Queue<DCMWorkItem> wiQue = null;
            // Queued work items are flagged for cancellation while the manager is locked, so the
            // manager cannot dequeue them as uncancelled at the same moment.
            lock (cm)
            {
               // Erase this connection's work queue from the connection manager
               if (cm.m_workItemQueues.ContainsKey(this))
               {
                  wiQue = cm.m_workItemQueues[this];
                  if (wiQue != null)
                     foreach (DCMWorkItem wi in wiQue)
                        if (wi != null)
                           wi.m_bCancel = true;
               }
            }

            // Notify all queued commands to cancel, so the threadpool thread will
            //  signal through the DCMWorkCompleteDelegate and return quickly
            lock (m_commands)
            {
               // Cancelling first lets any running thread-pool work finish quickly, so the wait
               // below ends soon.
               foreach (DCMCommand c in m_commands)
                  c.CancelInternal();
            }

            // Notify all queued transactions to cancel so the threadpool thread
            //  will signal through the DCMWorkCompleteDelegate and return quickly
            lock (m_transactions)
            {
               foreach (DCMTransaction t in m_transactions)
                  t.CancelInternal();
            }

            // Now that my resources are properly cleaned up, I need to wait until
            //  any outstanding execution threads it may or may not have started
            //  BEFORE releasing the ADO connections and the DCMTransactions and
            //  DCMCommands queued
            m_workerThreadCompleteEvent.WaitOne();

            if (cm != null)
            {
               lock (cm.m_connections)
               {
                  // Removing this connection stops the manager's periodic status update from
                  // reading it.
                  cm.m_connections.Remove(this);
               }
            }

            // Release transactions
            if (m_transactions != null)
            {
               lock (m_transactions)
               {
                  m_transactions.Dispose();
               }

               m_transactions = null;
            }

            // Release commands
            if (m_commands != null)
            {
               lock (m_commands)
               {
                  m_commands.Dispose();
               }

               m_commands = null;
            }

            // Now dispose the underlying ADO.NET connection
            if (m_DbConnection != null)
            {
               // Close and then Dispose. The field is set to null so a later call cannot reach the
               // released object.
               m_DbConnection.Close();
               m_DbConnection.Dispose();
               m_DbConnection = null;
            }

            // lastly i will cleanup the diagnostiocs
            if (m_diagnostics != null)
            {
               m_diagnostics.Dispose();
               m_diagnostics = null;
            }

            // finally let's close the logon token
            if (m_logonToken != IntPtr.Zero)
            {
               // The duplicated logon token is released last, after the connection that was opened
               // with it is closed.
               CloseHandle(m_logonToken);
               m_logonToken = IntPtr.Zero;
            }
         }
      }
   #endregion IdDisposable Members
   }
   #endregion DCMConnection Public Class
}
