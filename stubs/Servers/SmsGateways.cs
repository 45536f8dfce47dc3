/* STAND-IN for the two SMS gateways of 006 Sms: JiXinTong (TDConfig.SmsJiXinTongUrl, a GET with
 * GB2312-encoded values, answering "000..." on success) and ChengLiYe (TDConfig.SmsChengLiYeUrl, a
 * form POST answering a positive number on success). Accepted messages are kept under
 * received.sms; the gateway users are in smsUsers. */
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Newtonsoft.Json.Linq;

namespace CalriVo.Stubs.Servers
{
    public class SmsGateways
    {
        public const string JiXinTongPath = "/sys_port/gateway";
        public const string ChengLiYePath = "/smssend.do";

        private readonly ServerState state;

        public SmsGateways(ServerState state)
        {
            this.state = state;
        }

        public Reply Handle(Request r)
        {
            return r.Path.ToLowerInvariant() == JiXinTongPath ? JiXinTong(r) : ChengLiYe(r);
        }

        private Reply JiXinTong(Request r)
        {
            // The user name and the content come GB2312-encoded, so the query is decoded again.
            var query = HttpUtility.ParseQueryString(r.RawQuery, Encoding.GetEncoding("gb2312"));
            string user = query["id"] ?? "", password = query["pwd"] ?? "", mobile = query["to"] ?? "", content = query["content"] ?? "";
            JToken account = User("JiXinTong", user);
            if (account == null) return Reply.Text("-02");
            if (ServerState.Str(account, "Password") != password) return Reply.Text("-03");
            if (!IsMobile(mobile)) return Reply.Text("-05");
            if (content == "") return Reply.Text("-08");
            Keep("JiXinTong", user, mobile, content, query["time"] ?? "");
            return Reply.Text("000/Send:1/Consumption:.1/Tmoney:0/sid:" + state.Received("sms").Count);
        }

        private Reply ChengLiYe(Request r)
        {
            string user = r.Get("username"), mobile = r.Get("mobile");
            // The client encodes the content once more before the form encoding.
            string content = HttpUtility.UrlDecode(r.Get("content"), Encoding.UTF8);
            JToken account = User("ChengLiYe", user);
            // password = MD5(username + MD5(password)), lower-case hex.
            if (account == null || !string.Equals(Md5(user + Md5(ServerState.Str(account, "Password"))), r.Get("password"), System.StringComparison.OrdinalIgnoreCase))
            {
                return Reply.Text("-1");
            }
            if (mobile == "" || content == "") return Reply.Text("-2");
            if (!IsMobile(mobile)) return Reply.Text("-990");
            Keep("ChengLiYe", user, mobile, content, r.Get("dstime"));
            return Reply.Text(state.Received("sms").Count.ToString());
        }

        private JToken User(string channel, string user)
        {
            return state.List("smsUsers").FirstOrDefault(u => ServerState.Str(u, "Channel") == channel && user != "" && ServerState.Str(u, "User") == user);
        }

        private void Keep(string channel, string user, string mobile, string content, string dsTime)
        {
            state.Received("sms").Add(new JObject
            {
                ["Channel"] = channel,
                ["User"] = user,
                ["Mobile"] = mobile,
                ["Content"] = content,
                ["DsTime"] = dsTime,
                ["ReceivedTime"] = ServerState.Now(),
            });
            state.Changed = true;
        }

        /// <summary>
        /// One or more 11-digit mobile numbers starting with 1, separated by commas.
        /// </summary>
        private static bool IsMobile(string mobile)
        {
            return mobile.Split(',').All(m => m.Length == 11 && m[0] == '1' && m.All(char.IsDigit));
        }

        private static string Md5(string text)
        {
            using (var md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
            }
        }
    }
}
