/*
 * Reads and writes Sms_Alert rows, each holding an alert set id with a date and a time, through
 * the shared DbConfig.DbHelperSQL helper. Writes come in two forms. One runs the statement at once
 * and reports an id or a row count. The other only builds the SQL text and parameters so the
 * caller can run them later together with other statements. Single-row methods bind typed
 * parameters, while DeleteList and both GetList overloads splice caller text into the SQL.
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
	/// 数据访问类:Sms_Alert
	/// </summary>
	public class Sms_Alert
	{
		public Sms_Alert()
		{}
		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(long alertSetID,DateTime opDate)
		{
			// True when a row has this AlertSetID and an OpDate equal to opDate. The comparison is
			// on the whole DateTime, so a value with a time of day matches only rows stored with
			// that same time.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Sms_Alert");
			strSql.Append(" where AlertSetID=@AlertSetID and OpDate=@OpDate");
			SqlParameter[] parameters = {
					new SqlParameter("@AlertSetID", SqlDbType.BigInt,8),
					new SqlParameter("@OpDate", SqlDbType.DateTime)};
			parameters[0].Value = alertSetID;
			parameters[1].Value = opDate;

			return DbConfig.DbHelperSQL.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long Add(BRABENOR.Sms.Model.Sms_Alert model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Sms_Alert(");
			strSql.Append("AlertSetID,OpDate,OpTime)");
			strSql.Append(" values (");
			strSql.Append("@AlertSetID,@OpDate,@OpTime)");
			// The batch inserts and then selects @@IDENTITY, so GetSingle yields the new AlertID.
			// That value is numeric and Convert.ToInt64 turns it into a long; a null result is
			// reported as 0.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@AlertSetID", SqlDbType.BigInt,8),
					new SqlParameter("@OpDate", SqlDbType.DateTime),
					new SqlParameter("@OpTime", SqlDbType.DateTime)};
			parameters[0].Value = model.AlertSetID;
			parameters[1].Value = model.OpDate;
			parameters[2].Value = model.OpTime;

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
		public void Add(BRABENOR.Sms.Model.Sms_Alert model, out string strSQL, out SqlParameter[] parameters)
		{
			// Same insert without the identity query. Nothing runs here, and the caller gets only
			// the statement and its parameters, so no new AlertID comes back.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Sms_Alert(");
			strSql.Append("AlertSetID,OpDate,OpTime)");
			strSql.Append(" values (");
			strSql.Append("@AlertSetID,@OpDate,@OpTime)");
			SqlParameter[] tempparameters = {
					new SqlParameter("@AlertSetID", SqlDbType.BigInt,8),
					new SqlParameter("@OpDate", SqlDbType.DateTime),
					new SqlParameter("@OpTime", SqlDbType.DateTime)};
			tempparameters[0].Value = model.AlertSetID;
			tempparameters[1].Value = model.OpDate;
			tempparameters[2].Value = model.OpTime;

			parameters = tempparameters;
			strSQL = strSql.ToString();
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(BRABENOR.Sms.Model.Sms_Alert model)
		{
			// Overwrites all three columns of the row whose AlertID matches model.AlertID, and
			// returns false when no row has that id.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Sms_Alert set ");
			strSql.Append("AlertSetID=@AlertSetID,");
			strSql.Append("OpDate=@OpDate,");
			strSql.Append("OpTime=@OpTime");
			strSql.Append(" where AlertID=@AlertID");
			SqlParameter[] parameters = {
					new SqlParameter("@AlertSetID", SqlDbType.BigInt,8),
					new SqlParameter("@OpDate", SqlDbType.DateTime),
					new SqlParameter("@OpTime", SqlDbType.DateTime),
					new SqlParameter("@AlertID", SqlDbType.BigInt,8)};
			parameters[0].Value = model.AlertSetID;
			parameters[1].Value = model.OpDate;
			parameters[2].Value = model.OpTime;
			parameters[3].Value = model.AlertID;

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
		public void Update(BRABENOR.Sms.Model.Sms_Alert model, out string strSQL, out SqlParameter[] parameters)
		{
			// Builds the same update as the overload above but only returns it. The parameter
			// names must stay in step with the placeholders, because they are bound by name.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Sms_Alert set ");
			strSql.Append("AlertSetID=@AlertSetID,");
			strSql.Append("OpDate=@OpDate,");
			strSql.Append("OpTime=@OpTime");
			strSql.Append(" where AlertID=@AlertID");
			SqlParameter[] tempparameters = {
					new SqlParameter("@AlertSetID", SqlDbType.BigInt,8),
					new SqlParameter("@OpDate", SqlDbType.DateTime),
					new SqlParameter("@OpTime", SqlDbType.DateTime),
					new SqlParameter("@AlertID", SqlDbType.BigInt,8)};
			tempparameters[0].Value = model.AlertSetID;
			tempparameters[1].Value = model.OpDate;
			tempparameters[2].Value = model.OpTime;
			tempparameters[3].Value = model.AlertID;

			parameters = tempparameters;
			strSQL = strSql.ToString();
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(long AlertID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Sms_Alert ");
			strSql.Append(" where AlertID=@AlertID");
			SqlParameter[] parameters = {
					new SqlParameter("@AlertID", SqlDbType.BigInt,8)};
			parameters[0].Value = AlertID;

			// True if at least one row was removed, false if none had this id.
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
		public bool DeleteList(string AlertIDlist )
		{
			// Any character other than a digit, comma, space or minus sign makes the method return
			// false before the database is touched. For example, "3, 7,12" passes and builds
			// "where AlertID in (3, 7,12)".
			if (AlertIDlist != null)
			{
				foreach (char c in AlertIDlist)
				{
					if (!char.IsDigit(c) && c != ',' && c != ' ' && c != '-')
						return false;
				}
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Sms_Alert ");
			strSql.Append(" where AlertID in ("+AlertIDlist + ")  ");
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
		public BRABENOR.Sms.Model.Sms_Alert GetModel(long AlertID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 AlertID,AlertSetID,OpDate,OpTime from Sms_Alert ");
			strSql.Append(" where AlertID=@AlertID");
			SqlParameter[] parameters = {
					new SqlParameter("@AlertID", SqlDbType.BigInt,8)};
			parameters[0].Value = AlertID;

			BRABENOR.Sms.Model.Sms_Alert model=new BRABENOR.Sms.Model.Sms_Alert();
			DataSet ds=DbConfig.DbHelperSQL.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// A NULL column becomes DBNull, whose text is empty, so that field keeps the new
				// model's value instead of failing in Parse.
				if(ds.Tables[0].Rows[0]["AlertID"]!=null && ds.Tables[0].Rows[0]["AlertID"].ToString()!="")
				{
					model.AlertID=long.Parse(ds.Tables[0].Rows[0]["AlertID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["AlertSetID"]!=null && ds.Tables[0].Rows[0]["AlertSetID"].ToString()!="")
				{
					model.AlertSetID=long.Parse(ds.Tables[0].Rows[0]["AlertSetID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["OpDate"]!=null && ds.Tables[0].Rows[0]["OpDate"].ToString()!="")
				{
					model.OpDate=DateTime.Parse(ds.Tables[0].Rows[0]["OpDate"].ToString());
				}
				if(ds.Tables[0].Rows[0]["OpTime"]!=null && ds.Tables[0].Rows[0]["OpTime"].ToString()!="")
				{
					model.OpTime=DateTime.Parse(ds.Tables[0].Rows[0]["OpTime"].ToString());
				}
				return model;
			}
			else
			{
				// No matching row gives null, not an empty model.
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select AlertID,AlertSetID,OpDate,OpTime ");
			strSql.Append(" FROM Sms_Alert ");
			// strWhere must not be null, since Trim is called on it. An empty or blank string
			// returns the whole table; otherwise its text follows "where" as given.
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
			// A Top of 0 or less leaves out the top clause and returns every matching row. For
			// example, Top 5 gives "select  top 5 AlertID,...".
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" AlertID,AlertSetID,OpDate,OpTime ");
			strSql.Append(" FROM Sms_Alert ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// filedOrder is always appended after "order by", so it must name at least one sort
			// column for the statement to be complete.
			strSql.Append(" order by " + filedOrder);
			return DbConfig.DbHelperSQL.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
