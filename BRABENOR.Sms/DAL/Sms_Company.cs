/*
 * Data access for the Sms_Company account table, limited to two operations: updating an account's
 * login name, password and status, and reading one account back. Both go through
 * DbConfig.DbHelperSQL with typed parameters.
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
	/// 数据访问类:Sms_Company
	/// </summary>
	public class Sms_Company
	{
		public Sms_Company()
		{}
		#region  BasicMethod
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(BRABENOR.Sms.Model.Sms_Company model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Sms_Company set ");
			strSql.Append("LoginName=@LoginName,");
			strSql.Append("PWD=@PWD,");
			strSql.Append("Status=@Status");
			strSql.Append(" where CompanyID=@CompanyID");
			SqlParameter[] parameters = {
					new SqlParameter("@LoginName", SqlDbType.VarChar,60),
					new SqlParameter("@PWD", SqlDbType.VarChar,60),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@CompanyID", SqlDbType.BigInt,8)};
			// All three columns are written from the model, so a model read with GetModel and
			// changed in one field keeps the others as stored.
			parameters[0].Value = model.LoginName;
			parameters[1].Value = model.PWD;
			parameters[2].Value = model.Status;
			parameters[3].Value = model.CompanyID;

			// True when the row with model.CompanyID was changed, false when no row has that id.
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
		/// 得到一个对象实体
		/// </summary>
		public BRABENOR.Sms.Model.Sms_Company GetModel(long CompanyID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 CompanyID,LoginName,PWD,Status from Sms_Company ");
			strSql.Append(" where CompanyID=@CompanyID");
			SqlParameter[] parameters = {
					new SqlParameter("@CompanyID", SqlDbType.BigInt,8)};
			parameters[0].Value = CompanyID;

			BRABENOR.Sms.Model.Sms_Company model=new BRABENOR.Sms.Model.Sms_Company();
			DataSet ds=DbConfig.DbHelperSQL.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				if(ds.Tables[0].Rows[0]["CompanyID"]!=null && ds.Tables[0].Rows[0]["CompanyID"].ToString()!="")
				{
					model.CompanyID=long.Parse(ds.Tables[0].Rows[0]["CompanyID"].ToString());
				}
				// Text columns are checked only against null. A NULL LoginName or PWD reads as
				// DBNull, whose text is an empty string, so the model gets "" rather than null.
				if(ds.Tables[0].Rows[0]["LoginName"]!=null)
				{
					model.LoginName=ds.Tables[0].Rows[0]["LoginName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["PWD"]!=null)
				{
					model.PWD=ds.Tables[0].Rows[0]["PWD"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Status"]!=null && ds.Tables[0].Rows[0]["Status"].ToString()!="")
				{
					model.Status=int.Parse(ds.Tables[0].Rows[0]["Status"].ToString());
				}
				return model;
			}
			else
			{
				// No account with this id gives null.
				return null;
			}
		}

		#endregion  BasicMethod
	}
}
