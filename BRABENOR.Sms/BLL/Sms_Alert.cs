/*
 * Business-layer wrapper for alert records that hands every call to one data-layer instance of the
 * same name. Keyed reads and writes pass straight through. GetModelList is the only place with its
 * own logic: it asks the data layer for a DataSet and turns the first table into Model.Sms_Alert
 * objects through DataTableToList.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BRABENOR.Sms.Model;
namespace BRABENOR.Sms.BLL
{
	/// <summary>
	/// 业务逻辑类Sms_Alert 的摘要说明。
	/// </summary>
	public class Sms_Alert
	{
		/// <summary>
		/// Created with each instance and used by all of its methods.
		/// </summary>
		private readonly BRABENOR.Sms.DAL.Sms_Alert dal=new BRABENOR.Sms.DAL.Sms_Alert();
		public Sms_Alert()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(long alertSetID,DateTime opDate)
		{
			return dal.Exists(alertSetID,opDate);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long  Add(BRABENOR.Sms.Model.Sms_Alert model)
		{
			return dal.Add(model);
		}
        /// <summary>
        /// Takes no result value and instead returns, through strSQL and parameters, the SQL text
        /// and parameters the data layer builds for this model.
        /// </summary>
        public void Add(BRABENOR.Sms.Model.Sms_Alert model, out string strSQL, out System.Data.SqlClient.SqlParameter[] parameters)
        {
            dal.Add(model, out strSQL, out parameters);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(BRABENOR.Sms.Model.Sms_Alert model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// Works like the out-parameter Add overload, but for an update.
        /// </summary>
        public void Update(BRABENOR.Sms.Model.Sms_Alert model, out string strSQL, out System.Data.SqlClient.SqlParameter[] parameters)
        {
            dal.Update(model, out strSQL, out parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(long AlertID)
        {
            return dal.Delete(AlertID);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string AlertIDlist)
		{
			return dal.DeleteList(AlertIDlist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public BRABENOR.Sms.Model.Sms_Alert GetModel(long AlertID)
		{
			
			return dal.GetModel(AlertID);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			return dal.GetList(Top,strWhere,filedOrder);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<BRABENOR.Sms.Model.Sms_Alert> GetModelList(string strWhere)
		{
            DataSet ds = dal.GetList(strWhere);
			// Only the first table of the DataSet is converted, so a DataSet with no tables throws
			// here.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 将DataTable转化为List
		/// </summary>
		public List<BRABENOR.Sms.Model.Sms_Alert> DataTableToList(DataTable dt)
		{
			List<BRABENOR.Sms.Model.Sms_Alert> modelList = new List<BRABENOR.Sms.Model.Sms_Alert>();
			int rowsCount = dt.Rows.Count;
			// An empty table yields an empty list, never null.
			if (rowsCount > 0)
			{
				BRABENOR.Sms.Model.Sms_Alert model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BRABENOR.Sms.Model.Sms_Alert();
					// A DBNull cell prints as "", so it is skipped and the property keeps its
					// default. A missing column makes the indexer throw, and text that is not a
					// number makes long.Parse throw.
					if (dt.Rows[n]["AlertID"] != null && dt.Rows[n]["AlertID"].ToString() != "")
					{
						model.AlertID = long.Parse(dt.Rows[n]["AlertID"].ToString());
					}
					if (dt.Rows[n]["AlertSetID"] != null && dt.Rows[n]["AlertSetID"].ToString() != "")
					{
						model.AlertSetID = long.Parse(dt.Rows[n]["AlertSetID"].ToString());
					}
					if (dt.Rows[n]["OpDate"] != null && dt.Rows[n]["OpDate"].ToString() != "")
					{
						// DateTime.Parse reads the text with the current culture, so the date
						// format depends on the machine's settings.
						model.OpDate = DateTime.Parse(dt.Rows[n]["OpDate"].ToString());
					}
					if (dt.Rows[n]["OpTime"] != null && dt.Rows[n]["OpTime"].ToString() != "")
					{
						model.OpTime = DateTime.Parse(dt.Rows[n]["OpTime"].ToString());
					}
					modelList.Add(model);
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			// Passes an empty filter, so the result is whatever the data layer returns when given
			// no condition.
			return GetList("");
		}

		#endregion  BasicMethod
	}
}
