/*
 * Builds request signatures by sorting the parameters by key, joining them as key=value pairs with
 * "&", adding a secret key and hashing the result with MD5 into hex. The two variants differ in
 * how the key is attached, which text encoding is used and whether the hex is upper or lower case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Tools
{
    /// <summary>
    /// WEB服务验签
    /// </summary>
    public class WebSignHelper
    {
        /// <summary>
        /// param must hold at least one entry, or Substring(1) throws. For example, {b:2, a:1} with
        /// key K hashes "a=1&amp;b=2&amp;key=K" in the system default encoding, and the result is
        /// uppercase hex.
        /// </summary>
        public static string GetMd5(Dictionary<string, string> param, string signKey)
        {
            string sign = string.Empty;
            var sortedParams = param.OrderBy(p => p.Key)
                   .ToDictionary(p => p.Key, o => o.Value);
            foreach (var o in sortedParams.Keys)
            {
                sign += "&" + o + "=" + sortedParams[o];
            }
            sign = sign.Substring(1);
            string strlocal = sign + "&key=" + signKey;
            byte[] buffer = Encoding.Default.GetBytes(strlocal);

            //调用MD5-32位加密算法
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            return BitConverter.ToString(md5.ComputeHash(buffer)).Replace("-", "");
        }

        /// <summary>
        /// 返回32位小写
        /// </summary>
        public static string GetAIMd5(Dictionary<string, string> param, string signKey)
        {
            string sign = string.Empty;
            var sortedParams = param.OrderBy(p => p.Key)
                   .ToDictionary(p => p.Key, o => o.Value);
            foreach (var o in sortedParams.Keys)
            {
                sign += "&" + o + "=" + sortedParams[o];
            }
            sign = sign.Substring(1);
            // The key is appended with no separator, so the same example hashes "a=1&b=2K" as
            // UTF-8 and returns lowercase hex.
            return ComputeMD5Hash(sign + signKey, System.Text.Encoding.UTF8);
        }

        public static string ComputeMD5Hash(string text, System.Text.Encoding encoding)
        {
            // MD5算法        
            try
            {
                var md5 = CryptoConfig.CreateFromName("MD5") as System.Security.Cryptography.HashAlgorithm;
                return BitConverter.ToString(md5.ComputeHash(encoding.GetBytes(text))).Replace("-", string.Empty)
                               .ToLower();
            }
            catch (Exception)
            {
                // Any exception, such as null text, yields an empty string instead of a hash.
                return string.Empty;
            }
        }
    }
}
