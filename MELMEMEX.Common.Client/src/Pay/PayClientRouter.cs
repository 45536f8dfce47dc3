using System.Collections.Generic;
using CL.BaseModel;
using JalriTia.Extension;
using MELMEMEX.Common.Client.MasterSvr;

namespace MELMEMEX.Common.Client.Pay
{
    /// <summary>
    /// Hands out the pay client of a merchant account. The pay service's address is asked of the
    /// master server once per account and kept for the life of the process.
    /// </summary>
    public class PayClientRouter
    {
        private static readonly Dictionary<int, string> payDomains = new Dictionary<int, string>();

        public PayClient GetPayClient(int taccount)
        {
            return new PayClient(taccount);
        }

        /// <summary>
        /// The pay service's base address for the account, without a trailing slash. Only a
        /// successful answer is kept, so a failed look-up is tried again on the next call.
        /// </summary>
        internal static Rslt<string> GetPayDomain(int taccount)
        {
            lock (payDomains)
            {
                string domain;
                if (payDomains.TryGetValue(taccount, out domain))
                {
                    return new Rslt<string>().BizSuccessRslt(null, domain);
                }
            }

            // Debug mode asks the test master server, as the SMS calls do.
            string masterUrl = Tools.TDConfig.IsDebugMode ? Tools.TDConfig.MasterSvrTestUrl : Tools.TDConfig.MasterSvrUrl;
            Rslt<string> rslt = MasterSvrClient.GetSaaSPayConfigDomainName(masterUrl, taccount.ToString());
            if (!rslt.IsDefaultBizSuccess)
            {
                return new Rslt<string>().BizErrorRslt("获取支付服务地址失败:" + rslt.Message, null);
            }
            if (rslt.Data.IsNullOrTrimEmpty())
            {
                return new Rslt<string>().BizErrorRslt("商家尚未配置支付服务地址", null);
            }

            string payDomain = rslt.Data.Trim().TrimEnd('/');
            lock (payDomains)
            {
                payDomains[taccount] = payDomain;
            }
            return new Rslt<string>().BizSuccessRslt(null, payDomain);
        }
    }
}
