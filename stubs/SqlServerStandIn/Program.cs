// Stand-in for SQL Server, which can't be had here: speaks TDS 7.4 to the site's System.Data.SqlClient
// (Mono's managed client) and runs every request on MariaDB through MySqlConnector: an RPC calls the
// MariaDB procedure of that name with the same named parameters, a SQL batch runs as it is.
// Usage: dotnet SqlServerStandIn.dll [listen host:port] [MariaDB host:port]
// (or STANDIN_LISTEN / STANDIN_MARIADB; defaults 127.0.0.1:14330 and 127.0.0.1:3307).
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Text;
using MySqlConnector;

// Serves each TDS client on its own background thread through a TdsSession, which answers
// pre-login and login itself and turns every SQL batch or RPC into a MySqlCommand on that
// session's MariaDB connection.
var listen = Arg(0, "STANDIN_LISTEN", "127.0.0.1:14330");
var maria = Arg(1, "STANDIN_MARIADB", "127.0.0.1:3307");
var listener = new TcpListener(IPAddress.Parse(listen.Host), listen.Port);
listener.Start();
Console.WriteLine($"SqlServerStandIn: TDS on {listen.Host}:{listen.Port} -> MariaDB {maria.Host}:{maria.Port}");
while (true)
{
    var client = listener.AcceptTcpClient();
    new Thread(() => new TdsSession(client, maria.Host, maria.Port).Run()) { IsBackground = true }.Start();
}

(string Host, int Port) Arg(int i, string env, string def)
{
    var s = args.Length > i ? args[i] : Environment.GetEnvironmentVariable(env) ?? def;
    int c = s.LastIndexOf(':');
    return (s[..c], int.Parse(s[(c + 1)..]));
}

class TdsSession(TcpClient client, string mariaHost, int mariaPort)
{
    readonly Stream net = new BufferedStream(client.GetStream(), 65536);
    MySqlConnection db;
    string dbName = "";
    int packetSize = 4096;

    public void Run()
    {
        try
        {
            using (client)
                while (Read() is (var type, var status, var data))
                    switch (type)
                    {
                        case 0x12: PreLogin(); break;
                        case 0x10: if (!Login(data)) return; break;
                        case 0x06: var w = new TdsWriter(); w.Done(0xFD, 0x20, 0, 0); Send(w); break;
                        case 0x01: case 0x03:
                            if ((status & 0x18) != 0) Reset();
                            Request(type == 3, data); break;
                        default: Console.Error.WriteLine($"SqlServerStandIn: packet type {type} not handled"); return;
                    }
        }
        catch (Exception e) when (e is IOException or SocketException) { }
        catch (Exception e) { Console.Error.WriteLine("SqlServerStandIn: " + e); }
        finally { db?.Dispose(); }
    }

    (byte, byte, byte[])? Read()
    {
        var msg = new MemoryStream();
        var h = new byte[8];
        byte type = 0, status = 0;
        for (bool first = true; ; first = false)
        {
            if (net.ReadAtLeast(h, 8, false) < 8) return null;
            var body = new byte[(h[2] << 8 | h[3]) - 8];
            net.ReadExactly(body);
            msg.Write(body);
            if (first) (type, status) = (h[0], h[1]);
            if ((h[1] & 1) != 0) return (type, status, msg.ToArray());
        }
    }

    void Send(TdsWriter w)
    {
        var d = w.ToArray();
        int max = packetSize - 8, off = 0;
        byte id = 1;
        do
        {
            int n = Math.Min(max, d.Length - off);
            net.Write([4, (byte)(off + n == d.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 51, id++, 0]);
            net.Write(d, off, n);
            off += n;
        } while (off < d.Length);
        net.Flush();
    }

    void PreLogin()
    {
        // VERSION, ENCRYPTION = NOT_SUP, INSTOPT, MARS, terminator; then their data from offset 21.
        var w = new TdsWriter();
        w.Write(new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF, 15, 0, 7, 208, 0, 0, 2, 0, 0 });
        Send(w);
    }

    bool Login(byte[] d)
    {
        string Field(int at, bool scrambled = false)
        {
            var b = d.AsSpan(BitConverter.ToUInt16(d, at), BitConverter.ToUInt16(d, at + 2) * 2).ToArray();
            if (scrambled) for (int i = 0; i < b.Length; i++) { int x = b[i] ^ 0xA5; b[i] = (byte)(x << 4 | x >> 4); }
            return Encoding.Unicode.GetString(b);
        }
        int size = BitConverter.ToInt32(d, 8);
        string user = Field(40);
        dbName = Field(68);
        var w = new TdsWriter();
        try
        {
            db = new MySqlConnection(new MySqlConnectionStringBuilder
            {
                Server = mariaHost, Port = (uint)mariaPort, UserID = user, Password = Field(44, true), Database = dbName,
                CharacterSet = "utf8mb4", Pooling = false, GuidFormat = MySqlGuidFormat.None, ConvertZeroDateTime = true,
                AllowUserVariables = true, DefaultCommandTimeout = 0,
            }.ConnectionString);
            db.Open();
        }
        catch (Exception e)
        {
            w.Error(18456, 14, $"Login failed for user '{user}'. {e.Message}");
            w.Done(0xFD, 0x02, 0, 0);
            Send(w);
            return false;
        }
        w.EnvChange(1, dbName, "");
        w.Write((byte[])[0xE3, 8, 0, 7, 5, .. TdsWriter.Collation, 0]);
        w.LoginAck();
        if (size >= 512) w.EnvChange(4, size.ToString(), packetSize.ToString());
        w.Done(0xFD, 0, 0, 0);
        Send(w);
        if (size >= 512) packetSize = size;
        return true;
    }

    void Reset()
    {
        if (db.State != ConnectionState.Open) return;
        db.ResetConnectionAsync().GetAwaiter().GetResult();
        if (dbName != "" && db.Database != dbName) db.ChangeDatabase(dbName);
    }

    void Request(bool rpc, byte[] d)
    {
        var w = new TdsWriter();
        long mark = 0, affected = -1;
        ushort err = 0;
        try
        {
            var r = new TdsReader(d, BitConverter.ToInt32(d, 0));
            var cmd = new MySqlCommand(null, db);
            if (rpc)
            {
                int n = r.U16();
                // A procedure sent by number becomes a call of a MariaDB procedure named
                // sp_procid_ plus that number, unlike SQL Server, which runs its built-in
                // procedure of that number (10 is sp_executesql).
                cmd.CommandText = n == 0xFFFF ? "sp_procid_" + r.U16() : r.Str(n);
                cmd.CommandType = CommandType.StoredProcedure;
                r.U16();
                while (!r.End && r.Peek != 0x80 && r.Peek != 0xFF)
                {
                    string name = r.Str(r.U8());
                    byte flags = r.U8();
                    var v = r.Value();
                    // A parameter flagged to take its default value is passed as NULL here,
                    // whereas SQL Server uses the default declared by the procedure.
                    cmd.Parameters.AddWithValue(name, (flags & 2) != 0 ? DBNull.Value : v);
                }
            }
            else cmd.CommandText = r.Str((d.Length - r.Pos) / 2);
            if (db.State != ConnectionState.Open) { db.Close(); db.Open(); }
            using (var rd = cmd.ExecuteReader())
            {
                do
                {
                    if (rd.FieldCount == 0) continue;
                    var cols = w.ColMetadata(rd);
                    long rows = 0;
                    for (; rd.Read(); rows++) w.Row(rd, cols);
                    w.Done(rpc ? (byte)0xFF : (byte)0xFD, 0x11, 0xC1, rows);
                    mark = w.Position;
                } while (rd.NextResult());
                affected = rd.RecordsAffected;
            }
        }
        catch (Exception e)
        {
            if (e is not MySqlException) Console.Error.WriteLine("SqlServerStandIn: " + e.Message);
            w.Truncate(mark);
            w.Error(e is MySqlException me ? me.Number : 50000, 16, e.Message);
            err = 0x02;
        }
        // The return status is always 0 and no output parameters come back, unlike SQL Server,
        // which sends the procedure's RETURN value and output values.
        if (rpc) { w.Write((byte)0x79); w.Write(0); }
        ushort status = (ushort)(err | (affected >= 0 ? 0x10 : 0));
        w.Done(rpc ? (byte)0xFE : (byte)0xFD, status, 0, Math.Max(affected, 0));
        Send(w);
    }
}
