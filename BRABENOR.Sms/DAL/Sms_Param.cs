/*
 * Builds the SQL for the Sms_Param table, keyed by ParaID, and runs it through
 * DbConfig.DbHelperSQL. Single-row methods send values as typed SqlParameters, while both GetList
 * overloads splice the caller's where and order text into the statement. Add and Update each come
 * in two forms: one executes at once, the other only hands back the statement and its parameters
 * through out arguments so a caller can run them on its own connection and transaction. Reads turn
 * every column into a string on the model.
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
	/// 数据访问类:Sms_Param
	/// </summary>
	public class Sms_Param
	{
		public Sms_Param()
		{}
		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string ParaID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Sms_Param");
			// The match is on the key alone; whether the row exists is decided by
			// DbConfig.DbHelperSQL.Exists from this count.
			strSql.Append(" where ParaID=@ParaID");
			// The declared sizes mirror the column widths, and ADO.NET cuts a longer string input
			// to the size given, so an eleven-character ParaID is sent as its first ten
			// characters.
			SqlParameter[] parameters = {
					new SqlParameter("@ParaID", SqlDbType.VarChar,10)};
			parameters[0].Value = ParaID;

			return DbConfig.DbHelperSQL.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(BRABENOR.Sms.Model.Sms_Param model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Sms_Param(");
			strSql.Append("ParaID,ParaName,ShowName,ParentID,ValueType,Value,Component,ValueGroup,Sort,Limit)");
			strSql.Append(" values (");
			strSql.Append("@ParaID,@ParaName,@ShowName,@ParentID,@ValueType,@Value,@Component,@ValueGroup,@Sort,@Limit)");
			// Values are set by index below, so the array order must follow the @names in the
			// statement; inserting a parameter here shifts every later index.
			SqlParameter[] parameters = {
					new SqlParameter("@ParaID", SqlDbType.VarChar,10),
					new SqlParameter("@ParaName", SqlDbType.VarChar,60),
					new SqlParameter("@ShowName", SqlDbType.VarChar,60),
					new SqlParameter("@ParentID", SqlDbType.VarChar,10),
					new SqlParameter("@ValueType", SqlDbType.VarChar,20),
					new SqlParameter("@Value", SqlDbType.VarChar,255),
					new SqlParameter("@Component", SqlDbType.VarChar,60),
					new SqlParameter("@ValueGroup", SqlDbType.VarChar,255),
					new SqlParameter("@Sort", SqlDbType.VarChar,10),
					new SqlParameter("@Limit", SqlDbType.VarChar,60)};
			parameters[0].Value = model.ParaID;
			parameters[1].Value = model.ParaName;
			parameters[2].Value = model.ShowName;
			parameters[3].Value = model.ParentID;
			parameters[4].Value = model.ValueType;
			parameters[5].Value = model.Value;
			parameters[6].Value = model.Component;
			parameters[7].Value = model.ValueGroup;
			parameters[8].Value = model.Sort;
			parameters[9].Value = model.Limit;

			// Runs the insert at once on its own command, outside any transaction; a duplicate
			// ParaID surfaces as whatever the helper does with the database error.
			DbConfig.DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 增加一条数据（只返回SQL语句和参数，在事务中执行）
		/// </summary>
		public void Add(BRABENOR.Sms.Model.Sms_Param model, out string strSQL, out SqlParameter[] parameters)
		{
			// The same statement and parameters as the first Add, but nothing is executed here.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Sms_Param(");
			strSql.Append("ParaID,ParaName,ShowName,ParentID,ValueType,Value,Component,ValueGroup,Sort,Limit)");
			strSql.Append(" values (");
			strSql.Append("@ParaID,@ParaName,@ShowName,@ParentID,@ValueType,@Value,@Component,@ValueGroup,@Sort,@Limit)");
			SqlParameter[] tempparameters = {
					new SqlParameter("@ParaID", SqlDbType.VarChar,10),
					new SqlParameter("@ParaName", SqlDbType.VarChar,60),
					new SqlParameter("@ShowName", SqlDbType.VarChar,60),
					new SqlParameter("@ParentID", SqlDbType.VarChar,10),
					new SqlParameter("@ValueType", SqlDbType.VarChar,20),
					new SqlParameter("@Value", SqlDbType.VarChar,255),
					new SqlParameter("@Component", SqlDbType.VarChar,60),
					new SqlParameter("@ValueGroup", SqlDbType.VarChar,255),
					new SqlParameter("@Sort", SqlDbType.VarChar,10),
					new SqlParameter("@Limit", SqlDbType.VarChar,60)};
			tempparameters[0].Value = model.ParaID;
			tempparameters[1].Value = model.ParaName;
			tempparameters[2].Value = model.ShowName;
			tempparameters[3].Value = model.ParentID;
			tempparameters[4].Value = model.ValueType;
			tempparameters[5].Value = model.Value;
			tempparameters[6].Value = model.Component;
			tempparameters[7].Value = model.ValueGroup;
			tempparameters[8].Value = model.Sort;
			tempparameters[9].Value = model.Limit;

			// Both out arguments are assigned only after every parameter has its value, so a
			// caller never receives a half-filled array.
			parameters = tempparameters;
			strSQL = strSql.ToString();
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(BRABENOR.Sms.Model.Sms_Param model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Sms_Param set ");
			strSql.Append("ParaName=@ParaName,");
			strSql.Append("ShowName=@ShowName,");
			strSql.Append("ParentID=@ParentID,");
			strSql.Append("ValueType=@ValueType,");
			strSql.Append("Value=@Value,");
			strSql.Append("Component=@Component,");
			strSql.Append("ValueGroup=@ValueGroup,");
			strSql.Append("Sort=@Sort,");
			strSql.Append("Limit=@Limit");
			strSql.Append(" where ParaID=@ParaID");
			// ParaID comes last because it is the key of the where clause rather than a column
			// being set, so it sits at index 9.
			SqlParameter[] parameters = {
					new SqlParameter("@ParaName", SqlDbType.VarChar,60),
					new SqlParameter("@ShowName", SqlDbType.VarChar,60),
					new SqlParameter("@ParentID", SqlDbType.VarChar,10),
					new SqlParameter("@ValueType", SqlDbType.VarChar,20),
					new SqlParameter("@Value", SqlDbType.VarChar,255),
					new SqlParameter("@Component", SqlDbType.VarChar,60),
					new SqlParameter("@ValueGroup", SqlDbType.VarChar,255),
					new SqlParameter("@Sort", SqlDbType.VarChar,10),
					new SqlParameter("@Limit", SqlDbType.VarChar,60),
					new SqlParameter("@ParaID", SqlDbType.VarChar,10)};
			parameters[0].Value = model.ParaName;
			parameters[1].Value = model.ShowName;
			parameters[2].Value = model.ParentID;
			parameters[3].Value = model.ValueType;
			parameters[4].Value = model.Value;
			parameters[5].Value = model.Component;
			parameters[6].Value = model.ValueGroup;
			parameters[7].Value = model.Sort;
			parameters[8].Value = model.Limit;
			parameters[9].Value = model.ParaID;

			// The row count decides the result: an unknown ParaID updates nothing and gives false,
			// and no row is inserted in its place.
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
		public void Update(BRABENOR.Sms.Model.Sms_Param model, out string strSQL, out SqlParameter[] parameters)
		{
			// Builds the same update as the method above without executing it, for a caller's
			// transaction.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Sms_Param set ");
			strSql.Append("ParaName=@ParaName,");
			strSql.Append("ShowName=@ShowName,");
			strSql.Append("ParentID=@ParentID,");
			strSql.Append("ValueType=@ValueType,");
			strSql.Append("Value=@Value,");
			strSql.Append("Component=@Component,");
			strSql.Append("ValueGroup=@ValueGroup,");
			strSql.Append("Sort=@Sort,");
			strSql.Append("Limit=@Limit");
			strSql.Append(" where ParaID=@ParaID");
			SqlParameter[] tempparameters = {
					new SqlParameter("@ParaName", SqlDbType.VarChar,60),
					new SqlParameter("@ShowName", SqlDbType.VarChar,60),
					new SqlParameter("@ParentID", SqlDbType.VarChar,10),
					new SqlParameter("@ValueType", SqlDbType.VarChar,20),
					new SqlParameter("@Value", SqlDbType.VarChar,255),
					new SqlParameter("@Component", SqlDbType.VarChar,60),
					new SqlParameter("@ValueGroup", SqlDbType.VarChar,255),
					new SqlParameter("@Sort", SqlDbType.VarChar,10),
					new SqlParameter("@Limit", SqlDbType.VarChar,60),
					new SqlParameter("@ParaID", SqlDbType.VarChar,10)};
			tempparameters[0].Value = model.ParaName;
			tempparameters[1].Value = model.ShowName;
			tempparameters[2].Value = model.ParentID;
			tempparameters[3].Value = model.ValueType;
			tempparameters[4].Value = model.Value;
			tempparameters[5].Value = model.Component;
			tempparameters[6].Value = model.ValueGroup;
			tempparameters[7].Value = model.Sort;
			tempparameters[8].Value = model.Limit;
			tempparameters[9].Value = model.ParaID;

			parameters = tempparameters;
			strSQL = strSql.ToString();
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(string ParaID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Sms_Param ");
			strSql.Append(" where ParaID=@ParaID");
			SqlParameter[] parameters = {
					new SqlParameter("@ParaID", SqlDbType.VarChar,10)};
			parameters[0].Value = ParaID;

			// Likewise, false means no row had this ParaID; deleting twice gives true and then
			// false.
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
		public BRABENOR.Sms.Model.Sms_Param GetModel(string ParaID)
		{
			StringBuilder strSql=new StringBuilder();
			// top 1 limits the result to one row even if the key were repeated in the table.
			strSql.Append("select  top 1 ParaID,ParaName,ShowName,ParentID,ValueType,Value,Component,ValueGroup,Sort,Limit from Sms_Param ");
			strSql.Append(" where ParaID=@ParaID");
			SqlParameter[] parameters = {
					new SqlParameter("@ParaID", SqlDbType.VarChar,10)};
			parameters[0].Value = ParaID;

			// The model is created before the query but returned only when a row is found;
			// otherwise the method returns null, so callers must check for it.
			BRABENOR.Sms.Model.Sms_Param model=new BRABENOR.Sms.Model.Sms_Param();
			DataSet ds=DbConfig.DbHelperSQL.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// A database NULL arrives as DBNull, which passes this test and becomes an empty
				// string, so a found model never has null fields from these columns.
				if(ds.Tables[0].Rows[0]["ParaID"]!=null)
				{
					model.ParaID=ds.Tables[0].Rows[0]["ParaID"].ToString();
				}
				if(ds.Tables[0].Rows[0]["ParaName"]!=null)
				{
					model.ParaName=ds.Tables[0].Rows[0]["ParaName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["ShowName"]!=null)
				{
					model.ShowName=ds.Tables[0].Rows[0]["ShowName"].ToString();
				}
				if(ds.Tables[0].Rows[0]["ParentID"]!=null)
				{
					model.ParentID=ds.Tables[0].Rows[0]["ParentID"].ToString();
				}
				if(ds.Tables[0].Rows[0]["ValueType"]!=null)
				{
					model.ValueType=ds.Tables[0].Rows[0]["ValueType"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Value"]!=null)
				{
					model.Value=ds.Tables[0].Rows[0]["Value"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Component"]!=null)
				{
					model.Component=ds.Tables[0].Rows[0]["Component"].ToString();
				}
				if(ds.Tables[0].Rows[0]["ValueGroup"]!=null)
				{
					model.ValueGroup=ds.Tables[0].Rows[0]["ValueGroup"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Sort"]!=null)
				{
					model.Sort=ds.Tables[0].Rows[0]["Sort"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Limit"]!=null)
				{
					model.Limit=ds.Tables[0].Rows[0]["Limit"].ToString();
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
			strSql.Append("select ParaID,ParaName,ShowName,ParentID,ValueType,Value,Component,ValueGroup,Sort,Limit ");
			strSql.Append(" FROM Sms_Param ");
			// An empty or blank strWhere selects the whole table, which is how GetAllList passes
			// "". Otherwise the text is added as given, so it must be valid SQL over these
			// columns.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// This query sends no parameters, so any values in strWhere must already be written
			// into the text.
			return DbConfig.DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// Top of zero or less omits TOP and returns every matching row; Top 5 gives "select
			// top 5 ParaID,…".
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" ParaID,ParaName,ShowName,ParentID,ValueType,Value,Component,ValueGroup,Sort,Limit ");
			strSql.Append(" FROM Sms_Param ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The order clause is always added, so filedOrder must name at least one column, for
			// example "Sort desc"; an empty string leaves a bare "order by" and the query fails.
			strSql.Append(" order by " + filedOrder);
			return DbConfig.DbHelperSQL.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
