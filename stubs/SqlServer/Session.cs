// Session state, batches, RPCs and the result/DONE tokens for the SQL Server stand-in (see Program.cs).
using System.Text;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStub;

public sealed class Var { public TypeSpec Type; public object Value; public string TableName; }

public sealed class Frame
{
    public readonly Dictionary<string, Var> Vars = new(StringComparer.OrdinalIgnoreCase);
    public string Proc;
}

public sealed class Cursor
{
    public string Name; public SelectStatement Select; public Frame Frame;
    public List<object[]> Rows; public int Pos = -1; public bool IsOpen;
}

sealed class ReturnSignal : Exception { public long Value; public ReturnSignal(long v) { Value = v; } }
sealed class BreakSignal : Exception { }
sealed class ContinueSignal : Exception { }

public sealed class Arg
{
    public string Name; public object Value; public TypeSpec Type; public bool IsOutput; public bool IsDefault;
    public Action<object> SetOutput;
}

public sealed class ColInfo { public string Name; public TypeSpec Type; public bool Identity; public bool NotNull; public string Default; }
public sealed class TableInfoData { public string Name; public List<ColInfo> Columns = new(); public long Id; public ColInfo Identity => Columns.FirstOrDefault(c => c.Identity); }

public sealed partial class Session : IDisposable
{
    public readonly Server Server;
    public string Db;
    readonly string loginDb;
    SqliteConnection conn;
    public TokenWriter Out;
    public readonly int Spid;

    bool noCount, quotedId = true, inRpc;
    long rowCount, rowCountLimit, fetchStatus = -1, lastError;
    public object LastIdentity;
    int tranCount, procDepth;
    string identityInsert;
    readonly Dictionary<string, Cursor> cursors = new(StringComparer.OrdinalIgnoreCase);
    readonly HashSet<string> attached = new(StringComparer.OrdinalIgnoreCase);
    int tableVarSeq;

    public Session(Server server, string db)
    {
        Server = server; Db = db; loginDb = db; Spid = server.NewSpid();
        conn = OpenConn(db);
        server.Sessions.Add(this);
    }

    SqliteConnection OpenConn(string db)
    {
        string path = Server.FilePathOf(db) ?? throw new SqlError(911, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
        var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false, DefaultTimeout = 5 }.ToString());
        c.Open();
        Functions.Register(c, Server);
        using (var o = Server.OpenFile(path)) { } // makes sure the catalog tables exist
        using var cmd = c.CreateCommand();
        cmd.CommandText = "PRAGMA synchronous=NORMAL; PRAGMA case_sensitive_like=OFF; PRAGMA recursive_triggers=OFF;";
        cmd.ExecuteNonQuery();
        return c;
    }

    public void Dispose()
    {
        Server.Sessions.Remove(this);
        try { conn?.Dispose(); } catch { }
        conn = null;
    }

    public void Reset()
    {
        lock (Server.Gate)
        {
            if (tranCount > 0) { try { NonQuery("ROLLBACK", null); } catch { } tranCount = 0; }
            if (!string.Equals(Db, loginDb, StringComparison.OrdinalIgnoreCase) || true) ForceUse(Server.FindDatabase(loginDb) ?? "master");
            // QUOTED_IDENTIFIER is kept, so a "SET QUOTED_IDENTIFIER OFF" batch still applies to the next batch of a script.
            noCount = false; rowCountLimit = 0; identityInsert = null; cursors.Clear(); LastIdentity = null;
        }
    }

    public void ForceUse(string db)
    {
        try { conn?.Dispose(); } catch { }
        attached.Clear();
        conn = OpenConn(db); Db = db;
    }

    void UseDb(string name)
    {
        string canon = Server.FindDatabase(name) ?? throw new SqlError(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
        if (canon.Equals(Db, StringComparison.Ordinal)) return;
        // An open transaction is committed and the count reset before the switch. SQL Server keeps
        // the transaction open across USE.
        if (tranCount > 0) { NonQuery("COMMIT", null); tranCount = 0; }
        string old = Db;
        ForceUse(canon);
        Out.EnvChange(1, canon, old);
        Out.Message(false, 5701, 1, 0, $"Changed database context to '{canon}'.", null, 1);
    }

    /// <summary>Attaches another database for three-part names; returns its schema name.</summary>
    public string Attach(string db)
    {
        string canon = Server.FindDatabase(db) ?? throw new SqlError(911, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
        if (canon.Equals(Db, StringComparison.OrdinalIgnoreCase)) return "main";
        string schema = Translator.Q("db_" + canon.ToLowerInvariant());
        if (attached.Add(canon))
            NonQuery("ATTACH DATABASE " + Translator.Lit(Server.FilePathOf(canon)) + " AS " + schema, null);
        return schema;
    }

    // ------------------------------------------------------------ output helpers

    byte DoneToken => procDepth > 0 || inRpc ? TokenWriter.DONEINPROC : TokenWriter.DONE;

    void Done(long? count, int curCmd)
    {
        int status = 0x01;
        if (count.HasValue && !noCount) status |= 0x10;
        Out.Done(DoneToken, status, curCmd, count ?? 0);
    }

    void WriteError(SqlError e, string proc, int line)
    {
        if (Trace) Console.Error.WriteLine($"[{Spid} {Db}] error {e.Number}: {e.Message}");
        Out.Message(true, e.Number, e.State, e.Class, e.Message, proc, line);
    }

    void SendResult(List<ColumnInfo> cols, List<object[]> rows)
    {
        if (capture != null) { capture.AddRange(rows); rowCount = rows.Count; return; }
        Out.ColMetadata(cols);
        foreach (var r in rows) Out.Row(cols, r);
        Done(rows.Count, 0xC1);
    }

    // ------------------------------------------------------------ batches

    public void RunBatch(byte[] payload)
    {
        int pos = 0;
        if (payload.Length >= 4)
        {
            int total = BitConverter.ToInt32(payload, 0);
            if (total >= 4 && total <= payload.Length && total < 1000) pos = total;
        }
        string text = Encoding.Unicode.GetString(payload, pos, payload.Length - pos);
        inRpc = false; procDepth = 0;
        if (Trace) Console.Error.WriteLine($"[{Spid} {Db}] batch: {text}");
        int status = 0;
        try
        {
            ExecText(text, new Frame(), true);
        }
        catch (SqlError e) { WriteError(e, null, 1); status = 0x02; lastError = e.Number; }
        catch (ReturnSignal) { }
        catch (Exception e) when (e is not IOException)
        {
            Console.Error.WriteLine("internal error: " + e);
            WriteError(new SqlError(50000, "Internal error in SQL Server stand-in: " + e.Message), null, 1); status = 0x02;
        }
        Out.Done(TokenWriter.DONE, status, 0, 0);
    }

    public static readonly bool Trace = Environment.GetEnvironmentVariable("SQLSTUB_TRACE") == "1";
    static readonly Dictionary<string, TSqlScript> parseCache = new();

    public static TSqlScript Parse(string text, bool quoted)
    {
        string key = (quoted ? "1" : "0") + text;
        if (parseCache.TryGetValue(key, out var s)) return s;
        var parser = new TSql160Parser(quoted);
        var script = (TSqlScript)parser.Parse(new StringReader(text), out var errors);
        if (errors.Count > 0)
        {
            var e = errors[0];
            var msg = e.Message;
            // Every parse error becomes 102 or 156, depending only on whether the message starts
            // with "Incorrect syntax". SQL Server reports many other numbers for parse errors.
            throw new SqlError(e.Message.StartsWith("Incorrect syntax") ? 102 : 156, msg) { State = 1 };
        }
        if (parseCache.Count > 2000) parseCache.Clear();
        parseCache[key] = script;
        return script;
    }

    /// <summary>Runs T-SQL text (a batch, dynamic SQL or procedure body).</summary>
    void ExecText(string text, Frame f, bool topLevel)
    {
        var script = Parse(text, quotedId);
        foreach (var batch in script.Batches)
        {
            batchText = text;
            ExecList(batch.Statements, f);
        }
    }
    string batchText;

    void ExecList(IList<TSqlStatement> list, Frame f)
    {
        foreach (var st in list) Exec(st, f);
    }

    // ------------------------------------------------------------ transaction manager requests

    long tranDescriptor;

    public void RunTransactionRequest(byte[] payload)
    {
        int total = BitConverter.ToInt32(payload, 0);
        int type = BitConverter.ToUInt16(payload, total);
        int status = 0;
        try
        {
            byte[] desc = BitConverter.GetBytes(tranDescriptor);
            switch (type)
            {
                case 5: // begin
                    if (tranCount == 0) NonQuery("BEGIN", null);
                    tranCount++;
                    tranDescriptor = Spid * 1000000L + Environment.TickCount64 % 1000000;
                    Out.EnvChangeBytes(8, BitConverter.GetBytes(tranDescriptor), Array.Empty<byte>());
                    break;
                case 7: // commit
                    if (tranCount > 0) { tranCount = 0; NonQuery("COMMIT", null); }
                    Out.EnvChangeBytes(9, Array.Empty<byte>(), desc);
                    break;
                case 8: // rollback
                    if (tranCount > 0) { tranCount = 0; NonQuery("ROLLBACK", null); }
                    Out.EnvChangeBytes(10, Array.Empty<byte>(), desc);
                    break;
                // A savepoint request is answered with success but records nothing, so nothing can
                // later be rolled back to it. SQL Server keeps the savepoint.
                default: break; // save point and others: accepted
            }
        }
        catch (SqlError e) { WriteError(e, null, 1); status = 0x02; }
        Out.Done(TokenWriter.DONE, status, 0, 0);
    }

    // ------------------------------------------------------------ RPC

    public void RunRpc(byte[] payload)
    {
        var r = new TdsReader(payload);
        int total = BitConverter.ToInt32(payload, 0);
        r.Pos = total;
        inRpc = true; procDepth = 0;
        while (r.More)
        {
            string name;
            int nameLen = r.U16();
            if (nameLen == 0xFFFF)
            {
                int id = r.U16();
                name = id switch { 10 => "sp_executesql", 11 => "sp_prepare", 12 => "sp_execute", 13 => "sp_prepexec", 15 => "sp_unprepare", _ => "sp_id" + id };
            }
            else name = r.Chars(nameLen);
            r.U16(); // option flags
            var args = new List<Arg>();
            while (r.More && r.Peek() != 0x80 && r.Peek() != 0xFF)
            {
                string pname = r.Chars(r.U8());
                byte st = r.U8();
                object v = r.TypedValue(out var type);
                args.Add(new Arg { Name = pname.Length == 0 ? null : pname, Value = v, Type = type, IsOutput = (st & 1) != 0, IsDefault = (st & 2) != 0 });
            }
            bool more = r.More; if (more) r.U8();
            if (Trace) Console.Error.WriteLine($"[{Spid} {Db}] rpc {name}(" + string.Join(", ", args.Select(a => a.Name + "=" + Values.ToText(a.Value))) + ")");
            int status = more ? 0x01 : 0;
            long ret = 0;
            try
            {
                ret = CallProcByName(name, args, new Frame());
                Out.ReturnStatus((int)ret);
                int ord = 0;
                foreach (var a in args)
                {
                    if (a.IsOutput) Out.ReturnValue(ord, a.Name ?? "", ReturnType(a), a.Value);
                    ord++;
                }
            }
            catch (SqlError e) { WriteError(e, name, 1); status |= 0x02; lastError = e.Number; }
            catch (Exception e) when (e is not IOException)
            {
                Console.Error.WriteLine("internal error: " + e);
                WriteError(new SqlError(50000, "Internal error in SQL Server stand-in: " + e.Message), name, 1); status |= 0x02;
            }
            Out.Done(TokenWriter.DONEPROC, status, 0xE0, 0);
        }
        inRpc = false;
    }

    static TypeSpec ReturnType(Arg a)
    {
        var t = a.Type ?? TypeSpec.Of(TK.String);
        if (t.Kind == TK.Unknown) t = a.Value == null ? TypeSpec.Of(TK.Int) : Values.TypeOfValue(a.Value);
        if (t.Kind == TK.Decimal && t.Scale == 255) t = new TypeSpec(TK.Decimal) { Precision = 38, Scale = 10 };
        return t;
    }

    // ------------------------------------------------------------ variables

    public Var TryGetVar(Frame f, string name) => f.Vars.TryGetValue(name, out var v) ? v : null;

    public Var GetVar(Frame f, string name)
    {
        if (f.Vars.TryGetValue(name, out var v)) return v;
        throw new SqlError(137, $"Must declare the scalar variable \"{name}\".", 15);
    }

    public string TableVarName(Frame f, string name)
    {
        var v = f.Vars.TryGetValue(name, out var x) ? x : null;
        if (v?.TableName == null) throw new SqlError(1087, $"Must declare the table variable \"{name}\".", 15);
        return v.TableName;
    }

    public object Global(string name)
    {
        switch (name.ToUpperInvariant())
        {
            case "@@ROWCOUNT": return rowCount;
            case "@@IDENTITY": return LastIdentity == null ? null : (object)(decimal)(long)LastIdentity;
            case "@@ERROR": return lastError;
            case "@@FETCH_STATUS": return fetchStatus;
            case "@@TRANCOUNT": return (long)tranCount;
            case "@@SPID": return (long)Spid;
            case "@@VERSION": return "Microsoft SQL Server 2005 - 9.00.1399.06 (SQL Server stand-in on SQLite)";
            case "@@SERVERNAME": case "@@SERVICENAME": return "SQLSTUB";
            case "@@LANGUAGE": return "us_english";
            case "@@DATEFIRST": return 7L;
            case "@@NESTLEVEL": return (long)procDepth;
            // Always 0 here. SQL Server gives the object id of the running module.
            case "@@PROCID": return 0L;
            case "@@MAX_CONNECTIONS": return 32767L;
            // Any other @@ name yields 0 instead of the error SQL Server raises for an undeclared
            // variable.
            default: return 0L;
        }
    }

    // ------------------------------------------------------------ SQLite access

    SqliteCommand Cmd(string sql, List<object> ps)
    {
        var c = conn.CreateCommand();
        c.CommandText = sql;
        if (ps != null) for (int i = 0; i < ps.Count; i++) c.Parameters.AddWithValue("@p" + (i + 1), Values.ToSqlite(ps[i]));
        return c;
    }

    public int NonQuery(string sql, List<object> ps)
    {
        if (Trace) Console.Error.WriteLine($"    sqlite: {sql}");
        try { using var c = Cmd(sql, ps); return c.ExecuteNonQuery(); }
        catch (SqliteException e) { throw MapError(e, sql); }
    }

    public object ScalarSql(string sql, List<object> ps)
    {
        if (Trace) Console.Error.WriteLine($"    sqlite: {sql}");
        try
        {
            using var c = Cmd(sql, ps);
            var v = c.ExecuteScalar();
            return v is DBNull ? null : v;
        }
        catch (SqliteException e) { throw MapError(e, sql); }
    }

    /// <summary>Runs a query; returns column names, declared types and rows.</summary>
    public (List<string> names, List<TypeSpec> decl, List<object[]> rows) Query(string sql, List<object> ps, long limit = 0)
    {
        if (Trace) Console.Error.WriteLine($"    sqlite: {sql}");
        try
        {
            using var c = Cmd(sql, ps);
            using var r = c.ExecuteReader();
            var names = new List<string>(); var decl = new List<TypeSpec>();
            for (int i = 0; i < r.FieldCount; i++)
            {
                names.Add(r.GetName(i));
                string dt = null;
                try { dt = r.GetDataTypeName(i); } catch { }
                decl.Add(TypeSpec.FromSqliteDecl(dt));
            }
            var rows = new List<object[]>();
            while (r.Read())
            {
                var row = new object[r.FieldCount];
                for (int i = 0; i < row.Length; i++) { var v = r.GetValue(i); row[i] = v is DBNull ? null : v; }
                rows.Add(row);
                if (limit > 0 && rows.Count >= limit) break;
            }
            return (names, decl, rows);
        }
        catch (SqliteException e) { throw MapError(e, sql); }
    }

    [ThreadStatic] public static SqlError PendingError;

    SqlError MapError(SqliteException e, string sql)
    {
        var inner = FindSqlError(e);
        if (inner != null) return inner;
        string m = e.Message;
        var mm = System.Text.RegularExpressions.Regex.Match(m, @"no such table: (?:\w+\.)?(.+?)'?\.?$");
        if (m.Contains("no such table:")) return new SqlError(208, $"Invalid object name '{mm.Groups[1].Value.Trim('\'', ' ', '.')}'.");
        mm = System.Text.RegularExpressions.Regex.Match(m, @"no such column: ""?([^""']+?)""?(?: - should|'|\.?$)");
        if (mm.Success) return new SqlError(207, $"Invalid column name '{mm.Groups[1].Value.Trim('\'', ' ', '.').Split('.').Last()}'.");
        mm = System.Text.RegularExpressions.Regex.Match(m, @"(UNIQUE|PRIMARY KEY) constraint failed: ([^.\s]+)\.([^'\s,]+)");
        if (mm.Success) return DuplicateKey(mm.Groups[2].Value, m);
        mm = System.Text.RegularExpressions.Regex.Match(m, @"NOT NULL constraint failed: ([^.\s]+)\.([^'\s]+)");
        if (mm.Success)
            return new SqlError(515, $"Cannot insert the value NULL into column '{mm.Groups[2].Value}', table '{Db}.dbo.{mm.Groups[1].Value}'; column does not allow nulls. {(sql.TrimStart().StartsWith("UPDATE", StringComparison.OrdinalIgnoreCase) ? "UPDATE" : "INSERT")} fails.");
        mm = System.Text.RegularExpressions.Regex.Match(m, @"table ""?([^""\s]+)""? already exists");
        if (mm.Success) return new SqlError(2714, $"There is already an object named '{mm.Groups[1].Value}' in the database.");
        mm = System.Text.RegularExpressions.Regex.Match(m, @"index ""?([^""\s]+)""? already exists");
        if (mm.Success) return new SqlError(1913, $"The operation failed because an index or statistics with name '{mm.Groups[1].Value}' already exists.");
        if (m.Contains("syntax error")) return new SqlError(102, "Incorrect syntax (SQL Server stand-in could not translate the statement): " + m);
        // Any SQLite failure not matched above is reported as error 50000 with SQLite's own text,
        // not with the number SQL Server would use.
        return new SqlError(50000, "SQL Server stand-in: " + m);
    }

    static SqlError FindSqlError(Exception e)
    {
        var p = PendingError; PendingError = null;
        for (var x = e; x != null; x = x.InnerException) if (x is SqlError se) return se;
        return p;
    }

    SqlError DuplicateKey(string table, string msg)
    {
        // Which unique index/constraint failed: compare the columns listed in SQLite's message.
        var cols = System.Text.RegularExpressions.Regex.Matches(msg, Translator.Q(table).Trim('"') + @"\.([^,'\s]+)").Select(x => x.Groups[1].Value).ToList();
        string cname = null, kind = null;
        try
        {
            var (_, _, idx) = Query("SELECT name FROM pragma_index_list(" + Translator.Lit(table) + ") WHERE \"unique\" = 1", null);
            foreach (var ir in idx)
            {
                string iname = (string)ir[0];
                var (_, _, ic) = Query("SELECT name FROM pragma_index_info(" + Translator.Lit(iname) + ")", null);
                var icols = ic.Select(x => (string)x[0]).ToList();
                if (icols.Count == cols.Count && icols.All(c => cols.Contains(c, StringComparer.OrdinalIgnoreCase))) { cname = iname; break; }
            }
            if (cname == null)
            {
                var tid = ScalarSql("SELECT id FROM __objects WHERE name = @p1 AND xtype = 'U'", new List<object> { table });
                cname = ScalarSql("SELECT name FROM __objects WHERE parent_obj = @p1 AND xtype = 'PK'", new List<object> { tid }) as string;
                kind = "PK";
            }
            else kind = ScalarSql("SELECT xtype FROM __objects WHERE name = @p1 AND xtype IN ('PK','UQ')", new List<object> { cname }) as string;
        }
        catch (SqlError) { }
        if (kind == "PK" || kind == "UQ" || cname == null)
            return new SqlError(2627, $"Violation of {(kind == "UQ" ? "UNIQUE KEY" : "PRIMARY KEY")} constraint '{cname ?? "PK_" + table}'. Cannot insert duplicate key in object 'dbo.{table}'.", 14);
        return new SqlError(2601, $"Cannot insert duplicate key row in object 'dbo.{table}' with unique index '{cname}'.", 14);
    }

    // ------------------------------------------------------------ catalog helpers

    static readonly Dictionary<string, (long ver, TableInfoData info)> tableCache = new(StringComparer.OrdinalIgnoreCase);

    public TableInfoData TableInfo(string table)
    {
        string key = Db + "\u0001" + table;
        bool temp = table.StartsWith("#") || table.StartsWith("@");
        if (!temp && tableCache.TryGetValue(key, out var c) && c.ver == Server.SchemaVersion) return c.info;
        var (_, _, rows) = Query("SELECT name, type, \"notnull\", pk FROM pragma_table_info(" + Translator.Lit(table) + (temp ? ", 'temp'" : "") + ")", null);
        if (rows.Count == 0) return null;
        var info = new TableInfoData { Name = table };
        foreach (var r in rows)
        {
            string type = (string)r[1];
            // An INTEGER primary-key column is taken as the identity column. SQL Server marks
            // identity as a separate column property, independent of the key.
            bool ident = type.Equals("INTEGER", StringComparison.OrdinalIgnoreCase) && (long)r[3] > 0;
            info.Columns.Add(new ColInfo
            {
                Name = (string)r[0],
                Type = ident ? TypeSpec.Of(TK.Int) : (TypeSpec.Parse(type) ?? TypeSpec.Of(TK.String)),
                Identity = ident,
                NotNull = (long)r[2] != 0,
            });
        }
        if (!temp)
        {
            info.Id = ScalarSql("SELECT id FROM __objects WHERE name = @p1 AND xtype = 'U'", new List<object> { table }) is long id ? id : 0;
            var (_, _, defs) = Query("SELECT col, definition FROM __objects WHERE parent_obj = @p1 AND xtype = 'D'", new List<object> { info.Id });
            foreach (var d in defs)
            {
                var col = info.Columns.FirstOrDefault(x => x.Name.Equals((string)d[0], StringComparison.OrdinalIgnoreCase));
                if (col != null) col.Default = (string)d[1];
            }
            tableCache[key] = (Server.SchemaVersion, info);
        }
        return info;
    }

    public List<string> FullTextColumns(string table)
    {
        var (_, _, rows) = Query("SELECT col FROM __fulltext WHERE kind = 'column' AND tbl = @p1", new List<object> { table });
        return rows.Select(r => (string)r[0]).ToList();
    }

    bool TableExists(string name)
    {
        if (name.StartsWith("#") || name.StartsWith("@"))
            return ScalarSql("SELECT count(*) FROM sqlite_temp_master WHERE type = 'table' AND name = @p1 COLLATE NOCASE", new List<object> { name }) is long n0 && n0 > 0;
        return ScalarSql("SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = @p1 COLLATE NOCASE", new List<object> { name }) is long n && n > 0;
    }

    long? ObjectId(string name, string xtype = null)
    {
        var v = ScalarSql("SELECT id FROM __objects WHERE name = @p1" + (xtype != null ? " AND xtype = @p2" : "") + " ORDER BY id LIMIT 1",
            xtype != null ? new List<object> { name, xtype } : new List<object> { name });
        return v as long?;
    }

    long AddObject(string name, string xtype, long parent, string definition = null, string col = null)
    {
        NonQuery("INSERT INTO __objects (name, xtype, parent_obj, crdate, definition, quoted, col) VALUES (@p1, @p2, @p3, @p4, @p5, @p6, @p7)",
            new List<object> { name, xtype, parent, DateTime.Now, definition, quotedId ? 1L : 0L, col });
        Server.SchemaVersion++;
        return (long)ScalarSql("SELECT last_insert_rowid()", null);
    }

    public static List<string> SplitName(string s)
    {
        var parts = new List<string>(); var sb = new StringBuilder(); bool br = false, dq = false;
        for (int i = 0; i < s.Length; i++)
        {
            char ch = s[i];
            if (br) { if (ch == ']') { if (i + 1 < s.Length && s[i + 1] == ']') { sb.Append(']'); i++; } else br = false; } else sb.Append(ch); continue; }
            if (dq) { if (ch == '"') dq = false; else sb.Append(ch); continue; }
            if (ch == '[') br = true;
            else if (ch == '"') dq = true;
            else if (ch == '.') { parts.Add(sb.ToString()); sb.Clear(); }
            else if (!char.IsWhiteSpace(ch)) sb.Append(ch);
        }
        parts.Add(sb.ToString());
        return parts;
    }

    /// <summary>Evaluates a scalar expression in the current frame.</summary>
    public object Eval(ScalarExpression e, Frame f)
    {
        switch (e)
        {
            case null: return null;
            case NullLiteral: return null;
            case StringLiteral s: return s.Value;
            case IdentifierLiteral il: return il.Value;
            case IntegerLiteral i when long.TryParse(i.Value, out var l): return l;
            case VariableReference v: return GetVar(f, v.Name).Value;
            case GlobalVariableExpression g: return Global(g.Name);
            case ParenthesisExpression p when p.Expression is VariableReference or StringLiteral or IntegerLiteral: return Eval(p.Expression, f);
        }
        var tr = new Translator(this, f);
        string sql = "SELECT " + tr.Expr(e);
        var t = tr.StaticType(e);
        var v2 = ScalarSql(sql, tr.Params);
        return t != null && v2 != null ? Values.Convert(v2, t) : v2;
    }

    public bool EvalBool(BooleanExpression b, Frame f)
    {
        var tr = new Translator(this, f);
        var v = ScalarSql("SELECT CASE WHEN " + tr.Bool(b) + " THEN 1 ELSE 0 END", tr.Params);
        return v is long l && l == 1;
    }
}
