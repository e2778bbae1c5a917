/*
 * Runs SQL text against SQL Server using the public connectionString, which must be set before any
 * call. The simple methods each open a new connection, prepare the command through PrepareCommand,
 * execute it and dispose the connection, so nothing carries over between calls. The transaction
 * methods instead use a connection and transaction that the caller gets from BeginTrain. They run
 * CommandInfo items on it and end with CommitTrain or RollBackTrain, after which the caller closes
 * the connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace BRABENOR.Sms.DBUtility
{
    /// <summary>
    /// 数据访问类（SQL Server）
    /// </summary>
    public class DbHelperSQL
    {
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public string connectionString;

        public DbHelperSQL()
        { }

        #region 执行简单SQL语句

        /// <summary>
        /// 是否存在（第一行第一列的计数大于0）
        /// </summary>
        public bool Exists(string strSql, params SqlParameter[] cmdParms)
        {
            // The statement must return a count in its first column. A null scalar, from no rows
            // or a NULL value, counts as not existing; any count above 0 counts as existing.
            object obj = GetSingle(strSql, cmdParms);
            if (obj == null)
            {
                return false;
            }
            return Convert.ToInt32(obj) > 0;
        }

        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        public int ExecuteSql(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                    int rows = cmd.ExecuteNonQuery();
                    // Clearing detaches the caller's SqlParameter objects from this command,
                    // because a parameter can belong to only one command's collection and the same
                    // objects may be reused.
                    cmd.Parameters.Clear();
                    return rows;
                }
            }
        }

        /// <summary>
        /// 执行查询，返回第一行第一列（无记录或DBNull时返回null）
        /// </summary>
        public object GetSingle(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                    object obj = cmd.ExecuteScalar();
                    cmd.Parameters.Clear();
                    // DBNull is folded into null so callers need only one check; for example,
                    // max() over an empty table comes back as null here.
                    if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
                    {
                        return null;
                    }
                    return obj;
                }
            }
        }

        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        public DataSet Query(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                SqlCommand cmd = new SqlCommand();
                PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    DataSet ds = new DataSet();
                    // Results go into a table named "ds", which callers read as Tables[0]. Fill
                    // uses the connection that PrepareCommand has already opened.
                    da.Fill(ds, "ds");
                    cmd.Parameters.Clear();
                    return ds;
                }
            }
        }

        #endregion

        #region 事务

        /// <summary>
        /// 打开连接并开始事务；调用者提交或回滚后关闭连接
        /// </summary>
        public void BeginTrain(out SqlConnection conn, out SqlTransaction tran)
        {
            // The caller owns conn and tran and must keep both until Commit or Rollback; nothing
            // here disposes conn, so the caller closes it.
            conn = new SqlConnection(connectionString);
            conn.Open();
            tran = conn.BeginTransaction();
        }

        /// <summary>
        /// 在事务中执行一条命令，返回影响的记录数
        /// </summary>
        public int ExecuteSqlTran(SqlConnection conn, SqlTransaction tran, CommandInfo cmdInfo)
        {
            using (SqlCommand cmd = new SqlCommand())
            {
                // Passing tran is required, because SqlClient rejects a command on a connection
                // with a pending local transaction unless the command is enlisted in it. The
                // connection is already open, so PrepareCommand leaves it as it is.
                PrepareCommand(cmd, conn, tran, cmdInfo.CommandText, cmdInfo.Parameters);
                int rows = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return rows;
            }
        }

        /// <summary>
        /// 在事务中执行一条查询，返回DataSet
        /// </summary>
        public DataSet ExecuteSqlTranRet(SqlConnection conn, SqlTransaction tran, CommandInfo cmdInfo)
        {
            SqlCommand cmd = new SqlCommand();
            PrepareCommand(cmd, conn, tran, cmdInfo.CommandText, cmdInfo.Parameters);
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
            {
                DataSet ds = new DataSet();
                da.Fill(ds, "ds");
                cmd.Parameters.Clear();
                return ds;
            }
        }

        /// <summary>
        /// 提交事务
        /// </summary>
        public void CommitTrain(SqlTransaction tran)
        {
            // After Commit or Rollback the transaction cannot be used again; start another with
            // BeginTrain.
            tran.Commit();
        }

        /// <summary>
        /// 回滚事务
        /// </summary>
        public void RollBackTrain(SqlTransaction tran)
        {
            tran.Rollback();
        }

        #endregion

        private static void PrepareCommand(SqlCommand cmd, SqlConnection conn, SqlTransaction trans, string cmdText, SqlParameter[] cmdParms)
        {
            // The connection is opened only when needed, so the transaction methods reuse their
            // open connection while the simple methods get theirs opened here.
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            if (trans != null)
                cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            if (cmdParms != null)
            {
                foreach (SqlParameter parameter in cmdParms)
                {
                    // 未赋值（null）的参数按数据库NULL传递
                    if ((parameter.Direction == ParameterDirection.InputOutput || parameter.Direction == ParameterDirection.Input) &&
                        (parameter.Value == null))
                    {
                        // SqlClient treats a null Value as a missing parameter and fails the
                        // query, so a null model Remark, for example, is sent as NULL instead.
                        // This changes the caller's parameter object itself.
                        parameter.Value = DBNull.Value;
                    }
                    cmd.Parameters.Add(parameter);
                }
            }
        }
    }
}
