/*
 * Reads and writes rows of the Sms_SpecialTemplate table and maps them to and from the
 * Sms_SpecialTemplate model. The table's key, TemplateID, is assigned by the database on insert.
 * Most methods build a fixed parameterized statement and pass it to DbConfig.DbHelperSQL at once,
 * so each call runs by itself. The out-parameter overloads of Add and Update run nothing; they
 * return statement text and a parameter array that fit the CommandInfo constructor, so a caller
 * can run several of them in one transaction through ExecuteSqlTran. Both GetList overloads append
 * caller-supplied text to the query as given.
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
	/// 数据访问类:Sms_SpecialTemplate
	/// </summary>
	public class Sms_SpecialTemplate
	{
		public Sms_SpecialTemplate()
		{}
		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(long TemplateID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Sms_SpecialTemplate");
			strSql.Append(" where TemplateID=@TemplateID");
			SqlParameter[] parameters = {
					new SqlParameter("@TemplateID", SqlDbType.BigInt,8)};
			parameters[0].Value = TemplateID;

			// The statement counts matching rows, so the result is true only when a row with this
			// TemplateID is present and false when the count is 0.
			return DbConfig.DbHelperSQL.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long Add(BRABENOR.Sms.Model.Sms_SpecialTemplate model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Sms_SpecialTemplate(");
			strSql.Append("SmsType,Mode,Name,TemplateContent,FileName,Remark)");
			strSql.Append(" values (");
			strSql.Append("@SmsType,@Mode,@Name,@TemplateContent,@FileName,@Remark)");
			// The batch ends by selecting the last identity value generated on this connection,
			// which is how Add learns the new TemplateID without a second round trip.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@SmsType", SqlDbType.Int,4),
					new SqlParameter("@Mode", SqlDbType.Int,4),
					new SqlParameter("@Name", SqlDbType.VarChar,60),
					new SqlParameter("@TemplateContent", SqlDbType.VarChar,1000),
					new SqlParameter("@FileName", SqlDbType.VarChar,100),
					new SqlParameter("@Remark", SqlDbType.VarChar,255)};
			parameters[0].Value = model.SmsType;
			parameters[1].Value = model.Mode;
			parameters[2].Value = model.Name;
			parameters[3].Value = model.TemplateContent;
			parameters[4].Value = model.FileName;
			parameters[5].Value = model.Remark;

			object obj = DbConfig.DbHelperSQL.GetSingle(strSql.ToString(),parameters);
			// A null scalar yields 0, which callers can read as "no new ID"; otherwise the
			// identity is converted to long, so 42 becomes 42L.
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
		public void Add(BRABENOR.Sms.Model.Sms_SpecialTemplate model, out string strSQL, out SqlParameter[] parameters)
		{
			// This is the same insert as Add but without the trailing identity select, so when it
			// runs in a transaction it reports affected rows only and gives no new TemplateID
			// back.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Sms_SpecialTemplate(");
			strSql.Append("SmsType,Mode,Name,TemplateContent,FileName,Remark)");
			strSql.Append(" values (");
			strSql.Append("@SmsType,@Mode,@Name,@TemplateContent,@FileName,@Remark)");
			SqlParameter[] tempparameters = {
					new SqlParameter("@SmsType", SqlDbType.Int,4),
					new SqlParameter("@Mode", SqlDbType.Int,4),
					new SqlParameter("@Name", SqlDbType.VarChar,60),
					new SqlParameter("@TemplateContent", SqlDbType.VarChar,1000),
					new SqlParameter("@FileName", SqlDbType.VarChar,100),
					new SqlParameter("@Remark", SqlDbType.VarChar,255)};
			tempparameters[0].Value = model.SmsType;
			tempparameters[1].Value = model.Mode;
			tempparameters[2].Value = model.Name;
			tempparameters[3].Value = model.TemplateContent;
			tempparameters[4].Value = model.FileName;
			tempparameters[5].Value = model.Remark;

			// Nothing runs here; the freshly built array and the text go back to the caller, who
			// can wrap them in a CommandInfo for ExecuteSqlTran.
			parameters = tempparameters;
			strSQL = strSql.ToString();
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(BRABENOR.Sms.Model.Sms_SpecialTemplate model)
		{
			// Every non-key column is overwritten from the model, so any property left unset on
			// the model replaces the stored value; TemplateID only selects the row.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Sms_SpecialTemplate set ");
			strSql.Append("SmsType=@SmsType,");
			strSql.Append("Mode=@Mode,");
			strSql.Append("Name=@Name,");
			strSql.Append("TemplateContent=@TemplateContent,");
			strSql.Append("FileName=@FileName,");
			strSql.Append("Remark=@Remark");
			strSql.Append(" where TemplateID=@TemplateID");
			SqlParameter[] parameters = {
					new SqlParameter("@SmsType", SqlDbType.Int,4),
					new SqlParameter("@Mode", SqlDbType.Int,4),
					new SqlParameter("@Name", SqlDbType.VarChar,60),
					new SqlParameter("@TemplateContent", SqlDbType.VarChar,1000),
					new SqlParameter("@FileName", SqlDbType.VarChar,100),
					new SqlParameter("@Remark", SqlDbType.VarChar,255),
					new SqlParameter("@TemplateID", SqlDbType.BigInt,8)};
			parameters[0].Value = model.SmsType;
			parameters[1].Value = model.Mode;
			parameters[2].Value = model.Name;
			parameters[3].Value = model.TemplateContent;
			parameters[4].Value = model.FileName;
			parameters[5].Value = model.Remark;
			// TemplateID sits last in the array, so each index assignment must keep the array's
			// order; the order of names in the SQL text does not matter, because SqlClient binds
			// parameters by name.
			parameters[6].Value = model.TemplateID;

			int rows=DbConfig.DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// Zero affected rows means no template had this TemplateID, so false reports a missing
			// row rather than an error.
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
		public void Update(BRABENOR.Sms.Model.Sms_SpecialTemplate model, out string strSQL, out SqlParameter[] parameters)
		{
			// The affected-row check that Update performs is left to the caller, who gets the
			// count back from ExecuteSqlTran.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Sms_SpecialTemplate set ");
			strSql.Append("SmsType=@SmsType,");
			strSql.Append("Mode=@Mode,");
			strSql.Append("Name=@Name,");
			strSql.Append("TemplateContent=@TemplateContent,");
			strSql.Append("FileName=@FileName,");
			strSql.Append("Remark=@Remark");
			strSql.Append(" where TemplateID=@TemplateID");
			SqlParameter[] tempparameters = {
					new SqlParameter("@SmsType", SqlDbType.Int,4),
					new SqlParameter("@Mode", SqlDbType.Int,4),
					new SqlParameter("@Name", SqlDbType.VarChar,60),
					new SqlParameter("@TemplateContent", SqlDbType.VarChar,1000),
					new SqlParameter("@FileName", SqlDbType.VarChar,100),
					new SqlParameter("@Remark", SqlDbType.VarChar,255),
					new SqlParameter("@TemplateID", SqlDbType.BigInt,8)};
			tempparameters[0].Value = model.SmsType;
			tempparameters[1].Value = model.Mode;
			tempparameters[2].Value = model.Name;
			tempparameters[3].Value = model.TemplateContent;
			tempparameters[4].Value = model.FileName;
			tempparameters[5].Value = model.Remark;
			tempparameters[6].Value = model.TemplateID;

			parameters = tempparameters;
			strSQL = strSql.ToString();
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(long TemplateID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Sms_SpecialTemplate ");
			strSql.Append(" where TemplateID=@TemplateID");
			SqlParameter[] parameters = {
					new SqlParameter("@TemplateID", SqlDbType.BigInt,8)};
			parameters[0].Value = TemplateID;

			// Returns true when the row existed and was removed, and false when no row matched.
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
			// Only digits, commas, spaces and minus signs pass this check, because the list is
			// pasted into the statement text instead of being bound as a parameter; any other
			// character returns false before the database is reached.
			if (TemplateIDlist != null)
			{
				foreach (char c in TemplateIDlist)
				{
					if (!char.IsDigit(c) && c != ',' && c != ' ' && c != '-')
						return false;
				}
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Sms_SpecialTemplate ");
			// For example, "3, 7" produces "delete from Sms_SpecialTemplate  where TemplateID in
			// (3, 7)", and the result is true if at least one listed row was deleted.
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
		public BRABENOR.Sms.Model.Sms_SpecialTemplate GetModel(long TemplateID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 TemplateID,SmsType,Mode,Name,TemplateContent,FileName,Remark from Sms_SpecialTemplate ");
			strSql.Append(" where TemplateID=@TemplateID");
			SqlParameter[] parameters = {
					new SqlParameter("@TemplateID", SqlDbType.BigInt,8)};
			parameters[0].Value = TemplateID;

			// The model is created up front but returned only when the query finds a row;
			// otherwise the method returns null.
			BRABENOR.Sms.Model.Sms_SpecialTemplate model=new BRABENOR.Sms.Model.Sms_SpecialTemplate();
			DataSet ds=DbConfig.DbHelperSQL.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// DataRow gives DBNull, not null, for SQL NULL, and DBNull's string form is empty.
				// The empty-string test is therefore what skips NULL numbers, which leaves the
				// model's default of 0.
				if(ds.Tables[0].Rows[0]["TemplateID"]!=null && ds.Tables[0].Rows[0]["TemplateID"].ToString()!="")
				{
					model.TemplateID=long.Parse(ds.Tables[0].Rows[0]["TemplateID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["SmsType"]!=null && ds.Tables[0].Rows[0]["SmsType"].ToString()!="")
				{
					model.SmsType=int.Parse(ds.Tables[0].Rows[0]["SmsType"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Mode"]!=null && ds.Tables[0].Rows[0]["Mode"].ToString()!="")
				{
					model.Mode=int.Parse(ds.Tables[0].Rows[0]["Mode"].ToString());
				}
				// Text columns have no empty-string test, so a NULL Name becomes "" in the model
				// instead of null.
				if(ds.Tables[0].Rows[0]["Name"]!=null)
				{
					model.Name=ds.Tables[0].Rows[0]["Name"].ToString();
				}
				if(ds.Tables[0].Rows[0]["TemplateContent"]!=null)
				{
					model.TemplateContent=ds.Tables[0].Rows[0]["TemplateContent"].ToString();
				}
				if(ds.Tables[0].Rows[0]["FileName"]!=null)
				{
					model.FileName=ds.Tables[0].Rows[0]["FileName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Remark"]!=null)
				{
					model.Remark=ds.Tables[0].Rows[0]["Remark"].ToString();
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
			strSql.Append("select TemplateID,SmsType,Mode,Name,TemplateContent,FileName,Remark ");
			strSql.Append(" FROM Sms_SpecialTemplate ");
			// strWhere must not be null, and it holds a predicate without the word where, such as
			// "SmsType=1". Pass "" or whitespace to select all rows; any other value is appended
			// verbatim.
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
			// A Top of 0 or less leaves out the top clause, so every matching row is returned.
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" TemplateID,SmsType,Mode,Name,TemplateContent,FileName,Remark ");
			strSql.Append(" FROM Sms_SpecialTemplate ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The order clause is always added, so filedOrder must name at least one column. For
			// example, Top 5, strWhere "SmsType=1" and filedOrder "TemplateID desc" give "select
			// top 5 ... where SmsType=1 order by TemplateID desc".
			strSql.Append(" order by " + filedOrder);
			return DbConfig.DbHelperSQL.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
