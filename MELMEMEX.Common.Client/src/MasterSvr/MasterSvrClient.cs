/*
 * Posts a small dictionary, holding a fixed "biz" action name and the given account, to the
 * caller's URL through SimpleHttpClient, then rewraps the reply. On failure the caller gets a new
 * Rslt with only the reply's message. On success the caller gets a new Rslt with only the reply's
 * data.
 */
using System;
using System.Collections.Generic;
using CL.BaseModel;

namespace MELMEMEX.Common.Client.MasterSvr
{
    public class MasterSvrClient
    {
        public static Rslt<String> GetSaaSPayConfigDomainName(String url, String tAccount)
        {
            Dictionary<string, object> d = new Dictionary<string, object>
            {
                {"biz", "get-saas-pay-config-domain"},
                {"account",tAccount},
            };

            Rslt<String> rr = DoCallRaw(d, url, tAccount);
            if (!rr.IsDefaultBizSuccess)
            {
                // Only the message is carried over on failure; the data is dropped and passed as
                // null.
                return new Rslt<string>().BizErrorRslt(rr.Message, null);
            }

            return new Rslt<string>().BizSuccessRslt(null, rr.Data);
        }

        private static Rslt<String> DoCallRaw(Dictionary<String, Object> dict, String url, String tAccount)
        {
            return SimpleHttpClient.StartPostRequest(url, dict);
        }
    }
}
