using System;
using System.Collections.Generic;
using System.Globalization;
using ZENRIREN.DoMain.Model.mall;
using ZENRIREN.Utility;

namespace ZENRIREN.DoMain.Model.HttpClientService
{
    /// <summary>
    /// Client of the 云仓 (YunMall) open platform. The request's GetParam JSON is POSTed to
    /// "{MallApiUrl}{ApiName}"; the call is signed in headers: appKey (MallAppKey), timestamp
    /// (Unix milliseconds) and sign = upper-case hex MD5 of secret + appKey + timestamp + body +
    /// secret (MallAppSecret); accessToken is sent when the request carries one.
    /// </summary>
    public class MallHttpClient
    {
        public T DoExecute<T>(IMallRequest request) where T : MallResponse, new()
        {
            var appKey = ClientHttpHelper.Setting("MallAppKey");
            var secret = ClientHttpHelper.Setting("MallAppSecret");
            var url = ClientHttpHelper.Combine(ClientHttpHelper.Setting("MallApiUrl"), request.ApiName);
            var body = request.GetParam() ?? "{}";
            var timestamp = TimeParse.ToTimeStampMilliseconds(DateTime.Now).ToString(CultureInfo.InvariantCulture);
            var headers = new Dictionary<string, string>
            {
                { "appKey", appKey },
                { "timestamp", timestamp },
                { "sign", Cryp.GetMd5String(secret + appKey + timestamp + body + secret) }
            };
            if (!string.IsNullOrWhiteSpace(request.AccessToken))
            {
                headers["accessToken"] = request.AccessToken;
            }
            int status;
            var text = ClientHttpHelper.Send("POST", url, "application/json;charset=utf-8", body, headers, out status);
            var response = ClientHttpHelper.ReadReply<T>(url, status, text)
                           ?? new T { code = status.ToString(CultureInfo.InvariantCulture), msg = ClientHttpHelper.FailText(status, text) };
            if (!ClientHttpHelper.IsSuccessStatus(status)) response.success = false;
            return response;
        }
    }
}
