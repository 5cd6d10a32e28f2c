/*
 * Most methods here build a connection string with BuildConnectionString, open a short-lived
 * SqlConnection to master or to the named database, and dispose it before returning.
 * CheckSQLConnection first asks master whether the database exists, then opens a second connection
 * through HasTable to choose the history mode. GetDBNameList, CheckSQLConnection and
 * CreateInitView turn SqlException and InvalidOperationException into an empty list or false. No
 * state is kept between calls. The server list and the view account are read from the application
 * settings on each call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ElleLix.AlarmGrid.Common.Constants;

namespace ElleLix.AlarmGrid.Common.Util
{
    /// <summary>SQL Server checks of the historical modes: connection, database, alarm view.</summary>
    public static class NetworkUtil
    {
        /// <summary>The servers offered in the database page: those named in the setting
        /// "AlarmGridSqlServers" (separated by ';') plus this machine.</summary>
        public static List<string> GetSQLServerList()
        {
            var list = new List<string>();
            string configured = System.Configuration.ConfigurationManager.AppSettings["AlarmGridSqlServers"];
            // Empty entries are dropped and each entry is trimmed, so "SRV1;;SRV2 " gives "SRV1"
            // and "SRV2".
            foreach (string s in (configured ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                list.Add(s.Trim());
            }
            // List.Contains compares ordinally and with case, so the machine name is added unless
            // an entry spells it exactly the same way.
            if (!list.Contains(Environment.MachineName))
            {
                list.Add(Environment.MachineName);
            }
            return list;
        }

        /// <summary>The databases of a server; empty when it cannot be reached.</summary>
        public static List<string> GetDBNameList(string domain, string server, string userName, string password,
            SQLServerAuthenticationMode authenticationMode)
        {
            var list = new List<string>();
            try
            {
                // The database list is read from master, so the connection is made there whatever
                // database the user picked.
                using (var connection = new SqlConnection(BuildConnectionString(server, "master", userName, password, authenticationMode)))
                using (var command = new SqlCommand("select name from master.dbo.sysdatabases", connection))
                {
                    connection.Open();
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            list.Add(reader.GetString(0));
                        }
                    }
                }
            }
            catch (SqlException)
            {
            }
            catch (InvalidOperationException)
            {
            }
            // If reading fails part way, the list keeps the names read before the exception.
            return list;
        }

        /// <summary>Connects to the server: true when the server answers. Tells whether the database
        /// exists and whether it holds the consolidated or the detailed alarm history; no partner.</summary>
        public static bool CheckSQLConnection(string domain, string server, string dbName, string userName, string password,
            SQLServerAuthenticationMode authenticationMode, out SQLMode sqlMode, out bool isDbExist, out string historianPartner)
        {
            // The out values get their defaults first, so they are set on every return, including
            // those from the catch blocks.
            sqlMode = SQLMode.Error;
            isDbExist = false;
            historianPartner = string.Empty;
            try
            {
                using (var connection = new SqlConnection(BuildConnectionString(server, "master", userName, password, authenticationMode)))
                {
                    connection.Open();
                    using (var command = new SqlCommand("select count(*) from master.dbo.sysdatabases where name = @name", connection))
                    {
                        // A null name is sent as an empty string, which matches no database, so
                        // isDbExist stays false.
                        command.Parameters.AddWithValue("@name", dbName ?? string.Empty);
                        isDbExist = Convert.ToInt32(command.ExecuteScalar()) > 0;
                    }
                }
                // When the database is missing, sqlMode stays Error while the method still returns
                // true, because the server answered.
                if (isDbExist)
                {
                    // HasTable opens its own connection to dbName. An error there also ends in the
                    // catches below and returns false, with isDbExist already true.
                    sqlMode = HasTable(server, dbName, userName, password, authenticationMode, "AlarmMaster")
                        ? SQLMode.Consolidated : SQLMode.Detailed;
                }
                return true;
            }
            catch (SqlException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        /// <summary>A fallback account for creating the alarm views, from the settings "AlarmGrid" + role +
        /// "User" and "AlarmGrid" + role + "Password"; false when its user is not set.</summary>
        public static bool GetViewAccount(string role, out string userName, out string password)
        {
            // The role is built into both keys: for a role "Admin" they are "AlarmGridAdminUser"
            // and "AlarmGridAdminPassword".
            userName = System.Configuration.ConfigurationManager.AppSettings["AlarmGrid" + role + "User"];
            password = System.Configuration.ConfigurationManager.AppSettings["AlarmGrid" + role + "Password"];
            return !string.IsNullOrEmpty(userName);
        }

        /// <summary>Runs the view-creation script in the database; false when it fails.</summary>
        public static bool CreateInitView(string domain, string server, string dbName, string userName, string password,
            SQLServerAuthenticationMode authenticationMode, string script)
        {
            if (string.IsNullOrEmpty(script))
            {
                return false;
            }
            try
            {
                // The connection's initial catalog is dbName, so the script runs in that database.
                using (var connection = new SqlConnection(BuildConnectionString(server, dbName, userName, password, authenticationMode)))
                using (var command = new SqlCommand(script, connection))
                {
                    connection.Open();
                    command.ExecuteNonQuery();
                }
                return true;
            }
            catch (SqlException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        /// <summary>True when the provider's server is a history server (it has the Runtime
        /// database with its Live table).</summary>
        public static bool IsUnifiedHistorian(ElleLix.HistClient.Database.ISQLDataProvider sqlProvider)
        {
            try
            {
                // The query goes through the provider's own connection. Only SqlException is
                // caught here, so other exceptions reach the caller.
                DataSet ds = sqlProvider.GetSQLDataSet("select count(*) from master.dbo.sysdatabases where name = 'Runtime'");
                // True only when there is a first table with a first row whose count is above
                // zero.
                return ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0
                    && Convert.ToInt32(ds.Tables[0].Rows[0][0]) > 0;
            }
            catch (SqlException)
            {
                return false;
            }
        }

        private static bool HasTable(string server, string dbName, string userName, string password,
            SQLServerAuthenticationMode authenticationMode, string table)
        {
            using (var connection = new SqlConnection(BuildConnectionString(server, dbName, userName, password, authenticationMode)))
            using (var command = new SqlCommand("select count(*) from sysobjects where name = @name", connection))
            {
                // The name is passed as a parameter and compared in dbName's sysobjects.
                command.Parameters.AddWithValue("@name", table);
                connection.Open();
                return Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
        }

        internal static string BuildConnectionString(string server, string dbName, string userName, string password,
            SQLServerAuthenticationMode authenticationMode)
        {
            // The 5-second ConnectTimeout limits how long an unreachable server holds up these
            // checks. A null server or database becomes an empty string.
            var builder = new SqlConnectionStringBuilder
            {
                DataSource = server ?? string.Empty,
                InitialCatalog = dbName ?? string.Empty,
                ConnectTimeout = 5,
                Encrypt = false,
            };
            // Only SqlServerMode sends the user name and password. Every other mode uses
            // integrated Windows security and does not use the given credentials.
            if (authenticationMode == SQLServerAuthenticationMode.SqlServerMode)
            {
                builder.UserID = userName ?? string.Empty;
                builder.Password = password ?? string.Empty;
            }
            else
            {
                builder.IntegratedSecurity = true;
            }
            return builder.ConnectionString;
        }
    }
}
