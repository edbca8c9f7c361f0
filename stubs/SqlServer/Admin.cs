// DDL, procedures, system procedures, BACKUP/RESTORE and full-text for the SQL Server stand-in (see Program.cs).
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStub;

public sealed partial class Session
{
    static string AutoName(string kind, string table) => $"{kind}__{table}__{Guid.NewGuid().ToString("N").Substring(0, 16).ToUpperInvariant()}";

    // ------------------------------------------------------------ tables

    void CreateTableCore(string name, TableDefinition def, bool temp)
    {
        if (TableExists(name) || (!temp && ObjectId(name) != null))
            throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
        var colSql = new List<string>(); string identCol = null; long seed = 1;
        var keys = new List<(string cname, string kind, List<string> cols)>();
        var defaults = new List<(string cname, string col, string expr)>();
        var others = new List<(string cname, string xtype)>();
        foreach (var cd in def.ColumnDefinitions)
        {
            string cn = cd.ColumnIdentifier.Value;
            // Computed columns are rejected in this stub, unlike SQL Server, which accepts them in
            // CREATE TABLE.
            if (cd.ComputedColumnExpression != null) throw NotSupported(cd, "Computed column");
            var type = TypeSpec.FromDataType(cd.DataType);
            bool ident = cd.IdentityOptions != null, notNull = ident;
            foreach (var c in cd.Constraints)
            {
                switch (c)
                {
                    case NullableConstraintDefinition n: notNull = !n.Nullable || ident; break;
                    case UniqueConstraintDefinition u:
                        keys.Add((u.ConstraintIdentifier?.Value ?? AutoName(u.IsPrimaryKey ? "PK" : "UQ", name), u.IsPrimaryKey ? "PK" : "UQ", new List<string> { cn }));
                        if (u.IsPrimaryKey) notNull = true;
                        break;
                    // Foreign key and CHECK constraints only get a name row in __objects and are
                    // never enforced in this stub, unlike SQL Server, which rejects rows that
                    // break them.
                    case ForeignKeyConstraintDefinition fk: others.Add((fk.ConstraintIdentifier?.Value ?? AutoName("FK", name), "F")); break;
                    case CheckConstraintDefinition ck: others.Add((ck.ConstraintIdentifier?.Value ?? AutoName("CK", name), "C")); break;
                    case DefaultConstraintDefinition dc: defaults.Add((dc.ConstraintIdentifier?.Value ?? AutoName("DF", name), cn, FragmentText(dc.Expression))); break;
                }
            }
            if (cd.DefaultConstraint != null)
                defaults.Add((cd.DefaultConstraint.ConstraintIdentifier?.Value ?? AutoName("DF", name), cn, FragmentText(cd.DefaultConstraint.Expression)));
            if (ident)
            {
                if (identCol != null) throw new SqlError(2744, $"Multiple identity columns specified for table '{name}'. Only one identity column per table is allowed.");
                identCol = cn;
                if (cd.IdentityOptions.IdentitySeed != null) seed = (long)Values.Convert(Eval(cd.IdentityOptions.IdentitySeed, new Frame()), TypeSpec.Of(TK.BigInt));
                // The identity column becomes an SQLite INTEGER PRIMARY KEY whatever its declared
                // type, and the IDENTITY increment is never read, so values always step by 1. SQL
                // Server keeps the declared type, honours the increment and does not make the
                // column a key by itself.
                colSql.Add(Q(cn) + " INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL");
            }
            else colSql.Add(Q(cn) + " " + type.SqliteDecl() + (type.Kind == TK.String ? " COLLATE TSQL" : "") + (notNull ? " NOT NULL" : ""));
        }
        foreach (var tc in def.TableConstraints)
        {
            switch (tc)
            {
                case UniqueConstraintDefinition u:
                    keys.Add((u.ConstraintIdentifier?.Value ?? AutoName(u.IsPrimaryKey ? "PK" : "UQ", name), u.IsPrimaryKey ? "PK" : "UQ",
                        u.Columns.Select(c => c.Column.MultiPartIdentifier.Identifiers[^1].Value).ToList()));
                    break;
                case DefaultConstraintDefinition dc: defaults.Add((dc.ConstraintIdentifier?.Value ?? AutoName("DF", name), dc.Column.Value, FragmentText(dc.Expression))); break;
                case ForeignKeyConstraintDefinition fk: others.Add((fk.ConstraintIdentifier?.Value ?? AutoName("FK", name), "F")); break;
                case CheckConstraintDefinition ck: others.Add((ck.ConstraintIdentifier?.Value ?? AutoName("CK", name), "C")); break;
            }
        }
        NonQuery($"CREATE {(temp ? "TEMP " : "")}TABLE {Q(name)} ({string.Join(", ", colSql)})", null);
        if (identCol != null && seed != 1)
            NonQuery($"INSERT INTO {(temp ? "temp." : "")}sqlite_sequence (name, seq) VALUES (@p1, @p2)", new List<object> { name, seed - 1 });
        long tid = temp ? 0 : AddObject(name, "U", 0);
        Server.SchemaVersion++;
        foreach (var k in keys) AddKey(name, tid, k.cname, k.kind, k.cols, identCol, temp);
        foreach (var d in defaults)
        {
            if (temp)
            {
                if (!tempDefaults.TryGetValue(name, out var td)) tempDefaults[name] = td = new(StringComparer.OrdinalIgnoreCase);
                td[d.col] = d.expr;
            }
            else AddObject(d.cname, "D", tid, d.expr, d.col);
        }
        if (!temp) foreach (var o in others) AddObject(o.cname, o.xtype, tid);
    }

    void AddKey(string table, long tid, string cname, string kind, List<string> cols, string identCol, bool temp)
    {
        if (!temp && ObjectId(cname) != null)
            throw new SqlError(2714, $"There is already an object named '{cname}' in the database.");
        if (kind == "PK" && !temp && ScalarSql("SELECT count(*) FROM __objects WHERE parent_obj = @p1 AND xtype = 'PK'", new List<object> { tid }) is long n && n > 0)
            throw new SqlError(1779, $"Table '{table}' already has a primary key defined on it.");
        bool identPk = kind == "PK" && identCol != null && cols.Count == 1 && cols[0].Equals(identCol, StringComparison.OrdinalIgnoreCase);
        if (!identPk)
        {
            try { NonQuery($"CREATE UNIQUE INDEX {(temp ? "temp." : "")}{Q(cname)} ON {Q(table)} ({string.Join(", ", cols.Select(Q))})", null); }
            catch (SqlError e) when (e.Number is 2627 or 2601)
            {
                throw new SqlError(1505, $"The CREATE UNIQUE INDEX statement terminated because a duplicate key was found for the object name 'dbo.{table}' and the index name '{cname}'.");
            }
        }
        if (!temp) AddObject(cname, kind, tid, null, string.Join(",", cols));
        Server.SchemaVersion++;
    }

    void AlterAdd(AlterTableAddTableElementStatement at, Frame f)
    {
        string table = at.SchemaObjectName.BaseIdentifier.Value;
        var info = TableInfo(table) ?? throw new SqlError(4902, $"Cannot find the object \"{table}\" because it does not exist or you do not have permissions.");
        foreach (var cd in at.Definition.ColumnDefinitions)
        {
            string cn = cd.ColumnIdentifier.Value;
            if (info.Columns.Any(c => c.Name.Equals(cn, StringComparison.OrdinalIgnoreCase)))
                throw new SqlError(2705, $"Column names in each table must be unique. Column name '{cn}' in table '{table}' is specified more than once.");
            // Adding an identity or computed column is rejected in this stub, while SQL Server
            // allows both in ALTER TABLE ADD.
            if (cd.IdentityOptions != null || cd.ComputedColumnExpression != null) throw NotSupported(cd, "ALTER TABLE ADD identity/computed column");
            var type = TypeSpec.FromDataType(cd.DataType);
            bool notNull = cd.Constraints.OfType<NullableConstraintDefinition>().Any(n => !n.Nullable);
            // NOT NULL is left out of the SQLite column, so later NULL values in the added column
            // are accepted in this stub, unlike SQL Server, which enforces the constraint.
            NonQuery($"ALTER TABLE {Q(table)} ADD COLUMN {Q(cn)} {type.SqliteDecl()}{(type.Kind == TK.String ? " COLLATE TSQL" : "")}", null);
            Server.SchemaVersion++;
            var dc = cd.DefaultConstraint;
            if (dc != null)
            {
                string expr = FragmentText(dc.Expression);
                AddObject(dc.ConstraintIdentifier?.Value ?? AutoName("DF", table), "D", info.Id, expr, cn);
                if (notNull || dc.WithValues)
                {
                    var tr = new Translator(this, f);
                    NonQuery($"UPDATE {Q(table)} SET {Q(cn)} = {tr.Expr(ParseExpr(expr))}", tr.Params);
                }
            }
            foreach (var u in cd.Constraints.OfType<UniqueConstraintDefinition>())
                AddKey(table, info.Id, u.ConstraintIdentifier?.Value ?? AutoName(u.IsPrimaryKey ? "PK" : "UQ", table), u.IsPrimaryKey ? "PK" : "UQ", new List<string> { cn }, info.Identity?.Name, false);
            info = TableInfo(table);
        }
        foreach (var tc in at.Definition.TableConstraints)
        {
            switch (tc)
            {
                case UniqueConstraintDefinition u:
                    AddKey(table, info.Id, u.ConstraintIdentifier?.Value ?? AutoName(u.IsPrimaryKey ? "PK" : "UQ", table), u.IsPrimaryKey ? "PK" : "UQ",
                        u.Columns.Select(c => c.Column.MultiPartIdentifier.Identifiers[^1].Value).ToList(), info.Identity?.Name, false);
                    break;
                case DefaultConstraintDefinition dc:
                    {
                        string cn = dc.Column.Value;
                        var col = info.Columns.FirstOrDefault(c => c.Name.Equals(cn, StringComparison.OrdinalIgnoreCase))
                            ?? throw new SqlError(1752, $"Column '{cn}' in table '{table}' is invalid for creating a default constraint.");
                        if (col.Default != null) throw new SqlError(1781, "Column already has a DEFAULT bound to it.");
                        string cname = dc.ConstraintIdentifier?.Value ?? AutoName("DF", table);
                        if (ObjectId(cname) != null) throw new SqlError(2714, $"There is already an object named '{cname}' in the database.");
                        AddObject(cname, "D", info.Id, FragmentText(dc.Expression), col.Name);
                        if (dc.WithValues)
                        {
                            var tr = new Translator(this, f);
                            NonQuery($"UPDATE {Q(table)} SET {Q(col.Name)} = {tr.Expr(dc.Expression)} WHERE {Q(col.Name)} IS NULL", tr.Params);
                        }
                        break;
                    }
                case ForeignKeyConstraintDefinition fk: AddObject(fk.ConstraintIdentifier?.Value ?? AutoName("FK", table), "F", info.Id); break;
                case CheckConstraintDefinition ck: AddObject(ck.ConstraintIdentifier?.Value ?? AutoName("CK", table), "C", info.Id); break;
            }
            info = TableInfo(table);
        }
    }

    void AlterDrop(AlterTableDropTableElementStatement ad)
    {
        string table = ad.SchemaObjectName.BaseIdentifier.Value;
        var info = TableInfo(table) ?? throw new SqlError(4902, $"Cannot find the object \"{table}\" because it does not exist or you do not have permissions.");
        foreach (var el in ad.AlterTableDropTableElements)
        {
            string name = el.Name.Value;
            if (el.TableElementType == TableElementType.Column)
            {
                var col = info.Columns.FirstOrDefault(c => c.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
                if (col == null) { if (el.IsIfExists) continue; throw new SqlError(4924, $"ALTER TABLE DROP COLUMN failed because column '{name}' does not exist in table '{table}'."); }
                if (col.Default != null)
                    throw new SqlError(5074, $"The object '{ScalarSql("SELECT name FROM __objects WHERE parent_obj = @p1 AND xtype = 'D' AND col = @p2", new List<object> { info.Id, name })}' is dependent on column '{name}'.");
                NonQuery($"ALTER TABLE {Q(table)} DROP COLUMN {Q(col.Name)}", null);
            }
            else
            {
                var (_, _, rows) = Query("SELECT id, xtype FROM __objects WHERE name = @p1 AND parent_obj = @p2", new List<object> { name, info.Id });
                if (rows.Count == 0)
                {
                    if (el.IsIfExists) continue;
                    throw new SqlError(3728, $"'{name}' is not a constraint.");
                }
                string xt = (string)rows[0][1];
                if (xt is "PK" or "UQ") NonQuery("DROP INDEX IF EXISTS " + Q(name), null);
                NonQuery("DELETE FROM __objects WHERE id = @p1", new List<object> { rows[0][0] });
            }
            Server.SchemaVersion++;
            info = TableInfo(table);
        }
    }

    /// <summary>ALTER TABLE ... ALTER COLUMN: rebuilds the SQLite table with the new column type.</summary>
    void AlterColumn(AlterTableAlterColumnStatement ac)
    {
        string table = ac.SchemaObjectName.BaseIdentifier.Value;
        var info = TableInfo(table) ?? throw new SqlError(4902, $"Cannot find the object \"{table}\" because it does not exist or you do not have permissions.");
        string cn = ac.ColumnIdentifier.Value;
        var col = info.Columns.FirstOrDefault(c => c.Name.Equals(cn, StringComparison.OrdinalIgnoreCase)) ?? throw new SqlError(4924, $"ALTER TABLE ALTER COLUMN failed because column '{cn}' does not exist in table '{table}'.");
        if (ac.DataType == null) return;
        var type = TypeSpec.FromDataType(ac.DataType);
        bool notNull = ac.AlterTableAlterColumnOption == AlterTableAlterColumnOption.NoOptionDefined
            ? ScriptHasNotNull(ac) : col.NotNull;
        var defs = info.Columns.Select(c => c == col
            ? Q(c.Name) + " " + type.SqliteDecl() + (type.Kind == TK.String ? " COLLATE TSQL" : "") + (notNull ? " NOT NULL" : "")
            : c.Identity ? Q(c.Name) + " INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL"
            : Q(c.Name) + " " + c.Type.SqliteDecl() + (c.Type.Kind == TK.String ? " COLLATE TSQL" : "") + (c.NotNull ? " NOT NULL" : "")).ToList();
        var (_, _, idx) = Query("SELECT sql FROM sqlite_master WHERE type = 'index' AND tbl_name = @p1 COLLATE NOCASE AND sql IS NOT NULL", new List<object> { table });
        var seq = ScalarSql("SELECT seq FROM sqlite_sequence WHERE name = @p1 COLLATE NOCASE", new List<object> { table });
        string tmp = "__rebuild_" + table;
        string cols = string.Join(", ", info.Columns.Select(c => Q(c.Name)));
        NonQuery($"CREATE TABLE {Q(tmp)} ({string.Join(", ", defs)})", null);
        NonQuery($"INSERT INTO {Q(tmp)} ({cols}) SELECT {cols} FROM {Q(table)}", null);
        NonQuery($"DROP TABLE {Q(table)}", null);
        NonQuery($"ALTER TABLE {Q(tmp)} RENAME TO {Q(table)}", null);
        foreach (var r in idx) NonQuery((string)r[0], null);
        if (seq != null) NonQuery("UPDATE sqlite_sequence SET seq = @p1 WHERE name = @p2", new List<object> { seq, table });
        Server.SchemaVersion++;
    }

    static bool ScriptHasNotNull(AlterTableAlterColumnStatement ac)
    {
        var toks = ac.ScriptTokenStream; bool sawNot = false;
        for (int i = ac.DataType.LastTokenIndex + 1; i <= ac.LastTokenIndex; i++)
        {
            var t = toks[i];
            if (t.TokenType == TSqlTokenType.Not) sawNot = true;
            else if (t.TokenType == TSqlTokenType.Null) return sawNot;
        }
        return false;
    }

    void DropTable(string name)
    {
        NonQuery("DROP TABLE " + Q(name), null);
        if (!name.StartsWith("#"))
        {
            var id = ObjectId(name, "U");
            if (id != null) NonQuery("DELETE FROM __objects WHERE id = @p1 OR parent_obj = @p1", new List<object> { id });
            NonQuery("DELETE FROM sqlite_sequence WHERE name = @p1 COLLATE NOCASE", new List<object> { name });
            NonQuery("DELETE FROM __fulltext WHERE tbl = @p1 AND kind IN ('table', 'column')", new List<object> { name });
        }
        else tempDefaults.Remove(name);
        Server.SchemaVersion++;
    }

    void CreateIndex(CreateIndexStatement ci)
    {
        string table = ci.OnName.BaseIdentifier.Value;
        if (!TableExists(table)) throw new SqlError(1088, $"Cannot find the object \"{table}\" because it does not exist or you do not have permissions.");
        string name = ci.Name.Value;
        if (ScalarSql("SELECT count(*) FROM sqlite_master WHERE type = 'index' AND name = @p1 COLLATE NOCASE", new List<object> { name }) is long n && n > 0)
        {
            if (ScalarSql("SELECT count(*) FROM sqlite_master WHERE type = 'index' AND name = @p1 COLLATE NOCASE AND tbl_name = @p2 COLLATE NOCASE", new List<object> { name, table }) is long m && m > 0)
                throw new SqlError(1913, $"The operation failed because an index or statistics with name '{name}' already exists on table 'dbo.{table}'.");
            // SQL Server only needs index names to be unique per table. In this stub, a name
            // already used on another table is stored as table_name instead, so the index is not
            // found under the name given.
            name = table + "_" + name;
        }
        // Only key columns and their sort order are read. INCLUDE columns and a WHERE filter are
        // ignored in this stub, whereas SQL Server honours both.
        string cols = string.Join(", ", ci.Columns.Select(c => Q(c.Column.MultiPartIdentifier.Identifiers[^1].Value) + (c.SortOrder == SortOrder.Descending ? " DESC" : "")));
        try { NonQuery($"CREATE {(ci.Unique ? "UNIQUE " : "")}INDEX {(table.StartsWith("#") ? "temp." : "")}{Q(name)} ON {Q(table)} ({cols})", null); }
        catch (SqlError e) when (e.Number is 2627 or 2601)
        {
            throw new SqlError(1505, $"The CREATE UNIQUE INDEX statement terminated because a duplicate key was found for the object name 'dbo.{table}' and the index name '{ci.Name.Value}'.");
        }
        Server.SchemaVersion++;
    }

    void CreateView(string name, ViewStatementBody v, bool alter)
    {
        bool exists = ObjectId(name, "V") != null;
        if (alter && !exists) throw new SqlError(208, $"Invalid object name '{name}'.");
        if (!alter && ObjectId(name) != null) throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
        var tr = new Translator(this, new Frame());
        string sql = tr.Query(v.SelectStatement.QueryExpression);
        if (tr.Params.Count > 0) throw new SqlError(4104, "A view cannot reference variables.");
        string cols = v.Columns.Count > 0 ? "(" + string.Join(", ", v.Columns.Select(c => Q(c.Value))) + ")" : "";
        if (exists) { NonQuery("DROP VIEW IF EXISTS " + Q(name), null); NonQuery("DELETE FROM __objects WHERE name = @p1 AND xtype = 'V'", new List<object> { name }); }
        NonQuery($"CREATE VIEW {Q(name)}{cols} AS {sql}", null);
        AddObject(name, "V", 0, batchText.Substring(v.StartOffset, v.FragmentLength));
    }

    // ------------------------------------------------------------ modules (procedures, functions, triggers)

    void CreateModule(string name, string xtype, TSqlStatement st, bool? alter)
    {
        string text = batchText.Substring(st.StartOffset); // the rest of the batch, trailing comments too, as syscomments keeps it
        var id = ObjectId(name, xtype);
        if (alter == false && ObjectId(name) != null) throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
        if (alter == true && id == null) throw new SqlError(208, $"Invalid object name '{name}'.");
        if (id != null)
        {
            NonQuery("UPDATE __objects SET definition = @p1, quoted = @p2 WHERE id = @p3", new List<object> { text, quotedId ? 1L : 0L, id });
            Server.SchemaVersion++;
        }
        else AddObject(name, xtype, 0, text);
    }

    void DropModule(string name, string xtype, string what, bool ifExists)
    {
        var id = ObjectId(name, xtype);
        if (id == null)
        {
            if (ifExists) return;
            throw new SqlError(3701, $"Cannot drop the {what} '{name}', because it does not exist or you do not have permission.", 11);
        }
        NonQuery("DELETE FROM __objects WHERE id = @p1", new List<object> { id });
        Server.SchemaVersion++;
    }

    // ------------------------------------------------------------ EXEC

    void ExecExecute(ExecuteStatement es, Frame f)
    {
        var spec = es.ExecuteSpecification;
        switch (spec.ExecutableEntity)
        {
            case ExecutableProcedureReference p:
                {
                    string name;
                    if (p.ProcedureReference.ProcedureReference != null)
                    {
                        var so = p.ProcedureReference.ProcedureReference.Name;
                        name = so.BaseIdentifier.Value;
                        if (so.DatabaseIdentifier != null && !string.IsNullOrEmpty(so.DatabaseIdentifier.Value)) name = so.DatabaseIdentifier.Value + ".." + name;
                    }
                    else name = Values.ToText(Eval(p.ProcedureReference.ProcedureVariable, f));
                    var args = new List<Arg>();
                    foreach (var ep in p.Parameters)
                    {
                        var a = new Arg { Name = ep.Variable?.Name, IsOutput = ep.IsOutput, IsDefault = ep.ParameterValue is DefaultLiteral };
                        if (!a.IsDefault)
                        {
                            a.Value = ep.ParameterValue is ColumnReferenceExpression cr && cr.MultiPartIdentifier?.Identifiers.Count == 1
                                ? cr.MultiPartIdentifier.Identifiers[0].Value
                                : Eval(ep.ParameterValue, f);
                        }
                        if (ep.IsOutput && ep.ParameterValue is VariableReference vr)
                        {
                            var v = GetVar(f, vr.Name);
                            a.Type = v.Type;
                            a.SetOutput = val => Assign(f, vr.Name, AssignmentKind.Equals, val);
                        }
                        args.Add(a);
                    }
                    long ret = CallProcByName(name, args, f);
                    foreach (var a in args) if (a.IsOutput) a.SetOutput?.Invoke(a.Value);
                    if (spec.Variable != null) Assign(f, spec.Variable.Name, AssignmentKind.Equals, ret);
                    break;
                }
            case ExecutableStringList sl:
                {
                    string text = string.Concat(sl.Strings.Select(x => Values.ToText(Eval(x, f)) ?? ""));
                    if (sl.Parameters.Count > 0) throw NotSupported(sl, "EXEC (...) with parameters");
                    string saved = batchText;
                    try { ExecText(text, new Frame { Proc = f.Proc }, false); }
                    catch (ReturnSignal) { }
                    finally { batchText = saved; }
                    break;
                }
            default: throw NotSupported(es, "EXEC form");
        }
    }

    static readonly Dictionary<string, ProcedureStatementBody> procCache = new();

    long CallProcByName(string fullName, List<Arg> args, Frame caller)
    {
        var parts = SplitName(fullName);
        string name = parts[^1];
        string dbPart = parts.Count >= 3 ? parts[^3] : null;
        switch (name.ToLowerInvariant())
        {
            case "sp_executesql": return SpExecuteSql(args);
            case "sp_addumpdevice": case "sp_dropdevice": case "sp_fulltext_database": case "sp_fulltext_catalog": case "sp_fulltext_table":
            case "sp_fulltext_column": case "sp_helptext": case "sp_rename": case "sp_who": case "sp_dboption": case "sp_tableoption":
            case "sp_addextendedproperty": case "sp_dropextendedproperty": case "sp_updateextendedproperty": case "sp_configure": case "sp_grantdbaccess":
            case "sp_addlogin": case "sp_adduser": case "sp_changedbowner": case "sp_addrolemember": case "sp_bindrule": case "sp_unbindrule":
            case "sp_bindefault": case "sp_unbindefault": case "sp_recompile": case "sp_refreshview": case "sp_updatestats": case "sp_settriggerorder":
                return SystemProc(name.ToLowerInvariant(), args);
        }
        if (dbPart != null && dbPart.Length > 0 && !dbPart.Equals(Db, StringComparison.OrdinalIgnoreCase))
        {
            string saved = Db;
            ForceUse(Server.FindDatabase(dbPart) ?? throw new SqlError(911, $"Database '{dbPart}' does not exist. Make sure that the name is entered correctly."));
            try { return CallProcByName(name, args, caller); }
            finally { ForceUse(saved); }
        }
        var (_, _, rows) = Query("SELECT definition, quoted FROM __objects WHERE name = @p1 AND xtype = 'P'", new List<object> { name });
        if (rows.Count == 0) throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
        string def = (string)rows[0][0]; bool quoted = rows[0][1] is long q && q != 0;
        string key = (quoted ? "1" : "0") + def;
        if (!procCache.TryGetValue(key, out var body))
        {
            var script = Parse(def, quoted);
            body = script.Batches.SelectMany(b => b.Statements).OfType<ProcedureStatementBody>().FirstOrDefault()
                ?? throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
            if (procCache.Count > 2000) procCache.Clear();
            procCache[key] = body;
        }
        string savedText = batchText;
        try
        {
            return RunModule(name, body.Parameters, args, pf =>
            {
                batchText = def;
                if (body.StatementList != null) ExecList(body.StatementList.Statements, pf);
            });
        }
        finally { batchText = savedText; }
    }

    long RunModule(string name, IList<ProcedureParameter> declared, List<Arg> args, Action<Frame> body)
    {
        var pf = new Frame { Proc = name };
        var bound = new Dictionary<ProcedureParameter, Arg>();
        int pos = 0; bool named = false;
        foreach (var a in args)
        {
            if (!string.IsNullOrEmpty(a.Name))
            {
                named = true;
                var p = declared.FirstOrDefault(x => x.VariableName.Value.Equals(a.Name, StringComparison.OrdinalIgnoreCase))
                    ?? throw new SqlError(8145, $"{a.Name} is not a parameter for procedure {name}.");
                bound[p] = a;
            }
            else
            {
                if (named) throw new SqlError(119, $"Must pass parameter number {pos + 1} and subsequent parameters as '@name = value'. After the form '@name = value' has been used, all subsequent parameters must be passed in the form '@name = value'.", 15);
                if (pos >= declared.Count) throw new SqlError(8144, $"Procedure or function {name} has too many arguments specified.");
                bound[declared[pos++]] = a;
            }
        }
        foreach (var p in declared)
        {
            var type = TypeSpec.FromDataType(p.DataType);
            bound.TryGetValue(p, out var a);
            object value;
            if (a != null && !a.IsDefault) value = Values.Convert(a.Value, type);
            else if (p.Value != null) value = Values.Convert(Eval(p.Value, pf), type);
            else if (p.Modifier == ParameterModifier.Output && a != null) value = null;
            else throw new SqlError(201, $"Procedure or function '{name}' expects parameter '{p.VariableName.Value}', which was not supplied.");
            pf.Vars[p.VariableName.Value] = new Var { Type = type, Value = value };
        }
        bool savedNoCount = noCount;
        procDepth++;
        long ret = 0;
        try { body(pf); }
        catch (ReturnSignal r) { ret = r.Value; }
        finally { procDepth--; noCount = savedNoCount; }
        foreach (var (p, a) in bound)
        {
            if (a.IsOutput && p.Modifier == ParameterModifier.Output)
            {
                a.Value = pf.Vars[p.VariableName.Value].Value;
                if (a.Type == null || a.Type.Kind == TK.Unknown) a.Type = pf.Vars[p.VariableName.Value].Type;
            }
        }
        return ret;
    }

    long SpExecuteSql(List<Arg> args)
    {
        if (args.Count == 0) throw new SqlError(201, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.");
        string stmt = Values.ToText(args[0].Value) ?? "";
        int rest = 1;
        IList<ProcedureParameter> declared = new List<ProcedureParameter>();
        if (args.Count > 1 && (string.IsNullOrEmpty(args[1].Name) || args[1].Name.Equals("@params", StringComparison.OrdinalIgnoreCase)))
        {
            string decl = Values.ToText(args[1].Value) ?? "";
            rest = 2;
            if (decl.Trim().Length > 0)
            {
                var script = Parse("CREATE PROCEDURE __sp_executesql " + decl + " AS RETURN", true);
                declared = ((ProcedureStatementBody)script.Batches[0].Statements[0]).Parameters;
            }
        }
        string saved = batchText;
        try
        {
            return RunModule("sp_executesql", declared, args.Skip(rest).ToList(), pf =>
            {
                procDepth--; // statements of sp_executesql count like those of the caller
                try { ExecText(stmt, pf, false); }
                finally { procDepth++; }
            });
        }
        finally { batchText = saved; }
    }

    string ArgText(List<Arg> args, int i, string name)
    {
        var a = args.FirstOrDefault(x => x.Name != null && x.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        if (a == null && i < args.Count && string.IsNullOrEmpty(args[i].Name)) a = args[i];
        return a == null ? null : Values.ToText(a.Value);
    }

    long SystemProc(string name, List<Arg> args)
    {
        switch (name)
        {
            case "sp_addumpdevice":
                {
                    string type = ArgText(args, 0, "@devtype"), logical = ArgText(args, 1, "@logicalname"), phys = ArgText(args, 2, "@physicalname");
                    if (logical == null || phys == null) throw new SqlError(201, "Procedure or function 'sp_addumpdevice' expects parameter '@physicalname', which was not supplied.");
                    using var m = Server.Open("master");
                    if (Server.Scalar(m, "SELECT count(*) FROM __devices WHERE name = @n", ("@n", logical)) is long n && n > 0)
                        throw new SqlError(15026, $"Logical device '{logical}' already exists.");
                    Server.Exec(m, "INSERT INTO __devices VALUES (@n, @t, @p)", ("@n", logical), ("@t", type ?? "disk"), ("@p", phys));
                    return 0;
                }
            case "sp_dropdevice":
                {
                    string logical = ArgText(args, 0, "@logicalname"), del = ArgText(args, 1, "@delfile");
                    using var m = Server.Open("master");
                    var path = Server.Scalar(m, "SELECT path FROM __devices WHERE name = @n", ("@n", logical)) as string;
                    if (path == null) throw new SqlError(15012, $"The device '{logical}' does not exist in sysdevices.");
                    Server.Exec(m, "DELETE FROM __devices WHERE name = @n", ("@n", logical));
                    if (del != null && del.Equals("delfile", StringComparison.OrdinalIgnoreCase)) { try { File.Delete(path); } catch { } }
                    return 0;
                }
            case "sp_fulltext_database":
                {
                    string action = ArgText(args, 0, "@action")?.ToLowerInvariant();
                    if (action is not ("enable" or "disable")) throw new SqlError(15600, "An invalid parameter or option was specified for procedure 'sp_fulltext_database'.");
                    NonQuery("DELETE FROM __fulltext WHERE kind = 'database'", null);
                    FullTextRecord("database", null, null, action);
                    return 0;
                }
            case "sp_fulltext_catalog":
                {
                    string cat = ArgText(args, 0, "@ftcat"), action = ArgText(args, 1, "@action")?.ToLowerInvariant();
                    bool exists = ScalarSql("SELECT count(*) FROM __fulltext WHERE kind = 'catalog' AND tbl = @p1", new List<object> { cat }) is long n && n > 0;
                    switch (action)
                    {
                        case "create":
                            if (exists) throw new SqlError(7689, $"Full-text catalog '{cat}' already exists in this database. Use a different name.");
                            FullTextRecord("catalog", cat, null, "create"); break;
                        case "drop":
                            if (!exists) throw new SqlError(7641, $"Full-text catalog '{cat}' does not exist in database '{Db}' or user does not have permission to perform this action.");
                            NonQuery("DELETE FROM __fulltext WHERE kind = 'catalog' AND tbl = @p1", new List<object> { cat }); break;
                        case "start_full": case "start_incremental": case "stop": case "rebuild": case "clean": case "cleanup": case "start":
                            if (!exists) throw new SqlError(7641, $"Full-text catalog '{cat}' does not exist in database '{Db}' or user does not have permission to perform this action.");
                            break;
                        default: throw new SqlError(15600, "An invalid parameter or option was specified for procedure 'sp_fulltext_catalog'.");
                    }
                    return 0;
                }
            case "sp_fulltext_table":
                {
                    string t = Functions.ObjectName(ArgText(args, 0, "@tabname") ?? ""), action = ArgText(args, 1, "@action")?.ToLowerInvariant();
                    if (!TableExists(t)) throw new SqlError(15009, $"The object '{t}' does not exist in database '{Db}' or is invalid for this operation.");
                    switch (action)
                    {
                        case "create":
                            NonQuery("DELETE FROM __fulltext WHERE kind = 'table' AND tbl = @p1", new List<object> { t });
                            FullTextRecord("table", t, null, (ArgText(args, 2, "@ftcat") ?? "") + ";" + (ArgText(args, 3, "@keyname") ?? ""));
                            break;
                        case "drop":
                            NonQuery("DELETE FROM __fulltext WHERE tbl = @p1 AND kind IN ('table', 'column')", new List<object> { t });
                            break;
                        case "activate": case "deactivate": case "start_change_tracking": case "stop_change_tracking": case "start_background_updateindex":
                        case "stop_background_updateindex": case "update_index": case "start_full": case "start_incremental": case "stop":
                            break;
                        default: throw new SqlError(15600, "An invalid parameter or option was specified for procedure 'sp_fulltext_table'.");
                    }
                    return 0;
                }
            case "sp_fulltext_column":
                {
                    string t = Functions.ObjectName(ArgText(args, 0, "@tabname") ?? ""), col = ArgText(args, 1, "@colname"), action = ArgText(args, 2, "@action")?.ToLowerInvariant();
                    var info = TableInfo(t) ?? throw new SqlError(15009, $"The object '{t}' does not exist in database '{Db}' or is invalid for this operation.");
                    if (!info.Columns.Any(c => c.Name.Equals(col, StringComparison.OrdinalIgnoreCase))) throw new SqlError(15011, $"Column '{col}' does not exist in table '{t}'.");
                    NonQuery("DELETE FROM __fulltext WHERE kind = 'column' AND tbl = @p1 AND col = @p2", new List<object> { t, col });
                    if (action == "add") FullTextRecord("column", t, col, "add");
                    else if (action != "drop") throw new SqlError(15600, "An invalid parameter or option was specified for procedure 'sp_fulltext_column'.");
                    return 0;
                }
            case "sp_helptext":
                {
                    string obj = Functions.ObjectName(ArgText(args, 0, "@objname") ?? "");
                    var def = ScalarSql("SELECT definition FROM __objects WHERE name = @p1 AND definition IS NOT NULL", new List<object> { obj }) as string
                        ?? throw new SqlError(15009, $"The object '{obj}' does not exist in database '{Db}' or is invalid for this operation.");
                    var lines = def.Replace("\r\n", "\n").Split('\n').Select(l => new object[] { l + "\r\n" }).ToList();
                    SendResult(new List<ColumnInfo> { new("Text", new TypeSpec(TK.String) { Length = 255 }) }, lines);
                    return 0;
                }
            case "sp_rename":
                {
                    string obj = ArgText(args, 0, "@objname"), nn = ArgText(args, 1, "@newname"), kind = ArgText(args, 2, "@objtype")?.ToUpperInvariant();
                    var parts = SplitName(obj);
                    if (kind == "COLUMN")
                    {
                        string t = parts[^2], c = parts[^1];
                        NonQuery($"ALTER TABLE {Q(t)} RENAME COLUMN {Q(c)} TO {Q(nn)}", null);
                        var tid = ObjectId(t, "U");
                        NonQuery("UPDATE __objects SET col = @p1 WHERE parent_obj = @p2 AND col = @p3", new List<object> { nn, tid, c });
                    }
                    else
                    {
                        string o = parts[^1];
                        var (_, _, rows) = Query("SELECT id, xtype FROM __objects WHERE name = @p1 AND parent_obj = 0", new List<object> { o });
                        if (rows.Count == 0) throw new SqlError(15248, $"Either the parameter @objname is ambiguous or the claimed @objtype ({kind}) is wrong.");
                        if ((string)rows[0][1] == "U") NonQuery($"ALTER TABLE {Q(o)} RENAME TO {Q(nn)}", null);
                        NonQuery("UPDATE __objects SET name = @p1 WHERE id = @p2", new List<object> { nn, rows[0][0] });
                    }
                    Server.SchemaVersion++;
                    Out.Message(false, 15477, 1, 10, "Caution: Changing any part of an object name could break scripts and stored procedures.", null, 1);
                    return 0;
                }
            case "sp_who":
                // sp_who in this stub returns four columns with a fixed status of "sleeping" and
                // login "sa". SQL Server returns more columns and the real state and login of each
                // session.
                SendResult(new List<ColumnInfo> { new("spid", TypeSpec.Of(TK.SmallInt)), new("status", TypeSpec.Of(TK.String)), new("loginame", TypeSpec.Of(TK.String)), new("dbname", TypeSpec.Of(TK.String)) },
                    Server.Sessions.Select(s => new object[] { (long)s.Spid, "sleeping", "sa", s.Db }).ToList());
                return 0;
            // Listed procedures with no case above, such as sp_configure, sp_addlogin, sp_adduser
            // or sp_bindrule, return 0 and change nothing in this stub, while SQL Server applies
            // them.
            default:
                return 0; // accepted, nothing to do here
        }
    }

    void FullTextRecord(string kind, string tbl, string col, string info)
    {
        NonQuery("INSERT INTO __fulltext (kind, tbl, col, info) VALUES (@p1, @p2, @p3, @p4)", new List<object> { kind, tbl, col, info });
    }

    // ------------------------------------------------------------ BACKUP / RESTORE

    string DevicePath(DeviceInfo d, Frame f)
    {
        if (d.PhysicalDevice != null) return Values.ToText(Eval(d.PhysicalDevice, f));
        string logical = d.LogicalDevice.Identifier?.Value ?? Values.ToText(Eval(d.LogicalDevice.ValueExpression, f));
        using var m = Server.Open("master");
        return Server.Scalar(m, "SELECT path FROM __devices WHERE name = @n", ("@n", logical)) as string
            ?? throw new SqlError(3206, $"Backup device '{logical}' does not exist. To view existing backup devices, use the sys.backup_devices catalog view. To create a new backup device use either sp_addumpdevice or sp_addbackupdevice.");
    }

    string DbNameOf(IdentifierOrValueExpression e, Frame f) => e.Identifier?.Value ?? Values.ToText(Eval(e.ValueExpression, f));

    void Backup(BackupDatabaseStatement bk, Frame f)
    {
        string db = DbNameOf(bk.DatabaseName, f);
        string canon = Server.FindDatabase(db) ?? throw new SqlError(911, $"Database '{db}' does not exist. Make sure that the name is entered correctly.");
        if (bk.Devices.Count == 0) throw new SqlError(102, "Incorrect syntax near 'BACKUP'.");
        // Only the first device is written in this stub, whereas SQL Server splits a backup across
        // all listed devices.
        string path = DevicePath(bk.Devices[0], f);
        string dir = Path.GetDirectoryName(Path.GetFullPath(path));
        if (!Directory.Exists(dir))
            throw new SqlError(3201, $"Cannot open backup device '{path}'. Operating system error 3(The system cannot find the path specified.).");
        if (tranCount > 0) throw new SqlError(3021, "Cannot perform a backup or restore operation within a transaction.");
        long pages;
        string tmp = path + ".tmp" + Spid;
        using (var src = Server.OpenFile(Server.FilePathOf(canon)))
        using (var dst = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = tmp, Pooling = false }.ToString()))
        {
            dst.Open();
            src.BackupDatabase(dst);
            using var cmd = dst.CreateCommand();
            cmd.CommandText = "PRAGMA journal_mode=DELETE"; cmd.ExecuteNonQuery();
            cmd.CommandText = "PRAGMA page_count"; pages = (long)cmd.ExecuteScalar();
        }
        // BACKUP WITH options are not read, and the file is always replaced with a single full
        // copy. SQL Server by default appends a new backup set to existing media.
        File.Move(tmp, path, true);
        Out.Message(false, 4035, 1, 0, $"Processed {pages} pages for database '{canon}', file '{canon}' on file 1.", null, 1);
        // The duration and rate in this message are fixed text in this stub, not measured as in
        // SQL Server.
        Out.Message(false, 3014, 1, 0, $"BACKUP DATABASE successfully processed {pages} pages in 0.010 seconds (1.000 MB/sec).", null, 1);
    }

    void Restore(RestoreStatement rs, Frame f)
    {
        // Only RESTORE DATABASE is handled in this stub. SQL Server also supports forms such as
        // RESTORE LOG, HEADERONLY and FILELISTONLY.
        if (rs.Kind != RestoreStatementKind.Database) throw NotSupported(rs, "RESTORE " + rs.Kind);
        string db = DbNameOf(rs.DatabaseName, f);
        if (rs.Devices.Count == 0) throw new SqlError(102, "Incorrect syntax near 'RESTORE'.");
        string path = DevicePath(rs.Devices[0], f);
        if (!File.Exists(path))
            throw new SqlError(3201, $"Cannot open backup device '{path}'. Operating system error 2(The system cannot find the file specified.).");
        string canon = Server.FindDatabase(db);
        if (canon != null && canon.Equals(Db, StringComparison.OrdinalIgnoreCase))
            throw new SqlError(3102, $"RESTORE cannot process database '{canon}' because it is in use by this session. It is recommended that the master database be used when performing this operation.");
        if (canon == null) { Server.CreateDatabase(db); canon = Server.FindDatabase(db); }
        if (tranCount > 0) throw new SqlError(3021, "Cannot perform a backup or restore operation within a transaction.");
        long pages;
        try
        {
            using var src = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false, Mode = SqliteOpenMode.ReadOnly }.ToString());
            src.Open();
            using (var chk = src.CreateCommand()) { chk.CommandText = "SELECT count(*) FROM sqlite_master WHERE name = '__objects'"; if ((long)chk.ExecuteScalar() == 0) throw new SqliteException("not a database backup", 26); }
            using var dst = Server.OpenFile(Server.FilePathOf(canon));
            // RESTORE WITH options such as REPLACE, MOVE or NORECOVERY are not read, so the
            // database file is always overwritten from the backup. SQL Server applies those
            // options.
            src.BackupDatabase(dst);
            using var cmd = dst.CreateCommand();
            cmd.CommandText = "PRAGMA page_count"; pages = (long)cmd.ExecuteScalar();
        }
        catch (SqliteException)
        {
            throw new SqlError(3241, $"The media family on device '{path}' is incorrectly formed. SQL Server cannot process this media family.");
        }
        foreach (var s in Server.Sessions) if (s != this && string.Equals(s.Db, canon, StringComparison.OrdinalIgnoreCase)) s.ForceUse(canon);
        SqliteConnection.ClearAllPools();
        Server.SchemaVersion++;
        Out.Message(false, 4035, 1, 0, $"Processed {pages} pages for database '{canon}', file '{canon}' on file 1.", null, 1);
        Out.Message(false, 3014, 1, 0, $"RESTORE DATABASE successfully processed {pages} pages in 0.010 seconds (1.000 MB/sec).", null, 1);
    }
}
