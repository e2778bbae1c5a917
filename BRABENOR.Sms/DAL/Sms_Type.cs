/*
 * Reads and writes rows of the Sms_Type table and maps them to the Sms_Type model. A row is
 * identified by the pair TypeID and TypeName rather than by a generated key. Inserts store the
 * TypeID carried in the model, and GetMaxId computes one more than the largest stored TypeID.
 * Plain methods execute at once through DbConfig.DbHelperSQL, while the out-parameter overloads
 * only return statement text and parameters for a transaction the caller manages. GetList appends
 * caller text to the query as given.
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
	/// 数据访问类:Sms_Type
	/// </summary>
	public class Sms_Type
	{
		public Sms_Type()
		{}
		#region  BasicMethod
		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
			// If the scalar comes back null the result is 1; otherwise the value is parsed, so a
			// largest TypeID of 7 yields 8.
			object obj = DbConfig.DbHelperSQL.GetSingle("select max(TypeID)+1 from Sms_Type");
			if (obj == null)
			{
				return 1;
			}
			else
			{
				return int.Parse(obj.ToString());
			}
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int TypeID,string TypeName)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Sms_Type");
			// TypeID and TypeName must both match, so the same TypeID stored under another name
			// counts as absent.
			strSql.Append(" where TypeID=@TypeID and TypeName=@TypeName");
			SqlParameter[] parameters = {
					new SqlParameter("@TypeID", SqlDbType.Int,4),
					new SqlParameter("@TypeName", SqlDbType.VarChar,60)};
			parameters[0].Value = TypeID;
			parameters[1].Value = TypeName;

			return DbConfig.DbHelperSQL.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(BRABENOR.Sms.Model.Sms_Type model)
		{
			// The insert returns nothing and takes TypeID straight from the model, so the caller
			// must set it beforehand, for example from GetMaxId.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Sms_Type(");
			strSql.Append("TypeID,TypeName,TypeShowName,FileName,Mode)");
			strSql.Append(" values (");
			strSql.Append("@TypeID,@TypeName,@TypeShowName,@FileName,@Mode)");
			SqlParameter[] parameters = {
					new SqlParameter("@TypeID", SqlDbType.Int,4),
					new SqlParameter("@TypeName", SqlDbType.VarChar,60),
					new SqlParameter("@TypeShowName", SqlDbType.VarChar,60),
					new SqlParameter("@FileName", SqlDbType.VarChar,100),
					new SqlParameter("@Mode", SqlDbType.Int,4)};
			parameters[0].Value = model.TypeID;
			parameters[1].Value = model.TypeName;
			parameters[2].Value = model.TypeShowName;
			parameters[3].Value = model.FileName;
			parameters[4].Value = model.Mode;

			DbConfig.DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 增加一条数据（只返回SQL语句和参数，在事务中执行）
		/// </summary>
		public void Add(BRABENOR.Sms.Model.Sms_Type model, out string strSQL, out SqlParameter[] parameters)
		{
			// This builds the same insert as Add for use in a caller's transaction; the text and
			// the parameter array fit the CommandInfo constructor.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Sms_Type(");
			strSql.Append("TypeID,TypeName,TypeShowName,FileName,Mode)");
			strSql.Append(" values (");
			strSql.Append("@TypeID,@TypeName,@TypeShowName,@FileName,@Mode)");
			SqlParameter[] tempparameters = {
					new SqlParameter("@TypeID", SqlDbType.Int,4),
					new SqlParameter("@TypeName", SqlDbType.VarChar,60),
					new SqlParameter("@TypeShowName", SqlDbType.VarChar,60),
					new SqlParameter("@FileName", SqlDbType.VarChar,100),
					new SqlParameter("@Mode", SqlDbType.Int,4)};
			tempparameters[0].Value = model.TypeID;
			tempparameters[1].Value = model.TypeName;
			tempparameters[2].Value = model.TypeShowName;
			tempparameters[3].Value = model.FileName;
			tempparameters[4].Value = model.Mode;

			parameters = tempparameters;
			strSQL = strSql.ToString();
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(BRABENOR.Sms.Model.Sms_Type model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Sms_Type set ");
			// Only TypeShowName, FileName and Mode change. TypeID and TypeName identify the row in
			// the where clause, so this method cannot rename a type.
			strSql.Append("TypeShowName=@TypeShowName,");
			strSql.Append("FileName=@FileName,");
			strSql.Append("Mode=@Mode");
			strSql.Append(" where TypeID=@TypeID and TypeName=@TypeName");
			SqlParameter[] parameters = {
					new SqlParameter("@TypeShowName", SqlDbType.VarChar,60),
					new SqlParameter("@FileName", SqlDbType.VarChar,100),
					new SqlParameter("@Mode", SqlDbType.Int,4),
					new SqlParameter("@TypeID", SqlDbType.Int,4),
					new SqlParameter("@TypeName", SqlDbType.VarChar,60)};
			parameters[0].Value = model.TypeShowName;
			parameters[1].Value = model.FileName;
			parameters[2].Value = model.Mode;
			// The key parameters come last in the array, so the index assignments here must keep
			// that order.
			parameters[3].Value = model.TypeID;
			parameters[4].Value = model.TypeName;

			int rows=DbConfig.DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// False means no row matched the TypeID and TypeName pair.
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
		public void Update(BRABENOR.Sms.Model.Sms_Type model, out string strSQL, out SqlParameter[] parameters)
		{
			// This is the same statement as Update; the caller gets the affected-row count from
			// ExecuteSqlTran instead of a bool.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Sms_Type set ");
			strSql.Append("TypeShowName=@TypeShowName,");
			strSql.Append("FileName=@FileName,");
			strSql.Append("Mode=@Mode");
			strSql.Append(" where TypeID=@TypeID and TypeName=@TypeName");
			SqlParameter[] tempparameters = {
					new SqlParameter("@TypeShowName", SqlDbType.VarChar,60),
					new SqlParameter("@FileName", SqlDbType.VarChar,100),
					new SqlParameter("@Mode", SqlDbType.Int,4),
					new SqlParameter("@TypeID", SqlDbType.Int,4),
					new SqlParameter("@TypeName", SqlDbType.VarChar,60)};
			tempparameters[0].Value = model.TypeShowName;
			tempparameters[1].Value = model.FileName;
			tempparameters[2].Value = model.Mode;
			tempparameters[3].Value = model.TypeID;
			tempparameters[4].Value = model.TypeName;

			parameters = tempparameters;
			strSQL = strSql.ToString();
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int TypeID,string TypeName)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Sms_Type ");
			strSql.Append(" where TypeID=@TypeID and TypeName=@TypeName");
			SqlParameter[] parameters = {
					new SqlParameter("@TypeID", SqlDbType.Int,4),
					new SqlParameter("@TypeName", SqlDbType.VarChar,60)};
			parameters[0].Value = TypeID;
			parameters[1].Value = TypeName;

			// Returns true when the pair existed and was removed.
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
		public BRABENOR.Sms.Model.Sms_Type GetModel(int TypeID,string TypeName)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 TypeID,TypeName,TypeShowName,FileName,Mode from Sms_Type ");
			strSql.Append(" where TypeID=@TypeID and TypeName=@TypeName");
			SqlParameter[] parameters = {
					new SqlParameter("@TypeID", SqlDbType.Int,4),
					new SqlParameter("@TypeName", SqlDbType.VarChar,60)};
			parameters[0].Value = TypeID;
			parameters[1].Value = TypeName;

			// The model is returned only if a row is found; otherwise the method returns null.
			BRABENOR.Sms.Model.Sms_Type model=new BRABENOR.Sms.Model.Sms_Type();
			DataSet ds=DbConfig.DbHelperSQL.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// SQL NULL reads as DBNull, whose string form is empty, so a NULL number is
				// skipped and keeps 0, while a NULL text column becomes an empty string.
				if(ds.Tables[0].Rows[0]["TypeID"]!=null && ds.Tables[0].Rows[0]["TypeID"].ToString()!="")
				{
					model.TypeID=int.Parse(ds.Tables[0].Rows[0]["TypeID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["TypeName"]!=null)
				{
					model.TypeName=ds.Tables[0].Rows[0]["TypeName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["TypeShowName"]!=null)
				{
					model.TypeShowName=ds.Tables[0].Rows[0]["TypeShowName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["FileName"]!=null)
				{
					model.FileName=ds.Tables[0].Rows[0]["FileName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Mode"]!=null && ds.Tables[0].Rows[0]["Mode"].ToString()!="")
				{
					model.Mode=int.Parse(ds.Tables[0].Rows[0]["Mode"].ToString());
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
			strSql.Append("select TypeID,TypeName,TypeShowName,FileName,Mode ");
			strSql.Append(" FROM Sms_Type ");
			// strWhere must not be null. An empty or blank value selects all rows, and any other
			// value is appended verbatim after where.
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
			// With a Top of 0 or below, every matching row is returned.
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" TypeID,TypeName,TypeShowName,FileName,Mode ");
			strSql.Append(" FROM Sms_Type ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// filedOrder is always appended, so it must name at least one column, such as
			// "TypeID".
			strSql.Append(" order by " + filedOrder);
			return DbConfig.DbHelperSQL.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
