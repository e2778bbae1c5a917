using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using BRABENOR.Sms;
using Xunit;

// The tests share one database, one gateway and the program's static queue, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BRABENOR.Tests
{
    /// <summary>
    /// The stand-ins that tests/run starts before the tests: SQL Server (database BRABENORSms, made
    /// from the schema script) on BRABENOR_SQL_PORT and the SMS gateway on BRABENOR_SMS_PORT.
    /// </summary>
    static class StandIns
    {
        static StandIns()
        {
            // xunit under Mono gives the test domain a base directory without the trailing slash that the
            // program's BaseDirectory + "SmsTemplate\\" and Logger's BaseDirectory + "ServerLog.config" rely on.
            AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetMethod("getSetup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(AppDomain.CurrentDomain, null);
            if (!setup.ApplicationBase.EndsWith("/"))
                setup.ApplicationBase += "/";
        }

        public static string ConnectionString
        {
            get { return "Data Source=127.0.0.1," + Environment.GetEnvironmentVariable("BRABENOR_SQL_PORT") + ";Initial Catalog=BRABENORSms;User ID=sa;Password=sa;Connect Timeout=10"; }
        }

        public static string GatewayUrl
        {
            get { return "http://127.0.0.1:" + Environment.GetEnvironmentVariable("BRABENOR_SMS_PORT") + "/SmsService.asmx"; }
        }

        /// <summary>A SollaRen joined as the program joins it: connection set, account reloaded.</summary>
        public static SollaRen NewSollaRen()
        {
            SollaRen sollaRen = new SollaRen();
            sollaRen.api.Url = GatewayUrl;
            sollaRen.SetConnecString(ConnectionString);
            sollaRen.ReloadCompany();
            return sollaRen;
        }

        /// <summary>A gateway stand-in of a test's own, with the account of the schema's row 1.</summary>
        public static Process StartGateway(int port, string options)
        {
            Process process = Process.Start(new ProcessStartInfo("dotnet", "\"" + Environment.GetEnvironmentVariable("BRABENOR_SMS_DLL") + "\" --port " + port + " --account brabenor:123456:1000 " + options) { UseShellExecute = false, RedirectStandardOutput = true });
            // Up once it says it listens; a connection made while HttpListener.Start runs can crash it.
            ManualResetEvent listening = new ManualResetEvent(false);
            process.OutputDataReceived += delegate { listening.Set(); };
            process.BeginOutputReadLine();
            listening.WaitOne(30000);
            return process;
        }

        /// <summary>The test process's own log, read while the program's logger still writes it.</summary>
        public static string ServerLog()
        {
            using (StreamReader log = new StreamReader(new FileStream(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServerLog.log"), FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite)))
                return log.ReadToEnd();
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
