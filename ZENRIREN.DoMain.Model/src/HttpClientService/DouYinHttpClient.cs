using System;
using System.Collections.Generic;
using System.Globalization;
using ZENRIREN.DoMain.Model.douyin;
using ZENRIREN.Utility;

namespace ZENRIREN.DoMain.Model.HttpClientService
{
    /// <summary>
    /// Client of the Douyin shop (抖店) open platform. The request's GetParamJson is POSTed as the
    /// JSON body to "{DouYinApiUrl}/{ApiName}" with app_key (DouYinAppKey), method, v=2,
    /// timestamp (yyyy-MM-dd HH:mm:ss), sign_method md5, access_token and sign in the query. sign
    /// is the lower-case hex MD5 of secret + "app_key" + app_key + "method" + method +
    /// "param_json" + param_json + "timestamp" + timestamp + "v" + "2" + secret (DouYinAppSecret).
    /// The whole JSON reply (code, msg, sub_code, sub_msg, data) is read into TResp; an empty reply
    /// gives null.
    /// </summary>
    public static class DouYinHttpClient
    {
        public static TResp DoExecute<TResp>(IDouYinRequest request) where TResp : class
        {
            var appKey = ClientHttpHelper.Setting("DouYinAppKey");
            var secret = ClientHttpHelper.Setting("DouYinAppSecret");
            var paramJson = request.GetParamJson() ?? "{}";
            var timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            var query = new Dictionary<string, string>
            {
                { "app_key", appKey },
                { "method", request.Method },
                { "v", "2" },
                { "timestamp", timestamp },
                { "sign_method", "md5" },
                { "access_token", request.AccessToken },
                { "sign", Sign(appKey, secret, request.Method, paramJson, timestamp) }
            };
            var endpoint = ClientHttpHelper.Combine(ClientHttpHelper.Setting("DouYinApiUrl"), request.ApiName);
            int status;
            var text = ClientHttpHelper.Send("POST", endpoint + "?" + ClientHttpHelper.BuildQuery(query), "application/json;charset=utf-8", paramJson, null, out status);
            return ClientHttpHelper.ParseReply<TResp>(endpoint, status, text);
        }

        private static string Sign(string appKey, string secret, string method, string paramJson, string timestamp)
        {
            var text = secret + "app_key" + appKey + "method" + method + "param_json" + paramJson + "timestamp" + timestamp + "v" + "2" + secret;
            return Cryp.GetMd5String(text).ToLowerInvariant();
        }
    }
}
