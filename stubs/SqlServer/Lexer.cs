// Stand-in for Microsoft SQL Server: splits T-SQL into tokens for the statement runner (Session.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SqlServer
{
    enum Tok { Word, Quoted, String, Number, Symbol }

    class Token
    {
        public Tok Kind;
        public string Text;
        public Token(Tok kind, string text) { Kind = kind; Text = text; }
        public string Upper { get { return Kind == Tok.Word ? Text.ToUpperInvariant() : null; } }
        public bool Is(string word) { return Kind == Tok.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase); }
        public bool IsSym(string s) { return Kind == Tok.Symbol && Text == s; }
        public override string ToString() { return Text; }
    }

    static class Lexer
    {
        public static List<Token> Split(string sql)
        {
            var list = new List<Token>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? n : end + 2;
                    continue;
                }
                if ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\'') { i++; c = '\''; }
                if (c == '\'')
                {
                    var sb = new StringBuilder();
                    i++;
                    // An unclosed string literal takes the rest of the text as its value, unlike
                    // SQL Server, which rejects it with an unclosed quotation mark error.
                    while (i < n)
                    {
                        if (sql[i] == '\'')
                        {
                            if (i + 1 < n && sql[i + 1] == '\'') { sb.Append('\''); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(sql[i++]);
                    }
                    list.Add(new Token(Tok.String, sb.ToString()));
                    continue;
                }
                if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    var sb = new StringBuilder();
                    i++;
                    while (i < n)
                    {
                        if (sql[i] == close)
                        {
                            if (i + 1 < n && sql[i + 1] == close) { sb.Append(close); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(sql[i++]);
                    }
                    list.Add(new Token(Tok.Quoted, sb.ToString()));
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    int s = i;
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '.')) i++;
                    list.Add(new Token(Tok.Number, sql.Substring(s, i - s)));
                    continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '@' || c == '#')
                {
                    int s = i;
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@' || sql[i] == '#' || sql[i] == '$')) i++;
                    list.Add(new Token(Tok.Word, sql.Substring(s, i - s)));
                    continue;
                }
                if (i + 1 < n)
                {
                    string two = sql.Substring(i, 2);
                    if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "||" || two == "+=" || two == "-=")
                    {
                        list.Add(new Token(Tok.Symbol, two));
                        i += 2;
                        continue;
                    }
                }
                list.Add(new Token(Tok.Symbol, c.ToString()));
                i++;
            }
            return list;
        }

        /// <summary>Joins tokens back into SQLite text.</summary>
        public static string Join(IList<Token> toks, int from, int to)
        {
            var sb = new StringBuilder();
            for (int i = from; i < to; i++)
            {
                Token t = toks[i];
                bool glue = sb.Length == 0 || t.IsSym(".") || t.IsSym(",") || t.IsSym(")") || (i > from && (toks[i - 1].IsSym(".") || toks[i - 1].IsSym("(")));
                if (!glue) sb.Append(' ');
                switch (t.Kind)
                {
                    case Tok.String: sb.Append('\'').Append(t.Text.Replace("'", "''")).Append('\''); break;
                    case Tok.Quoted: sb.Append('"').Append(t.Text.Replace("\"", "\"\"")).Append('"'); break;
                    default: sb.Append(t.Text); break;
                }
            }
            return sb.ToString();
        }
    }

    /// <summary>Conversions between the values SQLite holds and those the client sends and reads.</summary>
    static class Values
    {
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";

        public static long ToLong(object v)
        {
            if (v is bool b) return b ? 1 : 0;
            if (v is string s)
            {
                if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out long l)) return l;
                return (long)double.Parse(s, CultureInfo.InvariantCulture);
            }
            if (v is double d) return (long)d;
            return Convert.ToInt64(v, CultureInfo.InvariantCulture);
        }

        public static DateTime? ToDateTime(object v)
        {
            if (v is DateTime dt) return dt;
            if (v is string s)
            {
                if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime r)) return r;
                return null;
            }
            if (v is double || v is long) return new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v));
            return null;
        }

        public static string ToText(object v)
        {
            if (v is DateTime dt) return dt.ToString(DateFormat, CultureInfo.InvariantCulture);
            if (v is double d) return d.ToString("R", CultureInfo.InvariantCulture);
            if (v is byte[] b) return Encoding.UTF8.GetString(b);
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        /// <summary>A client value as SQLite stores it.</summary>
        public static object ToSqlite(object v)
        {
            if (v == null) return DBNull.Value;
            if (v is DateTime dt) return dt.ToString(DateFormat, CultureInfo.InvariantCulture);
            if (v is bool b) return b ? 1L : 0L;
            if (v is Guid g) return g.ToString().ToUpperInvariant();
            if (v is decimal m) return (double)m;
            if (v is TimeSpan ts) return ts.ToString();
            if (v is float f) return (double)f;
            return v;
        }
    }
}
