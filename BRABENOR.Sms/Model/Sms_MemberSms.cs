/*
 * Carries one member SMS record as a serializable data object whose public properties each read
 * and write one private field with no checks. A fresh instance has zero for every numeric id and
 * SmsType, null TemplateName and Template, and DateTime.MinValue for OpDate until the caller sets
 * them.
 */
using System;

namespace BRABENOR.Sms.Model
{
	/// <summary>
	/// Sms_MemberSms:实体类
	/// 成员短信记录
	/// </summary>
	[Serializable]
	public class Sms_MemberSms
	{
		#region Model
		private long _membersmsid;
		private int _smstype;
		private long _templateid;
		/// <summary>
		/// TemplateName and Template are stored separately from TemplateID, and nothing here keeps
		/// the three consistent with each other.
		/// </summary>
		private string _templatename;
		private string _template;
		private long _operatorid;
		private long _branchid;
		private long _clientid;
		private DateTime _opdate;
		#endregion Model

		#region Ctor
		public Sms_MemberSms() { }
		#endregion Ctor

		#region Properties
		public long MemberSmsID
		{
			set { _membersmsid = value; }
			get { return _membersmsid; }
		}
		public int SmsType
		{
			set { _smstype = value; }
			get { return _smstype; }
		}
		public long TemplateID
		{
			set { _templateid = value; }
			get { return _templateid; }
		}
		public string TemplateName
		{
			set { _templatename = value; }
			get { return _templatename; }
		}
		public string Template
		{
			set { _template = value; }
			get { return _template; }
		}
		public long OperatorID
		{
			set { _operatorid = value; }
			get { return _operatorid; }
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
		public DateTime OpDate
		{
			set { _opdate = value; }
			get { return _opdate; }
		}
		#endregion Properties
	}
}
