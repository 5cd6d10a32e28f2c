// Stand-in for Microsoft SQL Server: one login's session. Runs T-SQL batches statement by
// statement on SQLite (Microsoft.Data.Sqlite), rewriting only what SQLite spells otherwise.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    /// <summary>What one statement gives back: a result set, a row count or a database change.</summary>
    public class Outcome
    {
        public ResultSet Result;
        public long RowsAffected = -1;
        public string Database;
    }

    class Stmt
    {
        public List<Token> T = new List<Token>();
        public List<Token> Cond;
        public Stmt Then, Else;
        public List<Stmt> Block;
        public string First { get { return T.Count > 0 ? T[0].Upper : null; } }
    }

    class ReturnSignal : Exception { }

    public class Session : IDisposable
    {
        static readonly HashSet<string> Starters = new HashSet<string> {
            "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "ALTER", "DROP", "USE", "DECLARE", "SET", "IF", "ELSE",
            "BEGIN", "END", "EXEC", "EXECUTE", "PRINT", "RETURN", "TRUNCATE", "COMMIT", "ROLLBACK", "GO", "RAISERROR",
            "GRANT", "REVOKE", "DENY", "WRITETEXT" };

        readonly string m_folder;
        SqliteConnection m_conn;
        Dictionary<string, object> m_vars;
        Action<Outcome> m_emit;
        long m_lastRowCount;
        bool m_noCount;
        bool m_browse;
        int m_rowLimit;

        public string Database { get; private set; }

        /// <summary>SQLSTANDIN_TRACE=1 prints each statement as SQLite runs it.</summary>
        static readonly bool Trace = Environment.GetEnvironmentVariable("SQLSTANDIN_TRACE") == "1";

        readonly string m_loginDatabase;

        public Session(string folder, string database)
        {
            m_folder = folder;
            Open(database);
            m_loginDatabase = Database;
        }

        /// <summary>Back to the state of a new login: its database, no open transaction, counts on.</summary>
        public void Reset()
        {
            if (m_conn.AutoCommitOff()) RunRaw("ROLLBACK");
            if (!string.Equals(Database, m_loginDatabase, StringComparison.OrdinalIgnoreCase)) Open(m_loginDatabase);
            m_noCount = false;
            m_browse = false;
            m_rowLimit = 0;
        }

        public string PathOf(string database)
        {
            foreach (string f in Directory.GetFiles(m_folder, "*.db"))
                if (string.Equals(Path.GetFileNameWithoutExtension(f), database, StringComparison.OrdinalIgnoreCase))
                    return f;
            return Path.Combine(m_folder, database + ".db");
        }

        public IEnumerable<string> Databases()
        {
            var names = Directory.GetFiles(m_folder, "*.db").Select(f => Path.GetFileNameWithoutExtension(f)).ToList();
            if (!names.Contains("master", StringComparer.OrdinalIgnoreCase)) names.Insert(0, "master");
            return names;
        }

        public static SqliteConnection OpenFile(string path)
        {
            var c = new SqliteConnection("Data Source=" + path + ";Pooling=False;Default Timeout=30");
            c.Open();
            // "name" is an identifier, as in SQL Server: SQLite would take an unknown one as a string.
            SQLitePCL.raw.sqlite3_db_config(c.Handle, SQLitePCL.raw.SQLITE_DBCONFIG_DQS_DML, 0, out int _);
            return c;
        }

        void Open(string database)
        {
            string path = PathOf(database);
            if (!File.Exists(path) && !string.Equals(database, "master", StringComparison.OrdinalIgnoreCase))
                throw new SqlError(4060, "Cannot open database \"" + database + "\" requested by the login. The login failed.", 11);
            var conn = OpenFile(path);
            if (m_conn != null) m_conn.Dispose();
            m_conn = conn;
            Database = Path.GetFileNameWithoutExtension(path);
            Catalog.CreateViews(m_conn);
        }

        public void Dispose()
        {
            if (m_conn != null) m_conn.Dispose();
        }

        public SqliteConnection Connection { get { return m_conn; } }

        public void RunRaw(string sql)
        {
            try
            {
                using (var cmd = m_conn.CreateCommand()) { cmd.CommandText = sql; cmd.ExecuteNonQuery(); }
            }
            catch (SqliteException e) { throw Translate(e); }
        }

        static SqlError Translate(SqliteException e)
        {
            string msg = e.Message;
            int i = msg.IndexOf("no such table: ", StringComparison.Ordinal);
            if (i >= 0) return new SqlError(208, "Invalid object name '" + msg.Substring(i + 15).Trim('\'', '.') + "'.");
            i = msg.IndexOf("no such column: ", StringComparison.Ordinal);
            if (i >= 0) return new SqlError(207, "Invalid column name '" + msg.Substring(i + 16).Trim('\'', '.') + "'.");
            if (msg.Contains("syntax error")) return new SqlError(102, "Incorrect syntax: " + msg);
            if (msg.Contains("UNIQUE constraint") || msg.Contains("PRIMARY KEY"))
                return new SqlError(2627, "Violation of PRIMARY KEY or UNIQUE constraint: " + msg, 14);
            return new SqlError(50000, msg);
        }

        /// <summary>Runs a batch; each statement's outcome goes to emit as it completes.</summary>
        public void Execute(string sql, Dictionary<string, object> vars, Action<Outcome> emit)
        {
            if (HistoryTsql.Run(this, sql, vars, emit)) return;
            m_vars = vars ?? new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            if (m_vars.Comparer != StringComparer.OrdinalIgnoreCase)
                m_vars = new Dictionary<string, object>(m_vars, StringComparer.OrdinalIgnoreCase);
            m_emit = emit;
            var toks = Lexer.Split(sql);
            int pos = 0;
            var stmts = new List<Stmt>();
            while (pos < toks.Count)
            {
                var s = ParseStatement(toks, ref pos);
                if (s != null) stmts.Add(s);
            }
            try
            {
                foreach (var s in stmts) Run(s);
            }
            catch (ReturnSignal) { }
            finally
            {
                if (vars != null && !ReferenceEquals(vars, m_vars))
                    foreach (var kv in m_vars) vars[kv.Key] = kv.Value;
            }
        }

        #region Parsing

        Stmt ParseStatement(List<Token> toks, ref int pos)
        {
            while (pos < toks.Count && toks[pos].IsSym(";")) pos++;
            if (pos >= toks.Count) return null;
            Token t = toks[pos];
            string u = t.Upper;
            if (u == "BEGIN")
            {
                if (pos + 1 < toks.Count && (toks[pos + 1].Is("TRAN") || toks[pos + 1].Is("TRANSACTION")))
                {
                    var s = new Stmt();
                    s.T.Add(toks[pos]); s.T.Add(toks[pos + 1]);
                    pos += 2;
                    if (pos < toks.Count && toks[pos].Kind == Tok.Word && !Starters.Contains(toks[pos].Upper)) pos++;
                    return s;
                }
                pos++;
                var block = new Stmt { Block = new List<Stmt>() };
                while (pos < toks.Count && !toks[pos].Is("END"))
                {
                    var inner = ParseStatement(toks, ref pos);
                    if (inner != null) block.Block.Add(inner);
                }
                pos++;
                return block;
            }
            if (u == "IF")
            {
                pos++;
                var s = new Stmt { Cond = new List<Token>() };
                int depth = 0;
                while (pos < toks.Count)
                {
                    Token c = toks[pos];
                    if (c.IsSym("(")) depth++;
                    else if (c.IsSym(")")) depth--;
                    else if (depth == 0 && c.Kind == Tok.Word && Starters.Contains(c.Upper)) break;
                    s.Cond.Add(c);
                    pos++;
                }
                s.Then = ParseStatement(toks, ref pos);
                while (pos < toks.Count && toks[pos].IsSym(";")) pos++;
                if (pos < toks.Count && toks[pos].Is("ELSE"))
                {
                    pos++;
                    s.Else = ParseStatement(toks, ref pos);
                }
                return s;
            }
            if (u == "END" || u == "ELSE" || u == "GO") { pos++; return null; }
            return ParseSimple(toks, ref pos);
        }

        Stmt ParseSimple(List<Token> toks, ref int pos)
        {
            var s = new Stmt();
            string first = toks[pos].Upper;
            s.T.Add(toks[pos++]);
            int depth = 0, caseDepth = 0;
            while (pos < toks.Count)
            {
                Token t = toks[pos];
                if (t.IsSym("(")) depth++;
                else if (t.IsSym(")")) depth--;
                else if (depth == 0)
                {
                    if (t.IsSym(";")) { pos++; break; }
                    string u = t.Upper;
                    Token prev = s.T[s.T.Count - 1];
                    if (u == "CASE") caseDepth++;
                    else if (u == "END" && caseDepth > 0) caseDepth--;
                    else if (u == "ELSE" && caseDepth > 0) { }
                    else if (u != null && Starters.Contains(u))
                    {
                        bool cont =
                            (u == "SELECT" && ((first == "INSERT" && !s.T.Any(x => x.Is("VALUES"))) || first == "WITH" || first == "CREATE" || first == "ALTER" || first == "DECLARE"
                                || prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT") || prev.Is("AS") || prev.Is("FOR")))
                            || (u == "SET" && (first == "UPDATE" || prev.Is("DELETE") || prev.Is("UPDATE")))
                            || ((u == "DELETE" || u == "UPDATE") && prev.Is("ON") && first != "SET")
                            || (u == "IF" && (prev.Is("TABLE") || prev.Is("VIEW") || prev.Is("INDEX") || prev.Is("TRIGGER")))
                            || (u == "DROP" && first == "ALTER")
                            || ((first == "GRANT" || first == "REVOKE" || first == "DENY") && !s.T.Any(x => x.Is("TO") || x.Is("FROM")))
                            || ((u == "TRAN" || u == "TRANSACTION") && (first == "COMMIT" || first == "ROLLBACK"));
                        if (!cont) break;
                    }
                }
                s.T.Add(t);
                pos++;
            }
            return s;
        }

        #endregion

        #region Running

        void Run(Stmt s)
        {
            if (s == null) return;
            if (s.Block != null) { foreach (var b in s.Block) Run(b); return; }
            if (s.Cond != null)
            {
                object v = Scalar(new List<Token> { W("CASE"), W("WHEN") }.Concat(s.Cond).Concat(new[] { W("THEN"), N("1"), W("ELSE"), N("0"), W("END") }).ToList());
                Run(Convert.ToInt64(v) != 0 ? s.Then : s.Else);
                return;
            }
            var t = s.T;
            switch (s.First)
            {
                case "USE":
                    Use(t[1].Text);
                    return;
                case "GRANT":
                case "REVOKE":
                case "DENY":
                    // SQLite keeps no permissions: every login may read and write.
                    return;
                case "DECLARE":
                    Declare(t);
                    return;
                case "SET":
                    if (t.Count > 2 && t[1].Text.StartsWith("@"))
                    {
                        m_vars[t[1].Text] = Scalar(t.Skip(3).ToList());
                        return;
                    }
                    if (t.Count > 2 && t[1].Is("NOCOUNT")) m_noCount = t[2].Is("ON");
                    if (t.Count > 2 && t[1].Is("NO_BROWSETABLE")) m_browse = t[2].Is("ON");
                    // SQL Server applies SET ROWCOUNT to INSERT, UPDATE and DELETE as well. This
                    // stub uses it only to trim result sets in Query, so data changes are never
                    // limited.
                    if (t.Count > 2 && t[1].Is("ROWCOUNT")) m_rowLimit = Convert.ToInt32(Scalar(t.Skip(2).ToList()));
                    return;
                case "SELECT":
                    if (t.Count > 2 && t[1].Text.StartsWith("@") && t[2].IsSym("=")) { AssignSelect(t); return; }
                    break;
                case "EXEC":
                case "EXECUTE":
                    Exec(t);
                    return;
                case "ALTER":
                    if (AlterConstraint(t)) return;
                    break;
                case "CREATE":
                case "DROP":
                    if (t.Count > 2 && t[1].Is("DATABASE")) { CreateOrDropDatabase(s.First == "CREATE", t[2].Text); return; }
                    break;
                case "BEGIN":
                    // The transaction name is dropped by the parser. SQL Server lets BEGIN TRAN
                    // nest by raising @@TRANCOUNT, but SQLite rejects a BEGIN inside an open
                    // transaction, so a nested one fails here as error 50000.
                    RunRaw("BEGIN");
                    return;
                case "COMMIT":
                    RunRaw("COMMIT");
                    return;
                case "ROLLBACK":
                    RunRaw("ROLLBACK");
                    return;
                case "WRITETEXT":
                    WriteText(t);
                    return;
                // SQL Server sends PRINT text to the client as an informational message; this stub
                // discards it.
                case "PRINT":
                case "GO":
                    return;
                case "RETURN":
                    throw new ReturnSignal();
                case "RAISERROR":
                    {
                        var args = Args(t, 1);
                        string msg = args.Count > 0 ? Values.ToText(Scalar(args[0])) : "";
                        int sev = args.Count > 1 ? Convert.ToInt32(Scalar(args[1])) : 16;
                        // Unlike SQL Server, this always raises an error. SQL Server treats
                        // severity 10 or lower as an informational message and carries on. It
                        // takes a numeric first argument as a message number from sys.messages,
                        // and it fills the arguments after state into the message's %
                        // placeholders. Here the first argument is only turned into text, and
                        // severities above 18 are lowered to 18.
                        throw new SqlError(50000, msg, (byte)Math.Min(sev, 18));
                    }
            }
            Query(t);
        }

        /// <summary>
        /// ALTER TABLE child [WITH CHECK] ADD CONSTRAINT name FOREIGN KEY (col) REFERENCES parent (col) [ON DELETE CASCADE]
        /// and ALTER TABLE t [NO]CHECK CONSTRAINT name: SQLite adds no constraints to a table after it is
        /// created, so a cascading delete becomes a trigger on the parent and the rest is accepted as is.
        /// </summary>
        bool AlterConstraint(List<Token> t)
        {
            int add = t.FindIndex(x => x.Is("ADD"));
            int fk = t.FindIndex(x => x.Is("FOREIGN"));
            if (t.Any(x => x.Is("CONSTRAINT")) && (t.FindIndex(x => x.Is("CHECK") || x.Is("NOCHECK")) is int c && c > 0 && c + 1 < t.Count && t[c + 1].Is("CONSTRAINT")))
                return true;
            if (add < 0 || fk < 0) return false;
            int refs = t.FindIndex(x => x.Is("REFERENCES"));
            if (refs < 0) return false;
            bool cascade = t.Select((x, i) => i + 2 < t.Count && x.Is("ON") && t[i + 1].Is("DELETE") && t[i + 2].Is("CASCADE")).Any(b => b);
            if (!cascade) return true;
            Func<int, List<Token>> name = at =>
            {
                var n = new List<Token>();
                for (int i = at; i < t.Count && (t[i].Kind == Tok.Word || t[i].Kind == Tok.Quoted || t[i].IsSym(".")) && !t[i].Is("WITH") && !t[i].Is("ADD"); i++) n.Add(t[i]);
                return n;
            };
            Func<int, string> column = at =>
            {
                int open = t.FindIndex(at, x => x.IsSym("("));
                return t[open + 1].Text;
            };
            var child = name(2);
            int parentAt = refs + 1;
            var parent = name(parentAt);
            string childCol = column(fk), parentCol = column(refs);
            string trigger = "fk_" + Lexer.Join(child, 0, child.Count).Replace("\"", "").Replace(".", "_") + "_" + childCol;
            RunRaw("CREATE TRIGGER IF NOT EXISTS \"" + trigger + "\" AFTER DELETE ON " + Rewriter.Rewrite(this, parent, new HashSet<string>())
                + " BEGIN DELETE FROM " + Rewriter.Rewrite(this, child, new HashSet<string>()) + " WHERE \"" + childCol + "\" = OLD.\"" + parentCol + "\"; END");
            return true;
        }

        /// <summary>
        /// WRITETEXT table.column pointer [WITH LOG] data: the pointer is the rowid that TEXTPTR gave
        /// (Rewriter), so the data replaces that row's value of the column.
        /// </summary>
        void WriteText(List<Token> t)
        {
            int at = 1;
            while (at < t.Count && (t[at].IsSym(".") || t[at].Kind == Tok.Quoted || (t[at].Kind == Tok.Word && !t[at].Text.StartsWith("@")))) at++;
            if (at < 4 || at >= t.Count) throw new SqlError(102, "Incorrect syntax near 'WRITETEXT'.");
            Token ptr = t[at];
            if (ptr.Kind == Tok.Word && ptr.Text.StartsWith("@") && (!m_vars.TryGetValue(ptr.Text, out object p) || p == null))
                throw new SqlError(7133, "NULL textptr (text, ntext, or image pointer) passed to WriteText function.");
            int data = at + 1;
            if (data + 1 < t.Count && t[data].Is("WITH") && t[data + 1].Is("LOG")) data += 2;
            var update = new List<Token> { W("UPDATE") };
            update.AddRange(t.GetRange(1, at - 3));
            update.AddRange(new[] { W("SET"), t[at - 1], new Token(Tok.Symbol, "=") });
            update.AddRange(t.Skip(data));
            update.AddRange(new[] { W("WHERE"), W("rowid"), new Token(Tok.Symbol, "="), ptr });
            RunSql(update, out long affected);
            m_lastRowCount = affected < 0 ? 0 : affected;
        }

        static Token W(string s) { return new Token(Tok.Word, s); }
        static Token N(string s) { return new Token(Tok.Number, s); }

        void Use(string name)
        {
            string path = PathOf(name);
            if (!File.Exists(path) && !string.Equals(name, "master", StringComparison.OrdinalIgnoreCase))
                throw new SqlError(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
            if (string.Equals(name, Database, StringComparison.OrdinalIgnoreCase)) return;
            Open(name);
            m_emit(new Outcome { Database = Database });
        }

        void CreateOrDropDatabase(bool create, string name)
        {
            string path = PathOf(name);
            if (create)
            {
                if (File.Exists(path)) throw new SqlError(1801, "Database '" + name + "' already exists. Choose a different database name.");
                using (OpenFile(path)) { }
            }
            else
            {
                if (!File.Exists(path)) throw new SqlError(3701, "Cannot drop the database '" + name + "', because it does not exist or you do not have permission.", 11);
                // SQL Server refuses to drop the database the session is using (error 3702). This
                // stub first moves the session to master and then deletes the file.
                if (string.Equals(name, Database, StringComparison.OrdinalIgnoreCase)) Open("master");
                File.Delete(path);
            }
        }

        /// <summary>Splits tokens from index at commas of depth 0.</summary>
        static List<List<Token>> Args(List<Token> t, int from)
        {
            var res = new List<List<Token>>();
            var cur = new List<Token>();
            int depth = 0;
            for (int i = from; i < t.Count; i++)
            {
                if (t[i].IsSym("(")) depth++;
                if (t[i].IsSym(")")) depth--;
                if (depth == 0 && t[i].IsSym(",")) { res.Add(cur); cur = new List<Token>(); continue; }
                cur.Add(t[i]);
            }
            if (cur.Count > 0) res.Add(cur);
            return res;
        }

        void Declare(List<Token> t)
        {
            foreach (var part in Args(t, 1))
            {
                if (part.Count == 0) continue;
                string name = part[0].Text;
                int eq = part.FindIndex(x => x.IsSym("="));
                if (part.Count > 1 && (part[1].Is("CURSOR") || part[1].Is("TABLE")))
                    throw new SqlError(50000, "The SQL Server stand-in does not support " + part[1].Upper + " variables.");
                // The declared data type is ignored, and the variable keeps whatever value the
                // expression gives. SQL Server would convert or truncate it to the declared type,
                // so DECLARE @i INT = '5' holds the string '5' here.
                m_vars[name] = eq > 0 ? Scalar(part.Skip(eq + 1).ToList()) : null;
            }
        }

        void AssignSelect(List<Token> t)
        {
            // SELECT @a = expr, @b = expr [FROM ...]: run the expressions, keep the last row's values
            int depth = 0, end = t.Count;
            for (int i = 1; i < t.Count; i++)
            {
                if (t[i].IsSym("(")) depth++;
                if (t[i].IsSym(")")) depth--;
                if (depth == 0 && (t[i].Is("FROM") || t[i].Is("WHERE") || t[i].Is("ORDER") || t[i].Is("GROUP"))) { end = i; break; }
            }
            var names = new List<string>();
            var sel = new List<Token> { W("SELECT") };
            foreach (var item in Args(t.GetRange(0, end), 1))
            {
                if (sel.Count > 1) sel.Add(new Token(Tok.Symbol, ","));
                names.Add(item[0].Text);
                sel.AddRange(item.Skip(2));
            }
            sel.AddRange(t.Skip(end));
            ResultSet rs = RunSql(sel);
            if (rs != null && rs.Rows.Count > 0)
            {
                object[] last = rs.Rows[rs.Rows.Count - 1];
                for (int i = 0; i < names.Count; i++) m_vars[names[i]] = last[i] is DBNull ? null : last[i];
            }
            m_lastRowCount = rs == null ? 0 : rs.Rows.Count;
        }

        void Exec(List<Token> t)
        {
            int i = 1;
            string retVar = null;
            if (t.Count > 3 && t[1].Text.StartsWith("@") && t[2].IsSym("=")) { retVar = t[1].Text; i = 3; }
            if (i < t.Count && t[i].IsSym("("))
            {
                // EXEC ('dynamic sql')
                string sql = Values.ToText(Scalar(t.GetRange(i, t.Count - i)));
                // SQL Server runs EXEC ('...') in its own scope, where the caller's variables are
                // not visible and its DECLAREs do not outlast it. Here the batch shares m_vars, so
                // it reads the caller's variables, and anything it declares or sets stays
                // afterwards.
                Execute(sql, m_vars, m_emit);
                return;
            }
            string name = "";
            while (i < t.Count && (t[i].Kind == Tok.Word || t[i].Kind == Tok.Quoted || t[i].IsSym(".")))
            {
                name = t[i].IsSym(".") ? "" : t[i].Text;
                i++;
                if (i < t.Count && !t[i].IsSym(".")) break;
            }
            var args = new List<KeyValuePair<string, object>>();
            foreach (var a in Args(t, i))
            {
                if (a.Count >= 3 && a[0].Text.StartsWith("@") && a[1].IsSym("="))
                    args.Add(new KeyValuePair<string, object>(a[0].Text, Scalar(a.Skip(2).Where(x => !x.Is("OUTPUT") && !x.Is("OUT")).ToList())));
                else
                    args.Add(new KeyValuePair<string, object>(null, Scalar(a.Where(x => !x.Is("OUTPUT") && !x.Is("OUT")).ToList())));
            }
            if (string.Equals(name, "sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                var vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                for (int k = 2; k < args.Count; k++) if (args[k].Key != null) vars[args[k].Key] = args[k].Value;
                var saved = m_vars;
                Execute(Values.ToText(args[0].Value), vars, m_emit);
                m_vars = saved;
                return;
            }
            for (ResultSet rs = Catalog.Procedure(this, name.ToLowerInvariant(), args); rs != null; rs = rs.Next)
                m_emit(new Outcome { Result = rs });
            // SQL Server stores the procedure's RETURN value here. This stub always stores 0.
            if (retVar != null) m_vars[retVar] = 0L;
        }

        object Scalar(List<Token> expr)
        {
            if (expr.Count == 1 && expr[0].Kind == Tok.String) return expr[0].Text;
            if (expr.Count == 1 && expr[0].Is("NULL")) return null;
            var sel = new List<Token> { W("SELECT") };
            sel.AddRange(expr);
            ResultSet rs = RunSql(sel);
            if (rs == null || rs.Rows.Count == 0) return null;
            object v = rs.Rows[0][0];
            return v is DBNull ? null : v;
        }

        void Query(List<Token> t)
        {
            ResultSet rs = RunSql(t, out long affected);
            if (rs != null)
            {
                // SET ROWCOUNT n stops a query after n rows
                if (m_rowLimit > 0 && rs.Rows.Count > m_rowLimit) rs.Rows.RemoveRange(m_rowLimit, rs.Rows.Count - m_rowLimit);
                m_lastRowCount = rs.Rows.Count;
                m_emit(new Outcome { Result = rs });
            }
            else
            {
                m_lastRowCount = affected < 0 ? 0 : affected;
                if (!m_noCount && affected >= 0) m_emit(new Outcome { RowsAffected = affected });
            }
        }

        ResultSet RunSql(List<Token> t)
        {
            return RunSql(t, out long affected);
        }

        ResultSet RunSql(List<Token> t, out long affected)
        {
            var used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            string sql = Rewriter.Rewrite(this, t, used);
            if (Trace) Console.Error.WriteLine("[sql] " + sql + " {" + string.Join(", ", used.Select(v => v + "=" + (m_vars.TryGetValue(v, out object o) ? o : "?"))) + "}");
            affected = -1;
            if (sql.IndexOf("databases", StringComparison.OrdinalIgnoreCase) >= 0) Catalog.RefreshDatabases(this);
            using (var cmd = m_conn.CreateCommand())
            {
                cmd.CommandText = sql;
                foreach (string v in used)
                {
                    if (!m_vars.TryGetValue(v, out object val))
                        throw new SqlError(137, "Must declare the scalar variable \"" + v + "\".", 15);
                    cmd.Parameters.AddWithValue(v, Values.ToSqlite(val));
                }
                try
                {
                    using (var reader = cmd.ExecuteReader())
                    {
                        ResultSet rs = null;
                        if (reader.FieldCount > 0)
                        {
                            DataTable schema = m_browse ? reader.GetSchemaTable() : null;
                            rs = Read(reader, IsNullTypes(sql));
                            if (schema != null) BrowseInfo(rs, schema);
                        }
                        affected = reader.RecordsAffected;
                        return rs;
                    }
                }
                catch (SqliteException e) { throw Translate(e); }
            }
        }

        public long LastRowCount { get { return m_lastRowCount; } }

        #endregion

        #region Result typing

        /// <summary>
        /// With NO_BROWSETABLE on (a client asking for key information, as a command builder does),
        /// the base table, base column and key of each column go with the result.
        /// </summary>
        static void BrowseInfo(ResultSet rs, DataTable schema)
        {
            rs.Tables = new List<string>();
            rs.ColumnTable = new List<byte>();
            rs.ColumnStatus = new List<byte>();
            rs.BaseColumns = new List<string>();
            foreach (DataRow row in schema.Rows)
            {
                string table = row["BaseTableName"] as string;
                string column = row["BaseColumnName"] as string;
                int index = string.IsNullOrEmpty(table) ? -1 : rs.Tables.IndexOf(table);
                if (!string.IsNullOrEmpty(table) && index < 0) { rs.Tables.Add(table); index = rs.Tables.Count - 1; }
                byte status = 0;
                if (index < 0) status |= 0x04;
                if (row["IsKey"] is bool key && key) status |= 0x08;
                if (!string.IsNullOrEmpty(column) && column != (string)row["ColumnName"]) status |= 0x20;
                rs.ColumnTable.Add((byte)(index + 1));
                rs.ColumnStatus.Add(status);
                rs.BaseColumns.Add(column);
                int ordinal = rs.ColumnStatus.Count - 1;
                if (row["IsAutoIncrement"] is bool auto && auto && ordinal < rs.Columns.Count) rs.Columns[ordinal].Identity = true;
            }
        }

        /// <summary>
        /// T-SQL gives ISNULL(a, b) (IFNULL here) the type of a, where SQLite declares no type for
        /// an expression: the declared types of the select list with each such item put back to
        /// its a (null where none is declared, or when no item is one).
        /// </summary>
        string[] IsNullTypes(string sql)
        {
            var t = Lexer.Split(sql);
            if (t.Count == 0 || !t[0].Is("SELECT")) return null;
            bool changed = false;
            for (int i = 1, depth = 0; i < t.Count && !(depth == 0 && t[i].Is("FROM")); i++)
            {
                if (t[i].IsSym("(")) depth++;
                else if (t[i].IsSym(")")) depth--;
                else if (depth == 0 && (t[i].Is("IFNULL") || t[i].Is("COALESCE")) && i + 1 < t.Count && t[i + 1].IsSym("(")
                    && (t[i - 1].Is("SELECT") || t[i - 1].Is("DISTINCT") || t[i - 1].IsSym(",")))
                {
                    int close = i + 1, comma = -1;
                    for (int d = 0; close < t.Count; close++)
                    {
                        if (t[close].IsSym("(")) d++;
                        else if (t[close].IsSym(")") && --d == 0) break;
                        else if (d == 1 && comma < 0 && t[close].IsSym(",")) comma = close;
                    }
                    if (comma < 0 || close >= t.Count) return null;
                    t.RemoveRange(comma, close - comma + 1);
                    t.RemoveRange(i, 2);
                    i--;
                    changed = true;
                }
            }
            if (!changed) return null;
            if (SQLitePCL.raw.sqlite3_prepare_v2(m_conn.Handle, Lexer.Join(t, 0, t.Count), out SQLitePCL.sqlite3_stmt stmt) != SQLitePCL.raw.SQLITE_OK)
            {
                stmt.Dispose();
                return null;
            }
            using (stmt)
            {
                var types = new string[SQLitePCL.raw.sqlite3_column_count(stmt)];
                for (int i = 0; i < types.Length; i++) types[i] = SQLitePCL.raw.sqlite3_column_decltype(stmt, i).utf8_to_string();
                return types;
            }
        }

        static ResultSet Read(SqliteDataReader reader, string[] isNullTypes)
        {
            var rs = new ResultSet();
            int n = reader.FieldCount;
            var decl = new string[n];
            for (int i = 0; i < n; i++) decl[i] = (isNullTypes != null && i < isNullTypes.Length ? isNullTypes[i] : null) ?? SafeTypeName(reader, i);
            bool first = true;
            while (reader.Read())
            {
                var row = new object[n];
                reader.GetValues(row);
                if (first)
                {
                    for (int i = 0; i < n; i++) if (decl[i] == null) decl[i] = SafeTypeName(reader, i);
                    first = false;
                }
                rs.Rows.Add(row);
            }
            for (int i = 0; i < n; i++)
            {
                string name = reader.GetName(i);
                rs.Columns.Add(new Column(name, TypeOf(decl[i], rs.Rows, i)));
            }
            foreach (var c in rs.Columns)
            {
                int i = rs.Columns.IndexOf(c);
                // SQL Server gives a (max) type from the column's declaration. Here a column
                // counts as max only when a value in this result is longer than 4000 characters or
                // 8000 bytes.
                if (c.Type == ColType.NVarChar || c.Type == ColType.VarBinary)
                    c.Max = rs.Rows.Any(r => (r[i] is string s && s.Length > 4000) || (r[i] is byte[] b && b.Length > 8000));
            }
            return rs;
        }

        static string SafeTypeName(SqliteDataReader reader, int i)
        {
            try { return reader.GetDataTypeName(i); } catch (Exception) { return null; }
        }

        static ColType TypeOf(string decl, List<object[]> rows, int i)
        {
            var vals = rows.Select(r => r[i]).Where(v => v != null && !(v is DBNull)).ToList();
            string d = (decl ?? "").ToUpperInvariant();
            ColType t;
            if (d == "BIT") t = ColType.Bit;
            else if (d == "TINYINT") t = ColType.TinyInt;
            else if (d == "SMALLINT") t = ColType.SmallInt;
            else if (d == "BIGINT") t = ColType.BigInt;
            else if (d.Contains("INT")) t = ColType.Int;
            else if (d == "REAL" || d.Contains("FLOA") || d.Contains("DOUB") || d.Contains("NUMERIC") || d.Contains("DECIMAL") || d.Contains("MONEY")) t = ColType.Float;
            else if (d.Contains("DATE") || d == "TIME") t = ColType.DateTime;
            else if (d.Contains("BINARY") || d == "IMAGE" || (d == "BLOB" && vals.All(v => v is byte[]))) t = ColType.VarBinary;
            else if (d == "" || d == "BLOB") t = vals.Count == 0 ? ColType.NVarChar : vals[0] is long ? ColType.Int : vals[0] is double ? ColType.Float : vals[0] is byte[] ? ColType.VarBinary : ColType.NVarChar;
            else t = ColType.NVarChar;

            // values that do not fit the declared type fall back to one that holds them
            if (t == ColType.Bit || t == ColType.TinyInt || t == ColType.SmallInt || t == ColType.Int || t == ColType.BigInt)
            {
                if (vals.Any(v => !(v is long)))
                    t = vals.All(v => v is long || v is double) ? ColType.Float : ColType.NVarChar;
                else if (t != ColType.BigInt && vals.Any(v => (long)v > int.MaxValue || (long)v < int.MinValue)) t = ColType.BigInt;
                else if ((t == ColType.TinyInt || t == ColType.SmallInt || t == ColType.Bit) && vals.Any(v => (long)v > short.MaxValue || (long)v < short.MinValue)) t = ColType.Int;
            }
            else if (t == ColType.Float && vals.Any(v => !(v is long || v is double))) t = ColType.NVarChar;
            else if (t == ColType.DateTime && vals.Any(v => Values.ToDateTime(v) == null)) t = ColType.NVarChar;
            return t;
        }

        #endregion
    }
}
