/*
 * Exercises DataBaseHelper's database and file operations against a live SQL Server reached on the
 * port named by BRABENOR_SQL_PORT. Each test instance gets a fresh temporary folder and a random
 * database name. Dispose removes the folder, along with any database named after that name which
 * the server still lists. The main test walks one database through create, backup, restore,
 * detach, attach, shrink and drop in that order, and each step relies on the files and rows the
 * previous one left. The other tests check the errors and refused operations the helper reports.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Sockets;
using BRABENOR.Sms.DBUtility;
using Xunit;

namespace BRABENOR.Tests
{
    /// <summary>
    /// DataBaseHelper against the SQL Server stand-in: each test works on its own databases and
    /// files in a temporary folder.
    /// </summary>
    public class DataBaseHelperTests : IDisposable
    {
        /// <summary>
        /// The folder ends in a slash because every path below is built by plain concatenation,
        /// e.g. dir + name + ".mdf".
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dbhelper-" + Guid.NewGuid().ToString("N")) + "/";
        /// <summary>
        /// Eight hex characters from a new GUID keep the database name distinct from other runs on
        /// the same server.
        /// </summary>
        private readonly string name = "db" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly DataBaseHelper helper = NewHelper(Environment.GetEnvironmentVariable("BRABENOR_SQL_PORT"));

        public DataBaseHelperTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            foreach (string db in new[] { name, name + "copy" })
            {
                // Only some tests create these databases, so each is dropped just when the server
                // lists it; the copy exists only after the six-argument restore.
                if (helper.GetDBList().Contains(db)) helper.DeleteDataBase(db);
            }
            Directory.Delete(dir, true);
        }

        private static DataBaseHelper NewHelper(string port)
        {
            DataBaseHelper helper = new DataBaseHelper();
            // "host,port" is the SqlClient form for a server on a non-default TCP port.
            helper.SetConnectionString(false, "127.0.0.1," + port, "sa", "sa");
            return helper;
        }

        private object Scalar(string db, string sql)
        {
            // Reads the first column of the first row of the first result table, so the query must
            // return at least one row.
            return helper.Query(db, sql).Tables[0].Rows[0][0];
        }

        [Fact]
        public void CreatesBacksUpRestoresDetachesAttachesAndDrops()
        {
            Assert.True(helper.TestConnection());
            helper.CreateDataBase(name, dir);
            Assert.True(File.Exists(dir + name + ".mdf"));
            Assert.True(File.Exists(dir + name + ".ldf"));
            Assert.Contains(name, helper.GetDBList());
            helper.ExecSQL(name, "create table Note (ID bigint identity(1,1) primary key, Body varchar(60))");
            helper.ExecSQL(name, "insert into Note (Body) values ('备份前')");

            // The two overloads take the folder and file name separately or as one path; both
            // backups hold the one inserted row.
            helper.BackupDataBase(name, dir, "first.bak");
            helper.BackupDataBase(name, dir + "second.bak");
            helper.ExecSQL(name, "delete from Note");
            // Restoring after the delete proves the backup, not the live table, supplies the row
            // read next.
            helper.RestoreDataBase(name, dir + "first.bak");
            Assert.Equal("备份前", Scalar(name, "select Body from Note"));

            // The six-argument restore puts the backup under a new name and new files.
            helper.RestoreDataBase(name + "copy", dir, "second.bak", name, dir + "copy.mdf", dir + "copy.ldf");
            Assert.Equal("备份前", Scalar(name + "copy", "select Body from Note"));
            Assert.True(File.Exists(dir + "copy.mdf"));

            helper.DetachDataBase(name);
            Assert.DoesNotContain(name, helper.GetDBList());
            // Detaching keeps the files on disk, which the attach calls below reuse.
            Assert.True(File.Exists(dir + name + ".mdf"));
            Assert.Equal(name, helper.GetDbNameByMdfFile(dir + name + ".mdf"));
            // No name given: AppendDataBase reads it from the .mdf file.
            helper.AppendDataBase("", dir + name + ".mdf", dir + name + ".ldf");
            Assert.Contains(name, helper.GetDBList());
            helper.DetachDataBase(name);
            helper.AppendDataBase2(name, dir + name + ".mdf", dir + name + ".ldf");
            // A count of 1 shows the row survived detach and a second attach through the other
            // attach method.
            Assert.Equal(1, Scalar(name, "select count(1) from Note"));

            helper.CompressDatabase(name, "10");
            // The shrink must leave the data readable.
            Assert.Equal("备份前", Scalar(name, "select Body from Note"));
            Assert.NotEqual("", helper.GetVersion());

            helper.DeleteDataBase(name);
            Assert.DoesNotContain(name, helper.GetDBList());
            // Unlike detach, dropping removes the .mdf file as well.
            Assert.False(File.Exists(dir + name + ".mdf"));
        }

        [Fact]
        public void AppendDataBase_NeedsANameFromTheCallerOrTheFile()
        {
            // Assert.Throws matches the exact type, so the helper must throw System.Exception
            // itself; the file does not exist, so no name can be read from it.
            Exception e = Assert.Throws<Exception>(() => helper.AppendDataBase("", dir + "none.mdf", dir + "none.ldf"));
            Assert.Equal("数据库名不能为空", e.Message);
        }

        [Fact]
        public void RestoreDataBase_RefusesADatabaseThatDoesNotExist()
        {
            // The existence check fails before the missing backup file is touched.
            Exception e = Assert.Throws<Exception>(() => helper.RestoreDataBase(name, dir + "none.bak"));
            Assert.Equal("数据库" + name + " 不存在", e.Message);
        }

        [Fact]
        public void ReadOnlyAndOfflineDatabases_RefuseWritesAndQueries()
        {
            helper.CreateDataBase(name, dir);
            helper.ExecSQL(name, "create table Note (Body varchar(60))");
            helper.ReadOnlyDatabase(name);
            Assert.Equal(0, Scalar(name, "select count(1) from Note"));
            // ThrowsAny also accepts subclasses of SqlException.
            Assert.ThrowsAny<SqlException>(() => helper.ExecSQL(name, "insert into Note (Body) values ('x')"));

            helper.OfflineDatabase(name);
            // Querying an offline database surfaces as a plain Exception whose message names the
            // offline state.
            Exception e = Assert.Throws<Exception>(() => helper.Query(name, "select count(1) from Note"));
            Assert.Contains("offline", e.Message);
        }

        [Fact]
        public void TestConnection_ThrowsWhenNoServerListens()
        {
            // Port 0 lets the system pick a free port; stopping the listener leaves that port with
            // nothing listening.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            DataBaseHelper absent = NewHelper(port.ToString());
            // SqlClient retries until the connect timeout runs out; 3 seconds instead of 30 keeps the test short.
            absent.ConnectionString = absent.ConnectionString.Replace("Connect Timeout=30", "Connect Timeout=3");
            Assert.ThrowsAny<Exception>(() => absent.TestConnection());
        }
    }
}
