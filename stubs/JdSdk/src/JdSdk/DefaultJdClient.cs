// Stand-in for the JD open platform SDK (JdSdk), written from the project's calls; not the vendor's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JdSdk
{
    /// <summary>
    /// Calls the JD gateway at the address it was constructed with: method, app_key,
    /// access_token, timestamp, v 2.0, the business parameters as 360buy_param_json and the sign
    /// go out as one form POST; the JSON reply is parsed into the request's response type.
    /// </summary>
    public class DefaultJdClient : IJdClient
    {
        private readonly string _serverUrl;
        private readonly string _appKey;
        private readonly string _appSecret;

        public DefaultJdClient(string serverUrl, string appKey, string appSecret)
        {
            _serverUrl = serverUrl;
            _appKey = appKey;
            _appSecret = appSecret;
        }

        public T Execute<T>(IJdRequest<T> request, string accessToken, DateTime timestamp) where T : JdResponse
        {
            var parameters = new Dictionary<string, string>
            {
                { "method", request.ApiName },
                { "360buy_param_json", request.GetParamJson() },
                { "app_key", _appKey },
                { "access_token", accessToken },
                { "timestamp", timestamp.ToString(JdUtils.DateTimeFormat, CultureInfo.InvariantCulture) },
                { "v", "2.0" }
            };
            parameters.Add("sign", JdUtils.Sign(parameters, _appSecret));
            var body = WebUtils.DoPost(_serverUrl, parameters);
            return Parse<T>(request.ApiName, body);
        }

        /// <summary>
        /// The reply is one object keyed "&lt;method_with_underscores&gt;_responce" (or "_response")
        /// on success and "error_response" (code, zh_desc, en_desc) on failure. A response type
        /// reads its fields from inside that object; one that names the key itself as a property
        /// gets the whole object there.
        /// </summary>
        private static T Parse<T>(string apiName, string body) where T : JdResponse
        {
            var root = JObject.Parse(body);
            var serializer = JsonSerializer.Create(new JsonSerializerSettings { Converters = JdUtils.GetJsonConverters() });
            var response = root.ToObject<T>(serializer);
            var key = apiName.Replace('.', '_');
            foreach (var name in new[] { key + "_responce", key + "_response", "error_response" })
            {
                var part = root[name] as JObject;
                if (part != null)
                {
                    using (var reader = part.CreateReader())
                    {
                        serializer.Populate(reader, response);
                    }
                }
            }
            response.Body = body;
            return response;
        }
    }
}
