/*
 * Data access for the Sms_AlertSet table: each method builds T-SQL with a StringBuilder, binds
 * model fields to SqlParameters by array index, and runs it through the shared
 * DbConfig.DbHelperSQL, so DbConfig.SetConnectionString must have been called first. Single-row
 * methods key on AlertSetID. The Add and Update overloads with out parameters build the same
 * statements without executing them, so a caller can collect several and run them together.
 * GetModel maps one row to a model, while both GetList methods return raw DataSets and put the
 * caller's filter and order text directly into the query.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BRABENOR.Sms.Model;
using BRABENOR.Sms.DBUtility;
namespace BRABENOR.Sms.DAL
{
	/// <summary>
	/// 数据访问类:Sms_AlertSet
	/// </summary>
	public class Sms_AlertSet
	{
		public Sms_AlertSet()
        { }
		#region  BasicMethod
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(long AlertSetID)
		{
			// The query counts matching rows, with the key bound as a BigInt parameter; the helper
			// decides how that count becomes a bool.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Sms_AlertSet");
			strSql.Append(" where AlertSetID=@AlertSetID");
			SqlParameter[] parameters = {
					new SqlParameter("@AlertSetID", SqlDbType.BigInt)			};
			parameters[0].Value = AlertSetID;

            return DbConfig.DbHelperSQL.Exists(strSql.ToString(), parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long Add(BRABENOR.Sms.Model.Sms_AlertSet model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Sms_AlertSet(");
			strSql.Append("AlertType,AheadOfTime,AlertTime,TemplateID,Status,ClientID,OperatorID,BranchID)");
			strSql.Append(" values (");
			strSql.Append("@AlertType,@AheadOfTime,@AlertTime,@TemplateID,@Status,@ClientID,@OperatorID,@BranchID)");
			// Appending select @@IDENTITY in the same batch makes the scalar result the identity
			// value generated by the insert, so the new key comes back in one round trip.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@AlertType", SqlDbType.Int,4),
					new SqlParameter("@AheadOfTime", SqlDbType.Int,4),
					new SqlParameter("@AlertTime", SqlDbType.DateTime),
					new SqlParameter("@TemplateID", SqlDbType.BigInt,8),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@ClientID", SqlDbType.BigInt,8),
					new SqlParameter("@OperatorID", SqlDbType.BigInt,8),
					new SqlParameter("@BranchID", SqlDbType.BigInt,8)};
			// Values are assigned by position, so each index must match the order of the parameter
			// array declared above.
			parameters[0].Value = model.AlertType;
			parameters[1].Value = model.AheadOfTime;
			parameters[2].Value = model.AlertTime;
			parameters[3].Value = model.TemplateID;
			parameters[4].Value = model.Status;
			parameters[5].Value = model.ClientID;
			parameters[6].Value = model.OperatorID;
			parameters[7].Value = model.BranchID;

			object obj = DbConfig.DbHelperSQL.GetSingle(strSql.ToString(),parameters);
			// A missing scalar yields 0, which callers can treat as no new row; otherwise
			// Convert.ToInt64 turns the numeric identity, for example decimal 57, into 57L.
			if (obj == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt64(obj);
			}
		}
        /// <summary>
        /// 从事务中增加一条数据
        /// </summary>
        public void Add(BRABENOR.Sms.Model.Sms_AlertSet model, out string strSQL, out SqlParameter[] parameters)
        {
            // Same insert as the other Add but without select @@IDENTITY, so the caller gets no
            // new key back; the statement is only built, not run.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Sms_AlertSet(");
            strSql.Append("AlertType,AheadOfTime,AlertTime,TemplateID,Status,ClientID,OperatorID,BranchID)");
            strSql.Append(" values (");
            strSql.Append("@AlertType,@AheadOfTime,@AlertTime,@TemplateID,@Status,@ClientID,@OperatorID,@BranchID)");
            // A fresh parameter array is built on every call, so statements collected from several
            // calls do not share SqlParameter objects.
            SqlParameter[] tempparameters = {
					new SqlParameter("@AlertType", SqlDbType.Int,4),
					new SqlParameter("@AheadOfTime", SqlDbType.Int,4),
					new SqlParameter("@AlertTime", SqlDbType.DateTime),
					new SqlParameter("@TemplateID", SqlDbType.BigInt,8),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@ClientID", SqlDbType.BigInt,8),
					new SqlParameter("@OperatorID", SqlDbType.BigInt,8),
					new SqlParameter("@BranchID", SqlDbType.BigInt,8)};
            tempparameters[0].Value = model.AlertType;
            tempparameters[1].Value = model.AheadOfTime;
            tempparameters[2].Value = model.AlertTime;
            tempparameters[3].Value = model.TemplateID;
            tempparameters[4].Value = model.Status;
            tempparameters[5].Value = model.ClientID;
            tempparameters[6].Value = model.OperatorID;
            tempparameters[7].Value = model.BranchID;

            parameters = tempparameters;
            strSQL = strSql.ToString();
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(BRABENOR.Sms.Model.Sms_AlertSet model)
		{
			// Every column except the key is overwritten from the model, so properties left at
			// their defaults overwrite the stored values too.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Sms_AlertSet set ");
			strSql.Append("AlertType=@AlertType,");
			strSql.Append("AheadOfTime=@AheadOfTime,");
			strSql.Append("AlertTime=@AlertTime,");
			strSql.Append("TemplateID=@TemplateID,");
			strSql.Append("Status=@Status,");
			strSql.Append("ClientID=@ClientID,");
			strSql.Append("OperatorID=@OperatorID,");
			strSql.Append("BranchID=@BranchID");
			strSql.Append(" where AlertSetID=@AlertSetID");
			SqlParameter[] parameters = {
					new SqlParameter("@AlertType", SqlDbType.Int,4),
					new SqlParameter("@AheadOfTime", SqlDbType.Int,4),
					new SqlParameter("@AlertTime", SqlDbType.DateTime),
					new SqlParameter("@TemplateID", SqlDbType.BigInt,8),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@ClientID", SqlDbType.BigInt,8),
					new SqlParameter("@OperatorID", SqlDbType.BigInt,8),
					new SqlParameter("@BranchID", SqlDbType.BigInt,8),
					new SqlParameter("@AlertSetID", SqlDbType.BigInt,8)};
			parameters[0].Value = model.AlertType;
			parameters[1].Value = model.AheadOfTime;
			parameters[2].Value = model.AlertTime;
			parameters[3].Value = model.TemplateID;
			parameters[4].Value = model.Status;
			parameters[5].Value = model.ClientID;
			parameters[6].Value = model.OperatorID;
			parameters[7].Value = model.BranchID;
			parameters[8].Value = model.AlertSetID;

			int rows=DbConfig.DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// Zero affected rows, such as an AlertSetID that no longer exists, returns false
			// rather than throwing.
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(BRABENOR.Sms.Model.Sms_AlertSet model, out string strSQL, out SqlParameter[] parameters)
        {
            // Builds the same update and parameter list as Update(model) for the caller to execute
            // later; no row changes here.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Sms_AlertSet set ");
            strSql.Append("AlertType=@AlertType,");
            strSql.Append("AheadOfTime=@AheadOfTime,");
            strSql.Append("AlertTime=@AlertTime,");
            strSql.Append("TemplateID=@TemplateID,");
            strSql.Append("Status=@Status,");
            strSql.Append("ClientID=@ClientID,");
            strSql.Append("OperatorID=@OperatorID,");
            strSql.Append("BranchID=@BranchID");
            strSql.Append(" where AlertSetID=@AlertSetID");
            SqlParameter[] tempparameters = {
					new SqlParameter("@AlertType", SqlDbType.Int,4),
					new SqlParameter("@AheadOfTime", SqlDbType.Int,4),
					new SqlParameter("@AlertTime", SqlDbType.DateTime),
					new SqlParameter("@TemplateID", SqlDbType.BigInt,8),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@ClientID", SqlDbType.BigInt,8),
					new SqlParameter("@OperatorID", SqlDbType.BigInt,8),
					new SqlParameter("@BranchID", SqlDbType.BigInt,8),
					new SqlParameter("@AlertSetID", SqlDbType.BigInt,8)};
            tempparameters[0].Value = model.AlertType;
            tempparameters[1].Value = model.AheadOfTime;
            tempparameters[2].Value = model.AlertTime;
            tempparameters[3].Value = model.TemplateID;
            tempparameters[4].Value = model.Status;
            tempparameters[5].Value = model.ClientID;
            tempparameters[6].Value = model.OperatorID;
            tempparameters[7].Value = model.BranchID;
            tempparameters[8].Value = model.AlertSetID;

            parameters = tempparameters;
            strSQL = strSql.ToString();
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(long AlertSetID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Sms_AlertSet ");
			strSql.Append(" where AlertSetID=@AlertSetID");
			SqlParameter[] parameters = {
					new SqlParameter("@AlertSetID", SqlDbType.BigInt)			};
			parameters[0].Value = AlertSetID;

			// True only when at least one row was removed; deleting an absent id returns false.
			int rows=DbConfig.DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string AlertSetIDlist )
		{
			// The list must contain only digits, commas, spaces and minus signs; any other
			// character returns false before a query is built. For example, "3, 5,7" passes and
			// becomes where AlertSetID in (3, 5,7), while "3a" is rejected.
			if (AlertSetIDlist != null)
			{
				foreach (char c in AlertSetIDlist)
				{
					if (!char.IsDigit(c) && c != ',' && c != ' ' && c != '-')
						return false;
				}
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Sms_AlertSet ");
			// The ids are placed in the SQL text itself, since a single parameter cannot hold a
			// list of values for in ( ).
			strSql.Append(" where AlertSetID in ("+AlertSetIDlist + ")  ");
			int rows=DbConfig.DbHelperSQL.ExecuteSql(strSql.ToString());
			// A false result can mean either rejected input or no matching rows; the caller cannot
			// tell which.
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public BRABENOR.Sms.Model.Sms_AlertSet GetModel(long AlertSetID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// top 1 limits the read to one row even if the key were not unique.
			strSql.Append("select  top 1 AlertSetID,AlertType,AheadOfTime,AlertTime,TemplateID,Status,ClientID,OperatorID,BranchID from Sms_AlertSet ");
			strSql.Append(" where AlertSetID=@AlertSetID");
			SqlParameter[] parameters = {
					new SqlParameter("@AlertSetID", SqlDbType.BigInt)			};
			parameters[0].Value = AlertSetID;

			BRABENOR.Sms.Model.Sms_AlertSet model=new BRABENOR.Sms.Model.Sms_AlertSet();
			DataSet ds=DbConfig.DbHelperSQL.Query(strSql.ToString(),parameters);
			// No matching row returns null, so callers must check before using the model.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A NULL column arrives as DBNull.Value, whose ToString is empty, so the property
				// keeps the model's initial value instead of failing to parse.
				if(ds.Tables[0].Rows[0]["AlertSetID"]!=null && ds.Tables[0].Rows[0]["AlertSetID"].ToString()!="")
				{
					model.AlertSetID=long.Parse(ds.Tables[0].Rows[0]["AlertSetID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["AlertType"]!=null && ds.Tables[0].Rows[0]["AlertType"].ToString()!="")
				{
					model.AlertType=int.Parse(ds.Tables[0].Rows[0]["AlertType"].ToString());
				}
				if(ds.Tables[0].Rows[0]["AheadOfTime"]!=null && ds.Tables[0].Rows[0]["AheadOfTime"].ToString()!="")
				{
					model.AheadOfTime=int.Parse(ds.Tables[0].Rows[0]["AheadOfTime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["AlertTime"]!=null && ds.Tables[0].Rows[0]["AlertTime"].ToString()!="")
				{
					// AlertTime is formatted as text and parsed back under the current culture;
					// fractional seconds drop out in that default text form.
					model.AlertTime=DateTime.Parse(ds.Tables[0].Rows[0]["AlertTime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["TemplateID"]!=null && ds.Tables[0].Rows[0]["TemplateID"].ToString()!="")
				{
					model.TemplateID=long.Parse(ds.Tables[0].Rows[0]["TemplateID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Status"]!=null && ds.Tables[0].Rows[0]["Status"].ToString()!="")
				{
					model.Status=int.Parse(ds.Tables[0].Rows[0]["Status"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ClientID"]!=null && ds.Tables[0].Rows[0]["ClientID"].ToString()!="")
				{
					model.ClientID=long.Parse(ds.Tables[0].Rows[0]["ClientID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["OperatorID"]!=null && ds.Tables[0].Rows[0]["OperatorID"].ToString()!="")
				{
					model.OperatorID=long.Parse(ds.Tables[0].Rows[0]["OperatorID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["BranchID"]!=null && ds.Tables[0].Rows[0]["BranchID"].ToString()!="")
				{
					model.BranchID=long.Parse(ds.Tables[0].Rows[0]["BranchID"].ToString());
				}
				return model;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select AlertSetID,AlertType,AheadOfTime,AlertTime,TemplateID,Status,ClientID,OperatorID,BranchID ");
			strSql.Append(" FROM Sms_AlertSet ");
			// strWhere must not be null because Trim is called on it; blank or whitespace-only
			// text means no where clause, and every row is returned.
			if(strWhere.Trim()!="")
			{
				// The filter text is inserted as written, so it must be a valid T-SQL condition
				// over this table's columns.
				strSql.Append(" where "+strWhere);
			}
			return DbConfig.DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A Top of zero or less omits the top clause. For example, Top 10, strWhere "Status=1"
			// and filedOrder "AlertTime desc" give select top 10 ... FROM Sms_AlertSet where
			// Status=1 order by AlertTime desc.
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" AlertSetID,AlertType,AheadOfTime,AlertTime,TemplateID,Status,ClientID,OperatorID,BranchID ");
			strSql.Append(" FROM Sms_AlertSet ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// order by is appended whatever filedOrder holds, so it must name at least one sort
			// expression.
			strSql.Append(" order by " + filedOrder);
			return DbConfig.DbHelperSQL.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
