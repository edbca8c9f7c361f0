// Translation of T-SQL expressions and queries (ScriptDom tree) to SQLite SQL (see Program.cs).
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStub;

public sealed class Translator
{
    readonly Session S; readonly Frame F;
    public readonly List<object> Params = new();
    public List<TypeSpec> Hints;              // static types of the top-level select list (null if unknown)
    readonly List<List<(string alias, string table, bool system)>> scopes = new();

    public Translator(Session s, Frame f) { S = s; F = f; }

    public static string Q(string id) => "\"" + id.Replace("\"", "\"\"") + "\"";
    public static string Lit(string s) => "'" + s.Replace("'", "''") + "'";
    public string P(object v) { Params.Add(v); return "@p" + Params.Count; }

    static SqlError NotSupported(TSqlFragment f, string what) =>
        new SqlError(40517, $"{what} is not supported by this SQL Server stand-in (line {f?.StartLine}).");

    // ---------------------------------------------------------------- queries

    public string Query(QueryExpression q, bool top = false)
    {
        switch (q)
        {
            case QuerySpecification qs: return Spec(qs, top);
            case QueryParenthesisExpression p:
                {
                    string inner = Query(p.QueryExpression, top);
                    if (p.OrderByClause == null && p.OffsetClause == null) return inner;
                    return "SELECT * FROM (" + inner + ")" + OrderBy(p.OrderByClause, true) + Offset(p.OffsetClause, null);
                }
            case BinaryQueryExpression b:
                {
                    string l = Member(b.FirstQueryExpression, top), r = Member(b.SecondQueryExpression, false);
                    string op = b.BinaryQueryExpressionType switch
                    {
                        BinaryQueryExpressionType.Union => b.All ? " UNION ALL " : " UNION ",
                        BinaryQueryExpressionType.Except => " EXCEPT ",
                        _ => " INTERSECT ",
                    };
                    return l + op + r + OrderBy(b.OrderByClause, true) + Offset(b.OffsetClause, null);
                }
        }
        throw NotSupported(q, q.GetType().Name);
    }

    string Member(QueryExpression q, bool top)
    {
        string s = Query(q, top);
        if (q is QuerySpecification qs && qs.TopRowFilter == null && qs.OrderByClause == null && qs.OffsetClause == null) return s;
        if (q is BinaryQueryExpression) return s;
        return "SELECT * FROM (" + s + ")";
    }

    string Spec(QuerySpecification qs, bool top)
    {
        var sb = new StringBuilder("SELECT ");
        if (qs.UniqueRowFilter == UniqueRowFilter.Distinct) sb.Append("DISTINCT ");
        scopes.Add(new());
        string from = qs.FromClause == null ? null : string.Join(", ", qs.FromClause.TableReferences.Select(TableRef));
        var hints = new List<TypeSpec>(); bool star = false;
        var elems = new List<string>();
        foreach (var el in qs.SelectElements)
        {
            switch (el)
            {
                case SelectScalarExpression se:
                    {
                        string alias = se.ColumnName?.Value ?? (se.Expression is ColumnReferenceExpression cr && cr.ColumnType == ColumnType.Regular ? cr.MultiPartIdentifier.Identifiers[^1].Value : "");
                        elems.Add(Expr(se.Expression) + " AS " + Q(alias));
                        hints.Add(StaticType(se.Expression));
                        break;
                    }
                case SelectStarExpression st:
                    star = true;
                    elems.Add(st.Qualifier == null ? "*" : Q(st.Qualifier.Identifiers[^1].Value) + ".*");
                    break;
                case SelectSetVariable sv:
                    elems.Add(Expr(sv.Expression));
                    hints.Add(null);
                    break;
                default: throw NotSupported(el, el.GetType().Name);
            }
        }
        sb.Append(string.Join(", ", elems));
        if (from != null) sb.Append(" FROM ").Append(from);
        if (qs.WhereClause != null)
        {
            if (qs.WhereClause.Cursor != null) throw NotSupported(qs.WhereClause, "WHERE CURRENT OF");
            sb.Append(" WHERE ").Append(Bool(qs.WhereClause.SearchCondition));
        }
        // Only plain expressions can be grouped here; ROLLUP, CUBE, GROUPING SETS and other
        // grouping forms throw, whereas SQL Server accepts them.
        if (qs.GroupByClause != null)
            sb.Append(" GROUP BY ").Append(string.Join(", ", qs.GroupByClause.GroupingSpecifications.Select(g =>
                g is ExpressionGroupingSpecification eg ? Expr(eg.Expression) : throw NotSupported(g, "GROUP BY " + g.GetType().Name))));
        if (qs.HavingClause != null) sb.Append(" HAVING ").Append(Bool(qs.HavingClause.SearchCondition));
        sb.Append(OrderBy(qs.OrderByClause, false));
        sb.Append(Offset(qs.OffsetClause, qs.TopRowFilter));
        scopes.RemoveAt(scopes.Count - 1);
        if (top && Hints == null) Hints = star ? null : hints;
        return sb.ToString();
    }

    string OrderBy(OrderByClause o, bool compound)
    {
        if (o == null) return "";
        return " ORDER BY " + string.Join(", ", o.OrderByElements.Select(e =>
        {
            string x = compound && e.Expression is ColumnReferenceExpression c ? Q(c.MultiPartIdentifier.Identifiers[^1].Value) : Expr(e.Expression);
            return x + (e.SortOrder == SortOrder.Descending ? " DESC" : "");
        }));
    }

    string Offset(OffsetClause off, TopRowFilter topf)
    {
        if (off != null) return " LIMIT " + Expr(off.FetchExpression) + " OFFSET " + Expr(off.OffsetExpression);
        if (topf != null)
        {
            if (topf.Percent)
            {
                // TOP PERCENT is accepted only with the literal 100, which adds no LIMIT; any
                // other percent throws, whereas SQL Server returns that share of the rows.
                if (topf.Expression is IntegerLiteral { Value: "100" } || topf.Expression is ParenthesisExpression { Expression: IntegerLiteral { Value: "100" } }) return "";
                throw NotSupported(topf, "TOP ... PERCENT");
            }
            return " LIMIT " + Expr(topf.Expression);
        }
        return "";
    }

    // ---------------------------------------------------------------- tables

    public string PushFrom(FromClause fc)
    {
        scopes.Add(new());
        return fc == null ? null : string.Join(", ", fc.TableReferences.Select(TableRef));
    }
    public void PushTable(string alias, string table) => scopes.Add(new() { (alias, table, false) });
    public void PopScope() => scopes.RemoveAt(scopes.Count - 1);

    public string TableRef(TableReference t)
    {
        switch (t)
        {
            case NamedTableReference n:
                {
                    string alias = n.Alias?.Value;
                    string sql = NamedTable(n.SchemaObject, out string table, out bool system);
                    scopes[^1].Add((alias ?? n.SchemaObject.BaseIdentifier.Value, table, system));
                    if (system) return sql + " AS " + Q(alias ?? n.SchemaObject.BaseIdentifier.Value);
                    return alias == null ? sql : sql + " AS " + Q(alias);
                }
            case QualifiedJoin j:
                {
                    string a = TableRef(j.FirstTableReference), b = TableRef(j.SecondTableReference);
                    string kind = j.QualifiedJoinType switch
                    {
                        QualifiedJoinType.Inner => " INNER JOIN ",
                        QualifiedJoinType.LeftOuter => " LEFT OUTER JOIN ",
                        QualifiedJoinType.RightOuter => " RIGHT OUTER JOIN ",
                        _ => " FULL OUTER JOIN ",
                    };
                    return a + kind + b + " ON " + Bool(j.SearchCondition);
                }
            case UnqualifiedJoin u:
                // CROSS APPLY and OUTER APPLY are rejected; only CROSS JOIN passes, whereas SQL
                // Server supports both APPLY forms.
                if (u.UnqualifiedJoinType != UnqualifiedJoinType.CrossJoin) throw NotSupported(u, "APPLY");
                return TableRef(u.FirstTableReference) + " CROSS JOIN " + TableRef(u.SecondTableReference);
            case QueryDerivedTable d:
                {
                    string sub = SubQuery(d.QueryExpression);
                    string alias = d.Alias?.Value ?? "__d";
                    scopes[^1].Add((alias, null, false));
                    string cols = d.Columns.Count > 0 ? "(" + string.Join(", ", d.Columns.Select(c => Q(c.Value))) + ")" : "";
                    if (cols.Length > 0) return "(SELECT * FROM (" + sub + ")) AS " + Q(alias) + cols;
                    return "(" + sub + ") AS " + Q(alias);
                }
            case JoinParenthesisTableReference p: return "(" + TableRef(p.Join) + ")";
            case VariableTableReference v:
                {
                    string name = S.TableVarName(F, v.Variable.Name);
                    string alias = v.Alias?.Value;
                    scopes[^1].Add((alias ?? v.Variable.Name, name, false));
                    return Q(name) + (alias == null ? "" : " AS " + Q(alias));
                }
        }
        throw NotSupported(t, t.GetType().Name);
    }

    string SubQuery(QueryExpression q)
    {
        var saved = Hints; string s = Query(q); Hints = saved; return s;
    }

    /// <summary>SQL for a table name; system tables become subqueries.</summary>
    public string NamedTable(SchemaObjectName so, out string table, out bool system)
    {
        string name = so.BaseIdentifier.Value;
        string schema = so.SchemaIdentifier?.Value;
        string db = so.DatabaseIdentifier?.Value;
        table = name; system = false;
        string prefix = "";
        if (!string.IsNullOrEmpty(db) && !db.Equals(S.Db, StringComparison.OrdinalIgnoreCase) && !name.StartsWith("#"))
            prefix = S.Attach(db) + ".";
        string sys = SystemView(name, schema, prefix, db);
        if (sys != null) { system = true; table = null; return sys; }
        if (!string.IsNullOrEmpty(prefix)) table = null;
        return prefix + Q(name);
    }

    string SystemView(string name, string schema, string prefix, string db)
    {
        string n = name.ToLowerInvariant();
        bool sysSchema = schema != null && schema.Equals("sys", StringComparison.OrdinalIgnoreCase);
        // Every object row gets fixed constants for uid, status, category, schema_id and
        // is_ms_shipped, whereas SQL Server reports each object's real values.
        const string objCols = "SELECT name, id, xtype, xtype AS type, 1 AS uid, parent_obj, crdate, 0 AS status, 0 AS category, 0 AS info, crdate AS refdate, 0 AS ftcatid, 0 AS schema_ver, " +
                               "id AS object_id, parent_obj AS parent_object_id, 1 AS schema_id, crdate AS create_date, crdate AS modify_date, 0 AS is_ms_shipped FROM ";
        switch (n)
        {
            case "sysobjects":
            case "objects" when sysSchema:
            case "all_objects" when sysSchema:
                return "(" + objCols + prefix + "__objects)";
            case "procedures" when sysSchema: return "(" + objCols + prefix + "__objects WHERE xtype = 'P')";
            case "tables" when sysSchema: return "(" + objCols + prefix + "__objects WHERE xtype = 'U')";
            case "views" when sysSchema: return "(" + objCols + prefix + "__objects WHERE xtype = 'V')";
            case "syscomments":
                return "(SELECT id, 1 AS colid, 0 AS number, definition AS text, 0 AS encrypted, 0 AS compressed FROM " + prefix + "__objects WHERE definition IS NOT NULL AND xtype IN ('P','V','TR','FN','IF','TF'))";
            case "sql_modules" when sysSchema:
                return "(SELECT id AS object_id, definition FROM " + prefix + "__objects WHERE definition IS NOT NULL AND xtype IN ('P','V','TR','FN','IF','TF'))";
            case "sysprocesses":
                // WHERE 0 makes sysprocesses always empty, whereas SQL Server lists the current
                // sessions.
                return "(SELECT 0 AS spid, 0 AS kpid, 0 AS blocked, 0 AS dbid, 0 AS uid, '' AS status, '' AS hostname, '' AS program_name, '' AS loginame, '' AS cmd WHERE 0)";
            case "sysdatabases":
            case "databases" when sysSchema:
                {
                    var parts = S.Server.ListDatabases().Select(d =>
                        $"SELECT {Lit(d.name)} COLLATE TSQL AS name, {d.dbid} AS dbid, {d.dbid} AS database_id, 0x01 AS sid, 0 AS mode, 0 AS status, tdt({Lit(d.crdate ?? "2000-01-01")}) AS crdate, tdt({Lit(d.crdate ?? "2000-01-01")}) AS create_date, 90 AS cmptlevel, 90 AS compatibility_level, {Lit(d.file)} AS filename");
                    return "(" + string.Join(" UNION ALL ", parts) + ")";
                }
            case "sysfulltextcatalogs":
            case "fulltext_catalogs" when sysSchema:
                return "(SELECT tbl AS name, rowid AS ftcatid, rowid AS fulltext_catalog_id, '' AS path, 0 AS status FROM " + prefix + "__fulltext WHERE kind = 'catalog')";
            case "sysdevices":
            case "backup_devices" when sysSchema:
                return "(SELECT name, 2 AS cntrltype, path AS phyname, path AS physical_name FROM " + S.Attach("master") + ".__devices)";
        }
        return null;
    }

    // ---------------------------------------------------------------- expressions

    public string Expr(ScalarExpression e)
    {
        switch (e)
        {
            case null: return "NULL";
            case IntegerLiteral i: return i.Value;
            case NumericLiteral n: return n.Value;
            case RealLiteral r: return r.Value;
            case MoneyLiteral m: return new string(m.Value.Where(ch => char.IsDigit(ch) || ch == '.' || ch == '-').ToArray());
            case StringLiteral s: return Lit(s.Value);
            case IdentifierLiteral il: return Lit(il.Value);
            case NullLiteral: return "NULL";
            case BinaryLiteral b: { string h = b.Value.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? b.Value.Substring(2) : b.Value; if (h.Length % 2 == 1) h = "0" + h; return "X'" + h + "'"; }
            case DefaultLiteral: return "NULL";
            case VariableReference v: return P(S.GetVar(F, v.Name).Value);
            case GlobalVariableExpression g: return P(S.Global(g.Name));
            case ColumnReferenceExpression c: return Column(c);
            case ParenthesisExpression p: return "(" + Expr(p.Expression) + ")";
            case UnaryExpression u:
                return u.UnaryExpressionType switch
                {
                    UnaryExpressionType.Negative => "(-" + Expr(u.Expression) + ")",
                    UnaryExpressionType.BitwiseNot => "(~" + Expr(u.Expression) + ")",
                    _ => Expr(u.Expression),
                };
            case BinaryExpression b:
                {
                    string x = Expr(b.FirstExpression), y = Expr(b.SecondExpression);
                    switch (b.BinaryExpressionType)
                    {
                        case BinaryExpressionType.Add:
                            {
                                var tx = StaticType(b.FirstExpression); var ty = StaticType(b.SecondExpression);
                                if (tx != null && ty != null && tx.IsNumeric && ty.IsNumeric) return "(" + x + " + " + y + ")";
                                if (tx?.Kind == TK.DateTime && ty != null && ty.IsNumeric) return "dateadd('day', " + y + ", " + x + ")";
                                return "tadd(" + x + ", " + y + ")";
                            }
                        case BinaryExpressionType.Subtract:
                            if (StaticType(b.FirstExpression)?.Kind == TK.DateTime && StaticType(b.SecondExpression) is TypeSpec t2 && t2.IsNumeric)
                                return "dateadd('day', -(" + y + "), " + x + ")";
                            return "(" + x + " - " + y + ")";
                        case BinaryExpressionType.Multiply: return "(" + x + " * " + y + ")";
                        case BinaryExpressionType.Divide: return "(" + x + " / " + y + ")";
                        case BinaryExpressionType.Modulo: return "(" + x + " % " + y + ")";
                        case BinaryExpressionType.BitwiseAnd: return "(" + x + " & " + y + ")";
                        case BinaryExpressionType.BitwiseOr: return "(" + x + " | " + y + ")";
                        case BinaryExpressionType.BitwiseXor: return "((" + x + " | " + y + ") - (" + x + " & " + y + "))";
                    }
                    break;
                }
            case FunctionCall fc: return Func(fc);
            case LeftFunctionCall l: return "tleft(" + Expr(l.Parameters[0]) + ", " + Expr(l.Parameters[1]) + ")";
            case RightFunctionCall r: return "tright(" + Expr(r.Parameters[0]) + ", " + Expr(r.Parameters[1]) + ")";
            case CastCall c: return "tconvert(" + Lit(TypeSpec.FromDataType(c.DataType).SqliteDecl()) + ", " + Expr(c.Parameter) + ")";
            case TryCastCall c: return "tconvert(" + Lit(TypeSpec.FromDataType(c.DataType).SqliteDecl()) + ", " + Expr(c.Parameter) + ")";
            case ConvertCall c: return "tconvert(" + Lit(TypeSpec.FromDataType(c.DataType).SqliteDecl()) + ", " + Expr(c.Parameter) + (c.Style != null ? ", " + Expr(c.Style) : "") + ")";
            case TryConvertCall c: return "tconvert(" + Lit(TypeSpec.FromDataType(c.DataType).SqliteDecl()) + ", " + Expr(c.Parameter) + (c.Style != null ? ", " + Expr(c.Style) : "") + ")";
            case SearchedCaseExpression sc:
                return "CASE" + string.Concat(sc.WhenClauses.Select(w => " WHEN " + Bool(w.WhenExpression) + " THEN " + Expr(w.ThenExpression)))
                    + (sc.ElseExpression != null ? " ELSE " + Expr(sc.ElseExpression) : "") + " END";
            case SimpleCaseExpression sc:
                return "CASE " + Expr(sc.InputExpression) + " COLLATE TSQL" + string.Concat(sc.WhenClauses.Select(w => " WHEN " + Expr(w.WhenExpression) + " THEN " + Expr(w.ThenExpression)))
                    + (sc.ElseExpression != null ? " ELSE " + Expr(sc.ElseExpression) : "") + " END";
            case CoalesceExpression co: return "coalesce(" + string.Join(", ", co.Expressions.Select(Expr)) + (co.Expressions.Count == 1 ? ", NULL" : "") + ")";
            case NullIfExpression ni: return "nullif(" + Expr(ni.FirstExpression) + ", " + Expr(ni.SecondExpression) + ")";
            case IIfCall ii: return "CASE WHEN " + Bool(ii.Predicate) + " THEN " + Expr(ii.ThenExpression) + " ELSE " + Expr(ii.ElseExpression) + " END";
            case ScalarSubquery sq: return "(" + SubQuery(sq.QueryExpression) + ")";
            case ParameterlessCall pc:
                // Every parameterless call other than CURRENT_TIMESTAMP (USER, SESSION_USER,
                // SYSTEM_USER, CURRENT_USER) yields 'dbo', whereas SQL Server returns the actual
                // user or login name.
                return pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? "getdate()" : "'dbo'";
        }
        throw NotSupported(e, e.GetType().Name);
    }

    string Column(ColumnReferenceExpression c)
    {
        if (c.ColumnType == ColumnType.Wildcard) return c.MultiPartIdentifier == null ? "*" : Q(c.MultiPartIdentifier.Identifiers[^1].Value) + ".*";
        if (c.ColumnType == ColumnType.IdentityCol) return "rowid";
        var ids = c.MultiPartIdentifier.Identifiers;
        if (ids.Count == 1) return Q(ids[0].Value);
        return Q(ids[^2].Value) + "." + Q(ids[^1].Value);
    }

    string Arg(FunctionCall fc, int i) => i < fc.Parameters.Count ? Expr(fc.Parameters[i]) : "NULL";
    string Args(FunctionCall fc) => string.Join(", ", fc.Parameters.Select(Expr));
    static string PartName(ScalarExpression e) => e switch
    {
        ColumnReferenceExpression c => Lit(c.MultiPartIdentifier.Identifiers[^1].Value),
        StringLiteral s => Lit(s.Value),
        IdentifierLiteral il => Lit(il.Value),
        _ => null,
    };

    string Func(FunctionCall fc)
    {
        string name = fc.FunctionName.Value.ToLowerInvariant();
        // Any call with a target, such as dbo.f(x), throws error 4121, so schema-qualified
        // user-defined functions cannot be called, whereas SQL Server runs them.
        if (fc.CallTarget != null)
            throw new SqlError(4121, $"Cannot find either column \"{(fc.CallTarget as MultiPartIdentifierCallTarget)?.MultiPartIdentifier.Identifiers[^1].Value}\" or the user-defined function or aggregate \"{fc.FunctionName.Value}\", or the name is ambiguous.");
        string over = "";
        if (fc.OverClause != null)
        {
            var parts = new List<string>();
            if (fc.OverClause.Partitions.Count > 0) parts.Add("PARTITION BY " + string.Join(", ", fc.OverClause.Partitions.Select(Expr)));
            if (fc.OverClause.OrderByClause != null) parts.Add(OrderBy(fc.OverClause.OrderByClause, false).Trim());
            over = " OVER (" + string.Join(" ", parts) + ")";
        }
        string distinct = fc.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
        switch (name)
        {
            case "count": case "count_big":
                return "count(" + distinct + (fc.Parameters.Count == 0 || fc.Parameters[0] is ColumnReferenceExpression { ColumnType: ColumnType.Wildcard } ? "*" : Arg(fc, 0)) + ")" + over;
            case "sum": case "avg": case "min": case "max":
                return name + "(" + distinct + Arg(fc, 0) + ")" + over;
            case "row_number": case "rank": case "dense_rank": return name + "()" + over;
            case "isnull": return "ifnull(" + Arg(fc, 0) + ", " + Arg(fc, 1) + ")";
            case "len": return "tlen(" + Arg(fc, 0) + ")";
            case "datalength": return "datalength(" + Arg(fc, 0) + ")";
            case "substring": return "tsubstr(" + Args(fc) + ")";
            case "charindex": return "tcharindex(" + Args(fc) + ")";
            case "replace": return "treplace(" + Args(fc) + ")";
            case "upper": case "lower": case "ltrim": case "rtrim": case "trim": case "reverse": case "right": case "left": case "char": case "nchar":
                return "t" + (name == "nchar" ? "char" : name) + "(" + Args(fc) + ")";
            case "space": case "replicate": case "stuff": case "patindex": case "ascii": case "unicode": case "isnumeric": case "isdate":
            case "ceiling": case "floor": case "power": case "sqrt": case "rand": case "newid":
                return name + "(" + Args(fc) + ")";
            case "abs": return "abs(" + Arg(fc, 0) + ")";
            case "sign": return "tsign(" + Arg(fc, 0) + ")";
            case "round": return "tround(" + Args(fc) + ")";
            case "str": return "tstr(" + Args(fc) + ")";
            case "pi": return "3.141592653589793";
            case "getdate": case "sysdatetime": case "current_timestamp": return "getdate()";
            case "getutcdate": case "sysutcdatetime": return "getutcdate()";
            case "dateadd": case "datediff": case "datepart": case "datename":
                return name + "(" + (PartName(fc.Parameters[0]) ?? Expr(fc.Parameters[0])) + string.Concat(fc.Parameters.Skip(1).Select(p => ", " + Expr(p))) + ")";
            case "year": case "month": case "day": return "datepart('" + name + "', " + Arg(fc, 0) + ")";
            // Only the name argument is used; the optional object-type argument of SQL Server's
            // OBJECT_ID is ignored, so an object of another type with that name can still match.
            case "object_id": return "(SELECT \"__o\".id FROM __objects AS \"__o\" WHERE \"__o\".name = objname(" + Arg(fc, 0) + ") ORDER BY \"__o\".id LIMIT 1)";
            case "object_name": return "(SELECT \"__o\".oname FROM (SELECT id AS oid, name AS oname FROM __objects) AS \"__o\" WHERE \"__o\".oid = (" + Arg(fc, 0) + "))";
            case "objectproperty":
            case "objectpropertyex":
                {
                    string prop = (fc.Parameters[1] as StringLiteral)?.Value ?? Values.ToText(S.Eval(fc.Parameters[1], F));
                    string types = prop.ToLowerInvariant() switch
                    {
                        "isprocedure" => "'P'",
                        "isusertable" => "'U'",
                        "istable" => "'U','S'",
                        "isview" => "'V'",
                        "istrigger" => "'TR'",
                        "isprimarykey" => "'PK'",
                        "isconstraint" => "'PK','UQ','F','C','D'",
                        "isdefaultcnst" => "'D'",
                        "isforeignkey" => "'F'",
                        "isscalarfunction" => "'FN'",
                        "istablefunction" => "'IF','TF'",
                        "isinlinefunction" => "'IF'",
                        "isusertable " => "'U'",
                        _ => null,
                    };
                    // IsMSShipped and IsSystemTable always give 0, and ExecIsQuotedIdentOn and
                    // ExecIsAnsiNullsOn always give 1, for any existing object, whereas SQL Server
                    // reports the object's actual settings.
                    if (prop.Equals("IsMSShipped", StringComparison.OrdinalIgnoreCase) || prop.Equals("IsSystemTable", StringComparison.OrdinalIgnoreCase))
                        return "(SELECT 0 FROM (SELECT id AS oid FROM __objects) AS \"__o\" WHERE \"__o\".oid = (" + Arg(fc, 0) + "))";
                    if (prop.Equals("ExecIsQuotedIdentOn", StringComparison.OrdinalIgnoreCase) || prop.Equals("ExecIsAnsiNullsOn", StringComparison.OrdinalIgnoreCase))
                        return "(SELECT 1 FROM (SELECT id AS oid FROM __objects) AS \"__o\" WHERE \"__o\".oid = (" + Arg(fc, 0) + "))";
                    // Any property not matched above yields NULL, including properties SQL Server
                    // supports, such as TableHasIdentity.
                    if (types == null) return "NULL";
                    return "(SELECT CASE WHEN \"__o\".oxtype IN (" + types + ") THEN 1 ELSE 0 END FROM (SELECT id AS oid, xtype AS oxtype FROM __objects) AS \"__o\" WHERE \"__o\".oid = (" + Arg(fc, 0) + "))";
                }
            case "db_id": return fc.Parameters.Count == 0 ? P(S.Server.DbId(S.Db)) : "db_id(" + Arg(fc, 0) + ")";
            case "db_name":
                if (fc.Parameters.Count == 0) return P(S.Db);
                return "(SELECT \"__d\".name FROM " + SystemView("sysdatabases", null, "", null) + " AS \"__d\" WHERE \"__d\".dbid = (" + Arg(fc, 0) + "))";
            case "scope_identity": return P(S.LastIdentity == null ? null : (object)(decimal)(long)S.LastIdentity);
            case "ident_current": return "(SELECT \"__q\".seq FROM sqlite_sequence AS \"__q\" WHERE \"__q\".name = objname(" + Arg(fc, 0) + ") COLLATE NOCASE)";
            // The seed and increment are always 1, whatever the table's identity definition,
            // whereas SQL Server returns the declared values.
            case "ident_seed": case "ident_incr": return "1";
            // User, login, host and application names are fixed texts, whereas SQL Server returns
            // the real session values.
            case "user_name": case "current_user": case "schema_name": return "'dbo'";
            case "suser_sname": case "suser_name": case "system_user": return "'sa'";
            case "host_name": return "'localhost'";
            case "app_name": return "''";
            // Only the first argument is used; a second quote-character argument is ignored and
            // brackets are always used, whereas SQL Server's QUOTENAME honours it.
            case "quotename": return "('[' || replace(" + Arg(fc, 0) + ", ']', ']]') || ']')";
            // These property functions always return 1, whatever object or property is asked for,
            // whereas SQL Server looks up the named property.
            case "fulltextcatalogproperty": case "fulltextserviceproperty": case "databaseproperty": case "databasepropertyex": case "columnproperty":
                return "1";
            // Every SERVERPROPERTY request returns the same text, regardless of the property name.
            case "serverproperty": return "'SQLSTUB'";
            case "exp": return "exp(" + Arg(fc, 0) + ")";
            // Only the first argument is used, so SQL Server's optional base argument of LOG is
            // ignored and the natural log is always taken.
            case "log": return "ln(" + Arg(fc, 0) + ")";
            case "log10": return "log10(" + Arg(fc, 0) + ")";
            case "error_message": return P(S.CurrentError?.Message);
            case "error_number": return P(S.CurrentError == null ? null : (object)(long)S.CurrentError.Number);
            case "error_severity": return P(S.CurrentError == null ? null : (object)(long)S.CurrentError.Class);
            case "error_state": return P(S.CurrentError == null ? null : (object)(long)S.CurrentError.State);
            // ERROR_LINE is always 1 while an error is current, and ERROR_PROCEDURE is always
            // NULL, whereas SQL Server reports the real line and procedure.
            case "error_line": return P(S.CurrentError == null ? null : (object)1L);
            case "error_procedure": return "NULL";
            case "concat": return "(" + string.Join(" || ", fc.Parameters.Select(p => "ifnull(tconvert('NVARCHAR(MAX)', " + Expr(p) + "), '')")) + ")";
        }
        throw new SqlError(195, $"'{fc.FunctionName.Value}' is not a recognized built-in function name.");
    }

    // ---------------------------------------------------------------- predicates

    public string Bool(BooleanExpression b)
    {
        switch (b)
        {
            case BooleanComparisonExpression c:
                {
                    string op = c.ComparisonType switch
                    {
                        BooleanComparisonType.Equals => "=",
                        BooleanComparisonType.NotEqualToBrackets or BooleanComparisonType.NotEqualToExclamation => "<>",
                        BooleanComparisonType.GreaterThan => ">",
                        BooleanComparisonType.LessThan => "<",
                        BooleanComparisonType.GreaterThanOrEqualTo or BooleanComparisonType.NotLessThan => ">=",
                        BooleanComparisonType.LessThanOrEqualTo or BooleanComparisonType.NotGreaterThan => "<=",
                        _ => throw NotSupported(c, "comparison " + c.ComparisonType),
                    };
                    string x = Expr(c.FirstExpression), y = Expr(c.SecondExpression);
                    var tx = StaticType(c.FirstExpression); var ty = StaticType(c.SecondExpression);
                    if (tx?.Kind == TK.DateTime && ty?.Kind != TK.DateTime) y = "tdt(" + y + ")";
                    else if (ty?.Kind == TK.DateTime && tx?.Kind != TK.DateTime) x = "tdt(" + x + ")";
                    return "(" + x + " " + op + " " + y + " COLLATE TSQL)";
                }
            case BooleanBinaryExpression bb:
                return "(" + Bool(bb.FirstExpression) + (bb.BinaryExpressionType == BooleanBinaryExpressionType.And ? " AND " : " OR ") + Bool(bb.SecondExpression) + ")";
            case BooleanNotExpression n: return "(NOT " + Bool(n.Expression) + ")";
            case BooleanParenthesisExpression p: return "(" + Bool(p.Expression) + ")";
            case BooleanIsNullExpression isn: return "(" + Expr(isn.Expression) + (isn.IsNot ? " IS NOT NULL)" : " IS NULL)");
            case LikePredicate l:
                return "(" + (l.NotDefined ? "NOT " : "") + "tlike(" + Expr(l.FirstExpression) + ", " + Expr(l.SecondExpression) + (l.EscapeExpression != null ? ", " + Expr(l.EscapeExpression) : "") + "))";
            case InPredicate ip:
                {
                    string x = Expr(ip.Expression) + " COLLATE TSQL" + (ip.NotDefined ? " NOT IN " : " IN ");
                    if (ip.Subquery != null) return "(" + x + "(" + SubQuery(ip.Subquery.QueryExpression) + "))";
                    return "(" + x + "(" + string.Join(", ", ip.Values.Select(Expr)) + "))";
                }
            case ExistsPredicate ex: return "(EXISTS (" + SubQuery(ex.Subquery.QueryExpression) + "))";
            case BooleanTernaryExpression t:
                return "(" + Expr(t.FirstExpression) + (t.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? " NOT BETWEEN " : " BETWEEN ")
                    + Expr(t.SecondExpression) + " AND " + Expr(t.ThirdExpression) + ")";
            case FullTextPredicate ft: return FullText(ft);
        }
        throw NotSupported(b, b.GetType().Name);
    }

    /// <summary>CONTAINS / FREETEXT approximated with LIKE over the full-text columns.</summary>
    string FullText(FullTextPredicate ft)
    {
        var cols = new List<string>();
        foreach (var c in ft.Columns)
        {
            if (c.ColumnType == ColumnType.Wildcard || c.MultiPartIdentifier == null)
            {
                foreach (var (alias, table, system) in scopes.SelectMany(s => s))
                {
                    if (table == null) continue;
                    var ftCols = S.FullTextColumns(table);
                    // With no registered full-text columns, every string column of the table is
                    // searched; SQL Server instead raises an error when the table has no full-text
                    // index.
                    if (ftCols.Count == 0) ftCols = S.TableInfo(table)?.Columns.Where(x => x.Type.Kind == TK.String).Select(x => x.Name).ToList() ?? new();
                    cols.AddRange(ftCols.Select(x => Q(alias) + "." + Q(x)));
                }
            }
            else cols.Add(Column(c));
        }
        if (cols.Count == 0) return "(0)";
        string text = Values.ToText(ft.Value is StringLiteral sl ? sl.Value : S.Eval(ft.Value, F)) ?? "";
        string TermSql(string term)
        {
            // A trailing * is stripped and the term is matched as a substring anywhere in the
            // column, so "cat" also matches "concatenate", whereas SQL Server matches whole words
            // or word prefixes.
            term = term.Trim().Trim('"').Trim().TrimEnd('*').Trim();
            if (term.Length == 0) return "(1)";
            var pat = "%" + term.Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]") + "%";
            return "(" + string.Join(" OR ", cols.Select(c => "tlike(" + c + ", " + P(pat) + ")")) + ")";
        }
        if (ft.FullTextFunctionType == FullTextFunctionType.FreeText)
        {
            // FREETEXT splits the text on spaces, tabs and commas and ORs the words, without the
            // stemming or thesaurus expansion that SQL Server applies.
            var words = text.Split(new[] { ' ', '\t', ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return "(0)";
            return "(" + string.Join(" OR ", words.Select(TermSql)) + ")";
        }
        // CONTAINS: terms joined by AND / OR / AND NOT / & / |
        var m = System.Text.RegularExpressions.Regex.Matches(text, "\"[^\"]*\"|\\bAND\\s+NOT\\b|\\bAND\\b|\\bOR\\b|&!|&|\\||[^\\s\"&|()]+", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        var sb = new StringBuilder(); string pendingOp = null;
        foreach (System.Text.RegularExpressions.Match tok in m)
        {
            string v = tok.Value, up = v.ToUpperInvariant();
            if (up is "AND" or "&") { pendingOp = " AND "; continue; }
            if (up is "OR" or "|") { pendingOp = " OR "; continue; }
            if (up.StartsWith("AND") || up == "&!") { pendingOp = " AND NOT "; continue; }
            // FORMSOF and NEAR tokens are skipped, so only the bare terms around them are matched.
            if (up.StartsWith("FORMSOF") || up.StartsWith("NEAR") || up == "~") continue;
            if (sb.Length > 0) sb.Append(pendingOp ?? " AND ");
            else if (pendingOp == " AND NOT ") sb.Append("NOT ");
            sb.Append(TermSql(v.Trim(',')));
            pendingOp = null;
        }
        return sb.Length == 0 ? "(0)" : "(" + sb + ")";
    }

    // ---------------------------------------------------------------- static types

    public TypeSpec StaticType(ScalarExpression e)
    {
        switch (e)
        {
            case IntegerLiteral i: return TypeSpec.Of(long.TryParse(i.Value, out var l) && (l > int.MaxValue || l < int.MinValue) ? TK.BigInt : TK.Int);
            case NumericLiteral n: { int dot = n.Value.IndexOf('.'); return new TypeSpec(TK.Decimal) { Precision = (byte)Math.Min(38, Math.Max(1, n.Value.Length - 1)), Scale = (byte)(dot < 0 ? 0 : n.Value.Length - dot - 1) }; }
            case RealLiteral: return TypeSpec.Of(TK.Float);
            case MoneyLiteral: return TypeSpec.Of(TK.Money);
            case StringLiteral: return TypeSpec.Of(TK.String);
            case VariableReference v: return S.TryGetVar(F, v.Name)?.Type;
            case GlobalVariableExpression g:
                return g.Name.ToUpperInvariant() switch { "@@IDENTITY" => new TypeSpec(TK.Decimal) { Precision = 38 }, "@@VERSION" or "@@SERVERNAME" or "@@LANGUAGE" or "@@SERVICENAME" => TypeSpec.Of(TK.String), _ => TypeSpec.Of(TK.Int) };
            case ColumnReferenceExpression c: return ColumnTypeOf(c);
            case ParenthesisExpression p: return StaticType(p.Expression);
            case UnaryExpression u: return StaticType(u.Expression);
            case BinaryExpression b:
                {
                    var x = StaticType(b.FirstExpression); var y = StaticType(b.SecondExpression);
                    if (x == null || y == null) return b.BinaryExpressionType == BinaryExpressionType.Add ? null : (x ?? y);
                    if (x.Kind == TK.String || y.Kind == TK.String) return (x.IsNumeric ? x : y.IsNumeric ? y : TypeSpec.Of(TK.String));
                    if (x.Kind == TK.DateTime) return x;
                    if (x.Kind == TK.Float || y.Kind == TK.Float) return TypeSpec.Of(TK.Float);
                    if (x.Kind is TK.Decimal or TK.Money) return x;
                    if (y.Kind is TK.Decimal or TK.Money) return y;
                    if (x.Kind == TK.BigInt || y.Kind == TK.BigInt) return TypeSpec.Of(TK.BigInt);
                    return TypeSpec.Of(TK.Int);
                }
            case CastCall c: return TypeSpec.FromDataType(c.DataType);
            case ConvertCall c: return TypeSpec.FromDataType(c.DataType);
            case TryCastCall c: return TypeSpec.FromDataType(c.DataType);
            case TryConvertCall c: return TypeSpec.FromDataType(c.DataType);
            case LeftFunctionCall: case RightFunctionCall: return TypeSpec.Of(TK.String);
            case SearchedCaseExpression sc: return sc.WhenClauses.Select(w => StaticType(w.ThenExpression)).FirstOrDefault(t => t != null) ?? StaticType(sc.ElseExpression);
            case SimpleCaseExpression sc: return sc.WhenClauses.Select(w => StaticType(w.ThenExpression)).FirstOrDefault(t => t != null) ?? StaticType(sc.ElseExpression);
            case CoalesceExpression co: return co.Expressions.Select(StaticType).FirstOrDefault(t => t != null);
            case NullIfExpression ni: return StaticType(ni.FirstExpression);
            case IIfCall ii: return StaticType(ii.ThenExpression) ?? StaticType(ii.ElseExpression);
            case ParameterlessCall pc: return pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? TypeSpec.Of(TK.DateTime) : TypeSpec.Of(TK.String);
            case ScalarSubquery sq:
                if (sq.QueryExpression is QuerySpecification qs && qs.SelectElements.Count == 1 && qs.SelectElements[0] is SelectScalarExpression se)
                {
                    scopes.Add(new());
                    try
                    {
                        if (qs.FromClause != null) foreach (var t in qs.FromClause.TableReferences) TableRef(t);
                        return StaticType(se.Expression);
                    }
                    catch (SqlError) { return null; }
                    finally { scopes.RemoveAt(scopes.Count - 1); }
                }
                return null;
            case FunctionCall fc:
                {
                    string n = fc.FunctionName.Value.ToLowerInvariant();
                    switch (n)
                    {
                        case "getdate": case "getutcdate": case "sysdatetime": case "dateadd": case "current_timestamp": return TypeSpec.Of(TK.DateTime);
                        case "datediff": case "datepart": case "len": case "charindex": case "count": case "patindex": case "ascii": case "unicode":
                        case "year": case "month": case "day": case "db_id": case "object_id": case "objectproperty": case "row_number": case "rank":
                        case "dense_rank": case "datalength": case "isnumeric": case "isdate": case "ident_seed": case "ident_incr":
                            return TypeSpec.Of(TK.Int);
                        case "count_big": return TypeSpec.Of(TK.BigInt);
                        case "scope_identity": case "ident_current": return new TypeSpec(TK.Decimal) { Precision = 38 };
                        case "isnull": return fc.Parameters.Count > 0 ? (StaticType(fc.Parameters[0]) ?? (fc.Parameters.Count > 1 ? StaticType(fc.Parameters[1]) : null)) : null;
                        case "sum": { var t = fc.Parameters.Count > 0 ? StaticType(fc.Parameters[0]) : null; return t != null && t.IsInteger && t.Kind != TK.BigInt ? TypeSpec.Of(TK.Int) : t; }
                        case "avg": case "min": case "max": case "abs": case "round": case "ceiling": case "floor": case "sign":
                            { var t = fc.Parameters.Count > 0 ? StaticType(fc.Parameters[0]) : null; return t != null && t.Kind is TK.Bit or TK.TinyInt or TK.SmallInt && n is "avg" ? TypeSpec.Of(TK.Int) : t; }
                        case "rand": case "power": case "sqrt": case "pi": case "exp": case "log": case "log10": return TypeSpec.Of(TK.Float);
                        case "newid": return TypeSpec.Of(TK.Guid);
                        case "substring": case "replace": case "upper": case "lower": case "ltrim": case "rtrim": case "trim": case "str": case "space":
                        case "replicate": case "datename": case "db_name": case "object_name": case "user_name": case "suser_sname": case "host_name":
                        case "app_name": case "reverse": case "stuff": case "char": case "nchar": case "quotename": case "concat":
                            return TypeSpec.Of(TK.String);
                    }
                    return null;
                }
        }
        return null;
    }

    TypeSpec ColumnTypeOf(ColumnReferenceExpression c)
    {
        if (c.ColumnType != Microsoft.SqlServer.TransactSql.ScriptDom.ColumnType.Regular || c.MultiPartIdentifier == null) return null;
        var ids = c.MultiPartIdentifier.Identifiers;
        string col = ids[^1].Value; string qual = ids.Count > 1 ? ids[^2].Value : null;
        for (int i = scopes.Count - 1; i >= 0; i--)
        {
            foreach (var (alias, table, system) in scopes[i])
            {
                if (table == null) continue;
                if (qual != null && !alias.Equals(qual, StringComparison.OrdinalIgnoreCase)) continue;
                var info = S.TableInfo(table);
                var ci = info?.Columns.FirstOrDefault(x => x.Name.Equals(col, StringComparison.OrdinalIgnoreCase));
                if (ci != null) return ci.Type;
            }
        }
        return null;
    }
}
