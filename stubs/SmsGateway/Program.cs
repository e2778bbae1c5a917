// Stands in for the SMS gateway, a third party's SOAP web service that can't be had here.
// A SOAP 1.1 server (document/literal, namespace http://tempuri.org/) on http://127.0.0.1:PORT/
// answering the web methods the program's proxy (BRABENORSms/Reference.cs) calls.
// Usage: SmsGateway --port N [--account login:pwd:balance]... [--blackwords w1,w2] [--delay SECONDS]
using System.Net;
using System.Text;
using System.Xml.Linq;
using SmsGateway;

int port = 0;
var gateway = new Gateway();
for (int i = 0; i + 1 < args.Length; i += 2)
{
    string value = args[i + 1];
    switch (args[i])
    {
        case "--port": port = int.Parse(value); break;
        case "--account":
            string[] parts = value.Split(':');
            gateway.Accounts[parts[0]] = new Account { Pwd = parts[1], Balance = long.Parse(parts[2]) };
            break;
        case "--blackwords": gateway.BlackWords = value.Split(',', StringSplitOptions.RemoveEmptyEntries); break;
        case "--delay": gateway.Delay = TimeSpan.FromSeconds(double.Parse(value)); break;
        default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
    }
}

XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
var listener = new HttpListener();
listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
listener.Start();
Console.WriteLine("SMS gateway stand-in listening on http://127.0.0.1:" + port + "/");

while (true)
{
    HttpListenerContext context = listener.GetContext();
    XElement body;
    try
    {
        XElement call = XDocument.Load(context.Request.InputStream).Root.Element(soap + "Body").Elements().First();
        string method = call.Name.LocalName;
        string Arg(string name) => (string)call.Element(Gateway.Ns + name) ?? "";
        XElement[] result = gateway.Call(method, Arg);
        body = result == null
            ? Fault("Client", "Unknown web method " + method)
            : new XElement(Gateway.Ns + (method + "Response"), new XElement(Gateway.Ns + (method + "Result"), result));
    }
    catch (Exception ex)
    {
        body = Fault("Server", ex.Message);
    }
    bool fault = body.Name == soap + "Fault";
    var envelope = new XDocument(new XDeclaration("1.0", "utf-8", null),
        new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap), new XElement(soap + "Body", body)));
    byte[] bytes = Encoding.UTF8.GetBytes(envelope.Declaration + envelope.ToString(SaveOptions.DisableFormatting));
    context.Response.StatusCode = fault ? 500 : 200;
    context.Response.ContentType = "text/xml; charset=utf-8";
    context.Response.ContentLength64 = bytes.Length;
    context.Response.OutputStream.Write(bytes);
    context.Response.Close();
}

XElement Fault(string code, string message) =>
    new XElement(soap + "Fault", new XElement("faultcode", "soap:" + code), new XElement("faultstring", message));
