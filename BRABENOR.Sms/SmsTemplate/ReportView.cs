/*
 * Fills in a message template. The constructor picks the given template or the default one, and
 * Run swaps each [word] placeholder for its ReportData value, recording a message for every
 * placeholder it cannot fill. ResultString and ErrorMsgs reflect the last Run.
 */
using System.Collections;
using System.Text.RegularExpressions;

namespace BRABENOR.SmsTemplate
{
    /// <summary>
    /// 用 ReportData 的取值替换短信模板中的 [名称] 占位符
    /// </summary>
    public class ReportView
    {
        private readonly string _template;
        private readonly ReportData _data;
        private readonly ArrayList _errorMsgs = new ArrayList();
        /// <summary>
        /// Stays empty until Run is called.
        /// </summary>
        private string _resultString = "";

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="defaultTemplate">模板文件(.tsms)中的默认模板</param>
        /// <param name="data">内容参数对象</param>
        /// <param name="template">短信模板，不为空时代替默认模板</param>
        public ReportView(string defaultTemplate, ReportData data, string template)
        {
            _template = string.IsNullOrEmpty(template) ? defaultTemplate : template;
            _data = data;
        }

        /// <summary>
        /// 替换占位符；有占位符没有取值时返回 false，错误信息在 ErrorMsgs 中
        /// </summary>
        public bool Run()
        {
            _errorMsgs.Clear();
            // Example: "Hi [Name], code [Code]" with only Name=Li gives "Hi Li, code [Code]", one
            // error "缺少参数:Code;" and false. Each missing occurrence adds its own entry, and
            // unfilled placeholders stay in the text as written.
            _resultString = Regex.Replace(_template, @"\[(\w+)\]", delegate (Match m)
            {
                string value;
                if (_data != null && _data.TryGetValue(m.Groups[1].Value, out value))
                    return value;
                _errorMsgs.Add("缺少参数:" + m.Groups[1].Value + ";");
                return m.Value;
            });
            return _errorMsgs.Count == 0;
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        public IList ErrorMsgs
        {
            get { return _errorMsgs; }
        }

        /// <summary>
        /// 替换后的短信文本
        /// </summary>
        public string ResultString
        {
            get { return _resultString; }
        }
    }
}
