/*
 * Calls SollaRen and B_SendSms against the shared database and gateway from StandIns, then reads
 * the stored Sms_SendSms row back to check status, counts and return codes. Send builds a model,
 * passes it to SendEx and reloads the row by the SmsID left on the model. Tests that change shared
 * state put it back: the password is restored in a finally block, queued entries are removed from
 * Global.FixedSendList, and gateways of a test's own are killed. The statuses checked are 7 after
 * a completed send, 4 while the report is delayed, 8 when the gateway refuses, 10 when it cannot
 * be reached and 3 for a resend it already took.
 */
using System;
using System.Diagnostics;
using System.Threading;
using BRABENOR.Sms;
using BRABENOR.Sms.BRABENORSms;
using BRABENOR.Sms.DAL;
using BRABENOR.SmsTemplate;
using BLL = BRABENOR.Sms.BLL;
using Model = BRABENOR.Sms.Model;
using Xunit;

namespace BRABENOR.Tests
{
    /// <summary>
    /// Sending now, balance, password, black words and template SMS through SollaRen
    /// on both stand-ins, then the branches they rest on.
    /// </summary>
    public class SendTests
    {
        readonly SollaRen sollaRen = StandIns.NewSollaRen();
        readonly BLL.Sms_SendSms bll = new BLL.Sms_SendSms();

        [Fact]
        public void SendEx_SendsNow_AndStoresTheGatewaysCounts()
        {
            // Three receivers split across ';' and ','; 123 is malformed, so the gateway counts
            // two successes and one failure and names 123 in ErrorMobiles.
            Model.Sms_SendSms row = Send("13800138000;13900139000,123", "会员您好");
            Assert.Equal(7, row.Status);
            Assert.Equal(2, row.SuccessCount);
            Assert.Equal(2, row.PayCount1);
            Assert.Equal(1, row.FailCount);
            Assert.Equal("123", row.ErrorMobiles);
            Assert.NotEqual("", row.FlowNum);
        }

        [Fact]
        public void GetBalance_FallsByTheSegmentsSent()
        {
            long before = sollaRen.GetBalance();
            // The gateway bills 125 characters as three segments, so the balance drops by 3.
            Send("13800138000", new string('字', 125));
            Assert.Equal(before - 3, sollaRen.GetBalance());
        }

        [Fact]
        public void ChagePassword_ChangesTheGatewayPassword()
        {
            // Changes the shared account's password; the finally block changes it back even if an
            // assert fails, since the other tests log in with 123456.
            Assert.True(sollaRen.ChagePassword("123456", "654321"));
            try
            {
                // Separate SollaRenApi instances ask the gateway directly: 0 for the new password,
                // 10 for the old one.
                Assert.Equal(0, Api("654321").GetBalance().ReturnCode);
                Assert.Equal(10, Api("123456").GetBalance().ReturnCode);
            }
            finally
            {
                sollaRen.ChagePassword("654321", "123456");
            }
            Assert.Equal(0, Api("123456").GetBalance().ReturnCode);
        }

        [Fact]
        public void SetPassword_RefusesWithoutAccount_WrongOldPassword_OrEmptyNewPassword()
        {
            Assert.Equal("密码错误，不能修改", sollaRen.SetPassword("000000", "654321").ErrMsg);
            Assert.Equal("新密码不能为空", sollaRen.SetPassword("123456", "").ErrMsg);
            // Clears LoginName on this test's own SollaRen only, since each test gets a new
            // instance.
            sollaRen.LoginName = "";
            Assert.Equal("账号不能为空", sollaRen.SetPassword("123456", "654321").ErrMsg);
            Assert.Equal(0, Api("123456").GetBalance().ReturnCode);
        }

        [Fact]
        public void GetBlackWords_ListsTheGatewaysWords()
        {
            BlackWordsState state = sollaRen.GetBlackWords();
            Assert.Equal(0, state.ReturnCode);
            Assert.Equal("赌博,发票", state.BlackWords);
        }

        [Theory]
        [InlineData("代开发票", 15, "发票")]
        [InlineData("会员您好", 21, "")]
        public void SearchBalckWords_FindsTheBlackWordsInAText(string content, int returnCode, string words)
        {
            BlackWordsState state = sollaRen.SearchBalckWords(content);
            Assert.Equal(returnCode, state.ReturnCode);
            Assert.Equal(words, state.BlackWords);
        }

        [Fact]
        public void SendTemplateSms_SendsTheFilledTemplate()
        {
            // The birthday template uses [MemberName] and also needs BranchName, as the next test
            // shows.
            Assert.Contains("[MemberName]", sollaRen.LoadSmsTemplateFile("Sms_Member_Birthday"));
            ReportData data = new ReportData();
            data.Add("MemberName", "张三");
            data.Add("BranchName", "总店");
            // The new row is found as the one whose SmsID is above the maximum taken before the
            // send.
            long last = LastSmsId();
            sollaRen.SendTemplateSms("13800138000", "Sms_Member_Birthday", data, "", 1, 2, 3);
            Model.Sms_SendSms row = bll.GetModelList("SmsID > " + last)[0];
            Assert.Equal("尊敬的张三会员，祝您生日快乐！总店全体员工敬上。", row.SendContent);
            Assert.Equal(7, row.Status);
            // GetSmsResultString fills the template given as its last argument in place of the
            // file's text.
            Assert.Equal("张三生日快乐", sollaRen.GetSmsResultString("Sms_Member_Birthday", data, "[MemberName]生日快乐"));
        }

        [Fact]
        public void SendTemplateSms_LogsAndSendsNothing_WhenAPlaceholderHasNoValue()
        {
            ReportData data = new ReportData();
            data.Add("MemberName", "张三");
            long last = LastSmsId();
            // BranchName has no value, so no row is saved and the test process's own ServerLog.log
            // names the missing parameter.
            sollaRen.SendTemplateSms("13800138000", "Sms_Member_Birthday", data, "", 1, 2, 3);
            Assert.Empty(bll.GetModelList("SmsID > " + last));
            Assert.Contains("缺少参数:BranchName", StandIns.ServerLog());
        }

        [Theory]
        [InlineData("13800138000", "代开发票", 15)]
        [InlineData("123;456", "会员您好", 22)]
        public void SendEx_StoresStatus8_WhenTheGatewayRefuses(string receivers, string content, int returnCode)
        {
            Model.Sms_SendSms row = Send(receivers, content);
            Assert.Equal(8, row.Status);
            Assert.Equal(returnCode, row.ReturnCode);
            Assert.NotEqual("", row.ErrMsg);
        }

        [Fact]
        public void SendEx_StoresStatus4_WhenTheReportIsDelayed_Then7FromTheStatusQuery()
        {
            int port = StandIns.FreePort();
            // A second gateway with --delay 1 holds back the report; the finally block kills the
            // process and using disposes its handle.
            using (Process gateway = StandIns.StartGateway(port, "--delay 1"))
            {
                try
                {
                    sollaRen.api.Url = "http://127.0.0.1:" + port + "/SmsService.asmx";
                    Model.Sms_SendSms row = Send("13800138000", "会员您好");
                    Assert.Equal(4, row.Status);
                    B_SendSms sendSms = new B_SendSms();
                    // The query made right away returns 200 and leaves the row at 4; after 1.5
                    // seconds the report is ready, and the second query brings the row to 7 with
                    // one billed segment.
                    Assert.Equal(200, sendSms.UpdateSendStateFromServer(sollaRen.api, row.SmsID).ReturnCode);
                    Assert.Equal(4, bll.GetModel(row.SmsID).Status);
                    Thread.Sleep(1500);
                    sendSms.UpdateSendStateFromServer(sollaRen.api, row.SmsID);
                    row = bll.GetModel(row.SmsID);
                    Assert.Equal(7, row.Status);
                    Assert.Equal(1, row.PayCount1);
                }
                finally
                {
                    gateway.Kill();
                }
            }
        }

        [Fact]
        public void SendEx_StoresStatus10AndQueuesTheRow_WhenTheGatewayIsUnreachable()
        {
            // Nothing listens on a port just freed, so the send fails with 106.
            sollaRen.api.Url = "http://127.0.0.1:" + StandIns.FreePort() + "/SmsService.asmx";
            Model.Sms_SendSms row = Send("13800138000", "会员您好");
            Assert.Equal(10, row.Status);
            Assert.Equal(106, row.ReturnCode);
            // The row is queued in the static Global.FixedSendList with a NextSendTime more than
            // five minutes ahead; it is removed so the queue is empty for later tests.
            Assert.True(row.NextSendTime > DateTime.Now.AddMinutes(5));
            Assert.True(Global.FixedSendList.Contains(row.SmsID));
            Global.FixedSendList.Remove(Global.FixedSendList.Index(row.SmsID));
        }

        [Fact]
        public void ReSend_Refuses210_ForASentRow_AndStoresStatus3_WhenTheGatewayAlreadyTookTheKey()
        {
            Model.Sms_SendSms row = Send("13800138000", "会员您好");
            B_SendSms sendSms = new B_SendSms();
            // A row already at status 7 is refused with 不需要重复发送 and stays at 7.
            Assert.Equal("不需要重复发送", sendSms.ReSend(sollaRen.api, row.SmsID).ErrMsg);
            Assert.Equal(7, bll.GetModel(row.SmsID).Status);
            // Forcing status 10 lets ReSend go to the gateway, which already took this message and
            // answers 210; the row is then stored as status 3 with return code 210.
            row.Status = 10;
            bll.Update(row);
            Assert.Equal(210, sendSms.ReSend(sollaRen.api, row.SmsID).ReturnCode);
            row = bll.GetModel(row.SmsID);
            Assert.Equal(3, row.Status);
            Assert.Equal(210, row.ReturnCode);
        }

        [Fact]
        public void SendEx_ReturnsMinus1AndSavesNothing_WhenSavingFails()
        {
            // A FixedTime left at its default is out of SQL Server's datetime range, so the insert fails.
            Model.Sms_SendSms model = NewModel("13800138000", "会员您好");
            model.FixedTime = default(DateTime);
            // Taken before the call, so any row the failed save still wrote would show up above
            // it.
            long last = LastSmsId();
            Assert.Equal(-1, sollaRen.SendEx(model).ReturnCode);
            Assert.Empty(bll.GetModelList("SmsID > " + last));
        }

        [Fact]
        public void SendEx_GivesAMessageWithAnEmptyRrIDItsSmsID()
        {
            Model.Sms_SendSms model = NewModel("13800138000", "会员您好");
            // With RrID empty, SendEx stores the new SmsID's text as the RrID.
            model.RrID = "";
            Assert.Equal(0, sollaRen.SendEx(model).ReturnCode);
            Model.Sms_SendSms row = bll.GetModel(model.SmsID);
            Assert.Equal(7, row.Status);
            Assert.Equal(model.SmsID.ToString(), row.RrID);
        }

        static Model.Sms_SendSms NewModel(string receivers, string content)
        {
            // IsFixedTime is not set here, and these tests expect SendEx to send at once.
            return new Model.Sms_SendSms { Receivers = receivers, SendContent = content, Type = 1, FixedTime = DateTime.Now };
        }

        Model.Sms_SendSms Send(string receivers, string content)
        {
            Model.Sms_SendSms model = NewModel(receivers, content);
            sollaRen.SendEx(model);
            return bll.GetModel(model.SmsID);
        }

        static long LastSmsId()
        {
            // The highest SmsID so far; tests compare against it to find the rows their call
            // added.
            return Convert.ToInt64(DbConfig.DbHelperSQL.GetSingle("select max(SmsID) from Sms_SendSms"));
        }

        SollaRenApi Api(string pwd)
        {
            // Logs in as brabenor with the given password on the shared gateway, apart from
            // sollaRen and its state.
            return new SollaRenApi("brabenor", pwd) { Url = StandIns.GatewayUrl };
        }
    }
}
