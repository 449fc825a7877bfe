// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Newtonsoft.Json.Linq;
using ZENRIREN.Utility;

namespace PlatformServer
{
    /// <summary>
    /// Stand-in for the ShopEx Prism open API (the program's PrismUrl, called through
    /// PrismClient): a form POSTed to "/prism/{path}" with client_id, sign_method and sign_time
    /// in the query and sign, the upper-case MD5 of the app's secret, "POST", the path, the
    /// (empty) headers, the sorted query and the sorted form, each escaped, joined with '&amp;',
    /// then the secret again (prism_apps.json holds the secrets). "api/sms" with method
    /// smsapi.present gives the ShopEx SMS account shopexId the present_amount of
    /// shopex_sms_settings.json, once. Replies are JSON {res: succ|fail, msg, data}.
    /// </summary>
    public class PrismHandler : Handler
    {
        private static readonly string[] QueryNames = { "client_id", "sign_method", "sign_time" };

        public override string Prefix
        {
            get { return "/prism/"; }
        }

        public override void Handle(Call call, string path, Store store)
        {
            var sms = store.Sms;
            var app = sms.PrismApps.FirstOrDefault(a => (string)a["client_id"] == call["client_id"]);
            if (app == null || Sign((string)app["secret"], "/" + path, call) != call["sign"])
            {
                call.Json(Reply(false, "sign error", null), 401);
                return;
            }
            if (path != "api/sms" || call["method"] != "smsapi.present")
            {
                call.Json(Reply(false, "unknown method:" + path + " " + call["method"], null), 404);
                return;
            }
            Present(call, sms);
        }

        private static string Sign(string secret, string path, Call call)
        {
            var query = QueryNames.Where(n => call[n] != null).ToDictionary(n => n, n => call[n]);
            var body = HttpUtility.ParseQueryString(call.Body ?? "", System.Text.Encoding.UTF8);
            var form = body.AllKeys.Where(k => k != null).ToDictionary(k => k, k => body[k]);
            var parts = new[]
            {
                secret, "POST", Uri.EscapeDataString(path), Uri.EscapeDataString(string.Empty),
                Uri.EscapeDataString(Encode(query)), Uri.EscapeDataString(Encode(form)), secret
            };
            return Cryp.GetMd5String(string.Join("&", parts));
        }

        private static string Encode(IEnumerable<KeyValuePair<string, string>> pairs)
        {
            return string.Join("&", pairs
                .OrderBy(p => p.Key, StringComparer.Ordinal)
                .Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? string.Empty)));
        }

        private static JObject Reply(bool ok, string msg, JToken data)
        {
            return new JObject { { "res", ok ? "succ" : "fail" }, { "msg", msg }, { "data", data } };
        }

        private static void Present(Call call, SmsState sms)
        {
            var shopexId = call["shopexId"];
            var account = sms.Account(shopexId);
            if (account == null)
            {
                call.Json(Reply(false, "短信企业账号不存在:" + shopexId, null));
                return;
            }
            if (sms.Presents.Any(p => (string)p["shopexId"] == shopexId))
            {
                call.Json(Reply(false, "该账号已赠送过短信", null));
                return;
            }
            account.AllResidual += sms.PresentAmount;
            account.MonthResidual += sms.PresentAmount;
            var present = new JObject
            {
                { "shopexId", shopexId }, { "amount", sms.PresentAmount }, { "source", call["source"] }, { "prdId", call["prdId"] },
                { "giveReason", call["giveReason"] }, { "time", PlatformData.Text(DateTime.Now) }
            };
            sms.Presents.Add(present);
            call.Json(Reply(true, "", present));
        }
    }
}
