using System;

namespace Tools.http
{
    public static class WebConnectHelper
    {
        /// <summary>
        /// Online means the back office (TDConfig.SaaSUrl) accepts a connection.
        /// </summary>
        public static bool IsOnLine()
        {
            Uri uri;
            if (!Uri.TryCreate(TDConfig.SaaSUrl, UriKind.Absolute, out uri))
            {
                return false;
            }
            return IPHelper.PingIpAndPort(uri.Host, uri.Port, 2000).IsDefaultBizSuccess;
        }
    }
}
