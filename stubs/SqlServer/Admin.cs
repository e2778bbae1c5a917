// Stands in for SQL Server: the administration statements that DataBaseHelper sends, done as file operations
// on the SQLite files (create/attach/detach/drop, backup/restore, shrink, read only/offline, version, file header).
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

sealed partial class Session
{
    public const string Version = "11.00.3128";
    const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;
    const string Name = @"(\[(?:[^\]]|\]\])+\]|N?'(?:[^']|'')*'|@\w+|\w+)";

    // A name or value as written: [name], 'text', N'text', @parameter or a bare word.
    static string Arg(string s, Dictionary<string, object> prms)
    {
        if (s.StartsWith('@')) return prms.TryGetValue(s, out var v) ? v as string : throw new SqlError(137, $"Must declare the scalar variable \"{s}\".");
        if (s.StartsWith('[')) return s[1..^1].Replace("]]", "]");
        if (s.StartsWith("N'", StringComparison.OrdinalIgnoreCase)) s = s[1..];
        return s.StartsWith('\'') ? s[1..^1].Replace("''", "'") : s;
    }

    (Result, int, long)? Admin(string stmt, Dictionary<string, object> prms, W w)
    {
        Match m;
        if ((m = Regex.Match(stmt, @"^create\s+database\s+" + Name + @"(.*)$", I)).Success)
        {
            // Only FILENAME values are read, the first as the data file and the second as the log.
            // SIZE, FILEGROWTH and other options are ignored, unlike SQL Server, and the log is
            // created empty.
            var files = Regex.Matches(m.Groups[2].Value, @"filename\s*=\s*" + Name, I).Select(f => Arg(f.Groups[1].Value, prms)).ToList();
            string db = Arg(m.Groups[1].Value, prms);
            if (Regex.IsMatch(m.Groups[2].Value, @"\bfor\s+attach\s*$", I)) Attach(db, files[0], files.ElementAtOrDefault(1));
            else
            {
                var mdf = files.ElementAtOrDefault(0) ?? Path.Combine(cat.Dir, db + ".mdf");
                var ldf = files.ElementAtOrDefault(1) ?? Path.Combine(cat.Dir, db + "_log.ldf");
                if (cat.Find(db) != null) throw new SqlError(1801, $"Database '{db}' already exists. Choose a different database name.");
                foreach (var f in new[] { mdf, ldf })
                    if (File.Exists(f)) throw new SqlError(5170, $"Cannot create file '{f}' because it already exists. Change the file path or the file name, and retry the operation.");
                Stamp(mdf, db, ldf);
                File.WriteAllBytes(ldf, Array.Empty<byte>());
                cat.Add(db, mdf, ldf);
            }
            return (null, 0, -1);
        }
        if ((m = Regex.Match(stmt, @"^drop\s+database\s+" + Name + "$", I)).Success)
        {
            string db = Arg(m.Groups[1].Value, prms);
            var e = cat.Find(db) ?? throw new SqlError(3701, $"Cannot drop the database '{db}', because it does not exist or you do not have permission.");
            if (string.Equals(Db, (string)e[0], StringComparison.OrdinalIgnoreCase))
                throw new SqlError(3702, $"Cannot drop database \"{e[0]}\" because it is currently in use.");
            var files = cat.Exec("select filename from sysaltfiles where dbid=$0", e[1]).Select(r => (string)r[0]).ToList();
            cat.Remove(db);
            files.ForEach(File.Delete);
            return (null, 0, -1);
        }
        if ((m = Regex.Match(stmt, @"^backup\s+database\s+" + Name + @"\s+to\s+disk\s*=\s*" + Name + @"(\s+with\b.*)?$", I)).Success)
        {
            var e = Known(Arg(m.Groups[1].Value, prms));
            string bak = Arg(m.Groups[2].Value, prms);
            // Any existing backup file is deleted first and the WITH part is ignored, so each
            // backup replaces the file, where SQL Server by default appends a new backup set to
            // it.
            File.Delete(bak);
            using (var src = Catalog.Open((string)e[2], true))
            using (var dst = Catalog.Open(bak)) src.BackupDatabase(dst);
            w.Info(4035, $"Processed the pages for database '{e[0]}', file '{e[0]}' on file 1.");
            return (null, 0, -1);
        }
        if ((m = Regex.Match(stmt, @"^restore\s+filelistonly\s+from\s+disk\s*=\s*" + Name + "$", I)).Success)
        {
            var (name, mdf, ldf) = Header(Arg(m.Groups[1].Value, prms), 3201);
            var res = new Result();
            // Only three columns; SQL Server's RESTORE FILELISTONLY returns many more, such as
            // FileGroupName and Size.
            foreach (var c in new[] { "LogicalName", "PhysicalName", "Type" }) res.Cols.Add(new Col { Name = c, Kind = "nvarchar" });
            res.Rows.Add(new object[] { name + "_Data", mdf, "D" });
            res.Rows.Add(new object[] { name + "_Log", ldf, "L" });
            return (res, 0xC1, 2);
        }
        if ((m = Regex.Match(stmt, @"^restore\s+database\s+" + Name + @"\s+from\s+disk\s*=\s*" + Name + @"(.*)$", I)).Success)
        {
            string db = Arg(m.Groups[1].Value, prms), bak = Arg(m.Groups[2].Value, prms);
            Header(bak, 3201);
            // Only MOVE clauses are read from the rest; options such as REPLACE or NORECOVERY have
            // no effect here, unlike SQL Server.
            var moves = Regex.Matches(m.Groups[3].Value, @"move\s+" + Name + @"\s+to\s+" + Name, I)
                .Select(x => (logical: Arg(x.Groups[1].Value, prms), file: Arg(x.Groups[2].Value, prms))).ToList();
            var e = cat.Find(db);
            string mdf = moves.Where(x => !x.logical.EndsWith("_log", StringComparison.OrdinalIgnoreCase)).Select(x => x.file).FirstOrDefault()
                ?? (e != null ? (string)e[2] : Path.Combine(cat.Dir, db + ".mdf"));
            string ldf = moves.Where(x => x.logical.EndsWith("_log", StringComparison.OrdinalIgnoreCase)).Select(x => x.file).FirstOrDefault();
            if (e != null && string.Equals(Db, (string)e[0], StringComparison.OrdinalIgnoreCase))
                throw new SqlError(3101, "Exclusive access could not be obtained because the database is in use.");
            File.Copy(bak, mdf + ".restoring", true);
            File.Move(mdf + ".restoring", mdf, true);
            if (ldf != null) File.WriteAllBytes(ldf, Array.Empty<byte>());
            Stamp(mdf, db, ldf);
            if (e != null) cat.Remove(db);
            cat.Add(db, mdf, ldf);
            w.Info(3014, $"RESTORE DATABASE successfully processed the pages of database '{db}'.");
            return (null, 0, -1);
        }
        if ((m = Regex.Match(stmt, @"^dbcc\s+shrinkdatabase\s*\(\s*" + Name + @"\s*(,\s*\d+\s*)?\)$", I)).Success)
        {
            var e = Known(Arg(m.Groups[1].Value, prms));
            // The target percent is matched but ignored and the whole file is vacuumed, where SQL
            // Server shrinks toward that percentage of free space.
            using var c = Catalog.Open((string)e[2]);
            using var cmd = c.CreateCommand();
            cmd.CommandText = "vacuum";
            cmd.ExecuteNonQuery();
            return (null, 0, -1);
        }
        if ((m = Regex.Match(stmt, @"^exec(?:ute)?\s+sp_dboption\s+" + Name + @"\s*,\s*" + Name + @"\s*,\s*" + Name + "$", I)).Success)
        {
            var e = Known(Arg(m.Groups[1].Value, prms));
            string option = Arg(m.Groups[2].Value, prms).ToLowerInvariant(), on = Arg(m.Groups[3].Value, prms).ToLowerInvariant();
            // Only offline and read only are known here; other sp_dboption options that SQL Server
            // accepts, such as single user, give error 15011.
            long bit = option == "offline" ? 512 : option == "read only" ? 1024
                : throw new SqlError(15011, $"Database option '{option}' does not exist. Specify a valid option name.");
            cat.Exec("update sysdatabases set status = (status & ~$0) | $1 where dbid=$2", bit, on == "true" || on == "on" ? bit : 0, e[1]);
            return (null, 0, -1);
        }
        if (Regex.IsMatch(stmt, @"^exec(?:ute)?\s+(master\.(dbo)?\.)?sp_msgetversion$", I))
        {
            var res = new Result();
            res.Cols.Add(new Col { Name = "Character_Value", Kind = "varchar" });
            res.Rows.Add(new object[] { Version });
            return (res, 0xC1, 1);
        }
        if ((m = Regex.Match(stmt, @"^dbcc\s+checkprimaryfile\s*\(\s*" + Name + @"\s*,\s*2\s*\)$", I)).Success)
        {
            var (name, _, _) = Header(Arg(m.Groups[1].Value, prms), 5120);
            var res = new Result();
            res.Cols.Add(new Col { Name = "property", Kind = "nvarchar" });
            res.Cols.Add(new Col { Name = "value", Kind = "nvarchar" });
            res.Rows.Add(new object[] { "Database name", name });
            // A fixed value whatever the file, where SQL Server reads the version from the file
            // header.
            res.Rows.Add(new object[] { "Database version", "706" });
            return (res, 0xC1, 2);
        }
        return null;
    }

    object[] Known(string db) => cat.Find(db) ?? throw Catalog.Missing(db);

    // The database's name and files, kept inside its own file as SQL Server keeps them in the primary file's header.
    static void Stamp(string mdf, string name, string ldf)
    {
        using var c = Catalog.Open(mdf);
        using var cmd = c.CreateCommand();
        cmd.CommandText = "create table if not exists __database (name nvarchar(128), datafile nvarchar(260), logfile nvarchar(260));" +
                          "delete from __database; insert into __database values ($n, $d, $l)";
        cmd.Parameters.AddWithValue("$n", name);
        cmd.Parameters.AddWithValue("$d", mdf);
        cmd.Parameters.AddWithValue("$l", (object)ldf ?? DBNull.Value);
        cmd.ExecuteNonQuery();
    }

    static (string name, string mdf, string ldf) Header(string file, int error)
    {
        if (!File.Exists(file))
            throw new SqlError(error, error == 3201 ? $"Cannot open backup device '{file}'. Operating system error 2(The system cannot find the file specified.)."
                : $"Unable to open the physical file \"{file}\". Operating system error 2: \"2(The system cannot find the file specified.)\".");
        try
        {
            using var c = Catalog.Open(file, true);
            using var cmd = c.CreateCommand();
            cmd.CommandText = "select name, datafile, logfile from __database";
            using var r = cmd.ExecuteReader();
            r.Read();
            return (r.GetString(0), r.GetString(1), r.IsDBNull(2) ? null : r.GetString(2));
        }
        catch (SqliteException) { throw new SqlError(5172, $"The header for file '{file}' is not a valid database file header."); }
    }

    void Attach(string db, string mdf, string ldf)
    {
        if (string.IsNullOrEmpty(db)) throw new SqlError(15010, "The database name may not be empty.");
        if (cat.Find(db) != null) throw new SqlError(1801, $"Database '{db}' already exists. Choose a different database name.");
        Header(mdf, 5120);
        if (ldf != null && !File.Exists(ldf)) File.WriteAllBytes(ldf, Array.Empty<byte>());
        Stamp(mdf, db, ldf);
        cat.Add(db, mdf, ldf);
    }

    // Stored procedures called by name (RPC): sp_attach_db and sp_detach_db.
    public void Procedure(string name, List<(string name, object value)> ps, W w)
    {
        var a = ps.ToDictionary(p => p.name.TrimStart('@').ToLowerInvariant(), p => p.value as string);
        try
        {
            switch (name.ToLowerInvariant())
            {
                // Only filename1 and filename2 are used, though SQL Server's sp_attach_db takes up
                // to sixteen files.
                case "sp_attach_db": Attach(a.GetValueOrDefault("dbname"), a.GetValueOrDefault("filename1"), a.GetValueOrDefault("filename2")); break;
                case "sp_detach_db":
                    var db = a.GetValueOrDefault("dbname") ?? "";
                    if (cat.Find(db) == null) throw new SqlError(15010, $"The database '{db}' does not exist. Supply a valid database name.");
                    if (string.Equals(Db, db, StringComparison.OrdinalIgnoreCase)) throw new SqlError(3703, $"Cannot detach the database '{db}' because it is currently in use.");
                    cat.Remove(db);
                    break;
                default: throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
            }
            w.U8(0x79); w.I32(0); w.Done(0xFE, 0, 0, 0);
        }
        catch (SqlError e) { w.Error(e.Number, e.Message); w.U8(0x79); w.I32(1); w.Done(0xFE, 2, 0, 0); }
    }
}
