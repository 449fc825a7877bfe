// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace Top.Api.Util
{
    /// <summary>
    /// HTTP helper of the SDK.
    /// </summary>
    public class WebUtils
    {
        /// <summary>
        /// Posts the parameters as an application/x-www-form-urlencoded UTF-8 form to the url and
        /// returns the reply text (a null value is left out of the form).
        /// </summary>
        public string DoPost(string url, IDictionary<string, string> textParams)
        {
            var form = new StringBuilder();
            foreach (var parameter in textParams)
            {
                if (parameter.Value == null)
                {
                    continue;
                }
                if (form.Length > 0)
                {
                    form.Append('&');
                }
                form.Append(HttpUtility.UrlEncode(parameter.Key, Encoding.UTF8)).Append('=')
                    .Append(HttpUtility.UrlEncode(parameter.Value, Encoding.UTF8));
            }
            var data = Encoding.UTF8.GetBytes(form.ToString());

            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
            request.ContentLength = data.Length;
            using (var stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                var encoding = Encoding.UTF8;
                foreach (var part in (response.ContentType ?? "").Split(';'))
                {
                    var pair = part.Trim();
                    if (pair.StartsWith("charset=", StringComparison.OrdinalIgnoreCase))
                    {
                        encoding = Encoding.GetEncoding(pair.Substring(8).Trim('"'));
                    }
                }
                using (var reader = new StreamReader(response.GetResponseStream(), encoding))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
