/*
 * Sends one SMS through a gateway whose URL template comes from configuration, using a single GET
 * request. The SmsInfo fields are formatted into that template. The reply's leading code is then
 * mapped to BizCode and a Chinese BizMessage on the instance, and the raw reply is returned to the
 * caller. A transport error is stored in ErrorMessage and logged, with the password masked in the
 * logged URL.
 */
using JalriTia.Extension;
using JalriTia.Http;
using Newtonsoft.Json;
using System.Web;
using Tools;

namespace MELMEMEX.Common.Client.Sms.Client
{
    public class SmsClientJiXinTong : SmsClientBase
    {
        public SmsClientJiXinTong()
        {
            Channel = SmsChannel.JiXinTong;
        }

        /// <summary>
        /// A composite-format template. Placeholders {0} to {4} receive, in order, the user name,
        /// password, mobile, content and DsTime.
        /// </summary>
        private string GATE_WAY_URL { get { return TDConfig.SmsJiXinTongUrl; } }

        public override string SendSmsMessage(SmsInfo sms)
        {
            // User name and content are URL-encoded as GB2312. Password, mobile and DsTime are
            // inserted as they are.
            var result = SimpleHttpHelper.SyncGetRequest(string.Format(GATE_WAY_URL,
                            HttpUtility.UrlEncode(sms.UserName, EncodingExt.GB2312), sms.Password,
                            sms.Mobile, HttpUtility.UrlEncode(sms.Content, EncodingExt.GB2312),sms.DsTime),
                            null, false, TimeOut, true, null, null, null, null,
                            httpError =>
                            {
                                ErrorMessage = httpError.ErrorMessage;
                                // Masks the password in the logged URL, so a URL containing
                                // "pw123" is logged with "***" in its place. When the password is
                                // empty or the URL is null, the URL is logged unchanged, which
                                // avoids calling Replace with an empty search string or on a null
                                // URL.
                                var logUrl = string.IsNullOrEmpty(sms.Password) || httpError.Url == null
                                    ? httpError.Url
                                    : httpError.Url.Replace(sms.Password, "***");
                                _ErrorLog.Insert(GetType().Name + "SMS Client Error", logUrl,
                                                JsonConvert.SerializeObject(new { sms.UserName, sms.Mobile, sms.Content, sms.DsTime }));
                            });

            // The reply is matched by its prefix: "000" means success and "-01" to "-12" are
            // distinct failures. For example, "-05" maps to an invalid mobile number format. Since
            // every code is three characters, "-1" alone matches none, and any unmatched reply
            // falls through to the unknown-error branch.
            if (result.StartsWith("000"))
            {
                BizCode = SmsResp.Success;
                BizMessage = "发送成功";
            }
            else if (result.StartsWith("-01"))
            {
                BizCode = SmsResp.Failed;
                BizMessage = "当前账号余额不足";
            }
            else if (result.StartsWith("-02"))
            {
                BizCode = SmsResp.Failed;
                BizMessage = "当前用户ID错误";
            }
            else if (result.StartsWith("-03"))
            {
                BizCode = SmsResp.Failed;
                BizMessage = "当前密码错误";
            }
            else if (result.StartsWith("-04"))
            {
                BizCode = SmsResp.Failed;
                BizMessage = "参数不够或参数内容的类型错误";
            }
            else if (result.StartsWith("-05"))
            {
                BizCode = SmsResp.Failed;
                BizMessage = "手机号码格式不对";
            }
            else if (result.StartsWith("-06"))
            {
                BizCode = SmsResp.Failed;
                BizMessage = "短信内容编码不对";
            }
            else if (result.StartsWith("-07"))
            {
                BizCode = SmsResp.Failed;
                BizMessage = "短信内容含有敏感字符";
            }
            else if (result.StartsWith("-08"))
            {
                BizCode = SmsResp.Failed;
                BizMessage = "无接收数据";
            }
            else if (result.StartsWith("-09"))
            {
                BizCode = SmsResp.Failed;
                BizMessage = "系统维护中";
            }
            else if (result.StartsWith("-10"))
            {
                BizCode = SmsResp.Failed;
                BizMessage = "手机号码数量超长";
            }
            else if (result.StartsWith("-11"))
            {
                BizCode = SmsResp.Failed;
                BizMessage = "短信内容超长";
            }
            else if (result.StartsWith("-12"))
            {
                BizCode = SmsResp.Failed;
                BizMessage = "其它错误";
            }
            else
            {
                BizCode = SmsResp.Failed;
                BizMessage = "未知错误";
            }

            // The caller gets the raw gateway reply. The outcome it was mapped to is read from
            // BizCode and BizMessage.
            return result;
        }
    }
}
