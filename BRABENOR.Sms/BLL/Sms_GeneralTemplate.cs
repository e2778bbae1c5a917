/*
 * Business layer for general SMS template records. Every public method hands its arguments to one
 * private data-access object and returns that object's result unchanged, so behaviour and errors
 * come from the data layer. Logic of its own appears only in GetModelList and DataTableToList,
 * which turn the rows of a query result into model objects, and in GetAllList, which reuses
 * GetList with an empty filter. The Add and Update overloads with out parameters return, through
 * those parameters, whatever SQL text and parameter array the data layer builds.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BRABENOR.Sms.Model;
namespace BRABENOR.Sms.BLL
{
    /// <summary>
    /// Sms_GeneralTemplate
    /// </summary>
    public class Sms_GeneralTemplate
    {
        /// <summary>
        /// One data-access instance per business object, created with it and used by every method
        /// below.
        /// </summary>
        private readonly BRABENOR.Sms.DAL.Sms_GeneralTemplate dal=new BRABENOR.Sms.DAL.Sms_GeneralTemplate();
        public Sms_GeneralTemplate()
        { }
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
        public long Add(BRABENOR.Sms.Model.Sms_GeneralTemplate model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(BRABENOR.Sms.Model.Sms_GeneralTemplate model, out string strSQL, out SqlParameter[] parameters)
        {
            dal.Add(model, out strSQL, out parameters);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(BRABENOR.Sms.Model.Sms_GeneralTemplate model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(BRABENOR.Sms.Model.Sms_GeneralTemplate model, out string strSQL, out SqlParameter[] parameters)
        {
            dal.Update(model, out strSQL, out parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(long TemplateID)
        {
            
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
        public BRABENOR.Sms.Model.Sms_GeneralTemplate GetModel(long TemplateID)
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
        public List<BRABENOR.Sms.Model.Sms_GeneralTemplate> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            // Only the first table is read, so the data layer must return a DataSet holding at
            // least one table or the indexer throws.
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 从DATATABLE获得数据列表
        /// </summary>
        public List<BRABENOR.Sms.Model.Sms_GeneralTemplate> DataTableToList(DataTable dt)
        {
            // An empty table gives an empty list, never null.
            List<BRABENOR.Sms.Model.Sms_GeneralTemplate> modelList = new List<BRABENOR.Sms.Model.Sms_GeneralTemplate>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BRABENOR.Sms.Model.Sms_GeneralTemplate model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BRABENOR.Sms.Model.Sms_GeneralTemplate();
                    // Database NULLs arrive as DBNull, whose ToString is "", so the empty-string
                    // test is what skips them; the null test alone would not. A NULL TemplateID
                    // leaves the model's own initial value in place. Every named column must exist
                    // in dt, or the row indexer throws.
                    if (dt.Rows[n]["TemplateID"] != null && dt.Rows[n]["TemplateID"].ToString() != "")
                    {
                        model.TemplateID = long.Parse(dt.Rows[n]["TemplateID"].ToString());
                    }
                    if (dt.Rows[n]["Type"] != null && dt.Rows[n]["Type"].ToString() != "")
                    {
                        model.Type = int.Parse(dt.Rows[n]["Type"].ToString());
                    }
                    // Msg has no empty-string test, so a NULL Msg becomes "" instead of staying
                    // unset.
                    if (dt.Rows[n]["Msg"] != null)
                    {
                        model.Msg = dt.Rows[n]["Msg"].ToString();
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
            // Reuses GetList with an empty filter string instead of a separate query.
            return GetList("");
        }

        #endregion  BasicMethod
    }
}
