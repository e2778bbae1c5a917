/*
 * Declares, as an internal interface, the operations a SQL Server management helper must supply.
 * These cover creating, attaching, detaching, backing up, restoring, shrinking, making read-only
 * and taking offline a named database. They also cover running SQL, reading or querying against a
 * given database name, listing databases and reporting the server version. The interface holds no
 * state and sets no order of calls.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;


namespace BRABENOR.Sms.DBUtility
{
    #region 数据库管理(包括创建和备份)
    //数据库管理机构
    //使用：创建数据库。备份数据库

    interface IDbManagerHelper
    {
        void CreateDataBase(string newDataBaseName, string newPath);

        void AppendDataBase(string dataBaseName, string dataBase_MDF_Address, string dataBase_LDF_Address);

        void DetachDataBase(string dataBaseName);

        void BackupDataBase(string dataBaseName, string dataBaseOfBackupPath, string dataBaseOfBackupName);

        void RestoreDataBase(string dataBaseName, string dataBaseOfBackupPath, string dataBaseOfBackupName, string logicalDataBaseName, string dataBase_MDF_Address, string dataBase_LDF_Address);

        void CompressDatabase(string dataBaseName, string percent);

        void ReadOnlyDatabase(string dataBaseName);

        void OfflineDatabase(string dataBaseName);

        void ExecSQL(string strSQL);

        SqlDataReader ExecuteReader(string dbName, string strSQL);

        DataSet Query(string dbName, string SQLString);

        List<string> GetDBList();

        /// <summary>
        /// 获取数据库版本值
        /// </summary>
	    string GetVersion();
    }
    #endregion
}
