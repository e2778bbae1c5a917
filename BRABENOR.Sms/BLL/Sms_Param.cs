/*
 * Exposes create, read, update, delete and list operations for SMS parameter records by forwarding
 * each call to one data-access object held per instance. The only logic of its own is in
 * DataTableToList, which turns the first table of a query result into models by reading ten named
 * columns of each row as strings. GetModelList feeds the data-access GetList result into
 * DataTableToList.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using BRABENOR.Sms.Model;
using BRABENOR.Member.Utility;

namespace BRABENOR.Sms.BLL
{
	/// <summary>
	/// Sms_Param
	/// </summary>
	public class Sms_Param
	{
		/// <summary>
		/// Created with each instance and never replaced, so every method of one instance goes
		/// through the same data-access object.
		/// </summary>
		private readonly BRABENOR.Sms.DAL.Sms_Param dal=new BRABENOR.Sms.DAL.Sms_Param();
		public Sms_Param()
		{}
        #region  ExtensionMethod

        public bool Exists(string ParaID)
		{
			return dal.Exists(ParaID);
		}

		public void Add(BRABENOR.Sms.Model.Sms_Param model)
		{
			dal.Add(model);
		}
        /// <summary>
        /// Passes strSQL and parameters straight through from the data-access Add, so the caller
        /// receives whatever that method assigns; the Update overload below does the same.
        /// </summary>
        public void Add(BRABENOR.Sms.Model.Sms_Param model, out string strSQL, out SqlParameter[] parameters)
        {
            dal.Add(model, out strSQL, out parameters);
        }

        public bool Update(BRABENOR.Sms.Model.Sms_Param model)
		{
			return dal.Update(model);
		}
        public void Update(BRABENOR.Sms.Model.Sms_Param model, out string strSQL, out SqlParameter[] parameters)
        {
            dal.Update(model, out strSQL, out parameters);
        }
        public bool Delete(string ParaID)
		{
			return dal.Delete(ParaID);
		}

		public BRABENOR.Sms.Model.Sms_Param GetModel(string ParaID)
		{
			return dal.GetModel(ParaID);
		}

		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			return dal.GetList(Top,strWhere,filedOrder);
		}

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<BRABENOR.Sms.Model.Sms_Param> GetModelList(string strWhere)
        {
            // Only the first table of the returned DataSet is read; a DataSet with no tables makes
            // Tables[0] throw.
            DataSet ds = dal.GetList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<BRABENOR.Sms.Model.Sms_Param> DataTableToList(DataTable dt)
        {
            // An empty table yields an empty list, never null, because the list is created before
            // the row count is checked.
            List<BRABENOR.Sms.Model.Sms_Param> modelList = new List<BRABENOR.Sms.Model.Sms_Param>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BRABENOR.Sms.Model.Sms_Param model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BRABENOR.Sms.Model.Sms_Param();
                    // A database NULL arrives as DBNull.Value, which is not null, so it passes
                    // this check and ToString turns it into an empty string; a NULL Limit, for
                    // example, gives Limit = "". A column absent from the table makes the indexer
                    // throw.
                    if (dt.Rows[n]["ParaID"] != null)
                    {
                        model.ParaID = dt.Rows[n]["ParaID"].ToString();
                    }
                    if (dt.Rows[n]["ParaName"] != null)
                    {
                        model.ParaName = dt.Rows[n]["ParaName"].ToString();
                    }
                    if (dt.Rows[n]["ShowName"] != null)
                    {
                        model.ShowName = dt.Rows[n]["ShowName"].ToString();
                    }
                    if (dt.Rows[n]["ParentID"] != null)
                    {
                        model.ParentID = dt.Rows[n]["ParentID"].ToString();
                    }
                    if (dt.Rows[n]["ValueType"] != null)
                    {
                        model.ValueType = dt.Rows[n]["ValueType"].ToString();
                    }
                    if (dt.Rows[n]["Value"] != null)
                    {
                        model.Value = dt.Rows[n]["Value"].ToString();
                    }
                    if (dt.Rows[n]["Component"] != null)
                    {
                        model.Component = dt.Rows[n]["Component"].ToString();
                    }
                    if (dt.Rows[n]["ValueGroup"] != null)
                    {
                        model.ValueGroup = dt.Rows[n]["ValueGroup"].ToString();
                    }
                    if (dt.Rows[n]["Sort"] != null)
                    {
                        model.Sort = dt.Rows[n]["Sort"].ToString();
                    }
                    if (dt.Rows[n]["Limit"] != null)
                    {
                        model.Limit = dt.Rows[n]["Limit"].ToString();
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
            // Forwards an empty filter string to the one-argument GetList; which rows come back
            // depends on how the data-access layer treats it.
            return GetList("");
        }

        #endregion  ExtensionMethod
	}
}
