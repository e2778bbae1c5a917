/*
 * Holds the one SQL helper that every data-access class here uses; it stays null until a
 * SetConnectionString overload runs, and each later call replaces it.
 */
namespace  BRABENOR.Sms.DAL
{
    public static class DbConfig
    {
        public static BRABENOR.Sms.DBUtility.DbHelperSQL DbHelperSQL = null;

        public static void SetConnectionString(string connStr)
        {
            DbConfig.DbHelperSQL = new BRABENOR.Sms.DBUtility.DbHelperSQL();
            DbConfig.DbHelperSQL.connectionString = connStr;
        }

        /// <summary>
        /// With SSPI the user and password are ignored; otherwise an empty DbPwd drops the password
        /// key, and only this branch adds Connect Timeout=30.
        /// </summary>
        public static void SetConnectionString(bool SSPI, string DbServer, string DbUser, string DbPwd, string dbName)
        {
            string connStr = "";

            if (SSPI)
                connStr = @"Integrated Security=SSPI;Data Source=" + DbServer + @";Initial Catalog=" + dbName;
            else
            {
                if (DbPwd == "")
                    connStr = @"user id=" + DbUser + ";initial catalog=" + dbName + ";data source=" + DbServer + ";Connect Timeout=30";
                else
                    connStr = @"user id=" + DbUser + ";password=" + DbPwd + ";initial catalog=" + dbName + ";data source=" + DbServer + ";Connect Timeout=30";
            }

            DbHelperSQL = new BRABENOR.Sms.DBUtility.DbHelperSQL();
            DbHelperSQL.connectionString = connStr;
        }
    }
}
