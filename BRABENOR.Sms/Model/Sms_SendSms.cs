/*
 * Data holder for one outgoing message record, with one private field per property and plain
 * get/set accessors that perform no checks or conversions. [Serializable] lets the runtime
 * serialize all its fields. Unset values keep their defaults: 0 for numbers, null for strings,
 * DateTime.MinValue for dates. Status and ErrMsg are the fields a send loop changes when it gives
 * up on a timed-out message.
 */
using System;
namespace BRABENOR.Sms.Model
{
    /// <summary>
    /// 实体类Sms_SendSms 
    /// </summary>
    [Serializable]
    public class Sms_SendSms
    {
        #region Model
        /// <summary>
        /// Each field below backs exactly one property.
        /// </summary>
        private long _smsid;
        private int _comefrom;
        private string _receivers;
        private int _receivercount;
        private DateTime _senddate;
        private long _sendcompanyid;
        private string _sendcontent;
        private int _countpersim;
        private int _sendedcount;
        private int _paycount;
        private int _realcount;
        private int _status;
        private int _isover;
        private string _rrid;
        private int _successcount;
        private int _paycount1;
        private int _failcount;
        private string _blackwords;
        private string _errormobiles;
        private string _blackmobiles;
        private string _errmsg;
        private string _remark;
        /// <summary>
        /// This is the only unsigned field.
        /// </summary>
        private ulong _ts;
        private long _branchid;
        private long _clientid;
        private long _operatorid;
        private int _type;
        private int _isfixedtime;
        private DateTime _fixedtime;
        private DateTime _nextsendtime;
        private int _sendtimes;
        private int _returncode;
        private string _flownum;
        /// <summary>
        /// The empty constructor leaves every field at its default value.
        /// </summary>
        public Sms_SendSms()
        { }
        #region Model
        /// <summary>
        /// Used as the key when a record is looked up again and when its entry is removed from the
        /// pending send list.
        /// </summary>
        public long SmsID
        {
            set { _smsid = value; }
            get { return _smsid; }
        }
        public int ComeFrom
        {
            set { _comefrom = value; }
            get { return _comefrom; }
        }
        /// <summary>
        /// Holds the recipient text as one string; splitting it is left to code such as
        /// LinkManManager.
        /// </summary>
        public string Receivers
        {
            set { _receivers = value; }
            get { return _receivers; }
        }
        public int ReceiverCount
        {
            set { _receivercount = value; }
            get { return _receivercount; }
        }
        public DateTime SendDate
        {
            set { _senddate = value; }
            get { return _senddate; }
        }
        public long SendCompanyID
        {
            set { _sendcompanyid = value; }
            get { return _sendcompanyid; }
        }
        public string SendContent
        {
            set { _sendcontent = value; }
            get { return _sendcontent; }
        }
        public int CountPerSim
        {
            set { _countpersim = value; }
            get { return _countpersim; }
        }
        public int SendedCount
        {
            set { _sendedcount = value; }
            get { return _sendedcount; }
        }
        public int PayCount
        {
            set { _paycount = value; }
            get { return _paycount; }
        }
        public int RealCount
        {
            set { _realcount = value; }
            get { return _realcount; }
        }
        /// <summary>
        /// Stored as a plain int. Callers compare it with numeric codes, such as a filter on
        /// statuses 1, 2, 9 and 10, or assign an enum value cast to int.
        /// </summary>
        public int Status
        {
            set { _status = value; }
            get { return _status; }
        }
        public int IsOver
        {
            set { _isover = value; }
            get { return _isover; }
        }
        public string RrID
        {
            set { _rrid = value; }
            get { return _rrid; }
        }
        public int SuccessCount
        {
            set { _successcount = value; }
            get { return _successcount; }
        }
        public int PayCount1
        {
            set { _paycount1 = value; }
            get { return _paycount1; }
        }
        public int FailCount
        {
            set { _failcount = value; }
            get { return _failcount; }
        }
        public string BlackWords
        {
            set { _blackwords = value; }
            get { return _blackwords; }
        }
        public string ErrorMobiles
        {
            set { _errormobiles = value; }
            get { return _errormobiles; }
        }
        public string BlackMobiles
        {
            set { _blackmobiles = value; }
            get { return _blackmobiles; }
        }
        /// <summary>
        /// Free text that goes with a status change, for example the timeout message written
        /// together with the final error status.
        /// </summary>
        public string ErrMsg
        {
            set { _errmsg = value; }
            get { return _errmsg; }
        }
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        public ulong ts
        {
            set { _ts = value; }
            get { return _ts; }
        }
        public long BranchID
        {
            set { _branchid = value; }
            get { return _branchid; }
        }
        public long ClientID
        {
            set { _clientid = value; }
            get { return _clientid; }
        }
        public long OperatorID
        {
            set { _operatorid = value; }
            get { return _operatorid; }
        }
        public int Type
        {
            set { _type = value; }
            get { return _type; }
        }
        /// <summary>
        /// An int rather than a bool, so any nonzero value has to be interpreted by the caller.
        /// </summary>
        public int IsFixedTime
        {
            set { _isfixedtime = value; }
            get { return _isfixedtime; }
        }
        /// <summary>
        /// Stays DateTime.MinValue unless it is assigned.
        /// </summary>
        public DateTime FixedTime
        {
            set { _fixedtime = value; }
            get { return _fixedtime; }
        }
        /// <summary>
        /// 下次发送时间
        /// </summary>
        public DateTime NextSendTime
        {
            // Like FixedTime, it holds DateTime.MinValue until it is set.
            set { _nextsendtime = value; }
            get { return _nextsendtime; }
        }
        /// <summary>
        /// 发送次数
        /// </summary>
        public int SendTimes
        {
            set { _sendtimes = value; }
            get { return _sendtimes; }
        }
        public int ReturnCode
        {
            set { _returncode = value; }
            get { return _returncode; }
        }

        /// <summary>
        /// Written in long form, but it behaves the same as the other properties.
        /// </summary>
        public string FlowNum
        {
            get
            {
                return _flownum;
            }
            set
            {
                _flownum = value;
            }
        }

        #endregion Model

        #endregion Model

    }
}
