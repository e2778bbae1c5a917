/*
 * One SollaRen gets the configured connection string and reloaded accounts, and both worker
 * threads then share that same instance. Main blocks on an event that Ctrl+C or the end of console
 * input sets, then stops the threads.
 */
using System;
using System.Configuration;
using System.Threading;
using BRABENOR.Sms.BLL;

namespace BRABENOR.Sms
{
    /// <summary>
    /// 短信服务的启动：设置数据库连接，加载短信账号和待发送短信，启动定时发送线程和状态查询线程。
    /// 输入结束（或 Ctrl+C）时停止两个线程。
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            SollaRen sollaRen = new SollaRen();
            // A missing BRABENORSms entry makes the indexer return null, so this line throws.
            sollaRen.SetConnecString(ConfigurationManager.ConnectionStrings["BRABENORSms"].ConnectionString);
            sollaRen.ReloadCompany();

            FixSendThread fixSendThread = new FixSendThread(sollaRen);
            fixSendThread.LoadData();
            fixSendThread.Start();
            SmsStateThread smsStateThread = new SmsStateThread(sollaRen);
            smsStateThread.Start();
            Logger.log.Info("短信服务已启动");

            ManualResetEvent stop = new ManualResetEvent(false);
            // Setting Cancel keeps Ctrl+C from ending the process at once, so the Stop calls below
            // still run.
            Console.CancelKeyPress += delegate (object sender, ConsoleCancelEventArgs e) { e.Cancel = true; stop.Set(); };
            new Thread(delegate () { while (Console.ReadLine() != null) { } stop.Set(); }) { IsBackground = true }.Start();
            stop.WaitOne();

            fixSendThread.Stop();
            smsStateThread.Stop();
            Logger.log.Info("短信服务已停止");
        }
    }
}
