// Stand-in for the Taobao open platform (TOP) SDK, written from this project's calls; not the vendor's code.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Top.Api.Util;

namespace Top.Api.Parser
{
    /// <summary>
    /// Parses the text of a TOP reply. The reply is one JSON object holding either "error_response"
    /// (code, msg, sub_code, sub_msg) or the API's "xxx_response" object, whose snake_case members
    /// fill the response type's properties.
    /// </summary>
    public class TopJsonParser<T> where T : TopResponse
    {
        public T Parse(string body)
        {
            var root = JObject.Parse(body);
            T response;
            var error = root["error_response"] as JObject;
            if (error != null)
            {
                response = (T)Activator.CreateInstance(typeof(T));
                response.ErrCode = Text(error["code"]);
                response.ErrMsg = Text(error["msg"]);
                response.SubErrCode = Text(error["sub_code"]);
                response.SubErrMsg = Text(error["sub_msg"]);
                response.RequestId = Text(error["request_id"]);
            }
            else
            {
                var first = root.Properties().FirstOrDefault();
                var content = first == null ? null : first.Value as JObject;
                response = content == null
                    ? (T)Activator.CreateInstance(typeof(T))
                    : (T)content.ToObject(typeof(T), TopUtils.Serializer);
            }
            response.Body = body;
            return response;
        }

        private static string Text(JToken token)
        {
            return token == null || token.Type == JTokenType.Null ? null : token.ToString();
        }
    }
}
