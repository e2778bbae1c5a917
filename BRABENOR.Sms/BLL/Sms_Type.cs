/*
 * Forwards every basic operation for SMS type records to a data-access object of the same name,
 * held in one field and reused by each call. GetList and GetModelList pass a caller-built filter
 * string straight to that object. GetModelList then turns the first table of the returned DataSet
 * into model objects through DataTableToList. The Add and Update overloads with out parameters
 * hand back the statement text and SqlParameter array that the data-access object produces, so a
 * caller can run them itself, for example inside its own transaction.
 */
using System.Data;
using System.Collections.Generic;
using BRABENOR.Sms.Model;
using System.Data.SqlClient;
namespace BRABENOR.Sms.BLL
{
    /// <summary>
    /// sms类型
	/// </summary>
	public class Sms_Type
	{
		/// <summary>
		/// One data-access instance is created per business object and shared by all its methods.
		/// </summary>
		private readonly BRABENOR.Sms.DAL.Sms_Type dal=new BRABENOR.Sms.DAL.Sms_Type();
		public Sms_Type()
		{}
		#region  BasicMethod
        /// <summary>
        /// 获取最大ID值
        /// </summary>
        /// <returns></returns>
		public int GetMaxId()
		{
			return dal.GetMaxId();
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int TypeID,string TypeName)
		{
			return dal.Exists(TypeID,TypeName);
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(BRABENOR.Sms.Model.Sms_Type model)
        {
            dal.Add(model);
        }

        /// <summary>
        /// 增加一条数据（仅仅返回binlog）
        /// </summary>
        public void Add(BRABENOR.Sms.Model.Sms_Type model, out string strSQL, out SqlParameter[] parameters)
        {
            dal.Add(model, out strSQL, out parameters);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(BRABENOR.Sms.Model.Sms_Type model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据(仅仅返回binlog）
        /// </summary>
        public void Update(BRABENOR.Sms.Model.Sms_Type model, out string strSQL, out SqlParameter[] parameters)
        {
            dal.Update(model, out strSQL, out parameters);   //更新操作
        }

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int TypeID,string TypeName)
		{
			
			return dal.Delete(TypeID,TypeName);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public BRABENOR.Sms.Model.Sms_Type GetModel(int TypeID,string TypeName)
		{
			return dal.GetModel(TypeID,TypeName);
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
		public List<BRABENOR.Sms.Model.Sms_Type> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// Only the first table of the DataSet is read; any further tables are ignored.
			return DataTableToList(ds.Tables[0]);
		}
		#endregion  BasicMethod
		#region  ExtensionMethod

        /// <summary>
        /// Builds one model per row, in row order. An empty table gives an empty list, never null.
        /// A missing column throws, because the row indexer rejects unknown names.
        /// </summary>
        public List<BRABENOR.Sms.Model.Sms_Type> DataTableToList(DataTable dt)
        {
            List<BRABENOR.Sms.Model.Sms_Type> modelList = new List<BRABENOR.Sms.Model.Sms_Type>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                BRABENOR.Sms.Model.Sms_Type model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new BRABENOR.Sms.Model.Sms_Type();
                    // A database NULL comes back as DBNull, whose ToString is empty, so the
                    // integer is parsed only when text is present. For example, TypeID "3" with
                    // Mode NULL gives TypeID 3 and leaves Mode at the model's default.
                    if (dt.Rows[n]["TypeID"] != null && dt.Rows[n]["TypeID"].ToString() != "")
                    {
                        model.TypeID = int.Parse(dt.Rows[n]["TypeID"].ToString());
                    }
                    // The null test passes for DBNull, so a NULL string column becomes an empty
                    // string rather than null.
                    if (dt.Rows[n]["TypeName"] != null)
                    {
                        model.TypeName = dt.Rows[n]["TypeName"].ToString();
                    }
                    if (dt.Rows[n]["TypeShowName"] != null)
                    {
                        model.TypeShowName = dt.Rows[n]["TypeShowName"].ToString();
                    }
                    if (dt.Rows[n]["FileName"] != null)
                    {
                        model.FileName = dt.Rows[n]["FileName"].ToString();
                    }
                    if (dt.Rows[n]["Mode"] != null && dt.Rows[n]["Mode"].ToString() != "")
                    {
                        model.Mode = int.Parse(dt.Rows[n]["Mode"].ToString());
                    }
                    modelList.Add(model);
                }
            }
            return modelList;
        }
        /// <summary>
        /// 获取短信类型
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllList()
        {
            // Passes an empty filter string to the one-argument GetList.
            return GetList("");
        }


		#endregion  ExtensionMethod
	}

}
