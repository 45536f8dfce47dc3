/*
 * Wraps one synchronous form POST and reports the outcome as a Rslt<string>: a transport error
 * becomes a business error, and anything else becomes success carrying the raw response text.
 */
using System.Collections.Generic;
using CL.BaseModel;
using JalriTia.Extension;
using JalriTia.Http;

namespace MELMEMEX.Common.Client
{
    public class SimpleHttpClient
    {
        private const string LOG_TITLE = @"SimpleHttpClient";

        public static Rslt<string> StartPostRequest(string url, Dictionary<string, object> param = null)
        {
            // A null param dictionary sends a null form-data object. Entries with null values are
            // still added under their key, and the other values are sent as their ToString() text.
            SimpleHttpHelper.FormData data = null;
            if (param != null)
            {
                data = SimpleHttpHelper.NewFormData();
                foreach (var key in param.Keys)
                {
                    if (param[key] != null)
                    {
                        data.AddData(key, param[key].ToString());
                    }
                    else
                    {
                        data.AddData(key, null);
                    }
                }
            }
            // err is only set inside the error callback, so a non-blank err after the call means
            // the request failed. The response text is still attached to the error result as its
            // data.
            var err = string.Empty;
            var rsltStr = SimpleHttpHelper.SyncPostSimpleFormRequest(url, data, null, false, 6000, false, null, null, null, null, null,
                error => { err = error.ErrorMessage; });
            if (!err.IsNullOrTrimEmpty())
            {
                return new Rslt<string>().BizErrorRslt(err, rsltStr);
            }
            return new Rslt<string>().BizSuccessRslt(null, rsltStr);
        }
    }
}
