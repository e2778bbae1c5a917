/*
 * Collects message recipients from a delimited string into an ordered list without duplicates,
 * then hands them out again as comma-joined strings. Entries arrive through the constructor,
 * AppendRange or Append, and every path goes through Append, which drops empty and repeated
 * values. GetLinkMans reads the list without changing it, and Pop removes from the front, so
 * repeated Pop calls yield consecutive batches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BRABENOR.Member.Utility;


namespace BRABENOR.Sms.Model
{
    /// <summary>
    /// 短信接收人处理类。
    /// </summary>
    public class LinkManManager
    {
        /// <summary>
        /// Keeps insertion order. Values are compared exactly, so " 123" and "123" count as
        /// different entries.
        /// </summary>
        private List<string> _linkMans;

        /// <summary>
        /// 初试话对象。
        /// </summary>
        public LinkManManager()
        {
            _linkMans = new List<string>();
        }

        /// <summary>
        /// 初始话对象（将接收人字段中的所有接收人放置在链表中。）
        /// </summary>
        /// <param name="recivers">这是接收人字段。</param>
        public LinkManManager(string recivers)
        {
            _linkMans = new List<string>();

            // The constructor splits on both ',' and ';'. A null argument throws when Split is
            // called.
            var reciverArr = recivers.Split(new char[2] { ',', ';' });
            foreach (var recive in reciverArr)
            {
                Append(recive);
            }
        }

        /// <summary>
        /// AppendRange splits only on ',', so a ';' stays inside an entry.
        /// </summary>
        public void AppendRange(string linkMans)
        {
            var linkManArr = linkMans.Split(new char[1] { ',' });
            foreach (var recive in linkManArr)
            {
                Append(recive);
            }
        }

        /// <summary>
        /// 插入一个号码。
        /// </summary>
        /// <param name="linkMan">号码。</param>
        public void Append(string linkMan)
        {
            if (string.IsNullOrEmpty(linkMan)) return;
            // Contains makes each Append a linear scan, and later duplicates are silently ignored.
            if (!_linkMans.Contains(linkMan)) _linkMans.Add(linkMan);
        }

        /// <summary>
        /// 获得号码列表32,343234,34543543,34543534
        /// </summary>
        /// <returns></returns>
        public string GetLinkMans()
        {
            var returnStr = new StringBuilder();
            foreach (var linkMan in _linkMans)
            {
                if (returnStr.Length != 0) returnStr.Append(",");
                returnStr.Append(linkMan);
            }
            return returnStr.ToString();
        }

        /// <summary>
        /// 返回当前号码的数量。
        /// </summary>
        public int Count
        {
            get
            {
                return _linkMans.Count;
            }
        }

        /// <summary>
        /// 弹出前 N个号码。
        /// </summary>
        /// <param name="count">N</param>
        /// <returns></returns>
        public string Pop(int count)
        {
            // A count larger than the list is clamped to the list size. For example, with [a,b,c],
            // Pop(2) returns "a,b" and leaves [c], and a following Pop(5) returns "c" and empties
            // the list. A negative count makes RemoveRange throw.
            var number = count;
            var returnStr = new StringBuilder();
            if (count > _linkMans.Count)
            {
                number = _linkMans.Count;
            }
            for (var i = 0; i < number; i++)
            {
                if (returnStr.Length != 0)
                {
                    returnStr.Append(",");
                }
                returnStr.Append(_linkMans[i]);
            }
            _linkMans.RemoveRange(0, number);
            return returnStr.ToString();
        }

        /// <summary>
        /// 检验错误的号码。
        /// </summary>
        /// <param name="mobiles">号码序列。32,343234,34543543,34543534</param>
        /// <returns>错误的号码。</returns>
        public string CheckErrMobiles(string mobiles)
        {
            var strErrorMobiles = new StringBuilder();
            // Works on the given string only and leaves the stored list unchanged. Empty pieces
            // produced by consecutive separators are passed to ValidateMobile as well.
            var mobileArr = mobiles.Split(new Char[2] { ',', ';' });
            foreach (string mobile in mobileArr)
            {
                if (!CommomFunction.ValidateMobile(mobile))
                {
                    if (strErrorMobiles.Length > 0)
                    {
                        strErrorMobiles.Append(',');
                    }
                    strErrorMobiles.Append(mobile);
                }
            }

            return strErrorMobiles.ToString();
        }

    }
}
