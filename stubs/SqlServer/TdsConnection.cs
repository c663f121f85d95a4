// Stands in for SQL Server: one client session of the TDS 7.4 protocol (packets, login, SQL batches,
// RPC requests and the token stream of the answers).
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    public sealed class TdsConnection
    {
        private const byte PktBatch = 1, PktRpc = 3, PktReply = 4, PktAttention = 6, PktLogin7 = 16, PktPrelogin = 18;
        // SQL_Latin1_General_CP1_CI_AS
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private readonly TcpClient _client;
        private readonly Stream _stream;
        private readonly Engine _engine;
        private readonly ushort _spid;
        private int _packetSize = 4096;
        private Session _session;

        public TdsConnection(TcpClient client, Engine engine, ushort spid)
        {
            _client = client;
            _client.NoDelay = true;
            _stream = client.GetStream();
            _engine = engine;
            _spid = spid;
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    byte type;
                    byte[] message = ReadMessage(out type);
                    if (message == null) break;
                    switch (type)
                    {
                        case PktPrelogin: Prelogin(); break;
                        case PktLogin7: Login(message); break;
                        case PktBatch: Batch(message); break;
                        case PktRpc: Rpc(message); break;
                        case PktAttention: Send(w => w.Done(0xFD, 0x20, 0, 0)); break;
                        default: throw new InvalidDataException("unknown packet type " + type);
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is SocketException || ex is ObjectDisposedException)
            {
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("SqlServer stand-in: session " + _spid + " ended: " + ex);
            }
            finally
            {
                _session?.Dispose();
                _client.Close();
            }
        }

        private byte[] ReadMessage(out byte type)
        {
            type = 0;
            var body = new MemoryStream();
            var header = new byte[8];
            while (true)
            {
                if (!ReadExactly(header, 8)) return null;
                type = header[0];
                int length = (header[2] << 8) | header[3];
                var payload = new byte[length - 8];
                if (!ReadExactly(payload, payload.Length)) return null;
                body.Write(payload, 0, payload.Length);
                // Only the end-of-message bit of the status byte is read, and the reset-connection
                // bit is ignored in this stub, whereas SQL Server resets the session state before
                // it runs a request that carries that bit.
                if ((header[1] & 0x01) != 0) return body.ToArray();
            }
        }

        private bool ReadExactly(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = _stream.Read(buffer, read, count - read);
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }

        private void Send(Action<TokenWriter> write)
        {
            var w = new TokenWriter();
            write(w);
            byte[] data = w.ToArray();
            int max = _packetSize - 8, offset = 0;
            byte packetId = 1;
            do
            {
                int n = Math.Min(max, data.Length - offset);
                var packet = new byte[n + 8];
                packet[0] = PktReply;
                packet[1] = (byte)(offset + n >= data.Length ? 1 : 0);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                packet[4] = (byte)(_spid >> 8);
                packet[5] = (byte)_spid;
                packet[6] = packetId++;
                Buffer.BlockCopy(data, offset, packet, 8, n);
                _stream.Write(packet, 0, packet.Length);
                offset += n;
            } while (offset < data.Length);
            _stream.Flush();
        }

        private void Prelogin()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT (ok), THREADID, MARS (off)
            byte[][] options = { new byte[] { 16, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            // Encryption is always answered as not supported and MARS as off, unlike SQL Server,
            // which offers TLS encryption and can turn MARS on when the client asks for it.
            Send(w =>
            {
                int offset = options.Length * 5 + 1;
                for (int i = 0; i < options.Length; i++)
                {
                    w.Byte((byte)i);
                    w.Byte((byte)(offset >> 8)); w.Byte((byte)offset);
                    w.Byte(0); w.Byte((byte)options[i].Length);
                    offset += options[i].Length;
                }
                w.Byte(0xFF);
                foreach (byte[] option in options) w.Bytes(option);
            });
        }

        /// <summary>
        /// Only the packet size and the database name are read from the login record, and the user
        /// name and password are never checked, while SQL Server authenticates them and rejects a
        /// failed login.
        /// </summary>
        private void Login(byte[] m)
        {
            int packetSize = BitConverter.ToInt32(m, 8);
            if (packetSize >= 512 && packetSize <= 32767) _packetSize = packetSize;
            string database = LoginString(m, 68);
            if (string.IsNullOrEmpty(database)) database = "master";
            try
            {
                _session = new Session(_engine, database);
            }
            catch (SqlError e)
            {
                Send(w => { w.Error(e, 1); w.Done(0xFD, 0x02, 0, 0); });
                return;
            }
            Send(w =>
            {
                w.EnvChange(1, _session.Catalog, "master");
                w.EnvChangeCollation(Collation);
                w.EnvChange(2, "us_english", "");
                // LOGINACK: interface SQL, TDS 7.4, program name, server version 16.0
                var ack = new TokenWriter();
                ack.Byte(1);
                ack.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                ack.BVarChar("Microsoft SQL Server");
                ack.Bytes(new byte[] { 16, 0, 0, 0 });
                byte[] body = ack.ToArray();
                w.Byte(0xAD); w.UShort((ushort)body.Length); w.Bytes(body);
                w.EnvChange(4, _packetSize.ToString(), _packetSize.ToString());
                w.Done(0xFD, 0, 0, 0);
            });
        }

        private static string LoginString(byte[] m, int at)
        {
            int offset = BitConverter.ToUInt16(m, at), chars = BitConverter.ToUInt16(m, at + 2);
            return Encoding.Unicode.GetString(m, offset, chars * 2);
        }

        private static int SkipAllHeaders(byte[] m) => m.Length >= 4 ? BitConverter.ToInt32(m, 0) : 0;

        private void Batch(byte[] m)
        {
            // The ALL_HEADERS block is skipped unread, so any transaction descriptor or
            // notification request it holds has no effect here, unlike SQL Server, which acts on
            // them.
            int start = SkipAllHeaders(m);
            string sql = Encoding.Unicode.GetString(m, start, m.Length - start);
            var results = new List<StatementResult>();
            SqlError error = null;
            string catalogBefore = _session.Catalog;
            try
            {
                _session.ExecuteBatch(sql, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase), results);
            }
            catch (Exception e) { error = e as SqlError ?? new SqlError(50000, e.Message); }
            Send(w =>
            {
                if (_session.Catalog != catalogBefore) w.EnvChange(1, _session.Catalog, catalogBefore);
                for (int i = 0; i < results.Count; i++)
                    w.Result(results[i], 0xFD, i < results.Count - 1 || error != null);
                if (error != null) { w.Error(error, 1); w.Done(0xFD, 0x02, 0, 0); }
                else if (results.Count == 0) w.Done(0xFD, 0, 0, 0);
            });
        }

        private void Rpc(byte[] m)
        {
            var r = new TokenReader(m, SkipAllHeaders(m));
            while (r.More)
            {
                string procName;
                ushort nameLength = r.UShort();
                if (nameLength == 0xFFFF)
                {
                    ushort procId = r.UShort();
                    // Only procedure ID 10 is turned into a name, and every other ID becomes "#"
                    // followed by the number, while SQL Server also runs its other built-in
                    // procedure IDs, such as sp_prepare, sp_execute and sp_prepexec, directly.
                    procName = procId == 10 ? "sp_executesql" : "#" + procId;
                }
                else procName = r.Unicode(nameLength);
                r.UShort(); // option flags
                var parameters = new List<RpcParameter>();
                while (r.More && r.Peek() != 0x80 && r.Peek() != 0xFF)
                    parameters.Add(r.Parameter());
                ExecuteRpc(procName, parameters);
                if (r.More) r.Byte(); // batch separator
            }
        }

        private void ExecuteRpc(string procName, List<RpcParameter> parameters)
        {
            var results = new List<StatementResult>();
            SqlError error = null;
            int status = 0;
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            try
            {
                if (procName.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    for (int i = 2; i < parameters.Count; i++) values[parameters[i].Name] = parameters[i].Value;
                    _session.ExecuteBatch(parameters.Count > 0 ? (string)parameters[0].Value : "", values, results);
                }
                else
                {
                    foreach (RpcParameter p in parameters) values[p.Name] = p.Value;
                    status = _session.ExecuteProcedure(procName, values, results);
                }
            }
            catch (Exception e) { error = e as SqlError ?? new SqlError(50000, e.Message); }
            Send(w =>
            {
                foreach (StatementResult result in results) w.Result(result, 0xFF, true);
                if (error != null) { w.Error(error, 1); w.Done(0xFF, 0x02, 0, 0); }
                w.Byte(0x79); w.Int(status);
                for (int i = 0; i < parameters.Count; i++)
                    if (parameters[i].Output) w.ReturnValue(i, parameters[i], values.TryGetValue(parameters[i].Name, out object v) ? v : null);
                w.Done(0xFE, (ushort)(error != null ? 0x02 : 0), 0, 0);
            });
        }
    }

    public sealed class RpcParameter
    {
        public string Name;
        public bool Output;
        public byte Type;
        public int MaxLength;
        public byte Precision, Scale;
        public object Value;
    }

    internal sealed class TokenReader
    {
        private readonly byte[] _m;
        private int _p;
        public TokenReader(byte[] m, int p) { _m = m; _p = p; }
        public bool More => _p < _m.Length;
        public byte Peek() => _m[_p];
        public byte Byte() => _m[_p++];
        public ushort UShort() { ushort v = BitConverter.ToUInt16(_m, _p); _p += 2; return v; }
        public int Int() { int v = BitConverter.ToInt32(_m, _p); _p += 4; return v; }
        public long Long() { long v = BitConverter.ToInt64(_m, _p); _p += 8; return v; }
        public byte[] Bytes(int n) { var b = new byte[n]; Buffer.BlockCopy(_m, _p, b, 0, n); _p += n; return b; }
        public string Unicode(int chars) { string s = Encoding.Unicode.GetString(_m, _p, chars * 2); _p += chars * 2; return s; }

        public RpcParameter Parameter()
        {
            var p = new RpcParameter { Name = Unicode(Byte()) };
            p.Output = (Byte() & 0x01) != 0;
            p.Type = Byte();
            switch (p.Type)
            {
                case 0x30: case 0x32: p.Value = Fixed(1); return p;          // tinyint, bit
                case 0x34: p.Value = Fixed(2); return p;                      // smallint
                case 0x38: case 0x3B: p.Value = Fixed(4); return p;           // int, real
                case 0x7F: case 0x3E: case 0x3D: p.Value = Fixed(8); return p; // bigint, float, datetime
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: // intn bitn fltn moneyn datetimn guid
                    p.MaxLength = Byte();
                    p.Value = ByteLenValue(p.Type);
                    return p;
                case 0x6A: case 0x6C:                                         // decimal, numeric
                    p.MaxLength = Byte(); p.Precision = Byte(); p.Scale = Byte();
                    byte[] d = Bytes(Byte());
                    if (d.Length == 0) return p;
                    var ints = new int[4];
                    for (int i = 0; i < 4 && 1 + i * 4 < d.Length; i++) ints[i] = BitConverter.ToInt32(d, 1 + i * 4);
                    p.Value = new SqlDecimal(p.Precision, p.Scale, d[0] == 1, ints).Value;
                    return p;
                case 0x28: p.Value = DateOrTime(p.Type, 0, Bytes(Byte())); return p;       // date
                case 0x29: case 0x2A: case 0x2B: p.Scale = Byte(); p.Value = DateOrTime(p.Type, p.Scale, Bytes(Byte())); return p;
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD: // n/var/char, var/binary
                    p.MaxLength = UShort();
                    bool text = p.Type != 0xA5 && p.Type != 0xAD;
                    if (text) Bytes(5);
                    byte[] raw;
                    if (p.MaxLength == 0xFFFF) raw = Plp();
                    else { ushort n = UShort(); raw = n == 0xFFFF ? null : Bytes(n); }
                    p.Value = raw == null ? null : !text ? raw : (p.Type == 0xE7 || p.Type == 0xEF) ? Encoding.Unicode.GetString(raw) : Encoding.Latin1.GetString(raw);
                    return p;
                case 0x63: case 0x23: case 0x22:                               // ntext, text, image
                    p.MaxLength = Int();
                    if (p.Type != 0x22) Bytes(5);
                    int len = Int();
                    if (len < 0) return p;
                    byte[] v = Bytes(len);
                    p.Value = p.Type == 0x22 ? v : p.Type == 0x63 ? Encoding.Unicode.GetString(v) : Encoding.Latin1.GetString(v);
                    return p;
                // Type codes not listed above, such as xml, sql_variant or table-valued
                // parameters, throw here, whereas SQL Server accepts them as RPC parameters.
                default:
                    throw new InvalidDataException("unsupported parameter type 0x" + p.Type.ToString("X2") + " of " + p.Name);
            }
        }

        private object Fixed(int n) => Decode(Bytes(n));

        private object ByteLenValue(byte type)
        {
            byte n = Byte();
            return n == 0 ? null : Decode(Bytes(n), type);
        }

        private static object Decode(byte[] b, byte type = 0)
        {
            if (type == 0x24) return new Guid(b);
            switch (b.Length)
            {
                case 1: return type == 0x68 ? (object)(b[0] != 0) : (long)b[0];
                case 2: return (long)BitConverter.ToInt16(b, 0);
                case 4:
                    if (type == 0x6D) return (double)BitConverter.ToSingle(b, 0);
                    if (type == 0x6E) return BitConverter.ToInt32(b, 0) / 10000m;
                    if (type == 0x6F) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2));
                    return (long)BitConverter.ToInt32(b, 0);
                default:
                    if (type == 0x6D) return BitConverter.ToDouble(b, 0);
                    if (type == 0x6E) return ((long)BitConverter.ToInt32(b, 0) << 32 | BitConverter.ToUInt32(b, 4)) / 10000m;
                    if (type == 0x6F) return TokenWriter.FromSqlDateTime(BitConverter.ToInt32(b, 0), BitConverter.ToUInt32(b, 4));
                    return BitConverter.ToInt64(b, 0);
            }
        }

        private static object DateOrTime(byte type, int scale, byte[] b)
        {
            if (b.Length == 0) return null;
            int timeLength = type == 0x28 ? 0 : b.Length - (type == 0x29 ? 0 : 3) - (type == 0x2B ? 2 : 0);
            long time = 0;
            for (int i = timeLength - 1; i >= 0; i--) time = time << 8 | b[i];
            long ticks = time * (long)Math.Pow(10, 7 - scale);
            if (type == 0x29) return new TimeSpan(ticks);
            int days = b[timeLength] | b[timeLength + 1] << 8 | b[timeLength + 2] << 16;
            DateTime value = new DateTime(1, 1, 1).AddDays(days).AddTicks(ticks);
            if (type == 0x2B) value = value.AddMinutes(BitConverter.ToInt16(b, timeLength + 3));
            return value;
        }

        private byte[] Plp()
        {
            ulong total = (ulong)Long();
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            while (true)
            {
                int chunk = Int();
                if (chunk == 0) return ms.ToArray();
                ms.Write(_m, _p, chunk);
                _p += chunk;
            }
        }
    }

    internal sealed class TokenWriter
    {
        private readonly MemoryStream _ms = new MemoryStream();
        public byte[] ToArray() => _ms.ToArray();
        public void Byte(byte b) => _ms.WriteByte(b);
        public void Bytes(byte[] b) => _ms.Write(b, 0, b.Length);
        public void UShort(ushort v) => Bytes(BitConverter.GetBytes(v));
        public void Int(int v) => Bytes(BitConverter.GetBytes(v));
        public void Long(long v) => Bytes(BitConverter.GetBytes(v));
        public void BVarChar(string s) { Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void USVarChar(string s) { UShort((ushort)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            Byte(0xE3);
            UShort((ushort)(3 + 2 * (newValue.Length + oldValue.Length)));
            Byte(type); BVarChar(newValue); BVarChar(oldValue);
        }

        public void EnvChangeCollation(byte[] collation)
        {
            Byte(0xE3); UShort((ushort)(3 + collation.Length));
            Byte(7); Byte((byte)collation.Length); Bytes(collation); Byte(0);
        }

        public void Done(byte token, ushort status, ushort curCmd, long rows)
        {
            Byte(token); UShort(status); UShort(curCmd); Long(rows);
        }

        public void Error(SqlError e, int line)
        {
            var body = new TokenWriter();
            body.Int(e.Number); body.Byte(1); body.Byte(e.Class);
            body.USVarChar(e.Message); body.BVarChar("SQLSTANDIN"); body.BVarChar(e.Procedure ?? ""); body.Int(line);
            byte[] b = body.ToArray();
            Byte(0xAA); UShort((ushort)b.Length); Bytes(b);
        }

        public void Result(StatementResult result, byte doneToken, bool more)
        {
            ushort status = (ushort)(more ? 0x01 : 0);
            if (result.Columns == null)
            {
                if (result.RecordsAffected >= 0) status |= 0x10;
                Done(doneToken, status, result.CurCmd, Math.Max(0, result.RecordsAffected));
                return;
            }
            Byte(0x81); UShort((ushort)result.Columns.Count);
            foreach (Column c in result.Columns)
            {
                // Every column is sent with user type 0 and the nullable flag set, unlike SQL
                // Server, which reports each column's actual nullability and its other flags.
                Int(0); UShort(0x0001);
                TypeInfo(c);
                BVarChar(c.Name);
            }
            foreach (object[] row in result.Rows)
            {
                Byte(0xD1);
                for (int i = 0; i < row.Length; i++) Value(result.Columns[i], row[i]);
            }
            Done(doneToken, (ushort)(status | 0x10), result.CurCmd, result.Rows.Count);
        }

        public void ReturnValue(int ordinal, RpcParameter p, object value)
        {
            var c = Column.ForParameter(p.Type, p.MaxLength);
            Byte(0xAC); UShort((ushort)ordinal); BVarChar(p.Name); Byte(1); Int(0); UShort(0x0001);
            TypeInfo(c);
            Value(c, c.Convert(value));
        }

        private void TypeInfo(Column c)
        {
            switch (c.Type)
            {
                case SqlType.TinyInt: Byte(0x26); Byte(1); break;
                case SqlType.SmallInt: Byte(0x26); Byte(2); break;
                case SqlType.Int: Byte(0x26); Byte(4); break;
                case SqlType.BigInt: Byte(0x26); Byte(8); break;
                case SqlType.Bit: Byte(0x68); Byte(1); break;
                case SqlType.Real: Byte(0x6D); Byte(4); break;
                case SqlType.Float: Byte(0x6D); Byte(8); break;
                case SqlType.DateTime: Byte(0x6F); Byte(8); break;
                case SqlType.Guid: Byte(0x24); Byte(16); break;
                case SqlType.Decimal: Byte(0x6A); Byte(17); Byte(c.Precision); Byte(c.Scale); break;
                // Character columns always carry the same fixed collation and a declared length of
                // 8000 bytes or max, where SQL Server sends each column's own collation and
                // declared length.
                case SqlType.NVarChar: Byte(0xE7); UShort(c.Max ? (ushort)0xFFFF : (ushort)8000); Bytes(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }); break;
                case SqlType.VarBinary: Byte(0xA5); UShort(c.Max ? (ushort)0xFFFF : (ushort)8000); break;
            }
        }

        private void Value(Column c, object v)
        {
            if (c.Type == SqlType.NVarChar || c.Type == SqlType.VarBinary)
            {
                byte[] b = v == null ? null : v as byte[] ?? Encoding.Unicode.GetBytes((string)v);
                if (c.Max)
                {
                    if (b == null) { Long(-1); return; }
                    Long(b.Length);
                    if (b.Length > 0) { Int(b.Length); Bytes(b); }
                    Int(0);
                }
                else if (b == null) UShort(0xFFFF);
                else { UShort((ushort)b.Length); Bytes(b); }
                return;
            }
            if (v == null) { Byte(0); return; }
            switch (c.Type)
            {
                case SqlType.TinyInt: Byte(1); Byte((byte)(long)v); break;
                case SqlType.SmallInt: Byte(2); UShort((ushort)(short)(long)v); break;
                case SqlType.Int: Byte(4); Int((int)(long)v); break;
                case SqlType.BigInt: Byte(8); Long((long)v); break;
                case SqlType.Bit: Byte(1); Byte((bool)v ? (byte)1 : (byte)0); break;
                case SqlType.Real: Byte(4); Bytes(BitConverter.GetBytes((float)(double)v)); break;
                case SqlType.Float: Byte(8); Bytes(BitConverter.GetBytes((double)v)); break;
                case SqlType.Guid: Byte(16); Bytes(((Guid)v).ToByteArray()); break;
                case SqlType.DateTime:
                    var dt = (DateTime)v;
                    var day = new DateTime(1900, 1, 1);
                    int days = (int)(dt.Date - day).TotalDays;
                    Byte(8); Int(days); Int((int)Math.Round((dt - dt.Date).Ticks / (TimeSpan.TicksPerMillisecond * 10 / 3.0)));
                    break;
                case SqlType.Decimal:
                    SqlDecimal d = SqlDecimal.ConvertToPrecScale(new SqlDecimal((decimal)v), c.Precision, c.Scale);
                    Byte(17); Byte(d.IsPositive ? (byte)1 : (byte)0);
                    foreach (int part in d.Data) Int(part);
                    break;
            }
        }

        public static DateTime FromSqlDateTime(int days, uint ticks300) =>
            new DateTime(1900, 1, 1).AddDays(days).AddTicks((long)Math.Round(ticks300 * (TimeSpan.TicksPerMillisecond * 10 / 3.0)));
    }
}
