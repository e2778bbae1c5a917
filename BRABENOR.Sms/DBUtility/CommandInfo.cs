/*
 * Pairs a SQL statement with its parameters, so the statement text and arrays returned by the
 * out-parameter Add and Update methods can be passed to DbHelperSQL's transaction methods.
 * EmptyParameters is a shared zero-length array for statements that take no parameters.
 */
using System.Data.SqlClient;

namespace BRABENOR.Sms.DBUtility
{
    /// <summary>
    /// 一条SQL命令（语句和参数），在事务中执行
    /// </summary>
    public class CommandInfo
    {
        /// <summary>
        /// 空参数
        /// </summary>
        public static readonly SqlParameter[] EmptyParameters = new SqlParameter[0];

        /// <summary>
        /// SQL语句
        /// </summary>
        public string CommandText;

        /// <summary>
        /// 参数
        /// </summary>
        public SqlParameter[] Parameters;

        public CommandInfo(string sqlText, SqlParameter[] para)
        {
            this.CommandText = sqlText;
            this.Parameters = para;
        }
    }
}
