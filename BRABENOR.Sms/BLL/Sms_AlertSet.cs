/*
 * Business layer for alert settings. Each call is handed to one data-access object held in a
 * field, and the only step added is turning a query's DataSet into typed models. GetModelList runs
 * the data layer's query and passes its first table to DataTableToList, which reads nine named
 * columns from each row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BRABENOR.Sms.Model;
namespace BRABENOR.Sms.BLL
{
	/// <summary>
	/// Sms_AlertSet
	/// </summary>
	public class Sms_AlertSet
	{
		/// <summary>
		/// One data-access instance is created with each business object, and every method below
		/// delegates to it, so results and failures are those of the data layer.
		/// </summary>
		private readonly BRABENOR.Sms.DAL.Sms_AlertSet dal=new BRABENOR.Sms.DAL.Sms_AlertSet();
		public Sms_AlertSet()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long Add(BRABENOR.Sms.Model.Sms_AlertSet model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(BRABENOR.Sms.Model.Sms_AlertSet model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(long AlertSetID)
		{
			return dal.Delete(AlertSetID);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public BRABENOR.Sms.Model.Sms_AlertSet GetModel(long AlertSetID)
		{
			return dal.GetModel(AlertSetID);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<BRABENOR.Sms.Model.Sms_AlertSet> GetModelList(string strWhere)
		{
			// strWhere goes to the data layer unchanged, and the first table of the result is the
			// row source.
			DataSet ds = dal.GetList(strWhere);
			return DataTableToList(ds.Tables[0]);
		}

		/// <summary>
		/// 将DataTable转化为List
		/// </summary>
		public List<BRABENOR.Sms.Model.Sms_AlertSet> DataTableToList(DataTable dt)
		{
			// An empty table gives an empty list, never null.
			List<BRABENOR.Sms.Model.Sms_AlertSet> modelList = new List<BRABENOR.Sms.Model.Sms_AlertSet>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BRABENOR.Sms.Model.Sms_AlertSet model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BRABENOR.Sms.Model.Sms_AlertSet();
					// A NULL column reads as DBNull, whose text is empty, so the field keeps
					// whatever the new model holds. For example, a row with no TemplateID leaves
					// TemplateID untouched. Text that is not a number makes Parse throw. Every
					// column named here must exist in the table, or the row indexer throws.
					if(dt.Rows[n]["AlertSetID"]!=null && dt.Rows[n]["AlertSetID"].ToString()!="")
					{
						model.AlertSetID=long.Parse(dt.Rows[n]["AlertSetID"].ToString());
					}
					if(dt.Rows[n]["AlertType"]!=null && dt.Rows[n]["AlertType"].ToString()!="")
					{
						model.AlertType=int.Parse(dt.Rows[n]["AlertType"].ToString());
					}
					if(dt.Rows[n]["AheadOfTime"]!=null && dt.Rows[n]["AheadOfTime"].ToString()!="")
					{
						model.AheadOfTime=int.Parse(dt.Rows[n]["AheadOfTime"].ToString());
					}
					if(dt.Rows[n]["AlertTime"]!=null && dt.Rows[n]["AlertTime"].ToString()!="")
					{
						model.AlertTime=DateTime.Parse(dt.Rows[n]["AlertTime"].ToString());
					}
					if(dt.Rows[n]["TemplateID"]!=null && dt.Rows[n]["TemplateID"].ToString()!="")
					{
						model.TemplateID=long.Parse(dt.Rows[n]["TemplateID"].ToString());
					}
					if(dt.Rows[n]["Status"]!=null && dt.Rows[n]["Status"].ToString()!="")
					{
						model.Status=int.Parse(dt.Rows[n]["Status"].ToString());
					}
					if(dt.Rows[n]["ClientID"]!=null && dt.Rows[n]["ClientID"].ToString()!="")
					{
						model.ClientID=long.Parse(dt.Rows[n]["ClientID"].ToString());
					}
					if(dt.Rows[n]["OperatorID"]!=null && dt.Rows[n]["OperatorID"].ToString()!="")
					{
						model.OperatorID=long.Parse(dt.Rows[n]["OperatorID"].ToString());
					}
					if(dt.Rows[n]["BranchID"]!=null && dt.Rows[n]["BranchID"].ToString()!="")
					{
						model.BranchID=long.Parse(dt.Rows[n]["BranchID"].ToString());
					}
					modelList.Add(model);
				}
			}
			return modelList;
		}

		#endregion  BasicMethod
	}
}
