/*
 * Values 1 to 10 are the Status codes of sms_sendSms rows; SollaRen.GetSendSmsDetail maps each to
 * display text.
 */
namespace BRABENOR.Sms.Model
{
    /// <summary>
    /// 数据库中短信的发送状态
    /// </summary>
    public enum DbSmsStatus
    {
        Commited = 1,

        Sendding = 2,

        Commited1UnKnown = 3,

        Commited2Success = 4,

        Commited2Error = 5,

        Commited2UnKnown = 6,

        FinalSuccess = 7,

        FinalError = 8,

        WaitSending = 9,

        WaitReSending = 10
    }
}
