using System;

namespace BRABENOR.Sms.Model
{
    /// <summary>
    /// 发送短信客户实体
    /// </summary>
    [Serializable]
    public class SendMember
    {
        /// <summary>
        /// 构造
        /// </summary>
        public SendMember()
        {
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="memberId">客户ID</param>
        /// <param name="memberName">客户姓名</param>
        /// <param name="mobile">手机号</param>
        public SendMember(long memberId, string memberName, string mobile)
        {
            _memberId = memberId;
            _memberName = memberName;
            _mobile = mobile;
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="memberId">客户ID</param>
        /// <param name="memberName">客户姓名</param>
        /// <param name="mobile">手机号</param>
        /// <param name="tag">用于扩展的实体</param>
        public SendMember(long memberId, string memberName, string mobile, object tag)
        {
            // Same as the three-argument constructor plus Tag; the other constructors leave Tag
            // null.
            _memberId = memberId;
            _memberName = memberName;
            _mobile = mobile;
            _tag = tag;
        }


        /// <summary>
        /// Stays 0 when the parameterless constructor is used and nothing is assigned.
        /// </summary>
        private long _memberId;
        /// <summary>
        /// 客户ID
        /// </summary>
        public long MemberId
        {
            set { _memberId = value; }
            get { return _memberId; }
        }

        private string _memberName;
        /// <summary>
        /// 客户姓名
        /// </summary>
        public string MemberName
        {
            set { _memberName = value; }
            get { return _memberName; }
        }

        private string _mobile;
        /// <summary>
        /// 手机号
        /// </summary>
        public string Mobile
        {
            set { _mobile = value; }
            get { return _mobile; }
        }
        
        /// <summary>
        /// Carried as-is with no type check. Because the class is [Serializable], serializing a
        /// SendMember also needs whatever is stored here to be serializable.
        /// </summary>
        private object _tag;
        /// <summary>
        /// 用于扩展的实体
        /// </summary>
        public object Tag
        {
            set { _tag = value; }
            get { return _tag; }
        }
    }
}
