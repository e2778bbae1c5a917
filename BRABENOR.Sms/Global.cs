namespace BRABENOR.Sms
{
    /// <summary>
    /// 全局变量
    /// </summary> 
    public static class Global
    {
        /// <summary>
        /// 定时发送短信队列
        /// </summary>
        public static FixSendSmsList FixedSendList = new FixSendSmsList();
    }
}
