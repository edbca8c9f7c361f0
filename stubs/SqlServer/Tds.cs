// TDS framing and tokens for the SQL Server stand-in (see Program.cs).
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStub;

/// <summary>A column of a result set as sent in COLMETADATA.</summary>
public sealed class ColumnInfo
{
    public string Name;
    public TypeSpec Type;
    public ColumnInfo(string name, TypeSpec type) { Name = name; Type = type; }
}

/// <summary>Builds a token stream (the payload of tabular result packets).</summary>
public sealed class TokenWriter
{
    readonly MemoryStream ms = new MemoryStream();
    public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 }; // Chinese_PRC_CI_AS (LCID 0x0804)

    public byte[] ToArray() => ms.ToArray();
    public void Clear() => ms.SetLength(0);
    public long Length => ms.Length;

    void B(byte b) => ms.WriteByte(b);
    void U16(int v) { B((byte)v); B((byte)(v >> 8)); }
    void I32(int v) { U16(v & 0xFFFF); U16((v >> 16) & 0xFFFF); }
    void I64(long v) { I32((int)v); I32((int)(v >> 32)); }
    void Bytes(byte[] b) => ms.Write(b, 0, b.Length);
    void BVarchar(string s) { s ??= ""; B((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    void UsVarchar(string s) { s ??= ""; U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

    public void EnvChange(byte type, string newValue, string oldValue)
    {
        var nv = Encoding.Unicode.GetBytes(newValue); var ov = Encoding.Unicode.GetBytes(oldValue);
        B(0xE3); U16(3 + nv.Length + ov.Length); B(type);
        B((byte)newValue.Length); Bytes(nv); B((byte)oldValue.Length); Bytes(ov);
    }
    public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
    {
        B(0xE3); U16(3 + newValue.Length + oldValue.Length); B(type);
        B((byte)newValue.Length); Bytes(newValue); B((byte)oldValue.Length); Bytes(oldValue);
    }
    public void EnvChangeCollation()
    {
        B(0xE3); U16(1 + 1 + 5 + 1); B(7); B(5); Bytes(Collation); B(0);
    }
    public void LoginAck()
    {
        string prog = "Microsoft SQL Server";
        B(0xAD); U16(1 + 4 + 1 + prog.Length * 2 + 4);
        // The TDS version in LOGINACK is the same fixed value for every client, whatever version
        // the client's LOGIN7 asks for; SQL Server answers with the version it agrees on with that
        // client.
        B(1); B(0x74); B(0x00); B(0x00); B(0x04);
        BVarchar(prog);
        B(9); B(0); B(0x05); B(0x77); // 9.0.1399 (SQL Server 2005)
    }
    public void Done(byte token, int status, int curCmd, long count)
    {
        B(token); U16(status); U16(curCmd); I64(count);
    }
    public const byte DONE = 0xFD, DONEPROC = 0xFE, DONEINPROC = 0xFF;

    public void Message(bool error, int number, byte state, byte cls, string msg, string proc, int line)
    {
        var m = new TokenWriter();
        m.I32(number); m.B(state); m.B(cls); m.UsVarchar(msg); m.BVarchar("SQLSTUB"); m.BVarchar(proc ?? ""); m.I32(line);
        var body = m.ToArray();
        B(error ? (byte)0xAA : (byte)0xAB); U16(body.Length); Bytes(body);
    }
    public void ReturnStatus(int v) { B(0x79); I32(v); }

    public void ColMetadata(IList<ColumnInfo> cols)
    {
        B(0x81); U16(cols.Count);
        foreach (var c in cols)
        {
            // Every column is flagged nullable with user type 0, whatever the column really
            // allows; SQL Server sets these flags from the column's actual definition.
            I32(0); U16(0x0001 | 0x0008); // nullable, updatable-unknown
            TypeInfo(c.Type);
            BVarchar(c.Name);
        }
    }

    public void ReturnValue(int ordinal, string name, TypeSpec t, object value)
    {
        B(0xAC); U16(ordinal); BVarchar(name); B(0x01); I32(0); U16(0x0001);
        TypeInfo(t, forParam: true);
        Value(t, value, forParam: true);
    }

    void TypeInfo(TypeSpec t, bool forParam = false)
    {
        switch (t.Kind)
        {
            case TK.TinyInt: B(0x26); B(1); break;
            case TK.SmallInt: B(0x26); B(2); break;
            case TK.Int: B(0x26); B(4); break;
            case TK.BigInt: B(0x26); B(8); break;
            case TK.Bit: B(0x68); B(1); break;
            case TK.Float: B(0x6D); B(8); break;
            case TK.Real: B(0x6D); B(4); break;
            case TK.Money: B(0x6E); B(8); break;
            case TK.DateTime: B(0x6F); B(8); break;
            // Decimal is always declared with the largest length, 17, whatever the precision; SQL
            // Server sends 5, 9, 13 or 17 according to the precision.
            case TK.Decimal: B(0x6A); B(17); B((byte)Math.Max((int)t.Precision, 1)); B(t.Scale); break;
            case TK.Guid: B(0x24); B(16); break;
            case TK.String:
                // Short string columns are always declared as nvarchar with an 8000-byte maximum
                // and the fixed collation, ignoring the spec's Length; SQL Server sends each
                // column's own type (varchar or nvarchar), declared length and collation.
                if (t.Long && !forParam) { B(0x63); I32(0x7FFFFFFE); Bytes(Collation); B(1); UsVarchar("T"); }
                else if (t.Long || t.Max) { B(0xE7); U16(0xFFFF); Bytes(Collation); }
                else { B(0xE7); U16(8000); Bytes(Collation); }
                break;
            case TK.Binary:
                if (t.Long && !forParam) { B(0x22); I32(0x7FFFFFFF); B(1); UsVarchar("T"); }
                else if (t.Long || t.Max) { B(0xA5); U16(0xFFFF); }
                else { B(0xA5); U16(8000); }
                break;
            default: throw new InvalidOperationException("no TDS type for " + t.Kind);
        }
    }

    public void Row(IList<ColumnInfo> cols, object[] row)
    {
        B(0xD1);
        for (int i = 0; i < cols.Count; i++) Value(cols[i].Type, row[i]);
    }

    static readonly DateTime Base1900 = new DateTime(1900, 1, 1);

    void Value(TypeSpec t, object v, bool forParam = false)
    {
        if (v is DBNull) v = null;
        if (v != null) v = Values.Convert(v, t);
        switch (t.Kind)
        {
            case TK.TinyInt: if (v == null) B(0); else { B(1); B((byte)(long)v); } break;
            case TK.SmallInt: if (v == null) B(0); else { B(2); U16((short)(long)v); } break;
            case TK.Int: if (v == null) B(0); else { B(4); I32((int)(long)v); } break;
            case TK.BigInt: if (v == null) B(0); else { B(8); I64((long)v); } break;
            case TK.Bit: if (v == null) B(0); else { B(1); B((long)v != 0 ? (byte)1 : (byte)0); } break;
            case TK.Float: if (v == null) B(0); else { B(8); Bytes(BitConverter.GetBytes((double)v)); } break;
            case TK.Real: if (v == null) B(0); else { B(4); Bytes(BitConverter.GetBytes((float)(double)v)); } break;
            case TK.Money:
                if (v == null) B(0);
                else { long m = (long)decimal.Round((decimal)v * 10000m); B(8); I32((int)(m >> 32)); I32((int)(m & 0xFFFFFFFF)); }
                break;
            case TK.DateTime:
                if (v == null) B(0);
                else
                {
                    var d = (DateTime)v;
                    int days = (int)(d.Date - Base1900).TotalDays;
                    long ticks = (long)Math.Round((d - d.Date).Ticks / (TimeSpan.TicksPerMillisecond * 10 / 3.0));
                    if (ticks >= 300L * 86400) { ticks = 0; days++; }
                    B(8); I32(days); I32((int)(uint)ticks);
                }
                break;
            case TK.Decimal:
                if (v == null) B(0);
                else
                {
                    var d = decimal.Round((decimal)v, t.Scale);
                    var bi = new BigInteger(decimal.Truncate(Math.Abs(d) * Pow10(t.Scale)));
                    var mag = bi.ToByteArray(isUnsigned: true, isBigEndian: false);
                    var buf = new byte[16]; Array.Copy(mag, buf, Math.Min(16, mag.Length));
                    B(17); B(d < 0 ? (byte)0 : (byte)1); Bytes(buf);
                }
                break;
            case TK.Guid: if (v == null) B(0); else { B(16); Bytes(((Guid)v).ToByteArray()); } break;
            case TK.String:
                {
                    var bytes = v == null ? null : Encoding.Unicode.GetBytes((string)v);
                    if (t.Long && !forParam) LongValue(bytes);
                    else if (t.Long || t.Max) Plp(bytes);
                    else if (bytes == null) U16(0xFFFF);
                    else { U16(bytes.Length); Bytes(bytes); }
                }
                break;
            case TK.Binary:
                {
                    var bytes = (byte[])v;
                    if (t.Long && !forParam) LongValue(bytes);
                    else if (t.Long || t.Max) Plp(bytes);
                    else if (bytes == null) U16(0xFFFF);
                    else { U16(bytes.Length); Bytes(bytes); }
                }
                break;
        }
    }

    static decimal Pow10(int n) { decimal r = 1; for (int i = 0; i < n; i++) r *= 10; return r; }

    void LongValue(byte[] bytes)
    {
        if (bytes == null) { B(0); return; }
        B(16); Bytes(new byte[16]); Bytes(new byte[8]); I32(bytes.Length); Bytes(bytes);
    }
    void Plp(byte[] bytes)
    {
        if (bytes == null) { I64(-1); return; }
        I64(bytes.Length);
        if (bytes.Length > 0) { I32(bytes.Length); Bytes(bytes); }
        I32(0);
    }
}

/// <summary>Reads values sent in RPC parameters.</summary>
public sealed class TdsReader
{
    readonly byte[] b; public int Pos;
    public TdsReader(byte[] buf, int pos = 0) { b = buf; Pos = pos; }
    public bool More => Pos < b.Length;
    public byte Peek() => b[Pos];
    public byte U8() => b[Pos++];
    public int U16() { int v = b[Pos] | (b[Pos + 1] << 8); Pos += 2; return v; }
    public int I32() { int v = BitConverter.ToInt32(b, Pos); Pos += 4; return v; }
    public uint U32() { uint v = BitConverter.ToUInt32(b, Pos); Pos += 4; return v; }
    public long I64() { long v = BitConverter.ToInt64(b, Pos); Pos += 8; return v; }
    public byte[] Bytes(int n) { var r = new byte[n]; Array.Copy(b, Pos, r, 0, n); Pos += n; return r; }
    public string Chars(int n) { var s = Encoding.Unicode.GetString(b, Pos, n * 2); Pos += n * 2; return s; }

    /// <summary>Reads TYPE_INFO then the value; returns the type as a TypeSpec.</summary>
    public object TypedValue(out TypeSpec type)
    {
        byte t = U8();
        switch (t)
        {
            case 0x1F: type = TypeSpec.Of(TK.Int); return null;
            case 0x30: type = TypeSpec.Of(TK.TinyInt); return (long)U8();
            case 0x32: type = TypeSpec.Of(TK.Bit); return (long)U8();
            case 0x34: type = TypeSpec.Of(TK.SmallInt); return (long)(short)U16();
            case 0x38: type = TypeSpec.Of(TK.Int); return (long)I32();
            case 0x7F: type = TypeSpec.Of(TK.BigInt); return I64();
            case 0x3B: type = TypeSpec.Of(TK.Real); return (double)BitConverter.ToSingle(Bytes(4), 0);
            case 0x3E: type = TypeSpec.Of(TK.Float); return BitConverter.ToDouble(Bytes(8), 0);
            case 0x3C: type = TypeSpec.Of(TK.Money); return Money(8);
            case 0x7A: type = TypeSpec.Of(TK.Money); return Money(4);
            case 0x3D: type = TypeSpec.Of(TK.DateTime); return DateTimeV(8);
            case 0x3A: type = TypeSpec.Of(TK.DateTime); return DateTimeV(4);
            case 0x26:
                {
                    int max = U8(); int len = U8();
                    type = TypeSpec.Of(max == 1 ? TK.TinyInt : max == 2 ? TK.SmallInt : max == 8 ? TK.BigInt : TK.Int);
                    return len switch { 0 => null, 1 => (long)U8(), 2 => (long)(short)U16(), 4 => (long)I32(), _ => I64() };
                }
            case 0x68: { U8(); int len = U8(); type = TypeSpec.Of(TK.Bit); return len == 0 ? null : (long)U8(); }
            case 0x6D:
                {
                    int max = U8(); int len = U8(); type = TypeSpec.Of(max == 4 ? TK.Real : TK.Float);
                    return len == 0 ? null : len == 4 ? (double)BitConverter.ToSingle(Bytes(4), 0) : BitConverter.ToDouble(Bytes(8), 0);
                }
            case 0x6E: { U8(); int len = U8(); type = TypeSpec.Of(TK.Money); return len == 0 ? null : Money(len); }
            case 0x6F: { U8(); int len = U8(); type = TypeSpec.Of(TK.DateTime); return len == 0 ? null : DateTimeV(len); }
            case 0x24: { U8(); int len = U8(); type = TypeSpec.Of(TK.Guid); return len == 0 ? null : new Guid(Bytes(16)); }
            case 0x6A: case 0x6C:
                {
                    U8(); byte prec = U8(); byte scale = U8(); int len = U8();
                    type = new TypeSpec(TK.Decimal) { Precision = prec, Scale = scale };
                    if (len == 0) return null;
                    byte sign = U8(); var mag = Bytes(len - 1);
                    var bi = new BigInteger(mag, isUnsigned: true, isBigEndian: false);
                    decimal d = (decimal)bi;
                    for (int i = 0; i < scale; i++) d /= 10m;
                    return sign == 0 ? -d : d;
                }
            // date, time, datetime2 and datetimeoffset parameters all come back as the DateTime
            // kind here, a time value lands on 1900-01-01, and a datetimeoffset has its offset
            // folded in and then dropped; SQL Server keeps each of these as its own type.
            case 0x28: { int len = U8(); type = TypeSpec.Of(TK.DateTime); return len == 0 ? null : DateV(); }
            case 0x29: { byte sc = U8(); int len = U8(); type = TypeSpec.Of(TK.DateTime); return len == 0 ? null : new DateTime(1900, 1, 1).Add(TimeV(sc, len)); }
            case 0x2A:
                {
                    byte sc = U8(); int len = U8(); type = TypeSpec.Of(TK.DateTime);
                    if (len == 0) return null;
                    var tm = TimeV(sc, len - 3); return DateV().Add(tm);
                }
            case 0x2B:
                {
                    byte sc = U8(); int len = U8(); type = TypeSpec.Of(TK.DateTime);
                    if (len == 0) return null;
                    var tm = TimeV(sc, len - 5); var d = DateV().Add(tm); int off = (short)U16(); return d.AddMinutes(off);
                }
            case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
                {
                    int max = U16();
                    bool isChar = t == 0xA7 || t == 0xAF || t == 0xE7 || t == 0xEF;
                    bool unicode = t == 0xE7 || t == 0xEF;
                    byte[] coll = isChar ? Bytes(5) : null;
                    type = isChar ? new TypeSpec(TK.String) { Length = max == 0xFFFF ? -1 : (unicode ? max / 2 : max), Max = max == 0xFFFF }
                                  : new TypeSpec(TK.Binary) { Length = max == 0xFFFF ? -1 : max, Max = max == 0xFFFF };
                    byte[] data;
                    if (max == 0xFFFF) data = PlpBytes();
                    else { int len = U16(); data = len == 0xFFFF ? null : Bytes(len); }
                    if (data == null) return null;
                    if (!isChar) return data;
                    return unicode ? Encoding.Unicode.GetString(data) : Values.AnsiEncoding(coll).GetString(data);
                }
            case 0x22: case 0x23: case 0x63:
                {
                    int max = I32();
                    byte[] coll = t != 0x22 ? Bytes(5) : null;
                    type = t == 0x22 ? new TypeSpec(TK.Binary) { Long = true } : new TypeSpec(TK.String) { Long = true };
                    int len = I32();
                    if (len == -1) return null;
                    var data = Bytes(len);
                    if (t == 0x22) return data;
                    return t == 0x63 ? Encoding.Unicode.GetString(data) : Values.AnsiEncoding(coll).GetString(data);
                }
            case 0xF1:
                {
                    byte schema = U8();
                    if (schema != 0) { Chars(U8()); Chars(U8()); Chars(U16()); }
                    type = new TypeSpec(TK.String) { Max = true };
                    var data = PlpBytes();
                    return data == null ? null : Encoding.Unicode.GetString(data);
                }
            // Parameter types outside this switch, such as sql_variant or table-valued parameters,
            // are rejected with error 8016, though SQL Server accepts them.
            default: throw new SqlError(8016, $"The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Type 0x{t:X2} is not supported by this server.");
        }
    }

    byte[] PlpBytes()
    {
        ulong total = (ulong)I64();
        if (total == 0xFFFFFFFFFFFFFFFF) return null;
        var ms = new MemoryStream();
        while (true) { int n = I32(); if (n == 0) break; ms.Write(b, Pos, n); Pos += n; }
        return ms.ToArray();
    }
    decimal Money(int len)
    {
        if (len == 4) return I32() / 10000m;
        long hi = I32(); long lo = U32();
        return ((hi << 32) | lo) / 10000m;
    }
    DateTime DateTimeV(int len)
    {
        if (len == 4) { int days = U16(); int mins = U16(); return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins); }
        int d = I32(); uint ticks = U32();
        return new DateTime(1900, 1, 1).AddDays(d).AddTicks((long)Math.Round(ticks * (TimeSpan.TicksPerMillisecond * 10 / 3.0)));
    }
    DateTime DateV() { int days = b[Pos] | (b[Pos + 1] << 8) | (b[Pos + 2] << 16); Pos += 3; return new DateTime(1, 1, 1).AddDays(days); }
    TimeSpan TimeV(byte scale, int len)
    {
        long v = 0; for (int i = 0; i < len; i++) v |= (long)b[Pos + i] << (8 * i); Pos += len;
        for (int i = scale; i < 7; i++) v *= 10;
        return TimeSpan.FromTicks(v);
    }
}

/// <summary>One client connection: packets, PRELOGIN, LOGIN7, then batches and RPCs.</summary>
public sealed class Connection
{
    readonly Server server; readonly TcpClient client; readonly NetworkStream ns;
    int packetSize = 4096;
    Session session;

    public Connection(Server s, TcpClient c) { server = s; client = c; ns = c.GetStream(); }

    bool ReadFull(byte[] buf, int off, int n)
    {
        while (n > 0) { int r = ns.Read(buf, off, n); if (r <= 0) return false; off += r; n -= r; }
        return true;
    }

    /// <summary>Reads one message (all packets up to EOM).</summary>
    bool ReadMessage(out byte type, out byte status, out byte[] payload)
    {
        var ms = new MemoryStream(); type = 0; status = 0; payload = null;
        var hdr = new byte[8];
        while (true)
        {
            if (!ReadFull(hdr, 0, 8)) return false;
            int len = (hdr[2] << 8) | hdr[3];
            var body = new byte[len - 8];
            if (!ReadFull(body, 0, body.Length)) return false;
            if (ms.Length == 0) { type = hdr[0]; status = hdr[1]; }
            ms.Write(body, 0, body.Length);
            if ((hdr[1] & 0x01) != 0) break;
        }
        payload = ms.ToArray();
        return true;
    }

    void Send(byte type, byte[] data)
    {
        int max = packetSize - 8; int off = 0; byte id = 1;
        do
        {
            int n = Math.Min(max, data.Length - off);
            bool last = off + n >= data.Length;
            var pkt = new byte[n + 8];
            pkt[0] = type; pkt[1] = (byte)(last ? 1 : 0);
            pkt[2] = (byte)((n + 8) >> 8); pkt[3] = (byte)(n + 8);
            // Every packet carries the same fixed SPID for every connection; SQL Server puts the
            // session's own process id here.
            pkt[4] = 0; pkt[5] = 0x33; pkt[6] = id++; pkt[7] = 0;
            Array.Copy(data, off, pkt, 8, n);
            ns.Write(pkt, 0, pkt.Length);
            off += n;
        } while (off < data.Length);
        ns.Flush();
    }

    public void Run()
    {
        try
        {
            while (ReadMessage(out var type, out var status, out var payload))
            {
                switch (type)
                {
                    case 0x12: Prelogin(); break;
                    case 0x10: if (!Login(payload)) { client.Close(); return; } break;
                    case 0x01: case 0x03:
                        {
                            if (session == null) { client.Close(); return; }
                            if ((status & 0x18) != 0) session.Reset();
                            var w = new TokenWriter();
                            // A single server-wide lock runs each request to completion before any
                            // other connection's request starts, so sessions never execute
                            // concurrently as they do in SQL Server.
                            lock (server.Gate)
                            {
                                session.Out = w;
                                if (type == 0x01) session.RunBatch(payload);
                                else session.RunRpc(payload);
                            }
                            Send(0x04, w.ToArray());
                            break;
                        }
                    case 0x06:
                        {
                            var w = new TokenWriter(); w.Done(TokenWriter.DONE, 0x20, 0, 0); Send(0x04, w.ToArray());
                            break;
                        }
                    case 0x0E:
                        {
                            // Transaction manager requests (SqlConnection.BeginTransaction, Commit, Rollback).
                            if (session == null) { client.Close(); return; }
                            if ((status & 0x18) != 0) session.Reset();
                            var w = new TokenWriter();
                            lock (server.Gate) { session.Out = w; session.RunTransactionRequest(payload); }
                            Send(0x04, w.ToArray());
                            break;
                        }
                    default:
                        client.Close(); return;
                }
            }
        }
        catch (IOException) { }
        catch (SocketException) { }
        catch (ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine("connection error: " + e); }
        finally
        {
            lock (server.Gate) { session?.Dispose(); }
            try { client.Close(); } catch { }
        }
    }

    /// <summary>
    /// The client's PRELOGIN payload is never read and the same reply is always sent; SQL Server
    /// reads the client's options, such as its encryption request, before it answers.
    /// </summary>
    void Prelogin()
    {
        // VERSION, ENCRYPTION (0x02 = not supported), INSTOPT, THREADID, MARS, terminator
        var opts = new List<(byte tok, byte[] data)>
        {
            (0, new byte[] { 9, 0, 0x05, 0x77, 0, 0 }),
            (1, new byte[] { 0x02 }),
            (2, new byte[] { 0 }),
            (3, new byte[0]),
            (4, new byte[] { 0 }),
        };
        int hdrLen = opts.Count * 5 + 1;
        var ms = new MemoryStream();
        int off = hdrLen;
        foreach (var (tok, data) in opts)
        {
            ms.WriteByte(tok); ms.WriteByte((byte)(off >> 8)); ms.WriteByte((byte)off);
            ms.WriteByte((byte)(data.Length >> 8)); ms.WriteByte((byte)data.Length);
            off += data.Length;
        }
        ms.WriteByte(0xFF);
        foreach (var (_, data) in opts) ms.Write(data, 0, data.Length);
        Send(0x04, ms.ToArray());
    }

    bool Login(byte[] p)
    {
        var r = new TdsReader(p);
        int reqPacket = BitConverter.ToInt32(p, 8);
        string Field(int at)
        {
            int off = p[at] | (p[at + 1] << 8); int len = p[at + 2] | (p[at + 3] << 8);
            return Encoding.Unicode.GetString(p, off, len * 2);
        }
        string user = Field(40);
        int pOff = p[44] | (p[45] << 8), pLen = p[46] | (p[47] << 8);
        var pw = new byte[pLen * 2];
        for (int i = 0; i < pw.Length; i++) { byte x = (byte)(p[pOff + i] ^ 0xA5); pw[i] = (byte)((x << 4) | (x >> 4)); }
        string password = Encoding.Unicode.GetString(pw);
        string db = Field(68);
        var w = new TokenWriter();
        // Only the login sa with the configured password is accepted, and the other LOGIN7 fields
        // are ignored; SQL Server checks the credentials against its own logins and also supports
        // integrated authentication.
        if (!string.Equals(user, "sa", StringComparison.OrdinalIgnoreCase) || password != server.SaPassword)
        {
            w.Message(true, 18456, 1, 14, $"Login failed for user '{user}'.", "", 1);
            w.Done(TokenWriter.DONE, 0x02, 0, 0);
            Send(0x04, w.ToArray());
            return false;
        }
        if (string.IsNullOrEmpty(db)) db = "master";
        string dbName;
        lock (server.Gate) dbName = server.FindDatabase(db);
        if (dbName == null)
        {
            w.Message(true, 4060, 1, 11, $"Cannot open database \"{db}\" requested by the login. The login failed.", "", 1);
            w.Message(true, 18456, 1, 14, $"Login failed for user '{user}'.", "", 1);
            w.Done(TokenWriter.DONE, 0x02, 0, 0);
            Send(0x04, w.ToArray());
            return false;
        }
        lock (server.Gate) session = new Session(server, dbName);
        if (reqPacket >= 512 && reqPacket <= 32767) packetSize = reqPacket;
        w.EnvChange(1, dbName, "master");
        w.Message(false, 5701, 2, 0, $"Changed database context to '{dbName}'.", "", 1);
        w.EnvChangeCollation();
        w.LoginAck();
        w.EnvChange(4, packetSize.ToString(), "4096");
        w.Done(TokenWriter.DONE, 0, 0, 0);
        Send(0x04, w.ToArray());
        return true;
    }
}
