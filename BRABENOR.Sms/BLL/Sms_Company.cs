/*
 * Business layer for SMS accounts that offers only an update and a single-record read, both passed
 * straight to a data-access instance created with the object.
 */
using System;
using BRABENOR.Sms.Model;
namespace BRABENOR.Sms.BLL
{
	/// <summary>
	/// Sms_Company 短信账号
	/// </summary>
	public class Sms_Company
	{
		private readonly BRABENOR.Sms.DAL.Sms_Company dal=new BRABENOR.Sms.DAL.Sms_Company();
		public Sms_Company()
		{}
		#region  BasicMethod

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(BRABENOR.Sms.Model.Sms_Company model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public BRABENOR.Sms.Model.Sms_Company GetModel(long CompanyID)
		{
			return dal.GetModel(CompanyID);
		}

		#endregion  BasicMethod
	}
}
