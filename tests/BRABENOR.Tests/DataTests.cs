/*
 * Exercises the SollaRen facade and the BLL and DAL record classes against the shared database set
 * up through DbConfig and StandIns, then the send-timing rules of FixSendSmsList. Tests that
 * change seeded rows, such as the company account or Sms_Param values, restore them in finally
 * blocks, so the fixed seed values other tests read stay in place. Random text from tag and ids
 * from Unique keep each test's rows apart, so filters by text, mode or type find only the rows
 * that test wrote. The timing theories set a parameter row through WithParam, run FixSendSmsList
 * against it and put the row back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using BRABENOR.Sms;
using BRABENOR.Sms.DAL;
using BRABENOR.Sms.DBUtility;
using BLL = BRABENOR.Sms.BLL;
using DAL = BRABENOR.Sms.DAL;
using Model = BRABENOR.Sms.Model;
using Xunit;

namespace BRABENOR.Tests
{
    /// <summary>The account, parameters, templates, SMS types, alert sets, SMS center query, record stores and
    /// connection settings on the SQL Server stand-in, then the rules they rest on.</summary>
    public class DataTests
    {
        /// <summary>
        /// A fixed timestamp with no fractional seconds, so values written to datetime columns read
        /// back equal to it.
        /// </summary>
        static readonly DateTime When = new DateTime(2026, 5, 1, 9, 30, 0);
        readonly SollaRen sollaRen = StandIns.NewSollaRen();
        /// <summary>
        /// Appended to stored text so Select and Single filters match only this test's rows.
        /// </summary>
        readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 8);

        [Fact]
        public void SmsCompany_IsReadModifiedAndReloaded()
        {
            Model.Sms_Company stored = sollaRen.GetSmsCompany();
            // Relies on the seeded company row with ID 1 holding these values; O packs both sides
            // into arrays compared item by item.
            Assert.Equal(O(1L, "brabenor", "123456", 1), O(stored.CompanyID, stored.LoginName, stored.PWD, stored.Status));
            try
            {
                Assert.True(sollaRen.ModifySmsCompany(new Model.Sms_Company { CompanyID = 1, LoginName = "u" + tag, PWD = "p" + tag, Status = 1 }));
                // A true result comes with the new account loaded into the facade's properties,
                // and Status 1 turns EnableSms on.
                Assert.Equal(O(true, "u" + tag, "p" + tag), O(sollaRen.EnableSms, sollaRen.LoginName, sollaRen.Pwd));
            }
            finally
            {
                sollaRen.ModifySmsCompany(stored);
            }
        }

        [Fact]
        public void ReloadCompany_DisablesSmsAndClearsTheAccount_WhenItsStatusIsNot1()
        {
            Model.Sms_Company stored = sollaRen.GetSmsCompany();
            try
            {
                // Updating through the BLL leaves SollaRen's loaded account unchanged until
                // ReloadCompany reads the row again.
                new BLL.Sms_Company().Update(new Model.Sms_Company { CompanyID = 1, LoginName = stored.LoginName, PWD = stored.PWD, Status = 0 });
                Assert.True(sollaRen.ReloadCompany());
                Assert.Equal(O(false, "", ""), O(sollaRen.EnableSms, sollaRen.LoginName, sollaRen.Pwd));
            }
            finally
            {
                new BLL.Sms_Company().Update(stored);
            }
        }

        [Fact]
        public void SmsParams_AreListedAndModifiedTogether()
        {
            Assert.Equal(5, sollaRen.GetSmsParams().Tables[0].Select("ParaID in ('0201','0202','0204','0205','0207')").Length);
            // Two separate loads give independent objects, so changing one list leaves the values
            // to restore in the other.
            List<Model.Sms_Param> stored = Params("0201", "0207");
            List<Model.Sms_Param> changed = Params("0201", "0207");
            changed[0].Value = "15";
            changed[1].Value = "20";
            try
            {
                Assert.True(sollaRen.ModifySmsParams(changed));
                Assert.Equal(new[] { "15", "20" }, Params("0201", "0207").Select(p => p.Value));
            }
            finally
            {
                sollaRen.ModifySmsParams(stored);
            }
        }

        [Fact]
        public void ModifySmsParams_RollsBackEveryUpdate_WhenOneFails()
        {
            // Only the first entry changes; the null second entry throws inside the same call.
            Model.Sms_Param first = Params("0201")[0];
            string stored = first.Value;
            first.Value = "77";
            try
            {
                // The null entry throws once the first update has run in the transaction.
                Assert.Throws<NullReferenceException>(() => sollaRen.ModifySmsParams(new List<Model.Sms_Param> { first, null }));
                // The stored value is back, so the update already run for the first entry was
                // undone with the rest.
                Assert.Equal(stored, Params("0201")[0].Value);
            }
            finally
            {
                // Writes the original value again in case it was not undone, so later tests see
                // the seed.
                first.Value = stored;
                new BLL.Sms_Param().Update(first);
            }
        }

        [Fact]
        public void GeneralTemplates_AddModifyGetListAndDelete()
        {
            long id = sollaRen.AddSmsGeneralTemplate(new Model.Sms_GeneralTemplate { Type = 1, Msg = "祝您生日快乐" + tag });
            Assert.Equal("祝您生日快乐" + tag, sollaRen.GetSmsGeneralTemplateModel(id).Msg);
            Assert.True(sollaRen.MofiySmsGeneralTemplate(new Model.Sms_GeneralTemplate { TemplateID = id, Type = 2, Msg = "欢迎光临" + tag }));
            Model.Sms_GeneralTemplate model = sollaRen.GetSmsGeneralTemplateModelList().Single(t => t.TemplateID == id);
            Assert.Equal(O(2, "欢迎光临" + tag), O(model.Type, model.Msg));
            Assert.Equal("欢迎光临" + tag, sollaRen.GetSmsGeneralTemplateList().Tables[0].Select("TemplateID=" + id).Single()["Msg"]);
            Assert.True(sollaRen.DeleteSmsGeneralTemplate(id));
            // Getting a deleted template gives null rather than throwing.
            Assert.Null(sollaRen.GetSmsGeneralTemplateModel(id));
        }

        [Fact]
        public void SpecialTemplates_AddModifyGetListByModeAndTypeAndDelete_KeepingChineseText()
        {
            // Random mode and type make the by-mode and by-type lookups return only this template,
            // which the Single calls below require.
            int mode = Unique(), type = Unique();
            string content = "尊敬的{会员姓名}，您的卡已充值{金额}元，余额{余额}元。";
            long id = sollaRen.AddSmsSpecialTemplateTemplate(new Model.Sms_SpecialTemplate { SmsType = type, Mode = mode, Name = "充值" + tag, TemplateContent = content, FileName = "Sms_Member_Recharge", Remark = "备注" });
            Model.Sms_SpecialTemplate model = sollaRen.GetSmsSpecialTemplateModel(id);
            Assert.Equal(O(type, mode, "充值" + tag, content, "Sms_Member_Recharge", "备注"), O(model.SmsType, model.Mode, model.Name, model.TemplateContent, model.FileName, model.Remark));
            model.Name = "生日" + tag;
            Assert.True(sollaRen.MofiySmsSpecialTemplateTemplate(model));
            Assert.Equal("生日" + tag, sollaRen.GetSmsSpecialTemplateList(mode).Tables[0].Rows.Cast<DataRow>().Single()["Name"]);
            Assert.Equal(id, sollaRen.GetSmsSpecialTemplateModelList(mode).Single().TemplateID);
            // The singular lookup returns one model and the plural one a list; both must find the
            // same row.
            Assert.Equal(id, sollaRen.GetSmsSpecialTemplateByTypeID(type).TemplateID);
            Assert.Equal(id, sollaRen.GetSmsSpecialTemplatesByTypeID(type).Single().TemplateID);
            Assert.True(sollaRen.DeleteSmsSpecialTemplate(id));
            Assert.Null(sollaRen.GetSmsSpecialTemplateByTypeID(type));
        }

        [Fact]
        public void DeleteSmsSpecialTemplate_RefusesWhileAnAlertSetUsesIt_AndGivesFalseForAnUnknownOne()
        {
            long id = sollaRen.AddSmsSpecialTemplateTemplate(new Model.Sms_SpecialTemplate { SmsType = 1, Mode = 1, Name = "模板" + tag });
            long alertSetId = sollaRen.AddSmsAlertSet(NewAlertSet(id));
            // The delete is refused with this exact message while an alert set points at the
            // template.
            Assert.Equal("该模板与提醒有关联，不能删除", Assert.Throws<Exception>(() => sollaRen.DeleteSmsSpecialTemplate(id)).Message);
            sollaRen.DeleteSmsAlertSet(alertSetId);
            Assert.True(sollaRen.DeleteSmsSpecialTemplate(id));
            // Deleting an id that is already gone gives false rather than throwing.
            Assert.False(sollaRen.DeleteSmsSpecialTemplate(id));
        }

        [Theory]
        [InlineData(1, new[] { 1, 2 })]
        [InlineData(2, new[] { 3 })]
        public void GetSmsTypeModellist_GivesTheTypesOfAMode(int mode, int[] typeIds)
        {
            List<Model.Sms_Type> types = sollaRen.GetSmsTypeModellist(mode);
            Assert.All(types, t => Assert.Equal(mode, t.Mode));
            // Only the seeded types 1 to 3 are compared, since other tests add types with higher
            // ids.
            Assert.Equal(typeIds, types.Select(t => t.TypeID).Where(t => t <= 3).OrderBy(t => t));
        }

        [Fact]
        public void AlertSets_AddModifyGetListByModeShowAndDelete()
        {
            long templateId = sollaRen.AddSmsSpecialTemplateTemplate(new Model.Sms_SpecialTemplate { SmsType = 1, Mode = 1, Name = "生日" + tag });
            long id = sollaRen.AddSmsAlertSet(NewAlertSet(templateId));
            try
            {
                Model.Sms_AlertSet model = sollaRen.GetSmsAlertSetModel(id);
                // The expected values are those NewAlertSet set, read back unchanged.
                Assert.Equal(O(1, 2, When, templateId, 1, 5L), O(model.AlertType, model.AheadOfTime, model.AlertTime, model.TemplateID, model.Status, model.BranchID));
                model.AheadOfTime = 3;
                model.Status = 0;
                Assert.True(sollaRen.MofiySmsAlertSet(model));
                Assert.Equal(3, sollaRen.GetSmsAlertSetList().Tables[0].Select("AlertSetID=" + id).Single()["AheadOfTime"]);
                int mode = Unique();
                // Mode is written with plain SQL to a random value so the by-mode list below holds
                // only this alert set.
                DbConfig.DbHelperSQL.ExecuteSql("update Sms_AlertSet set Mode=@Mode where AlertSetID=@AlertSetID", new SqlParameter("@Mode", mode), new SqlParameter("@AlertSetID", id));
                Assert.Equal(new[] { id }, sollaRen.GetSmsAlertSetModelList(mode).Select(a => a.AlertSetID));
                DataRow shown = sollaRen.GetSmsAlertSetList_Show().Tables[0].Select("AlertSetID=" + id).Single();
                // The show list replaces the alert type, template id and status with display text,
                // here for alert type 1, the template's name and status 0.
                Assert.Equal(O("会员生日提醒", "生日" + tag, "停用"), O(shown["AlertType"], shown["Template"], shown["status"]));
                Assert.True(sollaRen.DeleteSmsAlertSet(id));
                Assert.Null(sollaRen.GetSmsAlertSetModel(id));
            }
            finally
            {
                // Cleanup runs again after a failed assertion; the template is deleted second
                // because the delete is refused while an alert set refers to it.
                sollaRen.DeleteSmsAlertSet(id);
                sollaRen.DeleteSmsSpecialTemplate(templateId);
            }
        }

        [Fact]
        public void GetSendSmsDetail_ShowsStatusAndSystemOrLookedUpNames()
        {
            // A random outlet id with its own name lets the Branch column be checked against a row
            // this test owns.
            long branchId = Unique();
            DbConfig.DbHelperSQL.ExecuteSql("insert into outlet (outletid, name) values (@Id, @Name)", new SqlParameter("@Id", branchId), new SqlParameter("@Name", "总店" + tag));
            Model.Sms_SendSms model = Sms("会员您好" + tag, 9);
            model.IsFixedTime = 1;
            // A value of -1 in the branch, client and operator ids is shown as the same system
            // text in all three columns.
            model.BranchID = model.ClientID = model.OperatorID = -1;
            long system = InsertSendSms(model);
            model = Sms("会员您好" + tag, 7);
            model.BranchID = model.ClientID = model.OperatorID = branchId;
            long branch = InsertSendSms(model);
            try
            {
                DataRow[] rows = sollaRen.GetSendSmsDetail("SendContent='会员您好" + tag + "'").Tables[0].Rows.Cast<DataRow>().ToArray();
                // The later insert comes first, so the detail list orders these rows newest first
                // by SmsID.
                Assert.Equal(new[] { branch, system }, rows.Select(r => Convert.ToInt64(r["SmsID"])));
                string[] columns = { "Status", "Branch", "Client", "Operator", "IsFixedTime" };
                // Status 7 and status 9 each map to their own status text; IsFixedTime 1 shows as
                // text and the default 0 as empty, and the client and operator columns come out
                // empty for the outlet id.
                Assert.Equal(O("成功", "总店" + tag, "", "", ""), columns.Select(c => rows[0][c]));
                Assert.Equal(O("等待发送", "系统", "系统", "系统", "是"), columns.Select(c => rows[1][c]));
            }
            finally
            {
                // DeleteList takes a comma-separated list of ids, here both rows at once.
                new BLL.Sms_SendSms().DeleteList(system + "," + branch);
            }
        }

        [Fact]
        public void AlertMemberSmsAndDetailRecords_RoundTrip()
        {
            BLL.Sms_Alert alerts = new BLL.Sms_Alert();
            long alertSetId = Unique();
            // OpDate holds just the date, which Exists matches together with the alert set id.
            long alertId = alerts.Add(new Model.Sms_Alert { AlertSetID = alertSetId, OpDate = When.Date, OpTime = When });
            Assert.True(alerts.Exists(alertSetId, When.Date));
            Assert.True(alerts.Update(new Model.Sms_Alert { AlertID = alertId, AlertSetID = alertSetId, OpDate = When.Date.AddDays(1), OpTime = When }));
            // Moving OpDate by one day shows Update rewrites the date column.
            Assert.Equal(When.Date.AddDays(1), alerts.GetModelList("AlertSetID=" + alertSetId).Single().OpDate);
            Assert.True(alerts.Delete(alertId));

            DAL.Sms_MemberSms memberSms = new DAL.Sms_MemberSms();
            // Member SMS records go through the DAL class directly; Add returns the new id used
            // below.
            long memberSmsId = memberSms.Add(new Model.Sms_MemberSms { SmsType = 2, TemplateID = 7, TemplateName = "充值" + tag, Template = "您好", OpDate = When });
            Model.Sms_MemberSms sms = memberSms.GetModel(memberSmsId);
            Assert.Equal(O(2, 7L, "充值" + tag, "您好", When), O(sms.SmsType, sms.TemplateID, sms.TemplateName, sms.Template, sms.OpDate));
            sms.Template = "再见";
            Assert.True(memberSms.Update(sms));
            Assert.Equal("再见", memberSms.GetModel(memberSmsId).Template);

            BLL.Sms_MemberSmsDetail details = new BLL.Sms_MemberSmsDetail();
            long detailId = details.Add(new Model.Sms_MemberSmsDetail { MemberSmsID = memberSmsId, MemberID = 9, SendContent = "再见", SendDate = When, Status = 9 });
            Model.Sms_MemberSmsDetail detail = details.GetModel(detailId);
            Assert.Equal(O(memberSmsId, 9L, "再见", When, 9), O(detail.MemberSmsID, detail.MemberID, detail.SendContent, detail.SendDate, detail.Status));
            detail.Status = 7;
            Assert.True(details.Update(detail));
            Assert.Equal(7, details.GetModelList("MemberSmsID=" + memberSmsId).Single().Status);
            Assert.True(details.Delete(detailId));
            Assert.True(memberSms.Delete(memberSmsId));
            Assert.False(memberSms.Exists(memberSmsId));
        }

        [Fact]
        public void SendSmsTypeAndParamRecords_RoundTrip()
        {
            BLL.Sms_SendSms sends = new BLL.Sms_SendSms();
            long smsId = sends.Add(Sms("会员您好", 9));
            Model.Sms_SendSms sms = sends.GetModel(smsId);
            Assert.Equal(O("会员您好", 9, When), O(sms.SendContent, sms.Status, sms.SendDate));
            sms.Status = 7;
            // A unique RrID makes the GetModelList filter match only this record.
            sms.RrID = "rr" + tag;
            Assert.True(sends.Update(sms));
            Assert.Equal(7, sends.GetModelList("RrID='rr" + tag + "'").Single().Status);
            Assert.True(sends.Delete(smsId));
            Assert.False(sends.Exists(smsId));

            BLL.Sms_Type types = new BLL.Sms_Type();
            // GetMaxId gives the next id to use rather than the largest one: if the highest TypeID
            // is 3 it returns 4, and after adding 4 it returns 5.
            int typeId = types.GetMaxId();
            types.Add(new Model.Sms_Type { TypeID = typeId, TypeName = "T" + tag, TypeShowName = "测试", FileName = "Sms_Test", Mode = 3 });
            Assert.Equal(typeId + 1, types.GetMaxId());
            Assert.True(types.Update(new Model.Sms_Type { TypeID = typeId, TypeName = "T" + tag, TypeShowName = "测试二", FileName = "Sms_Test", Mode = 3 }));
            Assert.Equal("测试二", types.GetModel(typeId, "T" + tag).TypeShowName);
            Assert.True(types.Delete(typeId, "T" + tag));
            Assert.False(types.Exists(typeId, "T" + tag));

            BLL.Sms_Param param = new BLL.Sms_Param();
            // A "9" plus seven hex characters gives an eight-character id outside the seeded 02xx
            // range.
            string paraId = "9" + tag.Substring(0, 7);
            param.Add(new Model.Sms_Param { ParaID = paraId, ParaName = "Test", ShowName = "测试参数", ParentID = "02", ValueType = "int", Value = "1" });
            Model.Sms_Param model = param.GetModel(paraId);
            model.Value = "2";
            Assert.True(param.Update(model));
            Assert.Equal(new[] { "2" }, param.GetModelList("ParaID='" + paraId + "'").Select(p => p.Value));
            Assert.True(param.Delete(paraId));
            Assert.False(param.Exists(paraId));
        }

        [Fact]
        public void ConnectionSettings_EachReachTheDatabase()
        {
            try
            {
                string port = Environment.GetEnvironmentVariable("BRABENOR_SQL_PORT");
                // The three setters cover server parts, a full connection string on DbConfig and
                // the same string passed through SollaRen.
                foreach (Action set in new Action[] { () => DbConfig.SetConnectionString(false, "127.0.0.1," + port, "sa", "sa", "BRABENORSms"),
                    () => DbConfig.SetConnectionString(StandIns.ConnectionString), () => sollaRen.SetConnecString(StandIns.ConnectionString) })
                {
                    // Clearing the helper before each setter makes that setter build a new one, so
                    // a working query proves that setter alone.
                    DbConfig.DbHelperSQL = null;
                    set();
                    Assert.Equal("brabenor", sollaRen.GetSmsCompany().LoginName);
                }
                // A SOB carries its own DbHelperSQL built from the string it is given, apart from
                // DbConfig's.
                Assert.Equal(3, Convert.ToInt32(new SOB("帐套", StandIns.ConnectionString).DbHelperSQL.GetSingle("select count(1) from Sms_Type where TypeID<=3")));
            }
            finally
            {
                // Puts the shared connection back for the other tests whatever happened above.
                DbConfig.SetConnectionString(StandIns.ConnectionString);
            }
        }

        [Theory]
        [InlineData("0201", "0", 0, 10)]
        [InlineData("0201", "abc", 0, 10)]
        [InlineData("0201", "7", 0, 7)]
        [InlineData("0201", null, 0, 10)]
        [InlineData("0204", "", 1, 10)]
        [InlineData("0204", "3", 1, 3)]
        public void SetNextSendDate_MovesByTheStoredInterval_Or10MinutesWhenItIsNotAbove0(string paraId, string value, int isFixed, int minutes)
        {
            // The interval in minutes comes from 0201 for messages with IsFixedTime 0 and from
            // 0204 for fixed ones. Zero, non-numeric, empty or missing values give 10 minutes, so
            // "7" moves the send to When plus 7 minutes and "0" to When plus 10 minutes.
            WithParam(paraId, value, () =>
            {
                FixSendSms sms = new FixSendSms(new Model.Sms_SendSms { IsFixedTime = isFixed, SendDate = When, FixedTime = When, NextSendTime = When });
                new FixSendSmsList().SetNextSendDate(sms);
                // The next send is counted from When, the time all three fields share.
                Assert.Equal(When.AddMinutes(minutes), sms.NextSendDate);
            });
        }

        [Theory]
        [InlineData("0202", "0", 0, 25, true)]
        [InlineData("0202", "0", 0, 23, false)]
        [InlineData("0202", "2", 0, 3, true)]
        [InlineData("0202", null, 0, 23, false)]
        [InlineData("0205", "x", 1, 23, false)]
        [InlineData("0205", "2", 1, 3, true)]
        [InlineData("0205", "2", 1, 1, false)]
        public void GetOverTimeSend_UsesTheStoredHours_Or24WhenTheyAreNotAbove0(string paraId, string value, int isFixed, int hoursAgo, bool overdue)
        {
            // Hours come from 0202 for non-fixed messages and 0205 for fixed ones, with 24 when
            // the value is zero, non-numeric or missing: with "0", 25 hours ago is overdue and 23
            // is not; with "2", 3 hours ago is overdue and 1 is not.
            WithParam(paraId, value, () =>
            {
                // Based on DateTime.Now because the overdue check measures the due time against
                // the current time.
                DateTime due = DateTime.Now.AddHours(-hoursAgo);
                FixSendSms sms = new FixSendSms(new Model.Sms_SendSms { SmsID = 1, IsFixedTime = isFixed, SendDate = due, FixedTime = due });
                FixSendSmsList list = new FixSendSmsList();
                list.Add(sms);
                Assert.Equal(overdue, list.GetOverTimeSend().Contains(sms));
            });
        }

        [Fact]
        public void OverdueAndDueScans_Work_WhileAnotherThreadAddsAndRemoves()
        {
            FixSendSmsList list = new FixSendSmsList();
            FixSendSms sms = new FixSendSms(new Model.Sms_SendSms { SmsID = 1, SendDate = When, FixedTime = When, NextSendTime = When });
            // The same instance is added 50 times; only the count matters here.
            for (int i = 0; i < 50; i++)
                list.Add(sms);
            bool done = false;
            // The writer adds one entry and then calls Remove(50), so the list holds 50 or 51
            // entries while the scans run.
            Thread writer = new Thread(() => { while (!done) { list.Add(sms); list.Remove(50); } });
            writer.Start();
            try
            {
                for (int i = 0; i < 20000; i++)
                {
                    // Each scan must finish without throwing and see one of the two counts the
                    // writer can leave.
                    Assert.InRange(list.GetOverTimeSend().Count, 50, 51);
                    Assert.InRange(list.GetNextSend().Count, 50, 51);
                }
            }
            finally
            {
                // Stopping and joining in finally keeps the writer from outliving a failed
                // assertion.
                done = true;
                writer.Join();
            }
        }

        static Model.Sms_AlertSet NewAlertSet(long templateId)
        {
            // ClientID, OperatorID and BranchID share 5; the alert-set test reads BranchID back as
            // 5L.
            return new Model.Sms_AlertSet { AlertType = 1, AheadOfTime = 2, AlertTime = When, TemplateID = templateId, Status = 1, ClientID = 5, OperatorID = 5, BranchID = 5 };
        }

        static List<Model.Sms_Param> Params(params string[] ids)
        {
            // Each id gets its own freshly loaded model, so two calls never share objects.
            return ids.Select(id => new BLL.Sms_Param().GetModel(id)).ToList();
        }

        static void WithParam(string paraId, string value, Action action)
        {
            BLL.Sms_Param bll = new BLL.Sms_Param();
            Model.Sms_Param model = bll.GetModel(paraId);
            string stored = model.Value;
            model.Value = value;
            // null stands for a parameter row that is missing.
            if (value == null) bll.Delete(paraId); else bll.Update(model);
            try { action(); }
            finally
            {
                model.Value = stored;
                if (value == null) bll.Add(model); else bll.Update(model);
            }
        }

        static Model.Sms_SendSms Sms(string content, int status)
        {
            return new Model.Sms_SendSms { Receivers = "13800138000", SendContent = content, Status = status, SendDate = When, FixedTime = When, NextSendTime = When };
        }

        static long InsertSendSms(Model.Sms_SendSms model)
        {
            string sql;
            SqlParameter[] parameters;
            new BLL.Sms_SendSms().Add(model, out sql, out parameters);
            // The Add overload only builds the insert; running it with select @@IDENTITY in one
            // batch returns the new SmsID from the same session.
            return Convert.ToInt64(DbConfig.DbHelperSQL.GetSingle(sql + ";select @@IDENTITY", parameters));
        }

        static int Unique()
        {
            // Masking to 30 bits gives a non-negative value, so the result runs from 100000 to
            // 1073841823, within int and above the small seeded ids.
            return 100000 + (Guid.NewGuid().GetHashCode() & 0x3FFFFFFF);
        }

        static object[] O(params object[] values)
        {
            // Assert.Equal compares the arrays item by item with each value's own equality, so a
            // boxed int never equals a boxed long, hence the 1L and 5L literals.
            return values;
        }
    }
}
