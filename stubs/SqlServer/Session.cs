// Stands in for SQL Server: one login's session on a catalog (USE, database commands, EXEC, stored
// procedures, and every other statement run by SQLite with the request's parameters).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public sealed class Session : IDisposable
    {
        private const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        private const string Name = @"(""(?:[^""]|"""")+""|\[(?:[^\]]|\]\])+\]|[\w@#$.]+)";
        private readonly Engine _engine;
        private SqliteConnection _connection;
        public string Catalog { get; private set; }

        public Session(Engine engine, string catalog)
        {
            _engine = engine;
            Use(catalog);
        }

        public void Dispose() => _connection?.Dispose();

        private void Use(string catalog)
        {
            string name = _engine.Find(catalog)
                ?? throw new SqlError(4060, "Cannot open database \"" + catalog + "\" requested by the login. The login failed.", 11);
            _connection?.Dispose();
            _connection = _engine.Open(name);
            Engine.Run(_connection, "ATTACH DATABASE ':memory:' AS sys");
            // Only sys.databases exists, as an in-memory table refilled before each query naming
            // sys; other SQL Server catalog views are absent.
            Engine.Run(_connection, "CREATE TABLE sys.databases (name NVARCHAR(128), database_id INT, state_desc NVARCHAR(60), create_date DATETIME)");
            Catalog = name;
        }

        public void ExecuteBatch(string sql, Dictionary<string, object> parameters, List<StatementResult> results)
        {
            List<string> statements = Script.Parse(sql, out var procedures);
            foreach (var p in procedures) Engine.SaveProcedure(_connection, p.Name, p.Params, p.Body);
            foreach (string statement in statements) Execute(statement, parameters, results);
        }

        /// <summary>Runs a stored procedure's statements with its parameters (those it declares and
        /// the caller leaves out are NULL); "RETURN n" ends it with that status.</summary>
        public int ExecuteProcedure(string name, Dictionary<string, object> parameters, List<StatementResult> results)
        {
            string proc = Script.ObjectName(name), declared = null, body = null;
            using (var command = _connection.CreateCommand())
            {
                command.CommandText = "SELECT params, body FROM __procedures WHERE name = @n";
                command.Parameters.AddWithValue("@n", proc);
                using var reader = command.ExecuteReader();
                if (reader.Read()) { declared = reader.GetString(0); body = reader.GetString(1); }
            }
            if (body == null) throw new SqlError(2812, "Could not find stored procedure '" + proc + "'.");
            var names = Regex.Matches(declared, @"@\w+").Select(m => m.Value).ToList();
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (var kv in parameters)
            {
                if (kv.Key.StartsWith("#")) { int i = int.Parse(kv.Key.Substring(1)); if (i < names.Count) values[names[i]] = kv.Value; }
                else values[kv.Key.StartsWith("@") ? kv.Key : "@" + kv.Key] = kv.Value;
            }
            // A declared parameter the caller leaves out becomes NULL and any default in the
            // declaration is ignored, where SQL Server uses the default or raises an error.
            foreach (string n in names) if (!values.ContainsKey(n)) values[n] = null;
            try
            {
                foreach (string statement in Script.Split(body))
                {
                    Match ret = Regex.Match(statement, @"^RETURN\b\s*(.*)$", I);
                    if (!ret.Success) { Execute(statement, values, results); continue; }
                    if (ret.Groups[1].Value.Trim().Length == 0) return 0;
                    var status = new List<StatementResult>();
                    Execute("SELECT " + ret.Groups[1].Value, values, status);
                    return Convert.ToInt32(status[0].Rows[0][0], CultureInfo.InvariantCulture);
                }
            }
            catch (SqlError e) { e.Procedure ??= proc; throw; }
            finally
            {
                // Every argument passed by name gets back the procedure's last value for it,
                // OUTPUT or not, while SQL Server returns only OUTPUT parameters.
                foreach (string key in parameters.Keys.ToList())
                    if (values.TryGetValue(key.StartsWith("@") ? key : "@" + key, out object v)) parameters[key] = v;
            }
            return 0;
        }

        private static string Unquote(string name)
        {
            if (name.StartsWith("\"")) return name.Substring(1, name.Length - 2).Replace("\"\"", "\"");
            if (name.StartsWith("[")) return name.Substring(1, name.Length - 2).Replace("]]", "]");
            return name;
        }

        private void Execute(string statement, Dictionary<string, object> parameters, List<StatementResult> results)
        {
            var (sql, curCmd) = Script.Rewrite(statement, Catalog);
            if (sql.Length == 0) return;
            Match m;
            if ((m = Regex.Match(sql, @"^USE\s+" + Name + @"\s*$", I)).Success)
                Use(Unquote(m.Groups[1].Value));
            else if ((m = Regex.Match(sql, @"^CREATE\s+DATABASE\s+" + Name, I)).Success)
                _engine.Create(Unquote(m.Groups[1].Value));
            else if ((m = Regex.Match(sql, @"^DROP\s+DATABASE\s+(IF\s+EXISTS\s+)?" + Name, I)).Success)
            {
                string db = Unquote(m.Groups[2].Value);
                if (string.Equals(db, Catalog, StringComparison.OrdinalIgnoreCase))
                    throw new SqlError(3702, "Cannot drop database \"" + db + "\" because it is currently in use.");
                if (!m.Groups[1].Success || _engine.Exists(db)) _engine.Drop(db);
            }
            else if ((m = Regex.Match(sql, @"^ALTER\s+DATABASE\s+" + Name, I)).Success)
            {
                string db = Unquote(m.Groups[1].Value);
                if (!_engine.Exists(db))
                    throw new SqlError(5011, "User does not have permission to alter database '" + db + "', the database does not exist, or the database is not in a state that allows access checks.", 14);
            }
            else if ((m = Regex.Match(sql, @"^EXEC(?:UTE)?\s+" + Name + @"\s*(.*)$", I)).Success)
            {
                ExecuteProcedure(Unquote(m.Groups[1].Value), Arguments(m.Groups[2].Value, parameters), results);
                return;
            }
            else if (Regex.IsMatch(sql, @"^SET\s+\w+\s+(ON|OFF)$", I))
                return;
            else if (Regex.IsMatch(sql, @"^SELECT\s+@\w+\s*=(?!=)", I))
            {
                // SELECT @a = x, @b = y ...: the last row's values go to the parameters (output ones are returned).
                var assigned = new List<string>();
                StatementResult rows = Query(Regex.Replace(sql, @"(^SELECT\s+|,\s*)@(\w+)\s*=(?!=)", a => { assigned.Add("@" + a.Groups[2].Value); return a.Groups[1].Value; }, I), curCmd, parameters);
                if (rows.Rows.Count > 0)
                    for (int i = 0; i < assigned.Count; i++) parameters[assigned[i]] = rows.Rows[rows.Rows.Count - 1][i];
            }
            else
            {
                results.Add(Query(sql, curCmd, parameters));
                return;
            }
            results.Add(new StatementResult());
        }

        private StatementResult Query(string sql, ushort curCmd, Dictionary<string, object> parameters)
        {
            if (Regex.IsMatch(sql, @"\bsys\s*\.", I)) RefreshSysDatabases();
            using var command = _connection.CreateCommand();
            command.CommandText = sql;
            foreach (Match p in Regex.Matches(sql, @"(?<![\w@])@\w+"))
                if (parameters.TryGetValue(p.Value, out object v) && !command.Parameters.Contains(p.Value))
                    command.Parameters.AddWithValue(p.Value, ToSqlite(v));
            try
            {
                using var reader = command.ExecuteReader();
                if (reader.FieldCount == 0)
                    return new StatementResult { RecordsAffected = curCmd >= 0xC3 ? Math.Max(0, reader.RecordsAffected) : -1, CurCmd = curCmd };
                int n = reader.FieldCount;
                var declared = new string[n];
                for (int i = 0; i < n; i++)
                {
                    try { declared[i] = reader.GetDataTypeName(i); } catch (InvalidOperationException) { }
                }
                var rows = new List<object[]>();
                while (reader.Read())
                {
                    var row = new object[n];
                    for (int i = 0; i < n; i++) row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    rows.Add(row);
                }
                var columns = Enumerable.Range(0, n).Select(i => Column.For(reader.GetName(i), declared[i], rows.Select(r => r[i]))).ToList();
                foreach (object[] row in rows)
                    for (int i = 0; i < n; i++) row[i] = columns[i].Convert(row[i]);
                return new StatementResult { Columns = columns, Rows = rows, CurCmd = 0xC1 };
            }
            catch (SqliteException e)
            {
                throw Translate(e);
            }
        }

        private static SqlError Translate(SqliteException e)
        {
            string text = e.Message.Replace("SQLite Error " + e.SqliteErrorCode + ": ", "").Trim('\'', ' ', '.');
            Match m;
            if ((m = Regex.Match(text, @"no such table: (\S+)")).Success) return new SqlError(208, "Invalid object name '" + m.Groups[1].Value + "'.");
            if ((m = Regex.Match(text, @"no such column: (\S+)")).Success) return new SqlError(207, "Invalid column name '" + m.Groups[1].Value + "'.");
            if ((m = Regex.Match(text, @"near ""([^""]*)"": syntax error")).Success) return new SqlError(102, "Incorrect syntax near '" + m.Groups[1].Value + "'.", 15);
            // Every UNIQUE failure is reported as the primary-key error 2627, including
            // unique-index ones, for which SQL Server raises 2601.
            if (text.Contains("UNIQUE constraint failed")) return new SqlError(2627, "Violation of PRIMARY KEY constraint. Cannot insert duplicate key. (" + text + ")", 14);
            if (text.Contains("NOT NULL constraint failed")) return new SqlError(515, "Cannot insert the value NULL into column. (" + text + ")");
            if (text.Contains("Must add values for the following parameters")) return new SqlError(137, "Must declare the scalar variable. (" + text + ")", 15);
            return new SqlError(50000, text);
        }

        private static object ToSqlite(object v) => v switch
        {
            null => DBNull.Value,
            bool b => b ? 1L : 0L,
            DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture),
            decimal d => (double)d,
            Guid g => g.ToString(),
            TimeSpan t => t.ToString(),
            _ => v,
        };

        /// <summary>EXEC arguments: "@name = value" or positional ("#0", "#1", ...); a value is a
        /// literal, NULL, a number or a parameter of the request.</summary>
        private static Dictionary<string, object> Arguments(string text, Dictionary<string, object> parameters)
        {
            var args = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            int position = 0;
            foreach (Match a in Regex.Matches(text, @"\s*(?:(@\w+)\s*=\s*)?(N?'(?:[^']|'')*'|[^,]+?)\s*(?:OUT(?:PUT)?\s*)?(?:,|$)", I))
            {
                if (a.Length == 0) continue;
                string raw = a.Groups[2].Value.Trim();
                object value;
                if (raw.EndsWith("'")) value = raw.Substring(raw.IndexOf('\'') + 1, raw.Length - raw.IndexOf('\'') - 2).Replace("''", "'");
                else if (raw.StartsWith("@")) value = parameters.TryGetValue(raw, out object v) ? v : null;
                else if (raw.Equals("NULL", StringComparison.OrdinalIgnoreCase)) value = null;
                else if (long.TryParse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture, out long l)) value = l;
                else value = double.Parse(raw, CultureInfo.InvariantCulture);
                args[a.Groups[1].Success ? a.Groups[1].Value : "#" + position] = value;
                position++;
            }
            return args;
        }

        private void RefreshSysDatabases()
        {
            Engine.Run(_connection, "DELETE FROM sys.databases");
            var names = new List<string> { "master" };
            names.AddRange(_engine.Catalogs());
            for (int i = 0; i < names.Count; i++)
            {
                using var command = _connection.CreateCommand();
                command.CommandText = "INSERT INTO sys.databases (name, database_id, state_desc, create_date) VALUES (@n, @i, 'ONLINE', @d)";
                command.Parameters.AddWithValue("@n", names[i]);
                // master gets id 1 and other catalogs 5, 6, ... in name order, so ids shift as
                // catalogs come and go, whereas SQL Server keeps a database's id fixed.
                command.Parameters.AddWithValue("@i", i == 0 ? 1 : i + 4);
                string file = Path.Combine(_engine.DataDir, names[i] + ".db");
                // create_date is the file's last write time, which moves with every write, not
                // when the database was made.
                command.Parameters.AddWithValue("@d", (File.Exists(file) ? File.GetLastWriteTime(file) : DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture));
                command.ExecuteNonQuery();
            }
        }
    }
}
