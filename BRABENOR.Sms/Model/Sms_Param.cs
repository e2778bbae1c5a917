/*
 * Serializable data holder for one SMS parameter record. Each of the ten properties just reads and
 * writes its own private string field with no checks, so every value, including the ids, Sort and
 * Limit, is kept as text and may be null.
 */
using System;
namespace BRABENOR.Sms.Model
{
	/// <summary>
	/// 实体类Sms_Param
	/// </summary>
	[Serializable]
	public class Sms_Param
	{
		public Sms_Param()
		{}
		#region Model
		/// <summary>
		/// The backing fields start null and are never converted or validated here, so
		/// numeric-looking values such as Sort and Limit remain plain strings until something else
		/// parses them.
		/// </summary>
		private string _paraid;
		private string _paraname;
		private string _showname;
		private string _parentid;
		private string _valuetype;
		private string _value;
		private string _component;
		private string _valuegroup;
		private string _sort;
		private string _limit;
		public string ParaID
		{
			set{ _paraid=value;}
			get{return _paraid;}
		}
		public string ParaName
		{
			set{ _paraname=value;}
			get{return _paraname;}
		}
		public string ShowName
		{
			set{ _showname=value;}
			get{return _showname;}
		}
		public string ParentID
		{
			set{ _parentid=value;}
			get{return _parentid;}
		}
		public string ValueType
		{
			set{ _valuetype=value;}
			get{return _valuetype;}
		}
		public string Value
		{
			set{ _value=value;}
			get{return _value;}
		}
		public string Component
		{
			set{ _component=value;}
			get{return _component;}
		}
		public string ValueGroup
		{
			set{ _valuegroup=value;}
			get{return _valuegroup;}
		}
		public string Sort
		{
			set{ _sort=value;}
			get{return _sort;}
		}
		public string Limit
		{
			set{ _limit=value;}
			get{return _limit;}
		}
		#endregion Model

	}
}
