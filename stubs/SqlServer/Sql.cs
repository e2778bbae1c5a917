// Stands in for SQL Server: turns the T-SQL that the project uses into SQLite's
// (statement split, [names], N'', isnull, @@IDENTITY, getdate(), top N, CREATE TABLE with identity/timestamp).
using System.Text;
using System.Text.RegularExpressions;

static class Sql
{
    static bool IsWord(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#' || c == '$';

    // Index just past the literal, bracketed or quoted name, or comment that starts at i (i itself when none).
    static int Skip(string s, int i)
    {
        char c = s[i];
        if (c == '\'' || c == '"' || c == '[')
        {
            char end = c == '[' ? ']' : c;
            for (int j = i + 1; j < s.Length; j++)
                if (s[j] == end) { if (j + 1 < s.Length && s[j + 1] == end) j++; else return j + 1; }
            return s.Length;
        }
        if (c == '-' && i + 1 < s.Length && s[i + 1] == '-') { int j = s.IndexOf('\n', i); return j < 0 ? s.Length : j; }
        if (c == '/' && i + 1 < s.Length && s[i + 1] == '*') { int j = s.IndexOf("*/", i + 2); return j < 0 ? s.Length : j + 2; }
        return i;
    }

    // A batch's statements, split at the semicolons outside literals and names, comments left out.
    public static List<string> Split(string s)
    {
        var list = new List<string>();
        var cur = new StringBuilder();
        for (int i = 0; i < s.Length;)
        {
            int j = Skip(s, i);
            if (j != i) { cur.Append(s[i] == '-' || s[i] == '/' ? " " : s[i..j]); i = j; continue; }
            if (s[i] == ';') { list.Add(cur.ToString()); cur.Clear(); }
            else cur.Append(s[i]);
            i++;
        }
        list.Add(cur.ToString());
        return list.Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
    }

    // One T-SQL statement in SQLite's words.
    public static string Translate(string s)
    {
        var o = new StringBuilder();
        for (int i = 0; i < s.Length;)
        {
            char c = s[i];
            int j = Skip(s, i);
            if (c == '[' || c == '"')
            {
                var name = s[(i + 1)..(j - 1)].Replace(c == '[' ? "]]" : "\"\"", c == '[' ? "]" : "\"");
                if (name.Equals("dbo", StringComparison.OrdinalIgnoreCase) && j < s.Length && s[j] == '.') { i = j + 1; continue; }
                o.Append('"').Append(name.Replace("\"", "\"\"")).Append('"');
                i = j; continue;
            }
            if (j != i) { o.Append(s, i, j - i); i = j; continue; }
            if ((c == 'N' || c == 'n') && i + 1 < s.Length && s[i + 1] == '\'' && (i == 0 || !IsWord(s[i - 1]))) { i++; continue; }
            if (IsWord(c) && (i == 0 || !IsWord(s[i - 1])))
            {
                int k = i;
                while (k < s.Length && IsWord(s[k])) k++;
                var word = s[i..k];
                var low = word.ToLowerInvariant();
                if (low == "dbo" && k < s.Length && s[k] == '.') { i = k + 1; continue; }
                if (low == "isnull") word = "ifnull";
                else if (low == "limit") word = "\"" + word + "\""; // a column name in T-SQL, a keyword in SQLite
                else if (low == "@@identity") word = "last_insert_rowid()";
                else if (low == "getdate" && Regex.IsMatch(s[k..], @"^\s*\(\s*\)"))
                {
                    word = "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";
                    k = s.IndexOf(')', k) + 1;
                }
                o.Append(word); i = k; continue;
            }
            o.Append(c); i++;
        }
        var t = o.ToString();
        // Only a select that opens with TOP and a literal number is rewritten. SQL Server also
        // takes TOP (expression), TOP inside subqueries and TOP … PERCENT, and these pass through
        // unchanged here.
        var m = Regex.Match(t, @"^\s*select\s+(distinct\s+)?top\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        if (m.Success) t = "select " + m.Groups[1].Value + m.Groups[3].Value + " limit " + m.Groups[2].Value;
        return t;
    }

    // Top-level comma-separated parts of s.
    static List<string> Parts(string s)
    {
        var parts = new List<string>();
        int depth = 0, start = 0;
        for (int i = 0; i < s.Length;)
        {
            int j = Skip(s, i);
            if (j != i) { i = j; continue; }
            if (s[i] == '(') depth++;
            else if (s[i] == ')') depth--;
            else if (s[i] == ',' && depth == 0) { parts.Add(s[start..i].Trim()); start = i + 1; }
            i++;
        }
        parts.Add(s[start..].Trim());
        return parts;
    }

    // CREATE TABLE: identity(1,1) becomes an AUTOINCREMENT rowid, a timestamp column gets triggers that
    // give it a new value on each insert and update of its row; SQL Server's storage clauses go.
    public static List<string> CreateTable(string translated)
    {
        var m = Regex.Match(translated, @"^\s*create\s+table\s+(""[^""]+""|\w+)\s*\((.*)\)[^)]*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        if (!m.Success) return new List<string> { translated };
        string table = m.Groups[1].Value, ts = null;
        var items = new List<string>();
        var parts = Parts(m.Groups[2].Value);
        bool identity = parts.Any(p => Regex.IsMatch(p, @"\bidentity\b", RegexOptions.IgnoreCase));
        foreach (var p in parts)
        {
            var key = Regex.Match(p, @"^(constraint\s+\S+\s+)?(primary\s+key|unique)\s*(clustered|nonclustered)?\s*\(([^)]*)\)", RegexOptions.IgnoreCase);
            if (key.Success)
            {
                if (identity && key.Groups[2].Value.ToLowerInvariant() != "unique") continue;
                items.Add(key.Groups[2].Value + " (" + Regex.Replace(key.Groups[4].Value, @"\s+(asc|desc)\b", "", RegexOptions.IgnoreCase) + ")");
                continue;
            }
            var col = Regex.Match(p, @"^(""[^""]+""|\w+)\s+""?(\w+)""?\s*(\(\s*[\d,\s]*\)|\(\s*max\s*\))?(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!col.Success) { items.Add(p); continue; }
            string name = col.Groups[1].Value, type = col.Groups[2].Value.ToLowerInvariant(), rest = col.Groups[4].Value;
            // The seed and increment of identity(seed,increment) are dropped, so numbering starts
            // at 1 and steps by 1. SQL Server honours both values.
            if (Regex.IsMatch(rest, @"\bidentity\b", RegexOptions.IgnoreCase)) { items.Add(name + " integer primary key autoincrement"); continue; }
            if (type == "timestamp" || type == "rowversion") { ts = name; rest = Regex.Replace(rest, @"\bnot\s+null\b", "", RegexOptions.IgnoreCase); }
            rest = Regex.Replace(rest, @"\bcollate\s+\w+|\bconstraint\s+(""[^""]+""|\w+)|\browguidcol\b", "", RegexOptions.IgnoreCase);
            var size = Regex.IsMatch(col.Groups[3].Value, "max", RegexOptions.IgnoreCase) ? "" : col.Groups[3].Value;
            // SQLite's nocase folds only ASCII letters, so case is ignored more narrowly than
            // under SQL Server's case-insensitive collations.
            if (type.Contains("char") || type.EndsWith("text")) rest += " collate nocase";
            items.Add(name + " " + type + size + " " + rest.Trim());
        }
        var list = new List<string> { "create table " + table + " (" + string.Join(", ", items) + ")" };
        if (ts != null)
        {
            var bare = table.Trim('"');
            // Each table numbers its own rows from its max plus one. SQL Server's rowversion draws
            // from one counter for the whole database and is a binary(8) value.
            var set = $" BEGIN UPDATE {table} SET {ts}=(SELECT ifnull(max({ts}),0)+1 FROM {table}) WHERE rowid=NEW.rowid; END";
            list.Add($"create trigger \"{bare}_ts_ins\" after insert on {table}" + set);
            list.Add($"create trigger \"{bare}_ts_upd\" after update on {table}" + set);
        }
        return list;
    }
}
