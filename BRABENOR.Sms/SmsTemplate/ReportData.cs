using System.Collections.Generic;

namespace BRABENOR.SmsTemplate
{
    /// <summary>
    /// 短信模板的内容参数：占位符名称与其取值
    /// </summary>
    public class ReportData
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        /// <summary>
        /// 增加一个参数
        /// </summary>
        /// <param name="name">占位符名称，如 MemberName 对应 [MemberName]</param>
        /// <param name="value">取值</param>
        public void Add(string name, string value)
        {
            _values[name] = value;
        }

        /// <summary>
        /// 取参数值，没有该参数时返回 false
        /// </summary>
        public bool TryGetValue(string name, out string value)
        {
            return _values.TryGetValue(name, out value);
        }
    }
}
