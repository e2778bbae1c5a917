/*
 * Holds the name, status, user session, database name and connection string for one SOB entry, and
 * owns a private DbHelperSQL instance. Assigning ConnString points that helper at a database,
 * because the setter copies the value into the helper's connectionString. The other properties are
 * plain storage and do not affect the helper.
 */
using System;
using System.Data.SqlClient;
using BRABENOR.Member.Utility;

namespace BRABENOR.Sms.DBUtility
{
    /// <summary>
    /// 帐套
    /// </summary>
    public class SOB
    {
        string _userSession=null;
        string _guid=null;
        string _sobName = null;
        string _connString=null;
        string _status=null;
        string _DataBaseName = null;

        /// <summary>
        /// Assigned only in the constructors and exposed read-only, so each SOB keeps one helper
        /// for its whole lifetime.
        /// </summary>
        private DbHelperSQL _dbHelperSQL;
        public string Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }
        public string DataBaseName
        {
            get { return _DataBaseName; }
            set { _DataBaseName = value; }
        }

        

        /// <summary>
        /// 无参构造
        /// </summary>
        public SOB()
        {
            // The helper's connectionString stays untouched until ConnString is assigned.
            _dbHelperSQL = new DbHelperSQL();
        }

        /// <summary>
        /// 构造
        /// </summary>
        public SOB(string sobName, string connString)
        {
            // The helper must exist before ConnString is set below, because that setter writes
            // into it; reversing the order would throw a NullReferenceException.
            _dbHelperSQL = new DbHelperSQL();
            _sobName = sobName;
            this.ConnString = connString;
        }

        /// <summary>
        /// 用户Session
        /// </summary>
        public string UserSession
        {
            get { return _userSession; }
            set { _userSession = value; }
        }

        /// <summary>
        /// 帐套名称
        /// </summary>
        public string SobName
        {
            get { return _sobName; }
            set { _sobName = value; }
        }

        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public string ConnString
        {
            
                get { return _connString; }
                set
                {
                    // The helper is updated first and the field second, so after any assignment
                    // through this property both hold the same string.
                    this.DbHelperSQL.connectionString = value;
                    _connString = value;
                }
            
        }

        /// <summary>
        /// 状态
        /// </summary>
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// SQLHelper
        /// </summary>
        public DbHelperSQL DbHelperSQL
        {
            get { return _dbHelperSQL; }
        }

    }
}
