/*
 * Wraps an SMS account for the rest of the application, delegating remote service calls to the
 * SollaRenApi instance in api and database work to BLL classes. LoginName, Pwd and SmsKind read
 * and write through to api, so every later remote call uses their current values. The send,
 * password and black-word methods catch exceptions and report them as ReturnCode and ErrMsg
 * values; GetBalance and ChagePassword throw instead. ReloadCompany copies credentials and the
 * enabled flag from company record 1. The template path reads a .tsms file, fills it through
 * ReportView, and sends the text via SendEx.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using DbConfig = BRABENOR.Sms.DAL.DbConfig;
using System.Net;
using BRABENOR.Sms.BRABENORSms;
using BRABENOR.Sms.Model;
using System.IO;
using BRABENOR.Sms.DBUtility;

namespace BRABENOR.Sms
{
    public class SollaRen
    {
        #region 构造函数

        /// <summary>
        /// 初始化
        /// </summary>
        public SollaRen()
        {
            api = new SollaRenApi();
        }

        public SollaRen(string loginName, string pwd)
        {
            api = new SollaRenApi(loginName, pwd);
        }


        #endregion

        #region 属性

        /// <summary>
        /// Holds the credentials and SMS kind; replacing this object also replaces what LoginName,
        /// Pwd and SmsKind return.
        /// </summary>
        public SollaRenApi api;
        /// <summary>
        /// Set from the company record by ReloadCompany or by the setter; SendEx in this class does
        /// not read it.
        /// </summary>
        private bool _enableSms = false;
        /// <summary>
        /// 短信服务是否生效
        /// </summary>
        public bool EnableSms
        {
            get { return _enableSms; }
            set { _enableSms = value; }
        }

        /// <summary>
        /// 登录短信账号
        /// </summary>
        public string LoginName
        {
            get { return api.LoginName; }
            set { api.LoginName = value; }
        }

        /// <summary>
        /// 登录短信密码
        /// </summary>
        public string Pwd
        {
            get { return api.Pwd; }
            set { api.Pwd = value; }
        }

        /// <summary>
        ///  短信类别
        /// </summary>
        public string SmsKind
        {
            get
            {
                return api.SmsKind;
            }
            set
            {
                api.SmsKind = value;
            }
        }

        #endregion


        #region 发送扩展

        /// <summary>
        /// Any exception thrown by su.SendSms is turned into ReturnCode and ErrMsg instead of
        /// propagating, so callers must inspect ReturnCode.
        /// </summary>
        public SendSmsState SendEx(Sms_SendSms mdlSendSms)
        {
            B_SendSms su = new B_SendSms();
            // Created up front so the catch blocks have an object to fill; on success it is
            // replaced by the service's result.
            SendSmsState sendResult = new SendSmsState();

            try
            {
                sendResult = su.SendSms(api, mdlSendSms);
            }
            #region 发送异常
            catch (WebException webEx)
            {
                // Status ReceiveFailure maps to 104 and Timeout to 105; any other status maps to
                // 106, with the status embedded in the message.
                if (webEx.Status == WebExceptionStatus.ReceiveFailure)
                {
                    sendResult.ReturnCode = (int)SmsReturnCodes.ClientReceiveError;
                    sendResult.ErrMsg = webEx.Message;
                }
                else if (webEx.Status == WebExceptionStatus.Timeout)
                {
                    sendResult.ReturnCode = (int)SmsReturnCodes.ClientTimeOut;
                    sendResult.ErrMsg = webEx.Message;
                }
                else
                {
                    sendResult.ReturnCode = (int)SmsReturnCodes.ClientWebException;
                    sendResult.ErrMsg = string.Format("网络连接出错：错误代码:{0},消息:{1}", webEx.Status, webEx.Message);
                }
            }
            catch (Exception ex)
            {
                // Every exception that is not a WebException becomes OtherError (-1) carrying the
                // exception message.
                sendResult.ReturnCode = (int)SmsReturnCodes.OtherError;
                sendResult.ErrMsg = ex.Message;
            } 
            #endregion

            return sendResult;
        }

        #endregion

        #region 余额

        /// <summary>
        /// Returns Balance only when ReturnCode is Success (0). Any other code throws with the
        /// service's ErrMsg. Every failure reaches the caller as a plain Exception carrying only
        /// the message, because the catch rethrows a new one.
        /// </summary>
        public long GetBalance()
        {
            try
            {
                BalanceState balanceState = api.GetBalance();
                if (balanceState.ReturnCode == (int)SmsReturnCodes.Success)
                    return balanceState.Balance;
                else
                    throw new Exception(balanceState.ErrMsg);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        } 
        #endregion

        #region 修改密码

        public string GetMo()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        //修改密码，返回true则成功，否则抛出异常
        public bool ChagePassword(string oldpwd, string newpwd)
        {
            // Returns true only on Success; a local validation failure (code 1) or a remote error
            // code both throw with ErrMsg.
            SetPasswordState sps = SetPassword(oldpwd, newpwd);

            if (sps.ReturnCode == (int)SmsReturnCodes.Success)
                return true;
            else
            {
                throw new Exception(sps.ErrMsg);
            }
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="oldpwd"></param>
        /// <param name="newpwd"></param>
        /// <returns></returns>
        public SetPasswordState SetPassword(string oldpwd, string newpwd)
        {
            SetPasswordState resultState = new SetPasswordState();

            // The three checks run in order and each returns Error (1) without contacting the
            // service.
            if (string.IsNullOrEmpty(LoginName))
            {
                resultState.ReturnCode = (int)SmsReturnCodes.Error;
                resultState.ErrMsg = "账号不能为空";
                return resultState;
            }

            // The old password is checked only against the Pwd currently held by api. For example,
            // oldpwd "a" with Pwd "b" stops here with code 1.
            if (oldpwd != Pwd)
            {
                resultState.ReturnCode = (int)SmsReturnCodes.Error;
                resultState.ErrMsg = "密码错误，不能修改";
                return resultState;
            }

            if (string.IsNullOrEmpty(newpwd))
            {
                resultState.ReturnCode = (int)SmsReturnCodes.Error;
                resultState.ErrMsg = "新密码不能为空";
                return resultState;
            }

            try
            {
                // Only LoginName and newpwd are sent; this method does not update Pwd after a
                // successful change.
                resultState = api.SetPassword(LoginName, newpwd);
            }
            catch (Exception ex)
            {
                // All exceptions, including WebExceptions, collapse to OtherError here, unlike the
                // status-specific mapping in SendEx.
                resultState.ReturnCode = (int)SmsReturnCodes.OtherError;
                resultState.ErrMsg = ex.Message;
            }
            return resultState;
        }
        #endregion

        #region 小黑屋

        /// <summary>
        /// Uses the same exception-to-code mapping as SendEx, so network failures come back as 104,
        /// 105 or 106.
        /// </summary>
        public BlackWordsState GetBlackWords()
        {
            BlackWordsState result = new BlackWordsState();

            try
            {
                result = api.GetBlackWords();
            }
            #region 发送异常
            catch (WebException webEx)
            {
                if (webEx.Status == WebExceptionStatus.ReceiveFailure)
                {
                    result.ReturnCode = (int)SmsReturnCodes.ClientReceiveError;
                    result.ErrMsg = webEx.Message;
                }
                else if (webEx.Status == WebExceptionStatus.Timeout)
                {
                    result.ReturnCode = (int)SmsReturnCodes.ClientTimeOut;
                    result.ErrMsg = webEx.Message;
                }
                else
                {
                    result.ReturnCode = (int)SmsReturnCodes.ClientWebException;
                    result.ErrMsg = string.Format("网络连接出错：错误代码:{0},消息:{1}", webEx.Status, webEx.Message);
                }
            }
            catch (Exception ex)
            {
                result.ReturnCode = (int)SmsReturnCodes.OtherError;
                result.ErrMsg = ex.Message;
            } 
            #endregion

            return result;
        } 
        #endregion


        #region 查询小黑屋敏感词

        /// <summary>
        /// Uses the same exception-to-code mapping as SendEx; msgContent goes to the api unchanged.
        /// </summary>
        public BlackWordsState SearchBalckWords(string msgContent)
        {
            BlackWordsState result = new BlackWordsState();

            try
            {
                result = api.SearchBalckWords(msgContent);
            }
            #region 发送异常
            catch (WebException webEx)
            {
                if (webEx.Status == WebExceptionStatus.ReceiveFailure)
                {
                    result.ReturnCode = (int)SmsReturnCodes.ClientReceiveError;
                    result.ErrMsg = webEx.Message;
                }
                else if (webEx.Status == WebExceptionStatus.Timeout)
                {
                    result.ReturnCode = (int)SmsReturnCodes.ClientTimeOut;
                    result.ErrMsg = webEx.Message;
                }
                else
                {
                    result.ReturnCode = (int)SmsReturnCodes.ClientWebException;
                    result.ErrMsg = string.Format("网络连接出错：错误代码:{0},消息:{1}", webEx.Status, webEx.Message);
                }
            }
            catch (Exception ex)
            {
                result.ReturnCode = (int)SmsReturnCodes.OtherError;
                result.ErrMsg = ex.Message;
            }
            #endregion
            return result;
        }
        #endregion


        #region 10.短信数据库

        /// <summary>
        /// 设置短信数据库连接
        /// </summary>
        /// <param name="connStr">数据库连接字符串</param>
        public void SetConnecString(string connStr)
        {
            // A static call on DbConfig, so its effect is not tied to this instance.
            DbConfig.SetConnectionString(connStr);
        } 

        #endregion

        #region 10.短信账号数据库

        /// <summary>
        /// 刷新短信账号信息
        /// </summary>
        public bool ReloadCompany()
        {
            BLL.Sms_Company bll = new BLL.Sms_Company();
            // Only the company record with key 1 is ever consulted.
            BRABENOR.Sms.Model.Sms_Company model = bll.GetModel(1);

            // Status 1 enables SMS and copies the stored credentials; any other status disables
            // SMS and blanks LoginName and Pwd, so later api calls carry empty credentials.
            if (model.Status == 1)
            {
                EnableSms = true;
                LoginName = model.LoginName;
                Pwd = model.PWD;
            }
            else
            {
                EnableSms = false;
                LoginName = "";
                Pwd = "";
            }

            return true;
        }

        public BRABENOR.Sms.Model.Sms_Company GetSmsCompany()
        {
            BLL.Sms_Company bll = new BLL.Sms_Company();
            BRABENOR.Sms.Model.Sms_Company model = bll.GetModel(1);
            return model;
        }

        /// <summary>
        /// Reloads after updating so EnableSms and the credentials match the saved record; the
        /// reload runs even when Update returns false, and the Update result is what is returned.
        /// </summary>
        public bool ModifySmsCompany(BRABENOR.Sms.Model.Sms_Company model)
        {
            BLL.Sms_Company bll = new BLL.Sms_Company();
            bool result = bll.Update(model);
            //重新加载账号相关信息
            ReloadCompany();
            return result;
        }

        #endregion

        #region 10.短信参数数据库

        public DataSet GetSmsParams()
        {
            BLL.Sms_Param bll = new BLL.Sms_Param();
            return bll.GetList("");
        }

        /// <summary>
        /// Applies every parameter update inside one transaction on a shared connection. Any
        /// exception rolls back all of them and is rethrown, and the connection is closed in
        /// finally either way. An empty list commits nothing and returns true. True is returned
        /// whenever no exception occurs.
        /// </summary>
        public bool ModifySmsParams(List<Sms_Param> models)
        {
            SqlConnection conn;
            SqlTransaction tran;
            BRABENOR.Sms.DAL.DbConfig.DbHelperSQL.BeginTrain(out conn, out tran); //开始事务
            try
            {
                BLL.Sms_Param bll = new BLL.Sms_Param();
                foreach (Sms_Param model in models)
                {
                    string strSql;
                    SqlParameter[] parameters;
                    // This overload only produces the statement and parameters; the next line
                    // executes them on the transaction.
                    bll.Update(model, out strSql, out parameters);
                    BRABENOR.Sms.DAL.DbConfig.DbHelperSQL.ExecuteSqlTran(conn, tran, new CommandInfo(strSql, parameters));
                }
                BRABENOR.Sms.DAL.DbConfig.DbHelperSQL.CommitTrain(tran);//提交事务
            }
            catch (Exception ex)
            {
                BRABENOR.Sms.DAL.DbConfig.DbHelperSQL.RollBackTrain(tran);
                throw ex;
            }
            finally
            {
                conn.Close();
            }
            return true;
        }
        #endregion

        #region 10.短信_通用短信模板

        /// <summary>
        /// 通用模版添加
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public long AddSmsGeneralTemplate(object data)
        {
            BLL.Sms_GeneralTemplate bll = new BLL.Sms_GeneralTemplate();
            // data must be a Sms_GeneralTemplate; any other type throws InvalidCastException.
            return bll.Add((Sms_GeneralTemplate)data);
        }

        /// <summary>
        /// 通用模版修改
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool MofiySmsGeneralTemplate(object data)
        {
            BLL.Sms_GeneralTemplate bll = new BLL.Sms_GeneralTemplate();
            return bll.Update((Sms_GeneralTemplate)data);
        }

        public bool DeleteSmsGeneralTemplate(long id)
        {
            BLL.Sms_GeneralTemplate bll = new BLL.Sms_GeneralTemplate();
            return bll.Delete(id);
        }

        public Sms_GeneralTemplate GetSmsGeneralTemplateModel(long id)
        {
            BLL.Sms_GeneralTemplate bll = new BLL.Sms_GeneralTemplate();
            return bll.GetModel(id);
        }

        public DataSet GetSmsGeneralTemplateList()
        {
            BLL.Sms_GeneralTemplate bll = new BLL.Sms_GeneralTemplate();
            return bll.GetList("");
        }

        public List<Sms_GeneralTemplate> GetSmsGeneralTemplateModelList()
        {
            BLL.Sms_GeneralTemplate bll = new BLL.Sms_GeneralTemplate();
            return bll.GetModelList("");
        }

        #endregion

        #region 10.短信_特殊短信模板

        /// <summary>
        /// 特殊模版添加
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public long AddSmsSpecialTemplateTemplate(object data)
        {
            BLL.Sms_SpecialTemplate bll = new BLL.Sms_SpecialTemplate();
            return bll.Add((Sms_SpecialTemplate)data);
        }

        /// <summary>
        /// 特殊模版修改
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool MofiySmsSpecialTemplateTemplate(object data)
        {
            BLL.Sms_SpecialTemplate bll = new BLL.Sms_SpecialTemplate();
            return bll.Update((Sms_SpecialTemplate)data);
        }

        public bool DeleteSmsSpecialTemplate(object data)
        {
            BLL.Sms_SpecialTemplate bll = new BLL.Sms_SpecialTemplate();
            // The id is parsed from data's text. For example, an int 42 gives "42" and then 42L;
            // non-numeric text throws FormatException.
            return bll.Delete(long.Parse(data.ToString()));
        }

        public Sms_SpecialTemplate GetSmsSpecialTemplateModel(long id)
        {
            BLL.Sms_SpecialTemplate bll = new BLL.Sms_SpecialTemplate();
            return bll.GetModel(id);
        }

        public DataSet GetSmsSpecialTemplateList(int mode)
        {
            BLL.Sms_SpecialTemplate bll = new BLL.Sms_SpecialTemplate();
            // The filter is built by concatenation; mode 2 gives "Mode=2".
            return bll.GetList("Mode=" + mode);
        }

        public List<Sms_SpecialTemplate> GetSmsSpecialTemplateModelList(int mode)
        {
            BLL.Sms_SpecialTemplate bll = new BLL.Sms_SpecialTemplate();
            return bll.GetModelList("Mode=" + mode);
        }

        public Sms_SpecialTemplate GetSmsSpecialTemplateByTypeID(int typeId)
        {
            BLL.Sms_SpecialTemplate bll = new BLL.Sms_SpecialTemplate();
            // Returns the first matching template, or null when none match;
            // GetSmsSpecialTemplatesByTypeID returns them all.
            List<Sms_SpecialTemplate> lst = bll.GetModelList("smsType=" + typeId);
            if (lst.Count > 0)
                return lst[0];
            else
                return null;
        }

        public List<Sms_SpecialTemplate> GetSmsSpecialTemplatesByTypeID(int typeId)
        {
            BLL.Sms_SpecialTemplate bll = new BLL.Sms_SpecialTemplate();
            List<Sms_SpecialTemplate> lst = bll.GetModelList("smsType=" + typeId);
            return lst;
        } 

        #endregion

        #region 10.短信_短信组织

        #region 从sms模版文件中读取模版内容

        /// <summary>
        /// 从sms模版文件中读取模版内容
        /// </summary>
        /// <param name="fileName">模板对应名称字符串比如 Sms_Device_BillingHourHallCardPayHour</param>
        /// <returns>模板内容字符串</returns>
        public string LoadSmsTemplateFile(string fileName)
        {
            string strbuf = "";

            try
            {
                string hz = "." + "tsms";
                // The path is the application base directory, then SmsTemplate\, then fileName
                // plus ".tsms". For example, fileName "X" reads SmsTemplate\X.tsms under the base
                // directory.
                string FILENAME = AppDomain.CurrentDomain.BaseDirectory + "SmsTemplate\\";
                
                //读模版文本
                StreamReader RULEFile = new StreamReader(FILENAME + fileName + hz);
                strbuf = RULEFile.ReadToEnd();
                RULEFile.Close();
            }
            catch (Exception ex)
            {
                // A missing or unreadable file surfaces here as the reader's exception.
                throw ex;
            }
            return strbuf;
        } 

        #endregion

        /// <summary>
        /// 根据模版名称，参数内容，取得该特殊短信模版对应的文本。
        /// </summary>
        /// <param name="fileName">模板名称</param>
        /// <param name="rptData">内容参数对象</param>
        /// <param name="template">短信模板</param>
        /// <returns>模板替换后的文本信息</returns>
        public string GetSmsResultString(string fileName, BRABENOR.SmsTemplate.ReportData rptData, string template)
        {

            //从sms模版文件中读取模版内容
            string tempStr = LoadSmsTemplateFile(fileName);

            // Combines the file text, the data object and the template string; when Run returns
            // false, all error messages are joined into one exception.
            BRABENOR.SmsTemplate.ReportView rptView = new BRABENOR.SmsTemplate.ReportView(tempStr, rptData, template);
            if (!rptView.Run())
            {
                System.Collections.IList errMsg = rptView.ErrorMsgs;
                throw new Exception(GetErrors(errMsg));
            }
            return rptView.ResultString;
        }

        /// <summary>
        /// Joins the messages with no separator, so ["a","b"] gives "ab"; a null list gives "".
        /// Each element is cast to string, so a non-string element throws.
        /// </summary>
        private string GetErrors(System.Collections.IList errMsg)
        {
            string retValue = "";
            if (errMsg == null)
            {
                retValue = "";
            }
            else
            {
                foreach (string s in errMsg)
                {
                    retValue += s;
                }
            }
            return retValue;
        }

        #endregion

        #region 10.短信_短信类型设置

        public List<Sms_Type> GetSmsTypeModellist(int mode)
        {
            BLL.Sms_Type bll = new BLL.Sms_Type();
            return bll.GetModelList("Mode=" + mode);
        }

        #endregion

        #region 10.短信提醒设置（自定义任务）

        public long AddSmsAlertSet(object data)
        {
            BLL.Sms_AlertSet bll = new BLL.Sms_AlertSet();
            return bll.Add((Sms_AlertSet)data);
        }

        public bool MofiySmsAlertSet(object data)
        {
            BLL.Sms_AlertSet bll = new BLL.Sms_AlertSet();
            return bll.Update((Sms_AlertSet)data);
        }

        public bool DeleteSmsAlertSet(object id)
        {
            BLL.Sms_AlertSet bll = new BLL.Sms_AlertSet();
            return bll.Delete(long.Parse(id.ToString()));
        }

        public Sms_AlertSet GetSmsAlertSetModel(long id)
        {
            BLL.Sms_AlertSet bll = new BLL.Sms_AlertSet();
            return bll.GetModel(id);
        }

        public DataSet GetSmsAlertSetList()
        {
            BLL.Sms_AlertSet bll = new BLL.Sms_AlertSet();
            return bll.GetList("");
        }

        public List<Sms_AlertSet> GetSmsAlertSetModelList(int mode)
        {
            BLL.Sms_AlertSet bll = new BLL.Sms_AlertSet();
            return bll.GetModelList("Mode=" + mode);
        }

        public DataSet GetSmsAlertSetList_Show()
        {
            // Subqueries replace the type and template ids with their display names, using '' when
            // no row matches. Status 1 and 0 get text labels; other values yield NULL because the
            // CASE has no ELSE.
            string sql = @"select 
AlertSetID,
isnull((select typeshowname from sms_Type where typeid=sms_alertset.alerttype),'') as AlertType,
isnull((select Name from Sms_SpecialTemplate where templateid=sms_alertset.templateid),'') as Template,
AheadOfTime,
AlertTime,
case status
	when 1 then '启用'
	when 0 then '停用'
	end as status

 from sms_alertset
";
            return DbConfig.DbHelperSQL.Query(sql);
        }

        #endregion

        #region 10.短信_短信中心

        /// <summary>
        /// 查询短信发送状态
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetSendSmsDetail(string strWhere)
        {
            // Status 1 to 10 are mapped to display text following DbSmsStatus. A BranchID,
            // ClientID or OperatorID of -1 shows a fixed label; any other id is replaced by the
            // looked-up name, or '' when none is found.
            string sql = @"
select SmsID,
Receivers,ReceiverCount,SendContent,SendDate,
(case Status
when 1 then '已提交'
when 2 then '正在发送'
when 3 then '已提交，请查询'
when 4 then '已提交，请查询'
when 5 then '已提交，失败'
when 6 then '已提交，请查询'
when 7 then '成功'
when 8 then '失败'
when 9 then '等待发送'
when 10 then '等待重新发送'
end
) as Status
,PayCount1,FailCount,SuccessCount,BlackWords,ErrorMobiles,BlackMobiles,
(case BranchID
when -1 then '系统'
else
	isNull((select name from outlet where outletid=sms_sendSms.branchid),'')
end
) as Branch,
(case ClientID
when -1 then '系统'
else
	isNull((select clientName from client where clientid=sms_sendSms.ClientID),'')
end) as Client,
(case OperatorID
when -1 then '系统'
else
	isNull((select name from operator where operatorID=sms_sendSms.operatorID),'')
end) as Operator,
Type,
(case IsFixedTime
when 0 then ''
when 1 then '是' 
end )as IsFixedTime,
FixedTime,
ErrMsg

 from sms_sendSms ";
            // strWhere is appended verbatim after WHERE; null or empty means no filter. Rows are
            // always ordered by descending SmsID.
            if (!string.IsNullOrEmpty(strWhere))
            {
                sql += " where " + strWhere;
            }
            string order = @" order by smsid desc";
            return DbConfig.DbHelperSQL.Query(sql + order);
        } 
        #endregion


        #region 10.发送与模板相关的短信

        /// <summary>
        /// Builds the content from the template and sends it as a new record, with SmsID 0, Type 1,
        /// IsFixedTime 0 and FixedTime set to now. The SendEx result is discarded. Only exceptions,
        /// such as a missing template file or a failed ReportView run, are logged; send failures
        /// that SendEx reports through ReturnCode are not logged here.
        /// </summary>
        public void SendTemplateSms(string sim, string fileName, BRABENOR.SmsTemplate.ReportData rptData, string template
            , long branchID, long clientID, long operatorID)
        {
            try
            {
                //根据模版名称，参数内容，取得该特殊短信模版对应的文本。
                string sendContent = GetSmsResultString(fileName, rptData, template);

                Sms_SendSms model = new Sms_SendSms();
                model.SmsID = 0;
                model.Receivers = sim;
                model.SendContent = sendContent;
                model.Type = 1;
                model.IsFixedTime = 0;
                model.FixedTime = DateTime.Now;
                model.BranchID = branchID;
                model.ClientID = clientID;
                model.OperatorID = operatorID;
                SendEx(model);

            }
            catch (Exception ex)
            {
                BLL.Logger.log.Error("SendTemplateSms", ex);
            }
        } 


        #endregion
    }
}
