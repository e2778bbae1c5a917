/*
 * Saves an outgoing SMS record, sends it through the SollaRen API and maps the API's return code
 * onto the record's stored status. SendSms inserts the record inside a transaction, reads back its
 * new identity, commits, reloads the row and hands it to the private Send. ReSend loads an
 * existing row and calls Send in resend mode. Send and UpdateSendStateFromServer split return
 * codes in a similar way into success, final errors and codes that leave the record open, and they
 * persist results through BLL.Sms_SendSms.Update. Fixed-time sends and network failures are placed
 * in Global.FixedSendList for a later pass instead of being sent at once.
 */
namespace BRABENOR.Sms
{
    using BRABENOR.Sms.BLL;
    using BRABENOR.Sms.DBUtility;
    using BRABENOR.Sms.Model;
    using BRABENOR.Sms.BRABENORSms;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public class B_SendSms
    {
        /// <summary>
        /// When saving fails, this returns the error state and sends nothing; otherwise it returns
        /// whatever Send reports for the freshly saved row. SendDate and NextSendTime are both
        /// stamped with the current time, and NextSendTime is replaced by FixedTime only for
        /// fixed-time messages.
        /// </summary>
        public SendSmsState SendSms(SollaRenApi api, Model.Sms_SendSms model)
        {
            string strSql = "SELECT @@IDENTITY AS ID";
            string cmdText = "";
            SqlParameter[] parameters;
            SqlTransaction tran;
            SqlConnection conn;
            long smsID = 0L;
            BLL.Sms_SendSms ssms = new BLL.Sms_SendSms();
            // None marks "no error set yet"; the outer catch uses it to tell unexpected exceptions
            // from the ones raised after setting -1.
            SendSmsState state = new SendSmsState {
                ReturnCode = (int)SmsReturnCodes.None
            };
            try
            {
                // BeginTrain hands out the connection and transaction that every statement below
                // shares. The identity query sees the insert only when it runs on that same
                // connection.
                DAL.DbConfig.DbHelperSQL.BeginTrain(out conn, out tran);
                try
                {
                    model.SendDate = DateTime.Now;
                    model.NextSendTime = DateTime.Now;
                    if (model.IsFixedTime == 1)
                    {
                        model.NextSendTime = model.FixedTime;
                    }
                    model.Status = (int)DbSmsStatus.Commited;
                    // Add returns the insert command through its out parameters, and that command
                    // is then run inside the transaction.
                    ssms.Add(model, out cmdText, out parameters);
                    DAL.DbConfig.DbHelperSQL.ExecuteSqlTran(conn, tran, new CommandInfo(cmdText, parameters));
                    // SELECT @@IDENTITY returns the last identity produced in this session, so it
                    // must run after the insert and on the same connection.
                    cmdText = strSql;
                    parameters = CommandInfo.EmptyParameters;
                    DataSet set = DAL.DbConfig.DbHelperSQL.ExecuteSqlTranRet(conn, tran, new CommandInfo(cmdText, parameters));
                    if (set.Tables[0].Rows.Count > 0)
                    {
                        // A NULL identity arrives as DBNull, whose ToString is an empty string, so
                        // this test catches an insert that produced no identity.
                        if (set.Tables[0].Rows[0]["ID"].ToString() == "")
                        {
                            state.ReturnCode = (int)SmsReturnCodes.OtherError;
                            state.ErrMsg = "服务器内部错误";
                            Logger.log.Error("取编号出错");
                            throw new Exception("服务器内部错误");
                        }
                        smsID = long.Parse(set.Tables[0].Rows[0]["ID"].ToString());
                        model.SmsID = smsID;
                    }
                    else
                    {
                        state.ReturnCode = (int)SmsReturnCodes.OtherError;
                        state.ErrMsg = "服务器内部错误";
                        Logger.log.Error("取编号出错");
                        throw new Exception("服务器内部错误");
                    }
                    // A message arriving with an empty RrID gets the new SmsID as its RrID and FlowNum.
                    if (model.RrID == "")
                    {
                        state.FlowNum = smsID.ToString();
                        cmdText = "update Sms_SendSms set RrID=@RrID where SmsID=@SmsID";
                        parameters = new SqlParameter[] { new SqlParameter("@RrID", smsID.ToString()), new SqlParameter("@SmsID", smsID) };
                        DAL.DbConfig.DbHelperSQL.ExecuteSqlTran(conn, tran, new CommandInfo(cmdText, parameters));
                    }
                    // The commit comes only after both the insert and the optional RrID update, so
                    // a failure in either one leaves neither in the table.
                    DAL.DbConfig.DbHelperSQL.CommitTrain(tran);
                }
                catch (Exception exception)
                {
                    // Every failure between BeginTrain and CommitTrain, including the two
                    // exceptions thrown above, rolls back the insert before reaching the outer
                    // handler. The finally block closes the connection on both paths.
                    DAL.DbConfig.DbHelperSQL.RollBackTrain(tran);
                    throw exception;
                }
                finally
                {
                    conn.Close();
                }
            }
            catch (Exception exception2)
            {
                // ReturnCode is still None only when no branch above set it, so only those errors
                // are logged here with the exception.
                if (state.ReturnCode == (int)SmsReturnCodes.None)
                {
                    Logger.log.Error("保存发送记录时错误", exception2);
                    state.ReturnCode = (int)SmsReturnCodes.OtherError;
                    state.ErrMsg = "服务器未知错误";
                    return state;
                }
                // Errors that already set OtherError were logged where they were thrown, so they
                // return the state as it stands.
                return state;
            }
            // The row is reloaded after the commit so that Send works on the stored values,
            // including the RrID written by the update above. The in-memory model's RrID was never
            // changed.
            Model.Sms_SendSms modelSms = ssms.GetModel(smsID);
            return this.Send(api, modelSms, false);
        }

        /// <summary>
        /// Counts message segments. Fewer than 66 characters is one segment; otherwise the length
        /// is divided into 62-character parts, rounded up. For example, 65 gives 1 from the first
        /// test, 66 gives 66 / 62 = 1 with remainder 4 and so 2, and 124 divides evenly into 2. A
        /// null msgContent throws.
        /// </summary>
        private int ComputePerCount(string msgContent)
        {
            if (msgContent.Length < 66)
            {
                return 1;
            }
            if (((msgContent.Length % 62) == 0) && ((msgContent.Length / 62) >= 1))
            {
                return (msgContent.Length / 62);
            }
            return ((msgContent.Length / 62) + 1);
        }

        /// <summary>
        /// Pushes one stored record to the API and writes the outcome back to it. With reSend
        /// false, a fixed-time record is only queued; with reSend true, it is sent at once. The
        /// returned state is null when SendEx itself throws.
        /// </summary>
        private SendSmsState Send(SollaRenApi api, Model.Sms_SendSms sendSms, bool reSend)
        {
            BLL.Sms_SendSms ssms = new BLL.Sms_SendSms();
            SendSmsState state = null;
            // In resend mode, only records still in Commited, Sendding, WaitSending or
            // WaitReSending may go out again. Any other status returns HasSended and leaves the
            // record untouched.
            if ((reSend && (sendSms.Status != (int)DbSmsStatus.Commited)) && ((sendSms.Status != (int)DbSmsStatus.Sendding) && ((sendSms.Status != (int)DbSmsStatus.WaitSending) && (sendSms.Status != (int)DbSmsStatus.WaitReSending))))
            {
                return new SendSmsState { ErrMsg = "不需要重复发送", ReturnCode = (int)SmsReturnCodes.HasSended };
            }
            // The row is saved as Sendding before the API call. If the process stops during
            // sending, the row stays in that state, which the resend check above still accepts.
            sendSms.Status = (int)DbSmsStatus.Sendding;
            ssms.Update(sendSms);
            // First sends of fixed-time messages stop here. The row moves to WaitSending, a
            // FixSendSms wrapper is queued, and the caller gets ReturnCode 1 without any API call.
            if (!reSend && (sendSms.IsFixedTime == 1))
            {
                sendSms.Status = (int)DbSmsStatus.WaitSending;
                ssms.Update(sendSms);
                Global.FixedSendList.Add(new FixSendSms(sendSms));
                return new SendSmsState { ErrMsg = "已提交", ReturnCode = 1 };
            }
            try
            {
                // SendEx and the later GetSendState call in UpdateSendStateFromServer both use the
                // decimal text of SmsID.
                state = api.SendEx(sendSms.Receivers, sendSms.SendContent, sendSms.SmsID.ToString());
                if (state.ReturnCode == (int)SmsReturnCodes.Success)
                {
                    try
                    {
                        sendSms.Status = (int)DbSmsStatus.FinalSuccess;
                        sendSms.ReturnCode = state.ReturnCode;
                        sendSms.FlowNum = state.FlowNum;
                        sendSms.SuccessCount = state.SuccessCount;
                        sendSms.PayCount1 = state.PayCount;
                        sendSms.FailCount = state.FailCount;
                        sendSms.BlackWords = state.BlackWords;
                        sendSms.ErrorMobiles = state.ErrorMobiles;
                        sendSms.BlackMobiles = state.BlackMobiles;
                        sendSms.ErrMsg = state.ErrMsg;
                        ssms.Update(sendSms);
                    }
                    catch (Exception updateException)
                    {
                        // A failed save after an accepted send is logged and rethrown into the
                        // catch below, which then returns the success state.
                        Logger.log.Error("提交成功，更新明细状态发生异样,明细编号" + sendSms.SmsID, updateException);
                        throw updateException;
                    }
                }
                else
                {
                    sendSms.ReturnCode = state.ReturnCode;
                    switch (((SmsReturnCodes) state.ReturnCode))
                    {
                        // These codes are final: the record is marked FinalError and keeps the
                        // API's message.
                        case SmsReturnCodes.UserAuthenticationError:
                        case SmsReturnCodes.IpAuthenticationError:
                        case SmsReturnCodes.NotSufficientFunds:
                        case SmsReturnCodes.InvalidSmsType:
                        case SmsReturnCodes.MobileOver:
                        case SmsReturnCodes.BlackWords:
                        case SmsReturnCodes.InvalidType:
                        case SmsReturnCodes.NoBlackWords:
                        case SmsReturnCodes.InvalideMobileNum:
                        case SmsReturnCodes.NoContent:
                        case SmsReturnCodes.TooLongContent:
                        case SmsReturnCodes.ServerInnerError:
                        case SmsReturnCodes.NotExistSms:
                            sendSms.Status = (int)DbSmsStatus.FinalError;
                            sendSms.ErrMsg = state.ErrMsg;
                            ssms.Update(sendSms);
                            break;

                        // The row is stored as Commited2Success with its message cleared, but the
                        // caller still receives the original SendedNeedStatus code.
                        case SmsReturnCodes.SendedNeedStatus:
                            sendSms.Status = (int)DbSmsStatus.Commited2Success;
                            sendSms.ErrMsg = "";
                            ssms.Update(sendSms);
                            break;

                        // A receive error or timeout leaves delivery unknown. The row is saved as
                        // Commited1UnKnown, but ReturnCode is rewritten so the caller is told
                        // Success.
                        case SmsReturnCodes.ClientReceiveError:
                        case SmsReturnCodes.ClientTimeOut:
                            sendSms.Status = (int)DbSmsStatus.Commited1UnKnown;
                            sendSms.ErrMsg = state.ErrMsg;
                            ssms.Update(sendSms);
                            state.ReturnCode = (int)SmsReturnCodes.Success;
                            break;

                        // A network exception schedules a retry. SetNextSendDate fills
                        // NextSendDate on the wrapper, and that value is copied into NextSendTime
                        // before saving. The wrapper is added to the list only on a first send; a
                        // resend does not add it again.
                        case SmsReturnCodes.ClientWebException:
                        {
                            sendSms.Status = (int)DbSmsStatus.WaitReSending;
                            sendSms.ReturnCode = state.ReturnCode;
                            sendSms.ErrMsg = "网络错误";
                            FixSendSms fixSendSms = new FixSendSms(sendSms);
                            Global.FixedSendList.SetNextSendDate(fixSendSms);
                            sendSms.NextSendTime = fixSendSms.NextSendDate;
                            ssms.Update(sendSms);
                            if (!reSend)
                            {
                                Global.FixedSendList.Add(fixSendSms);
                            }
                            break;
                        }
                        // A HasSended answer from the API is saved as Commited1UnKnown with an
                        // empty message, not as an error.
                        case SmsReturnCodes.HasSended:
                            sendSms.Status = (int)DbSmsStatus.Commited1UnKnown;
                            sendSms.ReturnCode = state.ReturnCode;
                            sendSms.ErrMsg = "";
                            ssms.Update(sendSms);
                            break;

                        // Every code not listed above, including integers outside the enum,
                        // becomes FinalError.
                        default:
                            sendSms.Status = (int)DbSmsStatus.FinalError;
                            sendSms.ErrMsg = state.ErrMsg;
                            sendSms.ReturnCode = state.ReturnCode;
                            ssms.Update(sendSms);
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                // Exceptions from SendEx or from the rethrown save arrive here. The status and
                // message change only on the object, because no Update follows.
                Logger.log.Error("发送明细编号" + sendSms.SmsID, exception);
                sendSms.Status = (int)DbSmsStatus.Commited1UnKnown;
                sendSms.ErrMsg = exception.Message;
            }
            return state;
        }

        /// <summary>
        /// Asks the API for a message's state using its SmsID text and updates the stored row.
        /// Success and the listed final errors are handled as in Send. The codes that Send turns
        /// into retries or unknown states leave the row unchanged here, so a later poll can ask
        /// again. HasSended falls to the default case here and becomes FinalError.
        /// </summary>
        public SendSmsState UpdateSendStateFromServer(SollaRenApi api, long smsID)
        {
            SendSmsState state = api.GetSendState(smsID.ToString());
            BLL.Sms_SendSms ssms = new BLL.Sms_SendSms();
            Model.Sms_SendSms model = ssms.GetModel(smsID);
            if (state.ReturnCode == (int)SmsReturnCodes.Success)
            {
                try
                {
                    model.Status = (int)DbSmsStatus.FinalSuccess;
                    model.ReturnCode = state.ReturnCode;
                    model.FlowNum = state.FlowNum;
                    model.SuccessCount = state.SuccessCount;
                    model.PayCount1 = state.PayCount;
                    model.FailCount = state.FailCount;
                    model.BlackWords = state.BlackWords;
                    model.ErrorMobiles = state.ErrorMobiles;
                    model.BlackMobiles = state.BlackMobiles;
                    model.ErrMsg = state.ErrMsg;
                    ssms.Update(model);
                }
                catch (Exception exception)
                {
                    Logger.log.Error("提交成功，更新明细状态发生异样,明细编号" + model.SmsID, exception);
                    throw exception;
                }
            }
            else
            {
                model.ReturnCode = state.ReturnCode;
                switch (((SmsReturnCodes) state.ReturnCode))
                {
                    case SmsReturnCodes.UserAuthenticationError:
                    case SmsReturnCodes.IpAuthenticationError:
                    case SmsReturnCodes.NotSufficientFunds:
                    case SmsReturnCodes.InvalidSmsType:
                    case SmsReturnCodes.MobileOver:
                    case SmsReturnCodes.BlackWords:
                    case SmsReturnCodes.InvalidType:
                    case SmsReturnCodes.NoBlackWords:
                    case SmsReturnCodes.InvalideMobileNum:
                    case SmsReturnCodes.NoContent:
                    case SmsReturnCodes.TooLongContent:
                    case SmsReturnCodes.ServerInnerError:
                    case SmsReturnCodes.NotExistSms:
                        model.Status = (int)DbSmsStatus.FinalError;
                        model.ErrMsg = state.ErrMsg;
                        ssms.Update(model);
                        break;

                    // These codes leave the row unchanged; the ReturnCode assigned above is not
                    // saved for them.
                    case SmsReturnCodes.SendedNeedStatus:
                    case SmsReturnCodes.ClientReceiveError:
                    case SmsReturnCodes.ClientTimeOut:
                    case SmsReturnCodes.ClientWebException:
                        break;

                    default:
                        model.Status = (int)DbSmsStatus.FinalError;
                        model.ErrMsg = state.ErrMsg;
                        model.ReturnCode = state.ReturnCode;
                        ssms.Update(model);
                        break;
                }
            }
            return state;
        }

        /// <summary>
        /// Sends an existing record again in resend mode. That applies the status check in Send and
        /// skips fixed-time queuing, so a fixed-time record goes straight to the API.
        /// </summary>
        public SendSmsState ReSend(SollaRenApi api, long sms_Id)
        {
            BLL.Sms_SendSms ssms = new BLL.Sms_SendSms();
            Model.Sms_SendSms modelSms = ssms.GetModel(sms_Id);
            return this.Send(api, modelSms, true);
        }
    }
}
