/*
 * Holds the SMS messages waiting for timed or interval sending, and guards most access to them
 * with one lock object so several threads can add, remove, find and scan them. The constructor
 * calls GetParams, which loads four timing settings from the Sms_Param records; intervals count in
 * minutes and overdue limits in hours, each with its own default. GetNextSend returns the items
 * that are due now, and SetNextSendDate moves one item forward by its interval. GetOverTimeSend
 * returns the items whose SendDate is older than their limit, and Index gives the position that
 * Remove takes.
 */
using System;
using System.Collections.Generic;
using BRABENOR.Member.Utility;

namespace BRABENOR.Sms
{
    /// <summary>
    /// 定时发送短信集合
    /// </summary>
    public class FixSendSmsList
    {
        /// <summary>
        /// Add, Remove, the scans and the lookups read or change this list under _lockRoot; the
        /// indexer reads it without the lock.
        /// </summary>
        private List<FixSendSms> _items;

        private readonly Object _lockRoot = new Object();     //同步锁对象

        /// <summary>
        /// 间断审核时间
        /// </summary>
        private int directSmsInterval;

        /// <summary>
        /// 间断审核延迟发送时间
        /// </summary>
        private int directSmsErrorTime;

        /// <summary>
        /// 固定定时审核时间
        /// </summary>
        private int fixSmsInterval;

        /// <summary>
        /// 固定定时审核延迟发送时间
        /// </summary>
        private int fixSmsErrorTime;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FixSendSmsList()
        {
            _items = new List<FixSendSms>();
            // GetParams must run here so that the four timing fields have values before any scan;
            // without it they would stay at zero.
            GetParams();
        }

        /// <summary>
        /// 增加短信
        /// </summary>
        /// <param name="fixSendSms"></param>
        public void Add(FixSendSms fixSendSms)
        {
            lock (_lockRoot)
            {
                _items.Add(fixSendSms);
            }
        }

        /// <summary>
        /// 移除短信
        /// </summary>
        /// <param name="index"></param>
        public void Remove(int index)
        {
            lock (_lockRoot)
            {
                // RemoveAt throws ArgumentOutOfRangeException for an index outside 0..Count-1, and
                // that includes the -1 that Index returns for an id it cannot find.
                _items.RemoveAt(index);
            }
        }

        /// <summary>
        /// 获取已经过期的短信信息
        /// </summary>
        public List<FixSendSms> GetOverTimeSend()
        {
            List<FixSendSms> list = new List<FixSendSms>();
            int k;
            lock (_lockRoot)
            foreach (FixSendSms fixSendSms in _items)
            {
                // Both branches below overwrite this starting value.
                k = 24;
                // Only IsFixed == 1 selects the fixed-schedule limit; any other value uses the
                // interval limit.
                if (fixSendSms.IsFixed == 1)
                {
                    k = fixSmsErrorTime;
                }
                else
                {
                    k = directSmsErrorTime;
                }
                // The limit counts in hours. With fixSmsErrorTime 24, a fixed item whose SendDate
                // is 25 hours old gives 25 > 24 and is returned; one exactly 24 hours old is not.
                if ((DateTime.Now - fixSendSms.SendDate).TotalHours > k)
                {
                    list.Add(fixSendSms);
                }
            }
            // The result is a separate list, so the caller can remove its items from this
            // collection while walking it.
            return list;
        }

        /// <summary>
        /// 获取即将发送的短信
        /// </summary>
        /// <returns></returns>
        public List<FixSendSms> GetNextSend()
        {
            List<FixSendSms> list = new List<FixSendSms>();
            lock (_lockRoot)
            foreach (FixSendSms fixSendSms in _items)
            {
                // An item is due once its NextSendDate is now or earlier.
                if (DateTime.Now >= fixSendSms.NextSendDate)
                {
                    list.Add(fixSendSms);
                }
            }
            return list;
        }

        /// <summary>
        /// 移动短信下次发送时间
        /// </summary>
        public void SetNextSendDate(FixSendSms fixSendSms)
        {
            // The minutes are added to the old NextSendDate, not to now. With fixSmsInterval 10,
            // 09:00 becomes 09:10; if that is still in the past, the next GetNextSend returns the
            // item again. This runs without _lockRoot.
            if (fixSendSms.IsFixed == 1)
            {//定时短信
                fixSendSms.NextSendDate = fixSendSms.NextSendDate.AddMinutes(fixSmsInterval);
            }
            else
            {//间隔提醒
                fixSendSms.NextSendDate = fixSendSms.NextSendDate.AddMinutes(directSmsInterval);
            }
        }

        /// <summary>
        /// 获取提醒时间参数
        /// </summary>
        public void GetParams()
        {
            BLL.Sms_Param bll=new BLL.Sms_Param();
            List<Model.Sms_Param> smsParams = bll.GetModelList("");
            Dictionary<string, Model.Sms_Param> dic = new Dictionary<string, Model.Sms_Param>();
            foreach (Model.Sms_Param item in smsParams)
            {
                // A duplicate ParaID makes Dictionary.Add throw, and nothing in this method
                // catches it, so the constructor fails.
                dic.Add(item.ParaID, item);
            }
            Model.Sms_Param model;
            int idata;
            // A key that is absent leaves the field at its default.
            directSmsInterval = 10;
            if (dic.ContainsKey("0201"))
            {//间断审核时间
                try
                {
                    model = dic["0201"];
                    // A null or non-numeric Value makes int.Parse throw, and the catch restores
                    // 10; zero or a negative number also falls back to 10. The other three keys
                    // follow the same pattern with their own defaults.
                    idata = int.Parse(model.Value);
                    if (!(idata > 0))
                    {
                        idata = 10;
                    }
                    directSmsInterval = idata;
                }
                catch (Exception)
                {
                    directSmsInterval = 10;
                }

            }
            // Limit in hours, default 24, used by GetOverTimeSend for items that are not fixed.
            directSmsErrorTime = 24;
            if (dic.ContainsKey("0202"))
            {//间断审核延迟发送时间
                try
                {
                    model = dic["0202"];
                    idata = int.Parse(model.Value);
                    if (!(idata > 0))
                    {
                        idata = 24;
                    }
                    directSmsErrorTime = idata;
                }
                catch (Exception)
                {
                    directSmsErrorTime = 24;
                }

            }
            // Interval in minutes, default 10, used by SetNextSendDate for fixed items.
            fixSmsInterval = 10;
            if (dic.ContainsKey("0204"))
            {//固定定时审核时间
                try
                {
                    model = dic["0204"];
                    idata = int.Parse(model.Value);
                    if (!(idata > 0))
                    {
                        idata = 10;
                    }
                    fixSmsInterval = idata;
                }
                catch (Exception)
                {
                    fixSmsInterval = 10;
                }

            }
            // Limit in hours, default 24, used by GetOverTimeSend for fixed items.
            fixSmsErrorTime = 24;
            if (dic.ContainsKey("0205"))
            {//固定定时审核延迟发送时间
                try
                {
                    model = dic["0205"];
                    idata = int.Parse(model.Value);
                    if (!(idata > 0))
                    {
                        idata = 24;
                    }
                    fixSmsErrorTime = idata;
                }
                catch (Exception)
                {
                    fixSmsErrorTime = 24;
                }

            }
        }
        #region 判断

        /// <summary>
        /// 是否已包含短信ID
        /// </summary>
        /// <param name="smsId"></param>
        /// <returns></returns>
        public bool Contains(long smsId)
        {
            lock (_lockRoot)
            foreach (FixSendSms fixSendSms in _items)
            {
                // Returns on the first match, and the lock is released as the method exits.
                if (fixSendSms.SmsId == smsId)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 短信ID所处的集合下标
        /// </summary>
        /// <param name="smsId"></param>
        /// <returns></returns>
        public int Index(long smsId)
        {
            lock (_lockRoot)
            for (int i = 0; i < _items.Count; i++)
            {
                if (_items[i].SmsId == smsId)
                    return i;
            }
            // -1 means no item has this SmsId; do not pass it to Remove.
            return -1;

        }

        #endregion
        #region FixMsgQueue成员
        /// <summary>
        /// 循环访问队列中的每条信息
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public FixSendSms this[int i]
        {
            // This reads the list without the lock and throws ArgumentOutOfRangeException for a
            // bad index.
            get { return _items[i]; }
        }
        #endregion
    }
}
