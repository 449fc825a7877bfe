// Stand-in for the Cainiao LINK SDK, written from this project's calls; not the vendor's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Newtonsoft.Json;

namespace Pac.Api
{
    /// <summary>
    /// Client of a LINK gateway. Each message goes as a UTF-8 form POST to the gateway url with
    /// msg_type (the request's message type), logistics_interface (the request as JSON, nulls left
    /// out), data_digest (base64 of the MD5 of logistics_interface + secret) and
    /// logistic_provider_id (the session the caller passes, or this client's app key when none is
    /// given); the JSON reply is parsed into the request's response type.
    /// </summary>
    public class DefaultPacClient
    {
        private static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore
        };

        private readonly string url;
        private readonly string appKey;
        private readonly string secretKey;

        public DefaultPacClient(string url, string appKey, string secretKey)
        {
            this.url = url;
            this.appKey = appKey;
            this.secretKey = secretKey;
        }

        public T Send<T>(IPacRequest<T> request, string session) where T : PacResponse
        {
            var content = JsonConvert.SerializeObject(request, JsonSettings);
            var form = new Dictionary<string, string>
            {
                { "msg_type", request.GetApi() },
                { "logistic_provider_id", string.IsNullOrEmpty(session) ? appKey : session },
                { "logistics_interface", content },
                { "data_digest", DataDigest(content, secretKey) }
            };
            return JsonConvert.DeserializeObject<T>(Post(form));
        }

        private static string DataDigest(string content, string secret)
        {
            using (var md5 = MD5.Create())
            {
                return Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(content + secret)));
            }
        }

        private string Post(Dictionary<string, string> form)
        {
            var text = new StringBuilder();
            foreach (var field in form)
            {
                if (text.Length > 0)
                {
                    text.Append('&');
                }
                text.Append(field.Key).Append('=').Append(HttpUtility.UrlEncode(field.Value ?? "", Encoding.UTF8));
            }
            var data = Encoding.UTF8.GetBytes(text.ToString());

            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
            request.ContentLength = data.Length;
            using (var stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
