// Stand-in for Microsoft SQL Server: the TDS side (pre-login, login, SQL batches, RPC calls,
// transaction requests, attention) of a small server on 127.0.0.1. Statements run on SQLite (Session.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServer
{
    /// <summary>Column types this server sends (a subset of SQL Server's).</summary>
    public enum ColType { Bit, TinyInt, SmallInt, Int, BigInt, Float, DateTime, NVarChar, VarBinary }

    public class Column
    {
        public string Name;
        public ColType Type;
        public bool Max;
        public bool Identity;
        public Column(string name, ColType type) { Name = name; Type = type; }
    }

    /// <summary>One result set: columns and rows.</summary>
    public class ResultSet
    {
        public List<Column> Columns = new List<Column>();
        public List<object[]> Rows = new List<object[]>();
        // base tables and per-column table, status and base name, sent when a client asks for browse information
        public List<string> Tables;
        public List<byte> ColumnTable, ColumnStatus;
        public List<string> BaseColumns;
        // a procedure's further result set (sp_help: the object, then its columns)
        public ResultSet Next;
    }

    /// <summary>An error to send to the client as an ERROR token.</summary>
    public class SqlError : Exception
    {
        public int Number;
        public byte Class;
        public SqlError(int number, string message, byte cls = 16) : base(message) { Number = number; Class = cls; }
    }

    /// <summary>A parameter received in an RPC call, with its raw TYPE_INFO kept for output.</summary>
    public class RpcParam
    {
        public string Name;
        public bool Output;
        public byte[] TypeInfo;
        public object Value;
    }

    public class TdsServer
    {
        TcpListener m_listener;
        Thread m_thread;
        volatile bool m_stop;
        public string Folder { get; private set; }
        public int Port { get; private set; }

        public TdsServer(int port, string folder)
        {
            Folder = Path.GetFullPath(folder);
            Directory.CreateDirectory(Folder);
            m_listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            SQLitePCL.Batteries_V2.Init();
            Catalog.Seed(Folder);
            m_listener.Start();
            Port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
            m_thread = new Thread(AcceptLoop) { IsBackground = true, Name = "TDS accept" };
            m_thread.Start();
        }

        public void Stop()
        {
            m_stop = true;
            m_listener.Stop();
        }

        void AcceptLoop()
        {
            while (!m_stop)
            {
                TcpClient client;
                try { client = m_listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                var conn = new TdsConnection(this, client);
                new Thread(conn.Run) { IsBackground = true, Name = "TDS session" }.Start();
            }
        }
    }

    /// <summary>One client connection: reads TDS messages and answers them.</summary>
    class TdsConnection
    {
        const int PacketSize = 4096;
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        readonly TdsServer m_server;
        readonly TcpClient m_client;
        readonly NetworkStream m_stream;
        Session m_session;
        long m_tranId;

        public TdsConnection(TdsServer server, TcpClient client)
        {
            m_server = server;
            m_client = client;
            m_client.NoDelay = true;
            m_stream = client.GetStream();
        }

        public void Run()
        {
            try
            {
                byte type;
                byte[] msg;
                while (ReadMessage(out type, out msg))
                {
                    // a pooled connection handed to a new user asks for a reset first
                    if ((m_status & 0x18) != 0 && m_session != null) m_session.Reset();
                    switch (type)
                    {
                        case 18: Send(PreLoginResponse()); break;
                        case 16: if (!Login(msg)) return; break;
                        case 1: Send(Batch(msg)); break;
                        case 3: Send(Rpc(msg)); break;
                        case 14: Send(TransactionRequest(msg)); break;
                        // An attention message only gets a DONE with the attention bit (0x0020)
                        // here; the request it was meant to cancel has already run to its end on
                        // this same thread. SQL Server, unlike this stub, stops the running
                        // request.
                        case 6:
                            var w = new TdsWriter();
                            w.Done(0x0020, 0, 0, 0xFD);
                            Send(w);
                            break;
                        default:
                            var e = new TdsWriter();
                            e.Error(new SqlError(40000, "Unsupported TDS message type " + type, 20));
                            e.Done(0x0002, 0, 0, 0xFD);
                            Send(e);
                            break;
                    }
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                if (m_session != null) m_session.Dispose();
                m_client.Close();
            }
        }

        byte m_status;

        bool ReadMessage(out byte type, out byte[] payload)
        {
            var ms = new MemoryStream();
            type = 0;
            payload = null;
            byte[] header = new byte[8];
            while (true)
            {
                if (!ReadExact(header, 8)) return false;
                if (ms.Length == 0) m_status = header[1];
                type = header[0];
                int len = (header[2] << 8) | header[3];
                byte[] body = new byte[len - 8];
                if (!ReadExact(body, body.Length)) return false;
                ms.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0) break;
            }
            payload = ms.ToArray();
            return true;
        }

        bool ReadExact(byte[] buf, int count)
        {
            int off = 0;
            while (off < count)
            {
                int n = m_stream.Read(buf, off, count - off);
                if (n <= 0) return false;
                off += n;
            }
            return true;
        }

        void Send(TdsWriter w)
        {
            byte[] data = w.ToArray();
            int off = 0;
            byte packetId = 1;
            do
            {
                int chunk = Math.Min(PacketSize - 8, data.Length - off);
                bool last = off + chunk >= data.Length;
                byte[] packet = new byte[chunk + 8];
                packet[0] = 4;
                packet[1] = (byte)(last ? 1 : 0);
                packet[2] = (byte)((chunk + 8) >> 8);
                packet[3] = (byte)(chunk + 8);
                packet[6] = packetId++;
                Buffer.BlockCopy(data, off, packet, 8, chunk);
                m_stream.Write(packet, 0, packet.Length);
                off += chunk;
            } while (off < data.Length);
            m_stream.Flush();
        }

        TdsWriter PreLoginResponse()
        {
            // VERSION, ENCRYPTION (NOT_SUP), INSTOPT, THREADID, MARS, terminator
            var w = new TdsWriter();
            // The pre-login answer always says encryption is not supported and MARS is off,
            // whatever the client asks for. SQL Server, unlike this stub, can negotiate TLS and
            // MARS.
            byte[][] values = { new byte[] { 11, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            int offset = values.Length * 5 + 1;
            for (int i = 0; i < values.Length; i++)
            {
                w.Byte((byte)i);
                w.Byte((byte)(offset >> 8)); w.Byte((byte)offset);
                w.Byte((byte)(values[i].Length >> 8)); w.Byte((byte)values[i].Length);
                offset += values[i].Length;
            }
            w.Byte(0xFF);
            foreach (var v in values) w.Bytes(v);
            return w;
        }

        static string ReadLoginString(byte[] msg, int at)
        {
            int ib = BitConverter.ToUInt16(msg, at);
            int cch = BitConverter.ToUInt16(msg, at + 2);
            return Encoding.Unicode.GetString(msg, ib, cch * 2);
        }

        /// <summary>LOGIN7 sends the password with each byte's nibbles swapped and XORed with 0xA5.</summary>
        static string ReadLoginPassword(byte[] msg)
        {
            int ib = BitConverter.ToUInt16(msg, 44);
            int cch = BitConverter.ToUInt16(msg, 46);
            byte[] b = new byte[cch * 2];
            for (int i = 0; i < b.Length; i++)
            {
                int x = msg[ib + i] ^ 0xA5;
                b[i] = (byte)(((x & 0x0F) << 4) | (x >> 4));
            }
            return Encoding.Unicode.GetString(b);
        }

        /// <summary>The SQL logins: lines "user=password" in logins.txt in the data folder; without
        /// that file every login is accepted.</summary>
        internal static bool LoginAccepted(string folder, string user, string password)
        {
            string path = System.IO.Path.Combine(folder, "logins.txt");
            if (!System.IO.File.Exists(path)) return true;
            foreach (string line in System.IO.File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), user, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(eq + 1) == password;
            }
            return false;
        }

        bool Login(byte[] msg)
        {
            string database = ReadLoginString(msg, 68);
            if (database.Length == 0) database = "master";
            var w = new TdsWriter();
            try
            {
                string user = ReadLoginString(msg, 40);
                if (!LoginAccepted(m_server.Folder, user, ReadLoginPassword(msg)))
                    throw new SqlError(18456, "Login failed for user '" + user + "'.", 14);
                m_session = new Session(m_server.Folder, database);
            }
            catch (SqlError e)
            {
                w.Error(e);
                w.Done(0x0002, 0, 0, 0xFD);
                Send(w);
                return false;
            }
            w.EnvChange(1, m_session.Database, "master");
            w.EnvChangeBytes(7, Collation, new byte[0]);
            // The language is always us_english here, whatever the LOGIN7 message asks for. SQL
            // Server, unlike this stub, uses the requested language.
            w.EnvChange(2, "us_english", "");
            // The packet size the client puts in LOGIN7 is never read, so 4096 is always reported.
            // SQL Server would grant the size the client asked for.
            w.EnvChange(4, PacketSize.ToString(), PacketSize.ToString());
            // LOGINACK: interface SQL_TSQL, TDS 7.4, program name and version
            var ack = new TdsWriter();
            ack.Byte(1);
            // TDS 7.4 is acknowledged whatever version the client's LOGIN7 names. SQL Server,
            // unlike this stub, answers with the version the two sides agree on.
            ack.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            ack.BVarChar("Microsoft SQL Server");
            ack.Bytes(new byte[] { 11, 0, 0, 0 });
            w.Byte(0xAD);
            w.UShort((ushort)ack.Length);
            w.Bytes(ack.ToArray());
            w.Done(0, 0, 0, 0xFD);
            Send(w);
            return true;
        }

        static int SkipAllHeaders(byte[] msg)
        {
            // TDS 7.2+: ALL_HEADERS starts with its total length
            if (msg.Length >= 4)
            {
                int total = BitConverter.ToInt32(msg, 0);
                if (total >= 4 && total <= msg.Length) return total;
            }
            return 0;
        }

        TdsWriter Batch(byte[] msg)
        {
            int at = SkipAllHeaders(msg);
            string sql = Encoding.Unicode.GetString(msg, at, msg.Length - at);
            var w = new TdsWriter();
            RunBatch(w, sql, null, 0xFD);
            return w;
        }

        void RunBatch(TdsWriter w, string sql, Dictionary<string, object> vars, byte doneToken)
        {
            string db = m_session.Database;
            try
            {
                m_session.Execute(sql, vars, r => WriteOutcome(w, r, db, doneToken));
                w.Done(0, 0, 0, doneToken);
            }
            catch (SqlError e)
            {
                w.Error(e);
                w.Done(0x0002, 0, 0, doneToken);
            }
        }

        void WriteOutcome(TdsWriter w, Outcome r, string db, byte doneToken)
        {
            if (r.Database != null)
            {
                w.EnvChange(1, r.Database, db);
                db = r.Database;
                return;
            }
            if (r.Result != null)
            {
                w.ColMetadata(r.Result.Columns);
                if (r.Result.Tables != null) w.BrowseInfo(r.Result);
                foreach (var row in r.Result.Rows) w.Row(r.Result.Columns, row);
                w.Done(0x0011, 0xC1, r.Result.Rows.Count, doneToken == 0xFD ? (byte)0xFD : (byte)0xFF);
            }
            else if (r.RowsAffected >= 0)
                w.Done(0x0011, 0, r.RowsAffected, doneToken == 0xFD ? (byte)0xFD : (byte)0xFF);
        }

        TdsWriter Rpc(byte[] msg)
        {
            var r = new TdsReader(msg, SkipAllHeaders(msg));
            var w = new TdsWriter();
            string proc;
            int nameLen = r.UShort();
            if (nameLen == 0xFFFF)
            {
                int id = r.UShort();
                // Only procedure id 10 is given a name here. SQL Server also runs the other
                // numbered system procedures, such as sp_prepare, sp_execute and sp_prepexec.
                proc = id == 10 ? "sp_executesql" : "#" + id;
            }
            else
                proc = r.Chars(nameLen);
            r.UShort(); // option flags
            var pars = new List<RpcParam>();
            while (!r.End && r.Peek() != 0x80 && r.Peek() != 0xFF)
            {
                var p = new RpcParam();
                p.Name = r.Chars(r.Byte());
                p.Output = (r.Byte() & 0x01) != 0;
                int typeStart = r.Pos;
                p.Value = r.TypedValue(out int typeEnd);
                p.TypeInfo = new byte[typeEnd - typeStart];
                Buffer.BlockCopy(msg, typeStart, p.TypeInfo, 0, p.TypeInfo.Length);
                pars.Add(p);
            }

            string name = proc.ToLowerInvariant();
            int dot = name.LastIndexOf('.');
            if (dot >= 0) name = name.Substring(dot + 1);
            name = name.Trim('[', ']');
            var vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            bool failed = false;
            if (name == "sp_executesql")
            {
                string stmt = pars.Count > 0 ? Convert.ToString(pars[0].Value) : "";
                for (int i = 2; i < pars.Count; i++) vars[pars[i].Name] = pars[i].Value;
                string db = m_session.Database;
                try
                {
                    m_session.Execute(stmt, vars, o => WriteOutcome(w, o, db, 0xFF));
                }
                catch (SqlError e)
                {
                    w.Error(e);
                    failed = true;
                }
                for (int i = 2; i < pars.Count; i++)
                    if (pars[i].Output) w.ReturnValue((ushort)i, pars[i], vars.TryGetValue(pars[i].Name, out object v) ? v : null);
            }
            else
            {
                var args = new List<KeyValuePair<string, object>>();
                foreach (var p in pars) args.Add(new KeyValuePair<string, object>(p.Name, p.Value));
                try
                {
                    for (ResultSet rs = Catalog.Procedure(m_session, name, args); rs != null; rs = rs.Next)
                    {
                        w.ColMetadata(rs.Columns);
                        foreach (var row in rs.Rows) w.Row(rs.Columns, row);
                        w.Done(0x0011, 0xC1, rs.Rows.Count, 0xFF);
                    }
                }
                catch (SqlError e)
                {
                    w.Error(e);
                    failed = true;
                }
            }
            w.Byte(0x79);
            w.Int(failed ? -6 : 0);
            w.Done((ushort)(failed ? 0x0002 : 0), 0xE0, 0, 0xFE);
            return w;
        }

        TdsWriter TransactionRequest(byte[] msg)
        {
            var r = new TdsReader(msg, SkipAllHeaders(msg));
            // Only the request type is read. The isolation level and name after TM_BEGIN_XACT, and
            // the name and begin-new flag after a commit or rollback, are ignored. Other requests,
            // such as TM_SAVE_XACT, give error 40000, whereas SQL Server handles them.
            int request = r.UShort();
            var w = new TdsWriter();
            byte[] descriptor = BitConverter.GetBytes(m_tranId);
            try
            {
                switch (request)
                {
                    case 5: // TM_BEGIN_XACT
                        m_session.RunRaw("BEGIN");
                        m_tranId++;
                        w.EnvChangeBytes(8, BitConverter.GetBytes(m_tranId), new byte[0]);
                        break;
                    case 7: // TM_COMMIT_XACT
                        m_session.RunRaw("COMMIT");
                        w.EnvChangeBytes(9, new byte[0], descriptor);
                        break;
                    case 8: // TM_ROLLBACK_XACT
                        m_session.RunRaw("ROLLBACK");
                        w.EnvChangeBytes(10, new byte[0], descriptor);
                        break;
                    default:
                        throw new SqlError(40000, "Unsupported transaction request " + request);
                }
                w.Done(0, 0, 0, 0xFD);
            }
            catch (SqlError e)
            {
                w.Error(e);
                w.Done(0x0002, 0, 0, 0xFD);
            }
            return w;
        }
    }

    /// <summary>Reads values in TDS wire format.</summary>
    class TdsReader
    {
        readonly byte[] m_buf;
        public int Pos;
        public TdsReader(byte[] buf, int pos) { m_buf = buf; Pos = pos; }
        public bool End { get { return Pos >= m_buf.Length; } }
        public byte Peek() { return m_buf[Pos]; }
        public byte Byte() { return m_buf[Pos++]; }
        public int UShort() { int v = BitConverter.ToUInt16(m_buf, Pos); Pos += 2; return v; }
        public int Int() { int v = BitConverter.ToInt32(m_buf, Pos); Pos += 4; return v; }
        public byte[] Bytes(int n) { var b = new byte[n]; Buffer.BlockCopy(m_buf, Pos, b, 0, n); Pos += n; return b; }
        public string Chars(int n) { string s = Encoding.Unicode.GetString(m_buf, Pos, n * 2); Pos += n * 2; return s; }

        byte[] Plp()
        {
            ulong total = BitConverter.ToUInt64(m_buf, Pos);
            Pos += 8;
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            while (true)
            {
                int len = Int();
                if (len == 0) break;
                ms.Write(m_buf, Pos, len);
                Pos += len;
            }
            return ms.ToArray();
        }

        static DateTime Date3(byte[] b, int at)
        {
            int days = b[at] | (b[at + 1] << 8) | (b[at + 2] << 16);
            return new DateTime(1, 1, 1).AddDays(days);
        }

        static long Scaled(byte[] b, int at, int n)
        {
            long v = 0;
            for (int i = n - 1; i >= 0; i--) v = (v << 8) | b[at + i];
            return v;
        }

        static TimeSpan Time(byte[] b, int at, int n, int scale)
        {
            long v = Scaled(b, at, n);
            for (int i = scale; i < 7; i++) v *= 10;
            return new TimeSpan(v);
        }

        /// <summary>Reads TYPE_INFO and the value after it.</summary>
        public object TypedValue(out int typeEnd)
        {
            byte t = Byte();
            int len;
            switch (t)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                    {
                        Byte();
                        typeEnd = Pos;
                        len = Byte();
                        if (len == 0) return null;
                        byte[] b = Bytes(len);
                        switch (t)
                        {
                            case 0x26: return len == 1 ? b[0] : len == 2 ? BitConverter.ToInt16(b, 0) : len == 4 ? BitConverter.ToInt32(b, 0) : (object)BitConverter.ToInt64(b, 0);
                            case 0x68: return b[0] != 0;
                            case 0x6D: return len == 4 ? BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                            case 0x6E: return len == 4 ? BitConverter.ToInt32(b, 0) / 10000m : ((long)BitConverter.ToInt32(b, 0) << 32 | BitConverter.ToUInt32(b, 4)) / 10000m;
                            case 0x6F:
                                if (len == 4) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2));
                                return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) * 10 / 3.0));
                            default: return new Guid(b);
                        }
                    }
                case 0x6A: case 0x6C:
                    {
                        Byte(); Byte(); int scale = Byte();
                        typeEnd = Pos;
                        len = Byte();
                        if (len == 0) return null;
                        int sign = Byte();
                        byte[] b = Bytes(len - 1);
                        decimal v = 0;
                        for (int i = b.Length - 1; i >= 0; i--) v = v * 256 + b[i];
                        for (int i = 0; i < scale; i++) v /= 10;
                        return sign == 1 ? v : -v;
                    }
                case 0x28:
                    typeEnd = Pos;
                    len = Byte();
                    return len == 0 ? null : (object)Date3(Bytes(3), 0);
                case 0x29: case 0x2A: case 0x2B:
                    {
                        int scale = Byte();
                        typeEnd = Pos;
                        len = Byte();
                        if (len == 0) return null;
                        byte[] b = Bytes(len);
                        int tlen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                        TimeSpan time = Time(b, 0, tlen, scale);
                        if (t == 0x29) return time;
                        DateTime dt = Date3(b, tlen).Add(time);
                        if (t == 0x2B) dt = dt.AddMinutes(BitConverter.ToInt16(b, tlen + 3));
                        return dt;
                    }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                    {
                        int max = UShort();
                        bool text = t != 0xA5 && t != 0xAD;
                        if (text) Bytes(5);
                        typeEnd = Pos;
                        byte[] b;
                        if (max == 0xFFFF) b = Plp();
                        else
                        {
                            len = UShort();
                            b = len == 0xFFFF ? null : Bytes(len);
                        }
                        if (b == null) return null;
                        if (!text) return b;
                        return (t == 0xE7 || t == 0xEF) ? Encoding.Unicode.GetString(b) : Encoding.Default.GetString(b);
                    }
                case 0x63: case 0x23: case 0x22:
                    {
                        Int();
                        if (t != 0x22) Bytes(5);
                        typeEnd = Pos;
                        len = Int();
                        if (len == -1) return null;
                        byte[] b = Bytes(len);
                        return t == 0x63 ? Encoding.Unicode.GetString(b) : t == 0x23 ? Encoding.Default.GetString(b) : (object)b;
                    }
                case 0xF1:
                    {
                        if (Byte() != 0) { Chars(Byte()); Chars(Byte()); Chars(UShort()); }
                        typeEnd = Pos;
                        byte[] b = Plp();
                        return b == null ? null : Encoding.Unicode.GetString(b);
                    }
                default:
                    throw new SqlError(40000, "Unsupported parameter type 0x" + t.ToString("X2"));
            }
        }
    }

    /// <summary>Writes TDS tokens.</summary>
    class TdsWriter
    {
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        readonly MemoryStream m_ms = new MemoryStream();
        public int Length { get { return (int)m_ms.Length; } }
        public byte[] ToArray() { return m_ms.ToArray(); }
        public void Byte(byte b) { m_ms.WriteByte(b); }
        public void Bytes(byte[] b) { m_ms.Write(b, 0, b.Length); }
        public void UShort(ushort v) { Bytes(BitConverter.GetBytes(v)); }
        public void Int(int v) { Bytes(BitConverter.GetBytes(v)); }
        public void BVarChar(string s) { Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void USVarChar(string s) { UShort((ushort)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            Byte(0xE3);
            UShort((ushort)(3 + 2 * (newValue.Length + oldValue.Length)));
            Byte(type);
            BVarChar(newValue);
            BVarChar(oldValue);
        }

        public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
        {
            Byte(0xE3);
            UShort((ushort)(3 + newValue.Length + oldValue.Length));
            Byte(type);
            Byte((byte)newValue.Length); Bytes(newValue);
            Byte((byte)oldValue.Length); Bytes(oldValue);
        }

        public void Error(SqlError e)
        {
            string msg = e.Message;
            if (msg.Length > 2000) msg = msg.Substring(0, 2000);
            string server = "127.0.0.1";
            Byte(0xAA);
            UShort((ushort)(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + server.Length * 2 + 1 + 4));
            Int(e.Number);
            Byte(1);
            Byte(e.Class);
            USVarChar(msg);
            BVarChar(server);
            Byte(0);
            Int(1);
        }

        public void Done(ushort status, ushort curCmd, long rowCount, byte token)
        {
            Byte(token);
            UShort(status);
            UShort(curCmd);
            Bytes(BitConverter.GetBytes(rowCount));
        }

        void TypeInfo(Column c)
        {
            switch (c.Type)
            {
                case ColType.Bit: Byte(0x68); Byte(1); break;
                case ColType.TinyInt: Byte(0x26); Byte(1); break;
                case ColType.SmallInt: Byte(0x26); Byte(2); break;
                case ColType.Int: Byte(0x26); Byte(4); break;
                case ColType.BigInt: Byte(0x26); Byte(8); break;
                case ColType.Float: Byte(0x6D); Byte(8); break;
                case ColType.DateTime: Byte(0x6F); Byte(8); break;
                // NVarChar columns always report 8000 bytes or MAX, with one fixed collation. SQL
                // Server reports each column's declared length and collation.
                case ColType.NVarChar: Byte(0xE7); UShort(c.Max ? (ushort)0xFFFF : (ushort)8000); Bytes(Collation); break;
                case ColType.VarBinary: Byte(0xA5); UShort(c.Max ? (ushort)0xFFFF : (ushort)8000); break;
            }
        }

        public void ColMetadata(List<Column> cols)
        {
            Byte(0x81);
            UShort((ushort)cols.Count);
            foreach (var c in cols)
            {
                Int(0);
                // Every column is flagged nullable here. SQL Server reports each column's real
                // nullability.
                UShort((ushort)(0x0001 | 0x0008 | (c.Identity ? 0x0010 : 0)));
                TypeInfo(c);
                BVarChar(c.Name.Length > 128 ? c.Name.Substring(0, 128) : c.Name);
            }
        }

        /// <summary>TABNAME and COLINFO: the base tables and, per column, its table, key flag and base name.</summary>
        public void BrowseInfo(ResultSet rs)
        {
            var names = new TdsWriter();
            foreach (string t in rs.Tables) { names.Byte(1); names.USVarChar(t); }
            Byte(0xA4);
            UShort((ushort)names.Length);
            Bytes(names.ToArray());
            var info = new TdsWriter();
            for (int i = 0; i < rs.ColumnStatus.Count; i++)
            {
                info.Byte((byte)(i + 1));
                info.Byte(rs.ColumnTable[i]);
                info.Byte(rs.ColumnStatus[i]);
                if ((rs.ColumnStatus[i] & 0x20) != 0) info.BVarChar(rs.BaseColumns[i]);
            }
            Byte(0xA5);
            UShort((ushort)info.Length);
            Bytes(info.ToArray());
        }

        public void Row(List<Column> cols, object[] row)
        {
            Byte(0xD1);
            for (int i = 0; i < cols.Count; i++) Value(cols[i], row[i]);
        }

        void Var(byte[] b, bool max)
        {
            if (max)
            {
                if (b == null) { Bytes(BitConverter.GetBytes(ulong.MaxValue)); return; }
                Bytes(BitConverter.GetBytes((ulong)b.Length));
                if (b.Length > 0) { Int(b.Length); Bytes(b); }
                Int(0);
                return;
            }
            if (b == null) { UShort(0xFFFF); return; }
            UShort((ushort)b.Length);
            Bytes(b);
        }

        void Value(Column c, object v)
        {
            bool nul = v == null || v is DBNull;
            switch (c.Type)
            {
                case ColType.Bit: if (nul) Byte(0); else { Byte(1); Byte(Values.ToLong(v) != 0 ? (byte)1 : (byte)0); } break;
                case ColType.TinyInt: if (nul) Byte(0); else { Byte(1); Byte((byte)Values.ToLong(v)); } break;
                case ColType.SmallInt: if (nul) Byte(0); else { Byte(2); Bytes(BitConverter.GetBytes((short)Values.ToLong(v))); } break;
                case ColType.Int: if (nul) Byte(0); else { Byte(4); Int((int)Values.ToLong(v)); } break;
                case ColType.BigInt: if (nul) Byte(0); else { Byte(8); Bytes(BitConverter.GetBytes(Values.ToLong(v))); } break;
                case ColType.Float: if (nul) Byte(0); else { Byte(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(v, System.Globalization.CultureInfo.InvariantCulture))); } break;
                case ColType.DateTime:
                    {
                        DateTime? dt = nul ? null : Values.ToDateTime(v);
                        if (dt == null) { Byte(0); break; }
                        TimeSpan since = dt.Value - new DateTime(1900, 1, 1);
                        int days = (int)Math.Floor(since.TotalDays);
                        double ms = (since - TimeSpan.FromDays(days)).TotalMilliseconds;
                        Byte(8); Int(days); Bytes(BitConverter.GetBytes((uint)Math.Round(ms * 0.3)));
                        break;
                    }
                case ColType.NVarChar: Var(nul ? null : Encoding.Unicode.GetBytes(Values.ToText(v)), c.Max); break;
                case ColType.VarBinary: Var(nul ? null : (v as byte[] ?? Encoding.UTF8.GetBytes(Values.ToText(v))), c.Max); break;
            }
        }

        /// <summary>RETURNVALUE for an output parameter, in the type the client declared.</summary>
        public void ReturnValue(ushort ordinal, RpcParam p, object v)
        {
            Byte(0xAC);
            UShort(ordinal);
            BVarChar(p.Name);
            Byte(0x01);
            Int(0);
            UShort(0x0001);
            Bytes(p.TypeInfo);
            byte t = p.TypeInfo[0];
            bool nul = v == null || v is DBNull;
            switch (t)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6F:
                    {
                        var c = new Column(p.Name, t == 0x68 ? ColType.Bit : t == 0x6D ? ColType.Float : t == 0x6F ? ColType.DateTime
                            : p.TypeInfo[1] == 1 ? ColType.TinyInt : p.TypeInfo[1] == 2 ? ColType.SmallInt : p.TypeInfo[1] == 4 ? ColType.Int : ColType.BigInt);
                        if (t == 0x6D && p.TypeInfo[1] == 4)
                        {
                            if (nul) Byte(0); else { Byte(4); Bytes(BitConverter.GetBytes(Convert.ToSingle(v))); }
                        }
                        else Value(c, v);
                        break;
                    }
                case 0xE7: case 0xEF:
                    Var(nul ? null : Encoding.Unicode.GetBytes(Values.ToText(v)), BitConverter.ToUInt16(p.TypeInfo, 1) == 0xFFFF);
                    break;
                case 0xA7: case 0xAF:
                    Var(nul ? null : Encoding.Default.GetBytes(Values.ToText(v)), BitConverter.ToUInt16(p.TypeInfo, 1) == 0xFFFF);
                    break;
                case 0xA5: case 0xAD:
                    Var(nul ? null : v as byte[], BitConverter.ToUInt16(p.TypeInfo, 1) == 0xFFFF);
                    break;
                case 0x63: case 0x23: case 0x22:
                    if (nul) Int(-1);
                    else { byte[] b = t == 0x22 ? (byte[])v : t == 0x63 ? Encoding.Unicode.GetBytes(Values.ToText(v)) : Encoding.Default.GetBytes(Values.ToText(v)); Int(b.Length); Bytes(b); }
                    break;
                default:
                    Byte(0); // other types come back as NULL
                    break;
            }
        }
    }
}
