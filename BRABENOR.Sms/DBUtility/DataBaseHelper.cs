/*
 * Administers a SQL Server instance through ADO.NET. It builds a connection string aimed at
 * master, then runs create, drop, attach, detach, backup, restore, shrink and option changes, and
 * it queries database lists, the server version and file metadata. Most operations open a new
 * SqlConnection per call, keep it and its SqlCommand in the shared Conn and Comm fields, run one
 * command and close the connection in finally. Calls that target a named database first send a
 * separate "use [name]" batch on the same connection, so the next statement runs in that database.
 * SetConnectionString or the ConnectionString setter has to run before any other call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace BRABENOR.Sms.DBUtility
{
	/// <summary>
	/// SQL Server 数据库管理
	/// </summary>
	public class DataBaseHelper:IDbManagerHelper
	{
        #region IDbManagerHelper 成员

        /// <summary>
        /// These fields are filled by SetConnectionString or by the matching properties. Setting
        /// the properties alone leaves ConnectionString unchanged, because only SetConnectionString
        /// builds it.
        /// </summary>
        private Boolean _SSPI = false;
        /// <summary>
        /// Empty strings by default, so reading a property before any setup gives "" and not null.
        /// </summary>
        private String _DbServer = "";
        private String _DbName = "";
        private String _DbUsername = "";
        private String _DbPwd = "";
        //连接字符串 
        private String _connectionString;
        /// <summary>
        /// Conn and Comm hold only the objects of the most recent call. Each method replaces them
        /// with fresh instances instead of reusing an open connection.
        /// </summary>
        private SqlConnection Conn;
        private SqlCommand Comm;

        /// <summary>
        /// 是否使用windos安全认证
        /// </summary>
        public bool SSPI
        {
            get { return _SSPI; }
            set { _SSPI = value; }
        }
        /// <summary>
        /// 数据库服务器
        /// </summary>
        public string DbServer
        {
            get { return _DbServer; }
            set { _DbServer = value; }
        }
        /// <summary>
        /// 数据库名称
        /// </summary>
        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }
        /// <summary>
        /// 登录名
        /// </summary>
        public string DbUsername
        {
            get { return _DbUsername; }
            set { _DbUsername = value; }
        }
        /// <summary>
        /// 密码
        /// </summary>
        public string DbPwd
        {
            get { return _DbPwd; }
            set { _DbPwd = value; }
        }
        /// <summary>
        /// 连接字符串
        /// </summary>
        public string ConnectionString
        {
            // This can be assigned directly with any full connection string, which bypasses the
            // fields above. DbName is never read when the string is built.
            get { return _connectionString; }
            set { _connectionString = value; }
        }
        /// <summary>
        /// 得到连接字符串
        /// </summary>
        /// <param name="SSPI"></param>
        /// <param name="Ip"></param>
        /// <param name="User"></param>
        /// <param name="Pass"></param>
        public void SetConnectionString(Boolean SSPI, String Ip, String User, String Pass)
        {
            // The arguments are stored first so the properties reflect the last configuration,
            // whichever branch builds the string.
            this._SSPI = SSPI;
            this._DbServer = Ip;
            this._DbUsername = User;
            this._DbPwd = Pass;
            // Each branch connects to master, so database-level statements need a "use" or a fully
            // qualified name. For example, SSPI false, Ip "server1", User "admin", Pass "" gives
            // "user id=admin;initial catalog=master;data source=server1;Connect Timeout=30".
            if (SSPI)
            {
                _connectionString = "Integrated Security=SSPI;Data Source=" + Ip + ";Initial Catalog=master";
            }
            else
            {
                // An empty password leaves out the password key entirely. A null Pass is not equal
                // to "", so it takes the else branch and the concatenation renders null as
                // nothing, giving "password=;".
                if (Pass == "")
                {
                    _connectionString = "user id=" + User + ";initial catalog=master;data source=" + Ip + ";Connect Timeout=30";
                }
                else
                {
                    _connectionString = "user id=" + User + ";password=" + Pass + ";initial catalog=master;data source=" + Ip + ";Connect Timeout=30";
                }
            }
        }
        #endregion

        /// <summary>
        /// 转义标识符
        /// </summary>
        private static string QuoteName(string name)
        {
            // Wraps an identifier in brackets and doubles any closing bracket inside it, for
            // example "a]b" becomes "[a]]b]". A null name becomes "[]".
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

        /// <summary>
        /// 转义字符串常量
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            // Doubles single quotes, for example "O'Neil" becomes "O''Neil", but adds no
            // surrounding quotes. Callers place the result between their own quote marks.
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// 检查联接是否成功
        /// </summary>
        /// <returns></returns>
        public Boolean TestConnection()
        {
            try
            {
                // Opens and closes immediately, so success means only that the server accepted the
                // credentials. The exception is rethrown to the caller rather than turned into
                // false.
                Conn = new SqlConnection(ConnectionString);
                Conn.Open();
                Conn.Close();
                return true;
            }
            catch (Exception e)
            {
                Conn.Close();
                throw e;
            }
        }
        /// <summary>
        /// 执行不返回数据结果集的语句
        /// </summary>
        /// <param name="strSQL">SQL字符串</param>
        public void ExecSQL(string strSQL)
        {
            try
            {
                Conn = new SqlConnection(ConnectionString);
                Conn.Open();
                Comm = new SqlCommand();
                Comm.Connection = Conn;
                Comm.CommandText = strSQL;
                Comm.CommandType = CommandType.Text;
                Comm.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// 执行不返回数据结果集的语句
        /// </summary>
        /// <param name="dbName">数据库名称</param>
        /// <param name="strSQL">SQL字符串</param>
        public void ExecSQL(string dbName, string strSQL)
        {
            try
            {
                Conn = new SqlConnection(ConnectionString);
                Conn.Open();
                Comm = new SqlCommand();
                Comm.Connection = Conn;
                // The "use" batch changes the connection's database context, and that context
                // persists for the second ExecuteNonQuery on the same connection.
                Comm.CommandText = "use " + QuoteName(dbName);
                Comm.ExecuteNonQuery();
                Comm.CommandText = strSQL;
                Comm.CommandType = CommandType.Text;
                Comm.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>    
        /// 创建数据库
        /// </summary>
        public void CreateDataBase(string newDataBaseName, string newPath)
        {
            // The file paths are newPath and the name joined directly, so newPath has to end with
            // a separator. For example, "D:\Data\" and "Shop" give "D:\Data\Shop.mdf" and
            // "D:\Data\Shop.ldf". The data file starts at 10 with a cap of 50 and growth of 5. The
            // log uses explicit MB sizes of 5, 25 and 5.
            String strSql = "USE master;\r\n" +
            "CREATE DATABASE " + QuoteName(newDataBaseName) + "\r\n" +
            "ON \r\n" +
            "( NAME = " + QuoteName(newDataBaseName) + ",\r\n" +
            "   FILENAME = '" + QuoteLiteral(newPath + newDataBaseName) + ".mdf'" + ",\r\n" +
            "   SIZE = 10,\r\n" +
            "   MAXSIZE = 50,\r\n" +
            "   FILEGROWTH = 5 )\r\n" +
            "LOG ON\r\n" +
            "( NAME = '" + QuoteLiteral(newDataBaseName) + "_log'" + ",\r\n" +
            "   FILENAME = '" + QuoteLiteral(newPath + newDataBaseName) + ".ldf'" + ",\r\n" +
            "   SIZE = 5MB,\r\n" +
            "   MAXSIZE = 25MB,\r\n" +
            "   FILEGROWTH = 5MB )";
            // Runs on the master-bound connection without a separate "use", because the batch
            // starts with USE master itself.
            ExecSQL(strSql);
        }

        public void DeleteDataBase(String dbName)
        {
            String strSql = "drop database " + QuoteName(dbName);
            // The drop runs after switching to master, so the connection is never using the
            // database it removes.
            ExecSQL("Master", strSql);
        }

        /// <summary>
        /// 附加数据库：能否把不属于当前SQLSERVER的数据库文件附加到当前的服务器上
        /// </summary>
        /// <param name="dataBaseName"></param>
        /// <param name="dataBase_MDF_Address"></param>
        /// <param name="dataBase_LDF_Address"></param>
        public void AppendDataBase2(string dataBaseName, string dataBase_MDF_Address, string dataBase_LDF_Address)
        {
            try
            {
                //依赖重复添加的异常而结束连接太不友好,提前取数据库名称
                if ((dataBaseName == null) || (dataBaseName == ""))
                {
                    try
                    {
                        // Only here is a missing name read from the .mdf header. Any failure of
                        // that lookup is ignored and the name stays null or empty.
                        dataBaseName = GetDbNameByMdfFile(dataBase_MDF_Address);
                    }
                    catch (Exception)
                    {
                    }
                }

                Conn = new SqlConnection(ConnectionString);
                Conn.Open();
                Comm = new SqlCommand();
                Comm.Connection = Conn;
                Comm.CommandText = "sp_attach_db";
                SqlParameter ParameterName = new SqlParameter("@dbname", SqlDbType.NVarChar);
                Comm.Parameters.Add(ParameterName);
                // A null name is sent as DBNull. An empty string is passed through unchanged.
                if (dataBaseName == null)
                {
                    ParameterName.Value = DBNull.Value;
                }
                else
                {
                    ParameterName.Value = dataBaseName;
                }
                // The procedure receives exactly two files, the .mdf as @filename1 and the .ldf as
                // @filename2.
                ParameterName = new SqlParameter("@filename1", SqlDbType.NVarChar);
                Comm.Parameters.Add(ParameterName);
                ParameterName.Value = dataBase_MDF_Address;
                ParameterName = new SqlParameter("@filename2", SqlDbType.NVarChar);
                Comm.Parameters.Add(ParameterName);
                ParameterName.Value = dataBase_LDF_Address;
                Comm.CommandType = CommandType.StoredProcedure;
                Comm.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                Conn.Close();
            }

        }

        /// <summary>
        /// 附加数据库
        /// </summary>
        /// <param name="dataBaseName"></param>
        /// <param name="dataBase_MDF_Address"></param>
        /// <param name="dataBase_LDF_Address"></param>
        public void AppendDataBase(string dataBaseName, string dataBase_MDF_Address, string dataBase_LDF_Address)
        {
            //依赖重复添加的异常而结束连接太不友好,提前取数据库名称
            if ((dataBaseName == null) || (dataBaseName == ""))
            {
                try
                {
                    dataBaseName = GetDbNameByMdfFile(dataBase_MDF_Address);
                }
                catch (Exception)
                {
                }
            }
            // This repeats the check after the header lookup. A database name still missing at
            // this point stops the attach with an exception before any SQL is sent.
            if ((dataBaseName == null) || (dataBaseName == ""))
            {
                throw new Exception("数据库名不能为空");
            }
            // The CREATE DATABASE ... FOR ATTACH form takes the same two files. The N prefix keeps
            // non-ASCII paths intact.
            string strSql = "CREATE DATABASE " +
            QuoteName(dataBaseName) + " ON \r\n" +
            "( FILENAME = N'" + QuoteLiteral(dataBase_MDF_Address) + "' ),\r\n" +
            "( FILENAME = N'" + QuoteLiteral(dataBase_LDF_Address) + "' )\r\n FOR ATTACH\r\n";
            ExecSQL("master", strSql);
        }
        /// <summary>
        /// 解除数据库关联
        /// </summary>
        /// <param name="dataBaseName"></param>
        public void DetachDataBase(string dataBaseName)
        {
            try
            {
                Conn = new SqlConnection(ConnectionString);
                Conn.Open();
                Comm = new SqlCommand();
                Comm.Connection = Conn;
                Comm.CommandText = "sp_detach_db";
                // The database name goes in as a parameter instead of being concatenated into SQL
                // text.
                Comm.Parameters.Add(new SqlParameter("dbname", SqlDbType.NVarChar));
                Comm.Parameters["dbname"].Value = dataBaseName;
                Comm.CommandType = CommandType.StoredProcedure;
                Comm.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// 备份数据库
        /// </summary>
        /// <param name="dataBaseName"></param>
        /// <param name="dataBaseOfBackupPath"></param>
        /// <param name="dataBaseOfBackupName"></param>
        public void BackupDataBase(string dataBaseName, string dataBaseOfBackupPath, string dataBaseOfBackupName)
        {
            try
            {
                Conn = new SqlConnection(ConnectionString);
                Conn.Open();
                Comm = new SqlCommand();
                Comm.Connection = Conn;
                // The database name and the target file are both bound as parameters. BACKUP
                // DATABASE accepts a variable for either.
                Comm.CommandText = "use master;backup database @dbname to disk = @backupname;";
                Comm.Parameters.Add(new SqlParameter("dbname", SqlDbType.NVarChar));
                Comm.Parameters["dbname"].Value = dataBaseName;
                Comm.Parameters.Add(new SqlParameter("backupname", SqlDbType.NVarChar));
                // The path and file name are joined with no separator, so the path has to end with
                // one.
                Comm.Parameters["backupname"].Value = dataBaseOfBackupPath + dataBaseOfBackupName;
                Comm.CommandType = CommandType.Text;
                Comm.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// 备份数据库
        /// </summary>
        /// <param name="dataBaseName"></param>
        /// <param name="backFileName"></param>
        public void BackupDataBase(string dataBaseName, string backFileName)
        {
            try
            {
                Conn = new SqlConnection(ConnectionString);
                Conn.Open();
                Comm = new SqlCommand();
                Comm.Connection = Conn;
                Comm.CommandText = "use master;backup database @dbname to disk = @backupname;";
                Comm.Parameters.Add(new SqlParameter("dbname", SqlDbType.NVarChar));
                Comm.Parameters["dbname"].Value = dataBaseName;
                Comm.Parameters.Add(new SqlParameter("backupname", SqlDbType.NVarChar));
                Comm.Parameters["backupname"].Value = backFileName;
                Comm.CommandType = CommandType.Text;
                Comm.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// 恢复数据库，数据库结构参照目标数据库
        /// </summary>
        /// <param name="dataBaseName"></param>
        /// <param name="dataBaseOfBackupPath"></param>
        /// <param name="dataBaseOfBackupName"></param>
        /// <param name="logicalDataBaseName"></param>
        /// <param name="dataBase_MDF_Address"></param>
        /// <param name="dataBase_LDF_Address"></param>
        public void RestoreDataBase(string dataBaseName, string dataBaseOfBackupPath, string dataBaseOfBackupName, string logicalDataBaseName, string dataBase_MDF_Address, string dataBase_LDF_Address)
        {
            try
            {
                // The folder and file name are joined directly into one backup file path.
                string dataBaseOfBackup = dataBaseOfBackupPath + dataBaseOfBackupName;
                Conn = new SqlConnection(ConnectionString);
                Conn.Open();
                Comm = new SqlCommand();
                Comm.Connection = Conn;
                // The logical file names are assumed to be "<logical>_data" and "<logical>_Log".
                // For example, logicalDataBaseName "Shop" moves "Shop_data" to the .mdf address
                // and "Shop_Log" to the .ldf address. REPLACE overwrites an existing database, and
                // STATS = 10 reports progress every 10 percent. The RESTORE FILELISTONLY result
                // set is discarded by ExecuteNonQuery.
                Comm.CommandText = "use master;restore filelistonly from disk = @BackupFile;restore database @DataBaseName from disk = @BackupFile with move '"
                    + QuoteLiteral(logicalDataBaseName) + "_data' to '" + QuoteLiteral(dataBase_MDF_Address)
                    + "',move '" + QuoteLiteral(logicalDataBaseName) + "_Log' to '" + QuoteLiteral(dataBase_LDF_Address) + "',stats = 10, replace;";
                Comm.Parameters.Add(new SqlParameter("DataBaseName", SqlDbType.NVarChar));
                Comm.Parameters["DataBaseName"].Value = dataBaseName;
                Comm.Parameters.Add(new SqlParameter("BackupFile", SqlDbType.NVarChar));
                Comm.Parameters["BackupFile"].Value = dataBaseOfBackup;
                Comm.CommandType = CommandType.Text;
                Comm.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// 还原数据库，数据库结构参照目标数据库
        /// </summary>
        /// <param name="dataBaseName"></param>
        /// <param name="bakFileName"></param>
        public void RestoreDataBase(string dataBaseName, string bakFileName)
        {
            try
            {
                // The database has to exist already, because its current file locations become the
                // restore targets.
                string OcmdText = "select * from sysdatabases where name='" + QuoteLiteral(dataBaseName) + "'";
                DataSet DS = Query("Master", OcmdText);
                if (DS.Tables[0].Rows.Count == 0) throw new Exception("数据库" + dataBaseName + " 不存在");
                // The dbid from sysdatabases links to the database's rows in sysaltfiles.
                int dbId = int.Parse(DS.Tables[0].Rows[0]["dbid"].ToString());

                OcmdText = "select * from sysaltfiles where dbid=" + dbId;
                DS = Query("Master", OcmdText);

                string dBaddress = "";
                string dLaddress = "";
                // Files are matched by a case-insensitive extension check. When several match, the
                // last .mdf and the last .ldf win. If none match, an empty path is used in MOVE.
                foreach (DataRow DR in DS.Tables[0].Rows)
                {
                    string tempAddress = DR["fileName"].ToString();
                    if (tempAddress.EndsWith(".mdf", true, System.Globalization.CultureInfo.CurrentCulture))
                    {
                        dBaddress = tempAddress;
                    }
                    if (tempAddress.EndsWith(".ldf", true, System.Globalization.CultureInfo.CurrentCulture))
                    {
                        dLaddress = tempAddress;
                    }
                }

                string backFileName = bakFileName;
                Conn = new SqlConnection(ConnectionString);
                Conn.Open();
                Comm = new SqlCommand();
                Comm.Connection = Conn;
                // The logical names are taken from the database name as "<name>_data" and
                // "<name>_Log", so the backup has to use that naming.
                Comm.CommandText = "use master;restore filelistonly from disk = @BackupFile;restore database @DataBaseName from disk = @BackupFile with move '"
                    + QuoteLiteral(dataBaseName) + "_data' to '" + QuoteLiteral(dBaddress)
                    + "',move '" + QuoteLiteral(dataBaseName) + "_Log' to '" + QuoteLiteral(dLaddress) + "',stats = 10, replace;";
                Comm.Parameters.Add(new SqlParameter("DataBaseName", SqlDbType.NVarChar));
                Comm.Parameters["DataBaseName"].Value = dataBaseName;
                Comm.Parameters.Add(new SqlParameter("BackupFile", SqlDbType.NVarChar));
                Comm.Parameters["BackupFile"].Value = backFileName;
                Comm.CommandType = CommandType.Text;
                Comm.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Conn may still be null here when the failure happened during the two Query
                // lookups, before any connection was created.
                if (Conn != null) Conn.Close();
            }
        }
        /// <summary>
        /// 压缩数据
        /// </summary>
        /// <param name="dataBaseName">数据库名称</param>
        /// <param name="percent">截余空间百分比</param>
        public void CompressDatabase(string dataBaseName, string percent)
        {
            try
            {
                Conn = new SqlConnection(ConnectionString);
                Conn.Open();
                Comm = new SqlCommand();
                Comm.Connection = Conn;
                // The percent string is parsed first, so a non-numeric value throws a
                // FormatException before any SQL runs. For example, "Shop" and "10" give "DBCC
                // SHRINKDATABASE ([Shop],10)", which asks the server to leave 10 percent free
                // space.
                Comm.CommandText = "DBCC SHRINKDATABASE (" + QuoteName(dataBaseName) + "," + int.Parse(percent) + ")";
                Comm.CommandType = CommandType.Text;
                Comm.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// 设置数据库为只读
        /// </summary>
        /// <param name="dataBaseName">数据库名称</param>
        public void ReadOnlyDatabase(string dataBaseName)
        {
            try
            {
                Conn = new SqlConnection(ConnectionString);
                Conn.Open();
                Comm = new SqlCommand();
                Comm.Connection = Conn;
                // The name is embedded as a quoted literal, so it is escaped with QuoteLiteral
                // rather than QuoteName.
                Comm.CommandText = @"USE master; EXEC sp_dboption '" + QuoteLiteral(dataBaseName) + "', 'read only', 'TRUE'";
                Comm.CommandType = CommandType.Text;
                Comm.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// 设置数据库为脱机
        /// </summary>
        /// <param name="dataBaseName">数据库名称</param>
        public void OfflineDatabase(string dataBaseName)
        {
            try
            {
                Conn = new SqlConnection(ConnectionString);
                Conn.Open();
                Comm = new SqlCommand();
                Comm.Connection = Conn;
                // Same pattern as ReadOnlyDatabase, with the 'offline' option.
                Comm.CommandText = @"USE master; EXEC sp_dboption '" + QuoteLiteral(dataBaseName) + "', 'offline', 'TRUE'";
                Comm.CommandType = CommandType.Text;
                Comm.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                Conn.Close();
            }
        }
        /// <summary>
        /// Dbreader
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public SqlDataReader ExecuteReader(string dbName, string strSQL)
        {
            // The connection is local, not stored in Conn, because it has to outlive this method
            // together with the returned reader.
            SqlConnection mconnection = new SqlConnection(ConnectionString);
            SqlCommand mcommand = new SqlCommand(strSQL, mconnection);
            try
            {
                mconnection.Open();
                mcommand.CommandText = "use " + QuoteName(dbName);
                mcommand.ExecuteNonQuery();
                mcommand.CommandText = strSQL;
                // With CloseConnection, the caller owns the reader, and closing it closes the
                // connection.
                SqlDataReader mDataReader = mcommand.ExecuteReader(CommandBehavior.CloseConnection);
                return mDataReader;

            }
            catch (SqlException ex)
            {
                // Only on a SqlException is the connection closed here before the exception is
                // rethrown.
                mconnection.Close();
                throw ex;
            }
        }
        /// <summary>
        /// 返回结果数据集
        /// </summary>
        /// <param name="dbName">数据库名称</param>
        /// <param name="SQLString">查询的Sql语句</param>
        /// <returns></returns>
        public DataSet Query(string dbName, string SQLString)
        {
            // The using block disposes the connection after Fill, so the returned DataSet is fully
            // detached.
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                DataSet ds = new DataSet();
                try
                {
                    SqlCommand comm = new SqlCommand();
                    comm.Connection = connection;
                    connection.Open();
                    comm.CommandText = "use " + QuoteName(dbName);
                    comm.ExecuteNonQuery();
                    // The adapter reuses the already open connection, so the "use" context applies
                    // to SQLString. Fill leaves an already open connection open. The single table
                    // is named "ds", so callers read Tables[0].
                    SqlDataAdapter MyAdapter = new SqlDataAdapter(SQLString, connection);
                    MyAdapter.Fill(ds, "ds");
                }
                catch (SqlException ex)
                {
                    // The SqlException is replaced by a plain Exception that carries only its
                    // message.
                    throw new Exception(ex.Message);
                }
                return ds;
            }
        }
        /// <summary>
        /// 返回数据库列表
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.List<string> GetDBList()
        {
            string SqlText = "select name from sysdatabases";
            System.Collections.Generic.List<string> dbList = new System.Collections.Generic.List<string>();
            // Each row's first column is read as a string. Closing the reader also closes its
            // connection.
            SqlDataReader reader = ExecuteReader("master", SqlText);
            
            while (reader.Read())
            {
                dbList.Add(reader.GetString(0));
            }
            reader.Close();
            return dbList;
        }
        /// <summary>
        /// 返回版本
        /// </summary>
        /// <returns></returns>
        public string GetVersion()
        {
            try
            {
                string SqlText = "execute master..sp_msgetversion ";
                // Returns the first cell of the first row.
                return Query("master", SqlText).Tables[0].Rows[0][0].ToString();
            }
            catch (Exception Ex)
            {
                // Any failure, including an empty result, yields "" instead of an exception.
                string s=Ex.Message;
                return "";
            }
        }
        /// <summary>
        /// 根据MDF 文件检查得到数据库名称
        /// </summary>
        /// <param name="mdfFile"></param>
        /// <returns></returns>
        public string GetDbNameByMdfFile(string mdfFile)
        {

            // Option 2 makes the server read the primary file header and return property/value
            // rows. The row whose property is "database name", matched without regard to case,
            // supplies the name. If no such row exists, "" is returned.
            string SqlText = "dbcc checkprimaryfile(N'" + QuoteLiteral(mdfFile) + "', 2)";
            DataSet DS = Query("master", SqlText);
            foreach (DataRow DR in DS.Tables[0].Rows)
            {
                if (DR["property"].ToString().ToLower() == "database name")
                {
                    return DR["value"].ToString();
                }
            }
            return "";
        }

	}
}
