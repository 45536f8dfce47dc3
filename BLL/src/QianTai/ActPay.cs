/*
 * Sends barcode payments, payment status queries, full refunds and partial refunds to a pay
 * client, choosing the call by comparing the integer paywayChannel against PayChannel values. Each
 * public method gets its client from a new PayClientRouter keyed by taccount and labels the
 * request with the string "taccount-wareID". When the client result reports IsDefaultBizSuccess as
 * false, the method returns a new business-error Rslt that keeps only the message. A channel value
 * that matches no branch ends in a fixed error saying the merchant has not enabled online payment.
 * The methods keep no state between calls, and the trade numbers they receive are passed through
 * as strings.
 */
using CL.BaseModel;
using JalriTia;
using Models.QianTai;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Security.Cryptography;
using MELMEMEX.Common.Client.Pay;

namespace BLL.QianTai
{
    /// <summary>
    /// Holds no fields; every method builds its own router and client, so calls do not depend on
    /// one another.
    /// </summary>
    public class ActPay
    {
        /// <summary>
        /// Starts a barcode payment. dynamicId, totalFee and clientTradeNo are passed straight to
        /// the channel's Barcode method, and the result comes back unchanged on success. The Alipay
        /// channel value covers both Alipay and WeChat Pay, and isWxPay picks between them; isWxPay
        /// is ignored for the other channels.
        /// </summary>
        public Rslt<PayClientResponse> RealPay(int taccount, string wareID, string dynamicId, string totalFee, int paywayChannel, string clientTradeNo, bool isWxPay)
        {
            string subject = "AI结账";
            // The detailed description adds the amount to the subject text, so a totalFee of
            // "12.50" gives "AI结账-12.50". The amount is not parsed or checked here.
            string bodyDesc = "AI结账-" + totalFee;

            // A new router is built on every call, so nothing is cached between payments.
            PayClientRouter pcRuoter = new PayClientRouter();
            PayClient payclient = null;
            // The branches are tested in order, and the first matching channel returns. Only one
            // client call is made per request.
            if (paywayChannel == (int)PayChannel.Alipay)
            {
                // The client is fetched inside each branch, so an unmatched channel never calls
                // GetPayClient and goes straight to the fallback error.
                payclient = pcRuoter.GetPayClient(taccount);
                Rslt<PayClientResponse> realPayResult;
                if (!isWxPay)
                {
                    // The first argument is the account and the ware ID joined by a hyphen, so
                    // taccount 1001 and wareID "3" give "1001-3". The two String.Empty arguments
                    // and the three trailing empty strings are passed as blanks, and clientTradeNo
                    // goes in the seventh position.
                    realPayResult = payclient.StartAlipayBarcode(taccount + "-" + wareID, dynamicId,
                        subject, //支付主题，商品简单描述
                        bodyDesc,//支付描述，商品详细描述
                        totalFee, //支付金额，
                        String.Empty,
                        String.Empty,
                        clientTradeNo,//客户端订单号
                        "", "", "");
                }
                else
                {
                    // Same argument layout as the Alipay call; only the client method differs.
                    realPayResult = payclient.StartWxpayBarcode(taccount + "-" + wareID, dynamicId,
                        subject, //支付主题，商品简单描述
                        bodyDesc,//支付描述，商品详细描述
                        totalFee, //支付金额，
                        String.Empty,
                        String.Empty,
                        clientTradeNo,//客户端订单号
                        "", "", "");
                }
                // On a business failure, a fresh error result replaces the client's result.
                // Callers then get the message with a default (null) PayClientResponse, and any
                // data in the failed response is dropped.
                if (!realPayResult.IsDefaultBizSuccess)
                {
                    return new Rslt<PayClientResponse>().BizErrorRslt(realPayResult.Message, default(PayClientResponse));
                }
                // On success, the client's own result object is returned as it is, data included.
                return realPayResult;
            }            
            else if (paywayChannel == (int)PayChannel.Duolabao)
            {
                payclient = pcRuoter.GetPayClient(taccount);
                // This branch and the branches below follow the same pattern as the Alipay branch:
                // the same argument order, the same wrapping on failure and the same direct return
                // on success. Only the channel-specific Barcode method changes.
                Rslt<PayClientResponse> realPayResult = payclient.StartDuolabaopayBarcode(taccount + "-" + wareID, dynamicId,
                    subject, //支付主题，商品简单描述
                    bodyDesc,//支付描述，商品详细描述
                    totalFee, //支付金额，
                    String.Empty,
                    String.Empty,
                    clientTradeNo,//客户端订单号
                    "", "", "");
                if (!realPayResult.IsDefaultBizSuccess)
                {
                    return new Rslt<PayClientResponse>().BizErrorRslt(realPayResult.Message, default(PayClientResponse));
                }
                return realPayResult;
            }
            else if (paywayChannel == (int)PayChannel.SaoBeiPay)
            {
                payclient = pcRuoter.GetPayClient(taccount);
                Rslt<PayClientResponse> realPayResult = payclient.StartSaobeipayBarcode(taccount + "-" + wareID, dynamicId,
                    subject, //支付主题，商品简单描述
                    bodyDesc,//支付描述，商品详细描述
                    totalFee, //支付金额，
                    String.Empty,
                    String.Empty,
                    clientTradeNo,//客户端订单号
                    "", "", "");
                if (!realPayResult.IsDefaultBizSuccess)
                {
                    return new Rslt<PayClientResponse>().BizErrorRslt(realPayResult.Message, default(PayClientResponse));
                }
                return realPayResult;
            }
            else if (paywayChannel == (int)PayChannel.Leshuawxali)
            {
                payclient = pcRuoter.GetPayClient(taccount);
                Rslt<PayClientResponse> realPayResult = payclient.StartLeshuapayBarcode(taccount + "-" + wareID, dynamicId,
                    subject, //支付主题，商品简单描述
                    bodyDesc,//支付描述，商品详细描述
                    totalFee, //支付金额，
                    String.Empty,
                    String.Empty,
                    clientTradeNo,//客户端订单号
                    "", "", "");
                if (!realPayResult.IsDefaultBizSuccess)
                {
                    return new Rslt<PayClientResponse>().BizErrorRslt(realPayResult.Message, default(PayClientResponse));
                }
                return realPayResult;
            }
            else if (paywayChannel == (int)PayChannel.Suixingfu)
            {
                payclient = pcRuoter.GetPayClient(taccount);
                // The Suixingfu channel uses the client's StartSuixinfupayBarcode method. The name
                // differs in spelling from the Suixingfu query and refund methods called further
                // down.
                Rslt<PayClientResponse> realPayResult = payclient.StartSuixinfupayBarcode(taccount + "-" + wareID, dynamicId,
                    subject, //支付主题，商品简单描述
                    bodyDesc,//支付描述，商品详细描述
                    totalFee, //支付金额，
                    String.Empty,
                    String.Empty,
                    clientTradeNo,//客户端订单号
                    "", "", "");
                if (!realPayResult.IsDefaultBizSuccess)
                {
                    return new Rslt<PayClientResponse>().BizErrorRslt(realPayResult.Message, default(PayClientResponse));
                }
                return realPayResult;
            }
            else if (paywayChannel == (int)PayChannel.YufengPay)
            {
                payclient = pcRuoter.GetPayClient(taccount);
                Rslt<PayClientResponse> realPayResult = payclient.StartYufengpayBarcode(taccount + "-" + wareID, dynamicId,
                    subject, //支付主题，商品简单描述
                    bodyDesc,//支付描述，商品详细描述
                    totalFee, //支付金额，
                    String.Empty,
                    String.Empty,
                    clientTradeNo,//客户端订单号
                    "", "", "");
                if (!realPayResult.IsDefaultBizSuccess)
                {
                    return new Rslt<PayClientResponse>().BizErrorRslt(realPayResult.Message, default(PayClientResponse));
                }
                return realPayResult;
            }            
            // Reached for any paywayChannel not handled above, including zero or negative values.
            // No client is created and no request is sent.
            return new Rslt<PayClientResponse>().BizErrorRslt("商家尚未开通线上支付功能。", default(PayClientResponse));
        }

        /// <summary>
        /// Queries the state of a payment through the channel's Query2 method and uses the same
        /// channel order and failure wrapping as RealPay. Both outTradeNo and clientTradeNo are
        /// forwarded, so either can be empty if the client accepts that.
        /// </summary>
        public Rslt<PayClientResponse> PayCheck(int taccount, string wareID, int paywayChannel, bool isWxPay, string clientTradeNo, string outTradeNo)
        {

            // The router is built before the branch, but the client is only fetched inside a
            // matching branch, as in RealPay.
            PayClientRouter pcRuoter = new PayClientRouter();
            PayClient payclient = null;
            if (paywayChannel == (int)PayChannel.Alipay)
            {
                payclient = pcRuoter.GetPayClient(taccount);
                Rslt<PayClientResponse> payResult;
                if (!isWxPay)
                {
                    // outTradeNo is the second argument and clientTradeNo the fourth; the third
                    // and the last three are blank. The WeChat call below uses the same order.
                    payResult = payclient.StartAlipayQuery2(taccount + "-" + wareID, outTradeNo, "", clientTradeNo, "", "", "");
                }
                else
                {
                    payResult = payclient.StartWxpayQuery2(taccount + "-" + wareID, outTradeNo, "", clientTradeNo, "", "", "");
                }
                // A failed query is turned into an error result that carries the client's message
                // and a null payload.
                if (!payResult.IsDefaultBizSuccess)
                {
                    return new Rslt<PayClientResponse>().BizErrorRslt(payResult.Message, default(PayClientResponse));
                }
                return payResult;
            }
            else if (paywayChannel == (int)PayChannel.Duolabao)
            {
                payclient = pcRuoter.GetPayClient(taccount);
                // Duolabao and the later channels repeat the Alipay query layout with only the
                // client method changed.
                Rslt<PayClientResponse> payResult = payclient.StartDuolabaopayQuery2(taccount + "-" + wareID, outTradeNo, "", clientTradeNo, "", "", "");
                if (!payResult.IsDefaultBizSuccess)
                {
                    return new Rslt<PayClientResponse>().BizErrorRslt(payResult.Message, default(PayClientResponse));
                }
                return payResult;
            }
            else if (paywayChannel == (int)PayChannel.SaoBeiPay)
            {
                payclient = pcRuoter.GetPayClient(taccount);
                Rslt<PayClientResponse> payResult = payclient.StartSaobeipayQuery2(taccount + "-" + wareID, outTradeNo, "", clientTradeNo, "", "", "");
                if (!payResult.IsDefaultBizSuccess)
                {
                    return new Rslt<PayClientResponse>().BizErrorRslt(payResult.Message, default(PayClientResponse));
                }
                return payResult;
            }
            else if (paywayChannel == (int)PayChannel.Leshuawxali)
            {
                payclient = pcRuoter.GetPayClient(taccount);
                Rslt<PayClientResponse> payResult = payclient.StartLeshuapayQuery2(taccount + "-" + wareID, outTradeNo, "", clientTradeNo, "", "", "");
                if (!payResult.IsDefaultBizSuccess)
                {
                    return new Rslt<PayClientResponse>().BizErrorRslt(payResult.Message, default(PayClientResponse));
                }
                return payResult;
            }
            else if (paywayChannel == (int)PayChannel.Suixingfu)
            {
                payclient = pcRuoter.GetPayClient(taccount);
                // This query uses StartSuixingfupayQuery2, the same name spelling as the Suixingfu
                // refund method below.
                Rslt<PayClientResponse> payResult = payclient.StartSuixingfupayQuery2(taccount + "-" + wareID, outTradeNo, "", clientTradeNo, "", "", "");
                if (!payResult.IsDefaultBizSuccess)
                {
                    return new Rslt<PayClientResponse>().BizErrorRslt(payResult.Message, default(PayClientResponse));
                }
                return payResult;
            }
            else if (paywayChannel == (int)PayChannel.YufengPay)
            {
                payclient = pcRuoter.GetPayClient(taccount);
                Rslt<PayClientResponse> payResult = payclient.StartYufengpayQuery2(taccount + "-" + wareID, outTradeNo, "", clientTradeNo, "", "", "");
                if (!payResult.IsDefaultBizSuccess)
                {
                    return new Rslt<PayClientResponse>().BizErrorRslt(payResult.Message, default(PayClientResponse));
                }
                return payResult;
            }
            // Unmatched channels get the same fallback message as RealPay and ReturnPay.
            return new Rslt<PayClientResponse>().BizErrorRslt("商家尚未开通线上支付功能。", default(PayClientResponse));
        }

        /// <summary>
        /// Refunds totalFee against outTradeNo through the channel's Refund2 method, with the fixed
        /// description "AI反结账". Unlike ReturnBfPay, it has no local-mode path, so outTradeNo is
        /// always sent unchanged.
        /// </summary>
        public Rslt<PayClientResponse> ReturnPay(int taccount, string wareID, string totalFee, int paywayChannel, string outTradeNo, bool isWxPay)
        {
            string desc = "AI反结账";
            PayClientRouter pcRuoter = new PayClientRouter();
            // Unlike RealPay and PayCheck, the client is fetched before any channel test. An
            // unmatched channel therefore still calls GetPayClient before getting the fallback
            // error.
            PayClient payclient = pcRuoter.GetPayClient(taccount);
            // Declared once and assigned in exactly one branch. Every assigned path then checks it
            // and returns.
            Rslt<PayClientResponse> returnPayResult;
            if (paywayChannel == (int)PayChannel.Alipay)
            {
                if (!isWxPay)
                {
                    // Fourteen arguments: the label, amount, description and outTradeNo, seven
                    // blanks, the boolean false, and two more blanks. ReturnBfPay passes true in
                    // this boolean slot, and that is the only argument difference between the two
                    // methods' remote refund calls apart from the description text.
                    returnPayResult = payclient.StartAlipayRefund2(taccount + "-" + wareID, totalFee, desc, outTradeNo, "", "", "", "", "", "", "", false, "", "");
                }
                else
                {
                    returnPayResult = payclient.StartWxpayRefund2(taccount + "-" + wareID, totalFee, desc, outTradeNo, "", "", "", "", "", "", "", false, "", "");
                }
                // As in the other methods, a failed refund returns the message with a null
                // payload, not the client's result.
                if (!returnPayResult.IsDefaultBizSuccess)
                {
                    return new Rslt<PayClientResponse>().BizErrorRslt(returnPayResult.Message, default(PayClientResponse));
                }
                return returnPayResult;
            }
            else if (paywayChannel == (int)PayChannel.Duolabao)
            {                
                // Each remaining branch calls its channel's Refund2 method with the same
                // fourteen-argument layout, false included.
                returnPayResult = payclient.StartDuolabaopayRefund2(taccount + "-" + wareID, totalFee, desc, outTradeNo, "", "", "", "", "", "", "", false, "", "");
                if (!returnPayResult.IsDefaultBizSuccess)
                {
                    return new Rslt<PayClientResponse>().BizErrorRslt(returnPayResult.Message, default(PayClientResponse));
                }
                return returnPayResult;
            }
            else if (paywayChannel == (int)PayChannel.SaoBeiPay)
            {
                returnPayResult = payclient.StartSaobeipayRefund2(taccount + "-" + wareID, totalFee, desc, outTradeNo, "", "", "", "", "", "", "", false, "", "");
                if (!returnPayResult.IsDefaultBizSuccess)
                {
                    return new Rslt<PayClientResponse>().BizErrorRslt(returnPayResult.Message, default(PayClientResponse));
                }
                return returnPayResult;
            }
            else if (paywayChannel == (int)PayChannel.Leshuawxali)
            {
                returnPayResult = payclient.StartLeshuapayRefund2(taccount + "-" + wareID, totalFee, desc, outTradeNo, "", "", "", "", "", "", "", false, "", "");
                if (!returnPayResult.IsDefaultBizSuccess)
                {
                    return new Rslt<PayClientResponse>().BizErrorRslt(returnPayResult.Message, default(PayClientResponse));
                }
                return returnPayResult;
            }
            else if (paywayChannel == (int)PayChannel.Suixingfu)
            {
                returnPayResult = payclient.StartSuixingfupayRefund2(taccount + "-" + wareID, totalFee, desc, outTradeNo, "", "", "", "", "", "", "", false, "", "");
                if (!returnPayResult.IsDefaultBizSuccess)
                {
                    return new Rslt<PayClientResponse>().BizErrorRslt(returnPayResult.Message, default(PayClientResponse));
                }
                return returnPayResult;
            }
            else if (paywayChannel == (int)PayChannel.YufengPay)
            {
                returnPayResult = payclient.StartYufengpayRefund2(taccount + "-" + wareID, totalFee, desc, outTradeNo, "", "", "", "", "", "", "", false, "", "");
                if (!returnPayResult.IsDefaultBizSuccess)
                {
                    return new Rslt<PayClientResponse>().BizErrorRslt(returnPayResult.Message, default(PayClientResponse));
                }
                return returnPayResult;
            }
            // A channel with no branch returns the standard not-enabled error, after a client has
            // already been obtained.
            return new Rslt<PayClientResponse>().BizErrorRslt("商家尚未开通线上支付功能。", default(PayClientResponse));
        }

        /// <summary>
        /// Partial-refund variant that uses the description "AI部分退款" and sets the boolean slot to
        /// true on remote refunds. For each channel, an outTradeNo containing the marker "LcMode"
        /// followed by a tab is sent to the channel's LocalRefund2 method instead, with the marker
        /// removed.
        /// </summary>
        public Rslt<PayClientResponse> ReturnBfPay(int taccount, string wareID, string totalFee, int paywayChannel, string outTradeNo, bool isWxPay)
        {
            string desc = "AI部分退款";
            PayClientRouter pcRuoter = new PayClientRouter();
            // As in ReturnPay, the client is obtained before channel selection.
            PayClient payclient = pcRuoter.GetPayClient(taccount);
            Rslt<PayClientResponse> returnPayResult;
            if (paywayChannel == (int)PayChannel.Alipay)
            {
                if (!isWxPay)
                {
                    // Contains looks for the marker anywhere in the string, not only at the start.
                    // A null outTradeNo raises NullReferenceException here in any matched branch.
                    if (outTradeNo.Contains("LcMode\t"))
                    {
                        // Replace removes every occurrence of the marker, so "LcMode\tABC123"
                        // becomes "ABC123". The local refund takes eight arguments: label, amount,
                        // description, trade number and four blanks, with no boolean.
                        returnPayResult = payclient.StartAlipayLocalRefund2(taccount + "-" + wareID, totalFee, desc, outTradeNo.Replace("LcMode\t", ""), "", "", "", "");
                    }
                    else
                    {
                        // Without the marker, the trade number goes to the remote refund
                        // unchanged, with true in the twelfth position.
                        returnPayResult = payclient.StartAlipayRefund2(taccount + "-" + wareID, totalFee, desc, outTradeNo, "", "", "", "", "", "", "", true, "", "");
                    }
                }
                else
                {
                    if (outTradeNo.Contains("LcMode\t"))
                    {
                        // The WeChat path applies the same marker test and stripping as the Alipay
                        // path above.
                        returnPayResult = payclient.StartWxpayLocalRefund2(taccount + "-" + wareID, totalFee, desc, outTradeNo.Replace("LcMode\t", ""), "", "", "", "");
                    }
                    else
                    {
                        returnPayResult = payclient.StartWxpayRefund2(taccount + "-" + wareID, totalFee, desc, outTradeNo, "", "", "", "", "", "", "", true, "", "");
                    }
                }
                // This one failure check covers whichever of the four Alipay or WeChat calls ran.
                if (!returnPayResult.IsDefaultBizSuccess)
                {
                    return new Rslt<PayClientResponse>().BizErrorRslt(returnPayResult.Message, default(PayClientResponse));
                }
                return returnPayResult;
            }
            else if (paywayChannel == (int)PayChannel.Duolabao)
            {
                // From here, each channel repeats the same choice: a marked trade number goes to
                // the local refund with the marker stripped, and any other trade number goes to
                // the remote Refund2 call with true.
                if (outTradeNo.Contains("LcMode\t"))
                {
                    returnPayResult = payclient.StartDuolabaopayLocalRefund2(taccount + "-" + wareID, totalFee, desc, outTradeNo.Replace("LcMode\t", ""), "", "", "", "");
                }
                else
                {
                    returnPayResult = payclient.StartDuolabaopayRefund2(taccount + "-" + wareID, totalFee, desc, outTradeNo, "", "", "", "", "", "", "", true, "", "");
                }
                if (!returnPayResult.IsDefaultBizSuccess)
                {
                    return new Rslt<PayClientResponse>().BizErrorRslt(returnPayResult.Message, default(PayClientResponse));
                }
                return returnPayResult;
            }
            else if (paywayChannel == (int)PayChannel.SaoBeiPay)
            {
                if (outTradeNo.Contains("LcMode\t"))
                {
                    returnPayResult = payclient.StartSaobeipayLocalRefund2(taccount + "-" + wareID, totalFee, desc, outTradeNo.Replace("LcMode\t", ""), "", "", "", "");
                }
                else
                {
                    returnPayResult = payclient.StartSaobeipayRefund2(taccount + "-" + wareID, totalFee, desc, outTradeNo, "", "", "", "", "", "", "", true, "", "");
                }
                if (!returnPayResult.IsDefaultBizSuccess)
                {
                    return new Rslt<PayClientResponse>().BizErrorRslt(returnPayResult.Message, default(PayClientResponse));
                }
                return returnPayResult;
            }
            else if (paywayChannel == (int)PayChannel.Leshuawxali)
            {
                if (outTradeNo.Contains("LcMode\t"))
                {
                    returnPayResult = payclient.StartLeshuapayLocalRefund2(taccount + "-" + wareID, totalFee, desc, outTradeNo.Replace("LcMode\t", ""), "", "", "", "");
                }
                else
                {
                    returnPayResult = payclient.StartLeshuapayRefund2(taccount + "-" + wareID, totalFee, desc, outTradeNo, "", "", "", "", "", "", "", true, "", "");
                }
                if (!returnPayResult.IsDefaultBizSuccess)
                {
                    return new Rslt<PayClientResponse>().BizErrorRslt(returnPayResult.Message, default(PayClientResponse));
                }
                return returnPayResult;
            }
            else if (paywayChannel == (int)PayChannel.Suixingfu)
            {
                if (outTradeNo.Contains("LcMode\t"))
                {
                    // For Suixingfu, local-mode refunds call StartTianquepayLocalRefund2, while
                    // the remote path below calls StartSuixingfupayRefund2.
                    returnPayResult = payclient.StartTianquepayLocalRefund2(taccount + "-" + wareID, totalFee, desc, outTradeNo.Replace("LcMode\t", ""), "", "", "", "");
                }
                else
                {
                    returnPayResult = payclient.StartSuixingfupayRefund2(taccount + "-" + wareID, totalFee, desc, outTradeNo, "", "", "", "", "", "", "", true, "", "");
                }
                if (!returnPayResult.IsDefaultBizSuccess)
                {
                    return new Rslt<PayClientResponse>().BizErrorRslt(returnPayResult.Message, default(PayClientResponse));
                }
                return returnPayResult;
            }
            else if (paywayChannel == (int)PayChannel.YufengPay)
            {
                if (outTradeNo.Contains("LcMode\t"))
                {
                    returnPayResult = payclient.StartYufengpayLocalRefund2(taccount + "-" + wareID, totalFee, desc, outTradeNo.Replace("LcMode\t", ""), "", "", "", "");
                }
                else
                {
                    returnPayResult = payclient.StartYufengpayRefund2(taccount + "-" + wareID, totalFee, desc, outTradeNo, "", "", "", "", "", "", "", true, "", "");
                }
                // Failure wrapping is the same for the local and remote calls, so callers cannot
                // tell from the result which path ran.
                if (!returnPayResult.IsDefaultBizSuccess)
                {
                    return new Rslt<PayClientResponse>().BizErrorRslt(returnPayResult.Message, default(PayClientResponse));
                }
                return returnPayResult;
            }
            // Unmatched channels, including any with a marked outTradeNo, end here without the
            // marker being checked.
            return new Rslt<PayClientResponse>().BizErrorRslt("商家尚未开通线上支付功能。", default(PayClientResponse));
        }
    }
}
