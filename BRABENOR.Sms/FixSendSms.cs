/*
 * Holds a copy of a few fields from one Sms_SendSms record: its ID, its fixed-time flag, the time
 * its timeout is counted from, and its next send time. The values are copied once in the
 * constructor, and only NextSendDate can be changed afterwards.
 */
using System;

namespace BRABENOR.Sms
{
    /// <summary>
    /// 定时（待重发）短信队列项
    /// </summary>
    public class FixSendSms
    {
        private long _smsId;
        private int _isFixed;
        private DateTime _sendDate;
        private DateTime _nextSendDate;

        /// <summary>
        /// 由短信记录构造
        /// </summary>
        /// <param name="sendSms">短信记录</param>
        public FixSendSms(Model.Sms_SendSms sendSms)
        {
            _smsId = sendSms.SmsID;
            _isFixed = sendSms.IsFixedTime;
            // 定时短信从定时时间起算超时，其他短信从提交时间起算
            _sendDate = sendSms.IsFixedTime == 1 ? sendSms.FixedTime : sendSms.SendDate;
            _nextSendDate = sendSms.NextSendTime;
        }

        /// <summary>
        /// 短信编号
        /// </summary>
        public long SmsId
        {
            get { return _smsId; }
        }

        /// <summary>
        /// 是否定时短信（1：定时）
        /// </summary>
        public int IsFixed
        {
            get { return _isFixed; }
        }

        /// <summary>
        /// 应发送时间（超时由此起算）
        /// </summary>
        public DateTime SendDate
        {
            get { return _sendDate; }
        }

        /// <summary>
        /// 下次发送时间
        /// </summary>
        public DateTime NextSendDate
        {
            get { return _nextSendDate; }
            // This is the only setter, so a later send time can be recorded on the same item.
            set { _nextSendDate = value; }
        }
    }
}
