/*
 * Business-layer wrapper for special SMS templates. Most methods forward directly to the single
 * data-access instance, so their results and failures are whatever that layer produces. Delete
 * adds a guard: it loads the template and refuses to remove one that Sms_AlertSet rows still
 * reference. GetModelList and DataTableToList turn query results into model objects, filling only
 * the columns whose cells hold a value.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using BRABENOR.Sms.Model;
using BRABENOR.Sms.DAL;
using log4net;
namespace BRABENOR.Sms.BLL
{
	/// <summary>
	/// Sms_SpecialTemplate
	/// </summary>
	public class Sms_SpecialTemplate
	{
		/// <summary>
		/// One data-access instance is created with each business object and reused by every call
		/// on it.
		/// </summary>
		private readonly BRABENOR.Sms.DAL.Sms_SpecialTemplate dal=new BRABENOR.Sms.DAL.Sms_SpecialTemplate();
		public Sms_SpecialTemplate()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(long TemplateID)
		{
			return dal.Exists(TemplateID);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long Add(BRABENOR.Sms.Model.Sms_SpecialTemplate model)
		{
			return dal.Add(model);
		}
        

        /// <summary>
        /// Returns the data layer's insert SQL text and parameters through the out arguments.
        /// </summary>
        public void Add(BRABENOR.Sms.Model.Sms_SpecialTemplate model, out string strSQL, out SqlParameter[] parameters)
        {
            dal.Add(model, out strSQL, out parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(BRABENOR.Sms.Model.Sms_SpecialTemplate model)
		{
			return dal.Update(model);
		}

        /// <summary>
        /// Returns the data layer's update SQL text and parameters through the out arguments.
        /// </summary>
        public void Update(BRABENOR.Sms.Model.Sms_SpecialTemplate model, out string strSQL, out SqlParameter[] parameters)
        {
            dal.Update(model, out strSQL, out parameters);
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(long TemplateID)
		{
            // An unknown id returns false before any alert lookup, so a missing template is not
            // treated as an error.
            BRABENOR.Sms.Model.Sms_SpecialTemplate model = this.GetModel(TemplateID);
            if (model == null)
                return false;

            // Any alert-setting row that names this template blocks deletion. In that case the
            // method throws instead of returning false, so callers must be ready to catch the
            // exception.
            string strSql = "select * from Sms_AlertSet where templateid=" + TemplateID;
            DataSet ds = BRABENOR.Sms.DAL.DbConfig.DbHelperSQL.Query(strSql);
            if (ds.Tables[0].Rows.Count > 0)
            {
                throw new Exception("该模板与提醒有关联，不能删除");

            }
			return dal.Delete(TemplateID);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string TemplateIDlist )
		{
			return dal.DeleteList(TemplateIDlist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public BRABENOR.Sms.Model.Sms_SpecialTemplate GetModel(long TemplateID)
		{
			return dal.GetModel(TemplateID);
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
		public List<BRABENOR.Sms.Model.Sms_SpecialTemplate> GetModelList(string strWhere)
		{
			// Uses the first table of the returned DataSet, which is assumed to hold the template
			// rows.
			DataSet ds = dal.GetList(strWhere);
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public List<BRABENOR.Sms.Model.Sms_SpecialTemplate> DataTableToList(DataTable dt)
		{
			List<BRABENOR.Sms.Model.Sms_SpecialTemplate> modelList = new List<BRABENOR.Sms.Model.Sms_SpecialTemplate>();
			int rowsCount = dt.Rows.Count; 
			// An empty table gives an empty list, never null.
			if (rowsCount > 0)
			{
				BRABENOR.Sms.Model.Sms_SpecialTemplate model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BRABENOR.Sms.Model.Sms_SpecialTemplate();
					// Numeric columns are parsed only when the cell's text is non-empty. A DBNull
					// cell converts to an empty string and leaves the model's default value, while
					// non-numeric text makes Parse throw.
					if(dt.Rows[n]["TemplateID"]!=null && dt.Rows[n]["TemplateID"].ToString()!="")
					{
						model.TemplateID=long.Parse(dt.Rows[n]["TemplateID"].ToString());
					}
					if (dt.Rows[n]["SmsType"]!=null && dt.Rows[n]["SmsType"].ToString() != "")
					{
						model.SmsType = int.Parse(dt.Rows[n]["SmsType"].ToString());
					}
					if (dt.Rows[n]["Mode"]!=null && dt.Rows[n]["Mode"].ToString() != "")
					{
						model.Mode = int.Parse(dt.Rows[n]["Mode"].ToString());
					}
					// String columns are checked only against null, so a DBNull cell becomes an
					// empty string rather than staying null.
					if(dt.Rows[n]["Name"]!=null)
					{
						model.Name=dt.Rows[n]["Name"].ToString();
					}
					if(dt.Rows[n]["TemplateContent"]!=null)
					{
						model.TemplateContent=dt.Rows[n]["TemplateContent"].ToString();
					}
					if(dt.Rows[n]["FileName"]!=null)
					{
						model.FileName=dt.Rows[n]["FileName"].ToString();
					}
					if(dt.Rows[n]["Remark"]!=null)
					{
						model.Remark=dt.Rows[n]["Remark"].ToString();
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
			// An empty filter asks the data layer for every template row.
			return GetList("");
		}

		#endregion  BasicMethod
	}
}
