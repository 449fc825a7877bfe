// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace PlatformServer
{
    /// <summary>
    /// Stand-in for the Pinduoduo open platform router (the program's PddApiUrl,
    /// "/pdd/api/router", called by PddHttpClient): a form with type (the api name), client_id,
    /// timestamp, data_type, access_token where needed and sign, the upper-case hex MD5 of
    /// client_secret + every other non-empty key and value in ordinal key order + client_secret.
    /// The reply is "{type without pdd. and with _ for .}_response" or "error_response"
    /// {error_code, error_msg, sub_code, sub_msg, request_id}.
    /// </summary>
    public class PddRouterHandler : Handler
    {
        public const int BadParameter = 10000, BadClient = 10016, BadSign = 10017, UnknownApi = 10010;

        private readonly Dictionary<string, Action<Call, PddState>> _apis;

        public PddRouterHandler()
        {
            _apis = new Dictionary<string, Action<Call, PddState>>
            {
                { "pdd.logistics.address.get", AddressGet }
            };
        }

        public override string Prefix
        {
            get { return "/pdd/"; }
        }

        public override void Handle(Call call, string path, Store store)
        {
            if (path != "api/router")
            {
                call.Text("no server at " + call.Path, 404);
                return;
            }
            var pdd = store.Pdd;
            var app = pdd.Apps.FirstOrDefault(a => a.ClientId == call["client_id"]);
            if (app == null)
            {
                Error(call, BadClient, "client_id不存在");
                return;
            }
            if (!string.Equals(call["sign"], PlatformData.Sign(call.Form, app.ClientSecret), StringComparison.Ordinal))
            {
                Error(call, BadSign, "签名错误");
                return;
            }
            Action<Call, PddState> api;
            if (!_apis.TryGetValue(call["type"] ?? "", out api))
            {
                Error(call, UnknownApi, "接口不存在:" + call["type"]);
                return;
            }
            api(call, pdd);
        }

        private static void Error(Call call, int code, string msg)
        {
            call.Json(new
            {
                error_response = new
                {
                    error_code = code,
                    error_msg = msg,
                    sub_code = code.ToString(CultureInfo.InvariantCulture),
                    sub_msg = msg,
                    request_id = Guid.NewGuid().ToString("N")
                }
            });
        }

        /// <summary>PDD's region table: every region of pdd_regions.json.</summary>
        private static void AddressGet(Call call, PddState pdd)
        {
            call.Json(new
            {
                logistics_address_get_response = new
                {
                    logistics_address_list = pdd.Regions,
                    request_id = Guid.NewGuid().ToString("N")
                }
            });
        }
    }
}
