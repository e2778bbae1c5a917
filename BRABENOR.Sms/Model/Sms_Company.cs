/*
 * A serializable record of an account's long id, login name, password and int status; each
 * property only reads or writes its own field, with no checks.
 */
using System;
namespace BRABENOR.Sms.Model
{
	/// <summary>
	/// Sms_Company:实体类
	/// 短信账号
	/// </summary>
	[Serializable]
	public class Sms_Company
	{
		#region Model
		private long _companyid;
		private string _loginname;
		private string _pwd;
		private int _status;
		#endregion Model

		#region Ctor
		/// <summary>
		/// A new instance starts with CompanyID and Status at 0 and both strings null until they
		/// are set.
		/// </summary>
		public Sms_Company() { }
		#endregion Ctor

		#region Properties
		public long CompanyID
		{
			set { _companyid = value; }
			get { return _companyid; }
		}
		public string LoginName
		{
			set { _loginname = value; }
			get { return _loginname; }
		}
		public string PWD
		{
			set { _pwd = value; }
			get { return _pwd; }
		}
		public int Status
		{
			set { _status = value; }
			get { return _status; }
		}
		#endregion Properties
	}
}
