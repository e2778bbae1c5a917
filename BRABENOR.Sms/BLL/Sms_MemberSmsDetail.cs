/*
 * Business layer for per-member SMS detail records, built the same way: each method hands its
 * arguments to one private data-access object and returns its result unchanged. GetModelList runs
 * the filtered query and converts the first table with DataTableToList. That method maps each
 * row's ID, member, content, send date and status columns onto a new model object. GetAllList
 * reuses GetList with an empty filter.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using BRABENOR.Sms.Model;
namespace BRABENOR.Sms.BLL
{
	/// <summary>
	/// Sms_MemberSmsDetail
	/// </summary>
	public class Sms_MemberSmsDetail
	{
		/// <summary>
		/// One data-access instance per business object, shared by all methods.
		/// </summary>
		private readonly BRABENOR.Sms.DAL.Sms_MemberSmsDetail dal=new BRABENOR.Sms.DAL.Sms_MemberSmsDetail();
		public Sms_MemberSmsDetail()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(long MemberSmsDetailID)
		{
			return dal.Exists(MemberSmsDetailID);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long Add(BRABENOR.Sms.Model.Sms_MemberSmsDetail model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(BRABENOR.Sms.Model.Sms_MemberSmsDetail model,out string strSQL,out SqlParameter[] parameters)
		{
			 dal.Add(  model,out strSQL,out parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(BRABENOR.Sms.Model.Sms_MemberSmsDetail model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(BRABENOR.Sms.Model.Sms_MemberSmsDetail model, out string strSQL, out SqlParameter[] parameters)
		{
			dal.Update(model, out strSQL, out parameters);
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(long MemberSmsDetailID)
		{
			
			return dal.Delete(MemberSmsDetailID);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string MemberSmsDetailIDlist )
		{
			return dal.DeleteList(MemberSmsDetailIDlist );
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public BRABENOR.Sms.Model.Sms_MemberSmsDetail GetModel(long MemberSmsDetailID)
		{
			
			return dal.GetModel(MemberSmsDetailID);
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
		public List<BRABENOR.Sms.Model.Sms_MemberSmsDetail> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			// The data layer must return at least one table here, or indexing Tables[0] throws.
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 从DATATABLE获得数据列表
		/// </summary>
		public List<BRABENOR.Sms.Model.Sms_MemberSmsDetail> DataTableToList(DataTable dt)
		{
			List<BRABENOR.Sms.Model.Sms_MemberSmsDetail> modelList = new List<BRABENOR.Sms.Model.Sms_MemberSmsDetail>();
			// An empty table gives an empty list, never null.
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				BRABENOR.Sms.Model.Sms_MemberSmsDetail model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BRABENOR.Sms.Model.Sms_MemberSmsDetail();
					// A DBNull value's ToString is "", so the empty-string test skips NULL columns
					// and leaves the model's initial value. Example: a row with MemberSmsDetailID
					// 42, MemberSmsID NULL and Status 1 yields a model with ID 42 and Status 1,
					// with MemberSmsID untouched.
					if(dt.Rows[n]["MemberSmsDetailID"]!=null && dt.Rows[n]["MemberSmsDetailID"].ToString()!="")
					{
						model.MemberSmsDetailID=long.Parse(dt.Rows[n]["MemberSmsDetailID"].ToString());
					}
					if(dt.Rows[n]["MemberSmsID"]!=null && dt.Rows[n]["MemberSmsID"].ToString()!="")
					{
						model.MemberSmsID=long.Parse(dt.Rows[n]["MemberSmsID"].ToString());
					}
					if(dt.Rows[n]["MemberID"]!=null && dt.Rows[n]["MemberID"].ToString()!="")
					{
						model.MemberID=long.Parse(dt.Rows[n]["MemberID"].ToString());
					}
					// SendContent has no empty-string test, so a NULL value becomes "" instead of
					// staying unset.
					if(dt.Rows[n]["SendContent"]!=null)
					{
						model.SendContent=dt.Rows[n]["SendContent"].ToString();
					}
					if(dt.Rows[n]["SendDate"]!=null && dt.Rows[n]["SendDate"].ToString()!="")
					{
						// The date is turned into text and parsed back, both with the current
						// culture's default format. That format keeps the value to the second, so
						// fractional seconds are not carried over.
						model.SendDate=DateTime.Parse(dt.Rows[n]["SendDate"].ToString());
					}
					if(dt.Rows[n]["Status"]!=null && dt.Rows[n]["Status"].ToString()!="")
					{
						model.Status=int.Parse(dt.Rows[n]["Status"].ToString());
					}
					modelList.Add(model);
				}
			}
			// Rows keep the table's order; one model is added per row.
			return modelList;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetAllList()
		{
			return GetList("");
		}

		#endregion  BasicMethod
	}
}
