/*
 * Sends SMS messages and queries SMS account information through a master server that speaks the
 * biz/t/xml=n form protocol. Each method builds the t token by URL-safe Base64 encoding the GB2312
 * bytes of securityId, a tab, and smsWareId. It then makes one synchronous request, records any
 * transport error through the error callback, and deserializes the JSON reply as Rslt. A transport
 * error, a null reply object, a non-success flag or a thrown exception each becomes a
 * BizErrorRslt, logged in most cases.
 */
using System;
using System.Text;
using CL.BaseModel;
using JalriTia.Algorithms;
using JalriTia.Extension;
using JalriTia.Http;
using Newtonsoft.Json;

namespace MELMEMEX.Common.Client.Sms
{
    /// <summary>
    /// Account record returned as the Data of a get-sms-account-info reply.
    /// </summary>
    public class YcSms
    {
        public int TId { get; set; }

        public string DogNo { get; set; }
  
        public int TotalSms { get; set; }

        public DateTime CreateTime { get; set; }
    }

    public class YcSmsHelper
    {
        private static string YcSmsUrl { get { return Tools.TDConfig.MasterSvrUrl; } }

        private static string YcSmsTestUrl { get { return Tools.TDConfig.MasterSvrTestUrl; } }
 
        /// <summary>
        /// Posts the message as form data. The test server URL is used when TDConfig.IsDebugMode is
        /// set, otherwise the production one. Content must not be null because Replace is called on
        /// it. On success the returned result carries no data.
        /// </summary>
        public static Rslt<string> SendSmsByYC(string securityId, string smsWareId, string mobile, string Content, string orgJsdata)
        {
            // Each "^" becomes the two characters backslash and b before sending.
            Content = Content.Replace("^", "\\b"); //短信发送特殊字符
            var sourceStr = securityId + "\t" + smsWareId;
            // For example, securityId "A" and smsWareId "B" give the bytes 41 09 42, which encode
            // to "QQlC".
            var t = Base64Helper.EncodeBase64UrlSafe(Encoding.GetEncoding("gb2312"), sourceStr);

            var error = string.Empty;
            var result = SimpleHttpHelper.SyncPostSimpleFormRequest(
              Tools.TDConfig.IsDebugMode?YcSmsTestUrl:YcSmsUrl,
                 SimpleHttpHelper.NewFormData().AddData("biz", "sms-send")
                 .AddData("t", t)
                 .AddData("content", Content)
                 .AddData("mobile", mobile)
                 .AddData("dsTime", "")
                 .AddData("xml", "n")
                 .AddData("orgJsdata", orgJsdata.NotNullOrEmpty("")), 
                 null, false, 6000, false, null, null, null, null, null,
                 httpError =>{
                 error = httpError.ErrorMessage;
                 Tools._ErrorLog.Insert("发送短信", error, httpError.Url);
               });

            if (!error.IsNullOrTrimEmpty())
            {
                return new Rslt<string>().BizErrorRslt(error, null);
            }

            // A reply that is not valid JSON throws inside this try, so it is logged and returned
            // as an error result instead of escaping to the caller.
            try
            {
                var deserialObject = JsonConvert.DeserializeObject<Rslt<string>>(result);
                if (deserialObject == null)
                    return new Rslt<string>().BizErrorRslt("反序列化失败", null);


                if (!deserialObject.IsDefaultBizSuccess)
                    return new Rslt<string>().BizErrorRslt(deserialObject.Message, null);
            }
            catch (Exception ex)
            {
                Tools._ErrorLog.Insert("发送短信", ex.Message);
                return new Rslt<string>().BizErrorRslt(ex.Message, null);
            }

            return new Rslt<string>().BizSuccessRslt();
        }
 
        /// <summary>
        /// Sends a GET sms-send request with fixed content and mobile values and the current local
        /// time as dsTime. It always targets YcSmsUrl whatever the debug mode, and the reply is
        /// checked the same way as in SendSmsByYC.
        /// </summary>
        public static Rslt<string> DeductSmsByYC(string securityId, string smsWareId)
        {
            var sourceStr = securityId + "\t" + smsWareId;
            var t = Base64Helper.EncodeBase64UrlSafe(Encoding.GetEncoding("gb2312"), sourceStr);

            // The query string is built by concatenation, and the DateTime.Now text is inserted
            // without URL encoding.
            var url = YcSmsUrl + "?biz=sms-send&t=" + t + "&content=B00Af4f3d619Be49&mobile=13000000000&dsTime=" + DateTime.Now.ToString() + "&xml=n";

            var error = string.Empty;
            var result = SimpleHttpHelper.SyncGetRequest(url, null, false, 20000, true, null, null, null, null,
                                                httpError =>
                                                {
                                                    error = httpError.ErrorMessage;
                                                    Tools._ErrorLog.Insert("扣除短信", error, httpError.Url);
                                                });
            if (!error.IsNullOrTrimEmpty())
            {
                return new Rslt<string>().BizErrorRslt(error, null);
            }
            try
            {
                var deserialObject = JsonConvert.DeserializeObject<Rslt<string>>(result);
                if (deserialObject == null)
                    return new Rslt<string>().BizErrorRslt("反序列化失败", null);


                if (!deserialObject.IsDefaultBizSuccess)
                    return new Rslt<string>().BizErrorRslt(deserialObject.Message, null);
            }
            catch (Exception ex)
            {
                Tools._ErrorLog.Insert("扣除短信", url, ex.Message);
                return new Rslt<string>().BizErrorRslt(ex.Message, null);
            }

            return new Rslt<string>().BizSuccessRslt();
        }

        /// <summary>
        /// Fetches the account info over GET from YcSmsUrl. Compared with the other methods it also
        /// rejects a successful reply whose Data is null, so a success result here always carries a
        /// non-null YcSms.
        /// </summary>
        public static Rslt<YcSms> GetYcSmsCnt(string securityId, string smsWareId)
        {
            var sourceStr = securityId + "\t" + smsWareId;
            var t = Base64Helper.EncodeBase64UrlSafe(Encoding.GetEncoding("gb2312"), sourceStr);

            var url = YcSmsUrl + "?biz=get-sms-account-info&t=" + t + "&xml=n";

            var error = string.Empty;
            var result = SimpleHttpHelper.SyncGetRequest(url, null, false, 20000, true, null, null, null, null, httpError =>{
                 error = httpError.ErrorMessage;
                 Tools._ErrorLog.Insert("获取短信条数", error, httpError.Url);
                  });
            if (!error.IsNullOrTrimEmpty())
            {
                return new Rslt<YcSms>().BizErrorRslt(error, null);
            }
            try
            {
                var deserialObject = JsonConvert.DeserializeObject<Rslt<YcSms>>(result);
                if (deserialObject == null)
                    return new Rslt<YcSms>().BizErrorRslt("反序列化失败", null);


                if (!deserialObject.IsDefaultBizSuccess)
                    return new Rslt<YcSms>().BizErrorRslt(deserialObject.Message, null);


                if (deserialObject.Data == null)
                    return new Rslt<YcSms>().BizErrorRslt("未能获取门店短信续费信息", null);

                return new Rslt<YcSms>().BizSuccessRslt(null, deserialObject.Data);
            }
            catch (Exception ex)
            {
                Tools._ErrorLog.Insert("获取短信条数", url, ex.Message);
                return new Rslt<YcSms>().BizErrorRslt(ex.Message, null);
            }
        }
    }
}
