/*
 * A serializable record of a template: a long id, an int message type and an int mode, and strings
 * for name, text, file name and remark. The properties only store what they are given, so no
 * combination of type, mode, text or file name is checked or required.
 */
using System;
namespace BRABENOR.Sms.Model
{
	/// <summary>
	/// Sms_SpecialTemplate:实体类
	/// 特殊短信模板
	/// </summary>
	[Serializable]
	public class Sms_SpecialTemplate
	{
		#region Model
		private long _templateid;
		private int _smstype;
		private int _mode;
		private string _name;
		private string _templatecontent;
		private string _filename;
		private string _remark;
		#endregion Model

		#region Ctor
		/// <summary>
		/// Every string field starts as null.
		/// </summary>
		public Sms_SpecialTemplate() { }
		#endregion Ctor

		#region Properties
		public long TemplateID
		{
			set { _templateid = value; }
			get { return _templateid; }
		}
		public int SmsType
		{
			set { _smstype = value; }
			get { return _smstype; }
		}
		public int Mode
		{
			set { _mode = value; }
			get { return _mode; }
		}
		public string Name
		{
			set { _name = value; }
			get { return _name; }
		}
		public string TemplateContent
		{
			set { _templatecontent = value; }
			get { return _templatecontent; }
		}
		public string FileName
		{
			set { _filename = value; }
			get { return _filename; }
		}
		public string Remark
		{
			set { _remark = value; }
			get { return _remark; }
		}
		#endregion Properties
	}
}
