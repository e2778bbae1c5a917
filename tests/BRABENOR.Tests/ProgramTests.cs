/*
 * Runs BRABENOR.Sms.exe under mono as a child process in a fresh temp directory, with a written
 * config pointing at the shared SQL Server database and at a gateway process on a port of the
 * test's own. It then watches rows in Sms_SendSms change status. Each test seeds rows through
 * Insert or SollaRen.SendEx and starts the gateway and the program in the order its case needs.
 * WaitStatus then polls until a row reaches the expected status or about thirty seconds pass.
 * Dispose closes the program's standard input, kills it if it has not exited within fifteen
 * seconds, kills the gateway and deletes the directory. One test instead drives FixSendThread and
 * SmsStateThread inside the test process and counts their log lines.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Threading;
using BRABENOR.Sms;
using BRABENOR.Sms.DAL;
using BLL = BRABENOR.Sms.BLL;
using Model = BRABENOR.Sms.Model;
using Xunit;

namespace BRABENOR.Tests
{
    /// <summary>
    /// The program started as its users start it (mono BRABENOR.Sms.exe with
    /// its config beside it), on the stand-ins' database and on a gateway of each test's own.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// xunit builds a new ProgramTests for each test, so each test gets its own directory;
        /// StartProgram copies into it and Dispose deletes it.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "brabenor-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Taken once per instance, so the gateway and the URL written into the program's config
        /// agree on the port even when the gateway starts after the program.
        /// </summary>
        readonly int gatewayPort = StandIns.FreePort();
        readonly SollaRen sollaRen = StandIns.NewSollaRen();
        readonly BLL.Sms_SendSms bll = new BLL.Sms_SendSms();
        /// <summary>
        /// These stay null until a test starts them, so Dispose stops only what was actually
        /// started.
        /// </summary>
        Process program, gateway;

        [Fact]
        public void Start_LoadsQueuedRowsAndSendsThem()
        {
            // One minute in the past, so every seeded row is already due when the program loads
            // its queue.
            DateTime due = DateTime.Now.AddMinutes(-1);
            // Rows with statuses 1, 2, 9 and 10, only the status 9 row marked fixed-time; all four
            // are expected to end at status 7 whatever they started at.
            long[] ids = { Insert(1, 0, due), Insert(2, 0, due), Insert(9, 1, due), Insert(10, 0, due) };
            StartGateway("");
            StartProgram();
            foreach (long id in ids)
                WaitStatus(id, 7);
        }

        [Fact]
        public void ScheduledMessage_GoesOutAtItsTime_AndTimesOutPastParameter0205()
        {
            // Due two seconds from now: SendEx stores it with status 9 and does not send, so
            // status 7 can only come from the program picking it up at its time.
            Model.Sms_SendSms model = NewModel(1, DateTime.Now.AddSeconds(2));
            Assert.Equal(1, sollaRen.SendEx(model).ReturnCode);
            Assert.Equal(9, bll.GetModel(model.SmsID).Status);
            // Due twenty-five hours ago; the test expects it past the parameter 0205 limit, so the
            // program gives it status 8 with ErrMsg 超时 instead of sending it.
            long overdue = Insert(9, 1, DateTime.Now.AddHours(-25));
            StartGateway("");
            StartProgram();
            WaitStatus(model.SmsID, 7);
            Assert.Equal("超时", WaitStatus(overdue, 8).ErrMsg);
        }

        [Fact]
        public void GatewayDown_QueuesForResend_UntilItIsBack()
        {
            // No gateway yet, so the first send fails with return code 106 and status 10; starting
            // the gateway afterwards lets the resend bring the row to 7.
            long id = Insert(1, 0, DateTime.Now.AddDays(-1));
            StartProgram();
            Assert.Equal(106, WaitStatus(id, 10).ReturnCode);
            StartGateway("");
            WaitStatus(id, 7);
        }

        [Fact]
        public void DelayedReport_ReachesFinalStatusOnThePollerPass_AtParameter0207Interval()
        {
            // Parameter 0207 is set to 0 so the poller's interval fits inside WaitStatus's wait;
            // the finally block writes the stored value back because the database is shared.
            BLL.Sms_Param param = new BLL.Sms_Param();
            Model.Sms_Param interval = param.GetModel("0207");
            string stored = interval.Value;
            interval.Value = "0";
            param.Update(interval);
            try
            {
                // --delay 1 makes the gateway hold back the delivery report, so the send below
                // stays at status 4 until a later status query.
                StartGateway("--delay 1");
                StartProgram();
                // Points this test's SollaRen at the gateway just started instead of the shared
                // one from StandIns.GatewayUrl.
                sollaRen.api.Url = "http://127.0.0.1:" + gatewayPort + "/SmsService.asmx";
                Model.Sms_SendSms model = NewModel(0, DateTime.Now);
                // Sent from the test process, so only the program's poller can move the row from 4
                // to 7.
                sollaRen.SendEx(model);
                Assert.Equal(4, bll.GetModel(model.SmsID).Status);
                WaitStatus(model.SmsID, 7);
            }
            finally
            {
                interval.Value = stored;
                param.Update(interval);
            }
        }

        [Fact]
        public void Start_WritesTheLogFile()
        {
            StartProgram();
            // The log lands in the test directory, beside the copied ServerLog.config.
            Assert.Contains("短信服务已启动", File.ReadAllText(Path.Combine(dir, "ServerLog.log")));
        }

        [Fact]
        public void Threads_IgnoreASecondStart_StartAgainAfterStop_AndPauseAfterAFailedPass()
        {
            // An overdue entry whose row is gone makes each pass of FixSendThread fail.
            FixSendSms gone = new FixSendSms(new Model.Sms_SendSms { SmsID = -1, SendDate = DateTime.Now.AddDays(-2), NextSendTime = DateTime.Now.AddDays(1) });
            // The entry goes into the static queue shared by the whole test process, so the
            // finally block removes it again by its SmsID of -1.
            Global.FixedSendList.Add(gone);
            FixSendThread fixSendThread = new FixSendThread(sollaRen);
            SmsStateThread smsStateThread = new SmsStateThread(sollaRen);
            // Counted before the threads start, so only lines logged during this test count in the
            // shared ServerLog.log.
            int errors = LogCount("- FixSendThread");
            try
            {
                // Each thread is started twice, stopped and started again; the test expects the
                // second Start to be ignored and the Start after Stop to run.
                fixSendThread.Start();
                fixSendThread.Start();
                fixSendThread.Stop();
                fixSendThread.Start();
                smsStateThread.Start();
                smsStateThread.Start();
                smsStateThread.Stop();
                smsStateThread.Start();
                // About 2.5 seconds of failing passes; the asserted range of 2 to 8 new error
                // lines is how the test checks that FixSendThread pauses after a failure and runs
                // only one loop.
                Thread.Sleep(2500);
            }
            finally
            {
                fixSendThread.Stop();
                smsStateThread.Stop();
                // Gives the stopped threads time to finish their current pass before the entry is
                // removed and the lines are counted.
                Thread.Sleep(1500);
                Global.FixedSendList.Remove(Global.FixedSendList.Index(-1));
            }
            Assert.InRange(LogCount("- FixSendThread") - errors, 2, 8);
        }

        static int LogCount(string text)
        {
            // Counts matches by splitting on the text: n matches give n + 1 pieces, so two matches
            // split into three parts and yield 2.
            return StandIns.ServerLog().Split(new[] { text }, StringSplitOptions.None).Length - 1;
        }

        static Model.Sms_SendSms NewModel(int isFixedTime, DateTime due)
        {
            // due is both FixedTime and NextSendTime; isFixedTime chooses between a scheduled and
            // an immediate message.
            return new Model.Sms_SendSms { Receivers = "13800138000", SendContent = "会员您好", IsFixedTime = isFixedTime, FixedTime = due, SendDate = DateTime.Now, NextSendTime = due };
        }

        /// <summary>A row left in the database as the program finds it at its start.</summary>
        long Insert(int status, int isFixedTime, DateTime due)
        {
            Model.Sms_SendSms model = NewModel(isFixedTime, due);
            model.Status = status;
            string sql;
            SqlParameter[] parameters;
            // The SQL and parameters Add gives back are run with select @@IDENTITY appended, so
            // the new row's SmsID comes back from the same batch.
            bll.Add(model, out sql, out parameters);
            return Convert.ToInt64(DbConfig.DbHelperSQL.GetSingle(sql + ";select @@IDENTITY", parameters));
        }

        Model.Sms_SendSms WaitStatus(long smsId, int status)
        {
            Model.Sms_SendSms model = bll.GetModel(smsId);
            // Polls every 100 ms for up to 300 tries, about 30 seconds, then asserts so that a
            // timeout fails showing the last status seen; the row is returned for checks such as
            // ErrMsg.
            for (int i = 0; i < 300 && model.Status != status; i++)
            {
                Thread.Sleep(100);
                model = bll.GetModel(smsId);
            }
            Assert.Equal(status, model.Status);
            return model;
        }

        void StartGateway(string options)
        {
            gateway = StandIns.StartGateway(gatewayPort, options);
        }

        void StartProgram()
        {
            Directory.CreateDirectory(dir);
            // The program runs from its own copy, so the config written beside it applies and its
            // log lands in dir rather than in the test output folder.
            foreach (string file in new[] { "BRABENOR.Sms.exe", "log4net.dll", "ServerLog.config" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(dir, file));
            // The config holds only the BRABENORSms connection string and the SmsServiceUrl
            // setting, which uses this test's gatewayPort whether or not that gateway is running
            // yet.
            File.WriteAllText(Path.Combine(dir, "BRABENOR.Sms.exe.config"), "<configuration><connectionStrings><add name=\"BRABENORSms\" connectionString=\""
                + StandIns.ConnectionString + "\" /></connectionStrings><appSettings><add key=\"SmsServiceUrl\" value=\"http://127.0.0.1:"
                + gatewayPort + "/SmsService.asmx\" /></appSettings></configuration>");
            // Standard input is redirected so Dispose can close it; standard output is redirected
            // and drained below so the child never blocks on a full pipe.
            program = Process.Start(new ProcessStartInfo("mono", "BRABENOR.Sms.exe") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            program.OutputDataReceived += delegate { };
            program.BeginOutputReadLine();
            // Up once it logs its start, after it loaded the queue and started both threads.
            string log = Path.Combine(dir, "ServerLog.log");
            // Waits about 30 seconds at most; if the line never appears the method returns anyway
            // and the test's own asserts fail.
            for (int i = 0; i < 300 && !(File.Exists(log) && File.ReadAllText(log).Contains("短信服务已启动")); i++)
                Thread.Sleep(100);
        }

        public void Dispose()
        {
            if (program != null)
            {
                // Closing standard input comes first; the program is killed only if it is still
                // running fifteen seconds later.
                program.StandardInput.Close();
                if (!program.WaitForExit(15000))
                    program.Kill();
            }
            if (gateway != null)
                gateway.Kill();
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }
    }
}
