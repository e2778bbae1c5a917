/*
 * A serializable record of a message type: an int id, two name strings, a file name and an int
 * mode, each kept in its own field and returned unchanged.
 */
using System;
namespace BRABENOR.Sms.Model
{
	/// <summary>
	/// Sms_Type:实体类
	/// 短信类型
	/// </summary>
	[Serializable]
	public class Sms_Type
	{
		#region Model
		private int _typeid;
		private string _typename;
		private string _typeshowname;
		private string _filename;
		private int _mode;
		#endregion Model

		#region Ctor
		/// <summary>
		/// The int fields start at 0 and the strings at null, and nothing checks any value set
		/// later.
		/// </summary>
		public Sms_Type() { }
		#endregion Ctor

		#region Properties
		public int TypeID
		{
			set { _typeid = value; }
			get { return _typeid; }
		}
		public string TypeName
		{
			set { _typename = value; }
			get { return _typename; }
		}
		public string TypeShowName
		{
			set { _typeshowname = value; }
			get { return _typeshowname; }
		}
		public string FileName
		{
			set { _filename = value; }
			get { return _filename; }
		}
		public int Mode
		{
			set { _mode = value; }
			get { return _mode; }
		}
		#endregion Properties
	}
}
