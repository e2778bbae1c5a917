/*
 * Runs a background thread that regularly asks the SMS API for the state of stored messages whose
 * status is 3, 4, 5 or 6, and lets B_SendSms.UpdateSendStateFromServer write each answer back. The
 * polling period, in minutes, is read once at construction from the parameter with key 0207. Start
 * and Stop control the thread through the shared isExit flag. The API comes from the SollaRen
 * object supplied through a constructor or the property.
 */
namespace BRABENOR.Sms
{
    using BRABENOR.Sms.BLL;
    using BRABENOR.Sms.Model;
    using System;
    using System.Data.SqlClient;
    using System.Threading;

    public class SmsStateThread
    {
        private B_SendSms bllBSendSms = new B_SendSms();
        private bool isExit;
        private SollaRen m_SollaRen;
        /// <summary>
        /// The field is counted in one-second ticks. This default of 600 (10 minutes) applies only
        /// when parameter 0207 cannot be read; otherwise SetInterval replaces it.
        /// </summary>
        private int m_Interval = 600;
        /// <summary>
        /// The tick counter is not reset by Stop or Start, so a restarted thread continues the
        /// count instead of polling at once.
        /// </summary>
        private long m_lTicks = 0L;
        private Thread thSend;

        public SmsStateThread()
        {
            this.SetInterval();
        }

        public SmsStateThread(SollaRen sollaRen)
        {
            this.m_SollaRen = sollaRen;
            this.SetInterval();
        }

        private void SetInterval()
        {
            try
            {
                // A value below 0 or above 14400 falls back to 10 minutes. Zero is kept, which
                // gives an interval of 0 and makes Work poll on every one-second tick.
                int minutes = int.Parse(new BLL.Sms_Param().GetModel("0207").Value);
                if (minutes < 0)
                {
                    minutes = 10;
                }
                if (minutes > 14400)
                {
                    minutes = 10;
                }
                this.m_Interval = minutes * 60;
            }
            catch (Exception)
            {
            }
        }

        public void Start()
        {
            // A running thread is left as it is; one that was stopped is waited for.
            if (this.thSend != null && this.thSend.IsAlive)
            {
                if (!this.isExit)
                {
                    return;
                }
                this.thSend.Join();
            }
            this.isExit = false;
            if (this.thSend == null || this.thSend.ThreadState == ThreadState.Stopped)
            {
                this.thSend = new Thread(new ThreadStart(this.Work));
            }
            this.thSend.Start();
        }

        /// <summary>
        /// Only sets the flag. The loop ends after its current poll and sleep, and a later Start
        /// joins the old thread before starting a new one.
        /// </summary>
        public void Stop()
        {
            if (this.isExit == false)
            {
                this.isExit = true;
            }
        }

        private void Work()
        {
            while (!this.isExit)
            {
                // Polls on the first pass and then each time the counter wraps. With 600, that is
                // once every 600 one-second sleeps plus the time the polls themselves take.
                if (this.m_lTicks == 0L)
                {
                    try
                    {
                        string status = "3,4,5,6";
                        BLL.Sms_SendSms bll = new BLL.Sms_SendSms();
                        foreach (Model.Sms_SendSms sendSms in bll.GetModelList(" status in (" + status + ")"))
                        {
                            // If no SollaRen is set, this throws inside the try; the error is only
                            // logged, and the next poll tries again.
                            this.bllBSendSms.UpdateSendStateFromServer(this.m_SollaRen.api, sendSms.SmsID);
                        }
                    }
                    catch (Exception exception)
                    {
                        Logger.log.Error("SmsStateThread", exception);
                    }
                }
                this.m_lTicks++;
                if (this.m_lTicks >= this.m_Interval)
                {
                    this.m_lTicks = 0L;
                }
                Thread.Sleep(1000);
            }
        }

        public SollaRen SollaRen
        {
            get
            {
                return this.m_SollaRen;
            }
            set
            {
                this.m_SollaRen = value;
            }
        }
    }
}
