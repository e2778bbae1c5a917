/*
 * Data access for the Sms_MemberSms table. Each method builds a SQL statement, binds typed
 * SqlParameters, runs it through the shared DbConfig.DbHelperSQL helper, and turns the result into
 * a bool, a new ID, a model or a DataSet. Insert and update come in two forms: one executes at
 * once, the other runs nothing and returns the statement text and parameter array through out
 * parameters, so the caller can execute several statements together. Read methods map rows column
 * by column and skip DBNull values. IDs travel as parameters or as re-formatted integers, while
 * the filter and ordering strings of the list queries are inserted into the SQL text as given.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BRABENOR.Sms.DBUtility;
using BRABENOR.Member.Utility;
namespace BRABENOR.Sms.DAL
{
	/// <summary>
	/// 数据访问类:Sms_MemberSms
	/// </summary>
	public class Sms_MemberSms
	{
		public Sms_MemberSms()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(long MemberSmsID)
		{
			// The count query returns one number, which the helper's Exists evaluates.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Sms_MemberSms");
			strSql.Append(" where MemberSmsID=@MemberSmsID ");
			SqlParameter[] parameters = {
					new SqlParameter("@MemberSmsID", SqlDbType.BigInt,8)			};
			parameters[0].Value = MemberSmsID;

			return DbConfig.DbHelperSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long Add(BRABENOR.Sms.Model.Sms_MemberSms model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Sms_MemberSms(");
			strSql.Append("SmsType,TemplateID,TemplateName,Template,OperatorID,BranchID,ClientID,OpDate)");
			strSql.Append(" values (");
			strSql.Append("@SmsType,@TemplateID,@TemplateName,@Template,@OperatorID,@BranchID,@ClientID,@OpDate)");
			// A second statement in the same batch returns the identity value made by the insert,
			// so one round trip yields the new MemberSmsID. SQL Server returns @@IDENTITY as
			// numeric, which is why Convert.ToInt64 is used below instead of a cast.
			strSql.Append(";select @@IDENTITY");
			// Positions 0 to 7 must stay in step with the index assignments below. Sizes follow
			// the column types; for example, TemplateName is bound as varchar(60) and Template as
			// varchar(1000).
			SqlParameter[] parameters = {
					new SqlParameter("@SmsType", SqlDbType.Int,4),
					new SqlParameter("@TemplateID", SqlDbType.BigInt,8),
					new SqlParameter("@TemplateName", SqlDbType.VarChar,60),
					new SqlParameter("@Template", SqlDbType.VarChar,1000),
					new SqlParameter("@OperatorID", SqlDbType.BigInt,8),
					new SqlParameter("@BranchID", SqlDbType.BigInt,8),
					new SqlParameter("@ClientID", SqlDbType.BigInt,8),
					new SqlParameter("@OpDate", SqlDbType.DateTime)};
			parameters[0].Value = model.SmsType;
			parameters[1].Value = model.TemplateID;
			parameters[2].Value = model.TemplateName;
			parameters[3].Value = model.Template;
			parameters[4].Value = model.OperatorID;
			parameters[5].Value = model.BranchID;
			parameters[6].Value = model.ClientID;
			parameters[7].Value = model.OpDate;

			object obj = DbConfig.DbHelperSQL.GetSingle(strSql.ToString(),parameters);
			// 0 signals that no identity value came back.
			if (obj == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt64(obj);
			}
		}

		//事务添加**************************
		public void Add(BRABENOR.Sms.Model.Sms_MemberSms model ,out string strSQL, out SqlParameter[] parameters)
		{
			// Same insert as above, but the identity select is left out and nothing is executed.
			// The statement therefore yields no new ID, and the caller runs the returned text and
			// parameters itself.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Sms_MemberSms(");
			strSql.Append("SmsType,TemplateID,TemplateName,Template,OperatorID,BranchID,ClientID,OpDate)");
			strSql.Append(" values (");
			strSql.Append("@SmsType,@TemplateID,@TemplateName,@Template,@OperatorID,@BranchID,@ClientID,@OpDate)");
			SqlParameter[] dbParameters = {
					new SqlParameter("@SmsType", SqlDbType.Int,4),
					new SqlParameter("@TemplateID", SqlDbType.BigInt,8),
					new SqlParameter("@TemplateName", SqlDbType.VarChar,60),
					new SqlParameter("@Template", SqlDbType.VarChar,1000),
					new SqlParameter("@OperatorID", SqlDbType.BigInt,8),
					new SqlParameter("@BranchID", SqlDbType.BigInt,8),
					new SqlParameter("@ClientID", SqlDbType.BigInt,8),
					new SqlParameter("@OpDate", SqlDbType.DateTime)};
			dbParameters[0].Value = model.SmsType;
			dbParameters[1].Value = model.TemplateID;
			dbParameters[2].Value = model.TemplateName;
			dbParameters[3].Value = model.Template;
			dbParameters[4].Value = model.OperatorID;
			dbParameters[5].Value = model.BranchID;
			dbParameters[6].Value = model.ClientID;
			dbParameters[7].Value = model.OpDate;
			// Both out values are assigned only after the array is fully filled.
			parameters = dbParameters;

			strSQL = strSql.ToString();
		}




		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(BRABENOR.Sms.Model.Sms_MemberSms model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Sms_MemberSms set ");
			strSql.Append("SmsType=@SmsType,");
			strSql.Append("TemplateID=@TemplateID,");
			strSql.Append("TemplateName=@TemplateName,");
			strSql.Append("Template=@Template,");
			strSql.Append("OperatorID=@OperatorID,");
			strSql.Append("BranchID=@BranchID,");
			strSql.Append("ClientID=@ClientID,");
			strSql.Append("OpDate=@OpDate");
			// Every non-key column is overwritten from the model, so fields left unset on the
			// model replace the stored values. MemberSmsID, at index 8, picks the row.
			strSql.Append(" where MemberSmsID=@MemberSmsID ");
			SqlParameter[] parameters = {
					new SqlParameter("@SmsType", SqlDbType.Int,4),
					new SqlParameter("@TemplateID", SqlDbType.BigInt,8),
					new SqlParameter("@TemplateName", SqlDbType.VarChar,60),
					new SqlParameter("@Template", SqlDbType.VarChar,1000),
					new SqlParameter("@OperatorID", SqlDbType.BigInt,8),
					new SqlParameter("@BranchID", SqlDbType.BigInt,8),
					new SqlParameter("@ClientID", SqlDbType.BigInt,8),
					new SqlParameter("@OpDate", SqlDbType.DateTime),
					new SqlParameter("@MemberSmsID", SqlDbType.BigInt,8)};
			parameters[0].Value = model.SmsType;
			parameters[1].Value = model.TemplateID;
			parameters[2].Value = model.TemplateName;
			parameters[3].Value = model.Template;
			parameters[4].Value = model.OperatorID;
			parameters[5].Value = model.BranchID;
			parameters[6].Value = model.ClientID;
			parameters[7].Value = model.OpDate;
			parameters[8].Value = model.MemberSmsID;

			int rows=DbConfig.DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// True when at least one row changed. False when no row has that MemberSmsID.
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		//事务更新
		public void Update(BRABENOR.Sms.Model.Sms_MemberSms model, out string strSQL, out SqlParameter[] parameters)
		{
			// Builds the same statement as Update but only returns it; the caller executes it and
			// reads the affected-row count.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Sms_MemberSms set ");
			strSql.Append("SmsType=@SmsType,");
			strSql.Append("TemplateID=@TemplateID,");
			strSql.Append("TemplateName=@TemplateName,");
			strSql.Append("Template=@Template,");
			strSql.Append("OperatorID=@OperatorID,");
			strSql.Append("BranchID=@BranchID,");
			strSql.Append("ClientID=@ClientID,");
			strSql.Append("OpDate=@OpDate");
			strSql.Append(" where MemberSmsID=@MemberSmsID ");
			SqlParameter[] dbParameters = {
					new SqlParameter("@SmsType", SqlDbType.Int,4),
					new SqlParameter("@TemplateID", SqlDbType.BigInt,8),
					new SqlParameter("@TemplateName", SqlDbType.VarChar,60),
					new SqlParameter("@Template", SqlDbType.VarChar,1000),
					new SqlParameter("@OperatorID", SqlDbType.BigInt,8),
					new SqlParameter("@BranchID", SqlDbType.BigInt,8),
					new SqlParameter("@ClientID", SqlDbType.BigInt,8),
					new SqlParameter("@OpDate", SqlDbType.DateTime),
					new SqlParameter("@MemberSmsID", SqlDbType.BigInt,8)};
			dbParameters[0].Value = model.SmsType;
			dbParameters[1].Value = model.TemplateID;
			dbParameters[2].Value = model.TemplateName;
			dbParameters[3].Value = model.Template;
			dbParameters[4].Value = model.OperatorID;
			dbParameters[5].Value = model.BranchID;
			dbParameters[6].Value = model.ClientID;
			dbParameters[7].Value = model.OpDate;
			dbParameters[8].Value = model.MemberSmsID;
			parameters = dbParameters;

			strSQL = strSql.ToString();
		}



		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(long MemberSmsID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Sms_MemberSms ");
			strSql.Append(" where MemberSmsID=@MemberSmsID ");
			SqlParameter[] parameters = {
					new SqlParameter("@MemberSmsID", SqlDbType.BigInt,8)			};
			parameters[0].Value = MemberSmsID;

			// False means no row had that ID.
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
		public bool DeleteList(string MemberSmsIDlist )
		{
			// Keeps only the tokens that parse as long and re-formats them, so only integer text
			// reaches the IN list. Example: " 3, 7,x,,12" splits into "3", "7", "x", "" and "12",
			// keeps 3, 7 and 12, and gives "where MemberSmsID in (3,7,12)". Duplicates are kept,
			// so "5,5" gives in (5,5).
			List<string> ids = new List<string>();
			// A null list is treated as "". Splitting "" gives one empty token, which fails to
			// parse.
			foreach (string id in (MemberSmsIDlist ?? "").Split(','))
			{
				long value;
				if (long.TryParse(id.Trim(), out value))
				{
					ids.Add(value.ToString());
				}
			}
			// With no valid ID, no statement is sent and false comes back, the same result as a
			// delete that matches no rows.
			if (ids.Count == 0)
			{
				return false;
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Sms_MemberSms ");
			strSql.Append(" where MemberSmsID in ("+string.Join(",", ids) + ")  ");
			// Runs without parameters because the IDs are already written into the text.
			int rows=DbConfig.DbHelperSQL.ExecuteSql(strSql.ToString());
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
		public BRABENOR.Sms.Model.Sms_MemberSms GetModel(long MemberSmsID)
		{
			
			StringBuilder strSql=new StringBuilder();
			// top 1 limits the result to at most one row even if the key were repeated.
			strSql.Append("select  top 1 MemberSmsID,SmsType,TemplateID,TemplateName,Template,OperatorID,BranchID,ClientID,OpDate from Sms_MemberSms ");
			strSql.Append(" where MemberSmsID=@MemberSmsID ");
			SqlParameter[] parameters = {
					new SqlParameter("@MemberSmsID", SqlDbType.BigInt,8)			};
			parameters[0].Value = MemberSmsID;

			// The model is filled only when a row comes back; otherwise null is returned instead.
			BRABENOR.Sms.Model.Sms_MemberSms model=new BRABENOR.Sms.Model.Sms_MemberSms();
			DataSet ds=DbConfig.DbHelperSQL.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// DBNull becomes "" through ToString, so each column is skipped when NULL. Names
				// must match the select list above.
				if(ds.Tables[0].Rows[0]["MemberSmsID"]!=null && ds.Tables[0].Rows[0]["MemberSmsID"].ToString()!="")
				{
					model.MemberSmsID=long.Parse(ds.Tables[0].Rows[0]["MemberSmsID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["SmsType"]!=null && ds.Tables[0].Rows[0]["SmsType"].ToString()!="")
				{
					model.SmsType=int.Parse(ds.Tables[0].Rows[0]["SmsType"].ToString());
				}
				if(ds.Tables[0].Rows[0]["TemplateID"]!=null && ds.Tables[0].Rows[0]["TemplateID"].ToString()!="")
				{
					model.TemplateID=long.Parse(ds.Tables[0].Rows[0]["TemplateID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["TemplateName"]!=null)
				{
					model.TemplateName=ds.Tables[0].Rows[0]["TemplateName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Template"]!=null)
				{
					model.Template=ds.Tables[0].Rows[0]["Template"].ToString();
				}
				if(ds.Tables[0].Rows[0]["OperatorID"]!=null && ds.Tables[0].Rows[0]["OperatorID"].ToString()!="")
				{
					model.OperatorID=long.Parse(ds.Tables[0].Rows[0]["OperatorID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["BranchID"]!=null && ds.Tables[0].Rows[0]["BranchID"].ToString()!="")
				{
					model.BranchID=long.Parse(ds.Tables[0].Rows[0]["BranchID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ClientID"]!=null && ds.Tables[0].Rows[0]["ClientID"].ToString()!="")
				{
					model.ClientID=long.Parse(ds.Tables[0].Rows[0]["ClientID"].ToString());
				}
				// The text round trip through the current culture keeps OpDate to the second and
				// drops fractional seconds.
				if(ds.Tables[0].Rows[0]["OpDate"]!=null && ds.Tables[0].Rows[0]["OpDate"].ToString()!="")
				{
					model.OpDate=DateTime.Parse(ds.Tables[0].Rows[0]["OpDate"].ToString());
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
			strSql.Append("select MemberSmsID,SmsType,TemplateID,TemplateName,Template,OperatorID,BranchID,ClientID,OpDate ");
			strSql.Append(" FROM Sms_MemberSms ");
			// strWhere must not be null, since Trim is called on it; a blank value means no where
			// clause. Otherwise the text is inserted verbatim, so "SmsType=1" gives "... FROM
			// Sms_MemberSms  where SmsType=1".
			if(strWhere.Trim()!="")
			{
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
			// Top of 0 or less omits TOP and returns every matching row. Top=5 gives "select  top
			// 5 MemberSmsID,...".
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" MemberSmsID,SmsType,TemplateID,TemplateName,Template,OperatorID,BranchID,ClientID,OpDate ");
			strSql.Append(" FROM Sms_MemberSms ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The order by clause is always appended, so filedOrder must hold something like
			// "OpDate desc"; an empty value leaves a bare "order by".
			strSql.Append(" order by " + filedOrder);
			return DbConfig.DbHelperSQL.Query(strSql.ToString());
		}
		#endregion  BasicMethod
	}
}
