// Databases (one SQLite file each) for the SQL Server stand-in (see Program.cs).
using Microsoft.Data.Sqlite;

namespace SqlServerStub;

public sealed class Server
{
    public readonly string DataDir;
    public readonly string SaPassword;
    public readonly object Gate = new object();
    public long SchemaVersion;
    public readonly List<Session> Sessions = new();
    int nextSpid = 51;

    public Server(string dataDir, string saPassword)
    {
        DataDir = dataDir; SaPassword = saPassword;
        Directory.CreateDirectory(DataDir);
        using var m = Open("master");
        Exec(m, "CREATE TABLE IF NOT EXISTS __databases (name NVARCHAR(128) COLLATE TSQL PRIMARY KEY, file NVARCHAR(400), dbid INT, crdate DATETIME)");
        Exec(m, "CREATE TABLE IF NOT EXISTS __devices (name NVARCHAR(128) COLLATE TSQL PRIMARY KEY, type NVARCHAR(20), path NVARCHAR(400))");
        Exec(m, "INSERT OR IGNORE INTO __databases VALUES ('master', 'master.sqlite', 1, @d)", ("@d", Values.DateText(DateTime.Now)));
        foreach (var sys in new[] { "tempdb", "model", "msdb" })
        {
            if (Scalar(m, "SELECT count(*) FROM __databases WHERE name = @n", ("@n", sys)) is long n && n == 0)
                Exec(m, "INSERT INTO __databases VALUES (@n, @f, @id, @d)", ("@n", sys), ("@f", sys + ".sqlite"),
                    ("@id", sys == "tempdb" ? 2L : sys == "model" ? 3L : 4L), ("@d", Values.DateText(DateTime.Now)));
        }
    }

    /// <summary>
    /// Ids start at 51 and only ever grow, so a closed session's id is never reused. SQL Server
    /// reuses session ids.
    /// </summary>
    public int NewSpid() => nextSpid++;

    public static void Exec(SqliteConnection c, string sql, params (string, object)[] ps)
    {
        using var cmd = c.CreateCommand(); cmd.CommandText = sql;
        foreach (var (n, v) in ps) cmd.Parameters.AddWithValue(n, Values.ToSqlite(v));
        cmd.ExecuteNonQuery();
    }
    public static object Scalar(SqliteConnection c, string sql, params (string, object)[] ps)
    {
        using var cmd = c.CreateCommand(); cmd.CommandText = sql;
        foreach (var (n, v) in ps) cmd.Parameters.AddWithValue(n, Values.ToSqlite(v));
        var r = cmd.ExecuteScalar();
        return r is DBNull ? null : r;
    }

    public string FilePathOf(string canonicalName)
    {
        if (canonicalName.Equals("master", StringComparison.OrdinalIgnoreCase)) return Path.Combine(DataDir, "master.sqlite");
        using var m = Open("master");
        var f = Scalar(m, "SELECT file FROM __databases WHERE name = @n", ("@n", canonicalName)) as string;
        return f == null ? null : Path.Combine(DataDir, f);
    }

    /// <summary>Canonical name of a database, or null.</summary>
    public string FindDatabase(string name)
    {
        if (name.Equals("master", StringComparison.OrdinalIgnoreCase)) return "master";
        using var m = Open("master");
        return Scalar(m, "SELECT name FROM __databases WHERE name = @n", ("@n", name)) as string;
    }

    public List<(string name, long dbid, string crdate, string file)> ListDatabases()
    {
        var r = new List<(string, long, string, string)>();
        using var m = Open("master");
        using var cmd = m.CreateCommand(); cmd.CommandText = "SELECT name, dbid, crdate, file FROM __databases ORDER BY dbid";
        using var rd = cmd.ExecuteReader();
        while (rd.Read()) r.Add((rd.GetString(0), rd.GetInt64(1), rd.IsDBNull(2) ? null : rd.GetString(2), rd.GetString(3)));
        return r;
    }

    public object DbId(string name)
    {
        if (name == null) return null;
        using var m = Open("master");
        return Scalar(m, "SELECT dbid FROM __databases WHERE name = @n", ("@n", name));
    }

    public void CreateDatabase(string name)
    {
        if (FindDatabase(name) != null)
            throw new SqlError(1801, $"Database '{name}' already exists. Choose a different database name.");
        if (name.Length == 0 || name.Length > 128) throw new SqlError(102, "Incorrect syntax near ''.");
        string safe = new string(name.Select(ch => char.IsLetterOrDigit(ch) || ch == '_' || ch == '-' ? char.ToLowerInvariant(ch) : '_').ToArray());
        string file = safe + ".sqlite"; int k = 1;
        while (File.Exists(Path.Combine(DataDir, file))) file = safe + "_" + (k++) + ".sqlite";
        using (var c = OpenFile(Path.Combine(DataDir, file))) { }
        using var m = Open("master");
        long id = (long)(Scalar(m, "SELECT coalesce(max(dbid), 4) + 1 FROM __databases") ?? 5L);
        Exec(m, "INSERT INTO __databases VALUES (@n, @f, @id, @d)", ("@n", name), ("@f", file), ("@id", id), ("@d", Values.DateText(DateTime.Now)));
    }

    public void DropDatabase(string name)
    {
        string canon = FindDatabase(name) ?? throw new SqlError(3701, $"Cannot drop the database '{name}', because it does not exist or you do not have permission.", 11);
        if (canon is "master" or "tempdb" or "model" or "msdb") throw new SqlError(3708, $"Cannot drop the database '{canon}' because it is a system database.");
        // Sessions still using the dropped database are silently moved to master. SQL Server
        // instead refuses to drop a database that is in use, with error 3702.
        foreach (var s in Sessions) if (string.Equals(s.Db, canon, StringComparison.OrdinalIgnoreCase)) s.ForceUse("master");
        string path = FilePathOf(canon);
        SqliteConnection.ClearAllPools();
        foreach (var suffix in new[] { "", "-wal", "-shm", "-journal" }) { try { File.Delete(path + suffix); } catch { } }
        using var m = Open("master");
        Exec(m, "DELETE FROM __databases WHERE name = @n", ("@n", canon));
        SchemaVersion++;
    }

    public SqliteConnection Open(string canonicalName)
    {
        string path = canonicalName.Equals("master", StringComparison.OrdinalIgnoreCase) ? Path.Combine(DataDir, "master.sqlite") : FilePathOf(canonicalName);
        if (path == null) throw new SqlError(911, $"Database '{canonicalName}' does not exist. Make sure that the name is entered correctly.");
        return OpenFile(path);
    }

    public SqliteConnection OpenFile(string path)
    {
        var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = true, DefaultTimeout = 5 }.ToString());
        c.Open();
        Functions.Register(c, this);
        using (var cmd = c.CreateCommand())
        {
            cmd.CommandText = "PRAGMA journal_mode=WAL; PRAGMA synchronous=NORMAL; PRAGMA case_sensitive_like=OFF;" +
                "CREATE TABLE IF NOT EXISTS __objects (id INTEGER PRIMARY KEY AUTOINCREMENT, name NVARCHAR(128) COLLATE TSQL, xtype NVARCHAR(2), parent_obj INT, crdate DATETIME, definition NTEXT, quoted INT, col NVARCHAR(128) COLLATE TSQL);" +
                "CREATE TABLE IF NOT EXISTS __fulltext (kind NVARCHAR(20), tbl NVARCHAR(128) COLLATE TSQL, col NVARCHAR(128) COLLATE TSQL, info NVARCHAR(400));" +
                "INSERT INTO sqlite_sequence (name, seq) SELECT '__objects', 1000000 WHERE NOT EXISTS (SELECT 1 FROM sqlite_sequence WHERE name = '__objects');";
            cmd.ExecuteNonQuery();
        }
        return c;
    }
}
