// Stand-in for the history server's SQL-over-HTTP bridge that 006's aaSqlHttpConnection posts to.
// A loopback HTTP server: each POST to /<database> carries "sql=<statement>[ FOR XML ...]&root=<name>";
// the statement runs on the SQLite file <folder>/<database>.db and the rows come back as XML
// (FOR XML RAW with an XDR schema, as XMLDATA asks), wrapped in the root element.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using Microsoft.Data.Sqlite;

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
            m_folder = folder;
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
                Console.WriteLine("SqlHttp listening on 127.0.0.1:" + args[0] + "; Enter stops it.");
                Console.ReadLine();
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
                status = 500;
                body = Encoding.UTF8.GetBytes(ex.Message);
                context.Response.ContentType = "text/plain; charset=utf-8";
            }
            context.Response.StatusCode = status;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.OutputStream.Close();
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
        private static readonly Regex s_rowCount = new Regex(@"\s+SELECT\s+(\w+)\s*=\s*@@ROWCOUNT\b", RegexOptions.IgnoreCase);
        private static readonly Regex s_serverProperty = new Regex(@"\b(\w+)\s*=\s*SERVERPROPERTY\s*\(\s*'Edition'\s*\)", RegexOptions.IgnoreCase);

        /// <summary>
        /// Runs the statement and writes its first result set as XML. The only T-SQL rewrites are
        /// those the callers' SQL needs: the FOR XML clause, "name=@@ROWCOUNT" and
        /// "name=SERVERPROPERTY('Edition')".
        /// </summary>
        private string Run(string database, string sql, string root)
        {
            Match forXml = s_forXml.Match(sql);
            bool xmlData = forXml.Success && forXml.Groups["options"].Value.IndexOf("XMLDATA", StringComparison.OrdinalIgnoreCase) >= 0;
            if (forXml.Success)
            {
                sql = sql.Substring(0, forXml.Index);
            }
            sql = s_rowCount.Replace(sql, "; SELECT changes() AS $1");
            sql = s_serverProperty.Replace(sql, "'SQLite ' || sqlite_version() AS $1");

            string path = Path.Combine(m_folder, Path.GetFileName(database) + ".db");
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + path))
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.FieldCount == 0 && reader.NextResult())
                        {
                        }
                        return WriteRows(reader, root, xmlData);
                    }
                }
            }
        }

        private static string WriteRows(SqliteDataReader reader, string root, bool xmlData)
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
                if (reader.FieldCount > 0)
                {
                    List<string> names = new List<string>();
                    string[] declared = new string[reader.FieldCount];
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        names.Add(XmlConvert.EncodeLocalName(reader.GetName(i)));
                        declared[i] = reader.GetDataTypeName(i).ToUpperInvariant();
                    }
                    List<object[]> rows = new List<object[]>();
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        rows.Add(values);
                    }
                    // A result without rows is empty, as FOR XML gives it: no schema, no rows.
                    string[] types = new string[names.Count];
                    for (int i = 0; i < types.Length; i++)
                    {
                        types[i] = XdrType(declared[i], i, rows);
                    }
                    string rowNamespace = null;
                    if (xmlData && rows.Count > 0)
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
                            xml.WriteAttributeString("type", xdrTypes, types[i]);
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
                    foreach (object[] values in rows)
                    {
                        xml.WriteStartElement("row", rowNamespace);
                        for (int i = 0; i < values.Length; i++)
                        {
                            if (values[i] != null && values[i] != DBNull.Value)
                            {
                                string value = ToXmlText(values[i]);
                                xml.WriteAttributeString(names[i], types[i] == "dateTime" ? value.Replace(' ', 'T') : value);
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

        /// <summary>The XDR type of a column: from its values, else from its declared type.</summary>
        private static string XdrType(string declared, int ordinal, List<object[]> rows)
        {
            foreach (object[] values in rows)
            {
                object value = values[ordinal];
                if (value is long) return declared.Contains("BIGINT") ? "i8" : "i4";
                if (value is double) return "r8";
                if (value is byte[]) return "bin.base64";
                if (value is string) return (declared.Contains("DATE") || declared.Contains("TIME")) ? "dateTime" : "string";
            }
            if (declared.Contains("BIGINT")) return "i8";
            if (declared.Contains("INT") || declared.Contains("BIT")) return "i4";
            if (declared.Contains("REAL") || declared.Contains("FLOA") || declared.Contains("DOUB")) return "r8";
            if (declared.Contains("DATE") || declared.Contains("TIME")) return "dateTime";
            return "string";
        }

        private static string ToXmlText(object value)
        {
            byte[] bytes = value as byte[];
            if (bytes != null)
            {
                return Convert.ToBase64String(bytes);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
