/*
 * Data access for the Sms_GeneralTemplate table, where each row holds a type number and message
 * text keyed by TemplateID. It follows the pattern of the other table classes: insert and update
 * in run-now and build-only forms, typed single-row reads and deletes, and list reads and a bulk
 * delete that splice caller text into SQL. All of it goes through DbConfig.DbHelperSQL.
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
	/// 数据访问类:Sms_GeneralTemplate
	/// </summary>
	public class Sms_GeneralTemplate
	{
		public Sms_GeneralTemplate()
		{}
		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(long TemplateID)
		{
			// Looks up by key only; Type and Msg play no part.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Sms_GeneralTemplate");
			strSql.Append(" where TemplateID=@TemplateID");
			SqlParameter[] parameters = {
					new SqlParameter("@TemplateID", SqlDbType.BigInt,8)};
			parameters[0].Value = TemplateID;

			return DbConfig.DbHelperSQL.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long Add(BRABENOR.Sms.Model.Sms_GeneralTemplate model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Sms_GeneralTemplate(");
			strSql.Append("Type,Msg)");
			strSql.Append(" values (");
			strSql.Append("@Type,@Msg)");
			// The new TemplateID comes back from @@IDENTITY in the same batch, and a null result
			// from GetSingle is returned as 0.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Msg", SqlDbType.VarChar,1000)};
			parameters[0].Value = model.Type;
			parameters[1].Value = model.Msg;

			object obj = DbConfig.DbHelperSQL.GetSingle(strSql.ToString(),parameters);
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
		/// 增加一条数据（只返回SQL语句和参数，在事务中执行）
		/// </summary>
		public void Add(BRABENOR.Sms.Model.Sms_GeneralTemplate model, out string strSQL, out SqlParameter[] parameters)
		{
			// Build-only insert. No identity query is added because nothing is executed here, so
			// the caller does not learn the new TemplateID from this call.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Sms_GeneralTemplate(");
			strSql.Append("Type,Msg)");
			strSql.Append(" values (");
			strSql.Append("@Type,@Msg)");
			SqlParameter[] tempparameters = {
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Msg", SqlDbType.VarChar,1000)};
			tempparameters[0].Value = model.Type;
			tempparameters[1].Value = model.Msg;

			parameters = tempparameters;
			strSQL = strSql.ToString();
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(BRABENOR.Sms.Model.Sms_GeneralTemplate model)
		{
			// Both columns are overwritten from the model. The row is found by model.TemplateID,
			// and false means no row had it.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Sms_GeneralTemplate set ");
			strSql.Append("Type=@Type,");
			strSql.Append("Msg=@Msg");
			strSql.Append(" where TemplateID=@TemplateID");
			SqlParameter[] parameters = {
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Msg", SqlDbType.VarChar,1000),
					new SqlParameter("@TemplateID", SqlDbType.BigInt,8)};
			parameters[0].Value = model.Type;
			parameters[1].Value = model.Msg;
			parameters[2].Value = model.TemplateID;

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
		/// 更新一条数据（只返回SQL语句和参数，在事务中执行）
		/// </summary>
		public void Update(BRABENOR.Sms.Model.Sms_GeneralTemplate model, out string strSQL, out SqlParameter[] parameters)
		{
			// Must build the same text and parameter set as Update above; the caller executes it.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Sms_GeneralTemplate set ");
			strSql.Append("Type=@Type,");
			strSql.Append("Msg=@Msg");
			strSql.Append(" where TemplateID=@TemplateID");
			SqlParameter[] tempparameters = {
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@Msg", SqlDbType.VarChar,1000),
					new SqlParameter("@TemplateID", SqlDbType.BigInt,8)};
			tempparameters[0].Value = model.Type;
			tempparameters[1].Value = model.Msg;
			tempparameters[2].Value = model.TemplateID;

			parameters = tempparameters;
			strSQL = strSql.ToString();
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(long TemplateID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Sms_GeneralTemplate ");
			strSql.Append(" where TemplateID=@TemplateID");
			SqlParameter[] parameters = {
					new SqlParameter("@TemplateID", SqlDbType.BigInt,8)};
			parameters[0].Value = TemplateID;

			// True when the delete removed a row, false for an unknown id.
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
		public bool DeleteList(string TemplateIDlist )
		{
			// The character check lets through only digits, commas, spaces and minus signs. For
			// example, "4,9" deletes templates 4 and 9, while "4;9" returns false with no query
			// run.
			if (TemplateIDlist != null)
			{
				foreach (char c in TemplateIDlist)
				{
					if (!char.IsDigit(c) && c != ',' && c != ' ' && c != '-')
						return false;
				}
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Sms_GeneralTemplate ");
			strSql.Append(" where TemplateID in ("+TemplateIDlist + ")  ");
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
		public BRABENOR.Sms.Model.Sms_GeneralTemplate GetModel(long TemplateID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 TemplateID,Type,Msg from Sms_GeneralTemplate ");
			strSql.Append(" where TemplateID=@TemplateID");
			SqlParameter[] parameters = {
					new SqlParameter("@TemplateID", SqlDbType.BigInt,8)};
			parameters[0].Value = TemplateID;

			BRABENOR.Sms.Model.Sms_GeneralTemplate model=new BRABENOR.Sms.Model.Sms_GeneralTemplate();
			DataSet ds=DbConfig.DbHelperSQL.Query(strSql.ToString(),parameters);
			// Rows is empty when no template has this id, and then null is returned.
			if(ds.Tables[0].Rows.Count>0)
			{
				if(ds.Tables[0].Rows[0]["TemplateID"]!=null && ds.Tables[0].Rows[0]["TemplateID"].ToString()!="")
				{
					model.TemplateID=long.Parse(ds.Tables[0].Rows[0]["TemplateID"].ToString());
				}
				// A NULL Type reads as an empty string and leaves the model's value. Msg is only
				// null-checked, so a NULL Msg becomes "".
				if(ds.Tables[0].Rows[0]["Type"]!=null && ds.Tables[0].Rows[0]["Type"].ToString()!="")
				{
					model.Type=int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Msg"]!=null)
				{
					model.Msg=ds.Tables[0].Rows[0]["Msg"].ToString();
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
			strSql.Append("select TemplateID,Type,Msg ");
			strSql.Append(" FROM Sms_GeneralTemplate ");
			// A null strWhere throws in Trim, and blank text returns all templates.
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
			// A Top of 0 or below lists every row. The order clause is added either way, so
			// filedOrder must not be empty.
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" TemplateID,Type,Msg ");
			strSql.Append(" FROM Sms_GeneralTemplate ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by " + filedOrder);
			return DbConfig.DbHelperSQL.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
