/*
 * Keeps a small XML list that pairs each primary historian server name with a partner server name,
 * and runs short SQL probes against a server. Add stores the names in fields and resolves the
 * shared data folder; WriteListToFile then loads or creates the file, updates or appends the
 * server entry and saves it. GetPartnerServerName and GetPartner read the same file back. The file
 * path comes from GetDataFilePath plus a fixed file name, and each file step wraps its I/O in a
 * code access permission Assert. TestConnection, IsHistorianRunning and IsUnifiedHistorian each
 * build their own aaSQLDataProvider from the chosen authentication mode and share no state with
 * the file code.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Security.Permissions;
using System.Security.Principal;
using System.Security.Policy;
using System.Security;
using System.ComponentModel;
using System.Xml;
using System.Net.Sockets;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;
using ElleLix.AlarmGrid.Common;
using ElleLix.AlarmGrid.Common.Util;
using Constants = ElleLix.AlarmGrid.Common.Constants;


namespace ElleLix.AlarmGrid.UI.Grid
{
    /// <summary>
    /// SLManage serevr connection and file operations 
    /// </summary>
    public class FENTEVEXConfiguration
    {
        /// <summary>
        /// Full path of the server list file; set by Add, or filled with the default folder plus
        /// FENTEVEXServer.xml the first time WriteListToFile or IsServerFileExists finds it empty.
        /// </summary>
        private string _persistenceFileName;
        /// <summary>
        /// Primary name from the latest Add call; WriteListToFile matches existing entries on it
        /// and CreateXml writes it as the NAME attribute, so it must be set before either runs.
        /// </summary>
        private string _primaryServerName;
        /// <summary>
        /// Partner name from the latest Add call; it may be null or empty, in which case CreateXml
        /// writes no partner child for a new entry.
        /// </summary>
        private string _partnerForPrimayServer;
        /// <summary>
        /// Folder that GetDataFilePath resolved last; it is written as a side effect of that call
        /// and read by Add right after.
        /// </summary>
        private string _filepath;
        /// <summary>
        /// Records a primary and partner pair and persists it at once; a blank or whitespace
        /// primary name throws before any field or file is touched, while the partner is taken as
        /// given.
        /// </summary>
        public   void  Add(string primaryServername,  string partnerName)
        {    
                          //Validate if the the server name is empty or null, if so throw error, 
                           if (String.IsNullOrWhiteSpace(primaryServername)) {
                                    throw new ArgumentNullException("ServerName Cant Be Null or empty");
                                 }
                   _primaryServerName= primaryServername;
                   _partnerForPrimayServer  =  partnerName;
                   // The returned path is not used here; the call matters because it fills
                   // _filepath, which the next line reads, so these two lines must keep this
                   // order.
                   GetDataFilePath();
                   _persistenceFileName = GetDatPathWithFileName(_filepath);
                   // Writes from the fields, so the names above must be assigned first; calling
                   // Add again with the same primary name replaces its partner instead of adding a
                   // second entry.
                   WriteListToFile();
           }


        /// <summary>
        /// Writes the server and its partner to the server list file
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        private void  WriteListToFile()
           {
               // The path is empty here only if Add did not run first; the default built here is
               // the same folder and file name that Add would produce.
               if (String.IsNullOrWhiteSpace(_persistenceFileName))
               {
                   _persistenceFileName = Path.Combine(GetDataFilePath(),"FENTEVEXServer.xml");
               }
              SecureXmlDocument doc = new SecureXmlDocument();
               // The Assert stays in effect until RevertAssert in the finally below, and the
               // directory check and create also run under it.
               new FileIOPermission(FileIOPermissionAccess.AllAccess, _persistenceFileName).Assert();
                // Creates the data folder when the file is missing so the Save at the end has
                // somewhere to write; an existing folder is left as is.
                if (!File.Exists(_persistenceFileName))
                {
                    Directory.CreateDirectory(GetDataFilePath());
                }
                   try
                   {
                       try
                       {
                           // Any load failure, whether the file is missing or its content is not
                           // valid XML, falls to the catch, which starts over with an empty root;
                           // the later Save then replaces the old file with that rebuilt document.
                           doc.Load(_persistenceFileName);
                       }
                       catch
                       {
                           doc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><root/>");
                       }
       
       
                       // Looks only for a serverLists element directly under the root.
                       XmlElement ServerLists = (XmlElement)doc.DocumentElement.SelectSingleNode("serverLists");
       
                       // On a new list the entry for the current server is added here. The loop
                       // below then finds that entry by name and sets alreadyExists, so no second
                       // entry is appended. Because the loop still runs, a null or empty partner
                       // ends up as an empty partner child on that entry.
                       if (ServerLists == null)
                       {
                           ServerLists = doc.CreateElement("serverLists");
                           doc.DocumentElement.AppendChild(ServerLists);
                           XmlElement serverNode = doc.CreateElement("server");
                           CreateXml(doc, serverNode);
                           ServerLists.AppendChild(serverNode);
                      }
       
                       XmlNodeList serverList = ServerLists.SelectNodes("server");
       
                       bool alreadyExists = false;
                       // The loop does not stop at the first hit, so every entry carrying the same
                       // NAME gets the new partner.
                       foreach (XmlNode node in serverList)
                       {
                           // Names are compared ordinally and case-sensitively. With an existing
                           // entry named SRV1, Add("srv1", ...) does not match it and appends a
                           // separate entry.
                           if (String.Equals(node.Attributes["NAME"].Value, _primaryServerName))
                           {
                               alreadyExists = true;
                                // An existing partner child is overwritten in place; an entry
                                // without one gets a new partner child appended.
                                XmlNode partner = node.SelectSingleNode("partner");
                               if (partner != null)
                               {
                                   partner.InnerText = _partnerForPrimayServer;
                               }
                                       else
                                {
                                    XmlElement partnerNode = doc.CreateElement("partner");
                                    partnerNode.InnerText = _partnerForPrimayServer;
                                    node.AppendChild(partnerNode);
                               }
                           }
                           
       
                       }
       
                       // Appends a fresh entry only when no existing server carried the primary
                       // name.
                       if (!alreadyExists)
                       {
                            XmlElement serverNode = doc.CreateElement("server");

                            CreateXml(doc,serverNode);
                            ServerLists.AppendChild(serverNode);
                        }
                       // Saves the whole document back to the same path, overwriting the previous
                       // file.
                       doc.Save(_persistenceFileName);
                   }
                   finally
                   {
                       // Runs even when loading, the XPath work or Save throws, so the asserted
                       // file permission does not outlive this method.
                       CodeAccessPermission.RevertAssert();
                   }
        }

        /// <summary>
        /// function to replace or add the element in the file 
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="element"></param>
        internal  void CreateXml( XmlDocument doc, XmlElement element)
        {
            // Builds the entry through aaXmlTools, bound to doc and element. The NAME attribute is
            // always written; a partner child is written only when a partner name is set.
            aaXmlTools xmlTools= new aaXmlTools(doc, element);
            xmlTools.AddNewAttribute("NAME", _primaryServerName);
            if (!String.IsNullOrEmpty(_partnerForPrimayServer))
            {
                xmlTools.AddChild("partner").InnerText = _partnerForPrimayServer;
            }
        }
        /// <summary>
        /// future use : verify if the new FENTEVEX Server name can be validated for is the real.
        /// </summary>
        /// <param name="domainName"></param>
        /// <param name="serverName"></param>
        /// <param name="databaseName"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="authenticationMode"></param>
        /// <param name="connectionTimeout"></param>
        /// <returns></returns>
        internal bool TestConnection(string domainName,
                                           string serverName,
                                           string databaseName,
                                           string userName,
                                           string password,
                                           Constants.SQLServerAuthenticationMode authenticationMode,
                                           int connectionTimeout)
                            {
                                // Create a database connection
                                ISQLDataProvider sqlProvider = new aaSQLDataProvider();
                                // Login and query timeouts are both fixed at 3, so a server that
                                // does not answer makes the check fail quickly.
                                sqlProvider.LoginTimeout = 3;
                                sqlProvider.QueryTimeout = 3;
                                sqlProvider.ServerName = serverName;
                                sqlProvider.DBName = databaseName;

                                // The mode picks the credentials. SqlServerMode sends userName and
                                // password as a SQL login, and WindowsIntegratedMode uses
                                // integrated security alone. WindowsAccountMode uses integrated
                                // security with the domain, user and password passed for
                                // impersonation. Any other mode returns false without connecting.
                                if (authenticationMode == Constants.SQLServerAuthenticationMode.SqlServerMode)
                                {
                                    sqlProvider.IntegratedSecurity = false;
                                    sqlProvider.UserName = userName;
                                    sqlProvider.Password = password;
                                }
                                else if (authenticationMode == Constants.SQLServerAuthenticationMode.WindowsIntegratedMode)
                                {
                                    sqlProvider.IntegratedSecurity = true;
                                }
                                else if (authenticationMode == Constants.SQLServerAuthenticationMode.WindowsAccountMode)
                                {
                                    sqlProvider.IntegratedSecurity = true;
                                    sqlProvider.ImpersonateDomainName = domainName;
                                    sqlProvider.ImpersonateUserName = userName;
                                    sqlProvider.ImpersonatePassword = password;

                                }
                                else
                                {
                                    // Current does not support the authentication mode
                                    return false;
                                }

                                try
                                {
                                    // Any exception from the connection attempt is turned into
                                    // false by the catch, so callers only ever see true or false.
                                    bool result = sqlProvider.TestConnection();
                                    sqlProvider.Dispose();
                                    return result;
                                }
                                catch
                                {
                                    return false;
                                }
                            }
        /// <summary>
        /// Gets whether the configuration file exists or not
        /// </summary>
        /// <returns></returns>
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        internal bool IsServerFileExists()
        {
            // The path may be unset when this runs before Add; the default uses the same folder
            // and file name that Add writes to.
            if (String.IsNullOrEmpty(_persistenceFileName))
            {
                _persistenceFileName = Path.Combine(GetDataFilePath(), "FENTEVEXServer.xml");
            }          

            try
            {
                // Read access is enough for an existence check; the finally reverts the Assert
                // whether File.Exists returns or throws.
                new FileIOPermission(FileIOPermissionAccess.Read, _persistenceFileName).Assert();
                return File.Exists(_persistenceFileName);
            }
            finally
            {
                CodeAccessPermission.RevertAssert();
            }
        }
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        private string GetDataFilePath()
                   { 
                       // A permission set holding unrestricted file access is asserted for the
                       // folder lookup below; the RevertAssert call near the end lifts it.
                       PermissionSet ps = new PermissionSet(PermissionState.None);
                       ps.AddPermission(new FileIOPermission(PermissionState.Unrestricted));
                       ps.Assert();
                       // DoNotVerify returns the folder path without checking that it exists or
                       // creating it; the shared documents folder is tried first.
                       string _strCommonApplicationData =  Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments, Environment.SpecialFolderOption.DoNotVerify);
                       if (string.IsNullOrEmpty(_strCommonApplicationData))
                       {
                           // A system without a shared documents folder keeps the list in the shared application data.
                           _strCommonApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData, Environment.SpecialFolderOption.DoNotVerify);
                       }
                       // The folder is the shared base folder, then the company name, then the
                       // product name, all from aaUtilities. For base B, company C and product P
                       // the result is B\C\P.
                       string filepath = Path.Combine(Path.Combine(_strCommonApplicationData, aaUtilities.GetCompanyName()), aaUtilities.GetProductName());
                       // Cached in _filepath so Add can read it without calling again.
                       _filepath = filepath;
                       CodeAccessPermission.RevertAssert();
                       return filepath;
               }
        /// <summary>
        /// Gets the file path of the serverlidst data file
        /// </summary>
        /// <returns></returns>
        private string GetDatPathWithFileName(string path)
               {
                       // Appends the fixed file name, so the reader and writer code in this class
                       // all meet at the same file.
                       string fileName = Path.Combine(path,"FENTEVEXServer.xml");
                       return fileName;
               }
        /// <summary>
        /// Gets the Partner server name for the FENTEVEX server name which has Addded to the last added Connection
        /// </summary>
        /// <param name="primaryServerName">primary server name</param>
        /// <returns>partner servername</returns>
    internal string GetPartnerServerName(string primaryServerName)
        {

            // Returned unchanged when the path is empty, the file cannot be loaded, serverLists is
            // missing, or an exception occurs, so an empty string means no partner is known.
            string partnerServerName = string.Empty;

            // The server list that Add writes.
            string path = GetDatPathWithFileName(GetDataFilePath());

            if (!String.IsNullOrEmpty(path))
            {
                try
                {
                    SecureXmlDocument doc = new SecureXmlDocument();
                    new FileIOPermission(FileIOPermissionAccess.AllAccess, path).Assert();
                    // A missing file or bad XML throws here, and the empty catch below swallows
                    // it, giving an empty result instead of an error.
                    doc.Load(path);
                    XmlElement ServerLists = (XmlElement)doc.DocumentElement.SelectSingleNode("serverLists");
                    if (ServerLists != null)
                    {
                        // Searches the entries written by Add; the primary name must match the
                        // NAME attribute exactly, including case.
                        return GetPartner(primaryServerName, ServerLists);
                    }
                }
                catch (Exception)
                {
                    
                }
            }
            return partnerServerName;

        }
        /// <summary>
        /// GetPartner servername for the existing serverlist 
        /// </summary>
        /// <param name="primaryServerName">predefined server name</param>
        /// <param name="serverLists">list element</param>
        /// <returns>partner</returns>
        private string GetPartner(string primaryServerName, XmlElement serverLists)
        {
            string partner = string.Empty;
            XmlNodeList serverList = serverLists.SelectNodes("server");
            // Takes the first entry whose NAME matches and that has a partner child. A matching
            // entry without a partner is passed over and the search goes on; if no entry
            // qualifies, the empty string is returned.
            foreach (XmlNode node in serverList)
            {
                if (String.Equals(node.Attributes["NAME"].Value, primaryServerName))
                {
                    XmlNode childNode = node.SelectSingleNode("partner");
                    if (childNode != null)
                    {
                        partner = childNode.InnerText;
                        break;
                    }
                }
            }
            
            return partner;
           }

        //Enum for HistorianNode
        public enum HistorianNode
        {
            Primary = 1,
            Partner = 2,
        }

        //Enum for HistorianState
        public enum HistorianState
        {
            /// <summary>
            /// IsHistorianRunning sets Running only when SysStatusMode reads 1. It sets ReadOnly
            /// for any other numeric value or a null value. It sets ShutDown for an unsupported
            /// mode, an empty result or any failure.
            /// </summary>
            Running = 1,
            ReadOnly = 2,
            ShutDown = 3,
        }
        /// <summary>
        /// Is Historian Running where the aaSys Status must be 1 (running) 
        /// 
        ///0 - Showdown/NA
        ///
        ///1 - Running
        ///
        ///2 - Read only
        /// </summary>
        /// <param name="domainName">doman name</param>
        /// <param name="serverName">server name</param>
        /// <param name="databaseName"></param>
        /// <param name="userName">UserName</param>
        /// <param name="password">Password</param>
        /// <param name="authenticationMode">Window/SQL server mode</param>
        /// <param name="historianState">Historian State</param>
        /// <returns></returns>
        internal bool IsHistorianRunning(string domainName,
                                            string serverName,
                                            string databaseName,
                                            string userName,
                                            string password,
                                            Constants.SQLServerAuthenticationMode authenticationMode,
                                            out HistorianState historianState )
        {
            // Create a database connection
            ISQLDataProvider sqlProvider = new aaSQLDataProvider();
            sqlProvider.LoginTimeout = 3; 
            sqlProvider.QueryTimeout = 3;
            sqlProvider.ServerName = serverName;

            sqlProvider.DBName = "Runtime";// its always a runtime 

            if (authenticationMode == Constants.SQLServerAuthenticationMode.SqlServerMode)
            {
                sqlProvider.IntegratedSecurity = false;
                sqlProvider.UserName = userName;
                sqlProvider.Password = password;
            }
            else if (authenticationMode == Constants.SQLServerAuthenticationMode.WindowsIntegratedMode)
            {
                sqlProvider.IntegratedSecurity = true;
            }
            else if (authenticationMode == Constants.SQLServerAuthenticationMode.WindowsAccountMode)
            {
                sqlProvider.IntegratedSecurity = true;
                sqlProvider.ImpersonateDomainName = domainName;
                sqlProvider.ImpersonateUserName = userName;
                sqlProvider.ImpersonatePassword = password;

            }
            else
            {
                // Current does not support the authentication mode
                historianState = HistorianState.ShutDown;
                return false;
            }


            DataSet dataSet = null;
            // Reads the current value of the SysStatusMode tag from the Live table; only the Value
            // column of the first row is used.
            string query = "SELECT Value FROM dbo.Live WHERE TagName = N'SysStatusMode'";

            try
            {
                dataSet = sqlProvider.GetSQLDataSet(query);
                // Getting no result set means the server gave no status, which is reported as
                // ShutDown.
                if (dataSet == null || dataSet.Tables.Count == 0)
                {
                    historianState = HistorianState.ShutDown;
                    return false;
                }
                if (dataSet.Tables[0].Rows.Count == 0)
                {
                    historianState = HistorianState.ShutDown;
                    return false;
                }

                if (dataSet.Tables[0].Rows[0]["Value"] != DBNull.Value)
                {
                    // Convert.ToUInt16 accepts numeric values or numeric text. A value of 1 yields
                    // Running and true, while 0 or 2 both yield ReadOnly and false. A negative
                    // value, a value above 65535 or non-numeric text throws, and the catch below
                    // turns that into ShutDown.
                    if (Convert.ToUInt16(dataSet.Tables[0].Rows[0]["Value"]) == 1 )
                    {
                        historianState = HistorianState.Running;
                        return true;
                    }
                    else
                    {
                        historianState = HistorianState.ReadOnly;
                        return false;
                    }

                }
                else
                {
                    // A null status is treated as ReadOnly, not as ShutDown.
                    historianState = HistorianState.ReadOnly;
                    return false;
                }

            }
            catch 
            {
           }
            finally
            {
                // Disposes the provider on every exit from the try, including the early returns
                // above.
                sqlProvider.Dispose();
            }
            // Reached only when the query or the conversion threw; the out value must still be
            // assigned before returning.
            historianState = HistorianState.ShutDown;
            return false;
            
        }

        /// <summary>
        /// helper function to dtermine ohw the server is unifed historian 
        /// </summary>
        /// <param name="domainName"></param>
        /// <param name="serverName"></param>
        /// <param name="databaseName"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="authenticationMode"></param>
        /// <returns></returns>
        internal bool IsUnifiedHistorian(string domainName,
                                                   string serverName,
                                                   string databaseName,
                                                   string userName,
                                                   string password,
                                                   Constants.SQLServerAuthenticationMode authenticationMode)
        {
            // Create a database connection
            ISQLDataProvider sqlProvider = new aaSQLDataProvider();
            // Timeouts and credentials are set up the same way as in TestConnection.
            sqlProvider.LoginTimeout = 3; 
            sqlProvider.QueryTimeout = 3;
            sqlProvider.ServerName = serverName;
            sqlProvider.DBName = databaseName;

            if (authenticationMode == Constants.SQLServerAuthenticationMode.SqlServerMode)
            {
                sqlProvider.IntegratedSecurity = false;
                sqlProvider.UserName = userName;
                sqlProvider.Password = password;
            }
            else if (authenticationMode == Constants.SQLServerAuthenticationMode.WindowsIntegratedMode)
            {
                sqlProvider.IntegratedSecurity = true;
            }
            else if (authenticationMode == Constants.SQLServerAuthenticationMode.WindowsAccountMode)
            {
                sqlProvider.IntegratedSecurity = true;
                sqlProvider.ImpersonateDomainName = domainName;
                sqlProvider.ImpersonateUserName = userName;
                sqlProvider.ImpersonatePassword = password;

            }
            else
            {
                // Current does not support the authentication mode
                return false;
            }

            try
            {
                // The check is delegated to NetworkUtil with the configured provider. There is no
                // catch here, so an exception from it reaches the caller after the finally has
                // disposed the provider.
                return NetworkUtil.IsUnifiedHistorian(sqlProvider);
            }
            finally
            {
                sqlProvider.Dispose();
            }

        }

    }
}
