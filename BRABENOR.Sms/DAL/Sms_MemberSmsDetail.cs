/*
 * Data access for Sms_MemberSmsDetail rows, each tying a member and a parent MemberSmsID to sent
 * content, a send date and a status. Inserts and updates come in two forms. The run-now form
 * executes through DbConfig.DbHelperSQL and reports a new id or whether a row changed. The
 * build-only form hands back SQL and parameters for the caller to execute. Reads either map one
 * row by key into a model or return a DataSet for a caller-written filter.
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
	/// 数据访问类:Sms_MemberSmsDetail
	/// </summary>
	public class Sms_MemberSmsDetail
	{
		public Sms_MemberSmsDetail()
		{}
		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(long MemberSmsDetailID)
		{
			// Checks by MemberSmsDetailID alone; other columns are not compared.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Sms_MemberSmsDetail");
			strSql.Append(" where MemberSmsDetailID=@MemberSmsDetailID");
			SqlParameter[] parameters = {
					new SqlParameter("@MemberSmsDetailID", SqlDbType.BigInt,8)};
			parameters[0].Value = MemberSmsDetailID;

			return DbConfig.DbHelperSQL.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public long Add(BRABENOR.Sms.Model.Sms_MemberSmsDetail model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Sms_MemberSmsDetail(");
			strSql.Append("MemberSmsID,MemberID,SendContent,SendDate,Status)");
			strSql.Append(" values (");
			strSql.Append("@MemberSmsID,@MemberID,@SendContent,@SendDate,@Status)");
			// The insert and the identity query run as one batch, so the value GetSingle returns
			// is the new MemberSmsDetailID, and null becomes 0.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@MemberSmsID", SqlDbType.BigInt,8),
					new SqlParameter("@MemberID", SqlDbType.BigInt,8),
					new SqlParameter("@SendContent", SqlDbType.VarChar,1000),
					new SqlParameter("@SendDate", SqlDbType.DateTime),
					new SqlParameter("@Status", SqlDbType.Int,4)};
			// Indexes follow the array above, from 0 for MemberSmsID to 4 for Status. The names,
			// not the positions, tie each value to its placeholder in the SQL.
			parameters[0].Value = model.MemberSmsID;
			parameters[1].Value = model.MemberID;
			parameters[2].Value = model.SendContent;
			parameters[3].Value = model.SendDate;
			parameters[4].Value = model.Status;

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
		public void Add(BRABENOR.Sms.Model.Sms_MemberSmsDetail model, out string strSQL, out SqlParameter[] parameters)
		{
			// Build-only insert. It leaves out the identity query, runs nothing and gives the
			// caller the statement and parameters, so the new id is not returned.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Sms_MemberSmsDetail(");
			strSql.Append("MemberSmsID,MemberID,SendContent,SendDate,Status)");
			strSql.Append(" values (");
			strSql.Append("@MemberSmsID,@MemberID,@SendContent,@SendDate,@Status)");
			SqlParameter[] tempparameters = {
					new SqlParameter("@MemberSmsID", SqlDbType.BigInt,8),
					new SqlParameter("@MemberID", SqlDbType.BigInt,8),
					new SqlParameter("@SendContent", SqlDbType.VarChar,1000),
					new SqlParameter("@SendDate", SqlDbType.DateTime),
					new SqlParameter("@Status", SqlDbType.Int,4)};
			tempparameters[0].Value = model.MemberSmsID;
			tempparameters[1].Value = model.MemberID;
			tempparameters[2].Value = model.SendContent;
			tempparameters[3].Value = model.SendDate;
			tempparameters[4].Value = model.Status;

			parameters = tempparameters;
			strSQL = strSql.ToString();
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(BRABENOR.Sms.Model.Sms_MemberSmsDetail model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Sms_MemberSmsDetail set ");
			strSql.Append("MemberSmsID=@MemberSmsID,");
			strSql.Append("MemberID=@MemberID,");
			strSql.Append("SendContent=@SendContent,");
			strSql.Append("SendDate=@SendDate,");
			strSql.Append("Status=@Status");
			// The row is chosen by model.MemberSmsDetailID, the sixth parameter. Every other
			// column is overwritten with whatever the model holds, so a partly filled model
			// replaces stored values.
			strSql.Append(" where MemberSmsDetailID=@MemberSmsDetailID");
			SqlParameter[] parameters = {
					new SqlParameter("@MemberSmsID", SqlDbType.BigInt,8),
					new SqlParameter("@MemberID", SqlDbType.BigInt,8),
					new SqlParameter("@SendContent", SqlDbType.VarChar,1000),
					new SqlParameter("@SendDate", SqlDbType.DateTime),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@MemberSmsDetailID", SqlDbType.BigInt,8)};
			parameters[0].Value = model.MemberSmsID;
			parameters[1].Value = model.MemberID;
			parameters[2].Value = model.SendContent;
			parameters[3].Value = model.SendDate;
			parameters[4].Value = model.Status;
			parameters[5].Value = model.MemberSmsDetailID;

			// True when at least one row was updated, false when the id matched nothing.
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
		public void Update(BRABENOR.Sms.Model.Sms_MemberSmsDetail model, out string strSQL, out SqlParameter[] parameters)
		{
			// Same update text and parameter set as the run-now form. The two must change together
			// so both paths write the same columns.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Sms_MemberSmsDetail set ");
			strSql.Append("MemberSmsID=@MemberSmsID,");
			strSql.Append("MemberID=@MemberID,");
			strSql.Append("SendContent=@SendContent,");
			strSql.Append("SendDate=@SendDate,");
			strSql.Append("Status=@Status");
			strSql.Append(" where MemberSmsDetailID=@MemberSmsDetailID");
			SqlParameter[] tempparameters = {
					new SqlParameter("@MemberSmsID", SqlDbType.BigInt,8),
					new SqlParameter("@MemberID", SqlDbType.BigInt,8),
					new SqlParameter("@SendContent", SqlDbType.VarChar,1000),
					new SqlParameter("@SendDate", SqlDbType.DateTime),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@MemberSmsDetailID", SqlDbType.BigInt,8)};
			tempparameters[0].Value = model.MemberSmsID;
			tempparameters[1].Value = model.MemberID;
			tempparameters[2].Value = model.SendContent;
			tempparameters[3].Value = model.SendDate;
			tempparameters[4].Value = model.Status;
			tempparameters[5].Value = model.MemberSmsDetailID;

			parameters = tempparameters;
			strSQL = strSql.ToString();
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(long MemberSmsDetailID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Sms_MemberSmsDetail ");
			strSql.Append(" where MemberSmsDetailID=@MemberSmsDetailID");
			SqlParameter[] parameters = {
					new SqlParameter("@MemberSmsDetailID", SqlDbType.BigInt,8)};
			parameters[0].Value = MemberSmsDetailID;

			// An id that matches no row gives a count of 0 and so false.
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
		public bool DeleteList(string MemberSmsDetailIDlist )
		{
			// Every character must be a digit, comma, space or minus sign, or false is returned
			// before any SQL is built. For example, "10, 11" builds "where MemberSmsDetailID in
			// (10, 11)".
			if (MemberSmsDetailIDlist != null)
			{
				foreach (char c in MemberSmsDetailIDlist)
				{
					if (!char.IsDigit(c) && c != ',' && c != ' ' && c != '-')
						return false;
				}
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Sms_MemberSmsDetail ");
			strSql.Append(" where MemberSmsDetailID in ("+MemberSmsDetailIDlist + ")  ");
			// Runs without parameters, since the ids are part of the text, and returns true when
			// any row was deleted.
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
		public BRABENOR.Sms.Model.Sms_MemberSmsDetail GetModel(long MemberSmsDetailID)
		{
			StringBuilder strSql=new StringBuilder();
			// Selects the six columns by key with top 1, so at most one row is mapped.
			strSql.Append("select  top 1 MemberSmsDetailID,MemberSmsID,MemberID,SendContent,SendDate,Status from Sms_MemberSmsDetail ");
			strSql.Append(" where MemberSmsDetailID=@MemberSmsDetailID");
			SqlParameter[] parameters = {
					new SqlParameter("@MemberSmsDetailID", SqlDbType.BigInt,8)};
			parameters[0].Value = MemberSmsDetailID;

			BRABENOR.Sms.Model.Sms_MemberSmsDetail model=new BRABENOR.Sms.Model.Sms_MemberSmsDetail();
			DataSet ds=DbConfig.DbHelperSQL.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				// Numeric and date columns are parsed only when their text is not empty. A NULL
				// SendDate, for example, leaves the model's SendDate as it was rather than
				// throwing in DateTime.Parse.
				if(ds.Tables[0].Rows[0]["MemberSmsDetailID"]!=null && ds.Tables[0].Rows[0]["MemberSmsDetailID"].ToString()!="")
				{
					model.MemberSmsDetailID=long.Parse(ds.Tables[0].Rows[0]["MemberSmsDetailID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["MemberSmsID"]!=null && ds.Tables[0].Rows[0]["MemberSmsID"].ToString()!="")
				{
					model.MemberSmsID=long.Parse(ds.Tables[0].Rows[0]["MemberSmsID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["MemberID"]!=null && ds.Tables[0].Rows[0]["MemberID"].ToString()!="")
				{
					model.MemberID=long.Parse(ds.Tables[0].Rows[0]["MemberID"].ToString());
				}
				// SendContent gets only a null check, so a NULL value reads as DBNull and becomes
				// "".
				if(ds.Tables[0].Rows[0]["SendContent"]!=null)
				{
					model.SendContent=ds.Tables[0].Rows[0]["SendContent"].ToString();
				}
				if(ds.Tables[0].Rows[0]["SendDate"]!=null && ds.Tables[0].Rows[0]["SendDate"].ToString()!="")
				{
					model.SendDate=DateTime.Parse(ds.Tables[0].Rows[0]["SendDate"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Status"]!=null && ds.Tables[0].Rows[0]["Status"].ToString()!="")
				{
					model.Status=int.Parse(ds.Tables[0].Rows[0]["Status"].ToString());
				}
				return model;
			}
			else
			{
				// No row with this id returns null, so callers must check before using the model.
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select MemberSmsDetailID,MemberSmsID,MemberID,SendContent,SendDate,Status ");
			strSql.Append(" FROM Sms_MemberSmsDetail ");
			// strWhere must be non-null for Trim. Empty or blank means no filter, and the whole
			// table comes back.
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
			if(Top>0)
			{
				// Only a positive Top adds the top clause. For example, Top 20 with strWhere
				// "Status=1" and filedOrder "SendDate desc" selects the first 20 matching rows,
				// ordered by SendDate descending.
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" MemberSmsDetailID,MemberSmsID,MemberID,SendContent,SendDate,Status ");
			strSql.Append(" FROM Sms_MemberSmsDetail ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// filedOrder is always appended, so it must hold at least one column name.
			strSql.Append(" order by " + filedOrder);
			return DbConfig.DbHelperSQL.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
