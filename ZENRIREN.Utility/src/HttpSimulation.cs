/*
 * Sends HTTP GET and POST requests through HttpWebRequest with a browser-like User-Agent and one
 * CookieContainer per instance, so cookies set by one response go out with that instance's later
 * requests. The shorter Get and Post overloads fill in defaults and end in the overloads that take
 * an out response. Those overloads build the request, send it and optionally read the body as
 * text. Static helpers test connectivity, build the User-Agent once, wrap HttpUtility URL encoding
 * and supply a certificate check callback.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web;
using Microsoft.Win32;
// HTTP模拟类
namespace ZENRIREN.Utility
{
    /// <summary>
    /// Http模拟类
    /// </summary>
    public class HttpSimulation
    {
        public HttpSimulation()
            : this(null)
        {
        }

        /// <summary>
        /// A passed-in container is used and its limits are changed in place: 1000 cookies in
        /// total, 200 per domain and 10240 bytes per cookie. A container assigned later through the
        /// property keeps its own limits.
        /// </summary>
        public HttpSimulation(CookieContainer ck)
        {
            _cookieContainer = ck ?? new CookieContainer();
            _cookieContainer.Capacity = 1000;
            _cookieContainer.MaxCookieSize = 10240;
            _cookieContainer.PerDomainCapacity = 200;
        }

        /// <summary>
        /// The same container object is given to each request, so replacing it starts a new cookie
        /// session for later calls.
        /// </summary>
        public CookieContainer CookieContainer
        {
            get { return _cookieContainer; }
            set { _cookieContainer = value; }
        }

        public string Get(string url, bool getResponseData, Encoding enc)
        {
            return Get(url, null, getResponseData, enc, 0);
        }

        public string Get(string url, string referer, bool getResponseData, Encoding enc)
        {
            return Get(url, referer, getResponseData, enc, 0);
        }

        /// <summary>
        /// A timeout of 0, as in the shorter overloads, keeps HttpWebRequest's default timeout.
        /// </summary>
        public string Get(string url, bool getResponseData, Encoding enc, int timeoutSeconds)
        {
            return Get(url, null, getResponseData, enc, timeoutSeconds);
        }

        /// <summary>
        /// 执行HTTP GET请求。
        /// </summary>
        /// <param name="url">请求的URL</param>
        /// <param name="referer">请求的来源URL</param>
        /// <param name="getResponseData">是否获取响应的数据，用于判断POST或GET后是否立即重定向到其他页面，这时可以直接指定此参数为False。</param>
        /// <param name="enc">参数的编码方式</param>
        /// <param name="timeoutSeconds">网络连接超时</param>
        /// <returns>HTML代码</returns>
        public string Get(string url, string referer, bool getResponseData, Encoding enc, int timeoutSeconds)
        {
            HttpWebResponse response = null;
            return Get(url, referer, getResponseData, enc, timeoutSeconds, out response);
        }

        public string Get(string url, string referer, bool getResponseData, Encoding enc, int timeoutSeconds,
                          out HttpWebResponse response)
        {
            string result = "";
            var req = (HttpWebRequest) WebRequest.Create(url);
            if (timeoutSeconds > 0)
            {
                // Seconds become milliseconds, so 30 gives 30000. Values of 0 or less leave the
                // default in place.
                req.Timeout = timeoutSeconds * 1000;
            }
            req.Method = WebRequestMethods.Http.Get;
            req.UserAgent = UserAgent;
            // KeepAlive false asks for the connection to close after this response.
            req.KeepAlive = false;
            if (!string.IsNullOrEmpty(referer))
            {
                req.Referer = referer;
            }
            req.CookieContainer = _cookieContainer;
            // GetResponse throws a WebException for error statuses such as 404 or 500 and for
            // timeouts, so those cases never reach the return.
            response = (HttpWebResponse) req.GetResponse();
            // With getResponseData false, the body is not read and "" is returned, but the status
            // and headers are still available through response.
            if (getResponseData)
            {
                using (Stream stream = response.GetResponseStream())
                {
                    using (var reader = new StreamReader(stream, enc))
                    {
                        result = reader.ReadToEnd();
                        reader.Close();
                    }
                }
            }
            // The response handed back through the out parameter is already closed, so callers can
            // read its status, headers and cookies but not its body.
            response.Close();
            return result;
        }

        /// <summary>
        /// 获取Web服务器文件流。
        /// </summary>
        /// <param name="url">文件地址。</param>
        /// <returns></returns>
        public Stream GetStream(string url)
        {
            // Unlike Get, this sets no timeout or referer and keeps the default KeepAlive.
            var req = (HttpWebRequest) WebRequest.Create(url);
            req.Method = WebRequestMethods.Http.Get;
            req.UserAgent = UserAgent;
            req.CookieContainer = _cookieContainer;
            HttpWebResponse response = (HttpWebResponse) req.GetResponse();
            var ms = new MemoryStream();
            using (Stream stream = response.GetResponseStream())
            {
                var data = new byte[1024];
                int count = 0;
                // Copies the body into memory in 1024-byte chunks. After the loop, the
                // MemoryStream's position is at its end, so a caller must seek to 0 before
                // reading.
                while ((count = stream.Read(data, 0, 1024)) > 0)
                {
                    ms.Write(data, 0, count);
                }
            }
            response.Close();
            return ms;
        }

        /// <summary>
        /// These overloads default to UTF-8 and to the default timeout.
        /// </summary>
        public string Post(string url, string postData, bool getResponseData)
        {
            return Post(url, postData, getResponseData, Encoding.UTF8, 0);
        }

        public string Post(string url, string postData, bool getResponseData, Encoding enc)
        {
            return Post(url, postData, getResponseData, enc, 0);
        }

        public string Post(string url, string postData, bool getResponseData, int timeoutSeconds)
        {
            return Post(url, postData, getResponseData, Encoding.UTF8, timeoutSeconds);
        }

        /// <summary>
        /// 执行HTTP POST请求。
        /// </summary>
        /// <param name="url">请求的URL</param>
        /// <param name="postData">POST的数据，数据原文格式如：p1=v1&p2=v2</param>
        /// <param name="getResponseData">是否获取响应的数据，用于判断POST或GET后是否立即重定向到其他页面，这时可以直接指定此参数为False。</param>
        /// <param name="enc">参数的编码方式</param>
        /// <param name="timeoutSeconds">网络连接超时</param>
        /// <returns>HTML代码</returns>
        public string Post(string url, string postData, bool getResponseData, Encoding enc, int timeoutSeconds)
        {
            HttpWebResponse response = null;
            return Post(url, postData, getResponseData, enc, timeoutSeconds, out response);
        }

        public string Post(string url, string postData, bool getResponseData, Encoding enc, int timeoutSeconds,
                           out HttpWebResponse response)
        {
            string result = "";
            var req = (HttpWebRequest) WebRequest.Create(url);
            // Referer is set to the posted URL itself.
            req.Referer = url;
            req.Method = WebRequestMethods.Http.Post;
            req.ContentType = "application/x-www-form-urlencoded";
            req.UserAgent = UserAgent;
            if (timeoutSeconds > 0)
            {
                req.Timeout = timeoutSeconds * 1000;
            }
            req.CookieContainer = _cookieContainer;
            // postData is first encoded as UTF-8 and then converted to enc when enc is a different
            // Encoding instance, so the body uses the same charset the response is read with.
            // ContentLength is the converted byte count. A null postData throws here.
            byte[] rqdt = Encoding.UTF8.GetBytes(postData);
            if (Encoding.UTF8 != enc)
            {
                rqdt = Encoding.Convert(Encoding.UTF8, enc, rqdt);
            }
            req.ContentLength = rqdt.Length;
            // The body must be written and the stream closed before GetResponse, which completes
            // the request.
            Stream rqstr = req.GetRequestStream();
            rqstr.Write(rqdt, 0, rqdt.Length);
            rqstr.Close();
            response = (HttpWebResponse) req.GetResponse();
            if (getResponseData)
            {
                using (Stream stream = response.GetResponseStream())
                {
                    using (var reader = new StreamReader(stream, enc))
                    {
                        result = reader.ReadToEnd();
                        reader.Close();
                    }
                }
            }
            response.Close();
            return result;
        }

        /// <summary>
        /// Counts the URL as reachable only when a GET finishes within 15 seconds without an
        /// exception and a first line can be read; an empty body also counts. Any exception,
        /// including one for an HTTP error status, gives false.
        /// </summary>
        public static bool IsLinkInernet(string url)
        {
            bool result;
            try
            {
                var req = (HttpWebRequest) WebRequest.Create(url);
                req.UserAgent = UserAgent;
                req.Timeout = 15000;
                using (Stream stream = req.GetResponse().GetResponseStream())
                {
                    using (var reader = new StreamReader(stream, Encoding.Default))
                    {
                        reader.ReadLine();
                    }
                }
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Built on first access and cached in a static field shared by all instances.
        /// </summary>
        public static string UserAgent
        {
            get
            {
                if (string.IsNullOrEmpty(_userAgent))
                {
                    _userAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)";
                    OperatingSystem os = Environment.OSVersion;
                    string sysname = "Windows NT 5.1";
                    switch (os.Platform)
                    {
                        case PlatformID.Win32Windows:
                            switch (os.Version.Minor)
                            {
                                case 0:
                                    sysname = "Windows 95";
                                    break;
                                case 10:
                                    if (os.Version.Revision.ToString() == "2222A")
                                    {
                                        sysname = "Windows 98 Second Edition";
                                    }
                                    else
                                    {
                                        sysname = "Windows 98";
                                    }
                                    break;
                                case 90:
                                    sysname = "Windows Me";
                                    break;
                            }
                            break;
                        case PlatformID.Win32NT:
                            // On NT-based systems the reported version is used directly; for
                            // example, 6.1 gives "Windows NT 6.1".
                            sysname = String.Format("Windows NT {0}.{1}", os.Version.Major, os.Version.Minor);
                            break;
                    }
                    string explorername = "MSIE 6.0";
                    try
                    {
                        // A present Version value such as "8.0.6001.18702" gives "MSIE 8.0", and a
                        // missing value falls back to "7.0.5730.13", giving "MSIE 7.0". A missing
                        // key makes GetValue return null, so ToString throws and "MSIE 6.0" stays.
                        var version = new Version(Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Internet Explorer",
                                                                    "Version", "7.0.5730.13"
                                                                    ).ToString());
                        explorername = String.Format("MSIE {0}.{1}", version.Major, version.Minor);
                    }
                    catch
                    {
                    }
                    // The result has the form "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT
                    // 6.1)".
                    _userAgent = String.Format("Mozilla/4.0 (compatible; {0}; {1})", explorername, sysname);
                }
                return _userAgent;
            }
        }

        /// <summary>
        /// HttpUtility.UrlEncode uses UTF-8 here and turns spaces into '+'.
        /// </summary>
        public static string UrlEncode(string str)
        {
            return HttpUtility.UrlEncode(str);
        }

        public static string UrlDecode(string str)
        {
            return HttpUtility.UrlDecode(str);
        }

        /// <summary>
        /// enc selects the byte encoding behind the %XX escapes, so a non-ASCII character becomes
        /// one escape per byte in that encoding.
        /// </summary>
        public static string UrlEncode(string str, Encoding enc)
        {
            return HttpUtility.UrlEncode(str, enc);
        }

        public static string UrlDecode(string str, Encoding enc)
        {
            return HttpUtility.UrlDecode(str, enc);
        }

        /// <summary>
        /// ValidateServerCertificate方法
        /// </summary>
        public static bool ValidateServerCertificate(
            object sender,
            X509Certificate certificate,
            X509Chain chain,
            System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            // Matches the RemoteCertificateValidationCallback signature and returns true only when
            // sslPolicyErrors reports no error.
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        #region 私有变量

        /// <summary>
        /// Shared by every request this instance sends.
        /// </summary>
        private CookieContainer _cookieContainer;
        private static string _userAgent;

        #endregion
    }
}
