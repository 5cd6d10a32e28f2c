// Stand-in for the history server's SQL-over-HTTP bridge that 006's aaSqlHttpConnection posts to.
// A loopback HTTP server: each POST to /<database> carries "sql=<statement>[ FOR XML ...]&root=<name>";
// the statement runs as one batch of a new session of the SQL Server stand-in (stubs/SqlServer: its
// seed, its T-SQL handling) on <folder>/<database>.db, and the last result set comes back as XML
// (FOR XML RAW with an XDR schema typed as the TDS stand-in types the columns, as XMLDATA asks),
// wrapped in the root element. With logins.txt in the folder, requests log in with Basic
// authentication and a login that the SQL Server stand-in refuses gets 401.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using SqlServer;

namespace SqlHttp
{
    public sealed class SqlHttpServer : IDisposable
    {
        private readonly HttpListener m_listener = new HttpListener();
        private readonly string m_folder;
        private readonly Thread m_thread;

        /// <summary>Starts serving http://127.0.0.1:port/ from the databases in folder.</summary>
        public SqlHttpServer(int port, string folder)
        {
            SQLitePCL.Batteries_V2.Init();
            m_folder = Path.GetFullPath(folder);
            Directory.CreateDirectory(m_folder);
            Catalog.Seed(m_folder);
            m_listener.Prefixes.Add(string.Format(CultureInfo.InvariantCulture, "http://127.0.0.1:{0}/", port));
            m_listener.Start();
            m_thread = new Thread(Serve) { IsBackground = true, Name = "SqlHttp" };
            m_thread.Start();
        }

        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: SqlHttp <port> <database folder>");
                return 2;
            }
            using (new SqlHttpServer(int.Parse(args[0], CultureInfo.InvariantCulture), args[1]))
            {
                Console.WriteLine("SqlHttp listening on 127.0.0.1:" + args[0] + "; Ctrl+C stops it.");
                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
            return 0;
        }

        public void Dispose()
        {
            m_listener.Close();
        }

        private void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = m_listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            int status = 200;
            byte[] body;
            try
            {
                string request;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    request = reader.ReadToEnd();
                }
                string user;
                if (!LoggedIn(context, out user))
                {
                    context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"SqlHttp\"");
                    throw new UnauthorizedAccessException("Login failed for user '" + user + "'.");
                }
                Dictionary<string, string> fields = ParseFields(request);
                string sql;
                if (!fields.TryGetValue("sql", out sql))
                {
                    throw new ArgumentException("no sql field in the request");
                }
                string root;
                fields.TryGetValue("root", out root);
                string database = context.Request.Url.AbsolutePath.Trim('/');
                body = Encoding.UTF8.GetBytes(Run(database.Length == 0 ? "default" : database, sql, root));
                context.Response.ContentType = "text/xml; charset=utf-8";
            }
            catch (Exception ex)
            {
                status = ex is UnauthorizedAccessException ? 401 : 500;
                body = Encoding.UTF8.GetBytes(ex.Message);
                context.Response.ContentType = "text/plain; charset=utf-8";
            }
            context.Response.StatusCode = status;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.OutputStream.Close();
        }

        /// <summary>Basic authentication, where asked for, with a login the SQL Server stand-in accepts.
        /// The header is read here, not by the listener: Mono's listener answers a request without one
        /// itself and may then leave a waiting GetContext unwoken, which stops the server.</summary>
        private bool LoggedIn(HttpListenerContext context, out string user)
        {
            user = "";
            if (!File.Exists(Path.Combine(m_folder, "logins.txt")))
            {
                return true;
            }
            string header = context.Request.Headers["Authorization"];
            if (header == null || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            string login = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
            int colon = login.IndexOf(':');
            user = colon < 0 ? login : login.Substring(0, colon);
            return colon >= 0 && TdsConnection.LoginAccepted(m_folder, user, login.Substring(colon + 1));
        }

        /// <summary>Splits name=value fields at '&amp;' and undoes the %XX escapes.</summary>
        private static Dictionary<string, string> ParseFields(string request)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string field in request.Split('&'))
            {
                int equals = field.IndexOf('=');
                if (equals > 0)
                {
                    fields[field.Substring(0, equals).Trim()] = Uri.UnescapeDataString(field.Substring(equals + 1));
                }
            }
            return fields;
        }

        private static readonly Regex s_forXml = new Regex(@"\s+FOR\s+XML\s+(RAW|AUTO)\b(?<options>.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>
        /// Runs the statement as one batch of a new session and writes its last result set (the
        /// one that the FOR XML clause at its end belongs to) as XML.
        /// </summary>
        private string Run(string database, string sql, string root)
        {
            Match forXml = s_forXml.Match(sql);
            bool xmlData = forXml.Success && forXml.Groups["options"].Value.IndexOf("XMLDATA", StringComparison.OrdinalIgnoreCase) >= 0;
            if (forXml.Success)
            {
                sql = sql.Substring(0, forXml.Index);
            }
            ResultSet last = null;
            using (Session session = new Session(m_folder, database))
            {
                session.Execute(sql, null, outcome => last = outcome.Result ?? last);
            }
            return WriteRows(last, root, xmlData);
        }

        private static string WriteRows(ResultSet result, string root, bool xmlData)
        {
            const string xdr = "urn:schemas-microsoft-com:xml-data";
            const string xdrTypes = "urn:schemas-microsoft-com:datatypes";
            StringBuilder text = new StringBuilder();
            using (XmlWriter xml = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                if (!string.IsNullOrEmpty(root))
                {
                    xml.WriteStartElement(root);
                }
                // A result without rows is empty, as FOR XML gives it: no schema, no rows.
                if (result != null && result.Rows.Count > 0)
                {
                    List<string> names = new List<string>();
                    foreach (Column column in result.Columns)
                    {
                        names.Add(XmlConvert.EncodeLocalName(column.Name));
                    }
                    string rowNamespace = null;
                    if (xmlData)
                    {
                        xml.WriteStartElement("Schema", xdr);
                        xml.WriteAttributeString("name", "Schema1");
                        xml.WriteAttributeString("xmlns", "dt", null, xdrTypes);
                        xml.WriteStartElement("ElementType", xdr);
                        xml.WriteAttributeString("name", "row");
                        xml.WriteAttributeString("content", "empty");
                        xml.WriteAttributeString("model", "closed");
                        for (int i = 0; i < names.Count; i++)
                        {
                            xml.WriteStartElement("AttributeType", xdr);
                            xml.WriteAttributeString("name", names[i]);
                            xml.WriteAttributeString("type", xdrTypes, XdrType(result.Columns[i].Type));
                            xml.WriteEndElement();
                        }
                        for (int i = 0; i < names.Count; i++)
                        {
                            xml.WriteStartElement("attribute", xdr);
                            xml.WriteAttributeString("type", names[i]);
                            xml.WriteEndElement();
                        }
                        xml.WriteEndElement();
                        xml.WriteEndElement();
                        rowNamespace = "x-schema:#Schema1";
                    }
                    foreach (object[] values in result.Rows)
                    {
                        xml.WriteStartElement("row", rowNamespace);
                        for (int i = 0; i < values.Length; i++)
                        {
                            string value = ToXmlText(result.Columns[i].Type, values[i]);
                            if (value != null)
                            {
                                xml.WriteAttributeString(names[i], value);
                            }
                        }
                        xml.WriteEndElement();
                    }
                }
                if (!string.IsNullOrEmpty(root))
                {
                    xml.WriteEndElement();
                }
            }
            return text.ToString();
        }

        /// <summary>The XDR type of a column: the one that reads back as the type SqlClient gives it over TDS.</summary>
        private static string XdrType(ColType type)
        {
            switch (type)
            {
                case ColType.Bit: return "boolean";
                case ColType.TinyInt: return "ui1";
                case ColType.SmallInt: return "i2";
                case ColType.Int: return "i4";
                case ColType.BigInt: return "i8";
                case ColType.Float: return "r8";
                case ColType.DateTime: return "dateTime";
                case ColType.VarBinary: return "bin.base64";
                default: return "string";
            }
        }

        /// <summary>A value as its column's XDR type spells it; null for NULL (the attribute is left out).</summary>
        private static string ToXmlText(ColType type, object value)
        {
            if (value == null || value is DBNull)
            {
                return null;
            }
            switch (type)
            {
                case ColType.Bit: return Values.ToLong(value) != 0 ? "1" : "0";
                case ColType.TinyInt:
                case ColType.SmallInt:
                case ColType.Int:
                case ColType.BigInt: return Values.ToLong(value).ToString(CultureInfo.InvariantCulture);
                case ColType.Float: return XmlConvert.ToString(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                case ColType.DateTime:
                    DateTime? time = Values.ToDateTime(value);
                    return time == null ? null : time.Value.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture);
                case ColType.VarBinary: return Convert.ToBase64String(value as byte[] ?? Encoding.UTF8.GetBytes(Values.ToText(value)));
                default: return Values.ToText(value);
            }
        }
    }
}
