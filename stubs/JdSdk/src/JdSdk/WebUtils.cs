// Stand-in for the JD open platform SDK (JdSdk), written from the project's calls; not the vendor's code.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

namespace JdSdk
{
    internal static class WebUtils
    {
        /// <summary>
        /// Posts the non-empty parameters form-encoded (UTF-8) and returns the reply body. An HTTP
        /// error status surfaces as the WebException that GetResponse throws.
        /// </summary>
        internal static string DoPost(string url, IDictionary<string, string> parameters)
        {
            var form = string.Join("&", parameters.Where(p => !string.IsNullOrEmpty(p.Value))
                .Select(p => p.Key + "=" + HttpUtility.UrlEncode(p.Value, Encoding.UTF8)));
            var data = Encoding.UTF8.GetBytes(form);
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
            request.ContentLength = data.Length;
            using (var stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
