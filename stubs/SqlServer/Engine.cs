// Stands in for SQL Server's query engine: catalogs are SQLite files in the data folder, T-SQL forms
// SQLite lacks are rewritten, stored procedures are SQL text kept in each catalog, and master
// answers sys.databases and CREATE/ALTER/DROP DATABASE.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public sealed class SqlError : Exception
    {
        public readonly int Number;
        public readonly byte Class;
        public string Procedure;
        public SqlError(int number, string message, byte cls = 16) : base(message) { Number = number; Class = cls; }
    }

    public enum SqlType { TinyInt, SmallInt, Int, BigInt, Bit, Real, Float, DateTime, Guid, Decimal, NVarChar, VarBinary }

    public sealed class StatementResult
    {
        public List<Column> Columns;
        public List<object[]> Rows;
        public int RecordsAffected = -1;
        public ushort CurCmd;
    }

    public sealed class Column
    {
        public string Name;
        public SqlType Type;
        public byte Precision = 38, Scale;
        public bool Max;

        private static readonly Regex DateText = new Regex(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}(\.\d+)?$");

        private static readonly (string Prefix, SqlType Type)[] Declared =
        {
            ("BIGINT", SqlType.BigInt), ("TINYINT", SqlType.TinyInt), ("SMALLINT", SqlType.SmallInt), ("INT", SqlType.Int),
            ("BIT", SqlType.Bit), ("BOOL", SqlType.Bit), ("FLOAT", SqlType.Float), ("DOUBLE", SqlType.Float), ("SINGLE", SqlType.Real),
            ("SMALLDATETIME", SqlType.DateTime), ("DATETIME", SqlType.DateTime), ("DATE", SqlType.DateTime),
            ("UNIQUEIDENTIFIER", SqlType.Guid), ("DECIMAL", SqlType.Decimal), ("NUMERIC", SqlType.Decimal),
            ("MONEY", SqlType.Decimal), ("SMALLMONEY", SqlType.Decimal), ("VARBINARY", SqlType.VarBinary),
            ("BINARY", SqlType.VarBinary), ("IMAGE", SqlType.VarBinary), ("NVARCHAR", SqlType.NVarChar), ("VARCHAR", SqlType.NVarChar),
            ("NCHAR", SqlType.NVarChar), ("CHAR", SqlType.NVarChar), ("NTEXT", SqlType.NVarChar), ("XML", SqlType.NVarChar),
        };

        /// <summary>The SQL Server type of a result column: from its declared type where SQLite knows
        /// one (INT, BIT, DATETIME, NVARCHAR, ...), else from the values it holds.</summary>
        public static Column For(string name, string declared, IEnumerable<object> values)
        {
            var c = new Column { Name = name ?? "" };
            string d = (declared ?? "").Trim().ToUpperInvariant();
            var hit = Declared.FirstOrDefault(x => d.StartsWith(x.Prefix));
            // Where SQLite knows no usable declared type, as for expressions, the type is guessed
            // from the returned values. An all-NULL or empty column comes out as NVARCHAR, and the
            // same expression can be INT in one result and BIGINT in another, whereas SQL Server
            // types a column from the query alone.
            if (d == "REAL" || d == "INTEGER" || d == "TEXT" || d == "BLOB" || d == "" || hit.Prefix == null)
            {
                var present = values.Where(v => v != null).ToList();
                if (present.Count > 0 && present.All(v => v is string t && DateText.IsMatch(t))) c.Type = SqlType.DateTime;
                else if (present.Count == 0 || present.Any(v => v is string)) c.Type = SqlType.NVarChar;
                else if (present.Any(v => v is byte[])) c.Type = SqlType.VarBinary;
                else if (present.Any(v => v is double)) c.Type = SqlType.Float;
                else c.Type = present.All(v => (long)v >= int.MinValue && (long)v <= int.MaxValue) ? SqlType.Int : SqlType.BigInt;
            }
            else c.Type = hit.Type;
            if (c.Type == SqlType.Decimal)
            {
                Match m = Regex.Match(d, @"\(\s*(\d+)\s*(?:,\s*(\d+))?");
                // Precision is always 38 here, even for DECIMAL(10,2), where SQL Server reports
                // the declared precision; only the scale is taken from the declaration.
                if (m.Success) { c.Precision = 38; c.Scale = m.Groups[2].Success ? byte.Parse(m.Groups[2].Value) : (byte)0; }
                else if (d.Contains("MONEY")) c.Scale = 4;
                else c.Scale = (byte)Math.Min(10, values.Where(v => v != null).Select(v => (int)((decimal.GetBits(System.Convert.ToDecimal(v, CultureInfo.InvariantCulture))[3] >> 16) & 0xFF)).DefaultIfEmpty(0).Max());
            }
            var converted = values.Select(c.Convert).ToList();
            // NVARCHAR and VARBINARY are marked MAX only when a returned value exceeds 4000
            // characters or 8000 bytes, not from the declared length as in SQL Server.
            if (c.Type == SqlType.NVarChar) c.Max = converted.Any(v => v != null && ((string)v).Length > 4000);
            if (c.Type == SqlType.VarBinary) c.Max = converted.Any(v => v != null && ((byte[])v).Length > 8000);
            return c;
        }

        /// <summary>The column type of an output parameter: the type the client sent it with.</summary>
        public static Column ForParameter(byte type, int length)
        {
            SqlType t = type switch
            {
                0x30 => SqlType.TinyInt, 0x34 => SqlType.SmallInt, 0x38 => SqlType.Int, 0x7F => SqlType.BigInt,
                0x26 => length == 1 ? SqlType.TinyInt : length == 2 ? SqlType.SmallInt : length == 4 ? SqlType.Int : SqlType.BigInt,
                0x32 or 0x68 => SqlType.Bit, 0x3B => SqlType.Real, 0x3E => SqlType.Float, 0x6D => length == 4 ? SqlType.Real : SqlType.Float,
                0x3D or 0x6F or 0x28 or 0x2A or 0x2B => SqlType.DateTime, 0x24 => SqlType.Guid, 0x6A or 0x6C or 0x6E => SqlType.Decimal,
                0xA5 or 0xAD or 0x22 => SqlType.VarBinary, _ => SqlType.NVarChar,
            };
            // Every output parameter is described with scale 10 and as MAX, whatever size and
            // scale the client declared, unlike SQL Server, which returns the declared ones.
            return new Column { Type = t, Scale = 10, Max = true };
        }

        /// <summary>A value as the writer sends it for this column's type.</summary>
        public object Convert(object v)
        {
            if (v == null || v is DBNull) return null;
            var inv = CultureInfo.InvariantCulture;
            switch (Type)
            {
                case SqlType.TinyInt: case SqlType.SmallInt: case SqlType.Int: case SqlType.BigInt:
                    return v is string s ? long.Parse(s, inv) : v is double dd ? (long)Math.Round(dd) : System.Convert.ToInt64(v, inv);
                case SqlType.Bit:
                    return v is string b ? (b == "1" || b.Equals("true", StringComparison.OrdinalIgnoreCase)) : System.Convert.ToInt64(v, inv) != 0;
                case SqlType.Real: case SqlType.Float: return System.Convert.ToDouble(v, inv);
                case SqlType.Decimal: return System.Convert.ToDecimal(v, inv);
                case SqlType.DateTime: return v is DateTime t ? t : DateTime.Parse(System.Convert.ToString(v, inv), inv);
                case SqlType.Guid: return v is byte[] g ? new Guid(g) : v is Guid ? v : Guid.Parse(System.Convert.ToString(v, inv));
                case SqlType.VarBinary: return v is byte[] ? v : Encoding.UTF8.GetBytes(System.Convert.ToString(v, inv));
                default:
                    return v switch
                    {
                        string str => str, byte[] bytes => Encoding.UTF8.GetString(bytes), double f => f.ToString("R", inv),
                        bool bo => bo ? "1" : "0", DateTime dt => dt.ToString("yyyy-MM-dd HH:mm:ss.fff", inv), _ => System.Convert.ToString(v, inv),
                    };
            }
        }
    }

    public sealed class Engine
    {
        public readonly string DataDir;
        private readonly Dictionary<string, string> _schemas;
        public readonly object Lock = new object();

        public Engine(string dataDir, Dictionary<string, string> schemas)
        {
            DataDir = dataDir;
            _schemas = schemas;
        }

        public static bool IsMaster(string catalog) => string.Equals(catalog, "master", StringComparison.OrdinalIgnoreCase);

        public List<string> Catalogs() =>
            Directory.GetFiles(DataDir, "*.db").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToList();

        /// <summary>The catalog's name as stored (catalog names ignore case), or null.</summary>
        public string Find(string catalog) =>
            IsMaster(catalog) ? "master" : Catalogs().FirstOrDefault(n => string.Equals(n, catalog, StringComparison.OrdinalIgnoreCase));

        public bool Exists(string catalog) => Find(catalog) != null;

        public SqliteConnection Open(string catalog)
        {
            // master is a fresh in-memory database on every open, so whatever is created in it is
            // gone when the connection closes, unlike SQL Server's persistent master.
            string source = IsMaster(catalog) ? ":memory:" : Path.Combine(DataDir, catalog + ".db");
            var connection = new SqliteConnection("Data Source=" + source + ";Mode=ReadWriteCreate;Pooling=False;Default Timeout=30");
            connection.Open();
            Run(connection, "CREATE TABLE IF NOT EXISTS __procedures (name TEXT PRIMARY KEY COLLATE NOCASE, params TEXT, body TEXT)");
            return connection;
        }

        public void Create(string catalog)
        {
            lock (Lock)
            {
                if (Exists(catalog) || catalog.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                    throw new SqlError(1801, "Database '" + catalog + "' already exists. Choose a different database name.");
                using (var connection = Open(catalog))
                    if (_schemas.TryGetValue(catalog, out string schema)) LoadScript(connection, File.ReadAllText(schema));
            }
        }

        public void Drop(string catalog)
        {
            lock (Lock)
            {
                string name = Find(catalog);
                // Dropping master gets the same 3701 not-found error as a missing catalog, while
                // SQL Server answers with an error saying master is a system database.
                if (name == null || IsMaster(name))
                    throw new SqlError(3701, "Cannot drop the database '" + catalog + "', because it does not exist or you do not have permission.", 11);
                File.Delete(Path.Combine(DataDir, name + ".db"));
            }
        }

        /// <summary>Runs a schema script: its plain statements, and each "-- PROCEDURE name @a, @b"
        /// section (up to the next such line or "-- END PROCEDURE") kept as a stored procedure.</summary>
        public static void LoadScript(SqliteConnection connection, string script)
        {
            List<string> statements = Script.Parse(script, out var procedures);
            foreach (string statement in statements) Run(connection, Script.Rewrite(statement, "").Sql);
            foreach (var p in procedures) SaveProcedure(connection, p.Name, p.Params, p.Body);
        }

        public static void SaveProcedure(SqliteConnection connection, string name, string parameters, string body)
        {
            using var command = connection.CreateCommand();
            command.CommandText = "INSERT OR REPLACE INTO __procedures (name, params, body) VALUES (@n, @p, @b)";
            command.Parameters.AddWithValue("@n", name);
            command.Parameters.AddWithValue("@p", parameters);
            command.Parameters.AddWithValue("@b", body);
            command.ExecuteNonQuery();
        }

        public static void Run(SqliteConnection connection, string sql)
        {
            if (sql.Length == 0) return;
            using var command = connection.CreateCommand();
            command.CommandText = sql;
            command.ExecuteNonQuery();
        }
    }

    /// <summary>Splitting and rewriting of T-SQL text.</summary>
    public static class Script
    {
        public sealed class Procedure { public string Name, Params, Body; }

        private static readonly Regex ProcedureLine = new Regex(@"^\s*--\s*PROCEDURE\s+(\S+)\s*(.*)$", RegexOptions.IgnoreCase);
        private static readonly Regex EndLine = new Regex(@"^\s*--\s*END\s+PROCEDURE\b", RegexOptions.IgnoreCase);

        public static List<string> Parse(string text, out List<Procedure> procedures)
        {
            procedures = new List<Procedure>();
            var plain = new StringBuilder();
            Procedure current = null;
            var body = new StringBuilder();
            foreach (string line in text.Replace("\r\n", "\n").Split('\n'))
            {
                Match m = ProcedureLine.Match(line);
                if (m.Success || EndLine.IsMatch(line))
                {
                    if (current != null) { current.Body = body.ToString(); procedures.Add(current); body.Clear(); }
                    current = m.Success ? new Procedure { Name = ObjectName(m.Groups[1].Value), Params = m.Groups[2].Value.Trim() } : null;
                    continue;
                }
                (current != null ? body : plain).Append(line).Append('\n');
            }
            if (current != null) { current.Body = body.ToString(); procedures.Add(current); }
            return Split(plain.ToString());
        }

        public static string ObjectName(string name)
        {
            string n = name.Trim().Trim(';');
            n = Regex.Replace(n, @"^(\[?dbo\]?\.)", "", RegexOptions.IgnoreCase);
            return n.Trim('[', ']', '"');
        }

        /// <summary>Statements of a batch, split on ';' and GO lines outside literals, comments dropped.</summary>
        public static List<string> Split(string sql)
        {
            var statements = new List<string>();
            var sb = new StringBuilder();
            void Flush() { string s = sb.ToString().Trim(); if (s.Length > 0) statements.Add(s); sb.Clear(); }
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'' || c == '"' || c == '[')
                {
                    char end = c == '[' ? ']' : c;
                    int j = i + 1;
                    while (j < sql.Length && (sql[j] != end || (j + 1 < sql.Length && sql[j + 1] == end))) j += sql[j] == end ? 2 : 1;
                    sb.Append(sql, i, Math.Min(j + 1, sql.Length) - i);
                    i = j;
                }
                else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n') i++;
                    sb.Append('\n');
                }
                else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    int j = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = j < 0 ? sql.Length : j + 1;
                    sb.Append(' ');
                }
                else if (c == ';') Flush();
                else if ((c == 'G' || c == 'g') && (i == 0 || sql[i - 1] == '\n') && Regex.IsMatch(sql.Substring(i, Math.Min(4, sql.Length - i)), @"^GO\s*(\n|$)", RegexOptions.IgnoreCase))
                {
                    Flush();
                    i++;
                }
                else sb.Append(c);
            }
            Flush();
            return statements;
        }

        private const RegexOptions I = RegexOptions.IgnoreCase;

        /// <summary>Rewrites the T-SQL forms SQLite lacks; literals are left as they are.</summary>
        public static (string Sql, ushort CurCmd) Rewrite(string statement, string catalog)
        {
            var literals = new List<string>();
            string s = Regex.Replace(statement, "'(?:[^']|'')*'", m => { literals.Add(m.Value); return "\u0001" + (literals.Count - 1) + "\u0001"; });
            s = Regex.Replace(s, @"(?<![\w@#$])N(?=\u0001)", "");
            s = Regex.Replace(s, @"\[dbo\]\.|\bdbo\.", "", I);
            s = Regex.Replace(s, @"\bWITH\s*\(\s*(NOLOCK|READUNCOMMITTED|ROWLOCK|UPDLOCK|HOLDLOCK|READPAST|TABLOCKX?|XLOCK)(\s*,\s*\w+)*\s*\)|\(\s*NOLOCK\s*\)", "", I);
            s = Regex.Replace(s, @"\bGETDATE\s*\(\s*\)", "strftime('%Y-%m-%d %H:%M:%f','now','localtime')", I);
            s = Regex.Replace(s, @"\bGETUTCDATE\s*\(\s*\)", "strftime('%Y-%m-%d %H:%M:%f','now')", I);
            s = Regex.Replace(s, @"\bISNULL\s*\(", "IFNULL(", I);
            s = Regex.Replace(s, @"\bLEN\s*\(", "LENGTH(", I);
            s = Regex.Replace(s, @"\bDATALENGTH\s*\(", "LENGTH(", I);
            // A text pointer is the row's rowid; READTEXT reads a slice of the column of that row.
            s = Regex.Replace(s, @"\bTEXTPTR\s*\(\s*([^)]+?)\s*\)", "CASE WHEN $1 IS NULL THEN NULL ELSE CAST(printf('%016d', rowid) AS BLOB) END", I);
            s = Regex.Replace(s, @"^READTEXT\s+(\w+)\.(\w+)\s+(@\w+)\s+(@\w+)\s+(@\w+)(\s+HOLDLOCK)?$",
                "SELECT substr($2, $4 + 1, $5) AS $2 FROM $1 WHERE printf('%016d', rowid) = CAST($3 AS TEXT)", I);
            // Both forms give SQLite's last inserted rowid, so SQL Server's difference between
            // them, where @@IDENTITY also sees rows inserted by triggers, is lost.
            s = Regex.Replace(s, @"@@IDENTITY\b|\bSCOPE_IDENTITY\s*\(\s*\)", "last_insert_rowid()", I);
            s = Regex.Replace(s, @"\bDB_NAME\s*\(\s*\)", "'" + catalog.Replace("'", "''") + "'", I);
            // IDENTITY seed and step are ignored: an INTEGER PRIMARY KEY counts from 1 by 1 as
            // SQLite does, and any other IDENTITY column (line after next) loses automatic
            // numbering altogether.
            s = Regex.Replace(s, @"\bINT(EGER)?\s+(NOT\s+NULL\s+)?IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)(\s+NOT\s+NULL)?\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", I);
            s = Regex.Replace(s, @"(?<=\b(N?VAR(CHAR|BINARY)))\s*\(\s*MAX\s*\)", "", I);
            s = Regex.Replace(s, @"\bIDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)", "", I);
            // Text compares ignoring case, as under SQL Server's default collation.
            if (Regex.IsMatch(s, @"^\s*CREATE\s+TABLE\b", I))
                s = Regex.Replace(s, @"([(,]\s*(?:\w+|\[[^\]]+\]|""[^""]+"")\s+(?:NVARCHAR|VARCHAR|NCHAR|CHAR|NTEXT|TEXT)\b(?:\s*\(\s*\d+\s*\))?)", "$1 COLLATE NOCASE", I);
            Match top = Regex.Match(s, @"^\s*SELECT\s+(DISTINCT\s+)?TOP\s*(?:\(\s*([^)]+?)\s*\)|(\d+))\s+", I);
            if (top.Success)
                s = "SELECT " + top.Groups[1].Value + s.Substring(top.Length) + " LIMIT " + (top.Groups[2].Success ? top.Groups[2].Value : top.Groups[3].Value);
            s = Regex.Replace(s, "\u0001(\\d+)\u0001", m => literals[int.Parse(m.Groups[1].Value)]).Trim();
            string first = Regex.Match(s, @"^\s*(\w+)").Groups[1].Value.ToUpperInvariant();
            ushort curCmd = first switch { "SELECT" => 0xC1, "WITH" => 0xC1, "INSERT" => 0xC3, "DELETE" => 0xC4, "UPDATE" => 0xC5, _ => 0 };
            return (s, curCmd);
        }
    }
}
