// Stand-in for SQL Server: TDS encoding. TdsWriter builds a response (tokens and result sets) and sends
// it in packets; TdsReader reads a request and turns RPC parameter values into PostgreSQL text literals.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Text;

namespace TdsServer
{
    /// <summary>
    /// TdsWriter buffers every token little-endian in one memory stream, and Token back-patches
    /// each two-byte length once its body is written; nothing reaches the network until Send splits
    /// the buffer into packets. TdsColumn takes its TDS type from the CLR type and, for decimals,
    /// text and binary, its precision and width from the values themselves, so ResultSet measures
    /// every row before it writes the column metadata and then the rows. TdsReader walks a request
    /// byte array with a single cursor that every read advances.
    /// </summary>
    public sealed class TdsWriter
    {
        public const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
        public const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
        // SQL_Latin1_General_CP1_CI_AS
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        readonly MemoryStream ms = new MemoryStream();

        public void Byte(int b) => ms.WriteByte((byte)b);
        public void Bytes(byte[] b) => ms.Write(b, 0, b.Length);
        public void UShort(int v) { Byte(v); Byte(v >> 8); }
        public void Int(long v) { UShort((int)v); UShort((int)(v >> 16)); }
        public void Long(long v) { Int(v); Int(v >> 32); }
        public void LE(long v, int bytes) { for (int i = 0; i < bytes; i++) Byte((int)(v >> (8 * i))); }
        public void BVarchar(string s) { s ??= ""; if (s.Length > 255) s = s.Substring(0, 255); Byte(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVarchar(string s) { s ??= ""; if (s.Length > 65535) s = s.Substring(0, 65535); UShort(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        /// <summary>A token with a two-byte length: the length is patched in after the body is written.</summary>
        public void Token(byte token, Action body)
        {
            Byte(token);
            long at = ms.Position;
            UShort(0);
            body();
            long end = ms.Position;
            ms.Position = at;
            UShort((int)(end - at - 2));
            ms.Position = end;
        }

        public void EnvChange(byte type, string newValue, string oldValue) => Token(0xE3, () => { Byte(type); BVarchar(newValue); BVarchar(oldValue); });
        public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue) => Token(0xE3, () => { Byte(type); Byte(newValue.Length); Bytes(newValue); Byte(oldValue.Length); Bytes(oldValue); });

        /// <summary>
        /// The interface, TDS 7.4, the program name and the version are fixed whatever the client's
        /// login asks for, unlike SQL Server, which settles the TDS version with the client and
        /// reports its own name and build.
        /// </summary>
        public void LoginAck() => Token(0xAD, () =>
        {
            Byte(1);                      // interface: SQL
            Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); // TDS 7.4
            BVarchar("TdsServer");
            Bytes(new byte[] { 16, 0, 0x10, 0x00 });       // server version 16.0.4096
        });

        public void Error(int number, byte severity, string message) => Token(0xAA, () =>
        {
            // State is always 1, the procedure name empty and the line number 1, where SQL Server
            // reports the real state, procedure and line of the error.
            Int(number); Byte(1); Byte(severity);
            UsVarchar(message); BVarchar("TdsServer"); BVarchar(""); Int(1);
        });

        public void ReturnStatus(int value) { Byte(0x79); Int(value); }

        public void DoneToken(byte token, ushort status, ushort curCmd, long rows) { Byte(token); UShort(status); UShort(curCmd); Long(rows); }

        /// <summary>COLMETADATA and one ROW token per row.</summary>
        public void ResultSet(IList<TdsColumn> cols, List<object[]> rows, IList<string> browseTables = null)
        {
            foreach (var row in rows)
                for (int i = 0; i < cols.Count; i++) cols[i].Measure(row[i]);
            Byte(0x81);
            UShort(cols.Count);
            foreach (var c in cols)
            {
                Int(0);          // user type
                UShort(c.Flags);
                c.WriteTypeInfo(this);
                BVarchar(c.Name);
            }
            if (browseTables != null)
            {
                // TABNAME (one-part names) and COLINFO (table number, status 0x08 key | 0x20 base name given)
                Token(0xA4, () => { foreach (var t in browseTables) { Byte(1); UsVarchar(t); } });
                Token(0xA5, () =>
                {
                    for (int i = 0; i < cols.Count; i++)
                    {
                        var (table, key, baseName) = cols[i].Browse;
                        Byte(i + 1); Byte(table); Byte((key ? 0x08 : 0) | (baseName != null ? 0x20 : 0x04));
                        if (baseName != null) BVarchar(baseName);
                    }
                });
            }
            foreach (var row in rows)
            {
                Byte(0xD1);
                for (int i = 0; i < cols.Count; i++) cols[i].WriteValue(this, row[i]);
            }
        }

        /// <summary>Sends what was written as one tabular-result message, in packets of at most packetSize bytes.</summary>
        public void Send(Stream s, int packetSize, int spid)
        {
            byte[] data = ms.ToArray();
            int max = packetSize - 8, off = 0, packetId = 1;
            var buf = new MemoryStream();
            do
            {
                int n = Math.Min(max, data.Length - off);
                bool last = off + n >= data.Length;
                buf.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), (byte)(spid >> 8), (byte)spid, (byte)packetId++, 0 });
                buf.Write(data, off, n);
                off += n;
            } while (off < data.Length);
            buf.Position = 0;
            buf.CopyTo(s);
            s.Flush();
        }
    }

    /// <summary>One result column: the TDS type chosen for a PostgreSQL column, and its value encoding.</summary>
    public sealed class TdsColumn
    {
        enum Kind { Bit, Int, Decimal, Float, Date, Time, DateTime2, Guid, Text, Binary }

        public readonly string Name;
        public ushort Flags = 0x0001;                        // nullable; with key info also updatable or identity
        public (int table, bool key, string baseName) Browse; // with key info: table number (from 1), key, base column
        readonly Kind kind;
        readonly int size;           // Int/Float: bytes
        int maxChars, maxBytes, scale, intDigits;

        public TdsColumn(string name, Type clr, string pgType)
        {
            Name = name;
            if (clr == typeof(bool)) kind = Kind.Bit;
            else if (clr == typeof(short)) { kind = Kind.Int; size = 2; }
            else if (clr == typeof(int)) { kind = Kind.Int; size = 4; }
            else if (clr == typeof(long) || clr == typeof(uint)) { kind = Kind.Int; size = 8; }
            else if (clr == typeof(decimal)) kind = Kind.Decimal;
            else if (clr == typeof(float)) { kind = Kind.Float; size = 4; }
            else if (clr == typeof(double)) { kind = Kind.Float; size = 8; }
            else if (clr == typeof(DateTime) || clr == typeof(DateOnly)) kind = pgType == "date" ? Kind.Date : Kind.DateTime2;
            else if ((clr == typeof(TimeSpan) || clr == typeof(TimeOnly)) && pgType.StartsWith("time")) kind = Kind.Time;
            else if (clr == typeof(Guid)) kind = Kind.Guid;
            else if (clr == typeof(byte[])) kind = Kind.Binary;
            else kind = Kind.Text;
        }

        /// <summary>The value as this column writes it (Npgsql's value in, .NET value of the TDS type out).</summary>
        public object Normalize(object v)
        {
            if (v == null || v is DBNull) return null;
            switch (kind)
            {
                case Kind.Int: return Convert.ToInt64(v);
                case Kind.Float: return Convert.ToDouble(v);
                case Kind.Date: return v is DateOnly d ? d.ToDateTime(TimeOnly.MinValue) : v;
                case Kind.DateTime2: return v is DateTime dt && dt.Kind == DateTimeKind.Utc ? dt.ToLocalTime() : v is DateOnly d2 ? d2.ToDateTime(TimeOnly.MinValue) : v;
                case Kind.Time: return v is TimeOnly t ? t.ToTimeSpan() : v;
                case Kind.Text: return Text(v);
                default: return v;
            }
        }

        static string Text(object v)
        {
            if (v is string s) return s;
            if (v is Array a && !(v is byte[])) return "{" + string.Join(",", a.Cast<object>().Select(Text)) + "}";
            if (v is IFormattable f) return f.ToString(null, CultureInfo.InvariantCulture);
            return v?.ToString() ?? "NULL";
        }

        public void Measure(object v)
        {
            if (v is string s) maxChars = Math.Max(maxChars, s.Length);
            else if (v is byte[] b) maxBytes = Math.Max(maxBytes, b.Length);
            else if (v is decimal d)
            {
                scale = Math.Max(scale, d.Scale);
                intDigits = Math.Max(intDigits, Math.Truncate(Math.Abs(d)).ToString(CultureInfo.InvariantCulture).TrimStart('0').Length);
            }
        }

        bool Max => kind == Kind.Text ? maxChars > 4000 : maxBytes > 8000;

        public void WriteTypeInfo(TdsWriter w)
        {
            switch (kind)
            {
                case Kind.Bit: w.Byte(0x68); w.Byte(1); break;
                case Kind.Int: w.Byte(0x26); w.Byte(size); break;
                // Column metadata comes from the values being sent rather than from a declared
                // type: decimals are always precision 38 with the largest scale seen, and text and
                // binary columns are 8000 bytes or max depending on the longest value, with one
                // fixed collation. SQL Server describes each column's declared type, precision,
                // scale, length and collation.
                case Kind.Decimal:
                    // one scale for the column: the largest the values have, as far as 38 digits allow
                    scale = Math.Min(scale, Math.Min(28, 38 - intDigits));
                    w.Byte(0x6A); w.Byte(17); w.Byte(38); w.Byte(scale); break;
                case Kind.Float: w.Byte(0x6D); w.Byte(size); break;
                case Kind.Date: w.Byte(0x28); break;
                case Kind.Time: w.Byte(0x29); w.Byte(7); break;
                case Kind.DateTime2: w.Byte(0x2A); w.Byte(7); break;
                case Kind.Guid: w.Byte(0x24); w.Byte(16); break;
                case Kind.Text: w.Byte(0xE7); w.UShort(Max ? 0xFFFF : 8000); w.Bytes(TdsWriter.Collation); break;
                case Kind.Binary: w.Byte(0xA5); w.UShort(Max ? 0xFFFF : 8000); break;
            }
        }

        public void WriteValue(TdsWriter w, object v)
        {
            if (kind == Kind.Text || kind == Kind.Binary)
            {
                byte[] b = v == null ? null : v is string s ? Encoding.Unicode.GetBytes(s) : (byte[])v;
                if (Max)
                {
                    if (b == null) { w.Long(-1); return; }
                    w.Long(b.Length);
                    if (b.Length > 0) { w.Int(b.Length); w.Bytes(b); }
                    w.Int(0);
                }
                else if (b == null) w.UShort(0xFFFF);
                else { w.UShort(b.Length); w.Bytes(b); }
                return;
            }
            if (v == null) { w.Byte(0); return; }
            switch (kind)
            {
                case Kind.Bit: w.Byte(1); w.Byte((bool)v ? 1 : 0); break;
                case Kind.Int: w.Byte(size); w.LE((long)v, size); break;
                case Kind.Float:
                    w.Byte(size);
                    w.LE(size == 4 ? BitConverter.SingleToInt32Bits((float)(double)v) : BitConverter.DoubleToInt64Bits((double)v), size);
                    break;
                case Kind.Decimal:
                {
                    decimal d = Math.Round((decimal)v, scale);
                    int[] bits = decimal.GetBits(d);
                    var m = new BigInteger((uint)bits[0]) | new BigInteger((uint)bits[1]) << 32 | new BigInteger((uint)bits[2]) << 64;
                    m *= BigInteger.Pow(10, scale - d.Scale);
                    byte[] mb = m.ToByteArray();
                    w.Byte(17); w.Byte(d < 0 ? 0 : 1);
                    for (int i = 0; i < 16; i++) w.Byte(i < mb.Length ? mb[i] : 0);
                    break;
                }
                case Kind.Date: w.Byte(3); w.LE(((DateTime)v).Ticks / TimeSpan.TicksPerDay, 3); break;
                case Kind.Time: w.Byte(5); w.LE(((TimeSpan)v).Ticks, 5); break;
                case Kind.DateTime2:
                {
                    var dt = (DateTime)v;
                    w.Byte(8); w.LE(dt.TimeOfDay.Ticks, 5); w.LE(dt.Ticks / TimeSpan.TicksPerDay, 3);
                    break;
                }
                case Kind.Guid: w.Byte(16); w.Bytes(((Guid)v).ToByteArray()); break;
            }
        }
    }

    public sealed class TdsReader
    {
        readonly byte[] b;
        int pos;
        public TdsReader(byte[] data) { b = data; }

        public int Remaining => b.Length - pos;
        public byte Peek() => b[pos];
        public byte Byte() => b[pos++];
        public ushort UShort() { pos += 2; return (ushort)(b[pos - 2] | b[pos - 1] << 8); }
        public uint UInt() { pos += 4; return BitConverter.ToUInt32(b, pos - 4); }
        public ulong ULong() { pos += 8; return BitConverter.ToUInt64(b, pos - 8); }
        public byte[] Bytes(int n) { var r = new byte[n]; Array.Copy(b, pos, r, 0, n); pos += n; return r; }
        public string Ucs2(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));
        public string BVarchar() => Ucs2(Byte());
        public string UsVarchar() => Ucs2(UShort());
        public string Rest() => Ucs2(Remaining / 2);
        public void Skip(int n) => pos += n;

        /// <summary>ALL_HEADERS (transaction descriptor and the like) starts batch, RPC and transaction requests.</summary>
        public void SkipAllHeaders() { int total = (int)UInt(); pos += total - 4; }

        static long Le(byte[] v, int off, int n) { long r = 0; for (int i = n - 1; i >= 0; i--) r = r << 8 | v[off + i]; return r; }

        /// <summary>
        /// Reads one RPC parameter. Its value comes back as PostgreSQL text (an untyped literal), as byte[] for
        /// binary types, or null.
        /// </summary>
        public (string name, byte status, object value) Param()
        {
            string name = BVarchar();
            byte status = Byte();
            byte type = Byte();
            switch (type)
            {
                case 0x1F: return (name, status, null);
                case 0x30: case 0x32: case 0x34: case 0x38: case 0x7F:   // INT1, BIT, INT2, INT4, INT8
                case 0x3A: case 0x3B: case 0x3C: case 0x3D: case 0x3E: case 0x7A:
                {
                    int n = type switch { 0x30 => 1, 0x32 => 1, 0x34 => 2, 0x7F => 8, 0x3C => 8, 0x3D => 8, 0x3E => 8, _ => 4 };
                    return (name, status, Fixed(type, Bytes(n)));
                }
                case 0x24: case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F:  // GUIDN, INTN, BITN, FLTN, MONEYN, DATETIMN
                {
                    Byte();
                    int n = Byte();
                    return (name, status, n == 0 ? null : Fixed(type, Bytes(n)));
                }
                case 0x6A: case 0x6C: case 0x37: case 0x3F:              // DECIMAL(N), NUMERIC(N)
                {
                    Byte(); Byte(); int scale = Byte();
                    int n = Byte();
                    if (n == 0) return (name, status, null);
                    byte sign = Byte();
                    var m = new BigInteger(Bytes(n - 1), isUnsigned: true);
                    string digits = m.ToString().PadLeft(scale + 1, '0');
                    string text = scale == 0 ? digits : digits.Substring(0, digits.Length - scale) + "." + digits.Substring(digits.Length - scale);
                    return (name, status, (sign == 0 ? "-" : "") + text);
                }
                case 0x28: case 0x29: case 0x2A: case 0x2B:              // DATE, TIME, DATETIME2, DATETIMEOFFSET
                {
                    int scale = type == 0x28 ? 0 : Byte();
                    int n = Byte();
                    if (n == 0) return (name, status, null);
                    byte[] v = Bytes(n);
                    int tlen = type == 0x28 ? 0 : scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                    long ticks = Le(v, 0, tlen);
                    for (int i = scale; i < 7; i++) ticks *= 10;
                    var time = new TimeSpan(ticks);
                    if (type == 0x29) return (name, status, time.ToString(@"hh\:mm\:ss\.fffffff"));
                    var date = new DateTime(Le(v, tlen, 3) * TimeSpan.TicksPerDay);
                    if (type == 0x28) return (name, status, date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                    string dt = (date + time).ToString("yyyy-MM-dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
                    return (name, status, type == 0x2A ? dt : dt + "+00");  // DATETIMEOFFSET carries UTC
                }
                case 0xA5: case 0xAD: case 0xA7: case 0xAF: case 0xE7: case 0xEF:  // (N)VAR/CHAR, VAR/BINARY
                {
                    int max = UShort();
                    if (type != 0xA5 && type != 0xAD) Skip(5);  // collation
                    byte[] v;
                    if (max == 0xFFFF) v = Plp();
                    else { int n = UShort(); v = n == 0xFFFF ? null : Bytes(n); }
                    return (name, status, Decode(type, v));
                }
                case 0x22: case 0x23: case 0x63:                         // IMAGE, TEXT, NTEXT
                {
                    UInt();
                    if (type != 0x22) Skip(5);
                    uint n = UInt();
                    return (name, status, n == 0xFFFFFFFF ? null : Decode(type, Bytes((int)n)));
                }
                case 0xF1:                                               // XML
                    if (Byte() == 1) { BVarchar(); BVarchar(); UsVarchar(); }
                    return (name, status, Decode(0xE7, Plp()));
                default:
                    // Types without a case here, such as sql_variant, user-defined types and
                    // table-valued parameters, end the request with this exception, while SQL
                    // Server accepts them.
                    throw new NotSupportedException($"parameter {name}: TDS type 0x{type:X2} is not supported");
            }
        }

        byte[] Plp()
        {
            ulong total = ULong();
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            for (uint n = UInt(); n != 0; n = UInt()) ms.Write(Bytes((int)n));
            return ms.ToArray();
        }

        static object Decode(byte type, byte[] v)
        {
            if (v == null) return null;
            if (type == 0xA5 || type == 0xAD || type == 0x22) return v;
            if (type == 0xA7 || type == 0xAF || type == 0x23) return Encoding.Latin1.GetString(v);
            return Encoding.Unicode.GetString(v);
        }

        static string Fixed(byte type, byte[] v)
        {
            var inv = CultureInfo.InvariantCulture;
            int n = v.Length;
            switch (type)
            {
                case 0x24: return new Guid(v).ToString();
                case 0x32: case 0x68: return v[0] != 0 ? "true" : "false";
                case 0x30: case 0x34: case 0x38: case 0x7F: case 0x26:
                    return n == 1 ? v[0].ToString(inv) : n == 2 ? ((short)Le(v, 0, 2)).ToString(inv)
                         : n == 4 ? ((int)Le(v, 0, 4)).ToString(inv) : Le(v, 0, 8).ToString(inv);
                case 0x3B: case 0x3E: case 0x6D:
                    return n == 4 ? BitConverter.ToSingle(v, 0).ToString("R", inv) : BitConverter.ToDouble(v, 0).ToString("R", inv);
                case 0x3C: case 0x7A: case 0x6E:
                {
                    long units = n == 4 ? (int)Le(v, 0, 4) : (long)((ulong)(uint)Le(v, 0, 4) << 32 | (uint)Le(v, 4, 4));
                    return (units / 10000m).ToString(inv);
                }
                default:                                                 // DATETIME, SMALLDATETIME
                {
                    var basis = new DateTime(1900, 1, 1);
                    DateTime dt = n == 4
                        ? basis.AddDays((ushort)Le(v, 0, 2)).AddMinutes((ushort)Le(v, 2, 2))
                        : basis.AddDays((int)Le(v, 0, 4)).AddMilliseconds((long)((uint)Le(v, 4, 4) / 0.3 + 0.5));
                    return dt.ToString("yyyy-MM-dd HH:mm:ss.fff", inv);
                }
            }
        }
    }
}
