/*
 * Holds the settings of one SMS alert as a serializable data object. Each private field backs one
 * public property with a plain get and set, and there is no validation or initialisation, so a new
 * instance has zero for every id and number and DateTime.MinValue for AlertTime.
 */
using System;
namespace BRABENOR.Sms.Model
{
	/// <summary>
	/// Sms_AlertSet:实体类
	/// 短信提醒设置
	/// </summary>
	[Serializable]
	public class Sms_AlertSet
	{
		#region Model
		private long _alertsetid;
		private int _alerttype;
		/// <summary>
		/// AheadOfTime is a plain int with no unit or range enforced here, so any value, including
		/// a negative one, is stored as given.
		/// </summary>
		private int _aheadoftime;
		private DateTime _alerttime;
		private long _templateid;
		private int _status;
		private long _clientid;
		private long _operatorid;
		private long _branchid;
		#endregion Model

		#region Ctor
		public Sms_AlertSet() { }
		#endregion Ctor

		#region Properties
		public long AlertSetID
		{
			set { _alertsetid = value; }
			get { return _alertsetid; }
		}
		public int AlertType
		{
			set { _alerttype = value; }
			get { return _alerttype; }
		}
		public int AheadOfTime
		{
			set { _aheadoftime = value; }
			get { return _aheadoftime; }
		}
		public DateTime AlertTime
		{
			set { _alerttime = value; }
			get { return _alerttime; }
		}
		public long TemplateID
		{
			set { _templateid = value; }
			get { return _templateid; }
		}
		public int Status
		{
			set { _status = value; }
			get { return _status; }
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
		public long BranchID
		{
			set { _branchid = value; }
			get { return _branchid; }
		}
		#endregion Properties
	}
}
