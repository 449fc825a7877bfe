// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using Top.Api.Parser;
using Top.Api.Util;

namespace Top.Api
{
    /// <summary>
    /// Client of a TOP gateway: sends each call as a signed form POST to the gateway address it was
    /// made with and parses the JSON reply into the request's response type.
    /// </summary>
    public class DefaultTopClient : ITopClient
    {
        private readonly string serverUrl;
        private readonly string appKey;
        private readonly string appSecret;
        private readonly WebUtils webUtils = new WebUtils();

        public DefaultTopClient(string serverUrl, string appKey, string appSecret)
        {
            this.serverUrl = serverUrl;
            this.appKey = appKey;
            this.appSecret = appSecret;
        }

        public T Execute<T>(ITopRequest<T> request) where T : TopResponse
        {
            return Execute(request, null);
        }

        public T Execute<T>(ITopRequest<T> request, string session) where T : TopResponse
        {
            request.Validate();
            var parameters = new Dictionary<string, string>();
            var appParameters = request.GetParameters();
            if (appParameters != null)
            {
                foreach (var parameter in appParameters)
                {
                    if (!string.IsNullOrEmpty(parameter.Value))
                    {
                        parameters[parameter.Key] = parameter.Value;
                    }
                }
            }
            parameters["method"] = request.GetApiName();
            parameters["app_key"] = appKey;
            parameters["timestamp"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            parameters["format"] = "json";
            parameters["v"] = "2.0";
            parameters["sign_method"] = "md5";
            if (!string.IsNullOrEmpty(session))
            {
                parameters["session"] = session;
            }
            parameters["sign"] = TopUtils.SignTopRequest(parameters, appSecret);

            var body = webUtils.DoPost(serverUrl, parameters);
            return new TopJsonParser<T>().Parse(body);
        }
    }
}
