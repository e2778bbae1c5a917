/*
 * Business-layer wrapper for send-SMS records: each CRUD and query method forwards unchanged to
 * one data-access object held in a field, and the only logic of its own is turning a DataTable
 * into typed models. GetModelList and GetAllList both end in the data layer's GetList(string), so
 * any change to the rows returned there must keep the column names that DataTableToList reads. The
 * out-parameter overloads execute nothing; they hand back the SQL text and parameters from the
 * data layer for the caller to run.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BRABENOR.Sms.Model;
namespace BRABENOR.Sms.BLL
{
	/// <summary>
	/// Sms_SendSms
	/// </summary>
	public class Sms_SendSms
	{
		/// <summary>
		/// Created once per business object and never replaced; every method below reaches the
		/// database only through it.
		/// </summary>
		private readonly BRABENOR.Sms.DAL.Sms_SendSms dal=new BRABENOR.Sms.DAL.Sms_SendSms();
		public Sms_SendSms()
		{}
		#region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(long SmsID)
        {
            return dal.Exists(SmsID);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public long Add(BRABENOR.Sms.Model.Sms_SendSms model)
        {
            // Returns whatever id the data layer reports for the new row; no validation of the
            // model happens here.
            return dal.Add(model);
        }

        /// <summary>
        /// 从事务中增加一条数据
        /// </summary>
        public void Add(BRABENOR.Sms.Model.Sms_SendSms model, out string strSQL, out System.Data.SqlClient.SqlParameter[] parameters)
        {
            // Nothing is executed here: the out values come straight from the data layer, so the
            // caller decides when, and on which connection or transaction, they run.
            dal.Add(model, out strSQL, out parameters);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(BRABENOR.Sms.Model.Sms_SendSms model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(BRABENOR.Sms.Model.Sms_SendSms model, out string strSQL, out System.Data.SqlClient.SqlParameter[] parameters)
        {
            // As with the transactional Add, the statement is only built; the stored row is
            // unchanged until the caller executes strSQL with parameters.
            dal.Update(model, out strSQL, out parameters);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(long SmsID)
        {
            
            return dal.Delete(SmsID);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string SmsIDlist)
        {
            // The id list string is passed on untouched; any checking of its characters is up to
            // the data layer.
            return dal.DeleteList(SmsIDlist );
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public BRABENOR.Sms.Model.Sms_SendSms GetModel(long SmsID)
        {
            
            return dal.GetModel(SmsID);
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
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            // Top, filter and ordering text are handed to the data layer exactly as given.
            return dal.GetList(Top, strWhere, filedOrder);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<BRABENOR.Sms.Model.Sms_SendSms> GetModelList(string strWhere)
        {
            // Only the first table of the returned DataSet is mapped; any further result sets are
            // ignored.
            DataSet ds = dal.GetList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }
		/// <summary>
		/// Maps each row to a new model in row order. Columns are read by name, so the table must
		/// contain every column listed below or the DataRow indexer throws. A database NULL arrives
		/// as DBNull.Value, not null, and its ToString is empty, so the != "" tests leave numeric
		/// and date properties unset for NULL cells while string properties receive an empty
		/// string. A non-empty value that does not parse makes the whole call throw.
		/// </summary>
		public List<BRABENOR.Sms.Model.Sms_SendSms> DataTableToList(DataTable dt)
		{
			List<BRABENOR.Sms.Model.Sms_SendSms> modelList = new List<BRABENOR.Sms.Model.Sms_SendSms>();
			int rowsCount = dt.Rows.Count;
			// An empty table skips the loop and yields an empty list, never null.
			if (rowsCount > 0)
			{
				BRABENOR.Sms.Model.Sms_SendSms model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = new BRABENOR.Sms.Model.Sms_SendSms();
					if(dt.Rows[n]["SmsID"]!=null && dt.Rows[n]["SmsID"].ToString()!="")
					{
						// For example, a SmsID cell holding 42 becomes the string "42" and then
						// 42L.
						model.SmsID=long.Parse(dt.Rows[n]["SmsID"].ToString());
					}
					if(dt.Rows[n]["ComeFrom"]!=null && dt.Rows[n]["ComeFrom"].ToString()!="")
					{
						model.ComeFrom=int.Parse(dt.Rows[n]["ComeFrom"].ToString());
					}
					if(dt.Rows[n]["Receivers"]!=null)
					{
						model.Receivers=dt.Rows[n]["Receivers"].ToString();
					}
					if(dt.Rows[n]["ReceiverCount"]!=null && dt.Rows[n]["ReceiverCount"].ToString()!="")
					{
						model.ReceiverCount=int.Parse(dt.Rows[n]["ReceiverCount"].ToString());
					}
					if(dt.Rows[n]["SendDate"]!=null && dt.Rows[n]["SendDate"].ToString()!="")
					{
						// The DateTime cell is turned into text and parsed back under the current
						// culture; fractional seconds are lost, because the default text form
						// omits them.
						model.SendDate=DateTime.Parse(dt.Rows[n]["SendDate"].ToString());
					}
					if(dt.Rows[n]["SendCompanyID"]!=null && dt.Rows[n]["SendCompanyID"].ToString()!="")
					{
						model.SendCompanyID=long.Parse(dt.Rows[n]["SendCompanyID"].ToString());
					}
					if(dt.Rows[n]["SendContent"]!=null)
					{
						model.SendContent=dt.Rows[n]["SendContent"].ToString();
					}
					if(dt.Rows[n]["CountPerSim"]!=null && dt.Rows[n]["CountPerSim"].ToString()!="")
					{
						model.CountPerSim=int.Parse(dt.Rows[n]["CountPerSim"].ToString());
					}
					if(dt.Rows[n]["SendedCount"]!=null && dt.Rows[n]["SendedCount"].ToString()!="")
					{
						model.SendedCount=int.Parse(dt.Rows[n]["SendedCount"].ToString());
					}
					if(dt.Rows[n]["PayCount"]!=null && dt.Rows[n]["PayCount"].ToString()!="")
					{
						model.PayCount=int.Parse(dt.Rows[n]["PayCount"].ToString());
					}
					if(dt.Rows[n]["RealCount"]!=null && dt.Rows[n]["RealCount"].ToString()!="")
					{
						model.RealCount=int.Parse(dt.Rows[n]["RealCount"].ToString());
					}
					if(dt.Rows[n]["Status"]!=null && dt.Rows[n]["Status"].ToString()!="")
					{
						model.Status=int.Parse(dt.Rows[n]["Status"].ToString());
					}
					if(dt.Rows[n]["IsOver"]!=null && dt.Rows[n]["IsOver"].ToString()!="")
					{
						model.IsOver=int.Parse(dt.Rows[n]["IsOver"].ToString());
					}
					if(dt.Rows[n]["RrID"]!=null)
					{
						model.RrID=dt.Rows[n]["RrID"].ToString();
					}
					if(dt.Rows[n]["SuccessCount"]!=null && dt.Rows[n]["SuccessCount"].ToString()!="")
					{
						model.SuccessCount=int.Parse(dt.Rows[n]["SuccessCount"].ToString());
					}
					if(dt.Rows[n]["PayCount1"]!=null && dt.Rows[n]["PayCount1"].ToString()!="")
					{
						model.PayCount1=int.Parse(dt.Rows[n]["PayCount1"].ToString());
					}
					if(dt.Rows[n]["FailCount"]!=null && dt.Rows[n]["FailCount"].ToString()!="")
					{
						model.FailCount=int.Parse(dt.Rows[n]["FailCount"].ToString());
					}
					if(dt.Rows[n]["BlackWords"]!=null)
					{
						model.BlackWords=dt.Rows[n]["BlackWords"].ToString();
					}
					if(dt.Rows[n]["ErrorMobiles"]!=null)
					{
						model.ErrorMobiles=dt.Rows[n]["ErrorMobiles"].ToString();
					}
					if(dt.Rows[n]["BlackMobiles"]!=null)
					{
						model.BlackMobiles=dt.Rows[n]["BlackMobiles"].ToString();
					}
					if(dt.Rows[n]["ErrMsg"]!=null)
					{
						model.ErrMsg=dt.Rows[n]["ErrMsg"].ToString();
					}
					if(dt.Rows[n]["Remark"]!=null)
					{
						model.Remark=dt.Rows[n]["Remark"].ToString();
					}
					if(dt.Rows[n]["ts"]!=null && dt.Rows[n]["ts"].ToString()!="")
					{
						// Unlike the other columns, ts is handed to the helper as the raw cell
						// object, not as its text.
						model.ts=BRABENOR.Member.Utility.CommomFunction.GetTimestamp(dt.Rows[n]["ts"]);
					}
					if(dt.Rows[n]["BranchID"]!=null && dt.Rows[n]["BranchID"].ToString()!="")
					{
						model.BranchID=long.Parse(dt.Rows[n]["BranchID"].ToString());
					}
					if(dt.Rows[n]["ClientID"]!=null && dt.Rows[n]["ClientID"].ToString()!="")
					{
						model.ClientID=long.Parse(dt.Rows[n]["ClientID"].ToString());
					}
					if(dt.Rows[n]["OperatorID"]!=null && dt.Rows[n]["OperatorID"].ToString()!="")
					{
						model.OperatorID=long.Parse(dt.Rows[n]["OperatorID"].ToString());
					}
					if(dt.Rows[n]["Type"]!=null && dt.Rows[n]["Type"].ToString()!="")
					{
						model.Type=int.Parse(dt.Rows[n]["Type"].ToString());
					}
					if(dt.Rows[n]["IsFixedTime"]!=null && dt.Rows[n]["IsFixedTime"].ToString()!="")
					{
						model.IsFixedTime=int.Parse(dt.Rows[n]["IsFixedTime"].ToString());
					}
					if(dt.Rows[n]["FixedTime"]!=null && dt.Rows[n]["FixedTime"].ToString()!="")
					{
						model.FixedTime=DateTime.Parse(dt.Rows[n]["FixedTime"].ToString());
					}
					if(dt.Rows[n]["NextSendTime"]!=null && dt.Rows[n]["NextSendTime"].ToString()!="")
					{
						model.NextSendTime=DateTime.Parse(dt.Rows[n]["NextSendTime"].ToString());
					}
					if(dt.Rows[n]["SendTimes"]!=null && dt.Rows[n]["SendTimes"].ToString()!="")
					{
						model.SendTimes=int.Parse(dt.Rows[n]["SendTimes"].ToString());
					}
					if(dt.Rows[n]["ReturnCode"]!=null && dt.Rows[n]["ReturnCode"].ToString()!="")
					{
						model.ReturnCode=int.Parse(dt.Rows[n]["ReturnCode"].ToString());
					}
					if(dt.Rows[n]["FlowNum"]!=null)
					{
						model.FlowNum=dt.Rows[n]["FlowNum"].ToString();
					}
					// A new model is created for each row, so list entries never share state.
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
			// An empty filter means GetList(string) passes no condition text to the data layer.
			return GetList("");
		}

		#endregion  BasicMethod
	}
}
