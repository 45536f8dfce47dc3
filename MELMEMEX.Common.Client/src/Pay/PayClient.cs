/*
 * Sends barcode payment, query, refund and local-mode refund requests for one merchant account,
 * one set of public methods per channel. Each public Start method only chooses a channel path
 * segment and passes its arguments to one of four private builders. Each builder puts its named
 * fields into a FormData and hands it to Call. Call looks up the account's base address through
 * PayClientRouter.GetPayDomain, adds the account and the non-empty exts, posts the form and parses
 * the reply. Along the way it turns HTTP errors, empty bodies, unreadable XML and a failing
 * ResultCode into business errors. The only state is the account number, fixed at construction,
 * and a serializer shared by all instances.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using CL.BaseModel;
using JalriTia.Extension;
using JalriTia.Http;
using Tools;

namespace MELMEMEX.Common.Client.Pay
{
    /// <summary>
    /// Client of the pay service for one merchant account. Every call is a form POST to
    /// {pay service}/{channel}/{barcode|query|refund|localrefund}, answered by Pospay XML.
    /// A reply with ResultCode other than 1 comes back as a business error holding ResultMsg, so
    /// a successful result always carries a ResultVal.
    /// </summary>
    public class PayClient
    {
        /// <summary>
        /// Title under which HTTP failures and unparseable replies are written to the error log.
        /// </summary>
        private const string LOG_TITLE = @"PayClient";

        /// <summary>
        /// Created once for the response type and reused for every reply, rather than building a
        /// serializer per call.
        /// </summary>
        private static readonly XmlSerializer responseSerializer = new XmlSerializer(typeof(PayClientResponse));

        /// <summary>
        /// Merchant account: posted as the "account" field and used as the key when the pay-service
        /// address is looked up.
        /// </summary>
        private readonly int taccount;

        /// <summary>
        /// Internal, so code outside this assembly gets an instance through
        /// PayClientRouter.GetPayClient.
        /// </summary>
        internal PayClient(int taccount)
        {
            this.taccount = taccount;
        }

        #region 条码支付
        /// <summary>
        /// In these signatures clientTradeNo sits between ext2 and ext3, but it is passed ahead of
        /// the exts so the ext numbers in the form still match the parameter names: the ext3 given
        /// here becomes exts[2] and is posted as "ext3".
        /// </summary>
        public Rslt<PayClientResponse> StartAlipayBarcode(string route, string authCode, string subject, string body, string totalFee, string ext1, string ext2, string clientTradeNo, string ext3, string ext4, string ext5)
        {
            return Barcode("alipay", route, authCode, subject, body, totalFee, clientTradeNo, ext1, ext2, ext3, ext4, ext5);
        }

        /// <summary>
        /// Same as the Alipay barcode call, with the channel path segment "wxpay".
        /// </summary>
        public Rslt<PayClientResponse> StartWxpayBarcode(string route, string authCode, string subject, string body, string totalFee, string ext1, string ext2, string clientTradeNo, string ext3, string ext4, string ext5)
        {
            return Barcode("wxpay", route, authCode, subject, body, totalFee, clientTradeNo, ext1, ext2, ext3, ext4, ext5);
        }

        public Rslt<PayClientResponse> StartDuolabaopayBarcode(string route, string authCode, string subject, string body, string totalFee, string ext1, string ext2, string clientTradeNo, string ext3, string ext4, string ext5)
        {
            return Barcode("duolabaopay", route, authCode, subject, body, totalFee, clientTradeNo, ext1, ext2, ext3, ext4, ext5);
        }

        public Rslt<PayClientResponse> StartSaobeipayBarcode(string route, string authCode, string subject, string body, string totalFee, string ext1, string ext2, string clientTradeNo, string ext3, string ext4, string ext5)
        {
            return Barcode("saobeipay", route, authCode, subject, body, totalFee, clientTradeNo, ext1, ext2, ext3, ext4, ext5);
        }

        public Rslt<PayClientResponse> StartLeshuapayBarcode(string route, string authCode, string subject, string body, string totalFee, string ext1, string ext2, string clientTradeNo, string ext3, string ext4, string ext5)
        {
            return Barcode("leshuapay", route, authCode, subject, body, totalFee, clientTradeNo, ext1, ext2, ext3, ext4, ext5);
        }

        public Rslt<PayClientResponse> StartSuixinfupayBarcode(string route, string authCode, string subject, string body, string totalFee, string ext1, string ext2, string clientTradeNo, string ext3, string ext4, string ext5)
        {
            // The path segment is "suixingfupay", the same one the Suixingfu query and refund
            // methods use.
            return Barcode("suixingfupay", route, authCode, subject, body, totalFee, clientTradeNo, ext1, ext2, ext3, ext4, ext5);
        }

        public Rslt<PayClientResponse> StartYufengpayBarcode(string route, string authCode, string subject, string body, string totalFee, string ext1, string ext2, string clientTradeNo, string ext3, string ext4, string ext5)
        {
            return Barcode("yufengpay", route, authCode, subject, body, totalFee, clientTradeNo, ext1, ext2, ext3, ext4, ext5);
        }
        #endregion

        #region 查询
        /// <summary>
        /// outTradeNo, tradeNo and clientTradeNo are always handed to AddData, whatever their
        /// value, whereas Call drops ext1..ext3 when they are empty.
        /// </summary>
        public Rslt<PayClientResponse> StartAlipayQuery2(string route, string outTradeNo, string tradeNo, string clientTradeNo, string ext1, string ext2, string ext3)
        {
            return Query("alipay", route, outTradeNo, tradeNo, clientTradeNo, ext1, ext2, ext3);
        }

        public Rslt<PayClientResponse> StartWxpayQuery2(string route, string outTradeNo, string tradeNo, string clientTradeNo, string ext1, string ext2, string ext3)
        {
            return Query("wxpay", route, outTradeNo, tradeNo, clientTradeNo, ext1, ext2, ext3);
        }

        public Rslt<PayClientResponse> StartDuolabaopayQuery2(string route, string outTradeNo, string tradeNo, string clientTradeNo, string ext1, string ext2, string ext3)
        {
            return Query("duolabaopay", route, outTradeNo, tradeNo, clientTradeNo, ext1, ext2, ext3);
        }

        public Rslt<PayClientResponse> StartSaobeipayQuery2(string route, string outTradeNo, string tradeNo, string clientTradeNo, string ext1, string ext2, string ext3)
        {
            return Query("saobeipay", route, outTradeNo, tradeNo, clientTradeNo, ext1, ext2, ext3);
        }

        public Rslt<PayClientResponse> StartLeshuapayQuery2(string route, string outTradeNo, string tradeNo, string clientTradeNo, string ext1, string ext2, string ext3)
        {
            return Query("leshuapay", route, outTradeNo, tradeNo, clientTradeNo, ext1, ext2, ext3);
        }

        public Rslt<PayClientResponse> StartSuixingfupayQuery2(string route, string outTradeNo, string tradeNo, string clientTradeNo, string ext1, string ext2, string ext3)
        {
            return Query("suixingfupay", route, outTradeNo, tradeNo, clientTradeNo, ext1, ext2, ext3);
        }

        public Rslt<PayClientResponse> StartYufengpayQuery2(string route, string outTradeNo, string tradeNo, string clientTradeNo, string ext1, string ext2, string ext3)
        {
            return Query("yufengpay", route, outTradeNo, tradeNo, clientTradeNo, ext1, ext2, ext3);
        }
        #endregion

        #region 退款
        /// <summary>
        /// isPartRefund sits between ext7 and ext8 here, and it is pulled out of the ext list, so
        /// ext8 and ext9 still land at exts[7] and exts[8] and post as "ext8" and "ext9".
        /// </summary>
        public Rslt<PayClientResponse> StartAlipayRefund2(string route, string refundFee, string refundDesc, string outTradeNo, string ext1, string ext2, string ext3, string ext4, string ext5, string ext6, string ext7, bool isPartRefund, string ext8, string ext9)
        {
            return Refund("alipay", route, refundFee, refundDesc, outTradeNo, isPartRefund, ext1, ext2, ext3, ext4, ext5, ext6, ext7, ext8, ext9);
        }

        public Rslt<PayClientResponse> StartWxpayRefund2(string route, string refundFee, string refundDesc, string outTradeNo, string ext1, string ext2, string ext3, string ext4, string ext5, string ext6, string ext7, bool isPartRefund, string ext8, string ext9)
        {
            return Refund("wxpay", route, refundFee, refundDesc, outTradeNo, isPartRefund, ext1, ext2, ext3, ext4, ext5, ext6, ext7, ext8, ext9);
        }

        public Rslt<PayClientResponse> StartDuolabaopayRefund2(string route, string refundFee, string refundDesc, string outTradeNo, string ext1, string ext2, string ext3, string ext4, string ext5, string ext6, string ext7, bool isPartRefund, string ext8, string ext9)
        {
            return Refund("duolabaopay", route, refundFee, refundDesc, outTradeNo, isPartRefund, ext1, ext2, ext3, ext4, ext5, ext6, ext7, ext8, ext9);
        }

        public Rslt<PayClientResponse> StartSaobeipayRefund2(string route, string refundFee, string refundDesc, string outTradeNo, string ext1, string ext2, string ext3, string ext4, string ext5, string ext6, string ext7, bool isPartRefund, string ext8, string ext9)
        {
            return Refund("saobeipay", route, refundFee, refundDesc, outTradeNo, isPartRefund, ext1, ext2, ext3, ext4, ext5, ext6, ext7, ext8, ext9);
        }

        public Rslt<PayClientResponse> StartLeshuapayRefund2(string route, string refundFee, string refundDesc, string outTradeNo, string ext1, string ext2, string ext3, string ext4, string ext5, string ext6, string ext7, bool isPartRefund, string ext8, string ext9)
        {
            return Refund("leshuapay", route, refundFee, refundDesc, outTradeNo, isPartRefund, ext1, ext2, ext3, ext4, ext5, ext6, ext7, ext8, ext9);
        }

        public Rslt<PayClientResponse> StartSuixingfupayRefund2(string route, string refundFee, string refundDesc, string outTradeNo, string ext1, string ext2, string ext3, string ext4, string ext5, string ext6, string ext7, bool isPartRefund, string ext8, string ext9)
        {
            return Refund("suixingfupay", route, refundFee, refundDesc, outTradeNo, isPartRefund, ext1, ext2, ext3, ext4, ext5, ext6, ext7, ext8, ext9);
        }

        public Rslt<PayClientResponse> StartYufengpayRefund2(string route, string refundFee, string refundDesc, string outTradeNo, string ext1, string ext2, string ext3, string ext4, string ext5, string ext6, string ext7, bool isPartRefund, string ext8, string ext9)
        {
            return Refund("yufengpay", route, refundFee, refundDesc, outTradeNo, isPartRefund, ext1, ext2, ext3, ext4, ext5, ext6, ext7, ext8, ext9);
        }
        #endregion

        #region 本地模式退款
        /// <summary>
        /// Local-mode refund posts to "localrefund" with at most four exts and no partial-refund
        /// flag.
        /// </summary>
        public Rslt<PayClientResponse> StartAlipayLocalRefund2(string route, string refundFee, string refundDesc, string outTradeNo, string ext1, string ext2, string ext3, string ext4)
        {
            return LocalRefund("alipay", route, refundFee, refundDesc, outTradeNo, ext1, ext2, ext3, ext4);
        }

        public Rslt<PayClientResponse> StartWxpayLocalRefund2(string route, string refundFee, string refundDesc, string outTradeNo, string ext1, string ext2, string ext3, string ext4)
        {
            return LocalRefund("wxpay", route, refundFee, refundDesc, outTradeNo, ext1, ext2, ext3, ext4);
        }

        public Rslt<PayClientResponse> StartDuolabaopayLocalRefund2(string route, string refundFee, string refundDesc, string outTradeNo, string ext1, string ext2, string ext3, string ext4)
        {
            return LocalRefund("duolabaopay", route, refundFee, refundDesc, outTradeNo, ext1, ext2, ext3, ext4);
        }

        public Rslt<PayClientResponse> StartSaobeipayLocalRefund2(string route, string refundFee, string refundDesc, string outTradeNo, string ext1, string ext2, string ext3, string ext4)
        {
            return LocalRefund("saobeipay", route, refundFee, refundDesc, outTradeNo, ext1, ext2, ext3, ext4);
        }

        public Rslt<PayClientResponse> StartLeshuapayLocalRefund2(string route, string refundFee, string refundDesc, string outTradeNo, string ext1, string ext2, string ext3, string ext4)
        {
            return LocalRefund("leshuapay", route, refundFee, refundDesc, outTradeNo, ext1, ext2, ext3, ext4);
        }

        /// <summary>
        /// Tianque is the Suixingfu channel under its later name, so it uses the same service path.
        /// </summary>
        public Rslt<PayClientResponse> StartTianquepayLocalRefund2(string route, string refundFee, string refundDesc, string outTradeNo, string ext1, string ext2, string ext3, string ext4)
        {
            return LocalRefund("suixingfupay", route, refundFee, refundDesc, outTradeNo, ext1, ext2, ext3, ext4);
        }

        public Rslt<PayClientResponse> StartYufengpayLocalRefund2(string route, string refundFee, string refundDesc, string outTradeNo, string ext1, string ext2, string ext3, string ext4)
        {
            return LocalRefund("yufengpay", route, refundFee, refundDesc, outTradeNo, ext1, ext2, ext3, ext4);
        }
        #endregion

        /// <summary>
        /// The params array keeps the caller's order, and Call turns each index into the ext
        /// number, so the order of arguments here fixes which form field each value goes to.
        /// </summary>
        private Rslt<PayClientResponse> Barcode(string channel, string route, string authCode, string subject, string body, string totalFee, string clientTradeNo, params string[] exts)
        {
            return Call(channel, "barcode", SimpleHttpHelper.NewFormData()
                .AddData("route", route)
                .AddData("authCode", authCode)
                .AddData("subject", subject)
                .AddData("body", body)
                .AddData("totalFee", totalFee)
                .AddData("clientTradeNo", clientTradeNo), exts);
        }

        /// <summary>
        /// Query sends three identifiers, and the reply's content decides what a match means; this
        /// builder only forwards them.
        /// </summary>
        private Rslt<PayClientResponse> Query(string channel, string route, string outTradeNo, string tradeNo, string clientTradeNo, params string[] exts)
        {
            return Call(channel, "query", SimpleHttpHelper.NewFormData()
                .AddData("route", route)
                .AddData("outTradeNo", outTradeNo)
                .AddData("tradeNo", tradeNo)
                .AddData("clientTradeNo", clientTradeNo), exts);
        }

        /// <summary>
        /// The flag travels as text: isPartRefund true posts partRefund=Y, false posts
        /// partRefund=N.
        /// </summary>
        private Rslt<PayClientResponse> Refund(string channel, string route, string refundFee, string refundDesc, string outTradeNo, bool isPartRefund, params string[] exts)
        {
            return Call(channel, "refund", SimpleHttpHelper.NewFormData()
                .AddData("route", route)
                .AddData("refundFee", refundFee)
                .AddData("refundDesc", refundDesc)
                .AddData("outTradeNo", outTradeNo)
                .AddData("partRefund", isPartRefund ? "Y" : "N"), exts);
        }

        /// <summary>
        /// Same fields as Refund minus partRefund, sent to the "localrefund" action on the same
        /// channel path.
        /// </summary>
        private Rslt<PayClientResponse> LocalRefund(string channel, string route, string refundFee, string refundDesc, string outTradeNo, params string[] exts)
        {
            return Call(channel, "localrefund", SimpleHttpHelper.NewFormData()
                .AddData("route", route)
                .AddData("refundFee", refundFee)
                .AddData("refundDesc", refundDesc)
                .AddData("outTradeNo", outTradeNo), exts);
        }

        /// <summary>
        /// Sends one request and reads the Pospay reply. The spare arguments go along as ext1,
        /// ext2, ... only when they hold something.
        /// </summary>
        private Rslt<PayClientResponse> Call(string channel, string action, SimpleHttpHelper.FormData data, string[] exts)
        {
            // The address is resolved before anything is added to data, so a failed lookup returns
            // at once with the router's message and no request is sent.
            Rslt<string> domainRslt = PayClientRouter.GetPayDomain(taccount);
            if (!domainRslt.IsDefaultBizSuccess)
            {
                return new Rslt<PayClientResponse>().BizErrorRslt(domainRslt.Message, null);
            }

            // Added here rather than in the builders, so each of the four actions carries the
            // account.
            data.AddData("account", taccount.ToString());
            // Empty exts are skipped but keep their position: exts {"a", "", "c"} posts ext1=a and
            // ext3=c with no ext2.
            for (int i = 0; i < exts.Length; i++)
            {
                if (!exts[i].IsNullOrEmpty())
                {
                    // Field names are 1-based: exts[0] posts as "ext1".
                    data.AddData("ext" + (i + 1), exts[i]);
                }
            }

            // The router strips any trailing slash from the base address, so joining with "/"
            // gives e.g. base + "/wxpay/query" with a single separator.
            string url = domainRslt.Data + "/" + channel + "/" + action;
            // Set only by the error callback below; when it is non-blank it takes precedence over
            // whatever text the post returned.
            string error = string.Empty;
            // A barcode payment waits for the wallet's answer, so the timeout is longer than the
            // 6 s the other form posts use.
            string result = SimpleHttpHelper.SyncPostSimpleFormRequest(url, data, null, false, 30000, false, null, null, null, null, null,
                httpError =>
                {
                    // The lambda writes into the captured local so the message can be checked
                    // after the synchronous call returns; the failing URL goes to the log
                    // alongside it.
                    error = httpError.ErrorMessage;
                    _ErrorLog.Insert(LOG_TITLE, error, httpError.Url);
                });
            // Transport errors are reported as business errors with the HTTP message, so callers
            // only ever look at the Rslt.
            if (!error.IsNullOrTrimEmpty())
            {
                return new Rslt<PayClientResponse>().BizErrorRslt(error, null);
            }
            // A reply that is empty or only whitespace, with no HTTP error, gets its own fixed
            // error message.
            if (result.IsNullOrTrimEmpty())
            {
                return new Rslt<PayClientResponse>().BizErrorRslt("支付服务返回消息为空", null);
            }

            PayClientResponse response;
            // A body that is not the expected XML makes Deserialize throw; the catch below turns
            // that into a business error instead of letting it escape.
            try
            {
                // The reader is disposed once deserialization ends, whether or not it threw.
                using (var reader = new StringReader(result))
                {
                    response = (PayClientResponse)responseSerializer.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                // The raw reply is logged in full so the bad content can be inspected, while the
                // caller receives only a fixed message.
                _ErrorLog.Insert(LOG_TITLE, "解析支付返回消息错误:" + ex.Message, result);
                return new Rslt<PayClientResponse>().BizErrorRslt("解析支付返回消息错误", null);
            }

            // A failure still carries the parsed response as Data, so a caller can read its other
            // fields; the fixed text is the fallback for a blank ResultMsg.
            if (response.ResultCode != 1)
            {
                return new Rslt<PayClientResponse>().BizErrorRslt(response.ResultMsg.NotNullOrTrimEmpty("支付服务返回失败"), response);
            }
            // A success without ResultVal gets an empty one, so the lines below and callers can
            // read it without a null check.
            if (response.ResultVal == null)
            {
                response.ResultVal = new PayClientResponseVal();
            }
            // The serializer fills only the raw text of IsPaySuccess; "true" or "1" means paid.
            string isPaySuccess = response.ResultVal.IsPaySuccessXmlRaw.NotNullOrTrimEmpty().Trim().ToLower();
            // Example: raw text " True " becomes "true" and counts as paid, as does "1"; "0",
            // "yes" or a missing value count as not paid.
            response.ResultVal.IsPaySuccess = isPaySuccess == "true" || isPaySuccess == "1";
            // Success carries no message; everything the caller needs is in Data.
            return new Rslt<PayClientResponse>().BizSuccessRslt(null, response);
        }
    }
}
