/*
 * A serializable record of one sent message for one member: its own id, the id it is filed under,
 * the member id, the text, the send time and an int status. All are held in plain fields with no
 * checks.
 */
using System;
namespace BRABENOR.Sms.Model
{
	/// <summary>
	/// Sms_MemberSmsDetail:实体类
	/// 成员短信明细
	/// </summary>
	[Serializable]
	public class Sms_MemberSmsDetail
	{
		#region Model
		private long _membersmsdetailid;
		private long _membersmsid;
		private long _memberid;
		private string _sendcontent;
		/// <summary>
		/// Left unset, SendDate stays at default(DateTime), which is DateTime.MinValue.
		/// </summary>
		private DateTime _senddate;
		private int _status;
		#endregion Model

		#region Ctor
		public Sms_MemberSmsDetail() { }
		#endregion Ctor

		#region Properties
		public long MemberSmsDetailID
		{
			set { _membersmsdetailid = value; }
			get { return _membersmsdetailid; }
		}
		public long MemberSmsID
		{
			set { _membersmsid = value; }
			get { return _membersmsid; }
		}
		public long MemberID
		{
			set { _memberid = value; }
			get { return _memberid; }
		}
		public string SendContent
		{
			set { _sendcontent = value; }
			get { return _sendcontent; }
		}
		public DateTime SendDate
		{
			set { _senddate = value; }
			get { return _senddate; }
		}
		public int Status
		{
			set { _status = value; }
			get { return _status; }
		}
		#endregion Properties
	}
}
