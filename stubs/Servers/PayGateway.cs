/* STAND-IN for the pay service that 006 PayClient calls (its address comes from the master server):
 * barcode pay, query, refund and local refund for each channel, answered by Pospay XML. A trade is
 * kept by the till's client trade number with its amount; a refund cannot pass what was paid.
 * A payment code whose last four digits are 0000 leaves the trade waiting for the payer until the
 * next query, so the till's "check payment" path can be tried. */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace CalriVo.Stubs.Servers
{
    public class PayGateway
    {
        public const string PathPrefix = "/pay/";

        private static readonly string[] channels = { "alipay", "wxpay", "duolabaopay", "saobeipay", "leshuapay", "suixingfupay", "yufengpay" };

        private readonly ServerState state;

        public PayGateway(ServerState state)
        {
            this.state = state;
        }

        /// <summary>
        /// POST /pay/{channel}/{barcode|query|refund|localrefund} with the form PayClient sends.
        /// </summary>
        public Reply Handle(Request r)
        {
            string[] parts = r.Path.Substring(PathPrefix.Length).ToLowerInvariant().Split('/');
            if (parts.Length != 2 || !channels.Contains(parts[0]))
            {
                return new Reply(404, "text/plain", "not found: " + r.Path);
            }
            string channel = parts[0];
            string account = r.Get("account");
            if (!state.List("accounts").Any(a => ServerState.Str(a, "TAccount") == account) || !r.Get("route").StartsWith(account + "-"))
            {
                return Error("商户[" + account + "]未开通支付");
            }
            switch (parts[1])
            {
                case "barcode": return Barcode(r, channel, account);
                case "query": return Query(r, channel, account);
                case "refund": return Refund(r, channel, account, false);
                case "localrefund": return Refund(r, channel, account, true);
            }
            return new Reply(404, "text/plain", "not found: " + r.Path);
        }

        private Reply Barcode(Request r, string channel, string account)
        {
            string authCode = r.Get("authCode");
            string codeType = CodeType(authCode);
            // WeChat takes only its own codes; the Alipay channel takes Alipay and UnionPay codes;
            // the aggregating channels take all three.
            bool accepted = codeType != null
                && (channel == "wxpay" ? codeType == "WX" : channel == "alipay" ? codeType != "WX" : true);
            if (!accepted)
            {
                return Error("付款码[" + authCode + "]无效");
            }
            decimal totalFee;
            if (!decimal.TryParse(r.Get("totalFee"), NumberStyles.Number, CultureInfo.InvariantCulture, out totalFee) || totalFee <= 0)
            {
                return Error("支付金额[" + r.Get("totalFee") + "]不正确");
            }
            string clientTradeNo = r.Get("clientTradeNo");
            if (clientTradeNo == "")
            {
                return Error("客户端订单号为空");
            }

            JObject trade = Trades(account).FirstOrDefault(t => Str(t, "ClientTradeNo") == clientTradeNo);
            if (trade != null)
            {
                // The same order sent again gets the trade it already has.
                if (Str(trade, "Channel") != channel || ServerState.Dec(trade, "TotalFee") != totalFee || Str(trade, "AuthCode") != authCode)
                {
                    return Error("客户端订单号[" + clientTradeNo + "]重复");
                }
                return Answer(trade, null);
            }

            string now = DateTime.Now.ToString("yyyyMMddHHmmss");
            string seq = (state.List("trades").Count + 1).ToString("D6");
            trade = new JObject
            {
                ["Channel"] = channel,
                ["Account"] = account,
                ["Route"] = r.Get("route"),
                ["ClientTradeNo"] = clientTradeNo,
                ["OutTradeNo"] = "P" + now + seq,
                ["AliWxTradeNo"] = codeType + now + seq,
                ["ThirdTradeNo"] = "T" + now + seq,
                ["AuthCode"] = authCode,
                ["PayType"] = codeType,
                ["Subject"] = r.Get("subject"),
                ["Body"] = r.Get("body"),
                ["TotalFee"] = totalFee,
                ["RefundedFee"] = 0m,
                ["Status"] = authCode.EndsWith("0000") ? "USERPAYING" : "SUCCESS",
                ["CreateTime"] = ServerState.Now(),
                ["PayTime"] = authCode.EndsWith("0000") ? "" : ServerState.Now(),
                ["Refunds"] = new JArray(),
            };
            state.List("trades").Add(trade);
            state.Changed = true;
            return Answer(trade, null);
        }

        private Reply Query(Request r, string channel, string account)
        {
            JObject trade = Find(r, channel, account);
            if (trade == null)
            {
                return Error("交易不存在");
            }
            if (Str(trade, "Status") == "USERPAYING")
            {
                // The payer has confirmed by now.
                trade["Status"] = "SUCCESS";
                trade["PayTime"] = ServerState.Now();
                state.Changed = true;
            }
            return Answer(trade, null);
        }

        private Reply Refund(Request r, string channel, string account, bool local)
        {
            JObject trade = Find(r, channel, account);
            if (trade == null)
            {
                return Error("交易不存在");
            }
            if (Str(trade, "Status") == "USERPAYING")
            {
                return Error("交易尚未支付,不可退款");
            }
            decimal refundFee;
            if (!decimal.TryParse(r.Get("refundFee"), NumberStyles.Number, CultureInfo.InvariantCulture, out refundFee) || refundFee <= 0)
            {
                return Error("退款金额[" + r.Get("refundFee") + "]不正确");
            }
            decimal refunded = ServerState.Dec(trade, "RefundedFee");
            decimal total = ServerState.Dec(trade, "TotalFee");
            if (refunded + refundFee > total)
            {
                return Error("退款金额超过可退金额(" + (total - refunded).ToString("0.00") + ")");
            }
            var refund = new JObject
            {
                ["RefundFlowNo"] = "R" + DateTime.Now.ToString("yyyyMMddHHmmss") + (((JArray)trade["Refunds"]).Count + 1).ToString("D2"),
                ["RefundFee"] = refundFee,
                ["RefundDesc"] = r.Get("refundDesc"),
                ["PartRefund"] = r.Get("partRefund"),
                ["Local"] = local,
                ["Time"] = ServerState.Now(),
            };
            ((JArray)trade["Refunds"]).Add(refund);
            trade["RefundedFee"] = refunded + refundFee;
            if (refunded + refundFee == total)
            {
                trade["Status"] = "REFUND";
            }
            state.Changed = true;
            return Answer(trade, refund);
        }

        /// <summary>
        /// The trade by the pay service's number (outTradeNo), else by the till's number.
        /// </summary>
        private JObject Find(Request r, string channel, string account)
        {
            string outTradeNo = r.Get("outTradeNo");
            string clientTradeNo = r.Get("clientTradeNo");
            return Trades(account).FirstOrDefault(t => Str(t, "Channel") == channel
                && ((outTradeNo != "" && (Str(t, "OutTradeNo") == outTradeNo || Str(t, "ClientTradeNo") == outTradeNo))
                    || (outTradeNo == "" && clientTradeNo != "" && Str(t, "ClientTradeNo") == clientTradeNo)));
        }

        private IEnumerable<JObject> Trades(string account)
        {
            return state.List("trades").OfType<JObject>().Where(t => Str(t, "Account") == account);
        }

        /// <summary>
        /// WX: 18 digits from 10-15; ALI: 16-24 digits from 25-30; YSF: 19 digits from 62.
        /// </summary>
        private static string CodeType(string code)
        {
            if (code.Length < 2 || !code.All(char.IsDigit))
            {
                return null;
            }
            int head = int.Parse(code.Substring(0, 2));
            if (code.Length == 18 && head >= 10 && head <= 15) return "WX";
            if (code.Length >= 16 && code.Length <= 24 && head >= 25 && head <= 30) return "ALI";
            if (code.Length == 19 && head == 62) return "YSF";
            return null;
        }

        /// <summary>
        /// Pospay XML of the trade's state, with the refund when one was just made.
        /// </summary>
        private static Reply Answer(JObject trade, JObject refund)
        {
            string status = Str(trade, "Status");
            bool paid = status == "SUCCESS";
            string message = status == "USERPAYING" ? "等待用户输入密码"
                : status == "REFUND" ? (refund != null ? "退款成功" : "交易已全额退款")
                : refund != null ? "退款成功" : "支付成功";
            var val = new XElement("ResultVal",
                new XElement("ClientTradeNo", Str(trade, "ClientTradeNo")),
                new XElement("Out_trade_no", Str(trade, "OutTradeNo")),
                new XElement("Trade_no", Str(trade, "AliWxTradeNo")),
                new XElement("Message", message),
                new XElement("Pic_url", ""),
                new XElement("Qr_code", ""),
                new XElement("Small_pic_url", ""),
                new XElement("Fund_change", status == "USERPAYING" ? "n" : "y"),
                new XElement("Total_fee", ServerState.Dec(trade, "TotalFee").ToString("0.00", CultureInfo.InvariantCulture)),
                new XElement("Receipt_Amount", (ServerState.Dec(trade, "TotalFee") - ServerState.Dec(trade, "RefundedFee")).ToString("0.00", CultureInfo.InvariantCulture)),
                new XElement("AliWxTradeNo", Str(trade, "AliWxTradeNo")),
                new XElement("ThirdTradeNo", Str(trade, "ThirdTradeNo")),
                new XElement("UserId", ""),
                new XElement("PayType", Str(trade, "PayType")),
                new XElement("EndTime", Str(trade, "PayTime")),
                new XElement("TranStatus", status),
                new XElement("IsPaySuccess", paid ? "true" : "false"),
                new XElement("IsPayProcessing", status == "USERPAYING" ? "true" : "false"),
                new XElement("IsClosed", status == "REFUND" ? "true" : "false"),
                new XElement("MpWxpayData", ""),
                new XElement("AliZfbpayData", ""),
                new XElement("FaceAuthInfo", ""),
                new XElement("RawClientTradeNo", Str(trade, "ClientTradeNo")),
                new XElement("BizData", ""),
                new XElement("RefundFlowNo", Str(refund, "RefundFlowNo")),
                new XElement("RefundAmt", refund == null ? "" : ServerState.Dec(refund, "RefundFee").ToString("0.00", CultureInfo.InvariantCulture)),
                new XElement("LcsbTerminalTime", ""));
            return Reply.Xml(new XElement("Pospay",
                new XElement("ResultCode", 1),
                new XElement("ResultMsg", message),
                val).ToString(SaveOptions.DisableFormatting));
        }

        private static Reply Error(string message)
        {
            return Reply.Xml(new XElement("Pospay",
                new XElement("ResultCode", 0),
                new XElement("ResultMsg", message)).ToString(SaveOptions.DisableFormatting));
        }

        private static string Str(JToken row, string name)
        {
            return ServerState.Str(row, name);
        }
    }
}
