/*
 * Gathers the recipients of one SMS send together with the Sms_MemberSms record for that send. Add
 * keeps one entry per MemberId, the two Contains methods search the list one item at a time, and
 * GetMobiles and GetMemberNames turn the list into strings in insertion order. Count and the
 * indexer allow walking it by position. No member locks, so one instance is not guarded against
 * use from several threads.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace BRABENOR.Sms.Model
{
    /// <summary>
    /// 获取发送对象集合
    /// </summary>
    [Serializable]
    public class SendMemberManage
    {
        /// <summary>
        /// Keeps insertion order, which sets the order of the mobiles and names in the output
        /// strings.
        /// </summary>
        private List<SendMember> _items;
        private Sms_MemberSms _MemberSms;
        /// <summary>
        /// 发送模式
        /// </summary>
        public Sms_MemberSms MemberSms
        {
            get { return _MemberSms; }
            set { _MemberSms = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public SendMemberManage()
        {
            _items = new List<SendMember>();
            // A fresh Sms_MemberSms is made here, so MemberSms is not null unless the setter is
            // given null.
            _MemberSms = new Sms_MemberSms();
        }

        /// <summary>
        /// 增加针对对象
        /// </summary>
        /// <param name="sendMember"></param>
        public void Add(SendMember sendMember)
        {
            // A second entry with the same MemberId is dropped without notice and the first one
            // stays. Two members sharing one mobile are both kept, because the mobile is not
            // checked here.
            if (!ContainsById(sendMember.MemberId))
                _items.Add(sendMember);
        }

        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            _items.Clear();
        }

        /// <summary>
        /// 数量
        /// </summary>
        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// 判断指定id的发送对象是否已存在
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool ContainsById(long id)
        {
            foreach (SendMember sendMember in _items)
            {
                if (sendMember.MemberId == id)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 判断指定手机号的发送对象是否已存在
        /// </summary>
        /// <param name="mobile"></param>
        /// <returns></returns>
        public bool ContainsByMobile(string mobile)
        {
            foreach (SendMember sendMember in _items)
            {
                if (sendMember.Mobile == mobile)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 按照指定分割符获取手机号
        /// </summary>
        public string GetMobiles()
        {
            // Each mobile goes to LinkManManager in list order, and that class builds the returned
            // string.
            LinkManManager linkManManager = new LinkManManager();
            foreach (SendMember sendMember in _items)
            {
                linkManManager.Append(sendMember.Mobile);
            }
            return linkManManager.GetLinkMans();
        }

        /// <summary>
        /// 获取接受短信会员，按照类似，A,B,C格式返回
        /// </summary>
        /// <returns></returns>
        public string GetMemberNames()
        {
            StringBuilder sb = new StringBuilder();
            foreach (SendMember sendMember in _items)
            {
                // Every name gets a leading comma, and the first one is removed below: "A","B"
                // gives ",A,B" and then "A,B". An empty list returns "".
                sb.Append("," + sendMember.MemberName);
            }
            if (sb.Length > 0)
            {
                return sb.ToString().Substring(1);
            }
            else
                return sb.ToString();

        }

        #region SendMember 成员
        /// <summary>
        /// Throws ArgumentOutOfRangeException for an index outside 0..Count-1.
        /// </summary>
        public SendMember this[int index]
        {
            get { return _items[index]; }
        }

        #endregion
    }
}
