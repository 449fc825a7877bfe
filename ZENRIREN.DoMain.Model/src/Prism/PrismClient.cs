using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using ZENRIREN.Utility;

namespace ZENRIREN.DoMain.Model.Prism
{
    /// <summary>
    /// Client of the ShopEx Prism open API. Post sends the parameters as a form to
    /// "{host}/{path}" with client_id, sign_method md5, sign_time (Unix seconds) and sign in the
    /// query; sign is the upper-case hex MD5 of secret, "POST", the path, the headers (none), the
    /// sorted query and the sorted form, each URL-encoded and joined with '&amp;', then secret.
    /// The PrismUrl setting, when present, replaces the host the caller names (so that a run can
    /// point it at a local server). An error status is thrown as PrismException with the reply.
    /// </summary>
    public class PrismClient
    {
        private readonly string _host;
        private readonly string _key;
        private readonly string _secret;
        private readonly string _appName;

        public PrismClient(string host, string key, string secret, string appName)
        {
            var configured = ConfigurationManager.AppSettings["PrismUrl"];
            _host = string.IsNullOrWhiteSpace(configured) ? host : configured.Trim();
            _key = key;
            _secret = secret;
            _appName = appName;
        }

        public PrismResponse Post(string path, PrismParams pars)
        {
            path = "/" + path.TrimStart('/');
            var query = new SortedDictionary<string, string>(StringComparer.Ordinal)
            {
                { "client_id", _key },
                { "sign_method", "md5" },
                { "sign_time", TimeParse.ToTimeStamp(DateTime.Now).ToString(CultureInfo.InvariantCulture) }
            };
            query["sign"] = Sign("POST", path, query, pars);

            var request = (HttpWebRequest)WebRequest.Create(_host.TrimEnd('/') + path + "?" + Encode(query));
            request.Method = "POST";
            request.UserAgent = _appName;
            request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
            var data = Encoding.UTF8.GetBytes(Encode(pars));
            request.ContentLength = data.Length;
            using (var stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    return new PrismResponse(response);
                }
            }
            catch (WebException ex)
            {
                var response = ex.Response as HttpWebResponse;
                if (response == null) throw;
                using (response)
                {
                    throw new PrismException(ex, response);
                }
            }
        }

        private string Sign(string method, string path, IDictionary<string, string> query, IDictionary<string, string> form)
        {
            var parts = new[]
            {
                _secret,
                method,
                Uri.EscapeDataString(path),
                Uri.EscapeDataString(string.Empty),
                Uri.EscapeDataString(Encode(query.Where(p => p.Key != "sign"))),
                Uri.EscapeDataString(Encode(form ?? new Dictionary<string, string>())),
                _secret
            };
            return Cryp.GetMd5String(string.Join("&", parts));
        }

        private static string Encode(IEnumerable<KeyValuePair<string, string>> pairs)
        {
            return string.Join("&", pairs
                .OrderBy(p => p.Key, StringComparer.Ordinal)
                .Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? string.Empty)));
        }
    }
}
