// Stand-in for Microsoft SQL Server: the catalog (sysdatabases, sys.tables, sysobjects,
// INFORMATION_SCHEMA, sp_columns, sp_pkeys, sp_tables, sp_databases, sp_statistics, sp_help)
// answered from SQLite's own catalog, and the seed scripts run into new databases.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    static class Catalog
    {
        const string Objects = "main.sqlite_master WHERE name NOT LIKE 'sqlite_%'";
        /// <summary>
        /// Indexes come out as objects of type 'IX' and triggers as 'TR'. SQL Server keeps indexes
        /// out of sysobjects and sys.objects.
        /// </summary>
        const string XType = "CASE type WHEN 'table' THEN 'U' WHEN 'view' THEN 'V' WHEN 'index' THEN 'IX' ELSE 'TR' END";

        public static void CreateViews(SqliteConnection c)
        {
            string db = Path.GetFileNameWithoutExtension(c.DataSource).Replace("'", "''");
            // Every database has only the schema dbo here, where SQL Server's sys.schemas also
            // lists sys, guest, INFORMATION_SCHEMA and the role schemas. info_columns gives
            // DATA_TYPE as the lowered declared type with its length (nvarchar(50), where SQL
            // Server gives nvarchar) and lacks SQL Server's length, precision and collation
            // columns.
            Exec(c,
                "CREATE TEMP TABLE IF NOT EXISTS sysdatabases(name TEXT, dbid INTEGER, crdate TEXT, filename TEXT);" +
                "CREATE TEMP VIEW IF NOT EXISTS sys_databases AS SELECT name, dbid AS database_id, crdate AS create_date FROM temp.sysdatabases;" +
                "CREATE TEMP VIEW IF NOT EXISTS sys_schemas AS SELECT 1 AS schema_id, 'dbo' AS name, 1 AS principal_id;" +
                "CREATE TEMP VIEW IF NOT EXISTS sys_tables AS SELECT name, rowid AS object_id, 1 AS schema_id, 'U' AS type, 'USER_TABLE' AS type_desc FROM " + Objects + " AND type = 'table';" +
                "CREATE TEMP VIEW IF NOT EXISTS sys_views AS SELECT name, rowid AS object_id, 1 AS schema_id, 'V' AS type FROM " + Objects + " AND type = 'view';" +
                "CREATE TEMP VIEW IF NOT EXISTS sys_objects AS SELECT name, rowid AS object_id, 1 AS schema_id, " + XType + " AS type FROM " + Objects + ";" +
                "CREATE TEMP VIEW IF NOT EXISTS sysobjects AS SELECT name, rowid AS id, " + XType + " AS xtype, " + XType + " AS type, 1 AS uid FROM " + Objects + ";" +
                "CREATE TEMP VIEW IF NOT EXISTS sys_columns AS SELECT p.name AS name, m.rowid AS object_id, p.cid + 1 AS column_id, p.\"notnull\" = 0 AS is_nullable FROM main.sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type IN ('table', 'view');" +
                "CREATE TEMP VIEW IF NOT EXISTS info_tables AS SELECT '" + db + "' AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME, CASE type WHEN 'view' THEN 'VIEW' ELSE 'BASE TABLE' END AS TABLE_TYPE FROM " + Objects + " AND type IN ('table', 'view');" +
                "CREATE TEMP VIEW IF NOT EXISTS info_columns AS SELECT '" + db + "' AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, m.name AS TABLE_NAME, p.name AS COLUMN_NAME, p.cid + 1 AS ORDINAL_POSITION, p.dflt_value AS COLUMN_DEFAULT, CASE p.\"notnull\" WHEN 1 THEN 'NO' ELSE 'YES' END AS IS_NULLABLE, lower(p.type) AS DATA_TYPE FROM main.sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type IN ('table', 'view');");
        }

        static void Exec(SqliteConnection c, string sql, params object[] args)
        {
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = sql;
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                cmd.ExecuteNonQuery();
            }
        }

        public static bool IsMasterView(string name)
        {
            return string.Equals(name, "sysdatabases", StringComparison.OrdinalIgnoreCase);
        }

        public static void RefreshDatabases(Session s)
        {
            Exec(s.Connection, "DELETE FROM temp.sysdatabases");
            int id = 1;
            // dbid counts from 1 in the order Databases() yields. SQL Server keeps each database's
            // id fixed.
            foreach (string name in s.Databases())
                Exec(s.Connection, "INSERT INTO temp.sysdatabases VALUES (@p0, @p1, @p2, @p3)", name, id++,
                    File.GetCreationTime(s.PathOf(name)).ToString(Values.DateFormat), s.PathOf(name));
        }

        public static void Attach(Session s, string database)
        {
            using (var cmd = s.Connection.CreateCommand())
            {
                cmd.CommandText = "SELECT count(*) FROM pragma_database_list WHERE name = @p0 COLLATE NOCASE";
                cmd.Parameters.AddWithValue("@p0", database);
                if ((long)cmd.ExecuteScalar() > 0) return;
            }
            string path = s.PathOf(database);
            if (!File.Exists(path)) throw new SqlError(911, "Database '" + database + "' does not exist. Make sure that the name is entered correctly.");
            Exec(s.Connection, "ATTACH DATABASE @p0 AS \"" + database.Replace("\"", "\"\"") + "\"", path);
        }

        /// <summary>Creates each database that has a seed script (seed/NAME.sql beside the program, or beside a test run) and no file yet.</summary>
        public static void Seed(string folder)
        {
            string seeds = Path.Combine(Path.GetDirectoryName(typeof(Catalog).Assembly.Location), "seed");
            if (!Directory.Exists(seeds)) seeds = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed");
            if (!Directory.Exists(seeds)) return;
            foreach (string script in Directory.GetFiles(seeds, "*.sql"))
            {
                string path = Path.Combine(folder, Path.GetFileNameWithoutExtension(script) + ".db");
                if (File.Exists(path)) continue;
                using (var c = Session.OpenFile(path))
                    Exec(c, File.ReadAllText(script));
            }
        }

        static object Arg(List<KeyValuePair<string, object>> args, string name, int position)
        {
            foreach (var a in args)
                if (a.Key != null && string.Equals(a.Key.TrimStart('@'), name, StringComparison.OrdinalIgnoreCase)) return a.Value;
            if (position < args.Count && args[position].Key == null) return args[position].Value;
            return null;
        }

        static ResultSet Result(params object[] cols)
        {
            var rs = new ResultSet();
            for (int i = 0; i < cols.Length; i += 2) rs.Columns.Add(new Column((string)cols[i], (ColType)cols[i + 1]));
            return rs;
        }

        static List<string> Tables(Session s, string pattern, bool views)
        {
            var res = new List<string>();
            using (var cmd = s.Connection.CreateCommand())
            {
                cmd.CommandText = "SELECT name FROM main.sqlite_master WHERE type IN ('table'" + (views ? ", 'view'" : "") + ") AND name NOT LIKE 'sqlite_%' AND name LIKE @p ORDER BY name";
                cmd.Parameters.AddWithValue("@p", pattern ?? "%");
                using (var r = cmd.ExecuteReader()) while (r.Read()) res.Add(r.GetString(0));
            }
            return res;
        }

        class ColumnInfo { public string Name, Type; public bool NotNull, Computed; public object Default; public int Pk; public int Ordinal; }

        static List<ColumnInfo> Columns(Session s, string table)
        {
            var res = new List<ColumnInfo>();
            using (var cmd = s.Connection.CreateCommand())
            {
                // table_xinfo also lists generated (computed) columns: hidden 2 or 3; 1 is a virtual table's hidden column
                cmd.CommandText = "SELECT cid, name, type, \"notnull\", dflt_value, pk, hidden FROM pragma_table_xinfo(@p) WHERE hidden <> 1";
                cmd.Parameters.AddWithValue("@p", table);
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                        res.Add(new ColumnInfo { Ordinal = r.GetInt32(0) + 1, Name = r.GetString(1), Type = r.GetString(2), NotNull = r.GetInt64(3) != 0 || r.GetInt32(5) > 0, Default = r.GetValue(4), Pk = r.GetInt32(5), Computed = r.GetInt64(6) > 1 });
            }
            return res;
        }

        static bool Autoincrement(Session s, string table)
        {
            using (var cmd = s.Connection.CreateCommand())
            {
                cmd.CommandText = "SELECT sql FROM main.sqlite_master WHERE name = @p";
                cmd.Parameters.AddWithValue("@p", table);
                return Convert.ToString(cmd.ExecuteScalar()).IndexOf("AUTOINCREMENT", StringComparison.OrdinalIgnoreCase) >= 0;
            }
        }

        /// <summary>ODBC type code, precision and length of a declared type, as sp_columns reports them.</summary>
        static void Odbc(string declared, out short code, out string name, out int precision, out int length, out short? scale)
        {
            string d = declared.ToLowerInvariant().Trim();
            int size = -1;
            int p = d.IndexOf('(');
            if (p >= 0)
            {
                string inner = d.Substring(p + 1).TrimEnd(')').Split(',')[0].Trim();
                size = inner == "max" ? 0 : int.TryParse(inner, out int v) ? v : -1;
                d = d.Substring(0, p).Trim();
            }
            scale = null;
            name = d;
            switch (d)
            {
                case "int": case "integer": code = 4; precision = 10; length = 4; scale = 0; name = "int"; break;
                case "bigint": code = -5; precision = 19; length = 8; scale = 0; break;
                case "smallint": code = 5; precision = 5; length = 2; scale = 0; break;
                case "tinyint": code = -6; precision = 3; length = 1; scale = 0; break;
                case "bit": code = -7; precision = 1; length = 1; scale = 0; break;
                case "float": case "double": code = 6; precision = 15; length = 8; name = "float"; break;
                case "real": code = 7; precision = 7; length = 4; break;
                // Scale is always 0 because only the first number in the parentheses is read,
                // where SQL Server reports the declared scale: decimal(10,2) gives precision 10,
                // length 12, scale 0.
                case "decimal": code = 3; precision = size > 0 ? size : 18; length = precision + 2; scale = 0; break;
                case "numeric": code = 2; precision = size > 0 ? size : 18; length = precision + 2; scale = 0; break;
                case "money": code = 3; precision = 19; length = 21; scale = 4; break;
                case "datetime": code = 11; precision = 23; length = 16; scale = 3; break;
                case "smalldatetime": code = 11; precision = 16; length = 16; scale = 0; break;
                case "date": code = -9; precision = 10; length = 20; break;
                case "uniqueidentifier": code = -11; precision = 36; length = 16; break;
                case "char": code = 1; precision = length = size > 0 ? size : 1; break;
                case "varchar": code = 12; precision = length = size > 0 ? size : size == 0 ? int.MaxValue : 1; break;
                case "nchar": code = -8; precision = size > 0 ? size : 1; length = precision * 2; break;
                case "nvarchar": case "sysname": code = -9; precision = size > 0 ? size : size == 0 ? 1073741823 : d == "sysname" ? 128 : 1; length = precision * 2; break;
                case "text": code = -1; precision = length = int.MaxValue; break;
                case "ntext": code = -10; precision = 1073741823; length = int.MaxValue; break;
                case "binary": code = -2; precision = length = size > 0 ? size : 1; break;
                case "varbinary": code = -3; precision = length = size > 0 ? size : int.MaxValue; break;
                case "image": case "blob": code = -4; precision = length = int.MaxValue; name = "image"; break;
                case "sql_variant": code = -150; precision = length = 8000; break;
                default: code = -9; precision = 4000; length = 8000; name = "nvarchar"; break;
            }
        }

        public static ResultSet Procedure(Session s, string name, List<KeyValuePair<string, object>> args)
        {
            switch (name)
            {
                case "sp_columns":
                    {
                        var rs = Result("TABLE_QUALIFIER", ColType.NVarChar, "TABLE_OWNER", ColType.NVarChar, "TABLE_NAME", ColType.NVarChar,
                            "COLUMN_NAME", ColType.NVarChar, "DATA_TYPE", ColType.SmallInt, "TYPE_NAME", ColType.NVarChar, "PRECISION", ColType.Int,
                            "LENGTH", ColType.Int, "SCALE", ColType.SmallInt, "RADIX", ColType.SmallInt, "NULLABLE", ColType.SmallInt,
                            "REMARKS", ColType.NVarChar, "COLUMN_DEF", ColType.NVarChar, "SQL_DATA_TYPE", ColType.SmallInt, "SQL_DATETIME_SUB", ColType.SmallInt,
                            "CHAR_OCTET_LENGTH", ColType.Int, "ORDINAL_POSITION", ColType.Int, "IS_NULLABLE", ColType.NVarChar, "SS_DATA_TYPE", ColType.TinyInt);
                        string colPattern = Convert.ToString(Arg(args, "column_name", 3) ?? "%");
                        foreach (string table in Tables(s, Convert.ToString(Arg(args, "table_name", 0)), true))
                        {
                            bool auto = Autoincrement(s, table);
                            foreach (var c in Columns(s, table))
                            {
                                if (!Like(c.Name, colPattern)) continue;
                                Odbc(c.Type, out short code, out string typeName, out int precision, out int length, out short? scale);
                                if (auto && c.Pk > 0) typeName += " identity";
                                bool numeric = code >= 2 && code <= 8 || code == -5 || code == -6 || code == -7;
                                bool dt = code == 11;
                                // SS_DATA_TYPE is always 0 here, where SQL Server gives the type's
                                // own code.
                                rs.Rows.Add(new object[] { s.Database, "dbo", table, c.Name, code, typeName, precision, length, scale, numeric ? (short?)10 : null,
                                    (short)(c.NotNull ? 0 : 1), null, c.Default is DBNull ? null : Convert.ToString(c.Default), dt ? (short)9 : code,
                                    dt ? (short?)3 : null, code == 1 || code == 12 || code == -1 || code == -8 || code == -9 || code == -10 || code == -2 || code == -3 ? (int?)length : null,
                                    c.Ordinal, c.NotNull ? "NO" : "YES", (byte)0 });
                            }
                        }
                        return rs;
                    }
                case "sp_pkeys":
                    {
                        var rs = Result("TABLE_QUALIFIER", ColType.NVarChar, "TABLE_OWNER", ColType.NVarChar, "TABLE_NAME", ColType.NVarChar,
                            "COLUMN_NAME", ColType.NVarChar, "KEY_SEQ", ColType.SmallInt, "PK_NAME", ColType.NVarChar);
                        // PK_NAME is always PK_ plus the table name, not the constraint's own name
                        // as in SQL Server.
                        foreach (string table in Tables(s, Convert.ToString(Arg(args, "table_name", 0)), false))
                            foreach (var c in Columns(s, table).Where(c => c.Pk > 0).OrderBy(c => c.Pk))
                                rs.Rows.Add(new object[] { s.Database, "dbo", table, c.Name, (short)c.Pk, "PK_" + table });
                        return rs;
                    }
                case "sp_statistics":
                    {
                        // Unlike SQL Server, there are no CARDINALITY, PAGES or FILTER_CONDITION
                        // columns and no leading table row of TYPE 0.
                        var rs = Result("TABLE_QUALIFIER", ColType.NVarChar, "TABLE_OWNER", ColType.NVarChar, "TABLE_NAME", ColType.NVarChar,
                            "NON_UNIQUE", ColType.SmallInt, "INDEX_QUALIFIER", ColType.NVarChar, "INDEX_NAME", ColType.NVarChar, "TYPE", ColType.SmallInt,
                            "SEQ_IN_INDEX", ColType.SmallInt, "COLUMN_NAME", ColType.NVarChar, "COLLATION", ColType.NVarChar);
                        foreach (string table in Tables(s, Convert.ToString(Arg(args, "table_name", 0)), false))
                        {
                            var pk = Columns(s, table).Where(c => c.Pk > 0).OrderBy(c => c.Pk).ToList();
                            foreach (var c in pk) rs.Rows.Add(new object[] { s.Database, "dbo", table, (short)0, table, "PK_" + table, (short)1, (short)c.Pk, c.Name, "A" });
                            using (var cmd = s.Connection.CreateCommand())
                            {
                                // Only CREATE INDEX indexes are listed, so the indexes behind
                                // UNIQUE constraints are missing, which SQL Server would list.
                                cmd.CommandText = "SELECT l.name, l.\"unique\", i.seqno, i.name FROM pragma_index_list(@p) l JOIN pragma_index_info(l.name) i WHERE l.origin = 'c' ORDER BY l.name, i.seqno";
                                cmd.Parameters.AddWithValue("@p", table);
                                using (var r = cmd.ExecuteReader())
                                    while (r.Read())
                                        rs.Rows.Add(new object[] { s.Database, "dbo", table, (short)(r.GetInt64(1) != 0 ? 0 : 1), table, r.GetString(0), (short)3, (short)(r.GetInt32(2) + 1), r.GetString(3), "A" });
                            }
                        }
                        return rs;
                    }
                case "sp_tables":
                    {
                        var rs = Result("TABLE_QUALIFIER", ColType.NVarChar, "TABLE_OWNER", ColType.NVarChar, "TABLE_NAME", ColType.NVarChar,
                            "TABLE_TYPE", ColType.NVarChar, "REMARKS", ColType.NVarChar);
                        using (var cmd = s.Connection.CreateCommand())
                        {
                            cmd.CommandText = "SELECT name, type FROM main.sqlite_master WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite_%' AND name LIKE @p ORDER BY name";
                            cmd.Parameters.AddWithValue("@p", Convert.ToString(Arg(args, "table_name", 0) ?? "%"));
                            using (var r = cmd.ExecuteReader())
                                while (r.Read()) rs.Rows.Add(new object[] { s.Database, "dbo", r.GetString(0), r.GetString(1) == "view" ? "VIEW" : "TABLE", null });
                        }
                        return rs;
                    }
                case "sp_databases":
                    {
                        var rs = Result("DATABASE_NAME", ColType.NVarChar, "DATABASE_SIZE", ColType.Int, "REMARKS", ColType.NVarChar);
                        foreach (string db in s.Databases())
                        {
                            string path = s.PathOf(db);
                            rs.Rows.Add(new object[] { db, File.Exists(path) ? (int)(new FileInfo(path).Length / 1024) : 0, null });
                        }
                        return rs;
                    }
                case "sp_help":
                    {
                        string obj = Convert.ToString(Arg(args, "objname", 0));
                        string bare = obj.Substring(obj.LastIndexOf('.') + 1).Trim('[', ']');
                        if (string.IsNullOrEmpty(obj))
                        {
                            var all = Result("Name", ColType.NVarChar, "Owner", ColType.NVarChar, "Object_type", ColType.NVarChar);
                            // Views are labelled user table too, where SQL Server's sp_help lists
                            // every object with its own type.
                            foreach (string t in Tables(s, "%", true)) all.Rows.Add(new object[] { t, "dbo", "user table" });
                            return all;
                        }
                        if (Tables(s, bare, true).Count == 0)
                            throw new SqlError(15009, "The object '" + obj + "' does not exist in database '" + s.Database + "' or is invalid for this operation.");
                        // the object first, then its columns, as SQL Server sends them
                        var info = Result("Name", ColType.NVarChar, "Owner", ColType.NVarChar, "Type", ColType.NVarChar);
                        info.Rows.Add(new object[] { bare, "dbo", Tables(s, bare, false).Count > 0 ? "user table" : "view" });
                        // Only these two result sets come back. SQL Server's sp_help also adds a
                        // creation time to the first set, Prec, Scale and Collation to the column
                        // set, and identity, index and constraint sets.
                        var rs = info.Next = Result("Column_name", ColType.NVarChar, "Type", ColType.NVarChar, "Computed", ColType.NVarChar, "Length", ColType.Int, "Nullable", ColType.NVarChar);
                        foreach (var c in Columns(s, bare))
                        {
                            Odbc(c.Type, out short code, out string typeName, out int precision, out int length, out short? scale);
                            rs.Rows.Add(new object[] { c.Name, typeName, c.Computed ? "yes" : "no", length, c.NotNull ? "no" : "yes" });
                        }
                        return info;
                    }
                default:
                    throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
            }
        }

        static bool Like(string value, string pattern)
        {
            // Only % and _ act as wildcards and case is always ignored. SQL Server's LIKE also
            // takes [ ] ranges and follows the collation.
            var rx = "^" + System.Text.RegularExpressions.Regex.Escape(pattern).Replace("%", ".*").Replace("_", ".") + "$";
            return System.Text.RegularExpressions.Regex.IsMatch(value, rx, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
    }
}
