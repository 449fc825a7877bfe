// Part of the stand-in for the platforms' servers (stubs/PlatformServer), written from this project's calls; not any platform's code.
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZENRIREN.Utility;

namespace PlatformServer
{
    /// <summary>
    /// YL (微店网) through the vendor's V2 server (the program's VendorV2ApiUrl,
    /// ApiClientHttp.PostV2String): "/vendor-v2/wdwd_v2/{api}" with the account token and
    /// client_key, the shop's app (YlSecrect JSON, AES-hex under the machine's ati) joined with
    /// the ati and a timestamp and AES-hex again under the account's temp token (key reversed).
    /// The app must be one of yl_shops.json. trdes_sold_get pages (page_no from 1) the trades
    /// created between start_created and end_created, giving only the fields asked for;
    /// trde_full_info_get gives one trade; logistics_offline_send ships a trade waiting for
    /// shipment. Replies are {rsp: succ, res: 1000, data: the payload as ConfusionHelper.Confusion
    /// writes it} or {rsp: fail, res: code, data: the reason}.
    /// </summary>
    public class MallYLHandler : Handler
    {
        public const int Success = 1000, BadKey = 1001, BadParameter = 1002, NotFound = 1003;

        public override string Prefix
        {
            get { return "/vendor-v2/wdwd_v2/"; }
        }

        public override void Handle(Call call, string path, Store store)
        {
            var account = store.AccountByToken(call["token"]);
            if (account == null)
            {
                Fail(call, VendorApiHandler.BadToken, "token无效,请重新登录");
                return;
            }
            var shop = Shop(call["client_key"], account.TempToken, store);
            if (shop == null)
            {
                Fail(call, BadKey, "client_key无效或应用未授权");
                return;
            }
            var trades = store.Mall.YLTrades.Where(t => (string)t["client_id"] == (string)shop["client_id"]).ToList();
            switch (path)
            {
                case "trdes_sold_get":
                    var start = PlatformData.Time(call["start_created"]);
                    var end = PlatformData.Time(call["end_created"]);
                    var page = PlatformData.Int(call["page_no"], 1);
                    var size = PlatformData.Int(call["page_size"], 20);
                    if (page < 1 || size < 1 || size > 100)
                    {
                        Fail(call, BadParameter, "page_no须从1起,page_size须在1到100之间");
                        return;
                    }
                    var found = trades
                        .Where(t => start == null || PlatformData.Time(t["created"]) >= start)
                        .Where(t => end == null || PlatformData.Time(t["created"]) <= end)
                        .OrderByDescending(t => PlatformData.Time(t["created"]))
                        .ToList();
                    Ok(call, new JObject
                    {
                        { "status", "success" }, { "code", "0" }, { "msg", "" },
                        {
                            "data", new JObject
                            {
                                { "total_results", found.Count }, { "has_next", page * size < found.Count },
                                { "trades", new JArray(PlatformData.Page(found, page, size, 1).Select(t => Fields(t, call["fields"]))) }
                            }
                        }
                    });
                    return;
                case "trde_full_info_get":
                    var trade = trades.FirstOrDefault(t => (string)t["tid"] == call["tid"]);
                    if (trade == null) Fail(call, NotFound, "订单不存在:" + call["tid"]);
                    else Ok(call, new JObject { { "status", "success" }, { "data", Fields(trade, call["fields"]) } });
                    return;
                case "logistics_offline_send":
                    Send(call, trades);
                    return;
            }
            Fail(call, 404, "未知接口:wdwd_v2/" + path, 404);
        }

        private static JObject Shop(string clientKey, string tempToken, Store store)
        {
            try
            {
                var parts = Cryp.AesDecrypt(clientKey, TextHandle.ReverseString(tempToken), tempToken).Split(',');
                if (parts.Length != 3 || parts[1].Length <= 16) return null;
                var app = JObject.Parse(Cryp.AesDecrypt(parts[0], parts[1].Substring(0, 16), parts[1].Substring(16)));
                return store.Mall.YLShops.FirstOrDefault(s => (string)s["client_id"] == (string)app["ClientId"]
                                                             && (string)s["client_secret"] == (string)app["ClientSecret"]);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>The trade with only the fields asked for (all of them when none is named).</summary>
        private static JObject Fields(JObject trade, string fields)
        {
            var shown = PlatformData.Pick(trade, PlatformData.CommaList(fields));
            shown.Remove("client_id");
            return shown;
        }

        private static void Send(Call call, System.Collections.Generic.List<JObject> trades)
        {
            var trade = trades.FirstOrDefault(t => (string)t["tid"] == call["tid"]);
            if (trade == null)
            {
                Fail(call, NotFound, "订单不存在:" + call["tid"]);
                return;
            }
            if ((string)trade["status"] != "WAIT_SELLER_SEND_GOODS" || string.IsNullOrWhiteSpace(call["logistics_no"]) || string.IsNullOrWhiteSpace(call["company_code"]))
            {
                Ok(call, new JObject { { "status", "fail" }, { "code", "40001" }, { "msg", (string)trade["status"] != "WAIT_SELLER_SEND_GOODS" ? "订单不是待发货状态" : "物流公司和运单号不能为空" } });
                return;
            }
            var now = PlatformData.Text(DateTime.Now);
            var shipping = new JObject
            {
                { "tid", call["tid"] }, { "company_code", call["company_code"] }, { "company_name", call["company_name"] },
                { "logistics_no", call["logistics_no"] }, { "shipping_id", Guid.NewGuid().ToString("N").Substring(0, 12) },
                { "created", now }, { "modified", now }, { "is_no_express", "0" },
                { "item_list", string.IsNullOrEmpty(call["item_list"]) ? new JArray() : JArray.Parse(call["item_list"]) }
            };
            var shippings = trade["shippings"] as JArray;
            if (shippings == null)
            {
                shippings = new JArray();
                trade["shippings"] = shippings;
            }
            shippings.Add(shipping);
            if (call["is_split"] != "1") trade["status"] = "WAIT_BUYER_CONFIRM_GOODS";
            trade["consign_time"] = now;
            Ok(call, new JObject { { "status", "success" }, { "code", "0" }, { "msg", "" }, { "data", new JObject { { "shipping", shipping } } } });
        }

        private static void Ok(Call call, JObject payload)
        {
            call.Json(new JObject { { "rsp", "succ" }, { "res", Success }, { "data", ConfusionHelper.Confusion(payload.ToString(Formatting.None)) } });
        }

        private static void Fail(Call call, int code, string reason, int status = 200)
        {
            call.Json(new JObject { { "rsp", "fail" }, { "res", code }, { "data", reason } }, status);
        }
    }
}
