// Statement interpreter over the ScriptDom tree for the SQL Server stand-in (see Program.cs).
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStub;

public sealed partial class Session
{
    public SqlError CurrentError;
    readonly Dictionary<string, Dictionary<string, string>> tempDefaults = new(StringComparer.OrdinalIgnoreCase);
    static readonly Dictionary<string, ScalarExpression> exprCache = new();

    static string Q(string s) => Translator.Q(s);
    static SqlError NotSupported(TSqlFragment f, string what) =>
        new SqlError(40517, $"{what} is not supported by this SQL Server stand-in (line {f?.StartLine}).");

    public static string FragmentText(TSqlFragment f)
    {
        var sb = new System.Text.StringBuilder();
        for (int i = f.FirstTokenIndex; i <= f.LastTokenIndex; i++) sb.Append(f.ScriptTokenStream[i].Text);
        return sb.ToString();
    }

    static ScalarExpression ParseExpr(string text)
    {
        if (exprCache.TryGetValue(text, out var e)) return e;
        var p = new TSql160Parser(true);
        e = p.ParseExpression(new StringReader(text), out var errors);
        if (errors.Count > 0) throw new SqlError(102, "Incorrect syntax in default: " + text);
        exprCache[text] = e;
        return e;
    }

    void Exec(TSqlStatement st, Frame f)
    {
        switch (st)
        {
            case BeginEndBlockStatement b: ExecList(b.StatementList.Statements, f); break;
            case IfStatement i:
                if (EvalBool(i.Predicate, f)) Exec(i.ThenStatement, f);
                else if (i.ElseStatement != null) Exec(i.ElseStatement, f);
                break;
            case WhileStatement w:
                {
                    long guard = 0;
                    while (EvalBool(w.Predicate, f))
                    {
                        // A WHILE loop that runs more than ten million times raises error 50000
                        // here. SQL Server sets no iteration limit and runs the loop until its
                        // predicate fails.
                        if (++guard > 10_000_000) throw new SqlError(50000, "WHILE loop ran too long.");
                        try { Exec(w.Statement, f); }
                        catch (BreakSignal) { break; }
                        catch (ContinueSignal) { }
                    }
                    break;
                }
            case BreakStatement: throw new BreakSignal();
            case ContinueStatement: throw new ContinueSignal();
            case ReturnStatement r: throw new ReturnSignal(r.Expression == null ? 0 : (long)(Values.Convert(Eval(r.Expression, f), TypeSpec.Of(TK.Int)) ?? 0L));
            case DeclareVariableStatement d:
                foreach (var e in d.Declarations)
                {
                    // A cursor-typed variable is skipped and never declared here, so later
                    // references to it act as if it did not exist. SQL Server declares a cursor
                    // variable that SET @var = CURSOR can later fill.
                    if (e.DataType is SqlDataTypeReference { SqlDataTypeOption: SqlDataTypeOption.Cursor }) continue;
                    var type = TypeSpec.FromDataType(e.DataType);
                    f.Vars[e.VariableName.Value] = new Var { Type = type, Value = e.Value != null ? Values.Convert(Eval(e.Value, f), type) : null };
                }
                break;
            case DeclareTableVariableStatement dt:
                {
                    string vname = dt.Body.VariableName.Value;
                    string tname = "@" + vname.TrimStart('@') + "_" + Spid + "_" + (++tableVarSeq);
                    CreateTableCore(tname, dt.Body.Definition, true);
                    f.Vars[vname] = new Var { TableName = tname };
                    break;
                }
            case SetVariableStatement sv:
                if (sv.CursorDefinition != null) throw NotSupported(sv, "SET @cursor = CURSOR");
                Assign(f, sv.Variable.Name, sv.AssignmentKind, Eval(sv.Expression, f));
                rowCount = 1;
                break;
            case SelectStatement s: ExecSelect(s, f); break;
            case PrintStatement p:
                Out.Message(false, 0, 1, 0, Values.ToText(Eval(p.Expression, f)) ?? "", f.Proc, p.StartLine);
                break;
            case RaiseErrorStatement re: RaiseError(re, f); break;
            case ThrowStatement th:
                if (th.ErrorNumber == null) throw CurrentError ?? new SqlError(10704, "To rethrow an error, a THROW statement must be used inside a CATCH block.");
                // Any error number is accepted here. SQL Server rejects THROW with an error number
                // below 50000.
                throw new SqlError((int)(long)Values.Convert(Eval(th.ErrorNumber, f), TypeSpec.Of(TK.Int)), Values.ToText(Eval(th.Message, f))) { State = (byte)(long)Values.Convert(Eval(th.State, f), TypeSpec.Of(TK.Int)) };
            case TryCatchStatement tc:
                try { ExecList(tc.TryStatements.Statements, f); }
                catch (SqlError e)
                {
                    var saved = CurrentError; CurrentError = e; lastError = e.Number;
                    try { ExecList(tc.CatchStatements.Statements, f); } finally { CurrentError = saved; }
                }
                break;
            case PredicateSetStatement ps:
                if (ps.Options.HasFlag(SetOptions.NoCount)) noCount = ps.IsOn;
                if (ps.Options.HasFlag(SetOptions.QuotedIdentifier)) quotedId = ps.IsOn;
                break;
            case SetRowCountStatement rc:
                rowCountLimit = (long)(Values.Convert(Eval(rc.NumberRows, f), TypeSpec.Of(TK.BigInt)) ?? 0L);
                break;
            case SetIdentityInsertStatement si:
                {
                    string t = si.Table.BaseIdentifier.Value;
                    if (TableInfo(t)?.Identity == null) throw new SqlError(8106, $"Table '{t}' does not have the identity property. Cannot perform SET operation.");
                    // Turning IDENTITY_INSERT on for a table simply replaces whichever table had
                    // it on before. SQL Server raises an error when another table in the session
                    // still has IDENTITY_INSERT on.
                    identityInsert = si.IsOn ? t : (string.Equals(identityInsert, t, StringComparison.OrdinalIgnoreCase) ? null : identityInsert);
                    break;
                }
            // These SET options are parsed and then ignored, so settings such as XACT_ABORT,
            // isolation level, error level, statistics and text size change nothing here. SQL
            // Server applies each of them to the session.
            case SetCommandStatement: case SetTransactionIsolationLevelStatement: case SetErrorLevelStatement:
            case SetStatisticsStatement: case SetTextSizeStatement: case SetOffsetsStatement:
                break;
            case UseStatement u: UseDb(u.DatabaseName.Value); break;
            case CreateDatabaseStatement cd:
                Server.CreateDatabase(cd.DatabaseName.Value);
                break;
            case DropDatabaseStatement dd:
                foreach (var db in dd.Databases)
                {
                    if (dd.IsIfExists && Server.FindDatabase(db.Value) == null) continue;
                    if (string.Equals(Server.FindDatabase(db.Value), Db, StringComparison.OrdinalIgnoreCase))
                        throw new SqlError(3702, $"Cannot drop database \"{db.Value}\" because it is currently in use.");
                    Server.DropDatabase(db.Value);
                }
                break;
            // ALTER DATABASE is accepted and does nothing here. SQL Server applies the requested
            // database change.
            case AlterDatabaseStatement: break;
            case CreateTableStatement ct:
                {
                    string name = ct.SchemaObjectName.BaseIdentifier.Value;
                    if (ct.AsFileTable || ct.Definition == null) throw NotSupported(ct, "CREATE TABLE form");
                    CreateTableCore(name, ct.Definition, name.StartsWith("#"));
                    break;
                }
            case AlterTableAddTableElementStatement at: AlterAdd(at, f); break;
            case AlterTableDropTableElementStatement ad: AlterDrop(ad); break;
            case AlterTableAlterColumnStatement ac: AlterColumn(ac); break;
            // Enabling or disabling constraints and triggers and ALTER TABLE SET are ignored here.
            // Disabled constraints and triggers therefore stay in force, unlike SQL Server.
            case AlterTableConstraintModificationStatement: case AlterTableTriggerModificationStatement: case AlterTableSetStatement: break;
            case DropTableStatement dt:
                foreach (var o in dt.Objects)
                {
                    string name = o.BaseIdentifier.Value;
                    if (!TableExists(name))
                    {
                        if (dt.IsIfExists) continue;
                        throw new SqlError(3701, $"Cannot drop the table '{name}', because it does not exist or you do not have permission.", 11);
                    }
                    DropTable(name);
                }
                break;
            case CreateIndexStatement ci: CreateIndex(ci); break;
            case DropIndexStatement di:
                foreach (var c in di.DropIndexClauses)
                {
                    string idx, tbl = null;
                    if (c is DropIndexClause dc) { idx = dc.Index.Value; tbl = dc.Object?.BaseIdentifier.Value; }
                    else if (c is BackwardsCompatibleDropIndexClause bc) { idx = bc.Index.BaseIdentifier.Value; tbl = bc.Index.SchemaIdentifier?.Value; }
                    else continue;
                    var exists = ScalarSql("SELECT name FROM sqlite_master WHERE type = 'index' AND (name = @p1 COLLATE NOCASE OR name = @p2 COLLATE NOCASE)", new List<object> { idx, (tbl ?? "") + "_" + idx }) as string;
                    if (exists == null) { if (di.IsIfExists) continue; throw new SqlError(3701, $"Cannot drop the index '{(tbl != null ? tbl + "." : "")}{idx}', because it does not exist or you do not have permission.", 11); }
                    NonQuery("DROP INDEX " + Q(exists), null);
                    Server.SchemaVersion++;
                }
                break;
            case CreateViewStatement cv: CreateView(cv.SchemaObjectName.BaseIdentifier.Value, cv, false); break;
            case AlterViewStatement av: CreateView(av.SchemaObjectName.BaseIdentifier.Value, av, true); break;
            case DropViewStatement dv:
                foreach (var o in dv.Objects)
                {
                    string name = o.BaseIdentifier.Value;
                    if (ObjectId(name, "V") == null) { if (dv.IsIfExists) continue; throw new SqlError(3701, $"Cannot drop the view '{name}', because it does not exist or you do not have permission.", 11); }
                    NonQuery("DROP VIEW IF EXISTS " + Q(name), null);
                    NonQuery("DELETE FROM __objects WHERE name = @p1 AND xtype = 'V'", new List<object> { name });
                    Server.SchemaVersion++;
                }
                break;
            case CreateProcedureStatement cp: CreateModule(cp.ProcedureReference.Name.BaseIdentifier.Value, "P", st, false); break;
            case AlterProcedureStatement ap: CreateModule(ap.ProcedureReference.Name.BaseIdentifier.Value, "P", st, true); break;
            case CreateOrAlterProcedureStatement cap: CreateModule(cap.ProcedureReference.Name.BaseIdentifier.Value, "P", st, null); break;
            case DropProcedureStatement dp:
                foreach (var o in dp.Objects) DropModule(o.BaseIdentifier.Value, "P", "procedure", dp.IsIfExists);
                break;
            case CreateFunctionStatement cf: CreateModule(cf.Name.BaseIdentifier.Value, "FN", st, false); break;
            case AlterFunctionStatement af: CreateModule(af.Name.BaseIdentifier.Value, "FN", st, true); break;
            case DropFunctionStatement df:
                foreach (var o in df.Objects) DropModule(o.BaseIdentifier.Value, "FN", "function", df.IsIfExists);
                break;
            case CreateTriggerStatement ctr: CreateModule(ctr.Name.BaseIdentifier.Value, "TR", st, false); break;
            case AlterTriggerStatement atr: CreateModule(atr.Name.BaseIdentifier.Value, "TR", st, true); break;
            case DropTriggerStatement dtr:
                foreach (var o in dtr.Objects) DropModule(o.BaseIdentifier.Value, "TR", "trigger", dtr.IsIfExists);
                break;
            case ExecuteStatement es: ExecExecute(es, f); break;
            case InsertStatement ins: ExecInsert(ins, f); break;
            case UpdateStatement up: ExecUpdate(up, f); break;
            case DeleteStatement del: ExecDelete(del, f); break;
            case TruncateTableStatement tt:
                {
                    string name = tt.TableName.BaseIdentifier.Value;
                    if (!TableExists(name)) throw new SqlError(4701, $"Cannot find the object \"{name}\" because it does not exist or you do not have permissions.");
                    // Truncation here is a plain delete. It does not check whether the table is
                    // referenced by a foreign key, which SQL Server refuses to truncate.
                    NonQuery("DELETE FROM " + Q(name), null);
                    // The identity seed is reset only for permanent tables, so a truncated temp
                    // table keeps counting from its old value. SQL Server reseeds identity columns
                    // of temp tables as well.
                    if (!name.StartsWith("#")) NonQuery("DELETE FROM sqlite_sequence WHERE name = @p1 COLLATE NOCASE", new List<object> { name });
                    break;
                }
            case BackupDatabaseStatement bk: Backup(bk, f); break;
            case RestoreStatement rs: Restore(rs, f); break;
            case DeclareCursorStatement dc:
                {
                    string name = dc.Name.Value;
                    if (cursors.ContainsKey(name)) throw new SqlError(16915, $"A cursor with the name '{name}' already exists.");
                    cursors[name] = new Cursor { Name = name, Select = dc.CursorDefinition.Select, Frame = f };
                    rowCount = 1;
                    break;
                }
            case OpenCursorStatement oc:
                {
                    var c = GetCursor(oc.Cursor);
                    if (c.IsOpen) throw new SqlError(16905, "The cursor is already open.");
                    var tr = new Translator(this, c.Frame);
                    // All rows are read into memory when the cursor opens, so changes made to the
                    // tables afterwards are never seen. In SQL Server a cursor declared without
                    // STATIC or INSENSITIVE can reflect such changes.
                    c.Rows = Query(tr.Query(c.Select.QueryExpression, true), tr.Params).rows;
                    c.Pos = -1; c.IsOpen = true;
                    rowCount = c.Rows.Count;
                    break;
                }
            case FetchCursorStatement fc:
                {
                    var c = GetCursor(fc.Cursor);
                    if (!c.IsOpen) throw new SqlError(16917, "Cursor is not open.");
                    var orient = fc.FetchType?.Orientation ?? FetchOrientation.Next;
                    // Every fetch direction is allowed on every cursor here. SQL Server rejects
                    // PRIOR, FIRST, LAST, ABSOLUTE and RELATIVE on a forward-only cursor that was
                    // not declared SCROLL.
                    int np = orient switch
                    {
                        FetchOrientation.Prior => c.Pos - 1,
                        FetchOrientation.First => 0,
                        FetchOrientation.Last => c.Rows.Count - 1,
                        FetchOrientation.Absolute => (int)(long)Values.Convert(Eval(fc.FetchType.RowOffset, f), TypeSpec.Of(TK.Int)) - 1,
                        FetchOrientation.Relative => c.Pos + (int)(long)Values.Convert(Eval(fc.FetchType.RowOffset, f), TypeSpec.Of(TK.Int)),
                        _ => c.Pos + 1,
                    };
                    if (np < 0 || np >= c.Rows.Count) { fetchStatus = -1; c.Pos = np < 0 ? -1 : c.Rows.Count; break; }
                    c.Pos = np; fetchStatus = 0;
                    var row = c.Rows[np];
                    if (fc.IntoVariables.Count > 0 && fc.IntoVariables.Count != row.Length)
                        throw new SqlError(16924, "Cursorfetch: The number of variables declared in the INTO list must match that of selected columns.");
                    for (int i = 0; i < fc.IntoVariables.Count; i++) Assign(f, fc.IntoVariables[i].Name, AssignmentKind.Equals, row[i]);
                    if (fc.IntoVariables.Count == 0)
                    {
                        var cols = row.Select((v, i) => new ColumnInfo("", v == null ? TypeSpec.Of(TK.Int) : Values.TypeOfValue(v))).ToList();
                        SendResult(cols, new List<object[]> { row });
                    }
                    rowCount = 1;
                    break;
                }
            // Closing a cursor that is not open succeeds silently here. SQL Server raises error
            // 16917 in that case.
            case CloseCursorStatement cc: GetCursor(cc.Cursor).IsOpen = false; rowCount = 0; break;
            case DeallocateCursorStatement dc2: { var c = GetCursor(dc2.Cursor); cursors.Remove(c.Name); break; }
            // KILL is accepted and does nothing here. SQL Server ends the named session.
            case KillStatement: break;
            case BeginTransactionStatement:
                if (tranCount == 0) NonQuery("BEGIN", null);
                tranCount++;
                break;
            case CommitTransactionStatement:
                if (tranCount == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                if (--tranCount == 0) NonQuery("COMMIT", null);
                break;
            case RollbackTransactionStatement:
                if (tranCount == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                // Every rollback undoes the whole transaction and resets the count, even when a
                // savepoint name is given. SQL Server rolls back only to that savepoint and leaves
                // the transaction count unchanged.
                NonQuery("ROLLBACK", null); tranCount = 0;
                break;
            // SAVE TRANSACTION creates no savepoint here. As a result, a later rollback to that
            // savepoint undoes the entire transaction.
            case SaveTransactionStatement: break;
            case CreateFullTextCatalogStatement fcat: FullTextRecord("catalog", fcat.Name.Value, null, "create"); break;
            case CreateFullTextIndexStatement fidx:
                {
                    string t = fidx.OnName.BaseIdentifier.Value;
                    if (!TableExists(t)) throw new SqlError(15009, $"The object '{t}' does not exist in database '{Db}' or is invalid for this operation.");
                    FullTextRecord("table", t, null, "create");
                    foreach (var c in fidx.FullTextIndexColumns) FullTextRecord("column", t, c.Name.Value, "add");
                    break;
                }
            // Altering or dropping full-text indexes and catalogs is ignored here. Full-text
            // objects recorded on creation therefore remain in place.
            case AlterFullTextIndexStatement: case DropFullTextIndexStatement: case DropFullTextCatalogStatement: case AlterFullTextCatalogStatement: break;
            // These statements are accepted as no-ops. Permissions are never granted or denied,
            // DBCC commands and statistics do nothing, users, logins and schemas are not created,
            // and WAITFOR returns at once without waiting.
            case CheckpointStatement: case DbccStatement: case GrantStatement: case DenyStatement: case RevokeStatement: case WaitForStatement:
            case ReconfigureStatement: case CreateStatisticsStatement: case UpdateStatisticsStatement: case DropStatisticsStatement:
            case CreateSchemaStatement: case CreateUserStatement: case CreateLoginStatement: case AlterLoginStatement: case AlterUserStatement:
            case SetUserStatement: case CreateRoleStatement: case LabelStatement:
                break;
            default: throw NotSupported(st, st.GetType().Name.Replace("Statement", "").ToUpperInvariant() + " statement");
        }
    }

    Cursor GetCursor(CursorId id)
    {
        string name = id.Name.Value ?? Values.ToText(id.Name.ValueExpression);
        if (!cursors.TryGetValue(name, out var c)) throw new SqlError(16916, $"A cursor with the name '{name}' does not exist.");
        return c;
    }

    void Assign(Frame f, string name, AssignmentKind kind, object value)
    {
        var v = GetVar(f, name);
        if (kind != AssignmentKind.Equals)
        {
            object cur = v.Value;
            value = kind switch
            {
                AssignmentKind.AddEquals => Values.Add(cur, value),
                AssignmentKind.SubtractEquals => cur == null || value == null ? null : Arith(cur, value, (a, b) => a - b, (a, b) => a - b),
                AssignmentKind.MultiplyEquals => cur == null || value == null ? null : Arith(cur, value, (a, b) => a * b, (a, b) => a * b),
                AssignmentKind.DivideEquals => cur == null || value == null ? null : Arith(cur, value, (a, b) => a / b, (a, b) => a / b),
                _ => throw new SqlError(40517, "Compound assignment " + kind + " is not supported by this SQL Server stand-in."),
            };
        }
        v.Value = Values.Convert(value, v.Type);
    }

    static object Arith(object a, object b, Func<long, long, long> li, Func<double, double, double> d)
    {
        if (a is long x && b is long y) return li(x, y);
        return d(Convert.ToDouble(a), Convert.ToDouble(b));
    }

    void RaiseError(RaiseErrorStatement re, Frame f)
    {
        object first = Eval(re.FirstParameter, f);
        int sev = (int)(long)(Values.Convert(Eval(re.SecondParameter, f), TypeSpec.Of(TK.Int)) ?? 16L);
        byte state = (byte)(long)(Values.Convert(Eval(re.ThirdParameter, f), TypeSpec.Of(TK.Int)) ?? 1L);
        string msg; int number = 50000;
        // A numeric message id is turned into the text "Error n" here. SQL Server looks the number
        // up in sys.messages and raises an error when that message does not exist.
        if (first is long n) { number = (int)n; msg = $"Error {n}"; }
        else
        {
            msg = Values.ToText(first) ?? "";
            var args = re.OptionalParameters.Select(p => Eval(p, f)).ToList();
            int ai = 0;
            // Each format specifier is replaced by the argument's plain text, with its flags,
            // width and precision dropped. SQL Server formats the argument using those settings.
            msg = System.Text.RegularExpressions.Regex.Replace(msg, @"%[-+ 0#]*\d*(?:\.\d+)?(?:h|l|I64)?[sdiuxXo]", m => ai < args.Count ? (Values.ToText(args[ai++]) ?? "(null)") : m.Value);
        }
        if (sev <= 10) { Out.Message(false, number, state, (byte)sev, msg, f.Proc, re.StartLine); return; }
        throw new SqlError(number, msg, (byte)Math.Min(sev, 25)) { State = state };
    }

    // ------------------------------------------------------------ SELECT

    void ExecSelect(SelectStatement s, Frame f)
    {
        var qe = s.QueryExpression;
        if (qe is QuerySpecification qs0 && qs0.SelectElements.Any(e => e is SelectSetVariable))
        {
            if (!qs0.SelectElements.All(e => e is SelectSetVariable))
                throw new SqlError(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.", 15);
            var sets = qs0.SelectElements.Cast<SelectSetVariable>().ToList();
            if (qs0.FromClause == null && qs0.WhereClause == null)
            {
                foreach (var sv in sets) Assign(f, sv.Variable.Name, sv.AssignmentKind, Eval(sv.Expression, f));
                rowCount = 1;
                Done(1, 0xC1);
                return;
            }
            var tr0 = new Translator(this, f);
            var (_, _, rows0) = Query(tr0.Query(qe, true), tr0.Params, rowCountLimit);
            foreach (var row in rows0)
                for (int j = 0; j < sets.Count; j++) Assign(f, sets[j].Variable.Name, sets[j].AssignmentKind, row[j]);
            rowCount = rows0.Count;
            Done(rows0.Count, 0xC1);
            return;
        }
        var tr = new Translator(this, f);
        string sql = tr.Query(qe, true);
        if (s.Into != null)
        {
            string name = s.Into.BaseIdentifier.Value; bool temp = name.StartsWith("#");
            if (TableExists(name)) throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
            NonQuery($"CREATE {(temp ? "TEMP " : "")}TABLE {Q(name)} AS {sql}", tr.Params);
            if (!temp) AddObject(name, "U", 0);
            rowCount = (long)ScalarSql("SELECT count(*) FROM " + Q(name), null);
            Done(rowCount, 0xC1);
            return;
        }
        var (names, decl, rows) = Query(sql, tr.Params, rowCountLimit);
        var cols = ResolveColumns(names, decl, rows, tr.Hints);
        rowCount = rows.Count;
        SendResult(cols, rows);
    }

    static List<ColumnInfo> ResolveColumns(List<string> names, List<TypeSpec> decl, List<object[]> rows, List<TypeSpec> hints)
    {
        var cols = new List<ColumnInfo>();
        for (int i = 0; i < names.Count; i++)
        {
            var t = (hints != null && i < hints.Count ? hints[i] : null) ?? decl[i];
            if (t != null && t.Kind != TK.Unknown)
            {
                t = new TypeSpec(t.Kind) { Length = t.Length, Max = t.Max, Long = t.Long, Precision = t.Precision, Scale = t.Scale };
                try
                {
                    int maxScale = 0;
                    foreach (var r in rows)
                    {
                        var v = Values.Convert(r[i], t);
                        if (v is long l && t.Kind is TK.Int or TK.SmallInt or TK.TinyInt && (l > int.MaxValue || l < int.MinValue)) t.Kind = TK.BigInt;
                        else if (v is long l2 && t.Kind is TK.SmallInt && (l2 > short.MaxValue || l2 < short.MinValue)) t.Kind = TK.Int;
                        else if (v is long l3 && t.Kind is TK.TinyInt && (l3 > 255 || l3 < 0)) t.Kind = TK.Int;
                        else if (v is string s && s.Length > 4000) t.Long = true;
                        else if (v is byte[] b && b.Length > 8000) t.Long = true;
                        else if (v is decimal m) maxScale = Math.Max(maxScale, (decimal.GetBits(m)[3] >> 16) & 0xFF);
                    }
                    if (t.Kind == TK.Decimal && t.Scale == 255) { t.Precision = 38; t.Scale = (byte)Math.Min(maxScale, 10); }
                    cols.Add(new ColumnInfo(names[i], t));
                    continue;
                }
                catch (SqlError) { }
            }
            cols.Add(new ColumnInfo(names[i], Infer(rows, i)));
        }
        return cols;
    }

    static TypeSpec Infer(List<object[]> rows, int i)
    {
        TK k = TK.Unknown; bool big = false, longText = false;
        foreach (var r in rows)
        {
            var v = r[i];
            switch (v)
            {
                case null: break;
                case long l: if (l > int.MaxValue || l < int.MinValue) big = true; if (k == TK.Unknown) k = TK.Int; break;
                case double: if (k is TK.Unknown or TK.Int) k = TK.Float; break;
                case byte[] b: if (k == TK.Unknown) k = TK.Binary; if (b.Length > 8000) longText = true; break;
                default:
                    k = TK.String;
                    if (Values.ToText(v).Length > 4000) longText = true;
                    break;
            }
        }
        if (k == TK.Unknown) k = TK.Int;
        if (k == TK.Int && big) k = TK.BigInt;
        return new TypeSpec(k) { Long = longText };
    }

    // ------------------------------------------------------------ DML

    string TargetTable(TableReference t, Frame f)
    {
        return t switch
        {
            NamedTableReference n => n.SchemaObject.BaseIdentifier.Value,
            VariableTableReference v => TableVarName(f, v.Variable.Name),
            _ => throw NotSupported(t, "DML target " + t.GetType().Name),
        };
    }

    static string WrapFor(ColInfo c, string expr) => c.Type.Kind switch
    {
        TK.DateTime => "tdt(" + expr + ")",
        TK.Bit => "tbit(" + expr + ")",
        _ => expr,
    };

    string DefaultSql(TableInfoData info, ColInfo c, Translator tr)
    {
        string def = c.Default;
        if (def == null && tempDefaults.TryGetValue(info.Name, out var td)) td.TryGetValue(c.Name, out def);
        if (def == null) return "NULL";
        return WrapFor(c, tr.Expr(ParseExpr(def)));
    }

    List<ColInfo> Defaulted(TableInfoData info, List<ColInfo> given)
    {
        tempDefaults.TryGetValue(info.Name, out var td);
        return info.Columns.Where(c => !c.Identity && !given.Contains(c) && (c.Default != null || (td != null && td.ContainsKey(c.Name)))).ToList();
    }

    void ExecInsert(InsertStatement ins, Frame f)
    {
        var spec = ins.InsertSpecification;
        if (spec.OutputClause != null || spec.OutputIntoClause != null) throw NotSupported(ins, "INSERT ... OUTPUT");
        string table = TargetTable(spec.Target, f);
        var info = TableInfo(table) ?? throw new SqlError(208, $"Invalid object name '{table}'.");
        var cols = spec.Columns.Count > 0
            ? spec.Columns.Select(c => { string n = c.MultiPartIdentifier.Identifiers[^1].Value; return info.Columns.FirstOrDefault(x => x.Name.Equals(n, StringComparison.OrdinalIgnoreCase)) ?? throw new SqlError(207, $"Invalid column name '{n}'."); }).ToList()
            : info.Columns.Where(c => !c.Identity).ToList();
        if (spec.InsertSource is ValuesInsertSource { IsDefaultValues: true }) cols = new List<ColInfo>();
        var ident = info.Identity;
        if (ident != null && cols.Contains(ident) && !string.Equals(identityInsert, table, StringComparison.OrdinalIgnoreCase))
            throw new SqlError(544, $"Cannot insert explicit value for identity column in table '{table}' when IDENTITY_INSERT is set to OFF.");
        var defs = Defaulted(info, cols);
        var tr = new Translator(this, f);
        tr.PushTable(table, table);
        string colList = string.Join(", ", cols.Concat(defs).Select(c => Q(c.Name)));
        string sql;
        switch (spec.InsertSource)
        {
            case ValuesInsertSource v when v.IsDefaultValues:
                sql = defs.Count == 0 ? $"INSERT INTO {Q(table)} DEFAULT VALUES"
                    : $"INSERT INTO {Q(table)} ({string.Join(", ", defs.Select(c => Q(c.Name)))}) VALUES ({string.Join(", ", defs.Select(c => DefaultSql(info, c, tr)))})";
                break;
            case ValuesInsertSource v:
                {
                    var rows = new List<string>();
                    foreach (var rv in v.RowValues)
                    {
                        if (rv.ColumnValues.Count > cols.Count) throw new SqlError(110, "There are fewer columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.", 15);
                        if (rv.ColumnValues.Count < cols.Count) throw new SqlError(109, "There are more columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.", 15);
                        var vals = new List<string>();
                        for (int i = 0; i < cols.Count; i++)
                            vals.Add(rv.ColumnValues[i] is DefaultLiteral ? DefaultSql(info, cols[i], tr) : WrapFor(cols[i], tr.Expr(rv.ColumnValues[i])));
                        vals.AddRange(defs.Select(c => DefaultSql(info, c, tr)));
                        rows.Add("(" + string.Join(", ", vals) + ")");
                    }
                    sql = $"INSERT INTO {Q(table)} ({colList}) VALUES {string.Join(", ", rows)}";
                    break;
                }
            case SelectInsertSource s:
                {
                    string sub = tr.Query(s.Select);
                    string sel = string.Join(", ", cols.Select((c, i) => WrapFor(c, "\"__s\".\"c" + i + "\"")).Concat(defs.Select(c => DefaultSql(info, c, tr))));
                    sql = "WITH \"__s\"(" + string.Join(", ", cols.Select((c, i) => "\"c" + i + "\"")) + $") AS ({sub}) INSERT INTO {Q(table)} ({colList}) SELECT {sel} FROM \"__s\"";
                    break;
                }
            case ExecuteInsertSource e:
                {
                    var captured = new List<object[]>();
                    var saved = capture; capture = captured;
                    try { ExecExecute(new ExecuteStatement { ExecuteSpecification = e.Execute }, f); }
                    finally { capture = saved; }
                    int total = 0;
                    foreach (var row in captured)
                    {
                        if (row.Length != cols.Count) throw new SqlError(213, "Column name or number of supplied values does not match table definition.");
                        var tr2 = new Translator(this, f);
                        var vals = row.Select((x, i) => WrapFor(cols[i], tr2.P(x))).Concat(defs.Select(c => DefaultSql(info, c, tr2)));
                        total += NonQuery($"INSERT INTO {Q(table)} ({colList}) VALUES ({string.Join(", ", vals)})", tr2.Params);
                    }
                    AfterInsert(info, total);
                    return;
                }
            default: throw NotSupported(ins, "INSERT source");
        }
        int n = NonQuery(sql, tr.Params);
        AfterInsert(info, n);
    }

    void AfterInsert(TableInfoData info, int n)
    {
        rowCount = n;
        if (info.Identity != null && n > 0) LastIdentity = ScalarSql("SELECT last_insert_rowid()", null);
        Done(n, 0xC3);
    }

    List<object[]> capture;

    NamedTableReference FindTarget(TableReference t, string name)
    {
        switch (t)
        {
            case NamedTableReference n:
                if (n.Alias != null ? n.Alias.Value.Equals(name, StringComparison.OrdinalIgnoreCase) : n.SchemaObject.BaseIdentifier.Value.Equals(name, StringComparison.OrdinalIgnoreCase)) return n;
                return null;
            case QualifiedJoin j: return FindTarget(j.FirstTableReference, name) ?? FindTarget(j.SecondTableReference, name);
            case UnqualifiedJoin u: return FindTarget(u.FirstTableReference, name) ?? FindTarget(u.SecondTableReference, name);
            case JoinParenthesisTableReference p: return FindTarget(p.Join, name);
        }
        return null;
    }

    (string real, string alias) ResolveTarget(FromClause from, string target)
    {
        foreach (var t in from.TableReferences)
        {
            var n = FindTarget(t, target);
            if (n != null) return (n.SchemaObject.BaseIdentifier.Value, n.Alias?.Value ?? n.SchemaObject.BaseIdentifier.Value);
        }
        // target not named in FROM: UPDATE T ... FROM other tables
        return (target, null);
    }

    string SetSql(AssignmentSetClause sc, TableInfoData info, Translator tr)
    {
        if (sc.Variable != null) throw NotSupported(sc, "SET @variable = column = ...");
        string cn = sc.Column.MultiPartIdentifier.Identifiers[^1].Value;
        var col = info.Columns.FirstOrDefault(x => x.Name.Equals(cn, StringComparison.OrdinalIgnoreCase)) ?? throw new SqlError(207, $"Invalid column name '{cn}'.");
        string v = sc.NewValue is DefaultLiteral ? DefaultSql(info, col, tr) : tr.Expr(sc.NewValue);
        v = sc.AssignmentKind switch
        {
            AssignmentKind.Equals => v,
            AssignmentKind.AddEquals => "tadd(" + Q(col.Name) + ", " + v + ")",
            AssignmentKind.SubtractEquals => "(" + Q(col.Name) + " - " + v + ")",
            AssignmentKind.MultiplyEquals => "(" + Q(col.Name) + " * " + v + ")",
            AssignmentKind.DivideEquals => "(" + Q(col.Name) + " / " + v + ")",
            _ => throw NotSupported(sc, "SET " + sc.AssignmentKind),
        };
        return (col.Name, WrapFor(col, v)) is var (n, e) ? Q(n) + " = " + e : null;
    }

    void ExecUpdate(UpdateStatement u, Frame f)
    {
        var spec = u.UpdateSpecification;
        if (spec.OutputClause != null || spec.OutputIntoClause != null) throw NotSupported(u, "UPDATE ... OUTPUT");
        if (spec.WhereClause?.Cursor != null) throw NotSupported(u, "WHERE CURRENT OF");
        string target = TargetTable(spec.Target, f);
        var tr = new Translator(this, f);
        string sql;
        if (spec.FromClause == null)
        {
            var info = TableInfo(target) ?? throw new SqlError(208, $"Invalid object name '{target}'.");
            tr.PushTable(target, target);
            var sets = spec.SetClauses.Select(sc => sc is AssignmentSetClause a ? SetSql(a, info, tr) : throw NotSupported(sc, "SET clause")).ToList();
            string where = spec.WhereClause != null ? tr.Bool(spec.WhereClause.SearchCondition) : null;
            if (spec.TopRowFilter != null)
                where = $"rowid IN (SELECT rowid FROM {Q(target)}{(where != null ? " WHERE " + where : "")} LIMIT {tr.Expr(spec.TopRowFilter.Expression)})";
            sql = $"UPDATE {Q(target)} SET {string.Join(", ", sets)}" + (where != null ? " WHERE " + where : "");
        }
        else
        {
            var (real, alias) = ResolveTarget(spec.FromClause, target);
            var info = TableInfo(real) ?? throw new SqlError(208, $"Invalid object name '{real}'.");
            var sets = new List<string>();
            foreach (var sc in spec.SetClauses)
            {
                if (sc is not AssignmentSetClause a) throw NotSupported(sc, "SET clause");
                string from = tr.PushFrom(spec.FromClause);
                if (alias == null) { tr.PopScope(); tr.PushFrom(spec.FromClause); }
                string one = SetSql(a, info, tr);
                string where = spec.WhereClause != null ? tr.Bool(spec.WhereClause.SearchCondition) : "1";
                tr.PopScope();
                int eq = one.IndexOf(" = ");
                string colSql = one.Substring(0, eq), valSql = one.Substring(eq + 3);
                string corr = alias != null ? $"{Q(alias)}.rowid = \"__u\".rowid" : "1";
                sets.Add($"{colSql} = (SELECT {valSql} FROM {from} WHERE {corr} AND ({where}) LIMIT 1)");
            }
            string from2 = tr.PushFrom(spec.FromClause);
            string where2 = spec.WhereClause != null ? tr.Bool(spec.WhereClause.SearchCondition) : "1";
            tr.PopScope();
            string rowSel = alias != null ? $"\"__u\".rowid IN (SELECT {Q(alias)}.rowid FROM {from2} WHERE {where2})" : $"EXISTS (SELECT 1 FROM {from2} WHERE {where2})";
            sql = $"UPDATE {Q(real)} AS \"__u\" SET {string.Join(", ", sets)} WHERE {rowSel}";
        }
        int n = NonQuery(sql, tr.Params);
        rowCount = n;
        Done(n, 0xC5);
    }

    void ExecDelete(DeleteStatement d, Frame f)
    {
        var spec = d.DeleteSpecification;
        if (spec.OutputClause != null || spec.OutputIntoClause != null) throw NotSupported(d, "DELETE ... OUTPUT");
        if (spec.WhereClause?.Cursor != null) throw NotSupported(d, "WHERE CURRENT OF");
        string target = TargetTable(spec.Target, f);
        var tr = new Translator(this, f);
        string sql;
        if (spec.FromClause == null)
        {
            if (!TableExists(target)) throw new SqlError(208, $"Invalid object name '{target}'.");
            tr.PushTable(target, target);
            string where = spec.WhereClause != null ? tr.Bool(spec.WhereClause.SearchCondition) : null;
            if (spec.TopRowFilter != null)
                where = $"rowid IN (SELECT rowid FROM {Q(target)}{(where != null ? " WHERE " + where : "")} LIMIT {tr.Expr(spec.TopRowFilter.Expression)})";
            sql = $"DELETE FROM {Q(target)}" + (where != null ? " WHERE " + where : "");
        }
        else
        {
            var (real, alias) = ResolveTarget(spec.FromClause, target);
            string from = tr.PushFrom(spec.FromClause);
            string where = spec.WhereClause != null ? tr.Bool(spec.WhereClause.SearchCondition) : "1";
            tr.PopScope();
            sql = alias != null
                ? $"DELETE FROM {Q(real)} WHERE rowid IN (SELECT {Q(alias)}.rowid FROM {from} WHERE {where})"
                : $"DELETE FROM {Q(real)} WHERE EXISTS (SELECT 1 FROM {from} WHERE {where})";
        }
        int n = NonQuery(sql, tr.Params);
        rowCount = n;
        Done(n, 0xC4);
    }
}
