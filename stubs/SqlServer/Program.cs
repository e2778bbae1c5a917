// Stands in for SQL Server (which can't be had here): a TDS 7.4 server on 127.0.0.1 that keeps each database in a
// SQLite file. Usage: SqlServer --port N --data DIR [--script DBNAME FILE]...
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
Tds.Gbk = Encoding.GetEncoding(936);
int port = 1433;
string dir = "data";
var scripts = new List<(string db, string file)>();
for (int i = 0; i < args.Length; i++)
{
    if (args[i] == "--port") port = int.Parse(args[++i]);
    else if (args[i] == "--data") dir = args[++i];
    else if (args[i] == "--script") { scripts.Add((args[i + 1], args[i + 2])); i += 2; }
    else { Console.Error.WriteLine("usage: SqlServer --port N --data DIR [--script DBNAME FILE]"); return 2; }
}
var cat = new Catalog(dir);

// As `sqlcmd -d DBNAME -i FILE` would: batches split at GO lines; the database is made when missing.
foreach (var (db, file) in scripts)
{
    using var s = new Session(cat);
    if (cat.Find(db) == null) { s.Login("master"); s.Execute("create database [" + db.Replace("]", "]]") + "]", null, new W(), false); }
    s.Login(db);
    foreach (var batch in Regex.Split(File.ReadAllText(file, Encoding.UTF8), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
    {
        s.LastError = null;
        s.Execute(batch, null, new W(), false);
        if (s.LastError != null)
        {
            Console.Error.WriteLine($"{file}: {s.LastError}\n--- in batch:\n{batch.Trim()}");
            return 1;
        }
    }
}

var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"listening on 127.0.0.1:{port}");
while (true)
{
    var client = listener.AcceptTcpClient();
    new Thread(() =>
    {
        try { using (client) new Tds(client).Run(cat); }
        catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
    }) { IsBackground = true }.Start();
}
