// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System.Linq;

namespace PlatformServer
{
    /// <summary>
    /// Stand-in for the Ali OSE compliance log collector (ShopService's OrderUrl and DecryptUrl):
    /// a form posted to "/ose/event/order" (orders downloaded) or "/ose/event/Decrypt" (a
    /// receiver decrypted). A complete log is kept and answered {result: "success"}; one that
    /// lacks a field, or whose sign (the TOP md5 sign under the secret of its appKey in
    /// ose_apps.json) is wrong, is answered {result: "fail", errMsg}. The stand-in makes no risk
    /// judgement: risk is 0.
    /// </summary>
    public class AliOseHandler : Handler
    {
        private static readonly string[] Common = { "appKey", "topAppKey", "userId", "userIp", "ati", "time", "sign" };

        public override string Prefix
        {
            get { return "/ose/"; }
        }

        public override void Handle(Call call, string path, Store store)
        {
            string[] required;
            if (path == "event/order")
            {
                required = Common.Concat(new[] { "url", "tradeIds", "operation" }).ToArray();
            }
            else if (path == "event/Decrypt")
            {
                required = Common.Concat(new[] { "orderId", "action", "decryptTime" }).ToArray();
            }
            else
            {
                call.Json(new { result = "fail", errMsg = "未知接口:" + path }, 404);
                return;
            }
            var missing = required.FirstOrDefault(n => string.IsNullOrWhiteSpace(call[n]));
            if (missing != null)
            {
                call.Json(new { result = "fail", errMsg = "缺少参数:" + missing });
                return;
            }
            var app = Store.Read<OseApp>(store.DataDir, "ose_apps.json").FirstOrDefault(a => a.AppKey == call["appKey"]);
            if (app == null || !string.Equals(PlatformData.Sign(call.Form, app.AppSecret), call["sign"], System.StringComparison.OrdinalIgnoreCase))
            {
                call.Json(new { result = "fail", errMsg = app == null ? "appKey无效" : "sign无效" });
                return;
            }
            store.Keep("ose", path, call);
            call.Json(new { result = "success", errMsg = "", risk = 0.0, riskType = "", riskDescription = "" });
        }

        /// <summary>ose_apps.json: the log apps, [{AppKey, AppSecret}].</summary>
        private class OseApp
        {
            public string AppKey { get; set; }
            public string AppSecret { get; set; }
        }
    }
}
