// Stand-in for Microsoft SQL Server: the T-SQL of the history client (parts 001 and 003) that the
// statement runner (Session.cs) has no spelling for, turned into statements it runs:
//  - stored procedures kept as text in the database's sys_procedures table (the history seed holds
//    them): EXEC [@ret =] name args runs the body with its parameters, RETURN sets @ret, INSERT
//    [INTO] table EXEC name puts the rows it selects into the table, and OBJECT_ID('name') finds them;
//  - #tables, as TEMP tables of the session;
//  - server cursors (DECLARE name CURSOR ... FOR select, OPEN, FETCH ABSOLUTE n [INTO @v], CLOSE,
//    DEALLOCATE) over a temporary table filled at OPEN;
//  - WHILE (condition) BEGIN ... [IF condition BREAK] ... END;
//  - "alias = expression" select items, SELECT TOP n @v = ..., dbo.table.column, DATEDIFF, unseparated date literals ('20260308 10:00:00'),
//    LIMIT as a table name, the current user's key (USER_ID(), dbo.faaUser_ID(): every login is the
//    database owner here, key 1);
//  - the history server's retrieval options: conditions on the ww* columns of History choose how
//    values are retrieved on the real server; here they are taken off the WHERE clause, so a query
//    returns the stored values of its tags and time range.
// Session.Execute hands each batch to Run first; false means the batch needs none of this.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    static class HistoryTsql
    {
        static readonly HashSet<string> Starters = new HashSet<string> {
            "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "ALTER", "DROP", "USE", "DECLARE", "SET", "IF", "ELSE",
            "BEGIN", "END", "EXEC", "EXECUTE", "PRINT", "RETURN", "TRUNCATE", "COMMIT", "ROLLBACK", "GO", "RAISERROR",
            "OPEN", "FETCH", "CLOSE", "DEALLOCATE", "WHILE", "BREAK" };

        static readonly HashSet<string> ListEnds = new HashSet<string> {
            "FROM", "INTO", "WHERE", "GROUP", "ORDER", "HAVING", "UNION", "EXCEPT", "INTERSECT" };

        static readonly ConditionalWeakTable<Session, Dictionary<string, List<Token>>> s_cursors =
            new ConditionalWeakTable<Session, Dictionary<string, List<Token>>>();

        static int s_expansion;

        public static bool Run(Session s, string sql, Dictionary<string, object> vars, Action<Outcome> emit)
        {
            var t = Lexer.Split(sql);
            bool changed = Rewrite(s, t);
            int w = IndexOfWord(t, "WHILE", 0);
            if (w < 0)
            {
                if (!changed) return false;
                s.Execute(Lexer.Join(t, 0, t.Count), vars, emit);
                return true;
            }
            if (vars == null) vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            RunWhile(s, t, w, vars, emit);
            return true;
        }

        #region Loops

        static void RunWhile(Session s, List<Token> t, int w, Dictionary<string, object> vars, Action<Outcome> emit)
        {
            if (w > 0) s.Execute(Lexer.Join(t, 0, w), vars, emit);
            int condEnd = StatementEnd(t, w + 1);
            var cond = t.GetRange(w + 1, condEnd - w - 1);
            int bodyStart = condEnd, bodyEnd;
            if (bodyStart < t.Count && t[bodyStart].Is("BEGIN"))
            {
                bodyEnd = MatchingEnd(t, bodyStart);
                bodyStart++;
            }
            else bodyEnd = StatementEnd(t, bodyStart);
            var body = t.GetRange(bodyStart, bodyEnd - bodyStart);
            // The loop stops after 1,000,000 passes, a cap that SQL Server's WHILE does not have.
            // Of the ways to leave the loop early, this code only acts on BREAK written as IF
            // condition BREAK at the body's top level. It gives CONTINUE no loop meaning.
            for (int pass = 0; pass < 1000000 && Test(s, cond, vars); pass++)
            {
                bool broken = false;
                int from = 0;
                for (int i = 0; i <= body.Count && !broken; i++)
                {
                    // pieces of the body run one by one; IF condition BREAK ends the loop
                    if (i < body.Count && !(body[i].Is("IF") && Depth(body, i) == 0)) continue;
                    if (i > from) s.Execute(Lexer.Join(body, from, i), vars, emit);
                    if (i == body.Count) break;
                    int thenAt = StatementEnd(body, i + 1);
                    if (thenAt < body.Count && body[thenAt].Is("BREAK"))
                    {
                        if (Test(s, body.GetRange(i + 1, thenAt - i - 1), vars)) broken = true;
                        from = i = thenAt + 1;
                        i--;
                    }
                    else from = i;
                }
                if (broken) break;
            }
            if (bodyEnd + 1 < t.Count) s.Execute(Lexer.Join(t, bodyEnd + 1, t.Count), vars, emit);
        }

        static bool Test(Session s, List<Token> cond, Dictionary<string, object> vars)
        {
            object v = null;
            s.Execute("SELECT CASE WHEN " + Lexer.Join(cond, 0, cond.Count) + " THEN 1 ELSE 0 END", vars,
                o => { if (o.Result != null && o.Result.Rows.Count > 0) v = o.Result.Rows[0][0]; });
            return v != null && Convert.ToInt64(v, CultureInfo.InvariantCulture) != 0;
        }

        static int MatchingEnd(List<Token> t, int begin)
        {
            int depth = 0;
            for (int i = begin; i < t.Count; i++)
            {
                if (t[i].Is("BEGIN") || t[i].Is("CASE")) depth++;
                else if (t[i].Is("END") && --depth == 0) return i;
            }
            return t.Count;
        }

        #endregion

        #region Rewrites

        static bool Rewrite(Session s, List<Token> t)
        {
            bool changed = false;
            for (int i = 0; i < t.Count; i++)
            {
                Token k = t[i];
                if (k.Kind == Tok.String && Regex.IsMatch(k.Text, @"^\d{8}( \d{1,2}:\d{2}(:\d{2}(\.\d{1,3})?)?)?$"))
                {
                    DateTime d = DateTime.ParseExact(k.Text.Length == 8 ? k.Text + " 00:00" : k.Text,
                        new[] { "yyyyMMdd H:mm", "yyyyMMdd H:mm:ss", "yyyyMMdd H:mm:ss.f", "yyyyMMdd H:mm:ss.ff", "yyyyMMdd H:mm:ss.fff" },
                        CultureInfo.InvariantCulture, DateTimeStyles.None);
                    t[i] = new Token(Tok.String, d.ToString(Values.DateFormat, CultureInfo.InvariantCulture));
                    changed = true;
                    continue;
                }
                if (k.Kind != Tok.Word) continue;
                string u = k.Upper;
                if (u == "SELECT" && Clock(t, i)) { changed = true; continue; }
                if (u == "SELECT" && i + 4 < t.Count && t[i + 1].Is("TOP") && t[i + 2].Kind == Tok.Number && t[i + 3].Text.StartsWith("@") && t[i + 4].IsSym("="))
                {
                    // SELECT TOP n @v = ...: the statement runner assigns variables only from "SELECT @v ="
                    Token n = t[i + 2];
                    t.RemoveRange(i + 1, 2);
                    int end = StatementEnd(t, i + 1);
                    t.Insert(end, W("LIMIT"));
                    t.Insert(end + 1, n);
                    changed = true;
                }
                if (u == "SELECT") changed |= AliasItems(t, i);
                else if (u == "LIMIT" && i > 0 && (t[i - 1].Is("FROM") || t[i - 1].Is("JOIN") || t[i - 1].Is("INTO") || t[i - 1].Is("UPDATE")))
                {
                    t[i] = new Token(Tok.Quoted, k.Text);
                    changed = true;
                }
                else if (u == "DATEDIFF" && Next(t, i, "("))
                {
                    changed |= DateDiff(t, i);
                }
                else if ((u == "USER_ID" || u == "FAAUSER_ID") && Next(t, i, "(") && i + 2 < t.Count && t[i + 2].IsSym(")"))
                {
                    // In SQL Server, USER_ID() gives the current user's database principal id,
                    // which is 1 only for dbo. This stub puts the constant 1 in its place for any
                    // caller.
                    int from = i >= 2 && t[i - 1].IsSym(".") && t[i - 2].Is("dbo") ? i - 2 : i;
                    t.RemoveRange(from, i + 3 - from);
                    t.Insert(from, new Token(Tok.Number, "1"));
                    i = from;
                    changed = true;
                }
                else if (u == "OBJECT_ID" && Next(t, i, "(") && i + 3 < t.Count && t[i + 2].Kind == Tok.String && t[i + 3].IsSym(")"))
                {
                    // The number that replaces OBJECT_ID('name') is the procedure's rowid in
                    // sys_procedures, not a SQL Server object id. A name with no procedure leaves
                    // the call as written, for the statement runner to handle.
                    long? id = ProcedureId(s, t[i + 2].Text);
                    if (id != null)
                    {
                        t.RemoveRange(i, 4);
                        t.Insert(i, new Token(Tok.Number, id.Value.ToString(CultureInfo.InvariantCulture)));
                        changed = true;
                    }
                }
                else if (u == "HISTORY" && i > 0 && t[i - 1].Is("FROM")) changed |= RetrievalOptions(t, i);
                else if (u == "DBO" && (i == 0 || !t[i - 1].IsSym(".")) && i + 4 < t.Count && t[i + 1].IsSym(".") && t[i + 2].Kind == Tok.Word
                         && t[i + 3].IsSym(".") && t[i + 4].Kind == Tok.Word && (i + 5 >= t.Count || !t[i + 5].IsSym(".")))
                {
                    // dbo.table.column (the statement runner reads three names as database.schema.table)
                    t.RemoveRange(i, 2);
                    changed = true;
                }
            }
            // statements: procedures and cursors
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].Kind != Tok.Word || (i > 0 && t[i - 1].IsSym("."))) continue;
                string u = t[i].Upper;
                if ((u == "EXEC" || u == "EXECUTE") && !Next(t, i, "("))
                {
                    int insert = InsertBefore(t, i), from = i;
                    bool done = Exec(s, t, ref i);
                    if (done && insert >= 0) i = IntoTable(t, insert, from, i);
                    changed |= done;
                }
                else if (u == "CREATE" && i + 2 < t.Count && t[i + 1].Is("TABLE") && t[i + 2].Text.StartsWith("#"))
                {
                    // a #table lives as long as its session: SQLite's TEMP table of the connection
                    t.Insert(i + 1, W("TEMP"));
                    changed = true;
                }
                else if (u == "DECLARE" && i + 2 < t.Count && t[i + 2].Is("CURSOR")) { DeclareCursor(s, t, i); changed = true; i--; }
                else if (u == "DECLARE" && i + 1 < t.Count && t[i + 1].Text.StartsWith("@"))
                {
                    // DECLARE @v type SELECT ...: the statement runner would read the SELECT as the
                    // variable's value; a semicolon ends the declaration
                    int end = StatementEnd(t, i + 1);
                    if (end < t.Count && t[end].Is("SELECT")) { t.Insert(end, Sym(";")); changed = true; }
                }
                else if (u == "OPEN" || u == "CLOSE" || u == "DEALLOCATE" || u == "FETCH") changed |= Cursor(s, t, ref i);
            }
            return changed;
        }

        /// <summary>SELECT item lists: "alias = expression" becomes "expression AS alias".</summary>
        static bool AliasItems(List<Token> t, int select)
        {
            bool changed = false;
            int i = select + 1;
            if (i < t.Count && (t[i].Is("DISTINCT") || t[i].Is("ALL"))) i++;
            if (i < t.Count && t[i].Is("TOP"))
            {
                i += t[i + 1].IsSym("(") ? 0 : 2;
                if (t[i].IsSym("(")) i = Close(t, i) + 1;
                if (i < t.Count && t[i].Is("PERCENT")) i++;
            }
            while (i < t.Count)
            {
                int end = ItemEnd(t, i);
                if (end > i + 2 && (t[i].Kind == Tok.Word || t[i].Kind == Tok.Quoted) && !t[i].Text.StartsWith("@") && t[i + 1].IsSym("="))
                {
                    Token alias = new Token(Tok.Quoted, t[i].Text);
                    t.Insert(end, new Token(Tok.Word, "AS"));
                    t.Insert(end + 1, alias);
                    t.RemoveRange(i, 2);
                    changed = true;
                }
                if (end >= t.Count || !t[end].IsSym(",")) break;
                i = end + 1;
            }
            return changed;
        }

        /// <summary>
        /// SELECT [alias =] GETDATE() / GETUTCDATE(): SQLite gives an expression no declared type, so
        /// the time goes through a temporary datetime column and comes back typed as a datetime.
        /// </summary>
        static bool Clock(List<Token> t, int i)
        {
            int j = i + 1;
            string alias = "";
            if (j + 1 < t.Count && t[j].Kind == Tok.Word && !t[j].Text.StartsWith("@") && t[j + 1].IsSym("=")) { alias = t[j].Text; j += 2; }
            if (j + 2 >= t.Count || !(t[j].Is("GETDATE") || t[j].Is("GETUTCDATE") || t[j].Is("SYSDATETIME")) || !t[j + 1].IsSym("(") || !t[j + 2].IsSym(")")) return false;
            if (j + 3 < t.Count && !(t[j + 3].IsSym(";") || (t[j + 3].Kind == Tok.Word && Starters.Contains(t[j + 3].Upper)))) return false;
            var code = Lexer.Split("DROP TABLE IF EXISTS temp.clock; CREATE TEMP TABLE clock (v datetime); INSERT INTO temp.clock VALUES (" + t[j].Text + "());"
                + " SELECT v AS \"" + alias.Replace("\"", "\"\"") + "\" FROM temp.clock");
            t.RemoveRange(i, j + 3 - i);
            t.InsertRange(i, code);
            return true;
        }

        /// <summary>Where a select item ends: a comma, the end of the list or of the statement.</summary>
        static int ItemEnd(List<Token> t, int i)
        {
            int depth = 0, cases = 0;
            for (; i < t.Count; i++)
            {
                Token k = t[i];
                if (k.IsSym("(")) depth++;
                else if (k.IsSym(")")) { if (depth == 0) return i; depth--; }
                else if (depth == 0)
                {
                    if (k.IsSym(",") || k.IsSym(";")) return i;
                    if (k.Is("CASE")) cases++;
                    else if (k.Is("END")) { if (cases == 0) return i; cases--; }
                    else if (k.Kind == Tok.Word && cases == 0 && (ListEnds.Contains(k.Upper) || Starters.Contains(k.Upper))) return i;
                }
            }
            return i;
        }

        /// <summary>
        /// SQL Server's DATEDIFF counts the unit boundaries crossed between the two dates. This
        /// rewrite instead rounds the elapsed time in the unit. From 23:00 on one day to 01:00 the
        /// next, DATEDIFF(day, ...) is 1 in SQL Server but ROUND(2/24 * 1) = 0 here. Units other
        /// than millisecond, second, minute, hour and day, such as week or month, are left
        /// unrewritten.
        /// </summary>
        static bool DateDiff(List<Token> t, int i)
        {
            int close = Close(t, i + 1);
            var args = Args(t, i + 1, close);
            if (args.Count != 3 || args[0].Count != 1) return false;
            double per;
            switch (args[0][0].Text.ToLowerInvariant())
            {
                case "ms": case "millisecond": per = 86400000; break;
                case "s": case "ss": case "second": per = 86400; break;
                case "mi": case "n": case "minute": per = 1440; break;
                case "hh": case "hour": per = 24; break;
                case "d": case "dd": case "day": per = 1; break;
                default: return false;
            }
            var repl = new List<Token> { W("CAST"), Sym("("), W("ROUND"), Sym("("), Sym("("), W("julianday"), Sym("(") };
            repl.AddRange(args[2]);
            repl.AddRange(new[] { Sym(")"), Sym("-"), W("julianday"), Sym("(") });
            repl.AddRange(args[1]);
            repl.AddRange(new[] { Sym(")"), Sym(")"), Sym("*"), new Token(Tok.Number, per.ToString(CultureInfo.InvariantCulture)),
                Sym(")"), W("AS"), W("INTEGER"), Sym(")") });
            t.RemoveRange(i, close - i + 1);
            t.InsertRange(i, repl);
            return true;
        }

        /// <summary>Takes the "AND wwOption = value" conditions off a query of History.</summary>
        static bool RetrievalOptions(List<Token> t, int history)
        {
            bool changed = false;
            int depth = 0;
            for (int i = history + 1; i < t.Count; i++)
            {
                if (t[i].IsSym("(")) depth++;
                else if (t[i].IsSym(")")) { if (depth == 0) break; depth--; }
                else if (depth == 0 && t[i].Kind == Tok.Word && Starters.Contains(t[i].Upper) && !t[i].Is("SELECT")) break;
                else if (depth == 0 && t[i].Is("AND") && i + 3 < t.Count && t[i + 1].Kind == Tok.Word
                         && t[i + 1].Text.StartsWith("ww", StringComparison.OrdinalIgnoreCase) && t[i + 2].IsSym("="))
                {
                    int n = t[i + 3].IsSym("-") ? 5 : 4;
                    t.RemoveRange(i, Math.Min(n, t.Count - i));
                    i--;
                    changed = true;
                }
            }
            return changed;
        }

        #endregion

        #region Procedures

        static string Definition(Session s, string name, out long id)
        {
            id = 0;
            name = name.Trim('[', ']');
            int dot = name.LastIndexOf('.');
            if (dot >= 0) name = name.Substring(dot + 1).Trim('[', ']');
            try
            {
                using (var cmd = s.Connection.CreateCommand())
                {
                    cmd.CommandText = "SELECT rowid, definition FROM sys_procedures WHERE name = @n COLLATE NOCASE";
                    cmd.Parameters.AddWithValue("@n", name);
                    using (var r = cmd.ExecuteReader())
                    {
                        if (!r.Read()) return null;
                        id = r.GetInt64(0);
                        return r.GetString(1);
                    }
                }
            }
            catch (SqliteException)
            {
                return null; // a database without procedures
            }
        }

        static long? ProcedureId(Session s, string name)
        {
            return Definition(s, name, out long id) == null ? (long?)null : id;
        }

        static bool Exec(Session s, List<Token> t, ref int at)
        {
            int i = at + 1;
            string ret = null;
            if (i + 1 < t.Count && t[i].Text.StartsWith("@") && t[i + 1].IsSym("=")) { ret = t[i].Text; i += 2; }
            int nameStart = i;
            while (i + 1 < t.Count && t[i + 1].IsSym(".")) i += 2;
            if (i >= t.Count) return false;
            string definition = Definition(s, t[i].Text, out long id);
            if (definition == null) return false;
            int end = StatementEnd(t, i + 1);
            var args = Args(t, i, end);

            var d = Lexer.Split(definition);
            int p = 0;
            while (p < d.Count && !d[p].Text.StartsWith("@") && !d[p].Is("AS")) p++;
            int asAt = p, depth = 0;
            for (; asAt < d.Count; asAt++)
            {
                if (d[asAt].IsSym("(")) depth++;
                else if (d[asAt].IsSym(")")) depth--;
                else if (depth == 0 && d[asAt].Is("AS")) break;
            }
            string prefix = "@p" + System.Threading.Interlocked.Increment(ref s_expansion) + "_";
            var names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var code = new List<Token>();
            var outputs = new List<KeyValuePair<string, string>>();
            int position = 0;
            foreach (var param in Args(d, p - 1, asAt))
            {
                if (param.Count == 0) continue;
                string name = param[0].Text;
                string local = prefix + name.Substring(1);
                names[name] = local;
                int eq = param.FindIndex(x => x.IsSym("="));
                var type = param.GetRange(1, (eq < 0 ? param.Count : eq) - 1).Where(x => !x.Is("OUTPUT") && !x.Is("OUT") && !x.Is("AS")).ToList();
                List<Token> value = null;
                foreach (var a in args)
                {
                    if (a.Count >= 3 && a[0].Text.StartsWith("@") && a[1].IsSym("=") && string.Equals(a[0].Text, name, StringComparison.OrdinalIgnoreCase))
                        value = a.Skip(2).ToList();
                }
                if (value == null && position < args.Count && !(args[position].Count >= 2 && args[position][0].Text.StartsWith("@") && args[position][1].IsSym("=")))
                    value = args[position].ToList();
                position++;
                if (value != null && value.Count > 0 && (value[value.Count - 1].Is("OUTPUT") || value[value.Count - 1].Is("OUT")))
                {
                    value.RemoveAt(value.Count - 1);
                    if (value.Count == 1 && value[0].Text.StartsWith("@")) outputs.Add(new KeyValuePair<string, string>(value[0].Text, local));
                }
                if (value == null && eq >= 0) value = param.Skip(eq + 1).Where(x => !x.Is("OUTPUT") && !x.Is("OUT")).ToList();
                if (value == null)
                {
                    code.AddRange(Lexer.Split("RAISERROR('Procedure or function ''" + t[i].Text + "'' expects parameter ''" + name + "'', which was not supplied.', 16, 1)"));
                    break;
                }
                code.Add(W("DECLARE")); code.Add(W(local)); code.AddRange(type);
                code.Add(W("SET")); code.Add(W(local)); code.Add(Sym("=")); code.AddRange(value); code.Add(Sym(";"));
            }
            string retVar = ret ?? prefix + "return";
            if (ret == null) { code.Add(W("DECLARE")); code.Add(W(retVar)); code.Add(W("int")); }
            code.Add(W("SET")); code.Add(W(retVar)); code.Add(Sym("=")); code.Add(new Token(Tok.Number, "0")); code.Add(Sym(";"));
            // The body is spliced into the calling batch, and only parameter names get the
            // per-call prefix. Variables that the body declares therefore share the caller's
            // variables, whereas a SQL Server procedure has its own variable scope.
            for (int b = asAt + 1; b < d.Count; b++)
            {
                Token k = d[b];
                if (k.Kind == Tok.Word && names.TryGetValue(k.Text, out string local)) code.Add(W(local));
                else if (k.Is("RETURN"))
                {
                    code.Add(W("SET")); code.Add(W(retVar)); code.Add(Sym("="));
                    if (b + 1 >= d.Count || (d[b + 1].Kind == Tok.Word && Starters.Contains(d[b + 1].Upper)) || d[b + 1].IsSym(";"))
                        code.Add(new Token(Tok.Number, "0"));
                }
                else code.Add(k);
            }
            code.Add(Sym(";"));
            foreach (var o in outputs) { code.Add(W("SET")); code.Add(W(o.Key)); code.Add(Sym("=")); code.Add(W(o.Value)); code.Add(Sym(";")); }
            t.RemoveRange(at, end - at);
            t.InsertRange(at, code);
            at += code.Count - 1;
            return true;
        }

        /// <summary>INSERT [INTO] table [(columns)] right before an EXEC: where it starts, else -1.</summary>
        static int InsertBefore(List<Token> t, int exec)
        {
            for (int i = exec - 1; i >= 0 && !t[i].IsSym(";"); i--)
            {
                if (t[i].Is("INSERT")) return i;
                if (t[i].Kind == Tok.Word && Starters.Contains(t[i].Upper)) break;
            }
            return -1;
        }

        /// <summary>INSERT ... EXEC: the rows of each SELECT in the procedure's code (from..to) go into the table.</summary>
        static int IntoTable(List<Token> t, int insert, int from, int to)
        {
            var target = t.GetRange(insert, from - insert);
            t.RemoveRange(insert, target.Count);
            to -= target.Count;
            for (int k = insert; k <= to; )
            {
                if (t[k].IsSym(";")) { k++; continue; }
                if (t[k].Is("SELECT") && !(k + 1 < t.Count && t[k + 1].Text.StartsWith("@")))
                {
                    t.InsertRange(k, target);
                    k += target.Count;
                    to += target.Count;
                }
                k = StatementEnd(t, k + 1);
            }
            return to;
        }

        #endregion

        #region Cursors

        static Dictionary<string, List<Token>> Cursors(Session s)
        {
            return s_cursors.GetValue(s, k => new Dictionary<string, List<Token>>(StringComparer.OrdinalIgnoreCase));
        }

        static Token Table(string cursor)
        {
            return new Token(Tok.Quoted, "cursor_" + cursor);
        }

        static void DeclareCursor(Session s, List<Token> t, int at)
        {
            int f = at + 3;
            while (f < t.Count && !t[f].Is("FOR")) f++;
            int end = StatementEnd(t, f + 1);
            Cursors(s)[t[at + 1].Text] = t.GetRange(f + 1, end - f - 1);
            t.RemoveRange(at, end - at);
        }

        static bool Cursor(Session s, List<Token> t, ref int at)
        {
            string verb = t[at].Upper;
            int n = at + 1;
            string position = null;
            if (verb == "FETCH")
            {
                if (n < t.Count && (t[n].Is("ABSOLUTE") || t[n].Is("NEXT") || t[n].Is("FIRST")))
                {
                    // FETCH NEXT and FETCH FIRST both read row 1. Repeated FETCH NEXT calls
                    // therefore return the same row, instead of moving on as a SQL Server cursor
                    // does. ABSOLUTE n reads the row whose rowid is n.
                    position = t[n].Is("ABSOLUTE") ? t[n + 1].Text : "1";
                    n += t[n].Is("ABSOLUTE") ? 2 : 1;
                }
                if (n < t.Count && t[n].Is("FROM")) n++;
            }
            if (n < t.Count && t[n].Is("GLOBAL")) n++;
            if (n >= t.Count) return false;
            string name = t[n].Text;
            var cursors = Cursors(s);
            if (!cursors.TryGetValue(name, out List<Token> query)) return false;
            int end = n + 1;
            var code = new List<Token>();
            var drop = new List<Token> { W("DROP"), W("TABLE"), W("IF"), W("EXISTS"), W("temp"), Sym("."), Table(name) };
            switch (verb)
            {
                case "OPEN":
                    code.AddRange(drop);
                    code.Add(Sym(";"));
                    code.AddRange(new[] { W("CREATE"), W("TEMP"), W("TABLE"), Table(name), W("AS") });
                    code.AddRange(query);
                    break;
                case "CLOSE":
                    code.AddRange(drop);
                    break;
                case "DEALLOCATE":
                    code.AddRange(drop);
                    cursors.Remove(name);
                    break;
                default:
                    var row = new List<Token> { W("FROM"), W("temp"), Sym("."), Table(name), W("WHERE"), W("rowid"), Sym("="), new Token(Tok.Number, position ?? "1") };
                    if (end < t.Count && t[end].Is("INTO"))
                    {
                        var into = new List<string>();
                        end++;
                        while (end < t.Count && t[end].Text.StartsWith("@"))
                        {
                            into.Add(t[end].Text);
                            end++;
                            if (end < t.Count && t[end].IsSym(",")) end++; else break;
                        }
                        List<string> columns = ColumnNames(query);
                        code.Add(W("SELECT"));
                        for (int c = 0; c < into.Count; c++)
                        {
                            if (c > 0) code.Add(Sym(","));
                            code.Add(W(into[c])); code.Add(Sym("=")); code.Add(new Token(Tok.Quoted, c < columns.Count ? columns[c] : "?"));
                        }
                    }
                    else code.AddRange(new[] { W("SELECT"), Sym("*") });
                    code.AddRange(row);
                    break;
            }
            code.Add(Sym(";"));
            t.RemoveRange(at, end - at);
            t.InsertRange(at, code);
            at += code.Count - 1;
            return true;
        }

        /// <summary>The names of a cursor query's columns, as the temporary table takes them.</summary>
        static List<string> ColumnNames(List<Token> query)
        {
            var names = new List<string>();
            int i = 1;
            if (i < query.Count && query[i].Is("DISTINCT")) i++;
            while (i < query.Count)
            {
                int end = ItemEnd(query, i);
                Token last = query[end - 1];
                names.Add(last.Text);
                if (end >= query.Count || !query[end].IsSym(",")) break;
                i = end + 1;
            }
            return names;
        }

        #endregion

        #region Tokens

        static Token W(string s) { return new Token(Tok.Word, s); }
        static Token Sym(string s) { return new Token(Tok.Symbol, s); }
        static bool Next(List<Token> t, int i, string sym) { return i + 1 < t.Count && t[i + 1].IsSym(sym); }

        static int Close(List<Token> t, int open)
        {
            int depth = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (t[i].IsSym("(")) depth++;
                else if (t[i].IsSym(")") && --depth == 0) return i;
            }
            return t.Count - 1;
        }

        static int Depth(List<Token> t, int at)
        {
            int depth = 0;
            for (int i = 0; i < at; i++)
            {
                if (t[i].IsSym("(")) depth++;
                else if (t[i].IsSym(")")) depth--;
            }
            return depth;
        }

        /// <summary>Splits tokens between from and to (both excluded) at commas of depth 0.</summary>
        static List<List<Token>> Args(List<Token> t, int from, int to)
        {
            var res = new List<List<Token>> { new List<Token>() };
            int depth = 0;
            for (int i = from + 1; i < to; i++)
            {
                if (t[i].IsSym("(")) depth++;
                if (t[i].IsSym(")")) depth--;
                if (depth == 0 && t[i].IsSym(",")) { res.Add(new List<Token>()); continue; }
                res[res.Count - 1].Add(t[i]);
            }
            if (res[res.Count - 1].Count == 0 && res.Count > 1) res.RemoveAt(res.Count - 1);
            if (res.Count == 1 && res[0].Count == 0) res.Clear();
            return res;
        }

        /// <summary>Where the statement that goes on from i ends: the next statement's first word at depth 0.</summary>
        static int StatementEnd(List<Token> t, int i)
        {
            int depth = 0, cases = 0;
            for (; i < t.Count; i++)
            {
                Token k = t[i];
                if (k.IsSym("(")) depth++;
                else if (k.IsSym(")")) depth--;
                else if (depth == 0)
                {
                    if (k.IsSym(";")) return i;
                    if (k.Is("CASE")) cases++;
                    else if (k.Is("END") && cases > 0) cases--;
                    else if (k.Kind == Tok.Word && cases == 0 && Starters.Contains(k.Upper)
                             && !(k.Is("SELECT") && i > 0 && (t[i - 1].Is("UNION") || t[i - 1].Is("ALL") || t[i - 1].Is("AS") || t[i - 1].Is("FOR"))))
                        return i;
                }
            }
            return i;
        }

        static int IndexOfWord(List<Token> t, string word, int from)
        {
            for (int i = from; i < t.Count; i++) if (t[i].Is(word)) return i;
            return -1;
        }

        #endregion
    }
}
