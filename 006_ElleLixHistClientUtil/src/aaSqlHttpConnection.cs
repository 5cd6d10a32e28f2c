using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Net;
using System.Data;
using System.IO;
using System.Xml;


namespace ElleLix.HistClient.Util
{
    /// <summary>
    /// Sends SQL as an HTTP POST to BaseAddress followed by SQLServer, using the stored
    /// credentials. Query results come back as XML and are returned as a DataView.
    /// </summary>
    public class aaSqlHttpConnection
    {
        NetworkCredential m_networkCredential;

        public aaSqlHttpConnection()
        {
            m_networkCredential = new NetworkCredential();
            SQLServer = "";
            BaseAddress = "http://localhost/";
        }

        public string LoginID
        {
            get
            {
                return m_networkCredential.UserName;
            }

            set
            {
                m_networkCredential.UserName = value;
            }
        }

        public string Password
        {
            get
            {
                return m_networkCredential.Password;
            }

            set
            {
                m_networkCredential.Password = value;
            }
        }

        public string Domain
        {
            get
            {
                return m_networkCredential.Domain;
            }

            set
            {
                m_networkCredential.Domain = value;
            }
        }

        string m_SqlServer;

        string m_baseAddress;

        public string BaseAddress
        {
            get
            {
                return m_baseAddress;
            }

            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("value");  
                }
                m_baseAddress = value;
                if (!m_baseAddress.EndsWith("/"))
                {
                    m_baseAddress += "/";
                }
            }
        }

        public string SQLServer
        {
            get
            {
                return m_SqlServer;
            }

            set
            {
                m_SqlServer = value;
            }
        }

        /// <summary>
        /// Sends a probe query. Because zero-table results are not ignored here, a failed request
        /// or an empty answer throws from Open.
        /// </summary>
        public void Open()
        {
            DataView version = this.ExecuteSQL("SELECT edition=SERVERPROPERTY('Edition')");
            if (version != null)
            {
                int numCount = version.Count;
            }
        }


        public void ExecuteRawSQL(string sqlStatementString)
        {
            // the insql bridge does not permit non-ASCII encoding or Unicode escaping.
            // however literals in strings are fine as long as the encoding can be deduced from the BOM at the beginning of the string.
            // The only characters we need to encode in the sql are #, +, &, /, ? and %, which we encode
            // Also the 8 bit to 7 bit ASCII encoding does not permit 'anywhere' characters
            string _requestString = String.Format("sql={0}", Encode(sqlStatementString));

            // The response body is never read. Getting a response without an exception is all this
            // call needs.
            WebResponse _webResponse =  SubmitRequest(_requestString);
            _webResponse.Close();
        }

        /// <summary>
        /// FOR XML RAW makes the server return rows as XML, and root=data wraps them in one root
        /// element. Returns null only when no table comes back and ignoreZeroRowCountException is
        /// true; otherwise an empty result throws.
        /// </summary>
        public DataView ExecuteSQL(string sqlStatementString, bool ignoreZeroRowCountException=false)
        {
            // the insql bridge does not permit non-ASCII encoding or Unicode escaping.
            // however literals in strings are fine as long as the encoding can be deduced from the BOM at the beginning of the string.
            // The only characters we need to encode in the sql are #, +, &, /, ? and %, which we encode
            // Also the 8 bit to 7 bit ASCII encoding does not permit 'anywhere' characters
            string _requestString = String.Format("sql={0}\n FOR XML RAW,BINARY BASE64, XMLDATA&root=data", 
                Encode(sqlStatementString));

            using (WebResponse _webResponse = SubmitRequest(_requestString))
            {
                using (Stream _stream = _webResponse.GetResponseStream())
                {
                    using (DataSet dataSet = new DataSet())
                    {
                        // With constraints off, rows that break keys in the schema sent with
                        // XMLDATA do not make ReadXml fail.
                        dataSet.EnforceConstraints = false;
                        XmlReaderSettings _xmlReaderSettings = new XmlReaderSettings();
                        // DTDs are refused and no resolver is set, so the response cannot pull in
                        // external entities.
                        _xmlReaderSettings.DtdProcessing = DtdProcessing.Prohibit;
                        _xmlReaderSettings.XmlResolver = null;
                        using (XmlReader _xmlReader = XmlReader.Create(_stream, _xmlReaderSettings))
                        {
                            dataSet.ReadXml(_xmlReader);
                        }

                        if (dataSet.Tables.Count == 0)
                        {
                            if (ignoreZeroRowCountException == true) return null;
                            ThrowBadQueryException();
                        }
                        DataTable table = dataSet.Tables[0];
                        // The table is detached before the DataSet is disposed, so the returned
                        // view no longer belongs to that DataSet.
                        dataSet.Tables.Remove(table);
                        return table.DefaultView;
                    }
                }
            }
        }

        public int ExecuteNonQuery(string sqlNonQueryString)
        {
            // The count comes from the first cell of the first row, so @@ROWCOUNT reflects only
            // the last statement in sqlNonQueryString.
            DataView rowsAffectedView = this.ExecuteSQL(sqlNonQueryString + " SELECT rowsAffected=@@ROWCOUNT ");
            int rowsAffected = (int)rowsAffectedView[0][0];
            return rowsAffected;
        }

        static aaLocalizer s_localizer = aaLocalizer.GetLocalizer("ElleLix.HistClient.Util.Localization");

        void ThrowBadQueryException()
        {
            throw new Exception(s_localizer.GetString("aaHttpConnection_QueryException"));
        }
        WebResponse SubmitRequest(string requestString)
        {
            WebRequest _webRequest = WebRequest.Create(string.Format("{0}{1}", BaseAddress, SQLServer));
            _webRequest.Credentials = m_networkCredential;
            _webRequest.Method = "POST";

            using (Stream _stream = _webRequest.GetRequestStream())
            {
                // The writer is not disposed, so Flush is what pushes the buffered text into the
                // request stream before it closes.
                StreamWriter _streamWriter = new StreamWriter(_stream, aaUtilities.GetDefaultEncoding());
                _streamWriter.Write(requestString);
                _streamWriter.Flush();
            }

            return _webRequest.GetResponse();
        }
        string Encode(string input)
        {
            // "%" must be replaced first; otherwise the escapes written afterwards would be
            // encoded again, e.g. "+" would become "%252B".
            return input.Replace("%", "%25").Replace("+", "%2B").Replace("/", "%2F").Replace("?", "%3F").Replace("#", "%23").Replace("&", "%26");
        }
    }
}
