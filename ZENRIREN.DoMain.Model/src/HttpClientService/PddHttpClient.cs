using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using ZENRIREN.DoMain.Model.Pdd;
using ZENRIREN.Utility;

namespace ZENRIREN.DoMain.Model.HttpClientService
{
    /// <summary>
    /// Client of the Pinduoduo open platform router. The request's parameters are POSTed as a
    /// form to PddApiUrl together with type (the api name), client_id (PddClientId), timestamp
    /// (Unix seconds), data_type JSON, access_token when set, and sign: the upper-case hex MD5 of
    /// client_secret + every key and value in ordinal key order + client_secret (PddClientSecret).
    /// The reply is "{name}_response" or "error_response" JSON.
    /// </summary>
    public class PddHttpClient
    {
        public T DoExecute<T>(IPddRequest request) where T : PddResponse, new()
        {
            var secret = ClientHttpHelper.Setting("PddClientSecret");
            var url = ClientHttpHelper.Setting("PddApiUrl");
            var parameters = new Dictionary<string, string>();
            var business = request.GetParam();
            if (business != null)
            {
                foreach (var pair in business)
                {
                    parameters[pair.Key] = pair.Value;
                }
            }
            parameters["type"] = request.ApiName;
            parameters["client_id"] = ClientHttpHelper.Setting("PddClientId");
            parameters["timestamp"] = TimeParse.ToTimeStamp(DateTime.Now).ToString(CultureInfo.InvariantCulture);
            parameters["data_type"] = "JSON";
            if (!string.IsNullOrWhiteSpace(request.AccessToken))
            {
                parameters["access_token"] = request.AccessToken;
            }
            parameters["sign"] = Sign(parameters, secret);

            int status;
            var text = ClientHttpHelper.PostForm(url, parameters, null, out status);
            var response = ClientHttpHelper.ReadReply<T>(url, status, text);
            if (response == null || (!ClientHttpHelper.IsSuccessStatus(status) && response.ErrorResponse == null))
            {
                response = response ?? new T();
                response.ErrorResponse = new ErrorResponse { ErrorCode = status, ErrorMessage = ClientHttpHelper.FailText(status, text) };
            }
            return response;
        }

        private static string Sign(IDictionary<string, string> parameters, string secret)
        {
            var text = new StringBuilder(secret);
            foreach (var pair in parameters.Where(p => p.Key != "sign" && !string.IsNullOrEmpty(p.Value)).OrderBy(p => p.Key, StringComparer.Ordinal))
            {
                text.Append(pair.Key).Append(pair.Value);
            }
            text.Append(secret);
            return Cryp.GetMd5String(text.ToString());
        }
    }
}
