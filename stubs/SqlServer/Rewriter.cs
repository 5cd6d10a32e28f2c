// Stand-in for Microsoft SQL Server: rewrites the T-SQL the project sends into SQLite's spelling
// (TOP, N'', [names], db.dbo. prefixes, @@ROWCOUNT, SCOPE_IDENTITY, SERVERPROPERTY, CONVERT, IDENTITY, TEXTPTR, ...).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SqlServer
{
    static class Rewriter
    {
        static Token W(string s) { return new Token(Tok.Word, s); }
        static Token S(string s) { return new Token(Tok.String, s); }
        static Token Sym(string s) { return new Token(Tok.Symbol, s); }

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

        static bool Next(List<Token> t, int i, string sym) { return i + 1 < t.Count && t[i + 1].IsSym(sym); }

        public static string Rewrite(Session s, List<Token> input, HashSet<string> usedVars)
        {
            var t = new List<Token>(input);
            bool create = t.Count > 0 && (t[0].Is("CREATE") || t[0].Is("ALTER"));
            bool identity = false;
            for (int i = 0; i < t.Count; i++)
            {
                Token k = t[i];
                string u = k.Upper;
                if (k.Kind == Tok.Word && k.Text.StartsWith("@@"))
                {
                    switch (u)
                    {
                        case "@@ROWCOUNT": t[i] = new Token(Tok.Number, s.LastRowCount.ToString(CultureInfo.InvariantCulture)); break;
                        case "@@IDENTITY": t[i] = W("last_insert_rowid()"); break;
                        case "@@VERSION": t[i] = S("Microsoft SQL Server stand-in on SQLite " + s.Connection.ServerVersion); break;
                        case "@@SERVERNAME": t[i] = S(Environment.MachineName); break;
                        // @@TRANCOUNT is only ever 1 or 0 here, unlike SQL Server, where it counts
                        // nested BEGIN TRANSACTION levels.
                        case "@@TRANCOUNT": t[i] = new Token(Tok.Number, s.Connection.AutoCommitOff() ? "1" : "0"); break;
                        // Any other @@ name becomes 0, where SQL Server rejects an undeclared
                        // variable.
                        default: t[i] = new Token(Tok.Number, "0"); break;
                    }
                    continue;
                }
                // T-SQL joins strings with +: next to a string literal it becomes SQLite's ||
                if (k.IsSym("+") && ((i > 0 && t[i - 1].Kind == Tok.String) || (i + 1 < t.Count && t[i + 1].Kind == Tok.String)))
                {
                    t[i] = Sym("||");
                    continue;
                }
                if (k.Kind == Tok.Word && k.Text.StartsWith("@")) { usedVars.Add(k.Text); continue; }
                if (k.Kind == Tok.Word && k.Text.StartsWith("#")) { t[i] = new Token(Tok.Quoted, k.Text); continue; }
                if (create)
                {
                    if ((u == "NVARCHAR" || u == "VARCHAR" || u == "VARBINARY") && i + 3 < t.Count && t[i + 1].IsSym("(") && t[i + 2].Is("MAX"))
                    {
                        t.RemoveRange(i + 1, 3);
                        continue;
                    }
                    if (u == "CLUSTERED" || u == "NONCLUSTERED") { t.RemoveAt(i--); continue; }
                    if (k.IsSym(",") && i + 1 < t.Count && t[i + 1].IsSym(")")) { t.RemoveAt(i--); continue; }
                    if (u == "ON" && i + 1 < t.Count && (t[i + 1].Is("PRIMARY") || (t[i + 1].Kind == Tok.Quoted && t[i + 1].Text.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase)))
                        && !(i + 2 < t.Count && t[i + 2].Is("KEY")))
                    {
                        t.RemoveRange(i, 2); i--; continue;
                    }
                    if (u == "TEXTIMAGE_ON") { t.RemoveRange(i, 2); i--; continue; }
                    if (u == "WITH" && Next(t, i, "(")) { t.RemoveRange(i, Close(t, i + 1) - i + 1); i--; continue; }
                    if (u == "NOT" && i + 2 < t.Count && t[i + 1].Is("FOR") && t[i + 2].Is("REPLICATION")) { t.RemoveRange(i, 3); i--; continue; }
                    if (u == "IDENTITY")
                    {
                        // The seed and increment of IDENTITY(seed, increment) are dropped, so keys
                        // start and step as SQLite's AUTOINCREMENT does, unlike SQL Server, which
                        // honours them.
                        int end = Next(t, i, "(") ? Close(t, i + 1) : i;
                        t.RemoveRange(i, end - i + 1);
                        t.InsertRange(i, new[] { W("PRIMARY"), W("KEY"), W("AUTOINCREMENT") });
                        if (i > 0 && (t[i - 1].Upper != null || t[i - 1].Kind == Tok.Quoted)) t[i - 1] = W("INTEGER");
                        identity = true;
                        i += 2;
                        continue;
                    }
                    if (identity && u == "PRIMARY" && i + 1 < t.Count && t[i + 1].Is("KEY") && !(i + 2 < t.Count && t[i + 2].Is("AUTOINCREMENT")))
                    {
                        // the IDENTITY column already is the key: drop the second PRIMARY KEY
                        int from = i, to = i + 1;
                        if (from >= 2 && t[from - 2].Is("CONSTRAINT")) from -= 2;
                        if (from >= 1 && t[from - 1].IsSym(",")) from--;
                        while (to + 1 < t.Count && (t[to + 1].Is("CLUSTERED") || t[to + 1].Is("NONCLUSTERED"))) to++;
                        if (Next(t, to, "(")) to = Close(t, to + 1);
                        t.RemoveRange(from, to - from + 1);
                        i = from - 1;
                        continue;
                    }
                }
                if (k.Kind == Tok.Word && Next(t, i, "("))
                {
                    int close = Close(t, i + 1);
                    switch (u)
                    {
                        case "ISNULL": t[i] = W("IFNULL"); break;
                        // Only the two-argument form becomes instr. A CHARINDEX with a start
                        // position is left as written, whereas SQL Server accepts it.
                        case "CHARINDEX":
                            {
                                var args = SplitArgs(t, i + 1, close);
                                if (args.Count == 2)
                                {
                                    var repl = new List<Token> { W("instr"), Sym("(") };
                                    repl.AddRange(args[1]);
                                    repl.Add(Sym(","));
                                    repl.AddRange(args[0]);
                                    repl.Add(Sym(")"));
                                    t.RemoveRange(i, close - i + 1);
                                    t.InsertRange(i, repl);
                                }
                                break;
                            }
                        // SQLite's LENGTH counts trailing spaces, unlike SQL Server's LEN, which
                        // ignores them.
                        case "LEN": t[i] = W("LENGTH"); break;
                        case "TEXTPTR":
                            {
                                // a text pointer is the row's rowid (NULL while the column is NULL); WRITETEXT (Session) writes through it
                                var col = t.GetRange(i + 2, close - i - 2);
                                t.RemoveRange(i, close - i + 1);
                                var repl = new List<Token> { Sym("("), W("CASE"), W("WHEN") };
                                repl.AddRange(col);
                                repl.AddRange(new[] { W("IS"), W("NULL"), W("THEN"), W("NULL"), W("ELSE"), W("rowid"), W("END"), Sym(")") });
                                t.InsertRange(i, repl);
                                break;
                            }
                        // SCOPE_IDENTITY and @@IDENTITY both become the connection's last inserted
                        // rowid, so SCOPE_IDENTITY here also reflects rows inserted by triggers,
                        // unlike SQL Server, which limits it to the current scope.
                        case "SCOPE_IDENTITY": t[i] = W("last_insert_rowid"); break;
                        case "GETDATE":
                        case "CURRENT_TIMESTAMP":
                        case "SYSDATETIME":
                            t.RemoveRange(i, close - i + 1);
                            t.InsertRange(i, new[] { W("strftime"), Sym("("), S("%Y-%m-%d %H:%M:%f"), Sym(","), S("now"), Sym(","), S("localtime"), Sym(")") });
                            break;
                        case "GETUTCDATE":
                            t.RemoveRange(i, close - i + 1);
                            t.InsertRange(i, new[] { W("strftime"), Sym("("), S("%Y-%m-%d %H:%M:%f"), Sym(","), S("now"), Sym(")") });
                            break;
                        case "DB_NAME":
                            t.RemoveRange(i, close - i + 1);
                            t.Insert(i, S(s.Database));
                            break;
                        case "SERVERPROPERTY":
                            {
                                // Known properties give fixed strings, and an unknown property
                                // gives an empty string, unlike SQL Server, which reports the real
                                // server's values and gives NULL for an unknown name.
                                string prop = close - i == 3 ? t[i + 2].Text.ToLowerInvariant() : "";
                                t.RemoveRange(i, close - i + 1);
                                t.Insert(i, S(prop == "productversion" ? "11.0.0.0" : prop == "edition" ? "Stand-in Edition" : prop == "productlevel" ? "RTM"
                                    : prop == "servername" || prop == "machinename" ? Environment.MachineName : prop == "iscaseinsensitive" || prop == "collation" ? "Latin1_General_CI_AS" : ""));
                                break;
                            }
                        case "OBJECT_ID":
                            {
                                var arg = t.GetRange(i + 2, close - i - 2);
                                t.RemoveRange(i, close - i + 1);
                                // The result is the object's rowid in sqlite_master, not a SQL
                                // Server object id.
                                var repl = new List<Token> { Sym("("), W("SELECT"), W("rowid"), W("FROM"), W("sqlite_master"), W("WHERE"), W("lower"), Sym("("), W("name"), Sym(")"), Sym("="), W("lower"), Sym("("), W("replace"), Sym("("), W("replace"), Sym("("), W("replace"), Sym("(") };
                                repl.AddRange(arg);
                                repl.AddRange(new[] { Sym(","), S("dbo."), Sym(","), S(""), Sym(")"), Sym(","), S("["), Sym(","), S(""), Sym(")"), Sym(","), S("]"), Sym(","), S(""), Sym(")"), Sym(")"), Sym(")") });
                                t.InsertRange(i, repl);
                                break;
                            }
                        case "CONVERT":
                            {
                                // A third CONVERT argument, the style, is dropped, so dates and
                                // numbers are not formatted by style as they are in SQL Server.
                                var args = SplitArgs(t, i + 1, close);
                                if (args.Count >= 2)
                                {
                                    var repl = new List<Token> { W("CAST"), Sym("(") };
                                    repl.AddRange(args[1]);
                                    repl.Add(W("AS"));
                                    repl.AddRange(CastType(args[0]));
                                    repl.Add(Sym(")"));
                                    t.RemoveRange(i, close - i + 1);
                                    t.InsertRange(i, repl);
                                }
                                break;
                            }
                        case "CAST":
                            {
                                int asAt = -1, depth = 0;
                                for (int j = i + 1; j < close; j++)
                                {
                                    if (t[j].IsSym("(")) depth++;
                                    if (t[j].IsSym(")")) depth--;
                                    if (depth == 1 && t[j].Is("AS")) asAt = j;
                                }
                                if (asAt > 0)
                                {
                                    var type = CastType(t.GetRange(asAt + 1, close - asAt - 1));
                                    t.RemoveRange(asAt + 1, close - asAt - 1);
                                    t.InsertRange(asAt + 1, type);
                                }
                                break;
                            }
                    }
                    continue;
                }
                // TOP n after SELECT [DISTINCT|ALL]: moved to a LIMIT at the end of that SELECT
                if (u == "TOP" && i > 0 && (t[i - 1].Is("SELECT") || ((t[i - 1].Is("DISTINCT") || t[i - 1].Is("ALL")) && i > 1 && t[i - 2].Is("SELECT"))))
                {
                    List<Token> n;
                    int endTop;
                    if (Next(t, i, "(")) { endTop = Close(t, i + 1); n = t.GetRange(i + 1, endTop - i); }
                    else { endTop = i + 1; n = new List<Token> { t[i + 1] }; }
                    // PERCENT is dropped, so TOP 10 PERCENT returns at most 10 rows, unlike SQL
                    // Server, which returns that share of the rows.
                    if (endTop + 1 < t.Count && t[endTop + 1].Is("PERCENT")) endTop++;
                    t.RemoveRange(i, endTop - i + 1);
                    int depth = 0, at = t.Count;
                    for (int j = i; j < t.Count; j++)
                    {
                        if (t[j].IsSym("(")) depth++;
                        if (t[j].IsSym(")") && --depth < 0) { at = j; break; }
                    }
                    var lim = new List<Token> { W("LIMIT") };
                    lim.AddRange(n);
                    t.InsertRange(at, lim);
                    i--;
                    continue;
                }
                // table hints
                if ((u == "WITH" && Next(t, i, "(") && i + 2 < t.Count && t[i + 2].Is("NOLOCK")) )
                {
                    t.RemoveRange(i, Close(t, i + 1) - i + 1);
                    i--;
                    continue;
                }
                if (k.IsSym("(") && i + 2 < t.Count && (t[i + 1].Is("NOLOCK") || t[i + 1].Is("UPDLOCK")) && t[i + 2].IsSym(")"))
                {
                    t.RemoveRange(i, 3);
                    i--;
                    continue;
                }
                // db.schema.object, db..object, dbo.object, sys.view
                if ((k.Kind == Tok.Word || k.Kind == Tok.Quoted) && (i == 0 || !t[i - 1].IsSym(".")) && Next(t, i, "."))
                {
                    var parts = new List<string> { k.Text };
                    int j = i + 1;
                    while (j < t.Count && t[j].IsSym("."))
                    {
                        if (j + 1 < t.Count && (t[j + 1].Kind == Tok.Word || t[j + 1].Kind == Tok.Quoted)) { parts.Add(t[j + 1].Text); j += 2; }
                        else if (j + 1 < t.Count && t[j + 1].IsSym(".")) { parts.Add(""); j += 1; }
                        else break;
                    }
                    List<Token> repl = null;
                    if (parts.Count == 3 && Qualified(parts[0], parts[1]) != null && parts[0].Length > 0 && parts[1].Length > 0)
                    {
                        // schema.object.column
                        repl = Qualified(parts[0], parts[1]);
                        repl.Add(Sym("."));
                        repl.Add(new Token(Tok.Quoted, parts[2]));
                    }
                    else if (parts.Count == 3)
                    {
                        string obj = parts[2];
                        if (string.Equals(parts[0], "master", StringComparison.OrdinalIgnoreCase) && Catalog.IsMasterView(obj)) repl = new List<Token> { W(obj) };
                        else if (string.Equals(parts[0], s.Database, StringComparison.OrdinalIgnoreCase)) repl = Qualified(parts[1], obj);
                        else
                        {
                            Catalog.Attach(s, parts[0]);
                            repl = new List<Token> { new Token(Tok.Quoted, parts[0]), Sym("."), new Token(Tok.Quoted, obj) };
                        }
                    }
                    else if (parts.Count == 2) repl = Qualified(parts[0], parts[1]);
                    if (repl != null)
                    {
                        t.RemoveRange(i, j - i);
                        t.InsertRange(i, repl);
                        i += repl.Count - 1;
                    }
                    continue;
                }
            }
            return Lexer.Join(t, 0, t.Count);
        }

        static List<Token> Qualified(string schema, string obj)
        {
            string sc = schema.ToLowerInvariant();
            if (sc == "dbo" || sc == "") return new List<Token> { new Token(Tok.Quoted, obj) };
            if (sc == "sys" || sc == "information_schema") return new List<Token> { W((sc == "sys" ? "sys_" : "info_") + obj.ToLowerInvariant()) };
            return null;
        }

        static List<List<Token>> SplitArgs(List<Token> t, int open, int close)
        {
            var res = new List<List<Token>>();
            var cur = new List<Token>();
            int depth = 0;
            for (int i = open + 1; i < close; i++)
            {
                if (t[i].IsSym("(")) depth++;
                if (t[i].IsSym(")")) depth--;
                if (depth == 0 && t[i].IsSym(",")) { res.Add(cur); cur = new List<Token>(); continue; }
                cur.Add(t[i]);
            }
            res.Add(cur);
            return res;
        }

        /// <summary>A T-SQL type in CAST: types SQLite would read as numbers but that hold text become TEXT.</summary>
        static List<Token> CastType(List<Token> type)
        {
            string u = type.Count > 0 ? (type[0].Upper ?? type[0].Text.ToUpperInvariant()) : "";
            if (u.Contains("DATE") || u.Contains("TIME") || u == "UNIQUEIDENTIFIER" || u.Contains("CHAR") || u == "SYSNAME" || u.Contains("TEXT"))
                return new List<Token> { W("TEXT") };
            if (u == "BIT" || u.Contains("INT")) return new List<Token> { W("INTEGER") };
            if (u.Contains("FLOAT") || u == "REAL" || u.Contains("DECIMAL") || u.Contains("NUMERIC") || u.Contains("MONEY")) return new List<Token> { W("REAL") };
            return type;
        }
    }

    static class SqliteExtensions
    {
        /// <summary>True while an explicit transaction is open on the connection.</summary>
        public static bool AutoCommitOff(this Microsoft.Data.Sqlite.SqliteConnection c)
        {
            return SQLitePCL.raw.sqlite3_get_autocommit(c.Handle) == 0;
        }
    }
}
