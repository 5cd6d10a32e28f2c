using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using System.Runtime.InteropServices;
using ElleLix.Database.Grid;

namespace ElleLix.Database.Grid
{
    /// <summary>
    /// Runs a query or bare table name against SQL Server with Windows login, capping rows at
    /// MaxRowCount; failures are left in errorMessage and the method returns null.
    /// </summary>
    public class SQLDataConnection : AADataConnection, IDisposable
    {
        #region Constructor
        private SqlConnection m_connection;
#pragma warning disable
        private System.ComponentModel.ComponentResourceManager resources;

        /// <summary>
        /// Initializes a new instance of the SQLDataConnection class.
        /// </summary>
        public SQLDataConnection()
        {
            resources = new System.ComponentModel.ComponentResourceManager(typeof(SQLDataGridUserCtrl));
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Tries to connect to the database using the entered server and database name.
        /// </summary>
        /// <param name="currentQuery">If not null, a predefined query to set the grid with</param>
        /// <param name="bw">The Async Worker which will execute this method</param>
        /// <param name="e">In case of cancellation, Database Result returned to the Works Class From Async process</param>
        /// <returns>A dataset holding the result of the query</returns>
        public override DataSet connectToDatabase(string currentQuery, BackgroundWorker bw, DoWorkEventArgs e)
        {
#pragma warning disable
            errorMessage = string.Empty;

            string connectionString = "Server=" + Server + ";Database=" + Catalog + ";Integrated Security=True" + ";Asynchronous Processing=false";

            // A connection is only created when none is held; since it is dropped after each
            // query, Server and Catalog changes take effect on the next call.
            if (m_connection == null)
            {
                m_connection = new SqlConnection(connectionString);
            }

            if (m_connection.State != ConnectionState.Open)
            {
                try
                {
                    m_connection.Open();
                }
                catch (SqlException sqe)
                {
                    DataSet ret = null;

                    // Only the last error in the collection survives, because each pass overwrites
                    // errorMessage rather than appending.
                    foreach (SqlError SqlErr in sqe.Errors)
                    {
                        errorMessage = SqlErr.Message + " (" + resources.GetString("error") + ": " + SqlErr.Number.ToString() + ")" + Environment.NewLine;
                        // Error 18452 replaces the raw server text with the localized
                        // invalid-login message.
                        if (SqlErr.Number == 18452)
                        {
                            errorMessage = resources.GetString("InvalidLoginDetected") + Environment.NewLine;
                        }
                    }
                    // A failed open returns null with errorMessage set, and the connection is
                    // dropped so the next call builds one from the current Server and Catalog.
                    m_connection.Dispose();
                    m_connection = null;
                    return ret;
                }
            }
            // An empty or null query returns null without running anything, and the connection
            // stays open.
            if (!String.IsNullOrEmpty(currentQuery))
            {
                SqlDataReader reader = null;

                try
                {
                    // Leading spaces and tabs are removed so the SELECT check sees the first
                    // keyword; leading newlines are not removed.
                    currentQuery = currentQuery.TrimStart(new Char[] { ' ', '\t' });

                    // Check to see if the SELECT is provided in the Query.
                    if ((currentQuery.Length >= 6)
                        && currentQuery.Substring(0, 6).ToUpper().Contains("SELECT"))
                    {
                        // Query already has Select Inclusive of Select
                        // Set ROWCOUNT only to specify how many Lines are to be returned, instead of SELECT TOP (Less efficient)
                        m_SQLQuery = String.Format("Set ROWCOUNT {0}; {1}", MaxRowCount, currentQuery);
                        // The command reads SQLQuery, so it depends on that property returning the
                        // m_SQLQuery just set.
                        SqlCommand cmdTruncatingSelect = new SqlCommand(this.SQLQuery, m_connection);
                        cmdTruncatingSelect.CommandType = CommandType.Text;

                        // Cancellation is checked before and after ExecuteReader only; the query
                        // itself is not interrupted once running.
                        if (bw != null && bw.CancellationPending)
                        {
                            if (e != null)
                            {
                                e.Cancel = true;
                            }
                            return null;
                        }

                        // Once the reader is open, the next cancellation check returns null
                        // without closing it; disposing the connection in finally ends it.
                        reader = cmdTruncatingSelect.ExecuteReader(CommandBehavior.Default);

                        if (bw != null && bw.CancellationPending)
                        {
                            if (e != null)
                            {
                                e.Cancel = true;
                            }
                            return null;
                        }
                        DataSet ds = this.LoadDataset(reader);
                        reader.Close();
                        return ds;
                    }
                    else
                    {
                        // Query is just the table name. Add SELECT
                        m_SQLQuery = String.Format("Select TOP {0} * From {1}", MaxRowCount, currentQuery);
                        SqlCommand cmdTopSelect = new SqlCommand(this.SQLQuery, m_connection);
                        cmdTopSelect.CommandType = CommandType.Text;

                        if (bw != null && bw.CancellationPending)
                        {
                            if (e != null)
                            {
                                e.Cancel = true;
                            }
                            return null;
                        }

                        reader = cmdTopSelect.ExecuteReader(CommandBehavior.Default);

                        if (bw != null && bw.CancellationPending)
                        {
                            if (e != null)
                            {
                                e.Cancel = true;
                            }
                            return null;
                        }
                        DataSet ds = this.LoadDataset(reader);
                        reader.Close();
                        return ds;
                    }

                }
                catch (SqlException err)
                {
                    // The localized failure text comes first, then a blank line, then the server
                    // message.
                    errorMessage = resources.GetString("QueryFailure") + Environment.NewLine;
                    errorMessage += Environment.NewLine + err.Message;
                    return null;
                }
                finally
                {                    
                    if (m_connection != null)
                    {
                        // The connection is disposed and cleared after every query, success or
                        // failure, so the next call builds a fresh one from the current Server and
                        // Catalog.
                        m_connection.Dispose();
                        m_connection = null;
                    }
                    
                }
            }
            return null;
        }
        #endregion

        #region LoadData
        /// <summary>
        /// Loads the data from the SQLReader into a DataSet
        /// </summary>
        /// <param name="reader">SQLReader elements to setup the DataSet</param>
        /// <returns>A DataSet with the data held in it</returns>
        public DataSet LoadDataset(SqlDataReader reader)
        {
            if (reader != null)
            {
                DataSet m_currentDataSet = new DataSet();
                // The single empty table name means the first result set is loaded into a table
                // with an empty name.
                m_currentDataSet.Load(reader, LoadOption.OverwriteChanges, new string[]{""});
                return m_currentDataSet;
            }

            // A null reader gives a null DataSet rather than an empty one.
            return null;
        }
        #endregion

        #region Cleanup
        /// <summary>
        /// Cleans up the class in case of disposure
        /// </summary>
        public void Dispose()
        {
        }
        #endregion
    }
}
