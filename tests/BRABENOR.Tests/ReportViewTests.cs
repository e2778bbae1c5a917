/*
 * Fills templates whose placeholders are names in square brackets with values from a ReportData,
 * then checks ReportView's result and error list. A non-empty template argument replaces the
 * default one, while an empty or null one leaves the default in use. Each placeholder without a
 * value adds one message, in template order, and makes Run return false.
 */
using BRABENOR.SmsTemplate;
using Xunit;

namespace BRABENOR.Tests
{
    public class ReportViewTests
    {
        static ReportData Data(params string[] nameValues)
        {
            ReportData data = new ReportData();
            // Arguments come in name, value pairs, so Data("MemberName", "李四") adds one entry.
            for (int i = 0; i < nameValues.Length; i += 2)
                data.Add(nameValues[i], nameValues[i + 1]);
            return data;
        }

        [Fact]
        public void Run_FillsEveryPlaceholder_FromTheDefaultTemplate()
        {
            ReportView view = new ReportView("尊敬的[MemberName]会员，余额[Balance]元。", Data("MemberName", "张三", "Balance", "12.50"), "");
            Assert.True(view.Run());
            Assert.Equal("尊敬的张三会员，余额12.50元。", view.ResultString);
            Assert.Empty(view.ErrorMsgs);
        }

        [Fact]
        public void Run_UsesTheGivenTemplateInPlaceOfTheDefault()
        {
            ReportView view = new ReportView("默认[MemberName]", Data("MemberName", "李四"), "[MemberName]您好");
            Assert.True(view.Run());
            Assert.Equal("李四您好", view.ResultString);
        }

        [Fact]
        public void Run_GivesFalseAndOneMessagePerMissingValue()
        {
            ReportView view = new ReportView("[MemberName][Amount][OpTime]", Data("MemberName", "王五"), null);
            Assert.False(view.Run());
            Assert.Equal(2, view.ErrorMsgs.Count);
            Assert.Contains("Amount", (string)view.ErrorMsgs[0]);
            Assert.Contains("OpTime", (string)view.ErrorMsgs[1]);
        }
    }
}
