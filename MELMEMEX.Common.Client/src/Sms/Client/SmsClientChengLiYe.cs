/*
 * Sends one SMS through a form-posting gateway and turns its plain-text reply into the inherited
 * BizCode and BizMessage values. The request carries the user name, mobile, send time, UTF-8
 * URL-encoded content and a hashed password, and uses the base class TimeOut. A transport failure
 * sets ErrorMessage and writes an error log from the callback, but the reply is still classified
 * afterwards. The reply string is returned unchanged, so callers get both the gateway code and the
 * mapped status.
 */
using System.Text;
using JalriTia.Algorithms;
using JalriTia.Extension;
using JalriTia.Http;
using Newtonsoft.Json;
using System.Web;
using Tools;

namespace MELMEMEX.Common.Client.Sms.Client
{
    /// <summary>
    /// Gateway client that posts a form and interprets the plain-text reply as a numeric status
    /// code.
    /// </summary>
    public class SmsClientChengLiYe : SmsClientBase
    {
        public SmsClientChengLiYe()
        {
            Channel = SmsChannel.ChengLiYe;
        }

        /// <summary>
        /// The URL is read from configuration on every access rather than being stored in the
        /// instance.
        /// </summary>
        private static string GATE_WAY_URL { get { return TDConfig.SmsChengLiYeUrl; } }

        public override string SendSmsMessage(SmsInfo sms)
        {
            // The password is never sent in plain text: it is sent as MD5(userName +
            // MD5(password)), so with user "u" and password "p" the gateway receives MD5("u" +
            // MD5("p")).
            var result = SimpleHttpHelper.SyncPostSimpleFormRequest(
                GATE_WAY_URL, 
                SimpleHttpHelper.NewFormData()
                .AddData("username",sms.UserName)
                .AddData("mobile", sms.Mobile)
                .AddData("dstime", sms.DsTime)
                .AddData("content", HttpUtility.UrlEncode(sms.Content, Encoding.UTF8))
                .AddData("password", MD5Helper.ComputeMD5Hash(sms.UserName + MD5Helper.ComputeMD5Hash(sms.Password))), 
                null, false, TimeOut, false, null, null, null, null, null,
                httpError =>
                {
                    // This only records the transport error; BizCode and BizMessage are still set
                    // from whatever the call returned.
                    ErrorMessage = httpError.ErrorMessage;
                    // The log keeps user name, mobile, content and time but leaves out the
                    // password.
                    _ErrorLog.Insert(GetType().Name + "SMS Client Error", httpError.Url,
                                    JsonConvert.SerializeObject(new { sms.UserName, sms.Mobile, sms.Content, sms.DsTime }));
                });


            // Negative codes and zero are failures with a known meaning; each is checked by exact
            // string match.
            if (result == "0")
            {
                BizCode = SmsResp.Failed;
                BizMessage = "发送失败";
            }
            else if (result == "-1")
            {
                BizCode = SmsResp.Failed;
                BizMessage = "用户名或者密码不正确";
            }
            else if (result == "-2")
            {
                BizCode = SmsResp.Failed;
                BizMessage = "必填选项为空";
            }
            else if (result == "-3")
            {
                BizCode = SmsResp.Failed;
                BizMessage = "短信内容0个字节";
            }
            else if (result == "-5")
            {
                BizCode = SmsResp.Failed;
                BizMessage = "余额不够";
            }
            else if (result == "-10")
            {
                BizCode = SmsResp.Failed;
                BizMessage = "用户被禁用";
            }
            else if (result == "-11")
            {
                BizCode = SmsResp.Failed;
                BizMessage = "短信内容超过500字";
            }
            else if (result == "-12")
            {
                BizCode = SmsResp.Failed;
                BizMessage = "无扩展权限（ext字段需填空）";
            }
            else if (result == "-13")
            {
                BizCode = SmsResp.Failed;
                BizMessage = "IP校验错误";
            }
            else if (result == "-14")
            {
                BizCode = SmsResp.Failed;
                BizMessage = "内容解析异常";
            }
            else if (result == "-990")
            {
                BizCode = SmsResp.Failed;
                BizMessage = "未知错误";
            }
            else if (result.ConvertToLong() > 0)
            {
                // Any reply that converts to a number above zero, such as "12345", counts as
                // success.
                BizCode = SmsResp.Success;
                BizMessage = "发送成功";
            }
            else
            {
                // This catches replies that match no listed code and do not convert to a positive
                // number, such as "-4" or arbitrary text.
                BizCode = SmsResp.Failed;
                BizMessage = "发送错误";
            }

            // The raw reply is returned so callers can keep the gateway's own code.
            return result;
        }
    }
}
