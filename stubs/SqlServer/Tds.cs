// Stands in for SQL Server: the TDS 7.4 wire protocol (packets, PRELOGIN, LOGIN7, tokens, type encodings)
// for one client connection; the statements themselves go to Session (SQLite).
using System.Net.Sockets;
using System.Text;

sealed class Tds
{
    // Chinese_PRC_CI_AS: LCID 0x0804, ignore case/kana/width, sort id 0 (code page 936).
    public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
    public static Encoding Gbk;

    readonly NetworkStream net;
    int packetSize = 4096;

    public Tds(TcpClient c) { net = c.GetStream(); }

    byte[] ReadExact(int n)
    {
        var b = new byte[n];
        for (int got = 0; got < n;)
        {
            int k = net.Read(b, got, n - got);
            if (k <= 0) return null;
            got += k;
        }
        return b;
    }

    // One message: its type, the first packet's status, and the joined payload.
    (byte type, byte status, byte[] data)? ReadMessage()
    {
        var ms = new MemoryStream();
        byte type = 0, status = 0;
        for (bool first = true; ; first = false)
        {
            var h = ReadExact(8);
            if (h == null) return null;
            var body = ReadExact((h[2] << 8 | h[3]) - 8);
            if (body == null) return null;
            if (first) { type = h[0]; status = h[1]; }
            ms.Write(body);
            if ((h[1] & 1) != 0) return (type, status, ms.ToArray());
        }
    }

    void Send(W w, byte type = 4)
    {
        var data = w.ToArray();
        int max = packetSize - 8, id = 1, off = 0;
        do
        {
            int n = Math.Min(max, data.Length - off);
            bool last = off + n >= data.Length;
            var p = new byte[n + 8];
            // Bytes 4 and 5 of the header, the SPID, stay zero, where SQL Server puts the
            // session's process id.
            p[0] = type; p[1] = (byte)(last ? 1 : 0); p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
            p[6] = (byte)id++;
            Buffer.BlockCopy(data, off, p, 8, n);
            net.Write(p);
            off += n;
        } while (off < data.Length);
    }

    public void Run(Catalog cat)
    {
        // PRELOGIN: version 11.0, no encryption, instance ok, no MARS.
        var m = ReadMessage();
        if (m == null || m.Value.type != 0x12) return;
        var w = new W();
        byte[] opts = { 0, 1, 2, 3, 4 };
        int[] lens = { 6, 1, 1, 0, 1 };
        int off = opts.Length * 5 + 1;
        for (int i = 0; i < opts.Length; i++) { w.U8(opts[i]); w.U16BE(off); w.U16BE(lens[i]); off += lens[i]; }
        w.U8(0xFF);
        // Encryption is answered as not supported whatever the client asks, while SQL Server can
        // offer or require TLS.
        w.Bytes(new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }); w.U8(2); w.U8(0); w.U8(0);
        Send(w);

        // LOGIN7: only the packet size and the initial catalog matter; any user/password goes.
        m = ReadMessage();
        if (m == null || m.Value.type != 0x10) return;
        var d = m.Value.data;
        packetSize = Math.Clamp(BitConverter.ToInt32(d, 8), 512, 32767);
        string db = Str(d, 68);
        var s = new Session(cat);
        w = new W();
        try { s.Login(string.IsNullOrEmpty(db) ? "master" : db); }
        catch (SqlError e)
        {
            w.Error(e.Number, e.Message); w.Error(18456, "Login failed for user '" + Str(d, 40) + "'.");
            w.Done(0xFD, 2, 0, 0); Send(w); return;
        }
        w.EnvChange(1, s.Db, "master");
        w.Info(5701, "Changed database context to '" + s.Db + "'.");
        w.EnvCollation();
        w.EnvChange(4, packetSize.ToString(), "4096");
        w.U8(0xAD); var prog = "Microsoft SQL Server";
        w.U16(1 + 4 + 1 + prog.Length * 2 + 4); w.U8(1); w.Bytes(new byte[] { 0x74, 0, 0, 4 });
        w.BVarchar(prog); w.Bytes(new byte[] { 11, 0, 0x0C, 0x38 });
        w.Done(0xFD, 0, 0, 0);
        Send(w);

        try
        {
            while ((m = ReadMessage()) != null)
            {
                var (type, status, data) = m.Value;
                if ((status & 0x18) != 0) s.Reset();
                w = new W();
                try
                {
                    if (type == 6) { w.Done(0xFD, 0x20, 0, 0); Send(w); continue; }
                    var r = new BinaryReader(new MemoryStream(data), Encoding.Unicode);
                    r.BaseStream.Position = r.ReadInt32(); // ALL_HEADERS
                    if (type == 1)
                        s.Execute(new string(r.ReadChars((int)(r.BaseStream.Length - r.BaseStream.Position) / 2)), null, w, false);
                    else if (type == 3) Rpc(r, s, w);
                    else if (type == 0x0E) Tm(r, s, w);
                    else throw new InvalidDataException("message type " + type + " is not carried");
                }
                catch (Exception e) when (e is not IOException)
                {
                    w = new W(); w.Error(50000, e.Message); w.Done(0xFD, 2, 0, 0);
                }
                Send(w);
            }
        }
        finally { s.Dispose(); }
    }

    static string Str(byte[] d, int at)
    {
        int o = BitConverter.ToUInt16(d, at), n = BitConverter.ToUInt16(d, at + 2);
        return Encoding.Unicode.GetString(d, o, n * 2);
    }

    // Transaction-manager requests: begin (5), commit (7), rollback (8).
    static void Tm(BinaryReader r, Session s, W w)
    {
        int req = r.ReadUInt16();
        try
        {
            if (req == 5) { long id = s.Begin(); w.U8(0xE3); w.U16(11); w.U8(8); w.U8(8); w.I64(id); w.U8(0); }
            else if (req == 7 || req == 8)
            {
                long id = req == 7 ? s.Commit() : s.Rollback();
                w.U8(0xE3); w.U16(11); w.U8((byte)(req == 7 ? 9 : 10)); w.U8(0); w.U8(8); w.I64(id);
            }
            else throw new SqlError(0, "unsupported transaction request " + req);
            w.Done(0xFD, 0, 0, 0);
        }
        catch (SqlError e) { w.Error(e.Number, e.Message); w.Done(0xFD, 2, 0, 0); }
    }

    // RPC: sp_executesql (by id 10 or by name) or a named procedure; parameters are decoded for real.
    static void Rpc(BinaryReader r, Session s, W w)
    {
        int n = r.ReadUInt16();
        // Only procedure id 10 is known. SQL Server also accepts other numbered system procedures
        // such as sp_prepexec, and these become "?" here.
        string proc = n == 0xFFFF ? (r.ReadUInt16() == 10 ? "sp_executesql" : "?") : new string(r.ReadChars(n));
        r.ReadUInt16(); // option flags
        var ps = new List<(string name, object value)>();
        while (r.BaseStream.Position < r.BaseStream.Length)
        {
            var name = new string(r.ReadChars(r.ReadByte()));
            // Parameter status flags are read and dropped, so output parameters get no RETURNVALUE
            // token back, unlike SQL Server.
            r.ReadByte(); // status flags
            ps.Add((name, ReadValue(r)));
        }
        if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            var prms = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (var p in ps.Skip(2)) prms[p.name] = p.value;
            s.Execute((string)ps[0].value, prms, w, true);
        }
        else s.Procedure(proc, ps, w);
    }

    // A parameter's TYPE_INFO and value, as the client sent them, turned into what SQLite stores.
    static object ReadValue(BinaryReader r)
    {
        byte t = r.ReadByte();
        switch (t)
        {
            case 0x1F: return null;
            case 0x30: return (long)r.ReadByte();
            case 0x32: return (long)r.ReadByte();
            case 0x34: return (long)r.ReadInt16();
            case 0x38: return (long)r.ReadInt32();
            case 0x7F: return r.ReadInt64();
            case 0x3B: return (double)r.ReadSingle();
            case 0x3E: return r.ReadDouble();
            case 0x3D: return Fixed(r, 0x6F, 8);
            case 0x3A: return Fixed(r, 0x6F, 4);
            case 0x3C: return Fixed(r, 0x6E, 8);
            case 0x7A: return Fixed(r, 0x6E, 4);
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                {
                    r.ReadByte(); int len = r.ReadByte();
                    return len == 0 ? null : Fixed(r, t, len);
                }
            case 0x6A: case 0x6C:
                {
                    r.ReadByte(); r.ReadByte(); int scale = r.ReadByte(); int len = r.ReadByte();
                    if (len == 0) return null;
                    bool pos = r.ReadByte() == 1;
                    var mag = new System.Numerics.BigInteger(r.ReadBytes(len - 1), isUnsigned: true);
                    var v = (decimal)mag / (decimal)Math.Pow(10, scale);
                    if (!pos) v = -v;
                    return scale == 0 && v >= long.MinValue && v <= long.MaxValue ? (object)(long)v : (double)v;
                }
            case 0xA5: case 0xA7: case 0xAD: case 0xAF: case 0xE7: case 0xEF:
                {
                    int max = r.ReadUInt16();
                    if (t == 0xA7 || t == 0xAF || t == 0xE7 || t == 0xEF) r.ReadBytes(5);
                    byte[] b;
                    if (max == 0xFFFF) b = Plp(r);
                    else { int len = r.ReadUInt16(); b = len == 0xFFFF ? null : r.ReadBytes(len); }
                    return b == null ? null : Decode(t, b);
                }
            case 0x22: case 0x23: case 0x63:
                {
                    r.ReadInt32();
                    if (t != 0x22) r.ReadBytes(5);
                    int len = r.ReadInt32();
                    return len == -1 ? null : Decode(t, r.ReadBytes(len));
                }
            // Date, time, datetime2 and datetimeoffset parameters end here, though SQL Server
            // accepts them under TDS 7.4.
            default: throw new InvalidDataException("parameter type 0x" + t.ToString("X2") + " is not carried");
        }
    }

    static byte[] Plp(BinaryReader r)
    {
        ulong total = r.ReadUInt64();
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (int n; (n = r.ReadInt32()) != 0;) ms.Write(r.ReadBytes(n));
        return ms.ToArray();
    }

    static object Decode(byte t, byte[] b) => t switch
    {
        0xA7 or 0xAF or 0x23 => Gbk.GetString(b),
        0xE7 or 0xEF or 0x63 => Encoding.Unicode.GetString(b),
        _ => b,
    };

    static object Fixed(BinaryReader r, byte t, int len)
    {
        switch (t)
        {
            case 0x26: return len == 1 ? r.ReadByte() : len == 2 ? r.ReadInt16() : len == 4 ? r.ReadInt32() : r.ReadInt64();
            case 0x68: return (long)r.ReadByte();
            case 0x6D: return len == 4 ? r.ReadSingle() : r.ReadDouble();
            case 0x6E: return len == 4 ? r.ReadInt32() / 10000.0 : (((long)r.ReadInt32() << 32) | r.ReadUInt32()) / 10000.0;
            case 0x24: return new Guid(r.ReadBytes(16)).ToString().ToUpperInvariant();
            default: // 0x6F datetime
                DateTime dt = len == 4
                    ? new DateTime(1900, 1, 1).AddDays(r.ReadUInt16()).AddMinutes(r.ReadUInt16())
                    : new DateTime(1900, 1, 1).AddDays(r.ReadInt32()).AddMilliseconds(Math.Round(r.ReadUInt32() * 10 / 3.0));
                return W.DateText(dt);
        }
    }
}

// A SQL Server error as it goes back to the client (an ERROR token).
sealed class SqlError : Exception
{
    public int Number;
    public SqlError(int number, string message) : base(message) { Number = number; }
}

// Token stream writer (little-endian, as TDS is but for its headers).
sealed class W
{
    readonly MemoryStream ms = new();
    public byte[] ToArray() => ms.ToArray();
    public void U8(byte v) => ms.WriteByte(v);
    public void U16(int v) { U8((byte)v); U8((byte)(v >> 8)); }
    public void U16BE(int v) { U8((byte)(v >> 8)); U8((byte)v); }
    public void I32(int v) => Bytes(BitConverter.GetBytes(v));
    public void I64(long v) => Bytes(BitConverter.GetBytes(v));
    public void Bytes(byte[] b) => ms.Write(b);
    public void BVarchar(string s) { U8((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsVarchar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public static string DateText(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff");

    public void EnvChange(byte type, string now, string old)
    {
        U8(0xE3); U16(3 + 2 * (now.Length + old.Length)); U8(type); BVarchar(now); BVarchar(old);
    }
    public void EnvCollation() { U8(0xE3); U16(8); U8(7); U8(5); Bytes(Tds.Collation); U8(0); }

    public void Error(int number, string msg, byte token = 0xAA, byte cls = 16)
    {
        U8(token); U16(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + 2 * "SQLSTANDIN".Length + 1 + 4);
        // The server name in every ERROR and INFO token is this fixed text, not the instance name
        // that SQL Server reports.
        I32(number); U8(1); U8(cls); UsVarchar(msg); BVarchar("SQLSTANDIN"); BVarchar(""); I32(1);
    }
    public void Info(int number, string msg) => Error(number, msg, 0xAB, 0);

    // DONE (0xFD), DONEPROC (0xFE), DONEINPROC (0xFF); status 1 more, 2 error, 0x10 count.
    public void Done(byte token, int status, int curCmd, long count) { U8(token); U16(status); U16(curCmd); I64(count); }

    public void Result(Result res)
    {
        U8(0x81); U16(res.Cols.Count);
        foreach (var c in res.Cols)
        {
            I32(c.Kind == "timestamp" ? 0x50 : 0); U16(1);
            switch (c.Kind)
            {
                case "int": U8(0x26); U8(4); break;
                case "bigint": U8(0x26); U8(8); break;
                case "smallint": U8(0x26); U8(2); break;
                case "tinyint": U8(0x26); U8(1); break;
                case "bit": U8(0x68); U8(1); break;
                case "datetime": U8(0x6F); U8(8); break;
                case "float": U8(0x6D); U8(8); break;
                case "money": U8(0x6E); U8(8); break;
                case "decimal": U8(0x6C); U8(17); U8(38); U8(c.Scale); break;
                // Every varchar, nvarchar and varbinary column is described with length 8000
                // whatever its declared size, whereas SQL Server reports the column's own length.
                case "varchar": U8(0xA7); U16(8000); Bytes(Tds.Collation); break;
                case "nvarchar": U8(0xE7); U16(8000); Bytes(Tds.Collation); break;
                case "timestamp": U8(0xAD); U16(8); break;
                case "varbinary": U8(0xA5); U16(8000); break;
                default: // text, ntext, image
                    U8(c.Kind == "text" ? (byte)0x23 : c.Kind == "ntext" ? (byte)0x63 : (byte)0x22); I32(int.MaxValue);
                    if (c.Kind != "image") Bytes(Tds.Collation);
                    U8(1); UsVarchar("T"); break;
            }
            BVarchar(c.Name);
        }
        foreach (var row in res.Rows)
        {
            U8(0xD1);
            for (int i = 0; i < row.Length; i++) Value(res.Cols[i], row[i]);
        }
    }

    void Value(Col c, object v)
    {
        bool isNull = v == null || v is DBNull;
        switch (c.Kind)
        {
            case "int": case "bigint": case "smallint": case "tinyint": case "bit":
                {
                    int n = c.Kind switch { "int" => 4, "bigint" => 8, "smallint" => 2, _ => 1 };
                    if (isNull) { U8(0); break; }
                    long x = Convert.ToInt64(v, System.Globalization.CultureInfo.InvariantCulture);
                    U8((byte)n); Bytes(BitConverter.GetBytes(x).AsSpan(0, n).ToArray()); break;
                }
            case "datetime":
                {
                    if (isNull) { U8(0); break; }
                    var d = v is string s ? DateTime.Parse(s, System.Globalization.CultureInfo.InvariantCulture) : new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v));
                    var t = d - new DateTime(1900, 1, 1);
                    U8(8); I32(t.Days); I32((int)Math.Round((t - TimeSpan.FromDays(t.Days)).TotalMilliseconds * 0.3)); break;
                }
            case "float":
                if (isNull) { U8(0); break; }
                U8(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(v, System.Globalization.CultureInfo.InvariantCulture))); break;
            case "money":
                {
                    if (isNull) { U8(0); break; }
                    long x = (long)Math.Round(Convert.ToDecimal(v, System.Globalization.CultureInfo.InvariantCulture) * 10000);
                    U8(8); I32((int)(x >> 32)); I32((int)x); break;
                }
            case "decimal":
                {
                    if (isNull) { U8(0); break; }
                    decimal x = Math.Round(Convert.ToDecimal(v, System.Globalization.CultureInfo.InvariantCulture) * (decimal)Math.Pow(10, c.Scale));
                    var mag = new System.Numerics.BigInteger(Math.Abs(x)).ToByteArray(isUnsigned: true);
                    U8(17); U8((byte)(x < 0 ? 0 : 1)); var b = new byte[16]; mag.CopyTo(b, 0); Bytes(b); break;
                }
            case "varchar": case "nvarchar": case "timestamp": case "varbinary":
                {
                    if (isNull) { U16(0xFFFF); break; }
                    var b = Raw(c, v); U16(b.Length); Bytes(b); break;
                }
            default:
                {
                    if (isNull) { U8(0); break; }
                    var b = Raw(c, v); U8(16); Bytes(new byte[16]); Bytes(new byte[8]); I32(b.Length); Bytes(b); break;
                }
        }
    }

    static byte[] Raw(Col c, object v)
    {
        if (c.Kind == "timestamp")
        {
            if (v is byte[] tb) return tb;
            var b = BitConverter.GetBytes(Convert.ToInt64(v)); Array.Reverse(b); return b;
        }
        if (v is byte[] bytes) return bytes;
        var s = Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
        return c.Kind == "nvarchar" || c.Kind == "ntext" ? Encoding.Unicode.GetBytes(s) : Tds.Gbk.GetBytes(s);
    }
}
