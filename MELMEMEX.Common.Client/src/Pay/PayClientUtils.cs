/*
 * Helpers for payment requests. One builds a trade number from an optional prefix, the current
 * time and a random part. The other builds the text of a signature: it sorts the parameters, joins
 * them, lowercases the result and appends the key.
 */
using System;
using System.Collections.Generic;
using JalriTia.Tool;

namespace MELMEMEX.Common.Client.Pay
{
    public sealed class PayClientUtils
    {
        public static String GenOutTradeNo(String routeIdentity)
        {
            // The result is the prefix, then DateTime.Now.Ticks, then the first eight characters
            // of an Int64 built from a new Guid's first eight bytes.
            return routeIdentity + DateTime.Now.Ticks + BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0).ToString().Substring(0, 8);
        }

        public static String GenOutTradeNo()
        {
            return GenOutTradeNo(String.Empty);
        }

        public static String GenSignLink(Dictionary<String, String> dictParams, String dogNo, String signKey)
        {
            if (dictParams == null)
            {
                return String.Empty;
            }

            dictParams = DictionaryHelper.Sort(dictParams);
            String strResult = DictionaryHelper.CreateLinkString(dictParams).ToLower();

            // The key is appended after lowercasing, so it keeps its original case.
            strResult = strResult + "&key=" + signKey;
            return strResult;
        }
    }
}
