// Stands in for the SMS gateway: its accounts, black words and accepted messages, and the answers
// to each web method, with the codes of the program's Model/SmsReturnCodes.cs.
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace SmsGateway;

class Account
{
    public string Pwd;
    public long Balance;
}

class Sent
{
    public DateTime ReadyAt;
    public XElement[] Result;
}

class Gateway
{
    public static readonly XNamespace Ns = "http://tempuri.org/";
    public Dictionary<string, Account> Accounts = new();
    public string[] BlackWords = [];
    public TimeSpan Delay = TimeSpan.Zero;
    readonly Dictionary<string, Sent> sent = new();
    int flowNum;

    /// <summary>The children of the method's Result element, or null for an unknown method.</summary>
    public XElement[] Call(string method, Func<string, string> arg)
    {
        string login = arg("loginName");
        if (!Accounts.TryGetValue(login, out Account account) || account.Pwd != arg("pwd"))
            return State(10, "用户身份验证错误");
        switch (method)
        {
            case "SendEx": return SendEx(login, account, arg("receivers"), arg("content"), arg("key"));
            case "GetSendState":
                if (!sent.TryGetValue(login + ":" + arg("key"), out Sent s)) return State(36, "短信不存在");
                return DateTime.Now < s.ReadyAt ? State(200, "已提交，请查询") : s.Result;
            case "GetBalance": return State(0, "", ("Balance", account.Balance));
            case "SetPassword":
                if (arg("newPwd") == "") return State(1, "新密码不能为空");
                account.Pwd = arg("newPwd");
                return State(0, "");
            case "GetBlackWords": return State(0, "", ("BlackWords", string.Join(",", BlackWords)));
            case "SearchBlackWords":
                string found = Found(arg("content"));
                return found == "" ? State(21, "没有黑名单词", ("BlackWords", "")) : State(15, "有黑名单词", ("BlackWords", found));
            default: return null;
        }
    }

    XElement[] SendEx(string login, Account account, string receivers, string content, string key)
    {
        if (sent.ContainsKey(login + ":" + key)) return State(210, "已经发送");
        if (content == "") return State(23, "无短信内容");
        string found = Found(content);
        if (found != "") return State(15, "有黑名单词", ("BlackWords", found));
        string[] mobiles = receivers.Split([',', ';'], StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        string[] valid = mobiles.Where(m => Regex.IsMatch(m, @"^1\d{10}$")).ToArray();
        string errorMobiles = string.Join(",", mobiles.Except(valid));
        if (valid.Length == 0) return State(22, "无效的手机号码", ("ErrorMobiles", errorMobiles));
        int count = valid.Length * (content.Length < 66 ? 1 : (content.Length + 61) / 62);
        if (account.Balance < count) return State(12, "资金不足");
        account.Balance -= count;
        XElement[] result = State(0, "", ("FlowNum", (++flowNum).ToString()), ("SuccessCount", valid.Length), ("PayCount", count),
            ("FailCount", mobiles.Length - valid.Length), ("BlackWords", ""), ("ErrorMobiles", errorMobiles), ("BlackMobiles", ""));
        sent[login + ":" + key] = new Sent { ReadyAt = DateTime.Now + Delay, Result = result };
        Console.WriteLine("[" + key + "] to " + string.Join(",", valid) + ": " + content);
        return Delay > TimeSpan.Zero ? State(200, "已提交，请查询") : result;
    }

    string Found(string content) => string.Join(",", BlackWords.Where(content.Contains));

    static XElement[] State(int code, string errMsg, params (string Name, object Value)[] fields) =>
        [new XElement(Ns + "ReturnCode", code), new XElement(Ns + "ErrMsg", errMsg), .. fields.Select(f => new XElement(Ns + f.Name, f.Value))];
}
