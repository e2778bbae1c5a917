/*
 * Integer result codes stored in the ReturnCode field of the web-service state objects. SollaRen
 * casts them to int when it fills those objects itself. None (-999) marks a code that was never
 * set. Codes 104 to 106 are assigned locally when a WebException is caught, which keeps them apart
 * from the 100 to 102 values.
 */
namespace BRABENOR.Sms.Model
{
    public enum SmsReturnCodes
    {
        /// <summary>
        /// 该值的存在，是为了判断SmsReturnCode是否被初始化
        /// </summary>
        None = -999,

        OtherError = -1, //其他错误

        Success = 0,

        Error = 1,

        ServierUnKnown = 2,

        LocalUnKnown = 3,

        LocalServerInnerError = 4,  // 本地服务，内部错误

        UserAuthenticationError = 10, // 用户身份验证错误

        IpAuthenticationError = 11, //IP身份验证错误

        NotSufficientFunds = 12, // 资金不足

        InvalidSmsType = 13,  // InvalidSmsType

        MobileOver = 14,  // 手机号超过限制

        BlackWords = 15,  // 有黑名单词

        InvalidType = 20,  // 无效的短信分类

        NoBlackWords = 21, //没有黑名单词

        InvalideMobileNum = 22, //无效的手机号码

        NoContent = 23,//无短信内容

        TooLongContent = 30,

        ServerInnerError = 35, //短信服务器内部错误

        NotExistSms = 36,

        ReceiveError = 100, //连接中断

        TimeOut = 101, //连接超时，

        WebException = 102,

        SendedNeedStatus = 200,

        //******************本地错误开始**************
        ClientReceiveError = 104,

        /// <summary>
        /// SollaRen assigns this when the caught WebException has status Timeout.
        /// </summary>
        ClientTimeOut = 105,

        ClientWebException = 106,

        HasSended = 210 //已经发送

        //******************本地错误结束**************

    }


}
