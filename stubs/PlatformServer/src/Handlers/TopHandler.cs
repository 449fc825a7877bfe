// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PlatformServer
{
    /// <summary>
    /// Stand-in for the Taobao open platform's gateway (the program's TopApiUrl and
    /// TopHttpsApiUrl, "/top/router/rest", called through the Top SDK's DefaultTopClient): a
    /// signed form POST with method, app_key, timestamp, format, v, sign_method, session and
    /// sign, the API's parameters in snake_case (objects and lists as JSON). The reply is
    /// {"&lt;api&gt;_response": {...}} (the method without "taobao.", dots as '_') or
    /// {"error_response": {code, msg, sub_code, sub_msg}}, in the shapes the SDK's response
    /// classes read. The app and its secret come from top_apps.json, the sessions from
    /// top_shops.json (Store.Top). The Taobao APIs are in TopTradeApis.cs, the Cainiao ones in
    /// CainiaoTopApis.cs.
    /// </summary>
    public partial class TopHandler : Handler
    {
        private readonly Dictionary<string, TopApi> _apis = new Dictionary<string, TopApi>();

        private static readonly Random Random = new Random();

        public TopHandler()
        {
            RegisterTradeApis();
            RegisterCainiaoApis();
        }

        public override string Prefix
        {
            get { return "/top/"; }
        }

        /// <summary>
        /// Adds an API; withSession says whether the call needs a seller's session.
        /// </summary>
        private void Api(string method, bool withSession, Func<TopCall, JObject> run)
        {
            _apis[method] = new TopApi { WithSession = withSession, Run = run };
        }

        public override void Handle(Call call, string path, Store store)
        {
            if (path != "router/rest")
            {
                call.Text("no TOP gateway at " + call.Path, 404);
                return;
            }
            var top = store.Top;
            var method = call["method"];
            try
            {
                TopApi api;
                if (string.IsNullOrEmpty(method)) throw new TopError(21, "Missing Method");
                if (!_apis.TryGetValue(method, out api)) throw new TopError(22, "Invalid Method");
                if (string.IsNullOrEmpty(call["app_key"])) throw new TopError(28, "Missing App Key");
                var app = top.Apps.FirstOrDefault(a => a.AppKey == call["app_key"]);
                if (app == null) throw new TopError(29, "Invalid App Key");
                if (string.IsNullOrEmpty(call["sign"])) throw new TopError(24, "Missing Signature");
                if (!string.Equals(PlatformData.Sign(call.Form, app.AppSecret), call["sign"], StringComparison.OrdinalIgnoreCase))
                {
                    throw new TopError(25, "Invalid Signature");
                }
                if (string.IsNullOrEmpty(call["timestamp"])) throw new TopError(30, "Missing Timestamp");
                DateTime timestamp;
                if (!DateTime.TryParseExact(call["timestamp"], PlatformData.TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out timestamp)
                    || Math.Abs((DateTime.Now - timestamp).TotalMinutes) > 10)
                {
                    throw new TopError(31, "Invalid Timestamp");
                }
                var topCall = new TopCall { Call = call, Store = store, Top = top, Method = method };
                if (api.WithSession)
                {
                    var session = call["session"];
                    if (string.IsNullOrEmpty(session)) throw new TopError(26, "Missing Session");
                    var shop = top.ShopBySession(session);
                    if (shop == null) throw new TopError(27, "Invalid session", "invalid-sessionkey", "SessionKey非法");
                    if (shop.Expires <= DateTime.Now) throw new TopError(27, "Invalid session", "session-expired", "SessionKey过期");
                    topCall.Shop = shop;
                }
                var result = api.Run(topCall) ?? new JObject();
                result["request_id"] = RequestId();
                var name = (method.StartsWith("taobao.", StringComparison.Ordinal) ? method.Substring(7) : method).Replace('.', '_') + "_response";
                call.Json(new JObject { { name, result } });
            }
            catch (TopError error)
            {
                var body = new JObject { { "code", error.Code }, { "msg", error.Msg } };
                if (error.SubCode != null) body["sub_code"] = error.SubCode;
                if (error.SubMsg != null) body["sub_msg"] = error.SubMsg;
                body["request_id"] = RequestId();
                call.Json(new JObject { { "error_response", body } });
            }
        }

        private static string RequestId()
        {
            lock (Random)
            {
                return Random.Next(0x10000000, int.MaxValue).ToString("x", CultureInfo.InvariantCulture);
            }
        }

        private class TopApi
        {
            public bool WithSession;
            public Func<TopCall, JObject> Run;
        }
    }

    /// <summary>
    /// One call to the TOP gateway as the APIs read it: its parameters, the store and the seller
    /// whose session it carries.
    /// </summary>
    public class TopCall
    {
        public Call Call { get; set; }
        public Store Store { get; set; }
        public TopState Top { get; set; }
        public TopShop Shop { get; set; }
        public string Method { get; set; }

        public string this[string name]
        {
            get { return Call[name]; }
        }

        public string Required(string name)
        {
            var value = Call[name];
            if (string.IsNullOrWhiteSpace(value)) throw TopError.Missing(name);
            return value;
        }

        public long Long(string name)
        {
            long value;
            if (!long.TryParse(Required(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value)) throw TopError.Invalid(name);
            return value;
        }

        /// <summary>
        /// An optional number; the fallback when it is not given; refused outside min..max.
        /// </summary>
        public long Long(string name, long fallback, long min, long max)
        {
            var text = Call[name];
            if (string.IsNullOrWhiteSpace(text)) return fallback;
            long value;
            if (!long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) || value < min || value > max)
            {
                throw TopError.Invalid(name);
            }
            return value;
        }

        public DateTime? Time(string name)
        {
            var text = Call[name];
            if (string.IsNullOrWhiteSpace(text)) return null;
            DateTime time;
            if (!DateTime.TryParseExact(text, PlatformData.TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out time)) throw TopError.Invalid(name);
            return time;
        }

        public bool Flag(string name)
        {
            return string.Equals(Call[name], "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>A parameter given as JSON (an object or a list).</summary>
        public T Json<T>(string name) where T : JToken
        {
            var text = Required(name);
            JToken token;
            try
            {
                token = JToken.Parse(text);
            }
            catch (JsonException)
            {
                throw TopError.Invalid(name);
            }
            var typed = token as T;
            if (typed == null) throw TopError.Invalid(name);
            return typed;
        }

        /// <summary>The names in the fields parameter; none when it is not given.</summary>
        public List<string> Fields(bool required)
        {
            return PlatformData.CommaList(required ? Required("fields") : Call["fields"]);
        }
    }

    /// <summary>
    /// A refused call, answered as the gateway's error_response.
    /// </summary>
    public class TopError : Exception
    {
        public TopError(int code, string msg, string subCode = null, string subMsg = null)
            : base(msg)
        {
            Code = code;
            Msg = msg;
            SubCode = subCode;
            SubMsg = subMsg;
        }

        public int Code { get; private set; }
        public string Msg { get; private set; }
        public string SubCode { get; private set; }
        public string SubMsg { get; private set; }

        public static TopError Missing(string name)
        {
            return new TopError(40, "Missing required arguments:" + name, "isv.missing-parameter:" + name, "缺少必传参数:" + name);
        }

        public static TopError Invalid(string name, string subMsg = null)
        {
            return new TopError(41, "Invalid arguments:" + name, "isv.invalid-parameter:" + name, subMsg ?? "参数无效:" + name);
        }

        /// <summary>A refusal of the service behind the gateway (code 15).</summary>
        public static TopError Service(string subCode, string subMsg)
        {
            return new TopError(15, "Remote service error", subCode, subMsg);
        }
    }
}
