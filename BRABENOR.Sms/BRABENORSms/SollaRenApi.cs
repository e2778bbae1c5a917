/*
 * Wraps the gateway calls inherited from SmsService so callers pass only message data, with the
 * stored login name and password supplied to each call. SendEx and GetSendState turn a
 * WebException into a SendSmsState that carries a client-side return code and message instead of
 * throwing. The balance, password and blocked-word wrappers have no such catch. SetPassword
 * replaces the stored password only after the gateway reports success.
 */
using System;
using System.Net;
using BRABENOR.Sms.Model;

namespace BRABENOR.Sms.BRABENORSms
{
    /// <summary>
    /// 短信网关接口：以短信账号调用网关的各个方法
    /// </summary>
    public class SollaRenApi : SmsService
    {
        #region 构造函数

        /// <summary>
        /// LoginName and Pwd stay null until they are set, and every wrapper passes them on as they
        /// are.
        /// </summary>
        public SollaRenApi()
        {
        }

        public SollaRenApi(string loginName, string pwd)
        {
            LoginName = loginName;
            Pwd = pwd;
        }

        #endregion

        #region 属性

        /// <summary>
        /// 登录短信账号
        /// </summary>
        public string LoginName { get; set; }

        /// <summary>
        /// 登录短信密码
        /// </summary>
        public string Pwd { get; set; }

        /// <summary>
        /// 短信类别
        /// </summary>
        public string SmsKind { get; set; }

        #endregion

        #region 发送

        /// <summary>
        /// 发送短信，key为短信编号
        /// </summary>
        public SendSmsState SendEx(string receivers, string content, string key)
        {
            try
            {
                // Only a WebException is caught here; any other exception reaches the caller.
                return SendEx(LoginName, Pwd, receivers, content, key);
            }
            catch (WebException webEx)
            {
                return GetWebExceptionState(webEx);
            }
        }

        /// <summary>
        /// 查询短信发送结果
        /// </summary>
        public SendSmsState GetSendState(string key)
        {
            try
            {
                return GetSendState(LoginName, Pwd, key);
            }
            catch (WebException webEx)
            {
                return GetWebExceptionState(webEx);
            }
        }

        /// <summary>
        /// Maps the exception status to a return code. A receive failure gives ClientReceiveError,
        /// a timeout gives ClientTimeOut, and any other status gives ClientWebException with the
        /// status and message in ErrMsg.
        /// </summary>
        private SendSmsState GetWebExceptionState(WebException webEx)
        {
            SendSmsState result = new SendSmsState();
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
            return result;
        }

        #endregion

        #region 账号

        public BalanceState GetBalance()
        {
            return GetBalance(LoginName, Pwd);
        }

        /// <summary>
        /// 修改密码，成功后以新密码登录
        /// </summary>
        public SetPasswordState SetPassword(string loginName, string newPwd)
        {
            // The old password sent is the stored Pwd, while the login name is the argument, which
            // may differ from LoginName; LoginName itself is never changed here.
            SetPasswordState result = SetPassword(loginName, Pwd, newPwd);
            if (result.ReturnCode == (int)SmsReturnCodes.Success)
            {
                // Pwd is replaced only on Success, so later calls keep sending the password the
                // gateway last accepted.
                Pwd = newPwd;
            }
            return result;
        }

        #endregion

        #region 小黑屋

        public BlackWordsState GetBlackWords()
        {
            return GetBlackWords(LoginName, Pwd);
        }

        public BlackWordsState SearchBalckWords(string content)
        {
            return SearchBlackWords(LoginName, Pwd, content);
        }

        #endregion
    }
}
