using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BRABENOR.Sms.Model;
using BRABENOR.Sms.BLL;
using BRABENOR.Sms.BRABENORSms;


namespace BRABENOR.Sms
{
    public class FixSendThread
    {
        private SollaRen m_SollaRen;

        public SollaRen SollaRen
        {
            get { return m_SollaRen; }
            set { m_SollaRen = value; }
        }

        private bool isExit;

        private Thread thSend;

        private B_SendSms bllBSendSms = new B_SendSms();

        public FixSendThread(SollaRen sollaRen)
        {
            m_SollaRen = sollaRen;
        }

        public FixSendThread()
        {
        }

        /// <summary>
        /// 加载定时任务
        /// </summary>
        public void LoadData()
        {
            //只加载待发送及发送中的短信
            string status = "1,2,9,10";
            BLL.Sms_SendSms bllSSS = new BLL.Sms_SendSms();
            List<Model.Sms_SendSms> sendsmslist = bllSSS.GetModelList(" status in(" + status + ")");
            foreach (var item in sendsmslist)
            {
                Global.FixedSendList.Add(new FixSendSms(item));
            }
        }

        public void ReloadParam()
        {
            Global.FixedSendList.GetParams();
        }

        /// <summary>
        /// 启动线程
        /// </summary>
        public void Start()
        {
            // A running thread is left as it is; one that was stopped is waited for.
            if (thSend != null && thSend.IsAlive)
            {
                if (!isExit) return;
                thSend.Join();
            }
            isExit = false;
            // A stopped thread cannot be restarted, so a new one is created.
            if (thSend == null || thSend.ThreadState == System.Threading.ThreadState.Stopped)
                thSend = new Thread(new ThreadStart(Work));
            thSend.Start();
        }

        /// <summary>
        /// 定时的
        /// </summary>
        private void Work()
        {
            BLL.Sms_SendSms bllDb = new BLL.Sms_SendSms();
            while (!isExit)
            {
                try
                {
                    //取超时的
                    List<FixSendSms> oTlst = Global.FixedSendList.GetOverTimeSend();
                    foreach (FixSendSms item in oTlst)
                    {
                        // The row is saved as status 8 before the entry leaves the shared list. If
                        // loading or updating throws, the entry stays and is tried again on the
                        // next pass.
                        Model.Sms_SendSms model = bllDb.GetModel(item.SmsId);
                        model.Status = (int)DbSmsStatus.FinalError;
                        model.ErrMsg = "超时";
                        bllDb.Update(model);
                        Global.FixedSendList.Remove(Global.FixedSendList.Index(model.SmsID));
                    }
                    //取待发送的
                    List<FixSendSms> nSLst = Global.FixedSendList.GetNextSend();
                    foreach (FixSendSms item in nSLst)
                    {
                        SendSmsState result = bllBSendSms.ReSend(m_SollaRen.api, item.SmsId);
                        // Only ClientWebException (106) keeps the entry queued with a new send date.
                        // Every other code drops it from the list after a single resend.
                        if (result.ReturnCode != (int)SmsReturnCodes.ClientWebException)
                        {
                            Global.FixedSendList.Remove(Global.FixedSendList.Index(item.SmsId));
                        }
                        else
                        {
                            //待发送且需要短信通道发送
                            Global.FixedSendList.SetNextSendDate(item);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.log.Error("FixSendThread", ex);
                }
                // The pause follows every pass, also one that throws.
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// 结束
        /// </summary>
        public void Stop()
        {
            // Stop only sets the flag. The loop exits after it finishes the current pass.
            if (!isExit) isExit = true;
        }
    }
}
