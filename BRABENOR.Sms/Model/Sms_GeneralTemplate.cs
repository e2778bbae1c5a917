/*
 * A serializable record that pairs a long template id and an int type with a message string; the
 * properties only read and write their fields, so any type value or a null Msg is kept as given.
 */
using System;
namespace BRABENOR.Sms.Model
{
	/// <summary>
	/// Sms_GeneralTemplate:实体类
	/// 通用短信模板
	/// </summary>
	[Serializable]
	public class Sms_GeneralTemplate
	{
		#region Model
		private long _templateid;
		private int _type;
		private string _msg;
		#endregion Model

		#region Ctor
		public Sms_GeneralTemplate() { }
		#endregion Ctor

		#region Properties
		public long TemplateID
		{
			set { _templateid = value; }
			get { return _templateid; }
		}
		public int Type
		{
			set { _type = value; }
			get { return _type; }
		}
		public string Msg
		{
			set { _msg = value; }
			get { return _msg; }
		}
		#endregion Properties
	}
}
