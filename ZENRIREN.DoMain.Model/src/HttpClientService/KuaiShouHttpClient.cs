using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using ZENRIREN.DoMain.Model.kuaishou;
using ZENRIREN.Utility;

namespace ZENRIREN.DoMain.Model.HttpClientService
{
    /// <summary>
    /// Client of the Kuaishou shop open platform. Calls go to "{KuaiShouApiUrl}/{ApiName}" with
    /// the request's HttpMethod (GET: in the query, POST: as a form) and the parameters appkey
    /// (KuaiShouAppKey), method, version, access_token, timestamp (Unix milliseconds),
    /// signMethod MD5, param (the request's parameters as JSON) and sign: the lower-case hex MD5
    /// of those parameters as "key=value" joined with '&amp;' in key order, followed by
    /// "&amp;signSecret=" + KuaiShouSignSecret. The JSON reply is read into TResp.
    /// </summary>
    public static class KuaiShouHttpClient
    {
        public static TResp DoExecute<TResp>(IKuaiShouRequest request) where TResp : class
        {
            var secret = ClientHttpHelper.Setting("KuaiShouSignSecret");
            var parameters = new Dictionary<string, string>
            {
                { "appkey", ClientHttpHelper.Setting("KuaiShouAppKey") },
                { "method", request.Method },
                { "version", request.Version },
                { "access_token", request.AccessToken ?? string.Empty },
                { "timestamp", TimeParse.ToTimeStampMilliseconds(DateTime.Now).ToString(CultureInfo.InvariantCulture) },
                { "signMethod", "MD5" },
                { "param", JsonConvert.SerializeObject(request.GetParameters() ?? new Dictionary<string, object>()) }
            };
            parameters["sign"] = Sign(parameters, secret);

            var endpoint = ClientHttpHelper.Combine(ClientHttpHelper.Setting("KuaiShouApiUrl"), request.ApiName);
            int status;
            string text;
            if (string.Equals(request.HttpMethod, "POST", StringComparison.OrdinalIgnoreCase))
            {
                text = ClientHttpHelper.PostForm(endpoint, parameters, null, out status);
            }
            else
            {
                text = ClientHttpHelper.Send("GET", endpoint + "?" + ClientHttpHelper.BuildQuery(parameters), null, null, null, out status);
            }
            return ClientHttpHelper.ParseReply<TResp>(endpoint, status, text);
        }

        private static string Sign(IDictionary<string, string> parameters, string secret)
        {
            var text = string.Join("&", parameters
                .Where(p => p.Key != "sign")
                .OrderBy(p => p.Key, StringComparer.Ordinal)
                .Select(p => p.Key + "=" + p.Value));
            return Cryp.GetMd5String(text + "&signSecret=" + secret).ToLowerInvariant();
        }
    }
}
