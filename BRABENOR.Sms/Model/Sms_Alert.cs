/*
 * Serializable data holder for one alert record, with two long IDs and two DateTime values. Each
 * is exposed through a plain get/set property with no checks, so DateTimes left unset stay at
 * DateTime.MinValue.
 */
using System;
namespace BRABENOR.Sms.Model
{
	/// <summary>
	/// Sms_Alert:实体类
	/// 短信提醒记录
	/// </summary>
	[Serializable]
	public class Sms_Alert
	{
		#region Model
		private long _alertid;
		private long _alertsetid;
		private DateTime _opdate;
		private DateTime _optime;
		#endregion Model

		#region Ctor
		public Sms_Alert() { }
		#endregion Ctor

		#region Properties
		public long AlertID
		{
			set { _alertid = value; }
			get { return _alertid; }
		}
		public long AlertSetID
		{
			set { _alertsetid = value; }
			get { return _alertsetid; }
		}
		public DateTime OpDate
		{
			set { _opdate = value; }
			get { return _opdate; }
		}
		public DateTime OpTime
		{
			set { _optime = value; }
			get { return _optime; }
		}
		#endregion Properties
	}
}
