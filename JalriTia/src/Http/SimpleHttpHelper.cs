/*
 * Sends HTTP GET, URL-encoded form, raw-byte and multipart POST requests through HttpWebRequest,
 * and returns or delivers the response body as text decoded with a chosen encoding (UTF-8 by
 * default). Each request-building method runs the same sequence: set process-wide
 * ServicePointManager state, create and configure the request, run the caller's afterRequestCreate
 * hook, apply gzip and proxy settings, write a fully buffered body, then read the response. The
 * string and form POST helpers encode their input to bytes and pass it to SyncPostSimpleRequest or
 * AsyncPostSimpleRequest. The asynchronous senders hand an AsyncContext to
 * BeginGetResponseStringCallback, which calls whenDone. Exceptions raised inside the request code
 * are caught and passed as a SimpleHttpError to the optional whenError callback, and the
 * synchronous methods then return string.Empty.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web;

// ReSharper disable once CheckNamespace
namespace JalriTia.Http
{
    /// <summary>
    /// 简单版Http操作
    /// </summary>
    public class SimpleHttpHelper
    {
        /// <summary>
        /// Every request method writes this to ServicePointManager.DefaultConnectionLimit. That
        /// setting is process-wide and only affects service points created after it is set, so it
        /// also changes the limit for any other HttpWebRequest user in the same process.
        /// </summary>
        private const int DEFAULT_CONNECTION_LIMIT = 1024;
        #region 常量定义

        /// <summary>
        /// 表单内容类型
        /// </summary>
        public const string FORM_CONTENT_TYPE = "application/x-www-form-urlencoded";
        /// <summary>
        /// 表单Multipart内容类型
        /// </summary>
        public const string MULTIPART_FORM_CONTENT_TYPE = "multipart/form-data";
        /// <summary>
        /// Get方法
        /// </summary>
        public const string METHOD_GET = "GET";
        /// <summary>
        /// Put方法
        /// </summary>
        public const string METHOD_PUT = "PUT";
        /// <summary>
        /// Post方法
        /// </summary>
        public const string METHOD_POST = "POST";
        /// <summary>
        /// Delete方法
        /// </summary>
        public const string METHOD_DELETE = "DELETE";
        /// <summary>
        /// Head方法
        /// </summary>
        public const string METHOD_HEAD = "HEAD";
        /// <summary>
        /// Options方法
        /// </summary>
        public const string METHOD_OPTIONS = "OPTIONS";
        /// <summary>
        /// Trace方法
        /// </summary>
        public const string METHOD_TRACE = "TRACE";
        /// <summary>
        /// Form内容类型
        /// </summary>
        public static string FormContentType
        {
            // These static properties only expose the matching constants, so changing a constant
            // changes both forms.
            get { return FORM_CONTENT_TYPE; }
        }
        /// <summary>
        /// Get方法
        /// </summary>
        public static string MethodGet
        {
            get { return METHOD_GET; }
        }
        /// <summary>
        /// Put方法
        /// </summary>
        public static string MethodPut
        {
            get { return METHOD_PUT; }
        }
        /// <summary>
        /// Post方法
        /// </summary>
        public static string MethodPost
        {
            get { return METHOD_POST; }
        }
        /// <summary>
        /// Delete方法
        /// </summary>
        public static string MethodDelete { get { return METHOD_DELETE; } }
        /// <summary>
        /// Head方法
        /// </summary>
        public static string MethodHead { get { return METHOD_HEAD; } }
        /// <summary>
        /// Options方法
        /// </summary>
        public static string MethodOptions { get { return METHOD_OPTIONS; } }
        /// <summary>
        /// Trace方法
        /// </summary>
        public static string MethodTrace { get { return METHOD_TRACE; } }
        #endregion 常量定义
        #region 表单数据接口
        /// <summary>
        /// 新建一个Form表单数据
        /// </summary>
        /// <returns>Form表单数据</returns>
        public static FormData NewFormData()
        {
            // Returns a new, empty builder. Fill it with chained AddData calls and pass it to the
            // form or multipart methods, which read it through GetPostData.
            return new FormData();
        }
        /// <summary>
        /// 表单数据接口
        /// </summary>
        public class FormData
        {
            /// <summary>
            /// 数据集合
            /// </summary>
            private NameValueCollection data = new NameValueCollection();
            /// <summary>
            /// 添加数据
            /// </summary>
            /// <param name="key">参数名</param>
            /// <param name="val">参数值</param>
            /// <returns>表单数据</returns>
            public FormData AddData(string key, string val)
            {
                // Set replaces any existing value for the key, so adding the same key twice keeps
                // only the last value. A NameValueCollection made with the default constructor
                // compares keys without regard to case, so "id" and "ID" also collapse into one
                // entry. A null value gives an empty value in URL-encoded bodies. In the multipart
                // builders, encoding a null value throws ArgumentNullException, which is caught
                // and reported through whenError.
                data.Set(key, val);
                // Returning this lets calls be chained, e.g. NewFormData().AddData("a",
                // "1").AddData("b", "2").
                return this;
            }
            /// <summary>
            /// 获取数据
            /// </summary>
            /// <returns>数据</returns>
            public NameValueCollection GetPostData()
            {
                // Returns the field itself, not a copy, so changes a caller makes through it alter
                // what later requests send.
                return data;
            }
        }
        #endregion 表单数据接口
        #region Http操作
        #region Http操作 Get请求方法
        /// <summary>
        /// 同步Get Http请求
        /// </summary>
        /// <param name="url">Url</param>
        /// <param name="afterRequestCreate">在创建请求对象之后的网络请求创建之前的动作</param>
        /// <param name="useGzip">是否使用Gzip压缩格式传输</param>
        /// <param name="timeout">超时，默认20秒</param>
        /// <param name="keepAlive">是否保持长连接</param>
        /// <param name="proxy">代理对象</param>
        /// <param name="contentType">内容类型</param>
        /// <param name="headerKeyValues">头部键值对集合</param>
        /// <param name="responseEncoding">响应字符编码</param>
        /// <param name="whenError">出现错误时的回调函数,需要使用到异常对象时使用</param>
        /// <returns>响应字符串</returns>
        public static string SyncGetRequest(
            string url, Action<HttpWebRequest> afterRequestCreate = null,
            bool useGzip = false, int timeout = 20000, bool keepAlive = true,
            WebProxy proxy = null, string contentType = null,
            Dictionary<string, string> headerKeyValues = null, Encoding responseEncoding = null, Action<SimpleHttpError> whenError = null)
        {
            // Builds and sends a GET synchronously on the calling thread and returns the whole
            // body decoded with responseEncoding. Any exception inside the try yields
            // string.Empty. That includes a non-success HTTP status, which GetResponse raises as a
            // WebException. Callers who need to tell an empty body from a failure must therefore
            // supply whenError.
            try
            {
                ServicePointManager.DefaultConnectionLimit = DEFAULT_CONNECTION_LIMIT;
                // Only URLs that start with "https", ignoring case, install the certificate
                // callback. The assignment replaces whatever process-wide
                // ServerCertificateValidationCallback was set before, and it stays in place for
                // later requests in the process.
                if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                {
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                }
                // A null encoding falls back to UTF-8. The charset in the response's Content-Type
                // is not read here; only this encoding is given to the reader.
                if (responseEncoding == null) { responseEncoding = Encoding.UTF8; }
                // WebRequest.Create picks the request class from the URL scheme. The as-cast gives
                // null for a non-HTTP scheme such as ftp, and the property access on the next line
                // then throws, which ends in the generic catch.
                var request = WebRequest.Create(url) as HttpWebRequest;
                request.Method = METHOD_GET;
                // KeepAlive defaults to true here but to false in every other helper, so only GET
                // connections are reused by default.
                request.KeepAlive = keepAlive;
                // Timeout is in milliseconds and covers getting the response; the default of 20000
                // means 20 seconds.
                request.Timeout = timeout;
                // ContentType is set only when given. A GET has no body, so it is sent only as a
                // header.
                if (contentType != null) { request.ContentType = contentType; }
                if (headerKeyValues != null)
                {
                    // Caller headers are added before afterRequestCreate runs, so the hook can see
                    // and change them. Names that HttpWebRequest reserves for its own properties,
                    // such as Content-Type or User-Agent, make Headers.Add throw. The call then
                    // ends in the generic catch with an empty result.
                    foreach (var key in headerKeyValues)
                    {
                        request.Headers.Add(key.Key, key.Value);
                    }
                }
                // The hook runs after method, keep-alive, timeout, content type and headers are
                // set, but before gzip and proxy are applied. A Proxy assigned inside the hook is
                // therefore overwritten a few lines below.
                if (afterRequestCreate != null)
                {
                    afterRequestCreate(request);
                }
                // Asks the server for gzip and lets HttpWebRequest inflate the body, so the reader
                // below sees uncompressed bytes.
                if (useGzip)
                {
                    request.Headers.Add("Accept-Encoding", "gzip");
                    request.AutomaticDecompression = DecompressionMethods.GZip;
                }
                // With no proxy argument, request.Proxy is set to null, which sends the request
                // directly instead of through the system default proxy.
                if (proxy != null) { request.Proxy = proxy; }
                else { request.Proxy = null; }

                // The response and its reader are disposed on every exit path, including
                // exceptions thrown while reading.
                using (var response = request.GetResponse() as HttpWebResponse)
                {
                    using (var reader = new StreamReader(response.GetResponseStream(), responseEncoding))
                    {
                        // ReadToEnd loads the whole body into one string, so a large response is
                        // held entirely in memory.
                        return reader.ReadToEnd();
                    }
                }
            }
            catch (WebException webEx)
            {
                // The callback gets the exception, its message and the requested URL, and the
                // method then returns string.Empty. An exception thrown by whenError itself is not
                // caught and propagates to the caller.
                if (whenError != null) { whenError(new SimpleHttpError() { InnerException = webEx, ErrorMessage = webEx.Message, Url = url }); }
                return string.Empty;
            }
            catch (Exception ex)
            {
                // Catches everything else the same way, such as a UriFormatException from a
                // malformed URL, or the NullReferenceException from url.StartsWith when url is
                // null (Url in the error is then null).
                if (whenError != null) { whenError(new SimpleHttpError() { InnerException = ex, ErrorMessage = ex.Message, Url = url }); }
                return string.Empty;
            }
        }
        #endregion

        #region Http操作 Post请求方法
        /// <summary>
        /// 同步Post字符串请求
        /// </summary>
        /// <param name="url">Url</param>
        /// <param name="postStr">字符串</param>
        /// <param name="contentType">内容类型</param>
        /// <param name="headerKeyValues">头部键值对集合</param>
        /// <param name="afterRequestCreate">在创建请求对象之后的网络请求创建之前的动作</param>
        /// <param name="useGzip">是否使用Gzip压缩格式传输</param>
        /// <param name="timeout">超时，默认6秒</param>
        /// <param name="keepAlive">是否保持长连接</param>
        /// <param name="proxy">代理对象</param>
        /// <param name="requestEncoding">请求字符编码</param>
        /// <param name="responseEncoding">响应字符编码</param>
        /// <param name="whenError">出现错误时的回调函数,需要使用到异常对象时使用</param>
        /// <returns>响应字符串</returns>
        public static string SyncPostStringRequest(
        string url, string postStr, string contentType,
        Dictionary<string, string> headerKeyValues = null, Action<HttpWebRequest> afterRequestCreate = null,
            bool useGzip = false, int timeout = 6000, bool keepAlive = false,
            WebProxy proxy = null, Encoding requestEncoding = null, Encoding responseEncoding = null, Action<SimpleHttpError> whenError = null)
        {
            // Encodes postStr with requestEncoding and passes it to SyncPostSimpleRequest. The
            // encoding runs outside any try block, so a null postStr throws ArgumentNullException
            // straight to the caller instead of reaching whenError. Example: in UTF-8 the one
            // character "名" becomes three bytes, and the callee sets Content-Length from the byte
            // count, not the character count.
            if (requestEncoding == null) { requestEncoding = Encoding.UTF8; }
            if (responseEncoding == null) { responseEncoding = Encoding.UTF8; }
            return SyncPostSimpleRequest(url, requestEncoding.GetBytes(postStr), afterRequestCreate, useGzip, timeout, keepAlive,
                contentType, headerKeyValues, proxy, responseEncoding, whenError
                );
        }

        /// <summary>
        /// 同步Post简单Form表单请求
        /// </summary>
        /// <param name="url">Url</param>
        /// <param name="formData">表单数据</param>
        /// <param name="afterRequestCreate">在创建请求对象之后的网络请求创建之前的动作</param>
        /// <param name="useGzip">是否使用Gzip压缩格式传输</param>
        /// <param name="timeout">超时，默认6秒</param>
        /// <param name="keepAlive">是否保持长连接</param>
        /// <param name="contentType">内容类型，指定时不为默认值，否则为“application/x-www-form-urlencoded”</param>
        /// <param name="headerKeyValues">头部键值对集合</param>
        /// <param name="proxy">代理对象</param>
        /// <param name="requestEncoding">请求字符编码</param>
        /// <param name="responseEncoding">响应字符编码</param>
        /// <param name="whenError">出现错误时的回调函数,需要使用到异常对象时使用</param>
        /// <returns>响应字符串</returns>
        public static string SyncPostSimpleFormRequest(
            string url, FormData formData,
            Action<HttpWebRequest> afterRequestCreate = null,
            bool useGzip = false, int timeout = 6000, bool keepAlive = false,
            string contentType = null, Dictionary<string, string> headerKeyValues = null,
            WebProxy proxy = null, Encoding requestEncoding = null, Encoding responseEncoding = null, Action<SimpleHttpError> whenError = null)
        {
            // Builds an application/x-www-form-urlencoded body from formData and posts it through
            // SyncPostSimpleRequest. A null formData leaves the string empty, so a zero-byte body
            // with Content-Length 0 is sent.
            var postString = string.Empty;
            if (requestEncoding == null) { requestEncoding = Encoding.UTF8; }
            if (responseEncoding == null) { responseEncoding = Encoding.UTF8; }
            if (formData != null)
            {
                var dic = formData.GetPostData();
                // Keys are written as given; only values are URL-encoded, using requestEncoding.
                // Pairs follow AllKeys order, which is insertion order. Example: a="x y" and
                // b="1&2" produce "a=x+y&b=1%262&", and the trim below turns that into
                // "a=x+y&b=1%262".
                foreach (var key in dic.AllKeys)
                {
                    postString += key + "=" + HttpUtility.UrlEncode(dic[key], requestEncoding) + "&";
                }
                // Removes the separator the loop leaves after the last pair. Values are encoded,
                // so an '&' inside a value appears as %26 and is never trimmed.
                postString = postString.TrimEnd('&');
            }
            // A caller-supplied contentType wins; otherwise FORM_CONTENT_TYPE is used, which
            // matches the body built above.
            return SyncPostSimpleRequest(url, requestEncoding.GetBytes(postString), afterRequestCreate, useGzip, timeout, keepAlive,
                contentType == null ? FORM_CONTENT_TYPE : contentType, headerKeyValues, proxy, responseEncoding, whenError
                );
        }

        /// <summary>
        /// 同步Post请求
        /// </summary>
        /// <param name="url">Url</param>
        /// <param name="requestData">请求数据</param>
        /// <param name="afterRequestCreate">在创建请求对象之后的网络请求创建之前的动作</param>
        /// <param name="useGzip">是否使用Gzip压缩格式传输</param>
        /// <param name="timeout">超时，默认6秒</param>
        /// <param name="keepAlive">是否保持长连接</param>
        /// <param name="contentType">内容类型</param>
        /// <param name="headerKeyValues">头部键值对集合</param>
        /// <param name="proxy">代理对象</param>
        /// <param name="responseEncoding">响应字符编码</param>
        /// <param name="whenError">出现错误时的回调函数,需要使用到异常对象时使用</param>
        /// <returns>响应字符串</returns>
        public static string SyncPostSimpleRequest(
            string url, byte[] requestData,
            Action<HttpWebRequest> afterRequestCreate = null, bool useGzip = false, int timeout = 6000, bool keepAlive = false,
            string contentType = null, Dictionary<string, string> headerKeyValues = null,
            WebProxy proxy = null, Encoding responseEncoding = null, Action<SimpleHttpError> whenError = null)
        {
            // Sends requestData as the POST body and returns the decoded response.
            // SyncPostStringRequest and SyncPostSimpleFormRequest both use it to send. Its
            // defaults are a 6000 ms timeout and no keep-alive, unlike the GET helper's 20000 ms
            // and keep-alive.
            try
            {
                ServicePointManager.DefaultConnectionLimit = DEFAULT_CONNECTION_LIMIT;
                if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                {
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                }
                if (responseEncoding == null) { responseEncoding = Encoding.UTF8; }
                var request = WebRequest.Create(url) as HttpWebRequest;
                request.Method = METHOD_POST;
                request.KeepAlive = keepAlive;
                request.Timeout = timeout;
                // When contentType is null, this method sets no Content-Type for the body.
                if (contentType != null) { request.ContentType = contentType; }
                if (headerKeyValues != null)
                {
                    foreach (var key in headerKeyValues)
                    {
                        request.Headers.Add(key.Key, key.Value);
                    }
                }
                // As in the GET helper, the hook sees the caller's headers and runs before gzip
                // and proxy are applied, so a proxy set in the hook is replaced.
                if (afterRequestCreate != null)
                {
                    afterRequestCreate(request);
                }
                if (useGzip)
                {
                    request.Headers.Add("Accept-Encoding", "gzip");
                    request.AutomaticDecompression = DecompressionMethods.GZip;
                }
                if (proxy != null) { request.Proxy = proxy; }
                else { request.Proxy = null; }
                // Content-Length must be assigned before GetRequestStream, because HttpWebRequest
                // refuses changes to it once writing has started. The whole array is written in
                // one call, and the stream is closed before GetResponse. Null data sends an
                // explicit length of zero and opens no request stream.
                if (requestData != null)
                {
                    request.ContentLength = requestData.Length;
                    // Connection and send failures, including a timeout while connecting, first
                    // show up here, before any response is requested.
                    using (var stream = request.GetRequestStream())
                    {
                        stream.Write(requestData, 0, requestData.Length);
                    }
                }
                else
                {
                    request.ContentLength = 0;
                }

                using (var response = request.GetResponse() as HttpWebResponse)
                {
                    using (var reader = new StreamReader(response.GetResponseStream(), responseEncoding))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            catch (WebException webEx)
            {
                // Only a timeout is marked, by appending "(TimeOut)" to the message so callers can
                // spot it from the text alone. Every other WebException, including HTTP error
                // statuses, keeps its message unchanged. Both paths return string.Empty.
                if (webEx.Status == WebExceptionStatus.Timeout)
                {
                    if (whenError != null) { whenError(new SimpleHttpError() { InnerException = webEx, ErrorMessage = webEx.Message + "(TimeOut)", Url = url }); }
                }
                else
                {
                    if (whenError != null) { whenError(new SimpleHttpError() { InnerException = webEx, ErrorMessage = webEx.Message, Url = url }); }
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                // Non-web exceptions, such as those from a malformed or null url, end the same
                // way.
                if (whenError != null) { whenError(new SimpleHttpError() { InnerException = ex, ErrorMessage = ex.Message, Url = url }); }
                return string.Empty;
            }
        }

        #endregion
        #region Http操作 Post多表单数据请求方法
        /// <summary>
        /// 同步Post多表单数据请求
        /// </summary>
        /// <param name="url">Url</param>
        /// <param name="formData">表单数据</param>
        /// <param name="fileNameAndPath">文件名和文件路径</param>
        /// <param name="afterRequestCreate">在创建请求对象之后的网络请求创建之前的动作</param>
        /// <param name="useGzip">是否使用Gzip压缩格式传输</param>
        /// <param name="timeout">超时，默认6秒</param>
        /// <param name="keepAlive">是否保持长连接</param>
        /// <param name="proxy">代理对象</param>
        /// <param name="requestEncoding">请求字符编码</param>
        /// <param name="responseEncoding">响应字符编码</param>
        /// <param name="whenError">出现错误时的回调函数,需要使用到异常对象时使用</param>
        /// <returns>响应字符串</returns>
        public static string SyncPostMultipartFormRequest(
            string url, FormData formData, FormData fileNameAndPath,
            Action<HttpWebRequest> afterRequestCreate = null,
            bool useGzip = false, int timeOut = 6000, bool keepAlive = false,
            WebProxy proxy = null, Encoding requestEncoding = null, Encoding responseEncoding = null, Action<SimpleHttpError> whenError = null)
        {
            // Builds a complete multipart/form-data body in memory from the text fields in
            // formData and the files named in fileNameAndPath, then posts it and returns the
            // decoded response. In fileNameAndPath, each key is the form field name and its value
            // is a file path. No custom headers are accepted here beyond what afterRequestCreate
            // adds.
            try
            {
                ServicePointManager.DefaultConnectionLimit = DEFAULT_CONNECTION_LIMIT;
                if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                {
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                }
                if (requestEncoding == null) { requestEncoding = Encoding.UTF8; }
                if (responseEncoding == null) { responseEncoding = Encoding.UTF8; }
                // The boundary is five dashes plus the current tick count in lowercase hex; a tick
                // count of 255 would give "-----ff".
                string boundStr = "-----" + DateTime.Now.Ticks.ToString("x");
                // Every part begins with CRLF, "--", the boundary and CRLF. The body therefore
                // starts with a line break before the first delimiter, and each part's data ends
                // at the CRLF of the next delimiter. The closing delimiter adds "--" after the
                // boundary.
                byte[] boundBeginBytes = requestEncoding.GetBytes("\r\n--" + boundStr + "\r\n");
                byte[] boundEndBytes = requestEncoding.GetBytes("\r\n--" + boundStr + "--\r\n");

                var request = WebRequest.Create(url) as HttpWebRequest;
                request.Method = METHOD_POST;
                request.KeepAlive = keepAlive;
                request.Timeout = timeOut;
                // The header carries the bare boundary while the body lines prefix it with "--",
                // as multipart framing requires. The two must be changed together.
                request.ContentType = "multipart/form-data; boundary=" + boundStr;

                // The hook runs after Content-Type is set, so a Content-Type assigned in the hook
                // replaces the one that carries the boundary.
                if (afterRequestCreate != null)
                {
                    afterRequestCreate(request);
                }
                if (useGzip)
                {
                    request.Headers.Add("Accept-Encoding", "gzip");
                    request.AutomaticDecompression = DecompressionMethods.GZip;
                }
                if (proxy != null) { request.Proxy = proxy; }
                else { request.Proxy = null; }
                byte[] requestData = null;
                // The body is buffered in full so its exact byte length is known for
                // Content-Length before sending. All text fields come first, then all files, each
                // group in AllKeys order.
                using (var bufferStream = new MemoryStream())
                {
                    //普通字段
                    if (formData != null)
                    {
                        var controlData = formData.GetPostData();
                        foreach (string key in controlData.AllKeys)
                        {
                            // A field part is the delimiter, a Content-Disposition line naming the
                            // key, a blank line, then the value bytes in requestEncoding. Example:
                            // key "a" with value "1" gives CRLF--boundary CRLF,
                            // Content-Disposition: form-data; name="a" CRLF CRLF, then "1".
                            bufferStream.Write(boundBeginBytes, 0, boundBeginBytes.Length);
                            byte[] formItemBodyHead = requestEncoding.GetBytes(string.Format(
                                "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n", key));
                            bufferStream.Write(formItemBodyHead, 0, formItemBodyHead.Length);
                            byte[] formItemBody = requestEncoding.GetBytes(controlData[key]);
                            bufferStream.Write(formItemBody, 0, formItemBody.Length);
                        }
                    }
                    //文件
                    if (fileNameAndPath != null)
                    {
                        var fileData = fileNameAndPath.GetPostData();
                        foreach (string key in fileData.AllKeys)
                        {
                            // Path.GetFileName keeps only the last path segment for the filename
                            // attribute, so "C:\data\x.png" is sent as "x.png". Every file part is
                            // labelled application/octet-stream whatever its real type.
                            var fileName = fileData[key];
                            bufferStream.Write(boundBeginBytes, 0, boundBeginBytes.Length);
                            byte[] fileItemHead = requestEncoding.GetBytes(string.Format(
                                "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n", key, Path.GetFileName(fileName)));
                            bufferStream.Write(fileItemHead, 0, fileItemHead.Length);
                            // File.ReadAllBytes loads each file whole, and the buffer then holds
                            // every file at once. A missing or unreadable path throws, which is
                            // reported through whenError with an empty result.
                            byte[] fileItemBody = File.ReadAllBytes(fileName);
                            bufferStream.Write(fileItemBody, 0, fileItemBody.Length);
                        }
                    }
                    //结尾
                    bufferStream.Write(boundEndBytes, 0, boundEndBytes.Length);
                    requestData = bufferStream.ToArray();
                }
                // Set from the finished buffer before the request stream is opened, for the same
                // reason as in SyncPostSimpleRequest.
                request.ContentLength = requestData.Length;
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(requestData, 0, requestData.Length);
                }

                using (var response = request.GetResponse() as HttpWebResponse)
                {
                    using (var reader = new StreamReader(response.GetResponseStream(), responseEncoding))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            catch (WebException webEx)
            {
                // Unlike SyncPostSimpleRequest, this overload does not mark timeouts in the
                // message.
                if (whenError != null) { whenError(new SimpleHttpError() { InnerException = webEx, ErrorMessage = webEx.Message, Url = url }); }
                return string.Empty;
            }
            catch (Exception ex)
            {
                if (whenError != null) { whenError(new SimpleHttpError() { InnerException = ex, ErrorMessage = ex.Message, Url = url }); }
                return string.Empty;
            }
        }
        #endregion
        #endregion
        #region 回调执行
        #region 回调执行 Get请求
        /// <summary>
        ///  异步Get请求
        /// </summary>
        /// <param name="url">Url</param>
        /// <param name="whenDone">当完成时回调</param>
        /// <param name="useGzip">是否使用Gzip压缩格式传输</param>
        /// <param name="timeout">超时，默认6秒</param>
        /// <param name="afterRequestCreate">在创建请求对象之后的网络请求创建之前的动作</param>
        /// <param name="keepAlive">是否保持长连接</param>
        /// <param name="proxy">代理对象</param>
        /// <param name="responseEncoding">响应字符编码</param>
        /// <param name="whenError">出现错误时的回调函数,需要使用到异常对象时使用</param>
        public static void AsyncGetRequest(
            string url, Action<string> whenDone,
            bool useGzip = false, int timeout = 6000, Action<HttpWebRequest>
            afterRequestCreate = null, bool keepAlive = false,
            WebProxy proxy = null, Encoding responseEncoding = null, Action<SimpleHttpError> whenError = null)
        {
            // Configures a GET like the synchronous helper, minus headerKeyValues and contentType,
            // then starts BeginGetResponse and returns at once. Its defaults also differ: 6000 ms
            // and no keep-alive. whenDone and later errors are invoked from
            // BeginGetResponseStringCallback, normally on a thread-pool thread. Errors raised
            // during setup reach whenError synchronously on the caller's thread.
            try
            {
                ServicePointManager.DefaultConnectionLimit = DEFAULT_CONNECTION_LIMIT;
                if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                {
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                }
                if (responseEncoding == null) { responseEncoding = Encoding.UTF8; }
                var webRequest = WebRequest.Create(url) as HttpWebRequest;
                webRequest.Method = METHOD_GET;
                webRequest.KeepAlive = keepAlive;
                webRequest.Timeout = timeout;
                if (afterRequestCreate != null)
                {
                    afterRequestCreate(webRequest);
                }
                if (useGzip)
                {
                    webRequest.Headers.Add("Accept-Encoding", "gzip");
                    webRequest.AutomaticDecompression = DecompressionMethods.GZip;
                }
                if (proxy != null) { webRequest.Proxy = proxy; }
                else { webRequest.Proxy = null; }
                // The AsyncContext carries the request, the encoding and both callbacks to the
                // completion callback through AsyncState.
                webRequest.BeginGetResponse(BeginGetResponseStringCallback, new AsyncContext()
                {
                    Request = webRequest,
                    ResponseEncoding = responseEncoding,
                    CallbackWhenDone = whenDone,
                    WhenError = whenError,
                });
            }
            catch (WebException webEx)
            {
                // Only failures raised before BeginGetResponse returns, such as a bad URL, reach
                // this catch, and no completion is scheduled for them.
                if (whenError != null) { whenError(new SimpleHttpError() { InnerException = webEx, ErrorMessage = webEx.Message, Url = url }); }
            }
            catch (Exception ex)
            {
                if (whenError != null) { whenError(new SimpleHttpError() { InnerException = ex, ErrorMessage = ex.Message, Url = url }); }
            }
        }
        #endregion
        #region 回调执行 Post请求
        #region 回调执行 多表单数据请求方法
        /// <summary>
        /// 异步Post简单Form表单请求
        /// </summary>
        /// <param name="url">Url</param>
        /// <param name="formData">表单数据</param>
        /// <param name="whenDone">当完成时回调</param>
        /// <param name="afterRequestCreate">在创建请求对象之后的网络请求创建之前的动作</param>
        /// <param name="useGzip">是否使用Gzip压缩格式传输</param>
        /// <param name="timeout">超时，默认6秒</param>
        /// <param name="keepAlive">是否保持长连接</param>
        /// <param name="proxy">代理对象</param>
        /// <param name="requestEncoding">请求字符编码</param>
        /// <param name="responseEncoding">响应字符编码</param>
        /// <param name="whenError">出现错误时的回调函数,需要使用到异常对象时使用</param>
        public static void AsyncPostSimpleFormRequest(
           string url, FormData formData, Action<string> whenDone,
           Action<HttpWebRequest> afterRequestCreate = null,
           bool useGzip = false, int timeout = 6000, bool keepAlive = false,
           WebProxy proxy = null, Encoding requestEncoding = null, Encoding responseEncoding = null, Action<SimpleHttpError> whenError = null)
        {
            // Builds the same URL-encoded body as SyncPostSimpleFormRequest and hands it to
            // AsyncPostSimpleRequest. It takes no contentType or extra headers, and always sends
            // FORM_CONTENT_TYPE.
            var postString = string.Empty;
            if (requestEncoding == null) { requestEncoding = Encoding.UTF8; }
            if (responseEncoding == null) { responseEncoding = Encoding.UTF8; }
            if (formData != null)
            {
                var dic = formData.GetPostData();
                foreach (var key in dic.AllKeys)
                {
                    // Same encoding rules as the synchronous form helper: keys are written as
                    // given, and values are URL-encoded with requestEncoding.
                    postString += key + "=" + HttpUtility.UrlEncode(dic[key], requestEncoding) + "&";
                }
                postString = postString.TrimEnd('&');
            }
            // The arguments are positional, so they must follow AsyncPostSimpleRequest's parameter
            // order, in which contentType sits between keepAlive and proxy.
            AsyncPostSimpleRequest(url, requestEncoding.GetBytes(postString), whenDone, afterRequestCreate, useGzip, timeout, keepAlive, FORM_CONTENT_TYPE, proxy, responseEncoding, whenError);
        }

        /// <summary>
        /// 异步Post请求
        /// </summary>
        /// <param name="url">Url</param>
        /// <param name="requestData">请求数据</param>
        /// <param name="whenDone">当完成时回调</param>
        /// <param name="afterRequestCreate">在创建请求对象之后的网络请求创建之前的动作</param>
        /// <param name="useGzip">是否使用Gzip压缩格式传输</param>
        /// <param name="timeout">超时，默认6秒</param>
        /// <param name="keepAlive">是否保持长连接</param>
        /// <param name="contentType">内容类型</param>
        /// <param name="proxy">代理对象</param>
        /// <param name="responseEncoding">响应字符编码</param>
        /// <param name="whenError">出现错误时的回调函数,需要使用到异常对象时使用</param>
        public static void AsyncPostSimpleRequest(
            string url, byte[] requestData, Action<string> whenDone,
            Action<HttpWebRequest> afterRequestCreate = null,
            bool useGzip = false, int timeout = 6000, bool keepAlive = false, string contentType = null,
            WebProxy proxy = null, Encoding responseEncoding = null, Action<SimpleHttpError> whenError = null)
        {
            // Only the wait for the response is asynchronous. The body is written synchronously
            // through GetRequestStream on the calling thread, so connecting and uploading block
            // the caller, and their failures reach whenError before this method returns.
            try
            {
                ServicePointManager.DefaultConnectionLimit = DEFAULT_CONNECTION_LIMIT;
                if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                {
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                }
                if (responseEncoding == null) { responseEncoding = Encoding.UTF8; }
                var request = WebRequest.Create(url) as HttpWebRequest;
                request.Method = METHOD_POST;
                request.KeepAlive = keepAlive;
                request.Timeout = timeout;
                if (contentType != null) { request.ContentType = contentType; }
                if (afterRequestCreate != null)
                {
                    afterRequestCreate(request);
                }
                if (useGzip)
                {
                    request.Headers.Add("Accept-Encoding", "gzip");
                    request.AutomaticDecompression = DecompressionMethods.GZip;
                }
                if (proxy != null) { request.Proxy = proxy; }
                else { request.Proxy = null; }
                // Content-Length is set before the request stream is opened, and a null body sends
                // an explicit zero length, as in the synchronous sender.
                if (requestData != null)
                {
                    request.ContentLength = requestData.Length;
                    using (var stream = request.GetRequestStream())
                    {
                        stream.Write(requestData, 0, requestData.Length);
                    }
                }
                else
                {
                    request.ContentLength = 0;
                }

                // Started only after the request stream is closed. whenDone later receives the
                // body decoded with the encoding stored in the context.
                request.BeginGetResponse(BeginGetResponseStringCallback, new AsyncContext()
                {
                    Request = request,
                    ResponseEncoding = responseEncoding,
                    CallbackWhenDone = whenDone,
                    WhenError = whenError,
                });
            }
            catch (WebException webEx)
            {
                // Setup and upload failures are reported here; nothing is scheduled for them.
                if (whenError != null) { whenError(new SimpleHttpError() { InnerException = webEx, ErrorMessage = webEx.Message, Url = url }); }
            }
            catch (Exception ex)
            {
                if (whenError != null) { whenError(new SimpleHttpError() { InnerException = ex, ErrorMessage = ex.Message, Url = url }); }
            }
        }
        #endregion

        #region 回调执行 Post多表单数据请求方法
        /// <summary>
        /// 同步Post多表单数据请求
        /// </summary>
        /// <param name="url">Url</param>
        /// <param name="formData">表单数据</param>
        /// <param name="fileNameAndPath">文件名和文件路径</param>
        /// <param name="afterRequestCreate">在创建请求对象之后的网络请求创建之前的动作</param>
        /// <param name="useGzip">是否使用Gzip压缩格式传输</param>
        /// <param name="timeout">超时，默认6秒</param>
        /// <param name="keepAlive">是否保持长连接</param>
        /// <param name="proxy">代理对象</param>
        /// <param name="authorization">权限字符串</param>
        /// <param name="requestEncoding">请求字符编码</param>
        /// <param name="responseEncoding">响应字符编码</param>
        /// <param name="whenError">出现错误时的回调函数,需要使用到异常对象时使用</param>
        /// <returns>响应字符串</returns>
        public static string SyncPostMultipartFormRequest(
            string url, FormData formData, FormData fileNameAndPath,
            Action<HttpWebRequest> afterRequestCreate = null, string authorization = null,
            bool useGzip = false, int timeOut = 6000, bool keepAlive = false,
            WebProxy proxy = null, Encoding requestEncoding = null, Encoding responseEncoding = null, Action<SimpleHttpError> whenError = null)
        {
            // Does the same multipart assembly and synchronous send as the other
            // SyncPostMultipartFormRequest overload. It also adds an optional authorization value
            // as a header and fills in RequestDataVal when an error is reported.
            try
            {
                ServicePointManager.DefaultConnectionLimit = DEFAULT_CONNECTION_LIMIT;
                if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                {
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                }
                if (requestEncoding == null) { requestEncoding = Encoding.UTF8; }
                if (responseEncoding == null) { responseEncoding = Encoding.UTF8; }
                string boundStr = "-----" + DateTime.Now.Ticks.ToString("x");
                byte[] boundBeginBytes = requestEncoding.GetBytes("\r\n--" + boundStr + "\r\n");
                byte[] boundEndBytes = requestEncoding.GetBytes("\r\n--" + boundStr + "--\r\n");

                var request = WebRequest.Create(url) as HttpWebRequest;
                request.Method = METHOD_POST;
                request.KeepAlive = keepAlive;
                request.Timeout = timeOut;
                request.ContentType = "multipart/form-data; boundary=" + boundStr;

                if (afterRequestCreate != null)
                {
                    afterRequestCreate(request);
                }
                // Added after the hook, so if the hook already set an authorization header the
                // collection holds both values. A null or empty string adds nothing.
                if (!string.IsNullOrEmpty(authorization))
                {
                    request.Headers.Add("authorization", authorization);
                }
                if (useGzip)
                {
                    request.Headers.Add("Accept-Encoding", "gzip");
                    request.AutomaticDecompression = DecompressionMethods.GZip;
                }
                if (proxy != null) { request.Proxy = proxy; }
                else { request.Proxy = null; }
                byte[] requestData = null;
                using (var bufferStream = new MemoryStream())
                {
                    //普通字段
                    if (formData != null)
                    {
                        var controlData = formData.GetPostData();
                        // Text fields are written exactly as in the other overload: delimiter,
                        // Content-Disposition with the key, a blank line, then the value bytes.
                        foreach (string key in controlData.AllKeys)
                        {
                            bufferStream.Write(boundBeginBytes, 0, boundBeginBytes.Length);
                            byte[] formItemBodyHead = requestEncoding.GetBytes(string.Format(
                                "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n", key));
                            bufferStream.Write(formItemBodyHead, 0, formItemBodyHead.Length);
                            byte[] formItemBody = requestEncoding.GetBytes(controlData[key]);
                            bufferStream.Write(formItemBody, 0, formItemBody.Length);
                        }
                    }
                    //文件
                    if (fileNameAndPath != null)
                    {
                        var fileData = fileNameAndPath.GetPostData();
                        foreach (string key in fileData.AllKeys)
                        {
                            var fileName = fileData[key];
                            bufferStream.Write(boundBeginBytes, 0, boundBeginBytes.Length);
                            byte[] fileItemHead = requestEncoding.GetBytes(string.Format(
                                "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n", key, Path.GetFileName(fileName)));
                            bufferStream.Write(fileItemHead, 0, fileItemHead.Length);
                            // Each file is read whole into memory and sent under its key, with
                            // only its last path segment as the filename.
                            byte[] fileItemBody = File.ReadAllBytes(fileName);
                            bufferStream.Write(fileItemBody, 0, fileItemBody.Length);
                        }
                    }
                    //结尾
                    bufferStream.Write(boundEndBytes, 0, boundEndBytes.Length);
                    requestData = bufferStream.ToArray();
                }
                request.ContentLength = requestData.Length;
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(requestData, 0, requestData.Length);
                }

                using (var response = request.GetResponse() as HttpWebResponse)
                {
                    using (var reader = new StreamReader(response.GetResponseStream(), responseEncoding))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            catch (WebException webEx)
            {
                // RequestDataVal is taken from formData.ToString(), or is empty when formData is
                // null; the other overload leaves it unset.
                if (whenError != null) { whenError(new SimpleHttpError() { InnerException = webEx, ErrorMessage = webEx.Message, Url = url, RequestDataVal = formData == null ? string.Empty : formData.ToString() }); }
                return string.Empty;
            }
            catch (Exception ex)
            {
                if (whenError != null) { whenError(new SimpleHttpError() { InnerException = ex, ErrorMessage = ex.Message, Url = url, RequestDataVal = formData == null ? string.Empty : formData.ToString() }); }
                return string.Empty;
            }
        }
        /// <summary>
        /// 同步Post多表单数据请求
        /// </summary>
        /// <param name="url">Url</param>
        /// <param name="formData">表单数据</param>
        /// <param name="bitmap">位图</param>
        /// <param name="afterRequestCreate">在创建请求对象之后的网络请求创建之前的动作</param>
        /// <param name="useGzip">是否使用Gzip压缩格式传输</param>
        /// <param name="timeout">超时，默认6秒</param>
        /// <param name="keepAlive">是否保持长连接</param>
        /// <param name="proxy">代理对象</param>
        /// <param name="authorization">权限字符串</param>
        /// <param name="requestEncoding">请求字符编码</param>
        /// <param name="responseEncoding">响应字符编码</param>
        /// <param name="whenError">出现错误时的回调函数,需要使用到异常对象时使用</param>
        /// <returns>响应字符串</returns>
        public static string AsyncPostImgFormRequest(
            string url, FormData formData, System.Drawing.Bitmap bitmap,
            Action<HttpWebRequest> afterRequestCreate = null, string authorization = null,
            bool useGzip = false, int timeOut = 6000, bool keepAlive = false,
            WebProxy proxy = null, Encoding requestEncoding = null, Encoding responseEncoding = null, Action<SimpleHttpError> whenError = null)
        {
            // Runs synchronously on the calling thread and returns the decoded response. It
            // mirrors the authorization overload of SyncPostMultipartFormRequest, except that the
            // single file part is produced from bitmap instead of from file paths.
            try
            {
                ServicePointManager.DefaultConnectionLimit = DEFAULT_CONNECTION_LIMIT;
                if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
                {
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                }
                if (requestEncoding == null) { requestEncoding = Encoding.UTF8; }
                if (responseEncoding == null) { responseEncoding = Encoding.UTF8; }
                string boundStr = "-----" + DateTime.Now.Ticks.ToString("x");
                byte[] boundBeginBytes = requestEncoding.GetBytes("\r\n--" + boundStr + "\r\n");
                byte[] boundEndBytes = requestEncoding.GetBytes("\r\n--" + boundStr + "--\r\n");

                var request = WebRequest.Create(url) as HttpWebRequest;
                request.Method = METHOD_POST;
                request.KeepAlive = keepAlive;
                request.Timeout = timeOut;
                request.ContentType = "multipart/form-data; boundary=" + boundStr;

                if (afterRequestCreate != null)
                {
                    afterRequestCreate(request);
                }
                if (!string.IsNullOrEmpty(authorization))
                {
                    request.Headers.Add("authorization", authorization);
                }
                if (useGzip)
                {
                    request.Headers.Add("Accept-Encoding", "gzip");
                    request.AutomaticDecompression = DecompressionMethods.GZip;
                }
                if (proxy != null) { request.Proxy = proxy; }
                else { request.Proxy = null; }
                byte[] requestData = null;
                using (var bufferStream = new MemoryStream())
                {
                    //普通字段
                    if (formData != null)
                    {
                        var controlData = formData.GetPostData();
                        foreach (string key in controlData.AllKeys)
                        {
                            bufferStream.Write(boundBeginBytes, 0, boundBeginBytes.Length);
                            byte[] formItemBodyHead = requestEncoding.GetBytes(string.Format(
                                "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n", key));
                            bufferStream.Write(formItemBodyHead, 0, formItemBodyHead.Length);
                            byte[] formItemBody = requestEncoding.GetBytes(controlData[key]);
                            bufferStream.Write(formItemBody, 0, formItemBody.Length);
                        }
                    }
                    //文件
                    if (bitmap != null)
                    {
                        bufferStream.Write(boundBeginBytes, 0, boundBeginBytes.Length);
                        // The part name and file name are fixed as "file" and "file.jpg". The part
                        // is labelled application/octet-stream even though JPEG bytes follow.
                        byte[] fileItemHead = requestEncoding.GetBytes(string.Format(
                            "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n", "file", "file.jpg"));
                        bufferStream.Write(fileItemHead, 0, fileItemHead.Length);
                        byte[] fileItemBody;
                        using (var ms = new MemoryStream())
                        {
                            // Bitmap.Save encodes the image as JPEG into a temporary stream. The
                            // bitmap is not disposed here and remains owned by the caller. An
                            // encoding failure is caught below and reported through whenError.
                            bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                            fileItemBody = ms.ToArray();
                        }
                        bufferStream.Write(fileItemBody, 0, fileItemBody.Length);
                    }
                    //结尾
                    bufferStream.Write(boundEndBytes, 0, boundEndBytes.Length);
                    requestData = bufferStream.ToArray();
                }
                // The length comes from the finished buffer, which holds the fields, the image
                // bytes and the closing delimiter together.
                request.ContentLength = requestData.Length;
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(requestData, 0, requestData.Length);
                }

                using (var response = request.GetResponse() as HttpWebResponse)
                {
                    using (var reader = new StreamReader(response.GetResponseStream(), responseEncoding))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            catch (WebException webEx)
            {
                // RequestDataVal is filled the same way as in the authorization overload of
                // SyncPostMultipartFormRequest.
                if (whenError != null) { whenError(new SimpleHttpError() { InnerException = webEx, ErrorMessage = webEx.Message, Url = url, RequestDataVal = formData == null ? string.Empty : formData.ToString() }); }
                return string.Empty;
            }
            catch (Exception ex)
            {
                if (whenError != null) { whenError(new SimpleHttpError() { InnerException = ex, ErrorMessage = ex.Message, Url = url, RequestDataVal = formData == null ? string.Empty : formData.ToString() }); }
                return string.Empty;
            }
        }
        #endregion
        #endregion
        #endregion
        #region 内部工具方法
        /// <summary>
        /// 证书验证回调
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="certificate">证书</param>
        /// <param name="chain">链接</param>
        /// <param name="errors">错误策略</param>
        /// <returns>证书是否通过验证</returns>
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // Accepts the server certificate only when SslPolicyErrors is None. A name mismatch, a
            // chain error or a missing certificate each make the TLS handshake fail, and sender,
            // certificate and chain are not inspected. Since it is installed process-wide, the
            // rule applies to every HTTPS request in the process once set.
            return errors == SslPolicyErrors.None;
        }
        /// <summary>
        /// 从流中读取到内存流
        /// </summary>
        /// <param name="stream">流</param>
        /// <returns>内存流</returns>
        private static MemoryStream ReadStreamToMemory(Stream stream)
        {
            // Copies stream into a new MemoryStream in chunks of up to 2048 bytes until Read
            // returns 0. The source stream is neither rewound nor disposed, and the caller owns
            // the returned stream. Example: a 5000-byte source takes at least three reads, such as
            // 2048, 2048 and 904, plus the final zero-length read.
            var result = new MemoryStream();
            int count;
            var bytes = new byte[2048];
            while ((count = stream.Read(bytes, 0, bytes.Length)) > 0)
            {
                result.Write(bytes, 0, count);
            }
            // Rewinding lets the caller read from the first byte; without it the stream would
            // appear empty.
            result.Position = 0;
            return result;
        }
        #endregion 内部工具方法
        #region 异步回调
        /// <summary>
        /// 异步请求状态
        /// </summary>
        private class AsyncContext
        {
            /// <summary>
            /// web请求对象
            /// </summary>
            public HttpWebRequest Request { get; set; }

            /// <summary>
            /// 响应字符编码
            /// </summary>
            public Encoding ResponseEncoding { get; set; }

            /// <summary>
            /// 当完成时回调
            /// </summary>
            public Action<string> CallbackWhenDone { get; set; }
            /// <summary>
            /// 出现错误时的回调函数,需要使用到异常对象时使用
            /// </summary>
            public Action<SimpleHttpError> WhenError { get; set; }

        }
        /// <summary>
        /// 异步获取响应字符串的回调
        /// </summary>
        /// <param name="asyncResult">异步请求结果</param>
        private static void BeginGetResponseStringCallback(IAsyncResult asyncResult)
        {
            // Completion callback for both asynchronous senders. It recovers the AsyncContext from
            // AsyncState, reads the response through the request stored there, and passes the
            // whole decoded body to CallbackWhenDone. A null asyncResult is ignored and neither
            // callback runs.
            if (asyncResult == null)
            {
                return;
            }
            // The cast relies on every BeginGetResponse call in this class passing an AsyncContext
            // as state. Any other state object would throw InvalidCastException outside the try.
            var state = (AsyncContext)asyncResult.AsyncState;
            try
            {
                // The body is read into a string before CallbackWhenDone runs, and the response is
                // disposed after the callback returns. With no CallbackWhenDone the response is
                // still fetched and disposed, but the body is not read.
                using (var response = state.Request.GetResponse() as HttpWebResponse)
                {
                    using (var reader = new StreamReader(response.GetResponseStream(), state.ResponseEncoding))
                    {
                        if (state.CallbackWhenDone != null)
                        {
                            state.CallbackWhenDone(reader.ReadToEnd());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // One catch handles everything: HTTP error statuses, timeouts and exceptions
                // thrown by CallbackWhenDone itself. An exception from the completion handler is
                // therefore reported to WhenError as if the request had failed. With no WhenError,
                // the exception is dropped on the callback thread.
                if (state.WhenError != null)
                {
                    // The URL comes from RequestUri, so it is the parsed absolute form and may
                    // differ in escaping or casing from the string the caller passed.
                    state.WhenError(new SimpleHttpError() { InnerException = ex, ErrorMessage = ex.Message, Url = state.Request.RequestUri.ToString() });
                }
            }
        }
        #endregion
        /// <summary>
        /// Http错误
        /// </summary>
        public class SimpleHttpError
        {
            /// <summary>
            /// 内部异常对象
            /// </summary>
            public Exception InnerException { get; set; }
            /// <summary>
            /// 错误信息
            /// </summary>
            public string ErrorMessage { get; set; }
            /// <summary>
            /// Url地址
            /// </summary>
            public string Url { get; set; }
            /// <summary>
            /// 请求数据
            /// </summary>
            public string RequestDataVal { get; set; }

        }
    }
}
