/*
 * Builds the response token stream for TdsSession, with column metadata and one row token per
 * record from a MySqlDataReader plus done, error, environment-change and login tokens, and parses
 * RPC parameter values back into .NET objects for MySqlCommand.
 */
using System.Globalization;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Text;
using MySqlConnector;

// Writes TDS tokens (little-endian) into one response message.
class TdsWriter() : BinaryWriter(new MemoryStream())
{
    public static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34];
    MemoryStream Ms { get { Flush(); return (MemoryStream)OutStream; } }
    public long Position => Ms.Position;
    public byte[] ToArray() => Ms.ToArray();
    public void Truncate(long at) => Ms.SetLength(at);

    void B(string s) { Write((byte)s.Length); Write(Encoding.Unicode.GetBytes(s)); }

    public void Done(byte token, ushort status, ushort cmd, long count) { Write(token); Write(status); Write(cmd); Write(count); }

    public void EnvChange(byte type, string now, string old)
    {
        Write((byte)0xE3); Write((ushort)(3 + 2 * (now.Length + old.Length))); Write(type); B(now); B(old);
    }

    public void Error(int number, byte cls, string msg)
    {
        const string server = "SqlServerStandIn";
        if (msg.Length > 4000) msg = msg[..4000];
        Write((byte)0xAA); Write((ushort)(14 + 2 * (msg.Length + server.Length)));
        Write(number); Write((byte)1); Write(cls);
        Write((ushort)msg.Length); Write(Encoding.Unicode.GetBytes(msg)); B(server); B(""); Write(1);
    }

    public void LoginAck()
    {
        const string name = "Microsoft SQL Server";
        Write((byte)0xAD); Write((ushort)(10 + 2 * name.Length)); Write(new byte[] { 1, 0x74, 0, 0, 4 });
        B(name); Write(new byte[] { 15, 0, 7, 208 });
    }

    // Column kinds: b bit, 1/2/4/8 int of that size, d decimal, f real, F float, t datetime2, x varbinary(max), s nvarchar(max).
    public (char Kind, byte Scale)[] ColMetadata(MySqlDataReader rd)
    {
        var schema = rd.GetColumnSchema();
        var cols = new (char, byte)[rd.FieldCount];
        Write((byte)0x81); Write((ushort)cols.Length);
        for (int i = 0; i < cols.Length; i++)
        {
            // Every column is described with one of these few types, so a char, varchar or time
            // column that SQL Server would report as such comes out as nvarchar(max), a date
            // column as datetime2(7) and an unsigned 64-bit column as decimal(38).
            var t = rd.GetFieldType(i);
            byte scale = (byte)Math.Min(schema[i].NumericScale ?? 0, 38);
            bool bit = schema[i] is MySqlDbColumn { ProviderType: MySqlDbType.Bit, ColumnSize: 1 };
            (char k, byte[] info) = (bit ? TypeCode.Boolean : Type.GetTypeCode(t)) switch
            {
                TypeCode.Boolean => ('b', new byte[] { 0x68, 1 }),
                TypeCode.Byte => ('1', new byte[] { 0x26, 1 }),
                TypeCode.SByte or TypeCode.Int16 => ('2', new byte[] { 0x26, 2 }),
                TypeCode.UInt16 or TypeCode.Int32 => ('4', new byte[] { 0x26, 4 }),
                TypeCode.UInt32 or TypeCode.Int64 => ('8', new byte[] { 0x26, 8 }),
                TypeCode.Decimal or TypeCode.UInt64 => ('d', new byte[] { 0x6A, 17, 38, scale }),
                TypeCode.Single => ('f', new byte[] { 0x6D, 4 }),
                TypeCode.Double => ('F', new byte[] { 0x6D, 8 }),
                TypeCode.DateTime => ('t', new byte[] { 0x2A, 7 }),
                _ when t == typeof(byte[]) => ('x', new byte[] { 0xA5, 0xFF, 0xFF }),
                _ => ('s', [0xE7, 0xFF, 0xFF, .. Collation]),
            };
            cols[i] = (k, scale);
            Write(0); Write((ushort)1); Write(info);
            var name = rd.GetName(i);
            B(name.Length > 128 ? name[..128] : name);
        }
        return cols;
    }

    public void Row(MySqlDataReader rd, (char Kind, byte Scale)[] cols)
    {
        Write((byte)0xD1);
        for (int i = 0; i < cols.Length; i++)
        {
            var (k, scale) = cols[i];
            var v = rd.GetValue(i);
            if (v is DBNull) { if (k is 's' or 'x') Write(ulong.MaxValue); else Write((byte)0); continue; }
            switch (k)
            {
                case 'b': Write((byte)1); Write(Convert.ToBoolean(v)); break;
                case 'f': Write((byte)4); Write((float)v); break;
                case 'F': Write((byte)8); Write((double)v); break;
                case 't':
                    var dt = (DateTime)v;
                    Write((byte)8); Write(BitConverter.GetBytes(dt.TimeOfDay.Ticks), 0, 5);
                    Write(BitConverter.GetBytes(dt.Date.Ticks / TimeSpan.TicksPerDay), 0, 3); break;
                case 'd': Decimal(Convert.ToDecimal(v), scale); break;
                case 'x': Plp((byte[])v); break;
                case 's': Plp(Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture))); break;
                default: int n = k - '0'; Write((byte)n); Write(BitConverter.GetBytes(Convert.ToInt64(v)), 0, n); break;
            }
        }
    }

    void Decimal(decimal v, byte scale)
    {
        int[] bits = decimal.GetBits(v);
        var m = new BigInteger(MemoryMarshal.AsBytes(bits.AsSpan(0, 3)), isUnsigned: true);
        int s = (bits[3] >> 16) & 0xFF;
        m = s <= scale ? m * BigInteger.Pow(10, scale - s) : m / BigInteger.Pow(10, s - scale);
        var mag = new byte[16];
        m.TryWriteBytes(mag, out _, isUnsigned: true);
        Write((byte)17); Write((byte)(v < 0 ? 0 : 1)); Write(mag);
    }

    void Plp(byte[] b) { Write((ulong)b.Length); if (b.Length > 0) { Write(b.Length); Write(b); } Write(0); }
}

// Reads an RPC request's parameter values as SqlClient sends them.
class TdsReader(byte[] d, int pos)
{
    public int Pos = pos;
    public bool End => Pos >= d.Length;
    public byte Peek => d[Pos];
    public byte U8() => d[Pos++];
    public int U16() { Pos += 2; return BitConverter.ToUInt16(d, Pos - 2); }
    byte[] Bytes(int n) { Pos += n; return d[(Pos - n)..Pos]; }
    public string Str(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));

    public object Value()
    {
        byte t = U8();
        switch (t)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F:
                U8();
                var b = Bytes(U8());
                if (b.Length == 0) return DBNull.Value;
                var day0 = new DateTime(1900, 1, 1);
                return t switch
                {
                    0x68 => b[0] != 0,
                    0x6D => b.Length == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b),
                    0x6F => b.Length == 4 ? day0.AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2))
                        : day0.AddDays(BitConverter.ToInt32(b)).AddTicks(BitConverter.ToUInt32(b, 4) * 100000L / 3),
                    _ => b.Length switch { 1 => b[0], 2 => BitConverter.ToInt16(b), 4 => BitConverter.ToInt32(b), _ => (object)BitConverter.ToInt64(b) },
                };
            case 0x6A: case 0x6C:
                U8(); U8();
                byte scale = U8();
                var m = Bytes(U8());
                if (m.Length == 0) return DBNull.Value;
                var bits = decimal.GetBits((decimal)new BigInteger(m.AsSpan(1), isUnsigned: true));
                return new decimal(bits[0], bits[1], bits[2], m[0] == 0, scale);
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                int max = U16();
                bool binary = t is 0xA5 or 0xAD;
                if (!binary) Pos += 5;
                int n = max == 0xFFFF ? -1 : U16();
                byte[] v = max == 0xFFFF ? Plp() : n == 0xFFFF ? null : Bytes(n);
                if (v == null) return DBNull.Value;
                return binary ? v : t is 0xE7 or 0xEF ? Encoding.Unicode.GetString(v) : Encoding.Latin1.GetString(v);
            // Parameter types not listed above, such as uniqueidentifier, date or datetime2, are
            // refused here, while SQL Server accepts them.
            default: throw new NotSupportedException($"The stand-in does not read parameters of TDS type 0x{t:X2}.");
        }
    }

    byte[] Plp()
    {
        if (BitConverter.ToUInt64(Bytes(8)) == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (int n; (n = BitConverter.ToInt32(Bytes(4))) != 0;) ms.Write(Bytes(n));
        return ms.ToArray();
    }
}
