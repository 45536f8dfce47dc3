/* STAND-IN for the master server (TDConfig.MasterSvrUrl, .../handler/SaasClientHandler.ashx) that
 * 006 MasterSvrClient and YcSmsHelper call: the pay service's address of an account, sending an
 * SMS, and the SMS account. The SMS replies are CL.BaseModel.Rslt JSON (BizCode 1 = success). */
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CalriVo.Stubs.Servers
{
    public class MasterServer
    {
        public const string Path = "/handler/saasclienthandler.ashx";

        private readonly StubServer server;
        private readonly ServerState state;

        /// <summary>
        /// The server is needed for its own address, which is the pay service's.
        /// </summary>
        public MasterServer(StubServer server)
        {
            this.server = server;
            state = server.State;
        }

        public Reply Handle(Request r)
        {
            switch (r.Get("biz"))
            {
                case "get-saas-pay-config-domain": return PayConfigDomain(r);
                case "sms-send": return SmsSend(r);
                case "get-sms-account-info": return SmsAccountInfo(r);
            }
            return Rslt(false, "未知的业务[" + r.Get("biz") + "]", null);
        }

        /// <summary>
        /// The client takes the whole body as the address, so it is plain text: this server's own
        /// pay service, or nothing for an unknown account.
        /// </summary>
        private Reply PayConfigDomain(Request r)
        {
            bool known = state.List("accounts").Any(a => ServerState.Str(a, "TAccount") == r.Get("account"));
            return Reply.Text(known ? server.BaseUrl + PayGateway.PathPrefix.TrimEnd('/') : "");
        }

        /// <summary>
        /// Keeps the message and takes one from the SMS account of the store the token names.
        /// </summary>
        private Reply SmsSend(Request r)
        {
            string account, storeNo;
            JObject smsAccount = SmsAccount(r.Get("t"), out account, out storeNo);
            if (smsAccount == null) return Rslt(false, "短信授权无效", null);
            if (r.Get("mobile") == "") return Rslt(false, "手机号为空", null);
            if (r.Get("content") == "") return Rslt(false, "短信内容为空", null);
            int left = (int?)smsAccount["TotalSms"] ?? 0;
            if (left <= 0) return Rslt(false, "短信余额不足", null);
            smsAccount["TotalSms"] = left - 1;
            state.Received("sms").Add(new JObject
            {
                ["Channel"] = "YC",
                ["TAccount"] = account,
                ["StoreNo"] = storeNo,
                ["Mobile"] = r.Get("mobile"),
                ["Content"] = r.Get("content"),
                ["DsTime"] = r.Get("dsTime"),
                ["OrgJsdata"] = r.Get("orgJsdata"),
                ["ReceivedTime"] = ServerState.Now(),
            });
            state.Changed = true;
            return Rslt(true, "发送成功", null);
        }

        private Reply SmsAccountInfo(Request r)
        {
            string account, storeNo;
            JObject smsAccount = SmsAccount(r.Get("t"), out account, out storeNo);
            if (smsAccount == null) return Rslt(false, "短信授权无效", null);
            return Rslt(true, null, new JObject
            {
                ["TId"] = smsAccount["TId"],
                ["DogNo"] = smsAccount["DogNo"],
                ["TotalSms"] = smsAccount["TotalSms"],
                ["CreateTime"] = smsAccount["CreateTime"],
            });
        }

        /// <summary>
        /// t is URL-safe Base64 of GB2312 "SecurityId\tstoreNo"; the SecurityId names the account.
        /// </summary>
        private JObject SmsAccount(string t, out string account, out string storeNo)
        {
            account = storeNo = "";
            string text;
            try
            {
                string b64 = t.Replace('-', '+').Replace('_', '/');
                b64 = b64.PadRight(b64.Length + (4 - b64.Length % 4) % 4, '=');
                text = Encoding.GetEncoding("gb2312").GetString(Convert.FromBase64String(b64));
            }
            catch (Exception)
            {
                return null;
            }
            string[] parts = text.Split('\t');
            if (parts.Length != 2 || parts[0] == "")
            {
                return null;
            }
            string securityId = parts[0];
            JToken owner = state.List("accounts").FirstOrDefault(a => ServerState.Str(a, "SecurityId") == securityId);
            if (owner == null)
            {
                return null;
            }
            account = ServerState.Str(owner, "TAccount");
            storeNo = parts[1];
            string accountNo = account;
            return state.List("smsAccounts").OfType<JObject>().FirstOrDefault(s => ServerState.Str(s, "TAccount") == accountNo);
        }

        private static Reply Rslt(bool success, string message, JToken data)
        {
            return Reply.Json(new JObject
            {
                ["BizCode"] = success ? 1 : 0,
                ["Message"] = message,
                ["Data"] = data,
            }.ToString(Formatting.None));
        }
    }
}
