// Stands in for SQL Server: one client connection's state (its database on its own SQLite connection,
// its transaction) and the running of its statements; master's catalog of databases.
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

sealed class Col { public string Name, Kind; public byte Scale; }
sealed class Result { public List<Col> Cols = new(); public List<object[]> Rows = new(); }

// master: sysdatabases (name, dbid, filename, status: 512 offline, 1024 read only) and sysaltfiles, kept in DIR/master.mdf.
sealed class Catalog
{
    public readonly string Dir;
    public readonly object Lock = new();
    public Catalog(string dir)
    {
        Dir = Path.GetFullPath(dir);
        Directory.CreateDirectory(Dir);
        var f = Path.Combine(Dir, "master.mdf");
        Exec("create table if not exists sysdatabases (name nvarchar(128) collate nocase, dbid integer primary key autoincrement, filename nvarchar(260), status int);" +
             "create table if not exists sysaltfiles (dbid smallint, fileid smallint, name nvarchar(128), filename nvarchar(260))");
        if (Find("master") == null) Add("master", f, null);
    }

    public static SqliteConnection Open(string file, bool readOnly = false)
    {
        var c = new SqliteConnection(new SqliteConnectionStringBuilder
        { DataSource = file, Mode = readOnly ? SqliteOpenMode.ReadOnly : SqliteOpenMode.ReadWriteCreate, Pooling = false }.ToString());
        c.Open();
        return c;
    }

    public List<object[]> Exec(string sql, params object[] args)
    {
        lock (Lock)
        {
            using var c = Open(Path.Combine(Dir, "master.mdf"));
            using var cmd = c.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("$" + i, args[i] ?? DBNull.Value);
            using var r = cmd.ExecuteReader();
            var rows = new List<object[]>();
            while (r.Read()) { var v = new object[r.FieldCount]; r.GetValues(v); rows.Add(v); }
            return rows;
        }
    }

    // (name, dbid, filename, status) of a database, or null.
    public object[] Find(string name) => Exec("select name, dbid, filename, status from sysdatabases where name=$0", name).FirstOrDefault();

    public void Add(string name, string mdf, string ldf)
    {
        lock (Lock)
        {
            if (Find(name) != null) throw new SqlError(1801, $"Database '{name}' already exists. Choose a different database name.");
            var id = (long)Exec("insert into sysdatabases (name, filename, status) values ($0, $1, 0); select last_insert_rowid()", name, mdf)[0][0];
            Exec("insert into sysaltfiles values ($0, 1, $1, $2)", id, name, mdf);
            if (ldf != null) Exec("insert into sysaltfiles values ($0, 2, $1, $2)", id, name + "_log", ldf);
        }
    }

    public void Remove(string name)
    {
        var e = Find(name) ?? throw Missing(name);
        Exec("delete from sysaltfiles where dbid=$0; delete from sysdatabases where dbid=$0", e[1]);
    }

    public static SqlError Missing(string name) =>
        new(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
}

sealed partial class Session : IDisposable
{
    readonly Catalog cat;
    string loginDb;
    public string Db, LastError;
    SqliteConnection conn;
    SqliteTransaction tx;
    long txId;

    public Session(Catalog c) { cat = c; }

    public void Login(string db)
    {
        if (cat.Find(db) == null) throw new SqlError(4060, $"Cannot open database \"{db}\" requested by the login. The login failed.");
        Use(db);
        loginDb = Db;
    }

    void Use(string db)
    {
        var e = cat.Find(db) ?? throw Catalog.Missing(db);
        long status = Convert.ToInt64(e[3]);
        if ((status & 512) != 0) throw new SqlError(942, $"Database '{e[0]}' cannot be opened because it is offline.");
        if (tx != null) throw new SqlError(3902, "USE is not carried inside a transaction here.");
        conn?.Dispose();
        conn = Catalog.Open((string)e[2], (status & 1024) != 0);
        Db = (string)e[0];
    }

    // The reset-connection flag of a pooled connection: its transaction goes, its database is the login's again.
    public void Reset()
    {
        try { tx?.Rollback(); } catch (Exception) { }
        tx = null;
        try { if (Db != loginDb || conn == null) Use(loginDb); } catch (SqlError) { }
    }

    public long Begin()
    {
        // A second BEGIN gives error 3902 here; SQL Server nests it and raises @@TRANCOUNT.
        if (tx != null) throw new SqlError(3902, "A transaction is already open on this connection.");
        tx = Conn().BeginTransaction();
        return ++txId;
    }
    public long Commit() { End(true); return txId; }
    public long Rollback() { End(false); return txId; }
    void End(bool commit)
    {
        // A rollback with no open transaction also lands here, with 3902 and the COMMIT text,
        // where SQL Server gives 3903.
        if (tx == null) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        try { if (commit) tx.Commit(); else tx.Rollback(); }
        catch (SqliteException e) { throw Map(e); }
        finally { tx = null; }
    }

    SqliteConnection Conn() => conn ?? throw new SqlError(942, $"Database '{Db}' cannot be opened.");

    public void Dispose() { try { tx?.Rollback(); } catch (Exception) { } conn?.Dispose(); }

    // A batch (or sp_executesql's statement): each statement its own result and DONE; the first error ends it.
    public void Execute(string sql, Dictionary<string, object> prms, W w, bool rpc)
    {
        byte token = rpc ? (byte)0xFF : (byte)0xFD;
        var stmts = Sql.Split(sql);
        bool failed = false;
        for (int i = 0; i < stmts.Count; i++)
        {
            int more = rpc || i < stmts.Count - 1 ? 1 : 0;
            try
            {
                var (res, curCmd, count) = Run(stmts[i], prms ?? new(), w);
                if (res != null) w.Result(res);
                w.Done(token, more | (count >= 0 ? 0x10 : 0), curCmd, Math.Max(count, 0));
            }
            catch (Exception e)
            {
                var err = e as SqlError ?? (e is SqliteException se ? Map(se) : new SqlError(50000, e.Message));
                w.Error(err.Number, err.Message);
                w.Done(token, rpc ? 3 : 2, 0, 0);
                LastError = err.Message;
                failed = true;
                // The first failing statement ends the batch, while SQL Server goes on after many
                // statement errors, such as a constraint violation.
                break;
            }
        }
        if (stmts.Count == 0 && !rpc) w.Done(0xFD, 0, 0, 0);
        if (rpc) { w.U8(0x79); w.I32(failed ? -6 : 0); w.Done(0xFE, failed ? 2 : 0, 0, 0); }
    }

    static SqlError Map(SqliteException e)
    {
        var msg = e.Message;
        Match m;
        if ((m = Regex.Match(msg, @"no such table: (?:\w+\.)?([^'\s]+)")).Success) return new(208, $"Invalid object name '{m.Groups[1].Value}'.");
        if ((m = Regex.Match(msg, @"no such column: ([^'\s]+)")).Success) return new(207, $"Invalid column name '{m.Groups[1].Value}'.");
        if ((m = Regex.Match(msg, "near \"(.*?)\": syntax error")).Success) return new(102, $"Incorrect syntax near '{m.Groups[1].Value}'.");
        if (msg.Contains("syntax error")) return new(102, "Incorrect syntax: " + msg);
        if (msg.Contains("UNIQUE constraint")) return new(2627, "Violation of PRIMARY KEY or UNIQUE constraint. " + msg);
        if (msg.Contains("NOT NULL constraint")) return new(515, "Cannot insert the value NULL into a column that does not allow nulls. " + msg);
        if (msg.Contains("readonly")) return new(3906, "Failed to update database because the database is read-only.");
        if (msg.Contains("already exists")) return new(2714, "There is already an object of that name in the database. " + msg);
        return new(50000, msg);
    }

    // One statement: (result set or null, DONE's CurCmd, rows affected or -1).
    (Result, int, long) Run(string stmt, Dictionary<string, object> prms, W w)
    {
        Match m;
        if ((m = Regex.Match(stmt, @"^use\s+(\[(?:[^\]]|\]\])+\]|\S+)$", RegexOptions.IgnoreCase)).Success)
        {
            var old = Db;
            Use(Unquote(m.Groups[1].Value));
            w.EnvChange(1, Db, old);
            w.Info(5701, "Changed database context to '" + Db + "'.");
            return (null, 0, -1);
        }
        // Every SET is accepted and ignored, so SET NOCOUNT ON, for example, still leaves row
        // counts in the DONE tokens.
        if (Regex.IsMatch(stmt, @"^set\s", RegexOptions.IgnoreCase)) return (null, 0, -1);
        if ((m = Regex.Match(stmt, @"^select\s+@@identity(?:\s+(?:as\s+)?(\w+))?$", RegexOptions.IgnoreCase)).Success)
        {
            var res = new Result();
            res.Cols.Add(new Col { Name = m.Groups[1].Value, Kind = "decimal" });
            using var c = Conn().CreateCommand();
            // last_insert_rowid counts inserts into any rowid table, so this can give a value
            // where @@IDENTITY is NULL, such as after an insert into a table without an identity
            // column. A 0, sent as NULL, means no insert since the connection opened, and USE
            // opens a fresh connection.
            c.Transaction = tx; c.CommandText = "select last_insert_rowid()";
            var id = (long)c.ExecuteScalar();
            res.Rows.Add(new object[] { id == 0 ? null : id });
            return (res, 0xC1, 1);
        }
        var admin = Admin(stmt, prms, w);
        if (admin.HasValue) return admin.Value;

        var t = Sql.Translate(stmt);
        var list = Regex.IsMatch(t, @"^create\s+table\s", RegexOptions.IgnoreCase) ? Sql.CreateTable(t) : new List<string> { t };
        (Result, int, long) outcome = (null, 0, -1);
        foreach (var one in list)
        {
            using var cmd = Conn().CreateCommand();
            cmd.Transaction = tx;
            cmd.CommandText = one;
            foreach (Match p in Regex.Matches(one, @"@\w+"))
                if (prms.TryGetValue(p.Value, out var v) && !cmd.Parameters.Contains(p.Value)) cmd.Parameters.AddWithValue(p.Value, v ?? DBNull.Value);
            using var r = cmd.ExecuteReader();
            if (r.FieldCount > 0) outcome = (Read(r, Decltypes(one)), 0xC1, -1);
            else
            {
                var first = one.TrimStart().Split(' ', 2)[0].ToLowerInvariant();
                int cur = first switch { "insert" => 0xC3, "delete" => 0xC4, "update" => 0xC5, _ => 0 };
                outcome = (null, cur, cur != 0 ? r.RecordsAffected : -1);
            }
        }
        if (outcome.Item1 != null) outcome.Item3 = outcome.Item1.Rows.Count;
        return outcome;
    }

    static string Unquote(string n) => n.StartsWith('[') ? n[1..^1].Replace("]]", "]") : n.Trim('"');

    // A result set with the column types SQL Server would give: from the declared column type, or from the values.
    static Result Read(SqliteDataReader r, string[] decl)
    {
        var res = new Result();
        for (int i = 0; i < r.FieldCount; i++) res.Cols.Add(new Col { Name = r.GetName(i), Kind = KindOf(decl[i]) });
        while (r.Read())
        {
            var v = new object[r.FieldCount];
            for (int i = 0; i < v.Length; i++) v[i] = r.IsDBNull(i) ? null : r.GetValue(i);
            res.Rows.Add(v);
        }
        for (int i = 0; i < res.Cols.Count; i++)
        {
            var c = res.Cols[i];
            var vals = res.Rows.Select(x => x[i]).Where(x => x != null).ToList();
            // A column with no declared type and no non-null values becomes varchar whatever the
            // expression, where SQL Server types it from the expression.
            if (c.Kind == null)
                c.Kind = vals.Count == 0 ? "varchar"
                    : vals.All(x => x is long) ? (vals.All(x => (long)x >= int.MinValue && (long)x <= int.MaxValue) ? "int" : "bigint")
                    : vals.All(x => x is long || x is double) ? "float"
                    : vals.Any(x => x is byte[]) ? "varbinary" : "varchar";
            if (c.Kind == "decimal")
                c.Scale = (byte)Math.Min(10, vals.Select(x => (int)((decimal.GetBits(Convert.ToDecimal(x, CultureInfo.InvariantCulture) / 1.000000000000000000000000000000000m)[3] >> 16) & 0xFF)).DefaultIfEmpty(0).Max());
            if ((c.Kind == "varchar" && vals.Any(x => x is string s && Tds.Gbk.GetByteCount(s) > 8000))
                || (c.Kind == "nvarchar" && vals.Any(x => x is string s && s.Length > 4000)))
                c.Kind = c.Kind == "varchar" ? "text" : "ntext";
        }
        return res;
    }

    // The columns' declared types as the schema wrote them (null for an expression).
    string[] Decltypes(string sql)
    {
        SQLitePCL.raw.sqlite3_prepare_v2(conn.Handle, sql, out var stmt, out string _);
        using (stmt)
            return Enumerable.Range(0, SQLitePCL.raw.sqlite3_column_count(stmt))
                .Select(i => SQLitePCL.raw.sqlite3_column_decltype(stmt, i).utf8_to_string()?.Split('(')[0].Trim().ToLowerInvariant()).ToArray();
    }

    /// <summary>
    /// date and datetime2 are sent as datetime and uniqueidentifier as varchar, where SQL Server
    /// sends each as its own type.
    /// </summary>
    static string KindOf(string decl) => decl switch
    {
        "integer" or "bigint" => "bigint",
        "int" => "int",
        "smallint" => "smallint",
        "tinyint" => "tinyint",
        "bit" => "bit",
        "datetime" or "smalldatetime" or "date" or "datetime2" => "datetime",
        "float" or "real" => "float",
        "money" or "smallmoney" => "money",
        "decimal" or "numeric" => "decimal",
        "char" or "varchar" or "uniqueidentifier" => "varchar",
        "nchar" or "nvarchar" => "nvarchar",
        "text" => "text",
        "ntext" => "ntext",
        "timestamp" or "rowversion" => "timestamp",
        "binary" or "varbinary" => "varbinary",
        "image" => "image",
        _ => null,
    };
}
