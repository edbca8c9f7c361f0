// SQLite functions and collation that give T-SQL semantics (see Program.cs).
using System.Globalization;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStub;

public static class Functions
{
    static readonly Random rnd = new Random();

    static object N(object v) => v is DBNull ? null : v;
    static object R(object v) => v == null ? null : Values.ToSqlite(v) is DBNull ? null : Values.ToSqlite(v);
    static string S(object v) => Values.ToText(N(v));
    static long L(object v) => System.Convert.ToInt64(N(v), CultureInfo.InvariantCulture);
    static double D(object v) => System.Convert.ToDouble(N(v), CultureInfo.InvariantCulture);

    public static void Register(SqliteConnection c, Server server)
    {
        c.CreateCollation("TSQL", (a, b) => Values.CompareText(a, b));
        void F(string name, Func<object[], object> f) => c.CreateFunction(name, (object[] a) =>
        {
            try { return R(f(a.Select(N).ToArray())); }
            catch (SqlError e) { Session.PendingError = e; throw; }
        }, isDeterministic: false);

        F("tadd", a => Values.Add(a[0], a[1]));
        F("tlen", a => a[0] == null ? null : (object)(long)S(a[0]).TrimEnd(' ').Length);
        // Every integer counts as 8 bytes and every string as 2 bytes per character. SQL Server
        // gives 4 for an int, and 1 byte per character for varchar.
        F("datalength", a => a[0] switch { null => null, byte[] b => (long)b.Length, string s => (long)s.Length * 2, long => 8L, double => 8L, _ => (long)S(a[0]).Length });
        F("tcharindex", a => Values.CharIndex(a[0], a[1], a.Length > 2 ? a[2] : null));
        F("treplace", a => Values.ReplaceCI(a[0], a[1], a[2]));
        F("tsubstr", a => Values.Substring(a[0], a[1], a[2]));
        F("tleft", a => a[0] == null || a[1] == null ? null : Values.Substring(a[0], 1L, Math.Max(0, L(a[1]))));
        F("tright", a =>
        {
            if (a[0] == null || a[1] == null) return null;
            string s = S(a[0]); int n = (int)Math.Min(s.Length, Math.Max(0, L(a[1])));
            return s.Substring(s.Length - n);
        });
        F("tlike", a => a[0] == null || a[1] == null ? null : (object)(Values.Like(S(a[0]), S(a[1]), a.Length > 2 ? S(a[2]) : null) ? 1L : 0L));
        F("tupper", a => a[0] == null ? null : S(a[0]).ToUpperInvariant());
        F("tlower", a => a[0] == null ? null : S(a[0]).ToLowerInvariant());
        F("tltrim", a => a[0] == null ? null : S(a[0]).TrimStart(' '));
        F("trtrim", a => a[0] == null ? null : S(a[0]).TrimEnd(' '));
        F("ttrim", a => a[0] == null ? null : S(a[0]).Trim(' '));
        F("treverse", a => a[0] == null ? null : new string(S(a[0]).Reverse().ToArray()));
        // A negative count gives an empty string here, while SQL Server's SPACE and REPLICATE
        // return NULL for a negative count.
        F("space", a => a[0] == null ? null : new string(' ', (int)Math.Max(0, L(a[0]))));
        F("replicate", a => a[0] == null || a[1] == null ? null : string.Concat(Enumerable.Repeat(S(a[0]), (int)Math.Max(0, L(a[1])))));
        F("stuff", a =>
        {
            if (a[0] == null || a[1] == null || a[2] == null) return null;
            string s = S(a[0]); int st = (int)L(a[1]), ln = (int)L(a[2]);
            if (st < 1 || st > s.Length || ln < 0) return null;
            return s.Substring(0, st - 1) + (S(a[3]) ?? "") + s.Substring(Math.Min(s.Length, st - 1 + ln));
        });
        F("patindex", a =>
        {
            if (a[0] == null || a[1] == null) return null;
            string p = S(a[0]), s = S(a[1]);
            string inner = p.StartsWith("%") ? p.Substring(1) : p;
            for (int i = 0; i < s.Length; i++) if (Values.Like(s.Substring(i), inner, null) || (inner.EndsWith("%") && Values.Like(s.Substring(i), inner, null))) return (long)(i + 1);
            return 0L;
        });
        F("ascii", a => a[0] == null || S(a[0]).Length == 0 ? null : (object)(long)Encoding.GetEncoding(936).GetBytes(S(a[0]).Substring(0, 1))[0]);
        F("unicode", a => a[0] == null || S(a[0]).Length == 0 ? null : (object)(long)S(a[0])[0]);
        // Any number is cast straight to a UTF-16 character. SQL Server's CHAR returns NULL
        // outside 0 to 255.
        F("tchar", a => a[0] == null ? null : ((char)L(a[0])).ToString());
        F("tconvert", a => Values.ConvertTo(S(a[0]), a[1], a.Length > 2 && a[2] != null ? L(a[2]) : 0));
        F("tdt", a => a[0] == null ? null : Values.Convert(a[0], TypeSpec.Of(TK.DateTime)));
        F("tbit", a => a[0] == null ? null : Values.Convert(a[0], TypeSpec.Of(TK.Bit)));
        F("getdate", a => DateTime.Now);
        F("getutcdate", a => DateTime.UtcNow);
        F("dateadd", a => Values.DateAdd(S(a[0]), a[1], a[2]));
        F("datediff", a => Values.DateDiff(S(a[0]), a[1], a[2]));
        F("datepart", a => Values.DatePart(S(a[0]), a[1]));
        F("datename", a => Values.DateName(S(a[0]), a[1]));
        F("newid", a => Guid.NewGuid());
        F("rand", a => rnd.NextDouble());
        F("ceiling", a => a[0] == null ? null : a[0] is long ? a[0] : (object)Math.Ceiling(D(a[0])));
        F("floor", a => a[0] == null ? null : a[0] is long ? a[0] : (object)Math.Floor(D(a[0])));
        F("power", a => a[0] == null || a[1] == null ? null : a[0] is long && a[1] is long ? (object)(long)Math.Pow(D(a[0]), D(a[1])) : Math.Pow(D(a[0]), D(a[1])));
        F("sqrt", a => a[0] == null ? null : (object)Math.Sqrt(D(a[0])));
        F("tsign", a => a[0] == null ? null : a[0] is long l ? (object)(long)Math.Sign(l) : (double)Math.Sign(D(a[0])));
        F("tround", a =>
        {
            if (a[0] == null) return null;
            int n = a.Length > 1 && a[1] != null ? (int)L(a[1]) : 0;
            bool trunc = a.Length > 2 && a[2] != null && L(a[2]) != 0;
            if (a[0] is long l)
            {
                if (n >= 0) return l;
                long p = (long)Math.Pow(10, -n);
                return trunc ? l / p * p : (long)Math.Round((double)l / p, MidpointRounding.AwayFromZero) * p;
            }
            decimal d = (decimal)D(a[0]);
            if (n >= 0) return (double)(trunc ? Math.Truncate(d * (decimal)Math.Pow(10, n)) / (decimal)Math.Pow(10, n) : Math.Round(d, Math.Min(n, 28), MidpointRounding.AwayFromZero));
            decimal q = (decimal)Math.Pow(10, -n);
            return (double)((trunc ? Math.Truncate(d / q) : Math.Round(d / q, MidpointRounding.AwayFromZero)) * q);
        });
        F("tstr", a =>
        {
            if (a[0] == null) return null;
            int len = a.Length > 1 && a[1] != null ? (int)L(a[1]) : 10, dec = a.Length > 2 && a[2] != null ? (int)L(a[2]) : 0;
            string s = Math.Round(D(a[0]), dec, MidpointRounding.AwayFromZero).ToString("F" + dec, CultureInfo.InvariantCulture);
            return s.Length > len ? new string('*', len) : s.PadLeft(len);
        });
        F("isnumeric", a => a[0] == null ? 0L : a[0] is long || a[0] is double ? 1L : double.TryParse(S(a[0]).Trim(), NumberStyles.Float | NumberStyles.AllowThousands | NumberStyles.AllowCurrencySymbol, CultureInfo.InvariantCulture, out _) ? 1L : 0L);
        F("isdate", a => a[0] is string s && Values.TryDate(s, out _) ? 1L : 0L);
        F("objname", a => a[0] == null ? null : ObjectName(S(a[0])));
        F("db_id", a => a[0] == null ? null : server.DbId(S(a[0])));
        F("tsqlerror", a => throw new SqlError((int)L(a[0]), S(a[1])));
    }

    /// <summary>"[dbo].[X]" or "dbo.X" or "X" → "X".</summary>
    public static string ObjectName(string s)
    {
        var parts = Session.SplitName(s);
        return parts.Count == 0 ? s : parts[^1];
    }
}
